/*
 * Drives the editor control end to end on a real shown form. Tools create parts through simulated
 * mouse drags, and property panels are edited through child controls found by type and name. The
 * results are checked on the document's parts, saved files, undo history, clipboard, printed PDF,
 * screen pixels and stored palette. Show builds and pumps the form, Find walks the control tree,
 * Mouse and PressEnter call protected handlers by reflection, and Answer or a timer responds to
 * modal dialogs. Each test clears the modified flag and closes its form in finally.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.CustomControl.Fx20;
using EvvoDex.Documents;
using EvvoDex.Hosts.Fx20;
using EvvoDex.Hosts.Fx20.Tools;
using Microsoft.Win32;
using Xunit;
using ImageBase = EvvoDex.Pstyle.Parts.Images.ImageBase;
using TextBase = EvvoDex.Pstyle.Parts.Text.TextBase;
using Color = System.Drawing.Color;
using Timer = System.Windows.Forms.Timer;

namespace WidePrint.Tests
{
    // EditControl on a shown form, driven as MainForm drives it (needs a display: xvfb-run).
    [Collection("WinForms")]
    public class EditControlTests
    {
        /// <summary>
        /// A static constructor runs once, before the first test uses the class. An existing file
        /// is kept as it is, so the two paper entries are written only when the file is absent.
        /// </summary>
        static EditControlTests()
        {
            // PaperProperty (shown when nothing is selected) reads SystemSheet.wli in the start folder.
            string sheet = Path.Combine(Application.StartupPath, "SystemSheet.wli");
            if (!File.Exists(sheet))
                File.WriteAllText(sheet, "SheetName=A4\nSheetSize=210,297\nSheetName=A3\nSheetSize=297,420\n");
        }

        static EditControl Show(out Form form)
        {
            // The form is shown without Application.Run, so the test keeps control of the thread
            // and Pump processes its messages.
            form = new Form { Size = new Size(1100, 800), Text = "WidePrint" };
            EditControl editor = new EditControl { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            Pump();
            return editor;
        }

        static void Pump()
        {
            // Processes the message queue three times, so messages posted while earlier ones were
            // handled also run.
            for (int i = 0; i < 3; i++) Application.DoEvents();
        }

        /// <summary>
        /// Depth-first search that returns the control itself if it matches, otherwise the first
        /// match among its descendants in Controls order, or null if none matches. With no name,
        /// any control of type T matches.
        /// </summary>
        static T Find<T>(Control c, string name = null) where T : Control
        {
            if (c is T && (name == null || c.Name == name)) return (T)c;
            foreach (Control child in c.Controls)
            {
                T found = Find<T>(child, name);
                if (found != null) return found;
            }
            return null;
        }

        static void Mouse(Control c, string method, Point p)
        {
            // The mouse handlers are protected, so they are found by reflection and invoked with a
            // left button, one click and no wheel delta. No real input is involved, and the
            // handler runs on the current thread.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0) });
        }

        /// <summary>
        /// Down, a move to the midpoint, a move to the end, then up, so the tool sees an
        /// intermediate move before the final point. Pump afterwards lets the editor process what
        /// the drag caused.
        /// </summary>
        static void Drag(PageView view, Point from, Point to)
        {
            Mouse(view, "OnMouseDown", from);
            Mouse(view, "OnMouseMove", new Point((from.X + to.X) / 2, (from.Y + to.Y) / 2));
            Mouse(view, "OnMouseMove", to);
            Mouse(view, "OnMouseUp", to);
            Pump();
        }

        // A part's centre in view client pixels.
        static Point Center(PageView view, PartsBase parts)
        {
            // RenderBounds is in the part's own unit. Its centre is converted to the output unit,
            // which the view's transform turns into client pixels.
            PointD c = Drawing.ToOutputUnit(parts.Unit, parts.RenderBounds.Center);
            return view.TransformPointToClient(new PointF((float)c.X, (float)c.Y));
        }

        // Answers the next modal dialog with the given result and tells whether one came.
        static bool Answer(DialogResult result, Action action)
        {
            bool asked = false;
            // The timer ticks on the UI thread while the action runs a modal loop. It finds the
            // first modal form and sets its DialogResult, which closes it. Stopping the timer on
            // that hit answers one dialog only, and if none appears, asked stays false.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                    if (f.Modal) { timer.Stop(); asked = true; f.DialogResult = result; return; }
            };
            timer.Start();
            action();
            timer.Stop();
            return asked;
        }

        static void PressEnter(Control c)
        {
            // Calls the protected OnKeyDown with Enter, the key the font size box takes to apply
            // its typed text.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(c, new object[] { new KeyEventArgs(Keys.Enter) });
        }

        // Clicks the palette cell of the colour at index in the solid colour panel on the page.
        static void PickColour(Control page, int index)
        {
            // The cell rectangle for the index comes from the palette's non-public GetPaletteRect,
            // and a mouse-up goes to the cell's centre. The search finds the first palette under
            // the first solid brush panel on the page.
            PaletteControl palette = Find<PaletteControl>(Find<SolidBrushPanel>(page));
            System.Drawing.Rectangle cell = (System.Drawing.Rectangle)typeof(PaletteControl)
                .GetMethod("GetPaletteRect", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(palette, new object[] { index });
            Mouse(palette, "OnMouseUp", new Point(cell.X + cell.Width / 2, cell.Y + cell.Height / 2));
        }

        static int Argb(EvvoDex.Core.Common.Brush brush)
        {
            // A brush that is not a SolidBrush throws here, which fails the test.
            return ((EvvoDex.Core.Common.SolidBrush)brush).Color.ToArgb();
        }

        [Fact]
        public void Insert_Select_Layout_Zoom_AndPanels()
        {
            Form form;
            EditControl editor = Show(out form);
            try
            {
                PageView view = Find<PageView>(editor);
                PartsCollection parts = editor.PartsList;
                Point c = new Point(view.ClientSize.Width / 2, view.ClientSize.Height / 2);
                object tool = null;
                // The event's sender is the new tool, and it is kept to check which tool the
                // editor switched to.
                editor.ToolEventChanged += (s, e) => tool = s;
                // With nothing selected, the editor starts on the paper panel.
                Assert.IsType<PaperProperty>(editor.CurrentProperty);

                Assert.True(editor.SetTool(null, ToolEvent.Rectangle));
                Assert.Equal(ToolEvent.Rectangle, tool);
                Drag(view, new Point(c.X - 150, c.Y - 100), new Point(c.X - 60, c.Y - 40));
                // After one drawn part, the editor has gone back to the select tool without being
                // told.
                Assert.Equal(ToolEvent.Select, tool);
                editor.SetTool(null, ToolEvent.Ellipse);
                Drag(view, new Point(c.X + 20, c.Y + 10), new Point(c.X + 120, c.Y + 90));
                // The list is in drawing order, so the first-drawn rectangle is at index 0.
                Assert.Equal(2, parts.Count);
                PartsBase rect = Assert.IsType<EvvoDex.Core.Parts.Figures.Rectangle>(parts[0]);
                Ellipse ellipse = Assert.IsType<Ellipse>(parts[1]);

                // Only the new ellipse is selected: its panel shows, and one part does not group.
                Assert.True(ellipse.Selected && !rect.Selected);
                Assert.IsType<FigureProperty>(editor.CurrentProperty);
                Assert.False(editor.CanGroup());
                // ZOrderBack moves the selected ellipse to index 0, the back, and ZOrderFront
                // moves it to the last index.
                editor.ZOrderBack();
                Assert.Same(ellipse, parts[0]);
                editor.ZOrderFront();
                Assert.Same(ellipse, parts[1]);
                // One RotateRight from 0 gives 90. FlipType is a flag set, so only the Horizontal
                // bit is compared.
                editor.RotateRight();
                Assert.Equal(90, ellipse.RotationAngle);
                editor.FlipX();
                Assert.Equal(FlipType.Horizontal, ellipse.FlipType & FlipType.Horizontal);

                // FigureProperty edits the selected part: pen width, then the fill.
                Find<NumericUpDown>(editor.CurrentProperty, "width").Value = 3;
                // The value 3 reaches the pen as 3 points, checked to three decimal places.
                Assert.Equal(3, ellipse.Stroke.GetPenWidth(UnitType.Point), 3);
                EvvoDex.Core.Common.Brush fill = ellipse.Fill;
                TabPage fillPage = Find<TabPage>(editor.CurrentProperty, "fillPage");
                // Whichever fill radio is not already checked gets checked, so the fill type
                // always changes and Fill must become a different brush object.
                RadioButton none = Find<RadioButton>(fillPage, "typeNone");
                (none.Checked ? Find<RadioButton>(fillPage, "typeSolid") : none).Checked = true;
                Assert.NotSame(fill, ellipse.Fill);

                // Pump lets the panel and CanGroup follow the new two-part selection.
                editor.SelectAll();
                Pump();
                Assert.True(editor.CanGroup());
                // The rectangle lies further left, so after MoveLeft the ellipse's left edge
                // matches the rectangle's.
                editor.MoveLeft();
                Assert.Equal(rect.RenderBounds.Left, ellipse.RenderBounds.Left, 3);
                // Grouping leaves a single GroupBase in the list and its panel, and Ungrouping
                // puts two parts back.
                editor.Grouping();
                Pump();
                Assert.IsType<GroupBase>(Assert.Single(parts));
                Assert.IsType<GroupProperty>(editor.CurrentProperty);
                editor.Ungrouping();
                Assert.Equal(2, parts.Count);

                // A selected text part shows TextProperty, which edits its text and font size.
                EvvoDex.Pstyle.Parts.Text.TextBase text = new EvvoDex.Pstyle.Parts.Text.TextBase();
                // The part is added straight to the list rather than drawn. SelectCancel first
                // clears the earlier selection, so the text becomes the only selected part.
                text.Bounds = new RectD(10, 10, 80, 30);
                parts.Add(text);
                editor.SelectCancel();
                text.Selected = true;
                Pump();
                Assert.IsType<TextProperty>(editor.CurrentProperty);
                Find<TextBox>(editor.CurrentProperty, "textBox").Text = "WIDE";
                // The sleep and pump come before the part's text is read, so messages queued by
                // the text box's change have run.
                Thread.Sleep(50);
                Pump();
                Assert.Equal("WIDE", text.TextText.Text);
                FontSizeComboBox size = Find<FontSizeComboBox>(editor.CurrentProperty);
                // The size only applies on Enter, and it is read back in millimetres to one
                // decimal place.
                size.Text = "20";
                PressEnter(size);
                Assert.Equal(20, text.Font.GetFontSize(UnitType.Millimeter), 1);

                // Nothing selected: the paper panel, whose size and orientation change the paper.
                editor.SelectCancel();
                Pump();
                PaperProperty paper = Assert.IsType<PaperProperty>(editor.CurrentProperty);
                // The width and orientation reach the first page's form data immediately, with no
                // pump in between.
                Find<NumericUpDown>(paper, "paperSizeWidth").Value = 500;
                Find<RadioButton>(paper, "paperOrientationLandscape").Checked = true;
                Assert.Equal(500, editor.Document.Pages[0].FormData.Paper.Width);
                Assert.True(editor.Document.Pages[0].FormData.Landscape);

                bool zoomed = false;
                editor.ZoomRatioChanged += (s, e) => zoomed = true;
                // Setting ZoomRatio raises ZoomRatioChanged. FitWidth then picks a ratio from the
                // window's width, which differs from 200 here.
                editor.ZoomRatio = 200;
                Assert.Equal(200, editor.ZoomRatio);
                Assert.True(zoomed);
                editor.ZoomType = ZoomType.FitWidth;
                Assert.NotEqual(200, editor.ZoomRatio);
            }
            finally { editor.SetModified(false); form.Close(); }
        }

        // Prints the document to the CUPS PDF queue and returns the PDF that it writes.
        static string PrintToPdf(EditControl editor)
        {
            // The PDF queue writes into the PDF folder under HOME. Any PDF written after start
            // counts as this print, and start is taken a second early so a coarse file time still
            // matches.
            string pdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
            DateTime start = DateTime.Now.AddSeconds(-1);
            Assert.True(editor.PrintOut());
            string pdf = null;
            // Polls every 200 ms, up to 100 times (about 20 s), and stops once such a file
            // appears.
            for (int i = 0; i < 100 && pdf == null; i++)
            {
                Thread.Sleep(200);
                if (Directory.Exists(pdfDir))
                    pdf = Directory.GetFiles(pdfDir, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= start);
            }
            Assert.NotNull(pdf);
            Thread.Sleep(500);
            return pdf;
        }

        static string Run(string file, string arguments)
        {
            // All standard output is read before WaitForExit, so a full output pipe cannot leave
            // the child blocked while the test waits.
            Process p = Process.Start(new ProcessStartInfo(file, arguments) { RedirectStandardOutput = true, UseShellExecute = false });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        [Fact]
        public void Files_Undo_Clipboard_AndPrint()
        {
            Form form;
            EditControl editor = Show(out form);
            // A fresh folder for each run, deleted with its contents in finally.
            string dir = Path.Combine(Path.GetTempPath(), "wp-edit-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                PageView view = Find<PageView>(editor);
                Point c = new Point(view.ClientSize.Width / 2, view.ClientSize.Height / 2);
                editor.SetTool(null, ToolEvent.Rectangle);
                Drag(view, new Point(c.X - 150, c.Y - 100), new Point(c.X - 60, c.Y - 40));
                editor.SetTool(null, ToolEvent.Ellipse);
                Drag(view, new Point(c.X + 20, c.Y + 10), new Point(c.X + 120, c.Y + 90));
                // Kept to compare against after reopening the file and after undo.
                RectD ellipseBounds = editor.PartsList[1].Bounds;

                // Modified: closing asks, and Cancel stops it.
                Assert.True(Answer(DialogResult.Cancel, () => Assert.False(editor.CheckDocumentSave())));

                // Save, new, open: both parts come back with their bounds.
                string path = Path.Combine(dir, "banner" + EditControl.DocumentExtension.ToLower());
                // Answer above must have seen a prompt, and Cancel made CheckDocumentSave return
                // false. Saving to the path must succeed.
                Assert.True(editor.SaveDocument(path));
                // Once saved, the document is no longer modified, so the check passes with no
                // prompt.
                Assert.True(editor.CheckDocumentSave());
                editor.FileNew();
                Assert.Empty(editor.PartsList);
                Assert.True(editor.OpenDocument(path));
                Assert.IsType<EvvoDex.Core.Parts.Figures.Rectangle>(editor.PartsList[0]);
                PartsBase ellipse = Assert.IsType<Ellipse>(editor.PartsList[1]);
                // The round trip through the file must keep the ellipse's bounds equal to the
                // values before saving.
                Assert.Equal(ellipseBounds, ellipse.Bounds);

                // A file that is not a document leaves the open one.
                string bad = Path.Combine(dir, "bad" + EditControl.DocumentExtension);
                File.WriteAllText(bad, "not a document");
                // The failed open returns false, and the list still holds the same ellipse object
                // as before.
                Assert.False(editor.OpenDocument(bad));
                Assert.Same(ellipse, editor.PartsList[1]);

                // Move the selected ellipse; undo puts it back, redo moves it again.
                Assert.False(editor.CanUndo());
                // With the select tool active, a drag from the selected ellipse's centre moves it
                // instead of drawing a part.
                Point from = Center(view, ellipse);
                Drag(view, from, new Point(from.X + 40, from.Y + 30));
                RectD moved = editor.PartsList[1].Bounds;
                Assert.NotEqual(ellipseBounds, moved);
                Assert.True(editor.CanUndo());
                editor.Undo();
                Assert.Equal(ellipseBounds, editor.PartsList[1].Bounds);
                editor.Redo();
                Assert.Equal(moved, editor.PartsList[1].Bounds);
                // ResetUndoRedo empties the history, so CanUndo turns false again.
                editor.ResetUndoRedo();
                Assert.False(editor.CanUndo());

                // Copy and paste adds an equal part; cut takes it away again.
                editor.SelectCancel();
                // Copy works on the selection, so the ellipse alone is selected first. Paste then
                // adds a third part the size of the moved ellipse, and Cut takes one away.
                editor.PartsList[1].Selected = true;
                editor.Copy();
                Assert.True(editor.CanPaste());
                editor.Paste();
                Assert.Equal(3, editor.PartsList.Count);
                Assert.IsType<Ellipse>(editor.PartsList[2]);
                Assert.Equal(moved.Size, editor.PartsList[2].Bounds.Size);
                editor.Cut();
                Assert.Equal(2, editor.PartsList.Count);

                // Print to the CUPS PDF queue: one page.
                Assert.True(editor.CanPrint());
                // pdfinfo prints a Pages line, and the trailing newline in the pattern keeps a
                // count such as 10 from matching.
                Assert.Matches(@"Pages:\s+1\n", Run("pdfinfo", "\"" + PrintToPdf(editor) + "\""));
            }
            finally
            {
                editor.SetModified(false);
                form.Close();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TextProperty_ColourAndOutlinePickedAfterAFontChange_ReachTheText()
        {
            Form form;
            EditControl editor = Show(out form);
            try
            {
                // This text type takes its text through TextText. Adding and selecting it, then
                // pumping, brings up its property panel.
                TextBase text = new TextBase();
                text.Bounds = new RectD(10, 10, 80, 30);
                text.TextText.Text = "ABC";
                editor.PartsList.Add(text);
                text.Selected = true;
                Pump();
                Control panel = editor.CurrentProperty;
                FontSizeComboBox size = Find<FontSizeComboBox>(panel);
                size.Text = "20";
                // The font size changes first. The fill and outline picked after it must still
                // reach the text's font.
                PressEnter(size);
                // The expected colour is read from the editor's own palette at the index that gets
                // clicked, so the check does not depend on which colour sits there.
                int red = EditControl.GetPaletteInfo()[11].ToArgb();
                TabPage fillPage = Find<TabPage>(panel, "fillPage");
                ((TabControl)fillPage.Parent).SelectedTab = fillPage;
                // Pumping after the fill tab is selected lays out the palette inside it before its
                // cell position is computed.
                Pump();
                PickColour(fillPage, 11);
                Find<NumericUpDown>(Find<TabPage>(panel, "strokePage"), "width").Value = 3;
                Assert.Equal(red, Argb(text.Font.Fill));
                Assert.Equal(3, text.Font.Stroke.GetPenWidth(UnitType.Point), 3);

                // A later font change keeps them.
                Find<CheckBox>(panel, "fontStyleBold").Checked = true;
                // Checked after the bold box: a font style change must leave the picked fill and
                // stroke unchanged.
                Assert.Equal(red, Argb(text.Font.Fill));
                Assert.Equal(3, text.Font.Stroke.GetPenWidth(UnitType.Point), 3);
            }
            finally { editor.SetModified(false); form.Close(); }
        }

        [Fact]
        public void PrintedTextOutline_HasItsSetWidth()
        {
            Form form;
            EditControl editor = Show(out form);
            try
            {
                TextBase text = new TextBase();
                text.TextText.Text = "I";
                text.Font.Name = "DejaVu Sans";
                text.Font.Unit = UnitType.Point;
                text.Font.Size = 72;
                text.Font.Fill = new EvvoDex.Core.Common.SolidBrush(EvvoDex.Core.Common.Color.FromArgb(255, 255, 0, 0));
                text.Font.Stroke = new EvvoDex.Core.Common.Pen(
                    new EvvoDex.Core.Common.SolidBrush(EvvoDex.Core.Common.Color.FromArgb(255, 0, 0, 255)), UnitType.Point, 3);
                text.Bounds = new RectD(10, 10, 30, 30);
                editor.PartsList.Add(text);

                // The page at 144 dpi (2 px a point), along the row through the middle of the part.
                string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                // The render bounds, in millimetres, give the vertical middle of the part, which
                // the single pixel row passes through.
                RectD b = text.RenderBounds;
                // -y and -H 1 crop the render to one pixel row at the part's middle, converted
                // from millimetres at 144 dpi (a middle at 25.4 mm gives row 144). pdftoppm with
                // -singlefile adds the .png extension to the given name.
                Run("pdftoppm", string.Format("-r 144 -png -singlefile -y {0} -H 1 \"{1}\" {2}",
                    (int)((b.Top + b.Height / 2) / 25.4 * 144), PrintToPdf(editor), png));
                using (Bitmap row = new Bitmap(png + ".png"))
                {
                    // At 144 dpi the 3 pt outline is 6 px wide, hence the runs of 5 to 7 blue
                    // pixels in the pattern below.
                    string runs = "";
                    for (int x = 0; x < row.Width; x++)
                    {
                        Color c = row.GetPixel(x, 0);
                        runs += c.B > 200 && c.R < 100 ? 'b' : c.R > 200 && c.G < 100 ? 'r' : '.';
                    }
                    File.Delete(png + ".png");
                    // Outside the letter, half the 3 pt stroke; inside it, the other half, then the fill.
                    Assert.Matches(@"\.b{5,7}r+b{5,7}\.", runs);
                }
            }
            finally { editor.SetModified(false); form.Close(); }
        }

        [Fact]
        public void ImageProperty_Monochrome_TurnsTheImageGrey_UndoTurnsItBack_TransparencyOpensTheSample()
        {
            WithImage(Color.Red, delegate(EditControl editor)
            {
                // The white-black monotone choice must turn the sampled pixel into equal red,
                // green and blue.
                Find<RadioButton>(editor.CurrentProperty, "monotoneWhiteBlack").Checked = true;
                Pump();
                Color c = Pixel((ImageBase)editor.PartsList[0]);
                Assert.True(c.R == c.G && c.G == c.B, c.ToString());

                // A single undo must bring back exactly the original red.
                editor.Undo();
                Assert.Equal(Color.Red.ToArgb(), Pixel((ImageBase)editor.PartsList[0]).ToArgb());

                // 透過 opens the sample to pick the colour from at once.
                Find<CheckBox>(editor.CurrentProperty, "selTransparent").Checked = true;
                Assert.True(Find<PictureBox>(editor.CurrentProperty, "imageSample").Enabled);
            });
        }

        [Fact]
        public void ImageProperty_TransparencyRatioUndone_CanBeRedone()
        {
            // A fully transparent image. Only the effect's ratio is checked here, not pixels.
            WithImage(Color.Transparent, delegate(EditControl editor)
            {
                Find<CheckBox>(editor.CurrentProperty, "selTransparent").Checked = true;
                Find<NumericUpDown>(editor.CurrentProperty, "transparentRatio").Value = 50;
                Pump();

                // The undo loads the panel again with the earlier ratio.
                editor.Undo();
                Pump();
                // After the undo has reloaded the panel with the earlier ratio, a redo must still
                // be available and bring back 50.
                Assert.True(editor.CanRedo());
                editor.Redo();
                Assert.Equal(50, ((ImageBase)editor.PartsList[0]).Effect.TransparentRatio);
            });
        }

        [Fact]
        public void BlockPanel_ShowsThePositionAfterAMoveInTheView()
        {
            EvvoDex.Core.Parts.Figures.Rectangle rect = new EvvoDex.Core.Parts.Figures.Rectangle();
            rect.Bounds = new RectD(20, 20, 40, 30);
            WithSelected(rect, delegate(EditControl editor)
            {
                NumericUpDown x = Find<NumericUpDown>(editor.CurrentProperty, "locationX");
                // The box's value is kept before the drag. Afterwards the box must have moved as
                // far as the part's X moved from 20, to one decimal place.
                decimal before = x.Value;
                PageView view = Find<PageView>(editor);
                Point c = Center(view, rect);
                // A 60 px drag to the right. Only a move of more than 10 mm is asserted, since the
                // distance in millimetres depends on the zoom.
                Drag(view, c, new Point(c.X + 60, c.Y));
                Assert.True(rect.Bounds.X > 30);
                Assert.Equal((double)before + rect.Bounds.X - 20, (double)x.Value, 1);

                // A part as wide that runs past the desk's right edge shows at the furthest place allowed.
                EvvoDex.Core.Parts.Figures.Rectangle over = new EvvoDex.Core.Parts.Figures.Rectangle();
                // X is set 20 beyond the box's Maximum, a value the box cannot hold as it is. The
                // box is looked up again after the selection change.
                over.Bounds = new RectD((double)x.Maximum + 20, 20, 40, 30);
                editor.PartsList.Add(over);
                rect.Selected = false;
                over.Selected = true;
                Pump();
                x = Find<NumericUpDown>(editor.CurrentProperty, "locationX");
                Assert.Equal(x.Maximum, x.Value);
            });
        }

        [Fact]
        public void DateProperty_AddChosen_OpensTheOffsetBoxes()
        {
            EvvoDex.Pstyle.Parts.Text.DateBase date = new EvvoDex.Pstyle.Parts.Text.DateBase();
            date.Bounds = new RectD(20, 20, 60, 15);
            WithSelected(date, delegate(EditControl editor)
            {
                // The offset days box stays disabled until the Offset choice is checked.
                Assert.False(Find<NumericUpDown>(editor.CurrentProperty, "offsetDays").Enabled);
                Find<RadioButton>(editor.CurrentProperty, "Offset").Checked = true;
                Pump();
                Assert.True(Find<NumericUpDown>(editor.CurrentProperty, "offsetDays").Enabled);
            });
        }

        [Fact]
        public void ImageProperty_PickedTransparentColour_ShowsInTheSwatchAfterUndoAndRedo()
        {
            WithImage(Color.Orange, delegate(EditControl editor)
            {
                Find<CheckBox>(editor.CurrentProperty, "selTransparent").Checked = true;
                Pump();
                PictureBox sample = Find<PictureBox>(editor.CurrentProperty, "imageSample");
                // A mouse down at the middle of the sample picks the colour there, the image's
                // only colour, orange.
                Mouse(sample, "OnMouseDown", new Point(sample.Width / 2, sample.Height / 2));
                Pump();
                // What the swatch shows on the screen.
                PictureBox swatch = Find<PictureBox>(editor.CurrentProperty, "sampleColor");
                // Reads one screen pixel at the swatch's centre after pumping, so it checks what
                // is actually painted, which needs the form visible and uncovered.
                Func<Color> shown = () =>
                {
                    Pump();
                    using (Bitmap b = new Bitmap(1, 1))
                    {
                        using (Graphics g = Graphics.FromImage(b))
                            g.CopyFromScreen(swatch.PointToScreen(new Point(swatch.Width / 2, swatch.Height / 2)), Point.Empty, new Size(1, 1));
                        return b.GetPixel(0, 0);
                    }
                };
                Assert.Equal(Color.Orange.ToArgb(), shown().ToArgb());
                // Undo must repaint the swatch in some colour other than orange, and redo must
                // paint orange again.
                editor.Undo();
                Assert.NotEqual(Color.Orange.ToArgb(), shown().ToArgb());
                editor.Redo();
                Assert.Equal(Color.Orange.ToArgb(), shown().ToArgb());
            });
        }

        // Runs test on a shown editor with a 40 x 20 px PNG of the colour placed at (5, 5) mm at its own
        // size and selected.
        static void WithImage(Color colour, Action<EditControl> test)
        {
            // The temporary file is deleted in finally, after the test has run.
            string path = Path.GetTempFileName();
            try
            {
                using (Bitmap bmp = new Bitmap(40, 20))
                {
                    using (Graphics g = Graphics.FromImage(bmp)) g.Clear(colour);
                    bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
                }
                ImageBase image = new ImageBase();
                image.Source = new ImageSource(path);
                // DefaultSize gives the bounds that place the image at its own size.
                image.Bounds = new RectD(5, 5, image.DefaultSize.Width, image.DefaultSize.Height);
                WithSelected(image, test);
            }
            finally { File.Delete(path); }
        }

        // Runs test on a shown editor with the part added and selected.
        static void WithSelected(PartsBase part, Action<EditControl> test)
        {
            Form form;
            EditControl editor = Show(out form);
            try
            {
                // Shared setup for the tests that start from one selected part. Pump lets the
                // editor load that part's panel before the test runs.
                editor.PartsList.Add(part);
                part.Selected = true;
                Pump();
                test(editor);
            }
            finally { editor.SetModified(false); form.Close(); }
        }

        // The colour in the middle of a 40 x 20 px image part placed at (5, 5) mm (19 px at 96 dpi).
        static Color Pixel(ImageBase image)
        {
            using (Bitmap bmp = new Bitmap(100, 60))
            {
                using (Graphics g = Graphics.FromImage(bmp)) image.Render(g);
                // With the image at 5 mm (about 19 px) and 40 x 20 px in size, it covers about
                // 19..59 by 19..39, so (39, 29) is its middle.
                return bmp.GetPixel(39, 29);
            }
        }

        [Fact]
        public void ClosingValidatesPanelsNeverLoaded_AnyNumberOfTimes()
        {
            Form form;
            EditControl editor = Show(out form);
            try
            {
                // A selected rectangle makes the editor create every panel before the figure one.
                editor.PartsList.Add(new EvvoDex.Core.Parts.Figures.Rectangle());
                editor.PartsList[0].Selected = true;
                Pump();
                // Mono validates every control each time the window is asked to close.
                Assert.True(form.ValidateChildren());
                // A second call must also succeed, just as the first did.
                Assert.True(form.ValidateChildren());
            }
            finally { editor.SetModified(false); form.Close(); }
        }

        [Fact]
        public void PaletteSetWithOk_ComesBackFromTheProfileAtTheNextStart()
        {
            // The registry key under the current user that holds the stored PaletteInfo value.
            // Finally uses it to remove the value when none existed before the test.
            string key = Path.Combine("Software", "EvvoDex", Application.ProductName, "Config");
            // The stored palette as it was before the test, written back in finally.
            object saved = RegistryTool.GetProfileObject("Config", "PaletteInfo", null);
            // The private static field caching the palette. Clearing it leaves GetPaletteInfo to
            // fetch the palette again, as at a new start.
            FieldInfo store = typeof(EditControl).GetField("_paletteInfo", BindingFlags.Static | BindingFlags.NonPublic);
            Form form;
            EditControl editor = Show(out form);
            try
            {
                // The timer waits for the palette dialog that EditPalette opens modally, sets its
                // first colour to orange and closes it with OK.
                Timer timer = new Timer { Interval = 200 };
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                    {
                        ColorPaletteDialog dialog = f as ColorPaletteDialog;
                        if (dialog == null) continue;
                        timer.Stop();
                        dialog.Colors[0] = Color.Orange;
                        dialog.DialogResult = DialogResult.OK;
                        return;
                    }
                };
                timer.Start();
                editor.EditPalette();
                // With the cache cleared, orange at index 0 can only come from what the OK wrote
                // to the profile.
                store.SetValue(null, null);
                Assert.Equal(Color.Orange.ToArgb(), EditControl.GetPaletteInfo()[0].ToArgb());
            }
            finally
            {
                form.Close();
                if (saved != null)
                    RegistryTool.WriteProfileObject("Config", "PaletteInfo", saved);
                else
                    using (RegistryKey config = Registry.CurrentUser.OpenSubKey(key, true))
                        if (config != null) config.DeleteValue("PaletteInfo", false);
                // Cleared again, so later reads of the palette see the restored profile.
                store.SetValue(null, null);
            }
        }
    }
}
