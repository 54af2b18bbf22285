/*
 * Brings the database from version 1039 to 1065, one click handler per step, each running its SQL
 * through the shared MySQLClass.cmd1 command and then recording its step number under the
 * 'SQL-Version' option. Each handler ends the same way: it stores the version, sets
 * GlobalVars.ForceClose and calls Application.Restart. Because cmd1 is shared, each handler
 * overwrites its CommandText, and the one handler that binds a parameter clears the parameters
 * before and after. Handlers that wrap statements in try/catch still advance the version when a
 * statement throws, for example an ALTER that adds a column that already exists. Handlers without
 * one let the exception leave before the version is stored.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Adds OverTime to hrattready and backfills existing rows with 0, because ALTER ADD leaves
        /// the new column NULL on rows already present. Both statements share one try, so if the
        /// ALTER throws (the column already exists, or the table is absent) the UPDATE is skipped,
        /// yet the version still moves to 1040.
        /// </summary>
        private void B1040_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    "ALTER TABLE hrattready ADD OverTime INT AFTER TotalBreakMinutes;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "UPDATE hrattready SET OverTime = 0;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }

            // This runs after the try/catch, so it is reached whether the statements succeeded or
            // threw.
            SystemOptions.StoreOneOption("SQL-Version", "1040");
            GlobalVars.ForceClose = true;
            // Application.Restart shuts this instance down and starts a new one, so the next step
            // runs in a fresh process.
            Application.Restart();
        }

        /// <summary>
        /// Redefines two columns in place with CHANGE, keeping each name: places.addressid becomes
        /// an AUTO_INCREMENT INT and hrattnotready.Edited becomes VARCHAR(30). MySQL accepts
        /// AUTO_INCREMENT only on an indexed column, so the first statement succeeds only where
        /// addressid is already a key. A failure there also skips the Edited change, because both
        /// statements share the try.
        /// </summary>
        private void B1041_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    "ALTER TABLE places CHANGE addressid addressid INT AUTO_INCREMENT;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText =
                    "ALTER TABLE hrattnotready CHANGE Edited Edited VARCHAR(30);";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1041");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Seeds systemoptions row 35 with 'N'. REPLACE first removes any row that clashes on a
        /// primary or unique key, so a rerun does not raise a duplicate-key error. There is no try
        /// here: if the statement throws, the exception leaves the handler before the version is
        /// stored, and the database stays at 1041.
        /// </summary>
        private void B1042_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "REPLACE INTO systemoptions VALUES(35, 'N', 'Eng-Lang-ItemString');";
            MySQLClass.cmd1.ExecuteNonQuery();


            SystemOptions.StoreOneOption("SQL-Version", "1042");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Seeds option row 36 with a fixed default value. It uses the same REPLACE pattern as step
        /// 1042 and likewise has no try.
        /// </summary>
        private void B1043_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(36, '192.168.1.1', 'Attendance-IP');";
            MySQLClass.cmd1.ExecuteNonQuery();
            SystemOptions.StoreOneOption("SQL-Version", "1043");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Creates moneyfile if it is absent and links money rows to it through a new FileId column
        /// backfilled with 0. It then adds MFileType after MoneyFileId and marks every existing
        /// moneyfile row 'FileIn'. MySQL converts the string '0' to the INT 0. All five statements
        /// share one try, so an error at the money ALTER also skips the moneyfile column.
        /// </summary>
        private void B1044_Click(object sender, EventArgs e)
        {
            try
            {

                var st =
                    "CREATE TABLE IF NOT EXISTS moneyfile (MoneyFileId BIGINT AUTO_INCREMENT,isActive CHAR(1),PRIMARY KEY(MoneyFileId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.CommandText = st;
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE money ADD FileId INT AFTER MoneyPrjId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "UPDATE money SET FileId = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE moneyfile ADD MFileType VARCHAR(30) AFTER MoneyFileId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET MFileType = 'FileIn';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }


            SystemOptions.StoreOneOption("SQL-Version", "1044");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Runs the same five statements as step 1044. Where 1044 already applied them, CREATE IF
        /// NOT EXISTS does nothing and the money ALTER throws because FileId exists. The catch then
        /// skips the rest, so only the stored version changes, to 1045.
        /// </summary>
        private void B1045_Click(object sender, EventArgs e)
        {
            try
            {
                var st =
                    "CREATE TABLE IF NOT EXISTS moneyfile (MoneyFileId BIGINT AUTO_INCREMENT,isActive CHAR(1),PRIMARY KEY(MoneyFileId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.CommandText = st;
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE money ADD FileId INT AFTER MoneyPrjId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "UPDATE money SET FileId = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE moneyfile ADD MFileType VARCHAR(30) AFTER MoneyFileId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET MFileType = 'FileIn';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }


            SystemOptions.StoreOneOption("SQL-Version", "1045");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Each AFTER clause places a column relative to the current layout, so a later column
        /// inserted at the same spot goes in ahead of earlier ones. Starting from MoneyFileId,
        /// MFileType, isActive: ImagesCount goes after MFileType, and then Acc1 also goes after
        /// MFileType, ahead of ImagesCount. Acc2 and Acc3 follow Acc1, and FNumber follows Acc3,
        /// giving MoneyFileId, MFileType, Acc1, Acc2, Acc3, FNumber, ImagesCount, isActive. Text
        /// columns are backfilled with empty strings and ImagesCount with 0.
        /// </summary>
        private void B1046_Click(object sender, EventArgs e)
        {
            try
            {

                MySQLClass.cmd1.CommandText = "ALTER TABLE moneyfile ADD ImagesCount INT AFTER MFileType;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET ImagesCount = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE moneyfile ADD Acc1 VARCHAR(100) AFTER MFileType;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE moneyfile ADD Acc2 VARCHAR(100) AFTER Acc1;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE moneyfile ADD Acc3 VARCHAR(100) AFTER Acc2;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET Acc1 = '',Acc2 = '',Acc3 = '';";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE moneyfile ADD FNumber VARCHAR(30) AFTER Acc3;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "UPDATE moneyfile SET FNumber = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
            }


            SystemOptions.StoreOneOption("SQL-Version", "1046");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds four secondary indexes in one batched command text. They share one call and one
        /// catch, so an error from any of them ends the step without retrying the others, and the
        /// version still advances.
        /// </summary>
        private void B1047_Click(object sender, EventArgs e)
        {
            try
            {
                var st = "";
                st +=
                    "ALTER TABLE moneydet ADD INDEX (Checks);ALTER TABLE checksdet ADD INDEX (MoneyId);ALTER TABLE checksdet ADD INDEX (CheckId);ALTER TABLE banks ADD INDEX (BankId);";
                MySQLClass.cmd1.CommandText = st;
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1047");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds FilesNames after ImagesCount and backfills it with an empty string, sending both
        /// statements in one command text under one catch.
        /// </summary>
        private void B1048_Click(object sender, EventArgs e)
        {
            try
            {
                var st = "";
                st = " ALTER TABLE moneyfile ADD FilesNames Text AFTER ImagesCount; ";
                st += "UPDATE moneyfile SET FilesNames = '';";
                MySQLClass.cmd1.CommandText = st;
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1048");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Seeds option row 37 with '0'. There is no try, so a failure stops the handler before the
        /// version is stored.
        /// </summary>
        private void B1049_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(37, '0', 'InvoiceID-Base');";
            MySQLClass.cmd1.ExecuteNonQuery();


            SystemOptions.StoreOneOption("SQL-Version", "1049");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// The two try blocks are independent. A failure seeding option row 38 does not prevent
        /// adding NotesTypesID after FilesNames and backfilling it with 0, and neither failure
        /// stops the version moving to 1050.
        /// </summary>
        private void B1050_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(38, 'N', 'Tel-MoneyFile');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            try
            {
                var st = "";
                st = " ALTER TABLE moneyfile ADD NotesTypesID INT AFTER FilesNames;";
                st += "UPDATE moneyfile SET NotesTypesID = '0';";
                MySQLClass.cmd1.CommandText = st;
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1050");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Registers 'Main-Search' as two rows, choice 1 with 'T' and choice 2 with 'F', each with
        /// its caption. The REPLACEs run without a try, so if the first throws, the second
        /// statement and the version update never run.
        /// </summary>
        private void B1051_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace into privileges values('Main-Search', 1, 'T', 'Can Search');";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText = "Replace into privileges values('Main-Search', 2, 'F', 'Can not Search');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1051");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds DefCapitalAcc after DefSellBox and DefMExchAcc after it in users, then sets both
        /// defaults on every user row. There is no try, so rerunning this where DefCapitalAcc
        /// exists throws from ExecuteNonQuery and leaves the version at 1052's predecessor.
        /// </summary>
        private void B1052_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText =
                "ALTER TABLE users ADD DefCapitalAcc VARCHAR(30) AFTER DefSellBox;ALTER TABLE users ADD DefMExchAcc VARCHAR(30) AFTER DefCapitalAcc;UPDATE users SET DefCapitalAcc = '11',DefMExchAcc = '0';";
            MySQLClass.cmd1.ExecuteNonQuery();
            SystemOptions.StoreOneOption("SQL-Version", "1052");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Ensures an account with this name exists under the parent looked up by its name, then
        /// points every user's DefMExchAcc at it. A candidate id comes from getNextIdOf on the
        /// parent. When the name already exists, A is replaced by the stored account, so the id
        /// written below is the existing one, not the candidate.
        /// </summary>
        private void B1053_Click(object sender, EventArgs e)
        {
            var A = new Classes.Accounts();
            A.ParentId = Classes.Accounts.RetreiveAccountID("المصروفات");
            A.AccountId = Classes.Accounts.getNextIdOf(A.ParentId);
            A.AccountString = "حساب فرق العملات";
            A.AccountType = 1;
            A.AccountTitle = 3;
            A.ChRange = 1;
            if (!Classes.Accounts.CheckExist(A.AccountString))
                A.insert();
            else
                A = Classes.Accounts.staticRetreiveAccount("حساب فرق العملات");

            // The update has no WHERE clause, so every user row gets the same value. The id is
            // bound as a string because DefMExchAcc is the VARCHAR(30) column added in step 1052.
            MySQLClass.cmd1.CommandText = "update users set DefMExchAcc = @DefMExchAcc;";
            // cmd1 is shared, so parameters are cleared before binding to drop leftovers. They are
            // cleared again afterwards so later commands that set only CommandText do not carry
            // @DefMExchAcc.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@DefMExchAcc", "" + A.AccountId);
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.Parameters.Clear();
            SystemOptions.StoreOneOption("SQL-Version", "1053");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds OrderNum to itemstypes and sets every row to 1. The UPDATE has its own try, so it
        /// runs even when the ALTER throws because the column exists; a rerun therefore resets all
        /// rows to 1.
        /// </summary>
        private void B1054_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE itemstypes ADD OrderNum INT AFTER Tag4;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE itemstypes SET OrderNum = '1';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1054");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Seeds option row 39 with 'N'; MySQL reads the literal 0039 as the integer 39. There is
        /// no try, so a failure leaves the version unchanged.
        /// </summary>
        private void B1055_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0039, 'N','Allow-Android-Device');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1055");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds OrderNum to accounttypes, and NoteID after NotesTypesID to moneyfile, each with its
        /// backfill in the same command text. Both commands share one try, so an error in the
        /// accounttypes command also skips the moneyfile change.
        /// </summary>
        private void B1056_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    "ALTER TABLE accounttypes ADD OrderNum INT AFTER IsCash;UPDATE AccountTypes SET OrderNum = '1';";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText =
                    "ALTER TABLE moneyfile ADD NoteID VARCHAR(30) AFTER NotesTypesID; UPDATE MoneyFile SET NoteID = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1056");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Creates the three hratt tables only where they are absent; tables that already exist
        /// keep their columns. The definitions already include hrattready.OverTime and
        /// hrattnotready.Edited as VARCHAR(30), matching what steps 1040 and 1041 add or change. A
        /// database that lacked these tables at those steps therefore ends up with the same
        /// columns. The creation is caught, but the privilege REPLACEs below are not.
        /// </summary>
        private void B1057_Click(object sender, EventArgs e)
        {
            var st = "";
            st +=
                "Create Table IF NOT EXISTS hrattsystems (SysId INT NOT NULL AUTO_INCREMENT,SysString  VARCHAR(30),SysType  INT ,StartHour  TIME,EndHour TIME,BeforeStart BOOL,Substitute BOOL,TotalMinutes INT,OverTimeFactor DOUBLE,isActive VARCHAR(1),isRamadanActive VARCHAR(1),LateAfter Int,ExtraAfter Int,StartDateRam  DATETIME,EndDateRam DATETIME,StartHourRam  TIME,EndHourRam TIME,TotalMinutesRam INT,MaxWorkMinutes INT,ShiftMinutes INT,WeakHolidays VARCHAR(10),PRIMARY KEY(SysId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            st +=
                "Create Table IF NOT EXISTS hrattready (EmpID  VARCHAR(30) ,TDate  DATE,StartHour  DATETIME,EndHour DATETIME,TotalMinutes INT,OverTime INT,TotalBreakMinutes INT,ShiftMinutes INT,Edited VARCHAR(1),Processed VARCHAR(1),Complete VARCHAR(1),PRIMARY KEY(EmpID, TDate),FOREIGN KEY (EmpID) REFERENCES Employees(EmployeeId) ON UPDATE CASCADE ON DELETE CASCADE) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            st +=
                "Create Table IF NOT EXISTS hrattnotready (EmpID  VARCHAR(30) ,TransInfo  DATETIME,ShiftMinutes  INT,Edited  VARCHAR(30) ,Processed VARCHAR(1) ,PRIMARY KEY(EmpID,TransInfo)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
            try
            {
                MySQLClass.cmd1.CommandText = st;
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            // Each privilege gets two rows, 1 with 'T' and 2 with 'F', as in step 1051. The
            // padding inside these literals is whitespace between VALUES items and does not reach
            // the stored values.
            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Date-Search',               1, 'T', 'Can Search');";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Date-Search',               2, 'F', 'Can not Search');";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Prices-SeeSell',            1, 'T', 'Can See');";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Prices-SeeSell',            2, 'F', 'Can not See');";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Prices-SeeBuy',             1, 'T', 'Can See');";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Prices-SeeBuy',             2, 'F', 'Can not See');";
            MySQLClass.cmd1.ExecuteNonQuery();

            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Accounts-Privileges',       1, 'T', 'Can Change Privileges');";
            MySQLClass.cmd1.ExecuteNonQuery();
            MySQLClass.cmd1.CommandText =
                "Replace into privileges values('Accounts-Privileges',       2, 'F', 'Can not Change Privileges');";
            MySQLClass.cmd1.ExecuteNonQuery();
            SystemOptions.StoreOneOption("SQL-Version", "1057");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Creates the suit table only if it does not exist, so a rerun is a no-op. Any other error
        /// escapes the handler, because there is no try.
        /// </summary>
        private void B1058_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText =
                "CREATE TABLE IF NOT EXISTS suit (ID BIGINT AUTO_INCREMENT, SuitId VARCHAR(30),Pic text,ReserveDate DATETIME,Cmb_Type VARCHAR(2),Code VARCHAR(50),PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8; ";
            MySQLClass.cmd1.ExecuteNonQuery();
            SystemOptions.StoreOneOption("SQL-Version", "1058");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Follows the same pattern as step 1058 for keywords, a table holding an ID and a Word.
        /// </summary>
        private void B1059_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText =
                "CREATE TABLE IF NOT EXISTS keywords (ID BIGINT AUTO_INCREMENT, Word VARCHAR(300),PRIMARY KEY(ID)) ENGINE=MyISAM DEFAULT CHARSET=utf8; ";
            MySQLClass.cmd1.ExecuteNonQuery();
            SystemOptions.StoreOneOption("SQL-Version", "1059");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Adds Cmb_Status after Cmb_Type in suit and sets every row to '0'. A failure, such as the
        /// column already existing, is caught, and the version still advances.
        /// </summary>
        private void B1060_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText =
                    "ALTER TABLE suit ADD Cmb_Status VARCHAR(2) AFTER Cmb_Type;UPDATE Suit SET Cmb_Status = '0';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

            SystemOptions.StoreOneOption("SQL-Version", "1060");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Inserts one item type through ItemsTypes.insert with a fixed id and display string.
        /// There is no existence check or try here, so a rerun gets whatever insert does with a
        /// repeated id.
        /// </summary>
        private void B1061_Click(object sender, EventArgs e)
        {
            var IT = new ItemsTypes();
            IT.ItemTypeId = "a_VegetableMarket";
            IT.ItemTypeString = "سوق خضار";
            IT.insert();
            SystemOptions.StoreOneOption("SQL-Version", "1061");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Seeds option row 40 with 'N'; the literal 0040 is read as 40.
        /// </summary>
        private void B1062_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0040, 'N','LandScape-AccountMoney');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1062");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Seeds option row 41 with '1'; the literal 0041 is read as 41.
        /// </summary>
        private void B1063_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0041, '1','Android-GetData-InMonth');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1063");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Performs the same name-checked account creation as step 1053, under the same parent and
        /// with the same type, title and range values. No user column is updated afterwards.
        /// </summary>
        private void B1064_Click(object sender, EventArgs e)
        {
            var A = new Classes.Accounts();
            A.ParentId = Classes.Accounts.RetreiveAccountID("المصروفات");
            A.AccountId = Classes.Accounts.getNextIdOf(A.ParentId);
            A.AccountString = "مصاريف رواتب وأجور";
            A.AccountType = 1;
            A.AccountTitle = 3;
            A.ChRange = 1;
            if (!Classes.Accounts.CheckExist(A.AccountString))
                A.insert();
            else
                A = Classes.Accounts.staticRetreiveAccount("مصاريف رواتب وأجور");

            SystemOptions.StoreOneOption("SQL-Version", "1064");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }

        /// <summary>
        /// Seeds option row 42 with three parts joined by GlobalVars.SEP. With '#' as the
        /// separator, the stored value would read 08:00#30#8. The separator is concatenated into
        /// the SQL text, so its characters become part of the quoted literal.
        /// </summary>
        private void B1065_Click(object sender, EventArgs e)
        {
            MySQLClass.cmd1.CommandText = "Replace INTO systemoptions VALUES(0042,'08:00" + GlobalVars.SEP +
                                          "30" + GlobalVars.SEP + "8','MFile-Appointment');";
            MySQLClass.cmd1.ExecuteNonQuery();

            SystemOptions.StoreOneOption("SQL-Version", "1065");
            GlobalVars.ForceClose = true;
            Application.Restart();
        }
    }
}
