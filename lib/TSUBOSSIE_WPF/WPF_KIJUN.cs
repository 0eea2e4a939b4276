/*
 * Looks up dietary reference values from the data tables and turns them into energy,
 * macronutrient, vitamin and mineral targets. The energy helpers supply basal metabolic rate
 * inputs, the activity level, growth storage and the extra energy for an additional attribute,
 * which Estimation_energy then combines. THREE_EIYO converts energy into macronutrient grams, and
 * FIVE_EIYO fills an eiyo-keyed dictionary; its relative method needs an energy entry already in
 * basis. Rows are matched by attribute and an inclusive age range, and missing rows give NaN or
 * the caller's default.
 */
using System;
using System.Collections.Generic;
using TSUBOSSIE_NETstandard;

namespace TSUBOSSIE_WPF
{
    /// <summary>
    /// 日本人の食事摂取基準（2015年版）の表（dataフォルダ）を使う計算
    /// </summary>
    public static class WPF_KIJUN
    {
        public static class ZOKUSEI
        {
            //属性ごとの加算属性。additionがfalseなら属性だけで、加算属性のリストは空
            public static Dictionary<string, List<string>> zokuseiANDaddition(string folder, bool addition)
            {
                List<string[]> rows = TABLE.read(folder, TABLE.ZOKUSEI);
                Dictionary<string, List<string>> ret = new Dictionary<string, List<string>>();
                for (int i = 0; i <= rows.Count - 1; i++)
                {
                    // Each attribute gets a list on its first row, so attributes with no
                    // additional attributes still appear, with an empty list.
                    if (ret.ContainsKey(rows[i][0]) == false) ret[rows[i][0]] = new List<string>();
                    // Empty cells in column 1 are skipped, and a pairing repeated across rows
                    // would be added twice.
                    if (addition && rows[i][1].Equals("") == false) ret[rows[i][0]].Add(rows[i][1]);
                }
                return ret;
            }
        }

        public static class KCAL
        {
            //推定エネルギー必要量（kcal/日）＝基礎代謝量×身体活動レベル＋エネルギー蓄積量＋付加エネルギー
            public static double Estimation_energy(string zokusei, double age, string kasan, Dictionary<string, List<string>> zokuseiANDkasan, double bms, double level, double accumulation, double addition)
            {
                // For example, 1105 × 1.75 + 0 + 350 = 2283.75 kcal/day.
                return bms * level + accumulation + addition;
            }

            public static class ZOKUSEI_TO_WEIGHT_default
            {
                //参照体重（kg）。あてはまる行がなければdef
                public static double ZOKUSEItoWEIGHTdefault(string folder, string zokusei, double age, double def)
                {
                    string[] row = TABLE.zokusei_age(folder, TABLE.KIJUN, zokusei, age);
                    if (row == null) return def;
                    // Column 3 of the matching row is the reference weight, and a non-numeric cell
                    // returns NaN rather than def.
                    return TABLE.dbl(row[3]);
                }
            }

            public static class ZOKUSEI_TO_BMSdefault
            {
                //基礎代謝基準値（kcal/kg/日）。あてはまる行がなければdef
                public static double ZOKUSEItoBMSdefault(string folder, string zokusei, double age, double def)
                {
                    string[] row = TABLE.zokusei_age(folder, TABLE.KIJUN, zokusei, age);
                    if (row == null) return def;
                    // Reads the same matched row as the weight lookup, but takes column 4.
                    return TABLE.dbl(row[4]);
                }
            }

            public static class ACCUMULATION_LEVEL
            {
                //身体活動レベル。levelは1・2・3がI・II・III。IIしかない年齢（1～5歳）ならII
                public static double Accumulation_level(string folder, double age, int level)
                {
                    List<string[]> rows = TABLE.read(folder, TABLE.LEVEL);
                    for (int i = 0; i <= rows.Count - 1; i++)
                    {
                        // The level table has its age range in columns 0 and 1, with no attribute
                        // column.
                        if (TABLE.age_in(rows[i], 0, age))
                        {
                            // level 1, 2 and 3 read columns 2, 3 and 4; any other level points
                            // outside these columns.
                            double ret = TABLE.dbl(rows[i][1 + level]);
                            // A non-numeric cell for the chosen level falls back to column 3, the
                            // level II value.
                            if (double.IsNaN(ret)) ret = TABLE.dbl(rows[i][3]);
                            return ret;
                        }
                    }
                    // An age outside every row gives NaN, which the energy formula would carry
                    // through.
                    return double.NaN;
                }
            }

            public static class ACCUMULATION_ENERGY
            {
                //成長に伴うエネルギー蓄積量（kcal/日）。成人は0
                public static double AccumulationEnergy(string folder, string zokusei, double age)
                {
                    string[] row = TABLE.zokusei_age(folder, TABLE.KIJUN, zokusei, age);
                    if (row == null) return double.NaN;
                    // Column 5 of the matched row gives the storage value; an unmatched attribute
                    // or age gives NaN.
                    return TABLE.dbl(row[5]);
                }
            }

            public static class ADDITION_ENERGY
            {
                //加算属性の付加エネルギー（kcal/日）。加算属性がなければ0、その属性の加算属性でなければdef
                public static double ADDITION_energy(string folder, Dictionary<string, List<string>> zokuseiANDkasan, string zokusei, string kasan, double def)
                {
                    // The empty check comes first, so no additional attribute means no extra
                    // energy, whatever def is.
                    if (kasan == null || kasan.Equals("")) return 0;
                    // A pairing not listed for this attribute, such as 授乳婦 on 男性, returns def
                    // without reading the file.
                    if (zokuseiANDkasan.ContainsKey(zokusei) == false || zokuseiANDkasan[zokusei].Contains(kasan) == false) return def;

                    List<string[]> rows = TABLE.read(folder, TABLE.ZOKUSEI);
                    for (int i = 0; i <= rows.Count - 1; i++)
                    {
                        // Column 2 of the first row matching both attribute and additional
                        // attribute holds the extra kcal/day.
                        if (rows[i][0] == zokusei && rows[i][1] == kasan) return TABLE.dbl(rows[i][2]);
                    }
                    return def;
                }
            }
        }

        public static class EIYO
        {
            //三大栄養素（表の順番）
            public static List<eiyo> three_eiyolist(string folder)
            {
                List<string[]> rows = TABLE.read(folder, TABLE.THREE_EIYO);
                List<eiyo> ret = new List<eiyo>();
                for (int i = 0; i <= rows.Count - 1; i++)
                {
                    // Columns 0 and 1 give name and unit, in table order; repeated rows would give
                    // repeated entries.
                    ret.Add(new eiyo() { name = rows[i][0], tani = rows[i][1] });
                }
                return ret;
            }
            public static List<eiyo> vitaminlist(string folder)
            {
                return five_eiyolist(folder, "ビタミン");
            }
            public static List<eiyo> minerallist(string folder)
            {
                return five_eiyolist(folder, "ミネラル");
            }
            //ビタミン・ミネラルの表から、その分類の栄養素を表の順番に1つずつ
            private static List<eiyo> five_eiyolist(string folder, string bunrui)
            {
                List<string[]> rows = TABLE.read(folder, TABLE.FIVE_EIYO);
                List<eiyo> ret = new List<eiyo>();
                for (int i = 0; i <= rows.Count - 1; i++)
                {
                    eiyo e = new eiyo() { name = rows[i][4], tani = rows[i][5] };
                    // Contains uses eiyo value equality, so a nutrient repeated across age or
                    // attribute rows is listed once, at its first position.
                    if (rows[i][3] == bunrui && ret.Contains(e) == false) ret.Add(e);
                }
                return ret;
            }
        }

        public static class THREE_EIYO
        {
            /// <summary>
            /// エネルギー（kcal）から、三大栄養素のg数。目標量（%エネルギー）の、minがtrueなら下限、falseなら上限
            /// </summary>
            public static Dictionary<eiyo, double> dicdiretary_reference_intakes(string folder, double kcal, string zokusei, double age, bool min)
            {
                List<string[]> rows = TABLE.read(folder, TABLE.THREE_EIYO);
                Dictionary<eiyo, double> ret = new Dictionary<eiyo, double>();
                for (int i = 0; i <= rows.Count - 1; i++)
                {
                    // Columns 3 and 4 are the lower and upper target percentages of energy.
                    double percent = TABLE.dbl(min ? rows[i][3] : rows[i][4]);
                    // Column 2 is energy per gram; 2000 kcal at 13% and 4 kcal/g gives 2000 × 13 /
                    // 100 / 4 = 65.0 g.
                    ret[new eiyo() { name = rows[i][0], tani = rows[i][1] }] = Math.Round(kcal * percent / 100.0 / TABLE.dbl(rows[i][2]), 1);
                }
                return ret;
            }

            public static class PROTEIN
            {
                //体重の維持と成長に要るたんぱく質（g/日）＝体重×（維持必要量＋新生組織蓄積量）。値は1つなのでminは使わない
                public static double protein_accumulation(string folder, string zokusei, double age, bool min, double weight_kg)
                {
                    string[] row = TABLE.zokusei_age(folder, TABLE.KIJUN, zokusei, age);
                    if (row == null) return double.NaN;
                    // Columns 6 and 7 are per-kilogram values added before multiplying; 50 kg ×
                    // (0.66 + 0.00) = 33 g/day.
                    return weight_kg * (TABLE.dbl(row[6]) + TABLE.dbl(row[7]));
                }

                /// <summary>
                /// たんぱく質（g/日）。minがtrueなら推定平均必要量＝蓄積量÷利用効率＋付加量、falseなら推奨量（×推奨量算定係数）。
                /// NaNの引数は表から取る（付加量は0、蓄積量は体重から計算）。あてはまる行がなければdef
                /// </summary>
                public static double protein_requied(string folder, string zokusei, double age, bool min, double accumulation, double efficiency, double coefficient, double addition, double weight_kg, double def)
                {
                    string[] row = TABLE.zokusei_age(folder, TABLE.KIJUN, zokusei, age);
                    if (row == null) return def;
                    // NaN means "use the table", and storage is computed from weight here, before
                    // the division below.
                    if (double.IsNaN(accumulation)) accumulation = protein_accumulation(folder, zokusei, age, min, weight_kg);
                    if (double.IsNaN(efficiency)) efficiency = TABLE.dbl(row[8]);
                    if (double.IsNaN(coefficient)) coefficient = TABLE.dbl(row[9]);
                    if (double.IsNaN(addition)) addition = 0;

                    // With storage 33, efficiency 0.9 and addition 0, the estimated average
                    // requirement is 36.67 g. Times a coefficient of 1.25 it becomes 45.83, which
                    // rounds to 45.8.
                    double ret = accumulation / efficiency + addition;
                    if (min == false) ret = ret * coefficient;
                    return Math.Round(ret, 1);
                }
            }
        }

        public static class FIVE_EIYO
        {
            /// <summary>
            /// 値が決まっているビタミン・ミネラルをintoに入れて返す。minがtrueなら推奨量（なければ目安量）、falseなら耐容上限量（ないものは入れない）。
            /// 10歳以上の女性の鉄は、Fe_preseasonがtrueなら月経なし、falseなら月経ありの値
            /// </summary>
            public static Dictionary<eiyo, double> absolutely(string folder, string zokusei, bool Fe_preseason, double age, bool min, Dictionary<eiyo, double> into)
            {
                List<string[]> rows = five_rows(folder, zokusei, Fe_preseason, age, "絶対");
                for (int i = 0; i <= rows.Count - 1; i++)
                {
                    // Column 8 holds the recommended or adequate value and column 9 the upper
                    // limit.
                    double value = TABLE.dbl(min ? rows[i][8] : rows[i][9]);
                    // Non-numeric cells are skipped, so any value already in into for that
                    // nutrient stays.
                    if (double.IsNaN(value)) continue;
                    // Existing entries with the same name and unit are overwritten. The same
                    // dictionary instance is returned, so calls can be chained.
                    into[new eiyo() { name = rows[i][4], tani = rows[i][5] }] = value;
                }
                return into;
            }

            /// <summary>
            /// エネルギーあたりで決まるビタミン（1000kcalあたりの値）を、basisのエネルギーから計算してintoに入れて返す。
            /// 範囲はbasisのエネルギーに従うので、minは使わない
            /// </summary>
            public static Dictionary<eiyo, double> relative(string folder, string zokusei, bool Fe_preseason, double age, bool min, Dictionary<eiyo, double> basis, Dictionary<eiyo, double> into)
            {
                // The energy key must be exactly this name and unit to match what callers put in
                // basis.
                eiyo energy = new eiyo() { name = "エネルギー", tani = "kcal" };
                // Without an energy entry, into is returned unchanged.
                if (basis.ContainsKey(energy) == false) return into;
                List<string[]> rows = five_rows(folder, zokusei, Fe_preseason, age, "相対");
                for (int i = 0; i <= rows.Count - 1; i++)
                {
                    // The value per 1000 kcal is scaled by the energy: 0.45 × 2200 / 1000 = 0.99,
                    // which rounds to 1.0. A non-numeric cell stores NaN here instead of being
                    // skipped.
                    into[new eiyo() { name = rows[i][4], tani = rows[i][5] }] = Math.Round(TABLE.dbl(rows[i][8]) * basis[energy] / 1000.0, 1);
                }
                return into;
            }

            //属性・年齢・月経・基準（絶対か相対か）にあてはまる行
            private static List<string[]> five_rows(string folder, string zokusei, bool Fe_preseason, double age, string kijun)
            {
                List<string[]> rows = TABLE.read(folder, TABLE.FIVE_EIYO);
                List<string[]> ret = new List<string[]>();
                for (int i = 0; i <= rows.Count - 1; i++)
                {
                    // A row must match the attribute in column 0, have the age within columns 1
                    // and 2, and have the basis in column 6.
                    if (rows[i][0] != zokusei || TABLE.age_in(rows[i], 1, age) == false || rows[i][6] != kijun) continue;
                    // An empty column 7 applies whatever the menstruation flag is; otherwise it
                    // must be "なし" when Fe_preseason is true and "あり" when it is false.
                    if (rows[i][7].Equals("") == false && rows[i][7] != (Fe_preseason ? "なし" : "あり")) continue;
                    ret.Add(rows[i]);
                }
                return ret;
            }
        }
    }
}
