/*
 * Maps rows of the drappointment table to DRAppointment objects and back: instance methods insert,
 * update, delete or reload one row, and static methods fetch one row, all rows of a day, or a
 * filtered report table. Every method works through the one shared command
 * Database.MySQLClass.cmd1 and replaces its text and parameters, so calls must run one at a time
 * and each reader must be closed before the next call. The row readers take columns by position,
 * so the table's column order must stay Id, AccId, DRUserId, ComeWithDate, CheckedOrNot, ADate,
 * info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using SelveLor.Global;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class DRAppointment
    {
        public long Id { get; set; }
        public string AccId { get; set; }
        public string DRUserId { get; set; }
        /// <summary>
        /// AllAppointment reads the value "0" as not coming with an appointment and any other value
        /// as yes.
        /// </summary>
        public string ComeWithDate { get; set; }
        public bool CheckedOrNot { get; set; }
        public DateTime ADate { get; set; }
        public string info { get; set; }

        public DRAppointment()
        {
            AccId = "";
            DRUserId = "";
            ComeWithDate = "0";
            CheckedOrNot = false;
            // Defaults to the moment the object is built, not a date read from the database.
            ADate = DateTime.Now;
            info = "";
        }
        //INSERT
        public bool insert()
        {
            try
            {
                // CheckedOrNot is written as the literal True or False, and ADate as quoted text
                // in GlobalVars.DateTimeFormat, so that format must be one MySQL can parse as a
                // datetime; the other fields go in as parameters.
                Database.MySQLClass.cmd1.CommandText = " INSERT INTO drappointment (AccId,DRUserId,ComeWithDate,CheckedOrNot,ADate,info) VALUES (?AccId, ?DRUserId, ?ComeWithDate, " + this.CheckedOrNot.ToString() + ", '" + this.ADate.ToString(GlobalVars.DateTimeFormat) + "' , ?info );";
                // Both statements run in one call, and the INSERT yields no result set, so
                // ExecuteScalar returns the LAST_INSERT_ID value for this connection, which
                // becomes Id.
                Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Clearing first drops parameters left on the shared command by an earlier call.
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccId", this.AccId));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DRUserId", this.DRUserId));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ComeWithDate", this.ComeWithDate));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?info", this.info));
                this.Id = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {

            }
            // Reached only after a MySqlException, with Id unchanged; other exception types leave
            // the method.
            return false;
        }

        //Update
        public bool update()
        {
            try
            {
                // The row is chosen by Id, so Id must come from insert or a retrieve; if no row
                // has that Id, nothing changes and the method still returns true.
                Database.MySQLClass.cmd1.CommandText = " UPDATE drappointment SET "
                + " AccId = ?AccId, "
                + " DRUserId = ?DRUserId, "
                + " ComeWithDate = ?ComeWithDate, "
                + " CheckedOrNot = " + this.CheckedOrNot.ToString() + ", "
                + " ADate = '" + this.ADate.ToString(GlobalVars.DateTimeFormat) + "', "
                + " info = ?info "
                + " WHERE Id = '" + this.Id.ToString() + "';";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccId", this.AccId));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DRUserId", this.DRUserId));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ComeWithDate", this.ComeWithDate));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?info", this.info));
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }


        public bool delete()
        {
            try
            {
                // Deletes by Id alone and returns true even when no row matched.
                Database.MySQLClass.cmd1.CommandText = " DELETE FROM drappointment "
                        + " WHERE Id = '" + this.Id.ToString() + "';";
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        /// <summary>
        /// Loads the row with the given Id into this object; when no row exists, every field keeps
        /// its current value.
        /// </summary>
        public void retreiveDrAppointment(long ID)
        {
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM drappointment WHERE Id = ?ID LIMIT 1;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            MySqlDataReader reader = Database.MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
            {
                // Id is taken from the argument rather than column 0; the two are equal for a
                // matched row.
                this.Id = ID;
                this.AccId = reader.GetValue<string>(1);
                this.DRUserId = reader.GetValue<string>(2);
                this.ComeWithDate = reader.GetValue<string>(3);
                this.CheckedOrNot = reader.GetBoolean(4);
                this.ADate = reader.GetDateTime(5);
                this.info = reader.GetValue<string>(6);
            }
            // Closing frees the shared connection, which cannot run another command while this
            // reader is open.
            reader.Close();
        }


        /// <summary>
        /// Performs the same lookup as retreiveDrAppointment but builds a new object, returning
        /// null when no row has that Id.
        /// </summary>
        public static DRAppointment staticRetreiveDRAppointment(string ID)
        {
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM drappointment WHERE Id = ?ID LIMIT 1;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            MySqlDataReader reader = Database.MySQLClass.cmd1.ExecuteReader();

            DRAppointment result = null;
            if (reader.Read())
            {
                result = new DRAppointment();
                result.Id = reader.GetInt64(0);
                result.AccId = reader.GetValue<string>(1);
                result.DRUserId = reader.GetValue<string>(2);
                result.ComeWithDate = reader.GetValue<string>(3);
                result.CheckedOrNot = reader.GetBoolean(4);
                result.ADate = reader.GetDateTime(5);
                result.info = reader.GetValue<string>(6);
            }
            reader.Close();
            return result;
        }

        /// <summary>
        /// DATE() drops the time on both sides, so appointments in the morning and in the evening
        /// of the given day both match.
        /// </summary>
        public static List<DRAppointment> liDRAppointment(string date = "")
        {
            List<DRAppointment> results = new List<DRAppointment>();
            DRAppointment temp = null;
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM drappointment WHERE DATE(ADate) = DATE(?date); ";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?date", date));
            MySqlDataReader reader = null;
            // Any exception while reading ends the loop and the rows read so far are returned;
            // finally closes the reader in either case.
            try
            {
                reader = Database.MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    temp = new DRAppointment();
                    temp.Id = reader.GetInt64(0);
                    temp.AccId = reader.GetValue<string>(1);
                    temp.DRUserId = reader.GetValue<string>(2);
                    temp.ComeWithDate = reader.GetValue<string>(3);
                    temp.CheckedOrNot = reader.GetBoolean(4);
                    temp.ADate = reader.GetDateTime(5);
                    temp.info = reader.GetValue<string>(6);
                    results.Add(temp);
                }
            }
            catch
            {

            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }


            return results;
        }
        
        
        public static DataTable AllAppointment(string AccId , string UserId , string from , string to)
        {
            // The first three columns are id, the latest moneyfile id for the customer (-1 when
            // there is none) and its file type; the rest are display columns with Arabic headers.
            // The file type is read from that latest file.
            MySQLClass.cmd1.CommandText = "SELECT id,IFNULL(mf.mfid,-1),ifNULL(mf.mfiletype,''),(@row:=@row+1) AS 'الرقم',ac.accountString AS 'الزبون',DATE_FORMAT(ADate,'%Y-%m-%d %H:%i') AS 'تاريخ الحضور',IF(ComeWithDate = '0','لا','نعم') AS 'حضر بموعد',u.userstring AS 'الدكتور',IF(checkedornot,'تم','لم يتم') AS 'تم الفحص',info as 'ملاحظة'  FROM drappointment AS dr JOIN accounts AS ac ON dr.accid = ac.AccountId " +
                " LEFT JOIN users AS u ON u.userid = dr.DRUserId " +
                " LEFT JOIN (SELECT m.acc1,m.MfileType,m.moneyfileid as mfid FROM moneyfile AS m JOIN (SELECT acc1,MAX(moneyfileid) AS maxid FROM moneyfile GROUP BY acc1) AS mx ON mx.acc1 = m.acc1 AND mx.maxid = m.moneyfileid) AS mf ON mf.acc1 = dr.accid " +
                " ,(SELECT @row := 0) r " +
                " WHERE DATE(ADate) BETWEEN DATE(?fromDate) AND DATE(?toDate) "+
                (string.IsNullOrWhiteSpace(AccId)?"": " AND dr.AccId = ?AccId ")+
                (string.IsNullOrWhiteSpace(UserId)?"": " AND dr.DRUserId = ?UserId ");
            // All four parameters are added every time; a name with no placeholder in the text
            // plays no part in the query.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?fromDate", from));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?toDate", to));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccId", AccId));
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?UserId", UserId));

            MySqlDataAdapter dataAdapter = new MySqlDataAdapter(Database.MySQLClass.cmd1);
                        DataSet dataSet = new DataSet();
                        dataAdapter.Fill(dataSet);

                        return dataSet.Tables[0];
        }
        
    }
}
