using System;
using System.ComponentModel;
namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 文字列を表示する方向を表す列挙型
	/// </summary>
	[System.SerializableAttribute()]
	public enum TextDirection
	{
		/// <summary>
		/// 左から右に表示
		/// </summary>
		Horizontal,

		/// <summary>
		/// 上から下向きに改行しながら右から左に表示
		/// </summary>
		[Browsable(false)]
		HorizontalRightToLeft,

		/// <summary>
		/// 上から下に表示
		/// </summary>
		Vertical,

		/// <summary>
		/// 上から下に表示（GDI+ の縦書き）
		/// </summary>
		VerticalRightToLeftSingleByte,
	};
}
