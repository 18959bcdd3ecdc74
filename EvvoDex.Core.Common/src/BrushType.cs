namespace EvvoDex.Core.Common
{
	/// <summary>
	/// ブラシの種類を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum BrushType
	{
		/// <summary>
		/// 背景を透明として描画する
		/// </summary>
		Transparent,

		/// <summary>
		/// 単色ブラシ
		/// </summary>
		Solid,

		/// <summary>
		/// ハッチ
		/// </summary>
		Hatch,

		/// <summary>
		/// 画像からのブラシ
		/// </summary>
		Image,

		/// <summary>
		/// グラデーション・ブラシ
		/// </summary>
		Gradient,
	};
}
