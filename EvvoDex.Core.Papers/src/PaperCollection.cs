#region Using Directives

using System;
using System.Runtime.Serialization;

using EvvoDex.Core.Common;

#endregion

namespace EvvoDex.Core.Papers
{
	#region PaperCollection

	/// <summary>
	/// Represents the collection class with 'Paper' class instances.
	/// </summary>
	[Serializable]
	public sealed class PaperCollection : CollectionBase<Paper>
	{
		#region Construction and Destruction

		#region PaperCollection()

		/// <summary>
		/// Initializes a new instance of the <see cref="PaperCollection"/> class.
		/// </summary>
		public PaperCollection() : base()
		{
		}
		#endregion

		#region PaperCollection(SerializationInfo info, StreamingContext context)

		/// <summary>
		/// Initializes a new instance of the <see cref="PaperCollection"/> class with serialized data.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object</param>
		/// <param name="context">A <see cref="StreamingContext"/> object.</param>
		private PaperCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#endregion

		#region Methods

		#region CloneCopy

		/// <summary>
		/// The collection is cleared first, so after the copy it holds only clones of the source
		/// items and no shared Paper objects.
		/// </summary>
		public override void CloneCopy(CollectionBase<Paper> source)
		{
			// Clear this collection.
			this.Clear();

			// Copy each object from the source collection.
			foreach (Paper paper in source)
			{
				// Add a clone object to this collection.
				this.Add(paper.Clone());
			}
		}

		#endregion

		#endregion
	}

	#endregion
}
