/*
 * A text box that draws grey placeholder text while it is empty and a configurable border after
 * each WM_PAINT. A text change forces a repaint, so the placeholder appears and disappears as text
 * is typed or cleared.
 */
namespace DesktopCapture.Controls
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// 枠線の色と種類を指定でき、空の間は透かし文字を表示するテキストボックス
  /// </summary>
  internal class CustomTextBox : TextBox
  {
    public Color BorderColor { get; set; } = Color.Silver;

    /// <summary>
    /// The `new` modifier hides TextBox.BorderStyle, so code that reaches this control through a
    /// TextBox reference still sets the native border instead of this value.
    /// </summary>
    public new ButtonBorderStyle BorderStyle { get; set; } = ButtonBorderStyle.Solid;

    /// <summary>
    /// 空の間に表示する透かし文字
    /// </summary>
    public string WatermarkText { get; set; }

    protected override void OnTextChanged(System.EventArgs e)
    {
      base.OnTextChanged(e);
      // 透かし文字の表示・非表示を切り替えるため再描画する
      this.Invalidate();
    }

    protected override void WndProc(ref Message m)
    {
      base.WndProc(ref m);
      if (m.Msg != BorderPainter.WM_PAINT)
      {
        return;
      }

      // The placeholder is drawn only when the box is empty and a placeholder is set, vertically
      // centred in the client area.
      if (this.TextLength == 0 && !string.IsNullOrEmpty(this.WatermarkText))
      {
        using (var graphics = this.CreateGraphics())
        {
          TextRenderer.DrawText(graphics, this.WatermarkText, this.Font, this.ClientRectangle, SystemColors.GrayText, this.BackColor, TextFormatFlags.VerticalCenter);
        }
      }
      // The border is drawn last, so it sits on top of both the text and the placeholder.
      BorderPainter.DrawBorder(this, this.BorderColor, this.BorderStyle);
    }
  }
}
