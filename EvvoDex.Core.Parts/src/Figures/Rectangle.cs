/*
 * Models a rectangle figure whose corners can be rounded by two radius values, RadiusX and
 * RadiusY, each held inside the configured minimum and maximum. RadiusSize maps those stored
 * values to lengths. It treats each one as a fraction of MaximumRadius applied to the bounds' own
 * RadiusX and RadiusY, and maps lengths back the same way. Render draws a rounded rectangle only
 * when both radii are nonzero. Cloning and deserialization set the radii through the validating
 * setters, and GetObjectData writes the same keys the serialization constructor reads.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Figures
{
    /// <summary>
    /// 矩形オブジェクトを示します。
    /// </summary>
    [Serializable]
    public class Rectangle : Figure
    {
        /// <summary>
        /// Both radii start at the configured default; the setters below reject anything outside
        /// the configured minimum and maximum.
        /// </summary>
        private double _radiusX = ConfigSettings.Figures.Rectangle.DefaultRadius;
        private double _radiusY = ConfigSettings.Figures.Rectangle.DefaultRadius;

        /// <summary>
        /// 横半径を取得/設定を行います。
        /// </summary>
        public double RadiusX
        {
            get { return _radiusX; }
            set
            {
                // An out-of-range value throws before any state changes. An equal value then skips
                // the update bracket entirely, so no change is reported.
                if (value < ConfigSettings.Figures.Rectangle.MinimumRadius || value > ConfigSettings.Figures.Rectangle.MaximumRadius)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (value != _radiusX)
                {
                    BeginUpdate();
                    _radiusX = value;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// 縦半径を取得/設定を行います。
        /// </summary>
        public double RadiusY
        {
            get { return _radiusY; }
            set
            {
                if (value < ConfigSettings.Figures.Rectangle.MinimumRadius || value > ConfigSettings.Figures.Rectangle.MaximumRadius)
                {
                    throw new ArgumentOutOfRangeException();
                }

                if (value != _radiusY)
                {
                    BeginUpdate();
                    _radiusY = value;
                    EndUpdate(true);
                }
            }
        }

        /// <summary>
        /// 矩形のX,Y方向の半径を大きさにしたものを取得/設定を行います。
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public SizeD RadiusSize
        {
            get
            {
                RectD rect = Bounds;
                // The stored radius acts as a ratio of MaximumRadius. For example, with a stored
                // RadiusX of 25, a MaximumRadius of 50 and a bounds RadiusX of 40, the result is
                // 40 * (25 / 50) = 20.
                double radiusX = rect.RadiusX * (RadiusX / ConfigSettings.Figures.Rectangle.MaximumRadius);
                double radiusY = rect.RadiusY * (RadiusY / ConfigSettings.Figures.Rectangle.MaximumRadius);
                return new SizeD(radiusX, radiusY);
            }
            set
            {
                SizeD size = value;
                RectD rect = Bounds;
                // This is the inverse of the getter: a width of 20 over a bounds RadiusX of 40
                // with a MaximumRadius of 50 gives 20 * (50 / 40) = 25.
                double rateX = size.Width * (ConfigSettings.Figures.Rectangle.MaximumRadius / rect.RadiusX);
                double rateY = size.Height * (ConfigSettings.Figures.Rectangle.MaximumRadius / rect.RadiusY);
                // Clamping keeps the results within the range the RadiusX and RadiusY setters
                // accept, so an oversized request is capped at MaximumRadius instead of throwing.
                rateX = Math.Max(rateX, ConfigSettings.Figures.Rectangle.MinimumRadius);
                rateX = Math.Min(rateX, ConfigSettings.Figures.Rectangle.MaximumRadius);
                rateY = Math.Max(rateY, ConfigSettings.Figures.Rectangle.MinimumRadius);
                rateY = Math.Min(rateY, ConfigSettings.Figures.Rectangle.MaximumRadius);

                // One outer update bracket wraps both assignments, and each assignment also opens
                // its own bracket when its value changes.
                BeginUpdate();
                RadiusX = rateX;
                RadiusY = rateY;
                EndUpdate(false);
            }
        }

        /// <summary>
        /// Rectangleクラスのインスタンスを初期化します。
        /// </summary>
        public Rectangle()
            : base()
        {
        }

        /// <summary>
        /// Rectangleクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="source">複製元のインスタンス</param>
        protected Rectangle(Rectangle source)
            : base(source)
        {
            // Copying goes through the setters, so the source's radii are range-checked again.
            RadiusX = source.RadiusX;
            RadiusY = source.RadiusY;
        }

        #region Cloneメソッド
        /// <summary>
        /// オブジェクトの複製を作成します。
        /// </summary>
        /// <returns>複製され、設定が同一のインスタンス</returns>
        public override PartsBase Clone()
        {
            return new Rectangle(this);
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
        /// SerializationInfo オブジェクトからオブジェクトを初期化するのに必要なデータを取得し、新たに初期化した Rectangle クラスのインスタンスに格納します。
        /// </summary>
        /// <param name="info">SerializationInfoオブジェクト</param>
        /// <param name="context">StreamingContextオブジェクト</param>
        protected Rectangle(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            Version verValue = (Version)info.GetValue("Rectangle_Version", typeof(Version));

            // Radii are read only when the stored version is 1.0 or later; otherwise the defaults
            // remain. Stored values pass through the setters and throw if they fall outside the
            // current range.
            if (verValue >= new Version(1, 0))
            {
                RadiusX = (double)info.GetValue("RadiusX", typeof(double));
                RadiusY = (double)info.GetValue("RadiusY", typeof(double));
            }
        }

        /// <summary>
        /// SerializationInfo オブジェクトに、Rectangle オブジェクトを .NET Framework リモート処理形式でシリアル化するのに必要なデータを設定します。
        /// </summary>
        /// <param name="info">SerializationInfoオブジェクト</param>
        /// <param name="context">StreamingContextオブジェクト</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,
            Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("Rectangle_Version", CurrentVersion);
            info.AddValue("RadiusX", RadiusX);
            info.AddValue("RadiusY", RadiusY);
        }
        #endregion

        /// <summary>
        /// オブジェクトを描画します。
        /// </summary>
        /// <param name="drawingObject">描画対象のオブジェクト。</param>
        public override void Render(object drawingObject)
        {
            Drawing draw = Drawing.Instance;
            // Every drawing call for this figure sits between BeginDraw, which takes the unit,
            // render matrix and opacity, and the EndDraw at the end.
            draw.BeginDraw(drawingObject, Unit, RenderMatrix, Opacity);
            double radiusX = RadiusX;
            double radiusY = RadiusY;

            // A rounded rectangle needs both radii; if either is zero, for example RadiusX 10 and
            // RadiusY 0, the plain rectangle is drawn. The stored values are passed as they are,
            // not the lengths from RadiusSize.
            if (radiusX != 0 && radiusY != 0)
            {
                draw.DrawRoundRectangle(Fill, Stroke, Bounds, radiusX, radiusY);
            }
            else
            {
                draw.DrawRectangle(Fill, Stroke, Bounds);
            }
            draw.EndDraw();
        }
    }
}
