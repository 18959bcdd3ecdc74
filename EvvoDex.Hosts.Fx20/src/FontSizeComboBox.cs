/*
 * An editable combo box for a font size in millimetres. Its list holds only the preset sizes that
 * lie within the configured minimum and maximum. Text that is typed or picked is parsed, clamped
 * and committed when a list item is chosen, when Enter is pressed, or when the control is
 * validated. _fontSize holds the committed value. FontSizeChanged fires only when a commit changes
 * the formatted value, never from the FontSize setter.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// フォントサイズ（mm）を一覧から選ぶか入力するコンボボックス
	/// </summary>
	public class FontSizeComboBox : ComboBox
	{
		/// <summary>一覧に並べるサイズ（mm）</summary>
		private static readonly double[] _sizes = { 5, 10, 15, 20, 25, 30, 40, 50, 60, 80, 100, 120, 150, 200, 250, 300, 400, 500, 600, 800, 1000 };

		/// <summary>確定しているサイズ（mm）</summary>
		private double _fontSize;

		/// <summary>
		/// フォントサイズ変更イベントハンドラ
		/// </summary>
		public event EventHandler FontSizeChanged;

		public FontSizeComboBox()
		{
			this.DropDownStyle = ComboBoxStyle.DropDown;
			foreach (double size in _sizes)
			{
				if (size >= MinimumFontSize && size <= MaximumFontSize)
				{
					this.Items.Add(Format(size));
				}
			}
		}

		/// <summary>
		/// フォントサイズ（mm）を取得または設定します。設定してもイベントは発生しません。
		/// </summary>
		public double FontSize
		{
			get { return _fontSize; }
			set
			{
				_fontSize = value;
				this.Text = Format(value);
			}
		}

		/// <summary>TextFont.Size の最小値（mm）</summary>
		private static double MinimumFontSize
		{
			// Expresses the configured minimum in millimetres so that it can be compared with the
			// millimetre presets and with typed values.
			get { return UnitTypeConverter.ToValue(UnitType.Millimeter, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MinimumSize); }
		}

		/// <summary>TextFont.Size の最大値（mm）</summary>
		private static double MaximumFontSize
		{
			get { return UnitTypeConverter.ToValue(UnitType.Millimeter, ConfigSettings.TextFont.DefaultUnit, ConfigSettings.TextFont.MaximumSize); }
		}

		private static string Format(double size)
		{
			// Shows at most one decimal, so 12.34 displays as 12.3 and 20.0 as 20. Comparisons
			// elsewhere use this formatted text, so differences below 0.05 count as no change.
			return Math.Round(size, 1).ToString("0.#");
		}

		/// <summary>
		/// 入力されたサイズを確定します。数値でなければ元の表示に戻し、範囲外なら範囲内に収めます。
		/// </summary>
		private void Commit()
		{
			double size;
			if (!double.TryParse(this.Text, out size))
			{
				this.Text = Format(_fontSize);
				return;
			}
			// Out-of-range input is clamped rather than rejected. A value above the maximum
			// commits as the maximum and is shown that way.
			size = Math.Max(MinimumFontSize, Math.Min(MaximumFontSize, size));
			this.Text = Format(size);
			// 表示が変わらないとき（フォーカスが外れただけのときなど）は通知しない
			if (Format(size) != Format(_fontSize))
			{
				_fontSize = size;
				if (FontSizeChanged != null)
				{
					FontSizeChanged(this, EventArgs.Empty);
				}
			}
		}

		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			base.OnSelectionChangeCommitted(e);
			// 一覧から選んだ時点では Text がまだ古いので、選ばれた項目を書き込んでから確定する
			if (this.SelectedItem != null)
			{
				this.Text = (string)this.SelectedItem;
			}
			Commit();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.Enter)
			{
				Commit();
				e.Handled = true;
			}
		}

		protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
		{
			base.OnValidating(e);
			// 入力されていないとき（読み込まれていないパネルがウィンドウを閉じるときの検証など）は確定しない
			if (this.Text != Format(_fontSize))
			{
				Commit();
			}
		}
	}
}
