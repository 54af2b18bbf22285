/*
 * Maps rows of the invoicesdata table to InvoicesData objects and writes them back through MySQL
 * commands. Each row holds an invoice id, a detail number, a type tag and nine untyped string
 * columns. Writers and deleters default to the shared MySQLClass.cmd1 command, while the readers
 * always use MySQLClass.cmd3. Every method clears the command's parameters before adding its own,
 * so calls that share a command must run one after another. Reads map columns by position, so they
 * depend on the table's column order.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// One invoicesdata row; each instance is filled either by the caller before insert or replace,
    /// or by a retrieve method from a reader.
    /// </summary>
    public class InvoicesData
    {
        /// <summary>
        /// Together with IType this selects rows in delete, retreive and retreiveInvoicesData; the
        /// constructor leaves it null.
        /// </summary>
        public string theInvoiceId { get; set; }
        public int DetId { get; set; }
        public string IType { get; set; }
        /// <summary>
        /// data1 through data9 are generic text columns whose meaning depends on IType;
        /// retreiveShoesData, for example, matches an order id against data1 and a stage against
        /// data5.
        /// </summary>
        public string data1 { get; set; }
        public string data2 { get; set; }
        public string data3 { get; set; }
        public string data4 { get; set; }
        public string data5 { get; set; }
        public string data6 { get; set; }
        public string data7 { get; set; }
        public string data8 { get; set; }
        public string data9 { get; set; }

        /// <summary>
        /// Sets every field except theInvoiceId to zero or an empty string, so an unfilled object
        /// writes empty strings rather than nulls for those columns.
        /// </summary>
        public InvoicesData()
        {
            DetId = 0;
            IType = "";
            data1 = "";
            data2 = "";
            data3 = "";
            data4 = "";
            data5 = "";
            data6 = "";
            data7 = "";
            data8 = "";
            data9 = "";
        }

        /// <summary>
        /// Adds this object as a new row and returns true, or false when the driver raises a
        /// MySqlException; other exception types still reach the caller.
        /// </summary>
        public bool insert(MySqlCommand cmd1 = null)
        {
            try
            {
                // A caller can pass its own command, for example one bound to a transaction;
                // otherwise the shared cmd1 is used and its previous text and parameters are
                // overwritten.
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = " INSERT INTO invoicesdata (theInvoiceId, DetId, IType, data1, data2, data3, data4,data5,data6,data7,data8, data9) VALUES (?theInvoiceId, ?DetId, ?IType, ?data1, ?data2, ?data3, ?data4,?data5,?data6,?data7,?data8, ?data9);";
                // Parameters left from an earlier statement on the same command would otherwise
                // clash with these names.
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?theInvoiceId", MySqlDbType.VarChar).Value = theInvoiceId;
                // DetId is an int but is bound as VarChar, so MySQL converts the value when it
                // stores it in the column.
                cmd1.Parameters.Add("?DetId", MySqlDbType.VarChar).Value = DetId;
                cmd1.Parameters.Add("?IType", MySqlDbType.VarChar).Value = IType;
                cmd1.Parameters.Add("?data1", MySqlDbType.VarChar).Value = data1;
                cmd1.Parameters.Add("?data2", MySqlDbType.VarChar).Value = data2;
                cmd1.Parameters.Add("?data3", MySqlDbType.VarChar).Value = data3;
                cmd1.Parameters.Add("?data4", MySqlDbType.VarChar).Value = data4;
                cmd1.Parameters.Add("?data5", MySqlDbType.VarChar).Value = data5;
                cmd1.Parameters.Add("?data6", MySqlDbType.VarChar).Value = data6;
                cmd1.Parameters.Add("?data7", MySqlDbType.VarChar).Value = data7;
                cmd1.Parameters.Add("?data8", MySqlDbType.VarChar).Value = data8;
                cmd1.Parameters.Add("?data9", MySqlDbType.VarChar).Value = data9;
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Works like insert but always uses the shared cmd1. MySQL REPLACE first deletes any row
        /// that clashes on a primary or unique key, then inserts, so an existing row is fully
        /// overwritten rather than merged.
        /// </summary>
        public bool replace()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " Replace INTO invoicesdata (theInvoiceId, DetId, IType, data1, data2, data3, data4,data5,data6,data7,data8, data9) VALUES (?theInvoiceId, ?DetId, ?IType, ?data1, ?data2, ?data3, ?data4,?data5,?data6,?data7,?data8, ?data9);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?theInvoiceId", MySqlDbType.VarChar).Value = theInvoiceId;
                MySQLClass.cmd1.Parameters.Add("?DetId", MySqlDbType.VarChar).Value = DetId;
                MySQLClass.cmd1.Parameters.Add("?IType", MySqlDbType.VarChar).Value = IType;
                MySQLClass.cmd1.Parameters.Add("?data1", MySqlDbType.VarChar).Value = data1;
                MySQLClass.cmd1.Parameters.Add("?data2", MySqlDbType.VarChar).Value = data2;
                MySQLClass.cmd1.Parameters.Add("?data3", MySqlDbType.VarChar).Value = data3;
                MySQLClass.cmd1.Parameters.Add("?data4", MySqlDbType.VarChar).Value = data4;
                MySQLClass.cmd1.Parameters.Add("?data5", MySqlDbType.VarChar).Value = data5;
                MySQLClass.cmd1.Parameters.Add("?data6", MySqlDbType.VarChar).Value = data6;
                MySQLClass.cmd1.Parameters.Add("?data7", MySqlDbType.VarChar).Value = data7;
                MySQLClass.cmd1.Parameters.Add("?data8", MySqlDbType.VarChar).Value = data8;
                MySQLClass.cmd1.Parameters.Add("?data9", MySqlDbType.VarChar).Value = data9;
                MySQLClass.cmd1.ExecuteNonQuery();
                // Logging runs only after the statement succeeds, so failed replaces are never
                // logged.
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        /// <summary>
        /// Deletes rows by the first filter that applies: invoice id and type together, invoice id
        /// alone, type alone, then a type prefix given in And. And is ignored when either of the
        /// first two is set. With all three blank, the WHERE is only ";", so the statement removes
        /// every row in the table.
        /// </summary>
        public static bool delete(string theinvoice = "", string itype = "", string And ="", MySqlCommand cmd1 = null)
        {
            try
            {
             
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;

                // Default when no filter is given, which leaves the DELETE without a condition.
                string where = ";";
                cmd1.Parameters.Clear();

                if ((!string.IsNullOrWhiteSpace(theinvoice)) && (!string.IsNullOrWhiteSpace(itype)))
                {
                    where = " WHERE theInvoiceId = ?theinvoice AND IType = ?itype;";
                    cmd1.Parameters.Add("?theinvoice", MySqlDbType.VarChar).Value = theinvoice;
                    cmd1.Parameters.Add("?itype", MySqlDbType.VarChar).Value = itype;

                } else if (!string.IsNullOrWhiteSpace(theinvoice))
                {
                    where = " WHERE theInvoiceId = ?theinvoice;";
                    cmd1.Parameters.Add("?theinvoice", MySqlDbType.VarChar).Value = theinvoice;

                } else if (!string.IsNullOrWhiteSpace(itype))
                {
                    where = " WHERE IType = ?itype; ";
                    cmd1.Parameters.Add("?itype", MySqlDbType.VarChar).Value = itype;

                } else if (!string.IsNullOrWhiteSpace(And))
                {
                    where = " WHERE IType LIKE ?and; ";
                    // Turns the value into a prefix match: And = "Inv" gives the pattern "Inv%",
                    // which matches types such as "Invoice" and "InvNote". Any % or _ inside And
                    // also acts as a wildcard.
                    cmd1.Parameters.Add("?and", MySqlDbType.VarChar).Value = And + "%";

                }

                // The WHERE text is built only from fixed strings above; user values reach MySQL
                // only as parameters.
                cmd1.CommandText = "DELETE FROM invoicesdata" + where;
                cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

      
        /// <summary>
        /// Returns the first row matching the invoice id and type, or null when none match. With
        /// several matches, which row comes first is up to MySQL, since there is no ORDER BY.
        /// </summary>
        public static InvoicesData retreiveInvoicesData(string theinvoiceid, string itype, string detid = "")
        {
            MySQLClass.cmd3.CommandText = "SELECT * FROM invoicesdata WHERE theInvoiceId = ?theinvoiceid AND IType = ?itype;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add("?theinvoiceid", MySqlDbType.VarChar).Value = theinvoiceid;
            MySQLClass.cmd3.Parameters.Add("?itype", MySqlDbType.VarChar).Value = itype;
            // The using block disposes the reader even if mapping throws; query errors are not
            // caught and reach the caller.
            using (MySqlDataReader reader = MySQLClass.cmd3.ExecuteReader())
            { ///Getting Data of Current Based on Parameters
                var ads = new List<InvoicesData>();
                InvoicesData objCorrespondence = null;
                if (reader.Read())
                { ///Reading from the  MySQL Database Server
                    objCorrespondence = new InvoicesData();
                    // Indexes 0 to 11 assume SELECT * returns theInvoiceId, DetId, IType, then
                    // data1 to data9 in that order; a reordered table would fill the wrong fields.
                    objCorrespondence.theInvoiceId = reader.GetValue<string>(0);
                    objCorrespondence.DetId = reader.GetInt32(1);
                    objCorrespondence.IType = reader.GetValue<string>(2);
                    objCorrespondence.data1 = reader.GetValue<string>(3);
                    objCorrespondence.data2 = reader.GetValue<string>(4);
                    objCorrespondence.data3 = reader.GetValue<string>(5);
                    objCorrespondence.data4 = reader.GetValue<string>(6);
                    objCorrespondence.data5 = reader.GetValue<string>(7);
                    objCorrespondence.data6 = reader.GetValue<string>(8);
                    objCorrespondence.data7 = reader.GetValue<string>(9);
                    objCorrespondence.data8 = reader.GetValue<string>(10);
                    objCorrespondence.data9 = reader.GetValue<string>(11);
                    ads.Add(objCorrespondence);
                }
                reader.Close();
                return objCorrespondence;
            }
        }
        /// <summary>
        /// Finds the first row of the given type whose data1 equals orderid and whose data5 equals
        /// Stage, returning null when no row matches.
        /// </summary>
        public static InvoicesData retreiveShoesData(string orderid, string Stage, string itype)
        {
            MySQLClass.cmd3.CommandText = " SELECT * FROM invoicesdata " +
                " WHERE data1 = ?orderid AND data5 = ?stage " +
                "  AND IType = ?itype;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add("?orderid", MySqlDbType.VarChar).Value = orderid;
            MySQLClass.cmd3.Parameters.Add("?stage", MySqlDbType.VarChar).Value = Stage;
            MySQLClass.cmd3.Parameters.Add("?itype", MySqlDbType.VarChar).Value = itype;
            using (MySqlDataReader reader = MySQLClass.cmd3.ExecuteReader())
            { ///Getting Data of Current Based on Parameters
                InvoicesData objCorrespondence = null;

                if (reader.Read())
                { ///Reading from the  MySQL Database Server
                    objCorrespondence = new InvoicesData();
                    objCorrespondence.theInvoiceId = reader.GetValue<string>(0);
                    objCorrespondence.DetId = reader.GetInt32(1);
                    objCorrespondence.IType = reader.GetValue<string>(2);
                    objCorrespondence.data1 = reader.GetValue<string>(3);
                    objCorrespondence.data2 = reader.GetValue<string>(4);
                    objCorrespondence.data3 = reader.GetValue<string>(5);
                    objCorrespondence.data4 = reader.GetValue<string>(6);
                    objCorrespondence.data5 = reader.GetValue<string>(7);
                    objCorrespondence.data6 = reader.GetValue<string>(8);
                    objCorrespondence.data7 = reader.GetValue<string>(9);
                    objCorrespondence.data8 = reader.GetValue<string>(10);
                    objCorrespondence.data9 = reader.GetValue<string>(11);
                }
                // The reader is closed before returning so cmd3 and its connection are free for
                // the next query.
                reader.Close();
                return objCorrespondence;
            }
        }
        /// <summary>
        /// Counts moneydet rows whose parent money row has a type not starting with "Invoice" and
        /// whose money id is not yet recorded as theInvoiceId of an 'AndMoney' row here. Every
        /// exception is swallowed, so a failed query returns 0, the same as no new rows.
        /// </summary>
        public static int getNewMoneyCount()
        {
            int newData = 0;
            MySqlDataReader movReader = null;
            try
            {
                // COUNT counts detail rows, not distinct money ids: one money id with three
                // moneydet rows adds 3. The query takes no parameters, so the parameters already
                // on cmd1 are not cleared.
                MySQLClass.cmd1.CommandText = "SELECT COUNT(mdet.MoneyId) FROM moneydet AS mdet " +
                    "JOIN money AS m " +
                    "ON m.moneyid = mdet.moneyid AND m.moneytype NOT LIKE 'Invoice%' " +
                    " AND mdet.moneyid NOT IN(" +
                    "  SELECT theinvoiceid FROM invoicesdata AS am WHERE am.itype = 'AndMoney') ; ";
                movReader = MySQLClass.cmd1.ExecuteReader();
                if (movReader.Read())
                {
                    newData = movReader.GetInt32(0);
                }
            }
            catch
            {
            }
            finally
            {
                // Closing in finally releases the connection for later commands even when the read
                // throws.
                if (movReader != null) movReader.Close();
            }
            return newData;
        }
        /// <summary>
        /// Returns all rows for an invoice id and type, optionally narrowed to one detail id, as a
        /// list that is empty, never null, when nothing matches.
        /// </summary>
        public static List<InvoicesData> retreive(string theinvoiceid, string itype, string detid = "")
        {
            // A detid of "3" produces "...AND IType = ?itype  AND detid = ?detid ;"; a blank detid
            // leaves only the first two filters.
            MySQLClass.cmd3.CommandText = "SELECT * FROM invoicesdata WHERE theInvoiceId = ?theinvoiceid AND IType = ?itype" 
                + " " + (string.IsNullOrWhiteSpace(detid) ? "" : " AND detid = ?detid ") + ";";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add("?theinvoiceid", MySqlDbType.VarChar).Value = theinvoiceid;
            MySQLClass.cmd3.Parameters.Add("?itype", MySqlDbType.VarChar).Value = itype;
            // Added under the same blank test as the SQL text, so the parameter exists exactly
            // when the statement refers to it.
            if (!string.IsNullOrWhiteSpace(detid)) MySQLClass.cmd3.Parameters.Add("?detid", MySqlDbType.VarChar).Value = detid;
            using (MySqlDataReader reader = MySQLClass.cmd3.ExecuteReader())
            { ///Getting Data of Current Based on Parameters
                var ads = new List<InvoicesData>();
                // Unlike the single-row readers, this loops until the reader runs out of rows.
                while (reader.Read())
                { ///Reading from the  MySQL Database Server
                    var objCorrespondence = new InvoicesData();
                    objCorrespondence.theInvoiceId = reader.GetValue<string>(0);
                    objCorrespondence.DetId = reader.GetInt32(1);
                    objCorrespondence.IType = reader.GetValue<string>(2);
                    objCorrespondence.data1 = reader.GetValue<string>(3);
                    objCorrespondence.data2 = reader.GetValue<string>(4);
                    objCorrespondence.data3 = reader.GetValue<string>(5);
                    objCorrespondence.data4 = reader.GetValue<string>(6);
                    objCorrespondence.data5 = reader.GetValue<string>(7);
                    objCorrespondence.data6 = reader.GetValue<string>(8);
                    objCorrespondence.data7 = reader.GetValue<string>(9);
                    objCorrespondence.data8 = reader.GetValue<string>(10);
                    objCorrespondence.data9 = reader.GetValue<string>(11);
                    ads.Add(objCorrespondence);
                }
                reader.Close();
                return ads;
            }
        }

    }

}
