/*
 * Stores and reads localized strings in the MySQL words table, where a row is identified by WordId
 * and LangId and tagged by an optional type. It also stores the POS button layout in the
 * POSButtons table. The methods that run SQL use the shared MySQLClass.cmd1 unless a caller passes
 * another MySqlCommand, and each one sets that command's CommandText, so calls on one command must
 * run one after another. insert(false) turns rows into escaped INSERT text, which
 * importLangFromFile joins into one batch. POSButtons loads active rows, edits single rows, and
 * replaces the whole layout in one batch through SaveAll; deleting a button only clears its
 * IsActive flag.
 */
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using static SelveLor.Classes.Database.MySQLClass;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Words
    {
        #region Properties
        public string WordId { get; set; }
        public string LangId { get; set; }
        public string WordString { get; set; }
        /// <summary>
        /// An empty string marks a plain word: fillLangTable and the default arguments filter on
        /// type = ''. Other code uses tags such as 'Item' and 'Acc'.
        /// </summary>
        public string type { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Starting type at "" makes a new instance match the type = '' filters, and insert writes
        /// '' rather than NULL.
        /// </summary>
        public Words() { type = ""; }

        public Words(string WordId, string LangId, string WordString, string type = "")
        {
            this.WordId = WordId;
            this.LangId = LangId;
            this.WordString = WordString;
            this.type = type;
        }

        #endregion

        #region Functions
        /// <summary>
        /// Each comma-separated id is trimmed, unquoted and bound as ?wid0, ?wid1, and so on, so
        /// "'a', b" becomes the two values a and b. A null or empty input still yields one
        /// parameter, with the value "". Only rows with LangId 'ar' are returned, sorted by
        /// WordString.
        /// </summary>
        public static List<Words> retreiveListWord(string WordIds)
        {
            List<Words> list = new List<Words>();
            Words wordT = null;
            string[] ids = (WordIds ?? "").Split(',');
            List<string> names = new List<string>();
            // The shared command may still carry parameters from an earlier call, so they are
            // cleared before the new ones are bound.
            cmd1.Parameters.Clear();
            for (int i = 0; i < ids.Length; i++)
            {
                string name = "?wid" + i;
                names.Add(name);
                cmd1.Parameters.Add(new MySqlParameter(name, unquoteId(ids[i])));
            }
            cmd1.CommandText = "SELECT * FROM words WHERE WordId IN(" + string.Join(",", names) + ") and LangId = 'ar' ORDER BY WordString;";

            MySqlDataReader reader = cmd1.ExecuteReader();
            while (reader.Read())
            {
                wordT = new Words();
                wordT.WordId = reader["WordId"] as string;
                wordT.LangId = reader["LangId"] as string;
                wordT.WordString = reader["WordString"] as string;
                wordT.type = reader["type"] as string;
                list.Add(wordT);
            }
            reader.Close();
            return list;
        }

        /// <summary>
        /// Returns null when no row matches. An empty type leaves out the type filter. A null type
        /// is not equal to "", so it adds the filter and binds "", which matches plain words only.
        /// </summary>
        public static Words retreiveWord(string WordId, string LangId, string type = "", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            Words wordT = null;
            cmd1.CommandText = "SELECT * FROM words WHERE WordId = ?WordId AND LangId = ?LangId  "
                + (type != "" ? " AND type = ?type " : " ") +
                " LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?WordId", WordId));
            cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId));
            if (type != "") cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));

            MySqlDataReader reader = cmd1.ExecuteReader();
            if (reader.Read())
            {
                wordT = new Words();
                wordT.WordId = reader["WordId"] as string;
                wordT.LangId = reader["LangId"] as string;
                wordT.WordString = reader["WordString"] as string;
                wordT.type = reader["type"] as string;
            }
            reader.Close();
            return wordT;
        }

        /// <summary>
        /// Empties GlobalVars.langTable and refills it with WordId to WordString pairs for one
        /// language.
        /// </summary>
        public static void fillLangTable(string LangId)
        {
            if (GlobalVars.langTable.Count != 0) GlobalVars.langTable.Clear();

            MySqlDataReader reader = null;
            try
            {
                // The first query keeps only plain words (type = '').
                cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = '';";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId ?? ""));
                reader = cmd1.ExecuteReader();
            }
            catch
            {
                if (reader == null) { }
                else
                    reader.Close();
                cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId ?? ""));
                reader = cmd1.ExecuteReader();
            }
            while (reader.Read())
            {
                // An exception from Add ends only that row, and loading goes on with the next one.
                try
                {
                    GlobalVars.langTable.Add(reader["WordId"] as string, reader["WordString"] as string);
                }
                catch (Exception exx)
                {
                }
            }
            reader.Close();
        }

        /// <summary>
        /// Hashtable.Add throws on a duplicate key or a null key. A repeated WordId for the same
        /// language and type therefore ends the call with that exception instead of returning a
        /// table.
        /// </summary>
        public static Hashtable getLangWords(string LangId, string type = "")
        {
            Hashtable two = new Hashtable();
            cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = ?type;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId));
            cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));
            MySqlDataReader reader = cmd1.ExecuteReader();
            while (reader.Read())
                two.Add(reader["WordId"] as string, reader["WordString"] as string);
            reader.Close();
            return two;
        }

        /// <summary>
        /// Same query as getLangWords, but rows that fail to add, such as a repeated WordId, are
        /// skipped, so the first row for each key is kept.
        /// </summary>
        public static Dictionary<string, string> getLangWordsDic(string LangId, string type = "")
        {
            Dictionary<string, string> two = new Dictionary<string, string>();
            cmd1.CommandText = "SELECT WordId,WordString FROM words WHERE LangId = ?LangId AND type = ?type;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?LangId", LangId));
            cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));
            MySqlDataReader reader = cmd1.ExecuteReader();
            while (reader.Read())
            {
                try
                {
                    two.Add(reader["WordId"] as string, reader["WordString"] as string);
                }
                catch (Exception ex) { }
            }
            reader.Close();
            return two;
        }

        /// <summary>
        /// DISTINCT returns each WordId once, however many languages hold it for that type.
        /// </summary>
        public static List<string> getWordsIds(string type = "")
        {
            List<string> two = new List<string>();
            cmd1.CommandText = "SELECT DISTINCT WordId FROM words WHERE type = ?type;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?type", type ?? ""));
            MySqlDataReader reader = cmd1.ExecuteReader();
            while (reader.Read())
                two.Add(reader["WordId"] as string);
            reader.Close();
            return two;
        }

        /// <summary>
        /// With insert false, nothing runs: the method returns an INSERT statement with escaped
        /// literal values, which importLangFromFile appends to a batch. With insert true, it runs a
        /// parameterized INSERT and returns "". Exceptions are swallowed, so a failed insert also
        /// returns "".
        /// </summary>
        public string insert(bool insert = true)
        {
            try
            {
                cmd1.CommandText = "Insert INTO words(WordId, LangId, WordString,type) VALUES ('"
                    + MySqlHelper.EscapeString(WordId ?? "") + "','" + MySqlHelper.EscapeString(LangId ?? "") + "','"
                    + MySqlHelper.EscapeString(WordString ?? "") + "','" + MySqlHelper.EscapeString(type ?? "") + "');";
                if (!insert)
                    return cmd1.CommandText;

                cmd1.CommandText = "Insert INTO words(WordId, LangId, WordString,type) VALUES (?WordId, ?LangId, ?WordString, ?type);";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?WordId", MySqlDbType.VarChar)).Value = WordId;
                cmd1.Parameters.Add(new MySqlParameter("?LangId", MySqlDbType.VarChar)).Value = LangId;
                cmd1.Parameters.Add(new MySqlParameter("?WordString", MySqlDbType.VarChar)).Value = WordString;
                cmd1.Parameters.Add(new MySqlParameter("?type", MySqlDbType.VarChar)).Value = type;
                cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
            return "";
        }
        /// <summary>
        /// REPLACE deletes any row that collides on a unique key before inserting, so this acts as
        /// an upsert. Errors are swallowed.
        /// </summary>
        public void replace(MySqlCommand cmd=null)
        {
            try
            {
                if (cmd == null) cmd = MySQLClass.cmd1;

                cmd.CommandText ="Replace INTO words(WordId, LangId, WordString,type) VALUES (?WordId, ?LangId, ?WordString,?type);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new MySqlParameter("?WordId", MySqlDbType.VarChar)).Value = WordId;
                cmd.Parameters.Add(new MySqlParameter("?LangId", MySqlDbType.VarChar)).Value = LangId;
                cmd.Parameters.Add(new MySqlParameter("?WordString", MySqlDbType.VarChar)).Value = WordString;
                cmd.Parameters.Add(new MySqlParameter("?type", MySqlDbType.VarChar)).Value = type;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The async form of replace: same statement, same parameters, and errors are swallowed. It
        /// awaits ExecuteNonQueryAsync.
        /// </summary>
        public async Task ReplaceAsync(MySqlCommand cmd = null)
        {
            try
            {
                if (cmd == null) cmd = MySQLClass.cmd1;

                cmd.CommandText = "Replace INTO words(WordId, LangId, WordString,type) VALUES (?WordId, ?LangId, ?WordString,?type);";
                cmd.Parameters.Clear();
                cmd.Parameters.Add(new MySqlParameter("?WordId", MySqlDbType.VarChar)).Value = WordId;
                cmd.Parameters.Add(new MySqlParameter("?LangId", MySqlDbType.VarChar)).Value = LangId;
                cmd.Parameters.Add(new MySqlParameter("?WordString", MySqlDbType.VarChar)).Value = WordString;
                cmd.Parameters.Add(new MySqlParameter("?type", MySqlDbType.VarChar)).Value = type;
                await cmd.ExecuteNonQueryAsync();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Deletes only the row for this word's WordId and LangId; the same WordId in other
        /// languages stays. Returns "" whether or not the delete succeeds.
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
            catch (Exception ex)
            {
            }
            return "";
        }

        /// <summary>
        /// Copies every 'Item' row of itemid, in every language, onto each other id in itemsids.
        /// For itemid "5" and itemsids "'5','7','9'", the id 5 is skipped and two REPLACE ...
        /// SELECT statements run, with ?tid0 = 7 and ?tid1 = 9.
        /// </summary>
        public static void UpdateMulti(string itemid, string itemsids, MySqlCommand cmd = null)
        {
            try
            {
                if (cmd == null) cmd = MySQLClass.cmd1;

                cmd.CommandText = "";
                cmd.Parameters.Clear();
                int n = 0;
                // A null itemsids makes Split throw, and the catch below swallows it, so nothing
                // runs.
                foreach (string itemsid in itemsids.Split(','))
                {
                    // All quotes are removed before comparing, so '5' and 5 both count as the
                    // source id and are not copied onto themselves.
                    if (itemsid.Replace("'", "") == itemid)
                    { continue; }
                    string name = "?tid" + n++;
                    cmd.Parameters.Add(new MySqlParameter(name, unquoteId(itemsid)));
                    cmd.CommandText += "Replace INTO words(WordId, LangId, WordString,type) " +
                        " SELECT " + name + ", LangId, WordString,type FROM words " +
                        " WHERE type = 'Item' AND WordId = ?itemid;";
                }
                // ?itemid is bound once after the loop and is shared by every statement in the
                // batch.
                cmd.Parameters.Add(new MySqlParameter("?itemid", itemid ?? ""));
                // If every id was skipped, CommandText is still empty and nothing runs.
                if (cmd.CommandText != "") cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// For type "Acc", this selects accountid from the accounts table where accountstring
        /// equals itemstring; for any other type it uses items, itemid and itemstring. For every id
        /// found, it replaces that id's row with this word's LangId, WordString and type. For
        /// example, type "Acc" and itemstring "Cash" write one row per account whose string is
        /// Cash.
        /// </summary>
        public void updateSameWordString(string itemstring, MySqlCommand cmd = null)
        {
            try
            {
                if (cmd == null) cmd = MySQLClass.cmd1;

                string tab = type == "Acc" ? "account" : "item";
                cmd.CommandText = "REPLACE INTO words(WordId, LangId, WordString,TYPE) " +
                    "SELECT itid." + tab + "id,?LangId,?WordString  ,?type FROM " +
                    "(SELECT " + tab + "id FROM " + tab + "s WHERE " + tab + "string = ?itemstring)  AS itid ";

                cmd.Parameters.Clear();
                cmd.Parameters.Add(new MySqlParameter("?LangId", LangId ?? ""));
                cmd.Parameters.Add(new MySqlParameter("?WordString", WordString ?? ""));
                cmd.Parameters.Add(new MySqlParameter("?type", type ?? ""));
                cmd.Parameters.Add(new MySqlParameter("?itemstring", itemstring ?? ""));
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Trims the id and removes one enclosing pair of single quotes: "'12'" becomes 12, and
        /// "''" becomes "". A lone "'" is shorter than two characters and is returned unchanged.
        /// </summary>
        private static string unquoteId(string id)
        {
            string s = (id ?? "").Trim();
            if (s.Length >= 2 && s.StartsWith("'") && s.EndsWith("'"))
                s = s.Substring(1, s.Length - 2);
            return s;
        }

        /// <summary>
        /// Returns each LangId found in the table once.
        /// </summary>
        public static List<string> retriveLangs()
        {
            List<string> langs = new List<string>();
            cmd1.CommandText = "SELECT DISTINCT LangId FROM words;";
            MySqlDataReader reader = cmd1.ExecuteReader();
            while (reader.Read())
                langs.Add(reader["LangId"] as string);
            reader.Close();
            return langs;
        }

        /// <summary>
        /// An existing .sql file runs as one command with its whole text. Any other path is read as
        /// alternating lines, first an id and then its string. A missing path therefore reaches
        /// File.ReadAllLines and throws.
        /// </summary>
        public static bool importLangFromFile(string file, string langId)
        {
            if (file.EndsWith(".sql") && File.Exists(file))
            {
                cmd1.CommandText = File.ReadAllText(file).Trim();
                cmd1.ExecuteNonQuery();
                return true;
            }
            string sttt = "";
            string[] lines = File.ReadAllLines(file);
            // One instance is reused for every pair. This works because insert(false) turns the
            // current values into text at once. type stays "", so imported words are plain words.
            Words word = new Words(); word.LangId = langId;
            bool firt = true;
            // For the lines "w1", "Hello", "w2", "Bye", two INSERT statements are appended. A last
            // id with no string line after it is dropped.
            foreach (string line in lines)
            {
                if (firt)
                {
                    word.WordId = line; firt = false;
                }
                else
                {
                    word.WordString = line;
                    firt = true;
                    sttt += word.insert(false);
                }
            }

            // An empty or id-only file produces no statements, and nothing runs.
            if (!string.IsNullOrWhiteSpace(sttt))
            {
                cmd1.CommandText = sttt;
                cmd1.ExecuteNonQuery();
            }

            return true;
        }

        /// <summary>
        /// Deletes every row of the language, whatever its type.
        /// </summary>
        public static void deleteLang(string langId)
        {
            cmd1.CommandText = "DELETE FROM words WHERE LangId = ?LangId ;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?LangId", langId ?? ""));
            cmd1.ExecuteNonQuery();
        }

        #endregion
    }

    /// <summary>
    /// Describes one cell of the POS button grid: its position and span, its caption, what it does,
    /// an optional hotkey and an optional item id.
    /// </summary>
    public class POSButtons : ICloneable
    {
        public int Id { get; set; }
        public int Row { get; set; }
        public int Col { get; set; }

        /// <summary>
        /// Reads only active buttons, ordered by row and then column. IFNULL supplies the same
        /// defaults as StrQuery for null columns. Any error returns an empty list instead of
        /// throwing.
        /// </summary>
        public static List<POSButtons> LoadButtons(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = "SELECT Id, `Text`, `Row`, `Col`, " +
                "       IFNULL(ColSpan,1), IFNULL(RowSpan,1), IFNULL(Action,'NONE'), IFNULL(Hotkey,'None'), IFNULL(ItemId,'') " +
                "FROM POSButtons WHERE IsActive = 1 ORDER BY `Row`, `Col`;";

                var list = new List<POSButtons>();
                using (var r = cmd1.ExecuteReader())
                    while (r.Read())
                    {
                        // The action is matched without regard to case. If the text matches no
                        // member, act is left at the enum's default value.
                        Enum.TryParse(r.GetString(6), true, out SelveLor.Global.Enums.ButtonAction act);
                        list.Add(new POSButtons
                        {
                            Id = r.GetInt32(0),
                            Text = r.GetString(1),
                            Row = r.GetInt32(2),
                            Col = r.GetInt32(3),
                            ColSpan = r.GetInt32(4),
                            RowSpan = r.GetInt32(5),
                            Action = act,
                            Hotkey = ParseKey(r.GetString(7)),
                            ItemId = r.GetString(8)
                        });
                    }
                return list;
            }
            catch { return new List<POSButtons>(); }
        }

        /// <summary>
        /// On success, the database's new auto-increment key is copied into Id, so a later Update
        /// or Delete targets this row.
        /// </summary>
        public bool Insert(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;

                cmd1.CommandText = "INSERT INTO POSButtons (`Text`, `Row`, `Col`, ColSpan, RowSpan, Action, Hotkey, ItemId) " +
                                  "VALUES (@t, @r, @c, @cs, @rs, @a, @hk, @iid);";
                // SetParams clears the command's parameters before binding, so leftovers from
                // earlier calls cannot reach this statement.
                SetParams(cmd1);
                cmd1.ExecuteNonQuery();
                Id = Convert.ToInt32(cmd1.LastInsertedId);
                return true;
            }
            catch { return false; }
        }

        public bool Update(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;

                cmd1.CommandText = "UPDATE POSButtons SET `Text`=@t, `Row`=@r, `Col`=@c, ColSpan=@cs, RowSpan=@rs, " +
                                  "Action=@a, Hotkey=@hk, ItemId=@iid WHERE Id=@id;";
                // @id is added after SetParams because SetParams clears the parameter list first.
                SetParams(cmd1);
                cmd1.Parameters.AddWithValue("@id", Id);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Only clears IsActive, so the row stays in the table and LoadButtons stops returning it.
        /// </summary>
        public bool Delete(MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null)
                    cmd1 = MySQLClass.cmd1;

                cmd1.Parameters.Clear();
                cmd1.CommandText = "UPDATE POSButtons SET IsActive=0 WHERE Id=@id;";
                cmd1.Parameters.AddWithValue("@id", Id);
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// Replaces the whole layout. Each given button is first inserted or, on a matching Id,
        /// updated and reactivated; then the older buttons that are not in the list are deactivated.
        /// Buttons that are not in the list end up inactive.
        /// </summary>
        public static bool SaveAll(IEnumerable<POSButtons> buttons, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            try
            {
                cmd1.Parameters.Clear();
                cmd1.CommandText = "SELECT IFNULL(MAX(Id),0) FROM POSButtons;";
                // The highest Id is read before the batch runs. Rows inserted with a null Id get
                // auto-increment keys above it, so the deactivation at the end does not reach
                // them.
                long maxBefore = Convert.ToInt64(cmd1.ExecuteScalar());
                var keep = new List<string>();
                var sb = new System.Text.StringBuilder();
                sb.Append("START TRANSACTION;");

                foreach (var b in buttons)
                {
                    string txt = MySql.Data.MySqlClient.MySqlHelper.EscapeString(b.Text);
                    string act = MySql.Data.MySqlClient.MySqlHelper.EscapeString(b.Action.ToString());
                    // A button with Id 0 or less is inserted with Id null, which gets a new key. A
                    // positive Id either updates that row through ON DUPLICATE KEY or recreates it
                    // with that Id.
                    string idVal = b.Id > 0 ? b.Id.ToString() : "null";
                    if (b.Id > 0) keep.Add(b.Id.ToString());
                    string hkStr = MySql.Data.MySqlClient.MySqlHelper.EscapeString(b.Hotkey.ToString());
                    string iidVal = MySql.Data.MySqlClient.MySqlHelper.EscapeString(b.ItemId ?? "");
                    sb.Append($"INSERT INTO POSButtons (Id, `Text`, `Row`, `Col`, ColSpan, RowSpan, Action, Hotkey, ItemId, IsActive) " +
                         $"VALUES ({idVal}, '{txt}', '{b.Row}', '{b.Col}', '{b.ColSpan}', '{b.RowSpan}', '{act}', '{hkStr}', '{iidVal}', 1) " +
                         $"ON DUPLICATE KEY UPDATE `Text`=VALUES(`Text`), `Row`=VALUES(`Row`), `Col`=VALUES(`Col`), " +
                         $"ColSpan=VALUES(ColSpan), RowSpan=VALUES(RowSpan), Action=VALUES(Action), Hotkey=VALUES(Hotkey), ItemId=VALUES(ItemId), IsActive=1;");
                }
                // If maxBefore is 10 and keep holds 3 and 7, rows 1 to 10 other than 3 and 7
                // become inactive. If keep is empty, every row up to 10 does.
                sb.Append("UPDATE POSButtons SET IsActive=0 WHERE Id <= " + maxBefore +
                    (keep.Count > 0 ? " AND Id NOT IN(" + string.Join(",", keep) + ")" : "") + ";");
                sb.Append("COMMIT;");
                // The closing SELECT gives ExecuteScalar a result to return, so success shows up
                // as a non-null value.
                sb.Append("SELECT 1;");

                cmd1.CommandText = sb.ToString();
                object res = cmd1.ExecuteScalar();
                return res != null;
            }
            catch
            {
                // On any failure a ROLLBACK is sent, and an error from that ROLLBACK is ignored.
                try { cmd1.Parameters.Clear(); cmd1.CommandText = "ROLLBACK;"; cmd1.ExecuteNonQuery(); } catch { }
                return false;
            }
            finally
            {
                // Parameters are cleared on every exit, so the shared command does not pass them
                // on to the next caller.
                cmd1.Parameters.Clear();
            }
        }

        /// <summary>
        /// Binds every column of the row except Id. Action and Hotkey are stored as enum names, and
        /// a null ItemId is stored as "".
        /// </summary>
        private void SetParams(MySqlCommand cmd1)
        {
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@t", Text);
            cmd1.Parameters.AddWithValue("@r", Row);
            cmd1.Parameters.AddWithValue("@c", Col);
            cmd1.Parameters.AddWithValue("@cs", ColSpan);
            cmd1.Parameters.AddWithValue("@rs", RowSpan);
            cmd1.Parameters.AddWithValue("@a", Action.ToString());
            cmd1.Parameters.AddWithValue("@hk", Hotkey.ToString());
            cmd1.Parameters.AddWithValue("@iid", ItemId ?? "");
        }

        /// <summary>
        /// Parses the name without regard to case and returns Keys.None when the text does not
        /// parse.
        /// </summary>
        public static System.Windows.Forms.Keys ParseKey(string s) =>
            Enum.TryParse(s, true, out System.Windows.Forms.Keys k) ? k : System.Windows.Forms.Keys.None;
        /// <summary>
        /// A shallow copy. Every property is a value type or a string, so the clone can be changed
        /// without affecting the original.
        /// </summary>
        public object Clone() => this.MemberwiseClone();

        /// <summary>
        /// The column defaults here match the property initializers below and the IFNULL fallbacks
        /// in LoadButtons.
        /// </summary>
        public static readonly string StrQuery = "CREATE TABLE IF NOT EXISTS posbuttons (" +
            "  Id       INT AUTO_INCREMENT PRIMARY KEY," +
            "  `Text`   VARCHAR(300) NOT NULL DEFAULT ''," +
            "  `Row`    INT NOT NULL DEFAULT 0," +
            "  `Col`    INT NOT NULL DEFAULT 0," +
            "  ColSpan  INT NOT NULL DEFAULT 1," +
            "  RowSpan  INT NOT NULL DEFAULT 1," +
            "  Action   VARCHAR(50)  NOT NULL DEFAULT 'NONE'," +
            "  Hotkey   VARCHAR(30)  NOT NULL DEFAULT 'None'," +
            "  ItemId   VARCHAR(30)  NOT NULL DEFAULT ''," +
            "  IsActive TINYINT(1)   NOT NULL DEFAULT 1" +
            ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public string Text { get; set; } = "";
        public int ColSpan { get; set; } = 1;
        public int RowSpan { get; set; } = 1;
        public SelveLor.Global.Enums.ButtonAction Action { get; set; }
            = SelveLor.Global.Enums.ButtonAction.NONE;
        public System.Windows.Forms.Keys Hotkey { get; set; }
            = System.Windows.Forms.Keys.None;
        public string ItemId { get; set; } = "";

        /// <summary>
        /// Builds eight sample buttons, each two columns wide: four placeholders with action NONE
        /// in column 0, rows 0 to 3, and buttons for SAVE_OPEN, OPEN, DELETE and PRINT in column 2.
        /// Their Id is 0, so SaveAll would insert them as new rows.
        /// </summary>
        public static List<POSButtons> MakeTestButtons() => new List<POSButtons>
        {
            new POSButtons { Text="New",    Row=0,Col=0, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.NONE  },
            new POSButtons { Text="New",    Row=1,Col=0, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.NONE  },
            new POSButtons { Text="New",    Row=2,Col=0, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.NONE  },
            new POSButtons { Text="New",    Row=3,Col=0, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.NONE  },
            new POSButtons { Text="حفظ وجديد", Row=0,Col=2, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.SAVE_OPEN },
            new POSButtons { Text="جديد",    Row=1,Col=2, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.OPEN },
            new POSButtons { Text="حذف",    Row=2,Col=2, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.DELETE },
            new POSButtons { Text="طباعة",  Row=3,Col=2, ColSpan=2,RowSpan=1, Action=SelveLor.Global.Enums.ButtonAction.PRINT  },
        };
    }
}
