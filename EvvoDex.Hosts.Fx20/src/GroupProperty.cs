/*
 * Hosts a three-tab editor for a group shape. The constructor places fill, stroke and block panels
 * into the tab pages built by InitializeComponent. Assigning Parts loads the shape's fill, its
 * stroke, and the DeskBounds and PartsSize fields into those panels. Fill edits are written back
 * to the shape through the fill panel's Changed event. Pressing F1 on the tab control opens the
 * help topic for the selected tab.
 */
using System;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Pstyle.Common;
using ConfigSettings = EvvoDex.Pstyle.Common.ConfigSettings;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// composite図形の属性コンポーネントコントロール。
    /// </summary>
	public class GroupProperty : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private TabControl tabControl1;
		private TabPage strokePage;
		private TabPage fillPage;
		private TabPage blockPage;
		
        #region 破棄、デザイナ用メソッド

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.fillPage = new System.Windows.Forms.TabPage();
			this.strokePage = new System.Windows.Forms.TabPage();
			this.blockPage = new System.Windows.Forms.TabPage();
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.fillPage);
			this.tabControl1.Controls.Add(this.strokePage);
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
			// GroupProperty
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Name = "GroupProperty";
			this.Size = new System.Drawing.Size(258, 475);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
		private System.Windows.Forms.HelpProvider helpProvider1;
        /// <summary>
        /// 図形が編集できるコントロールか確認します。
        /// </summary>
        /// <param name="parts">図形</param>
        /// <returns>可能ならtrue</returns>
        public bool IsSupportedParts(PartsBase parts)
        {
            // A null shape throws instead of returning false, so assigning null to Parts also
            // throws.
            if (parts == null)
                throw new ArgumentNullException();
            return parts is GroupBase;
        }
        /// <summary>
        /// 図形。
        /// </summary>
        GroupBase _parts;
        /// <summary>
        /// 図形。
        /// </summary>
        public PartsBase Parts
        {
            set
            {
                // A shape that is not a GroupBase is silently ignored, and the previous shape and
                // panel contents stay in place.
                if (IsSupportedParts(value))
                {
                    _parts = value as GroupBase;
                    InitializeProperty();
                }
            }
            get
            {
                return _parts;
            }
        }
        /// <summary>
        /// 輪郭設定用パネル。
        /// </summary>
		StrokePanel _strokePanel;
        /// <summary>
        /// 塗りつぶし設定用パネル。
        /// </summary>
        FillPanel _fillPanel;
        /// <summary>
        /// ブロック設定用パネル。
        /// </summary>
		BlockPanel _blockPanel;
        /// <summary>
        /// 属性更新対象デスク矩形。
        /// </summary>
        public RectD DeskBounds = new RectD(0, 0, 100.0, 100.0);
        /// <summary>
        /// 属性更新対象デスクサイズ。
        /// </summary>
        public SizeD PartsSize = new SizeD(ConfigSettings.Parts.MaximumWidth,
        ConfigSettings.Parts.MaximumHeight);
        public GroupProperty()
		{
            // This must run before the panels are built, because they are added to the tab pages
            // it creates.
            InitializeComponent();

            // 追加設定
            System.Drawing.Color[] colorArray = EditControl.GetPaletteInfo();
			
            // 塗りつぶし
            _fillPanel = new FillPanel(colorArray);
            // Only the fill panel's Changed event is handled in this class; the stroke and block
            // panels are initialized from the shape, but no change event from them is handled
            // here.
            _fillPanel.Changed += new EventHandler(_fillPanel_Changed);
            fillPage.Controls.Add(_fillPanel);
            _fillPanel.Dock = DockStyle.Fill;
            _fillPanel.BackColor = System.Drawing.Color.Transparent;
            
            // 線種
            _strokePanel = new StrokePanel(colorArray);
            strokePage.Controls.Add(_strokePanel);
            _strokePanel.Dock = DockStyle.Fill;
            _strokePanel.BackColor = System.Drawing.Color.Transparent;

			// ブロック
            _blockPanel = new BlockPanel();
            blockPage.Controls.Add(_blockPanel);
            _blockPanel.Dock = DockStyle.Fill;
            _blockPanel.BackColor = System.Drawing.Color.Transparent;
        }
        /// <summary>
        /// 属性を設定。
        /// </summary>
        public void InitializeProperty()
        {
            // Until a supported shape has been assigned, this does nothing.
            if (_parts != null)
            {
				_fillPanel.Initialize(_parts.Fill);
				_strokePanel.Initialize(_parts.Stroke, true);
				// DeskBounds and PartsSize are read here, so a caller changing them must set them
				// before assigning Parts or must call this method again. By default they are a 100
				// x 100 rectangle at the origin and the configured maximum part size.
				_blockPanel.Initialize(_parts, DeskBounds, PartsSize);
            }
        }

        public void UpdatePaletteInfo(System.Drawing.Color[] colorArray)
        {
			// The block panel takes no palette, so only the fill and stroke panels are refreshed.
			_fillPanel.UpdatePaletteInfo(colorArray);
			_strokePanel.UpdatePaletteInfo(colorArray);
        }

        /// <summary>
		/// 塗りつぶし設定用パネルのフィルパネル変更イベントハンドラ。
        /// fillPanelの変更を図形に反映。
		/// </summary>
		void _fillPanel_Changed(object sender, EventArgs e)
		{
			_parts.Fill = _fillPanel.Fill;
		}

		private void tabControl1_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			string strKeyword = string.Empty;
			// The cases follow the order in which the pages were added to tabControl1: fill,
			// stroke, block. Reordering the pages means changing this switch too, and any other
			// index leaves the keyword empty.
			switch(tabControl1.SelectedIndex)
			{
				case 0:
					strKeyword = "html/hidd_Fill.htm";
					break;
				case 1:
					strKeyword = "html/hidd_Stroke.htm";
					break;
				case 2:
					strKeyword = "html/hidd_block.htm";
					break;
			}
			Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, strKeyword);
		}

	}
}
