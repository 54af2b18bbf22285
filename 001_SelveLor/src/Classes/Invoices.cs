/*
 * Keeps one invoice header and its list of detail lines, and reads and writes them in MySQL tables
 * through a MySqlCommand that is passed in or taken from MySQLClass.cmd1. insert and update wrap
 * the header write, a clean-out of related rows and a numbered re-insert of every InvoicesDet in
 * one explicit transaction. On a MySqlException they log, write an error file holding the query
 * with values filled in, roll back and show an error panel. retreiveInvoice reads one header row
 * and closes the reader before loading the detail lines on the same command. Static helpers build
 * a monthly sales or purchase report with tax, and tie purchase invoices to a tax period in
 * taxcalculations. Every method overwrites the command's text and parameters, so calls that share
 * a command must run one after another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using System.IO;
using SelveLor.Style;
using System.Windows.Forms;
using SelveLor.Welcome;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    [Serializable]
    public partial class Invoices: ICloneable
    {
        #region Properties

        /// <summary>
        /// Stays zero until insert sets it from LAST_INSERT_ID; update, SPInsert and the detail
        /// deletes use it as the key.
        /// </summary>
        public long InvoiceId { set; get; }

        public string InvoiceNote { set; get; }

        /// <summary>
        /// Kept as a string; checkValidationErrors rejects it when blank or equal to the AccountId
        /// of a freshly constructed Accounts.
        /// </summary>
        public string theAccountId { set; get; }
        public string theIncomesAccID { set; get; }
        public string theOutcomesAccID { set; get; }

        public DateTime InvoiceDate { set; get; }

        /// <summary>
        /// Sent to the database as text formatted with GlobalVars.DateTimeFormat, while InvoiceDate
        /// is passed as a DateTime parameter.
        /// </summary>
        public DateTime GetDate { set; get; }

        /// <summary>
        /// GetInvoicesByMonth filters on the values 'Sell', 'ReturnSell', 'Buy' and 'ReturnBuy',
        /// and negates the amounts of any type containing "Return".
        /// </summary>
        public string invoiceType { set; get; }

        public string ManualId { set; get; }

        public int MaintenanceId { set; get; }

        public int ResourceId { set; get; }

        /// <summary>
        /// The monthly report treats this as a gross amount that already includes tax, and derives
        /// the tax from it with the rate of TaxId.
        /// </summary>
        public double totValue { set; get; }

        public int TaxId { set; get; }
        /// <summary>
        /// insert and update number these lines from 1 in list order and write every one of them,
        /// so list order sets DetId.
        /// </summary>
        public List<InvoicesDet> InvoiceDetailList { set; get; }


        public int DiscountId { set; get; }
        public string DiscountValue { set; get; }
        public Int64 theProjectId { set; get; }
        public Int32 ImagesCount {  set; get; }
        public Int64[] CommissionDet { set; get; }
        #endregion

        #region Constructor
        /// <summary>
        /// Fills every string field that insert binds with a non-null value, dates with the current
        /// time and numeric ids with zero, except theProjectId, which defaults to 1.
        /// </summary>
        public Invoices()
        {
            theProjectId = 1;
            MaintenanceId = 0;
            ResourceId = 0;
            this.totValue = 0;
            this.TaxId = 0;
            InvoiceDate = DateTime.Now;
            GetDate = DateTime.Now;
            InvoiceNote = "";
            DiscountValue = "";
            ManualId = "";
            ImagesCount = 0;
            theIncomesAccID = theOutcomesAccID = "0";
            // Starts empty, so an invoice saved without calling AddDetail gets a header row and no
            // detail rows.
            this.InvoiceDetailList = new List<InvoicesDet>();
            CommissionDet = new Int64[] { -1, -1 };
        }
        #endregion


        /// <summary>
        /// MemberwiseClone makes a shallow copy: the clone shares InvoiceDetailList and the
        /// CommissionDet array with the original, so changes to lines or commission entries show in
        /// both.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #region Insertion and Update Functions

        /// <summary>
        /// add a new invoice to the database.
        /// </summary>
        /// <param name="cmd1">The MySQL command object that will be employed to insert the invoice</param>
        /// <param name="Table">the table name that will be used to insert the basic information of the invoice in it</param>
        /// <param name="Table1">the table name that will be used to insert the details of the invoice in it</param>
        /// <returns>Returns whether the function was successful or not</returns>
        public bool insert(MySqlCommand cmd1 = null, string Table = "invoices", string Table1 = "invoicesdet")
        {
            // Falls back to the shared application command when none is given.
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
             
            // Set true only inside the catch block; finally reads it to decide whether to roll
            // back.
            bool isOkay = false;
            string fileName = "";
            try
            {
                // The explicit transaction makes the header, the profile cleanup and all detail
                // rows commit or roll back together.
                cmd1.CommandText = "START TRANSACTION;";
                cmd1.ExecuteNonQuery();
                // InvoiceId is not in the column list, so the database assigns the new id.
                cmd1.CommandText = " INSERT INTO " + Table + " (InvoiceDate, InvoiceNote, invoiceType, theAccountId,ManualId,GetDate,MaintenanceId,ResourceId,totValue,TaxId,DiscountValue, DiscountId, theProjectId,ImagesCount) VALUES "
                     + " (?InvoiceDate, ?InvoiceNote,?invoiceType, ?theAccountId,?ManualId,?GetDate,?MaintenanceId,?ResourceId,?totValue,?TaxId,?DiscountValue, ?DiscountId, ?theProjectId,?ImagesCount );";

                // Clears parameters left on the shared command by an earlier call before this
                // statement's values are bound.
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?InvoiceId", MySqlDbType.Int64).Value = InvoiceId;
                cmd1.Parameters.Add("?InvoiceDate", MySqlDbType.DateTime).Value = InvoiceDate;
                cmd1.Parameters.Add("?InvoiceNote", MySqlDbType.Text).Value = InvoiceNote;
                cmd1.Parameters.Add("?invoiceType", MySqlDbType.Text).Value = invoiceType;
                cmd1.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                cmd1.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                cmd1.Parameters.Add("?GetDate", MySqlDbType.Text).Value = GetDate.ToString(GlobalVars.DateTimeFormat);
                cmd1.Parameters.Add("?MaintenanceId", MySqlDbType.Text).Value = MaintenanceId;
                cmd1.Parameters.Add("?ResourceId", MySqlDbType.Text).Value = ResourceId;
                cmd1.Parameters.Add("?totValue", MySqlDbType.Double).Value = totValue;
                cmd1.Parameters.Add("?TaxId", MySqlDbType.Text).Value = TaxId;
                cmd1.Parameters.Add("?DiscountId", MySqlDbType.Text).Value = DiscountId;
                cmd1.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = DiscountValue;
                cmd1.Parameters.Add("?theProjectId", MySqlDbType.Int64).Value = theProjectId;
                cmd1.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;
 
                // The SELECT runs in the same batch on the same connection, and the INSERT
                // produces no result set, so ExecuteScalar returns the id just generated.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                InvoiceId = Convert.ToInt64(cmd1.ExecuteScalar());

 
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "End ", "Inner Invoice Insert");

                // Removes profile rows already keyed to this id before any detail line is written.
                InvoicesDetProfiles.DeleteByInvoiceId(InvoiceId.ToString(),cmd1);
                // Detail ids restart at 1 for every save; three lines get DetId 1, 2 and 3.
                int i = 1;
                foreach (InvoicesDet T in InvoiceDetailList)
                {
                    T.theInvoiceId = this.InvoiceId;
                    T.DetId = i++;
                    // Each line is inserted through the same command, so a MySqlException from any
                    // line skips the COMMIT and lands in the catch below.
                    T.insert(cmd1, Table1);
                }

                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();
  
                // The success path returns here, so the log call after the finally block runs only
                // after a caught MySqlException.
                return true;
            }
            catch (MySqlException ex)
            {
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Start ", "Inner Exception");
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Error ", ex.Message + System.Environment.NewLine + ex.StackTrace + System.Environment.NewLine);
                isOkay = true;
                string query = "";
                try
                {
                    // The file is written in the process's working directory, with a timestamp
                    // formatted by GlobalVars.DateTimeFileFormat in its name.
                    fileName = "ErrInvoice" + DateTime.Now.ToString(GlobalVars.DateTimeFileFormat) + ".txt";
                    query = cmd1.CommandText;

                    try
                    {
                        // Replaces each parameter name in the failed text with its value to give a
                        // readable query. A null value throws, which stops the substitution, and
                        // the partly filled text is still written.
                        foreach (MySqlParameter p in cmd1.Parameters)
                            query = query.Replace(p.ParameterName, p.Value.ToString());
                    }
                    catch { }

                    // Any failure while writing the file is swallowed, so logging never hides the
                    // original error.
                    System.IO.File.WriteAllText(fileName, query + System.Environment.NewLine + ex.Message + System.Environment.NewLine + ex.StackTrace + System.Environment.NewLine);
                }
                catch { }
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Error Details ", query + System.Environment.NewLine + ex.Message + System.Environment.NewLine + ex.StackTrace + System.Environment.NewLine);
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "End ", "Inner Exception");

            }
            finally
            {
                try
                {
                    // Rolls back only after a caught MySqlException; an error during the rollback
                    // itself is ignored.
                    if (isOkay)
                    {
                        try { cmd1.CommandText = "ROLLBACK;"; cmd1.ExecuteNonQuery(); } catch { }
                    }
                    // The panel also appears when InvoiceId is still zero, even if the try block
                    // has already returned true; fileName is empty in that case.
                    if (isOkay || InvoiceId == 0)
                        ScreenMessages.GetPanel("Error", "Invoice ID = 0" + System.Environment.NewLine + "Or Check Error File " + System.Environment.NewLine + fileName, true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, StartForm.myHome);
                }
                catch
                { }
            }

            // Reached only when a MySqlException was caught, so the method reports failure.
            StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "End ", "Inner Invoice Insert");
            return false;
        }

        /// <summary>
        /// update the detailed invoice with a given ID in the database.
        /// </summary>
        /// <param name="cmd1">The MySQL command object that will be employed to update the invoice</param>
        /// <param name="Table">the table name that holds the header information of the invoice</param>
        /// <param name="Table1">the table name that holds the details of the invoice</param>
        /// <returns>Returns whether the function was successful in updating the detailed invoice or not</returns>
        public bool update(MySqlCommand cmd1, string Table = "invoices", string Table1 = "invoicesdet")
        {
            // Same transaction and error pattern as insert, but it overwrites the existing header
            // row whose key is InvoiceId.
            StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Start ", "Inner Invoice Update");
            bool isOkay = false;
            string fileName = "";
            try
            {
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Start ", "Inner Update Header");
                cmd1.CommandText = "START TRANSACTION;";
                cmd1.ExecuteNonQuery();
                cmd1.CommandText = " UPDATE " + Table + " SET "
                    + " InvoiceDate = ?InvoiceDate, "
                    + " InvoiceNote = ?InvoiceNote, "
                    + " theAccountId = ?theAccountId, "
                    + " invoiceType = ?invoiceType, "
                    + " ManualId = ?ManualId, "
                    + " MaintenanceId = ?MaintenanceId, "
                    + " ResourceId = ?ResourceId, "
                    + " GetDate = ?GetDate, "
                    + " totValue = ?totValue, "
                    + " DiscountValue = ?DiscountValue, DiscountId = ?DiscountId, "
                    + " TaxId = ?TaxId, "
                    + " theProjectId = ?theProjectId, "
                    + " ImagesCount = ?ImagesCount "
                    + " WHERE InvoiceId = ?InvoiceId;";

                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?InvoiceId", MySqlDbType.Int64).Value = InvoiceId;
                cmd1.Parameters.Add("?InvoiceDate", MySqlDbType.DateTime).Value = InvoiceDate;
                cmd1.Parameters.Add("?InvoiceNote", MySqlDbType.Text).Value = InvoiceNote;
                cmd1.Parameters.Add("?invoiceType", MySqlDbType.Text).Value = invoiceType;
                cmd1.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                cmd1.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                cmd1.Parameters.Add("?MaintenanceId", MySqlDbType.Text).Value = MaintenanceId;
                cmd1.Parameters.Add("?ResourceId", MySqlDbType.Text).Value = ResourceId;
                cmd1.Parameters.Add("?GetDate", MySqlDbType.Text).Value = GetDate.ToString(GlobalVars.DateTimeFormat);
                cmd1.Parameters.Add("?totValue", MySqlDbType.Double).Value = totValue;
                cmd1.Parameters.Add("?TaxId", MySqlDbType.Text).Value = TaxId;
                cmd1.Parameters.Add("?DiscountId", MySqlDbType.Text).Value = DiscountId;
                cmd1.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = DiscountValue;
                cmd1.Parameters.Add("?theProjectId", MySqlDbType.Int64).Value = theProjectId;
                cmd1.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;

                cmd1.ExecuteNonQuery();

                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "End ", "Inner Update Header");
                // Deletes the stored detail lines, the CostsDet rows and the profile rows of this
                // invoice, then re-inserts the whole list. InvoiceDetailList must therefore hold
                // every line, not only changed ones.
                InvoicesDet.deleteInvoiceDetList(this.InvoiceId, cmd1, Table1);
                CostsDet.deleteInvoiceDetList(this.InvoiceId, cmd1);
                InvoicesDetProfiles.DeleteByInvoiceId(InvoiceId.ToString(), cmd1);
                // Lines are renumbered from 1, so DetId values read earlier may change after an
                // update.
                int i = 1;
                foreach (InvoicesDet T in InvoiceDetailList)
                {
                    T.theInvoiceId = this.InvoiceId;
                    T.DetId = i++;
                    T.insert(cmd1, Table1);
                }

                // Commit happens only after the header and every line have been written without a
                // MySqlException.
                cmd1.CommandText = "COMMIT;";
                cmd1.ExecuteNonQuery();

                return true;

            }
            catch (MySqlException ex)
            {
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Start ", "Inner Exception");
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Error ", ex.Message + System.Environment.NewLine + ex.StackTrace + System.Environment.NewLine);
                isOkay = true;
                string query = "";
                try
                {
                    fileName = "ErrInvoice" + DateTime.Now.ToString(GlobalVars.DateTimeFileFormat) + ".txt";
                    query = cmd1.CommandText;

                    try
                    {
                        foreach (MySqlParameter p in cmd1.Parameters)
                            query = query.Replace(p.ParameterName, p.Value.ToString());
                    }
                    catch { }

                    System.IO.File.WriteAllText(fileName, query + System.Environment.NewLine + ex.Message + System.Environment.NewLine + ex.StackTrace + System.Environment.NewLine);
                }
                catch { }
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "Error Details ", query + System.Environment.NewLine + ex.Message + System.Environment.NewLine + ex.StackTrace + System.Environment.NewLine);
                StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "End ", "Inner Exception");
            }
            finally
            {
                try
                {
                    if (isOkay)
                    {
                        try { cmd1.CommandText = "ROLLBACK;"; cmd1.ExecuteNonQuery(); } catch { }
                    }
                    // As in insert, a zero InvoiceId shows the error panel even when the update
                    // returned true.
                    if (isOkay || InvoiceId == 0)
                        ScreenMessages.GetPanel("Error", "Invoice ID = 0" + System.Environment.NewLine + "Or Check Error File " + System.Environment.NewLine + fileName, true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, StartForm.myHome);
                }
                catch { }
            }
            StaticVars.LogStageInner("Invoice", InvoiceId.ToString(), "End ", "Inner Invoice Update");
            return false;
        }
        #endregion

        #region Retrieving Statements
        /// <summary>
        /// Writes only the header row, with the caller's InvoiceId set explicitly. It opens no
        /// transaction, writes no detail lines and returns false on a MySqlException; other
        /// exceptions reach the caller.
        /// </summary>
        public bool SPInsert(MySqlCommand cmd1)
        {
            try
            {
                cmd1.CommandText = " INSERT INTO invoices " +
                    " (InvoiceId,InvoiceDate, InvoiceNote, invoiceType, theAccountId,ManualId,GetDate,MaintenanceId,ResourceId,totValue,TaxId,DiscountValue, DiscountId, theProjectId,ImagesCount) VALUES " +
                    " (?InvoiceId,?InvoiceDate, ?InvoiceNote,?invoiceType, ?theAccountId,?ManualId,?GetDate,?MaintenanceId,?ResourceId,?totValue,?TaxId,?DiscountValue, ?DiscountId, ?theProjectId,?ImagesCount );";

                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?InvoiceId", MySqlDbType.Int64).Value = InvoiceId;
                cmd1.Parameters.Add("?InvoiceDate", MySqlDbType.DateTime).Value = InvoiceDate;
                cmd1.Parameters.Add("?InvoiceNote", MySqlDbType.Text).Value = InvoiceNote;
                cmd1.Parameters.Add("?invoiceType", MySqlDbType.Text).Value = invoiceType;
                cmd1.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                cmd1.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                cmd1.Parameters.Add("?GetDate", MySqlDbType.Text).Value = GetDate.ToString(GlobalVars.DateTimeFormat);
                cmd1.Parameters.Add("?MaintenanceId", MySqlDbType.Text).Value = MaintenanceId;
                cmd1.Parameters.Add("?ResourceId", MySqlDbType.Text).Value = ResourceId;
                cmd1.Parameters.Add("?totValue", MySqlDbType.Double).Value = totValue;
                cmd1.Parameters.Add("?TaxId", MySqlDbType.Text).Value = TaxId;
                cmd1.Parameters.Add("?DiscountId", MySqlDbType.Text).Value = DiscountId;
                cmd1.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = DiscountValue;
                cmd1.Parameters.Add("?theProjectId", MySqlDbType.Int64).Value = theProjectId;
                cmd1.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;
 
                cmd1.ExecuteNonQuery();

                // When Vars.SaveQueries is on, the executed statement and its parameters are
                // passed to Functions.SaveLogQueries.
                if (Vars.SaveQueries)
                    Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);

                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
         
        /// <summary>
        /// Builds one report query from type. "Buy" adds a Status column from a left join on
        /// taxcalculations rows of type 'I'. "Sell" keeps sale and sale-return invoices whose
        /// invoice date falls in the given year and month, and any other value uses the purchase
        /// WHERE branch. The tax column removes the rate from the gross total: totvalue 115 with
        /// taxvalue '15%' gives 115 - ROUND(115/1.15, 2) = 15, which becomes -15 for a return type.
        /// The value column divides the signed total by the money entry's currval. The inner join
        /// on moneydet drops invoices with no money entry and repeats an invoice once per linked
        /// money entry.
        /// </summary>
        public static System.Data.DataTable GetInvoicesByMonth(string type,string year,string month)
        {
            MySQLClass.cmd1.CommandText =
                "SELECT " +
                (type.Equals("Buy") ? "if(calc.id is null,false,true) as Status , " : "" )+
                "inv.invoiceid AS '#',detail.moneystring AS 'البيان',acc.accountstring AS 'اسم الحساب',DATE_FORMAT(DATE(inv.invoicedate),'%Y-%m-%d') AS 'تاريخ الفاتورة',detail.currstring AS 'العملة',Format(ROUND((inv.totvalue*if(inv.invoicetype like '%Return%',-1,1))/detail.currval,2),2)  AS 'القيمة' " + Environment.NewLine +
                " ,Format(ROUND(inv.totvalue - ROUND(inv.totvalue / (1+(REPLACE(ifnull(tx.taxvalue,0),'%','')/100)),2),2)*if(inv.invoicetype like '%Return%',-1,1),2) AS 'الضريبة' " + Environment.NewLine +
                " FROM invoices  AS inv " + Environment.NewLine +
                " JOIN(SELECT m.moneyid, m.moneystring, c.currstring, m.currval, md.theinvoiceid FROM " + Environment.NewLine +
                " moneydet AS md LEFT JOIN money AS m ON m.moneyid = md.moneyid " + Environment.NewLine +
                " LEFT JOIN currency AS c ON c.currid = m.currid " + Environment.NewLine +
                " WHERE theinvoiceid != 0 " + Environment.NewLine +
                " GROUP BY moneyid, theinvoiceid " + Environment.NewLine +
                " ) AS detail ON detail.theinvoiceid = inv.invoiceid " + Environment.NewLine +
                " LEFT JOIN accounts AS acc ON acc.accountid = inv.theaccountid " + Environment.NewLine +
                " LEFT JOIN taxes AS tx ON tx.taxid = inv.taxid " + Environment.NewLine +
                (type.Equals("Buy") ? "left join (select * from taxcalculations where `type` = 'I')as calc on calc.id = inv.invoiceid " : "")  + Environment.NewLine +
                "WHERE " + (type.Equals("Sell")?" invoicetype IN ('Sell','ReturnSell') AND YEAR(inv.invoicedate) = ?Year AND MONTH(inv.invoicedate) = ?Month" : "invoicetype IN ('Buy','ReturnBuy') AND calc.id is null OR calc.year = ?Year AND calc.month = ?Month") + " ;";
            // Year and month are bound as the strings received; the SQL compares them with YEAR()
            // and MONTH() or with the stored calc.year and calc.month.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?Year", year);
            MySQLClass.cmd1.Parameters.AddWithValue("?Month", month);

            MySqlDataAdapter adaptor = new MySqlDataAdapter(MySQLClass.cmd1);
            DataSet ds = new DataSet();
            adaptor.Fill(ds);
            // The adapter fills a new DataSet, and the single SELECT's rows are in its first
            // table.
            return ds.Tables[0];
        }
        /// <summary>
        /// Sends one multi-statement batch that deletes the type 'I' period rows of IDsToRemove and
        /// REPLACEs a row with period Y/M for each id in IDsToAdd. The batch is committed on
        /// success and rolled back with a false result on any exception. One counter names all
        /// parameters, so removing ["5","6"] and adding ["9"] binds ?R0, ?R1 and ?A2 with no name
        /// clash.
        /// </summary>
        public static bool AttatchBuyInvoicesWithDate(List<String> IDsToAdd, List<String> IDsToRemove,string Y,string M)
        {
            string sql = "START TRANSACTION ;" + Environment.NewLine;
            string str = "";
            int n = 0;
            MySQLClass.cmd1.Parameters.Clear();
            foreach(string id in IDsToRemove)
            {
                // Joins the placeholders with commas, for example "?R0,?R1", for the IN list.
                if (str.Length > 0)
                    str += ",";
                str += "?R" + n;
                MySQLClass.cmd1.Parameters.AddWithValue("?R" + n++, id);
            }
            // The DELETE is added only when there is at least one id to remove, which keeps an
            // empty IN () out of the SQL.
            if (str.Length> 0)
                sql += "Delete from taxcalculations where id in ("+str+")  AND `type` = 'I' ;"+ Environment.NewLine;
            foreach (string id in IDsToAdd)
            {
                // REPLACE inserts the row and overwrites any existing row that conflicts with it
                // on a unique key, so re-tagging an invoice moves it to the new period.
                sql += "Replace into taxcalculations (`type`,id,`year`,`month`) Values ('I',?A" + n + ",?Y,?M) ;" + Environment.NewLine;
                MySQLClass.cmd1.Parameters.AddWithValue("?A" + n++, id);
            }
            // ?Y and ?M are bound even when no REPLACE uses them; with both lists empty the batch
            // is only START TRANSACTION followed by COMMIT.
            MySQLClass.cmd1.Parameters.AddWithValue("?Y", Y);
            MySQLClass.cmd1.Parameters.AddWithValue("?M", M);
            MySQLClass.cmd1.CommandText = sql;
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "COMMIT ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                MySQLClass.cmd1.CommandText = "ROLLBACK ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return false;
            }
        }
        /// <summary>
        ///  Retreives the detail lines of this invoice.
        /// </summary>
        /// <param name="cmd1">The MySQL command that will be used in retreiving the details</param>
        /// <param name="Table">the table name that holds the details of invoices</param>
        private List<InvoicesDet> retreiveInvoiceDetList(MySqlCommand cmd1, string Table = "InvoicesDet", long logid = 0)
        {
            return InvoicesDet.retreiveInvoiceDetList(this.InvoiceId, cmd1, Table, logid);
        }
        #endregion

        #region Invoice Details functions
        /// <summary>
        /// checkValidationErrors returns true when the line has errors, so an invalid line is
        /// dropped without notice. A valid line gets the current InvoiceId, which insert replaces
        /// later for a new invoice.
        /// </summary>
        public void AddDetail(InvoicesDet det)
        {
            if (det.checkValidationErrors())
                return;
            det.theInvoiceId = this.InvoiceId;
            this.InvoiceDetailList.Add(det);
        }
        #endregion

        /// <summary>
        /// Convenience overload that throws away the error text and returns only whether errors
        /// exist.
        /// </summary>
        public bool checkValidationErrors()
        {
            string error = "";
            return checkValidationErrors(ref error);
        }
        /// <summary>
        /// Returns true when at least one error message was collected, and false when the invoice
        /// passes.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            error = "";
            // Compares against the AccountId a new Accounts object starts with, so an account left
            // at that default counts as missing.
            if (string.IsNullOrWhiteSpace(theAccountId) || theAccountId.Equals(new Accounts().AccountId))
                error += "لا يمكن أن تكون الطلبية بدون حساب مسجلة لصالحه.\n";
            if (error.Equals(""))
                return false;
            return true;
        }

        /// <summary>
        /// Returns the stored invoicetype, or an empty string when no row matches or any exception
        /// occurs; the reader is closed in every case.
        /// </summary>
        public static string retreiveInvoiceType(string id)
        {
            MySQLClass.cmd1.CommandText = "Select invoicetype FROM invoices WHERE invoiceid = ?id;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?id", id);
            MySqlDataReader dr = null;
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read())
                    return dr.GetValue<string>(0);
            }
            catch { }
            finally
            {
                if (dr != null)
                    dr.Close();
            }
            return "";
        }
        /// <summary>
        /// Returns null when no row matches. With logid above zero the row must also match that
        /// logid, and the same logid is passed on to the detail lookup. An exception from
        /// ExecuteReader reaches the caller.
        /// </summary>
        public static Invoices retreiveInvoice(long ID, MySqlCommand cmd1 = null, String TableName = "invoices", string TableName1 = "invoicesdet", long logid = 0)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;

            Invoices invoice = null;
            cmd1.CommandText = " SELECT * FROM " + TableName + " WHERE InvoiceId = ?ID " + (logid > 0 ? " AND logid = ?LogId " : "") + " LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            if (logid > 0)
                cmd1.Parameters.Add(new MySqlParameter("?LogId", logid));

            MySqlDataReader reader = cmd1.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    invoice = new Invoices();
                    invoice.InvoiceId = reader.GetInt64(reader.GetOrdinal("InvoiceId"));
                    invoice.InvoiceDate = reader.GetDateTime(reader.GetOrdinal("InvoiceDate"));
                    // The "as string" casts turn a database NULL into a null string, while the
                    // typed getters for the numeric and date columns have no such handling.
                    invoice.InvoiceNote = reader["InvoiceNote"] as string;
                    invoice.invoiceType = reader["invoiceType"] as string;
                    invoice.theAccountId = reader["theAccountId"] as string;
                    invoice.GetDate = reader.GetDateTime(reader.GetOrdinal("GetDate"));
                    invoice.ManualId = reader["ManualId"] as string;
                    invoice.MaintenanceId = reader.GetInt32(reader.GetOrdinal("MaintenanceId"));
                    invoice.ResourceId = reader.GetInt32(reader.GetOrdinal("ResourceId"));
                    invoice.totValue = reader.GetDouble(reader.GetOrdinal("totValue"));
                    invoice.TaxId = reader.GetInt32(reader.GetOrdinal("TaxId"));
                    invoice.DiscountValue = reader["DiscountValue"] as string;
                    invoice.DiscountId = reader.GetInt32(reader.GetOrdinal("DiscountId"));
                    invoice.theProjectId = reader.GetInt64(reader.GetOrdinal("theProjectId"));
                    invoice.ImagesCount = reader.GetInt32(reader.GetOrdinal("ImagesCount"));

                    // The reader must be closed before the detail query, because the same command
                    // and connection are reused and a MySQL connection allows only one open
                    // reader.
                    reader.Close();
                    invoice.InvoiceDetailList = invoice.retreiveInvoiceDetList(cmd1, TableName1, logid);
                }
            }
            finally
            {
                // Closes the reader on the no-row path or when reading a column threw, since the
                // success path already closed it.
                if (!(reader == null || reader.IsClosed))
                    reader.Close();
            }
            return invoice;
        }

        
    }
}
