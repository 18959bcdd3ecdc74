/*
 * A serializable QR code part built on PartsBase. It holds a settings object, the text to encode
 * and an integer format type, and draws the code through PstyleDrawing. Each setter wraps its
 * change in BeginUpdate and EndUpdate(true). The settings object's Changing, ChangingCancel and
 * Changed events are forwarded to this part's handlers from construction, and the setter re-wires
 * them when the object is replaced. Setting Code runs FitBounds, which derives the cell size from
 * the shorter side of Bounds and grows Bounds when that cell size no longer fits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Pstyle.Common;
using EvvoDex.Pstyle.Drawing.Fx20;
using ConfigSettings = EvvoDex.Pstyle.Common.ConfigSettings;

namespace EvvoDex.Pstyle.Parts.Barcode
{
    /// <summary>
    /// Qrコードクラスです。
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Design", "CA1725:ParameterNamesShouldMatchBaseDeclaration")]
    public class QrCode : PartsBase
    {
        #region private変数

        /// <summary>
        /// Replace this only through the QrCodeInfo setter so that the event subscriptions follow
        /// the new object.
        /// </summary>
        private QrCodeInfo _qrCodeInfo = new QrCodeInfo();
        private string _code = string.Empty;
        private int _formatType = 0;

        #endregion

        #region パブリックプロパティ

        /// <summary>
        /// Qrコード情報
        /// </summary>
        public QrCodeInfo QrCodeInfo
        {
            get
            {
                return _qrCodeInfo;
            }

            set
            {
                // Null is rejected so that the subscriptions below always have an object to attach
                // to.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // Assigning the current settings object again raises no update and leaves the
                // subscriptions untouched.
                if (value != _qrCodeInfo)
                {
                    BeginUpdate();
                    // The event subscriptions are moved from the old settings object to the
                    // replacement.
                    _qrCodeInfo.Changing -= Changing_EventHandler;
                    _qrCodeInfo.ChangingCancel -= ChangingCancel_EventHandler;
                    _qrCodeInfo.Changed -= Changed_EventHandler;
                    _qrCodeInfo = value;
                    _qrCodeInfo.Changing += Changing_EventHandler;
                    _qrCodeInfo.ChangingCancel += ChangingCancel_EventHandler;
                    _qrCodeInfo.Changed += Changed_EventHandler;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// 文字列
        /// </summary>
        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                // An unchanged string skips both the refit and the update notification.
                if (value != _code)
                {
                    BeginUpdate();
                    _code = value;
                    // FitBounds runs between BeginUpdate and EndUpdate, so any CellSize or Bounds
                    // change it makes falls inside the same update as the new text.
                    FitBounds();
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// 整形タイプ
        /// </summary>
        public int FormatType
        {
            get
            {
                return _formatType;
            }

            set
            {
                // No range check is made, so any int is stored.
                if (value != _formatType)
                {
                    BeginUpdate();
                    _formatType = value;
                    EndUpdate(true);
                }
            }
        }

        #endregion

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        public QrCode()
            : base()
        {
            // Only the default settings object is subscribed here; the QrCodeInfo setter moves
            // these subscriptions whenever the object is replaced.
            _qrCodeInfo.Changing += Changing_EventHandler;
            _qrCodeInfo.ChangingCancel += ChangingCancel_EventHandler;
            _qrCodeInfo.Changed += Changed_EventHandler;
        }

        /// <summary>
        /// 指定したインスタンスのクローンを作成します。
        /// </summary>
        /// <param name="source">複製元</param>
        protected QrCode(QrCode source)
            : base(source)
        {
            // Assigning through the setters subscribes the cloned settings object and runs
            // FitBounds for the copied text. The settings are set first so the fit uses them.
            this.QrCodeInfo = source.QrCodeInfo.Clone();
            this.Code = source.Code;
            this.FormatType = source.FormatType;
        }

        /// <summary>
        /// インスタンスのクローンを作成します。
        /// </summary>
        /// <returns>クローンしたインスタンス</returns>
        public override PartsBase Clone()
        {
            return new QrCode(this);
        }

        /// <summary>
        /// 現在のバージョンを取得します。
        /// </summary>
        public Version CurrentVersion
        {
            get
            {
                // This value is written under QrCode_Version by GetObjectData and checked by the
                // deserializing constructor.
                return new Version(1, 0);
            }
        }

        /// <summary>
        /// 指定したSerializationInfoとStreamingContextから、新規にインスタンスを初期化します。
        /// </summary>
        /// <param name="info">シリアル化したオブジェクトのデータを格納するのに必要な情報を持つ、SerializationInfo</param>
        /// <param name="context">シリアル化したオブジェクトの送信元または送信先に関する、コンテキスト情報。</param>
        protected QrCode(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                Version formatterVersion = (Version)info.GetValue("QrCode_Version", typeof(Version));
                // For data tagged below 1.0, the three fields keep their initial values.
                if (formatterVersion >= new Version(1, 0))
                {
                    // Values go through the setters, so the settings object is wired to this part
                    // and Code triggers FitBounds. The settings come first so that the fit uses
                    // the restored settings.
                    this.QrCodeInfo = (QrCodeInfo)info.GetValue("QrCodeInfo", typeof(QrCodeInfo));
                    this.Code = (string)info.GetValue("Code", typeof(string));
                    this.FormatType = (int)info.GetValue("FormatType", typeof(int));
                }
            }
            catch (SerializationException e)
            {
                Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// ISerializableを実装して、シリアル化に必要なデータを取得します。
        /// </summary>
        /// <param name="info">シリアル化したオブジェクトのデータを格納するのに必要な情報を持つ、SerializationInfo。</param>
        /// <param name="context">シリアル化したオブジェクトの送信元または送信先に関する、コンテキスト情報。</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is added first. The keys below must match the ones the deserializing
            // constructor reads.
            base.GetObjectData(info, context);
            try
            {
                info.AddValue("QrCode_Version", this.CurrentVersion);
                info.AddValue("QrCodeInfo", this.QrCodeInfo);
                info.AddValue("Code", this.Code);
                info.AddValue("FormatType", this.FormatType);
            }
            catch (SerializationException e)
            {
                Console.WriteLine("Failed to serialize. Reason: " + e.Message);
                throw;
            }
        }

        /// <summary>
        /// 指定したグラフィックのビューポートの中に、描画を行います。
        /// </summary>
        /// <param name="drawingObject">描画を行うGraphicsオブジェクト</param>
        /// <remarks>指定するグラフィックのビューポートは、描画を行う外接矩形のサイズになるように設定します。</remarks>
        public override void Render(object drawingObject)
        {
            // A new PstyleDrawing is created on each call, while the Drawing instance is shared.
            // BeginDraw must come before DrawQr, and EndDraw closes the session.
            PstyleDrawing pstyleDrawing = new PstyleDrawing();
            EvvoDex.Core.Common.Drawing graphics = EvvoDex.Core.Common.Drawing.Instance;
            graphics.BeginDraw(drawingObject, this.Unit, this.RenderMatrix, this.Opacity);
            pstyleDrawing.DrawQr(graphics, this.Bounds, this.QrCodeInfo, this.Code);
            graphics.EndDraw();
        }

        /// <summary>
        /// デフォルト サイズを取得します。
        /// </summary>
        /// <returns>デフォルトサイズ</returns>
        public SizeD GetDefaultSize()
        {
            // With no text there is nothing to measure, so the current Bounds size is returned.
            SizeD size = this.Bounds.Size;
            if (!string.IsNullOrEmpty(this.Code))
            {
                PstyleDrawing pstyleDrawing = new PstyleDrawing();
                size = pstyleDrawing.GetQrSize(this.QrCodeInfo, this.Code, true);
            }
            return size;
        }

        /// <summary>
        /// QRコードがバーコードの囲む長方形に収まるように調整します。
        /// </summary>
        public void FitBounds()
        {
            // With no text, CellSize and Bounds are left unchanged.
            if (string.IsNullOrEmpty(this.Code))
            {
                return;
            }

            // The shorter side limits the square code, so it sets the available length.
            double size = Math.Min(this.Bounds.Size.Width, this.Bounds.Size.Height);

            // QRコードのモジュール数とクワイエットゾーンからセルのサイズを取得する
            this.GetDefaultSize();
            PstyleDrawing pstyleDrawing = new PstyleDrawing();
            // Modules plus quiet zone give the length in cells. For example, 21 modules and a
            // QuietZone of 4 give 25, and Bounds of 50 by 80 gives a size of 50 and a cellSize of
            // 2.
            int baseQRModuleLength = pstyleDrawing.GetQrModuleLength(this.QrCodeInfo, this.Code) + this.QrCodeInfo.QuietZone;
            double cellSize = size / baseQRModuleLength;
            // Raising the cell size to the configured minimum can make the required side larger
            // than the current bounds. If that minimum were 3 in the example, min would become 75.
            if (cellSize < ConfigSettings.Parts.MinimumQrCellSize)
            {
                cellSize = ConfigSettings.Parts.MinimumQrCellSize;
            }

            // The settings' CellSize setter raises its update events, which this part forwards.
            _qrCodeInfo.CellSize = cellSize;

            // 最低どの程度の大きさが必要かを調査する
            double min = cellSize * baseQRModuleLength;

            // 元の大きさから、最低どの程度の大きさが必要かを調査する
            bool isChanged = false;
            // Sides are only ever enlarged to min, never shrunk. With min 75, a width of 50
            // becomes 75, while a height of 80 stays as it is.
            RectD newBounds = this.Bounds;
            if (this.Bounds.Size.Width < min)
            {
                newBounds.Width = min;
                isChanged = true;
            }

            if (this.Bounds.Size.Height < min)
            {
                newBounds.Height = min;
                isChanged = true;
            }

            // Bounds is assigned only when a side actually grew.
            if (isChanged)
            {
                // 大きさが変更された場合は、変更を反映させる
                this.Bounds = newBounds;
            }
        }
    }
}
