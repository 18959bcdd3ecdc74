namespace EvvoDex.Core.Common
{
	#region Using Directives

	using System;
	using System.Runtime.Serialization;

	#endregion

	/// <summary>
	/// Contains information about how bitmap and metafile colors are manipulated during rendering.
	/// </summary>
	[Serializable()]
	public class ImageAttributes
		:
		ObjectBase
	{
		#region Properties

		/// <summary>
		/// Gets or sets the <see cref="Pen"/> object for this object.
		/// </summary>
		/// <value>The <see cref="Pen"/> object for this object.</value>
		public Pen Stroke
		{
			get
			{
				return _stroke;
			}
			set
			{
				// An ImageAttributes always has a stroke; the null check keeps the unhook below
				// from dereferencing null.
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				if (value != _stroke)
				{
					// The old pen is unhooked before the swap, so its changes stop raising events
					// here. The new pen is then hooked, and its changes, including those its brush
					// forwards, raise events on this object.
					this.BeginUpdate();

					// Unhook
					_stroke.Changing -= new EventHandler(this.Changing_EventHandler);
					_stroke.ChangingCancel -= new EventHandler(this.ChangingCancel_EventHandler);
					_stroke.Changed -= new EventHandler(this.Changed_EventHandler);

					// Set new object
					_stroke = value;

					// Hook
					_stroke.Changing += new EventHandler(this.Changing_EventHandler);
					_stroke.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
					_stroke.Changed += new EventHandler(this.Changed_EventHandler);

					this.EndUpdate(true);
				}
			}
		}

		#endregion

		#region Variables

		private Pen _stroke = ConfigSettings.ImageAttributes.DefaultPen;

		#endregion

		#region Methods

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageAttributes"/> class with default configuration settings.
		/// </summary>
		public ImageAttributes()
		{
			// Hook
			_stroke.Changing += new EventHandler(this.Changing_EventHandler);
			// The field initializer cannot hook events, so the default pen is hooked here. Without
			// this, edits to the default stroke would raise no change events.
			_stroke.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
			_stroke.Changed += new EventHandler(this.Changed_EventHandler);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageAttributes"/> class with a source instance.
		/// </summary>
		/// <param name="source">The source for this object.</param>
		protected ImageAttributes(ImageAttributes source)
		{
			// Properties
			this.Stroke = source.Stroke.Clone();
		}

		#endregion

		#region Clone

		/// <summary>
		/// Creates a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public virtual ImageAttributes Clone()
		{
			return new ImageAttributes(this);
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
		/// Initializes a new instance of the <see cref="ImageAttributes"/> class during deserialization.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> instance which stores the information.</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance.</param>
		protected ImageAttributes(SerializationInfo info, StreamingContext context)
		{
			// The deserialization constructor does not call a base constructor. GetObjectData
			// likewise writes no base data, so the two must stay in step.
			Version version = (Version)info.GetValue("ImageAttributes_Version", typeof(Version));

			// A stored version below 1.0 keeps the default stroke.
			if (version >= new Version(1, 0))
			{
				// Properties
				this.Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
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
			// Don't call base GetObjectData

			info.AddValue("ImageAttributes_Version", CurrentVersion);

			// Properties
			info.AddValue("Stroke", Stroke);
		}

		#endregion

		#endregion
	}
}
