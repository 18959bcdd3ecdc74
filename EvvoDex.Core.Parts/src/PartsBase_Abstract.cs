/*
 * PartsBase's properties. Most setters do nothing when the value is unchanged and otherwise wrap
 * the write in BeginUpdate/EndUpdate. Unit converts Bounds to the new unit, Location and Size each
 * change one part of Bounds, and the angle and flip properties write into the Transform, whose
 * events the part subscribes to. RenderMatrix and RenderBounds are recomputed on each read, and
 * Selected raises its own pair of events instead of an update.
 */
using System;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
    public partial class PartsBase
    {
        #region Abstract/Virtual Methods and Properties

        public virtual string Name
        {
            get
            {
                return _name;
            }

            set
            {
                if (value != _name)
                {
                    this.BeginUpdate();
                    _name = value;
                    this.EndUpdate();
                }
            }
        }

        public virtual UnitType Unit
        {
            get
            {
                return _unit;
            }

            set
            {
                if (value != _unit)
                {
                    this.BeginUpdate();

                    // GetPartsBounds reads this.Unit as the source unit, so the conversion must
                    // happen before _unit changes.
                    _bounds = GetPartsBounds(value);
                    _unit   = value;

                    this.EndUpdate();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RectD Bounds
        {
            get
            {
                return _bounds;
            }

            set
            {
                if (value != _bounds)
                {
                    this.BeginUpdate();
                    _bounds = value;
                    this.EndUpdate();
                }
            }
        }

        public virtual PointD Location
        {
            get
            {
                return _bounds.Location;
            }

            set
            {
                // Only the position of the bounds changes; the size stays the same.
                if (value != _bounds.Location)
                {
                    this.BeginUpdate();
                    _bounds.Location = value;
                    this.EndUpdate();
                }
            }
        }

        public virtual SizeD Size
        {
            get
            {
                return _bounds.Size;
            }

            set
            {
                // A negative width or height is ignored without error, leaving Size as it was.
                if (value.Width >= 0 && value.Height >= 0 && value != _bounds.Size)
                {
                    this.BeginUpdate();
                    _bounds.Size = value;
                    this.EndUpdate();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual SizeD DefaultSize
        {
            get
            {
                // Both sides take the smaller side: 80 by 50 gives 50 by 50, and 30 by 70 gives 30
                // by 30.
                SizeD size = this.Size;

                if (size.Width < size.Height)
                {
                    size.Height = size.Width;
                }
                else
                {
                    size.Width = size.Height;
                }

                return size;
            }
        }

        /// <summary>
        /// Because this is protected, outside code can change the transform only through the angle
        /// and flip properties below.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        protected virtual Transform Transform
        {
            get
            {
                return _transform;
            }

            set
            {
                if (value != _transform)
                {
                    this.BeginUpdate();

                    // The subscriptions move from the old transform to the new one, so only the
                    // current transform reports changes into this part.
                    _transform.Changing       -= new EventHandler(this.Changing_EventHandler);
                    _transform.ChangingCancel -= new EventHandler(this.ChangingCancel_EventHandler);
                    _transform.Changed        -= new EventHandler(this.Changed_EventHandler);

                    _transform                 = value;

                    _transform.Changing       += new EventHandler(this.Changing_EventHandler);
                    _transform.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
                    _transform.Changed        += new EventHandler(this.Changed_EventHandler);

                    this.EndUpdate();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual Matrix RenderMatrix
        {
            get
            {
                // The matrix is built on each read from the transform, the unit and the centre of
                // Bounds, so it follows any change to them.
                return _transform.GetRenderMatrix(this.Unit, this.Bounds.Center);
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual RectD RenderBounds
        {
            get
            {
                RectD bounds = this.Bounds;
                PointD[] points = new PointD[]
                                             {
                                                 bounds.TopLeft,
                                                 bounds.TopRight,
                                                 bounds.BottomRight,
                                                 bounds.BottomLeft
                                             };

                Matrix matrix = this.RenderMatrix;
                // The four corners go through the render matrix. A rectangle built from the
                // transformed top pair is then joined with one built from the bottom pair to
                // enclose the transformed outline.
                matrix.Transform(points);

                return RectD.Union(new RectD(points[0], points[1]), new RectD(points[2], points[3]));
            }
        }

        public virtual double SkewAngleX
        {
            get
            {
                return _transform.SkewAngleX;
            }

            set
            {
                // There is no update bracket here, so any change notice has to come from the
                // Transform's own events, which the part subscribes to.
                if (value != _transform.SkewAngleX)
                {
                    _transform.SkewAngleX = value;
                }
            }
        }

        public virtual double SkewAngleY
        {
            get
            {
                return _transform.SkewAngleY;
            }

            set
            {
                if (value != _transform.SkewAngleY)
                {
                    _transform.SkewAngleY = value;
                }
            }
        }

        public virtual double RotationAngle
        {
            get
            {
                return _transform.RotationAngle;
            }

            set
            {
                // Like the skew setters, this relies on the Transform's events for notification.
                if (value != _transform.RotationAngle)
                {
                    _transform.RotationAngle = value;
                }
            }
        }

        public virtual FlipType FlipType
        {
            get
            {
                return _transform.FlipType;
            }

            set
            {
                if (value != _transform.FlipType)
                {
                    _transform.FlipType = value;
                }
            }
        }

        public virtual double Opacity
        {
            get
            {
                return _opacity;
            }

            set
            {
                // There is no range check; any double is stored.
                if (value != _opacity)
                {
                    this.BeginUpdate();
                    _opacity = value;
                    this.EndUpdate();
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual bool Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                if (value != _selected)
                {
                    // Selection raises SelectedChanging and SelectedChanged instead of the update
                    // bracket, so selecting a part is reported on separate events from changes to
                    // its content.
                    this.OnSelectedChanging(this);
                    _selected = value;
                    this.OnSelectedChanged(this);
                }
            }
        }

        public virtual bool Editable
        {
            get
            {
                return _editable;
            }

            set
            {
                if (value != _editable)
                {
                    this.BeginUpdate();
                    _editable = value;
                    this.EndUpdate();
                }
            }
        }

        public virtual bool Printable
        {
            get
            {
                return _printable;
            }

            set
            {
                if (value != _printable)
                {
                    this.BeginUpdate();
                    _printable = value;
                    this.EndUpdate();
                }
            }
        }

        public virtual bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                if (value != _visible)
                {
                    this.BeginUpdate();
                    _visible = value;
                    this.EndUpdate();
                }
            }
        }

        #endregion
    }
}
