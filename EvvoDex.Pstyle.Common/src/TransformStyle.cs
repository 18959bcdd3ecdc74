using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Security;
using EvvoDex.Core.Common;

namespace EvvoDex.Pstyle.Common
{
    /// <summary>変形種類</summary>
    [Serializable()]
    public enum TransformStyle
    {
        /// <summary>指定無し</summary>
        None = 0,

        /// <summary>変形1　位置補正２×２</summary>
        Henkei_01 = 1,

        /// <summary>変形2　位置補正９×２</summary>
        Henkei_02 = 2,

        /// <summary>変形3　扇左消点　（上弦）</summary>
        Henkei_03 = 3,

        /// <summary>変形4　扇左消点　（下弦）</summary>
        Henkei_04 = 4,

        /// <summary>変形5　扇右消点　（上弦）</summary>
        Henkei_05 = 5,

        /// <summary>変形6　扇右消点　（下弦）</summary>
        Henkei_06 = 6,

        /// <summary>変形7　扇上消点　（左弦）</summary>
        Henkei_07 = 7,

        /// <summary>変形8　扇上消点　（右弦）</summary>
        Henkei_08 = 8,

        /// <summary>変形9　扇下消点　（左弦）</summary>
        Henkei_09 = 9,

        /// <summary>変形10　扇下消点　（右弦）</summary>
        Henkei_10 = 10,

        /// <summary>変形11　パースＬ１</summary>
        Henkei_11 = 11,

        /// <summary>変形12　パースＬ２</summary>
        Henkei_12 = 12,

        /// <summary>変形13　パースＲ１</summary>
        Henkei_13 = 13,

        /// <summary>変形14　パースＲ２</summary>
        Henkei_14 = 14,

        /// <summary>変形15　パースＴ１</summary>
        Henkei_15 = 15,

        /// <summary>変形16　パースＴ２</summary>
        Henkei_16 = 16,

        /// <summary>変形17　パースＢ１</summary>
        Henkei_17 = 17,

        /// <summary>変形18　パースＢ２</summary>
        Henkei_18 = 18,

        /// <summary>変形19　大傾斜１／２</summary>
        Henkei_19 = 19,

        /// <summary>変形20　大傾斜１／２’</summary>
        Henkei_20 = 20,
    }
}
