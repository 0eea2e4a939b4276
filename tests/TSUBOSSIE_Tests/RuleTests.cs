/*
 * Checks the rules the pages depend on: age-band edges, the fallback value returned when no table
 * row matches, eiyo equality as a dictionary key, per-food lower and upper figures, and dish
 * database persistence. The constructor fixes the culture to invariant so that number parsing does
 * not vary by machine. Only the last test writes anything, and it works on a temporary copy from
 * PageTests.FolderWithSamples.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using TSUBOSSIE_NETstandard;
using TSUBOSSIE_WPF;
using Xunit;

namespace TSUBOSSIE_Tests
{
    // ページが頼る規則（年齢区分の境目、表にないときの値、辞書のキー、料理データベース）
    public class RuleTests
    {
        /// <summary>
        /// Every test except the last reads this folder directly.
        /// </summary>
        private static readonly string DATA = PageTests.DATA;

        public RuleTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        }

        [Fact]
        public void Age_band_edges_and_rows_that_do_not_fit()
        {
            // The helper passes -1 as the default for ages or attributes with no matching row.
            double weight(string zokusei, double age) => WPF_KIJUN.KCAL.ZOKUSEI_TO_WEIGHT_default.ZOKUSEItoWEIGHTdefault(DATA, zokusei, age, -1);
            // Ages 29 and 30 fall in different bands (63.2 vs 68.5 kg), while 70 and 100 share the
            // top band.
            Assert.Equal(new[] { 63.2, 68.5, 65.3, 60.0, 60.0 }, new[] { weight("男性", 29), weight("男性", 30), weight("男性", 69), weight("男性", 70), weight("男性", 100) });
            Assert.Equal(new[] { -1.0, -1.0 }, new[] { weight("男性", 0), weight("", 30) });
            Assert.Equal(-1, WPF_KIJUN.KCAL.ZOKUSEI_TO_BMSdefault.ZOKUSEItoBMSdefault(DATA, "女性", 0, -1));

            // IIしかない年齢は、IやIIIを聞かれてもII
            Assert.Equal(new[] { 1.45, 1.45, 1.50, 2.00 }, new[]
            {
                WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(DATA, 3, 1), WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(DATA, 5, 3),
                WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(DATA, 30, 1), WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(DATA, 30, 3),
            });
            // Growth energy is 10 kcal at 17 and 0 at 18, so 18 starts an adult band.
            Assert.Equal(new[] { 10.0, 0.0 }, new[] { WPF_KIJUN.KCAL.ACCUMULATION_ENERGY.AccumulationEnergy(DATA, "男性", 17), WPF_KIJUN.KCAL.ACCUMULATION_ENERGY.AccumulationEnergy(DATA, "男性", 18) });
        }

        [Fact]
        public void Addition_energy_of_the_category()
        {
            var zokuseiANDkasan = WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(DATA, true);
            // An addition category that does not belong to the attribute (pregnancy for 男性)
            // returns the default -1. A null category returns 0 instead.
            Assert.Equal(-1, WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(DATA, zokuseiANDkasan, "男性", "妊婦初期", -1));
            Assert.Equal(0, WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(DATA, zokuseiANDkasan, "女性", null, -1));
            Assert.Equal(350, WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(DATA, zokuseiANDkasan, "女性", "授乳婦", -1));
            // With false, no addition categories are listed for 女性.
            Assert.Empty(WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(DATA, false)["女性"]);
        }

        [Fact]
        public void Fresh_eiyo_finds_its_dictionary_entry()
        {
            var dic = new Dictionary<eiyo, double>() { { new eiyo() { name = "たんぱく質", tani = "g" }, 50 } };
            // A fresh instance finds the entry, so eiyo keys compare by name and tani rather than
            // by reference.
            Assert.True(dic.ContainsKey(new eiyo() { name = "たんぱく質", tani = "g" }));
            // The same name with a different tani is a separate key.
            Assert.False(dic.ContainsKey(new eiyo() { name = "たんぱく質", tani = "mg" }));
        }

        [Fact]
        public void Protein_requirement_from_body_weight()
        {
            // 推奨量＝推定平均必要量×1.25、成長期は新生組織蓄積量も足す、行がなければdef
            Assert.Equal(62.8, WPF_KIJUN.THREE_EIYO.PROTEIN.protein_requied(DATA, "男性", 30, false, double.NaN, double.NaN, double.NaN, double.NaN, 68.5, -1));
            Assert.Equal(12.2, WPF_KIJUN.THREE_EIYO.PROTEIN.protein_requied(DATA, "男性", 1, true, double.NaN, double.NaN, double.NaN, double.NaN, 11.5, -1));
            // Age 0 has no protein row, so the default -1 is returned.
            Assert.Equal(-1, WPF_KIJUN.THREE_EIYO.PROTEIN.protein_requied(DATA, "男性", 0, true, double.NaN, double.NaN, double.NaN, double.NaN, 11.5, -1));
        }

        [Fact]
        public void Iron_with_and_without_menstruation()
        {
            eiyo Fe = new eiyo() { name = "鉄", tani = "mg" };
            double iron(bool Fe_preseason, double age) => WPF_KIJUN.FIVE_EIYO.absolutely(DATA, "女性", Fe_preseason, age, true, new Dictionary<eiyo, double>())[Fe];
            // At 30 the flag changes the value (true 6.5, false 10.5), while at 8 and 70 it makes
            // no difference.
            Assert.Equal(new[] { 6.5, 10.5, 8.5, 8.5, 6.0, 6.0 }, new[] { iron(true, 30), iron(false, 30), iron(true, 8), iron(false, 8), iron(true, 70), iron(false, 70) });
            // エネルギーがなければ相対的な値は出ない
            Assert.Empty(WPF_KIJUN.FIVE_EIYO.relative(DATA, "女性", true, 30, true, new Dictionary<eiyo, double>(), new Dictionary<eiyo, double>()));
        }

        [Fact]
        public void Food_gives_lowest_and_highest_figure()
        {
            food spinach = WPF_FOOD.item_food(DATA, 6267);
            eiyo C = new eiyo() { name = "ビタミンC", tani = "mg" };
            // The min argument chooses the lower or upper figure, returned as a string.
            Assert.Equal(new[] { "20", "60" }, new[] { spinach.eiyo_item(C, true, "last"), spinach.eiyo_item(C, false, "last") });
            food milk = WPF_FOOD.item_food(DATA, 13003);
            eiyo Fe = new eiyo() { name = "鉄", tani = "mg" };
            // For the same lower figure, "last" gives 0.02 and "1" gives 0.
            Assert.Equal(new[] { "0.02", "0" }, new[] { milk.eiyo_item(Fe, true, "last"), milk.eiyo_item(Fe, true, "1") });
            // A nutrient without a figure yields the string "-".
            Assert.Equal("-", milk.eiyo_item(new eiyo() { name = "ナトリウム", tani = "mg" }, true, "1"));
        }

        [Fact]
        public void Dish_database_changes_only_through_add_dish()
        {
            string folder = PageTests.FolderWithSamples();
            int code = WPF_DISH.nameTOcode(folder)["やきとり"];
            dish dishobj = WPF_DISH.item_dish(folder, code);
            dishobj.name = "保存していない名前";
            dishobj.remove_infood(0);
            // Edits to the object from item_dish do not appear in later lookups until add_dish
            // saves them.
            Assert.Equal("やきとり", WPF_DISH.codeTOname(folder)[code]);
            Assert.Equal(1, WPF_DISH.item_dish(folder, code).infoodCount());
            // An unknown code returns null.
            Assert.Null(WPF_DISH.item_dish(folder, 999));

            // 書けないフォルダ
            string missing = Path.Combine(folder, "ない");
            // A folder that does not exist makes add_dish return false.
            Assert.False(WPF_DISH.add_dish(missing, int.MinValue, dishobj, true));
        }
    }
}
