using System.Drawing;

namespace DesktopCapture.Entity
{
	/// <summary>ウィンドウの位置と大きさ</summary>
	public class WindowSetting
	{
		/// <summary>位置</summary>
		public Point Location { get; set; }

		/// <summary>大きさ</summary>
		public Size WindowSize { get; set; }
	}
}
