/*
 * Applies database migrations one version at a time, each in its own button handler that moves the
 * MySQL database from the previous SQL-Version to the next. Every handler sends its SQL through
 * the shared command Classes.Database.MySQLClass.cmd1 or through a helper class's insert method.
 * It wraps each step in a try with an empty catch, then records the new version with
 * SystemOptions.StoreOneOption, sets GlobalVars.ForceClose and restarts the application. Because
 * errors are swallowed, the version advances even when a step fails, and statements later in the
 * same try block are skipped after a failure. Some steps depend on earlier ones: SPCol9 from the
 * 1103 step anchors the 1108 columns, and the maintenancelog table created in 1095 is altered in
 * 1098.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Version 1094 adds option 0056 and, for every user id from Users.AllUserString, inserts
        /// twelve saved grid layouts. The option insert and the layout loop share one try block, so
        /// if the REPLACE throws, no layouts are written.
        /// </summary>
        private void B1094_Click(object sender, EventArgs e)
        {
            try
            {
                // REPLACE INTO deletes any row with the same key before inserting, so running this
                // again overwrites option 0056 instead of failing on a duplicate.
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace INTO systemoptions VALUES(0056,'N',                              'Clear-HrAtt-Clock');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                // User ids come back as strings and are parsed one by one below; an empty list
                // simply inserts nothing.
                List<string> Users = Classes.Users.AllUserString("userid");
                // One DgvFormat instance is reused for every insert. Each block sets all four
                // fields before calling insert, so no value carries over from the previous layout.
                var DgvFormat = new Classes.DgvFormat();
                for (int i = 0; i < Users.Count; ++i)
                {
                    // Int32.Parse throws on a non-numeric id, which ends the whole loop through
                    // the empty catch; users later in the list then get no layouts.
                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "CheckOut";
                    // DgvString and DgvSize are parallel comma lists, so the n-th width belongs to
                    // the n-th header: here eight headers pair with eight widths. Keep the counts
                    // equal when editing any block.
                    DgvFormat.DgvString = "اختار,رقم الشيك,من حساب,إلى حساب,تاريخ الإستحقاق,تاريخ الإصدار,البنك,المبلغ";
                    DgvFormat.DgvSize = "70,74.3317,152.0421,94.72526,87.44904,85.55544,131.5099,74.38666";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "CheckIn";
                    DgvFormat.DgvString = "اختار,رقم الشيك,من حساب,صاحب الشيك,تاريخ الإستحقاق,البنك,المبلغ";
                    DgvFormat.DgvSize = "70,106.1386,115.2599,88.8529,112.4576,108.6262,68.66471";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "ByHandAll";
                    DgvFormat.DgvString = "#,بيان القيد,المستخدم,المشروع,القيمة,العملة,التاريخ";
                    DgvFormat.DgvSize = "67.49073,198.1458,102.7332,100.1321,77.16603,77.16603,77.16603";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "InvoicesAll";
                    DgvFormat.DgvString = "InvoiceId,البيان,قيمة الفاتورة,نوع الفاتورة,اسم الحساب,تاريخ الفاتورة";
                    DgvFormat.DgvSize = "66.1818,144,79.99998,77.81818,116,116";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "OrdersAll";
                    DgvFormat.DgvString = "#,اسم الحساب,تاريخ الطلبية ,تاريخ التسليم,نوع الطلبية ,اسماء المستخدمين,عدد الطلبيات الفرعية,عدد الطلبيات الجاهزة";
                    DgvFormat.DgvSize = "71.25891,158.6698,104.5131,106.2148,79.36637,110.0547,84.96119,84.96119";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "MFileAll";
                    DgvFormat.DgvString = "#,رقم الملف,اسم الحساب,ملاحظة,تاريخ أول حركة,تاريخ آخر حركة";
                    DgvFormat.DgvSize = "61.55747,98.6403,131.2883,102.838,102.838,102.838";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "MFileAllOnly";
                    DgvFormat.DgvString = "#,رقم الملف,اسم الحساب,ملاحظة";
                    DgvFormat.DgvSize = "100,90.97652,113.2262,95.79728";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "EarningsByItemsAll";
                    DgvFormat.DgvString = "نوع الفاتورة,اسم الحساب,اسم الصنف,الكمية ,سعر الوحدة ,تكلفة الوحدة ,صافي الربح,تاريخ الفاتورة";
                    DgvFormat.DgvSize = "90.6801,135.383,166.5268,79.63518,70.96053,74.26714,74.0119,110.7303";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "EarningsAll";
                    DgvFormat.DgvString = "نوع الفاتورة,اسم الحساب,المشروع,قيمة الفاتورة,تكلفة الربح,الربح,تاريخ الفاتورة";
                    DgvFormat.DgvSize = "100,162.2166,112.8463,81.23425,81.23425,81.23425,81.23425";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "MaintenanceAllForm";
                    DgvFormat.DgvString = "رقم الحركة,اسم الصنف,السيريال,اسم الزبون,التاريخ,الحالة,الشركة";
                    DgvFormat.DgvSize = "77.27273,177.2727,73.86363,96.62402,74.96691,100,100";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "MaintenanceForm";
                    DgvFormat.DgvString = "اسم الحساب,تاريخ الفاتورة,السعر,المشروع,الماكنة,إختيار";
                    DgvFormat.DgvSize = "70.03436,131.7662,137.6883,69.58442,88.09091,72.83575";
                    DgvFormat.insert();

                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "InOut";
                    DgvFormat.DgvString = "اختار,رقم الشيك,صاحب الشيك,رقم صاحب الشيك,المبلغ,قيمة العملة,البنك,تاريخ الاستحقاق";
                    DgvFormat.DgvSize = "91.65629,92.65254,151.4321,103.002,81.44358,76.31276,101.7503,101.7503";
                    DgvFormat.insert();
                }
            }
            catch
            {

            }
            // Runs even when the try block failed, because the catch swallows the error; the
            // stored version decides which step is pending next.
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1094");
            // ForceClose is set before Application.Restart, which shuts down the running instance
            // and starts a new one.
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1095 adds status and Guarantor to maintenancenew, creates maintenancelog and
        /// gives every user a MaintenanceItemSerialLog layout. The three steps have separate try
        /// blocks, so a failure in one does not stop the others.
        /// </summary>
        private void B1095_Click(object sender, EventArgs e)
        {
            try
            {
                // This command holds four statements, and each UPDATE fills its new column with an
                // empty string so existing rows do not keep NULL. An error in the first ALTER, for
                // example when status already exists, throws into the empty catch, and the
                // statements after it do not take effect.
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE maintenancenew ADD status VARCHAR(50) AFTER itemserial;UPDATE maintenancenew SET status = '';ALTER TABLE maintenancenew ADD Guarantor VARCHAR(100) AFTER status;UPDATE maintenancenew SET Guarantor = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {
                // IF NOT EXISTS makes a rerun harmless. Id is the auto-increment primary key, so
                // each log row gets its own number.
                Classes.Database.MySQLClass.cmd1.CommandText = @"CREATE TABLE IF NOT EXISTS maintenancelog (
                 Id  BIGINT AUTO_INCREMENT, ItemId VARCHAR(30),
                 ItemSerial VARCHAR(300), AccId VARCHAR(30),
                 Status VARCHAR(50), LogDate DATETIME,
                 MaintId  BIGINT, PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {
                List<string> Users = Classes.Users.AllUserString("userid");
                var DgvFormat = new Classes.DgvFormat();
                for (int i = 0; i < Users.Count; ++i)
                {
                    DgvFormat.UserId = Int32.Parse(Users[i]);
                    DgvFormat.DgvName = "MaintenanceItemSerialLog";
                    DgvFormat.DgvString = "الرقم,اسم الصنف,السيريال,اسم الزبون,الحالة,التاريخ";
                    // Six headers and six widths, paired by position as in the 1094 layouts.
                    DgvFormat.DgvSize = "100,100,100,123.1169,68.57143,108.3117";
                    DgvFormat.insert();
                }
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1095");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1096 writes the Invoice-Item-Cost and Do-BackUp privileges, each twice, with 'T'
        /// under key 1 and 'F' under key 2, and adds option 0057. All five REPLACE statements go in
        /// one command, so they take effect in order until one fails.
        /// </summary>
        private void B1096_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace into privileges values('Invoice-Item-Cost',1, 'T', 'Can See Item Cost In Invoice');Replace into privileges values('Invoice-Item-Cost',2, 'F', 'Can See Item Cost In Invoice');
Replace INTO systemoptions VALUES(0057,'N','No-BackUp');Replace into privileges values('Do-BackUp',1, 'T', 'Do BackUp');Replace into privileges values('Do-BackUp',2, 'F', 'Do BackUp');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1096");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1097 indexes checksdet.refid and adds two detail-id columns to itemserials.
        /// </summary>
        private void B1097_Click(object sender, EventArgs e)
        {
            try
            {
                // This step has its own try block, so a failure here does not stop the itemserials
                // step below.
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE checksdet ADD INDEX (refid);";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {
                bool HasRows = false;
                // SHOW COLUMNS with LIKE returns a row only when the column exists, so HasRows
                // tells whether this step already ran.
                Classes.Database.MySQLClass.cmd1.CommandText = "SHOW COLUMNS FROM itemserials LIKE 'invoicedetid';";
                var Dr = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                HasRows = Dr.HasRows;
                // The reader must be closed before cmd1 runs another command, because MySQL
                // Connector/NET allows only one open reader per connection.
                Dr.Close();
                if (!HasRows)
                {
                    // The string '0' is assigned to an INT column; MySQL converts it, so every
                    // existing row starts at 0.
                    Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE itemserials ADD invoicedetid INT AFTER InvoiceId;UPDATE itemserials SET invoicedetid = '0';";
                    Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                    Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE itemserials ADD UsedInvoiceDetId INT AFTER UsedInvoice;UPDATE itemserials SET UsedInvoiceDetId = '0';";
                    Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                }
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1097");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1098 adds Company after Status in maintenancelog, so it depends on the table
        /// from the 1095 step; existing rows get an empty string.
        /// </summary>
        private void B1098_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE maintenancelog ADD Company VARCHAR(100) AFTER Status;UPDATE maintenancelog SET Company = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1098");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1099 registers the a_storeArea_Note item type with all four tags set.
        /// </summary>
        private void B1099_Click(object sender, EventArgs e)
        {
            try
            {
                var IType = new Classes.ItemsTypes();
                IType.ItemTypeId = "a_storeArea_Note";
                IType.ItemTypeString = "مخزني مساحة مع ملاحظة";
                // In this chained assignment the char '1' is stored into Tag4 first and the same
                // value flows back to Tag1, so all four tags are equal.
                IType.Tag1 = IType.Tag2 = IType.Tag3 = IType.Tag4 = '1';
                IType.insert();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1099");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1100 adds option 0058, then reshapes CarLesson money vouchers in four steps,
        /// each with its own try block: three joined UPDATEs on money, then two new detail rows per
        /// voucher.
        /// </summary>
        private void B1100_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace INTO systemoptions VALUES(0058,'N','CarsSec-AccountMoney');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {
                // For each CarLesson voucher, the resource whose resourceacc equals the account of
                // detail row 3 (type Car0) has its resourceid copied into moneynotes1, and IFNULL
                // turns a NULL id into 0. Because the JOIN is inner, vouchers with no matching
                // resource are left untouched.
                Classes.Database.MySQLClass.cmd1.CommandText = @"UPDATE moneydet AS d 
JOIN money AS m ON M.MoneyId = d.MoneyId 
JOIN resources AS r ON r.resourceacc = d.theaccountid 
SET m.moneynotes1 = IFNULL(r.resourceid,0) 
WHERE m.moneytype = 'CarLesson' AND d.detid = 3 AND d.moneydettype = 'Car0'; ";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {                
                // monayhand becomes detail 3's moneyneg divided by the resource's resourcef1, or 0
                // when resourcef1 is NULL or 0, which avoids dividing by zero. For example,
                // moneyneg 150 and resourcef1 30 give 5.
                Classes.Database.MySQLClass.cmd1.CommandText = @"UPDATE moneydet AS d 
JOIN money AS m ON M.MoneyId = d.MoneyId 
JOIN resources AS r ON r.resourceacc = d.theaccountid 
SET m.monayhand = IF( IFNULL(r.resourcef1,0) = 0,0,IFNULL(d.moneyneg,0)/IFNULL(r.resourcef1,0)) 
WHERE m.moneytype = 'CarLesson' AND d.detid = 3 AND d.moneydettype = 'Car0'; ";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {                
                // fileid is chosen by matching detail 8's moneyneg (type Car2) against the
                // resource. A match with resourcef2 gives 1, otherwise a match with resourcef3
                // gives 2, otherwise 0. For example, resourcef2 50, resourcef3 80 and moneyneg 80
                // give 2.
                Classes.Database.MySQLClass.cmd1.CommandText = @"UPDATE moneydet AS d 
JOIN money AS m ON M.MoneyId = d.MoneyId 
JOIN resources AS r ON r.resourceacc = d.theaccountid 
SET m.fileid = IF(IFNULL(r.resourcef2,0) = d.moneyneg,1, 
IF( IFNULL(r.resourcef3,0) = d.moneyneg,2,0)) 
WHERE m.moneytype = 'CarLesson' AND d.detid = 8 AND d.moneydettype = 'Car2';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {
                // The loop below reads this list in groups of three rows and treats each group as
                // one voucher.
                List<Classes.MoneyDet> All = Classes.MoneyDet.RetreiveMoneyDetLessons();
                List<Classes.MoneyDet> MDetList = new List<Classes.MoneyDet>();
                Classes.MoneyDet MD0;
                Classes.MoneyDet MD1;

                // The stride is fixed, so a skipped group still moves the index forward by three.
                for (int i = 0; i < All.Count; i += 3)
                {
                    // A group is used only when all three rows carry the same MoneyId.
                    if (!(All[i].MoneyId == All[i + 1].MoneyId && All[i + 1].MoneyId == All[i + 2].MoneyId)) continue;
                    MD0 = new Classes.MoneyDet();
                    MD1 = new Classes.MoneyDet();
                    MD0.MoneyId = MD1.MoneyId = All[i].MoneyId;
                    // Each voucher gets two new rows numbered 9 and 10. Row 9 takes the first
                    // row's account and the second row's MoneyPos; row 10 takes the third row's
                    // account and MoneyNeg.
                    MD0.DetId = 9; MD1.DetId = 10;
                    MD0.theAccountId = All[i].theAccountId;
                    MD1.theAccountId = All[i + 2].theAccountId;
                    MD1.MoneyDetType = MD0.MoneyDetType = "JustFAccMoney";
                    MD0.MoneyPos = All[i + 1].MoneyPos;
                    MD1.MoneyNeg = All[i + 2].MoneyNeg;
                    // This finds the third space in the first row's text and keeps everything from
                    // that space on. For "a b c d e" it keeps " d e", which is appended to the
                    // fixed prefix. If the text has fewer than three spaces, IndexOf can return -1;
                    // the cut then starts at an earlier point, or nothing is appended.
                    int pos = All[i].MoneyDetString.IndexOf(' ');
                    pos = All[i].MoneyDetString.IndexOf(' ', pos + 1);
                    int pos2 = All[i].MoneyDetString.IndexOf(' ', pos + 1);
                    MD0.MoneyDetString = "عمولة مدرب (امتحان)" + (pos2 < 0 ? "" : All[i].MoneyDetString.Substring(pos2));
                    // Row 10 reuses the second row's text unchanged.
                    MD1.MoneyDetString = All[i + 1].MoneyDetString;
                    MDetList.Add(MD0);
                    MDetList.Add(MD1);
                }
                // Rows are inserted only after every group has been built, so an error while
                // building writes none of them. An error during this loop leaves the rows already
                // inserted in place.
                for (int i = 0;i< MDetList.Count;++i)
                  MDetList[i].insert(Classes.Database.MySQLClass.cmd1, "moneydet");
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1100");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1101 adds option 0059 with an empty value.
        /// </summary>
        private void B1101_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace INTO systemoptions VALUES(0059,'','Small-Barcode-Font');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1101");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1102 registers the a_Gathering item type without setting its tags, then creates
        /// itemunitequivalent.
        /// </summary>
        private void B1102_Click(object sender, EventArgs e)
        {
            try
            {
                var IType = new Classes.ItemsTypes();
                IType.ItemTypeId = "a_Gathering";
                IType.ItemTypeString = "تجميعي";
                IType.insert();
            }
            catch
            {

            }
            try
            {
                // The composite key (itemunit, theitemid) allows one quantity and price per unit
                // name per item.
                Classes.Database.MySQLClass.cmd1.CommandText = @"CREATE TABLE IF NOT EXISTS itemunitequivalent (
 itemunit VARCHAR(100),quantity DOUBLE,price DOUBLE,theitemid VARCHAR(30),
  PRIMARY KEY(itemunit,theitemid)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1102");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1103 adds SPCol7 to SPCol9 to the detail tables of invoices, orders and archived
        /// orders, then rebuilds itemsgathering.
        /// </summary>
        private void B1103_Click(object sender, EventArgs e)
        {
            try
            {
                // Each new column is placed after the one before it, so the nine ALTERs must run
                // in this order, and every UPDATE fills existing rows with an empty string. All
                // nine share one try block, so the first failure, such as a column that already
                // exists, skips the rest, including the other tables.
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdet ADD SPCol7 VARCHAR(300) AFTER Col6;UPDATE invoicesdet SET SPCol7 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdet ADD SPCol8 VARCHAR(300) AFTER SPCol7;UPDATE invoicesdet SET SPCol8 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdet ADD SPCol9 VARCHAR(300) AFTER SPCol8;UPDATE invoicesdet SET SPCol9 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();



                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE ordersdet ADD SPCol7 VARCHAR(300) AFTER Col6;UPDATE ordersdet SET SPCol7 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE ordersdet ADD SPCol8 VARCHAR(300) AFTER SPCol7;UPDATE ordersdet SET SPCol8 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE ordersdet ADD SPCol9 VARCHAR(300) AFTER SPCol8;UPDATE ordersdet SET SPCol9 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();


                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE archivedordersdet ADD SPCol7 VARCHAR(300) AFTER Col6;UPDATE archivedordersdet SET SPCol7 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE archivedordersdet ADD SPCol8 VARCHAR(300) AFTER SPCol7;UPDATE archivedordersdet SET SPCol8 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE archivedordersdet ADD SPCol9 VARCHAR(300) AFTER SPCol8;UPDATE archivedordersdet SET SPCol9 = '';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            try
            {
                // The table is dropped and recreated with the key (theItemId, RefItemId), so any
                // rows it held are lost. If DROP fails because the table does not exist, the
                // CREATE below is skipped too, since both are in one try block.
                Classes.Database.MySQLClass.cmd1.CommandText = @"Drop TABLE itemsgathering;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();


                Classes.Database.MySQLClass.cmd1.CommandText = @"CREATE TABLE IF NOT EXISTS itemsgathering (
 theItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,RefItemId VARCHAR(30),
  PRIMARY KEY(theItemId, RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1103");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1104 adds MinsTime to hrattready with 0 for existing rows and registers the
        /// CarAccountMoney form through MyForms.
        /// </summary>
        private void B1104_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE hrattready ADD MinsTime INT AFTER OverTime;UPDATE hrattready SET MinsTime = '0';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
            try
            {
                var cf = new Classes.MyForms();
                cf.FormString = "CarAccountMoney";
                cf.Formtext = "كشف طلاب سيارات";
                cf.insert();
            }
            catch
            {
            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1104");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1105 adds option 0060, the a_Shoes item type and the itemshoes and
        /// itemshoesstages tables, with each step in its own try block.
        /// </summary>
        private void B1105_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace INTO systemoptions VALUES(0060,'N','Items-Unit-Equivalent');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
            try
            {
                var IType = new Classes.ItemsTypes();
                IType.ItemTypeId = "a_Shoes";
                IType.ItemTypeString = "موديل أحذية";
                IType.insert();
            }
            catch
            {
            }
            try
            {
                // This table holds one quantity per pair of theitemid and RefItemId; the stages
                // table below keys its cost on StageName and RefItemId the same way.
                Classes.Database.MySQLClass.cmd1.CommandText = @"CREATE TABLE IF NOT EXISTS itemshoes (
 theitemid VARCHAR(30),quantity DOUBLE,RefItemId VARCHAR(30),
  PRIMARY KEY(theitemid,RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                Classes.Database.MySQLClass.cmd1.CommandText = @"CREATE TABLE IF NOT EXISTS itemshoesstages (
 StageName VARCHAR(100),Cost DOUBLE,RefItemId VARCHAR(30),
  PRIMARY KEY(StageName,RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1105");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1106 adds option 0061 with the value 'N'.
        /// </summary>
        private void B1106_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace INTO systemoptions VALUES(0061,'N','Order-Shoes');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1106");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1107 writes the shoe size list as a comma-separated value and adds an empty
        /// Order-Shoes-Quant option.
        /// </summary>
        private void B1107_Click(object sender, EventArgs e)
        {
            try
            {
                // The value is a comma list of eleven sizes, 35 to 45.
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace INTO systemoptions VALUES(0061,'35,36,37,38,39,40,41,42,43,44,45','Order-Shoes-Size');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = @"Replace INTO systemoptions VALUES(0062,'','Order-Shoes-Quant');";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1107");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Version 1108 adds InvCost after SPCol9 in the same three detail tables, so it needs the
        /// 1103 step to have added that column; existing rows get '0'. A failure on one table skips
        /// the tables after it.
        /// </summary>
        private void B1108_Click(object sender, EventArgs e)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE invoicesdet ADD InvCost VARCHAR(30) AFTER SPCol9;UPDATE invoicesdet SET InvCost = '0';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE ordersdet ADD InvCost VARCHAR(30) AFTER SPCol9;UPDATE ordersdet SET InvCost = '0';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.CommandText = @"ALTER TABLE archivedordersdet ADD InvCost VARCHAR(30) AFTER SPCol9;UPDATE archivedordersdet SET InvCost = '0';";
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
            Classes.Database.SystemOptions.StoreOneOption("SQL-Version", "1108");
            SelveLor.Welcome.Globals.GlobalVars.ForceClose = true;
            Application.Restart();
        }
    }
}
