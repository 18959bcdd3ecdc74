/*
 * Draws the ellipse by filling with Fill and outlining with Stroke over Bounds in a single call
 * between BeginDraw and EndDraw, whatever the value of Closed.
 */
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    public partial class Ellipse
    {
        #region Override Methods and Properties

        public override void Render(object drawingObject)
        {
            Drawing drawing = Drawing.Instance;
            drawing.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);

            drawing.DrawEllipse(this.Fill, this.Stroke, this.Bounds);

            drawing.EndDraw();
        }

        #endregion
    }
}
