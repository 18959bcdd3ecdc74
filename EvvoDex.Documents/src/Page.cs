/*
 * FormData describes a page's paper background: paper, orientation, outline pen and fill brush. It
 * relays their Changed events as its own, derives the oriented paper size, and draws the sheet as
 * a filled rectangle. Page owns a name, one FormData and a layer collection. In single-layer mode
 * the constructor creates one layer and PartsList exposes that layer's parts. When layers are
 * enabled, PartsList throws and callers must go through Layers.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using Papers = EvvoDex.Core.Papers;

namespace EvvoDex.Documents {
  [Serializable]
  public class FormData : ObjectBase {
    public virtual Papers.Paper Paper {
      get { return _paper; }
      set {
        // Null is rejected, so _paper is never null; PaperSize, PaperUnit and Clone dereference it
        // without checks.
        if (value == null) {
          throw new ArgumentNullException();
        }
        if (value != _paper) {
          // The outgoing paper is cloned before the swap and passed to OnChanged, whereas the
          // other setters pass this.
          Papers.Paper copy = _paper.Clone();
          // The handler is detached from the replaced object and attached to the new one, so only
          // the current paper's changes are relayed. The Stroke and Fill setters follow the same
          // pattern.
          _paper.Changed -= this.Changed_EventHandler;
          _paper = value;
          _paper.Changed += this.Changed_EventHandler;
          this.OnChanged(copy);
        }
      }
    }
    public virtual bool Landscape {
      get { return _landscape; }
      set {
        if (value != _landscape) {
          _landscape = value;
          this.OnChanged(this);
        }
      }
    }

    public virtual Pen Stroke {
      get { return _stroke; }
      set {
        if (value == null) {
          throw new ArgumentNullException();
        }
        if (value != _stroke) {
          _stroke.Changed -= this.Changed_EventHandler;
          _stroke = value;
          _stroke.Changed += this.Changed_EventHandler;
          this.OnChanged(this);
        }
      }
    }
    public virtual Brush Fill {
      get { return _fill; }
      set {
        if (value == null) {
          throw new ArgumentNullException();
        }
        if (value != _fill) {
          _fill.Changed -= this.Changed_EventHandler;
          _fill = value;
          _fill.Changed += this.Changed_EventHandler;
          this.OnChanged(this);
        }
      }
    }

    public virtual SizeD PaperSize {
      get {
        Papers.Paper paper = this.Paper;
        // In landscape, width and height are swapped. For example, a 210 x 297 paper becomes 297 x
        // 210.
        SizeD ret = new SizeD(paper.Width, paper.Height);
        if (this.Landscape) {
          ret.Width = paper.Height;
          ret.Height = paper.Width;
        }
        return ret;
      }
    }

    public virtual UnitType PaperUnit {
      get { return this.Paper.Unit; }
    }

    /// <summary>
    /// Field initializers run before this body, so the handlers attach to the default paper, stroke
    /// and fill.
    /// </summary>
    public FormData() {
      _paper.Changed += this.Changed_EventHandler;
      _stroke.Changed += this.Changed_EventHandler;
      _fill.Changed += this.Changed_EventHandler;
    }
    // コピーコンストラクタ
    protected FormData(FormData source) {
      // Each value is cloned so the copy shares no paper, pen or brush with the source. Assigning
      // them through the setters attaches this object's handler to the clones.
      this.Paper = source.Paper.Clone();
      this.Landscape = source.Landscape;
      this.Stroke = source.Stroke.Clone();
      this.Fill = source.Fill.Clone();
    }

    // Clone
    public FormData Clone() {
      return new FormData(this);
    }

    // シリアライズ
    public Version CurrentVersion {
      get { return new Version(1, 0); }
    }
    protected FormData(SerializationInfo info, StreamingContext context) {
      try {
        Version version = (Version)info.GetValue("FormData_Version", typeof(Version));
        if (version >= new Version(1, 0)) {
          // Values pass through the setters, so a null stored value throws ArgumentNullException.
          // That exception is not a SerializationException, so the catch below does not log it.
          this.Paper = (Papers.Paper)info.GetValue("Paper", typeof(Papers.Paper));
          this.Landscape = (bool)info.GetValue("Landscape", typeof(bool));
          this.Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
          this.Fill = (Brush)info.GetValue("Fill", typeof(Brush));
        }
      } catch (SerializationException exception) {
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      try {
        info.AddValue("FormData_Version", this.CurrentVersion);
        info.AddValue("Paper", this.Paper);
        info.AddValue("Landscape", this.Landscape);
        info.AddValue("Stroke", this.Stroke);
        info.AddValue("Fill", this.Fill);
      } catch (SerializationException exception) {
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }

    /// <summary>
    /// Draws one rectangle of PaperSize at topLeft, in the paper's unit, using the shared
    /// Drawing.Instance. BeginDraw must precede the draw call and EndDraw must close it.
    /// </summary>
    public virtual void Render(object drawingObject, PointD topLeft) {
      UnitType unit = this.PaperUnit;
      SizeD paperSize = this.PaperSize;
      RectD rect = new RectD(topLeft.X, topLeft.Y, paperSize.Width, paperSize.Height);

      Drawing draw = Drawing.Instance;
      draw.BeginDraw(drawingObject, unit);
      draw.DrawRectangle(this.Fill, this.Stroke, rect);
      draw.EndDraw();
    }

    /// <summary>
    /// Writes the field directly, so unlike the Landscape setter it raises no change notification.
    /// </summary>
    public void SetLandscape(bool bLandscape) {
      _landscape = bLandscape;
    }

    private Papers.Paper _paper = Papers.Paper.DefaultPaper;
    private bool _landscape = false;
    private Pen _stroke = Pens.Transparent;
    private Brush _fill = Brushes.White;
  }

  [Serializable]
  public class Page : ObjectBase {
    public virtual string Name {
      get { return _name; }
      set {
        if (value != _name) {
          _name = value;
          this.OnChanged(this);
        }
      }
    }
    public virtual FormData FormData {
      get { return _formData; }
    }

    /// <summary>
    /// Protected and set only during construction or deserialization. It decides whether PartsList
    /// may be used.
    /// </summary>
    protected virtual bool LayersEnabled {
      get { return _layersEnabled; }
      set {
        if (value != _layersEnabled) {
          _layersEnabled = value;
          this.OnChanged(this);
        }
      }
    }
    bool _layersEnabled = false;
    public virtual LayerCollection Layers {
      get { return _layers; }
    }

    public virtual PartsCollection PartsList {
      get {
        // In single-layer mode this returns the parts of the first layer, which the constructor
        // created.
        if (this.LayersEnabled) {
          throw new System.InvalidOperationException("レイヤ機能が有効になっているため、PartsListプロパティは使用できません。");
        }
        return _layers[0].PartsList;
      }
    }

    /// <summary>
    /// A plain flag that raises no change notification and is not serialized.
    /// </summary>
    public virtual bool IsModified {
      get { return _isModified; }
      set {
        if (value != _isModified) {
          _isModified = value;
        }
      }
    }

    protected Page() {
    }
    public Page(bool layersEnabled) {
      this.LayersEnabled = layersEnabled;
      // Creating the layer here guarantees that _layers[0] exists for PartsList in single-layer
      // mode.
      if (!this.LayersEnabled) {
        _layers.Add(new Layer());
      }
    }
    // コピーコンストラクタ
    protected Page(Page source)
      : base(source) {
      this.Name = source.Name;
      // Assigned to the field directly because the FormData property has no setter.
      _formData = source.FormData.Clone();
      this.LayersEnabled = source.LayersEnabled;
      // The mode is copied before the layers, and CloneCopy rebuilds the layer list from clones of
      // the source layers.
      this.Layers.CloneCopy(source.Layers);
    }

    // Clone
    public Page Clone() {
      return new Page(this);
    }

    // シリアライズ
    public Version CurrentVersion {
      get { return new Version(1, 0); }
    }
    protected Page(SerializationInfo info, StreamingContext context) {
      try {
        Version version = (Version)info.GetValue("Page_Version", typeof(Version));
        if (version >= new Version(1, 0)) {
          this.Name = (string)info.GetValue("Name", typeof(string));
          _formData = (FormData)info.GetValue("FormData", typeof(FormData));
          // No default layer is added on this path, so the layer count comes entirely from the
          // stream.
          this.LayersEnabled = (bool)info.GetValue("LayersEnabled", typeof(bool));
          this.Layers.Copy((LayerCollection)info.GetValue("Layers", typeof(LayerCollection)));
        }
      } catch (SerializationException exception) {
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }
    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(SerializationInfo info, StreamingContext context) {
      try {
        info.AddValue("Page_Version", this.CurrentVersion);
        info.AddValue("Name", this.Name);
        // IsModified is not written, so a loaded page keeps its false default.
        info.AddValue("FormData", this.FormData);
        info.AddValue("LayersEnabled", this.LayersEnabled);
        info.AddValue("Layers", this.Layers);
      } catch (SerializationException exception) {
        Console.WriteLine("Failed to serialize. Reason: " + exception.Message);
        throw;
      }
    }

    private string _name = string.Empty;
    private FormData _formData = new FormData();
    private LayerCollection _layers = new LayerCollection();

    private bool _isModified = false;
  }
}
