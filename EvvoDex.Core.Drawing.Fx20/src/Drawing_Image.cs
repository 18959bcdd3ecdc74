/*
 * Turns image bytes into GDI+ bitmaps, applies pixel adjustments to them, and draws a view of an
 * image at the current opacity. loadImage and imageDpi serve GetImageInfo, GetAdjustmentImage and
 * DrawImage. GetAdjustmentImage copies the source into a 32-bit ARGB bitmap and edits its locked
 * bytes through adjustPixels: transparent colors first, then a tone table, monotone and
 * monochrome. GetAdjustmentSource re-encodes that bitmap as PNG and splices in a pHYs chunk when
 * the reloaded resolution drifts. DrawImage decodes the image again on each call, maps its view
 * rectangle into the target under SizeMode, and then strokes the frame.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using EvvoDex.Core.Common;
using Color = EvvoDex.Core.Common.Color;
using ImageAttributes = EvvoDex.Core.Common.ImageAttributes;

namespace EvvoDex.Core.Drawing.Fx20
{
    public partial class Drawing
    {
        #region 画像の読み込み

        // 画像データを Image にする。使えないデータは null。
        private static Image loadImage(ImageSource source)
        {
            // A null or unusable source returns null, so callers have one case, null, that means
            // there is nothing to draw.
            if (source == null || !source.CanUse)
            {
                return null;
            }
            // Bitmap throws ArgumentException for bytes it cannot decode, and that case also
            // becomes null.
            try
            {
                // ストリームは画像が使う間開いておく。
                return new Bitmap(new MemoryStream(source.Data));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }

        // 解像度のない画像は画面の解像度とみなす。
        private double imageDpi(double dpi)
        {
            // A resolution of 0 or below (no stored value) becomes this drawing's DpiX; 72 stays
            // 72.
            return dpi > 0 ? dpi : DpiX;
        }

        // 現在の不透明度で描く画像属性。
        private System.Drawing.Imaging.ImageAttributes opacityAttributes()
        {
            System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
            // A new ColorMatrix is the identity, and Matrix33 scales alpha only, so CurrentOpacity
            // 0.5 halves each pixel's alpha and leaves the colors as they are; the caller disposes
            // the attributes.
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = (float)CurrentOpacity;
            attributes.SetColorMatrix(matrix);
            return attributes;
        }

        public override bool GetImageInfo(Byte[] bytes, out Int32 width, out Int32 height, out Double dpiX, out Double dpiY)
        {
            // The outputs are zeroed first, so they hold 0 on every false return.
            width = height = 0;
            dpiX = dpiY = 0.0;
            if (bytes == null)
            {
                return false;
            }
            try
            {
                // The image is needed only to read its size and resolution, so it is disposed
                // before returning.
                using (Image image = Image.FromStream(new MemoryStream(bytes)))
                {
                    width = image.Width;
                    height = image.Height;
                    dpiX = imageDpi(image.HorizontalResolution);
                    dpiY = imageDpi(image.VerticalResolution);
                    return true;
                }
            }
            catch (ArgumentException)
            {
                // Data that cannot be decoded reports false instead of throwing.
                return false;
            }
        }

        #endregion

        #region 画像の補正

        /// <summary>
        /// 補正を適用した画像を、表示範囲と表示方法を引き継いだ <see cref="ImageSource"/> で返します。
        /// 補正がないか、画像が使えないときは null。
        /// </summary>
        public override ImageSource GetAdjustmentSource(ImageSource source, ImageAdjustment adjustment)
        {
            // GetAdjustmentImage returns null both when there is no adjustment and when the image
            // is unusable, and both give a null result here; the bitmap is disposed once it has
            // been encoded.
            using (Bitmap image = GetAdjustmentImage(source, adjustment) as Bitmap)
            {
                if (image == null)
                {
                    return null;
                }
                MemoryStream stream = new MemoryStream();
                // PNG keeps the alpha channel that transparent colors wrote.
                image.Save(stream, ImageFormat.Png);
                ImageSource result = new ImageSource();
                // Reloading through ImageSource gives the result its own parsed size and
                // resolution, which the check below compares.
                if (!result.Load(stream))
                {
                    return null;
                }
                // libgdiplus は PNG に解像度を書かないので、元の解像度を書き足す (元の大きさで描くため)。
                if (Math.Abs(result.DpiX - image.HorizontalResolution) > 0.5 || Math.Abs(result.DpiY - image.VerticalResolution) > 0.5)
                {
                    // The half-dpi tolerance absorbs rounding: 96 dpi stored as 3780 px/m reads
                    // back as about 96.01 and is left alone, while a missing resolution triggers
                    // the rewrite.
                    result.Load(new MemoryStream(withResolution(stream.ToArray(), image.HorizontalResolution, image.VerticalResolution)));
                }
                // The view rectangle and SizeMode are copied, so the adjusted image shows the same
                // region in the same way as the source.
                result.ViewX = source.ViewX;
                result.ViewY = source.ViewY;
                result.ViewWidth = source.ViewWidth;
                result.ViewHeight = source.ViewHeight;
                result.SizeMode = source.SizeMode;
                return result;
            }
        }

        // PNG の IHDR の後に解像度 (pHYs: 1 メートルあたりの画素数) のチャンクを挿入する。
        private static byte[] withResolution(byte[] png, double dpiX, double dpiY)
        {
            // Chunk layout: a 4-byte length (9), a 4-byte type, 9 data bytes (X and Y pixels per
            // metre plus a unit byte), and a 4-byte CRC, 21 bytes in all.
            byte[] chunk = new byte[21];
            putInt32(chunk, 0, 9);
            chunk[4] = (byte)'p';
            chunk[5] = (byte)'H';
            chunk[6] = (byte)'Y';
            chunk[7] = (byte)'s';
            // Inches to metres: 96 dpi / 0.0254 = 3779.5, which rounds to 3780 pixels per metre.
            putInt32(chunk, 8, (uint)Math.Round(dpiX / 0.0254));
            putInt32(chunk, 12, (uint)Math.Round(dpiY / 0.0254));
            // Unit byte 1 marks the values as pixels per metre.
            chunk[16] = 1;
            // Reflected CRC-32 starting from all ones, run over chunk[4] through chunk[16] (the
            // type and data bytes, not the length), as PNG requires.
            uint crc = 0xFFFFFFFF;
            for (int i = 4; i < 17; i++)
            {
                crc ^= chunk[i];
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            // The final inversion completes the CRC, which is written big-endian like the other
            // PNG integers.
            putInt32(chunk, 17, ~crc);

            // 署名 8 バイトと IHDR (長さ、種類、13 バイト、CRC) の後。
            const int position = 8 + 4 + 4 + 13 + 4;
            // Position 33 is 8 + 4 + 4 + 13 + 4; the first 33 bytes are copied unchanged, then the
            // chunk, then the rest of the file. This relies on IHDR being the first chunk with 13
            // data bytes.
            byte[] result = new byte[png.Length + chunk.Length];
            Array.Copy(png, result, position);
            Array.Copy(chunk, 0, result, position, chunk.Length);
            Array.Copy(png, position, result, position + chunk.Length, png.Length - position);
            return result;
        }

        /// <summary>
        /// Writes the value most significant byte first, the byte order PNG integers use.
        /// </summary>
        private static void putInt32(byte[] bytes, int index, uint value)
        {
            bytes[index] = (byte)(value >> 24);
            bytes[index + 1] = (byte)(value >> 16);
            bytes[index + 2] = (byte)(value >> 8);
            bytes[index + 3] = (byte)value;
        }

        /// <summary>
        /// 補正を適用した画像 (<see cref="Bitmap"/>) を返します。補正がないか、画像が使えないときは null。
        /// </summary>
        public override object GetAdjustmentImage(ImageSource source, ImageAdjustment adjustment)
        {
            // A null or all-default adjustment returns null, so the caller can keep using the
            // original image.
            if (adjustment == null || isDefault(adjustment))
            {
                return null;
            }
            Bitmap image;
            using (Image original = loadImage(source))
            {
                if (original == null)
                {
                    return null;
                }
                // Redrawing into a new 32bpp ARGB bitmap gives one pixel layout whatever the
                // source format was, so adjustPixels can read 4 bytes per pixel in B, G, R, A
                // order.
                image = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
                // The resolution comes from the ImageSource, not from the decoded image, with the
                // same fallback for 0.
                image.SetResolution((float)imageDpi(source.DpiX), (float)imageDpi(source.DpiY));
                using (Graphics g = Graphics.FromImage(image))
                {
                    // The destination rectangle in pixels gives a 1:1 copy whatever the original's
                    // resolution is.
                    g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height));
                }
            }

            Rectangle all = new Rectangle(0, 0, image.Width, image.Height);
            BitmapData data = image.LockBits(all, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            // Stride × Height covers whole rows; the managed copy is edited and then written back.
            int length = data.Stride * data.Height;
            byte[] pixels = new byte[length];
            Marshal.Copy(data.Scan0, pixels, 0, length);

            adjustPixels(pixels, data.Stride, image.Width, image.Height, adjustment);

            // The bytes must be copied back before UnlockBits, otherwise the edits stay in the
            // managed array and never reach the bitmap.
            Marshal.Copy(pixels, 0, data.Scan0, length);
            image.UnlockBits(data);
            return image;
        }

        /// <summary>
        /// True when no step would change a pixel: transparency counts only if it is enabled with
        /// at least one color, and every other setting must equal its default.
        /// </summary>
        private static bool isDefault(ImageAdjustment adjustment)
        {
            return !(adjustment.IsTransparent && adjustment.TransparentColors.Length > 0)
                && adjustment.Brightness == ImageAdjustment.DefaultBrightness
                && adjustment.Contrast == ImageAdjustment.DefaultContrast
                && adjustment.GammaCorrection == ImageAdjustment.DefaultGamma
                && adjustment.MonotoneType == MonotoneTypes.None
                && adjustment.Monochrome == MonochromeTypes.None;
        }

        // 画素 (B, G, R, A の順) に、透過色、明るさ・コントラスト・ガンマ、モノトーン、白黒化の順で補正をかける。
        private static void adjustPixels(byte[] pixels, int stride, int width, int height, ImageAdjustment adjustment)
        {
            // 透過色は元の色で判定する。割合 0 は不透明、最大で完全な透明。
            if (adjustment.IsTransparent)
            {
                // Ratio maps linearly to alpha: MinimumRatio gives 255 and MaximumRatio gives 0.
                // For a range of 0 to 100, ratio 25 gives 255 × 0.75 = 191.25, which rounds to
                // 191.
                double min = ConfigSettings.TransparentColor.MinimumRatio;
                double range = ConfigSettings.TransparentColor.MaximumRatio - min;
                foreach (TransparentColor transparent in adjustment.TransparentColors)
                {
                    Color c = transparent.Color;
                    byte alpha = (byte)Math.Round(255.0 * (1.0 - (transparent.Ratio - min) / range));
                    for (int i = 0; i < pixels.Length; i += 4)
                    {
                        // The match is exact on B, G and R, and alpha only ever decreases.
                        // Overlapping entries therefore keep the most transparent value, and a
                        // pixel that is already more transparent is left as it is.
                        if (pixels[i] == c.B && pixels[i + 1] == c.G && pixels[i + 2] == c.R && pixels[i + 3] > alpha)
                        {
                            pixels[i + 3] = alpha;
                        }
                    }
                }
            }

            // 明るさ (±100 で ±255)、コントラスト (中央 128 からの倍率、-100 で 0、100 で 4 倍)、ガンマの表。
            byte[] table = new byte[256];
            // The factor is squared: Contrast 50 gives 1.5² = 2.25, and 0 gives 1.
            double contrast = Math.Pow((100.0 + adjustment.Contrast) / 100.0, 2);
            for (int v = 0; v < 256; v++)
            {
                // Trace with v = 200, Brightness 10, Contrast 0 and Gamma 1: 200 + 25.5 = 225.5,
                // unchanged by contrast and gamma, then Math.Round gives 226.
                double x = v + adjustment.Brightness * 255.0 / 100.0;
                x = (x - 128.0) * contrast + 128.0;
                // The clamp comes before the power, so Math.Pow never sees a negative base; an
                // exponent of 1/Gamma lifts mid tones when Gamma is above 1.
                x = 255.0 * Math.Pow(Math.Max(0.0, Math.Min(255.0, x)) / 255.0, 1.0 / adjustment.GammaCorrection);
                table[v] = (byte)Math.Round(Math.Max(0.0, Math.Min(255.0, x)));
            }
            // The 256-entry table is built once and applied to B, G and R only; alpha at i + 3
            // keeps the value set by the transparency step.
            for (int i = 0; i < pixels.Length; i += 4)
            {
                pixels[i] = table[pixels[i]];
                pixels[i + 1] = table[pixels[i + 1]];
                pixels[i + 2] = table[pixels[i + 2]];
            }

            // モノトーン: 色合いの色相と彩度で、画素の明度 (最大と最小の平均) を塗り直す。
            if (adjustment.MonotoneType != MonotoneTypes.None)
            {
                // Monochrome and Sepia use fixed tones, and any other non-None type uses
                // MonotoneColor.
                Color tone = adjustment.MonotoneType == MonotoneTypes.Monochrome ? ImageAdjustment.MonochromeColor
                    : adjustment.MonotoneType == MonotoneTypes.Sepia ? ImageAdjustment.SepiaColor : adjustment.MonotoneColor;
                System.Drawing.Color t = System.Drawing.Color.FromArgb(tone.R, tone.G, tone.B);
                byte[,] tones = new byte[256, 3];
                for (int l = 0; l < 256; l++)
                {
                    // Precomputes one color per lightness value 0 to 255, all sharing the tone's
                    // hue and saturation, so the pixel loop only looks colors up.
                    System.Drawing.Color c = fromHsl(t.GetHue(), t.GetSaturation(), l / 255.0);
                    tones[l, 0] = c.B;
                    tones[l, 1] = c.G;
                    tones[l, 2] = c.R;
                }
                for (int i = 0; i < pixels.Length; i += 4)
                {
                    int max = Math.Max(pixels[i], Math.Max(pixels[i + 1], pixels[i + 2]));
                    int min = Math.Min(pixels[i], Math.Min(pixels[i + 1], pixels[i + 2]));
                    // Integer HSL lightness: B = 40, G = 100, R = 200 gives (200 + 40) / 2 = 120.
                    int l = (max + min) / 2;
                    pixels[i] = tones[l, 0];
                    pixels[i + 1] = tones[l, 1];
                    pixels[i + 2] = tones[l, 2];
                }
            }

            // Runs last, so the threshold and dither act on colors that have already been adjusted
            // and toned.
            if (adjustment.Monochrome != MonochromeTypes.None)
            {
                monochrome(pixels, stride, width, height, adjustment.Monochrome, adjustment.ThresholdValue);
            }
        }

        /// <summary>
        /// HSL to RGB: chroma c, the sextant h picks which of r, g and b get c and x, and m adds
        /// lightness − c/2 to each. Example with hue 30, saturation 1, lightness 0.5: c = 1, x =
        /// 0.5, case 0, m = 0, giving (255, 128, 0).
        /// </summary>
        private static System.Drawing.Color fromHsl(double hue, double saturation, double lightness)
        {
            double c = (1.0 - Math.Abs(2.0 * lightness - 1.0)) * saturation;
            double h = hue / 60.0;
            double x = c * (1.0 - Math.Abs(h % 2.0 - 1.0));
            double r = 0, g = 0, b = 0;
            // Sextant 5 falls to the default branch.
            switch ((int)h % 6)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            double m = lightness - c / 2.0;
            return System.Drawing.Color.FromArgb(
                (int)Math.Round((r + m) * 255.0), (int)Math.Round((g + m) * 255.0), (int)Math.Round((b + m) * 255.0));
        }

        // 誤差拡散の係数 (右、下の画素への dx, dy, 重み)。
        private static readonly int[,] floydSteinberg = { { 1, 0, 7 }, { -1, 1, 3 }, { 0, 1, 5 }, { 1, 1, 1 } };
        /// <summary>
        /// Twelve neighbours spread over the current row and the two rows below; the weights sum to
        /// 48, and monochrome computes that sum as divisor.
        /// </summary>
        private static readonly int[,] jarvisJudiceNinke =
        {
            { 1, 0, 7 }, { 2, 0, 5 },
            { -2, 1, 3 }, { -1, 1, 5 }, { 0, 1, 7 }, { 1, 1, 5 }, { 2, 1, 3 },
            { -2, 2, 1 }, { -1, 2, 3 }, { 0, 2, 5 }, { 1, 2, 3 }, { 2, 2, 1 },
        };

        // 白黒化: しきい値法、組織的ディザ (4×4、8×8 の Bayer 行列)、誤差拡散 (Floyd-Steinberg、Jarvis-Judice-Ninke)。
        private static void monochrome(byte[] pixels, int stride, int width, int height, MonochromeTypes type, int threshold)
        {
            // Luma with weights 0.299 R, 0.587 G and 0.114 B, the bytes being in B, G, R order;
            // kept as double so diffused errors add up without rounding.
            double[] gray = new double[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int i = y * stride + x * 4;
                    gray[y * width + x] = 0.114 * pixels[i] + 0.587 * pixels[i + 1] + 0.299 * pixels[i + 2];
                }
            }

            // Only the two error-diffusion types get a kernel, so no error spreads for the other
            // types.
            int[,] kernel = type == MonochromeTypes.ErrorDiffusion1 ? floydSteinberg
                : type == MonochromeTypes.ErrorDiffusion2 ? jarvisJudiceNinke : null;
            // 2 bits selects the 4×4 Bayer matrix for Dither1 and 3 bits the 8×8 one; bits matters
            // only for the dither types.
            int bits = type == MonochromeTypes.Dither1 ? 2 : 3;
            int divisor = 0;
            // The divisor is 16 for Floyd–Steinberg, 48 for Jarvis–Judice–Ninke, and 0 when there
            // is no kernel.
            for (int k = 0; kernel != null && k < kernel.GetLength(0); k++)
            {
                divisor += kernel[k, 2];
            }

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    double v = gray[y * width + x];
                    bool white;
                    if (type == MonochromeTypes.Dither1 || type == MonochromeTypes.Dither2)
                    {
                        // しきい値の既定 (127) からのずれだけ、行列のしきい値をずらす。
                        int n = 1 << bits;
                        // Each matrix value sits in the centre of its n² bin: in the 4×4 matrix, 0
                        // gives 0.5 × 255 / 16 ≈ 7.97 and 15 gives ≈ 247.0.
                        double level = (bayer(x, y, bits) + 0.5) * 255.0 / (n * n);
                        // Raising threshold by 20 above the default lowers the compared value by
                        // 20, which has the same effect as raising every level.
                        white = v + ImageAdjustment.DefaultThreshold - threshold > level;
                    }
                    else
                    {
                        // The comparison is strict, so a gray exactly equal to threshold becomes
                        // black.
                        white = v > threshold;
                    }

                    if (kernel != null)
                    {
                        // Example: v = 100 output as black leaves an error of +100, and
                        // Floyd–Steinberg gives the right neighbour 100 × 7 / 16 = 43.75.
                        double error = v - (white ? 255.0 : 0.0);
                        for (int k = 0; k < kernel.GetLength(0); k++)
                        {
                            int nx = x + kernel[k, 0];
                            int ny = y + kernel[k, 1];
                            // Offsets never point upward, so only x and the bottom edge are
                            // checked; same-row targets lie to the right and are read later in
                            // this scan.
                            if (nx >= 0 && nx < width && ny < height)
                            {
                                gray[ny * width + nx] += error * kernel[k, 2] / divisor;
                            }
                        }
                    }

                    int i = y * stride + x * 4;
                    // Only B, G and R are set, so the alpha from earlier steps survives.
                    pixels[i] = pixels[i + 1] = pixels[i + 2] = (byte)(white ? 255 : 0);
                }
            }
        }

        // Bayer 行列の値 (0 ～ 4^bits - 1)。
        private static int bayer(int x, int y, int bits)
        {
            // Each bit level, from least significant up, adds two bits (x^y, y), so the low bits
            // of the coordinates end up as the high bits of the value. Example with x = 1, y = 0,
            // bits 2: the first pass gives 2 and the second gives 8.
            int value = 0;
            for (int i = 0; i < bits; i++)
            {
                int xb = (x >> i) & 1;
                int yb = (y >> i) & 1;
                value = (value << 2) | ((xb ^ yb) << 1) | yb;
            }
            return value;
        }

        #endregion

        #region 画像の描画

        /// <summary>
        /// 画像の表示範囲を、表示方法 (SizeMode) に従って矩形に描き、属性のペンで枠を描きます。
        /// </summary>
        public override void DrawImage(RectD rect, ImageSource source, ImageAttributes attributes)
        {
            Graphics g = CurrentGraphics;
            RectangleF r = ToRect(_unit, rect);
            Image image = loadImage(source);
            // A null image skips the drawing, but the frame below is still stroked.
            if (image != null)
            {
                using (image)
                using (System.Drawing.Imaging.ImageAttributes imageAttributes = opacityAttributes())
                {
                    RectangleF view = new RectangleF(source.ViewX, source.ViewY, source.ViewWidth, source.ViewHeight);
                    RectangleF dest = r;
                    // Normal と StretchImage は矩形いっぱいに描く (部品の矩形が画像の大きさを持つ)。
                    switch (source.SizeMode)
                    {
                        // Zoom example: rect 200×100 with view 50×50 gives scale min(4, 2) = 2,
                        // dest 100×100, shifted 50 to the right and 0 down.
                        case ImageSourceSizeMode.Zoom:
                            // 縦横比を保って矩形に収め、中央に置く。
                            float scale = Math.Min(r.Width / view.Width, r.Height / view.Height);
                            dest.Width = view.Width * scale;
                            dest.Height = view.Height * scale;
                            dest.X += (r.Width - dest.Width) / 2;
                            dest.Y += (r.Height - dest.Height) / 2;
                            break;
                    }

                    // The returned state is restored at the end, which undoes the clip, the pixel
                    // offset mode and the transforms set here.
                    GraphicsState state = beginDeviceSpace(g);
                    // Clipping to r keeps a view that is larger than the rectangle inside it.
                    g.SetClip(r, CombineMode.Intersect);
                    g.PixelOffsetMode = (PixelOffsetMode)ImagePixelOffsetMode;
                    // 画像の 1 ピクセルをワールド座標の 1 にして描く (libgdiplus は点で指定する描画先を扱わない)。
                    g.TranslateTransform(dest.X, dest.Y);
                    // One view pixel becomes dest/view world units; a view 50 wide drawn into a
                    // dest 100 wide scales by 2.
                    g.ScaleTransform(dest.Width / view.Width, dest.Height / view.Height);
                    // The destination is ViewWidth × ViewHeight in the scaled space and the source
                    // is the view in image pixels, so the view lands exactly on dest.
                    g.DrawImage(image, new System.Drawing.Rectangle(0, 0, source.ViewWidth, source.ViewHeight),
                        view.X, view.Y, view.Width, view.Height, GraphicsUnit.Pixel, imageAttributes);
                    g.Restore(state);
                }
            }

            // The frame is drawn after the image state has been restored, so the clip and
            // transforms do not affect it.
            if (attributes != null)
            {
                DrawRectangle(null, attributes.Stroke, rect);
            }
        }

        #endregion
    }
}
