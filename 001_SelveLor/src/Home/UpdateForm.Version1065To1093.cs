/*
 * Applies database upgrade steps 1066 through 1093, one click handler per step, mostly by setting
 * the CommandText of the shared MySQLClass.cmd1 and calling ExecuteNonQuery. After its SQL, every
 * handler calls SystemOptions.StoreOneOption with "SQL-Version" and its own step number, sets
 * GlobalVars.ForceClose to true and calls Application.Restart, so each click runs one step and
 * then restarts the application. Steps 1066 to 1073 have no try block, so a failing statement
 * throws out of the handler before the version call and the restart. From 1074 on, the SQL sits
 * inside an empty catch, so the version is stored and the restart happens even when a statement
 * throws.
 */
using System;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using SelveLor.Classes.Database;
using SelveLor.Classes;
using System.IO.Compression;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {

        private void B1066_Click(object sender, EventArgs e)
        {
            // Each systemoptions row is written positionally as (number, value, name), and MySQL
            // reads the literal 0043 as 43. REPLACE INTO deletes any row that clashes on a primary
            // or unique key before inserting, so a clash overwrites the old row instead of raising
            // the duplicate-key error INSERT would.
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0043,'Y','Item-Max');";
            MySQLClass.cmd1.ExecuteNonQuery();

            // Reached only if the statement above did not throw, because this handler has no try
            // block; the same holds for every step up to 1073.
            SystemOptions.StoreOneOption("SQL-Version", "1066");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        private void B1067_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0044,'N','Multi-Users-AND');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1067");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        private void B1068_Click(object sender, EventArgs e)
        {
            // Step 1069 finds this row by the name Report_Order and rewrites both its name and its
            // value.
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0045,'true,true,true,true','Report_Order');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1068");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        private void B1069_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0046,'Y','Accounting-Tree');";
            MySQLClass.cmd1.ExecuteNonQuery();

            // Matches the row by the name written in 1068 and changes name and value in place:
            // 'true,true,true,true' under Report_Order becomes 'T,T,T,T,T,T' under
            // Invoice-Reports. If step 1068 never ran, no row matches and the UPDATE changes
            // nothing, without an error.
            MySQLClass.cmd1.CommandText = "Update systemoptions set OptionDesc = 'Invoice-Reports',OptionVal = 'T,T,T,T,T,T' Where OptionDesc = 'Report_Order';";
            MySQLClass.cmd1.ExecuteNonQuery();
            SystemOptions.StoreOneOption("SQL-Version", "1069");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1070_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0047,'N','Invoice-Barcode');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1070");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1071_Click(object sender, EventArgs e)
        {
            // Two statements in one command: the column is added, then every existing row is set
            // to 'Y'. If the ALTER throws, for example because the column already exists, nothing
            // here catches it, so the version call and the restart are not reached.
            MySQLClass.cmd1.CommandText = "ALTER TABLE accounttypes ADD islastprice VARCHAR(1) AFTER iscash;UPDATE accounttypes SET islastprice = 'Y';";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1071");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1072_Click(object sender, EventArgs e)
        {
            // Every existing notestypes row gets userid 0; MySQL converts the quoted '0' to the
            // integer column type.
            MySQLClass.cmd1.CommandText = "ALTER TABLE notestypes ADD userid INT AFTER NotesColor;UPDATE notestypes SET userid = '0';";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1072");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1073_Click(object sender, EventArgs e)
        {
            // Builds one option value from sixteen "key|label" entries, each followed by
            // GlobalVars.SEP, the last one included, so the stored value ends with a separator.
            // Some entries use the same text as key and label. The whole string is spliced into
            // the SQL literal as the value of row 48 named Android-Style.
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0048,'AccountMoney|كشف حساب" + GlobalVars.SEP.ToString()
                + "ExportImportAcc|استيراد وتصدير" + GlobalVars.SEP.ToString()
                + "ByHandAll|عرض الدفعات" + GlobalVars.SEP.ToString()
                + "سند قبض|إضافة دفعة" + GlobalVars.SEP.ToString()
                + "OrderAll|عرض الطلبيات" + GlobalVars.SEP.ToString()
                + "SellOrder|إضافة طلبية" + GlobalVars.SEP.ToString()
                + "InvoiceAll|عرض الفواتير" + GlobalVars.SEP.ToString()
                + "SellInvoice|إضافة فاتورة" + GlobalVars.SEP.ToString()
                + "AccountForm|إضافة حساب" + GlobalVars.SEP.ToString()
                + "سند صرف|سند صرف" + GlobalVars.SEP.ToString()
                + "صنف جديد|صنف جديد" + GlobalVars.SEP.ToString()
                + "المخازن|المخازن" + GlobalVars.SEP.ToString()
                + "الشيكات الصادرة|الشيكات الصادرة" + GlobalVars.SEP.ToString()
                + "Invoice_Item_Viewer|بيع بالصور" + GlobalVars.SEP.ToString()
                + "إرسال مقترح|إرسال مقترح" + GlobalVars.SEP.ToString()
                + "تصوير الشيكات|تصوير الشيكات" + GlobalVars.SEP.ToString()
                + "','Android-Style');";
            MySQLClass.cmd1.ExecuteNonQuery();
            SystemOptions.StoreOneOption("SQL-Version", "1073");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1074_Click(object sender, EventArgs e)
        {

            try
            {
                // The two ALTERs run as separate commands inside one try: if the first throws, for
                // example because fingerprint already exists, control jumps to the catch and
                // fingersize is not added either.
                MySQLClass.cmd1.CommandText = "ALTER TABLE employees ADD fingerprint text AFTER ProjectId;UPDATE employees SET fingerprint = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // fingersize is placed AFTER fingerprint, so this statement depends on the column
                // created just above.
                MySQLClass.cmd1.CommandText = "ALTER TABLE employees ADD fingersize INT AFTER fingerprint;UPDATE employees SET fingersize = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }


            // Runs whether or not the statements above threw, since the catch discards every
            // exception; each later step follows the same pattern.
            SystemOptions.StoreOneOption("SQL-Version", "1074");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1075_Click(object sender, EventArgs e)
        {
            try
            {
                // Three statements: OverTime is redefined as INT and moved after TotalMinutes,
                // every row of hrattready is deleted, and every hrattnotready row gets processed =
                // 'N'. The DELETE has no WHERE clause, so all existing hrattready data is removed
                // whenever this step runs.
                MySQLClass.cmd1.CommandText = "ALTER TABLE hrattready MODIFY COLUMN OverTime INT AFTER TotalMinutes;DELETE FROM hrattready;UPDATE hrattnotready SET processed = 'N';";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1075");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1076_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0049,'N','Invoice-Multiple-Stores');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1076");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1077_Click(object sender, EventArgs e)
        {
            try
            {
                String SqlText = "";
                // IF NOT EXISTS lets each CREATE succeed when the table is already there, so
                // running this step again leaves existing tables and their rows untouched.
                SqlText = SqlText + "CREATE TABLE IF NOT EXISTS moneyproduction (MoneyId BIGINT AUTO_INCREMENT,MoneyType VARCHAR(20),MoneyString VARCHAR(300),MoneyDate DateTime,MoneyInsertDate DateTime,CurrId INT,CurrVal DOUBLE,MoneyUserId INT,TypeCNTR INT,MoneyNotes1 Varchar(1000),MoneyNotes2 Varchar(1000),MonayHand Varchar(30),MoneyPrjId BIGINT,FileId BIGINT,isActive CHAR(1),PRIMARY KEY(MoneyId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                // With the key (MoneyId, DetId) and AUTO_INCREMENT on the second column, MyISAM
                // numbers DetId separately per MoneyId: two detail rows for MoneyId 7 and then one
                // for MoneyId 8 get DetIds 1, 2 and 1. MyISAM accepts the FOREIGN KEY clauses but
                // does not enforce them.
                SqlText = SqlText + "CREATE TABLE IF NOT EXISTS moneydetproduction (MoneyId BIGINT,DetId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),MoneyDetString VARCHAR(300),MoneyDetType VARCHAR(300) DEFAULT '',MoneyPos DOUBLE,MoneyNeg DOUBLE,Checks BIGINT,theInvoiceId BIGINT,PRIMARY KEY(MoneyId, DetId),FOREIGN KEY (MoneyId) REFERENCES Money(MoneyId),FOREIGN KEY (theAccountId) REFERENCES Accounts(AccountId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                SqlText = SqlText + "CREATE TABLE IF NOT EXISTS invoicesproduction(InvoiceId BIGINT AUTO_INCREMENT,theAccountId VARCHAR(30),InvoiceNote TEXT,InvoiceDate DATETIME,GetDate DATETIME,InvoiceType VARCHAR(10),ManualId VARCHAR(20),MaintenanceId INT,ResourceId INT,totValue DOUBLE,TaxId INT,DiscountId INT,DiscountValue VARCHAR(15),theProjectId BIGINT,PRIMARY KEY(InvoiceId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                // Same per-invoice DetId numbering as above, keyed by (theInvoiceId, DetId);
                // StoreId takes 1 when an insert omits it.
                SqlText = SqlText + "CREATE TABLE IF NOT EXISTS invoicesdetproduction(theInvoiceId BIGINT,DetId INT AUTO_INCREMENT,Quantity DOUBLE,Status VARCHAR(10),Col1 DOUBLE,Col2 DOUBLE,Col3 DOUBLE,Col4 DOUBLE,Col5 VARCHAR(100),Col6 VARCHAR(100),Price DOUBLE,StoreId INT DEFAULT 1,theItemId VARCHAR(100),Used DOUBLE,PRIMARY KEY(theInvoiceId, DetId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                // All four CREATE statements are sent in the one ExecuteNonQuery below; if it
                // throws, the catch discards the exception.
                MySQLClass.cmd1.CommandText = SqlText;
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1077");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1078_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS participation (PId BIGINT AUTO_INCREMENT,PType INT,AccountId VARCHAR(30),StartDate DATETIME,EndDate DATETIME,NumVisit INT,Cost Double,fingerprint TEXT,fingersize INT,PRIMARY KEY(PId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1078");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1079_Click(object sender, EventArgs e)
        {
            try
            {
                // The command text is built in two parts: two ALTER/UPDATE pairs and a CREATE
                // TABLE here, then two privilege rows appended with +=, all run by the single
                // ExecuteNonQuery below. NumVacSick is placed AFTER NumVacDay, so it depends on
                // the first ALTER having added that column. vacationsdays is keyed by (EmpID,
                // TransInfo, type), so one employee can have one row per date and type.
                MySQLClass.cmd1.CommandText = "ALTER TABLE hrattsystems ADD NumVacDay INT AFTER OverTimeFactor;UPDATE hrattsystems SET NumVacDay = '0';" +
                "ALTER TABLE hrattsystems ADD NumVacSick INT AFTER NumVacDay;UPDATE hrattsystems SET NumVacSick = '0';" +
                "CREATE TABLE IF NOT EXISTS vacationsdays(EmpID VARCHAR(30) ,TransInfo  Date,type  VARCHAR(30),PRIMARY KEY(EmpID,TransInfo,type)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";


                // Both privilege rows use the name 'Invoice-Re-Save' and differ in the second
                // column: 1 with 'T' and 2 with 'F'.
                MySQLClass.cmd1.CommandText += "Replace into privileges values('Invoice-Re-Save',           1, 'T', 'Can Change ReSave Invoice');";
                MySQLClass.cmd1.CommandText += "Replace into privileges values('Invoice-Re-Save',           2, 'F', 'Can not Change ReSave Invoice');";


                // Every part built above runs in this one call; if it throws, the catch discards
                // the exception and the version is still stored.
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1079");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }


        private void B1080_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0050,'','Touch-Order-Sell-Note');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1080");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }


        private void B1081_Click(object sender, EventArgs e)
        {
            try
            {
                // The key (accid, TransInfo) with TransInfo as a DATE allows one row per account
                // per day; a second insert for the same account and day is a duplicate-key error.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS fingerprintvisit(accid VARCHAR(30) ,TransInfo  Date,PRIMARY KEY(accid,TransInfo)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1081");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1082_Click(object sender, EventArgs e)
        {
            try
            {
                // MaintenanceId is numbered by AUTO_INCREMENT; the other columns declare no
                // default, so inserts that omit them store NULL.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS maintenancenew (MaintenanceId  BIGINT AUTO_INCREMENT,Cause  TEXT,Problem TEXT,Solution TEXT,Notes TEXT,State VARCHAR(10),StartDate DATE,EndDate DATE,ETCost DOUBLE,MoneyId BIGINT,AccId VARCHAR(30),ItemId VARCHAR(30),ItemSerial VARCHAR(300),PRIMARY KEY(MaintenanceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1082");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1083_Click(object sender, EventArgs e)
        {
            try
            {
                // As with the detail tables of step 1077, DetId is numbered separately for each Id
                // under the MyISAM composite-key rule, so each Id's rows count up from 1.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS itemsgathering (Id BIGINT,DetId INT AUTO_INCREMENT,theItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,RefItemId VARCHAR(30),PRIMARY KEY(Id, DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1083");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1084_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0051,'N','Invoice-Costs');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1084");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1085_Click(object sender, EventArgs e)
        {
            try
            {
                // Every existing row gets an empty string, so old rows hold '' in InOuttype rather
                // than NULL.
                MySQLClass.cmd1.CommandText = "ALTER TABLE hrattnotready ADD InOuttype VARCHAR(10) AFTER Edited;UPDATE hrattnotready SET InOuttype = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1085");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1086_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS myforms (Id INT AUTO_INCREMENT,FormString VARCHAR(50),Formtext VARCHAR(50),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
                // Called only after the CREATE returns; if the CREATE throws, the catch skips this
                // call.
                DefValues.AddForms();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1086");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1087_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS itemunit (Id INT AUTO_INCREMENT,unitString VARCHAR(50),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();

                // One ItemUnit instance is reused: unitString is changed between the two insert
                // calls, giving two rows whose Ids come from AUTO_INCREMENT.
                ItemUnit unit = new ItemUnit();
                unit.unitString = "قطعة";
                unit.insert();

                unit.unitString = "حبة";
                unit.insert();

                // The new items column holds unit text, VARCHAR(50) like unitString, and every
                // existing item is set to the same text as the first unit inserted above. If any
                // earlier statement in this try threw, this ALTER is skipped.
                MySQLClass.cmd1.CommandText = "ALTER TABLE items ADD itemunit VARCHAR(50) AFTER itemcost;UPDATE items SET itemunit = 'قطعة';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1087");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1088_Click(object sender, EventArgs e)
        {
            try
            {
                // The key (UserId, DgvName) allows one row per user and grid name.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS dgvformat (UserId INT,DgvName VARCHAR(50),DgvString VARCHAR(300),DgvSize VARCHAR(100),PRIMARY KEY(UserId,DgvName)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1088");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1089_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0052,'N','Android-WebBased');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1089");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }
        private void B1090_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0053,'','Android-ID');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1090");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1091_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0054,'Y','Invoice-Item-Cost');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1091");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1092_Click(object sender, EventArgs e)
        {
            try
            {
                // This REPLACE and the CREATE below share one try, so if it throws, the
                // itemaccounts table is not created either.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0055,'N','Item-Accounts');";
                MySQLClass.cmd1.ExecuteNonQuery();

                // Keyed by (itemaccountid, theitemid), so one item can appear under several
                // account ids but only once under each.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS itemaccounts (itemaccountid VARCHAR(30),itemnote VARCHAR(100),itemprice DOUBLE,theitemid VARCHAR(30),PRIMARY KEY(itemaccountid,theitemid)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
               
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1092");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }

        private void B1093_Click(object sender, EventArgs e)
        {
            try
            {
                // DetId has no AUTO_INCREMENT here, so every insert must supply it; the key
                // (theInvoiceId, DetId) allows one data row per invoice and detail number.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS invoicesdata (theInvoiceId BIGINT,DetId INT,IType VARCHAR(30),data1 VARCHAR(100),data2 VARCHAR(100),data3 VARCHAR(100),data4 VARCHAR(100),data5 VARCHAR(100),data6 VARCHAR(100),data7 VARCHAR(100),data8 VARCHAR(100),data9 VARCHAR(100),PRIMARY KEY(theInvoiceId, DetId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch
            {
            }

            // A separate try block, so the form rows below are inserted even if the CREATE above
            // threw.
            try
            {
                // One MyForms instance is reused for both inserts, with FormString and Formtext
                // changed between the calls.
                MyForms myForms = new MyForms();

                myForms.FormString = "PlayStationNew";
                myForms.Formtext = "بلاي ستيشن";
                myForms.insert();

                myForms.FormString = "ItemsAccount";
                myForms.Formtext = "أصناف الموردون";
                myForms.insert();
            }
            catch
            {
            }
            SystemOptions.StoreOneOption("SQL-Version", "1093");
            GlobalVars.ForceClose = true;

            Application.Restart();
        }
    }
}
