using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization.Formatters.Binary;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 配置スタイルです。
	/// </summary>
	[Serializable]
	public enum AlignStyle
	{
		/// <summary>
		/// 通常です。
		/// </summary>
		None = 0

		/// <summary>
		/// アーチです(一段目)。
		/// </summary>
		, Arc_01

		/// <summary>
		/// アーチです(二段目)。
		/// </summary>
		, Arc_02

		/// <summary>
		/// サークルです(一段目)。
		/// </summary>
		, Circle_01

		/// <summary>
		/// サークルです(二段目)。
		/// </summary>
		, Circle_02

		/// <summary>
		/// ラインです(一段目)。
		/// </summary>
		, Line_01

		/// <summary>
		/// ラインです(二段目)。
		/// </summary>
		, Line_02

		/// <summary>
		/// ラインです(三段目)。
		/// </summary>
		, Line_03

		/// <summary>
		/// カーブです(一段目)。
		/// </summary>
		, Curve_01

		/// <summary>
		/// カーブです(二段目)。
		/// </summary>
		, Curve_02

		/// <summary>
		/// カーブです(三段目)。
		/// </summary>
		, Curve_03
	}

	/// <summary>
	/// 文字方向です。
	/// </summary>
	[Serializable]
	public enum TypeAlignCharacterDirection
	{
		/// <summary>
		/// 通常です。
		/// </summary>
		Ordinary = 0

		/// <summary>
		/// 垂直です。
		/// </summary>
		, Vertical
	}
}
