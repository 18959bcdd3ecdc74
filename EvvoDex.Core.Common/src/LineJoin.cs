namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 線の折れる箇所の形を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum LineJoin
	{
		/// <summary>
		/// 端を尖らせる
		/// </summary>
		Miter,

		/// <summary>
		/// 端を切る
		/// </summary>
		Bevel,

		/// <summary>
		/// 端に円弧を描く
		/// </summary>
		Round
	}
}
