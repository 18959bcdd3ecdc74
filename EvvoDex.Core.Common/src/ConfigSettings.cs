/*
 * Exposes application defaults and allowed ranges for drawing objects as static read-only
 * properties grouped in nested structs, so a caller writes a path such as
 * ConfigSettings.Pen.DefaultWidth. Apart from DecimalDigits, every getter reads
 * Properties.Settings.Default on each call and caches nothing, so it returns whatever the settings
 * hold at that moment. Getters that return a Pen or Brush build a new object from a configured
 * color on every call, so each caller gets a separate object. The Drawing base class reads
 * Drawing.OutputUnit when one of its instances is constructed.
 */
using System;
using EvvoDex.Core.Common.Properties;

namespace EvvoDex.Core.Common
{
    public sealed class ConfigSettings
    {
        /// <summary>
        /// MathLib.Ceiling の小数点以下の桁数
        /// </summary>
        public static int DecimalDigits { get { return 3; } }

        #region Drawing context properties

        /// <summary>
        /// Read by the Drawing base class in its _outputUnit field initializer, so the value
        /// applies to each Drawing when it is created and not afterwards.
        /// </summary>
        public struct Drawing
        {
            public static UnitType OutputUnit { get { return Core.Common.Properties.Settings.Default.Drawing_Output_Unit; } }
        }

        #endregion

        #region Pen properties

        /// <summary>
        /// The nested struct names match the drawing types they configure, and inside
        /// ConfigSettings a bare Pen or SolidBrush binds to the nested struct; that is why the
        /// getters below spell out EvvoDex.Core.Common.Pen and EvvoDex.Core.Common.SolidBrush to
        /// construct the real classes.
        /// </summary>
        public struct Pen
        {
            public static UnitType DefaultUnit { get { return Core.Common.Properties.Settings.Default.Pen_Width_Unit; } }
            public static double DefaultWidth { get { return Core.Common.Properties.Settings.Default.Pen_Width; } }
            /// <summary>
            /// Minimum and maximum pairs here and in the groups below only report limits from
            /// settings; nothing in this class clamps a default into its range or checks that a
            /// minimum is not above its maximum.
            /// </summary>
            public static double MinimumWidth { get { return Core.Common.Properties.Settings.Default.Pen_Width_Minimum; } }
            public static double MaximumWidth { get { return Core.Common.Properties.Settings.Default.Pen_Width_Maximum; } }
			public static DashStyle DefaultDashStyle { get { return Core.Common.Properties.Settings.Default.Pen_DashStyle; } }
			public static LineCap DefaultStartCap { get { return Core.Common.Properties.Settings.Default.Pen_StartCap; } }
			public static LineCap DefaultEndCap { get { return Core.Common.Properties.Settings.Default.Pen_EndCap; } }
			public static LineCap DefaultDashCap { get { return Core.Common.Properties.Settings.Default.Pen_DashCap; } }
            public static LineJoin DefaultLineJoin { get { return Core.Common.Properties.Settings.Default.Pen_LineJoin; } }
            public static double DefaultMiterLimit { get { return Core.Common.Properties.Settings.Default.Pen_MiterLimit; } }
            public static double MinimumMiterLimit { get { return Core.Common.Properties.Settings.Default.Pen_MiterLimit_Minimum; } }
            public static double MaximumMiterLimit { get { return Core.Common.Properties.Settings.Default.Pen_MiterLimit_Maximum; } }
			/// <summary>
			/// The unqualified Brush return type resolves to the drawing Brush class because no
			/// nested struct is named Brush; a new SolidBrush is built from Pen_Brush_Color on
			/// every read, so two reads never share an object.
			/// </summary>
			public static Brush DefaultBrush { get { return new EvvoDex.Core.Common.SolidBrush(Core.Common.Properties.Settings.Default.Pen_Brush_Color); } }
		}

        #endregion

		#region SolidBrush properties

		/// <summary>
		/// This color is separate from the Pen_Brush_Color and the text groups' fill colors, each
		/// read from its own setting, so changing this one leaves those defaults unchanged.
		/// </summary>
		public struct SolidBrush
		{
			public static Color DefaultColor { get { return Core.Common.Properties.Settings.Default.SolidBrush_Color; } }
		}

		#endregion

		#region HatchBrush properties

		/// <summary>
		/// This group, ImageBrush and GradientBrush carry the same names as the three brush kinds
		/// that Brush.Type recognizes, and each keeps its own independent settings.
		/// </summary>
		public struct HatchBrush
        {
			public static HatchBrushStyle DefaultStyle { get { return Core.Common.Properties.Settings.Default.HatchBrush_Style; } }
			public static Color DefaultForegroundColor { get { return Core.Common.Properties.Settings.Default.HatchBrush_ForegroundColor; } }
			public static Color DefaultBackgroundColor { get { return Core.Common.Properties.Settings.Default.HatchBrush_BackgroundColor; } }
        }

        #endregion

        #region ImageBrush properties

        public struct ImageBrush
        {
            public static ImageStretch		DefaultStretch		{ get { return Core.Common.Properties.Settings.Default.ImageBrush_Stretch; } }
			public static ImageAlignmentX	DefaultAlignmentX	{ get { return Core.Common.Properties.Settings.Default.ImageBrush_AlignmentX; } }
			public static ImageAlignmentY	DefaultAlignmentY	{ get { return Core.Common.Properties.Settings.Default.ImageBrush_AlignmentY; } }
			public static TileMode			DefaultTileMode		{ get { return Core.Common.Properties.Settings.Default.ImageBrush_TileMode; } }
            /// <summary>
            /// The tile count is an integer, unlike the double-valued ranges elsewhere, and its
            /// minimum and maximum come from two separate settings.
            /// </summary>
            public static int				DefaultTileCount	{ get { return Core.Common.Properties.Settings.Default.ImageBrush_TileCount; } }
            public static int				MinimumTileCount	{ get { return Core.Common.Properties.Settings.Default.ImageBrush_TileCount_Minimum; } }
            public static int				MaximumTileCount	{ get { return Core.Common.Properties.Settings.Default.ImageBrush_TileCount_Maximum; } }
        }

        #endregion

        #region GradientBrush properties

        public struct GradientBrush
        {
			public static GradientBrushStyle	DefaultStyle		{ get { return Core.Common.Properties.Settings.Default.GradientBrush_Style; } }
			public static Color					DefaultStartColor	{ get { return Core.Common.Properties.Settings.Default.GradientBrush_StartColor; } }
			public static Color					DefaultEndColor		{ get { return Core.Common.Properties.Settings.Default.GradientBrush_EndColor; } }
			/// <summary>
			/// X and Y offsets have separate defaults but share one range, MinimumOffset to
			/// MaximumOffset, which is kept apart from GradientColor's own offset range, so the two
			/// ranges can differ.
			/// </summary>
			public static double				DefaultOffsetX		{ get { return Core.Common.Properties.Settings.Default.GradientBrush_Offset_X; } }
            public static double				DefaultOffsetY		{ get { return Core.Common.Properties.Settings.Default.GradientBrush_Offset_Y; } }
            public static double				MinimumOffset		{ get { return Core.Common.Properties.Settings.Default.GradientBrush_Offset_Minimum; } }
            public static double				MaximumOffset		{ get { return Core.Common.Properties.Settings.Default.GradientBrush_Offset_Maximum; } }
			/// <summary>
			/// The angle has a default but no range settings, unlike the offsets.
			/// </summary>
			public static double				DefaultAngle		{ get { return Core.Common.Properties.Settings.Default.GradientBrush_Angle; } }
		}

		#endregion

		#region GradientColor properties

		/// <summary>
		/// Offset default and bounds here come from GradientColor settings only; changing
		/// GradientBrush offset limits does not affect them.
		/// </summary>
		public struct GradientColor
		{
            public static double DefaultOffset { get { return Core.Common.Properties.Settings.Default.GradientColor_Offset; } }
			public static double MinimumOffset { get { return Core.Common.Properties.Settings.Default.GradientColor_Offset_Minimum; } }
			public static double MaximumOffset { get { return Core.Common.Properties.Settings.Default.GradientColor_Offset_Maximum; } }
		}

		#endregion

		#region Transform properties

		/// <summary>
		/// Only the skew angle is configured; TextShadow keeps its own skew default and range in
		/// separate settings, so changing one does not affect the other.
		/// </summary>
		public struct Transform
		{
            public static double DefaultSkewAngle { get { return Core.Common.Properties.Settings.Default.Transform_SkewAngle; } }
            public static double MinimumSkewAngle { get { return Core.Common.Properties.Settings.Default.Transform_SkewAngle_Minimum; } }
            public static double MaximumSkewAngle { get { return Core.Common.Properties.Settings.Default.Transform_SkewAngle_Maximum; } }
        }

        #endregion

        #region TextFrame properties

        /// <summary>
        /// Character spacing and line spacing each have a default and a range, and the stroke and
        /// fill colors are separate settings from those of TextFont and TextShadow.
        /// </summary>
        public struct TextFrame
        {
            public static TextDirection DefaultDirection { get { return Core.Common.Properties.Settings.Default.TextFrame_Direction; } }
			public static TextAlignment DefaultTextAlignment { get { return Core.Common.Properties.Settings.Default.TextFrame_TextAlignment;	} }
			public static LineAlignment DefaultLineAlignment { get { return Core.Common.Properties.Settings.Default.TextFrame_LineAlignment;	} }
			public static TextWrapping  DefaultWrapping		 { get { return Core.Common.Properties.Settings.Default.TextFrame_Wrapping;			} }
			public static UnitType		DefaultSpaceUnit	 { get { return Core.Common.Properties.Settings.Default.TextFrame_Space_Unit;		} }
            public static double        DefaultCharacterSpacing { get { return Core.Common.Properties.Settings.Default.TextFrame_CharacterSpacing; } }
            public static double        MinimumCharacterSpacing { get { return Core.Common.Properties.Settings.Default.TextFrame_CharacterSpacing_Minimum; } }
            public static double        MaximumCharacterSpacing { get { return Core.Common.Properties.Settings.Default.TextFrame_CharacterSpacing_Maximum; } }
			public static double		DefaultLineSpacing   { get { return Core.Common.Properties.Settings.Default.TextFrame_LineSpacing;			} }
			public static double		MinimumLineSpacing   { get { return Core.Common.Properties.Settings.Default.TextFrame_LineSpacing_Minimum;   } }
			public static double		MaximumLineSpacing   { get { return Core.Common.Properties.Settings.Default.TextFrame_LineSpacing_Maximum;   } }
            /// <summary>
            /// Only the stroke color is taken from this group; everything else about the new pen is
            /// left to the Pen(Color) constructor, and each read returns a fresh pen.
            /// </summary>
            public static EvvoDex.Core.Common.Pen DefaultPen { get { return new EvvoDex.Core.Common.Pen(Core.Common.Properties.Settings.Default.TextFrame_Stroke_Color); } }
            public static Brush DefaultBrush { get { return new EvvoDex.Core.Common.SolidBrush(Core.Common.Properties.Settings.Default.TextFrame_Fill_Color); } }
		}

        #endregion

        #region TextFont properties

        public struct TextFont
        {
			/// <summary>
			/// A plain string setting; nothing here checks the name against installed fonts.
			/// </summary>
			public static String        DefaultName		{ get { return Core.Common.Properties.Settings.Default.TextFont_Name;				} }
			public static UnitType      DefaultUnit		{ get { return Core.Common.Properties.Settings.Default.TextFont_Size_Unit;			} }
            public static double        DefaultSize     { get { return Core.Common.Properties.Settings.Default.TextFont_Size;				} }
            /// <summary>
            /// Size and stretch each have their own minimum and maximum settings, read
            /// independently.
            /// </summary>
            public static double        MinimumSize     { get { return Core.Common.Properties.Settings.Default.TextFont_Size_Minimum;		} }
            public static double        MaximumSize     { get { return Core.Common.Properties.Settings.Default.TextFont_Size_Maximum;		} }
			public static FontStyle     DefaultStyle	{ get { return Core.Common.Properties.Settings.Default.TextFont_Style;				} }
			public static double        DefaultStretch  { get { return Core.Common.Properties.Settings.Default.TextFont_Stretch;			} }
			public static double        MinimumStretch  { get { return Core.Common.Properties.Settings.Default.TextFont_Stretch_Minimum;	} }
			public static double        MaximumStretch  { get { return Core.Common.Properties.Settings.Default.TextFont_Stretch_Maximum;	} }
            public static EvvoDex.Core.Common.Pen DefaultPen { get { return new EvvoDex.Core.Common.Pen(Core.Common.Properties.Settings.Default.TextFont_Stroke_Color); } }
            public static Brush DefaultBrush { get { return new EvvoDex.Core.Common.SolidBrush(Core.Common.Properties.Settings.Default.TextFont_Fill_Color); } }
		}

        #endregion

        #region TextShadow properties

        /// <summary>
        /// As in GradientBrush, offset X and Y share one range, and the skew angle range here is
        /// separate from the one in Transform.
        /// </summary>
        public struct TextShadow
        {
			public static TextShadowType	DefaultType			{ get { return Core.Common.Properties.Settings.Default.TextShadow_Type;					} }
			public static UnitType			DefaultOffsetUnit	{ get { return Core.Common.Properties.Settings.Default.TextShadow_Offset_Unit;			} }
			public static double			DefaultOffsetX		{ get { return Core.Common.Properties.Settings.Default.TextShadow_Offset_X;				} }
			public static double			DefaultOffsetY		{ get { return Core.Common.Properties.Settings.Default.TextShadow_Offset_Y;				} }
            public static double			MinimumOffset		{ get { return Core.Common.Properties.Settings.Default.TextShadow_Offset_Minimum;		} }
            public static double			MaximumOffset		{ get { return Core.Common.Properties.Settings.Default.TextShadow_Offset_Maximum;		} }
			public static double			DefaultSkewAngle	{ get { return Core.Common.Properties.Settings.Default.TextShadow_SkewAngle;			} }
            public static double			MinimumSkewAngle	{ get { return Core.Common.Properties.Settings.Default.TextShadow_SkewAngle_Minimum;	} }
            public static double			MaximumSkewAngle	{ get { return Core.Common.Properties.Settings.Default.TextShadow_SkewAngle_Maximum;	} }
            /// <summary>
            /// Each read builds a fresh pen and brush from this group's colors, as in the text
            /// frame and font groups.
            /// </summary>
            public static EvvoDex.Core.Common.Pen DefaultPen { get { return new EvvoDex.Core.Common.Pen(Core.Common.Properties.Settings.Default.TextShadow_Stroke_Color); } }
            public static Brush DefaultBrush { get { return new EvvoDex.Core.Common.SolidBrush(Core.Common.Properties.Settings.Default.TextShadow_Fill_Color); } }
		}

		#endregion

		#region ImageAttributes properties

		public struct ImageAttributes
		{
            /// <summary>
            /// Only a stroke color is configured for image attributes, and the pen is new on each
            /// read.
            /// </summary>
            public static EvvoDex.Core.Common.Pen DefaultPen { get { return new EvvoDex.Core.Common.Pen(Core.Common.Properties.Settings.Default.ImageAttributes_Stroke_Color); } }
        }

        #endregion

		#region ImageAdjustment properties

        /// <summary>
        /// Only ratio bounds exist, with no default ratio setting, so a starting ratio has to come
        /// from elsewhere.
        /// </summary>
        public struct TransparentColor
        {
			public static double	MinimumRatio	{ get { return Core.Common.Properties.Settings.Default.TransparentColor_Ratio_Minimum; } }
			public static double	MaximumRatio	{ get { return Core.Common.Properties.Settings.Default.TransparentColor_Ratio_Maximum; } }
		}

		#endregion
	}
}
