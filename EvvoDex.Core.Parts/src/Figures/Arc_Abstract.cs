/*
 * Arc's properties. The closed flag follows the shape, and angles are normalized on the way in.
 * Start and end points are mapped to and from angles on the bounds ellipse, and IsLargeArc derives
 * the sweep size from the two angles and the direction. Every real change is wrapped in
 * BeginUpdate/EndUpdate.
 */
using System;
using System.ComponentModel;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    public partial class Arc
    {
        #region Abstract/Virtual Methods and Properties

        [Browsable(false)]
        public override bool Closed
        {
            get
            {
                // Pie and Chord enclose an area, so they count as closed; a plain Arc does not.
                return (this.Shape == ArcShape.Pie || this.Shape == ArcShape.Chord);
            }

            set
            {
                // The incoming value is ignored: the setter only copies the shape-derived value
                // into the base field, so assigning Closed can never contradict Shape.
                base.Closed = this.Closed;
            }
        }

        public ArcShape Shape
        {
            get
            {
                return _shape;
            }

            set
            {
                if (value != _shape)
                {
                    this.BeginUpdate();

                    _shape = value;
                    // The base flag is brought in line with the new shape inside the same update.
                    base.Closed = this.Closed;

                    this.EndUpdate();
                }
            }
        }

        public double StartAngle
        {
            get
            {
                return _startAngle;
            }

            set
            {
                // Normalizing before the comparison means that two inputs which normalize to the
                // same angle cause no update.
                double startAngle = Angles.NormalizeDegree(value);

                if (startAngle != _startAngle)
                {
                    this.BeginUpdate();

                    _startAngle = startAngle;

                    this.EndUpdate();
                }
            }
        }

        public double EndAngle
        {
            get
            {
                return _endAngle;
            }

            set
            {
                double endAngle = Angles.NormalizeDegree(value);

                if (endAngle != _endAngle)
                {
                    this.BeginUpdate();

                    _endAngle = endAngle;

                    this.EndUpdate();
                }
            }
        }

        [Browsable(false)]
        public PointD StartPoint
        {
            get
            {
                // The point is computed from the angle on every read, so it follows changes to
                // Bounds without being stored.
                return calculateArcPoint(this.StartAngle);
            }

            set
            {
                // The point is turned into an angle on the bounds ellipse and stored through
                // StartAngle, so it is normalized like any other angle.
                this.StartAngle = calculateArcAngle(value);
            }
        }

        [Browsable(false)]
        public PointD EndPoint
        {
            get
            {
                return calculateArcPoint(this.EndAngle);
            }

            set
            {
                this.EndAngle = calculateArcAngle(value);
            }
        }

        public bool IsClockwise
        {
            get
            {
                return _isClockwise;
            }

            set
            {
                if (value != _isClockwise)
                {
                    this.BeginUpdate();
                    _isClockwise = value;
                    this.EndUpdate();
                }
            }
        }

        /// <summary>
        /// The sweep runs from StartAngle to EndAngle in the arc's direction, wrapping past 360.
        /// For example, 30 to 250 gives 220 degrees, which is over 180, so this is true.
        /// </summary>
        [Browsable(false)]
        public bool IsLargeArc
        {
            get
            {
                double sweep = this.IsClockwise ? this.EndAngle - this.StartAngle : this.StartAngle - this.EndAngle;
                // C#'s % keeps the sign of the left operand, so a negative difference stays
                // negative and needs the correction below. Counterclockwise from 30 to 250 gives
                // -220, which becomes 140, so the arc is not large.
                sweep %= Angles.MaximumDegree;
                if (sweep < 0.0)
                {
                    sweep += Angles.MaximumDegree;
                }
                double angle = Angles.DegreeToRadian(sweep);
                // The sweep is compared with pi after conversion to radians, so exactly half a
                // turn gives false.
                return (angle / Math.PI) > 1.0;
            }
        }

        #endregion
    }
}
