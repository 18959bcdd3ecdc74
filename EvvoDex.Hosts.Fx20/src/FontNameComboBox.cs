/*
 * Offers only the font names that the drawing class reports, in a list the user cannot type into.
 * FontName reads and writes the selection by name, and every change of the selected index raises
 * FontNameChanged, including one made through the FontName setter.
 */
using System;
using System.Windows.Forms;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// 描画に使えるフォント名を選ぶコンボボックス
	/// </summary>
	public class FontNameComboBox : ComboBox
	{
		/// <summary>
		/// フォント名変更イベントハンドラ
		/// </summary>
		public event EventHandler FontNameChanged;

		public FontNameComboBox()
		{
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			// TextFont.Name が受け付けるのは描画クラスのフォント名だけなので、同じ一覧を並べる
			this.Items.AddRange(EvvoDex.Core.Common.Drawing.Instance.GetFontNames());
		}

		/// <summary>
		/// 選択されているフォント名を取得または設定します。一覧にない名前を設定すると未選択になります。
		/// </summary>
		public string FontName
		{
			get { return (this.SelectedItem as string) ?? string.Empty; }
			// A null or unlisted name gives index -1, which clears the selection, and the getter
			// then returns an empty string rather than null.
			set { this.SelectedIndex = (value == null) ? -1 : this.Items.IndexOf(value); }
		}

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (FontNameChanged != null)
			{
				FontNameChanged(this, EventArgs.Empty);
			}
		}
	}
}
