/*
 * Drives the real main window end to end: each test builds a MainForm, shows it and pumps
 * messages, then reaches private controls by reflection to click menu items or fake mouse drags on
 * the page view. It then checks the editor's parts, grid, paper settings and the window's place.
 * Field walks the type chain to read private fields by name, and Click opens each parent menu
 * before clicking so their opening handlers run first. A modal dialog is answered by a WinForms
 * Timer that polls Application.OpenForms, because the menu click does not return until the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using EvvoDex.Core.Parts;
using EvvoDex.Documents;
using EvvoDex.Hosts.Fx20;
using Xunit;

namespace WidePrint.Tests
{
    // MainForm's jobs on a shown window (needs a display: xvfb-run). Each start shows the splash for about 2 s.
    [Collection("WinForms")]
    public class MainFormTests
    {
        /// <summary>
        /// Instance members of any visibility, used both for the form's designer fields and for
        /// Control's protected On* handlers.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        // The program reads SystemSheet.wli in its start folder, which under dotnet test is the test host's.
        static MainFormTests()
        {
            // Runs once before the first test; the sheet shipped beside the test assembly is
            // copied only when none is there yet, so an existing copy is kept.
            string sheet = Path.Combine(Application.StartupPath, "SystemSheet.wli");
            if (!File.Exists(sheet))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SystemSheet.wli"), sheet);
        }

        /// <summary>
        /// DoEvents pumps the messages queued by Show, so the window is laid out before the test
        /// looks at it.
        /// </summary>
        static MainForm Start()
        {
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Walks from the runtime type up through its base types, because GetField does not return
        /// private fields declared on a base class; null when no class in the chain declares the
        /// name, and the cast throws if the field holds another type.
        /// </summary>
        static T Field<T>(object o, string name) where T : class
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(o);
            }
            return null;
        }

        static EditControl Editor(MainForm form) { return Field<EditControl>(form, "_editControl"); }

        // The menus above the item open first, as a user opens them, so their DropDownOpening runs.
        static void Click(MainForm form, string name)
        {
            ToolStripMenuItem item = Field<ToolStripMenuItem>(form, name);
            List<ToolStripMenuItem> path = new List<ToolStripMenuItem>();
            // Each owner is inserted at the front, so path runs from the top-level menu down to
            // the direct parent; an item sitting on the strip itself gives an empty path.
            for (ToolStripMenuItem p = item.OwnerItem as ToolStripMenuItem; p != null; p = p.OwnerItem as ToolStripMenuItem)
                path.Insert(0, p);
            foreach (ToolStripMenuItem p in path) { p.ShowDropDown(); Application.DoEvents(); }
            // The final DoEvents lets any messages posted by the click handler be handled before
            // the test checks the result.
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Depth-first, pre-order search that can return c itself; a subclass of type also matches,
        /// and null means nothing matched.
        /// </summary>
        static Control Find(Control c, Type type)
        {
            if (type.IsInstanceOfType(c)) return c;
            foreach (Control child in c.Controls)
            {
                Control found = Find(child, type);
                if (found != null) return found;
            }
            return null;
        }

        static void Drag(Control view, Point from, Point to)
        {
            // The protected handlers are called directly, so the view gets down, one move to the
            // end point, then up, with no real pointer; the move reports 0 clicks.
            Invoke(view, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            Invoke(view, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            Invoke(view, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            Application.DoEvents();
        }

        static void Invoke(Control c, string method, EventArgs e)
        {
            // Bound through Control's declaration, yet the view's own override still runs, since
            // invoking a virtual method through reflection is a virtual call.
            typeof(Control).GetMethod(method, Any).Invoke(c, new object[] { e });
        }

        // The parts of the editor's one page.
        static PartsCollection Parts(EditControl editor)
        {
            // Takes the first field, in any class up the chain, whose type is Document or derived
            // from it, and reads page 0 of that document.
            for (Type t = editor.GetType(); t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Any))
                    if (typeof(Document).IsAssignableFrom(f.FieldType))
                        return ((Document)f.GetValue(editor)).Pages[0].PartsList;
            throw new InvalidOperationException("EditControl holds no Document");
        }

        [Fact]
        public void Start_OpensMenusAndEditor_AndKeepsTheWindowPlace()
        {
            MainForm form = Start();
            // Items.Count counts every top-level item on the strip, hidden ones included.
            Assert.Equal(7, Field<MenuStrip>(form, "menuStrip1").Items.Count);
            EditControl editor = Editor(form);
            Assert.NotNull(editor);
            // The editor must sit directly in the content panel, not inside a nested control.
            Assert.Same(Field<ToolStripContainer>(form, "toolStripContainer1").ContentPanel, editor.Parent);
            Assert.NotNull(form.Icon);

            // Distinct values are set just before Close so the second Start can show they were
            // kept when the window closed.
            form.Location = new Point(30, 20);
            form.Size = new Size(600, 400);
            form.Close();
            Application.DoEvents();
            // A form shown with Show is disposed by Close unless closing is cancelled, so this
            // also shows no prompt held the window open.
            Assert.True(form.IsDisposed);

            // A new instance showing the same place and size means the values were stored outside
            // the first form object.
            MainForm again = Start();
            try
            {
                Assert.Equal(new Point(30, 20), again.Location);
                Assert.Equal(new Size(600, 400), again.Size);
            }
            finally { again.Close(); }
        }

        [Fact]
        public void MenuItems_ReachTheEditor()
        {
            MainForm form = Start();
            try
            {
                EditControl editor = Editor(form);
                // The page view lies somewhere inside the editor, so it is found by type.
                Control view = Find(editor, typeof(PageView));
                // Baseline, because a new document may already hold parts.
                int count = Parts(editor).Count;
                // From the centre, the offsets used below (up to 80 left and 60 up) stay inside
                // any client area of at least 160 by 120.
                Point c = new Point(view.ClientSize.Width / 2, view.ClientSize.Height / 2);

                // Insert > 図形 > 四角形, then a drag on the view: twice
                Click(form, "menuImportFigureRectangle");
                Drag(view, c, new Point(c.X + 60, c.Y + 40));
                // The item is clicked again before the second drag, so each rectangle comes from
                // its own tool pick and drag.
                Click(form, "menuImportFigureRectangle");
                Drag(view, new Point(c.X - 80, c.Y - 60), new Point(c.X - 20, c.Y - 20));
                PartsCollection parts = Parts(editor);
                // Each drag adds exactly one part, and the newest is last in the list.
                Assert.Equal(count + 2, parts.Count);
                Assert.IsType<EvvoDex.Core.Parts.Figures.Rectangle>(parts[parts.Count - 1]);

                // Edit > すべて選択, Layout > グループ化
                Click(form, "menuEditSelectAll");
                Click(form, "menuLayoutGroup");
                parts = Parts(editor);
                // The two rectangles become one group at the end of the list, one part fewer than
                // before grouping.
                Assert.Equal(count + 1, parts.Count);
                Assert.IsAssignableFrom<EvvoDex.Core.Parts.Group.GroupBase>(parts[parts.Count - 1]);

                // View > グリッド > 表示する
                bool grid = editor.GridVisible;
                Click(form, "menuViewGridVisible");
                // Only the change is checked, so the test holds whatever state the grid starts in.
                Assert.NotEqual(grid, editor.GridVisible);

                // Cleared so the Close in finally does not raise the unsaved-changes prompt, which
                // would block the test.
                editor.SetModified(false);

                // View > ツールバー > 編集ツールバー off, a layout, on: the editor sits beside the strip again
                Click(form, "menuViewToolBarLeft");
                // Shrinking the form between the two clicks forces a layout while the strip is
                // hidden.
                form.Width -= 40;
                Application.DoEvents();
                Click(form, "menuViewToolBarLeft");
                // Equal to the strip's width, so the editor's panel starts exactly where the left
                // strip ends, with no gap or overlap.
                Assert.Equal(Field<ToolStrip>(form, "toolStrip2").Width, editor.Parent.Left);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void EnvironmentDialog_SetsThePaperUnit_ThePaperPanelShowsAndEditsIn()
        {
            MainForm form = Start();
            // The menu click opens the settings dialog modally and blocks; this timer still ticks
            // inside the dialog's message loop and answers it.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // Polls every 200 ms until the dialog is open, then stops itself so the answer is
                // given once.
                foreach (Form f in Application.OpenForms)
                {
                    if (f is EnvironmentDialog)
                    {
                        timer.Stop();
                        // SelectedItem matches by value, so the combo box must hold PaperUnit.Unit
                        // items.
                        Field<ComboBox>(f, "paperUnit").SelectedItem = PaperUnit.Unit.inch;
                        ((Button)f.AcceptButton).PerformClick();
                        return;
                    }
                }
            };
            try
            {
                timer.Start();
                Click(form, "menuEnvironment");
                // Stopped again in case the dialog never appeared and the timer is still running.
                timer.Stop();
                // a new document's A4 paper is shown in inch
                Click(form, "menuFileNew");
                Control panel = Find(Editor(form), typeof(PaperProperty));
                Assert.Equal("inch", Field<Label>(panel, "unitWidth").Text);
                // A4 is 210 mm wide, so 210 / 25.4 ≈ 8.267717 inch, compared to six decimal
                // places.
                Assert.Equal(210 / 25.4, (double)Field<NumericUpDown>(panel, "paperSizeWidth").Value, 6);
                // and a free size, begun from A3, is edited in inch
                ListBox papers = Field<ListBox>(panel, "paperNameList");
                papers.SelectedIndex = 1;
                Field<CheckBox>(panel, "paperSizeFree").Checked = true;
                // Typed as 20 in the chosen unit; the form data must keep both the number and the
                // inch unit.
                Field<NumericUpDown>(panel, "paperSizeWidth").Value = 20;
                EvvoDex.Core.Papers.Paper paper = ((PaperProperty)panel).FormData.Paper;
                Assert.Equal(EvvoDex.Core.Common.UnitType.Inch, paper.Unit);
                Assert.Equal(20, paper.Width);
                // the first paper of the list, picked then, is the one taken
                papers.SelectedIndex = 0;
                Assert.Equal("A4", papers.SelectedItem);
                Assert.Equal("A4", ((PaperProperty)panel).FormData.Paper.ProductName);
                Assert.False(Field<CheckBox>(panel, "paperSizeFree").Checked);
            }
            finally
            {
                // Lets pending messages from the dialog and panel run before the form is closed.
                Application.DoEvents();
                Editor(form).SetModified(false);
                // The unit is a static setting, so it is put back to mm for the tests that follow.
                PaperUnit.Selected = PaperUnit.Unit.mm;
                form.Close();
            }
        }

        [Fact]
        public void FileExit_WithUnsavedChanges_AsksBeforeClosing()
        {
            MainForm form = Start();
            // Marking the document changed is what makes Exit ask before closing.
            Editor(form).SetModified(true);
            string asked = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Any modal form other than the main window is taken as the prompt, whatever
                    // its type.
                    if (f != form && f.Modal)
                    {
                        timer.Stop();
                        asked = f.Text;
                        // Setting DialogResult on a modal form closes it with Cancel, which must
                        // stop the exit.
                        f.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            };
            timer.Start();
            Click(form, "menuFileExit");
            timer.Stop();

            Assert.NotNull(asked);
            Assert.False(form.IsDisposed);
            // With the flag cleared, Close goes through with no prompt and disposes the form.
            Editor(form).SetModified(false);
            form.Close();
            Assert.True(form.IsDisposed);
        }
    }
}
