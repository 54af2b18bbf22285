/*
 * Stores and reads rows of the cashdelivery table through the shared command MySQLClass.cmd1, and
 * exports them as a display table or as JSON text. The instance methods work on one record: insert
 * fills ID from the database, and update and delete then use that ID to find the row. The static
 * methods build lists, a numbered DataTable, and JSON fragments in which each row's note is
 * replaced by a marked program id. Every method reuses the one command object, so each sets its
 * own CommandText, and most clear and rebind parameters first.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class CashDelivery
    {
        /// <summary>
        /// Primary key of the row; it stays 0 until insert or a read sets it.
        /// </summary>
        public long ID { get; set; }
        public long userid { get; set; }
        public string itemaccid { get; set; }
        public string itemunit { get; set; }
        /// <summary>
        /// Quantities are kept as text; JsonNumber turns them into numbers only when exporting.
        /// </summary>
        public string progquantity { get; set; }
        public string userquantity { get; set; }
        public DateTime printdate { get; set; }
        public string note { get; set; }
        /// <summary>
        /// New records are owned by the current user and stamped with the current time, and their
        /// text fields start empty rather than null.
        /// </summary>
        public CashDelivery()
        {
            this.userid = UserParameter.CurrentUser.UserId;
            this.itemaccid = this.itemunit = this.progquantity = this.userquantity = this.note = "";
            this.printdate = DateTime.Now;
        }

        /// <summary>
        /// Returns false only on a MySqlException; any other exception reaches the caller.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@itemaccid", this.itemaccid ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@itemunit", this.itemunit ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@progquantity", this.progquantity ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@userquantity", this.userquantity ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@note", this.note ?? "");
                // userid and printdate are written into the SQL text, with printdate formatted by
                // GlobalVars.DateTimeFormat; the text fields are bound as parameters, and null
                // becomes an empty string.
                MySQLClass.cmd1.CommandText = " INSERT INTO cashdelivery (" +
                        "itemaccid,userid,itemunit,progquantity,userquantity,printdate,note) VALUES (" +
                        "@itemaccid, '" +
                        this.userid.ToString().Trim() + "', " +
                        "@itemunit, " +
                        "@progquantity, " +
                        "@userquantity, '" +
                        this.printdate.ToString(GlobalVars.DateTimeFormat) + "', " +
                        "@note);";
                // With this second statement in the same batch, ExecuteScalar returns the new
                // auto-increment id rather than a row count.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                this.ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Rewrites every column except note for the row matching ID, so the note stored by insert
        /// is left unchanged.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@itemaccid", this.itemaccid ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@itemunit", this.itemunit ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@progquantity", this.progquantity ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@userquantity", this.userquantity ?? "");
                MySQLClass.cmd1.CommandText = " UPDATE cashdelivery SET " +
                        " itemaccid = @itemaccid, " +
                        " userid = '" + this.userid.ToString().Trim() + "', " +
                        " itemunit = @itemunit, " +
                        " progquantity = @progquantity, " +
                        " userquantity = @userquantity, " +
                        " printdate = '" + this.printdate.ToString(GlobalVars.DateTimeFormat) + "' " +
                        " WHERE ID = '" + this.ID.ToString().Trim() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Targets the row whose key equals ID and sets only the command text.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM cashdelivery WHERE ID = '" + this.ID.ToString().Trim() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the row with the given id into this object, using column positions 0 to 6, so the
        /// table's column order must be id, userid, itemaccid, itemunit, progquantity,
        /// userquantity, printdate. note is not read.
        /// </summary>
        public void RetrieveCashDelivery(string IDString)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", IDString ?? "");
            MySQLClass.cmd1.CommandText = "SELECT * FROM cashdelivery WHERE id = @id;";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            try
            {
                // When no row matches, the object keeps its current values. An exception during
                // the read is ignored, and fields assigned before it keep their new values.
                if (rdr.Read())
                {
                    this.ID = rdr.GetInt64(0);
                    this.userid = rdr.GetInt64(1);
                    this.itemaccid = rdr.GetValue<string>(2);
                    this.itemunit = rdr.GetValue<string>(3);
                    this.progquantity = rdr.GetValue<string>(4);
                    this.userquantity = rdr.GetValue<string>(5);
                    this.printdate = rdr.GetDateTime(6);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                rdr.Close();
            }

        }

        /// <summary>
        /// The date argument must match printdate as formatted by '%Y-%m-%d %h:%i:%s %p', that is,
        /// a full timestamp with a 12-hour clock and AM or PM. Only rows with exactly that second
        /// are returned.
        /// </summary>
        public static List<CashDelivery> AllCashDelivery(string userid, string date)
        {
            List<CashDelivery> temp = new List<CashDelivery>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@userid", userid ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@date", date ?? "");
            MySQLClass.cmd1.CommandText = "SELECT cd.*" +
                " FROM cashdelivery AS cd " +
                " where cd.userid = @userid AND DATE_FORMAT(cd.printdate,'%Y-%m-%d %h:%i:%s %p') = @date ORDER BY id; ";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                // The constructor fills userid and printdate, and both are then overwritten; note
                // stays empty because it is not read.
                CashDelivery x = new CashDelivery();
                x.ID = rdr.GetInt64(0);
                x.userid = rdr.GetInt64(1);
                x.itemaccid = rdr.GetValue<string>(2);
                x.itemunit = rdr.GetValue<string>(3);
                x.progquantity = rdr.GetValue<string>(4);
                x.userquantity = rdr.GetValue<string>(5);
                x.printdate = rdr.GetDateTime(6);
                temp.Add(x);
            }
            rdr.Close();
            return temp;
        }

        /// <summary>
        /// Builds a grid source with one row per distinct user, date, time and weekday. The display
        /// columns have Arabic aliases.
        /// </summary>
        public static DataTable AllCashDeliveryDT(string Id)
        {
            DataTable dt = new DataTable();
            MySQLClass.cmd1.Parameters.Clear();
            // The filter parameter is bound only when Id is not blank, and the same test adds the
            // matching WHERE clause below.
            if (!string.IsNullOrWhiteSpace(Id))
                MySQLClass.cmd1.Parameters.AddWithValue("@filteruserid", Id);
            // The cross-joined subquery resets @rownum to 0 so the '#' column numbers rows from 1.
            // The weekday is mapped from its English name to an Arabic label, and any day not
            // listed in the chain falls through to Friday.
            MySQLClass.cmd1.CommandText = " SELECT @rownum:= @rownum + 1 AS '#',res.* " +
                " FROM (SELECT DISTINCT u.userid AS 'userid',u.userstring as 'اسم المستخدم'," +
                " DATE_FORMAT(printdate,'%Y-%m-%d') as 'التاريخ',DATE_FORMAT(printdate,'%h:%i:%s %p') AS 'الوقت'," +
                " IF(DATE_FORMAT(printdate, '%W') = 'Saturday','السبت',IF(DATE_FORMAT(printdate, '%W') = 'Sunday','الأحد',IF(DATE_FORMAT(printdate, '%W') = 'Monday','الإثنين',IF(DATE_FORMAT(printdate, '%W') = 'Tuesday','الثلاثاء',IF(DATE_FORMAT(printdate, '%W') = 'Wednesday','الأربعاء',IF(DATE_FORMAT(printdate, '%W') = 'Thursday','الخميس','الجمعة')))))) AS 'اليوم' " +
                " FROM cashdelivery AS cd " +
                " JOIN users AS u ON cd.userid = u.userid) AS Res," +
                " (SELECT @rownum:= 0) r " + (string.IsNullOrWhiteSpace(Id) ? "" : " WHERE userid = @filteruserid;");
            // The adapter runs cmd1 as it is now, so it uses the text and parameters set above.
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Returns one JSON object per row, keyed by the row id as text. The note is replaced by
        /// progid wrapped in @ signs.
        /// </summary>
        public static Dictionary<string, string> GetCashDeliveryDataList(string progid)
        {
            Dictionary<string, string> temp = new Dictionary<string, string>();
            // In SQL, note != '$$$' excludes both rows with that marker and rows whose note is
            // NULL.
            MySQLClass.cmd1.CommandText = "SELECT id,itemaccid,userid,itemunit,progquantity,userquantity,printdate,note " +
                "FROM cashdelivery WHERE note != '$$$' ORDER BY id;";
            MySqlDataReader rdr = null;
            string x = "";
            try
            {
                rdr = MySQLClass.cmd1.ExecuteReader();
                while (rdr.Read())
                {
                    // id and the two quantities are written without quotes; a quantity that does
                    // not parse becomes the literal null.
                    x = "{\"id\":" + rdr.GetValue<string>(0) + 
                        ",\"itemaccid\":\"" + rdr.GetValue<string>(1) +
                        "\",\"userid\":\"" + rdr.GetValue<string>(2) +
                        "\",\"itemunit\":\"" + rdr.GetValue<string>(3) +
                        "\",\"progquantity\":" + JsonNumber(rdr.GetValue<string>(4)) +
                        ",\"userquantity\":" + JsonNumber(rdr.GetValue<string>(5)) +
                        ",\"printdate\":\"" + rdr.GetDateTime(6).ToString(GlobalVars.DateTimeFormat) +
                        "\",\"note\":\"@" + progid + "@\"}";
                    // Any exception, including a repeated key, stops the loop, and the entries
                    // collected so far are returned.
                    temp.Add(rdr.GetValue<string>(0), x);
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
            }

            return temp;
        }

        /// <summary>
        /// Builds one JSON section from the same rows, with note replaced by progid wrapped in $
        /// signs. It also appends each id to cashid.
        /// </summary>
        public static string GetCashDeliveryData(ref string cashid, string progid)
        {
            MySQLClass.cmd1.CommandText = "SELECT id,itemaccid,userid,itemunit,progquantity,userquantity,printdate,note " +
                "FROM cashdelivery WHERE note != '$$$' ORDER BY id;";
            MySqlDataReader rdr = null;
            string x = "";
            try
            {
                rdr = MySQLClass.cmd1.ExecuteReader();
                while (rdr.Read())
                {
                    // Each id and each object get a trailing comma, which is trimmed once after
                    // the loop.
                    cashid += rdr.GetValue<string>(0) + ",";
                    x += "{\"id\":" + rdr.GetValue<string>(0) +
                        ",\"itemaccid\":\"" + rdr.GetValue<string>(1) +
                        "\",\"userid\":\"" + rdr.GetValue<string>(2) +
                        "\",\"itemunit\":\"" + rdr.GetValue<string>(3) +
                        "\",\"progquantity\":" + JsonNumber(rdr.GetValue<string>(4)) +
                        ",\"userquantity\":" + JsonNumber(rdr.GetValue<string>(5)) +
                        ",\"printdate\":\"" + rdr.GetDateTime(6).ToString(GlobalVars.DateTimeFormat) +
                        "\",\"note\":\"$" + progid + "$\"},";
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
            }
            // Example: rows with ids 5 and 7 give cashid "5,7".
            if (!string.IsNullOrWhiteSpace(cashid))
                cashid = cashid.Substring(0, cashid.Length - 1);
            x = x.Trim();
            if (!string.IsNullOrWhiteSpace(x))
                x = x.Substring(0, x.Length - 1);
            // The result ends with a comma so a caller can join it to further sections. With no
            // rows it is {"CashItems":[]},.
            x = "{\"CashItems\":[" + x + "]},";
            return x;
        }

        /// <summary>
        /// Gives an invariant-culture number literal, or null when the text is not a number.
        /// </summary>
        private static string JsonNumber(string text)
        {
            decimal d;
            // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
            // spaces, but not thousands separators. So "12.50" stays "12.50", while "1,000" or an
            // empty string gives null.
            if (decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return d.ToString(CultureInfo.InvariantCulture);
            return "null";
        }
    }
}
