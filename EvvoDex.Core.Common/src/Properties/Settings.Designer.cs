namespace EvvoDex.Core.Common.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Millimeter")]
        public global::EvvoDex.Core.Common.UnitType Drawing_Output_Unit {
            get {
                return ((global::EvvoDex.Core.Common.UnitType)(this["Drawing_Output_Unit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Millimeter")]
        public global::EvvoDex.Core.Common.UnitType Pen_Width_Unit {
            get {
                return ((global::EvvoDex.Core.Common.UnitType)(this["Pen_Width_Unit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public double Pen_Width {
            get {
                return ((double)(this["Pen_Width"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Pen_Width_Minimum {
            get {
                return ((double)(this["Pen_Width_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double Pen_Width_Maximum {
            get {
                return ((double)(this["Pen_Width_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Solid")]
        public global::EvvoDex.Core.Common.DashStyle Pen_DashStyle {
            get {
                return ((global::EvvoDex.Core.Common.DashStyle)(this["Pen_DashStyle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Flat")]
        public global::EvvoDex.Core.Common.LineCap Pen_StartCap {
            get {
                return ((global::EvvoDex.Core.Common.LineCap)(this["Pen_StartCap"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Flat")]
        public global::EvvoDex.Core.Common.LineCap Pen_EndCap {
            get {
                return ((global::EvvoDex.Core.Common.LineCap)(this["Pen_EndCap"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Flat")]
        public global::EvvoDex.Core.Common.LineCap Pen_DashCap {
            get {
                return ((global::EvvoDex.Core.Common.LineCap)(this["Pen_DashCap"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Miter")]
        public global::EvvoDex.Core.Common.LineJoin Pen_LineJoin {
            get {
                return ((global::EvvoDex.Core.Common.LineJoin)(this["Pen_LineJoin"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double Pen_MiterLimit {
            get {
                return ((double)(this["Pen_MiterLimit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double Pen_MiterLimit_Minimum {
            get {
                return ((double)(this["Pen_MiterLimit_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double Pen_MiterLimit_Maximum {
            get {
                return ((double)(this["Pen_MiterLimit_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color Pen_Brush_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Pen_Brush_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::EvvoDex.Core.Common.Color SolidBrush_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["SolidBrush_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Horizontal")]
        public global::EvvoDex.Core.Common.HatchBrushStyle HatchBrush_Style {
            get {
                return ((global::EvvoDex.Core.Common.HatchBrushStyle)(this["HatchBrush_Style"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color HatchBrush_ForegroundColor {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["HatchBrush_ForegroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::EvvoDex.Core.Common.Color HatchBrush_BackgroundColor {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["HatchBrush_BackgroundColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Fill")]
        public global::EvvoDex.Core.Common.ImageStretch ImageBrush_Stretch {
            get {
                return ((global::EvvoDex.Core.Common.ImageStretch)(this["ImageBrush_Stretch"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Center")]
        public global::EvvoDex.Core.Common.ImageAlignmentX ImageBrush_AlignmentX {
            get {
                return ((global::EvvoDex.Core.Common.ImageAlignmentX)(this["ImageBrush_AlignmentX"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Center")]
        public global::EvvoDex.Core.Common.ImageAlignmentY ImageBrush_AlignmentY {
            get {
                return ((global::EvvoDex.Core.Common.ImageAlignmentY)(this["ImageBrush_AlignmentY"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::EvvoDex.Core.Common.TileMode ImageBrush_TileMode {
            get {
                return ((global::EvvoDex.Core.Common.TileMode)(this["ImageBrush_TileMode"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ImageBrush_TileCount {
            get {
                return ((int)(this["ImageBrush_TileCount"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public int ImageBrush_TileCount_Minimum {
            get {
                return ((int)(this["ImageBrush_TileCount_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public int ImageBrush_TileCount_Maximum {
            get {
                return ((int)(this["ImageBrush_TileCount_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Line")]
        public global::EvvoDex.Core.Common.GradientBrushStyle GradientBrush_Style {
            get {
                return ((global::EvvoDex.Core.Common.GradientBrushStyle)(this["GradientBrush_Style"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("White")]
        public global::EvvoDex.Core.Common.Color GradientBrush_StartColor {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["GradientBrush_StartColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color GradientBrush_EndColor {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["GradientBrush_EndColor"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double GradientBrush_Offset_X {
            get {
                return ((double)(this["GradientBrush_Offset_X"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double GradientBrush_Offset_Y {
            get {
                return ((double)(this["GradientBrush_Offset_Y"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-100")]
        public double GradientBrush_Offset_Minimum {
            get {
                return ((double)(this["GradientBrush_Offset_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double GradientBrush_Offset_Maximum {
            get {
                return ((double)(this["GradientBrush_Offset_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double GradientBrush_Angle {
            get {
                return ((double)(this["GradientBrush_Angle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double GradientColor_Offset {
            get {
                return ((double)(this["GradientColor_Offset"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double GradientColor_Offset_Minimum {
            get {
                return ((double)(this["GradientColor_Offset_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double GradientColor_Offset_Maximum {
            get {
                return ((double)(this["GradientColor_Offset_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Transform_SkewAngle {
            get {
                return ((double)(this["Transform_SkewAngle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-89")]
        public double Transform_SkewAngle_Minimum {
            get {
                return ((double)(this["Transform_SkewAngle_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("89")]
        public double Transform_SkewAngle_Maximum {
            get {
                return ((double)(this["Transform_SkewAngle_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Horizontal")]
        public global::EvvoDex.Core.Common.TextDirection TextFrame_Direction {
            get {
                return ((global::EvvoDex.Core.Common.TextDirection)(this["TextFrame_Direction"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Left")]
        public global::EvvoDex.Core.Common.TextAlignment TextFrame_TextAlignment {
            get {
                return ((global::EvvoDex.Core.Common.TextAlignment)(this["TextFrame_TextAlignment"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Top")]
        public global::EvvoDex.Core.Common.LineAlignment TextFrame_LineAlignment {
            get {
                return ((global::EvvoDex.Core.Common.LineAlignment)(this["TextFrame_LineAlignment"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("NoWrap")]
        public global::EvvoDex.Core.Common.TextWrapping TextFrame_Wrapping {
            get {
                return ((global::EvvoDex.Core.Common.TextWrapping)(this["TextFrame_Wrapping"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Millimeter")]
        public global::EvvoDex.Core.Common.UnitType TextFrame_Space_Unit {
            get {
                return ((global::EvvoDex.Core.Common.UnitType)(this["TextFrame_Space_Unit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double TextFrame_CharacterSpacing {
            get {
                return ((double)(this["TextFrame_CharacterSpacing"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-100")]
        public double TextFrame_CharacterSpacing_Minimum {
            get {
                return ((double)(this["TextFrame_CharacterSpacing_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double TextFrame_CharacterSpacing_Maximum {
            get {
                return ((double)(this["TextFrame_CharacterSpacing_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double TextFrame_LineSpacing {
            get {
                return ((double)(this["TextFrame_LineSpacing"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-100")]
        public double TextFrame_LineSpacing_Minimum {
            get {
                return ((double)(this["TextFrame_LineSpacing_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double TextFrame_LineSpacing_Maximum {
            get {
                return ((double)(this["TextFrame_LineSpacing_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color TextFrame_Stroke_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["TextFrame_Stroke_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        public global::EvvoDex.Core.Common.Color TextFrame_Fill_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["TextFrame_Fill_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IPAGothic")]
        public string TextFont_Name {
            get {
                return ((string)(this["TextFont_Name"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Millimeter")]
        public global::EvvoDex.Core.Common.UnitType TextFont_Size_Unit {
            get {
                return ((global::EvvoDex.Core.Common.UnitType)(this["TextFont_Size_Unit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double TextFont_Size {
            get {
                return ((double)(this["TextFont_Size"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double TextFont_Size_Minimum {
            get {
                return ((double)(this["TextFont_Size_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public double TextFont_Size_Maximum {
            get {
                return ((double)(this["TextFont_Size_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Regular")]
        public global::EvvoDex.Core.Common.FontStyle TextFont_Style {
            get {
                return ((global::EvvoDex.Core.Common.FontStyle)(this["TextFont_Style"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double TextFont_Stretch {
            get {
                return ((double)(this["TextFont_Stretch"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10")]
        public double TextFont_Stretch_Minimum {
            get {
                return ((double)(this["TextFont_Stretch_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public double TextFont_Stretch_Maximum {
            get {
                return ((double)(this["TextFont_Stretch_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        public global::EvvoDex.Core.Common.Color TextFont_Stroke_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["TextFont_Stroke_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color TextFont_Fill_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["TextFont_Fill_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        public global::EvvoDex.Core.Common.TextShadowType TextShadow_Type {
            get {
                return ((global::EvvoDex.Core.Common.TextShadowType)(this["TextShadow_Type"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Millimeter")]
        public global::EvvoDex.Core.Common.UnitType TextShadow_Offset_Unit {
            get {
                return ((global::EvvoDex.Core.Common.UnitType)(this["TextShadow_Offset_Unit"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double TextShadow_Offset_X {
            get {
                return ((double)(this["TextShadow_Offset_X"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public double TextShadow_Offset_Y {
            get {
                return ((double)(this["TextShadow_Offset_Y"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-100")]
        public double TextShadow_Offset_Minimum {
            get {
                return ((double)(this["TextShadow_Offset_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double TextShadow_Offset_Maximum {
            get {
                return ((double)(this["TextShadow_Offset_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double TextShadow_SkewAngle {
            get {
                return ((double)(this["TextShadow_SkewAngle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-89")]
        public double TextShadow_SkewAngle_Minimum {
            get {
                return ((double)(this["TextShadow_SkewAngle_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("89")]
        public double TextShadow_SkewAngle_Maximum {
            get {
                return ((double)(this["TextShadow_SkewAngle_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::EvvoDex.Core.Common.Color TextShadow_Stroke_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["TextShadow_Stroke_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gray")]
        public global::EvvoDex.Core.Common.Color TextShadow_Fill_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["TextShadow_Fill_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        public global::EvvoDex.Core.Common.Color ImageAttributes_Stroke_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["ImageAttributes_Stroke_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double TransparentColor_Ratio_Minimum {
            get {
                return ((double)(this["TransparentColor_Ratio_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public double TransparentColor_Ratio_Maximum {
            get {
                return ((double)(this["TransparentColor_Ratio_Maximum"]));
            }
        }
    }
}
