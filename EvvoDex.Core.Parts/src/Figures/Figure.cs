/*
 * Abstract base for drawn figures, holding the closed flag, the stroke pen and the fill brush. The
 * constructor forwards the default pen's and brush's change events to the figure's own handlers.
 * The copy constructor gives the copy cloned pen and brush, so editing one figure's style does not
 * affect the other.
 */
using System;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    [Serializable]
    public abstract partial class Figure : PartsBase
    {
        #region Constructors
        
        public Figure()
        {
            // The field initializers have already created a fresh pen and brush for this figure,
            // so these subscriptions cannot tie it to other figures.
            this._stroke.Changing       += new EventHandler(this.Changing_EventHandler);
            this._stroke.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
            this._stroke.Changed        += new EventHandler(this.Changed_EventHandler);

            this._fill.Changing         += new EventHandler(this.Changing_EventHandler);
            this._fill.ChangingCancel   += new EventHandler(this.ChangingCancel_EventHandler);
            this._fill.Changed          += new EventHandler(this.Changed_EventHandler);
        }

        protected Figure(Figure source)
            : base(source)
        {
            this.Closed = source.Closed;
            // Assigning through Stroke and Fill lets their setters move the event subscriptions
            // from the default objects to the clones.
            this.Stroke = source.Stroke.Clone();
            this.Fill = source.Fill.Clone();
        }

        #endregion

        #region Methods

        public override PartsBase Clone()
        {
            // The abstract type has nothing to copy; Arc and Ellipse override this with real
            // copies.
            return null;
        }

        #endregion

        private bool _closed   = true;
        private Pen _stroke   = ConfigSettings.Figures.Figure.DefaultPen;
        private Brush _fill   = ConfigSettings.Figures.Figure.DefaultBrush;
    }
}
