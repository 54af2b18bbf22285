/*
 * Builds item-earnings report queries for MySQL as SQL text and runs them through a
 * MySqlDataAdapter. Every method writes its query into the shared command MySQLClass.cmd1, so each
 * one must finish its Fill before anything else reuses that command. allItemsEarningsBetween first
 * assembles WHERE fragments from its filter arguments. It then picks one of four SELECT shapes:
 * invoice details or cost details (chosen by GlobalVars.STN/Vars.ITQAN2024), each with a plain and
 * a supplier variant. Finally it post-processes the rows into totals and can bind them to a grid.
 * The other three methods return their filled tables untouched. Caller text is passed through
 * EscapeSqlValue or QuotedSqlList before it is placed inside quoted SQL literals.
 */
using System;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Global;

namespace SelveLor.Classes
{
    public partial class Items : ICloneable
    {
        #region METHODS

        /// <summary>
        /// Escapes quotes and backslashes with MySqlHelper.EscapeString so the value can sit
        /// between single quotes. A null input returns null, and the callers' string concatenation
        /// turns that into an empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Normalises a comma-separated id list into escaped, quoted SQL literals. Example: "'A1',
        /// B2" splits into "'A1'" and " B2". Trimming, stripping the outer quotes and re-quoting
        /// gives "'A1','B2'". Values that themselves contain commas are split apart, and an empty
        /// list becomes a single ''.
        /// </summary>
        private static string QuotedSqlList(string list)
        {
            var parts = list.Split(',');
            for (int i = 0; i < parts.Length; i++)
            {
                var v = parts[i].Trim();
                // The length check keeps a lone "'" from reaching Substring(1, -1), which would
                // throw. Such a value is kept and escaped instead. Only one surrounding pair of
                // quotes is removed.
                if (v.Length >= 2 && v[0] == '\'' && v[v.Length - 1] == '\'')
                    v = v.Substring(1, v.Length - 2);
                parts[i] = "'" + EscapeSqlValue(v) + "'";
            }
            return string.Join(",", parts);
        }

        /// <summary>
        /// Returns four strings formatted "0.0", in this order: net quantity, net sale value, total
        /// cost and net profit. When datatable is passed in, rows are added to it rather than to a
        /// new table. When dgv is null, no grid is touched.
        /// </summary>
        public static string[] allItemsEarningsBetween(DataGridView dgv, DateTime date1, DateTime date2
            , string FilterType, string ItemId = "", string accountID = "", long projectId = 0, string PlaceId = ""
            , string StoreId = "", string ManualStr = "", string idxPrice = "", int DispSellRSell = 0, long invid = 0,
            bool GroupInvId = false, string Color = "", string Size = "", DataTable datatable = null,string UserId = "")
        {
            #region Date Filter
            // Each fragment added to strFilter begins with AND, so fragments can be chained after
            // the fixed WHERE conditions.
            string strFilter = "";
            // The FilterType switch runs only when at least one selector (account, project, user,
            // place, store) is set or ManualStr is non-blank. Otherwise no selector filter is
            // added, whatever FilterType says.
            if (!(string.IsNullOrEmpty(accountID)
                && projectId == 0 && string.IsNullOrWhiteSpace(UserId)
                && string.IsNullOrWhiteSpace(PlaceId)
                && string.IsNullOrWhiteSpace(StoreId))
                || (!string.IsNullOrWhiteSpace(ManualStr)))
            {
                if (FilterType == "User")
                {
                    // Keeps an invoice only when a money record linked to it through moneydet
                    // belongs to the given user and has a moneytype starting with Invoice. An
                    // empty UserId adds nothing.
                    strFilter = UserId.Equals("") ? "" : " AND (SELECT TRUE " +
                                " FROM moneydet AS mdet JOIN money AS m ON m.moneyid = mdet.moneyid " +
                                " WHERE " +
                                "  mdet.theInvoiceId = invoice.InvoiceId  " +
                                " AND m.`MoneyUserId` = '" + EscapeSqlValue(UserId) + "' AND (moneytype LIKE 'Invoice%' OR moneytype LIKE 'Invoice%') LIMIT 1) ";
                }
                else if (FilterType == "Account")
                {
                    // An account of type 2 is matched by parentid prefix, which takes in every
                    // account beneath it. Other types match the exact accountid. Example: "12" of
                    // type 2 gives parentid LIKE '12%', which matches 12, 120 and 1205. int.Parse
                    // throws if the stored type is not numeric.
                    var accType = Accounts.RetreiveAccountType(accountID);
                    strFilter = int.Parse(accType) != 2 ? " And acc.accountid = '" + EscapeSqlValue(accountID) + "' " : " And acc.parentid LIKE '" + EscapeSqlValue(accountID) + "%' ";
                }
                else if (FilterType == "Supplier")
                {
                    // Filters on the SupAcc alias, which only the supplier-shaped queries below
                    // join.
                    var accType = Accounts.RetreiveAccountType(accountID);
                    if (GlobalVars.STN || Vars.ITQAN2024)
                    {
                        strFilter = int.Parse(accType) != 2 ? " And SupAcc.accountid = '" + EscapeSqlValue(accountID) + "' " : " And SupAcc.parentid LIKE '" + EscapeSqlValue(accountID) + "%' ";
                    }
                    else
                    {
                        strFilter = int.Parse(accType) != 2 ? " And SupAcc.accountid = '" + EscapeSqlValue(accountID) + "'  " : " And SupAcc.parentid LIKE '" + EscapeSqlValue(accountID) + "%' ";
                    }
                }
                else if (FilterType == "Project")
                {
                    // projectId is a long, so it is concatenated without quotes.
                    strFilter = " AND invoice.theProjectId = " + projectId;
                }
                else if (FilterType == "Place")
                {
                    // Compares against the address column of the invoice's own account (acc), not
                    // the supplier's.
                    strFilter = " AND acc.address = '" + EscapeSqlValue(PlaceId) + "'";
                }
                else if (FilterType == "Store")
                {
                    // In the invoice-detail shape, det is the report row, so only lines from that
                    // store are kept. In the cost-detail shape there is no det alias. There, a
                    // correlated subquery keeps whole invoices that have any detail line in the
                    // store.
                    if (GlobalVars.STN || Vars.ITQAN2024)
                        strFilter = " AND det.storeid = '" + EscapeSqlValue(StoreId) + "' ";
                    else
                        strFilter = " AND (SELECT TRUE FROM invoicesdet AS idet WHERE idet.theinvoiceid = invoice.InvoiceId AND idet.storeid = '" + EscapeSqlValue(StoreId) + "' LIMIT 1) ";
                }
                else if (FilterType == "ManualId")
                {
                    // Substring match: the escaped ManualStr is wrapped in % wildcards on both
                    // sides.
                    strFilter = " AND invoice.ManualId LIKE '%" + EscapeSqlValue(ManualStr) + "%' ";
                }
            }
            #endregion
            // The Date-Filter-Values option is pipe-separated. A "Y" in its third or fourth field
            // adds hour, minute and AM/PM to the date column format. If the option has fewer than
            // four fields, the IndexOutOfRange is swallowed and dates stay date-only.
            var cfg = SystemOptions.GetVal("Date-Filter-Values").Split('|');
            var strDateTime = "";
            try
            {
                if (cfg[2] == "Y" || cfg[3] == "Y")
                    strDateTime = " %h:%i %p";
            }
            catch { }
            #region Item Filter
            // Chooses how ItemId matches. If it contains a quote, it is treated as a list of
            // parent ids. A c_cont item matches its children by ItemParent prefix. Any other id
            // matches exactly. "0" means no item filter.
            string itemFilter = "";
            if (!string.IsNullOrEmpty(ItemId))
            {
                if (ItemId.Contains("'"))
                    itemFilter = " AND item.ItemParent IN (" + QuotedSqlList(ItemId) + ") ";
                else

                    if (retreiveItemType(ItemId, null) == "c_cont")
                {
                    // Example: a c_cont item "05" keeps items whose ItemParent is 05, 051, 0512
                    // and so on.
                    itemFilter = " AND item.ItemParent LIKE '" + EscapeSqlValue(ItemId) + "%'";
                }
                else if (ItemId != "0")
                {
                    itemFilter = " AND item.ItemId = '" + EscapeSqlValue(ItemId) + "'";
                }
            }
            #endregion
            #region Color && Size(Type)
            // Keeps an invoice if any of its detail lines matches both the given color and size.
            // The stored color is compared after its first '█' marker, trimmed. Without a marker
            // LOCATE returns 0, so the whole stored text is compared.
            if (!string.IsNullOrWhiteSpace(Color) || !string.IsNullOrWhiteSpace(Size))
            {
                var strs = $@" AND (SELECT TRUE FROM invoicesdet AS idet WHERE idet.theinvoiceid = invoice.InvoiceId 
                         { (Color != "" ? " AND TRIM(SUBSTR(idet.Color, LOCATE('█', idet.Color) + 1)) = '" + EscapeSqlValue(Color) + "' " : "")}
                         { (Size != "" ? " AND idet.size = '" + EscapeSqlValue(Size) + "' " : "")}
                        LIMIT 1) ";
                // Appended after the selector block, so color and size apply even when no selector
                // filter was added.
                strFilter += strs;
            }
            #endregion
            var e = Environment.NewLine;
            // This shape reads invoicesdet lines and takes unit cost from idxPrice. The else shape
            // reads costsdet, where each line carries its own stored Cost.
            if (GlobalVars.STN || Vars.ITQAN2024)
            {
                string strJoin = "";
                string strPrice = "item.itemcost";

                // An empty or unparsable idxPrice gives 0, which means item.itemcost, the same as
                // -2. -1 means the computed last purchase price, and a positive value is a
                // price-list id.
                int.TryParse(idxPrice, out int idx);
                if (idx == -2 || idx == 0)
                    strPrice = "item.itemcost";
                else if (idx == -1)
                {
                    // Net purchase price per buy line. If the invoice discount is of type 1, the
                    // line price is scaled by (totvalue + discount)/totvalue. A percent discount
                    // d% is first turned into an amount, totvalue*d/(100-d). Example: totvalue 900
                    // at 10% gives 100, so a price of 9 becomes 10. If the tax is of type 3, the
                    // price is then multiplied by 100/(100+t); at 15%, a price of 115 becomes 100.
                    var prc = @"IFNULL(IFNULL(IF(inv.discountid = 0 OR IFNULL(disc.discounttype,0) != 1,idet.price,idet.price * (totvalue + IF(inv.discountvalue LIKE '%\%%',inv.totvalue * (REPLACE(inv.discountvalue,""%"","""") / (100 - REPLACE(inv.discountvalue,""%"",""""))),inv.discountvalue))/totvalue),0),0)" + e +
                                "* IF(tx.taxid = 0 OR IFNULL(tx.taxtype,0) != 3,1,(inv.totvalue - inv.totvalue * (REPLACE(tx.taxvalue,\"%\",\"\") / (100 + REPLACE(tx.taxvalue,\"%\",\"\"))))/inv.totvalue)" + e;

                    // Groups the derived rows by item so the join adds one cost row per item.
                    // Because it is an inner join, sale lines for items with no Buy or ReturnBuy
                    // line drop out of the report.
                    strJoin = @"JOIN (SELECT theitemid,prc FROM " +
                      "(SELECT theitemid," + prc + " AS prc" + e +
                      @"FROM invoicesdet AS idet JOIN invoices AS inv ON inv.invoiceid = idet.theinvoiceid " + e +
                      @"LEFT JOIN discounts AS disc ON disc.discountid = inv.discountid " + e +
                      @"LEFT JOIN taxes AS tx ON tx.taxid = inv.taxid " + e +
                      @"WHERE inv.invoicetype IN ('Buy', 'ReturnBuy') AND inv.manualid != '***' " + e +
                       @"ORDER BY invoicedate DESC ) AS ss " + e +
                      @"GROUP BY theitemid " + e +
                      @") AS tbprc ON tbprc.theitemid = item.itemid " + e;
                    strPrice = "tbprc.prc";
                }
                else if (idx > 0)
                {
                    // Uses buyprice from price list idx. The inner join drops items that have no
                    // entry in that list.
                    strPrice = "itp.`buyprice`";
                    strJoin = $@" 
                            JOIN itemsprices AS itp ON itp.`itemid` = item.itemid AND itp.`pricelistid` = '{idx}'
                            ";
                    // With unit equivalents enabled, only a price row whose unit has quantity 1 in
                    // itemunitequivalent is joined. This keeps one price per item.
                    var HaseUnitsData = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
                    if (HaseUnitsData)
                        strJoin += @" 
                            JOIN `itemunitequivalent` AS itu ON itu.theitemid = itp.itemid AND itu.itemunit = itp.itemunit AND itu.`quantity` = 1
                            ";
                }
                // DispSellRSell 0 keeps Sell and ReturnSell, 1 keeps only Sell, and 2 keeps only
                // ReturnSell. Any other value adds no invoice-type condition.
                if (DispSellRSell == 0)
                    strFilter += " AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='ReturnSell') " + e;
                else if (DispSellRSell == 1)
                    strFilter += " AND (invoice.InvoiceType='Sell') " + e;
                else if (DispSellRSell == 2)
                    strFilter += " AND (invoice.InvoiceType='ReturnSell') " + e;
                // Quantities are taken with ABS, and profit is negated for ReturnSell, so returns
                // reduce the profit sum. With GroupInvId, quantity and totals are summed per
                // invoice. Columns without SUM, such as unit price, then come from one of the
                // grouped lines. The percentage is (price - cost) * 100 / cost, to one decimal
                // place.
                if (FilterType != "Supplier")
                {
                    MySQLClass.cmd1.CommandText = @"SELECT invoice.InvoiceId AS 'رقم الفاتورة', " + e +
                        @" invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") + "', " +
                        @" acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") + "', " +
                          @" project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") + "', " +
                          @" item.ItemString AS 'اسم الصنف', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + "(ABS(det.Quantity)) AS 'الكمية', " + e +
                        @" det.Price AS 'سعر الوحدة ', " + e +
                        @" " + strPrice + " AS 'تكلفة الوحدة ', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + @"(det.Price * ABS(det.Quantity)) AS 'السعر الكلي', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + @"(" + strPrice + " * ABS(det.Quantity)) AS 'التكلفة الكلية', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + @"(IF(invoice.InvoiceType = 'ReturnSell' , -1,1) * (det.Price - " + strPrice + ") * ABS(det.Quantity)) AS saferebh, " + e +
                        @" CONCAT(FORMAT((det.Price -  " + strPrice + @" ) * 100/ " + strPrice + ",1), '%') AS 'نسبة الربح', " + e +
                        @" DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d" + strDateTime + "') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") + "' " + e +
                        @" FROM invoices AS invoice JOIN invoicesdet AS det ON det.theinvoiceid = invoice.invoiceid " + e +
                        @" JOIN accounts AS acc ON invoice.theAccountId = acc.AccountId  " + e +
                        @" JOIN projects AS project ON invoice.theProjectId  = project.ProjectId " + e +
                        @" JOIN items AS item ON det.theItemId = item.ItemId " + e +
                        strJoin + e +
                        @" WHERE invoice.ManualId != '***' AND item.itemtype != 'a_Gathering' " + e +
                        @" AND invoice.InvoiceDate BETWEEN '" + date1.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        @" AND '" + date2.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        @"" + strFilter + @"" + e +
                        @"" + (invid == 0 ? @" " : $" AND invoice.invoiceid = '{invid}' ") + e +
                        @"" + itemFilter + @"" + e +
                        @" " + (GroupInvId ? " GROUP BY invoice.invoiceid " : "") + " " +
                        @" ORDER BY invoice.invoicedate DESC;" + e;
                }
                else
                {
                    // Joins every positive-quantity line of the same item on Buy invoices,
                    // together with that invoice's account as SupAcc. A sale line is therefore
                    // repeated once per supplying account. DISTINCT merges rows that come out
                    // identical, and the supplier fragment in strFilter narrows the result to one
                    // supplier.
                    MySQLClass.cmd1.CommandText = @"SELECT DISTINCT invoice.InvoiceId AS 'رقم الفاتورة', " + e +
                        @" invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") + "', " +
                        @" acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") + "', " +
                        @" project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") + "', " +
                        @" item.ItemString AS 'اسم الصنف', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + "(ABS(det.Quantity)) AS 'الكمية', " + e +
                        @" det.Price AS 'سعر الوحدة ', " + e +
                        @" " + strPrice + " AS 'تكلفة الوحدة ', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + @"(det.Price * ABS(det.Quantity)) AS 'السعر الكلي', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + @"(" + strPrice + " * ABS(det.Quantity)) AS 'التكلفة الكلية', " + e +
                        @" " + (GroupInvId ? " SUM" : "") + @"(IF(invoice.InvoiceType = 'ReturnSell' , -1,1) * (det.Price - " + strPrice + ") * ABS(det.Quantity)) AS saferebh, " + e +
                        @" CONCAT(FORMAT((det.Price -  " + strPrice + @" ) * 100/ " + strPrice + ",1), '%') AS 'نسبة الربح', " + e +
                        @" DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d" + strDateTime + "') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") + "' " + e +
                        @" FROM invoices AS invoice JOIN invoicesdet AS det ON det.theinvoiceid = invoice.invoiceid " + e +
                        @" JOIN accounts AS acc ON invoice.theAccountId = acc.AccountId  " + e +
                        @" JOIN projects AS project ON invoice.theProjectId  = project.ProjectId " + e +
                        @" JOIN items AS item ON det.theItemId = item.ItemId " + e +
                        @" LEFT JOIN invoicesdet AS invdet ON invdet.theItemId = det.theItemId AND invdet.quantity > 0 " + e +
                        @" LEFT JOIN invoices AS inv ON inv.InvoiceId = invdet.theInvoiceId AND inv.InvoiceType = 'Buy' " + e +
                        @" LEFT JOIN accounts AS SupAcc ON SupAcc.accountid = inv.theaccountid " + e +
                        strJoin + e +
                        @" WHERE invoice.ManualId != '***' AND item.itemtype != 'a_Gathering' " + e +
                        @" AND invoice.InvoiceDate BETWEEN '" + date1.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        @" AND '" + date2.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        @"" + strFilter + @"" + e +
                        @"" + (invid == 0 ? @" " : $" AND invoice.invoiceid = '{invid}' ") + e +
                        @"" + itemFilter + @"" + e +
                        @" " + (GroupInvId ? " GROUP BY invoice.invoiceid " : "") + " " +
                        @" ORDER BY invoice.invoicedate DESC;" + e;
                }
            }
            else
            {
                #region spare autoparts && workshop costsdet

                // Cost-detail shape. Invoice types are fixed to Sell, Machine and ReturnBuy, so
                // DispSellRSell has no effect here. An empty supplier column keeps the columns
                // aligned with the supplier variant. When a single invoice is requested, lines are
                // ordered by detid instead of by date.
                if (FilterType != "Supplier")
                {
                    MySQLClass.cmd1.CommandText = "SELECT invoice.InvoiceId AS 'رقم الفاتورة', " + e +
                        " invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") + "', " + e +
                        " acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") + "', " + e +
                        " '' AS 'اسم المورد', " + e +
                        " project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") + "', " + e +
                        " item.ItemString AS 'اسم الصنف', " + e +
                        " " + (GroupInvId ? " SUM" : "") + "(cost.Quantity) AS 'الكمية', " + e +
                        " cost.Price AS 'سعر الوحدة ', " + e +
                        " cost.Cost AS 'تكلفة الوحدة ', " + e +
                        " " + (GroupInvId ? " SUM" : "") + "(cost.Price * cost.Quantity) AS 'السعر الكلي', " + e +
                        " " + (GroupInvId ? " SUM" : "") + "(cost.Cost * cost.Quantity) AS 'التكلفة الكلية', " + e +
                        " " + (GroupInvId ? " SUM" : "") + "(IF(invoice.InvoiceType = 'ReturnSell' , -1,1) * (cost.Price - cost.Cost) * cost.Quantity) AS saferebh, " + e +
                        " CONCAT(FORMAT((cost.Price -  cost.Cost ) * 100 / cost.Cost,1) , '%') AS 'نسبة الربح', " + e +
                        " DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d" + strDateTime + "') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") + "' " + e +
                        " FROM invoices AS invoice " + e +
                        " LEFT JOIN  accounts  AS acc ON invoice.theAccountId = acc.AccountId  " + e +
                        " LEFT JOIN  projects  AS project ON invoice.theProjectId  = project.ProjectId " + e +
                        " LEFT JOIN  costsdet  AS cost ON invoice.InvoiceId = cost.theInvoiceId " + e +
                        " INNER JOIN  items AS item ON cost.theItemId = item.ItemId " + e +
                        " WHERE invoice.ManualId != '***' " + e +
                        " AND invoice.InvoiceDate BETWEEN '" + date1.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        " AND '" + date2.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        "" + strFilter + "" + e +
                        "" + (invid == 0 ? "" : $" AND invoice.invoiceid = '{invid}' ") + e +
                        " AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='Machine' OR invoice.InvoiceType='ReturnBuy') " + e +
                        "" + itemFilter + "" + e +
                        " " + (GroupInvId ? " GROUP BY invoice.invoiceid " : "") + " " +
                        " ORDER BY " + (invid == 0 ? " invoice.invoicedate DESC " : " cost.detid ASC ") + " ;" + e;
                }
                else
                {
                    // The supplier is the account on the invoice referenced by
                    // cost.relatedInvoiceId. The inner join on SupAcc drops lines that have none.
                    // This variant has no GroupInvId or invid handling and sorts oldest first.
                    MySQLClass.cmd1.CommandText = "SELECT invoice.InvoiceId AS 'رقم الفاتورة', " + e +
                        " invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") + "', " + e +
                        " acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") + "', " + e +
                        " SupAcc.accountstring AS 'اسم المورد', " + e +
                        " project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") + "', " + e +
                        " item.ItemString AS 'اسم الصنف', " + e +
                        " cost.Quantity AS 'الكمية', " + e +
                        " cost.Price AS 'سعر الوحدة ', " + e +
                        " cost.Cost AS 'تكلفة الوحدة ', " + e +
                        " cost.Price * cost.Quantity AS 'السعر الكلي', " + e +
                        " cost.Cost * cost.Quantity AS 'التكلفة الكلية', " + e +
                        " IF(invoice.InvoiceType = 'ReturnSell' , -1,1) * (cost.Price - cost.Cost) * cost.Quantity AS saferebh, " + e +
                        " CONCAT(FORMAT((cost.Price -  cost.Cost ) * 100 / cost.Cost,1) , '%') AS 'نسبة الربح', " + e +
                        " DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d" + strDateTime + "') AS '" + SelveLor.Global.Functions.getLangStr("InvoiceDate") + "' " + e +
                        " FROM invoices AS invoice " + e +
                        " LEFT JOIN  accounts  AS acc ON invoice.theAccountId = acc.AccountId  " + e +
                        " LEFT JOIN  projects  AS project ON invoice.theProjectId  = project.ProjectId " + e +
                        " LEFT JOIN  costsdet  AS cost ON invoice.InvoiceId = cost.theInvoiceId " + e +
                        " INNER JOIN  items AS item ON cost.theItemId = item.ItemId " + e +
                        " LEFT JOIN invoices AS inv ON inv.InvoiceId = cost.relatedInvoiceId AND invoice.InvoiceId = cost.theInvoiceId " + e +
                        " JOIN accounts AS SupAcc ON SupAcc.accountid = inv.theaccountid " + e +
                        " WHERE invoice.ManualId != '***' " + e +
                        " AND invoice.InvoiceDate BETWEEN '" + date1.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        " AND '" + date2.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "' " + e +
                        "" + strFilter + "" + e +
                        " AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='Machine' OR invoice.InvoiceType='ReturnBuy') " + e +
                        "" + itemFilter + "" + e +
                        " ORDER BY invoice.invoicedate;" + e;
                }
                #endregion
            }

            // Runs whichever query was last written to cmd1.
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            if (datatable == null)
                datatable = new DataTable();
            adapter.Fill(datatable);
            // The profit column is selected under an ASCII alias and renamed to its display header
            // here. The loop and grid below use that new name.
            datatable.Columns["saferebh"].ColumnName = "صافي الربح";
            double safertotal = 0;
            double totalall = 0;
            double totalcost = 0;
            double totalQuantity = 0;
            bool rsell = false;
            // Walks the rows backwards so that RemoveAt does not shift rows that have not yet been
            // visited.
            for (int i = datatable.Rows.Count - 1; i >= 0; i--)
            {
                var dr = datatable.Rows[i];
                // Column 1 is the invoice type. The return flag is read before the value is
                // replaced with its localized text.
                rsell = dr[1].ToString().Equals("ReturnSell");
                dr[1] = SelveLor.Global.Functions.getLangStr(dr[1].ToString());
                // Zero-quantity rows are removed and do not count toward any total.
                var Quantity = double.Parse(dr["الكمية"].ToString());
                if (Quantity == 0)
                {
                    datatable.Rows.RemoveAt(i);
                    continue;
                }
                dr["الكمية"] = Math.Round(double.Parse(dr["الكمية"].ToString()), 2);
                dr["سعر الوحدة "] = Math.Round(double.Parse(dr["سعر الوحدة "].ToString()), 2);
                dr["تكلفة الوحدة "] = Math.Round(double.Parse(dr["تكلفة الوحدة "].ToString()), 2);
                dr["التكلفة الكلية"] = Math.Round(double.Parse(dr["التكلفة الكلية"].ToString()), 2);
                dr["صافي الربح"] = Math.Round(double.Parse(dr["صافي الربح"].ToString()), 2);

                // Return rows subtract from the quantity and sale totals, but cost always adds.
                // Profit arrives already signed from SQL. Example: Sell 5 worth 50 plus ReturnSell
                // 2 worth 20 gives a quantity of 3 and a sale total of 30.
                if (rsell)
                    totalQuantity -= double.Parse(dr["الكمية"].ToString());
                else
                    totalQuantity += double.Parse(dr["الكمية"].ToString());

                // Profit is the only column guarded against DBNull before parsing. A null in any
                // other parsed column throws.
                if (!(dr["صافي الربح"] is DBNull))
                    safertotal += double.Parse(dr["صافي الربح"].ToString());
                totalcost += double.Parse(dr["التكلفة الكلية"].ToString());
                if (rsell)
                    totalall -= double.Parse(dr["السعر الكلي"].ToString());
                else
                    totalall += double.Parse(dr["السعر الكلي"].ToString());
                // The total price is rounded only after it has been added to totalall, so that
                // total uses the unrounded value. The other columns were rounded before being
                // summed.
                dr["السعر الكلي"] = Math.Round(double.Parse(dr["السعر الكلي"].ToString()), 2);
            }
            // Hides the invoice id and the two total columns and shows account, project and item.
            // This relies on the localized header names matching the aliases used in the query.
            if (dgv != null)
            {
                dgv.DataSource = datatable;
                dgv.Columns["رقم الفاتورة"].Visible
                = dgv.Columns["السعر الكلي"].Visible
                = dgv.Columns["التكلفة الكلية"].Visible = false;
                dgv.Columns[SelveLor.Global.Functions.getLangStr("AccountName")].Visible
                = dgv.Columns[SelveLor.Global.Functions.getLangStr("Project")].Visible
                = dgv.Columns["اسم الصنف"].Visible = true;
            }
            // Uses ToString("0.0") with the current culture, so the decimal separator follows the
            // machine's settings.
            return new string[] {
                totalQuantity.ToString("0.0"),
                totalall.ToString("0.0"),
                totalcost.ToString("0.0"),
                safertotal.ToString("0.0"),
            };
        }

        /// <summary>
        /// Runs one cost-detail query. The supplier is taken from a moneydet row with detid '1' on
        /// the related invoice. The date range, type list and strFilter all sit inside the sup
        /// derived table. Values are formatted to text in SQL, and the raw table is returned.
        /// </summary>
        public static DataTable SalesEarnings(DateTime date1, DateTime date2
            , string FilterType, string ItemId = "", string AccId = "", string ManualStr = "", string itemtype = "")
        {
            #region Account Filter
            string strFilter = "";
            // The FilterType switch runs only when AccId is set or ManualStr is non-blank. AccId
            // also carries the project, place or store value.
            if (!string.IsNullOrEmpty(AccId) || !string.IsNullOrWhiteSpace(ManualStr))
            {
                if (FilterType == "Account")
                {
                    strFilter = " And invoice.theAccountId = '" + EscapeSqlValue(AccId) + "'";
                }
                else if (FilterType == "Supplier")
                {
                    // ac is the supplier account alias inside the sup subquery, where strFilter is
                    // spliced in.
                    strFilter = " AND ac.accountid = '" + EscapeSqlValue(AccId) + "'";
                }
                else if (FilterType == "Project")
                {
                    strFilter = " AND invoice.theProjectId = '" + EscapeSqlValue(AccId) + "'";
                }
                else if (FilterType == "Place")
                {
                    strFilter = " AND acc.address = '" + EscapeSqlValue(AccId) + "'";
                }
                else if (FilterType == "Store")
                {
                    if (GlobalVars.STN)
                        strFilter = " AND det.storeid = '" + EscapeSqlValue(AccId) + "' ";
                    else
                        strFilter = " AND (cost.relateddetid IN (SELECT detid FROM invoicesdet AS idet WHERE idet.theinvoiceid = cost.relatedinvoiceid AND idet.storeid = '" + EscapeSqlValue(AccId) + "')) ";
                }
                else if (FilterType == "ManualId")
                {
                    strFilter = " AND invoice.ManualId LIKE '%" + EscapeSqlValue(ManualStr) + "%' ";
                }
            }
            #endregion
            #region Item Filter
            string itemFilter = "";
            // The caller's itemtype decides between a parent match and an exact match. Here c_cont
            // uses equality on ItemParent, not a prefix. An empty itemtype adds no item filter,
            // even when ItemId is set.
            if (!string.IsNullOrEmpty(itemtype))
                if (itemtype == "c_cont")
                {
                    itemFilter = " AND item.ItemParent = '" + EscapeSqlValue(ItemId) + "'";
                }
                else
                {
                    itemFilter = " AND item.ItemId = '" + EscapeSqlValue(ItemId) + "'";
                }
            #endregion

            var e = Environment.NewLine;
            #region spare autoparts && workshop costsdet
            {
                // Only invoices that have a matching supplier row in sup are returned, because sup
                // is inner-joined. FORMAT returns text, so the quantities and prices come back as
                // strings. @inval and @incost are session variables assigned as each row is read.
                // Dates are compared as whole days using DateOnlyFormat.
                MySQLClass.cmd1.CommandText = @"SELECT DISTINCT invoice.InvoiceId AS 'رقم الفاتورة', " + e +
                     @" invoice.InvoiceType AS '" + SelveLor.Global.Functions.getLangStr("InvoiceType") + "', " + e +
                      @" acc.AccountString AS '" + SelveLor.Global.Functions.getLangStr("AccountName") + "', " + e +
                      @" sup.accountstring AS 'اسم المورد', " + e +
                      @" project.ProjectString AS '" + SelveLor.Global.Functions.getLangStr("Project") + "', " + e +
                      @" item.ItemString AS 'اسم الصنف', " + e +
                      @" FORMAT(cost.Quantity,2) AS 'الكمية', " + e +
                      @" FORMAT(idet.col1,2) AS 'الوزن', " + e +
                      @" FORMAT(cost.Price,2) AS 'سعر الوحدة ', " + e +
                      @" FORMAT(idet.col2,2) AS 'الفارغ', " + e +
                      @" FORMAT(cost.Cost,2) AS 'تكلفة الوحدة ', " + e +
                      @" @inval := FORMAT(cost.Quantity * cost.Price,2) AS 'السعر الكلي', " + e +
                      @" CONCAT(IFNULL(FORMAT((cost.Price -  cost.Cost ) * 100 / cost.Cost,1),0) , '%') AS 'نسبة الربح', " + e +
                      @" @incost := FORMAT(cost.Cost * cost.Quantity,2) AS 'التكلفة الكلية', " + e +
                      @" (cost.Quantity * (cost.Price - cost.Cost)) AS 'صافي الربح', " + e +
                      @" DATE_FORMAT(invoice.InvoiceDate,'%Y-%m-%d') AS 'تاريخ الفاتورة'  " + e +
                      @" FROM invoices AS invoice JOIN invoicesdet AS idet ON idet.theinvoiceid = invoiceid " + e +
                      @" JOIN accounts AS acc ON invoice.theAccountId = acc.AccountId " + e +
                      @" JOIN projects AS project ON invoice.theProjectId  = project.ProjectId " + e +
                      @" LEFT JOIN costsdet AS cost ON invoice.InvoiceId = cost.theInvoiceId " + e +
                      @" INNER JOIN items AS item ON cost.theItemId = item.ItemId " + e +
                      @" JOIN (SELECT cd.theinvoiceid,ac.accountstring,ac.accountid " + e +
                      @" FROM costsdet AS cd JOIN moneydet AS md ON md.theinvoiceid = cd.relatedinvoiceid " + e +
                      @" JOIN accounts AS ac ON ac.accountid = md.theaccountid " + e +
                      @" JOIN invoices AS invoice ON cd.theinvoiceid = invoice.invoiceid " + e +
                      @" WHERE md.detid = '1' " + e +
                      @" AND invoice.ManualId != '***' " + e +
                      @" AND Date(invoice.InvoiceDate) >= Date('" + date1.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "') " + e +
                      @" AND Date(invoice.InvoiceDate) <= Date('" + date2.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "') " + e +
                      @" " + strFilter + @" " + e +
                      @" AND (invoice.InvoiceType='Sell' OR invoice.InvoiceType='Machine' OR invoice.InvoiceType='ReturnBuy') " + e +
                      @") AS sup ON sup.theinvoiceid = invoice.invoiceid  " + e +
                      @"" + itemFilter + @"" + e +
                      @" ORDER BY 'نسبة الربح';" + e;
            }
            #endregion
            // Unlike allItemsEarningsBetween, this applies no rounding, totals or row removal.
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        public static DataTable allItemsEarningsByAccountId(string accountID, string ItemId = "")
        {
            // Uses comma joins with equality conditions in WHERE. The unqualified column names
            // must each resolve to a single table among the four. An empty ItemId adds no item
            // condition, and there is no date limit.
            MySQLClass.cmd1.CommandText = selectStr_ItemsEarnings + " FROM invoices,accounts,items,costsdet WHERE theAccountId=AccountId"
                + " AND  theInvoiceId = InvoiceId AND theItemId=ItemId"
                + " AND theAccountId ='" + EscapeSqlValue(accountID) + "' "
                + (ItemId == "" ? ";" : "AND ItemId='" + EscapeSqlValue(ItemId) + "';");
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        public static DataTable allItemsEarningsBetweenByAccountId(DateTime date1, DateTime date2, string accountID, string ItemId = "")
        {
            // Keeps only Sell invoices dated between the two days inclusive, compared as dates. An
            // empty ItemId adds no item condition.
            MySQLClass.cmd1.CommandText = selectStr_ItemsEarnings + " FROM invoices,accounts,items,costsdet WHERE theAccountId=AccountId"
                + " AND  theInvoiceId = InvoiceId AND theItemId=ItemId"
                + " AND InvoiceDate >= CAST('" + date1.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "' AS DATE) "
                + " AND  InvoiceDate <= CAST('" + date2.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + "'  AS DATE) AND InvoiceType='Sell' "
                + (ItemId == "" ? ";" : "AND ItemId='" + EscapeSqlValue(ItemId) + "';");
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable dataTable = new DataTable();
            adapter.Fill(dataTable);
            return dataTable;
        }
        #endregion
    }
}
