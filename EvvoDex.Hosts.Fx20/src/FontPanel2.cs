/*
 * Adapts FontPanel for curved text. The constructor hides the controls named in the list and
 * relays TextFontChanged as Changed. Initialize keeps the incoming font so that its Fill and
 * Stroke objects survive editing. TypeAlignFont returns a fresh clone that carries those objects.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Pstyle.Common;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// 曲線文字のフォント用パネル。FontPanel のうちフォント名・サイズ・スタイル・字体の伸縮だけを使います。
	/// </summary>
	public class FontPanel2 : FontPanel
	{
		/// <summary>
		/// フォント変更イベントハンドラ
		/// </summary>
		public event EventHandler Changed;

		/// <summary>曲線文字がいま持っているフォント（塗りつぶしと輪郭はこちらのものを使う）</summary>
		private TextFont _partsFont;

		public FontPanel2()
		{
			// 曲線文字は方向・文字配置・行配置・間隔・伸縮方法を持たないので、その欄は隠す
			foreach (string name in new string[] { "groupBox2", "groupBox5", "groupBox6", "groupBox7", "stretchTypeInDependFrame", "stretchTypeWithFrame" })
			{
				// Find with true also searches nested containers. A name with no match yields an
				// empty array and is simply skipped.
				foreach (Control control in this.Controls.Find(name, true))
				{
					control.Visible = false;
				}
			}
			this.TextFontChanged += new EventHandler(FontPanel2_TextFontChanged);
		}

		/// <summary>
		/// 枠とフォントの情報をパネルに読み込みます。
		/// </summary>
		public void Initialize(TextFrame frame, TextFont font)
		{
			_partsFont = font;
			Initialize(frame, font, new TextStretch());
		}

		/// <summary>
		/// 編集したフォントの複製を取得します。曲線文字は別のオブジェクトが設定されたときだけ文字を測り直すので、毎回新しい複製を返します。
		/// 塗りつぶしと輪郭は塗りつぶし・輪郭のパネルが曲線文字のフォントへ直接書くので、そのオブジェクトを引き継ぎます。
		/// </summary>
		public TextFont TypeAlignFont
		{
			get
			{
				TextFont font = this.TextFont.Clone();
				font.Fill = _partsFont.Fill;
				font.Stroke = _partsFont.Stroke;
				// The clone becomes the remembered font, so the next read takes Fill and Stroke
				// from the object that was last handed out.
				_partsFont = font;
				return font;
			}
		}

		private void FontPanel2_TextFontChanged(object sender, EventArgs e)
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}
	}
}
