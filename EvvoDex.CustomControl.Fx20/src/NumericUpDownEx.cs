using System;
using System.Windows.Forms;

namespace EvvoDex.CustomControl.Fx20
{
	/// <summary>
	/// NumericUpDown helper for the property panels: after a panel sets Value, the shown text is
	/// rebuilt from Value with the given number of decimal places.
	/// </summary>
	public class NumericUpDownEx : NumericUpDown
	{
		#region Public Method
		/// <summary>
		/// Sets the decimal places of the control and shows its Value with them. Value itself is
		/// not rounded.
		/// </summary>
		public static void UpdateEditText(NumericUpDown control, int decimalPlaces)
		{
			// Setting DecimalPlaces rebuilds the edit text from Value, even when the count is
			// unchanged, and drops text the user typed but did not commit.
			control.DecimalPlaces = decimalPlaces;
		}
		#endregion Public Method
	}
}
