namespace EvvoDex.Core.Common
{
	#region Using Directives

	using System;

	#endregion

	/// <summary>
	/// Specifies a transparent color.
	/// </summary>
	/// <remarks>
	/// A transparent color is specified by using a color value and a value representing transparency.
	/// </remarks>
	[Serializable()]
	public struct TransparentColor
	{
		#region Properties

		/// <summary>
		/// Gets or sets the color that have transparency.
		/// </summary>
		/// <value>The color that have transparency.</value>
		public Color Color
		{
			get
			{
				return this._color;
			}
			set
			{
				if (value != this._color)
				{
					this._color = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the ratio of the transparent color.
		/// </summary>
		/// <value>The ratio value of the transparency.</value>
		public double Ratio
		{
			get
			{
				return this._ratio;
			}
			set
			{
				// Only the setter enforces the configured range. The constructor assigns _ratio
				// directly, so a constructed value can lie outside it.
				if (value < ConfigSettings.TransparentColor.MinimumRatio || value > ConfigSettings.TransparentColor.MaximumRatio)
				{
					throw new ArgumentOutOfRangeException();
				}

				if (value != this._ratio)
				{
					this._ratio = value;
				}
			}
		}

		#endregion

		#region Variables

		private Color _color;
		private double _ratio;

		#endregion

		#region Methods

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TransparentColor"/> class with color and ratio settings.
		/// </summary>
		/// <param name="color">The color used for the transparency.</param>
		/// <param name="ratio">The transparency ratio.</param>
		public TransparentColor(Color color, double ratio)
		{
			// Fields are assigned directly, because a struct constructor must set every field
			// before its properties can be used. This bypasses the Ratio range check.
			this._color = color;
			this._ratio = ratio;
		}

		#endregion

		#region Override

		/// <summary>
		/// Performs the equality operation on two <see cref="TransparentColor"/> instances.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>Returns true if the <paramref name="obj"/> are equal, otherwise false.</returns>
		public override bool Equals(object obj)
		{
			bool retVal = false;

			// Matching the exact type rejects boxed values of other types, and the unboxing cast
			// below is valid only after that check.
			if (obj != null && this.GetType() == obj.GetType())
			{
				TransparentColor comparator = ((TransparentColor)obj);

				if (this.Color == comparator.Color && this.Ratio == comparator.Ratio)
				{
					retVal = true;
				}
			}

			return retVal;
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>Returns a hash code for the current.</returns>
		public override int GetHashCode()
		{
			// Equal instances have equal Color and Ratio, so they hash alike under the XOR.
			// Different pairs may still collide.
			return this.Color.GetHashCode() ^ this.Ratio.GetHashCode();
		}

		/// <summary>
		/// Equality operator for the TransparentColor class.
		/// </summary>
		/// <param name="left">The <see cref="TransparentColor"/> instance to the left of the operation.</param>
		/// <param name="right">The <see cref="TransparentColor"/> instance to the right of the operation.</param>
		/// <returns>Returns true if both instances are equal, otherwise false.</returns>
		public static bool operator ==(TransparentColor left, TransparentColor right)
		{
			// Both operands are boxed and compared through Equals above.
			return object.Equals(left, right);
		}

		/// <summary>
		/// Inequality operator for the TransparentColor class.
		/// </summary>
		/// <param name="left">The <see cref="TransparentColor"/> instance to the left of the operation.</param>
		/// <param name="right">The <see cref="TransparentColor"/> instance to the right of the operation.</param>
		/// <returns>Returns true if both instances are not equal, otherwise false.</returns>
		public static bool operator !=(TransparentColor left, TransparentColor right)
		{
			return !object.Equals(left, right);
		}

		/// <summary>
		/// Returns a string representing the <see cref="TransparentColor"/> instance.
		/// </summary>
		/// <returns>A string representing the <see cref="TransparentColor"/> instance.</returns>
		public override string ToString()
		{
			// Only the type name is returned. Color and ratio are not shown.
			return this.GetType().ToString();
		}

		#endregion

		#endregion
	}
}
