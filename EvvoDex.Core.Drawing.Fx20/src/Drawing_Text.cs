/*
 * Lays out and draws text with GDI+. DrawText measures each text element with a font sized in
 * tenths of a point on a 1×1 pixel-unit bitmap, and createLineText turns those measurements into
 * Line and Character boxes in a layout space. Each Line then aligns its characters within the
 * frame, and LineCollection shifts all lines together for block alignment. The shadow path and
 * then the glyph path are built from those boxes, scaled back to output units, and filled inside a
 * translated, stretched Graphics. GetTextSize measures a whole string the same way and converts
 * the result to the requested unit with the stretch applied.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using EvvoDex.Core.Common;
using Matrix = EvvoDex.Core.Common.Matrix;

namespace EvvoDex.Core.Drawing.Fx20
{
    public partial class Drawing
    {
        #region テキストの描画

        /// <summary>
        /// 行情報の行列を作成します。
        /// </summary>
        /// <param name="g">グラフィック情報</param>
        /// <param name="text">文字列</param>
        /// <param name="rectangle">描画領域</param>
        /// <param name="drawFont">フォント情報</param>
        /// <param name="stringFormat">行情報</param>
        /// <param name="frame">フレーム情報</param>
        /// <param name="stretchX">X方向に拡大</param>
        /// <param name="stretchY">Y方向に拡大</param>
        /// <param name="spaceX">文字列のX方向の余白</param>
        /// <param name="spaceY">文字列のY方向の余白</param>
        /// <returns>行情報の行列</returns>
        protected internal LineCollection createLineText(Graphics g, string text, RectangleF rectangle, Font drawFont, StringFormat stringFormat,
            TextFrame frame, float stretchX, float stretchY, float spaceX, float spaceY)
        {
            // p is where the next unread segment starts, and n is the length of the current
            // segment before its newline.
            int p = 0;
            int n = 0;

            string subtext;
            string NewLineChars = Environment.NewLine;
            // Lines split only on the full Environment.NewLine sequence.
            int NewLineLength = NewLineChars.Length;

            // CharacterRange
            CharacterRange[] ranges = new CharacterRange[]
            {
                new CharacterRange(0, 1),
            };

            // 文字列の描画領域
            RectangleF stringBounds = new RectangleF(PointF.Empty, g.MeasureString(text, drawFont));

            // テキストフレームの描画領域
            float left = rectangle.Left;
            // Bounds of the frame; the pen resets to left, right or top when a row or column
            // wraps.
            float top = rectangle.Top;
            float right = rectangle.Right;
            float bottom = rectangle.Bottom;

            // 文字列の各行の情報.
            LineCollection newLines = new LineCollection(frame.Direction, frame.LineAlignment);
            // 文字列の描画位置
            PointF newPos = new PointF(left, top);
            // 文字列の描画方向
            switch (frame.Direction)
            {
                // Right-to-left and vertical text start at the right edge and move leftward.
                case TextDirection.HorizontalRightToLeft:
                case TextDirection.Vertical:
                    newPos.X = right;
                    break;
            }

            // 文字列の描画サイズ
            float size = drawFont.GetHeight(g);
            // Line pitch is the font height plus the spacing across lines: spaceY for horizontal
            // rows and spaceX for vertical columns, which DrawText has already swapped for
            // vertical text.
            switch (frame.Direction)
            {
                case TextDirection.Horizontal:
                case TextDirection.HorizontalRightToLeft:
                    size += spaceY;
                    break;
                case TextDirection.Vertical:
                    size += spaceX;
                    break;
            }

            // Text that ends in a newline yields no empty last segment, but two newlines in a row
            // yield a Line with no characters.
            while (p < text.Length)
            {
                // 文字列を改行で区切る
                subtext = text.Substring(p);
                n = subtext.IndexOf(NewLineChars);
                if (n < 0)
                {
                    n = subtext.Length;
                }
                // Example with "ab\r\ncd" and \r\n: n = 2, subtext is "ab", and p becomes 4, the
                // start of "cd".
                subtext = text.Substring(p, n);
                p += n + NewLineLength;
                CollectionBase<Character> newCharacters = new CollectionBase<Character>();

                // 文字ごとに計測する
                int first = 0;
                // Text elements keep surrogate pairs and combining sequences together, so first
                // advances by each element's UTF-16 length.
                TextElementEnumerator element = StringInfo.GetTextElementEnumerator(subtext);
                element.Reset();
                while (element.MoveNext())
                {
                    string displayText = element.GetTextElement();
                    int length = displayText.Length;

                    // サロゲートペア文字・合成文字でも大丈夫にしている.
                    ranges[0].First = 0;
                    ranges[0].Length = length;
                    stringFormat.SetMeasurableCharacterRanges(ranges);

                    // Each element is measured alone, so its box is relative to the element's own
                    // origin; the pen position is added below.
                    Region[] regions = g.MeasureCharacterRanges(displayText, drawFont, stringBounds, stringFormat);
                    Region region = regions[0];
                    RectangleF measureArea = region.GetBounds(g);
                    region.Dispose();

                    // Only Wrap breaks rows here, and only horizontal and vertical text is tested.
                    switch (frame.Wrapping)
                    {
                        case TextWrapping.Wrap:
                            switch (frame.Direction)
                            {
                                case TextDirection.Horizontal:
                                    // The stretched pen position is compared with the frame edge.
                                    // The row is closed before this character, which then starts
                                    // the next row at the left.
                                    if ((newPos.X + measureArea.Width) * stretchX > right)
                                    {
                                        // Every Line keeps the whole segment, and character ranges
                                        // index into it, so wrapped pieces share one string.
                                        Line newLine = new Line(subtext, newCharacters,
                                            rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment);
                                        newLines.Add(newLine);
                                        newCharacters = new CollectionBase<Character>();
                                        newPos.X = left;
                                        newPos.Y += size;
                                    }
                                    break;
                                case TextDirection.Vertical:
                                    if ((newPos.Y + measureArea.Height) * stretchY > bottom)
                                    {
                                        Line newLine = new Line(subtext, newCharacters,
                                            rectangle, stretchX, stretchY, frame.Direction, frame.TextAlignment);
                                        newLines.Add(newLine);
                                        newCharacters = new CollectionBase<Character>();
                                        // A vertical wrap moves one column pitch to the left and
                                        // goes back to the top.
                                        newPos.X -= size;
                                        newPos.Y = top;
                                    }
                                    break;
                            }
                            break;
                    }

                    // 文字列描画領域の位置補正.
                    measureArea.Offset(newPos);
                    newCharacters.Add(new Character(first, length, measureArea));

                    // 文字列の描画サイズ分進める
                    first += length;
                    switch (frame.Direction)
                    {
                        case TextDirection.Horizontal:
                            newPos.X += measureArea.Width + spaceX;
                            break;
                        case TextDirection.HorizontalRightToLeft:
                            // Right-to-left places the box at the pen and then moves the pen left
                            // by the width plus the spacing.
                            newPos.X -= measureArea.Width + spaceX;
                            break;
                        case TextDirection.Vertical:
                            newPos.Y += measureArea.Height + spaceY;
                            break;
                    }
                }
                // 最後の行列の情報だけ、うまく位置付けられなかった不具合を回避
                if (newCharacters.Count >= 0)
                {
                    // The segment's remaining characters always form a final Line, even when there
                    // are none, and the pen moves on to the next row or column.
                    Line newLine = new Line(subtext, newCharacters, rectangle, stretchX, stretchY,
                        frame.Direction, frame.TextAlignment);
                    newLines.Add(newLine);
                    newCharacters = new CollectionBase<Character>();
                    switch (frame.Direction)
                    {
                        case TextDirection.Horizontal:
                            newPos.X = left;
                            newPos.Y += size;
                            break;
                        case TextDirection.HorizontalRightToLeft:
                            newPos.X = right;
                            newPos.Y += size;
                            break;
                        case TextDirection.Vertical:
                            newPos.X -= size;
                            newPos.Y = top;
                            break;
                    }
                }
            }

            // Block alignment runs once all lines exist, because it needs the union of their
            // boxes.
            newLines.SetLineAlignment(rectangle, stretchX, stretchY);

            return newLines;
        }

        /// <summary>
        /// 行情報の各文字を、フォントの塗りつぶしと輪郭で描画します。
        /// </summary>
        /// <param name="g">描画先 (原点をフレームに移し、ストレッチで拡大したもの)</param>
        /// <param name="rect">ブラシを敷く範囲 (SetGraphics の単位、原点に移したフレーム)</param>
        protected void drawLineText(Graphics g, RectD rect, TextFrame frame, TextFont font, TextShadow shadow,
            FontFamily fontFamily, System.Drawing.FontStyle fontStyle, Font drawFont, StringFormat stringFormat, LineCollection lines)
        {
            // Glyph outlines are built without a transform and filled and stroked as one path,
            // with the font's brush laid over rect.
            using (GraphicsPath path = createLinePath(font, fontFamily, fontStyle, drawFont, stringFormat, lines, null))
            {
                fillPath(g, _unit, rect, font.Fill, font.Stroke, path);
            }
        }

        /// <summary>
        /// 行情報の各文字の影を、影の種類 (平行移動、斜め) に従って描画します。
        /// </summary>
        protected void drawLineTextShadow(Graphics g, RectD rect, TextFrame frame, TextFont font, TextShadow shadow,
            FontFamily fontFamily, System.Drawing.FontStyle fontStyle, Font drawFont, StringFormat stringFormat, LineCollection lines)
        {
            // A missing shadow, or type None, draws nothing.
            if (shadow == null || shadow.Type == TextShadowType.None)
            {
                return;
            }

            // 影の位置は出力単位。座標はストレッチで拡大されるので、その分を割り戻す。
            PointD offset = shadow.GetShadowPosition(this.OutputUnit);
            // Dividing by stretch and worldScale lets the offset survive the later path scaling
            // and the stretched Graphics. Example: offset 2, stretch 1 and worldScale 10 give a
            // translation of 20 layout units, then 2 output units after the 1/10 path scale.
            double stretchX = font.StretchX / ConfigSettings.TextFont.DefaultStretch / worldScale(font, drawFont);
            double stretchY = font.StretchY / ConfigSettings.TextFont.DefaultStretch / worldScale(font, drawFont);

            // Skew is applied around each character's own bottom centre; otherwise every character
            // gets the same translation.
            Func<Character, Matrix> transform = c =>
            {
                Matrix m = Matrix.Identity;
                if (shadow.Type == TextShadowType.Skew)
                {
                    // 文字の下端中央を軸に傾ける。
                    m.Skew(shadow.SkewAngle, 0, c.Bounds.Left + c.Bounds.Width / 2, c.Bounds.Bottom);
                }
                else
                {
                    m.Translate(offset.X / stretchX, offset.Y / stretchY);
                }
                return m;
            };

            using (GraphicsPath path = createLinePath(font, fontFamily, fontStyle, drawFont, stringFormat, lines, transform))
            {
                fillPath(g, _unit, rect, shadow.Fill, shadow.Stroke, path);
            }
        }

        // 出力単位あたりの、行情報の座標の単位。ピクセル単位のフォントは行情報の座標の単位で大きさを
        // 表したもの (DrawText の 1/10 ポイント)、それ以外は出力単位。
        private double worldScale(TextFont font, Font drawFont)
        {
            // Example: a 12 pt font measured as 120 pixel units with points as the output unit
            // gives 120 / 12 = 10 layout units per output unit.
            return drawFont.Unit == GraphicsUnit.Pixel ? drawFont.Size / font.GetFontSize(this.OutputUnit) : 1.0;
        }

        // 各文字の輪郭をひとつのパス (出力単位) にする。字形の輪郭は非ゼロ規則で塗るもの
        // (穴は逆回り) なので Winding にし、重なった文字どうしが抜けないようにする。
        private GraphicsPath createLinePath(TextFont font, FontFamily fontFamily, System.Drawing.FontStyle fontStyle, Font drawFont,
            StringFormat stringFormat, LineCollection lines, Func<Character, Matrix> transform)
        {
            // Pixel fonts use their own size, so the outlines match the measured boxes; other
            // fonts convert their point size to the output unit.
            float emSize = drawFont.Unit == GraphicsUnit.Pixel ? drawFont.Size
                : (float)UnitTypeConverter.ToValue(this.OutputUnit, UnitType.Point, drawFont.SizeInPoints);
            GraphicsPath path = new GraphicsPath(FillMode.Winding);
            foreach (Line line in lines)
            {
                foreach (Character c in line.Characters)
                {
                    // Each character gets its own path at its box's top-left corner, so a
                    // transform can act on one character at a time.
                    using (GraphicsPath letter = new GraphicsPath())
                    {
                        letter.AddString(line.Text.Substring(c.Range.First, c.Range.Length),
                            fontFamily, (int)fontStyle, emSize, c.Bounds.Location, stringFormat);
                        if (transform != null)
                        {
                            using (System.Drawing.Drawing2D.Matrix m = ToMatrix(transform(c)))
                            {
                                letter.Transform(m);
                            }
                        }
                        // connect false keeps each glyph's figures separate from the previous
                        // glyph's.
                        path.AddPath(letter, false);
                    }
                }
            }
            // Layout coordinates are scaled down by worldScale into output units; with scale 0.1,
            // a 120-unit glyph becomes 12.
            if (drawFont.Unit == GraphicsUnit.Pixel)
            {
                float scale = (float)(1.0 / worldScale(font, drawFont));
                using (System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(scale, 0, 0, scale, 0, 0))
                {
                    path.Transform(m);
                }
            }
            return path;
        }

        /// <summary>
        /// テキストを、フレーム (方向、配置、折り返し、間隔)、フォント、影に従って矩形に描画します。
        /// </summary>
        public override void DrawText(RectD rect, string text, TextFrame frame, TextFont font, TextShadow shadow)
        {
            Graphics g = CurrentGraphics;
            FontFamily fontFamily = this.GetFontFamily(font.Name) as FontFamily;
            System.Drawing.FontStyle fontStyle = this.ToFontStyle(font.Style);
            // A missing family, an unavailable style or empty text draws nothing.
            if (fontFamily == null || !fontFamily.IsStyleAvailable(fontStyle) || string.IsNullOrEmpty(text))
            {
                return;
            }

            RectangleF drawRect = this.ToRect(_unit, rect);
            // Stretch is expressed as a ratio to the default; a StretchX of twice the default
            // gives 2.
            float stretchX = Convert.ToSingle(font.StretchX / ConfigSettings.TextFont.DefaultStretch);
            float stretchY = Convert.ToSingle(font.StretchY / ConfigSettings.TextFont.DefaultStretch);
            // 間隔は座標と同じくストレッチで拡大されるので、割り戻しておく。
            float spaceX = Convert.ToSingle(frame.GetCharacterSpacing(this.OutputUnit)) / stretchX;
            float spaceY = Convert.ToSingle(frame.GetLineSpacing(this.OutputUnit)) / stretchY;
            if (frame.Direction == TextDirection.Vertical)
            {
                // 縦書きでは文字は縦に、行は横に進む。
                float temp = spaceX;
                spaceX = spaceY;
                spaceY = temp;
            }

            // 文字は 1/10 ポイント単位で計る。libgdiplus の文字の計測はページ単位によらず 96 dpi の
            // ピクセルで、値も整数に丸めるので、ピクセル単位のページに、その単位のフォントを置いて計る。
            float scale = Convert.ToSingle(10.0 * UnitTypeConverter.ToValue(UnitType.Point, this.OutputUnit, 1.0));
            // The font size is in tenths of a point, in pixel units: 12 pt becomes 120. scale is
            // layout units per output unit, which is 10 when the output unit is points.
            using (Font drawFont = new Font(fontFamily, Convert.ToSingle(font.GetFontSize(UnitType.Point) * 10.0), fontStyle, GraphicsUnit.Pixel))
            using (StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone())
            {
                // 行末の半角スペースも計る。
                stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

                // The saved state is restored at the end, which undoes the translation and the
                // stretch.
                GraphicsState state = g.Save();
                // 右から並べる向きは右上、それ以外は左上を原点にする。
                if (frame.Direction == TextDirection.Horizontal)
                {
                    // The origin moves to the frame's top-left corner, and drawRect becomes the
                    // frame size in layout units: a frame of 100×50 pt becomes 1000×500.
                    g.TranslateTransform(drawRect.Left, drawRect.Top);
                    drawRect = new RectangleF(0, 0, drawRect.Width * scale, drawRect.Height * scale);
                }
                else
                {
                    g.TranslateTransform(drawRect.Right, drawRect.Top);
                    // Right-to-left and vertical text anchor at the top-right corner, so x runs
                    // from −width to 0.
                    drawRect = new RectangleF(-drawRect.Width * scale, 0, drawRect.Width * scale, drawRect.Height * scale);
                }
                // The stretch applies only when drawing; layout positions were already divided by
                // it, so the stretched result fits the frame.
                g.ScaleTransform(stretchX, stretchY);

                LineCollection lines;
                // The 1×1 pixel-unit bitmap keeps measurements in layout units, whatever the
                // target Graphics uses.
                using (Bitmap measureImage = new Bitmap(1, 1))
                using (Graphics measure = Graphics.FromImage(measureImage))
                {
                    measure.PageUnit = GraphicsUnit.Pixel;
                    // The spacing is multiplied by scale so it is in the same layout units as the
                    // measured boxes.
                    lines = this.createLineText(measure, text, drawRect, drawFont, stringFormat, frame, stretchX, stretchY, spaceX * scale, spaceY * scale);
                }

                // ブラシを敷く範囲はフレーム (出力単位、ストレッチ前の座標)。
                RectD area = new RectD(drawRect.X / scale / stretchX, drawRect.Y / scale / stretchY,
                    drawRect.Width / scale / stretchX, drawRect.Height / scale / stretchY);
                // Undoing scale and stretch gives output units, which are then converted to the
                // page unit for placing the brush.
                area = UnitTypeConverter.ToRect(_unit, this.OutputUnit, area);
                // 影を先に描き、文字を重ねる。
                this.drawLineTextShadow(g, area, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);
                this.drawLineText(g, area, frame, font, shadow, fontFamily, fontStyle, drawFont, stringFormat, lines);

                g.Restore(state);
            }
        }

        /// <summary>
        /// テキストの大きさを、指定した単位で取得します。フォントがないときは空。
        /// </summary>
        public override SizeD GetTextSize(string text, UnitType unit, TextFont font, TextDirection direction)
        {
            // An empty size comes back when the family or the style is unavailable.
            SizeD result = SizeD.Empty;
            FontFamily fontFamily = this.GetFontFamily(font.Name) as FontFamily;
            System.Drawing.FontStyle fontStyle = this.ToFontStyle(font.Style);
            if (fontFamily == null || !fontFamily.IsStyleAvailable(fontStyle))
            {
                return result;
            }

            // DrawText と同じく、1/10 ポイント単位のフォントをピクセル単位のページで計る。
            using (Font drawFont = new Font(fontFamily, Convert.ToSingle(font.GetFontSize(UnitType.Point) * 10.0), fontStyle, GraphicsUnit.Pixel))
            using (StringFormat stringFormat = (StringFormat)StringFormat.GenericTypographic.Clone())
            using (Bitmap image = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(image))
            {
                stringFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
                if (direction == TextDirection.Vertical)
                {
                    // The vertical flag makes MeasureString lay the string out in a column.
                    stringFormat.FormatFlags |= StringFormatFlags.DirectionVertical;
                }
                g.PageUnit = GraphicsUnit.Pixel;
                // Measured from a point with no layout rectangle, so the text does not wrap.
                SizeF size = g.MeasureString(text, drawFont, PointF.Empty, stringFormat);
                // Example: 120 layout pixels wide is 12 pt, converted to unit and then multiplied
                // by the StretchX ratio.
                result.Width = UnitTypeConverter.ToValue(unit, UnitType.Point, size.Width / 10.0) * font.StretchX / ConfigSettings.TextFont.DefaultStretch;
                result.Height = UnitTypeConverter.ToValue(unit, UnitType.Point, size.Height / 10.0) * font.StretchY / ConfigSettings.TextFont.DefaultStretch;
            }
            return result;
        }

        #endregion

        #region 内部クラス

        /// <summary>
        /// 文字の情報
        /// </summary>
        protected internal class Character
        {
            /// <summary>
            /// The range indexes into the owning Line's Text, as first and length in UTF-16 units.
            /// </summary>
            protected CharacterRange _range;
            public CharacterRange Range
            {
                get { return _range; }
            }

            /// <summary>
            /// Bounds is mutated in place by Line and LineCollection as alignment proceeds.
            /// </summary>
            public RectangleF Bounds
            {
                get { return _bounds; }
                set { _bounds = value; }
            }
            protected RectangleF _bounds = RectangleF.Empty;

            public Character(int first, int length, RectangleF bounds)
            {
                _range = new CharacterRange(first, length);
                _bounds = bounds;
            }
        }

        /// <summary>
        /// 行の情報
        /// </summary>
        protected internal class Line
        {
            protected string _text = string.Empty;
            protected CollectionBase<Character> _chars;
            protected RectangleF _bounds = RectangleF.Empty;

            public string Text
            {
                get { return _text; }
            }
            public CollectionBase<Character> Characters
            {
                get { return _chars; }
            }
            public RectangleF Bounds
            {
                get { return _bounds; }
            }

            /// <summary>
            /// Aligns its characters inside rect along the reading direction, offsetting each
            /// Character's box in place and recomputing Bounds before and after.
            /// </summary>
            public Line(string text, CollectionBase<Character> characters, RectangleF rect, float stretchX, float stretchY,
                TextDirection direction, TextAlignment alignment)
            {
                this._text = text;
                this._chars = characters;

                RectangleF r;
                int count = this.Characters.Count;

                // 再計算.
                this.calculateBounds();

                float _dx;
                float _dy;
                float _ddy;
                float _ddx;

                switch (direction)
                {
                    case TextDirection.Horizontal:
                        // Slack is the frame's right edge minus the stretched line width, in
                        // unstretched units. Example: right 1000, width 400, stretch 1 give 600;
                        // Center shifts by 300 and Right by 600.
                        _dx = (rect.Right - this.Bounds.Width * stretchX) / stretchX;
                        switch (alignment)
                        {
                            case TextAlignment.Center:
                                _dx = _dx / 2;
                                foreach (Character c in this.Characters)
                                {
                                    r = c.Bounds;
                                    r.Offset(_dx, 0);
                                    c.Bounds = r;
                                }
                                break;
                            case TextAlignment.Right:
                                foreach (Character c in this.Characters)
                                {
                                    r = c.Bounds;
                                    r.Offset(_dx, 0);
                                    c.Bounds = r;
                                }
                                break;
                            case TextAlignment.Justify:
                                // Justify spreads the slack over the gaps: 4 characters with slack
                                // 600 get offsets 0, 200, 400 and 600, so the last one ends at the
                                // edge; a single character is centred instead.
                                if (count > 1)
                                {
                                    _ddx = 0;
                                    _dx = _dx / (count - 1);
                                    foreach (Character c in this.Characters)
                                    {
                                        r = c.Bounds;
                                        r.Offset(_ddx, 0);
                                        c.Bounds = r;
                                        _ddx += _dx;
                                    }
                                }
                                else
                                {
                                    _dx = _dx / 2;
                                    foreach (Character c in this.Characters)
                                    {
                                        r = c.Bounds;
                                        r.Offset(_dx, 0);
                                        c.Bounds = r;
                                    }
                                }
                                break;
                        }
                        break;
                    case TextDirection.Vertical:
                        // The same slack rule along y, measured against the bottom of the frame.
                        _dy = (rect.Bottom - this.Bounds.Height * stretchY) / stretchY;
                        switch (alignment)
                        {
                            case TextAlignment.Center:
                                _dy = _dy / 2;
                                foreach (Character c in this.Characters)
                                {
                                    r = c.Bounds;
                                    r.Offset(0, _dy);
                                    c.Bounds = r;
                                }
                                break;
                            case TextAlignment.Right:
                                foreach (Character c in this.Characters)
                                {
                                    r = c.Bounds;
                                    r.Offset(0, _dy);
                                    c.Bounds = r;
                                }
                                break;
                            case TextAlignment.Justify:
                                if (count > 1)
                                {
                                    _ddy = 0;
                                    _dy = _dy / (count - 1);
                                    foreach (Character c in this.Characters)
                                    {
                                        r = c.Bounds;
                                        r.Offset(0, _ddy);
                                        c.Bounds = r;
                                        _ddy += _dy;
                                    }
                                }
                                else
                                {
                                    _dy = _dy / 2;
                                    foreach (Character c in this.Characters)
                                    {
                                        r = c.Bounds;
                                        r.Offset(0, _dy);
                                        c.Bounds = r;
                                    }
                                }
                                break;
                        }
                        // Vertical lines then shift left by their own width, so each column lies
                        // to the left of its pen x.
                        foreach (Character c in this.Characters)
                        {
                            r = c.Bounds;
                            r.Offset(-this.Bounds.Width, 0);
                            c.Bounds = r;
                        }
                        break;
                }
                // 再度更新する.
                this.calculateBounds();
            }

            /// <summary>
            /// The union of all character boxes, or Empty when there are no characters.
            /// </summary>
            protected void calculateBounds()
            {
                Character a;
                int count = this.Characters.Count;
                RectangleF bounds = RectangleF.Empty;
                for (int i = 0; i < count; i++)
                {
                    a = this.Characters[i];
                    if (i == 0)
                    {
                        bounds = a.Bounds;
                    }
                    else
                    {
                        bounds = RectangleF.Union(bounds, a.Bounds);
                    }
                }
                _bounds = bounds;
            }

            /// <summary>
            /// Moves every character and the cached line box together, so they stay consistent
            /// without a recompute.
            /// </summary>
            public void OffsetBounds(float offsetX, float offsetY)
            {
                RectangleF rect;
                foreach (Character c in this.Characters)
                {
                    rect = c.Bounds;
                    rect.Offset(offsetX, offsetY);
                    c.Bounds = rect;
                }
                _bounds.Offset(offsetX, offsetY);
            }
        }

        /// <summary>
        /// 行の集合
        /// </summary>
        protected internal class LineCollection : CollectionBase<Line>
        {
            protected TextDirection _direction;
            protected LineAlignment _alignment;

            public TextDirection Direction
            {
                get { return _direction; }
            }

            public LineAlignment Alignment
            {
                get { return _alignment; }
            }

            public LineCollection(TextDirection direction, LineAlignment alignment)
            {
                _direction = direction;
                _alignment = alignment;
            }

            /// <summary>
            /// The union of all line boxes gives the block size, and every line then shifts by the
            /// same amount.
            /// </summary>
            public void SetLineAlignment(RectangleF rect, float stretchX, float stretchY)
            {
                int count = this.Count;
                RectangleF currentRect = RectangleF.Empty;
                for (int i = 0; i < count; i++)
                {
                    Line tmpLine = this[i];
                    if (i == 0)
                    {
                        currentRect = tmpLine.Bounds;
                    }
                    else
                    {
                        currentRect = RectangleF.Union(currentRect, tmpLine.Bounds);
                    }
                }
                switch (this.Direction)
                {
                    // Right-to-left lines stay where the layout put them.
                    case TextDirection.HorizontalRightToLeft:
                        break;
                    case TextDirection.Vertical:
                        // x is the negative slack, so the block moves left. Example: width 1000
                        // with a block 400 wide gives −600; Middle uses −300, Bottom the whole
                        // amount, and any other alignment 0.
                        float x = -(rect.Width - currentRect.Width * stretchX) / stretchX;
                        switch (this.Alignment)
                        {
                            case LineAlignment.Middle:
                                x /= 2;
                                break;
                            case LineAlignment.Bottom:
                                break;
                            default:
                                x = 0;
                                break;
                        }
                        if (x != 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                Line l = this[i];
                                l.OffsetBounds(x, 0);
                                this[i] = l;
                            }
                        }
                        break;
                    case TextDirection.Horizontal:
                    default:
                        // Example: height 500 with a block 200 high and stretch 1 gives 300;
                        // Middle shifts by 150, Bottom by 300, and any other alignment by 0.
                        float y = (rect.Height - currentRect.Height * stretchY) / stretchY;
                        switch (this.Alignment)
                        {
                            case LineAlignment.Middle:
                                y /= 2;
                                break;
                            case LineAlignment.Bottom:
                                break;
                            default:
                                y = 0;
                                break;
                        }
                        if (y != 0)
                        {
                            for (int i = 0; i < count; i++)
                            {
                                Line l = this[i];
                                l.OffsetBounds(0, y);
                                this[i] = l;
                            }
                        }
                        break;
                }
            }
        }

        #endregion
    }
}
