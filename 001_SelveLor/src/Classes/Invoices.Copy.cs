using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    public partial class Invoices
    {
        /// <summary>
        /// Returns the item ids on the given return invoice that appear on no closed invoice of
        /// InvType for the same account. Any exception is swallowed, so a failing query returns an
        /// empty or partial list that looks the same as "all items matched".
        /// </summary>
        public static async Task<List<string>> IsItemNotExistInInvoiceSameAcc(long ReturnInvoiceId, string InvType, MySqlCommand cmd)
        {
            cmd.CommandText = @"
                SELECT rs.theitemid, rs.quantity AS ReturnQuantity
                FROM invoicesdet AS rs
                WHERE rs.theinvoiceid = @ReturnInvoiceId
                  AND rs.theitemid NOT IN (
                        SELECT idet.theitemid
                        FROM invoices AS i
                        JOIN invoicesdet AS idet ON idet.theinvoiceid = i.invoiceid
                        JOIN invoiceclosed AS icls ON icls.theinvoiceid = i.invoiceid
                        WHERE i.invoicetype = @InvType
                          AND icls.IsClosed = TRUE
                          AND i.theaccountid = (
                              SELECT theaccountid FROM invoices WHERE invoiceid = @ReturnInvoiceId
                          )
                    );
                ";
            DbDataReader Reader = null;
            List<string> items = new List<string>();

            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@ReturnInvoiceId", ReturnInvoiceId);
            cmd.Parameters.AddWithValue("@InvType", InvType);
            try
            {
                Reader = await cmd.ExecuteReaderAsync();
                while (await Reader.ReadAsync())
                {
                    // Only column 0, the item id, is read; ReturnQuantity is selected but not
                    // used.
                    items.Add(Reader.GetString(0));
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return items;
        }

        /// <summary>
        /// A copy of the invoice: with shallow its lines are the same objects in a new list, else
        /// the lines are copied too, so changing the copy leaves the invoice as it is.
        /// </summary>
        public static Invoices CopyInvoice(Invoices invoice, bool shallow)
        {
            if (invoice == null) return null;
            if (!shallow) return Global.Functions.CopyObject(invoice);
            Invoices copy = (Invoices)invoice.Clone();
            copy.InvoiceDetailList = new List<InvoicesDet>(invoice.InvoiceDetailList);
            return copy;
        }
    }
}
