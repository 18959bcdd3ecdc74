/*
 * Serializes and restores an Arc. GetObjectData writes the base figure data first, then an Arc
 * version and the four arc settings under fixed keys. The deserialization constructor reads them
 * back after the base constructors have restored their own part.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{    
    public partial class Arc
    {
        #region Public Members

        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }

        #endregion

        #region Serializable Methods

        protected Arc(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Each class keeps its version under its own key, so the levels do not overwrite each
            // other's version in the shared SerializationInfo.
            Version serializationVersion = (Version)info.GetValue("Arc_Version", typeof(Version));

            if (serializationVersion >= new Version(1, 0))
            {
                // The values go through the setters, so the angles are normalized again and
                // setting Shape resyncs the base Closed flag. That flag was last derived from the
                // default shape while the base constructor ran.
                this.Shape         = (ArcShape)info.GetValue("Shape", typeof(ArcShape));
                this.StartAngle    = (double)info.GetValue("StartAngle", typeof(double));
                this.EndAngle      = (double)info.GetValue("EndAngle"  , typeof(double));
                this.IsClockwise   = (bool)info.GetValue("IsClockwise"    , typeof(bool));
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // CurrentVersion is non-virtual and declared in each class, so this call resolves to
            // Arc's own property.
            info.AddValue("Arc_Version", this.CurrentVersion);

            info.AddValue("Shape"     , this.Shape     );
            info.AddValue("StartAngle", this.StartAngle);
            info.AddValue("EndAngle"  , this.EndAngle  );
            info.AddValue("IsClockwise"   , this.IsClockwise  );
        }

        #endregion
    }
}
