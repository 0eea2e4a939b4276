/*
 * Three WPF pages of a nutrition program. diretary_reference_intakes works out recommended intake
 * ranges from the energy range, attribute, age and body weights held in shared input state, and
 * prints them as text blocks: first the macronutrients, then vitamins and minerals. dish_another
 * and dish_infood both edit the shared dish_select.dishobj. Text boxes write into it on every
 * change, and food or dish picks append ingredients whose positions must stay in step with
 * selected_list. Saving goes through WPF_DISH.add_dish using dish_select.code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

using TSUBOSSIE_NETstandard;
using TSUBOSSIE_WPF;
using GENERIC = TSUBOSSIE_NETstandard.GENERIC;

namespace 栄養バランサー_WPF__20190728__
{
    /// <summary>
    /// diretary_reference_intakes.xaml の相互作用ロジック
    /// </summary>
    public partial class diretary_reference_intakes : Page
    {

        /// <summary>
        /// The constructor must call InitializeComponent before async(), because async() reads and
        /// writes the named controls, which are only created by that call.
        /// </summary>
        public diretary_reference_intakes()
        {
            InitializeComponent();
            async();
        }
        //非同期処理 遅すぎるから
        private async void async()
        {
            // Every data lookup on this page receives this folder, so all the tables are read from
            // one place.
            string folder = IN_GENERIC.CENTRAL(false);
            err.Text = "";
            string zokusei = input.COMMON.zokusei;
            double age = input.COMMON.age;

            // The current XAML caption is passed through language_translation and then replaced by
            // the result, so the caption written in XAML serves as the translation key.
            back.Content = GENERIC.STRING.language_translation(false, back.Content.ToString());
            next.Content = GENERIC.STRING.language_translation(false, next.Content.ToString());
            next.IsEnabled = false;
            kcal_label.Text = GENERIC.STRING.LANGUAGE.カロリー().str();
            // The energy range comes straight from input.COMMON, and minmax formats it with the
            // "kcal" unit for the label.
            minmaxdbl mm = new minmaxdbl() { min = input.COMMON.kcal_min, max = input.COMMON.kcal_max };
            kcal_text.Text = mm.minmax(1, "kcal");
            // These are declared outside the try block because the vitamin and mineral block below
            // reuses them. That block is only reached if the first try finished normally, so both
            // dictionaries are assigned by then.
            Dictionary<eiyo, double> HSdic_min;
            Dictionary<eiyo, double> HSdic_max;
            //タンパク質（三大栄養素）を計算
            try
            {
                //1ステップ0.1
                three_bar.Value = three_bar.Maximum / 5.0 * 0.1;

                //推奨される栄養量
                three_bar.Value = three_bar.Maximum / 5.0 * 1.0;
                //推奨されるエネルギー量から、タンパク質の最低量を計算 三
                double protein_min = TSUBOSSIE_WPF.WPF_KIJUN.THREE_EIYO.PROTEIN.protein_accumulation(folder, zokusei, age, true, input_shousai.COMMON.weight_kg_min);
                // The same calculation runs twice, once with the minimum body weight and once with
                // the maximum, so every later figure comes as a min/max pair.
                double protein_max = TSUBOSSIE_WPF.WPF_KIJUN.THREE_EIYO.PROTEIN.protein_accumulation(folder, zokusei, age, true, input_shousai.COMMON.weight_kg_max);

                //推奨される栄養量
                three_bar.Value = three_bar.Maximum / 5.0 * 2.0;
                //推奨されるタンパク質量から、タンパク質の最低量を計算 四
                double protein_min_min = TSUBOSSIE_WPF.WPF_KIJUN.THREE_EIYO.PROTEIN.protein_requied(folder, zokusei, age, true, protein_min, double.NaN, double.NaN, double.NaN, input_shousai.COMMON.weight_kg_min, double.NaN);
                // protein_requied takes the matching result from the step above together with the
                // same weight, and NaN is passed for the remaining numeric parameters.
                double protein_min_max = TSUBOSSIE_WPF.WPF_KIJUN.THREE_EIYO.PROTEIN.protein_requied(folder, zokusei, age, true, protein_max, double.NaN, double.NaN, double.NaN, input_shousai.COMMON.weight_kg_max, double.NaN);

                //推奨される栄養量
                three_bar.Value = three_bar.Maximum / 5.0 * 3.0;
                //食事摂取基準（三大栄養素）の辞書を作る
                HSdic_min = TSUBOSSIE_WPF.WPF_KIJUN.THREE_EIYO.dicdiretary_reference_intakes(folder, input.COMMON.kcal_min, zokusei, age, true);
                // The macronutrient reference dictionaries are built separately for the lower and
                // the upper energy bound, so each nutrient has a value at both ends of the kcal
                // range.
                HSdic_max = TSUBOSSIE_WPF.WPF_KIJUN.THREE_EIYO.dicdiretary_reference_intakes(folder, input.COMMON.kcal_max, zokusei, age, true);
                //、タンパク質の値が食事摂取基準より大きいなら、それを利用する。
                //推奨される栄養量
                three_bar.Value = three_bar.Maximum / 5.0 * 4.0;
                // This key is built from a name and a unit, so the lookups below only match if
                // eiyo treats an instance with the same name and unit as equal to the stored key.
                // If no protein entry exists, nothing is adjusted or added.
                eiyo protein = new eiyo() { name = "たんぱく質", tani = "g" };
                if (HSdic_min.ContainsKey(protein))
                {
                    // The larger value wins. For example, a kcal-based 50 g against a weight-based
                    // 60 g stores 60 g.
                    HSdic_min[protein] = Math.Max(HSdic_min[protein], protein_min_min);
                }
                if (HSdic_max.ContainsKey(protein))
                {
                    HSdic_max[protein] = Math.Max(HSdic_max[protein], protein_min_max);
                }

                //推奨される栄養量
                three_bar.Value = three_bar.Maximum / 5.0 * 5;
                //画面に表示する
                List<eiyo> three_eiyo_list = WPF_KIJUN.EIYO.three_eiyolist(folder);
                // Each nutrient produces three lines: its name and unit, an indented minimum, and
                // a "～" line with the maximum. A side with no value shows "？？？".
                List<string> list_eiyo = new List<string>();
                for (int i = 0; i <= three_eiyo_list.Count - 1; i++)
                {
                    // An exception for one nutrient drops only the lines not yet added for it. The
                    // loop then continues with the next nutrient.
                    try
                    {
                        list_eiyo.Add( three_eiyo_list[i].nametani );
                        if (HSdic_min.ContainsKey(three_eiyo_list[i]))
                        {
                            list_eiyo.Add("　" + HSdic_min[three_eiyo_list[i]]);
                        }
                        else
                        {
                            list_eiyo.Add("　？？？");
                        }

                        if (HSdic_max.ContainsKey(three_eiyo_list[i]))
                        {
                            list_eiyo.Add("　　　～" + HSdic_max[three_eiyo_list[i]]);
                        }
                        else
                        {
                            list_eiyo.Add("　　　～？？？");
                        }
                    }
                    catch { }
                }
                // The lines are joined with CRLF into one multi-line TextBlock, and the finally
                // below then resets the progress bar whether or not this succeeded.
                three_eiyo_text.Text = string.Join("\r\n", list_eiyo);
            }
            finally
            {
                //推奨される栄養摂取量
                three_bar.Value = 0;
            }
            //絶対的栄養素を計算
            try
            {
                // The Fe_preseason flag from the input state is passed to both the absolute and
                // the relative calculations below.
                bool Fe_preseason = input.COMMON.Fe_preseason;

                //絶対的栄養素を計算
                Dictionary<eiyo, double> HSdic_1_min = WPF_KIJUN.FIVE_EIYO.absolutely(folder, zokusei, Fe_preseason, age, true, new Dictionary<eiyo, double>());
                // The bool argument selects the lower (true) or upper (false) value. Each call
                // starts from a fresh empty dictionary, so the min and max results never share
                // entries.
                Dictionary<eiyo, double> HSdic_1_max = WPF_KIJUN.FIVE_EIYO.absolutely(folder, zokusei, Fe_preseason, age, false, new Dictionary<eiyo, double>());

                //エネルギーを追加しておいた
                eiyo energy = new eiyo() { name = "エネルギー", tani = "kcal" };
                // Energy is inserted after absolutely() and before relative(), so the relative
                // calculation receives the kcal bounds. The indexer overwrites any energy entry
                // absolutely() may have returned.
                HSdic_1_min[energy] = input.COMMON.kcal_min;
                HSdic_1_max[energy] = input.COMMON.kcal_max;

                //三大栄養素と、絶対的栄養素は、被らない前提だが、抜けがないように確認する。
                List<eiyo> eiyolist = HSdic_max.Keys.ToList<eiyo>();
                // Macronutrient values are copied in only where the key is absent, so when both
                // sources hold the same nutrient the value from absolutely() is kept.
                for (int i = 0; i <= eiyolist.Count - 1; i++)
                {
                    try
                    {
                        if (HSdic_1_max.ContainsKey(eiyolist[i]) == false)
                        {
                            HSdic_1_max[eiyolist[i]] = HSdic_max[eiyolist[i]];
                        }
                    }
                    catch { }
                }
                eiyolist = HSdic_min.Keys.ToList<eiyo>();
                for (int i = 0; i <= eiyolist.Count - 1; i++)
                {
                    try
                    {
                        if (HSdic_1_min.ContainsKey(eiyolist[i]) == false)
                        {
                            HSdic_1_min[eiyolist[i]] = HSdic_min[eiyolist[i]];
                        }
                    }
                    catch { }
                }

                //相対的栄養素を計算
                Dictionary<eiyo, double> HSdic_2_min = TSUBOSSIE_WPF.WPF_KIJUN.FIVE_EIYO.relative(folder, zokusei, Fe_preseason, age, true, HSdic_1_min, new Dictionary<eiyo, double>());
                // relative() takes the merged absolute+macronutrient dictionary for the same bound
                // as its input, so it must run after the merge loops above.
                Dictionary<eiyo, double> HSdic_2_max = TSUBOSSIE_WPF.WPF_KIJUN.FIVE_EIYO.relative(folder, zokusei, Fe_preseason, age, false, HSdic_1_max, new Dictionary<eiyo, double>());

                //画面に表示する
                List<eiyo> ZETAI = WPF_KIJUN.EIYO.vitaminlist(folder);
                // Vitamins are listed first and minerals after them, which sets the order of the
                // displayed text.
                ZETAI.AddRange( WPF_KIJUN.EIYO.minerallist(folder) );
                List<string> list_five = new List<string>();
                for (int i = 0; i <= ZETAI.Count - 1; i++)
                {
                    try
                    {
                        list_five.Add( ZETAI[i].nametani );

                        // The absolute results are checked before the relative ones, so if a
                        // nutrient appears in both, the absolute value is shown.
                        if (HSdic_1_min.ContainsKey(ZETAI[i]))
                        {
                            list_five.Add( "　" + HSdic_1_min[ZETAI[i]]);
                        }
                        else if (HSdic_2_min.ContainsKey(ZETAI[i]))
                        {
                            list_five.Add("　" + HSdic_2_min[ZETAI[i]]);
                        }
                        else
                        {
                            list_five.Add( "　" + "？？？" );
                        }


                        // The upper bound is chosen independently of the lower one, so a nutrient
                        // can show a value on one side and "？？？" on the other.
                        if (HSdic_1_max.ContainsKey(ZETAI[i]))
                        {
                            list_five.Add( "　　　～" + HSdic_1_max[ZETAI[i]]);
                        }
                        else if (HSdic_2_max.ContainsKey(ZETAI[i]))
                        {
                            list_five.Add("　　　～" + HSdic_2_max[ZETAI[i]]);
                        }
                        else
                        {
                            list_five.Add( "　　　～" + "？？？" );
                        }
                    }
                    catch { }

                }
                five_eiyo_text.Text = string.Join("\r\n", list_five);

            }
            finally
            {
                //推奨される栄養摂取量
                five_bar.Value = 0;
            }
        }

        /// <summary>
        /// This does nothing, and the button is disabled in async().
        /// </summary>
        private void next_Click(object sender, RoutedEventArgs e)
        {

        }

        private void back_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        /// <summary>
        /// Builds a tab/CRLF text table from HSdic. The array has STARTROW + HSdic.Count rows, the
        /// header goes in row TITLEROW, and nutrient i goes in row STARTROW + i. TITLEROW must be
        /// below that row count, and if it is not below STARTROW a nutrient row overwrites the
        /// header.
        /// </summary>
        private string show_eiyo(Dictionary<eiyo, double> HSdic, int TITLEROW, int EIYONAMETANICOLUMN, int MINMAXCOLUMN, int STARTROW)
        {
            string[][] str1;
            // Each row gets max_column + 1 cells, so both named columns fit. Any other cell stays
            // null and is joined as an empty string.
            int max_column = Math.Max(EIYONAMETANICOLUMN, MINMAXCOLUMN);
            str1 = new string[STARTROW + HSdic.Count][];

            str1[TITLEROW] = new string[max_column + 1];
            str1[TITLEROW][EIYONAMETANICOLUMN] = GENERIC.STRING.language_translation(false, "栄養素");
            str1[TITLEROW][MINMAXCOLUMN] = GENERIC.STRING.language_translation(false, "食事摂取基準");

            //食事摂取基準（絶対的栄養素）
            eiyo[] svs = HSdic.Keys.ToArray<eiyo>();
            for (int i = 0; i <= svs.Length - 1; i++)
            {
                str1[STARTROW + i] = new string[max_column + 1];
                str1[STARTROW + i][EIYONAMETANICOLUMN] = GENERIC.STRING.language_translation(false, svs[i].name);
                double kijun = HSdic[svs[i]];
                // The value and the unit are concatenated with no space, for example 60 and "g"
                // give "60g".
                str1[STARTROW + i][MINMAXCOLUMN] = kijun + svs[i].tani;
                for (int j = 0; j <= str1[STARTROW + i].Length - 1; j++)
                {
                    // CRLF and tab are removed from each cell because they are the separators used
                    // when joining below. A cell that kept them would break the row layout.
                    str1[STARTROW + i][j] = str1[STARTROW + i][j]?.Replace("\r\n", "");
                    str1[STARTROW + i][j] = str1[STARTROW + i][j]?.Replace("	", "");
                }
            }
            string[] line = new string[str1.Length];
            for (int i = 0; i <= line.Length - 1; i++)
            {
                // Rows never filled, such as those between the title and STARTROW, are null and
                // become empty lines. Within a row, the cells are joined with tab, CRLF and two
                // full-width spaces, so each cell appears on its own indented line.
                line[i] = string.Join("	\r\n" + @"　　", str1[i] ?? new string[0]);
            }
            return string.Join("\r\n", line);
        }
    }























    /// <summary>
    /// dish_another.xaml の相互作用ロジック
    /// </summary>
    public partial class dish_another : Page
    {

        public dish_another()
        {
            InitializeComponent();
            async();
        }
        /// <summary>
        /// Sets the localized captions, then copies the current text of dish_select.dishobj into
        /// the inputs so an existing dish opens with its saved fields.
        /// </summary>
        private void async()
        {
            title_label.Text = GENERIC.STRING.LANGUAGE.その他の情報を入力してください().str();
            bikou_label.Text = GENERIC.STRING.LANGUAGE.備考().str();
            dishname_label.Text = GENERIC.STRING.LANGUAGE.料理名().str();
            ryaku_label.Text = GENERIC.STRING.LANGUAGE.略称().str();
            recipe_label.Text = GENERIC.STRING.LANGUAGE.レシピ().str();
            zairyou_label.Text = GENERIC.STRING.LANGUAGE.材料().str();
            next_button.Content = GENERIC.STRING.LANGUAGE.次へ前へ(true).str();
            back_button.Content = GENERIC.STRING.LANGUAGE.次へ前へ(false).str();
            save_button.Content = GENERIC.STRING.LANGUAGE.保存().str();

            bikou_input.Text = dish_select.dishobj.bikou;
            dishname_input.Text = dish_select.dishobj.name;
            ryaku_input.Text = dish_select.dishobj.ryaku;
            recipe_input.Text = dish_select.dishobj.recipe;
            zairyou_input.Text = dish_select.dishobj.zairyou;
            // The next button is hidden, which leaves saving and going back as the actions on this
            // page.
            next_button.Visibility = Visibility.Collapsed;
        }

        private void Save_button_Click(object sender, RoutedEventArgs e)
        {
            string err;
            // dish_select.code is passed along with the dish. The code just below treats
            // int.MinValue as a dish that has not yet been stored.
            if (WPF_DISH.add_dish(IN_GENERIC.CENTRAL(false), dish_select.code, dish_select.dishobj, true))
            {
                //新しい料理に付いたコードを覚え、もう一度保存したときは追加せずに置き換える
                if (dish_select.code == int.MinValue) dish_select.code = WPF_DISH.nameTOcode(IN_GENERIC.CENTRAL(false))[dish_select.dishobj.name];
                // After a successful save, the next line puts the "save" caption on its own line
                // above the "completed" message.
                err = GENERIC.STRING.LANGUAGE.完了しました().str();
                err = GENERIC.STRING.LANGUAGE.保存().str() + "\r\n" + err;
            }
            else
            {
                err = GENERIC.STRING.LANGUAGE.保存に失敗しました().str();
            }
            MessageBox.Show(err, "");
        }

        private void Back_button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void Next_button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Dishname_input_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Each keystroke is written straight into the shared dish object, so the other dish
            // pages see edits without a save. The same holds for the four handlers below.
            dish_select.dishobj.name = dishname_input.Text;
        }

        private void Ryaku_input_TextChanged(object sender, TextChangedEventArgs e)
        {
            dish_select.dishobj.ryaku = ryaku_input.Text;
        }

        private void Zairyou_input_TextChanged(object sender, TextChangedEventArgs e)
        {
            dish_select.dishobj.zairyou = zairyou_input.Text;
        }

        private void Recipe_input_TextChanged(object sender, TextChangedEventArgs e)
        {
            dish_select.dishobj.recipe = recipe_input.Text;
        }

        private void Bikou_input_TextChanged(object sender, TextChangedEventArgs e)
        {
            dish_select.dishobj.bikou = bikou_input.Text;
        }
    }






































    /// <summary>
    /// dish_infood.xaml の相互作用ロジック
    /// </summary>
    public partial class dish_infood : Page
    {

        /// <summary>
        /// These suffixes only mark entries in selected_list as dish or food for display. Whether
        /// an ingredient is a dish is stored separately in dishobj through add_infood.
        /// </summary>
        private const string DISH_RIGHT = "(DISH)";
        private const string FOOD_RIGHT = "(FOOD)";

        public dish_infood()
        {
            InitializeComponent();
            async();
        }

        private void async()
        {
            string folder = IN_GENERIC.CENTRAL(false);
            back_button.Content = GENERIC.STRING.LANGUAGE.次へ前へ(false).str();
            next_button.Content = GENERIC.STRING.LANGUAGE.次へ前へ(true).str();
            save_button.Content = GENERIC.STRING.LANGUAGE.保存().str();
            writefood_label.Text = GENERIC.STRING.LANGUAGE.使用する食品_又は料理_の名前をA欄に入力します().str();
            selectfood_label.Text = GENERIC.STRING.LANGUAGE.下に表示された料理と食品から使用するものを選択してください().str();
            selected_label.Text = GENERIC.STRING.LANGUAGE.選択された内容は下記の通りです().str();
            // For a dish that has not been saved yet, the save button is disabled. It is also
            // collapsed further down in every case.
            if (dish_select.isNew)
            {
                save_button.IsEnabled = false;
            }

            selected_list.Items.Clear();
            // For an existing dish, selected_list is rebuilt in dishobj's ingredient order.
            // Position i in the list and ingredient i in dishobj then refer to the same item,
            // which the removal handler relies on.
            if (dish_select.isNew == false)
            {
                Dictionary<int, string> HS_code_food = WPF_FOOD.codeTOname(folder);
                Dictionary<int, string> HS_code_dish = WPF_DISH.codeTOname(folder);

                for (int i = 0; i <= dish_select.dishobj.infoodCount() - 1; i++)
                {
                    int q = dish_select.dishobj.indexTOcode(i);
                    // The isdish flag picks which code-to-name map to use, because dishes and
                    // foods are looked up in separate tables.
                    bool b = dish_select.dishobj.indexTOisdish(i);
                    string str = "？？？";
                    if (b == true)
                    {
                        str = HS_code_dish[q] + DISH_RIGHT;
                    }
                    else
                    {
                        str = HS_code_food[q] + FOOD_RIGHT;
                    }
                    selected_list.Items.Add(str);
                }

            }
            save_button.Visibility = Visibility.Collapsed;
        }


        private void Back_button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }

        private void Next_button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // A failed navigation is reported in a message box, and the user stays on this
                // page.
                NavigationService.Navigate(new Uri("dish_infood_gramme.xaml", UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show("次画面への遷移中に、" + ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Save_button_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Both candidate lists are rebuilt from the full name tables on every change. A name is
        /// shown if it contains the typed text, so typing "rice" lists every dish and every food
        /// whose name includes it.
        /// </summary>
        private void Writefood_input_TextChanged(object sender, TextChangedEventArgs e)
        {
            string folder = IN_GENERIC.CENTRAL(false);
            try
            {
                string str = writefood_input.Text;
                List<string> food = new List<string>();
                List<string> dish = new List<string>();
                Dictionary<string, int> HS_dish = WPF_DISH.nameTOcode(folder);
                food = WPF_FOOD.nameTOcode(folder).Keys.ToList();
                dish = HS_dish.Keys.ToList();
                selectfood_dishlist.Items.Clear();
                for (int i = 0; i <= dish.Count - 1; i++)
                {
                    // If the text is null or empty, nothing is added, so clearing the box leaves
                    // both lists empty.
                    if (str != null && !str.Equals(""))
                    {
                        if (dish[i].IndexOf(str) != -1)
                        {
                            selectfood_dishlist.Items.Add(dish[i]);
                        }
                    }
                }
                selectfood_foodlist.Items.Clear();
                for (int i = 0; i <= food.Count - 1; i++)
                {
                    if (str != null && !str.Equals(""))
                    {
                        if (food[i].IndexOf(str) != -1)
                        {
                            selectfood_foodlist.Items.Add(food[i]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("A欄の文字列を変更したときに、" + ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Selectfood_foodlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string folder = IN_GENERIC.CENTRAL(false);
            try
            {
                // SelectedIndex is -1 when the list is cleared while typing or deselected by the
                // dish handler. The handler stops here so no ingredient is added.
                if (selectfood_foodlist.SelectedIndex == -1)
                {
                    return;
                }
                // Clearing the other list's selection fires its handler, which then returns at its
                // -1 check without adding anything.
                selectfood_dishlist.SelectedIndex = -1;
                // The display entry is appended just before add_infood appends to dishobj, keeping
                // positions in both in the same order.
                selected_list.Items.Add(selectfood_foodlist.SelectedValue + FOOD_RIGHT);

                int i = WPF_FOOD.nameTOcode(folder)[selectfood_foodlist.SelectedValue.ToString()];

                // false marks the ingredient as a food, matching indexTOisdish, which the rebuild
                // above reads back.
                dish_select.dishobj.add_infood(false, i, 1.0, 1.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Selectfood_dishlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string folder = IN_GENERIC.CENTRAL(false);
            try
            {
                if (selectfood_dishlist.SelectedIndex == -1)
                {
                    return;
                }
                selectfood_foodlist.SelectedIndex = -1;
                selected_list.Items.Add(selectfood_dishlist.SelectedValue + DISH_RIGHT);

                int i = WPF_DISH.nameTOcode(folder)[selectfood_dishlist.SelectedValue.ToString()];

                // true marks the ingredient as a dish, so on reload it is named through the dish
                // table with the DISH suffix.
                dish_select.dishobj.add_infood(true, i, 1.0, 1.0);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Selected_list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Removing the selected item clears the selection and re-enters this handler,
                // which then stops here instead of asking again.
                if (selected_list == null || selected_list.SelectedIndex == -1)
                {
                    return;
                }

                if (MessageBox.Show(selected_list.SelectedValue.ToString() + "\r\n" +
                   GENERIC.STRING.LANGUAGE.上記Aを削除しますか("").str(), "",
                        MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    int idex = selected_list.SelectedIndex;

                    selected_list.Items.RemoveAt(idex);

                    // The same index is removed from dishobj, which is only correct while list
                    // positions match dishobj's ingredient order.
                    dish_select.dishobj.remove_infood(idex);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("C欄の選択内容が変更されたとき、" + ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }

}
