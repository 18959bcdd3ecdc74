/*
 * Defines an Ellipse figure with no state of its own: both constructors only pass through to
 * Figure, and Clone copies through the Figure copy constructor.
 */
using System;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    [Serializable]
    public partial class Ellipse : Figure
    {
        #region Constructors

        public Ellipse()
        {
        }

        protected Ellipse(Ellipse source)
            : base(source)
        {
        }

        #endregion

        #region Methods

        public override PartsBase Clone()
        {
            return new Ellipse(this);
        }

        #endregion
    }
}
