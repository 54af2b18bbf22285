/*
 * Reads and writes note-type records in the notestypes table. Each record has a name, a
 * description, a colour stored as a separated R,G,B text triple, an owner id and a Y/N active
 * flag. A Notification subclass of Notes lists rows of the notes table for grids. Every method
 * runs its SQL through a shared static command on MySQLClass, mostly cmd1, and a few accept a
 * caller's command instead, so each call overwrites CommandText and the parameterised ones clear
 * leftover parameters first. Most failures are absorbed and come back as false, "", null or a
 * record whose ID is -1, and the system option "Shoes-Numbering-Colors" switches display names to
 * a numbered style.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Threading.Tasks;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// The first six properties line up with the notestypes columns in the order that both retrieve
    /// methods read by position, so adding a column to the table shifts those reads.
    /// </summary>
    [System.Serializable]
    public class NotesTypes
    {
        public long NotesTypesID { get; set; }
        public string NotesTypesString { get; set; }
        public string NotesTypesDesc { get; set; }
        public string NotesColor { get; set; }

        public int UserId { get; set; }
        /// <summary>
        /// Holds 'Y' or 'N'; delete and activate flip this column instead of removing the row.
        /// </summary>
        public char isActive { get; set; }

        /// <summary>
        /// With the option on and a real ID, ID 7, text "Red" and Quantity "12" give "007 Red
        /// (12)", and an empty Quantity gives "007 Red". Placeholder entries with ID -1 always show
        /// their bare text.
        /// </summary>
        public string Name => SystemOptions.GetVal("Shoes-Numbering-Colors") == "Y" &&
                              NotesTypesID != -1
            ? NotesTypesID.ToString("000") + " " + NotesTypesString + (!string.IsNullOrWhiteSpace(Quantity) ? " (" + Quantity + ")" : "")
            : NotesTypesString;

        /// <summary>
        /// Gives the same zero-padded form as Name, so ID 7 maps to "007", and gives null for
        /// placeholder or unsaved records whose ID is zero or below.
        /// </summary>
        public string ImageName => NotesTypesID <= 0 ? null : NotesTypesID.ToString("000");
        /// <summary>
        /// Filled only by AllNotesTypes from its Qnt column; elsewhere it stays null, so Name adds
        /// no parentheses.
        /// </summary>
        private string Quantity { get; set; }


        /// <summary>
        /// Parses the stored triple into an opaque Color, since FromArgb with three arguments sets
        /// alpha to 255. A value with fewer than three parts or non-numeric parts throws here.
        /// </summary>
        public System.Drawing.Color NoteColor
        {
            get
            {
                var col = NotesColor.Split(GlobalVars.SEP);
                return System.Drawing.Color.FromArgb(int.Parse(col[0]), int.Parse(col[1]), int.Parse(col[2]));
            }
            // The alpha channel is not stored, and the explicit ToString makes the whole chain a
            // string concatenation from its first step whatever type the separator has.
            set => NotesColor = value.R + GlobalVars.SEP.ToString() + value.G + GlobalVars.SEP + value.B;
        }

        /// <summary>
        /// The defaults give black as the colour, an active flag and empty text, so NoteColor can
        /// be read before anything is loaded.
        /// </summary>
        public NotesTypes()
        {
            NotesTypesString = "";
            NotesTypesDesc = "";
            UserId = 0;
            NotesColor = "0" + GlobalVars.SEP + "0" + GlobalVars.SEP + "0";
            isActive = 'Y';
        }

        /// <summary>
        /// Adds the record as a new row and writes the generated key back into NotesTypesID. It
        /// returns false only on a MySqlException, and other exception types propagate to the
        /// caller.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesString", NotesTypesString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesDesc", NotesTypesDesc ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@notesColor", NotesColor ?? "");
                // Passing null for the key lets the table assign it; the text fields go in as
                // parameters, while UserId and isActive are placed into the text directly.
                MySQLClass.cmd1.CommandText =
                    "INSERT INTO notestypes (NotesTypesID,NotesTypesString,NotesTypesDesc,NotesColor,UserId,isActive) VALUES (null,@notesTypesString" +
                    ",@notesTypesDesc,@notesColor,'" + UserId + "','" + isActive + "');";
                // Both statements run in one ExecuteScalar call on the same connection, so the
                // scalar returned is the id just generated by this insert.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                NotesTypesID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites every column of the row whose key equals NotesTypesID. It reports true even
        /// when no row matched, because the affected-row count is not checked.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesString", NotesTypesString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesDesc", NotesTypesDesc ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@notesColor", NotesColor ?? "");
                MySQLClass.cmd1.CommandText = "UPDATE notestypes SET NotesTypesString = @notesTypesString,NotesColor = @notesColor" +
                                              ",NotesTypesDesc = @notesTypesDesc" +
                                              ",UserId = '" + UserId + "',isActive = '" + isActive + "' WHERE NotesTypesID = " +
                                              NotesTypesID + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Acts on the id argument, not on this instance, and only marks the row inactive, so the
        /// record can be brought back with activate.
        /// </summary>
        public bool delete(long id)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE notestypes SET isActive = 'N' WHERE NotesTypesID = " +
                                              id + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike delete, this physically removes every row, and any error is swallowed silently.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM notestypes;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Loads the row with the given key into this instance and returns false when there is no
        /// such row or a read fails. In the failure case fields set before the failing column keep
        /// their new values. An error from running the query itself is raised before the try and
        /// reaches the caller.
        /// </summary>
        public bool retrieve(long noteID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM  notestypes WHERE NotesTypesID = " + noteID + " LIMIT 1;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    int i = 0;
                    // Values are taken by ordinal from SELECT *, so they depend on the table's
                    // physical column order.
                    NotesTypesID = Reader.GetInt64(i++);
                    NotesTypesString = Reader.GetValue<string>(i++);
                    NotesTypesDesc = Reader.GetValue<string>(i++);
                    NotesColor = Reader.GetValue<string>(i++);
                    UserId = Reader.GetInt32(i++);
                    isActive = Reader.GetChar(i++);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                Reader.Close();
            }
        }

        /// <summary>
        /// Looks up a description by exact type name and returns "" both for a missing name and for
        /// a read error.
        /// </summary>
        public static string RetrieveDesc(string StrNoteType)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesString", StrNoteType ?? "");
            MySQLClass.cmd1.CommandText = "SELECT NotesTypesDesc FROM notestypes WHERE NotesTypesString = @notesTypesString LIMIT 1;";
            Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                    return Reader.GetValue<string>(0);
            }
            catch
            {
                // ignored
            }
            finally
            {
                Reader?.Close();
            }

            return "";
        }

        /// <summary>
        /// The id is bound as a string parameter. A lookup with no match gives "", the same as a
        /// type with an empty name.
        /// </summary>
        public static string RetrieveString(string id)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesId", id ?? "");
            MySQLClass.cmd1.CommandText = "SELECT NotesTypesString FROM notestypes WHERE NotesTypesId = @notesTypesId LIMIT 1;";
            Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                    return Reader.GetValue<string>(0);
            }
            catch
            {
                // ignored
            }
            finally
            {
                Reader?.Close();
            }

            return "";
        }

        /// <summary>
        /// Gives the key of the named type as text. Unlike the two lookups above it returns null on
        /// no match, so callers can tell "not found" apart from a value.
        /// </summary>
        public static string RetrieveAny(string StrNoteType)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesString", StrNoteType ?? "");
            MySQLClass.cmd1.CommandText = "SELECT NotesTypesID FROM notestypes WHERE NotesTypesString = @notesTypesString LIMIT 1;";
            Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                    return Reader.GetValue<string>(0);
            }
            catch
            {
                // ignored
            }
            finally
            {
                Reader?.Close();
            }

            return null;
        }


        /// <summary>
        /// Never returns null: when the name is missing or reading fails, the returned object keeps
        /// ID -1 and the constructor defaults, so callers test the ID rather than the reference.
        /// </summary>
        public static NotesTypes retrieve(string typeString)
        {
            NotesTypes ToR = new NotesTypes();
            ToR.NotesTypesID = -1;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@notesTypesString", typeString ?? "");
            MySQLClass.cmd1.CommandText = "SELECT * FROM  notestypes WHERE NotesTypesString = @notesTypesString LIMIT 1;";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    int i = 0;
                    ToR.NotesTypesID = Reader.GetInt64(i++);
                    ToR.NotesTypesString = Reader.GetValue<string>(i++);
                    ToR.NotesTypesDesc = Reader.GetValue<string>(i++);
                    ToR.NotesColor = Reader.GetValue<string>(i++);
                    ToR.UserId = Reader.GetInt32(i++);
                    ToR.isActive = Reader.GetChar(i++);
                    Reader.Close();
                    return ToR;
                }
                else
                {
                    Reader.Close();
                    return ToR;
                }
            }
            catch
            {
                Reader.Close();
                return ToR;
            }
            finally
            {
                Reader.Close();
            }
        }


        /// <summary>
        /// Reverses delete by setting the flag back to 'Y' for the given id; like delete, it
        /// ignores this instance's fields.
        /// </summary>
        public bool activate(long id)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE notestypes SET isActive = 'Y' WHERE NotesTypesID = " +
                                              id + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the distinct type names used as the Color of invoice detail rows whose item id
        /// starts with itemid. With the option on, an entry reads like "003 Blue". On any error the
        /// names collected so far are returned.
        /// </summary>
        public static string[] getColors(string itemid)
        {
            bool numberingStyle = SystemOptions.GetVal("Shoes-Numbering-Colors") == "Y";
            var ToR = new List<string>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemId", itemid ?? "");
            // TRIM on both sides lets names match despite stray spaces, and an empty itemid makes
            // the LIKE pattern match every item.
            MySQLClass.cmd1.CommandText = @"SELECT DISTINCT notestypes.notestypesstring,NotesTypesID FROM notestypes
                                            JOIN invoicesdet ON TRIM(Color) = TRIM(notestypesstring) 
                                            WHERE theitemid LIKE CONCAT(@itemId, '%');";
            MySqlDataReader reader = null;
            try
            {
                reader = MySQLClass.cmd1.ExecuteReader();
                // The loop stops at the first row with a NULL name, and any rows after it are not
                // read.
                while (reader.Read() && !reader.IsDBNull(0))
                    ToR.Add(numberingStyle
                        ? reader.GetInt64(1).ToString("000") + " " + reader.GetValue<string>(0)
                        : reader.GetValue<string>(0));

                // Removes at most one entry equal to a single space; List.Remove drops only the
                // first match.
                ToR.Remove(" ");
            }
            catch
            {
                // ignored
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
            }

            return ToR.ToArray();
        }


        /// <summary>
        /// Returns every type, inactive ones included, as a three-column DataTable whose aliased
        /// headers are the display captions.
        /// </summary>
        public static DataTable GetAllTypes()
        {
            DataSet DS = null;
            MySQLClass.cmd1.CommandText =
                " SELECT  NotesTypesID 'رمز النوع', NotesTypesString As 'اسم النوع' , isActive As 'الفعالية'  FROM notestypes;";
            MySqlDataAdapter DA = new MySqlDataAdapter(MySQLClass.cmd1);

            DS = new DataSet();
            DA.Fill(DS);

            return DS.Tables[0];
        }

        /// <summary>
        /// Runs the same query as GetAllTypes but needs an instance to call.
        /// </summary>
        public DataTable GetTypes()
        {
            DataSet DS = null;
            MySQLClass.cmd1.CommandText =
                " SELECT  NotesTypesID 'رمز النوع', NotesTypesString As 'اسم النوع' , isActive As 'الفعالية'  FROM notestypes;";
            MySqlDataAdapter DA = new MySqlDataAdapter(MySQLClass.cmd1);

            DS = new DataSet();
            DA.Fill(DS);

            return DS.Tables[0];
        }

        /// <summary>
        /// Returns only the names of active types in a single-column table, filled directly from
        /// the reader.
        /// </summary>
        public DataTable GetTypesNames()
        {
            MySQLClass.cmd1.CommandText = " SELECT NotesTypesString  FROM notestypes Where isActive = 'Y';";
            MySqlDataReader Rreader = MySQLClass.cmd1.ExecuteReader();
            DataTable data = new DataTable();
            data.Columns.Add("NotesTypesString", typeof(string));
            data.Load(Rreader);
            return data;
        }


        /// <summary>
        /// Builds one query from optional filters and maps each row to a NotesTypes by column name.
        /// flag puts a placeholder entry first, noteIds limits the result to given keys, ItemId and
        /// ShowQuantity bring in invoice rows, and cmd1 lets the caller run it on another command.
        /// </summary>
        public static List<NotesTypes> AllNotesTypes(bool flag = false, string str = "عرض الكل", string noteIds = "", string ItemId ="",bool ShowQuantity = false, MySqlCommand cmd1 = null)
        {
            string join = "";
            string whereStr = "";
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            // Only entries that parse as whole numbers are kept and placed into the IN list: "3,
            // x,5," becomes "3,5", and input with no valid ids adds no WHERE clause.
            if (noteIds.EndsWith(",")) 
                noteIds = noteIds.Substring(0, noteIds.Length - 1);
            var validIds = new List<string>();
            foreach (var id in noteIds.Split(','))
                if (long.TryParse(id.Trim(), out _))
                    validIds.Add(id.Trim());
            noteIds = string.Join(",", validIds);
            List<NotesTypes> ToR = new List<NotesTypes>();
            cmd1.Parameters.Clear();
            if (!string.IsNullOrWhiteSpace(ItemId))
                cmd1.Parameters.AddWithValue("@itemId", ItemId);
            // The item filter sits in the ON clause, so the LEFT JOIN keeps every type and only
            // limits which invoice rows count. Without grouping, DISTINCT folds the duplicate rows
            // that the join produces.
            if (!string.IsNullOrWhiteSpace(ItemId) | ShowQuantity)
                join += " LEFT JOIN invoicesdet ON TRIM(Color) = TRIM(notestypesstring) " + 
                        (!string.IsNullOrWhiteSpace(ItemId) ? (" AND theitemid LIKE CONCAT(@itemId, '%') ") : " ") ;
            if (!string.IsNullOrWhiteSpace(noteIds))
                whereStr += " NotesTypesID IN (" + noteIds + ") AND ";
                
            // Cuts the trailing "AND " left by the loop-style builder, e.g. " NotesTypesID IN
            // (3,5) AND " becomes " NotesTypesID IN (3,5) ".
            if (!string.IsNullOrWhiteSpace(whereStr))
                whereStr = whereStr.Substring(0, whereStr.Length - 4);
            whereStr = !string.IsNullOrWhiteSpace(whereStr) ? " WHERE " + whereStr : "";
            // Grouping per type is what turns the joined rows into one summed quantity per type;
            // it follows the WHERE so the clause order stays valid.
            if (ShowQuantity)
                whereStr += " GROUP BY NotesTypesID ";
            // IFNULL makes types with no matching invoice rows show 0; without ShowQuantity the
            // column is an empty literal, so Name shows no quantity.
            cmd1.CommandText = @"SELECT DISTINCT notestypes.*," + (ShowQuantity ? "IFNULL(ROUND(SUM(quantity),0),0)" : "''") + @" AS Qnt FROM notestypes " + join + whereStr;
            MySqlDataReader myReader = cmd1.ExecuteReader();
            // The placeholder uses ID -1 so Name shows its text as given and ImageName returns
            // null.
            if (flag)
            {
                NotesTypes type = new NotesTypes();
                type.NotesTypesID = -1;
                type.NotesTypesString = str;
                ToR.Add(type);
            }

            while (myReader.Read())
            {
                NotesTypes type = new NotesTypes();
                type.isActive = myReader.GetChar(myReader.GetOrdinal("isActive"));
                type.NotesTypesID = myReader.GetInt64(myReader.GetOrdinal("NotesTypesID"));
                type.NotesTypesString = myReader["NotesTypesString"] as string;
                type.NotesColor = myReader["NotesColor"] as string;
                type.UserId = myReader.GetInt32(myReader.GetOrdinal("UserId"));
                type.NotesTypesDesc = myReader["NotesTypesDesc"] as string;
                type.Quantity = myReader.GetValue<string>(myReader.GetOrdinal("Qnt"));
                ToR.Add(type);
            }

            myReader.Close();
            return ToR;
        }

        //قائمة بالأنواع المسموح للمستخدم برؤيتهم 
        public static List<NotesTypes> AllNotesTypesPrivileged(out string Notesallowed, bool flag = false, string str = "عرض الكل")
        {
            // Gets the types the current user may see, i.e. those not listed for that user in
            // notestypesprivilege, and also returns their keys as a comma list through
            // Notesallowed.
            Notesallowed = "-1,";
            List<NotesTypes> ToR = new List<NotesTypes>();
            // The privilege table lists the types to exclude: a type with no row for this user is
            // included.
            MySQLClass.cmd1.CommandText = @"SELECT nt.* FROM notestypes AS nt WHERE nt.notestypesid NOT IN(SELECT ntp.notestypesid FROM notestypesprivilege AS ntp WHERE ntp.userid = '" + UserParameter.CurrentUser.UserId + @"');";
            MySqlDataReader myReader = MySQLClass.cmd1.ExecuteReader();
            if (flag)
            {
                NotesTypes type = new NotesTypes();
                type.NotesTypesID = -1;
                type.NotesTypesString = str;
                ToR.Add(type);
            }

            while (myReader.Read())
            {
                NotesTypes type = new NotesTypes();
                type.isActive = myReader.GetChar(myReader.GetOrdinal("isActive"));
                type.NotesTypesID = myReader.GetInt64(myReader.GetOrdinal("NotesTypesID"));
                type.NotesTypesString = myReader["NotesTypesString"] as string;
                type.NotesColor = myReader["NotesColor"] as string;
                type.UserId = myReader.GetInt32(myReader.GetOrdinal("UserId"));
                type.NotesTypesDesc = myReader["NotesTypesDesc"] as string;
                ToR.Add(type);
                Notesallowed += type.NotesTypesID + ",";
            }
            // The list starts as "-1," so it is never empty: keys 2 and 5 give "-1,2,5", and no
            // visible types give "-1".
            if(!string.IsNullOrWhiteSpace(Notesallowed))
                Notesallowed = Notesallowed.Substring(0, Notesallowed.Length - 1);

            myReader.Close();
            return ToR;
        }

        /// <summary>
        /// Serialises all types into one string: SEPD2 between the six fields and SEPR2 after each
        /// record. It uses the passed command or, when none is given, cmd3, and returns whatever
        /// was built if an error occurs.
        /// </summary>
        public static string AndroidNoteTypes(MySqlCommand cmd1)
        {
            string ToR = "";
            string Q = " SELECT NotesTypesID,NotesTypesString,NotesTypesDesc,NotesColor,UserId,isActive  FROM notestypes;";
            MySqlDataReader Reader = null;
            try
            {
                if (cmd1 == null)
                {
                    MySQLClass.cmd3.CommandText = Q;
                    Reader = MySQLClass.cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = Q;
                    Reader = cmd1.ExecuteReader();
                }

                while (Reader.Read())
                {
                    try
                    {
                        // The whole line is built before the += assigns it, so a row that fails to
                        // read adds nothing instead of a partial record.
                        ToR += Reader.GetValue<string>(0) + GlobalVars.SEPD2 + Reader.GetValue<string>(1) + GlobalVars.SEPD2 + Reader.GetValue<string>(2) + GlobalVars.SEPD2 +
                               Reader.GetValue<string>(3) + GlobalVars.SEPD2 + Reader.GetValue<string>(4) + GlobalVars.SEPD2 + Reader.GetValue<string>(5) +
                               GlobalVars.SEPR2;
                    }
                    catch
                    {
                        // ignored
                    }
                }

                // Removes only the final character, which strips the trailing record separator
                // when it is a single character.
                if (!ToR.Trim().Equals(""))
                    ToR = ToR.Substring(0, ToR.Length - 1);
            }
            catch
            {
                // ignored
            }
            finally
            {
                Reader?.Close();
            }

            return ToR;
        }

        /// <summary>
        /// Loads every type, active or not, without Quantity. The query starts asynchronously but
        /// rows are read synchronously.
        /// </summary>
        public static async Task<List<NotesTypes>> ExportNoteTypes(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<NotesTypes> ListNotesTypes = new List<NotesTypes>();
            var query = @" SELECT *  FROM notestypes;";
            DbDataReader Reader = null;
            try
            {
                cmd1.CommandText = query;
                Reader = await cmd1.ExecuteReaderAsync();
                while (Reader.Read())
                {
                    NotesTypes res = new NotesTypes();
                    res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                    res.NotesTypesID = Reader.GetInt64(Reader.GetOrdinal("NotesTypesID"));
                    res.NotesTypesString = Reader["NotesTypesString"] as string;
                    res.NotesColor = Reader["NotesColor"] as string;
                    res.UserId = Reader.GetInt32(Reader.GetOrdinal("UserId"));
                    res.NotesTypesDesc = Reader["NotesTypesDesc"] as string;
                    ListNotesTypes.Add(res);
                }

                return ListNotesTypes;
            }
            catch
            {
                // ignored
            }
            finally
            {
                Reader?.Close();
            }

            // Reached only after an exception, so null means failure while an empty list means a
            // table with no rows.
            return null;
        }
    }


    /// <summary>
    /// A Notes record built with category 'N' that adds a soft delete and three grid queries over
    /// the notes table.
    /// </summary>
    public class Notification : Notes
    {
        #region Queries

        /// <summary>
        /// Shared leading columns for the grid queries, with the date formatted as YYYY-MM-DD. It
        /// ends before FROM so callers can append an account column and their own FROM and WHERE
        /// text.
        /// </summary>
        private static readonly string selectStr_Notes =
            " SELECT NoteId AS Id, NoteTitle AS 'عنوان التذكير', DATE_FORMAT(NoteDate2,'%Y-%m-%d') AS 'تاريخ التذكير', NoteType AS 'نوع التذكير' ";

        #endregion

        /// <summary>
        /// New notifications take the current date as NoteDate2 and a fixed 2000-01-01 as
        /// NoteDate3.
        /// </summary>
        public Notification() : base('N')
        {
            NoteDate2 = GlobalVars.NowDate;
            NoteDate3 = new DateTime(2000, 1, 1);
        }

        /// <summary>
        /// Marks this instance's row with NoteF = 'N' rather than deleting it, and returns false on
        /// any error.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE notes SET NoteF = 'N' where NoteId = " + NoteId;
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Results are sorted by NoteDate2 and then NoteDate1, with the account name as the last
        /// column.
        /// </summary>
        public static DataTable AllNotes()
        {
            DataSet DS = null;
            // The NoteF and NoteCategory conditions sit in the WHERE clause, so only matching
            // note rows are returned, and the LEFT JOIN only decides whether the
            // account name is filled in.
            MySQLClass.cmd1.CommandText =
                selectStr_Notes +
 ", Account.AccountString AS 'حساب التذكير' FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId WHERE NoteF = 'A' AND NoteCategory = 'N' ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter DA = new MySqlDataAdapter(MySQLClass.cmd1);

            DS = new DataSet();
            DA.Fill(DS);

            return DS.Tables[0];
        }

        /// <summary>
        /// Filters on NoteF 'Y' and category 'M', unlike the other two grids, which use 'A' and
        /// 'N', and it adds no account column.
        /// </summary>
        public static DataTable AccountNotes(string AccountId)
        {
            DataSet DS = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@accountId", AccountId ?? "");
            MySQLClass.cmd1.CommandText =
                selectStr_Notes +
                " FROM notes WHERE NoteF = 'Y' AND NoteCategory = 'M' AND NoteAccountId = @accountId ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter DA = new MySqlDataAdapter(MySQLClass.cmd1);

            DS = new DataSet();
            DA.Fill(DS);

            return DS.Tables[0];
        }

        /// <summary>
        /// The comma joins act as inner joins, so a note appears only when its account belongs to
        /// the group; notes with no account are left out here, unlike in AllNotes.
        /// </summary>
        public static DataTable GroupNotes(int GroupId)
        {
            DataSet DS = null;
            MySQLClass.cmd1.CommandText = selectStr_Notes + " , Account.AccountString AS 'حساب التذكير' FROM notes, groupjoins AS J, accounts AS Account " +
                                          "WHERE NoteF = 'A' AND NoteCategory = 'N' AND J.GroupId = " + GroupId + " AND NoteAccountId = J.AccountId AND J.AccountId = Account.AccountId ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter DA = new MySqlDataAdapter(MySQLClass.cmd1);

            DS = new DataSet();
            DA.Fill(DS);

            return DS.Tables[0];
        }
    }



}
