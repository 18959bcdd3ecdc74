/*
 * Renders single parts (figures, a group, text and images) and each kind of brush and pen onto a
 * white bitmap, then checks pixel colours at chosen millimetre points. Each test builds a part,
 * Render draws it through the part's own Render method, and At or Row read the result. AssertColor
 * allows a difference under 60 on each channel, so anti-aliased and resampled pixels still count
 * as the expected colour. xUnit makes a new instance for each test, so the constructor installs
 * the drawing back end before every one.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Figures;
using EvvoDex.Core.Parts.Group;
using EvvoDex.Core.Parts.Images;
using Xunit;
using Brush = EvvoDex.Core.Common.Brush;
using Color = EvvoDex.Core.Common.Color;
using CoreDrawing = EvvoDex.Core.Common.Drawing;
using GdiColor = System.Drawing.Color;
using Pen = EvvoDex.Core.Common.Pen;
using Rectangle = EvvoDex.Core.Parts.Figures.Rectangle;
using SolidBrush = EvvoDex.Core.Common.SolidBrush;
using TextBase = EvvoDex.Core.Parts.Text.TextBase;

namespace WidePrint.Tests
{
    /// <summary>
    /// Parts render through their own Render onto a 254 dpi bitmap, so 1 mm (the output and part
    /// unit) is 10 pixels; pixels are read at millimetre positions.
    /// </summary>
    public class DrawingTests
    {
        /// <summary>
        /// Pure primaries, so a check can tell fill from stroke by which channel is high.
        /// </summary>
        static readonly Color Red = Color.FromArgb(255, 0, 0);
        static readonly Color Blue = Color.FromArgb(0, 0, 255);

        public DrawingTests()
        {
            // Sets the shared static Drawing.Instance, which the assembly-wide attribute keeps
            // other tests from replacing while this one runs.
            CoreDrawing.Instance = new EvvoDex.Core.Drawing.Fx20.Drawing();
        }

        static Bitmap Render(PartsBase part)
        {
            // 700 x 600 pixels at 254 dpi is 70 x 60 mm, which covers every point the tests read.
            Bitmap bitmap = new Bitmap(700, 600);
            bitmap.SetResolution(254, 254);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(GdiColor.White);
                part.Render(g);
            }
            return bitmap;
        }

        static GdiColor At(Bitmap b, double xMm, double yMm)
        {
            // Truncates to whole pixels, so 10.2 mm becomes pixel 102 and 68 mm becomes pixel 680.
            return b.GetPixel((int)(xMm * 10), (int)(yMm * 10));
        }

        static void AssertColor(int r, int g, int b, GdiColor actual)
        {
            // For example, 230, 20, 20 passes as red, while a half blend like 128, 0, 128 fails
            // both red and blue.
            Assert.True(System.Math.Abs(actual.R - r) < 60 && System.Math.Abs(actual.G - g) < 60 && System.Math.Abs(actual.B - b) < 60,
                string.Format("expected {0},{1},{2} got {3}", r, g, b, actual));
        }

        /// <summary>
        /// Sets the unit, bounds and fill on any figure and returns it, so a part can be built
        /// inside the Render call.
        /// </summary>
        static T Figure<T>(T figure, RectD bounds, Brush fill) where T : Figure
        {
            figure.Unit = UnitType.Millimeter;
            figure.Bounds = bounds;
            figure.Fill = fill;
            return figure;
        }

        // 100 x 100 pixels at 96 dpi (26.46 mm square): red left half, blue right half.
        static byte[] TwoColourPng()
        {
            using (Bitmap image = new Bitmap(100, 100))
            using (MemoryStream stream = new MemoryStream())
            {
                for (int y = 0; y < 100; y++)
                    for (int x = 0; x < 100; x++)
                        image.SetPixel(x, y, x < 50 ? GdiColor.Red : GdiColor.Blue);
                // The resolution is set after the pixels and before Save, so the PNG records 96
                // dpi: 100 px / 96 * 25.4 = 26.46 mm.
                image.SetResolution(96, 96);
                image.Save(stream, ImageFormat.Png);
                // ToArray copies the bytes out before the using blocks dispose the stream.
                return stream.ToArray();
            }
        }

        [Fact]
        public void Rectangle_FillsInsideAndStrokesItsEdge()
        {
            // The bounds run 10..50 x 10..40 mm. The probe at 10.2 mm is just inside the left
            // edge, within the 2 mm stroke, while (30, 25) lies deep in the fill.
            Rectangle rect = Figure(new Rectangle(), new RectD(10, 10, 40, 30), new SolidBrush(Red));
            rect.Stroke = new Pen(new SolidBrush(Blue), UnitType.Millimeter, 2);
            Bitmap b = Render(rect);
            AssertColor(255, 0, 0, At(b, 30, 25));
            AssertColor(0, 0, 255, At(b, 10.2, 25));
            AssertColor(255, 255, 255, At(b, 5, 5));
        }

        [Fact]
        public void Ellipse_LeavesTheCornersOfItsBounds()
        {
            // The ellipse is centred at (30, 20) with semi-axes 20 and 10. The point (12, 12) is
            // in the corner of the bounds but outside the curve, because (18/20)^2 + (8/10)^2 =
            // 1.45 > 1.
            Bitmap b = Render(Figure(new Ellipse(), new RectD(10, 10, 40, 20), new SolidBrush(Red)));
            AssertColor(255, 0, 0, At(b, 30, 20));
            AssertColor(255, 255, 255, At(b, 12, 12));
        }

        [Fact]
        public void Pie_RunsClockwiseFromStartToEnd()
        {
            // The circle is centred at (30, 30) with radius 20. Clockwise from 0 to 90 degrees
            // with y pointing down gives the lower-right quarter, so (40, 40) is red and the upper
            // points (20, 20) and (40, 20) stay white.
            Arc pie = Figure(new Arc(), new RectD(10, 10, 40, 40), new SolidBrush(Red));
            pie.Shape = ArcShape.Pie;
            pie.StartAngle = 0;
            pie.EndAngle = 90;
            pie.IsClockwise = true;
            Bitmap b = Render(pie);
            AssertColor(255, 0, 0, At(b, 40, 40));
            AssertColor(255, 255, 255, At(b, 20, 20));
            AssertColor(255, 255, 255, At(b, 40, 20));
        }

        [Fact]
        public void ClosedPolyLine_IsFilled()
        {
            // The three points form a right triangle with its long side from (50, 10) to (10, 50).
            // Closed joins the last point back to the first so the fill applies: (15, 15) is
            // inside, and (45, 45) lies beyond the line x + y = 60.
            PolyLine line = new PolyLine();
            line.Unit = UnitType.Millimeter;
            line.Points.Add(new PointD(10, 10));
            line.Points.Add(new PointD(50, 10));
            line.Points.Add(new PointD(10, 50));
            line.Closed = true;
            line.Fill = new SolidBrush(Red);
            Bitmap b = Render(line);
            AssertColor(255, 0, 0, At(b, 15, 15));
            AssertColor(255, 255, 255, At(b, 45, 45));
        }

        [Fact]
        public void Group_RotatesItsPartsAboutItsCentre()
        {
            GroupBase group = new GroupBase();
            group.Unit = UnitType.Millimeter;
            group.PartsList.Add(Figure(new Rectangle(), new RectD(10, 20, 40, 10), new SolidBrush(Red)));
            group.PartsList.Add(Figure(new Rectangle(), new RectD(10, 30, 10, 10), new SolidBrush(Blue)));
            // Called once both children are in, so the group's bounds are their union, 10..50 x
            // 20..40. That makes (30, 30) the pivot.
            group.CalculateBounds();
            group.RotationAngle = 90;
            Bitmap b = Render(group);
            // The bar (10..50, 20..30) turns about (30, 30) to (30..40, 10..50), the square to (20..30, 10..20).
            AssertColor(255, 0, 0, At(b, 35, 15));
            AssertColor(0, 0, 255, At(b, 25, 15));
            // (15, 25) was inside the bar before the turn and lies in neither part after it.
            AssertColor(255, 255, 255, At(b, 15, 25));
        }

        /// <summary>
        /// Builds a blue text part in a 60 x 30 mm frame at (10, 10) with a 10 mm font,
        /// right-aligned so the text ends near x = 70 mm.
        /// </summary>
        static TextBase Text(string text)
        {
            TextBase part = new TextBase();
            part.Unit = UnitType.Millimeter;
            part.Text = text;
            part.Font.Name = "DejaVu Sans";
            part.Font.Unit = UnitType.Millimeter;
            part.Font.Size = 10;
            part.Font.Fill = new SolidBrush(Blue);
            // The outline pen is transparent, so only the fill shows and the probes measure the
            // glyph itself.
            part.Font.Stroke = new Pen(new SolidBrush(Colors.Transparent));
            part.Bounds = new RectD(10, 10, 60, 30);
            // Right alignment places the glyph by its measured width.
            part.Frame.TextAlignment = TextAlignment.Right;
            return part;
        }

        [Fact]
        public void Text_IsAlignedInItsFrame()
        {
            // U+2588 FULL BLOCK covers its whole cell, about 7.6 mm wide at 10 mm.
            Bitmap b = Render(Text("\u2588"));
            // The right edge is near 70 mm, so 68 mm is blue. At about 7.6 mm wide, the block
            // starts near 62.4 mm, so 60 mm is white. 35 mm lies below the single 10 mm line.
            AssertColor(0, 0, 255, At(b, 68, 14));
            AssertColor(255, 255, 255, At(b, 60, 14));
            AssertColor(255, 255, 255, At(b, 68, 35));
            // Two blocks drawn 4 mm into each other stay filled where they overlap.
            TextBase pair = Text("\u2588\u2588");
            // With -4 mm spacing the pair is about 7.6 + 3.6 = 11.2 mm wide. Right-aligned it
            // starts near 58.8 mm, so the blocks overlap over about 62.4..66.4 mm, where the probe
            // at 64 mm lies.
            pair.Frame.CharacterSpacing = -4;
            AssertColor(0, 0, 255, At(Render(pair), 64, 14));
        }

        [Fact]
        public void TextShadow_IsDrawnAtItsOffsetUnderTheText()
        {
            TextBase text = Text("\u2588");
            // A Translate shadow is the glyph drawn again at the offset. 15 mm to the left moves
            // the probe from 68 to 53 mm, and since the block is only about 7.6 mm wide the shadow
            // never reaches the text probe.
            text.Shadow.Type = TextShadowType.Translate;
            text.Shadow.OffsetUnit = UnitType.Millimeter;
            text.Shadow.OffsetX = -15;
            text.Shadow.OffsetY = 0;
            text.Shadow.Fill = new SolidBrush(Red);
            Bitmap b = Render(text);
            AssertColor(0, 0, 255, At(b, 68, 14));
            AssertColor(255, 0, 0, At(b, 53, 14));
        }

        [Fact]
        public void CurvedTextOutline_HasItsSetWidth()
        {
            // This text part is placed by Location rather than Bounds. 72 pt is one inch, 25.4 mm.
            EvvoDex.Pstyle.Parts.Text.TypeAlign text = new EvvoDex.Pstyle.Parts.Text.TypeAlign();
            text.Text = "I";
            text.Font.Name = "DejaVu Sans";
            text.Font.Unit = UnitType.Point;
            text.Font.Size = 72;
            text.Font.Fill = new SolidBrush(Red);
            text.Font.Stroke = new Pen(new SolidBrush(Blue), UnitType.Point, 3);
            text.Location = new PointD(10, 10);
            // Each pixel from 5 to 25 mm along y = 25 mm becomes 'b' for blue, 'r' for red or '.'
            // otherwise. The pattern then needs white, 9 to 12 blue, some red, 9 to 12 blue, and
            // white again.
            string runs = "";
            // The letter's stem stands between x = 12 and 15.5 mm, y = 15.5 and 34.5 mm.
            foreach (GdiColor c in Row(Render(text), 25, 5, 25))
                runs += c.B > 200 && c.R < 100 ? 'b' : c.R > 200 && c.G < 100 ? 'r' : '.';
            // 3 pt is 10.6 px at 254 dpi: half outside the letter, half over the fill's edge.
            Assert.Matches(@"\.b{9,12}r+b{9,12}\.", runs);
        }

        [Fact]
        public void Image_TransparentColourShowsTheBackground()
        {
            // The 100 x 100 px PNG is stretched over 40 x 20 mm, so its red half covers x 10..30
            // and its blue half 30..50.
            ImageBase image = new ImageBase();
            image.Unit = UnitType.Millimeter;
            image.Source.Load(new MemoryStream(TwoColourPng()));
            image.Source.SizeMode = ImageSourceSizeMode.StretchImage;
            image.Bounds = new RectD(10, 10, 40, 20);
            image.Adjustment.IsTransparent = true;
            // With red listed as a transparent colour, the probe at 15 mm shows the white
            // background while 45 mm stays blue.
            image.Adjustment.TransparentColors = new[] { new TransparentColor(Red, 100) };
            Bitmap b = Render(image);
            AssertColor(255, 255, 255, At(b, 15, 20));
            AssertColor(0, 0, 255, At(b, 45, 20));
        }

        [Fact]
        public void Image_FillsBoundsLargerThanItself()
        {
            // This ImageSource is built from a file path, so the PNG goes to a temporary file that
            // the finally block deletes.
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, TwoColourPng());
            try
            {
                // As the image tool makes it: the file's Source, no SizeMode set.
                EvvoDex.Pstyle.Parts.Images.ImageBase image = new EvvoDex.Pstyle.Parts.Images.ImageBase();
                image.Source = new ImageSource(path);
                image.Unit = UnitType.Millimeter;
                // The bounds are 60 x 40 mm against an image 26.46 mm square. Red at 35 mm and
                // blue at 65 mm hold only if the image is stretched to the bounds, putting red
                // over 10..40 and blue over 40..70. Drawn at its own size, 35 mm would be blue and
                // 65 mm white.
                image.Bounds = new RectD(10, 10, 60, 40);
                Bitmap b = Render(image);
                AssertColor(255, 0, 0, At(b, 35, 45));
                AssertColor(0, 0, 255, At(b, 65, 45));
            }
            finally { File.Delete(path); }
        }

        /// <summary>
        /// Reads one pixel line between two millimetre positions, at 10 pixels per mm. The end is
        /// exclusive, so 20..30 mm gives 100 pixels starting at pixel 200.
        /// </summary>
        static GdiColor[] Row(Bitmap b, double yMm, double fromMm, double toMm)
        {
            int y = (int)(yMm * 10);
            GdiColor[] row = new GdiColor[(int)((toMm - fromMm) * 10)];
            for (int i = 0; i < row.Length; i++)
                row[i] = b.GetPixel((int)(fromMm * 10) + i, y);
            return row;
        }

        [Fact]
        public void HatchBrush_MixesForeAndBackColours()
        {
            // Vertical hatch lines alternate across x, so a 10 mm row holds both nearly pure red
            // and nearly pure blue pixels.
            Bitmap b = Render(Figure(new Rectangle(), new RectD(10, 10, 40, 30), new HatchBrush(HatchBrushStyle.Vertical, Red, Blue)));
            GdiColor[] row = Row(b, 25, 20, 30);
            Assert.Contains(row, c => c.R > 200 && c.B < 50);
            Assert.Contains(row, c => c.B > 200 && c.R < 50);
        }

        [Fact]
        public void GradientBrush_RunsFromStartToEndColour()
        {
            // The probes sit 2 mm inside the left and right edges, where the line gradient must be
            // close to its start and end colours.
            Bitmap b = Render(Figure(new Rectangle(), new RectD(10, 10, 40, 30), new GradientBrush(GradientBrushStyle.Line, Red, Blue)));
            GdiColor left = At(b, 12, 25);
            GdiColor right = At(b, 48, 25);
            Assert.True(left.R > 200 && left.B < 50, left.ToString());
            Assert.True(right.B > 200 && right.R < 50, right.ToString());
        }

        [Fact]
        public void ImageBrush_TilesFromTheAlignedCorner()
        {
            ImageSource source = new ImageSource();
            source.Load(new MemoryStream(TwoColourPng()));
            ImageBrush brush = new ImageBrush(source);
            brush.TileMode = TileMode.Tile;
            brush.AlignmentX = ImageAlignmentX.Left;
            brush.AlignmentY = ImageAlignmentY.Top;
            // Tiles of 26.46 mm from x = 10: red to 23.2, blue to 36.5, then red again.
            Bitmap b = Render(Figure(new Rectangle(), new RectD(10, 10, 40, 20), brush));
            // With left and top alignment the tiles start at the rectangle's corner (10, 10). The
            // second tile spans 36.5..62.9 mm, and its red half ends at 49.7, so 42 mm is red. y =
            // 25 stays in the first row of tiles (10..36.5).
            AssertColor(255, 0, 0, At(b, 15, 15));
            AssertColor(0, 0, 255, At(b, 30, 15));
            AssertColor(255, 0, 0, At(b, 42, 25));
        }

        [Fact]
        public void DashedPen_LeavesGapsAlongTheLine()
        {
            // The fill is transparent, so only the 1 mm dashed outline draws. The row along the
            // top edge (y = 10, from 15 to 45 mm) must contain both blue dash pixels and white gap
            // pixels.
            Rectangle rect = Figure(new Rectangle(), new RectD(10, 10, 40, 30), new SolidBrush(Colors.Transparent));
            rect.Stroke = new Pen(new SolidBrush(Blue), UnitType.Millimeter, 1);
            rect.Stroke.DashStyle = DashStyle.Dash;
            GdiColor[] edge = Row(Render(rect), 10, 15, 45);
            Assert.Contains(edge, c => c.B > 200 && c.R < 50);
            Assert.Contains(edge, c => c.R > 200 && c.G > 200);
        }
    }
}
