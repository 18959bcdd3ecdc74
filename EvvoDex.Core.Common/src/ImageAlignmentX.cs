namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 配置する画像のX方向の配置方法を設定する
	/// </summary>
	[System.SerializableAttribute()]
	public enum ImageAlignmentX
	{
		/// <summary>
		/// "Center"
		/// </summary>
		Center,

		/// <summary>
		/// "Left"
		/// </summary>
		Left,

		/// <summary>
		/// "Right"
		/// </summary>
		Right,
	}
}
