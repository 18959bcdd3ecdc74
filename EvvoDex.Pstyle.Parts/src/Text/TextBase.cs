/*
 * Extends the core text shape with a text object, frame, effect and stretch setting, and keeps its
 * bounds, font size, spacing and stretch consistent with the measured layout of the text. Each
 * object-valued setter moves the Changing, ChangingCancel and Changed subscriptions from the old
 * object to the new one, and several of them refit the bounds through CheckPartsBounds or
 * RecalcPartsBounds. Fitting rests on GetDefaultBounds, which lays the text out up to three times
 * through createLineTextInfo, a GDI+ measurement in MeasureScale units. Resize, ResizeProp and
 * ResizeProportional either scale font size and spacing or search stretch values through
 * RegulateBounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Drawing.Fx20;
using CoreTextBase = EvvoDex.Core.Parts.Text.TextBase;
using CoreConfigSettings = EvvoDex.Core.Common.ConfigSettings;
using PstyleConfigSettings = EvvoDex.Pstyle.Common.ConfigSettings;
using CoreTextFrame = EvvoDex.Core.Common.TextFrame;
using CoreTextFont = EvvoDex.Core.Common.TextFont;
using CorePartsBase = EvvoDex.Core.Parts.PartsBase;
using FontStyle = System.Drawing.FontStyle;
using TextText = EvvoDex.Pstyle.Common.TextText;

namespace EvvoDex.Pstyle.Parts.Text
{
    using Character = EvvoDex.Core.Drawing.Fx20.Drawing.Character;
    using Line = EvvoDex.Core.Drawing.Fx20.Drawing.Line;
    using LineCollection = EvvoDex.Core.Drawing.Fx20.Drawing.LineCollection;

    /// <summary>
    /// テキスト図形編集用基底クラスです。
    /// </summary>
    [Serializable()]
    public class TextBase : CoreTextBase
    {
        /// <summary>
        /// テキスト オブジェクトを取得または設定します。
        /// </summary>
        public TextText TextText
        {
            get { return _textText; }
            set
            {
                // A null object is rejected before any state changes, so the old object and its
                // subscriptions stay in place.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Reference inequality. Assigning the same instance does nothing, and handlers are
                // never attached twice.
                if (value != _textText)
                {
                    // Everything below, including the subscription swap, the base Text update and
                    // any refit, happens between this BeginUpdate and the EndUpdate(true) at the
                    // end of the block.
                    BeginUpdate();

                    // Bounds are refitted only when the text string changes, not when only a
                    // different object instance is assigned.
                    bool reCalc = (_textText.Text != value.Text);

                    // Handlers are moved from the old object to the new one, so edits to a
                    // replaced object no longer reach this shape.
                    _textText.Changing -= this.Changing_EventHandler;
                    _textText.ChangingCancel -= this.ChangingCancel_EventHandler;
                    _textText.Changed -= this.Changed_EventHandler;

                    _textText = value;
                    // The base Text is kept in sync with TextText. Other code reads one or the
                    // other.
                    base.Text = value.Text;

                    _textText.Changing += this.Changing_EventHandler;
                    _textText.ChangingCancel += this.ChangingCancel_EventHandler;
                    _textText.Changed += this.Changed_EventHandler;

                    if (reCalc)
                    {
                        // CheckPartsBounds measures with the new text and the current font and
                        // only enlarges the box, so replacing the text with a shorter string
                        // leaves the bounds as they were.
                        this.CheckPartsBounds();
                    }
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// フォントのオブジェクトを取得または設定します。
        /// </summary>
        public override TextFont Font
        {
            get { return base.Font; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Reference comparison: assigning a different TextFont whose values equal the
                // current ones still swaps the subscriptions and runs the update pair, but reCalc
                // stays false, so the bounds are not refitted.
                if (value != base.Font)
                {
                    BeginUpdate();

                    base.Font.Changing -= this.Changing_EventHandler;
                    base.Font.ChangingCancel -= this.ChangingCancel_EventHandler;
                    base.Font.Changed -= this.Changed_EventHandler;

                    // The pre-change font is captured before the swap, because RecalcPartsBounds
                    // rebuilds the old line breaks with it.
                    CoreTextFont oldFont = base.Font.Clone();
                    // reCalc becomes true if size, horizontal or vertical stretch, name or style
                    // differ. Other font properties such as Unit, Stroke or Fill do not trigger a
                    // refit, so a font that differs only in Fill keeps the current bounds.
                    bool reCalc = false;
                    if (base.Font.Size != value.Size)
                    {
                        reCalc = true;
                    }
                    if (base.Font.StretchX != value.StretchX || base.Font.StretchY != value.StretchY)
                    {
                        reCalc = true;
                    }
                    if (base.Font.Name != value.Name)
                    {
                        reCalc = true;
                    }
                    if (base.Font.Style != value.Style)
                    {
                        reCalc = true;
                    }
                    // The new font is stored before RecalcPartsBounds runs, because the refit
                    // measures with this.Font as the new font and with oldFont for the old line
                    // breaks.
                    base.Font = value;

                    base.Font.Changing += this.Changing_EventHandler;
                    base.Font.ChangingCancel += this.ChangingCancel_EventHandler;
                    base.Font.Changed += this.Changed_EventHandler;

                    if (reCalc)
                    {
                        // Width and height growth are both suppressed, so a font change may shrink
                        // the box but not enlarge it beyond the tight fit.
                        this.RecalcPartsBounds(oldFont, true, true);
                    }
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// フレームのオブジェクトを取得または設定します。
        /// </summary>
        public override TextFrame Frame
        {
            get { return _frame; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (value != _frame)
                {
                    BeginUpdate();
 
                    _frame.Changing -= this.Changing_EventHandler;
                    _frame.ChangingCancel -= this.ChangingCancel_EventHandler;
                    _frame.Changed -= this.Changed_EventHandler;

                    bool reCalc = false;
                    // Only spacing or direction changes affect layout. Alignment and wrapping
                    // changes keep the bounds as they are.
                    if (_frame.CharacterSpacing != value.CharacterSpacing
                        || _frame.LineSpacing != value.LineSpacing)
                    {
                        reCalc = true;
                    }
                    if (_frame.Direction != value.Direction)
                    {
                        reCalc = true;
                    }
                    // Spacing and direction were compared against the outgoing frame before this
                    // assignment; from here on _frame is the new frame that CheckPartsBounds lays
                    // the text out with.
                    _frame = value;

                    _frame.Changing += this.Changing_EventHandler;
                    _frame.ChangingCancel += this.ChangingCancel_EventHandler;
                    _frame.Changed += this.Changed_EventHandler;

                    if (reCalc)
                    {
                        // CheckPartsBounds can only grow the box, so tighter spacing or a switch
                        // to a shorter direction leaves the old, larger bounds in place.
                        CheckPartsBounds();
                    }
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// テキスト基準線オブジェクトを取得または設定します。
        /// </summary>
        public virtual Common.TextEffect Effect
        {
            get { return _effect; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Replacing the effect does not refit the bounds; only the subscriptions move to
                // the new object.
                if (value != _effect)
                {
                    BeginUpdate();

                    _effect.Changing -= this.Changing_EventHandler;
                    _effect.ChangingCancel -= this.ChangingCancel_EventHandler;
                    _effect.Changed -= this.Changed_EventHandler;

                    _effect = value;

                    _effect.Changing += this.Changing_EventHandler;
                    _effect.ChangingCancel += this.ChangingCancel_EventHandler;
                    _effect.Changed += this.Changed_EventHandler;

                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// テキスト ストレッチ オブジェクトを取得または設定します。
        /// </summary>
        public TextStretch TextStretch
        {
            get { return _textStretch; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Replacing the stretch object only rewires events. Its Type is read later by
                // Resize, ResizeProp and ResizeProportional to choose between font-size scaling
                // and stretch scaling.
                if (value != _textStretch)
                {
                    BeginUpdate();

                    _textStretch.Changing -= this.Changing_EventHandler;
                    _textStretch.ChangingCancel -= this.ChangingCancel_EventHandler;
                    _textStretch.Changed -= this.Changed_EventHandler;

                    _textStretch = value;

                    _textStretch.Changing += this.Changing_EventHandler;
                    _textStretch.ChangingCancel += this.ChangingCancel_EventHandler;
                    _textStretch.Changed += this.Changed_EventHandler;

                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// Each of these fields starts with a fresh object, so the setters above can detach
        /// handlers from the current object without a null check.
        /// </summary>
        private TextText _textText = new TextText();
        private CoreTextFrame _frame = new CoreTextFrame();
        private Common.TextEffect _effect = new Common.TextEffect();
        private TextStretch _textStretch = new TextStretch();
        // 行情報を計る単位: 1 mm あたりの 1/10 ポイント。
        private static readonly float MeasureScale = Convert.ToSingle(10 * UnitTypeConverter.ToValue(UnitType.Point, UnitType.Millimeter, 1.0));

        /// <summary>
        /// EvvoDex.Pstyle.Parts.Text.TextBase クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public TextBase()
        {
            #region イベントハンドラ

            // The effect's events are forwarded to this shape's change handlers from construction
            // on, so edits made inside the effect object reach this shape.
            _effect.Changing += this.Changing_EventHandler;
            _effect.ChangingCancel += this.ChangingCancel_EventHandler;
            _effect.Changed += this.Changed_EventHandler;

            #endregion
        }

        /// <summary>
        /// EvvoDex.Pstyle.Parts.Text.TextBase クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="source">EvvoDex.Pstyle.Parts.Text.TextBase 派生クラスの
        /// オリジナルのインスタンス。</param>
        protected TextBase(TextBase source)
            : base(source)
        {
            // A clone is assigned, so the copy never shares an effect instance with the source.
            this.Effect = source.Effect.Clone();
        }

        /// <summary>
        /// パーツデータを複製して、新しいインスタンスを作成します。
        /// </summary>
        /// <returns>新しいオブジェクトです。</returns>
        public override CorePartsBase Clone()
        {
            // A new instance is built and fields are copied by hand. Stroke, fill, frame, shadow
            // and effect are cloned, so the copy never shares them with this shape.
            TextBase obj = new TextBase();
            // イベント ハンドラの紐付け.
            obj.CreateEventHandler();
            // 基本情報.
            obj.Parent = this.Parent;
            // The copy is built with new TextBase(), so it is a plain TextBase even when this
            // object is of a derived type, and only the fields listed here are carried over.
            obj.Name = this.Name;
            obj.Unit = this.Unit;
            // Bounds is copied before the font and text, so the size-dependent step further down,
            // the Frame setter's CheckPartsBounds, works against the source's box.
            obj.Bounds = this.Bounds;
            obj.Transform = this.Transform.Clone();
            obj.Opacity = this.Opacity;
            obj.Selected = this.Selected;
            obj.Editable = this.Editable;
            obj.Printable = this.Printable;
            obj.Visible = this.Visible;
            // テキスト.
            obj.Font.Name = this.Font.Name;
            obj.Font.Unit = this.Font.Unit;
            // Font values are written one by one into the copy's existing font object instead of
            // assigning a new font, so the Font setter and its RecalcPartsBounds are not run
            // during cloning.
            obj.Font.Size = this.Font.Size;
            obj.Font.Style = this.Font.Style;
            obj.Font.StretchX = this.Font.StretchX;
            obj.Font.StretchY = this.Font.StretchY;
            obj.Font.Stroke = this.Font.Stroke.Clone();
            obj.Font.Fill = this.Font.Fill.Clone();
            // Both TextText and the base Text are set, because the two are stored separately.
            obj.TextText.Text = this.TextText.Text;
            obj.Text = this.TextText.Text;
            // The Frame setter runs with the text already in place. If the source frame's spacing
            // or direction differs from the copy's default frame, CheckPartsBounds runs and can
            // make the copy's bounds larger than the source's.
            obj.Frame = this.Frame.Clone();
            // 影と効果.
            obj.Shadow = this.Shadow.Clone();
            obj.Effect = this.Effect.Clone();
            // Only the stretch type is copied into the copy's own TextStretch object; the object
            // is not replaced, so no event rewiring happens for it.
            obj.TextStretch.Type = this.TextStretch.Type;
            // 戻り値.
            return obj;
        }

        /// <summary>
        /// 現在のバージョン情報を取得します。
        /// </summary>
        public Version CurrentVersion
        {
            // A new Version is created on each read; the same value is written under
            // PstyleTextBase_Version and compared against when loading.
            get { return new Version(1, 0); }
        }

        /// <summary>
        /// 直列化された情報を使用して、EvvoDex.Pstyle.Parts.Text.TextBase派生クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="info">EvvoDex.Pstyle.Parts.Text.TextBase派生クラスのインスタンスのシリアル化に
        /// 必要なデータを格納しているSystem.Runtime.Serialization.SerializationInfo。</param>
        /// <param name="context">
        /// 直列化された EvvoDex.Pstyle.Parts.Text.TextBase派生クラスのストリームについて
        /// 送信元と送信先を記述している System.Runtime.Serialization.StreamingContext。</param>
        protected TextBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // The version key is read first; if it is missing, GetValue throws
                // SerializationException, which the catch below logs and rethrows.
                Version ver = (Version)info.GetValue("PstyleTextBase_Version", typeof(Version));
                // Fields are read only when the stored version is at least 1.0. Older data keeps
                // the defaults.
                if (ver >= new Version(1, 0))
                {
                    // Going through the TextText setter rejects null and updates base.Text. The
                    // setter also runs CheckPartsBounds when the stored text differs from the
                    // fresh default object's text, which can enlarge the bounds the base
                    // constructor restored.
                    this.TextText = (TextText)info.GetValue("TextText", typeof(TextText));
                    // The effect's values are copied into the existing Effect instead of replacing
                    // it, and the handlers are attached to it at the end of this constructor.
                    Common.TextEffect tempEffect = (Common.TextEffect)info.GetValue("Effect", typeof(Common.TextEffect));
                    this.Effect.Type = tempEffect.Type;
                    this.Effect.AlignStyle = tempEffect.AlignStyle;
                    this.Effect.CharDir = tempEffect.CharDir;

                    // TextStretch is replaced as a whole through its setter, which moves the
                    // subscriptions onto the deserialized object.
                    this.TextStretch = (TextStretch)info.GetValue("TextStretch", typeof(TextStretch));
                }
            }
            catch (SerializationException e)
            {
                System.Console.WriteLine(@"Failed to serialize. Reason: " + e.Message);
                throw;
            }

            // These subscriptions follow the try block, so they are attached whether or not the
            // version check loaded any fields; an exception rethrown above skips them.
            _effect.Changing += this.Changing_EventHandler;
            _effect.ChangingCancel += this.ChangingCancel_EventHandler;
            _effect.Changed += this.Changed_EventHandler;
        }

        /// <summary>
        /// SerializationInfo に、EvvoDex.Pstyle.Parts.Text.TextBase派生クラスの
        /// インスタンスのシリアル化に必要な値を格納します。
        /// </summary>
        /// <param name="info">
        /// EvvoDex.Pstyle.Parts.Text.TextBase派生クラスのシリアル化に必要な
        /// データが格納されている System.Runtime.Serialization.SerializationInfo。</param>
        /// <param name="context">送信元のストリームに関する情報。</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own data first and the keys below go into the same
            // SerializationInfo; a name already added makes AddValue throw SerializationException,
            // which is logged and rethrown.
            base.GetObjectData(info, context);

            try
            {
                // The keys written here must match those read in the serialization constructor.
                info.AddValue("PstyleTextBase_Version", this.CurrentVersion);
                info.AddValue("TextText", this.TextText);
                info.AddValue("Effect", this.Effect);
                info.AddValue("TextStretch", this.TextStretch);
            }
            catch (SerializationException e)
            {
                System.Console.WriteLine(@"Failed to serialize. Reason: " + e.Message);
                throw;
            }
        }


        /// <summary>
        /// 指定したグラフィック オブジェクトに図形オブジェクトを描画します。
        /// </summary>
        /// <param name="drawingObject">描画対象のグラフィック オブジェクト。</param>
        public override void Render(object drawingObject)
        {
            // 描画クラス.
            EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing d = new EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing();
            // 描画準備.
            System.Drawing.Graphics g =
                (System.Drawing.Graphics)d.BeginDraw(drawingObject, this.Unit,
                this.RenderMatrix, this.Opacity);

            // パーツ描画.
            d.DrawText(this.Bounds, this.TextText.Text,
                this.Frame, this.Font, this.Shadow);
            // 描画終了.
            d.EndDraw();
        }

        #region テキスト フレーム関連

        /// <summary>
        /// 編集フレームのサイズ(の値だけ)を、パーツボックスと同じに設定します。
        /// </summary>
        public void CheckPartsBounds()
        {
            // Empty text has nothing to measure. The box is then left as is rather than shrunk.
            if (string.IsNullOrEmpty(this.TextText.Text))
            {
                return;
            }

            // The current font is passed as the old font, so the line breaks come from the current
            // box and font. Both flags are false, so the estimate may be smaller than the current
            // bounds; the checks below ignore any shrinking.
            RectD d = this.GetDefaultBounds(this.Font, false, false);
            if (d.IsEmpty)
            {
                return;
            }
            // The estimate is capped at the configured maximum width and height before the
            // comparison, so the box does not grow past those limits here.
            d = this.LimitBoundsSize(d);
            RectD r = this.Bounds;
            // Horizontal and HorizontalRightToLeft both take this branch: only Height can
            // increase, while X, Y and Width stay, so the box grows downward. Example: bounds of
            // 50 x 10 with an estimate of 48 x 14 become 50 x 14.
            if (this.Frame.Direction != TextDirection.Vertical)
            {
                // 横書き. 下のほうを広げる(適合する).
                if (d.Height> r.Height)
                {
                    r.Height = d.Height;
                    this.Bounds = r;
                }
            }
            else
            {
                // 縦書き. 左のほうを広げる.
                if (d.Width > this.Bounds.Width)
                {
                    r.Width = d.Width;
                    // Vertical text grows to the left: the right edge is kept by moving X back by
                    // the amount of growth.
                    r.X -= (d.Width - this.Bounds.Width);
                    this.Bounds = r;
                }
            }
        }

        /// <summary>
        /// フォントの変更に応じて文字列の図形のサイズを変更します。
        /// </summary>
        /// <param name="oldFont">フォントの変更前の値</param>
        /// <param name="overWidth">複数行文字列のときに、幅の拡大を抑止するかの値</param>
        /// <param name="overHeight">複数行文字列のときに、高さの拡大を抑止するかの値</param>
        public void RecalcPartsBounds(TextFont oldFont, bool overWidth, bool overHeight)
        {
            // With text, the box is re-fitted to the tight text extent measured with the old
            // font's line breaks. With empty text, a box sized from the font is used instead.
            if (!string.IsNullOrEmpty(this.Text))
            {
                // Whether text is present is judged by the base Text, which the TextText setter
                // keeps equal to TextText.Text; the measurement itself uses TextText.Text.
                RectD bounds = this.GetDefaultBounds(oldFont, overWidth, overHeight);
                bounds = this.LimitBoundsSize(bounds);

                // An empty result leaves the bounds unchanged.
                if (!bounds.IsEmpty)
                {
                    // The early return keeps the empty-text branch from running. When
                    // GetDefaultBounds could not measure and handed back the current Bounds, that
                    // same box is written back.
                    this.Bounds = bounds;
                    return;
                }
            }
            // 空文字列の場合、元のフォントサイズに基づいてサイズを縮める.
            else
            {
                // GetEmptyBounds gives a box sized from the current font, with its top-left or
                // top-right corner kept at the current position depending on the direction.
                this.Bounds = this.GetEmptyBounds(overWidth, overHeight);
            }
        }

        /// <summary>
        /// なるべく余白のない文字列の編集可能な範囲を取得します。
        /// </summary>
        /// <param name="oldFont">フォントの変更前の値</param>
        /// <param name="overWidth">複数行文字列のときに、幅の拡大を抑止するかの値</param>
        /// <param name="overHeight">複数行文字列のときに、高さの拡大を抑止するかの値</param>
        /// <returns>なるべく余白のない文字列の編集可能な範囲</returns>
        public RectD GetDefaultBounds(TextFont oldFont, bool overWidth, bool overHeight)
        {
            // The frame is cloned so the alignment and wrapping changes below do not touch this
            // shape's own frame.
            TextFrame tf = this.Frame.Clone();

            // 左上を起点とした編集可能な範囲を取得する
            tf.TextAlignment = TextAlignment.Left;
            tf.LineAlignment = LineAlignment.Top;
            // First pass: the text is laid out with the old font in the current box, aligned
            // top-left, so the wrapped line breaks can be captured.
            LineCollection lines = this.createLineTextInfo(this.Bounds, this.TextText.Text, oldFont, tf);
            // A null result means the old font cannot be measured; the current bounds are returned
            // so callers keep the box as it is.
            if (lines == null)
            {
                return this.Bounds;
            }
            if (lines.Count == 0)
            {
                return this.Bounds;
            }

            // The text of each wrapped line is rebuilt from its character ranges and joined with
            // CRLF, so the second pass reproduces the same breaks as hard breaks.
            StringBuilder sb = new StringBuilder();
            // Example: text laid out as the wrapped lines 'ABC' and 'DE' becomes 'ABC', CRLF,
            // 'DE', so the second pass breaks at the same places with wrapping turned off.
            for (int l = 0; l < lines.Count; l++)
            {
                Line line = lines[l];
                string txt = line.Text;
                CollectionBase<Character> c = line.Characters;
                StringBuilder sub = new StringBuilder();
                for (int i = 0; i < c.Count; i++)
                {
                    Character t = c[i];
                    CharacterRange r = t.Range;
                    // Each character's range indexes into the line's own text, and the pieces are
                    // appended in character order to rebuild what the line actually holds.
                    sub.AppendFormat("{0}", txt.Substring(r.First, r.Length));
                }
                sb.AppendFormat("{0}", sub);

                // A separator goes only between lines: one line gets none, three lines get two.
                if ((lines.Count >= 2) && l < lines.Count-1)
                {
                    sb.Append("\r\n");
                }
            }
            // Second pass: with NoWrap and the current font, each captured line is measured at its
            // natural length, which gives the tight extent of the text.
            tf.Wrapping = TextWrapping.NoWrap;
            // The second pass uses this.Font, the new font, in the current bounds. With NoWrap the
            // lines are not broken again, so each line's measured box is its natural extent.
            LineCollection testLines = this.createLineTextInfo(this.Bounds, sb.ToString(), this.Font, tf);
            if (testLines == null)
            {
                return this.Bounds;
            }
            if (testLines.Count == 0)
            {
                return this.Bounds;
            }

            // 合成領域を再計算する
            RectangleF union = RectangleF.Empty;
            // 誤差を修正するために、すべての行の Height, Width を融合する.
            // 最初の空行を配慮して、最初に領域取得できたものを入れる.
            foreach (Line line in testLines)
            {
                // The first non-empty line box seeds the union; empty boxes, such as those of
                // blank lines, are passed over when picking the seed.
                if (!line.Bounds.IsEmpty)
                {
                    union = line.Bounds;
                    break;
                }
            }

            // 可能であれば、空行も考慮して、実際の Y位置も合わせる
            RectangleF temp = RectangleF.Empty;
            // Only the seed's size is used for horizontal text. The seed then sits at (0,0), the
            // frame's top-left after the translation in createLineTextInfo, so the union reaches
            // back to that corner.
            temp.Width = union.Width;
            temp.Height = union.Height;
            if (tf.Direction == TextDirection.Vertical)
            {
                // 縦書き.
                // X, Y も設定しておく.
                temp.X = union.X;
                // For vertical text the seed keeps the line's own position instead of the origin,
                // so the union starts at the first measured line box.
                temp.Y = union.Y;
            }
            // first stays true until the first empty box has been merged; after that empty boxes
            // are skipped, while non-empty boxes are always merged.
            bool first = true;
            foreach (Line line in testLines)
            {
                // 空の領域は、先頭のものだけ入れる.
                RectangleF r = line.Bounds;
                // Only the first empty line box, such as a leading blank line, is merged. Later
                // empty lines add nothing, and merging them would stretch the union toward (0,0).
                if (r.IsEmpty)
                {
                    if (!first)
                    {
                        continue;
                    }
                    first = false;
                }
                temp = RectangleF.Union(temp, r);
            }
            // 変更したい矩形領域に従って、フォントサイズを算出する
            RectD newBounds = new RectD(new PointD(temp.X / MeasureScale, temp.Y / MeasureScale), new SizeD(temp.Width / MeasureScale, temp.Height / MeasureScale));

            // 拡大率レベルを調整する
            newBounds.Width *= this.Font.StretchX / CoreConfigSettings.TextFont.DefaultStretch;
            // Width and height are multiplied by the font's stretch relative to DefaultStretch,
            // StretchX for width and StretchY for height. Example: a 40 mm width with StretchX at
            // 1.5 times DefaultStretch becomes 60 mm.
            newBounds.Height *= this.Font.StretchY / CoreConfigSettings.TextFont.DefaultStretch;

            // Wrapping is switched back on for the third pass, which checks whether the new box
            // reproduces the first pass's breaks.
            tf.Wrapping = TextWrapping.Wrap;

            // サイズを調整する  (行数でだめだったのを、個数ベースに、誤差が大きそうなところを採用する。)
            double topRightOffsetX = 0;
            // Third pass: the text is wrapped again in the new box and the line and character
            // counts are compared with the first pass. A small 0.1 correction is made in the
            // advance direction to counter rounding at wrap points.
            testLines = this.createLineTextInfo(newBounds, this.TextText.Text, this.Font, tf);

            // More lines, or fewer characters on a line, means the box is slightly too narrow, so
            // it is widened. Fewer lines means it is too wide.
            if (testLines.Count > lines.Count)
            {
                // Example: the first pass gave 3 lines and the new box wraps into 4, so the box is
                // widened by 0.1.
                topRightOffsetX = 0.1; // 誤差などがあるかもしれないので.
            }
            else if (testLines.Count < lines.Count)
            {
                topRightOffsetX = -0.1; // 誤差などがあるかもしれないので.
            }
            else
            {
                for (int i = 0; i < testLines.Count; i++)
                {
                    // With equal line counts, the first line whose character count differs decides
                    // the sign, and when every line matches the offset stays 0. Example: 10, 10, 4
                    // characters against 9, 11, 4 stops at the first line and widens by 0.1.
                    if (testLines[i].Characters.Count < lines[i].Characters.Count)
                    {
                        topRightOffsetX = 0.1; // 誤差などがあるかもしれないので.
                        break;
                    }
                    else if (testLines[i].Characters.Count > lines[i].Characters.Count)
                    {
                        topRightOffsetX = -0.1; // 誤差などがあるかもしれないので.
                        break;
                    }
                }
            }

            // 拡大率を調整しなおす
            if (tf.Direction != TextDirection.Vertical)
            {
                // The offset is added along the line direction: to Width for horizontal and
                // right-to-left text, to Height for vertical text.
                newBounds.Width += topRightOffsetX;
            }
            else
            {
                newBounds.Height += topRightOffsetX;
            }

            // For vertical text the width and height roles swap, so each flag keeps guarding the
            // extent along the lines.
            if (tf.Direction == TextDirection.Vertical)
            {
                bool b = overWidth;
                overWidth = overHeight;
                overHeight = b;
            }

            // 既存のサイズのままであってもよい (推定値の誤差が大きすぎそうなら、無理に大きくはしなくてよい)
            if (overWidth)
            {
                // With overWidth set, the width is not allowed to fall below the current width,
                // while a larger estimate is kept. Example: current width 50 and estimate 42 give
                // 50; an estimate of 58 stays 58.
                if (newBounds.Width < this.Bounds.Width)
                {
                    newBounds.Width = this.Bounds.Width;
                }
            }
            // The same floor applies to the height when overHeight is set, after the swap above
            // for vertical text.
            if (overHeight)
            {
                if (newBounds.Height < this.Bounds.Height)
                {
                    newBounds.Height = this.Bounds.Height;
                }
            }

            // 位置を調整する
            SizeD newSizeXY = SizeD.Empty;
            // Horizontal boxes keep their top-left corner. Vertical and right-to-left boxes keep
            // their top-right corner, because text grows leftward from the right edge.
            if (tf.Direction == TextDirection.Horizontal)
            {
                newSizeXY = this.Bounds.TopLeft - newBounds.TopLeft;
            }
            else
            {
                newSizeXY = this.Bounds.TopRight - newBounds.TopRight;
            }
            // Example for vertical text: current bounds at X 10 with width 50 have their right
            // edge at 60. A new 40-wide box at X 5 has its right edge at 45, so the offset of 15
            // moves it to X 20 and keeps the right edge at 60.
            newBounds.Offset(newSizeXY);

            return newBounds;
        }

        /// <summary>
        /// 文字列が空のときの編集可能な範囲を取得します。
        /// </summary>
        /// <param name="overWidth">複数行文字列のときに、幅の拡大を抑止するかの値</param>
        /// <param name="overHeight">複数行文字列のときに、高さの拡大を抑止するかの値</param>
        /// <returns>文字列が空のときの編集可能な範囲</returns>
        public RectD GetEmptyBounds(bool overWidth, bool overHeight)
        {
            // 文字列が空のときなど文字が表示できない場合は、フォントサイズで領域の幅・高さを調整する。
            // 文字列が未入力のときも領域付近をクリックしやすくしておくため
            double w = this.Font.GetFontSize(UnitType.Millimeter);
            // w and h start at the font size in millimetres, and the side along the text line is
            // made 1.5 times longer. Example: a 10 mm font gives 15 x 10 for horizontal text and
            // 10 x 15 for vertical text.
            double h = w;
            if (this.Frame.Direction != TextDirection.Vertical)
            {
                w *= 1.5;
            }
            else
            {
                h *= 1.5;
            }
            // The box starts at the origin, so the offset below moves it by exactly the amount
            // that brings its kept corner onto the current bounds' corner.
            RectD newBounds = RectD.Empty;
            newBounds.Size = new SizeD(w, h);
            // 位置を調整する
            SizeD newSizeXY = SizeD.Empty;
            if (this.Frame.Direction == TextDirection.Horizontal)
            {
                newSizeXY = this.Bounds.TopLeft - newBounds.TopLeft;
            }
            else
            {
                newSizeXY = this.Bounds.TopRight - newBounds.TopRight;
            }
            newBounds.Offset(newSizeXY);

            // Here the flags are not swapped for vertical text: overWidth always guards Width and
            // overHeight always guards Height.
            if (overWidth)
            {
                if (newBounds.Width < this.Bounds.Width)
                {
                    newBounds.Width = this.Bounds.Width;
                }
            }
            if (overHeight)
            {
                if (newBounds.Height < this.Bounds.Height)
                {
                    newBounds.Height = this.Bounds.Height;
                }
            }
            return newBounds;
        }

        /// <summary>
        /// テキストの初期サイズを取得します
        /// </summary>
        /// <param name="oldFont">フォントの変更前の値</param>
        /// <param name="overWidth">複数行文字列のときに、幅の拡大を抑止するかの値</param>
        /// <param name="overHeight">複数行文字列のときに、高さの拡大を抑止するかの値</param>
        /// <returns>テキストの初期サイズ</returns>
        public RectD GetInitBounds(TextFont oldFont, bool overWidth, bool overHeight)
        {
            // 初期サイズ算出の前にストレッチ値を初期化しておく
            this.Font.StretchX = 100;
            // The stretch values are written into this shape's own font, not a copy, so calling
            // GetInitBounds resets the shape's stretch as a side effect.
            this.Font.StretchY = 100;

            // サイズを取得する
            RectD d = GetDefaultBounds(oldFont, overWidth, overHeight);
            if (this.Frame.Direction != TextDirection.Vertical)
            {
                // A 0.05 margin is added along the text line direction only. Example: a horizontal
                // estimate of 30 x 8 becomes 30.05 x 8.
                d.Width += 0.05;
            }
            else
            {
                d.Height += 0.05;
            }
            return d;
        }

        /// <summary>
        /// オブジェクトのサイズを変更します。
        /// </summary>
        /// <param name="type">変更タイプ</param>
        /// <param name="baseParts">変更前のデータ</param>
        /// <param name="newBounds">設定後の矩形情報</param>
        /// <param name="keys">修飾キーを返す列挙型</param>
        /// <returns>設定後の矩形情報</returns>
        public virtual RectD Resize(uint type, CorePartsBase baseParts, RectD newBounds, Keys keys)
        {
            // A zero width or height is returned as is, to avoid a zero divide in the ratios
            // below.
            if (newBounds.Width == 0 || newBounds.Height == 0)
            {
                return newBounds;
            }

            // baseParts is expected to be a TextBase; for any other part the as-cast yields null,
            // and any branch below that reads textBase throws NullReferenceException.
            TextBase textBase = baseParts as TextBase;
            // Ratios are taken against the original shape's bounds, not the current ones, so
            // repeated resize events during a drag do not compound.
            double xRatio = newBounds.Width / baseParts.Bounds.Width;
            // Example: a source box of 100 x 50 resized to 80 x 60 gives xRatio 0.8 and yRatio
            // 1.2.
            double yRatio = newBounds.Height / baseParts.Bounds.Height;

            // InDependFrame scales font size and spacing to the new box; every other stretch type
            // keeps the font size and changes StretchX and StretchY instead.
            if (this.TextStretch.Type == StretchType.InDependFrame)
            {
                // 標準ストレッチの場合

                if (xRatio != 1 && yRatio != 1)
                {
                    // 縦横比が同じでないとき

                    // 比率の小さい方に合わせて、フォントサイズを設定する
                    double r = (xRatio <= yRatio) ? xRatio : yRatio;
                    // oldFont is a clone of the source part's font, so the new size is computed
                    // from the source size and not from this shape's size after earlier steps of
                    // the same drag.
                    TextFont oldFont = textBase.Font.Clone();
                    // 決めうちとせず、可能な限り調整する
                    double newFontSize = oldFont.Size * r;
                    // With the ratios from the example above, r is 0.8, so a source size of 12
                    // becomes 9.6 before it is clamped to the configured font size range.
                    newFontSize = this.LimitFontSize(newFontSize);
                    this.Font.Size = newFontSize;

                    // 連動して、文字間隔も変える.
                    double csp = textBase.Frame.CharacterSpacing * r;
                    // Spacing scales with the same ratio but is capped only from above; a shrunk
                    // value is kept as computed.
                    if (csp > CoreConfigSettings.TextFrame.MaximumCharacterSpacing)
                    {
                        csp = CoreConfigSettings.TextFrame.MaximumCharacterSpacing;
                    }
                    double lsp = textBase.Frame.LineSpacing * r;
                    if (lsp > CoreConfigSettings.TextFrame.MaximumLineSpacing)
                    {
                        lsp = CoreConfigSettings.TextFrame.MaximumLineSpacing;
                    }
                    this.Frame.CharacterSpacing = csp;
                    this.Frame.LineSpacing = lsp;
                }
                else if (xRatio != 1 || yRatio != 1)
                {
                    // 縦横比が同じときは、間延びしないように、幅・高さが元以下であれば、フォントサイズを下げる.
                    TextFont oldFont = textBase.Font.Clone();

                    // Only one side changed. A clone of the source part, aligned top-left,
                    // measures the tight text extent with the source font, so the shrink test
                    // compares against the text's real size rather than the box. Growing a side
                    // leaves font and spacing unchanged.
                    TextBase fsTextBase = (TextBase)baseParts.Clone();
                    fsTextBase.Frame.TextAlignment = TextAlignment.Left;
                    fsTextBase.Frame.LineAlignment = LineAlignment.Top;
                    RectD r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                    if (xRatio < 1)
                    {
                        if (newBounds.Width < r.Width)
                        {
                            // The ratio is now taken against the tight text width rather than the
                            // source box. Example: a tight width of 50 and a new width of 40 give
                            // 0.8, so a source size of 10 is first tried as 8.
                            xRatio = newBounds.Width / r.Width;
                            double orgFontSize = oldFont.Size;
                            // When even the first guess lies outside the font size range, the font
                            // is left as it was, but the spacing below is still scaled by xRatio.
                            if (this.IsLimitInFontSize(orgFontSize * xRatio))
                            {
                                fsTextBase.Font.Size = orgFontSize * xRatio;

                                r = fsTextBase.GetDefaultBounds(oldFont, false, false);

                                // The font is stepped down by 1% of the original size until the
                                // tight extent fits, or until the next step would leave the font
                                // size limits.
                                while (r.Width >= newBounds.Width)
                                {
                                    // The loop leaves fsTextBase at the last in-range size it
                                    // tried; that size, clamped once more, becomes this shape's
                                    // font size.
                                    xRatio -= 0.01;
                                    if (!this.IsLimitInFontSize(orgFontSize * xRatio))
                                    {
                                        break;
                                    }
                                    fsTextBase.Font.Size = orgFontSize * xRatio;
                                    r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                                }
                                double nowFontSize = fsTextBase.Font.Size;
                                nowFontSize = this.LimitFontSize(nowFontSize);
                                this.Font.Size = nowFontSize;
                            }

                            // 連動して、文字間隔も変える.
                            if (this.Frame.Direction != TextDirection.Vertical)
                            {
                                // Spacing follows the shrunk axis: character spacing for
                                // horizontal text, line spacing for vertical text, both scaled
                                // from the clone's frame, which still holds the source values.
                                this.Frame.CharacterSpacing = fsTextBase.Frame.CharacterSpacing * xRatio;
                            }
                            else
                            {
                                this.Frame.LineSpacing = fsTextBase.Frame.LineSpacing * xRatio;
                            }
                        }
                    }
                    else if (yRatio < 1)
                    {
                        // The height branch mirrors the width branch and is reached only when the
                        // width did not shrink.
                        if (newBounds.Height < r.Height)
                        {
                            yRatio = newBounds.Height / r.Height;
                            double orgFontSize = oldFont.Size;
                            if (this.IsLimitInFontSize(orgFontSize * xRatio))
                            {
                                fsTextBase.Font.Size = orgFontSize * yRatio;
                                r = fsTextBase.GetDefaultBounds(oldFont, false, false);

                                while (r.Height >= newBounds.Height)
                                {
                                    yRatio -= 0.01;
                                    if (!this.IsLimitInFontSize(orgFontSize * yRatio))
                                    {
                                        break;
                                    }
                                    fsTextBase.Font.Size = orgFontSize * yRatio;
                                    r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                                }
                                double nowFontSize = fsTextBase.Font.Size;
                                nowFontSize = this.LimitFontSize(nowFontSize);
                                this.Font.Size = nowFontSize;
                            }

                            // 連動して、文字間隔も変える.
                            if (this.Frame.Direction != TextDirection.Vertical)
                            {
                                // Along the height, horizontal text scales its line spacing and
                                // vertical text its character spacing.
                                this.Frame.LineSpacing = fsTextBase.Frame.LineSpacing * yRatio;
                            }
                            else
                            {
                                this.Frame.CharacterSpacing = fsTextBase.Frame.CharacterSpacing * yRatio;
                            }
                        }
                    }
                }
                // 描画領域を設定しなおします。
                this.Bounds = newBounds;

                // 再計算された Bounds情報を返します
                return this.Bounds;
            }
            else
            {
                // 変更後のストレッチ値を、とりあえず算出しておく
                double stretchX = textBase.Font.StretchX * xRatio;
                // Example: StretchX 100 with xRatio 1.2 gives 120, and StretchY 100 with yRatio
                // 0.9 gives 90, before clamping.
                double stretchY = textBase.Font.StretchY * yRatio;

                // The clamp results are discarded here; only RegulateBounds uses the return value,
                // to end its search.
                this.LimitFontStretch(ref stretchX);
                this.LimitFontStretch(ref stretchY);

                // 描画領域を調整して、この大きさで描画されるストレッチ値・文字間隔・行間隔を算出する
                // 行間隔の調整で誤差が大きくなってしまう場合は、行間隔を調整して収めなおす。
                double cspAdj = textBase.Frame.CharacterSpacing;
                double lspAdj = textBase.Frame.LineSpacing;
                // The spacing scale follows the text axes: horizontal text spaces characters along
                // X, vertical text along Y.
                if (this.Frame.Direction != TextDirection.Vertical)
                {
                    cspAdj *= xRatio;
                    lspAdj *= yRatio;
                }
                else
                {
                    cspAdj *= yRatio;
                    lspAdj *= xRatio;
                }
                if (cspAdj > CoreConfigSettings.TextFrame.MaximumCharacterSpacing)
                {
                    cspAdj = CoreConfigSettings.TextFrame.MaximumCharacterSpacing;
                }
                if (lspAdj > CoreConfigSettings.TextFrame.MaximumLineSpacing)
                {
                    lspAdj = CoreConfigSettings.TextFrame.MaximumLineSpacing;
                }

                // RegulateBounds tunes stretchX only. It returns newBounds, or the source part's
                // bounds when the source text cannot be laid out.
                newBounds = this.RegulateBounds(baseParts, newBounds, xRatio, cspAdj, lspAdj, ref stretchX, ref stretchY);
                this.Font.StretchX = stretchX;
                this.Font.StretchY = stretchY;

                this.Frame.CharacterSpacing = cspAdj;
                // Stretch and spacing are written to the shape only after the search, so the trial
                // layouts inside RegulateBounds run on temporary copies of the font and frame.
                this.Frame.LineSpacing = lspAdj;

                // 描画領域を設定しなおします。
                Bounds = newBounds;
            }
            // 再計算された Bounds情報を返します
            return this.Bounds;
        }

        /// <summary>
        /// コマンドから開放サイズした後、各パラメータを再設定する.
        /// (パラメータに不正な値が設定されていたり、大きすぎたりしたときは、再設定する.)
        /// </summary>
        /// <param name="source"></param>
        public void Resized(TextBase source)
        {
            // Geometry, font values and spacing are copied back from source inside one update
            // pair; text, direction, alignment, wrapping and effect are left untouched.
            BeginUpdate();

            this.Bounds = source.Bounds;

            this.Font.Name = source.Font.Name;
            this.Font.Unit = source.Font.Unit;
            this.Font.Size = source.Font.Size;
            this.Font.Style = source.Font.Style;
            this.Font.StretchX = source.Font.StretchX;
            this.Font.StretchY = source.Font.StretchY;
            this.Font.Stroke = source.Font.Stroke.Clone();
            this.Font.Fill = source.Font.Fill.Clone();

            this.Frame.CharacterSpacing = source.Frame.CharacterSpacing;
            this.Frame.LineSpacing = source.Frame.LineSpacing;

            EndUpdate(true);
        }

        /// <summary>
        /// 項目の折返し数と同じとなるように指定したフィールドのストレッチ値を調整します。
        /// ストレッチ値は標準ストレッチ及び指定したフレームの文字間隔及び行間隔を基に算出します。
        /// </summary>
        /// <param name="baseParts">変更前のデータ</param>
        /// <param name="newBounds">描画領域</param>
        /// <param name="xRatio">描画領域の横幅の比率</param>
        /// <param name="csp">変更後文字間隔</param>
        /// <param name="lsp">変更後行間隔</param>
        /// <param name="stretchX">変更後ストレッチ値X</param>
        /// <param name="stretchY">変更後ストレッチ値Y</param>
        /// <returns>描画領域</returns>
        public RectD RegulateBounds(CorePartsBase baseParts, RectD newBounds, double xRatio, double csp, double lsp, ref double stretchX, ref double stretchY)
        {
            // This cast throws if baseParts is not a TextBase.
            TextBase textBase = (TextBase)baseParts;
            // The reference line count comes from the source part laid out in its own bounds with
            // its own font and frame.
            LineCollection orgLines = this.createLineTextInfo(textBase.Bounds,
                textBase.TextText.Text, textBase.Font, textBase.Frame);
            if (orgLines == null)
            {
                // Unmeasurable source text returns the source's bounds, so the caller's newBounds
                // is replaced by the old box, while stretchX and stretchY keep the values passed
                // in.
                return textBase.Bounds;
            }
            if (orgLines.Count == 0)
            {
                // 文字なし
                return textBase.Bounds;
            }

            // 行数と列数を変更後の図形の大きさで維持する
            CoreTextFont tempFont = this.Font.Clone();
            tempFont.StretchX = stretchX;
            tempFont.StretchY = stretchY;
            CoreTextFrame tempFrame = this.Frame.Clone();
            // Trial layout with the candidate stretch and spacing, before anything is written to
            // this shape.
            tempFrame.CharacterSpacing = csp;
            tempFrame.LineSpacing = lsp;
            // The candidate layout uses this shape's text with the trial font and frame in the new
            // bounds.
            LineCollection newLines = this.createLineTextInfo(newBounds, this.TextText.Text, tempFont, tempFrame);
            // 行数を比較して要素数をあわせる
            if (newLines.Count > orgLines.Count)
            {
                // 元の行数より多い場合、行数があうまで、ストレッチ値を減らす
                while (newLines.Count > orgLines.Count)
                {
                    // Each step lowers the horizontal stretch by 1 and lays the text out again.
                    // Example: the source has 2 lines and the candidate at 120 gives 3, so 119,
                    // 118 and so on are tried until 2 lines appear or the minimum stretch is
                    // reached.
                    stretchX = stretchX - 1;
                    // When the clamp applies, the loop ends without another layout, leaving
                    // stretchX at the limit.
                    bool b = this.LimitFontStretch(ref stretchX);
                    tempFont.StretchX = stretchX;
                    if (b)
                    {
                        break;
                    }
                    newLines = this.createLineTextInfo(newBounds, this.TextText.Text, tempFont, tempFrame);
                }
            }
            // 見落とされる文字がある
            // ストレッチ値を増やして行数をあわせる
            else if (newLines.Count < orgLines.Count)
            {
                while (newLines.Count < orgLines.Count)
                {
                    // A larger stretch widens each character, so the text wraps into more lines;
                    // the loop climbs by 1 until the counts match or the maximum stretch stops it.
                    stretchX = stretchX + 1;
                    bool b = this.LimitFontStretch(ref stretchX);
                    tempFont.StretchX = stretchX;
                    if (b)
                    {
                        break;
                    }
                    newLines = this.createLineTextInfo(newBounds, this.TextText.Text, tempFont, tempFrame);
                }
            }

            // The bounds are returned unchanged. Only stretchX and stretchY carry the result of
            // the search.
            return newBounds;
        }

        #region 内部メソッド(計算パートを関数化)

        /// <summary>
        /// 描画領域、編集テキスト、フォント情報、フレーム情報から行列情報を作成します。
        /// </summary>
        /// <param name="rect">描画領域</param>
        /// <param name="text">編集テキスト</param>
        /// <param name="font">フォント情報</param>
        /// <param name="frame">フレーム情報</param>
        /// <returns>行列情報</returns>
        private LineCollection createLineTextInfo(RectD rect, string text, TextFont font, TextFrame frame)
        {
            // A 1x1 bitmap is used only to get a Graphics for measuring; nothing is drawn on it.
            Bitmap b = new Bitmap(1, 1);
            Graphics g = Graphics.FromImage(b);
            PstyleDrawing d = new PstyleDrawing();
            // libgdiplus はページ単位によらず 96 dpi のピクセルで (整数に丸めて) 計るので、ピクセル単位の
            // ページに 1/10 ポイント単位のフォントを置いて計る。行情報の座標は MeasureScale 倍の値。
            g.PageUnit = GraphicsUnit.Pixel;

            // フォントファミリーを取得する
            EvvoDex.Core.Common.Drawing cd = EvvoDex.Core.Common.Drawing.Instance;
            // GetFontFamily's result is cast with as, so anything other than a FontFamily counts
            // as missing.
            FontFamily font_family = cd.GetFontFamily(font.Name) as FontFamily;
            FontStyle fontStyle = d.ToFontStyle(font.Style);
            // A null return means the font family is not installed or does not offer the style.
            // Every caller treats null as "cannot measure" and keeps the current bounds.
            if (font_family == null)
            {
                return null;
            }
            if (!font_family.IsStyleAvailable(fontStyle))
            {
                return null;
            }

            // フォントサイズ
            UnitType wt = UnitType.Millimeter; // ワールド座標.
            UnitType ut = UnitType.Millimeter; // ユーザー空間.
            // フォント.
            RectangleF r = d.ToRect(wt, rect); // 指定した大きさで!!
            // The box is scaled into the same units as the font below. Example: a box 50 mm wide
            // becomes 50 times MeasureScale pixels wide.
            r = new RectangleF(r.X * MeasureScale, r.Y * MeasureScale, r.Width * MeasureScale, r.Height * MeasureScale);
            // The font size in points times 10 is used as a pixel size, so one pixel equals a
            // tenth of a point, the same unit MeasureScale converts millimetres into. Example: a
            // 12 pt font becomes a 120-pixel font.
            Font f = new Font(font_family, Convert.ToSingle(font.GetFontSize(UnitType.Point) * 10), fontStyle, GraphicsUnit.Pixel);
            // スペース.
            float spaceX = Convert.ToSingle(frame.GetCharacterSpacing(ut)) * MeasureScale;
            float spaceY = Convert.ToSingle(frame.GetLineSpacing(ut)) * MeasureScale;
            // ストレッチ.
            float stretchX = Convert.ToSingle(font.StretchX / CoreConfigSettings.TextFont.DefaultStretch);
            // Stretch becomes a ratio against DefaultStretch; a stretch equal to DefaultStretch
            // gives 1 and leaves glyphs unscaled.
            float stretchY = Convert.ToSingle(font.StretchY / CoreConfigSettings.TextFont.DefaultStretch);

            // Spacing is divided by the stretch because the Graphics is scaled by the stretch
            // afterwards. For example, 2 mm spacing at stretch 1.5 is stored as 1.33, which draws
            // as 2 mm.
            spaceX /= stretchX;
            spaceY /= stretchY;

            // テキストの向き.
            TextDirection dir = frame.Direction;
            // フォーマット.
            StringFormat sf = (StringFormat)StringFormat.GenericTypographic.Clone();
            if (dir == TextDirection.Vertical)
            {
                sf.FormatFlags |= StringFormatFlags.DirectionVertical;
                // 空白の位置がちがってくるので、配慮.
                float temp = spaceX;
                // After the swap spaceX carries the line spacing and spaceY the character spacing,
                // so each value follows the screen axis it runs along in vertical text.
                spaceX = spaceY;
                spaceY = temp;
            }
            else
            {
                // The flag is cleared explicitly, because the format starts as a copy of
                // GenericTypographic.
                sf.FormatFlags &= ~StringFormatFlags.DirectionVertical;
            }
            // 中央の大き目の空きを配慮する.
            sf.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;

            // ワールド変換： ページ送りに従って、コンテキストを回転, スケール、平行移動 Graphics.Transform (.Rotate, .Scale, .Translate).
            switch (dir)
            {
                case TextDirection.HorizontalRightToLeft:
                case TextDirection.Vertical:
                    // The origin is moved to the right edge for right-to-left and vertical text,
                    // so positions are measured leftward from zero. rect is moved the same way so
                    // that the later Line and alignment math uses the same origin.
                    g.TranslateTransform(r.Right, r.Top, MatrixOrder.Prepend);
                    r.Offset(-r.Right, -r.Top);
                    rect.Offset(-rect.Right, -rect.Top);
                    break;
                case TextDirection.Horizontal:
                default:
                    // Horizontal text and any direction not listed put the origin at the frame's
                    // top-left corner.
                    g.TranslateTransform(r.Left, r.Top, MatrixOrder.Prepend);
                    r.Offset(-r.Left, -r.Top);
                    rect.Offset(-rect.Left, -rect.Top);
                    break;
            }
            // The scale is applied after the translate, so the frame corner stays fixed and only
            // glyph geometry stretches.
            g.ScaleTransform(stretchX, stretchY);

            // 文字列の1行をEnvironment.NewLine区切りで、1行を、その行の折り返しを盛り込んで、行列から行情報を抜き出す.
            LineCollection lines = d.createLineText(g, text, r, f, sf, frame,
                stretchX, stretchY, spaceX, spaceY);

            // 利用リソースを解放する.
            sf.Dispose();
            // The format, font, Graphics and bitmap are released only after createLineText has
            // returned, so the returned lines are used without them.
            f.Dispose();
            g.Dispose();
            b.Dispose();

            return lines;
        }

        #endregion

        #region 文字数を推定する

        /// <summary>
        /// 大きさの制限値を適用する (フォントサイズ)
        /// </summary>
        /// <param name="fontSize">フォントサイズ (指定値)</param>
        /// <returns>制限値を適用したフォントサイズ</returns>
        private double LimitFontSize(double fontSize)
        {
            // The font size is clamped to the configured minimum and maximum.
            if (fontSize < CoreConfigSettings.TextFont.MinimumSize)
            {
                fontSize = CoreConfigSettings.TextFont.MinimumSize;
            }
            else if (fontSize > CoreConfigSettings.TextFont.MaximumSize)
            {
                fontSize = CoreConfigSettings.TextFont.MaximumSize;
            }
            return fontSize;
        }

        /// <summary>
        /// 大きさの制限値に収められているかどうか (フォントサイズ)
        /// </summary>
        /// <param name="fontSize">フォントサイズ (指定値)</param>
        /// <returns>制限値範囲に収まるか</returns>
        private bool IsLimitInFontSize(double fontSize)
        {
            // Both ends count as inside: a size exactly equal to the minimum or the maximum
            // returns true. The resize loops use this to stop before stepping outside the range.
            if (fontSize < CoreConfigSettings.TextFont.MinimumSize)
            {
                return false;
            }
            else if (fontSize > CoreConfigSettings.TextFont.MaximumSize)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 拡大率の制限値を適用する
        /// </summary>
        /// <param name="stretch">拡大率 (参照渡し)</param>
        /// <returns>結果: true (制限値を適用した) / false (制限値を適用してない)</returns>
        private bool LimitFontStretch(ref double stretch)
        {
            // Returns true when the value was clamped. RegulateBounds uses this to stop its
            // search.
            bool applyStretch = false;
            if (stretch < CoreConfigSettings.TextFont.MinimumStretch)
            {
                stretch = CoreConfigSettings.TextFont.MinimumStretch;
                applyStretch = true;
            }
            else if (stretch > CoreConfigSettings.TextFont.MaximumStretch)
            {
                stretch = CoreConfigSettings.TextFont.MaximumStretch;
                applyStretch = true;
            }
            return applyStretch;
        }

        #endregion

        /// <summary>
        /// オブジェクトが所有するパーツの描画領域を設定します。
        /// </summary>
        /// <param name="unit">変更する描画領域の単位を指定する列挙型の値。</param>
        /// <param name="bounds">指定した単位系での、変更後の図形の描画領域。</param>
        public override void SetPartsBounds(UnitType unit, RectD bounds)
        {
            // The requested bounds are converted into this shape's unit before the comparison, so
            // the same size given in another unit is not treated as a resize.
            RectD r = UnitTypeConverter.ToRect(this.Unit, unit, bounds);
            // A change in width or height goes through Resize with this shape as its own base, so
            // the ratios are taken against the current bounds. A pure move keeps the size and is
            // passed to the base class.
            if (r.Width != this.Bounds.Width || r.Height != this.Bounds.Height)
            {
                // サイズが変わるときは、フォント・文字間隔も合わせて調整する.
                this.Resize((uint)HandleTypes.BoundsBottomRight, this, r, System.Windows.Forms.Keys.None);
                // Returning here skips the base call, so Resize alone sets the bounds for a size
                // change.
                return;
            }
            base.SetPartsBounds(unit, bounds);
        }

        /// <summary>
        /// オブジェクトのサイズを変更します。
        /// </summary>
        /// <param name="baseParts">変更前のデータ</param>
        /// <param name="newBounds">変更後の矩形情報</param>
        public void ResizeProp(CorePartsBase baseParts, RectD newBounds)
        {
            // A zero width or height ends the call with nothing changed, which also avoids a zero
            // divide in the ratios.
            if (newBounds.Width == 0 || newBounds.Height == 0)
            {
                return;
            }

            TextBase textBase = baseParts as TextBase;
            double xRatio = newBounds.Width / baseParts.Bounds.Width;
            double yRatio = newBounds.Height / baseParts.Bounds.Height;

            // 描画領域を変更したときのフォント調整を実施する.
            if (this.TextStretch.Type == StretchType.InDependFrame)
            {
                // The source line count is measured before any change; unmeasurable or empty text
                // ends the call with the shape untouched.
                LineCollection stringLines = this.createLineTextInfo(textBase.Bounds, textBase.TextText.Text, textBase.Font, textBase.Frame);
                if (stringLines == null)
                {
                    return;
                }
                if (stringLines.Count == 0)
                {
                    return;
                }

                // 標準ストレッチの場合.
                if (xRatio != 1 && yRatio != 1)
                {
                    // 縦横比が同じでないとき
                    // 低い位の比率でフォントサイズを調整する
                    double r = (xRatio <= yRatio) ? xRatio : yRatio;
                    TextFont oldFont = textBase.Font.Clone();
                    // 決めうちとせず、可能な限り調整する
                    double newFontSize = oldFont.Size * r;
                    newFontSize = this.LimitFontSize(newFontSize);
                    this.Font.Size = newFontSize;

                    // 連動して、文字間隔も変える.
                    double csp = textBase.Frame.CharacterSpacing * r;
                    if (csp > CoreConfigSettings.TextFrame.MaximumCharacterSpacing)
                    {
                        csp = CoreConfigSettings.TextFrame.MaximumCharacterSpacing;
                    }
                    double lsp = textBase.Frame.LineSpacing * r;
                    if (lsp > CoreConfigSettings.TextFrame.MaximumLineSpacing)
                    {
                        lsp = CoreConfigSettings.TextFrame.MaximumLineSpacing;
                    }
                    this.Frame.CharacterSpacing = csp;
                    this.Frame.LineSpacing = lsp;
                }
                else if (xRatio != 1 || yRatio != 1)
                {
                    // 縦横比が同じときは、間延びしないように、幅・高さが元以下であれば、フォントサイズを下げる.
                    TextFont oldFont = textBase.Font.Clone();

                    // This branch repeats the one-side shrink of Resize: the tight text extent is
                    // measured on a top-aligned clone of the source, and the font steps down until
                    // that extent fits the new side.
                    TextBase fsTextBase = (TextBase)baseParts.Clone();
                    fsTextBase.Frame.TextAlignment = TextAlignment.Left;
                    fsTextBase.Frame.LineAlignment = LineAlignment.Top;
                    RectD r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                    if (xRatio < 1)
                    {
                        if (newBounds.Width < r.Width)
                        {
                            xRatio = newBounds.Width / r.Width;
                            double orgFontSize = oldFont.Size;
                            if (this.IsLimitInFontSize(orgFontSize * xRatio))
                            {
                                fsTextBase.Font.Size = orgFontSize * xRatio;

                                r = fsTextBase.GetDefaultBounds(oldFont, false, false);

                                while (r.Width >= newBounds.Width)
                                {
                                    xRatio -= 0.01;
                                    if (!this.IsLimitInFontSize(orgFontSize * xRatio))
                                    {
                                        break;
                                    }
                                    fsTextBase.Font.Size = orgFontSize * xRatio;
                                    r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                                }
                                double nowFontSize = fsTextBase.Font.Size;
                                nowFontSize = this.LimitFontSize(nowFontSize);
                                this.Font.Size = nowFontSize;
                            }

                            // 連動して、文字間隔も変える.
                            if (this.Frame.Direction != TextDirection.Vertical)
                            {
                                this.Frame.CharacterSpacing = fsTextBase.Frame.CharacterSpacing * xRatio;
                            }
                            else
                            {
                                this.Frame.LineSpacing = fsTextBase.Frame.LineSpacing * xRatio;
                            }
                        }
                    }
                    else if (yRatio < 1)
                    {
                        if (newBounds.Height < r.Height)
                        {
                            yRatio = newBounds.Height / r.Height;
                            double orgFontSize = oldFont.Size;
                            if (this.IsLimitInFontSize(orgFontSize * yRatio))
                            {
                                fsTextBase.Font.Size = orgFontSize * yRatio;
                                r = fsTextBase.GetDefaultBounds(oldFont, false, false);

                                while (r.Height >= newBounds.Height)
                                {
                                    yRatio -= 0.01;
                                    if (!this.IsLimitInFontSize(orgFontSize * yRatio))
                                    {
                                        break;
                                    }
                                    fsTextBase.Font.Size = orgFontSize * yRatio;
                                    r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                                }
                                double nowFontSize = fsTextBase.Font.Size;
                                nowFontSize = this.LimitFontSize(nowFontSize);
                                this.Font.Size = nowFontSize;
                            }

                            // 連動して、文字間隔も変える.
                            if (this.Frame.Direction != TextDirection.Vertical)
                            {
                                this.Frame.LineSpacing = fsTextBase.Frame.LineSpacing * yRatio;
                            }
                            else
                            {
                                this.Frame.CharacterSpacing = fsTextBase.Frame.CharacterSpacing * yRatio;
                            }
                        }
                    }
                }
                // 文字間隔の調整で誤差が生じた場合はフォントサイズを調整する
                TextFont newFont = this.Font.Clone();
                // After the size and spacing changes, the text is laid out in the new bounds and
                // the font is nudged until the wrapped line count equals the source's, so the
                // resize keeps the number of lines.
                LineCollection newLines = this.createLineTextInfo(newBounds, this.TextText.Text, newFont, this.Frame);
                if (newLines.Count > stringLines.Count)
                {
                    // The font size is changed in steps of 0.1 until the wrapped line count equals
                    // the original. The size is held between 0.1 and 2000, so the search always
                    // ends.
                    while (newLines.Count > stringLines.Count)
                    {
                        // Example: the source has 3 lines and the new layout at size 10 has 4, so
                        // 9.9, 9.8 and so on are tried until 3 lines appear.
                        newFont.Size -= 0.1;
                        if (newFont.Size < 0.1)
                        {
                            newFont.Size = 0.1;
                            break;
                        }
                        newLines = this.createLineTextInfo(newBounds, this.TextText.Text, newFont, this.Frame);
                    }
                }
                else if (newLines.Count < stringLines.Count)
                {
                    while (newLines.Count < stringLines.Count)
                    {
                        // The search climbs by 0.1 while the text still wraps into fewer lines
                        // than the source.
                        newFont.Size += 0.1;
                        if (newFont.Size > 2000)
                        {
                            newFont.Size = 2000;
                            break;
                        }
                        newLines = this.createLineTextInfo(newBounds, this.TextText.Text, newFont, this.Frame);
                    }
                }
                // Only the size is taken from the trial font; the shape's other font values stay
                // as set above.
                this.Font.Size = newFont.Size;

                // 描画領域を設定しなおします。
                this.Bounds = newBounds;
            }
            else
            {
                // 変更後のストレッチ値を、とりあえず算出しておく
                double stretchX = textBase.Font.StretchX * xRatio;
                // The stretch path matches Resize: stretch values follow the ratios, spacing
                // follows the text axes, and RegulateBounds tunes stretchX to keep the line count.
                double stretchY = textBase.Font.StretchY * yRatio;

                this.LimitFontStretch(ref stretchX);
                this.LimitFontStretch(ref stretchY);

                // 描画領域を調整して、この大きさで描画されるストレッチ値・文字間隔・行間隔を算出する
                // 行間隔の調整で誤差が大きくなってしまう場合は、行間隔を調整して収めなおす。
                double cspAdj = textBase.Frame.CharacterSpacing;
                double lspAdj = textBase.Frame.LineSpacing;
                if (this.Frame.Direction != TextDirection.Vertical)
                {
                    cspAdj *= xRatio;
                    lspAdj *= yRatio;
                }
                else
                {
                    cspAdj *= yRatio;
                    lspAdj *= xRatio;
                }
                if (cspAdj > EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumCharacterSpacing)
                {
                    cspAdj = EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumCharacterSpacing;
                }
                if (lspAdj > EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumLineSpacing)
                {
                    lspAdj = EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumLineSpacing;
                }

                newBounds = this.RegulateBounds(baseParts, newBounds, xRatio, cspAdj, lspAdj, ref stretchX, ref stretchY);
                this.Font.StretchX = stretchX;
                this.Font.StretchY = stretchY;

                this.Frame.CharacterSpacing = cspAdj;
                this.Frame.LineSpacing = lspAdj;

                // 描画領域を設定しなおします。
                this.Bounds = newBounds;
            }
        }

        /// <summary>
        /// 文字列図形オブジェクトの大きさが最大を超えないように抑える.
        /// </summary>
        /// <param name="bounds">矩形情報</param>
        /// <returns>抑えた後の矩形情報</returns>
        private RectD LimitBoundsSize(RectD bounds)
        {
            // A capped box keeps its left and top edges and loses width or height on the right or
            // bottom.
            RectD newBounds = bounds;
            // Only the size is capped; the position is kept.
            if (newBounds.Width > PstyleConfigSettings.Parts.MaximumWidth)
            {
                newBounds.Width = PstyleConfigSettings.Parts.MaximumWidth;
            }
            if (newBounds.Height > PstyleConfigSettings.Parts.MaximumHeight)
            {
                newBounds.Height = PstyleConfigSettings.Parts.MaximumHeight;
            }
            return newBounds;
        }

        /// <summary>
        /// 参照設定パーツの矩形情報に従ってパーツの矩形情報を変更し、文字数から推測されるサイズに応じて、フォントサイズを変更します.
        /// </summary>
        /// <param name="baseParts">参照設定パーツ</param>
        /// <param name="newBounds">矩形情報</param>
        /// <returns>指定領域が小さすぎて指定フォントでは大きさが調整できない場合は-1、正常終了なら0、異常なら-2</returns>
        public int ResizeProportional(CorePartsBase baseParts, RectD newBounds)
        {
            if (newBounds.Width == 0 || newBounds.Height == 0)
            {
                // The return codes are -2 for a zero-size target or unmeasurable text, -1 when the
                // font would fall outside its size limits, and 0 on success.
                return -2;
            }

            // returnValue stays 0 unless the one-side shrink below hits the font size limits; the
            // -2 cases return directly.
            int returnValue = 0;

            TextBase textBase = baseParts as TextBase;
            double xRatio = newBounds.Width / baseParts.Bounds.Width;
            double yRatio = newBounds.Height / baseParts.Bounds.Height;

            if (this.TextStretch.Type == StretchType.InDependFrame)
            {
                // Unmeasurable or empty source text returns -2 before anything on the shape is
                // changed.
                LineCollection stringLines = this.createLineTextInfo(textBase.Bounds, textBase.TextText.Text, textBase.Font, textBase.Frame);
                if (stringLines == null)
                {
                    return -2;
                }
                if (stringLines.Count == 0)
                {
                    return -2;
                }

                // 標準ストレッチの場合.
                if (xRatio != 1 && yRatio != 1)
                {
                    // 縦横比が同じでないとき
                    // 低い位の比率でフォントサイズを調整する
                    double r = (xRatio <= yRatio) ? xRatio : yRatio;
                    TextFont oldFont = textBase.Font.Clone();
                    // 決めうちとせず、可能な限り調整する
                    double newFontSize = oldFont.Size * r;
                    newFontSize = this.LimitFontSize(newFontSize);
                    this.Font.Size = newFontSize;

                    // 連動して、文字間隔も変える.
                    double csp = textBase.Frame.CharacterSpacing * r;
                    if (csp > CoreConfigSettings.TextFrame.MaximumCharacterSpacing)
                    {
                        csp = CoreConfigSettings.TextFrame.MaximumCharacterSpacing;
                    }
                    double lsp = textBase.Frame.LineSpacing * r;
                    if (lsp > CoreConfigSettings.TextFrame.MaximumLineSpacing)
                    {
                        lsp = CoreConfigSettings.TextFrame.MaximumLineSpacing;
                    }
                    this.Frame.CharacterSpacing = csp;
                    this.Frame.LineSpacing = lsp;
                }
                else if (xRatio != 1 || yRatio != 1)
                {
                    // 縦横比が同じときは、間延びしないように、幅・高さが元以下であれば、フォントサイズを下げる.
                    TextFont oldFont = textBase.Font.Clone();

                    TextBase fsTextBase = (TextBase)baseParts.Clone();
                    fsTextBase.Frame.TextAlignment = TextAlignment.Left;
                    fsTextBase.Frame.LineAlignment = LineAlignment.Top;
                    RectD r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                    if (xRatio < 1)
                    {
                        if (newBounds.Width < r.Width)
                        {
                            xRatio = newBounds.Width / r.Width;
                            double orgFontSize = oldFont.Size;
                            if (this.IsLimitInFontSize(orgFontSize * xRatio))
                            {
                                fsTextBase.Font.Size = orgFontSize * xRatio;

                                r = fsTextBase.GetDefaultBounds(oldFont, false, false);

                                while (r.Width >= newBounds.Width)
                                {
                                    xRatio -= 0.01;
                                    if (!this.IsLimitInFontSize(orgFontSize * xRatio))
                                    {
                                        break;
                                    }
                                    fsTextBase.Font.Size = orgFontSize * xRatio;
                                    r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                                }
                                double nowFontSize = fsTextBase.Font.Size;
                                nowFontSize = this.LimitFontSize(nowFontSize);
                                this.Font.Size = nowFontSize;
                            }
                            else
                            {
                                // The font is clamped to the nearest limit and the caller is told
                                // the box is too small for the text at any allowed size.
                                this.Font.Size = this.LimitFontSize(orgFontSize * xRatio);

                                returnValue = -1;
                            }

                            // 連動して、文字間隔も変える.
                            if (this.Frame.Direction != TextDirection.Vertical)
                            {
                                this.Frame.CharacterSpacing = fsTextBase.Frame.CharacterSpacing * xRatio;
                            }
                            else
                            {
                                this.Frame.LineSpacing = fsTextBase.Frame.LineSpacing * xRatio;
                            }
                        }
                    }
                    else if (yRatio < 1)
                    {
                        if (newBounds.Height < r.Height)
                        {
                            yRatio = newBounds.Height / r.Height;
                            double orgFontSize = oldFont.Size;
                            if (this.IsLimitInFontSize(orgFontSize * yRatio))
                            {
                                fsTextBase.Font.Size = orgFontSize * yRatio;
                                r = fsTextBase.GetDefaultBounds(oldFont, false, false);

                                while (r.Height >= newBounds.Height)
                                {
                                    yRatio -= 0.01;
                                    if (!this.IsLimitInFontSize(orgFontSize * yRatio))
                                    {
                                        break;
                                    }
                                    fsTextBase.Font.Size = orgFontSize * yRatio;
                                    r = fsTextBase.GetDefaultBounds(oldFont, false, false);
                                }
                                double nowFontSize = fsTextBase.Font.Size;
                                nowFontSize = this.LimitFontSize(nowFontSize);
                                this.Font.Size = nowFontSize;
                            }
                            else
                            {
                                // Mirrors the width case: the clamped size is applied and -1 is
                                // reported to the caller.
                                this.Font.Size = this.LimitFontSize(orgFontSize * yRatio);

                                returnValue = -1;
                            }

                            // 連動して、文字間隔も変える.
                            if (this.Frame.Direction != TextDirection.Vertical)
                            {
                                this.Frame.LineSpacing = fsTextBase.Frame.LineSpacing * yRatio;
                            }
                            else
                            {
                                this.Frame.CharacterSpacing = fsTextBase.Frame.CharacterSpacing * yRatio;
                            }
                        }
                    }
                }
                // A nonzero code means the font limit was hit. The bounds are applied but the
                // line-count fine-tuning is skipped.
                if (returnValue != 0)
                {
                    this.Bounds = newBounds;

                    // 戻り値を返す
                    return returnValue;
                }
                // 文字間隔の調整で誤差が生じた場合はフォントサイズを調整する
                TextFont newFont = this.Font.Clone();
                // The line-count search runs only when no limit was hit; as in ResizeProp, it
                // moves the font size by 0.1 until the wrapped line count matches the source.
                LineCollection newLines = this.createLineTextInfo(newBounds, this.TextText.Text, newFont, this.Frame);
                if (newLines.Count > stringLines.Count)
                {
                    while (newLines.Count > stringLines.Count)
                    {
                        newFont.Size -= 0.1;
                        if (newFont.Size < 0.1)
                        {
                            newFont.Size = 0.1;
                            break;
                        }
                        newLines = this.createLineTextInfo(newBounds, this.TextText.Text, newFont, this.Frame);
                    }
                }
                else if (newLines.Count < stringLines.Count)
                {
                    while (newLines.Count < stringLines.Count)
                    {
                        newFont.Size += 0.1;
                        if (newFont.Size > 2000)
                        {
                            newFont.Size = 2000;
                            break;
                        }
                        newLines = this.createLineTextInfo(newBounds, this.TextText.Text, newFont, this.Frame);
                    }
                }
                this.Font.Size = newFont.Size;

                // 描画領域を設定しなおします。
                this.Bounds = newBounds;
            }
            else
            {
                // The stretch path does not change returnValue, so it ends with 0 whenever it is
                // reached.
                double stretchX = textBase.Font.StretchX * xRatio;
                double stretchY = textBase.Font.StretchY * yRatio;

                this.LimitFontStretch(ref stretchX);
                this.LimitFontStretch(ref stretchY);

                // 描画領域を調整して、この大きさで描画されるストレッチ値・文字間隔・行間隔を算出する
                // 行間隔の調整で誤差が大きくなってしまう場合は、行間隔を調整して収めなおす。
                double cspAdj = textBase.Frame.CharacterSpacing;
                double lspAdj = textBase.Frame.LineSpacing;
                if (this.Frame.Direction != TextDirection.Vertical)
                {
                    cspAdj *= xRatio;
                    lspAdj *= yRatio;
                }
                else
                {
                    cspAdj *= yRatio;
                    lspAdj *= xRatio;
                }
                if (cspAdj > EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumCharacterSpacing)
                {
                    cspAdj = EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumCharacterSpacing;
                }
                if (lspAdj > EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumLineSpacing)
                {
                    lspAdj = EvvoDex.Core.Common.ConfigSettings.TextFrame.MaximumLineSpacing;
                }
                // RegulateBounds may hand back the source part's bounds when the source text
                // cannot be laid out; that box is then assigned below.
                newBounds = this.RegulateBounds(baseParts, newBounds, xRatio, cspAdj, lspAdj, ref stretchX, ref stretchY);
                this.Font.StretchX = stretchX;
                this.Font.StretchY = stretchY;

                this.Frame.CharacterSpacing = cspAdj;
                this.Frame.LineSpacing = lspAdj;

                // 描画領域を設定しなおします。
                this.Bounds = newBounds;
            }

            // 戻り値を返す
            return returnValue;
        }

        #endregion
    }
}
