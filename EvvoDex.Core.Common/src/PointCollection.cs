using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
    /// <summary>
    /// The points of a figure, serialised as its items.
    /// </summary>
    [Serializable]
    public class PointCollection : CollectionBase<PointD>
    {
        public PointCollection()
        {
        }

        protected PointCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
