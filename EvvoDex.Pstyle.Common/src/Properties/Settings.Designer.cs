namespace EvvoDex.Pstyle.Common.Properties {
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "9.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public Settings() {
        }
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Ordinary")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::EvvoDex.Pstyle.Common.TypeAlignCharacterDirection TypeAlign_CharacterDirection {
            get {
                return ((global::EvvoDex.Pstyle.Common.TypeAlignCharacterDirection)(this["TypeAlign_CharacterDirection"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("None")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::EvvoDex.Pstyle.Common.EffectType Effect_Type {
            get {
                return ((global::EvvoDex.Pstyle.Common.EffectType)(this["Effect_Type"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Arc_01")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::EvvoDex.Pstyle.Common.AlignStyle TypeAlign_Style {
            get {
                return ((global::EvvoDex.Pstyle.Common.AlignStyle)(this["TypeAlign_Style"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-15000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_X_Minimum {
            get {
                return ((double)(this["Parts_X_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("45000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_X_Maximum {
            get {
                return ((double)(this["Parts_X_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("-15000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_Y_Minimum {
            get {
                return ((double)(this["Parts_Y_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("45000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_Y_Maximum {
            get {
                return ((double)(this["Parts_Y_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_Width_Minimum {
            get {
                return ((double)(this["Parts_Width_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_Width_Maximum {
            get {
                return ((double)(this["Parts_Width_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_Height_Minimum {
            get {
                return ((double)(this["Parts_Height_Minimum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20000")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double Parts_Height_Maximum {
            get {
                return ((double)(this["Parts_Height_Maximum"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.27")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public double QR_CellSize_Minimum {
            get {
                return ((double)(this["QR_CellSize_Minimum"]));
            }
        }
    }
}
