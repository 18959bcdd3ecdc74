/*
 * Shows a modal palette of colors in a grid of 16-pixel cells, 12 per row, and returns the clicked
 * or double-clicked color through SelectColor. The caller must assign Colors, and may assign
 * SelectColor, before the form loads; Load turns the requested color into a grid index and sets up
 * the scroll bar. Mouse handlers share the selected index, the hovered index and the scroll offset
 * with the paint, hit-test and cell-rectangle methods, which all compute the same row-major grid.
 * A timer delays showing a floating color tip until the pointer has rested on a cell for 700 ms.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using EvvoDex.CustomControl.Fx20;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// 色選択ダイアログ
	/// </summary>
    public class ColorDialog : System.Windows.Forms.Form
    {
        private System.Drawing.Color[] _colors;
        private System.Drawing.Color[] _defaultColors;
        private Color _selectColor;
        /// <summary>
        /// True from a SelectColor assignment until Load finds that color in Colors; it stays true
        /// if no entry matches.
        /// </summary>
        private bool _bSetColor;
        private SolidBrush _brush;
        /// <summary>
        /// Row-major index of the selected cell in Colors; starts at 0.
        /// </summary>
        private int _selPalette;

        private ColorTip _colorTip;
        /// <summary>
        /// True while the color tip is on screen.
        /// </summary>
        private bool _colorTipShow;
        /// <summary>
        /// True while the timer is running and the tip is waiting to be shown; cleared by
        /// StopTimer.
        /// </summary>
        private bool _colorTipShowReq;
        /// <summary>
        /// Vertical pixel offset of the grid, 0 or negative; it drops by 16 for each scroll unit.
        /// </summary>
        private int _scrollPosY;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.HelpProvider helpProvider1;

        private int _unitSize = 16;
        /// <summary>
        /// Index of the cell under the pointer, or -1 when there is none.
        /// </summary>
        private int _hotPalette = -1;
        /// <summary>
        /// Columns in the grid.
        /// </summary>
        private int _defXsize = 12;
        /// <summary>
        /// Rows that are visible before scrolling is enabled.
        /// </summary>
        private int _defYsize = 12;

        /// <summary>
        /// 色配列を取得または設定します
        /// </summary>
        public System.Drawing.Color[] Colors
        {
            get { return _colors; }
            set { _colors = value; }
        }

        /// <summary>
        /// デフォルト色配列を設定します
        /// </summary>
        public System.Drawing.Color[] DefaultColors
        {
            set { _defaultColors = value; }
        }

        /// <summary>
        /// 選択色を取得または設定します
        /// </summary>
        public System.Drawing.Color SelectColor
        {
            get { return _selectColor; }
            // Setting this marks the value for lookup in Load, so it only takes effect if it is
            // assigned before the form loads.
            set
            {
                _bSetColor = true;
                _selectColor = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ColorDialog()
        {
            // Windows フォーム デザイナ サポートに必要です。
            this.InitializeComponent();

            _colorTip = new ColorTip();

            // One-shot delay before the color tip appears; ColTipClock stops the timer after each
            // tick.
            timer1.Tick += new EventHandler(ColTipClock);
            timer1.Interval = 700;
        }

        /// <summary>
        /// ロード時の処理
        /// </summary>
        private void ColorDialog_Load(object sender, System.EventArgs e)
        {
            // Picks the first entry equal to the requested color. If nothing matches, _selectColor
            // becomes Colors[0] while _selPalette keeps its current value. Colors must be non-null
            // and non-empty here, because _colors[_selPalette] is read below either way.
            if (_bSetColor)
            {
                for (int i = 0, n = _colors.Length; i < n; i++)
                {
                    Color color = _colors[i];
                    if (color.Equals(_selectColor))
                    {
                        _selPalette = i;
                        _bSetColor = false;
                        break;
                    }
                }
                if (_bSetColor)
                {
                    _selectColor = _colors[0];
                }
            }

            _brush = new SolidBrush(_colors[_selPalette]);

            SetVScrollInfo();
        }

        private void ColorDialog_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Invalidating parts of the form in the mouse handlers comes through here, and this
            // call redraws the whole grid.
            pictureBox1.Refresh();
        }

        private void pictureBox1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Rows = ceiling(count / 12); for example 40 colors give (40 + 11) / 12 = 4 rows, and
            // the last row holds 4 cells.
            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);

            Point pt = new Point(0, _scrollPosY);

            Graphics graphics = e.Graphics;
            graphics.Clear(Color.White);
            GraphicsState graphicsState = graphics.Save();
            Pen pen0 = new Pen(Color.LightGray, 1);	// ライトグレー
            Pen pen1 = new Pen(Color.White, 1);	// 白
            Pen pen2 = new Pen(Color.Black, 1);	// 黒
            Pen pen3 = new Pen(Color.White, 1);	// 白
            Pen pen4 = new Pen(Color.Black, 1);	// 黒
            pen4.DashStyle = DashStyle.Dot;

            Rectangle rectangle = new Rectangle(pt.X, pt.Y, _unitSize, _unitSize);

            // paint color rectangles
            for (int i = 0; i < size.Height; i++)
            {
                rectangle.Y = pt.Y + _unitSize * i;
                for (int j = 0; j < size.Width; j++)
                {
                    rectangle.X = pt.X + _unitSize * j;
                    // Cells past the end of Colors in the last row are left blank.
                    if (size.Width * i + j < _colors.Length)	// 色があれば
                    {
                        rectangle.Inflate(-1, -1);
                        Color color = _colors[size.Width * i + j];
                        SolidBrush brush = new SolidBrush(color);
                        graphics.FillRectangle(brush, rectangle);
                        rectangle.Inflate(1, 1);
                        // The outline is one pixel narrower and shorter so that its right and
                        // bottom edges stay inside the cell.
                        Rectangle rect = new Rectangle(rectangle.X, rectangle.Y, rectangle.Width - 1, rectangle.Height - 1);
                        graphics.DrawRectangle(pen0, rect);

                        // Selection mark: a white frame one pixel inside the outline and a black
                        // frame one pixel further in. The +2 inflate restores rect so the hover
                        // mark starts from the outline again.
                        if (_selPalette == (size.Width * i + j))
                        {
                            rect.Inflate(-1, -1);
                            graphics.DrawRectangle(pen1, rect);
                            rect.Inflate(-1, -1);
                            graphics.DrawRectangle(pen2, rect);
                            rect.Inflate(2, 2);
                        }
                        // Hover mark: two nested white frames, then a dotted black frame drawn
                        // over the outer white one.
                        if (_hotPalette == (size.Width * i + j))
                        {
                            rect.Inflate(-1, -1);
                            graphics.DrawRectangle(pen3, rect);
                            rect.Inflate(-1, -1);
                            graphics.DrawRectangle(pen3, rect);
                            rect.Inflate(1, 1);
                            graphics.DrawRectangle(pen4, rect);
                        }
                    }
                }
            }
            graphics.Restore(graphicsState);
        }

        /// <summary>
        /// マウスアップの処理
        /// </summary>
        private void pictureBox1_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // 左クリックではなかったかを確認します
            if (e.Button != MouseButtons.Left)
	        {
		        return;
	        }
            int index = HitTest(e);
            if (index != -1)
            {
                int oldSelPalette = _selPalette;
                Color color = _colors[index];
                _brush.Color = color;
                _selPalette = index;
                _selectColor = color;
                // The old and new cells are both redrawn so the selection mark moves.
                Rectangle rect = GetPaletteRect(oldSelPalette);
                Rectangle rect2 = GetPaletteRect(index);
                this.Invalidate(rect, false);
                this.Invalidate(rect2, false);
                this.Update();

                _colorTip.Color = _colors[index];
                // The clicked cell also becomes the hovered cell, and the tip is refreshed with
                // its color.
                if (_hotPalette != index)
                {
                    _hotPalette = index;
                    _colorTip.Refresh();
                }
            }
        }

        private void pictureBox1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int index = HitTest(e);
            if (index != -1)
            {
                // Closes with OK and the double-clicked color without updating _selPalette.
                Color color = _colors[index];
                _selectColor = color;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void pictureBox1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int index = HitTest(e);
            if (index != -1)
            {
                _colorTip.Color = _colors[index];
                if (_hotPalette != index)
                {
                    Rectangle rect = GetPaletteRect(index);
                    rect = this.RectangleToScreen(rect);
                    // The tip is placed 16 * 3 / 2 = 24 pixels right of and below the cell's
                    // screen rectangle.
                    _colorTip.Left = rect.X + _unitSize * 3 / 2;
                    _colorTip.Top = rect.Bottom + _unitSize * 3 / 2;

                    Rectangle bounds = Screen.GetWorkingArea(this);
                    int max_width = bounds.Width;
                    int max_height = bounds.Height;

                    // If the tip would pass the working area's height, it moves above the cell. If
                    // it would pass the working area's width, it is pushed left to fit.
                    if (_colorTip.Bottom > max_height)
                    {
                        _colorTip.Top = rect.Top - (_colorTip.Height + _unitSize * 3 / 2);
                    }
                    if (_colorTip.Right > max_width)
                    {
                        _colorTip.Left = max_width - _colorTip.Width;
                    }

                    // Starts the delay only if no tip is shown or pending; moving between cells
                    // while a tip is visible just moves it.
                    if (_colorTipShow == false && _colorTipShowReq == false)
                    {
                        StartTimer();
                    }

                    int oldHotPalette = _hotPalette;
                    _hotPalette = index;
                    if (oldHotPalette != -1)
                    {
                        Rectangle rect2 = GetPaletteRect(oldHotPalette);
                        this.Invalidate(rect2, false);
                    }
                    Rectangle rect3 = GetPaletteRect(_hotPalette);
                    this.Invalidate(rect3, false);
                    this.Update();
                    _colorTip.Refresh();
                }
            }
            else
            {
                // Over an empty part of the box the tip hides, the hover mark is cleared and any
                // pending show is cancelled.
                if (_colorTipShow)
                {
                    _colorTip.Hide();
                    _colorTipShow = false;
                }
                if (_hotPalette != -1)
                {
                    Rectangle rect = GetPaletteRect(_hotPalette);
                    this.Invalidate(rect, false);
                }
                _hotPalette = -1;
                StopTimer();
            }
        }

        private void pictureBox1_MouseLeave(object sender, System.EventArgs e)
        {
            if (_colorTipShow)
            {
                _colorTip.Hide();
                _colorTipShow = false;
            }
            if (_hotPalette != -1)
            {
                Rectangle rect = GetPaletteRect(_hotPalette);
                this.Invalidate(rect, false);
            }
            _hotPalette = -1;
            StopTimer();
        }

        private void vScrollBar1_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            int newVal = e.NewValue;
            int oldVal = e.OldValue;
            switch (e.Type)	
            {
	            case ScrollEventType.SmallDecrement:
		            break;
	            case ScrollEventType.SmallIncrement:
		            break;
	            case ScrollEventType.LargeDecrement:
		            break;
	            case ScrollEventType.LargeIncrement:
		            break;
	            case ScrollEventType.ThumbPosition:
		            break;
	            case ScrollEventType.ThumbTrack:
		            break;
	            case ScrollEventType.First:
		            break;
	            case ScrollEventType.Last:
		            break;
	            case ScrollEventType.EndScroll:
		            break;
            }
            // Moves the grid by one 16-pixel row per scroll unit, using the change between old and
            // new value rather than the absolute value.
            _scrollPosY -= ((newVal - oldVal) * 16);
            pictureBox1.Refresh();
        }

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // SelectColor already holds the last clicked color; OK just closes with that result.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// [ヘルプ]ボタンを押した時の処理
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Timerからタイマー処理のルーチン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ColTipClock(object sender, System.EventArgs e)
        {
            // The tip appears only if the request is still pending; leaving the cells in the
            // meantime clears it through StopTimer.
            if (_colorTipShowReq)
            {
                _colorTip.Show(this);
                _colorTipShow = true;
            }
            StopTimer();
        }

        /// <summary>
        /// タイマースタート関数
        /// </summary>
        private void StartTimer()
        {
            timer1.Start();
            _colorTipShowReq = true;
        }

        /// <summary>
        /// タイマーストップ関数
        /// </summary>
        private void StopTimer()
        {
            timer1.Stop();
            _colorTipShowReq = false;
        }

        /// <summary>
        /// Turns scrolling on when there are more than 12 rows. For example, 20 rows give Maximum
        /// 20 - 12 = 8 with LargeChange 1, so the value runs 0 to 8 and the grid moves up to 128
        /// pixels.
        /// </summary>
        private void SetVScrollInfo()
        {
            int tmpMax = vScrollBar1.Maximum;
            int tmpLarge = vScrollBar1.LargeChange;
             
            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);

            bool g = (size.Height > _defYsize) ? true : false;
            if (g)
            {
                vScrollBar1.Maximum = size.Height - _defYsize;
                vScrollBar1.LargeChange = 1;
            }
            // If enablement or the range changes, the offset and value return to 0 so the grid and
            // scroll bar stay in step. When scrolling stays off, Maximum keeps its old value.
            if ((vScrollBar1.Enabled != g) ||
                (tmpMax != vScrollBar1.Maximum) ||
                (tmpLarge != vScrollBar1.LargeChange))
            {
                _scrollPosY = 0;
                vScrollBar1.Value = 0;
            }
            vScrollBar1.Enabled = g;
        }

        /// <summary>
        /// Scans cells in the same row-major order as the paint code, using the picture box
        /// coordinates carried by the mouse event. Returns the first cell that contains the point,
        /// or -1.
        /// </summary>
        private int HitTest(System.Windows.Forms.MouseEventArgs e)
        {
            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);

            Point pt = new Point(0, _scrollPosY);
            int hit = -1;

            Rectangle pos = new Rectangle(pt.X, pt.Y, _unitSize, _unitSize);

            for (int i = 0; i < size.Height; i++)
            {
                pos.Y = pt.Y + _unitSize * i;
                for (int j = 0; j < size.Width; j++)
                {
                    pos.X = pt.X + _unitSize * j;
                    if (((size.Width * i + j) < _colors.Length) && pos.Contains(e.X, e.Y))
                    {
                        return (size.Width * i + j);
                    }
                }
            }
            return (hit);
        }

        /// <summary>
        /// Returns the cell rectangle at the current scroll offset, or an empty rectangle for an
        /// index outside the grid, such as -1.
        /// </summary>
        private Rectangle GetPaletteRect(int index)
        {
            Rectangle rect = new Rectangle(0, 0, 0, 0);
            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);
            Point pt = new Point(0, _scrollPosY);
            Rectangle pos = new Rectangle(pt.X, pt.Y, _unitSize, _unitSize);

            for (int i = 0; i < size.Height; i++)
            {
                pos.Y = pt.Y + _unitSize * i;
                for (int j = 0; j < size.Width; j++)
                {
                    pos.X = pt.X + _unitSize * j;
                    if ((size.Width * i + j) == index)
                    {
                        return (pos);
                    }
                }
            }
            return (rect);
        }

        private void ColorDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
		    // Opens a topic in a compiled HTML help file when help is requested on the form.
		    Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, "html/hidd_ColorDialog.htm");
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and connects every event handler. The Cancel button is the form's
        /// CancelButton and returns DialogResult.Cancel, so Esc closes without changing the result
        /// to OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.buttonCancel = new System.Windows.Forms.Button();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(255, 12);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(96, 21);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Location = new System.Drawing.Point(13, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(194, 194);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDoubleClick);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(208, 12);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(19, 194);
            this.vScrollBar1.TabIndex = 3;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(255, 36);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 21);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "キャンセル(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ColorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(360, 230);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.helpProvider1.SetHelpKeyword(this, "html/hidd_ColorDialog.hml");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorDialog";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "色の選択";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColorDialog_Paint);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ColorDialog_HelpRequested);
            this.Load += new System.EventHandler(this.ColorDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
