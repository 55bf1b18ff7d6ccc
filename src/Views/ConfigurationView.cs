/*
 * A fixed-size settings dialog whose controls are built in InitializeComponent and grouped into
 * four tabs: recording format and output folder, a recording time limit, key bindings, and an
 * ID/password pair. The constructor builds every control before it creates a
 * ConfigurationViewPresenter, handing it this form and the configuration serializer. Input
 * controls are internal so that code in the assembly, such as the presenter, can read and fill
 * them, while labels and layout containers stay private.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesktopCapture.Controls;
using DesktopCapture.Entity;
using DesktopCapture.Infrastructure;
using DesktopCapture.Presenters;

namespace DesktopCapture.Views
{
    internal class ConfigurationView : Form
    {
        private readonly ConfigurationViewPresenter presenter;

        /// <summary>
        /// InitializeComponent never assigns this, so it stays null here; that is why Dispose
        /// checks it before use.
        /// </summary>
        private IContainer components;
        private Panel panel1;
        internal CustomButton BtnInitialize;
        internal CustomButton BtnCancel;
        internal CustomButton BtnOk;
        private TabControl tabControl1;
        private TabPage GeneralTab;
        private GroupBox groupBox2;
        internal CustomButton BtnOutputDirectory;
        internal TextBox TxtOutputDirectory;
        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label LblVideoBitrate;
        private Label LblVideoFps;
        internal CustomCombbox CmbVideoFormat;
        private Label LblVideoFormat;
        internal CustomCombbox CmbCursor;
        private Label LblCursor;
        private TabPage KeyBindTab;
        private GroupBox groupBox3;
        private TableLayoutPanel tableLayoutPanel2;
        internal CustomCombbox CmbKeyBindFullScreen;
        private Label label1;
        internal CustomCombbox CmbKeyBindRecStop;
        private Label label2;
        internal CustomCombbox CmbKeyBindPause;
        private Label label3;
        internal CustomCombbox CmbKeyBindRecStart;
        private Label label4;
        private Label label8;
        private Label label5;
        private Label label7;
        private Label label6;
        internal CustomCombbox CmbKeyBindShowSettingView;
        internal CustomCombbox CmbKeyBindOpenOutputDir;
        internal CustomCombbox CmbKeyBindMinimumWindow;
        internal CustomCombbox CmbKeyBindCloseApp;
        internal CustomCombbox CmbVideoFps;
        /// <summary>
        /// Accepts values from 10 upward and starts at 10, since its Minimum and initial Value are
        /// both 10.
        /// </summary>
        internal NumericUpDown NudVideoBitrate;
        private Panel BitrateBasePanel;
        private GroupBox groupBox4;
        internal CheckBox ChkTopMost;
        private TabPage AuthTab;
        private GroupBox groupBox5;
        internal CustomTextBox txtAppAuthPassword;
        internal CustomTextBox txtAppAuthID;
        private TabPage RecTab;
        private GroupBox groupBox6;
        private Label label11;
        internal NumericUpDown NudRecSec;
        private Label label10;
        internal NumericUpDown NudRecMinute;
        private Label LblRecHour;
        internal NumericUpDown NudRecHour;
        internal CheckBox ChkRecTime;
        /// <summary>
        /// Starts disabled. It holds the hour input (0 to 99) and the minute and second inputs (0
        /// to 59 each), all starting at 10.
        /// </summary>
        internal Panel RecTimePanel;

        public ConfigurationView(CustomXmlSerializer<Configuration> xmlSerializer)
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the presenter receives a view whose controls
            // already exist.
            presenter = new ConfigurationViewPresenter(this, xmlSerializer);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout stays suspended, and each NumericUpDown stays inside BeginInit, until all
        /// properties are set. As a result, Value is checked against Minimum and Maximum only once
        /// both limits are in place.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ConfigurationView));
            this.panel1 = new Panel();
            this.BtnInitialize = new CustomButton();
            this.BtnCancel = new CustomButton();
            this.BtnOk = new CustomButton();
            this.tabControl1 = new TabControl();
            this.GeneralTab = new TabPage();
            this.groupBox4 = new GroupBox();
            this.ChkTopMost = new CheckBox();
            this.groupBox2 = new GroupBox();
            this.BtnOutputDirectory = new CustomButton();
            this.TxtOutputDirectory = new TextBox();
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.CmbVideoFps = new CustomCombbox();
            this.LblVideoBitrate = new Label();
            this.LblVideoFps = new Label();
            this.CmbVideoFormat = new CustomCombbox();
            this.LblVideoFormat = new Label();
            this.CmbCursor = new CustomCombbox();
            this.LblCursor = new Label();
            this.BitrateBasePanel = new Panel();
            this.NudVideoBitrate = new NumericUpDown();
            this.RecTab = new TabPage();
            this.groupBox6 = new GroupBox();
            this.RecTimePanel = new Panel();
            this.label11 = new Label();
            this.NudRecHour = new NumericUpDown();
            this.NudRecMinute = new NumericUpDown();
            this.NudRecSec = new NumericUpDown();
            this.LblRecHour = new Label();
            this.label10 = new Label();
            this.ChkRecTime = new CheckBox();
            this.KeyBindTab = new TabPage();
            this.groupBox3 = new GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.label8 = new Label();
            this.CmbKeyBindFullScreen = new CustomCombbox();
            this.label1 = new Label();
            this.CmbKeyBindRecStop = new CustomCombbox();
            this.label2 = new Label();
            this.CmbKeyBindPause = new CustomCombbox();
            this.label3 = new Label();
            this.CmbKeyBindRecStart = new CustomCombbox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label7 = new Label();
            this.label6 = new Label();
            this.CmbKeyBindShowSettingView = new CustomCombbox();
            this.CmbKeyBindOpenOutputDir = new CustomCombbox();
            this.CmbKeyBindMinimumWindow = new CustomCombbox();
            this.CmbKeyBindCloseApp = new CustomCombbox();
            this.AuthTab = new TabPage();
            this.groupBox5 = new GroupBox();
            this.txtAppAuthPassword = new CustomTextBox();
            this.txtAppAuthID = new CustomTextBox();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.GeneralTab.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.BitrateBasePanel.SuspendLayout();
            ((ISupportInitialize)(this.NudVideoBitrate)).BeginInit();
            this.RecTab.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.RecTimePanel.SuspendLayout();
            ((ISupportInitialize)(this.NudRecHour)).BeginInit();
            ((ISupportInitialize)(this.NudRecMinute)).BeginInit();
            ((ISupportInitialize)(this.NudRecSec)).BeginInit();
            this.KeyBindTab.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.AuthTab.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.BtnInitialize);
            this.panel1.Controls.Add(this.BtnCancel);
            this.panel1.Controls.Add(this.BtnOk);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 455);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(440, 54);
            this.panel1.TabIndex = 0;
            // 
            // BtnInitialize
            // 
            this.BtnInitialize.BackColor = Color.FromArgb(235, 236, 242);
            this.BtnInitialize.BorderColor = Color.Silver;
            this.BtnInitialize.BorderStyle = ButtonBorderStyle.Solid;
            this.BtnInitialize.FlatStyle = FlatStyle.Flat;
            this.BtnInitialize.Location = new Point(21, 12);
            this.BtnInitialize.Name = "BtnInitialize";
            this.BtnInitialize.Size = new Size(114, 29);
            this.BtnInitialize.TabIndex = 3;
            this.BtnInitialize.TabStop = false;
            this.BtnInitialize.Text = "初期設定に戻す";
            this.BtnInitialize.UseVisualStyleBackColor = false;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnCancel.BackColor = Color.FromArgb(235, 236, 242);
            this.BtnCancel.BorderColor = Color.Silver;
            this.BtnCancel.BorderStyle = ButtonBorderStyle.Solid;
            this.BtnCancel.FlatStyle = FlatStyle.Flat;
            this.BtnCancel.Location = new Point(208, 12);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new Size(101, 29);
            this.BtnCancel.TabIndex = 4;
            this.BtnCancel.TabStop = false;
            this.BtnCancel.Text = "キャンセル";
            this.BtnCancel.UseVisualStyleBackColor = false;
            // 
            // BtnOk
            // 
            this.BtnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnOk.BackColor = Color.FromArgb(235, 236, 242);
            this.BtnOk.BorderColor = Color.Silver;
            this.BtnOk.BorderStyle = ButtonBorderStyle.Solid;
            this.BtnOk.FlatStyle = FlatStyle.Flat;
            this.BtnOk.Location = new Point(315, 12);
            this.BtnOk.Name = "BtnOk";
            this.BtnOk.Size = new Size(101, 29);
            this.BtnOk.TabIndex = 5;
            this.BtnOk.TabStop = false;
            this.BtnOk.Text = "OK";
            this.BtnOk.UseVisualStyleBackColor = false;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.GeneralTab);
            this.tabControl1.Controls.Add(this.RecTab);
            this.tabControl1.Controls.Add(this.KeyBindTab);
            this.tabControl1.Controls.Add(this.AuthTab);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(440, 455);
            this.tabControl1.SizeMode = TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 0;
            // 
            // GeneralTab
            // 
            this.GeneralTab.BackColor = SystemColors.Window;
            this.GeneralTab.Controls.Add(this.groupBox4);
            this.GeneralTab.Controls.Add(this.groupBox2);
            this.GeneralTab.Controls.Add(this.groupBox1);
            this.GeneralTab.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.GeneralTab.Location = new Point(4, 29);
            this.GeneralTab.Name = "GeneralTab";
            this.GeneralTab.Padding = new Padding(3);
            this.GeneralTab.Size = new Size(432, 422);
            this.GeneralTab.TabIndex = 0;
            this.GeneralTab.Text = "基本設定";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.ChkTopMost);
            this.groupBox4.Location = new Point(17, 330);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(395, 83);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "その他の設定";
            // 
            // ChkTopMost
            // 
            this.ChkTopMost.AutoSize = true;
            this.ChkTopMost.Location = new Point(21, 35);
            this.ChkTopMost.Name = "ChkTopMost";
            this.ChkTopMost.Size = new Size(145, 24);
            this.ChkTopMost.TabIndex = 0;
            this.ChkTopMost.Text = "常に手前に表示する";
            this.ChkTopMost.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox2.Controls.Add(this.BtnOutputDirectory);
            this.groupBox2.Controls.Add(this.TxtOutputDirectory);
            this.groupBox2.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.groupBox2.Location = new Point(17, 241);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(395, 83);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "保存先の設定";
            // 
            // BtnOutputDirectory
            // 
            this.BtnOutputDirectory.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.BtnOutputDirectory.BackColor = Color.FromArgb(235, 236, 242);
            this.BtnOutputDirectory.BorderColor = Color.Silver;
            this.BtnOutputDirectory.BorderStyle = ButtonBorderStyle.Solid;
            this.BtnOutputDirectory.FlatStyle = FlatStyle.Flat;
            this.BtnOutputDirectory.Location = new Point(303, 35);
            this.BtnOutputDirectory.Name = "BtnOutputDirectory";
            this.BtnOutputDirectory.Size = new Size(67, 29);
            this.BtnOutputDirectory.TabIndex = 0;
            this.BtnOutputDirectory.TabStop = false;
            this.BtnOutputDirectory.Text = "参照";
            this.BtnOutputDirectory.UseVisualStyleBackColor = false;
            // 
            // TxtOutputDirectory
            // 
            this.TxtOutputDirectory.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TxtOutputDirectory.BackColor = Color.White;
            this.TxtOutputDirectory.Location = new Point(21, 35);
            this.TxtOutputDirectory.Name = "TxtOutputDirectory";
            this.TxtOutputDirectory.Size = new Size(276, 27);
            this.TxtOutputDirectory.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.groupBox1.Location = new Point(17, 17);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(395, 218);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "録画設定";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel1.Controls.Add(this.CmbVideoFps, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.LblVideoBitrate, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.LblVideoFps, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.CmbVideoFormat, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.LblVideoFormat, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.CmbCursor, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.LblCursor, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.BitrateBasePanel, 1, 3);
            this.tableLayoutPanel1.Location = new Point(20, 30);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tableLayoutPanel1.Size = new Size(350, 169);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // CmbVideoFps
            // 
            this.CmbVideoFps.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbVideoFps.BackColor = Color.White;
            this.CmbVideoFps.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbVideoFps.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbVideoFps.DisplayMember = "Value";
            this.CmbVideoFps.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbVideoFps.FlatStyle = FlatStyle.Flat;
            this.CmbVideoFps.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.CmbVideoFps.FormattingEnabled = true;
            this.CmbVideoFps.Location = new Point(213, 91);
            this.CmbVideoFps.Name = "CmbVideoFps";
            this.CmbVideoFps.Size = new Size(134, 28);
            this.CmbVideoFps.TabIndex = 7;
            this.CmbVideoFps.ValueMember = "Key";
            // 
            // LblVideoBitrate
            // 
            this.LblVideoBitrate.Dock = DockStyle.Fill;
            this.LblVideoBitrate.Location = new Point(3, 126);
            this.LblVideoBitrate.Name = "LblVideoBitrate";
            this.LblVideoBitrate.Size = new Size(204, 43);
            this.LblVideoBitrate.TabIndex = 6;
            this.LblVideoBitrate.Text = "ビットレート(kbps)";
            this.LblVideoBitrate.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // LblVideoFps
            // 
            this.LblVideoFps.Dock = DockStyle.Fill;
            this.LblVideoFps.Location = new Point(3, 84);
            this.LblVideoFps.Name = "LblVideoFps";
            this.LblVideoFps.Size = new Size(204, 42);
            this.LblVideoFps.TabIndex = 4;
            this.LblVideoFps.Text = "FPS";
            this.LblVideoFps.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CmbVideoFormat
            // 
            this.CmbVideoFormat.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbVideoFormat.BackColor = Color.White;
            this.CmbVideoFormat.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbVideoFormat.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbVideoFormat.DisplayMember = "Value";
            this.CmbVideoFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbVideoFormat.FlatStyle = FlatStyle.Flat;
            this.CmbVideoFormat.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.CmbVideoFormat.FormattingEnabled = true;
            this.CmbVideoFormat.Location = new Point(213, 49);
            this.CmbVideoFormat.Name = "CmbVideoFormat";
            this.CmbVideoFormat.Size = new Size(134, 28);
            this.CmbVideoFormat.TabIndex = 1;
            this.CmbVideoFormat.ValueMember = "Key";
            // 
            // LblVideoFormat
            // 
            this.LblVideoFormat.Dock = DockStyle.Fill;
            this.LblVideoFormat.Location = new Point(3, 42);
            this.LblVideoFormat.Name = "LblVideoFormat";
            this.LblVideoFormat.Size = new Size(204, 42);
            this.LblVideoFormat.TabIndex = 2;
            this.LblVideoFormat.Text = "フォーマット";
            this.LblVideoFormat.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CmbCursor
            // 
            this.CmbCursor.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbCursor.BackColor = Color.White;
            this.CmbCursor.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbCursor.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbCursor.DisplayMember = "Value";
            this.CmbCursor.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbCursor.FlatStyle = FlatStyle.Flat;
            this.CmbCursor.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.CmbCursor.FormattingEnabled = true;
            this.CmbCursor.Location = new Point(213, 7);
            this.CmbCursor.Name = "CmbCursor";
            this.CmbCursor.Size = new Size(134, 28);
            this.CmbCursor.TabIndex = 0;
            this.CmbCursor.ValueMember = "Key";
            // 
            // LblCursor
            // 
            this.LblCursor.Dock = DockStyle.Fill;
            this.LblCursor.Location = new Point(3, 0);
            this.LblCursor.Name = "LblCursor";
            this.LblCursor.Size = new Size(204, 42);
            this.LblCursor.TabIndex = 1;
            this.LblCursor.Text = "カーソル";
            this.LblCursor.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // BitrateBasePanel
            // 
            this.BitrateBasePanel.Controls.Add(this.NudVideoBitrate);
            this.BitrateBasePanel.Dock = DockStyle.Fill;
            this.BitrateBasePanel.Location = new Point(210, 126);
            this.BitrateBasePanel.Margin = new Padding(0);
            this.BitrateBasePanel.Name = "BitrateBasePanel";
            this.BitrateBasePanel.Size = new Size(140, 43);
            this.BitrateBasePanel.TabIndex = 8;
            // 
            // NudVideoBitrate
            // 
            this.NudVideoBitrate.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.NudVideoBitrate.Location = new Point(3, 9);
            this.NudVideoBitrate.Margin = new Padding(3, 11, 3, 3);
            this.NudVideoBitrate.Maximum = new decimal(new int[] { 1410065407, 2, 0, 0 });
            this.NudVideoBitrate.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.NudVideoBitrate.Name = "NudVideoBitrate";
            this.NudVideoBitrate.Size = new Size(134, 27);
            this.NudVideoBitrate.TabIndex = 8;
            this.NudVideoBitrate.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // RecTab
            // 
            this.RecTab.Controls.Add(this.groupBox6);
            this.RecTab.Location = new Point(4, 29);
            this.RecTab.Name = "RecTab";
            this.RecTab.Padding = new Padding(3);
            this.RecTab.Size = new Size(432, 422);
            this.RecTab.TabIndex = 3;
            this.RecTab.Text = "時間";
            this.RecTab.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox6.Controls.Add(this.RecTimePanel);
            this.groupBox6.Controls.Add(this.ChkRecTime);
            this.groupBox6.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.groupBox6.Location = new Point(17, 17);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new Size(395, 124);
            this.groupBox6.TabIndex = 1;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "録画時間の設定";
            // 
            // RecTimePanel
            // 
            this.RecTimePanel.Controls.Add(this.label11);
            this.RecTimePanel.Controls.Add(this.NudRecHour);
            this.RecTimePanel.Controls.Add(this.NudRecMinute);
            this.RecTimePanel.Controls.Add(this.NudRecSec);
            this.RecTimePanel.Controls.Add(this.LblRecHour);
            this.RecTimePanel.Controls.Add(this.label10);
            this.RecTimePanel.Enabled = false;
            this.RecTimePanel.Location = new Point(6, 59);
            this.RecTimePanel.Name = "RecTimePanel";
            this.RecTimePanel.Size = new Size(383, 59);
            this.RecTimePanel.TabIndex = 1;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(350, 15);
            this.label11.Name = "label11";
            this.label11.Size = new Size(22, 20);
            this.label11.TabIndex = 14;
            this.label11.Text = "秒";
            // 
            // NudRecHour
            // 
            this.NudRecHour.Cursor = Cursors.Default;
            this.NudRecHour.Location = new Point(16, 11);
            this.NudRecHour.Margin = new Padding(3, 11, 3, 3);
            this.NudRecHour.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.NudRecHour.Name = "NudRecHour";
            this.NudRecHour.Size = new Size(78, 27);
            this.NudRecHour.TabIndex = 9;
            this.NudRecHour.TextAlign = HorizontalAlignment.Right;
            this.NudRecHour.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // NudRecMinute
            // 
            this.NudRecMinute.Location = new Point(141, 11);
            this.NudRecMinute.Margin = new Padding(3, 11, 3, 3);
            this.NudRecMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.NudRecMinute.Name = "NudRecMinute";
            this.NudRecMinute.Size = new Size(78, 27);
            this.NudRecMinute.TabIndex = 11;
            this.NudRecMinute.TextAlign = HorizontalAlignment.Right;
            this.NudRecMinute.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // NudRecSec
            // 
            this.NudRecSec.Location = new Point(266, 11);
            this.NudRecSec.Margin = new Padding(3, 11, 3, 3);
            this.NudRecSec.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.NudRecSec.Name = "NudRecSec";
            this.NudRecSec.Size = new Size(78, 27);
            this.NudRecSec.TabIndex = 13;
            this.NudRecSec.TextAlign = HorizontalAlignment.Right;
            this.NudRecSec.Value = new decimal(new int[] { 10, 0, 0, 0 });
            // 
            // LblRecHour
            // 
            this.LblRecHour.AutoSize = true;
            this.LblRecHour.Location = new Point(100, 15);
            this.LblRecHour.Name = "LblRecHour";
            this.LblRecHour.Size = new Size(35, 20);
            this.LblRecHour.TabIndex = 10;
            this.LblRecHour.Text = "時間";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(225, 15);
            this.label10.Name = "label10";
            this.label10.Size = new Size(22, 20);
            this.label10.TabIndex = 12;
            this.label10.Text = "分";
            // 
            // ChkRecTime
            // 
            this.ChkRecTime.AutoSize = true;
            this.ChkRecTime.Location = new Point(22, 38);
            this.ChkRecTime.Name = "ChkRecTime";
            this.ChkRecTime.Size = new Size(145, 24);
            this.ChkRecTime.TabIndex = 0;
            this.ChkRecTime.Text = "録画時間を設定する";
            this.ChkRecTime.UseVisualStyleBackColor = true;
            // 
            // KeyBindTab
            // 
            this.KeyBindTab.Controls.Add(this.groupBox3);
            this.KeyBindTab.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.KeyBindTab.Location = new Point(4, 29);
            this.KeyBindTab.Name = "KeyBindTab";
            this.KeyBindTab.Padding = new Padding(3);
            this.KeyBindTab.Size = new Size(432, 422);
            this.KeyBindTab.TabIndex = 1;
            this.KeyBindTab.Text = "キーバインド";
            this.KeyBindTab.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBox3.Controls.Add(this.tableLayoutPanel2);
            this.groupBox3.FlatStyle = FlatStyle.Flat;
            this.groupBox3.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.groupBox3.Location = new Point(17, 17);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(395, 384);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "キーバインドの設定";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.tableLayoutPanel2.Controls.Add(this.label8, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindFullScreen, 1, 3);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindRecStop, 1, 2);
            this.tableLayoutPanel2.Controls.Add(this.label2, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindPause, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindRecStart, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.label5, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.label7, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.label6, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindShowSettingView, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindOpenOutputDir, 1, 5);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindMinimumWindow, 1, 6);
            this.tableLayoutPanel2.Controls.Add(this.CmbKeyBindCloseApp, 1, 7);
            this.tableLayoutPanel2.Location = new Point(20, 30);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 8;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.50016F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.50015F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.50015F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.50015F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.50015F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.50015F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.49891F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 12.50015F));
            this.tableLayoutPanel2.Size = new Size(350, 337);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.Dock = DockStyle.Fill;
            this.label8.Location = new Point(3, 294);
            this.label8.Name = "label8";
            this.label8.Size = new Size(204, 43);
            this.label8.TabIndex = 11;
            this.label8.Text = "ソフトを閉じる";
            this.label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CmbKeyBindFullScreen
            // 
            this.CmbKeyBindFullScreen.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindFullScreen.BackColor = Color.White;
            this.CmbKeyBindFullScreen.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindFullScreen.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindFullScreen.DisplayMember = "Value";
            this.CmbKeyBindFullScreen.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindFullScreen.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindFullScreen.FormattingEnabled = true;
            this.CmbKeyBindFullScreen.Location = new Point(213, 137);
            this.CmbKeyBindFullScreen.Name = "CmbKeyBindFullScreen";
            this.CmbKeyBindFullScreen.Size = new Size(134, 28);
            this.CmbKeyBindFullScreen.TabIndex = 3;
            this.CmbKeyBindFullScreen.ValueMember = "Key";
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(3, 126);
            this.label1.Name = "label1";
            this.label1.Size = new Size(204, 42);
            this.label1.TabIndex = 6;
            this.label1.Text = "フルスクリーン";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CmbKeyBindRecStop
            // 
            this.CmbKeyBindRecStop.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindRecStop.BackColor = Color.White;
            this.CmbKeyBindRecStop.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindRecStop.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindRecStop.DisplayMember = "Value";
            this.CmbKeyBindRecStop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindRecStop.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindRecStop.FormattingEnabled = true;
            this.CmbKeyBindRecStop.Location = new Point(213, 95);
            this.CmbKeyBindRecStop.Name = "CmbKeyBindRecStop";
            this.CmbKeyBindRecStop.Size = new Size(134, 28);
            this.CmbKeyBindRecStop.TabIndex = 2;
            this.CmbKeyBindRecStop.ValueMember = "Key";
            // 
            // label2
            // 
            this.label2.Dock = DockStyle.Fill;
            this.label2.Location = new Point(3, 84);
            this.label2.Name = "label2";
            this.label2.Size = new Size(204, 42);
            this.label2.TabIndex = 4;
            this.label2.Text = "録画終了";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CmbKeyBindPause
            // 
            this.CmbKeyBindPause.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindPause.BackColor = Color.White;
            this.CmbKeyBindPause.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindPause.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindPause.DisplayMember = "Value";
            this.CmbKeyBindPause.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindPause.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindPause.FormattingEnabled = true;
            this.CmbKeyBindPause.Location = new Point(213, 53);
            this.CmbKeyBindPause.Name = "CmbKeyBindPause";
            this.CmbKeyBindPause.Size = new Size(134, 28);
            this.CmbKeyBindPause.TabIndex = 1;
            this.CmbKeyBindPause.ValueMember = "Key";
            // 
            // label3
            // 
            this.label3.Dock = DockStyle.Fill;
            this.label3.Location = new Point(3, 42);
            this.label3.Name = "label3";
            this.label3.Size = new Size(204, 42);
            this.label3.TabIndex = 2;
            this.label3.Text = "一時停止/再開";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CmbKeyBindRecStart
            // 
            this.CmbKeyBindRecStart.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindRecStart.BackColor = Color.White;
            this.CmbKeyBindRecStart.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindRecStart.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindRecStart.DisplayMember = "Value";
            this.CmbKeyBindRecStart.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindRecStart.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindRecStart.FormattingEnabled = true;
            this.CmbKeyBindRecStart.Location = new Point(213, 11);
            this.CmbKeyBindRecStart.Name = "CmbKeyBindRecStart";
            this.CmbKeyBindRecStart.Size = new Size(134, 28);
            this.CmbKeyBindRecStart.TabIndex = 0;
            this.CmbKeyBindRecStart.ValueMember = "Key";
            // 
            // label4
            // 
            this.label4.Dock = DockStyle.Fill;
            this.label4.Location = new Point(3, 0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(204, 42);
            this.label4.TabIndex = 1;
            this.label4.Text = "録画開始";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Dock = DockStyle.Fill;
            this.label5.Location = new Point(3, 168);
            this.label5.Name = "label5";
            this.label5.Size = new Size(204, 42);
            this.label5.TabIndex = 8;
            this.label5.Text = "設定画面表示";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label7
            // 
            this.label7.Dock = DockStyle.Fill;
            this.label7.Location = new Point(3, 210);
            this.label7.Name = "label7";
            this.label7.Size = new Size(204, 42);
            this.label7.TabIndex = 10;
            this.label7.Text = "保存先を開く";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.Dock = DockStyle.Fill;
            this.label6.Location = new Point(3, 252);
            this.label6.Name = "label6";
            this.label6.Size = new Size(204, 42);
            this.label6.TabIndex = 9;
            this.label6.Text = "最小化";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // CmbKeyBindShowSettingView
            // 
            this.CmbKeyBindShowSettingView.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindShowSettingView.BackColor = Color.White;
            this.CmbKeyBindShowSettingView.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindShowSettingView.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindShowSettingView.DisplayMember = "Value";
            this.CmbKeyBindShowSettingView.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindShowSettingView.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindShowSettingView.FormattingEnabled = true;
            this.CmbKeyBindShowSettingView.Location = new Point(213, 179);
            this.CmbKeyBindShowSettingView.Name = "CmbKeyBindShowSettingView";
            this.CmbKeyBindShowSettingView.Size = new Size(134, 28);
            this.CmbKeyBindShowSettingView.TabIndex = 4;
            this.CmbKeyBindShowSettingView.ValueMember = "Key";
            // 
            // CmbKeyBindOpenOutputDir
            // 
            this.CmbKeyBindOpenOutputDir.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindOpenOutputDir.BackColor = Color.White;
            this.CmbKeyBindOpenOutputDir.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindOpenOutputDir.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindOpenOutputDir.DisplayMember = "Value";
            this.CmbKeyBindOpenOutputDir.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindOpenOutputDir.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindOpenOutputDir.FormattingEnabled = true;
            this.CmbKeyBindOpenOutputDir.Location = new Point(213, 221);
            this.CmbKeyBindOpenOutputDir.Name = "CmbKeyBindOpenOutputDir";
            this.CmbKeyBindOpenOutputDir.Size = new Size(134, 28);
            this.CmbKeyBindOpenOutputDir.TabIndex = 5;
            this.CmbKeyBindOpenOutputDir.ValueMember = "Key";
            // 
            // CmbKeyBindMinimumWindow
            // 
            this.CmbKeyBindMinimumWindow.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindMinimumWindow.BackColor = Color.White;
            this.CmbKeyBindMinimumWindow.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindMinimumWindow.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindMinimumWindow.DisplayMember = "Value";
            this.CmbKeyBindMinimumWindow.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindMinimumWindow.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindMinimumWindow.FormattingEnabled = true;
            this.CmbKeyBindMinimumWindow.Location = new Point(213, 263);
            this.CmbKeyBindMinimumWindow.Name = "CmbKeyBindMinimumWindow";
            this.CmbKeyBindMinimumWindow.Size = new Size(134, 28);
            this.CmbKeyBindMinimumWindow.TabIndex = 6;
            this.CmbKeyBindMinimumWindow.ValueMember = "Key";
            // 
            // CmbKeyBindCloseApp
            // 
            this.CmbKeyBindCloseApp.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.CmbKeyBindCloseApp.BackColor = Color.White;
            this.CmbKeyBindCloseApp.BorderColor = Color.FromArgb(178, 178, 178);
            this.CmbKeyBindCloseApp.BorderStyle = ButtonBorderStyle.Solid;
            this.CmbKeyBindCloseApp.DisplayMember = "Value";
            this.CmbKeyBindCloseApp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.CmbKeyBindCloseApp.FlatStyle = FlatStyle.Flat;
            this.CmbKeyBindCloseApp.FormattingEnabled = true;
            this.CmbKeyBindCloseApp.Location = new Point(213, 305);
            this.CmbKeyBindCloseApp.Name = "CmbKeyBindCloseApp";
            this.CmbKeyBindCloseApp.Size = new Size(134, 28);
            this.CmbKeyBindCloseApp.TabIndex = 7;
            this.CmbKeyBindCloseApp.ValueMember = "Key";
            // 
            // AuthTab
            // 
            this.AuthTab.Controls.Add(this.groupBox5);
            this.AuthTab.Location = new Point(4, 29);
            this.AuthTab.Name = "AuthTab";
            this.AuthTab.Padding = new Padding(3);
            this.AuthTab.Size = new Size(432, 422);
            this.AuthTab.TabIndex = 2;
            this.AuthTab.Text = "認証";
            this.AuthTab.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.txtAppAuthPassword);
            this.groupBox5.Controls.Add(this.txtAppAuthID);
            this.groupBox5.FlatStyle = FlatStyle.Flat;
            this.groupBox5.Location = new Point(17, 17);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new Size(395, 126);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "ユーザー認証用IDとパスワードの設定";
            // 
            // txtAppAuthPassword
            // 
            this.txtAppAuthPassword.BorderColor = Color.Silver;
            this.txtAppAuthPassword.BorderStyle = ButtonBorderStyle.Solid;
            this.txtAppAuthPassword.Location = new Point(14, 80);
            this.txtAppAuthPassword.Name = "txtAppAuthPassword";
            this.txtAppAuthPassword.PasswordChar = '*';
            this.txtAppAuthPassword.Size = new Size(355, 27);
            this.txtAppAuthPassword.TabIndex = 1;
            this.txtAppAuthPassword.WatermarkText = "パスワード";
            // 
            // txtAppAuthID
            // 
            this.txtAppAuthID.BorderColor = Color.Silver;
            this.txtAppAuthID.BorderStyle = ButtonBorderStyle.Solid;
            this.txtAppAuthID.Location = new Point(14, 38);
            this.txtAppAuthID.Name = "txtAppAuthID";
            this.txtAppAuthID.Size = new Size(355, 27);
            this.txtAppAuthID.TabIndex = 0;
            this.txtAppAuthID.WatermarkText = "ID";
            // 
            // ConfigurationView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(440, 509);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.Font = new Font("メイリオ", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigurationView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "設定";
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.GeneralTab.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.BitrateBasePanel.ResumeLayout(false);
            ((ISupportInitialize)(this.NudVideoBitrate)).EndInit();
            this.RecTab.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.RecTimePanel.ResumeLayout(false);
            this.RecTimePanel.PerformLayout();
            ((ISupportInitialize)(this.NudRecHour)).EndInit();
            ((ISupportInitialize)(this.NudRecMinute)).EndInit();
            ((ISupportInitialize)(this.NudRecSec)).EndInit();
            this.KeyBindTab.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.AuthTab.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
