/*
 * Base for serializable model objects that raise Changing, ChangingCancel and Changed around their
 * edits. Nested edits are folded into one notification in the same way as CollectionBase: a stack
 * counts the depth, the outermost BeginUpdate raises Changing, and the outermost EndUpdate raises
 * Changed if any level reported a change, or ChangingCancel otherwise. Derived classes supply
 * GetObjectData. The deserialization constructor only rebinds the handler delegates, so Parent is
 * not restored.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
    [Serializable]
    public abstract class ObjectBase : ICurrentVersion, ISerializable
    {
        private ObjectBase _parent = null;
        protected EventHandler Changing_EventHandler = null;
        protected EventHandler ChangingCancel_EventHandler = null;
        protected EventHandler Changed_EventHandler = null;

        private Stack<bool> _changings = new Stack<bool>();
        private bool _refreshRequire = false;

        #region Constructor and desctructor
        protected ObjectBase()
        {
            CreateEventHandler();
        }

        /// <summary>
        /// Shares the source's Parent reference rather than copying it. The assignment goes through
        /// the Parent setter, so it runs a full update on the new object.
        /// </summary>
        protected ObjectBase(ObjectBase source)
        {
            CreateEventHandler();
            Parent = source.Parent;
        }

        public virtual ObjectBase Clone()
        {
            return null;
        }
        #endregion

        #region [Interface] ICurrentVersion
        [System.ComponentModel.Browsable(false)]
        public Version CurrentVersion
        {
            get { return new Version(1, 0, 0, 0); }
        }
        #endregion

        #region Implementation of ISerializable
        protected ObjectBase(SerializationInfo info, StreamingContext context) 
        {
            CreateEventHandler();
        }
        
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public abstract void GetObjectData(SerializationInfo info, StreamingContext context);
        #endregion

        #region Event handling
        /// <summary>
        /// The assignment runs inside its own update with refresh set to true. Outside any update
        /// it raises Changing and then Changed. Inside an enclosing update it only marks the change
        /// for that update's end. Equality is by reference, so assigning the current parent does
        /// nothing.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ObjectBase Parent
        {
            get { return _parent; }
            set
            {
                if (value != _parent)
                {
                    BeginUpdate();

                    _parent = value;

                    EndUpdate(true);
                }
            }
        }

        #region [Method] CreateEventHandler
        protected virtual void CreateEventHandler()
        {
            Changing_EventHandler = ObjectBase_Changing;
            ChangingCancel_EventHandler = ObjectBase_ChangingCancel;
            Changed_EventHandler = ObjectBase_Changed;
        }
        #endregion

        #region [Method] BeginUpdate
        /// <summary>
        /// Changing is raised before the push, because OnChanging fires only when the depth is 0.
        /// </summary>
        public virtual void BeginUpdate()
        {
            if (_changings.Count == 0)
            {
                OnChanging(this);
            }

            _changings.Push(true);
        }
        #endregion

        #region [Method] EndUpdate
        /// <summary>
        /// Ends an update after a change: the same as EndUpdate(true).
        /// </summary>
        public void EndUpdate()
        {
            EndUpdate(true);
        }

        /// <summary>
        /// Each call must pair with an earlier BeginUpdate, or Pop on the empty stack throws
        /// InvalidOperationException. A false argument keeps any change that an inner level already
        /// recorded.
        /// </summary>
        public virtual void EndUpdate(bool refresh)
        {
            _changings.Pop();

            if (refresh)
            {
                _refreshRequire = refresh;
            }

            if (_changings.Count == 0)
            {
                if (_refreshRequire)
                {
                    _refreshRequire = false;

                    OnChanged(this);
                }
                else
                {
                    OnChangingCancel(this);
                }
            }
        }
        #endregion

        #region [Method] ObjectBase_Changing
        protected virtual void ObjectBase_Changing(object sender, EventArgs e)
        {
            OnChanging(sender);
        }
        #endregion

        #region [Method] ObjectBase_ChangingCancel
        protected virtual void ObjectBase_ChangingCancel(object sender, EventArgs e)
        {
            OnChangingCancel(sender);
        }
        #endregion

        #region [Method] ObjectBase_Changed
        protected virtual void ObjectBase_Changed(object sender, EventArgs e)
        {
            OnChanged(sender);
        }
        #endregion

        #region [Event] Changing
        protected virtual void OnChanging(object sender)
        {
            if (_changings.Count == 0)
            {
                if (Changing != null)
                {
                    Changing(sender, EventArgs.Empty);
                }
            }
        }

        public event EventHandler Changing;
        #endregion

        #region [Event] ChangingCancel
        protected virtual void OnChangingCancel(object sender)
        {
            if (_changings.Count == 0)
            {
                if (ChangingCancel != null)
                {
                    ChangingCancel(sender, EventArgs.Empty);
                }
            }
        }

        public event EventHandler ChangingCancel;
        #endregion

        #region [Event] Changed
        /// <summary>
        /// Property setters that call this directly, as Paper's do, raise Changed with no Changing
        /// before it when no update is open. Inside an update they only set the flag.
        /// </summary>
        protected virtual void OnChanged(object sender)
        {
            if (_changings.Count > 0)
            {
                _refreshRequire = true;
            }
            else
            {
                if (Changed != null)
                {
                    Changed(sender, EventArgs.Empty);
                }
            }
        }

        public event EventHandler Changed;
        #endregion
        #endregion
    }
}
