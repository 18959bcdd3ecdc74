/*
 * Provides a tabbed WinForms editor for a TypeAlign part, with six pages for text, font, fill,
 * outline, shadow and block. A host assigns Parts or calls UpdateProperty, which stores the part
 * and runs InitializeProperty to load its values into each sub-panel and into the shadow controls.
 * After that, the Changed events of the text, font, fill and shadow fill panels, along with the
 * shadow radio buttons and spinners, write edits directly into that same part object. The
 * _initializing flag is state shared between the loader and the shadow handlers, so that loading
 * values writes nothing back. The text panel's Insert copies text and effect into the part and
 * re-raises Insert. F1 on the tabs opens a help topic chosen by the selected tab index.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Core.Parts.Text;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Pstyle.Parts.Text;
using EvvoDex.Pstyle.Parts;
using EvvoDex.Pstyle.Common;
using Color = System.Drawing.Color;

namespace EvvoDex.Hosts.Fx20
{
	public class TypeAlignProperty : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// True only while InitializeProperty runs; shadowType_CheckedChanged and
        /// shadowOffset_ValueChanged test it before touching the part.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Null until Parts or UpdateProperty assigns a part. The change handlers dereference it
        /// without a check, so they depend on a part being set before any panel raises an event.
        /// </summary>
        private TypeAlign _parts;
        private TypeAlignPanel _typeAlignPanel;
        private FontPanel2 _fontPanel;
        private StrokePanel _strokePanel;
        private FillPanel _fillPanel;
        /// <summary>
        /// A second FillPanel instance; it edits Shadow.Fill, while _fillPanel edits Font.Fill.
        /// </summary>
        private FillPanel _shadowFillPanel;
        private BlockPanel _blockPanel;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage typalPage;
        private System.Windows.Forms.TabPage fontPage;
        private System.Windows.Forms.TabPage fillPage;
        private System.Windows.Forms.TabPage strokePage;
        private System.Windows.Forms.TabPage shadowPage;
        private System.Windows.Forms.TabPage blockPage;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton shadowTypeNone;
        private System.Windows.Forms.RadioButton shadowTypeTranslate;
        private System.Windows.Forms.RadioButton shadowTypeSkew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown shadowOffsetX;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown shadowOffsetY;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown shadowAngle;
        private System.Windows.Forms.Panel brushPanel;
        private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Throws ArgumentNullException for null, so assigning null to Parts throws.
        /// </summary>
        public bool IsSupportedParts(PartsBase parts)
        {
            if (parts == null)
                throw new ArgumentNullException();
            // The test uses "is", so subclasses of TypeAlign are accepted as well.
            return parts is TypeAlign;
        }
        public PartsBase Parts
        {
            get
            {
                return _parts;
            }
            set
            {
                // A part that is not a TypeAlign is ignored and the previous part stays in place.
                if (this.IsSupportedParts(value))
                {
                    // The cast cannot produce null here because IsSupportedParts has just
                    // confirmed the type.
                    _parts = value as TypeAlign;
                    this.InitializeProperty();
                }
            }
        }
        /// <summary>
        /// DeskBounds and PartsSize are only read in InitializeProperty; set them before assigning
        /// Parts, or call InitializeProperty again afterwards.
        /// </summary>
        public RectD DeskBounds = new RectD(0.0, 0.0, 100.0, 100.0);
        /// <summary>
        /// Defaults to the configured maximum part width and height. InitializeProperty passes it
        /// unchanged to the block panel.
        /// </summary>
        public SizeD PartsSize =
            new SizeD(EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumWidth, EvvoDex.Pstyle.Common.ConfigSettings.Parts.MaximumHeight);
		/// <summary>
		/// Each sub-panel is created in code after InitializeComponent, docked to fill its page and
		/// given a transparent background.
		/// </summary>
		public TypeAlignProperty()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            // The palette is read once and shared by the fill, outline and shadow fill panels.
            Color[] colorArray = EditControl.GetPaletteInfo();

            _typeAlignPanel = new TypeAlignPanel();
            _typeAlignPanel.Insert += new System.EventHandler(_typeAlignPanel_Insert);
            _typeAlignPanel.Changed += new System.EventHandler(_typeAlignPanel_Changed);
            this.typalPage.Controls.Add(_typeAlignPanel);
            _typeAlignPanel.Dock = DockStyle.Fill;
            _typeAlignPanel.BackColor = Color.Transparent;

            _fontPanel = new FontPanel2();
            _fontPanel.Changed += new System.EventHandler(_fontPanel_Changed);
            this.fontPage.Controls.Add(_fontPanel);
            _fontPanel.Dock = DockStyle.Fill;
            _fontPanel.BackColor = Color.Transparent;

            _fillPanel = new FillPanel(colorArray);
            _fillPanel.Changed += new System.EventHandler(_fillPanel_Changed);
            this.fillPage.Controls.Add(_fillPanel);
            _fillPanel.Dock = DockStyle.Fill;
            _fillPanel.BackColor = Color.Transparent;

            _strokePanel = new StrokePanel(colorArray);
            this.strokePage.Controls.Add(_strokePanel);
            _strokePanel.Dock = DockStyle.Fill;
            _strokePanel.BackColor = Color.Transparent;

            // The shadow fill panel sits inside brushPanel on the shadow page, below the type
            // group.
            _shadowFillPanel = new FillPanel(colorArray);
            _shadowFillPanel.Changed += new System.EventHandler(_shadowFillPanel_Changed);
            brushPanel.Controls.Add(_shadowFillPanel);
            _shadowFillPanel.Dock = DockStyle.Fill;
            _shadowFillPanel.BackColor = Color.Transparent;

            // The block panel takes no palette. It receives the part, DeskBounds and PartsSize in
            // InitializeProperty.
            _blockPanel = new BlockPanel();
            blockPage.Controls.Add(_blockPanel);
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = Color.Transparent;
		}

        #region プロパティー情報を初期化する

        /// <summary>
        /// プロパティー情報を初期化する
        /// </summary>
        public void InitializeProperty()
        {
            // While this is set, the shadow control handlers skip writing back to the part, so
            // loading values into the controls does not change the part.
            _initializing = true;
            // With no part assigned, the controls keep whatever they showed before, and only the
            // flag is cleared.
            if (_parts != null)
            {
                _typeAlignPanel.Initialize(_parts);

                // The font panel is given the part's Frame together with its Font.
                _fontPanel.Initialize(_parts.Frame, _parts.Font);

                _fillPanel.Initialize(_parts.Font.Fill);

                _strokePanel.Initialize(_parts.Font.Stroke, true);

                this.InitializeShadowPage();

                _blockPanel.Initialize(_parts, DeskBounds, PartsSize);

                // For an empty part the first tab, the text page, is selected.
                if (_parts.Empty)
                    tabControl1.SelectTab(0);
            }
            _initializing = false;
        }
        /// <summary>
        /// Unlike the Parts setter, this takes a TypeAlign directly and runs no type check.
        /// </summary>
        public void UpdateProperty(TypeAlign parts)
        {
            // Null is ignored and the current part is kept.
            if (parts != null)
            {
                _parts = parts;
                this.InitializeProperty();
            }
        }
        /// <summary>
        /// ペレット情報更新
        /// </summary>
        /// <param name="colorArray"></param>
        public void UpdatePaletteInfo(Color[] colorArray)
        {
            // Only the panels built with the palette need it refreshed.
            _fillPanel.UpdatePaletteInfo(colorArray);
            _strokePanel.UpdatePaletteInfo(colorArray);
            _shadowFillPanel.UpdatePaletteInfo(colorArray);
        }
        #endregion // プロパティー情報を初期化する

        public void SetCaret()
        {
            // The text page is selected first so the caret goes into a visible panel.
            tabControl1.SelectTab(typalPage);
            _typeAlignPanel.SetCaret();
        }

        #region 曲線文字

        /// <summary>
        /// Text and effect are copied into the part before Insert is raised, so handlers see the
        /// current values.
        /// </summary>
        private void _typeAlignPanel_Insert(object sender, System.EventArgs e)
        {
            _parts.Text = _typeAlignPanel.TypalText;
            _parts.Effect = _typeAlignPanel.Effect;
            this.OnInsert();
        }
        /// <summary>
        /// Performs the same copy as the insert handler but raises nothing, so the part follows
        /// every edit made in the text panel.
        /// </summary>
        private void _typeAlignPanel_Changed(object sender, System.EventArgs e)
        {
            _parts.Text = _typeAlignPanel.TypalText;
            _parts.Effect = _typeAlignPanel.Effect;
        }
        /// <summary>
        /// Marks the backing delegate as not serialized, which keeps subscribers out of any
        /// serialization of this control.
        /// </summary>
        [NonSerialized]
        private EventHandler InsertEventHandler;
        /// <summary>
        /// The accessors combine and remove handlers on the backing field that OnInsert reads.
        /// </summary>
        public event System.EventHandler Insert
        {
            add { InsertEventHandler = (EventHandler) Delegate.Combine(InsertEventHandler, value); }
            remove { InsertEventHandler = (EventHandler) Delegate.Remove(InsertEventHandler, value); }
        }

        /// <summary>
        /// The sender passed to handlers is the edited part, not this control.
        /// </summary>
        protected void OnInsert()
        {
            // With no subscribers the delegate is null, so the check avoids a
            // NullReferenceException.
            if ( InsertEventHandler != null ) {
                InsertEventHandler( _parts, EventArgs.Empty );
            }
        }
        #endregion // 曲線文字

        #region フォント

        private void _fontPanel_Changed(object sender, System.EventArgs e)
        {
            // Replaces the whole Font object on the part. Later writes from the fill page then go
            // to the new font's Fill.
            _parts.Font = _fontPanel.TypeAlignFont;
        }

        #endregion // フォント

        #region 塗りつぶし

        private void _fillPanel_Changed(object sender, System.EventArgs e)
        {
            // Replaces only the Fill inside the current font, leaving the font object itself
            // unchanged.
            _parts.Font.Fill = _fillPanel.Fill;
        }

        #endregion // 塗りつぶし

        #region 影
        private void InitializeShadowPage()
        {
            TextShadow shadow = _parts.Shadow;

            // Each assignment can fire shadowType_CheckedChanged. Because _initializing is set at
            // this point, that handler only updates the Enabled states.
            shadowTypeNone.Checked = (shadow.Type == TextShadowType.None);
            shadowTypeTranslate.Checked = (shadow.Type == TextShadowType.Translate);
            shadowTypeSkew.Checked = (shadow.Type == TextShadowType.Skew);

            // The position is read in millimetres, matching the "mm" labels and the unit that
            // shadowOffset_ValueChanged writes back.
            PointD position = shadow.GetShadowPosition(UnitType.Millimeter);
            // Minimum and Maximum are set before Value because NumericUpDown throws
            // ArgumentOutOfRangeException for a value outside its range; the stored offset and
            // angle must lie within the configured limits.
            shadowOffsetX.Minimum = Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MinimumOffset);
            shadowOffsetX.Maximum = Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MaximumOffset);
            // The designer's range of -50 to 50 is replaced by the configured limits just above,
            // so those limits govern what Value accepts.
            shadowOffsetX.Value = Convert.ToDecimal(position.X);

            shadowOffsetY.Minimum = Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MinimumOffset);
            shadowOffsetY.Maximum = Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MaximumOffset);
            shadowOffsetY.Value = Convert.ToDecimal(position.Y);

            shadowAngle.Minimum = Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MinimumSkewAngle);
            shadowAngle.Maximum = Convert.ToDecimal(EvvoDex.Core.Common.ConfigSettings.TextShadow.MaximumSkewAngle);
            shadowAngle.Value = Convert.ToDecimal(shadow.SkewAngle);

            NumericUpDownEx.UpdateEditText(shadowOffsetX, 1);
            NumericUpDownEx.UpdateEditText(shadowOffsetY, 1);
            NumericUpDownEx.UpdateEditText(shadowAngle, 1);

            // Loads the shadow's own fill, which is separate from the text fill shown on the fill
            // page.
            _shadowFillPanel.Initialize(shadow.Fill);
        }

        private void shadowType_CheckedChanged(object sender, System.EventArgs e)
        {
            // Offsets apply only to a translated shadow, the angle only to a skewed one, and the
            // fill to any type except None.
            shadowOffsetX.Enabled = shadowTypeTranslate.Checked;
            shadowOffsetY.Enabled = shadowTypeTranslate.Checked;
            shadowAngle.Enabled = shadowTypeSkew.Checked;
            _shadowFillPanel.Enabled = !shadowTypeNone.Checked;

            // The Enabled states above are still updated during initialization, so they follow the
            // shadow type loaded from the part.
            if (_initializing)
                return;

            // Reached only for user clicks, after initialization has finished.
            TextShadow shadow = _parts.Shadow;
            // CheckedChanged fires both on the button being cleared and on the one being checked;
            // only the newly checked button sets the type.
            if (sender == shadowTypeNone && shadowTypeNone.Checked)
                shadow.Type = TextShadowType.None;
            else if (sender == shadowTypeTranslate && shadowTypeTranslate.Checked)
                shadow.Type = TextShadowType.Translate;
            if (sender == shadowTypeSkew && shadowTypeSkew.Checked)
                shadow.Type = TextShadowType.Skew;
        }

        /// <summary>
        /// All three spinners share this handler, and the sender decides what gets written.
        /// </summary>
        private void shadowOffset_ValueChanged(object sender, System.EventArgs e)
        {
            if (_initializing)
                return;

            // For example, with X showing 2.5 and Y changed to -1.0, the call is
            // SetShadowPosition(Millimeter, (2.5, -1.0)). Changing Y alone therefore rewrites X
            // with its current value.
            TextShadow shadow = _parts.Shadow;
            // X and Y are always written together from both spinners, in millimetres, because the
            // position is set as one point.
            if (sender == shadowOffsetX || sender == shadowOffsetY)
                shadow.SetShadowPosition(
                    UnitType.Millimeter,
                    new PointD(Convert.ToDouble(shadowOffsetX.Value), Convert.ToDouble(shadowOffsetY.Value)));
            else if (sender == shadowAngle)
                shadow.SkewAngle = Convert.ToDouble(shadowAngle.Value);
        }

        /// <summary>
        /// The panel is disabled while the shadow type is None, so this handler is normally reached
        /// only for Translate or Skew.
        /// </summary>
        private void _shadowFillPanel_Changed(object sender, System.EventArgs e)
        {
            _parts.Shadow.Fill = _shadowFillPanel.Fill;
        }

        #endregion

        #region タブページのヘルプ切り替え

        private void tabControl1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Starts empty, so an index outside 0 to 5 still calls ShowHelp, but with an empty
            // topic.
            string topic = string.Empty;

            // The indexes follow the order the pages are added to tabControl1; reordering the tabs
            // means updating these cases. Any other index leaves the topic empty.
            switch (tabControl1.SelectedIndex)
            {
            // Case 0 is typalPage, the first page added in InitializeComponent, and uses the same
            // key that helpProvider1 assigns to that page.
            case 0:
                topic = @"html/hidd_TypeAlign.htm";
                break;
            case 1:
                topic = @"html/hidd_Font2.htm";
                break;
            case 2:
                topic = @"html/hidd_Fill.htm";
                break;
            case 3:
                topic = @"html/hidd_Stroke.htm";
                break;
            case 4:
                topic = @"html/hidd_Shadow.htm";
                break;
            // Case 5 is blockPage, the last of the six pages.
            case 5:
                topic = @"html/hidd_block.htm";
                break;
            }
            // Uses the same help file name that InitializeComponent sets as helpProvider1's
            // HelpNamespace.
            Help.ShowHelp(this, @"Wideprnp.chm", HelpNavigator.Topic, topic);
        }

        #endregion // タブページのヘルプ切り替え

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is disposed only when disposing is true, meaning it was reached from
			// Dispose() rather than from a finalizer. base.Dispose disposes the child controls.
			if( disposing )
			{
				// InitializeComponent never assigns components, so it can still be null at this
				// point.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.typalPage = new System.Windows.Forms.TabPage();
            this.fontPage = new System.Windows.Forms.TabPage();
            this.fillPage = new System.Windows.Forms.TabPage();
            this.strokePage = new System.Windows.Forms.TabPage();
            this.shadowPage = new System.Windows.Forms.TabPage();
            this.brushPanel = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.shadowAngle = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.shadowOffsetY = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.shadowOffsetX = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.shadowTypeSkew = new System.Windows.Forms.RadioButton();
            this.shadowTypeTranslate = new System.Windows.Forms.RadioButton();
            this.shadowTypeNone = new System.Windows.Forms.RadioButton();
            this.blockPage = new System.Windows.Forms.TabPage();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.shadowPage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).BeginInit();
            this.SuspendLayout();
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(188, 91);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(17, 12);
            label6.TabIndex = 11;
            label6.Text = "度";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.typalPage);
            this.tabControl1.Controls.Add(this.fontPage);
            this.tabControl1.Controls.Add(this.fillPage);
            this.tabControl1.Controls.Add(this.strokePage);
            this.tabControl1.Controls.Add(this.shadowPage);
            this.tabControl1.Controls.Add(this.blockPage);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.helpProvider1.SetHelpKeyword(this.tabControl1, "html/hidd_TypeAlign.htm");
            this.helpProvider1.SetHelpNavigator(this.tabControl1, System.Windows.Forms.HelpNavigator.Topic);
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.helpProvider1.SetShowHelp(this.tabControl1, true);
            this.tabControl1.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.HelpRequested += new System.Windows.Forms.HelpEventHandler(tabControl1_HelpRequested);
            // 
            // typalPage
            // 
            this.helpProvider1.SetHelpKeyword(this.typalPage, "html/hidd_TypeAlign.htm");
            this.helpProvider1.SetHelpNavigator(this.typalPage, System.Windows.Forms.HelpNavigator.Topic);
            this.helpProvider1.SetHelpString(this.typalPage, "");
            this.typalPage.Location = new System.Drawing.Point(4, 21);
            this.typalPage.Name = "typalPage";
            this.typalPage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.typalPage, true);
            this.typalPage.Size = new System.Drawing.Size(250, 450);
            this.typalPage.TabIndex = 0;
            this.typalPage.Text = "曲線文字";
            this.typalPage.UseVisualStyleBackColor = true;
            // 
            // fontPage
            // 
            this.helpProvider1.SetHelpKeyword(this.fontPage, "html/hidd_Font2.htm");
            this.helpProvider1.SetHelpNavigator(this.fontPage, System.Windows.Forms.HelpNavigator.Topic);
            this.fontPage.Location = new System.Drawing.Point(4, 21);
            this.fontPage.Name = "fontPage";
            this.fontPage.Padding = new System.Windows.Forms.Padding(3);
            this.helpProvider1.SetShowHelp(this.fontPage, true);
            this.fontPage.Size = new System.Drawing.Size(250, 450);
            this.fontPage.TabIndex = 1;
            this.fontPage.Text = "フォント";
            this.fontPage.UseVisualStyleBackColor = true;
            // 
            // fillPage
            // 
            this.helpProvider1.SetHelpKeyword(this.fillPage, "html/hidd_Fill.htm");
            this.helpProvider1.SetHelpNavigator(this.fillPage, System.Windows.Forms.HelpNavigator.Topic);
            this.fillPage.Location = new System.Drawing.Point(4, 21);
            this.fillPage.Name = "fillPage";
            this.helpProvider1.SetShowHelp(this.fillPage, true);
            this.fillPage.Size = new System.Drawing.Size(250, 450);
            this.fillPage.TabIndex = 2;
            this.fillPage.Text = "塗りつぶし";
            this.fillPage.UseVisualStyleBackColor = true;
            // 
            // strokePage
            // 
            this.helpProvider1.SetHelpKeyword(this.strokePage, "html/hidd_Stroke.htm");
            this.helpProvider1.SetHelpNavigator(this.strokePage, System.Windows.Forms.HelpNavigator.Topic);
            this.strokePage.Location = new System.Drawing.Point(4, 21);
            this.strokePage.Name = "strokePage";
            this.helpProvider1.SetShowHelp(this.strokePage, true);
            this.strokePage.Size = new System.Drawing.Size(250, 450);
            this.strokePage.TabIndex = 3;
            this.strokePage.Text = "輪郭";
            this.strokePage.UseVisualStyleBackColor = true;
            // 
            // shadowPage
            // 
            this.shadowPage.Controls.Add(this.brushPanel);
            this.shadowPage.Controls.Add(this.groupBox1);
            this.helpProvider1.SetHelpKeyword(this.shadowPage, "html/hidd_Shadow.htm");
            this.helpProvider1.SetHelpNavigator(this.shadowPage, System.Windows.Forms.HelpNavigator.Topic);
            this.shadowPage.Location = new System.Drawing.Point(4, 21);
            this.shadowPage.Name = "shadowPage";
            this.helpProvider1.SetShowHelp(this.shadowPage, true);
            this.shadowPage.Size = new System.Drawing.Size(250, 450);
            this.shadowPage.TabIndex = 4;
            this.shadowPage.Text = "影";
            this.shadowPage.UseVisualStyleBackColor = true;
            // 
            // brushPanel
            // 
            this.brushPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.helpProvider1.SetHelpKeyword(this.brushPanel, "html/hidd_Fill.htm");
            this.helpProvider1.SetHelpNavigator(this.brushPanel, System.Windows.Forms.HelpNavigator.Topic);
            this.brushPanel.Location = new System.Drawing.Point(3, 123);
            this.brushPanel.Name = "brushPanel";
            this.helpProvider1.SetShowHelp(this.brushPanel, true);
            this.brushPanel.Size = new System.Drawing.Size(246, 327);
            this.brushPanel.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(label6);
            this.groupBox1.Controls.Add(this.shadowAngle);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.shadowOffsetY);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.shadowOffsetX);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.shadowTypeSkew);
            this.groupBox1.Controls.Add(this.shadowTypeTranslate);
            this.groupBox1.Controls.Add(this.shadowTypeNone);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 112);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "種類";
            // 
            // shadowAngle
            // 
            this.shadowAngle.DecimalPlaces = 1;
            this.shadowAngle.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowAngle.Location = new System.Drawing.Point(120, 88);
            this.shadowAngle.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.shadowAngle.Name = "shadowAngle";
            this.shadowAngle.Size = new System.Drawing.Size(60, 19);
            this.shadowAngle.TabIndex = 10;
            this.shadowAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowAngle.Value = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.shadowAngle.ValueChanged += new System.EventHandler(shadowOffset_ValueChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(86, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "角度";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(186, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "mm";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(186, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "mm";
            // 
            // shadowOffsetY
            // 
            this.shadowOffsetY.DecimalPlaces = 1;
            this.shadowOffsetY.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowOffsetY.Location = new System.Drawing.Point(120, 64);
            this.shadowOffsetY.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shadowOffsetY.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shadowOffsetY.Name = "shadowOffsetY";
            this.shadowOffsetY.Size = new System.Drawing.Size(58, 19);
            this.shadowOffsetY.TabIndex = 6;
            this.shadowOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowOffsetY.ValueChanged += new System.EventHandler(shadowOffset_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(86, 66);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(12, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "Y";
            // 
            // shadowOffsetX
            // 
            this.shadowOffsetX.DecimalPlaces = 1;
            this.shadowOffsetX.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.shadowOffsetX.Location = new System.Drawing.Point(120, 40);
            this.shadowOffsetX.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.shadowOffsetX.Minimum = new decimal(new int[] {
            50,
            0,
            0,
            -2147483648});
            this.shadowOffsetX.Name = "shadowOffsetX";
            this.shadowOffsetX.Size = new System.Drawing.Size(60, 19);
            this.shadowOffsetX.TabIndex = 4;
            this.shadowOffsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.shadowOffsetX.ValueChanged += new System.EventHandler(shadowOffset_ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(86, 42);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "X";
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
            this.shadowTypeSkew.CheckedChanged += new System.EventHandler(shadowType_CheckedChanged);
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
            this.shadowTypeTranslate.CheckedChanged += new System.EventHandler(shadowType_CheckedChanged);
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
            this.shadowTypeNone.CheckedChanged += new System.EventHandler(shadowType_CheckedChanged);
            // 
            // blockPage
            // 
            this.helpProvider1.SetHelpKeyword(this.blockPage, "html/hidd_block.htm");
            this.helpProvider1.SetHelpNavigator(this.blockPage, System.Windows.Forms.HelpNavigator.Topic);
            this.blockPage.Location = new System.Drawing.Point(4, 21);
            this.blockPage.Name = "blockPage";
            this.helpProvider1.SetShowHelp(this.blockPage, true);
            this.blockPage.Size = new System.Drawing.Size(250, 450);
            this.blockPage.TabIndex = 5;
            this.blockPage.Text = "ブロック";
            this.blockPage.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "Wideprnp.chm";
            // 
            // TypeAlignProperty
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl1);
            this.helpProvider1.SetHelpKeyword(this, "html/hidd_TypeAlign.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Name = "TypeAlignProperty";
            this.helpProvider1.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(258, 475);
            this.tabControl1.ResumeLayout(false);
            this.shadowPage.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.shadowAngle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shadowOffsetX)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
