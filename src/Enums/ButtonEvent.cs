namespace DesktopCapture.Enums
{
	/// <summary>メインパネルのボタン種別</summary>
	public enum ButtonEvent
	{
		/// <summary>メニュー</summary>
		Menu,

		/// <summary>フルスクリーン切替</summary>
		ScreenSize,

		/// <summary>一時停止</summary>
		Pause,

		/// <summary>録画</summary>
		Rec,

		/// <summary>最小化</summary>
		Minimun,

		/// <summary>閉じる</summary>
		Close,
	}
}
