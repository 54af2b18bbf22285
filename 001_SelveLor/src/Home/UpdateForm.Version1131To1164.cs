/*
 * Moves the database schema and stored settings forward one version per button click, from 1132 to
 * 1164. Each handler either runs SQL through the shared command MySQLClass.cmd1 or adds rows
 * through the MyForms, ItemsTypes and Words helpers. It then stores its own number under the
 * "SQL-Version" option, sets GlobalVars.ForceClose and restarts the application. Later steps
 * depend on tables and columns that earlier steps create: 1152 depends on 1142's ImagesCount
 * column, and 1158 depends on 1156's employeepayment table. Errors thrown inside a step's try
 * block are caught and ignored, so the version number is stored even when a statement fails.
 */
using System;
using System.Drawing;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Shows the pattern every handler here follows: schema or data changes inside try, an
        /// empty catch, then the version stamp, the ForceClose flag and a restart.
        /// </summary>
        private void B1132_Click(object sender, EventArgs e)
        {
            //1132
            try
            {
                // REPLACE INTO works like INSERT, except that when a row with the same primary or
                // unique key already exists, that row is deleted and the new one inserted. Running
                // this step again therefore rewrites the option row instead of failing on a
                // duplicate key.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0079,'WeddingTemplate.doc','Wedding-Report-Name');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }catch(Exception ex) { }
            // This runs outside the try block, so the version is recorded whether or not the
            // statements above succeeded.
            SystemOptions.StoreOneOption("SQL-Version", "1132");
            // Set before Application.Restart, which closes the open forms, so the flag already
            // holds true while they close.
            GlobalVars.ForceClose = true;
            // Application.Restart shuts this instance down and starts a new process of the same
            // executable.
            Application.Restart();
            return;
        }
        private void B1133_Click(object sender, EventArgs e)
        {
            
            //1133
            try
            {

                // The accuracy value is stored as the text '70%', percent sign included, not as a
                // number.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0080,'70%','Finger-Print-Accuracy');";
                MySQLClass.cmd1.ExecuteNonQuery();

                // Three ALTER TABLE statements go in one command text. If this call throws, the
                // rest of this try block is skipped: the TransInfo type change and option 0081.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemserials ADD INDEX (itemid);ALTER TABLE itemserials ADD INDEX (invoiceid);ALTER TABLE itemserials ADD INDEX (usedinvoice);";
                MySQLClass.cmd1.ExecuteNonQuery();


                // CHANGE with the same old and new name keeps the column name and only changes its
                // type to DATETIME.
                MySQLClass.cmd1.CommandText = "ALTER TABLE fingerprintvisit CHANGE TransInfo TransInfo DATETIME;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0081,'N','Touch-Order-Point');";
                MySQLClass.cmd1.ExecuteNonQuery();




            }
            catch (Exception ex) { }
            SystemOptions.StoreOneOption("SQL-Version", "1133");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1134_Click(object sender, EventArgs e)
        {
            
            //1134
            try
            {
                // Adds the column, fills it with '0' on every existing user row, and writes an
                // option in the same command. The option value keeps two numbers joined by a colon
                // inside one text field.
                MySQLClass.cmd1.CommandText = "ALTER TABLE users ADD ItemsRoot VARCHAR(30) AFTER thecategoryid;UPDATE users SET ItemsRoot = '0';Replace INTO systemoptions VALUES(0082,'500:500','Items-Img-W-H');";
                MySQLClass.cmd1.ExecuteNonQuery();


            }
            catch (Exception ex) { }

            SystemOptions.StoreOneOption("SQL-Version", "1134");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1135_Click(object sender, EventArgs e)
        {
            
            //1135
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0083,'0','Touch-Order-Delivery-Cost');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex) { }

            SystemOptions.StoreOneOption("SQL-Version", "1135");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        

        private void B1136_Click(object sender, EventArgs e)
        {
           
            //1136
            try
            {
                // Shares a try block with the form registration below, so the MyForms row is added
                // only if this index statement does not throw.
                MySQLClass.cmd1.CommandText = "ALTER TABLE moneydet ADD INDEX (theinvoiceid);";
                MySQLClass.cmd1.ExecuteNonQuery();


                //إضافة صفحة الإسفنجات
                MyForms f = new MyForms();
                // FormString and Formtext are set before insert() is called. Both values are
                // passed to the insert through the object's fields.
                f.FormString = "SpongeForm";
                f.Formtext = "صفحة الإسفنجات";
                f.insert();

            }
            catch (Exception ex) { }
            SystemOptions.StoreOneOption("SQL-Version", "1136");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1137_Click(object sender, EventArgs e)
        {


            
            //1137
            try
            {
                // Single option row; like the other flag options here, it starts with 'N'.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0084,'N','Tree-Color-Level');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex) { }

            SystemOptions.StoreOneOption("SQL-Version", "1137");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1138_Click(object sender, EventArgs e)
        {
            
            //1138
            try
            {
                // This flag option starts with 'Y'.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0085,'Y','Report-Cost-Preview');";
                MySQLClass.cmd1.ExecuteNonQuery();


            }
            catch (Exception ex) { }

            SystemOptions.StoreOneOption("SQL-Version", "1138");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1139_Click(object sender, EventArgs e)
        {
           
            //1139

            try
            {
                // Three statements in one call: two privileges rows under the same key, with 'T'
                // for the second-column value 1 and 'F' for 2, and one systemoptions row.
                MySQLClass.cmd1.CommandText = "Replace into privileges values('Wedding-Money-Add',1, 'T', 'See Wedding Money In Add');Replace into privileges values('Wedding-Money-Add',2, 'F', 'See Wedding Money In Add');Replace INTO systemoptions VALUES(0086,'1','Wedding-Return-Date');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1139");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1140_Click(object sender, EventArgs e)
        {
            
            //1140
            try
            {
                // A new MyForms instance is created for each registration here. B1147 and B1156
                // instead reuse one instance and overwrite its fields.
                MyForms f = new MyForms();
                f.FormString = "MoneyLessonsNew";
                f.Formtext = "إضافة سجل";
                f.insert();

                f = new MyForms();
                f.FormString = "MoneyLessonsAll";
                f.Formtext = "عرض السجلات";
                f.insert();

                // IF NOT EXISTS keeps this from throwing when Lessons already exists. The rows are
                // keyed by an auto-increment Id, so the same student and exam can have several
                // rows.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS Lessons (Id BIGINT AUTO_INCREMENT,Tester VARCHAR(200),StudentId VARCHAR(30),Result VARCHAR(10),LDate DATE,Exam VARCHAR(10),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }

            // A separate try block, so option 0087 is written even if a form registration or the
            // table creation above failed.
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0087,'-1','Account-Money-Start-Date');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception X) { }

            SystemOptions.StoreOneOption("SQL-Version", "1140");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1141_Click(object sender, EventArgs e)
        {
            
            //1141

            try
            {
                // The composite primary key allows one row per NotesTypesID and UserId pair.
                // Inserting the same pair twice is rejected.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS NotesTypesPrivilege(NotesTypesID BIGINT,UserId INT,PRIMARY KEY(NotesTypesID,UserId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }catch(Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1141");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1142_Click(object sender, EventArgs e)
        {
           
            //1142

            try
            {
                // Adds ImagesCount to both invoices and invoicesproduction after theProjectId,
                // then sets it to '0' on all existing rows of each. If either ALTER fails, the
                // updates after it do not run from this call.
                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD ImagesCount INT AFTER theProjectId;ALTER TABLE invoicesproduction ADD ImagesCount INT AFTER theProjectId;UPDATE invoices set ImagesCount = '0';UPDATE invoicesproduction set ImagesCount = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }catch(Exception X) { }

            // Kept apart from the column changes, so option 0088 is stored even if those ALTER
            // statements failed.
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0088,'1','Android-Number-ItemsImages');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1142");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1143_Click(object sender, EventArgs e)
        {
            
            //1143

            try
            {
                // One option row with an initial 'N'.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0089,'N','HrAtt-Report-Footer');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1143");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1144_Click(object sender, EventArgs e)
        {
            
            //1144

            try
            {
                // Writes the same 0087 row values as the second block of B1140_Click. With REPLACE
                // INTO, the row ends up identical either way.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0087,'-1','Account-Money-Start-Date');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1144");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1145_Click(object sender, EventArgs e)
        {
            //1145
            try
            {
                // Registers a new item type through ItemsTypes.insert() before the table creation.
                // Both share one try, so if the insert throws, the itemsproduction table is not
                // created here.
                ItemsTypes item = new ItemsTypes();
                item.ItemTypeId = "a_ProdAuto";
                item.ItemTypeString = "إنتاج أوتوماتيكي";
                item.insert();

                // The key (theitemid, RefItemId) lets each referenced item appear at most once per
                // item, with one quantity per pair. For example, item A can list B with quantity 2
                // and C with quantity 0.5.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS itemsproduction (theitemid VARCHAR(30),quantity DOUBLE,RefItemId VARCHAR(30),PRIMARY KEY(theitemid,RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }catch(Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1145");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1146_Click(object sender, EventArgs e)
        {
            
            //1146
            try
            {
                // EmpId is NOT NULL, so every salary row must name an employee. Several rows per
                // employee are allowed because the key is the auto-increment Id.
                MySQLClass.cmd1.CommandText = "Create Table IF NOT EXISTS employeessalaries (Id BIGINT AUTO_INCREMENT,EmpId VARCHAR(30) NOT NULL,TransDate DATE,Salary  DOUBLE,Note TEXT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch(Exception X) { }

            SystemOptions.StoreOneOption("SQL-Version", "1146");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1147_Click(object sender, EventArgs e)
        {
            
            //1147
            try
            {
                // Creates the table before the three form registrations. If creation throws (for
                // example, on a connection error), none of the forms are registered.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS maintenancecar (MaintenanceId  BIGINT AUTO_INCREMENT,Cause  TEXT,Problem TEXT,Solution TEXT,Notes TEXT,State VARCHAR(10),StartDate DATE,EndDate DATE,ETCost DOUBLE,MoneyId BIGINT,AccId VARCHAR(30),ResourceId VARCHAR(30),ResourceString VARCHAR(300),status VARCHAR(50),Guarantor VARCHAR(100),PRIMARY KEY(MaintenanceId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();


                // The same MyForms object is reused for all three registrations. Each insert()
                // call uses whatever FormString and Formtext hold at that moment.
                MyForms f = new MyForms();
                f.FormString = "MaintenanceCar";
                f.Formtext = "صيانة السيارات";
                f.insert();

                // Only the fields are reassigned. No new instance is created, so any other state
                // on f carries over from the previous insert.
                f.FormString = "MaintenanceAllCar";
                f.Formtext = "صيانة السيارات";
                f.insert();

                f.FormString = "MaintenanceAllForm";
                f.Formtext = "";
                f.insert();


            }catch(Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1147");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1148_Click(object sender, EventArgs e)
        {
            
            //1148
            try
            {
                // Adds the option with an initial 'N'.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0090,'N','Account-Money-Signature');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1148");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1149_Click(object sender, EventArgs e)
        {
           

            //1149
            try
            {
                // Two privileges rows for the same key in one command: value 1 gets 'T', value 2
                // gets 'F'.
                MySQLClass.cmd1.CommandText = "Replace into privileges values('Invoice-Save-OnExceedMaxValue',1, 'T', 'Can Save On Acc Exceed Max Val');Replace into privileges values('Invoice-Save-OnExceedMaxValue',2, 'F', 'Can Save On Acc Exceed Max Val');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1149");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1150_Click(object sender, EventArgs e)
        {
            
            //1150
            try
            {
                // Every column, including the price and quantity ones, is stored as text. The
                // table has no primary key, so identical rows can be inserted more than once.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS excelitems (itembarcode VARCHAR(100),itemname VARCHAR(100),itemtype VARCHAR(100),itemparent VARCHAR(100),itemsell VARCHAR(10),itembuy VARCHAR(10),itemquantity VARCHAR(10),itemchrange VARCHAR(10),itemengname VARCHAR(100)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();

                // The form registration runs only if the CREATE TABLE above did not throw.
                MyForms f = new MyForms();
                f.FormString = "ExcelItems";
                f.Formtext = "إدخال أصناف";
                f.insert();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1150");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1151_Click(object sender, EventArgs e)
        {
            

            //1151
            try
            {
                // Adds CType and sets it to '0' on every existing rental. It also turns NoOfDays
                // into DOUBLE, so partial day counts such as 1.5 can be stored.
                MySQLClass.cmd1.CommandText = "ALTER TABLE CarRent ADD CType INT AFTER CarInBy;UPDATE CarRent set CType = '0';ALTER TABLE CarRent CHANGE NoOfDays NoOfDays DOUBLE;";
                MySQLClass.cmd1.ExecuteNonQuery();

           
            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1151");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1152_Click(object sender, EventArgs e)
        {
            
            //1152
            try
            {
                // Only invoices whose imagescount is NULL are changed; rows that already hold a
                // count keep it. The new CarRent.MoneyId column gets no fill statement, so
                // existing rentals are left with NULL there.
                MySQLClass.cmd1.CommandText = "UPDATE invoices SET imagescount = 0 WHERE ISNULL(imagescount);ALTER TABLE CarRent ADD MoneyId BIGINT AFTER AddInfo;";
                MySQLClass.cmd1.ExecuteNonQuery();


            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1152");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1153_Click(object sender, EventArgs e)
        {
           

            //1153
            try
            {
                // The default value holds two sections separated by '|'. Each section is a prefix
                // before ':' followed by five T flags joined by '-'.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0091,'Ord:T-T-T-T-T|Inv:T-T-T-T-T','OrderAll-Report');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1153");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1154_Click(object sender, EventArgs e)
        {
            
            //1154
            try
            {
                // Option row that starts as 'Y'.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0092,'Y','Enable-Invoice-Date');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1154");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1155_Click(object sender, EventArgs e)
        {
            
            //1155
            try
            {
                // Same two-row privilege pattern as B1149: value 1 gets 'T', value 2 gets 'F'.
                MySQLClass.cmd1.CommandText = "Replace into privileges values('Wedding-Can-Edit',1, 'T', 'Can Edit Wedding');Replace into privileges values('Wedding-Can-Edit',2, 'F', 'Can Edit Wedding');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1155");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1156_Click(object sender, EventArgs e)
        {
            
            //1156
            try
            {
                // Written first, so the option exists even if the table or form steps below throw.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0093,'N','Auto-Employee');";
                MySQLClass.cmd1.ExecuteNonQuery();

                // The table is created before the two forms that use its name. MoneyId is not part
                // of it yet; B1158 adds that column.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS employeepayment(Id BIGINT AUTO_INCREMENT,EmployeeId VARCHAR(30),NoHour DOUBLE,WorkPlace VARCHAR(50),Cost DOUBLE,MDate DATE,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MyForms f = new MyForms();
                f.FormString = "EmployeesPayment";
                f.Formtext = "تسجيل اليومية";
                f.insert();

                // Reuses f from the previous registration and only replaces FormString and
                // Formtext.
                f.FormString = "EmployeesPaymentAll";
                f.Formtext = "عرض الكل";
                f.insert();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1156");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1157_Click(object sender, EventArgs e)
        {
           

            //1157
            try
            {
                // Adds a single item type through ItemsTypes.insert(); no SQL runs directly in
                // this step.
                ItemsTypes item = new ItemsTypes();
                item.ItemTypeId = "a_storeTaxbonusPercentage";
                item.ItemTypeString = "مخزني بونص / ضريبة نسبة";
                item.insert();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1157");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1158_Click(object sender, EventArgs e)
        {
            
            //1158
            try
            {
                // Needs the employeepayment table from B1156. If that table is missing, the ALTER
                // throws, the exception is caught, and the version is still stamped.
                MySQLClass.cmd1.CommandText = "ALTER TABLE employeepayment ADD MoneyId BIGINT AFTER MDate;UPDATE employeepayment SET moneyid = '0'; ";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1158");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }


        private void B1159_Click(object sender, EventArgs e)
        {
            
            //1159
            try
            {
                // The composite key allows each item to appear once under a given parent string,
                // but the same item can appear under several parents.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS TouchInvoiceItem(ItemParentString VARCHAR(50),theItemId VARCHAR(30),PRIMARY KEY(ItemParentString,theItemId))  ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1159");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }
        private void B1160_Click(object sender, EventArgs e)
        {

            //1160
            try
            {
                // The word is built in Arabic under WordId "CostHour" and saved with insert(true).
                Words word = new Words();
                word.LangId = "ar";
                word.WordId = "CostHour";
                word.WordString = "سعر الساعة";

                word.insert(true);

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1160");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

          private void B1161_Click(object sender, EventArgs e)
        {
            
            //1161
            try
            {
                // Option row that starts as 'Y'.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0094,'Y','Order-Report-Show-Price');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1161");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }
            private void B1162_Click(object sender, EventArgs e)
        {
            
            //1162
            try
            {
                // State is added as bool, which MySQL stores as TINYINT(1), and every existing row
                // is set to '0'.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemshoes ADD State bool AFTER SColor;UPDATE itemshoes SET State = '0'; ";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            // Has its own try because this CREATE TABLE has no IF NOT EXISTS. When itemdate
            // already exists it throws, and without a separate block that would skip the item type
            // insert below.
            try
            {
                // The key (IDate, ItemId) allows one row per item per timestamp. Two rows for the
                // same item need different IDate values.
                MySQLClass.cmd1.CommandText = "CREATE TABLE itemdate (INum int(11) DEFAULT NULL,IDate datetime NOT NULL,ItemId varchar(100) NOT NULL,UsedINum int(11) DEFAULT NULL,PRIMARY KEY (IDate,ItemId));";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }



            // Kept separate so the new item type is added whether or not the column change or the
            // table creation failed.
            try
            {
                ItemsTypes item = new ItemsTypes();
                item.ItemTypeId = "a_storeDate";
                item.ItemTypeString = "مخزني مع تاريخ";
                item.insert();
            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1162");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

        private void B1163_Click(object sender, EventArgs e)
        {
            
            //1163
            try
            {
                // Existing serial rows all get the current date, formatted with
                // GlobalVars.DateOnlyFormat and concatenated into the SQL. Every row therefore
                // receives the date of the moment this step runs.
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemserials ADD EndDate DATE AFTER Status;UPDATE itemserials SET EndDate = '" +
                    DateTime.Now.ToString(GlobalVars.DateOnlyFormat) + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();

                // Shares the try block with the column change, so the item type is added only if
                // the ALTER and UPDATE did not throw.
                ItemsTypes item = new ItemsTypes();
                item.ItemTypeId = "a_SerialNumberDate";
                item.ItemTypeString = "سيريال مع تاريخ";
                item.insert();
            }
            catch (Exception X) { }


            SystemOptions.StoreOneOption("SQL-Version", "1163");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }

          private void B1164_Click(object sender, EventArgs e)
        {
            
            //1164
            try
            {
                // Last step in this range. Like the others, it writes one option row and then
                // stamps its number.
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0095,'N','NoRepeat-Barcode');";
                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch (Exception X) { }


            // After this call the stored version is 1164, the highest number set by any handler
            // here.
            SystemOptions.StoreOneOption("SQL-Version", "1164");
            GlobalVars.ForceClose = true;
            Application.Restart();
            return;
        }
    }
}
