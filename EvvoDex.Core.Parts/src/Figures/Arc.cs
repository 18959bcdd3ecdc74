/*
 * Builds and clones Arc figures. Its fields start from the configured arc defaults, and the copy
 * constructor lets Figure copy the shared state before copying the four arc settings through their
 * setters.
 */
using System;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    [Serializable]
    public partial class Arc : Figure
    {
        #region Constructors

        public Arc()
        {
            // Figure's closed flag starts as true whatever the shape is. This pushes the
            // shape-derived value from Arc's getter into it, so the two agree from the start.
            base.Closed = Closed;
        }

        protected Arc(Arc source)
            : base(source)
        {
            // The base copy constructor has already assigned Closed against this arc's default
            // shape; setting Shape here puts the base flag back in step with the copied shape.
            this.Shape        = source.Shape;
            this.StartAngle   = source.StartAngle;
            this.EndAngle     = source.EndAngle;
            this.IsClockwise  = source.IsClockwise;
        }

        #endregion

        #region Methods

        public override PartsBase Clone()
        {
            return new Arc(this);
        }

        #endregion

        #region Private Fields

        ArcShape   _shape      = ConfigSettings.Figures.Arc.DefaultShape;
        double     _startAngle = ConfigSettings.Figures.Arc.DefaultStartAngle;
        double     _endAngle   = ConfigSettings.Figures.Arc.DefaultEndAngle;
        bool       _isClockwise = ConfigSettings.Figures.Arc.DefaultIsClockwise;

        #endregion
    }
}
