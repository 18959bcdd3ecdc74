/*
 * Checks single drawing parts by rendering each onto a 600 by 300 white bitmap through the Fx20
 * drawing backend, then measuring the span of dark pixels or reading pixels directly. The
 * constructor installs that backend in the static Drawing.Instance before each test, since parts
 * draw through it. Render scans column by column and records the first and last column holding any
 * pixel with brightness under 0.9. Two tests check layout numbers from the text and polyline code;
 * the polyline test draws nothing.
 */
using System;
using System.Drawing;
using System.Globalization;
using EvvoDex.Core.Common;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Parts.Text;
using Xunit;
using QrCodeParts = EvvoDex.Pstyle.Parts.Barcode.QrCode;
using AlignStyle = EvvoDex.Pstyle.Common.AlignStyle;
using TextEffect = EvvoDex.Pstyle.Common.TextEffect;

namespace WidePrint.Tests
{
    public class PstylePartsTests
    {
        public PstylePartsTests()
        {
            // Set in the constructor because xUnit creates a new instance of the class for every
            // test.
            EvvoDex.Core.Common.Drawing.Instance = new EvvoDex.Core.Drawing.Fx20.Drawing();
        }

        // 白地のビットマップに描き、インクの左右端 (px) を返す。
        private static Bitmap Render(EvvoDex.Core.Parts.PartsBase parts, out int left, out int right)
        {
            Bitmap bmp = new Bitmap(600, 300);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(System.Drawing.Color.White);
                parts.Render(g);
            }
            // With nothing drawn, left stays 600 and right stays -1, so any right > left check
            // fails.
            left = bmp.Width;
            right = -1;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (bmp.GetPixel(x, y).GetBrightness() < 0.9f) { left = Math.Min(left, x); right = x; }
            // The caller owns the returned bitmap and must dispose it.
            return bmp;
        }

        [Fact]
        public void QrCode_RendersSymbolThatDecodesToItsText()
        {
            string text = "WidePrint 横断幕 2024";
            QrCodeParts qr = new QrCodeParts();
            qr.Bounds = new RectD(5, 5, 60, 60);
            qr.Code = text;
            int left, right;
            using (Bitmap bmp = Render(qr, out left, out right))
            {
                ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
                // The Japanese characters come back intact only if the symbol's bytes are
                // Shift_JIS, which this reads them as.
                reader.Options.CharacterSet = "Shift_JIS";
                // ZXing returns null when no symbol is found, hence the null check before the
                // text.
                ZXing.Result result = reader.Decode(bmp);
                Assert.NotNull(result);
                Assert.Equal(text, result.Text);
            }
        }

        [Fact]
        public void TypeAlign_Arc_PlacesCharactersAlongTheArch()
        {
            TypeAlign ta = new TypeAlign();
            ta.Text = "ABCDE";
            TextEffect effect = new TextEffect();
            effect.AlignStyle = AlignStyle.Arc_01;
            ta.Effect = effect;

            // One layout entry per character.
            Assert.Equal(5, ta.CharacterInfos.Count);
            var first = ta.CharacterInfos[0];
            var middle = ta.CharacterInfos[2];
            var last = ta.CharacterInfos[4];
            // 上向きの円弧: 中央の文字が両端より上、左端は左に、右端は右に傾く。
            Assert.True(middle.Bounds.Bottom < first.Bounds.Bottom - 1);
            Assert.True(middle.Bounds.Bottom < last.Bounds.Bottom - 1);
            Assert.True(first.Bounds.X < middle.Bounds.X && middle.Bounds.X < last.Bounds.X);
            // A negative sine puts the first angle between 180 and 360 degrees and a positive one
            // puts the last between 0 and 180, leaning opposite ways however the angle is wrapped.
            Assert.True(Math.Sin(first.Angle * Math.PI / 180) < 0 && Math.Sin(last.Angle * Math.PI / 180) > 0);
            int left, right;
            Render(ta, out left, out right).Dispose();
            Assert.True(right > left);
        }

        [Fact]
        public void PolyLinePlacement_CornerCharacterLeansHalfwayBetweenTheLegs()
        {
            // 上へ 45 度、次に水平: 角の文字は 337.5 度 (上へ 22.5 度) に傾く。
            PointD at = PointD.Empty;
            // The fraction is the first leg's length over the whole: √200 ≈ 14.142 over 24.142 ≈
            // 0.586, exactly the corner at (10, 0), so X comes out 10.
            double angle = EvvoDex.Pstyle.Common.MathLib.CalcPositionOnPolyLine(
                new PointD(0, 10), new PointD(10, 0), new PointD(20, 0), Math.Sqrt(200) / (Math.Sqrt(200) + 10), 4, ref at);
            Assert.Equal(337.5, angle, 6);
            Assert.Equal(10, at.X, 6);
        }

        [Fact]
        public void DateBase_ShowsItsDateInItsFormat()
        {
            DateBase date = new DateBase();
            // Invariant culture makes the result independent of the machine's locale; '/' in a
            // custom format is the culture's date separator, which is '/' here.
            date.Culture = CultureInfo.InvariantCulture;
            date.DateTime = new DateTime(2024, 3, 5);
            date.Format = "yyyy/MM/dd";
            Assert.Equal("2024/03/05", date.TextText.Text);
            date.Bounds = new RectD(5, 5, 100, 20);
            Assert.True(date.InitParts());
            int left, right;
            Render(date, out left, out right).Dispose();
            // InitParts は文字を枠 (100 mm = 378 px) いっぱいに合わせる。
            Assert.True(right - left > 300);
        }

        [Fact]
        public void ImageBase_MonotoneEffect_RendersGrey()
        {
            // The file is deleted right after the ImageSource is built, so the test expects the
            // source to hold the pixels by then.
            string path = System.IO.Path.GetTempFileName();
            using (Bitmap red = new Bitmap(40, 20))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(System.Drawing.Color.Red);
                red.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            EvvoDex.Pstyle.Parts.Images.ImageBase image = new EvvoDex.Pstyle.Parts.Images.ImageBase();
            image.Source = new ImageSource(path);
            System.IO.File.Delete(path);
            image.Bounds = new RectD(5, 5, 40, 20);
            ImageEffect effect = new ImageEffect();
            effect.MonotoneType = MonotoneType.WhiteBlack;
            image.Effect = effect;
            int left, right;
            using (Bitmap bmp = Render(image, out left, out right))
            {
                // Sampled 5 px right of the first inked column at row 25, inside the drawn image;
                // equal R, G and B means grey, and under 200 means the red turned dark, not
                // near-white.
                System.Drawing.Color c = bmp.GetPixel(left + 5, 25);
                Assert.True(c.R == c.G && c.G == c.B && c.R < 200);
            }
        }

        [Fact]
        public void TextBase_ShadowAndStretch_RenderWider()
        {
            TextBase plain = new TextBase();
            plain.Bounds = new RectD(5, 5, 150, 30);
            plain.TextText.Text = "ABC";
            // Cloned, so both parts share bounds and text and differ only in the stretch and
            // shadow set next.
            TextBase wide = (TextBase)plain.Clone();
            wide.Font.StretchX = 200;
            wide.Shadow.Type = TextShadowType.Translate;

            int l1, r1, l2, r2;
            Render(plain, out l1, out r1).Dispose();
            Render(wide, out l2, out r2).Dispose();
            Assert.True(r1 > l1);
            // Only the combined effect of the stretch and the shadow is checked.
            Assert.True(r2 - l2 > r1 - l1);
        }
    }
}
