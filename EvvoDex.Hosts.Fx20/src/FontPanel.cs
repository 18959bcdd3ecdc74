/*
 * Lets the user edit a text block's frame layout, font and stretch type on a WinForms panel, and
 * tells the host which of the three changed. The host calls Initialize, which clones the three
 * objects it is given and copies their values into the controls while the _initializing flag mutes
 * the handlers. After that, each control handler writes the user's choice into the matching clone
 * and raises TextFontChanged, FrameChanged or TextStretchChanged. The host reads the edited clones
 * back through the TextFrame, TextFont and TextStretch properties. The handlers use the clones
 * without null checks, so Initialize must have run before the user edits anything.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Pstyle.Common;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;

namespace EvvoDex.Hosts.Fx20
{
	/// <summary>
	/// Panel for a text block's font, direction, alignment, spacing and stretch. It reports edits
	/// through TextFontChanged, FrameChanged and TextStretchChanged.
	/// </summary>
	public class FontPanel : UserControl
	{
		/// <summary>
		/// While true, every change handler returns at once, so values that Initialize pushes into
		/// the controls are not reported to the host as user edits.
		/// </summary>
		private bool _initializing;

		#region フィールド

		/// <summary>pstテキスト枠情報</summary>
		private TextFrame _frame;
		/// <summary>pstテキストフォント情報</summary>
		private TextFont _font;
		/// <summary>pstテキスト伸縮情報</summary>
		private TextStretch _textStretch;

		#endregion

		/// <summary>
		/// pstテキスト枠情報を取得します。
		/// </summary>
		public TextFrame TextFrame { get { return _frame; } }
		/// <summary>
		/// pstテキストフォント情報を取得します。
		/// </summary>
		public TextFont TextFont { get { return _font; } }
		/// <summary>
		/// pstテキスト伸縮情報を取得します。
		/// </summary>
		public TextStretch TextStretch { get { return _textStretch; } }

		/// <summary>
		/// Custom combo boxes created in the constructor in place of the designer ones. Their
		/// FontNameChanged and FontSizeChanged events drive the name and size edits of _font.
		/// </summary>
		FontNameComboBox _fontName;
		FontSizeComboBox _fontSize;

		#region イベント

		/// <summary>
		/// テキストフォント変更イベントハンドラ
		/// </summary>
		public event EventHandler TextFontChanged;

		/// <summary>
		/// テキスト枠変更イベントハンドラ
		/// </summary>
		public event EventHandler FrameChanged;
		/// <summary>
		/// テキスト伸縮変更イベントハンドラ
		/// </summary>
		public event EventHandler TextStretchChanged;
		#endregion

		/// <summary>
		/// InitializeComponent must run first, because the swap below copies from the designer
		/// combo boxes and the range limits are set on controls the designer creates.
		/// </summary>
		public FontPanel()
		{
			InitializeComponent();

			// Each designer combo box is replaced by a custom one that takes over its name,
			// position, size and tab order. The replacement is added before the original is
			// removed. If the original has no parent, the replacement is never placed on the
			// panel.
			Control pn = null;
			_fontName = new FontNameComboBox();
			_fontName.Name = comboBoxFontName.Name;
			_fontName.Location = comboBoxFontName.Location;
			_fontName.Size = comboBoxFontName.Size;
			_fontName.TabIndex = comboBoxFontName.TabIndex;
			if (comboBoxFontName.Parent != null)
			{
				pn = comboBoxFontName.Parent;
				pn.Controls.Add(_fontName);
				pn.Controls.Remove(comboBoxFontName);
			}
			// The handler is attached after the swap, so only this custom box reports name
			// changes. The designer box never had one.
			_fontName.FontNameChanged += new EventHandler(fontName_FontNameChanged);

			_fontSize = new FontSizeComboBox();
			_fontSize.Name = comboBoxFontSize.Name;
			_fontSize.Location = comboBoxFontSize.Location;
			_fontSize.Size = comboBoxFontSize.Size;
			_fontSize.TabIndex = comboBoxFontSize.TabIndex;
			if (comboBoxFontSize.Parent != null)
			{
				pn = comboBoxFontSize.Parent;
				pn.Controls.Add(_fontSize);
				pn.Controls.Remove(comboBoxFontSize);
			}
			_fontSize.FontSizeChanged += new EventHandler(fontSize_FontSizeChanged);

			// These limits from the configuration replace the designer ranges of 10 to 400 and 0
			// to 50.
			fontStretchX.Minimum = Convert.ToDecimal(ConfigSettings.TextFont.MinimumStretch);
			fontStretchY.Minimum = Convert.ToDecimal(ConfigSettings.TextFont.MinimumStretch);
			fontStretchX.Maximum = Convert.ToDecimal(ConfigSettings.TextFont.MaximumStretch);
			fontStretchY.Maximum = Convert.ToDecimal(ConfigSettings.TextFont.MaximumStretch);

			// The spacing boxes hold millimetres, since Initialize and textSpace_ValueChanged read
			// and write the frame in UnitType.Millimeter.
			textSpaceX.Minimum = Convert.ToDecimal(ConfigSettings.TextFrame.MinimumCharacterSpacing);
			textSpaceX.Maximum = Convert.ToDecimal(ConfigSettings.TextFrame.MaximumCharacterSpacing);
			textSpaceY.Minimum = Convert.ToDecimal(ConfigSettings.TextFrame.MinimumLineSpacing);
			textSpaceY.Maximum = Convert.ToDecimal(ConfigSettings.TextFrame.MaximumLineSpacing);
		}

		/// <summary>
		/// Loads the frame, font and stretch settings into the controls without notifying the host.
		/// On failure it warns the user and leaves the remaining controls as they were.
		/// </summary>
		public void Initialize(TextFrame frame, TextFont font, TextStretch textStretch)
		{
			// Raised before any control is written, because every Checked or Value assignment
			// below fires its change handler synchronously.
			_initializing = true;
			try
			{
				// The panel edits the objects that Clone returns, and the host reads them back
				// through the properties.
				_frame = frame.Clone(); // ここで Out of memory Exception が起きることがある
				// 方向
				textDirectionHorizontal.Checked = _frame.Direction == TextDirection.Horizontal;
				// If Direction matches neither value, both buttons end up unchecked. The same
				// holds for the alignment and stretch-type groups below.
				textDirectionVertical.Checked = _frame.Direction == TextDirection.Vertical;
				// 文字配置
				textAlignmentLeft.Checked = _frame.TextAlignment == TextAlignment.Left;
				textAlignmentCenter.Checked = _frame.TextAlignment == TextAlignment.Center;
				textAlignmentRight.Checked = _frame.TextAlignment == TextAlignment.Right;
				textAlignmentJustify.Checked = _frame.TextAlignment == TextAlignment.Justify;
				// 行配置
				textLineAlignmentTop.Checked = _frame.LineAlignment == LineAlignment.Top;
				textLineAlignmentCenter.Checked = _frame.LineAlignment == LineAlignment.Middle;
				textLineAlignmentBottom.Checked = _frame.LineAlignment == LineAlignment.Bottom;
				// 間隔
				textSpaceX.Value = Convert.ToDecimal(_frame.GetCharacterSpacing(UnitType.Millimeter));
				// If a spacing lies outside the box's Minimum and Maximum, NumericUpDown throws
				// ArgumentOutOfRangeException. The outer catch turns that into the warning, and
				// every control after this point keeps its old value.
				textSpaceY.Value = Convert.ToDecimal(_frame.GetLineSpacing(UnitType.Millimeter));
				NumericUpDownEx.UpdateEditText(textSpaceX, 1);
				NumericUpDownEx.UpdateEditText(textSpaceY, 1);


				// If this Clone fails, _font keeps its earlier value, which is null on the first
				// call, and the font controls below are left unchanged.
				try
				{
					// This clone has its own catch, so a failure here only warns and then goes on
					// to the stretch settings instead of aborting the whole load.
					_font = font.Clone();
				}
				catch
				{
					MessageBox.Show("メモリが足りないため、文字の描画ができなくなる可能性があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				// On later calls a failed clone leaves the previous _font here, so the controls
				// are refilled from that earlier font.
				if (_font != null)
				{
					// フォント名
					_fontName.FontName = _font.Name;
					// フォントサイズ
					if (!_fontSize.Focused)
					{
						// While the size box has focus, its displayed size is not overwritten.
						// _font still holds the new clone's size.
						_fontSize.FontSize = _font.GetFontSize(UnitType.Millimeter);
					}
					// スタイル
					fontStyleBold.Checked = ((_font.Style & FontStyle.Bold) > 0);
					// Each test masks one flag and checks for a nonzero result. A style of Bold
					// plus Underline checks exactly those two boxes.
					fontStyleItalic.Checked = ((_font.Style & FontStyle.Italic) > 0);
					fontStyleUnderline.Checked = ((_font.Style & FontStyle.Underline) > 0);
					fontStyleStrikeout.Checked = ((_font.Style & FontStyle.Strikeout) > 0);
					//伸縮
					fontStretchX.Value = Convert.ToDecimal(_font.StretchX);
					// As with spacing, a stretch outside the configured range throws here, and the
					// outer catch skips the stretch-type buttons.
					fontStretchY.Value = Convert.ToDecimal(_font.StretchY);
					NumericUpDownEx.UpdateEditText(fontStretchX, 1);
					NumericUpDownEx.UpdateEditText(fontStretchY, 1);
				}

				_textStretch = textStretch.Clone(); // ここで Out of memory Exception が起きることがある
				// 伸縮
				stretchTypeInDependFrame.Checked = (_textStretch.Type == StretchType.InDependFrame);
				stretchTypeWithFrame.Checked = (_textStretch.Type == StretchType.WidthFrame);
			}
			catch
			{
				// Any exception from the clones or the control writes ends the load here with a
				// single warning. Controls already written keep their new values.
				MessageBox.Show("メモリが不足のため、正常動作ができません。" + "\n" +
					"データを保存後、ワイドぷりんとNEOを終了することをお勧めします。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			// The outer catch swallows every exception, so this reset always runs once the warning
			// is closed.
			_initializing = false;
		}



		private void UpdateFontStretchMask()
		{
		}

		/// <summary>
		/// The panel has one edited font, so a name change writes to _font and notifies the host
		/// without comparing with the old name.
		/// </summary>
		private void fontName_FontNameChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			string name = _fontName.FontName;

			// An empty or null name is ignored, with no write and no event.
			if (!String.IsNullOrEmpty(name))
			{
				_font.Name = name;
				OnTextFontChanged();
			}
		}

		/// <summary>
		/// The size is stored in millimetres, matching the mm label beside the box. TextFontChanged
		/// is raised even if the size did not change.
		/// </summary>
		private void fontSize_FontSizeChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			_font.SetFontSize(UnitType.Millimeter, _fontSize.FontSize);
			OnTextFontChanged();
		}
		private void fontStyle_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// The style is rebuilt from all four boxes on every toggle, so it always equals
			// exactly the set that is checked. The event is raised even when the result is
			// unchanged.
			FontStyle fontStyle = FontStyle.Regular;
			// For example, with Bold and Strikeout checked, the result is Regular, then Bold, then
			// Bold plus Strikeout. That value replaces the whole style, so no flag from the
			// previous style survives.
			if (fontStyleBold.Checked)
			{
				fontStyle |= FontStyle.Bold;
			}
			if (fontStyleItalic.Checked)
			{
				fontStyle |= FontStyle.Italic;
			}
			if (fontStyleUnderline.Checked)
			{
				fontStyle |= FontStyle.Underline;
			}
			if (fontStyleStrikeout.Checked)
			{
				fontStyle |= FontStyle.Strikeout;
			}

			_font.Style = fontStyle;
			OnTextFontChanged();
		}

		private void fontStretch_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// TextFontChanged is raised after every stretch change, whichever box sent it.
			if (sender == fontStretchX)
			{
				// NumericUpDown gives a decimal and the font stores a double. The converted value
				// is written without rounding beyond the box's one decimal place.
				_font.StretchX = Convert.ToDouble(fontStretchX.Value);
			}
			else if (sender == fontStretchY)
			{
				_font.StretchY = Convert.ToDouble(fontStretchY.Value);
			}
			OnTextFontChanged();
		}

		/// <summary>
		/// Raises TextStretchChanged only when the stretch type really changes.
		/// </summary>
		private void stretchTypeCheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// One click fires this handler twice. Take InDependFrame set and a click on WithFrame:
			// the cleared InDependFrame call writes nothing and raises nothing, then the WithFrame
			// call writes WidthFrame, finds it differs from prev, and raises once.
			StretchType prev = _textStretch.Type;
			if (sender == stretchTypeInDependFrame && stretchTypeInDependFrame.Checked)
			{
				_textStretch.Type = StretchType.InDependFrame;
			}
			else if (sender == stretchTypeWithFrame && stretchTypeWithFrame.Checked)
			{
				_textStretch.Type = StretchType.WidthFrame;
			}
			if (prev != _textStretch.Type)
			{
				OnTextStretchChanged();
			}
		}

		/// <summary>
		/// CheckedChanged fires on both the button being cleared and the one being checked; only
		/// the checked sender writes the new value, and the event is raised only when the value
		/// actually differs, so one click notifies once.
		/// </summary>
		private void textDirection_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			TextDirection prev = _frame.Direction;
			if (sender == textDirectionHorizontal && textDirectionHorizontal.Checked)
			{
				_frame.Direction = TextDirection.Horizontal;
			}
			else if (sender == textDirectionVertical && textDirectionVertical.Checked)
			{
				_frame.Direction = TextDirection.Vertical;
			}
			if (prev != _frame.Direction)
			{
				OnFrameChanged();
			}
		}

		/// <summary>
		/// Shared by the character alignment and line alignment groups, so both values are compared
		/// before deciding whether to raise FrameChanged.
		/// </summary>
		private void textAlignment_CheckedChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// The two radio groups sit in separate group boxes, so a click fires only for the two
			// buttons of its own group. The value of the other group stays equal to its snapshot.
			TextAlignment prevTextAlignment = _frame.TextAlignment;
			LineAlignment prevLineAlignment = _frame.LineAlignment;

			if (sender == textAlignmentLeft && textAlignmentLeft.Checked)
			{
				_frame.TextAlignment = TextAlignment.Left;
			}
			else if (sender == textAlignmentCenter && textAlignmentCenter.Checked)
			{
				_frame.TextAlignment = TextAlignment.Center;
			}
			else if (sender == textAlignmentRight && textAlignmentRight.Checked)
			{
				_frame.TextAlignment = TextAlignment.Right;
			}
			else if (sender == textAlignmentJustify && textAlignmentJustify.Checked)
			{
				_frame.TextAlignment = TextAlignment.Justify;
			}
			else if (sender == textLineAlignmentTop && textLineAlignmentTop.Checked)
			{
				_frame.LineAlignment = LineAlignment.Top;
			}
			else if (sender == textLineAlignmentCenter && textLineAlignmentCenter.Checked)
			{
				_frame.LineAlignment = LineAlignment.Middle;
			}
			else if (sender == textLineAlignmentBottom && textLineAlignmentBottom.Checked)
			{
				_frame.LineAlignment = LineAlignment.Bottom;
			}
			if (prevTextAlignment != _frame.TextAlignment || prevLineAlignment != _frame.LineAlignment)
			{
				OnFrameChanged();
			}
		}

		private void textSpace_ValueChanged(object sender, EventArgs e)
		{
			if (_initializing)
			{
				return;
			}

			// The stored spacings are compared before and after the write in mm, so an edit that
			// does not change the stored value raises no event.
			double prevCharacterSpacing = _frame.CharacterSpacing;
			double prevLineSpacing = _frame.LineSpacing;
			if (sender == textSpaceX)
			{
				_frame.SetCharacterSpacing(UnitType.Millimeter, Convert.ToDouble(textSpaceX.Value));
			}
			else if (sender == textSpaceY)
			{
				_frame.SetLineSpacing(UnitType.Millimeter, Convert.ToDouble(textSpaceY.Value));
			}
			// Only the property that was written can differ. The sender decides which setter runs,
			// and an unknown sender changes nothing.
			if (prevCharacterSpacing != _frame.CharacterSpacing || prevLineSpacing != _frame.LineSpacing)
			{
				OnFrameChanged();
			}
		}

		/// <summary>
		/// Each raiser sends the panel itself as sender with EventArgs.Empty. Listeners read the
		/// new values from the TextFrame, TextFont or TextStretch properties.
		/// </summary>
		protected void OnTextFontChanged()
		{
			if (TextFontChanged != null)
			{
				TextFontChanged(this, EventArgs.Empty);
			}
		}
		protected void OnFrameChanged()
		{
			if (FrameChanged != null)
			{
				FrameChanged(this, EventArgs.Empty);
			}
		}
		protected void OnTextStretchChanged()
		{
			if (TextStretchChanged != null)
			{
				TextStretchChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Child controls, including the swapped-in combo boxes that now sit in their group box,
		/// are disposed through base.Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds seven group boxes whose labels and group boxes are locals. Each radio set sits in
		/// its own group box, so the buttons exclude one another only within that box. The change
		/// handlers are wired here for every control except the two combo boxes.
		/// </summary>
		private void InitializeComponent()
		{
			this.stretchTypeWithFrame = new System.Windows.Forms.RadioButton();
			this.stretchTypeInDependFrame = new System.Windows.Forms.RadioButton();
			this.fontStretchY = new System.Windows.Forms.NumericUpDown();
			this.fontStretchX = new System.Windows.Forms.NumericUpDown();
			this.fontStyleStrikeout = new System.Windows.Forms.CheckBox();
			this.fontStyleUnderline = new System.Windows.Forms.CheckBox();
			this.fontStyleItalic = new System.Windows.Forms.CheckBox();
			this.fontStyleBold = new System.Windows.Forms.CheckBox();
			this.comboBoxFontSize = new System.Windows.Forms.ComboBox();
			this.comboBoxFontName = new System.Windows.Forms.ComboBox();
			this.unitFontSize = new System.Windows.Forms.Label();
			this.textSpaceY = new System.Windows.Forms.NumericUpDown();
			this.unitSpaceY = new System.Windows.Forms.Label();
			this.textSpaceX = new System.Windows.Forms.NumericUpDown();
			this.unitSpaceX = new System.Windows.Forms.Label();
			this.textDirectionVertical = new System.Windows.Forms.RadioButton();
			this.textDirectionHorizontal = new System.Windows.Forms.RadioButton();
			this.textLineAlignmentBottom = new System.Windows.Forms.RadioButton();
			this.textLineAlignmentCenter = new System.Windows.Forms.RadioButton();
			this.textLineAlignmentTop = new System.Windows.Forms.RadioButton();
			this.textAlignmentJustify = new System.Windows.Forms.RadioButton();
			this.textAlignmentRight = new System.Windows.Forms.RadioButton();
			this.textAlignmentCenter = new System.Windows.Forms.RadioButton();
			this.textAlignmentLeft = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label16 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label17 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label18 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox5 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
			System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
			System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox7 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.GroupBox groupBox6 = new System.Windows.Forms.GroupBox();
			groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontStretchY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontStretchX)).BeginInit();
			groupBox3.SuspendLayout();
			groupBox1.SuspendLayout();
			groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.textSpaceY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textSpaceX)).BeginInit();
			groupBox2.SuspendLayout();
			groupBox7.SuspendLayout();
			groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox4
			// 
			groupBox4.Controls.Add(this.stretchTypeWithFrame);
			groupBox4.Controls.Add(this.stretchTypeInDependFrame);
			groupBox4.Controls.Add(this.fontStretchY);
			groupBox4.Controls.Add(this.fontStretchX);
			groupBox4.Controls.Add(label7);
			groupBox4.Controls.Add(label16);
			groupBox4.Controls.Add(label17);
			groupBox4.Controls.Add(label18);
			groupBox4.Location = new System.Drawing.Point(3, 186);
			groupBox4.Name = "groupBox4";
			groupBox4.Size = new System.Drawing.Size(150, 136);
			groupBox4.TabIndex = 3;
			groupBox4.TabStop = false;
			groupBox4.Text = "字体（伸縮）";
			// 
			// stretchTypeWithFrame
			// 
			this.stretchTypeWithFrame.AutoSize = true;
			this.stretchTypeWithFrame.Location = new System.Drawing.Point(13, 99);
			this.stretchTypeWithFrame.Name = "stretchTypeWithFrame";
			this.stretchTypeWithFrame.Size = new System.Drawing.Size(118, 16);
			this.stretchTypeWithFrame.TabIndex = 7;
			this.stretchTypeWithFrame.TabStop = true;
			this.stretchTypeWithFrame.Text = "ブロック枠に合わせる";
			this.stretchTypeWithFrame.UseVisualStyleBackColor = true;
			this.stretchTypeWithFrame.CheckedChanged += new System.EventHandler(this.stretchTypeCheckedChanged);
			// 
			// stretchTypeInDependFrame
			// 
			this.stretchTypeInDependFrame.AutoSize = true;
			this.stretchTypeInDependFrame.Location = new System.Drawing.Point(13, 75);
			this.stretchTypeInDependFrame.Name = "stretchTypeInDependFrame";
			this.stretchTypeInDependFrame.Size = new System.Drawing.Size(110, 16);
			this.stretchTypeInDependFrame.TabIndex = 6;
			this.stretchTypeInDependFrame.TabStop = true;
			this.stretchTypeInDependFrame.Text = "ブロック枠とは独立";
			this.stretchTypeInDependFrame.UseVisualStyleBackColor = true;
			this.stretchTypeInDependFrame.CheckedChanged += new System.EventHandler(this.stretchTypeCheckedChanged);
			// 
			// fontStretchY
			// 
			this.fontStretchY.DecimalPlaces = 1;
			this.fontStretchY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.fontStretchY.Location = new System.Drawing.Point(55, 42);
			this.fontStretchY.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.fontStretchY.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.fontStretchY.Name = "fontStretchY";
			this.fontStretchY.Size = new System.Drawing.Size(60, 19);
			this.fontStretchY.TabIndex = 4;
			this.fontStretchY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.fontStretchY.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.fontStretchY.ValueChanged += new System.EventHandler(this.fontStretch_ValueChanged);
			// 
			// fontStretchX
			// 
			this.fontStretchX.DecimalPlaces = 1;
			this.fontStretchX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.fontStretchX.Location = new System.Drawing.Point(55, 18);
			this.fontStretchX.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
			this.fontStretchX.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.fontStretchX.Name = "fontStretchX";
			this.fontStretchX.Size = new System.Drawing.Size(60, 19);
			this.fontStretchX.TabIndex = 1;
			this.fontStretchX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.fontStretchX.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.fontStretchX.ValueChanged += new System.EventHandler(this.fontStretch_ValueChanged);
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(121, 24);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(11, 12);
			label7.TabIndex = 2;
			label7.Text = "%";
			// 
			// label16
			// 
			label16.AutoSize = true;
			label16.Location = new System.Drawing.Point(6, 43);
			label16.Name = "label16";
			label16.Size = new System.Drawing.Size(36, 12);
			label16.TabIndex = 3;
			label16.Text = "Y方向";
			// 
			// label17
			// 
			label17.AutoSize = true;
			label17.Location = new System.Drawing.Point(121, 48);
			label17.Name = "label17";
			label17.Size = new System.Drawing.Size(11, 12);
			label17.TabIndex = 5;
			label17.Text = "%";
			// 
			// label18
			// 
			label18.AutoSize = true;
			label18.Location = new System.Drawing.Point(6, 19);
			label18.Name = "label18";
			label18.Size = new System.Drawing.Size(36, 12);
			label18.TabIndex = 0;
			label18.Text = "X方向";
			// 
			// groupBox3
			// 
			groupBox3.Controls.Add(this.fontStyleStrikeout);
			groupBox3.Controls.Add(this.fontStyleUnderline);
			groupBox3.Controls.Add(this.fontStyleItalic);
			groupBox3.Controls.Add(this.fontStyleBold);
			groupBox3.Location = new System.Drawing.Point(3, 120);
			groupBox3.Name = "groupBox3";
			groupBox3.Size = new System.Drawing.Size(150, 60);
			groupBox3.TabIndex = 2;
			groupBox3.TabStop = false;
			groupBox3.Text = "スタイル";
			// 
			// fontStyleStrikeout
			// 
			this.fontStyleStrikeout.AutoSize = true;
			this.fontStyleStrikeout.Location = new System.Drawing.Point(69, 39);
			this.fontStyleStrikeout.Name = "fontStyleStrikeout";
			this.fontStyleStrikeout.Size = new System.Drawing.Size(69, 16);
			this.fontStyleStrikeout.TabIndex = 3;
			this.fontStyleStrikeout.Text = "取消し線";
			this.fontStyleStrikeout.UseVisualStyleBackColor = true;
			this.fontStyleStrikeout.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontStyleUnderline
			// 
			this.fontStyleUnderline.AutoSize = true;
			this.fontStyleUnderline.Location = new System.Drawing.Point(8, 39);
			this.fontStyleUnderline.Name = "fontStyleUnderline";
			this.fontStyleUnderline.Size = new System.Drawing.Size(48, 16);
			this.fontStyleUnderline.TabIndex = 2;
			this.fontStyleUnderline.Text = "下線";
			this.fontStyleUnderline.UseVisualStyleBackColor = true;
			this.fontStyleUnderline.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontStyleItalic
			// 
			this.fontStyleItalic.AutoSize = true;
			this.fontStyleItalic.Location = new System.Drawing.Point(69, 18);
			this.fontStyleItalic.Name = "fontStyleItalic";
			this.fontStyleItalic.Size = new System.Drawing.Size(48, 16);
			this.fontStyleItalic.TabIndex = 1;
			this.fontStyleItalic.Text = "斜体";
			this.fontStyleItalic.UseVisualStyleBackColor = true;
			this.fontStyleItalic.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// fontStyleBold
			// 
			this.fontStyleBold.AutoSize = true;
			this.fontStyleBold.Location = new System.Drawing.Point(8, 18);
			this.fontStyleBold.Name = "fontStyleBold";
			this.fontStyleBold.Size = new System.Drawing.Size(48, 16);
			this.fontStyleBold.TabIndex = 0;
			this.fontStyleBold.Text = "太字";
			this.fontStyleBold.UseVisualStyleBackColor = true;
			this.fontStyleBold.CheckedChanged += new System.EventHandler(this.fontStyle_CheckedChanged);
			// 
			// groupBox1
			// 
			groupBox1.Controls.Add(this.comboBoxFontSize);
			groupBox1.Controls.Add(this.comboBoxFontName);
			groupBox1.Controls.Add(this.unitFontSize);
			groupBox1.Controls.Add(label8);
			groupBox1.Controls.Add(label11);
			groupBox1.Location = new System.Drawing.Point(3, 3);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new System.Drawing.Size(237, 67);
			groupBox1.TabIndex = 0;
			groupBox1.TabStop = false;
			groupBox1.Text = "フォント";
			// 
			// comboBoxFontSize
			// 
			this.comboBoxFontSize.FormattingEnabled = true;
			this.comboBoxFontSize.Location = new System.Drawing.Point(50, 42);
			this.comboBoxFontSize.Name = "comboBoxFontSize";
			this.comboBoxFontSize.Size = new System.Drawing.Size(60, 20);
			this.comboBoxFontSize.TabIndex = 3;
			// 
			// comboBoxFontName
			// 
			this.comboBoxFontName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFontName.FormattingEnabled = true;
			this.comboBoxFontName.Location = new System.Drawing.Point(50, 18);
			this.comboBoxFontName.Name = "comboBoxFontName";
			this.comboBoxFontName.Size = new System.Drawing.Size(180, 20);
			this.comboBoxFontName.TabIndex = 1;
			// 
			// unitFontSize
			// 
			this.unitFontSize.AutoSize = true;
			this.unitFontSize.Location = new System.Drawing.Point(116, 50);
			this.unitFontSize.Name = "unitFontSize";
			this.unitFontSize.Size = new System.Drawing.Size(23, 12);
			this.unitFontSize.TabIndex = 4;
			this.unitFontSize.Text = "mm";
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(6, 45);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(34, 12);
			label8.TabIndex = 2;
			label8.Text = "サイズ";
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(6, 20);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(29, 12);
			label11.TabIndex = 0;
			label11.Text = "名前";
			// 
			// groupBox5
			// 
			groupBox5.Controls.Add(this.textSpaceY);
			groupBox5.Controls.Add(this.unitSpaceY);
			groupBox5.Controls.Add(this.textSpaceX);
			groupBox5.Controls.Add(label2);
			groupBox5.Controls.Add(this.unitSpaceX);
			groupBox5.Controls.Add(label1);
			groupBox5.Location = new System.Drawing.Point(3, 329);
			groupBox5.Name = "groupBox5";
			groupBox5.Size = new System.Drawing.Size(150, 66);
			groupBox5.TabIndex = 4;
			groupBox5.TabStop = false;
			groupBox5.Text = "間隔";
			// 
			// textSpaceY
			// 
			this.textSpaceY.DecimalPlaces = 1;
			this.textSpaceY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.textSpaceY.Location = new System.Drawing.Point(55, 42);
			this.textSpaceY.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.textSpaceY.Name = "textSpaceY";
			this.textSpaceY.Size = new System.Drawing.Size(60, 19);
			this.textSpaceY.TabIndex = 4;
			this.textSpaceY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textSpaceY.ValueChanged += new System.EventHandler(this.textSpace_ValueChanged);
			// 
			// unitSpaceY
			// 
			this.unitSpaceY.AutoSize = true;
			this.unitSpaceY.Location = new System.Drawing.Point(121, 48);
			this.unitSpaceY.Name = "unitSpaceY";
			this.unitSpaceY.Size = new System.Drawing.Size(23, 12);
			this.unitSpaceY.TabIndex = 5;
			this.unitSpaceY.Text = "mm";
			// 
			// textSpaceX
			// 
			this.textSpaceX.DecimalPlaces = 1;
			this.textSpaceX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.textSpaceX.Location = new System.Drawing.Point(55, 18);
			this.textSpaceX.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.textSpaceX.Name = "textSpaceX";
			this.textSpaceX.Size = new System.Drawing.Size(60, 19);
			this.textSpaceX.TabIndex = 1;
			this.textSpaceX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textSpaceX.ValueChanged += new System.EventHandler(this.textSpace_ValueChanged);
			// 
			// label2
			// 
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(6, 43);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(29, 12);
			label2.TabIndex = 3;
			label2.Text = "行間";
			// 
			// unitSpaceX
			// 
			this.unitSpaceX.AutoSize = true;
			this.unitSpaceX.Location = new System.Drawing.Point(121, 24);
			this.unitSpaceX.Name = "unitSpaceX";
			this.unitSpaceX.Size = new System.Drawing.Size(23, 12);
			this.unitSpaceX.TabIndex = 2;
			this.unitSpaceX.Text = "mm";
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(6, 19);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(41, 12);
			label1.TabIndex = 0;
			label1.Text = "文字間";
			// 
			// groupBox2
			// 
			groupBox2.Controls.Add(this.textDirectionVertical);
			groupBox2.Controls.Add(this.textDirectionHorizontal);
			groupBox2.Location = new System.Drawing.Point(3, 76);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new System.Drawing.Size(237, 39);
			groupBox2.TabIndex = 1;
			groupBox2.TabStop = false;
			groupBox2.Text = "方向";
			// 
			// textDirectionVertical
			// 
			this.textDirectionVertical.AutoSize = true;
			this.textDirectionVertical.Location = new System.Drawing.Point(144, 18);
			this.textDirectionVertical.Name = "textDirectionVertical";
			this.textDirectionVertical.Size = new System.Drawing.Size(56, 16);
			this.textDirectionVertical.TabIndex = 1;
			this.textDirectionVertical.TabStop = true;
			this.textDirectionVertical.Text = "縦書き";
			this.textDirectionVertical.UseVisualStyleBackColor = true;
			this.textDirectionVertical.CheckedChanged += new System.EventHandler(this.textDirection_CheckedChanged);
			// 
			// textDirectionHorizontal
			// 
			this.textDirectionHorizontal.AutoSize = true;
			this.textDirectionHorizontal.Location = new System.Drawing.Point(35, 18);
			this.textDirectionHorizontal.Name = "textDirectionHorizontal";
			this.textDirectionHorizontal.Size = new System.Drawing.Size(56, 16);
			this.textDirectionHorizontal.TabIndex = 0;
			this.textDirectionHorizontal.TabStop = true;
			this.textDirectionHorizontal.Text = "横書き";
			this.textDirectionHorizontal.UseVisualStyleBackColor = true;
			this.textDirectionHorizontal.CheckedChanged += new System.EventHandler(this.textDirection_CheckedChanged);
			// 
			// groupBox7
			// 
			groupBox7.Controls.Add(this.textLineAlignmentBottom);
			groupBox7.Controls.Add(this.textLineAlignmentCenter);
			groupBox7.Controls.Add(this.textLineAlignmentTop);
			groupBox7.Location = new System.Drawing.Point(159, 234);
			groupBox7.Name = "groupBox7";
			groupBox7.Size = new System.Drawing.Size(81, 88);
			groupBox7.TabIndex = 6;
			groupBox7.TabStop = false;
			groupBox7.Text = "行配置";
			// 
			// textLineAlignmentBottom
			// 
			this.textLineAlignmentBottom.AutoSize = true;
			this.textLineAlignmentBottom.Location = new System.Drawing.Point(6, 66);
			this.textLineAlignmentBottom.Name = "textLineAlignmentBottom";
			this.textLineAlignmentBottom.Size = new System.Drawing.Size(56, 16);
			this.textLineAlignmentBottom.TabIndex = 2;
			this.textLineAlignmentBottom.TabStop = true;
			this.textLineAlignmentBottom.Text = "下揃え";
			this.textLineAlignmentBottom.UseVisualStyleBackColor = true;
			this.textLineAlignmentBottom.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
			// 
			// textLineAlignmentCenter
			// 
			this.textLineAlignmentCenter.AutoSize = true;
			this.textLineAlignmentCenter.Location = new System.Drawing.Point(6, 42);
			this.textLineAlignmentCenter.Name = "textLineAlignmentCenter";
			this.textLineAlignmentCenter.Size = new System.Drawing.Size(68, 16);
			this.textLineAlignmentCenter.TabIndex = 1;
			this.textLineAlignmentCenter.TabStop = true;
			this.textLineAlignmentCenter.Text = "中央揃え";
			this.textLineAlignmentCenter.UseVisualStyleBackColor = true;
			this.textLineAlignmentCenter.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
			// 
			// textLineAlignmentTop
			// 
			this.textLineAlignmentTop.AutoSize = true;
			this.textLineAlignmentTop.Location = new System.Drawing.Point(6, 18);
			this.textLineAlignmentTop.Name = "textLineAlignmentTop";
			this.textLineAlignmentTop.Size = new System.Drawing.Size(56, 16);
			this.textLineAlignmentTop.TabIndex = 0;
			this.textLineAlignmentTop.TabStop = true;
			this.textLineAlignmentTop.Text = "上揃え";
			this.textLineAlignmentTop.UseVisualStyleBackColor = true;
			this.textLineAlignmentTop.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
			// 
			// groupBox6
			// 
			groupBox6.Controls.Add(this.textAlignmentJustify);
			groupBox6.Controls.Add(this.textAlignmentRight);
			groupBox6.Controls.Add(this.textAlignmentCenter);
			groupBox6.Controls.Add(this.textAlignmentLeft);
			groupBox6.Location = new System.Drawing.Point(159, 120);
			groupBox6.Name = "groupBox6";
			groupBox6.Size = new System.Drawing.Size(81, 109);
			groupBox6.TabIndex = 5;
			groupBox6.TabStop = false;
			groupBox6.Text = "文字配置";
			// 
			// textAlignmentJustify
			// 
			this.textAlignmentJustify.AutoSize = true;
			this.textAlignmentJustify.Location = new System.Drawing.Point(6, 87);
			this.textAlignmentJustify.Name = "textAlignmentJustify";
			this.textAlignmentJustify.Size = new System.Drawing.Size(71, 16);
			this.textAlignmentJustify.TabIndex = 3;
			this.textAlignmentJustify.TabStop = true;
			this.textAlignmentJustify.Text = "均等割付";
			this.textAlignmentJustify.UseVisualStyleBackColor = true;
			this.textAlignmentJustify.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
			// 
			// textAlignmentRight
			// 
			this.textAlignmentRight.AutoSize = true;
			this.textAlignmentRight.Location = new System.Drawing.Point(6, 64);
			this.textAlignmentRight.Name = "textAlignmentRight";
			this.textAlignmentRight.Size = new System.Drawing.Size(56, 16);
			this.textAlignmentRight.TabIndex = 2;
			this.textAlignmentRight.TabStop = true;
			this.textAlignmentRight.Text = "右揃え";
			this.textAlignmentRight.UseVisualStyleBackColor = true;
			this.textAlignmentRight.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
			// 
			// textAlignmentCenter
			// 
			this.textAlignmentCenter.AutoSize = true;
			this.textAlignmentCenter.Location = new System.Drawing.Point(6, 41);
			this.textAlignmentCenter.Name = "textAlignmentCenter";
			this.textAlignmentCenter.Size = new System.Drawing.Size(68, 16);
			this.textAlignmentCenter.TabIndex = 1;
			this.textAlignmentCenter.TabStop = true;
			this.textAlignmentCenter.Text = "中央揃え";
			this.textAlignmentCenter.UseVisualStyleBackColor = true;
			this.textAlignmentCenter.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
			// 
			// textAlignmentLeft
			// 
			this.textAlignmentLeft.AutoSize = true;
			this.textAlignmentLeft.Location = new System.Drawing.Point(6, 18);
			this.textAlignmentLeft.Name = "textAlignmentLeft";
			this.textAlignmentLeft.Size = new System.Drawing.Size(56, 16);
			this.textAlignmentLeft.TabIndex = 0;
			this.textAlignmentLeft.TabStop = true;
			this.textAlignmentLeft.Text = "左揃え";
			this.textAlignmentLeft.UseVisualStyleBackColor = true;
			this.textAlignmentLeft.CheckedChanged += new System.EventHandler(this.textAlignment_CheckedChanged);
			// 
			// FontPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(groupBox4);
			this.Controls.Add(groupBox3);
			this.Controls.Add(groupBox1);
			this.Controls.Add(groupBox5);
			this.Controls.Add(groupBox2);
			this.Controls.Add(groupBox7);
			this.Controls.Add(groupBox6);
			this.Name = "FontPanel";
			this.Size = new System.Drawing.Size(245, 450);
			groupBox4.ResumeLayout(false);
			groupBox4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontStretchY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontStretchX)).EndInit();
			groupBox3.ResumeLayout(false);
			groupBox3.PerformLayout();
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox5.ResumeLayout(false);
			groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.textSpaceY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textSpaceX)).EndInit();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			groupBox7.ResumeLayout(false);
			groupBox7.PerformLayout();
			groupBox6.ResumeLayout(false);
			groupBox6.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.NumericUpDown fontStretchY;
		private System.Windows.Forms.NumericUpDown fontStretchX;
		private System.Windows.Forms.CheckBox fontStyleStrikeout;
		private System.Windows.Forms.CheckBox fontStyleUnderline;
		private System.Windows.Forms.CheckBox fontStyleItalic;
		private System.Windows.Forms.CheckBox fontStyleBold;
		/// <summary>
		/// The constructor copies this box's name, geometry and tab order to _fontSize and then
		/// removes it from its parent.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxFontSize;
		/// <summary>
		/// Copied to _fontName in the same way, then removed from its parent.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxFontName;
		private System.Windows.Forms.Label unitFontSize;
		private System.Windows.Forms.NumericUpDown textSpaceY;
		private System.Windows.Forms.Label unitSpaceY;
		private System.Windows.Forms.NumericUpDown textSpaceX;
		private System.Windows.Forms.Label unitSpaceX;
		private System.Windows.Forms.RadioButton textDirectionVertical;
		private System.Windows.Forms.RadioButton textDirectionHorizontal;
		private System.Windows.Forms.RadioButton textLineAlignmentBottom;
		private System.Windows.Forms.RadioButton textLineAlignmentCenter;
		private System.Windows.Forms.RadioButton textLineAlignmentTop;
		private System.Windows.Forms.RadioButton textAlignmentJustify;
		private System.Windows.Forms.RadioButton textAlignmentRight;
		private System.Windows.Forms.RadioButton textAlignmentCenter;
		private System.Windows.Forms.RadioButton textAlignmentLeft;
		/// <summary>
		/// These two buttons share groupBox4 with the stretch boxes, so they exclude each other as
		/// one pair.
		/// </summary>
		private System.Windows.Forms.RadioButton stretchTypeInDependFrame;
		private System.Windows.Forms.RadioButton stretchTypeWithFrame;
		#endregion
	}
}
