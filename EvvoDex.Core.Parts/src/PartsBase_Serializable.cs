/*
 * Serializes PartsBase state. GetObjectData writes a version and every setting under fixed keys.
 * The deserialization constructor reads them back through the property setters when the stored
 * version is at least 1.0, and subclasses then add their own keyed entries on top.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts
{
    public partial class PartsBase
    {
        #region Public Members

        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }

        #endregion

        #region Construction and Serialization
        
        protected PartsBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // A stream with a version below 1.0 leaves every field at its default, while a missing
            // key makes GetValue throw.
            Version serializationVersion = (Version)info.GetValue("PartsBase_Version", typeof(Version));

            if (serializationVersion >= new Version(1, 0))
            {
                this.Name      = (string)    info.GetValue("Name"     , typeof(string));
                // Unit is restored before Bounds for the same reason as in the copy constructor:
                // the Unit setter converts the current bounds, which the stored bounds then
                // replace.
                this.Unit      = (UnitType)  info.GetValue("Unit"     , typeof(UnitType));
                this.Bounds    = (RectD)     info.GetValue("Bounds"   , typeof(RectD));
                // Setting this through the property makes the part subscribe to the restored
                // transform's events.
                this.Transform = (Transform) info.GetValue("Transform", typeof(Transform));
                this.Opacity   = (double)    info.GetValue("Opacity"  , typeof(double));

                // Restoring Selected raises SelectedChanging and SelectedChanged while the object
                // is still being built.
                this.Selected  = (bool)      info.GetValue("Selected" , typeof(bool));
                this.Editable  = (bool)      info.GetValue("Editable" , typeof(bool));
                this.Printable = (bool)      info.GetValue("Printable", typeof(bool));
                this.Visible   = (bool)      info.GetValue("Visible"  , typeof(bool));
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // CurrentVersion here resolves to PartsBase's own property; Figure, Arc and Ellipse
            // each declare a separate one and store it under their own key.
            info.AddValue("PartsBase_Version" , this.CurrentVersion);

            info.AddValue("Name"              , this.Name);

            info.AddValue("Unit"              , this.Unit);
            info.AddValue("Bounds"            , this.Bounds);
            info.AddValue("Transform"         , this.Transform);
            info.AddValue("Opacity"           , this.Opacity);

            info.AddValue("Selected"          , this.Selected);
            info.AddValue("Editable"          , this.Editable);
            info.AddValue("Printable"         , this.Printable);
            info.AddValue("Visible"           , this.Visible);
        }

        #endregion
    }
}
