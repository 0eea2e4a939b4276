using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TSUBOSSIE_NETstandard;
using TSUBOSSIE_NETstandard.GENERIC;
using TSUBOSSIE_WPF;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TSUBOSSIE_Tests
{
    // 各ページがライブラリを呼ぶ順に、アプリのdataフォルダで呼ぶ（料理データベースを書くものは一時コピーで）
    public class PageTests
    {
        public static readonly string DATA = Path.Combine(AppContext.BaseDirectory, "data");

        public PageTests()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        }

        public static string CopyOfData()
        {
            string folder = Path.Combine(Path.GetTempPath(), "eiyo_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(DATA)) File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            return folder;
        }

        // dish_selectのasync()：見本の3料理を追加して保存する
        public static string FolderWithSamples()
        {
            string folder = CopyOfData();
            var samples = new (string name, int code, double min, double max)[][]
            {
                new[] { ("やきとり", 11222, 30.0, 50.0) },
                new[] { ("コーンスープ", 6176, 100.0, 100.0), ("コーンスープ", 6155, 10.0, 10.0) },
                new[] { ("ごはん", 1085, 100.0, 100.0) },
            };
            var keyname_code = WPF_DISH.nameTOcode(folder);
            foreach (var sample in samples)
            {
                dish thiz_dish = new dish() { name = sample[0].name, zairyou = "？？ｇ" };
                foreach (var f in sample) thiz_dish.add_infood(false, f.code, f.min, f.max);
                if (keyname_code.ContainsKey(thiz_dish.name) == false) WPF_DISH.add_dish(folder, int.MinValue, thiz_dish, false);
            }
            Assert.True(WPF_DISH.SAVE_PUBLIC(folder));
            return folder;
        }

        [Fact]
        public void Attributes_from_the_data()
        {
            var zokuseiANDkasan = WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(DATA, true);
            Assert.Equal(new[] { "男性", "女性" }, zokuseiANDkasan.Keys);
            Assert.Empty(zokuseiANDkasan["男性"]);
            Assert.Equal(new[] { "妊婦初期", "妊婦中期", "妊婦後期", "授乳婦" }, zokuseiANDkasan["女性"]);
            Assert.Equal("Female", STRING.LANGUAGE.属性("女性").str());
            Assert.Equal("Pregnant (late)", STRING.LANGUAGE.加算属性("妊婦後期", null).str());
            Assert.Null(STRING.LANGUAGE.加算属性("不明", null));
            Assert.Equal(30, INTEGER.strTOint("30", int.MinValue));
            Assert.Equal(int.MinValue, INTEGER.strTOint("30.5", int.MinValue));
            Assert.Equal(int.MinValue, INTEGER.strTOint("三十", int.MinValue));
        }

        [Fact]
        public void Estimated_energy_requirement()
        {
            var zokuseiANDkasan = WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(DATA, true);
            double weight = WPF_KIJUN.KCAL.ZOKUSEI_TO_WEIGHT_default.ZOKUSEItoWEIGHTdefault(DATA, "男性", 30, double.NaN);
            double BMSbase = WPF_KIJUN.KCAL.ZOKUSEI_TO_BMSdefault.ZOKUSEItoBMSdefault(DATA, "男性", 30, double.NaN);
            double level = WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(DATA, 30, 2);
            double accumulation = WPF_KIJUN.KCAL.ACCUMULATION_ENERGY.AccumulationEnergy(DATA, "男性", 30);
            double addition = WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(DATA, zokuseiANDkasan, "男性", "", double.NaN);
            Assert.Equal(new[] { 68.5, 22.3, 1.75, 0, 0 }, new[] { weight, BMSbase, level, accumulation, addition });

            double bms = KIJUN.KCAL.ZOKUSEItoBMS("男性", 30, DOUBLE.strTOdbl(weight.ToString(), double.NaN), DOUBLE.strTOdbl(BMSbase.ToString(), double.NaN));
            Assert.Equal(1527.55, bms, 6);
            double kcal = WPF_KIJUN.KCAL.Estimation_energy("男性", 30, "", zokuseiANDkasan, bms, level, accumulation, addition);
            Assert.Equal("2673.2～2673.2kcal", new minmaxdbl() { min = kcal, max = kcal }.minmax(1, "kcal"));

            // 女性30歳・妊婦後期：53.1×21.7×1.75＋450
            double addition_late = WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(DATA, zokuseiANDkasan, "女性", "妊婦後期", double.NaN);
            Assert.Equal(53.1 * 21.7 * 1.75 + 450, WPF_KIJUN.KCAL.Estimation_energy("女性", 30, "妊婦後期", zokuseiANDkasan, 53.1 * 21.7, 1.75, 0, addition_late), 6);
        }

        [Fact]
        public void Reference_intakes()
        {
            // 男性30歳、体重68.5kg、エネルギー1000～2673.2125kcal
            double kcal_min = 1000, kcal_max = 2673.2125, weight = 68.5;
            double protein_min = WPF_KIJUN.THREE_EIYO.PROTEIN.protein_accumulation(DATA, "男性", 30, true, weight);
            double protein_min_min = WPF_KIJUN.THREE_EIYO.PROTEIN.protein_requied(DATA, "男性", 30, true, protein_min, double.NaN, double.NaN, double.NaN, weight, double.NaN);
            var HSdic_min = WPF_KIJUN.THREE_EIYO.dicdiretary_reference_intakes(DATA, kcal_min, "男性", 30, true);
            var HSdic_max = WPF_KIJUN.THREE_EIYO.dicdiretary_reference_intakes(DATA, kcal_max, "男性", 30, true);
            eiyo protein = new eiyo() { name = "たんぱく質", tani = "g" };
            HSdic_min[protein] = Math.Max(HSdic_min[protein], protein_min_min);
            HSdic_max[protein] = Math.Max(HSdic_max[protein], protein_min_min);
            var three = WPF_KIJUN.EIYO.three_eiyolist(DATA);
            Assert.Equal(new[] { "たんぱく質（g）", "脂質（g）", "炭水化物（g）" }, three.Select(e => e.nametani));
            // たんぱく質の下限は13%（32.5g）より体重から出る推定平均必要量（68.5×0.66÷0.9）が大きい
            Assert.Equal(new[] { 50.2, 22.2, 125 }, three.Select(e => HSdic_min[e]));
            Assert.Equal(new[] { 86.9, 59.4, 334.2 }, three.Select(e => HSdic_max[e]));

            var HSdic_1_min = WPF_KIJUN.FIVE_EIYO.absolutely(DATA, "男性", false, 30, true, new Dictionary<eiyo, double>());
            var HSdic_1_max = WPF_KIJUN.FIVE_EIYO.absolutely(DATA, "男性", false, 30, false, new Dictionary<eiyo, double>());
            eiyo energy = new eiyo() { name = "エネルギー", tani = "kcal" };
            HSdic_1_min[energy] = kcal_min;
            HSdic_1_max[energy] = kcal_max;
            var HSdic_2_min = WPF_KIJUN.FIVE_EIYO.relative(DATA, "男性", false, 30, true, HSdic_1_min, new Dictionary<eiyo, double>());
            var HSdic_2_max = WPF_KIJUN.FIVE_EIYO.relative(DATA, "男性", false, 30, false, HSdic_1_max, new Dictionary<eiyo, double>());

            List<eiyo> ZETAI = WPF_KIJUN.EIYO.vitaminlist(DATA);
            ZETAI.AddRange(WPF_KIJUN.EIYO.minerallist(DATA));
            // ページと同じ順：絶対的な値、相対的な値、どちらもなければ？？？
            Func<Dictionary<eiyo, double>, Dictionary<eiyo, double>, eiyo, string> show = (d1, d2, e) =>
                d1.ContainsKey(e) ? d1[e].ToString() : (d2.ContainsKey(e) ? d2[e].ToString() : "？？？");
            var lines = ZETAI.Select(e => $"{e.nametani} {show(HSdic_1_min, HSdic_2_min, e)}～{show(HSdic_1_max, HSdic_2_max, e)}");
            Assert.Equal(new[]
            {
                "ビタミンA（µgRAE） 900～2700",
                "ビタミンB1（mg） 0.5～1.4",
                "ビタミンB2（mg） 0.6～1.6",
                "ビタミンC（mg） 100～？？？",
                "カルシウム（mg） 650～2500",
                "鉄（mg） 7.5～55",
            }, lines);
        }

        [Fact]
        public void Choose_a_dish()
        {
            string folder = FolderWithSamples();
            Assert.True(File.Exists(Path.Combine(folder, "dish.xml")));
            // 別のパス文字列で読めば、メモリ上でなくファイルから読み込む
            string reloaded = folder + Path.DirectorySeparatorChar;
            List<string> keyname = STRING.dickeyTOlist(WPF_DISH.nameTOcode(reloaded));
            Assert.Equal(new[] { "やきとり", "コーンスープ", "ごはん" }, keyname);

            int code = WPF_DISH.nameTOcode(reloaded)["コーンスープ"];
            dish dishobj = WPF_DISH.item_dish(reloaded, code);
            Assert.Equal("コーンスープ", dishobj.name);
            Assert.Equal(2, dishobj.infoodCount());
            Assert.Equal(6155, dishobj.indexTOcode(1));
        }

        [Fact]
        public void Ingredients()
        {
            string folder = FolderWithSamples();
            dish dishobj = WPF_DISH.item_dish(folder, WPF_DISH.nameTOcode(folder)["コーンスープ"]);
            var HS_code_food = WPF_FOOD.codeTOname(folder);
            Assert.Equal("スイートコーン　未熟種子　ゆで(FOOD)", HS_code_food[dishobj.indexTOcode(0)] + "(FOOD)");

            // A欄に「ん」：名前に含む食品と料理
            var food = WPF_FOOD.nameTOcode(folder).Keys.Where(k => k.IndexOf("ん") != -1).ToList();
            var dishes = WPF_DISH.nameTOcode(folder).Keys.Where(k => k.IndexOf("ん") != -1).ToList();
            Assert.Equal(new[] { "たまねぎ　りん茎　ゆで", "にんじん　根　皮つき　生", "ほうれんそう　葉　通年平均　生", "りんご　皮むき　生" }, food);
            Assert.Equal(new[] { "ごはん" }, dishes);

            dishobj.add_infood(false, WPF_FOOD.nameTOcode(folder)[food[1]], 1.0, 1.0);
            dishobj.add_infood(true, WPF_DISH.nameTOcode(folder)["ごはん"], 1.0, 1.0);
            dishobj.remove_infood(0);
            Assert.Equal(3, dishobj.infoodCount());
            Assert.Equal(new[] { 6155, 6212, 3 }, Enumerable.Range(0, 3).Select(dishobj.indexTOcode));
            Assert.Equal(new[] { false, false, true }, Enumerable.Range(0, 3).Select(dishobj.indexTOisdish));
            Assert.Equal("ごはん", WPF_DISH.codeTOname(folder)[dishobj.indexTOcode(2)]);
        }

        [Fact]
        public void Amounts()
        {
            string folder = FolderWithSamples();
            dish dishobj = WPF_DISH.item_dish(folder, WPF_DISH.nameTOcode(folder)["やきとり"]);
            Assert.Equal(new[] { 30.0, 50.0 }, new[] { dishobj.indexTOminmax(0, true), dishobj.indexTOminmax(0, false) });
            dishobj.addindex_infood(dishobj.indexTOisdish(0), index: 0, code_or_food: dishobj.indexTOcode(0), gramme: 40, gramme_max: 60);
            Assert.Equal(60, dishobj.indexTOminmax(0, false));

            int code_infood = WPF_FOOD.nameTOcode(folder)[WPF_FOOD.codeTOname(folder)[dishobj.indexTOcode(0)]];
            food infood = WPF_FOOD.item_food(folder, code_infood);
            eiyo kcal = new eiyo() { name = "エネルギー", tani = "kcal" };
            double kcalmin = DOUBLE.strTOdbl(infood.eiyo_item(kcal, min: true, "1"), double.NaN) / infood.grammeatari * dishobj.indexTOminmax(0, true);
            double kcalmax = DOUBLE.strTOdbl(infood.eiyo_item(kcal, min: false, "1"), double.NaN) / infood.grammeatari * dishobj.indexTOminmax(0, false);
            Assert.Equal("81.6～122.4kcal", new minmaxdbl() { min = kcalmin, max = kcalmax }.minmax(1, "kcal"));

            List<eiyo> eiyolist = WPF_KIJUN.EIYO.three_eiyolist(folder);
            eiyolist.AddRange(WPF_KIJUN.EIYO.vitaminlist(folder));
            eiyolist.AddRange(WPF_KIJUN.EIYO.minerallist(folder));
            eiyo A = eiyolist[3];
            Assert.Equal("40～40µgRAE/100g", $"{infood.eiyo_item(A, min: true, "last")}～{infood.eiyo_item(A, min: false, "last")}{A.tani}/{infood.grammeatari}g");
        }

        [Fact]
        public void Name_recipe_save()
        {
            string folder = FolderWithSamples();
            int code = WPF_DISH.nameTOcode(folder)["ごはん"];
            dish dishobj = WPF_DISH.item_dish(folder, code);
            dishobj.name = "白ごはん";
            dishobj.ryaku = "めし";
            dishobj.recipe = "１：炊く\r\n２：盛る";
            Assert.True(WPF_DISH.add_dish(folder, code, dishobj, true));

            dish newdish = new dish() { name = "ほうれんそうのおひたし", bikou = "新規" };
            Assert.True(WPF_DISH.add_dish(folder, int.MinValue, newdish, true));

            var saved = WPF_DISH.codeTOname(folder + Path.DirectorySeparatorChar);
            Assert.Equal(new[] { "やきとり", "コーンスープ", "白ごはん", "ほうれんそうのおひたし" }, saved.Values);
            Assert.Equal(code, saved.Keys.ElementAt(2));
            Assert.Equal(saved.Keys.Take(3).Max() + 1, saved.Keys.Last());
            dish read = WPF_DISH.item_dish(folder + Path.DirectorySeparatorChar, code);
            Assert.Equal(new[] { "めし", "１：炊く\r\n２：盛る" }, new[] { read.ryaku, read.recipe });
        }

        [Fact]
        public void Language()
        {
            CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
            Assert.Equal("保存", STRING.LANGUAGE.保存().str());
            Assert.Equal("推定エネルギー必要量（kcal）", STRING.language_translation(false, "推定エネルギー必要量（kcal）"));

            CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
            Assert.Equal("Save", STRING.LANGUAGE.保存().str());
            Assert.Equal("Estimated energy requirement (kcal)", STRING.language_translation(false, "推定エネルギー必要量（kcal）"));
            Assert.Equal("知らない文字列", STRING.language_translation(false, "知らない文字列"));
        }
    }
}
