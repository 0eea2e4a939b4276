/*
 * Keeps one in-memory dish database per data folder, loaded from the XML file the first time it is
 * needed. Lookups give callers deep copies, and add_dish stores a deep copy, so outside edits
 * never reach the cache. Changes reach the file only through SAVE_PUBLIC, called directly or by
 * add_dish with save=true.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using TSUBOSSIE_NETstandard;

namespace TSUBOSSIE_WPF
{
    /// <summary>
    /// 料理データベース（dataフォルダのdish.xml）。一度読み込んだらメモリ上で変更し、保存したときにファイルに書く
    /// </summary>
    public static class WPF_DISH
    {
        private const string FILE = "dish.xml";
        //フォルダごとの料理データベース（料理コード→料理）
        private static Dictionary<string, Dictionary<int, dish>> public_dish = new Dictionary<string, Dictionary<int, dish>>();
        /// <summary>
        /// One serializer for the whole dictionary type is shared by loading and saving.
        /// </summary>
        private static DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<int, dish>));

        //料理データベース。ファイルがまだなければ空
        private static Dictionary<int, dish> DB(string folder)
        {
            // The file is read only on first use for a folder, so later changes to the file by
            // other processes are not seen.
            if (public_dish.ContainsKey(folder) == false)
            {
                Dictionary<int, dish> db = new Dictionary<int, dish>();
                string path = Path.Combine(folder, FILE);
                if (File.Exists(path))
                {
                    using (FileStream fs = File.OpenRead(path))
                    {
                        // A damaged or unreadable file makes ReadObject throw here instead of
                        // giving an empty database.
                        db = (Dictionary<int, dish>)serializer.ReadObject(fs);
                    }
                }
                public_dish[folder] = db;
            }
            return public_dish[folder];
        }

        public static Dictionary<string, int> nameTOcode(string folder)
        {
            Dictionary<int, dish> db = DB(folder);
            Dictionary<string, int> ret = new Dictionary<string, int>();
            foreach (KeyValuePair<int, dish> kv in db)
            {
                // If two dishes share a name, the later one enumerated overwrites the earlier, so
                // each name maps to one code.
                ret[kv.Value.name] = kv.Key;
            }
            return ret;
        }

        public static Dictionary<int, string> codeTOname(string folder)
        {
            Dictionary<int, dish> db = DB(folder);
            Dictionary<int, string> ret = new Dictionary<int, string>();
            foreach (KeyValuePair<int, dish> kv in db)
            {
                ret[kv.Key] = kv.Value.name;
            }
            return ret;
        }

        //料理のコピー（保存するまでデータベースは変わらない）。なければnull
        public static dish item_dish(string folder, int code)
        {
            Dictionary<int, dish> db = DB(folder);
            if (db.ContainsKey(code) == false) return null;
            // The caller gets a copy, and edits to it change nothing until it is passed back to
            // add_dish.
            return copy(db[code]);
        }

        /// <summary>
        /// 料理を入れる。codeがint.MinValueなら新しいコードで追加し、それ以外ならそのコードの料理を置き換える。
        /// saveがtrueならすぐ保存する。保存できなければfalse
        /// </summary>
        public static bool add_dish(string folder, int code, dish dish, bool save)
        {
            Dictionary<int, dish> db = DB(folder);
            if (code == int.MinValue)
            {
                // A new code is one more than the largest existing code; keys {1, 2, 5} give 6,
                // and an empty database gives 1.
                code = db.Count == 0 ? 1 : db.Keys.Max() + 1;
            }
            // A copy is stored, so the caller can keep editing its own object. A code not yet
            // present is simply added.
            db[code] = copy(dish);
            // With save=false the change exists only in memory until a later SAVE_PUBLIC.
            if (save) return SAVE_PUBLIC(folder);
            return true;
        }

        //料理データベースをファイルに書く。書けなければfalse
        public static bool SAVE_PUBLIC(string folder)
        {
            try
            {
                // File.Create truncates an existing file before the new content is written.
                using (FileStream fs = File.Create(Path.Combine(folder, FILE)))
                {
                    serializer.WriteObject(fs, DB(folder));
                }
                return true;
            }
            catch
            {
                // Any exception is turned into false, and the in-memory database still holds the
                // unsaved changes.
                return false;
            }
        }

        private static dish copy(dish dish)
        {
            // Writing and reading back through a DataContractSerializer gives a deep copy that
            // includes the private ingredient list.
            DataContractSerializer s = new DataContractSerializer(typeof(dish));
            using (MemoryStream ms = new MemoryStream())
            {
                s.WriteObject(ms, dish);
                ms.Position = 0;
                return (dish)s.ReadObject(ms);
            }
        }
    }
}
