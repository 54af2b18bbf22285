/*
 * Upgrades the database schema and stored options one numbered step at a time, for steps 1019
 * through 1039. Each click handler runs its SQL through the shared command object
 * Classes.Database.MySQLClass.cmd1 by setting CommandText and then calling ExecuteNonQuery. It
 * then records its own number under "SQL-Version" through SystemOptions.StoreOneOption, sets
 * GlobalVars.ForceClose and restarts the application. Later steps build on earlier ones: step 1026
 * drops and recreates the checkownb table from step 1022, step 1030 widens and adds columns near
 * those from step 1023, and step 1036 renames an option written in step 1024. Statements wrapped
 * in an empty catch are skipped on failure, and the step still records its version. A failing
 * statement with no surrounding try stops the handler before the version is stored.
 */
using System;
using System.Data.Common;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Step 1019 seeds three account-searcher entries and writes the attendance options. None
        /// of its statements is guarded, so any exception leaves "SQL-Version" unchanged and the
        /// application keeps running.
        /// </summary>
        void B1019_Click(object sender, EventArgs e)
        {
            Classes.AccountSearchers accDB = new Classes.AccountSearchers();
            // Each AccountSearchers instance is built with a name and "1" and inserted at once.
            // The variable is reassigned between inserts, so the three records Buy, Sell and
            // Machine are written in that order.
            accDB = new Classes.AccountSearchers("Buy", "1");
            accDB.insert();

            accDB = new Classes.AccountSearchers("Sell", "1");
            accDB.insert();

            accDB = new Classes.AccountSearchers("Machine", "1");
            accDB.insert();

            // totalval starts as an empty string. If GetVal throws, the empty catch leaves it
            // empty, the comparison below is false and no options are written.
            string totalval = "";
            try
            {
                totalval = Classes.Database.SystemOptions.GetVal("Attendace-FilePath");
            }
            catch { }
            // The two options are written only when GetVal returned exactly "9999". Any other
            // value, including the empty default, skips both REPLACE statements.
            if (totalval.Equals("9999"))
            {
                // The numeric literal 0018 is stored as 18, so these rows take ids 18 and 19. Both
                // are written with an empty value.
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0018, '', 'Attendance-FilePath');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0019, '', 'Attendance-FileFormat');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }

            // The version is stored only after every statement above has succeeded, because this
            // handler has no try around them.
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1019", null);

            // ForceClose is set before Restart, so the flag is already true when the form closes
            // for the restart.
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1020 creates the defboxes table. CREATE TABLE IF NOT EXISTS makes a rerun harmless,
        /// but a failure here throws before the version is recorded.
        /// </summary>
        void B1020_Click(object sender, EventArgs e)
        {
            Classes.Database.MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS defboxes("
                + " DefBoxesID INT AUTO_INCREMENT,"
                + "UserID INT,"
                + "CurrID INT,"
                + "Boxtype INT(1),"
                + "AccID BIGINT,"
                + "isActive VARCHAR(1),"
                + "PRIMARY KEY(DefBoxesID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;"
                + "";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1020", null);

            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1021 adds four one-character tag columns to itemstypes and writes the multi-barcode
        /// option.
        /// </summary>
        void B1021_Click(object sender, EventArgs e)
        {
            try
            {
                // Each column is placed AFTER the one added just before it, so the order matters:
                // Tag2 needs Tag1 to exist. If any ALTER throws, for example because the column
                // already exists on a rerun, the rest of this try is skipped, including the
                // UPDATE.
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE itemstypes ADD Tag1 VARCHAR(1) AFTER ItemTypeString;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE itemstypes ADD Tag2 VARCHAR(1) AFTER Tag1;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE itemstypes ADD Tag3 VARCHAR(1) AFTER Tag2;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE itemstypes ADD Tag4 VARCHAR(1) AFTER Tag3;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                // Sets every existing row's four tags to 1. It runs only when all four ALTERs
                // succeeded in this same try.
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE itemstypes SET tag1 = 1, tag2= 1, tag3=1, tag4=1;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            // The lookup key here is "Attendace-FilePath", but the row written below is
            // "Items-MultiBarcode" with id 20. It is inserted only when that lookup returns
            // "9999".
            string totalval = "";
            try
            {
                totalval = Classes.Database.SystemOptions.GetVal("Attendace-FilePath");
            }
            catch { }
            if (totalval.Equals("9999"))
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0020, 'Y', 'Items-MultiBarcode');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1021", null);

            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1022 creates checkownb and adds the "Checks-Move" privilege. It has no try, so a
        /// failed statement stops the step before the version is stored.
        /// </summary>
        void B1022_Click(object sender, EventArgs e)
        {
            // This checkownb layout, with a BankId column, is later dropped and rebuilt by step
            // 1026.
            Classes.Database.MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS checkownb("
            + " CheckOwnBID BIGINT AUTO_INCREMENT,"
            + "CheckOwnId BIGINT,"
            + "BankId INT,"
            + "isActive VARCHAR(1),"
            + "PRIMARY KEY(CheckOwnBID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;"
            + "";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            // Writes a 'T' row for 1 and an 'F' row for 2 under the same privilege name. The same
            // pattern is used in step 1033.
            Classes.Database.MySQLClass.cmd1.CommandText = "Replace into privileges values('Checks-Move', 1, 'T', 'Can move checks');"
            + "";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            Classes.Database.MySQLClass.cmd1.CommandText = "Replace into privileges values('Checks-Move', 2, 'F', 'Can not move checks');"
            + "";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1022", null);

            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1023 adds a user id column to the order detail tables and turns the order tables'
        /// user id into text. Each table is handled in its own try, so a failure on one table does
        /// not stop the others.
        /// </summary>
        void B1023_Click(object sender, EventArgs e)
        {
            try
            {
                
                // The detail tables get an INT column filled with 1. The ADD throws on a rerun if
                // the column exists, which skips its UPDATE.
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE ordersdet ADD theUserId INT AFTER RefId;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Update ordersdet Set theUserId = 1";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE archivedordersdet ADD theUserId INT AFTER RefId;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Update archivedordersdet Set theUserId = 1";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                // CHANGE keeps the column name and widens it to VARCHAR(150). Every order then
                // gets the comma-wrapped text ',1,' instead of the number 1.
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE orders CHANGE theuserid theuserid VARCHAR(150);";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Update orders Set theUserId = ',1,'";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE archivedorders CHANGE theuserid theuserid VARCHAR(150);";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Update archivedorders Set theUserId = ',1,'";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            // The TouchScreen-Options row with id 21 and value 'N' is written only when GetVal for
            // the same key returned "9999".
            string totalval = "";
            try
            {
                totalval = Classes.Database.SystemOptions.GetVal("TouchScreen-Options");
            }
            catch { }
            if (totalval.Equals("9999"))
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0021, 'N', 'TouchScreen-Options');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1023", null);

            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1024 writes two touch-screen options, ids 22 and 23. Both are guarded by one lookup
        /// of "TouchScreen-ButtonSize".
        /// </summary>
        void B1024_Click(object sender, EventArgs e)
        {
            string totalval = "";
            try
            {
                totalval = Classes.Database.SystemOptions.GetVal("TouchScreen-ButtonSize");
            }
            catch { }
            // Both rows depend on this single check, so they are written together or not at all.
            // Step 1036 later renames the "TouchScreen-MultiButtons" row.
            if (totalval.Equals("9999"))
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0022, '88|51', 'TouchScreen-ButtonSize');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0023, 'N', 'TouchScreen-MultiButtons');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1024", null);

            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1025 adds an isCash flag to accounttypes and resets it to 'N' for every row.
        /// </summary>
        void B1025_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE accounttypes ADD isCash VARCHAR(1) AFTER isEmp;";
                    Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch { }

                // This UPDATE sits outside the inner try. If it fails, the outer catch swallows
                // the exception, skips the version store and restart, and leaves the form open.
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE accounttypes SET isCash = 'N';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                // This step records the version and restarts inside the try. A failing ALTER, such
                // as one on a rerun where isCash already exists, is ignored and the step still
                // completes.
                Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1025", null);

                Welcome.Globals.GlobalVars.ForceClose = true;
                Application.Restart();
            }
            catch { }
        }
        /// <summary>
        /// Step 1026 replaces checkownb with a new layout. The version is stored and the restart
        /// happens only when the whole batch succeeds.
        /// </summary>
        void B1026_Click(object sender, EventArgs e)
        {
            try
            {
                // Two statements run as one command. The DROP discards every row and the BankId
                // column created in step 1022, and the CREATE adds CheckOwnDesc in its place.
                Classes.Database.MySQLClass.cmd1.CommandText = "Drop Table CheckOwnB;"
                    + "CREATE TABLE IF NOT EXISTS checkownb("
                    + " CheckOwnBID BIGINT AUTO_INCREMENT,"
                    + "CheckOwnId BIGINT,"
                    + "CheckOwnDesc VARCHAR(300),"
                    + "isActive VARCHAR(1),"
                    + "PRIMARY KEY(CheckOwnBID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;"
                    + "";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1026", null);

                Welcome.Globals.GlobalVars.ForceClose = true;
                Application.Restart();
            }
            catch { }
        }
        /// <summary>
        /// Step 1027 adds an elapsed-time text column to maintenance and fills it from the employee
        /// hours. Each of its three parts has its own try.
        /// </summary>
        void B1027_Click(object sender, EventArgs e)
        {
            try
            {
                // The new column starts as '0' for all rows. On a rerun the ADD throws, and the
                // reset to '0' is skipped with it.
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE maintenance ADD ETTime VARCHAR(10) AFTER ETCost;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE maintenance SET ETTime = '0';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                // Runs even when the ADD above failed, so an existing ETTime column is also set to
                // VARCHAR(10).
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE maintenance CHANGE ETTime ETTime VARCHAR(10);";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                // Copies TIMEDIFF(EndHour, StartHour) from the joined employee row. For example,
                // 17:30:00 and 09:00:00 give '08:30:00', which fits in ten characters. Maintenance
                // rows with no employee row keep '0'. With a multi-table UPDATE, MySQL updates
                // each matching maintenance row once, even when several employee rows match it.
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE maintenance M INNER JOIN maintenanceemployees ME ON M.MaintenanceId = mE.MaintenanceId " +
                    " SET M.ETTime = TIMEDIFF(ME.EndHour,ME.StartHour) ";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            // The version is recorded whether or not any of the three parts above succeeded.
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1027", null);

            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1028 creates the production table. A failure is swallowed, and the version 1028 is
        /// still recorded.
        /// </summary>
        void B1028_Click(object sender, EventArgs e)
        {
            try
            {
                /////////////////////////////////////// Table Production
                String createDatatable = "";
                createDatatable = "CREATE TABLE IF NOT EXISTS production(" +
                    "ProductionId BIGINT AUTO_INCREMENT," +
                    "ProductionString VARCHAR(300)," +
                    "InvoiceBuyId BIGINT," +
                    "InvoiceSellId BIGINT," +
                    "CostMoneyId BIGINT," +
                    "ProductionDate DATETIME," +
                    "Note TEXT," +
                    "IsActive CHAR(1)," +
                    "PRIMARY KEY(ProductionId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1028", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1029 creates category_account. AccountId is text here, VARCHAR(30), while Cat_user
        /// is numeric.
        /// </summary>
        void B1029_Click(object sender, EventArgs e)
        {
            try
            {
                /////////////////////////////////////// Table category-account
                String createDatatable = "";
                createDatatable = "CREATE TABLE IF NOT EXISTS category_account(" +
                    "Category_AccountId BIGINT AUTO_INCREMENT," +
                    "Cat_user BIGINT(20)," +
                    "AccountId VARCHAR(30)," +
                    "Privilege VARCHAR(15)," +
                    "PRIMARY KEY(Category_AccountId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1029", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1030 widens STATUS in three detail tables, adds a text user id to archived order
        /// details and creates the transferitems table. Each part is in its own try.
        /// </summary>
        void B1030_Click(object sender, EventArgs e)
        {
            try
            {
                string createDatatable = "";

                // The three ALTERs run as one command inside one try, so an exception from the
                // batch is swallowed as a whole.
                createDatatable += "ALTER TABLE ordersdet CHANGE STATUS STATUS VARCHAR(10);";
                createDatatable += "ALTER TABLE invoicesdet CHANGE STATUS STATUS VARCHAR(10);";
                createDatatable += "ALTER TABLE archivedordersdet CHANGE STATUS STATUS VARCHAR(10);";

                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                // Step 1023 may already have added theUserId to archivedordersdet. If it did, this
                // ADD throws and the UPDATE below is skipped, because both are in the same try.
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE archivedordersdet ADD theUserId VARCHAR(150) AFTER RefId;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = "Update archivedorders Set theUserId = ',1,'";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            // CREATE TABLE IF NOT EXISTS leaves an existing transferitems table and its rows
            // untouched.
            try
            { 
                /////////////////////////////////////// Table transferitems
                String createDatatable = "";
                createDatatable = "CREATE TABLE IF NOT EXISTS transferitems(" +
                    "TransferItemId BIGINT AUTO_INCREMENT," +
                    "TransferItemString VARCHAR(300)," +
                    "InvoiceBuyId BIGINT," +
                    "InvoiceSellId BIGINT," +
                    "TransferItemDate DATETIME," +
                    "Note TEXT," +
                    "IsActive CHAR(1)," +
                    "PRIMARY KEY(TransferItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1030", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1031 adds indexes on four id columns in a single batched command. Any exception
        /// from the batch is swallowed, and version 1031 is still stored.
        /// </summary>
        void B1031_Click(object sender, EventArgs e)
        {
            try
            {
                string createDatatable = "";

                // ADD INDEX with no index name lets MySQL choose the name.
                createDatatable += "ALTER TABLE items ADD INDEX (itemid);";
                createDatatable += "ALTER TABLE invoices ADD INDEX (InvoiceId);";
                createDatatable += "ALTER TABLE invoicesdet ADD INDEX (theItemId);";
                createDatatable += "ALTER TABLE accounts ADD INDEX (accountid);";

                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1031", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1032 creates a table for currency value changes and writes the "Orders-DateFilter"
        /// option.
        /// </summary>
        void B1032_Click(object sender, EventArgs e)
        {
            try
            {
                string createDatatable = "";
                createDatatable = "CREATE TABLE IF NOT EXISTS currenymovement(" +
                    "CurrenyMovementId BIGINT AUTO_INCREMENT," +
                    "CurrId INT(11) NOT NULL," +
                    "PrevVal DOUBLE," +
                    "NextVal DOUBLE," +
                    "DateOfMove DATETIME," +
                    "PRIMARY KEY(CurrenyMovementId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            string totalval = "";
            try
            {
                totalval = Classes.Database.SystemOptions.GetVal("Orders-DateFilter");
            }
            catch { }
            // The option row with id 24 and value 'Y' is inserted only when the lookup of its own
            // key returned "9999".
            if (totalval.Equals("9999"))
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0024, 'Y', 'Orders-DateFilter');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1032", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1033 adds the "Orders-SeeBuy" and "Orders-SeeSell" privileges in one batched
        /// command.
        /// </summary>
        void B1033_Click(object sender, EventArgs e)
        {
            try
            {
                string createDatatable = "";

                // Rows for 1 get 'T' and rows for 2 get 'F'. This follows the pattern of the
                // "Checks-Move" rows in step 1022.
                createDatatable += "Replace into privileges values('Orders-SeeBuy', 1, 'T', 'Can see Buy orders');";
                createDatatable += "Replace into privileges values('Orders-SeeBuy', 2, 'F', 'Can see Buy orders');";
                createDatatable += "Replace into privileges values('Orders-SeeSell', 1, 'T', 'Can see Sell orders');";
                createDatatable += "Replace into privileges values('Orders-SeeSell', 2, 'F', 'Can see Sell orders');";
                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1033", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1034 creates banksaccounts. AccountId is VARCHAR(30) here, matching
        /// category_account from step 1029.
        /// </summary>
        void B1034_Click(object sender, EventArgs e)
        {
            try
            {
                String createDatatable;
                createDatatable = "CREATE TABLE IF NOT EXISTS banksaccounts(" +
                    "  BanksAccountsId BIGINT AUTO_INCREMENT," +
                    "  BankCode VARCHAR(10)," +
                    "  AccountId VARCHAR(30)," +
                    "  BankId INT(11)," +
                    "  AccountOwnerNo VARCHAR(100)," +
                    "  ChId VARCHAR(10)," +
                    "  PRIMARY KEY(BanksAccountsId)) ENGINE=MyISAM DEFAULT CHARSET=utf8; ";

                Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1034", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1035 adds Field1 to itemslastprices, set to 0, and writes three options under one
        /// lookup.
        /// </summary>
        void B1035_Click(object sender, EventArgs e)
        {
            try
            {
                // If the ADD throws, for example because Field1 already exists, the UPDATE that
                // zeroes it is skipped.
                Classes.Database.MySQLClass.cmd1.CommandText = "ALTER TABLE itemslastprices ADD Field1 DOUBLE AFTER Cost;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Update itemslastprices Set Field1 = 0";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            string totalval = "";
            try
            {
                totalval = Classes.Database.SystemOptions.GetVal("Exporting-Button");
            }
            catch { }
            // Only the "Exporting-Button" lookup is checked, but rows 25, 26 and 27 are all
            // written when it returns "9999".
            if (totalval.Equals("9999"))
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0025, 'All', 'Exporting-Button');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0026, 'C:|ItqanBackUp', 'Path-Backup');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0027, '0', 'Company-ID');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1035", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1036 renames one touch-screen option and adds two more. Nothing here is wrapped in
        /// a try, so a failed statement stops the step before the version is stored.
        /// </summary>
        void B1036_Click(object sender, EventArgs e)
        {
            // Only the description changes, so the row keeps the id and value it was given in step
            // 1024.
            Classes.Database.MySQLClass.cmd1.CommandText = "Update systemoptions set optionDesc = 'TouchScreen-MultiPrinters' where optionDesc = 'TouchScreen-MultiButtons';";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            // Unlike the guarded writes in earlier steps, these two REPLACE statements run every
            // time this step runs.
            Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0028, 'N', 'TouchScreen-UsingTables');";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0029, 'N', 'TouchScreen-UsingSMS');";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1036", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1037 writes two options, ids 30 and 31, and creates itempartition. Its columns
        /// mirror the production table from step 1028, with Partition in place of Production.
        /// </summary>
        void B1037_Click(object sender, EventArgs e)
        {
            Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0030, '0', 'Full-Screen');";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            Classes.Database.MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0031, 'Test', 'TouchScreen-SMSMessage');";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            // Any exception here propagates, so version 1037 is not stored and no restart happens.
            Classes.Database.MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS itempartition(" +
                " PartitionId BIGINT AUTO_INCREMENT," +
                " PartitionString VARCHAR(300)," +
                " InvoiceBuyId BIGINT," +
                " InvoiceSellId BIGINT," +
                " CostMoneyId BIGINT," +
                " PartitionDate DATETIME," +
                " Note TEXT," +
                " IsActive CHAR(1)," +
                " PRIMARY KEY(PartitionId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1037", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1038 creates itemserials to link serial strings to invoice detail rows.
        /// </summary>
        void B1038_Click(object sender, EventArgs e)
        {
            // This table declares no primary key and no AUTO_INCREMENT column.
            string createDatatable = "CREATE TABLE IF NOT EXISTS itemserials(" +
                "SerialString VARCHAR(300)," +
                "InvoiceId BIGINT,InvoiceDetId INT,ItemId VARCHAR(100),Status VARCHAR(100),UsedInvoice BIGINT,UsedInvoiceDetId INT) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

            Classes.Database.MySQLClass.cmd1.CommandText = createDatatable;
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1038", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Step 1039 writes three options without a lookup guard, and none of the statements is
        /// wrapped in a try.
        /// </summary>
        void B1039_Click(object sender, EventArgs e)
        {
            // The ids are plain numbers 32 to 34. They are stored the same way as the zero-padded
            // literals used earlier, such as 0018.
            Classes.Database.MySQLClass.cmd1.CommandText = "REPLACE INTO systemoptions VALUES(32, '2', 'Report-Account-Money');";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            Classes.Database.MySQLClass.cmd1.CommandText = "REPLACE INTO systemoptions VALUES(33, '0', 'ServerChat-Port');";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            Classes.Database.MySQLClass.cmd1.CommandText = "REPLACE INTO systemoptions VALUES(34, '0', 'ClientChat-Port');";
            Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();


            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1039", null);
            Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
    }
}
