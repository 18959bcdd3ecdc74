/*
 * Text part whose displayed text is a formatted date: the stored DateTime as is, the current time,
 * or the stored DateTime shifted by year, month and day offsets, formatted with Format and
 * Culture. Each setter that can change that text wraps the change in BeginUpdate and
 * EndUpdate(true) and assigns a fresh TextText built from DateText, after the field is updated so
 * DateText sees the new value. Cloning and deserialization set the fields directly, then keep the
 * copied text or rebuild it once. Render refreshes the text on every draw in Now mode, and
 * InitParts refits the bounds to the text.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Drawing.Fx20;
using EvvoDex.Core.Parts;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Drawing.Fx20;
using TextText = EvvoDex.Pstyle.Common.TextText;

namespace EvvoDex.Pstyle.Parts.Text
{
    /// <summary>
    /// 日付パーツベースクラス
    /// </summary>
    [Serializable()]
    public class DateBase : TextBase
    {
        #region Private
        /// <summary>日付指定</summary>
        private DateTimeSpecified _dateTimeSpecified;
        /// <summary>日付データ</summary>
        private DateTime _dateTime = DateTime.Now;
        /// <summary>年オフセット</summary>
        private int _offsetYears = 0;
        /// <summary>月オフセット</summary>
        private int _offsetMonths = 0;
        /// <summary>日オフセット</summary>
        private int _offsetDays = 0;
        /// <summary>カルチャ</summary>
        private System.Globalization.CultureInfo _culture = System.Globalization.CultureInfo.CurrentUICulture;
        /// <summary>フォーマット</summary>
        private string _format = string.Empty;
        /// <summary>日付更新タイミング</summary>
        private DateUpdateTiming _dateUpdateTiming;
        /// <summary>初期化フラグ</summary>
        private bool _isInitialized = false;
        #endregion

        #region Public
        public string DateText
        {
            get
            {
                // Starts from the stored date; Fixed returns it unchanged, Now replaces it and
                // Offset shifts it.
                DateTime dateTime = DateTime;
                switch (DateTimeSpecified)
                {
                    case DateTimeSpecified.Now:
                        dateTime = DateTime.Now;
                        break;
                    // Years, then months, then days, in the same order the Offset setters use to
                    // check the range. The order matters at month ends: Jan 30 plus 1 month plus 1
                    // day gives Mar 1 (via Feb 28) in a common year, while adding the day first
                    // would give Feb 28 (via Jan 31).
                    case DateTimeSpecified.Offset:
                        dateTime = dateTime.AddYears(OffsetYears);
                        dateTime = dateTime.AddMonths(OffsetMonths);
                        dateTime = dateTime.AddDays((double)OffsetDays);
                        break;
                    case DateTimeSpecified.Fixed:
                        break;
                }
                // With the initial empty Format, DateTime.ToString uses the culture's general
                // pattern, so text can be built before any format is set.
                return dateTime.ToString(Format, Culture);
            }
        }

        /// <summary>
        /// 日付指定
        /// </summary>
        public virtual DateTimeSpecified DateTimeSpecified
        {
            get { return _dateTimeSpecified; }
            set
            {
                if (value != _dateTimeSpecified)
                {
                    BeginUpdate();
                    // The field is set before DateText is read, since DateText branches on it; a
                    // new TextText object is assigned rather than the current one edited, so the
                    // change passes through the TextText property.
                    _dateTimeSpecified = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// 日付
        /// </summary>
        public virtual DateTime DateTime
        {
            get { return _dateTime; }
            set
            {
                if (value != _dateTime)
                {
                    BeginUpdate();
                    _dateTime = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// Hidden from the property browser; it exposes the stored date as text in the current
        /// culture.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual string DateTimeString
        {
            get { return _dateTime.ToString(); }
            set
            {
                DateTime dateTime = _dateTime;
                // DateTime.TryParse uses the current culture; a string it cannot parse is ignored
                // without error, and a parsed value goes through the DateTime setter so the text
                // is rebuilt.
                if (DateTime.TryParse(value, out dateTime)) { DateTime = dateTime; }
            }
        }
        /// <summary>
        /// 年
        /// </summary>
        public virtual int Year
        {
            get { return _dateTime.Year; }
            set
            {
                // The allowed range is 1 to 9999. The rebuilt value carries only year through
                // second, so milliseconds are dropped, and the DateTime constructor still throws
                // when the day doesn't exist in the new year, such as Feb 29 moved to a non-leap
                // year.
                if (value < DateTime.MinValue.Year || value > DateTime.MaxValue.Year) { throw new ArgumentOutOfRangeException(); }
                if (value != _dateTime.Year) { DateTime = new DateTime(value, _dateTime.Month, _dateTime.Day, _dateTime.Hour, _dateTime.Minute, _dateTime.Second); }
            }
        }
        /// <summary>
        /// 月
        /// </summary>
        public virtual int Month
        {
            get { return _dateTime.Month; }
            set
            {
                // Allowed range is 1 to 12; a day past the new month's end throws from the
                // constructor, for example day 31 with Month set to 4.
                if (value < DateTime.MinValue.Month || value > DateTime.MaxValue.Month) { throw new ArgumentOutOfRangeException(); }
                if (value != _dateTime.Month) { DateTime = new DateTime(_dateTime.Year, value, _dateTime.Day, _dateTime.Hour, _dateTime.Minute, _dateTime.Second); }
            }
        }
        /// <summary>
        /// 日
        /// </summary>
        public virtual int Day
        {
            get { return _dateTime.Day; }
            set
            {
                // This check allows 1 to 31 whatever the month; a day the current month lacks,
                // such as 30 in February, is rejected by the DateTime constructor instead.
                if (value < DateTime.MinValue.Day || value > DateTime.MaxValue.Day) { throw new ArgumentOutOfRangeException(); }
                if (value != _dateTime.Day) { DateTime = new DateTime(_dateTime.Year, _dateTime.Month, value, _dateTime.Hour, _dateTime.Minute, _dateTime.Second); }
            }
        }
        /// <summary>
        /// 時
        /// </summary>
        public virtual int Hour
        {
            get { return _dateTime.Hour; }
            set
            {
                // MinValue.Hour is 0 and MaxValue.Hour is 23, so an hour outside 0 to 23 throws
                // here.
                if (value < DateTime.MinValue.Hour || value > DateTime.MaxValue.Hour) { throw new ArgumentOutOfRangeException(); }
                if (value != _dateTime.Hour) { DateTime = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, value, _dateTime.Minute, _dateTime.Second); }
            }
        }
        /// <summary>
        /// 分
        /// </summary>
        public virtual int Minute
        {
            get { return _dateTime.Minute; }
            set
            {
                // MinValue.Minute is 0 and MaxValue.Minute is 59, so only 0 to 59 is accepted.
                if (value < DateTime.MinValue.Minute || value > DateTime.MaxValue.Minute) { throw new ArgumentOutOfRangeException(); }
                if (value != _dateTime.Minute) { DateTime = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, _dateTime.Hour, value, _dateTime.Second); }
            }
        }
        /// <summary>
        /// 秒
        /// </summary>
        public virtual int Second
        {
            get { return _dateTime.Second; }
            set
            {
                // MinValue.Second is 0 and MaxValue.Second is 59, so only 0 to 59 is accepted.
                if (value < DateTime.MinValue.Second || value > DateTime.MaxValue.Second) { throw new ArgumentOutOfRangeException(); }
                if (value != _dateTime.Second) { DateTime = new DateTime(_dateTime.Year, _dateTime.Month, _dateTime.Day, _dateTime.Hour, _dateTime.Minute, value); }
            }
        }
        /// <summary>
        /// 年間隔
        /// </summary>
        public virtual int OffsetYears
        {
            get { return _offsetYears; }
            set
            {
                // 指定の範囲以外が入力されるとエラーにする
                DateTime dateTime = DateTime;
                // The candidate offset is tried on a copy of the stored date together with the
                // other two current offsets, in the same order as DateText; if the result would
                // pass DateTime.MaxValue or MinValue, AddYears, AddMonths or AddDays throws
                // ArgumentOutOfRangeException and the field stays unchanged. For example, a stored
                // year of 9999 with OffsetYears set to 1 throws. The trial uses the stored date
                // even in Now mode and runs even when the value is unchanged.
                try
                {
                    dateTime = dateTime.AddYears(value);
                    dateTime = dateTime.AddMonths(OffsetMonths);
                    dateTime = dateTime.AddDays((double)OffsetDays);
                }
                catch (Exception ex) { throw ex; }
                if (value != _offsetYears)
                {
                    BeginUpdate();
                    _offsetYears = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// 月間隔
        /// </summary>
        public virtual int OffsetMonths
        {
            get { return _offsetMonths; }
            set
            {
                // 指定の範囲以外が入力されるとエラーにする
                DateTime dateTime = DateTime;
                // Same trial as OffsetYears, with the candidate month offset in the middle step.
                try
                {
                    dateTime = dateTime.AddYears(OffsetYears);
                    dateTime = dateTime.AddMonths(value);
                    dateTime = dateTime.AddDays((double)OffsetDays);
                }
                catch (Exception ex) { throw ex; }
                if (value != _offsetMonths)
                {
                    BeginUpdate();
                    _offsetMonths = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// 日間隔
        /// </summary>
        public virtual int OffsetDays
        {
            get { return _offsetDays; }
            set
            {
                // 指定の範囲以外が入力されるとエラーにする
                DateTime dateTime = DateTime;
                // Same trial, with the candidate day offset in the last step; as a double it
                // covers any int.
                try
                {
                    dateTime = dateTime.AddYears(OffsetYears);
                    dateTime = dateTime.AddMonths(OffsetMonths);
                    dateTime = dateTime.AddDays((double)value);
                }
                catch (Exception ex) { throw ex; }
                if (value != _offsetDays)
                {
                    BeginUpdate();
                    _offsetDays = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// カルチャ
        /// </summary>
        public virtual System.Globalization.CultureInfo Culture
        {
            get { return _culture; }
            set
            {
                // Cultures are compared by their DateTimeFormat rather than by the culture object;
                // when these count as equal, the new culture is not stored. A null value throws
                // NullReferenceException here.
                if (!_culture.DateTimeFormat.Equals(value.DateTimeFormat))
                {
                    BeginUpdate();
                    _culture = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// 書式
        /// </summary>
        public virtual string Format
        {
            get { return _format; }
            set
            {
                // Null or empty is rejected, so once a format is set it can't return to the
                // initial empty string that makes Render skip drawing.
                if (string.IsNullOrEmpty(value)) { throw new ArgumentNullException(); }
                if (value != _format)
                {
                    BeginUpdate();
                    _format = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// 日付更新タイミング
        /// </summary>
        public virtual DateUpdateTiming DateUpdateTiming
        {
            get { return _dateUpdateTiming; }
            set
            {
                // DateText doesn't read this value, yet a change still rebuilds the text and
                // raises the update.
                if (value != _dateUpdateTiming)
                {
                    BeginUpdate();
                    _dateUpdateTiming = value;
                    TextText textText = new TextText();
                    textText.Text = DateText;
                    TextText = textText;
                    EndUpdate(true);
                }
            }
        }
        /// <summary>
        /// 初期化済みかどうかを表すフラグ
        /// </summary>
        public virtual bool IsInitialized
        {
            get { return _isInitialized; }
            // A plain flag: it raises no update and is not written by GetObjectData, so it is
            // false after deserialization.
            set { _isInitialized = value; }
        }
        #endregion

        #region Constractor and Destracor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DateBase()
            : base()
        {
            // 日付文字列を取得し、表示する文字列に設定する
            TextText.Text = DateText;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">クローンの元になるインスタンス</param>
        protected DateBase(DateBase source)
            : base(source)
        {
            // The date fields at the end are copied directly, without their setters, so they fire
            // no update events or text rebuilds while the clone is built.
            CreateEventHandler();
            // Visual properties go through their setters; Transform, stroke, fill, Frame, Shadow
            // and Effect are copied with Clone, and Font is filled field by field into this part's
            // own Font.
            Parent = source.Parent;
            Name = source.Name;
            Unit = source.Unit;
            Bounds = source.Bounds;
            Transform = source.Transform.Clone();
            Opacity = source.Opacity;
            Selected = source.Selected;
            Editable = source.Editable;
            Printable = source.Printable;
            Visible = source.Visible;
            Font.Name = source.Font.Name;
            Font.Unit = source.Font.Unit;
            Font.Size = source.Font.Size;
            Font.Style = source.Font.Style;
            Font.StretchX = source.Font.StretchX;
            Font.StretchY = source.Font.StretchY;
            Font.Stroke = source.Font.Stroke.Clone();
            Font.Fill = source.Font.Fill.Clone();
            // The source's current text is copied as it stands, not rebuilt from DateText, so a
            // Now-mode copy shows the same time as source until it next renders.
            TextText.Text = source.TextText.Text;
            Text = source.TextText.Text;
            Frame = source.Frame.Clone();
            Shadow = source.Shadow.Clone();
            Effect = source.Effect.Clone();
            TextStretch.Type = source.TextStretch.Type;
            _dateTimeSpecified = source.DateTimeSpecified;
            _dateTime = source.DateTime;
            _offsetYears = source.OffsetYears;
            _offsetMonths = source.OffsetMonths;
            _offsetDays = source.OffsetDays;
            // The culture object is shared with source, not copied.
            _culture = source.Culture;
            _format = source.Format;
            _dateUpdateTiming = source.DateUpdateTiming;
            _isInitialized = source.IsInitialized;
        }
        #endregion

        #region Public Override Method
        /// <summary>
        /// インスタンスを複製する
        /// </summary>
        public override PartsBase Clone() { return new DateBase(this); }
        #endregion

        #region Serialize

        public Version CurrentVersion
        {
            // Stored under DateBase_Version, a key separate from the base part's, and compared in
            // the deserialization constructor.
            get { return new Version(1, 0); }
        }
        /// <summary>
        /// デシリアライズ用コンストラクタ
        /// </summary>
        protected DateBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version version = (Version)info.GetValue("DateBase_Version", typeof(Version));
            // The date fields are read only for version 1.0 or later; otherwise they keep their
            // initializer values, including DateTime.Now for the date.
            if (version >= new Version(1, 0))
            {
                // Fields are set directly so no update events fire while the object is restored;
                // the text is rebuilt once afterwards.
                _dateTimeSpecified = (DateTimeSpecified)info.GetValue("DateTimeSpecified", typeof(DateTimeSpecified));
                _dateTime = (DateTime)info.GetValue("DateTime", typeof(DateTime));
                _offsetYears = (int)info.GetValue("OffsetYears", typeof(int));
                _offsetMonths = (int)info.GetValue("OffsetMonths", typeof(int));
                _offsetDays = (int)info.GetValue("OffsetDays", typeof(int));
                _culture = (System.Globalization.CultureInfo)info.GetValue("Culture", typeof(System.Globalization.CultureInfo));
                _format = (string)info.GetValue("Format", typeof(string));
                _dateUpdateTiming = (DateUpdateTiming)info.GetValue("DateUpdateTiming", typeof(DateUpdateTiming));
            }
            // 日付文字列を取得し、表示する文字列に設定する
            TextText.Text = DateText;
        }
        /// <summary>
        /// シリアライズ用メソッド
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Keys and types must match those read in the deserialization constructor.
            info.AddValue("DateBase_Version", CurrentVersion);
            info.AddValue("DateTimeSpecified", DateTimeSpecified);
            info.AddValue("DateTime", DateTime);
            info.AddValue("OffsetYears", OffsetYears);
            info.AddValue("OffsetMonths", OffsetMonths);
            info.AddValue("OffsetDays", OffsetDays);
            info.AddValue("Culture", Culture);
            info.AddValue("Format", Format);
            info.AddValue("DateUpdateTiming", DateUpdateTiming);
        }
        #endregion

        #region Public Method
        /// <summary>
        /// 描画用のメソッド
        /// </summary>
        /// <param name="drawingObject">描画に使うインスタンス</param>
        public override void Render(object drawingObject)
        {
            // While Format is empty, its value until the setter is first used, nothing is drawn,
            // not even by the base part.
            if (string.IsNullOrEmpty(Format)) { return; }

            // 描画要求時に現在時間なら日付文字列を取得し、表示する文字列に設定する
            if (DateTimeSpecified == DateTimeSpecified.Now)
            {
                TextText.Text = DateText;
            }
            base.Render(drawingObject);
        }
        /// <summary>
        /// 初期サイズに合わせて配置し直し、リサイズできたかどうかを返す
        /// </summary>
        public bool InitParts()
        {
            // The current wrapping is saved and NoWrap forced while the bounds are computed and
            // resized, then restored on every path before returning.
            TextWrapping wrapping = Frame.Wrapping;
            Frame.Wrapping = TextWrapping.NoWrap;

            // The bounds before refitting become the target passed to ResizeProportional.
            RectD rect = Bounds;

            // Bounds are first reset to the initial size for the current font, with both flags
            // false, before resizing toward the old rectangle.
            Bounds = GetInitBounds(Font, false, false);
            int Count = ResizeProportional(this, rect);
            // A result of -1 falls back to the unresized initial bounds; only -2 returns false,
            // and any other result, -1 included, returns true.
            if (Count == -1)
            {
                Bounds = GetInitBounds(Font, false, false);
            }
            Frame.Wrapping = wrapping;
            if (Count == -2)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
