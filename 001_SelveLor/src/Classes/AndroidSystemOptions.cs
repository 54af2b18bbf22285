/*
 * Reads and writes per-profile Android option rows in the androidsystemoptions table, where each
 * row holds a profile ID, option ID, value, description and hint. Profile '0' is a template:
 * InsertDefaultSystemOptions fills it with default rows, and InitializeProfileOptions copies those
 * rows under a new profile ID. After that, options are read by description with GetOptionValue,
 * listed or searched with GetProfileSystemOptions, and exported either as objects or as one
 * delimited string. Every method works through one command, the shared MySQLClass.cmd1 or one the
 * caller supplies, and resets its text and parameters first, so calls on the same command must run
 * one after another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System.Threading.Tasks;
using System.Drawing.Printing;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    /// <summary>
    /// One row of androidsystemoptions; the instance methods write the current property values as a
    /// row, and the static methods query or seed the whole table.
    /// </summary>
    public class AndroidSystemOptions
    {
        /// <summary>
        /// All five properties are strings; Insert and Update write a null one as an empty string
        /// rather than as NULL.
        /// </summary>
        public string ProfileID { get; set; }
        public string OptionID { get; set; }
        public string OptionVal { get; set; }
        public string OptionDesc { get; set; }
        public string OptionHint { get; set; }
        
        public AndroidSystemOptions()
        {

        }

        /// <summary>
        /// Adds this object as a new row and returns true, or shows the database error in a message
        /// box and returns false.
        /// </summary>
        public bool Insert()
        {

            try
            {

                // VALUES has no column list, so the five parameters must follow the table's own
                // column order, the same order GetProfileSystemOptions and ExportAndroidSysOptions
                // read by position.
                MySQLClass.cmd1.CommandText = "INSERT INTO androidsystemoptions VALUES(@ProfileID,@OptionID,@OptionVal,@OptionDesc,@OptionHint);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@OptionID", OptionID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@OptionVal", OptionVal ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@OptionDesc", OptionDesc ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@OptionHint", OptionHint ?? "");


                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (Exception ex)
            {

                // The error is shown to the user here, so the caller only learns the boolean
                // result.
                MessageBox.Show(ex.Message);
                return false;

            }

        }

        /// <summary>
        /// Finds the row by ProfileID and OptionID and rewrites only OptionVal and OptionHint;
        /// OptionDesc stays as stored. The affected-row count from ExecuteNonQuery is ignored, so a
        /// call that matches no row still returns true.
        /// </summary>
        public bool Update()
        {

            try
            {

                MySQLClass.cmd1.CommandText = "UPDATE androidsystemoptions SET `OptionVal` = @OptionVal,`OptionHint` = @OptionHint  WHERE `ProfileID` = @ProfileID AND `OptionID` = @OptionID;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@OptionVal", OptionVal ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@OptionID", OptionID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@OptionHint", OptionHint ?? "");


                MySQLClass.cmd1.ExecuteNonQuery();
                return true;

            }
            catch (Exception ex)
            {

                MessageBox.Show(ex.Message);
                return false;

            }

        }

        /// <summary>
        /// Sets the value of the option whose description is optDesc in profile profID, the same
        /// key GetOptionValue reads by. Unlike Update it shows no message: a failure while
        /// executing just gives false, and matching no rows still gives true.
        /// </summary>
        public static bool SetOptionValue(string optDesc, string OptVal, string profID)
        {
            MySQLClass.cmd1.CommandText =
                "Update androidsystemoptions set optionval = @OptVal where optiondesc = @optDesc and profileid = @profID ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@OptVal", OptVal ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@optDesc", optDesc ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@profID", profID ?? "");
            // Only the execution is guarded; the command text and parameters are set before the
            // try block.
            try
            {
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
            
        }

        /// <summary>
        /// Returns optionval of the first row matching the description and profile, or an empty
        /// string when no row matches or the query fails. A caller may pass its own command,
        /// otherwise the shared cmd1 is used. Example: GetOptionValue("Tax-Type", "0") right after
        /// the defaults are seeded reads the row inserted with value '1'.
        /// </summary>
        public static string GetOptionValue(string optDesc, string profileID, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            var res = "";
            cmd1.CommandText = "select optionval from androidsystemoptions where optiondesc = @optDesc and profileid = @profileID";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@optDesc", optDesc ?? "");
            cmd1.Parameters.AddWithValue("@profileID", profileID ?? "");
            MySql.Data.MySqlClient.MySqlDataReader reader = null;
            try
            {
            reader = cmd1.ExecuteReader();
            // Only the first row is read; if several rows in one profile share a description, the
            // rest are ignored.
            if (reader.Read())
            {
               
                    res = reader.GetValue<string>(0);
            }
            }
            catch {
                // Errors are swallowed, so the caller gets the same empty string as for a missing
                // option and cannot tell the two apart.
                res = "";
            }
            finally { if (reader != null) reader.Close(); }
            return res;
        }

        /// <summary>
        /// Lists a profile's options ordered by OptionID, optionally keeping only rows whose
        /// description or value contains SearchStr. Returns an empty list when nothing matches, and
        /// null after showing the error when the query fails.
        /// </summary>
        public static List<AndroidSystemOptions> GetProfileSystemOptions(string profileID, string SearchStr="")
        {

            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
                // The list is created inside the try, so a failure returns null rather than a
                // partly filled list.
                List<AndroidSystemOptions> atms = new List<AndroidSystemOptions>();

               
                // The filter clause and its @SearchStr parameter are both added only when
                // SearchStr is not blank, so the SQL text and the parameter list always agree.
                // CONCAT wraps the parameter in % wildcards; for example 'Print' matches both
                // 'Print-Header' and 'Arabic-Report-Print'.
                MySQLClass.cmd1.CommandText = "SELECT * FROM androidsystemoptions WHERE ProfileID = @profileID " +
                    (!string.IsNullOrWhiteSpace(SearchStr)?"AND (optiondesc like CONCAT('%', @SearchStr, '%') OR optionval like CONCAT('%', @SearchStr, '%')) " :"")
                    + " ORDER BY OptionID;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@profileID", profileID ?? "");
                if (!string.IsNullOrWhiteSpace(SearchStr))
                    MySQLClass.cmd1.Parameters.AddWithValue("@SearchStr", SearchStr);
               
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                AndroidSystemOptions c = new AndroidSystemOptions();

                // Columns are read by position: 0 ProfileID, 1 OptionID, 2 OptionVal, 3
                // OptionDesc, 4 OptionHint, the same order Insert writes.
                c.ProfileID = (Reader.GetValue<string>(0));
                c.OptionID = (Reader.GetValue<string>(1));
                c.OptionVal = (Reader.GetValue<string>(2));
                c.OptionDesc = (Reader.GetValue<string>(3));
                c.OptionHint = (Reader.GetValue<string>(4));
                atms.Add(c);
                }

                Reader.Close();
                return atms;

            }
            catch (Exception ex)
            {

                // The reader is also closed here because the Close on the success path is skipped
                // once an exception is thrown.
                if (Reader != null) Reader.Close();
                MessageBox.Show(ex.Message);
                return null;

            }


        }

        /// <summary>
        /// Copies every row of template profile '0' under the given ProfileID. An error is shown
        /// to the user and is not passed to the caller.
        /// </summary>
        public static void InitializeProfileOptions(string ProfileID)
        {

            try
            {

               // OptionHint is added to the copied column list only when CheckColumnIfNotExist
               // returns false for that column; otherwise four columns are selected.
               bool oldDb = !MySQLClass.CheckColumnIfNotExist("androidsystemoptions", "OptionHint");
                
                // Each template row is inserted again with @ProfileID in place of '0', so the new
                // profile starts with the template's option IDs, values and descriptions. Nothing
                // here checks whether the profile already has rows before copying.
                MySQLClass.cmd1.CommandText =
                    "INSERT INTO androidsystemoptions   " +
                    "SELECT @ProfileID AS ProfileID, OptionId, OptionVal, OptionDesc" +
                    (oldDb ? ", OptionHint " : "") + 
                    " FROM androidsystemoptions WHERE ProfileID = '0'; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            
            }


        }

        /// <summary>
        /// Asynchronously loads every row of a profile as objects, ordered by OptionID, on the
        /// supplied command or the shared one. A failure while executing the query is thrown to the
        /// awaiting caller, but a failure while reading rows is swallowed and gives null.
        /// </summary>
        public static async Task<List<AndroidSystemOptions>>ExportAndroidSysOptions(string ProfileID, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            cmd1.CommandText = " SELECT * FROM androidsystemoptions  WHERE ProfileID = @ProfileID ORDER BY OptionID; ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");

            // The reader is opened before the try, so only the reading loop is covered by the
            // catch and the finally.
            var Reader = await cmd1.ExecuteReaderAsync();
            try
            {


                List<AndroidSystemOptions> list = new List<AndroidSystemOptions>();
   

                // Rows are fetched with the synchronous Read after the asynchronous open.
                while (Reader.Read())
                {


                    AndroidSystemOptions ap = new AndroidSystemOptions();

                    // Same positional column order as in GetProfileSystemOptions.
                    ap.ProfileID = (Reader.GetValue<string>(0));
                    ap.OptionID = (Reader.GetValue<string>(1));
                    ap.OptionVal = (Reader.GetValue<string>(2));
                    ap.OptionDesc = (Reader.GetValue<string>(3));
                    ap.OptionHint = (Reader.GetValue<string>(4));
                    list.Add(ap);

                }

                // The finally block closes the reader after this list has been chosen as the
                // result.
                return list;

            }
            catch
            {

            }
            finally
            {

                if (Reader != null) Reader.Close();

            }

            // Reached only when the catch has swallowed an error during reading.
            return null;

        }

        /// <summary>
        /// Flattens a profile's options into one string. For each row it writes OptionID, value and
        /// description joined by GlobalVars.SEPD2, followed by GlobalVars.SEPR2. Two rows give id1
        /// SEPD2 val1 SEPD2 desc1 SEPR2 id2 SEPD2 val2 SEPD2 desc2 SEPR2, and a profile with no
        /// rows gives an empty string.
        /// </summary>
        public static string ExportAndroidSysOptions(string ProfileID)
        {

            string s = "";
            // ifnull turns a NULL value into one space and a NULL description into an empty
            // string, so both fields always contribute text to the line.
            MySQLClass.cmd1.CommandText = "SELECT optionid,ifnull(optionval,' '),ifnull(optiondesc,'') FROM androidsystemoptions WHERE ProfileID = @ProfileID ORDER BY OptionID; ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");
            MySql.Data.MySqlClient.MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();


            // If reading fails partway, the catch swallows the error and the rows appended so far
            // are returned; a failure in ExecuteReader above is not caught here and reaches the
            // caller.
            try
            {

                while (Reader.Read())
                {


                    // The record separator follows every row including the last, so splitting the
                    // result on SEPR2 leaves a trailing empty piece.
                    s = s + Reader.GetValue<string>(0) + GlobalVars.SEPD2 + Reader.GetValue<string>(1) + GlobalVars.SEPD2 + Reader.GetValue<string>(2) + GlobalVars.SEPR2;

                }



            }
            catch
            {

            }
            finally
            {
                if (Reader != null) Reader.Close();
            }

            return s;
        }

        /// <summary>
        /// Seeds template profile '0' with the default option rows, option IDs 0001 to 0078, which
        /// InitializeProfileOptions later copies to real profiles. Any error is swallowed with no
        /// message and no return value, so the caller cannot tell whether the rows were written.
        /// </summary>
        public static void InsertDefaultSystemOptions()
        {
            try
            {

                // All rows are sent as one batch of semicolon-separated INSERT statements. Most
                // statements list four columns, and a few also set OptionHint. Values with several
                // parts are joined with GlobalVars.SEP; for example, the print footer defaults are
                // two lines of text with SEP between them.
                string mySTR = "INSERT INTO androidsystemoptions " +
                "  (profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0001, '', 'SMS-USERNAME');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0002, '', 'SMS-PASSWORD');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0003, '1', 'Tax-Type');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0004, '0', 'Type-Counter');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0005, '10101010', 'Company-Number');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0006, '1', 'Print-Page-Num');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0007, 'Name:\""+GlobalVars.SEP+"Number:', 'Print-Header');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0008, 'Example Co"+GlobalVars.SEP+"Mob: 0500-000000', 'Print-InvFooter');" +
       

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0009, 'Example Co"+GlobalVars.SEP+"Mob: 0500-000000', 'Print-QuantFooter');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0010, 'Car #1"+GlobalVars.SEP+"Sample City"+GlobalVars.SEP+"Driver', 'Car#-Address-To');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0011, '1', 'Delivery-Type-Counter');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0012, 'Y', 'Zeros-Account-Type');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0013, 'Y', 'AccMoney-InvoicesDet');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0014, '10','Time-Out-Sync-Web');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0015, '','C#-ID-Sync-Web');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0016, 'Example Co','Conjestion-Report-Title');" +

                  "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0017, '1','Login-User');" +

                    "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0018, 'N','Item-Production-Sync');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0019, 'N" + GlobalVars.SEP + "N','InOut-Checks-2Det');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0020, '02:00:00:00:00:01','Mac-Address');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0021, 'Y','Edit-Invoice');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0022, 'N','Touch-Order-UserTables');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0023, 'N','Take-2-Check-Image');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0024, 'Y','Disp-Zero-Item');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0025, 'N','Invoice-Cost');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0026, 'N','Accounts-Spinner-Search');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0027, '','Touch-Order-DefTables');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0028, 'N','Touch-Order-ItemDetails');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0029, 'N','Order-Quantity-Negative');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0030, 'Y','Money-Edit');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0031, 'Y','Searcher-Add');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0032, '','Sales-Account');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0033, 'N','Multi-Payments');" +


                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0034, 'N','Allow-Currency');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0035, 'N','Import-Pictures');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0036, 'Y','NegativeAmount');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0037, 'AccountMoney|كشف حساب█ExportImportAcc|استيراد وتصدير█ByHandAll|عرض الدفعات█سند قبض|إضافة دفعة█OrderAll|عرض الطلبيات█SellOrder|إضافة طلبية█InvoiceAll|عرض الفواتير█SellInvoice|إضافة فاتورة█AccountForm|إضافة حساب█سند صرف|سند صرف█صنف جديد|صنف جديد█المخازن|المخازن█الشيكات الصادرة|الشيكات الصادرة█Invoice_Item_Viewer|بيع بالصور█إرسال مقترح|إرسال مقترح█تصوير الشيكات|تصوير الشيكات█','Android-Style');" +


                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                "VALUES('0',0038, '','Web-Client','IE I:Import E:Export');" +


                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0039, 'N','Reset-Data');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0040, 'Y','Order-FullImage');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0041, '','Sync-Contact-AppId');" +

                  "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                 "VALUES('0',0042, 'Y','Stores-Search-Item') ;" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                 "VALUES('0',0043, 'N','AccMoney-Date-Filter') ;" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                 "VALUES('0',0044, 'N','Item-Chooser-Preview');" +

                 
                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                 "VALUES('0',0045, 'N','Item-Chooser-Allow-Edit');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0046, 'N','Invoice-AddPayment');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0047, 'N','Item-Chooser-Syn');" +


                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0048, '' ,'ItemsID-GAZ-StoreCount');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0049, 'Y','Account-Money-First-Details');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0050, 'Y','Item-Quantity-Discount');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                "VALUES('0',0051, '0|1|0|1','Item-Quantity-Options','Sell|Return|Price|Bonus');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0052, 'N','Stores-Items-Categories');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0053, 'N','Import-Check');" +


                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0054, '','Prop1-Orders');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0055, 'Y','Item-Chooser-Imgs');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0056, 'ar','Android-Lang');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0057, 'https://server.example','Web-Server-IP');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0058, 'N','Money-Sales-Man-Syn');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0059, '','License-ID');" +

                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0060, 'Y','Edit-Items');" +


                 "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0061, 'Y','Arabic-Report-Print');" +


                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0062, 'N','Android-Items-Unit-Equivalent');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0063, 'http://203.0.113.10:8885/shop/getItem.php?id=XitemidX','Item-Detail-URL');" +


                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0064, 'N','Item-Chooser-Text-Hide');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0065, 'N','Invoice-Barcode');" +


                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0066, 'true|false|210|300|1|30','Item-By-Picture');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0067, '1','Android-GetData-InMonth');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0068, 'N','Sep-Items');" +


                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0069, 'Y','Report-Cost-Preview');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0070, '50-20-20','Print-FontSize');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0071, '','Print-Prefix');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0072, 'N','Print-Without-Save');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc) " +
                "VALUES('0',0073, 'http://192.168.0.100:8011','HTTP-Web-Server');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                "VALUES('0',0074, '576px','Print-Width','WIDTH_58MM = 384,WIDTH_72MM = 576,WIDTH_80MM = 640');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                "VALUES('0',0075, 'Zebra','Print-Options','Zebra, China');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                "VALUES('0',0076, '115-67','Logo-Width-Height','Width|Height');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                "VALUES('0',0077, '1','Touch-Orders-Price-List','Touch Order Price List Id');" +

                "INSERT INTO androidsystemoptions " +
                "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                "VALUES('0',0078, 'N','Order-Quantity-Image','Show Image Client');";

                // Parameters are not cleared before this command; the batch uses only literal
                // values and has no @ placeholders, so any parameters left from an earlier call
                // are never referenced.
                MySQLClass.cmd1.CommandText = mySTR;
                // One ExecuteNonQuery runs the whole batch.
                MySQLClass.cmd1.ExecuteNonQuery();



            }
            catch (Exception)
            {

            }

        }


    }
}
