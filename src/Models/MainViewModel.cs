/*
 * Holds the main window's recording state and drives a recording through RecModel. StartRec,
 * Pause, RelesePause and StopRec move Status between Normal, Recording and Pausing, and they
 * start, pause, resume or stop the recorder to match. A System.Threading.Timer adds one to
 * RecElapsedTime each second while recording. Its callback runs on a thread-pool thread, so the
 * presenter marshals that change to the UI thread.
 */
using DesktopCapture.Enums;
using System;
using System.Drawing;
using System.Threading;
using DesktopCapture.Entity;

namespace DesktopCapture.Models
{
	/// <summary>MainViewの情報。</summary>
	internal class MainViewModel : ModelBase
	{
		private readonly Timer _recordingTimer;
		private RecModel _recManager;
		private Status _status;
		private CaptureArea _captureAreaType;
		private Rectangle _captureAngle;
		private int _recElapsedTime;
		private Configuration _configuration;

		/// <summary>録画状態</summary>
		public Status Status
		{
			get { return _status; }
			set { SetProperty(ref _status, value); }
		}

		/// <summary>キャプチャ領域種別</summary>
		public CaptureArea CaptureAreaType
		{
			get { return _captureAreaType; }
			set { SetProperty(ref _captureAreaType, value); }
		}

		/// <summary>キャプチャ領域</summary>
		public Rectangle CaptureAngle
		{
			get { return _captureAngle; }
			set { SetProperty(ref _captureAngle, value); }
		}

		/// <summary>レコード経過時間(秒数)を設定する</summary>
		public int RecElapsedTime
		{
			get => _recElapsedTime;
			set => SetProperty(ref _recElapsedTime, value);
		}

		/// <summary>設定情報</summary>
		public Configuration Configuration
		{
			get { return _configuration; }
			set { SetProperty(ref _configuration, value); }
		}

		public MainViewModel()
		{
			// The timer is created without a due time, so it does not tick until Change is called.
			_recordingTimer = new Timer(obj => this.RecElapsedTime++);
		}



		/// <summary>レコーディング開始</summary>
		public void StartRec()
		{
			// 出力先が指定されているかを確認
			if (string.IsNullOrEmpty(this._configuration.OutputDirectory))
			{
				// This check comes before the status check, so it throws even while a recording is
				// already running.
				throw new ApplicationException("出力先の指定がありません");
			}

			if(Status != Status.Normal)
			{
				return;
			}

			this.RecElapsedTime = 0;

			Status = Status.Recording;

			_recManager = new RecModel(_configuration, DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss"), this.CaptureAngle);
			_recManager.Start();

			// The first tick comes one second after the start, so RecElapsedTime counts whole
			// recorded seconds.
			_recordingTimer.Change(1000, 1000);
		}


		/// <summary>レコーディング停止</summary>
		public void StopRec()
		{
			// 録画中でなければ、処理しない
			if (Status == Status.Normal)
			{
				return;
			}

			Status = Status.Normal;

			_recordingTimer.Change(Timeout.Infinite, Timeout.Infinite);
			this.RecElapsedTime = 0;

			_recManager.Stop();
		}


		/// <summary>一時停止</summary>
		public void Pause()
		{
			// 録画中でなければ、処理しない
			if (Status != Status.Recording)
			{
				return;
			}

			Status = Status.Pausing;

			// The timer stops without resetting RecElapsedTime, so the count resumes from the same
			// value.
			_recManager.Pause();
			this._recordingTimer.Change(Timeout.Infinite, Timeout.Infinite);
		}


		/// <summary>一時停止を解除する。</summary>
		public void RelesePause()
		{
			// 一時停止中でなければ、処理しない
			if (Status != Status.Pausing)
			{
				return;
			}

			Status = Status.Recording;

			// The window can still be dragged while paused, because the presenter blocks dragging
			// only while recording, so the current location is handed to the recorder.
			_recManager.RelesePause(this.CaptureAngle.Location);
			this._recordingTimer.Change(1000, 1000);
		}
	}
}
