namespace EvvoDex.Core.Common
{
	/// <summary>
	/// Tone conversion applied to an image; None leaves colours unchanged.
	/// </summary>
	[System.SerializableAttribute()]
	public enum MonotoneTypes
	{
		/// <summary>
		/// なし
		/// </summary>
		None,

		/// <summary>
		/// G値の色にしたがってモノクロに変換する
		/// </summary>
		Monochrome,

		/// <summary>
		/// サイピアに変換する
		/// </summary>
		Sepia,

		/// <summary>
		/// R,G,B値をそれぞれ0～255でシフトする
		/// </summary>
		Color
	}
}
