/*
 * Maps rows of the files table to Attachments objects and back, and builds DataTables of file
 * listings for all files, for one account or for one account group. Every query runs through the
 * shared command MySQLClass.cmd1. Each method sets its own CommandText, and the parameterized
 * methods clear Parameters before and after use so values do not leak into the next caller. The
 * two row readers read columns by position, so they depend on the files table keeping the column
 * order FileId, FileDesc, FileExt, FileType, AccountId, ItemId, MoneyId, MoneyDetId, FileDate,
 * FileNote. insert stores the server-assigned key in FileId, and update and delete then use it.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Classes {
    class Attachments
    {
        public long FileId { set; get; }
        public String FileDesc { set; get; }
        public String FileExt { set; get; }
        public String FileType { set; get; }
        public String AccountId { set; get; }
        public String ItemId { set; get; }
        public long MoneyId { set; get; }
        public long MoneyDetId { set; get; }
        public DateTime FileDate { set; get; }
        public String FileNote { set; get; }
        /// <summary>
        /// Shared column prefix for AllFiles and GroupFiles, which append the account column and
        /// their own FROM clause. %h is MySQL's 12-hour clock, so a FileDate of 14:05 on a day
        /// shows as that date with 02:05.
        /// </summary>
        private static readonly string selectStr_Files = " SELECT FileId AS Id, FileDesc AS 'وصف الملف', DATE_FORMAT(FileDate,'%Y-%m-%d %h:%i') AS 'تاريخ الإنشاء' ";
        
        /// <summary>
        /// New instances default to an account-level file with empty item and account ids and the
        /// application's current date, so insert can run without every field being set.
        /// </summary>
        public Attachments()
        {
            FileType = "Account";
            ItemId = "";
            AccountId = "";
            FileDate = GlobalVars.NowDate;
        }
        /// <summary>
        /// Loads the row with the given id into this instance and returns true. It returns false
        /// when no row matches or a read throws, and fields may then be partly overwritten. The
        /// reader is closed in finally because cmd1's connection cannot run another command while a
        /// reader is open.
        /// </summary>
        public bool retrieve(long fileID)
        {

            MySQLClass.cmd1.CommandText = "SELECT * FROM  files WHERE FileId = " + fileID.ToString() + " LIMIT 1;";
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();

            try
            {
                if (dr.Read())
                {
                    int x = 0;
                    FileId = dr.GetInt64(x++);
                    FileDesc = dr.GetValue<string>(x++);
                    FileExt = dr.GetValue<string>(x++);
                    FileType = dr.GetValue<string>(x++);
                    AccountId = dr.GetValue<string>(x++);
                    ItemId = dr.GetValue<string>(x++);
                    MoneyId = dr.GetInt64(x++);
                    MoneyDetId = dr.GetInt64(x++);
                    FileDate = dr.GetDateTime(x++);
                    FileNote = dr.GetValue<string>(x++);

                    dr.Close();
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
                dr.Close();
            }
        }
        /// <summary>
        /// FileId is sent as null so the server assigns the key. LAST_INSERT_ID is appended to the
        /// same command text, so ExecuteScalar returns the new key from the second statement. For
        /// example, if the server assigns 57, FileId becomes 57. Null strings are stored as empty
        /// strings. It returns false only on a MySqlException.
        /// </summary>
        public bool insert()
        {
            try
            {
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.CommandText = "INSERT INTO files ( FileId, FileDesc, FileExt, FileType, AccountId, ItemId, MoneyId, MoneyDetId, FileDate, FileNote) VALUES (" +
                    "null,@FileDesc," +
                    "@FileExt," +
                    "@FileType," +
                    "@AccountId," +
                    "@ItemId," +
                    this.MoneyId + "," +
                    this.MoneyDetId + "," +
                    "'" + this.FileDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                    "@FileNote);";
                    MySQLClass.cmd1.Parameters.AddWithValue("@FileDesc", this.FileDesc ?? "");
                    MySQLClass.cmd1.Parameters.AddWithValue("@FileExt", this.FileExt ?? "");
                    MySQLClass.cmd1.Parameters.AddWithValue("@FileType", this.FileType ?? "");
                    MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", this.AccountId ?? "");
                    MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", this.ItemId ?? "");
                    MySQLClass.cmd1.Parameters.AddWithValue("@FileNote", this.FileNote ?? "");

                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                this.FileId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException e)
            {
                return false;
            }
            finally
            {
                // Clearing in finally keeps this call's parameters off cmd1 even when execution
                // fails.
                MySQLClass.cmd1.Parameters.Clear();
            }

        }
        /// <summary>
        /// Rewrites every column of the row whose id equals FileId. It returns true whenever no
        /// MySqlException occurs, including when no row matched, because the affected-row count is
        /// not checked.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "UPDATE files SET " +
                    "FileDesc = @FileDesc," +
                    "FileExt = @FileExt," +
                    "FileType = @FileType," +
                    "AccountId = @AccountId," +
                    "ItemId = @ItemId," +
                    "MoneyId = " + this.MoneyId + "," +
                    "MoneyDetId = " + this.MoneyDetId + "," +
                    "FileDate = '" + this.FileDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                    "FileNote = @FileNote" +
                    " Where fileid = '" + this.FileId.ToString() + "' ;";
                MySQLClass.cmd1.Parameters.AddWithValue("@FileDesc", this.FileDesc ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@FileExt", this.FileExt ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@FileType", this.FileType ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", this.AccountId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ItemId", this.ItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@FileNote", this.FileNote ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException e)
            {
                return false;
            }
            finally
            {
                MySQLClass.cmd1.Parameters.Clear();
            }
        }
        /// <summary>
        /// Removes the row with this instance's FileId. Success means only that the statement ran,
        /// not that a row existed.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM files WHERE FileId = " + this.FileId.ToString() + ";";
                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException e)
            {
                return false;
            }
        }
        /// <summary>
        /// A LEFT JOIN keeps files whose AccountId matches no account, with an empty account
        /// column. Rows come newest first, and database errors propagate to the caller.
        /// </summary>
        public static DataTable AllFiles()
        {
            DataSet DS = null;
            MySQLClass.cmd1.CommandText = selectStr_Files + ", Account.AccountString AS 'حساب الملف' FROM files AS file LEFT JOIN accounts AS account ON file.AccountId = account.accountId ORDER BY FileDate DESC;";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DS = new DataSet();
            adapter.Fill(DS);

            return DS.Tables[0];
        }
        /// <summary>
        /// Column captions come from getLangStr, so headings follow the interface language. Only
        /// files whose accountId equals the argument are listed, and a null argument is matched as
        /// an empty string.
        /// </summary>
        public static DataTable AccountFiles(String AccountId) {

            string x = " SELECT FileId AS Id, FileDesc AS '" + Global.Functions.getLangStr("FileDescription", "") + "', DATE_FORMAT(FileDate,'%Y-%m-%d %h:%i') AS '" + Global.Functions.getLangStr("CreationDate", "") + "' ";
            DataSet DS = null;

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = x + " FROM files WHERE accountId = @AccountId ORDER BY FileDate DESC;";
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DS = new DataSet();
            try
            {
                adapter.Fill(DS);
            }
            finally
            {
                // The parameter is removed even if Fill throws, so later commands on cmd1 start
                // clean.
                MySQLClass.cmd1.Parameters.Clear();
            }

            return DS.Tables[0];
        }
        /// <summary>
        /// An inner join through groupjoins lists files of accounts in the group. A file appears
        /// once per matching join row, and files without a matching account are left out.
        /// </summary>
        public static DataTable GroupFiles(int GroupId)
        {
            DataSet DS = null;
            MySQLClass.cmd1.CommandText = selectStr_Files + " , Account.AccountString AS 'حساب الملف' FROM files AS file, groupjoins AS J, accounts AS account WHERE J.GroupId = " + GroupId.ToString()
                                          + " AND File.AccountId = J.AccountId AND J.AccountId = Account.AccountId ORDER BY FileDate DESC;";

            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DS = new DataSet();
            adapter.Fill(DS);

            return DS.Tables[0];
        }
        /// <summary>
        /// Same column mapping as retrieve, but returns a new instance instead of filling this one.
        /// Null is returned when no row matches.
        /// </summary>
        public static Attachments GetAttachmentByFileId(long fileID)
        {
            Attachments _attachment = null;

            MySQLClass.cmd1.CommandText = "SELECT * FROM  files WHERE FileId = " + fileID.ToString() + " LIMIT 1;";
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();

            try
            {
                if (dr.Read())
                {
                    int x = 0;
                    _attachment= new Attachments();

                    _attachment.FileId = dr.GetInt64(x++);
                    _attachment.FileDesc = dr.GetValue<string>(x++);
                    _attachment.FileExt = dr.GetValue<string>(x++);
                    _attachment.FileType = dr.GetValue<string>(x++);
                    _attachment.AccountId = dr.GetValue<string>(x++);
                    _attachment.ItemId = dr.GetValue<string>(x++);
                    _attachment.MoneyId = dr.GetInt64(x++);
                    _attachment.MoneyDetId = dr.GetInt64(x++);
                    _attachment.FileDate = dr.GetDateTime(x++);
                    _attachment.FileNote = dr.GetValue<string>(x++);

                 }

            }
            catch
            {
             }
            finally
            {
                dr.Close();
            }
            return _attachment;
        }

    }
}
