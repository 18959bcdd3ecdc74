/*
 * Lets the user place a QR code part by dragging a rectangle over the view. A left click starts a
 * WinForms drag-and-drop loop on the view itself, and the drag events then track and draw the
 * area. DragEnter records the start point and moves the state from AreaBegin to AreaDrag. DragOver
 * redraws a dashed outline and keeps the latest point and rectangle. DragDrop, or
 * QueryContinueDrag when the drop happens outside the view, converts the area to output units and
 * adds a new part through the manager, while Escape, a non-left button or a cancelled drag reset
 * the tool.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using Pen = System.Drawing.Pen;
using Color = System.Drawing.Color;
using DashStyle = System.Drawing.Drawing2D.DashStyle;

namespace EvvoDex.Hosts.Fx20.Tools
{
    public class ImportQrCode : ToolBase
    {
        /// <summary>
        /// Steps of the drag: None until a left click, AreaBegin while the drag loop starts, and
        /// AreaDrag once DragEnter has a start point; any other value makes the handlers throw.
        /// </summary>
        protected enum ToolAction
        {
            None,
            AreaBegin,
            AreaDrag,
        }

        private ToolManager _manager;
        protected ToolAction _toolAction;
        protected PartsBase _parts;
        protected Point _beginPoint;
        /// <summary>
        /// Last pointer position seen in DragOver, in view client coordinates; it equals
        /// _beginPoint until the pointer moves.
        /// </summary>
        protected Point _pathPoint;
        /// <summary>
        /// Set when the pointer leaves the view during the drag, so QueryContinueDrag can finish a
        /// drop that DragDrop will not receive.
        /// </summary>
        private bool dragLeave;

        public ImportQrCode(ToolManager manager)
            : base(manager)
        {
            this._manager = manager;
        }

        public override void MouseDown(object sender, MouseEventArgs e)
        {
            // Any button other than the left one clears the provisional parts and ends the tool at
            // once, whatever the state.
            if (e.Button != MouseButtons.Left)
            {
                // 左ボタン以外が押されたのでキャンセル
                this.Manager.UpdateToolParts(this, null);
                this.ResetTool();
                return;
            }
            switch (this._toolAction)
            {
                case ToolAction.None:
                    Control view = sender as Control;
                    if (view == this.ViewControl)
                    {
                        this._toolAction = ToolAction.AreaBegin;
                        // DoDragDrop runs a modal loop and returns only after a drop or cancel,
                        // and the Drag handlers below run inside it; the empty rectangle is the
                        // starting drag data, which DragOver replaces.
                        view.DoDragDrop(Rectangle.Empty, DragDropEffects.Move);
                    }
                    break;
                case ToolAction.AreaBegin:
                    break;
                case ToolAction.AreaDrag:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            switch (this._toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.AreaBegin:
                    break;
                case ToolAction.AreaDrag:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public override void MouseUp(object sender, MouseEventArgs e)
        {
            switch (this._toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.AreaBegin:
                    break;
                case ToolAction.AreaDrag:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape ends the tool whatever the current state.
                this.Cancel();
                return;
            }
            switch (this._toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.AreaBegin:
                    break;
                case ToolAction.AreaDrag:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public override void KeyUp(object sender, KeyEventArgs e)
        {
            switch (this._toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.AreaBegin:
                    break;
                case ToolAction.AreaDrag:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        public override void DragEnter(object sender, DragEventArgs e)
        {
            this.dragLeave = false;
            Control view = sender as Control;
            // Only while a drag started by MouseDown is in progress does the view get an effect
            // and cursor here.
            if (this._toolAction == ToolAction.AreaBegin || this._toolAction == ToolAction.AreaDrag)
            {
                // E:エフェクトを指定
                e.Effect = e.AllowedEffect;
                // E:マウスカーソルを指定
                view.Cursor = Cursors.Default;
                // Re-entering the view after a DragLeave keeps the original start point, because
                // the state is already AreaDrag.
                if (this._toolAction == ToolAction.AreaBegin)
                {
                    // E:データの初期値はない
                    // E:ドラッグ開始位置を保持
                    this._beginPoint = view.PointToClient(new Point(e.X, e.Y));
                    this._pathPoint = this._beginPoint;
                    this._toolAction = ToolAction.AreaDrag;
                }
            }
        }

        public override void DragLeave(object sender, EventArgs e)
        {
            this.dragLeave = true;
        }

        public override void DragOver(object sender, DragEventArgs e)
        {
            Control view = sender as Control;
            // A drag that is not in AreaDrag, or whose effect differs from the allowed Move
            // effect, cancels the tool.
            if (this._toolAction != ToolAction.AreaDrag || e.Effect != e.AllowedEffect)
            {
                this.Cancel();
            }
            else
            {
                // E:以前の選択範囲を消すため再描画
                view.Refresh();
                
                // E:アンチエイリアスはなし(スクリーンがそうなっているので)
                Graphics graphic = view.CreateGraphics();
                Pen pen = new Pen(Color.Blue);
                pen.DashStyle = DashStyle.Dash;

                // E:ドラッグ地点
                Point point = view.PointToClient(new Point(e.X, e.Y));

                // E:線を引く
                Rectangle rect = new Rectangle(
                    Math.Min(point.X, this._beginPoint.X), Math.Min(point.Y, this._beginPoint.Y),
                    Math.Abs(point.X - this._beginPoint.X), Math.Abs(point.Y - this._beginPoint.Y));
                // The rectangle is normalised to a non-negative size for any drag direction: start
                // (50,40) and pointer (20,70) give X=20, Y=40, Width=30, Height=30.
                graphic.DrawRectangle(pen, rect);
                // The outline is drawn straight onto the screen and is not kept, so the next
                // Refresh erases it.
                pen.Dispose();
                graphic.Dispose();
                // E:矩形をD&Dの情報に格納
                e.Data.SetData(rect);
                // E:最終ドラッグ座標を格納
                this._pathPoint = point;
            }
        }

        public override void DragDrop(object sender, DragEventArgs e)
        {
            this.dragLeave = false;
            Control view = sender as Control;
            if (this._toolAction != ToolAction.AreaDrag || e.Effect != e.AllowedEffect)
            {
                this.Cancel();
            }
            else
            {
                // 指定された範囲内で挿入
                // E:情報から矩形を取得
                // With no DragOver (Mono's drop after a click without movement) the drag data holds no area.
                Rectangle rect = this._pathPoint == this._beginPoint ? Rectangle.Empty : (Rectangle)e.Data.GetData(typeof(Rectangle));
                // The rectangle is in view client pixels, and the manager converts it to the units
                // that part bounds use.
                RectangleF resultRect = this.Manager.TransformRectangleToOutputUnit(this.ViewControl, rect);
                RectD viewRect = new RectD(new PointD(resultRect.X, resultRect.Y), new SizeD(resultRect.Width, resultRect.Height));
                // E:ドラッグ線を削除
                view.Refresh();

                // E:カーソルのデフォルト化
                this.Manager.ViewControl.Cursor = null;
                // E:パーツの仮置き情報を削除
                this.Manager.UpdateToolParts(this, null);

                // E:入力データが正規ならば
                if (viewRect.Width > 0 && viewRect.Height > 0)
                {
                    // Any exception while creating or adding the part, including a null from
                    // CreateParts, is caught and reported with a warning box; the tool is reset
                    // afterwards in either case.
                    try
                    {
                        // E: パーツの生成
                        PartsBase parts = this.CreateParts();
                        if (parts == null)
                            throw new InvalidOperationException();
                        // E: バウンド設定
                        parts.Bounds = viewRect;
                        // E: パーツの追加
                        this.Manager.AddParts(this, parts);
                    }
                    catch
					{
                        MessageBox.Show("メモリが足りないため、QRコードの挿入ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

                // E:ツールは終了
                this.ResetTool();
            }
        }

        public override void QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            if (this.dragLeave && e.Action == DragAction.Drop)
            {
                // Used when the button is released outside the view: the area comes from the
                // stored start and last DragOver points, not from the drag data.
                RectD rect = new RectD(new PointD(this._beginPoint.X, this._beginPoint.Y), new PointD(this._pathPoint.X, this._pathPoint.Y));
                // Coordinates are truncated to whole pixels before the conversion to output units.
                Rectangle rectangle = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);
                RectangleF resultRect = this.Manager.TransformRectangleToOutputUnit(this.ViewControl, rectangle);
                RectD viewRect = new RectD(new PointD(resultRect.X, resultRect.Y), new SizeD(resultRect.Width, resultRect.Height));

                // E:カーソルのデフォルト化
                this.Manager.ViewControl.Cursor = null;
                // E:パーツの仮置き情報を削除
                this.Manager.UpdateToolParts(this, null);

                // E:入力データが正規ならば
                if (viewRect.Width > 0 && viewRect.Height > 0)
                {
                    // E: パーツの生成
                    PartsBase parts = this.CreateParts();
                    if (parts == null)
                        throw new InvalidOperationException();
                    // E: バウンド設定
                    parts.Bounds = viewRect;
                    // E: パーツの追加
                    this.Manager.AddParts(this, parts);
                }
                this.ResetTool();
                // Cleared so that a later drag does not take this path.
                this.dragLeave = false;
            }
            else if (e.Action == DragAction.Cancel)
            {
                this.dragLeave = false;
                // On cancel, such as Escape during the drag, the tool resets and the view is
                // refreshed to remove the dashed outline.
                this.Cancel();
                Control view = sender as Control;
                view.Refresh();
            }
        }

        public override void GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Stops WinForms from swapping in drag-drop cursors, so the cursor set in DragEnter
            // stays visible.
            e.UseDefaultCursors = false;
        }

        public override void Cancel()
        {
            this.ResetTool();
        }

        public override void ResetTool()
        {
            base.ResetTool();
            this._toolAction = ToolAction.None;
            // Any pending part held by the tool is disposed and dropped before the tool ends.
            if (this._parts != null)
            {
                this._parts.Dispose();
                this._parts = null;
            }
            // Tells the manager that this tool has finished, after the state is back to None.
            this.Manager.EndTool(this);
        }
    }
}
