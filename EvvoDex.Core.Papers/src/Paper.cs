#region Using Directives

using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

#endregion

namespace EvvoDex.Core.Papers
{
	#region Paper

	/// <summary>
	/// Represents the paper setting class.
	/// </summary>
	[Serializable]
	public class Paper : ObjectBase
	{
		#region Variables

		/// <summary>
		/// Indicates the paper identifier.	
		/// </summary>
		private uint _id;

		/// <summary>
		/// Indicates the paper group name.
		/// </summary>
		private string _groupName = string.Empty;

		/// <summary>
		/// Indicates the printer company name.
		/// </summary>
		private string _companyName = string.Empty;

		/// <summary>
		/// Indicates the printer product name.
		/// </summary>
		private string _productName = string.Empty;

		/// <summary>
		/// Indicates the paper unit.
		/// </summary>
		private UnitType _unit;

		/// <summary>
		/// Indicates the paper width.
		/// </summary>
		private double _width;

		/// <summary>
		/// Indicates the paper height.
		/// </summary>
		private double _height;

		#endregion

		#region Properties

		#region ID

		/// <summary>
		/// Gets or sets the paper identifier.
		/// </summary>
		public uint ID
		{
			// Gets the paper ID
			get { return _id; }
			// Sets the paper ID.
			set
			{
				// Determine if the paper identifier has changed.
				if (value != _id)
				{
					// The change is raised only when the value differs, so setting the same ID
					// again notifies nobody.
					_id = value;
					OnChanged(this);
				}
			}
		}

		#endregion

		#region GroupName

		/// <summary>
		/// Gets or sets the paper group name.
		/// </summary>
		public string GroupName
		{
			// Gets the paper group name.
			get { return _groupName; }
			// Sets the paper group name.
			set
			{
				// Determine if the paper group name has changed.
				if (value != _groupName)
				{
					// A null value also counts as a change here and is stored as null, replacing
					// the empty default.
					_groupName = value;
					OnChanged(this);
				}
			}
		}

		#endregion

		#region CompanyName

		/// <summary>
		/// Gets or sets the printer company name.
		/// </summary>
		public string CompanyName
		{
			// Gets the printer company name.
			get { return _companyName; }
			// Sets the printer company name.
			set
			{
				// Determine if the printer company name has changed.
				if (value != _companyName)
				{
					_companyName = value;
					OnChanged(this);
				}
			}
		}

		#endregion

		#region ProductName

		/// <summary>
		/// Gets or sets the printer product name.
		/// </summary>
		public string ProductName
		{
			// Gets the printer product name.
			get { return _productName; }
			// Sets the printer product name.
			set
			{
				// Determine if the printer product name has changed.
				if (value != _productName)
				{
					_productName = value;
					OnChanged(this);
				}
			}
		}

		#endregion

		#region Unit

		/// <summary>
		/// Gets or sets the paper unit.
		/// </summary>
		public UnitType Unit
		{
			// Gets the paper unit.
			get { return _unit; }
			// Sets the paper unit.
			set
			{
				// Determine that the paper unit has changed.
				if (value != _unit)
				{
					_unit = value;
					OnChanged(this);
				}
			}
		}

		#endregion

		#region Width

		/// <summary>
		/// Gets or sets the paper width.
		/// </summary>
		public double Width
		{
			// Gets the paper width.
			get { return _width; }
			// Sets the paper width.
			set
			{
				// Determine if an exception will occur.
				if (value <= 0.0)
					// End processing.
					throw new ArgumentOutOfRangeException();

				// Determine the paper width has changed.
				if (value != _width)
				{
					// The check above runs first, so a zero or negative width never reaches the
					// field or raises a change.
					_width = value;
					OnChanged(this);
				}
			}
		}

		#endregion

		#region Height

		/// <summary>
		/// Gets or sets the paper height.
		/// </summary>
		public double Height
		{
			// Gets the paper height.
			get { return _height; }
			// Sets the paper height.
			set
			{
				// Determine if an exception will occur.
				if (value <= 0.0)
					// End processing.
					throw new ArgumentOutOfRangeException();

				// Determine the paper height has been changed.
				if (value != _height)
				{
					// Because a new Paper starts with zero height and the setter rejects zero, a
					// paper built with the parameterless constructor keeps zero until a positive
					// value is set.
					_height = value;
					OnChanged(this);
				}
			}
		}

		#endregion

		#region DefaultPaper

		/// <summary>
		/// Gets the default paper object.
		/// </summary>
		public static Paper DefaultPaper
		{
			// Gets the default paper object. (Type of paper is A4 (210.0 x 297.0 mm))
			get
			{
				// Generate the paper object.
				Paper paper			= new Paper();
				// Each assignment goes through the setter and raises its own change, so building
				// the default paper raises five changes before it is returned (the unit is already millimetres).
				paper.GroupName		= "定形";
				paper.CompanyName	= "(定形)";
				paper.ProductName	= "A4";
				paper.Unit			= UnitType.Millimeter;
				// A4 in millimetres, width 210.0 by height 297.0; both pass the positive-size
				// check.
				paper.Width			= 210.0;
				paper.Height		= 297.0;

				// Returns the paper object.
				return paper;
			}
		}

		#endregion

		#endregion

		#region Construction and Destruction

		#region Paper()

		/// <summary>
		/// Initializes a new instance of the <see cref="Paper"/> class.
		/// </summary>
		public Paper()
		{
		}

		#endregion

		#region Paper(UnitType unit, double width, double height)

		/// <summary>
		/// Initializes a new instance of the <see cref="Paper"/> class.
		/// </summary>
		/// <param name="unit">One of the <see cref="UnitType"/> values.</param>
		/// <param name="width">The width of the paper.</param>
		/// <param name="height">The height of the paper.</param>
		public Paper(UnitType unit, double width, double height)
		{
			// Set the width and the height.
			Unit	= unit;
			// Width and Height throw on values at or below zero, so this constructor never yields
			// a paper with a non-positive size.
			Width	= width;
			Height	= height;
		}

		#endregion

		#region Paper(Paper source)

		/// <summary>
		/// Initializes a new instance of the <see cref="Paper"/> class.
		/// </summary>
		/// <param name="source">A <see cref="Paper"/> object to clone properties.</param>
		/// <remarks>Called by the Clone method.</remarks>
		protected Paper(Paper source) : base(source)
		{
			// Copy the paper settings from the source object.
			ID			= source.ID;
			// Properties are copied through the setters, so the clone raises a change for each
			// value that differs from its starting default.
			GroupName	= source.GroupName;
			CompanyName	= source.CompanyName;
			ProductName	= source.ProductName;
			Unit		= source.Unit;
			// A source built by the parameterless constructor still has zero width and height, which
			// the setters reject, so only positive sizes are copied and zero is left as it starts.
			if (source.Width > 0.0) Width = source.Width;
			if (source.Height > 0.0) Height = source.Height;
		}

		#endregion

		#endregion

		#region Methods

		#region (Public) Clone

		/// <summary>
		/// Creates and returns a copy of this instance.
		/// </summary>
		/// <returns>A copy of this instance.</returns>
		public Paper Clone()
		{
			// Returns a copy of this instance.
			return new Paper(this);
		}

		#endregion

		#endregion

		#region ISerializable

		#region (Public) Property

		#region CurrentVersion

		/// <summary>
		/// The version written with each paper is 1.0; the restoring constructor reads fields only
		/// when the stored version is at least 1.0.
		/// </summary>
		public Version CurrentVersion
		{
			// Gets the current version of this class.
			get { return new Version(1, 0); }
		}

		#endregion

		#endregion

		#region (Protected) Paper(SerializationInfo info, StreamingContext context)

		/// <summary>
		/// Initializes a new instance of the <see cref="Paper"/> class with serialized data.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object</param>
		/// <param name="context">A <see cref="StreamingContext"/> object.</param>
		protected Paper(SerializationInfo info, StreamingContext context)
		{
			// Deserialize process
			try
			{
				// Restore the class version of serializable object.			
				Version ver = (Version)info.GetValue("Paper_Version", typeof(Version));

				// Determine the class version of serializable object is equal or greater to 'Paper_Ver1.0'.
				if (ver >= new Version(1, 0))
				{
					// Restore the paper settings in the serialization info.
					ID			= (uint)info.GetValue("ID", typeof(uint));
					// These values are restored through the setters, except width and height, which
					// are stored in the fields directly because an unsized paper is saved with zero.
					GroupName	= (string)info.GetValue("GroupName", typeof(string));
					CompanyName	= (string)info.GetValue("CompanyName", typeof(string));
					ProductName	= (string)info.GetValue("ProductName", typeof(string));
					Unit		= (UnitType)info.GetValue("Unit", typeof(UnitType));
					// Width is restored before Height.
					_width		= (double)info.GetValue("Width", typeof(double));
					_height		= (double)info.GetValue("Height", typeof(double));
				}
			}
			catch (SerializationException ex)
			{
				// Outputs the reasons for the failure of serialization.
				Console.WriteLine("Failed to serialize. Reason: " + ex.Message);

				// End processing.
				throw;
			}
		}

		#endregion

		#region (Public) GetObjectData(SerializationInfo info, StreamingContext context)

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object. 
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object.</param>
		/// <param name="context">A <see cref="StreamingContext"/> object.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The key names written here must match those read in the restoring constructor, or
			// loading a saved file fails.
			try
			{
				// Add the current version of the serializable data to the serialization info.
				info.AddValue("Paper_Version", CurrentVersion);

				// Add the paper settings to the serialization info.
				info.AddValue("ID", ID);
				info.AddValue("GroupName", GroupName);
				info.AddValue("CompanyName", CompanyName);
				info.AddValue("ProductName", ProductName);
				info.AddValue("Unit", Unit);
				info.AddValue("Width", Width);
				info.AddValue("Height", Height);
			}
			catch (SerializationException ex)
			{
				// Outputs the reasons for the failure of serialization.
				Console.WriteLine("Failed to serialize. Reason: " + ex.Message);

				// End processing.
				throw;
			}
		}

		#endregion

		#endregion

		#region Render

		/// <summary>
		/// Renders the paper shape.
		/// </summary>
		/// <param name="drawingObject">Drawing object.</param>
		public virtual void Render(object drawingObject)
		{
			// Initailize local variables.
			UnitType unit	= Unit;
			// The rectangle starts at the origin and has the paper size in the paper's own unit,
			// filled white with no outline pen.
			Brush brush		= Brushes.White;
			RectD rect		= new RectD(0.0, 0.0, Width, Height);
			Drawing drawing	= Drawing.Instance;

			// Draw paper rectangle.
			drawing.BeginDraw(drawingObject, unit);
			drawing.DrawRectangle(brush, (Pen)null, rect);
			drawing.EndDraw();
		}

		#endregion
	}

	#endregion
}
