using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>特殊効果分類</summary>
    [Serializable()]
    public enum EffectType
    {
        /// <summary>指定無</summary>
        None,
        /// <summary>型取り</summary>
        TypeAlign,
        /// <summary>変形</summary>
        Transform,
    }
}
