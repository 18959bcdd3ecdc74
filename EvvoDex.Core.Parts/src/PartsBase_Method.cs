/*
 * Handles disposal, rendering and unit conversion of bounds for a part. Dispose only raises
 * Disposed, and Render throws until a subclass overrides it. GetPartsBounds converts Bounds from
 * the part's unit into the requested one, and SetPartsBounds converts the other way before
 * storing.
 */
using System;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
    public partial class PartsBase
    {
        #region Override Methods and Properties

        #region IDisposable Member

        public virtual void Dispose()
        {
            this.OnDisposed(this);
        }

        #endregion

        #endregion

        public virtual void Render(object drawingObject)
        {
            throw new NotSupportedException();
        }

        public RectD GetPartsBounds(UnitType unit)
        {
            return UnitTypeConverter.ToRect(unit, this.Unit, this.Bounds);
        }

        public virtual void SetPartsBounds(UnitType unit, RectD bounds)
        {
            // The incoming bounds are in the given unit, and they are converted into this part's
            // unit before going through the Bounds setter.
            this.Bounds = UnitTypeConverter.ToRect(this.Unit, unit, bounds);
        }
    }
}
