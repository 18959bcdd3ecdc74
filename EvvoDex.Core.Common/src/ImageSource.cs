using System;
using System.IO;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
	#region ImageSource

	/// <summary>
	/// Image source
	/// </summary>
    [Serializable]
    public class ImageSource : ObjectBase
    {
		#region Private Fields

		/// <summary>
		/// When this is null every other field is zero and the View setters are silently ignored.
		/// </summary>
		private byte[] _data;
		private int _width;
		private int _height;
		private double _dpiX;
		private double _dpiY;
		private int _viewX;
		private int _viewY;
		private int _viewWidth;
		private int _viewHeight;
        private bool _fixedAspect = true;
        private ImageSourceSizeMode _sizeMode;

		#endregion

		#region Public Properties

		/// <summary>
		/// Can I use the data?
		/// </summary>
		public bool CanUse
		{
			get { return (Data != null); }
		}

		/// <summary>
		/// Image data
		/// </summary>
		public byte[] Data
		{
			get { return _data; }
		}

		/// <summary>
		/// Image width
		/// </summary>
		public int Width
		{
			get { return _width; }
		}

		/// <summary>
		/// Image height
		/// </summary>
		public int Height
		{
			get {return _height; }
		}

		/// <summary>
		/// DPI for X
		/// </summary>
		public double DpiX
		{
			get { return _dpiX; }
		}

		/// <summary>
		/// DPI for Y
		/// </summary>
		public double DpiY
		{
			get { return _dpiY; }
		}

		/// <summary>
		/// The clip area of the view for X
		/// </summary>
		public int ViewX
		{
			get { return _viewX; }
			set
			{
				if (_data == null)
				{
                    return;
				}
                
				// ViewX must lie inside the image, from 0 to Width - 1; the sum ViewX + ViewWidth
				// is not checked against Width.
				if (value < 0 || value >= this.Width)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _viewX)
				{
                    BeginUpdate();
					_viewX = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// The clip area of the view for Y
		/// </summary>
		public int ViewY
		{
			get { return _viewY; }
			set
			{
				if (_data == null)
				{
					return;
				}
                
				if (value < 0 || value >= this.Height)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _viewY)
				{
                    BeginUpdate();

                    _viewY = value;

                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// The clip area of the view for width
		/// </summary>
		public int ViewWidth
		{
			get { return _viewWidth; }
			set
			{
				if (_data == null)
				{
					return;
				}
                
				// Width must be at least 1 and at most the full image width, so for a 640-wide
				// image 1..640 is accepted.
				if (value <= 0 || value > this.Width)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _viewWidth)
				{
                    BeginUpdate();
					_viewWidth = value;
                    EndUpdate(true);
                }
			}
		}

		/// <summary>
		/// The clip area of the view for height
		/// </summary>
		public int ViewHeight
		{
			get { return _viewHeight; }
			set
			{
				if (_data == null)
				{
					return;
				}
                
				if (value <= 0 || value > this.Height)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != _viewHeight)
				{
                    BeginUpdate();
					_viewHeight = value;
                    EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// [OBSOLETE] The clip area of the view fix aspect
		/// </summary>
        [Obsolete("Please use the \"SizeMode\"")]
        public bool FixedAspect
		{
            get { return _fixedAspect; }
            set
            {
                BeginUpdate();
                _fixedAspect = value;
                // Keeps the two flags in step: true maps to Zoom and false to StretchImage.
                _sizeMode = (_fixedAspect ? ImageSourceSizeMode.Zoom : ImageSourceSizeMode.StretchImage);
                EndUpdate(true);
            }
		}

        /// <summary>
        /// The clip area of the view size mode
        /// </summary>
        public ImageSourceSizeMode SizeMode
        {
            get { return _sizeMode; }
            set
            {
                if (value != _sizeMode)
                {
                    BeginUpdate();
                    _sizeMode = value;
                    // Every mode except StretchImage counts as a fixed aspect, which keeps the
                    // obsolete flag readable.
                    _fixedAspect = (_sizeMode != ImageSourceSizeMode.StretchImage);
                    EndUpdate(true);
                }
            }
        }
		#endregion

        #region Constructor, Destructor

		/// <summary>
		/// Constructor
		/// </summary>
        public ImageSource()
            : base()
        {
        }

		/// <summary>
		/// Constructor: reads the file at once, so it may be deleted afterwards
		/// </summary>
        /// <param name="pathName">File Path</param>
        public ImageSource(string pathName)
            : this()
        {
            Load(pathName);
        }

		/// <summary>
		/// Constructor
		/// </summary>
        /// <param name="source">source</param>
        protected ImageSource(ImageSource source)
        {
            if (source.CanUse)
            {
                try
                {
                    // The buffer is copied so the clone never shares its bytes with the source.
                    this._data = new byte[source.Data.Length];
                    source.Data.CopyTo(this._data, 0);
                    this._width = source.Width;
                    this._height = source.Height;
                    this._dpiX = source.DpiX;
                    this._dpiY = source.DpiY;
                    // Dimensions must be set before the View properties, because their setters
                    // validate against Width and Height.
                    this.ViewX = source.ViewX;
                    this.ViewY = source.ViewY;
                    this.ViewWidth = source.ViewWidth;
                    this.ViewHeight = source.ViewHeight;
                    this.SizeMode = source.SizeMode;
                }
                catch (Exception ex)
                {
                    // A failure here leaves a partly filled copy: data and size may be set while
                    // later view values stay at their defaults.
                    Trace.Core.TraceData(System.Diagnostics.TraceEventType.Warning, 0, ex);
                }
            }
        }

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>Clone</returns>
        public virtual ImageSource Clone()
        {
            return new ImageSource(this);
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
				return new Version(1, 2);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		protected ImageSource(SerializationInfo info, StreamingContext context)
		{
			Version dataVersion = (Version)info.GetValue(@"ImageSource_Version", typeof(Version));

			// Reading order matters: initialize must run first so the View setters have image
			// dimensions to check against.
			if (dataVersion >= new Version(1, 0))
			{
				byte[] data = (byte[])info.GetValue(@"Data", typeof(byte[]));
                // Resets the view to the full image, which the stored view values then override.
                initialize(data);

				this.ViewX = (int)info.GetValue(@"ViewX", typeof(int));
				this.ViewY = (int)info.GetValue(@"ViewY", typeof(int));
				this.ViewWidth = (int)info.GetValue(@"ViewWidth", typeof(int));
				this.ViewHeight = (int)info.GetValue(@"ViewHeight", typeof(int));
			}

			if (dataVersion >= new Version(1, 1))
			{
                // For 1.1 data this derives SizeMode from the flag; 1.2 data then overwrites it
                // with the stored SizeMode.
                this.FixedAspect = (bool)info.GetValue(@"FixedAspect", typeof(bool));
			}

            if (dataVersion >= new Version(1, 2))
            {
                this.SizeMode = (ImageSourceSizeMode)info.GetValue(@"SizeMode", typeof(ImageSourceSizeMode));
            }
		}

		/// <summary>
		/// ISerializable
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(@"ImageSource_Version", CurrentVersion);

            info.AddValue(@"Data", Data);
            info.AddValue(@"ViewX", ViewX);
            info.AddValue(@"ViewY", ViewY);
            info.AddValue(@"ViewWidth", ViewWidth);
            info.AddValue(@"ViewHeight", ViewHeight);
            info.AddValue(@"FixedAspect", FixedAspect);
            info.AddValue(@"SizeMode", SizeMode);
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Load a source
		/// </summary>
		/// <param name="pathName">File Path</param>
		/// <returns>Success or Failed</returns>
		public bool Load(string pathName)
		{
			bool retn = false;

			try
			{
				// A null or empty path clears the source and reports failure instead of throwing.
				if (string.IsNullOrEmpty(pathName))
				{
                    return initialize(null);
				}

				using (FileStream fs = new FileStream(pathName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read))
				{
                    retn = Load(fs);
				}
			}
			catch (Exception ex)
			{
				// File errors are logged and turned into an empty source with a false result,
				// never rethrown.
				Trace.Core.TraceData(
                    System.Diagnostics.TraceEventType.Warning, 
                    0, 
                    ex);

                retn = initialize(null);
			}

            return retn;
		}

		/// <summary>
		/// Load a source
		/// </summary>
        /// <param name="stream">stream</param>
		/// <returns>Success or Failed</returns>
		public bool Load(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(@"stream");
			}

			byte[] data = null;

			if (stream.CanRead)
			{
				// The whole stream is read into one buffer; the int cast limits usable length to
				// int.MaxValue bytes.
				long sz = stream.Length;
                data = new byte[sz];
                // Rewinds so a stream already read partway still loads from its start, which
                // requires a seekable stream.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
				// A single Read call may return fewer bytes than requested, leaving the buffer
				// tail zero-filled.
				stream.Read(data, 0, (int)sz);
			}

			return initialize(data);
		}

		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="bytes">Array data of binary</param>
		/// <returns>Success or Failed</returns>
		protected bool initialize(byte[] bytes)
		{
			int w = 0;
			int h = 0;
			double dpiX = 0.0;
			double dpiY = 0.0;

			// GetImageInfo decides whether the bytes hold a usable image; on success the view is
			// reset to cover the whole image.
			if (Drawing.Instance.GetImageInfo(bytes, out w, out h, out dpiX, out dpiY))
			{
                BeginUpdate();

                this._data = bytes;
                this._width = w;
                this._height = h;
                this._dpiX = dpiX;
                this._dpiY = dpiY;
                this._viewX = this._viewY = 0;
                this._viewWidth = w;
                this._viewHeight = h;

                EndUpdate(true);
			}
			else
			{
                // On failure every field is cleared, so a failed load drops any previously loaded
                // image.
                BeginUpdate();
                this._data = null;
                this._width = 0;
                this._height = 0;
                this._dpiX = 0.0;
                this._dpiY = 0.0;
                this._viewX = this._viewY = 0;
                this._viewWidth = 0;
                this._viewHeight = 0;
                EndUpdate(true);
			}

			// Success means the image has a positive width and height, not merely that
			// GetImageInfo returned true.
			return (w > 0 && h > 0);
		}

		/// <summary>
		/// Get the size of image
		/// </summary>
		/// <param name="unit">Unit type</param>
		/// <returns>Size of image</returns>
		public SizeD GetImageSize(UnitType unit)
		{
			// Converts pixels using each axis's own DPI, so non-square pixels give different scale
			// factors for width and height.
			return UnitTypeConverter.ToSize(unit, this.DpiX, this.DpiY, new SizeD(this.Width, this.Height));
		}

		#endregion
    }

	#endregion
}
