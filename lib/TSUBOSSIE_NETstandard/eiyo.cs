/*
 * eiyo identifies a nutrient by name and unit, with value equality so it can key dictionaries.
 * minmaxdbl formats a numeric range for display.
 */
using System;

namespace TSUBOSSIE_NETstandard
{
    /// <summary>
    /// 栄養素（名前と単位）。名前と単位が同じなら、別のインスタンスでも辞書のキーとして同じものになる。
    /// </summary>
    public class eiyo
    {
        public string name;
        public string tani;

        //一覧に表示する「名前（単位）」。食品成分表の見出しもこの形
        public string nametani
        {
            get { return $"{name}（{tani}）"; }
        }

        public override bool Equals(object obj)
        {
            eiyo e = obj as eiyo;
            // Equals and GetHashCode both derive from name and tani, so equal instances hash
            // alike, which the eiyo-keyed dictionaries rely on.
            return e != null && e.name == name && e.tani == tani;
        }
        public override int GetHashCode()
        {
            return nametani.GetHashCode();
        }
    }

    /// <summary>
    /// 最小値と最大値
    /// </summary>
    public class minmaxdbl
    {
        public double min;
        public double max;

        //「最小～最大単位」をdigits桁に丸めて返す
        public string minmax(int digits, string unit)
        {
            // Math.Round rounds midpoints to even; min 1.234, max 2.5, digits 1 and unit "g" give
            // "1.2～2.5g".
            return $"{Math.Round(min, digits)}～{Math.Round(max, digits)}{unit}";
        }
    }
}
