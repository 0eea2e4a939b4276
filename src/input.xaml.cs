/*
 * Collects a person's attribute, add-on attribute, age and an iron option, and publishes them
 * through the static input.COMMON fields, which the detail page reads when it is built. The
 * constructor fills the attribute combo box from the keys of the attribute-to-add-on dictionary,
 * while zokuseiList keeps the raw keys in the same order so that a selected index maps back to its
 * key. Changing the attribute rebuilds the add-on combo box and kasanList in the same way, and the
 * add-on handler mirrors its selection into COMMON.kasan. next_Click copies the final choices,
 * checks the age and navigates to input_shousai.xaml.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace 栄養バランサー_WPF__20190728__
{
    // page入（性別・加算属性・年齢）の変数を返し、page入（詳細）に渡す。
    public partial class input : Page
    {
        /// <summary>
        /// Static values shared with the later pages; kcal_min and kcal_max are written by the
        /// detail page, not by this one.
        /// </summary>
        public static class COMMON
        {
            /// <summary>
            /// Holds the raw attribute key from zokuseiList, not the translated text shown in the
            /// combo box; it is empty when nothing is selected.
            /// </summary>
            public static string zokusei;
            public static string kasan;
            /// <summary>
            /// After a failed parse this holds the int.MinValue fallback, and next_Click stops
            /// before navigating.
            /// </summary>
            public static Int32 age;
            public static bool Fe_preseason;

            public static double kcal_min;
            public static double kcal_max;
        }
        /// <summary>
        /// Raw keys in the same order as the combo items, so item i of PleaseSelect_Zokusei maps to
        /// zokuseiList[i]; kasanList does the same for PleaseSelect_Kasan and is replaced on every
        /// attribute change.
        /// </summary>
        private List<string> zokuseiList = new List<string>();
        private List<string> kasanList = new List<string>();

        public input()
        {
            InitializeComponent();
            メソッド();
        }
        private void メソッド()
        {
            string folder = IN_GENERIC.CENTRAL(false);

            information.Text = TSUBOSSIE_NETstandard.GENERIC.LANGUAGE.isJapanese() ? "１日あたりに必要とされるカロリー・三大栄養素・ビタミン・ミネラルの計算に使いますので、下に属性・年齢などを入力してください" :
                 (TSUBOSSIE_NETstandard.GENERIC.LANGUAGE.isChineseSimplified() ? "由于它用于计算每天所需的营养素（卡路里，三种主要营养素，维生素，矿物质），请输入以下属性，年龄等" :
                 (TSUBOSSIE_NETstandard.GENERIC.LANGUAGE.isChineseTraditional() ? "每天需要卡路里·因為它用於計算三種主要營養素·維生素·礦物質，請輸入屬性，年齡等" :
                 (TSUBOSSIE_NETstandard.GENERIC.LANGUAGE.isSpain() ? "Como se usa para calcular los nutrientes (calorías, tres nutrientes principales, vitaminas, minerales) necesarios por día, ingrese el atributo, edad, etc. a continuación." :
                 ("To calculate the calories, lipids, carbohydrates, proteins, vitamins and minerals that are needed per day, please enter the attributes, age, etc. ")//その他の場合
                 )));

            PleaseSelect_label.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.あてはまるものを選択してください().str();


            //属性のコンボボックスを埋める処理
            //一言でいうと、属性数とコンボボックスを合わせるためかな
            Dictionary<string, List<string>> zokuseiANDkasan = TSUBOSSIE_WPF.WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(folder, true);
            // The keys are copied into an array so the loop can index them; each combo item is the
            // translated label of the key at the same index, which keeps the two lists aligned.
            string[] zokuseiStr = new string[zokuseiANDkasan.Keys.Count];
            //辞書型Keysの値をコピーする
            zokuseiANDkasan.Keys.CopyTo(zokuseiStr, 0);
            PleaseSelect_Zokusei.Items.Clear();
            for (int i = 0; i <= zokuseiStr.Length - 1; i++)
            {
                zokuseiList.Add(zokuseiStr[i]);

                TSUBOSSIE_NETstandard.languagestring str = TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.属性(zokuseiStr[i]);
                PleaseSelect_Zokusei.Items.Add(str.str());
            }
            // Preselects the first attribute, so a value is already chosen before the user touches
            // the combo box.
            PleaseSelect_Zokusei.SelectedIndex = 0;





            age_label.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.年齢().str();

            FeLESS.Content = TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.鉄分少な目().str();



            PleaseSelect_ZokuseiDeselection.Content = TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.選択解除().str();
        }
        #region function
        private void next_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //人種（性別）属性コンボボックスが、あるなら
                COMMON.zokusei = "";
                // A SelectedIndex of -1 means no selection, and COMMON.zokusei then stays empty
                // instead of indexing the list with -1.
                if (PleaseSelect_Zokusei.SelectedIndex != -1)
                {
                    COMMON.zokusei = zokuseiList[PleaseSelect_Zokusei.SelectedIndex];

                }

                //加算属性コンボボックスが、あるなら
                COMMON.kasan = "";
                if (PleaseSelect_Kasan.SelectedIndex != -1)
                {
                    COMMON.kasan = kasanList[PleaseSelect_Kasan.SelectedIndex];

                }

                //鉄分
                COMMON.Fe_preseason = FeLESS.IsChecked.Value;



                //年齢
                COMMON.age = TSUBOSSIE_NETstandard.GENERIC.INTEGER.strTOint(age_input.Text, int.MinValue);
                // int.MinValue is passed to strTOint as the fallback and checked here, so text
                // that does not parse as a number, such as "abc" or an empty box, shows the
                // message and leaves the page without navigating.
                if (COMMON.age == int.MinValue)
                {
                    MessageBox.Show(TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.年齢().str() + "：" + TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.自然数のみ入力することができます().str(), "", MessageBoxButton.OK);
                    return;
                }



                #region 遷移
                // Navigation comes only after every COMMON field is set, because the next page
                // reads them when it is constructed; a failure here gets its own message with an
                // error number.
                try
                {
                    //次のページに遷移する ※Clickイベントは必須ではない
                    NavigationService.Navigate(new System.Uri("input_shousai.xaml", System.UriKind.Relative));
                }
                catch (Exception ex)
                {
                    //エラーメッセージを表す　 ※エラーはデバック時に確認できる
                    MessageBox.Show("遷移中に、" + ex.Message + "（エラー番号：11-111）", "", MessageBoxButton.OK, MessageBoxImage.Hand);

                }
                #endregion
            }
            catch (Exception ex)
            {
                //エラーメッセージを表す　 ※エラーはデバック時に確認できる
                MessageBox.Show(ex.Message, "", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }
        #endregion

        private void back_Click(object sender, RoutedEventArgs e)
        {
            //前のページに戻る ※Clickイベントは必須ではない
            NavigationService.GoBack();
        }

        /// <summary>
        /// Rebuilds the add-on list for the chosen attribute and keeps the previous add-on if the
        /// new list also contains it.
        /// </summary>
        private void PleaseSelect_Zokusei_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string folder = IN_GENERIC.CENTRAL(false);


            try
            {
                //これを記憶
                //Selectedの詳細
                //https://msdn.microsoft.com/ja-jp/library/system.windows.controls.selectionchangedeventargs(v=vs.110).aspx
                string tmp_コンボボックスで選択してる言語の意味 = zokuseiList[PleaseSelect_Zokusei.SelectedIndex];
                //これを記憶
                COMMON.zokusei = tmp_コンボボックスで選択してる言語の意味;

                Dictionary<string, List<string>> zokuseiANDkasan = TSUBOSSIE_WPF.WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(folder, true);
                string[] tmp_１つの属性の加算属性 = new string[0];//配列の初期化はこれだそうだ。
                // An attribute missing from the dictionary leaves the empty array, so the add-on
                // combo box ends up with no items.
                if (zokuseiANDkasan.ContainsKey(tmp_コンボボックスで選択してる言語の意味))
                {
                    //属性の名前（key）を元に、加算属性を取り出す
                    tmp_１つの属性の加算属性 = zokuseiANDkasan[tmp_コンボボックスで選択してる言語の意味].ToArray();
                }

                kasanList = tmp_１つの属性の加算属性.ToList();

                // Clearを呼ぶと選択変更が起きてCOMMON.kasanが空になるので、先に覚えておく
                string tmp_選択していた加算属性 = COMMON.kasan;
                PleaseSelect_Kasan.Items.Clear();
                for (int i = 0; i <= kasanList.Count - 1; i++)
                {
                    TSUBOSSIE_NETstandard.languagestring tmp = TSUBOSSIE_NETstandard.GENERIC.STRING.LANGUAGE.加算属性(kasanList[i], null);
                    // A null translation falls back to the raw name, so every kasanList entry
                    // still gets an item and the indexes stay aligned.
                    if (tmp != null)
                    {
                        PleaseSelect_Kasan.Items.Add(tmp.str());
                    }
                    else
                    {
                        PleaseSelect_Kasan.Items.Add(kasanList[i]);
                    }
                }

                // Setting SelectedIndex below drives the add-on selection handler, which writes
                // COMMON.kasan again from kasanList.
                if (tmp_選択していた加算属性 != null && !tmp_選択していた加算属性.Equals(""))
                {
                    try
                    {
                        //属性短縮語から、何番目の要素かを探す
                        Int32 index = kasanList.IndexOf(tmp_選択していた加算属性);
                        PleaseSelect_Kasan.SelectedIndex = index;
                    }
                    catch
                    {
                        PleaseSelect_Kasan.SelectedIndex = -1;
                    }
                }
                else
                {
                    PleaseSelect_Kasan.SelectedIndex = -1;
                }
            }
            catch (Exception ex)
            {
                COMMON.zokusei = "";
                COMMON.kasan = "";
                System.Windows.MessageBox.Show(ex.Message, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Mirrors the add-on selection into COMMON.kasan as a raw name, or as an empty string when
        /// nothing is selected.
        /// </summary>
        private void PleaseSelect_Kasan_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {

                if (PleaseSelect_Kasan.SelectedIndex == -1)
                {
                    COMMON.kasan = "";
                }
                else
                {
                    COMMON.kasan = kasanList[PleaseSelect_Kasan.SelectedIndex];
                }
            }
            catch (Exception ex)
            {
                COMMON.kasan = "";
                System.Windows.MessageBox.Show(ex.Message, "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Clearing the index lets the add-on selection handler reset COMMON.kasan to empty.
        /// </summary>
        private void PleaseSelect_ZokuseiDeselection_Click(object sender, RoutedEventArgs e)
        {
            PleaseSelect_Kasan.SelectedIndex = -1;
        }
    }
}
