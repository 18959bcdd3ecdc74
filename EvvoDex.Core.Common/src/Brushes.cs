namespace EvvoDex.Core.Common
{
    /// <summary>
    /// 提供標準色彩及特定色彩的 System.Drawing.SolidBrush 物件以便與 System.Drawing.Graphics
    /// 的各項方法一同使用。
    /// </summary>
    public sealed class Brushes
    {
          /// <summary>
        /// 取得 System.Drawing.Color.AliceBlue。
        /// </summary>
        public static Brush AliceBlue
        {
            // Every read builds a new SolidBrush, so two reads of the same property never return
            // the same instance. Callers own what they receive and must not expect a shared,
            // cached brush.
            get { return new SolidBrush(Colors.AliceBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.AntiqueWhite。
        /// </summary>
        public static Brush AntiqueWhite
        {
            // As with AliceBlue, each access creates a fresh brush from the matching Colors value.
            get { return new SolidBrush(Colors.AntiqueWhite); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Aqua。
        /// </summary>
        public static Brush Aqua
        {
            get { return new SolidBrush(Colors.Aqua); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Aquamarine。
        /// </summary>
        public static Brush Aquamarine
        {
            get { return new SolidBrush(Colors.Aquamarine); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Azure。
        /// </summary>
        public static Brush Azure
        {
            get { return new SolidBrush(Colors.Azure); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Beige。
        /// </summary>
        public static Brush Beige
        {
            get { return new SolidBrush(Colors.Beige); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Bisque。
        /// </summary>
        public static Brush Bisque
        {
            get { return new SolidBrush(Colors.Bisque); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Black。
        /// </summary>
        public static Brush Black
        {
            // The colour comes from Colors.Black, so changing a value in Colors changes this brush
            // too.
            get { return new SolidBrush(Colors.Black); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.BlanchedAlmond。
        /// </summary>
        public static Brush BlanchedAlmond
        {
            get { return new SolidBrush(Colors.BlanchedAlmond); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Blue。
        /// </summary>
        public static Brush Blue
        {
            get { return new SolidBrush(Colors.Blue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.BlueViolet。
        /// </summary>
        public static Brush BlueViolet
        {
            get { return new SolidBrush(Colors.BlueViolet); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Brown。
        /// </summary>
        public static Brush Brown
        {
            get { return new SolidBrush(Colors.Brown); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.BurlyWood。
        /// </summary>
        public static Brush BurlyWood
        {
            get { return new SolidBrush(Colors.BurlyWood); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.CadetBlue。
        /// </summary>
        public static Brush CadetBlue
        {
            get { return new SolidBrush(Colors.CadetBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Chartreuse。
        /// </summary>
        public static Brush Chartreuse
        {
            get { return new SolidBrush(Colors.Chartreuse); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Chocolate。
        /// </summary>
        public static Brush Chocolate
        {
            get { return new SolidBrush(Colors.Chocolate); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Coral。
        /// </summary>
        public static Brush Coral
        {
            get { return new SolidBrush(Colors.Coral); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.CornflowerBlue。
        /// </summary>
        public static Brush CornflowerBlue
        {
            get { return new SolidBrush(Colors.CornflowerBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Cornsilk。
        /// </summary>
        public static Brush Cornsilk
        {
            get { return new SolidBrush(Colors.Cornsilk); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Crimson。
        /// </summary>
        public static Brush Crimson
        {
            get { return new SolidBrush(Colors.Crimson); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Cyan。
        /// </summary>
        public static Brush Cyan
        {
            get { return new SolidBrush(Colors.Cyan); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkBlue。
        /// </summary>
        public static Brush DarkBlue
        {
            get { return new SolidBrush(Colors.DarkBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkCyan。
        /// </summary>
        public static Brush DarkCyan
        {
            get { return new SolidBrush(Colors.DarkCyan); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkGoldenrod。
        /// </summary>
        public static Brush DarkGoldenrod
        {
            get { return new SolidBrush(Colors.DarkGoldenrod); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkGray。
        /// </summary>
        public static Brush DarkGray
        {
            get { return new SolidBrush(Colors.DarkGray); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkGreen。
        /// </summary>
        public static Brush DarkGreen
        {
            get { return new SolidBrush(Colors.DarkGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkKhaki。
        /// </summary>
        public static Brush DarkKhaki
        {
            get { return new SolidBrush(Colors.DarkKhaki); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkMagenta。
        /// </summary>
        public static Brush DarkMagenta
        {
            get { return new SolidBrush(Colors.DarkMagenta); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkOliveGreen。
        /// </summary>
        public static Brush DarkOliveGreen
        {
            get { return new SolidBrush(Colors.DarkOliveGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkOrange。
        /// </summary>
        public static Brush DarkOrange
        {
            get { return new SolidBrush(Colors.DarkOrange); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkOrchid。
        /// </summary>
        public static Brush DarkOrchid
        {
            get { return new SolidBrush(Colors.DarkOrchid); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkRed。
        /// </summary>
        public static Brush DarkRed
        {
            get { return new SolidBrush(Colors.DarkRed); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkSalmon。
        /// </summary>
        public static Brush DarkSalmon
        {
            get { return new SolidBrush(Colors.DarkSalmon); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkSeaGreen。
        /// </summary>
        public static Brush DarkSeaGreen
        {
            get { return new SolidBrush(Colors.DarkSeaGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkSlateBlue。
        /// </summary>
        public static Brush DarkSlateBlue
        {
            get { return new SolidBrush(Colors.DarkSlateBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkSlateGray。
        /// </summary>
        public static Brush DarkSlateGray
        {
            get { return new SolidBrush(Colors.DarkSlateGray); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkTurquoise。
        /// </summary>
        public static Brush DarkTurquoise
        {
            get { return new SolidBrush(Colors.DarkTurquoise); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DarkViolet。
        /// </summary>
        public static Brush DarkViolet
        {
            get { return new SolidBrush(Colors.DarkViolet); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DeepPink。
        /// </summary>
        public static Brush DeepPink
        {
            get { return new SolidBrush(Colors.DeepPink); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DeepSkyBlue。
        /// </summary>
        public static Brush DeepSkyBlue
        {
            get { return new SolidBrush(Colors.DeepSkyBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DimGray。
        /// </summary>
        public static Brush DimGray
        {
            get { return new SolidBrush(Colors.DimGray); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.DodgerBlue。
        /// </summary>
        public static Brush DodgerBlue
        {
            get { return new SolidBrush(Colors.DodgerBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Firebrick。
        /// </summary>
        public static Brush Firebrick
        {
            get { return new SolidBrush(Colors.Firebrick); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.FloralWhite。
        /// </summary>
        public static Brush FloralWhite
        {
            get { return new SolidBrush(Colors.FloralWhite); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.ForestGreen。
        /// </summary>
        public static Brush ForestGreen
        {
            get { return new SolidBrush(Colors.ForestGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Fuchsia。
        /// </summary>
        public static Brush Fuchsia
        {
            get { return new SolidBrush(Colors.Fuchsia); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Gainsboro。
        /// </summary>
        public static Brush Gainsboro
        {
            get { return new SolidBrush(Colors.Gainsboro); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.GhostWhite。
        /// </summary>
        public static Brush GhostWhite
        {
            get { return new SolidBrush(Colors.GhostWhite); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Gold。
        /// </summary>
        public static Brush Gold
        {
            get { return new SolidBrush(Colors.Gold); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Goldenrod。
        /// </summary>
        public static Brush Goldenrod
        {
            get { return new SolidBrush(Colors.Goldenrod); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Gray。
        /// </summary>
        public static Brush Gray
        {
            get { return new SolidBrush(Colors.Gray); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Green。
        /// </summary>
        public static Brush Green
        {
            get { return new SolidBrush(Colors.Green); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.GreenYellow。
        /// </summary>
        public static Brush GreenYellow
        {
            get { return new SolidBrush(Colors.GreenYellow); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Honeydew。
        /// </summary>
        public static Brush Honeydew
        {
            get { return new SolidBrush(Colors.Honeydew); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.HotPink。
        /// </summary>
        public static Brush HotPink
        {
            get { return new SolidBrush(Colors.HotPink); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.IndianRed。
        /// </summary>
        public static Brush IndianRed
        {
            get { return new SolidBrush(Colors.IndianRed); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Indigo。
        /// </summary>
        public static Brush Indigo
        {
            get { return new SolidBrush(Colors.Indigo); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Ivory。
        /// </summary>
        public static Brush Ivory
        {
            get { return new SolidBrush(Colors.Ivory); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Khaki。
        /// </summary>
        public static Brush Khaki
        {
            get { return new SolidBrush(Colors.Khaki); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Lavender。
        /// </summary>
        public static Brush Lavender
        {
            get { return new SolidBrush(Colors.Lavender); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LavenderBlush。
        /// </summary>
        public static Brush LavenderBlush
        {
            get { return new SolidBrush(Colors.LavenderBlush); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LawnGreen。
        /// </summary>
        public static Brush LawnGreen
        {
            get { return new SolidBrush(Colors.LawnGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LemonChiffon。
        /// </summary>
        public static Brush LemonChiffon
        {
            get { return new SolidBrush(Colors.LemonChiffon); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightBlue。
        /// </summary>
        public static Brush LightBlue
        {
            get { return new SolidBrush(Colors.LightBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightCoral。
        /// </summary>
        public static Brush LightCoral
        {
            get { return new SolidBrush(Colors.LightCoral); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightCyan。
        /// </summary>
        public static Brush LightCyan
        {
            get { return new SolidBrush(Colors.LightCyan); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightGoldenrodYellow。
        /// </summary>
        public static Brush LightGoldenrodYellow
        {
            get { return new SolidBrush(Colors.LightGoldenrodYellow); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightGray。
        /// </summary>
        public static Brush LightGray
        {
            get { return new SolidBrush(Colors.LightGray); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightGreen。
        /// </summary>
        public static Brush LightGreen
        {
            get { return new SolidBrush(Colors.LightGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightPink。
        /// </summary>
        public static Brush LightPink
        {
            get { return new SolidBrush(Colors.LightPink); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightSalmon。
        /// </summary>
        public static Brush LightSalmon
        {
            get { return new SolidBrush(Colors.LightSalmon); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightSeaGreen。
        /// </summary>
        public static Brush LightSeaGreen
        {
            get { return new SolidBrush(Colors.LightSeaGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightSkyBlue。
        /// </summary>
        public static Brush LightSkyBlue
        {
            get { return new SolidBrush(Colors.LightSkyBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightSlateGray。
        /// </summary>
        public static Brush LightSlateGray
        {
            get { return new SolidBrush(Colors.LightSlateGray); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightSteelBlue。
        /// </summary>
        public static Brush LightSteelBlue
        {
            get { return new SolidBrush(Colors.LightSteelBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LightYellow。
        /// </summary>
        public static Brush LightYellow
        {
            get { return new SolidBrush(Colors.LightYellow); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Lime。
        /// </summary>
        public static Brush Lime
        {
            get { return new SolidBrush(Colors.Lime); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.LimeGreen。
        /// </summary>
        public static Brush LimeGreen
        {
            get { return new SolidBrush(Colors.LimeGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Linen。
        /// </summary>
        public static Brush Linen
        {
            get { return new SolidBrush(Colors.Linen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Magenta。
        /// </summary>
        public static Brush Magenta
        {
            get { return new SolidBrush(Colors.Magenta); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Maroon。
        /// </summary>
        public static Brush Maroon
        {
            get { return new SolidBrush(Colors.Maroon); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumAquamarine。
        /// </summary>
        public static Brush MediumAquamarine
        {
            get { return new SolidBrush(Colors.MediumAquamarine); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumBlue。
        /// </summary>
        public static Brush MediumBlue
        {
            get { return new SolidBrush(Colors.MediumBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumOrchid。
        /// </summary>
        public static Brush MediumOrchid
        {
            get { return new SolidBrush(Colors.MediumOrchid); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumPurple。
        /// </summary>
        public static Brush MediumPurple
        {
            get { return new SolidBrush(Colors.MediumPurple); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumSeaGreen。
        /// </summary>
        public static Brush MediumSeaGreen
        {
            get { return new SolidBrush(Colors.MediumSeaGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumSlateBlue。
        /// </summary>
        public static Brush MediumSlateBlue
        {
            get { return new SolidBrush(Colors.MediumSlateBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumSpringGreen。
        /// </summary>
        public static Brush MediumSpringGreen
        {
            get { return new SolidBrush(Colors.MediumSpringGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumTurquoise。
        /// </summary>
        public static Brush MediumTurquoise
        {
            get { return new SolidBrush(Colors.MediumTurquoise); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MediumVioletRed。
        /// </summary>
        public static Brush MediumVioletRed
        {
            get { return new SolidBrush(Colors.MediumVioletRed); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MidnightBlue。
        /// </summary>
        public static Brush MidnightBlue
        {
            get { return new SolidBrush(Colors.MidnightBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MintCream。
        /// </summary>
        public static Brush MintCream
        {
            get { return new SolidBrush(Colors.MintCream); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.MistyRose。
        /// </summary>
        public static Brush MistyRose
        {
            get { return new SolidBrush(Colors.MistyRose); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Moccasin。
        /// </summary>
        public static Brush Moccasin
        {
            get { return new SolidBrush(Colors.Moccasin); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.NavajoWhite。
        /// </summary>
        public static Brush NavajoWhite
        {
            get { return new SolidBrush(Colors.NavajoWhite); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Navy。
        /// </summary>
        public static Brush Navy
        {
            get { return new SolidBrush(Colors.Navy); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.OldLace。
        /// </summary>
        public static Brush OldLace
        {
            get { return new SolidBrush(Colors.OldLace); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Olive。
        /// </summary>
        public static Brush Olive
        {
            get { return new SolidBrush(Colors.Olive); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.OliveDrab。
        /// </summary>
        public static Brush OliveDrab
        {
            get { return new SolidBrush(Colors.OliveDrab); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Orange。
        /// </summary>
        public static Brush Orange
        {
            get { return new SolidBrush(Colors.Orange); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.OrangeRed。
        /// </summary>
        public static Brush OrangeRed
        {
            get { return new SolidBrush(Colors.OrangeRed); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Orchid。
        /// </summary>
        public static Brush Orchid
        {
            get { return new SolidBrush(Colors.Orchid); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.PaleGoldenrod。
        /// </summary>
        public static Brush PaleGoldenrod
        {
            get { return new SolidBrush(Colors.PaleGoldenrod); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.PaleGreen。
        /// </summary>
        public static Brush PaleGreen
        {
            get { return new SolidBrush(Colors.PaleGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.PaleTurquoise。
        /// </summary>
        public static Brush PaleTurquoise
        {
            get { return new SolidBrush(Colors.PaleTurquoise); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.PaleVioletRed。
        /// </summary>
        public static Brush PaleVioletRed
        {
            get { return new SolidBrush(Colors.PaleVioletRed); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.PapayaWhip。
        /// </summary>
        public static Brush PapayaWhip
        {
            get { return new SolidBrush(Colors.PapayaWhip); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.PeachPuff。
        /// </summary>
        public static Brush PeachPuff
        {
            get { return new SolidBrush(Colors.PeachPuff); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Peru。
        /// </summary>
        public static Brush Peru
        {
            get { return new SolidBrush(Colors.Peru); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Pink。
        /// </summary>
        public static Brush Pink
        {
            get { return new SolidBrush(Colors.Pink); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Plum。
        /// </summary>
        public static Brush Plum
        {
            get { return new SolidBrush(Colors.Plum); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.PowderBlue。
        /// </summary>
        public static Brush PowderBlue
        {
            get { return new SolidBrush(Colors.PowderBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Purple。
        /// </summary>
        public static Brush Purple
        {
            get { return new SolidBrush(Colors.Purple); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Red。
        /// </summary>
        public static Brush Red
        {
            get { return new SolidBrush(Colors.Red); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.RosyBrown。
        /// </summary>
        public static Brush RosyBrown
        {
            get { return new SolidBrush(Colors.RosyBrown); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.RoyalBlue。
        /// </summary>
        public static Brush RoyalBlue
        {
            get { return new SolidBrush(Colors.RoyalBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SaddleBrown。
        /// </summary>
        public static Brush SaddleBrown
        {
            get { return new SolidBrush(Colors.SaddleBrown); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Salmon。
        /// </summary>
        public static Brush Salmon
        {
            get { return new SolidBrush(Colors.Salmon); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SandyBrown。
        /// </summary>
        public static Brush SandyBrown
        {
            get { return new SolidBrush(Colors.SandyBrown); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SeaGreen。
        /// </summary>
        public static Brush SeaGreen
        {
            get { return new SolidBrush(Colors.SeaGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SeaShell。
        /// </summary>
        public static Brush SeaShell
        {
            get { return new SolidBrush(Colors.SeaShell); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Sienna。
        /// </summary>
        public static Brush Sienna
        {
            get { return new SolidBrush(Colors.Sienna); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Silver。
        /// </summary>
        public static Brush Silver
        {
            get { return new SolidBrush(Colors.Silver); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SkyBlue。
        /// </summary>
        public static Brush SkyBlue
        {
            get { return new SolidBrush(Colors.SkyBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SlateBlue。
        /// </summary>
        public static Brush SlateBlue
        {
            get { return new SolidBrush(Colors.SlateBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SlateGray。
        /// </summary>
        public static Brush SlateGray
        {
            get { return new SolidBrush(Colors.SlateGray); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Snow。
        /// </summary>
        public static Brush Snow
        {
            get { return new SolidBrush(Colors.Snow); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SpringGreen。
        /// </summary>
        public static Brush SpringGreen
        {
            get { return new SolidBrush(Colors.SpringGreen); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.SteelBlue。
        /// </summary>
        public static Brush SteelBlue
        {
            get { return new SolidBrush(Colors.SteelBlue); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Tan。
        /// </summary>
        public static Brush Tan
        {
            get { return new SolidBrush(Colors.Tan); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Teal。
        /// </summary>
        public static Brush Teal
        {
            get { return new SolidBrush(Colors.Teal); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Thistle。
        /// </summary>
        public static Brush Thistle
        {
            get { return new SolidBrush(Colors.Thistle); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Tomato。
        /// </summary>
        public static Brush Tomato
        {
            get { return new SolidBrush(Colors.Tomato); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Transparent。
        /// </summary>
        public static Brush Transparent
        {
            // The brush takes whatever ARGB value Colors.Transparent holds. If that value is
            // 0,0,0,0, it equals Color.Empty.
            get { return new SolidBrush(Colors.Transparent); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Turquoise。
        /// </summary>
        public static Brush Turquoise
        {
            get { return new SolidBrush(Colors.Turquoise); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Violet。
        /// </summary>
        public static Brush Violet
        {
            get { return new SolidBrush(Colors.Violet); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Wheat。
        /// </summary>
        public static Brush Wheat
        {
            get { return new SolidBrush(Colors.Wheat); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.White。
        /// </summary>
        public static Brush White
        {
            // Built anew on each access, like every other brush here. A loop that reads it
            // repeatedly creates one instance per read.
            get { return new SolidBrush(Colors.White); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.WhiteSmoke。
        /// </summary>
        public static Brush WhiteSmoke
        {
            get { return new SolidBrush(Colors.WhiteSmoke); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.Yellow。
        /// </summary>
        public static Brush Yellow
        {
            get { return new SolidBrush(Colors.Yellow); }
        }
        /// <summary>
        /// 取得 System.Drawing.Color.YellowGreen。
        /// </summary>
        public static Brush YellowGreen
        {
            get { return new SolidBrush(Colors.YellowGreen); }
        }
    } // end class
}
