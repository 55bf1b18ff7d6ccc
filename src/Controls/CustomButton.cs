/*
 * A button that draws a border with a configurable colour and style on top of its normal painting
 * whenever it handles WM_PAINT.
 */
namespace DesktopCapture.Controls
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// 枠線の色と種類を指定できるボタン
  /// </summary>
  internal class CustomButton : Button
  {
    public Color BorderColor { get; set; } = Color.Silver;

    public ButtonBorderStyle BorderStyle { get; set; } = ButtonBorderStyle.Solid;

    protected override void WndProc(ref Message m)
    {
      // The base paint runs first so the border is drawn over the button face rather than being
      // painted over by it.
      base.WndProc(ref m);
      if (m.Msg == BorderPainter.WM_PAINT)
      {
        BorderPainter.DrawBorder(this, this.BorderColor, this.BorderStyle);
      }
    }
  }
}
