/*
 * Reads and updates invoice data in MySQL for reports, copying and cost bookkeeping, mostly
 * through the shared static command MySQLClass.cmd1. Before running, each query method overwrites
 * that command's text, and most of them clear and re-add its parameters. The listing methods fill
 * a DataTable whose column captions come from Functions.getLangStr or are fixed Arabic text. The
 * copy helpers build new Invoices objects in memory without touching the database.
 * removeConnections works on a command passed in by the caller and unwinds cost links one cost
 * line at a time, adjusting the linked invoice details and money entries as it goes.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using SelveLor.Global;
using System.IO;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Invoices: ICloneable
    {
        /// <summary>
        /// Lists sale-side invoices dated from date1 to date2, inclusive by calendar day, with
        /// value, cost, profit percentage and profit columns. Database.GlobalVars.STN picks between
        /// two cost models: item costs (items.itemcost, or the joined buy price when idxPrice is
        /// 1), or rows of costsdet. FilterType narrows the rows only when an account, a project or
        /// a manual-id text is supplied; any other FilterType adds no filter.
        /// </summary>
        public static System.Data.DataTable allSellInvoicesBetween(DateTime date1, DateTime date2, string FilterType, string accountID = "", long projectId = 0, string ManualStr = "", int idxPrice = 0)
        {
            // Stays empty unless accountID is non-empty, projectId is non-zero, or ManualStr is
            // non-empty, so a call with none of these lists every invoice in the date range.
            string commonPartFilterTypes = "";

            //Filter Between Suppliers and Account and Project
            if (!(string.IsNullOrEmpty(accountID) && projectId == 0) || !string.IsNullOrEmpty(ManualStr))
            {
                if (FilterType == "Account")
                {
                    // int.Parse below throws if RetreiveAccountType returns text that is not a
                    // number.
                    string parentId = Accounts.RetreiveAccountType(accountID);
                    // A parent id of 2 matches on acc.parentid, so every account under accountID
                    // is included; any other value matches that one account through acc.accountid.
                    commonPartFilterTypes = ((int.Parse(parentId) != 2) ? " And acc.accountid " : " And acc.parentid ") + " = @invFilterAcc ";
                }
                else if (FilterType == "Supplier")
                {
                    // Builds exactly the same clause as the Account branch; the Supplier choice
                    // differs only in which SELECT is built further down.
                    string parentId = Accounts.RetreiveAccountType(accountID);
                    commonPartFilterTypes = ((int.Parse(parentId) != 2) ? " And acc.accountid " : " And acc.parentid ") + " = @invFilterAcc ";
                }
                else if (FilterType == "Project")
                {
                    // The project id is a long and is written straight into the SQL, so it needs
                    // no parameter.
                    commonPartFilterTypes = " AND invoice.theProjectId = " + projectId.ToString();
                }
                else if (FilterType == "ManualId")
                {
                    // Matches the typed text anywhere inside ManualId, so "12" also finds "A-120".
                    commonPartFilterTypes = " AND invoice.ManualId LIKE CONCAT('%', @invFilterManual, '%') ";
                }
            }

            string comQuery;
            // Rebuilds an invoice amount from totValue by taking out tax and adding back discount.
            // The branch taken depends on the tax type and discount type, and the percent figure
            // is read from the text before '%'. Example: totValue 115 with tax "15%" and no
            // discount gives 115/1.15 + 0 = 100. Example: totValue 90 with no tax and a discount
            // of type 0 worth "10%" gives 90/(1*0.9) = 100. When no branch matches, totValue is
            // used unchanged.
            comQuery = "IF((IFNULL(tx.taxtype,0) = 1 && IFNULL(disc.discounttype,1) = 0) || (IFNULL(tx.taxid,-1) = -1 && IFNULL(disc.discounttype,1) = 0) || (IFNULL(tx.taxtype,0) = 1 && IFNULL(disc.discountid,-1) = -1),"+Environment.NewLine+
            		"IF(LOCATE('%',IFNULL(invoice.discountvalue,0)) = 0,(invoice.totValue /(1+ (SUBSTRING_INDEX(IFNULL(taxvalue,0),'%',1) /100))) + IFNULL(invoice.discountvalue,0),(invoice.totValue /((1+ (SUBSTRING_INDEX(IFNULL(taxvalue,0),'%',1) /100))*(1- (SUBSTRING_INDEX(IFNULL(invoice.discountvalue,0),'%',1) /100)))))"+Environment.NewLine+
            		",IF(IFNULL(tx.taxtype,0) = 1 && IFNULL(disc.discounttype,1) != 1,"+Environment.NewLine+
            		"(invoice.totValue /(1+ (SUBSTRING_INDEX(IFNULL(taxvalue,0),'%',1) /100)))"+Environment.NewLine+
            		",IF(IFNULL(tx.taxtype,1) != 1 && IFNULL(disc.discounttype,1) = 0,"+Environment.NewLine+
            		"(IF(LOCATE('%',IFNULL(invoice.discountvalue,0)) = 0,invoice.totValue + IFNULL(invoice.discountvalue,0),invoice.totValue/(1- (SUBSTRING_INDEX(IFNULL(invoice.discountvalue,0),'%',1) /100))))"+Environment.NewLine+
            		",invoice.totValue)))"+Environment.NewLine;

            // When this file exists, the non-STN queries show the stored totValue instead of the
            // rebuilt amount; the STN queries never use comQuery.
            if (File.Exists("ConfigFiles/DisplaySameCost.txt"))
                comQuery = "invoice.totValue";

            //Query
            if (Database.GlobalVars.STN)
            {
                // tjData is an extra join inserted into the cost subqueries; incost is the
                // per-unit cost expression. With the defaults, cost is Quantity * it.itemcost.
                string tjData = " "; string incost = "it.itemcost";

                // Index 1 switches the unit cost to a price derived from Buy and ReturnBuy invoice
                // lines instead of the item's stored cost.
                if (idxPrice == 1)
                {
                    // Rescales a buy line's price. When the invoice has a discount of type 1, the
                    // price is multiplied by (totvalue + discount)/totvalue, and a "p%" discount
                    // counts as totvalue*p/(100-p). When the tax type is 3, the result is
                    // multiplied by 100/(100+t). Example: a price of 10 with tax "15%" of type 3
                    // becomes 10*100/115 ≈ 8.70. A missing result becomes 0.
                    string getPrice = "IFNULL(IFNULL(IF(inv.discountid = 0 OR IFNULL(disc.discounttype,0) != 1,idet.price,idet.price * (totvalue + IF(inv.discountvalue LIKE '%\\%%',inv.totvalue * (REPLACE(inv.discountvalue,\"%\",\"\") / (100 - REPLACE(inv.discountvalue,\"%\",\"\"))),inv.discountvalue))/totvalue),0),0)" + Environment.NewLine
                        + "* IF(tx.taxid = 0 OR IFNULL(tx.taxtype,0) != 3,1,(inv.totvalue - inv.totvalue * (REPLACE(tx.taxvalue,\"%\",\"\") / (100 + REPLACE(tx.taxvalue,\"%\",\"\"))))/inv.totvalue)" + Environment.NewLine;

                    // The inner query is sorted by invoice date, newest first, then grouped by
                    // item, so exactly one prc per item is joined through tbprc.
                    tjData = "JOIN (SELECT theitemid,prc FROM (SELECT theitemid," + getPrice + " AS prc" + Environment.NewLine +
                       "FROM invoicesdet AS idet JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                        "LEFT JOIN discounts AS disc ON disc.discountid = inv.discountid " + Environment.NewLine +
                          "LEFT JOIN taxes AS tx ON tx.taxid = inv.taxid " + Environment.NewLine +
                       "WHERE inv.invoicetype IN ('Buy', 'ReturnBuy') AND inv.manualid != '***' " + Environment.NewLine +
                       "ORDER BY invoicedate DESC ) AS ss " + Environment.NewLine +
                       "GROUP BY theitemid " + Environment.NewLine + ") AS tbprc ON tbprc.theitemid = it.itemid " + Environment.NewLine;
                    // From here on the cost subqueries multiply Quantity by this joined price.
                    incost = "tbprc.prc";
                }

                // Stores the invoice value in @inval and the cost in @incost inside the same row,
                // so the percentage column can reuse them; this depends on the columns being
                // evaluated in order. Percentage = (value - cost)*100/cost. For example, 150 and
                // 100 give "50.0%". A zero cost turns the division into NULL, which IFNULL shows
                // as "0%". Profit recomputes the cost subquery and gets a '-' prefix on ReturnSell
                // rows. The Supplier branch builds the same statement apart from spacing.
                if (FilterType != "Supplier")
                    MySQLClass.cmd1.CommandText = "SELECT DISTINCT invoice.InvoiceId, " + Environment.NewLine +
                        " invoice.ManualId AS '" + SelveLor.Global.Functions.getLangStr("ManualId") +
                        "', invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") +
                        "', acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") +
                        "', project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") +
                        "', @inval := invoice.totValue AS '" + SelveLor.Global.Functions.getLangStr("InvoiceValue") +
                        "', FORMAT(@incost := (SELECT IFNULL(ABS(SUM( Quantity * " + incost + " )),0) FROM items AS it " + tjData + ",invoicesdet AS det WHERE det.theinvoiceid = invoice.InvoiceId AND it.itemid = det.theitemid),2) as 'تكلفة الربح' " + Environment.NewLine +
                        " ,CONCAT(IFNULL(FORMAT(((SELECT @inval) -  (SELECT @incost  ) ) * 100 / (SELECT @incost),1),0) , '%') AS 'نسبة الربح' " + Environment.NewLine +
                        ", CONCAT(IF(invoice.InvoiceType='ReturnSell','-',''),FORMAT(invoice.totValue - (SELECT IFNULL(ABS(SUM( Quantity * " + incost + ")),0) FROM items AS it " + tjData + ",invoicesdet AS det WHERE det.theinvoiceid = invoice.InvoiceId AND it.itemid = det.theitemid),2)) AS 'الربح' " + Environment.NewLine +
                        ", DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") +
                        "' " + Environment.NewLine +
                        " FROM invoices AS invoice " + Environment.NewLine +
                        " LEFT JOIN  accounts  AS acc ON invoice.theAccountId = acc.AccountId " + Environment.NewLine +
                        " LEFT JOIN  projects  AS project ON invoice.theProjectId  = project.ProjectId" + Environment.NewLine +
                        " WHERE invoice.ManualId != '***' AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='ReturnSell')" + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) >= date('" + date1.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) <= date('" + date2.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        commonPartFilterTypes + Environment.NewLine +
                        " ORDER BY invoice.InvoiceDate DESC, invoice.InvoiceId DESC;" + Environment.NewLine;
                else
                    MySQLClass.cmd1.CommandText = "SELECT DISTINCT invoice.InvoiceId, " + Environment.NewLine +
                        " invoice.ManualId AS '" + SelveLor.Global.Functions.getLangStr("ManualId") +
                        "', invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") +
                        "', acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") +
                        "', project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") +
                        "', @inval := invoice.totValue AS '" + SelveLor.Global.Functions.getLangStr("InvoiceValue") +
                        "', FORMAT(@incost := (SELECT IFNULL(ABS(SUM( Quantity * " + incost + " )),0) FROM items AS it " + tjData + ",invoicesdet AS det WHERE det.theinvoiceid = invoice.InvoiceId AND it.itemid = det.theitemid),2) as 'تكلفة الربح' " + Environment.NewLine +
                        " ,CONCAT(IFNULL(FORMAT(((SELECT @inval) -  (SELECT @incost  ) ) * 100 / (SELECT @incost),1),0) , '%') AS 'نسبة الربح' " + Environment.NewLine +
                        ", CONCAT(IF(invoice.InvoiceType='ReturnSell','-',''),FORMAT(invoice.totValue - (SELECT IFNULL(ABS(SUM( Quantity * " + incost + " )),0) FROM items AS it " + tjData + ",invoicesdet AS det WHERE det.theinvoiceid = invoice.InvoiceId AND it.itemid = det.theitemid),2)) AS 'الربح' " + Environment.NewLine +
                        ", DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") +
                        "' " + Environment.NewLine +
                        " FROM invoices AS invoice " + Environment.NewLine +
                        " LEFT JOIN  accounts  AS acc ON invoice.theAccountId = acc.AccountId " + Environment.NewLine +
                        " LEFT JOIN  projects  AS project ON invoice.theProjectId  = project.ProjectId" + Environment.NewLine +
                        " WHERE invoice.ManualId != '***' AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='ReturnSell')" + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) >= date('" + date1.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) <= date('" + date2.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        commonPartFilterTypes + Environment.NewLine +
                        " ORDER BY invoice.InvoiceDate DESC, invoice.InvoiceId DESC;" + Environment.NewLine;
            }
            else
            {
                // Covers Sell, Machine and ReturnBuy invoices, with cost taken from costsdet as
                // the sum of Quantity * Cost. Joining costsdet gives one row per cost line, and
                // DISTINCT folds those back into one row per invoice. The non-Supplier form wraps
                // the value, cost and profit in IFNULL(...,'0'). The Supplier form leaves them
                // unwrapped and also joins the related invoice of each cost line.
                if (FilterType != "Supplier")
                    MySQLClass.cmd1.CommandText = "SELECT DISTINCT invoice.InvoiceId, " + Environment.NewLine +
                        " invoice.ManualId AS '" + SelveLor.Global.Functions.getLangStr("ManualId") +
                        "', invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") +
                        "', acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") +
                        "', project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") +
                        "', IFNULL(FORMAT(@inval := " + comQuery + ",1),'0') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceValue") +
                        "', IFNULL(FORMAT(@incost := (SELECT IFNULL(SUM( Quantity * Cost ),0) FROM costsdet as c WHERE c.theInvoiceId = invoice.InvoiceId),2),'0') AS 'تكلفة الربح' " + Environment.NewLine +
                        " ,CONCAT(IFNULL(FORMAT(((SELECT @inval) -  (SELECT @incost  ) ) * 100 / (SELECT @incost),1),0) , '%') AS 'نسبة الربح' " + Environment.NewLine +
                        ", IFNULL(FORMAT(" + comQuery + " - (SELECT IFNULL(SUM( Quantity * Cost ),0) FROM costsdet as c WHERE c.theInvoiceId = invoice.InvoiceId),2),'0') AS 'الربح' " + Environment.NewLine +
                        ", DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") +
                        "' " + Environment.NewLine +
                        " FROM invoices AS invoice " + Environment.NewLine +
                        " LEFT JOIN  accounts  AS acc ON invoice.theAccountId = acc.AccountId " + Environment.NewLine +
                        " LEFT JOIN  projects  AS project ON invoice.theProjectId  = project.ProjectId" + Environment.NewLine +
                        " LEFT JOIN  costsdet  AS cost ON invoice.InvoiceId = cost.theInvoiceId " + Environment.NewLine +
                        " LEFT JOIN  taxes AS tx ON tx.taxid = invoice.taxid " + Environment.NewLine +
                        " LEFT JOIN  discounts AS disc ON disc.discountid = invoice.discountid " + Environment.NewLine +
                        " WHERE invoice.ManualId != '***' AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='Machine' OR invoice.InvoiceType='ReturnBuy')" + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) >= date('" + date1.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) <= date('" + date2.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        commonPartFilterTypes + Environment.NewLine +
                        " ORDER BY invoice.InvoiceDate DESC, invoice.InvoiceId DESC;" + Environment.NewLine;
                else
                    MySQLClass.cmd1.CommandText = "SELECT DISTINCT invoice.InvoiceId, " + Environment.NewLine +
                        " invoice.ManualId AS '" + SelveLor.Global.Functions.getLangStr("ManualId") +
                        "', invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") +
                        "', acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") +
                        "', project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") +
                        "', FORMAT(@inval := " + comQuery + ",1) AS '" + SelveLor.Global.Functions.getLangStr("InvoiceValue") +
                        "', FORMAT(@incost := (SELECT IFNULL(SUM( Quantity * Cost ),0) FROM costsdet as c WHERE c.theInvoiceId = invoice.InvoiceId),2) as 'تكلفة الربح' " + Environment.NewLine +
                        " ,CONCAT(IFNULL(FORMAT(((SELECT @inval) -  (SELECT @incost  ) ) * 100 / (SELECT @incost),1),0) , '%') AS 'نسبة الربح' " + Environment.NewLine +
                        ", FORMAT(" + comQuery + " - (SELECT IFNULL(SUM( Quantity * Cost ),0) FROM costsdet as c WHERE c.theInvoiceId = invoice.InvoiceId),2) AS 'الربح' " + Environment.NewLine +
                        ", DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") +
                        "' " + Environment.NewLine +
                        " FROM invoices AS invoice " + Environment.NewLine +
                        " LEFT JOIN  accounts  AS acc ON invoice.theAccountId = acc.AccountId " + Environment.NewLine +
                        " LEFT JOIN  projects  AS project ON invoice.theProjectId  = project.ProjectId" + Environment.NewLine +
                        " LEFT JOIN  costsdet  AS cost ON invoice.InvoiceId = cost.theInvoiceId " + Environment.NewLine +
                        " LEFT JOIN invoices AS inv ON inv.InvoiceId = cost.relatedInvoiceId AND invoice.InvoiceId = cost.theInvoiceId" + Environment.NewLine +
                        " LEFT JOIN  taxes AS tx ON tx.taxid = invoice.taxid " + Environment.NewLine +
                        " LEFT JOIN  discounts AS disc ON disc.discountid = invoice.discountid " + Environment.NewLine +
                        " WHERE invoice.ManualId != '***' AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='Machine' OR invoice.InvoiceType='ReturnBuy')" + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) >= date('" + date1.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        " AND date(invoice.InvoiceDate) <= date('" + date2.ToString(GlobalVars.DateOnlyFormat) + "') " + Environment.NewLine +
                        commonPartFilterTypes + Environment.NewLine +
                        " ORDER BY invoice.InvoiceDate DESC, invoice.InvoiceId DESC;" + Environment.NewLine;
            }

            // Both parameters are always added, even when the chosen clause does not reference
            // them. Clearing first removes values left on the shared command by an earlier call.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@invFilterAcc", accountID);
            MySQLClass.cmd1.Parameters.AddWithValue("@invFilterManual", ManualStr);

            MySqlDataAdapter invoiceDataAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataTable invoiceDataTable = new System.Data.DataTable();
            invoiceDataAdapter.Fill(invoiceDataTable);
            return invoiceDataTable;
        }

        /// <summary>
        /// Lists Machine and Sell invoices that have no maintenance id. The project comes from the
        /// invoice's money record, not from the invoice. The inner joins drop any invoice without
        /// an account or without a moneydet row whose DetId is 1.
        /// </summary>
        public static System.Data.DataTable allInvoicesByDate(string date, string AccId)
        {
            // InvoiceDate LIKE date% is a prefix match, so passing only a year-month lists the
            // whole month. The account clause is added only when AccId has visible text.
            MySQLClass.cmd1.CommandText = " SELECT InvoiceId,ManualId AS 'رقم يدوي', AccountString AS 'اسم الحساب', DATE_FORMAT(InvoiceDate,'%Y-%m-%d') AS 'تاريخ الفاتورة',  totValue AS 'السعر',ProjectString AS 'المشروع',ResourceString AS 'الماكنة',MaintenanceId  FROM invoices JOIN accounts ON invoices.theAccountId = accounts.AccountId  JOIN moneydet ON invoices.InvoiceId=moneydet.theInvoiceId  JOIN money ON moneydet.MoneyId=money.MoneyId  LEFT JOIN projects ON money.MoneyPrjId=projects.ProjectId  LEFT JOIN resources ON resources.ResourceId=invoices.ResourceId  WHERE moneydet.DetId=1 AND MaintenanceId = 0 " +
                (string.IsNullOrWhiteSpace(AccId) ? "" : " AND invoices.theaccountid = @invAccId ") +
                " AND InvoiceDate LIKE CONCAT(@invDate, '%') AND (InvoiceType='Machine' || InvoiceType='Sell') ";
            MySQLClass.cmd1.Parameters.Clear();
            // @invAccId is added even when the account clause was left out; an unreferenced
            // parameter is simply not used.
            MySQLClass.cmd1.Parameters.AddWithValue("@invAccId", AccId);
            MySQLClass.cmd1.Parameters.AddWithValue("@invDate", date);

            MySqlDataAdapter invoiceDataAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataTable invoiceDataTable = new System.Data.DataTable();
            invoiceDataAdapter.Fill(invoiceDataTable);
            return invoiceDataTable;
        }

        /// <summary>
        /// Same columns and joins as allInvoicesByDate, but selects by maintenance id instead of by
        /// date.
        /// </summary>
        public static System.Data.DataTable allInvoicesByMaintenanceId(string MaintenanceId, string AccId)
        {
            // The C# bool is written into the SQL as True or False, so an id of "0" makes the
            // WHERE false and returns an empty table. A null MaintenanceId throws before any query
            // runs.
            MySQLClass.cmd1.CommandText = " SELECT InvoiceId,ManualId AS 'رقم يدوي', AccountString AS 'اسم الحساب', DATE_FORMAT(InvoiceDate,'%Y-%m-%d') AS 'تاريخ الفاتورة',  totValue AS 'السعر',ProjectString AS 'المشروع',ResourceString AS 'الماكنة',MaintenanceId  FROM invoices JOIN accounts ON Invoices.theAccountId=Accounts.AccountId  JOIN moneydet ON Invoices.InvoiceId=MoneyDet.theInvoiceId  JOIN money ON MoneyDet.MoneyId=Money.MoneyId  LEFT JOIN projects ON money.MoneyPrjId=projects.ProjectId  LEFT JOIN resources ON resources.ResourceId=invoices.ResourceId  WHERE moneydet.DetId=1 AND " +
                    (!MaintenanceId.Equals("0")).ToString() + " AND MaintenanceId = @invMaintId AND (InvoiceType='Machine' || InvoiceType='Sell') " +
                    (string.IsNullOrWhiteSpace(AccId) ? "" : " AND invoices.theaccountid = @invAccId ");
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@invMaintId", MaintenanceId);
            MySQLClass.cmd1.Parameters.AddWithValue("@invAccId", AccId);

            MySqlDataAdapter invoiceDataAdapter = new MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataTable invoiceDataTable = new System.Data.DataTable();
            invoiceDataAdapter.Fill(invoiceDataTable);
            return invoiceDataTable;
        }

        /// <summary>
        /// Groups invoices that have a matching maintenancenew row by maintenance id. Each entry is
        /// a list of "date|total" strings kept in reader order.
        /// </summary>
        public static Dictionary<string, List<string>> AllInvoicesByMaintenanceIdDic()
        {
            Dictionary<string, List<string>> res = new Dictionary<string, List<string>>();


            // The inner join leaves out any invoice whose maintenanceid has no row in
            // maintenancenew. Parameters are not cleared here because the text has no
            // placeholders.
            MySQLClass.cmd1.CommandText = " SELECT i.maintenanceid,DATE_FORMAT(i.invoicedate, '%Y-%m-%d'),i.`totvalue`  FROM invoices AS i JOIN `maintenancenew` AS mn  ON i.`maintenanceid` = mn.`maintenanceid`; ";

            MySqlDataReader myDataReader = null;
            try
            {
                // Any error while reading is swallowed, so the caller gets whatever keys were
                // collected before the failure, or an empty dictionary.
                myDataReader = MySQLClass.cmd1.ExecuteReader();

                while (myDataReader.Read())
                {
                    // Creates the list the first time a maintenance id appears, so later rows for
                    // the same id are added to it.
                    if (!res.ContainsKey(myDataReader.GetValue<string>(0)))
                        res.Add(myDataReader.GetValue<string>(0), new List<string>());

                    res[myDataReader.GetValue<string>(0)].Add(myDataReader.GetValue<string>(1) + "|" + myDataReader.GetValue<string>(2));

                }
            }
            catch { }
            finally
            {
                // The finally block closes the reader even when reading failed; without this, the
                // shared command's connection could not run another reader.
                if (myDataReader != null)
                    myDataReader.Close();
            }


            return res;
        }

        /// <summary>
        /// Copies an order's header fields into a new invoice and turns each order line into an
        /// invoice line with invoiceDetFromOrderDet(ordDet, false). InvoiceId is left at its
        /// default, so the result describes a new invoice.
        /// </summary>
        public static Invoices invoiceFromOrder(Orders order)
        {
            Invoices invoice = new Invoices();
            invoice.InvoiceDate = order.OrderDate;
            invoice.InvoiceNote = order.OrderNote;
            invoice.theAccountId = order.theAccountId;
            invoice.invoiceType = order.orderType;
            invoice.GetDate = order.GetDate;
            invoice.ManualId = order.ManualId;
            invoice.ImagesCount = order.ImagesCount;

            // Converts the lines in the order of OrderDetailList; an order with no lines gives an
            // invoice with no lines.
            foreach (OrdersDet ordDet in order.OrderDetailList)
            {
                invoice.InvoiceDetailList.Add(InvoicesDet.invoiceDetFromOrderDet(ordDet, false));
            }

            return invoice;
        }

        /// <summary>
        /// Copies the header fields only. CopyDet decides just whether InvoiceId is carried over,
        /// and detail lines are never copied here.
        /// </summary>
        public static Invoices invoiceFrominvoiceNoDet(Invoices oldinvoice, bool CopyDet = false)
        {
            Invoices newinvoice = new Invoices();
            if (CopyDet)
                newinvoice.InvoiceId = oldinvoice.InvoiceId;
            newinvoice.InvoiceDate = oldinvoice.InvoiceDate;
            newinvoice.InvoiceNote = oldinvoice.InvoiceNote;
            newinvoice.theAccountId = oldinvoice.theAccountId;
            newinvoice.invoiceType = oldinvoice.invoiceType;
            newinvoice.GetDate = oldinvoice.GetDate;
            newinvoice.ManualId = oldinvoice.ManualId;
            newinvoice.ImagesCount = oldinvoice.ImagesCount;

            return newinvoice;
        }


        /// <summary>
        /// Returns the smallest id of a Buy invoice for the current user's DefCapitalAcc that
        /// contains the given item. When there is none, IFNULL returns ''.
        /// </summary>
        public static string getFirsInvoiceForItem(string itemid)
        {
            string invid = "";
            MySQLClass.cmd1.CommandText = "SELECT ifnull(MIN(invoiceid),'') FROM invoices AS i LEFT JOIN invoicesdet AS idet " + Environment.NewLine +
                "ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                "WHERE i.theaccountid = '" + UserParameter.CurrentUser.DefCapitalAcc + "' AND idet.theitemid = @invItemId " + Environment.NewLine +
                "AND i.invoicetype = 'Buy'";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@invItemId", itemid);
            // A failed query yields "". A scalar that is not a string becomes null through "as",
            // and the caller receives that null.
            try { invid = MySQLClass.cmd1.ExecuteScalar() as string; }
            catch { invid = ""; }

            return invid;
        }

        /// <summary>
        /// Finds the lowest-id Buy invoice for the current user's DefCapitalAcc with fewer joined
        /// detail rows than the "Import-Invoice-Det-Count" option.
        /// </summary>
        public static string GetFirstBuyInvoiceToAdd()
        {
            int ViewCountInv = 0;

            // If the option is missing or not a number, ViewCountInv stays 0. HAVING s < 0 then
            // never matches, and the method returns "".
            int.TryParse(SystemOptions.GetVal("Import-Invoice-Det-Count"), out ViewCountInv);

            // COUNT(invoiceid) counts the rows produced by the left join, so an invoice with no
            // lines still counts as 1. With an option of 50, an invoice with 49 lines qualifies
            // and one with 50 does not.
            MySQLClass.cmd1.CommandText = " Select ifnull(invoiceid,'') " + Environment.NewLine +
                " from (SELECT i.invoiceid,COUNT(invoiceid) AS s " + Environment.NewLine +
                " FROM invoices AS i " + Environment.NewLine +
                " LEFT JOIN invoicesdet AS idet " + Environment.NewLine +
                " ON i.invoiceid = idet.theinvoiceid " + Environment.NewLine +
                " WHERE i.invoicetype = 'Buy' AND theaccountid = '" + UserParameter.CurrentUser.DefCapitalAcc + "' " + Environment.NewLine +
                " GROUP BY i.invoiceid " + Environment.NewLine +
                " HAVING s < " + (ViewCountInv).ToString() + Environment.NewLine +
                " ORDER BY i.invoiceid " + Environment.NewLine +
                " LIMIT 1 ) as res";

            string invoiceid = "";

            try { invoiceid = MySQLClass.cmd1.ExecuteScalar() as string; }
            catch { invoiceid = ""; }

            // A missing row gives a null scalar, which is turned into "" so callers always get a
            // string.
            return invoiceid == null ? "" : invoiceid;
        }

        /// <summary>
        /// Takes the first related invoice found in costsdet for invID. It sets that invoice's
        /// manualid to '$_$' and its total to 0, zeroes its line prices, and zeroes its moneydet
        /// amounts except rows of type 'C'. If invID has no costsdet row, the subquery is NULL,
        /// nothing matches, and the method still returns true.
        /// </summary>
        public static bool ReturnStatus(string invID)
        {
            MySQLClass.cmd1.CommandText = "Update Invoices set manualid='$_$',totvalue = '0' where invoiceid = (select distinct relatedinvoiceid from costsdet where theinvoiceid=@invRetId limit 1); Update Invoicesdet set price = '0' where theinvoiceid = (select distinct relatedinvoiceid from costsdet where theinvoiceid=@invRetId limit 1); Update moneydet set moneypos = '0',moneyneg = '0' where theinvoiceid = (select distinct relatedinvoiceid from costsdet where theinvoiceid=@invRetId limit 1) AND moneydettype != 'C';" ;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@invRetId", invID);

            try
            {
                // The three statements are sent in one call. Any exception makes the method return
                // false.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Sums Quantity * Cost over the costsdet rows of one invoice. It returns 0 when the
        /// invoice has no rows or the query fails.
        /// </summary>
        public static double invoiceCost(long invoiceId)
        {
            double res = 0;
            // Parameters are not cleared; the id is a long written straight into the text.
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM( Quantity * Cost ),0) FROM costsdet WHERE theInvoiceId = '" + invoiceId.ToString() + "';";
            try
            {
                MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
                if (dataReader.Read())
                    res = dataReader.GetDouble(0);

                dataReader.Close();
            }
            catch (Exception)
            { }

            return res;
        }

        /// <summary>
        /// Reports whether any invoice belongs to AccountID; it does not use the instance's own
        /// fields. A MySqlException gives false, while other exceptions reach the caller.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM invoices WHERE theAccountId = @invExistAcc)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@invExistAcc", AccountID);
                MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();

                if (dataReader.HasRows)
                {
                    dataReader.Read();
                    // EXISTS returns 1 or 0, so only 1 maps to true.
                    int con = dataReader.GetInt32(0);
                    dataReader.Close();
                    if (con == 1)
                        return true;
                    return false;
                }
            }
            catch (MySqlException)
            {
            }

            return false;
        }

        /// <summary>
        /// Undoes cost links and returns the total cost released, stopping once neededCount units
        /// are covered. With the default double.MaxValue, every cost line is processed. All reads
        /// and writes go through the cmd1 passed in, not the shared MySQLClass command.
        /// </summary>
        public static double removeConnections(List<CostsDet> costdets, MySqlCommand cmd1, double neededCount = double.MaxValue)
        {
            double costWithoutTax = 0;
            foreach (CostsDet cost in costdets)
            {
                // A related id of 0 means the cost line is not tied to a buy line, so no invoice
                // detail has to be released.
                if (cost.relatedInvoiceId != 0)
                {
                    InvoicesDet invdet = InvoicesDet.retreiveInvoiceDet(cost.relatedInvoiceId, cost.relatedDetId, cmd1);

                    // Gives the full quantity of this cost line back to the buy line's Used count,
                    // even when only part of it is counted toward neededCount below.
                    invdet.Used -= cost.Quantity;
                    invdet.update(cmd1);
                }

                double entryCost;
                // Caps the counted quantity at what is still needed. Example: with neededCount 5
                // and lines of 3 at 10 and 4 at 12, the first adds 30 and the second adds 2*12 =
                // 24, so the result is 54.
                if (neededCount - cost.Quantity >= 0)
                    entryCost = cost.Cost * cost.Quantity;
                else
                    entryCost = cost.Cost * neededCount;
                costWithoutTax += entryCost;


                // The link and unit cost are cleared only after entryCost has been worked out from
                // the old Cost.
                cost.relatedInvoiceId = cost.relatedDetId = 0;
                cost.Cost = 0;

                // Loads the money record of the cost line's own invoice; when none is found, only
                // the cost line itself is updated.
                Money costMoney = Money.getMoneyFromInvoiceId(cost.theInvoiceId, cmd1, "money", "moneydet", 0, true);
                if (costMoney != null)
                {
                    foreach (MoneyDet moneydetCost in costMoney.MoneyDetailList)
                    {
                        // Entries of type "2" lose entryCost on the negative side and entries of
                        // type "4" on the positive side; all other types are left as they are.
                        if (moneydetCost.MoneyDetType == "2")
                        {
                            moneydetCost.MoneyNeg -= entryCost;
                        }
                        else if (moneydetCost.MoneyDetType == "4")
                        {
                            moneydetCost.MoneyPos -= entryCost;
                        }
                    }

                    costMoney.Update(cmd1, "money", "moneydet");
                }
                cost.update(cmd1);

                // Can go below zero on the last line processed, which then ends the loop at the
                // check below.
                neededCount -= cost.Quantity;

                if (neededCount <= 0)
                {
                    return costWithoutTax;
                }
            }

            return costWithoutTax;
        }
    }
}
