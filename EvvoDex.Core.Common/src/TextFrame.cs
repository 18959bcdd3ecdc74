/*
 * Holds the direction, alignment, wrapping, spacing and paint settings used to lay out a text
 * frame, as a serializable ObjectBase. Every setter ignores a value equal to the current one and
 * otherwise wraps its write in BeginUpdate and EndUpdate(true). The frame attaches its own change
 * handlers to whichever Pen and Brush it holds, and moves them whenever either is replaced, so
 * edits inside those objects reach the frame. Both spacings are stored in SpaceUnit and converted
 * through UnitTypeConverter when that unit changes or when they are read or written in another
 * unit.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common {
	[Serializable]
	public class TextFrame : ObjectBase {

        private TextDirection _direction = ConfigSettings.TextFrame.DefaultDirection;
        private TextAlignment _textAlignment = ConfigSettings.TextFrame.DefaultTextAlignment;
        private LineAlignment _lineAlignment = ConfigSettings.TextFrame.DefaultLineAlignment;
        private TextWrapping _wrapping = ConfigSettings.TextFrame.DefaultWrapping;
        private UnitType _spaceUnit = ConfigSettings.TextFrame.DefaultSpaceUnit;
        private double _characterSpacing = ConfigSettings.TextFrame.DefaultCharacterSpacing;
        private double _lineSpacing = ConfigSettings.TextFrame.DefaultLineSpacing;
        private Pen _stroke = ConfigSettings.TextFrame.DefaultPen;
        private Brush _fill = ConfigSettings.TextFrame.DefaultBrush;

		public TextDirection Direction {
			get {
				return _direction;
			}
			set {
				if(value != _direction) {
					BeginUpdate();
					_direction = value;
					EndUpdate(true);
				}
			}
		}
		public TextAlignment TextAlignment {
			get {
				return _textAlignment;
			}
			set {
				if(value != _textAlignment) {
					BeginUpdate();
					_textAlignment = value;
					EndUpdate(true);
				}
			}
		}
		public LineAlignment LineAlignment {
			get {
				return _lineAlignment;
			}
			set {
				if(value != _lineAlignment) {
					BeginUpdate();
					_lineAlignment = value;
					EndUpdate(true);
				}
			}
		}
		public TextWrapping Wrapping {
			get {
				return _wrapping;
			}
			set {
				if(value != _wrapping) {
					BeginUpdate();
					_wrapping = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Converts both spacings into the new unit before storing it. GetCharacterSpacing and
		/// GetLineSpacing read SpaceUnit as the source unit, so assigning _spaceUnit first would
		/// make both calls convert from the new unit to itself. The numbers would then stay the
		/// same while their meaning changed.
		/// </summary>
		public UnitType SpaceUnit {
			get {
				return _spaceUnit;
			}
			set {
				if(value != _spaceUnit) {
					BeginUpdate();
					_characterSpacing = GetCharacterSpacing(value);
					_lineSpacing = GetLineSpacing(value);
					_spaceUnit = value;
					EndUpdate(true);
				}
			}
		}


		public double CharacterSpacing {
			get {
				return _characterSpacing;
			}
			set {
				if(value != _characterSpacing) {
					BeginUpdate();
					_characterSpacing = value;
					EndUpdate(true);
				}
			}
		}
		public double LineSpacing {
			get {
				return _lineSpacing;
			}
			set {
				if(value != _lineSpacing) {
					BeginUpdate();
					_lineSpacing = value;
					EndUpdate(true);
				}
			}
		}
		
		
		/// <summary>
		/// Null throws ArgumentNullException. On a real change, the three handlers are removed from
		/// the old pen before they are added to the new one. That way the replaced pen stops
		/// reaching this frame, and the handlers are not attached twice.
		/// </summary>
		public Pen Stroke {
			get {
				return _stroke;
			}
			set {
				if(value == null) {
					throw new System.ArgumentNullException();
				}
				if(value != _stroke) {
					BeginUpdate();

					_stroke.Changing -= Changing_EventHandler;
					_stroke.ChangingCancel -= ChangingCancel_EventHandler;
					_stroke.Changed -= Changed_EventHandler;
					
					_stroke = value;

					_stroke.Changing += Changing_EventHandler;
					_stroke.ChangingCancel += ChangingCancel_EventHandler;
					_stroke.Changed += Changed_EventHandler;

					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Uses the same null check and the same detach-then-attach handler move as Stroke, applied
		/// to the brush.
		/// </summary>
		public Brush Fill {
			get {
				return _fill;
			}
			set {
				if(value == null) {
					throw new System.ArgumentNullException();
				}
				if(value != _fill) {
					BeginUpdate();
					
					_fill.Changing -= Changing_EventHandler;
					_fill.ChangingCancel -= ChangingCancel_EventHandler;
					_fill.Changed -= Changed_EventHandler;
					
					_fill = value;
					
					_fill.Changing += Changing_EventHandler;
					_fill.ChangingCancel += ChangingCancel_EventHandler;
					_fill.Changed += Changed_EventHandler;
					
					EndUpdate(true);
				}
			}
		}



		/// <summary>
		/// Field initializers have already set the default pen and brush. This constructor hooks
		/// the frame's handlers onto them, because the setters only do so for later replacements.
		/// </summary>
		public TextFrame() {
			_stroke.Changing += Changing_EventHandler;
			_stroke.ChangingCancel += ChangingCancel_EventHandler;
			_stroke.Changed += Changed_EventHandler;

			_fill.Changing += Changing_EventHandler;
			_fill.ChangingCancel += ChangingCancel_EventHandler;
			_fill.Changed += Changed_EventHandler;
		}

		/// <summary>
		/// Copies through the property setters. SpaceUnit is set before the spacings, so its
		/// conversion of this object's defaults is overwritten by the source's values, which are
		/// already in that unit. Setting it afterwards would convert the copied spacings a second
		/// time. Pen and brush are cloned, so the copy shares neither with the source.
		/// </summary>
		protected TextFrame(TextFrame source) {
			Direction = source.Direction;
			TextAlignment = source.TextAlignment;
			LineAlignment = source.LineAlignment;
			Wrapping = source.Wrapping;
			
			SpaceUnit = source.SpaceUnit;
			CharacterSpacing = source.CharacterSpacing;
			LineSpacing = source.LineSpacing;

			Stroke = source.Stroke.Clone();
			Fill = source.Fill.Clone();
		}

		public virtual TextFrame Clone() {
			return new TextFrame(this);
		}


		public System.Version CurrentVersion {
			get {
				return new System.Version(1, 0);
			}
		}

		/// <summary>
		/// Fields are restored only when the stored version is 1.0 or later; otherwise every field
		/// keeps its ConfigSettings default. SpaceUnit comes before the spacings for the same
		/// reason as in the copy constructor. Stroke and Fill go through their setters, so the
		/// deserialized objects receive the frame's handlers.
		/// </summary>
		protected TextFrame(SerializationInfo info, StreamingContext context) {
			System.Version ver = (System.Version)info.GetValue("TextFrame_Version", typeof(System.Version));
			if(ver >= new System.Version(1,0)) {
				Direction = (TextDirection)info.GetValue("Direction", typeof(TextDirection));
				TextAlignment = (TextAlignment)info.GetValue("TextAlignment", typeof(TextAlignment));
				LineAlignment = (LineAlignment)info.GetValue("LineAlignment", typeof(LineAlignment));
				Wrapping = (TextWrapping)info.GetValue("Wrapping", typeof(TextWrapping));
				
				SpaceUnit = (UnitType)info.GetValue("SpaceUnit", typeof(UnitType));
				CharacterSpacing = (double)info.GetValue("CharacterSpacing", typeof(double));
				LineSpacing = (double)info.GetValue("LineSpacing", typeof(double));

				Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
				Fill = (Brush)info.GetValue("Fill", typeof(Brush));
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The version is written under its own key so the deserializing constructor can decide
			// which fields to read.
			info.AddValue("TextFrame_Version", CurrentVersion);
			info.AddValue("Direction", Direction);
			info.AddValue("TextAlignment", TextAlignment);
			info.AddValue("LineAlignment", LineAlignment);
			info.AddValue("Wrapping", Wrapping);

			info.AddValue("SpaceUnit", SpaceUnit);
			info.AddValue("CharacterSpacing", CharacterSpacing);
			info.AddValue("LineSpacing", LineSpacing);
			
			info.AddValue("Stroke", Stroke);
			info.AddValue("Fill", Fill);
		}
		
		
		
		/// <summary>
		/// Returns CharacterSpacing converted from SpaceUnit into the given unit.
		/// SetCharacterSpacing does the reverse: it converts the given value from its unit into
		/// SpaceUnit before storing it.
		/// </summary>
		public double GetCharacterSpacing(UnitType unit) {
			return UnitTypeConverter.ToValue(unit, SpaceUnit, CharacterSpacing);
		}
		public void SetCharacterSpacing(UnitType unit, double space) {
			CharacterSpacing = UnitTypeConverter.ToValue(SpaceUnit, unit, space);
		}

		/// <summary>
		/// Same pair for LineSpacing. The SpaceUnit setter uses this getter to move the stored
		/// value into a new unit.
		/// </summary>
		public double GetLineSpacing(UnitType unit) {
			return UnitTypeConverter.ToValue(unit, SpaceUnit, LineSpacing);
		}
		public void SetLineSpacing(UnitType unit, double space) {
			LineSpacing = UnitTypeConverter.ToValue(SpaceUnit, unit, space);
		}
	}
}
