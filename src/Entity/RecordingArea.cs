/*
 * Computes the single rectangle that spans every connected screen, so a capture area can be
 * checked against the full desktop.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DesktopCapture.Entity
{
	/// <summary>録画できる領域 (全画面を合わせた範囲)</summary>
	public class RecordingArea
	{
		/// <summary>左端</summary>
		public int Left { get; private set; }

		/// <summary>上端</summary>
		public int Top { get; private set; }

		/// <summary>右端</summary>
		public int Right { get; private set; }

		/// <summary>下端</summary>
		public int Bottom { get; private set; }

		/// <summary>全画面を合わせた録画領域を取得する</summary>
		public static RecordingArea GetRecordingArea()
		{
			// Takes the union of all screen bounds. Screens 1920x1080 at (0,0) and 1280x1024 at
			// (1920,0) give Left 0, Top 0, Right 3200, Bottom 1080. Right and Bottom are
			// exclusive, and the rectangle also covers gaps that no screen fills.
			var bounds = Screen.AllScreens.Select(s => s.Bounds).Aggregate(Rectangle.Union);

			return new RecordingArea { Left = bounds.Left, Top = bounds.Top, Right = bounds.Right, Bottom = bounds.Bottom };
		}
	}
}
