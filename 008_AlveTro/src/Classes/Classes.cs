/*
 * Maps MySQL rows from the accounts, invoices2, invoicesdet2 and items tables onto plain objects,
 * with static helpers that load and save them. Every query here runs through the one shared
 * command AlveTro.cmdtemp. Each method sets its CommandText, clears and rebinds parameters,
 * executes, and closes its reader when done. Calls must therefore run one after another, and a
 * reader left open on the connection would block the next query. Accounts are read by position
 * through selectAllStr and FillAccountValues, while invoices and items are read by column name.
 * Invoices.update rewrites the header row, replaces all detail rows through InvoicesDet, then
 * sends COMMIT.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;


namespace AlveTro.Classes


{
    /// <summary>
    /// One row of the accounts table. FillAccountValues keeps the constructor's defaults whenever
    /// the matching column is NULL. Fields the constructor leaves unset, such as AccountId or Tel1,
    /// stay null in that case.
    /// </summary>
    public class Accounts : ICloneable
    {
        public String AccountId { get; set; }
        public String AccountString { get; set; }
        public int AccountType { get; set; }
        public String ParentId { get; set; }
        public int ChRange { get; set; }
        public int AccountTitle { get; set; }
        public String NameLang1 { get; set; }
        public String NameLang2 { get; set; }
        public String Identity { get; set; }
        public String Passport { get; set; }
        public String Nickname { get; set; }
        public String SpecialId { get; set; }
        public DateTime BirthDate { get; set; }
        public String Gmail { get; set; }
        public String Tel1 { get; set; }
        public String Tel2 { get; set; }
        public String Tel3 { get; set; }

        public String Tel4 { get; set; }
        public String NameTels { get; set; }
        public String WorkTime { get; set; }
        public String Email { get; set; }
        public int Address { get; set; }
        public String NameAddress { get; set; }
        public String NameNotes1 { get; set; }
        public String NameNotes2 { get; set; }
        public Char TransType { get; set; }
        public DateTime LastMoney { get; set; }
        public Int64 LastZeroPoint { get; set; }
        public String Days { get; set; }
        public int DefCurr { get; set; }
        public int DefStore { get; set; }
        public int DefPrc { get; set; }
        public int DefTax { get; set; }
        public int DefMin { get; set; }
        public Int64 DefSls { get; set; }
        public Int64 DefPrj { get; set; }
        public Double MaxMoney { get; set; }
        public String ReportNote { get; set; }
        public String VerifiedId { get; set; }
        public String BankDetails { get; set; }
        public String EmployeeId { get; set; }
        public Char IsActive { get; set; }
        public string AlElnetecId { get; set; }
        public string CustomType { get; set; }
        public string Custom1 { get; set; }

        public DateTime DateS1 { get; set; }
        public DateTime DateS2 { get; set; }


        /// <summary>
        /// Shallow copy. Every field is a string, a value type or a DateTime, so the copy and the
        /// original share only immutable values, and changing one does not change the other.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Query prefix for a phone list: id, name, first phone and address, with aliases that
        /// become the result's column headers. It has no FROM clause, so the caller appends the
        /// table and any filter.
        /// </summary>
        public static readonly String telBook_selectStr = "SELECT AccountId AS 'رقم الحساب', " +
                                                          "AccountString AS 'اسم الحساب', " +
                                                          "Tel1 AS 'رقم هاتف', " +
                                                          "AccountAddress AS 'العنوان' ";


        //*********************************************************************************************
        //*********************************************************************************************
        //**                        Begin Account Attributes
        //*********************************************************************************************
        //*********************************************************************************************
        private static readonly String name_attributesList = " AccountId, AccountString, AccountType, ParentId, ChRange, AccountTitle, NameLang1, NameLang2, Identity, Passport, Nickname, SpecialId, BirthDate,Gmail, Tel1, Tel2, Tel3, Tel4, AccountTels, WorkTime, Email, Address, AccountAddress, AccountNotes1, AccountNotes2, TransType, LastMoney, LastZeroPoint, Days, DefCurr, DefStore, DefPrc, DefTax, DefMin, DefSls, DefPrj, MaxMoney, ReportNote, VerifiedId, BankDetails,EmployeeId, IsActive, AlElnetecId ,dates1 , dates2 , CustomType, Custom1  ";
        /// <summary>
        /// Prefix only; callers append FROM and WHERE. Some column names differ from the property
        /// they fill: AccountTels fills NameTels, AccountAddress fills NameAddress, AccountNotes1/2
        /// fill NameNotes1/2, and dates1/dates2 fill DateS1/DateS2. The list's order, with the
        /// dates before CustomType, is the exact order FillAccountValues reads in.
        /// </summary>
        public static readonly String selectAllStr = "SELECT " + name_attributesList;
        //************************************************ 
        public Accounts()
        {
            // staticRetreiveAccount returns these defaults when no row matches, and they survive
            // wherever a loaded row has NULL. A new account is active ('Y'), has TransType 'B',
            // parent "0", type 1, employee "0", price setting 1, and 2000-01-01 in all four date
            // fields.
            AccountString = "";
            AccountTitle = 0;
            BirthDate = new DateTime(2000, 01, 01);
            TransType = 'B';
            LastMoney = new DateTime(2000, 01, 01);
            DateS1 = new DateTime(2000, 01, 01);
            DateS2 = new DateTime(2000, 01, 01);
            IsActive = 'Y';
            EmployeeId = "0";

            DefPrc = 1;
            ParentId = "0";
            AccountType = 1;
        }//_______________



        //**********************************
        public static String RetreiveAccountString(String AccountID)
        //**********************************
        {
   
             // Every query shares the static AlveTro.cmdtemp. Clearing the parameters drops
             // whatever the previous caller left bound.
             AlveTro.cmdtemp.CommandText = "Select AccountString FROM  accounts WHERE AccountID = ?AccountID LIMIT 1;";
             AlveTro.cmdtemp.Parameters.Clear();
             AlveTro.cmdtemp.Parameters.AddWithValue("?AccountID", AccountID);

            // ExecuteReader sits outside the try, so a failing query reaches the caller instead of
            // producing "".
            MySqlDataReader Reader = AlveTro.cmdtemp.ExecuteReader();
            // Returns the name of the account whose AccountID equals the argument. It returns ""
            // when no row matches, and also when reading fails, for example when GetString meets a
            // NULL AccountString.
            try
            {
                if (Reader.Read()) return Reader.GetString(0);
            }
            catch (Exception ) { }
            finally
            { 
              // Closing in finally frees the shared connection for the next query even after a
              // read error.
              Reader.Close();
            }
            return "";
        }//_________________________


        //***********************************
        public static Accounts staticRetreiveAccount(String ID_NAME)
        //***********************************
        {
            
            MySqlDataReader Reader;

            // Created before the query, so this method never returns null. On a miss the caller
            // gets the constructor defaults with AccountId still null, and that null is how a miss
            // can be told apart from a hit.
            Accounts ae = new Accounts();

            // One parameter matches either the id or the exact name, so the argument is treated as
            // an id and as a name at once. If it equals one account's id and another's name, LIMIT
            // 1 without ORDER BY leaves the choice of row to the server.
            AlveTro.cmdtemp.CommandText = selectAllStr +
                                  " FROM  accounts WHERE AccountId = ?ID_NAME OR AccountString = ?ID_NAME LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.AddWithValue("?ID_NAME", ID_NAME);

            Reader = AlveTro.cmdtemp.ExecuteReader();

            try
            {
                // An exception inside FillAccountValues is swallowed, so ae comes back holding the
                // fields read before the failing column, with defaults in the rest.
                if (Reader.Read())
                {
                    FillAccountValues(ae, Reader);
                }

            }
            catch (Exception ) { }
            finally
            {
                Reader.Close();
            }


            return ae;

        }//_________________________



        //*****************************************************************************************
        private static void FillAccountValues(Accounts acc, MySqlDataReader Reader)
        //*****************************************************************************************
        {
            // C walks the columns of selectAllStr in order. Inserting or removing a column there
            // without doing the same here shifts every later field. A NULL column leaves its field
            // as it was (the constructor's default, or null).
            int C = 0;
            // Takes the next ordinal before the NULL check, so C moves on even when a column is
            // skipped. Example: a NULL ChRange at index 4 keeps the old value, and AccountTitle is
            // still read from index 5.
            T Read<T>(Func<int, T> get, T old) { int i = C++; return Reader.IsDBNull(i) ? old : get(i); }
            acc.AccountId = Read(Reader.GetString, acc.AccountId);
            acc.AccountString = Read(Reader.GetString, acc.AccountString);
            acc.AccountType = Read(Reader.GetInt32, acc.AccountType);
            acc.ParentId = Read(Reader.GetString, acc.ParentId);
            acc.ChRange = Read(Reader.GetInt32, acc.ChRange);
            acc.AccountTitle = Read(Reader.GetInt32, acc.AccountTitle);
            acc.NameLang1 = Read(Reader.GetString, acc.NameLang1);
            acc.NameLang2 = Read(Reader.GetString, acc.NameLang2);
            acc.Identity = Read(Reader.GetString, acc.Identity);
            acc.Passport = Read(Reader.GetString, acc.Passport);
            acc.Nickname = Read(Reader.GetString, acc.Nickname);
            acc.SpecialId = Read(Reader.GetString, acc.SpecialId);
            acc.BirthDate = Read(Reader.GetDateTime, acc.BirthDate);
            acc.Gmail = Read(Reader.GetString, acc.Gmail);
            acc.Tel1 = Read(Reader.GetString, acc.Tel1);
            acc.Tel2 = Read(Reader.GetString, acc.Tel2);
            acc.Tel3 = Read(Reader.GetString, acc.Tel3);
            acc.Tel4 = Read(Reader.GetString, acc.Tel4);
            acc.NameTels = Read(Reader.GetString, acc.NameTels);
            acc.WorkTime = Read(Reader.GetString, acc.WorkTime);
            acc.Email = Read(Reader.GetString, acc.Email);
            acc.Address = Read(Reader.GetInt32, acc.Address);
            acc.NameAddress = Read(Reader.GetString, acc.NameAddress);
            acc.NameNotes1 = Read(Reader.GetString, acc.NameNotes1);
            acc.NameNotes2 = Read(Reader.GetString, acc.NameNotes2);
            acc.TransType = Read(Reader.GetChar, acc.TransType);
            acc.LastMoney = Read(Reader.GetDateTime, acc.LastMoney);
            acc.LastZeroPoint = Read(Reader.GetInt64, acc.LastZeroPoint);
            acc.Days = Read(Reader.GetString, acc.Days);
            acc.DefCurr = Read(Reader.GetInt32, acc.DefCurr);
            acc.DefStore = Read(Reader.GetInt32, acc.DefStore);
            acc.DefPrc = Read(Reader.GetInt32, acc.DefPrc);
            acc.DefTax = Read(Reader.GetInt32, acc.DefTax);
            acc.DefMin = Read(Reader.GetInt32, acc.DefMin);
            // DefSls and DefPrj are Int64 properties read through GetInt32. The lambda lets the
            // int result widen to long. A GetInt32 method group cannot convert to Func<int, long>.
            acc.DefSls = Read(i => Reader.GetInt32(i), acc.DefSls);
            acc.DefPrj = Read(i => Reader.GetInt32(i), acc.DefPrj);
            acc.MaxMoney = Read(Reader.GetDouble, acc.MaxMoney);
            acc.ReportNote = Read(Reader.GetString, acc.ReportNote);
            acc.VerifiedId = Read(Reader.GetString, acc.VerifiedId);
            acc.BankDetails = Read(Reader.GetString, acc.BankDetails);
            acc.EmployeeId = Read(Reader.GetString, acc.EmployeeId);
            acc.IsActive = Read(Reader.GetChar, acc.IsActive);
            acc.AlElnetecId = Read(Reader.GetString, acc.AlElnetecId);
            // The dates are read here, before CustomType and Custom1, to match the column order of
            // selectAllStr rather than the order of the property declarations.
            acc.DateS1 = Read(Reader.GetDateTime, acc.DateS1);
            acc.DateS2 = Read(Reader.GetDateTime, acc.DateS2);
            acc.CustomType = Read(Reader.GetString, acc.CustomType);
            acc.Custom1 = Read(Reader.GetString, acc.Custom1);


        }//________________________

        //*********************************************************************************************
        //*********************************************************************************************
        //**                        End Account Attributes
        //*********************************************************************************************
        //*********************************************************************************************






    }//_________END OF CLASS ACCOUNTS_____________________


    //*******************************************************
    //*******************************************************
    //**                BEGIN Invoices
    //*******************************************************
    //*******************************************************
    public class Invoices : ICloneable
    {
        public enum Type
        {
            accDiscountsInclusive,
            accDiscountsExclusive,
            ItemCostInclusive,
            ItemCostExclusive


        }

        public Int64 InvoiceId { get; set; }
        public string InvoiceNote { get; set; }
        public string theAccountId { get; set; }
        public string theIncomesAccID { get; set; }
        public string theOutcomesAccID { get; set; }
        public DateTime InvoiceDate { get; set; }
        public DateTime GetDate { get; set; }
        public string invoiceType { get; set; }
        public string ManualId { get; set; }
        public int MaintenanceId { get; set; }
        public int ResourceId { get; set; }
        public double totValue { get; set; }
        public int TaxId { get; set; }
        /// <summary>
        /// The invoice's detail rows. update deletes every stored detail of this invoice and then
        /// inserts exactly the entries in this list.
        /// </summary>
        public List<InvoicesDet> InvoiceDetailList { get; set; }

        public int DiscountId { get; set; }
        public string DiscountValue { get; set; }
        public long theProjectId { get; set; }
        public int ImagesCount { get; set; }
        /// <summary>
        /// Two-element array that starts as {-1, -1}. Neither update nor retreiveInvoice reads or
        /// writes it.
        /// </summary>
        public long[] CommissionDet { get; set; }



        /// <summary>
        /// Shallow copy. InvoiceDetailList and CommissionDet are references, so the clone and the
        /// original share the same list and array, and adding a detail through one shows up in the
        /// other. Give the clone its own list and array if the two must differ.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }

        public Invoices()
        {
            // A new invoice is dated now, has project 1, an empty note and manual id, no images,
            // and "0" for both the income and outcome account ids.
            theProjectId = 1;
            MaintenanceId = 0;
            InvoiceDate = DateTime.Now;
            GetDate = DateTime.Now;
            InvoiceDetailList = new List<InvoicesDet>();
            ManualId = "";
            InvoiceNote = "";
            ImagesCount = 0;
            theIncomesAccID = theOutcomesAccID = "0";
            CommissionDet = new long[] { -1, -1 };
        }//______________________



        //************************
        public bool update()
        //************************
        {
            bool all_ok;
            MySqlCommand Comm;

            // Returns false only on MySqlException. Other exception types are not caught here and
            // go to the caller. No ROLLBACK is issued, so steps already sent, such as the header
            // UPDATE or the detail delete, stay as the server left them when a later step fails.
            try
            {
                Comm = AlveTro.cmdtemp;
                Comm.CommandText =
                                " UPDATE invoices2 SET " +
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

                Comm.Parameters.Clear();
                // Parameters are bound by name, so their order here need not follow the SQL.
                // theIncomesAccID, theOutcomesAccID and CommissionDet are not in this statement,
                // so their stored values are left unchanged.
                Comm.Parameters.Add("?InvoiceId", MySqlDbType.Int64).Value = InvoiceId;
                Comm.Parameters.Add("?InvoiceDate", MySqlDbType.DateTime).Value = InvoiceDate;
                Comm.Parameters.Add("?InvoiceNote", MySqlDbType.Text).Value = InvoiceNote;
                Comm.Parameters.Add("?invoiceType", MySqlDbType.Text).Value = invoiceType;
                Comm.Parameters.Add("?theAccountId", MySqlDbType.VarChar).Value = theAccountId;
                Comm.Parameters.Add("?ManualId", MySqlDbType.Text).Value = ManualId;
                Comm.Parameters.Add("?MaintenanceId", MySqlDbType.Text).Value = MaintenanceId;
                Comm.Parameters.Add("?ResourceId", MySqlDbType.Text).Value = ResourceId;
                // GetDate is sent as a formatted string, so it is stored to whole seconds and any
                // fraction is dropped. InvoiceDate goes as a DateTime parameter instead.
                Comm.Parameters.Add("?GetDate", MySqlDbType.Text).Value = GetDate.ToString("yyyy-MM-dd HH:mm:ss");
                Comm.Parameters.Add("?totValue", MySqlDbType.Double).Value = totValue;
                Comm.Parameters.Add("?TaxId", MySqlDbType.Text).Value = TaxId;
                Comm.Parameters.Add("?DiscountId", MySqlDbType.Text).Value = DiscountId;
                Comm.Parameters.Add("?DiscountValue", MySqlDbType.VarChar).Value = DiscountValue;
                Comm.Parameters.Add("?theProjectId", MySqlDbType.Int64).Value = theProjectId;
                Comm.Parameters.Add("?ImagesCount", MySqlDbType.Int32).Value = ImagesCount;
                Comm.ExecuteNonQuery();

                //حذف جميع التفاصيل ثم إعادة الادخال
                InvoicesDet.deleteInvoiceDetList(InvoiceId);
                // Each detail is pointed at this invoice before its insert, so entries added to
                // the list with another or an unset invoice id are stored under InvoiceId.
                foreach (InvoicesDet Detail in InvoiceDetailList)
                {
                    Detail.theInvoiceId = InvoiceId;
                    Detail.insert();
                }

                // Sent on the same shared command after every detail insert, so it covers the
                // header update, the delete and the inserts on this connection together.
                Comm.CommandText = "COMMIT;";
                Comm.ExecuteNonQuery();
                all_ok = true;
            }
            catch (MySqlException )
            {
                all_ok = false;
            }

            return all_ok;
        }//_______________________



        //************************
        public static Invoices retreiveInvoice()
        //************************
        {
            // Stays null when no invoice qualifies or when the query itself fails.
            Invoices _Invoices = null;
            MySqlDataReader reader = null;
            // Picks the lowest-numbered invoice that has at least one detail row whose status is
            // not 'P'. DISTINCT folds the duplicate header rows the join yields when several
            // details qualify. A detail with NULL status does not count, since NULL != 'P' is not
            // true in SQL.
            AlveTro.cmdtemp.CommandText = " SELECT DISTINCT i.* " + Environment.NewLine +
                                  " FROM invoices2 AS i JOIN invoicesdet2 AS idet ON idet.theinvoiceid = i.invoiceid " + Environment.NewLine +
                                  " WHERE idet.status != 'P' " + Environment.NewLine +
                                  " ORDER BY invoiceid LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();


            try
            {
                reader = AlveTro.cmdtemp.ExecuteReader();
                if (reader.Read())
                {
                    _Invoices = new Invoices();
                    // Only the columns below are copied, so theIncomesAccID, theOutcomesAccID and
                    // CommissionDet keep the constructor defaults. GetInt32, GetInt64, GetDouble
                    // and GetDateTime throw on NULL. The bare catch then returns the object with
                    // the fields read so far and an empty detail list.
                    _Invoices.InvoiceId = reader.GetInt64(reader.GetOrdinal("InvoiceId"));
                    _Invoices.InvoiceDate = reader.GetDateTime(reader.GetOrdinal("InvoiceDate"));
                    // as string turns a NULL column into null instead of throwing.
                    _Invoices.InvoiceNote = reader["InvoiceNote"] as string;
                    _Invoices.invoiceType = reader["invoiceType"] as string;

                    _Invoices.theAccountId = reader["theAccountId"] as string;
                    _Invoices.GetDate = reader.GetDateTime(reader.GetOrdinal("GetDate"));
                    _Invoices.ManualId = reader["ManualId"] as string;
                    _Invoices.MaintenanceId = reader.GetInt32(reader.GetOrdinal("MaintenanceId"));
                    _Invoices.ResourceId = reader.GetInt32(reader.GetOrdinal("ResourceId"));
                    _Invoices.totValue = reader.GetDouble(reader.GetOrdinal("totValue"));
                    _Invoices.TaxId = reader.GetInt32(reader.GetOrdinal("TaxId"));
                    _Invoices.DiscountValue = reader["DiscountValue"] as string;
                    _Invoices.DiscountId = reader.GetInt32(reader.GetOrdinal("DiscountId"));
                    _Invoices.theProjectId = reader.GetInt64(reader.GetOrdinal("theProjectId"));

                    _Invoices.ImagesCount = reader.GetInt32(reader.GetOrdinal("ImagesCount"));
                    // Closed before the details are loaded, because the connection allows only one
                    // open reader at a time. The finally block's second Close is wrapped in its
                    // own try.
                    reader.Close();
                    _Invoices.InvoiceDetailList = InvoicesDet.retreiveInvoiceDetList(_Invoices.InvoiceId);
                }
            }
            catch { }
            finally
            {
                try
                {
                    if (reader != null)
                        reader.Close();
                }
                catch { }
            }


            return _Invoices;
        }//___________________










    }//_____________END OF CLASS INVOICES______________
    //*******************************************************
    //*******************************************************
    //**                END Invoices
    //*******************************************************
    //*******************************************************

    //*******************************************************
    //*******************************************************
    //**                BEGIN Items
    //*******************************************************
    //*******************************************************

    public class Items : ICloneable
    {
        /// <summary>
        /// Fills the Items fields from the items table and holds them in memory.
        /// </summary>
        public String ItemId { get; set; }
        public String ItemString { get; set; }
        public String Barcode { get; set; }
        public String ItemType { get; set; }
        public String ItemUnit { get; set; }
        public Double ItemCost { get; set; }
        public String ItemParent { get; set; }
        public int ItemDefStore { get; set; }  //الصندوق او المخزن أو الرصيد المفتوح ID
        public int ItemMax { get; set; }
        public int ItemMin1 { get; set; }
        public int ItemMin2 { get; set; }
        public int ExpDays { get; set; }           //معرف بالأيام
        public String ItemNote { get; set; }
        public int ChRange { get; set; }         //CHILD RANGE
        public String prop1 { get; set; }
        public String prop2 { get; set; }
        public String prop3 { get; set; }
        public String prop4 { get; set; }
        public String prop5 { get; set; }
        public String prop6 { get; set; }
        public Char isActive { get; set; }

        /// <summary>
        /// These defaults apply only to items built in code. retreiveItem overwrites ItemCost,
        /// ItemParent, ItemUnit and isActive from the row.
        /// </summary>
        public Items()
        {
            ItemCost = 0;
            ItemParent = "0";
            isActive = 'Y';
            ItemUnit = "";
        }
        /// <summary>
        /// Shallow copy. All fields are strings, numbers or a char, so the copy does not share
        /// anything mutable with the original.
        /// </summary>
        public Object Clone()
        {
            return this.MemberwiseClone();
        }








        //*********************************
        public static Items retreiveItem(String ID)
        //*********************************
        {
            Items i = null;
            // One parameter matches either the id or the exact name. Returns null when no row
            // matches, and with LIMIT 1 only the first match is used.
            AlveTro.cmdtemp.CommandText = "SELECT * FROM items WHERE ItemId = ?ID OR ItemString =?ID LIMIT 1;";

            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.AddWithValue("?ID", ID);
            // The query and the reads are not inside a try, so any failure goes to the caller.
            MySqlDataReader reader = AlveTro.cmdtemp.ExecuteReader();
            if (reader.Read())
            {
                i = new Items();
                // as string reads give null for NULL columns. GetInt32, GetString and GetChar
                // throw on NULL, and ItemCost is the only column checked, falling back to 0.
                i.ItemId = reader["ItemId"] as string;
                i.Barcode = reader["Barcode"] as string;
                i.ExpDays = reader.GetInt32(reader.GetOrdinal("ExpDays"));
                //قد تكون فارغة أو مهيأة إلى DBNull
                i.ItemCost = (reader.IsDBNull(reader.GetOrdinal("ItemCost"))) ? 0 : reader.GetDouble(reader.GetOrdinal("ItemCost"));
                i.ItemUnit = reader.GetString(reader.GetOrdinal("ItemUnit"));
                i.ItemDefStore = reader.GetInt32(reader.GetOrdinal("ItemDefStore"));
                i.ItemParent = reader["ItemParent"] as string;
                i.ItemMax = reader.GetInt32(reader.GetOrdinal("ItemMax"));
                i.ItemMin1 = reader.GetInt32(reader.GetOrdinal("ItemMin1"));
                i.ItemMin2 = reader.GetInt32(reader.GetOrdinal("ItemMin2"));
                i.ItemNote = reader["ItemNote"] as string;
                i.ItemString = reader["ItemString"] as string;
                i.ItemType = reader["ItemType"] as string;

                i.ChRange = reader.GetInt32(reader.GetOrdinal("ChRange"));

                i.prop1 = reader["prop1"] as string;
                i.prop2 = reader["prop2"] as string;
                i.prop3 = reader["prop3"] as string;
                i.prop4 = reader["prop4"] as string;
                i.prop5 = reader["prop5"] as string;
                i.prop6 = reader["prop6"] as string;
                i.isActive = reader.GetChar(reader.GetOrdinal("isActive"));
            }
            reader.Close();
            return i;
        }//__________________________

        //***********************************
        public static String retreiveItemNote(String ID)
        //***********************************
        {
            // Looks up by ItemId only, not by name as retreiveItem does. Returns "" when no item
            // matches.
            String result = "";
            AlveTro.cmdtemp.CommandText = "SELECT itemnote FROM items WHERE ItemId = ?ID LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.AddWithValue("?ID", ID);
            MySqlDataReader reader = AlveTro.cmdtemp.ExecuteReader();
            // A NULL note makes GetString throw, and that exception reaches the caller.
            if (reader.Read()) result = reader.GetString(0);
            reader.Close();
            return result;
        }//_________________________


    }//_________END OF CLASS ITEMS_____________________
}
