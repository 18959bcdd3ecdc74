/*
 * Edits one text part (TextBase) through a tabbed control with text, font, fill, stroke, shadow
 * and block pages. Assigning Parts calls InitializeProperty, which loads every page from the part
 * while _initializing is set, so the change events that loading raises do not write back. After
 * that, each change handler writes the edited value straight into the part. Text typing is
 * debounced: each keystroke restarts _inputDelayTimer, and its tick copies the box text into a
 * cloned TextText and assigns it back to the part.
 */
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Parts.Text;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using TextText = EvvoDex.Pstyle.Common.TextText;


namespace EvvoDex.Hosts.Fx20 {

	/// <summary>
	/// Help for each tab comes from tabControl1_HelpRequested, which picks a topic by tab index
	/// inside one help file.
	/// </summary>
	public class TextProperty : UserControl {

		/// <summary>
		/// Initialize.
		/// </summary>
		bool				_initializing;

		/// <summary>
		/// 編集先のパーツ。
		/// </summary>
		TextBase			_parts;

		/// <summary>
		/// テキスト。
		/// </summary>
		TextText			_textText;
		/// <summary>
		/// The getter returns null until a part is first assigned. The setter rejects null and then
		/// reloads every page, so assigning the same part again also discards the text clone and
		/// reads everything back from the part.
		/// </summary>
		public TextBase Parts {
			get {
				return _parts;
			}
			set {
				if( value == null ) {
					throw new ArgumentNullException();
				}
				_parts = value;
				InitializeProperty();
			}
		}

		/// <summary>
		/// Returns the clone made by InitializeTextPage, which is null before Parts is set. The
		/// timer tick edits this same instance and assigns it to the part.
		/// </summary>
		public EvvoDex.Pstyle.Common.TextText TextText
		{
			get	{ return _textText;	}
		}

		
		/// <summary>
		/// drag erea
		/// </summary>
		public RectD DeskBounds = new RectD(0, 0, 100, 100);
		/// <summary>
		/// Defaults to the configured maximum part size. Like DeskBounds, it reaches the block
		/// panel only inside InitializeProperty, so changing either field takes effect at the next
		/// reload.
		/// </summary>
		public SizeD PartsSize =
			new SizeD(EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumWidth, EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumHeight);

		/// <summary>
		/// Constructor.
		/// </summary>
		public TextProperty() {
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();

			// Get paletteinfo.
			System.Drawing.Color[] paletteInfo = EditControl.GetPaletteInfo();

			// The font panel raises three separate events, so font, frame and stretch are each
			// written back on their own without touching the others.
			_fontPanel = new FontPanel();
			_fontPanel.TextFontChanged += new EventHandler(_fontPanel_TextFontChanged);
			_fontPanel.FrameChanged += new EventHandler(_fontPanel_FrameChanged);
			_fontPanel.TextStretchChanged += new EventHandler(_fontPanel_TextStretchChanged);
			fontPage.Controls.Add( _fontPanel );
			_fontPanel.Dock = DockStyle.Fill;
			_fontPanel.BackColor = Color.Transparent;

			// FillPanel.
			_fillPanel = new FillPanel(paletteInfo);
			// Text fill changes go through _fillPanel_Changed into the part's current font.
			_fillPanel.Changed += new EventHandler(_fillPanel_Changed);
			fillPage.Controls.Add( _fillPanel );
			_fillPanel.Dock = DockStyle.Fill;
			_fillPanel.BackColor = Color.Transparent;

			// StrokePanel.
			_strokePanel = new StrokePanel(paletteInfo);
			// The stroke panel gets no change handler here, unlike the fill panels.
			strokePage.Controls.Add( _strokePanel );
			_strokePanel.Dock = DockStyle.Fill;
			_strokePanel.BackColor = Color.Transparent;

			// ShadowFillPanel.
			_shadowFillPanel = new FillPanel(paletteInfo);
			// This is a second FillPanel instance, hosted in brushPanel on the shadow page and
			// bound to the shadow's fill rather than the font's.
			_shadowFillPanel.Changed += new EventHandler(_shadowFillPanel_Changed);
			brushPanel.Controls.Add( _shadowFillPanel );
			_shadowFillPanel.Dock = DockStyle.Fill;
			_shadowFillPanel.BackColor = Color.Transparent;

			// BlockPanel.
			_blockPanel = new BlockPanel();
			blockPage.Controls.Add( _blockPanel );
			_blockPanel.Dock = DockStyle.Fill;
			_blockPanel.BackColor = Color.Transparent;

			// Create InputDelayTimer.
			_inputDelayTimer = new Timer();
			_inputDelayTimer.Tick += new EventHandler(inputDelay_TimerTick);
			// The interval is 1 ms, so the write-back runs on the first timer message after typing
			// pauses, not once for each character change within a burst.
			_inputDelayTimer.Interval = 1;
			_inputDelayTimer.Enabled = false;

			// Attach this_Disposed to the Disposed event.
			this.Disposed += new EventHandler(this_Disposed);
		}

		/// <summary>
		/// (re) Initialize this property.
		/// </summary>
		public void InitializeProperty() {
			// Setting textBox.Text, radio Checked or NumericUpDown.Value raises change events.
			// Handlers return early while this flag is true, so loading a part never writes its
			// own values back into it.
			_initializing = true;

			// プロパティ初期化。
			if( _parts != null ) {
				// This makes a fresh clone of the new part's TextText, replacing the one that held
				// edits for the previous part.
				InitializeTextPage(); // 上書き注意。
				_fontPanel.Initialize( _parts.Frame, _parts.Font, _parts.TextStretch );
				_fillPanel.Initialize( _parts.Font.Fill );
				_strokePanel.Initialize( _parts.Font.Stroke, true );
				InitializeShadowPage();
				_blockPanel.Initialize( _parts, DeskBounds, PartsSize);
			}
			_initializing = false;
		}

		/// <summary>
		/// パレット情報更新。
		/// </summary>
		/// <param name="colorArray"></param>
		public void UpdatePaletteInfo(Color[] colorArray) {
			// Only the three colour panels take palette data. The font and block panels are not
			// updated.
			_fillPanel.UpdatePaletteInfo(colorArray);
			_strokePanel.UpdatePaletteInfo(colorArray);
			_shadowFillPanel.UpdatePaletteInfo(colorArray);
		}

		/// <summary>
		/// 文字列入力状態にする。
		/// </summary>
		public void SetCaret() {
			// The text tab is selected first so the box is visible before it takes focus. The
			// caret then goes to the end of the existing text.
			tabControl1.SelectTab( textPage );
			textBox.Focus();
			textBox.SelectionStart = textBox.Text.Length;
		}

		#region テキスト ページ
		/// <summary>
		/// テキスト ページ初期化。
		/// </summary>
		private void InitializeTextPage() {

			// テキスト オブジェクトのクローン作成。
			_textText = Parts.TextText.Clone();

			// テキスト編集欄初期化。
			textBox.Text = _textText.Text;
		}
		
		// テキストが変更されたとき。
		private void textBox_TextChanged(object sender, System.EventArgs e) {

			// This skips the change raised by InitializeTextPage writing textBox.Text.
			if( _initializing ) {
				return;
			}

			// タイマーが動作していなければ開始する。
			if( !(_inputDelayTimer.Enabled) ) {
				_inputDelayTimer.Start();
			} else {
				// Stopping and starting again resets the countdown, so rapid typing keeps pushing
				// the write-back later.
				_inputDelayTimer.Stop();
				_inputDelayTimer.Start();
			}
		}

		// タイマーのタイマキックハンドラ。
		private void inputDelay_TimerTick(object sender, System.EventArgs e) {

			// Stop first so the tick runs once per pause rather than repeating.
			_inputDelayTimer.Stop();

			// テキスト オブジェクトを更新する。
			_textText.Text = textBox.Text;
			// This assigns through the part's setter, not just by mutating the clone, so the part
			// sees the change.
			Parts.TextText = _textText;
		}

		#endregion

		/// <summary>font property changed</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _fontPanel_TextFontChanged(object sender, System.EventArgs e) {
			// 塗りつぶしと輪郭はそれぞれのパネルがパーツのフォントへ直接書くので、そのオブジェクトを引き継ぐ。
			_fontPanel.TextFont.Fill = _parts.Font.Fill;
			// The panel's new font object is given the part's existing Fill and Stroke objects.
			// Fill or stroke edits made on the other pages therefore survive a font change.
			_fontPanel.TextFont.Stroke = _parts.Font.Stroke;
			_parts.Font = _fontPanel.TextFont;
		}

		/// <summary>frame property changed</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _fontPanel_FrameChanged(object sender, System.EventArgs e) {
			_parts.Frame = _fontPanel.TextFrame;
		}

		/// <summary>text stretch property changed</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _fontPanel_TextStretchChanged(object sender, System.EventArgs e) {
			_parts.TextStretch = _fontPanel.TextStretch;
		}

		#region　塗りつぶし ページ
		private void _fillPanel_Changed(object sender, System.EventArgs e) {
			// This writes into whatever font the part holds now. Because font changes carry Fill
			// over, this value persists after a later font change.
			_parts.Font.Fill = _fillPanel.Fill;
		}
		#endregion

		#region 影 ページ

		/// <summary>
		/// "影" 
		/// </summary>
		private void InitializeShadowPage() {
			// Setting Checked below raises shadowType_CheckedChanged. Its enable/disable step
			// still runs during loading, so control states match the loaded type.
			TextShadow	shadow = _parts.Shadow;

			// 影の種類。
			shadowTypeNone.Checked		= (shadow.Type == TextShadowType.None);
			shadowTypeTranslate.Checked	= (shadow.Type == TextShadowType.Translate);
			shadowTypeSkew.Checked		= (shadow.Type == TextShadowType.Skew);

			// 位置。
			PointD	position		= shadow.GetShadowPosition(UnitType.Millimeter);
			// These limits come from configuration and replace the designer's ±50 range. The
			// shadow's current values must lie within them, or NumericUpDown rejects the Value
			// assignment with an exception.
			shadowOffsetX.Minimum	= Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MinimumOffset);
			shadowOffsetX.Maximum	= Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MaximumOffset);
			shadowOffsetX.Value		= Convert.ToDecimal(position.X);
			shadowOffsetY.Minimum	= Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MinimumOffset);
			shadowOffsetY.Maximum	= Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MaximumOffset);
			shadowOffsetY.Value		= Convert.ToDecimal(position.Y);

			// スキュー角度。
			shadowAngle.Minimum		= Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MinimumSkewAngle);
			shadowAngle.Maximum		= Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MaximumSkewAngle);
			shadowAngle.Value		= Convert.ToDecimal(shadow.SkewAngle);

			// 有効度、見た目の文字列を更新。
			NumericUpDownEx.UpdateEditText( shadowOffsetX, 1 );
			NumericUpDownEx.UpdateEditText( shadowOffsetY, 1 );
			NumericUpDownEx.UpdateEditText( shadowAngle, 1 );

			// 塗り。
			_shadowFillPanel.Initialize( shadow.Fill );
		}

		/// <summary>
		/// ラジオボタンの選択が変更された時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void shadowType_CheckedChanged(object sender, System.EventArgs e) {
			// Enabledプロパティを変更する。
			shadowOffsetX.Enabled	= shadowTypeTranslate.Checked;
			shadowOffsetY.Enabled	= shadowTypeTranslate.Checked;
			shadowAngle.Enabled		= shadowTypeSkew.Checked;
			_shadowFillPanel.Enabled = !(shadowTypeNone.Checked);

			// 初期化中ならここまで。
			if( _initializing ) {
				return;
			}

			// 影種をラジオボタンにあわせて更新。
			TextShadow	shadow = _parts.Shadow;
			// Switching radios raises CheckedChanged on both buttons, once on the one turning off.
			// For example, None to Skew fires for None with Checked false, which matches no
			// branch, and then for Skew with Checked true, which sets Skew.
			if( (sender == shadowTypeNone) && (shadowTypeNone.Checked) ) {
				shadow.Type = TextShadowType.None;
			}else if( (sender == shadowTypeTranslate) && (shadowTypeTranslate.Checked) ) {
				shadow.Type = TextShadowType.Translate;
			} else if( (sender == shadowTypeSkew) && (shadowTypeSkew.Checked) ) {
				shadow.Type = TextShadowType.Skew;
			}
		}

		/// <summary>
		/// 値が変更された時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void shadowOffset_ValueChanged(object sender, System.EventArgs e) {

			// 初期化中ならここまで。
			if( _initializing ) {
				return;
			}

			// 影特性を変更させる。
			TextShadow	shadow = _parts.Shadow;
			// A change to either box writes both coordinates together as one point in millimetres.
			// Editing X to 2.5 with Y at 1.0 stores (2.5, 1.0).
			if( (sender == shadowOffsetX) || (sender == shadowOffsetY) ) {
				shadow.SetShadowPosition( UnitType.Millimeter, new PointD((double)(shadowOffsetX.Value), (double)(shadowOffsetY.Value)) );
			} else if( sender == shadowAngle ) {
				// The angle box shares this handler and is told apart by sender.
				_parts.Shadow.SkewAngle = (double)(shadowAngle.Value);
			}

		}

		/// <summary>影Fill変更後の処理</summary>
		private void _shadowFillPanel_Changed(object sender, System.EventArgs e) {
			// Replaces the shadow's fill object with the one the shadow panel now holds.
			_parts.Shadow.Fill = _shadowFillPanel.Fill;
		}

		#endregion

		#region EventHandlers for HelpRequested

		/// <summary>ユーザーがヘルプを要求したとき該当のHTMLを表示する</summary>
		/// <param name="sender">Sender object</param>
		/// <param name="hlpevent">Event object</param>
		private void tabControl1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent) {

			//どのタブを表示しているかを取得
			int pageindex = tabControl1.SelectedIndex;

			//HTMLへの相対パスを格納する変数
			string htmlPath = string.Empty;

			//Selected Indexで表示しているタブを判断する。
			switch (pageindex) 
			{
				// The indexes follow the order the pages are added to tabControl1: text, font,
				// fill, stroke, shadow, block. With no tab selected (index -1), htmlPath stays
				// empty.
				case 0://テキストタブ
					htmlPath = "html/hidd_textText.htm";
					break;
				case 1://フォントタブ
					htmlPath = "html/hidd_Font.htm";
					break;
				case 2://塗りつぶしタブ
					htmlPath = "html/hidd_Fill.htm";
					break;
				case 3://輪郭タブ
					htmlPath = "html/hidd_Stroke.htm";
					break;
				case 4://影タブ
					htmlPath = "html/hidd_Shadow.htm";
					break;
				case 5://ブロックタブ
					htmlPath = "html/hidd_block.htm";
					break;
			}

			//確定されたパス文字列から、ヘルプを表示する。
			Help.ShowHelp(
				this,                        //ShowHelpを呼び出すコントロール

				"Wideprnp.chm",              //ヘルプファイル名
				HelpNavigator.Topic,          //開く際のウィンドウの表示形式
				htmlPath                     //開く画面のURL
				);

		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// The delay timer was created with new Timer() outside components, so it is not
			// released here. this_Disposed releases it instead.
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region イベント ハンドラ。

		/// <summary>
		/// コントロールが破棄された時。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void this_Disposed(object sender, EventArgs e) {

			// タイマーの解放。
			_inputDelayTimer.Stop();
			// Stopping the timer first keeps a pending tick from writing to the part after the
			// control is gone.
			_inputDelayTimer.Dispose();
		}

		#endregion


		#region Designer generated code

		/// <summary>
		///影 オフセット Y
		/// </summary>
		private System.Windows.Forms.NumericUpDown shadowOffsetY;

		/// <summary>
		///単位 mm
		/// </summary>
		private System.Windows.Forms.Label unitShadowOffsetY;

		/// <summary>
		///傾斜 拡大
		/// </summary>
		private System.Windows.Forms.RadioButton shadowTypeSkew;

		/// <summary>
		///影の種類なし
		/// </summary>
		private System.Windows.Forms.RadioButton shadowTypeNone;

		/// <summary>
		///影 角度
		/// </summary>
		private System.Windows.Forms.NumericUpDown shadowAngle;

		/// <summary>
		///影 オフセット X
		/// </summary>
		private System.Windows.Forms.NumericUpDown shadowOffsetX;

		/// <summary>
		///影の種類移動
		/// </summary>
		private System.Windows.Forms.RadioButton shadowTypeTranslate;

		/// <summary>
		///単位 mm
		/// </summary>
		private System.Windows.Forms.Label unitShadowOffsetX;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		///tabControl
		/// </summary>
		private System.Windows.Forms.TabControl tabControl1;

		/// <summary>
		///輪郭ページ
		/// </summary>
		private System.Windows.Forms.TabPage strokePage;

		/// <summary>
		///塗りつぶしページ
		/// </summary>
		private System.Windows.Forms.TabPage fillPage;

		/// <summary>
		///影ページ
		/// </summary>
		private System.Windows.Forms.TabPage shadowPage;

		/// <summary>
		///フォント ページ
		/// </summary>
		private System.Windows.Forms.TabPage fontPage;

		/// <summary>
		///ブロックパネル
		/// </summary>
		private System.Windows.Forms.TabPage blockPage;

		/// <summary>
		///塗りパネル
		/// </summary>
		private System.Windows.Forms.Panel brushPanel;
		/// <summary>
		/// textPage is first in tabControl1, which SetCaret and the help switch both rely on.
		/// </summary>
		private System.Windows.Forms.TabPage textPage;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBox;
		/// <summary>
		/// It gives each page a help keyword, while the tab control's HelpRequested handler chooses
		/// the topic by index.
		/// </summary>
		private System.Windows.Forms.HelpProvider helpProvider1;

		/// <summary>
		/// テキスト編集の遅延タイマー。
		/// </summary>
		private System.Windows.Forms.Timer _inputDelayTimer;

		/// <summary>
		/// フォント パネル。
		/// </summary>
		private FontPanel _fontPanel;

		/// <summary>
		/// 輪郭パネル。
		/// </summary>
		private StrokePanel _strokePanel;

		/// <summary>
		/// 塗りつぶしパネル。
		/// </summary>
		private FillPanel _fillPanel;

		/// <summary>
		/// ブロック パネル。
		/// </summary>
		private BlockPanel _blockPanel;


		/// <summary>
		/// 影の塗りつぶしパネル
		/// </summary>
		private FillPanel _shadowFillPanel;


		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.shadowOffsetY = new System.Windows.Forms.NumericUpDown();
			this.unitShadowOffsetY = new System.Windows.Forms.Label();
			this.shadowTypeSkew = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
			this.shadowTypeNone = new System.Windows.Forms.RadioButton();
			this.shadowAngle = new System.Windows.Forms.NumericUpDown();
			this.shadowOffsetX = new System.Windows.Forms.NumericUpDown();
			System.Windows.Forms.Label label12 = new System.Windows.Forms.Label();
			this.shadowTypeTranslate = new System.Windows.Forms.RadioButton();
			System.Windows.Forms.Label label11 = new System.Windows.Forms.Label();
			this.unitShadowOffsetX = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.textPage = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBox = new System.Windows.Forms.TextBox();
			this.fontPage = new System.Windows.Forms.TabPage();
			this.fillPage = new System.Windows.Forms.TabPage();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.shadowPage = new System.Windows.Forms.TabPage();
			this.brushPanel = new System.Windows.Forms.Panel();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			System.Windows.Forms.GroupBox groupBox8 = new System.Windows.Forms.GroupBox();
			System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.textPage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.shadowPage.SuspendLayout();
			groupBox8.SuspendLayout();
			this.SuspendLayout();
			// 
			// shadowOffsetY
			// 
			this.shadowOffsetY.DecimalPlaces = 1;
			this.shadowOffsetY.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			65536});
			this.shadowOffsetY.Location = new System.Drawing.Point(120, 64);
			this.shadowOffsetY.Maximum = new System.Decimal(new int[] {
																		  50,
																		  0,
																		  0,
																		  0});
			this.shadowOffsetY.Minimum = new System.Decimal(new int[] {
																		  50,
																		  0,
																		  0,
																		  -2147483648});
			this.shadowOffsetY.Name = "shadowOffsetY";
			this.shadowOffsetY.Size = new System.Drawing.Size(60, 19);
			this.shadowOffsetY.TabIndex = 4;
			this.shadowOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shadowOffsetY.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
			// 
			// unitShadowOffsetY
			// 
			this.unitShadowOffsetY.AutoSize = true;
			this.unitShadowOffsetY.Location = new System.Drawing.Point(186, 69);
			this.unitShadowOffsetY.Name = "unitShadowOffsetY";
			this.unitShadowOffsetY.Size = new System.Drawing.Size(23, 12);
			this.unitShadowOffsetY.TabIndex = 5;
			this.unitShadowOffsetY.Text = "mm";
			// 
			// shadowTypeSkew
			// 
			this.shadowTypeSkew.AutoSize = true;
			this.shadowTypeSkew.Location = new System.Drawing.Point(6, 88);
			this.shadowTypeSkew.Name = "shadowTypeSkew";
			this.shadowTypeSkew.Size = new System.Drawing.Size(47, 16);
			this.shadowTypeSkew.TabIndex = 2;
			this.shadowTypeSkew.TabStop = true;
			this.shadowTypeSkew.Text = "伸長";
			this.shadowTypeSkew.UseVisualStyleBackColor = true;
			this.shadowTypeSkew.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
			// 
			// label8
			// 
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(86, 66);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(12, 12);
			label8.TabIndex = 3;
			label8.Text = "Y";
			// 
			// shadowTypeNone
			// 
			this.shadowTypeNone.AutoSize = true;
			this.shadowTypeNone.Location = new System.Drawing.Point(6, 18);
			this.shadowTypeNone.Name = "shadowTypeNone";
			this.shadowTypeNone.Size = new System.Drawing.Size(42, 16);
			this.shadowTypeNone.TabIndex = 0;
			this.shadowTypeNone.TabStop = true;
			this.shadowTypeNone.Text = "なし";
			this.shadowTypeNone.UseVisualStyleBackColor = true;
			this.shadowTypeNone.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
			// 
			// shadowAngle
			// 
			this.shadowAngle.DecimalPlaces = 1;
			this.shadowAngle.Increment = new System.Decimal(new int[] {
																		  1,
																		  0,
																		  0,
																		  65536});
			this.shadowAngle.Location = new System.Drawing.Point(120, 88);
			this.shadowAngle.Maximum = new System.Decimal(new int[] {
																		360,
																		0,
																		0,
																		0});
			this.shadowAngle.Name = "shadowAngle";
			this.shadowAngle.Size = new System.Drawing.Size(60, 19);
			this.shadowAngle.TabIndex = 1;
			this.shadowAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shadowAngle.Value = new System.Decimal(new int[] {
																	  360,
																	  0,
																	  0,
																	  0});
			this.shadowAngle.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
			// 
			// shadowOffsetX
			// 
			this.shadowOffsetX.DecimalPlaces = 1;
			this.shadowOffsetX.Increment = new System.Decimal(new int[] {
																			1,
																			0,
																			0,
																			65536});
			this.shadowOffsetX.Location = new System.Drawing.Point(120, 40);
			this.shadowOffsetX.Maximum = new System.Decimal(new int[] {
																		  50,
																		  0,
																		  0,
																		  0});
			this.shadowOffsetX.Minimum = new System.Decimal(new int[] {
																		  50,
																		  0,
																		  0,
																		  -2147483648});
			this.shadowOffsetX.Name = "shadowOffsetX";
			this.shadowOffsetX.Size = new System.Drawing.Size(60, 19);
			this.shadowOffsetX.TabIndex = 1;
			this.shadowOffsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.shadowOffsetX.ValueChanged += new System.EventHandler(this.shadowOffset_ValueChanged);
			// 
			// label12
			// 
			label12.AutoSize = true;
			label12.Location = new System.Drawing.Point(188, 91);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(17, 12);
			label12.TabIndex = 2;
			label12.Text = "度";
			// 
			// shadowTypeTranslate
			// 
			this.shadowTypeTranslate.AutoSize = true;
			this.shadowTypeTranslate.Location = new System.Drawing.Point(6, 40);
			this.shadowTypeTranslate.Name = "shadowTypeTranslate";
			this.shadowTypeTranslate.Size = new System.Drawing.Size(47, 16);
			this.shadowTypeTranslate.TabIndex = 1;
			this.shadowTypeTranslate.TabStop = true;
			this.shadowTypeTranslate.Text = "移動";
			this.shadowTypeTranslate.UseVisualStyleBackColor = true;
			this.shadowTypeTranslate.CheckedChanged += new System.EventHandler(this.shadowType_CheckedChanged);
			// 
			// label11
			// 
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(86, 90);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(29, 12);
			label11.TabIndex = 0;
			label11.Text = "角度";
			// 
			// unitShadowOffsetX
			// 
			this.unitShadowOffsetX.AutoSize = true;
			this.unitShadowOffsetX.Location = new System.Drawing.Point(186, 45);
			this.unitShadowOffsetX.Name = "unitShadowOffsetX";
			this.unitShadowOffsetX.Size = new System.Drawing.Size(23, 12);
			this.unitShadowOffsetX.TabIndex = 2;
			this.unitShadowOffsetX.Text = "mm";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.textPage);
			this.tabControl1.Controls.Add(this.fontPage);
			this.tabControl1.Controls.Add(this.fillPage);
			this.tabControl1.Controls.Add(this.strokePage);
			this.tabControl1.Controls.Add(this.shadowPage);
			this.tabControl1.Controls.Add(this.blockPage);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.helpProvider1.SetHelpNavigator(this.tabControl1, System.Windows.Forms.HelpNavigator.Topic);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.tabControl1.SelectedIndex = 0;
			this.helpProvider1.SetShowHelp(this.tabControl1, true);
			this.tabControl1.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.TabIndex = 0;
			this.tabControl1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tabControl1_HelpRequested);
			// 
			// textPage
			// 
			this.textPage.Controls.Add(this.groupBox1);
			this.helpProvider1.SetHelpKeyword(this.textPage, "html/hidd_textText.htm");
			this.helpProvider1.SetHelpNavigator(this.textPage, System.Windows.Forms.HelpNavigator.Topic);
			this.textPage.Location = new System.Drawing.Point(4, 21);
			this.textPage.Name = "textPage";
			this.helpProvider1.SetShowHelp(this.textPage, true);
			this.textPage.Size = new System.Drawing.Size(250, 450);
			this.textPage.TabIndex = 5;
			this.textPage.Text = "テキスト";
			this.textPage.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBox);
			this.groupBox1.Location = new System.Drawing.Point(10, 13);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(230, 157);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "文字";
			// 
			// textBox
			// 
			this.textBox.Location = new System.Drawing.Point(6, 18);
			this.textBox.Multiline = true;
			this.textBox.Name = "textBox";
			this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBox.Size = new System.Drawing.Size(218, 124);
			this.textBox.TabIndex = 0;
			this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// fontPage
			// 
			this.helpProvider1.SetHelpKeyword(this.fontPage, "html/hidd_Font.htm");
			this.helpProvider1.SetHelpNavigator(this.fontPage, System.Windows.Forms.HelpNavigator.Topic);
			this.fontPage.Location = new System.Drawing.Point(4, 21);
			this.fontPage.Name = "fontPage";
			this.helpProvider1.SetShowHelp(this.fontPage, true);
			this.fontPage.Size = new System.Drawing.Size(250, 450);
			this.fontPage.TabIndex = 3;
			this.fontPage.Text = "フォント";
			this.fontPage.UseVisualStyleBackColor = true;
			// 
			// fillPage
			// 
			this.helpProvider1.SetHelpKeyword(this.fillPage, "html/hidd_Fill.htm");
			this.helpProvider1.SetHelpNavigator(this.fillPage, System.Windows.Forms.HelpNavigator.Topic);
			this.fillPage.Location = new System.Drawing.Point(4, 21);
			this.fillPage.Name = "fillPage";
			this.fillPage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.fillPage, true);
			this.fillPage.Size = new System.Drawing.Size(250, 450);
			this.fillPage.TabIndex = 1;
			this.fillPage.Text = "塗りつぶし";
			this.fillPage.UseVisualStyleBackColor = true;
			// 
			// strokePage
			// 
			this.helpProvider1.SetHelpKeyword(this.strokePage, "html/hidd_Stroke.htm");
			this.helpProvider1.SetHelpNavigator(this.strokePage, System.Windows.Forms.HelpNavigator.Topic);
			this.strokePage.Location = new System.Drawing.Point(4, 21);
			this.strokePage.Name = "strokePage";
			this.strokePage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.strokePage, true);
			this.strokePage.Size = new System.Drawing.Size(250, 450);
			this.strokePage.TabIndex = 0;
			this.strokePage.Text = "輪郭";
			this.strokePage.UseVisualStyleBackColor = true;
			// 
			// shadowPage
			// 
			this.shadowPage.Controls.Add(this.brushPanel);
			this.shadowPage.Controls.Add(groupBox8);
			this.helpProvider1.SetHelpKeyword(this.shadowPage, "html/hidd_Shadow.htm");
			this.helpProvider1.SetHelpNavigator(this.shadowPage, System.Windows.Forms.HelpNavigator.Topic);
			this.shadowPage.Location = new System.Drawing.Point(4, 21);
			this.shadowPage.Name = "shadowPage";
			this.shadowPage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.shadowPage, true);
			this.shadowPage.Size = new System.Drawing.Size(250, 450);
			this.shadowPage.TabIndex = 2;
			this.shadowPage.Text = "影";
			this.shadowPage.UseVisualStyleBackColor = true;
			// 
			// brushPanel
			// 
			this.brushPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.brushPanel.Location = new System.Drawing.Point(3, 123);
			this.brushPanel.Name = "brushPanel";
			this.brushPanel.Size = new System.Drawing.Size(246, 327);
			this.brushPanel.TabIndex = 2;
			// 
			// blockPage
			// 
			this.helpProvider1.SetHelpKeyword(this.blockPage, "html/hidd_block.htm");
			this.helpProvider1.SetHelpNavigator(this.blockPage, System.Windows.Forms.HelpNavigator.Topic);
			this.blockPage.Location = new System.Drawing.Point(4, 21);
			this.blockPage.Name = "blockPage";
			this.blockPage.Padding = new System.Windows.Forms.Padding(3);
			this.helpProvider1.SetShowHelp(this.blockPage, true);
			this.blockPage.Size = new System.Drawing.Size(250, 450);
			this.blockPage.TabIndex = 4;
			this.blockPage.Text = "ブロック";
			this.blockPage.UseVisualStyleBackColor = true;
			// 
			// groupBox8
			// 
			groupBox8.Controls.Add(this.shadowOffsetY);
			groupBox8.Controls.Add(this.unitShadowOffsetY);
			groupBox8.Controls.Add(this.shadowTypeSkew);
			groupBox8.Controls.Add(label8);
			groupBox8.Controls.Add(this.shadowTypeNone);
			groupBox8.Controls.Add(this.shadowAngle);
			groupBox8.Controls.Add(this.shadowOffsetX);
			groupBox8.Controls.Add(label12);
			groupBox8.Controls.Add(this.shadowTypeTranslate);
			groupBox8.Controls.Add(label11);
			groupBox8.Controls.Add(this.unitShadowOffsetX);
			groupBox8.Controls.Add(label7);
			groupBox8.Location = new System.Drawing.Point(6, 6);
			groupBox8.Name = "groupBox8";
			groupBox8.Size = new System.Drawing.Size(240, 112);
			groupBox8.TabIndex = 0;
			groupBox8.TabStop = false;
			groupBox8.Text = "種類";
			// 
			// label7
			// 
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(86, 42);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(12, 12);
			label7.TabIndex = 0;
			label7.Text = "X";
			// 
			// TextProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "TextProperty";
			this.Size = new System.Drawing.Size(258, 475);
			((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.textPage.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.shadowPage.ResumeLayout(false);
			groupBox8.ResumeLayout(false);
			groupBox8.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// サポートしているパーツか。
		/// </summary>
		public bool IsSupportedParts(EvvoDex.Core.Parts.PartsBase parts)
		{
			// Returns true for TextBase and any subclass, so a host can check a part before
			// assigning it to Parts, whose setter expects one.
			if( parts == null ) {
				throw new ArgumentNullException();
			}
			return( parts is TextBase );
		}
	}
}
