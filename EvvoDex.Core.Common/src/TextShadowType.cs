namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字の影タイプを表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum TextShadowType
	{
		/// <summary>
		/// 文字に影をつけない
		/// </summary>
		None,

		/// <summary>
		/// 浮き文字
		/// </summary>
		Translate,

		/// <summary>
		/// 飛び文字
		/// </summary>
		Skew,
	}
}
