/*
 * Lists the monotone modes, whose implicit values run 0 to 3 in declaration order.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    #region モノトーン種別

    /// <summary>モノトーン種別</summary>
    [Serializable()]
    public enum MonotoneType
    {
        /// <summary>
        /// Because None is 0, an uninitialized field of this type holds None.
        /// </summary>
        None,   // 指定無し
        WhiteBlack, //「白黒化」： オーバーの色が黒であれば写真を白黒化モノトーンにします。
        Sepia,  //「多色化」： 調色ロット番号1から最大４色までインキ合成でモノトーンにします。
        Color,
    }

    #endregion
}
