/*
 * Lets the user draw a poly-Bézier figure with the mouse and then inserts it as a new part. The
 * first left click creates the figure with one anchor plus a floating end anchor, and the tool
 * moves from None to Begin. While in Begin, mouse moves drag the floating anchor, each single
 * click fixes it and appends a new floating one, and a double click finishes the curve, clones it
 * into the manager and selects it. Right clicks undo the last fixed anchor, or cancel once none is
 * left, and Escape cancels outright. Points are stored as anchor, control, control, anchor, so
 * every segment adds three entries.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

using EvvoDex.Core;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Drawing;


namespace EvvoDex.Hosts.Fx20.Tools
{
    public class ImportPolyBezier : ImportFigure
    {
        /// <summary>
        /// Drawing state: None until the first point is placed, then Begin until the figure is
        /// finished or cancelled.
        /// </summary>
        protected ToolAction _toolAction;
        /// <summary>
        /// The same object as _figure, typed as PolyBezier so its point list can be edited; null
        /// whenever the tool is idle.
        /// </summary>
        protected PolyBezier _polyBezier = null;


        public ImportPolyBezier(ToolManager manager)
            : base(manager)
        {
        }


        public override void MouseDown(object sender, MouseEventArgs e)
        {
            // Any button other than left acts as undo. If RemovePoint has nothing left to remove,
            // the whole figure is cancelled.
            if (e.Button != MouseButtons.Left)
            {
                if (!RemovePoint())
                {
                    Cancel();
                }
                return;
            }

            switch (_toolAction)
            {
                case ToolAction.None:
                    // The first click seeds the figure and shows it as a preview through
                    // UpdateToolParts before drawing continues in Begin.
                    AddPoint(ConvertByMultiply(0.01F, e.Location));
                    Manager.UpdateToolParts(this, _figure);
                    _toolAction = ToolAction.Begin;
                    break;
                case ToolAction.Begin:
                    if (_figure != null)
                    {
                        // A double click also delivers a first event with Clicks == 1, which
                        // places an anchor at the final position. The second event then only
                        // finalises the curve.
                        if (e.Clicks == 1)
                        {
                            AddPoint(ConvertByMultiply(0.01F, e.Location));
                        }
                        else
                        {
                            PartsBase parts = null;

                            // FinishPoint runs before the count check so that the floating anchor
                            // and its controls are not counted.
                            FinishPoint();
                            if (_polyBezier.Points.Count >= _polyBezier.MinimumPointCount)
                            {
                                try
                                {
                                    // A clone is inserted so the tool's own preview figure stays
                                    // separate from the part the manager now holds.
                                    parts = _figure.Clone();
                                    Manager.AddParts(this, parts);
                                }
                                catch
                                {
                                    MessageBox.Show(
                                        "メモリが足りないため、図形の挿入ができませんでした。",
                                        Application.ProductName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                                }
                            }
                            // If parts is still null, because the curve was too short or the clone
                            // failed, CancelTool falls back to a plain cancel.
                            CancelTool(parts);
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }


        public override void MouseMove(object sender, MouseEventArgs e)
        {
            switch (_toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.Begin:
                    if (_figure != null)
                    {
                        // The floating anchor follows the cursor only while no button is held.
                        if (e.Button == MouseButtons.None)
                        {
                            UpdatePoint(ConvertByMultiply(0.01F, e.Location));
                        }
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }


        public override void MouseUp(object sender, MouseEventArgs e)
        {
            switch (_toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.Begin:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }


        public override void KeyDown(object sender, KeyEventArgs e)
        {
            base.KeyDown(sender, e);

            if (e.KeyCode == Keys.Escape)
            {
                Cancel();
                return;
            }

            switch (_toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.Begin:
                    break;
                default:
                    throw new NotSupportedException();
            }
        }


        public override void KeyUp(object sender, KeyEventArgs e)
        {
            base.KeyUp(sender, e);

            switch (_toolAction)
            {
                case ToolAction.None:
                    break;
                case ToolAction.Begin:
                    switch (e.KeyCode)
                    {
                        case Keys.Space:
                            // Space toggles whether the curve is drawn closed. AddPoint,
                            // UpdatePoint, FinishPoint and RemovePoint read Closed to locate the
                            // floating anchor.
                            _figure.Closed = !_figure.Closed;
                            break;
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }
        }


        public override void ResetTool()
        {
            base.ResetTool();

            _polyBezier = null;

            _toolAction = ToolAction.None;
            // Unlike CancelTool, this clears the property display by passing null, because no part
            // was added.
            Manager.EndTool(this);
            Manager.OnChangeProperty(null);
        }


        private void CancelTool(PartsBase parts)
        {
            if (parts == null)
            {
                Cancel();
                return;
            }
            // Clears the preview, ends the tool, and then moves the selection from whatever was
            // selected to the newly inserted part.
            Manager.UpdateToolParts(this, null);

            base.ResetTool();

            _polyBezier = null;

            _toolAction = ToolAction.None;
            Manager.EndTool(this);
            
            Manager.NotifySelectedPartsChanged(null, false);
            Manager.NotifySelectedPartsChanged(parts, true);
        }


        protected override void SetFigureParts()
        {
            try
            {
                // Both checks throw into the catch below, so a wrong figure type shows the same
                // warning as a failed allocation.
                _figure = CreateParts() as Figure;
                if (_figure == null)
                {
                    throw new InvalidOperationException();
                }

                _polyBezier = _figure as PolyBezier;
                if (_polyBezier == null)
                {
                    throw new InvalidOperationException();
                }

                // Forwards every change of the figure to the manager so the property display
                // tracks edits made while drawing.
                _figure.Changed += figureProperty_Changed;
            }
            catch
            {
                MessageBox.Show(
                    "メモリが足りないため、ベジェ曲線の挿入ができません。挿入を中止してください。",
                    Application.ProductName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
            }
        }


        void figureProperty_Changed(object sender, EventArgs e)
        {
            Manager.OnChangeProperty(_figure);
        }


        protected virtual void AddPoint(Point point)
        {
            PointD pt = ConvertToSpecifiedUnit(_polyBezier.Unit, point);
            int index = 0;

            // The first point becomes four identical entries: a fixed anchor, two controls and the
            // floating anchor.
            if (_polyBezier.Points.Count == 0)
            {
                _polyBezier.Points.Add(pt);
                _polyBezier.Points.Add(pt);
                _polyBezier.Points.Add(pt);
                _polyBezier.Points.Add(pt);
            }
            else
            {
                // When Closed, the last three entries form the closing segment, so the floating
                // anchor sits three places earlier.
                index = _polyBezier.Points.LastIndex;
                if (_polyBezier.Closed)
                {
                    index -= 3;
                }
                // The floating anchor is fixed at pt and a new segment of three copies is inserted
                // after it. Example: with 4 entries, index 3 is set, index becomes 4, and three
                // inserts give 7 entries with the new floating anchor at 6.
                _polyBezier.Points[index++] = pt;
                _polyBezier.Points.Insert(index, pt);
                _polyBezier.Points.Insert(index, pt);
                _polyBezier.Points.Insert(index, pt);
            }

            _polyBezier.CalculateControlPoints(index, false);
        }
        protected virtual void AddPoint(PointF point)
        {
            PointD pt = ConvertToSpecifiedUnit(_polyBezier.Unit, point);
            int index = 0;

            if (_polyBezier.Points.Count == 0)
            {
                _polyBezier.Points.Add(pt);
                _polyBezier.Points.Add(pt);
                _polyBezier.Points.Add(pt);
                _polyBezier.Points.Add(pt);
            }
            else
            {
                // Same as the Point overload, but without the Closed shift.
                index = _polyBezier.Points.LastIndex;
                _polyBezier.Points[index++] = pt;
                _polyBezier.Points.Insert(index, pt);
                _polyBezier.Points.Insert(index, pt);
                _polyBezier.Points.Insert(index, pt);
            }

            _polyBezier.CalculateControlPoints(index, false);
        }


        protected virtual void UpdatePoint(Point point)
        {
            PointD pt = ConvertToSpecifiedUnit(_polyBezier.Unit, point);

            if (_polyBezier.Points.Count > 0)
            {
                int index = _polyBezier.Points.LastIndex;
                if (_polyBezier.Closed)
                {
                    index -= 3;
                }
                // Only the floating anchor moves; CalculateControlPoints then recomputes the
                // controls around it.
                _polyBezier.Points[index] = pt;

                _polyBezier.CalculateControlPoints(index, _polyBezier.Closed);
            }
        }
        protected virtual void UpdatePoint(PointF point)
        {
            PointD pt = ConvertToSpecifiedUnit(_polyBezier.Unit, point);

            if (_polyBezier.Points.Count > 0)
            {
                int index = _polyBezier.Points.LastIndex;
                // Unlike the Point overload, this always addresses the very last entry and passes
                // false for closing.
                _polyBezier.Points[index] = pt;

                _polyBezier.CalculateControlPoints(index, false);
            }
        }


        protected virtual void FinishPoint()
        {
            if (_polyBezier.Points.Count > 0)
            {
                // Removes the floating anchor and its two controls. Example: 7 entries give index
                // 4; removing 4, 5 and 6 leaves anchors at 0 and 3.
                int index = _polyBezier.Points.Count - 3;
                _polyBezier.Points.RemoveAt(index);
                _polyBezier.Points.RemoveAt(index);
                _polyBezier.Points.RemoveAt(index);
                if (_polyBezier.Closed)
                {
                    index = _polyBezier.Points.LastIndex;
                    // Closing appends a segment back to the first anchor (two controls plus the
                    // anchor itself).
                    _polyBezier.Points.Add(_polyBezier.Points[0]);
                    _polyBezier.Points.Add(_polyBezier.Points[0]);
                    _polyBezier.Points.Add(_polyBezier.Points[0]);
                    // With exactly 7 entries the curve has only two distinct anchors. Setting each
                    // control onto its neighbouring anchor makes the outgoing segment straight.
                    if (_polyBezier.Points.Count == 7)
                    {
                        _polyBezier.Points[1] = _polyBezier.Points[0];
                        _polyBezier.Points[2] = _polyBezier.Points[3];
                    }
                    _polyBezier.CalculateControlPointsAtCloseChanged(index);
                }
                else
                {
                    _polyBezier.CalculateControlPoints(index, _polyBezier.Closed);
                }
            }
        }


        protected virtual bool RemovePoint()
        {
            // Targets the last fixed anchor before the floating one, skipping the closing segment
            // when Closed. Example: 7 entries in an open curve give index 3; removing 3, 4 and 5
            // leaves 0, 1, 2 and the floating anchor.
            int index = _polyBezier.Points.Count - 4;
            if( _polyBezier.Closed )
            {
                index -= 3;
            }

            // At 4 or fewer open entries only the first anchor remains, so this returns false and
            // the caller cancels.
            if (index > 0)
            {
                _polyBezier.Points.RemoveAt(index);
                _polyBezier.Points.RemoveAt(index);
                _polyBezier.Points.RemoveAt(index);
                _polyBezier.CalculateControlPoints(index, _polyBezier.Closed);

                return true;
            }
            return false;
        }


        /// <summary>
        /// Public entry point that builds the figure through SetFigureParts.
        /// </summary>
        public virtual void CreateFigureParts()
        {
            SetFigureParts();
        }


        /// <summary>
        /// Only these two states exist. The default branches in the mouse and key handlers throw
        /// for any other value.
        /// </summary>
        protected enum ToolAction
        {
            None,
            Begin,
        }
    }
}
