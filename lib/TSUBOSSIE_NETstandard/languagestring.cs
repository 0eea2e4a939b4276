/*
 * Pairs a Japanese text with its English text and picks one when str() is called, so a stored pair
 * follows the current UI culture.
 */
namespace TSUBOSSIE_NETstandard
{
    /// <summary>
    /// 日本語と英語の文字列の組。str()で画面の言語に合う方を返す。
    /// </summary>
    public class languagestring
    {
        public string japanese;
        public string english;

        public languagestring(string japanese, string english)
        {
            this.japanese = japanese;
            this.english = english;
        }

        //日本語の環境なら日本語、それ以外は英語
        public string str()
        {
            if (GENERIC.LANGUAGE.isJapanese()) { return japanese; } else { return english; }
        }
    }
}
