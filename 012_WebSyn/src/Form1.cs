/*
 * Runs a hidden, timer-driven job that reads new money entries from a local MySQL database and
 * posts them as one JSON array to a web service. The constructor reads the sync period, last sync
 * date, prefix and delete mode from a config file, loads options from the systemoptions table and
 * starts the timer. On each tick, Export builds the payload section by section. GetMoney fills the
 * shared ids list that GetMoneyDet and GetInvoicesDet then read, so it must run first. Every query
 * goes through the one shared command cmdtemp, and a failing constructor ends in killme.
 */
using System;
using System.Data;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.IO;
using System.Net;
using System.Text;

using System.Diagnostics;


namespace WebSyn
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();

            // If the config file is missing, configDet stays null and the first index below
            // throws, so the catch runs killme and the process ends.
            try
            {
                // Correct Expect: 100 error from web service
                ServicePointManager.Expect100Continue = false;

                string[] configDet = null;
                if(File.Exists(@"..//..//ConfigFiles//WebSync.txt"))
                     configDet = File.ReadAllLines(@"..//..//ConfigFiles//WebSync.txt");

                // The config file holds four lines in a fixed order: period in seconds, last sync
                // date, prefix, delete mode; Export rewrites it in the same order.
                WebSynPeriod = int.Parse(configDet[0]);
                LastDateSync = DateTime.Parse(configDet[1]);
                Prefix = configDet[2];
                isDelete = configDet[3];

                // The period is in seconds and the timer wants milliseconds, so a period of 20
                // gives an Interval of 20000.
                timer1.Interval = WebSynPeriod * 1000;
                // The con field initializer has already run by this point, so con is either open
                // or null; when it is null the timer is never enabled and nothing is ever synced.
                if (con != null)
                {
                    cmdtemp = con.CreateCommand();
                    Server_IP = getsystemoption("Web-Server-IP");

                    // Only an exact "Y" turns the option on; a missing row gives "" and so false.
                    EnableItemUnitEquivalent = getsystemoption("Items-Unit-Equivalent").Equals("Y");

                    timer1.Enabled = true;
                }
            }
            catch
            {
                killme();
            }
        }

        /// <summary>
        /// Ends every process whose name contains the program name, the current one included, so
        /// callers rely on it to stop the program. Failures to kill a single process are ignored so
        /// the loop goes on.
        /// </summary>
        private void killme()
        {
            // kill every running process whose name contains the program name
            Process[] procs = Process.GetProcesses();
            foreach (Process exe in procs)
            {
                try
                {
                    if (exe.ProcessName.Contains("WebSyn"))
                        exe.Kill();
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the optionval of the first matching systemoptions row, or "" when there is no
        /// row or the query fails. Parameters are cleared both before and after because cmdtemp is
        /// shared, and the other queries set only CommandText, expecting no leftover parameters.
        /// </summary>
        private string getsystemoption(string stroption)
        {
            cmdtemp.Parameters.Clear();
            cmdtemp.CommandText = "SELECT optionval FROM systemoptions where optiondesc = @optiondesc;";
            cmdtemp.Parameters.AddWithValue("@optiondesc", stroption);
            string result = "";
            MySqlDataReader myReader1 = null;
            try
            {
                myReader1 = cmdtemp.ExecuteReader();
                if (myReader1.Read())
                {
                    result = myReader1.GetString(0);
                }
            }
            catch { }
            finally
            {
                if (myReader1 != null)
                    myReader1.Close();
                // Runs even on failure, so the next user of cmdtemp never sees @optiondesc.
                cmdtemp.Parameters.Clear();
            }
            return result;
        }

        /// <summary>
        /// Forces visibility to false whatever value is passed, so the form never appears even if
        /// something calls Show.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(false);
        }

        private string Prefix;
        private DateTime LastDateSync;

        /// <summary>
        /// Field initializers run before the constructor body, so the connection is already opened,
        /// or null, when the constructor checks it.
        /// </summary>
        private MySqlConnection con = GetTempConnection();
        /// <summary>
        /// Opens a connection with a one-second connect timeout, and zero dates allowed and
        /// converted so the reader can return them. On failure the message is shown in a box and
        /// null is returned.
        /// </summary>
        public static MySqlConnection GetTempConnection()
        {
            try
            {
                string connectionstring = "SERVER= 127.0.0.1;DATABASE = SelveLor;UID=selvelor;PASSWORD='selvelor';charset=utf8; Connection Timeout=1;Convert Zero Datetime=True;Allow Zero Datetime=True;";
                MySqlConnection conn = new MySqlConnection(connectionstring);
                conn.Open();
                return conn;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Shared command created in the constructor; every query method overwrites its
        /// CommandText, so the methods must not run at the same time.
        /// </summary>
        private MySqlCommand cmdtemp;
        private DateTime TMP;

        /// <summary>
        /// The timer is switched off while the work runs and back on afterwards, even after an
        /// exception. MessageBox.Show in Export pumps messages, and without this a tick could fire
        /// again inside it.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                timer1.Enabled = false;
                if (con == null)
                    return;

                // Import runs only when type2 is set and ExportOrImport is not; every other case
                // exports.
                if (type2 && !ExportOrImport)
                    Import();
                else
                    Export();
            }
            catch (Exception)
            {
            }
            timer1.Enabled = true;
        }

        /// <summary>
        /// Sends one request to the server and saves the raw reply to WebSyncImport.txt, then ends
        /// the process with killme.
        /// </summary>
        private void Import()
        {
            if (!Directory.Exists(@"..//..//UserFiles//TempFiles"))
                Directory.CreateDirectory(@"..//..//UserFiles//TempFiles");

            string result = "";

            // A date value starting with "update" carries the update data on its second line. For
            // "update" followed by a newline and "7", updatemoney=7 is sent.
            if (date.StartsWith("update"))
            {
                result = SendAndReceivePOST("Prefix=" + Prefix + "&updatemoney=" + date.Split(new string[] { Environment.NewLine }, StringSplitOptions.None)[1], "entries1.php");
            }
            else
            {
                result = SendAndReceivePOST("Prefix=" + Prefix + "&date=" + LastDateSync.ToString("yyyy-MM-dd HH:mm:ss"), "entries1.php");
            }

            File.WriteAllText(@"..//..//UserFiles//TempFiles//WebSyncImport.txt", result);
            killme();
        }

        /// <summary>
        /// Builds the payload, posts it and acts on the reply. On "done" the sent rows are deleted
        /// or marked, and the config file is rewritten.
        /// </summary>
        private void Export()
        {
            // GetMoney must come first: it fills ids, which the next two queries use to choose
            // their rows.
            string json = GetMoney();
            json += GetMoneyDet();
            json += GetInvoicesDet();

            if (type2 && string.IsNullOrWhiteSpace(json))
            {
                if (!Directory.Exists(@"..//..//UserFiles//TempFiles"))
                    Directory.CreateDirectory(@"..//..//UserFiles//TempFiles");
                File.WriteAllText(@"..//..//UserFiles//TempFiles//WebSyncExport.txt", "Done");
                killme();
            }

            // Prefix and an empty Accounts value are appended as two more objects, each ending in
            // a comma like the sections before them.
            json += "{\"Prefix\":\"" + Prefix + "\"},";

            json += "{\"Accounts\":\"\"},";


            if (!string.IsNullOrWhiteSpace(json))
            {
                json = json.Trim();
                // Every section ends in "},", so dropping the last character removes the trailing
                // comma before the array is wrapped in brackets.
                json = json.Substring(0, json.Length - 1);

                json = "[" + json + "]";
                // Line breaks are removed after wrapping because JsonEsc escapes only backslashes
                // and quotes, and a raw newline in a string value would break the JSON.
                json = json.Replace("\n", "").Replace("\r", "");

                // sending data
                string result = SendAndReceivePOST("data=" + WebUtility.UrlEncode(json), "entries.php");

                // get result
                if (result.Trim().ToLower() == "emptydone")
                {
                }
                else if (result.Trim().ToLower() == "done")
                {
                    // In delete mode the sent money and moneydet rows go first. Then invoices no
                    // longer referenced by any moneydet row are removed, and after them
                    // invoicesdet rows whose invoice is gone. Each cleanup depends on the step
                    // before it.
                    if (isDelete.Equals("delete") && !ids.Equals(""))
                    {
                        cmdtemp.CommandText = "delete from money where moneyid in (" + ids + ");";
                        cmdtemp.ExecuteNonQuery();

                        cmdtemp.CommandText = "delete from moneydet where moneyid in (" + ids + ");";
                        cmdtemp.ExecuteNonQuery();

                        cmdtemp.CommandText = "delete from invoices where invoiceid not in ( select theinvoiceid from moneydet );";
                        cmdtemp.ExecuteNonQuery();
                        cmdtemp.CommandText = "delete from invoicesdet where theinvoiceid not in ( select invoiceid from invoices );";
                        cmdtemp.ExecuteNonQuery();
                    }
                    else
                    {
                        //### tag it as being exported
                        cmdtemp.CommandText = "update money set monayhand = '$$$' where moneyid in (" + ids + ");";
                        // GetMoney skips rows whose monayhand is '$$$', so marked rows are not
                        // sent again.
                        cmdtemp.ExecuteNonQuery();
                    }

                    // The rewritten file keeps the order the constructor reads, and the date is
                    // written as "yyyy-MM-dd HH:mm:ss", which DateTime.Parse reads back. With
                    // type2 it goes to WebSyncNew.txt instead.
                    File.WriteAllText(@"..//..//ConfigFiles//WebSync" + (type2 ? "New" : "") + ".txt", WebSynPeriod + Environment.NewLine + LastDateSync.ToString("yyyy-MM-dd HH:mm:ss") + Environment.NewLine + Prefix + Environment.NewLine + isDelete);

                    if (type2)
                    {
                        if (!Directory.Exists(@"..//..//UserFiles//TempFiles"))
                            Directory.CreateDirectory(@"..//..//UserFiles//TempFiles");

                        File.WriteAllText(@"..//..//UserFiles//TempFiles//WebSyncExport.txt", "Done");
                        killme();
                    }
                }
                else
                {
                    // Any reply other than "done" or "emptydone" is treated as an error text: it
                    // is saved to the export file in type2 mode and then shown.
                    if (type2)
                    {
                        if (!Directory.Exists(@"..//..//UserFiles//TempFiles"))
                            Directory.CreateDirectory(@"..//..//UserFiles//TempFiles");
                        File.WriteAllText(@"..//..//UserFiles//TempFiles//WebSyncExport.txt", result);
                        killme();
                    }

                    MessageBox.Show(result);
                }
            }

        }

        /// <summary>
        /// Selects money rows dated after LastDateSync and not yet marked, and records their ids.
        /// The IF keeps one moneydet row per entry: detid 1 when there is no invoice, otherwise the
        /// rows with moneydettype 1.
        /// </summary>
        private string GetMoney()
        {
            cmdtemp.CommandText = "SELECT money.*, theaccountid FROM money join moneydet on moneydet.moneyid = money.moneyid "
                + "where IF(theinvoiceid = 0,detid = 1,moneydettype = 1) and monayhand != '$$$' "
                + "and MoneyDate > '" + LastDateSync.ToString("yyyy-MM-dd HH:mm:ss") + "' ORDER BY money.moneyid";

            TMP = DateTime.Now;
            MySqlDataReader myReader1 = null;
            string json = "";
            ids = "";
            try
            {
                // Always call Read before accessing data.
                myReader1 = cmdtemp.ExecuteReader();
                while (myReader1.Read())
                {
                    // ids collects ids with a trailing comma, so "5,9," is cut to "5,9" below for
                    // use in IN lists.
                    ids = ids + myReader1.GetString(myReader1.GetOrdinal("MoneyId")) + ",";

                    json = json + "{" +
                    "\"MoneyId\":" + myReader1.GetString(myReader1.GetOrdinal("MoneyId")) + "," +
                    "\"MoneyType\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("MoneyType"))) + "\"," +
                    "\"MoneyString\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("MoneyString"))) + "\"," +
                    "\"MoneyDate\":\"" + myReader1.GetDateTime(myReader1.GetOrdinal("MoneyDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                    "\"MoneyInsertDate\":\"" + myReader1.GetDateTime(myReader1.GetOrdinal("MoneyInsertDate")).ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                    "\"CurrId\":" + myReader1.GetString(myReader1.GetOrdinal("CurrId")) + "," +
                    "\"CurrVal\":" + myReader1.GetString(myReader1.GetOrdinal("CurrVal")) + "," +
                    "\"MoneyUserId\":" + myReader1.GetString(myReader1.GetOrdinal("MoneyUserId")) + "," +
                    "\"TypeCNTR\":" + myReader1.GetString(myReader1.GetOrdinal("TypeCNTR")) + "," +
                    "\"MoneyNotes1\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("MoneyNotes1"))) + "\"," +
                    "\"MoneyNotes2\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("MoneyNotes2"))) + "\"," +
                    "\"MonayHand\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("MonayHand"))) + "\"," +
                    "\"MoneyPrjId\":" + myReader1.GetString(myReader1.GetOrdinal("MoneyPrjId")) + "," +
                    "\"FileId\":" + myReader1.GetString(myReader1.GetOrdinal("FileId")) + "," +
                    "\"isActive\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("isActive"))) + "\"," +
                    "\"theAccountId\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("theaccountid"))) + "\"" +
                    "},";
                }
            }
            catch { }
            finally
            {
                if (myReader1 != null)
                    myReader1.Close();
            }
            
            // Any failure while reading is swallowed, so the method still returns a well-formed
            // section, possibly with an empty array.
            if (!string.IsNullOrWhiteSpace(ids))
                ids = ids.Substring(0, ids.Length - 1);

            json = json.Trim();
            if (!string.IsNullOrWhiteSpace(json))
                json = json.Substring(0, json.Length - 1);

            // map it in json array
            json = @"{""Money"":[" + json + "]},";

            return json;
        }

        /// <summary>
        /// Backslashes are doubled before quotes are escaped; in the other order the backslashes
        /// added for quotes would be doubled too. For example, a"b becomes a\"b.
        /// </summary>
        private static string JsonEsc(string s)
        {
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

        private string GetMoneyDet()
        {
            // With empty ids this reads "in ()", which the server rejects; the empty catch then
            // leaves json empty and the section becomes an empty array.
            cmdtemp.CommandText = "SELECT * FROM moneydet where moneyid in (" + ids + ") ORDER BY moneyid;";

            MySqlDataReader myReader1 = null;
            string json = "";
            try
            {
                // Always call Read before accessing data.
                myReader1 = cmdtemp.ExecuteReader();
                while (myReader1.Read())
                {
                    json = json + "{" +
                    "\"MoneyId\":" + myReader1.GetString(myReader1.GetOrdinal("MoneyId")) + "," +
                    "\"theAccountId\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("theAccountId"))) + "\"," +
                    "\"MoneyDetString\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("MoneyDetString"))) + "\"," +
                    "\"MoneyDetType\":\"" + JsonEsc(myReader1.GetString(myReader1.GetOrdinal("MoneyDetType"))) + "\"," +
                    "\"MoneyPos\":" + myReader1.GetString(myReader1.GetOrdinal("MoneyPos")) + "," +
                    "\"MoneyNeg\":" + myReader1.GetString(myReader1.GetOrdinal("MoneyNeg")) + "," +
                    "\"Checks\":" + myReader1.GetString(myReader1.GetOrdinal("Checks")) + "," +
                    "\"theInvoiceId\":" + myReader1.GetString(myReader1.GetOrdinal("theInvoiceId")) +
                    "},";
                }
            }
            catch { }
            finally
            {
                if (myReader1 != null)
                    myReader1.Close();
            }

            json = json.Trim();
            if (!string.IsNullOrWhiteSpace(json))
                json = json.Substring(0, json.Length - 1);

            // map it in json array
            json = @"{""MoneyDet"":[" + json + "]},";

            return json;
        }

        private string GetInvoicesDet()
        {
            // Supplies the four columns read at positions 5 to 8 (Eqv, unit, unitquantity,
            // unitprice). When the option is off they are constant placeholders.
            string qeb = "'N','','0','0'";

            // When the option is on, the unit is the text after the last '█' in spcol7, and
            // unitprice is that value multiplied by price.
            if (EnableItemUnitEquivalent)
                qeb = "'Y',SUBSTRING_INDEX(spcol7,'█',-1),spcol9,SUBSTRING_INDEX(spcol7,'█',-1) * price";

            // The reader below uses column positions, not names, so qeb must always add exactly
            // four columns or every later index shifts.
            cmdtemp.CommandText = "SELECT MoneyId,theItemId,quantity,price,storeid," + qeb + " ,it.itemcost,it.itemnote "
                + "FROM invoicesdet join moneydet on moneydet.theinvoiceid = invoicesdet.theinvoiceid "
                + "JOIN items  AS it ON it.itemid = invoicesdet.theitemid "
                + "AND moneyid IN (" + ids + ") AND moneydet.detid = 1 ORDER BY moneyid;";

            MySqlDataReader myReader1 = null;
            string json = "";
            try
            {
                // Always call Read before accessing data.
                myReader1 = cmdtemp.ExecuteReader();
                while (myReader1.Read())
                {
                    json = json + "{" +
                    "\"MoneyId\":" + myReader1.GetString(0) + "," +
                    "\"theItemId\":\"" + JsonEsc(myReader1.GetString(1)) + "\"," +
                    "\"quantity\":\"" + myReader1.GetString(2) + "\"," +
                    "\"price\":\"" + myReader1.GetString(3) + "\"," +
                    "\"storeid\":" + myReader1.GetString(4) + "," +
                    "\"Eqv\":\"" + myReader1.GetString(5) + "\"," +
                    "\"unit\":\"" + JsonEsc(myReader1.GetString(6)) + "\"," +
                    "\"unitquantity\":\"" + myReader1.GetString(7) + "\"," +
                    "\"unitprice\":" + myReader1.GetString(8) + "," +
                    "\"itemcost\":" + myReader1.GetString(9) + "," +
                    "\"itemnote\":\"" + JsonEsc(myReader1.GetString(10)) + "\"" +
                    "},";
                }
            }
            catch { }
            finally
            {
                if (myReader1 != null)
                    myReader1.Close();
            }

            json = json.Trim();
            if (!string.IsNullOrWhiteSpace(json))
                json = json.Substring(0, json.Length - 1);

            json = @"{""InvoicesDet"":[" + json + "]},";

            return json;
        }

        /// <summary>
        /// Builds an Accounts section in the same shape as the other Get methods, skipping accounts
        /// whose accounttype is 2.
        /// </summary>
        public string GetAccountsData()
        {
            cmdtemp.CommandText = "SELECT accountid,worktime FROM accounts where accounttype != 2 ORDER BY accountid;";
            MySqlDataReader myReader1 = null;
            string json = "";
            try
            {
                myReader1 = cmdtemp.ExecuteReader();
                while (myReader1.Read())
                {
                    json = json + "{\"AccountId\":\"" + myReader1.GetString(0) + "\",\"worktime\":\"" + myReader1.GetString(1) + "\"},";
                }
            }
            catch { }
            finally
            {
                if (myReader1 != null)
                    myReader1.Close();
            }
            
            json = json.Trim();
            if (!string.IsNullOrWhiteSpace(json))
                json = json.Substring(0, json.Length - 1);

            json = @"{""Accounts"":[" + json + "]},";

            return json;
        }

        /// <summary>
        /// Posts Parameter as a URL-encoded form body to the given page on Server_IP and returns
        /// the whole reply as text.
        /// </summary>
        public string SendAndReceivePOST(string Parameter, string page = "entries.php")
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://" + Server_IP + "/apps/jalmetro/server/websync/" + page);
            request.Method = "POST";
            byte[] byteArray = Encoding.UTF8.GetBytes(Parameter);

            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength counts UTF-8 bytes, not characters, so a non-ASCII character such as é
            // adds two.
            request.ContentLength = byteArray.Length;

            Stream requestStream = request.GetRequestStream();
            requestStream.Write(byteArray, 0, byteArray.Length);
            requestStream.Close();

            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            StreamReader SR = new StreamReader(response.GetResponseStream());

            // Get the response!
            string html = SR.ReadToEnd();
            // The reply is also written to the console before it is returned.
            Console.WriteLine(html);
            return html;
        }

        /// <summary>
        /// Closes the shared connection opened by the con field initializer.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (con != null)
                con.Close(); // Close connection to MySql
        }

        /// <summary>
        /// Overwritten in the constructor by the first config line.
        /// </summary>
        private int WebSynPeriod = 20;
        /// <summary>
        /// Import reads this value: text starting with "update" chooses the updatemoney request,
        /// anything else the date request.
        /// </summary>
        private string date = "";
        /// <summary>
        /// Comma-separated money ids from the last GetMoney call; Export also uses it for the
        /// delete or mark step.
        /// </summary>
        private string ids = "";

        private int maxID = 0;
        /// <summary>
        /// Only the exact text "delete" from the config file selects deleting; any other value
        /// marks rows instead.
        /// </summary>
        private string isDelete = "";
        private string Server_IP = "203.0.113.10";

        private bool EnableItemUnitEquivalent = false;
        private void Form1_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// When set, Export and Import write their outcome to files under TempFiles and end the
        /// process instead of waiting for the next tick.
        /// </summary>
        private bool type2 = false;
        private bool ExportOrImport = false;
    }
}
