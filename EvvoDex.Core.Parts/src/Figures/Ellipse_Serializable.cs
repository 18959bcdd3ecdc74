/*
 * Serializes an Ellipse by adding only its own version entry on top of the base data. On reading,
 * the version is checked but nothing is restored beyond what Figure and PartsBase already set.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{    
    public partial class Ellipse
    {
        #region Public Members

        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }

        #endregion

        #region Serializable Methods

        protected Ellipse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // GetValue throws when the key is absent, so the stream must carry Ellipse_Version
            // even though no field depends on it.
            Version serializationVersion = (Version)info.GetValue("Ellipse_Version", typeof(Version));

            if (serializationVersion >= new Version(1, 0))
            {
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Ellipse_Version", this.CurrentVersion);
        }

        #endregion
    }
}
