namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の敷き詰め方を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum TileMode
	{
		/// <summary>
		/// 敷き詰めない
		/// </summary>
		None,

		/// <summary>
		/// 単純に敷き詰める
		/// </summary>
		Tile,

		/// <summary>
		/// 横方向に反転しながら敷き詰める
		/// </summary>
		FlipX,

		/// <summary>
		/// 縦方向に反転しながら敷き詰める
		/// </summary>
		FlipY,

		/// <summary>
		/// 縦，横方向に反転しながら敷き詰める
		/// </summary>
		FlipXY
	}
}
