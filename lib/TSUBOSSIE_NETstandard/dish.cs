/*
 * A serializable dish record that holds text fields and an ordered list of ingredients, each a
 * food or dish code with a minimum and maximum amount. The ingredient type is private, so callers
 * read and edit ingredients only by list index through the methods here. Every DataMember field,
 * including the private list, serializes, which lets WPF_DISH deep-copy and store whole dishes.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TSUBOSSIE_NETstandard
{
    /// <summary>
    /// 料理。材料は食品か料理をコードで持ち、順番どおりに並ぶ（画面のリストの番号と同じ）
    /// </summary>
    [DataContract]
    public class dish
    {
        //画面のテキストボックスと同じく、空の文字列から始める（名前は料理データベースの辞書のキーになる）
        [DataMember] public string name = "";
        [DataMember] public string ryaku = "";
        [DataMember] public string zairyou = "";
        [DataMember] public string recipe = "";
        [DataMember] public string bikou = "";

        /// <summary>
        /// Indexes shift down after remove_infood, so list numbers on screen must be re-read after
        /// a removal.
        /// </summary>
        [DataMember] private List<infood> infoodlist = new List<infood>();

        /// <summary>
        /// 材料1つ。gramme～gramme_maxは食品ならg数、料理なら個数
        /// </summary>
        [DataContract]
        private class infood
        {
            [DataMember] public bool isdish;
            [DataMember] public int code;
            [DataMember] public double gramme;
            [DataMember] public double gramme_max;
        }

        //材料を最後に追加する
        public void add_infood(bool isdish, int code, double gramme, double gramme_max)
        {
            infoodlist.Add(new infood() { isdish = isdish, code = code, gramme = gramme, gramme_max = gramme_max });
        }
        //index番目の材料を置き換える
        public void addindex_infood(bool isdish, int index, int code_or_food, double gramme, double gramme_max)
        {
            // Replaces the ingredient in place and never appends. The index must lie in
            // 0..Count-1, or List throws ArgumentOutOfRangeException, and isdish may change for
            // that slot.
            infoodlist[index] = new infood() { isdish = isdish, code = code_or_food, gramme = gramme, gramme_max = gramme_max };
        }
        public void remove_infood(int index)
        {
            infoodlist.RemoveAt(index);
        }
        public int infoodCount()
        {
            return infoodlist.Count;
        }
        public int indexTOcode(int index)
        {
            return infoodlist[index].code;
        }
        public bool indexTOisdish(int index)
        {
            return infoodlist[index].isdish;
        }
        public double indexTOminmax(int index, bool min)
        {
            // For a food the values are grams, for a dish a count; min=true reads the lower bound
            // and false the upper bound.
            if (min) { return infoodlist[index].gramme; } else { return infoodlist[index].gramme_max; }
        }
    }
}
