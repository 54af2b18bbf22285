/*
 * Upgrades the application's MySQL database one version at a time, from 1165 through 1194, with
 * one button handler per version. Each handler runs its schema or data changes inside try blocks
 * whose catch discards any exception. It then writes its own number to the SQL-Version option
 * through SystemOptions.StoreOneOption, sets GlobalVars.ForceClose and restarts the application.
 * All raw SQL goes through the one shared command MySQLClass.cmd1, so each step sets CommandText
 * before it calls ExecuteNonQuery. Other rows are added through ItemsTypes, MyForms and Words
 * objects, whose insert method is called once their fields are filled.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Ionic.Zip;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using SelveLor.Classes;
using MySql.Data.MySqlClient;
using System.Security.Cryptography.X509Certificates;
using SelveLor.Classes.Database;
using Zen.Barcode;
using SelveLor.Home;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        #region Button Events
        /// <summary>
        /// Upgrades to 1165 by creating the itemsaccessory link table and registering one item
        /// type. The composite primary key (theitemid, RefItemId) lets each pair of item ids be
        /// stored only once.
        /// </summary>
        private void B1165_Click(object sender, EventArgs e)
        {
            // The catch is empty, so a failed statement leaves no trace and the method still goes
            // on to record version 1165 below.
            try
            {
                #region SQL-Query-Edit
                // IF NOT EXISTS turns a second run of this statement into a no-op instead of an
                // error.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS itemsaccessory (theitemid VARCHAR(30),RefItemId VARCHAR(30),PRIMARY KEY(theitemid,RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                // ExecuteNonQuery returns an affected-row count, which is not used here.
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            // This is a separate try block, so the item type is still inserted when the table
            // statement above throws.
            try
            {
                // Both fields are set before insert is called, because insert reads them from the
                // object.
                ItemsTypes IT = new ItemsTypes();
                IT.ItemTypeId = "a_storeAccess";
                IT.ItemTypeString = "مخزني مع ملحقات";
                IT.insert();
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1165");

            //To Do The Update
            GlobalVars.ForceClose = true;
            // Application.Restart closes the open forms and starts a new instance of the program.
            // ForceClose is set on the line before, so its value is already in place during that
            // shutdown.
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1166 by renaming the two columns of privilegescategories to CategoryID and
        /// CategoryString.
        /// </summary>
        private void B1166_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update
                MySQLClass.cmd1.CommandText = "ALTER TABLE privilegescategories  CHANGE PrivilegesCategoryID CategoryID BIGINT(20) NOT NULL AUTO_INCREMENT, CHANGE PrivilegesCategoryString CategoryString VARCHAR(300) CHARSET utf8 COLLATE utf8_general_ci NULL;";
                // CHANGE both renames and redefines each column, so the id stays an auto-increment
                // BIGINT. On a table that was already renamed the old names no longer exist, so
                // the statement throws and the catch swallows it.
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1166");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1167 with two option rows and one form registration.
        /// </summary>
        private void B1167_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0096,'Start:-1:End:0','InvoiceAllDate');"+
                                              "Replace INTO systemoptions VALUES(0097,'Black','DGV-Selection-Color');";
                // Both REPLACE statements travel in one CommandText and run in one ExecuteNonQuery
                // call. The option numbers are integer literals, so MySQL reads 0096 as 96.
                MySQLClass.cmd1.ExecuteNonQuery();

                // This runs only if the batch above succeeded, because an exception there jumps
                // straight to the catch.
                MyForms MF = new MyForms();
                MF.FormString = "ItemsProductionAll";
                MF.Formtext = "إنتاج بالمنيوم";
                MF.insert();
                #endregion
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1167");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1168 by adding option 98, Barcode-Print-Visible, with the value 'N'.
        /// </summary>
        private void B1168_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0098,'N','Barcode-Print-Visible');";
                // REPLACE INTO acts like INSERT, except that a row clashing with the new one on a
                // primary or unique key is deleted first. Where such a key exists, a rerun
                // rewrites the row instead of failing.
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1168");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1169 by adding option 99, then the word Tel1 and the EasyOrder form.
        /// </summary>
        private void B1169_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0099,'N','Account-Money-LastMovement');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            // This second try block means the word and form are added even if the option statement
            // failed. Inside it, a failing Words insert skips the form insert that follows.
            try
            {
                Words W = new Words();
                W.LangId = "ar";
                W.WordId = "Tel1";
                W.WordString = "رقم الهاتف المحمول";
                W.insert(true);
                MyForms MF = new MyForms();
                MF.FormString = "EasyOrder";
                MF.Formtext = "فاتورة بصنف";
                MF.insert();
            }
            catch { }


            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1169");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1170 by adding option 100, Simple-Items, set to 'N'.
        /// </summary>
        private void B1170_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0100,'N','Simple-Items');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1170");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1171 by adding option 101, Account-Money-Serial, set to 'Y'.
        /// </summary>
        private void B1171_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0101,'Y','Account-Money-Serial');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1171");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1172 by registering the item type a_Gold with its Arabic display text.
        /// </summary>
        private void B1172_Click(object sender, EventArgs e)
        {
            try
            {
                ItemsTypes IT = new ItemsTypes();
                IT.ItemTypeId = "a_Gold";
                IT.ItemTypeString = "ذهب";
                IT.insert();
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1172");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1173 by adding the Boolean column OverAfterMonth to HrAttSystems and filling
        /// it on every existing row.
        /// </summary>
        private void B1173_Click(object sender, EventArgs e)
        {
            try
            {
                // Concatenating the C# bool false produces the text False, so the second statement
                // reads "UPDATE HrAttSystems SET OverAfterMonth = False; ", which MySQL takes as
                // 0. If the column already exists, the ALTER throws and the UPDATE in the same
                // batch does not run.
                MySQLClass.cmd1.CommandText = "ALTER TABLE HrAttSystems ADD OverAfterMonth Boolean AFTER substitute;"+
                                              "UPDATE HrAttSystems SET OverAfterMonth = "+ false + "; ";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1173");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1174 by adding option 102, Account-Gold, set to 'N'.
        /// </summary>
        private void B1174_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0102,'N','Account-Gold');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1174");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1175 by adding the column Fun, VARCHAR(35), after Page in the styling table.
        /// </summary>
        private void B1175_Click(object sender, EventArgs e)
        {
            try
            {
                // The UPDATE gives every existing row a non-NULL value in the new column. It runs
                // only when the ALTER before it in the same batch succeeded.
                MySQLClass.cmd1.CommandText = "ALTER TABLE styling ADD Fun VARCHAR(35) AFTER Page;"+
                                              "UPDATE styling SET Fun = ''; ";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1175");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1176 by registering the MultiItemsProduction and MultiItemsProductionAll
        /// forms.
        /// </summary>
        private void B1176_Click(object sender, EventArgs e)
        {
            try
            {
                MyForms MF = new MyForms();
                MF.FormString = "MultiItemsProduction";
                MF.Formtext = "إنتاج متعدد";
                MF.insert();

                // A fresh MyForms object is created for the second form rather than reusing the
                // first one's state. If the first insert throws, this one is skipped.
                MF = new MyForms();
                MF.FormString = "MultiItemsProductionAll";
                MF.Formtext = "عرض الإنتاج المتعدد";
                MF.insert();
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1176");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1177 by adding the Prices-SeeMachine privilege rows for the values 1 and 2,
        /// then option 103, Invoice-Zero.
        /// </summary>
        private void B1177_Click(object sender, EventArgs e)
        {
            // The two privilege rows differ only in the second and third values: 1 gets 'T' and 2
            // gets 'F'.
            try
            {
                #region SQL-Query-Edit
                //Edit update
                MySQLClass.cmd1.CommandText = "Replace into privileges values('Prices-SeeMachine',         1, 'T', 'Can See');"+
                                              "Replace into privileges values('Prices-SeeMachine',         2, 'F', 'Can not See');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            // This has its own try block, so option 103 is written even if the privilege batch
            // fails.
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0103,'N','Invoice-Zero');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1177");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1178 by adding option 104, InvoiceAll-Item-Searcher, set to 'N'.
        /// </summary>
        private void B1178_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0104,'N','InvoiceAll-Item-Searcher');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }

            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1178");

            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1179 by turning three columns of the money table into TEXT.
        /// </summary>
        private void B1179_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "ALTER TABLE money CHANGE MoneyNotes1 MoneyNotes1 TEXT;"+
                                              "ALTER TABLE money CHANGE MoneyNotes2 MoneyNotes2 TEXT;"+
                                              "ALTER TABLE money CHANGE MonayHand MonayHand TEXT;";
                // Each CHANGE names its column twice, old and new, so the column keeps its name
                // and only its type becomes TEXT. The three statements run in order, and an error
                // in one skips those after it.
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1179");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1180 by storing Arabic texts for a set of account-related word ids, both in
        /// the database and in the Arabic language file. It then copies moneyid into fileid for
        /// Conversion money rows.
        /// </summary>
        private void B1180_Click(object sender, EventArgs e)
        {
            try
            {
                //Update / Add Words
                string[] WordsId = new string[] { "NickName", "AccountType", "AccountId", "RelatedtoAccount", "Tel2", "HomeTel", "WorkTel", "OtherContact", "Email", "Address", "GmailIdentity", "Place", "DateOfBirth", "IdentityId", "PassportNum", "NameInOtherLang", "NameInSecondLang", "FirstDate", "SecondDate", "Currency", "TaxType", "MaxCeiling", "RepaymentPeriod", "CompanyId", "DiscountType", "BandAccData", "PosMoney", "NegMoney", "FNoteMoney", "NoReminders", "NoAppointment", "FileTitle", "DateofCreateFile", "SecondAccountNum", "SecondAccountName", "Reation", "GrupName", "GrupDescription", "JON", "CotactData", "PesonalData", "FiancialData", "Reinders", "Apointments", "JonedAccount", "Grups", "ChinRange" };
                // WordsValues pairs with WordsId by index: entry i of one belongs with entry i of
                // the other. Adding or removing an entry in one list needs the same change at the
                // same position in the other, or texts attach to the wrong ids. If WordsValues
                // were shorter, WordsValues[i] would throw and the catch would skip the rest of
                // the block.
                string[] WordsValues = new string[] { "اللقب", "نوع الحساب", "رقم الحساب", "مرتبط بحساب", "رقم الهاتف الثاني", "رقم هاتف المنزل", "رقم هاتف العمل", "وسائل اتصال أخرى", "البريد الإلكتروني", "العنوان", "معرف الـGmail", "المنطقة", "تاريخ الميلاد", "رقم الهوية", "رقم جواز السفر", "الإسم بلغة أخرى", "الإسم بلغة ثانية", "التاريخ الأول", "التاريخ الثاني", "العملة", "نوع الضريبة", "السقف الأعلى", "فترة السداد بالأيام", "رقم المشتغل المرخص", "نوع الخصم", "بيانات الحساب البنكي", "رصيد افتتاحي (+)", "رصيد افتتاحي (-)", "ملاحظة الرصيد الإفتتاحي", "لا يوجد تذكيرات", "لا يوجد مواعيد", "عنوان الملف", "تاريخ إنشاء الملف", "رقم حساب تابع", "اسم حساب التابع", "العلاقة", "اسم المجموعة", "وصف المجموعة", "إنضمام", "بيانات الإتصال", "بيانات شخصية", "بيانات مالية", "تذكيرات", "المواعيد", "الحسابات المرتبطة", "مجموعات", "مدى التسلسل" };
                // The buffer starts with a newline so the appended block begins on a fresh line
                // even when the file does not end with one.
                string langFileText = "\n";
                // One Words object is reused for every pair. LangId is set once, and WordId and
                // WordString are overwritten on each pass before insert is called.
                Words W = new Words();
                W.LangId = "ar";
                for (int i = 0; i < WordsId.Length; i++)
                {
                    W.WordId = WordsId[i];
                    W.WordString = WordsValues[i];
                    W.insert(true);
                    // Each pair adds two lines, the id and then its text. After the first pass the
                    // buffer is "\n" + "NickName\n" + its Arabic text + "\n".
                    langFileText = langFileText + W.WordId + "\n" + W.WordString + "\n";
                }
                // The file is written only after every insert in the loop succeeded. The path is
                // relative, so it resolves against the process's current directory. AppendAllText
                // creates a missing file but throws when the folder is missing, and in that case
                // the catch also skips the money update below.
                File.AppendAllText("SystemFiles/C-Files/ar.lang", langFileText);

                // Each Conversion row gets its own moneyid copied into fileid, and rows of other
                // types are untouched. A rerun gives the same result.
                MySQLClass.cmd1.CommandText = "UPDATE money SET fileid = moneyid WHERE moneytype = 'Conversion'";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1180");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1181 by writing option 105 with an Arabic value and an Arabic name.
        /// </summary>
        private void B1181_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0105,'عرض سعر','عرض سعر أو ضريبة');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1181");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1182 by writing options 106 to 108 with Arabic names, each set to 'N'.
        /// </summary>
        private void B1182_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0106,'N','بيع اللمس تكبير زر الحفظ');";
                // Each statement is executed before the next CommandText is set. A failure
                // therefore leaves the earlier options applied and skips the later ones.
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0107,'N','بيع اللمس مع أرقام');";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0108,'N','بيع اللمس تكبير الخط');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1182");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1183 by writing options 105 to 108 again with English names, giving 105 the
        /// value 'Cost'.
        /// </summary>
        private void B1183_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0105,'Cost','Inv-TaxOrCost');";
                // The same numbers 105 to 108 were written by B1181 and B1182. If the first column
                // is the table's key, these REPLACE statements take the place of those rows,
                // because REPLACE deletes the clashing row before it inserts.
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "REPLACE INTO systemoptions VALUES(0106,'N','OrderTouch-BtnSave');";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0107,'N','OrderTouch-NumPanel');";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0108,'N','OrderTouch-LargeFont');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1183");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1184 by creating the taoria table and registering the forms
        /// MoneyLessonsTaoria and MoneyLessonsTaoriaAll.
        /// </summary>
        private void B1184_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS taoria (Id BIGINT AUTO_INCREMENT,StudentId VARCHAR(30),Mark DOUBLE,LDate DATE,Result VARCHAR(10),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                // Id is an AUTO_INCREMENT primary key, so every row gets its own id and one
                // StudentId may appear in many rows. Result holds at most 10 characters.
                MySQLClass.cmd1.ExecuteNonQuery();

                MyForms MF = new MyForms();
                MF.FormString = "MoneyLessonsTaoria";
                MF.Formtext = "إضافة تؤوريا";
                MF.insert();
                // The second form uses a new MyForms object, so none of the first form's fields
                // carry over.
                MF = new MyForms();
                MF.FormString = "MoneyLessonsTaoriaAll";
                MF.Formtext = "عرض نتائج التؤويا";
                MF.insert();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1184");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1185 by creating the UsersLog table, registering its form and adding option
        /// 109, SMS-Text.
        /// </summary>
        private void B1185_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS UsersLog (Id BIGINT AUTO_INCREMENT,UserId INT,TDate DATETIME,Action VARCHAR(200),OPName VARCHAR(200),Title VARCHAR(200),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                // With IF NOT EXISTS, a UsersLog table that already exists is left as it is, even
                // if its columns differ from these.
                MySQLClass.cmd1.ExecuteNonQuery();

                MyForms MF = new MyForms();
                MF.FormString = "UsersLog";
                MF.Formtext = "حركات المستخدمين";
                MF.insert();

                // This option is written only if the CREATE and the form insert above it
                // succeeded.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0109,'TestSMS Val','SMS-Text');";
                MySQLClass.cmd1.ExecuteNonQuery();

                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1185");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1186 by adding option 110, ItemsDetails-ItemTree, set to 'N'.
        /// </summary>
        private void B1186_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0110,'N','ItemsDetails-ItemTree');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1186");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1187 by moving accounts with type '0' to type '1' and adding indexes on
        /// itemserials and items.
        /// </summary>
        private void B1187_Click(object sender, EventArgs e)
        {
            // The UPDATE is first in the batch, so it is applied even if an index statement after
            // it fails. It compares accounttype as text, and a rerun changes nothing once no row
            // holds '0'.
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "UPDATE accounts SET accounttype  = '1' WHERE accounttype = '0';"+
                                              "ALTER TABLE itemserials ADD INDEX (serialstring);"+
                                              "ALTER TABLE items ADD INDEX (itemid);"+
                                              "ALTER TABLE itemserials ADD INDEX (itemid);";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1187");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1188 by adding options 111 and 112 and indexes on itemsprices, invoices and
        /// invoicesdet.
        /// </summary>
        private void B1188_Click(object sender, EventArgs e)
        {
            // The two options come first in the batch, so they are stored even when one of the
            // later ALTER statements throws.
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0111,'Y-201','Order-Show-AccName');"+
                                              "Replace INTO systemoptions VALUES(0112,'N','Order-Show-UserNum');"+
                                              "ALTER TABLE itemsprices ADD INDEX (itemid);" +
                                              "ALTER TABLE invoices ADD INDEX (invoiceid);"+
                                              "ALTER TABLE invoicesdet ADD INDEX (theinvoiceid);"+
                                              "ALTER TABLE invoicesdet ADD INDEX (theitemid);";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1188");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1189 by adding the three MainScreen options and option 116,
        /// Print-Footer-Note, in one batch.
        /// </summary>
        private void B1189_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0113,'Y','MainScreen-AddItem');" +
                                              "Replace INTO systemoptions VALUES(0114,'Y','MainScreen-Invoice-B-S');" +
                                              "Replace INTO systemoptions VALUES(0115,'N','MainScreen-DirAccAdd');" +
                                              "Replace INTO systemoptions VALUES(0116,'','Print-Footer-Note');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1189");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1190 by adding the Invoices-User privilege rows for the values 1 and 2.
        /// </summary>
        private void B1190_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "Replace into privileges values('Invoices-User',1, 'T', 'Can see Other Users Invoices');" +
                                              "Replace into privileges values('Invoices-User',2, 'T', 'Can see Other Users Invoices');";
                // Both rows carry 'T' and the same description, unlike the Prices-SeeMachine rows
                // in B1177, where 2 gets 'F'.
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1190");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1191 by registering the PaintForm form with its Arabic title.
        /// </summary>
        private void B1191_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MyForms MF = new MyForms();
                MF.FormString = "PaintForm";
                MF.Formtext = "الرسام";
                MF.insert();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1191");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1192 by running the same accounttype '0' to '1' update as B1187, this time
        /// as a single statement.
        /// </summary>
        private void B1192_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "UPDATE accounts SET accounttype  = '1' WHERE accounttype = '0';";
                // Rows already at '1' are not matched, so only rows that hold '0' at this point
                // change.
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1192");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1193 by adding the word Safari and the options 117 and 118 for touch orders.
        /// </summary>
        private void B1193_Click(object sender, EventArgs e)
        {
            try
            {
                #region SQL-Query-Edit
                //Edit update

                Words W = new Words();
                // The word is inserted before the option batch, so a failing insert skips both
                // options.
                W.LangId = "ar";
                W.WordId = "Safari";
                W.WordString = "سفري";
                W.insert(true);

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0117,'Y','Touch-Orders-AddBtn');" +
                                              "Replace INTO systemoptions VALUES(0118,'N','Touch-Orders-HideDiscount');";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1193");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Upgrades to 1194 by adding single-column indexes across the item, invoice, account,
        /// money, check and bank tables.
        /// </summary>
        private void B1194_Click(object sender, EventArgs e)
        {
            // Several of these columns, such as items.itemid and itemserials.serialstring, already
            // received an index in B1187 or B1188. The whole list runs as one batch, so the first
            // statement that raises an error stops every statement after it, and the method
            // records version 1194 either way.
            try
            {
                #region SQL-Query-Edit
                //Edit update

                MySQLClass.cmd1.CommandText = "ALTER TABLE items ADD INDEX (itemid);"+
                                              "ALTER TABLE invoices ADD INDEX (InvoiceId);"+
                                              "ALTER TABLE invoicesdet ADD INDEX (theItemId);" +
                                              "ALTER TABLE accounts ADD INDEX (accountid);"+
                                              "ALTER TABLE moneydet ADD INDEX (Checks);"+
                                              "ALTER TABLE checksdet ADD INDEX (MoneyId);"+
                                              "ALTER TABLE checksdet ADD INDEX (CheckId);"+
                                              "ALTER TABLE banks ADD INDEX (BankId);"+
                                              "ALTER TABLE checksdet ADD INDEX (refid);"+
                                              "ALTER TABLE invoicesdet ADD INDEX (theInvoiceId);"+
                                              "ALTER TABLE money ADD INDEX (MoneyId);"+
                                              "ALTER TABLE Moneydet ADD INDEX (MoneyId);"+
                                              "ALTER TABLE itemserials ADD INDEX (itemid);"+
                                              "ALTER TABLE itemserials ADD INDEX (invoiceid);"+
                                              "ALTER TABLE itemserials ADD INDEX (usedinvoice);"+
                                              "ALTER TABLE moneydet ADD INDEX (theinvoiceid);"+
                                              "ALTER TABLE itemserials ADD INDEX (serialstring);";
                MySQLClass.cmd1.ExecuteNonQuery();
                #endregion
            }
            catch { }
            //To Add Success Version To System DB Version Table
            SystemOptions.StoreOneOption("SQL-Version", "1194");
            //To Do The Update
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
        #endregion
    }
}
