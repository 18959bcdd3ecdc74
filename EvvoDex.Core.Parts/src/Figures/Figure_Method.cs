/*
 * Figure has no drawing of its own; Render throws until a concrete figure such as Arc or Ellipse
 * overrides it.
 */
using System;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    public partial class Figure
    {
        #region Override Methods and Properties

        public override void Render(object drawingObject)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
