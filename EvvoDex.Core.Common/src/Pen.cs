namespace EvvoDex.Core.Common
{
	#region Using Directives

	using System;
	using System.Runtime.Serialization;

	#endregion

	/// <summary>
	/// Represents a pen, which is used to draw lines and curves.
	/// </summary>
	[Serializable()]
	public class Pen
		:
		ObjectBase
	{
		#region Properties

		/// <summary>
		/// Gets or sets the unit of the pen's width.
		/// </summary>
		/// <value>The unit of the pen's width.</value>
		public UnitType Unit
		{
			// The width is always stored in this unit, so a unit change rescales the stored width
			// rather than reinterpreting it.
			get
			{
				return _unit;
			}
			set
			{
				if (value != _unit)
				{
					this.BeginUpdate();
					// The width must be converted before _unit changes, because GetPenWidth reads
					// this.Unit as the source unit. Swapped, it would convert from the new unit to
					// itself and leave the number unchanged.
					this._width = GetPenWidth(value);
					this._unit = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width, in its unit, of the pen.
		/// </summary>
		/// <value>The width of the pen.</value>
		public double Width
		{
			get
			{
				return _width;
			}
			set
			{
				// The range is checked before the equality test, so an out-of-range value throws
				// even if it equals the current width.
				if (value < ConfigSettings.Pen.MinimumWidth || value > ConfigSettings.Pen.MaximumWidth)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != this._width)
				{
					this.BeginUpdate();
					this._width = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="DashStyle"/> object for this object.
		/// </summary>
		/// <value>The <see cref="DashStyle"/> object for this object.</value>
		public DashStyle DashStyle
		{
			get
			{
				return _dashStyle;
			}
			set
			{
				if (value != this._dashStyle)
				{
					this.BeginUpdate();
					this._dashStyle = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LineCap"/> object that is used at the beginning of lines drawn with this pen.
		/// </summary>
		/// <value>The <see cref="LineCap"/> object that is used at the beginning of lines drawn with this pen.</value>
		public LineCap StartCap
		{
			get
			{
				return _startCap;
			}
			set
			{
				if (value != this._startCap)
				{
					this.BeginUpdate();
					this._startCap = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LineCap"/> object that is used at the end of lines drawn with this pen.
		/// </summary>
		/// <value>The <see cref="LineCap"/> object that is used at the end of lines drawn with this pen.</value>
		public LineCap EndCap
		{
			get
			{
				return _endCap;
			}
			set
			{
				if (value != this._endCap)
				{
					this.BeginUpdate();
					this._endCap = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LineCap"/> object that is used at the end of each dash in lines drawn with this pen.
		/// </summary>
		/// <value>The <see cref="LineCap"/> object that is used at the end of each dash in lines drawn with this pen.</value>
		public LineCap DashCap
		{
			get
			{
				return _dashCap;
			}
			set
			{
				if (value != this._dashCap)
				{
					this.BeginUpdate();
					this._dashCap = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LineJoin"/> object that is used at the joint between lines drawn with this pen.
		/// </summary>
		/// <value>The <see cref="LineJoin"/> object that is used when lines drawn with this pen meet at their joint.</value>
		public LineJoin LineJoin
		{
			get
			{
				return _lineJoin;
			}
			set
			{
				if (value != this._lineJoin)
				{
					this.BeginUpdate();
					this._lineJoin = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets a miter limit between two connected lines. A miter limit is the maximum distance 
		/// between the inner reference point and the outer reference point. When lines meet at their joint, 
		/// then the outer reference points of the connected lines are virtually extended to meet at a specific 
		/// point. The limit is violated when this point is located too far away from the inner reference point.
		/// </summary>
		/// <value>A miter limit between two connected lines.</value>
		public double MiterLimit
		{
			get
			{
				return _miterLimit;
			}
			set
			{
				// The same rule applies as for Width: a value outside the configured miter range
				// throws before any update starts.
				if (value < ConfigSettings.Pen.MinimumMiterLimit || value > ConfigSettings.Pen.MaximumMiterLimit)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != this._miterLimit)
				{
					this.BeginUpdate();
					this._miterLimit = value;
					this.EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> object for this object.
		/// </summary>
		/// <value>The <see cref="Brush"/> object for this object.</value>
		public Brush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				// A pen always has a brush; this check keeps _brush non-null so the unhook below
				// can dereference it.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				if (value != _brush)
				{
					// The old brush is unhooked before it is replaced, so it no longer forwards
					// its change events to this pen. The new brush is then hooked, and edits made
					// to it later raise change events on this pen.
					this.BeginUpdate();

					// Unhook
					_brush.Changing -= new EventHandler(this.Changing_EventHandler);
					_brush.ChangingCancel -= new EventHandler(this.ChangingCancel_EventHandler);
					_brush.Changed -= new EventHandler(this.Changed_EventHandler);

					// Set new object
					_brush = value;

					// Hook
					_brush.Changing += new EventHandler(this.Changing_EventHandler);
					_brush.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
					_brush.Changed += new EventHandler(this.Changed_EventHandler);

					this.EndUpdate(true);
				}
			}
		}

		#endregion

		#region Variables

		// Properties

		private UnitType _unit = ConfigSettings.Pen.DefaultUnit;
		private double _width = ConfigSettings.Pen.DefaultWidth;
		private DashStyle _dashStyle = ConfigSettings.Pen.DefaultDashStyle;
		private LineCap _startCap = ConfigSettings.Pen.DefaultStartCap;
		private LineCap _endCap = ConfigSettings.Pen.DefaultEndCap;
		private LineCap _dashCap = ConfigSettings.Pen.DefaultDashCap;
		private LineJoin _lineJoin = ConfigSettings.Pen.DefaultLineJoin;
		private double _miterLimit = ConfigSettings.Pen.DefaultMiterLimit;
		private Brush _brush = ConfigSettings.Pen.DefaultBrush;

		#endregion

		#region Methods

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class with a color.
		/// </summary>
		/// <param name="color">The pen color.</param>
		public Pen(Color color)
		{
			// The brush is set through the property so its change events are hooked. The field
			// default is unhooked first.
			this.Brush = new SolidBrush(color);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class with a brush.
		/// </summary>
		/// <param name="brush">The brush which determines characteristics of this object.</param>
		public Pen(Brush brush)
		{
			this.Brush = brush;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class with a brush width.
		/// </summary>
		/// <param name="brush">The brush which determines characteristics of this object.</param>
		/// <param name="unit">The unit of the image.</param>
		/// <param name="width">The width of the pen.</param>
		public Pen(Brush brush, UnitType unit, double width)
		{
			// Unit is set before Width. Setting Unit rescales the default width, and Width then
			// overwrites it, so the width argument is read in the given unit. In the reverse
			// order, width would be rescaled into the new unit.
			this.Brush = brush;
			this.Unit = unit;
			this.Width = width;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class with a source instance.
		/// </summary>
		/// <param name="source">The source for this object.</param>
		protected Pen(Pen source)
		{
			// Properties
			this.Unit = source.Unit;
			// Unit is copied before Width for the same reason as in the constructor. In the other
			// order, the copied width would be rescaled.
			this.Width = source.Width;
			this.DashStyle = source.DashStyle;
			this.StartCap = source.StartCap;
			this.EndCap = source.EndCap;
			this.DashCap = source.DashCap;
			this.LineJoin = source.LineJoin;
			this.MiterLimit = source.MiterLimit;
			// The brush is cloned so the copy has its own brush. Changes to the source's brush
			// then raise no events on the copy.
			this.Brush = source.Brush.Clone();
		}

		#endregion

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public virtual Pen Clone()
		{
			return new Pen(this);
		}

		#endregion

		#region Serialization

		/// <summary>
		/// Gets current version of this class.
		/// </summary>
		/// <value>The current version of this class.</value>
		public Version CurrentVersion
		{
			get
			{
				return new Version(1, 0);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Pen"/> class during deserialization.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance which stores the information.</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance.</param>
		protected Pen(SerializationInfo info, StreamingContext context)
		{
			// The version is read first so newer fields can be gated by version later. A stored
			// version below 1.0 leaves every property at its default.
			Version version = (Version)info.GetValue("Pen_Version", typeof(Version));

			if (version >= new Version(1, 0))
			{
				// Properties
				this.Unit = (UnitType)info.GetValue("Unit", typeof(UnitType));
				// Unit is restored before Width so the stored width is not rescaled by the unit
				// change.
				this.Width = (double)info.GetValue("Width", typeof(double));
				this.DashStyle = (DashStyle)info.GetValue("DashStyle", typeof(DashStyle));
				this.StartCap = (LineCap)info.GetValue("StartCap", typeof(LineCap));
				this.EndCap = (LineCap)info.GetValue("EndCap", typeof(LineCap));
				this.DashCap = (LineCap)info.GetValue("DashCap", typeof(LineCap));
				this.LineJoin = (LineJoin)info.GetValue("LineJoin", typeof(LineJoin));
				this.MiterLimit = (double)info.GetValue("MiterLimit", typeof(double));
				this.Brush = (Brush)info.GetValue("Brush", typeof(Brush));
			}
		}

		/// <summary>
		/// Sets a <see cref="SerializationInfo"/> instance with all the serialized objects in this class.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance which stores the information.</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance.</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Key names must match those read in the deserialization constructor. Renaming a key
			// breaks reading data that is already stored.
			info.AddValue("Pen_Version", CurrentVersion);

			// Properties
			info.AddValue("Unit", Unit);
			info.AddValue("Width", Width);
			info.AddValue("DashStyle", DashStyle);
			info.AddValue("StartCap", StartCap);
			info.AddValue("EndCap", EndCap);
			info.AddValue("DashCap", DashCap);
			info.AddValue("LineJoin", LineJoin);
			info.AddValue("MiterLimit", MiterLimit);
			info.AddValue("Brush", Brush);
		}

		#endregion

		#region Utilities

		/// <summary>
		/// Gets the width of the Pen of the specified unit.
		/// </summary>
		/// <param name="unit">The <see cref="UnitType"/> for the width of the Pen.</param>
		/// <returns>The width of the Pen.</returns>
		public double GetPenWidth(UnitType unit)
		{
			// This returns the width expressed in the given unit, converting from the pen's
			// current unit. The stored value is not changed.
			return UnitTypeConverter.ToValue(unit, this.Unit, this.Width);
		}

		/// <summary>
		/// Sets the width of the Pen of the specified unit.
		/// </summary>
		/// <param name="unit">The <see cref="UnitType"/> for the width of the Pen.</param>
		/// <param name="width">The width of the Pen.</param>
		public void SetPenWidth(UnitType unit, double width)
		{
			// The width is converted from the given unit into the pen's current unit and then goes
			// through the Width setter, so the converted result must be inside the configured
			// width range or it throws.
			this.Width = UnitTypeConverter.ToValue(this.Unit, unit, width);
		}

		#endregion

		#endregion
	}
}
