namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字列の垂直方向の配置を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum LineAlignment
	{
		/// <summary>
		/// 文字列を枠の上端に揃える
		/// </summary>
		Top,

		/// <summary>
		/// 文字列を枠の中央に揃える
		/// </summary>
		Middle,

		/// <summary>
		/// 文字列を枠の下端に揃える
		/// </summary>
		Bottom
	}
}
