/*
 * Shows and recalculates an energy estimate for the person chosen on the input page, using the
 * attribute, add-on and age stored in input.COMMON. The constructor translates the labels and
 * fills every field with a default looked up from those values. Editing the weight or base value
 * recomputes inputshousai_bms through calsBMS. A change to that box or to any min/max field
 * recomputes both kcal boxes through calc_Estimation_energy, and the kcal handlers copy the
 * results into input.COMMON.kcal_min and kcal_max for the next page. Each field handler also
 * stores its parsed value in this page's COMMON.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Navigation;

namespace 栄養バランサー_WPF__20190728__
{
    /// <summary>
    /// input_shousai.xaml の相互作用ロジック
    /// </summary>
    public partial class input_shousai : Page
    {
        /// <summary>
        /// Parsed copies of the detail fields, written by the TextChanged handlers. Weight and base
        /// value keep min equal to max because each has only one box.
        /// </summary>
        public static class COMMON
        {
            public static double weight_kg_min;
            public static double weight_kg_max;
            public static double BMSbase_min;
            public static double BMSbase_max;

            public static double Accumulation_level_min;
            public static double Accumulation_level_max;

            public static double Accumulation_energy_min;
            public static double Accumulation_energy_max;

            public static double Addition_energy_min;
            public static double Addition_energy_max;
        }

        public input_shousai()
        {
            InitializeComponent();
            メソッド();
        }
        private void メソッド()
        {

            // Translation failures are swallowed, so the defaults below are still filled in.
            try
            {
                pay_button.Content = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, pay_button.Content.ToString());

                inputshousai_kcal_text.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, inputshousai_kcal_text.Text);

                pay_button.Content = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, pay_button.Content.ToString());

                inputshousai_weight_text.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, inputshousai_weight_text.Text);

                inputshousai_bmsbase_text.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, inputshousai_bmsbase_text.Text);

                inputshousai_bms_text.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, inputshousai_bms_text.Text);

                Accumulation_level_text.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, Accumulation_level_text.Text);

                Accumulation_energy_text.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, Accumulation_energy_text.Text);

                ADDITION_energy_text.Text = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, ADDITION_energy_text.Text);
            }
            catch
            {
                ;
            }




            string folder = IN_GENERIC.CENTRAL(false);

            // ===============================基準値===============================
            // デフォルトの体重指標
            double tmp_weight_kg = TSUBOSSIE_WPF.WPF_KIJUN.KCAL.ZOKUSEI_TO_WEIGHT_default.ZOKUSEItoWEIGHTdefault(folder, input.COMMON.zokusei, input.COMMON.age, double.NaN);
            // The weight is written before the base value, so calsBMS first runs with the base box
            // still unparsed (NaN). The next write recomputes it with both values.
            inputshousai_weight.Text = tmp_weight_kg.ToString();

            // デフォルトの基礎代謝指標
            double tmp_BMSbase = TSUBOSSIE_WPF.WPF_KIJUN.KCAL.ZOKUSEI_TO_BMSdefault.ZOKUSEItoBMSdefault(folder, input.COMMON.zokusei, input.COMMON.age, double.NaN);
            inputshousai_bmsbase.Text = tmp_BMSbase.ToString();

            // デフォルトの身体活動レベル指標
            double tmp_Accumulation_level = TSUBOSSIE_WPF.WPF_KIJUN.KCAL.ACCUMULATION_LEVEL.Accumulation_level(folder, input.COMMON.age, 2);
            // Each write below raises TextChanged, and the handlers recompute the estimate every
            // time. Boxes not yet filled count as 0 until ADDITION_energy_max, the last one, is
            // written; only then does the estimate use every default.
            Accumulation_level_min.Text = tmp_Accumulation_level.ToString();
            Accumulation_level_max.Text = tmp_Accumulation_level.ToString();

            // デフォルトの推定エネルギー必要量算定用にプラスされる値
            double tmp_Accumulation_energy = TSUBOSSIE_WPF.WPF_KIJUN.KCAL.ACCUMULATION_ENERGY.AccumulationEnergy(folder, input.COMMON.zokusei, input.COMMON.age);
            Accumulation_energy_min.Text = tmp_Accumulation_energy.ToString();
            Accumulation_energy_max.Text = tmp_Accumulation_energy.ToString();

            // デフォルトの付加加算エネルギー指標
            Dictionary<string, List<string>> zokuseiANDkasan = TSUBOSSIE_WPF.WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(folder, true);

            // The add-on energy depends on both the attribute and the add-on name, so it is looked
            // up with the same dictionary the input page used to fill its combo boxes.
            double tmp_ADDITION_energy = TSUBOSSIE_WPF.WPF_KIJUN.KCAL.ADDITION_ENERGY.ADDITION_energy(folder, zokuseiANDkasan, input.COMMON.zokusei, input.COMMON.kasan, double.NaN);
            ADDITION_energy_min.Text = tmp_ADDITION_energy.ToString();
            ADDITION_energy_max.Text = tmp_ADDITION_energy.ToString();
        }

        /// <summary>
        /// Combines the typed weight and base value with the stored attribute and age. Unparsable
        /// text is passed on as NaN, not 0, so ZOKUSEItoBMS decides the result.
        /// </summary>
        private double calsBMS()
        {

            double weight = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_weight.Text, double.NaN);
            double BMSbase = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_bmsbase.Text, double.NaN);
            return TSUBOSSIE_NETstandard.KIJUN.KCAL.ZOKUSEItoBMS(input.COMMON.zokusei, input.COMMON.age, weight, BMSbase);
        }

        /// <summary>
        /// Both estimates are computed on every call from the same bms value, differing only in the
        /// three min or max boxes, and the flag picks which one to return. Each handler calls this
        /// twice, so one change runs four estimates, and empty or invalid text counts as 0.
        /// </summary>
        private double calc_Estimation_energy(bool minTRUEmaxFALSE)
        {
            string folder = IN_GENERIC.CENTRAL(false);
            // The dictionary is reloaded from the folder on each call, which means on every change
            // to these boxes.
            Dictionary<string, List<string>> zokuseiANDkasan = TSUBOSSIE_WPF.WPF_KIJUN.ZOKUSEI.zokuseiANDaddition(folder, true);

            double ret, ret2;
            // 推定エネルギー必要量
            ret = TSUBOSSIE_WPF.WPF_KIJUN.KCAL.Estimation_energy
                (input.COMMON.zokusei, input.COMMON.age, input.COMMON.kasan, zokuseiANDkasan,
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_bms.Text, 0),
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_level_min.Text, 0),
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_energy_min.Text, 0),
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(ADDITION_energy_min.Text, 0)
                );

            ret2 = TSUBOSSIE_WPF.WPF_KIJUN.KCAL.Estimation_energy
                (input.COMMON.zokusei, input.COMMON.age, input.COMMON.kasan, zokuseiANDkasan,
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_bms.Text, 0),
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_level_max.Text, 0),
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_energy_max.Text, 0),
                TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(ADDITION_energy_max.Text, 0)
                );

            if (minTRUEmaxFALSE) { return ret; } else { return ret2; }
        }

        // テキスト変更したとき
        // カロリー調節に使ってる
        private void Inputshousai_weight_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The null check skips the work while inputshousai_bms has not been created yet.
            // Writing its Text carries the change on to the kcal boxes through
            // Inputshousai_bms_TextChanged.
            if (inputshousai_bms != null)
            {
                inputshousai_bms.Text = calsBMS().ToString();
                // This parse uses 0 as its fallback, unlike calsBMS, so invalid text stores 0 here
                // while the basal calculation receives NaN.
                input_shousai.COMMON.weight_kg_max = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_weight.Text, 0);
                input_shousai.COMMON.weight_kg_min = input_shousai.COMMON.weight_kg_max;
            }
        }

        private void Inputshousai_bmsbase_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (inputshousai_bms != null)
            {
                inputshousai_bms.Text = calsBMS().ToString();
                input_shousai.COMMON.BMSbase_max = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_bmsbase.Text, 0);
                input_shousai.COMMON.BMSbase_min = input_shousai.COMMON.BMSbase_max;
            }
        }

        /// <summary>
        /// An exception from the estimate is swallowed, and any kcal box not yet written keeps its
        /// previous text.
        /// </summary>
        private void Inputshousai_bms_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inputshousai_kcal_min.Text = calc_Estimation_energy(true).ToString();
                inputshousai_kcal_max.Text = calc_Estimation_energy(false).ToString();
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// The estimate reads the text boxes directly, not these COMMON fields, so it can run
        /// before the store. If the estimate throws, the store below is skipped as well.
        /// </summary>
        private void Accumulation_level_min_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inputshousai_kcal_min.Text = calc_Estimation_energy(true).ToString();
                inputshousai_kcal_max.Text = calc_Estimation_energy(false).ToString();
                input_shousai.COMMON.Accumulation_level_min = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_level_min.Text, 0);
            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// Same flow for the maximum level; an exception also skips the store.
        /// </summary>
        private void Accumulation_level_max_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inputshousai_kcal_min.Text = calc_Estimation_energy(true).ToString();
                inputshousai_kcal_max.Text = calc_Estimation_energy(false).ToString();
                input_shousai.COMMON.Accumulation_level_max = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_level_max.Text, 0);
            }
            catch
            {
                ;
            }
        }

        private void Accumulation_energy_min_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inputshousai_kcal_min.Text = calc_Estimation_energy(true).ToString();
                inputshousai_kcal_max.Text = calc_Estimation_energy(false).ToString();
                input_shousai.COMMON.Accumulation_energy_min = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_energy_min.Text, 0);
            }
            catch
            {
                ;
            }
        }
        private void Accumulation_energy_max_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inputshousai_kcal_min.Text = calc_Estimation_energy(true).ToString();
                inputshousai_kcal_max.Text = calc_Estimation_energy(false).ToString();
                input_shousai.COMMON.Accumulation_energy_max = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(Accumulation_energy_max.Text, 0);
            }
            catch
            {
                ;
            }
        }

        private void ADDITION_energy_min_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inputshousai_kcal_min.Text = calc_Estimation_energy(true).ToString();
                inputshousai_kcal_max.Text = calc_Estimation_energy(false).ToString();
                input_shousai.COMMON.Addition_energy_min = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(ADDITION_energy_min.Text, 0);
            }
            catch
            {
                ;
            }
        }
        /// <summary>
        /// The last of the min/max handlers; each of them refreshes both kcal boxes, not only the
        /// side it edits.
        /// </summary>
        private void ADDITION_energy_max_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inputshousai_kcal_min.Text = calc_Estimation_energy(true).ToString();
                inputshousai_kcal_max.Text = calc_Estimation_energy(false).ToString();
                input_shousai.COMMON.Addition_energy_max = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(ADDITION_energy_max.Text, 0);
            }
            catch
            {
                ;
            }
        }

        private void Pay_button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Back_Click(object sender, RoutedEventArgs e)
        {
            //前のページに戻る ※Clickイベントは必須ではない
            NavigationService.GoBack();
        }

        /// <summary>
        /// The kcal range was already copied into input.COMMON by the kcal handlers, so navigating
        /// needs no further step.
        /// </summary>
        private void Next_Click(object sender, RoutedEventArgs e)
        {
            //次のページに遷移する ※Clickイベントは必須ではない
            NavigationService.Navigate(new System.Uri("diretary_reference_intakes.xaml", System.UriKind.Relative));
        }

        /// <summary>
        /// Mirrors the minimum estimate into input.COMMON for later pages; unparsable text stores
        /// 0.
        /// </summary>
        private void Inputshousai_kcal_min_TextChanged(object sender, TextChangedEventArgs e)
        {
            input.COMMON.kcal_min = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_kcal_min.Text, 0d);
        }

        /// <summary>
        /// Mirrors the maximum estimate in the same way, with 0 for unparsable text.
        /// </summary>
        private void Inputshousai_kcal_max_TextChanged(object sender, TextChangedEventArgs e)
        {
            input.COMMON.kcal_max = TSUBOSSIE_NETstandard.GENERIC.DOUBLE.strTOdbl(inputshousai_kcal_max.Text, 0d);
        }
    }
}
