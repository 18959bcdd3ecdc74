namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の縮小表示を行うための列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum ImageStretch
	{
		/// <summary>
		/// 縮小表示しない
		/// </summary>
		None,

		/// <summary>
		/// 表示する矩形の幅が画像の元の幅よりも小さいとき，画像を表示する矩形の幅で縮小する
		/// </summary>
		FitWidth,

		/// <summary>
		/// 表示する矩形の高さが画像の元の高さよりも小さいとき，画像を表示する矩形の高さで縮小する
		/// </summary>
		FitHeight,

		/// <summary>
		/// 画像の表示する矩形よりも大きいとき，画像を表示する矩形に合わせて縮小する．
		/// </summary>
		Fill,
	}
}
