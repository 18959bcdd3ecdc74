/*
 * Lets the user choose how something is filled (transparent, solid, hatch, image or gradient) and
 * edit the chosen brush through a matching sub-panel. Initialize loads an existing brush, checks
 * the radio button for its type and hands each per-type brush to its sub-panel. While it runs,
 * _initializing keeps the change handling from firing. Checking a type radio button later does
 * three things: it swaps the sub-panel shown in brushPanel, replaces Fill with a clone of the
 * remembered brush for that type, and raises Changed. The palette from the constructor, and later
 * from UpdatePaletteInfo, reaches the solid, hatch and gradient sub-panels but not the image one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

using EvvoDex.Core.Common;
using Color = System.Drawing.Color;

namespace EvvoDex.Hosts.Fx20
{
    // ****************************************
    //									塗り
    // ****************************************
    public class FillPanel : UserControl
    {
        // ============================================================
        //								割り当て
        // ============================================================
        private EvvoDex.Core.Common.SolidBrush		_transparentBrush	= EvvoDex.Core.Common.Brushes.Transparent as EvvoDex.Core.Common.SolidBrush;
        /// <summary>
        /// These per-type brushes are the templates that a type switch clones. The solid one starts
        /// as the shared black brush and the others as new instances, so the user gets these
        /// defaults until Initialize supplies a brush of that type.
        /// </summary>
        private EvvoDex.Core.Common.SolidBrush		_solidBrush			= EvvoDex.Core.Common.Brushes.Black as EvvoDex.Core.Common.SolidBrush;
        private EvvoDex.Core.Common.HatchBrush		_hatchBrush			= new EvvoDex.Core.Common.HatchBrush();
        private EvvoDex.Core.Common.ImageBrush		_imageBrush			= new EvvoDex.Core.Common.ImageBrush();
        private EvvoDex.Core.Common.GradientBrush	_gradientBrush		= new EvvoDex.Core.Common.GradientBrush();

        /// <summary>
        /// True only for the body of Initialize. During that time type_CheckedChanged still swaps
        /// the visible sub-panel but leaves _fill alone and raises no Changed.
        /// </summary>
        private bool				_initializing;
        /// <summary>
        /// Null until Initialize runs. After a type switch it holds a clone, never the per-type
        /// template itself.
        /// </summary>
        private EvvoDex.Core.Common.Brush				_fill;
        /// <summary>
        /// The sub-panels are created once in the constructor and reused. Only the one added by
        /// brushPanel_Changed is a child of brushPanel.
        /// </summary>
        private SolidBrushPanel		_solidBrushPanel;
        private HatchBrushPanel		_hatchBrushPanel;
        private ImageBrushPanel		_imageBrushPanel;
        private GradientBrushPanel	_gradientBrushPanel;
        // ============================================================
        //								プロパティ
        // ============================================================
        public EvvoDex.Core.Common.Brush Fill
        {
            // Returns the object itself, not a copy. After Initialize it is the caller's own
            // brush; after a type switch it is the clone handed to the sub-panel.
            get { return _fill; }
        }
        // ============================================================
        //								生成関連
        // ============================================================
        //	-------------------------------
        //			ＦｉｌｌＰａｎｅｌ
        //	-------------------------------
        public FillPanel(Color[] colors)
        {
            // The designer controls must exist first. The sub-panels are only built here and are
            // not shown until a type radio button becomes checked.
            InitializeComponent();

            // The solid, hatch and gradient panels receive the palette colors; the image panel
            // takes none, matching UpdatePaletteInfo.
            _solidBrushPanel	= new SolidBrushPanel		(colors);
            _hatchBrushPanel	= new HatchBrushPanel		(colors);
            _imageBrushPanel	= new ImageBrushPanel		();
            _gradientBrushPanel	= new GradientBrushPanel	(colors);
        }
        // ============================================================
        //							パブリック関数
        // ============================================================
        public void Initialize(EvvoDex.Core.Common.Brush fill)
        {
            // This must be set before any radio button is checked, because checking one raises
            // CheckedChanged synchronously.
            _initializing			= true;
            _fill					= fill;
            // Example: a Hatch fill replaces _hatchBrush with that very object and checks
            // typeHatch, while the other templates keep their earlier values. Any type other than
            // the four named ones is treated as transparent and cast to SolidBrush.
            switch(fill.Type)
            {
                case EvvoDex.Core.Common.BrushType.Solid:		_solidBrush		= fill as EvvoDex.Core.Common.SolidBrush;		typeSolid.Checked		= true;		break;
                case EvvoDex.Core.Common.BrushType.Hatch:		_hatchBrush		= fill as EvvoDex.Core.Common.HatchBrush;		typeHatch.Checked		= true;		break;
                case EvvoDex.Core.Common.BrushType.Image:		_imageBrush		= fill as EvvoDex.Core.Common.ImageBrush;		typeImage.Checked		= true;		break;
                case EvvoDex.Core.Common.BrushType.Gradient:	_gradientBrush	= fill as EvvoDex.Core.Common.GradientBrush;	typeGradient.Checked	= true;		break;
                default:											_transparentBrush = fill as EvvoDex.Core.Common.SolidBrush; typeNone.Checked = true; break;
            }
            // All four sub-panels are refreshed, not only the visible one, so each matches its
            // template before any later switch.
            _solidBrushPanel	.Initialize(_solidBrush);
            _hatchBrushPanel	.Initialize(_hatchBrush);
            _imageBrushPanel	.Initialize(_imageBrush);
            _gradientBrushPanel	.Initialize(_gradientBrush);
            _initializing			= false;
        }
        // --------------------------------
        //		パレット情報更新
        // --------------------------------
        public void UpdatePaletteInfo(Color[] colorArray)
        {
            // The image sub-panel takes no palette, so it is skipped here as in the constructor.
            _solidBrushPanel	.UpdatePaletteInfo(colorArray);
            _hatchBrushPanel	.UpdatePaletteInfo(colorArray);
            _gradientBrushPanel	.UpdatePaletteInfo(colorArray);
        }
        // ============================================================
        //									イベント
        // ============================================================
        //	-------------------------------
        //				Changed
        // -------------------------------
        public event EventHandler Changed;
        protected void OnChanged()
        {
            // Raises Changed with this control as sender, and only when something has subscribed.
            if(this.Changed != null)		this.Changed(this,EventArgs.Empty);
        }
        // ============================================================
        //							イベントハンドラ
        // ============================================================
        //	-------------------------------
        //			ｔｙｐｅ＿CheckedChanged
        // -------------------------------
        private void type_CheckedChanged(object sender, System.EventArgs e)
        {
            // This runs before the _initializing guard, so the sub-panel for the checked type is
            // shown even while Initialize is setting the radio buttons.
            brushPanel_Changed(sender);
            
            // ----------------------
            //		初期化中
            // ----------------------
            if(_initializing)						return;

            // An exception in any branch below ends in the warning dialog instead of propagating.
            // If the step that threw comes before OnChanged, Changed is not raised.
            try
            {
                // ----------------------
                //		透明
                // ----------------------
                if(sender == typeNone && typeNone.Checked)
                {
                    // Transparent has no sub-panel. Cloning means later changes to Fill leave the
                    // template untouched.
                    _fill = _transparentBrush.Clone();
                    OnChanged();
                }
                    // ----------------------
                    //		ソリッド
                    // ----------------------
                else if(sender == typeSolid && typeSolid.Checked)
                {
                    // Switching away and back discards edits. The clone comes from _solidBrush,
                    // which only Initialize replaces, not from the brush the user edited.
                    _fill = _solidBrush.Clone();
                    // The sub-panel edits the brush in place, so it is pointed at the copy the part now holds.
                    _solidBrushPanel.Initialize((EvvoDex.Core.Common.SolidBrush)_fill);
                    OnChanged();
                }
                    // ----------------------
                    //		ハッチ
                    // ----------------------
                else if(sender == typeHatch && typeHatch.Checked)
                {
                    _fill = _hatchBrush.Clone();
                    _hatchBrushPanel.Initialize((EvvoDex.Core.Common.HatchBrush)_fill);
                    OnChanged();
                }
                    // ----------------------
                    //		イメージ
                    // ----------------------
                else if(sender == typeImage && typeImage.Checked)
                {
                    EvvoDex.Core.Common.ImageBrush imageBrush = null;
                    try
                    {
                        // If cloning the remembered image brush throws, a new ImageBrush is used
                        // instead. When Transparent.png exists in the application's startup
                        // folder, that file becomes its source.
                        imageBrush = (EvvoDex.Core.Common.ImageBrush)_imageBrush.Clone();
                    }
                    catch
                    {
                        imageBrush = new EvvoDex.Core.Common.ImageBrush();

                        // ---------------------------------------------------------
                        //	ファイル名
                        // ---------------------------------------------------------
                        string fileName = System.Windows.Forms.Application.StartupPath;
                        // Example: a startup folder X gives X, then the platform's directory
                        // separator, then Transparent.png.
                        fileName += Path.DirectorySeparatorChar;
                        fileName += "Transparent.png";

                        // ---------------------------------------------------------
                        //	PNG形式を使う
                        // ---------------------------------------------------------
                        if(File.Exists(fileName))
                        {
                            imageBrush.Source = new EvvoDex.Core.Common.ImageSource(fileName);
                        }

                    }

                    // ----------------------------
                    //		イメージ情報なし
                    // ----------------------------
                    if(imageBrush.Source.Data == null)
                    {
                        // ---------------------------------
                        //		ファイル名
                        // ---------------------------------
                        string fileName = System.Windows.Forms.Application.StartupPath;
                        // The same file is tried again when the brush's source holds no data, so
                        // an image fill starts from that file whenever it exists.
                        fileName += Path.DirectorySeparatorChar;
                        fileName += "Transparent.png";

                        // ---------------------------------
                        //		ファイルがあったら
                        // ---------------------------------
                        if(File.Exists(fileName)==true)
                        {
                            imageBrush.Source = new EvvoDex.Core.Common.ImageSource(fileName);
                        }
                    }
                    // Unlike the other branches, this brush is assigned without cloning, since it
                    // is already a clone or a new object.
                    _fill = imageBrush;
                    _imageBrushPanel.Initialize(imageBrush);
                    OnChanged();
                }
                    // ----------------------
                    //		グラデーション
                    // ----------------------
                else if(sender == typeGradient && typeGradient.Checked)
                {
                    // Follows the same clone-then-reinitialize order as the solid and hatch
                    // branches, so the sub-panel edits the brush that Fill now returns.
                    _fill = _gradientBrush.Clone();
                    _gradientBrushPanel.Initialize((EvvoDex.Core.Common.GradientBrush)_fill);
                    OnChanged();
                }
            }
            catch
            {
                // Every failure above is reported as a low-memory warning titled with the
                // application's product name. The exception itself is discarded.
                MessageBox.Show("メモリが不足のため、正常動作ができません。\nデータを保存後、ワイドぷりんとNEOを終了することをお勧めします。",
                    System.Windows.Forms.Application.ProductName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }
        private void brushPanel_Changed(object sender)
        {
            // typeNone clears brushPanel whether it became checked or unchecked. The other buttons
            // act only when they become checked, replacing whatever sub-panel was shown.
            if(sender == typeNone)
                brushPanel.Controls.Clear();
            else if(sender == typeSolid)
            {
                if(typeSolid.Checked)
                {
                    brushPanel.Controls.Clear();
                    brushPanel.Controls.Add(_solidBrushPanel);
                }
            }
            else if(sender == typeHatch)
            {
                if(typeHatch.Checked)
                {
                    brushPanel.Controls.Clear();
                    brushPanel.Controls.Add(_hatchBrushPanel);
                }
            }
            else if(sender == typeImage)
            {
                if(typeImage.Checked)
                {
                    brushPanel.Controls.Clear();
                    brushPanel.Controls.Add(_imageBrushPanel);
                }
            }
            else if(sender == typeGradient && typeGradient.Checked)
            {
                brushPanel.Controls.Clear();
                brushPanel.Controls.Add(_gradientBrushPanel);
            }
        }

        // ============================================================
        //									破棄
        // ============================================================
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on explicit disposal and only when it exists.
            // base.Dispose releases the child controls that are currently in Controls.
            if(disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        // ============================================================
        //				Windows フォーム デザイナ
        // ============================================================
        //	-------------------------------
        //		ＩｎｉｔｉａｌｉｚｅＣｏｍｐｏｎｅｎｔ
        // -------------------------------
        private void InitializeComponent()
        {
            this.typeGradient = new System.Windows.Forms.RadioButton();
            this.typeImage = new System.Windows.Forms.RadioButton();
            this.typeHatch = new System.Windows.Forms.RadioButton();
            this.typeSolid = new System.Windows.Forms.RadioButton();
            this.typeNone = new System.Windows.Forms.RadioButton();
            this.brushPanel = new System.Windows.Forms.Panel();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Type
            // 
            groupBox1.Controls.Add(this.typeGradient);
            groupBox1.Controls.Add(this.typeImage);
            groupBox1.Controls.Add(this.typeHatch);
            groupBox1.Controls.Add(this.typeSolid);
            groupBox1.Controls.Add(this.typeNone);
            groupBox1.Location = new System.Drawing.Point(3, 3);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 62);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "塗りの種類";
            // 
            // typeGradient
            // 
            this.typeGradient.AutoSize = true;
            this.typeGradient.Location = new System.Drawing.Point(85, 40);
            this.typeGradient.Name = "typeGradient";
            this.typeGradient.Size = new System.Drawing.Size(85, 16);
            this.typeGradient.TabIndex = 4;
            this.typeGradient.TabStop = true;
            this.typeGradient.Text = "グラデーション";
            this.typeGradient.UseVisualStyleBackColor = true;
            this.typeGradient.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeImage
            // 
            this.typeImage.AutoSize = true;
            this.typeImage.Location = new System.Drawing.Point(6, 40);
            this.typeImage.Name = "typeImage";
            this.typeImage.Size = new System.Drawing.Size(60, 16);
            this.typeImage.TabIndex = 3;
            this.typeImage.TabStop = true;
            this.typeImage.Text = "イメージ";
            this.typeImage.UseVisualStyleBackColor = true;
            this.typeImage.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeHatch
            // 
            this.typeHatch.AutoSize = true;
            this.typeHatch.Location = new System.Drawing.Point(170, 18);
            this.typeHatch.Name = "typeHatch";
            this.typeHatch.Size = new System.Drawing.Size(49, 16);
            this.typeHatch.TabIndex = 2;
            this.typeHatch.TabStop = true;
            this.typeHatch.Text = "ハッチ";
            this.typeHatch.UseVisualStyleBackColor = true;
            this.typeHatch.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeSolid
            // 
            this.typeSolid.AutoSize = true;
            this.typeSolid.Location = new System.Drawing.Point(85, 18);
            this.typeSolid.Name = "typeSolid";
            this.typeSolid.Size = new System.Drawing.Size(47, 16);
            this.typeSolid.TabIndex = 1;
            this.typeSolid.TabStop = true;
            this.typeSolid.Text = "単色";
            this.typeSolid.UseVisualStyleBackColor = true;
            this.typeSolid.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // typeNone
            // 
            this.typeNone.AutoSize = true;
            this.typeNone.Location = new System.Drawing.Point(6, 18);
            this.typeNone.Name = "typeNone";
            this.typeNone.Size = new System.Drawing.Size(47, 16);
            this.typeNone.TabIndex = 0;
            this.typeNone.TabStop = true;
            this.typeNone.Text = "透明";
            this.typeNone.UseVisualStyleBackColor = true;
            this.typeNone.CheckedChanged += new System.EventHandler(this.type_CheckedChanged);
            // 
            // brushPanel
            // 
            this.brushPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.brushPanel.Location = new System.Drawing.Point(0, 71);
            this.brushPanel.Name = "brushPanel";
            this.brushPanel.Size = new System.Drawing.Size(245, 379);
            this.brushPanel.TabIndex = 1;
            // 
            // FillPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.brushPanel);
            this.Controls.Add(groupBox1);
            this.Name = "FillPanel";
            this.Size = new System.Drawing.Size(245, 450);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        // ------------------------------
        //		割り当て（ここから）
        // ------------------------------
        // ----------------------
        //		ラジオボタン
        // ----------------------
        private System.Windows.Forms.RadioButton typeGradient;
        /// <summary>
        /// All five type radio buttons sit in groupBox1, so checking one unchecks the others. Each
        /// routes CheckedChanged to type_CheckedChanged, which tells them apart by comparing sender
        /// by reference.
        /// </summary>
        private System.Windows.Forms.RadioButton typeImage;
        private System.Windows.Forms.RadioButton typeHatch;
        private System.Windows.Forms.RadioButton typeSolid;
        private System.Windows.Forms.RadioButton typeNone;

        // ----------------------
        //		ブラシパネル
        // ----------------------
        private System.Windows.Forms.Panel brushPanel;
        // ----------------------
        //		固有情報
        // ----------------------
        private System.ComponentModel.IContainer components;
	}
}
