/*
 * Builds the top bar of the main window, with a menu button, a title, the capture size and five
 * action buttons. Every button click is reported through a single ButtonClick event carrying a
 * ButtonEvent value. Setting Status, CaptureArea or CaptureAngle updates the matching button
 * labels or size text. Mouse-down and mouse-move on the two labels are raised as this control's
 * own events, so a parent can drag the window from anywhere on the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DesktopCapture.Enums;

namespace DesktopCapture.Views
{
    // メインウィンドウ上部のバー部分 (タイトル、録画範囲のサイズ、各ボタン)
    internal class MainPanel : UserControl
    {
        private Status _status;
        private CaptureArea _captureArea;
        private Rectangle _captureAngle;

        private Button BtnMenu;
        private Label LblTitle;
        private Label LblCaptureAngle;
        private Button BtnScreenSize;
        private Button BtnPause;
        private Button BtnRec;
        private Button BtnMinimum;
        private Button BtnClose;

        /// <summary>ボタンが押された時のイベント</summary>
        public event Action<ButtonEvent> ButtonClick;

        /// <summary>タイトル</summary>
        public string Title
        {
            get { return LblTitle.Text; }
            set { LblTitle.Text = value; }
        }

        /// <summary>録画状態 (録画ボタンと一時停止ボタンの表示に反映する)</summary>
        public Status Status
        {
            get { return _status; }
            set
            {
                _status = value;
                // Normal shows ● on the record button and disables pause. Recording shows ■ with
                // ❚❚ on pause. Pausing shows ■ with ▶ on pause.
                BtnRec.Text = _status == Status.Normal ? "●" : "■";
                BtnPause.Text = _status == Status.Pausing ? "▶" : "❚❚";
                BtnPause.Enabled = _status != Status.Normal;
            }
        }

        /// <summary>キャプチャ領域種別 (フルスクリーンボタンの表示に反映する)</summary>
        public CaptureArea CaptureArea
        {
            get { return _captureArea; }
            set
            {
                _captureArea = value;
                // Window area shows □ and full screen shows ▬.
                BtnScreenSize.Text = _captureArea == CaptureArea.Window ? "□" : "▬";
            }
        }

        /// <summary>キャプチャ領域 (サイズを表示する)</summary>
        public Rectangle CaptureAngle
        {
            get { return _captureAngle; }
            set
            {
                _captureAngle = value;
                // For example, a 714x485 rectangle shows "714x485"; the position is kept but not
                // displayed.
                LblCaptureAngle.Text = $"{_captureAngle.Width}x{_captureAngle.Height}";
            }
        }

        public MainPanel()
        {
            InitializeComponent();

            // Each button is bound to a fixed ButtonEvent value once here; the panel itself holds
            // no click logic.
            SetButtonEvent(BtnMenu, ButtonEvent.Menu);
            SetButtonEvent(BtnScreenSize, ButtonEvent.ScreenSize);
            SetButtonEvent(BtnPause, ButtonEvent.Pause);
            SetButtonEvent(BtnRec, ButtonEvent.Rec);
            SetButtonEvent(BtnMinimum, ButtonEvent.Minimun);
            SetButtonEvent(BtnClose, ButtonEvent.Close);

            // ラベルがこのコントロールを覆うため、ドラッグ用のマウスイベントをこのコントロールの購読者に渡す
            foreach (var label in new[] { LblTitle, LblCaptureAngle })
            {
                label.MouseDown += (sender, args) => OnMouseDown(args);
                label.MouseMove += (sender, args) => OnMouseMove(args);
            }

            // These assignments must come after InitializeComponent because their setters write to
            // the buttons; they also set the initial labels.
            Status = Status.Normal;
            CaptureArea = CaptureArea.Window;
        }

        private void SetButtonEvent(Button button, ButtonEvent buttonEvent)
        {
            // The lambda captures the event value for this button. If no one is subscribed, the
            // click is ignored.
            button.Click += (sender, args) => ButtonClick?.Invoke(buttonEvent);
        }

        /// <summary>
        /// Creates a 30x30 flat, borderless, right-docked button with white text that is skipped by
        /// the Tab key. The menu button later overrides the docking to the left.
        /// </summary>
        private static Button CreateButton(string name)
        {
            var button = new Button
            {
                Dock = DockStyle.Right,
                FlatStyle = FlatStyle.Flat,
                ForeColor = Color.White,
                Margin = new Padding(0),
                Name = name,
                Size = new Size(30, 30),
                TabStop = false,
            };
            button.FlatAppearance.BorderSize = 0;
            return button;
        }

        /// <summary>
        /// WinForms docks controls starting from the last one added. As a result, Close sits at the
        /// far right, followed leftward by Minimum, Rec, Pause, ScreenSize and the size label. Menu
        /// sits on the left, and the title, added first, fills the space left between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnMenu = CreateButton("BtnMenu");
            this.LblTitle = new Label();
            this.LblCaptureAngle = new Label();
            this.BtnScreenSize = CreateButton("BtnScreenSize");
            this.BtnPause = CreateButton("BtnPause");
            this.BtnRec = CreateButton("BtnRec");
            this.BtnMinimum = CreateButton("BtnMinimum");
            this.BtnClose = CreateButton("BtnClose");
            this.SuspendLayout();
            //
            // BtnMenu
            //
            this.BtnMenu.Dock = DockStyle.Left;
            this.BtnMenu.Text = "≡";
            //
            // LblTitle
            //
            this.LblTitle.Dock = DockStyle.Fill;
            this.LblTitle.ForeColor = Color.White;
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Text = "REC";
            this.LblTitle.TextAlign = ContentAlignment.MiddleLeft;
            //
            // LblCaptureAngle
            //
            this.LblCaptureAngle.Dock = DockStyle.Right;
            this.LblCaptureAngle.ForeColor = Color.White;
            this.LblCaptureAngle.Name = "LblCaptureAngle";
            this.LblCaptureAngle.Size = new Size(80, 30);
            this.LblCaptureAngle.TextAlign = ContentAlignment.MiddleRight;
            //
            // BtnMinimum, BtnClose
            //
            this.BtnMinimum.Text = "_";
            this.BtnClose.Text = "×";
            //
            // MainPanel
            //
            this.BackColor = Color.FromArgb(14, 131, 205);
            this.Controls.Add(this.LblTitle);
            this.Controls.Add(this.BtnMenu);
            this.Controls.Add(this.LblCaptureAngle);
            this.Controls.Add(this.BtnScreenSize);
            this.Controls.Add(this.BtnPause);
            this.Controls.Add(this.BtnRec);
            this.Controls.Add(this.BtnMinimum);
            this.Controls.Add(this.BtnClose);
            this.Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.Margin = new Padding(0);
            this.Name = "MainPanel";
            this.Size = new Size(640, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
