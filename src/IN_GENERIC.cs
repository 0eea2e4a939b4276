/*
 * Finds the data folder next to the executable, which holds the tables and the dish database, and
 * creates it if asked.
 */
using System;
using System.IO;

namespace 栄養バランサー_WPF__20190728__
{
    /// <summary>
    /// アプリ共通の処理
    /// </summary>
    public static class IN_GENERIC
    {
        /// <summary>
        /// 表と料理データベースを置くフォルダ（実行ファイルの横のdata）を返す。createがtrueなら、なければ作る。
        /// </summary>
        public static string CENTRAL(bool create = true)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            // CreateDirectory does nothing when the folder already exists.
            if (create) Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
