/*
 * Checks the editing tools and view scrolling with no main window: each test gets a new 800 by 600
 * PageView, an empty parts list, and a ToolManager joining the two. Input is faked by calling
 * Control's protected On* handlers through reflection. Positions are converted between client
 * pixels and page units with the view's own transforms, so expectations follow whatever zoom and
 * scroll the view has. Where Mono's WinForms runs a nested loop in DoDragDrop, a button-up is
 * posted ahead of time through its internal XplatUI so the loop ends and the test goes on. Dispose
 * releases the view after each test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Hosts.Fx20;
using EvvoDex.Hosts.Fx20.Tools;
using Xunit;
using ImageBase = EvvoDex.Pstyle.Parts.Images.ImageBase;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;

namespace WidePrint.Tests
{
    // The tools driven through ToolManager on a real PageView, with mouse events raised by the view.
    public class ToolTests : IDisposable
    {
        /// <summary>
        /// Fresh for every test, since xUnit builds a new instance per test.
        /// </summary>
        readonly PageView _view = new PageView();
        readonly PartsCollection _parts = new PartsCollection();
        readonly ToolManager _manager;

        public ToolTests()
        {
            // The static drawing backend is set before the view or manager can render anything.
            EvvoDex.Core.Common.Drawing.Instance = new EvvoDex.Core.Drawing.Fx20.Drawing();
            _view.Size = new Size(800, 600);
            // Creates the view's window before the manager is attached, with its size already set.
            _view.CreateControl();
            _view.PerformLayout();
            _manager = new ToolManager(_view, _parts);
        }

        public void Dispose()
        {
            _view.Dispose();
        }

        void Raise(string name, EventArgs e)
        {
            // Resolves On + name on Control; the view's overrides still run through the virtual
            // call.
            typeof(Control).GetMethod("On" + name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(_view, new object[] { e });
        }

        void Mouse(string name, int clicks, Point p, int delta = 0)
        {
            // Always the left button; delta matters only to the wheel test.
            Raise(name, new MouseEventArgs(MouseButtons.Left, clicks, p.X, p.Y, delta));
        }

        void Drag(Point from, Point to)
        {
            Mouse("MouseDown", 1, from);
            Mouse("MouseMove", 0, to);
            Mouse("MouseUp", 1, to);
        }

        // Ends the drag loop that Mono runs inside DoDragDrop.
        void PostButtonUp()
        {
            // XplatUI and Msg are internal to Mono's System.Windows.Forms, so both are found by
            // name in that assembly.
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            // The PostMessage overload is chosen by its four parameters.
            MethodInfo post = xplat.GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == "PostMessage" && m.GetParameters().Length == 4);
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            // Queues a left-button-up with zero wParam and lParam to the view; when the drag loop
            // reads it, the loop ends.
            post.Invoke(null, new object[] { _view.Handle, Enum.Parse(msg, "WM_LBUTTONUP"), IntPtr.Zero, IntPtr.Zero });
        }

        PointF Page(Point p)
        {
            // Client pixels to page units, the reverse of Client below.
            return _view.TransformPointToOutputUnit(p);
        }

        Point Client(double x, double y)
        {
            // A zero-size page rectangle, so only its location, now in client pixels, is used.
            return _view.TransformRectangleToClient(new RectangleF((float)x, (float)y, 0, 0)).Location;
        }

        Rectangle AddRectangle(double x, double y, bool selected)
        {
            Rectangle r = new Rectangle();
            // Always 20 by 10 page units at the given corner.
            r.Bounds = new RectD(x, y, 20, 10);
            _parts.Add(r);
            r.Selected = selected;
            return r;
        }

        [Fact]
        public void RectangleToolDragsOutARectangleOfThatSize()
        {
            Assert.True(_manager.SetTool(ToolEvent.Rectangle, null));
            Point a = new Point(300, 200), b = new Point(420, 260);
            // The corners are 120 by 60 pixels apart; the expected size is that offset in page
            // units, within 0.02.
            Drag(a, b);

            Rectangle r = Assert.IsType<Rectangle>(Assert.Single(_parts));
            Assert.Equal(Page(b).X - Page(a).X, r.Bounds.Width, 0.02);
            Assert.Equal(Page(b).Y - Page(a).Y, r.Bounds.Height, 0.02);
            // Once drawn, the new part is selected and the manager is back on the select tool.
            Assert.True(r.Selected);
            Assert.Equal(ToolEvent.Select, _manager.ToolEvent);
        }

        [Fact]
        public void PolyLineToolClicksMakeAPolyLineWithThosePoints()
        {
            Assert.True(_manager.SetTool(ToolEvent.PolyLine, null));
            Point[] clicks = { new Point(300, 200), new Point(400, 200), new Point(400, 300) };
            foreach (Point p in clicks)
            {
                // Each point is a separate down and up, followed by a move with no button held
                // that takes the pointer away.
                Mouse("MouseDown", 1, p);
                Mouse("MouseUp", 1, p);
                Raise("MouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X + 30, p.Y + 30, 0));
            }
            // A second click at the last point ends the line; it must not add a fourth point, as
            // exactly three are expected.
            Mouse("MouseDown", 2, clicks[2]);

            PolyLine line = Assert.IsType<PolyLine>(Assert.Single(_parts));
            Assert.Equal(3, line.Points.Count);
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(Page(clicks[i]).X, line.Points[i].X, 0.02);
                Assert.Equal(Page(clicks[i]).Y, line.Points[i].Y, 0.02);
            }
        }

        [Fact]
        public void BezierToolClosedWithSpaceDropsItsLastAnchorOnARightClick()
        {
            Assert.True(_manager.SetTool(ToolEvent.Bezier, null));
            Point a = new Point(300, 200), b = new Point(400, 200), c = new Point(400, 300);
            Mouse("MouseDown", 1, a);
            Raise("MouseMove", new MouseEventArgs(MouseButtons.None, 0, b.X, b.Y, 0));
            // Space, released while the pointer is at b, makes the curve closed.
            Raise("KeyUp", new KeyEventArgs(Keys.Space));
            Mouse("MouseDown", 1, b);
            Raise("MouseMove", new MouseEventArgs(MouseButtons.None, 0, c.X, c.Y, 0));
            // A right click at c after the second anchor; the curve must then keep only the
            // anchors a and b.
            Raise("MouseDown", new MouseEventArgs(MouseButtons.Right, 1, c.X, c.Y, 0));
            // A second click ends the curve.
            Mouse("MouseDown", 2, b);

            PolyBezier curve = Assert.IsType<PolyBezier>(Assert.Single(_parts));
            Assert.True(curve.Closed);
            // Closed with two anchors: a, two controls, b, two controls, back to a, so 1 + 3 + 3 =
            // 7 points, with b at index 3 and a at index 6.
            Assert.Equal(7, curve.Points.Count);
            Assert.Equal(Page(b).X, curve.Points[3].X, 0.02);
            Assert.Equal(Page(a).X, curve.Points[6].X, 0.02);
        }

        [Fact]
        public void EditingSelectsByClickAndMovesByDrag()
        {
            // other starts selected so the test can show that clicking r clears it.
            Rectangle other = AddRectangle(-50, -50, true);
            Rectangle r = AddRectangle(0, 0, false);
            // p is r's centre (20 by 10 at the origin), so the press lands on it; q lies 40 by 20
            // pixels away.
            Point p = Client(10, 5), q = new Point(p.X + 40, p.Y + 20);

            // A plain click on empty space (under Mono the drag loop ends with no drop) leaves the
            // tool ready for the next press.
            _view.BeginInvoke((MethodInvoker)PostButtonUp);
            // This press on empty space starts the drag loop; the button-up queued through
            // BeginInvoke runs inside that loop and ends it.
            Mouse("MouseDown", 1, Client(200, 200));
            Drag(p, q);

            Assert.True(r.Selected);
            Assert.False(other.Selected);
            // Same instance: one selected part is handed out as the part itself.
            Assert.Same(r, _manager.SelectedParts);
            // r started at (0, 0), so its new location equals the drag offset in page units.
            Assert.Equal(Page(q).X - Page(p).X, r.Location.X, 0.02);
            Assert.Equal(Page(q).Y - Page(p).Y, r.Location.Y, 0.02);
        }

        [Fact]
        public void LayoutCommandsChangeTheList()
        {
            Rectangle a = AddRectangle(0, 0, true);
            Rectangle b = AddRectangle(30, 20, true);
            Rectangle c = AddRectangle(60, 40, false);
            Editing editing = _manager.Editing;

            // The unselected c stays first while a and b keep their order and move after it.
            editing.ZOrderFront();
            Assert.Equal(new PartsBase[] { c, a, b }, _parts.ToArray());

            editing.MoveLeft();
            // a's left is 0 and b's is 30; moving left lines b up with a at 0.
            Assert.Equal(0, b.Bounds.Left, 6);

            editing.Grouping();
            // The group takes a and b's place at index 1 and holds them in their old order.
            GroupBase group = Assert.IsType<GroupBase>(_parts[1]);
            Assert.Equal(new PartsBase[] { a, b }, group.PartsList.ToArray());
            Assert.Equal(2, _parts.Count);

            // Ungrouping acts on the selection, so the group is selected first; a and b come back
            // at its place.
            group.Selected = true;
            editing.Ungrouping();
            Assert.Equal(new PartsBase[] { c, a, b }, _parts.ToArray());

            // A locked part in the selection stops grouping.
            a.Selected = b.Selected = true;
            editing.Lock();
            Assert.False(a.Editable || b.Editable);
            editing.Grouping();
            // A locked part in the selection leaves the list untouched at three parts.
            Assert.Equal(3, _parts.Count);

            // A group of two level lines is widened and keeps its lines level.
            _parts.Clear();
            // Two 20-wide lines at y 10, from 0 to 20 and from 40 to 60, so the group is 60 wide.
            foreach (int x in new[] { 0, 40 })
            {
                Line line = new Line();
                line.Points.Add(new PointD(x, 10));
                line.Points.Add(new PointD(x + 20, 10));
                // Bounds follow the points, so they are recomputed once the points are in.
                line.CalculateBounds();
                _parts.Add(line);
                line.Selected = true;
            }
            editing.Grouping();
            group = Assert.IsType<GroupBase>(Assert.Single(_parts));
            // Width 60 to 120 scales X about the left edge: 0→0, 20→40, 40→80, 60→120; the height
            // is kept, so every Y stays 10.
            group.Size = new SizeD(120, group.Size.Height);
            Assert.Equal(new[] { 0.0, 40, 80, 120 }, group.PartsList.Cast<Line>().SelectMany(l => l.Points.Select(p => p.X)));
            Assert.All(group.PartsList.Cast<Line>().SelectMany(l => l.Points), p => Assert.Equal(10, p.Y));
        }

        [Fact]
        public void GuideBarDroppedOutsideTheViewIsRemoved()
        {
            // Horizontal bar at client y 300, the same height as the press point p below.
            GuideBar bar = new GuideBar(Orientation.Horizontal);
            bar.ClientLocation = new Point(0, 300);
            _manager.AddGuideBar(null, bar);
            Point p = new Point(400, 300);

            // Pressing on the bar starts a drag (Mono's loop, ended here by a posted button-up);
            // during it the pointer enters, leaves the view, and the button is released outside.
            _view.BeginInvoke((MethodInvoker)delegate
            {
                // DragEnter with no key held, then leave and a Drop action: the button is let go
                // once the pointer has left the view.
                Raise("DragEnter", new DragEventArgs(new DataObject(bar), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.None));
                Raise("DragLeave", EventArgs.Empty);
                Raise("QueryContinueDrag", new QueryContinueDragEventArgs(0, false, DragAction.Drop));
                PostButtonUp();
            });
            // This press on the bar starts the drag, and the queued delegate runs inside its loop.
            Mouse("MouseDown", 1, p);

            // A bar dropped outside must be removed from the manager's list.
            Assert.Empty(_manager.GuideBars);
        }

        [Fact]
        public void ArrowKeyNudgesTheUnlockedSelectionAndStaysWithTheView()
        {
            // Selected and then locked, so it is still in the selection when r is added selected.
            Rectangle locked = AddRectangle(40, 10, true);
            _manager.Editing.Lock();
            Rectangle r = AddRectangle(10, 10, true);

            // The view takes the key as its own input, so it does not move the focus on.
            Message key = Message.Create(_view.Handle, 0x100, (IntPtr)Keys.Right, IntPtr.Zero);
            // MessageNeeded means the view keeps the key for itself; Right moves r from 10 to 10.1
            // and leaves the locked part at 40.
            Assert.Equal(PreProcessControlState.MessageNeeded, _view.PreProcessControlMessage(ref key));
            Assert.Equal(10.1, r.Location.X, 6);
            Assert.Equal(40, locked.Location.X, 6);
        }

        [Fact]
        public void ScrollBarArrowsMoveThePageByTheirStepInTheirOwnDirection()
        {
            foreach (string name in new[] { "vscrollbar", "hscrollbar" })
            {
                // The view's scroll bars are private fields of ScrollableControl, so they are read
                // by name; each bar is tested in turn.
                ScrollBar bar = (ScrollBar)typeof(ScrollableControl)
                    .GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_view);
                PointF before = Page(new Point(400, 300));
                int value = bar.Value;
                // A click on the bar's second arrow (down or right).
                Point arrow = new Point(bar.Width - 2, bar.Height - 2);
                foreach (string e in new[] { "OnMouseDown", "OnMouseUp" })
                    typeof(Control).GetMethod(e, BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(bar, new object[] { new MouseEventArgs(MouseButtons.Left, 1, arrow.X, arrow.Y, 0) });
                // One arrow click moves the value by exactly SmallChange.
                Assert.Equal(value + bar.SmallChange, bar.Value);

                // The step in page units; the page point under the same client pixel must move by
                // it along the bar's axis only.
                SizeF step = _view.TransformSizeToOutputUnit(new Size(bar.SmallChange, bar.SmallChange));
                PointF after = Page(new Point(400, 300));
                Assert.Equal(before.X + (bar is HScrollBar ? step.Width : 0), after.X, 3);
                Assert.Equal(before.Y + (bar is VScrollBar ? step.Height : 0), after.Y, 3);
            }
        }

        [Fact]
        public void ShiftWheelMovesThePageSidewaysAndLeavesTheVerticalBar()
        {
            // Mono's X11 driver reads Shift from its key state table.
            object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11")
                .GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // Indexed by key code; setting the high bit marks Shift as down, and the finally
            // clears it so later tests see no key held.
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            PointF before = Page(new Point(400, 300));
            int h = _view.HorizontalScroll.Value, v = _view.VerticalScroll.Value;
            keys[(int)Keys.ShiftKey] = 0x80;
            // -120 is one wheel notch toward the user.
            try { Mouse("MouseWheel", 0, new Point(400, 300), -120); }
            finally { keys[(int)Keys.ShiftKey] = 0; }

            Assert.Equal(v, _view.VerticalScroll.Value);
            // With Shift the notch scrolls the horizontal bar by LargeChange and leaves the
            // vertical bar at its old value.
            Assert.Equal(h + _view.HorizontalScroll.LargeChange, _view.HorizontalScroll.Value);
            SizeF step = _view.TransformSizeToOutputUnit(new Size(_view.HorizontalScroll.LargeChange, 0));
            PointF after = Page(new Point(400, 300));
            Assert.Equal(before.X + step.Width, after.X, 3);
            Assert.Equal(before.Y, after.Y, 3);
        }

        [Fact]
        public void ImageToolInsertsAJpegWithoutResolutionAtItsPixelSize()
        {
            // A JPEG whose JFIF header gives no unit, only the aspect 1:1, as ImageMagick writes it.
            MemoryStream jpeg = new MemoryStream();
            // A 300 by 200 pixel JPEG saved through GDI+, which carries a JFIF header.
            using (Bitmap bmp = new Bitmap(300, 200)) bmp.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
            byte[] bytes = jpeg.ToArray();
            // Confirms the header sits where the patch below expects it, with "JFIF" at bytes 6 to
            // 9.
            Assert.Equal("JFIF", System.Text.Encoding.ASCII.GetString(bytes, 6, 4));
            // In the JFIF APP0 segment byte 13 is the density unit, set to 0 for none, and bytes
            // 14-15 and 16-17 are the big-endian X and Y density, set to 1 each.
            bytes[13] = 0;
            bytes[14] = bytes[16] = 0;
            bytes[15] = bytes[17] = 1;
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".jpg");
            File.WriteAllBytes(path, bytes);
            try
            {
                // The tool is armed with the image file's path.
                Assert.True(_manager.SetTool(ToolEvent.Image, path));
                // Enter and a move come first, so the tool has a pointer position before the press
                // places the image.
                Raise("MouseEnter", EventArgs.Empty);
                Mouse("MouseMove", 0, new Point(400, 300));
                Mouse("MouseDown", 1, new Point(400, 300));

                ImageBase image = Assert.IsType<ImageBase>(Assert.Single(_parts));
                // With no resolution, pixels count at 96 per inch: 300 × 25.4 / 96 = 79.375 mm
                // wide and 200 × 25.4 / 96 ≈ 52.917 mm high.
                Assert.Equal(300 * 25.4 / 96, image.Bounds.Width, 3);
                Assert.Equal(200 * 25.4 / 96, image.Bounds.Height, 3);
            }
            finally { File.Delete(path); }
        }
    }
}
