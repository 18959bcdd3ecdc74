/*
 * A Collection<T> that raises notification events around every change and folds nested changes
 * into one notification. Insert, remove, set, clear, AddRange and Copy each run between
 * BeginUpdate and EndUpdate. A stack tracks nesting depth: the outermost BeginUpdate raises
 * CollectionChanging, and the outermost EndUpdate raises CollectionChanged if any level reported a
 * change, or CollectionChangingCancel if none did. Serialization stores a count plus one numbered
 * entry per item.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace EvvoDex.Core.Common
{
    [Serializable]
    public class CollectionBase<T> : System.Collections.ObjectModel.Collection<T>, ISerializable
    {
        /// <summary>
        /// CreateEventHandler binds these delegates to the three forwarding methods below, which
        /// pass an event raised elsewhere into this collection's own notification logic.
        /// </summary>
        protected EventHandler CollectionChanging_EventHandler = null;
        protected EventHandler CollectionChangingCancel_EventHandler = null;
        protected EventHandler CollectionChanged_EventHandler = null;

        /// <summary>
        /// Only the depth matters here, not the pushed values. The flag records that some nested
        /// level reported a change, and it stays set until the outermost EndUpdate consumes it.
        /// </summary>
        private Stack<bool> _collectionChangings = new Stack<bool>();
        private bool _refreshRequire = false;

        #region Constructor and desctructor
        public CollectionBase()
        {
            CreateEventHandler();
        }

        public CollectionBase(IList<T> list) : base(list)
        {
            CreateEventHandler();
        }
        #endregion

        #region Implementation of ISerializable
        /// <summary>
        /// Reads the keys GetObjectData writes, "Count" and then "Item-1" to "Item-n" numbered from
        /// 1, so both methods must keep the same names. Items go back in through Add, so each one
        /// passes through the update logic.
        /// </summary>
        protected CollectionBase(SerializationInfo info, StreamingContext context) 
        {
            CreateEventHandler();

            var count = (int)info.GetValue("Count", typeof(int));

            for (var i = 0; i < count; i++)
            {
                Add((T)info.GetValue(string.Format("Item-{0}", i + 1), typeof(T)));
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            var count = Count;

            info.AddValue("Count", count);

            for (var i = 0; i < count; i++)
            {
                info.AddValue(string.Format("Item-{0}", i + 1), this[i]);
            }
        }
        #endregion

        #region Public methods
        public virtual int LastIndex
        {
            get { return Count - 1; }
        }

        /// <summary>
        /// The outer update makes the Add calls nest, so the caller sees one CollectionChanged for
        /// the whole array instead of one per item. Passing false does not suppress that event,
        /// because each inner Add has already set the refresh flag. An empty array ends in
        /// CollectionChangingCancel.
        /// </summary>
        public virtual void AddRange(T[] array)
        {
            BeginUpdate();

            foreach (var item in array)
            {
                Add(item);
            }

            EndUpdate(false);
        }

        public virtual T[] ToArray()
        {
            var array = new T[Count];
            CopyTo(array, 0);

            return array;
        }

        /// <summary>
        /// Trace: the outer BeginUpdate raises CollectionChanging at depth 1. Clear and each Add
        /// nest to depth 2 and set the refresh flag when the count changes. The final
        /// EndUpdate(false) drops to depth 0 and raises CollectionChanged once.
        /// </summary>
        public virtual void Copy(T[] array)
        {
            BeginUpdate();

            Clear();
            foreach (var item in array)
            {
                Add(item);
            }

            EndUpdate(false);
        }

        public virtual void Copy(CollectionBase<T> source)
        {
            BeginUpdate();

            Clear();
            foreach (var item in source)
            {
                Add(item);
            }

            EndUpdate(false);
        }

        public virtual void CloneCopy(CollectionBase<T> source)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Event handling
        #region [Method] CreateEventHandler
        protected virtual void CreateEventHandler()
        {
            CollectionChanging_EventHandler = CollectionBase_CollectionChanging;
            CollectionChangingCancel_EventHandler = CollectionBase_CollectionChangingCancel;
            CollectionChanged_EventHandler = CollectionBase_CollectionChanged;
        }
        #endregion

        #region [Method] BeginUpdate
        /// <summary>
        /// CollectionChanging is raised before the push, because OnCollectionChanging itself fires
        /// only at depth 0.
        /// </summary>
        public virtual void BeginUpdate()
        {
            if (_collectionChangings.Count == 0)
            {
                OnCollectionChanging(this);
            }

            _collectionChangings.Push(true);
        }
        #endregion

        #region [Method] EndUpdate
        /// <summary>
        /// Each call must pair with an earlier BeginUpdate, or Pop on the empty stack throws
        /// InvalidOperationException. A false argument never clears a flag that an inner level set.
        /// The depth is already back to 0 when OnCollectionChanged runs, so the event is raised
        /// rather than deferred.
        /// </summary>
        public virtual void EndUpdate(bool refresh)
        {
            _collectionChangings.Pop();

            if (refresh)
            {
                _refreshRequire = refresh;
            }

            if (_collectionChangings.Count == 0)
            {
                if (_refreshRequire)
                {
                    _refreshRequire = false;

                    OnCollectionChanged(this);
                }
                else
                {
                    OnCollectionChangingCancel(this);
                }
            }
        }
        #endregion

        #region Methods overrideed CollectionBase
        /// <summary>
        /// The refresh flag comes from the count, so clearing an empty collection reports no change
        /// and ends in CollectionChangingCancel.
        /// </summary>
        protected override void ClearItems()
        {
            BeginUpdate();

            var oldCount = Count;
            base.ClearItems();
            var newCount = Count;

            EndUpdate(newCount != oldCount);
        }

        protected override void InsertItem(int index, T item)
        {
            BeginUpdate();

            var oldCount = Count;
            base.InsertItem(index, item);
            var newCount = Count;

            EndUpdate(newCount != oldCount);
        }

        protected override void RemoveItem(int index)
        {
            BeginUpdate();

            var oldCount = Count;
            base.RemoveItem(index);
            var newCount = Count;

            EndUpdate(newCount != oldCount);
        }

        /// <summary>
        /// The comparison is on object references: putting the same instance back reports no
        /// change. For a value-type T each read boxes a new object, so a change is always reported.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            BeginUpdate();

            object oldItem = this[index];
            base.SetItem(index, item);
            object newItem = this[index];

            EndUpdate(newItem != oldItem);
        }

        #endregion

        #region [Method] CollectionBase_CollectionChanging
        protected virtual void CollectionBase_CollectionChanging(object sender, EventArgs e)
        {
            OnCollectionChanging(sender);
        }
        #endregion

        #region [Method] CollectionBase_CollectionChangingCancel
        protected virtual void CollectionBase_CollectionChangingCancel(object sender, EventArgs e)
        {
            OnCollectionChangingCancel(sender);
        }
        #endregion

        #region [Method] CollectionBase_CollectionChanged
        protected virtual void CollectionBase_CollectionChanged(object sender, EventArgs e)
        {
            OnCollectionChanged(sender);
        }
        #endregion

        #region [Event] CollectionChanging
        /// <summary>
        /// Raised only outside any update. Inside one, the outermost BeginUpdate has already raised
        /// it.
        /// </summary>
        protected virtual void OnCollectionChanging(object sender)
        {
            if (_collectionChangings.Count == 0)
            {
                if (CollectionChanging != null)
                {
                    CollectionChanging(sender, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CollectionChanging;
        #endregion

        #region [Event] CollectionChangingCancel
        protected virtual void OnCollectionChangingCancel(object sender)
        {
            if (_collectionChangings.Count == 0)
            {
                if (CollectionChangingCancel != null)
                {
                    CollectionChangingCancel(sender, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CollectionChangingCancel;
        #endregion

        #region [Event] CollectionChanged
        /// <summary>
        /// Inside an update this only marks the change, so that the outermost EndUpdate raises a
        /// single CollectionChanged. Outside one, it raises the event at once.
        /// </summary>
        protected virtual void OnCollectionChanged(object sender)
        {
            if (_collectionChangings.Count > 0)
            {
                _refreshRequire = true;
            }
            else
            {
                if (CollectionChanged != null)
                {
                    CollectionChanged(sender, EventArgs.Empty);
                }
            }
        }

        public event EventHandler CollectionChanged;
        #endregion
        #endregion
    }
}
