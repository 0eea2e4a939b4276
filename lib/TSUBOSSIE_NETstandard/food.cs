/*
 * Holds one food's nutrient values, keyed by "name（unit）" text, for the gram basis given.
 * eiyo_item looks a nutrient up through its nametani and formats the smallest or largest recorded
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TSUBOSSIE_NETstandard
{
    /// <summary>
    /// 食品（食品成分表の1行）
    /// </summary>
    public class food
    {
        /// <summary>
        /// 栄養素の値が何gあたりのものか（食品成分表は100g）
        /// </summary>
        public double grammeatari;
        /// <summary>
        /// 栄養素の「名前（単位）」ごとの値。季節などで値が複数あるときは全部入れる
        /// </summary>
        private Dictionary<string, List<double>> eiyo_dic;

        public food(double grammeatari, Dictionary<string, List<double>> eiyo_dic)
        {
            this.grammeatari = grammeatari;
            this.eiyo_dic = eiyo_dic;
        }

        /// <summary>
        /// 1つの栄養素の値を文字列で返す。minがtrueなら一番小さい値、falseなら一番大きい値。
        /// digitsが数字ならその桁に丸め、"last"などそれ以外なら記録されたまま。記録がなければ"-"。
        /// </summary>
        public string eiyo_item(eiyo eiyo, bool min, string digits)
        {
            // An empty list happens when every part of the table cell was non-numeric, so it is
            // shown as "-" just like a missing column.
            if (eiyo_dic.ContainsKey(eiyo.nametani) == false || eiyo_dic[eiyo.nametani].Count == 0)
            {
                return "-";
            }
            double ret = min ? eiyo_dic[eiyo.nametani].Min() : eiyo_dic[eiyo.nametani].Max();
            int keta;
            // Text such as "last" fails to parse and leaves the value unrounded. A negative number
            // makes Math.Round throw, so numeric digits must be 0 to 15.
            if (int.TryParse(digits, out keta))
            {
                ret = Math.Round(ret, keta);
            }
            // ToString uses the current culture, so the decimal mark follows the user's settings.
            return ret.ToString();
        }
    }
}
