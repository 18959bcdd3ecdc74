namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 表示する画像の大きさの決定方法を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum ImageSourceSizeMode
	{
		/// <summary>
		/// 指定された矩形内に元の大きさで画像を表示する
		/// </summary>
		Normal,

		/// <summary>
		/// 指定された矩形内に画像の縦横比を無視して，矩形をちょうど覆うように画像を表示する
		/// </summary>
		StretchImage,

		/// <summary>
		/// 指定された矩形内に画像の縦横比を保ったまま表示する
		/// </summary>
		Zoom
	}
}
