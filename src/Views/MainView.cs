/*
 * Builds the borderless main window as a two-row table: the 30-pixel MainPanel bar on top and the
 * PreviewPanel filling the rest. It also builds the context menu items. Wiring of events and
 * behaviour is left to the MainViewPresenter, which receives this form once all controls exist.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesktopCapture.Controls;
using DesktopCapture.Presenters;

namespace DesktopCapture.Views
{
    /// <summary>
    /// メインウィンドウ。枠のないフォームで、上部のバーの下にある枠の内側が録画範囲となる。
    /// 枠の内側(Lime)は TransparencyKey により透過し、クリックがすり抜ける。
    /// </summary>
    internal class MainView : Form
    {
        private readonly MainViewPresenter presenter;

        private IContainer components;
        private DoubleBufferedTableLayoutPanel LayoutPanel;
        internal MainPanel MainPanel;
        internal PreviewPanel PreviewPanel;
        internal ContextMenuStrip CmsMenu;
        internal ToolStripMenuItem TsmConf;
        internal ToolStripMenuItem TsmFullScreen;
        internal ToolStripMenuItem TsmRecRegion;
        internal ToolStripMenuItem TsmOpenDirectory;
        internal ToolStripMenuItem TsmMinimum;
        internal ToolStripMenuItem TsmCloseApp;

        public MainView()
        {
            InitializeComponent();
            // The presenter is created after InitializeComponent so that every control it reaches
            // through the view already exists.
            presenter = new MainViewPresenter(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // The container owns the context menu created with it, so disposing it also
                // disposes the menu.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The top row has an absolute height of 30 and the bottom row takes 100 percent of what
        /// remains. DPI scaling is set with a 96-DPI design baseline, and the minimum width is 320
        /// with no minimum height.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.LayoutPanel = new DoubleBufferedTableLayoutPanel();
            this.MainPanel = new MainPanel();
            this.PreviewPanel = new PreviewPanel();
            this.CmsMenu = new ContextMenuStrip(this.components);
            this.TsmConf = new ToolStripMenuItem();
            this.TsmFullScreen = new ToolStripMenuItem();
            this.TsmRecRegion = new ToolStripMenuItem();
            this.TsmOpenDirectory = new ToolStripMenuItem();
            this.TsmMinimum = new ToolStripMenuItem();
            this.TsmCloseApp = new ToolStripMenuItem();
            this.LayoutPanel.SuspendLayout();
            this.CmsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // LayoutPanel
            // 
            this.LayoutPanel.ColumnCount = 1;
            this.LayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.LayoutPanel.Controls.Add(this.MainPanel, 0, 0);
            this.LayoutPanel.Controls.Add(this.PreviewPanel, 0, 1);
            this.LayoutPanel.Dock = DockStyle.Fill;
            this.LayoutPanel.Margin = new Padding(0);
            this.LayoutPanel.Name = "LayoutPanel";
            this.LayoutPanel.RowCount = 2;
            this.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.LayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.LayoutPanel.TabIndex = 0;
            // 
            // MainPanel
            // 
            this.MainPanel.Dock = DockStyle.Fill;
            this.MainPanel.Margin = new Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.TabIndex = 0;
            // 
            // PreviewPanel
            // 
            this.PreviewPanel.Dock = DockStyle.Fill;
            this.PreviewPanel.Margin = new Padding(0);
            this.PreviewPanel.Name = "PreviewPanel";
            this.PreviewPanel.TabIndex = 1;
            // 
            // CmsMenu
            // 
            this.CmsMenu.Items.AddRange(new ToolStripItem[] {
            this.TsmConf,
            this.TsmFullScreen,
            this.TsmRecRegion,
            this.TsmOpenDirectory,
            this.TsmMinimum,
            this.TsmCloseApp});
            this.CmsMenu.Name = "CmsMenu";
            // 
            // TsmConf
            // 
            this.TsmConf.Name = "TsmConf";
            this.TsmConf.Text = "設定";
            // 
            // TsmFullScreen
            // 
            this.TsmFullScreen.Name = "TsmFullScreen";
            this.TsmFullScreen.Text = "フルスクリーン";
            // 
            // TsmRecRegion
            // 
            this.TsmRecRegion.Checked = true;
            this.TsmRecRegion.CheckOnClick = true;
            this.TsmRecRegion.CheckState = CheckState.Checked;
            this.TsmRecRegion.Name = "TsmRecRegion";
            this.TsmRecRegion.Text = "録画範囲";
            // 
            // TsmOpenDirectory
            // 
            this.TsmOpenDirectory.Name = "TsmOpenDirectory";
            this.TsmOpenDirectory.Text = "保存先を開く";
            // 
            // TsmMinimum
            // 
            this.TsmMinimum.Name = "TsmMinimum";
            this.TsmMinimum.Text = "最小化";
            // 
            // TsmCloseApp
            // 
            this.TsmCloseApp.Name = "TsmCloseApp";
            this.TsmCloseApp.Text = "閉じる";
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(14, 131, 205);
            this.ClientSize = new Size(715, 515);
            this.Controls.Add(this.LayoutPanel);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MinimumSize = new Size(320, 0);
            this.Name = "MainView";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "REC";
            this.TransparencyKey = Color.Lime;
            this.LayoutPanel.ResumeLayout(false);
            this.CmsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
