using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>型取り沿い方</summary>
    [Serializable()]
    public enum AlignStyle
    {
        /// <summary>指定無し</summary>
        None = 0,

        /// <summary>円弧型　上</summary>
        Arc_01 = 1,

        /// <summary>円弧型　下</summary>
        Arc_02 = 2,

        /// <summary>円型　時計回り</summary>
        Circle_01 = 3,

        /// <summary>円型　反時計回り</summary>
        Circle_02 = 4,

        /// <summary>直線型　左</summary>
        Line_01 = 5,

        /// <summary>直線型　右</summary>
        Line_02 = 6,

        /// <summary>自由型　中心基準</summary>
        Curve_01 = 7,

        /// <summary>自由型　左基準</summary>
        Curve_02 = 8,
    }
}
