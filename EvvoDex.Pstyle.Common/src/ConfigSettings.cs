using System.Drawing.Imaging;

namespace EvvoDex.Pstyle.Common
{
	/// <summary>
	/// Exposes defaults from the application settings; each getter reads the stored setting when
	/// called, so changes to the settings are picked up.
	/// </summary>
	public sealed class ConfigSettings
	{
		/// <summary>
		/// Supplies initial values for TextEffect fields; TransformStyle has no entry here, so it
		/// starts at its enum default.
		/// </summary>
		public struct TextEffect
		{
			public static EffectType DefaultType
			{
				get { return Properties.Settings.Default.Effect_Type; }
			}

			public static AlignStyle DefaultAlignStyle
			{
				get { return Properties.Settings.Default.TypeAlign_Style; }
			}

			public static TypeAlignCharacterDirection DefaultTypalCharDir
			{
				get { return Properties.Settings.Default.TypeAlign_CharacterDirection; }
			}

		}

		/// <summary>
		/// Bounds for shape position and size; the properties only return stored values and do not
		/// check that a minimum stays below its maximum.
		/// </summary>
		public struct Parts
		{
			/// <summary>
			/// Returns minimum of shape left.
			/// </summary>
			public static double MinimumX
			{
				get { return Properties.Settings.Default.Parts_X_Minimum; }
			}

			/// <summary>
			/// Returns maximum of shape left.
			/// </summary>
			public static double MaximumX
			{
				get { return Properties.Settings.Default.Parts_X_Maximum; }
			}

			/// <summary>
			/// Returns minimum of shape top.
			/// </summary>
			public static double MinimumY
			{
				get { return Properties.Settings.Default.Parts_Y_Minimum; }
			}

			/// <summary>
			/// Returns maximum of shape top.
			/// </summary>
			public static double MaximumY
			{
				get { return Properties.Settings.Default.Parts_Y_Maximum; }
			}

			/// <summary>
			/// Returns minimum of shape width.
			/// </summary>
			public static double MinimumWidth
			{
				get { return Properties.Settings.Default.Parts_Width_Minimum; }
			}

			/// <summary>
			/// Returns maximum of shape width.
			/// </summary>
			public static double MaximumWidth
			{
				get { return Properties.Settings.Default.Parts_Width_Maximum; }
			}

			/// <summary>
			/// Returns minimum of shape height.
			/// </summary>
			public static double MinimumHeight
			{
				get { return Properties.Settings.Default.Parts_Height_Minimum; }
			}

			/// <summary>
			/// Returns maximum of shape height.
			/// </summary>
			public static double MaximumHeight
			{
				get { return Properties.Settings.Default.Parts_Height_Maximum; }
			}

			/// <summary>
			/// The minimum of QR cell size.
			/// </summary>
			public static double MinimumQrCellSize
			{
				// Only a lower bound for the QR cell size is provided.
				get { return Properties.Settings.Default.QR_CellSize_Minimum; }
			}
		}
	}
}
