/*
 * A panel built in code that edits a curved-text part's string, alignment style and character
 * direction. Initialize loads a TypeAlign into the controls and into a private copy of its effect.
 * Later edits change only that copy and raise Changed, and the host reads the result back through
 * TypalText and Effect. The _initializing flag suppresses Changed while Initialize sets the
 * controls, and the insert button raises Insert.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Parts.Text;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// 曲線文字の文字列・型・文字の向きを編集するパネル。新しい曲線文字では挿入ボタンで配置を始めます。
	/// </summary>
	public class TypeAlignPanel : UserControl
	{
		/// <summary>型の選択肢と表示名</summary>
		private static readonly AlignStyle[] _alignStyles = { AlignStyle.Arc_01, AlignStyle.Arc_02, AlignStyle.Circle_01, AlignStyle.Circle_02, AlignStyle.Line_01, AlignStyle.Line_02, AlignStyle.Curve_01, AlignStyle.Curve_02 };
		/// <summary>
		/// Matched to _alignStyles by index. Both arrays must have the same length, or the
		/// constructor loop indexes past this one.
		/// </summary>
		private static readonly string[] _alignStyleNames = { "円弧型 上", "円弧型 下", "円型 時計回り", "円型 反時計回り", "直線型 左", "直線型 右", "自由型 中心基準", "自由型 左基準" };

		/// <summary>Initialize で値を設定している間は true（変更を通知しない）</summary>
		private bool _initializing;
		private TypeAlign _parts;
		/// <summary>
		/// Used until Initialize supplies the part's own effect.
		/// </summary>
		private TextEffect _effect = new TextEffect();

		private TextBox textBoxText;
		private Button buttonInsert;
		private RadioButton[] radioAlignStyles = new RadioButton[_alignStyles.Length];
		private RadioButton radioCharDirOrdinary;
		private RadioButton radioCharDirVertical;

		/// <summary>
		/// 挿入イベントハンドラ
		/// </summary>
		public event EventHandler Insert;
		/// <summary>
		/// 変更イベントハンドラ
		/// </summary>
		public event EventHandler Changed;

		public TypeAlignPanel()
		{
			GroupBox groupText = new GroupBox();
			groupText.Text = "文字";
			groupText.SetBounds(3, 3, 237, 76);
			textBoxText = new TextBox();
			textBoxText.SetBounds(10, 18, 217, 19);
			textBoxText.TextChanged += new EventHandler(textBoxText_TextChanged);
			buttonInsert = new Button();
			buttonInsert.Text = "挿入";
			buttonInsert.SetBounds(152, 45, 75, 23);
			buttonInsert.Click += new EventHandler(buttonInsert_Click);
			groupText.Controls.Add(textBoxText);
			groupText.Controls.Add(buttonInsert);

			GroupBox groupStyle = new GroupBox();
			groupStyle.Text = "型";
			groupStyle.SetBounds(3, 85, 237, 118);
			for (int i = 0; i < _alignStyles.Length; i++)
			{
				RadioButton radio = new RadioButton();
				radio.Text = _alignStyleNames[i];
				radio.Tag = _alignStyles[i];
				// 左の列に円弧型・円型、右の列に直線型・自由型
				radio.SetBounds(8 + (i / 4) * 114, 18 + (i % 4) * 24, 112, 20);
				radio.CheckedChanged += new EventHandler(radioAlignStyle_CheckedChanged);
				groupStyle.Controls.Add(radio);
				radioAlignStyles[i] = radio;
			}

			GroupBox groupCharDir = new GroupBox();
			groupCharDir.Text = "文字の向き";
			groupCharDir.SetBounds(3, 209, 237, 46);
			radioCharDirOrdinary = new RadioButton();
			radioCharDirOrdinary.Text = "正";
			radioCharDirOrdinary.SetBounds(10, 18, 100, 20);
			radioCharDirOrdinary.CheckedChanged += new EventHandler(radioCharDir_CheckedChanged);
			radioCharDirVertical = new RadioButton();
			radioCharDirVertical.Text = "縦";
			radioCharDirVertical.SetBounds(122, 18, 100, 20);
			radioCharDirVertical.CheckedChanged += new EventHandler(radioCharDir_CheckedChanged);
			groupCharDir.Controls.Add(radioCharDirOrdinary);
			groupCharDir.Controls.Add(radioCharDirVertical);

			this.Controls.Add(groupText);
			this.Controls.Add(groupStyle);
			this.Controls.Add(groupCharDir);
			this.Size = new Size(250, 450);
		}

		/// <summary>
		/// 入力された文字列を取得します。
		/// </summary>
		public string TypalText
		{
			get { return textBoxText.Text; }
		}

		/// <summary>
		/// 編集した効果の複製を取得します。曲線文字は別のオブジェクトが設定されたときだけ型を作り直すので、毎回新しい複製を返します。
		/// </summary>
		public TextEffect Effect
		{
			get { return _effect.Clone(); }
		}

		/// <summary>
		/// 曲線文字の値をパネルに読み込みます。
		/// </summary>
		public void Initialize(TypeAlign parts)
		{
			_initializing = true;
			_parts = parts;
			// Working on a clone keeps the part untouched until the host applies Effect.
			_effect = parts.Effect.Clone();
			textBoxText.Text = parts.Text;
			foreach (RadioButton radio in radioAlignStyles)
			{
				// If the effect's style is not among the eight, no style radio ends up checked.
				radio.Checked = ((AlignStyle)radio.Tag == _effect.AlignStyle);
			}
			radioCharDirOrdinary.Checked = (_effect.CharDir == TypeAlignCharacterDirection.Ordinary);
			radioCharDirVertical.Checked = (_effect.CharDir == TypeAlignCharacterDirection.Vertical);
			UpdateInsertButton();
			_initializing = false;
		}

		/// <summary>
		/// 文字列の入力欄にキャレットを置きます。
		/// </summary>
		public void SetCaret()
		{
			textBoxText.Focus();
			textBoxText.Select(textBoxText.TextLength, 0);
		}

		/// <summary>
		/// 挿入ボタンは、まだ配置していない曲線文字に文字列があるときだけ使えます。
		/// </summary>
		private void UpdateInsertButton()
		{
			// Before Initialize, _parts is null, so the button stays disabled.
			buttonInsert.Enabled = (_parts != null && _parts.Empty && textBoxText.TextLength > 0);
		}

		private void textBoxText_TextChanged(object sender, EventArgs e)
		{
			// The button state is refreshed even during Initialize. Only the Changed notice is
			// held back.
			UpdateInsertButton();
			if (!_initializing)
			{
				OnChanged();
			}
		}

		private void radioAlignStyle_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radio = (RadioButton)sender;
			// CheckedChanged fires for the radio being cleared as well as the one being checked.
			// Acting only on the checked one gives one Changed per switch.
			if (_initializing || !radio.Checked)
			{
				return;
			}
			_effect.AlignStyle = (AlignStyle)radio.Tag;
			OnChanged();
		}

		private void radioCharDir_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing || !((RadioButton)sender).Checked)
			{
				return;
			}
			_effect.CharDir = (sender == radioCharDirVertical) ? TypeAlignCharacterDirection.Vertical : TypeAlignCharacterDirection.Ordinary;
			OnChanged();
		}

		private void buttonInsert_Click(object sender, EventArgs e)
		{
			if (Insert != null)
			{
				Insert(this, EventArgs.Empty);
			}
		}

		protected void OnChanged()
		{
			if (Changed != null)
			{
				Changed(this, EventArgs.Empty);
			}
		}
	}
}
