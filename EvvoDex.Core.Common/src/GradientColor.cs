using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// GradientColor.
	/// </summary>
	[Serializable]
	public struct GradientColor
	{
		/// <summary>
		/// A value type. Changing Color or Offset on a stop read from a brush's Colors array does
		/// not alter the brush until the array is assigned back.
		/// </summary>
		private Color _color;
		private double _offset;

		/// <summary>
		/// Gets or sets the color value.
		/// </summary>
		public Color Color
		{
			get { return _color; }
			set
			{
				if (value != _color)
				{
					_color = value;
				}
			}
		}
		/// <summary>
		/// Gets or sets the position.
		/// </summary>
		public double Offset
		{
			get { return _offset; }
			set
			{
				// Only the setter enforces the offset range. The constructor stores any offset
				// unchecked, and the brush's Colors setter then checks only the two ends.
				if (value < ConfigSettings.GradientColor.MinimumOffset || value > ConfigSettings.GradientColor.MaximumOffset)
				{
					throw new ArgumentOutOfRangeException();
				}
				if (value != _offset)
				{
					_offset = value;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the GradientColor structure.
		/// </summary>
		public GradientColor(Color color, double offset)
		{
			_color = color;
			_offset = offset;
		}
		/// <summary>
		/// Determines whether the specified Object is equal to the GradientColor.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool result = false;
			// The GetType comparison means only another GradientColor can match. The comparison
			// works on boxed copies.
			if (obj != null && this.GetType() == obj.GetType())
			{
				GradientColor tempObj = (GradientColor)obj;
				if (this.Color == tempObj.Color && this.Offset == tempObj.Offset)
				{
					result = true;
				}
			}
			return result;
		}
		/// <summary>
		/// Gets the hash code for the GradientColor.
		/// </summary>
		public override int GetHashCode()
		{
			// XOR of the two hashes. Stops with the same color and offset always hash equal, as
			// Equals requires.
			return this.Color.GetHashCode() ^ this.Offset.GetHashCode();
		}
		public static bool operator ==(GradientColor left, GradientColor right)
		{
			// Both operators box their operands and defer to Equals, so equality means the same
			// color and the same offset.
			return object.Equals(left, right);
		}
		public static bool operator !=(GradientColor left, GradientColor right)
		{
			return !object.Equals(left, right);
		}
		/// <summary>
		/// Converts this GradientColor to a human readable string.
		/// </summary>
		public override string ToString()
		{
			// Returns only the type name. Color and offset are not part of the text.
			return this.GetType().ToString();
		}
	}
}
