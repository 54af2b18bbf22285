/*
 * Saves an invoice with its detail rows and keeps its linked money record in step, and gives
 * several ways to delete invoices together with their details, cost links and money rows.
 * InsertInvoice writes or updates the invoice first. When GlobalVars.FIFO and Connect are both
 * set, it then rebuilds the cost links, and after that fills a Money object from this invoice and
 * inserts or updates it. Types Sell, Machine and returnBuy take a cost-detail path whose computed
 * Value goes into the money data; every other type relinks buy details by item and store instead.
 * When no command is passed, all members share the static MySQLClass.cmd1 and overwrite its
 * CommandText, so its text holds only the most recent batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;

namespace SelveLor.Classes
{
    public partial class Invoices : ICloneable
    {
        #region InsertInvoice

        /// <summary>
        /// Saves this invoice in add or edit mode. A null cmd1 falls back to the shared command,
        /// and a userid of 0 falls back to the current user. An empty theID numbers the money text
        /// from Money.getTypeCount. Connect set to false skips all cost linking even when FIFO is
        /// on.
        /// </summary>
        public void InsertInvoice(Enums.FormType mode, string theID = "",
            MySqlCommand cmd1 = null, double disc = 0.0, double tax = 0.0, string disid = "0", string taxid = "0",
            int currid = 1, double currval = 1.0, int userid = 0, int storeId = 1, InvoicesData invmoney = null,
            bool Paid = false, bool Connect = true, string ConnItemId = "", double dofaa = 0, List<MoneyDet> listCostmdets = null, string CostsAccid = "")
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            if (userid == 0)
                userid = UserParameter.CurrentUser.UserId;

            if (mode == Enums.FormType._ADD)
            {
                // In this branch the Value returned by the linking call is what reaches the money
                // builder. It stays 0 when FIFO or Connect is off.
                if (invoiceType == "Sell" || invoiceType == "Machine" || invoiceType == "returnBuy")
                {
                    double Value = 0;

                    insert(cmd1, "invoices", "invoicesdet");

                    if ((GlobalVars.FIFO) && Connect)
                    {
                        List<CostsDet> listc = CostsDet.costsdetsFromInvoice(this, cmd1);

                        // CommissionDet is read as a pair. If either entry is -1, plain linking is
                        // used; otherwise both entries go to the commission variant.
                        if (CommissionDet[0] == -1 || CommissionDet[1] == -1)
                            Value = putConnectionOn(listc, this, storeId, cmd1);
                        else
                            Value = putConnectionOnCommision(listc, CommissionDet[0], CommissionDet[1], storeId, cmd1);

                        // The cost rows are inserted only after putConnectionOn or
                        // putConnectionOnCommision has worked on the same list.
                        insertCostsDets(listc, cmd1);
                    }

                    Money m = new Money();

                    m.CurrVal = currval;
                    m.CurrId = currid;

                    // With the ITQAN2024 flag set, MoneyHelper24 builds the money data and
                    // receives neither Paid nor dofaa. Otherwise Money.putMoneyData receives both,
                    // with false in the following slot for a new record.
                    if (Global.Vars.ITQAN2024)
                        Helper.MoneyHelper24.PutMoneyData(m, this, Value, tax, disc, disid, taxid, 0, cmd1);
                    else
                        Money.putMoneyData(m, this, cmd1, Value, tax, disc, disid, taxid, Paid, false, dofaa);

                    // Cost detail lines from listCostmdets and CostsAccid are added after the main
                    // money data has been filled.
                    Money.putCostDetsData(m, this, listCostmdets, CostsAccid);

                    m.MoneyUserId = userid;
                    // The money text is a fixed prefix, then the localized invoice type, then a
                    // number. It is built before m.Insert, so getTypeCount runs against the rows
                    // already stored.
                    if (theID.Equals(""))
                        m.MoneyString = "فاتورة " + Functions.getLangStr(invoiceType, "") + " رقم " +
                                        Money.getTypeCount(m.MoneyType, cmd1).ToString();
                    else
                        m.MoneyString = "فاتورة " + Functions.getLangStr(invoiceType, "") + " رقم " + theID;

                    m.Insert(cmd1, "money", "moneydet");

                    // invmoney is given m.MoneyId, read after m.Insert, as its theInvoiceId.
                    if (invmoney != null)
                    {
                        invmoney.theInvoiceId = m.MoneyId.ToString();
                        invmoney.insert();
                    }
                }
                else
                {
                    // Types other than Sell, Machine and returnBuy take this branch. The invoice
                    // is written first, and the buy details of its items are relinked afterwards.
                    insert(cmd1, "invoices", "invoicesdet");

                    if ((GlobalVars.FIFO) && Connect)
                    {
                        // The dictionary acts as a set of item ids, so each item is queried once.
                        // For example, details for items A, A and B give two lookups, not three.
                        Dictionary<string, string> itemids = new Dictionary<string, string>();

                        foreach (InvoicesDet id in InvoiceDetailList)
                        {
                            itemids[id.theItemId] = "";
                        }

                        List<InvoicesDet> dets = new List<InvoicesDet>();

                        foreach (string it in itemids.Keys)
                        {
                            // Buy details for each item in storeId are gathered into one list, and
                            // putConnectionsUsing then relinks them together.
                            dets.AddRange(InvoicesDet.GetBuyInvoiceDetailByItemIdAndStoreId(it, storeId, cmd1));
                        }

                        putConnectionsUsing(dets, cmd1);
                    }

                    Money m = new Money();

                    m.CurrVal = currval;
                    m.CurrId = currid;

                    // No cost value is computed on this path, so 0 is passed as the value.
                    if (Global.Vars.ITQAN2024)
                        Helper.MoneyHelper24.PutMoneyData(m, this, 0, tax, disc, disid, taxid, 0, cmd1);
                    else
                        Money.putMoneyData(m, this, cmd1, 0, tax, disc, disid, taxid, Paid, false, dofaa);

                    Money.putCostDetsData(m, this, listCostmdets, CostsAccid);

                    m.MoneyUserId = userid;

                    // A money record is inserted only when the builders produced detail lines.
                    // With none, no money row is written and invmoney is not saved.
                    if (m.MoneyDetailList.Count != 0)
                    {
                        if (theID.Equals(""))
                            m.MoneyString = "فاتورة " + Functions.getLangStr(invoiceType, "") + " رقم " +
                                            Money.getTypeCount(m.MoneyType, cmd1).ToString();
                        else
                            m.MoneyString = "فاتورة " + Functions.getLangStr(invoiceType, "") + " رقم " +
                                            theID;

                        m.Insert(cmd1, "money", "moneydet");

                        if (invmoney != null)
                        {
                            invmoney.theInvoiceId = m.MoneyId.ToString();
                            invmoney.insert();
                        }
                    }
                }
            }
            else if (mode == Enums.FormType._EDIT)
            {
                // An edited invoice with no detail rows is forced to a zero total before it is
                // updated and before its money is rebuilt.
                if (InvoiceDetailList.Count == 0)
                    totValue = 0;

                if (invoiceType == "Sell" || invoiceType == "Machine" || invoiceType == "returnBuy")
                {
                    double Value = 0;

                    // The stored cost links are removed and every detail's Used is reset to 0
                    // before the update. Relinking then starts from zero rather than adding to the
                    // counts left by the earlier save.
                    if ((GlobalVars.FIFO) && Connect)
                    {
                        removeConnections(CostsDet.retreiveCostsDetList(InvoiceId, cmd1), cmd1);
                    }

                    InvoiceDetailList.ForEach(it => it.Used = 0);

                    update(cmd1, "invoices", "invoicesdet");

                    if ((GlobalVars.FIFO) && Connect)
                    {
                        List<CostsDet> list = CostsDet.costsdetsFromInvoice(this, cmd1);

                        // Relinking on edit uses the storeId that was passed, as in add mode.
                        Value = putConnectionOn(list, this, storeId, cmd1);

                        insertCostsDets(list, cmd1);
                    }

                    // Edit mode looks up the money already tied to InvoiceId. When none exists,
                    // one is built as in add mode, but it is always numbered by getTypeCount and
                    // ignores theID.
                    Money m = Money.getMoneyFromInvoiceId(InvoiceId, cmd1, "money", "moneydet");

                    if (m == null)
                    {
                        m = new Money();

                        m.CurrVal = currval;
                        m.CurrId = currid;

                        if (Global.Vars.ITQAN2024)
                            Helper.MoneyHelper24.PutMoneyData(m, this, Value, tax, disc, disid, taxid, 0, cmd1);
                        else
                            Money.putMoneyData(m, this, cmd1, Value, tax, disc, disid, taxid, Paid, false, dofaa);

                        Money.putCostDetsData(m, this, listCostmdets, CostsAccid);

                        m.MoneyUserId = userid;

                        m.MoneyString = "فاتورة " + Functions.getLangStr(invoiceType, "") + " رقم " +
                                        Money.getTypeCount(m.MoneyType, cmd1).ToString();

                        m.Insert(cmd1, "money", "moneydet");
                    }
                    else
                    {
                        // The existing money record is refilled in place. The legacy builder gets
                        // true in the flag slot and 0 for dofaa, unlike the new-record path, and
                        // the record is then saved with Update.
                        m.CurrVal = currval;
                        m.CurrId = currid;

                        if (Global.Vars.ITQAN2024)
                            Helper.MoneyHelper24.PutMoneyData(m, this, Value, tax, disc, disid, taxid, 0, cmd1);
                        else
                            Money.putMoneyData(m, this, cmd1, Value, tax, disc, disid, taxid, Paid, true, 0);

                        Money.putCostDetsData(m, this, listCostmdets, CostsAccid);

                        m.MoneyUserId = userid;

                        m.Update(cmd1, "money", "moneydet");
                    }

                    // In edit mode invmoney is saved whether the money record was just created or
                    // already existed.
                    if (invmoney != null)
                    {
                        invmoney.theInvoiceId = m.MoneyId.ToString();
                        invmoney.insert();
                    }
                }
                else
                {
                    // count remembers how many cost links existed before this edit. After
                    // relinking, the first count entries of list are updated and the rest are
                    // inserted.
                    int count = 0;

                    List<CostsDet> list = null;

                    if ((GlobalVars.FIFO) && Connect)
                    {
                        list = new List<CostsDet>();
                        // Existing links are collected one detail at a time through
                        // hasConnectionWith with InvoiceId and DetId. This call takes no command
                        // argument.
                        foreach (InvoicesDet det in InvoiceDetailList)
                            list.AddRange(CostsDet.hasConnectionWith(InvoiceId, det.DetId));

                        count = list.Count();

                        // The links are removed from the database, but list is kept in memory and
                        // reused for relinking below.
                        removeConnections(list, cmd1);
                    }

                    InvoiceDetailList.ForEach(it => it.Used = 0);

                    update(cmd1, "invoices", "invoicesdet");

                    Money m = Money.getMoneyFromInvoiceId(InvoiceId, cmd1, "money", "moneydet");
                    if (m == null)
                    {
                        m = new Money();

                        m.CurrVal = currval;
                        m.CurrId = currid;

                        // The legacy builder here receives totValue with zero tax and discount and
                        // empty ids, so tax, disc, disid and taxid are ignored. The ITQAN2024 path
                        // still passes them.
                        if (Global.Vars.ITQAN2024)
                            Helper.MoneyHelper24.PutMoneyData(m, this, 0, tax, disc, disid, taxid, 0, cmd1);
                        else
                            Money.putMoneyData(m, this, cmd1, totValue, 0, 0, "", "", Paid, false, dofaa);

                        Money.putCostDetsData(m, this, listCostmdets, CostsAccid);

                        m.MoneyUserId = userid;

                        m.MoneyString = "فاتورة " + Functions.getLangStr(invoiceType, "") + " رقم " +
                                        Money.getTypeCount(m.MoneyType, cmd1).ToString();

                        m.Insert(cmd1, "money", "moneydet");
                    }
                    else
                    {
                        m.CurrVal = currval;
                        m.CurrId = currid;

                        // An existing money record on this path is refilled without
                        // putCostDetsData, so its cost detail lines are not rebuilt.
                        if (Global.Vars.ITQAN2024)
                            Helper.MoneyHelper24.PutMoneyData(m, this, 0, tax, disc, disid, taxid, 0, cmd1);
                        else
                            Money.putMoneyData(m, this, cmd1, totValue, 0, 0, "", "", Paid, true, 0);

                        m.MoneyUserId = userid;

                        m.Update(cmd1, "money", "moneydet");
                    }

                    if (invmoney != null)
                    {
                        invmoney.theInvoiceId = m.MoneyId.ToString();
                        invmoney.insert();
                    }

                    // The kept links are relinked with store 1 and the extra true flag. Say count
                    // is 3 and list now holds 5 entries: indices 0 to 2 are updated and indices 3
                    // and 4 are inserted as new rows.
                    if ((GlobalVars.FIFO) && Connect)
                    {
                        putConnectionOn(list, this, 1, cmd1, true);

                        for (int is0 = 0; is0 < list.Count; is0++)
                        {
                            CostsDet det = list[is0];
                            if (is0 < count)
                                det.update(cmd1);
                            else
                                det.insert(cmd1);
                        }
                    }

                    // The invoice is reloaded into this object, so putConnectionsUsing works on
                    // the detail list as it was saved rather than on the in-memory copy.
                    retreiveInvoice(this, InvoiceId, cmd1);

                    if ((GlobalVars.FIFO) && Connect)
                        putConnectionsUsing(InvoiceDetailList, storeId, cmd1);
                }
            }

            // After either mode, a message box asks the user to contact the administrator. This
            // happens when SaveQueries is on, STN is off and Items.ItemsCheckErrors returns true.
            if (Global.Vars.SaveQueries && !GlobalVars.STN && Items.ItemsCheckErrors())
            {
                MessageBox.Show("الرجاء الإتصال بالمسؤول");
            }
        }

        #endregion

        #region DeleteAll & PermenantDelete

        /// <summary>
        /// With restartAutoIncrement set, invoices and money are truncated, which also resets their
        /// auto-increment counters; otherwise their rows are deleted. The detail, data and cost
        /// tables are deleted in both cases. Any exception is swallowed, and only the second batch
        /// is logged.
        /// </summary>
        public static void DeleteAll(bool restartAutoIncrement = false)
        {
            try
            {
                if (restartAutoIncrement)
                {
                    MySQLClass.cmd1.CommandText = "TRUNCATE TABLE invoices;TRUNCATE TABLE money;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                else
                {
                    MySQLClass.cmd1.CommandText = "DELETE FROM invoices;DELETE FROM money;";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }

                MySQLClass.cmd1.CommandText = "DELETE FROM costsdet;DELETE FROM invoicesdet;DELETE FROM invoicesdata;DELETE FROM moneydet;";
                MySQLClass.cmd1.ExecuteNonQuery();

                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Returns the comma-joined invoiceids that DeleteAllExceptSome would delete, because both
        /// use the same WHERE clause. With all set, every id is returned. For example, rows 4 and 7
        /// give "4,7", and an empty result gives "".
        /// </summary>
        public static string AllInvoiceIdsToDelete(string manualid = "", bool all = false)
        {
            MySqlDataReader reader = null;

            string Ids = "";

            manualid = MySqlHelper.EscapeString(manualid ?? "");

            try
            {
                // A blank manualid selects invoices whose manualid contains no '*'. Any other
                // value is escaped and matched anywhere with LIKE.
                if (all)
                    MySQLClass.cmd1.CommandText = "Select invoiceid FROM invoices;";
                else
                    MySQLClass.cmd1.CommandText = "Select invoiceid FROM invoices WHERE  " + (String.IsNullOrWhiteSpace(manualid) ? " LOCATE('*',manualid) = 0 " : " manualid like '%" + manualid + "%' ") + ";";

                reader = MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    Ids += reader.GetValue<string>(0) + ",";
                }

                // The trailing comma is cut off. If the read fails partway, the ids collected so
                // far are still returned, because the catch is empty.
                if (Ids != "")
                    Ids = Ids.Substring(0, Ids.Length - 1);
            }
            catch
            {

            }

            // The reader is closed outside the try block, and it is still null if ExecuteReader
            // threw.
            reader?.Close();

            return Ids;
        }

        public static void DeleteAllExceptSome(string manualid = "")
        {
            manualid = MySqlHelper.EscapeString(manualid ?? "");

            try
            {
                // Order matters here: the views "ids" and "ids2" are built only after the filtered
                // invoices are deleted, so every later NOT IN keeps only rows whose invoice
                // survived, and money is pruned last by the moneyids still present in moneydet. A view
                // left by a run that stopped midway is replaced, so the next run finishes the pruning.
                MySQLClass.cmd1.CommandText = "DELETE FROM invoices WHERE  " + (String.IsNullOrWhiteSpace(manualid) ? " LOCATE('*',manualid) = 0 " : " manualid like '%" + manualid + "%' ") + "; CREATE OR REPLACE VIEW ids AS SELECT invoiceid FROM invoices; DELETE FROM costsdet WHERE theinvoiceid NOT IN(SELECT invoiceid FROM ids); DELETE FROM invoicesdet WHERE theinvoiceid NOT IN(SELECT invoiceid FROM ids); DELETE FROM moneydet WHERE theinvoiceid NOT IN(SELECT invoiceid FROM ids); CREATE OR REPLACE VIEW ids2 AS SELECT moneyid FROM moneydet; DELETE FROM money WHERE moneyid NOT IN(SELECT moneyid FROM ids2); DROP VIEW ids; DROP VIEW ids2; update invoices set invoicedate = DATE(invoicedate - INTERVAL 1 YEAR) where invoicedate > DATE(now() - INTERVAL 1 MONTH); update money set moneydate = DATE(moneydate - INTERVAL 1 YEAR)  where moneydate > DATE(now() - INTERVAL 1 MONTH);";
                // The same batch also moves every invoice and money date later than one month ago
                // back by exactly one year. A date ten days ago becomes ten days ago minus a year,
                // so those records no longer sit in the most recent month. Any failure is
                // swallowed.
                MySQLClass.cmd1.ExecuteNonQuery();

                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            {

            }
        }

        /// <summary>
        /// This overload clears only the invoices table and restarts its auto-increment at 1. The
        /// detail, money and cost tables are left untouched.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM invoices;ALTER TABLE invoices AUTO_INCREMENT = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();

                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Deletes the detail rows first and then the header for one escaped invoice id. Money rows
        /// and cost links are not touched. The target tables can be swapped through TableName and
        /// TableName1, and errors propagate to the caller.
        /// </summary>
        public void PermenantDelete(string invoiceId, string TableName = "invoices",
            string TableName1 = "invoicesdet", MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            invoiceId = MySqlHelper.EscapeString(invoiceId ?? "");

            cmd1.CommandText = "DELETE FROM " + TableName1 + " where theinvoiceid = '" + invoiceId +
                               "' ;DELETE FROM " + TableName + " where invoiceid = '" + invoiceId + "';";
            cmd1.ExecuteNonQuery();


        }

        /// <summary>
        /// Parameters are cleared before and after the batch, the second time in finally. Values
        /// left on the shared command therefore never leak into this statement or into later ones.
        /// </summary>
        public static void PermenantDeleteByIds(string Ids)
        {
            MySQLClass.cmd1.Parameters.Clear();
            try
            {
                string idParams = AddIdParameters(MySQLClass.cmd1, Ids);

                MySQLClass.cmd1.CommandText = "DELETE FROM invoices WHERE invoiceid IN (" + idParams +
                                   ");DELETE FROM invoicesdet WHERE theinvoiceid IN (" + idParams + ");";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            finally
            {
                MySQLClass.cmd1.Parameters.Clear();
            }
        }

        private static string AddIdParameters(MySqlCommand cmd, string ids)
        {
            List<string> names = new List<string>();
            foreach (string id in (ids ?? "").Split(','))
            {
                string name = "@delId" + names.Count;
                cmd.Parameters.AddWithValue(name, id.Trim());
                names.Add(name);
            }

            return string.Join(",", names);
        }

        /// <summary>
        /// Money is deleted before moneydet because its subquery finds the moneyids through
        /// moneydet. Reversing the two would find no rows and leave the money records behind. There
        /// is no catch here, so errors reach the caller.
        /// </summary>
        public static void ClearInvoiceAndDet(string invoiceId)
        {
            invoiceId = MySqlHelper.EscapeString(invoiceId ?? "");

            MySQLClass.cmd1.CommandText = "DELETE FROM invoicesdet where theinvoiceid = '" + invoiceId +
                               "' ;DELETE FROM invoices where invoiceid = '" + invoiceId +
                               "';DELETE FROM money Where moneyid in (select moneyid from moneydet where theinvoiceid = '" +
                               invoiceId + "');DELETE FROM moneydet where theinvoiceid = '" + invoiceId +
                               "' ; DELETE FROM costsdet where theinvoiceid = '" + invoiceId + "' ;";
            MySQLClass.cmd1.ExecuteNonQuery();
            
            if (Global.Vars.SaveQueries)
                Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
        }

        /// <summary>
        /// The ids of the invoices that DeleteByAccIdAll deletes for AccID (those of its journal
        /// lines, but the ones whose resourceid is not '0'), comma-joined, or "" when none.
        /// </summary>
        public static string AccInvoiceIdsToDelete(string AccID)
        {
            MySqlDataReader reader = null;
            string Ids = "";
            // Parameters are cleared before @accId is bound and again in finally, so the shared
            // command carries no parameter into its next use.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@accId", AccID);
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT theinvoiceid FROM moneydet WHERE theaccountid = @accId AND theinvoiceid NOT IN (SELECT invoiceid FROM invoices WHERE resourceid != '0');";
            try
            {
                reader = MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                    Ids += reader.GetValue<string>(0) + ",";
            }
            finally
            {
                reader?.Close();
                MySQLClass.cmd1.Parameters.Clear();
            }
            // Trimming the trailing comma turns "4,7," into "4,7", and an empty result stays "".
            return Ids.TrimEnd(',');
        }

        /// <summary>
        /// Always returns the comma-joined ids of invoices whose resourceid is not '0', even when
        /// nothing is deleted. Only when both the money id query and the invoice id query for the
        /// account find rows does it delete the money, journal lines, invoices, details and cost
        /// links for those ids.
        /// </summary>
        public static string DeleteByAccIdAll(string AccID)
        {
            AccID = MySqlHelper.EscapeString(AccID ?? "");

            MySqlDataReader reader = null;
            MySQLClass.cmd1.CommandText = "SELECT invoiceid FROM invoices WHERE resourceid != '0'; ";
            reader = MySQLClass.cmd1.ExecuteReader();
            string sales = "";
            while (reader.Read())
            {
                sales += reader.GetValue<string>(0) + ",";
            }

            if (!sales.Equals(""))
            {
                sales = sales.Substring(0, sales.Length - 1);
            }

            reader.Close();

            // When no such invoices exist, the NOT IN filter is dropped and every journal line of
            // the account counts.
            MySQLClass.cmd1.CommandText = "(SELECT DISTINCT moneyid FROM moneydet WHERE theaccountid = '" + AccID +"' " + (String.IsNullOrWhiteSpace(sales) ? " " : " AND theinvoiceid NOT IN (" + sales + ") ") + ");";
            reader = MySQLClass.cmd1.ExecuteReader();
            string moneysIds = "";
            while (reader.Read())
            {
                moneysIds += reader.GetValue<string>(0) + ",";
            }
            reader.Close();
            
            // With no matching money ids the method returns here, before any delete runs.
            if (moneysIds.Equals(""))
                return sales;

            moneysIds = moneysIds.Substring(0, moneysIds.Length - 1);

            MySQLClass.cmd1.CommandText = "(SELECT DISTINCT theinvoiceid FROM moneydet WHERE theaccountid = '" + AccID + "' " + (String.IsNullOrWhiteSpace(sales) ? " " : " AND theinvoiceid NOT IN (" + sales + ") ") + ");";
            reader = MySQLClass.cmd1.ExecuteReader();
            string invoiceIds = "";
            while (reader.Read())
            {
                invoiceIds += reader.GetValue<string>(0) + ",";
            }
            reader.Close();

            if (invoiceIds.Equals(""))
                return sales;

            invoiceIds = invoiceIds.Substring(0,invoiceIds.Length - 1);

            // Both id lists were read beforehand, so unlike in ClearInvoiceAndDet the order of the
            // money and moneydet deletes does not affect which rows are removed.
            MySQLClass.cmd1.CommandText = " DELETE FROM money WHERE moneyid IN  (" + moneysIds + "); ";
            MySQLClass.cmd1.CommandText += " DELETE FROM moneydet WHERE moneyid IN  (" + moneysIds + ");";
            MySQLClass.cmd1.CommandText += " DELETE FROM invoices WHERE invoiceid in (" + invoiceIds + ");";
            MySQLClass.cmd1.CommandText += " DELETE FROM invoicesdet WHERE theinvoiceid IN ( " + invoiceIds + ");";
            MySQLClass.cmd1.CommandText += " DELETE FROM costsdet WHERE theinvoiceid IN ( " + invoiceIds + "); ";
            MySQLClass.cmd1.ExecuteNonQuery();
            
            if (Global.Vars.SaveQueries)
                Global.Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

            return sales;
        }

        #endregion
    }
}
