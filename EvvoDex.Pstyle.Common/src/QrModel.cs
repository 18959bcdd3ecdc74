using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>QRコード・モデル</summary>
    [Serializable()]
    public enum QrModel
    {
        /// <summary>モデル 1 （JIS X 0510:2004）</summary>
        Model1,
        /// <summary>モデル 2 （JIS X 0510:2004）</summary>
        Model2,
        /// <summary>マイクロ QRコード</summary>
        MicroQR,
    }
}
