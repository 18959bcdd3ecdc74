/*
 * Image part that draws its source through an ImageEffect, keeping an adjusted image in
 * _adjustmentSource that PstyleDrawing builds from Source, Adjustment and the effect. The effect's
 * Changing, ChangingCancel and Changed events are routed to the part's own handlers, so whichever
 * effect is current must be hooked up, by the public constructor or by the Effect setter. The
 * adjusted image is rebuilt when transparency or monotone settings change, after deserialization,
 * on UpdateData, and twice around each printed render. Serialization adds a version and the effect
 * to the base part's data.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Drawing.Fx20;

namespace EvvoDex.Pstyle.Parts.Images
{
    /// <summary>
    /// PStyle用画像パーツクラス
    /// </summary>
    [Serializable]
    public class ImageBase : Core.Parts.Images.ImageBase
    {
        #region Member Variable
        /// <summary>画像エフェクト</summary>
        private ImageEffect _effect = new ImageEffect();
        #endregion

        #region Public property
        /// <summary>
        /// 画像エフェクト
        /// </summary>
        public virtual ImageEffect Effect
        {
            get { return _effect; }
            set
            {
                // A null effect is rejected before anything changes, so the part always holds an
                // effect to subscribe to and to pass to PstyleDrawing.
                if (value == null) { throw new ArgumentNullException(); }
                if (value != _effect) 
                {
                    // The old effect is kept so its settings can be compared with the new one
                    // after the swap.
                    ImageEffect effect = _effect;
                    BeginUpdate();
                    // Handlers move from the old effect to the new one; without this the old
                    // effect would keep raising changes on this part and edits to the new one
                    // would go unnoticed.
                    _effect.Changing -= Changing_EventHandler;
                    _effect.ChangingCancel -= ChangingCancel_EventHandler;
                    _effect.Changed -= Changed_EventHandler;
                    _effect = value;
                    _effect.Changing += Changing_EventHandler;
                    _effect.ChangingCancel += ChangingCancel_EventHandler;
                    _effect.Changed += Changed_EventHandler;
                    // Only transparency and monotone settings trigger a rebuild of the adjusted
                    // image; if all five match, the existing _adjustmentSource is kept.
                    if (effect.Transparent != _effect.Transparent
                        || effect.TransparentColor != _effect.TransparentColor
                        || effect.TransparentRatio != _effect.TransparentRatio
                        || effect.MonotoneType != _effect.MonotoneType
                        || effect.MonotoneColor != _effect.MonotoneColor)
                    {
                        PstyleDrawing pstyleDrawing = new PstyleDrawing();
                        _adjustmentSource = pstyleDrawing.GetAdjustmentSource(Source, Adjustment, _effect, false);
                    }
                    EndUpdate(true);
                }
            }
        }
        #endregion

        #region Constractor and Destracor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ImageBase() : base()
        {
            _effect.Changing += Changing_EventHandler;
            _effect.ChangingCancel += ChangingCancel_EventHandler;
            _effect.Changed += Changed_EventHandler;
        }
        /// <summary>
        /// コピーコンストラクタ
        /// </summary>
        /// <param name="source">クローンの元になるインスタンス</param>
        protected ImageBase(ImageBase source) : base(source)
        {
            // Assigning through the setter subscribes the part to the cloned effect, which matters
            // because this constructor chains to base(source) rather than to the public
            // constructor that subscribes.
            Effect = source.Effect.Clone();
            // The source's adjusted image is cloned afterwards, replacing anything the setter
            // built, so the copy shows the same result without sharing the image object.
            if (source._adjustmentSource != null) 
            {
                _adjustmentSource = source._adjustmentSource.Clone();
            }
        }
        #endregion

        #region Public Override Method
        /// <summary>
        /// インスタンスを複製する
        /// </summary>
        public override Core.Parts.PartsBase Clone() { return new ImageBase(this); }
        #endregion

        #region Serialize
        /// <summary>
        /// シリアライズ用バージョン
        /// </summary>
        public Version CurrentVersion
        {
            get { return new Version(1, 0); }
        }
        /// <summary>
        /// デシリアライズ用コンストラクタ
        /// </summary>
        protected ImageBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // The effect is read only when the stored version is 1.0 or later; the setter
                // hooks up its events and UpdateData then rebuilds the adjusted image from the
                // restored Source, Adjustment and effect.
                Version version = (Version)info.GetValue("PstyleImageBase_Version", typeof(Version));
                if (version >= new Version(1, 0))
                {
                    Effect = (ImageEffect)info.GetValue("Effect", typeof(ImageEffect));
                    UpdateData();
                }
            }
            catch (SerializationException ex)
            {
                // A failed read is written to the console and rethrown unchanged, so
                // deserialization still fails.
                Console.WriteLine("Failed to serialize. Reason: " + ex.Message);
                throw;
            }
        }
        /// <summary>
        /// シリアライズ用メソッド
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            try
            {
                info.AddValue("PstyleImageBase_Version", CurrentVersion);
                // These keys must match the ones read in the deserialization constructor.
                info.AddValue("Effect", Effect);
            }
            catch (SerializationException ex)
            {
                Console.WriteLine("Failed to serialize. Reason: " + ex.Message);
                throw;
            }
        }

        #endregion

        #region UpdateData
        /// <summary>
        /// 再グループ化中などで Adjustment の変更イベントを通さずに Adjustment データを変更した場合にこのメソッドをコールして効果を反映
        /// </summary>
        public void UpdateData()
        {
            PstyleDrawing pstyleDrawing = new PstyleDrawing();
            // Same build as in the Effect setter, with the last argument false, but done without
            // checking what changed.
            _adjustmentSource = pstyleDrawing.GetAdjustmentSource(Source, Adjustment, _effect, false);
        }
        #endregion
        #region Public Method
        /// <summary>
        /// 描画用のメソッド
        /// </summary>
        /// <param name="drawingObject">描画に使うインスタンス</param>
        public override void Render(object drawingObject)
        {
            Core.Common.Drawing drawing = Core.Common.Drawing.Instance;
            drawing.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);

            ImageSource drawImageSource = Source;
            EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing pstyleDrawing = null;
            // When printing, the adjusted image is rebuilt with the last argument true for this
            // one draw.
            if (drawing.IsPrinting)
            {
                pstyleDrawing = new EvvoDex.Pstyle.Drawing.Fx20.PstyleDrawing();
                _adjustmentSource = pstyleDrawing.GetAdjustmentSource(Source, Adjustment, _effect, true);
            }
            // Any adjusted image replaces Source; otherwise the raw Source is drawn.
            if (AdjustmentSource != null) { drawImageSource = AdjustmentSource; }

            drawing.DrawImage(Bounds, drawImageSource, Attributes);
            drawing.EndDraw();
            // After a printed draw the adjusted image is rebuilt with false again, so later screen
            // renders don't keep the print version.
            if (pstyleDrawing != null)
            {
                _adjustmentSource = pstyleDrawing.GetAdjustmentSource(Source, Adjustment, _effect, false);
            }
        }
        #endregion
    }
}
