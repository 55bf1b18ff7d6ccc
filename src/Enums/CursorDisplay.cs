using DesktopCapture.Attributes;

namespace DesktopCapture.Enums
{
	/// <summary>録画時のカーソル表示</summary>
	public enum CursorDisplay
	{
		/// <summary>表示する</summary>
		[EnumDisplay("表示する")]
		Show,

		/// <summary>表示しない</summary>
		[EnumDisplay("表示しない")]
		Hide,
	}
}
