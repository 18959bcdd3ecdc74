/*
 * Holds one string with a bounding rectangle and an angle, and supports custom binary
 * serialization. GetObjectData writes a version tag and then three named values. The protected
 * constructor reads the tag first and restores the values only when that tag is at least 1.0. The
 * key strings must stay identical on both sides, or deserialization throws SerializationException.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing.Fx20;

namespace EvvoDex.Pstyle.Drawing.Fx20 {
  [ Serializable ]
  public class CharacterInfo : ObjectBase {
    protected String _letter = null;
    public String Letter {
      get { return _letter; }
      set { _letter = value; }
    }
    protected RectD _bounds = RectD.Empty;
    public RectD Bounds {
      get { return _bounds; }
      set { _bounds = value; }
    }
    protected double _angle = 0.0f;
    public double Angle {
      get { return _angle; }
      set { _angle = value; }
    }

    public CharacterInfo( String letter, RectD bounds, double angle ) {
      _letter = letter;
      _bounds = bounds;
      _angle = angle;
    }

    public Version CurrentVersion {
      get { return new Version( "1.0" ); }
    }

    protected CharacterInfo( SerializationInfo info, StreamingContext context ) {
      try {
        Version version = (Version)info.GetValue( "CharacterInfo_Version", typeof( Version ) );
        // An older stored version skips the reads, so the object keeps its initializer defaults: a
        // null Letter, RectD.Empty and an Angle of 0.
        if ( version >= new Version( "1.0" ) ) {
          Letter = (String)info.GetValue( "Letter", typeof( String ) );
          Bounds = (RectD)info.GetValue( "Bounds", typeof( RectD ) );
          Angle = (double)info.GetValue( "Angle", typeof( double ) );
        }
      } catch ( SerializationException ex ) {
        Console.WriteLine( "Failed to serialize. Reason: " + ex.Message );
        // The bare throw rethrows the original exception with its stack trace after logging it to
        // the console.
        throw;
      }
    }

    /// <summary>
    /// LinkDemand checks only the immediate caller, which must hold the SerializationFormatter
    /// permission.
    /// </summary>
    [ SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
    public override void GetObjectData( SerializationInfo info, StreamingContext context ) {
      try {
        info.AddValue( "CharacterInfo_Version", CurrentVersion );
        info.AddValue( "Letter", Letter );
        info.AddValue( "Bounds", Bounds );
        info.AddValue( "Angle", Angle );
      } catch ( SerializationException ex ) {
        Console.WriteLine( "Failed to serialize. Reason: " + ex.Message );
        throw;
      }
    }
  }
}
