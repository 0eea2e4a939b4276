/*
 * Starts the dish editing flow: the user either ticks a checkbox to enter a new dish or picks a
 * stored dish by name. The choice reaches the following pages through the static fields isNew,
 * dishobj and code, and dish_infood_gramme reads dish_select.dishobj. The constructor first adds
 * three default dishes to the public dish database when their names are missing, saving once if
 * any was added, and then fills the dish list. Next resets the static state to a new dish and,
 * when the box is unticked, replaces it with the selected stored dish before navigating to
 * dish_infood.xaml.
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
    public partial class dish_select : Page
    {
        /// <summary>
        /// Static, so these values outlive the page and are shared with the following pages; only
        /// the new-dish checkbox and Next_button_Click reset them.
        /// </summary>
        public static bool isNew = false;
        public static dish dishobj = new dish();
        /// <summary>
        /// Code of the stored dish being edited; set to int.MinValue whenever a new dish is chosen.
        /// </summary>
        public static int code;
        public dish_select()
        {
            InitializeComponent();
            async();
        }
        private void async()
        {
            string folder = IN_GENERIC.CENTRAL();

            //■■■文字表示■■■
            
            newdish_label.Text = STRING.LANGUAGE.新規入力の場合は下のチェックボックスをクリックしてください().str();
            changedish_label.Text = STRING.LANGUAGE.変更入力の場合は変更したい料理を下記から選択してください().str();
            back_button.Content = STRING.LANGUAGE.次へ前へ(false).str();
            next_button.Content = STRING.LANGUAGE.次へ前へ(true).str();

            //■■■文字表示■■■
            //■■■public料理データベースにデフォルトの3種類を追加する■■■

            var keyname_code = WPF_DISH.nameTOcode(folder);

            // Set when any default dish is added, so the public database is saved once at the end,
            // and not at all when all three already exist.
            bool is_added = false;

            dish thiz_dish = new dish();
            thiz_dish.bikou = "出典：第一出版『「食事バランスガイド」を活用した栄養教育・食育実践マニュアル」2006 p.140";
            thiz_dish.name = "やきとり";
            thiz_dish.recipe = "１：？？？\r\n２：？？？";
            thiz_dish.ryaku = "";
            thiz_dish.zairyou = "皮つき鶏もも肉　？？ｇ";
            thiz_dish.add_infood(false, 11222, 30, 50);
            // Existence is checked by name only, against the map read once above.
            if (keyname_code.ContainsKey(thiz_dish.name) == false)
            {
                WPF_DISH.add_dish(folder, int.MinValue, thiz_dish, false);
                is_added = true;
            }

            thiz_dish = new dish();
            thiz_dish.bikou = "出典：第一出版『「食事バランスガイド」を活用した栄養教育・食育実践マニュアル」2006 p.138";
            thiz_dish.name = "コーンスープ";
            thiz_dish.recipe = "１：？？？\r\n２：？？？";
            thiz_dish.ryaku = "";
            thiz_dish.zairyou = "スイートコーン　？？ｇ\r\n玉ねぎ　？？ｇ";
            thiz_dish.add_infood(false, 6176, 100, 100);
            thiz_dish.add_infood(false, 6155, 10, 10);
            if (keyname_code.ContainsKey(thiz_dish.name) == false)
            {
                WPF_DISH.add_dish(folder, int.MinValue, thiz_dish, false);
                is_added = true;
            }


            thiz_dish = new dish();
            thiz_dish.bikou = "出典：第一出版『「食事バランスガイド」を活用した栄養教育・食育実践マニュアル」2006 p.138";
            thiz_dish.name = "ごはん";
            thiz_dish.recipe = "１：？？？\r\n２：？？？";
            thiz_dish.ryaku = "";
            thiz_dish.zairyou = "こめ　？？ｇ";
            thiz_dish.add_infood(false, 1085, 100, 100);
            if (keyname_code.ContainsKey(thiz_dish.name) == false)
            {
                WPF_DISH.add_dish(folder, int.MinValue, thiz_dish, false);
                is_added = true;
            }

            if (is_added) WPF_DISH.SAVE_PUBLIC(folder);

            //■■■public料理データベースにデフォルトの3種類を追加する■■■

            changedish_makelist();
        }
        private async void changedish_makelist()
        {
            string folder = IN_GENERIC.CENTRAL();
            var keyname_code = WPF_DISH.nameTOcode(folder);

            ListBox listbox = changedish_select;
            // Returns when the named control is not yet assigned, so a call made before the
            // control exists does nothing.
            if (listbox == null) return;

            // The list follows the key order returned by STRING.dickeyTOlist.
            List<string> keyname = STRING.dickeyTOlist(keyname_code);
            listbox.Items.Clear();

            for (int i = 0; i <= keyname.Count - 1; i++)
            {
                try
                {
                    listbox.Items.Add(keyname[i]);
                }
                catch { }
            }

            listbox.IsEnabled = true;
            // The first dish is preselected so Next has a value when the box is unticked.
            if (listbox.Items.Count != 0) listbox.SelectedIndex = 0;
        }

        //■■■新規入力の有無■■■

        private void Newdish_check_Checked(object sender, RoutedEventArgs e)
        {
            string folder = IN_GENERIC.CENTRAL();

            try
            {
                CheckBox chk = newdish_check;
                if (chk == null) return;
                // An indeterminate (null) state is forced back to checked; that change raises
                // Checked again, which does the real work.
                if(chk.IsChecked.HasValue == false)
                {
                    chk.IsChecked = true;
                    return;
                }
                if (chk.IsChecked.Value == true)
                {
                    isNew = true;
                    code = int.MinValue;
                    // Clearing the list leaves nothing to select while a new dish is chosen.
                    if (changedish_select != null) changedish_select.Items.Clear();
                }
                else
                {
                    changedish_makelist();
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show($"新規入力の有無を変更したとき、{ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        //■■■新規入力の有無■■■

        private void Back_button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.GoBack();
        }
        private async void Next_button_Click(object sender, RoutedEventArgs e)
        {
            string folder = IN_GENERIC.CENTRAL();

            try
            {
                // Defaults to a new, empty dish; only an unticked box overrides them. No selection
                // or a null IsChecked throws and ends in the catch message.
                code = int.MinValue;
                dishobj = new dish();
                isNew = true;
                if (newdish_check.IsChecked.Value == false)
                {
                    string name = changedish_select.SelectedValue.ToString();
                    code = WPF_DISH.nameTOcode(folder)[name];
                    dishobj = WPF_DISH.item_dish(folder, code);
                    isNew = false;
                    // If item_dish returns null, the page stays and a message shows the code that
                    // failed to load.
                    if (dishobj == null)
                    {
                        MessageBox.Show($"{STRING.LANGUAGE.読み込みに失敗しました().str()}({code}番の料理読み込みに失敗)", "", MessageBoxButton.OK, MessageBoxImage.Stop);
                        return;
                    }
                }
                NavigationService.Navigate(new Uri("dish_infood.xaml", UriKind.Relative));
            }
            catch (Exception ex)
            {
                MessageBox.Show($"画面遷移中に、{ex.Message}", "", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
