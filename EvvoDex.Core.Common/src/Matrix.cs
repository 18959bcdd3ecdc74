using System;
using System.ComponentModel;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	#region Matrix

	/// <summary>
	/// A homogeneous three dimension matrix.
	/// 
	/// [    (x, y, 1)
	///  @   | a  b  0 |  =   (x*a+y*c+tx,  x*b+y*d+ty, 1)
	///      | c  d  0 |
	///      | tx ty 1 |
	/// ]
	/// </summary>
	[Serializable]
    [TypeConverter(typeof(MatrixConverter))]
	public struct Matrix
	{
		#region Private Fields

		/// <summary>
		/// MatrixStates
		/// </summary>
		[Flags]
		private enum MatrixStates
		{
			/// <summary>
			/// Identity
			/// </summary>
			Identity = 0,

			/// <summary>
			/// Scaling
			/// </summary>
			Scaling = 1,

			/// <summary>
			/// Translate
			/// </summary>
			Translate = 2,

			/// <summary>
			/// Unknown
			/// </summary>
			Unknown = 8
		}

		/// <summary>
		/// Identity is zero, so default(Matrix) reads as identity through the getters even though
		/// every raw field is zero.
		/// </summary>
		private MatrixStates _state;

		private double _m11, _m12;
		private double _m21, _m22;
		private double _offsetX, _offsetY;

		/// <summary>
		/// Static instance with an identity matrix.
		/// </summary>
		private static Matrix static_Identity = new Matrix(
            1, 0,
            0, 1,
            0, 0);

		#endregion

		#region Public Static Properties

		/// <summary>
		/// Identity matrix
		/// </summary>
		public static Matrix Identity
		{
			get { return static_Identity; }
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Whether matrix is identity or not
		/// </summary>
        [Browsable(false)]
		public bool IsIdentity
		{
            get { return Equals(Identity); }
		}

		/// <summary>
		/// 6 elememts of the matrix.
		/// </summary>
        [Browsable(false)]
        public double[] Elements
		{
			get
			{
				double[] ms = new double[6];

				ms[0] = M11;
				ms[1] = M12;
				ms[2] = M21;
				ms[3] = M22;
				ms[4] = OffsetX;
				ms[5] = OffsetY;

				return ms;
			}
		}

		/// <summary>
		/// Returns the Determinant of this Matrix.
		/// </summary>
        [Browsable(false)]
		public double Determinant
		{
			get { return (M11 * M22) - (M12 * M21); }
		}

		/// <summary>
		/// Has Inverse
		/// </summary>
        [Browsable(false)]
		public bool HasInverse
		{
			// Exact comparison with zero: a nearly singular matrix still reports an inverse.
			get { return ((Determinant == 0.0) ? false : true); }
		}

		/// <summary>
		/// Gets or sets the value of the first row and first column of this Matrix.
		/// </summary>
		public double M11 
		{
			// In the Identity state the getters return identity values regardless of the raw
			// fields, which is what lets SetIdentity just change the state.
			get { return (_state == MatrixStates.Identity) ? static_Identity._m11 : _m11; }
			set
			{
				if (value != _m11)
				{
					_m11 = value;
				}

				// When leaving the Identity state the other raw fields may be stale or zero, so
				// they are reset to identity before the new value takes effect.
				if (_state == MatrixStates.Identity)
				{
					_m22 = 1.0;
					_m12 = _m21 = 0.0;
					_offsetX = _offsetY = 0.0;
				}
                
				setMatrixStates();
			}
		}

		/// <summary>
		/// Gets or sets the value of the first row and second column of this Matrix.
		/// </summary>
		public double M12
		{
			get { return (_state == MatrixStates.Identity) ? static_Identity._m12 : _m12; }
			set
			{
				if (value != _m12)
				{
					_m12 = value;
				}

				if (_state == MatrixStates.Identity)
				{
					_m11 = _m22 = 1.0;
					_m21 = 0.0;
					_offsetX = _offsetY = 0.0;
				}
                
				setMatrixStates();
			}
		}

		/// <summary>
		/// Gets or sets the value of the second row and first column of this Matrix.
		/// </summary>
		public double M21
		{
			get { return (_state == MatrixStates.Identity) ? static_Identity._m21 : _m21; }
			set
			{
				if (value != _m21)
				{
					_m21 = value;
				}

				if (_state == MatrixStates.Identity)
				{
					_m11 = _m22 = 1.0;
					_m12 = 0.0;
					_offsetX = _offsetY = 0.0;
				}

				setMatrixStates();
			}
		}

		/// <summary>
		/// Gets or sets the value of the second row and second column of this Matrix.
		/// </summary>
		public double M22
		{
			get { return (_state == MatrixStates.Identity) ? static_Identity._m22 : _m22; }
			set
			{
				if (value != _m22)
				{
					_m22 = value;
				}

				if (_state == MatrixStates.Identity)
				{
					_m11 = 1.0;
					_m12 = _m21 = 0.0;
					_offsetX = _offsetY = 0.0;
				}
                
				setMatrixStates();
			}
		}

		/// <summary>
		/// Gets or sets the value of the third row and first column of this Matrix.
		/// </summary>
		public double OffsetX
		{
			get { return (_state == MatrixStates.Identity) ? static_Identity._offsetX : _offsetX; }
			set
			{
				if (value != _offsetX)
				{
					_offsetX = value;
				}

				if (_state == MatrixStates.Identity)
				{
					_m11 = _m22 = 1.0;
					_m12 = _m21 = 0.0;
					_offsetY = 0.0;
				}
                
				setMatrixStates();
			}
		}

		/// <summary>
		/// Gets or sets the value of the third row and second column of this Matrix.
		/// </summary>
		public double OffsetY
		{
			get { return (_state == MatrixStates.Identity) ? static_Identity._offsetY : _offsetY; }
			set
			{
				if (value != _offsetY)
				{
					_offsetY = value;
				}

				if (_state == MatrixStates.Identity)
				{
					_m11 = _m22 = 1.0;
					_m12 = _m21 = 0.0;
					_offsetX = 0.0;
				}

				setMatrixStates();
			}
		}

		#endregion

		#region Constructor, Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="m11">First row first column.</param>
		/// <param name="m12">First row second column.</param>
		/// <param name="m21">Second row first column.</param>
		/// <param name="m22">Second row second column.</param>
		/// <param name="offsetX">Third row first column.</param>
		/// <param name="offsetY">Third row second column.</param>
		public Matrix(double m11, double m12, double m21, double m22, double offsetX, double offsetY)
		{
			// State starts as Identity only as a placeholder; setMatrixStates then derives the
			// real state from the six values.
			_state = MatrixStates.Identity;
			this._m11 = m11;
			this._m12 = m12;
			this._m21 = m21;
			this._m22 = m22;
			this._offsetX = offsetX;
			this._offsetY = offsetY;
            setMatrixStates();
		}

		#endregion
        
		#region Equals

		/// <summary>
		/// Overrides System.Object.Equals.
		/// </summary>
		/// <param name="obj">The object being compared.</param>
		/// <returns>Returns 'true' if this Matrix and 'obj' are equal; otherwise 'false'.</returns>
		public override bool Equals(object obj)
		{
			return (obj != null && GetType() == obj.GetType() && Equals(this, (Matrix)obj));
		}

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="matrix">If matrix is equal, returns true</param>
		/// <returns>If matrix is equal, returns true</returns>
		public bool Equals(Matrix matrix)
		{
			return Equals(this, matrix);
		}

		/// <summary>
		/// Static Equals
		/// </summary>
		/// <param name="matrix1">First matrix</param>
		/// <param name="matrix2">Second matrix</param>
		/// <returns>If matrix1 and matrix2 are equal, returns true</returns>
		public static bool Equals(Matrix matrix1, Matrix matrix2)
		{
			double[] ms1 = matrix1.Elements;
            double[] ms2 = matrix2.Elements;
            int len = ms1.Length;

			for (int i = 0; i < len; i++)
			{
				// Exact floating-point comparison; values equal only after rounding are treated as
				// different matrices.
				if (ms1[i] != ms2[i])
				{
					return false;
				}
			}

			return true;
		}

        /// <summary>
	    /// "==" operator
        /// </summary>
        /// <param name="matrix1">First matrix</param>
        /// <param name="matrix2">Second matrix</param>
        /// <returns>If matrix1 and matrix2 are equal, returns true</returns>
        public static bool operator ==(Matrix matrix1, Matrix matrix2)
        {
            return Equals(matrix1, matrix2);
        }

		/// <summary>
		/// "!=" operator
		/// </summary>
		/// <param name="matrix1">First matrix</param>
		/// <param name="matrix2">Second matrix</param>
		/// <returns>If matrix1 and matrix2 are not equal, returns true</returns>
        public static bool operator !=(Matrix matrix1, Matrix matrix2)
        {
            return !Equals(matrix1, matrix2);
        }

		/// <summary>
		/// Overrides System.Object.GetHashCode.
		/// </summary>
		/// <returns>Hash Code.</returns>
		public override int GetHashCode()
		{
			int result = 0;
			double[] ms = Elements;

            foreach (double m in ms)
			{
                // XOR of the element hashes, so equal matrices always give equal hashes, while
                // swapped elements can collide.
                result ^= m.GetHashCode();
			}

			return result;
		}

		/// <summary>
		/// Overrides System.Object.ToString.
		/// </summary>
		/// <returns>String representation of Matrix.</returns>
		public override string ToString()
		{
			return string.Format(
				"M11 = {0}  M12 = {1}  M21 = {2}  M22 = {3}  OffsetX = {4}  OffsetY = {5}",
				this.M11, this.M12, this.M21, this.M22, this.OffsetX, this.OffsetY);
		}

		#endregion

		#region MatrixStates

		/// <summary>
		/// Set matrix states
		/// </summary>
		private void setMatrixStates()
		{
			// Identity is 0, so the flags mean: no bits set is pure identity, Scaling and
			// Translate mark a diagonal matrix, and Unknown means it has a rotation or skew part.
			MatrixStates state = MatrixStates.Unknown;

			if (_m12 == 0.0 && _m21 == 0.0)
			{
				state = MatrixStates.Identity;

				if (_m11 != 1.0 || _m22 != 1.0)
				{
					state |= MatrixStates.Scaling;
				}

				if (_offsetX != 0.0 || _offsetY != 0.0)
				{
					state |= MatrixStates.Translate;
				}
			}

			_state = state;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Set to identity
		/// </summary>
		public void SetIdentity()
		{
            // Only the state changes; the raw fields stay, but the getters and the setters' reset
            // path treat the matrix as identity.
            _state = MatrixStates.Identity;
		}

		/// <summary>
		/// Append a matrix
		/// </summary>
		/// <param name="matrix">Matrix</param>
        public void Append(Matrix matrix)
        {
            // Row-vector convention: this * matrix, so the appended transform applies after the
            // existing one.
            this = Multiply(this, matrix);
        }

		/// <summary>
		/// Prepend a matrix
		/// </summary>
		/// <param name="matrix">Matrix</param>
		public void Prepend(Matrix matrix)
		{
            // matrix * this, so the prepended transform applies before the existing one.
            this = Multiply(matrix, this);
		}

		/// <summary>
		/// Multiply matrix1 and matrix2. 
		/// </summary>
		/// <param name="matrix1">Matrix1</param>
		/// <param name="matrix2">Matrix2</param>
		/// <returns>Result matrix</returns>
        public static Matrix Multiply(Matrix matrix1, Matrix matrix2)
		{
			double[] ms1 = matrix1.Elements;
            double[] ms2 = matrix2.Elements;

            // Product of two row-vector affine matrices; the translation row is [tx1 ty1 1] times
            // matrix2. For example, translate(5,0) then scale(2,2) gives OffsetX = 5*2 + 0 = 10.
            return new Matrix(
				(ms1[0]*ms2[0]+ms1[1]*ms2[2]),
				(ms1[0]*ms2[1]+ms1[1]*ms2[3]),
				(ms1[2]*ms2[0]+ms1[3]*ms2[2]),
				(ms1[2]*ms2[1]+ms1[3]*ms2[3]),
				(ms1[4]*ms2[0]+ms1[5]*ms2[2]+ms2[4]),
				(ms1[4]*ms2[1]+ms1[5]*ms2[3]+ms2[5]));
		}

        /// <summary>
        /// "*" operator.
        /// </summary>
        /// <param name="matrix1">matrix1</param>
        /// <param name="matrix2">matrix2</param>
        /// <returns>Matrix * Matrix.</returns>
        public static Matrix operator *(Matrix matrix1, Matrix matrix2)
        {
            return Multiply(matrix1, matrix2);
        }

		/// <summary>
		/// Invert
		/// </summary>
		public void Invert()
		{
            // A singular matrix is left unchanged without notice, so callers must check HasInverse
            // when they need it.
            if (HasInverse)
            {
                double determinant = Determinant;
                double[] ms = Elements;

                // Each setter runs against the fields already changed, which is why every value
                // comes from the ms snapshot taken above.
                M11 =  (ms[3] / determinant);
                M12 = -(ms[1] / determinant);
                M21 = -(ms[2] / determinant);
                M22 =  (ms[0] / determinant);
                // Inverse translation is -(tx, ty) times the inverted 2x2 part; translate(10,20)
                // becomes translate(-10,-20).
                OffsetX = ((ms[2] * ms[5] - ms[3] * ms[4]) / determinant);
                OffsetY = ((ms[1] * ms[4] - ms[0] * ms[5]) / determinant);
            }
		}

		/// <summary>
		/// Transform point
		/// </summary>
		/// <param name="point">Point</param>
		/// <returns>Transformed point</returns>
		public PointD Transform(PointD point)
		{
            double x = point.X;
            double y = point.Y;
            double[] ms = Elements;

            return new PointD(
                ms[0] * x + ms[2] * y + ms[4],
                ms[1] * x + ms[3] * y + ms[5]);
		}

		/// <summary>
		/// Transform points
		/// </summary>
		/// <param name="points">Points</param>
		public void Transform(PointD[] points)
		{
			int len = points.Length;

			for (int i = 0; i < len; i++)
			{
				points[i] = Transform(points[i]);
			}
		}

		/// <summary>
		/// Transform size
		/// </summary>
		/// <param name="size">Size</param>
		/// <returns>Transformed size</returns>
		public SizeD Transform(SizeD size)
		{
			double width = size.Width;
			double height = size.Height;
			double[] ms = Elements;

			// Sizes behave as vectors: the translation is ignored, and negative components can
			// come out of a flip or rotation.
			return new SizeD(
				ms[0] * width + ms[2] * height,
				ms[1] * width + ms[3] * height);
		}

		/// <summary>
		/// Transform sizes
		/// </summary>
		/// <param name="sizes">Sizes</param>
		public void Transform(SizeD[] sizes)
		{
            int len = sizes.Length;

            for (int i = 0; i < len; i++)
			{
				sizes[i] = Transform(sizes[i]);
			}
		}

        /// <summary>
        /// Transform RectD
        /// </summary>
        /// <param name="rect">RectD</param>
        /// <returns>Transformed RectD</returns>
        public RectD Transform(RectD rect)
        {
            // All four corners are transformed because under rotation or skew any of them can
            // become the extreme one.
            PointD pt0 = Transform(rect.TopLeft);
            PointD pt1 = Transform(rect.TopRight);
            PointD pt2 = Transform(rect.BottomRight);
            PointD pt3 = Transform(rect.BottomLeft);

            double minX = Math.Min(Math.Min(Math.Min(pt0.X, pt1.X), pt2.X), pt3.X);
            double minY = Math.Min(Math.Min(Math.Min(pt0.Y, pt1.Y), pt2.Y), pt3.Y);

            double maxX = Math.Max(Math.Max(Math.Max(pt0.X, pt1.X), pt2.X), pt3.X);
            double maxY = Math.Max(Math.Max(Math.Max(pt0.Y, pt1.Y), pt2.Y), pt3.Y);

            // The result is the axis-aligned bounding box, so a rotated rectangle grows; a 10x10
            // square rotated by 45 degrees spans about 14.14 on each side.
            return new RectD(new PointD(minX, minY), new PointD(maxX, maxY));
        }

        /// <summary>
        /// Transform RectD array
        /// </summary>
        /// <param name="rects">RectD array</param>
        public void Transform(RectD[] rects)
        {
            int len = rects.Length;

            for (int i = 0; i < len; i++)
            {
                rects[i] = Transform(rects[i]);
            }
        }

		/// <summary>
		/// Set scaling.
		/// </summary>
        /// <param name="scaleX">Horizontal factor.</param>
        /// <param name="scaleY">Vertical factor.</param>
		public void Scale(double scaleX, double scaleY)
		{
            Scale(scaleX, scaleY, 0.0, 0.0);
		}

        /// <summary>
        /// Set scaling.
        /// </summary>
        /// <param name="scaleX">Horizontal factor.</param>
        /// <param name="scaleY">Vertical factor.</param>
        /// <param name="center">Scaling center.</param>
        public void Scale(double scaleX, double scaleY, PointD center)
        {
            Scale(scaleX, scaleY, center.X, center.Y);
		}

		/// <summary>
		/// Set scaling.
		/// </summary>
		/// <param name="scaleX">Horizontal factor.</param>
		/// <param name="scaleY">Vertical factor.</param>
		/// <param name="centerX">Scaling center (X).</param>
		/// <param name="centerY">Scaling center (Y).</param>
        public void Scale(double scaleX, double scaleY, double centerX, double centerY)
		{
			Append(scaleMatrix(scaleX, scaleY, centerX, centerY));
		}

		/// <summary>
		/// Prepend scaling.
		/// </summary>
		/// <param name="scaleX">Horizontal factor.</param>
		/// <param name="scaleY">Vertical factor.</param>
		public void ScalePrepend(double scaleX, double scaleY)
		{
            ScalePrepend(scaleX, scaleY, 0.0, 0.0);
		}

		/// <summary>
		/// Prepend scaling.
		/// </summary>
		/// <param name="scaleX">Horizontal factor.</param>
		/// <param name="scaleY">Vertical factor.</param>
		/// <param name="center">Scaling center</param>
		public void ScalePrepend(double scaleX, double scaleY, PointD center)
		{
            ScalePrepend(scaleX, scaleY, center.X, center.Y);
		}

		/// <summary>
		/// Prepend scaling.
		/// </summary>
		/// <param name="scaleX">Horizontal factor.</param>
		/// <param name="scaleY">Vertical factor.</param>
		/// <param name="centerX">Scaling center (X).</param>
		/// <param name="centerY">Scaling center (Y).</param>
		public void ScalePrepend(double scaleX, double scaleY, double centerX, double centerY)
		{
			Prepend(scaleMatrix(scaleX, scaleY, centerX, centerY));
		}

		/// <summary>
		/// Return scaling matrix.
		/// </summary>
        /// <param name="scaleX">Horizontal factor.</param>
        /// <param name="scaleY">Vertical factor.</param>
		/// <param name="centerX">Scaling center(X).</param>
		/// <param name="centerY">Scaling center(Y).</param>
		private Matrix scaleMatrix(double scaleX, double scaleY, double centerX, double centerY)
		{
			double m11 = scaleX;
			double m12 = 0.0;
			double m21 = 0.0;
			double m22 = scaleY;
            // The offset keeps the center fixed: scale 2 about (10,0) gives OffsetX = 10 - 20 =
            // -10, so x = 10 maps back to 10.
            double offsetX = centerX - (m11 * centerX + m21 * centerY);
            double offsetY = centerY - (m12 * centerX + m22 * centerY);
			return new Matrix(m11, m12, m21, m22, offsetX, offsetY);
		}

        /// <summary>
        /// Set skew.
        /// </summary>
        /// <param name="skewX">Horizontal skew.(degree)</param>
        /// <param name="skewY">Vertical skew.(degree)</param>
        public void Skew(double skewX, double skewY)
        {
            Skew(skewX, skewY, 0.0, 0.0);
        }

        /// <summary>
        /// Set skew.
        /// </summary>
        /// <param name="skewX">Horizontal skew.(degree)</param>
        /// <param name="skewY">Vertical skew.(degree)</param>
		/// <param name="center">Skew center.</param>
        public void Skew(double skewX, double skewY, PointD center)
		{
            Skew(skewX, skewY, center.X, center.Y);
		}

		/// <summary>
		/// Set skew.
		/// </summary>
        /// <param name="skewX">Horizontal skew.(degree)</param>
        /// <param name="skewY">Vertical skew.(degree)</param>
		/// <param name="centerX">Skew center (X).</param>
		/// <param name="centerY">Skew center (Y).</param>
        public void Skew(double skewX, double skewY, double centerX, double centerY)
		{
			Append(skewMatrix(skewX, skewY, centerX, centerY));
		}

        /// <summary>
        /// Prepend skew.
        /// </summary>
        /// <param name="skewX">Horizontal skew.(degree)</param>
        /// <param name="skewY">Vertical skew.(degree)</param>
		public void SkewPrepend(double skewX, double skewY)
		{
            SkewPrepend(skewX, skewY, 0.0, 0.0);
		}

		/// <summary>
		/// Prepend skew.
		/// </summary>
        /// <param name="skewX">Horizontal skew.(degree)</param>
        /// <param name="skewY">Vertical skew.(degree)</param>
		/// <param name="center">Skew center.</param>
        public void SkewPrepend(double skewX, double skewY, PointD center)
		{
            SkewPrepend(skewX, skewY, center.X, center.Y);
		}

		/// <summary>
		/// Prepend skew.
		/// </summary>
        /// <param name="skewX">Horizontal skew.(degree)</param>
        /// <param name="skewY">Vertical skew.(degree)</param>
		/// <param name="centerX">Skew center (X).</param>
		/// <param name="centerY">Skew center (Y).</param>
        public void SkewPrepend(double skewX, double skewY, double centerX, double centerY)
		{
			Prepend(skewMatrix(skewX, skewY, centerX, centerY));
		}

		/// <summary>
		/// Return skew matrix.
		/// </summary>
        /// <param name="skewX">Horizontal skew.(degree)</param>
        /// <param name="skewY">Vertical skew.(degree)</param>
		/// <param name="centerX">Skew center(X).</param>
		/// <param name="centerY">Skew center(Y).</param>
		private Matrix skewMatrix(double skewX, double skewY, double centerX, double centerY)
		{
            double radianX = Angles.DegreeToRadian(skewX);
            double radianY = Angles.DegreeToRadian(skewY);
            double m11 = 1;
            // Skew angles go through tan, so 90 degrees or close to it gives a huge or unbounded
            // factor.
            double m12 = Math.Tan(radianY);
            double m21 = Math.Tan(radianX);
            double m22 = 1;
            double offsetX = centerX - (m11 * centerX + m21 * centerY);
            double offsetY = centerY - (m12 * centerX + m22 * centerY);
            return new Matrix(m11, m12, m21, m22, offsetX, offsetY);
		}

		/// <summary>
		/// Set rotation.
		/// </summary>
		/// <param name="angle">Rotation angle.(degree)</param>
		public void Rotate(double angle)
		{
            Rotate(angle, 0.0, 0.0);
		}

		/// <summary>
		/// Set rotation.
		/// </summary>
		/// <param name="angle">Rotation angle.(degree)</param>
		/// <param name="center">Rotation center.</param>
        public void Rotate(double angle, PointD center)
		{
			Rotate(angle, center.X, center.Y);
		}

		/// <summary>
		/// Set rotation.
		/// </summary>
		/// <param name="angle">Rotation angle.(degree)</param>
		/// <param name="centerX">Rotation center (X).</param>
		/// <param name="centerY">Rotation center (Y).</param>
        public void Rotate(double angle, double centerX, double centerY)
		{
			Append(rotateMatrix(angle, centerX, centerY));
		}

		/// <summary>
		/// Prepend rotation.
		/// </summary>
		/// <param name="angle">Rotation angle.(degree)</param>
		public void RotatePrepend(double angle)
		{
            RotatePrepend(angle, 0.0, 0.0);
		}

		/// <summary>
		/// Prepend rotation.
		/// </summary>
		/// <param name="angle">Rotation angle.(degree)</param>
		/// <param name="center">Rotation center.</param>
        public void RotatePrepend(double angle, PointD center)
		{
            RotatePrepend(angle, center.X, center.Y);
		}

		/// <summary>
		/// Prepend rotation.
		/// </summary>
		/// <param name="angle">Rotation angle.(degree)</param>
		/// <param name="centerX">Rotation center (X).</param>
		/// <param name="centerY">Rotation center (Y).</param>
        public void RotatePrepend(double angle, double centerX, double centerY)
		{
			Prepend(rotateMatrix(angle, centerX, centerY));
		}

		/// <summary>
		/// Return rotation matrix.
		/// </summary>
		/// <param name="angle">Rotation angle.(degree)</param>
		/// <param name="centerX">Rotation center (X).</param>
		/// <param name="centerY">Rotation center (Y).</param>
		private Matrix rotateMatrix(double angle, double centerX, double centerY)
		{
			double radian = Angles.DegreeToRadian(angle);
			double cos = Math.Cos(radian);
			double sin = Math.Sin(radian);
			double m11 = cos;
			// With y downward, as on screen, a positive angle turns clockwise: (1,0) at 90 degrees
			// maps to (0,1).
			double m12 = sin;
			double m21 = -sin;
			double m22 = cos;
			// Same center-fixing offset as scaling: rotating 180 degrees about (5,5) gives an
			// offset of (10,10).
			double offsetX = centerX - (m11 * centerX + m21 * centerY);
			double offsetY = centerY - (m12 * centerX + m22 * centerY);
			return new Matrix(m11, m12, m21, m22, offsetX, offsetY);
		}

		/// <summary>
		/// Set flip.
		/// </summary>
		/// <param name="type">Flip type.</param>
        public void Flip(FlipType type)
		{
            Flip(type, 0.0, 0.0);
		}

		/// <summary>
		/// Set flip.
		/// </summary>
		/// <param name="type">Flip type.</param>
		/// <param name="center">Flip center.</param>
        public void Flip(FlipType type, PointD center)
		{
            Flip(type, center.X, center.Y);
		}

		/// <summary>
		/// Set flip.
		/// </summary>
		/// <param name="type">Flip type.</param>
		/// <param name="centerX">Flip center (X).</param>
		/// <param name="centerY">Flip center (Y).</param>
		public void Flip(FlipType type, double centerX, double centerY)
		{
			Append(flipMatrix(type, centerX, centerY));
		}

		/// <summary>
		/// Prepend flip.
		/// </summary>
		/// <param name="type">Flip type.</param>
		public void FlipPrepend(FlipType type)
		{
            FlipPrepend(type, 0.0, 0.0);
		}

		/// <summary>
		/// Prepend flip.
		/// </summary>
		/// <param name="type">Flip type.</param>
		/// <param name="center">Flip center.</param>
		public void FlipPrepend(FlipType type, PointD center)
		{
            FlipPrepend(type, center.X, center.Y);
		}

		/// <summary>
		/// Prepend flip.
		/// </summary>
		/// <param name="type">Flip type.</param>
		/// <param name="centerX">Flip center (X).</param>
		/// <param name="centerY">Flip center (Y).</param>
		public void FlipPrepend(FlipType type, double centerX, double centerY)
		{
			Prepend(flipMatrix(type, centerX, centerY));
		}

		/// <summary>
		/// Return flip matrix
		/// </summary>
		/// <param name="type">Flip type.</param>
		/// <param name="centerX">Flip center (X).</param>
		/// <param name="centerY">Flip center (Y).</param>
        private Matrix flipMatrix(FlipType type, double centerX, double centerY)
		{
            Matrix retn = Identity;

            // Flags are tested separately, so Horizontal and Vertical together give a flip on both
            // axes, which equals a 180-degree rotation about the center.
            if ((type & FlipType.Horizontal) > 0)
            {
                double m11 = -1.0;
                double m12 = 0.0;
                double m21 = 0.0;
                double m22 = 1.0;
                double offsetX = centerX - (m11 * centerX + m21 * centerY);
                double offsetY = centerY - (m12 * centerX + m22 * centerY);

                retn = new Matrix(m11, m12, m21, m22, offsetX, offsetY);
            }

            if ((type & FlipType.Vertical) > 0)
            {
                double m11 = 1.0;
                double m12 = 0.0;
                double m21 = 0.0;
                double m22 = -1.0;
                double offsetX = centerX - (m11 * centerX + m21 * centerY);
                double offsetY = centerY - (m12 * centerX + m22 * centerY);

                Matrix tmp = new Matrix(m11, m12, m21, m22, offsetX, offsetY);
                // Appended rather than replaced so a horizontal flip built above is kept; for a
                // vertical flip alone this appends to the identity.
                retn.Append(tmp);
            }

            return retn;
		}

		/// <summary>
		/// Set translation.
		/// </summary>
        /// <param name="offsetX">Horizontal distance.</param>
        /// <param name="offsetY">Vertical distance.</param>
        public void Translate(double offsetX, double offsetY)
		{
			Append(translateMatrix(offsetX, offsetY));
		}

		/// <summary>
		/// Prepend translation.
		/// </summary>
        /// <param name="offsetX">Horizontal distance.</param>
        /// <param name="offsetY">Vertical distance.</param>
		public void TranslatePrepend(double offsetX, double offsetY)
		{
			Prepend(translateMatrix(offsetX, offsetY));
		}

		/// <summary>
		/// Return translation matrix.
		/// </summary>
        /// <param name="offsetX">Horizontal distance.</param>
        /// <param name="offsetY">Vertical distance.</param>
		private Matrix translateMatrix(double offsetX, double offsetY)
		{
			double m11 = 1.0;
			double m12 = 0.0;
			double m21 = 0.0;
			double m22 = 1.0;

            return new Matrix(m11, m12, m21, m22, offsetX, offsetY);
		}

		#endregion
	}

	#endregion

    #region MatrixConverter
    
	internal class MatrixConverter : ExpandableStringConverter
	{
		#region TypeConverter

		/// <summary>
		/// Converts the given object to the Matrix type.
		/// </summary>
		public override object ConvertFrom(
			System.ComponentModel.ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value)
		{
			if (value is string)
			{
				string s = value as string;
				// Expects exactly six comma-separated numbers in ConvertTo's order; any other
				// count or a bad number falls through to the base converter.
				string[] items = s.Split(new char[] { ',' } );

				if (items.Length == 6)
				{
					double m11, m12, m21, m22, offsetX, offsetY;

					// TryParse uses the invariant culture, matching ConvertTo, so the decimal
					// separator never clashes with the comma separator.
					NumberStyles ns = NumberStyles.Float | NumberStyles.AllowThousands;
					CultureInfo ic = CultureInfo.InvariantCulture;
					if (Double.TryParse(items[0], ns, ic, out m11) &&
						Double.TryParse(items[1], ns, ic, out m12) &&
						Double.TryParse(items[2], ns, ic, out m21) &&
						Double.TryParse(items[3], ns, ic, out m22) &&
						Double.TryParse(items[4], ns, ic, out offsetX) &&
						Double.TryParse(items[5], ns, ic, out offsetY))
					{
						return new Matrix(m11, m12, m21, m22, offsetX, offsetY);
					}
				}
			}

			return base.ConvertFrom(context, culture, value);
		}

        /// <summary>
		/// Converts the given value object to the Matrix type using destinationType as the destination type.
		/// </summary>
		public override object ConvertTo(
			System.ComponentModel.ITypeDescriptorContext context,
			System.Globalization.CultureInfo culture,
			object value,
			Type destinationType)
        {
            if (value is Matrix && destinationType == typeof(string))
            {
                Matrix m = (Matrix)value;
                // Formats with the invariant culture so the text always splits back into six parts.
                return string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}, {4}, {5}", m.M11, m.M12, m.M21, m.M22, m.OffsetX, m.OffsetY);
            }

			return base.ConvertTo(context, culture, value, destinationType);
        }

		#endregion
	}

	#endregion
}
