/*
 * Abstract drawing back end: derived classes supply the shape, image, font and text methods, while
 * this base keeps per-object state such as output unit, screen and printer DPI and the printing
 * flag. One Drawing per thread is installed through the static Instance property. The static
 * ToOutputUnit and ToSpecifiedUnit helpers convert values between the calling thread's output unit
 * and another unit or DPI through UnitTypeConverter, and they throw InvalidOperationException when
 * no Drawing has been set on that thread.
 */
using System;

namespace EvvoDex.Core.Common
{
    public abstract class Drawing
	{
		#region Constructors

		/// <summary>
		/// ThreadStatic gives each thread its own slot, so an instance set on one thread is
		/// invisible to others and a new thread starts with null.
		/// </summary>
		[ThreadStatic]
		static Drawing _instance;

		protected Drawing() { }
		/// <summary>
		/// The _outputUnit field initializer runs before this body, so the configured unit is read
		/// first and then replaced by unit.
		/// </summary>
		protected Drawing(UnitType unit) { _outputUnit = unit; }

		#endregion

		#region Public interfaces

		#region States

		public static Drawing Instance
		{
			get
			{
				// Throws rather than returning null, so every static helper below fails fast on a
				// thread where Instance was never assigned; the setter accepts null, which puts
				// the thread back into that state.
				if (_instance == null)
					throw new InvalidOperationException();

				return _instance;
			}
			set { _instance = value; }
		}

		#endregion

		#region Drawing attributes

		/// <summary>
		/// Read from settings once per object when it is constructed; later settings changes reach
		/// an existing instance only if a derived class assigns OutputUnit.
		/// </summary>
		UnitType _outputUnit = ConfigSettings.Drawing.OutputUnit;

		public virtual UnitType OutputUnit
		{
			get { return _outputUnit; }
			// Only derived classes can change the unit after construction.
			protected set { _outputUnit = value; }
		}

		bool _isPrinting = false;

		public virtual Boolean IsPrinting
		{
			get { return _isPrinting; }
			set { _isPrinting = value; }
		}

		/// <summary>
		/// Starts at 96 per axis; the setters reject zero and negatives with
		/// ArgumentOutOfRangeException.
		/// </summary>
		double _dpiX = 96;

		public virtual Double DpiX
		{
			get { return _dpiX; }
			set
			{
				if (value <= 0)
					throw new ArgumentOutOfRangeException();

				_dpiX = value;
			}
		}

		double _dpiY = 96;

		public virtual Double DpiY
		{
			get { return _dpiY; }
			set
			{
				if (value <= 0)
					throw new ArgumentOutOfRangeException();

				_dpiY = value;
			}
		}

		/// <summary>
		/// Printer DPI starts at 0 and, unlike DpiX and DpiY, accepts 0; only negative values are
		/// rejected.
		/// </summary>
		double _printerDpiX = 0;

		public virtual Double PrinterDpiX
		{
			get { return _printerDpiX; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException();

				_printerDpiX = value;
			}
		}

		double _printerDpiY = 0;

		public virtual Double PrinterDpiY
		{
			get { return _printerDpiY; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException();

				_printerDpiY = value;
			}
		}

		/// <summary>
		/// Stored as a raw integer with no range check, so any value is accepted.
		/// </summary>
		int _imagePixelOffsetMode = 0;

		public virtual Int32 ImagePixelOffsetMode
		{
			get { return _imagePixelOffsetMode; }
			set { _imagePixelOffsetMode = value; }
		}

		#endregion

		#region Utilities

		/// <summary>
		/// Passes the output unit first and the caller's unit second; each ToSpecifiedUnit overload
		/// passes the same two in reverse order, so the two families are inverse calls on one
		/// converter.
		/// </summary>
		public static double ToOutputUnit(UnitType unit, double value)
		{
			return UnitTypeConverter.ToValue(Instance.OutputUnit, unit, value);
		}

		public static PointD ToOutputUnit(UnitType unit, PointD point)
		{
			return UnitTypeConverter.ToPoint(Instance.OutputUnit, unit, point);
		}

		public static SizeD ToOutputUnit(UnitType unit, SizeD size)
		{
			return UnitTypeConverter.ToSize(Instance.OutputUnit, unit, size);
		}

		public static RectD ToOutputUnit(UnitType unit, RectD rect)
		{
			return UnitTypeConverter.ToRect(Instance.OutputUnit, unit, rect);
		}

		/// <summary>
		/// These overloads take a DPI in place of a UnitType in the same argument position, with
		/// separate X and Y DPI for points, sizes and rectangles.
		/// </summary>
		public static double ToOutputUnit(double dpi, double value)
		{
			return UnitTypeConverter.ToValue(Instance.OutputUnit, dpi, value);
		}

		public static PointD ToOutputUnit(double dpiX, double dpiY, PointD point)
		{
			return UnitTypeConverter.ToPoint(Instance.OutputUnit, dpiX, dpiY, point);
		}

		public static SizeD ToOutputUnit(double dpiX, double dpiY, SizeD size)
		{
			return UnitTypeConverter.ToSize(Instance.OutputUnit, dpiX, dpiY, size);
		}

		public static RectD ToOutputUnit(double dpiX, double dpiY, RectD rect)
		{
			return UnitTypeConverter.ToRect(Instance.OutputUnit, dpiX, dpiY, rect);
		}

		public static double ToSpecifiedUnit(UnitType unit, double value)
		{
			return UnitTypeConverter.ToValue(unit, Instance.OutputUnit, value);
		}

		public static PointD ToSpecifiedUnit(UnitType unit, PointD point)
		{
			return UnitTypeConverter.ToPoint(unit, Instance.OutputUnit, point);
		}

		public static SizeD ToSpecifiedUnit(UnitType unit, SizeD size)
		{
			return UnitTypeConverter.ToSize(unit, Instance.OutputUnit, size);
		}

		public static RectD ToSpecifiedUnit(UnitType unit, RectD rect)
		{
			return UnitTypeConverter.ToRect(unit, Instance.OutputUnit, rect);
		}

		public static double ToSpecifiedUnit(double dpi, double value)
		{
			return UnitTypeConverter.ToValue(dpi, Instance.OutputUnit, value);
		}

		public static PointD ToSpecifiedUnit(double dpiX, double dpiY, PointD point)
		{
			return UnitTypeConverter.ToPoint(dpiX, dpiY, Instance.OutputUnit, point);
		}

		public static SizeD ToSpecifiedUnit(double dpiX, double dpiY, SizeD size)
		{
			return UnitTypeConverter.ToSize(dpiX, dpiY, Instance.OutputUnit, size);
		}

		public static RectD ToSpecifiedUnit(double dpiX, double dpiY, RectD rect)
		{
			return UnitTypeConverter.ToRect(dpiX, dpiY, Instance.OutputUnit, rect);
		}

		#endregion

		#endregion

		#region Context methods

		public abstract void ReadyDraw(Matrix matrix, double opacity);
        public abstract object BeginDraw(object drawingObject, UnitType unit);
		public abstract object BeginDraw(object drawingObject, UnitType unit, Matrix matrix, double opacity);
		public abstract void EndDraw();

		#endregion

		#region Object drawing methods

		public abstract void DrawRectangle(Brush fill, Pen stroke, RectD rect);
		public abstract void DrawRoundRectangle(Brush fill, Pen stroke, RectD rect, double radiusX, double radiusY);
		public abstract void DrawEllipse(Brush fill, Pen stroke, RectD rect);
		public abstract void DrawArc(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, Boolean isClockwise);
		public abstract void DrawPie(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, Boolean isClockwise);
		public abstract void DrawChord(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, Boolean isClockwise);
		public abstract void DrawLine(Pen stroke, RectD rect, PointD startPoint, PointD endPoint);
		public abstract void DrawLines(Brush fill, Pen stroke, RectD rect, PointCollection points);
		public abstract void DrawBeziers(Brush fill, Pen stroke, RectD rect, PointCollection points);

		#endregion

		#region Image adjustment methods

		public abstract bool GetImageInfo(Byte[] bytes, out Int32 width, out Int32 height, out Double dpiX, out Double dpiY);

		public abstract ImageSource GetAdjustmentSource(ImageSource source, ImageAdjustment adjustment);

		public abstract object GetAdjustmentImage(ImageSource source, ImageAdjustment adjustment);

		#endregion

		#region Image drawing methods

		public abstract void DrawImage(RectD rect, ImageSource source, ImageAttributes attributes);

		#endregion

		#region Text metrics methods

		public abstract SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction);

		#endregion

		#region Font methods

		public abstract String[] GetFontNames();
		public abstract Object GetFontFamily(String fontName);

		#endregion

		#region Text drawing methods

		public abstract void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow);

		#endregion
	}
}
