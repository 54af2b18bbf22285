/*
 * Holds transport records (pay type, from and to places, address, deposits, phone and note) tied
 * to an invoice through theInvoiceId, in the Transport table. Writes go through the shared
 * MySQLClass.cmd1 with text fields as parameters and numbers formatted into the SQL.
 * RetrieveTransport finds the record for one invoice, and AllTransport lists records whose invoice
 * falls on a given day for a given resource, then loads each linked invoice into the Invoices
 * property after its own reader is closed.
 */
using System;
using System.Collections.Generic;
using System.Web;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class Transport
    {
        /// <summary>
        /// Column order here matches the running index i in both readers.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS Transport (Id BIGINT AUTO_INCREMENT,PayType INT,TFrom VARCHAR(100),TTo VARCHAR(100),Address VARCHAR(100),Deposits VARCHAR(100),Tel VARCHAR(30),Note VARCHAR(500),theInvoiceId BIGINT,PRIMARY KEY(Id)) ENGINE = MyISAM DEFAULT CHARSET=utf8;";
        
        public long Id { get; set; }

        public int PayType { get; set; }

        public string TFrom { get; set; }

        public string TTo { get; set; }

        public string Address { get; set; }

        public string Deposits { get; set; }

        public string Tel { get; set; }

        public string Note { get; set; }

        public long theInvoiceId { get; set; }
        
        /// <summary>
        /// Loaded invoice for theInvoiceId; only AllTransport fills it.
        /// </summary>
        public Invoices Invoices { get; set; }


        /// <summary>
        /// Every field starts at zero or empty text, and Invoices starts as a fresh instance, so it
        /// is not null after construction.
        /// </summary>
        public Transport()
        {
            Id = 0;
            PayType = 0;
            TFrom = "";
            TTo = "";
            Address = "";
            Deposits = "";
            Tel = "";
            Note = "";
            theInvoiceId = 0;
            Invoices = new Invoices();
        }

        public bool Insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@TFrom", TFrom);
                MySQLClass.cmd1.Parameters.AddWithValue("@TTo", TTo);
                MySQLClass.cmd1.Parameters.AddWithValue("@Address", Address);
                MySQLClass.cmd1.Parameters.AddWithValue("@Deposits", Deposits);
                MySQLClass.cmd1.Parameters.AddWithValue("@Tel", Tel);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                // String.Format fills only {0} (PayType) and {7} (theInvoiceId); the text fields
                // are bound through the parameters added above. Any exception gives false and
                // leaves Id unchanged.
                MySQLClass.cmd1.CommandText =
                    " INSERT INTO Transport (PayType,TFrom,TTo,Address,Deposits,Tel,Note,theInvoiceId) VALUES " +
                    String.Format("('{0}',@TFrom,@TTo,@Address,@Deposits,@Tel,@Note,'{7}');", PayType, TFrom, TTo, Address,
                        Deposits, Tel, Note, theInvoiceId);
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch
            {
                return false;
            }
        }

        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@TFrom", TFrom);
                MySQLClass.cmd1.Parameters.AddWithValue("@TTo", TTo);
                MySQLClass.cmd1.Parameters.AddWithValue("@Address", Address);
                MySQLClass.cmd1.Parameters.AddWithValue("@Deposits", Deposits);
                MySQLClass.cmd1.Parameters.AddWithValue("@Tel", Tel);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                // PayType, theInvoiceId and Id are written into the SQL text; the text fields come
                // from parameters.
                MySQLClass.cmd1.CommandText =
                    " UPDATE Transport SET " +
                    " PayType = '" + PayType + "', " +
                    " TFrom = @TFrom, " +
                    " TTo = @TTo, " +
                    " Address = @Address, " +
                    " Deposits = @Deposits, " +
                    " Tel = @Tel, " +
                    " Note = @Note, " +
                    " theInvoiceId = '" + theInvoiceId + "' " +
                    " WHERE Id = '" + Id + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes by the id string given, not by the object's Id.
        /// </summary>
        public static bool Delete(string id)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
                MySQLClass.cmd1.CommandText =
                    "DELETE FROM Transport WHERE Id = @id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first record whose invoice id matches, or null when there is none or the
        /// query fails. When cmd1 is null the shared command is used.
        /// </summary>
        public static Transport RetrieveTransport(string OrderId, MySqlCommand cmd1 = null)
        {
            if(cmd1 == null) cmd1 = MySQLClass.cmd1;

            Transport returnValue = null;
            MySqlDataReader dataReader = null;

            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@OrderId", OrderId);
            // The order id is matched against the invoice the trip is linked to.
            cmd1.CommandText = "SELECT * FROM Transport WHERE theInvoiceId = @OrderId;";
            try
            {
                dataReader = cmd1.ExecuteReader();
                if (dataReader.Read())
                {
                    returnValue = new Transport();
                    // i steps through columns 0 to 8 in table order, so adding a column in the
                    // middle of the table means shifting these reads.
                    int i = 0;
                    returnValue.Id = dataReader.GetInt64(i++);
                    returnValue.PayType = dataReader.GetInt32(i++);
                    returnValue.TFrom = dataReader.GetValue<string>(i++);
                    returnValue.TTo = dataReader.GetValue<string>(i++);
                    returnValue.Address = dataReader.GetValue<string>(i++);
                    returnValue.Deposits = dataReader.GetValue<string>(i++);
                    returnValue.Tel = dataReader.GetValue<string>(i++);
                    returnValue.Note = dataReader.GetValue<string>(i++);
                    returnValue.theInvoiceId = dataReader.GetInt64(i++);
                }
            }
            catch (Exception ex) { }
            finally
            {
                if (dataReader != null)
                    dataReader.Close();
            }
            return returnValue;
        }

        /// <summary>
        /// Lists records whose invoice is on the same day as date and has resourceid equal to
        /// carid, optionally only the ids in the comma list withid. With all set, a blank record is
        /// put first when any rows are found.
        /// </summary>
        public static List<Transport> AllTransport(string carid, string date, bool all = false, string withid = "")
        {
            List<Transport> Trans = new List<Transport>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@date", date);
            MySQLClass.cmd1.Parameters.AddWithValue("@carid", carid);
            // The date and resource conditions sit in the JOIN's ON clause, so they filter rows
            // just as a WHERE would; transports without a matching invoice drop out.
            MySQLClass.cmd1.CommandText = "SELECT tr.*" +
                                          " FROM Transport AS tr" +
                                          " JOIN invoices as i" +
                                          " ON i.invoiceid = tr.theinvoiceid " +
                                          " AND DATE(i.invoicedate) = DATE(@date) and i.resourceid = @carid " +
                                          (withid != "" ? " WHERE tr.id in (" + IdListParameters(MySQLClass.cmd1, withid) + ") " : "") +
                                          " ORDER BY Id; ";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            // The blank entry is added only when the query has rows, so an empty result stays
            // empty.
            if (all)
                if (dataReader.HasRows)
                {
                    Transport tr = new Transport();
                    tr.Id = 0;
                    tr.PayType = 0;
                    tr.TFrom = "";
                    tr.TTo = "";
                    tr.Address = "";
                    tr.Deposits = "";
                    tr.Tel = "";
                    tr.Note = "";
                    tr.theInvoiceId = 0;
                    Trans.Add(tr);
                }

            while (dataReader.Read())
            {
                Transport tr = new Transport();
                int i = 0;
                tr.Id = dataReader.GetInt64(i++);
                tr.PayType = dataReader.GetInt32(i++);
                tr.TFrom = dataReader.GetValue<string>(i++);
                tr.TTo = dataReader.GetValue<string>(i++);
                tr.Address = dataReader.GetValue<string>(i++);
                tr.Deposits = dataReader.GetValue<string>(i++);
                tr.Tel = dataReader.GetValue<string>(i++);
                tr.Note = dataReader.GetValue<string>(i++);
                tr.theInvoiceId = dataReader.GetInt64(i++);

                Trans.Add(tr);
            }
            // The reader must be closed before the loop below, because the connection cannot run
            // another command while a reader is open.
            dataReader.Close();

            foreach (Transport tr in Trans)
            {
                // Records with invoice id 0, such as the blank first entry, skip the lookup and
                // keep the empty Invoices made by the constructor.
                if(tr.theInvoiceId != 0)
                    tr.Invoices = Classes.Invoices.retreiveInvoice(tr.theInvoiceId);
            }
            
            return Trans;
        }

        private static string IdListParameters(MySqlCommand cmd, string ids)
        {
            string[] parts = ids.Split(',');
            string[] names = new string[parts.Length];
            for (int n = 0; n < parts.Length; n++)
            {
                names[n] = "@withid" + n;
                cmd.Parameters.AddWithValue(names[n], parts[n].Trim());
            }
            return string.Join(",", names);
        }

    }
}
