namespace EvvoDex.Core.Common
{
	/// <summary>
	/// フォントのスタイルを表す列挙体
	/// </summary>
	[System.SerializableAttribute()]
	[System.FlagsAttribute()]
	public enum FontStyle
	{
		/// <summary>
		/// 標準
		/// </summary>
		Regular = 0,

		/// <summary>
		/// 太字
		/// </summary>
		Bold = 1,

		/// <summary>
		/// イタリック
		/// </summary>
		Italic = 2,

		/// <summary>
		/// 下線
		/// </summary>
		Underline = 4,

		/// <summary>
		/// 打消し線
		/// </summary>
		Strikeout = 8
	}
}
