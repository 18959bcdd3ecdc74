/*
 * Central access to the configured defaults for parts and figures. Each static getter reads
 * Properties.Settings.Default every time it is called, so a changed setting shows up in the next
 * read. The pen and brush getters build a new object on each call, so every caller gets its own
 * instance. The nested structs act only as named scopes, for example
 * ConfigSettings.Figures.Arc.DefaultShape.
 */
using EvvoDex.Core.Parts.Figures;

namespace EvvoDex.Core.Parts
{
    /// <summary>
    /// Only the nested structs carry members, and all of those are static, so an instance of this
    /// class holds nothing.
    /// </summary>
    public sealed class ConfigSettings
    {
        public ConfigSettings()
        {
        }

        /// <summary>
        /// None of the nested structs holds instance data; they only group static getters under a
        /// path.
        /// </summary>
        public struct Group
        {
           public struct GroupBase
           {
               /// <summary>
               /// A new Pen is built on each read from the configured stroke colour for groups.
               /// </summary>
               public static Common.Pen DefaultPen
               {
                   get
                   {
                       return new Common.Pen(Properties.Settings.Default.Group_GroupBase_Stroke_Color);
                   }
               }

               public static Common.Brush DefaultBrush
               {
                   get
                   {
                       return new Common.SolidBrush(Properties.Settings.Default.Group_GroupBase_Fill_Color);
                   }
               }
           }
        }

        public struct Figures
        {
            public struct Figure
            {
                /// <summary>
                /// A new Pen is built on each read, so every Figure field initializer gets its own
                /// pen, and subscribing to its events never ties two figures together.
                /// </summary>
                public static Common.Pen DefaultPen
                {
                    get
                    {
                        return new Common.Pen(Properties.Settings.Default.Figures_Figure_Stroke_Color);
                    }
                }

                /// <summary>
                /// Like DefaultPen, this creates a fresh SolidBrush on each read from the
                /// configured fill colour.
                /// </summary>
                public static Common.Brush DefaultBrush
                {
                    get
                    {
                        return new Common.SolidBrush(Properties.Settings.Default.Figures_Figure_Fill_Color);
                    }
                }
            }

            /// <summary>
            /// The default, minimum and maximum radius are separate settings, and nothing here
            /// checks that the default lies between them.
            /// </summary>
            public struct Rectangle
            {
                public static double DefaultRadius
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Rectangle_Radius;
                    }
                }

                public static double MinimumRadius
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Rectangle_Radius_Minimum;
                    }
                }

                public static double MaximumRadius
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Rectangle_Radius_Maximum;
                    }
                }
            }

            public struct Polygon
            {
                /// <summary>
                /// The stored setting is returned directly as a PolygonShape value, with no
                /// conversion or check.
                /// </summary>
                public static PolygonShape DefaultShape
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Polygon_Shape;
                    }
                }

                public static int DefaultCorner
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Polygon_Corner;
                    }
                }

                /// <summary>
                /// The minimum and maximum corner counts are plain settings, and no ordering
                /// between them or the default is enforced here.
                /// </summary>
                public static int MinimumCorner
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Polygon_Corner_Minimum;
                    }
                }

                public static int MaximumCorner
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Polygon_Corner_Maximum;
                    }
                }

                public static double DefaultRatio
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Polygon_Ratio;
                    }
                }

                /// <summary>
                /// The ratio limits are read as given; no ordering against DefaultRatio is checked.
                /// </summary>
                public static double MinimumRatio
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Polygon_Ratio_Minimum;
                    }
                }

                public static double MaximumRatio
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Polygon_Ratio_Maximum;
                    }
                }
            }

            /// <summary>
            /// These four values seed Arc's fields directly, so the default angles skip the
            /// normalization the Arc angle setters apply.
            /// </summary>
            public struct Arc
            {
                public static ArcShape DefaultShape
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Arc_Shape;
                    }
                }

                public static double DefaultStartAngle
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Arc_StartAngle;
                    }
                }

                public static double DefaultEndAngle
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Arc_EndAngle;
                    }
                }

                public static bool DefaultIsClockwise
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_Arc_IsClockwise;
                    }
                }
            }

            public struct PolyLine
            {
                /// <summary>
                /// This sets the default closed flag for polylines only; bezier curves have their
                /// own setting below.
                /// </summary>
                public static bool DefaultClosed
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_PolyLine_Closed;
                    }
                }
            }

            public struct PolyBezier
            {
                public static bool DefaultClosed
                {
                    get
                    {
                        return Properties.Settings.Default.Figures_PolyBezier_Closed;
                    }
                }
            }
        }
    }
}
