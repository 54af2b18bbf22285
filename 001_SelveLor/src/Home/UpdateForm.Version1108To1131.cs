/*
 * Upgrades an existing MySQL database and the app's files one version step at a time, from SQL
 * version 1109 to 1131, with one event-handler-shaped method per step. Every method runs its SQL
 * through the shared MySQLClass.cmd1 command, overwriting CommandText before each ExecuteNonQuery
 * or ExecuteReader. It then stores its own number under the SQL-Version option, sets
 * GlobalVars.ForceClose and calls Application.Restart. Steps are meant to run in numeric order,
 * since later ones build on columns and option rows that earlier ones added; for example, B1130
 * rewrites the row that B1115 wrote. Exceptions are caught and dropped, so the stored version
 * advances even when a statement fails.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using SelveLor.Classes.Database;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Adds three VARCHAR(300) columns and an InvCost column to invoicesdetproduction, each in
        /// its own try, so a throw in one, such as the column already existing, does not stop the
        /// next. The columns chain by AFTER: SPCol7 after Col6, SPCol8 after SPCol7, SPCol9 after
        /// SPCol8 and InvCost after SPCol9, so each needs the one before it to exist.
        /// </summary>
        void B1109_Click(object sender, EventArgs e)
        {
            try
            {
                // The ALTER and the UPDATE travel in one CommandText separated by a semicolon, so
                // one ExecuteNonQuery runs both; the UPDATE fills existing rows with an empty
                // string instead of leaving the new column NULL.
                MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdetproduction ADD SPCol7 VARCHAR(300) AFTER Col6;UPDATE invoicesdetproduction SET SPCol7 = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            try
            {
                MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdetproduction ADD SPCol8 VARCHAR(300) AFTER SPCol7;UPDATE invoicesdetproduction SET SPCol8 = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            try
            {
                MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdetproduction ADD SPCol9 VARCHAR(300) AFTER SPCol8;UPDATE invoicesdetproduction SET SPCol9 = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            try
            {
                // InvCost is stored as text, and existing rows get '0' rather than an empty
                // string.
                MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdetproduction ADD InvCost VARCHAR(30) AFTER SPCol9;UPDATE invoicesdetproduction SET InvCost = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            // Reached whatever happened above, so version 1109 is recorded even if some columns
            // were not added.
            SystemOptions.StoreOneOption("SQL-Version", "1109");
            // The flag is set before Application.Restart, which closes the running instance and
            // starts a new one.
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Writes one systemoptions row with key 0063, value 'N' and name 'Order-Shoes-Print'.
        /// Replace INTO swaps out a row that clashes on a primary or unique key instead of raising
        /// a duplicate-key error, so running the step twice does not throw for that reason.
        /// </summary>
        void B1110_Click(object sender, EventArgs e)
           {
               try
               {
                   MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0063,'N','Order-Shoes-Print');";
                   MySQLClass.cmd1.ExecuteNonQuery();
               }
               catch
               { }
               SystemOptions.StoreOneOption("SQL-Version", "1110");
               GlobalVars.ForceClose = true;
               Application.Restart();
           }
        /// <summary>
        /// Adds secondary indexes on id columns across banks, items, accounts, invoices,
        /// invoicesdet, money, moneydet and checksdet in one batched command.
        /// </summary>
        void B1111_Click(object sender, EventArgs e)
           {
               try
               {
                   // All twelve ALTER statements share one command and one try, so the first
                   // statement that throws ends the block and the indexes listed after it are not
                   // attempted here. ADD INDEX without a name lets MySQL name each index after its
                   // column.
                   MySQLClass.cmd1.CommandText = "ALTER TABLE banks ADD INDEX (BankId);ALTER TABLE items ADD INDEX (itemid);ALTER TABLE accounts ADD INDEX (accountid);ALTER TABLE invoices ADD INDEX (InvoiceId);ALTER TABLE invoicesdet ADD INDEX (theInvoiceId);ALTER TABLE invoicesdet ADD INDEX (theItemId);ALTER TABLE money ADD INDEX (MoneyId);ALTER TABLE moneydet ADD INDEX (Checks);ALTER TABLE Moneydet ADD INDEX (MoneyId);ALTER TABLE checksdet ADD INDEX (MoneyId);ALTER TABLE checksdet ADD INDEX (CheckId);ALTER TABLE checksdet ADD INDEX (refid);";
                   MySQLClass.cmd1.ExecuteNonQuery();
               }
               catch
               { }
               SystemOptions.StoreOneOption("SQL-Version", "1111");
               GlobalVars.ForceClose = true;
               Application.Restart();
           }
        /// <summary>
        /// Adds option 0064, then extends maintenancelog with Status and Company, and gives both
        /// maintenancelog and maintenancenew an ItemString column copied from items.
        /// </summary>
        void B1112_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0064,'N','BackUp-ShutDown');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            try
            {
                // Status and Company are added only when SHOW COLUMNS ... LIKE returns no row, so
                // this part can run on a database that already has them without throwing.
                bool Existss = false;
                MySQLClass.cmd1.CommandText = "SHOW COLUMNS FROM maintenancelog LIKE 'Status';";
                // The reader is used only to learn whether any row came back; HasRows answers that
                // without reading values.
                MySql.Data.MySqlClient.MySqlDataReader ExistsReader = MySQLClass.cmd1.ExecuteReader();
                Existss = ExistsReader.HasRows;
                // The reader is closed before cmd1 runs again, because a MySQL connection allows
                // only one open data reader at a time and the next command would fail while it is
                // open.
                ExistsReader.Close();
                if (!Existss)
                {
                    MySQLClass.cmd1.CommandText = "ALTER TABLE maintenancelog ADD Status VARCHAR(50) AFTER AccId;UPDATE maintenancelog SET Status = '';";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                Existss = false;
                MySQLClass.cmd1.CommandText = "SHOW COLUMNS FROM maintenancelog LIKE 'Company';";
                ExistsReader = MySQLClass.cmd1.ExecuteReader();
                Existss = ExistsReader.HasRows;
                ExistsReader.Close();
                if (!Existss)
                {
                    // Company is placed AFTER Status, which the previous check makes sure exists
                    // by this point unless that ALTER threw.
                    MySQLClass.cmd1.CommandText = "ALTER TABLE maintenancelog ADD Company VARCHAR(100) AFTER Status;UPDATE maintenancelog SET Company = '';";
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                // ItemString has no existence check, and if this ALTER throws, the catch also
                // skips the maintenancenew step. The UPDATE joins on itemid and copies
                // items.ItemString, so rows with no matching item keep NULL.
                MySQLClass.cmd1.CommandText = "ALTER TABLE maintenancelog ADD ItemString VARCHAR(300) AFTER ItemId;UPDATE maintenancelog as mt join items as it on it.itemid = mt.itemid SET mt.ItemString = it.ItemString;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE maintenancenew ADD ItemString VARCHAR(300) AFTER ItemId;UPDATE maintenancenew as mt join items as it on it.itemid = mt.itemid SET mt.ItemString = it.ItemString;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1112");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Renames a price column, adds BuyPrice and itemunit columns, rebuilds two primary keys
        /// around itemunit, removes one item type and adds option 0065. Everything sits in one try,
        /// so a throw at any statement, for example the rename when SellPrice already exists, skips
        /// every statement after it.
        /// </summary>
        void B1113_Click(object sender, EventArgs e)
        {
            try
            {
                // Renames Price to SellPrice and keeps it DOUBLE. The rename has to come first
                // because the next statement places BuyPrice AFTER SellPrice.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemunitequivalent CHANGE Price SellPrice DOUBLE";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemunitequivalent ADD BuyPrice DOUBLE AFTER SellPrice;UPDATE itemunitequivalent SET BuyPrice = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // itemunit is added and set to '' in both tables before the keys are rebuilt,
                // since it becomes part of each new primary key.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemsprices ADD itemunit VARCHAR(100) AFTER BuyPrice;UPDATE itemsprices SET itemunit = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemslastprices ADD itemunit VARCHAR(100) AFTER Field1;UPDATE itemslastprices SET itemunit = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // Old keys are dropped before the new ones are added, because a table holds a
                // single primary key. After the rebuild, rows (pricelistid 1, itemid 5, itemunit
                // '') and (1, 5, 'box') can both exist in itemsprices.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemsprices DROP PRIMARY KEY;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemslastprices DROP PRIMARY KEY;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemslastprices ADD PRIMARY KEY (theaccountid, theitemid, itemunit);";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemsprices ADD PRIMARY KEY (pricelistid, itemid, itemunit);";
                MySQLClass.cmd1.ExecuteNonQuery();
                // Removes the item type whose id is a_Area.
                MySQLClass.cmd1.CommandText = "DELETE FROM itemstypes where itemtypeid = 'a_Area';";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0065,'Y','MYPSSWD');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1113");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        void B1114_Click(object sender, EventArgs e)
        {
            try
            {
                // The UPDATE is appended with += so one ExecuteNonQuery runs the ALTER and the
                // UPDATE together. Each existing user gets '***' followed by its userid in
                // AUserPassword.
                MySQLClass.cmd1.CommandText = "ALTER TABLE users ADD AUserPassword VARCHAR(100) AFTER UserPassword;";
                MySQLClass.cmd1.CommandText += "UPDATE users SET AUserPassword = concat('***',userid);";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            try
            {
                // Builds the stage list as five "name,1" pairs joined by GlobalVars.SEP, and the
                // result is spliced straight into the SQL text as the value of option 0066.
                string SendString = "تفصيل,1" + GlobalVars.SEP + "ماكنجي,1" + GlobalVars.SEP + "كندرجي,1" + GlobalVars.SEP + "تلبيس,1" + GlobalVars.SEP + "تفنيش,1";
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0066,'"+SendString+"','Order-Shoes-Stages');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1114");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Writes option 0067 'Order-Shoes-Type' with a single '0'; B1130 later rewrites the same
        /// row with three parts.
        /// </summary>
        void B1115_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0067,'0','Order-Shoes-Type');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1115");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Adds the Cost-System option set to 'FIFO' and Logout-Sleep set to 'N'. Both share one
        /// try, so if the first throws, the second is not written.
        /// </summary>
        void B1116_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0068,'FIFO','Cost-System');";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0069,'N','Logout-Sleep');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1116");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Widens participation.fingerprint to LONGBLOB, creates reportvariables, seeds it with one
        /// row per report name and registers a form entry.
        /// </summary>
        void B1117_Click(object sender, EventArgs e)
        {
            try
            {
                // This ALTER runs first inside the same try as everything else, so if it throws,
                // the table and all the seed rows below are skipped.
                MySQLClass.cmd1.CommandText = "ALTER TABLE participation CHANGE fingerprint fingerprint LONGBLOB;";
                MySQLClass.cmd1.ExecuteNonQuery();
                // IF NOT EXISTS keeps this statement from failing when the table is already there.
                // Id is AUTO_INCREMENT, so MySQL hands out the row ids.
                MySQLClass.cmd1.CommandText = "Create Table IF NOT EXISTS reportvariables (Id BIGINT AUTO_INCREMENT,ReportName VARCHAR(300),Cover VARCHAR(300),Footer  VARCHAR(300),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
                // One ReportVariables instance is reused: its three properties are reassigned
                // before each insert call, seventeen calls in all, every one with cover.png and
                // footer.png.
                ReportVariables MyReportVariables = new ReportVariables();
                MyReportVariables.ReportName = "Account_Money_Land_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "Account_Money_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "Accounts_Money_Det_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "Accounts_Money_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "Invoice_Tax_Dis_Bon_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "Invoice_Tax_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "InvoiceAll";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "InvoiceReport";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "InvoiceReport_Dis_Bon_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "EnglishOrderReport";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "ConsignmentReport";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "OrderReport";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "OrderShoesReport";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "OrderImagesReport";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "Simple_Account_Money_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "Simple_Account_Money_Land_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                MyReportVariables.ReportName = "InOut_Report";
                MyReportVariables.Cover = "cover.png";
                MyReportVariables.Footer = "footer.png";
                MyReportVariables.insert();
                // Registers TableReportVariables in the forms list along with its display text.
                MyForms MyForm = new MyForms();
                MyForm.FormString = "TableReportVariables";
                MyForm.Formtext = "خصائص التقارير";
                MyForm.insert();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1117");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        /// <summary>
        /// Moves certain PNG files out of UserFiles into UserFiles/TempFiles. It runs no SQL of its
        /// own apart from storing the SQL-Version option at the end.
        /// </summary>
        void B1118_Click(object sender, EventArgs e)
        {
            try
            {
                // The paths are relative, so they resolve against the process's current working
                // directory.
                if (!System.IO.Directory.Exists("UserFiles/TempFiles"))
                    System.IO.Directory.CreateDirectory("UserFiles/TempFiles");
                // GetFiles with a pattern and no search option looks only at the top level of
                // UserFiles. Select keeps just the file names so that both the source and target
                // paths can be rebuilt from them.
                string[] filenames = Directory.GetFiles("UserFiles", "*.png").Select(path => Path.GetFileName(path)).ToArray();
                foreach (string f in filenames)
                {
                    // StartsWith is case-sensitive here: Card1.png or OrderShoes_a.png is moved,
                    // while logo.png or card1.png stays where it is.
                    if (!(f.StartsWith("Card") || f.StartsWith("OrderShoes") || f.StartsWith("smallXWhite")))
                    {
                        continue;
                    }
                    // File.Move throws if the target file already exists; that ends the loop
                    // through the catch and leaves the remaining files in place.
                    System.IO.File.Move(@"UserFiles/" + f, @"UserFiles/TempFiles/" + f);
                }
            }
            catch
            {
            }
            SystemOptions.StoreOneOption("SQL-Version", "1118");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds option 0070 with a value made of three hyphen-separated N parts.
        /// </summary>
        void B1119_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0070,'N-N-N','Check-Move-Dt-Omola-Note');";
                MySQLClass.cmd1.ExecuteNonQuery();
                
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1119");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds option 0071 with a value made of two hyphen-separated Y parts.
        /// </summary>
        void B1120_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0071,'Y-Y','Account-Money-Prj-Place');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1120");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Registers the OrdersShoes form through MyForms.insert; no SQL text is built here.
        /// </summary>
        void B1121_Click(object sender, EventArgs e)
        {
            try
            {
                MyForms MyForm = new MyForms();
                MyForm.FormString = "OrdersShoes";
                MyForm.Formtext = "طلبيات الأحذية";
                MyForm.insert();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1121");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds option 0072 'Maintenance-Searcher' with the value 'Y'.
        /// </summary>
        void B1122_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0072,'Y','Maintenance-Searcher');";
                MySQLClass.cmd1.ExecuteNonQuery();
                
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1122");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds the Decimal-Places option with the value '1', stored as text like every other
        /// option value in this file.
        /// </summary>
        void B1123_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0073,'1','Decimal-Places');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1123");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Inserts an AccountSearchers entry built from "Maintenance" and "-2", then writes two
        /// maintenance options. The searcher insert runs first, so if it throws, neither option is
        /// written.
        /// </summary>
        void B1124_Click(object sender, EventArgs e)
        {
            try
            {
                AccountSearchers MyAccSearcher = new AccountSearchers("Maintenance", "-2");
                MyAccSearcher.insert();
                // The value is a leading N followed by pipe-separated entries, unlike the hyphen
                // or SEP separators used by other options.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0074,'N|ماوس|شنطة|كيبورد|سماعة|شاحن|طوابع','Maintenance-Options');";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0075,'Y','Maintenance-MAcc');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1124");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Reuses one MyForms instance for two entries that differ only in FormString and share the
        /// same display text. It then adds a MoneyFile searcher with the same second argument as
        /// B1124.
        /// </summary>
        void B1125_Click(object sender, EventArgs e)
        {
            try
            {
                MyForms MyForm = new MyForms();
                MyForm.FormString = "MoneyFileAllIn";
                MyForm.Formtext = "الملفات المالية فقط";
                MyForm.insert();
                MyForm.FormString = "MoneyFileAllOut";
                MyForm.Formtext = "الملفات المالية فقط";
                MyForm.insert();
                AccountSearchers MyAccSearcher = new AccountSearchers("MoneyFile", "-2");
                MyAccSearcher.insert();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1125");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Registers the OrdersTouchSell form, then adds option 0076 set to 'N'; a throw from the
        /// form insert skips the option.
        /// </summary>
        void B1126_Click(object sender, EventArgs e)
        {
            try
            {
                MyForms MyForm = new MyForms();
                MyForm.FormString = "OrdersTouchSell";
                MyForm.Formtext = "طلبية بيع باللمس";
                MyForm.insert();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0076,'N','Touch-Orders-Acc');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1126");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds option 0077 'Return-Item-Invoice-Allow' with the value 'N'.
        /// </summary>
        void B1127_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0077,'N','Return-Item-Invoice-Allow');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1127");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds three item types with ids a_Shoes_C, a_Shoes_S and a_Shoes_SC through one reused
        /// ItemsTypes instance; a throw on any insert skips the ones after it.
        /// </summary>
        void B1128_Click(object sender, EventArgs e)
        {
            try
            {
                ItemsTypes MyItemTypeIn = new ItemsTypes();
                MyItemTypeIn.ItemTypeId = "a_Shoes_C";
                MyItemTypeIn.ItemTypeString = "مخزني مع لون";
                MyItemTypeIn.insert();
                MyItemTypeIn.ItemTypeId = "a_Shoes_S";
                MyItemTypeIn.ItemTypeString = "مخزني مع نمر";
                MyItemTypeIn.insert();
                MyItemTypeIn.ItemTypeId = "a_Shoes_SC";
                MyItemTypeIn.ItemTypeString = "مخزني مع نمر ولون";
                MyItemTypeIn.insert();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1128");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds SColor to itemshoes and rebuilds the primary key as (theitemid, SColor, RefItemId).
        /// </summary>
        void B1129_Click(object sender, EventArgs e)
        {
            try
            {
                // Existing rows get '' for SColor before the key change, so the new key column
                // holds a value on every row.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemshoes ADD SColor VARCHAR(50) AFTER Quantity;update itemshoes set scolor = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // The drop has to come before the add, since a table has at most one primary key.
                // With the new key, rows sharing theitemid and RefItemId can exist once per SColor
                // value.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemshoes DROP PRIMARY KEY;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemshoes ADD PRIMARY KEY (theitemid,SColor,RefItemId)";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1129");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds option 0078 set to 'N' and rewrites the shoe order type option.
        /// </summary>
        void B1130_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0078,'N','Defualt-Lang-AR-US');";
                MySQLClass.cmd1.ExecuteNonQuery();
                // Overwrites option 0067 that B1115 first wrote: the single '0' becomes three '0'
                // parts joined by GlobalVars.SEP.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0067,'0"+GlobalVars.SEP+"0"+GlobalVars.SEP+"0','Order-Shoes-Type');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1130");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Writes two privileges rows for Wedding-Money that differ in the second column, 1 with
        /// 'T' and 2 with 'F'; the last column carries the description text.
        /// </summary>
        void B1131_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace into privileges values('Wedding-Money',1, 'T', 'See Wedding Money');";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace into privileges values('Wedding-Money',2, 'F', 'See Wedding Money');";
                MySQLClass.cmd1.ExecuteNonQuery(); 
            }
            catch
            { }
            SystemOptions.StoreOneOption("SQL-Version", "1131");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

    }
}
