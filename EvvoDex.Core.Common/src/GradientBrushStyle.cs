namespace EvvoDex.Core.Common
{
	/// <summary>
	/// グラデーション・ブラシの種類を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum GradientBrushStyle
	{
		/// <summary>
		/// 線形グラデーション・ブラシ
		/// </summary>
		Line,

		/// <summary>
		/// 円形グラデーション・ブラシ
		/// </summary>
		Circle,

		/// <summary>
		/// 四角形グラデーション・ブラシ
		/// </summary>
		Rectangle,

		/// <summary>
		/// 角度つきグラデーションブラシ
		/// </summary>
		Cone,
	};
}
