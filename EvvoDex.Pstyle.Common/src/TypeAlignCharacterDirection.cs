using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>型取り文字向き</summary>
    [Serializable()]
    public enum TypeAlignCharacterDirection
    {
        /// <summary>正</summary>
        Ordinary,
        /// <summary>縦</summary>
        Vertical,
    }
}
