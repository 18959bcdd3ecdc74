namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 設定する線種を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum DashStyle
	{
		/// <summary>
		/// 実線
		/// </summary>
		Solid,

		/// <summary>
		/// "-"の軸線
		/// </summary>
		Dash,

		/// <summary>
		/// "-.-.-"の軸線
		/// </summary>
		DashDot,

		/// <summary>
		/// "-..-..-"の軸線
		/// </summary>
		DashDotDot,

		/// <summary>
		/// 点線
		/// </summary>
		Dot,
	};
}
