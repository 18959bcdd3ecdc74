/*
 * Exercises the user paper file kept by PaperInfo and the TypeAlignProperty control. The paper
 * test saves a user paper and reads it back through a new PaperInfo. It then checks that a
 * PaperInfo built while the file is exclusively locked loads no papers, and that its later save
 * leaves the file unchanged. The user's earlier file is restored afterwards. The panel test hosts
 * the control in a shown form, finds child controls by walking the tree, and checks that clicking
 * Insert hands over the part already holding the entered text and style.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Documents;
using EvvoDex.Hosts.Fx20;
using EvvoDex.Pstyle.Parts.Text;
using Xunit;
using AlignStyle = EvvoDex.Pstyle.Common.AlignStyle;
using Paper = EvvoDex.Core.Papers.Paper;

namespace WidePrint.Tests
{
    /// <summary>
    /// Tests in the "WinForms" collection are not run in parallel with each other.
    /// </summary>
    [Collection("WinForms")]
    public class PanelTests
    {
        static Control[] All(Control c)
        {
            // Depth-first: each child comes before its own descendants.
            return c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x))).ToArray();
        }

        [Fact]
        public void RegisteredUserPaperIsReadBackByTheNextPaperInfo()
        {
            string file = Path.Combine(RegistryTool.GetUserAppDataPath(), "UserSheet.wli");
            // Null when no file existed, so the finally block deletes the file instead of
            // rewriting it.
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                PaperInfo info = new PaperInfo();
                Paper paper = new Paper();
                paper.ProductName = "横断幕";
                paper.Unit = UnitType.Inch;
                paper.Width = 10;
                paper.Height = 2.5;
                info.UserPapers.Add(paper);
                info.SaveUserPapers();

                Paper read = new PaperInfo().UserPapers.Last();
                Assert.Equal("横断幕", read.ProductName);
                // Inch values come back as 10 × 25.4 = 254 and 2.5 × 25.4 = 63.5, checked to six
                // decimal places.
                Assert.Equal(254, read.Width, 6);
                Assert.Equal(63.5, read.Height, 6);

                // 読めなかった用紙ファイルは、後の保存で上書きされない。
                string kept = File.ReadAllText(file);
                PaperInfo locked;
                // FileShare.None makes the read in the PaperInfo constructor fail while this
                // stream stays open.
                using (new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    locked = new PaperInfo();
                }
                Assert.Empty(locked.UserPapers);
                locked.SaveUserPapers();
                Assert.Equal(kept, File.ReadAllText(file));
            }
            finally
            {
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }
        }

        [Fact]
        public void TypeAlignPanelTextAndStyleReachThePartBeforeInsert()
        {
            EvvoDex.Core.Common.Drawing.Instance = new EvvoDex.Core.Drawing.Fx20.Drawing();
            using (Form form = new Form())
            {
                TypeAlignProperty property = new TypeAlignProperty();
                form.Controls.Add(property);
                // Showing the form makes the controls visible, which PerformClick needs before it
                // raises Click.
                form.Show();
                TypeAlign part = new TypeAlign();
                property.Parts = part;
                object sender = null;
                property.Insert += (s, e) => sender = s;

                Control[] controls = All(property);
                // Checking the grandparent picks the text box inside the TypeAlignPanel rather
                // than any other text box.
                controls.OfType<TextBox>().First(c => c.Parent.Parent is TypeAlignPanel).Text = "曲線";
                // The radio button is found by the style held in its Tag.
                controls.OfType<RadioButton>().First(r => Equals(r.Tag, AlignStyle.Circle_01)).Checked = true;
                controls.OfType<Button>().First(b => b.Parent.Parent is TypeAlignPanel).PerformClick();

                Assert.Same(part, sender);
                Assert.Equal("曲線", part.Text);
                Assert.Equal(AlignStyle.Circle_01, part.Effect.AlignStyle);
            }
        }
    }
}
