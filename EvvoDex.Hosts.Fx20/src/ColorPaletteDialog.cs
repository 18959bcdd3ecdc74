/*
 * Shows a color array as a grid of 16-pixel cells, 12 per row, in a picture box, and lets the user
 * select, edit, add, delete or restore colors; the result is read back through Colors. Colors must
 * be set, and hold at least one color, before the dialog loads. DefaultColors must be set before
 * the restore button is used. Painting, hit testing and GetPaletteRect each rebuild the same
 * layout from _colors.Length, _defXsize, _unitSize and _scrollPosY, so those values must agree.
 * Moving the mouse over a cell marks it hot and starts a 700 ms timer that shows a ColorTip popup;
 * leaving the cells hides the popup and cancels a pending show.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EvvoDex.CustomControl.Fx20;

namespace EvvoDex.Hosts.Fx20
{
    public class ColorPaletteDialog : Form
    {

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposing components also disposes timer1, because timer1 was created inside that
        /// container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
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
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(255, 100);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(96, 21);
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "カラー編集(&E)";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(255, 125);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(96, 21);
            this.buttonAdd.TabIndex = 1;
            this.buttonAdd.Text = "カラー追加(&A)";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(255, 150);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(96, 21);
            this.buttonDelete.TabIndex = 1;
            this.buttonDelete.Text = "カラー削除(&D)";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // buttonDefault
            // 
            this.buttonDefault.Location = new System.Drawing.Point(255, 175);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(96, 21);
            this.buttonDefault.TabIndex = 1;
            this.buttonDefault.Text = "標準に戻す(&I)";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(255, 36);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(96, 21);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonHelp
            // 
            this.buttonHelp.Location = new System.Drawing.Point(255, 60);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(96, 21);
            this.buttonHelp.TabIndex = 1;
            this.buttonHelp.Text = "ヘルプ(&H)";
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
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
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Location = new System.Drawing.Point(208, 12);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(19, 194);
            this.vScrollBar1.TabIndex = 3;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // ColorPaletteDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(360, 230);
            this.Controls.Add(this.vScrollBar1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.helpProvider1.SetHelpKeyword(this, "html/hidd_palette_config.htm");
            this.helpProvider1.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorPaletteDialog";
            this.helpProvider1.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "パレット編集";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ColorPaletteDialog_Paint);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ColorPaletteDialog_HelpRequested);
            this.Load += new System.EventHandler(this.ColorPaletteDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonDefault;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private Timer timer1;
        private HelpProvider helpProvider1;

        /// <summary>
        /// Pixel side of one cell; every position and scroll offset is a multiple of it, so index
        /// 13 sits at row 1, column 1, at (16, 16 + _scrollPosY).
        /// </summary>
        private int _unitSize = 16;

        /// <summary>
        /// Add, delete and restore replace this array through Array.Resize, so a reference taken
        /// earlier may not reflect later changes.
        /// </summary>
        private Color[] _colors;
        private Color[] _defaultColors;
        /// <summary>
        /// Holds the selected cell's color, which seeds the edit and add dialogs.
        /// </summary>
        private SolidBrush _brush;
        /// <summary>
        /// Index of the cell under the mouse, or -1 when the pointer is over no cell.
        /// </summary>
        private int _hotPalette = -1;
        private int _selPalette;
        /// <summary>
        /// Columns per row; the row count is the ceiling of length / 12, so 61 colors give (61 +
        /// 11) / 12 = 6 rows.
        /// </summary>
        private int _defXsize = 12;
        /// <summary>
        /// Rows visible without scrolling: 12 rows × 16 px = 192 px, inside the 194-px picture box.
        /// </summary>
        private int _defYsize = 12;
        private ColorTip _colorTip;
        /// <summary>
        /// True while the popup is visible.
        /// </summary>
        private bool _colorTipShow = false;
        /// <summary>
        /// True while the timer is running and a show is still pending.
        /// </summary>
        private bool _colorTipShowReq = false; 
        /// <summary>
        /// Vertical pixel offset of the grid, zero or negative, kept equal to -vScrollBar1.Value ×
        /// _unitSize.
        /// </summary>
        private int _scrollPosY;

        public Color[] Colors
        {
            // After the dialog closes, read the palette back from here rather than from the array
            // that was passed in, because add, delete and restore replace the array.
            get { return _colors; }
            set { _colors = value; }
        }
        public Color[] DefaultColors
        {
            set { _defaultColors = value; }
        }

        /// <summary>
        /// The timer's Tick drives the delayed popup; 700 ms is the hover delay before it appears.
        /// </summary>
        public ColorPaletteDialog()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            _colorTip = new ColorTip();

            this.timer1.Tick += new EventHandler(ColTipClock);
            this.timer1.Interval = 700;
        }

        private void ColorPaletteDialog_Load(object sender, EventArgs e)
        {
            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);
            // Indexing element 0 fails on an empty array; starting on index 0 matches the initial
            // _selPalette of 0.
            _brush = new SolidBrush(_colors[0]);
            MaskCtrlAddDelBtn();
            SetVScrollInfo();
        }

        private void ColorPaletteDialog_Paint(object sender, PaintEventArgs e)
        {
            // Any repaint of the form redraws the whole grid.
            pictureBox1.Refresh();
        }

        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            //paint color
            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);
            // A negative Y shifts the grid up by whole rows when scrolled.
            Point offset = new Point(0, _scrollPosY);
            Graphics g = e.Graphics;

            g.Clear(Color.White);

            System.Drawing.Drawing2D.GraphicsState gs = g.Save();
            Pen bluePen = new Pen(Color.LightGray, 1);
            Pen whitePen = new Pen(Color.White, 1);
            Pen blackPen = new Pen(Color.Black, 1);
            Pen focusPen1 = new Pen(Color.White, 1);
            Pen focusPen2 = new Pen(Color.Black, 1f);
            focusPen2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            Rectangle rect = new Rectangle(offset.X,offset.Y,_unitSize,_unitSize);
            // Cell index is 12 × row + column; slots past the last color in the final row are
            // skipped.
            for (int h = 0; h < size.Height; h++)
            {
                rect.Y = offset.Y + _unitSize * h;
                for (int w = 0; w < size.Width; w++)
                {
                    rect.X =  offset.X + _unitSize * w;
                    if ((size.Width * h + w) >= _colors.Length) continue;

                    // Fills a 1-pixel inset, then restores rect so the next column starts from the
                    // full cell.
                    rect.Inflate(-1, -1);
                    Color c = _colors[size.Width * h + w];
                    SolidBrush bu = new SolidBrush(c);
                    g.FillRectangle(bu, rect);
                    rect.Inflate(1, 1);

                    // DrawRectangle covers width + 1 pixels, so a 16×16 cell at (16,16) gets its
                    // border drawn as (16,16,15,15) and its fill as (17,17,14,14).
                    Rectangle _rect = new Rectangle(rect.X, rect.Y, (rect.Width - 1), (rect.Height - 1));
                    g.DrawRectangle(bluePen, _rect);

                    //Selected
                    if ((size.Width * h + w) == _selPalette)
                    {
                        // Selection draws a white ring 1 px in and a black ring 2 px in; the later
                        // Inflate(2,2) returns _rect to the border so the hot marks start from the
                        // same place.
                        _rect.Inflate(-1, -1);
                        g.DrawRectangle(whitePen, _rect);
                        _rect.Inflate(-1, -1);
                        g.DrawRectangle(blackPen, _rect);
                        _rect.Inflate(2, 2);
                    }

                    //Focused
                    if ((size.Width * h + w) == _hotPalette)
                    {
                        // Hover draws white rings 1 and 2 px in, then moves back out 1 px and
                        // overdraws that ring with a dotted black pen.
                        _rect.Inflate(-1, -1);
                        g.DrawRectangle(focusPen1, _rect);
                        _rect.Inflate(-1, -1);
                        g.DrawRectangle(focusPen1, _rect);
                        _rect.Inflate(1, 1);
                        g.DrawRectangle(focusPen2, _rect);
                    }
                }
            }//for

            g.Restore(gs);
        }//pictureBox1_Paint

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a left-button release selects a cell; a miss returns -1 and leaves the
            // selection unchanged.
            if (e.Button != MouseButtons.Left) return;
            int index = HitTest(e);
            if (index != -1)
            {
                int oldIndex = _selPalette;

                Color c = _colors[index];
                _brush.Color = c;
                _selPalette = index;

                // The old and new cell areas are invalidated on the form; the grid itself is
                // redrawn through the form's Paint handler.
                Rectangle rect1 = GetPaletteRect(oldIndex);
                Rectangle rect2 = GetPaletteRect(index);
                Invalidate(rect1,false);
                Invalidate(rect2,false);
                this.Update();

                _colorTip.Color = _colors[index];

                // Marking the clicked cell hot keeps the next MouseMove over it from moving the
                // popup.
                if (_hotPalette != index)
                {
                    _hotPalette = index;
                    _colorTip.Refresh();
                }
            }
        }//pictureBox1_MouseUp

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            int index = HitTest(e);
            if (index != -1)
            {
                _colorTip.Color = _colors[index];

                // Work is done only on entering a new cell, so moving within one cell keeps the
                // popup still.
                if (_hotPalette != index)
                {
                    Rectangle rect = GetPaletteRect(index);
                    rect = this.RectangleToScreen(rect);
                    // The popup is placed 24 px right of and below the cell's screen rectangle;
                    // for a cell with X = 100 and Bottom = 200 it goes to (124, 224).
                    _colorTip.Left = rect.X + _unitSize * 3 / 2;
                    _colorTip.Top = rect.Bottom + _unitSize * 3 / 2;

                    Rectangle area = Screen.GetWorkingArea(this);
                    int width = area.Width;
                    int height = area.Height;
                    // These checks use the working area's height and width; on a bottom overflow
                    // the popup moves above the cell, and on a right overflow it is pulled left.
                    if (_colorTip.Bottom > height)
                        _colorTip.Top = rect.Top - (_colorTip.Height + _unitSize * 3 / 2);
                    if (_colorTip.Right > width)
                        _colorTip.Left = width - _colorTip.Width;

                    //show colorTip
                    if (_colorTipShow == false && _colorTipShowReq == false)
                        StartTimer();

                    int oldIndex = _hotPalette;
                    _hotPalette = index;
                    Rectangle rect1;
                    // The previous hot cell is repainted to erase its focus marks.
                    if(oldIndex != -1)
                    {
                        rect1 = GetPaletteRect(oldIndex);
                        Invalidate(rect1, false);
                    }
                    Rectangle rect2 = GetPaletteRect(_hotPalette);
                    Invalidate(rect2, false);
                    this.Update();
                    _colorTip.Refresh();
                }
            }
            else
            {
                //hide colorTip
                if (_colorTipShow == true)
                {
                    // Reached over empty slots past the last color or outside the grid: the popup
                    // is hidden, the focus marks are erased and a pending show is cancelled.
                    _colorTip.Hide();
                    _colorTipShow = false;
                }

                //erase focus rect
                if (_hotPalette != -1)
                {
                    Rectangle rect = GetPaletteRect(_hotPalette);
                    Invalidate(rect, false);
                }

                StopTimer();

                _hotPalette = -1;
            }
        }//pictureBox1_MouseMove

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            //hide colorTip
            if (_colorTipShow == true)
            {
                // Same cleanup as MouseMove off the cells, for when the pointer leaves the picture
                // box entirely.
                _colorTip.Hide();
                _colorTipShow = false;
            }

            //erase focus rect
            if (_hotPalette != -1)
            {
                Rectangle rect = GetPaletteRect(_hotPalette);
                Invalidate(rect, false);
            }
            StopTimer();

            _hotPalette = -1;
        }//pictureBox1_MouseLeave

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            int newValue = e.NewValue;
            int oldValue = e.OldValue;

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

            // The offset moves by the value change in rows: going from 0 to 3 subtracts 48, giving
            // -48 and lifting the grid three rows.
            _scrollPosY -= ((newValue - oldValue) * _unitSize);

            pictureBox1.Refresh();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            ColorEditDialog dlg = new ColorEditDialog();
            dlg.Color = _brush.Color;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The result is written at the selected index, and only that cell is redrawn.
                _colors[_selPalette] = dlg.Color;
                _brush.Color = dlg.Color;
                Rectangle rect = GetPaletteRect(_selPalette);
                pictureBox1.Invalidate(rect,false);
                pictureBox1.Refresh();
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            ColorEditDialog dlg = new ColorEditDialog();
            // The dialog starts from a copy of the selected color.
            dlg.Color = Color.FromArgb(_brush.Color.A,_brush.Color.R,_brush.Color.G,_brush.Color.B);
            if (dlg.ShowDialog() == DialogResult.OK)
            {

                int oldHeight = (_colors.Length + (_defXsize - 1)) / _defXsize;

                int newIndex = _colors.Length;
                // The new color is appended at the end and becomes the selection.
                Array.Resize(ref _colors, _colors.Length + 1);
                _colors[newIndex] = dlg.Color;

                _brush.Color = dlg.Color;
                _selPalette = newIndex;

                // The warning appears when the count reaches 180; MaskCtrlAddDelBtn then disables
                // Add.
                if (_colors.Length >= 180) MessageBox.Show("これ以上の色の追加はできませんのでご注意ください。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                MaskCtrlAddDelBtn();
                SetVScrollInfo();

                //Update valueSCrollBar for scrolling.
                int height = (_colors.Length + (_defXsize - 1)) / _defXsize;
                // When a new row appears beyond the visible 12, the view scrolls to the bottom to
                // show the new cell. Adding to 144 colors gives 13 rows, so Value becomes 1 and
                // _scrollPosY becomes -16.
                if (height != oldHeight)
                {
                    if (height >= _defYsize)
                    {
                        vScrollBar1.Value = height - _defYsize;
                        _scrollPosY = -vScrollBar1.Value * _unitSize;
                    }
                }

                pictureBox1.Refresh();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            //確認メッセージ
            if (MessageBox.Show("指定の色をパレットから削除します。よろしいですか？",
                Application.ProductName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) return;

            int oldHeight = (_colors.Length + (_defXsize - 1)) / _defXsize;

            int delIndx = _selPalette;

            // Later colors shift down one place before the array shrinks by one.
            for (int indx = delIndx; indx < (_colors.Length - 1) ; indx++)
            {
                _colors[indx] = _colors[indx+1];
            }
            Array.Resize(ref _colors, _colors.Length - 1);

            // Deleting the last color moves the selection to the new last: with 61 colors,
            // deleting index 60 leaves length 60, so the selection becomes 59.
            if (delIndx == _colors.Length) delIndx--;

            Color c = _colors[delIndx];
            _brush.Color = c;
            _selPalette = delIndx;

            // Delete is enabled only above 60, so this path stops at 60 colors and warns at that
            // count.
            if (_colors.Length <= 60) MessageBox.Show("これ以上の色の削除はできませんのでご注意ください。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

            MaskCtrlAddDelBtn();
            SetVScrollInfo();

            //Update valueSCrollBar for scrolling.
            int height = (_colors.Length + (_defXsize - 1)) / _defXsize;
            // When the row count drops, SetVScrollInfo has already reset the view to the top. If
            // the selected row is then below the visible rows, it scrolls so that row is the last
            // visible one; index 150 is row 12, giving Value 1.
            if (height < oldHeight)
            {
                int rowN = _selPalette / _defXsize;
                if (rowN >= _defYsize)
                {
                    vScrollBar1.Value = rowN - _defYsize + 1;
                    _scrollPosY = -vScrollBar1.Value * _unitSize;
                }
            }

            pictureBox1.Refresh();
        }

        private void buttonDefault_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("パレットを初期状態に戻します。よろしいですか？",
                Application.ProductName,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) != DialogResult.Yes) return;

            // Copies the defaults into a resized working array, then selects index 0 and scrolls
            // to the top.
            Array.Resize(ref _colors, _defaultColors.Length);
            Array.Copy(_defaultColors, _colors, _defaultColors.Length);

            _brush.Color = _colors[0];
            _selPalette = 0;
            _scrollPosY = 0;
            pictureBox1.Refresh();

            SetVScrollInfo();
        }

        /// <summary>
        /// The dialog closes with OK through the button's DialogResult; this handler adds nothing.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {

        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Both the Help button and F1 open the same help-file topic.
            Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, "html/hidd_palette_config.htm");
        }
        private void ColorPaletteDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "Wideprnp.chm", HelpNavigator.Topic, "html/hidd_palette_config.htm");
        }

        /// <summary>
        /// The timer fires once: the popup is shown if the request is still pending, then the timer
        /// stops.
        /// </summary>
        private void ColTipClock(object sender, EventArgs e)
        {
            if (_colorTipShowReq)
            {
                _colorTip.Show(this);
                _colorTipShow = true;
            }
            StopTimer();
        }//ColTipClock

        private void StartTimer()
        {
            timer1.Start();
            _colorTipShowReq = true;
        }//StartTimer

        private void StopTimer()
        {
            timer1.Stop();
            _colorTipShowReq = false;
        }//StopTimer

        /// <summary>
        /// Add is enabled below 180 colors and Delete above 60, keeping the user-edited count
        /// between 60 and 180.
        /// </summary>
        private void MaskCtrlAddDelBtn()
        {
            bool e;

            e = (_colors.Length < 180);
            buttonAdd.Enabled = e;

            e = (_colors.Length > 60);
            buttonDelete.Enabled = e;
        }

        /// <summary>
        /// With more than 12 rows, Maximum is the number of extra rows and LargeChange is 1, so
        /// Value can reach Maximum; 180 colors give 15 rows and a Maximum of 3.
        /// </summary>
        private void SetVScrollInfo()
        {
            int oldMax = vScrollBar1.Maximum;
            int oldLarg = vScrollBar1.LargeChange;

            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);
            bool enabled = size.Height > _defYsize;
            if (enabled)
            {
                vScrollBar1.Maximum = size.Height - _defYsize;
                vScrollBar1.LargeChange = 1;
            }

            // A change in enabled state, Maximum or LargeChange sends the view back to the top;
            // with 12 rows or fewer, Maximum is left as it was.
            bool reset = ((vScrollBar1.Enabled != enabled) || (oldMax != vScrollBar1.Maximum) || (oldLarg != vScrollBar1.LargeChange));

            if (reset)
            {
                _scrollPosY = 0;
                vScrollBar1.Value = 0;
            }

            vScrollBar1.Enabled = enabled;
        }//SetVScrollInfo

        /// <summary>
        /// Walks the same layout as painting and returns the first cell containing the point in
        /// picture-box coordinates, or -1.
        /// </summary>
        private int HitTest(MouseEventArgs e)
        {
            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);
            Point offset = new Point(0, _scrollPosY);



            int index = -1;
            Rectangle rect = new Rectangle(offset.X, offset.Y, _unitSize, _unitSize);
            for (int h = 0; h < size.Height; h++)
            {
                rect.Y = offset.Y + (_unitSize * h);
                for (int w = 0; w < size.Width; w++)
                {
                    rect.X = offset.X + (_unitSize * w);

                    if ((size.Width * h + w) >= _colors.Length) continue;
                    if (rect.Contains(e.X, e.Y))
                    {
                        return (size.Width * h + w);
                    }
                }
            }

            return index;
        }//HitTest

        /// <summary>
        /// Returns the cell rectangle in picture-box coordinates, including the scroll offset, or
        /// an empty rectangle when the index matches no slot, such as -1.
        /// </summary>
        private Rectangle GetPaletteRect(int index)
        {
            Rectangle rectRet = new Rectangle(0, 0, 0, 0);

            Size size = new Size(_defXsize, (_colors.Length + (_defXsize - 1)) / _defXsize);
            Point offset = new Point(0, _scrollPosY);

            Rectangle rect = new Rectangle(offset.X, offset.Y, _unitSize, _unitSize);
            for (int h = 0; h < size.Height; h++)
            {
                rect.Y = offset.Y + (_unitSize * h);
                for (int w = 0; w < size.Width; w++)
                {
                    rect.X = offset.X + (_unitSize * w);

                    if ((size.Width * h + w) == index)
                    {
                        return rect;
                    }
                }
            }

            return rectRet;
        }
    }
}
