using DesktopCapture.Attributes;
using DesktopCapture.Enums;

namespace DesktopCapture.Entity
{
	/// <summary>
	/// アプリケーション設定 (REC.xml)
	/// <para>コンストラクタで作られた値が初期設定となる。</para>
	/// </summary>
	public class Configuration
	{
		/// <summary>カーソルの表示</summary>
		public CursorDisplay RecCursor { get; set; } = CursorDisplay.Show;

		/// <summary>動画フォーマット</summary>
		public VideoFormat VideoFormat { get; set; } = VideoFormat.MP4;

		/// <summary>フレームレート</summary>
		public int VideoFrameRate { get; set; } = 30;

		/// <summary>ビットレート(kbps)</summary>
		public int VideoBitrate { get; set; } = 3000;

		/// <summary>出力先ディレクトリ</summary>
		[DirectoryPath("動画の保存先")]
		public string OutputDirectory { get; set; } = string.Empty;

		/// <summary>常に手前に表示する</summary>
		public bool TopMost { get; set; } = true;

		/// <summary>録画開始キー</summary>
		public FunctionKey RecStartKey { get; set; } = FunctionKey.F9;

		/// <summary>一時停止/再開キー</summary>
		public FunctionKey PauseKey { get; set; } = FunctionKey.F10;

		/// <summary>録画終了キー</summary>
		public FunctionKey RecStopKey { get; set; } = FunctionKey.F11;

		/// <summary>フルスクリーンキー</summary>
		public FunctionKey FullScreenKey { get; set; } = FunctionKey.None;

		/// <summary>設定画面表示キー</summary>
		public FunctionKey SettingKey { get; set; } = FunctionKey.None;

		/// <summary>保存先を開くキー</summary>
		public FunctionKey OpenOutputDirectoryKey { get; set; } = FunctionKey.None;

		/// <summary>最小化キー</summary>
		public FunctionKey MinimumWindowKey { get; set; } = FunctionKey.None;

		/// <summary>ソフトを閉じるキー</summary>
		public FunctionKey CloseAppKey { get; set; } = FunctionKey.None;

		/// <summary>録画時間を設定するかどうか</summary>
		public bool UseRecTimer { get; set; }

		/// <summary>録画時間</summary>
		public RecTimeSpan RecTimerSetting { get; set; } = new RecTimeSpan(0, 0, 0);

		/// <summary>認証情報</summary>
		public AuthenticationInfo ApplicationAuthentication { get; set; } = new AuthenticationInfo();
	}
}
