/*
 * Connects the main window to MainViewModel and ApplicationAuth. View events, menu items, global
 * keys and button clicks are routed to handlers that change the model, and model change
 * notifications are turned back into window updates. The static constructor prepares the per-user
 * settings folder and the serializers for the configuration and window files. On Load the
 * configuration is read, which applies key bindings and credentials and runs an authentication
 * check; on Shown the minimum size and capture area are set. Status changes start, pause or clear
 * the usage-limit count, and reaching the limit stops recording and exits the application.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Authentication;
using System.Text;
using System.Windows.Forms;

using DesktopCapture.Enums;
using DesktopCapture.Entity;
using DesktopCapture.Models;
using DesktopCapture.Views;
using DesktopCapture.Infrastructure;

using NLog;

namespace DesktopCapture.Presenters
{
	/// <summary>
	/// Mainviewのロジックを管理する。
	/// </summary>
	internal class MainViewPresenter
	{
		/// <summary>
		/// These are the title prefixes per status; ChangeTitle indexes this map, so every Status
		/// value the model can take needs an entry.
		/// </summary>
		private static readonly Dictionary<Status, string> StatusTitles;


		private DirectInput _directInput;
		private List<Tuple<Keys, Action>> _keyBindActions;
		private Point _mousePoint;
        private Size _minimumWindowSize;
        private readonly FormDragResizer _formDragResizer;


		/// <summary>録画領域</summary>
		private static readonly RecordingArea RecordingArea;

		/// <summary>
		/// Maps each MainPanel button to its handler; ClickedButtonEvent ignores buttons without an
		/// entry.
		/// </summary>
		private readonly Dictionary<ButtonEvent, Action> _buttonEventActions;
		private readonly ApplicationAuth _appAuth = new ApplicationAuth();

		/// <summary>フルスクリーンボタン押下時の退避用変数</summary>
		private Size MainViewBoundSize;

		/// <summary>設定画面表示中の場合、true</summary>
		private bool _isShowSettingDialog;
		private static readonly CustomXmlSerializer<Configuration> ConfigurationSerializer;
		private static readonly CustomXmlSerializer<WindowSetting> WindowSettingSerializer;


		/// <summary>ロガー</summary>
		private static readonly Logger Logger;


        /************************************************************
		 * プロパティ
		 ************************************************************/
		public MainViewModel Model { get; private set; }

		public MainView MainView { get; private set; }


		/************************************************************
		 * コンストラクタ
		 ************************************************************/
		static MainViewPresenter()
		{
			RecordingArea = RecordingArea.GetRecordingArea();

			Logger = LogManager.GetCurrentClassLogger();

			// 設定用ディレクトリ
			var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName, Application.ProductName);

			// The folder is the roaming application data folder plus the company and product
			// names, and both settings files live in it.
			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}

			// REC.xml holds the Configuration edited by ConfigurationView; REC.window holds the
			// window position and size saved on close.
			ConfigurationSerializer = new CustomXmlSerializer<Configuration>(Path.Combine(directory, "REC.xml"), Encoding.UTF8);
			WindowSettingSerializer = new CustomXmlSerializer<WindowSetting>(Path.Combine(directory, "REC.window"), Encoding.UTF8);

			StatusTitles = new Dictionary<Status, string>
			{
				{ Status.Normal, "REC" },
				{ Status.Recording, "録画中" },
				{ Status.Pausing, "一時停止中" }
			};
		}


		/// <summary>
		/// MainViewPresenterのコンストラクタ。
		/// </summary>
		/// <param name="view">View</param>
		public MainViewPresenter(MainView view)
		{
			MainView = view;
			Model = new MainViewModel();

			// メニューバーアクションを登録
			_buttonEventActions = new Dictionary<ButtonEvent, Action>
			{
				{ ButtonEvent.Menu, ClickedMenuButton },
				{ ButtonEvent.ScreenSize, ClickedScreenButton },
				{ ButtonEvent.Pause, ClickedPauseButton },
				{ ButtonEvent.Rec, ClickedRecButton },
				{ ButtonEvent.Minimun, ClickedMinimunButton },
				{ ButtonEvent.Close, ClickedCloseButton },
			};

			// Reading view.Handle here creates the window handle if it does not exist yet, because
			// DirectInput needs it.
			_directInput = new DirectInput(view.Handle);

			// Lets the bottom-right 10-pixel corner resize the window; the status and capture-mode
			// handlers switch it on and off.
			_formDragResizer = new FormDragResizer(MainView, FormDragResizer.ResizeDirection.Southeast, 10);

			// イベント登録
			SetEvent();
		}


		private void SetEvent()
		{
			Logger.Info("各イベントの登録を行います");

			// モデルのプロパティ変更通知イベントを設定
			Model.PropertyChanged += ((args, propArgs) => ModelPropertyChanged(propArgs?.PropertyName));

			// メインビューの破棄処理を登録
			MainView.Disposed += ((sender, args) => DisposePresenter());


			// データバインディングを登録
			MainView.MainPanel.DataBindings.Add("Status", Model, nameof(Model.Status));
			MainView.MainPanel.DataBindings.Add("CaptureArea", Model, nameof(Model.CaptureAreaType));
			MainView.MainPanel.DataBindings.Add("CaptureAngle", Model, nameof(Model.CaptureAngle));
			// MonoのデータバインディングはINotifyPropertyChangedを追わないため、変更された値を読み直す
			Model.PropertyChanged += (sender, args) =>
			{
				// Only bindings whose model field matches the changed property are re-read;
				// RecElapsedTime, which changes on the timer thread, matches none of the three.
				foreach (Binding binding in MainView.MainPanel.DataBindings)
				{
					if (binding.BindingMemberInfo.BindingField == args.PropertyName) binding.ReadValue();
				}
			};

			// メインビューのコントローラーイベントを設定
			MainView.MainPanel.ButtonClick += ClickedButtonEvent;


			// MouseDownイベントはダイアログ表示エリアのみ処理をする

			// ダイアログのドラッグイベント登録
			MainView.MainPanel.MouseDown += delegate
			{
				// Remembers the press position so PreviewMouseMove can move the window by the
				// mouse delta.
				_mousePoint = Control.MousePosition;
			};
			MainView.MainPanel.MouseMove += this.PreviewMouseMove;


			MainView.PreviewPanel.SizeChanged += delegate { this.ChangeCaptureAngle(); };
			MainView.PreviewPanel.MouseLeave += delegate { MainView.Cursor = Cursors.Default; };
			MainView.LocationChanged += delegate { this.ChangeCaptureAngle(); };
			MainView.Shown += (sender, args) => ShownView();
			MainView.Load += (sender, args) => LoadView();


			// コンテキストメニューのイベントを設定
			MainView.TsmConf.Click += (sender, args) => ShowSettingView();
			MainView.TsmCloseApp.Click += (sender, args) => ClickedCloseButton();
			MainView.TsmFullScreen.Click += (sender, args) => ClickedScreenButton();
			MainView.TsmMinimum.Click += (sender, args) => ClickedMinimunButton();
			MainView.TsmRecRegion.CheckedChanged += (sender, args) => MainView.PreviewPanel.RecAreaVisible = MainView.TsmRecRegion.Checked;
			MainView.TsmOpenDirectory.Click  += (sender, args) => OpenOutputDirectory();

			// ダイビジェクトのイベントを登録
			_directInput.KeyDownEvent += this.KeyPress;

			// The limit event arrives on a timer thread; Invoke runs AuthLimitAction on the UI
			// thread and waits for it.
			_appAuth.ApplicationUseLimitEvent += (_, __) => MainView.Invoke((MethodInvoker)AuthLimitAction);

			Logger.Info("各イベントの登録を行いました");
		}

        private void AuthLimitAction()
        {
            try
            {
                // The message and exit sit in finally, so the application closes even if stopping
                // the recording fails.
                Model.StopRec();
            }
            finally
            {
                MessageBox.Show(MainView, "認証用のIDとパスワードを入力して下さい", "REC",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Application.Exit();
            }
        }


		#region ロードイベント


		private void ModelPropertyChanged(string propertyName)
		{
			if (string.IsNullOrEmpty(propertyName))
			{
				return;
			}

			switch (propertyName)
			{
				case nameof(MainViewModel.Status):
					MainView.PreviewPanel.Status = Model.Status;
                    // Drag-resizing is allowed only when idle, so the capture rectangle cannot be
                    // resized during a recording or a pause.
                    _formDragResizer.Enable = Model.Status == Status.Normal;

                    if (Model.Status == Status.Recording)//録画開始
					{
						// Already authenticated users never start the limit timer, and reading
						// IsAuthenticated may contact the server here. Resuming from a pause also
						// passes through this branch. Because PauseLimitTimer keeps the count, the
						// limit covers the total recorded time of one recording, while
						// StopLimitTimer clears it for the next recording.
						if(!_appAuth.IsAuthenticated)
							_appAuth.StartLimitTimer();
					}
                    else if (Model.Status == Status.Normal)//録画終了
                    {
                        _appAuth.StopLimitTimer();
                    }
                    else if (Model.Status == Status.Pausing)
					{
						_appAuth.PauseLimitTimer();
					}

					ChangeTitle();
					break;

				case nameof(MainViewModel.Configuration):
					ApplyConfiguration();
					break;

				case nameof(MainViewModel.RecElapsedTime):
					// タイマースレッドから変更されるため、UIスレッドで処理する
					MainView.BeginInvoke((MethodInvoker)ChangeTitle);
					break;
			}
		}

		/// <summary>タイトルバー表示テキストを変更する</summary>
		private void ChangeTitle()
		{
			Func<int, string, string> createString = (sec, header) =>
			{
				var ts = new TimeSpan(0, 0, sec);
				// Hours include whole days, so that field can exceed 23; for example, 3725 seconds
				// gives 01:02:05 after the header.
				return $@"[{header}{ts.Days * 24 + ts.Hours:00}{ts:\:mm\:ss}]";
			};

			if (Model.Configuration.UseRecTimer)
			{
				// Counts down from the configured total; for example, a total of 600 with 590
				// seconds elapsed gives 10 and a remaining-time text of 00:00:10.
				var sec = Model.Configuration.RecTimerSetting.GetTotalSec() - Model.RecElapsedTime;
				if (sec < 0)
				{
					sec = 0;
				}

				// At zero elapsed seconds only the status prefix is shown.
				var text = Model.RecElapsedTime == 0 ? "" : createString(sec, "(残り)");
				MainView.MainPanel.Title = $"{StatusTitles[Model.Status]} {text}";

				// Reaching zero ends the recording; StopRec ignores the call when the model is
				// already idle, as during Load.
				if (sec == 0)
				{
					Model.StopRec();
				}
			}
			else
			{
				var text = Model.RecElapsedTime == 0 ? "" : createString(Model.RecElapsedTime, string.Empty);
				MainView.MainPanel.Title = $"{StatusTitles[Model.Status]} {text}";
			}
		}


		/// <summary>
		/// ビューロードイベント。
		/// <para>※ロードイベントの段階ではキャプチャ範囲を算出できないため、必要はサイズを変更する。</para>
		/// </summary>
		private void LoadView()
		{
			// Loaded first because ChangeTitle at the end of this method reads
			// Model.Configuration.
			LoadConfiguration();

			var angle = MainView.PreviewPanel.PreviewAngle;

			// Resizes the window so the preview becomes 640x360 and shifts it by half the change
			// to keep it centred; for example, a 600x300 preview adds 40 to the width and 60 to
			// the height and moves the window left by 20 and up by 30.
			var resizeV = 360 - angle.Height;
			var resizeH = 640 - angle.Width;

			MainView.Height += resizeV;
			MainView.Width += resizeH;

			MainView.Left -= resizeH / 2;
			MainView.Top -= resizeV / 2;

			// A saved position and size, when present, override the centring done above.
			LoadWindowSetting();

			ChangeTitle();
		}


		/// <summary>ビューShownイベント。</summary>
		private void ShownView()
		{
			// 設定に従って前面に出すけど、アクティブにしない。
			MainView.TopMost = Model.Configuration.TopMost;
			// Global key capture starts only once the window is shown.
			_directInput.Start();

			// 最小サイズを算出
			_minimumWindowSize = this.CreateMiminumFormSize();

			// 基本はここで最小サイズを設定する。
			MainView.MinimumSize = this._minimumWindowSize;

			ChangeCaptureAngle();
		}

		/// <summary>最小サイズを算出する</summary>
		private Size CreateMiminumFormSize()
		{
			// This is the height of everything other than the main panel and the preview; for
			// example, 500 - 40 - 360 = 100, so the minimum height of 100 + 40 + 120 = 260 keeps
			// the preview at least 120 pixels tall.
			var titleBarHeight = MainView.Height - MainView.MainPanel.Height - MainView.PreviewPanel.PreviewAngle.Height;

			return new Size(MainView.MinimumSize.Width, titleBarHeight + MainView.MainPanel.Height + 120);
		}


		/// <summary>
		/// 設定データをデシリアライズする
		/// <para>デシリアライズに失敗した場合、復旧</para>
		/// </summary>
		private void LoadConfiguration()
		{
			try
			{
				Logger.Info("デスクトップキャプチャ設定の読込を行います。");

				// The catch filter lets AuthenticationException, which ApplyConfiguration can
				// raise through IsAuthenticated, pass through; any other failure replaces the
				// settings with defaults.
				Model.Configuration = ConfigurationSerializer.Deseriaize();

				Logger.Info("デスクトップキャプチャ設定の読込を正常に行いました。");
			}
			catch (Exception e) when (!(e is AuthenticationException))
			{
				Logger.Error(e, "設定の読込に失敗しました");
				Model.Configuration = new Configuration();
			}
		}


		/// <summary>ウィンドウ情報を読む込む</summary>
		private void LoadWindowSetting()
		{
			try
			{
				Logger.Info("ウィンドウ設定の読込を開始します。");

				// On a first run there is no window file, so the size and position set in LoadView
				// stay.
				if (!File.Exists(WindowSettingSerializer.FilePath))
				{
					Logger.Info("ウィンドウ設定のファイルが存在しないため、スキップします。");
					return;
				}

				var windowSetting = WindowSettingSerializer.Deseriaize();

				MainView.StartPosition = FormStartPosition.Manual;
				MainView.Location = windowSetting.Location;
				MainView.Size = windowSetting.WindowSize;

				Logger.Info("ウィンドウ設定の読込を正常に終了しました。");
			}
			catch (Exception e)
			{
				Logger.Error(e, "ウィンドウ設定の読込に失敗しました");
			}
		}


		/// <summary>ウィンドウ情報を保存する</summary>
		private void SaveWindowSetting()
		{
			try
			{
				Logger.Info("ウィンドウ設定の保存を行います。");

				var windowSetting = new WindowSetting
				{
					Location = this.GetWindowLocation(),
					WindowSize = this.GetWindowSize(),
				};

				WindowSettingSerializer.Serialize(windowSetting);

				Logger.Info("ウィンドウ設定の保存を行いました。");
			}
			catch (Exception e)
			{
				Logger.Error(e, "ウィンドウ設定の保存に失敗しました");
			}
		}


		/// <summary>ウィンドウの大きさを取得する</summary>
		private Size GetWindowSize()
		{
			// フルスクリーンの場合
			if (MainViewBoundSize != Size.Empty)
			{
				// In full-screen mode the window is shrunk to the panel height, so the size kept
				// before the switch is saved instead.
				return MainViewBoundSize;
			}

			// 通常のウィンドウモードの場合
			return MainView.WindowState != FormWindowState.Normal ? MainView.RestoreBounds.Size : MainView.Size;
		}


		/// <summary>ウィンドウの位置を取得する</summary>
		private Point GetWindowLocation()
		{
			// When minimized or maximized, RestoreBounds gives the normal-state rectangle, so the
			// saved setting reopens a normal window.
			return MainView.WindowState != FormWindowState.Normal ? MainView.RestoreBounds.Location : MainView.Location;
		}


		#endregion


		#region 破棄イベント


		/// <summary>プレゼンターの破棄処理</summary>
		private void DisposePresenter()
		{
			_directInput?.Dispose();
			// Cleared so that later null-conditional calls, such as the one in ClickedCloseButton,
			// skip the disposed instance.
			_directInput = null;
		}


		#endregion


		#region 設定情報の反映


		/// <summary>録画領域を操作する場合に呼び出されるメソッド</summary>
		private void ChangeCaptureAngle()
		{
			switch (Model.CaptureAreaType)
			{
				case CaptureArea.Window:
					Model.CaptureAngle = MainView.PreviewPanel.PreviewAngle;
					_formDragResizer.Enable = (Model.Status == Status.Normal);
					break;

				case CaptureArea.FullScreen:
					// Full-screen capture takes the whole monitor that contains the window's
					// top-left corner.
					Model.CaptureAngle = Screen.FromPoint(MainView.Location).Bounds;
					_formDragResizer.Enable = false;
					break;
			}
		}


		/// <summary>アプリケーション設定を反映する</summary>
		private void ApplyConfiguration()
		{
			Logger.Info("設定情報を反映します");

			_keyBindActions = CreateKeyBindAction();

			// 認証情報を反映する
			_appAuth.Id = Model.Configuration.ApplicationAuthentication.Id;
			_appAuth.Pass = Model.Configuration.ApplicationAuthentication.Password;
			// The value is unused; reading it runs the server check at once when the credentials
			// changed or Reset was called.
			var auth = _appAuth.IsAuthenticated;
			
			MainView.TopMost = false;
			MainView.TopMost = Model.Configuration.TopMost;

			Logger.Info("設定情報を反映しました");
		}


		#endregion


		/************************************************************
		* イベントメソッド
		************************************************************/

		/// <summary>メインビューのボタンが押された場合のハンドリングメソッド</summary>
		private void ClickedButtonEvent(ButtonEvent buttonEvent)
		{
			// 押されたボタンに処理が登録されていない場合何もしない
			if (!_buttonEventActions.ContainsKey(buttonEvent))
			{
				return;
			}

			_buttonEventActions[buttonEvent]();
		}


		/// <summary>再生エリアのマウスが移動した場合のハンドリングメソッド</summary>
		private void PreviewMouseMove(object sender, MouseEventArgs e)
		{
			// 最大化時には、ドラック不可
			if (MainView.WindowState == FormWindowState.Maximized)
			{
				return;
			}

			// Only left-button drags move the window.
			if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
			{
				return;
			}

			// キャプチャの場合に移動不可
			if (Model.Status == Status.Recording)
			{
				// Moving is blocked only while recording; a paused window can still move, and
				// RelesePause passes the new location on.
				return;
			}

			var p = Control.MousePosition;
			// The new position is the old one plus the mouse movement since the last event;
			// _mousePoint is updated afterwards so each move is incremental.
			var point = new Point(MainView.Left + (p.X - _mousePoint.X), MainView.Top + (p.Y - _mousePoint.Y));

			// 左
			if (point.X < RecordingArea.Left)
			{
				point.X = RecordingArea.Left;
			}

			// 右
			if (point.X + MainView.Width > RecordingArea.Right)
			{
				// The right and bottom checks run after the left and top ones, so a window larger
				// than the area aligns to the right or bottom edge. For example, with an area from
				// 0 to 1920, a width of 800 and a target X of 1500, 1500 + 800 > 1920, so X
				// becomes 1120.
				point.X = RecordingArea.Right - MainView.Width;
			}

			// 上
			if (point.Y < RecordingArea.Top)
			{
				point.Y = RecordingArea.Top;
			}

			// 下
			if (point.Y + MainView.Height > RecordingArea.Bottom)
			{
				point.Y = RecordingArea.Bottom - MainView.Height;
			}

			MainView.Location = point;
			_mousePoint = p;
		}


		/// <summary>ファンクションキーが押された時の処理を、DirectInputから呼ばれるメソッド</summary>
		private void KeyPress(object sender, KeyEventArgs args)
		{
			// 設定画面表示中はキー操作を受け付けない
			if (_isShowSettingDialog)
			{
				return;
			}

			Logger.Debug($@"ファンクションキーが押下されました。Key={args.KeyCode}");

			// 押下されたキーに対応する処理を取得
			var keyBindAction = _keyBindActions.Find(match => match.Item1 == args.KeyCode);

			// 対応する処理がなければ、何もせず終了
			if (keyBindAction == null)
			{
				return;
			}

			Logger.Debug("ファンクションキーに対応した処理を実行します。");
			// This runs on the DirectInput callback thread, and BeginInvoke queues the action on
			// the UI thread; when two actions share a key, Find returns the first one added.
			MainView.BeginInvoke(keyBindAction.Item2);
		}


		/// <summary>押されたキーと一致する処理を作成する</summary>
		private List<Tuple<Keys, Action>> CreateKeyBindAction()
		{
			// A key value of Keys.None, which is zero, means the action is unbound and it is left
			// out of the list.
			var keyBindActions = new List<Tuple<Keys, Action>>();

			// キーバインドの取得
			var configuration = Model.Configuration;

			// アプリ終了
			if (configuration.CloseAppKey != (int)Keys.None)
			{
				keyBindActions.Add(Tuple.Create((Keys)configuration.CloseAppKey, new Action(ClickedCloseButton)));
			}

			// フルスクリーン
			if (configuration.FullScreenKey != (int)Keys.None)
			{
				keyBindActions.Add(Tuple.Create((Keys)configuration.FullScreenKey, new Action(ClickedScreenButton)));
			}

			// 一時停止
			if (configuration.PauseKey != (int)Keys.None)
			{
				keyBindActions.Add(Tuple.Create((Keys)configuration.PauseKey, new Action(ClickedPauseButton)));
			}

			// 録画開始
			if (configuration.RecStartKey != (int)Keys.None)
			{
				// Record start and stop call the model directly rather than ClickedRecButton, so
				// their exceptions are not logged by that handler.
				keyBindActions.Add(Tuple.Create((Keys)configuration.RecStartKey, new Action(Model.StartRec)));
			}

			// 録画終了
			if (configuration.RecStopKey != (int)Keys.None)
			{
				keyBindActions.Add(Tuple.Create((Keys)configuration.RecStopKey, new Action(Model.StopRec)));
			}

			// 設定
			if (configuration.SettingKey != (int)Keys.None)
			{
				keyBindActions.Add(Tuple.Create((Keys)configuration.SettingKey, new Action(ShowSettingView)));
			}

			// 最小化
			if (configuration.MinimumWindowKey != (int)Keys.None)
			{
				keyBindActions.Add(Tuple.Create((Keys)configuration.MinimumWindowKey, new Action(ClickedMinimunButton)));
			}

			// 出力先
			if (configuration.OpenOutputDirectoryKey != (int)Keys.None)
			{
				keyBindActions.Add(Tuple.Create((Keys)configuration.OpenOutputDirectoryKey, new Action(OpenOutputDirectory)));
			}

			return keyBindActions;
		}


		/// <summary>閉じるボタンが押された時の処理</summary>
		private void ClickedCloseButton()
		{
			try
			{
				Logger.Info("終了処理を行います");

				// 録画中なら録画を終了する
				if (Model.Status != Status.Normal)
				{
					Logger.Info("録画中のため、録画を停止します");
					Model.StopRec();
				}

				// Key capture stops and the window settings are saved before closing; on any
				// failure the application exits anyway.
				_directInput?.Stop();

				// 終了時にウィンドウ設定を保存する
				SaveWindowSetting();

				MainView.Close();
			}
			catch (Exception e)
			{
				Logger.Error(e, "アプリケーション終了時にエラーが発生しました");

				Application.Exit();
			}
		}


		/// <summary>最小化ボタンが押された時の処理</summary>
		private void ClickedMinimunButton()
		{
			Logger.Info("ウィンドウの最小化を行います");
			MainView.WindowState = FormWindowState.Minimized;
		}


		/// <summary>メニューボタンが押されえた時の処理</summary>
		private void ClickedMenuButton()
		{
			// Shortcut texts are reassigned each time the menu opens, so changed settings show up
			// without rebuilding the menu.
			var configuration = Model.Configuration;

			// メニューバーのショートカットキー操作を設定
			MainView.TsmConf.ShortcutKeys = (Keys)configuration.SettingKey;
			MainView.TsmFullScreen.ShortcutKeys = (Keys)configuration.FullScreenKey;
			MainView.TsmCloseApp.ShortcutKeys = (Keys)configuration.CloseAppKey;
			MainView.TsmMinimum.ShortcutKeys = (Keys)configuration.MinimumWindowKey;
			MainView.TsmOpenDirectory.ShortcutKeys = (Keys)configuration.OpenOutputDirectoryKey;

			// コンテキストメニューを表示
			MainView.CmsMenu.Show(MainView.MainPanel, new Point(0, MainView.MainPanel.Height));
		}


		/// <summary>記録ボタンが押された時の処理</summary>
		private void ClickedRecButton()
		{
			try
			{
				switch (Model.Status)
				{
					case Status.Normal:
						Logger.Info("録画を開始します");

						Model.StartRec();

						Logger.Info("録画の開始を行いました");
						break;

					case Status.Pausing:
					// Both recording and paused states stop, so the button works as a start and
					// stop toggle.
					case Status.Recording:
						Logger.Info("録画を停止します");

						Model.StopRec();

						Logger.Info("録画の停止を行いました");
						break;
				}
			}
			catch (Exception e)
			{
				Logger.Error(e, "録画ボタン押下時にエラーが発生しました");
			}
		}

		/// <summary>一時停止ボタンが押された場合の処理</summary>
		private void ClickedPauseButton()
		{
			try
			{
				switch (Model.Status)
				{
					case Status.Recording:
						Logger.Info("録画の一時停止を行います");

						Model.Pause();

						Logger.Info("録画の一時停止を行いました");
						break;

					case Status.Pausing:
						Logger.Info("録画の一時停止を解除します");

						Model.RelesePause();

						Logger.Info("録画の一時停止を解除しました");
						break;
				}
			}
			catch (Exception e)
			{
				Logger.Error(e, "一時停止ボタン押下時にエラーが発生しました");
			}
		}

		/// <summary>フルスクリーンボタンが押された場合の処理</summary>
		private void ClickedScreenButton()
		{
			// Switching capture modes is allowed only while idle.
			if (Model.Status != Status.Normal)
			{
				return;
			}

			try
			{
				// 前回のポビューを反転
				Model.CaptureAreaType = Model.CaptureAreaType == CaptureArea.FullScreen ? CaptureArea.Window : CaptureArea.FullScreen;

				switch (Model.CaptureAreaType)
				{
					case CaptureArea.Window:
						Logger.Info("ウィンドウモードに変更します");

						// Restores the minimum size computed in ShownView and the saved height;
						// the width stays as it is.
						MainView.MinimumSize = _minimumWindowSize;
						MainView.Height = MainViewBoundSize.Height;
						MainViewBoundSize = Size.Empty;
						break;

					case CaptureArea.FullScreen:
						Logger.Info("フルスクリーンモードに変更します");

						// Full screen keeps only the button panel visible: the window shrinks to
						// the panel height, and its old size is kept for switching back and for
						// saving.
						MainViewBoundSize = MainView.Size;
						MainView.MinimumSize = new Size(MainView.MinimumSize.Width, MainView.MainPanel.Height);
						MainView.Height = MainView.MainPanel.Height;
						break;
				}
			}
			catch (Exception e)
			{
				Logger.Error(e, "フルスクリーンボタン押下時にエラーが発生しました");
			}
		}


		private void ShowSettingView()
		{
			// 設定画面を表示している場合もしくは、キャプチャ中ならスキップ
			if (_isShowSettingDialog)
			{
				return;
			}

			if (Model.Status != Status.Normal)
			{
				return;
			}

			// Set before the modal dialog opens so that KeyPress and repeated ShowSettingView
			// calls are ignored; finally clears it on every path.
			_isShowSettingDialog = true;

			try
			{
				Logger.Info("設定画面を表示します");

				using (var view = new ConfigurationView(ConfigurationSerializer))
				{
					// オーナーを設定して、オーナーが最前面に行かないようにする。
					if(view.ShowDialog(MainView) == DialogResult.OK)
					{
						Logger.Info("設定が反映されました");
						// Reset forces a new server check even when the ID and password are
						// unchanged, since the setters flag only real changes; reloading
						// Configuration then applies the saved settings.
						_appAuth.Reset();
						Model.Configuration = ConfigurationSerializer.Deseriaize();
					}
					else
					{
						Logger.Info("設定保存をキャンセルしました");
					}
				}
			}
			catch (Exception e) when (!(e is AuthenticationException))
			{
				Logger.Error(e, "設定画面表示で例外が発生しました。");
			}
			finally
			{
				_isShowSettingDialog = false;
			}
		}


		/// <summary>登録された保存先ディレクトリを開く</summary>
		private void OpenOutputDirectory()
		{
			try
			{
				// 設定がなければ、スキップする。
				if (string.IsNullOrEmpty(Model?.Configuration?.OutputDirectory))
				{
					return;
				}

				// Passing the folder path to Process.Start opens it in the shell.
				Process.Start(Model?.Configuration?.OutputDirectory);
			}
			catch (Exception e)
			{
				Logger.Error(e, "保存先ディレクトリの表示処理で例外が発生しました。");
			}
		}
	}
}
