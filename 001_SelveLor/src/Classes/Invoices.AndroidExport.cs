/*
 * Builds invoice data for an Android client in two forms: a separator-delimited string, and a list
 * of Invoices objects. It also provides a per-currency totals query for one account. Both export
 * methods read the same look-back option and turn it into a day count. They start with two opening
 * invoices, Buy and Sell, dated that many days back. They then add the database invoices whose ids
 * come from a comma list cleaned by SafeIds and whose date falls inside the window. TotalsSums is
 * separate: it runs a parameterized aggregate on the shared MySQLClass.cmd3.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Classes
{
    public partial class Invoices : ICloneable
    {
        /// <summary>
        /// Keeps only entries that parse as long after trimming spaces and single or double quotes,
        /// and rewrites each from the parsed value, so only the number's text reaches the SQL.
        /// Example: "1, '2',x" gives "1,2".
        /// </summary>
        private static string SafeIds(string Ids)
        {
            List<string> list = new List<string>();
            foreach (string id in Ids.Split(','))
            {
                long val;
                if (long.TryParse(id.Trim().Trim('\'', '"'), out val))
                    list.Add(val.ToString());
            }
            // With no valid id, "-1" is returned so the IN (...) list in the query is never empty,
            // which MySQL would reject as a syntax error.
            return list.Count == 0 ? "-1" : string.Join(",", list);
        }

        /// <summary>
        /// Returns rows joined by GlobalVars.SEPR2 with fields joined by GlobalVars.SEPD2. When
        /// cmd1 is null, the shared MySQLClass.cmd3 runs the query instead. Blank Ids returns only
        /// the two opening rows.
        /// </summary>
        public static string AndroidInvoices(string Ids, string ProfId, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            string res = "";

            int getmonth = 0; ;

            AndroidProfiles AP = AndroidProfiles.GetProfileById(ProfId);

            // The look-back option comes from the Android profile when ProfId finds one, otherwise
            // from the system-wide options.
            string monthday = AP == null ? SystemOptions.GetVal("Android-GetData-InMonth") : AndroidSystemOptions.GetOptionValue("Android-GetData-InMonth", AP.ProfileID);



            // A value containing d is a day count; otherwise it is a month count taken as 30 days.
            // For example, "15d" gives 15 and "2" gives 60. Any other text makes int.Parse throw.
            if (monthday.ToLower().Contains("d"))
                getmonth = int.Parse(monthday.ToLower().Replace("d", ""));
            else
                getmonth = int.Parse(monthday) * 30;

            // The two opening rows use id 0, the current user's default capital account, an empty
            // note and the window start as both dates. Their field order must match the order
            // written for database rows below.
            res += "0" + GlobalVars.SEPD2;
            res += UserParameter.CurrentUser.DefCapitalAcc + GlobalVars.SEPD2;
            res += "".Replace(Environment.NewLine, "") + GlobalVars.SEPD2;
            res += DateTime.Now.AddDays(-getmonth).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2;
            res += DateTime.Now.AddDays(-getmonth).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2;
            res += "Buy" + GlobalVars.SEPD2;
            res += "فاتورة شراء افتتاحية" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "1" + GlobalVars.SEPD2;
            res += GlobalVars.SEPR2;
            res += "0" + GlobalVars.SEPD2;
            res += UserParameter.CurrentUser.DefCapitalAcc + GlobalVars.SEPD2;
            res += "".Replace(Environment.NewLine, "") + GlobalVars.SEPD2;
            res += DateTime.Now.AddDays(-getmonth).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2;
            res += DateTime.Now.AddDays(-getmonth).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2;
            res += "Sell" + GlobalVars.SEPD2;
            res += "فاتورة بيع افتتاحية" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "0" + GlobalVars.SEPD2;
            res += "1" + GlobalVars.SEPD2;
            res += GlobalVars.SEPR2;


            // Checked only after the opening rows are built, so those rows are returned even when
            // there are no ids.
            if (Ids.Trim() == "")
                return res;

            string query;
            // The date filter uses the same day count as the opening rows, so only invoices dated
            // on or after the window start are returned. Ordering by id gives a stable row order.
            query = " SELECT invoiceid,theaccountid,InvoiceNote,InvoiceDate,GetDate,  invoiceType, ManualId,MaintenanceId,ResourceId,totValue,TaxId,DiscountId,IFNULL(DiscountValue,'0'),  theProjectId,ImagesCount  FROM invoices AS i  WHERE DATE(i.invoicedate) >= DATE(DATE_ADD(NOW(), INTERVAL -1*" + getmonth + " DAY)) and i.invoiceid in (" + SafeIds(Ids) + ") ORDER BY invoiceid ASC;";
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
                if (cmd1 == null)
                {
                    MySQLClass.cmd3.CommandText = query;
                    Reader = MySQLClass.cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = query;
                    Reader = cmd1.ExecuteReader();
                }
                while (Reader.Read())
                {
                    // Fields 0 to 13 are written in select order. The last written field is
                    // followed by the row separator instead of the field separator. ImagesCount,
                    // the fifteenth column, is not part of this string.
                    res += Reader.GetValue<string>(0) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(1) + GlobalVars.SEPD2;
                    // Line breaks are stripped from the note so each invoice stays on one line of
                    // output.
                    res += (Reader.GetValue<string>(2) ?? "").Replace(Environment.NewLine, "").Replace("\n", "").Replace("\r", "") + GlobalVars.SEPD2;
                    res += Reader.GetDateTime(3).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2;
                    res += Reader.GetDateTime(4).ToString(GlobalVars.DateTimeFormat) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(5) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(6) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(7) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(8) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(9) + GlobalVars.SEPD2; ;
                    res += Reader.GetValue<string>(10) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(11) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(12) + GlobalVars.SEPD2;
                    res += Reader.GetValue<string>(13) + GlobalVars.SEPR2;
                }
                // Drops the final character of the string, which ends with the row separator after
                // the last row.
                if (!res.Trim().Equals(""))
                    res = res.Substring(0, res.Length - 1);
                else
                    res = " ";



            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                // The reader is closed in finally so the command can run another query after a
                // read error. Exceptions still reach the caller through the rethrow.
                if (Reader != null) Reader.Close();
            }
            return res;
        }
        /// <summary>
        /// Selects the same invoices as AndroidInvoices but returns Invoices objects, including
        /// ImagesCount. cmd1 is used directly here. A null cmd1 or any other exception lands in the
        /// empty catch, and the method returns null instead of the list.
        /// </summary>
        public static async Task<List<Invoices>> ExportAndroidInvoices(string Ids, string ProfId, MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            int getmonth = 0; ;

            AndroidProfiles AP = AndroidProfiles.GetProfileById(ProfId);

            string monthday = AP == null ? SystemOptions.GetVal("Android-GetData-InMonth") : AndroidSystemOptions.GetOptionValue("Android-GetData-InMonth", AP.ProfileID);



            if (monthday.ToLower().Contains("d"))
                getmonth = int.Parse(monthday.ToLower().Replace("d", ""));
            else
                getmonth = int.Parse(monthday) * 30;


            // These two objects mirror the opening rows of the string export, with project id 1
            // set directly.
            Invoices inBuyFirst = new Invoices();
            inBuyFirst.InvoiceId = 0;
            inBuyFirst.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
            inBuyFirst.InvoiceDate = DateTime.Now.AddDays(-getmonth);
            inBuyFirst.GetDate = DateTime.Now.AddDays(-getmonth);
            inBuyFirst.invoiceType = "Buy";
            inBuyFirst.ManualId = "فاتورة شراء افتتاحية";
            inBuyFirst.DiscountValue = "0";
            inBuyFirst.theProjectId = 1;

            Invoices inSellFirst = new Invoices();
            inSellFirst.InvoiceId = 0;
            inSellFirst.theAccountId = UserParameter.CurrentUser.DefCapitalAcc;
            inSellFirst.InvoiceDate = DateTime.Now.AddDays(-getmonth);
            inSellFirst.GetDate = DateTime.Now.AddDays(-getmonth);
            inSellFirst.invoiceType = "Sell";
            inSellFirst.ManualId = "فاتورة بيع افتتاحية";
            inSellFirst.DiscountValue = "0";
            inSellFirst.theProjectId = 1;
            List<Invoices> ListInvoices = new List<Invoices>();

            ListInvoices.Add(inBuyFirst);
            ListInvoices.Add(inSellFirst);



            // As in the string export, blank Ids returns just the two opening invoices.
            if (Ids.Trim() == "")
                return ListInvoices;

            string query;
            query = " SELECT invoiceid,theaccountid,InvoiceNote,InvoiceDate,GetDate,  invoiceType, ManualId,MaintenanceId,ResourceId,totValue,TaxId,DiscountId,IFNULL(DiscountValue,'0'),  theProjectId,ImagesCount  FROM invoices AS i  WHERE DATE(i.invoicedate) >= DATE(DATE_ADD(NOW(), INTERVAL -1*" + getmonth + " DAY)) and i.invoiceid in (" + SafeIds(Ids) + ") ORDER BY invoiceid ASC;";
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
                cmd1.CommandText = query;
                Reader = (MySql.Data.MySqlClient.MySqlDataReader)await cmd1.ExecuteReaderAsync();
                while (Reader.Read())
                {
                    // i advances once per getter, so the getter order must match the SELECT column
                    // order. A NULL in a column read by a typed getter such as GetInt32 throws,
                    // which leads to the null result.
                    int i = 0;
                    Invoices res = new Invoices();
                    res.InvoiceId = Reader.GetInt64(i++);
                    res.theAccountId = Reader.GetValue<string>(i++);
                    res.InvoiceNote = Reader.GetValue<string>(i++);
                    res.InvoiceDate = Reader.GetDateTime(i++);
                    res.GetDate = Reader.GetDateTime(i++);
                    res.invoiceType = Reader.GetValue<string>(i++);
                    res.ManualId = Reader.GetValue<string>(i++);
                    res.MaintenanceId = Reader.GetInt32(i++);
                    res.ResourceId = Reader.GetInt32(i++);
                    res.totValue = Reader.GetDouble(i++);
                    res.TaxId = Reader.GetInt32(i++);
                    res.DiscountId = Reader.GetInt32(i++);
                    res.DiscountValue = Reader.GetValue<string>(i++);
                    res.theProjectId = Reader.GetInt64(i++);
                    res.ImagesCount = Reader.GetInt32(i++);
                    ListInvoices.Add(res);
                }
                // Returning inside try still runs finally, so the reader is closed first.
                return ListInvoices;
            }
            catch (Exception ex)
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return null;
        }

        /// <summary>
        /// Returns four totals for one account in the order of the aliased columns: shekel, dinar,
        /// dollar, euro. from is bound as a parameter and compared with DATE().
        /// </summary>
        public static double[] TotalsSums(string AccId, string from)
        {
            double[] res = new double[4];
            // A template with three placeholders: XXX for an extra currency filter, YYY for the
            // date comparison, and currval for the divisor of the negative sum. Each filled copy
            // yields the absolute value of positive minus negative amounts, or 0 when no rows
            // match.
            string source =
                                                                     " (SELECT ABS(IFNULL(SUM(mdet.moneypos)-SUM(mdet.moneyneg)/currval,0)) AS tot " +
                                                                     " FROM moneydet AS mdet JOIN money AS m ON mdet.moneyid = m.moneyid " +
                                                                     " WHERE DATE(m.moneydate) YYY DATE(@from) " +
                                                                     " AND mdet.theaccountid = @accId " +
                                                                     " XXX ) ";

            // The shekel column is all entries up to and including the date, minus entries on that
            // exact day whose currency id is not 1. The dinar, dollar and euro columns cover only
            // entries on that exact day with currency id 2, 3 and 4 respectively.
            MySQLClass.cmd3.CommandText = " SELECT " +
                                            "SUM(شيكل)," +
                                            "SUM(دينار)," +
                                            "SUM(دولار)," +
                                            "SUM(يورو)" +
                                            " FROM ( " +
                                            "SELECT " + Environment.NewLine +
                                            source.Replace("XXX", "").Replace("YYY", "<=").Replace("currval", "1") + " - " + source.Replace("XXX", "AND m.currid != '1'").Replace("YYY", "=").Replace("currval", "1") + " AS 'شيكل', " + Environment.NewLine +
                                            source.Replace("XXX", "AND m.currid = '2'").Replace("YYY", "=") + " AS 'دينار', " + Environment.NewLine +
                                            source.Replace("XXX", "AND m.currid = '3'").Replace("YYY", "=") + " AS 'دولار', " + Environment.NewLine +
                                            source.Replace("XXX", "AND m.currid = '4'").Replace("YYY", "=") + " AS 'يورو' " + Environment.NewLine +
                                            " ) AS res " + Environment.NewLine;
            // Cleared first because cmd3 is shared and may still hold parameters from another
            // query.
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd3.Parameters.AddWithValue("@accId", AccId);


            MySql.Data.MySqlClient.MySqlDataReader Reader = null;

            try
            {
                Reader = MySQLClass.cmd3.ExecuteReader();
                // If there is no row the array stays at zeros; an error is passed on to the caller.
                // The sums are read with GetDouble.
                if (Reader.Read())
                {
                    res[0] = Reader.GetDouble(0);
                    res[1] = Reader.GetDouble(1);
                    res[2] = Reader.GetDouble(2);
                    res[3] = Reader.GetDouble(3);
                }

            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                if (Reader != null) Reader.Close();
                // Cleared again so @from and @accId do not carry over into the next query run on
                // cmd3.
                MySQLClass.cmd3.Parameters.Clear();
            }

            return res;
        }
    }
}
