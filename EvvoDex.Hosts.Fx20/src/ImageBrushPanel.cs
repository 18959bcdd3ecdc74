/*
 * Keeps a WinForms panel and one ImageBrush in step. Initialize copies the brush's tile mode, tile
 * counts, stretch and alignment into the radio buttons and number boxes. After that, each
 * CheckedChanged or ValueChanged handler sends the user's single choice back to the brush. Every
 * handler shares the _initializing flag, so values the panel sets itself are not echoed back to
 * the brush. maskedControls recomputes Enabled states after loading and after each source, stretch
 * or tile-mode change. Initialize has to run before any user input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// Edits one ImageBrush passed to Initialize. Each control writes straight to that brush, and
    /// maskedControls enables only the options that apply to the current choices.
    /// </summary>
    public class ImageBrushPanel : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Set to true only around blocks where the panel changes its own controls: Initialize and
        /// the None branch of tileMode_CheckedChanged. Each of those blocks sets it back to false
        /// at its end.
        /// </summary>
        private bool _initializing;
        /// <summary>
        /// Assigned only by Initialize and never replaced by a handler, so every edit goes to the
        /// brush from the latest Initialize call.
        /// </summary>
        private ImageBrush _brush;

        public ImageBrushPanel()
		{
			// Builds the controls and wires the handlers. The viewbox and viewport group boxes are
			// created with Visible = false, so the user sees only the browse button and the tile,
			// stretch and alignment groups.
			InitializeComponent();
		}

        /// <summary>
        /// Must be called before the user can interact with the panel, because every handler uses
        /// _brush and only this method sets it.
        /// </summary>
        public void Initialize(ImageBrush brush)
		{
            // Setting Checked and Value below raises CheckedChanged and ValueChanged. The handlers
            // return early while this flag is set, so loading the panel does not write back to the
            // brush.
            _initializing = true;

            _brush = brush;

            TileMode tm = _brush.TileMode;
            // Each Checked value is the result of one equality test, so the button that matches
            // TileMode ends up checked and the other four end up unchecked.
            tileModeNone.Checked = tm == TileMode.None;
            tileModeTile.Checked = tm == TileMode.Tile;
            tileModeFlipX.Checked = tm == TileMode.FlipX;
            tileModeFlipY.Checked = tm == TileMode.FlipY;
            tileModeFlipXY.Checked = tm == TileMode.FlipXY;

            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum, so
            // the brush's tile counts must be within 1..10.
            tileNumberX.Value = _brush.TileX;
            tileNumberY.Value = _brush.TileY;
            //画像一枚の大きさを%であらわしている。
            //フォーカスが合っているとき、文字列は整数で入力できるので
            //百分率で表示する。
            EvvoDex.CustomControl.Fx20.NumericUpDownEx.UpdateEditText(tileNumberX, 1);
            EvvoDex.CustomControl.Fx20.NumericUpDownEx.UpdateEditText(tileNumberY, 1);
   
            // The viewport position always starts at the origin.
            viewportX.Value = Convert.ToDecimal(0);
            viewportY.Value = Convert.ToDecimal(0);
            // Width is 100 divided by the tile count, so 4 tiles give 25. TileX and TileY must not
            // be zero here.
            viewportWidth.Value = Convert.ToDecimal(100 / _brush.TileX);
            // Both operands are int, so the quotient is truncated before conversion. For example,
            // 3 tiles gives 100 / 3 = 33, not 33.33.
            viewportHeight.Value = Convert.ToDecimal(100 / _brush.TileY);

            ImageStretch s = _brush.Stretch;
            stretchNone.Checked = s == ImageStretch.None;
            // The button named stretchUniform stands for FitWidth, and stretchUniformToFill stands
            // for FitHeight. stretch_CheckedChanged uses the same pairing, so the two places must
            // change together.
            stretchUniform.Checked = s == ImageStretch.FitWidth;
            stretchUniformToFill.Checked = s == ImageStretch.FitHeight;
            stretchFill.Checked = s == ImageStretch.Fill;

            ImageAlignmentX ax = _brush.AlignmentX;
            alignmentXLeft.Checked = ax == ImageAlignmentX.Left;
            alignmentXCenter.Checked = ax == ImageAlignmentX.Center;
            alignmentXRight.Checked = ax == ImageAlignmentX.Right;

            ImageAlignmentY ay = _brush.AlignmentY;
            alignmentYTop.Checked = ay == ImageAlignmentY.Top;
            alignmentYCenter.Checked = ay == ImageAlignmentY.Center;
            alignmentYBottom.Checked = ay == ImageAlignmentY.Bottom;

            // This only changes Enabled, so running it before the flag is cleared raises none of
            // the handlers.
            maskedControls();

            // From here on, every control change made by the user is written to the brush.
            _initializing = false;
        }

        private void browseButton_Click(object sender, System.EventArgs e)
        {
            if (_initializing) return;

            string path = Dialogs.OpenImageFileDialog("");
            // A null or empty path, as from a cancelled dialog, skips loading entirely.
            if (!string.IsNullOrEmpty(path))
            {
                // The previous cursor is kept so it can be restored once loading finishes, whether
                // or not it succeeded.
                Cursor save = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                ImageSource image = null;
                // Any exception while loading is treated as a failed load, as is an image with no
                // Data. Either case leaves the current Source unchanged.
                try { image = new ImageSource(path); }
                catch { image = null; }
                // The catch swallows every exception, so this line is always reached and the
                // cursor is always restored.
                Cursor.Current = save;

                // The source is replaced only when construction succeeded and Data is non-null.
                // Otherwise a warning box is shown and the brush is left as it was.
                if (image != null && image.Data != null)
                    _brush.Source = image;
                else
                    MessageBox.Show("メモリが足りないため、イメージの読み込みができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // This also runs when the dialog is cancelled. It needs _brush.Source to be non-null.
            maskedControls();
        }

        private void stretch_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_initializing) return;

            // Checking one radio button unchecks its neighbour, and both raise this event. Testing
            // Checked makes only the newly checked button change the brush.
            if (sender == stretchNone && stretchNone.Checked)
                _brush.Stretch = ImageStretch.None;
            else if (sender == stretchUniform && stretchUniform.Checked)
                _brush.Stretch = ImageStretch.FitWidth;
            else if (sender == stretchUniformToFill && stretchUniformToFill.Checked)
                _brush.Stretch = ImageStretch.FitHeight;
            else if (sender == stretchFill && stretchFill.Checked)
                _brush.Stretch = ImageStretch.Fill;

            // The stretch choice decides which alignment buttons apply, so the masks are
            // recomputed. This also runs for the event raised by the button being unchecked, which
            // is harmless because it only sets Enabled.
            maskedControls();
        }

        /// <summary>
        /// No maskedControls call follows here, because no Enabled state depends on the alignment
        /// buttons.
        /// </summary>
        private void alignmentX_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_initializing) return;

            if (sender == alignmentXLeft && alignmentXLeft.Checked)
                _brush.AlignmentX = ImageAlignmentX.Left;
            else if (sender == alignmentXCenter && alignmentXCenter.Checked)
                _brush.AlignmentX = ImageAlignmentX.Center;
            else if (sender == alignmentXRight && alignmentXRight.Checked)
                _brush.AlignmentX = ImageAlignmentX.Right;
        }

        private void alignmentY_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_initializing) return;

            if (sender == alignmentYTop && alignmentYTop.Checked)
                _brush.AlignmentY = ImageAlignmentY.Top;
            else if (sender == alignmentYCenter && alignmentYCenter.Checked)
                _brush.AlignmentY = ImageAlignmentY.Center;
            else if (sender == alignmentYBottom && alignmentYBottom.Checked)
                _brush.AlignmentY = ImageAlignmentY.Bottom;
        }

        private void tileMode_CheckedChanged(object sender, System.EventArgs e)
        {
            if (_initializing) return;

            // Only the newly checked button passes the Checked test, so the reset below runs once
            // per switch to None and not when None is being unchecked.
            if (sender == tileModeNone && tileModeNone.Checked)
            {
                // Choosing None also resets the tile counts to 1 and the stretch to Fill. The
                // three changes are grouped between BeginUpdate and EndUpdate.
                _brush.BeginUpdate();
                _brush.TileMode = TileMode.None;
                _brush.TileX = _brush.TileY = 1;
                _brush.Stretch = ImageStretch.Fill;
                _brush.EndUpdate(false);

                // Show the reset values without writing them back to the brush again.
                _initializing = true;
                // These assignments raise viewport_ValueChanged and stretch_CheckedChanged. With
                // the flag set, both handlers return at once, so the brush is not written a second
                // time. The masks are left to the call at the end of this method.
                tileNumberX.Value = 1;
                tileNumberY.Value = 1;
                stretchFill.Checked = true;
                _initializing = false;
            }
            else if (sender == tileModeTile && tileModeTile.Checked)
                _brush.TileMode = TileMode.Tile;
            else if (sender == tileModeFlipX && tileModeFlipX.Checked)
                _brush.TileMode = TileMode.FlipX;
            else if (sender == tileModeFlipY && tileModeFlipY.Checked)
                _brush.TileMode = TileMode.FlipY;
            else if (sender == tileModeFlipXY && tileModeFlipXY.Checked)
                _brush.TileMode = TileMode.FlipXY;

            // This runs after stretchFill has been checked in the None branch, so the masks see
            // the final state. With None checked, everything except the five tile-mode buttons
            // ends up disabled.
            maskedControls();
        }

        private void viewbox_ValueChanged(object sender, System.EventArgs e)
        {
            if (_initializing)
                return;
        }

        /// <summary>
        /// The two tile-count boxes and the four viewport boxes share this handler.
        /// </summary>
        private void viewport_ValueChanged(object sender, System.EventArgs e)
        {
            if (_initializing)
                return;

            // The viewport boxes also raise this event, but only the tile counts are written to
            // the brush.
            if (sender == tileNumberX)
            {
                // The box's Minimum and Maximum are 1 and 10, so TileX receives a whole number in
                // that range.
                _brush.TileX = Convert.ToInt32(tileNumberX.Value);
            }
            else if (sender == tileNumberY)
            {
                _brush.TileY = Convert.ToInt32(tileNumberY.Value);
            }
        }

        /// <summary>
        /// Reads only the checked states of the controls and _brush.Source.CanUse, and writes only
        /// Enabled properties, so calling it raises none of the panel's value handlers.
        /// </summary>
        private void maskedControls()
        {
            // Nothing is enabled until the source can be used.
            bool b = _brush.Source.CanUse;

            // The tile-mode buttons depend only on the source. This lets the user switch away from
            // None even while every other control is disabled.
            tileModeNone.Enabled = b;
            tileModeTile.Enabled = b;
            tileModeFlipX.Enabled = b;
            tileModeFlipY.Enabled = b;
            tileModeFlipXY.Enabled = b;

            // Tile mode None disables stretch, tile counts, viewport, alignment and viewbox.
            // Everything below is derived from b.
            if (tileModeNone.Checked) b = false;

            stretchNone.Enabled = b;
            stretchUniform.Enabled = b;
            stretchUniformToFill.Enabled = b;
            stretchFill.Enabled = b;

            bool b2 = b && !tileModeNone.Checked;
            tileNumberX.Enabled = b2;
            tileNumberY.Enabled = b2;
            viewportX.Enabled = b2;
            viewportY.Enabled = b2;
            viewportWidth.Enabled = b2;
            viewportHeight.Enabled = b2;

            // Horizontal alignment does not apply under Uniform or Fill, and vertical alignment
            // does not apply under UniformToFill or Fill.
            bool b3 = b && !stretchUniform.Checked && !stretchFill.Checked;
            // Worked example with a usable source and tile mode Tile. With stretchNone checked, b3
            // and b4 are both true. With stretchUniform (FitWidth) checked, b3 is false and b4 is
            // true, so only the vertical alignment buttons are enabled. With stretchFill checked,
            // both are false.
            bool b4 = b && !stretchUniformToFill.Checked && !stretchFill.Checked;
            alignmentXLeft.Enabled = b3;
            alignmentXCenter.Enabled = b3;
            alignmentXRight.Enabled = b3;
            alignmentYTop.Enabled = b4;
            alignmentYCenter.Enabled = b4;
            alignmentYBottom.Enabled = b4;

            // The viewbox boxes follow b directly, the same as the stretch buttons.
            viewboxX.Enabled = b;
            viewboxY.Enabled = b;
            viewboxWidth.Enabled = b;
            viewboxHeight.Enabled = b;
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only during an explicit dispose and only when it
            // exists. The base call then disposes the control and its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region コンポーネント デザイナで生成されたコード

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this.viewboxHeight = new System.Windows.Forms.NumericUpDown();
            this.viewboxY = new System.Windows.Forms.NumericUpDown();
            this.viewboxWidth = new System.Windows.Forms.NumericUpDown();
            this.viewboxX = new System.Windows.Forms.NumericUpDown();
            this.browseButton = new System.Windows.Forms.Button();
            this.tileModeFlipXY = new System.Windows.Forms.RadioButton();
            this.tileModeFlipY = new System.Windows.Forms.RadioButton();
            this.tileModeFlipX = new System.Windows.Forms.RadioButton();
            this.tileModeTile = new System.Windows.Forms.RadioButton();
            this.tileModeNone = new System.Windows.Forms.RadioButton();
            this.tileNumberX = new System.Windows.Forms.NumericUpDown();
            this.tileNumberY = new System.Windows.Forms.NumericUpDown();
            this.stretchFill = new System.Windows.Forms.RadioButton();
            this.stretchUniformToFill = new System.Windows.Forms.RadioButton();
            this.stretchUniform = new System.Windows.Forms.RadioButton();
            this.stretchNone = new System.Windows.Forms.RadioButton();
            this.alignmentYBottom = new System.Windows.Forms.RadioButton();
            this.alignmentYCenter = new System.Windows.Forms.RadioButton();
            this.alignmentYTop = new System.Windows.Forms.RadioButton();
            this.alignmentXRight = new System.Windows.Forms.RadioButton();
            this.alignmentXCenter = new System.Windows.Forms.RadioButton();
            this.alignmentXLeft = new System.Windows.Forms.RadioButton();
            this.viewportHeight = new System.Windows.Forms.NumericUpDown();
            this.viewportY = new System.Windows.Forms.NumericUpDown();
            this.viewportWidth = new System.Windows.Forms.NumericUpDown();
            this.viewportX = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.GroupBox groupBox6 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox2 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox5 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox4 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox7 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label24 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label30 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label31 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label32 = new System.Windows.Forms.Label();
            groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxX)).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).BeginInit();
            groupBox3.SuspendLayout();
            groupBox5.SuspendLayout();
            groupBox4.SuspendLayout();
            groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewportHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewportY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewportWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewportX)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox6
            // 
            groupBox6.Controls.Add(this.viewboxHeight);
            groupBox6.Controls.Add(this.viewboxY);
            groupBox6.Controls.Add(label10);
            groupBox6.Controls.Add(label8);
            groupBox6.Controls.Add(this.viewboxWidth);
            groupBox6.Controls.Add(label9);
            groupBox6.Controls.Add(this.viewboxX);
            groupBox6.Controls.Add(label7);
            groupBox6.Location = new System.Drawing.Point(3, 228);
            groupBox6.Name = "groupBox6";
            groupBox6.Size = new System.Drawing.Size(86, 118);
            groupBox6.TabIndex = 5;
            groupBox6.TabStop = false;
            groupBox6.Text = "元画像切り出し (比率指定)";
            groupBox6.Visible = false;
            // 
            // viewboxHeight
            // 
            this.viewboxHeight.Location = new System.Drawing.Point(25, 93);
            this.viewboxHeight.Name = "viewboxHeight";
            this.viewboxHeight.Size = new System.Drawing.Size(50, 19);
            this.viewboxHeight.TabIndex = 7;
            this.viewboxHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewboxHeight.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.viewboxHeight.ValueChanged += new System.EventHandler(this.viewbox_ValueChanged);
            // 
            // viewboxY
            // 
            this.viewboxY.Location = new System.Drawing.Point(25, 43);
            this.viewboxY.Name = "viewboxY";
            this.viewboxY.Size = new System.Drawing.Size(50, 19);
            this.viewboxY.TabIndex = 3;
            this.viewboxY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewboxY.ValueChanged += new System.EventHandler(this.viewbox_ValueChanged);
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(6, 95);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(13, 12);
            label10.TabIndex = 6;
            label10.Text = "H";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(6, 45);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(12, 12);
            label8.TabIndex = 2;
            label8.Text = "T";
            // 
            // viewboxWidth
            // 
            this.viewboxWidth.Location = new System.Drawing.Point(25, 68);
            this.viewboxWidth.Name = "viewboxWidth";
            this.viewboxWidth.Size = new System.Drawing.Size(50, 19);
            this.viewboxWidth.TabIndex = 5;
            this.viewboxWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewboxWidth.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.viewboxWidth.ValueChanged += new System.EventHandler(this.viewbox_ValueChanged);
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(6, 70);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(14, 12);
            label9.TabIndex = 4;
            label9.Text = "W";
            // 
            // viewboxX
            // 
            this.viewboxX.Location = new System.Drawing.Point(25, 18);
            this.viewboxX.Name = "viewboxX";
            this.viewboxX.Size = new System.Drawing.Size(50, 19);
            this.viewboxX.TabIndex = 1;
            this.viewboxX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewboxX.ValueChanged += new System.EventHandler(this.viewbox_ValueChanged);
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(6, 20);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(11, 12);
            label7.TabIndex = 0;
            label7.Text = "L";
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(3, 3);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(237, 23);
            this.browseButton.TabIndex = 0;
            this.browseButton.Text = "画像ファイル指定";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.tileModeFlipXY);
            groupBox1.Controls.Add(this.tileModeFlipY);
            groupBox1.Controls.Add(this.tileModeFlipX);
            groupBox1.Controls.Add(this.tileModeTile);
            groupBox1.Controls.Add(this.tileModeNone);
            groupBox1.Controls.Add(groupBox2);
            groupBox1.Location = new System.Drawing.Point(3, 32);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(237, 84);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "タイル表示";
            // 
            // tileModeFlipXY
            // 
            this.tileModeFlipXY.AutoSize = true;
            this.tileModeFlipXY.Location = new System.Drawing.Point(6, 62);
            this.tileModeFlipXY.Name = "tileModeFlipXY";
            this.tileModeFlipXY.Size = new System.Drawing.Size(61, 16);
            this.tileModeFlipXY.TabIndex = 4;
            this.tileModeFlipXY.TabStop = true;
            this.tileModeFlipXY.Text = "XY反転";
            this.tileModeFlipXY.UseVisualStyleBackColor = true;
            this.tileModeFlipXY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
            // 
            // tileModeFlipY
            // 
            this.tileModeFlipY.AutoSize = true;
            this.tileModeFlipY.Location = new System.Drawing.Point(80, 40);
            this.tileModeFlipY.Name = "tileModeFlipY";
            this.tileModeFlipY.Size = new System.Drawing.Size(54, 16);
            this.tileModeFlipY.TabIndex = 3;
            this.tileModeFlipY.TabStop = true;
            this.tileModeFlipY.Text = "Y反転";
            this.tileModeFlipY.UseVisualStyleBackColor = true;
            this.tileModeFlipY.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
            // 
            // tileModeFlipX
            // 
            this.tileModeFlipX.AutoSize = true;
            this.tileModeFlipX.Location = new System.Drawing.Point(6, 40);
            this.tileModeFlipX.Name = "tileModeFlipX";
            this.tileModeFlipX.Size = new System.Drawing.Size(54, 16);
            this.tileModeFlipX.TabIndex = 2;
            this.tileModeFlipX.TabStop = true;
            this.tileModeFlipX.Text = "X反転";
            this.tileModeFlipX.UseVisualStyleBackColor = true;
            this.tileModeFlipX.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
            // 
            // tileModeTile
            // 
            this.tileModeTile.AutoSize = true;
            this.tileModeTile.Location = new System.Drawing.Point(79, 18);
            this.tileModeTile.Name = "tileModeTile";
            this.tileModeTile.Size = new System.Drawing.Size(47, 16);
            this.tileModeTile.TabIndex = 1;
            this.tileModeTile.TabStop = true;
            this.tileModeTile.Text = "通常";
            this.tileModeTile.UseVisualStyleBackColor = true;
            this.tileModeTile.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
            // 
            // tileModeNone
            // 
            this.tileModeNone.AutoSize = true;
            this.tileModeNone.Location = new System.Drawing.Point(6, 18);
            this.tileModeNone.Name = "tileModeNone";
            this.tileModeNone.Size = new System.Drawing.Size(42, 16);
            this.tileModeNone.TabIndex = 0;
            this.tileModeNone.TabStop = true;
            this.tileModeNone.Text = "なし";
            this.tileModeNone.UseVisualStyleBackColor = true;
            this.tileModeNone.CheckedChanged += new System.EventHandler(this.tileMode_CheckedChanged);
            // 
            // groupBox2
            // 
            groupBox2.Controls.Add(this.tileNumberX);
            groupBox2.Controls.Add(this.tileNumberY);
            groupBox2.Controls.Add(label1);
            groupBox2.Controls.Add(label2);
            groupBox2.Location = new System.Drawing.Point(150, 10);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new System.Drawing.Size(80, 68);
            groupBox2.TabIndex = 5;
            groupBox2.TabStop = false;
            groupBox2.Text = "タイル数";
            // 
            // tileNumberX
            // 
            this.tileNumberX.Location = new System.Drawing.Point(24, 18);
            this.tileNumberX.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.tileNumberX.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tileNumberX.Name = "tileNumberX";
            this.tileNumberX.Size = new System.Drawing.Size(50, 19);
            this.tileNumberX.TabIndex = 1;
            this.tileNumberX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tileNumberX.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tileNumberX.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
            // 
            // tileNumberY
            // 
            this.tileNumberY.Location = new System.Drawing.Point(24, 43);
            this.tileNumberY.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.tileNumberY.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tileNumberY.Name = "tileNumberY";
            this.tileNumberY.Size = new System.Drawing.Size(50, 19);
            this.tileNumberY.TabIndex = 3;
            this.tileNumberY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.tileNumberY.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tileNumberY.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 20);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(12, 12);
            label1.TabIndex = 0;
            label1.Text = "X";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 45);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(12, 12);
            label2.TabIndex = 2;
            label2.Text = "Y";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.stretchFill);
            groupBox3.Controls.Add(this.stretchUniformToFill);
            groupBox3.Controls.Add(this.stretchUniform);
            groupBox3.Controls.Add(this.stretchNone);
            groupBox3.Location = new System.Drawing.Point(3, 122);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new System.Drawing.Size(86, 100);
            groupBox3.TabIndex = 2;
            groupBox3.TabStop = false;
            groupBox3.Text = "伸縮";
            // 
            // stretchFill
            // 
            this.stretchFill.AutoSize = true;
            this.stretchFill.Location = new System.Drawing.Point(6, 78);
            this.stretchFill.Name = "stretchFill";
            this.stretchFill.Size = new System.Drawing.Size(74, 16);
            this.stretchFill.TabIndex = 3;
            this.stretchFill.TabStop = true;
            this.stretchFill.Text = "サイズ合せ";
            this.stretchFill.UseVisualStyleBackColor = true;
            this.stretchFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
            // 
            // stretchUniformToFill
            // 
            this.stretchUniformToFill.AutoSize = true;
            this.stretchUniformToFill.Location = new System.Drawing.Point(6, 58);
            this.stretchUniformToFill.Name = "stretchUniformToFill";
            this.stretchUniformToFill.Size = new System.Drawing.Size(65, 16);
            this.stretchUniformToFill.TabIndex = 2;
            this.stretchUniformToFill.TabStop = true;
            this.stretchUniformToFill.Text = "高さ合せ";
            this.stretchUniformToFill.UseVisualStyleBackColor = true;
            this.stretchUniformToFill.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
            // 
            // stretchUniform
            // 
            this.stretchUniform.AutoSize = true;
            this.stretchUniform.Location = new System.Drawing.Point(6, 38);
            this.stretchUniform.Name = "stretchUniform";
            this.stretchUniform.Size = new System.Drawing.Size(57, 16);
            this.stretchUniform.TabIndex = 1;
            this.stretchUniform.TabStop = true;
            this.stretchUniform.Text = "幅合せ";
            this.stretchUniform.UseVisualStyleBackColor = true;
            this.stretchUniform.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
            // 
            // stretchNone
            // 
            this.stretchNone.AutoSize = true;
            this.stretchNone.Location = new System.Drawing.Point(6, 18);
            this.stretchNone.Name = "stretchNone";
            this.stretchNone.Size = new System.Drawing.Size(42, 16);
            this.stretchNone.TabIndex = 0;
            this.stretchNone.TabStop = true;
            this.stretchNone.Text = "なし";
            this.stretchNone.UseVisualStyleBackColor = true;
            this.stretchNone.CheckedChanged += new System.EventHandler(this.stretch_CheckedChanged);
            // 
            // groupBox5
            // 
            groupBox5.Controls.Add(this.alignmentYBottom);
            groupBox5.Controls.Add(this.alignmentYCenter);
            groupBox5.Controls.Add(this.alignmentYTop);
            groupBox5.Location = new System.Drawing.Point(95, 175);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new System.Drawing.Size(145, 47);
            groupBox5.TabIndex = 4;
            groupBox5.TabStop = false;
            groupBox5.Text = "Y位置";
            // 
            // alignmentYBottom
            // 
            this.alignmentYBottom.AutoSize = true;
            this.alignmentYBottom.Location = new System.Drawing.Point(104, 20);
            this.alignmentYBottom.Name = "alignmentYBottom";
            this.alignmentYBottom.Size = new System.Drawing.Size(35, 16);
            this.alignmentYBottom.TabIndex = 2;
            this.alignmentYBottom.TabStop = true;
            this.alignmentYBottom.Text = "下";
            this.alignmentYBottom.UseVisualStyleBackColor = true;
            this.alignmentYBottom.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
            // 
            // alignmentYCenter
            // 
            this.alignmentYCenter.AutoSize = true;
            this.alignmentYCenter.Location = new System.Drawing.Point(49, 20);
            this.alignmentYCenter.Name = "alignmentYCenter";
            this.alignmentYCenter.Size = new System.Drawing.Size(47, 16);
            this.alignmentYCenter.TabIndex = 1;
            this.alignmentYCenter.TabStop = true;
            this.alignmentYCenter.Text = "中央";
            this.alignmentYCenter.UseVisualStyleBackColor = true;
            this.alignmentYCenter.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
            // 
            // alignmentYTop
            // 
            this.alignmentYTop.AutoSize = true;
            this.alignmentYTop.Location = new System.Drawing.Point(6, 20);
            this.alignmentYTop.Name = "alignmentYTop";
            this.alignmentYTop.Size = new System.Drawing.Size(35, 16);
            this.alignmentYTop.TabIndex = 0;
            this.alignmentYTop.TabStop = true;
            this.alignmentYTop.Text = "上";
            this.alignmentYTop.UseVisualStyleBackColor = true;
            this.alignmentYTop.CheckedChanged += new System.EventHandler(this.alignmentY_CheckedChanged);
            // 
            // groupBox4
            // 
            groupBox4.Controls.Add(this.alignmentXRight);
            groupBox4.Controls.Add(this.alignmentXCenter);
            groupBox4.Controls.Add(this.alignmentXLeft);
            groupBox4.Location = new System.Drawing.Point(95, 122);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new System.Drawing.Size(145, 47);
            groupBox4.TabIndex = 3;
            groupBox4.TabStop = false;
            groupBox4.Text = "X位置";
            // 
            // alignmentXRight
            // 
            this.alignmentXRight.AutoSize = true;
            this.alignmentXRight.Location = new System.Drawing.Point(104, 20);
            this.alignmentXRight.Name = "alignmentXRight";
            this.alignmentXRight.Size = new System.Drawing.Size(35, 16);
            this.alignmentXRight.TabIndex = 2;
            this.alignmentXRight.TabStop = true;
            this.alignmentXRight.Text = "右";
            this.alignmentXRight.UseVisualStyleBackColor = true;
            this.alignmentXRight.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
            // 
            // alignmentXCenter
            // 
            this.alignmentXCenter.AutoSize = true;
            this.alignmentXCenter.Location = new System.Drawing.Point(49, 20);
            this.alignmentXCenter.Name = "alignmentXCenter";
            this.alignmentXCenter.Size = new System.Drawing.Size(47, 16);
            this.alignmentXCenter.TabIndex = 1;
            this.alignmentXCenter.TabStop = true;
            this.alignmentXCenter.Text = "中央";
            this.alignmentXCenter.UseVisualStyleBackColor = true;
            this.alignmentXCenter.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
            // 
            // alignmentXLeft
            // 
            this.alignmentXLeft.AutoSize = true;
            this.alignmentXLeft.Location = new System.Drawing.Point(6, 20);
            this.alignmentXLeft.Name = "alignmentXLeft";
            this.alignmentXLeft.Size = new System.Drawing.Size(35, 16);
            this.alignmentXLeft.TabIndex = 0;
            this.alignmentXLeft.TabStop = true;
            this.alignmentXLeft.Text = "左";
            this.alignmentXLeft.UseVisualStyleBackColor = true;
            this.alignmentXLeft.CheckedChanged += new System.EventHandler(this.alignmentX_CheckedChanged);
            // 
            // groupBox7
            // 
            groupBox7.Controls.Add(this.viewportHeight);
            groupBox7.Controls.Add(this.viewportY);
            groupBox7.Controls.Add(label24);
            groupBox7.Controls.Add(label30);
            groupBox7.Controls.Add(this.viewportWidth);
            groupBox7.Controls.Add(label31);
            groupBox7.Controls.Add(this.viewportX);
            groupBox7.Controls.Add(label32);
            groupBox7.Location = new System.Drawing.Point(95, 228);
            groupBox7.Name = "groupBox7";
            groupBox7.Size = new System.Drawing.Size(86, 118);
            groupBox7.TabIndex = 6;
            groupBox7.TabStop = false;
            groupBox7.Text = "出力先 (比率指定)";
            groupBox7.Visible = false;
            // 
            // viewportHeight
            // 
            this.viewportHeight.Location = new System.Drawing.Point(25, 93);
            this.viewportHeight.Name = "viewportHeight";
            this.viewportHeight.Size = new System.Drawing.Size(50, 19);
            this.viewportHeight.TabIndex = 7;
            this.viewportHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewportHeight.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.viewportHeight.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
            // 
            // viewportY
            // 
            this.viewportY.Location = new System.Drawing.Point(25, 43);
            this.viewportY.Name = "viewportY";
            this.viewportY.Size = new System.Drawing.Size(50, 19);
            this.viewportY.TabIndex = 3;
            this.viewportY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewportY.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Location = new System.Drawing.Point(6, 95);
            label24.Name = "label24";
            label24.Size = new System.Drawing.Size(13, 12);
            label24.TabIndex = 6;
            label24.Text = "H";
            // 
            // label30
            // 
            label30.AutoSize = true;
            label30.Location = new System.Drawing.Point(6, 45);
            label30.Name = "label30";
            label30.Size = new System.Drawing.Size(12, 12);
            label30.TabIndex = 2;
            label30.Text = "T";
            // 
            // viewportWidth
            // 
            this.viewportWidth.Location = new System.Drawing.Point(25, 68);
            this.viewportWidth.Name = "viewportWidth";
            this.viewportWidth.Size = new System.Drawing.Size(50, 19);
            this.viewportWidth.TabIndex = 5;
            this.viewportWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewportWidth.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.viewportWidth.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
            // 
            // label31
            // 
            label31.AutoSize = true;
            label31.Location = new System.Drawing.Point(6, 70);
            label31.Name = "label31";
            label31.Size = new System.Drawing.Size(14, 12);
            label31.TabIndex = 4;
            label31.Text = "W";
            // 
            // viewportX
            // 
            this.viewportX.Location = new System.Drawing.Point(25, 18);
            this.viewportX.Name = "viewportX";
            this.viewportX.Size = new System.Drawing.Size(50, 19);
            this.viewportX.TabIndex = 1;
            this.viewportX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.viewportX.ValueChanged += new System.EventHandler(this.viewport_ValueChanged);
            // 
            // label32
            // 
            label32.AutoSize = true;
            label32.Location = new System.Drawing.Point(6, 20);
            label32.Name = "label32";
            label32.Size = new System.Drawing.Size(11, 12);
            label32.TabIndex = 0;
            label32.Text = "L";
            // 
            // ImageBrushPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(groupBox7);
            this.Controls.Add(groupBox6);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(groupBox1);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox5);
            this.Controls.Add(groupBox4);
            this.Name = "ImageBrushPanel";
            this.Size = new System.Drawing.Size(245, 370);
            groupBox6.ResumeLayout(false);
            groupBox6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewboxX)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tileNumberX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tileNumberY)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            groupBox7.ResumeLayout(false);
            groupBox7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.viewportHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewportY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewportWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.viewportX)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NumericUpDown viewboxHeight;
        private System.Windows.Forms.NumericUpDown viewboxY;
            private System.Windows.Forms.NumericUpDown viewboxWidth;
            private System.Windows.Forms.NumericUpDown viewboxX;
            private System.Windows.Forms.Button browseButton;
            private System.Windows.Forms.RadioButton tileModeFlipXY;
            private System.Windows.Forms.RadioButton tileModeFlipY;
            private System.Windows.Forms.RadioButton tileModeFlipX;
            private System.Windows.Forms.RadioButton tileModeTile;
            private System.Windows.Forms.RadioButton tileModeNone;
            private System.Windows.Forms.RadioButton stretchFill;
            private System.Windows.Forms.RadioButton stretchUniformToFill;
            private System.Windows.Forms.RadioButton stretchUniform;
            private System.Windows.Forms.RadioButton stretchNone;
            private System.Windows.Forms.RadioButton alignmentYBottom;
            private System.Windows.Forms.RadioButton alignmentYCenter;
            private System.Windows.Forms.RadioButton alignmentYTop;
            private System.Windows.Forms.RadioButton alignmentXRight;
            private System.Windows.Forms.RadioButton alignmentXCenter;
            private System.Windows.Forms.RadioButton alignmentXLeft;
            private System.Windows.Forms.NumericUpDown tileNumberX;
            private System.Windows.Forms.NumericUpDown tileNumberY;
            private System.Windows.Forms.NumericUpDown viewportHeight;
            private System.Windows.Forms.NumericUpDown viewportY;
            private System.Windows.Forms.NumericUpDown viewportWidth;
            private System.Windows.Forms.NumericUpDown viewportX;

	}
}
