/*
 * Builds an account statement for one account and date range by appending display rows to the
 * caller's DataTable while keeping running in/out totals that start from PrevSumIn and PrevSumOut.
 * One MySQL query joins money details with checks, invoices, invoice lines and items, converts
 * amounts to the requested currency and sorts the rows by date and money record. The read loop
 * then walks the rows as a small state machine. A row that opens an invoice sets isInvoice,
 * AccType and LastMoney, and the following rows with the same invoice id become item lines. When
 * the id changes, that row is handled again as a fresh entry.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {
        /// <summary>
        /// Returns resArr, where [0] gathers debit-side amounts and [1] credit-side amounts, and
        /// every row's balance column is [0] minus [1]. Full rows hold 15 values: description,
        /// date, quantity, price, debit, credit, balance, model, two extra display values, four
        /// blanks and the money id. Shorter arrays are separator or header rows. The query drops
        /// Invoice_ST records and 'b_al' items. Unless Invoice_Zero is set, it also drops
        /// zero-total invoices, except dofaaAcc details. For the current user's default store
        /// account, it hides 'C' details with a nonzero MoneyPos.
        /// </summary>
        public static double[] AddInvoicesToSimpleReport(string AccountID, string DateFrom, string DateTo, double PrevSumIn, double PrevSumOut, DataTable dt, string CurrVal, string CurrId, string PrjId, bool SpecOrderBy, string SrchStr)
        {
            // Starting from the previous sums makes the balance continue from an earlier period.
            // For example, PrevSumIn 500 and PrevSumOut 200 followed by a first row with MoneyPos
            // 50 show a balance of 350.
            double[] resArr = new double[2];
            resArr[0] = PrevSumIn;
            resArr[1] = PrevSumOut;


            // The reader is opened on the shared cmd1 and is closed in the finally block at the
            // end.
            MySql.Data.MySqlClient.MySqlDataReader dr_Billes;
            Dictionary<string, string> Itemserial = new Dictionary<string, string>();
            // Keys have the form invoiceId|lineDetId|itemId, matching the key built for
            // a_SerialNumber items below. When AccountMoneySerial is off, the dictionary stays
            // empty, so lookups miss and Model stays empty.
            if (Global.Vars.AccountMoneySerial) Itemserial = Classes.ItemSerial.GetItemserialForAccBtDates(AccountID, DateFrom, DateTo);
            // While this is false, the query selects the plain MoneyString for the two matched
            // literal MoneyString values. When true, TYPECNTR would be concatenated after them.
            bool ShowMoneyStringTNum = false;

            bool ShowDate_InorOut = Global.Functions.GetVal2("itemid", "items", "itemtype like '%Shoes%'") != "";

            // Column map: 0 MoneyString, plus " - " and MoneyDetString when that is non-empty; 1
            // MoneyNotes2; 2 date; 3/4 MoneyPos/MoneyNeg; 5 check text; 6 check value; 7 d.Checks;
            // 8 item text; 9 price; 10 quantity; 11 invoice id; 13 invoice type; 14 detail type;
            // 15 invoice note; 16 item type; 17–19 col1/col2/col4; 20 item id; 21 line detid; 22
            // adjusted price; 23 col5; 24/25 discount id/value; 26 total; 27 money id; 28 money
            // type; 29 Returned; 31 barcode; 32 MoneyNotes1; 33 col6. Amounts are divided by the
            // record's own currval when its currency is CurrId, otherwise by CurrVal. For example,
            // 350 with currval 3.5 gives 100.
            Database.MySQLClass.cmd1.CommandText =
            " SELECT IF(d.MoneyDetString = '',IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف'," + (!ShowMoneyStringTNum ? "m.MoneyString" : "CONCAT(m.MoneyString,' الرقم ',m.TYPECNTR,' ')") + ",m.MoneyString), " + Environment.NewLine +
            " CONCAT(IF(m.MoneyString LIKE 'سند قبض' || m.MoneyString LIKE 'سند صرف'," + (!ShowMoneyStringTNum ? "m.MoneyString" : "CONCAT(m.MoneyString,' الرقم ',m.TYPECNTR,' ')") + ",m.MoneyString),' - ',d.MoneyDetString)) AS Rs1, " + Environment.NewLine +
            " m.MoneyNotes2,m.MoneyDate ,IF(m.Currid=@CurrId,d.MoneyPos/m.currval,d.MoneyPos/@CurrVal),IF(m.Currid=@CurrId,d.MoneyNeg/m.currval,d.MoneyNeg/@CurrVal), " + Environment.NewLine +
            " IFNULL(CONCAT(IF(m.moneytype = 'MoneyIn','قبض شيك ',IF(m.moneytype = 'MoneyOut',IF(d.moneydettype = 'ChecksP',' صرف مجيّر ','صرف صادر '),'نقل شيك')),IF(c.ChId != '','#(', ''),c.ChId,IF(c.ChId != '',') ', ''),' تــ. ',DATE(c.CheckDate)),''), " + Environment.NewLine +
            " IF(m.Currid=@CurrId,IFNULL(c.CheckValue,0)/m.currval,IFNULL(c.CheckValue,0)/@CurrVal),IFNULL(d.Checks,0),CONCAT(IFNULL(it.ItemString,'') , IF(i.invoicetype = 'ReturnSell',' (م. بيع)',IF(i.invoicetype = 'ReturnBuy',' (م. شراء)',''))), " + Environment.NewLine +
            " IF(m.Currid=@CurrId,IFNULL(id.Price,0)/m.currval,IFNULL(id.Price,0)/@CurrVal),IFNULL(id.Quantity,0),IFNULL(d.theInvoiceId,0),IF(m.Currid=@CurrId,IFNULL(i.totvalue,0)/m.currval,IFNULL(i.totvalue,0)/@CurrVal)," + Environment.NewLine +
            " IFNULL(i.invoicetype,''),IFNULL(d.MoneyDetType,'0'),  " + (Database.SystemOptions.GetVal("Invoice-Note-Account-Money").Equals("Y") ? " IFNULL(i.InvoiceNote,'') " : "''") + " ,IFNULL(it.ItemType,''),IFNULL(id.col1,''),IFNULL(id.col2,''),IFNULL(id.col4,'0'), " + Environment.NewLine +
            " IFNULL(id.theitemid,''),IFNULL(id.detid,''), " + Environment.NewLine +
            " IFNULL(id.Price/(1+(SELECT moneypos FROM moneydet WHERE moneydettype = 'C' AND theinvoiceid = invoiceid AND moneypos != 0 LIMIT 1)/totvalue),0) AS 'InvCostIdx22', " + Environment.NewLine +
            " IFNULL(id.col5,'0') 'idx23',IFNULL(Discountid,0) AS 'idx24',IFNULL(Discountvalue,0) AS 'idx25',IFNULL(totvalue,0) as 'idx26',m.moneyid as 'idx27',m.MoneyType as 'idx28',ifnull(c.Returned,'') as 'idx29', " + Environment.NewLine +
            " IFNULL(m.monayhand,'') 'idx30',IFNULL(it.barcode,'') 'idx31',IFNULL(m.MoneyNotes1,'') 'idx32',IFNULL(id.col6,'') 'idx33' " + Environment.NewLine +
            " FROM moneydet AS d LEFT JOIN checksdet AS c ON d.Checks = c.MoneyId " + Environment.NewLine +
            " JOIN money AS m ON d.MoneyId = m.MoneyId " + Environment.NewLine +
            " LEFT JOIN invoices AS i ON i.InvoiceId=d.theInvoiceId " + Environment.NewLine +
            " LEFT JOIN invoicesdet AS id ON id.theInvoiceId=i.InvoiceId " + Environment.NewLine +
            " LEFT JOIN items AS it ON it.ItemId=id.theItemId " + Environment.NewLine +
            " WHERE d.theAccountId = @AccountID " + Environment.NewLine +
            " AND DATE(m.MoneyDate) BETWEEN @DateFrom AND @DateTo " + Environment.NewLine +
            " AND IF(m.moneytype != 'Maint',( d.MoneyPos != 0 OR d.MoneyNeg != 0 OR d.theinvoiceid != 0), TRUE) AND IFNULL(it.ItemType,'') != 'b_al' " + Environment.NewLine +

            (Global.Vars.Invoice_Zero || Users.AllUserString("DefDiscountInBox").Contains(AccountID) ? " " : " AND (d.moneydettype = 'dofaaAcc' OR m.moneytype NOT LIKE 'Invoice_%' OR IFNULL(i.totvalue,-5) != 0) ") + Environment.NewLine +

            (AccountID.Equals(Stores.StoresAccount(Global.UserParameter.CurrentUser.DefStore)) ? " AND if(IFNULL(moneydettype,'') = 'C' , d.moneypos = 0,true) " : " ") +
            " AND m.moneytype != 'Invoice_ST' " + Environment.NewLine +
            (string.IsNullOrWhiteSpace(PrjId) ? "" : " AND m.moneyprjid = @PrjId ") + Environment.NewLine +

            " AND IF(moneydettype = 'dofaaAcc' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
            " AND IF(moneydettype = 'dofaaBox' AND NOT ISNULL(id.detid),id.detid =1,TRUE) " + Environment.NewLine +
            " AND IF(moneydettype = 'C' AND NOT ISNULL(id.detid),id.detid =1,TRUE)  " +

            (Global.Vars.Invoice_Zero ? "" : " AND (d.moneydettype = 'dofaaAcc' OR IFNULL(i.totvalue,'-1') != 0) ") + Environment.NewLine +
            " AND IF(moneydettype LIKE '2%' AND NOT ISNULL(id.detid),IF(m.moneytype LIKE 'Invoice_B%' || m.moneytype LIKE 'Invoice_RS%',d.detid = 2,d.detid = 4),TRUE)  AND IF((m.moneytype = 'MoneyIn' OR m.moneytype = 'MoneyOut') AND d.theinvoiceid != 0,id.detid = 1,TRUE) " + Environment.NewLine +
            " GROUP BY m.moneyid,d.theaccountid,id.theitemid,id.detid,c.checkid,IF(m.moneytype = 'ByHand' OR m.moneytype LIKE 'Money%' OR d.moneydettype LIKE 'dofaa%',d.detid,TRUE) " + Environment.NewLine +
            (string.IsNullOrWhiteSpace(SrchStr) ? "" : " HAVING Rs1 LIKE CONCAT('%', @SrchStr, '%') ") + Environment.NewLine +

            " ORDER BY " + (SpecOrderBy ? " m.moneytype ASC," : " ") +" CAST( m.MoneyDate AS DATETIME) ASC,m.MoneyId ASC,MoneyDetType ASC" + (ShowDate_InorOut ? ",id.detid" : ",id.detid") + ";" + Environment.NewLine;
            // cmd1 belongs to Database.MySQLClass rather than to this call, so it is cleared
            // before binding. PrjId and SrchStr are bound only when their clauses were appended to
            // the query text.
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@CurrId", CurrId);
            // CurrVal is bound as the text passed in. The query divides by it only for records
            // whose currency differs from CurrId.
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@CurrVal", CurrVal);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@AccountID", AccountID);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateFrom", DateFrom);
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@DateTo", DateTo);
            if (!string.IsNullOrWhiteSpace(PrjId)) Database.MySQLClass.cmd1.Parameters.AddWithValue("@PrjId", PrjId);
            if (!string.IsNullOrWhiteSpace(SrchStr)) Database.MySQLClass.cmd1.Parameters.AddWithValue("@SrchStr", SrchStr);

            // Rows come sorted by date, then money id, detail type and invoice line detid, with
            // money type first when SpecOrderBy is set. This keeps all rows of one money record
            // next to each other, and the invoice logic relies on that because it detects the end
            // of an invoice only when the invoice id changes between neighbouring rows. GROUP BY
            // yields one row per money record, account, item, invoice line and check, and also per
            // detail id for ByHand, Money% and dofaa% records.
            dr_Billes = Database.MySQLClass.cmd1.ExecuteReader();
            string moneyString, moneyString2, OrderDate;
            string saveOrder = "";
            string ItemName = "";
            string StoreNote = "";
            string AccType = "";
            string DetType = "";
            // Holds the detail type last seen in the invoice being expanded. In a Sell invoice, a
            // change of detail type marks a money detail that gets its own row.
            string LastDofaamoney = "";
            string Model = "";
            string mtyp = "";

            double ItemPrice = 0;
            double ItemQua = 0;
            double InvoiceCost = 0;
            double DisVal = 0;


            // True while consecutive rows belong to the invoice whose id is in LastMoney. The
            // first-row branch sets it, and it is cleared when the invoice id changes, is zero, or
            // the money type does not start with Invoice.
            bool isInvoice = false;
            // Set only when a Sell invoice opens with a detail type other than "1". When that
            // invoice ends, it decides whether LastMoney is reset to 0.
            bool isSecondLoop = false;

            // Holds the invoice id (column 11) of the current row, compared against LastMoney.
            long NextMoney = 0;
            long nextMdis = 0;
            // Holds the invoice id being expanded. Besides detecting the same invoice, the Shoes
            // merge checks it so that lines from different invoices are never folded together.
            long LastMoney = 0;
            // Holds the money id of the last check or plain money row written. It makes the
            // MoneyNotes2 heading above credit-side check rows appear once per money record
            // instead of once per check.
            long LastMoney2 = 0;

            // Both options are read once before the loop rather than on every row.
            bool Shoes_Accumlate_Report = Database.SystemOptions.GetVal("Shoes-Accumlate-Report").Equals("Y");
            bool Display_Barcode_Account_Money = Database.SystemOptions.GetVal("Display-Barcode-Account-Money").Equals("Y");

            // Last_it and Last_disRa hold the name and price text of the last item row.
            // Shoes_Accumlate_Report compares them to fold repeated lines into one row.
            string Last_it = "";
            string Last_disRa = "";
            // Holds the money ids whose MoneyNotes2 was already appended to a description, so a
            // record spread over several rows shows its notes only on the first one.
            List<long> lstLong = new List<long>();

            try
            {
            while (dr_Billes.Read())
            {
                // Per-row display values are reset here. The two extra columns default to "-" and
                // are only filled for a_VegetableMarket items.
                moneyString = "";
                moneyString2 = "";
                string e_num_cars = "-";
                string e_num_empty = "-";
                Model = "";

                OrderDate = dr_Billes.GetDateTime(2).ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
                // A blank row separates dates. No blank row precedes the first row because
                // saveOrder starts empty. For example, rows dated on two different days get one
                // blank row between them.
                if (!string.IsNullOrWhiteSpace(saveOrder) && !OrderDate.Equals(saveOrder)) dt.Rows.Add(new object[] { "", "", "", "", "", "", "", "", "" });
                saveOrder = OrderDate;

                double Moneypos = dr_Billes.GetDouble(3);
                double Moneyneg = dr_Billes.GetDouble(4);
                // Column 7 is IFNULL(d.Checks,0), so the check branch further down runs for rows
                // linked to a check, whatever this variable's name suggests.
                long theInvoiceId = dr_Billes.GetInt64(7);

                // The money id goes into the last column of every full row so each row can be
                // traced back to its record.
                nextMdis = dr_Billes.GetInt64(27);
                mtyp = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 28);

                DetType = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 14);
                // Clearing the flag here makes a non-invoice row end any invoice expansion before
                // the item block is reached.
                if (!mtyp.StartsWith("Invoice"))
                    isInvoice = false;

                // Item values are cleared so a row that writes no item line cannot reuse the
                // previous line's name, price or quantity.
                ItemQua = 0;
                ItemName = "";
                ItemPrice = 0;

                if (isInvoice)
                {
                    // Column 11 is d.theInvoiceId. A zero means this row is not tied to an
                    // invoice, and the else branch ends the expansion.
                    NextMoney = dr_Billes.GetInt64(11);
                    if (NextMoney != 0)
                    {
                        // The invoice changed, so expansion stops. Because isInvoice is now false,
                        // the same row falls through to the first-row branch below in this
                        // iteration and is not skipped.
                        if (LastMoney != NextMoney)
                        {
                            //not same invo breake
                            if (!isSecondLoop)  //loop to move to next Invoice
                            { LastMoney = 0; isInvoice = false; }//last loop so end
                            else
                            { isInvoice = false; isSecondLoop = false; }//last loop so end
                        }
                        else
                        {
                            //same invoice
                            if (AccType.Equals("Sell") && !LastDofaamoney.Equals(DetType) && !DetType.Equals(""))
                            {
                                // Updating LastDofaamoney first means this money row is written
                                // once per change of detail type, not once per invoice line joined
                                // to it.
                                LastDofaamoney = DetType;
                                // Amounts in a Sell invoice's money detail go straight to their
                                // sides: MoneyPos to [0] and MoneyNeg to [1].
                                resArr[0] += Moneypos;
                                resArr[1] += Moneyneg;
                                moneyString = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 0);
                                moneyString2 = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 1);
                                if (!moneyString2.Trim().Equals(""))
                                    moneyString = moneyString + " - " + moneyString2;
                                if (!Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15).Equals(""))
                                    moneyString = (moneyString + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15));
                                int number = 0;
                                // A detail type that does not parse as an integer marks a money
                                // detail rather than an item detail, and the Dof3a language string
                                // is appended.
                                if (!int.TryParse(DetType, out number)) moneyString = moneyString + " - (" + Global.Functions.getLangStr("Dof3a") + ")";

                                dt.Rows.Add(new object[] { moneyString, OrderDate, "-", "-", Moneypos.ToString("0.00"), Moneyneg.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "-", "", "", "", "", "", nextMdis });                               
                            }
                            // LastMoney equals NextMoney on this path. In a Buy invoice, a change
                            // of detail type ends the expansion, and the row falls through to the
                            // first-row branch, which restarts tracking with this detail type.
                            if (AccType.Equals("Buy") && !LastDofaamoney.Equals(DetType) && LastMoney == NextMoney)
                            {
                                isInvoice = false;
                            }
                            else if (!AccType.Equals("Sell") || (DetType.Equals("1")))
                            {
                                ItemName = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 8);
                                ItemPrice = dr_Billes.GetDouble(9);
                                // Column 22 is the line price divided by 1 plus the invoice's 'C'
                                // MoneyPos over its total. For example, price 110 with a 'C' of 10
                                // on a total of 100 gives 100. When no 'C' detail exists, the
                                // subquery is NULL, the column is 0, and the converted price from
                                // column 9 is kept.
                                InvoiceCost = dr_Billes.GetDouble(22);
                                if (InvoiceCost != 0) ItemPrice = InvoiceCost;

                                ItemQua = Math.Abs(dr_Billes.GetDouble(10)); //Abs to show negitve qua in return invoice
                                int dofaa_num;
                                // A non-numeric detail type here is a money detail inside the
                                // invoice, and the invoice type sets its direction.
                                if (!int.TryParse(DetType, out dofaa_num))
                                {
                                    moneyString = moneyString + " - (" + Global.Functions.getLangStr("Dof3a") + ")";
                                    // For Sell, ReturnBuy and Machine, MoneyPos goes to [0]. For
                                    // other types the sides swap. For example, a Buy detail with
                                    // MoneyPos 40 adds 40 to [1] and lowers the balance by 40.
                                    if (AccType.Equals("Sell") || AccType.Equals("ReturnBuy") || AccType.Equals("Machine"))
                                    {
                                        resArr[0] += Moneypos;
                                        resArr[1] += Moneyneg;
                                    }
                                    else
                                    {
                                        resArr[1] += Moneypos;
                                        resArr[0] += Moneyneg;
                                    }
                                    dt.Rows.Add(new object[] { moneyString, OrderDate, "-", "-", Moneypos.ToString("0.00"), Moneyneg.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "-", "", "", "", "", "", nextMdis });
                                }
                                else
                                {
                                    double tot = 0;
                                    // The line total defaults to quantity times price. For
                                    // example, 3 × 12.5 = 37.5.
                                    tot = ItemQua * ItemPrice;

                                    // For a_VegetableMarket items, col1 and col2 fill the two
                                    // extra display columns, and col4 is parsed as the line total
                                    // in place of quantity times price. A non-numeric col4 makes
                                    // double.Parse throw, which leaves the loop through the
                                    // finally block.
                                    if (Database.DataReaderExtensions.GetValue<string>(dr_Billes, 16).Equals("a_VegetableMarket"))
                                    {
                                        e_num_cars = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 17);
                                        e_num_cars = e_num_cars.Equals("") ? "-" : e_num_cars;
                                        e_num_empty = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 18);
                                        e_num_empty = e_num_empty.Equals("") ? "-" : e_num_empty;
                                        tot = double.Parse(Database.DataReaderExtensions.GetValue<string>(dr_Billes, 19));
                                    }
                                    else if (Database.DataReaderExtensions.GetValue<string>(dr_Billes, 16).StartsWith("a_SerialNumber"))
                                    {
                                        // The key is built as invoice id, line detid and item id
                                        // joined by "|", the same shape as the Itemserial keys. A
                                        // hit puts the stored value in the model column.
                                        string key = dr_Billes.GetInt64(11) + "|" + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 21) + "|" + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 20);
                                        if (Itemserial.ContainsKey(key)) Model = Itemserial[key];
                                    }
                                    else if (Database.DataReaderExtensions.GetValue<string>(dr_Billes, 16).StartsWith("a_storeNote"))
                                    {
                                        // For a_storeNote items, col5 is appended to the name, and
                                        // col6 is appended too when the a_store_SecondNote2 option
                                        // is Y.
                                        StoreNote = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 23);
                                        if (!string.IsNullOrWhiteSpace(StoreNote)) ItemName = ItemName + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 23);

                                        if (!string.IsNullOrWhiteSpace(Database.DataReaderExtensions.GetValue<string>(dr_Billes, 33)) && Database.SystemOptions.GetVal("a_store_SecondNote2") == "Y")
                                            ItemName = ItemName + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 33);
                                    }

                                    // The barcode is appended only when the
                                    // Display-Barcode-Account-Money option is Y and the item has
                                    // one.
                                    if (Display_Barcode_Account_Money && !string.IsNullOrWhiteSpace(Database.DataReaderExtensions.GetValue<string>(dr_Billes, 31)))
                                    {
                                        ItemName = ItemName + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 31);
                                    }

                                    if (AccType.Equals("Sell") || AccType.Equals("ReturnBuy") || AccType.Equals("Machine"))
                                    {
                                        // For these invoice types, line totals go to the debit
                                        // side and show in column 4.
                                        resArr[0] += tot; 
                                        if (!string.IsNullOrWhiteSpace(ItemName))
                                        {
                                            // A line with the same name and price as the previous
                                            // line of the same invoice is folded into the last
                                            // table row. Its quantity and column-4 amount are
                                            // added and the balance is refreshed. For example, qty
                                            // 1 and qty 2 at 20 become one row with qty 3 and
                                            // amount 60. This relies on the last table row being
                                            // that previous item's row.
                                            if (Shoes_Accumlate_Report && LastMoney == NextMoney && Last_it.Trim().Equals(ItemName) && Last_disRa.Trim().Equals(ItemPrice.ToString()))
                                            {
                                                DataRow lastRow = dt.Rows[dt.Rows.Count - 1];
                                                double lastQua = 0;
                                                double.TryParse(lastRow[2].ToString(), out lastQua);
                                                lastRow[2] = lastQua + ItemQua;
                                                double lastVal = 0;
                                                double.TryParse(lastRow[4].ToString(), out lastVal);
                                                lastRow[4] = (tot + lastVal).ToString("0.00");
                                                lastRow[6] = TotalFormat((resArr[0] - resArr[1]), "0.0");
                                            }
                                            else
                                                dt.Rows.Add(new object[] { ItemName, OrderDate, ItemQua.ToString(), ItemPrice.ToString("0.00"), tot.ToString("0.00"), "-", TotalFormat((resArr[0] - resArr[1]), "0.0"), Model, e_num_cars, e_num_empty, "", "", "", "", nextMdis });
                                        }
                                    }
                                    else
                                    {
                                        // For the remaining invoice types, line totals go to the
                                        // credit side and show in column 5. Merging works as above
                                        // but on column 5.
                                        resArr[1] += tot;
                                        if (!string.IsNullOrWhiteSpace(ItemName))
                                        {
                                            if (Shoes_Accumlate_Report && LastMoney == NextMoney && Last_it.Trim().Equals(ItemName.Trim()) && Last_disRa.Trim().Equals(ItemPrice.ToString()))
                                            {
                                                DataRow lastRow = dt.Rows[dt.Rows.Count - 1];
                                                double lastQua = 0;
                                                double.TryParse(lastRow[2].ToString(), out lastQua);
                                                lastRow[2] = lastQua + ItemQua;
                                                double lastVal = 0;
                                                double.TryParse(lastRow[5].ToString(), out lastVal);
                                                lastRow[5] = (tot + lastVal).ToString("0.00");
                                                lastRow[6] = TotalFormat((resArr[0] - resArr[1]), "0.0");
                                            }
                                            else
                                                dt.Rows.Add(new object[] { ItemName, OrderDate, ItemQua.ToString(), ItemPrice.ToString("0.00"), "-", tot.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), Model, e_num_cars, e_num_empty, "", "", "", "", nextMdis });
                                        }
                                    }

                                    // The name and price are remembered so the next line can be
                                    // compared for merging.
                                    Last_it = ItemName;
                                    Last_disRa = ItemPrice.ToString();
                                }
                            }
                        }

                    }
                    else
                    {
                        //now no other invoice
                        isInvoice = false;
                    }
                }

                //ft
                if (theInvoiceId != 0 && !isInvoice)
                {
                    // Column 6 is the converted check value. The description joins the check text
                    // with the Returned value.
                    double dis = dr_Billes.GetDouble(6);
                    moneyString = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 5) + " " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 29);
                    // A nonzero MoneyPos puts the check value, not MoneyPos, on the debit side.
                    if (!Moneypos.Equals(0))
                    {
                        //ft sell
                        LastMoney2 = nextMdis;
                        resArr[0] += dis;
                        dt.Rows.Add(new object[] { moneyString, OrderDate, "-", "-", dis.ToString("0.00"), "0.0", TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "", "", "", "", "", "", nextMdis });

                    }
                    else
                    {
                        //ft AccBuy
                        moneyString2 = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 1);
                        // MoneyNotes2 is written as a heading row without a date, once per money
                        // id, when LastMoney2 is 0 or holds another record.
                        if (!string.IsNullOrWhiteSpace(moneyString2))
                        {
                            if (LastMoney2 == 0)
                            {
                                LastMoney2 = nextMdis;
                                dt.Rows.Add(new object[] { moneyString2, " ", "-", "-", "-", "-", "-", "", "", "", "", "", "", "", nextMdis });
                            }
                            else if (LastMoney2 != nextMdis)
                            {
                                LastMoney2 = nextMdis;
                                dt.Rows.Add(new object[] { moneyString2, " ", "-", "-", "-", "-", "-", "", "", "", "", "", "", "", nextMdis });
                            }
                        }

                        // On the credit side, the check value goes to [1] and to column 5.
                        resArr[1] += dis;
                        dt.Rows.Add(new object[] { moneyString, OrderDate, "-", "-", "0.0", dis.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "", "", "", "", "", "", nextMdis });
                    }
                }
                else if (!isInvoice)
                {
                    // This path handles rows that do not continue an invoice: the first row of an
                    // invoice and plain money rows.
                    moneyString = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 0);
                    moneyString2 = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 1);
                    // Notes are appended only on the record's first row that has them. Later rows
                    // of the same money id show the bare description.
                    if (!moneyString2.Trim().Equals("") && !lstLong.Contains(nextMdis))
                    {
                        moneyString = moneyString + " - " + moneyString2;
                        lstLong.Add(nextMdis);
                    }
                    NextMoney = dr_Billes.GetInt64(11);
                    DisVal = dr_Billes.GetDouble(26);

                    // A row with an invoice id but a non-Invoice money type, such as a payment
                    // against an invoice, is treated as plain money. A Cash detail first adds a
                    // short blank row.
                    if (NextMoney != 0 && !mtyp.StartsWith("Invoice"))
                    {
                        if (DetType.Equals(Global.Enums.MoneyDetailType.Cash.ToString()))
                            dt.Rows.Add(new object[] { "", "", "", "", "", "" });
                        NextMoney = 0;
                    }

                    if (NextMoney != 0)
                    {
                        // The first row of an invoice records its type, detail type and id. The
                        // following rows are compared against these values.
                        AccType = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 13);
                        DetType = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 14);
                        LastDofaamoney = DetType;
                        LastMoney = NextMoney;

                        // Column 24 is the discount id, read as 0 when the invoice has none.
                        if (dr_Billes.GetInt32(24) != 0) // there is a discount
                        {
                            string value = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 25);
                            double DisAcc;
                            if (value.Contains("%"))
                            {
                                value = value.Replace("%", "");
                                // A percent discount is grossed up from the net total. For
                                // example, total 90 with "10%" gives 90 / 0.9 − 90 = 10. A fixed
                                // value is used as parsed. Either form makes double.Parse throw on
                                // non-numeric text.
                                DisAcc = (DisVal / (1 - (((double.Parse(value)) / 100))) - DisVal);
                            }
                            else
                            {
                                DisAcc = (double.Parse(value));
                            }

                            // The discount goes on the opposite side from the invoice's lines:
                            // credit for Sell, ReturnBuy and Machine, debit for Buy and
                            // ReturnSell. Other types add no discount row.
                            if (AccType.Equals("Sell") || AccType.Equals("ReturnBuy") || AccType.Equals("Machine"))
                            {                               
                               resArr[1] += DisAcc;              
                                dt.Rows.Add(new object[] { moneyString + " - خصم", OrderDate, "-", "-", "-", DisAcc.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "-", "", "", "", "", "", nextMdis });

                            }
                            else if (AccType.Equals("Buy") || AccType.Equals("ReturnSell"))
                            {
                                resArr[0] += DisAcc;
                                dt.Rows.Add(new object[] { moneyString + " - خصم", OrderDate, "-", "-", DisAcc.ToString("0.00"), "-", TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "-", "", "", "", "", "", nextMdis });                                
                            }
                        }


                        // This uses the same condition as the continuation branch, so an invoice's
                        // first row is rendered the same way its later rows would be.
                        if (!AccType.Equals("Sell") || (DetType.Equals("1")))
                        {
                            ItemName = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 8);
                            ItemPrice = dr_Billes.GetDouble(9);
                            InvoiceCost = dr_Billes.GetDouble(22);
                            if (InvoiceCost != 0) ItemPrice = InvoiceCost;
                            ItemQua = Math.Abs(dr_Billes.GetDouble(10));
                            int dofaa_num;
                            // An invoice that opens with a money detail gets a money row. Column
                            // 15 and the Dof3a suffix are appended to the description.
                            if (!int.TryParse(DetType, out dofaa_num))
                            {
                                if (!Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15).Equals(""))
                                    moneyString = (moneyString + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15));
                                moneyString = moneyString + " - (" + Global.Functions.getLangStr("Dof3a") + ")";
                                if (AccType.Equals("Sell") || AccType.Equals("ReturnBuy") || AccType.Equals("Machine"))
                                {
                                    resArr[0] += Moneypos;
                                    resArr[1] += Moneyneg;
                                }
                                else
                                {
                                    resArr[1] += Moneypos;
                                    resArr[0] += Moneyneg;
                                }
                                dt.Rows.Add(new object[] { moneyString, OrderDate, "-", "-", Moneypos.ToString("0.00"), Moneyneg.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "-", "", "", "", "", "", nextMdis });                       
                            }
                            else
                            {
                                // For item rows, the invoice note from column 15 goes on the item
                                // name instead of the description.
                                if (!Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15).Equals(""))
                                    ItemName = (ItemName + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15));

                                if (Display_Barcode_Account_Money && !string.IsNullOrWhiteSpace(Database.DataReaderExtensions.GetValue<string>(dr_Billes, 31)))
                                {
                                    ItemName = ItemName + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 31);
                                }

                                // The first item line uses the same total rules as later lines,
                                // including the a_VegetableMarket override and the serial and
                                // store-note additions.
                                double buy = ItemQua * ItemPrice;
                                if (Database.DataReaderExtensions.GetValue<string>(dr_Billes, 16).Equals("a_VegetableMarket"))
                                {
                                    e_num_cars = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 17);
                                    e_num_cars = e_num_cars.Equals("") ? "-" : e_num_cars;
                                    e_num_empty = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 18);
                                    e_num_empty = e_num_empty.Equals("") ? "-" : e_num_empty;
                                    buy = double.Parse(Database.DataReaderExtensions.GetValue<string>(dr_Billes, 19));
                                }
                                else if (Database.DataReaderExtensions.GetValue<string>(dr_Billes, 16).StartsWith("a_SerialNumber"))
                                {
                                    string key = dr_Billes.GetInt64(11) + "|" + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 21) + "|" + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 20);
                                    if (Itemserial.ContainsKey(key)) Model = Itemserial[key];
                                }
                                else if (Database.DataReaderExtensions.GetValue<string>(dr_Billes, 16).StartsWith("a_storeNote"))
                                {
                                    StoreNote = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 23);
                                    if (!string.IsNullOrWhiteSpace(StoreNote)) ItemName = ItemName + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 23);
                                                                        
                                    if (!string.IsNullOrWhiteSpace(Database.DataReaderExtensions.GetValue<string>(dr_Billes, 33)) && Database.SystemOptions.GetVal("a_store_SecondNote2") == "Y")
                                        ItemName = ItemName + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 33);
                                }
                                // Direction follows the invoice type, as for later lines. No merge
                                // check is made because this is the invoice's first line.
                                if (AccType.Equals("Sell") || AccType.Equals("ReturnBuy") || AccType.Equals("Machine"))
                                {
                                    resArr[0] += buy;
                                    if (!string.IsNullOrWhiteSpace(ItemName))
                                        dt.Rows.Add(new object[] { ItemName, OrderDate, ItemQua.ToString(), ItemPrice.ToString("0.00"), buy.ToString("0.00"), "-", TotalFormat((resArr[0] - resArr[1]), "0.0"), Model, e_num_cars, e_num_empty, "", "", "", "", nextMdis });

                                }
                                else
                                {
                                    resArr[1] += buy;
                                    if (!string.IsNullOrWhiteSpace(ItemName))
                                        dt.Rows.Add(new object[] { ItemName, OrderDate, ItemQua.ToString(), ItemPrice.ToString("0.00"), "-", buy.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), Model, e_num_cars, e_num_empty, "", "", "", "", nextMdis });

                                }
                                // Remembered so the invoice's second line can merge into this one.
                                Last_disRa = ItemPrice.ToString();
                                Last_it = ItemName;
                            }
                            // Setting the flag routes the next rows through the continuation
                            // block, starting with the next row.
                            isInvoice = true;
                        }
                        else if (AccType.Equals("Sell"))
                        {
                            // A Sell invoice that opens with a detail type other than "1" shows
                            // that detail as a money row. isSecondLoop marks this, so LastMoney is
                            // not reset when the invoice ends.
                            if (!Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15).Equals(""))
                                moneyString = (moneyString + " - " + Database.DataReaderExtensions.GetValue<string>(dr_Billes, 15));
                            // إضافة امر صرف في المباع
                            int dofaa_num;
                            if (!int.TryParse(DetType, out dofaa_num))
                                moneyString = moneyString + " - (" + Global.Functions.getLangStr("Dof3a") + ")";
                            resArr[0] += Moneypos;
                            resArr[1] += Moneyneg;
                            dt.Rows.Add(new object[] { moneyString, OrderDate, "-", "-", Moneypos.ToString("0.00"), Moneyneg.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "-", "", "", "", "", "", nextMdis });
                            isInvoice = true;
                            isSecondLoop = true;
                        }
                    }                          
                    else if ((Moneypos != 0) || !Moneyneg.Equals(0))
                    {
                        //ft sell
                        LastMoney2 = nextMdis;
                        resArr[0] += Moneypos;
                        resArr[1] += Moneyneg;    
                        dt.Rows.Add(new object[] { moneyString, OrderDate, "-", "-", Moneypos.ToString("0.00"), Moneyneg.ToString("0.00"), TotalFormat((resArr[0] - resArr[1]), "0.0"), "", "-", "", "", "", "", "", nextMdis });                       

                            // If a breakdown entry fails to parse, the remaining entries are
                            // abandoned, rows already added stay, and the main loop carries on.
                            try
                            {
                            // For ShoesMoney records, MoneyNotes1 is read as '$'-separated entries
                            // of name*quantity*price. For example, "A*2*5$B*1*3" gives A 10
                            // (running 10) and B 3 (running 13). This running tot is local and
                            // never touches resArr or the statement balance.
                            if (mtyp.StartsWith("ShoesMoney"))
                                {
                                    string OrderExDetails = Database.DataReaderExtensions.GetValue<string>(dr_Billes, 32);
                                   
                                    if (OrderExDetails.Contains('*'))
                                    {
                                        string[] moneyDetPartes = OrderExDetails.Split('$');

                                        // A header row of literal captions with money id 0
                                        // precedes the breakdown lines.
                                        dt.Rows.Add(new object[] { "الموديل", "", "الكمية", "السعر", "مدين", "دائن", "المجموع", "", "-", "", "", "", "", "", 0});

                                        double tot = 0;
                                        for (int indexMoneyDet = 0; indexMoneyDet < moneyDetPartes.Length; indexMoneyDet++)
                                        {
                                            // Empty pieces, such as those from a leading or
                                            // trailing '$', are skipped.
                                            if (string.IsNullOrWhiteSpace(moneyDetPartes[indexMoneyDet]))
                                                continue;

                                            string[] moneyDetParts = (moneyDetPartes[indexMoneyDet]).Split('*');
                                            double oneModel = double.Parse(moneyDetParts[1]);
                                            double onePrice = double.Parse(moneyDetParts[2]);
                                            // The product is written in column 5, and the running
                                            // breakdown total goes in the balance column.
                                            oneModel = oneModel * onePrice;
                                            tot += oneModel;
                                            dt.Rows.Add(new object[] { moneyDetParts[0], "", moneyDetParts[1], moneyDetParts[2], "0.00", oneModel.ToString("0.00"), TotalFormat(tot, "0.0"), "", "-", "", "", "", "", "", nextMdis });
                                        }

                                          // A blank row closes the breakdown.
                                          dt.Rows.Add(new object[] { "", "", "", "", "", "" });

                                    }
                                }

                            }

                            catch { }

                        }
                }
            }            
            }
            finally
            {
                // The reader is closed whether the loop finishes normally or throws.
                dr_Billes.Close();
            }

            // The totals are returned so the caller can carry them into a following section as
            // PrevSumIn and PrevSumOut.
            return resArr;
        }

    }
}
