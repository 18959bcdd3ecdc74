/*
 * Drives the selection and editing tool of a layout view as a state machine: MouseDown sets
 * _toolAction, later mouse, key and drag events act on it, and ResetTool, which Cancel calls,
 * returns it to None and calls Manager.EndTool. Part drags edit the clones in _dstPartsList that
 * the manager draws as a preview, and the left release copies the result back to _srcPartsList.
 * Guide bar moves and area selection run inside ViewControl.DoDragDrop and are finished by the
 * Drag handlers. The public commands for clipboard, deletion, locking, grouping, ordering,
 * rotation, flipping and alignment change the selected parts of Manager.PartsList at once.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Pstyle.Parts.Text;
using EvvoDex.Pstyle.Parts.Barcode;
using EvvoDex.Pstyle.Common;
using Matrix = EvvoDex.Core.Common.Matrix;
using Rectangle = System.Drawing.Rectangle;
using Pen = System.Drawing.Pen;
using Color = System.Drawing.Color;
using DashStyle = System.Drawing.Drawing2D.DashStyle;
using ConfigSettings = EvvoDex.Pstyle.Common.ConfigSettings;

namespace EvvoDex.Hosts.Fx20.Tools
{
    /// <summary>
    /// Selection and editing tool. A drag edits clones held in _dstPartsList, shown as a preview,
    /// and copies the result back to the source parts on left mouse up. Cancel throws the clones
    /// away without touching the sources.
    /// </summary>
    public class Editing : ToolBase
    {
        /// <summary>
        /// State of the tool between mouse, key and drag events. Every handler switches on it, and
        /// any value not listed throws NotSupportedException.
        /// </summary>
        protected enum ToolAction
        {
            /// <summary>
            /// Idle. A mouse down starts from here and hover only updates the cursor. The command
            /// shortcuts in KeyUp and the arrow nudges in PreviewKeyDown work only in this state.
            /// </summary>
            None,
            /// <summary>
            /// Dragging the body of one or more selected parts. The release commits the new
            /// locations, or adds copies when Ctrl alone is held.
            /// </summary>
            Move,
            /// <summary>
            /// Dragging a rotate handle of the single selected editable part. The angle snaps to
            /// quarter turns.
            /// </summary>
            Rotate,
            /// <summary>
            /// Dragging a resize handle of the single selected editable part. ResizeParts builds
            /// the new bounds on every move.
            /// </summary>
            Resize,
            /// <summary>
            /// Dragging an edit handle. The handle type picks what moves: a line or Bezier point, a
            /// rectangle's corner radius or an arc end.
            /// </summary>
            MovePoints,
            /// <summary>
            /// MouseMove, MouseUp, KeyUp, PreviewKeyDown and KeyDown (apart from its Escape check)
            /// take no action in this state.
            /// </summary>
            TextEdit,
            /// <summary>
            /// Set just before the area selection drag starts. DragEnter moves it on to AreaDrag
            /// once the starting corner is known.
            /// </summary>
            AreaBegin,
            /// <summary>
            /// Area selection drag in progress. DragOver draws the rubber band, and DragDrop
            /// selects the parts it covers.
            /// </summary>
            AreaDrag,
            /// <summary>
            /// A guide bar came in by drag while the tool was idle. A drop inside the client area
            /// adds it through Manager.AddGuideBar.
            /// </summary>
            GuideImport,
            /// <summary>
            /// A guide bar already in the view is being dragged. A drop inside the client area
            /// updates it, and a drop outside removes it.
            /// </summary>
            GuideMove,
        }

        /// <summary>
        /// Returned to None by ResetTool. Apart from MouseDown, only DragEnter moves it forward, to
        /// GuideImport or AreaDrag.
        /// </summary>
        protected ToolAction _toolAction = ToolAction.None;

        /// <summary>
        /// Kept in view client pixels. Each use converts it with ConvertByMultiply(0.01f) and then
        /// into the unit of the part being edited.
        /// </summary>
        protected Point _beginPoint = new Point();
        /// <summary>
        /// Handle under the cursor. MouseDown keeps it for the drag, and Resize and MovePoints read
        /// its Type and Bounds on every move and at release. Hover in MouseMove also overwrites it
        /// while idle, and ResetTool clears it.
        /// </summary>
        protected Handle _handle = null;
        /// <summary>
        /// Index into PointBase.Points of the point being dragged. -1 means no point was matched,
        /// and MovePoints then changes nothing.
        /// </summary>
        protected int _pointsIndex = -1;
        /// <summary>
        /// True only while the last DragEnter accepted the drag. QueryContinueDrag reads it to tell
        /// a drop outside the view.
        /// </summary>
        protected bool _dragEnter = false;
        /// <summary>
        /// Last guide bar accepted by DragEnter. QueryContinueDrag passes it to
        /// Manager.RemoveGuideBar when a moved guide is dropped outside the view.
        /// </summary>
        protected GuideBar _guideBar = null;

        /// <summary>
        /// Parts grabbed at mouse down. The tool only references them and does not own them.
        /// </summary>
        protected PartsCollection _srcPartsList = new PartsCollection();
        /// <summary>
        /// Clones of _srcPartsList in the same order, so index i in one list matches index i in the
        /// other. Stays empty until the first mouse move of a drag, and the clones are disposed in
        /// ResetTool.
        /// </summary>
        protected PartsCollection _dstPartsList = new PartsCollection();

        /// <summary>
        /// Shown from the first move of a Move drag, and again when Ctrl is released during one.
        /// </summary>
        protected readonly Cursor _moveCursor = Cursors.SizeAll;
        /// <summary>
        /// Shown in a Move drag while Ctrl is held, the key that makes the release add copies
        /// instead of moving the parts.
        /// </summary>
        protected readonly Cursor _copyCursor = Cursors.Hand;


        /// <summary>
        /// Only hands the manager to ToolBase. Every field starts from its initializer, so the tool
        /// starts idle with both part lists empty.
        /// </summary>
        public Editing(ToolManager manager)
            : base(manager)
        {
        }


        /// <summary>
        /// Starts every drag. In the idle state it works out what the press begins. In any other
        /// state it goes straight to the shared cleanup at the end, which deletes one empty text or
        /// QR part.
        /// </summary>
        public override void MouseDown(object sender, MouseEventArgs e)
        {
            // Any button other than left aborts the current operation and discards the preview.
            if (e.Button != MouseButtons.Left)
            {
                Cancel();
                return;
            }

            // Live list owned by the manager. Index order is draw order, so LastIndex is the part
            // drawn on top, which is why the hit tests below walk backwards.
            PartsCollection partsList = Manager.PartsList;

            switch (_toolAction)
            {
                // Press with the tool idle. Tries, in this order: a handle of a single selected
                // part, the body of a selected part, a new part under the cursor, a guide bar, and
                // finally an area selection.
                case ToolAction.None:
                    {
                        //--------------------------------------------------
                        // シフトキーによる選択
                        //--------------------------------------------------
                        if (Control.ModifierKeys == Keys.Shift)
                        {
                            // Set when the toggle turned a selection off, so that the manager's
                            // current selection can move on to another part.
                            bool isCanceled = false;
                            // Walks from the end of the list, so the part drawn on top is hit
                            // first.
                            for (int i = partsList.LastIndex; i >= 0; i--)
                            {
                                PartsBase tempParts = partsList[i];
                                // The hit test scales the pixel location by 0.01 and then works in
                                // the part's own unit, the same conversion used by every hit test
                                // in this method.
                                if (IsContains(tempParts, ConvertByMultiply(0.01f, e.Location)))
                                {
                                    // Shift+click toggles the selection of the topmost part under
                                    // the cursor.
                                    tempParts.Selected = !tempParts.Selected;
                                    // Only the first part that is hit is toggled, so one
                                    // Shift+click changes at most one part.
                                    if (tempParts.Selected)
                                    {
                                        break;
                                    }
                                    else
                                    {
                                        isCanceled = true;
                                        break;
                                    }
                                }
                            }
                            // When the toggle deselected a part, the topmost part still selected
                            // becomes the manager's current selection.
                            if (isCanceled)
                            {
                                // Runs only after a part was deselected. If no part is left
                                // selected, the loop finds nothing and the manager is not told.
                                for (int i = partsList.LastIndex; i >= 0; i--)
                                {
                                    PartsBase tempParts = partsList[i];
                                    if (tempParts.Selected)
                                    {
                                        // The manager's current selection follows the topmost part
                                        // that is still selected.
                                        Manager.SelectParts(this, tempParts);
                                        break;
                                    }
                                }
                                isCanceled = false;
                            }
                            // Shift+click skips handle and drag detection and goes straight to the
                            // empty-part cleanup below.
                            goto case ToolAction.Move;
                        }

                        // Built top-first by the backward walk, so selectPartsList[0] is the
                        // topmost selected part.
                        PartsCollection selectPartsList = new PartsCollection();
                        for (int i = partsList.LastIndex; i >= 0; i--)
                        {
                            PartsBase parts = partsList[i];
                            if (parts.Selected)
                            {
                                selectPartsList.Add(parts);
                            }
                        }

                        // Handles are only offered when exactly one part is selected and that part
                        // is editable.
                        if (selectPartsList.Count == 1)
                        {
                            // A single selected part is the only case that can produce a handle,
                            // so _srcPartsList holds exactly one part during Rotate, Resize and
                            // MovePoints.
                            PartsBase selectedParts = selectPartsList[0];
                            // Editable false marks a locked part. It offers no handles, although a
                            // press on its body can still start a Move below.
                            if (selectedParts.Editable)
                            {
                                // The handle hit test runs in the part's own unit, not in pixels.
                                _handle = Manager.HitTestHandles(selectedParts, ConvertToSpecifiedUnit(selectedParts.Unit, ConvertByMultiply(0.01f, e.Location)));
                                // Null when the press misses every handle of the part. The body
                                // tests below then run.
                                if (_handle != null)
                                {
                                    _srcPartsList = selectPartsList;
                                    _beginPoint = e.Location;
                                    // The cursor is taken from the handle, so it keeps that shape
                                    // for the whole drag.
                                    ViewControl.Cursor = _handle.Cursor;

                                    // The handle type is a flag set. Resize wins over Rotate, and
                                    // Rotate wins over Edit, when more than one flag is set.
                                    if ((_handle.Type & HandleTypes.Resize) > 0)
                                    {
                                        _toolAction = ToolAction.Resize;
                                    }
                                    else if ((_handle.Type & HandleTypes.Rotate) > 0)
                                    {
                                        _toolAction = ToolAction.Rotate;
                                    }
                                    else if ((_handle.Type & HandleTypes.Edit) > 0)
                                    {
                                        // MovePoints also needs to know which stored point the
                                        // handle belongs to. That index is found next.
                                        _toolAction = ToolAction.MovePoints;

                                        // Only PointBase parts have a point list. For other parts
                                        // _pointsIndex stays -1, and the radius and arc handles do
                                        // not read it.
                                        PointBase parts = selectedParts as PointBase;
                                        if (parts != null)
                                        {
                                            int length = parts.Points.Count;
                                            PointD[] points = parts.Points.ToArray();
                                            // Points are moved into rendered coordinates, because
                                            // the handle bounds are in rendered space.
                                            parts.RenderMatrix.Transform(points);

                                            // In a closed shape the last point repeats the first
                                            // one. Leaving it out makes a hit on that spot resolve
                                            // to index 0.
                                            if (parts.Closed)
                                            {
                                                length--;
                                            }

                                            // Searches backwards, so where handles overlap the
                                            // later point wins.
                                            for (int i = length - 1; i >= 0; i--)
                                            {
                                                // Each rendered point is tested against the handle
                                                // bounds, so the match is made in the same space as
                                                // the handle hit test.
                                                if (_handle.Bounds.Contains(points[i]))
                                                {
                                                    // The first match from the end is kept. When no
                                                    // point lies inside the handle bounds, _pointsIndex
                                                    // stays -1.
                                                    _pointsIndex = i;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (e.Clicks > 1)
                                {
                                    IsContains(selectedParts, ConvertByMultiply(0.01f, e.Location));
                                }
                            }
                        }

                        // No handle was hit, so a press on any selected part starts a move of the
                        // whole selection.
                        if (_toolAction == ToolAction.None)
                        {
                            // Covers presses that hit no handle, and every press made while zero
                            // or several parts are selected.
                            foreach (PartsBase tempParts in selectPartsList)
                            {
                                if (IsContains(tempParts, ConvertByMultiply(0.01f, e.Location)))
                                {
                                    // Every selected part, locked ones included, is stored as a
                                    // source. MouseUp later moves only the editable ones, but
                                    // copies all of them.
                                    _srcPartsList = selectPartsList;
                                    _beginPoint = e.Location;
                                    _toolAction = ToolAction.Move;

                                    break;
                                }
                            }
                        }

                        // Nothing selected was hit. The old selection is dropped and the topmost
                        // part under the cursor is selected and grabbed for a move.
                        if (_toolAction == ToolAction.None)
                        {
                            // The old selection is cleared before the new hit test. A press that
                            // hits no part therefore leaves nothing selected when the guide bar
                            // and area checks run.
                            foreach (PartsBase parts in selectPartsList)
                            {
                                parts.Selected = false;
                            }
                            selectPartsList.Clear();

                            // Walks from the top, so the part drawn last wins where parts overlap.
                            // Only that one part is selected and grabbed.
                            for (int i = partsList.LastIndex; i >= 0; i--)
                            {
                                PartsBase parts = partsList[i];
                                if (IsContains(parts, ConvertByMultiply(0.01f, e.Location)))
                                {
                                    parts.Selected = true;
                                    selectPartsList.Add(parts);

                                    _srcPartsList = selectPartsList;
                                    _beginPoint = e.Location;
                                    _toolAction = ToolAction.Move;

                                    break;
                                }
                            }

                            if (_toolAction != ToolAction.None)
                            {
                                // The manager is told about the new selection only when a part was
                                // actually found.
                                Manager.SelectParts(this, selectPartsList[0]);
                            }
                        }

                        //--------------------------------------------------
                        // ガイド移動
                        //--------------------------------------------------
                        if (_toolAction == ToolAction.None)
                        {
                            // ガイドバーをクリックした場合
                            GuideBar guideBar = Manager.HitTestGuideBar(this, ConvertByMultiply(0.01f, e.Location));
                            // Starts a drag of the guide bar. DoDragDrop does not return until the
                            // drag ends, and the Drag* handlers run while it is in progress.
                            if (guideBar != null)
                            {
                                // The state is set before DoDragDrop, so DragEnter and DragOver
                                // treat the data as a moved guide and not as an imported one.
                                _toolAction = ToolAction.GuideMove;
                                ViewControl.DoDragDrop(guideBar, DragDropEffects.Move);
                                // The drop ends the tool; no area drag follows (Mono would wait for another click).
                                goto case ToolAction.Move;
                            }
                        }

                        //--------------------------------------------------
                        // 矩形選択
                        //--------------------------------------------------
                        if (_toolAction == ToolAction.None)
                        {
                            // Area selection is carried out as a drag whose data is a Rectangle.
                            // DragOver replaces that Rectangle with the rectangle being drawn.
                            _toolAction = ToolAction.AreaBegin;
                            // DoDragDrop blocks until the drag finishes. DragEnter, DragOver and
                            // DragDrop, or QueryContinueDrag on a cancel, run during the call and
                            // normally end with Cancel, which puts the state back to None.
                            ViewControl.DoDragDrop(Rectangle.Empty, DragDropEffects.Move);
                            // Under Mono a release without movement ends the drag with no drop or cancel.
                            if (_toolAction != ToolAction.None) { Cancel(); }
                            // Runs only after the area drag has finished. The press position
                            // becomes the paste point for a later Paste.
                            Manager.SetPastePoint(ConvertToSpecifiedUnit(UnitType.Pixel, ConvertByMultiply(0.01f, e.Location)));
                        }

                    }
                    // Every idle press also runs the cleanup below, whatever it started.
                    goto case ToolAction.Move;

                // Every press ends here. An unselected text part whose text is empty, or an
                // unselected QrCode whose code is empty, is deleted. Only the last such part found
                // is removed per press.
                case ToolAction.Move:
                case ToolAction.Rotate:
                case ToolAction.Resize:
                case ToolAction.MovePoints:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    {
                        // Only unselected parts qualify, so an empty text part that this press has
                        // just selected is kept, while one that a Shift+click has just deselected
                        // can be deleted.
                        PartsBase deleteParts = null;
                        foreach (PartsBase tempParts in partsList)
                        {
                            // TypeAlign parts are never removed by this cleanup.
                            if (!tempParts.Selected && tempParts is TextBase && !(tempParts is TypeAlign))
                            {
                                TextBase textParts = tempParts as TextBase;
                                // string.IsNullOrEmpty treats a null text the same as an empty
                                // one, so both are deleted.
                                if (string.IsNullOrEmpty(textParts.TextText.Text))
                                {
                                    deleteParts = tempParts;
                                }
                            }
                            else if (!tempParts.Selected && tempParts is QrCode)
                            {
                                QrCode codeParts = tempParts as QrCode;
                                // The same null-or-empty test is applied to the QrCode's Code.
                                if (string.IsNullOrEmpty(codeParts.Code))
                                {
                                    deleteParts = tempParts;
                                }
                            }
                        }
                        if (deleteParts != null)
                        {
                            // Removal goes through the manager's DeleteParts, not the DeleteParts
                            // method of this class.
                            Manager.DeleteParts(deleteParts);
                        }
                    }
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// While idle, hover only updates the cursor. During a drag, each move rebuilds the preview
        /// from the untouched sources and the press point, so the preview always shows the whole
        /// motion since the press.
        /// </summary>
        public override void MouseMove(object sender, MouseEventArgs e)
        {
            PartsCollection partsList = Manager.PartsList;

            switch (_toolAction)
            {
                case ToolAction.None:
                    {
                        // Hover with no button pressed only updates the cursor: a guide bar cursor
                        // when nothing is selected, otherwise the cursor of the handle under the
                        // mouse.
                        if (e.Button == MouseButtons.None)
                        {
                            // Rebuilt on every hover move, in the same top-first order as in
                            // MouseDown.
                            PartsCollection selectPartsList = new PartsCollection();
                            for (int i = partsList.LastIndex; i >= 0; i--)
                            {
                                PartsBase parts = partsList[i];
                                if (parts.Selected)
                                {
                                    selectPartsList.Add(parts);
                                }
                            }

                            // When two or more parts are selected, neither branch below runs and
                            // the cursor keeps its last shape.
                            if (selectPartsList.Count == 0)
                            {
                                GuideBar guideBar = Manager.HitTestGuideBar(this, ConvertByMultiply(0.01f, e.Location));
                                if (guideBar != null)
                                {
                                    ViewControl.Cursor = guideBar.Cursor;
                                }
                                else
                                {
                                    ViewControl.Cursor = Cursors.Default;
                                }

                            }
                            else if (selectPartsList.Count == 1)
                            {
                                PartsBase selectedParts = selectPartsList[0];
                                if (selectedParts.Editable)
                                {
                                    // Writes _handle during hover as well. MouseDown runs the same
                                    // hit test again at the press, so a stale value from hover is
                                    // replaced before any drag.
                                    _handle = Manager.HitTestHandles(selectedParts, ConvertToSpecifiedUnit(selectedParts.Unit, ConvertByMultiply(0.01f, e.Location)));
                                    if (_handle != null)
                                    {
                                        ViewControl.Cursor = _handle.Cursor;
                                    }
                                    else
                                    {
                                        ViewControl.Cursor = Cursors.Default;
                                    }
                                }
                            }

                        }
                    }
                    break;

                case ToolAction.Move:
                    {
                        // A drag needs a part grabbed at the press and the left button still down.
                        // Moves with other buttons are ignored.
                        if ((_srcPartsList.Count > 0) && (e.Button == MouseButtons.Left))
                        {
                            // The first move of a drag clones the sources and hands the clones to
                            // the manager as the preview. A failed clone is reported as a shortage
                            // of memory and cancels the drag.
                            if (_dstPartsList.Count == 0)
                            {
                                // The cursor is set once, on the first move, so a copy cursor that
                                // KeyDown sets later is not overwritten by each move.
                                ViewControl.Cursor = _moveCursor;
                                try
                                {
                                    // CloneCopy fills _dstPartsList in the order of _srcPartsList,
                                    // which keeps index i of both lists on the same part.
                                    _dstPartsList.CloneCopy(_srcPartsList);
                                }
                                catch
                                {
                                    Cancel();
                                    MessageBox.Show("メモリが足りないため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    // Leaves the Move case before the loop, because Cancel has
                                    // already emptied both lists.
                                    break;
                                }

                                // From here on the manager draws the clones. The sources stay as
                                // they were until the release.
                                Manager.UpdateToolPartsList(this, _dstPartsList);
                            }

                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase sourceParts = _srcPartsList[i];
                                PartsBase targetParts = _dstPartsList[i];

                                // The offset is always measured from the press point against the
                                // untouched source, so moves never add up over many events.
                                PointD beginPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, _beginPoint));
                                PointD currentPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, e.Location));
                                // Example in the part's unit: a press at (10, 10) and a current
                                // point at (14, 9) give an offset of (4, -1).
                                SizeD offset = PointD.Subtract(currentPoint, beginPoint);

                                // Shift keeps only the larger axis of the motion. Example: an
                                // offset of (3, -5) becomes (0, -5).
                                if (Control.ModifierKeys == Keys.Shift)
                                {
                                    if (Math.Abs(offset.Width) < Math.Abs(offset.Height))
                                    {
                                        offset.Width = 0;
                                    }
                                    else
                                    {
                                        offset.Height = 0;
                                    }
                                }
                                // Keeps the clone's size and places it at the source location plus
                                // the offset, so LimitBounds sees the full box. Example: a source
                                // at (10, 10) and an offset of (4, -1) give (14, 9) before
                                // clamping.
                                RectD rectTarget = targetParts.Bounds;
                                rectTarget.Location = PointD.Add(sourceParts.Location, offset);

                                // Clamps the moved bounds into the configured layout area before
                                // the location is applied.
                                rectTarget = LimitBounds(rectTarget);

                                // Only the location is applied, so the width and height caps in
                                // LimitBounds never change the part during a move.
                                targetParts.Location = rectTarget.Location;
                            }
                        }
                    }
                    break;

                case ToolAction.Rotate:
                    {
                        if ((_srcPartsList.Count > 0) && (e.Button == MouseButtons.Left))
                        {
                            if (_dstPartsList.Count == 0)
                            {
                                try
                                {
                                    _dstPartsList.CloneCopy(_srcPartsList);
                                }
                                catch
                                {
                                    Cancel();
                                    MessageBox.Show("メモリが足りないため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }

                                Manager.UpdateToolPartsList(this, _dstPartsList);
                            }

                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase sourceParts = _srcPartsList[i];
                                PartsBase targetParts = _dstPartsList[i];

                                // Both points are converted into the part's unit, the same space
                                // as the bounds center used below.
                                PointD beginPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, _beginPoint));
                                PointD currentPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, e.Location));

                                // The rotation angle is the change in direction from the part's
                                // center to the press point and to the current point.
                                PointD center = sourceParts.Bounds.Center;

                                // CalculateLineDegree gives the direction from the center to each
                                // point. Their difference is the turn made since the press.
                                double begin = Angles.CalculateLineDegree(center, beginPoint);
                                double current = Angles.CalculateLineDegree(center, currentPoint);

                                // The snapping below always leaves 0, 90, 180 or 270, with the
                                // sign of this raw difference, whatever its size.
                                double angle = current - begin;

                                // Snaps to 90 degree steps and keeps the sign. Example: 50 becomes
                                // 90, -200 becomes -180, and 30 or 320 become 0.
                                bool minus = (angle < 0);
                                // The sign is set aside so that the bins below only deal with the
                                // size of the turn.
                                angle = Math.Abs(angle);
                                if ((45 <= angle) && (angle < 135))
                                {
                                    angle = 90;
                                }
                                else if ((135 <= angle) && (angle < 225))
                                {
                                    angle = 180;
                                }
                                else if ((225 <= angle) && (angle < 315))
                                {
                                    angle = 270;
                                }
                                else
                                {
                                    angle = 0;
                                }
                                if (minus)
                                {
                                    angle *= -1;
                                }

                                // With one axis mirrored the drag direction is reversed, so the
                                // sign of the angle is inverted.
                                if ((sourceParts.FlipType == FlipType.Horizontal) || (sourceParts.FlipType == FlipType.Vertical))
                                {
                                    angle *= -1;
                                }

                                // Always relative to the source angle, so each event replaces the
                                // preview angle instead of adding to it.
                                targetParts.RotationAngle = sourceParts.RotationAngle + angle;
                            }
                        }
                    }
                    break;

                case ToolAction.Resize:
                    {
                        if ((_srcPartsList.Count > 0) && (e.Button == MouseButtons.Left))
                        {
                            if (_dstPartsList.Count == 0)
                            {
                                try
                                {
                                    _dstPartsList.CloneCopy(_srcPartsList);
                                }
                                catch
                                {
                                    Cancel();
                                    MessageBox.Show("メモリが足りないため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }

                                Manager.UpdateToolPartsList(this, _dstPartsList);
                            }

                            // Shift must be the only modifier. ModifierKeys is compared as a
                            // whole, so Ctrl+Shift does not lock the aspect ratio.
                            bool isEqualRatio = Control.ModifierKeys == Keys.Shift;

                            PartsBase sourceParts;
                            PartsBase targetParts;
                            // Declared outside the loop. Each pass assigns a new clone to it and
                            // disposes that clone before the next pass.
                            PartsBase tempParts = null;

                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                sourceParts = _srcPartsList[i];
                                targetParts = _dstPartsList[i];

                                PointD beginPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, _beginPoint));
                                PointD currentPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, e.Location));
                                SizeD offset = PointD.Subtract(currentPoint, beginPoint);

                                // The offset is taken again in the part's local, unrotated frame
                                // through the inverse render matrix. This replaces the screen
                                // offset from the previous line.
                                Matrix matrix = sourceParts.RenderMatrix;
                                matrix.Invert();
                                // Because the inverse render matrix is applied, a drag along one
                                // screen axis on a rotated part can become a change along the
                                // other local axis, which is the frame ResizeParts works in.
                                offset = PointD.Subtract(matrix.Transform(currentPoint), matrix.Transform(beginPoint));

                                try
                                {
                                    // A throwaway clone receives the new bounds. It is disposed at
                                    // the end of each pass.
                                    tempParts = targetParts.Clone();
                                }
                                catch
                                {
                                    if (tempParts != null)
                                    {
                                        tempParts.Dispose();
                                    }
                                    // Cancel empties both part lists and ends the tool, so the
                                    // break after the warning leaves the loop at once.
                                    Cancel();
                                    MessageBox.Show("メモリが足りないため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }

                                // ResizeParts reads the source bounds and writes only the Bounds
                                // and Location of tempParts. The preview clone is not changed
                                // until the type checks below.
                                HandleTypes handleType = ResizeParts(sourceParts, isEqualRatio, offset, ref tempParts);

                                RectD rectTemp = tempParts.Bounds;
                                // Limits the computed bounds to the layout area before they reach
                                // the preview.
                                tempParts.Bounds = LimitBounds(rectTemp);

                                // TypeAlign is tested before TextBase because it is handled
                                // through TextBase.Resize. Text parts resize through their own
                                // method, using the handle type and the modifier keys.
                                if (targetParts is TypeAlign)
                                {
                                    TypeAlign tempSource = (TypeAlign)targetParts;
                                    ((TextBase)tempSource).Resize((uint)_handle.Type, sourceParts, tempParts.Bounds, Control.ModifierKeys);
                                }
                                else if (targetParts is TextBase)
                                {
                                    TextBase tempSource = (TextBase)targetParts;
                                    tempSource.Resize((uint)_handle.Type, sourceParts, tempParts.Bounds, Control.ModifierKeys);
                                }
                                else if (targetParts is QrCode)
                                {
                                    // A QrCode takes the bounds and then fits itself to them.
                                    targetParts.Bounds = tempParts.Bounds;

                                    QrCode tempSource = (QrCode)targetParts;
                                    tempSource.FitBounds();
                                }
                                else
                                {
                                    targetParts.Bounds = tempParts.Bounds;
                                }

                                // The throwaway clone is disposed on every pass, so each move
                                // allocates and releases one extra clone per part.
                                tempParts.Dispose();
                            }
                        }
                    }
                    break;

                case ToolAction.MovePoints:
                    {
                        if ((_srcPartsList.Count > 0) && (e.Button == MouseButtons.Left))
                        {
                            if (_dstPartsList.Count == 0)
                            {
                                try
                                {
                                    _dstPartsList.CloneCopy(_srcPartsList);
                                }
                                catch
                                {
                                    Cancel();
                                    MessageBox.Show("メモリが足りないため、編集操作ができませんでした。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                }
                                // Done only on the first move, when the clones are created. Later
                                // moves write into the same reset clones.
                                foreach (PartsBase parts in _dstPartsList)
                                {
                                    PointBase temp = parts as PointBase;
                                    if (temp != null)
                                    {
                                        // The clones have their matrix reset, so the points
                                        // written into them below are already rendered positions
                                        // (see the transform before the write).
                                        temp.ResetMatrix();
                                    }
                                }

                                Manager.UpdateToolPartsList(this, _dstPartsList);
                            }

                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase sourceParts = _srcPartsList[i];
                                PartsBase targetParts = _dstPartsList[i];

                                PointD beginPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, _beginPoint));
                                PointD currentPoint = ConvertToSpecifiedUnit(sourceParts.Unit, ConvertByMultiply(0.01f, e.Location));
                                // This screen-space offset is replaced below by the offset in the
                                // part's local frame.
                                SizeD offset = PointD.Subtract(currentPoint, beginPoint);

                                // For a line end the offset is measured from the stored point, not
                                // from the press point. With Shift the cursor is snapped
                                // horizontally or vertically to the other end of the line.
                                if (_handle.Type == HandleTypes.LinePoint)
                                {
                                    PointBase parts = sourceParts as PointBase;
                                    beginPoint = parts.Points[_pointsIndex];
                                    // Point 0 is snapped against point 1, and any other index is
                                    // snapped against point 0.
                                    currentPoint = GetAdjustPoint(parts.Points[_pointsIndex == 0 ? 1 : 0], currentPoint);
                                }

                                // Maps both points into the part's unrotated frame, as Resize
                                // does, so the offset matches the frame of the stored points.
                                Matrix matrix = sourceParts.RenderMatrix;
                                matrix.Invert();
                                offset = PointD.Subtract(matrix.Transform(currentPoint), matrix.Transform(beginPoint));

                                switch (_handle.Type)
                                {
                                    case HandleTypes.LinePoint:
                                    case HandleTypes.BezierAnchor:
                                    case HandleTypes.BezierControl1:
                                    case HandleTypes.BezierControl2:
                                        {
                                            if (_pointsIndex < 0)
                                            {
                                                break;
                                            }

                                            // A part that is not a PointBase leaves the preview
                                            // unchanged for these handle types.
                                            PointBase sourcePoints = sourceParts as PointBase;
                                            PointBase targetPoints = targetParts as PointBase;
                                            if ((sourcePoints == null) || (targetPoints == null))
                                            {
                                                break;
                                            }

                                            // The stored point is moved in the local frame and
                                            // then mapped with the source's render matrix, which
                                            // gives the rendered position the reset clone needs.
                                            // Example: a stored point (2, 3) plus an offset of (1,
                                            // 0) gives (3, 3) before the transform.
                                            PointD pointOrg = sourcePoints.Points[_pointsIndex];
                                            PointD pointDst = PointD.Add(pointOrg, offset);
                                            pointDst = sourceParts.RenderMatrix.Transform(pointDst);
                                            targetPoints.Points[_pointsIndex] = pointDst;

                                            // In a closed shape the last point repeats point 0, so
                                            // both are moved together.
                                            if (_pointsIndex == 0 && sourcePoints.Closed)
                                            {
                                                targetPoints.Points[(targetPoints.Points.LastIndex)] = pointDst;
                                            }
                                        }
                                        break;

                                    case HandleTypes.Radius:
                                        {
                                            EvvoDex.Core.Parts.Figures.Rectangle sourceRect = sourceParts as EvvoDex.Core.Parts.Figures.Rectangle;
                                            EvvoDex.Core.Parts.Figures.Rectangle targetRect = targetParts as EvvoDex.Core.Parts.Figures.Rectangle;
                                            if ((sourceRect == null) || (targetRect == null))
                                            {
                                                break;
                                            }

                                            // The radius is rebuilt from the source radius on each
                                            // move, so moves never add up. Example: a radius of
                                            // 2x2 and an offset of (1, 0.5) give 3x2.5.
                                            SizeD sizeOrg = sourceRect.RadiusSize;
                                            targetRect.RadiusSize = SizeD.Add(sizeOrg, offset);
                                        }
                                        break;

                                    case HandleTypes.ArcPoint:
                                        {
                                            EvvoDex.Core.Parts.Figures.Arc sourceArc = sourceParts as EvvoDex.Core.Parts.Figures.Arc;
                                            EvvoDex.Core.Parts.Figures.Arc targetArc = targetParts as EvvoDex.Core.Parts.Figures.Arc;
                                            if ((sourceArc == null) || (targetArc == null))
                                            {
                                                break;
                                            }

                                            // Takes the arc's render matrix again to compare its
                                            // ends with the handle bounds in rendered space.
                                            matrix = sourceArc.RenderMatrix;
                                            PointD startPoint = sourceArc.StartPoint;
                                            PointD endPoint = sourceArc.EndPoint;
                                            // Whichever arc end lies under the grabbed handle, in
                                            // rendered space, is the one that moves. The start
                                            // point is checked first.
                                            if (_handle.Bounds.Contains(matrix.Transform(startPoint)))
                                            {
                                                // Arc ends are kept in local coordinates, so the
                                                // local offset is added directly with no transform.
                                                targetArc.StartPoint = PointD.Add(startPoint, offset);
                                            }
                                            else if (_handle.Bounds.Contains(matrix.Transform(endPoint)))
                                            {
                                                targetArc.EndPoint = PointD.Add(endPoint, offset);
                                            }
                                        }
                                        break;

                                    // Any other handle type leaves the preview unchanged.
                                    default:
                                        break;
                                }
                            }
                        }
                    }
                    break;

                case ToolAction.TextEdit:
                    break;

                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // 処理無し
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Commits the preview that MouseMove built back to the sources for the action in progress,
        /// then cancels. A release in the idle or drag-and-drop states does nothing, because the
        /// Drag handlers finish those.
        /// </summary>
        public override void MouseUp(object sender, MouseEventArgs e)
        {
            PartsCollection partsList = Manager.PartsList;

            switch (_toolAction)
            {
                case ToolAction.None:
                    // 処理無し
                    break;

                case ToolAction.Move:
                    if (e.Button == MouseButtons.Left)
                    {
                        // _dstPartsList is still empty when the mouse did not move after the
                        // press. A plain click therefore commits nothing and only resets the tool.
                        if ((_srcPartsList.Count > 0) && (_dstPartsList.Count > 0))
                        {
                            // Ctrl held at release makes a copy: clones of the preview are added
                            // and the sources stay where they were.
                            bool isCopy = Control.ModifierKeys == Keys.Control;

                            // 全ての移動後で再描画する
                            if (isCopy)
                            {
                                // Redraw is batched until the loop ends. Collection updates are
                                // used for adds and part updates for property changes.
                                partsList.BeginUpdateCollection();
                            }
                            else
                            {
                                partsList.BeginUpdateParts();
                            }

                            bool isCopyFailed = false;
                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase sourceParts = _srcPartsList[i];
                                PartsBase targetParts = _dstPartsList[i];
                                if (isCopy)
                                {
                                    PartsBase copyParts = null;
                                    try
                                    {
                                        // The copy is cloned from the preview, so it appears at
                                        // the dragged location. The preview clone itself is
                                        // disposed later by Cancel, which is why a second clone is
                                        // added.
                                        copyParts = targetParts.Clone();
                                        Manager.AddParts(this, copyParts);
                                    }
                                    catch
                                    {
                                        // A failed copy is recorded and the remaining parts are
                                        // still copied. One warning is shown afterwards.
                                        isCopyFailed = true;
                                        if (copyParts != null)
                                        {
                                            copyParts.Dispose();
                                        }
                                    }
                                }
                                else if (sourceParts.Editable)
                                {
                                    // Locked parts grabbed with the selection are skipped, so they
                                    // stay in place although their preview moved. The copy branch,
                                    // by contrast, copies every grabbed part.
                                    sourceParts.Location = targetParts.Location;
                                }
                            }

                            if (isCopyFailed)
                            {
                                MessageBox.Show("メモリが足りないため、複製できなかった部品がありました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            if (isCopy)
                            {
                                partsList.EndUpdateCollection(false);
                            }
                            else
                            {
                                partsList.EndUpdateParts(false);
                            }
                        }
                        // Cancel runs after every left release, whether or not anything was
                        // committed, and disposes the preview clones.
                        Cancel();
                    }
                    break;

                case ToolAction.Rotate:
                    if (e.Button == MouseButtons.Left)
                    {
                        if ((_srcPartsList.Count > 0) && (_dstPartsList.Count > 0))
                        {
                            // 全ての移動後で再描画する
                            partsList.BeginUpdateParts();

                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase sourceParts = _srcPartsList[i];
                                PartsBase targetParts = _dstPartsList[i];

                                // Rotate only starts from a handle of a single editable part, so
                                // this loop copies a single angle.
                                sourceParts.RotationAngle = targetParts.RotationAngle;
                            }

                            partsList.EndUpdateParts(false);
                        }
                        Cancel();
                    }
                    break;

                case ToolAction.Resize:
                    if (e.Button == MouseButtons.Left)
                    {
                        if ((_srcPartsList.Count > 0) && (_dstPartsList.Count > 0))
                        {
                            // 全ての移動後で再描画する
                            partsList.BeginUpdateParts();

                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase sourceParts = _srcPartsList[i];
                                PartsBase targetParts = _dstPartsList[i];

                                // TypeAlign is tested before TextBase, as in MouseMove. Text parts
                                // commit the resized clone through Resized.
                                if (sourceParts is TypeAlign)
                                {
                                    TypeAlign source = (TypeAlign)sourceParts;
                                    TypeAlign target = (TypeAlign)targetParts;
                                    // Text parts take the whole preview clone through Resized,
                                    // instead of having its bounds copied onto them.
                                    source.Resized(target);
                                }
                                else if (sourceParts is TextBase)
                                {
                                    TextBase source = (TextBase)sourceParts;
                                    TextBase target = (TextBase)targetParts;
                                    source.Resized(target);
                                }
                                else if (targetParts is QrCode)
                                {
                                    // The QrCode refits itself after the bounds change, the same
                                    // order MouseMove used on the preview.
                                    sourceParts.Bounds = targetParts.Bounds;

                                    QrCode source = (QrCode)sourceParts;
                                    source.FitBounds();
                                }
                                else
                                {
                                    sourceParts.Bounds = targetParts.Bounds;
                                }
                            }

                            partsList.EndUpdateParts(false);
                        }
                        Cancel();
                    }
                    break;

                case ToolAction.MovePoints:
                    if (e.Button == MouseButtons.Left)
                    {
                        if ((_srcPartsList.Count > 0) && (_dstPartsList.Count > 0))
                        {
                            // 全ての移動後で再描画する
                            partsList.BeginUpdateParts();

                            for (int i = 0; i < _srcPartsList.Count; i++)
                            {
                                PartsBase sourceParts = _srcPartsList[i];
                                PartsBase targetParts = _dstPartsList[i];

                                // Mirrors the switch in MouseMove. Each handle type copies back
                                // only the value its drag changed.
                                switch (_handle.Type)
                                {
                                    case HandleTypes.LinePoint:
                                    case HandleTypes.BezierAnchor:
                                    case HandleTypes.BezierControl1:
                                    case HandleTypes.BezierControl2:
                                        {
                                            PointBase sourcePoints = sourceParts as PointBase;
                                            PointBase targetPoints = targetParts as PointBase;
                                            if ((sourcePoints == null) || (targetPoints == null))
                                            {
                                                break;
                                            }

                                            // The source matrix is reset to match the clone before
                                            // its rendered-space point is copied across.
                                            sourcePoints.ResetMatrix();
                                            // Only the dragged index is copied across, plus the
                                            // repeated last point of a closed shape when index 0
                                            // moved.
                                            sourcePoints.Points[_pointsIndex] = targetPoints.Points[_pointsIndex];
                                            if (_pointsIndex == 0 && sourcePoints.Closed)
                                            {
                                                sourcePoints.Points[sourcePoints.Points.LastIndex] = targetPoints.Points[targetPoints.Points.LastIndex];
                                            }
                                        }
                                        break;

                                    case HandleTypes.Radius:
                                        {
                                            EvvoDex.Core.Parts.Figures.Rectangle sourceRect = sourceParts as EvvoDex.Core.Parts.Figures.Rectangle;
                                            EvvoDex.Core.Parts.Figures.Rectangle targetRect = targetParts as EvvoDex.Core.Parts.Figures.Rectangle;
                                            if ((sourceRect == null) || (targetRect == null))
                                            {
                                                break;
                                            }

                                            // Copies the radius computed in MouseMove. The
                                            // rectangle's bounds are left as they are.
                                            sourceRect.RadiusSize = targetRect.RadiusSize;
                                        }
                                        break;

                                    case HandleTypes.ArcPoint:
                                        {
                                            EvvoDex.Core.Parts.Figures.Arc sourceArc = sourceParts as EvvoDex.Core.Parts.Figures.Arc;
                                            EvvoDex.Core.Parts.Figures.Arc targetArc = targetParts as EvvoDex.Core.Parts.Figures.Arc;
                                            if ((sourceArc != null) && (targetArc != null))
                                            {
                                                // Only the arc end that changed is committed, and
                                                // the start point is checked first.
                                                if (targetArc.StartPoint != sourceArc.StartPoint)
                                                {
                                                    sourceArc.StartPoint = targetArc.StartPoint;
                                                }
                                                else if (targetArc.EndPoint != sourceArc.EndPoint)
                                                {
                                                    sourceArc.EndPoint = targetArc.EndPoint;
                                                }
                                            }
                                        }
                                        break;
                                }
                            }

                            partsList.EndUpdateParts(false);
                        }

                        Cancel();
                    }
                    break;

                case ToolAction.TextEdit:
                    break;

                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // 処理無し
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Keeps bounds inside the configured area. The minimum is applied first, then the box is
        /// pushed back from the maximum, then the minimum is applied again so it wins when the part
        /// is wider than the area. Width and height are capped last. Example with MinimumX 0 and
        /// MaximumX 100: X 90 with width 20 becomes X 80, and X 90 with width 120 goes to -20 and
        /// is then set back to 0.
        /// </summary>
        public RectD LimitBounds(RectD bounds)
        {
            if (bounds.X < ConfigSettings.Parts.MinimumX)
            {
                bounds.X = ConfigSettings.Parts.MinimumX;
            }
            if (bounds.Y < ConfigSettings.Parts.MinimumY)
            {
                bounds.Y = ConfigSettings.Parts.MinimumY;
            }
            // Pushes the box left by its overflow past MaximumX. Example with MaximumX 100: X 85
            // and width 20 overflow by 5, so X becomes 80.
            if (bounds.X + bounds.Width > ConfigSettings.Parts.MaximumX)
            {
                bounds.X -= bounds.X + bounds.Width - ConfigSettings.Parts.MaximumX;
            }
            if (bounds.X < ConfigSettings.Parts.MinimumX)
            {
                bounds.X = ConfigSettings.Parts.MinimumX;
            }
            // The same push on the vertical axis. Example with MinimumY 0 and MaximumY 50: Y 40
            // and height 15 overflow by 5, giving Y 35.
            if (bounds.Y + bounds.Height > ConfigSettings.Parts.MaximumY)
            {
                bounds.Y -= bounds.Y + bounds.Height - ConfigSettings.Parts.MaximumY;
            }
            if (bounds.Y < ConfigSettings.Parts.MinimumY)
            {
                bounds.Y = ConfigSettings.Parts.MinimumY;
            }
            // The caps run after the position checks, which do not run again. Example with
            // MinimumX 0, MaximumX 100 and MaximumWidth 60: X 90 and width 120 move to X 0 and
            // then end with width 60.
            if (bounds.Width > ConfigSettings.Parts.MaximumWidth)
            {
                bounds.Width = ConfigSettings.Parts.MaximumWidth;
            }
            if (bounds.Height > ConfigSettings.Parts.MaximumHeight)
            {
                bounds.Height = ConfigSettings.Parts.MaximumHeight;
            }
            return bounds;
        }

        /// <summary>
        /// With Shift, scales the original bounds uniformly by the smaller of the two ratios.
        /// Example: bounds 10x20 and requested size 30x30 give ratios 3 and 1.5, so the result is
        /// 15x30. A zero-size original becomes a square of the smaller side. A zero width or zero
        /// height stays zero.
        /// </summary>
        private SizeD GetEqualRatioSize(bool isEqualRatio, RectD bounds, SizeD size)
        {
            SizeD result = size;
            // Without Shift, the requested size is returned unchanged.
            if (isEqualRatio)
            {
                if (bounds.Width != 0 && bounds.Height != 0)
                {
                    double ratioX = size.Width / bounds.Width;
                    double ratioY = size.Height / bounds.Height;
                    // The smaller ratio keeps the result inside the requested size on both axes.
                    double ratio = (ratioX <= ratioY) ? ratioX : ratioY;
                    result = new SizeD(bounds.Width * ratio, bounds.Height * ratio);
                }
                else if (bounds.Width == 0 && bounds.Height == 0)
                {
                    double length = (size.Width <= size.Height) ? size.Width : size.Height;
                    result = new SizeD(length, length);
                }
                else if (bounds.Width == 0)
                {
                    result.Width = 0;
                }
                else
                {
                    result.Height = 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the new local bounds for the grabbed handle and returns the handle type in
        /// effect. The type changes to the opposite side when the drag crosses the fixed edge. The
        /// location is then shifted so that the fixed corner keeps its rendered position under
        /// rotation and flipping.
        /// </summary>
        private HandleTypes ResizeParts(PartsBase srcParts, bool isEqualRatio, SizeD offset, ref PartsBase tmpParts)
        {
            HandleTypes handleType = _handle.Type;
            PointD fixedPoint;
            PointD movedPoint;
            // Everything here is in the part's local, unrotated frame, the same frame as the
            // offset MouseMove passes in.
            RectD srcBounds = srcParts.Bounds;
            PointD location = srcBounds.Location;
            SizeD size = srcBounds.Size;

            // Handle types outside the eight bounds cases leave tmpParts as it was cloned and
            // return the grabbed type unchanged.
            switch (_handle.Type)
            {
                case HandleTypes.BoundsLeft:
                    {
                        location.X += offset.Width;
                        // The left edge was dragged past the right edge, so the box flips.
                        // Example: left 0, right 10 and an offset of 15 give location.X 15, width
                        // 5, and X set to 10.
                        if (location.X > srcBounds.Right)
                        {
                            size.Width = location.X - srcBounds.Right;
                            location.X = srcBounds.Right;
                            handleType = HandleTypes.BoundsRight;
                        }
                        else
                        {
                            // No crossing: the left edge moves by the offset and the width shrinks
                            // by the same amount. Example: left 0, width 10 and an offset of 3
                            // give X 3 and width 7, so the right edge stays at 10.
                            size.Width -= offset.Width;
                        }
                        // The new local bounds are set before the clone's render matrix is read
                        // below, so movedPoint is taken from the new box.
                        tmpParts.Bounds = new RectD(location, size);

                        // The fixed point is taken from the source. Its counterpart on the
                        // temporary part is the opposite corner when the box has flipped.
                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.TopRight);
                        // location.X sits on the old right edge when the box crossed, or when the
                        // width reached exactly zero and both top corners coincide. In either case
                        // the new top left corner is matched to the fixed top right.
                        if (location.X == srcBounds.Right)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;

                case HandleTypes.BoundsTop:
                    {
                        // Same steps as BoundsLeft on the vertical axis, with the bottom edge
                        // fixed. Example: top 0, bottom 10 and an offset of 4 give Y 4 and height
                        // 6.
                        location.Y += offset.Height;
                        if (location.Y > srcBounds.Bottom)
                        {
                            size.Height = location.Y - srcBounds.Bottom;
                            location.Y = srcBounds.Bottom;
                            handleType = HandleTypes.BoundsBottom;
                        }
                        else
                        {
                            size.Height -= offset.Height;
                        }
                        tmpParts.Bounds = new RectD(location, size);

                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.BottomRight);
                        // location.Y sits on the old bottom edge after a crossing, or at zero
                        // height. The new top right is then matched to the fixed bottom right.
                        if (location.Y == srcBounds.Bottom)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;

                case HandleTypes.BoundsRight:
                    {
                        size.Width += offset.Width;
                        // A negative width means the right edge crossed the left edge. The box is
                        // mirrored onto the other side.
                        if (size.Width < 0)
                        {
                            // Example: X 0, width 10 and an offset of -15 give width -5. X then
                            // becomes -5 and the width 5, so the old left edge is now on the
                            // right.
                            location.X += size.Width;
                            size.Width = Math.Abs(size.Width);
                            handleType = HandleTypes.BoundsLeft;
                        }
                        tmpParts.Bounds = new RectD(location, size);

                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.BottomLeft);
                        // location.X drops below the source left edge only when the box crossed.
                        // The new bottom right is then the corner matched to the fixed bottom
                        // left.
                        if (location.X < srcBounds.Left)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;

                case HandleTypes.BoundsBottom:
                    {
                        // Same as BoundsRight on the vertical axis, with the top edge fixed.
                        // Example: Y 0, height 10 and an offset of -12 give Y -2 and height 2.
                        size.Height += offset.Height;
                        if (size.Height < 0)
                        {
                            location.Y += size.Height;
                            size.Height = Math.Abs(size.Height);
                            handleType = HandleTypes.BoundsTop;
                        }
                        tmpParts.Bounds = new RectD(location, size);

                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.TopLeft);
                        if (location.Y < srcBounds.Top)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;

                case HandleTypes.BoundsTopLeft:
                    {
                        // Each axis is checked on its own, so the handle can cross one edge, both
                        // or neither. The second check turns a type that has already crossed into
                        // the matching bottom corner.
                        location.X += offset.Width;
                        if (location.X > srcBounds.Right)
                        {
                            size.Width = location.X - srcBounds.Right;
                            location.X = srcBounds.Right;
                            handleType = HandleTypes.BoundsTopRight;
                        }
                        else
                        {
                            size.Width -= offset.Width;
                        }
                        location.Y += offset.Height;
                        if (location.Y > srcBounds.Bottom)
                        {
                            size.Height = location.Y - srcBounds.Bottom;
                            location.Y = srcBounds.Bottom;
                            if (handleType == HandleTypes.BoundsTopLeft)
                            {
                                handleType = HandleTypes.BoundsBottomLeft;
                            }
                            else
                            {
                                handleType = HandleTypes.BoundsBottomRight;
                            }
                        }
                        else
                        {
                            size.Height -= offset.Height;
                        }
                        // Aspect ratio locking applies only to corner handles.
                        size = GetEqualRatioSize(isEqualRatio, srcBounds, size);
                        // The ratio is applied after the location was set for the unscaled size.
                        // The fixed-corner shift below then moves the box so that its matching
                        // corner still sits on the fixed bottom right.
                        tmpParts.Bounds = new RectD(location, size);

                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.BottomRight);
                        // Four cases pick the corner of the new box that lies on the fixed bottom
                        // right: the top left when both axes crossed, the bottom left or top right
                        // when one did, and the bottom right when neither did.
                        if (location.X == srcBounds.Right && location.Y == srcBounds.Bottom)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        else if (location.X == srcBounds.Right)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        else if (location.Y == srcBounds.Bottom)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;

                case HandleTypes.BoundsTopRight:
                    {
                        // The top edge is handled as in BoundsTopLeft and the right edge as in
                        // BoundsRight, with the bottom left corner fixed.
                        location.Y += offset.Height;
                        if (location.Y > srcBounds.Bottom)
                        {
                            size.Height = location.Y - srcBounds.Bottom;
                            location.Y = srcBounds.Bottom;
                            handleType = HandleTypes.BoundsBottomRight;
                        }
                        else
                        {
                            size.Height -= offset.Height;
                        }
                        size.Width += offset.Width;
                        if (size.Width < 0)
                        {
                            location.X += size.Width;
                            size.Width = Math.Abs(size.Width);
                            if (handleType == HandleTypes.BoundsTopRight)
                            {
                                handleType = HandleTypes.BoundsTopLeft;
                            }
                            else
                            {
                                handleType = HandleTypes.BoundsBottomLeft;
                            }
                        }
                        size = GetEqualRatioSize(isEqualRatio, srcBounds, size);
                        tmpParts.Bounds = new RectD(location, size);

                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.BottomLeft);
                        if (location.X < srcBounds.Left && location.Y == srcBounds.Bottom)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        else if (location.X < srcBounds.Left)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        else if (location.Y == srcBounds.Bottom)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;

                case HandleTypes.BoundsBottomLeft:
                    {
                        // The left edge is handled as in BoundsTopLeft and the bottom edge as in
                        // BoundsBottom, with the top right corner fixed.
                        location.X += offset.Width;
                        if (location.X > srcBounds.Right)
                        {
                            size.Width = location.X - srcBounds.Right;
                            location.X = srcBounds.Right;
                            handleType = HandleTypes.BoundsBottomRight;
                        }
                        else
                        {
                            size.Width -= offset.Width;
                        }
                        size.Height += offset.Height;
                        if (size.Height < 0)
                        {
                            location.Y += size.Height;
                            size.Height = Math.Abs(size.Height);
                            if (handleType == HandleTypes.BoundsBottomLeft)
                            {
                                handleType = HandleTypes.BoundsTopLeft;
                            }
                            else
                            {
                                handleType = HandleTypes.BoundsTopRight;
                            }
                        }
                        size = GetEqualRatioSize(isEqualRatio, srcBounds, size);
                        tmpParts.Bounds = new RectD(location, size);

                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.TopRight);
                        if (location.X == srcBounds.Right && location.Y < srcBounds.Top)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        else if (location.X == srcBounds.Right)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        else if (location.Y < srcBounds.Top)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;

                case HandleTypes.BoundsBottomRight:
                    {
                        // Both edges grow away from a fixed top left corner, and a negative width
                        // or height mirrors the box past it. Example: 10x10 with an offset of
                        // (-15, 5) gives X -5, width 5 and height 15, and the handle becomes
                        // BoundsBottomLeft.
                        size.Width += offset.Width;
                        if (size.Width < 0)
                        {
                            location.X += size.Width;
                            size.Width = Math.Abs(size.Width);
                            handleType = HandleTypes.BoundsBottomLeft;
                        }
                        size.Height += offset.Height;
                        if (size.Height < 0)
                        {
                            location.Y += size.Height;
                            size.Height = Math.Abs(size.Height);
                            if (handleType == HandleTypes.BoundsBottomRight)
                            {
                                handleType = HandleTypes.BoundsTopRight;
                            }
                            else
                            {
                                handleType = HandleTypes.BoundsTopLeft;
                            }
                        }
                        // Example with Shift: a 10x20 box dragged by (20, 10) asks for 30x30, and
                        // GetEqualRatioSize returns 15x30, anchored at the top left by the shift
                        // below.
                        size = GetEqualRatioSize(isEqualRatio, srcBounds, size);
                        tmpParts.Bounds = new RectD(location, size);

                        fixedPoint = srcParts.RenderMatrix.Transform(srcParts.Bounds.TopLeft);
                        if (location.X < srcBounds.Left && location.Y < srcBounds.Top)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomRight);
                        }
                        else if (location.X < srcBounds.Left)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopRight);
                        }
                        else if (location.Y < srcBounds.Top)
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.BottomLeft);
                        }
                        else
                        {
                            movedPoint = tmpParts.RenderMatrix.Transform(tmpParts.Bounds.TopLeft);
                        }
                        tmpParts.Location += PointD.Subtract(fixedPoint, movedPoint);
                    }
                    break;
            }

            // The returned type reflects only the crossings found in this call. The next move
            // starts again from _handle.Type and the source bounds.
            return handleType;
        }

        /// <summary>
        /// With Shift, snaps the point horizontally or vertically from basePoint, choosing the axis
        /// by the larger extent of the rectangle between the two points.
        /// </summary>
        protected PointD GetAdjustPoint(PointD basePoint, PointD point)
        {
            // Without Shift, the point comes back unchanged.
            PointD result = point;
            RectD rect = new RectD(basePoint, point);
            if (Control.ModifierKeys == Keys.Shift)
            {
                // A rectangle taller than it is wide pins X, which gives a vertical line.
                // Otherwise, ties included, Y is pinned for a horizontal line. Example: base (0,
                // 0) and point (2, 5) give (0, 5).
                if (rect.Width < rect.Height)
                {
                    result.X = basePoint.X;
                }
                else
                {
                    result.Y = basePoint.Y;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs ToolBase's handler first. Escape then cancels in any state, idle included, before
        /// the per-state handling.
        /// </summary>
        public override void KeyDown(object sender, KeyEventArgs e)
        {
            base.KeyDown(sender, e);

            // Escape aborts whatever operation is running.
            if (e.KeyCode == Keys.Escape)
            {
                Cancel();
                return;
            }

            PartsCollection partsList = Manager.PartsList;

            switch (_toolAction)
            {
                case ToolAction.None:
                    break;

                case ToolAction.Move:
                    // The cursor shows while Ctrl is held that releasing now would copy.
                    if (e.Control)
                    {
                        ViewControl.Cursor = _copyCursor;
                    }
                    break;

                case ToolAction.Rotate:
                    break;

                case ToolAction.Resize:
                    break;

                case ToolAction.MovePoints:
                    break;

                case ToolAction.TextEdit:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // 処理無し
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Shortcuts act when the letter key is released, and only while idle, so they cannot
        /// change the parts under a running drag.
        /// </summary>
        public override void KeyUp(object sender, KeyEventArgs e)
        {
            base.KeyUp(sender, e);

            PartsCollection partsList = Manager.PartsList;

            switch (_toolAction)
            {
                case ToolAction.None:
                    {
                        // Delete, lock, unlock, group and ungroup shortcuts work only while no
                        // drag is in progress.
                        if (e.KeyCode == Keys.Delete)
                        {
                            // Delete applies its own guard, so a selection that contains a locked
                            // part is left untouched.
                            Delete();
                            break;
                        }
                        else if (e.KeyCode == Keys.L && e.Control && !e.Shift)
                        {
                            // Ctrl+L locks and Ctrl+Shift+L unlocks. The Alt key is not checked by
                            // either test.
                            Lock();
                            break;
                        }
                        else if (e.KeyCode == Keys.L && e.Control && e.Shift)
                        {
                            Unlock();
                            break;
                        }
                        else if (e.KeyCode == Keys.G && e.Control && !e.Shift)
                        {
                            // Ctrl+G groups and Ctrl+Shift+G ungroups. Each method checks the
                            // selection itself before acting.
                            Grouping();
                            break;
                        }
                        else if (e.KeyCode == Keys.G && e.Control && e.Shift)
                        {
                            Ungrouping();
                            break;
                        }
                    }
                    break;

                case ToolAction.Move:
                    // e.Control is false once Ctrl is up, so this swaps the copy cursor back to
                    // the move cursor.
                    if (!e.Control)
                    {
                        ViewControl.Cursor = _moveCursor;
                    }
                    break;

                case ToolAction.Rotate:
                    break;

                case ToolAction.Resize:
                    break;

                case ToolAction.MovePoints:
                    break;

                case ToolAction.TextEdit:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // 処理無し
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Arrow keys move the selection at once while idle. In any other state they are still
        /// claimed as input keys but change nothing.
        /// </summary>
        public override void  PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            base.PreviewKeyDown(sender, e);

            // Arrow keys nudge the selection by 0.1 in each part's own unit. Other keys are
            // ignored.
            PointD offset = new PointD(0, 0);
            switch (e.KeyCode)
            {
                case Keys.Up: offset.Y = -0.1; break;
                case Keys.Left: offset.X = -0.1; break;
                case Keys.Right: offset.X = 0.1; break;
                case Keys.Down: offset.Y = 0.1; break;
                default:
                    return;
            }
            // 矢印キーはビューの入力キーとし、フォーカスを次のコントロールへ移させない。
            e.IsInputKey = true;

            PartsCollection partsList = Manager.PartsList;

            switch (_toolAction)
            {
                case ToolAction.None:
                    {
                        // Only selected editable parts are nudged. A locked part in the selection
                        // does not block the others, unlike most of the commands below.
                        PartsCollection selectPartsList = new PartsCollection();
                        for (int i = partsList.LastIndex; i >= 0; i--)
                        {
                            PartsBase parts = partsList[i];
                            // Locked parts are not nudged. The move is clamped by LimitBounds.
                            if (parts.Selected && parts.Editable)
                            {
                                selectPartsList.Add(parts);
                            }
                        }
                        if (selectPartsList.Count < 1)
                        {
                            break;
                        }

                        partsList.BeginUpdateParts();

                        for (int i = selectPartsList.LastIndex; i >= 0; i--)
                        {
                            PartsBase parts = selectPartsList[i];
                            // The 0.1 step is added to Bounds in each part's own unit, so parts in
                            // different units move by different distances on screen. Example: a
                            // part at X 5 moved right ends at X 5.1 unless LimitBounds pushes it
                            // back.
                            RectD rect = parts.Bounds;
                            PointD point = rect.Location;
                            point.Offset(offset);
                            rect.Location = point;
                            rect = LimitBounds(rect);

                            parts.Location = rect.Location;
                        }

                        partsList.EndUpdateParts(false);
                    }
                    break;

                case ToolAction.Move:
                    break;

                case ToolAction.Rotate:
                    break;

                case ToolAction.Resize:
                    break;

                case ToolAction.MovePoints:
                    break;

                case ToolAction.TextEdit:
                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // 処理無し
                    break;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Called on every path that ends an action: a release, a drop, a cancelled drag, Escape, a
        /// non-left press and a failed clone.
        /// </summary>
        public override void Cancel()
        {
            // The preview is cleared in the manager before the clones are disposed in ResetTool.
            Manager.UpdateToolParts(this, null);

            ResetTool();
        }

        /// <summary>
        /// Brings the tool back to idle and reports the end to the manager. Callers that may still
        /// show a preview go through Cancel first, so the clones are no longer drawn once they are
        /// disposed here.
        /// </summary>
        public override void ResetTool()
        {
            base.ResetTool();

            _handle = null;

            _pointsIndex = -1;

            _srcPartsList.Clear();
            // Only the clones belong to the tool and are disposed. The sources are only dropped
            // from the list.
            foreach (PartsBase parts in _dstPartsList)
            {
                parts.Dispose();
            }
            _dstPartsList.Clear();

            _toolAction = ToolAction.None;
            // EndTool is called on every reset, even when the tool was already idle.
            Manager.EndTool(this);
        }

        /// <summary>
        /// Maps the point into the part's local frame with the inverse render matrix and tests it
        /// against the unrotated bounds.
        /// </summary>
        protected virtual bool IsContains(PartsBase parts, System.Drawing.Point point)
        {
            // This overload adds no hit margin, unlike the PointF overload below.
            PointD pointD = ConvertToSpecifiedUnit(parts.Unit, point);

            Matrix matrix = parts.RenderMatrix;
            // Inverting the render matrix takes the point back into the unrotated, unflipped
            // frame, where the bounds are an axis-aligned box.
            matrix.Invert();

            RectD render = parts.Bounds;

            return render.Contains(matrix.Transform(pointD));
        }

        /// <summary>
        /// Same local-frame test as the Point overload, with a hit margin added for thin parts.
        /// </summary>
        protected virtual bool IsContains(PartsBase parts, System.Drawing.PointF point)
        {
            PointD pointD = ConvertToSpecifiedUnit(parts.Unit, point);

            Matrix matrix = parts.RenderMatrix;
            matrix.Invert();

            RectD render = parts.Bounds;

            // Example: a horizontal line whose bounds have height 0 gets space.Height 0.3, so a
            // click just above or below it still counts. The width is left alone when it is 0.6 or
            // more.
            SizeD space = SizeD.Empty;
            // A part thinner than 0.6 gets a 0.3 margin on that axis, so thin lines can still be
            // clicked.
            if (render.Width < 0.6)
            {
                // 0.3mm
                space.Width = 0.3;
            }
            if (render.Height < 0.6)
            {
                // 0.3mm
                space.Height = 0.3;
            }
            render.Inflate(space);

            return render.Contains(matrix.Transform(pointD));
        }

        /// <summary>
        /// True when the rotated outline of the part lies completely inside rect, meaning nothing
        /// is left once rect is removed. An outline with no area falls back to testing its first
        /// corner.
        /// </summary>
        protected virtual bool IsContains(PartsBase parts, Rectangle rect)
        {
            // The four corners are taken in local space and mapped with the render matrix, so the
            // polygon is the part's outline as drawn.
            RectD render = parts.Bounds;
            PointD[] points = new PointD[4]
            {
                render.TopLeft,
                render.TopRight,
                render.BottomRight,
                render.BottomLeft
            };


            Matrix matrix = parts.RenderMatrix;
            matrix.Transform(points);

            // A Graphics from the view is needed because Region.IsEmpty takes one. It is disposed
            // together with the region and the path at the end.
            Graphics g = ViewControl.CreateGraphics();
            GraphicsPath p = new GraphicsPath();
            p.AddPolygon(new PointF[]
                {
                    new PointF(Convert.ToSingle(points[0].X), Convert.ToSingle(points[0].Y)),
                    new PointF(Convert.ToSingle(points[1].X), Convert.ToSingle(points[1].Y)),
                    new PointF(Convert.ToSingle(points[2].X), Convert.ToSingle(points[2].Y)),
                    new PointF(Convert.ToSingle(points[3].X), Convert.ToSingle(points[3].Y))
                });

            bool result = false;
            Region r = new Region(p);
            if (r.IsEmpty(g))
            {
                // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
                // value, so a corner at 2.5 is tested as 2.
                result = rect.Contains(Convert.ToInt32(points[0].X), Convert.ToInt32(points[0].Y));
            }
            else
            {
                // Exclude removes rect from the outline, so whatever is left lies outside rect.
                r.Exclude(rect);
                result = r.IsEmpty(g);
            }

            r.Dispose();
            p.Dispose();
            g.Dispose();

            return result;
        }

        /// <summary>
        /// Variant that takes a RectD. Its fallback for an outline with no area tests the first
        /// corner against rect in double precision, with no rounding.
        /// </summary>
        protected virtual bool IsContains(PartsBase parts, RectD rect)
        {
            RectD render = parts.Bounds;
            PointD[] points = new PointD[4]
            {
                render.TopLeft,
                render.TopRight,
                render.BottomRight,
                render.BottomLeft
            };

            Matrix matrix = parts.RenderMatrix;
            matrix.Transform(points);

            Graphics g = ViewControl.CreateGraphics();
            GraphicsPath p = new GraphicsPath();
            p.AddPolygon(new PointF[]
                {
                    new PointF(Convert.ToSingle(points[0].X), Convert.ToSingle(points[0].Y)),
                    new PointF(Convert.ToSingle(points[1].X), Convert.ToSingle(points[1].Y)),
                    new PointF(Convert.ToSingle(points[2].X), Convert.ToSingle(points[2].Y)),
                    new PointF(Convert.ToSingle(points[3].X), Convert.ToSingle(points[3].Y))
                });

            bool result = false;
            Region r = new Region(p);
            if (r.IsEmpty(g))
            {
                result = rect.Contains(points[0].X, points[0].Y);
            }
            else
            {
                RectangleF rectF = new RectangleF(
                    Convert.ToSingle(rect.X),
                    Convert.ToSingle(rect.Y),
                    Convert.ToSingle(rect.Width),
                    Convert.ToSingle(rect.Height));
                result = r.IsEmpty(g);
            }

            r.Dispose();
            p.Dispose();
            g.Dispose();

            return result;
        }

        /// <summary>
        /// Used for area selection without Shift. A part counts as hit when its drawn outline
        /// overlaps rect at all.
        /// </summary>
        protected virtual bool IsIntersect(PartsBase parts, Rectangle rect)
        {
            RectD render = parts.Bounds;
            SizeD space = SizeD.Empty;
            // A part thinner than 1 gets a 0.5 margin on that axis, so area selection can catch
            // thin lines.
            if (render.Width < 1)
            {
                // 0.5mm
                space.Width = 0.5;
            }
            if (render.Height < 1)
            {
                // 0.5mm
                space.Height = 0.5;
            }
            // The margin is added before the corners are transformed, so it turns with the part.
            // Example: a line whose bounds have width 0 gets the 0.5 space on its thin axis.
            render.Inflate(space);

            PointD[] points = new PointD[4]
            {
                render.TopLeft,
                render.TopRight,
                render.BottomRight,
                render.BottomLeft
            };

            Matrix matrix = parts.RenderMatrix;
            matrix.Transform(points);

            Graphics g = ViewControl.CreateGraphics();
            GraphicsPath p = new GraphicsPath();
            p.AddPolygon(new PointF[]
                {
                    new PointF(Convert.ToSingle(points[0].X), Convert.ToSingle(points[0].Y)),
                    new PointF(Convert.ToSingle(points[1].X), Convert.ToSingle(points[1].Y)),
                    new PointF(Convert.ToSingle(points[2].X), Convert.ToSingle(points[2].Y)),
                    new PointF(Convert.ToSingle(points[3].X), Convert.ToSingle(points[3].Y))
                });

            bool result = false;
            Region r = new Region(p);
            // An outline with no area falls back to testing its first corner. Otherwise any
            // overlap with rect counts as a hit.
            if (r.IsEmpty(g))
            {
                result = rect.Contains(Convert.ToInt32(points[0].X), Convert.ToInt32(points[0].Y));
            }
            else
            {
                // Intersect keeps only the overlap, so a non-empty region means the outline and
                // rect share some area.
                r.Intersect(rect);
                result = !r.IsEmpty(g);
            }

            r.Dispose();
            p.Dispose();
            g.Dispose();

            return result;
        }


        /// <summary>
        /// Decides from the current state and the data type whether the view accepts the drag.
        /// Guide bars are accepted while idle or in the guide states, and rectangles only in the
        /// area states.
        /// </summary>
        public override void DragEnter(object sender, DragEventArgs e)
        {
            Control control = sender as Control;

            switch (_toolAction)
            {
                case ToolAction.None:
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    // A guide bar is accepted in the idle state too, which is how a guide dragged
                    // in from outside starts an import.
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        _guideBar = guideBar;
                        // Granting the allowed effect is also the signal that the last step of
                        // this method reads.
                        e.Effect = e.AllowedEffect;
                        control.Cursor = guideBar.Cursor;
                        // A guide bar dragged in while the tool is idle comes from outside the
                        // view and is imported. A move that is already running keeps its state.
                        if (_toolAction == ToolAction.None)
                        {
                            _toolAction = ToolAction.GuideImport;
                        }
                    }
                    break;

                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                    if (e.Data.GetDataPresent(typeof(Rectangle)))
                    {
                        e.Effect = e.AllowedEffect;
                        control.Cursor = Cursors.Default;
                        // The first entry of an area drag fixes the starting corner in client
                        // coordinates.
                        if (_toolAction == ToolAction.AreaBegin)
                        {
                            // The starting corner is the cursor position when the drag first
                            // enters the view, converted from screen to client coordinates. The
                            // MouseDown location is not used.
                            _beginPoint = control.PointToClient(new Point(e.X, e.Y));
                            // Mono's drop after a click without movement carries the last drag's data.
                            e.Data.SetData(Rectangle.Empty);
                            _toolAction = ToolAction.AreaDrag;
                        }
                    }
                    break;
            }

            // A drag is accepted only when one of the branches above set the effect.
            _dragEnter = (e.Effect == e.AllowedEffect);
        }

        /// <summary>
        /// Leaving the view marks the drag as not accepted, so QueryContinueDrag treats a later
        /// drop as outside the view.
        /// </summary>
        public override void DragLeave(object sender, EventArgs e)
        {
            _dragEnter = false;
        }

        public override void DragOver(object sender, DragEventArgs e)
        {
            Control control = sender as Control;
            // Drag events carry screen coordinates, so the point is mapped into the view's client
            // area.
            Point point = control.PointToClient(new Point(e.X, e.Y));

            switch (_toolAction)
            {
                case ToolAction.GuideImport:
                case ToolAction.GuideMove:
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        // The guide follows the cursor in client coordinates. The updated bar is
                        // then written back into the drag data, so DragDrop reads its last
                        // position.
                        guideBar.ClientLocation = point;
                        // Refresh erases the previous overlay before it is drawn again at the new
                        // position.
                        control.Refresh();
                        guideBar.ClientRender(control);
                        e.Data.SetData(guideBar);
                    }
                    break;

                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                    if (e.Data.GetDataPresent(typeof(Rectangle)))
                    {
                        // Refresh repaints the view, which erases the rectangle drawn by the
                        // previous DragOver.
                        control.Refresh();
                        Graphics g = control.CreateGraphics();
                        Pen p = new Pen(Color.Blue);
                        p.DashStyle = DashStyle.Dash;
                        // Normalised so that dragging up or to the left still gives a positive
                        // width and height.
                        Rectangle rect = new Rectangle(
                            Math.Min(point.X, _beginPoint.X),
                            Math.Min(point.Y, _beginPoint.Y),
                            Math.Abs(point.X - _beginPoint.X),
                            Math.Abs(point.Y - _beginPoint.Y));
                        // Example: a starting corner at (50, 40) and the cursor at (20, 60) give a
                        // rectangle at (20, 40) with size 30x20.
                        g.DrawRectangle(p, rect);
                        p.Dispose();
                        g.Dispose();
                        // Puts the current rectangle back into the drag data so the drop receives
                        // the final rectangle.
                        e.Data.SetData(rect);
                    }
                    break;

                default:
                    // A drag over the view in any other state aborts the tool.
                    Cancel();
                    break;
            }
        }

        /// <summary>
        /// Finishes a guide bar or area drag that ended over the view. The result depends on the
        /// state set when the drag began.
        /// </summary>
        public override void DragDrop(object sender, DragEventArgs e)
        {
            Control control = sender as Control;
            Rectangle clientRect = control.ClientRectangle;

            switch (_toolAction)
            {
                case ToolAction.GuideImport:
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        control.Refresh();
                        GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        // A guide is kept only if it is dropped inside the client area. A moved
                        // guide dropped outside is removed.
                        if (clientRect.Contains(guideBar.ClientLocation))
                        {
                            Manager.AddGuideBar(this, guideBar);
                        }
                    }
                    break;

                case ToolAction.GuideMove:
                    if (e.Data.GetDataPresent(typeof(GuideBar)))
                    {
                        control.Refresh();
                        GuideBar guideBar = (GuideBar)e.Data.GetData(typeof(GuideBar));
                        if (clientRect.Contains(guideBar.ClientLocation))
                        {
                            Manager.UpdateGuideBar(this, guideBar);
                        }
                        else
                        {
                            Manager.RemoveGuideBar(this, guideBar);
                        }
                    }
                    break;

                case ToolAction.AreaBegin:
                case ToolAction.AreaDrag:
                    if (e.Data.GetDataPresent(typeof(Rectangle)))
                    {
                        control.Refresh();
                        Rectangle rectangle = ((Rectangle)e.Data.GetData(typeof(Rectangle)));
                        // An empty rectangle is a plain click, so the selection is left as it is.
                        if (!rectangle.Size.IsEmpty)
                        {
                            // The pixel rectangle from DragOver is converted to the output unit,
                            // then rounded to whole numbers by Rectangle.Round before the hit
                            // tests.
                            RectangleF outRect = Manager.TransformRectangleToOutputUnit(sender, rectangle);

                            PartsCollection partsList = Manager.PartsList;
                            // Every part's Selected is overwritten, so parts outside the rectangle
                            // lose their selection and the area result replaces the previous
                            // selection.
                            foreach (PartsBase parts in partsList)
                            {
                                // Key state bit 4 is Shift. Without Shift any overlap selects a
                                // part. With Shift the part must lie fully inside the rectangle.
                                if ((e.KeyState & 4) == 0 && (Control.ModifierKeys & Keys.Shift) == 0)      // Shift (KeyState is 0 under Mono)
                                {
                                    parts.Selected = IsIntersect(parts, Rectangle.Round(outRect));
                                }
                                else
                                {
                                    parts.Selected = IsContains(parts, Rectangle.Round(outRect));
                                }
                            }
                        }
                    }
                    break;
            }

            // The tool returns to idle after every drop.
            Cancel();
        }

        /// <summary>
        /// Decides how a drag begun by DoDragDrop ends on the source side. The tool ends when the
        /// drag is cancelled, or when it is dropped where the view did not accept it.
        /// </summary>
        public override void QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            switch (e.Action)
            {
                case DragAction.Drop:
                    // A drop while the view was not accepting the drag is a drop outside the view.
                    // A guide being moved is deleted.
                    if (!_dragEnter)
                    {
                        if (_toolAction == ToolAction.GuideMove)
                        {
                            Manager.RemoveGuideBar(this, _guideBar);
                        }
                        Cancel();
                        return;
                    }
                    // An accepted drop is left to DragDrop, which cancels afterwards.
                    break;

                case DragAction.Cancel:
                    // A cancelled drag resets the tool without touching the guides or the
                    // selection.
                    Cancel();
                    break;

                case DragAction.Continue:
                    break;
            }
        }

        public override void GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // Keeps the cursors set by the drag handlers instead of the system drag cursors.
            e.UseDefaultCursors = false;
        }

        #region 編集可能状態取得用

        #region 数取得

        /// <summary>
        /// 現在の部品個数を取得する
        /// </summary>
        public int PartsCount
        {
            // Counts every part, hidden ones included.
            get
            {
                PartsCollection partsList = Manager.PartsList;
                return partsList.Count;
            }
        }
        /// <summary>
        /// 現在の有効な部品個数を取得する
        /// </summary>
        public int VisiblePartsCount
        {
            get
            {
                PartsCollection partsList = Manager.PartsList;
                int i = 0;
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Visible)
                    {
                        i++;
                    }
                }
                return i;
            }
        }
        /// <summary>
        /// 現在選択されてる部品数を取得する
        /// </summary>
        public int SelectingPartsCount
        {
            get
            {
                // Selected parts that are hidden are not counted. ZOrder and the other command
                // guards compare this count with PartsCount.
                PartsCollection partsList = Manager.PartsList;
                int i = 0;
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Selected && parts.Visible)
                    {
                        i++;
                    }
                }
                return i;
            }
        }
        /// <summary>
        /// 現在選択されてる編集可能部品数を取得する
        /// </summary>
        public int SelectingEditablePartsCount
        {
            get
            {
                // Used by Grouping and the alignment commands to require at least two, or three,
                // editable parts.
                PartsCollection partsList = Manager.PartsList;
                int i = 0;
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Selected && parts.Editable && parts.Visible)
                    {
                        i++;
                    }
                }
                return i;
            }
        }

        #endregion

        #region 何か部品が選択されているかどうかの取得

        /// <summary>
        /// 現在選択状態にある部品が1つでもあるかどうかを取得する
        /// </summary>
        public bool IsSelectingParts
        {
            get
            {
                return (SelectingPartsCount > 0);
            }
        }
        public bool IsSelectGroupParts
        {
            // True when a visible selected group exists. Editability is not checked here, although
            // Ungrouping only releases editable groups.
            get
            {
                PartsCollection partsList = Manager.PartsList;
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Selected && parts.Visible && (parts is GroupBase))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 現在選択状態にある編集可能な部品が1つでもあるかどうかを取得する
        /// </summary>
        public bool IsSelectEditableParts
        {
            get
            {
                // Together with IsSelectUneditableParts this forms the usual guard: at least one
                // visible selected part must be editable, and no visible selected part may be
                // locked. Hidden selected parts are ignored by both checks.
                PartsCollection partsList = Manager.PartsList;
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Selected && parts.Visible && parts.Editable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 現在選択状態にある編集不能な部品が1つでもあるかどうかを取得する
        /// </summary>
        public bool IsSelectUneditableParts
        {
            get
            {
                PartsCollection partsList = Manager.PartsList;
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Selected && parts.Visible && !parts.Editable)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// 現在選択状態にある回転可能な部品が1つでもあるかどうかを取得する
        /// </summary>
        public bool IsSelectRotatedParts
        {
            get
            {
                PartsCollection partsList = Manager.PartsList;
                foreach (PartsBase parts in partsList)
                {
                    // Counts as rotated when the angle is not 0.
                    if (parts.Selected && parts.Visible && parts.RotationAngle != 0)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// 現在選択状態にある解除可能な部品が1つでもあるかどうかを取得する
        /// </summary>
        public bool IsSelectUnNormalizableParts
        {
            get
            {
                bool result = false;

                PartsCollection partsList = Manager.PartsList;
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Selected && parts.Visible)
                    {
                        if (!IsNormalizableParts(parts))
                        {
                            result = true;
                            break;
                        }
                    }
                }

                return result;
            }
        }

        #endregion

        #region 編集可能状態取得

        private bool IsNormalizableParts(PartsBase parts)
        {
            bool ret = true;

            Type objType = parts.GetType();

            return ret;
        }

        #endregion

        #region 部品サイズ取得

        /// <summary>
        /// Union of the RenderBounds of the selected parts, optionally editable parts only. Returns
        /// RectD.Empty when none match.
        /// </summary>
        private RectD GetSelectingPartsBounds(bool editableOnly)
        {
            // init lets the first matching rectangle seed the result, so RectD.Empty is never
            // taken into the union.
            RectD ret = RectD.Empty;

            bool init = true;

            PartsCollection partsList = Manager.PartsList;
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected)
                {
                    //--------------------------------------------------
                    // 選択中の編集可能な部品のサイズを取得
                    //--------------------------------------------------
                    if (!editableOnly || (editableOnly && parts.Editable))
                    {
                        // RenderBounds is used here, the same bounds the alignment commands
                        // measure each part against.
                        RectD rect = parts.RenderBounds;
                        if (init)
                        {
                            ret = rect;
                            init = false;
                            continue;
                        }
                        ret = RectD.Union(ret, rect);
                    }
                }
            }

            return ret;
        }

        #endregion
        #endregion

        #region 編集用

        #region 切り取り

        /// <summary>
        /// Copies first, then deletes. Delete refuses a selection that contains a locked part, in
        /// which case the parts are copied but stay in place. True is returned either way.
        /// </summary>
        public bool Cut()
        {
            Copy();
            Delete();
            return true;
        }

        #endregion

        #region コピー

        /// <summary>
        /// Also runs with nothing selected, in which case an empty collection is put on the
        /// clipboard.
        /// </summary>
        public bool Copy()
        {
            PartsCollection partsList = Manager.PartsList;
            PartsCollection copyList = new PartsCollection();
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected)
                {
                    // The clipboard holds clones, so later edits do not change what is pasted.
                    copyList.Add(parts.Clone());
                }
            }

            // The format name is the full type name of PartsCollection, so Paste looks the data up
            // under the same name. DataFormats.GetFormat registers the name when it is new.
            DataFormats.Format copyFormat = DataFormats.GetFormat(typeof(PartsCollection).FullName);
            DataObject dataObj = new DataObject(copyFormat.Name, copyList);

            // The second argument keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(dataObj, true);
            return true;
        }

        #endregion

        #region 貼り付け
        /// <summary>
        /// 貼り付けを実施する
        /// </summary>
        /// <returns></returns>
        public bool Paste()
        {
            // Returns false when the clipboard holds no parts collection, or when the stored data
            // reads back as null.
            bool res = false;
            DataFormats.Format copyFormat = DataFormats.GetFormat(typeof(PartsCollection).FullName);
            IDataObject dataObj = Clipboard.GetDataObject();
            if (dataObj.GetDataPresent(copyFormat.Name))
            {
                PartsCollection pasteList = (PartsCollection)dataObj.GetData(copyFormat.Name);
                if (pasteList == null) return false;

                PartsCollection partsList = Manager.PartsList;
                partsList.BeginUpdateCollection();

                // The existing selection is cleared inside the same update batch as the additions.
                foreach (PartsBase parts in partsList)
                {
                    if (parts.Selected)
                    {
                        parts.Selected = false;
                    }
                }

                // Each pasted part is placed at the paste point when the manager has one, so
                // several parts pasted together share the same location.
                PointD pastePoint = PointD.Empty;
                foreach (PartsBase parts in pasteList)
                {
                    pastePoint = PointD.Empty;
                    // When GetPastePoint returns false, the part keeps the location stored with it
                    // at copy time, so it lands on top of where it was copied from.
                    if (Manager.GetPastePoint(ref pastePoint))
                    {
                        // The paste point was stored in pixels by MouseDown. It is converted
                        // between Pixel and the part's own unit before it becomes the location.
                        parts.Location = UnitTypeConverter.ToPoint(parts.Unit, UnitType.Pixel, pastePoint);
                    }
                    Manager.AddParts(this, parts);
                }

                partsList.EndUpdateCollection(false);
                res = true;
            }

            return res;
        }

        #endregion

        #region 削除

        /// <summary>
        /// 選択中の部品を削除する
        /// </summary>
        /// <returns></returns>
        public bool Delete()
        {
            // Deletes nothing if any selected part is locked or if no selected part is editable.
            if (!IsSelectEditableParts || IsSelectUneditableParts)
            {
                return false;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateCollection();

            // Iterates over a snapshot because RemoveParts changes the live list.
            PartsBase[] copyList = partsList.ToArray();
            foreach (PartsBase parts in copyList)
            {
                if (parts.Selected)
                {
                    Manager.RemoveParts(this, parts);
                }
            }

            partsList.EndUpdateCollection(false);

            return true;
        }

        /// <summary>
        /// Unlike Delete, this removes parts with no selection guard and no update batching.
        /// </summary>
        public void DeleteParts(PartsBase deleteObj)
        {
            PartsCollection partsList = Manager.PartsList;
            PartsBase[] copyList = partsList.ToArray();
            foreach (PartsBase parts in copyList)
            {
                // Every part that equals deleteObj is removed, not only the first one.
                if (((Object)parts).Equals(deleteObj))
                {
                    Manager.RemoveParts(this, parts);
                }
            }
        }

        #endregion

        #region 全選択

        /// <summary>
        /// Hidden parts are skipped, so they do not become selected. The method always returns
        /// true.
        /// </summary>
        public bool SelectAll()
        {
            PartsCollection partsList = Manager.PartsList;

            foreach (PartsBase parts in partsList)
            {
                if (!parts.Selected && parts.Visible)
                {
                    parts.Selected = true;
                }
            }

            return true;
        }

        #endregion

        #region 選択解除

        /// <summary>
        /// Only visible parts are deselected. A hidden part that is selected keeps that state.
        /// </summary>
        public void SelectCancel()
        {
            PartsCollection partsList = Manager.PartsList;

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Visible)
                {
                    parts.Selected = false;
                }
            }
        }

        #endregion

        #region ロック操作

        #region 編集状態を解除する

        /// <summary>
        /// Needs at least one visible selected editable part. Unlike most commands, it does not
        /// require the whole selection to be editable.
        /// </summary>
        public void Lock()
        {
            if (!IsSelectEditableParts)
            {
                return;
            }
            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    parts.Editable = false;
                }
            }

            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 編集状態にする

        /// <summary>
        /// Needs at least one visible selected locked part. Each selected locked part, hidden or
        /// not, is made editable again.
        /// </summary>
        public void Unlock()
        {
            if (!IsSelectUneditableParts)
            {
                return;
            }
            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && !parts.Editable)
                {
                    parts.Editable = true;
                }
            }

            partsList.EndUpdateParts(false);
        }
        #endregion

        #endregion

        #region グループ操作

        #region グループ化
        /// <summary>
        /// Needs two or more visible selected editable parts, and no locked part in the selection.
        /// </summary>
        public void Grouping()
        {
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateCollection();

            // A snapshot is walked because RemoveParts changes the live list. Walking it in list
            // order keeps the children in their drawing order inside the group.
            PartsBase[] partsCopyList = partsList.ToArray();
            GroupBase groupParts = new GroupBase();
            foreach (PartsBase parts in partsCopyList)
            {
                if (parts.Selected)
                {
                    // A part is deselected before it moves into the group, so only the new group
                    // can end up selected.
                    Manager.RemoveParts(this, parts);
                    parts.Selected = false;
                    groupParts.PartsList.Add(parts);
                }
            }
            // The group's bounds are computed only after all children have been added.
            groupParts.CalculateBounds();
            Manager.AddParts(this, groupParts);
            partsList.EndUpdateCollection(false);
        }
        #endregion

        #region グループ解除
        /// <summary>
        /// Only selected editable groups are released. Their children are added back one level up,
        /// and a group nested inside stays a group.
        /// </summary>
        public void Ungrouping()
        {
            if (!IsSelectGroupParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateCollection();

            PartsBase[] partsCopyList = partsList.ToArray();
            foreach (PartsBase parts in partsCopyList)
            {
                if (parts is GroupBase && parts.Selected && parts.Editable)
                {
                    Manager.RemoveParts(this, parts);
                    GroupBase groupParts = parts as GroupBase;
                    // Release runs before the children are added back to the layout. The group's
                    // list is then cleared so the children belong only to the layout.
                    groupParts.Release();
                    foreach (PartsBase child in groupParts.PartsList)
                    {
                        Manager.AddParts(this, child);
                    }
                    groupParts.PartsList.Clear();
                }
            }
            partsList.EndUpdateCollection(false);
        }
        #endregion

        #endregion

        #region 配置操作

        #region 部品初期化

        /// <summary>
        /// Returns the selected parts to an initial size. It needs an editable selection with no
        /// locked part.
        /// </summary>
        public void LayoutInit()
        {
            if (!IsSelectEditableParts ||
                IsSelectUneditableParts ||
                IsSelectUnNormalizableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                // Text parts are resized to fit their text. Text with an empty string is left
                // alone. TypeAlign parts take their default bounds when they are not empty, and
                // any other part takes its DefaultSize.
                if (parts.Selected && parts.Editable)
                {
                    //--------------------------------------------------
                    // 部品の初期化処理
                    //--------------------------------------------------
                    if (parts is TypeAlign)
                    {
                        TypeAlign typeparts = parts as TypeAlign;
                        // GetDefaultBounds can set the location as well as the size, whereas the
                        // other branches change only Size.
                        RectD bounds = typeparts.GetDefaultBounds();
                        if (!bounds.IsEmpty)
                        {
                            parts.Bounds = bounds;
                        }
                    }
                    else if (parts is TextBase)
                    {
                        TextBase textparts = parts as TextBase;
                        if (!string.IsNullOrEmpty(textparts.TextText.Text))
                        {
                            // A clone of the font is passed, so GetInitBounds works on a copy and
                            // not on the part's own font object.
                            TextFont textFont = ((EvvoDex.Core.Parts.Text.TextBase)textparts).Font.Clone();

                            RectD rect = textparts.GetInitBounds(textFont, false, false);
                            if (!rect.IsEmpty)
                            {
                                parts.Size = rect.Size;
                            }
                        }
                    }
                    else
                    {
                        parts.Size = parts.DefaultSize;
                    }
                }
            }

            partsList.EndUpdateParts(false);
        }

        #endregion

        #region 前後関係操作

        #region 最前面へ
        /// <summary>
        /// List内での順序変更
        /// 当然上描き下書きの順序にも適用される
        /// </summary>
        public void ZOrderFront()
        {
            // Nothing moves when any visible selected part is locked, when there are fewer than
            // two parts, when nothing visible is selected, or when every part is selected.
            int allPartsCount = PartsCount;

            //--------------------------------------------------
            // その部品は現在上がれるか？
            //--------------------------------------------------
            if (IsSelectUneditableParts ||
                allPartsCount < 2 ||
                !IsSelectingParts ||
                SelectingPartsCount >= allPartsCount)
            {
                return;
            }

            //--------------------------------------------------
            // 部品を選択した順番に追加する
            //--------------------------------------------------
            PartsCollection partsList = Manager.PartsList;
            // The end of the list is drawn last. Unselected parts keep their order at the front,
            // and selected parts move to the end in their current order.
            int i = 0;
            // Example: [A, B*, C, D*] becomes [A, C, B, D], so B and D are now drawn last.
            PartsCollection tempPartsList = new PartsCollection();
            foreach (PartsBase tempParts in partsList)
            {
                if (tempParts.Selected && tempParts.Editable && tempParts.Visible)
                {
                    tempPartsList.Add(tempParts);
                }
                else
                {
                    tempPartsList.Insert(i++, tempParts);
                }
            }

            // The new order is written back in one step through Copy. No update batching surrounds
            // it.
            partsList.Copy(tempPartsList);
        }
        #endregion

        #region 一つ前面へ
        /// <summary>
        /// List内での順序変更
        /// 当然上描き下書きの順序にも適用される
        /// </summary>
        public void ZOrderForward()
        {
            // Same guard as ZOrderFront.
            int allPartsCount = PartsCount;

            //--------------------------------------------------
            // その部品は現在上がれるか？
            //--------------------------------------------------
            if (IsSelectUneditableParts ||
                allPartsCount < 2 ||
                !IsSelectingParts ||
                SelectingPartsCount >= allPartsCount)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            // The swaps are made on a snapshot array, which Copy then writes back.
            PartsBase[] tempPartsArray = partsList.ToArray();
            // Walks from the end so a run of selected parts moves up one step as a block. Example:
            // in [A, B*, C*, D], C swaps with D first and then B with C, giving [A, D, B, C].
            for (int i = tempPartsArray.Length - 1; i >= 0; i--)
            {
                PartsBase temp = tempPartsArray[i];
                if (temp.Selected && temp.Editable && temp.Visible)
                {
                    int nextIndex = i + 1;
                    if (nextIndex < tempPartsArray.Length)
                    {
                        PartsBase work = tempPartsArray[i];
                        tempPartsArray[i] = tempPartsArray[nextIndex];
                        tempPartsArray[nextIndex] = work;
                    }
                }
            }

            partsList.Copy(tempPartsArray);
        }
        #endregion

        #region 一つ背面へ
        /// <summary>
        /// List内での順序変更
        /// 当然上描き下書きの順序にも適用される
        /// </summary>
        public void ZOrderBackward()
        {
            // Same guard as ZOrderFront.
            int allPartsCount = PartsCount;

            //--------------------------------------------------
            // その部品は現在上がれるか？
            //--------------------------------------------------
            if (IsSelectUneditableParts ||
                allPartsCount < 2 ||
                !IsSelectingParts ||
                SelectingPartsCount >= allPartsCount)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            // Example: in [A*, B, C*, D], A stays first, then C swaps with B, giving [A, C, B, D].
            PartsBase[] tempPartsArray = partsList.ToArray();
            // Walks from the front, mirroring ZOrderForward, so a run of selected parts moves down
            // as a block.
            for (int i = 0; i < tempPartsArray.Length; i++)
            {
                PartsBase temp = tempPartsArray[i];
                if (temp.Selected && temp.Editable && temp.Visible)
                {
                    int beforeIndex = i - 1;
                    if (beforeIndex >= 0)
                    {
                        PartsBase work = tempPartsArray[i];
                        tempPartsArray[i] = tempPartsArray[beforeIndex];
                        tempPartsArray[beforeIndex] = work;
                    }
                }
            }

            partsList.Copy(tempPartsArray);
        }
        #endregion

        #region 最背面へ
        /// <summary>
        /// List内での順序変更
        /// 当然上描き下書きの順序にも適用される
        /// </summary>
        public void ZOrderBack()
        {
            // Same guard as ZOrderFront.
            int allPartsCount = PartsCount;

            //--------------------------------------------------
            // その部品は現在下がれるか？
            //--------------------------------------------------
            if (IsSelectUneditableParts ||
                allPartsCount < 2 ||
                !IsSelectingParts ||
                SelectingPartsCount >= allPartsCount)
            {
                return;
            }

            //--------------------------------------------------
            // 部品を選択した順番に追加する
            //--------------------------------------------------
            PartsCollection partsList = Manager.PartsList;
            int i = 0;
            // Example: [A, B*, C, D*] becomes [B, D, A, C], so B and D are drawn first.
            PartsCollection tempPartsList = new PartsCollection();
            foreach (PartsBase tempParts in partsList)
            {
                if (tempParts.Selected && tempParts.Editable && tempParts.Visible)
                {
                    // Selected parts are gathered at the front in their current order, and the
                    // rest follow.
                    tempPartsList.Insert(i++, tempParts);
                }
                else
                {
                    tempPartsList.Add(tempParts);
                }
            }

            partsList.Copy(tempPartsList);
        }
        #endregion

        #endregion

        #region 回転操作

        #region 右回転

        /// <summary>
        /// Adds 90 to RotationAngle without wrapping it into a range, so four calls on an angle of
        /// 0 give 360.
        /// </summary>
        public void RotateRight()
        {
            //--------------------------------------------------
            // その部品は現在右回転可能か？
            //--------------------------------------------------
            if (!IsSelectEditableParts || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    parts.RotationAngle += 90;
                }
            }

            partsList.EndUpdateParts(false);
        }

        #endregion

        #region 左回転

        /// <summary>
        /// Subtracts 90 the same way, so the angle can go below zero.
        /// </summary>
        public void RotateLeft()
        {
            //--------------------------------------------------
            // その部品は現在左回転可能か？
            //--------------------------------------------------
            if (!IsSelectEditableParts || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    parts.RotationAngle -= 90;
                }
            }

            partsList.EndUpdateParts(false);
        }

        #endregion

        #region 角度リセット

        /// <summary>
        /// Needs a visible selected part with a non-zero angle and no locked part. Every selected
        /// editable part is then set back to 0.
        /// </summary>
        public void RotateCancel()
        {
            //--------------------------------------------------
            // その部品は現在回転していて編集可能か？
            //--------------------------------------------------
            if (!IsSelectRotatedParts || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    parts.RotationAngle = 0;
                }
            }

            partsList.EndUpdateParts(false);
        }

        #endregion

        #region 左右反転

        /// <summary>
        /// Example: a part flipped only vertically becomes flipped both ways, and a part flipped
        /// both ways keeps only its vertical flip.
        /// </summary>
        public void FlipX()
        {
            //--------------------------------------------------
            // その部品は現在反転可能か？
            //--------------------------------------------------
            if (!IsSelectEditableParts || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    FlipType current = parts.FlipType;
                    FlipType horz = FlipType.Horizontal;
                    // Toggles only the horizontal flag and keeps any vertical flip.
                    if ((current & horz) > 0)
                    {
                        parts.FlipType = current & ~horz;
                        continue;
                    }
                    parts.FlipType = current | horz;
                }
            }

            partsList.EndUpdateParts(false);
        }

        #endregion

        #region 上下反転

        /// <summary>
        /// Example: a part flipped only horizontally becomes flipped both ways, and a part flipped
        /// both ways keeps only its horizontal flip.
        /// </summary>
        public void FlipY()
        {
            //--------------------------------------------------
            // その部品は現在反転可能か？
            //--------------------------------------------------
            if (!IsSelectEditableParts || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    FlipType current = parts.FlipType;
                    FlipType vert = FlipType.Vertical;
                    // Toggles only the vertical flag and keeps any horizontal flip.
                    if ((current & vert) > 0)
                    {
                        parts.FlipType = current & ~vert;
                        continue;
                    }
                    parts.FlipType = current | vert;
                }
            }

            partsList.EndUpdateParts(false);
        }

        #endregion

        #endregion

        #region 表示位置操作

        #region 中央合わせ
        /// <summary>
        /// Moves along X only, and measures on Bounds instead of the RenderBounds that the Move
        /// commands use. Example: rect centered at 50 and a part at X 10 with width 20 (center 20)
        /// give an offset of 30, so X becomes 40.
        /// </summary>
        public void CenterX(RectD rect)
        {
            //--------------------------------------------------
            // その部品は現在中央合わせ可能か？
            //--------------------------------------------------
            if (!IsSelectEditableParts || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.Bounds;
                    // Aligns each part's center on rect, which is supplied by the caller.
                    PointD offsetPoint = new PointD(rect.Center.X - temp.Center.X, 0);
                    temp.Offset(offsetPoint);
                    parts.Bounds = temp;
                }
            }

            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 横中央合わせ
        /// <summary>
        /// Moves along Y only, measured on Bounds. Example: rect centered at 30 and a part at Y 0
        /// with height 10 give an offset of 25, so Y becomes 25.
        /// </summary>
        public void CenterY(RectD rect)
        {
            //--------------------------------------------------
            // その部品は現在中央合わせ可能か？
            //--------------------------------------------------
            if (!IsSelectEditableParts || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.Bounds;
                    PointD offsetPoint = new PointD(0, rect.Center.Y - temp.Center.Y);
                    temp.Offset(offsetPoint);
                    parts.Bounds = temp;
                }
            }

            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 左詰
        /// <summary>
        /// Needs two or more visible selected editable parts and no locked one. Example: parts
        /// drawn with left edges at 10 and 30 both end with their drawn left at 10.
        /// </summary>
        public void MoveLeft()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            //--------------------------------------------------
            // 選択中の地域のサイズを取得
            //--------------------------------------------------
            RectD unionBounds = GetSelectingPartsBounds(true);

            //--------------------------------------------------
            // 選択中の全ての部品のサイズの左詰
            //--------------------------------------------------
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    // The distance is measured on RenderBounds and then applied to Bounds, so the
                    // rendered edge lines up even when the part is rotated.
                    RectD temp = parts.RenderBounds;
                    PointD offsetPoint = new PointD(unionBounds.Left - temp.Left, 0);
                    RectD tempBounds = parts.Bounds;
                    tempBounds.Offset(offsetPoint);
                    parts.Bounds = tempBounds;
                }
            }

            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 左右中央揃え
        /// <summary>
        /// Example: a union spanning 0 to 100 puts the center of each part's drawn box at 50.
        /// </summary>
        public void MoveCenterX()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            //--------------------------------------------------
            // 選択中の地域のサイズを取得
            //--------------------------------------------------
            RectD unionBounds = GetSelectingPartsBounds(true);

            //--------------------------------------------------
            // 選択中の全ての部品の左右中央揃え
            //--------------------------------------------------
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.RenderBounds;
                    PointD offsetPoint = new PointD(unionBounds.Center.X - temp.Center.X , 0);
                    RectD tempBounds = parts.Bounds;
                    tempBounds.Offset(offsetPoint);
                    parts.Bounds = tempBounds;
                }
            }

            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 右詰
        /// <summary>
        /// Example: parts drawn with right edges at 40 and 70 both end with their drawn right at
        /// 70, the right edge of the union.
        /// </summary>
        public void MoveRight()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
            {
                return;
            }

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            //--------------------------------------------------
            // 選択中の地域のサイズを取得
            //--------------------------------------------------
            RectD unionBounds = GetSelectingPartsBounds(true);

            //--------------------------------------------------
            // 選択中の全ての部品のサイズの右詰
            //--------------------------------------------------
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.RenderBounds;
                    PointD offsetPoint = new PointD(unionBounds.Right - temp.Right, 0);
                    RectD tempBounds = parts.Bounds;
                    tempBounds.Offset(offsetPoint);
                    parts.Bounds = tempBounds;
                }
            }

            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 左右スペース揃え
        /// <summary>
        /// Spreads three or more parts so the gaps between their drawn boxes are equal, keeping the
        /// outer left and right edges of the union.
        /// </summary>
        public void MoveSpaceX()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 3 || IsSelectUneditableParts)
            {
                return;
            }

            // The union is measured before any part moves, so the moves below do not change the
            // span they fill.
            RectD unionBounds = GetSelectingPartsBounds(true);

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            //--------------------------------------------------
            // 中心の座標が小さい順に並べる
            //--------------------------------------------------
            PartsCollection tempList = new PartsCollection();
            double width = 0;
            // Insertion sort of the selected editable parts by rendered center. Parts with equal
            // centers keep their list order.
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.RenderBounds;
                    bool isInsert = false;
                    double posStart = temp.Center.X;
                    for (int i = 0; (i < tempList.Count) && !isInsert; i++)
                    {
                        if (posStart < tempList[i].RenderBounds.Center.X)
                        {
                            tempList.Insert(i, parts);
                            isInsert = true;
                        }
                    }
                    if (!isInsert)
                    {
                        tempList.Add(parts);
                    }
                    // Widths are summed from RenderBounds, the same boxes the union was built
                    // from.
                    width += temp.Width;
                }
            }

            //--------------------------------------------------
            // 中心の座標が小さい順に移動量を算出
            //--------------------------------------------------
            double space = unionBounds.Width - width;
            // space is the total free width inside the union, shared out as Count - 1 equal gaps.
            int spaceNo = 1;
            double spaceX = unionBounds.Left;
            double spaceWidth = 0;
            foreach (PartsBase parts in tempList)
            {
                RectD temp = parts.RenderBounds;
                PointD offsetPoint = PointD.Empty;
                offsetPoint.X = spaceX - temp.Left;
                RectD tempBounds = parts.Bounds;
                tempBounds.Offset(offsetPoint);
                parts.Bounds = tempBounds;
                spaceWidth += temp.Width;
                
                // Example: a union from 0 to 100 and widths of 10, 20 and 10 leave a space of 60
                // and gaps of 30, so the left edges become 0, 40 and 90.
                spaceX = unionBounds.Left + spaceWidth + (space * spaceNo) / (tempList.Count - 1);
                spaceNo++;
            }
            tempList.Clear();
            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 上詰め
        /// <summary>
        /// Example: parts drawn with top edges at 5 and 25 both end with their drawn top at 5.
        /// </summary>
        public void MoveTop()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
            {
                return;
            }

            //--------------------------------------------------
            // 選択中の地域のサイズを取得
            //--------------------------------------------------
            RectD unionBounds = GetSelectingPartsBounds(true);

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.RenderBounds;
                    PointD offsetPoint = new PointD(0, unionBounds.Top - temp.Top);
                    RectD tempBounds = parts.Bounds;
                    tempBounds.Offset(offsetPoint);
                    parts.Bounds = tempBounds;
                }
            }
            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 上下中央揃え
        /// <summary>
        /// Example: a union spanning 0 to 80 puts the vertical center of each part's drawn box at
        /// 40.
        /// </summary>
        public void MoveCenterY()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
            {
                return;
            }

            //--------------------------------------------------
            // 選択中の地域のサイズを取得
            //--------------------------------------------------
            RectD unionBounds = GetSelectingPartsBounds(true);


            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.RenderBounds;
                    PointD offsetPoint = new PointD(0, unionBounds.Center.Y - temp.Center.Y);
                    RectD tempBounds = parts.Bounds;
                    tempBounds.Offset(offsetPoint);
                    parts.Bounds = tempBounds;
                }
            }
            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 下詰め
        /// <summary>
        /// Example: parts drawn with bottom edges at 20 and 60 both end with their drawn bottom at
        /// 60.
        /// </summary>
        public void MoveBottom()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 2 || IsSelectUneditableParts)
            {
                return;
            }

            //--------------------------------------------------
            // 選択中の地域のサイズを取得
            //--------------------------------------------------
            RectD unionBounds = GetSelectingPartsBounds(true);

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.RenderBounds;
                    PointD offsetPoint = new PointD(0, unionBounds.Bottom - temp.Bottom);
                    RectD tempBounds = parts.Bounds;
                    tempBounds.Offset(offsetPoint);
                    parts.Bounds = tempBounds;
                }
            }
            partsList.EndUpdateParts(false);
        }
        #endregion

        #region 上下スペース揃え
        /// <summary>
        /// Vertical counterpart of MoveSpaceX. The parts are sorted by drawn center Y, and their
        /// tops are placed so that the vertical gaps are equal.
        /// </summary>
        public void MoveSpaceY()
        {
            //--------------------------------------------------
            // その部品は現在詰められるか？
            //--------------------------------------------------
            if (SelectingEditablePartsCount < 3 || IsSelectUneditableParts)
            {
                return;
            }

            //--------------------------------------------------
            // 選択中の地域のサイズを取得
            //--------------------------------------------------
            RectD unionBounds = GetSelectingPartsBounds(true);

            PartsCollection partsList = Manager.PartsList;
            partsList.BeginUpdateParts();

            //--------------------------------------------------
            // 中心の座標が小さい順に並べる
            //--------------------------------------------------
            PartsCollection tempList = new PartsCollection();
            double height = 0;
            foreach (PartsBase parts in partsList)
            {
                if (parts.Selected && parts.Editable)
                {
                    RectD temp = parts.RenderBounds;
                    bool isInsert = false;
                    double posStart = temp.Center.Y;
                    for (int i = 0; (i < tempList.Count) && !isInsert; i++)
                    {
                        if (posStart < tempList[i].RenderBounds.Center.Y)
                        {
                            tempList.Insert(i, parts);
                            isInsert = true;
                        }
                    }
                    if (!isInsert)
                    {
                        tempList.Add(parts);
                    }
                    height += temp.Height;
                }
            }

            //--------------------------------------------------
            // 中心の座標が小さい順に移動量を算出
            //--------------------------------------------------
            double space = unionBounds.Height - height;
            int spaceNo = 1;
            double spaceY = unionBounds.Top;
            double spaceHeight = 0;
            foreach (PartsBase parts in tempList)
            {
                RectD temp = parts.RenderBounds;
                PointD offsetPoint = PointD.Empty;
                offsetPoint.Y = spaceY - temp.Top;
                RectD tempBounds = parts.Bounds;
                tempBounds.Offset(offsetPoint);
                parts.Bounds = tempBounds;
                spaceHeight += temp.Height;
                // Example: a union from 0 to 90 and three heights of 10 leave a space of 60 and
                // gaps of 30, giving top edges of 0, 40 and 80.
                spaceY = unionBounds.Top + spaceHeight + (space * spaceNo) / (tempList.Count - 1);
                spaceNo++;
            }
            tempList.Clear();
            partsList.EndUpdateParts(false);
        }
        #endregion

        #endregion

        #endregion


        #endregion

        #region 現在未使用
        /// <summary>
        /// Always returns false. Undo and redo are not handled by this tool.
        /// </summary>
        public bool Undo()
        {
            return false;
        }

        public bool Redo()
        {
            return false;
        }

        #endregion
    }
}
