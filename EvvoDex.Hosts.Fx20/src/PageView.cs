/*
 * A WinForms control that shows a page on a much larger desk, with zoom and scrolling, and keeps
 * one transform matrix from page coordinates to client coordinates. UpdateViewSettings rebuilds
 * that matrix from the zoom mode, ratio, origin choice, page size, client size and screen DPI,
 * along with the scroll extent and a centred scroll position. Layout, zoom-type, zoom-ratio and
 * page-size changes all lead into UpdateViewSettings. Scrolling then shifts the matrix by the
 * distance moved, measured against _curScrollPosition. Both paths end in OnMatrixChanged, which
 * repaints and raises MatrixChanged; the Transform methods convert between pixels and output units
 * through the same matrix.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EvvoDex.Core.Common;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// Pixel sizes are converted with Drawing.ToOutputUnit and ToSpecifiedUnit, using the DPI read
    /// from a new Graphics on each call, so page, desk and matrix values are all in output units.
    /// </summary>
    public class PageView : UserControl
    {
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem menuEditCut;
        private ToolStripMenuItem menuEditCopy;
        private ToolStripMenuItem menuEditPaste;
        private ToolStripMenuItem menuEditClear;
        private ToolStripMenuItem menuLayoutZOrderFront;
        private ToolStripMenuItem menuLayoutZOrderForward;
        private ToolStripMenuItem menuLayoutZOrderBackward;
        private ToolStripMenuItem menuLayoutZOrderBack;

        /// <summary>
        /// Picks which point of the page is coordinate zero; UpdateViewSettings and DeskBounds both
        /// branch on it.
        /// </summary>
        private OriginType _originType = OriginType.Center;
        private ZoomType _zoomType = ZoomType.Ratio;
        /// <summary>
        /// Zoom values are percentages, so 100 means a scale of 1 in the matrix.
        /// </summary>
        private double _zoomRatio = 100.0;
        private double _minZoomRatio = 1.0;
        private double _maxZoomRatio = 600.0;
        /// <summary>
        /// Step used by IncrementZoomRatio and DecrementZoomRatio, multiplied by the level passed
        /// in.
        /// </summary>
        private double _deltaZoomRatio = 5;
        private SizeD _pageSize = new SizeD(210.0, 297.0);
        private static readonly SizeD _defaultDeskSize
            = new SizeD(20001.0, 20001.0);
        /// <summary>
        /// The desk sets the scrollable extent: its size times the zoom becomes AutoScrollMinSize.
        /// </summary>
        private SizeD _deskSize = _defaultDeskSize;
        /// <summary>
        /// Maps page coordinates to client coordinates in output units. UpdateViewSettings rebuilds
        /// it, and OnScroll adds translations to it.
        /// </summary>
        private Matrix _matrix = default(Matrix);
        /// <summary>
        /// Becomes true whenever PastePoint is assigned, and is cleared only through the
        /// IsPastePoint setter.
        /// </summary>
        private bool _isPastePoint = false;
        private PointD _pastePoint = PointD.Empty;
        /// <summary>
        /// Last known scroll bar values in pixels, as positive numbers like HorizontalScroll.Value.
        /// OnScroll measures each move against it.
        /// </summary>
        private PointD _curScrollPosition = PointD.Empty;

        public PageView()
        {
            this.InitializeComponent();
            // base.OnMouseWheel raises MouseWheel, so this handler runs after the OnMouseWheel
            // override below has let the base move a bar.
            this.MouseWheel += new MouseEventHandler(this.PageView_MouseWheel);
        }

        /// <summary>
        /// Ctrl zooms one step, and Shift scrolls horizontally. Otherwise the vertical move the
        /// base already made is passed to OnScroll so the matrix follows it.
        /// </summary>
        private void PageView_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ctrl must be the only modifier; Ctrl+Shift matches neither branch and is treated as
            // a plain wheel scroll.
            if (ModifierKeys == Keys.Control)
            {
                if (e.Delta > 0)
                {
                    this.IncrementZoomRatio(1);
                }
                else
                {
                    this.DecrementZoomRatio(1);
                }
            }
            else if (ModifierKeys == Keys.Shift)
            {
                // Mono's wheel handling moves the vertical bar by its large step whatever VScroll
                // says, so the vertical bar is put back and the horizontal one takes the step.
                this.VerticalScroll.Value = (int)this._curScrollPosition.Y;
                HScrollProperties hscroll = this.HorizontalScroll;
                if (hscroll.Visible)
                {
                    // The value is clamped to Maximum - LargeChange + 1, the highest value a user
                    // can reach. With Maximum 1000 and LargeChange 200, it stops at 801. Wheel up
                    // (Delta > 0) moves left.
                    hscroll.Value = Math.Max(hscroll.Minimum, Math.Min(hscroll.Maximum - hscroll.LargeChange + 1,
                        hscroll.Value + (e.Delta > 0 ? -hscroll.LargeChange : hscroll.LargeChange)));
                    int oldvalue = (int)this._curScrollPosition.X;
                    int newvalue = hscroll.Value;
                    // The stored X is used as the old value, so OnScroll sees the true pixel
                    // distance. If clamping left the bar where it was, the values match and
                    // OnScroll only repaints.
                    this.OnScroll(new ScrollEventArgs(
                        ScrollEventType.ThumbPosition,
                        oldvalue, newvalue,
                        ScrollOrientation.HorizontalScroll));
                }
            }
            else
            {
                VScrollProperties vscroll = this.VerticalScroll;
                if (vscroll.Visible)
                {
                    // The base has already moved the vertical bar by now. Comparing it with the
                    // stored Y gives OnScroll the distance to shift the matrix.
                    int oldvalue = (int)this._curScrollPosition.Y;
                    int newvalue = vscroll.Value;
                    this.OnScroll(new ScrollEventArgs(
                        ScrollEventType.ThumbPosition,
                        oldvalue, newvalue,
                        ScrollOrientation.VerticalScroll));
                }
            }
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditClear = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderFront = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderForward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderBackward = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLayoutZOrderBack = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripSeparator toolStripSeparator;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageView));
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator
            // 
            toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            toolStripSeparator.Name = "toolStripSeparator4";
            toolStripSeparator.Size = new System.Drawing.Size(149, 6);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditCut,
            this.menuEditCopy,
            this.menuEditPaste,
            this.menuEditClear,
            toolStripSeparator,
            this.menuLayoutZOrderFront,
            this.menuLayoutZOrderForward,
            this.menuLayoutZOrderBackward,
            this.menuLayoutZOrderBack});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 208);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // menuEditCut
            // 
            this.menuEditCut.Image = ((System.Drawing.Image)(resources.GetObject("menuEditCut.Image")));
            this.menuEditCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEditCut.Name = "menuEditCut";
            this.menuEditCut.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X;
            this.menuEditCut.ShowShortcutKeys = false;
            this.menuEditCut.Size = new System.Drawing.Size(152, 22);
            this.menuEditCut.Text = "切り取り(&T)";
            // 
            // menuEditCopy
            // 
            this.menuEditCopy.Image = ((System.Drawing.Image)(resources.GetObject("menuEditCopy.Image")));
            this.menuEditCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEditCopy.Name = "menuEditCopy";
            this.menuEditCopy.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C;
            this.menuEditCopy.ShowShortcutKeys = false;
            this.menuEditCopy.Size = new System.Drawing.Size(152, 22);
            this.menuEditCopy.Text = "コピー(&C)";
            // 
            // menuEditPaste
            // 
            this.menuEditPaste.Image = ((System.Drawing.Image)(resources.GetObject("menuEditPaste.Image")));
            this.menuEditPaste.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuEditPaste.Name = "menuEditPaste";
            this.menuEditPaste.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V;
            this.menuEditPaste.ShowShortcutKeys = false;
            this.menuEditPaste.Size = new System.Drawing.Size(152, 22);
            this.menuEditPaste.Text = "貼り付け(&P)";
            // 
            // menuEditClear
            // 
            this.menuEditClear.Image = ((System.Drawing.Image)(resources.GetObject("menuEditClear.Image")));
            this.menuEditClear.ImageTransparentColor = System.Drawing.Color.White;
            this.menuEditClear.Name = "menuEditClear";
            this.menuEditClear.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.menuEditClear.ShowShortcutKeys = false;
            this.menuEditClear.Size = new System.Drawing.Size(152, 22);
            this.menuEditClear.Text = "削除(&D)";
            // 
            // menuLayoutZOrderFront
            // 
            this.menuLayoutZOrderFront.Image = ((System.Drawing.Image)(resources.GetObject("menuLayoutZOrderFront.Image")));
            this.menuLayoutZOrderFront.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuLayoutZOrderFront.Name = "menuLayoutZOrderFront";
            this.menuLayoutZOrderFront.Size = new System.Drawing.Size(152, 22);
            this.menuLayoutZOrderFront.Text = "最前面へ";
            // 
            // menuLayoutZOrderForward
            // 
            this.menuLayoutZOrderForward.Image = ((System.Drawing.Image)(resources.GetObject("menuLayoutZOrderForward.Image")));
            this.menuLayoutZOrderForward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuLayoutZOrderForward.Name = "menuLayoutZOrderForward";
            this.menuLayoutZOrderForward.Size = new System.Drawing.Size(152, 22);
            this.menuLayoutZOrderForward.Text = "前面へ";
            // 
            // menuLayoutZOrderBackward
            // 
            this.menuLayoutZOrderBackward.Image = ((System.Drawing.Image)(resources.GetObject("menuLayoutZOrderBackward.Image")));
            this.menuLayoutZOrderBackward.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuLayoutZOrderBackward.Name = "menuLayoutZOrderBackward";
            this.menuLayoutZOrderBackward.Size = new System.Drawing.Size(152, 22);
            this.menuLayoutZOrderBackward.Text = "背面へ";
            // 
            // menuLayoutZOrderBack
            // 
            this.menuLayoutZOrderBack.Image = ((System.Drawing.Image)(resources.GetObject("menuLayoutZOrderBack.Image")));
            this.menuLayoutZOrderBack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuLayoutZOrderBack.Name = "menuLayoutZOrderBack";
            this.menuLayoutZOrderBack.Size = new System.Drawing.Size(152, 22);
            this.menuLayoutZOrderBack.Text = "最背面へ";
            // 
            // PageView
            // 
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.DoubleBuffered = true;
            this.Name = "PageView";
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region ZoomType properties

        public OriginType OriginType
        {
            get
            {
                return this._originType;
            }
            set
            {
                // Unlike ZoomType and ZoomRatio, this setter does not call UpdateViewSettings. A
                // new origin takes effect only at the next layout, zoom or page-size change.
                if (value == this._originType)
                {
                    return;
                }
                this._originType = value;
            }
        }

        public ZoomType ZoomType
        {
            get
            {
                return this._zoomType;
            }
            set
            {
                if (value == this._zoomType)
                {
                    return;
                }
                this._zoomType = value;
                // Switching to a fit mode recomputes the ratio right away from the current client
                // size.
                this.UpdateViewSettings();
            }
        }

        public Double ZoomRatio
        {
            get
            {
                return this._zoomRatio;
            }
            set
            {
                // Clamps to the minimum and maximum, then rounds to two decimals. For example,
                // 123.456 becomes 123.46 and 0.5 becomes 1 with the default minimum. Rounding
                // first makes tiny differences compare equal, so they cause no redraw.
                Double newValue = value;
                newValue = Math.Max(newValue,
                    this.MinimumZoomRatio);
                newValue = Math.Min(newValue,
                    this.MaximumZoomRatio);
                newValue = Math.Round(newValue, 2);
                if (newValue == this._zoomRatio)
                {
                    return;
                }
                this._zoomRatio = newValue;
                this.UpdateViewSettings();
            }
        }

        public Double MinimumZoomRatio
        {
            get
            {
                return this._minZoomRatio;
            }
            set
            {
                // The minimum must be positive, because zoom divides and scales by it, and it must
                // not exceed the maximum.
                if ((value <= 0.0) ||
                    (value > this.MaximumZoomRatio))
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (value == this._minZoomRatio)
                {
                    return;
                }
                this._minZoomRatio = value;
                // Pulls the current ratio up to the new minimum. The ZoomRatio setter redraws only
                // if the value actually changes.
                this.ZoomRatio = Math.Max(this.ZoomRatio,
                    this.MinimumZoomRatio);
            }
        }

        public Double MaximumZoomRatio
        {
            get
            {
                return this._maxZoomRatio;
            }
            set
            {
                // The maximum is checked only against the minimum; positivity follows because the
                // minimum is always greater than zero.
                if (value < this.MinimumZoomRatio)
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (value == this._maxZoomRatio)
                {
                    return;
                }
                this._maxZoomRatio = value;
                this.ZoomRatio = Math.Min(this.ZoomRatio,
                    this.MaximumZoomRatio);
            }
        }

        public Double DeltaZoomRatio
        {
            get
            {
                return this._deltaZoomRatio;
            }
            set
            {
                // The step must lie within the current zoom range: 1 to 600 by default.
                if ((value < this.MinimumZoomRatio) ||
                    (value > this.MaximumZoomRatio))
                {
                    throw new ArgumentOutOfRangeException();
                }
                if (value == this._deltaZoomRatio)
                {
                    return;
                }
                this._deltaZoomRatio = value;
            }
        }

        public void IncrementZoomRatio(int level)
        {
            // The field is written directly rather than through the ZoomType setter, so no extra
            // UpdateViewSettings runs before the ratio change below.
            if (this._zoomType != ZoomType.Ratio)
            {
                this._zoomType = ZoomType.Ratio;
            }
            // With ratio 100, delta 5 and level 1, the result is 105. From 598 it would be clamped
            // to 600.
            this.ZoomRatio += this.DeltaZoomRatio * level;
        }

        public void DecrementZoomRatio(int level)
        {
            if (this._zoomType != ZoomType.Ratio)
            {
                this._zoomType = ZoomType.Ratio;
            }
            this.ZoomRatio -= this.DeltaZoomRatio * level;
        }

        #endregion

        #region size & bounds properties

        public SizeD DeskSize
        {
            get
            {
                return this._deskSize;
            }
        }

        public SizeD PageSize
        {
            get
            {
                return this._pageSize;
            }
        }

        /// <summary>
        /// Only the new size is converted with unit; oldSize is divided into it directly, so it
        /// must already be in output units for the ratio to mean anything.
        /// </summary>
        public void SetPageSize(UnitType unit, SizeD size, SizeD oldSize, bool landscape)
        {
            SizeD newSize = Drawing.ToOutputUnit(unit, size);
            if (newSize != this._pageSize)
            {
                this._pageSize = newSize;
                if (!(oldSize.IsEmpty))
                {
                    // The ratio compares widths, or heights when landscape. Going from 210 to 297
                    // wide gives about 1.414, which is passed to PaperSizeChanged listeners.
                    double ratio = newSize.Width / oldSize.Width;
                    if (landscape)
                    {
                        ratio = newSize.Height / oldSize.Height;
                    }
                    if (ratio != 1)
                    {
                        this.OnPaperSizeChanged(ratio);
                    }
                }
                this.UpdateViewSettings();
            }
        }

        public RectD DeskBounds
        {
            get
            {
                RectD deskBounds = new RectD(
                    0, 0,
                    this._deskSize.Width,
                    this._deskSize.Height);
                // Starting at minus the radii, the desk is placed around the origin. The cases
                // below then shift it by half the page size, in the same directions
                // UpdateViewSettings uses for each OriginType.
                double originX = -deskBounds.RadiusX;
                double originY = -deskBounds.RadiusY;
                
                SizeD offset = new SizeD(
                    this._pageSize.Width / 2,
                    this._pageSize.Height / 2);
                switch (this.OriginType)
                {
                    case OriginType.TopLeft:
                        originX += offset.Width;
                        originY += offset.Height;
                        break;
                    case OriginType.TopRight:
                        originX -= offset.Width;
                        originY += offset.Height;
                        break;
                    case OriginType.BottomLeft:
                        originX += offset.Width;
                        originY -= offset.Height;
                        break;
                    case OriginType.BottomRight:
                        originX -= offset.Width;
                        originY -= offset.Height;
                        break;
                    case OriginType.Center:
                        break;
                    default:
                        throw new NotSupportedException(
                            this.ZoomType.ToString());
                }
                deskBounds.Offset(originX, originY);
                return deskBounds;
            }
        }

        public RectangleF DisplayBounds
        {
            get
            {
                // Maps the control's Bounds, which are in pixels relative to the parent, back
                // through the inverse matrix into output units.
                return this.TransformRectangleToOutputUnit(this.Bounds);
            }
        }
        #endregion

        #region MatrixEvent

        /// <summary>
        /// 座標変換行列が変更されたときに発生します。
        /// </summary>
        public event EventHandler MatrixChanged;

        /// <summary>
        /// Every matrix change ends here, so a repaint is always queued before listeners run.
        /// </summary>
        protected void OnMatrixChanged()
        {
            this.Invalidate();

            if (this.MatrixChanged != null)
            {
                this.MatrixChanged(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Paste Point

        public bool IsPastePoint
        {
            get
            {
                return this._isPastePoint;
            }
            set
            {
                this._isPastePoint = value;
            }
        }

        public PointD PastePoint
        {
            get
            {
                return this._pastePoint;
            }
            set
            {
                this._pastePoint = value;
                // Assigning a point also turns IsPastePoint on.
                this._isPastePoint = true;
            }
        }

        #endregion

        #region ContextMenu Event

        /// <summary>
        /// Raised with the context menu strip as sender before the menu opens. With no handler
        /// attached, the menu is cancelled and never shows.
        /// </summary>
        public event EventHandler SetContextMenuState;

        /// <summary>
        /// Raised with the clicked ToolStripItem as sender, so handlers tell the commands apart by
        /// item.
        /// </summary>
        public event EventHandler DoContextMenu;
        #endregion

        #region layout events

        public event EventHandler PaperSizeChanged;

        protected void OnPaperSizeChanged(Double ratio)
        {
            if (this.PaperSizeChanged != null)
            {
                // The ratio is passed as the sender, boxed as a Double, so handlers must cast
                // sender rather than read EventArgs.
                this.PaperSizeChanged(ratio, EventArgs.Empty);
            }
        }
        #endregion



        #region ControlEvents

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Every layout pass, a resize included, recomputes fit zooms, rebuilds the matrix and
            // recentres the scroll position.
            this.UpdateViewSettings();
        }

        /// <summary>
        /// Ends in OnMatrixChanged from every supported zoom type. Each call puts the scroll
        /// position back at the desk centre, losing any earlier scrolling.
        /// </summary>
        protected void UpdateViewSettings()
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            SizeD pageSize = this._pageSize;
            SizeD deskSize = this._deskSize;

            Size clientSize;
            SizeD clientSizeF;
            clientSize = this.ClientSize;
            // The client size in pixels is turned into output units, so it compares directly with
            // the page size.
            clientSizeF = new SizeD(clientSize.Width, this.ClientSize.Height);
            clientSizeF = Drawing.ToOutputUnit(dpiX, dpiY, clientSizeF);

            // Fit modes leave a 10% margin. The default 210 × 297 page is fitted as 231 × 326.7.
            SizeD marginSize = pageSize;
            marginSize.Width *= 1.1;
            marginSize.Height *= 1.1;

            // For example, a client 462 units wide against a 231 margin width gives xrate 200,
            // meaning 200%.
            double xrate = clientSizeF.Width * 100 / marginSize.Width;
            double yrate = clientSizeF.Height * 100 / marginSize.Height;
            switch (this.ZoomType)
            {
                case ZoomType.FitWidth:
                    if (yrate < xrate)
                    {
                        xrate = clientSizeF.Width * 100 / marginSize.Width;
                    }
                    // Setting ZoomRatio re-enters this method when the rounded value changes. The
                    // inner call computes the same rate, finds it equal, builds the matrix and
                    // returns; the outer call then continues to Ratio and builds it again.
                    this.ZoomRatio = xrate;
                    goto case ZoomType.Ratio;
                case ZoomType.FitHeight:
                    if (xrate < yrate)
                    {
                        yrate = clientSizeF.Height * 100 / marginSize.Height;
                    }
                    this.ZoomRatio = yrate;
                    goto case ZoomType.Ratio;
                case ZoomType.FitBoth:
                    // Fits both ways by taking the smaller rate, so the whole margined page stays
                    // visible. Any fitted rate is still clamped to the zoom limits.
                    this.ZoomRatio = Math.Min(xrate, yrate);
                    goto case ZoomType.Ratio;
                case ZoomType.Ratio:
                    double zoom = this.ZoomRatio / 100;
                    double clientWidth = clientSizeF.Width / 2;
                    double clientHeight = clientSizeF.Height / 2;
                    double pageWidth = pageSize.Width / 2;
                    double pageHeight = pageSize.Height / 2;
                    // The offsets are half the page size with signs per origin, and zero for
                    // Center. This makes the page's centre land on the client's centre whichever
                    // corner is the origin.
                    switch (this.OriginType)
                    {
                        case OriginType.Center:
                            pageWidth = 0;
                            pageHeight = 0;
                            break;
                        case OriginType.TopLeft:
                            pageWidth = -pageWidth;
                            pageHeight = -pageHeight;
                            break;
                        case OriginType.TopRight:
                            pageHeight = -pageHeight;
                            break;
                        case OriginType.BottomLeft:
                            pageWidth = -pageWidth;
                            break;
                        case OriginType.BottomRight:
                            break;
                        default:
                            throw new NotSupportedException(
                                this.ZoomType.ToString());
                    }
                    // The matrix is built as: translate by the origin offset, scale by zoom, then
                    // translate by half the client size.
                    this._matrix.SetIdentity();
                    this._matrix.Translate(pageWidth, pageHeight);
                    this._matrix.Scale(zoom, zoom);
                    this._matrix.Translate(clientWidth, clientHeight);

                    SizeD specifiedClientSizeF = deskSize;
                    specifiedClientSizeF.Width *= zoom;
                    specifiedClientSizeF.Height *= zoom;
                    // Centres the view on the desk: (scaled desk − client) / 2. For example, desk
                    // 20001 at zoom 1 with client 200 gives 9900.5 before conversion to pixels and
                    // rounding.
                    PointD scrollPosition = (PointD)specifiedClientSizeF;
                    scrollPosition -= clientSizeF;
                    scrollPosition.X /= 2;
                    scrollPosition.Y /= 2;

                    specifiedClientSizeF = Drawing.ToSpecifiedUnit(
                        dpiX, dpiY, specifiedClientSizeF);
                    scrollPosition = Drawing.ToSpecifiedUnit(
                        dpiX, dpiY, scrollPosition);

                    double tmp = 0;
                    double tmp1 = 0;
                    tmp = specifiedClientSizeF.Width;
                    // Rounding happens after conversion to pixels, and halves round away from
                    // zero, so 9900.5 becomes 9901 rather than 9900.
                    tmp1 = Math.Round(tmp, MidpointRounding.AwayFromZero);
                    specifiedClientSizeF.Width = tmp1;
                    tmp = specifiedClientSizeF.Height;
                    tmp1 = Math.Round(tmp, MidpointRounding.AwayFromZero);
                    specifiedClientSizeF.Height = tmp1;
                    tmp = scrollPosition.X;
                    tmp1 = Math.Round(tmp, MidpointRounding.AwayFromZero);
                    scrollPosition.X = tmp1;
                    tmp = scrollPosition.Y;
                    tmp1 = Math.Round(tmp, MidpointRounding.AwayFromZero);
                    scrollPosition.Y = tmp1;
                    // The stored position must match what AutoScrollPosition is set to. Otherwise
                    // the next OnScroll would shift the matrix by a wrong distance.
                    this._curScrollPosition = scrollPosition;

                    this.AutoScrollMinSize = new Size(
                        (int)specifiedClientSizeF.Width,
                        (int)specifiedClientSizeF.Height);
                    // AutoScrollPosition takes positive values here, even though reading it back
                    // gives negatives.
                    this.AutoScrollPosition = new Point(
                        (int)scrollPosition.X,
                        (int)scrollPosition.Y);
                    this.OnMatrixChanged();
                    break;
                default:
                    throw new NotSupportedException(this.ZoomType.ToString());
            }
        }

        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);

            // An unchanged value only repaints. A real move shifts the matrix by the distance from
            // the stored position to the bars' current Values.
            if (e.NewValue != e.OldValue)
            {
                // Mono raises each bar's events with OldValue -1 and as HorizontalScroll, the
                // first before the bar's Value moves, so the old and new values are the stored
                // position and the bars' Values.
                PointD scrollPosition = new PointD(
                    this._curScrollPosition.X - this.HorizontalScroll.Value,
                    this._curScrollPosition.Y - this.VerticalScroll.Value);
                // Both axes are refreshed together, so a later event for either bar measures from
                // the latest position.
                this._curScrollPosition = new PointD(
                    this.HorizontalScroll.Value, this.VerticalScroll.Value);
                // If the bars moved right by 10 pixels (stored 100, now 110), the difference is
                // −10. After conversion to output units, the page moves left by that amount.
                if (!(scrollPosition.IsEmpty))
                {
                    Graphics g = this.CreateGraphics();
                    double dpiX = g.DpiX;
                    double dpiY = g.DpiY;
                    g.Dispose();

                    scrollPosition = Drawing.ToOutputUnit(
                        dpiX, dpiY, scrollPosition);
                    this._matrix.Translate(
                        (float)scrollPosition.X,
                        (float)scrollPosition.Y);
                    this.OnMatrixChanged();
                }
            }
            else
            {
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            System.Drawing.Drawing2D.GraphicsState state
                = e.Graphics.Save();
            // Paint handlers run under the matrix, so they draw in page coordinates. The earlier
            // Graphics state is restored afterwards.
            e.Graphics.Transform = new System.Drawing.Drawing2D.Matrix(
                Convert.ToSingle(this._matrix.M11),
                Convert.ToSingle(this._matrix.M12),
                Convert.ToSingle(this._matrix.M21),
                Convert.ToSingle(this._matrix.M22),
                Convert.ToSingle(this._matrix.OffsetX),
                Convert.ToSingle(this._matrix.OffsetY));
            base.OnPaint(e);
            e.Graphics.Restore(state);
        }

        /// <summary>
        /// Shift hides the vertical flag and the plain wheel hides the horizontal one, so the base
        /// wheel handling sees only one bar. Both flags are put back afterwards.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            bool origHScroll = this.HScroll;
            bool origVScroll = this.VScroll;

            if (ModifierKeys == Keys.Shift)
            {
                this.VScroll = false;
            }
            else
            {
                this.HScroll = false;
            }
            base.OnMouseWheel(e);

            this.HScroll = origHScroll;
            this.VScroll = origVScroll;
        }
        #endregion

        #region ContextMenu Event
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.SetContextMenuState != null) this.SetContextMenuState(sender, System.EventArgs.Empty);
            else e.Cancel = true;
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Clicks are ignored when no DoContextMenu handler is attached.
            if (this.DoContextMenu != null) this.DoContextMenu(e.ClickedItem, System.EventArgs.Empty);
        }


        /// <summary>
        /// Converts the location and size separately through the two methods below, each reading
        /// the DPI again.
        /// </summary>
        public RectangleF TransformRectangleToOutputUnit(Rectangle rect)
        {
            RectangleF rect1 =
                new RectangleF(this.TransformPointToOutputUnit(rect.Location),
                                        this.TransformSizeToOutputUnit(rect.Size));
            return rect1;
        }

        public PointF TransformPointToOutputUnit(Point point)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = this._matrix;
            // The inverse matrix turns client output units back into page coordinates.
            matrix.Invert();
            PointD p = matrix.Transform( Drawing.ToOutputUnit(dpiX, dpiY,
                new PointD(point.X, point.Y )));
            return new PointF(Convert.ToSingle(p.X), Convert.ToSingle(p.Y));
        }

        /// <summary>
        /// Uses the same inverse matrix path as TransformPointToOutputUnit, but for a size.
        /// </summary>
        public SizeF TransformSizeToOutputUnit(Size size)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = this._matrix;
            matrix.Invert();
            SizeD p = matrix.Transform( Drawing.ToOutputUnit(
                dpiX, dpiY, new SizeD(size.Width, size.Height)));
            return new SizeF(Convert.ToSingle(p.Width),
                Convert.ToSingle(p.Height));
        }

        public Rectangle TransformRectangleToClient(RectangleF rect)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = this._matrix;
            RectD r = Drawing.ToSpecifiedUnit(dpiX, dpiY,
                matrix.Transform( new RectD(rect.X, rect.Y,
                                            rect.Width, rect.Height)));
            // Convert.ToInt32 rounds halves to the nearest even number, so 2.5 becomes 2 and 3.5
            // becomes 4. This differs from the away-from-zero rounding in UpdateViewSettings.
            return new Rectangle(Convert.ToInt32(r.X),
                             Convert.ToInt32(r.Y),
                             Convert.ToInt32(r.Width),
                             Convert.ToInt32(r.Height));
        }

        /// <summary>
        /// The reverse of TransformPointToOutputUnit: apply the matrix, convert to pixels, then
        /// round with Convert.ToInt32.
        /// </summary>
        public Point TransformPointToClient(PointF point)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = this._matrix;
            PointD p = Drawing.ToSpecifiedUnit(dpiX, dpiY,
                matrix.Transform(new PointD(point.X, point.Y)));
            return new Point(Convert.ToInt32(p.X), Convert.ToInt32(p.Y));
        }

        /// <summary>
        /// Same path as TransformPointToClient, applied to a size.
        /// </summary>
        public Size TransformSizeToClient(SizeF size)
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            Matrix matrix = this._matrix;
            SizeD s = Drawing.ToSpecifiedUnit(dpiX, dpiY,
                matrix.Transform(new SizeD(size.Width, size.Height)));
            return new Size(Convert.ToInt32(s.Width), Convert.ToInt32(s.Height));
        }

        /// <summary>
        /// Width holds the horizontal DPI and Height the vertical DPI.
        /// </summary>
        public SizeD GetClientDpi()
        {
            Graphics g = this.CreateGraphics();
            double dpiX = g.DpiX;
            double dpiY = g.DpiY;
            g.Dispose();

            return new SizeD(dpiX, dpiY);
        }

        #endregion


    }
}
