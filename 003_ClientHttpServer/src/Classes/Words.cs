/*
 * Reads and writes rows of a MySQL `words` table that maps a WordId, a LangId and an optional type
 * to a display string, and models one such row. Most methods work through the shared static
 * `MySQLClass.cmd1`, and some accept another command through an optional parameter. Each call
 * overwrites that command's text and parameters, so a reader opened by one method must be closed
 * before the next call reuses the command. Static members query or bulk-change rows, while
 * instance members write the current object's four fields. `fillLangTable` loads one language into
 * `HelperVars.langTable`, and `importLangFromFile` builds literal inserts through `insert(false)`.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Text.Json;
using static ClientHttpServer.Classes.Database.MySQLClass;

namespace ClientHttpServer.Classes
{
    public class Words
    {
        public string WordId { get; set; }
        public string LangId { get; set; }
        public string WordString { get; set; }
        /// <summary>
        /// Empty string marks a plain word; `UpdateMulti` copies only rows typed 'Item', and
        /// `updateSameWordString` treats "Acc" as accounts and any other value as items.
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// Only `type` is set, so `insert` and the type filters see "" rather than null; the other
        /// three properties stay null until assigned.
        /// </summary>
        public Words()
        {
            type = "";
        }
        public Words(string WordId, string LangId, string WordString, string type = "")
        {
            this.WordId = WordId;
            this.LangId = LangId;
            this.WordString = WordString;
            this.type = type;
        }
        /// <summary>
        /// Fetches the Arabic ('ar') rows for a comma-separated list of ids, sorted by WordString;
        /// ids with no 'ar' row are simply absent from the result.
        /// </summary>
        public static List<Words> retreiveListWord(string WordIds)
        {
            List<Words> HelperDB_list = new List<Words>();
            Words HelperDB_Obj = null;

            {
                // Null input becomes "", which splits into one empty id, so the query still runs
                // with a single empty parameter rather than an empty IN().
                var ids = (WordIds ?? "").Split(',');
                var names = new List<string>();
                cmd1.Parameters.Clear();
                for (int i = 0; i < ids.Length; i++)
                {
                    // One named parameter per id; "'a', b" becomes ?WordId0 = "a" and ?WordId1 =
                    // "b" after `Unquote` trims and strips the quotes.
                    var n = "?WordId" + i;
                    names.Add(n);
                    cmd1.Parameters.Add(new MySqlParameter(n, Unquote(ids[i])));
                }
                cmd1.CommandText = "SELECT * FROM words WHERE WordId IN(" + string.Join(",", names) + ") and LangId = 'ar' ORDER BY WordString;";
                MySqlDataReader HelperDB_DR = cmd1.ExecuteReader();
                while (HelperDB_DR.Read())
                {
                    HelperDB_Obj = new Words();
                    HelperDB_Obj.WordId = HelperDB_DR["WordId"] as string;
                    HelperDB_Obj.LangId = HelperDB_DR["LangId"] as string;
                    HelperDB_Obj.WordString = HelperDB_DR["WordString"] as string;
                    HelperDB_Obj.type = HelperDB_DR["type"] as string;
                    HelperDB_list.Add(HelperDB_Obj);
                }
                HelperDB_DR.Close();
            }
            return HelperDB_list;
        }
        /// <summary>
        /// Returns the first matching row, or null when none matches.
        /// </summary>
        public static Words retreiveWord(string WordId, string LangId, string type = "", MySqlCommand cmd1 = null)
        {
            cmd1 = cmd1 ?? MySQLClass.cmd1;
            Words HelperDB_Obj = null;
            {
                // The type condition is added whenever type is not "", so a null type also adds
                // it, and the bound value "" then matches only untyped rows.
                cmd1.CommandText = "SELECT * FROM words WHERE WordId = ?WordId AND LangId = ?LangId  " +
                     (type != "" ? " AND type = ?type " : " ") + " LIMIT 1;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?WordId", WordId));
                cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId));
                // ?type is always bound even when the text does not use it.
                cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));

                MySqlDataReader HelperDB_DR = cmd1.ExecuteReader();
                if (HelperDB_DR.Read())
                {
                    HelperDB_Obj = new Words();
                    HelperDB_Obj.WordId = HelperDB_DR["WordId"] as string;
                    HelperDB_Obj.LangId = HelperDB_DR["LangId"] as string;
                    HelperDB_Obj.WordString = HelperDB_DR["WordString"] as string;
                    HelperDB_Obj.type = HelperDB_DR["type"] as string;
                }
                HelperDB_DR.Close();
            }
            return HelperDB_Obj;
        }
        /// <summary>
        /// Rebuilds `HelperVars.langTable` from scratch with the untyped words of one language,
        /// keyed by WordId.
        /// </summary>
        public static void fillLangTable(string LangId)
        {
            if (HelperVars.langTable.Count > 0)
                HelperVars.langTable.Clear();
            MySqlDataReader HelperDB_DR = null;
            try
            {
                cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = '';";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId ?? ""));
                HelperDB_DR = cmd1.ExecuteReader();
            }
            catch
            {
                if (HelperDB_DR != null)
                    HelperDB_DR.Close();
                cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId;";
                HelperDB_DR = cmd1.ExecuteReader();
            }
            while (HelperDB_DR.Read())
            {
                // Rows whose key cannot be added, such as a WordId already present, are skipped
                // one by one instead of stopping the load.
                try
                {
                    HelperVars.langTable.Add(HelperDB_DR["WordId"] as string, (HelperDB_DR["WordString"] as string));
                }
                catch { }
            }

            HelperDB_DR.Close();
        }

        /// <summary>
        /// get dictionary of wordid=>wordstring
        /// </summary>
        public static Hashtable getLangWords(string LangId, string type = "")
        {
            Hashtable wordidTostring = new Hashtable();
            cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = ?type;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId));
            cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));
            MySqlDataReader HelperDB_DR = cmd1.ExecuteReader();
            while (HelperDB_DR.Read())
            {
                wordidTostring.Add(HelperDB_DR["WordId"] as string, (HelperDB_DR["WordString"] as string));
            }
            HelperDB_DR.Close();
            return wordidTostring;
        }
        /// <summary>
        /// Same query as `getLangWords`; rows that fail to add are skipped, so for a repeated
        /// WordId the first row read wins.
        /// </summary>
        public static Dictionary<string, string> getLangWordsDic(string LangId, string type = "")
        {
            Dictionary<string, string> wordidTostring = new Dictionary<string, string>();
            cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = ?type;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId));
            cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));
            MySqlDataReader HelperDB_DR = cmd1.ExecuteReader();
            while (HelperDB_DR.Read())
            {
                try
                {
                    wordidTostring.Add(HelperDB_DR["WordId"] as string, (HelperDB_DR["WordString"] as string));
                }
                catch { }
            }
            HelperDB_DR.Close();
            return wordidTostring;
        }

        /// <summary>
        /// get the distinct wordids of the given type
        /// </summary>
        public static List<string> getWordsIds(string type = "")
        {
            List<string> ids = new List<string>();
            cmd1.CommandText = "SELECT DISTINCT WordId FROM words WHERE type = ?type;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));
            MySqlDataReader HelperDB_DR = cmd1.ExecuteReader();
            while (HelperDB_DR.Read())
            {
                ids.Add(HelperDB_DR["WordId"] as string);
            }
            HelperDB_DR.Close();
            return ids;
        }
        /// <summary>
        /// With insert false, nothing runs: it returns one INSERT statement with escaped literal
        /// values, which `importLangFromFile` concatenates into a batch. It still overwrites the
        /// shared command text. With insert true, it runs a parameterized insert and returns "".
        /// </summary>
        public string insert(bool insert = true)
        {
            try
            {
                cmd1.CommandText = "Insert INTO words(WordId, LangId, WordString,type) VALUES ('" + MySqlHelper.EscapeString(WordId ?? "") + "','" + MySqlHelper.EscapeString(LangId ?? "") + "','" + MySqlHelper.EscapeString(WordString ?? "") + "','" + MySqlHelper.EscapeString(type ?? "") + "');";
                if (!insert)
                    return cmd1.CommandText;
                cmd1.CommandText = "Insert INTO words(WordId, LangId, WordString,type) VALUES (?WordId, ?LangId, ?WordString,?type);";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?WordId", MySqlDbType.VarChar)).Value = WordId;
                cmd1.Parameters.Add(new MySqlParameter("?LangId", MySqlDbType.VarChar)).Value = LangId;
                cmd1.Parameters.Add(new MySqlParameter("?WordString", MySqlDbType.VarChar)).Value = WordString;
                cmd1.Parameters.Add(new MySqlParameter("?type", MySqlDbType.VarChar)).Value = type;
                cmd1.ExecuteNonQuery();
            }
            catch (Exception exp) { }
            return "";
        }
        /// <summary>
        /// REPLACE INTO makes MySQL delete any existing row that clashes on a unique key before
        /// inserting, so it acts as an upsert; errors are swallowed.
        /// </summary>
        public void replace(MySqlCommand cmd = null)
        {
            try
            {
                cmd = cmd ?? MySQLClass.cmd1;
                cmd.CommandText = "Replace INTO words(WordId, LangId, WordString,type) VALUES (?WordId, ?LangId, ?WordString,?type);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new MySqlParameter("?WordId", MySqlDbType.VarChar)).Value = WordId;
                cmd.Parameters.Add(new MySqlParameter("?LangId", MySqlDbType.VarChar)).Value = LangId;
                cmd.Parameters.Add(new MySqlParameter("?WordString", MySqlDbType.VarChar)).Value = WordString;
                cmd.Parameters.Add(new MySqlParameter("?type", MySqlDbType.VarChar)).Value = type;
                cmd.ExecuteNonQuery();
            }
            catch (Exception exp) { }
        }
        /// <summary>
        /// Asynchronous twin of `replace`, with identical SQL and parameters and the same
        /// swallowing of errors.
        /// </summary>
        public async Task ReplaceAsync(MySqlCommand cmd = null)
        {
            try
            {
                cmd = cmd ?? MySQLClass.cmd1;
                cmd.CommandText = "Replace INTO words(WordId, LangId, WordString,type) VALUES (?WordId, ?LangId, ?WordString,?type);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new MySqlParameter("?WordId", MySqlDbType.VarChar)).Value = WordId;
                cmd.Parameters.Add(new MySqlParameter("?LangId", MySqlDbType.VarChar)).Value = LangId;
                cmd.Parameters.Add(new MySqlParameter("?WordString", MySqlDbType.VarChar)).Value = WordString;
                cmd.Parameters.Add(new MySqlParameter("?type", MySqlDbType.VarChar)).Value = type;
                await cmd.ExecuteNonQueryAsync();
            }
            catch (Exception exp) { }
        }
        /// <summary>
        /// Removes the rows for this WordId and LangId whatever their type; it returns "" whether
        /// or not anything was deleted.
        /// </summary>
        public string delete()
        {
            try
            {
                cmd1.CommandText = "DELETE FROM words WHERE WordId = ?WordId AND LangId = ?LangId;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?WordId", WordId ?? ""));
                cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId ?? ""));
                cmd1.ExecuteNonQuery();
            }
            catch (Exception exp) { }
            return "";
        }
        /// <summary>
        /// Copies every 'Item'-typed row of itemid, in all languages, to each other id in the list
        /// by batching one REPLACE…SELECT per target into a single command text.
        /// </summary>
        public static void UpdateMulti(string itemid, string itemsids, MySqlCommand cmd = null)
        {
            try
            {
                cmd = cmd ?? MySQLClass.cmd1;
                cmd.CommandText = "";
                cmd.Parameters.Clear();
                int i = 0;
                foreach (var t in itemsids.Split(','))
                {
                    // The self-check strips every apostrophe but does not trim, while the bound
                    // value is trimmed by `Unquote`. With itemid "5" and itemsids "5,7,9", "5" is
                    // skipped, and 7 and 9 become ?targetId0 and ?targetId1.
                    if (t.Replace("'", "") != itemid)
                    {
                        var n = "?targetId" + i++;
                        cmd.CommandText += "Replace INTO words(WordId, LangId, WordString,type) " +
                            " SELECT " + n + ", LangId, WordString,type FROM words " +
                            " WHERE type = 'Item' AND WordId = ?itemid;";
                        cmd.Parameters.Add(new MySqlParameter(n, Unquote(t)));
                    }
                }
                // ?itemid is shared by every statement in the batch, so it is added once after the
                // loop.
                cmd.Parameters.Add(new MySqlParameter("?itemid", itemid ?? ""));
                // When every listed id equals itemid, the text stays empty and nothing is
                // executed.
                if (cmd.CommandText != "")
                    cmd.ExecuteNonQuery();
            }
            catch (Exception exp) { }
        }

        /// <summary>
        /// Writes this object's LangId, WordString and type under the id of every item or account
        /// whose string equals itemstring. With type "Acc" and itemstring "Cash", it selects
        /// accountid from accounts where accountstring matches; any other type uses itemid and
        /// items.
        /// </summary>
        public void updateSameWordString(string itemstring, MySqlCommand cmd = null)
        {
            try
            {
                cmd = cmd ?? MySQLClass.cmd1;
                var ty_ = type == "Acc" ? "account" : "item";
                cmd.CommandText = "REPLACE INTO words(WordId, LangId, WordString,TYPE)" +
 " SELECT itid." + ty_ + "id,?LangId,?WordString  ,?type" +
                    " FROM (SELECT " + ty_ + "id FROM " + ty_ + "s" +
                                " WHERE " + ty_ + "string = ?itemstring)" +
                    "  AS itid ";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new MySqlParameter("?LangId", LangId ?? ""));
                cmd.Parameters.Add(new MySqlParameter("?WordString", WordString ?? ""));
                cmd.Parameters.Add(new MySqlParameter("?type", type ?? ""));
                cmd.Parameters.Add(new MySqlParameter("?itemstring", itemstring ?? ""));
                cmd.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Parameters are not cleared before this query, which uses none.
        /// </summary>
        public static List<string> retriveLangs()
        {
            List<string> _Langids = new List<string>();
            cmd1.CommandText = "SELECT DISTINCT LangId FROM words;";
            MySqlDataReader HelperDB_DR = cmd1.ExecuteReader();
            while (HelperDB_DR.Read())
            {
                _Langids.Add(HelperDB_DR["LangId"] as string);
            }
            HelperDB_DR.Close();
            return _Langids;
        }
        /// <summary>
        /// A path ending in ".sql" that exists is executed as one raw SQL script. Any other path is
        /// read as alternating lines, a WordId line then its WordString line, and all pairs are
        /// inserted with langId and an empty type in one batch. It returns true whenever nothing
        /// throws.
        /// </summary>
        public static bool importLangFromFile(string file, string langId)
        {
            if (file.EndsWith(".sql") && File.Exists(file))
            {
                cmd1.CommandText = File.ReadAllText(file).Trim();
                cmd1.ExecuteNonQuery();
                return true;
            }
            var _ressql = "";
            // A ".sql" path that does not exist falls through to here, where reading it throws.
            var alllines = File.ReadAllLines(file);
            // A single object is reused for every pair, and `insert(false)` reads its fields at
            // each call, so each statement carries the current pair.
            Words word = new Words();
            word.LangId = langId;
            bool f = true;
            // With lines "greet", "Hello", "bye", one insert for greet is built and the unpaired
            // trailing "bye" is dropped.
            foreach (var l in alllines)
            {
                if (f)
                {
                    word.WordId = l;
                    f = false;
                }
                else
                {
                    word.WordString = l;
                    f = true;
                    _ressql += word.insert(false);
                }
            }
            // An empty or pairless file leaves the batch empty and skips execution.
            if (!string.IsNullOrWhiteSpace(_ressql))
            {
                cmd1.CommandText = _ressql;
                cmd1.ExecuteNonQuery();
            }
            return true;
        }
        /// <summary>
        /// Trims, then removes one pair of surrounding single quotes: "'abc'" gives "abc", "''"
        /// gives "", and a lone "'" stays unchanged because its length is 1.
        /// </summary>
        private static string Unquote(string v)
        {
            v = v.Trim();
            if (v.Length >= 2 && v[0] == '\'' && v[v.Length - 1] == '\'')
                v = v.Substring(1, v.Length - 2);
            return v;
        }
        /// <summary>
        /// Deletes every row of the language across all types and ids; a null langId is bound as
        /// "".
        /// </summary>
        public static void deleteLang(string langId)
        {
            cmd1.CommandText = "DELETE FROM words WHERE LangId = ?LangId ;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?LangId", langId ?? ""));
            cmd1.ExecuteNonQuery();
        }
    }
}
