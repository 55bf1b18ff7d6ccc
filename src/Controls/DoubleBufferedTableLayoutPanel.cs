/*
 * Table layout panel that turns on double buffering when constructed, so painting goes through an
 * offscreen buffer.
 */
namespace DesktopCapture.Controls
{
  using System.Windows.Forms;

  internal class DoubleBufferedTableLayoutPanel : TableLayoutPanel
  {
    public DoubleBufferedTableLayoutPanel()
    {
      this.DoubleBuffered = true;
    }
  }
}
