namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字列を指定された矩形に収めるための方法を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum TextWrapping
	{
		/// <summary>
		/// 指定された枠の幅に合わせて改行する
		/// </summary>
		Wrap,

		/// <summary>
		/// 改行しない
		/// </summary>
		NoWrap
	}
}
