/*
 * Reads and writes rows of the androidsystemoptions table, where each row is one named option
 * value belonging to a profile. Instances carry one row and save it with Insert or Update, while
 * the static methods look up, change, list, export or seed options directly. Every method shares
 * the static command Database.MySQLClass.cmd1 unless a caller passes its own command: each call
 * replaces that command's text and parameters and, for queries, closes its reader before
 * returning. Calls must therefore run one after another and never overlap on the shared command.
 * Failures mostly surface as false, null or an empty string, not as exceptions.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// One row of androidsystemoptions. The row is identified by ProfileID plus OptionID for
    /// updates, and by ProfileID plus OptionDesc for single-value lookups.
    /// </summary>
    public class AndroidSystemOptions
    {
        /// <summary>
        /// Owning profile. It is part of every WHERE clause here, so options never leak across
        /// profiles; the seeded defaults use '0'.
        /// </summary>
        public string ProfileID { set; get; }
        /// <summary>
        /// Ordering and update key within a profile. The listing and export queries sort on this
        /// column, and Update matches on it together with ProfileID.
        /// </summary>
        public string OptionID { set; get; }
        /// <summary>
        /// Stored as text even where it means a flag, number or list. Several seeded values pack
        /// parts joined by HelperVars.SEP, '|' or '-', and splitting them is left to the reader of
        /// the value.
        /// </summary>
        public string OptionVal { set; get; }
        /// <summary>
        /// Name used by SetOptionValue and GetOptionValue to find the row, for example 'Tax-Type'.
        /// </summary>
        public string OptionDesc { set; get; }
        /// <summary>
        /// Optional note shown next to the value. Only a few seeded rows set it, and Update
        /// overwrites it.
        /// </summary>
        public string OptionHint { set; get; }

        /// <summary>
        /// Adds this object as a new row. Returns true once the statement runs and false on any
        /// exception, such as a duplicate key or a connection error.
        /// </summary>
        public bool Insert() 
        {
            try
            {
                // The statement names no columns. It fills them by position, so it depends on the
                // table having exactly these five columns in the order ProfileID, OptionID,
                // OptionVal, OptionDesc, OptionHint.
                Database.MySQLClass.cmd1.CommandText = "INSERT INTO androidsystemoptions VALUES(@ProfileID" +
                "," + "@OptionID" +
                "," + "@OptionVal" +
                "," + "@OptionDesc" +
                "," + "@OptionHint);";
                // Clears parameters left on the shared command by the previous call; otherwise
                // stale names from another query would still be attached.
                Database.MySQLClass.cmd1.Parameters.Clear();
                // A null property is stored as an empty string, not as NULL. The same rule applies
                // to the four parameters below.
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", this.ProfileID ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptionID", this.OptionID ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptionVal", this.OptionVal ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptionDesc", this.OptionDesc ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptionHint", this.OptionHint ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Overwrites OptionVal and OptionHint of the row keyed by ProfileID and OptionID.
        /// OptionDesc is never changed here. The ExecuteNonQuery row count is ignored, so true is
        /// returned even when no row matched the key.
        /// </summary>
        public bool Update()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "UPDATE androidsystemoptions SET " +
                "`OptionVal` = @OptionVal," +
                "`OptionHint` = @OptionHint  " +
                "WHERE `ProfileID` = @ProfileID AND `OptionID` = @OptionID;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                // Parameter order does not matter because MySQL binds them by name, so the order
                // here can differ from the order in the SQL text.
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptionVal", this.OptionVal ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", this.ProfileID ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptionID", this.OptionID ?? "");
                Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptionHint", this.OptionHint ?? "");
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets optionval for every row of the profile whose optiondesc equals optDesc, matching by
        /// description rather than by OptionID. For example, SetOptionValue("Tax-Type", "2", "0")
        /// changes the seeded row whose value is '1'. Returns false only when execution throws;
        /// matching no rows still returns true.
        /// </summary>
        public static bool SetOptionValue(string optDesc , string OptVal,string profID)
        {
            // Column names are written in lower case here. MySQL column names are not case
            // sensitive, so these name the same columns as in Update.
            Database.MySQLClass.cmd1.CommandText = "Update androidsystemoptions set optionval = @OptVal where optiondesc = @optDesc and profileid = @profID ";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@OptVal", OptVal ?? "");
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@optDesc", optDesc ?? "");
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@profID", profID ?? "");
            // Only execution is guarded. Setting the command text and parameters happens before
            // the try.
            try

            {
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the optionval of the first row matching optDesc and profileID. It returns an
        /// empty string when no row matches or when anything throws, so a caller cannot tell a
        /// missing option from an empty value. The optional cmd1 lets a caller run the lookup on
        /// its own command instead of the shared one.
        /// </summary>
        public static string GetOptionValue(string optDesc, string profileID,MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // Falling back to the shared command means a caller that passes nothing competes for
            // Database.MySQLClass.cmd1 with every other method in this class.
            if (cmd1 == null)
            {
                cmd1 = Database.MySQLClass.cmd1;
            }

         
            // Starts empty so that a query with no rows returns an empty string.
            string OptVal = "";
            cmd1.CommandText = "select optionval from androidsystemoptions where optiondesc = @optDesc and profileid = @profileID";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@optDesc", optDesc ?? "");
            cmd1.Parameters.AddWithValue("@profileID", profileID ?? "");

            // Declared outside the try so the finally block can close it. If ExecuteReader throws,
            // the reader stays null and nothing is closed.
            MySql.Data.MySqlClient.MySqlDataReader dr = null;
            try

            {
                dr = cmd1.ExecuteReader();
                // Only the first row is read; any further rows with the same description are
                // ignored.
                if (dr.Read())
                {
                    // Reads column 0 of the SELECT, which is optionval.
                    OptVal = dr.GetValue<string>(0);
                }
                return OptVal;
            }
            catch
            {
                OptVal = "";
                return OptVal;
            }
            finally
            {
                // Closing the reader frees the command's connection for the next query; an open
                // reader would block other commands on that connection.
                if (dr != null)
                    dr.Close();
            }
        }

        /// <summary>
        /// Lists every option of a profile in OptionID order. A non-blank SearchStr narrows the
        /// list to rows whose optiondesc or optionval contains it. Returns an empty list when
        /// nothing matches and null when any step throws, so callers must check for null.
        /// </summary>
        public static List<AndroidSystemOptions> GetProfileSystemOptions(string profileID, string SearchStr = "")
        {
            MySql.Data.MySqlClient.MySqlDataReader reader = null;
            try
            {
                List<AndroidSystemOptions> SYSOpts = new List<AndroidSystemOptions>();
                // The search clause is added only when SearchStr is not null, empty or whitespace.
                // With a blank SearchStr the query returns the whole profile.
                MySQLClass.cmd1.CommandText =
                     "SELECT * FROM androidsystemoptions WHERE ProfileID = @profileID " +
                    (!string.IsNullOrWhiteSpace(SearchStr) ? "AND (optiondesc like @SearchStr OR optionval like @SearchStr) " : "") +
                    " ORDER BY OptionID;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@profileID", profileID ?? "");
                // The search text is wrapped in % wildcards, so LIKE matches it anywhere in the
                // column. For example, "Print" becomes "%Print%" and matches 'Print-Header' and
                // 'Arabic-Report-Print'. A % or _ typed by the user also acts as a wildcard. The
                // parameter is always added even when the clause is left out; an unused parameter
                // does not affect the query.
                MySQLClass.cmd1.Parameters.AddWithValue("@SearchStr", "%" + SearchStr + "%");
                // The reader is closed on every path, so an exception while reading does not leave
                // it open on the shared command.
                reader = MySQLClass.cmd1.ExecuteReader();


                // Columns are read by position because the query uses SELECT *. This relies on the
                // table order ProfileID, OptionID, OptionVal, OptionDesc, OptionHint.
                while (reader.Read())
                {
                    AndroidSystemOptions Opt = new AndroidSystemOptions
                    {
                        ProfileID = reader.GetValue<string>(0),
                        OptionID = reader.GetValue<string>(1),
                        OptionVal = reader.GetValue<string>(2),
                        OptionDesc = reader.GetValue<string>(3),
                        OptionHint = reader.GetValue<string>(4)
                    };
                    SYSOpts.Add(Opt);
                }
                // Closes the reader on success; the finally block closes it again.
                reader.Close();
                return SYSOpts;
            }
            catch (Exception)
            {
                // Returns null on error, which is distinct from the empty list returned when the
                // query succeeds with no rows.
                return null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }

        /// <summary>
        /// Async variant that returns the same rows as GetProfileSystemOptions with no search
        /// filter, optionally on a caller-supplied command. Only the execute step is awaited. An
        /// exception from ExecuteReaderAsync is outside the try and reaches the caller, whereas an
        /// error while reading rows returns null. A call that passes only a ProfileID binds to the
        /// string overload below, because C# prefers the overload that needs no default arguments;
        /// reaching this one requires passing a command.
        /// </summary>
        public static async Task<List<AndroidSystemOptions>> ExportAndroidSysOptions(string ProfileID, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
            {
                cmd1 = MySQLClass.cmd1;
            }

            cmd1.CommandText = " SELECT * FROM androidsystemoptions  WHERE ProfileID = @ProfileID ORDER BY OptionID; ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");


            // Executed before the try, so rdr is never null inside the finally block. The null
            // check there has no effect here.
            DbDataReader rdr = await cmd1.ExecuteReaderAsync();
            try
            {
                List<AndroidSystemOptions> SYSOpts = new List<AndroidSystemOptions>();

                // Rows are read synchronously even though the query was started asynchronously.
                while (rdr.Read())
                {
                    AndroidSystemOptions Opt = new AndroidSystemOptions
                    {
                        ProfileID = rdr.GetValue<string>(0),
                        OptionID = rdr.GetValue<string>(1),
                        OptionVal = rdr.GetValue<string>(2),
                        OptionDesc = rdr.GetValue<string>(3),
                        OptionHint = rdr.GetValue<string>(4)

                    };
                    SYSOpts.Add(Opt);
                }
                // Returns the list in OptionID order; the list is empty when the profile has no
                // options.
                return SYSOpts;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
        }
        /// <summary>
        /// Flattens a profile's options into one text block. Each row becomes optionid, optionval
        /// and optiondesc joined by HelperVars.SEPD2 and ended by HelperVars.SEPR2. For example, a
        /// row (3, '1', 'Tax-Type') yields "3" + SEPD2 + "1" + SEPD2 + "Tax-Type" + SEPR2. A
        /// profile with no options gives an empty string.
        /// </summary>
        public static string ExportAndroidSysOptions(string ProfileID)
        {
            string txt = "";
            // ifnull replaces a NULL optionval with a single space and a NULL optiondesc with an
            // empty string. Every record therefore keeps three fields, and the split positions
            // stay fixed for whoever parses the text.
            Database.MySQLClass.cmd1.CommandText = "SELECT optionid,ifnull(optionval,' '),ifnull(optiondesc,'') FROM androidsystemoptions WHERE ProfileID = @ProfileID ORDER BY OptionID; ";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");
            // ExecuteReader runs before the try, so a failing query throws to the caller instead
            // of returning text.
            MySql.Data.MySqlClient.MySqlDataReader rdr = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {
                while (rdr.Read())
                {
                    // Repeated string concatenation builds a new string for each row. This is
                    // acceptable for the few dozen rows a profile holds.
                    txt += rdr.GetValue<string>(0) + HelperVars.SEPD2
                        + rdr.GetValue<string>(1) + HelperVars.SEPD2
                        + rdr.GetValue<string>(2)
                        + HelperVars.SEPR2;
                }
                return txt;
            }
            catch
            {
                // On a read error, returns whatever rows were already appended, so the result can
                // be partial with no sign that it was cut short.
                return txt;
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
        }
        /// <summary>
        /// Seeds profile '0' with 76 default options, OptionID 1 through 76, each with a default
        /// value and its description. Only options 38 and 74 to 76 also set OptionHint. Any
        /// exception is swallowed and nothing is returned, so a caller cannot tell whether the rows
        /// were written. Running it again on a table that already holds these keys would hit the
        /// same error path silently.
        /// </summary>
        public static void InsertDefaultSystemOptions()
        {
            try
            {
                // All 76 INSERTs are joined into one string separated by semicolons and sent as a
                // single batch. Numeric literals such as 0001 are plain integers, so the stored
                // OptionID is 1. Values that hold several parts are built by splicing
                // HelperVars.SEP into the literal, so the stored text depends on that separator's
                // value when the method runs.
                string sql = "INSERT INTO androidsystemoptions " +
                       "  (profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0001, '', 'SMS-USERNAME');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0002, '', 'SMS-PASSWORD');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0003, '1', 'Tax-Type');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0004, '0', 'Type-Counter');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0005, '10101010', 'Company-Number');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0006, '1', 'Print-Page-Num');" +
                         "INSERT INTO androidsystemoptions " +
                         "(profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0007, 'Name:"
                       + HelperVars.SEP
                       + "Number:', 'Print-Header');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0008, 'Jalmetro.ps"
                         + HelperVars.SEP
                         + "Mob: 0500-000000', 'Print-InvFooter');" +
                         "INSERT INTO androidsystemoptions " +
                         "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0009, 'Jalmetro.ps"
                         + HelperVars.SEP
                         + "Mob: 0500-000000', 'Print-QuantFooter');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                          "('0',0010, 'Car #1"
                          + HelperVars.SEP
                          + "Hebron" + HelperVars.SEP
                          + "Rami', 'Car#-Address-To');" +
                          "INSERT INTO androidsystemoptions " +
                          "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0011, '1', 'Delivery-Type-Counter');" +
                         "INSERT INTO androidsystemoptions " +
                         "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0012, 'Y', 'Zeros-Account-Type');" +
                         "INSERT INTO androidsystemoptions " +
                         "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0013, 'Y', 'AccMoney-InvoicesDet');" +
                         "INSERT INTO androidsystemoptions " +
                         "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0014, '10','Time-Out-Sync-Web');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0015, '','C#-ID-Sync-Web');" +
                        "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                       "('0',0016, 'Jalmetro Ps','Conjestion-Report-Title');" +
                        "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                        "('0',0017, '1','Login-User');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                        "('0',0018, 'N','Item-Production-Sync');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                        "('0',0019, 'N"
                        + HelperVars.SEP
                        + "N','InOut-Checks-2Det');" +
                        "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                        "('0',0020, 'AC:3F:A4:5D:21:E8','Mac-Address');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0021, 'Y','Edit-Invoice');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0022, 'N','Touch-Order-UserTables');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0023, 'N','Take-2-Check-Image');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0024, 'Y','Disp-Zero-Item');"+
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0025, 'N','Invoice-Cost');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0026, 'N','Accounts-Spinner-Search');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0027, '','Touch-Order-DefTables');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0028, 'N','Touch-Order-ItemDetails');" +
                           "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0029, 'N','Order-Quantity-Negative');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0030, 'Y','Money-Edit');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0031, 'Y','Searcher-Add');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0032, '','Sales-Account');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0033, 'N','Multi-Payments');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0034, 'N','Allow-Currency');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0035, 'N','Import-Pictures');" +
                           "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0036, 'Y','NegativeAmount');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                        "('0',0037, 'AccountMoney|كشف حساب█" +
                        "ExportImportAcc|استيراد وتصدير█" +
                        "ByHandAll|عرض الدفعات█" +
                        "سند قبض|إضافة دفعة█" +
                        "OrderAll|عرض الطلبيات█" +
                        "SellOrder|إضافة طلبية█" +
                        "InvoiceAll|عرض الفواتير█" +
                        "SellInvoice|إضافة فاتورة█" +
                        "AccountForm|إضافة حساب█" +
                        "سند صرف|سند صرف█" +
                        "صنف جديد|صنف جديد█" +
                        "المخازن|المخازن█" +
                        "الشيكات الصادرة|الشيكات الصادرة█" +
                        "Invoice_Item_Viewer|بيع بالصور█" +
                        "إرسال مقترح|إرسال مقترح█" +
                        "تصوير الشيكات|تصوير الشيكات█" +
                        "','Android-Style');" +
                         "INSERT INTO androidsystemoptions " +
                         "(profileid,optionid,optionval,optiondesc,OptionHint) " +
                       "VALUES('0',0038, '','Web-Client','IE I:Import E:Export');" +
                        "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0039, 'N','Reset-Data');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0040, 'Y','Order-FullImage');" +
                          "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0041, '','Sync-Contact-AppId');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0042, 'Y','Stores-Search-Item') ;" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0043, 'N','AccMoney-Date-Filter') ;" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0044, 'N','Item-Chooser-Preview');" +
                       "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0045, 'N','Item-Chooser-Allow-Edit');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0046, 'N','Invoice-AddPayment');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0047, 'N','Item-Chooser-Syn');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0048, '' ,'ItemsID-GAZ-StoreCount');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0049, 'Y','Account-Money-First-Details');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0050, 'Y','Item-Quantity-Discount');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0051, '0|1|0|1','Item-Quantity-Options');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0052, 'N','Stores-Items-Categories');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0053, 'N','Import-Check');" +
                         "INSERT INTO androidsystemoptions " +
                         "(profileid,optionid,optionval,optiondesc) VALUES" +
                           "('0',0054, '','Prop1-Orders');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                          "('0',0055, 'Y','Item-Chooser-Imgs');" +
                           "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                           "('0',0056, 'ar','Android-Lang');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                            "('0',0057, 'https://itqansystem.example','Web-Server-IP');" +
                             "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0058, 'N','Money-Sales-Man-Syn');" +
                              "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0059, '','License-ID');" +
                              "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0060, 'Y','Edit-Items');" +
                              "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0061, 'Y','Arabic-Report-Print');" +
                              "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0062, 'N','Android-Items-Unit-Equivalent');" +
                              "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0063, 'http://203.0.113.10:8885/store/getItem.php?id=XitemidX','Item-Detail-URL');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0064, 'N','Item-Chooser-Text-Hide');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0065, 'N','Invoice-Barcode');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0066, 'true|false|210|300|1|30','Item-By-Picture');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0067, '1','Android-GetData-InMonth');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0068, 'N','Sep-Items');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0069, 'Y','Report-Cost-Preview');" +
                            "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0070, '50-20-20','Print-FontSize');" +
                           "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                              "('0',0071, '','Print-Prefix');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0072, 'N','Print-Without-Save');" +
                         "INSERT INTO androidsystemoptions " +
                       "(profileid,optionid,optionval,optiondesc) VALUES" +
                         "('0',0073, 'http://192.168.0.100:8011','HTTP-Web-Server');" +
                        "INSERT INTO androidsystemoptions (profileid,optionid,optionval,optiondesc,OptionHint) " +
                        "VALUES('0',0074, '576px','Print-Width'," +
                                           "'WIDTH_58MM = 384,WIDTH_72MM = 576,WIDTH_80MM = 640');"+
                        "INSERT INTO androidsystemoptions (profileid,optionid,optionval,optiondesc,OptionHint) " +
                        "VALUES('0',0075, 'Zebra','Print-Options'," +
                                           "'Zebra, China');"+
                        "INSERT INTO androidsystemoptions (profileid,optionid,optionval,optiondesc,OptionHint) " +
                        "VALUES('0',0076, '115-67','Logo-Width-Height'," +
                                           "'Width|Height');";
                // Replaces the shared command text. No parameters are used, but any parameters
                // left from an earlier call stay attached to cmd1 because they are not cleared
                // here.
                MySQLClass.cmd1.CommandText = sql;
                // The whole batch runs in this one call; an exception from any statement lands in
                // the empty catch below.
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception )
            {
            }
        }
    }
}
