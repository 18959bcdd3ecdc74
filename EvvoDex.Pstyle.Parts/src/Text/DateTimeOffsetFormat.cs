using System;

namespace EvvoDex.Pstyle.Parts.Text
{
    /// <summary>
    /// 固定年表示
    /// </summary>
    [Serializable]
    public enum DateTimeSpecified
    {
        /// <summary>
        /// 固定
        /// </summary>
        Fixed = 0,
        /// <summary>
        /// 現在時間
        /// </summary>
        Now = 1,
        /// <summary>
        /// オフセット
        /// </summary>
        Offset = 2,
    }

    /// <summary>
    /// 日時更新タイミング
    /// </summary>
    [Serializable]
    public enum DateUpdateTiming
    {
        /// <summary>
        /// しない
        /// </summary>
        Non = 0,
        /// <summary>
        /// 印刷時
        /// </summary>
        Printing = 1,
        /// <summary>
        /// 開いた時
        /// </summary>
        Open = 2,
        /// <summary>
        /// 保存時
        /// </summary>
        Save = 3,
    }
}
