namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 線の端のスタイルを表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum LineCap
	{
		/// <summary>
		/// 端に線種をつけない
		/// </summary>
		Flat,

		/// <summary>
		/// 線の端を丸くする
		/// </summary>
		Round,

		/// <summary>
		/// 線の先端を突き出させる
		/// </summary>
		Square,

		/// <summary>
		/// 線の幅に等しい辺を持つ三角形で線を終端させる
		/// </summary>
		Triangle,
	}
}
