namespace DesktopCapture.Enums
{
	/// <summary>録画状態</summary>
	public enum Status
	{
		/// <summary>待機中</summary>
		Normal,

		/// <summary>録画中</summary>
		Recording,

		/// <summary>一時停止中</summary>
		Pausing,
	}
}
