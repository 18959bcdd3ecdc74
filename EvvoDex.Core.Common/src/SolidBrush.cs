namespace EvvoDex.Core.Common
{
	#region Using Directives

	using System;
	using System.Runtime.Serialization;

	#endregion

	/// <summary>
	/// Represents a solid color brush.
	/// </summary>
	[Serializable()]
	public class SolidBrush
		:
		Brush 		// Base constructor need to be called before changing members. Do not implement cloneable
	{
		#region Properties

		/// <summary>
		/// Gets the type of the brush.
		/// </summary>
		/// <value>The type of the brush.</value>
		public override BrushType Type
		{
			get
			{
				// The type is derived from the color on every read, so setting Color to
				// Colors.Transparent switches the reported type without any other state change.
				if (this.Color == Colors.Transparent)
				{
					return BrushType.Transparent;
				}

				return BrushType.Solid;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Color"/> of the brush.
		/// </summary>
		/// <value>The <see cref="Color"/> of the brush.</value>
		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				if (value != this._color)
				{
					this.BeginUpdate();
					this._color = value;
					this.EndUpdate(true);
				}
			}
		}

		#endregion

		#region Variables

		private Color _color = ConfigSettings.SolidBrush.DefaultColor;

		#endregion

		#region Methods

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidBrush"/> class with default configuration settings.
		/// </summary>
		public SolidBrush()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidBrush"/> class with the specified color.
		/// </summary>
		/// <param name="color">The color used for the brush.</param>
		public SolidBrush(Color color)
		{
			// The color is assigned through the property after the base constructor has run. The
			// setter's BeginUpdate and EndUpdate rely on base state.
			this.Color = color;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SolidBrush"/> class with a source instance.
		/// </summary>
		/// <param name="source">The source for this object.</param>
		protected SolidBrush(SolidBrush source)
			:
			base(source)
		{
			// Properties
			this.Color = source.Color;
		}

		#endregion

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public override Brush Clone()
		{
			// The base copy constructor runs first, then the color is copied. A subclass must
			// override Clone, or its copies become plain SolidBrush instances.
			return new SolidBrush(this);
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
		/// Initializes a new instance of the <see cref="SolidBrush"/> class during deserialization.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance which stores the information.</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance.</param>
		protected SolidBrush(SerializationInfo info, StreamingContext context)
			:
			base(info, context)
		{
			// The base constructor has already read its own keys. The "SolidBrush_" prefix keeps
			// this version key apart from the base class's key in the same info.
			Version version = (Version)info.GetValue("SolidBrush_Version", typeof(Version));

			if (version >= new Version(1, 0))
			{
				// Properties
				this.Color = (Color)info.GetValue("Color", typeof(Color));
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
			// The base writes its data first, into the same info object. Every key written here
			// must differ from the base keys.
			base.GetObjectData(info, context);

			info.AddValue("SolidBrush_Version", CurrentVersion);

			// Properties
			info.AddValue("Color", Color);
		}

		#endregion

		#endregion
	}
}
