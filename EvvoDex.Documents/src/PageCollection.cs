/*
 * Serializable collection of pages. CloneCopy empties this collection, then adds a Clone of each
 * source page in order, so no page object is shared with the source.
 */
using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Documents {
  [Serializable]
  public sealed class PageCollection : CollectionBase<Page> {
    public PageCollection() {
    }
    private PageCollection(SerializationInfo info, StreamingContext context)
      : base(info, context) {
    }

    public override void CloneCopy(CollectionBase<Page> source) {
      this.Clear();
      foreach (Page item in source) {
        this.Add(item.Clone());
      }
    }
  }
}
