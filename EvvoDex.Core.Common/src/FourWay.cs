using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 長方形領域を拡張する幅の情報とそれに伴うメソッド及びプロパティを提供します。
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(FourWayConverter))]
    public struct FourWay
	{
		private double _top;
		private double _left;
		private double _right;
		private double _bottom;

		/// <summary>
		/// 全ての枠幅が0かどうかを取得します。
		/// </summary>
		[Browsable(false)]
		public bool IsEmpty
		{
			get
			{
				// Equal only when all four widths are exactly zero.
				return this.Equals(Empty);
			}
		}

		/// <summary>
		/// 上枠線幅を取得或いは、設定します。
		/// </summary>
		public double Top
		{
			get
			{
				return _top;
			}
			set
			{
				if (value != _top)
				{
					_top = value;
				}
			}
		}

		/// <summary>
		/// 左枠線幅を取得或いは、設定します。
		/// </summary>
		public double Left
		{
			get
			{
				return _left;
			}
			set
			{
				if (value != _left)
				{
					_left = value;
				}
			}
		}

		/// <summary>
		/// 右枠線幅を取得或いは、設定します。
		/// </summary>
		public double Right
		{
			get
			{
				return _right;
			}
			set
			{
				if (value != _right)
				{
					_right = value;
				}
			}
		}

		/// <summary>
		/// 下枠線幅を取得或いは、設定します。
		/// </summary>
		public double Bottom
		{
			get
			{
				return _bottom;
			}
			set
			{
				if (value != _bottom)
				{
					_bottom = value;
				}
			}
		}


		/// <summary>
		/// 上下左右数値を指定して枠線幅構造体を初期化します。
		/// </summary>
		/// <param name="top">上枠線幅</param>
		/// <param name="left">左枠幅</param>
		/// <param name="right">右枠幅</param>
		/// <param name="bottom">下枠幅</param>
		public FourWay(double top, double left, double right, double bottom)
		{
			_top = top;
			_left = left;
			_right = right;
			_bottom = bottom;
		}


		/// <summary>
		/// 指定した Object が FourWay 構造体と等しいかどうかを確認します。
		/// </summary>
		/// <param name="obj">FourWay 構造体と比較する object。</param>
		/// <returns>指定した Object が 現在の FourWay 構造体と等しい場合は true。それ以外の場合は false。</returns>
		public override bool Equals(object obj)
		{

			if (obj != null && this.GetType() == obj.GetType())
			{
				// Comparison uses exact double equality, so values off by rounding differ.
				if (_top == ((FourWay)obj)._top && _left == ((FourWay)obj)._left &&
				    _right == ((FourWay)obj)._right && _bottom == ((FourWay)obj)._bottom)
				{
					return true;
				}
			}

			return false;
		}

		
		/// <summary>
		/// 等価演算子。
		/// </summary>
		/// <param name="fw1">FourWay 構造体。</param>
		/// <param name="fw2">FourWay 構造体。</param>
		/// <returns>指定した FourWay 構造体の各プロパティが同じ値の場合は true。それ以外の場合は false。</returns>
		public static bool operator ==(FourWay fw1, FourWay fw2)
		{
			// Object.Equals boxes both values and calls Equals above.
			return Object.Equals(fw1, fw2);
		}

		/// <summary>
		/// 不等価演算子。
		/// </summary>
		/// <param name="fw1">FourWay 構造体。</param>
		/// <param name="fw2">FourWay 構造体。</param>
		/// <returns>指定した FourWay 構造体の各プロパティが異なる場合は true。それ以外の場合は false。</returns>
		public static bool operator !=(FourWay fw1, FourWay fw2)
		{
			return !Object.Equals(fw1, fw2);
		}

		/// <summary>
		/// 指定した矩形から枠情報を引いた内側の矩形を取得する。
		/// </summary>
		/// <param name="rect">矩形領域</param>
		/// <param name="fw">幅情報</param>
		/// <returns>内側矩形領域</returns>
		public static RectD GetInternalRect(RectD rect, FourWay fw)
		{
			RectD rc = new RectD(0, 0, 0, 0);
			rc.X = rect.X + fw.Left;
			rc.Y = rect.Y + fw.Top;
			// Width and height can turn zero or negative when margins exceed the size; isIvarid
			// reports that case.
			rc.Width = rect.Width - fw.Left - fw.Right;
			rc.Height = rect.Height - fw.Top - fw.Bottom;
			return rc;
		}

		/// <summary>
		/// 指定した矩形から枠情報を引いた幅または高さが
		/// 0以下になっている不正な時はTrueを返します。
		/// </summary>
		/// <param name="rect">矩形領域</param>
		/// <param name="fw">幅情報</param>
		/// <returns>結果値</returns>
		public static bool isIvarid(RectD rect, FourWay fw)
		{
			double ww = rect.Width - fw.Left - fw.Right;
			double hh = rect.Height - fw.Top - fw.Bottom;
			// Both inner width and height must be strictly positive; zero counts as invalid.
			if (ww > 0 && hh > 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 空のFourWay。
		/// </summary>
		public static readonly FourWay Empty = new FourWay(0, 0, 0, 0);

		/// <summary>
		/// オブジェクトの指定に基づいてハッシュコードを取得します。
		/// </summary>
		/// <returns>
		/// この構造体のハッシュコードが格納されている 32 ビット符号付き整数。
		/// </returns>
		public override int GetHashCode()
		{
			// XOR makes equal widths cancel, e.g. Top 1 and Left 1 add nothing; equal structs
			// still get equal codes.
			return Top.GetHashCode() ^ Left.GetHashCode() ^ Right.GetHashCode() ^ Bottom.GetHashCode();
		}

		/// <summary>
		/// この構造体のデータを変換し、フォーマット済み文字列を返します。
		/// </summary>
		/// <returns>フォーマット済み <see cref="System.String"/></returns>
		public override string ToString()
		{
			return string.Format("Top = {0}  Left = {1}  Right = {2}  Bottom = {3}", Top, Left, Right, Bottom);
		}

	}


	/// <summary>
	/// 枠線幅の型コンバーター
	/// </summary>
	class FourWayConverter : ExpandableStringConverter
	{
		/// <summary>
		/// 文字列をオブジェクト型へ変換します。
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				// Exactly four comma-separated numbers in order top, left, right, bottom; anything
				// else goes to the base converter.
				string[] val = ((string)value).Split(new char[] { ',' });

				if (val.Length == 4)
				{
					double top;
					double left;
					double right;
					double bottom;
					// TryParse uses the invariant culture, matching the text written by ConvertTo.
					if (double.TryParse(val[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out top) &&
						double.TryParse(val[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out left) &&
						double.TryParse(val[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out right) &&
						double.TryParse(val[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out bottom))
					{
						return new FourWay(top, left, right, bottom);
					}
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

		/// <summary>
		/// オブジェクトを変換する。
		/// </summary>
		/// <param name="context">コンテキスト。</param>
		/// <param name="culture">カルチャ情報。</param>
		/// <param name="value">オブジェクト。</param>
		/// <param name="destinationType">型情報。</param>
		/// <returns>変換された物体。</returns>
		public override object ConvertTo(ITypeDescriptorContext context,
										 CultureInfo culture,
										 object value,
										 Type destinationType)
		{
			if (value is FourWay)
			{
				if (destinationType == typeof(String))
				{
					FourWay fw = (FourWay)value;
					// Values come in the same order ConvertFrom reads them; spaces after commas
					// are accepted when parsing back.
					return string.Format(CultureInfo.InvariantCulture, "{0}, {1},{2},{3}", fw.Top, fw.Left, fw.Right, fw.Bottom);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
