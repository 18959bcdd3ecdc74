/*
 * Events of a part. The change overrides replace the incoming sender with the part itself before
 * passing the call to the base class. Disposed, SelectedChanging and SelectedChanged are raised
 * only when they have subscribers.
 */
using System;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
    public partial class PartsBase
    {
        public event EventHandler Disposed;
        public event EventHandler SelectedChanging;
        public event EventHandler SelectedChanged;

        protected override void OnChanging(object sender)
        {
            // The transform, pen or brush handlers may pass their own sender here; the base class
            // always receives this part.
            base.OnChanging(this);
        }

        protected override void OnChangingCancel(object sender)
        {
            base.OnChangingCancel(this);
        }

        protected override void OnChanged(object sender)
        {
            base.OnChanged(this);
        }

        protected virtual void OnDisposed(object sender)
        {
            // The null check skips raising the event when no handler is attached.
            if (this.Disposed != null)
            {
                this.Disposed(sender, EventArgs.Empty);
            }
        }

        protected virtual void OnSelectedChanging(object sender)
        {
            if (this.SelectedChanging != null)
            {
                this.SelectedChanging(sender, EventArgs.Empty);
            }
        }

        protected virtual void OnSelectedChanged(object sender)
        {
            if (this.SelectedChanged != null)
            {
                this.SelectedChanged(sender, EventArgs.Empty);
            }
        }
    }
}
