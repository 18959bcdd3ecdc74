/*
 * A serializable description of a paper sheet: an ID, group, company and product names, a unit,
 * and a width and height. Each setter changes the field and calls OnChanged only when the value
 * differs, and Width and Height reject values of zero or less. Serialization writes a version
 * entry ahead of the fields, and Render draws the sheet's outline in its own unit.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
    [Serializable]
    public class Paper : ObjectBase
    {
        private uint _id = 0;
        private string _groupName = string.Empty;
        private string _companyName = string.Empty;
        private string _productName = string.Empty;
        private UnitType _unit = UnitType.Millimeter;
        /// <summary>
        /// A new Paper starts at 0 by 0, a size the Width and Height setters would reject.
        /// </summary>
        private double _width = 0;
        private double _height = 0;

        #region Properties
        public uint ID
        {
            get { return _id; }
            set
            {
                if (value != _id)
                {
                    _id = value; 
                    OnChanged(this);
                }
            }
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                if (value != _groupName)
                {
                    _groupName = value; 
                    OnChanged(this);
                }
            }
        }

        public string CompanyName
        {
            get { return _companyName; }
            set
            {
                if (value != _companyName)
                {
                    _companyName = value; 
                    OnChanged(this);
                }
            }
        }

        public string ProductName
        {
            get { return _productName; }
            set
            {
                if (value != _productName)
                {
                    _productName = value;
                    OnChanged(this);
                }
            }
        }

        public UnitType Unit
        {
            get { return _unit; }
            set
            {
                if (value != _unit)
                {
                    _unit = value;
                    OnChanged(this);
                }
            }
        }

        /// <summary>
        /// Values of zero or less throw before any comparison, so assigning 0 fails even while the
        /// field still holds its initial 0.
        /// </summary>
        public double Width
        {
            get { return _width; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (value != _width)
                {
                    _width = value;
                    OnChanged(this);
                }
            }
        }

        public double Height
        {
            get { return _height; }
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (value != _height)
                {
                    _height = value;
                    OnChanged(this);
                }
            }
        }

        /// <summary>
        /// Builds a new instance on every get, so callers can change the result without affecting
        /// one another: an A4 sheet of 210 by 297 in millimeters.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public static Paper DefaultPaper
        {
            get
            {
                var paper = new Paper();
                paper.GroupName = "定形";
                paper.CompanyName = "(定形)";
                paper.ProductName = "A4";
                paper.Unit = UnitType.Millimeter;
                paper.Width = 210;
                paper.Height = 297;

                return paper;
            }
        }
        #endregion

        public Paper()
        {
        }

        /// <summary>
        /// The setters run in this order, so a non-positive width throws before the height is
        /// looked at.
        /// </summary>
        public Paper(UnitType unit, double width, double height)
        {
            Unit = unit;
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Width and height are copied straight into the fields, which skips the positive-size
        /// check: a copy of a default Paper keeps 0 by 0 without throwing. Parent comes from the
        /// base copy constructor and refers to the same object.
        /// </summary>
        protected Paper(Paper source) : base(source)
        {
            ID = source.ID;
            GroupName = source.GroupName;
            CompanyName = source.CompanyName;
            ProductName = source.ProductName;
            Unit = source.Unit;
            _width = source.Width;
            _height = source.Height;
        }

        #region Implementation of ICloneable
        /// <summary>
        /// Hides ObjectBase.Clone with new rather than overriding it. This overload returns a
        /// field-by-field copy made by the copy constructor.
        /// </summary>
        public new Paper Clone()
        {
            return new Paper(this);
        }
        #endregion

        #region Implementation of ICurrentVersion
        /// <summary>
        /// Hides the base version. GetObjectData stores this value as "Paper_Version", and the
        /// deserialization constructor compares against it.
        /// </summary>
        public new Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }
        #endregion

        #region Implementation of ISerializable
        /// <summary>
        /// All fields are read only when the stored version is at least 1.0. Otherwise the instance
        /// keeps its defaults. Width and height go straight into the fields, so stored sizes are
        /// not checked.
        /// </summary>
        protected Paper(SerializationInfo info, StreamingContext context): base(info, context)
        {
            var version = (Version)info.GetValue("Paper_Version", typeof(Version));

            if (version >= new Version(1, 0))
            {
                ID = (uint)info.GetValue("ID", typeof(uint));
                GroupName = (string)info.GetValue("GroupName", typeof(string));
                CompanyName = (string)info.GetValue("CompanyName", typeof(string));
                ProductName = (string)info.GetValue("ProductName", typeof(string));
                Unit = (UnitType)info.GetValue("Unit", typeof(UnitType));
                _width = (double)info.GetValue("Width", typeof(double));
                _height = (double)info.GetValue("Height", typeof(double));
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Paper_Version", CurrentVersion);
            info.AddValue("ID", ID);
            info.AddValue("GroupName", GroupName);
            info.AddValue("CompanyName", CompanyName);
            info.AddValue("ProductName", ProductName);
            info.AddValue("Unit", Unit);
            info.AddValue("Width", Width);
            info.AddValue("Height", Height);
        }
        #endregion

        #region Rendering
        /// <summary>
        /// Inside one BeginDraw and EndDraw pair on Drawing.Instance, draws a rectangle from the
        /// origin sized Width by Height in the paper's Unit, filled with Brushes.White and outlined
        /// with Pens.Black.
        /// </summary>
        public virtual void Render(object drawingObject)
        {
            var unit = Unit;
            var pen = Pens.Black;
            var brush = Brushes.White;
            var rectangle = new RectD(0, 0, Width, Height);

            var drawing = Drawing.Instance;
            drawing.BeginDraw(drawingObject, unit);
            {
                drawing.DrawRectangle(brush, pen, rectangle);
            }
            drawing.EndDraw();
        }
        #endregion
    }
}
