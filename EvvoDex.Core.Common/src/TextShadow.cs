/*
 * Describes a shadow drawn behind text: its type, an X/Y offset measured in OffsetUnit, a skew
 * angle, and its own stroke pen and fill brush. Offsets and skew are checked against the
 * ConfigSettings.TextShadow limits and throw ArgumentOutOfRangeException outside them. Update
 * bracketing, handler moves on pen or brush replacement, cloning and versioned serialization
 * follow the same pattern as TextFrame, with OffsetUnit taking the place of SpaceUnit.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common {
	[Serializable]
	public class TextShadow : ObjectBase {

        private TextShadowType _type = ConfigSettings.TextShadow.DefaultType;
        private UnitType _offsetUnit = ConfigSettings.TextShadow.DefaultOffsetUnit;
        private double _offsetX = ConfigSettings.TextShadow.DefaultOffsetX;
        private double _offsetY = ConfigSettings.TextShadow.DefaultOffsetY;
        private double _skewAngle = ConfigSettings.TextShadow.DefaultSkewAngle;
        private Pen _stroke = ConfigSettings.TextShadow.DefaultPen;
        private Brush _fill = ConfigSettings.TextShadow.DefaultBrush;

		public TextShadowType Type {
			get {
				return _type;
			}
			set {
				if(value != _type) {
					BeginUpdate();
					_type = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Converts the current offset pair into the new unit through GetShadowPosition before
		/// storing the unit. That method reads OffsetUnit as the source, so writing _offsetUnit
		/// first would make the conversion change nothing.
		/// </summary>
		public UnitType OffsetUnit {
			get {
				return _offsetUnit;
			}
			set {
				if(value != _offsetUnit) {
					BeginUpdate();
					PointD point = GetShadowPosition(value);
					_offsetX = point.X;
					_offsetY = point.Y;
					_offsetUnit = value;
					EndUpdate(true);
				}
			}
		}

		public double OffsetX {
			get {
				return _offsetX;
			}
			set {
				// The limits are inclusive: MinimumOffset and MaximumOffset themselves are
				// accepted. The check runs before the change test.
				if(value < ConfigSettings.TextShadow.MinimumOffset || value > ConfigSettings.TextShadow.MaximumOffset) {
					throw new ArgumentOutOfRangeException();
				}
				if(value != _offsetX) {
					BeginUpdate();
					_offsetX = value;
					EndUpdate(true);
				}
			}
		}
		public double OffsetY {
			get {
				return _offsetY;
			}
			set {
				if(value < ConfigSettings.TextShadow.MinimumOffset || value > ConfigSettings.TextShadow.MaximumOffset) {
					throw new ArgumentOutOfRangeException();
				}
				if(value != _offsetY) {
					BeginUpdate();
					_offsetY = value;
					EndUpdate(true);
				}
			}
		}
		
		public double SkewAngle {
			get {
				return _skewAngle;
			}
			set {
				// Inclusive range check against the skew limits, done the same way as for the
				// offsets.
				if(value < ConfigSettings.TextShadow.MinimumSkewAngle || value > ConfigSettings.TextShadow.MaximumSkewAngle) {
					throw new ArgumentOutOfRangeException();
				}
				if(value != _skewAngle) {
					BeginUpdate();
					_skewAngle = value;
					EndUpdate(true);
				}
			}
		}


		/// <summary>
		/// Null throws; on replacement the handlers move from the old pen to the new one, as in
		/// TextFrame.Stroke.
		/// </summary>
		public Pen Stroke {
			get {
				return _stroke;
			}
			set {
				if(value == null) {
					throw new ArgumentNullException();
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
		public Brush Fill {
			get {
				return _fill;
			}
			set {
				if(value == null) {
					throw new ArgumentNullException();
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


		public TextShadow() {
			_stroke.Changing += Changing_EventHandler;
			_stroke.ChangingCancel += ChangingCancel_EventHandler;
			_stroke.Changed += Changed_EventHandler;

			_fill.Changing += Changing_EventHandler;
			_fill.ChangingCancel += ChangingCancel_EventHandler;
			_fill.Changed += Changed_EventHandler;
		}

		/// <summary>
		/// OffsetUnit is copied before the offsets, so its conversion of the default offsets is
		/// overwritten by the source's offsets, which are already in that unit. Pen and brush are
		/// cloned rather than shared.
		/// </summary>
		protected TextShadow(TextShadow source) {
			Type = source.Type;
			OffsetUnit = source.OffsetUnit;
			OffsetX = source.OffsetX;
			OffsetY = source.OffsetY;
			SkewAngle = source.SkewAngle;

			Stroke = source.Stroke.Clone();
			Fill = source.Fill.Clone();
		}

		public virtual TextShadow Clone() {
			return new TextShadow(this);
		}


		public System.Version CurrentVersion {
			get {
				return new System.Version(1, 0);
			}
		}

		/// <summary>
		/// Fields load only for version 1.0 or later. A stored offset or skew outside the current
		/// ConfigSettings limits makes its setter throw, which fails deserialization.
		/// </summary>
		protected TextShadow(SerializationInfo info, StreamingContext context) {
			System.Version ver = (System.Version)info.GetValue("TextShadow_Version", typeof(System.Version));
			if(ver >= new System.Version(1,0)) {
				Type = (TextShadowType)info.GetValue("Type", typeof(TextShadowType));
				OffsetUnit = (UnitType)info.GetValue("OffsetUnit", typeof(UnitType));
				OffsetX = (double)info.GetValue("OffsetX", typeof(double));
				OffsetY = (double)info.GetValue("OffsetY", typeof(double));
				SkewAngle = (double)info.GetValue("SkewAngle", typeof(double));
				
				Stroke = (Pen)info.GetValue("Stroke", typeof(Pen));
				Fill = (Brush)info.GetValue("Fill", typeof(Brush));
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("TextShadow_Version", CurrentVersion);
			info.AddValue("Type", Type);
			info.AddValue("OffsetUnit", OffsetUnit);
			info.AddValue("OffsetX", OffsetX);
			info.AddValue("OffsetY", OffsetY);
			info.AddValue("SkewAngle", SkewAngle);

			info.AddValue("Stroke", Stroke);
			info.AddValue("Fill", Fill);
		}

		
		
		/// <summary>
		/// Returns both offsets as one PointD, converted from OffsetUnit into the given unit.
		/// </summary>
		public PointD GetShadowPosition(UnitType unit) {
			return UnitTypeConverter.ToPoint(unit, OffsetUnit, new PointD(OffsetX, OffsetY));
		}
		/// <summary>
		/// Converts the point from the given unit into OffsetUnit, then writes both offsets inside
		/// one outer BeginUpdate, closed by EndUpdate(false) in the finally block. If OffsetY
		/// throws for being out of range, OffsetX has already changed and the outer update is still
		/// closed.
		/// </summary>
		public void SetShadowPosition(UnitType unit, PointD point) {
			point = UnitTypeConverter.ToPoint(OffsetUnit, unit, point);
			BeginUpdate();
			try {
				OffsetX = point.X;
				OffsetY = point.Y;
			} finally {
				EndUpdate(false);
			}
		}
	}
}
