/*
 * Layer is a named group of parts with selected, editable, printable and visible flags. Each
 * setter raises a change notification only on a real change. Clone copies the flags and the parts
 * but always yields an unselected layer. Serialization stores the name, three flags and the parts
 * under a version tag and leaves Selected out, so a loaded layer and all its parts start
 * deselected.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Documents {
  [Serializable]
  public class Layer : ObjectBase {
    public virtual string Name {
      get { return _name; }
      set {
        if (value != _name) {
          _name = value;
          this.OnChanged(this);
        }
      }
    }
    /// <summary>
    /// Selected is runtime state only. It is never serialized and is reset to false by the copy
    /// constructor.
    /// </summary>
    public virtual bool Selected {
      get { return _selected; }
      set {
        if (value != _selected) {
          _selected = value;
          this.OnChanged(this);
        }
      }
    }
    public virtual bool Editable {
      get { return _editable; }
      set {
        if (value != _editable) {
          _editable = value;
          this.OnChanged(this);
        }
      }
    }
    public virtual bool Printable {
      get { return _printable; }
      set {
        if (value != _printable) {
          _printable = value;
          this.OnChanged(this);
        }
      }
    }
    public virtual bool Visible {
      get { return _visible; }
      set {
        if (value != _visible) {
          _visible = value;
          this.OnChanged(this);
        }
      }
    }
    public virtual PartsCollection PartsList {
      get { return _partsList; }
    }

    public Layer() {
    }
    // コピーコンストラクタ
    protected Layer(Layer source)
      : base(source) {
      this.Name = source.Name;
      // A copy always starts unselected, whatever the source's state.
      this.Selected = false;
      this.Editable = source.Editable;
      this.Printable = source.Printable;
      this.Visible = source.Visible;
      this.PartsList.CloneCopy(source.PartsList);
    }

    // Clone
    public Layer Clone() {
      return new Layer(this);
    }

    // シリアライズ
    public Version CurrentVersion {
      get { return new Version(1, 0); }
    }
    /// <summary>
    /// Values are restored through the setters. Selected is not in the stream and keeps its false
    /// default.
    /// </summary>
    protected Layer(SerializationInfo info, StreamingContext context) {
      try {
        Version version = (Version)info.GetValue("Layer_Version", typeof(Version));
        if (version >= new Version(1, 0)) {
          this.Name = (string)info.GetValue("Name", typeof(string));
          this.Editable = (bool)info.GetValue("Editable", typeof(bool));
          this.Printable = (bool)info.GetValue("Printable", typeof(bool));
          this.Visible = (bool)info.GetValue("Visible", typeof(bool));
          this.PartsList.Copy((PartsCollection)info.GetValue("PartsList", typeof(PartsCollection)));
          // Every loaded part is deselected, so no selection state survives a save and load.
          foreach (PartsBase pb in this.PartsList) {
            pb.Selected = false;
          }
        }
      } catch (SerializationException exception) {
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      try {
        // Selected is deliberately absent from the written values.
        info.AddValue("Layer_Version", this.CurrentVersion);
        info.AddValue("Name", this.Name);
        info.AddValue("Editable", this.Editable);
        info.AddValue("Printable", this.Printable);
        info.AddValue("Visible", this.Visible);
        info.AddValue("PartsList", this.PartsList);
      } catch (SerializationException exception) {
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }

    private string _name = string.Empty;
    private bool _selected = false;
    /// <summary>
    /// A new layer is editable, printable and visible by default.
    /// </summary>
    private bool _editable = true;
    private bool _printable = true;
    private bool _visible = true;
    private PartsCollection _partsList = new PartsCollection();
  }
}
