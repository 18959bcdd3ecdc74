namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ハッチング・ブラシの種類を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum HatchBrushStyle
	{
		/// <summary>
		/// 横向き
		/// </summary>
		Horizontal,

		/// <summary>
		/// 縦向き
		/// </summary>
		Vertical,

		/// <summary>
		/// 縦横の組み合わせ
		/// </summary>
		Cross,

		/// <summary>
		/// 左上から右下に向かう斜め線
		/// </summary>
		ForwardDiagonal,

		/// <summary>
		/// 右上から左下に向かう斜め線
		/// </summary>
		BackwardDiagonal,
		
		/// <summary>
		/// 斜め線の組み合わせ
		/// </summary>
		DiagonalCross,
	};
}
