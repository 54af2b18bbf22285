/*
 * Reads and writes rows of the invoicesdata table, each holding an invoice id, a DetId number, an
 * IType tag and nine text columns, data1 to data9. An instance mirrors one row: insert and replace
 * write it, and the static methods delete rows by filter or read rows back into new instances by
 * column position. Writes use MySQLClass.cmd1 unless the caller passes a command, the row lookups
 * use MySQLClass.cmd3, and every method clears the command's parameters before binding its own.
 * getNewMoneyCount reads the money tables and uses invoicesdata rows tagged AndMoney to leave
 * entries out of its count.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

namespace SelveLor.Classes
{
    public class InvoicesData
    {
        /// <summary>
        /// Written as the first column and matched by delete, retreive and retreiveInvoicesData.
        /// </summary>
        public string theInvoiceId { get; set; }
        public int DetId { get; set; }
        /// <summary>
        /// Every read filters on this tag, and delete can match it exactly or by prefix.
        /// </summary>
        public string IType { get; set; }
        /// <summary>
        /// The meaning of data1 to data9 depends on IType; retreiveShoesData, for example, matches
        /// data1 against an order id and data5 against a stage.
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
        /// Every string except theInvoiceId starts as "", so an unset column is written as an empty
        /// string; theInvoiceId stays null until it is assigned.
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
        /// Passing a command lets the caller run the insert on its own MySqlCommand; otherwise the
        /// shared cmd1 is used. A plain INSERT fails on a duplicate key, and the caught
        /// MySqlException returns false. Unlike replace, no query log is written.
        /// </summary>
        public bool insert(MySqlCommand cmd1 = null)
        {
            try
            {
                if(cmd1 == null) cmd1 = MySQLClass.cmd1;
                cmd1.CommandText = @" INSERT INTO invoicesdata (theInvoiceId, DetId, IType, data1, data2, data3, data4,data5,data6,data7,data8, data9) "
                + @" VALUES (?theInvoiceId, ?DetId, ?IType, ?data1, ?data2, ?data3, ?data4,?data5,?data6,?data7,?data8, ?data9);";

                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?theInvoiceId", MySqlDbType.VarChar).Value = theInvoiceId;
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
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }

        }

        /// <summary>
        /// REPLACE overwrites an existing row with the same primary or unique key instead of
        /// failing, and it always runs on the shared cmd1.
        /// </summary>
        public bool replace()
        {
            try
            {
                MySQLClass.cmd1.CommandText = @" Replace INTO invoicesdata (theInvoiceId, DetId, IType, data1, data2, data3, data4,data5,data6,data7,data8, data9) "
                + @" VALUES (?theInvoiceId, ?DetId, ?IType, ?data1, ?data2, ?data3, ?data4,?data5,?data6,?data7,?data8, ?data9);";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?theInvoiceId", MySqlDbType.VarChar).Value = theInvoiceId;
                MySQLClass.cmd1.Parameters.Add("?DetId", MySqlDbType.VarChar).Value = DetId;
                MySQLClass.cmd1.Parameters.Add("?IType", MySqlDbType.VarChar).Value = IType;
                MySQLClass.cmd1.Parameters.Add("?data1",MySqlDbType.VarChar).Value = data1;
                MySQLClass.cmd1.Parameters.Add("?data2", MySqlDbType.VarChar).Value = data2;
                MySQLClass.cmd1.Parameters.Add("?data3", MySqlDbType.VarChar).Value = data3;
                MySQLClass.cmd1.Parameters.Add("?data4", MySqlDbType.VarChar).Value = data4;
                MySQLClass.cmd1.Parameters.Add("?data5", MySqlDbType.VarChar).Value = data5;
                MySQLClass.cmd1.Parameters.Add("?data6", MySqlDbType.VarChar).Value = data6;
                MySQLClass.cmd1.Parameters.Add("?data7", MySqlDbType.VarChar).Value = data7;
                MySQLClass.cmd1.Parameters.Add("?data8", MySqlDbType.VarChar).Value = data8;
                MySQLClass.cmd1.Parameters.Add("?data9", MySqlDbType.VarChar).Value = data9;
                MySQLClass.cmd1.ExecuteNonQuery();
                // The log is written only after ExecuteNonQuery succeeds, because a thrown
                // MySqlException jumps straight to the catch.
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Chooses one WHERE clause by precedence: invoice and type together, then invoice alone,
        /// then type alone, then And as an IType prefix. And is ignored whenever theinvoice or
        /// itype is given; for example, delete(And: "Shoe") removes rows whose IType starts with
        /// "Shoe", such as "Shoes".
        /// </summary>
        public static bool delete(string theinvoice = "", string itype = "" , string And = "" , MySqlCommand cmd1 = null)
        {
            try
            {
                if (cmd1 == null) cmd1 = MySQLClass.cmd1;
                // If all three filters are blank, this ";" is kept, so the DELETE has no WHERE
                // clause and removes every row of invoicesdata.
                string Where = ";";
                    
                if (!string.IsNullOrWhiteSpace(theinvoice) && !string.IsNullOrWhiteSpace(itype))
                    Where = " WHERE theInvoiceId = ?theInvoiceId AND IType = ?IType;";
                else if (!string.IsNullOrWhiteSpace(theinvoice))
                    Where = " WHERE theInvoiceId = ?theInvoiceId;";
                else if (!string.IsNullOrWhiteSpace(itype))
                    Where = " WHERE IType = ?IType; ";
                else if (!string.IsNullOrWhiteSpace(And))
                    Where = " WHERE IType LIKE CONCAT(?And, '%'); ";

                // For example, theinvoice "17" with itype "X" produces DELETE FROM invoicesdata
                // WHERE theInvoiceId = ?theInvoiceId AND IType = ?IType;.
                cmd1.CommandText = "DELETE FROM invoicesdata" + Where;
                cmd1.Parameters.Clear();
                // All three parameters are bound every time, and the chosen WHERE clause decides
                // which of them the statement references.
                cmd1.Parameters.Add("?theInvoiceId", MySqlDbType.VarChar).Value = theinvoice;
                cmd1.Parameters.Add("?IType", MySqlDbType.VarChar).Value = itype;
                cmd1.Parameters.Add("?And", MySqlDbType.VarChar).Value = And;
                
                cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
        }
        
        /// <summary>
        /// Returns the first row that matches both the invoice id and the type, or null when none
        /// does. Nothing is caught here, so a database exception reaches the caller.
        /// </summary>
        public static InvoicesData retreiveInvoicesData(string theinvoiceid, string itype, string detid = "")
        {
          
            MySQLClass.cmd3.CommandText = "SELECT * FROM invoicesdata WHERE theInvoiceId = ?theInvoiceId AND IType = ?IType;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add("?theInvoiceId", MySqlDbType.VarChar).Value = theinvoiceid;
            MySQLClass.cmd3.Parameters.Add("?IType", MySqlDbType.VarChar).Value = itype;

            var reader = MySQLClass.cmd3.ExecuteReader();

            List<InvoicesData> Result = new List<InvoicesData>();

            InvoicesData iDataa = null;
            if (reader.Read())
            {
                iDataa = new InvoicesData();

                // Positions 0 to 11 follow the column order used by insert, so SELECT * depends on
                // the table keeping that order.
                iDataa.theInvoiceId = reader.GetValue<string>(0);
                iDataa.DetId = reader.GetInt32(1);
                iDataa.IType = reader.GetValue<string>(2);
                iDataa.data1 = reader.GetValue<string>(3);
                iDataa.data2 = reader.GetValue<string>(4);
                iDataa.data3 = reader.GetValue<string>(5);
                iDataa.data4 = reader.GetValue<string>(6);
                iDataa.data5 = reader.GetValue<string>(7);
                iDataa.data6 = reader.GetValue<string>(8);
                iDataa.data7 = reader.GetValue<string>(9);
                iDataa.data8 = reader.GetValue<string>(10);
                iDataa.data9 = reader.GetValue<string>(11);
                Result.Add(iDataa);

            }
            // The reader has to be closed before cmd3's connection can run another command.
            reader.Close();
            
            return iDataa;
        }
        /// <summary>
        /// Finds the first row of type itype whose data1 equals orderid and whose data5 equals
        /// Stage, and returns null when none matches. Exceptions propagate to the caller.
        /// </summary>
        public static InvoicesData retreiveShoesData(string orderid , string Stage , string itype)
        {

            MySQLClass.cmd3.CommandText =
                @" SELECT * FROM invoicesdata " +
                @" WHERE data1 = ?orderid " +
                @" AND data5 = ?Stage "+
                @" AND IType = ?IType;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add("?orderid", MySqlDbType.VarChar).Value = orderid;
            MySQLClass.cmd3.Parameters.Add("?Stage", MySqlDbType.VarChar).Value = Stage;
            MySQLClass.cmd3.Parameters.Add("?IType", MySqlDbType.VarChar).Value = itype;

            var reader = MySQLClass.cmd3.ExecuteReader();
            
            InvoicesData iDataa = null;
            if (reader.Read())
            {
                iDataa = new InvoicesData();
                
                iDataa.theInvoiceId = reader.GetValue<string>(0);
                iDataa.DetId = reader.GetInt32(1);
                iDataa.IType = reader.GetValue<string>(2);
                iDataa.data1 = reader.GetValue<string>(3);
                iDataa.data2 = reader.GetValue<string>(4);
                iDataa.data3 = reader.GetValue<string>(5);
                iDataa.data4 = reader.GetValue<string>(6);
                iDataa.data5 = reader.GetValue<string>(7);
                iDataa.data6 = reader.GetValue<string>(8);
                iDataa.data7 = reader.GetValue<string>(9);
                iDataa.data8 = reader.GetValue<string>(10);
                iDataa.data9 = reader.GetValue<string>(11);
           
            }
            reader.Close();

            return iDataa;
        }

        /// <summary>
        /// Counts moneydet rows whose parent money row has a moneytype not starting with "Invoice"
        /// and whose moneyid does not appear as theinvoiceid in any AndMoney row of invoicesdata.
        /// Returns 0 if the query fails.
        /// </summary>
        public static int getNewMoneyCount()
        {
            int Result = 0;
            MySqlDataReader reader = null;
            
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT COUNT(mdet.MoneyId) FROM moneydet AS mdet " +
                                              "JOIN money AS m ON m.moneyid = mdet.moneyid " +
                                              "AND m.moneytype NOT LIKE 'Invoice%' " +                                             
                                              " AND mdet.moneyid NOT IN( " +
                                              " SELECT theinvoiceid FROM invoicesdata AS am " +
                                              "WHERE am.itype = 'AndMoney') ; " ;
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    // COUNT without GROUP BY always returns exactly one row, so Read succeeds
                    // whenever the query itself runs.
                    Result = reader.GetInt32(0);
                }
            }
            catch
            {

            }
            finally
            {
                if (reader != null) reader.Close();
            }

            return Result;
        }
        /// <summary>
        /// Returns every matching row rather than only the first, and an empty list when nothing
        /// matches. The detid filter is added only when detid is not blank: "3" appends "AND detid
        /// = ?detid", while "" returns every detail of that invoice and type.
        /// </summary>
        public static List<InvoicesData> retreive(string theinvoiceid , string itype, string detid = "")
        {

            MySQLClass.cmd3.CommandText = "SELECT * FROM invoicesdata WHERE theInvoiceId = ?theInvoiceId AND IType = ?IType "
                + (string.IsNullOrWhiteSpace(detid) ? "" : " AND detid = ?detid ") + ";";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add("?theInvoiceId", MySqlDbType.VarChar).Value = theinvoiceid;
            MySQLClass.cmd3.Parameters.Add("?IType", MySqlDbType.VarChar).Value = itype;
            // ?detid is bound even when the query leaves the detid filter out.
            MySQLClass.cmd3.Parameters.Add("?detid", MySqlDbType.VarChar).Value = detid;

            var reader = MySQLClass.cmd3.ExecuteReader();

            List<InvoicesData> Result = new List<InvoicesData>();

            // Each row becomes a new instance filled in the same column order as
            // retreiveInvoicesData.
            while (reader.Read())
            {
                var iDataa = new InvoicesData();

                iDataa.theInvoiceId = reader.GetValue<string>(0);
                iDataa.DetId = reader.GetInt32(1);
                iDataa.IType = reader.GetValue<string>(2);
                iDataa.data1 = reader.GetValue<string>(3);
                iDataa.data2 = reader.GetValue<string>(4);
                iDataa.data3 = reader.GetValue<string>(5);
                iDataa.data4 = reader.GetValue<string>(6);
                iDataa.data5 = reader.GetValue<string>(7);
                iDataa.data6 = reader.GetValue<string>(8);
                iDataa.data7 = reader.GetValue<string>(9);
                iDataa.data8 = reader.GetValue<string>(10);
                iDataa.data9 = reader.GetValue<string>(11);
                Result.Add(iDataa);

            }
            reader.Close();

            return Result;
        }
    }
}
