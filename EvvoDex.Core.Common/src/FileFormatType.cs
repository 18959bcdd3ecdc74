namespace EvvoDex.Core.Common
{
	/// <summary>
	/// Saved-file format; None marks a format that is neither binary nor SOAP.
	/// </summary>
	[System.SerializableAttribute()]
	public enum FileFormatType
	{
		/// <summary>
		/// バイナリ形式"FileFormatType.sfb"
		/// </summary>
		Binary,

		/// <summary>
		/// SOAP形式"FileFormatType.sfx"
		/// </summary>
		Soap,

		None,

		Xml,
	}
}
