using System;
using System.Security.Permissions;
using System.Runtime.Serialization;


namespace EvvoDex.Core.Common
{
	/// <summary>
	/// TextFont contains the rendering properties of text.
	/// </summary>
	[Serializable]
	public class TextFont : ObjectBase
	{
		private string _name = ConfigSettings.TextFont.DefaultName;
		/// <summary>
		/// Name exposes the text's font name.
		/// </summary>
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				string Value = value;

				// validate new value
				if (string.IsNullOrEmpty(Value))
				{
					throw new ArgumentNullException();
				}

				// apply new value if it's different
				if (Value != _name)
				{
					// make sure font by the name exists
					string[] fonts = Drawing.Instance.GetFontNames();
					// The name is applied only if it exactly matches one of the drawing's font
					// names (case-sensitive). Otherwise the setter returns without an error and
					// the old name stays.
					foreach (string font in fonts)
					{
						if (Value.Equals(font))
						{
							// apply the new name using BeginUpdate()/EndUpdate() API
							BeginUpdate();
							_name = Value;
							EndUpdate(true);
							return;
						}
					}
				}
			}
		}

		private UnitType _unit = ConfigSettings.TextFont.DefaultUnit;
		/// <summary>
		/// Unit exposes the font size unit type.
		/// </summary>
		public UnitType Unit
		{
			get
			{
				return _unit;
			}
			set
			{
				UnitType Value = value;
				// validate new value (none)

				// apply new value if it's different
				if (Value != _unit)
				{
					// calculate point size change
					// apply the new unit using BeginUpdate()/EndUpdate() API
					BeginUpdate();
					// calc new size
					_size = GetFontSize(Value);
					// GetFontSize reads the current Unit and Size, so the size must be converted
					// before _unit changes. The rendered size stays the same and only its number
					// changes.
					_unit = Value;
					EndUpdate(true);
				}
			}
		}

		private double _size = ConfigSettings.TextFont.DefaultSize;
		/// <summary>
		/// Size exposes the text's rendered size.
		/// </summary>
		public double Size
		{
			get
			{
				return _size;
			}
			set
			{
				double Value = value;
				// validate new value
				if (Value < ConfigSettings.TextFont.MinimumSize || Value > ConfigSettings.TextFont.MaximumSize)
				{
					throw new ArgumentOutOfRangeException();
				}

				// apply new value if it's different
				if (Value != _size)
				{
					// apply the new size using BeginUpdate()/EndUpdate() API
					BeginUpdate();
					_size = Value;
					EndUpdate(true);
				}
			}
		}

		private FontStyle _style = ConfigSettings.TextFont.DefaultStyle;
		/// <summary>
		/// Style exposes the text's font style.
		/// </summary>
		public FontStyle Style
		{
			get
			{
				return _style;
			}
			set
			{
				FontStyle Value = value;

				// apply new value if it's different
				if (Value != _style)
				{
					// apply the new style using BeginUpdate()/EndUpdate() API
					BeginUpdate();
					_style = Value;
					EndUpdate(true);
				}
			}
		}

		private double _stretchX = ConfigSettings.TextFont.DefaultStretch;
		/// <summary>
		/// StretchX exposes the rendering X stretch factor of the text.
		/// </summary>
		public double StretchX
		{
			get
			{
				return _stretchX;
			}
			set
			{
				double Value = value;
				// validate new value
				if (Value < ConfigSettings.TextFont.MinimumStretch || Value > ConfigSettings.TextFont.MaximumStretch)
				{
					throw new ArgumentOutOfRangeException();
				}

				// apply new value if it's different
				if (Value != _stretchX)
				{
					// apply the new stretch using BeginUpdate()/EndUpdate() API
					BeginUpdate();
					_stretchX = Value;
					EndUpdate(true);
				}
			}
		}

		private double _stretchY = ConfigSettings.TextFont.DefaultStretch;
		/// <summary>
		/// StretchY exposes the rendering Y stretch factor of the text.
		/// </summary>
		public double StretchY
		{
			get
			{
				return _stretchY;
			}
			set
			{
				double Value = value;
				// validate new value
				if (Value < ConfigSettings.TextFont.MinimumStretch || Value > ConfigSettings.TextFont.MaximumStretch)
				{
					throw new ArgumentOutOfRangeException();
				}

				// apply new value if it's different
				if (Value != _stretchY)
				{
					// apply the new stretch using BeginUpdate()/EndUpdate() API
					BeginUpdate();
					_stretchY = Value;
					EndUpdate(true);
				}
			}
		}

		private Pen _stroke = ConfigSettings.TextFont.DefaultPen;
		/// <summary>
		/// Stroke exposes the rendering stroke of the text.
		/// </summary>
		public Pen Stroke
		{
			get
			{
				return _stroke;
			}
			set
			{
				Pen Value = value;

				// validate new value
				if (Value == null)
				{
					throw new ArgumentNullException();
				}
				// apply new value if it's different
				if ((object)Value != (object)_stroke)
				{
					// apply the new stroke using BeginUpdate()/EndUpdate() API
					BeginUpdate();
					_stroke.Changing -= new EventHandler(Changing_EventHandler);
					_stroke.ChangingCancel -= new EventHandler(ChangingCancel_EventHandler);
					_stroke.Changed -= new EventHandler(Changed_EventHandler);
					_stroke = Value;
					_stroke.Changing += new EventHandler(Changing_EventHandler);
					_stroke.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
					_stroke.Changed += new EventHandler(Changed_EventHandler);
					EndUpdate(true);
				}
			}
		}

		private Brush _fill = ConfigSettings.TextFont.DefaultBrush;
		/// <summary>
		/// Fill exposes the rendering fill of the text.
		/// </summary>
		public Brush Fill
		{
			get
			{
				return _fill;
			}
			set
			{
				Brush Value = value;

				// validate new value
				if (Value == null)
				{
					throw new ArgumentNullException();
				}
				// apply new value if it's different
				if ((object)Value != (object)_fill)
				{
					// apply the new fill using BeginUpdate()/EndUpdate() API
					BeginUpdate();
					_fill.Changing -= new EventHandler(Changing_EventHandler);
					_fill.ChangingCancel -= new EventHandler(ChangingCancel_EventHandler);
					_fill.Changed -= new EventHandler(Changed_EventHandler);
					_fill = Value;
					_fill.Changing += new EventHandler(Changing_EventHandler);
					_fill.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
					_fill.Changed += new EventHandler(Changed_EventHandler);
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// TextFont (default ctor)
		/// </summary>
		public TextFont()
		{
			// initialize the ObjectBase change events
			_stroke.Changing += new EventHandler(Changing_EventHandler);
			_stroke.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_stroke.Changed += new EventHandler(Changed_EventHandler);
			_fill.Changing += new EventHandler(Changing_EventHandler);
			_fill.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_fill.Changed += new EventHandler(Changed_EventHandler);
		}

		/// <summary>
		/// TextFont
		/// </summary>
		/// <param name="name"></param>
		/// <param name="unit"></param>
		/// <param name="size"></param>
		public TextFont(string name, UnitType unit, double size)
		{
			// The name goes through the Name setter, so a null or empty name throws. A name that
			// is not installed leaves the default name in place.
			Name = name;
			// Unit must be set before Size. Setting Unit converts the default size, and Size then
			// overwrites it with the given value in the given unit. In the other order, the given
			// size would be converted.
			Unit = unit;
			Size = size;
			
			// initialize the ObjectBase change events
			_stroke.Changing += new EventHandler(Changing_EventHandler);
			_stroke.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_stroke.Changed += new EventHandler(Changed_EventHandler);
			_fill.Changing += new EventHandler(Changing_EventHandler);
			_fill.ChangingCancel += new EventHandler(ChangingCancel_EventHandler);
			_fill.Changed += new EventHandler(Changed_EventHandler);
		}

		// clone
		/// <summary>
		/// TextFont (Clone ctor)
		/// </summary>
		/// <param name="source"></param>
		protected TextFont(TextFont source)
		{
			// copy source's properties
			Name = source.Name;
			// Setting Unit before Size keeps the source's size number as it is. This constructor
			// does not attach handlers itself. The Stroke and Fill setters below move them from
			// the defaults to the cloned pen and brush.
			Unit = source.Unit;
			Size = source.Size;
			Style = source.Style;
			StretchX = source.StretchX;
			StretchY = source.StretchY;
			// The pen and brush are cloned so the copy never shares them with the source. Changes
			// to one font then do not raise events on the other.
			Stroke = source.Stroke.Clone();
			Fill = source.Fill.Clone();
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns></returns>
		public virtual TextFont Clone()
		{
			return new TextFont(this);
		}

		#region Serialization support
		/// <summary>
		/// CurrentVersion defines the current serialization version of class.
		/// </summary>
		public Version CurrentVersion
		{
			get
			{
				// Raise this value when fields are added. The deserialization constructor reads
				// every field listed for version 1.0 and above.
				return new Version(1, 0);
			}
		}

		/// <summary>
		/// TextFont (serialization ctor)
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected TextFont(SerializationInfo info, StreamingContext context)
		{
			Version ver = (Version)info.GetValue("TextFont_Version", typeof(Version));

			// Data older than 1.0 is skipped and keeps the defaults. Values go through the
			// setters, so a stored size or stretch outside the configured range throws here.
			if (ver >= new Version(1, 0)) // version 1.0
			{
				Name = (string)info.GetValue("Name", typeof(string));
				Unit = (UnitType)info.GetValue("Unit", typeof(UnitType));
				Size = (double)info.GetValue("Size", typeof(double));
				Style = (FontStyle)info.GetValue("Style", typeof(FontStyle));
				StretchX = (double)info.GetValue("StretchX", typeof(double));
				StretchY = (double)info.GetValue("StretchY", typeof(double));
				// Stroke
				Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
				// Fill
				Fill = (Brush)info.GetValue("Fill", typeof(Brush));
			}
		}

		/// <summary>
		/// GetObjectData
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("TextFont_Version", CurrentVersion);
			info.AddValue("Name", Name);
			info.AddValue("Unit", Unit);
			info.AddValue("Size", Size);
			info.AddValue("Style", Style);
			info.AddValue("StretchX", StretchX);
			info.AddValue("StretchY", StretchY);
			// Stroke
			info.AddValue("Stroke", Stroke);
			// Fill
			info.AddValue("Fill", Fill);
		}
		#endregion	// Serialization support

		#region Helpers
		/// <summary>
		/// GetFontSize
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public double GetFontSize(UnitType unit)
		{
			// This converts the current Size from the current Unit into the requested unit. It
			// does not change the font.
			return UnitTypeConverter.ToValue(unit, Unit, Size);
		}

		/// <summary>
		/// SetFontSize
		/// </summary>
		/// <param name="unit"></param>
		/// <param name="size"></param>
		public void SetFontSize(UnitType unit, double size)
		{
			// The given size is converted into the current Unit before it is stored. The Size
			// range check therefore applies to the converted value, not to the value passed in.
			Size = UnitTypeConverter.ToValue(Unit, unit, size);
		}
		#endregion // Helpers
	}
}
