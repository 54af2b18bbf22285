/*
 * Stores money entries (a type, a description, positive and negative amounts, a request date, an
 * account and an active flag) in the MySQL table NPostMoney, one object per row. Every method runs
 * its SQL through the shared command MySQLClass.cmd1, so each call overwrites the command text and
 * usually clears the parameters first. Instances are saved with insert or update and read back
 * with RetrieveNPostMoney or AllNPostMoney, which map columns by position in the order of the
 * CREATE TABLE text. getnextTypeCntr supplies the next per-type counter before an insert, and
 * AllMoneyDT builds a filtered, display-ready DataTable joined to Accounts.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Classes
{
    public class NPostMoney
    {
        /// <summary>
        /// Table definition executed elsewhere to create the table. The column order here must
        /// match the ordinals 0 to 11 used by both readers below.
        /// </summary>
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS NPostMoney ("+
            "Id BIGINT AUTO_INCREMENT,"+
            "MoneyType VARCHAR(20),"+
            "MoneyString VARCHAR(200),"+
            "Note text,"+
            "InsertDate DateTime,"+
            "ReqDate DateTime,"+
            "TypeCntr INT,"+
            "UserId INT,"+
            "theAccountId VARCHAR(30)," +
            "MoneyPos DOUBLE,"+
            "MoneyNeg DOUBLE,"+
            "isActive CHAR(1),"+
            "PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public long Id { get; set; }
        public string MoneyType { get; set; }
        public string MoneyString { get; set; }
        public string Note { get; set; }
        public DateTime InsertDate { get; set; }
        public DateTime ReqDate { get; set; }
        public int TypeCntr { get; set; }
        public int UserId { get; set; }
        public string theAccountId { get; set; }
        public double MoneyPos { get; set; }
        public double MoneyNeg { get; set; }
        public char isActive { get; set; }

        /// <summary>
        /// New entries start empty with both dates set to now, counter 1 and isActive 'Y'. UserId
        /// is read from UserParameter.CurrentUser, so a current user must be set before any
        /// instance is built, including inside the readers.
        /// </summary>
        public NPostMoney()
        {
            Note = theAccountId = "";
            MoneyString = MoneyType = "";
            InsertDate = ReqDate = DateTime.Now;
            UserId = SelveLor.Global.UserParameter.CurrentUser.UserId;
            MoneyPos = MoneyNeg = 0;
            TypeCntr = 1;
            isActive = 'Y';
        }
        public void insert()
        {
            try
            {
                // cmd1 is shared by every class, so old parameters from the previous query are
                // removed before this statement's own are added.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@MoneyType", MoneyType);
                MySQLClass.cmd1.Parameters.AddWithValue("@MoneyString", MoneyString);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                MySQLClass.cmd1.Parameters.AddWithValue("@theAccountId", theAccountId);
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                // Text columns go in as parameters, while dates, counter, user and amounts are
                // formatted into the SQL. InvariantCulture keeps a '.' decimal separator, so
                // MoneyPos 12.5 is written as '12.5' under any UI culture.
                MySQLClass.cmd1.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "INSERT INTO NPostMoney("+
                    "MoneyType,MoneyString,"+
                    "Note,"+
                    "InsertDate,ReqDate,"+
                    "TypeCntr,UserId,theAccountId,"+
                    "MoneyPos,MoneyNeg,"+
                    "isActive) "+
                    "VALUES ("+
                    "@MoneyType,"+
                    "@MoneyString,"+
                    "@Note,"+
                    "'{3}',"+
                    "'{4}',"+
                    "'{5}'," +
                    "'{6}'," +
                    "@theAccountId," +
                    "'{8}'," +
                    "'{9}'," +
                    "@isActive);",
                    MoneyType,MoneyString,Note,
                    InsertDate.ToString(GlobalVars.DateTimeFormat),
                    ReqDate.ToString(GlobalVars.DateTimeFormat),
                    TypeCntr,UserId,theAccountId,
                    MoneyPos,MoneyNeg,isActive);
                // Appending the SELECT makes ExecuteScalar return the auto-increment key of the
                // row just inserted. If a MySqlException is caught, Id keeps its earlier value, 0
                // for a new object.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
            }
            catch (MySqlException ex) { }
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@MoneyType", MoneyType);
                MySQLClass.cmd1.Parameters.AddWithValue("@MoneyString", MoneyString);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                MySQLClass.cmd1.Parameters.AddWithValue("@theAccountId", theAccountId);
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                // Same mix as insert: text through parameters, the rest formatted in. The row is
                // found by Id, so this only affects a row that was loaded or inserted first.
                MySQLClass.cmd1.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    " UPDATE NPostMoney SET "+
                    
                    "MoneyType = @MoneyType,"+
                    "MoneyString = @MoneyString,"+
                    "Note = @Note,"+
                    "InsertDate = '{3}',"+
                    "ReqDate = '{4}',"+
                    "UserId = '{5}'," +
                    "TypeCntr = '{6}'," +
                    "theAccountId = @theAccountId," +
                    "MoneyPos = '{8}'," +
                    "MoneyNeg = '{9}'," +
                    "isActive = @isActive "+
                    "WHERE Id = '{11}';",
                    MoneyType, MoneyString, Note,
                    InsertDate.ToString(GlobalVars.DateTimeFormat),
                    ReqDate.ToString(GlobalVars.DateTimeFormat),
                    UserId, TypeCntr, theAccountId,
                    MoneyPos, MoneyNeg, isActive,Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                // Only MySqlException becomes false; any other exception reaches the caller.
                return false;
            }
        }
        public static void DeleteAll()
        {
            try
            {
                // TRUNCATE empties the table and also restarts the Id counter.
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE NPostMoney;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        public void DeleteById()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM NPostMoney WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
        /// <summary>
        /// Computes the next TypeCntr for a MoneyType as the count of existing rows of that type
        /// plus one. With three rows of type X the result is 4; with none, COUNT is 0 and the
        /// result is 1. Any failure also yields 1.
        /// </summary>
        public static int getnextTypeCntr(string Type)
        {
            MySqlDataReader dataReader = null;
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Type", Type);
                MySQLClass.cmd1.CommandText = "SELECT COUNT(id) + 1 FROM NPostMoney WHERE MoneyType = @Type;";
                dataReader = MySQLClass.cmd1.ExecuteReader();
                if (dataReader.Read())
                    return dataReader.GetInt32(0);
            }
            catch { }
            finally
            {
                // Closing is required because cmd1's connection cannot run another command while
                // this reader is open.
                if (dataReader != null)
                {
                    dataReader.Close();
                }

            }
            return 1;
        }
        /// <summary>
        /// Returns the row with the given id, or a default new object (Id 0, dates now) when no row
        /// matches. Callers tell the two apart by Id.
        /// </summary>
        public static NPostMoney RetrieveNPostMoney(string id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
            MySQLClass.cmd1.CommandText = " SELECT * FROM NPostMoney where id = @id;";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            NPostMoney returned = new NPostMoney();
            if (dataReader.Read())
            {
                returned.Id = dataReader.GetInt64(0);
                returned.MoneyType = dataReader.GetValue<string>(1);
                returned.MoneyString = dataReader.GetValue<string>(2);
                returned.Note = dataReader.GetValue<string>(3);
                returned.InsertDate = dataReader.GetDateTime(4);
                returned.ReqDate = dataReader.GetDateTime(5);
                returned.TypeCntr = dataReader.GetInt32(6);
                returned.UserId = dataReader.GetInt32(7);
                returned.theAccountId = dataReader.GetValue<string>(8);
                returned.MoneyPos = dataReader.GetDouble(9);
                returned.MoneyNeg = dataReader.GetDouble(10);
                // GetChar reads the single-character isActive column written as 'Y' or 'N'.
                returned.isActive = dataReader.GetChar(11);
            }
            dataReader.Close();
            return returned;
        }
        /// <summary>
        /// Loads every row ordered by Id into objects, using the same column positions as
        /// RetrieveNPostMoney.
        /// </summary>
        public static List<NPostMoney> AllNPostMoney()
        {
            List<NPostMoney> all = new List<NPostMoney>();
            MySQLClass.cmd1.CommandText = " SELECT * FROM NPostMoney ORDER BY Id;";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            while (dataReader.Read())
            {
                NPostMoney n = new NPostMoney();
                n.Id = dataReader.GetInt64(0);
                n.MoneyType = dataReader.GetValue<string>(1);
                n.MoneyString = dataReader.GetValue<string>(2);
                n.Note = dataReader.GetValue<string>(3);
                n.InsertDate = dataReader.GetDateTime(4);
                n.ReqDate = dataReader.GetDateTime(5);
                n.TypeCntr = dataReader.GetInt32(6);
                n.UserId = dataReader.GetInt32(7);
                n.theAccountId = dataReader.GetValue<string>(8);
                n.MoneyPos = dataReader.GetDouble(9);
                n.MoneyNeg = dataReader.GetDouble(10);
                n.isActive = dataReader.GetChar(11);

                all.Add(n);
            }
            dataReader.Close();
            return all;
        }

        /// <summary>
        /// Builds a grid-ready table of entries whose ReqDate day falls in date1 to date2,
        /// inclusive at both ends. type, accid and isactive add further filters only when given;
        /// '\0' means any status.
        /// </summary>
        public static DataTable
            AllMoneyDT(string accid = "", string date1 = "", string date2 = "", string type = "", char isactive = '\0')
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date1", date1);
            MySQLClass.cmd1.Parameters.AddWithValue("@date2", date2);
            // The date range is always part of the WHERE clause, so callers must supply both
            // dates. Later filters are appended with AND.
            string daterange = "WHERE DATE(npm.ReqDate) BETWEEN DATE(@date1) AND DATE(@date2) ";

            if (!string.IsNullOrWhiteSpace(type))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@type", type);
                daterange += " AND npm.moneytype = @type ";
            }

            if (!string.IsNullOrWhiteSpace(accid))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@accid", accid);
                daterange += " AND npm.theaccountid = @accid ";
            }

            if (isactive != '\0')
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@isactive", isactive.ToString());
                daterange += " AND npm.isActive = @isactive ";
            }


            // Columns get Arabic display headings. The description column joins MoneyString and
            // the counter, so "Rent" with counter 4 shows as "Rent #4". The total is moneypos -
            // moneyneg, e.g. 100 - 30 = 70. The status column turns 'N' into one label and any
            // other value into the other.
            MySQLClass.cmd1.CommandText =
                " SELECT Id AS 'الرقم',"+
                "Concat(MoneyString,' #',typecntr) AS 'البيان',"+
                "accountstring AS 'اسم الحساب',"+
                "moneypos - moneyneg AS 'المجموع',"+
                "DATE_FORMAT(InsertDate,'%Y-%m-%d') AS 'ت. الاصدار'," +
                "DATE_FORMAT(ReqDate,'%Y-%m-%d') AS 'ت. الاستحقاق',"+
                "if(npm.isactive = 'N','تم التسديد','قيد المتابعة') AS 'الحالة'"+
                " FROM NPostMoney AS npm JOIN Accounts as acc "+
                " ON acc.accountid = theaccountid " + daterange+" ORDER BY ReqDate DESC;";
            DataTable dt = new DataTable();
            // The adapter runs cmd1 with the parameters added above and fills the table. Newest
            // request dates come first.
            MySqlDataAdapter adpt = new MySqlDataAdapter(MySQLClass.cmd1);
            adpt.Fill(dt);
            return dt;
        }
    }
}
