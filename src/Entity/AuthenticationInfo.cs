namespace DesktopCapture.Entity
{
	/// <summary>ユーザー認証用のIDとパスワード</summary>
	public class AuthenticationInfo
	{
		/// <summary>認証ID</summary>
		public string Id { get; set; }

		/// <summary>パスワード</summary>
		public string Password { get; set; }
	}
}
