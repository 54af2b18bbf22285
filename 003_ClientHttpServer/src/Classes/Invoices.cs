/*
 * Models an invoice with its detail rows, stores it in MySQL tables and keeps a linked money
 * record in step with it. InsertInvoiceAsync is the entry point. It writes the invoice through
 * insert or update, optionally runs cost linking, then builds a Money object through
 * MoneyHelper24.PutMoneyData and Money.putCostDetsData, and inserts or updates it. insert and
 * update each wrap the header row and every detail row in one transaction on the command passed
 * in, and number the details from 1. retreiveInvoice reads one header row, then its details
 * through the same command. Every database step shares one MySqlCommand, by default
 * MySQLClass.cmd1, and overwrites its CommandText and Parameters, so the steps must run one after
 * another.
 */
namespace ClientHttpServer.Classes
{
    using ClientHttpServer.Classes.Database;
    using ClientHttpServer.Classes.Helper;
    using ClientHttpServer.Global;
    using ClientHttpServer.Global.Converters;
    using ClientHttpServer.Global.Enums;
    using Global;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Threading.Tasks;

    [Serializable]
    public class Invoices : ICloneable
    {
        #region Public Properties

        /// <summary>
        /// Stays 0 on a new object until insert replaces it with the id from LAST_INSERT_ID.
        /// update, the closed check and the money lookup all key on this value.
        /// </summary>
        public long InvoiceId { get; set; }

        public string InvoiceNote { get; set; }

        /// <summary>
        /// Bound as a VarChar parameter in both insert and update and read back as a string. A NULL
        /// column gives null because of the as-cast.
        /// </summary>
        public string theAccountId
        {
            get; set;
        }

        /// <summary>
        /// Set to "0" by the constructor. Neither insert nor update writes this property or
        /// theOutcomesAccID to the invoices table.
        /// </summary>
        public string theIncomesAccID
        {
            get; set;
        }

        public string theOutcomesAccID
        {
            get; set;
        }

        public DateTime InvoiceDate { get; set; }

        /// <summary>
        /// Written as text formatted with HelperVars.DateTimeFormat, while InvoiceDate is bound as
        /// a Datetime. Both are read back with GetDateTime.
        /// </summary>
        public DateTime GetDate { get; set; }

        /// <summary>
        /// Selects the branch in InsertInvoiceAsync ("Sell", "Machine" and "returnBuy" take the
        /// first branch). It is also the key into HelperVars.langTable when the money label is
        /// built.
        /// </summary>
        public string invoiceType
        {
            get; set;
        }

        public string ManualId
        {
            get; set;
        }

        public int MaintenanceId
        {
            get; set;
        }
        public int ResourceId
        {
            get; set;
        }
        /// <summary>
        /// Forced to 0 during an edit when InvoiceDetailList is empty, before the header row is
        /// written.
        /// </summary>
        public double totValue
        {
            get; set;
        }

        public int TaxId
        {
            get; set;
        }

        /// <summary>
        /// On every insert or update, each entry's theInvoiceId and DetId are overwritten, so
        /// values set by callers do not survive a save.
        /// </summary>
        public List<InvoicesDet> InvoiceDetailList { get; set; }
        public int DiscountId { get; set; }
        public string DiscountValue { get; set; }
        public long theProjectId { get; set; }
        public int ImagesCount { get; set; }
        /// <summary>
        /// The constructor seeds two elements of -1. insert and update do not store this array.
        /// </summary>
        public long[] CommissionDet { get; set; }

        #endregion Public Properties

        #region Public Constructors

        /// <summary>
        /// Defaults give a writable object: non-null strings, both dates set to the current local
        /// time, project 1 and an empty detail list.
        /// </summary>
        public Invoices()
        {
            this.theProjectId = 1;
            this.MaintenanceId = 0;
            this.ResourceId = 0;
            this.totValue = 0;
            this.TaxId = 0;
            this.InvoiceDate = DateTime.Now;
            this.GetDate = DateTime.Now;
            this.InvoiceNote = "";
            this.DiscountValue = "";
            this.ManualId = "";
            this.ImagesCount = 0;
            theIncomesAccID = theOutcomesAccID = "0";
            InvoiceDetailList = new List<InvoicesDet>();
            CommissionDet = new long[] { -1, -1 };
        }

        #endregion Public Constructors

        #region Public Enums

        public enum Type
        {
            accDiscountsInclusive,//0
            accDiscountsExclusive,//1
            ItemCostInclusive,//2
            ItemCostExclusive//3
        }

        #endregion Public Enums

        #region Public Methods

        /// <summary>
        /// MemberwiseClone is shallow, so the clone shares InvoiceDetailList and CommissionDet with
        /// the original. Changing a detail through one object changes it in the other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Saves a new invoice or edits an existing one, then creates or updates its money entry. A
        /// null cmd1 falls back to the shared MySQLClass command and userid 0 becomes 1. Returns
        /// false when an edited invoice is closed, the invoice rows cannot be written, or cost
        /// linking fails. For ProcessType values
        /// other than New and Edit, nothing is written and true is returned.
        /// </summary>
        public async Task<bool> InsertInvoiceAsync(ProcessType mode,
                                       string theID = "",
                                       MySqlCommand cmd1 = null,
                                       double disc = 0, double tax = 0, string disid = "0", string taxid = "0",
                                       int currid = 1, double currval = 1,
                                       int userid = 0, int storeId = 1,
                                       InvoicesData invmoney = null,
                                       bool Paid = false, string ConnItemId = "", double dofaa = 0,
                                       List<MoneyDet> listCostmdets = null,
                                       string CostsAccid = "", bool CloseInvoice = false, bool IsProd = false)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            if (userid == 0)
                userid = 1;

            if (mode == ProcessType.New)
            {
                // The first branch passes the cost-linking total to PutMoneyData and always
                // inserts a money record. The other branch passes 0 and inserts a money record
                // only when it has detail lines.
                if (invoiceType == "Sell" || invoiceType == "Machine" || invoiceType == "returnBuy")
                {
                    // insert commits its own transaction, so the invoice rows are already stored
                    // when any later step in this method returns false.
                    if (!insert(cmd1))
                        return false;

                    // Handle cost if needed
                    CostLinkingHelper.WorkResult res = null;
                    // Cost linking runs only when CloseInvoice is set. Otherwise res stays null,
                    // and the total cost handed to PutMoneyData is 0.
                    if (CloseInvoice)
                    {
                        res = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        // Success is a nullable bool, and both null and false end the method with
                        // false before any money record is created.
                        if (res.Success == null)
                            return false;
                        if (!res.Success.Value)
                            return false;
                    }

                    // Insert in money & moneydet
                    Money moneyobj = new Money();
                    // Currency values are set before PutMoneyData, which receives the whole object
                    // together with the tax, discount and their ids.
                    moneyobj.CurrVal = currval;
                    moneyobj.CurrId = currid;

                    // Handle data
                    MoneyHelper24.PutMoneyData(moneyobj, this, res != null ? res.totalCost : 0, tax, disc, disid, taxid , 0, cmd1);
                    // Cost detail lines from listCostmdets are added to the same money object
                    // under CostsAccid, before the object is inserted.
                    Money.putCostDetsData(moneyobj, this, listCostmdets, CostsAccid);
                    moneyobj.MoneyUserId = userid;                                      // Userid

                    // With no theID the label number comes from Money.getTypeCount for the money
                    // type; otherwise theID is used. The label's middle part is the langTable
                    // entry for invoiceType.
                    if (theID.Equals(""))
                        moneyobj.MoneyString = "فاتورة " + HelperVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(moneyobj.MoneyType, cmd1).ToString(); // Money SanadSarf Ref
                    else
                        moneyobj.MoneyString = "فاتورة " + HelperVars.langTable[invoiceType].ToString() + " رقم " + theID; // Money SanadSarf Ref

                    // Written through the same command, after the invoice transaction has already
                    // committed.
                    moneyobj.Insert(cmd1);

                    // invesdata

                    if (invmoney != null)
                    {
                        // invmoney is linked to the money record by storing moneyobj.MoneyId as
                        // text, read after Insert.
                        invmoney.theInvoiceId = moneyobj.MoneyId.ToString();
                        invmoney.insert();
                    }
                }
                else
                {
                    if (!insert(cmd1))
                        return false;

                    // Handle cost if needed
                    CostLinkingHelper.WorkResult res = null;
                    if (CloseInvoice)
                    {
                        res = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        if (res.Success == null)
                            return false;
                        if (!res.Success.Value)
                            return false;
                    }

                    // Insert in money & moneydet
                    Money moneyobj = new Money();
                    moneyobj.CurrVal = currval;
                    moneyobj.CurrId = currid;

                    // Handle data
                    MoneyHelper24.PutMoneyData(moneyobj, this, 0, tax, disc, disid, taxid, 0, cmd1);
                    Money.putCostDetsData(moneyobj, this, listCostmdets, CostsAccid);
                    moneyobj.MoneyUserId = userid;                                      // Userid

                    // For these other invoice types, a money object that PutMoneyData and
                    // putCostDetsData left without detail lines is not stored, and invmoney is not
                    // written either.
                    if (moneyobj.MoneyDetailList.Count > 0)
                    {
                        if (theID.Equals(""))
                            moneyobj.MoneyString = "فاتورة " + HelperVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(moneyobj.MoneyType, cmd1).ToString(); // Money SanadSarf Ref
                        else
                            moneyobj.MoneyString = "فاتورة " + HelperVars.langTable[invoiceType].ToString() + " رقم " + theID; // Money SanadSarf Ref

                        moneyobj.Insert(cmd1);

                        // invesdata
                        if (invmoney != null)
                        {
                            invmoney.theInvoiceId = moneyobj.MoneyId.ToString();
                            invmoney.insert();
                        }
                    }

                }
            }
            else if(mode==ProcessType.Edit)
            {
                // A closed invoice cannot be edited: the method returns false before touching any
                // row.
                if(await InvoiceClosed.ISClosedAsync(InvoiceId.ToString(),cmd1))
                {
                    return false;
                }
                // With no detail lines the stored total is reset, so an emptied invoice is saved
                // with totValue 0.
                if (InvoiceDetailList.Count == 0)
                    totValue = 0;
                if (invoiceType == "Sell" || invoiceType == "Machine" || invoiceType == "returnBuy")
                {

                    // Every detail's Used is reset to 0 before update deletes and re-inserts the
                    // detail rows.
                    InvoiceDetailList.ForEach(it => it.Used = 0);

                    if (!update(cmd1))
                        return false;

                     // Handle cost if needed
                    CostLinkingHelper.WorkResult res = null;
                    if (CloseInvoice)
                    {
                        res = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        if (res.Success == null)
                            return false;
                        if (!res.Success.Value)
                            return false;
                    }

                    // Insert in money & moneydet
                    Money moneyobj = Money.getMoneyFromInvoiceId(InvoiceId, cmd1, "money", "moneydet", 0, true);
                    // The existing money record for this invoice is looked up in the money and
                    // moneydet tables. If none is found, a new one is built and inserted as for a
                    // new invoice, and its label always takes its number from getTypeCount.
                    if (moneyobj == null)
                    {
                        moneyobj = new Money();
                        moneyobj.CurrVal = currval;
                        moneyobj.CurrId = currid;

                        // Handle data
                        MoneyHelper24.PutMoneyData(moneyobj, this, res != null ? res.totalCost : 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(moneyobj, this, listCostmdets, CostsAccid);
                        moneyobj.MoneyUserId = userid;                                      // Userid
                        // theID is not consulted on this path. The number always comes from the
                        // count for the money type.
                        moneyobj.MoneyString = "فاتورة " + HelperVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(moneyobj.MoneyType, cmd1).ToString(); // Money SanadSarf Ref

                        moneyobj.Insert(cmd1);
                    }
                    else
                    {
                        // An existing money record keeps its id and label. Only the currency, the
                        // data from PutMoneyData, the cost details and the user are refreshed
                        // before Update.
                        moneyobj.CurrVal = currval;
                        moneyobj.CurrId = currid;

                        // Handle data
                        MoneyHelper24.PutMoneyData(moneyobj, this, res != null ? res.totalCost : 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(moneyobj, this, listCostmdets, CostsAccid);
                        moneyobj.MoneyUserId = userid;
                        moneyobj.Update(cmd1);
                    }
                    // invesdata
                    if (invmoney != null)
                    {
                        // invmoney.insert runs on every edit, each time with the money id that was
                        // found or newly created.
                        invmoney.theInvoiceId = moneyobj.MoneyId.ToString();
                        invmoney.insert();
                    }
                }
                else
                {
                    // Same flow as the first edit branch, except that PutMoneyData gets 0 instead
                    // of the cost-linking total.
                    InvoiceDetailList.ForEach(it => it.Used = 0);

                    if (!update(cmd1))
                        return false;

                    // Handle cost if needed
                    CostLinkingHelper.WorkResult res = null;
                    if (CloseInvoice)
                    {
                        res = await CostLinkingHelper.DoCostLinking(this, cmd1, null, IsProd);
                        if (res.Success == null)
                            return false;
                        if (!res.Success.Value)
                            return false;
                    }


                    // Insert in money & moneydet
                    Money moneyobj = Money.getMoneyFromInvoiceId(InvoiceId, cmd1, "money", "moneydet", 0, true);
                    // Unlike the new-invoice path of this branch, the edit path stores the money
                    // record even when it has no detail lines.
                    if (moneyobj == null)
                    {
                        moneyobj = new Money();
                        moneyobj.CurrVal = currval;
                        moneyobj.CurrId = currid;

                        // Handle data
                        MoneyHelper24.PutMoneyData(moneyobj, this, 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(moneyobj, this, listCostmdets, CostsAccid);
                        moneyobj.MoneyUserId = userid;                                      // Userid
                        moneyobj.MoneyString = "فاتورة " + HelperVars.langTable[invoiceType].ToString() + " رقم " + Money.getTypeCount(moneyobj.MoneyType, cmd1).ToString(); // Money SanadSarf Ref

                        moneyobj.Insert(cmd1);
                    }
                    else
                    {
                        moneyobj.CurrVal = currval;
                        moneyobj.CurrId = currid;

                        // Handle data
                        MoneyHelper24.PutMoneyData(moneyobj, this, 0, tax, disc, disid, taxid, 0, cmd1);
                        Money.putCostDetsData(moneyobj, this, listCostmdets, CostsAccid);
                        moneyobj.MoneyUserId = userid;
                        moneyobj.Update(cmd1);
                    }
                    // invesdata
                    if (invmoney != null)
                    {
                        invmoney.theInvoiceId = moneyobj.MoneyId.ToString();
                        invmoney.insert();
                    }

                    // The invoice is read back by InvoiceId through the shared command after the
                    // money work is done.
                    await retreiveInvoice(InvoiceId, cmd1);
            
                }
            }

            return (true);
        }

        /// <summary>
        /// The header insert and all detail inserts run inside one START TRANSACTION … COMMIT on
        /// cmd1. A MySqlException triggers a ROLLBACK and a false return. Only MySqlException is
        /// caught here; any other exception goes to the caller.
        /// </summary>
        public bool insert(MySqlCommand cmd1 = null, string Table = "invoices", string Table1 = "invoicesdet")
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            try
            {
                cmd1.CommandText = "START TRANSACTION;";
                cmd1.ExecuteNonQuery();
                // Table can be swapped, but the column list must exist in whatever table is named.
                // InvoiceId is left out so the database assigns it.
                cmd1.CommandText = " INSERT INTO " + Table +
                    " (InvoiceDate, InvoiceNote, invoiceType, theAccountId,ManualId,GetDate,MaintenanceId,ResourceId,totValue,TaxId,DiscountValue, DiscountId, theProjectId,ImagesCount) " +
                    "VALUES  (?InvoiceDate, ?InvoiceNote,?invoiceType, ?theAccountId,?ManualId,?GetDate,?MaintenanceId,?ResourceId,?totValue,?TaxId,?DiscountValue, ?DiscountId, ?theProjectId,?ImagesCount );";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?InvoiceId", MySqlDbType.Int64).Value = InvoiceId;
                cmd1.Parameters.Add("?InvoiceDate", MySqlDbType.Datetime).Value = InvoiceDate;
                cmd1.Parameters.Add("?InvoiceNote", MySqlDbType.Text).Value = InvoiceNote;
                cmd1.Parameters.Add("?invoiceType", MySqlDbType.Text).Value = invoiceType;
                cmd1.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                cmd1.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                cmd1.Parameters.Add("?GetDate", MySqlDbType.Text).Value = GetDate.ToString(HelperVars.DateTimeFormat);
                cmd1.Parameters.Add("?MaintenanceId", MySqlDbType.Text).Value = MaintenanceId;
                cmd1.Parameters.Add("?ResourceId", MySqlDbType.Text).Value = ResourceId;
                cmd1.Parameters.Add("?totValue", MySqlDbType.Double).Value = totValue;
                cmd1.Parameters.Add("?TaxId", MySqlDbType.Text).Value = TaxId;
                cmd1.Parameters.Add("?DiscountId", MySqlDbType.Text).Value = DiscountId;
                cmd1.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = DiscountValue;
                cmd1.Parameters.Add("?theProjectId", MySqlDbType.Int64).Value = theProjectId;
                cmd1.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;
                // Appending SELECT LAST_INSERT_ID() to the same batch lets ExecuteScalar return
                // the new key in one call. For example, if the database assigns 57, InvoiceId
                // becomes 57 before any detail is written.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                InvoiceId = Convert.ToInt64(cmd1.ExecuteScalar());
                int i = 1;
                // Details are numbered from 1 in list order. Three entries get DetId 1, 2 and 3,
                // all with theInvoiceId 57. Each insert reuses cmd1 inside the open transaction.
                foreach (InvoicesDet ele in InvoiceDetailList)
                {
                    ele.theInvoiceId = InvoiceId;
                    ele.DetId = i++;
                    ele.insert(cmd1, Table1);
                }
                // Reached only when the header insert and every detail insert have run without
                // throwing.
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();
                return (true);
            }
            catch (MySqlException)
            {
                string Myerr = "";
                try
                {
                    string fstr = "ErrInvoice" + DateTime.Now.ToString(HelperVars.DateTimeFileFormat) + ".txt";
                    Myerr = cmd1.CommandText;
                    try
                    {
                        foreach (MySqlParameter ds in cmd1.Parameters)
                        {
                            Myerr = Myerr.Replace(ds.ParameterName, ds.Value.ToString());
                        }
                    }
                    catch { }
                }
                catch { }
                // The rollback is attempted on a best-effort basis. A failure here is swallowed,
                // and the method then returns false.
                try { cmd1.CommandText = "ROLLBACK;"; cmd1.ExecuteNonQuery(); } catch { }
            }
            return (false);
        }

        /// <summary>
        /// cmd1 is used directly with no fallback to MySQLClass.cmd1, so callers must pass a
        /// command. The header row is rewritten in place, and the detail rows are replaced as a
        /// whole inside one transaction.
        /// </summary>
        public bool update(MySqlCommand cmd1, string Table = "invoices", string Table1 = "invoicesdet")
        {
            try
            {
                cmd1.CommandText = "START TRANSACTION;";
                cmd1.ExecuteNonQuery();
                // Every stored column is overwritten from the current properties, keyed on
                // InvoiceId. An id with no matching row changes nothing, and the details are still
                // replaced.
                cmd1.CommandText = " UPDATE " + Table +
                                   " SET " +
                              " InvoiceDate = ?InvoiceDate, " +
                              " InvoiceNote = ?InvoiceNote, " +
                              " theAccountId = ?theAccountId, " +
                              " invoiceType = ?invoiceType, " +
                              " ManualId = ?ManualId, " +
                              " MaintenanceId = ?MaintenanceId, " +
                              " ResourceId = ?ResourceId, " +
                              " GetDate = ?GetDate, " +
                              " totValue = ?totValue, " +
                              " DiscountValue = ?DiscountValue," +
                              " DiscountId = ?DiscountId, " +
                              " TaxId = ?TaxId, " +
                              " theProjectId = ?theProjectId, " +
                              " ImagesCount = ?ImagesCount " +
                              " WHERE InvoiceId = ?InvoiceId;";
                cmd1.Parameters.Clear();

                cmd1.Parameters.Add("?InvoiceId", MySqlDbType.Int64).Value = InvoiceId;
                cmd1.Parameters.Add("?InvoiceDate", MySqlDbType.Datetime).Value = InvoiceDate;
                cmd1.Parameters.Add("?InvoiceNote", MySqlDbType.Text).Value = InvoiceNote;
                cmd1.Parameters.Add("?invoiceType", MySqlDbType.Text).Value = invoiceType;
                cmd1.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                cmd1.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                cmd1.Parameters.Add("?MaintenanceId", MySqlDbType.Text).Value = MaintenanceId;
                cmd1.Parameters.Add("?ResourceId", MySqlDbType.Text).Value = ResourceId;
                cmd1.Parameters.Add("?GetDate", MySqlDbType.Text).Value = GetDate.ToString(HelperVars.DateTimeFormat);
                cmd1.Parameters.Add("?totValue", MySqlDbType.Double).Value = totValue;
                cmd1.Parameters.Add("?TaxId", MySqlDbType.Text).Value = TaxId;
                cmd1.Parameters.Add("?DiscountId", MySqlDbType.Text).Value = DiscountId;
                cmd1.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = DiscountValue;
                cmd1.Parameters.Add("?theProjectId", MySqlDbType.Int64).Value = theProjectId;
                cmd1.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;
                // The header update runs before the details are deleted, so a MySqlException at
                // any point rolls back both.
                cmd1.ExecuteNonQuery();
                // The invoice's old detail rows are deleted, and so are its CostsDet rows. The
                // current list is then inserted fresh, which is why DetId restarts at 1 on every
                // save.
                InvoicesDet.deleteInvoiceDetList(InvoiceId, cmd1, Table1);
                CostsDet.deleteInvoiceDetList(InvoiceId, cmd1);
                // The numbering is the same as in insert. If the list shrinks from five entries to
                // two, the stored rows become DetId 1 and 2 only.
                int i = 1;
                foreach (InvoicesDet ele in InvoiceDetailList)
                {
                    ele.theInvoiceId = InvoiceId;
                    ele.DetId = i++;
                    ele.insert(cmd1, Table1);
                }
                // The delete-and-reinsert becomes visible only here. A failure before this point
                // leaves the previous rows after the rollback.
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();
                return (true);
            }
            catch (MySqlException)
            {
                string Myerr = "";
                try
                {
                    string fstr = "ErrInvoice" + DateTime.Now.ToString(HelperVars.DateTimeFileFormat) + ".txt";
                    Myerr = cmd1.CommandText;
                    try
                    {
                        foreach (MySqlParameter ds in cmd1.Parameters)
                        {
                            Myerr = Myerr.Replace(ds.ParameterName, ds.Value.ToString());
                        }
                    }
                    catch { }
                }
                catch { }
                // As in insert, a failed rollback is ignored, and false is returned.
                try { cmd1.CommandText = "ROLLBACK;"; cmd1.ExecuteNonQuery(); } catch { }
            }
            return (false);
        }

        /// <summary>
        /// Returns null when no row matches. Otherwise it returns a new object filled from the
        /// header row, with its details loaded through the same command. A logid above 0 adds a
        /// second filter on the logid column.
        /// </summary>
        public static async Task<Invoices> retreiveInvoice(long ID, MySqlCommand cmd1 = null, string TableName = "invoices", string TableName1 = "invoicesdet", long logid = 0)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            Invoices res = null;
            // The logid condition and its parameter are added together, so the SQL and the
            // parameter list always agree.
            cmd1.CommandText = " SELECT * FROM " + TableName + " WHERE InvoiceId = ?ID " + (logid > 0 ? " AND logid = ?LogId " : "") + " LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            if (logid > 0)
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));
            DbDataReader Reader = await cmd1.ExecuteReaderAsync();
            try
            {
                // Only the first row is read, and LIMIT 1 keeps the result to one row anyway.
                if (await Reader.ReadAsync())
                {
                    // The typed getters throw on a NULL column. The as string reads turn NULL into
                    // null instead.
                    res = new Invoices()
                    {
                        InvoiceId = Reader.GetInt64(Reader.GetOrdinal("InvoiceId")),
                        InvoiceDate = Reader.GetDateTime(Reader.GetOrdinal("InvoiceDate")),
                        InvoiceNote = Reader["InvoiceNote"] as string,
                        invoiceType = Reader["invoiceType"] as string,
                        theAccountId = Reader["theAccountId"] as string,
                        GetDate = Reader.GetDateTime(Reader.GetOrdinal("GetDate")),
                        ManualId = Reader["ManualId"] as string,
                        MaintenanceId = Reader.GetInt32(Reader.GetOrdinal("MaintenanceId")),
                        ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId")),
                        totValue = Reader.GetDouble(Reader.GetOrdinal("totValue")),
                        TaxId = Reader.GetInt32(Reader.GetOrdinal("TaxId")),
                        DiscountValue = Reader["DiscountValue"] as string,
                        DiscountId = Reader.GetInt32(Reader.GetOrdinal("DiscountId")),
                        theProjectId = Reader.GetInt64(Reader.GetOrdinal("theProjectId")),
                        ImagesCount = Reader.GetInt32(Reader.GetOrdinal("ImagesCount"))
                    };
                    // The reader is closed before the detail query, because that query reuses cmd1
                    // and a MySQL connection can have only one open reader at a time.
                    if (Reader != null) Reader.Close();
                    // Details are read from TableName1 with the same logid filter value that was
                    // passed in.
                    res.InvoiceDetailList = res.retreiveInvoiceDetList(cmd1, TableName1, logid);
                }
            }
            finally
            {
                // This covers an exception thrown while mapping the row, and the case where no row
                // was found and the reader was never closed above.
                if (Reader != null && !Reader.IsClosed)
                    Reader.Close();
            }
            return res;
        }

        /// <summary>
        /// Reads details for this object's InvoiceId, so it has to be called after InvoiceId is
        /// set, as retreiveInvoice does.
        /// </summary>
        private List<InvoicesDet> retreiveInvoiceDetList(MySqlCommand cmd1, string Table = "InvoicesDet", long logid = 0)
        {
            return InvoicesDet.retreiveInvoiceDetList(InvoiceId, cmd1, Table, logid);
        }

        #endregion Public Methods
    }
}
