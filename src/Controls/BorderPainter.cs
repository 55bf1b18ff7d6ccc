/*
 * Draws a border over a control's client area once the control's own paint has finished, for the
 * custom controls that override WndProc.
 */
namespace DesktopCapture.Controls
{
  using System.Drawing;
  using System.Windows.Forms;

  /// <summary>
  /// 独自コントロールの枠線を描画する
  /// </summary>
  internal static class BorderPainter
  {
    public const int WM_PAINT = 0x000F;

    /// <summary>
    /// WM_PAINTの後に、コントロールの外周へ枠線を描く
    /// </summary>
    public static void DrawBorder(Control control, Color color, ButtonBorderStyle style)
    {
      // A fresh Graphics object is created for each call and disposed right after the border is
      // drawn.
      using (var graphics = control.CreateGraphics())
      {
        ControlPaint.DrawBorder(graphics, control.ClientRectangle, color, style);
      }
    }
  }
}
