/*
 * Maps rows of the notestypes table to objects and reads and writes them in MySQL, mostly through
 * the shared command MySQLClass.cmd1. Instance methods insert and update a row, mark it inactive
 * or active again, and load one row by id. Static methods find rows by their string, build
 * filtered or privilege-filtered lists, fill DataTables and produce a delimited text dump and an
 * async list. Every method overwrites CommandText on the command it uses, and several do not clear
 * its parameters, so calls must not overlap on one command. A reader opened by one call must be
 * closed before the next runs.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// One notestypes row; -1 in NotesTypesID marks a placeholder that is not a stored row, as in
    /// the not-found result of retrieve(string) and the first entry added by the flag arguments.
    /// </summary>
    [Serializable()]
    public class NotesTypes
    {
        public Int64 NotesTypesID { get; set; }
        public string NotesTypesString { get; set; }
        public string NotesTypesDesc { get; set; }
        /// <summary>
        /// Set by default to three zeros joined by HelperVars.SEP.
        /// </summary>
        public string NotesColor { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Holds 'Y' or 'N'; delete writes 'N' and activate writes 'Y'.
        /// </summary>
        public Char isActive { get; set; }
        /// <summary>
        /// Notes and prefix
        /// </summary>
        public string Name
        {
            get
            {
                // The option is read on every get. With the option "Y", id 7, string "Red" and
                // Quantity "12", Name is "007 Red (12)"; with an empty Quantity it is "007 Red".
                // With any other option value, or id -1, it is just "Red". "000" pads to at least
                // three digits, so id 1234 gives "1234".
                string shoesNumberingNotes = SystemOptions.GetVal("Shoes-Numbering-Colors");
                return (shoesNumberingNotes == "Y" && NotesTypesID != -1) ? $"{NotesTypesID.ToString("000")} {NotesTypesString}{(!string.IsNullOrWhiteSpace(Quantity) ? $" ({Quantity})" : "")}" : NotesTypesString;
            }
        }
        public string ImageName
        {
            // Does not depend on the numbering option: id 5 gives "005", and 0 or a negative id
            // gives null.
            get { return NotesTypesID > 0 ? $"{NotesTypesID.ToString("000")}" : null; }
        }
        /// <summary>
        /// Only AllNotesTypes sets this, from its Qnt column; Name shows it when it is not blank.
        /// </summary>
        private string Quantity { get; set; }
        /// <summary>
        /// NotesTypesID keeps its default of 0 until insert, a retrieve call or the caller sets it.
        /// </summary>
        public NotesTypes()
        {
            NotesTypesString = "";
            NotesTypesDesc = "";
            UserId = 0;
            NotesColor = $"0{HelperVars.SEP}0{HelperVars.SEP}0";
            isActive = 'Y';
        }
        /// <summary>
        /// The INSERT passes null for the id so the database assigns one, and SELECT
        /// LAST_INSERT_ID() in the same command text makes ExecuteScalar return that id. It is then
        /// stored back on this object. A MySqlException gives false; other exceptions reach the
        /// caller.
        /// </summary>
        public Boolean insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText =
                       "INSERT INTO notestypes (NotesTypesID,NotesTypesString,NotesTypesDesc,NotesColor,UserId,isActive) VALUES " +
                       "(null,@ntString,@ntDesc,@ntColor,@ntUserId,@ntActive);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@ntString", NotesTypesString);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntDesc", NotesTypesDesc);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntColor", NotesColor);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntUserId", UserId);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntActive", isActive.ToString());
                NotesTypesID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Writes every column of the row whose id equals this object's NotesTypesID; the id goes
        /// into the text as a number and the other values as parameters. Returns true even when no
        /// row matched, because the affected count is not read.
        /// </summary>
        public Boolean update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText =
                       "UPDATE notestypes SET NotesTypesString = @ntString,NotesColor = @ntColor,NotesTypesDesc = @ntDesc,"
                       + $"UserId = @ntUserId,isActive = @ntActive WHERE NotesTypesID = {NotesTypesID};";
                MySQLClass.cmd1.Parameters.AddWithValue("@ntString", NotesTypesString);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntColor", NotesColor);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntDesc", NotesTypesDesc);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntUserId", UserId);
                MySQLClass.cmd1.Parameters.AddWithValue("@ntActive", isActive.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Acts on the id argument, not on this object's id, and only sets isActive to 'N', so the
        /// row stays and activate can restore it. Parameters are not cleared first, and any
        /// exception gives false.
        /// </summary>
        public Boolean delete(Int64 id)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                       $"UPDATE notestypes SET isActive = 'N' WHERE NotesTypesID = {id};";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Removes every row, active or not; any error is ignored.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = $"DELETE FROM notestypes;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Fills this object from the row with the given id. ExecuteReader sits outside the try, so
        /// a failing query reaches the caller, while a failed read gives false; the finally closes
        /// the reader in every case.
        /// </summary>
        public Boolean retrieve(Int64 noteID)
        {
            MySQLClass.cmd1.CommandText = ("SELECT * FROM  notestypes WHERE NotesTypesID = " + noteID + " LIMIT 1;");
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (rdr.Read())
                {
                    // Columns are read by position, so the table's column order must be
                    // NotesTypesID, NotesTypesString, NotesTypesDesc, NotesColor, UserId,
                    // isActive.
                    int index = 0;
                    this.NotesTypesID = rdr.GetInt64(index++);
                    this.NotesTypesString = rdr.GetValue<string>(index++);
                    this.NotesTypesDesc = rdr.GetValue<string>(index++);
                    this.NotesColor = rdr.GetValue<string>(index++);
                    this.UserId = rdr.GetInt32(index++);
                    this.isActive = rdr.GetChar(index++);
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                rdr.Close();
            }
        }
        /// <summary>
        /// Returns the description of the first row whose string matches, or "" when none matches
        /// or reading fails.
        /// </summary>
        public static String RetrieveDesc(string StrNoteType)
        {
            MySqlDataReader rdr = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = ("SELECT NotesTypesDesc FROM notestypes WHERE NotesTypesString = @ntString LIMIT 1;");
            MySQLClass.cmd1.Parameters.AddWithValue("@ntString", StrNoteType);
            rdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (rdr.Read())
                {
                    return rdr.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }
            return "";
        }
        /// <summary>
        /// The id arrives as a string and is bound as a parameter; "" means not found.
        /// </summary>
        public static String RetrieveString(string id)
        {
            MySqlDataReader rdr = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = ("SELECT NotesTypesString FROM notestypes WHERE NotesTypesId = @ntId LIMIT 1;");
            MySQLClass.cmd1.Parameters.AddWithValue("@ntId", id);
            rdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (rdr.Read())
                {
                    return rdr.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }
            return "";
        }
        /// <summary>
        /// Returns the id of the first row with the given string, read as a string, or null when
        /// none is found or reading fails. Null here, not "", is what callers test.
        /// </summary>
        public static String RetrieveAny(string StrNoteType)
        {
            MySqlDataReader rdr = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = ("SELECT NotesTypesID FROM notestypes WHERE NotesTypesString = @ntString LIMIT 1;");
            MySQLClass.cmd1.Parameters.AddWithValue("@ntString", StrNoteType);
            rdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (rdr.Read())
                {
                    return rdr.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null) rdr.Close();
            }
            return null;
        }
        /// <summary>
        /// Always returns an object, never null: NotesTypesID stays -1 when no row matches or
        /// reading fails, so callers test the id. Each branch closes the reader before returning
        /// and the finally closes it again.
        /// </summary>
        public static NotesTypes retrieve(String typeString)
        {
            NotesTypes nt = new NotesTypes();
            nt.NotesTypesID = -1;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = ("SELECT * FROM  notestypes WHERE NotesTypesString = @ntString LIMIT 1;");
            MySQLClass.cmd1.Parameters.AddWithValue("@ntString", typeString);
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (rdr.Read())
                {
                    int index = 0;
                    nt.NotesTypesID = rdr.GetInt64(index++);
                    nt.NotesTypesString = rdr.GetValue<string>(index++);
                    nt.NotesTypesDesc = rdr.GetValue<string>(index++);
                    nt.NotesColor = rdr.GetValue<string>(index++);
                    nt.UserId = rdr.GetInt32(index++);
                    nt.isActive = rdr.GetChar(index++);
                    rdr.Close();
                    return nt;
                }
                rdr.Close();
                return nt;
            }
            catch
            {
                rdr.Close();
                return nt;
            }
            finally
            {
                rdr.Close();
            }
        }
        /// <summary>
        /// Reverse of delete: sets isActive to 'Y' for the given id.
        /// </summary>
        public Boolean activate(Int64 id)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                       "UPDATE notestypes SET isActive = 'Y' WHERE NotesTypesID = " + id + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Lists the note types whose string appears anywhere inside the color text of invoicesdet
        /// rows whose theitemid starts with itemid. For example, itemid "AB" matches "AB1" and
        /// "AB-2". DISTINCT keeps one entry per name and id pair.
        /// </summary>
        public static string[] getColors(string itemid)
        {
            Boolean shoesNumberingNotes = ($"{SystemOptions.GetVal("Shoes-Numbering-Colors")}" == "Y");
            List<String> listColors = new List<String>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT notestypes.notestypesstring,NotesTypesID FROM notestypes JOIN invoicesdet ON color LIKE CONCAT('%',notestypesstring,'%') "+
            "WHERE theitemid LIKE CONCAT(@ntItemId,'%');";
            MySQLClass.cmd1.Parameters.AddWithValue("@ntItemId", itemid);
            MySqlDataReader rdr = null;
            try
            {
                rdr = MySQLClass.cmd1.ExecuteReader();
                // The loop ends at the first row whose name column is NULL, not only at the end of
                // the rows.
                while (rdr.Read() && !rdr.IsDBNull(0))
                {
                    // With the numbering option "Y", id 3 and name "Blue" give "003 Blue";
                    // otherwise just "Blue".
                    listColors.Add(shoesNumberingNotes ? $"{rdr.GetInt64(1).ToString("000")} {rdr.GetValue<string>(0)}" : rdr.GetValue<string>(0));
                }
                // Removes the first entry equal to a single space, if there is one.
                listColors.Remove(" ");
                return listColors.ToArray();
            }
            catch
            {
            }
            finally
            {
                if (rdr != null && !rdr.IsClosed) rdr.Close();
            }

            // Reached after an error; returns the entries gathered before it.
            return listColors.ToArray();

        }
        /// <summary>
        /// Returns id, string and active flag for all rows, inactive ones included, under aliased
        /// column headings; the adapter fills a new DataSet and its first table is returned.
        /// </summary>
        public static DataTable GetAllTypes()
        {
            DataSet dataSet = null;
            MySQLClass.cmd1.CommandText =
                " SELECT  NotesTypesID 'رمز النوع', NotesTypesString As 'اسم النوع' , isActive As 'الفعالية'  " +
                "FROM notestypes;";

            MySqlDataAdapter sda = new MySqlDataAdapter(MySQLClass.cmd1);
            dataSet = new DataSet();
            sda.Fill(dataSet);
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Same query and result as GetAllTypes, but called on an instance.
        /// </summary>
        public DataTable GetTypes()
        {
            DataSet dataSet = null;
            MySQLClass.cmd1.CommandText = " SELECT  NotesTypesID 'رمز النوع', NotesTypesString As 'اسم النوع' , isActive As 'الفعالية'  " +
                                            "FROM notestypes;";

            MySqlDataAdapter sda = new MySqlDataAdapter(MySQLClass.cmd1);
            dataSet = new DataSet();
            sda.Fill(dataSet);
            return dataSet.Tables[0];
        }
        /// <summary>
        /// Only active rows. The column is declared first so that Load fills it by name.
        /// </summary>
        public DataTable GetTypesNames()
        {
            MySQLClass.cmd1.CommandText =
                " SELECT NotesTypesString  " +
                "FROM notestypes Where isActive = 'Y';";

            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();

            DataTable dt = new DataTable
            {
                Columns = { { "NotesTypesString", typeof(String) } }
            };

            dt.Load(rdr);

            return dt;

        }
        /// <summary>
        /// Builds the SELECT from its arguments. flag puts a placeholder with id -1 and text str at
        /// the top, and noteIds limits the rows to a comma list of ids. ItemId limits the joined
        /// invoice lines to those whose theitemid starts with it. ShowQuantity adds each type's
        /// summed quantity. cmd1 replaces the shared command.
        /// </summary>
        public static List<NotesTypes> AllNotesTypes(bool flag = false, string str = "عرض الكل", string noteIds = "", string ItemId = "", bool ShowQuantity = false, MySqlCommand cmd1 = null)
        {
            string joinStatement = "";
            string whereClause = "";
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            // Strips one trailing comma, so "3,5," becomes "3,5".
            if (noteIds.EndsWith(",")) noteIds = noteIds.Substring(0, noteIds.Length - 1);
            if (!string.IsNullOrWhiteSpace(noteIds))
            {
                // Only parts that parse as long are kept, so "3, x,5" becomes "3,5". With none
                // valid the list becomes "-1", so IN (-1) matches only a row with id -1.
                List<string> safeIds = new List<string>();
                foreach (string part in noteIds.Split(','))
                {
                    long parsedId;
                    if (long.TryParse(part.Trim(), out parsedId)) safeIds.Add(parsedId.ToString());
                }
                noteIds = safeIds.Count > 0 ? string.Join(",", safeIds) : "-1";
            }
            List<NotesTypes> Notesallowed = new List<NotesTypes>();
            // Both sides of | are evaluated. The LEFT JOIN keeps types that have no matching
            // invoice line; when ItemId is given, its prefix test is part of the ON condition, not
            // a WHERE filter.
            if (!string.IsNullOrWhiteSpace(ItemId) | ShowQuantity)
            {
                joinStatement += $@" LEFT JOIN invoicesdet ON color LIKE CONCAT('%',notestypesstring,'%') {(!string.IsNullOrWhiteSpace(ItemId) ? " AND theitemid LIKE CONCAT(@ntItemId,'%') " : " ")}";
            }
            if (!string.IsNullOrWhiteSpace(noteIds))
            {
                whereClause += $" NotesTypesID IN ({noteIds}) AND ";
            }
            if (!string.IsNullOrWhiteSpace(whereClause))
            {
                // Cuts "AND " from the end, so " NotesTypesID IN (3,5) AND " becomes "
                // NotesTypesID IN (3,5) ".
                whereClause = whereClause.Substring(0, whereClause.Length - 4);
            }
            whereClause = !string.IsNullOrWhiteSpace(whereClause) ? " WHERE " + whereClause : "";
            if (ShowQuantity)
            {
                // GROUP BY follows the WHERE so that SUM(quantity) is taken per type.
                whereClause += " GROUP BY NotesTypesID ";
            }
            cmd1.Parameters.Clear();
            // Qnt is either the rounded sum, 0 when no invoice line matched, or the literal '', so
            // reading "Qnt" below works in both modes. When the join runs without grouping,
            // DISTINCT merges identical joined rows.
            cmd1.CommandText = $"SELECT DISTINCT {"notestypes.*"},{(ShowQuantity ? "IFNULL(ROUND(SUM(quantity),0),0)" : "''")} AS Qnt FROM " +
                                                "notestypes " + joinStatement + whereClause;
            // Bound only when ItemId is not blank, the same test that put @ntItemId into the join.
            if (!string.IsNullOrWhiteSpace(ItemId)) cmd1.Parameters.AddWithValue("@ntItemId", ItemId);
            MySqlDataReader rdr = cmd1.ExecuteReader();
            // The placeholder is added before any row is read, so it stays first in the list.
            if (flag)
            {
                NotesTypes nt = new NotesTypes();
                nt.NotesTypesID = -1;
                nt.NotesTypesString = str;
                Notesallowed.Add(nt);
            }
            while (rdr.Read())
            {
                NotesTypes nt = new NotesTypes();
                nt.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                nt.NotesTypesID = rdr.GetInt64(rdr.GetOrdinal("NotesTypesID"));
                nt.NotesTypesString = (rdr["NotesTypesString"] as string);
                nt.NotesColor = (rdr["NotesColor"] as string);
                nt.UserId = rdr.GetInt32(rdr.GetOrdinal("UserId"));
                nt.NotesTypesDesc = (rdr["NotesTypesDesc"] as string);
                nt.Quantity = rdr.GetValue<string>(rdr.GetOrdinal("Qnt"));
                Notesallowed.Add(nt);
            }
            rdr.Close();
            return Notesallowed;
        }
        /// <summary>
        /// Returns the types that have no notestypesprivilege row for the current user. The out
        /// string starts as "-1," and gets each returned id and a comma, and then its last comma is
        /// cut. Rows 2 and 4 give "-1,2,4", and no rows give "-1", the comma format that
        /// AllNotesTypes takes as noteIds.
        /// </summary>
        public static List<NotesTypes> AllNotesTypesPrivileged(out string Notesallowed, bool flag = false, string str = "عرض الكل")
        {
            Notesallowed = "-1,";
            List<NotesTypes> Notesallowed1 = new List<NotesTypes>();
            MySQLClass.cmd1.CommandText =
                "SELECT nt.* FROM notestypes AS nt WHERE nt.notestypesid NOT IN(SELECT "+
                "ntp.notestypesid FROM notestypesprivilege AS ntp WHERE ntp.userid = '" + UserParameter.CurrentUser.UserId + "');";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (flag)
            {
                NotesTypes nts = new NotesTypes();
                nts.NotesTypesID = -1;
                nts.NotesTypesString = str;
                Notesallowed1.Add(nts);
            }
            while (rdr.Read())
            {
                NotesTypes nt = new NotesTypes();
                nt.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                nt.NotesTypesID = rdr.GetInt64(rdr.GetOrdinal("NotesTypesID"));
                nt.NotesTypesString = (rdr["NotesTypesString"] as string);
                nt.NotesColor = (rdr["NotesColor"] as string);
                nt.UserId = rdr.GetInt32(rdr.GetOrdinal("UserId"));
                nt.NotesTypesDesc = (rdr["NotesTypesDesc"] as string);
                Notesallowed1.Add(nt);
                Notesallowed += nt.NotesTypesID + ",";
            }
            // Because the string starts with "-1,", it is never blank here, so the cut always
            // runs.
            if (!string.IsNullOrWhiteSpace(Notesallowed))
            {
                Notesallowed = Notesallowed.Substring(0, Notesallowed.Length - 1);
            }
            rdr.Close();
            return Notesallowed1;
        }
        /// <summary>
        /// Writes all rows as text: the six columns are joined by HelperVars.SEPD2 and each row
        /// ends with HelperVars.SEPR2. Without a command it uses MySQLClass.cmd3.
        /// </summary>
        public static string AndroidNoteTypes(MySqlCommand cmd1)
        {
            string noteTypes = "";
            string cmdtext =
                 " SELECT NotesTypesID,NotesTypesString,NotesTypesDesc,NotesColor,UserId,isActive  " +
                 "FROM notestypes;";
            MySqlDataReader rdr = null;
            try
            {
                if (cmd1 == null)
                {
                    MySQLClass.cmd3.CommandText = cmdtext;
                    rdr = MySQLClass.cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = cmdtext;
                    rdr = cmd1.ExecuteReader();
                }
                while (rdr.Read())
                {
                    // A row that fails to convert is skipped, and the rows after it are still
                    // read.
                    try
                    {
                        noteTypes = noteTypes +
                                    rdr.GetValue<string>(0) + HelperVars.SEPD2 +
                                    rdr.GetValue<string>(1) + HelperVars.SEPD2 +
                                    rdr.GetValue<string>(2) + HelperVars.SEPD2 +
                                    rdr.GetValue<string>(3) + HelperVars.SEPD2 +
                                    rdr.GetValue<string>(4) + HelperVars.SEPD2 +
                                    rdr.GetValue<string>(5) + HelperVars.SEPR2;
                    }
                    catch
                    {
                    }
                }
                // Removes one trailing character from a non-blank result.
                if (!noteTypes.Trim().Equals(""))
                {
                    noteTypes = noteTypes.Substring(0, noteTypes.Length - 1);
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
            return noteTypes;
        }
        /// <summary>
        /// The reader is opened asynchronously but rows are read with the synchronous Read. Any
        /// error returns null rather than a partial list, so null differs from an empty table.
        /// Quantity is not set on these objects.
        /// </summary>
        public static async Task<List<NotesTypes>> ExportNoteTypes(MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            List<NotesTypes> ListNotesTypes = new List<NotesTypes>();
            string cmdtext =
                 " SELECT *  " +
                 "FROM notestypes;";
            System.Data.Common.DbDataReader Reader = null;
            try
            {
                cmd1.CommandText = cmdtext;
                Reader = await cmd1.ExecuteReaderAsync();
                while (Reader.Read())
                {
                    NotesTypes nt = new NotesTypes();
                    nt.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                    nt.NotesTypesID = Reader.GetInt64(Reader.GetOrdinal("NotesTypesID"));
                    nt.NotesTypesString = (Reader["NotesTypesString"] as string);
                    nt.NotesColor = (Reader["NotesColor"] as string);
                    nt.UserId = Reader.GetInt32(Reader.GetOrdinal("UserId"));
                    nt.NotesTypesDesc = (Reader["NotesTypesDesc"] as string);
                    ListNotesTypes.Add(nt);
                }
                return ListNotesTypes;
            }
            catch
            {
            }
            finally
            {
                if (Reader != null)
                {
                    Reader.Close();
                }
            }
            return null;
        }
    }
}
