/*
 * Holds a recording duration as separate hour, minute and second values and converts them to a
 * total number of seconds.
 */
namespace DesktopCapture.Entity
{
	/// <summary>録画時間の設定</summary>
	public class RecTimeSpan
	{
		/// <summary>時間</summary>
		public int Hour { get; set; }

		/// <summary>分</summary>
		public int Minute { get; set; }

		/// <summary>秒</summary>
		public int Second { get; set; }

		/// <summary>XMLシリアライズ用のコンストラクタ</summary>
		public RecTimeSpan()
		{
		}

		public RecTimeSpan(int hour, int minute, int second)
		{
			Hour = hour;
			Minute = minute;
			Second = second;
		}

		/// <summary>合計秒数を取得する</summary>
		public int GetTotalSec()
		{
			// For example, 1 h 2 min 3 s gives (1*60 + 2)*60 + 3 = 3723.
			return (Hour * 60 + Minute) * 60 + Second;
		}
	}
}
