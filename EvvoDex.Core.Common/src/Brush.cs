/*
 * Abstract base for brushes that reports its kind from its runtime type and stamps a version into
 * serialized data, which the serialization constructor reads back by the same key.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common
{
	[Serializable()]
	public abstract class Brush : ObjectBase
	{
        public virtual BrushType Type
        {
            get
            {
                Type type = GetType();

                // Only exact type matches count, so a subclass of these three or any other Brush
                // reaches the NotSupportedException unless it overrides this property.
                if (type.Equals(typeof(HatchBrush))) return BrushType.Hatch;
                if (type.Equals(typeof(ImageBrush))) return BrushType.Image;
                if (type.Equals(typeof(GradientBrush))) return BrushType.Gradient;

                throw new NotSupportedException();
            }
        }

		#region Constructors

		protected Brush() { }
		protected Brush(Brush source) { }

        /// <summary>
        /// Returns null here; a copy comes only from a derived override.
        /// </summary>
        public virtual Brush Clone() { return null; }

        #endregion

		#region Serialization

		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}

        protected Brush(SerializationInfo info, StreamingContext context)
        {
            Version version = (Version)info.GetValue("Brush_Version", typeof(Version));
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Brush_Version", CurrentVersion);
        }

		#endregion
	}
}
