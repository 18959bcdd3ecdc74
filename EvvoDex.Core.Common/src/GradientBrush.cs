using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// GradientBrush.
	/// </summary>
	[Serializable]
	public class GradientBrush : Brush
	{
		/// <summary>
		/// A gradient brush keeps at least two color stops at all times. The first stop sits at the
		/// minimum stop offset and the last at the maximum, so StartColor and EndColor can index
		/// the ends without a check.
		/// </summary>
		private GradientBrushStyle _style = ConfigSettings.GradientBrush.DefaultStyle;
		private CollectionBase<GradientColor> _colors = new CollectionBase<GradientColor>();
		private double _offsetX = ConfigSettings.GradientBrush.DefaultOffsetX;
		private double _offsetY = ConfigSettings.GradientBrush.DefaultOffsetY;
		private double _angle;

		/// <summary>
		/// Gets or sets the gradient style.
		/// </summary>
		public GradientBrushStyle Style
		{
			get { return _style; }
			set
			{
				if (value != _style)
				{
					BeginUpdate();
					_style = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the array of gradient colors.
		/// </summary>
		public GradientColor[] Colors
		{
			get { return _colors.ToArray(); }
			set
			{
				// All validation runs before BeginUpdate, so rejected input leaves the stops
				// unchanged and raises no change notification.
				if (value == null) throw new ArgumentNullException();
				GradientColor[] stops = value;
				int count = stops.Length;
				// Fewer than two stops cannot span the range from the minimum to the maximum
				// offset.
				if (count < 2) throw new ArgumentException();

				// sort gradient colors
				for (int i = 0; i < count - 1; i++)
				{
					for (int j = i + 1; j < count; j++)
					{
						if (stops[i].Offset > stops[j].Offset)
						{
							GradientColor temp = stops[i];
							stops[i] = stops[j];
							stops[j] = temp;
						}
					}
				}
				// check min-max offset
				if (stops[0].Offset != ConfigSettings.GradientColor.MinimumOffset ||
					stops[count - 1].Offset != ConfigSettings.GradientColor.MaximumOffset)
				{
					throw new ArgumentException();
				}

				BeginUpdate();
				_colors.Copy(stops);
				EndUpdate(true);
			}
		}
		/// <summary>
		/// Gets the gradient start color.
		/// </summary>
		public Color StartColor
		{
			get
			{
				// Index 0 is valid because every constructor and the Colors setter guarantee at
				// least two stops.
				return _colors[0].Color;
			}
		}
		/// <summary>
		/// Gets the gradient end color.
		/// </summary>
		public Color EndColor
		{
			get
			{
				// The last stop always carries the maximum offset, so it is the end color.
				return _colors[_colors.LastIndex].Color;
			}
		}
		/// <summary>
		/// Gets or sets the offset along x.
		/// </summary>
		public double OffsetX
		{
			get { return _offsetX; }
			set
			{
				// The range check comes before the equality test, so an out-of-range value throws
				// even if it equals the current one.
				if (value < ConfigSettings.GradientBrush.MinimumOffset || value > ConfigSettings.GradientBrush.MaximumOffset)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (value != _offsetX)
				{
					BeginUpdate();
					_offsetX = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the offset along y.
		/// </summary>
		public double OffsetY
		{
			get { return _offsetY; }
			set
			{
				if (value < ConfigSettings.GradientBrush.MinimumOffset || value > ConfigSettings.GradientBrush.MaximumOffset)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (value != _offsetY)
				{
					BeginUpdate();
					_offsetY = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the gradient direction angle in degrees (0-360).
		/// </summary>
		public double Angle
		{
			get { return _angle; }
			set
			{
				// The value is normalized before the comparison. Two inputs that normalize to the
				// same angle therefore cause no update.
				double angle = Angles.NormalizeDegree(value);
				if (angle != _angle)
				{
					BeginUpdate();
					_angle = angle;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the GradientBrush class.
		/// </summary>
		public GradientBrush()
		{
			_colors.Add(new GradientColor(ConfigSettings.GradientBrush.DefaultStartColor, ConfigSettings.GradientColor.MinimumOffset));
			_colors.Add(new GradientColor(ConfigSettings.GradientBrush.DefaultEndColor, ConfigSettings.GradientColor.MaximumOffset));
		}
		/// <summary>
		/// Initializes a new instance of the GradientBrush class.
		/// </summary>
		public GradientBrush(GradientBrushStyle style, Color startColor, Color endColor)
		{
			_style = style;
			_colors.Add(new GradientColor(startColor, ConfigSettings.GradientColor.MinimumOffset));
			_colors.Add(new GradientColor(endColor, ConfigSettings.GradientColor.MaximumOffset));
		}
		/// <summary>
		/// Initializes a new instance of the GradientBrush class from the other specified GradientBrush.
		/// </summary>
		protected GradientBrush(GradientBrush source)
			: base(source)
		{
			// Copying through the setters re-runs the same validation as public assignment. For
			// Colors, this also re-checks the minimum and maximum rule on the source's stops.
			this.Style = source.Style;
			this.Colors = source.Colors;
			this.OffsetX = source.OffsetX;
			this.OffsetY = source.OffsetY;
			this.Angle = source.Angle;
		}
		/// <summary>
		/// Copies the GradientBrush instance.
		/// </summary>
		public override Brush Clone()
		{
			return new GradientBrush(this);
		}

		/// <summary>
		/// Gets current version.
		/// </summary>
		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}
		/// <summary>
		/// Initializes a new instance of the GradientBrush class and restores its state from the specified System.Runtime.Serialization.SerializationInfo and System.Runtime.Serialization.StreamingContext.
		/// </summary>
		protected GradientBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// GetValue throws if the version entry is missing. A stream written by a version below
			// 1.0 keeps the constructor's defaults.
			Version version = (Version)info.GetValue("GradientBrush_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				this.Style = (GradientBrushStyle)info.GetValue("Style", typeof(GradientBrushStyle));
				// Restored stops go through the Colors setter, so a stream with fewer than two
				// stops or misplaced ends is rejected.
				this.Colors = (GradientColor[])info.GetValue("Colors", typeof(GradientColor[]));
				this.OffsetX = (double)info.GetValue("OffsetX", typeof(double));
				this.OffsetY = (double)info.GetValue("OffsetY", typeof(double));
				this.Angle = (double)info.GetValue("Angle", typeof(double));
			}
		}

		/// <summary>
		/// Fills System.Runtime.Serialization.SerializationInfo with the object data.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first, and this brush's entries are keyed separately from
			// the base entries by the GradientBrush_Version name.
			base.GetObjectData(info, context);
			info.AddValue("GradientBrush_Version", this.CurrentVersion);
			info.AddValue("Style", this.Style);
			info.AddValue("Colors", this.Colors);
			info.AddValue("OffsetX", this.OffsetX);
			info.AddValue("OffsetY", this.OffsetY);
			info.AddValue("Angle", this.Angle);
		}
	}
}
