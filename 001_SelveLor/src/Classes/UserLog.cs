/*
 * Records a user action as a row in the log database's userslog table, copies the affected
 * business rows into matching log tables, and reads those logs back as one combined report. Insert
 * runs everything on the shared MySQLClass.CmdLog command. It opens a transaction, inserts the
 * userslog row and reads the new id into Id. InsertDetails then copies invoice, order, note or
 * money rows tagged with that id, and InsertMonitorDetails links the id to the users in
 * UserMonitor before the commit. Each step overwrites CommandText on the same command, so the
 * steps must run in that order and Id must be set before either helper runs. GetAllLog builds a
 * UNION ALL of per-type queries over the log tables and returns one row per log entry, newest
 * first.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelveLor.Classes
{
    /// <summary>
    /// Each instance describes one log entry: set its properties, then call Insert with the id of
    /// the record being logged.
    /// </summary>
    class UserLog
    {
        /// <summary>
        /// Filled by Insert with the LAST_INSERT_ID of the new userslog row, then written as the
        /// log id into every detail and monitor row.
        /// </summary>
        public long Id { get; set; }
        /// <summary>
        /// Defaults to 1 in the constructor unless the caller assigns another user.
        /// </summary>
        public int UserId { get; set; }
        public DateTime TDate { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// The constructor does not set this, so it stays null unless assigned. Esc passes null
        /// through, and the concatenation in Insert then writes an empty string. GetAllLog looks
        /// for 'FilesTree' and 'AccountMoney' in this column.
        /// </summary>
        public string OPName { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Selects the InsertDetails branch. 'Invoice', 'Order', 'Note' and 'Money' are matched
        /// exactly and case-sensitively; any other value logs only the userslog row.
        /// </summary>
        public string LType { get; set; }
        public string LNote { get; set; }
        /// <summary>
        /// Users to link to this entry through logmonitor. In monitor mode, GetAllLog shows an
        /// entry only to the users linked here.
        /// </summary>
        public List<int> UserMonitor { get; set; }
        /// <summary>
        /// Read from Vars.MacAddress when the object is created, not when Insert runs.
        /// </summary>
        public string Mac = Vars.MacAddress;
        /// <summary>
        /// The column order must match the order of the values Insert concatenates: user, Mac,
        /// date, action, OPName, type, note.
        /// </summary>
        readonly string ColsName = "`userid`,Mac,`tdate`,`action`,`OPName`,`ltype`,`lnote`";
        /// <summary>
        /// Appended to every detail log table name in InsertDetails. For example, Suffix "2" writes
        /// to invoiceslog2, and the default empty string writes to the plain tables. It does not
        /// change the userslog insert.
        /// </summary>
        string Suffix = "";

        public UserLog(string Suffix = "")
        {
            this.Suffix = Suffix;
            UserId = 1;
            TDate = DateTime.Now;
            Action = "";
            Title = "";
            LType = "";
            LNote = "";
        }

        /// <summary>
        /// Escapes text with MySqlHelper.EscapeString so it can sit inside single-quoted SQL
        /// literals. Null is returned as null, and string concatenation later turns it into an
        /// empty string.
        /// </summary>
        private static string Esc(string value)
        {
            if (value == null)
                return null;
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }

        /// <summary>
        /// Returns false without touching the database when TransactionID is 0 or no log command
        /// exists. Otherwise it returns true only if the header insert, the id read and the COMMIT
        /// all succeed.
        /// </summary>
        public bool Insert(long TransactionID)
        {
            if (TransactionID == 0 || MySQLClass.CmdLog == null)
                return false;

            // The batch starts with START TRANSACTION, so the header, detail and monitor inserts
            // that follow on this command's connection stay uncommitted until the COMMIT below.
            MySQLClass.CmdLog.CommandText = "START TRANSACTION ;";

            // UserId and Mac are concatenated as they are, while the four text fields go through
            // Esc. TDate is formatted with the application's global date-time format.
            MySQLClass.CmdLog.CommandText += "INSERT INTO Userslog (" + ColsName + ")  VALUES " +
                                             "('" + UserId + "','" + Mac + "','" + TDate.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) + "','" + Esc(Action) + "','" + Esc(OPName) + "','" + Esc(LType) + "','" + Esc(LNote) + "');";

            // LAST_INSERT_ID is tracked per connection, and this is the only statement in the
            // batch that returns a result set. ExecuteScalar therefore yields the id generated by
            // the INSERT just above.
            MySQLClass.CmdLog.CommandText += "SELECT LAST_INSERT_ID();";

            try
            {
                // Id must be assigned here, before the helpers run, because both embed it as a
                // literal in their SQL.
                Id = Convert.ToInt64(MySQLClass.CmdLog.ExecuteScalar());

                // InsertDetails catches its own errors, so a failed detail copy does not stop the
                // monitor rows or the commit.
                InsertDetails(TransactionID);

                InsertMonitorDetails();

                // COMMIT is sent as its own command after the detail and monitor statements have
                // run on the same command.
                MySQLClass.CmdLog.CommandText = "COMMIT;";
                MySQLClass.CmdLog.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                // On any failure it calls Users.RepairTables on the log database through the same
                // command, prints the message and returns false. Id may already hold the new id at
                // this point.
                Users.RepairTables(GlobalVars.TheLogDbName, MySQLClass.CmdLog);

                Console.WriteLine(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Copies the rows behind TransactionID from the main database (GlobalVars.theDBName) into
        /// the log database with INSERT ... SELECT. There is no column list, so each SELECT list
        /// must match the log table's column order. Id is spliced in as a constant column, which
        /// tags every copied row with this entry. Each case concatenates its statements and runs
        /// them with a single ExecuteNonQuery.
        /// </summary>
        private void InsertDetails(long TransactionID)
        {
            try
            {
                string Cols;

                // An LType that matches no case runs nothing here.
                switch (LType)
                {
                    case "Invoice":
                        // Invoice header. Id is the second column here but the third in
                        // invoicesdetlog below, after the detail key, so each log table's layout
                        // must be checked on its own.
                        MySQLClass.CmdLog.CommandText =
                            "Insert Into " + GlobalVars.TheLogDbName + ".invoiceslog" + Suffix + "  (Select "
                            + "invoiceid,"
                            + Id + ","
                            + "theaccountid,"
                            + "invoicenote,"
                            + "invoicedate,"
                            + "getdate,"
                            + "invoicetype,"
                            + "manualid,"
                            + "maintenanceid,"
                            + "resourceid,"
                            + "totvalue,"
                            + "taxid,"
                            + "discountid,"
                            + "discountvalue,"
                            + "theprojectid,"
                            + "imagescount"
                            + " FROM " + GlobalVars.theDBName + ".invoices "
                            + " where invoiceid = '" + TransactionID.ToString() + "' );" + Environment.NewLine;

                        // Copies every detail line of the invoice, each tagged with the same Id.
                        MySQLClass.CmdLog.CommandText +=
                            "Insert Into " + GlobalVars.TheLogDbName + ".invoicesdetlog" + Suffix + "  (Select "
                            + "theinvoiceid,"
                            + "detid,"
                            + Id + ","
                            + "quantity,"
                            + "status,"
                            + "col1,"
                            + "col2,"
                            + "col3,"
                            + "col4,"
                            + "col5,"
                            + "col6,"
                            + "spcol7,"
                            + "spcol8,"
                            + "spcol9,"
                            + "size,"
                            + "color,"
                            + "tsize,"
                            + "tqnts,"
                            + "UnitId,"
                            + "Note1,"
                            + "Note2,"
                            + "invcost,"
                            + "price,"
                            + "storeid,"
                            + "theitemid,"
                            + "used   "
                            + "FROM " + GlobalVars.theDBName + ".invoicesdet "
                            + " where theinvoiceid = '" + TransactionID.ToString() + "' );" + Environment.NewLine;

                        // Copies every costsdet row of the invoice, including its related invoice
                        // and detail references.
                        MySQLClass.CmdLog.CommandText +=
                            "Insert Into " + GlobalVars.TheLogDbName + ".costsdetlog" + Suffix + "  (Select "
                            + "theinvoiceid,"
                            + Id + ","
                            + "detid,"
                            + "quantity,"
                            + "cost,"
                            + "price,"
                            + "theitemid,"
                            + "relatedinvoiceid,"
                            + "relateddetid   "
                            + "FROM " + GlobalVars.theDBName + ".costsdet "
                            + " where theinvoiceid = '" + TransactionID.ToString() + "' );" + Environment.NewLine;

                        // The subquery picks a single moneyid with LIMIT 1 from the invoice's
                        // moneydet rows. Only one money header is logged, even if moneydet rows of
                        // several money records point at this invoice.
                        MySQLClass.CmdLog.CommandText +=
                            "Insert Into " + GlobalVars.TheLogDbName + ".moneylog" + Suffix + "  (Select "
                            + "moneyid,"
                            + Id + ","
                            + "moneytype,"
                            + "moneystring,"
                            + "moneydate,"
                            + "moneyinsertdate,"
                            + "currid,"
                            + "currval,"
                            + "moneyuserid,"
                            + "typecntr,"
                            + "moneynotes1,"
                            + "moneynotes2,"
                            + "monayhand,"
                            + "moneyprjid,"
                            + "fileid,"
                            + "isactive   "
                            + "FROM " + GlobalVars.theDBName + ".money "
                            + " where moneyid = (select moneyid from " + GlobalVars.theDBName + ".moneydet where theinvoiceid = '" + TransactionID.ToString() + " ' Limit 1 ) );" + Environment.NewLine;

                        // Unlike the single header above, this copies every moneydet row that
                        // points at the invoice, whichever money record it belongs to.
                        MySQLClass.CmdLog.CommandText +=
                            "Insert Into " + GlobalVars.TheLogDbName + ".moneydetlog" + Suffix + "  (Select "
                            + "moneyid,"
                            + Id + ","
                            + "detid,"
                            + "theaccountid,"
                            + "moneydetstring,"
                            + "moneydettype,"
                            + "moneypos,"
                            + "moneyneg,"
                            + "checks,"
                            + "theinvoiceid  "
                            + "FROM " + GlobalVars.theDBName + ".moneydet "
                            + " where theinvoiceid = '" + TransactionID.ToString() + "' );" + Environment.NewLine;

                        MySQLClass.CmdLog.ExecuteNonQuery();

                        break;
                    // Logs the order header and all of its detail lines. No money or cost rows are
                    // copied for orders.
                    case "Order":
                        MySQLClass.CmdLog.CommandText =
                            "Insert Into " + GlobalVars.TheLogDbName + ".orderslog" + Suffix + "  (Select "
                            + "orderid,"
                            + Id + ","
                            + "theaccountid,"
                            + "ordernote,"
                            + "orderdate,"
                            + "getdate,"
                            + "CurrId,"
                            + "CurrVal,"
                            + "ordertype,"
                            + "manualid,"
                            + "theuserid,"
                            + "OrderStatus,"
                            + "outdateId,"
                            + "NoteInVis,"
                            + "imagescount"
                            + " FROM " + GlobalVars.theDBName + ".orders "
                            + " where orderid = '" + TransactionID.ToString() + "' );" + Environment.NewLine;

                        MySQLClass.CmdLog.CommandText +=
                            "Insert Into " + GlobalVars.TheLogDbName + ".ordersdetlog" + Suffix + "  (Select "
                            + "theorderid,"
                            + "detid,"
                            + Id + ","
                            + "quantity,"
                            + "status,"
                            + "col1,"
                            + "col2,"
                            + "col3,"
                            + "col4,"
                            + "col5,"
                            + "col6,"
                            + "spcol7,"
                            + "spcol8,"
                            + "spcol9,"
                            + "size,"
                            + "color,"
                            + "tsize,"
                            + "tqnts,"
                            + "UnitId,"
                            + "Note1,"
                            + "Note2,"
                            + "invcost,"
                            + "cost,"
                            + "price,"
                            + "storeid,"
                            + "refid,"
                            + "theuserid,"
                            + "theitemid  "
                            + "FROM " + GlobalVars.theDBName + ".ordersdet "
                            + " where theorderid = '" + TransactionID.ToString() + "' );" + Environment.NewLine;

                        MySQLClass.CmdLog.ExecuteNonQuery();

                        break;
                    case "Note":
                        // Id sits between NoteId and NoteType, matching the noteslog column order.
                        // The list is kept in Cols and inserted into the SELECT below.
                        Cols = " NoteId," + Id + ",NoteType, NoteManualId, NoteCategory, NoteTitle, NoteUsers, NoteAccountId, NoteRoomId, NoteF, NoteDate1, NoteDate2, NoteDate3, NoteF1, NoteF2, NoteF3, NoteF4, NoteF5, NoteF6, NoteF7, NoteF8, NoteF9,NoteF10, NoteF11, NoteF12, NoteF13, NoteBody, NotePriority, NoteChecked, NoteRepetition,NoteFileExt, NoteRefId ";
                        MySQLClass.CmdLog.CommandText =
                            "Insert Into " + GlobalVars.TheLogDbName + ".noteslog" + Suffix + "  (Select " + Cols
                            + " FROM " + GlobalVars.theDBName + ".notes "
                            + " where noteid = '" + TransactionID.ToString() + "' );" + Environment.NewLine;

                        MySQLClass.CmdLog.ExecuteNonQuery();
                        break;

                    case "Money":
                        double val = 0;
                        double.TryParse(Functions.GetVal2("currval", "money", "moneyid = '" + TransactionID.ToString() + "' "), out val);

                        if (val == 0)
                            val = 1;

                        // Logs the money header and all of its detail rows, matched directly by
                        // moneyid = TransactionID.
                        MySQLClass.CmdLog.CommandText =
                            "Insert Into " + GlobalVars.TheLogDbName + ".moneylog" + Suffix + "  (Select "
                            + "moneyid,"
                            + Id + ","
                            + "moneytype,"
                            + "moneystring,"
                            + "moneydate,"
                            + "moneyinsertdate,"
                            + "currid,"
                            + "currval,"
                            + "moneyuserid,"
                            + "typecntr,"
                            + "moneynotes1,"
                            + "moneynotes2,"
                            + "monayhand,"
                            + "moneyprjid,"
                            + "fileid,"
                            + "isactive   "
                            + "FROM " + GlobalVars.theDBName + ".money "
                            + " where moneyid = '" + TransactionID.ToString() + "' );";

                        MySQLClass.CmdLog.CommandText +=
                           "Insert Into " + GlobalVars.TheLogDbName + ".moneydetlog" + Suffix + "  (Select "
                           + "moneyid,"
                           + Id + ","
                           + "detid,"
                           + "theaccountid,"
                           + "moneydetstring,"
                           + "moneydettype,"
                           + "moneypos,"
                           + "moneyneg,"
                           + "checks,"
                           + "theinvoiceid  "
                           + "FROM " + GlobalVars.theDBName + ".moneydet "
                           + " where moneyid = '" + TransactionID.ToString() + "' );";

                        // Checks are matched by FLOOR(moneyid / 10). A checksdet row with moneyid
                        // 1234 gives FLOOR(123.4) = 123, so it is copied when TransactionID is
                        // 123. The derived table cdet takes checks whose refid equals their own
                        // checkid and looks up currval on the money record found by the same
                        // division. Joining cdet on cd.refid gives each copied check the currval
                        // of the check it refers to, or NULL when no such check exists.
                        MySQLClass.CmdLog.CommandText +=
                            "Insert Into " + GlobalVars.TheLogDbName + ".ChecksDetlog" + Suffix + "   " +
                            "(SELECT cd.CheckId,'" + Id + "',MoneyId,`STATUS`,CheckDate,CheckValue,ChId,BankId,CheckString,CheckNote,CheckBack,   " +
                            "BranchBank,Returned,AccountOwnerNo, cdet.currVal ,RefId  " +
                            "FROM " + GlobalVars.theDBName + ".checksdet AS cd "+

                            " LEFT JOIN(SELECT cd.checkid, m.currval  FROM " + GlobalVars.theDBName + ".checksdet AS cd" +
                                        " LEFT JOIN " + GlobalVars.theDBName + ".money AS m ON m.moneyid = FLOOR(cd.moneyid / 10)" +
                                        "  WHERE refid = checkid) AS cdet ON cdet.checkid = cd.refid" +

                            "  WHERE FLOOR(cd.moneyid/10) = '" + TransactionID.ToString() + "' )";
                        MySQLClass.CmdLog.ExecuteNonQuery();

                        break;
                }
            }
            catch
            {
                // The error is swallowed after RepairTables runs on the log database, so Insert
                // continues with InsertMonitorDetails and the COMMIT.
                Users.RepairTables(GlobalVars.TheLogDbName, MySQLClass.CmdLog);
            }
        }

        /// <summary>
        /// Writes one logmonitor row of (Id, user) for each entry in UserMonitor, all in a single
        /// batch. A null or empty list writes nothing. A user listed twice produces two INSERT
        /// statements. The method is public but relies on Id, which Insert sets; called on its own,
        /// it uses whatever Id currently holds.
        /// </summary>
        public void InsertMonitorDetails()
        {
            if (UserMonitor == null || UserMonitor.Count == 0)
                return;

            // Clears the statements left by InsertDetails before the batch is built.
            MySQLClass.CmdLog.CommandText = "";
            foreach (var User in UserMonitor)
            {
                // The table name is unqualified, so it resolves against the connection's current
                // database, as userslog does in Insert.
                MySQLClass.CmdLog.CommandText += " Insert Into logmonitor Values "
                 + "(" + "'" + Id + "'" + ","
                 + "'" + User + "'" + "); ";
            }

            if (!string.IsNullOrWhiteSpace(MySQLClass.CmdLog.CommandText))
                MySQLClass.CmdLog.ExecuteNonQuery();
        }

        /// <summary>
        /// Builds and runs the combined log report. date1 and date2 bound ul.tdate inclusively,
        /// userid and action add exact-match filters, type picks one branch or all of them, and
        /// transactionid narrows the Money, Invoice, Note and Order branches to one record. Returns
        /// the first result table, or null if the query throws.
        /// </summary>
        public static DataTable GetAllLog(string date1, string date2, string userid = "", string action = "", string type = "", string transactionid = "", MySql.Data.MySqlClient.MySqlCommand cmdlog = null)
        {
            // A caller can pass its own command. Otherwise the shared log command is used and its
            // CommandText is overwritten.
            if (cmdlog == null)
                cmdlog = MySQLClass.CmdLog;

            // The marker "M" turns on monitor mode. It drops the id filter and the date range and
            // joins the result to logmonitor, so only entries linked to UserParameter.CurrentUser
            // appear. transactionid must not be null here, because Equals is called on it; its
            // default is an empty string.
            bool isMon = transactionid.Equals("M");

            if (isMon)
                transactionid = "";

            // These escaped values are placed inside quoted literals in the query below.
            date1 = Esc(date1);
            date2 = Esc(date2);
            transactionid = Esc(transactionid);

            // Values per branch: Money sums moneypos over the entry's moneydetlog rows. Invoice
            // shows the logged totvalue and also needs a moneylog row for the same entry. Note
            // shows notef4. Order sums abs(quantity) * price, so lines of -2 and 3 at price 10
            // give 50. The FilesTree/AccountMoney branch shows '-'.
            string wUsers = "";
            string wAction = "";

            // Empty filters add nothing. A non-empty filter is appended to every included branch.
            if (!string.IsNullOrWhiteSpace(userid))
                wUsers = " AND ul.userid = '" + Esc(userid) + "' ";

            // action is compared with the stored value, such as 'Add'. In the output, 'Add' and
            // 'Print' get their own labels and every other action gets a third label.
            if (!string.IsNullOrWhiteSpace(action))
                wAction = " AND ul.action = '" + Esc(action) + "' ";


            // A branch is included when type is blank or matches it, because !(!blank && !equal)
            // reduces to blank || equal. Type "Invoice" keeps only the Invoice branch, a blank
            // type keeps all five, and Order uses StartsWith, so "OrderSell" selects it. UNION ALL
            // is prefixed to every branch but the first, and only when type is blank. The branches
            // return eight columns in the same order, and the first branch's aliases name the
            // DataTable columns.
            cmdlog.CommandText =
                       "select x.* from (" +
             // FilesTree + AccountMoney
              (!(!string.IsNullOrWhiteSpace(type) && !type.Equals("AccountMoney") && !type.Equals("FilesTree"))
              ? " SELECT ul.id AS '#',u.userstring AS 'المستخدم' ,DATE_FORMAT(DATE(ul.tdate), '%Y-%m-%d') AS 'التاريخ',TIME(ul.tdate) AS 'الوقت' ,  " +
              " IF(ul.action = 'Add', 'اضافة', IF(ul.action = 'Print','طباعة','تعديل')) AS `الاجراء` ,  title AS 'الوصف','-' AS 'القيمة' ,ltype " +
              " FROM userslog AS ul  " +
              " LEFT JOIN " + GlobalVars.theDBName + ".users AS u ON u.userid = ul.userid  " +
              " WHERE (opname = 'FilesTree' OR opname = 'AccountMoney') " +
              (isMon ? "" : " AND (ul.tdate)  >= ('" + date1 + "') AND (ul.tdate) <= ('" + date2 + "')  ") + wUsers + wAction :
              "") +

              // Money
              (!(!string.IsNullOrWhiteSpace(type) && !type.Equals("Money"))
              ? ((string.IsNullOrWhiteSpace(type) ? " Union All " + Environment.NewLine : "") +
              " select ul.id as '#',u.userstring as 'المستخدم' ,DATE_FORMAT(date(ul.tdate),'%Y-%m-%d') as 'التاريخ',time(ul.tdate) as 'الوقت' , " + Environment.NewLine +
              "IF(ul.action = 'Add', 'اضافة', IF(ul.action = 'Print','طباعة','تعديل')) as `الاجراء` , " + Environment.NewLine +
              "concat(ml.moneystring,' #',ml.typecntr) as 'الوصف',Round(mdl.totsum, 2) as 'القيمة' ,ml.moneytype " + Environment.NewLine +
              "from userslog as ul " + Environment.NewLine +
              "join moneylog as ml " + Environment.NewLine +
              "on ml.logid = ul.id " + Environment.NewLine +
              "left join (select logid, sum(moneypos) as totsum " + Environment.NewLine +
              "from moneydetlog  group by logid) as mdl " + Environment.NewLine +
              "on mdl.logid = ul.id " + Environment.NewLine +
              "left join " + GlobalVars.theDBName + ".users as u on u.userid = ul.userid " + Environment.NewLine +
              "where " + (isMon ? "" : " (ul.tdate)  >= ('" + date1 + "') AND (ul.tdate) <= ('" + date2 + "') AND ") + " ml.moneytype like 'Money%' " + Environment.NewLine +
                wUsers + wAction +
              ((!string.IsNullOrWhiteSpace(transactionid) ? " AND ml.moneyid = '" + transactionid + "' " : ""))) : "") +

              // Invoice
              (!(!string.IsNullOrWhiteSpace(type) && !type.Equals("Invoice"))
              ? ((string.IsNullOrWhiteSpace(type) ? " Union All " + Environment.NewLine : "") +
              " select ul.id as '#',u.userstring as 'المستخدم' ,DATE_FORMAT(date(ul.tdate),'%Y-%m-%d') as 'التاريخ',time(ul.tdate) as 'الوقت' , " + Environment.NewLine +
              "IF(ul.action = 'Add', 'اضافة', IF(ul.action = 'Print','طباعة','تعديل')) as `الاجراء` , " + Environment.NewLine +
              "ml.moneystring as 'الوصف',Round(il.totvalue, 2) as 'القيمة' ,ml.moneytype " + Environment.NewLine +
              "from userslog as ul " + Environment.NewLine +
              "join moneylog as ml " + Environment.NewLine +
              "on ml.logid = ul.id " + Environment.NewLine +
              "join (select logid,invoiceid, totvalue " + Environment.NewLine +
              "from invoiceslog ) as il " + Environment.NewLine +
              "on il.logid = ul.id " + Environment.NewLine +
              "left join " + GlobalVars.theDBName + ".users as u on u.userid = ul.userid " + Environment.NewLine +
              "where " + (isMon ? "" : " (ul.tdate)  >= ('" + date1 + "') AND (ul.tdate) <= ('" + date2 + "') AND ") + " ml.moneytype like 'Invoice%' " + Environment.NewLine +
                wUsers + wAction +
                ((!string.IsNullOrWhiteSpace(transactionid) ? " AND il.invoiceid = '" + transactionid + "' " : ""))) : "") +

               // Note
              (!(!string.IsNullOrWhiteSpace(type) && !type.Equals("Note"))
              ? ((string.IsNullOrWhiteSpace(type) ? " Union All " + Environment.NewLine : "") +
              " select ul.id as '#',u.userstring as 'المستخدم' ,DATE_FORMAT(date(ul.tdate),'%Y-%m-%d') as 'التاريخ',time(ul.tdate) as 'الوقت' , " + Environment.NewLine +
              "IF(ul.action = 'Add', 'اضافة', IF(ul.action = 'Print','طباعة','تعديل')) as `الاجراء` , " + Environment.NewLine +
              "CONCAT('سجل تأجير',' رقم ',nl.noteid) AS 'الوصف',ROUND(nl.notef4, 2) AS 'القيمة' ,ltype " + Environment.NewLine +
              "from userslog as ul " + Environment.NewLine +
              "JOIN noteslog AS nl ON nl.logid = ul.id " + Environment.NewLine +
              "left join " + GlobalVars.theDBName + ".users as u on u.userid = ul.userid " + Environment.NewLine +
              "where 1 = 1  " + (isMon ? "" : " AND (ul.tdate)  >= ('" + date1 + "') AND (ul.tdate) <= ('" + date2 + "') ") + Environment.NewLine +
                wUsers + wAction +
                ((!string.IsNullOrWhiteSpace(transactionid) ? " AND nl.noteid = '" + transactionid + "' " : ""))) : "") +


              // Order
              (!(!string.IsNullOrWhiteSpace(type) && !type.StartsWith("Order"))
              ? ((string.IsNullOrWhiteSpace(type) ? " Union All " + Environment.NewLine : "") +
              "SELECT ul.id AS '#',u.userstring AS 'المستخدم' ,DATE_FORMAT(DATE(ul.tdate),'%Y-%m-%d') AS 'التاريخ',TIME(ul.tdate) AS 'الوقت' , " + Environment.NewLine +
              "IF(ul.action = 'Add', 'اضافة', IF(ul.action = 'Print','طباعة','تعديل')) AS `الاجراء` , " + Environment.NewLine +
              "CONCAT('طلبية ',IF (ol.ordertype = 'Sell','بيع','شراء'), ' رقم ',ol.orderid) as 'الوصف',ROUND(od.totsum, 2) AS 'القيمة'" + Environment.NewLine +
              ",concat('Order', ol.ordertype) " + Environment.NewLine +
              "FROM userslog AS ul " + Environment.NewLine +
              "JOIN orderslog AS ol " + Environment.NewLine +
              "ON ol.logid = ul.id " + Environment.NewLine +
              "left join " + GlobalVars.theDBName + ".accounts as ac on ac.accountid = ol.theaccountid " + Environment.NewLine +
              "LEFT JOIN " + GlobalVars.theDBName + ".users AS u ON u.userid = ul.userid " + Environment.NewLine +
              "left join (select logid, sum(abs(quantity) * price) as totsum from ordersdetlog group by logid) as od on od.logid = ul.id " + Environment.NewLine +
              "where " + (isMon ? "" : " (ul.tdate)  >= ('" + date1 + "') AND (ul.tdate) <= ('" + date2 + "') AND ") + " 1 = 1 " + Environment.NewLine +
                wUsers + wAction +
              ((!string.IsNullOrWhiteSpace(transactionid) ? " AND ol.orderid = '" + transactionid + "' " : ""))) : "") +
              ") as x " +

              (isMon ? " join (select logid from logmonitor where userid = '" + UserParameter.CurrentUser.UserId + "') as lm on lm.logid = x.`#` " : "") +
              " ORDER BY `#` DESC;";

            try
            {
                MySql.Data.MySqlClient.MySqlDataAdapter a = new MySql.Data.MySqlClient.MySqlDataAdapter(cmdlog);
                DataSet d = new DataSet();
                a.Fill(d);
                // Only the first table of the DataSet is returned. Its rows are sorted by log id
                // descending, so the newest entries come first.
                return d.Tables[0];
            }
            catch
            {
                // Any failure returns null instead of throwing, so callers must check the result
                // for null.
                return null;
            }
        }
    }
}
