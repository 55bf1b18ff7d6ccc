using DesktopCapture.Attributes;

namespace DesktopCapture.Enums
{
	/// <summary>動画フォーマット (名前の小文字が拡張子になる)</summary>
	public enum VideoFormat
	{
		/// <summary>MP4 (H.264)</summary>
		[EnumDisplay("MP4")]
		MP4,

		/// <summary>AVI (MPEG-4)</summary>
		[EnumDisplay("AVI")]
		AVI,

		/// <summary>WMV (Windows Media Video 8)</summary>
		[EnumDisplay("WMV")]
		WMV,
	}
}
