/*
 * Shows a coloured frame around an inner panel and reports that panel's rectangle in screen
 * coordinates. Setting Status recolours the frame: blue for Normal, red for Recording, and for
 * Pausing a one-second timer alternates red and white. While RecAreaVisible is false the frame is
 * lime, and status changes are only stored because both the setter and the timer tick return
 * early. Mouse down and move events on the child controls are re-raised as this control's own
 * events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DesktopCapture.Enums;

namespace DesktopCapture.Views
{
    // デスクトップ画面上に表示するプレビュー枠部分
    // 枠縁部分以外のクリックをすり抜けさせることを目的とし、プレビュー領域は常に50%表示
    internal class PreviewPanel : UserControl
    {
        private static Color NormalColor = Color.FromArgb(14, 131, 205);

        private Status _status;

        private IContainer components;
        private Panel PreviewControl;
        private Timer PauseTimer;
        private TableLayoutPanel TableLayoutPanel;

        /// <summary>
        /// The panel's location is relative to the table layout, which fills this control from
        /// (0,0), so PointToScreen gives its screen position.
        /// </summary>
        public Rectangle PreviewAngle =>
            new Rectangle(PointToScreen(PreviewControl.Location), new Size(PreviewControl.Width, PreviewControl.Height));

        public Status Status
        {
            get { return _status; }
            set
            {
                _status = value;

                // The timer is stopped first so that leaving Pausing ends the blinking; only the
                // Pausing case turns it back on.
                PauseTimer.Enabled = false;
                if (!RecAreaVisible)
                    return;

                switch (_status)
                {
                    case Status.Normal:
                        BackColor = NormalColor;
                        break;
                    case Status.Recording:
                        BackColor = Color.Red;
                        break;
                    // Pausing keeps the current colour and the timer flips it each second, so
                    // after Recording the frame goes white, then red.
                    case Status.Pausing:
                        PauseTimer.Enabled = true;
                        break;
                }
            }
        }

        public bool RecAreaVisible
        {
            get { return _recAreaVisible; }
            set
            {
                _recAreaVisible = value;
                BackColor = _recAreaVisible ? NormalColor : Color.Lime;
                // The colour and blinking of a status set while hidden are applied when shown.
                Status = _status;
            }
        }

        private bool _recAreaVisible = true;

        public PreviewPanel()
        {
            InitializeComponent();

            // The children cover the whole surface, so their mouse events are re-raised here for
            // listeners attached to this control.
            SetEvent(PreviewControl);
            SetEvent(TableLayoutPanel);

            TableLayoutPanel.MouseLeave += (sender, args) => OnMouseLeave(args);
        }

        private void SetEvent(Control ctr)
        {
            ctr.MouseDown += (sender, args) => OnMouseDown(args);
            ctr.MouseMove += (sender, args) => OnMouseMove(args);
        }

        private void PauseTimer_Tick(object sender, EventArgs e)
        {
            if (!RecAreaVisible)
                return;

            // Any colour other than red becomes red, so blinking that starts from the Normal blue
            // turns red on the first tick.
            BackColor = BackColor == Color.Red ? Color.White : Color.Red;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            PreviewControl = new Panel();
            PauseTimer = new Timer(components);
            TableLayoutPanel = new TableLayoutPanel();
            TableLayoutPanel.SuspendLayout();
            SuspendLayout();
            //
            // PreviewControl
            //
            PreviewControl.AutoSize = true;
            PreviewControl.BackColor = Color.Lime;
            PreviewControl.Dock = DockStyle.Fill;
            PreviewControl.Location = new Point(4, 4);
            PreviewControl.Margin = new Padding(4);
            PreviewControl.Name = "PreviewControl";
            PreviewControl.Size = new Size(707, 477);
            PreviewControl.TabIndex = 0;
            //
            // PauseTimer
            //
            PauseTimer.Interval = 1000;
            PauseTimer.Tick += PauseTimer_Tick;
            //
            // TableLayoutPanel
            //
            TableLayoutPanel.ColumnCount = 1;
            TableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            TableLayoutPanel.Controls.Add(PreviewControl, 0, 0);
            TableLayoutPanel.Dock = DockStyle.Fill;
            TableLayoutPanel.Location = new Point(0, 0);
            TableLayoutPanel.Name = "TableLayoutPanel";
            TableLayoutPanel.RowCount = 1;
            TableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            TableLayoutPanel.Size = new Size(715, 485);
            TableLayoutPanel.TabIndex = 1;
            //
            // PreviewPanel
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoSize = true;
            BackColor = Color.FromArgb(14, 131, 205);
            Controls.Add(TableLayoutPanel);
            Cursor = Cursors.Arrow;
            Font = new Font("メイリオ", 9F, FontStyle.Regular, GraphicsUnit.Point, 128);
            Margin = new Padding(0);
            Name = "PreviewPanel";
            Size = new Size(715, 485);
            TableLayoutPanel.ResumeLayout(false);
            TableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
    }
}
