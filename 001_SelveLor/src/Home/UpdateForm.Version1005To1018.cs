/*
 * Click handlers that each move the MySQL schema and seed data forward one version step, from 1006
 * through 1018, all through the shared command object MySQLClass.cmd1. Each handler assigns
 * CommandText and calls ExecuteNonQuery one statement or batch at a time, so a statement runs only
 * after the previous one finished on the same command. Groups wrapped in a try with an empty catch
 * stop at the first failing statement and skip the rest of that group, while statements outside
 * any try let the exception leave the handler. A handler that completes stores its number under
 * "SQL-Version", sets GlobalVars.ForceClose and restarts the application, so one click applies one
 * step.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Net.Sockets;
using System.Management;
using Ionic.Zip;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using Microsoft.Win32;
using SelveLor.Classes.Database;

namespace SelveLor.Home
{
    public partial class UpdateForm : System.Windows.Forms.Form
    {

        #region Nothing

        #region From 1000 To 1001

        /// <summary>
        /// Creates the discounts table and gives invoices a DiscountId and DiscountValue column,
        /// then sets both to zero on every invoice. The second ALTER places DiscountValue AFTER
        /// DiscountId, so it depends on the first ALTER having run. All four statements share one
        /// try: if the ALTER fails, for example because the column already exists, the zeroing
        /// Update is skipped too.
        /// </summary>
        private void B1006_Click(object sender, EventArgs e)
        {
            //Create Table discounts
            try
            {
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS discounts(DiscountId INT AUTO_INCREMENT,DiscountValue VARCHAR(20),AccountId VARCHAR(30),DiscountType INT,DiscountString VARCHAR(50),DiscountDesc VARCHAR(200),isActive VARCHAR(1),PRIMARY KEY(DiscountId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD DiscountId INT AFTER TaxId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD DiscountValue VARCHAR(15) AFTER DiscountId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Update invoices set DiscountId = 0, DiscountValue='0';";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch
            {

            }
            // Reached whether or not the try succeeded, so the version advances even when a
            // statement above failed and was swallowed.
            SystemOptions.StoreOneOption("SQL-Version", "1006", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// Port starts as an empty string, so when GetVal throws, the comparison below is false and
        /// the option rows are left alone.
        /// </summary>
        private void B1007_Click(object sender, EventArgs e)
        {
            string Port = "";
            try
            {
                Port = SystemOptions.GetVal("Upload-Port");
            }
            catch { }
            // Only when the stored value equals "9999" are rows 3 and 4 of systemoptions rewritten
            // with value '0' and their names. These two updates are outside any try, so a failure
            // here leaves the handler before the version is stored.
            if (Port.Equals("9999"))
            {  
                 MySQLClass.cmd1.CommandText = "Update systemoptions set OptionVal = '0', OptionDesc='Upload-Port' where OptionId = 3;";
            MySQLClass.cmd1.ExecuteNonQuery();

                 MySQLClass.cmd1.CommandText = "Update systemoptions set OptionVal = '0', OptionDesc='Http-Port' where OptionId = 4;";
            MySQLClass.cmd1.ExecuteNonQuery();
            }
            
            // The Barcode widening and the CheckImage drop each have their own try, so either can
            // fail, for example when the column is already gone, without stopping the other.
            try
            {
                 MySQLClass.cmd1.CommandText = "ALTER TABLE items CHANGE Barcode Barcode VARCHAR(1000);";
            MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE checksdet DROP COLUMN CheckImage;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            
            SystemOptions.StoreOneOption("SQL-Version", "1007", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        private void B1008_Click(object sender, EventArgs e)
        {
            // Three CREATE statements are joined with semicolons and sent as a single batch. This
            // batch is not in a try, so an error propagates and version 1008 is not stored.
            string strSQL = "";
                        //Privileges and Categories
            strSQL +=
                "CREATE TABLE IF NOT EXISTS category_user( " +
                "Category_UserId BIGINT AUTO_INCREMENT,UserId BIGINT, PrivilegesCategoryID BIGINT, " +
                        "FOREIGN KEY (UserId) REFERENCES Users(UserId), " +
                        "FOREIGN KEY (PrivilegesCategoryID) REFERENCES Users(PrivilegesCategories), " +
                        "PRIMARY KEY(Category_UserId)) " +
                "ENGINE=MyISAM DEFAULT CHARSET=utf8;" +
            "CREATE TABLE IF NOT EXISTS privilegesmanager( " +
                "PrivilegesManagerId BIGINT AUTO_INCREMENT,FormName VARCHAR(300), " +
                "PrivilegesCategoryID BIGINT, ComponentName VARCHAR(300), " +
                "FOREIGN KEY (PrivilegesCategoryID) REFERENCES Users(PrivilegesCategories), " +
                "PRIMARY KEY(PrivilegesManagerId))  " +
                "ENGINE=MyISAM DEFAULT CHARSET=utf8;" +
            "CREATE TABLE IF NOT EXISTS privilegescategories( " +
                "PrivilegesCategoryID BIGINT AUTO_INCREMENT,PrivilegesCategoryString VARCHAR(300), " +
                "PRIMARY KEY(PrivilegesCategoryID))  " +
                "ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            MySQLClass.cmd1.CommandText = strSQL;
            MySQLClass.cmd1.ExecuteNonQuery();

            // The two category rows get AUTO_INCREMENT ids and the table has no unique constraint
            // on the string, so running this step again would add a second pair.
            try
            {
                MySQLClass.cmd1.CommandText = "Insert into privilegescategories (PrivilegesCategoryString) values ('المدير');" +
                "Insert into PrivilegesCategories (PrivilegesCategoryString) values ('المستخدم');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            // ImagesCount is placed AFTER theUserId, so the two ALTERs must run in this order.
            // Every existing order then gets ImagesCount 0 and theUserId 1. A failure in the first
            // ALTER skips all three remaining statements.
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE orders ADD theUserId INT AFTER ManualId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE orders ADD ImagesCount INT AFTER theUserId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                    MySQLClass.cmd1.CommandText = "Update orders set ImagesCount = 0, theUserId = 1;";
                    MySQLClass.cmd1.ExecuteNonQuery();

                }
            catch { }
           
                    SystemOptions.StoreOneOption("SQL-Version", "1008", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// Rebuilds the styling table from scratch, then adds a cost total to maintenance and a
        /// project id to invoices.
        /// </summary>
        private void B1009_Click(object sender, EventArgs e)
        {
                        //Styling
            string strSQL = "";
            // The DROP is in its own try, so a missing table does not stop the CREATE below; any
            // rows in an existing styling table are discarded.
            try
            {
                MySQLClass.cmd1.CommandText = "Drop Table styling;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            // The primary key (StyleId, x, y, Page) allows one row per style id at each position
            // on each page.
            strSQL += "CREATE TABLE IF NOT EXISTS styling(" +
            "StyleId VARCHAR(30), " +
            "x INT, " +
            "y INT, " +
            "Color INT, " +
            "Size VARCHAR(1), " +
            "styleIcon VARCHAR(35), " +
            "FORM VARCHAR(35), " +
            "styleString VARCHAR(35), " +
            "Page int, " +
            "PRIMARY KEY(StyleId,x,y,Page) " +
                ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            MySQLClass.cmd1.CommandText = strSQL;
            MySQLClass.cmd1.ExecuteNonQuery();

            try
            {
                // ETCost is filled with the sum of TCost over the matching MaintenanceEmployees
                // rows; for example, two rows with TCost 50 and 30 give ETCost 80. A maintenance
                // row with no matching employees gets NULL, since SUM over no rows yields NULL.
                MySQLClass.cmd1.CommandText = "ALTER TABLE maintenance ADD ETCost Double AFTER EndDate;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Update maintenance set ETCost = (select sum(TCost) from MaintenanceEmployees where MaintenanceEmployees.MaintenanceId = Maintenance.MaintenanceId);";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
             // Every existing invoice is assigned project id 1 once the column exists.
             MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD theProjectId BIGINT AFTER DiscountValue;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update invoices set theProjectId = 1";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            SystemOptions.StoreOneOption("SQL-Version", "1009", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// Adds isActive to items and marks every existing item 'Y'; if the ALTER fails, the Update
        /// is skipped.
        /// </summary>
        private void B1010_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE items ADD isActive VARCHAR(1) AFTER Prop6;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update items set isActive = 'Y';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
                   
                    SystemOptions.StoreOneOption("SQL-Version", "1010", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// The option rows 5 and 6 are set to 'Y' only when the "isActive-Projects" lookup returns
        /// "9999"; an exception from GetVal leaves Port empty and skips them.
        /// </summary>
        private void B1011_Click(object sender, EventArgs e)
        {
            string Port = "";
            try
            {
                Port = SystemOptions.GetVal("isActive-Projects");
            }
            catch { }
            if (Port.Equals("9999"))
            {
                MySQLClass.cmd1.CommandText = "Update systemoptions set OptionVal = 'Y', OptionDesc='isActive-Projects' where OptionId = 5;";
                MySQLClass.cmd1.ExecuteNonQuery();

                    MySQLClass.cmd1.CommandText = "Update systemoptions set OptionVal = 'Y', OptionDesc='isActive-Currency' where OptionId = 6;";
                    MySQLClass.cmd1.ExecuteNonQuery();
            }

            // Gives users a category column and replaces privilegescategories with a table whose
            // columns are CategoryID and CategoryString, so the rows inserted by the 1008 step are
            // dropped.
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE users ADD theCategoryId BIGINT AFTER BankAcc;";
                MySQLClass.cmd1.ExecuteNonQuery();

                string strSQL = "Drop Table privilegescategories; " +
                "CREATE TABLE IF NOT EXISTS privilegescategories( " +
                    "CategoryID BIGINT AUTO_INCREMENT,CategoryString VARCHAR(300), " +
                    "PRIMARY KEY(CategoryID))  " +
                    "ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.CommandText = strSQL;
                MySQLClass.cmd1.ExecuteNonQuery();

                // Ids 1 and 2 are inserted explicitly rather than left to AUTO_INCREMENT, so the
                // users update below can refer to them by number.
                MySQLClass.cmd1.CommandText = "Insert Into privilegescategories values (1, 'Admin');";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Insert Into privilegescategories values (2, 'User');";
                MySQLClass.cmd1.ExecuteNonQuery();

                // User 1 goes to category 1 and all others to category 2; for example users 1, 2
                // and 5 end up with categories 1, 2 and 2.
                MySQLClass.cmd1.CommandText = "Update users set theCategoryId = 1 where Userid = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Update users set theCategoryId = 2 where Userid != 1;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // CommandText is assigned before each execution, so at this point it holds the
                // statement that threw, and that text is shown. The handler then continues and
                // still stores version 1011.
                MessageBox.Show(MySQLClass.cmd1.CommandText);
            }

            
                    SystemOptions.StoreOneOption("SQL-Version", "1011", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// Changes accounts.AccountTitle to INT, rebuilds accounttitles with three fixed rows and
        /// points every account at title 1.
        /// </summary>
        private void B1012_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE accounts CHANGE AccountTitle AccountTitle INT;";
                MySQLClass.cmd1.ExecuteNonQuery();

                string strSQL = "Drop Table accounttitles; " +
                "CREATE TABLE IF NOT EXISTS accounttitles( " +
                    "AccountTitleId INT AUTO_INCREMENT,AccountTitleString VARCHAR(20), " +
                    "AccountGender VARCHAR(1), isActive VARCHAR(1), " +
                    "PRIMARY KEY(AccountTitleId) )  " +
                    "ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.CommandText = strSQL;
                MySQLClass.cmd1.ExecuteNonQuery();

                // The three rows carry explicit ids 1 to 3 and gender codes 'M', 'F' and 'N', all
                // active; they are sent as one batch.
                MySQLClass.cmd1.CommandText = "Insert into accounttitles values (1,'السيد', 'M', 'Y');" +
                    "Insert into accounttitles values (2,'السيدة', 'F', 'Y');" +
                    "Insert into accounttitles values (3,'السادة', 'N', 'Y');";
                MySQLClass.cmd1.ExecuteNonQuery();

                // Runs only if everything above succeeded; any failure in the try skips the
                // remaining statements without a message.
                MySQLClass.cmd1.CommandText = "Update accounts set AccountTitle = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch {}


            SystemOptions.StoreOneOption("SQL-Version", "1012", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// The composite key (PrivilegeId, theCategoryId) holds one row per privilege per category,
        /// which is what the REPLACE INTO statements of the later steps rely on to overwrite
        /// instead of duplicating. The CREATE is outside any try, so a failure leaves the version
        /// unchanged.
        /// </summary>
        private void B1013_Click(object sender, EventArgs e)
        {
            string strSQL = "CREATE TABLE IF NOT EXISTS privileges(" +
            "PrivilegeId VARCHAR(30), theCategoryId BIGINT, PrivilegeVal VARCHAR(50), PrivilegeDesc VARCHAR(100), " +
            "PRIMARY KEY(PrivilegeId,theCategoryId) " +
                ") ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            MySQLClass.cmd1.CommandText = strSQL;
            MySQLClass.cmd1.ExecuteNonQuery();
            
                    SystemOptions.StoreOneOption("SQL-Version", "1013", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        private void B1014_Click(object sender, EventArgs e)
        {
            string Port = "";
            try
            {
                Port = SystemOptions.GetVal("Choose-Version");
            }
            catch { }
            // Row 7 is set only when the "Choose-Version" lookup returns "9999".
            if (Port.Equals("9999"))
            {
            MySQLClass.cmd1.CommandText = "Update systemoptions set OptionVal = 'Y', OptionDesc='Choose-Version' where OptionId = 7;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            // REPLACE INTO deletes any row with the same key before inserting, so running these
            // again leaves one 'T' row for category 1 and one 'F' row for category 2.
            MySQLClass.cmd1.CommandText = "Replace into privileges values('Orders-SeeAll', 1, 'T', 'Can see all orders from all users');";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText = "Replace into privileges values('Orders-SeeAll', 2, 'F', 'Can see orders from his user only');";
            MySQLClass.cmd1.ExecuteNonQuery();

            // Adds isEmp, changes canEdit and isActive to VARCHAR(1), then resets all account
            // types to not employee, not editable and active.
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE accounttypes ADD isEmp VARCHAR(1) AFTER canEdit;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE accounttypes CHANGE canEdit canEdit VARCHAR(1);";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE accounttypes CHANGE isActive isActive VARCHAR(1);";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Update accounttypes set isEmp = 'N', canEdit = 'N', isActive = 'Y';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                // When any ALTER fails, the same reset still runs so the three columns get their
                // values; an error here is not caught and leaves the handler.
                MySQLClass.cmd1.CommandText = "Update accounttypes set isEmp = 'N', canEdit = 'N', isActive = 'Y';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            
            SystemOptions.StoreOneOption("SQL-Version", "1014", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        private void B1015_Click(object sender, EventArgs e)
        {
            // Ten REPLACE statements, one 'T' row for category 1 and one 'F' row for category 2
            // for each of five invoice kinds, are built into one string and run as a single batch.
            string strSQL = "";
            strSQL += "Replace into privileges values('Invoices-SeeBuy', 1, 'T', 'Can see Buy Invoices');";
            strSQL += "Replace into privileges values('Invoices-SeeBuy', 2, 'F', 'Can see Buy Invoices');";

            strSQL += "Replace into privileges values('Invoices-SeeReturnBuy', 1, 'T', 'Can see Return Buy Invoices');";
            strSQL += "Replace into privileges values('Invoices-SeeReturnBuy', 2, 'F', 'Can see Return Buy Invoices');";

            strSQL += "Replace into privileges values('Invoices-SeeSell', 1, 'T', 'Can see Sell Invoices');";
            strSQL += "Replace into privileges values('Invoices-SeeSell', 2, 'F', 'Can see Sell Invoices');";

            strSQL += "Replace into privileges values('Invoices-SeeReturnSell', 1, 'T', 'Can see Return Sell Invoices');";
            strSQL += "Replace into privileges values('Invoices-SeeReturnSell', 2, 'F', 'Can see Return Sell Invoices');";

            strSQL += "Replace into privileges values('Invoices-SeeMachine', 1, 'T', 'Can see Machine Invoices');";
            strSQL += "Replace into privileges values('Invoices-SeeMachine', 2, 'F', 'Can see Machine Invoices');";

            MySQLClass.cmd1.CommandText = strSQL;
            MySQLClass.cmd1.ExecuteNonQuery();

            // The convert-to-invoice privilege follows the same pattern, sent as two separate
            // commands.
            MySQLClass.cmd1.CommandText = "Replace into privileges values('Orders-ConvertToInvoice', 1, 'T', 'Can convert an order into an invoice');";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.CommandText = "Replace into privileges values('Orders-ConvertToInvoice', 2, 'F', 'Can not convert an order into an invoice');";
            MySQLClass.cmd1.ExecuteNonQuery();
            
                    SystemOptions.StoreOneOption("SQL-Version", "1015", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        private void B1016_Click(object sender, EventArgs e)
        {
            string Port = "";
            try
            {
                Port = SystemOptions.GetVal("Change-Style");
            }
            catch { }
            // Seeds the "Change-Style" row as 'Y' when the lookup returns "9999"; the values are
            // positional, so they follow the column order of systemoptions, and 0008 is the number
            // 8.
            if (Port.Equals("9999"))
            {
                  MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0008, 'Y', 'Change-Style');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }

            // The four columns are changed to TEXT one at a time with no try, so a failing ALTER
            // stops the handler before version 1016 is stored, leaving earlier changes in place.
            MySQLClass.cmd1.CommandText = "ALTER TABLE maintenance CHANGE Cause Cause Text;";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText = "ALTER TABLE maintenance CHANGE Problem Problem Text;";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText = "ALTER TABLE maintenance CHANGE Solution Solution Text;";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText = "ALTER TABLE maintenance CHANGE Notes Notes Text;";
            MySQLClass.cmd1.ExecuteNonQuery();

            
                    SystemOptions.StoreOneOption("SQL-Version", "1016", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        private void B1017_Click(object sender, EventArgs e)
        {
            string Port = "";
            try
            {
                Port = SystemOptions.GetVal("NegativeAmount");
            }
            catch { }
            // All nine option rows, ids 9 to 17, are written only when "NegativeAmount" reads
            // "9999"; otherwise none of them are touched and only the version is stored.
            if (Port.Equals("9999"))
            {
                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0009, 'Y', 'NegativeAmount');";
                MySQLClass.cmd1.ExecuteNonQuery();
                
                  MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0010, 'Y', 'PriceToPriceList');";
                MySQLClass.cmd1.ExecuteNonQuery();

                // The date-like options start as 'Never' and the two security options as '0'.
                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0011, 'Never', 'Last-Backup');";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0012, 'Never', 'Last-Sync');";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0013, '0', 'Security-Type');";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0014, '0', 'Security-HD');";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0015, 'Never', 'Last-Access');";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0016, 'Never', 'Last-Internet');";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Replace into systemoptions values(0017, 'Ar', 'DateTime-Lang');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            
                    SystemOptions.StoreOneOption("SQL-Version", "1017", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        /// <summary>
        /// Runs once B1017 has stored version 1017, whether or not it seeded its options.
        /// </summary>
        private void B1018_Click(object sender, EventArgs e)
        {
            //1- Update MONEY, MoneyUserId and MoneyPrjId = 1 Where MoneyUserId = 0
            MySQLClass.cmd1.CommandText = "UPDATE money SET moneyuserid = 1, moneyprjid = 1 WHERE moneyuserid = 0";
            // Every money row with user 0 is moved to user 1 and project 1; rows with any other
            // user keep their project id.
            MySQLClass.cmd1.ExecuteNonQuery();
            
            //2- Archived Orders
            MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS archivedorders(OrderId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),OrderNote TEXT,OrderDate DATETIME,GetDate DATETIME,OrderType VARCHAR(10),ManualId VARCHAR(20),theUserId INT,ImagesCount INT,PRIMARY KEY(OrderId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // Uses the same order columns the 1008 step added to orders, including theUserId and
            // ImagesCount.
            MySQLClass.cmd1.ExecuteNonQuery();

            //3- Archived Orders Det
            MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS archivedordersdet(theOrderId BIGINT,DetId INT AUTO_INCREMENT,Quantity DOUBLE,Status VARCHAR(1),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(30),Col6 VARCHAR(30),Cost DOUBLE,Price DOUBLE,StoreId INT DEFAULT 1,RefId INT DEFAULT 0 ,theItemId VARCHAR(100),PRIMARY KEY(theOrderId, DetId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // With MyISAM, an AUTO_INCREMENT column placed second in a composite key counts
            // separately for each theOrderId: order 7 gets DetId 1, 2, 3 and order 8 starts again
            // at 1.
            MySQLClass.cmd1.ExecuteNonQuery();

            //4- Account Searchers
            MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS accountsearchers(SearcherId VARCHAR(30),SearcherType VARCHAR(110),PRIMARY KEY(SearcherId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            // No statement in this handler is in a try, so any failure leaves the stored version
            // at 1017 and skips the restart.
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1018", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }


        #endregion
        #endregion
    }
}
