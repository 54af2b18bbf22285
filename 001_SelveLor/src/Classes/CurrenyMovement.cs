/*
 * Records changes in a currency's value in the currenymovement table and reads them back, all
 * through the shared command object MySQLClass.cmd1. Each instance stands for one row. insert
 * stores the row and keeps the generated key, which update and delete then use to find the row.
 * retreiveCurrency loads one row by key into the instance, AllCurrenyMovement returns rows as
 * objects, and DTAllCurrenyMovement returns a display table joined with the currency table and
 * filtered by currency and day range. Every method overwrites cmd1's text, so calls must run one
 * after another, and a reader opened on the connection must be closed before the next command
 * runs.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// Currency Movements Class
    /// </summary>
    public class CurrenyMovement
    {
        /// <summary>
        /// Key of the row; stays 0 until insert or retreiveCurrency sets it, and update and delete
        /// target the row with this value.
        /// </summary>
        public Int64 CurrenyMovementId { get; set; }
        public Int64 CurrId { get; set; }
        /// <summary>
        /// PrevVal and NextVal hold the currency's value before and after the change; the
        /// constructor starts both at 0.
        /// </summary>
        public double PrevVal { get; set; }
        public double NextVal { get; set; }
        public DateTime DateOfMove { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public CurrenyMovement()
        {
            PrevVal = 0;
            NextVal = 0;
            // Defaults to the moment the object is built, so a movement inserted without setting a
            // date carries its construction time.
            DateOfMove = DateTime.Now;
        }

        /// <summary>
        /// Insert Current CurrenyMovement Values To DB
        /// </summary>
        public bool insert()
        {
            try
            {
                // Values are concatenated into the SQL text, so PrevVal and NextVal are written
                // with the invariant culture's ToString and the date with GlobalVars.DateTimeFormat.
                MySQLClass.cmd1.CommandText = " INSERT INTO currenymovement (CurrId,PrevVal,NextVal,DateOfMove) VALUES ";
                // Each value is wrapped in single quotes, and MySQL converts the quoted text to
                // the column type; for example NextVal 1.5 is written as '1.5' even on a machine
                // whose culture would print "1,5".
                MySQLClass.cmd1.CommandText += "('" + CurrId.ToString() + "', '" + PrevVal.ToString(CultureInfo.InvariantCulture) + "', '" + NextVal.ToString(CultureInfo.InvariantCulture) + "', '" + DateOfMove.ToString(GlobalVars.DateTimeFormat, CultureInfo.InvariantCulture) +"');";
                // Both statements go out in one command; the INSERT yields no result set, so
                // ExecuteScalar returns the value of LAST_INSERT_ID(), which MySQL keeps per
                // connection and so belongs to this insert.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                CurrenyMovementId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                // A MySQL error leaves CurrenyMovementId unchanged and is reported only as false;
                // other exception types reach the caller.
                return false;
            }
        }

        /// <summary>
        /// Update Current CurrenyMovement Values To DB
        /// </summary>
        public bool update()
        {
            try
            {
                // Rewrites every column of the row whose key is CurrenyMovementId; if no row
                // matches, nothing changes and the method still returns true.
                MySQLClass.cmd1.CommandText = " UPDATE currenymovement SET " +
                                                         " CurrId = '" + CurrId.ToString() + "', " +
                                                         " PrevVal = '" + PrevVal.ToString(CultureInfo.InvariantCulture) + "', " +
                                                         " NextVal = '" + NextVal.ToString(CultureInfo.InvariantCulture) + "', " +
                                                         " DateOfMove = '" + DateOfMove.ToString(GlobalVars.DateTimeFormat, CultureInfo.InvariantCulture) + "' " +
                                                         " WHERE CurrenyMovementId = '" + CurrenyMovementId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Remove Current CurrenyMovement From DB
        /// </summary>
        public bool delete()
        {
            try
            {
                // Returns true even when no row had this key, because the affected-row count is
                // not checked.
                MySQLClass.cmd1.CommandText = " Delete From currenymovement " +
                                                         " WHERE CurrenyMovementId = '" + CurrenyMovementId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// This Method Used To Retreive Data From DB
        /// And Set CurrenyMovement Properties With It
        /// </summary>
        public void retreiveCurrency(Int64 ID)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM currenymovement WHERE CurrenyMovementId = ?CurrenyMovementId LIMIT 1;";
            // Clears parameters left by an earlier query on the shared command before this query's
            // own parameter is added.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?CurrenyMovementId", ID));
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            // When no row matches, every property keeps its previous value, so the caller cannot
            // tell from the object alone that the lookup failed.
            if (Reader.Read())
            {
                CurrenyMovementId = ID;
                CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
                PrevVal = Reader.GetDouble(Reader.GetOrdinal("PrevVal"));
                NextVal = Reader.GetDouble(Reader.GetOrdinal("NextVal"));
                DateOfMove = Reader.GetDateTime(Reader.GetOrdinal("DateOfMove"));
            }
            // Closing the reader frees the connection for the next command on cmd1.
            Reader.Close();
        }

        /// <summary>
        /// Select All CurrenyMovement 
        /// </summary>
        public static List<CurrenyMovement> AllCurrenyMovement(string CurrId = "0")
        {
            List<CurrenyMovement> AllItem = new List<CurrenyMovement>();
            // The default "0" means all currencies, ordered by currency and then date; any other
            // value switches to one currency ordered by date.
            MySQLClass.cmd1.CommandText = "SELECT * FROM  currenymovement ORDER BY CurrId,DateOfMove";
            if (!CurrId.Equals("0"))
                MySQLClass.cmd1.CommandText = "SELECT * FROM  currenymovement where CurrId = ?CurrId ORDER BY DateOfMove";
            MySQLClass.cmd1.Parameters.Clear();
            // The parameter is added in both cases; the unfiltered query simply does not refer to
            // it.
            MySQLClass.cmd1.Parameters.AddWithValue("?CurrId", CurrId);
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                CurrenyMovement curr = new CurrenyMovement();
                curr.CurrenyMovementId = Reader.GetInt64(Reader.GetOrdinal("CurrenyMovementId"));
                curr.CurrId = Reader.GetInt64(Reader.GetOrdinal("CurrId"));
                curr.PrevVal = Reader.GetDouble(Reader.GetOrdinal("PrevVal"));
                curr.NextVal = Reader.GetDouble(Reader.GetOrdinal("NextVal"));
                curr.DateOfMove = Reader.GetDateTime(Reader.GetOrdinal("DateOfMove"));
                AllItem.Add(curr);
            }
            Reader.Close();
            return AllItem;
        }

        /// <summary>
        /// Select All CurrenyMovement Details Using DataTable
        /// </summary>
        public DataTable DTAllCurrenyMovement(string CurrId = "0", string From = "", string To = "")
        {
            // The Arabic aliases become the DataTable's column names, and DATE() and TIME() split
            // DateOfMove into separate day and time columns.
            MySQLClass.cmd1.CommandText = "SELECT " +
                                                    " curr.CurrString AS 'اسم العملة'," +
                                                    "Crm.PrevVal AS 'القيمة القديمة'," +
                                                    "Crm.NextVal AS 'القيمة الجديدة'," +
                                                    "DATE(Crm.DateOfMove) AS 'تاريخ التعديل'," +
                                                    "TIME(Crm.DateOfMove) AS 'الوقت' " +
                                                    " FROM " +
                                                    " currenymovement AS CrM JOIN currency AS Curr ON CrM.CurrId = Curr.CurrId ";
            MySQLClass.cmd1.Parameters.Clear();
            if (!CurrId.Equals("0"))
            {
                MySQLClass.cmd1.CommandText += " WHERE CrM.CurrId = ?CurrId ";
                MySQLClass.cmd1.Parameters.AddWithValue("?CurrId", CurrId);
            }

            // The range filter is applied only when both bounds are given; if either From or To is
            // empty, movements from every day are returned.
            if (!From.Equals("") && !To.Equals(""))
            {
                // Picks WHERE or AND depending on whether the currency filter has already opened a
                // WHERE clause.
                if (!CurrId.Equals("0"))
                    MySQLClass.cmd1.CommandText += " AND ";
                else
                    MySQLClass.cmd1.CommandText += " WHERE ";
                // Applying DATE() to both sides compares whole days, so a movement made at any
                // time on the To day is still included.
                MySQLClass.cmd1.CommandText += " DATE(Crm.DateOfMove) BETWEEN DATE(?From) AND DATE(?To) ";
                MySQLClass.cmd1.Parameters.AddWithValue("?From", From);
                MySQLClass.cmd1.Parameters.AddWithValue("?To", To);
            }
            MySQLClass.cmd1.CommandText += " ORDER BY CrM.CurrId,CrM.DateOfMove ";
            DataTable dt = new DataTable();
            // The adapter runs the shared command and copies every result row into dt, so no
            // reader remains open afterwards.
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }
    }
}
