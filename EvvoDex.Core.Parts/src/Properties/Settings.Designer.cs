namespace EvvoDex.Core.Parts.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Figures_Rectangle_Radius {
            get {
                return ((double)(this["Figures_Rectangle_Radius"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Polygon")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::EvvoDex.Core.Parts.Figures.PolygonShape Figures_Polygon_Shape {
            get {
                return ((global::EvvoDex.Core.Parts.Figures.PolygonShape)(this["Figures_Polygon_Shape"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("60")]
        public int Figures_Polygon_Corner_Maximum {
            get {
                return ((int)(this["Figures_Polygon_Corner_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public int Figures_Polygon_Corner {
            get {
                return ((int)(this["Figures_Polygon_Corner"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("38")]
        public double Figures_Polygon_Ratio {
            get {
                return ((double)(this["Figures_Polygon_Ratio"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arc")]
        public global::EvvoDex.Core.Parts.Figures.ArcShape Figures_Arc_Shape {
            get {
                return ((global::EvvoDex.Core.Parts.Figures.ArcShape)(this["Figures_Arc_Shape"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Figures_Arc_StartAngle {
            get {
                return ((double)(this["Figures_Arc_StartAngle"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Figures_Arc_EndAngle {
            get {
                return ((double)(this["Figures_Arc_EndAngle"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool Figures_Arc_IsClockwise {
            get {
                return ((bool)(this["Figures_Arc_IsClockwise"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Figures_PolyLine_Closed {
            get {
                return ((bool)(this["Figures_PolyLine_Closed"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public bool Figures_PolyBezier_Closed {
            get {
                return ((bool)(this["Figures_PolyBezier_Closed"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("3")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public int Figures_Polygon_Corner_Minimum {
            get {
                return ((int)(this["Figures_Polygon_Corner_Minimum"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Figures_Rectangle_Radius_Minimum {
            get {
                return ((double)(this["Figures_Rectangle_Radius_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Figures_Rectangle_Radius_Maximum {
            get {
                return ((double)(this["Figures_Rectangle_Radius_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double Figures_Polygon_Ratio_Minimum {
            get {
                return ((double)(this["Figures_Polygon_Ratio_Minimum"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        public double Figures_Polygon_Ratio_Maximum {
            get {
                return ((double)(this["Figures_Polygon_Ratio_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Black")]
        public global::EvvoDex.Core.Common.Color Figures_Figure_Stroke_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Figures_Figure_Stroke_Color"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        public global::EvvoDex.Core.Common.Color Figures_Figure_Fill_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Figures_Figure_Fill_Color"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        public global::EvvoDex.Core.Common.Color Group_GroupBase_Fill_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Group_GroupBase_Fill_Color"]));
            }
        }
        
        [global::System.Configuration.DefaultSettingValueAttribute("Transparent")]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::EvvoDex.Core.Common.Color Group_GroupBase_Stroke_Color {
            get {
                return ((global::EvvoDex.Core.Common.Color)(this["Group_GroupBase_Stroke_Color"]));
            }
        }
    }
}
