/*
 * A sealed, serializable collection of Paper that inherits CollectionBase's batched change events
 * and its count-plus-items serialization. CloneCopy is overridden to fill it with copies.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
    [Serializable]
    public sealed class PaperCollection : CollectionBase<Paper>
    {
        public PaperCollection()
        {
        }

        private PaperCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #region Implementation of ICloneable
        /// <summary>
        /// Unlike Copy, this is not wrapped in one BeginUpdate, so Clear and each Add of a clone
        /// raise their own notifications.
        /// </summary>
        public override void CloneCopy(CollectionBase<Paper> source)
        {
            Clear();

            foreach (var item in source)
            {
                Add(item.Clone());
            }
        }
        #endregion
    }
}
