namespace EvvoDex.Core.Common
{
	#region Using Directives

	#endregion

	/// <summary>
	/// Pen object with specified color.
	/// </summary>
	public sealed class Pens
	{
		#region Properties

		/// <summary>
		/// Gets the Alice blue color.
		/// </summary>
		/// <value>The Alice blue color.</value>
		public static Pen AliceBlue
		{
			get
			{
				// Every getter in this class builds a new Pen on each read. Callers may change the
				// returned pen without affecting any other reader, and two reads never return the
				// same instance.
				return new Pen(Colors.AliceBlue);
			}
		}

		/// <summary>
		/// Gets the antique white color.
		/// </summary>
		/// <value>The antique white color.</value>
		public static Pen AntiqueWhite
		{
			get
			{
				// This builds a fresh pen each time, so repeated reads allocate a new pen and a
				// new SolidBrush.
				return new Pen(Colors.AntiqueWhite);
			}
		}

		/// <summary>
		/// Gets the aqua color.
		/// </summary>
		/// <value>The aqua color.</value>
		public static Pen Aqua
		{
			get
			{
				return new Pen(Colors.Aqua);
			}
		}

		/// <summary>
		/// Gets the aquamarine color.
		/// </summary>
		/// <value>The aquamarine color.</value>
		public static Pen Aquamarine
		{
			get
			{
				return new Pen(Colors.Aquamarine);
			}
		}

		/// <summary>
		/// Gets the azure color.
		/// </summary>
		/// <value>The azure color.</value>
		public static Pen Azure
		{
			get
			{
				return new Pen(Colors.Azure);
			}
		}

		/// <summary>
		/// Gets the beige color.
		/// </summary>
		/// <value>The beige color.</value>
		public static Pen Beige
		{
			get
			{
				return new Pen(Colors.Beige);
			}
		}

		/// <summary>
		/// Gets the bisque color.
		/// </summary>
		/// <value>The bisque color.</value>
		public static Pen Bisque
		{
			get
			{
				return new Pen(Colors.Bisque);
			}
		}

		/// <summary>
		/// Gets the black color.
		/// </summary>
		/// <value>The black color.</value>
		public static Pen Black
		{
			get
			{
				// The result is a new pen with configured defaults for width, unit, dash style,
				// caps, join and miter limit. Only the brush color differs between these
				// properties.
				return new Pen(Colors.Black);
			}
		}

		/// <summary>
		/// Gets the blanched almond color.
		/// </summary>
		/// <value>The blanched almond color.</value>
		public static Pen BlanchedAlmond
		{
			get
			{
				return new Pen(Colors.BlanchedAlmond);
			}
		}

		/// <summary>
		/// Gets the blue color.
		/// </summary>
		/// <value>The blue color.</value>
		public static Pen Blue
		{
			get
			{
				// Changing Width or Brush on this result affects only the caller's copy.
				return new Pen(Colors.Blue);
			}
		}

		/// <summary>
		/// Gets the blue violet color.
		/// </summary>
		/// <value>The blue violet color.</value>
		public static Pen BlueViolet
		{
			get
			{
				return new Pen(Colors.BlueViolet);
			}
		}

		/// <summary>
		/// Gets the brown color.
		/// </summary>
		/// <value>The brown color.</value>
		public static Pen Brown
		{
			get
			{
				return new Pen(Colors.Brown);
			}
		}

		/// <summary>
		/// Gets the burlywood color.
		/// </summary>
		/// <value>The burlywood color.</value>
		public static Pen BurlyWood
		{
			get
			{
				return new Pen(Colors.BurlyWood);
			}
		}

		/// <summary>
		/// Gets the cadet blue color.
		/// </summary>
		/// <value>The cadet blue color.</value>
		public static Pen CadetBlue
		{
			get
			{
				return new Pen(Colors.CadetBlue);
			}
		}

		/// <summary>
		/// Gets the chartreuse color.
		/// </summary>
		/// <value>The chartreuse color.</value>
		public static Pen Chartreuse
		{
			get
			{
				return new Pen(Colors.Chartreuse);
			}
		}

		/// <summary>
		/// Gets the chocolate color.
		/// </summary>
		/// <value>The chocolate color.</value>
		public static Pen Chocolate
		{
			get
			{
				return new Pen(Colors.Chocolate);
			}
		}

		/// <summary>
		/// Gets the coral color.
		/// </summary>
		/// <value>The coral color.</value>
		public static Pen Coral
		{
			get
			{
				return new Pen(Colors.Coral);
			}
		}

		/// <summary>
		/// Gets the cornflower blue color.
		/// </summary>
		/// <value>The cornflower blue color.</value>
		public static Pen CornflowerBlue
		{
			get
			{
				return new Pen(Colors.CornflowerBlue);
			}
		}

		/// <summary>
		/// Gets the cornsilk color.
		/// </summary>
		/// <value>The cornsilk color.</value>
		public static Pen Cornsilk
		{
			get
			{
				return new Pen(Colors.Cornsilk);
			}
		}

		/// <summary>
		/// Gets the crimson color.
		/// </summary>
		/// <value>The crimson color.</value>
		public static Pen Crimson
		{
			get
			{
				return new Pen(Colors.Crimson);
			}
		}

		/// <summary>
		/// Gets the cyan color.
		/// </summary>
		/// <value>The cyan color.</value>
		public static Pen Cyan
		{
			get
			{
				return new Pen(Colors.Cyan);
			}
		}

		/// <summary>
		/// Gets the dark blue color.
		/// </summary>
		/// <value>The dark blue color.</value>
		public static Pen DarkBlue
		{
			get
			{
				return new Pen(Colors.DarkBlue);
			}
		}

		/// <summary>
		/// Gets the dark cyan color.
		/// </summary>
		/// <value>The dark cyan color.</value>
		public static Pen DarkCyan
		{
			get
			{
				return new Pen(Colors.DarkCyan);
			}
		}

		/// <summary>
		/// Gets the dark goldenrod color.
		/// </summary>
		/// <value>The dark goldenrod color.</value>
		public static Pen DarkGoldenrod
		{
			get
			{
				return new Pen(Colors.DarkGoldenrod);
			}
		}

		/// <summary>
		/// Gets the dark gray color.
		/// </summary>
		/// <value>The dark gray color.</value>
		public static Pen DarkGray
		{
			get
			{
				return new Pen(Colors.DarkGray);
			}
		}

		/// <summary>
		/// Gets the dark green color.
		/// </summary>
		/// <value>The dark green color.</value>
		public static Pen DarkGreen
		{
			get
			{
				return new Pen(Colors.DarkGreen);
			}
		}

		/// <summary>
		/// Gets the dark khaki color.
		/// </summary>
		/// <value>The dark khaki color.</value>
		public static Pen DarkKhaki
		{
			get
			{
				return new Pen(Colors.DarkKhaki);
			}
		}

		/// <summary>
		/// Gets the dark magenta color.
		/// </summary>
		/// <value>The dark magenta color.</value>
		public static Pen DarkMagenta
		{
			get
			{
				return new Pen(Colors.DarkMagenta);
			}
		}

		/// <summary>
		/// Gets the dark olive green color.
		/// </summary>
		/// <value>The dark olive green color.</value>
		public static Pen DarkOliveGreen
		{
			get
			{
				return new Pen(Colors.DarkOliveGreen);
			}
		}

		/// <summary>
		/// Gets the dark orange color.
		/// </summary>
		/// <value>The dark orange color.</value>
		public static Pen DarkOrange
		{
			get
			{
				return new Pen(Colors.DarkOrange);
			}
		}

		/// <summary>
		/// Gets the dark orchid color.
		/// </summary>
		/// <value>The dark orchid color.</value>
		public static Pen DarkOrchid
		{
			get
			{
				return new Pen(Colors.DarkOrchid);
			}
		}

		/// <summary>
		/// Gets the dark red color.
		/// </summary>
		/// <value>The dark red color.</value>
		public static Pen DarkRed
		{
			get
			{
				return new Pen(Colors.DarkRed);
			}
		}

		/// <summary>
		/// Gets the dark salmon color.
		/// </summary>
		/// <value>The dark salmon color.</value>
		public static Pen DarkSalmon
		{
			get
			{
				return new Pen(Colors.DarkSalmon);
			}
		}

		/// <summary>
		/// Gets the dark sea green color.
		/// </summary>
		/// <value>The dark sea green color.</value>
		public static Pen DarkSeaGreen
		{
			get
			{
				return new Pen(Colors.DarkSeaGreen);
			}
		}

		/// <summary>
		/// Gets the dark slate blue color.
		/// </summary>
		/// <value>The dark slate blue color.</value>
		public static Pen DarkSlateBlue
		{
			get
			{
				return new Pen(Colors.DarkSlateBlue);
			}
		}

		/// <summary>
		/// Gets the dark slate gray color.
		/// </summary>
		/// <value>The dark slate gray color.</value>
		public static Pen DarkSlateGray
		{
			get
			{
				return new Pen(Colors.DarkSlateGray);
			}
		}

		/// <summary>
		/// Gets the dark turquoise color.
		/// </summary>
		/// <value>The dark turquoise color.</value>
		public static Pen DarkTurquoise
		{
			get
			{
				return new Pen(Colors.DarkTurquoise);
			}
		}

		/// <summary>
		/// Gets the dark violet color.
		/// </summary>
		/// <value>The dark violet color.</value>
		public static Pen DarkViolet
		{
			get
			{
				return new Pen(Colors.DarkViolet);
			}
		}

		/// <summary>
		/// Gets the deep pink color.
		/// </summary>
		/// <value>The deep pink color.</value>
		public static Pen DeepPink
		{
			get
			{
				return new Pen(Colors.DeepPink);
			}
		}

		/// <summary>
		/// Gets the deep sky blue color.
		/// </summary>
		/// <value>The deep sky blue color.</value>
		public static Pen DeepSkyBlue
		{
			get
			{
				return new Pen(Colors.DeepSkyBlue);
			}
		}

		/// <summary>
		/// Gets the dim gray color.
		/// </summary>
		/// <value>The dim gray color.</value>
		public static Pen DimGray
		{
			get
			{
				return new Pen(Colors.DimGray);
			}
		}

		/// <summary>
		/// Gets the dodger blue color.
		/// </summary>
		/// <value>The dodger blue color.</value>
		public static Pen DodgerBlue
		{
			get
			{
				return new Pen(Colors.DodgerBlue);
			}
		}

		/// <summary>
		/// Gets the firebrick color.
		/// </summary>
		/// <value>The firebrick color.</value>
		public static Pen Firebrick
		{
			get
			{
				return new Pen(Colors.Firebrick);
			}
		}

		/// <summary>
		/// Gets the floral white color.
		/// </summary>
		/// <value>The floral white color.</value>
		public static Pen FloralWhite
		{
			get
			{
				return new Pen(Colors.FloralWhite);
			}
		}

		/// <summary>
		/// Gets the forest green color.
		/// </summary>
		/// <value>The forest green color.</value>
		public static Pen ForestGreen
		{
			get
			{
				return new Pen(Colors.ForestGreen);
			}
		}

		/// <summary>
		/// Gets the fuchsia color.
		/// </summary>
		/// <value>The fuchsia color.</value>
		public static Pen Fuchsia
		{
			get
			{
				return new Pen(Colors.Fuchsia);
			}
		}

		/// <summary>
		/// Gets the gainsboro color.
		/// </summary>
		/// <value>The gainsboro color.</value>
		public static Pen Gainsboro
		{
			get
			{
				return new Pen(Colors.Gainsboro);
			}
		}

		/// <summary>
		/// Gets the ghost white color.
		/// </summary>
		/// <value>The ghost white color.</value>
		public static Pen GhostWhite
		{
			get
			{
				return new Pen(Colors.GhostWhite);
			}
		}

		/// <summary>
		/// Gets the gold color.
		/// </summary>
		/// <value>The gold color.</value>
		public static Pen Gold
		{
			get
			{
				return new Pen(Colors.Gold);
			}
		}

		/// <summary>
		/// Gets the goldenrod color.
		/// </summary>
		/// <value>The goldenrod color.</value>
		public static Pen Goldenrod
		{
			get
			{
				return new Pen(Colors.Goldenrod);
			}
		}

		/// <summary>
		/// Gets the gray color.
		/// </summary>
		/// <value>The gray color.</value>
		public static Pen Gray
		{
			get
			{
				// This builds a fresh pen with default settings and a solid brush of this color.
				return new Pen(Colors.Gray);
			}
		}

		/// <summary>
		/// Gets the green color.
		/// </summary>
		/// <value>The green color.</value>
		public static Pen Green
		{
			get
			{
				return new Pen(Colors.Green);
			}
		}

		/// <summary>
		/// Gets the green yellow color.
		/// </summary>
		/// <value>The green yellow color.</value>
		public static Pen GreenYellow
		{
			get
			{
				return new Pen(Colors.GreenYellow);
			}
		}

		/// <summary>
		/// Gets the honeydew color.
		/// </summary>
		/// <value>The honeydew color.</value>
		public static Pen Honeydew
		{
			get
			{
				return new Pen(Colors.Honeydew);
			}
		}

		/// <summary>
		/// Gets the hot pink color.
		/// </summary>
		/// <value>The hot pink color.</value>
		public static Pen HotPink
		{
			get
			{
				return new Pen(Colors.HotPink);
			}
		}

		/// <summary>
		/// Gets the indian red color.
		/// </summary>
		/// <value>The indian red color.</value>
		public static Pen IndianRed
		{
			get
			{
				return new Pen(Colors.IndianRed);
			}
		}

		/// <summary>
		/// Gets the indigo color.
		/// </summary>
		/// <value>The indigo color.</value>
		public static Pen Indigo
		{
			get
			{
				return new Pen(Colors.Indigo);
			}
		}

		/// <summary>
		/// Gets the ivory color.
		/// </summary>
		/// <value>The ivory color.</value>
		public static Pen Ivory
		{
			get
			{
				return new Pen(Colors.Ivory);
			}
		}

		/// <summary>
		/// Gets the khaki color.
		/// </summary>
		/// <value>The khaki color.</value>
		public static Pen Khaki
		{
			get
			{
				return new Pen(Colors.Khaki);
			}
		}

		/// <summary>
		/// Gets the lavender color.
		/// </summary>
		/// <value>The lavender color.</value>
		public static Pen Lavender
		{
			get
			{
				return new Pen(Colors.Lavender);
			}
		}

		/// <summary>
		/// Gets the lavender blush color.
		/// </summary>
		/// <value>The lavender blush color.</value>
		public static Pen LavenderBlush
		{
			get
			{
				return new Pen(Colors.LavenderBlush);
			}
		}

		/// <summary>
		/// Gets the lawn green color.
		/// </summary>
		/// <value>The lawn green color.</value>
		public static Pen LawnGreen
		{
			get
			{
				return new Pen(Colors.LawnGreen);
			}
		}

		/// <summary>
		/// Gets the lemon chiffon color.
		/// </summary>
		/// <value>The lemon chiffon color.</value>
		public static Pen LemonChiffon
		{
			get
			{
				return new Pen(Colors.LemonChiffon);
			}
		}

		/// <summary>
		/// Gets the light blue color.
		/// </summary>
		/// <value>The light blue color.</value>
		public static Pen LightBlue
		{
			get
			{
				return new Pen(Colors.LightBlue);
			}
		}

		/// <summary>
		/// Gets the light coral color.
		/// </summary>
		/// <value>The light coral color.</value>
		public static Pen LightCoral
		{
			get
			{
				return new Pen(Colors.LightCoral);
			}
		}

		/// <summary>
		/// Gets the light cyan color.
		/// </summary>
		/// <value>The light cyan color.</value>
		public static Pen LightCyan
		{
			get
			{
				return new Pen(Colors.LightCyan);
			}
		}

		/// <summary>
		/// Gets the light goldenrod yellow color.
		/// </summary>
		/// <value>The light goldenrod yellow color.</value>
		public static Pen LightGoldenrodYellow
		{
			get
			{
				return new Pen(Colors.LightGoldenrodYellow);
			}
		}

		/// <summary>
		/// Gets the light gray color.
		/// </summary>
		/// <value>The light gray color.</value>
		public static Pen LightGray
		{
			get
			{
				return new Pen(Colors.LightGray);
			}
		}

		/// <summary>
		/// Gets the light green color.
		/// </summary>
		/// <value>The light green color.</value>
		public static Pen LightGreen
		{
			get
			{
				return new Pen(Colors.LightGreen);
			}
		}

		/// <summary>
		/// Gets the light pink color.
		/// </summary>
		/// <value>The light pink color.</value>
		public static Pen LightPink
		{
			get
			{
				return new Pen(Colors.LightPink);
			}
		}

		/// <summary>
		/// Gets the light salmon color.
		/// </summary>
		/// <value>The light salmon color.</value>
		public static Pen LightSalmon
		{
			get
			{
				return new Pen(Colors.LightSalmon);
			}
		}

		/// <summary>
		/// Gets the light sea green color.
		/// </summary>
		/// <value>The light sea green color.</value>
		public static Pen LightSeaGreen
		{
			get
			{
				return new Pen(Colors.LightSeaGreen);
			}
		}

		/// <summary>
		/// Gets the light sky blue color.
		/// </summary>
		/// <value>The light sky blue color.</value>
		public static Pen LightSkyBlue
		{
			get
			{
				return new Pen(Colors.LightSkyBlue);
			}
		}

		/// <summary>
		/// Gets the light slate gray color.
		/// </summary>
		/// <value>The light slate gray color.</value>
		public static Pen LightSlateGray
		{
			get
			{
				return new Pen(Colors.LightSlateGray);
			}
		}

		/// <summary>
		/// Gets the light steel blue color.
		/// </summary>
		/// <value>The light steel blue color.</value>
		public static Pen LightSteelBlue
		{
			get
			{
				return new Pen(Colors.LightSteelBlue);
			}
		}

		/// <summary>
		/// Gets the light yellow color.
		/// </summary>
		/// <value>The light yellow color.</value>
		public static Pen LightYellow
		{
			get
			{
				return new Pen(Colors.LightYellow);
			}
		}

		/// <summary>
		/// Gets the lime color.
		/// </summary>
		/// <value>The lime color.</value>
		public static Pen Lime
		{
			get
			{
				return new Pen(Colors.Lime);
			}
		}

		/// <summary>
		/// Gets the lime green color.
		/// </summary>
		/// <value>The lime green color.</value>
		public static Pen LimeGreen
		{
			get
			{
				return new Pen(Colors.LimeGreen);
			}
		}

		/// <summary>
		/// Gets the linen color.
		/// </summary>
		/// <value>The linen color.</value>
		public static Pen Linen
		{
			get
			{
				return new Pen(Colors.Linen);
			}
		}

		/// <summary>
		/// Gets the magenta color.
		/// </summary>
		/// <value>The magenta color.</value>
		public static Pen Magenta
		{
			get
			{
				return new Pen(Colors.Magenta);
			}
		}

		/// <summary>
		/// Gets the maroon color.
		/// </summary>
		/// <value>The maroon color.</value>
		public static Pen Maroon
		{
			get
			{
				return new Pen(Colors.Maroon);
			}
		}

		/// <summary>
		/// Gets the medium aquamarine color.
		/// </summary>
		/// <value>The medium aquamarine color.</value>
		public static Pen MediumAquamarine
		{
			get
			{
				return new Pen(Colors.MediumAquamarine);
			}
		}

		/// <summary>
		/// Gets the medium blue color.
		/// </summary>
		/// <value>The medium blue color.</value>
		public static Pen MediumBlue
		{
			get
			{
				return new Pen(Colors.MediumBlue);
			}
		}

		/// <summary>
		/// Gets the medium orchid color.
		/// </summary>
		/// <value>The medium orchid color.</value>
		public static Pen MediumOrchid
		{
			get
			{
				return new Pen(Colors.MediumOrchid);
			}
		}

		/// <summary>
		/// Gets the medium purple color.
		/// </summary>
		/// <value>The medium purple color.</value>
		public static Pen MediumPurple
		{
			get
			{
				return new Pen(Colors.MediumPurple);
			}
		}

		/// <summary>
		/// Gets the medium sea green color.
		/// </summary>
		/// <value>The medium sea green color.</value>
		public static Pen MediumSeaGreen
		{
			get
			{
				return new Pen(Colors.MediumSeaGreen);
			}
		}

		/// <summary>
		/// Gets the medium slate blue color.
		/// </summary>
		/// <value>The medium slate blue color.</value>
		public static Pen MediumSlateBlue
		{
			get
			{
				return new Pen(Colors.MediumSlateBlue);
			}
		}

		/// <summary>
		/// Gets the medium spring green color.
		/// </summary>
		/// <value>The medium spring green color.</value>
		public static Pen MediumSpringGreen
		{
			get
			{
				return new Pen(Colors.MediumSpringGreen);
			}
		}

		/// <summary>
		/// Gets the medium turquoise color.
		/// </summary>
		/// <value>The medium turquoise color.</value>
		public static Pen MediumTurquoise
		{
			get
			{
				return new Pen(Colors.MediumTurquoise);
			}
		}

		/// <summary>
		/// Gets the medium violet red color.
		/// </summary>
		/// <value>The medium violet red color.</value>
		public static Pen MediumVioletRed
		{
			get
			{
				return new Pen(Colors.MediumVioletRed);
			}
		}

		/// <summary>
		/// Gets the midnight blue color.
		/// </summary>
		/// <value>The midnight blue color.</value>
		public static Pen MidnightBlue
		{
			get
			{
				return new Pen(Colors.MidnightBlue);
			}
		}

		/// <summary>
		/// Gets the mint cream color.
		/// </summary>
		/// <value>The mint cream color.</value>
		public static Pen MintCream
		{
			get
			{
				return new Pen(Colors.MintCream);
			}
		}

		/// <summary>
		/// Gets the misty rose color.
		/// </summary>
		/// <value>The misty rose color.</value>
		public static Pen MistyRose
		{
			get
			{
				return new Pen(Colors.MistyRose);
			}
		}

		/// <summary>
		/// Gets the moccasin color.
		/// </summary>
		/// <value>The moccasin color.</value>
		public static Pen Moccasin
		{
			get
			{
				return new Pen(Colors.Moccasin);
			}
		}

		/// <summary>
		/// Gets the navajo white color.
		/// </summary>
		/// <value>The navajo white color.</value>
		public static Pen NavajoWhite
		{
			get
			{
				return new Pen(Colors.NavajoWhite);
			}
		}

		/// <summary>
		/// Gets the navy color.
		/// </summary>
		/// <value>The navy color.</value>
		public static Pen Navy
		{
			get
			{
				return new Pen(Colors.Navy);
			}
		}

		/// <summary>
		/// Gets the old lace color.
		/// </summary>
		/// <value>The old lace color.</value>
		public static Pen OldLace
		{
			get
			{
				return new Pen(Colors.OldLace);
			}
		}

		/// <summary>
		/// Gets the olive color.
		/// </summary>
		/// <value>The olive color.</value>
		public static Pen Olive
		{
			get
			{
				return new Pen(Colors.Olive);
			}
		}

		/// <summary>
		/// Gets the olive drab color.
		/// </summary>
		/// <value>The olive drab color.</value>
		public static Pen OliveDrab
		{
			get
			{
				return new Pen(Colors.OliveDrab);
			}
		}

		/// <summary>
		/// Gets the orange color.
		/// </summary>
		/// <value>The orange color.</value>
		public static Pen Orange
		{
			get
			{
				return new Pen(Colors.Orange);
			}
		}

		/// <summary>
		/// Gets the orange red color.
		/// </summary>
		/// <value>The orange red color.</value>
		public static Pen OrangeRed
		{
			get
			{
				return new Pen(Colors.OrangeRed);
			}
		}

		/// <summary>
		/// Gets the orchid color.
		/// </summary>
		/// <value>The orchid color.</value>
		public static Pen Orchid
		{
			get
			{
				return new Pen(Colors.Orchid);
			}
		}

		/// <summary>
		/// Gets the pale golden rod color.
		/// </summary>
		/// <value>The pale golden rod color.</value>
		public static Pen PaleGoldenrod
		{
			get
			{
				return new Pen(Colors.PaleGoldenrod);
			}
		}

		/// <summary>
		/// Gets the pale green color.
		/// </summary>
		/// <value>The pale green color.</value>
		public static Pen PaleGreen
		{
			get
			{
				return new Pen(Colors.PaleGreen);
			}
		}

		/// <summary>
		/// Gets the pale turquoise color.
		/// </summary>
		/// <value>The pale turquoise color.</value>
		public static Pen PaleTurquoise
		{
			get
			{
				return new Pen(Colors.PaleTurquoise);
			}
		}

		/// <summary>
		/// Gets the pale violet red color.
		/// </summary>
		/// <value>The pale violet red color.</value>
		public static Pen PaleVioletRed
		{
			get
			{
				return new Pen(Colors.PaleVioletRed);
			}
		}

		/// <summary>
		/// Gets the papaya whip color.
		/// </summary>
		/// <value>The papaya whip color.</value>
		public static Pen PapayaWhip
		{
			get
			{
				return new Pen(Colors.PapayaWhip);
			}
		}

		/// <summary>
		/// Gets the peach puff color.
		/// </summary>
		/// <value>The peach puff color.</value>
		public static Pen PeachPuff
		{
			get
			{
				return new Pen(Colors.PeachPuff);
			}
		}

		/// <summary>
		/// Gets the peru color.
		/// </summary>
		/// <value>The peru color.</value>
		public static Pen Peru
		{
			get
			{
				return new Pen(Colors.Peru);
			}
		}

		/// <summary>
		/// Gets the pink color.
		/// </summary>
		/// <value>The pink color.</value>
		public static Pen Pink
		{
			get
			{
				return new Pen(Colors.Pink);
			}
		}

		/// <summary>
		/// Gets the plum color.
		/// </summary>
		/// <value>The plum color.</value>
		public static Pen Plum
		{
			get
			{
				return new Pen(Colors.Plum);
			}
		}

		/// <summary>
		/// Gets the powder blue color.
		/// </summary>
		/// <value>The powder blue color.</value>
		public static Pen PowderBlue
		{
			get
			{
				return new Pen(Colors.PowderBlue);
			}
		}

		/// <summary>
		/// Gets the purple color.
		/// </summary>
		/// <value>The purple color.</value>
		public static Pen Purple
		{
			get
			{
				return new Pen(Colors.Purple);
			}
		}

		/// <summary>
		/// Gets the red color.
		/// </summary>
		/// <value>The red color.</value>
		public static Pen Red
		{
			get
			{
				return new Pen(Colors.Red);
			}
		}

		/// <summary>
		/// Gets the rosy brown color.
		/// </summary>
		/// <value>The rosy brown color.</value>
		public static Pen RosyBrown
		{
			get
			{
				return new Pen(Colors.RosyBrown);
			}
		}

		/// <summary>
		/// Gets the royal blue color.
		/// </summary>
		/// <value>The royal blue color.</value>
		public static Pen RoyalBlue
		{
			get
			{
				return new Pen(Colors.RoyalBlue);
			}
		}

		/// <summary>
		/// Gets the saddle brown color.
		/// </summary>
		/// <value>The saddle brown color.</value>
		public static Pen SaddleBrown
		{
			get
			{
				return new Pen(Colors.SaddleBrown);
			}
		}

		/// <summary>
		/// Gets the salmon color.
		/// </summary>
		/// <value>The salmon color.</value>
		public static Pen Salmon
		{
			get
			{
				return new Pen(Colors.Salmon);
			}
		}

		/// <summary>
		/// Gets the sandy brown color.
		/// </summary>
		/// <value>The sandy brown color.</value>
		public static Pen SandyBrown
		{
			get
			{
				return new Pen(Colors.SandyBrown);
			}
		}

		/// <summary>
		/// Gets the sea green color.
		/// </summary>
		/// <value>The sea green color.</value>
		public static Pen SeaGreen
		{
			get
			{
				return new Pen(Colors.SeaGreen);
			}
		}

		/// <summary>
		/// Gets the seashell color.
		/// </summary>
		/// <value>The seashell color.</value>
		public static Pen SeaShell
		{
			get
			{
				return new Pen(Colors.SeaShell);
			}
		}

		/// <summary>
		/// Gets the sienna color.
		/// </summary>
		/// <value>The sienna color.</value>
		public static Pen Sienna
		{
			get
			{
				return new Pen(Colors.Sienna);
			}
		}

		/// <summary>
		/// Gets the silver color.
		/// </summary>
		/// <value>The silver color.</value>
		public static Pen Silver
		{
			get
			{
				return new Pen(Colors.Silver);
			}
		}

		/// <summary>
		/// Gets the sky blue color.
		/// </summary>
		/// <value>The sky blue color.</value>
		public static Pen SkyBlue
		{
			get
			{
				return new Pen(Colors.SkyBlue);
			}
		}

		/// <summary>
		/// Gets the slate blue color.
		/// </summary>
		/// <value>The slate blue color.</value>
		public static Pen SlateBlue
		{
			get
			{
				return new Pen(Colors.SlateBlue);
			}
		}

		/// <summary>
		/// Gets the slate gray color.
		/// </summary>
		/// <value>The slate gray color.</value>
		public static Pen SlateGray
		{
			get
			{
				return new Pen(Colors.SlateGray);
			}
		}

		/// <summary>
		/// Gets the snow color.
		/// </summary>
		/// <value>The snow color.</value>
		public static Pen Snow
		{
			get
			{
				return new Pen(Colors.Snow);
			}
		}

		/// <summary>
		/// Gets the spring green color.
		/// </summary>
		/// <value>The spring green color.</value>
		public static Pen SpringGreen
		{
			get
			{
				return new Pen(Colors.SpringGreen);
			}
		}

		/// <summary>
		/// Gets the steel blue color.
		/// </summary>
		/// <value>The steel blue color.</value>
		public static Pen SteelBlue
		{
			get
			{
				return new Pen(Colors.SteelBlue);
			}
		}

		/// <summary>
		/// Gets the tan color.
		/// </summary>
		/// <value>The tan color.</value>
		public static Pen Tan
		{
			get
			{
				return new Pen(Colors.Tan);
			}
		}

		/// <summary>
		/// Gets the teal color.
		/// </summary>
		/// <value>The teal color.</value>
		public static Pen Teal
		{
			get
			{
				return new Pen(Colors.Teal);
			}
		}

		/// <summary>
		/// Gets the thistle color.
		/// </summary>
		/// <value>The thistle color.</value>
		public static Pen Thistle
		{
			get
			{
				return new Pen(Colors.Thistle);
			}
		}

		/// <summary>
		/// Gets the tomato color.
		/// </summary>
		/// <value>The tomato color.</value>
		public static Pen Tomato
		{
			get
			{
				return new Pen(Colors.Tomato);
			}
		}

		/// <summary>
		/// Gets the transparent color.
		/// </summary>
		/// <value>The transparent color.</value>
		public static Pen Transparent
		{
			get
			{
				// The brush of this pen reports BrushType.Transparent, because SolidBrush.Type
				// compares its color with Colors.Transparent.
				return new Pen(Colors.Transparent);
			}
		}

		/// <summary>
		/// Gets the turquoise color.
		/// </summary>
		/// <value>The turquoise color.</value>
		public static Pen Turquoise
		{
			get
			{
				return new Pen(Colors.Turquoise);
			}
		}

		/// <summary>
		/// Gets the violet color.
		/// </summary>
		/// <value>The violet color.</value>
		public static Pen Violet
		{
			get
			{
				return new Pen(Colors.Violet);
			}
		}

		/// <summary>
		/// Gets the wheat color.
		/// </summary>
		/// <value>The wheat color.</value>
		public static Pen Wheat
		{
			get
			{
				return new Pen(Colors.Wheat);
			}
		}

		/// <summary>
		/// Gets the white color.
		/// </summary>
		/// <value>The white color.</value>
		public static Pen White
		{
			get
			{
				// The returned pen is not shared; this property allocates on every read.
				return new Pen(Colors.White);
			}
		}

		/// <summary>
		/// Gets the white smoke color.
		/// </summary>
		/// <value>The white smoke color.</value>
		public static Pen WhiteSmoke
		{
			get
			{
				return new Pen(Colors.WhiteSmoke);
			}
		}

		/// <summary>
		/// Gets the yellow color.
		/// </summary>
		/// <value>The yellow color.</value>
		public static Pen Yellow
		{
			get
			{
				return new Pen(Colors.Yellow);
			}
		}

		/// <summary>
		/// Gets the yellow green color.
		/// </summary>
		/// <value>The yellow green color.</value>
		public static Pen YellowGreen
		{
			get
			{
				return new Pen(Colors.YellowGreen);
			}
		}

		#endregion
	}
}
