/*
 * Measures and draws text through GDI+, draws QR codes as filled cells, builds filtered copies of
 * images and draws type-aligned text one character at a time with optional shadows. BeginDraw
 * hands the drawing object to the shared core drawing instance and passes the resulting Graphics
 * to the base class, and EndDraw releases both, so the base helpers used here work between those
 * two calls. Each QR entry point rebuilds its parameters from the same QR info and string, then
 * generates a fresh module matrix, so drawing and sizing agree. Image filtering edits raw 32-bit
 * pixel bytes, using HSL helpers for the monotone tint, and returns the result by writing it to a
 * temporary file and reading it back as an ImageSource. Type-aligned drawing computes one shadow
 * bounding box over all characters, then draws each character's shadow and glyph in turn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Pstyle.Common;
using ConfigSettings = EvvoDex.Core.Common.ConfigSettings;
using FontStyle = System.Drawing.FontStyle;
using MathLib = EvvoDex.Pstyle.Common.MathLib;
using TypeAlignCharacterDirection = EvvoDex.Pstyle.Common.TypeAlignCharacterDirection;

namespace EvvoDex.Pstyle.Drawing.Fx20
{
    /// <summary>
    /// Pスタイル独自機能の作図を提供します。
    /// </summary>
    public class PstyleDrawing : EvvoDex.Core.Drawing.Fx20.Drawing
    {
        // member variables.
        private EvvoDex.Core.Common.Drawing _drawing;

        /// <summary>
        /// <see cref="PstyleDrawing"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public PstyleDrawing()
        {
            // The shared core drawing instance; BeginDraw and EndDraw delegate to it before
            // touching the base class graphics state.
            _drawing = EvvoDex.Core.Common.Drawing.Instance;
        }

        #region utility methods.

        /// <summary>
        /// テキストのサイズを取得します。
        /// </summary>
        /// <param name="text">テキスト。</param>
        /// <param name="unit">寸法の単位を表す <see cref="EvvoDex.Core.Common.UnitType"/> 値。</param>
        /// <param name="font">テキストのフォント情報。</param>
        /// <param name="direction">テキストの表示方向。</param>
        /// <returns>テキストのサイズ。</returns>
        public override SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction)
        {
            // Stays empty (zero size) when the font family can't be found or doesn't support the
            // requested style, so callers get no measurement rather than an exception.
            SizeD result = SizeD.Empty;

            // The lookup is cast with "as", so anything that is not a FontFamily becomes null and
            // measurement is skipped.
            FontFamily fontFamily = this.GetFontFamily(font.Name) as FontFamily;
            FontStyle fontStyle = base.ToFontStyle(font.Style);

            if (fontFamily != null && fontFamily.IsStyleAvailable(fontStyle))
            {
                // The font is always built in points; the requested unit is applied through
                // PageUnit below, so MeasureString converts the point-sized text into that unit.
                Font drawFont = new Font(fontFamily, Convert.ToSingle(font.GetFontSize(UnitType.Point)), fontStyle);

                // A clone of the typographic format is changed and disposed here, so the direction
                // flag set below affects only this measurement.
                StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

                // Only VerticalRightToLeftSingleByte turns on the vertical flag; every other
                // direction, including plain Vertical, is measured as horizontal text.
                if (direction == TextDirection.VerticalRightToLeftSingleByte)
                {
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                else
                {
                    stringFormat.FormatFlags &= ~(StringFormatFlags.DirectionVertical);
                }

                // A 1×1 bitmap only supplies a Graphics for measuring; nothing is drawn onto it.
                Bitmap image = new Bitmap(1, 1);
                Graphics g = Graphics.FromImage(image);
                // Setting PageUnit makes MeasureString return the width and height in the caller's
                // unit rather than in pixels.
                g.PageUnit = base.ToGraphicsUnit(unit);

                SizeF size = g.MeasureString(text, drawFont, PointF.Empty, stringFormat);
                result.Width = size.Width;
                result.Height = size.Height;
                g.Dispose();
                image.Dispose();
                stringFormat.Dispose();
                drawFont.Dispose();
            }

            return result;
        }

        /// <summary>
        /// テキストをフレームサイズに合わせて描画します。
        /// </summary>
        /// <param name="g">テキストを描画するための <see cref="System.Drawing.Graphics"/>。</param>
        /// <param name="unit">寸法の単位を表す <see cref="EvvoDex.Core.Common.UnitType"/> 値。</param>
        /// <param name="rect">テキストを描画する長方形。</param>
        /// <param name="text">テキスト。</param>
        /// <param name="frame">テキストのフレーム情報。</param>
        /// <param name="font">テキストのフォント情報。</param>
        /// <param name="shadow">テキストの影情報。</param>
        public void DrawText(Graphics g, UnitType unit, RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow)
        {
            // Fails before any font lookup or state change when no Graphics is given.
            if (g == null)
            {
                throw new InvalidOperationException();
            }

            FontFamily fontFamily = this.GetFontFamily(font.Name) as FontFamily;
            FontStyle fontStyle = base.ToFontStyle(font.Style);

            // A missing font family or unsupported style draws nothing and returns quietly,
            // leaving the Graphics untouched.
            if (fontFamily == null) return;
            if (!fontFamily.IsStyleAvailable(fontStyle)) return;

            // Converts the layout rectangle into GDI+ coordinates for the given unit; the RectD
            // copy is kept too because the line drawing helpers take both.
            RectangleF drawRect = base.ToRect(unit, rect);

            // 描画(押されて)フォントは、ピクセル単位で固定にしておく。
            Font drawFont = new Font(fontFamily, Convert.ToSingle(font.GetFontSize(UnitType.Pixel)), fontStyle);

            // 行間、文字間は表示単位とは関係ないので、元の単位系で取得。
            float charSpacing = Convert.ToSingle(frame.GetCharacterSpacing(this.OutputUnit));
            // Both spacings come from OutputUnit, while the font is sized in pixels above, so the
            // two unit systems stay separate.
            float lineSpacing = Convert.ToSingle(frame.GetLineSpacing(this.OutputUnit));

            // Stretch factors are relative to the default stretch: a StretchX twice the default
            // gives 2, the default itself gives 1.
            float fontStretchX = Convert.ToSingle(font.StretchX / ConfigSettings.TextFont.DefaultStretch);
            float fontStretchY = Convert.ToSingle(font.StretchY / ConfigSettings.TextFont.DefaultStretch);

            // Spacing is divided by the stretch because ScaleTransform later multiplies everything
            // by it; e.g. a character spacing of 4 with stretch 2 becomes 2 and is scaled back to
            // 4 on the page.
            charSpacing /= fontStretchX;
            lineSpacing /= fontStretchY;

            var direction = frame.Direction;
            StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone();

            // In right-to-left vertical mode, character and line spacing swap roles, so the
            // already stretch-compensated values are exchanged.
            if (direction == TextDirection.VerticalRightToLeftSingleByte)
            {
                stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                var tmp = charSpacing;
                charSpacing = lineSpacing;
                lineSpacing = tmp;
            }
            else
            {
                stringFormat.FormatFlags &= ~(StringFormatFlags.DirectionVertical);
            }

            // 行末の半角スペースが無視されないように。
            stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

            // Saves the graphics state so the translate and scale below are undone by the Restore
            // at the end and the caller's transform is left unchanged.
            System.Drawing.Drawing2D.GraphicsState state = g.Save();

            // Moves the origin to the corner where lines start: top-right for both vertical
            // directions, top-left otherwise. Both rectangles are shifted by the same amount so
            // they stay aligned with the new origin. E.g. a rect at left 10, top 20, width 100:
            // horizontal translates by (10,20) and the rect becomes (0,0); vertical translates by
            // (110,20) and the rect's left becomes -100.
            switch (direction)
            {
                case TextDirection.Vertical:
                case TextDirection.VerticalRightToLeftSingleByte:
                    // Prepend applies the translation in the current local space, before any
                    // transform the caller already set.
                    g.TranslateTransform(drawRect.Right, drawRect.Top, MatrixOrder.Prepend);
                    drawRect.Offset(-drawRect.Right, -drawRect.Top);
                    rect.Offset(-rect.Right, -rect.Top);
                    break;
                default:
                    g.TranslateTransform(drawRect.Left, drawRect.Top, MatrixOrder.Prepend);
                    drawRect.Offset(-drawRect.Left, -drawRect.Top);
                    rect.Offset(-rect.Left, -rect.Top);
                    break;
            }

            // Scaling after the translation stretches the text about the anchor corner instead of
            // the page origin.
            g.ScaleTransform(fontStretchX, fontStretchY);

            // Lays out the lines once; the same collection feeds both the shadow pass and the text
            // pass, so the shadow follows the exact glyph positions.
            LineCollection lines = base.createLineText(g, text, drawRect, drawFont, stringFormat, frame, fontStretchX, fontStretchY, charSpacing, lineSpacing);

            // The shadow is drawn first so the text pass paints over it.
            if (shadow != null && shadow.Type != TextShadowType.None)
            {
                base.drawLineTextShadow(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
            }

            base.drawLineText(g, rect, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);


            // Restores the transform saved above before the format and font are disposed.
            g.Restore(state);


            stringFormat.Dispose();
            drawFont.Dispose();
        }

        /// <summary>
        /// QRコードを描画します。
        /// </summary>
        /// <param name="dra">描画オブジェクト。</param>
        /// <param name="rect">描画矩形。</param>
        /// <param name="qrInfo">QRコード情報。</param>
        /// <param name="str">文字列。</param>
        public void DrawQr(EvvoDex.Core.Common.Drawing dra, RectD rect, EvvoDex.Pstyle.Common.QrCodeInfo qrInfo, string str)
        {
            //
            //  QRコードの図面用データ生成。
            //

            // パラメータ生成。
            QR_PARAM QRparam = this.MakeQrParam(qrInfo, str);

            // モジュールのサイズ。
            double cSize = qrInfo.CellSize;

            // QRコード生成クラス。
            QrCode QRCode = new QrCode();

            // QRコードのマトリクス生成。
            bool ret = QRCode.CreateQrCodeMatrix(ref QRparam);
            // If the matrix can't be generated, nothing is drawn, not even the background.
            if (ret == false)
            {
                return;
            }

            // 生成したマトリクス取得。
            byte[,] Matrix = QRparam.pModuleMatrix;

            // マトリクスの1辺。

            // クワイエットゾーンのサイズ。
            double cQuietSize = cSize * qrInfo.QuietZone / 2;

            // QRコードの矩形。
            int QRsize = QRparam.nModuleLen;

            // QuietZone counts modules for both sides together, so half is added on each side;
            // e.g. CellSize 2 and QuietZone 8 give cQuietSize 8, and the first module starts 8
            // units inside rect.
            double x = rect.Left + cQuietSize;
            double y = rect.Top + cQuietSize;

            // 背景の描画。
            if (qrInfo.BackColor != System.Drawing.Color.Transparent)
            {
                // The background covers the modules plus the quiet zone on both sides, starting at
                // the rect corner itself; e.g. 21 modules, cell 2, cQuietSize 8 gives 42 + 16 =
                // 58. Only the RGB of BackColor is used, so its alpha is dropped. The background
                // is skipped only when BackColor equals Color.Transparent.
                double n = QRsize * cSize + (cQuietSize * 2);
                var psize = new SizeD(n, n);
                var color = EvvoDex.Core.Common.Color.FromArgb(qrInfo.BackColor.R, qrInfo.BackColor.G, qrInfo.BackColor.B);
                var br = new EvvoDex.Core.Common.SolidBrush(color);
                var pen = new EvvoDex.Core.Common.Pen(color);
                dra.DrawRectangle(br, pen, new RectD(rect.X, rect.Y, psize.Width, psize.Height));
            }

            // QRの配置は（y->x）行からスキャンしている。
            for (int j = 0; j < QRsize; j++)
            {
                // Matrix is indexed [column, row] here: i gives the x offset and j the y offset.
                // Any non-zero byte is a dark module.
                for (int i = 0; i < QRsize; i++)
                {
                    // 黒の時。
                    if (Matrix[i, j] != 0x00)
                    {
                        // セルのxy座標。
                        var cx = x + cSize * i;
                        // E.g. module (3,5) with cell 2 and x = rect.Left + 8 gives cx = rect.Left
                        // + 14 and cy = rect.Top + 18.
                        var cy = y + cSize * j;

                        // セルの矩形。
                        var rc = new RectD(cx, cy, cSize, cSize);

                        // A brush and pen are created for each dark module from the ForeColor RGB
                        // (alpha dropped); the pen outlines the cell in the same color, and each
                        // module is drawn as its own rectangle.
                        var color = EvvoDex.Core.Common.Color.FromArgb(qrInfo.ForeColor.R, qrInfo.ForeColor.G, qrInfo.ForeColor.B);
                        var br = new EvvoDex.Core.Common.SolidBrush(color);
                        var pen = new EvvoDex.Core.Common.Pen(color);

                        dra.DrawRectangle(br, pen, rc);
                    }
                }
            }
        }

        /// <summary>
        /// QRコードのサイズを取得します。
        /// </summary>
        /// <param name="qrInfo">QRコード情報。</param>
        /// <param name="str">文字列。</param>
        /// <param name="bContainQuietZone">クワイエットゾーンを含有するか否かを表す値。</param>
        /// <returns>結果。</returns>
        public SizeD GetQrSize(EvvoDex.Pstyle.Common.QrCodeInfo qrInfo, string str, bool bContainQuietZone)
        {
            // Returned as empty when matrix generation fails.
            var size = SizeD.Empty;

            // パラメータ作成。
            var qrPar = this.MakeQrParam(qrInfo, str);

            // QRコード生成クラス。
            QrCode QRCode = new QrCode();

            // QRコードのマトリクス生成。
            bool ret = QRCode.CreateQrCodeMatrix(ref qrPar);
            if (ret == true)
            {
                // QRコードのサイズ取得。
                double n = (qrPar.nModuleLen) * qrInfo.CellSize;
                // The side length is modules times cell size; e.g. 21 modules at cell 2 gives 42.
                size = new SizeD(n, n);

                if (bContainQuietZone == true)
                {
                    // Adds the whole quiet zone once, which matches the half-per-side offset in
                    // DrawQr; e.g. 42 + 2 × 8 = 58, the same side length as DrawQr's background.
                    double r = qrInfo.CellSize * qrInfo.QuietZone;
                    size = size + new SizeD(r, r);
                }
            }

            return size;
        }

        /// <summary>
        /// QRコードのモジュールレングスを取得します。
        /// </summary>
        /// <param name="qrInfo">QRコード情報。</param>
        /// <param name="str">文字列。</param>
        /// <returns>結果。</returns>
        public int GetQrModuleLength(EvvoDex.Pstyle.Common.QrCodeInfo qrInfo, string str)
        {
            // Stays 0 when matrix generation fails, so 0 signals failure to callers.
            int n = 0;

            // パラメータ作成。
            var qrPar = this.MakeQrParam(qrInfo, str);

            // QRコード生成クラス。
            QrCode QRCode = new QrCode();

            // QRコードのマトリクス生成。
            bool ret = QRCode.CreateQrCodeMatrix(ref qrPar);
            if (ret == true)
            {
                n = qrPar.nModuleLen;
            }

            return n;
        }

        // QRパラメータを生成します。
        private QR_PARAM MakeQrParam(EvvoDex.Pstyle.Common.QrCodeInfo qrInfo, string str)
        {
            // Builds the generator input shared by DrawQr, GetQrSize and GetQrModuleLength, so all
            // three see the same version, model and level.
            QR_PARAM qrParam = new QR_PARAM();

            // 文字列を設定。
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // The generator gets Shift_JIS bytes, not characters, and nSourceLen is the byte
            // count, so a double-byte character counts as two.
            var strarr = enc.GetBytes(str);
            qrParam.pSource = strarr;
            qrParam.nSourceLen = strarr.Length;

            // Model1 maps to 0, MicroQR to 2, and Model2 or any unlisted value maps to 1.
            switch (qrInfo.Model)
            {
                case EvvoDex.Pstyle.Common.QrModel.Model1:
                    qrParam.nModel = 0;
                    break;
                case EvvoDex.Pstyle.Common.QrModel.Model2:
                default:
                    qrParam.nModel = 1;
                    break;
                case EvvoDex.Pstyle.Common.QrModel.MicroQR:
                    qrParam.nModel = 2;
                    break;
            }

            // L maps to 0, Q to 2, H to 3, and M or any unlisted value maps to 1.
            switch (qrInfo.EccLevel)
            {
                case EvvoDex.Pstyle.Common.QrEccLevel.EccL:
                    qrParam.nLevel = 0;
                    break;
                default:
                case EvvoDex.Pstyle.Common.QrEccLevel.EccM:
                    qrParam.nLevel = 1;
                    break;
                case EvvoDex.Pstyle.Common.QrEccLevel.EccQ:
                    qrParam.nLevel = 2;
                    break;
                case EvvoDex.Pstyle.Common.QrEccLevel.EccH:
                    qrParam.nLevel = 3;
                    break;
            }

            // The version is passed through unchanged; its meaning, including any automatic
            // choice, is left to the generator.
            qrParam.nVersion = qrInfo.Version;

            return qrParam;
        }

        #endregion

        #region フィルタ処理

        /// <summary>
        /// 指定されたフィルタ情報から、フィルタ設定後のイメージを取得
        /// </summary>
        /// <param name="source">元となるイメージ情報。</param>
        /// <param name="adjustment">適用する補正情報。</param>
        /// <param name="imageEffect">適用するフィルタ情報。</param>
        /// <param name="isPrinting">印刷/アウトライン時指定。</param>
        /// <returns>フィルタ設定後のイメージ。</returns>
        public ImageSource GetAdjustmentSource(ImageSource source, ImageAdjustment adjustment, ImageEffect imageEffect, bool isPrinting)
        {
            
            // With no transparency, no monotone and printing requested, there is nothing to
            // produce, so null is returned before the image data is decoded.
            if (!imageEffect.Transparent && imageEffect.MonotoneType == MonotoneType.None)
            {
                if (isPrinting)
                {
                    return null;
                }
            }

            System.Drawing.Image image = null;
            // ImageConverter decodes the raw bytes; an unusable source or a result that is not an
            // Image leaves image null and the method returns null.
            ImageConverter cvt = new ImageConverter();
            if (source.CanUse)
            {
                image = cvt.ConvertFrom(source.Data) as System.Drawing.Image;
            }

            if (image == null)
            {
                return null;
            }

            Size size = image.Size;
            // With no filter set and not printing, only a reduced preview is produced. If the
            // image is not larger than the limit in both dimensions, result stays null.
            if (!imageEffect.Transparent
                && imageEffect.MonotoneType == MonotoneType.None
                && !isPrinting)
            {
                // 画像フィルタが設定されていない場合 + アウトライン描画時
                ImageSource result = null;
                // Both sides must exceed 512 for a reduction; e.g. 2000×300 is left as it is.
                int MAXSIZE = 512;
                if (size.Width > MAXSIZE && size.Height > MAXSIZE)
                {
                    // 縦横比から縮小サイズを求める
                    double lr = (double)size.Width / (double)size.Height;
                    // The longer side becomes 512 and the aspect ratio is kept: 2000×1000 gives lr
                    // 2 and 512×256; 1000×2000 gives lr 0.5 and 256×512. A square has lr 1 and
                    // takes the else branch, giving 512×512.
                    if (lr > 1)
                    {
                        size.Width = MAXSIZE;
                        size.Height = (int)(MAXSIZE / lr);
                    }
                    else
                    {
                        size.Height = MAXSIZE;
                        size.Width = (int)(MAXSIZE * lr);
                    }

                    // 縮小サイズで画像を書き換え
                    Bitmap reImage = new Bitmap(image, size);
                    // The original is released once the reduced copy exists; from here image
                    // refers to the copy.
                    image.Dispose();
                    image = reImage;

                    // テンポラリに書き出し
                    string tempPath = System.IO.Path.GetTempFileName();
                    try
                    {
                        // A save failure disposes the bitmap and returns null; the temporary file
                        // created by GetTempFileName is not removed on that path.
                        image.Save(tempPath);
                    }
                    catch
                    {
                        image.Dispose();
                        return null;
                    }

                    // The temp file is deleted right after the ImageSource is built, so the
                    // returned source must not need the file afterwards.
                    result = new ImageSource(tempPath);
                    File.Delete(tempPath);
                }
                // Disposed on both paths; when no reduction happened, null is returned.
                image.Dispose();

                return result;
            }

            //
            // フィルタ画像の作成
            //

            // 最大長が指定を超える場合は縮小
            if (!isPrinting)
            {
                // The same 512 limit applies to filtered images, but printing keeps the full
                // resolution.
                int MAXSIZE = 512;
                if (size.Width > MAXSIZE && size.Height > MAXSIZE)
                {
                    double lr = (double)size.Width / (double)size.Height;
                    if (lr > 1)
                    {
                        size.Width = MAXSIZE;
                        size.Height = (int)(MAXSIZE / lr);
                    }
                    else
                    {
                        size.Height = MAXSIZE;
                        size.Width = (int)(MAXSIZE * lr);
                    }
                }
            }

            // Transparentを可能にするためBgraで読み込む
            Bitmap filtImage = new Bitmap(image, size);
            // Any failure while editing pixels disposes both bitmaps and returns null.
            try
            {
                // 対象画像を操作する
                System.Drawing.Imaging.BitmapData bitmapData = filtImage.LockBits(new Rectangle(0, 0, size.Width, size.Height),
                    ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // The bits are locked as 32bppArgb, so each pixel is 4 bytes in blue, green, red,
                // alpha order. The loops below step by 4 over the whole buffer.
                IntPtr ptr = bitmapData.Scan0;
                int stride = bitmapData.Stride;
                // The full locked buffer, including any row padding, is copied into a managed
                // array, edited there and copied back before unlocking.
                int length = stride * size.Height;
                byte[] imageData = new byte[length];
                Marshal.Copy(ptr, imageData, 0, length);

                //
                // 透過
                //
                if (imageEffect.Transparent)
                {
                    // The percentage sets the alpha of matching pixels: ratio 0 gives 255
                    // (opaque), 100 gives 0, and 30 gives 255 × 70 / 100 = 178.5, truncated to
                    // 178.
                    byte alpha = (byte)(255.0 * (100 - imageEffect.TransparentRatio) / 100.0);
                    byte baseR = imageEffect.TransparentColor.R;
                    byte baseG = imageEffect.TransparentColor.G;
                    byte baseB = imageEffect.TransparentColor.B;

                    for (int i = 0; i < imageData.Length; i += 4)
                    {
                        // Only pixels whose B, G and R exactly equal the transparent color are
                        // changed; near colors keep their alpha.
                        if (imageData[i + 0] == baseB && imageData[i + 1] == baseG && imageData[i + 2] == baseR)
                        {
                            imageData[i + 3] = alpha;
                        }
                    }
                }

                // Monotone runs after transparency and rewrites only B, G and R, so alpha set
                // above is kept.
                if (imageEffect.MonotoneType != MonotoneType.None)
                {
                    // Starts as black, which also applies to any monotone type not listed below.
                    System.Drawing.Color cPar = System.Drawing.Color.FromArgb(255, 0x00, 0x00, 0x00);
                    switch (imageEffect.MonotoneType)
                    {
                        case MonotoneType.WhiteBlack:    // 黒固定。
                            {
                                cPar = System.Drawing.Color.FromArgb(255, 0x00, 0x00, 0x00);
                            }
                            break;
                        case MonotoneType.Sepia:    // セピア固定。
                            {
                                // Sepia uses a fixed tint, independent of the effect's color
                                // settings.
                                cPar = System.Drawing.Color.FromArgb(255, 0xc0, 0x80, 0x40);
                            }
                            break;
                        case MonotoneType.Color:    // 指定色。
                            {
                                // The alpha of MonotoneColor is copied, but only its R, G and B
                                // reach the HSL conversion.
                                cPar = System.Drawing.Color.FromArgb(
                                    imageEffect.MonotoneColor.A,
                                    imageEffect.MonotoneColor.R,
                                    imageEffect.MonotoneColor.G,
                                    imageEffect.MonotoneColor.B);
                            }
                            break;
                    }

                    // 画像色をモノトーン色の輝度だけにする。
                    int mh = 0;
                    int ms = 0;
                    int ml = 0;
                    // Only the tint's hue and saturation are used; its lightness is replaced per
                    // pixel below.
                    Rgb2Hsl(cPar.R, cPar.G, cPar.B, ref mh, ref ms, ref ml);

                    // 色情報の作成。
                    byte[,] mRgbArr = new byte[256, 3];
                    // Builds a 256-entry table, one RGB per lightness at the tint's hue and
                    // saturation. Entries are stored B, G, R to match the pixel byte order.
                    for (int lightness = 0; lightness < 256; lightness++)
                    {
                        int nr = 0;
                        int ng = 0;
                        int nb = 0;
                        Hsl2Rgb(mh, ms, lightness, ref nr, ref ng, ref nb);
                        mRgbArr[lightness, 0] = (byte)nb;
                        mRgbArr[lightness, 1] = (byte)ng;
                        mRgbArr[lightness, 2] = (byte)nr;
                    }

                    for (int i = 0; i < imageData.Length; i += 4)
                    {
                        var cb = imageData[i + 0];
                        var cg = imageData[i + 1];
                        var cr = imageData[i + 2];

                        // Pixel lightness is the midpoint of the largest and smallest channel, in
                        // the same 0–255 scale as the table index.
                        int cmax;
                        if (cb >= cg && cb >= cr)
                            cmax = cb;
                        else if (cg >= cr)
                            cmax = cg;
                        else
                            cmax = cr;

                        int cmin;
                        if (cb < cg && cb < cr)
                            cmin = cb;
                        else if (cg < cr)
                            cmin = cg;
                        else
                            cmin = cr;

                        // Integer division keeps the index in 0–255; e.g. B 200, G 100, R 50 gives
                        // (200 + 50) / 2 = 125, so the pixel takes table entry 125.
                        byte cm = (byte)((cmax + cmin) / 2);
                        imageData[i + 0] = mRgbArr[cm, 0];
                        imageData[i + 1] = mRgbArr[cm, 1];
                        imageData[i + 2] = mRgbArr[cm, 2];
                    }
                }

                // The edited bytes must be written back before UnlockBits, or the bitmap keeps its
                // original pixels.
                Marshal.Copy(imageData, 0, ptr, length);
                filtImage.UnlockBits(bitmapData);

                // The decoded source is released; image now refers to the filtered bitmap, which
                // the later save uses and disposes.
                image.Dispose();
                image = filtImage;
            }
            catch
            {
                // Both bitmaps are released on failure, since either may still be live depending
                // on where the exception occurred.
                filtImage.Dispose();
                image.Dispose();
                return null;
            }

            // テンポラリに書き出し
            string path = System.IO.Path.GetTempFileName();
            try
            {
                // Same temp-file round trip as the preview path: a save failure returns null, and
                // otherwise the file is read into an ImageSource and then deleted.
                image.Save(path);
            }
            catch
            {
                image.Dispose();
                return null;
            }
            ImageSource imageSource = new ImageSource(path);
            File.Delete(path);

            image.Dispose();

            return imageSource;
        }

        /// <summary>
        /// RGB -> HSL 変換。
        /// </summary>
        /// <param name="nR">赤要素。</param>
        /// <param name="nG">緑要素。</param>
        /// <param name="nB">青要素。</param>
        /// <param name="nH">色相要素。</param>
        /// <param name="nS">彩度要素。</param>
        /// <param name="nL">輝度要素。</param>
        private void Rgb2Hsl(int nR, int nG, int nB, ref int nH, ref int nS, ref int nL)
        {
            // RGB。
            double dR = 0.0;
            double dG = 0.0;
            double dB = 0.0;
            // Inputs are clamped to 0–255 and scaled to 0–1. Hue comes back as an integer near
            // 0–359, and saturation and lightness come back in 0–255.
            this.conv255To1(nR, ref dR);
            this.conv255To1(nG, ref dG);
            this.conv255To1(nB, ref dB);

            // HSL。
            double dH = 0.0;
            double dS = 0.0;
            double dL = 0.0;

            // The conversion works on 0–1 channels, with hue in radians.
            this.rgb2hsl(dR, dG, dB, ref dH, ref dS, ref dL);

            // 単位変換。
            this.conv2PaiTo360(dH, ref nH);
            // Saturation and lightness are rounded to the nearest step of 255.
            this.conv1To255(dS, ref nS);
            this.conv1To255(dL, ref nL);
        }

        /// <summary>
        /// RGB -> HSL 変換。
        /// </summary>
        /// <param name="R">RGBの赤要素。</param>
        /// <param name="G">RGBの緑要素。</param>
        /// <param name="B">RGBの青要素。</param>
        /// <param name="H">HSLの色相要素。</param>
        /// <param name="S">HSLの彩度要素。</param>
        /// <param name="L">HSLの輝度要素。</param>
        private void rgb2hsl(double R, double G, double B, ref double H, ref double S, ref double L)
        {
            // RGBのうち最大値を求める。
            double cMax = 0;
            // On ties, the earlier channel in R, G, B order wins; the value is the same either
            // way.
            if (R >= G && R >= B)
            {
                cMax = R;
            }
            else if (G >= B)
            {
                cMax = G;
            }
            else
            {
                cMax = B;
            }

            // RGBのうち最小値を求める。
            double cMin = 0;
            // The strict comparisons mean a tied minimum falls through to G or B, with the same
            // value.
            if (R < G && R < B)
            {
                cMin = R;
            }
            else if (G < B)
            {
                cMin = G;
            }
            else
            {
                cMin = B;
            }

            // 輝度計算。
            double cL = (cMax + cMin) / 2;

            // Saturation: 0 for greys, otherwise range over sum below mid lightness and range over
            // (2 - sum) above it; e.g. R 1, G 0.5, B 0 gives L 0.5 and S 1.
            double fM2;
            if (cMax == cMin)
            {
                fM2 = 0;
            }
            else
            {
                // M2計算。
                if (cL <= 0.5)
                    fM2 = (cMax - cMin) / (cMax + cMin);
                else
                    fM2 = (cMax - cMin) / (2 - (cMax + cMin));
            }

            // M1計算。
            double cTemp = (cMax - cMin);
            double fCMR;
            double fCMG;
            double fCMB;
            if (cTemp == 0)
            {
                fCMR = 0;
                fCMG = 0;
                fCMB = 0;
            }
            else
            {
                // Each channel's distance from the maximum, as a fraction of the range; these pick
                // the position inside the hue sector.
                fCMR = (cMax - R) / cTemp;
                fCMG = (cMax - G) / cTemp;
                fCMB = (cMax - B) / cTemp;
            }

            // 色相値計算。
            double cH = 0.0;
            const double cPai = Math.PI;
            // The sector depends on which channel is largest, each sector being π/3 wide around 0,
            // 2π/3 or 4π/3. Pure red gives 0, yellow (1,1,0) gives π/3, pure green 2π/3, pure blue
            // 4π/3. For greys all fractions are 0 and the hue is 0.
            if (R == cMax)
            {
                cH = (1.0 / 3.0) * cPai * (fCMB - fCMG);
            }
            else if (G == cMax)
            {
                cH = (1.0 / 3.0) * cPai * (2 + fCMR - fCMB);
            }
            else if (B == cMax)
            {
                cH = (1.0 / 3.0) * cPai * (4 + fCMG - fCMR);
            }

            // Wraps negative hues into 0–2π; e.g. magenta (1,0,1) gives -π/3, which becomes 5π/3.
            if (cH < 0)
            {
                cH += 2 * cPai;
            }

            // 結果作成。
            H = cH;
            S = fM2;
            L = cL;
        }

        /// <summary>
        /// HSL -> RGB 変換。
        /// </summary>
        /// <param name="nH">色相要素。</param>
        /// <param name="nS">彩度要素。</param>
        /// <param name="nL">輝度要素。</param>
        /// <param name="nR">赤要素。</param>
        /// <param name="nG">緑要素。</param>
        /// <param name="nB">青要素。</param>
        private void Hsl2Rgb(int nH, int nS, int nL, ref int nR, ref int nG, ref int nB)
        {
            // RGB。
            double dR = 0.0;
            double dG = 0.0;
            double dB = 0.0;

            // HSL。
            double dH = 0.0;
            double dS = 0.0;
            double dL = 0.0;

            // 単位変換。
            this.conv360To2Pai(nH, ref dH);
            this.conv255To1(nS, ref dS);
            this.conv255To1(nL, ref dL);

            this.hsl2rgb(dH, dS, dL, ref dR, ref dG, ref dB);

            // 単位変換。
            this.conv1To255(dR, ref nR);
            this.conv1To255(dG, ref nG);
            this.conv1To255(dB, ref nB);
        }

        /// <summary>
        /// HSL -> RGB 変換。
        /// </summary>
        /// <param name="H">HSLの色相要素。</param>
        /// <param name="S">HSLの彩度要素。</param>
        /// <param name="L">HSLの輝度要素。</param>
        /// <param name="R">RGBの赤要素。</param>
        /// <param name="G">RGBの緑要素。</param>
        /// <param name="B">RGBの青要素。</param>
        private void hsl2rgb(double H, double S, double L, ref double R, ref double G, ref double B)
        {
            double M1;
            double M2;

            // M1とM2の計算
            if (L <= 0.5)
            {
                // M2 is the upper bound of the channel values for this lightness and saturation;
                // M1 below is its mirror about L.
                M2 = L * (1 + S);
            }
            else
            {
                M2 = L + S - L * S;
            }

            // For L 0.5 and S 1, M2 is 1 and M1 is 0, which gives fully saturated colors.
            M1 = 2 * L - M2;

            double fTempR;
            double fTempG;
            double fTempB;

            // With zero saturation every channel equals the lightness, so the hue is ignored.
            if (S == 0)
            {
                // R,G,Bは等しくグレーになる
                fTempR = L;
                fTempG = L;
                fTempB = L;
            }
            else
            {
                // Red is sampled 2π/3 ahead of the hue and blue 2π/3 behind. E.g. hue 0 (red) with
                // M1 0 and M2 1: R samples 2π/3 and gets 1, G samples 0 and gets 0, B wraps to
                // 4π/3 and gets 0.
                fTempR = hsl2rgbSub(M1, M2, (H + (2 * Math.PI / 3.0)));
                fTempG = hsl2rgbSub(M1, M2, (H));
                fTempB = hsl2rgbSub(M1, M2, (H - (2 * Math.PI / 3.0)));
            }

            // 結果作成。
            R = fTempR;
            G = fTempG;
            B = fTempB;
        }

        /// <summary>
        /// HSL -> RGB 変換サブ処理。
        /// </summary>
        private double hsl2rgbSub(double M1, double M2, double h)
        {
            // 色相を0～2π間に調整
            if (h < 0)
            {
                // A single wrap is enough because callers pass the hue ±2π/3 with the hue in 0–2π.
                h += 2 * Math.PI;
            }
            else if (h > 2 * Math.PI)
            {
                h -= 2 * Math.PI;
            }

            double fTemp;
            // A piecewise profile: rising from M1 to M2 over [0, π/3), flat at M2 up to π, falling
            // back to M1 by 4π/3, and M1 after that. E.g. h = π/6 gives the midpoint of M1 and M2.
            if (h < ((1 * Math.PI / 3.0)))
            {
                fTemp = M1 + (M2 - M1) * h / ((1 * Math.PI / 3.0));
            }
            else if (h < ((3 * Math.PI / 3.0)))
            {
                fTemp = M2;
            }
            else if (h < ((4 * Math.PI / 3.0)))
            {
                fTemp = M1 + (M2 - M1) * (((4 * Math.PI / 3.0)) - h) / ((1 * Math.PI / 3.0));
            }
            else
            {
                fTemp = M1;
            }

            return fTemp;
        }

        /// <summary>
        /// 色を0～255の値で表した値を0.0～1.0の値で扱える値に変換。
        /// </summary>
        /// <param name="nValue">変換する値。</param>
        /// <param name="dMax">変換した値。</param>
        private void conv255To1(int nValue, ref double dMax)
        {
            // Out-of-range input is clamped before scaling; e.g. 128 becomes about 0.502.
            if (nValue < 0)
            {
                nValue = 0;
            }
            else if (nValue > 255)
            {
                nValue = 255;
            }

            dMax = (double)nValue / (double)255;
        }

        /// <summary>
        /// 色を0.0～1.0の値で表した値を0～255の値で扱える値に変換。
        /// </summary>
        /// <param name="dValue">変換する値。</param>
        /// <param name="nMax">変換した値。</param>
        private void conv1To255(double dValue, ref int nMax)
        {
            if (dValue < 0)
            {
                dValue = 0.0;
            }
            else if (dValue > 1)
            {
                dValue = 1.0;
            }

            // Clamped to 0–1, then rounded half up: 0.5 gives 127.5 + 0.5, truncated to 128.
            nMax = (int)(dValue * 255 + 0.5);
        }

        /// <summary>
        /// 色相を<c>0～359</c>から円周率を元にした値に変換。
        /// </summary>
        /// <param name="nValue">変換する値。</param>
        /// <param name="dRad">変換した値。</param>
        private void conv360To2Pai(int nValue, ref double dRad)
        {
            if (nValue < 0)
            {
                nValue = 0;
            }
            else if (nValue > 359)
            {
                nValue = 359;
            }

            // Stretches 0–359 onto 0–360 degrees before converting to radians, so 359 maps to a
            // full 2π and 180 to about 180.5 degrees.
            dRad = nValue * 360.0 / 359.0;
            dRad = dRad / 180.0 * Math.PI;
        }

        /// <summary>
        /// 色相を円周率を元にした値から<c>0～359</c>に変換。
        /// </summary>
        /// <param name="dRad">変換する値。</param>
        /// <param name="nValue">変換した値。</param>
        private void conv2PaiTo360(double dRad, ref int nValue)
        {
            // Clamped to 0 through Angles.MaximumRadian before conversion.
            if (dRad < 0)
            {
                dRad = 0.0;
            }
            else if (dRad > Angles.MaximumRadian)
            {
                dRad = Angles.MaximumRadian;
            }

            dRad = dRad / Math.PI * 180.0;
            // The factor undoes the 360/359 stretch of conv360To2Pai, then rounds; e.g. 180
            // degrees gives 179.5 + 0.5 = 180, and 360 degrees gives 359.
            nValue = (int)(dRad * 0.9972222222222222 + 0.5);
        }

        #endregion

        #region IDrawing member.

        /// <summary>
        /// 図形の作図を開始します。
        /// </summary>
        /// <param name="drawingObject">図形を描画するオブジェクト。</param>
        /// <param name="unit">寸法の単位を表す <see cref="EvvoDex.Core.Common.UnitType"/> 値。</param>
        /// <param name="matrix">座標系を表す <see cref="EvvoDex.Core.Common.Matrix"/>。</param>
        /// <param name="opacity">不透過度を表す <see cref="Double"/>。</param>
        public override object BeginDraw(object drawingObject, UnitType unit, EvvoDex.Core.Common.Matrix matrix, double opacity)
        {
            // 基本情報の作成。
            drawingObject = _drawing.BeginDraw(drawingObject, unit, matrix, opacity);
            // The object returned by the core instance must be a Graphics, since it is cast
            // directly; the base class keeps it with the unit for later ToPen and ToBrush calls.
            base.SetGraphics((Graphics)drawingObject, unit);

            return drawingObject;
        }

        /// <summary>
        /// 図形の描画処理を終了します。
        /// </summary>
        public override void EndDraw()
        {
            // The core instance is ended before the base class graphics are reset, the reverse of
            // BeginDraw.
            _drawing.EndDraw();
            base.ResetGraphics();
        }

        /// <summary>
        /// タイプアライン描画します
        /// </summary>
        /// <param name="g">描画オブジェクト</param>
        /// <param name="unit">単位指定</param>
        /// <param name="rect">矩形指定</param>
        /// <param name="frame">フレーム情報</param>
        /// <param name="font">フォント情報</param>
        /// <param name="shadow">影情報</param>
        /// <param name="effect">文字効果</param>
        /// <param name="basePoint">基点</param>
        /// <param name="alignData">整列座標</param>
        /// <param name="characterInfos">作図情報</param>
        public void DrawTypeAlign(Graphics g, UnitType unit, RectD rect, TextFrame frame, TextFont font, 
            TextShadow shadow, TextEffect effect, PointD basePoint, PointD[] alignData, CollectionBase<CharacterInfo> characterInfos)
        {
            FontFamily fontFamily = this.GetFontFamily(font.Name) as FontFamily;
            FontStyle fontStyle = base.ToFontStyle(font.Style);


            // Like DrawText, an unavailable font or style draws nothing.
            if (fontFamily == null) return;
            if (!fontFamily.IsStyleAvailable(fontStyle)) return;

            // 描画(押されて)フォントは、ピクセル単位で固定にしておく。
            Font drawFont = new Font(fontFamily, Convert.ToSingle(font.GetFontSize(UnitType.Pixel)), fontStyle);

            // Only VerticalRightToLeftSingleByte sets the vertical flag on the format passed to
            // every glyph path.
            var direction = frame.Direction;
            StringFormat drawFormat = (StringFormat)StringFormat.GenericTypographic.Clone();
            if (direction == TextDirection.VerticalRightToLeftSingleByte)
            {
                drawFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
            }
            else
            {
                drawFormat.FormatFlags &= ~(StringFormatFlags.DirectionVertical);
            }

            // 行末の半角スペースが無視されないように。
            drawFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

            // The rectangle is converted to GDI+ coordinates for the given unit.
            RectangleF drawRect = base.ToRect(unit, rect);

            // 影領域
            RectD shadowRect = RectD.Empty;
            // The shadow area is computed once over all characters, so a gradient shadow fill
            // spans the whole string rather than restarting on each character.
            if (shadow != null && shadow.Type != TextShadowType.None)
            {
                shadowRect = this.GetShadowedBounds(rect, shadow, effect, basePoint, characterInfos);
            }

            // Shadow and glyph are drawn per character in turn, so each character's shadow is
            // painted after the previous character's glyph.
            foreach (CharacterInfo characterInfo in characterInfos)
            {
                if (shadow != null && shadow.Type != TextShadowType.None)
                {
                    this.drawTypeAlignTextShadow(g, unit, rect, shadowRect, frame, font, shadow, effect, basePoint, characterInfo,
                        fontFamily, fontStyle, drawFont, drawFormat);
                }
                
                this.drawTypeAlignText(g, unit, rect, frame, font, shadow, effect, basePoint, characterInfo, fontFamily, fontStyle, drawFont, drawFormat);
            }

            drawFormat.Dispose();
            drawFont.Dispose();
        }

        // 指定キャラクター情報が表す文字を描画します。
        private void drawTypeAlignText(Graphics g, UnitType unit, RectD rect, 
            TextFrame frame, TextFont font, 
            TextShadow shadow, TextEffect effect, PointD basePoint, CharacterInfo characterInfo,
            FontFamily fontFamily, FontStyle fontStyle, Font drawFont, StringFormat stringFormat)
        {

            // Drawing happens in the space set up by base.beginDeviceSpace; the returned state is
            // restored once the fill is done.
            System.Drawing.Drawing2D.GraphicsState state = base.beginDeviceSpace(g);

            var charBounds = characterInfo.Bounds;

            var pos = charBounds.TopLeft;
            // The character's own angle is used only for the Ordinary direction; any other
            // direction draws every character upright.
            var angle = (effect.CharDir == TypeAlignCharacterDirection.Ordinary) ? characterInfo.Angle : 0.0;

            if (angle != 0)
            {
                // The pivot is the bottom centre of the character cell; the top-left corner is
                // moved about it so the glyph turns on its baseline.
                PointD rot = new PointD(charBounds.Center.X, charBounds.Bottom);
                pos = MathLib.RotatePointBase(pos, rot, angle);
            }

            charBounds.Location = new PointD(pos.X, pos.Y);

            // Character bounds are relative, so the frame location and base point are added to
            // place the glyph.
            charBounds.Offset(rect.Location);
            charBounds.Offset(basePoint);

            // 境界線描画ペン作成。
            System.Drawing.Pen borderPen = base.ToPen(unit, charBounds, font.Stroke);
            // 描画ブラシ作成
            System.Drawing.Brush drawBrush = null;

            string drawLetter = characterInfo.Letter;
            PointF drawPoint = new PointF(0, 0);
            // For a gradient fill on italic text, the brush area is grown by point size × tan
            // 18.5° on each side; e.g. 12 pt grows it by about 4.0.
            RectD brushRect = rect;
            if (font.Fill.Type == BrushType.Gradient)
            {
                if (((int)font.Style & (int)EvvoDex.Core.Common.FontStyle.Italic) != 0)
                {
                    double length = font.GetFontSize(UnitType.Point) * Math.Tan(Angles.DegreeToRadian(18.5));
                    brushRect.Inflate(length, length);
                }
            }
            // The brush spans the whole frame rect, not the single character, so a gradient flows
            // across the string.
            drawBrush = base.ToBrush(unit, brushRect, font.Fill);

            // The glyph path starts at the placed top-left, with the font sized in OutputUnit.
            drawPoint = new PointF(Convert.ToSingle(charBounds.Left), Convert.ToSingle(charBounds.Top));
            System.Drawing.Drawing2D.GraphicsPath writingPath = new System.Drawing.Drawing2D.GraphicsPath();
            writingPath.AddString(drawLetter, fontFamily, (int)fontStyle, Convert.ToSingle(font.GetFontSize(OutputUnit)), drawPoint, stringFormat);

            if( angle != 0 )
            {
                var matrix = new System.Drawing.Drawing2D.Matrix();
                // RotateAt takes degrees and turns the path about its own start point, which was
                // already moved by the pivot rotation above.
                matrix.RotateAt(Convert.ToSingle(angle), drawPoint);

                writingPath.Transform(matrix);
                matrix.Dispose();
            }

            if (drawBrush != null && writingPath != null)
            {
                g.FillPath(drawBrush, writingPath);
            }

            writingPath.Dispose();

            // 文字の描画状態を戻す。
            g.Restore(state);

            //
            // 枠線の描画。
            //
            if (borderPen != null)
            {
                // A separate device-space pass draws the outline, so the fill's state is not
                // reused.
                state = base.beginDeviceSpace(g);

                System.Drawing.Drawing2D.GraphicsPath writingPathBorder = new System.Drawing.Drawing2D.GraphicsPath();

                // A gradient stroke builds the outline at its absolute position with a pen spread
                // over the frame. A solid stroke builds it at the origin and moves the Graphics to
                // the character instead.
                if (font.Stroke.Brush.Type == BrushType.Gradient)
                {
                    if (((int)font.Style & (int)EvvoDex.Core.Common.FontStyle.Italic) != 0)
                    {
                        double length = font.GetFontSize(UnitType.Point) * Math.Tan(Angles.DegreeToRadian(18.5));
                        rect.Inflate(length, length);
                    }

                    // Half the stroke width, converted from the stroke's unit into the drawing
                    // unit, is added so the gradient also covers the outer half of the line; e.g.
                    // width 2 grows the area by 1 on each side.
                    var value = UnitTypeConverter.ToValue(unit, font.Stroke.Unit, font.Stroke.Width) / 2;
                    rect.Inflate(value, value);

                    borderPen = base.ToPen(unit, rect, font.Stroke);

                    drawPoint = new PointF(Convert.ToSingle(charBounds.Left), Convert.ToSingle(charBounds.Top));
                    writingPathBorder.AddString(drawLetter, fontFamily, (int)fontStyle, Convert.ToSingle(font.GetFontSize(OutputUnit)), drawPoint, stringFormat);
                    if (angle != 0)
                    {
                        var ctMatrix = new System.Drawing.Drawing2D.Matrix();
                        ctMatrix.RotateAt(Convert.ToSingle(angle), drawPoint);

                        writingPathBorder.Transform(ctMatrix);
                        ctMatrix.Dispose();
                    }
                }
                else
                {
                    drawPoint = new PointF(0, 0);
                    writingPathBorder.AddString(drawLetter, fontFamily, (int)fontStyle, Convert.ToSingle(font.GetFontSize(OutputUnit)), drawPoint, stringFormat);

                    // Translate then rotate, so the glyph turns about its own top-left corner,
                    // matching the rotation used for the fill.
                    g.TranslateTransform(Convert.ToSingle(charBounds.X), Convert.ToSingle(charBounds.Y));
                    g.RotateTransform(Convert.ToSingle(angle));
                }

                g.DrawPath(borderPen, writingPathBorder);
                writingPathBorder.Dispose();

                g.Restore(state);
            }

            // Pen and brush are created for each character and released here.
            if (borderPen != null)
            {
                borderPen.Dispose();
            }
            if (drawBrush != null)
            {
                drawBrush.Dispose();
            }
        }

        // 指定キャラクター集合情報の影描画
        private void drawTypeAlignTextShadow(Graphics g, UnitType unit, RectD rect, RectD sRect,
            TextFrame frame, TextFont font, TextShadow shadow, TextEffect effect, PointD basePoint,
            CharacterInfo characterInfo,
           FontFamily fontFamily, FontStyle fontStyle, Font drawFont, StringFormat stringFormat)
        {
            System.Drawing.Drawing2D.GraphicsState state = base.beginDeviceSpace(g);

            // The shadow offset is read in OutputUnit, the same unit the glyph paths are sized in.
            var shadowPos = shadow.GetShadowPosition(this.OutputUnit);
            var shadowSkew = shadow.SkewAngle;

            var charBounds = characterInfo.Bounds;

            var pos = charBounds.TopLeft;
            var angle = (effect.CharDir == TypeAlignCharacterDirection.Ordinary) ? characterInfo.Angle : 0.0;

            if (angle != 0)
            {
                PointD rot = new PointD(charBounds.Center.X, charBounds.Bottom);
                pos = MathLib.RotatePointBase(pos, rot, angle);
            }

            charBounds.Location = new PointD(pos.X, pos.Y);

            charBounds.Offset(rect.Location);
            charBounds.Offset(basePoint);

            // 描画ブラシ作成
            System.Drawing.Brush drawBrush = null;

            string drawLetter = characterInfo.Letter;
            PointF drawPoint = new PointF(0, 0);

            // The brush covers the union of all shadows computed by GetShadowedBounds, so a
            // gradient shadow is continuous across the characters.
            RectD brushRect = sRect;
            if (shadow.Fill.Type == BrushType.Gradient)
            {
                if (((int)font.Style & (int)EvvoDex.Core.Common.FontStyle.Italic) != 0)
                {
                    double length = font.GetFontSize(UnitType.Point) * Math.Tan(Angles.DegreeToRadian(18.5));
                    brushRect.Inflate(length, length);
                }
            }
            drawBrush = base.ToBrush(unit, brushRect, shadow.Fill);

            drawPoint = new PointF(Convert.ToSingle(charBounds.Left), Convert.ToSingle(charBounds.Top));
            System.Drawing.Drawing2D.GraphicsPath writingPath = new System.Drawing.Drawing2D.GraphicsPath();
            writingPath.AddString(drawLetter, fontFamily, (int)fontStyle, Convert.ToSingle(font.GetFontSize(OutputUnit)), drawPoint, stringFormat);


            // Translate shifts the shadow by the shadow offset; Skew slants it about the bottom
            // centre of the character, so its base stays on the glyph's baseline.
            EvvoDex.Core.Common.Matrix ctMatrix = EvvoDex.Core.Common.Matrix.Identity;

            switch (shadow.Type)
            {
                case TextShadowType.Translate:
                    ctMatrix.Translate(shadowPos.X, shadowPos.Y);
                    break;
                case TextShadowType.Skew:
                    ctMatrix.Skew(shadowSkew, 0, Convert.ToSingle(charBounds.Center.X), Convert.ToSingle(charBounds.Bottom));
                    break;
                case TextShadowType.None:
                default:
                    break;
            }


            // The shadow transform comes first and the character rotation is appended after it, so
            // the shadow is offset or skewed before it turns with the glyph about drawPoint.
            var matrix = new System.Drawing.Drawing2D.Matrix(Convert.ToSingle(ctMatrix.M11), Convert.ToSingle(ctMatrix.M12), Convert.ToSingle(ctMatrix.M21), Convert.ToSingle(ctMatrix.M22), Convert.ToSingle(ctMatrix.OffsetX), Convert.ToSingle(ctMatrix.OffsetY));
            if( angle != 0 )
            {
                matrix.RotateAt(Convert.ToSingle(angle), drawPoint, MatrixOrder.Append);
            }

            // The path is transformed in place, then filled and disposed within the same
            // device-space state.
            writingPath.Transform(matrix);
            matrix.Dispose();
            

            if (drawBrush != null && writingPath != null)
            {
                g.FillPath(drawBrush, writingPath);

            }

            writingPath.Dispose();
            if (drawBrush != null)
            {
                drawBrush.Dispose();
            }

            // 文字の描画状態を戻す。
            g.Restore(state);
        }

        // 影付文字で影の範囲を取得する。
        private RectD GetShadowedBounds(RectD rect, TextShadow shadow, TextEffect effect, PointD basePoint, CollectionBase<CharacterInfo> characterInfos)
        {
            // The offset and skew are read the same way as in the shadow drawing, so the computed
            // area matches what is drawn.
            var shadowPos = shadow.GetShadowPosition(this.OutputUnit);
            var shadowSkew = shadow.SkewAngle;

             RectD result = RectD.Empty;

            // Each character is placed exactly as in the drawing passes before its shadow bounds
            // are taken.
            foreach (CharacterInfo characterInfo in characterInfos)
            {
                var charBounds = characterInfo.Bounds;

                var pos = charBounds.TopLeft;
                var angle = (effect.CharDir == TypeAlignCharacterDirection.Ordinary) ? characterInfo.Angle : 0.0;

                if (angle != 0)
                {
                    PointD rot = new PointD(charBounds.Center.X, charBounds.Bottom);
                    pos = MathLib.RotatePointBase(pos, rot, angle);
                }

                charBounds.Location = new PointD(pos.X, pos.Y);

                charBounds.Offset(rect.Location);
                charBounds.Offset(basePoint);

                EvvoDex.Core.Common.Matrix ctMatrix = EvvoDex.Core.Common.Matrix.Identity;

                switch (shadow.Type)
                {
                    case TextShadowType.Translate:
                        ctMatrix.Translate(shadowPos.X, shadowPos.Y);
                        break;
                    case TextShadowType.Skew:
                        ctMatrix.Skew(shadowSkew, 0, charBounds.Center.X, charBounds.Bottom);
                        break;
                    case TextShadowType.None:
                    default:
                        break;
                }

                // The character's bounds after applying the shadow transform.
                RectD rc = ctMatrix.Transform(charBounds);
                PointD tl = charBounds.TopLeft;

                // For skew, the bounds are widened rather than replaced: a wider skewed box (rc
                // wider or equal) moves X left by the growth and takes its width, e.g. width 10
                // and rc 14 give X − 4 and width 14; a narrower one widens to the right, e.g. 10
                // and 8 give width 12.
                if (shadow.Type == TextShadowType.Skew)
                {
                    //文字幅が狭かったら。
                    if (rc.Width >= charBounds.Width)
                    {
                        charBounds.X += charBounds.Width - rc.Width;
                        charBounds.Width = rc.Width;

                    }
                    else
                    {
                        charBounds.Width = charBounds.Width * 2 - rc.Width;
                    }
                }
                else
                {
                    charBounds = rc;
                }

                // The bounds are rotated about the unshadowed top-left corner, and the
                // axis-aligned box of the result is kept.
                var rotated = MathLib.RotateRect(charBounds, tl, angle);
                charBounds = MathLib.GetBounds(rotated);

                // 領域を追加
                if (result.IsEmpty)
                {
                    // The first character seeds the result, and later ones are merged with Union;
                    // with no characters, the result stays empty.
                    result = charBounds;
                }
                else
                {
                    result.Union(charBounds);
                }

            }

            return result;


        }

        #endregion
    }
}
