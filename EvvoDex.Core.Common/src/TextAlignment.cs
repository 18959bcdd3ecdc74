namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字列の水平方向の配置を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum TextAlignment
	{
		/// <summary>
		/// 文字列を枠の左端に揃える
		/// </summary>
		Left,

		/// <summary>
		/// 文字列を枠の中央に揃える
		/// </summary>
		Center,

		/// <summary>
		/// 文字列を枠の右端に揃える
		/// </summary>
		Right,

		/// <summary>
		/// 文字列を左右の枠と均等に幅をとらせて揃える
		/// </summary>
		Justify,
	}
}
