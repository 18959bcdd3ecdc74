/*
 * Serializes a Figure. GetObjectData adds the Figure version, closed flag, pen and brush after the
 * PartsBase data, and the deserialization constructor reads them back behind a version check.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{    
    public partial class Figure
    {
        #region Public Members

        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }

        #endregion

        #region Construction and Serialization

        protected Figure(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version serializationVersion = (Version)info.GetValue("Figure_Version", typeof(Version));

            if (serializationVersion >= new Version(1, 0))
            {
                // Closed is virtual, so on an Arc this call goes to Arc's setter, which ignores
                // the stored value. Stroke and Fill go through their setters so that the figure
                // subscribes to the restored objects' events.
                this.Closed = (bool)info.GetValue("Closed", typeof(bool));
                this.Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
                this.Fill   = (Brush)info.GetValue("Fill", typeof(Brush));
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Figure_Version", this.CurrentVersion);
            info.AddValue("Closed", this.Closed);
            info.AddValue("Stroke", this.Stroke);
            info.AddValue("Fill"  , this.Fill);
        }

        #endregion
    }
}
