namespace EvvoDex.Core.Common
{
	/// <summary>
	/// レイアウトで使われる単位（X,Y位置・サイズなどで使われる）
	/// </summary>
	[System.SerializableAttribute()]
	public enum UnitType
	{
		/// <summary>
		/// ＭＭ単位
		/// </summary>
		Millimeter,

		/// <summary>
		/// インチ単位
		/// </summary>
		Inch,

		/// <summary>
		/// ピクセル単位（画面の解像度依存）
		/// </summary>
		Pixel,

		/// <summary>
		/// ポイント単位
		/// </summary>
		Point,

		/// <summary>
		/// ドキュメント単位
		/// </summary>
		Document,

		/// <summary>
		/// ０．０１インチ単位
		/// </summary>
		HundredthInch,

		/// <summary>
		/// ツイプ単位
		/// </summary>
		Twips,
	}
}
