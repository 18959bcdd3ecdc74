/*
 * Serializable collection of layers. CloneCopy empties this collection, then adds a Clone of each
 * source layer in order, so no layer object is shared with the source.
 */
using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Documents {
  [Serializable]
  public sealed class LayerCollection : CollectionBase<Layer> {
    public LayerCollection() {
    }
    private LayerCollection(SerializationInfo info, StreamingContext context)
      : base(info, context) {
    }

    public override void CloneCopy(CollectionBase<Layer> source) {
      this.Clear();
      foreach (Layer item in source) {
        this.Add(item.Clone());
      }
    }
  }
}
