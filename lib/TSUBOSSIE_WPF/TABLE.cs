/*
 * Reads the tab-separated UTF-8 tables from the data folder and parses their cells. Every call
 * reads the file again, so nothing is cached here. zokusei_age combines read and age_in to find
 * the row for an attribute and age.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace TSUBOSSIE_WPF
{
    /// <summary>
    /// dataフォルダのタブ区切りの表（UTF-8、1行目は見出し）を読む
    /// </summary>
    internal static class TABLE
    {
        internal const string ZOKUSEI = "zokusei.txt";
        internal const string KIJUN = "kijun.txt";
        internal const string LEVEL = "level.txt";
        internal const string THREE_EIYO = "three_eiyo.txt";
        internal const string FIVE_EIYO = "five_eiyo.txt";
        internal const string FOOD = "food.txt";

        //見出しを含む全部の行
        internal static List<string[]> read_all(string folder, string file)
        {
            // Throws if the file is missing; callers here do not catch this.
            string[] lines = File.ReadAllLines(Path.Combine(folder, file), Encoding.UTF8);
            List<string[]> ret = new List<string[]>();
            for (int i = 0; i <= lines.Length - 1; i++)
            {
                // Blank or whitespace-only lines are skipped, so a trailing newline adds no empty
                // row.
                if (lines[i].Trim().Equals("")) continue;
                // Splitting on tabs keeps empty cells in place, so column positions stay fixed.
                ret.Add(lines[i].Split('\t'));
            }
            return ret;
        }

        //見出しを除いた行
        internal static List<string[]> read(string folder, string file)
        {
            List<string[]> ret = read_all(folder, file);
            // Drops the header row; an empty or all-blank file makes RemoveAt(0) throw.
            ret.RemoveAt(0);
            return ret;
        }

        //表の数値（空欄や"-"など数値でないものはNaN）
        internal static double dbl(string str)
        {
            double ret;
            // The invariant culture makes "1.5" parse the same way whatever the user's culture is.
            if (double.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out ret)) return ret;
            return double.NaN;
        }

        //年齢が、column列（下限）とその次の列（上限、空欄なら上限なし）の範囲に入るか
        internal static bool age_in(string[] row, int column, double age)
        {
            // Both bounds are inclusive. A row with 18 and 29 accepts ages 18 through 29, and 70
            // with an empty upper cell accepts 90. A non-numeric lower bound gives NaN, and the
            // comparison fails.
            return dbl(row[column]) <= age && (row[column + 1].Equals("") || age <= dbl(row[column + 1]));
        }

        //1列目が属性、2・3列目が年齢の範囲の表から、あてはまる行を探す（なければnull）
        internal static string[] zokusei_age(string folder, string file, string zokusei, double age)
        {
            List<string[]> rows = read(folder, file);
            for (int i = 0; i <= rows.Count - 1; i++)
            {
                // Rows are checked in file order and the first match wins, so overlapping age
                // ranges resolve to the upper row.
                if (rows[i][0] == zokusei && age_in(rows[i], 1, age)) return rows[i];
            }
            return null;
        }
    }
}
