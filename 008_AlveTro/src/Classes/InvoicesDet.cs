/*
 * Maps rows of the invoicesdet2 table to InvoicesDet objects and back, each object holding one
 * detail line of the invoice named by theInvoiceId. insert writes one object and takes the
 * generated DetId back, deleteInvoiceDetList removes every row of one invoice, and
 * retreiveInvoiceDetList reads them back in DetId order. All three run through the one command
 * object AlveTro.cmdtemp, so each resets CommandText and clears its parameters before use, and
 * calls must not overlap, for instance by running another statement while a retrieval's reader is
 * still open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using AlveTro;

namespace AlveTro.Classes
{
    /// <summary>
    /// Each property except DumpVal and SerialDumpVal matches a column of the same name; those two
    /// are neither written nor read here.
    /// </summary>
    public class InvoicesDet : ICloneable
    {
        public string DumpVal { get; set; }
        public string SerialDumpVal { get; set; }
        public long theInvoiceId { get; set; }
        public Double Quantity { get; set; }
        public String Status { get; set; }
        public Double Col1 { get; set; }
        public Double Col2 { get; set; }
        public Double Col3 { get; set; }
        public Double Col4 { get; set; }
        public string Col5 { get; set; }
        public string Col6 { get; set; }
        public string SPCol7 { get; set; }
        public string SPCol8 { get; set; }
        public string SPCol9 { get; set; }
        public string Size { get; set; }
        public string Color { get; set; }
        public string tSize { get; set; }
        public string tQnts { get; set; }
        public String InvCost { get; set; }
        public double Price { get; set; }
        public int DetId { get; set; }
        public int StoreId { get; set; }
        public string theItemId { get; set; }
        public Double Used { get; set; }

        // Method to implement ICloneable.Clone
        public object Clone()
        {
            // MemberwiseClone gives a shallow copy, but since every property is a value type or an
            // immutable string, changing the copy's properties leaves the original unchanged.
            return this.MemberwiseClone();
        }

        public InvoicesDet()
        {
            // Text columns start as empty strings rather than null so insert sends a value for
            // each of them; theItemId is not set here and stays null until assigned.
            DumpVal = SPCol9 = SPCol8 = SPCol7 = tQnts = tSize = Size = Color = "";
            InvCost = "0";
            Status = "B";
            Col5 = "";
            Col6 = "";
        }

        public void insert()
        {
            string SQL;
            try
            {
                SQL = "INSERT INTO invoicesdet2  (theInvoiceId, DetId, Quantity, `Status`, Col1, Col2, Col3, Col4, Col5, Col6,SPCol7,SPCol8,SPCol9,Size,Color,tSize,tQnts,InvCost, Price, StoreId, theItemId,Used ) VALUES (?theInvoiceId, ?DetId, ?Quantity, ?Status, ?Col1, ?Col2, ?Col3, ?Col4, ?Col5, ?Col6,?SPCol7,?SPCol8,?SPCol9,?Size,?Color,?tSize,?tQnts,?InvCost, ?Price, ?StoreId, ?theItemId,?Used );";

                // The SELECT runs in the same batch and on the same connection as the INSERT, so
                // LAST_INSERT_ID() reports the id this insert generated; ExecuteScalar returns
                // that value because the INSERT yields no result set.
                SQL += "SELECT LAST_INSERT_ID();";
                MySqlCommand cmdtemp = AlveTro.cmdtemp;
                cmdtemp.CommandText = SQL;
                // The command is shared, so parameters left from its previous use are removed
                // first; the parameters below bind by name, so their order need not follow the
                // column list.
                cmdtemp.Parameters.Clear();
                cmdtemp.Parameters.Add("?theInvoiceId", MySqlDbType.Int64).Value = theInvoiceId;
                cmdtemp.Parameters.Add("?DetId", MySqlDbType.Int32).Value = DetId;
                cmdtemp.Parameters.Add("?Col1", MySqlDbType.Double).Value = Col1;
                cmdtemp.Parameters.Add("?Col2", MySqlDbType.Double).Value = Col2;
                cmdtemp.Parameters.Add("?Col3", MySqlDbType.Double).Value = Col3;
                cmdtemp.Parameters.Add("?Col4", MySqlDbType.Double).Value = Col4;
                cmdtemp.Parameters.Add("?Col5", MySqlDbType.String).Value = Col5;
                cmdtemp.Parameters.Add("?Col6", MySqlDbType.String).Value = Col6;
                cmdtemp.Parameters.Add("?SPCol7", MySqlDbType.String).Value = SPCol7;
                cmdtemp.Parameters.Add("?SPCol8", MySqlDbType.String).Value = SPCol8;
                cmdtemp.Parameters.Add("?SPCol9", MySqlDbType.String).Value = SPCol9;
                cmdtemp.Parameters.Add("?Size", MySqlDbType.String).Value = Size;
                cmdtemp.Parameters.Add("?Color", MySqlDbType.String).Value = Color;
                cmdtemp.Parameters.Add("?tSize", MySqlDbType.String).Value = tSize;
                cmdtemp.Parameters.Add("?tQnts", MySqlDbType.String).Value = tQnts;
                cmdtemp.Parameters.Add("?InvCost", MySqlDbType.String).Value = InvCost;
                cmdtemp.Parameters.Add("?Price", MySqlDbType.Double).Value = Price;
                cmdtemp.Parameters.Add("?StoreId", MySqlDbType.Int32).Value = StoreId;
                cmdtemp.Parameters.Add("?theItemId", MySqlDbType.VarChar).Value = theItemId;
                cmdtemp.Parameters.Add("?Quantity", MySqlDbType.Double).Value = Quantity;
                cmdtemp.Parameters.Add("?Status", MySqlDbType.String).Value = Status;
                cmdtemp.Parameters.Add("?Used", MySqlDbType.Double).Value = Used;
                // DetId is overwritten with the returned id, so after the call the object carries
                // the row's key; the DetId it held before was only sent as a column value.
                DetId = Convert.ToInt32(cmdtemp.ExecuteScalar());
            }
            catch (MySqlException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// that method delete all details of an invoice 
        /// </summary>
        /// <param name="InvoiceID described as long"></param>
        /// <returns boolean >  True if success otherwise False </returns>
        public static bool deleteInvoiceDetList(long InvoiceID)
        {
            try
            {
                MySqlCommand cmdtemp = AlveTro.cmdtemp;
                // Zero matching rows is not an error, so an invoice without details still returns
                // true.
                cmdtemp.CommandText = "DELETE FROM invoicesdet2 WHERE theInvoiceId = ?theInvoiceId;";
                cmdtemp.Parameters.Clear();
                cmdtemp.Parameters.Add("?theInvoiceId", MySqlDbType.Int64).Value = InvoiceID;
                cmdtemp.ExecuteNonQuery();
                // MySQL raises a requested counter below the highest remaining id to one past that
                // id, so this only brings ids back to 1 once the table is empty; the delete's
                // parameter stays on the command but this statement uses none.
                cmdtemp.CommandText = "ALTER TABLE invoicesdet2 AUTO_INCREMENT = 1;";
                cmdtemp.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                // Any exception from either statement gives false, so false can also mean the rows
                // were deleted and only the counter reset failed.
                return false;
            }
        }

        public static List<InvoicesDet> retreiveInvoiceDetList(long InvoiceID)
        {
            var InvList = new List<InvoicesDet>();
            MySqlDataReader DR = null;
            MySqlCommand cmdtemp = AlveTro.cmdtemp;
            // All selected rows share one theInvoiceId, so the ordering is in effect by DetId.
            cmdtemp.CommandText = " SELECT *  FROM invoicesdet2  WHERE theInvoiceId = ?theInvoiceId  ORDER BY theinvoiceid,DetId;";
            cmdtemp.Parameters.Clear();
            cmdtemp.Parameters.Add("?theInvoiceId", MySqlDbType.Int64).Value = InvoiceID;
            try
            {
                // An error while reading is passed on to the caller after the reader is
                // closed.
                DR = cmdtemp.ExecuteReader();
                while (DR.Read())
                {
                    var InvDet = new InvoicesDet();
                    InvDet.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
                    InvDet.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
                    // as string gives null for a NULL column instead of throwing, so text fields
                    // read here may be null even though the constructor sets them to empty; the
                    // typed getters such as GetDouble need a non-null value.
                    InvDet.theItemId = (DR["theItemId"] as string);
                    InvDet.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
                    InvDet.Status = DR.GetString(DR.GetOrdinal("Status"));

                    InvDet.Col1 = DR.GetDouble(DR.GetOrdinal("Col1"));
                    InvDet.Col2 = DR.GetDouble(DR.GetOrdinal("Col2"));
                    InvDet.Col3 = DR.GetDouble(DR.GetOrdinal("Col3"));
                    InvDet.Col4 = DR.GetDouble(DR.GetOrdinal("Col4"));
                    InvDet.Col5 = (DR["Col5"] as string);
                    InvDet.Col6 = (DR["Col6"] as string);

                    InvDet.SPCol7 = (DR["SPCol7"] as string);
                    InvDet.SPCol8 = (DR["SPCol8"] as string);
                    InvDet.SPCol9 = (DR["SPCol9"] as string);

                    InvDet.Size = (DR["Size"] as string);
                    InvDet.Color = (DR["Color"] as string);
                    InvDet.tSize = (DR["tSize"] as string);
                    InvDet.tQnts = (DR["tQnts"] as string);

                    InvDet.InvCost = (DR["InvCost"] as string);
                    InvDet.Price = DR.GetDouble(DR.GetOrdinal("Price"));

                    InvDet.StoreId = DR.GetInt32(DR.GetOrdinal("StoreId"));
                    InvDet.Used = DR.GetDouble(DR.GetOrdinal("Used"));
                    InvList.Add(InvDet);
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                // DR is still null if ExecuteReader itself threw; closing the reader frees the
                // shared connection for the next command.
                if (DR != null)
                    DR.Close();
            }
            // An invoice with no rows yields an empty list, not null.
            return InvList;
        }
    }
}
