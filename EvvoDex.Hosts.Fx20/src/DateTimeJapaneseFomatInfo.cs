/*
 * Supplies the fixed list of Japanese date and time format strings that date parts offer, through
 * one method that returns the Gregorian patterns followed by the era patterns.
 */
using System;

namespace EvvoDex.Hosts.Fx20
{
    /// <summary>
    /// 日付パーツで選べる日本語の日付・時刻書式
    /// </summary>
    /// <remarks>"g" または "y.M" で始まる書式は和暦（JapaneseCalendar）で、それ以外は西暦で表示されます。</remarks>
    public class DateTimeJapaneseFomatInfo
    {
        /// <summary>
        /// 日本語の日付・時刻書式をすべて取得します。
        /// </summary>
        /// <returns>書式文字列の配列</returns>
        public string[] GetAllDateTimePatternsJapanese()
        {
            // A new array is built on each call, so a caller may change it freely. Single letters
            // such as M and d show no leading zero, so month three, day five prints as 3/5 under
            // M/d but as 03/05 under MM/dd.
            return new string[]
            {
                // 西暦
                "yyyy/MM/dd",
                "yyyy/M/d",
                "yy/MM/dd",
                "yyyy-MM-dd",
                "yyyy年M月d日",
                "yyyy年MM月dd日",
                "yyyy年M月d日(ddd)",
                "yyyy年M月d日 dddd",
                "yyyy年M月",
                "M月d日",
                "M月d日(ddd)",
                "M月d日 dddd",
                "M/d",
                "dddd",
                "yyyy/MM/dd H:mm",
                "yyyy年M月d日 H時mm分",
                "H:mm",
                "H:mm:ss",
                "tt h:mm",
                "H時mm分",
                "tt h時mm分",
                // 和暦
                "ggy年M月d日",
                "ggy年MM月dd日",
                "ggy年M月d日(ddd)",
                "ggy年M月d日 dddd",
                "ggy年M月",
                "y.M.d",
                "y.MM.dd",
            };
        }
    }
}
