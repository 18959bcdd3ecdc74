/*
 * Holds QR code settings: model, error-correction level, Version, quiet zone, cell size and
 * colours. Each setter ignores equal values and wraps a real change in BeginUpdate/EndUpdate(true)
 * from ObjectBase. Clone goes through the protected copy constructor. GetObjectData and the
 * serialization constructor exchange the same keys, tagged with a format version of 1.0.
 */
using System;
using EvvoDex.Core.Common;
using System.Drawing;
using Color = System.Drawing.Color;

namespace EvvoDex.Pstyle.Common
{
  [Serializable]
  public class QrCodeInfo : ObjectBase
  {
    public QrModel Model
    {
      get { return _model; }
      set
      {
        // Assigning an equal value does nothing, so no update cycle runs; every setter below
        // follows this pattern.
        if (value != _model)
        {
          this.BeginUpdate();
          this._model = value;
          this.EndUpdate(true);
        }
      }
    }

    public QrEccLevel EccLevel
    {
      get { return _eccLevel; }
      set
      {
        if (value != _eccLevel)
        {
          this.BeginUpdate();
          this._eccLevel = value;
          this.EndUpdate(true);
        }
      }
    }

    public int Version
    {
      get { return _version; }
      set
      {
        if (value != _version)
        {
          this.BeginUpdate();
          this._version = value;
          this.EndUpdate(true);
        }
      }
    }

    public int QuietZone
    {
      get { return _quietZone; }
      set
      {
        if (value != _quietZone)
        {
          this.BeginUpdate();
          this._quietZone = value;
          this.EndUpdate(true);
        }
      }
    }

    public double CellSize
    {
      get { return _cellSize; }
      set
      {
        if (value != _cellSize)
        {
          this.BeginUpdate();
          this._cellSize = value;
          this.EndUpdate(true);
        }
      }
    }

    public Color ForeColor
    {
      get { return _foreColor; }
      set
      {
        if (value != _foreColor)
        {
          this.BeginUpdate();
          this._foreColor = value;
          this.EndUpdate(true);
        }
      }
    }

    public Color BackColor
    {
      get { return _backColor; }
      set
      {
        if (value != _backColor)
        {
          this.BeginUpdate();
          this._backColor = value;
          this.EndUpdate(true);
        }
      }
    }

    /// <summary>
    /// Defaults for new instances; a deserialized instance starts from these, then takes each
    /// stored value through its setter.
    /// </summary>
    private QrModel _model = QrModel.Model2;
    private QrEccLevel _eccLevel = QrEccLevel.EccM;
    private int _version;
    private int _quietZone = 4;
    private double _cellSize = 1.0;

    private Color _foreColor = Color.Black;
    private Color _backColor = Color.White;

    public QrCodeInfo()
    {

    }

    /// <summary>
    /// Copies fields directly from source, bypassing the setters, so no update cycle runs; base
    /// state comes from base() rather than from source.
    /// </summary>
    protected QrCodeInfo(QrCodeInfo source): base()
    {
      this._model    = source.Model;
      this._eccLevel = source.EccLevel;
      this._version  = source.Version;

      this._quietZone = source.QuietZone;
      this._cellSize = source.CellSize;
      this._foreColor = source.ForeColor;
      this._backColor = source.BackColor;
    }

    /// <summary>
    /// Virtual so a subclass can return its own type; this implementation returns a QrCodeInfo.
    /// </summary>
    public virtual QrCodeInfo Clone()
    {
      return new QrCodeInfo(this);
    }

    /// <summary>
    /// Format version of the stored data, separate from the int Version property; that property is
    /// why System.Version is written out in full inside this class.
    /// </summary>
    public System.Version CurrentVersion { get { return new System.Version(1, 0); } }

    protected QrCodeInfo(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
    {
      try
      {
        System.Version version = (System.Version)info.GetValue("QrCodeInfo_Version", typeof(System.Version));

        // Data stored under an older format is skipped, leaving the defaults in place.
        if (version >= new System.Version(1, 0))
        {
          // Values pass through the setters, so each value that differs from its default triggers
          // BeginUpdate/EndUpdate.
          Model = (QrModel)info.GetValue("Model", typeof(QrModel));
          EccLevel = (QrEccLevel)info.GetValue("EccLevel", typeof(QrEccLevel));
          Version = (int)info.GetValue("Version", typeof(int));
          QuietZone = (int)info.GetValue("QuietZone", typeof(int));
          CellSize = (double)info.GetValue("CellSize", typeof(double));
          ForeColor = (Color)info.GetValue("ForeColor", typeof(Color));
          BackColor = (Color)info.GetValue("BackColor", typeof(Color));
        }
      }
      catch (System.Runtime.Serialization.SerializationException e)
      {
        // The message goes to the console, then the bare throw rethrows the original exception
        // unchanged.
        Console.WriteLine("Failed to serialize. Reason: " + e.Message);
        throw;
      }
    }

    [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
    public override void GetObjectData(
      System.Runtime.Serialization.SerializationInfo info,
      System.Runtime.Serialization.StreamingContext context)
    {
      try
      {
        // These key names must match the ones read by the serialization constructor.
        info.AddValue("QrCodeInfo_Version", CurrentVersion);

        info.AddValue("Model", Model);
        info.AddValue("EccLevel", EccLevel);
        info.AddValue("Version", Version);
        info.AddValue("QuietZone", QuietZone);
        info.AddValue("CellSize", CellSize);
        info.AddValue("ForeColor", ForeColor);
        info.AddValue("BackColor", BackColor);
      }
      catch (System.Runtime.Serialization.SerializationException e)
      {
        Console.WriteLine("Failed to serialize. Reason: " + e.Message);
        throw;
      }
    }
  }
}
