namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 配置する画像のY方向の配置方法を設定する
	/// </summary>
	[System.SerializableAttribute()]
	public enum ImageAlignmentY
	{
		/// <summary>
		/// "Center"
		/// </summary>
		Center,

		/// <summary>
		/// "Top"
		/// </summary>
		Top,

		/// <summary>
		/// "Bottom"
		/// </summary>
		Bottom,
	}
}
