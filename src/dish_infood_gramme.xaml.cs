/*
 * Lets the user set the gram range for each ingredient of the dish held in dish_select.dishobj,
 * and shows the energy and one chosen nutrient for the selected ingredient. The constructor fills
 * the captions, the nutrient combo box and the ingredient list in list-position order, which is
 * the same order dishobj uses. Selecting an ingredient loads its stored min and max grams into the
 * sliders while the inputs are disabled, then calls ShowGramme. Moving a slider writes both values
 * back into dishobj and refreshes the display. ShowGramme caches energy values and food objects
 * per food code in static dictionaries shared by every instance of the page.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using TSUBOSSIE_WPF;
using TSUBOSSIE_NETstandard;
using TSUBOSSIE_NETstandard.GENERIC;

namespace 栄養バランサー_WPF__20190728__
{
    public partial class dish_infood_gramme : Page
    {
        /// <summary>
        /// Minimum energy value per food code, filled by ShowGramme the first time a code is shown;
        /// static, so it outlives this page and is shared by every instance of it.
        /// </summary>
        private static Dictionary<int, double> codeTOkcalmin;
        /// <summary>
        /// Maximum energy value per food code, written in the same step as codeTOkcalmin.
        /// </summary>
        private static Dictionary<int, double> codeTOkcalmax;
        /// <summary>
        /// Reference gram amount (grammeatari) per food code; the cached energy values refer to
        /// this amount, and it is the divisor when they are scaled to the slider grams.
        /// </summary>
        private static Dictionary<int, double> codeTOkcalgrammeatari;
        /// <summary>
        /// Nutrient list that ShowGramme uses to turn the eiyo_select index into an eiyo; it is
        /// built lazily there in the same order as the local list that fills the combo box, so the
        /// indexes line up.
        /// </summary>
        private static List<eiyo> eiyolist;
        /// <summary>
        /// Loaded food objects per code, used by the nutrient part of ShowGramme and kept apart
        /// from the energy caches.
        /// </summary>
        private static Dictionary<int, food> codeTOfood;

        public dish_infood_gramme()
        {
            InitializeComponent();
            // The whole initial UI is built synchronously inside the constructor, so every list is
            // read from the data folder before the page is shown.
            async();
        }

        //■■■■■非同期処理■■■■■
        
        private void async()
        {
            string folder = IN_GENERIC.CENTRAL();

            //■■■文字表示■■■

            try
            {
                // A failure in any caption skips the captions after it in this block, but it is
                // only reported and the rest of the setup still runs.
                back_button.Content = STRING.LANGUAGE.次へ前へ(false).str();
                next_button.Content = STRING.LANGUAGE.次へ前へ(true).str();
                save_button.Content = STRING.LANGUAGE.保存().str();
                title_label.Text = STRING.LANGUAGE.食品の使用g数を決定します().str();
                gramme_label.Text = STRING.LANGUAGE.数量().str();
                eiyo_kcallabel.Text = STRING.LANGUAGE.カロリー().str();
                gramme_count_label.Text = $"{STRING.LANGUAGE.個数().str()}：";
            }
            catch(Exception ex)
            {
                MessageBox.Show($"翻訳中に、{ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            //■■■文字表示■■■
            //■■■めんどくてパスした部分のUIを非表示■■■

            save_button.Visibility = Visibility.Collapsed;
            // Both start collapsed; gramme_count is shown again only when a dish entry is selected
            // in the ingredient list.
            gramme_count.Visibility = Visibility.Collapsed;

            //□□□定期的栄養素（eiyolist）□□□

            List<eiyo> eiyolist = WPF_KIJUN.EIYO.three_eiyolist(folder);
            // The order three main nutrients, then vitamins, then minerals must match the static
            // list in ShowGramme, because only the combo box index links back to an eiyo.
            eiyolist.AddRange(WPF_KIJUN.EIYO.vitaminlist(folder));
            eiyolist.AddRange(WPF_KIJUN.EIYO.minerallist(folder));

            //□□□定期的栄養素（eiyolist）□□□
            //■■■eiyoのリスト作成■■■

            eiyo_select.Items.Clear();
            for(int i = 0; i <= eiyolist.Count - 1; i++)
            {
                eiyo_select.Items.Add(eiyolist[i].nametani);
            }
            // The items are nametani strings only, so this index is the sole key to the eiyo
            // objects.
            eiyo_select.SelectedIndex = 0;

            //■■■eiyoのリスト作成■■■
            //■■■料理名リスト作成（Dictionaryのコード関係はめんどいので除外）■■■

            var codeTOname_dish = WPF_DISH.codeTOname(folder);
            var codeTOname_food = WPF_FOOD.codeTOname(folder);

            infood_list.Items.Clear();
            // Walks the ingredients of the shared dishobj by position; each entry is either a
            // nested dish or a food, and its code is resolved against the matching name
            // dictionary.
            for(int i = 0; i <= dish_select.dishobj.infoodCount() - 1; i++)
            {
                try
                {
                    int code = dish_select.dishobj.indexTOcode(i);
                    string name;
                    if(dish_select.dishobj.indexTOisdish(i))
                    {
                        name = codeTOname_dish[code];
                    }
                    else
                    {
                        name = codeTOname_food[code];
                    }
                    infood_list.Items.Add(name);
                }
                catch
                {
                    // A code missing from its dictionary throws KeyNotFoundException; the
                    // placeholder keeps list positions aligned with dishobj indexes, which the
                    // selection and slider handlers rely on.
                    infood_list.Items.Add("？？？");
                }
            }

            //■■■料理名リスト作成（Dictionaryのコード関係はめんどいので除外）■■■
        }

        //■■■非同期処理■■■
        //■■■表示するgの範囲を変更する■■■

        private async void ShowGramme()
        {
            string folder = IN_GENERIC.CENTRAL();
            // For example, sliders at 30 and 50 give 30～50g.
            string gramme = $"{gramme_input.Value}～{gramme_input_max.Value}g";
            gramme_information.Text = gramme;

            try
            {
                // Progress moves in sevenths of Maximum; with Maximum 100, step 3 shows about
                // 42.9, and the finally block resets it to 0.
                loading_bar.Value = loading_bar.Maximum / 7.0 * 1;

                var nameTOcode_food = WPF_FOOD.nameTOcode(folder);

                loading_bar.Value = loading_bar.Maximum / 7.0 * 2;

                // The ingredient is mapped back through its displayed name in the food map, so a
                // dish entry or the ？？？ placeholder throws here unless that text is also a food
                // name, and the energy shows ---.
                int code_infood = nameTOcode_food[infood_list.SelectedValue.ToString()];

                loading_bar.Value = loading_bar.Maximum / 7.0 * 3;

                if(codeTOkcalmin == null) codeTOkcalmin = new Dictionary<int, double>();
                if(codeTOkcalmax == null) codeTOkcalmax = new Dictionary<int, double>();
                if(codeTOkcalgrammeatari == null) codeTOkcalgrammeatari = new Dictionary<int, double>();

                // A food is fetched only when any of the three caches lacks its code; all three
                // are then written together.
                if (codeTOkcalgrammeatari.ContainsKey(code_infood) == false || codeTOkcalmax.ContainsKey(code_infood) == false || codeTOkcalmin.ContainsKey(code_infood) == false)
                {
                    loading_bar.Value = loading_bar.Maximum / 7.0 * 4;

                    food infood = WPF_FOOD.item_food(folder, code_infood);

                    loading_bar.Value = loading_bar.Maximum / 7.0 * 5;

                    // Reads the energy in kcal at the low and the high end of the food's value;
                    // here the third argument is "1", whereas the nutrient reads below pass
                    // "last".
                    string kcal= infood.eiyo_item
                        (
                            new eiyo () {name = "エネルギー", tani = "kcal"},
                            min:true,
                            "1"
                        );
                    string kcal_max = infood.eiyo_item
                        (
                            new eiyo() { name = "エネルギー", tani = "kcal" },
                            min:false,
                            "1"
                        );

                    // Text that does not parse becomes NaN, which carries through the scaling
                    // below.
                    double kcal_dbl = DOUBLE.strTOdbl(kcal, double.NaN);
                    double kcal_dbl_max = DOUBLE.strTOdbl(kcal_max, double.NaN);

                    codeTOkcalmin[code_infood] = kcal_dbl;
                    codeTOkcalmax[code_infood] = kcal_dbl_max;
                    codeTOkcalgrammeatari[code_infood] = infood.grammeatari;
                }

                loading_bar.Value = loading_bar.Maximum / 7.0 * 6;

                double kcalmin = codeTOkcalmin[code_infood];
                double kcalmax = codeTOkcalmax[code_infood];
                double grammeatari = codeTOkcalgrammeatari[code_infood];
                // Scales from the reference amount to the chosen grams: 200 kcal per 100 g with
                // sliders at 30 and 50 gives 60 and 100 kcal.
                kcalmin = (kcalmin / grammeatari) * gramme_input.Value;
                kcalmax = (kcalmax / grammeatari) * gramme_input_max.Value;

                loading_bar.Value = loading_bar.Maximum / 7.0 * 7;

                eiyo_kcalshow.Text = new minmaxdbl() { min = kcalmin, max = kcalmax }.minmax(1, "kcal");
            }
            catch
            {
                // Any failure in this block, including no selected ingredient (SelectedValue
                // null), shows --- rather than a partial value.
                eiyo_kcalshow.Text = "---";
            }
            finally
            {
                loading_bar.Value = 0;
            }

            try
            {
                loading_bar.Value = loading_bar.Maximum / 7.0 * 1;

                // Filled on first need, in the same order as the constructor's list.
                if (eiyolist == null)
                {
                    eiyolist = WPF_KIJUN.EIYO.three_eiyolist(folder);
                    eiyolist.AddRange(WPF_KIJUN.EIYO.vitaminlist(folder));
                    eiyolist.AddRange(WPF_KIJUN.EIYO.minerallist(folder));
                }
                // A SelectedIndex of -1 throws here and sends the nutrient display to ---.
                eiyo eiyo = eiyolist[eiyo_select.SelectedIndex];

                loading_bar.Value = loading_bar.Maximum / 7.0 * 2;

                // The name-to-code map is read again because the earlier lookup is scoped to the
                // first try block.
                int code_in_food = WPF_FOOD.nameTOcode(folder)[infood_list.SelectedValue.ToString()];

                loading_bar.Value = loading_bar.Maximum / 7.0 * 3;

                if(codeTOfood == null) codeTOfood = new Dictionary<int, food>();             
                // Each food is loaded once per process; later calls reuse the cached object.
                if (codeTOfood.ContainsKey(code_in_food) == false) codeTOfood[code_in_food] = WPF_FOOD.item_food(folder, code_in_food);
                food food_obj = codeTOfood[code_in_food];

                loading_bar.Value = loading_bar.Maximum / 7.0 * 4;

                //■■■（豆知識的なことで全然遅い）栄養素計算■■■

                string minValue = food_obj.eiyo_item
                (
                    eiyo,
                    min: true,
                    "last"
                );
                string maxValue = food_obj.eiyo_item
                (
                    eiyo,
                    min: false,
                    "last"
                );

                //■■■（豆知識的なことで全然遅い）栄養素計算■■■
                loading_bar.Value = loading_bar.Maximum / 7.0 * 5;

                // The range is shown per the food's reference amount, not scaled to the slider
                // grams as the energy is, e.g. 1.2～1.5mg/100g.
                eiyo_show.Text = $"{minValue}～{maxValue}{eiyo.tani}/{food_obj.grammeatari}g";
            }
            catch
            {
                eiyo_show.Text = "---";
            }
            finally
            {
                loading_bar.Value = 0;
            }
        }
        private void Back_button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }
        private void Save_button_Click(object sender, RoutedEventArgs e)
        {

        }
        private void Next_button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The edited grams are already stored in dish_select.dishobj by the slider
                // handlers, so nothing is saved before moving on.
                NavigationService.Navigate(new Uri("dish_another.xaml", UriKind.Relative));
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        //■■■Slider値変更■■■

        private void Gramme_input_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                // This is false while Infood_list_SelectionChanged loads stored values, so those
                // programmatic changes are not written back.
                if (gramme_input.IsEnabled == false) return;

                // Keeps max at least min by raising the max slider: min moved to 60 with max at 50
                // makes max 60. That assignment can raise the max slider's own change event.
                if(gramme_input_max.Value < gramme_input.Value)
                    gramme_input_max.Value = gramme_input.Value;
                int index = infood_list.SelectedIndex;
                // Writes the selected entry's dish flag, code and both gram values back into the
                // shared dishobj at the same index.
                dish_select.dishobj.addindex_infood
                (
                    dish_select.dishobj.indexTOisdish(index),
                    index: index,
                    code_or_food: dish_select.dishobj.indexTOcode(index),
                    gramme: gramme_input.Value,
                    gramme_max: gramme_input_max.Value
                );
                ShowGramme();
            }
            catch(Exception ex)
            {
                MessageBox.Show($"g数を変更したとき、{ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Gramme_input_max_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            try
            {
                if (gramme_input_max.IsEnabled == false) return;

                // Mirrors the min handler: lowering max below min drags min down with it.
                if (gramme_input_max.Value < gramme_input.Value) gramme_input.Value = gramme_input_max.Value;
                int index = infood_list.SelectedIndex;
                dish_select.dishobj.addindex_infood
                (
                    dish_select.dishobj.indexTOisdish(index),
                    index: index,
                    code_or_food: dish_select.dishobj.indexTOcode(index),
                    gramme: gramme_input.Value,
                    gramme_max: gramme_input_max.Value
                );
                ShowGramme();
            }
            catch(Exception ex)
            {
                MessageBox.Show($"g数を変更したとき、{ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
        
        //■■■Slider値変更■■■
        //■■■食材リストの選択変更■■■

        private void Infood_list_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                //■■■Sliderやgの調整■■■

                int index = infood_list.SelectedIndex;

                try
                {
                    // All four inputs are disabled first, so the value and text changes below
                    // return early in their handlers instead of writing back to dishobj.
                    gramme_input.IsEnabled =
                    gramme_input_max.IsEnabled =
                    gramme_count_min.IsEnabled =
                    gramme_count_max.IsEnabled =
                        false;

                    // true asks for the stored minimum grams, false for the maximum.
                    gramme_input.Value =
                        dish_select.dishobj.indexTOminmax(index, true);
                    gramme_input_max.Value =
                        dish_select.dishobj.indexTOminmax(index, false);

                    gramme_count_min.Text = gramme_input.Value.ToString();
                    gramme_count_max.Text = gramme_input_max.Value.ToString();
                }
                finally
                {
                    // Runs even when reading the stored values throws, so the inputs never stay
                    // locked.
                    gramme_input.IsEnabled =
                    gramme_input_max.IsEnabled =
                    gramme_count_min.IsEnabled =
                    gramme_count_max.IsEnabled =
                        true;
                }
                // Dish entries use the count panel in place of the gram sliders.
                if(dish_select.dishobj.indexTOisdish(index))
                {
                    gramme_count.Visibility = Visibility.Visible;
                    gramme_input.Visibility = Visibility.Collapsed;
                    gramme_input_max.Visibility = Visibility.Collapsed;
                }
                else
                {
                    gramme_count.Visibility = Visibility.Collapsed;
                    gramme_input.Visibility = Visibility.Visible;
                    gramme_input_max.Visibility = Visibility.Visible;
                }

                //■■■Sliderやgの調整■■■

                ShowGramme();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private void Eiyo_select_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                ShowGramme();
            }
            catch(Exception ex)
            {
                MessageBox.Show($"選択した栄養素が変わったとき、{ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        //■■■食材リストの選択変更■■■

        private void Gramme_count_min_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Returns while the inputs are disabled during loading. Text that is not an
                // integer parses to int.MinValue as a marker; if only one box holds a number it is
                // used for both, e.g. min "2" and an empty max give 2 and 2.
                if (gramme_count_min.IsEnabled == false || gramme_count_max.IsEnabled == false) return;

                int min = INTEGER.strTOint(gramme_count_min.Text, int.MinValue);
                int max = INTEGER.strTOint(gramme_count_max.Text, int.MinValue);
                if (min != int.MinValue && max == int.MinValue) max = min;
                else if (min == int.MinValue && max != int.MinValue) min = max;
                // Setting the sliders runs their change handlers, which store the values in
                // dishobj and refresh the display; if both boxes fail to parse, int.MinValue is
                // coerced by the slider to its Minimum.
                gramme_input.Value = min;
                gramme_input_max.Value = max;
            }
            catch(Exception ex)
            {
                MessageBox.Show($"個数の最小値または最大値が変更されたとき、{ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
