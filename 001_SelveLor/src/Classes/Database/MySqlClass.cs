/*
 * Builds MySQL connection strings from the global host, database, user and password settings, and
 * holds the process-wide connections and commands that the rest of the program shares through
 * static fields. openConnection opens the main set of connections (con1 to con4) and loads the
 * system options. ReconnectIfClosed reopens that set when the main connection has dropped.
 * createDataBase builds the main schema in two batched scripts and seeds default accounts, options
 * and the user list. CreateLogDataBase then builds the separate log schema and seeds per-user log
 * options from that list, so it must run after createDataBase in the same process. The
 * temp-connection helpers hand out independent connections that the caller owns and must close.
 */
using System;
using MySql.Data.MySqlClient;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using SelveLor.Welcome;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Threading.Tasks;

namespace SelveLor.Classes.Database
{
    partial class MySQLClass
    {
        /// <summary>
        /// Main connection and command, created by openConnection (or by createDataBase when
        /// isFirst is set). cmd1 is the default command for CheckColumnIfNotExist and runs the
        /// whole schema script. createDataBase closes con1 when it finishes, so openConnection has
        /// to run again before cmd1 is used for normal work.
        /// </summary>
        static public MySqlConnection con1;
        static public MySqlCommand cmd1;
        /// <summary>
        /// Second connection and command, opened by openConnection before SystemOptions.loadOptions
        /// runs. getDBDateTime and the cleanup branch of ReconnectIfClosed both use cmd2. A reader
        /// left open on con2 blocks any other command on it, so each user closes its reader before
        /// returning.
        /// </summary>
        static public MySqlConnection con2;
        static public MySqlCommand cmd2;
        /// <summary>
        /// Third connection, opened last in openConnection. It is only opened when con1, con2 and
        /// the options load all got through without throwing.
        /// </summary>
        static public MySqlConnection con3;
        static public MySqlCommand cmd3;
        /// <summary>
        /// Fourth connection, which always targets the fixed database name written in
        /// openConnection, not the configured one. It is opened in its own try, so a failure leaves
        /// it closed without changing openConnection's result.
        /// </summary>
        static public MySqlConnection con4;
        static public MySqlCommand cmd4;
        static public long DB_Version = 2071;
        public static string[] UserOptions = new string[200];

        /// <summary>
        /// Connection and command for the log database. They are set by OpenLogConnection, or by
        /// CreateLogDataBase when isFirst is set. CreateLogDataBase disposes and nulls both at its
        /// end, so OpenLogConnection must run again before CmdLog is used.
        /// </summary>
        static public MySqlConnection ConLog;
        static public MySqlCommand CmdLog;
        /// <summary>
        /// Within this file these two are only closed and reset to null, by CloseDB.
        /// </summary>
        static public MySqlConnection ConTimer;
        static public MySqlCommand CmdTimer;

        /// <summary>
        /// Filled by createDataBase only when it seeds default options on a fresh schema.
        /// CreateLogDataBase reads it to give each user default log options. It stays null if
        /// createDataBase found existing options or never ran in this process.
        /// </summary>
        private static List<Users> listusers;

        /// <summary>
        /// Opens a new, independent connection to the configured main database and returns it
        /// already open. The caller owns it and must close it. Any failure, such as a bad host, a
        /// refused login or a timeout, is swallowed and the method returns null, so callers must
        /// check for null.
        /// </summary>
        public static MySqlConnection GetTempConnection()
        {
            try
            {

                // With host h, database d, user u and password p, this yields "SERVER=
                // h;DATABASE=d;UID=u;PASSWORD='p';" followed by ConnStringOpt. The single quotes
                // let the connection-string parser read the password as one value even when it
                // contains a semicolon.
                string MyConString = "SERVER= " + GlobalVars.theDBHost +
                                     ";DATABASE=" + GlobalVars.theDBName + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;
                MySqlConnection con = new MySqlConnection(MyConString);
                con.Open();
                return con;
            }
            catch
            {
            }

            // Reached only when building or opening the connection threw.
            return null;
        }

        /// <summary>
        /// Asynchronous twin of GetTempConnection with the same connection string and the same
        /// null-on-failure contract. Because the exception from the awaited OpenAsync is thrown
        /// inside the try, a failed open also yields null rather than a faulted task.
        /// </summary>
        public static async Task<MySqlConnection> GetTempConnectionAsync()
        {
            try
            {

                string MyConString = "SERVER= " + GlobalVars.theDBHost +
                    ";DATABASE=" + GlobalVars.theDBName + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;
                MySqlConnection con = new MySqlConnection(MyConString);
                await con.OpenAsync();
                return con;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Same as GetTempConnection but pointed at the log database named by
        /// GlobalVars.TheLogDbName. The returned connection is separate from ConLog and is not
        /// tracked anywhere in this class.
        /// </summary>
        public static MySqlConnection GetTempLogConnection()
        {
            try
            {

                string MyConString = "SERVER= " + GlobalVars.theDBHost +
                    ";DATABASE=" + GlobalVars.TheLogDbName + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;
                MySqlConnection con = new MySqlConnection(MyConString);
                con.Open();
                return con;
            }
            catch
            {
            }

            return null;
        }

        /// <summary>
        /// Closes the shared connections in a fixed order inside one try. The first exception ends
        /// the sequence and is swallowed. For example, if con3 was never created, closing it
        /// throws, so con4, ConLog and ConTimer are left as they were. Only the timer pair is set
        /// to null afterwards. The other fields keep their closed objects until openConnection or
        /// OpenLogConnection replaces them.
        /// </summary>
        public static void CloseDB()
        {
            try
            {
                con1.Close();
                con2.Close();
                con3.Close();
                con4.Close();
                // The log and timer connections may never have been opened, so they are closed
                // through null-conditional calls and a missing one does not end the sequence.
                ConLog?.Close();
                ConTimer?.Close();
                ConTimer = null;
                CmdTimer = null;
            }
            catch
            { ;}
        }

        /// <summary>
        /// Returns the current date-time stored in the database server
        /// </summary>
        /// <returns>DataTime containing the current server's date&time</returns>
        public static DateTime getDBDateTime()
        {
            // The local machine clock is the fallback. It is returned when cmd2 is not ready, the
            // query throws or no row comes back, so callers cannot tell server time from local
            // time.
            DateTime dt = DateTime.Now;
            try
            {
                // Uses the shared cmd2, so openConnection must have succeeded first. Reusing cmd2
                // overwrites any CommandText another caller left on it.
                cmd2.CommandText = "select SYSDATE()";
                MySqlDataReader dr = cmd2.ExecuteReader();

                if (dr.Read())
                    dt = dr.GetDateTime(0);

                // The reader must be closed before con2 can run another command. Only one open
                // reader per connection is allowed.
                dr.Close();
            }
            catch
            {; }

            return dt;
        }

        /// <summary>
        /// Checks if it is possible to connect to the database with the given arguments
        /// </summary>
        /// <param name="S">The server IP address</param>
        /// <param name="D">The database name</param>
        /// <param name="U">The databases user name</param>
        /// <param name="P">The database password</param>
        /// <returns> true if connected, false otherwise </returns>
        public static bool checkConnection(String S, String D, String U, String P)
        {
            // Starts false and becomes true only after the open and close both succeed. Any
            // exception leaves the result false.
            bool built = false;
            // Unlike the other builders in this class, P is placed in the string without
            // surrounding single quotes.
            String MyConString = "SERVER= " + S +
                ";DATABASE=" + D + ";" + "UID=" + U + ";" + "PASSWORD=" + P + ";" + ConnStringOpt;
            MySqlConnection con = new MySqlConnection(MyConString);

            try
            {
                // Opening and immediately closing only proves that login works. With Pooling=true
                // the physical connection goes back to the pool rather than being torn down.
                con.Open();
                con.Close();

                built = true;
            }
            catch
            {
                ;
            }
            return built;
        }

        /// <summary>
        /// Checks if the specified column exists in the specified table
        /// </summary>
        /// <param name="TableName">The name of the desired table</param>
        /// <param name="ColumnName">The name of the desired column</param>
        /// <returns>true if the column does not exist, false if it exists</returns>
        public static bool CheckColumnIfNotExist(string TableName, string ColumnName, MySqlCommand cmd = null)
        {
            // When no command is given, the query runs on the main connection through cmd1 and
            // replaces whatever text cmd1 held.
            if (cmd == null)
                cmd = cmd1;

            // The result is inverted relative to the found variable's name: true means the column
            // was not found. It also stays true when the query throws, for example when the table
            // does not exist. So a failure reads as "column missing".
            bool found = true;
            MySqlDataReader rdr = null;
            try
            {

                // TableName goes into the statement as written. ColumnName is escaped with
                // MySqlHelper.EscapeString, and null becomes an empty pattern. The result is a
                // LIKE match on the column name, such as SHOW COLUMNS FROM Items LIKE 'Prop1'.
                cmd.CommandText = "SHOW COLUMNS FROM " + TableName + " LIKE '" + MySqlHelper.EscapeString(ColumnName ?? "") + "';";
                rdr = cmd.ExecuteReader();

                // SHOW COLUMNS returns one row per matching column, so any row means the column
                // exists and the method returns false.
                if (rdr.Read())
                {
                    found = false;
                }
            }
            catch
            {
            }
            finally
            {
                // Runs on every path so the command's connection is free for the next statement
                // even after an error.
                rdr?.Close();
            }

            return found;
        }

        /// <summary>
        /// Checks the main connection and, if it has dropped, rebuilds every shared connection
        /// through openConnection. In that case it returns true only when openConnection answered
        /// "yes". If con1 is healthy, or is null, it runs the host-cache cleanup instead. That
        /// path, and any logged failure, always returns true.
        /// </summary>
        public static bool ReconnectIfClosed()
        {
            try
            {
                // Ping is evaluated first and returns false on a broken link. The State check then
                // catches a connection that answers but was closed locally. If con1 is null, the
                // whole condition is false and execution falls through to the cleanup branch, not
                // to a reopen.
                if (con1 != null && (!con1.Ping() || !(con1.State == System.Data.ConnectionState.Open)))
                {
                    // openConnection creates new objects for con1, con2, con3 and con4 rather than
                    // reopening the existing ones.
                    string X = openConnection();
                    return (X == "yes");
                }
                else
                {
                    try
                    {
                        // Checks through information_schema that performance_schema.host_cache
                        // exists before touching it. Servers without that table then skip the
                        // TRUNCATE instead of raising an error.
                        cmd2.CommandText = @"
                            SELECT COUNT(*)
                            FROM information_schema.TABLES
                            WHERE TABLE_SCHEMA = 'performance_schema'
                            AND TABLE_NAME = 'host_cache'; ";

                        bool exists = Convert.ToInt32(cmd2.ExecuteScalar()) > 0;

                        if (exists)
                        {
                            // Emptying host_cache clears the server's per-host connection error
                            // counts, which keeps this client's host from being blocked after
                            // repeated failed connects. Any error here, including a missing
                            // privilege, is swallowed by the inner catch.
                            cmd2.CommandText = "TRUNCATE TABLE performance_schema.host_cache;";
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    catch
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                // Collects the message of the exception and of up to two nested inner exceptions,
                // one per line, so the log file shows the underlying driver error as well as the
                // wrapper.
                string msg = ex.Message + Environment.NewLine;
                if (ex.InnerException != null)
                {
                    msg += ex.InnerException.Message + Environment.NewLine;
                    if (ex.InnerException.InnerException != null)
                        msg += ex.InnerException.InnerException.Message;
                }
                // Writes to a new file in the current working directory whose name is "RecClosed
                // ERR " plus the current time in GlobalVars.DateTimeFileFormat. Each failure
                // therefore gets its own file, unless two failures format to the same name, in
                // which case the later one overwrites the earlier.
                File.WriteAllText("RecClosed ERR " + DateTime.Now.ToString(Welcome.Globals.GlobalVars.DateTimeFileFormat), DateTime.Now.ToString() + Environment.NewLine + msg + Environment.NewLine + ex.StackTrace);
            }

            // Reached both after a healthy check and after a logged exception, so a true result
            // does not prove the connection is usable.
            return true;
        }

        /// <summary>
        /// Opens the database connection
        /// </summary>
        /// <returns>"yes" when connected, "Table" when the options could not be loaded, otherwise the error message</returns>
        public static string openConnection()
        {
            // When the Vars flag is set, the static state in Itqan2024.Global24.StaticVars is
            // reset before any connection is rebuilt.
            if (Vars.ITQAN2024) Itqan2024.Global24.StaticVars.ResetStaticVars();
            var USBName = "";
            string x = "";
            String MyConString = "SERVER= " + GlobalVars.theDBHost +
                ";DATABASE=" + GlobalVars.theDBName + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;

            // When the config file exists, its entire text is taken as a volume label. Connecting
            // to the configured database then depends on a removable drive with exactly that label
            // being present.
            if (File.Exists(@"ConfigFiles/UX.txt"))
            {
                USBName = File.ReadAllText(@"ConfigFiles/UX.txt");
                // Compares the label exactly, including case and any trailing newline left in the
                // file. Only drives whose DriveType is Removable are considered.
                var f = DriveInfo.GetDrives().FirstOrDefault(d => d.DriveType == DriveType.Removable && d.VolumeLabel == USBName);

                // With the drive present, the string is rebuilt identically to the default, so the
                // configured database is used.
                if (f != null)
                    MyConString = "SERVER= " + GlobalVars.theDBHost +
                        ";DATABASE=" + GlobalVars.theDBName + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;
                else
                {
                    // Without the drive, con1, con2 and con3 all switch to the fixed database name
                    // written here, and GlobalVars.TaxDB is set to true. Nothing in this method
                    // clears that flag on a later call.
                    MyConString = "SERVER= " + GlobalVars.theDBHost +
                        ";DATABASE=ITQANDB" + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;
                    GlobalVars.TaxDB = true;
                }
            }

            // con1 is created outside the try. A connection string the driver refuses to parse
            // therefore throws out of openConnection instead of being returned as a message.
            con1 = new MySqlConnection(MyConString);
            cmd1 = con1.CreateCommand();
            cmd1.CommandTimeout = 600;

            try
            {
                // con4 always targets the fixed database name, whatever the USB check decided. Its
                // failures are ignored so that a missing database there does not stop the main
                // connections.
                con4 = new MySqlConnection("SERVER= " + GlobalVars.theDBHost +
                  ";DATABASE=ITQANDB" + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt);
                cmd4 = con4.CreateCommand();
                cmd4.CommandTimeout = 600;

                con4.Open();
            }
            catch { }


            try
            {
                // The result is "yes" only once the main connection is open. The later steps can
                // still override it with "Table" or an error message.
                con1.Open();
                x = "yes";

                // con2 and con3 reuse MyConString, so they point at the same database con1 chose.
                con2 = new MySqlConnection(MyConString);
                cmd2 = con2.CreateCommand();
                cmd2.CommandTimeout = 600;
                con2.Open();

                // A false result from loading the options turns the answer into "Table", but con3
                // is still opened. Callers therefore get a usable connection set together with
                // that answer.
                if (!SystemOptions.loadOptions())
                    x = "Table";

                con3 = new MySqlConnection(MyConString);
                cmd3 = con3.CreateCommand();
                cmd3.CommandTimeout = 600;
                con3.Open();
            }
            catch (Exception e)
            {
                // An exception at any step replaces the result with the driver's message, even
                // after "yes" or "Table" was set. Connections opened before the failing step stay
                // open. For example, if con2 fails to open, con1 remains open and the caller
                // receives only the message.
                x = e.Message;
            }

            return x;
        }

        /// <summary>
        /// Creates the required database with its tables and sets up the root user
        /// </summary>
        /// <param name="DBName">The required name for the database</param>
        public static void createDataBase(string DBName, bool isFirst = false, string xxx = "")
        {
            // For a first install, con1 and cmd1 are replaced by a connection to the server's
            // system schema, using the password passed in xxx rather than the stored one.
            // Otherwise the existing cmd1 is reused and must already be open.
            if (isFirst)
            {
                string MyConString = "SERVER= " + GlobalVars.theDBHost +
                       ";DATABASE=mysql" + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + xxx + "';" + ConnStringOpt;
                con1 = new MySqlConnection(MyConString);
                cmd1 = con1.CreateCommand();
                con1.Open();
            }

            // DBName goes into the statement as written. IF NOT EXISTS makes rerunning on an
            // existing database harmless, and the database is created with the utf8 character set
            // and utf8_general_ci collation.
            cmd1.CommandText = "CREATE DATABASE IF NOT EXISTS " + DBName + " CHARACTER SET utf8 COLLATE utf8_general_ci;";
            cmd1.ExecuteNonQuery();
            // Switches the session to the new database so every unqualified CREATE TABLE in the
            // scripts below lands there.
            cmd1.CommandText = "use " + DBName + ";";
            cmd1.ExecuteNonQuery();

            // Accumulates many CREATE TABLE IF NOT EXISTS statements into one script, sent as a
            // single batched command. Every statement is idempotent, so running createDataBase
            // against an existing schema only adds tables that are missing.
            string save = "";
            save += POSButtons.StrQuery;
            save += InvoiceStatus.StrQuery;
            save += VacationSystemEmployees.StrQuery;
            save += VacationSystem.StrQuery;
            save += OrderItemSerial.StrQuery;
            save += ItemSerialNew.StrQuery;
            save += SerialNotes.StrQuery;
            save += CostLinking.StrQuery;
            save += InvoiceClosed.StrQuery;
            // The Replace targets the text right after EXISTS, so this copy of the Money
            // definition creates Money24 while the unchanged Money.StrQuery in the second batch
            // creates Money itself. The same holds for MoneyDet and MoneyDet24 on the next line.
            save += Money.StrQuery.Replace("EXISTS Money", "EXISTS Money24");
            save += MoneyDet.StrQuery.Replace("EXISTS MoneyDet", "EXISTS MoneyDet24");
            save += Cost24.StrQuery;
            save += HrAttAdditionalNew.StrQuery;
            save += HrAddDisc.StrQuery;
            save += NekoyMoney.StrQuery;
            save += Nekoy.StrQuery;
            save += Production24.StrQuery;
            save += Transport.StrQuery;
            save += OrderShipment.StrQuery;
            save += Shipments.StrQuery;
            save += NPostMoney.StrQuery;
            save += SubItemWords.StrQuery;
            save += SubItemCustom.StrQuery;
            save += InvoicesDetProfiles.StrQuery;
            save += OrdersDetProfiles.StrQuery;
            // The same definition is added a second time with every occurrence of
            // OrdersDetProfiles replaced, producing an archived table with identical columns.
            save += OrdersDetProfiles.StrQuery.Replace("OrdersDetProfiles", "ArchivedOrdersDetProfiles");
            save += OrderQuality.StrQuery;
            save += SubItem.StrQuery;
            save += ItemsTypes24.StrQuery;
            save += ItemAccountsAllowed.StrQuery;
            save += HrAttVacMonth.StrQuery;
            save += ItemsShoesMap.StrQuery;

            // From here on, table definitions are written inline rather than taken from a class's
            // StrQuery. All of them use the MyISAM engine and the utf8 character set, matching the
            // database default.
            save += @"CREATE TABLE IF NOT EXISTS ItemsCounting (COUNT_ID BIGINT AUTO_INCREMENT,ITEMID VARCHAR(30),SystemQuantity DOUBLE,ByHandQuantity DOUBLE,MDate DateTime,UserId INT,PRIMARY KEY(COUNT_ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += Closed.StrQuery;
            save += OrderStatusConnect.StrQuery;
            save += InvoiceEmployee.StrQuery;
            save += EmployeesLog.StrQuery;
            save += OrderStatusPrivilege.StrQuery;
            save += ItemsData.StrQuery;
            save += ItemsCollecting.StrQuery;
            save += Category_Places.StrQuery;
            save += ItemsWeb.StrQuery;
            save += ItemsGroup.StrQuery;
            save += ItemsPropValue.StrQuery;
            save += ItemsProp.StrQuery;
            save += ItemLastPriceManage.StrQuery;
            save += Doctors.StrQuery;
            save += ItemsBuyCost.StrQuery;
            save += OrderDateConfirm.StrQuery;
            save += BanksBranchs.StrQuery;
            save += DirFilesOrder.StrQuery;
            save += HrAttAddtional.StrQuery;
            save += OrderCarDayLocation.StrQuery;
            save += OrderStatusNotification.StrQuery;
            save += OrderOutDate.StrQuery;
            save += OrderStatusLog.StrQuery;
            save += OrderStatus.StrQuery;
            save += QueryExecution.StrQuery;
            save += TReports.StrQuery;
            save += TComponents.StrQuery;
            save += TDropDownList.StrQuery;
            save += TNormalRange.StrQuery;
            save += AccountsReports.StrQuery;

            save += "CREATE TABLE IF NOT EXISTS CarDelivery (ID BIGINT AUTO_INCREMENT,Net VARCHAR(100),Receiving VARCHAR(100),Delivery VARCHAR(100),CarRentId BIGINT,PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS AttendanceNotReady (EmpID VARCHAR(30),TransInfo DATETIME,Edited VARCHAR(1),Processed VARCHAR(1),PRIMARY KEY(EmpID,TransInfo)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS CashDeliveryItems (Id BIGINT AUTO_INCREMENT,userid INT,itemaccid VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS CashDelivery (Id BIGINT AUTO_INCREMENT,userid INT,itemaccid VARCHAR(30),itemunit VARCHAR(100),progquantity DOUBLE,userquantity DOUBLE,printdate DATETIME,note VARCHAR(200),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemSupplierAccounts (Id BIGINT AUTO_INCREMENT,itemaccountid VARCHAR(30),theitemid VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemsPairs (Id BIGINT AUTO_INCREMENT,ItemId VARCHAR(30),theItemId VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemShoesNew (Id BIGINT AUTO_INCREMENT,Barcode VARCHAR(100),Color INT,Size INT,RefItemId VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Offers(Id BIGINT,DetId INT AUTO_INCREMENT,Name VARCHAR(50),OfferDate DATETIME NULL DEFAULT NULL,Price DOUBLE,ItemId VARCHAR(30),Quantity DOUBLE,UnitId BIGINT, PRIMARY KEY(Id,DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS PoliceReport(Id INT AUTO_INCREMENT,InvoiceDate DATETIME,AccountString VARCHAR(30),Identity VARCHAR(30),Address VARCHAR(30),PhoneNumber VARCHAR(30),Items TEXT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Delivery(Id INT AUTO_INCREMENT,AccountString VARCHAR(300),Number VARCHAR(200),UserId INT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Depreciation(Id INT AUTO_INCREMENT,DType VARCHAR(70),DYear VARCHAR(30),DSerial VARCHAR(30),DLife VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemsMoneyAccounts(Id INT AUTO_INCREMENT,ItemId VARCHAR(50),BDefAccount VARCHAR(30),SDefAccount VARCHAR(30),RBDefAccount VARCHAR(30),RSDefAccount VARCHAR(30),FDefAccount VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS UserFilesPrivilege(GroupName VARCHAR(30) NOT NULL,FileId VARCHAR(30),Privilege INT,ISRoot BOOL,PRIMARY KEY(GroupName, FileId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS DirFiles(FileId VARCHAR(30),FileString VARCHAR(300),FileParent VARCHAR(30),FileType VARCHAR(200),FileVisible BOOL,DirContent VARCHAR(200),InsertDate DATETIME,ModificationDate DATETIME,EndDate INT,Description TEXT,isActive VARCHAR(1),PRIMARY KEY(FileId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS participationvisit(PVID BIGINT,TransInfo DATETIME,PRIMARY KEY(PVID,TransInfo)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ParticipationFreeze ( Id BIGINT,DetId INT AUTO_INCREMENT,StartDate DATETIME,EndDate DATETIME,Note TEXT,PRIMARY KEY(DetId,Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            save += "CREATE TABLE IF NOT EXISTS ParticipationType ( id BIGINT NOT NULL AUTO_INCREMENT,PTString VARCHAR(200) NOT NULL,PTType INT NOT NULL, POC INT NOT NULL,PMVisit INT NOT NULL,PMonth INT NOT NULL,PPirce DOUBLE NOT NULL, PRIMARY KEY (id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS SMS (ID BIGINT PRIMARY KEY NOT NULL AUTO_INCREMENT, SMSTitle VARCHAR(35) NOT NULL,SMSText TEXT NOT NULL,SMSForm VARCHAR(200)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            save += "CREATE TABLE IF NOT EXISTS kasia (ID BIGINT PRIMARY KEY NOT NULL AUTO_INCREMENT,rscid INT NOT NULL,PrevRead DOUBLE NOT NULL,CurrRead DOUBLE NOT NULL,Price DOUBLE NOT NULL,InvId VARCHAR(30) NOT NULL,PrjId INT NOT NULL) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            save += "CREATE TABLE IF NOT EXISTS abbreviations (ID INT(11) PRIMARY KEY NOT NULL AUTO_INCREMENT,FormString VARCHAR(100) NOT NULL,Abbreviation VARCHAR(50) NOT NULL,Description VARCHAR(100) NOT NULL) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS transaction (Transid INT(11) PRIMARY KEY NOT NULL AUTO_INCREMENT,Transtitle TEXT NOT NULL,Transstring TEXT NOT NULL,Transinserteddate DATETIME NOT NULL,Transdate DATETIME NOT NULL,Accountid INT(11) NOT NULL, Userid INT(11) NOT NULL, Transtype VARCHAR(30), Actorid INT(11), Tasktype INT(11), Transstatus TINYINT(4) DEFAULT 0) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS navmenu (Navmenuid INT(11) PRIMARY KEY NOT NULL AUTO_INCREMENT,Menuindex VARCHAR(100) NOT NULL,Fatherid INT(11) NOT NULL, Menuapp VARCHAR(50) NOT NULL, Itemhref VARCHAR(50)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS word (Wordid VARCHAR(10) NOT NULL,Wordindex VARCHAR(100) NOT NULL,Wordstring VARCHAR(100) NOT NULL, Languageid INT(5) NOT NULL, Formid TEXT NOT NULL,PRIMARY KEY (wordid,languageid)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS taskscolumns (Columnid INT(11) PRIMARY KEY NOT NULL AUTO_INCREMENT,Columnstring VARCHAR(200) NOT NULL,Employeeid INT(11) NOT NULL) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            save += "CREATE TABLE IF NOT EXISTS wordtemplates (Id BIGINT AUTO_INCREMENT,TempString VARCHAR(100),WordVariable VARCHAR(100),WordValue VARCHAR(100),WordName VARCHAR(100),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS drappointment (Id BIGINT AUTO_INCREMENT,AccId VARCHAR(30),DRUserId VARCHAR(30),ComeWithDate VARCHAR(1),CheckedOrNot bool,ADate DATETIME,info VARCHAR(500),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Bills (Id BIGINT AUTO_INCREMENT,AccId VARCHAR(30),DevType VARCHAR(40),BuyDate DATETIME,Tel1 VARCHAR(30),DevSource VARCHAR(100),Price DOUBLE,FPay DOUBLE,NumOfMonths INT,BStatus VARCHAR(3),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS BillsDet (theId BIGINT,DetId INT AUTO_INCREMENT,COST DOUBLE,PDate DATETIME,PStatus VARCHAR(3),PRIMARY KEY(DetId,theId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ProductionTemplates (Id BIGINT AUTO_INCREMENT,TempString VARCHAR(50),theitemid VARCHAR(30),Quantity VARCHAR(30),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Tanks (Id BIGINT AUTO_INCREMENT,TanksString VARCHAR(30),Price DOUBLE,Size VARCHAR(30),AccId VARCHAR(30),ItemId VARCHAR(30),Omola DOUBLE,CDate DATETIME,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ConsignmentInvoice (Id BIGINT AUTO_INCREMENT,AccId VARCHAR(30),ItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,CDate DATETIME,DRId VARCHAR(30),CRId VARCHAR(30),MoneyId BIGINT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS UsersLog (Id BIGINT AUTO_INCREMENT,UserId INT,Mac VARCHAR(300),TDate DATETIME,Action VARCHAR(200),OPName TEXT,Title VARCHAR(200),refid BIGINT,LType VARCHAR(30),LData TEXT,LNote VARCHAR(300),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Taoria (Id BIGINT AUTO_INCREMENT,StudentId VARCHAR(30),Mark DOUBLE,LDate DATE,Result VARCHAR(10),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS itemsaccessory (theitemid VARCHAR(30),RefItemId VARCHAR(30),PRIMARY KEY(theitemid,RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";


            save += "CREATE TABLE IF NOT EXISTS itemdate (INum DOUBLE DEFAULT NULL,IDate datetime NOT NULL,ItemId varchar(100) NOT NULL,UsedINum DOUBLE DEFAULT NULL,PRIMARY KEY (IDate,ItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS TouchInvoiceItem(ItemParentString VARCHAR(50),theItemId VARCHAR(30),PRIMARY KEY(ItemParentString,theItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS EmployeePayment(Id BIGINT AUTO_INCREMENT,EmployeeId VARCHAR(30),NoHour DOUBLE,WorkPlace VARCHAR(50),Cost DOUBLE,MDate DATE,MoneyId BIGINT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS excelitems (itembarcode VARCHAR(100),itemname VARCHAR(100),itemtype VARCHAR(100),itemparent VARCHAR(100),itemsell VARCHAR(10),itembuy VARCHAR(10),itemquantity VARCHAR(10),itemchrange VARCHAR(10),itemengname VARCHAR(100)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS maintenancecar (MaintenanceId  BIGINT AUTO_INCREMENT,Cause  TEXT,Problem TEXT,Solution TEXT,Notes TEXT,State VARCHAR(10),StartDate DATE,EndDate DATE,ETCost DOUBLE,MoneyId BIGINT,AccId VARCHAR(30),ResourceId VARCHAR(30),ResourceString VARCHAR(300),status VARCHAR(50),Guarantor VARCHAR(100),PRIMARY KEY(MaintenanceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS itemsproduction (theitemid VARCHAR(30),quantity DOUBLE,RefItemId VARCHAR(30),PRIMARY KEY(theitemid,RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS NotesTypesPrivilege(NotesTypesID BIGINT,UserId INT,PRIMARY KEY(NotesTypesID,UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Lessons (Id BIGINT AUTO_INCREMENT,Tester VARCHAR(200),StudentId VARCHAR(30),Result VARCHAR(10),TrainerId VARCHAR(30),CarId VARCHAR(30),LDate DATE,Exam VARCHAR(10),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS ReportVariables (Id BIGINT AUTO_INCREMENT,ReportName VARCHAR(300),Cover VARCHAR(300),Footer  VARCHAR(300),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemShoes (theitemid VARCHAR(100),quantity DOUBLE,SColor VARCHAR(50),State Bool,RefItemId VARCHAR(30),PRIMARY KEY(theitemid,SColor,RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS itemshoesstages (StageName VARCHAR(100),Cost DOUBLE,MyItems TEXT,RefItemId VARCHAR(30),ID BIGINT AUTO_INCREMENT,PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemUnitEquivalent (id BIGINT AUTO_INCREMENT,itemunit VARCHAR(100),quantity DOUBLE,Barcode VARCHAR(10000),theitemid VARCHAR(30),OrderNum int,UNIQUE(itemunit,theitemid),PRIMARY KEY(id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS EmployeesSalaries (Id BIGINT AUTO_INCREMENT,EmpId VARCHAR(30) NOT NULL,TransDate DATE,Salary  DOUBLE,Note TEXT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS maintenancelog ( Id BIGINT AUTO_INCREMENT, ItemId VARCHAR(30), ItemString VARCHAR(300), ItemSerial VARCHAR(300), AccId VARCHAR(30), Status VARCHAR(50), Company VARCHAR(100), LogDate DATETIME, MaintId  BIGINT, PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS invoicesdata (theInvoiceId VARCHAR(30),DetId INT,IType VARCHAR(30),data1 TEXT,data2 TEXT,data3 TEXT,data4 TEXT,data5 TEXT,data6 TEXT,data7 TEXT,data8 TEXT,data9 TEXT,PRIMARY KEY(theinvoiceid,detid,IType)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS itemaccounts (itemaccountid VARCHAR(30),itemnote VARCHAR(100),itemprice DOUBLE,theitemid VARCHAR(30),PRIMARY KEY(itemaccountid,theitemid)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS dgvformat (UserId INT,DgvName VARCHAR(50),DgvString VARCHAR(300),DgvSize VARCHAR(100),colsorder VARCHAR(200) DEFAULT '',PRIMARY KEY(UserId,DgvName)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS itemunit (Id INT AUTO_INCREMENT,unitString VARCHAR(50),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS MyForms (Id INT AUTO_INCREMENT,FormString VARCHAR(50),Formtext VARCHAR(50),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemsGathering (theItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,UnitId BIGINT,RefItemId VARCHAR(30),PRIMARY KEY(theItemId, RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS maintenancenew (MaintenanceId  BIGINT AUTO_INCREMENT,Cause  TEXT,Problem TEXT,Solution TEXT,Notes TEXT,State VARCHAR(10),StartDate DATE,EndDate DATE,ETCost DOUBLE,MoneyId BIGINT,AccId VARCHAR(30),ItemId VARCHAR(30),ItemString VARCHAR(300),ItemSerial VARCHAR(300),status VARCHAR(50),Guarantor VARCHAR(100),theinvoiceid BIGINT,PRIMARY KEY(MaintenanceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS fingerprintvisit(accid VARCHAR(30) ,TransInfo DATETIME,PRIMARY KEY(accid,TransInfo)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS vacationsdays(EmpID VARCHAR(30) ,TransInfo1 DATETIME,TransInfo2 DATETIME,type VARCHAR(30),hierarchy VARCHAR(200),Accepted int DEFAULT 0,Cause VARCHAR(500),PRIMARY KEY(EmpID,TransInfo1,type)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS participation (PId BIGINT AUTO_INCREMENT,PType INT,AccountId VARCHAR(30),StartDate DATETIME,EndDate DATETIME,NumVisit INT,Cost Double,fingerprint LONGBLOB,fingersize INT,PRIMARY KEY(PId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            save += "CREATE TABLE IF NOT EXISTS MoneyProduction (MoneyId BIGINT AUTO_INCREMENT,MoneyType VARCHAR(20),MoneyString VARCHAR(300),MoneyDate DateTime,MoneyInsertDate DateTime,CurrId INT,CurrVal DOUBLE,MoneyUserId INT,TypeCNTR INT,MoneyNotes1 Varchar(1000),MoneyNotes2 Varchar(1000),MonayHand Varchar(30),MoneyPrjId BIGINT,FileId BIGINT,isActive CHAR(1),PRIMARY KEY(MoneyId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS MoneyDetProduction (MoneyId BIGINT,DetId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),MoneyDetString VARCHAR(300),MoneyDetType VARCHAR(300) DEFAULT '',MoneyPos DOUBLE,MoneyNeg DOUBLE,Checks BIGINT,theInvoiceId BIGINT,PRIMARY KEY(MoneyId,DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS InvoicesProduction(InvoiceId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),InvoiceNote TEXT,InvoiceDate DATETIME,GetDate DATETIME,InvoiceType VARCHAR(10),ManualId VARCHAR(20),MaintenanceId INT,ResourceId INT,totValue DOUBLE,TaxId INT,DiscountId INT,DiscountValue VARCHAR(15),theProjectId BIGINT,ImagesCount INT,PRIMARY KEY(InvoiceId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS InvoicesDetProduction(theInvoiceId BIGINT,DetId INT AUTO_INCREMENT,Quantity DECIMAL(30,6),Status VARCHAR(10),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(300),Col6 VARCHAR(300),SPCol7 VARCHAR(300),SPCol8 VARCHAR(300),SPCol9 VARCHAR(300),Size VARCHAR(300),Color VARCHAR(300),tSize VARCHAR(300),tQnts VARCHAR(300),UnitId BIGINT,Note1 VARCHAR(300),Note2 VARCHAR(300),InvCost VARCHAR(30),Price DOUBLE,StoreId INT DEFAULT 1,theItemId VARCHAR(100),Used DOUBLE,PRIMARY KEY(theInvoiceId,DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += " CREATE TABLE IF NOT EXISTS CarRent (ID BIGINT AUTO_INCREMENT, noofhours DOUBLE,ReturnDate DATETIME,DailyCharges DOUBLE,CarOutBy DATETIME,CarInBy DATETIME,CType INT,AddInfo VARCHAR(300),MoneyId BIGINT,AccId VARCHAR(300),ResId INT,outmeter INT,inmeter INT,rentstatus CHAR,paymentid VARCHAR(20),PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += " CREATE TABLE IF NOT EXISTS MoneyRent (ID BIGINT AUTO_INCREMENT, InsteadOfRenting DOUBLE,InsteadKM DOUBLE,Damage DOUBLE,Discount DOUBLE,TotBeforeVat DOUBLE,Vat DOUBLE,CarRentId BIGINT,PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += " CREATE TABLE IF NOT EXISTS keywords (ID BIGINT AUTO_INCREMENT, Word VARCHAR(300),PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += " CREATE TABLE IF NOT EXISTS suit (ID BIGINT AUTO_INCREMENT, SuitId VARCHAR(30),Pic text,ReserveDate DATETIME,Cmb_Type VARCHAR(2),Code VARCHAR(50),Cmb_Status VARCHAR(2),Description VARCHAR(400),PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += " CREATE TABLE IF NOT EXISTS moneyfile ( MoneyFileId BIGINT AUTO_INCREMENT, MFileType VARCHAR(30),Acc1 VARCHAR(100),Acc2 VARCHAR(100),Acc3 VARCHAR(100),FNumber VARCHAR(30),ImagesCount INT,FilesNames TEXT,NotesTypesID INT,NoteID VARCHAR(30),ONote TEXT,MID VARCHAR(100),isActive CHAR(1), PRIMARY KEY(MoneyFileId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS BanksAccounts(BanksAccountsId BIGINT AUTO_INCREMENT,BankCode VARCHAR(10),AccountId VARCHAR(30),BankId INT(11),AccountOwnerNo VARCHAR(100),ChId VARCHAR(10),PRIMARY KEY(BanksAccountsId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS CurrenyMovement(CurrenyMovementId BIGINT AUTO_INCREMENT,CurrId INT(11) NOT NULL,PrevVal DOUBLE,NextVal DOUBLE,DateOfMove DATETIME,PRIMARY KEY(CurrenyMovementId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Category_Account(Category_AccountId BIGINT AUTO_INCREMENT,Cat_user BIGINT(20),AccountId VARCHAR(30),Privilege VARCHAR(15),PRIMARY KEY(Category_AccountId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Category_User(Category_UserId BIGINT AUTO_INCREMENT,UserId BIGINT, PrivilegesCategoryID BIGINT,PRIMARY KEY(Category_UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS PrivilegesManager(PrivilegesManagerId BIGINT AUTO_INCREMENT,FormName VARCHAR(300), PrivilegesCategoryID BIGINT, ComponentName VARCHAR(300), PRIMARY KEY(PrivilegesManagerId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS PrivilegesCategories(CategoryID BIGINT AUTO_INCREMENT,CategoryString VARCHAR(300),PRIMARY KEY(CategoryID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS NotesTypes(NotesTypesID BIGINT AUTO_INCREMENT,NotesTypesString VARCHAR(300),NotesTypesDesc VARCHAR(300),NotesColor VARCHAR(20),UserId INT,isActive VARCHAR(1),PRIMARY KEY(NotesTypesID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS WorkSchedule(WorkScheduleID BIGINT AUTO_INCREMENT,userIDFrom INT,userIDTo INT,noteID BIGINT,taskChecked VARCHAR(1),activityDate Datetime, PRIMARY KEY(WorkScheduleID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS AccountTypes(AccountTypeId INT AUTO_INCREMENT,AccountTypeString VARCHAR(20) UNIQUE,DefParent varchar(30),canEdit VARCHAR(1),isEmp VARCHAR(1),isCash VARCHAR(1),islastprice VARCHAR(1),action1 VARCHAR(100),action2 VARCHAR(100),action3 VARCHAR(100),action4 VARCHAR(100),OrderNum INT, isActive VARCHAR(1),PRIMARY KEY(AccountTypeId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS AccountTitles(AccountTitleId INT AUTO_INCREMENT,AccountTitleString VARCHAR(20),AccountGender VARCHAR(1),isActive VARCHAR(1),PRIMARY KEY(AccountTitleId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Places(AddressId INT AUTO_INCREMENT,AddressString varchar(30),Privilege VARCHAR(15),isActive VARCHAR(1),PRIMARY KEY(AddressId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Currency(CurrId INT AUTO_INCREMENT,CurrStr VARCHAR(3),CurrString VARCHAR(20),CurrVal double,SuppCurr VARCHAR(5),isActive VARCHAR(1),PRIMARY KEY(CurrId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Stores(StoreId INT AUTO_INCREMENT,StoreString VARCHAR(50),DefAccount VARCHAR(30),SDefAccount VARCHAR(30),RBDefAccount VARCHAR(30),RSDefAccount VARCHAR(30),FDefAccount VARCHAR(30),isActive VARCHAR(1),PRIMARY KEY(StoreId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS PriceLists(PriceListId INT AUTO_INCREMENT,PriceListString VARCHAR(50),PriceListDesc VARCHAR(200),PriceListType VARCHAR(1),isActive VARCHAR(1),PRIMARY KEY(PriceListId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS DefBoxes( DefBoxesID BIGINT AUTO_INCREMENT,UserID INT,CurrID INT,Boxtype INT(1),AccID BIGINT,isActive VARCHAR(1),PRIMARY KEY(DefBoxesID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS CheckOwnB( CheckOwnBID BIGINT AUTO_INCREMENT,CheckOwnId BIGINT,CheckOwnDesc VARCHAR(300),BankID INT,isActive VARCHAR(1),PRIMARY KEY(CheckOwnBID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemsPrices(PriceListId INT, ItemId VARCHAR(30), SellPrice DOUBLE, BuyPrice DOUBLE, ItemUnit VARCHAR(100), Equation VARCHAR(500),PRIMARY KEY(PriceListId, ItemId,itemunit)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Taxes(TaxId INT AUTO_INCREMENT,TaxValue VARCHAR(20),AccountId VARCHAR(30),TaxType INT,TaxString VARCHAR(50),TaxDesc VARCHAR(200),isActive VARCHAR(1),PRIMARY KEY(TaxId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Discounts(DiscountId INT AUTO_INCREMENT,DiscountValue VARCHAR(20),BuyAccountId VARCHAR(30),SellAccountId VARCHAR(30),DiscountType INT,DiscountString VARCHAR(50),DiscountDesc VARCHAR(200),isActive VARCHAR(1),PRIMARY KEY(DiscountId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Projects(ProjectId BIGINT AUTO_INCREMENT,ProjectString VARCHAR(50),ProjectDescription VARCHAR(200),ProjectAcc VARCHAR(30),isActive VARCHAR(1),PRIMARY KEY(ProjectId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Resources(ResourceId INT AUTO_INCREMENT,ResourceString VARCHAR(50),ResourceF1 VARCHAR(50),ResourceF2 VARCHAR(50),ResourceF3 VARCHAR(50),ResourceF4 VARCHAR(50),ResourceF5 VARCHAR(50),ResourceF6 VARCHAR(50),ResourceF7 VARCHAR(50),ResourceType VARCHAR(50),ResourceAcc VARCHAR(30),ResourceItem VARCHAR(30),ResourceProject INT,isActive VARCHAR(1),PRIMARY KEY(ResourceID) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Users (UserId INT AUTO_INCREMENT,UserString VARCHAR(100),UserPassword VARCHAR(100),AUserPassword VARCHAR(100),LastDate DATETIME,LastPlace VARCHAR(100),UserPriv VARCHAR(1000),UserTen VARCHAR(100),DefStore VARCHAR(30),DefProject VARCHAR(30),DefCurrency VARCHAR(30),DefResource VARCHAR(30),DefMoneyBox VARCHAR(30),DefCheckInBox VARCHAR(30),DefCheckOutBox VARCHAR(30),DefDiscountInBox VARCHAR(30),DefDiscountOutBox VARCHAR(30),DefBuyBox VARCHAR(30),DefSellBox VARCHAR(30),DefCapitalAcc VARCHAR(30),DefMExchAcc VARCHAR(30),MinPriceList VARCHAR(30),BankAcc VARCHAR(30),theCategoryId BIGINT,ItemsRoot VARCHAR(30),isActive VARCHAR(1),PRIMARY KEY(UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Accounts(AccountId VARCHAR(30),AccountString VARCHAR(200),AccountType INT,ParentId VARCHAR(30),ChRange INT,AccountTitle INT,NameLang1 VARCHAR(200),NameLang2 VARCHAR(200),Identity VARCHAR(15),Passport VARCHAR(15),Nickname VARCHAR(30),SpecialId VARCHAR(20),BirthDate DATE,Gmail VARCHAR(100),Tel1 VARCHAR(30),Tel2 VARCHAR(15),Tel3 VARCHAR(15),Tel4 VARCHAR(15),AccountTels VARCHAR(1000),WorkTime VARCHAR(30),Email VARCHAR(100),Address INT,AccountAddress VARCHAR(1000),AccountNotes1 VARCHAR(1000),AccountNotes2 VARCHAR(1000),TransType VARCHAR(1),LastMoney DATE,LastZeroPoint BIGINT,Days VARCHAR(10),DefCurr INT,DefStore INT,DefPrc INT,DefTax INT,DefMin INT,DefSls VARCHAR(50),DefPrj BIGINT,MaxMoney DOUBLE,ReportNote VARCHAR(1000),VerifiedId VARCHAR(20),BankDetails VARCHAR(100),EmployeeId VARCHAR(30),IsActive VARCHAR(1),CalsaNexId VARCHAR(50),dates1 DATE,dates2 DATE,CustomType VARCHAR(3),Custom1 TEXT,PRIMARY KEY(AccountId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // The whole script is lowercased before running, so table and column names are created
            // in lowercase. On servers with case-sensitive table names, queries must then use
            // lowercase names. Sending many statements at once relies on AllowBatch=True in
            // ConnStringOpt.
            cmd1.CommandText = save.ToLower();
            cmd1.ExecuteNonQuery();
            // The second batch begins. Its order matters where one statement depends on a table
            // created earlier in the same batch.
            save = "";
            save += "CREATE TABLE IF NOT EXISTS Files (FileId BIGINT AUTO_INCREMENT,FileDesc VARCHAR(300),FileExt VARCHAR(10),FileType VARCHAR(10),AccountId VARCHAR(30),ItemId VARCHAR(30),MoneyId BIGINT,MoneyDetId BIGINT,FileDate DATETIME,FileNote Text,PRIMARY KEY(FileId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS SystemOptions (OptionId BIGINT,OptionVal TEXT,OptionDesc VARCHAR(100), hints VARCHAR(1000) DEFAULT '', PRIMARY KEY(OptionId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS Notes (NoteId BIGINT AUTO_INCREMENT,NoteType varchar(20),NoteManualId varchar(300),NoteCategory varchar(1),NoteTitle varchar(300),NoteUsers varchar(100),NoteAccountId VARCHAR(30),NoteRoomId INT,NoteF varchar(1),NoteDate1 Datetime,NoteDate2 DateTime,NoteDate3 DateTime,NoteF1 varchar(300),NoteF2 varchar(300),NoteF3 varchar(300),NoteF4 varchar(300),NoteF5 varchar(300),NoteF6 varchar(300),NoteF7 varchar(300),NoteF8 varchar(300),NoteF9 varchar(300),NoteF10 varchar(300),NoteF11 varchar(300),NoteF12 varchar(300),NoteF13 varchar(300),NoteBody Text,NotePriority INT,NoteChecked VARCHAR(1),NoteRepetition varchar(300),NoteFileExt varchar(5),NoteRefId BIGINT,PRIMARY KEY(NoteId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS `Groups` (GroupId INT AUTO_INCREMENT,GroupString VARCHAR(200) UNIQUE,GroupDescription VARCHAR(300),PRIMARY KEY(GroupId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS `GroupJoins` (GroupId  INT,AccountId VARCHAR(30),PRIMARY KEY(GroupId, AccountId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Banks (BankId INT AUTO_INCREMENT,BankString VARCHAR(100),BankNameEN VARCHAR(100),Location VARCHAR(100),BranchRequest BOOL DEFAULT FALSE,Code VARCHAR(10),PRIMARY KEY(BankId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // The unrenamed Money and MoneyDet definitions are added here, alongside the Money24
            // and MoneyDet24 copies made in the first batch.
            save += Money.StrQuery;
            save += MoneyDet.StrQuery;
            save += "CREATE TABLE IF NOT EXISTS ChecksDet (CheckId BIGINT AUTO_INCREMENT,MoneyId BIGINT,Status VARCHAR(10),CheckDate DATETIME,CheckValue DOUBLE,ChId VARCHAR(10),BankId INT,CheckString VARCHAR(50),CheckNote VARCHAR(1000),CheckBack VARCHAR(1000),BranchBank VARCHAR(100),Returned VARCHAR(200) DEFAULT '',AccountOwnerNo VARCHAR(100),RefId BIGINT,PRIMARY KEY(CheckId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Items(ItemId VARCHAR(30),ItemString VARCHAR(300),Barcode VARCHAR(10000),ItemType VARCHAR(30),ItemCost DOUBLE,itemunit VARCHAR(50),ItemParent VARCHAR(30),ItemDefStore INT,ItemMax INT,ItemMin1 INT,ItemMin2 INT,ExpDays INT,ItemNote TEXT,ChRange INT,Prop1 VARCHAR(1000),Prop2 VARCHAR(1000),Prop3 VARCHAR(1000),Prop4 VARCHAR(1000),Prop5 VARCHAR(1000),Prop6 VARCHAR(1000),Prop7 VARCHAR(1000),Prop8 VARCHAR(1000),Prop9 VARCHAR(1000),isActive VARCHAR(1),PRIMARY KEY(ItemId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ItemsTypes( ItemTypeId VARCHAR(30), ItemTypeString VARCHAR(30),  Tag1 VARCHAR(1),  Tag2 VARCHAR(1),  Tag3 VARCHAR(1),  Tag4 VARCHAR(1),  OrderNum INT,  IsActive VARCHAR(1), PRIMARY KEY(ItemTypeId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Orders(OrderId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),OrderNote TEXT,OrderDate DATETIME,GetDate DATETIME,CurrId INT,CurrVal DOUBLE,OrderType VARCHAR(10),ManualId VARCHAR(20),theUserId VARCHAR(150),OrderStatus INT,outdateId INT,NoteInVis TEXT,ImagesCount INT,PRIMARY KEY(OrderId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS OrdersDet(theOrderId BIGINT,DetId INT AUTO_INCREMENT,Quantity DECIMAL(30,6),Status VARCHAR(10),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(30),Col6 VARCHAR(30),SPCol7 VARCHAR(300),SPCol8 VARCHAR(300),SPCol9 VARCHAR(300),Size VARCHAR(300),Color VARCHAR(300),tSize VARCHAR(300),tQnts VARCHAR(300),UnitId BIGINT,Note1 VARCHAR(300),Note2 VARCHAR(300),InvCost VARCHAR(30),Cost DOUBLE,Price DOUBLE,StoreId INT DEFAULT 1,RefId INT DEFAULT 0 ,theUserId INT,theItemId VARCHAR(100),PRIMARY KEY(theOrderId,DetId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ArchivedOrders(OrderId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),OrderNote TEXT,OrderDate DATETIME,GetDate DATETIME,CurrId INT,CurrVal DOUBLE,OrderType VARCHAR(10),ManualId VARCHAR(20),theUserId VARCHAR(150),OrderStatus INT,outdateId INT,NoteInVis TEXT,ImagesCount INT,PRIMARY KEY(OrderId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ArchivedOrdersDet(theOrderId BIGINT,DetId INT AUTO_INCREMENT,Quantity DECIMAL(30,6),Status VARCHAR(10),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(30),Col6 VARCHAR(30),SPCol7 VARCHAR(300),SPCol8 VARCHAR(300),SPCol9 VARCHAR(300),Size VARCHAR(300),Color VARCHAR(300),tSize VARCHAR(300),tQnts VARCHAR(300),UnitId BIGINT,Note1 VARCHAR(300),Note2 VARCHAR(300),InvCost VARCHAR(30),Cost DOUBLE,Price DOUBLE,StoreId INT DEFAULT 1,RefId INT DEFAULT 0 ,theUserId INT,theItemId VARCHAR(100),PRIMARY KEY(theOrderId,DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Invoices(InvoiceId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),InvoiceNote TEXT,InvoiceDate DATETIME,GetDate DATETIME,InvoiceType VARCHAR(10),ManualId TEXT,MaintenanceId INT,ResourceId INT,totValue DOUBLE,TaxId INT,DiscountId INT,DiscountValue VARCHAR(15),theProjectId BIGINT,ImagesCount INT,PRIMARY KEY(InvoiceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // Invoices and InvoicesDet must be created before the LIKE copies that follow them,
            // because CREATE TABLE ... LIKE needs its source table to exist when the statement
            // runs.
            save += "CREATE TABLE IF NOT EXISTS InvoicesDet(theInvoiceId BIGINT,DetId INT AUTO_INCREMENT,Quantity DECIMAL(30,6),Status VARCHAR(10),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(300),Col6 VARCHAR(300),SPCol7 VARCHAR(300),SPCol8 VARCHAR(300),SPCol9 VARCHAR(300),Size VARCHAR(300),Color VARCHAR(300),tSize VARCHAR(300),tQnts VARCHAR(300),UnitId BIGINT,Note1 VARCHAR(300),Note2 VARCHAR(300),InvCost VARCHAR(30),Price DOUBLE,StoreId INT DEFAULT 1,theItemId VARCHAR(100),Used DOUBLE,PRIMARY KEY(theInvoiceId,DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // The orders that the print service (008_AlveTro) and the notices read, in the shape of invoices.
            save += "CREATE TABLE IF NOT EXISTS invoices2 LIKE Invoices;CREATE TABLE IF NOT EXISTS invoicesdet2 LIKE InvoicesDet;";
            save += "CREATE TABLE IF NOT EXISTS ItemsLastPrices(theAccountId VARCHAR(30),theItemId VARCHAR(30),Cost DOUBLE,Field1 DOUBLE,ItemUnit VARCHAR(100),PRIMARY KEY(theAccountId, theItemId,itemunit) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // The FOREIGN KEY clauses are accepted but not enforced under MyISAM. Deleting or
            // renaming an account does not cascade into this table.
            save += "Create Table IF NOT EXISTS AccountRelations (AccountID  VARCHAR(30),AccRelated_ID  VARCHAR(30),RelationName  VARCHAR(30),PRIMARY KEY(AccountID,AccRelated_ID),FOREIGN KEY (AccountID) REFERENCES Accounts(AccountID) ON UPDATE CASCADE ON DELETE CASCADE,FOREIGN KEY (AccRelated_ID) REFERENCES Accounts(AccountID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS SalariesSystems (SID  INT NOT NULL,HourPay  DOUBLE,AddHourFactor DOUBLE,PRIMARY KEY(SID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS Employees (EmployeeId  VARCHAR(30) NOT NULL ,EmployeeString VARCHAR(200) NOT NULL, hierarchy VARCHAR(200),NumOfChildren  INT,CostPerHour  Double,Relathionship  CHAR,Salary Double, GrpID INT, AttendanceID  INT,ProjectId  BIGINT,fingerprint text,fingersize INT,PRIMARY KEY(EmployeeId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS EmployeesReport (EmployeeId  VARCHAR(30) NOT NULL ,Month INT NOT NULL, Score Double NOT NULL, PRIMARY KEY(EmployeeId,Month)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS EmployeesEvaluationPar (ParId  Int NOT NULL  AUTO_INCREMENT,ParString VARCHAR(200) NOT NULL, ParDescription VARCHAR(200) , ParWieght Double, isActive VARCHAR(1),PRIMARY KEY(ParId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS EmployeesEvaluationDetails (EmployeeId  VARCHAR(30) NOT NULL ,Month INT NOT NULL, ParId INT NOT NULL, ParValue Double, Note  VARCHAR(150) ,PRIMARY KEY(EmployeeId,Month,ParId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS EmployeesEvaluationResults (EmployeeId  VARCHAR(30) NOT NULL ,Month INT NOT NULL, Result Double, Positives VARCHAR(200), Negatives VARCHAR(200), PRIMARY KEY(EmployeeId,Month)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS maintenance (MaintenanceId  BIGINT AUTO_INCREMENT,Cause  Text,Problem Text,Solution Text,Notes Text,State VARCHAR(10),StartDate DATE,EndDate DATE,ETCost Double,ETTime VARCHAR(10),ResourceId INT,PRIMARY KEY(MaintenanceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS MaintenanceEmployees (MaintEmpId  BIGINT AUTO_INCREMENT,Mdate DATE,StartHour TIME,EndHour TIME,TCost VARCHAR(30),MaintenanceId INT,EmpID VARCHAR(30),isActive VARCHAR(1),PRIMARY KEY(MaintEmpId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Words( WordId VARCHAR(100), LangId VARCHAR(30),  WordString VARCHAR(200),  type VARCHAR(100), PRIMARY KEY(WordID,LangId,type)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS CostsDet(theInvoiceId BIGINT,DetId INT AUTO_INCREMENT,Quantity DECIMAL(30,6),Cost DOUBLE,Price DOUBLE,theItemId VARCHAR(100),relatedInvoiceId BIGINT DEFAULT 0,relatedDetId INT DEFAULT 0,PRIMARY KEY(DetId,theInvoiceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Styling( StyleId VARCHAR(30), x INT,  y INT,  Color INT,  Size VARCHAR(1),  styleIcon VARCHAR(35),  FORM VARCHAR(35),  styleString VARCHAR(35),  Page INT,  Fun VARCHAR(35),  StyleApp INT, PRIMARY KEY(StyleId,x,y,Page,Fun)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Privileges(PrivilegeId VARCHAR(30),theCategoryId BIGINT,PrivilegeVal VARCHAR(50),PrivilegeDesc VARCHAR(100),PRIMARY KEY(PrivilegeId,theCategoryId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS AccountSearchers(SearcherId VARCHAR(30),SearcherType VARCHAR(110),PRIMARY KEY(SearcherId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Holidays(HolidayId INT AUTO_INCREMENT,Description VARCHAR(30),Date DATE,SysId INT,PRIMARY KEY(HolidayId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Breaks(BreakId INT AUTO_INCREMENT,Start DATETime,END DATETime,Type INT,SysId INT,PRIMARY KEY(BreakId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS Production(ProductionId BIGINT AUTO_INCREMENT,ProductionString VARCHAR(300),InvoiceBuyId BIGINT,InvoiceSellId BIGINT,CostMoneyId BIGINT,ProductionDate DATETIME,Note TEXT,IsActive CHAR(1),PRIMARY KEY(ProductionId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // The partition and item-serial tables come from their own builders, which return
            // ready-made SQL appended to this batch.
            save += ItemPartition.CreatePartitionMYSQLQuery();
            save += ItemSerial.CreateItemSerialMYSQLQuery();
            save += "CREATE TABLE IF NOT EXISTS TransferItems(TransferItemId BIGINT AUTO_INCREMENT,TransferItemString VARCHAR(300),InvoiceBuyId BIGINT,InvoiceSellId BIGINT,TransferItemDate DATETIME,Note TEXT,IsActive CHAR(1),PRIMARY KEY(TransferItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS GeneralInsurances(InsuranceId BIGINT AUTO_INCREMENT,InsuranceString VARCHAR(300),ClientAccountId VARCHAR(30),IncomeAccountId VARCHAR(30),MoneyInId BIGINT,MoneyInsuranceId BIGINT,InsuranceDate DATETIME,StartDate DATETIME,EndDate DATETIME,InsuranceType VARCHAR(30),InsuranceAmount DOUBLE,InstallmentValue DOUBLE,Note TEXT,IsActive CHAR(1),PRIMARY KEY(InsuranceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS attendancesystems (AttendanceID  INT NOT NULL AUTO_INCREMENT,AttendanceString  VARCHAR(30),AttendanceType  INT UNIQUE,StartHour  TIME,EndHour TIME,StartBreak TIME,EndBreak TIME,BeforeStart BOOL,ForceBreak BOOL,Substitute BOOL,TotalMinutes INT,OverTimeFactor DOUBLE,TempStartHour  TIME,TempEndHour TIME,TempStartBreak TIME,TempEndBreak TIME,TempBeforeStart BOOL,TempForceBreak BOOL,TempSubstitute BOOL,TempTotalMinutes INT,TempOverTimeFactor DOUBLE,TempStartDate DATE,TempEndDate DATE,isActive VARCHAR(1),LateAfter INT,ExtraAfter INT,PRIMARY KEY(AttendanceID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS HrAttSystems (SysId INT NOT NULL AUTO_INCREMENT,SysString  VARCHAR(30),SysType INT ,StartHour  TIME,EndHour TIME,BeforeStart BOOL,Substitute BOOL,NumHoldayDays VARCHAR(10),TotalMinutes INT,OverTimeFactor DOUBLE,NumDay INT,NumVacDay INT,NumVacSick INT,isActive VARCHAR(1),isRamadanActive VARCHAR(1),LateAfter Int,ExtraAfter Int,StartDateRam  DATETIME,EndDateRam DATETIME,StartHourRam  TIME,EndHourRam TIME,TotalMinutesRam INT,MaxWorkMinutes INT,ShiftMinutes INT,RamShiftMinutes INT,plusholday INT,costbymonth BOOL,ComputeVac BOOL,StartHolidayDate DATETIME,WeakHolidays VARCHAR(10),OverDaysTimeFactor DOUBLE,PRIMARY KEY(SysId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS HrAttReady (EmpID  VARCHAR(30) ,TDate  DATE,StartHour  DATETIME,EndHour DATETIME,TotalMinutes INT,OverTime INT,MinsTime INT,TotalBreakMinutes INT,ShiftMinutes INT,Edited VARCHAR(1),Processed VARCHAR(1),Complete VARCHAR(1),Holiday VARCHAR(1),PRIMARY KEY(EmpID, TDate),FOREIGN KEY (EmpID) REFERENCES Employees(EmployeeId) ON UPDATE CASCADE ON DELETE CASCADE) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS HrAttNotReady (EmpID  VARCHAR(30) ,TransInfo  DATETIME,ShiftMinutes  INT,Edited  VARCHAR(30) ,InOuttype  VARCHAR(10) ,Processed VARCHAR(1) ,AttSysID INT(11) ,PRIMARY KEY(EmpID,TransInfo)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            save += "CREATE TABLE IF NOT EXISTS AndroidProfiles (ProfileID BIGINT(20) NOT NULL AUTO_INCREMENT,ProfileString VARCHAR(255) NOT NULL,users VARCHAR(150) ,PRIMARY KEY(ProfileID,ProfileString)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS AndroidSystemOptions (ProfileID BIGINT(20) NOT NULL,OptionID BIGINT(20) NOT NULL,OptionVal VARCHAR(1000),OptionDesc VARCHAR(100),OptionHint VARCHAR(1000) DEFAULT '' ,PRIMARY KEY(ProfileID, OptionID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += " CREATE TABLE IF NOT EXISTS taxcalculations (type char(3),id BIGINT,year INT, month INT, PRIMARY KEY(type,id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS OrderEmployees (Id BIGINT AUTO_INCREMENT,InvoiceId BIGINT,NoteId VARCHAR(30),EmpId VARCHAR(30),Quantity DOUBLE,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS OrderConnect (OrderId BIGINT,ConnectedOrderId BIGINT,PRIMARY KEY(OrderId,ConnectedOrderId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            // The report tables come already lowercased from AddReportTables. Lowercasing them
            // again below changes nothing.
            save += AddReportTables();

            cmd1.CommandText = save.ToLower();
            cmd1.ExecuteNonQuery();
            // Runs only after both batches have succeeded, so the default accounts are inserted
            // into tables that exist.
            DefValues.createDefAccounts();

            // A row with OptionId 1 marks a schema that has already been seeded. When it is
            // present, the default options and privileges are not loaded again and listusers is
            // left unchanged.
            cmd1.CommandText = "select * from systemoptions where OptionId = 1";
            MySqlDataReader dr = cmd1.ExecuteReader();
            bool CreateDefault = true;
            if (dr.Read())
                CreateDefault = false;
            dr.Close();
            if (CreateDefault)
            {
                // The user list is captured for CreateLogDataBase before the default options and
                // privileges are loaded.
                listusers = Users.AllUsers();
                SystemOptions.loadDefOptions_and_Privileges();
            }

            try
            {
                // Switches the session to the server's system schema, then updates the root
                // account's password and grants it all privileges from any host ('%'). Any error
                // is ignored, so a server that rejects these statements still completes database
                // creation.
                cmd1.CommandText = "USE mysql;UPDATE mysql.user SET PASSWORD=PASSWORD('CHANGE_ME_ROOT_PASSWORD') WHERE USER='root'; GRANT ALL PRIVILEGES ON *.* TO 'root'@'%' WITH GRANT OPTION;FLUSH PRIVILEGES;";
                cmd1.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
            // createDataBase ends with con1 closed, and still set to the system schema after the
            // USE above. Callers must run openConnection again before the main connections are
            // used.
            con1.Close();
        }

        #region LOG DATABASE REGION HERE
        /// <summary>
        /// Opens ConLog on the log database and reports its state: "yes" when the database has at
        /// least one table, "Table" when it exists but is empty, and otherwise the driver's
        /// message. A missing database makes Open throw, so that case returns a message rather than
        /// "Table".
        /// </summary>
        public static string OpenLogConnection()
        {
            string y = "";
            string MyConString = "SERVER= " + GlobalVars.theDBHost +
                ";DATABASE=" + GlobalVars.TheLogDbName + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + GlobalVars.theDBPassword + "';" + ConnStringOpt;

            // The previous ConLog and CmdLog objects are simply replaced by new ones.
            ConLog = null;
            CmdLog = null;
            ConLog = new MySqlConnection(MyConString);
            CmdLog = ConLog.CreateCommand();

            MySqlDataReader DR = null;

            try
            {
                ConLog.Open();
                y = "yes";

                // Counts the tables of the log schema through information_schema. The schema name
                // is taken from GlobalVars.TheLogDbName and placed inside the quoted literal.
                CmdLog.CommandText = "SELECT COUNT(*) FROM information_schema.tables WHERE table_schema = '" + GlobalVars.TheLogDbName + "';";
                DR = CmdLog.ExecuteReader();

                // Zero tables means the database exists but has never been built, which callers
                // see as "Table". For example, a freshly created empty log database gives a count
                // of 0 and this answer.
                if (DR.Read() && DR.GetInt32(0) == 0)
                    y = "Table";
            }
            catch (Exception e)
            {
                // For example, when the log database does not exist the open fails and its error
                // message is returned instead of "Table".
                y = e.Message;
            }
            finally
            {
                DR?.Close();
            }

            return y;
        }

        /// <summary>
        /// Creates the log database and all log tables, then seeds log options for each user
        /// captured by createDataBase. With isFirst, it connects to the system schema using the
        /// password in xxx. Otherwise CmdLog must already exist, for example from
        /// OpenLogConnection. The log connection is always torn down at the end.
        /// </summary>
        public static void CreateLogDataBase(string dbName, bool isFirst = false, string xxx = "")
        {
            if (isFirst)
            {
                string MyConString = "SERVER= " + GlobalVars.theDBHost +
                       ";DATABASE=mysql" + ";" + "UID=" + GlobalVars.theDBUser + ";" + "PASSWORD='" + xxx + "';" + ConnStringOpt;
                ConLog = new MySqlConnection(MyConString);
                CmdLog = ConLog.CreateCommand();
                ConLog.Open();
            }

            // Like the main database, dbName is placed in the statement as written and the
            // database is created only if absent.
            CmdLog.CommandText = "CREATE DATABASE IF NOT EXISTS " + dbName + " CHARACTER SET utf8 COLLATE utf8_general_ci;";
            CmdLog.ExecuteNonQuery();
            CmdLog.CommandText = "use " + dbName + ";";
            CmdLog.ExecuteNonQuery();

            // The empty suffix makes CreateLogTableString include the shared UsersLog, logOptions
            // and logMonitor tables along with the per-entity log tables.
            CreateLogTableString();

            // Users are only available when createDataBase seeded defaults earlier in this
            // process. Otherwise no log options are inserted.
            if (listusers != null)
            {
                for (int i = 0; i < listusers.Count; i++)
                {
                    // Each user gets the option codes I, O, M and W. Every user other than 1 also
                    // lists user 1 in UserMonitor. For users 1, 2 and 3, user 1 gets an empty
                    // monitor list while users 2 and 3 each get [1].
                    var monitor = new LogOptions();
                    monitor.UserId = listusers[i].UserId;
                    monitor.Options.Add("I");
                    monitor.Options.Add("O");
                    monitor.Options.Add("M");
                    monitor.Options.Add("W");

                    if (listusers[i].UserId != 1)
                        monitor.UserMonitor.Add(1);

                    monitor.Insert();
                }
            }

            // The connection is disposed before Close, and both fields are then nulled. Any later
            // log work needs OpenLogConnection first.
            ConLog.Dispose();
            CmdLog.Dispose();
            ConLog?.Close();
            CmdLog = null;
            ConLog = null;
        }

        /// <summary>
        /// Creates the log tables on CmdLog, which must be open on the log database. Each
        /// per-entity log table mirrors its main table and adds a LogId column to its primary key,
        /// so one invoice, order, money entry, check or note can keep many logged versions.
        /// </summary>
        public static void CreateLogTableString(string Suffix = "")
        {
            // Surrounding spaces are dropped, so " _a " and "_a" name the same tables. The
            // argument must not be null, because Trim is called on it directly.
            Suffix = Suffix.Trim();
            string save = "";
            // The shared UsersLog, logOptions and logMonitor tables exist once, without a suffix.
            // They are created only for the empty suffix, while the per-entity log tables below
            // are created for every suffix.
            if (string.IsNullOrWhiteSpace(Suffix))
            {
                save += "CREATE TABLE IF NOT EXISTS UsersLog" + Suffix + " (Id BIGINT AUTO_INCREMENT,UserId INT,Mac VARCHAR(300),TDate DATETIME,Action VARCHAR(200),OPName TEXT,Title VARCHAR(200),refid BIGINT,LType VARCHAR(30),LData TEXT,LNote VARCHAR(300),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                save += "CREATE TABLE IF NOT EXISTS logOptions" + Suffix + " (  `UserId` INT(11),  `Options` VARCHAR(150),  `UserMonitor` VARCHAR(150),  PRIMARY KEY(UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                save += "CREATE TABLE IF NOT EXISTS logMonitor" + Suffix + " (  LogId BIGINT(20),  UserId INT(11),  PRIMARY KEY(LogId, UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            }
            // The suffix is appended to each table name. For example, a suffix of "_a" creates
            // invoiceslog_a after lowercasing.
            save += "CREATE TABLE IF NOT EXISTS InvoicesLog" + Suffix + " (InvoiceId BIGINT ,LogId BIGINT ,theAccountId VARCHAR(30),InvoiceNote TEXT,InvoiceDate DATETIME,GetDate DATETIME,InvoiceType VARCHAR(10),ManualId VARCHAR(20),MaintenanceId INT,ResourceId INT,totValue DOUBLE,TaxId INT,DiscountId INT,DiscountValue VARCHAR(15),theProjectId BIGINT,ImagesCount INT,PRIMARY KEY(InvoiceId ,LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS InvoicesDetLog" + Suffix + " (theInvoiceId BIGINT,DetId INT ,LogId BIGINT,Quantity DECIMAL(30,6),Status VARCHAR(10),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(300),Col6 VARCHAR(300),SPCol7 VARCHAR(300),SPCol8 VARCHAR(300),SPCol9 VARCHAR(300),Size VARCHAR(300),Color VARCHAR(300),tSize VARCHAR(300),tQnts VARCHAR(300),UnitId BIGINT,Note1 VARCHAR(300),Note2 VARCHAR(300),InvCost VARCHAR(30),Price DOUBLE,StoreId INT DEFAULT 1,theItemId VARCHAR(100),Used DOUBLE,PRIMARY KEY(theInvoiceId, DetId ,LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS OrdersLog" + Suffix + " (OrderId BIGINT ,LogId BIGINT ,theAccountId VARCHAR(30),OrderNote TEXT,OrderDate DATETIME,GetDate DATETIME,CurrId INT,CurrVal DOUBLE,OrderType VARCHAR(10),ManualId VARCHAR(20),theUserId VARCHAR(150),OrderStatus INT,outdateId INT,NoteInVis TEXT,ImagesCount INT,PRIMARY KEY(OrderId , LogId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS OrdersDetLog" + Suffix + " (theOrderId BIGINT,DetId INT AUTO_INCREMENT,LogId BIGINT,Quantity DECIMAL(30,6),Status VARCHAR(10),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(30),Col6 VARCHAR(30),SPCol7 VARCHAR(300),SPCol8 VARCHAR(300),SPCol9 VARCHAR(300),Size VARCHAR(300),Color VARCHAR(300),tSize VARCHAR(300),tQnts VARCHAR(300),UnitId BIGINT,Note1 VARCHAR(300),Note2 VARCHAR(300),InvCost VARCHAR(30),Cost DOUBLE,Price DOUBLE,StoreId INT DEFAULT 1,RefId INT DEFAULT 0 ,theUserId INT,theItemId VARCHAR(100),PRIMARY KEY(theOrderId,DetId , LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS MoneyLog" + Suffix + " (MoneyId BIGINT ,LogId BIGINT ,MoneyType VARCHAR(20),MoneyString VARCHAR(300),MoneyDate DateTime,MoneyInsertDate DateTime,CurrId INT,CurrVal DOUBLE,MoneyUserId INT,TypeCNTR INT,MoneyNotes1 text,MoneyNotes2 text,MonayHand text,MoneyPrjId BIGINT,FileId BIGINT,isActive CHAR(1),PRIMARY KEY(MoneyId , LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS MoneyDetLog" + Suffix + " (MoneyId BIGINT,LogId BIGINT ,DetId BIGINT ,theAccountId VARCHAR(30),MoneyDetString VARCHAR(300),MoneyDetType VARCHAR(300) DEFAULT '',MoneyPos DOUBLE,MoneyNeg DOUBLE,Checks BIGINT,theInvoiceId BIGINT,PRIMARY KEY(MoneyId, DetId  , LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS CostsDetLog" + Suffix + " (theInvoiceId BIGINT,LogId BIGINT ,DetId INT ,Quantity DECIMAL(30,6),Cost DOUBLE,Price DOUBLE,theItemId VARCHAR(100),relatedInvoiceId BIGINT DEFAULT 0,relatedDetId INT DEFAULT 0,PRIMARY KEY(theInvoiceId, DetId , LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "CREATE TABLE IF NOT EXISTS ChecksDetlog" + Suffix + " (  CheckId BIGINT, LogId BIGINT(20) , MoneyId BIGINT, STATUS VARCHAR(10), CheckDate DATETIME, CheckValue DOUBLE, ChId VARCHAR(10), BankId INT, CheckString VARCHAR(50), CheckNote VARCHAR(1000), CheckBack VARCHAR(1000), BranchBank VARCHAR(100), Returned VARCHAR(200) DEFAULT '', AccountOwnerNo VARCHAR(100), LogCurrValue DOUBLE, RefId BIGINT, PRIMARY KEY(CheckId, LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            save += "Create Table IF NOT EXISTS Noteslog" + Suffix + "(NoteId BIGINT AUTO_INCREMENT, LogId BIGINT(20) ,NoteType varchar(20),NoteManualId varchar(300),NoteCategory varchar(1),NoteTitle varchar(300),NoteUsers varchar(100),NoteAccountId VARCHAR(30),NoteRoomId INT,NoteF varchar(1),NoteDate1 Datetime,NoteDate2 DateTime,NoteDate3 DateTime,NoteF1 varchar(300),NoteF2 varchar(300),NoteF3 varchar(300),NoteF4 varchar(300),NoteF5 varchar(300),NoteF6 varchar(300),NoteF7 varchar(300),NoteF8 varchar(300),NoteF9 varchar(300),NoteF10 varchar(300),NoteF11 varchar(300),NoteF12 varchar(300),NoteF13 varchar(300),NoteBody Text,NotePriority INT,NoteChecked VARCHAR(1),NoteRepetition varchar(300),NoteFileExt varchar(5),NoteRefId BIGINT,PRIMARY KEY(NoteId, LogId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            // Like the main schema, the script is lowercased and sent as one batch, which relies
            // on AllowBatch=True.
            CmdLog.CommandText = save.ToLower();
            CmdLog.ExecuteNonQuery();
        }
        #endregion
        public static string ConnStringOpt = @";charset=utf8; Connection Timeout=30;Default Command Timeout=600;Keepalive=60;SslMode=Preferred;AllowPublicKeyRetrieval=True;AllowUserVariables=True;AllowBatch=True;Pooling=true;ConnectionReset=false;AutoEnlist=false;";

        #region Report parts
        /// <summary>
        /// Returns the CREATE TABLE statements for the report definitions, their fields, and
        /// per-user overrides of both. The allowed values of each ENUM column come from
        /// Enums.GetEnumData for the matching enum type, so adding a member to one of those enums
        /// changes the column definition only for tables created afterwards.
        /// </summary>
        public static string AddReportTables()
        {
            string reportsQueries = " CREATE TABLE IF NOT EXISTS Reports ( Id BIGINT NOT NULL AUTO_INCREMENT ,  ReportName VARCHAR(100),  Header VARCHAR(100),  IsAutoGenerated TINYINT(1),  DataSorce  VARCHAR(1000),  Tags VARCHAR(200),  Priority DOUBLE,  RectangleRowCount INT(11) ,  RectangleColumnCount INT(11) ,  PRIMARY KEY (Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // Each enum(...) list is filled from the named enum type when the script is built, and
            // ends up lowercased along with the rest of the statement.
            reportsQueries = reportsQueries + " CREATE TABLE IF NOT EXISTS ReportsFields( Id BIGINT NOT NULL AUTO_INCREMENT , ReportId BIGINT NOT NULL, FieldName VARCHAR(200), Type enum(" + Enums.GetEnumData(typeof(Enums.DataType)) + "), Position VARCHAR(50), FilterBy enum(" + Enums.GetEnumData(typeof(Enums.QueryFilter)) + "), DefaultFilter enum(" + Enums.GetEnumData(typeof(Enums.Comparison)) + "), RefSum VARCHAR(200), DefaultValueExpression VARCHAR(50), DefaultShow TINYINT(1), DefaultTitle VARCHAR(150), InfoFilter VARCHAR(50), Format VARCHAR(100), OrderField  INT(10), OrderFilter  INT(10), PRIMARY KEY (Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            reportsQueries = reportsQueries + " CREATE TABLE IF NOT EXISTS ReportFieldsSpecificationsForUser( Id BIGINT NOT NULL AUTO_INCREMENT , ReportFieldId BIGINT NOT NULL, UserId INT(11) NOT NULL, CustomizeName VARCHAR(50), Title VARCHAR(50), ShowInReport  TINYINT(1), OrderInReport INT(10), Width DOUBLE, TextAlign enum(" + Enums.GetEnumData(typeof(Enums.TextAlign)) + ") ,  Position VARCHAR(10), Orderby enum(" + Enums.GetEnumData(typeof(Enums.OrderBy)) + ") ,  DefaultFilter enum(" + Enums.GetEnumData(typeof(Enums.Comparison)) + "), PRIMARY KEY (Id , UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            reportsQueries = reportsQueries + " CREATE TABLE IF NOT EXISTS ReportSpecificationsForUser(  Id BIGINT NOT NULL AUTO_INCREMENT ,  ReportId BIGINT NOT NULL,  UserId INT(11) NOT NULL, PageType enum(" + Enums.GetEnumData(typeof(Enums.PaperType)) + "), PageLayout  enum(" + Enums.GetEnumData(typeof(Enums.PaperLayout)) + "), PaperSetting VARCHAR(100),  Header VARCHAR(100), CustomizeName VARCHAR(100), Cover VARCHAR(100), Footer VARCHAR(100), MarginTop DOUBLE, MarginBottom DOUBLE, MarginLeft DOUBLE, MarginRight DOUBLE, RectangleRowCount INT(11) ,  RectangleColumnCount INT(11) ,  PRIMARY KEY (Id , UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            // The lowercasing covers both the table names and the generated enum value lists.
            return reportsQueries.ToLower();
        }
        #endregion
    }
}
