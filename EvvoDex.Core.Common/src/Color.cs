using System;

namespace EvvoDex.Core.Common
{
    /// <summary>
    /// 代表 ARGB (Alpha, Red, Green, Blue) 色彩
    /// </summary>
    [Serializable()]
    [System.ComponentModel.TypeConverterAttribute(typeof(ColorConverter))]
    public struct Color
    {
        /// <summary>
        /// 取得此 Color 結構是尚未初始化的一可用結構。
        /// </summary>
        public static Color Empty
        {
            // This is all four channels at zero, the same value as default(Color). Any fully
            // transparent black therefore counts as Empty.
            get { return FromArgb(0, 0, 0, 0); }
        }

        /// <summary>
        /// 取得值表示此結構是否為 Empty
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsEmpty
        {
            // Comparison is by value, so a colour built as FromArgb(0,0,0,0) is also reported as
            // empty.
            get { return this.Equals(Empty); }
        }

        private Byte _a;
        /// <summary>
        /// Alpha 元件的絕對值。
        /// </summary>
        public Byte A
        {
            get { return _a; }
            set
            {
                if (value != _a)
                    _a = value;
            }
        }

        private Byte _r;
        /// <summary>
        /// 紅色元件的絕對值。
        /// </summary>
        public Byte R
        {
            get { return _r; }
            set
            {
                if (value != _r)
                    _r = value;
            }
        }

        private Byte _g;
        /// <summary>
        /// 綠色元件的絕對值。
        /// </summary>
        public Byte G
        {
            get { return _g; }
            set
            {
                if (value != _g)
                    _g = value;
            }
        }

        private Byte _b;
        /// <summary>
        /// 藍色元件的絕對值。
        /// </summary>
        public Byte B
        {
            get { return _b; }
            set
            {
                if (value != _b)
                    _b = value;
            }
        }

        /// <summary>
        /// 使用指定的 16 進位制 32 位元 ARGB 值建立一新的 System.Drawing.Color 結構。
        /// </summary>
        /// <param name="argb">指定組合的十六進制 32 位 ARGB 值。</param>
        public static Color FromArgb(int argb)
        {
            // Each channel is shifted down and masked to 8 bits, so negative inputs still split
            // correctly. Example: 0x80FF0000 gives A=128, R=255, G=0, B=0.
            return FromArgb(argb >> 24 & 0xFF, argb >> 16 & 0xFF, argb >> 8 & 0xFF, argb & 0xFF);
        }

        /// <summary>
        /// 使用指定的 ARGB (Alpha, Red, Green, Blue) 值建立一新的 System.Drawing.Color 結構。
        /// </summary>
        /// <param name="alpha">在標準範圍內的指定色彩 透明度。</param>
        /// <param name="color">指定一新的 ARGB 值。</param>
        public static Color FromArgb(Int32 alpha, Color color)
        {
            // Only alpha is replaced. Red, green and blue are copied from the given colour.
            return FromArgb(alpha, color.R, color.G, color.B);
        }

        /// <summary>
        /// 使用指定的 ARGB (Alpha, Red, Green, Blue) 值建立一新的 System.Drawing.Color 結構。
        /// </summary>
        /// <param name="red">新的 Color 中 System.Drawing.Color.R 屬性的值。</param>
        /// <param name="green">新的 Color 中 System.Drawing.Color.G 屬性的值。</param>
        /// <param name="blue">新的 Color 中 System.Drawing.Color.B 屬性的值。</param>
        public static Color FromArgb(Int32 red, Int32 green, Int32 blue)
        {
            // Alpha is fixed at 255, so a colour built from three components is always fully
            // opaque.
            return FromArgb(255, red, green, blue);
        }

        /// <summary>
        /// 使用指定的 ARGB (Alpha, Red, Green, Blue) 值建立一新的 System.Drawing.Color 結構。
        /// </summary>
        /// <param name="alpha">新色彩的 alpha 值。0 到 255 之間。</param>
        /// <param name="red">新色彩的紅色元件值。0 到 255 之間。</param>
        /// <param name="green">新色彩的綠色元件值。0 到 255 之間。</param>
        /// <param name="blue">新色彩的藍色元件值。0 到 255 之間。</param>
        public static Color FromArgb(Int32 alpha, Int32 red, Int32 green, Int32 blue)
        {
            // Convert.ToByte throws OverflowException for any component outside 0–255. Values are
            // never clamped.
            return new Color()
            {
                A = Convert.ToByte(alpha),
                R = Convert.ToByte(red),
                G = Convert.ToByte(green),
                B = Convert.ToByte(blue)
            };
        }

        /// <summary>
        /// 比較兩個 Color 結構的 ARGB (Alpha, Red, Green, Blue) 值。
        /// </summary>
        /// <param name="obj">要測試的物件。</param>
        public override bool Equals(object obj)
        {
            // The exact runtime type must match, so a boxed value of any other type compares
            // unequal rather than throwing.
            return obj != null && this.GetType() == obj.GetType()
                && Equals(this, (Color)obj);
        }

        /// <summary>
        /// 比較兩個 Color 結構的 ARGB (Alpha, Red, Green, Blue) 值。
        /// </summary>
        /// <param name="color">要測試的 Color 結構。</param>
        public bool Equals(Color color)
        {
            return Equals(this, color);
        }

        /// <summary>
        /// 比較兩個 Color 結構的 ARGB (Alpha, Red, Green, Blue) 值。
        /// </summary>
        /// <param name="color1">要測試的 Color 結構。</param>
        /// <param name="color2">要測試的 Color 結構。</param>
        public static bool Equals(Color color1, Color color2)
        {
            // Equality depends only on the four channels. No name or other state takes part.
            return
                color1.A == color2.A &&
                color1.R == color2.R &&
                color1.G == color2.G &&
                color1.B == color2.B;
        }

        /// <summary>
        /// 測試兩個 Color 結構是否相等。
        /// </summary>
        /// <param name="color1">左側的 System.Drawing.Color 結構。</param>
        /// <param name="color2">右側的 System.Drawing.Color 結構。</param>
        public static bool operator ==(Color color1, Color color2)
        {
            return Equals(color1, color2);
        }

        /// <summary>
        /// 測試兩個 Color 結構是否不同。
        /// </summary>
        /// <param name="color1">左側的 System.Drawing.Color 結構。</param>
        /// <param name="color2">右側的 System.Drawing.Color 結構。</param>
        public static bool operator !=(Color color1, Color color2)
        {
            return !Equals(color1, color2);
        }

        /// <summary>
        /// 取得此 Color 結構的 32 位元 ARGB 值。
        /// </summary>
        public Int32 ToArgb()
        {
            Int32 result = 0;
            // An alpha of 128 or more sets the sign bit, so the result is negative. Example:
            // A=255, R=G=B=0 gives -16777216. FromArgb(int) accepts such values back unchanged.
            result |= A << 24 & unchecked((Int32)0xFF000000);
            result |= R << 16 & 0x00FF0000;
            result |= G << 8  & 0x0000FF00;
            result |= B       & 0x000000FF;
            return result;
        }

        /// <summary>
        /// 傳回 32 位元的有正負號整數(System.Int32) 雜湊碼給該色彩。
        /// </summary>
        public override Int32 GetHashCode()
        {
            // The XOR of the channels matches Equals, since equal colours hash alike. Colours
            // whose channels are permuted, such as 1,2,3,4 and 4,3,2,1, collide.
            return A.GetHashCode() ^ R.GetHashCode() ^
                G.GetHashCode() ^ B.GetHashCode();
        }
        /// <summary>
        /// 傳回此 Color 的一字串表示。
        /// </summary>
        public override string ToString()
        {
            return string.Format("A = {0} R = {1} G = {2} B = {3}",
                this.A, this.R, this.G, this.B);
        }
    }
}
