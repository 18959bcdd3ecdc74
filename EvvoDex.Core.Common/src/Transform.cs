/*
 * Holds a skew pair, a rotation angle and a flip setting, and turns them into a Matrix built
 * around a given center point. Setters follow the ObjectBase update pattern; skews are
 * range-checked and the rotation is normalized on the way in. Copying and deserialization go
 * through the same setters, so those rules also apply to clones and restored objects.
 */
using System;
using System.Runtime.Serialization;

namespace EvvoDex.Core.Common {
	[Serializable]
	public class Transform : ObjectBase {
        private double _skewAngleX = ConfigSettings.Transform.DefaultSkewAngle;
        private double _skewAngleY = ConfigSettings.Transform.DefaultSkewAngle;
        /// <summary>
        /// Rotation and flip have no ConfigSettings default: they start at 0 and at the enum's
        /// default value.
        /// </summary>
        private double _rotationAngle;
        private FlipType _flipType;

		public double SkewAngleX {
			get {
				return _skewAngleX;
			}
			set {
				double skew = value;
				if(skew < ConfigSettings.Transform.MinimumSkewAngle || skew > ConfigSettings.Transform.MaximumSkewAngle) {
					throw new ArgumentOutOfRangeException();
				}
				if(skew != _skewAngleX) {
					BeginUpdate();
					_skewAngleX = skew;
					EndUpdate(true);
				}
			}
		}
		public double SkewAngleY {
			get {
				return _skewAngleY;
			}
			set {
				double skew = value;
				if(skew < ConfigSettings.Transform.MinimumSkewAngle || skew > ConfigSettings.Transform.MaximumSkewAngle) {
					throw new ArgumentOutOfRangeException();
				}
				if(skew != _skewAngleY) {
					BeginUpdate();
					_skewAngleY = skew;
					EndUpdate(true);
				}
			}
		}
		public double RotationAngle {
			get {
				return _rotationAngle;
			}
			set {
				// Normalization happens before the change check, so any input that normalizes to
				// the stored angle causes no update.
				double angle = Angles.NormalizeDegree(value);
				if(angle != _rotationAngle) {
					BeginUpdate();
					_rotationAngle = angle;
					EndUpdate(true);
				}
			}
		}
		public FlipType FlipType {
			get {
				return _flipType;
			}
			set {
				if(value != _flipType) {
					BeginUpdate();
					_flipType = value;
					EndUpdate(true);
				}
			}
		}

		
		
		public Transform() {
		}

		/// <summary>
		/// Chains to the ObjectBase copy constructor, then copies the four values through their
		/// setters.
		/// </summary>
		protected Transform(Transform source) : base( source) {
			SkewAngleX = source.SkewAngleX;
			SkewAngleY = source.SkewAngleY;
			RotationAngle = source.RotationAngle;
			FlipType = source.FlipType;
		}

		public Transform Clone() {
			return new Transform(this);
		}


		public System.Version CurrentVersion {
			get {
				return new System.Version(1, 0);
			}
		}

		protected Transform(SerializationInfo info, StreamingContext context) {
			System.Version ver = (System.Version)info.GetValue("Transform_Version", typeof(System.Version));
			if(ver >= new System.Version(1,0)) {
				SkewAngleX = (double)info.GetValue("SkewAngleX", typeof(double));
				SkewAngleY = (double)info.GetValue("SkewAngleY", typeof(double));
				RotationAngle = (double)info.GetValue("RotationAngle", typeof(double));
				FlipType = (FlipType)info.GetValue("FlipType", typeof(FlipType));
			}
		}

		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Transform_Version", CurrentVersion);
			info.AddValue("SkewAngleX", SkewAngleX);
			info.AddValue("SkewAngleY", SkewAngleY);
			info.AddValue("RotationAngle", RotationAngle);
			info.AddValue("FlipType", FlipType);
		}

		
		
		/// <summary>
		/// Converts the center from the given unit with Drawing.ToOutputUnit before building the
		/// matrix; GetMatrix uses the center as given.
		/// </summary>
		public Matrix GetRenderMatrix(UnitType unit, PointD center) {
			return createMatrix(Drawing.ToOutputUnit(unit, center));
		}
		public Matrix GetMatrix(PointD center) {
			return createMatrix(center);
		}
		
		/// <summary>
		/// Starts from a new Matrix and applies skew, rotation and flip in that order, each about
		/// the same center. Any step whose setting is neutral is skipped, so with both skews 0,
		/// angle 0 and FlipType.None the result is an untouched new Matrix. Changing the order
		/// would change the combined transform, since these operations do not commute in general.
		/// </summary>
		private Matrix createMatrix(PointD center) {
			double skewX = SkewAngleX;
			double skewY = SkewAngleY;
			double angle = RotationAngle;
			FlipType flip = FlipType;
			

			Matrix matrix = new Matrix();
			if(skewX != 0 || skewY != 0) {
				matrix.Skew(skewX, skewY, center);
			}
			if(angle != 0) {
				matrix.Rotate(angle, center);
			}
			if(flip != FlipType.None) {
				matrix.Flip(flip, center);
			}

			return matrix;
		}
	}
}
