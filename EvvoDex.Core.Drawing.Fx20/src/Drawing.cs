/*
 * Draws shapes onto a System.Drawing Graphics. BeginDraw, ReadyDraw and EndDraw keep a per-thread
 * stack of scopes: each bound scope saves the Graphics state, sets the page unit to the output
 * unit and prepends its matrix, and EndDraw pops one scope, restores that state and returns to the
 * nearest bound outer scope. Shape methods convert their coordinates from the current unit to the
 * output unit, build a GraphicsPath and pass it to fillPath. fillPath fills and then strokes the
 * path in device space, using brushes and pens converted from the library's own types. Each
 * colour's alpha is multiplied by the product of the opacities of all open scopes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using EvvoDex.Core.Common;
using Brush = EvvoDex.Core.Common.Brush;
using Pen = EvvoDex.Core.Common.Pen;
using Matrix = EvvoDex.Core.Common.Matrix;
using FontStyle = EvvoDex.Core.Common.FontStyle;
using Color = EvvoDex.Core.Common.Color;

// 009 のテキスト パーツが行情報 (createLineText, LineCollection) を共用する。
[assembly: InternalsVisibleTo("EvvoDex.Pstyle.Parts")]

namespace EvvoDex.Core.Drawing.Fx20
{
    /// <summary>
    /// System.Drawing (GDI+) の <see cref="Graphics"/> に作図する描画クラスです。
    /// 図形の座標は各パーツの単位で受け取り、出力単位 (<see cref="EvvoDex.Core.Common.Drawing.OutputUnit"/>)
    /// に変換して描画します。Graphics の PageUnit は出力単位になります。
    /// </summary>
    public partial class Drawing : EvvoDex.Core.Common.Drawing
    {
        #region 描画スコープ

        /// <summary>
        /// BeginDraw / ReadyDraw で開いた描画スコープ。ReadyDraw のスコープは次の BeginDraw で
        /// Graphics に結び付けられる。
        /// </summary>
        private class Scope
        {
            /// <summary>
            /// The Graphics stays null for a scope pushed by ReadyDraw until the next BeginDraw
            /// binds it, and EndDraw only restores scopes whose Graphics is set.
            /// </summary>
            public Graphics Graphics;
            /// <summary>
            /// openScope saves this state before it changes the page unit and transform, so EndDraw
            /// can undo both in one Restore.
            /// </summary>
            public GraphicsState State;
            /// <summary>
            /// This unit is the coordinate unit that the Draw methods use while this scope is the
            /// innermost bound one.
            /// </summary>
            public UnitType Unit;
            /// <summary>
            /// This matrix is in output units and is prepended to the Graphics transform when the
            /// scope is opened.
            /// </summary>
            public Matrix Matrix;
            /// <summary>
            /// The opacity is read as a percentage: CurrentOpacity divides it by 100, so 50 halves
            /// the alpha of everything drawn inside.
            /// </summary>
            public double Opacity;
        }

        // スコープはスレッドごと (Drawing.Instance と同じ)。同じスレッドの別インスタンス
        // (PstyleDrawing など) も、開いているスコープの不透明度を共有する。
        [ThreadStatic]
        private static List<Scope> _scopes;

        /// <summary>
        /// The list is created lazily, because a ThreadStatic field starts as null on each thread
        /// other than the one that ran the type initialiser.
        /// </summary>
        private static List<Scope> Scopes
        {
            get { return _scopes ?? (_scopes = new List<Scope>()); }
        }

        // 印刷中かどうかもスレッドごと。同じスレッドの別インスタンス (PstyleDrawing など) も、
        // Drawing.Instance に設定された印刷の状態に従う。
        [ThreadStatic]
        private static bool _isPrinting;

        /// <summary>
        /// The printing flag selects the page unit in beginDeviceSpace: points while printing,
        /// pixels otherwise.
        /// </summary>
        public override bool IsPrinting
        {
            get { return _isPrinting; }
            set { _isPrinting = value; }
        }

        // 現在の描画先と、図形の座標の単位。
        private Graphics _graphics;
        /// <summary>
        /// ResetGraphics resets this unit to OutputUnit.
        /// </summary>
        private UnitType _unit;

        /// <summary>
        /// <see cref="Drawing"/> クラスの新しいインスタンスを初期化します。
        /// </summary>
        public Drawing()
        {
        }

        /// <summary>
        /// 開いている全スコープの不透明度 (0～1)。
        /// </summary>
        private double CurrentOpacity
        {
            get
            {
                // Open scopes at 50 and 80 give 1 × 0.5 × 0.8 = 0.4. Unbound ReadyDraw scopes
                // count as well.
                double opacity = 1.0;
                foreach (Scope scope in Scopes)
                {
                    opacity *= scope.Opacity / 100.0;
                }
                // The product is clamped to 0–1, so an opacity above 100 or below 0 cannot push
                // alpha out of range.
                return Math.Max(0.0, Math.Min(1.0, opacity));
            }
        }

        public override void ReadyDraw(Matrix matrix, double opacity)
        {
            // The scope is pushed without a Graphics or unit, and each push needs its own EndDraw,
            // so ReadyDraw followed by BeginDraw needs two EndDraw calls.
            Scopes.Add(new Scope { Matrix = matrix, Opacity = opacity });
        }

        public override object BeginDraw(object drawingObject, UnitType unit)
        {
            // This overload opens a scope with the identity matrix and the default opacity.
            return BeginDraw(drawingObject, unit, Matrix.Identity, Alpha.DefaultOpacity);
        }

        public override object BeginDraw(object drawingObject, UnitType unit, Matrix matrix, double opacity)
        {
            // drawingObject must be a Graphics, because the cast throws for any other type.
            Graphics g = (Graphics)drawingObject;

            // ReadyDraw で開かれたままのスコープをこの Graphics に結び付ける。
            foreach (Scope ready in Scopes)
            {
                // Pending scopes are opened before the new one, so their matrices are prepended
                // first. Points are then transformed by the innermost matrix first and the outer
                // ones after it. They also take this call's unit.
                if (ready.Graphics == null)
                {
                    ready.Unit = unit;
                    openScope(g, ready);
                }
            }

            Scope scope = new Scope { Unit = unit, Matrix = matrix, Opacity = opacity };
            Scopes.Add(scope);
            // Each BeginDraw pushes exactly one scope of its own, even when pending scopes were
            // bound.
            openScope(g, scope);

            // From here on, the Draw methods target this Graphics and read coordinates in this
            // unit.
            SetGraphics(g, unit);
            return g;
        }

        public override void EndDraw()
        {
            List<Scope> scopes = Scopes;
            // Calling EndDraw with no open scope throws InvalidOperationException.
            if (scopes.Count == 0)
            {
                throw new InvalidOperationException();
            }

            Scope scope = scopes[scopes.Count - 1];
            // Scopes are closed last-in, first-out, matching the order in which they were opened.
            scopes.RemoveAt(scopes.Count - 1);
            // A ReadyDraw scope that was never bound has no saved state, so it is only removed.
            if (scope.Graphics != null)
            {
                scope.Graphics.Restore(scope.State);
            }

            // 外側のスコープの描画先に戻る。
            ResetGraphics();
            // The loop searches from the innermost outward for a bound scope. If none remains, the
            // target stays cleared and the next Draw call throws.
            for (int i = scopes.Count - 1; i >= 0; i--)
            {
                if (scopes[i].Graphics != null)
                {
                    SetGraphics(scopes[i].Graphics, scopes[i].Unit);
                    break;
                }
            }
        }

        // 状態を保存し、ページ単位を出力単位にして、スコープの行列 (出力単位) を既存の変換
        // (ビューの変換、外側のグループ) の手前に合成する。
        private void openScope(Graphics g, Scope scope)
        {
            scope.Graphics = g;
            // The state is saved before the page unit and transform change, so Restore undoes
            // everything done here.
            scope.State = g.Save();
            // After this call, shape coordinates converted to OutputUnit are interpreted as that
            // unit on the page.
            setPageUnit(g, OutputUnit);
            using (System.Drawing.Drawing2D.Matrix m = ToMatrix(scope.Matrix))
            {
                // Prepend applies the scope matrix to points before the transforms already on the
                // Graphics.
                g.MultiplyTransform(m, MatrixOrder.Prepend);
            }
        }

        // ページ単位を設定する。0.01 インチ、ツイップはインチの倍率で表す。
        private void setPageUnit(Graphics g, UnitType unit)
        {
            // GraphicsUnit has no hundredth-inch or twip value, so these use inches with a page
            // scale.
            switch (unit)
            {
                case UnitType.HundredthInch:
                    g.PageUnit = GraphicsUnit.Inch;
                    g.PageScale = 0.01f;
                    break;
                case UnitType.Twips:
                    g.PageUnit = GraphicsUnit.Inch;
                    g.PageScale = 1f / 1440f;
                    break;
                default:
                    // ToGraphicsUnit throws NotSupportedException for any unit it does not map.
                    g.PageUnit = ToGraphicsUnit(unit);
                    g.PageScale = 1f;
                    break;
            }
        }

        // 塗りつぶし、線、画像を描く間、ページをピクセル (印刷ではポイント) 単位にし、出力単位からの
        // 倍率をワールド変換の最後に加える。libgdiplus はページ単位をペン幅、ブラシ、画像の座標に
        // 適用せず、印刷ではペン幅をポイントで扱うため (GDI+ でも結果は同じ)。座標は出力単位のまま。
        protected GraphicsState beginDeviceSpace(Graphics g)
        {
            // The returned state must be passed to Restore by the caller, as fillPath does, to
            // bring back the page unit and transform.
            GraphicsState state = g.Save();
            // The scale is device units per output unit. For millimetres on a 96 dpi screen, it is
            // (1/25.4) / (1/96) ≈ 3.78 pixels per mm. When printing, it is about 2.835 points per
            // mm.
            float scaleX = (float)(IsPrinting ? UnitTypeConverter.ToValue(UnitType.Point, OutputUnit, 1.0) : UnitTypeConverter.ToValue((double)g.DpiX, OutputUnit, 1.0));
            float scaleY = (float)(IsPrinting ? UnitTypeConverter.ToValue(UnitType.Point, OutputUnit, 1.0) : UnitTypeConverter.ToValue((double)g.DpiY, OutputUnit, 1.0));
            g.PageUnit = IsPrinting ? GraphicsUnit.Point : GraphicsUnit.Pixel;
            g.PageScale = 1f;
            using (System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix(scaleX, 0, 0, scaleY, 0, 0))
            {
                // Append applies the scale after all scope and view transforms, so path
                // coordinates can stay in output units.
                g.MultiplyTransform(m, MatrixOrder.Append);
            }
            return state;
        }

        /// <summary>
        /// 描画先の Graphics と、図形の座標の単位を設定します。
        /// </summary>
        protected void SetGraphics(Graphics g, UnitType unit)
        {
            // This sets the target used by the Draw methods and the unit their coordinates are
            // read in.
            _graphics = g;
            _unit = unit;
        }

        /// <summary>
        /// 描画先の Graphics を解除します。
        /// </summary>
        protected void ResetGraphics()
        {
            _graphics = null;
            // With no target, _unit falls back to OutputUnit.
            _unit = OutputUnit;
        }

        private Graphics CurrentGraphics
        {
            get
            {
                // Draw methods called outside any bound scope throw InvalidOperationException
                // here.
                if (_graphics == null)
                {
                    throw new InvalidOperationException();
                }
                return _graphics;
            }
        }

        #endregion

        #region 変換

        /// <summary>
        /// フォント スタイルを System.Drawing の値に変換します (ビット値は同じ)。
        /// </summary>
        public System.Drawing.FontStyle ToFontStyle(FontStyle style)
        {
            // The numeric value is cast directly, so the flag bits are kept as they are.
            return (System.Drawing.FontStyle)(int)style;
        }

        /// <summary>
        /// 単位を System.Drawing の <see cref="GraphicsUnit"/> に変換します。
        /// </summary>
        public GraphicsUnit ToGraphicsUnit(UnitType unit)
        {
            // Only these five units are mapped, and any other value throws.
            switch (unit)
            {
                case UnitType.Millimeter: return GraphicsUnit.Millimeter;
                case UnitType.Inch: return GraphicsUnit.Inch;
                case UnitType.Pixel: return GraphicsUnit.Pixel;
                case UnitType.Point: return GraphicsUnit.Point;
                case UnitType.Document: return GraphicsUnit.Document;
                default:
                    // 0.01 インチ、ツイップに相当する GraphicsUnit はない。
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 指定単位の矩形を出力単位の <see cref="RectangleF"/> に変換します。
        /// </summary>
        public RectangleF ToRect(UnitType unit, RectD rect)
        {
            // The rectangle is converted in doubles and then narrowed to float for GDI+.
            RectD r = UnitTypeConverter.ToRect(OutputUnit, unit, rect);
            return new RectangleF((float)r.X, (float)r.Y, (float)r.Width, (float)r.Height);
        }

        private PointF toPoint(UnitType unit, PointD point)
        {
            PointD p = UnitTypeConverter.ToPoint(OutputUnit, unit, point);
            return new PointF((float)p.X, (float)p.Y);
        }

        private PointF[] toPoints(UnitType unit, PointCollection points)
        {
            // The result array has one converted point for each input point, in the same order.
            PointF[] result = new PointF[points.Count];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = toPoint(unit, points[i]);
            }
            return result;
        }

        private static System.Drawing.Drawing2D.Matrix ToMatrix(Matrix m)
        {
            // The six affine elements are passed in the row order that the GDI+ constructor
            // expects. The caller owns the result and must dispose it.
            return new System.Drawing.Drawing2D.Matrix((float)m.M11, (float)m.M12, (float)m.M21, (float)m.M22, (float)m.OffsetX, (float)m.OffsetY);
        }

        // 現在の不透明度を掛けた色。
        private System.Drawing.Color toColor(Color color)
        {
            // Only alpha is scaled: A = 200 under an opacity of 0.5 becomes 100, and R, G and B
            // stay as they are.
            return System.Drawing.Color.FromArgb((int)Math.Round(color.A * CurrentOpacity), color.R, color.G, color.B);
        }

        /// <summary>
        /// ペンを System.Drawing のペンに変換します。ペンがないか、透明なときは null。
        /// </summary>
        /// <param name="unit">brushArea の単位。</param>
        /// <param name="brushArea">ペンのブラシ (グラデーション、画像) を敷く範囲。</param>
        /// <param name="pen">ペン。</param>
        protected System.Drawing.Pen ToPen(UnitType unit, RectD brushArea, Pen pen)
        {
            if (pen == null)
            {
                return null;
            }
            // The pen's colour comes from its brush, so any case where ToBrush returns null gives
            // no pen and no stroke.
            System.Drawing.Brush brush = ToBrush(unit, brushArea, pen.Brush);
            if (brush == null)
            {
                return null;
            }

            // The width is requested in OutputUnit. It reaches the device correctly because
            // strokes are drawn inside beginDeviceSpace.
            System.Drawing.Pen result = new System.Drawing.Pen(brush, (float)pen.GetPenWidth(OutputUnit));
            brush.Dispose();
            // Dash styles are matched by member name, so the names must exist in System.Drawing;
            // otherwise Enum.Parse throws ArgumentException.
            result.DashStyle = (System.Drawing.Drawing2D.DashStyle)Enum.Parse(typeof(System.Drawing.Drawing2D.DashStyle), pen.DashStyle.ToString());
            result.StartCap = toLineCap(pen.StartCap);
            result.EndCap = toLineCap(pen.EndCap);
            // DashCap に四角はない。
            result.DashCap = pen.DashCap == EvvoDex.Core.Common.LineCap.Round ? DashCap.Round
                : pen.DashCap == EvvoDex.Core.Common.LineCap.Triangle ? DashCap.Triangle : DashCap.Flat;
            // Line joins are mapped by name, in the same way as the dash style and caps.
            result.LineJoin = (System.Drawing.Drawing2D.LineJoin)Enum.Parse(typeof(System.Drawing.Drawing2D.LineJoin), pen.LineJoin.ToString());
            result.MiterLimit = (float)pen.MiterLimit;
            return result;
        }

        private static System.Drawing.Drawing2D.LineCap toLineCap(EvvoDex.Core.Common.LineCap cap)
        {
            // Caps are mapped by enum name, so each name used must also exist in
            // System.Drawing.Drawing2D.LineCap.
            return (System.Drawing.Drawing2D.LineCap)Enum.Parse(typeof(System.Drawing.Drawing2D.LineCap), cap.ToString());
        }

        /// <summary>
        /// ブラシを System.Drawing のブラシに変換します。ブラシがないか、透明なときは null。
        /// </summary>
        /// <param name="unit">area の単位。</param>
        /// <param name="area">グラデーション、画像を敷く範囲。</param>
        /// <param name="brush">ブラシ。</param>
        protected System.Drawing.Brush ToBrush(UnitType unit, RectD area, Brush brush)
        {
            if (brush == null)
            {
                return null;
            }
            // The area is converted to output units once and used only by the gradient and image
            // brushes.
            RectangleF rect = ToRect(unit, area);

            switch (brush.Type)
            {
                case BrushType.Solid:
                    return new System.Drawing.SolidBrush(toColor(((EvvoDex.Core.Common.SolidBrush)brush).Color));
                case BrushType.Hatch:
                    // Both hatch colours get the current opacity.
                    EvvoDex.Core.Common.HatchBrush hatch = (EvvoDex.Core.Common.HatchBrush)brush;
                    return new System.Drawing.Drawing2D.HatchBrush(
                        (HatchStyle)Enum.Parse(typeof(HatchStyle), hatch.Style.ToString()),
                        toColor(hatch.ForegroundColor), toColor(hatch.BackgroundColor));
                case BrushType.Gradient:
                    return toGradientBrush(rect, (GradientBrush)brush);
                case BrushType.Image:
                    return toImageBrush(rect, (ImageBrush)brush);
                default:
                    // Unknown brush types give null, which skips the fill or stroke.
                    return null;
            }
        }

        private System.Drawing.Brush toGradientBrush(RectangleF rect, GradientBrush brush)
        {
            // An empty or inverted area gives no brush, because the gradient would have nothing to
            // span.
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return null;
            }

            // 色の位置を 0～1 にする。
            GradientColor[] colors = brush.Colors;
            // Offsets are scaled from the configured range to 0–1: with a range of 0 to 100, an
            // offset of 25 becomes 0.25.
            double min = ConfigSettings.GradientColor.MinimumOffset;
            double range = ConfigSettings.GradientColor.MaximumOffset - min;
            // The blend has one stop for each gradient colour, in the brush's order.
            ColorBlend blend = new ColorBlend(colors.Length);
            for (int i = 0; i < colors.Length; i++)
            {
                blend.Colors[i] = toColor(colors[i].Color);
                blend.Positions[i] = (float)((colors[i].Offset - min) / range);
            }

            // 中心 (円形、四角形、角度つき) は矩形内の位置 (OffsetX, OffsetY の範囲を 0～1 にしたもの)。
            double offsetMin = ConfigSettings.GradientBrush.MinimumOffset;
            double offsetRange = ConfigSettings.GradientBrush.MaximumOffset - offsetMin;
            PointF center = new PointF(
                rect.Left + rect.Width * (float)((brush.OffsetX - offsetMin) / offsetRange),
                rect.Top + rect.Height * (float)((brush.OffsetY - offsetMin) / offsetRange));

            switch (brush.Style)
            {
                case GradientBrushStyle.Line:
                    {
                        // The start and end colours passed here are replaced by
                        // InterpolationColors. TileFlipXY mirrors the gradient beyond the
                        // rectangle instead of repeating it abruptly.
                        LinearGradientBrush result = new LinearGradientBrush(rect, blend.Colors[0], blend.Colors[colors.Length - 1], (float)brush.Angle, true);
                        result.InterpolationColors = blend;
                        result.WrapMode = WrapMode.TileFlipXY;
                        return result;
                    }
                case GradientBrushStyle.Circle:
                case GradientBrushStyle.Rectangle:
                    {
                        // 中心が端に寄っても矩形全体を覆うよう、中心から最も遠い角までを外周にする。
                        float dx = Math.Max(center.X - rect.Left, rect.Right - center.X);
                        float dy = Math.Max(center.Y - rect.Top, rect.Bottom - center.Y);
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            if (brush.Style == GradientBrushStyle.Circle)
                            {
                                // The radius reaches the farthest corner: dx = 80 and dy = 60 give
                                // r = 100.
                                float r = (float)Math.Sqrt(dx * dx + dy * dy);
                                path.AddEllipse(center.X - r, center.Y - r, r * 2, r * 2);
                            }
                            else
                            {
                                // The rectangle is centred on the gradient centre and reaches the
                                // farthest edges, so it covers the whole area.
                                path.AddRectangle(new RectangleF(center.X - dx, center.Y - dy, dx * 2, dy * 2));
                            }
                            PathGradientBrush result = new PathGradientBrush(path);
                            result.CenterPoint = center;
                            // PathGradientBrush の位置は外周が 0、中心が 1。開始色を中心にする。
                            ColorBlend reverse = new ColorBlend(colors.Length);
                            for (int i = 0; i < colors.Length; i++)
                            {
                                reverse.Colors[i] = blend.Colors[colors.Length - 1 - i];
                                reverse.Positions[i] = 1f - blend.Positions[colors.Length - 1 - i];
                            }
                            result.InterpolationColors = reverse;
                            return result;
                        }
                    }
                case GradientBrushStyle.Cone:
                    // Cone gradients are drawn as a texture that fills the rectangle.
                    return toConeBrush(rect, center, brush.Angle, blend);
                default:
                    return null;
            }
        }

        // 中心の周りを角度で色が変わるブラシ。GDI+ にはないので、色の表を画像にして敷く。
        private static System.Drawing.Brush toConeBrush(RectangleF rect, PointF center, double angle, ColorBlend blend)
        {
            // The texture is always 256 × 256 pixels, whatever the size of the rectangle.
            const int size = 256;
            using (Bitmap image = new Bitmap(size, size, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                // These lines move the centre from output units into texture pixels.
                double cx = (center.X - rect.Left) / rect.Width * size;
                double cy = (center.Y - rect.Top) / rect.Height * size;
                for (int y = 0; y < size; y++)
                {
                    for (int x = 0; x < size; x++)
                    {
                        // The angle is measured at each pixel centre, from +X toward +Y
                        // (downward), minus the brush angle in degrees.
                        double a = Math.Atan2(y + 0.5 - cy, x + 0.5 - cx) * 180.0 / Math.PI - angle;
                        // The double modulo maps any angle into 0–360: −90 becomes 270, which
                        // gives position 0.75.
                        image.SetPixel(x, y, blendColor(blend, (float)(((a % 360.0) + 360.0) % 360.0 / 360.0)));
                    }
                }
                // Clamp repeats edge pixels outside the texture instead of tiling it.
                TextureBrush result = new TextureBrush(image, WrapMode.Clamp);
                result.TranslateTransform(rect.Left, rect.Top);
                // The translate and scale stretch the 256-pixel texture over the rectangle in
                // output units.
                result.ScaleTransform(rect.Width / size, rect.Height / size);
                return result;
            }
        }

        private static System.Drawing.Color blendColor(ColorBlend blend, float position)
        {
            // With fewer than two stops, the loop does not run and the last colour is returned.
            int last = blend.Positions.Length - 1;
            for (int i = 0; i < last; i++)
            {
                float p0 = blend.Positions[i];
                float p1 = blend.Positions[i + 1];
                // The first stop that reaches the position ends the search, and the final segment
                // also takes any position beyond the last stop. For stops [0, 0.5, 1], position
                // 0.75 falls in the second segment with t = 0.5.
                if (position <= p1 || i == last - 1)
                {
                    // A segment with zero or negative length uses its first colour, so there is no
                    // division by zero.
                    float t = p1 > p0 ? Math.Max(0f, Math.Min(1f, (position - p0) / (p1 - p0))) : 0f;
                    System.Drawing.Color c0 = blend.Colors[i];
                    System.Drawing.Color c1 = blend.Colors[i + 1];
                    return System.Drawing.Color.FromArgb(
                        (int)(c0.A + (c1.A - c0.A) * t), (int)(c0.R + (c1.R - c0.R) * t),
                        (int)(c0.G + (c1.G - c0.G) * t), (int)(c0.B + (c1.B - c0.B) * t));
                }
            }
            return blend.Colors[last];
        }

        private System.Drawing.Brush toImageBrush(RectangleF rect, ImageBrush brush)
        {
            // When loadImage returns null, no image brush is made and the fill or stroke is
            // skipped.
            Image image = loadImage(brush.Source);
            if (image == null)
            {
                return null;
            }

            ImageSource source = brush.Source;
            // The view selects the part of the source image to use, in the source's own pixels.
            RectangleF view = new RectangleF(source.ViewX, source.ViewY, source.ViewWidth, source.ViewHeight);

            // 1 枚の画像を置く枠: 敷き詰めるときは矩形を TileX × TileY に分けた大きさ。
            SizeF cell = rect.Size;
            if (brush.TileMode != EvvoDex.Core.Common.TileMode.None)
            {
                // When tiling, each cell is the area divided by the tile counts: a width of 90
                // with TileX = 3 gives cells 30 wide.
                cell = new SizeF(rect.Width / brush.TileX, rect.Height / brush.TileY);
            }

            // 元の大きさ (出力単位) を、枠より大きいときだけ Stretch に従って縮める。
            SizeF size = new SizeF(
                (float)UnitTypeConverter.ToValue(OutputUnit, imageDpi(source.DpiX), view.Width),
                (float)UnitTypeConverter.ToValue(OutputUnit, imageDpi(source.DpiY), view.Height));
            // The natural size is the view converted at the image's dpi: 300 pixels at 300 dpi
            // into inches gives 1. Stretch only shrinks, so smaller images keep their natural
            // size.
            switch (brush.Stretch)
            {
                case ImageStretch.FitWidth:
                    if (size.Width > cell.Width)
                    {
                        // FitWidth keeps the aspect ratio: a 2 × 1 image in a cell 1 wide becomes
                        // 1 × 0.5.
                        size = new SizeF(cell.Width, size.Height * cell.Width / size.Width);
                    }
                    break;
                case ImageStretch.FitHeight:
                    if (size.Height > cell.Height)
                    {
                        size = new SizeF(size.Width * cell.Height / size.Height, cell.Height);
                    }
                    break;
                case ImageStretch.Fill:
                    // Fill clamps each axis on its own, so the aspect ratio can change.
                    size = new SizeF(Math.Min(size.Width, cell.Width), Math.Min(size.Height, cell.Height));
                    break;
            }

            // The image is placed within the first cell, with left and top as the default
            // alignment.
            float x = rect.Left;
            float y = rect.Top;
            switch (brush.AlignmentX)
            {
                case ImageAlignmentX.Center: x += (cell.Width - size.Width) / 2; break;
                case ImageAlignmentX.Right: x += cell.Width - size.Width; break;
            }
            switch (brush.AlignmentY)
            {
                case ImageAlignmentY.Center: y += (cell.Height - size.Height) / 2; break;
                case ImageAlignmentY.Bottom: y += cell.Height - size.Height; break;
            }

            WrapMode wrap;
            switch (brush.TileMode)
            {
                case EvvoDex.Core.Common.TileMode.Tile: wrap = WrapMode.Tile; break;
                case EvvoDex.Core.Common.TileMode.FlipX: wrap = WrapMode.TileFlipX; break;
                case EvvoDex.Core.Common.TileMode.FlipY: wrap = WrapMode.TileFlipY; break;
                case EvvoDex.Core.Common.TileMode.FlipXY: wrap = WrapMode.TileFlipXY; break;
                // Clamp, used for TileMode.None and any unlisted mode, draws the image once.
                default: wrap = WrapMode.Clamp; break;
            }

            // The loaded image and the attributes object from opacityAttributes are disposed once
            // the brush has been created.
            using (image)
            using (System.Drawing.Imaging.ImageAttributes attributes = opacityAttributes())
            {
                // The view rectangle crops the source to the selected region.
                TextureBrush result = new TextureBrush(image, view, attributes);
                result.WrapMode = wrap;
                result.TranslateTransform(x, y);
                // The scale maps view pixels to the placed size: a view 300 wide placed 1 unit
                // wide scales by 1/300.
                result.ScaleTransform(size.Width / view.Width, size.Height / view.Height);
                return result;
            }
        }

        #endregion

        #region 図形の描画

        // 図形を塗りつぶしてから輪郭を描く。brushArea は図形の単位。
        private void drawPath(Brush fill, Pen stroke, RectD brushArea, GraphicsPath path)
        {
            // The path is disposed after drawing, so callers must not use it again.
            fillPath(CurrentGraphics, _unit, brushArea, fill, stroke, path);
            path.Dispose();
        }

        // パス (出力単位) を塗りつぶしてから輪郭を描く。
        private void fillPath(Graphics g, UnitType unit, RectD brushArea, Brush fill, Pen stroke, GraphicsPath path)
        {
            // Device space is entered for both the fill and the stroke so brush coordinates and
            // pen widths work, and it is restored afterwards.
            GraphicsState state = beginDeviceSpace(g);
            using (System.Drawing.Brush brush = ToBrush(unit, brushArea, fill))
            {
                if (brush != null)
                {
                    // The fill is drawn before the stroke, so the outline paints over the fill.
                    g.FillPath(brush, path);
                }
            }
            using (System.Drawing.Pen pen = ToPen(unit, brushArea, stroke))
            {
                if (pen != null)
                {
                    g.DrawPath(pen, path);
                }
            }
            g.Restore(state);
        }

        public override void DrawRectangle(Brush fill, Pen stroke, RectD rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(ToRect(_unit, rect));
            // The shape's own rectangle, in its own unit, is also the area that gradients and
            // images span.
            drawPath(fill, stroke, rect, path);
        }

        public override void DrawRoundRectangle(Brush fill, Pen stroke, RectD rect, double radiusX, double radiusY)
        {
            RectangleF r = ToRect(_unit, rect);
            // 半径は絶対値。矩形の半分を超えない。
            float w = Math.Min(2 * (float)Math.Abs(UnitTypeConverter.ToValue(OutputUnit, _unit, radiusX)), r.Width);
            float h = Math.Min(2 * (float)Math.Abs(UnitTypeConverter.ToValue(OutputUnit, _unit, radiusY)), r.Height);
            GraphicsPath path = new GraphicsPath();
            // The four corner arcs run clockwise on the y-down page, each covering 90 degrees from
            // the given start angle.
            path.AddArc(r.Left, r.Top, w, h, 180, 90);
            path.AddArc(r.Right - w, r.Top, w, h, 270, 90);
            path.AddArc(r.Right - w, r.Bottom - h, w, h, 0, 90);
            path.AddArc(r.Left, r.Bottom - h, w, h, 90, 90);
            path.CloseFigure();
            drawPath(fill, stroke, rect, path);
        }

        public override void DrawEllipse(Brush fill, Pen stroke, RectD rect)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(ToRect(_unit, rect));
            drawPath(fill, stroke, rect, path);
        }

        // 楕円上の開始点・終了点から、GDI+ の開始角とスイープ角 (+X から +Y 向き) を求める。
        private void arcAngles(RectD rect, PointD startPoint, PointD endPoint, bool isClockwise, out float start, out float sweep)
        {
            double a0 = MathLib.GetAngleOnEllipse(rect, startPoint);
            double a1 = MathLib.GetAngleOnEllipse(rect, endPoint);
            // The difference between the two angles is mapped into 0–360.
            double d = (((a1 - a0) % 360.0) + 360.0) % 360.0;
            if (d == 0.0)
            {
                // Equal start and end angles mean a full ellipse.
                d = 360.0;
            }
            start = (float)a0;
            // A positive sweep runs clockwise on the y-down page. With a0 = 30 and a1 = 120, the
            // clockwise sweep is 90 and the other direction is −270.
            sweep = (float)(isClockwise ? d : d - 360.0);
            // A full ellipse drawn counter-clockwise gives 360 − 360 = 0, so −360 keeps it whole.
            if (sweep == 0f)
            {
                sweep = -360f;
            }
        }

        public override void DrawArc(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, Boolean isClockwise)
        {
            float start, sweep;
            arcAngles(rect, startPoint, endPoint, isClockwise, out start, out sweep);
            GraphicsPath path = new GraphicsPath();
            // The arc is left open. When filled, GDI+ fills an open figure as if its ends were
            // joined.
            path.AddArc(ToRect(_unit, rect), start, sweep);
            drawPath(fill, stroke, rect, path);
        }

        public override void DrawPie(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, Boolean isClockwise)
        {
            float start, sweep;
            arcAngles(rect, startPoint, endPoint, isClockwise, out start, out sweep);
            RectangleF r = ToRect(_unit, rect);
            GraphicsPath path = new GraphicsPath();
            // AddPie adds both radii to the centre, so the shape is closed.
            path.AddPie(r.X, r.Y, r.Width, r.Height, start, sweep);
            drawPath(fill, stroke, rect, path);
        }

        public override void DrawChord(Brush fill, Pen stroke, RectD rect, PointD startPoint, PointD endPoint, Boolean isClockwise)
        {
            float start, sweep;
            arcAngles(rect, startPoint, endPoint, isClockwise, out start, out sweep);
            GraphicsPath path = new GraphicsPath();
            path.AddArc(ToRect(_unit, rect), start, sweep);
            // Closing the figure adds the straight chord line, which the stroke also draws.
            path.CloseFigure();
            drawPath(fill, stroke, rect, path);
        }

        public override void DrawLine(Pen stroke, RectD rect, PointD startPoint, PointD endPoint)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(toPoint(_unit, startPoint), toPoint(_unit, endPoint));
            // A line has no fill, so the rectangle only bounds a gradient or image used by the
            // pen.
            drawPath(null, stroke, rect, path);
        }

        public override void DrawLines(Brush fill, Pen stroke, RectD rect, PointCollection points)
        {
            // With fewer than two points, nothing is drawn.
            if (points.Count < 2)
            {
                return;
            }
            GraphicsPath path = new GraphicsPath();
            path.AddLines(toPoints(_unit, points));
            // 塗りつぶしがなければ開いた折れ線。
            if (fill != null)
            {
                // A fill closes the polyline back to its first point, which also affects the
                // stroke.
                path.CloseFigure();
            }
            drawPath(fill, stroke, rect, path);
        }

        public override void DrawBeziers(Brush fill, Pen stroke, RectD rect, PointCollection points)
        {
            // 始点、制御点、制御点、終点、制御点…の並び。
            if (points.Count < 4)
            {
                // A Bezier needs at least a start point, two control points and an end point.
                return;
            }
            PointF[] pts = toPoints(_unit, points);
            // Trailing points that do not complete a segment are dropped: 9 points become 1 + (8 /
            // 3) × 3 = 7.
            Array.Resize(ref pts, 1 + (pts.Length - 1) / 3 * 3);
            GraphicsPath path = new GraphicsPath();
            path.AddBeziers(pts);
            if (fill != null)
            {
                path.CloseFigure();
            }
            drawPath(fill, stroke, rect, path);
        }

        #endregion

        #region フォント

        public override String[] GetFontNames()
        {
            // The names come from the families installed on the system, in the order
            // FontFamily.Families returns them.
            FontFamily[] families = FontFamily.Families;
            string[] names = new string[families.Length];
            for (int i = 0; i < families.Length; i++)
            {
                names[i] = families[i].Name;
            }
            return names;
        }

        /// <summary>
        /// 名前の一致するフォント ファミリー (<see cref="FontFamily"/>) を返します。ないときは null。
        /// </summary>
        public override Object GetFontFamily(String fontName)
        {
            foreach (FontFamily family in FontFamily.Families)
            {
                // Names are matched with ordinal, case-sensitive equality, and the first family
                // that matches is returned.
                if (family.Name == fontName)
                {
                    return family;
                }
            }
            return null;
        }

        #endregion
    }
}
