namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 反転を行うための列挙体です
	/// </summary>
	[System.SerializableAttribute()]
	[System.FlagsAttribute()]
	public enum FlipType
	{
		/// <summary>
		/// 反転しない
		/// </summary>
		None = 0,

		/// <summary>
		/// 左右反転する
		/// </summary>
		Horizontal = 1,

		/// <summary>
		/// 上下反転する
		/// </summary>
		Vertical = 2,

		/// <summary>
		/// 左右上下両反転する
		/// </summary>
		Both = 3,
	};
}
