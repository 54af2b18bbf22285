/*
 * Loads rows of a MySQL words table into Words objects, lists and lookup tables. Every static
 * method reuses the caller's MySqlCommand: it overwrites CommandText, clears Parameters, binds its
 * own values and closes its reader before returning normally. retreiveListWord, getWordsIds and
 * fillLangTable swallow errors and keep whatever rows they read before the failure. fillLangTable
 * writes into the shared AlveTro.langTable and does nothing once that table holds entries.
 */
using System.Collections;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
namespace AlveTro.Classes
{
    public class Words
    {
        public string WordId { get; set; }

        public string LangId { get; set; }
        public string WordString { get; set; }

        public string type { get; set; }
        public Words()
        {
            // Only type gets a default; WordId, LangId and WordString stay null until assigned.
            type = "";
        }
        public Words(string WordId,string LangId,string WordString,string type = "")
        {
            this.WordId = WordId;
            this.LangId = LangId;
            this.WordString = WordString;
            this.type = type;
        }
        /// <summary>
        /// Turns a comma-separated id string into one bound parameter per id and returns only rows
        /// with LangId 'ar', sorted by WordString. For example, "'a', b,," yields ?WordId0 = a and
        /// ?WordId1 = b. Any exception ends the read and returns the rows collected so far.
        /// </summary>
        public static List<Words> retreiveListWord(string WordIds, MySqlCommand cmd)
        {
            List<Words> words = new List<Words>();
            Words word = null;
            MySqlDataReader reader = null;
            try
            {
                cmd.Parameters.Clear();
                List<string> placeholders = new List<string>();
                foreach (string part in (WordIds ?? "").Split(','))
                {
                    string id = part.Trim();
                    if (id.Length == 0)
                        continue;
                    // Strips one surrounding pair of matching quotes only, so 'x" keeps both
                    // characters.
                    if (id.Length >= 2 && ((id[0] == '\'' && id[id.Length - 1] == '\'') || (id[0] == '"' && id[id.Length - 1] == '"')))
                        id = id.Substring(1, id.Length - 2);
                    string name = "?WordId" + placeholders.Count;
                    placeholders.Add(name);
                    cmd.Parameters.AddWithValue(name, id);
                }
                // With no ids the query is skipped, because "IN()" would be invalid SQL.
                if (placeholders.Count == 0)
                    return words;
                cmd.CommandText = "SELECT * FROM words WHERE WordId IN(" + string.Join(",", placeholders) + ") and LangId = 'ar' ORDER BY WordString;";
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    word = new Words();
                    // The "as string" casts give null for DBNull or non-string column values.
                    word.WordId = reader["WordId"] as string;
                    word.LangId = reader["LangId"] as string;
                    word.WordString = reader["WordString"] as string;
                    word.type = reader["type"] as string;
                    words.Add(word);
                }
            }
            catch
            {

            }
            finally
            {
                reader?.Close();
            }
            return words;
        }
        public static Words retreiveWord(MySqlCommand cmd, string WordId,string LangId,string type="")
        {
            Words word = null;
            // The type condition is added only when type is not "". A null type also adds it,
            // because null != "", and the parameter below then binds "", matching rows whose type
            // is empty.
            cmd.CommandText = "SELECT * FROM words WHERE WordId = ?WordId AND LangId = ?LangId  " + ( (type!="")?" AND type = ?type ":" " )+" LIMIT 1;";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("?WordId", WordId);
            cmd.Parameters.AddWithValue("?LangId", LangId);
            cmd.Parameters.AddWithValue("?type", type ?? "");
            MySqlDataReader words = cmd.ExecuteReader();
            // LIMIT 1 means only the first matching row is read; the method returns null when none
            // match.
            if (words.Read())
            {
                word = new Words();
                word.WordId = words["WordId"] as string;
                word.LangId = words["LangId"] as string;
                word.WordString = words["WordString"] as string;
                word.type = words["type"] as string;
            }
            words.Close();
            return word;
        }
            public static Hashtable getLangWords(MySqlCommand cmd,string LangId,string type="")
        {
            
            Hashtable langWords = new Hashtable();
            // Unlike retreiveWord, the type filter is always applied, so the default "" returns
            // only rows whose type is empty.
            cmd.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = ?type;";
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("?LangId", LangId);
            cmd.Parameters.AddWithValue("?type", type ?? "");
            MySqlDataReader words = cmd.ExecuteReader();
            // Hashtable.Add throws ArgumentException if two rows share a WordId.
            while (words.Read())
                langWords.Add(words["WordId"] as string, words["WordString"] as string);
            words.Close();
            return langWords;
        }
        public static List<string> getWordsIds(MySqlCommand cmd,string type = "")
        {
            List<string> wordsIds = new List<string>();
            MySqlDataReader reader = null;
            try
            {
                // DISTINCT lists each WordId once, even when several languages hold that id.
                cmd.CommandText = "SELECT DISTINCT WordId FROM words WHERE type = ?type;";
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("?type", type ?? "");
                 reader = cmd.ExecuteReader();
                while (reader.Read())
                    wordsIds.Add(reader["WordId"] as string);
            }
            catch { }
            finally{ reader?.Close(); }           
            return wordsIds;
        }
        public static void fillLangTable(MySqlCommand cmd,string LangId)
        {
            // The first successful fill decides the table's language; later calls with another
            // LangId return without querying.
            if (AlveTro.langTable.Count != 0)
                return;
            MySqlDataReader reader = null;
            try
            {
                try
                {
                    cmd.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = '';";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("?LangId", LangId ?? "");
                    reader = cmd.ExecuteReader();
                }
                catch
                {
                    reader?.Close();
                    // If the query filtered on empty type fails, this retry drops the type
                    // condition and loads every row of the language.
                    cmd.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId;";
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("?LangId", LangId ?? "");
                    reader = cmd.ExecuteReader();
                }
                // An error while reading rows is caught by the outer catch, leaving langTable with
                // only the rows added up to that point.
                while (reader.Read())
                    AlveTro.langTable.Add(reader["WordId"] as string, reader["WordString"] as string);
            }
            catch { }
            finally
            {
                reader?.Close();
            }
        }
    }
}
