using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// Defines a brush that uses a hatch style, background color, and foreground color to fill a shape area.
	/// </summary>
	[Serializable]
	public class HatchBrush : Brush
	{
		/// <summary>
		/// Every change to style or colors goes through BeginUpdate and EndUpdate(true), so
		/// listeners see one notification per actual change.
		/// </summary>
		private HatchBrushStyle _style = ConfigSettings.HatchBrush.DefaultStyle;
		private Color _foreColor = ConfigSettings.HatchBrush.DefaultForegroundColor;
		private Color _backColor = ConfigSettings.HatchBrush.DefaultBackgroundColor;

		/// <summary>
		/// Gets or sets HatchBrushStyle.
		/// </summary>
		public HatchBrushStyle Style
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
		/// Gets or sets the foreground hatch color.
		/// </summary>
		public Color ForegroundColor
		{
			get { return _foreColor; }
			set
			{
				if (value != _foreColor)
				{
					BeginUpdate();
					_foreColor = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the background hatch color.
		/// </summary>
		public Color BackgroundColor
		{
			get { return _backColor; }
			set
			{
				if (value != _backColor)
				{
					BeginUpdate();
					_backColor = value;
					EndUpdate(true);
				}
			}
		}


		/// <summary>
		/// Initializes a new instance of the HatchBrush class with the default style and colors.
		/// </summary>
		public HatchBrush()
		{
		}
		/// <summary>
		/// Initializes a new instance of the HatchBrush class with the specified HatchBrushStyle enumeration and the Color structure.
		/// </summary>
		public HatchBrush(HatchBrushStyle style, Color foreColor, Color backColor)
		{
			// Assigning through the setters means only values that differ from the configured
			// defaults produce an update.
			this.Style = style;
			this.ForegroundColor = foreColor;
			this.BackgroundColor = backColor;
		}
		/// <summary>
		/// Copies the HatchBrush, including all the properties for pen and brush.
		/// </summary>
		protected HatchBrush(HatchBrush source)
			: base(source)
		{
			// The base part is copied first by the base constructor, then the hatch fields are
			// copied through the setters.
			this.Style = source.Style;
			this.ForegroundColor = source.ForegroundColor;
			this.BackgroundColor = source.BackgroundColor;
		}
		/// <summary>
		/// Copies the HatchBrush instance.
		/// </summary>
		public override Brush Clone()
		{
			return new HatchBrush(this);
		}

		/// <summary>
		/// Gets current version.
		/// </summary>
		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}
		/// <summary>
		///  Initializes a new instance of the HatchBrush class and restores its state from the specified System.Runtime.Serialization.SerializationInfo and System.Runtime.Serialization.StreamingContext.
		/// </summary>
		protected HatchBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// GetValue throws if the version entry is missing. Streams below 1.0 keep the
			// configured defaults.
			Version version = (Version)info.GetValue("HatchBrush_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				this.Style = (HatchBrushStyle)info.GetValue("Style", typeof(HatchBrushStyle));
				this.ForegroundColor = (Color)info.GetValue("ForegroundColor", typeof(Color));
				this.BackgroundColor = (Color)info.GetValue("BackgroundColor", typeof(Color));
			}
		}

		/// <summary>
		/// Fills System.Runtime.Serialization.SerializationInfo with the object data.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The HatchBrush_Version key keeps this class's version apart from the base class's
			// entries in the same SerializationInfo.
			base.GetObjectData(info, context);
			info.AddValue("HatchBrush_Version", this.CurrentVersion);
			info.AddValue("Style", this.Style);
			info.AddValue("ForegroundColor", this.ForegroundColor);
			info.AddValue("BackgroundColor", this.BackgroundColor);
		}
	}
}
