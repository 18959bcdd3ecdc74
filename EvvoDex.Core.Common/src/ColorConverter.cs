/*
 * Converts between Color values and text for property editors. The constructor fills a
 * name-to-Color table from the Color-typed public properties of Colors. ConvertFrom reads a
 * number, a name, "R,G,B" or "A,R,G,B". ConvertTo returns a known name, or else an "A, R, G, B"
 * string that ConvertFrom can read back. The same table supplies the suggested standard values.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace EvvoDex.Core.Common
{
    /// <summary>
    /// 「色彩」轉換器。
    /// 讓字串轉換成支援的表達方式，以便從屬性編輯器編輯。
    /// </summary>
    class ColorConverter :
        ExpandableStringConverter
    {
        /// <summary>
        /// Keys are the property names of Colors; several names may share one Color value.
        /// </summary>
        private Dictionary<string, Color> _dics =
            new Dictionary<string, Color>();

        /// <summary>
        /// 初始化常用色彩字典資訊。
        /// </summary>
        public ColorConverter()
        {
            PropertyInfo[] pis = typeof(Colors).GetProperties();
            foreach(PropertyInfo pi in pis)
            {
                // Only properties of type Color are kept; they are read as static properties, with
                // no instance and no index.
                if(pi.PropertyType == typeof(Color))
                {
                    _dics.Add(pi.Name, (Color)pi.GetValue(null,null));
                }
            }
        }

        /// <summary>
        /// 轉換為原本類別。(可以由字串轉換成 Color 介面)
        /// </summary>
        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value)
        {
            // 包括各種形式的轉換
            // 1. (字串) Aqua
            // 2. (或是RGB) 255,1,2
            // 3. (或是數字) 12345
            // 4. (或是ARGB) 100,255,1,2
            if (value is string)
            {
                string txt = (string)value;

                // Splitting on commas picks the form: one part is a number or a name, three parts
                // are RGB, four parts are ARGB.
                string[] rgbs = txt.Split(',');

                switch (rgbs.Length)
                {
                    case 1:
                        int result;
                        // A number is tried before a name, so digits never reach the name lookup;
                        // 16711680 (0x00FF0000) gives A 0, R 255, G 0, B 0, so a plain number has
                        // alpha 0 unless its top byte is set.
                        if (int.TryParse(rgbs[0], out result))
                        {
                            return Color.FromArgb(result);
                        }
                        // The name lookup uses the dictionary's default comparer, so it is
                        // case-sensitive.
                        if (_dics.ContainsKey(rgbs[0]))
                        {
                            return _dics[rgbs[0]];
                        }
                        break;
                    case 3:
                        // Each part must parse as a byte, 0 to 255; spaces around a part are
                        // accepted, and alpha is set to 255.
                        if (
                            byte.TryParse(rgbs[0], out byte r1) &&
                            byte.TryParse(rgbs[1], out byte g1) &&
                            byte.TryParse(rgbs[2], out byte b1))
                        {
                            return Color.FromArgb(r1, g1, b1);
                        }
                        break;
                    case 4:
                        if (
                            byte.TryParse(rgbs[0], out byte a2) &&
                            byte.TryParse(rgbs[1], out byte r2) &&
                            byte.TryParse(rgbs[2], out byte g2) &&
                            byte.TryParse(rgbs[3], out byte b2))
                        {
                            return Color.FromArgb(a2, r2, g2, b2);
                        }
                        break;
                }
            }

            // Input that matches no form is passed to the base converter.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// 轉換為字串。(也可以由 Color 轉換為字串)
        /// </summary>
        public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context,
            System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            if(value is Color)
            {
                if (destinationType == typeof(string))
                {
                    Color c = (Color)value;

                    // A color that matches a table entry comes back as the first matching name the
                    // enumeration finds.
                    if (_dics.ContainsValue(c))
                    {
                        foreach (KeyValuePair<string, Color> kv in _dics)
                        {
                            if (kv.Value == c)
                                return kv.Key;
                        }
                    }
                    else
                    {
                        // The spaced four-part form parses again through the ARGB case.
                        return string.Format("{0}, {1}, {2}, {3}", c.A, c.R, c.G, c.B);
                    }
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            // False lets the editor accept typed values beyond the listed names.
            return false;
        }

        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            return new System.ComponentModel.TypeConverter.StandardValuesCollection(_dics.Keys);
        }
    }
}
