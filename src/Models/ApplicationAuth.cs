/*
 * Checks an ID and password against a remote server and limits how long an unauthenticated user
 * may record. Reading IsAuthenticated runs Auth only after Id or Pass has changed or Reset was
 * called. Auth downloads an XML reply, parses it with DeserializeAuthInfo and compares its hash
 * with CreateHash. A one-second timer counts seconds through CallLimitEvent and raises
 * ApplicationUseLimitEvent once LimitSecond is reached while the user is still unauthenticated.
 * Only StopLimitTimer clears that count.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Security.Authentication;
using System.Timers;

namespace DesktopCapture.Models
{
	/// <summary>アプリケーションの認証情報を管理する。</summary>
	public class ApplicationAuth
	{
		/// <summary>
		/// Expects an Auth root with hash and limit elements; malformed XML throws, and Auth wraps
		/// that exception.
		/// </summary>
		private ApplicationAuth.AuthInfo DeserializeAuthInfo(string value)
		{
			var ser = new XmlSerializer(typeof(ApplicationAuth.AuthInfo));

			using (var reader = new StringReader(value))
			{
				return (ApplicationAuth.AuthInfo)ser.Deserialize(reader);
			}
		}

		/// <summary>サーバー認証時の応答情報を管理する</summary>
		[Serializable]
		[XmlRoot("Auth")]
		public class AuthInfo
		{
			/// <summary>ハッシュ値</summary>
			[XmlElement("hash")]
			public string Hash { get; set; }

			/// <summary>アプリケーション使用時間</summary>
			[XmlElement("limit")]
			public int Limit { get; set; }
		}

		/// <summary>アプリケーション使用制限に達した際のイベント </summary>
		public event EventHandler ApplicationUseLimitEvent;

		/// <summary>アプリケーションの種別</summary>
		private const string appType = "REC";

		/// <summary>認証ID</summary>
		private string _id;

		/// <summary>認証Pass</summary>
		private string _pass;

		/// <summary>再認証が必要かどうか</summary>
		private bool _requiredAuth = true;

		/// <summary>IDのプロパティ</summary>
		public string Id
		{
			get { return _id; }
			set
			{
				if (_id == value)
				{
					return;
				}

				_id = value;
				_requiredAuth = true;
			}
		}

		/// <summary>Passのプロパティ</summary>
		public string Pass
		{
			get { return _pass; }
			set
			{
				if (_pass == value)
				{
					return;
				}

				_pass = value;
				_requiredAuth = true;
			}
		}

		/// <summary>認証済みかどうかを取得する</summary>
		public bool IsAuthenticated
		{
			get
			{
				// If Auth throws, the flag below is not cleared, so the next read retries the
				// server.
				if (_requiredAuth)
				{
					Auth();
				}

				_requiredAuth = false;
				return _isIsAuthenticated;
			}
		}

		/// <summary>認証済みかどうか</summary>
		private bool _isIsAuthenticated = false;

		/// <summary>アプリケーションの使用制限時間を取得する</summary>
		public int LimitSecond { get; private set; } = 60;

		/// <summary>経過時間</summary>
		private int _elapsedSec = 0;

		/// <summary>制限時間計測用のタイマー</summary>
		private readonly Timer _limitTimer;


		/// <summary>コンストラクタ</summary>
		public ApplicationAuth()
		{
			_limitTimer = new Timer();
			_limitTimer.Interval = 1000;
			// Elapsed runs on a thread-pool thread, so the limit event is raised off the UI
			// thread.
			_limitTimer.Elapsed += (_, __) => CallLimitEvent();

		}

		/// <summary>制限時間を超過したら、制限超過イベントを発行する。</summary>
		private void CallLimitEvent()
		{
			_elapsedSec++;

			// With LimitSecond 60, ticks 1 to 59 return here; from the 60th tick on, every tick
			// checks authentication again.
			if(LimitSecond > _elapsedSec)
			{
				return;
			}

			try
			{
                //見えないところで解除処理が行われるため、本来は不要であるが念のため
                if (IsAuthenticated)
				{
					return;
				}

				ApplicationUseLimitEvent?.Invoke(this, new EventArgs());
			}
			catch
			{
				// A failed server check counts as unauthenticated.
				ApplicationUseLimitEvent?.Invoke(this, new EventArgs());
			}
		}


		/// <summary>制限時間計測を開始する</summary>
		public void StartLimitTimer()
		{
			_limitTimer.Start();
		}

		/// <summary>制限時間計測を一時停止する</summary>
		public void PauseLimitTimer()
		{
			_limitTimer.Stop();
		}

		/// <summary>制限時間計測を終了する</summary>
		public void StopLimitTimer()
		{
			_elapsedSec = 0;
			_limitTimer.Stop();
		}

		/// <summary>認証状態をリセットする</summary>
		public void Reset()
		{
			_requiredAuth = true;
		}


		/// <summary>先著認証を行う</summary>
		private void Auth()
		{
			try
			{
				// The request is sent even without credentials, so the server's limit is still
				// read; a null Id is sent as empty.
				var req = string.Format("http://auth.example/{0}_Auth.php?type={1}&key={2}", appType, appType, Uri.EscapeDataString(Id ?? string.Empty));
				using (var webClient = new WebClient())
				{
					var response = webClient.DownloadString(req);
					var auth = this.DeserializeAuthInfo(response);

					// パスが入力されていなければ認証しない
					if (string.IsNullOrEmpty(this.Id?.Trim()) || string.IsNullOrEmpty(this.Pass))
					{
						_isIsAuthenticated = false;
						LimitSecond = auth.Limit;
						return;
					}

					// 前のハッシュ値と一致すれば、認証成功
					if (auth.Hash == this.CreateHash())
					{
						_isIsAuthenticated = true;
						return;
					}

					// 再度ダウンロードして確認する
					System.Threading.Thread.Sleep(500);

					// A mismatch is retried once after half a second; only a second mismatch
					// adopts the server's limit.
					response = webClient.DownloadString(req);
					auth = this.DeserializeAuthInfo(response);

					if (auth.Hash == this.CreateHash())
					{
						_isIsAuthenticated = true;
					}
					else
					{
						_isIsAuthenticated = false;
						LimitSecond = auth.Limit;
					}
				}
			}
			catch(Exception e)
			{
				// Any failure, whether a network error or a bad reply, surfaces as
				// AuthenticationException, and the presenter's catch filters let it pass.
				throw new AuthenticationException("サーバーへの接続が確認できませんでした。ネットワーク環境をご確認下さい。", e);
            }
		}


		/// <summary>現在の時間はパスから、ハッシュ値を作成する</summary>
		private string CreateHash()
		{
			// The text is the local time as year, day and hour, without the month, followed by the
			// password; for example, hour 14 on day 05 gives yyyy0514 followed by the password.
			var text = string.Format("{0:yyyyddHH}{1}", DateTime.Now, Pass);
			var bytes = Encoding.UTF8.GetBytes(text);
			using (var md5CryptoServiceProvider = new MD5CryptoServiceProvider())
			{
				// The MD5 digest is written as 32 lowercase hex characters.
				return string.Join("", md5CryptoServiceProvider.ComputeHash(bytes).Select(i => i.ToString("x2")).ToArray());
			}
		}
	}
}
