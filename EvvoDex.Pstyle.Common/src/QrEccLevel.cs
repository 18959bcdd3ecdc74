using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>QRコード誤り訂正レベル</summary>
    [Serializable()]
    public enum QrEccLevel
    {
        /// <summary>誤り訂正レベルＬ</summary>
        EccL,
        /// <summary>誤り訂正レベルＭ</summary>
        EccM,
        /// <summary>誤り訂正レベルＱ</summary>
        EccQ,
        /// <summary>誤り訂正レベルＨ</summary>
        EccH,
    }
}
