/*
 * Reads and writes rows of the word table, each pairing a word index with its text for one
 * language, through the shared command MySQLClass.cmd1. Instance methods load, insert, update or
 * delete one row by WordId. Static methods delete in bulk, return tables, fill
 * GlobalVars.LanguageTable for one language, and copy a language between the table and a .WRD text
 * file. In that file the first line is the language id and each following line holds wordid,
 * wordindex, wordstring and languageid joined by GlobalVars.SEP. Import deletes that language's
 * rows before inserting the file's rows.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Word
    {
        public string WordId { get; set; }
        public string WordIndex { get; set; }
        public string WordString { get; set; }
        public int LanguageID { get; set; }

		/// <summary>
		/// formid is part of the column list but every insert writes it as an empty string.
		/// </summary>
		private string columns = "`wordid`,`wordindex`,`wordstring`,`languageid`,formid";

        public Word(string wordid)
        {
            WordId = wordid;
            WordIndex = "";
            WordString = "";
            LanguageID = 0;
        }
        public Word()
        {
            WordId = "";
            WordIndex = "";
            WordString = "";
            LanguageID = 0;
        }
        public Word(string wordid, string wordindex, string wordstring, string languageid)
        {
            WordId = wordid;
            WordIndex = wordindex;
            WordString = wordstring;
            // int.Parse throws FormatException on a non-numeric language id.
            LanguageID = int.Parse(languageid);
        }

        private static string Escape(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Select * is read by position, so the table's columns must run wordid, wordindex,
        /// wordstring, languageid. If no row matches, the properties keep their values; if reading
        /// throws, all are reset. The parameter hides the property, hence this.WordId.
        /// </summary>
        public void retreiveWord(string WordId)
        {
			MySQLClass.cmd1.CommandText = "Select * from word where wordid = '" + Escape(WordId) + "' LIMIT 1;";
			using (MySqlDataReader read = MySQLClass.cmd1.ExecuteReader())
			{
				try
				{
					if (read.Read())
					{
						this.WordId = read.GetValue<string>(0);
						WordIndex = read.GetValue<string>(1);
						WordString = read.GetValue<string>(2);
						LanguageID = read.GetInt32(3);
					}
				}
				catch
				{
					WordIndex = WordString = "";
					this.WordId = "";
					LanguageID = 0;
				}
			}
        }

        /// <summary>
        /// With insert true the statement runs and "" is returned; with false the SQL text is
        /// returned unrun so a caller can batch it. Errors while running are swallowed.
        /// </summary>
        public static string InsertInto(string ID, string IDX, string STR, string LngID, bool insert = true)
        {
            string columns = "`wordid`,`wordindex`,`wordstring`,`languageid`,formid";
            MySQLClass.cmd1.CommandText =
                "Insert Into word (" +
                columns +
                ") VALUES ('" + Escape(ID) + "','" + Escape(IDX) + "','" + Escape(STR) + "','" + Escape(LngID) + "','') ; ";
            try
            {
                if (insert) MySQLClass.cmd1.ExecuteNonQuery();
                else return MySQLClass.cmd1.CommandText;
            }
            catch { }
            return "";
        }

        /// <summary>
        /// With replace true the statement is REPLACE, which overwrites a row holding the same
        /// primary or unique key instead of failing.
        /// </summary>
        public bool Insert(bool replace = false)
        {
            MySQLClass.cmd1.CommandText =
                (replace ? " replace" : " Insert ") + " into word (" +
                columns +
                ") Values ('" + Escape(WordId) + "','" + Escape(WordIndex) + "','" + Escape(WordString) + "','" + LanguageID.ToString() +
                "','');";
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Rewrites index, text and language of the row with WordId. Errors are ignored, and
        /// nothing tells the caller whether a row changed.
        /// </summary>
        public void Update()
        {
            MySQLClass.cmd1.CommandText =
                 "Update word set " +
                 "   `wordindex` = '" + Escape(WordIndex) + "', `wordstring` = '" + Escape(WordString) +
                 "', `languageid` = '" + LanguageID.ToString() +
                 "'  where `wordid` = '" + Escape(WordId) + "';";
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        public bool Delete()
        {
            // A blank id returns false before any SQL is built.
            if (string.IsNullOrWhiteSpace(WordId)) return false;

            MySQLClass.cmd1.CommandText = " Delete From word where wordid = '" + Escape(WordId) + "' ";
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }
        public static bool DeleteByIDs(string ids)
        {
            // ids goes in as given without Escape, so it must already be a comma-separated list of
            // quoted values such as "'a','b'".
            MySQLClass.cmd1.CommandText = "Delete from `word` where wordid in (" + ids + ") ;";
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }
        public static bool DeleteAll(string langid = "")
        {
            // A blank langid becomes WHERE true and deletes every row.
            MySQLClass.cmd1.CommandText = "Delete from `word` where " + (!string.IsNullOrWhiteSpace(langid) ? "languageid = '" + Escape(langid) + "'" : " true ") + ";";
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        public static DataTable GetAll(int langid = 0)
        {
            DataTable dt = null;
            // langid 0 returns all languages sorted by WordID; any failure returns null.
            MySQLClass.cmd1.CommandText = "Select * from word " + (langid != 0 ? " WHERE languageid = '" + langid.ToString() + "'" : "") + " ORDER BY WordID;";
            try
            {
                dt = new DataTable();
                MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
                adapter.Fill(dt);
            }
            catch { dt = null; }
            return dt;
        }
		
        public static void Fill_LanguageTable(int LangID)
        {
            MySQLClass.cmd1.CommandText = "Select WordIndex,WordString from word where languageid = '" + LangID.ToString() + "' ;";
            // The table is cleared before the query, so on a failed read it stays empty or partly
            // filled.
            GlobalVars.LanguageTable.Clear();
            using (MySqlDataReader read = MySQLClass.cmd1.ExecuteReader())
            {
                while (read.Read())
                {
                    try
					{
						// A row whose Add throws is skipped and the loop goes on with the next
						// row.
						GlobalVars.LanguageTable.Add((read["WordIndex"] as string), (read["WordString"] as string));
					}
					catch { }
                }
            }
        }
        public static bool ExportWordsToFile(int langid)
        {
            string exportfilepath = "";
            SaveFileDialog sfd = new SaveFileDialog();
            // langid 1 picks the first title and file name, any other value the second; a
            // cancelled dialog returns false before any query.
            sfd.Title = "حفظ ملف اللغة " + (langid == 1 ? "العربية" : "الانجليزية");
            sfd.Filter = "WRD files|*.WRD";
            sfd.FileName = langid == 1 ? "arabic" : "english";
            sfd.InitialDirectory = "UserFiles/";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                if (sfd.FileName != null && !string.IsNullOrEmpty(sfd.FileName))
                {
                    exportfilepath = sfd.FileName;
                }
                else return false;
            }
            else return false;


            if (string.IsNullOrWhiteSpace(exportfilepath)) return false;
            MySQLClass.cmd1.CommandText = "Select * from word " + (langid != 0 ? "where languageid = '" + langid.ToString() + "'" : "") + " ;";

            bool done = false;
            using (MySqlDataReader read = MySQLClass.cmd1.ExecuteReader())
            {
                try
                {
                    #region export
                    string codes = langid.ToString() + "\n";
                    while (read.Read())
                    {
                        // Only the first four columns are written, each followed by SEP, so lines
                        // end with a separator and formid is left out.
                        for (int i = 0; i < 4; i++)
                        {
                            codes += read.GetValue<string>(i);
                            codes += GlobalVars.SEP;
                        }
                        codes += "\n";
                    }
                    // The whole text is built in memory and written once, replacing any existing
                    // file.
                    File.WriteAllText(exportfilepath, codes);
                    done = true;
                    #endregion
                }
                catch
                {
                    done = false;
                }
            }
            return done;
        }
        public static bool ImportWordsFromFile(string file = "")
        {
            string exportpath = "";
            // With no path the user picks a file and cancelling returns false; a given path skips
            // the dialog.
            if (string.IsNullOrWhiteSpace(file))
            {
                OpenFileDialog ofd1 = new OpenFileDialog();
                ofd1.Title = "تحديد ملف اللغة";
                ofd1.Filter = "WRD files|*.WRD";
                ofd1.InitialDirectory = "SystemFiles/C-Files/";
                if (ofd1.ShowDialog() == DialogResult.OK)
                {
                    if (ofd1.FileName != null && !string.IsNullOrEmpty(ofd1.FileName))
                    {
                        exportpath = ofd1.FileName;
                    }
                    else return false;
                }
                else return false;
                if (string.IsNullOrWhiteSpace(exportpath)) return false;
            }
            else { exportpath = file; }
            try
            {
                string[] words = File.ReadAllLines(exportpath);
                if (words.Length < 0) return false;
                bool first = true;
                string statements = "";
                foreach (string line in words)
                {
                    if (first)
                    {
                        // The first line is the language id. Its rows are deleted before any
                        // insert, and that is not undone if later lines fail.
                        DeleteAll(line);
                        first = false;
                    }
                    else
                    {
                        try
                        {
                            string[] word = line.Split(GlobalVars.SEP);
                            // Lines with fewer than four fields, such as blank ones, are skipped;
                            // extra fields, like the empty one after the trailing SEP, are
                            // ignored.
                            if (word.Length < 4)
                            {
                                continue;
                            }
                            else
                            {
                                // With true InsertInto runs each row at once and returns "", and
                                // an error on one line leaves the others in place.
                                statements += InsertInto(word[0], word[1], word[2], word[3], true);
                            }
                        }
                        catch { }
                    }
                }
                // Any SQL text gathered in statements runs as one batch.
                if (!string.IsNullOrWhiteSpace(statements))
                {
                    MySQLClass.cmd1.CommandText = statements;
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                return true;
            }
            catch { return false; }
        }
    }
}
