/*
 * Looks up foods in the food table by name or number, and builds a food object from one row. Each
 * call reads the whole file again. Header cells from the fourth column on become the nutrient
 * keys, which food.eiyo_item matches against eiyo.nametani.
 */
using System.Collections.Generic;
using TSUBOSSIE_NETstandard;

namespace TSUBOSSIE_WPF
{
    /// <summary>
    /// 日本食品標準成分表2015年版（七訂）の表（dataフォルダ）。列は食品番号・食品名・重量（g）・栄養素「名前（単位）」
    /// </summary>
    public static class WPF_FOOD
    {
        public static Dictionary<string, int> nameTOcode(string folder)
        {
            List<string[]> rows = TABLE.read(folder, TABLE.FOOD);
            Dictionary<string, int> ret = new Dictionary<string, int>();
            for (int i = 0; i <= rows.Count - 1; i++)
            {
                // The name in column 1 maps to the number in column 0. With duplicate names the
                // last row wins, and a non-integer number makes int.Parse throw.
                ret[rows[i][1]] = int.Parse(rows[i][0]);
            }
            return ret;
        }

        public static Dictionary<int, string> codeTOname(string folder)
        {
            List<string[]> rows = TABLE.read(folder, TABLE.FOOD);
            Dictionary<int, string> ret = new Dictionary<int, string>();
            for (int i = 0; i <= rows.Count - 1; i++)
            {
                ret[int.Parse(rows[i][0])] = rows[i][1];
            }
            return ret;
        }

        /// <summary>
        /// 食品番号の食品（なければnull）。"20/60"のように値が複数あるものは全部、"-"など数値でないものは記録なし
        /// </summary>
        public static food item_food(string folder, int code)
        {
            // read_all keeps the header, because row 0 supplies the nutrient key for each column.
            List<string[]> rows = TABLE.read_all(folder, TABLE.FOOD);
            string[] header = rows[0];
            for (int i = 1; i <= rows.Count - 1; i++)
            {
                // Rows are scanned in order, and the first row whose number equals code is used.
                if (int.Parse(rows[i][0]) != code) continue;

                Dictionary<string, List<double>> eiyo_dic = new Dictionary<string, List<double>>();
                for (int j = 3; j <= header.Length - 1; j++)
                {
                    List<double> values = new List<double>();
                    // "20/60" splits into the two values 20 and 60, while a lone "-" leaves an
                    // empty list that eiyo_item shows as "-".
                    string[] cell = rows[i][j].Split('/');
                    for (int k = 0; k <= cell.Length - 1; k++)
                    {
                        double value = TABLE.dbl(cell[k]);
                        if (double.IsNaN(value) == false) values.Add(value);
                    }
                    // Each row must have at least as many cells as the header, or rows[i][j]
                    // throws.
                    eiyo_dic[header[j]] = values;
                }
                // Column 2 is the gram basis; if it is non-numeric it becomes NaN.
                return new food(TABLE.dbl(rows[i][2]), eiyo_dic);
            }
            return null;
        }
    }
}
