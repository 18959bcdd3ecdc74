/*
 * Represents an image part made of three sub-objects: the image source, an adjustment applied to
 * it, and display attributes. Changing and ChangingCancel events from all three go to the base
 * handlers. Each Changed event has its own handler, which keeps a cached adjusted image,
 * _adjustmentSource, in step and then reports the change. The cache is rebuilt when the source or
 * adjustment changes and on deserialization; Render uses it on screen but builds a fresh one when
 * printing. SetEventHandler attaches delegates that CreateEventHandler assigns, so those must
 * already be assigned when it runs, or the Changed events are attached to nothing.
 */
using System;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Images
{
    /// <summary>
    /// 画像を表示する機能を持ったオブジェクトを実装するクラスです。
    /// </summary>
    [Serializable()]
    public class ImageBase : PartsBase
    {
        #region インスタンス変数
        private ImageSource _source = new ImageSource();
        private ImageAdjustment _adjustment = new ImageAdjustment();
        private ImageAttributes _attributes = new ImageAttributes();
        /// <summary>
        /// Holds the adjusted image produced from Source and Adjustment. It stays null until built,
        /// and while it is null Render draws Source as it is.
        /// </summary>
        protected ImageSource _adjustmentSource = null;
        /// <summary>
        /// These are the delegates for the three Changed events, assigned in CreateEventHandler and
        /// attached in SetEventHandler and the Source setter.
        /// </summary>
        protected EventHandler ImageSourceChanged_EventHandler;
        protected EventHandler ImageAdjustmentChanged_EventHandler;
        protected EventHandler ImageAttributesChanged_EventHandler;
        #endregion

        #region プロパティー
        #region オブジェクトから(ObjectBase)
        /// <summary>
        /// 表示形式を取得/設定を行います。
        /// </summary>
        /// <remarks>ここでは属性の線の表示形式も更新します。</remarks>
        public override UnitType Unit
        {
            get { return base.Unit; }
            set
            {
                // Besides the base unit, the attribute pen's unit is updated so the pen follows
                // the same unit.
                if (value != Unit)
                {
                    BeginUpdate();
                    Attributes.Stroke.Unit = value;
                    base.Unit = value;
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region PartsBase

        /// <summary>
        /// 描画オブジェクトを表現するのに必要な初期サイズを取得します。
        /// </summary>
        public override SizeD DefaultSize
        {
            get
            {
                // The initial size is the image's own size expressed in the current unit;
                // ImageSourceChanged applies it to a part that has no size yet.
                return Source.GetImageSize(Unit);
            }
        }

        #endregion

        [System.ComponentModel.Browsable(false)]
        public virtual ImageSource AdjustmentSource
        {
            get { return _adjustmentSource; }
        }

        /// <summary>
        /// ソースを取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual ImageSource Source
        {
            get { return _source; }
            set
            {
                // 購読を新しいソースへ移し、ソースの変更として扱います。
                BeginUpdate();
                _source.Changing -= Changing_EventHandler;
                _source.ChangingCancel -= ChangingCancel_EventHandler;
                _source.Changed -= ImageSourceChanged_EventHandler;
                // The value must not be null, because its events are subscribed right after
                // assignment. There is no same-instance check, so reassigning the current source
                // still runs the full change handling below.
                _source = value;
                _source.Changing += Changing_EventHandler;
                _source.ChangingCancel += ChangingCancel_EventHandler;
                _source.Changed += ImageSourceChanged_EventHandler;
                // The change handler is called directly so that a newly assigned source gets the
                // same size default, adjustment reset and cache rebuild as an edit to the current
                // one.
                ImageSourceChanged(value, EventArgs.Empty);
                EndUpdate(true);
            }
        }

        /// <summary>
        /// 調整を取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual ImageAdjustment Adjustment
        {
            get { return _adjustment; }
        }

        /// <summary>
        /// 属性を取得します。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public virtual ImageAttributes Attributes
        {
            get { return _attributes; }
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// ImageBaseクラスのインスタンスを初期化します。
        /// </summary>
        public ImageBase()
            : base()
        {
            #region イベントハンドラーを設定
            SetEventHandler();
            #endregion
        }

        /// <summary>
        /// ImageBaseクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="source">複製元のインスタンス</param>
        protected ImageBase(ImageBase source)
            : base(source)
        {
            #region オブジェクトの複製
            // Fields are assigned directly rather than through setters, so copying raises no
            // change notification; SetEventHandler below wires up the clones.
            _source = source.Source.Clone();
            _adjustment = source.Adjustment.Clone();
            _attributes = source.Attributes.Clone();

            // The cached adjusted image is copied only when the source has one; otherwise it stays
            // null.
            if (source.AdjustmentSource != null)
            {
                _adjustmentSource = source.AdjustmentSource.Clone();
            }

            #endregion

            #region イベントハンドラーを設定
            SetEventHandler();
            #endregion
        }
        #endregion

        #region Cloneメソッド
        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製され、設定が同一のインスタンス</returns>
        public override PartsBase Clone()
        {
            return new ImageBase(this);
        }
        #endregion

        #region ISerializableメンバ

        /// <summary>
        /// 現在のオブジェクトのバージョン情報を取得します。
        /// </summary>
        public System.Version CurrentVersion
        {
            get { return new System.Version(1, 0); }
        }

        /// <summary>
        /// SerializationInfo オブジェクトからオブジェクトを初期化するのに必要なデータを取得し、新たに初期化した ImageBase クラスのインスタンスに格納します。
        /// </summary>
        /// <param name="info">SerializationInfoオブジェクト</param>
        /// <param name="context">StreamingContextオブジェクト</param>
        protected ImageBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version verValue = (Version)info.GetValue("ImageBase_Version", typeof(Version));

            if (verValue >= new Version(1, 0))
            {
                // The fields are replaced directly, without notifications, and only for version
                // 1.0 data. The cache is rebuilt afterwards in either case, and SetEventHandler
                // wires whichever instances end up in the fields.
                _source = (ImageSource)info.GetValue("Source", typeof(ImageSource));
                _adjustment = (ImageAdjustment)info.GetValue("Adjustment", typeof(ImageAdjustment));
                _attributes = (ImageAttributes)info.GetValue("Attributes", typeof(ImageAttributes));
            }

            _adjustmentSource = Drawing.Instance.GetAdjustmentSource(Source, Adjustment);
            SetEventHandler();
        }

        /// <summary>
        /// SerializationInfo オブジェクトに、ImageBase オブジェクトを .NET Framework リモート処理形式でシリアル化するのに必要なデータを設定します。
        /// </summary>
        /// <param name="info">SerializationInfoオブジェクト</param>
        /// <param name="context">StreamingContextオブジェクト</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("ImageBase_Version", CurrentVersion);

            info.AddValue("Source", Source);
            info.AddValue("Adjustment", Adjustment);
            info.AddValue("Attributes", Attributes);
        }
        #endregion

        /// <summary>
        /// イベントハンドラーを作成します。
        /// </summary>
        protected override void CreateEventHandler()
        {
            base.CreateEventHandler();
            // The base handlers are created first; the three image delegates are what
            // SetEventHandler later attaches to the Changed events.
            ImageSourceChanged_EventHandler = new EventHandler(ImageSourceChanged);
            ImageAdjustmentChanged_EventHandler = new EventHandler(ImageAdjustmentChanged);
            ImageAttributesChanged_EventHandler = new EventHandler(ImageAttributesChanged);
        }
        
        /// <summary>
        /// イベントハンドラーを設定します。
        /// </summary>
        protected virtual void SetEventHandler()
        {
            // 変更処理
            _source.Changing += Changing_EventHandler;
            _source.ChangingCancel += ChangingCancel_EventHandler;
            _adjustment.Changing += Changing_EventHandler;
            _adjustment.ChangingCancel += ChangingCancel_EventHandler;
            _attributes.Changing += Changing_EventHandler;
            _attributes.ChangingCancel += ChangingCancel_EventHandler;

            // 変更完了処理
            _source.Changed += ImageSourceChanged_EventHandler;
            // Each Changed event has its own handler. Source changes reset the adjustment and
            // rebuild the cache, adjustment changes rebuild the cache, and attribute changes only
            // report the change.
            _adjustment.Changed += ImageAdjustmentChanged_EventHandler;
            _attributes.Changed += ImageAttributesChanged_EventHandler;
        }

        /// <summary>
        /// オブジェクトを描画します。
        /// </summary>
        /// <param name="drawingObject">描画対象のオブジェクト。</param>
        public override void Render(object drawingObject)
        {
            Drawing draw = Drawing.Instance;
            draw.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            ImageSource imageSource = Source;

            // Without a cached adjusted image, the original source is drawn. When printing, a new
            // adjusted image is built from Source and Adjustment at this point instead of using
            // the cached one.
            if (AdjustmentSource != null)
            {
                if (draw.IsPrinting)
                {
                    imageSource = Drawing.Instance.GetAdjustmentSource(Source, Adjustment);
                }
                else
                {
                    imageSource = AdjustmentSource;
                }
            }

            draw.DrawImage(Bounds, imageSource, Attributes);
            draw.EndDraw();
        }

        /// <summary>
        /// ソース変更通知を受けます。
        /// </summary>
        /// <param name="sender">送信元オブジェクト</param>
        /// <param name="e">追加的イベント情報</param>
        protected virtual void ImageSourceChanged(object sender, EventArgs e)
        {
			// A part with no size yet takes the image's own size; a part that already has a size
			// keeps it.
			if (Size.IsEmpty)
			{
				Size = DefaultSize;
			}

            // Any adjustment made for the previous image is reset on a new source. The cache is
            // then rebuilt for the new source.
            Adjustment.Reset();
            _adjustmentSource = Drawing.Instance.GetAdjustmentSource(Source, Adjustment);
            OnChanged(sender);
        }

        /// <summary>
        /// 調整変更通知を受けます。
        /// </summary>
        protected virtual void ImageAdjustmentChanged(object sender, EventArgs e)
        {
            // Only the cache is rebuilt from the current source; the source itself and the
            // attributes are untouched.
            _adjustmentSource = Drawing.Instance.GetAdjustmentSource(Source, Adjustment);
            OnChanged(sender);
        }

        /// <summary>
        /// 属性変更通知を受けます。
        /// </summary>
        protected virtual void ImageAttributesChanged(object sender, EventArgs e)
        {
            // Attributes do not feed the cached adjusted image, so nothing is rebuilt and the
            // change is only reported.
            OnChanged(sender);
        }
    }
}
