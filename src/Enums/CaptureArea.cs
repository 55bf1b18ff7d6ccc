namespace DesktopCapture.Enums
{
	/// <summary>キャプチャ領域種別</summary>
	public enum CaptureArea
	{
		/// <summary>ウィンドウの枠の内側</summary>
		Window,

		/// <summary>画面全体</summary>
		FullScreen,
	}
}
