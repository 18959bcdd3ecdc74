/*
 * Holds a serializable set of image adjustment settings: a transparency flag, a list of
 * transparent colours, brightness, contrast, gamma, monotone type and colour, and monochrome mode
 * with its threshold. The bounded setters check their range, and every setter except
 * TransparentColors also skips the update when the value is unchanged. A real change is wrapped in
 * BeginUpdate and EndUpdate(true). The copy constructor, the serialization constructor and Reset
 * run their assignments inside one outer BeginUpdate/EndUpdate pair, mostly through the setters.
 * Serialization writes a version entry first, and reading restores fields only when that version
 * is at least 1.1.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
	#region ImageAdjustment

	/// <summary>
	/// Image adjustment settings
	/// </summary>
	[Serializable]
	public class ImageAdjustment : ObjectBase
	{
		#region Constants

		/// <summary>
		/// Monochrome convert settings
		/// </summary>
		public static readonly Color MonochromeColor = Color.FromArgb(0, 0, 0);

		/// <summary>
		/// Sepia convert settings
		/// </summary>
		public static readonly Color SepiaColor = Color.FromArgb(192, 128, 64);

		/// <summary>
		/// Minimum of Brightness
		/// </summary>
		public const int MinimumBrightness = -100;

		/// <summary>
		/// Maximum of Brightness
		/// </summary>
		public const int MaximumBrightness = 100;

		/// <summary>
		/// Default of Brightness
		/// </summary>
		public const int DefaultBrightness = 0;

		/// <summary>
		/// Minimum of Contrast
		/// </summary>
		public const int MinimumContrast = -100;

		/// <summary>
		/// Maximum of Contrast
		/// </summary>
		public const int MaximumContrast = 100;

		/// <summary>
		/// Default of Contrast
		/// </summary>
		public const int DefaultContrast = 0;

		/// <summary>
		/// Minimum of GammaCorrection
		/// </summary>
		public const double MinimumGamma = 0.01;

		/// <summary>
		/// Maximum of GammaCorrection
		/// </summary>
		public const double MaximumGamma = 5.0;

		/// <summary>
		/// Default of GammaCorrection
		/// </summary>
		public const double DefaultGamma = 1.0;

		/// <summary>
		/// Minimum of ThresholdValue
		/// </summary>
		public const int MinimumThreshold = 0;

		/// <summary>
		/// Maximum of ThresholdValue
		/// </summary>
		public const int MaximumThreshold = 255;

		/// <summary>
		/// Default of ThresholdValue
		/// </summary>
		public const int DefaultThreshold = 127;

		#endregion
        
		#region Private Fields

		private bool _isTransparent;
		/// <summary>
		/// Changed only by the TransparentColors setter, through Copy, and by Reset, through Clear.
		/// </summary>
		private CollectionBase<TransparentColor> _transparentColors = new CollectionBase<TransparentColor>();
		private int _brightness;
		private int _contrast;
		/// <summary>
		/// Gamma starts at 1.0 and the threshold at 127, while brightness and contrast start at
		/// int's 0; all four match the Default constants that Reset restores.
		/// </summary>
		private double _gamma = DefaultGamma;
		private MonotoneTypes _monotoneType;
		/// <summary>
		/// The monotone colour starts as MonochromeColor (0, 0, 0), not SepiaColor; Reset restores
		/// the same value.
		/// </summary>
		private Color _monotoneColor = MonochromeColor;
		private MonochromeTypes _monochrome;
		private int _thresholdValue = DefaultThreshold;

		#endregion

		#region Public Properties
		
		/// <summary>
		/// Is transparent? (default value is false)
		/// </summary>
		public bool IsTransparent
		{
			get { return _isTransparent; }
			set
			{
				// Assigning the current value returns at once, so no update bracket runs when
				// nothing changes.
				if (value != _isTransparent)
				{
                    BeginUpdate();
					_isTransparent = value;
                    EndUpdate(true);
				}
			}
		}
        
		/// <summary>
		/// Transparent colors
		/// </summary>
		public TransparentColor[] TransparentColors
		{
			get { return _transparentColors.ToArray(); }
			set
			{
				// A null array throws, but an empty array passes and leaves the list empty after
				// Copy.
				if (value == null)
				{
					throw new ArgumentNullException();
				}
                
				// Every ratio is checked before BeginUpdate, so one out-of-range entry throws and
				// leaves the old list as it was.
				foreach (TransparentColor transparentColor in value)
				{
					if (transparentColor.Ratio < ConfigSettings.TransparentColor.MinimumRatio ||
						transparentColor.Ratio > ConfigSettings.TransparentColor.MaximumRatio)
					{
						throw new ArgumentOutOfRangeException();
					}
				}

                // This setter has no equality check, so assigning an identical array still runs a
                // full update.
                BeginUpdate();
				_transparentColors.Copy(value);
                EndUpdate(true);
			}
		}

		/// <summary>
		/// Brightness
		/// </summary>
		public int Brightness
		{
			get { return _brightness; }
			set
			{
				// The bounds are inclusive: 100 and -100 are accepted, while 101 or -101 throws.
				if (value < MinimumBrightness || value > MaximumBrightness)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _brightness)
				{
                    BeginUpdate();
					_brightness = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Contrast
		/// </summary>
		public int Contrast
		{
			get { return _contrast; }
			set
			{
				// The bounds are inclusive, -100 to 100, and 0 is the default.
				if (value < MinimumContrast || value > MaximumContrast)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _contrast)
				{
                    BeginUpdate();
					_contrast = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gamma correction
		/// </summary>
		public double GammaCorrection
		{
			get { return _gamma; }
			set
			{
				// Accepts 0.01 through 5.0 inclusive; for example, 0.0 throws and 5.0 is stored.
				if (value < MinimumGamma || value > MaximumGamma)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _gamma)
				{
                    BeginUpdate();
					_gamma = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Monotone type
		/// </summary>
		public MonotoneTypes MonotoneType
		{
			get { return _monotoneType; }
			set
			{
				if (value != _monotoneType)
				{
                    BeginUpdate();
					_monotoneType = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Monotone color
		/// </summary>
		public Color MonotoneColor
		{
			get { return _monotoneColor; }
			set
			{
				if (value != _monotoneColor)
				{
                    BeginUpdate();
					_monotoneColor = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Monochrome
		/// </summary>
		public MonochromeTypes Monochrome
		{
			get { return _monochrome; }
			set
			{
				if (value != _monochrome)
				{
                    BeginUpdate();
					_monochrome = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Threshold value for monochrome
		/// </summary>
		public int ThresholdValue
		{
			get { return _thresholdValue; }
			set
			{
				// Accepts 0 through 255 inclusive, with 127 as the default.
				if (value < MinimumThreshold || value > MaximumThreshold)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _thresholdValue)
				{
                    BeginUpdate();
					_thresholdValue = value;
                    EndUpdate(true);
				}
			}
		}

		#endregion

        #region Constructor, Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ImageAdjustment()
			: base()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="source">source</param>
        protected ImageAdjustment(ImageAdjustment source)
        {
            // The outer bracket covers all nine assignments, and each setter that sees a change
            // adds its own nested bracket.
            BeginUpdate();
            this.IsTransparent = source.IsTransparent;
            // The source's array goes back through the setter, so its ratios are checked again
            // against the configured range.
            this.TransparentColors = source.TransparentColors;
            this.Brightness = source.Brightness;
            this.Contrast = source.Contrast;
            this.GammaCorrection = source.GammaCorrection;
            this.MonotoneType = source.MonotoneType;
            this.MonotoneColor = source.MonotoneColor;
            this.Monochrome = source.Monochrome;
            this.ThresholdValue = source.ThresholdValue;
            EndUpdate(true);
        }

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>Clone</returns>
        public virtual ImageAdjustment Clone()
        {
            // Built through the protected copy constructor, so the clone is always an
            // ImageAdjustment.
            return new ImageAdjustment(this);
        }

		#endregion

		#region ISerializable

		/// <summary>
		/// Current Version
		/// </summary>
		public Version CurrentVersion
		{
			get
			{
				// Version 1.1 is written by GetObjectData and compared against in the
				// serialization constructor.
				return new Version(1, 1);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		protected ImageAdjustment(SerializationInfo info, StreamingContext context)
		{
            BeginUpdate();
			Version dataVersion = (Version)info.GetValue(@"ImageAdjustment_Version", typeof(Version));

			// Data older than 1.1 restores nothing and leaves every field at its initializer
			// default.
			if (dataVersion >= new Version(1, 1))
			{
                this.IsTransparent = (bool)info.GetValue(@"IsTransparent", typeof(bool));

                this.TransparentColors = (TransparentColor[])info.GetValue(@"TransparentColors", typeof(TransparentColor[]));

                // Stored values pass through the setters, so an out-of-range brightness, contrast,
                // gamma, threshold or ratio throws during deserialization.
                this.Brightness = (int)info.GetValue(@"Brightness", typeof(int));

                this.Contrast = (int)info.GetValue(@"Contrast", typeof(int));

                this.GammaCorrection = (double)info.GetValue(@"GammaCorrection", typeof(double));

                this.MonotoneType = (MonotoneTypes)info.GetValue(@"MonotoneType", typeof(MonotoneTypes));

                this.MonotoneColor = (Color)info.GetValue(@"MonotoneColor", typeof(Color));

                this.Monochrome = (MonochromeTypes)info.GetValue(@"Monochrome", typeof(MonochromeTypes));

                this.ThresholdValue = (int)info.GetValue(@"ThresholdValue", typeof(int));
			}
            EndUpdate(true);
		}

		/// <summary>
		/// ISerializable
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The version must be stored under this key, because the serialization constructor
			// reads it before any other value.
			info.AddValue(@"ImageAdjustment_Version", CurrentVersion);

            info.AddValue(@"IsTransparent", this.IsTransparent);
            // Stored as the array returned by the getter, matching the TransparentColor[] type
            // read back at 359.
            info.AddValue(@"TransparentColors", this.TransparentColors);
            info.AddValue(@"Brightness", this.Brightness);
            info.AddValue(@"Contrast", this.Contrast);
            info.AddValue(@"GammaCorrection", this.GammaCorrection);
            info.AddValue(@"MonotoneType", this.MonotoneType);
            info.AddValue(@"MonotoneColor", this.MonotoneColor);
            info.AddValue(@"Monochrome", this.Monochrome);
            info.AddValue(@"ThresholdValue", this.ThresholdValue);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Reset
		/// </summary>
		public void Reset()
		{
            BeginUpdate();

            IsTransparent = false;
            // The list is cleared directly rather than through the TransparentColors setter, so
            // its null and range checks do not run; the outer bracket at 408 and 420 covers this
            // change.
            this._transparentColors.Clear();
            this.Brightness = ImageAdjustment.DefaultBrightness;
            this.Contrast = ImageAdjustment.DefaultContrast;
            this.GammaCorrection = ImageAdjustment.DefaultGamma;
            this.MonotoneType = MonotoneTypes.None;
            // The monotone colour resets to MonochromeColor, the same as the field initializer.
            this.MonotoneColor = ImageAdjustment.MonochromeColor;
            this.Monochrome = MonochromeTypes.None;
            this.ThresholdValue = ImageAdjustment.DefaultThreshold;

            EndUpdate(true);
		}

		#endregion
	}

	#endregion
}
