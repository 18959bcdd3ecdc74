namespace EvvoDex.Core.Common
{
	/// <summary>
	/// Method for reducing an image to black and white. Note the ErrorDiffusion members carry
	/// dither numbers three and four.
	/// </summary>
	[System.SerializableAttribute()]
	public enum MonochromeTypes
	{
		/// <summary>
		/// なし
		/// </summary>
		None,

		/// <summary>
		/// スレショールド法
		/// </summary>
		Threshold,

		/// <summary>
		/// ディザ法(1)
		/// </summary>
		Dither1,

		/// <summary>
		/// ディザ法(2)
		/// </summary>
		Dither2,

		/// <summary>
		/// ディザ法(3)
		/// </summary>
		ErrorDiffusion1,

		/// <summary>
		/// ディザ法(4)
		/// </summary>
		ErrorDiffusion2,
	}
}
