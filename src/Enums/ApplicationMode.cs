namespace DesktopCapture.Enums
{
	/// <summary>アプリケーションの起動モード</summary>
	public enum ApplicationMode
	{
		/// <summary>通常起動</summary>
		Normal,

		/// <summary>動画ファイルの結合</summary>
		VideoFileConcat,

		/// <summary>DirectShowライブラリのインストール</summary>
		Install,

		/// <summary>DirectShowライブラリのアンインストール</summary>
		Uninstall,
	}
}
