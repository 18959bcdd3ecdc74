/*
 * Abstract root of all drawable parts, holding the name, unit, bounds, transform, opacity and the
 * selected, editable, printable and visible flags. The constructor subscribes to the transform's
 * change events. The copy constructor copies every setting inside one update bracket and gives the
 * copy a cloned transform.
 */
using System;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
    [Serializable]
    public abstract partial class PartsBase : ObjectBase, IDisposable
    {
        #region Constructors

        public PartsBase()
        {
            this._transform.Changing       += new EventHandler(this.Changing_EventHandler);
            this._transform.ChangingCancel += new EventHandler(this.ChangingCancel_EventHandler);
            this._transform.Changed        += new EventHandler(this.Changed_EventHandler);
        }

        protected PartsBase(PartsBase source)
            : base(source)
        {
            this.BeginUpdate();

            this.Name      = source.Name;
            // Unit comes before Bounds because the Unit setter converts the current bounds to the
            // new unit, and Bounds then replaces them with the source's bounds, which are already
            // in that unit. In the other order the bounds would be converted a second time.
            this.Unit      = source.Unit;
            this.Bounds    = source.Bounds;
            // The transform is cloned so that later transform changes on the copy do not reach the
            // source.
            this.Transform = source.Transform.Clone();
            this.Opacity   = source.Opacity;

            this.Selected  = source.Selected;
            this.Editable  = source.Editable;
            this.Printable = source.Printable;
            this.Visible   = source.Visible;

            // The bracket opened above is closed with EndUpdate(false) rather than the plain
            // EndUpdate the setters use.
            this.EndUpdate(false);
        }

        #endregion

        #region Methods

        public virtual PartsBase Clone()
        {
            return null;
        }

        #endregion

        #region Private Fields

        private string        _name      = string.Empty;

        /// <summary>
        /// A new part starts in the drawing output unit taken from the common configuration.
        /// </summary>
        private UnitType      _unit      = Common.ConfigSettings.Drawing.OutputUnit;
        private RectD         _bounds    = RectD.Empty;
        private Transform     _transform = new Transform();
        private double        _opacity   = 100.0f;

        private bool          _selected;
        private bool          _editable  = true;
        private bool          _printable = true;
        private bool          _visible  = true;
        #endregion
    }
}
