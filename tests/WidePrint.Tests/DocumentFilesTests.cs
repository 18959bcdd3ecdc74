/*
 * Round-trips documents through Files.SaveDocumentFile and Files.LoadDocumentFile in a temporary
 * folder and checks what comes back. The constructor creates the folder, installs a drawing
 * backend and replaces the static list of registered document extensions with one binary and one
 * SOAP entry. Dispose deletes the folder and puts the earlier list back, so the change lasts for
 * one test only. NewDocument builds a page of figures, a polyline and a group, and Describe turns
 * parts into text so that saved and opened documents compare as strings.
 */
using System;
using System.IO;
using System.Linq;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Documents;
using Xunit;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;

namespace WidePrint.Tests
{
    public class DocumentFilesTests : IDisposable
    {
        /// <summary>
        /// A GUID-named folder per instance keeps tests apart, since xUnit makes a new instance for
        /// each test.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Captured before the constructor overwrites the static list, so Dispose can restore it.
        /// </summary>
        private readonly SupportedFile[] _registered = Files.DocumentFiles;

        public DocumentFilesTests()
        {
            Directory.CreateDirectory(_dir);
            // Sets the shared static drawing backend before any document is built.
            EvvoDex.Core.Common.Drawing.Instance = new EvvoDex.Core.Drawing.Fx20.Drawing();
            // Registered in lower case, as a caller may write them.
            Files.DocumentFiles = new[] { new SupportedFile(".wpb", FileFormatType.Binary), new SupportedFile(".wps", FileFormatType.Soap) };
        }

        public void Dispose()
        {
            // Recursive delete also removes the files the test wrote.
            Directory.Delete(_dir, true);
            Files.DocumentFiles = _registered;
        }

        /// <summary>
        /// The pen is in millimetres with the given width and colour. The fill takes only the low
        /// byte of rgb as blue, so 0x112233 gives a fill of alpha 255, red 10, green 20, blue 0x33.
        /// </summary>
        private static T Figure<T>(T figure, RectD bounds, int rgb, double width) where T : Figure
        {
            figure.Bounds = bounds;
            figure.Stroke = new Pen(new SolidBrush(Color.FromArgb(rgb)), UnitType.Millimeter, width);
            figure.Fill = new SolidBrush(Color.FromArgb(255, 10, 20, rgb & 0xff));
            return figure;
        }

        private static Document NewDocument()
        {
            Page page = new Page(false);
            page.FormData.Paper = EvvoDex.Core.Papers.Paper.DefaultPaper;
            // A non-default width and landscape orientation give the paper comparison something to
            // catch.
            page.FormData.Paper.Width = 1200;
            page.FormData.Landscape = true;
            page.PartsList.Add(Figure(new Rectangle(), new RectD(10, 20, 30, 40), 0x112233, 1.5));
            page.PartsList.Add(Figure(new Ellipse(), new RectD(50, 60, 70, 80), 0x445566, 2));
            PolyLine line = new PolyLine();
            line.Points.Add(new PointD(1, 2));
            line.Points.Add(new PointD(30, 4));
            line.Points.Add(new PointD(5, 60));
            // Polyline bounds come from its points, so they are computed after the points are
            // added, and Describe compares them.
            line.CalculateBounds();
            page.PartsList.Add(line);
            // Nesting two figures in a group makes both the save and Describe handle parts inside
            // a group.
            GroupBase group = new GroupBase();
            group.PartsList.Add(Figure(new Rectangle(), new RectD(100, 100, 10, 10), 0x778899, 0.5));
            group.PartsList.Add(Figure(new Ellipse(), new RectD(120, 90, 20, 30), 0xaabbcc, 3));
            page.PartsList.Add(group);
            Document document = new Document();
            document.Pages.Add(page);
            return document;
        }

        // One line per part, in order, with its bounds, pen and brush; members of a group follow it.
        private static string Describe(PartsCollection parts)
        {
            return string.Join("\n", parts.Cast<PartsBase>().Select(p =>
            {
                // For the first rectangle this starts "Rectangle 10,20,30,40", then adds its pen
                // unit, width and colour and its fill colour. The casts assume solid brushes,
                // which every figure from NewDocument has.
                string s = p.GetType().Name + " " + p.Bounds.X + "," + p.Bounds.Y + "," + p.Bounds.Width + "," + p.Bounds.Height;
                Figure f = p as Figure;
                if (f != null)
                {
                    s += " pen " + f.Stroke.Unit + " " + f.Stroke.Width + " " + ((SolidBrush)f.Stroke.Brush).Color.ToArgb()
                        + " fill " + ((SolidBrush)f.Fill).Color.ToArgb();
                }
                GroupBase g = p as GroupBase;
                // A group's line is followed by its members' lines, and the recursion covers
                // deeper nesting.
                return g == null ? s : s + "\n" + Describe(g.PartsList);
            }));
        }

        [Theory]
        [InlineData("doc.wpb")]
        [InlineData("doc.wps")]
        public void SavedDocumentOpensWithTheSamePaperAndParts(string name)
        {
            string path = Path.Combine(_dir, name);
            Document saved = NewDocument();
            if (name == "doc.wpb")
            {
                // 和暦の日付は書式のカルチャと暦も保存する (Mono の SoapFormatter はこれを読めない)。
                EvvoDex.Pstyle.Parts.Text.DateBase date = new EvvoDex.Pstyle.Parts.Text.DateBase();
                // A writable ja-JP culture accepts JapaneseCalendar as its calendar, so the part
                // carries a calendar other than the default.
                date.Culture = new System.Globalization.CultureInfo("ja-JP");
                date.Culture.DateTimeFormat.Calendar = new System.Globalization.JapaneseCalendar();
                date.Bounds = new RectD(10, 150, 100, 20);
                saved.Pages[0].PartsList.Add(date);
            }

            Assert.True(Files.SaveDocumentFile(path, saved));
            Document opened = Files.LoadDocumentFile(path);

            Assert.NotNull(opened);
            FormData before = saved.Pages[0].FormData, after = opened.Pages[0].FormData;
            Assert.Equal(before.Paper.ProductName, after.Paper.ProductName);
            Assert.Equal(before.PaperSize.Width, after.PaperSize.Width);
            Assert.Equal(before.PaperSize.Height, after.PaperSize.Height);
            // One string comparison covers part order, types, bounds, pens and fills.
            Assert.Equal(Describe(saved.Pages[0].PartsList), Describe(opened.Pages[0].PartsList));
        }

        /// <summary>
        /// Not a document type; the callback counts completed deserializations, so the test can see
        /// whether the loader ever built one.
        /// </summary>
        [Serializable]
        private class NotADocumentPart : System.Runtime.Serialization.IDeserializationCallback
        {
            public static int Restored;
            public void OnDeserialization(object sender) { Restored++; }
        }

        [Fact]
        public void ATypeThatNoDocumentHoldsIsNotRestored()
        {
            string path = Path.Combine(_dir, "doc.wpb");
            using (FileStream stream = File.Create(path))
            {
                // Written with BinaryFormatter under the binary extension, so the loader reads a
                // stream whose root object is not a Document.
                new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new NotADocumentPart());
            }
            Assert.Null(Files.LoadDocumentFile(path));
            // A zero count shows the object was never deserialized, not just discarded after
            // loading.
            Assert.Equal(0, NotADocumentPart.Restored);
        }

        [Fact]
        public void EmptyPathIsRefused()
        {
            // An empty string, not only null, is refused with ArgumentNullException on both calls.
            Assert.Throws<ArgumentNullException>(() => Files.SaveDocumentFile("", new Document()));
            Assert.Throws<ArgumentNullException>(() => Files.LoadDocumentFile(""));
        }

        [Fact]
        public void UnknownExtensionIsNotSavedOrOpened()
        {
            string path = Path.Combine(_dir, "doc.txt");
            Assert.Throws<NotSupportedException>(() => Files.SaveDocumentFile(path, NewDocument()));
            // The file gets content so that the null below comes from the extension, not from a
            // missing file.
            File.WriteAllText(path, "x");
            Assert.Null(Files.LoadDocumentFile(path));
        }
    }
}
