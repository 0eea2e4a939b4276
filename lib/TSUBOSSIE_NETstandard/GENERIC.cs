/*
 * Decides the screen language, parses user-typed numbers and turns Japanese screen text into
 * English. The LANGUAGE checks read CurrentUICulture on every call, so a culture change takes
 * effect on the next call. Both languagestring.str and STRING.language_translation depend on
 * isJapanese. INTEGER and DOUBLE parse with the user's current culture, while the data tables are
 * parsed elsewhere with the invariant culture. STRING holds a fixed Japanese-to-English label map
 * that it uses in both directions, plus factory methods that build a fresh Japanese/English pair
 * for each screen message.
 */
using System.Collections.Generic;
using System.Globalization;

namespace TSUBOSSIE_NETstandard.GENERIC
{
    /// <summary>
    /// 画面の言語（CurrentUICulture）
    /// </summary>
    public static class LANGUAGE
    {
        public static bool isJapanese()
        {
            // Only the two-letter language code is compared, so both "ja" and "ja-JP" count as
            // Japanese.
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja";
        }
        public static bool isChineseSimplified()
        {
            string name = CultureInfo.CurrentUICulture.Name;
            // Matches the exact Simplified-region names, or any name with the script tag; for
            // example "zh-Hans-HK" passes through StartsWith, while "zh-TW" does not.
            return name == "zh-CN" || name == "zh-SG" || name.StartsWith("zh-Hans");
        }
        public static bool isChineseTraditional()
        {
            string name = CultureInfo.CurrentUICulture.Name;
            // Works the same way for Traditional: "zh-Hant-TW" passes through the prefix, and
            // "zh-CN" fails every test.
            return name == "zh-TW" || name == "zh-HK" || name == "zh-MO" || name.StartsWith("zh-Hant");
        }
        public static bool isSpain()
        {
            // Any Spanish region matches, because only the language part of the culture is
            // checked.
            return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "es";
        }
    }

    public static class INTEGER
    {
        //整数に変換する。整数でなければdef
        public static int strTOint(string str, int def)
        {
            int ret;
            // NumberStyles.Integer allows surrounding spaces and a sign but no decimal point or
            // group separator, so "  -3 " gives -3 while "12.5", "1,000" and null give def.
            if (int.TryParse(str, NumberStyles.Integer, CultureInfo.CurrentCulture, out ret)) return ret;
            return def;
        }
    }

    public static class DOUBLE
    {
        //実数に変換する。数値でなければdef
        public static double strTOdbl(string str, double def)
        {
            double ret;
            // The thousands separator and decimal point follow the current culture; under en-US,
            // "1,234.5" gives 1234.5. Null, empty or non-numeric text gives def.
            if (double.TryParse(str, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out ret)) return ret;
            return def;
        }
    }

    public static class STRING
    {
        /// <summary>
        /// 画面の日本語の文字列と、その英語
        /// </summary>
        private static Dictionary<string, string> japaneseTOenglish = new Dictionary<string, string>()
        {
            { "戻る", "Back" },
            { "次へ", "Next" },
            { "詳細設定", "Detailed settings" },
            { "推定エネルギー必要量（kcal）", "Estimated energy requirement (kcal)" },
            { "体重（kg）", "Body weight (kg)" },
            { "基礎代謝基準値", "BMR reference value (kcal/kg/day)" },
            { "基礎代謝量", "Basal metabolic rate (kcal/day)" },
            { "身体活動レベル", "Physical activity level" },
            { "エネルギー蓄積量", "Energy accumulation (kcal/day)" },
            { "付加エネルギー", "Additional energy (kcal/day)" },
            { "食事摂取基準", "Dietary reference intakes" },
            { "料理の登録", "Register dishes" },
        };

        /// <summary>
        /// 画面の日本語の文字列を画面の言語にする。日本語の環境や、知らない文字列ならそのまま。
        /// englishTOjapaneseがtrueなら、英語を日本語に戻す。
        /// </summary>
        public static string language_translation(bool englishTOjapanese, string str)
        {
            // This is a linear scan and the first matching entry wins. If two keys ever shared an
            // English value, the reverse lookup would return whichever key is enumerated first.
            foreach (KeyValuePair<string, string> kv in japaneseTOenglish)
            {
                // The reverse direction ignores the UI language, so "Next" goes back to "次へ" even
                // on a Japanese system.
                if (englishTOjapanese && kv.Value == str) return kv.Key;
                // The forward direction translates only when the UI is not Japanese. On a Japanese
                // system no entry matches, and the loop falls through to return str unchanged.
                if (englishTOjapanese == false && kv.Key == str && GENERIC.LANGUAGE.isJapanese() == false) return kv.Value;
            }
            // Unknown text, or any forward call on a Japanese UI, is returned exactly as given, so
            // callers can pass arbitrary labels.
            return str;
        }

        //辞書のキーを順番どおりにリストにする
        public static List<TKey> dickeyTOlist<TKey, TValue>(Dictionary<TKey, TValue> dic)
        {
            // The keys are copied into a new list in the dictionary's enumeration order, so later
            // edits to the list do not touch the dictionary.
            return new List<TKey>(dic.Keys);
        }

        /// <summary>
        /// 画面に出す文字列（日本語と英語）
        /// </summary>
        public static class LANGUAGE
        {
            /// <summary>
            /// Each factory builds a new pair on every call, and the language is picked only when
            /// str() is called.
            /// </summary>
            public static languagestring カロリー() { return new languagestring("カロリー", "Calories"); }
            public static languagestring その他の情報を入力してください() { return new languagestring("その他の情報を入力してください", "Please enter the other information"); }
            public static languagestring 備考() { return new languagestring("備考", "Notes"); }
            public static languagestring 料理名() { return new languagestring("料理名", "Dish name"); }
            public static languagestring 略称() { return new languagestring("略称", "Abbreviation"); }
            public static languagestring レシピ() { return new languagestring("レシピ", "Recipe"); }
            public static languagestring 材料() { return new languagestring("材料", "Ingredients"); }
            //trueなら次へ、falseなら戻る
            public static languagestring 次へ前へ(bool next)
            {
                // The pairs match the 次へ/戻る entries in japaneseTOenglish, so language_translation
                // can map the English result back to its key.
                if (next) { return new languagestring("次へ", "Next"); } else { return new languagestring("戻る", "Back"); }
            }
            public static languagestring 保存() { return new languagestring("保存", "Save"); }
            public static languagestring 完了しました() { return new languagestring("完了しました", "Done"); }
            public static languagestring 保存に失敗しました() { return new languagestring("保存に失敗しました", "Saving failed"); }
            public static languagestring 使用する食品_又は料理_の名前をA欄に入力します() { return new languagestring("使用する食品（又は料理）の名前をA欄に入力します", "Enter the name of a food (or dish) to use in box A"); }
            public static languagestring 下に表示された料理と食品から使用するものを選択してください() { return new languagestring("下に表示された料理と食品から使用するものを選択してください", "Select what to use from the dishes and foods shown below"); }
            public static languagestring 選択された内容は下記の通りです() { return new languagestring("選択された内容は下記の通りです", "You have selected the following"); }
            /// <summary>
            /// A is inserted unchanged into both texts; with A = "料理" the English becomes "Delete
            /// 料理 above?".
            /// </summary>
            public static languagestring 上記Aを削除しますか(string A) { return new languagestring($"上記{A}を削除しますか？", $"Delete {A} above?"); }
            public static languagestring 食品の使用g数を決定します() { return new languagestring("食品の使用g数を決定します", "Decide how many grams of each food to use"); }
            public static languagestring 数量() { return new languagestring("数量", "Quantity"); }
            public static languagestring 個数() { return new languagestring("個数", "Count"); }
            public static languagestring 新規入力の場合は下のチェックボックスをクリックしてください() { return new languagestring("新規入力の場合は下のチェックボックスをクリックしてください", "For a new dish, click the check box below"); }
            public static languagestring 変更入力の場合は変更したい料理を下記から選択してください() { return new languagestring("変更入力の場合は変更したい料理を下記から選択してください", "To change a dish, select it below"); }
            public static languagestring 読み込みに失敗しました() { return new languagestring("読み込みに失敗しました", "Loading failed"); }
            public static languagestring あてはまるものを選択してください() { return new languagestring("あてはまるものを選択してください", "Please select what applies"); }
            public static languagestring 年齢() { return new languagestring("年齢", "Age"); }
            public static languagestring 鉄分少な目() { return new languagestring("鉄分少な目", "Less iron (no menstruation)"); }
            public static languagestring 選択解除() { return new languagestring("選択解除", "Deselect"); }
            public static languagestring 自然数のみ入力することができます() { return new languagestring("自然数のみ入力することができます", "Only whole numbers can be entered"); }

            //属性（dataのキー）。知らないキーはそのまま
            public static languagestring 属性(string key)
            {
                if (key == "男性") return new languagestring(key, "Male");
                if (key == "女性") return new languagestring(key, "Female");
                // A key other than the two shown appears as-is in both languages, so the data's
                // own wording is displayed.
                return new languagestring(key, key);
            }
            //加算属性（dataのキー）。知らないキーならwhenUnknown
            public static languagestring 加算属性(string key, languagestring whenUnknown)
            {
                if (key == "妊婦初期") return new languagestring(key, "Pregnant (early)");
                if (key == "妊婦中期") return new languagestring(key, "Pregnant (middle)");
                if (key == "妊婦後期") return new languagestring(key, "Pregnant (late)");
                if (key == "授乳婦") return new languagestring(key, "Breastfeeding");
                // Unlike 属性, an unknown key returns the caller's fallback object itself rather
                // than a copy of the key.
                return whenUnknown;
            }
        }
    }
}
