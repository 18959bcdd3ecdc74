/*
 * Turns Shift_JIS bytes into a square QR module matrix with ZXing.Net's encoder.
 * CreateQrCodeMatrix accepts only an nModel of 1 and decodes the first nSourceLen bytes to text.
 * It encodes that text with hints that keep Shift_JIS and omit ECI. The result is copied into
 * pModuleMatrix and nModuleLen, and the method returns false when the encoder throws
 * WriterException.
 */
using System.Collections.Generic;
using System.Text;
using ZXing;
using ZXing.QrCode.Internal;

namespace EvvoDex.Pstyle.Drawing.Fx20
{
    /// <summary>
    /// QRコードのマトリクスを生成します（ZXing.Net のエンコーダーを使用）。
    /// </summary>
    public class QrCode
    {
        // nLevel 0～3 の誤り訂正レベル（L, M, Q, H）。
        private static readonly ErrorCorrectionLevel[] EccLevels =
            { ErrorCorrectionLevel.L, ErrorCorrectionLevel.M, ErrorCorrectionLevel.Q, ErrorCorrectionLevel.H };

        /// <summary>
        /// QRコードのマトリクスを生成します。
        /// </summary>
        /// <param name="param">入力は pSource（Shift_JIS）、nSourceLen、nModel、nLevel、nVersion（0 = 自動）。
        /// 出力は pModuleMatrix[x, y]（0 以外 = 暗）と nModuleLen（クワイエットゾーンを含まない一辺）。</param>
        /// <returns>生成できた場合は true。</returns>
        public bool CreateQrCodeMatrix(ref QR_PARAM param)
        {
            // 生成できるのはモデル2のみ（モデル1・マイクロQRは不可）。
            if (param.nModel != 1)
            {
                return false;
            }

            string text = Encoding.GetEncoding("Shift_JIS").GetString(param.pSource, 0, param.nSourceLen);
            var hints = new Dictionary<EncodeHintType, object>();
            hints[EncodeHintType.CHARACTER_SET] = "Shift_JIS";
            // 8ビットバイトは ECI なしの Shift_JIS として格納する。
            hints[EncodeHintType.DISABLE_ECI] = true;
            if (param.nVersion > 0)
            {
                // A version above 0 is forced on the encoder; 0 or below lets it pick the smallest
                // version that fits.
                hints[EncodeHintType.QR_VERSION] = param.nVersion;
            }

            ByteMatrix matrix;
            try
            {
                // nLevel indexes EccLevels directly, so it must be 0 to 3; data too long for a
                // forced version raises WriterException.
                matrix = ZXing.QrCode.Internal.Encoder.encode(text, EccLevels[param.nLevel], hints).Matrix;
            }
            catch (WriterException)
            {
                return false;
            }

            int len = matrix.Width;
            param.pModuleMatrix = new byte[len, len];
            for (int y = 0; y < len; y++)
            {
                for (int x = 0; x < len; x++)
                {
                    param.pModuleMatrix[x, y] = (byte)matrix[x, y];
                }
            }
            param.nModuleLen = len;
            return true;
        }
    }
}
