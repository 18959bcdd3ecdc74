using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// Represents image brush.
	/// </summary>
	[Serializable]
	public class ImageBrush : Brush
	{
		/// <summary>
		/// The brush listens to the current source's Changing, ChangingCancel and Changed events.
		/// Exactly one source is subscribed at a time.
		/// </summary>
		private ImageSource _source = new ImageSource();
		private ImageStretch _stretch = ConfigSettings.ImageBrush.DefaultStretch;
		private ImageAlignmentX _alignmentX = ConfigSettings.ImageBrush.DefaultAlignmentX;
		private ImageAlignmentY _alignmentY = ConfigSettings.ImageBrush.DefaultAlignmentY;
		private TileMode _tileMode = ConfigSettings.ImageBrush.DefaultTileMode;
		private int _tileX = ConfigSettings.ImageBrush.DefaultTileCount;
		private int _tileY = ConfigSettings.ImageBrush.DefaultTileCount;

		/// <summary>
		/// Gets or sets the image source.
		/// </summary>
		public ImageSource Source
		{
			get { return _source; }
			set
			{
				// A null source is rejected, so the event unsubscribe that follows never runs on
				// null.
				if (value == null) throw new ArgumentNullException();
				// Assigning the instance already held does nothing. It does not double-subscribe
				// the handlers or raise an update.
				if (!object.ReferenceEquals(value, _source))
				{
					BeginUpdate();
					// The handlers are detached from the old source before the swap, so later
					// changes to the old source no longer reach this brush.
					_source.Changing -= Changing_EventHandler;
					_source.ChangingCancel -= ChangingCancel_EventHandler;
					_source.Changed -= Changed_EventHandler;
					_source = value;
					_source.Changing += Changing_EventHandler;
					_source.ChangingCancel += ChangingCancel_EventHandler;
					_source.Changed += Changed_EventHandler;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the image stretch style.
		/// </summary>
		public ImageStretch Stretch
		{
			get { return _stretch; }
			set
			{
				if (value != _stretch)
				{
					BeginUpdate();
					_stretch = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the image alignment x.
		/// </summary>
		public ImageAlignmentX AlignmentX
		{
			get { return _alignmentX; }
			set
			{
				if (value != _alignmentX)
				{
					BeginUpdate();
					_alignmentX = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the image alignment y.
		/// </summary>
		public ImageAlignmentY AlignmentY
		{
			get { return _alignmentY; }
			set
			{
				if (value != _alignmentY)
				{
					BeginUpdate();
					_alignmentY = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the image tile mode.
		/// </summary>
		public TileMode TileMode
		{
			get { return _tileMode; }
			set
			{
				if (value != _tileMode)
				{
					BeginUpdate();
					_tileMode = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the image tile count for x.
		/// </summary>
		public int TileX
		{
			get { return _tileX; }
			set
			{
				int tileX = value;
				// The range check comes before the equality test, so an out-of-range count throws
				// even when it matches the stored one.
				if (tileX < ConfigSettings.ImageBrush.MinimumTileCount || tileX > ConfigSettings.ImageBrush.MaximumTileCount)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (tileX != _tileX)
				{
					BeginUpdate();
					_tileX = tileX;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the image tile count for y.
		/// </summary>
		public int TileY
		{
			get { return _tileY; }
			set
			{
				int tileY = value;
				if (tileY < ConfigSettings.ImageBrush.MinimumTileCount || tileY > ConfigSettings.ImageBrush.MaximumTileCount)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (tileY != _tileY)
				{
					BeginUpdate();
					_tileY = tileY;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the ImageBrush class.
		/// </summary>
		public ImageBrush()
		{
			// Only this constructor wires the initial source directly. The other constructors
			// subscribe through the Source setter, which replaces the field's instance.
			_source.Changing += Changing_EventHandler;
			_source.ChangingCancel += ChangingCancel_EventHandler;
			_source.Changed += Changed_EventHandler;
		}
		/// <summary>
		/// Initializes a new instance of the ImageBrush class.
		/// </summary>
		public ImageBrush(ImageSource source)
		{
			this.Source = source;
		}
		/// <summary>
		/// Initializes a new instance of the ImageBrush class from the other specified ImageBrush.
		/// </summary>
		protected ImageBrush(ImageBrush source)
			: base(source)
		{
			// The source is cloned so the copy and the original do not share one image source or
			// its event subscriptions.
			this.Source = source.Source.Clone();
			this.Stretch = source.Stretch;
			this.AlignmentX = source.AlignmentX;
			this.AlignmentY = source.AlignmentY;
			this.TileMode = source.TileMode;
			this.TileX = source.TileX;
			this.TileY = source.TileY;
		}
		/// <summary>
		/// Copies the ImageBrush instance.
		/// </summary>
		public override Brush Clone()
		{
			return new ImageBrush(this);
		}

		/// <summary>
		/// Gets current version.
		/// </summary>
		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}
		/// <summary>
		/// Initializes a new instance of the ImageBrush class and restores its state from the specified System.Runtime.Serialization.SerializationInfo and System.Runtime.Serialization.StreamingContext.
		/// </summary>
		protected ImageBrush(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// GetValue throws if the version entry is missing. Streams below 1.0 keep the
			// defaults.
			Version version = (Version)info.GetValue("ImageBrush_Version", typeof(Version));
			if (version >= new Version(1, 0))
			{
				// Restoring through the setter subscribes this brush to the deserialized source's
				// events.
				this.Source = (ImageSource)info.GetValue("Source", typeof(ImageSource));
				this.Stretch = (ImageStretch)info.GetValue("Stretch", typeof(ImageStretch));
				this.AlignmentX = (ImageAlignmentX)info.GetValue("AlignmentX", typeof(ImageAlignmentX));
				this.AlignmentY = (ImageAlignmentY)info.GetValue("AlignmentY", typeof(ImageAlignmentY));
				this.TileMode = (TileMode)info.GetValue("TileMode", typeof(TileMode));
				this.TileX = (int)info.GetValue("TileX", typeof(int));
				this.TileY = (int)info.GetValue("TileY", typeof(int));
			}
		}

		/// <summary>
		/// Fills System.Runtime.Serialization.SerializationInfo with the object data.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The image source is stored as an object graph entry, so the serializer writes it
			// along with the brush.
			base.GetObjectData(info, context);
			info.AddValue("ImageBrush_Version", this.CurrentVersion);
			info.AddValue("Source", this.Source);
			info.AddValue("Stretch", this.Stretch);
			info.AddValue("AlignmentX", this.AlignmentX);
			info.AddValue("AlignmentY", this.AlignmentY);
			info.AddValue("TileMode", this.TileMode);
			info.AddValue("TileX", this.TileX);
			info.AddValue("TileY", this.TileY);
		}
	}
}
