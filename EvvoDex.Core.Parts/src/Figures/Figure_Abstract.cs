/*
 * Figure's properties. A unit change reaches the pen before the base converts Bounds. The Stroke
 * and Fill setters reject null and move all three change subscriptions from the old object to the
 * new one, so only the current pen and brush report changes into this figure.
 */
using System;
using System.ComponentModel;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    public partial class Figure
    {
        #region Abstract/Virtual Methods and Properties

        public override UnitType Unit
        {
            get
            {
                return base.Unit;
            }

            set
            {
                if (value != base.Unit)
                {
                    this.BeginUpdate();

                    // The pen receives the new unit first, and base.Unit then converts Bounds;
                    // Fill is not given a unit.
                    this.Stroke.Unit = value;

                    base.Unit = value;

                    this.EndUpdate();
                }
            }
        }

        /// <summary>
        /// This property is virtual so that Arc can derive it from its shape instead of storing it.
        /// </summary>
        public virtual bool Closed
        {
            get
            {
                return _closed;
            }

            set
            {
                if (value != _closed)
                {
                    this.BeginUpdate();
                    _closed = value;
                    this.EndUpdate();
                }
            }
        }

        [Browsable(false)]
        public Pen Stroke
        {
            get
            {
                return _stroke;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                }

                if (value != _stroke)
                {
                    this.BeginUpdate();

                    // Removing with a new delegate works because delegates compare equal by target
                    // and method; without this, the old pen would keep raising changes into this
                    // figure.
                    _stroke.Changing       -= new EventHandler(this.Changing_EventHandler);
                    _stroke.ChangingCancel -= new EventHandler(this.ChangingCancel_EventHandler);
                    _stroke.Changed        -= new EventHandler(this.Changed_EventHandler);

                    _stroke = value;

                    _stroke.Changing       += new EventHandler(this.Changing_EventHandler);
                    _stroke.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
                    _stroke.Changed        += new EventHandler(this.Changed_EventHandler);

                    this.EndUpdate();
                }
            }
        }

        [Browsable(false)]
        public Brush Fill
        {
            get
            {
                return _fill;
            }

            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException();
                }

                if (value != _fill)
                {
                    this.BeginUpdate();

                    // As with Stroke, the handlers move from the old brush to the new one so that
                    // a discarded brush no longer reaches this figure.
                    _fill.Changing       -= new EventHandler(this.Changing_EventHandler);
                    _fill.ChangingCancel -= new EventHandler(this.ChangingCancel_EventHandler);
                    _fill.Changed        -= new EventHandler(this.Changed_EventHandler);

                    _fill = value;

                    _fill.Changing       += new EventHandler(this.Changing_EventHandler);
                    _fill.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
                    _fill.Changed        += new EventHandler(this.Changed_EventHandler);

                    this.EndUpdate();
                }
            }
        }

        #endregion
    }
}
