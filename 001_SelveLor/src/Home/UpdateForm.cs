/*
 * Runs the database schema upgrade one version at a time. The constructor reads the stored
 * "SQL-Version" option. Among the controls in panel PP, it leaves visible only the button named
 * "B" plus the next version number and centers it. If no control matches, button B1195 is reused
 * as a status or range label. Each click handler runs that version's schema statements through the
 * shared command MySQLClass.cmd1, discarding errors, then stores its own number as "SQL-Version".
 * Handlers from B1002 on then restart the application, so each click moves the stored version
 * forward by exactly one step.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using System;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        /// <summary>
        /// Stored schema version, parsed from the "SQL-Version" option in the constructor. It picks
        /// which upgrade button is shown and is compared with MySQLClass.DB_Version to build the
        /// fallback button text.
        /// </summary>
        long Version;
        /// <summary>
        /// Container whose child controls are scanned by name in the constructor. Every child
        /// except the matching upgrade button is hidden, so anything else placed here is hidden
        /// too.
        /// </summary>
        public Panel PP;
        /// <summary>
        /// Upgrade buttons are named "B" plus a version number, and the constructor finds them by
        /// that name. A button's number is the version its click handler stores once it finishes.
        /// </summary>
        private Button B1001;
        private Button B1002;
        private Button B1003;
        private Button B1004;
        private Button B1005;
        private Button B1006;
        private Button B1007;
        private Button B1008;
        private Button B1009;
        private Button B1010;
        private Button B1011;
        private Button B1012;
        private Button B1013;
        private Button B1014;
        private Button B1015;
        private Button B1016;
        private Button B1017;
        private Button B1018;
        private Button B1019;
        private Button B1020;
        private Button B1021;
        private Button B1022;
        private Button B1023;
        private Button B1024;
        private Button B1025;
        private Button B1026;
        private Button B1027;
        private Button B1028;
        private Button B1029;
        private Button B1030;
        private Button B1031;
        private Button B1032;
        private Button B1033;
        private Button B1034;
        private Button B1035;
        private Button B1036;
        private Button B1037;
        private Button B1038;
        private Button B1039;
        private Button B1040;
        private Button B1041;
        private Button B1042;
        private Button B1043;
        private Button B1044;
        private Button B1045;
        private Button B1046;
        private Button B1047;
        private Button B1048;
        private Button B1049;
        private Button B1050;
        private Button B1051;
        private Button B1052;
        private Button B1053;
        private Button B1054;
        private Button B1055;
        private Button B1056;
        private Button B1057;
        private Button B1058;
        private Button B1059;
        private Button B1060;
        private Button B1061;
        private Button B1062;
        private Button B1063;
        private Button B1064;
        private Button B1065;
        private Button B1066;
        private Button B1067;
        private Button B1068;
        private Button B1069;
        private Button B1070;
        private Button B1071;
        private Button B1072;
        private Button B1073;
        private Button B1074;
        private Button B1075;
        private Button B1076;
        private Button B1077;
        private Button B1078;
        private Button B1079;
        private Button B1080;
        private Button B1081;
        private Button B1082;
        private Button B1083;
        private Button B1084;
        private Button B1085;
        private Button B1086;
        private Button B1087;
        private Button B1088;
        private Button B1089;
        private Button B1090;
        private Button B1091;
        private Button B1092;
        private Button B1093;
        private Button B1094;
        private Button B1095;
        private Button B1096;
        private Button B1097;
        private Button B1098;
        private Button B1099;
        private Button B1100;
        /// <summary>
        /// Title label, styled white in font coconFont[6]. It is made visible again after the
        /// button scan, so it shows even if that scan hid it.
        /// </summary>
        private Label LLL;
        private Button B1101;
        private Button B1102;
        private Button B1103;
        private Button B1104;
        private Button B1105;
        private Button B1106;
        private Button B1107;
        private Button B1108;
        private Button B1109;
        private Button B1110;
        private Button B1111;
        private Button B1112;
        private Button B1113;
        private Button B1114;
        private Button B1115;
        private Button B1116;
        private Button B1117;
        private Button B1118;
        private Button B1119;
        private Button B1120;
        private Button B1121;
        private Button B1122;
        private Button B1123;
        private Button B1124;
        private Button B1125;
        private Button B1126;
        private Button B1127;
        private Button B1128;
        private Button B1129;
        private Button B1130;
        private Button B1131;
        private Button B1132;
        private Button B1133;
        private Button B1134;
        private Button B1135;
        private Button B1136;
        private Button B1137;
        private Button B1138;
        private Button B1139;
        private Button B1140;
        private Button B1141;
        private Button B1142;
        private Button B1143;
        private Button B1144;
        private Button B1145;
        private Button B1146;
        private Button B1147;
        private Button B1148;
        private Button B1149;
        private Button B1150;
        private Button B1151;
        private Button B1152;
        private Button B1153;
        private Button B1154;
        private Button B1155;
        private Button B1156;
        private Button B1157;
        private Button B1158;
        private Button B1159;
        private Button B1160;
        private Button B1161;
        private Button B1162;
        private Button B1163;
        private Button B1164;
        private Button B1165;
        private Button B1166;
        private Button B1167;
        private Button B1168;
        private Button B1169;
        private Button B1170;
        private Button B1171;
        private Button B1172;
        /// <summary>
        /// Overlay shown by Loading and brought to the front so the progress bar and percent label
        /// sit above the upgrade buttons.
        /// </summary>
        private Panel PContainer;
        private ProgressBar progressBar1;
        private Label L_VALUE;
        private Button B1173;
        private Button B1174;
        private Button B1175;
        private Button B1176;
        private Button B1177;
        private Button B1178;
        private Button B1179;
        private Button B1180;
        private Button B1181;
        private Button B1182;
        private Button B1183;
        private Button B1184;
        private Button B1185;
        private Button B1186;
        private Button B1187;
        private Button B1188;
        private Button B1189;
        private Button B1190;
        private Button B1191;
        private Button B1192;
        private Button B1193;
        private Button B1194;
        /// <summary>
        /// Fallback button. When no button matches the next version, the constructor resizes it,
        /// centers it and gives it a status or "Update from - to" text.
        /// </summary>
        private Button B1195;
        private System.ComponentModel.IContainer components = null;

        public UpdateForm()
        {
            InitializeComponent();
            // Styling comes from ControlsStyle's shared colour table, font table and panel helper
            // before any text is set.
            PP.BackColor = ControlsStyle.MyColors[0];

            LLL.Font = ControlsStyle.coconFont[6];
            LLL.ForeColor = System.Drawing.Color.White;

            ControlsStyle.PanelBackground(PContainer, 0, 4);

            // Title text comes from the language table. The next line treats getting the key
            // itself back as "no translation" and replaces it with a spaced English title.
            LLL.Text = Functions.getLangStr("JalmetroForIntegratedService", "");
            if (LLL.Text == "JalmetroForIntegratedService") LLL.Text = "Jalmetro For Integrated Service";

            // The option is parsed as a long, and the button wanted is the one for Version + 1.
            // For example, a stored "1003" makes the scan look for a control named "B1004".
            Version = long.Parse(SystemOptions.GetVal("SQL-Version"));
            bool f = false;
            try
            {
                // Each control in PP is checked against the wanted name. Non-matching controls are
                // hidden, and the matching one is centered using integer halves of the size
                // differences. Any exception during the scan is swallowed, so the form still
                // opens.
                for (int i = 0; i < PP.Controls.Count; i++)
                    if (!PP.Controls[i].Name.Equals("B" + (Version + 1))) PP.Controls[i].Visible = false;
                    else
                    {
                        f = true;
                        PP.Controls[i].Top = (PP.Height - PP.Controls[i].Height) / 2;
                        PP.Controls[i].Left = (PP.Width - PP.Controls[i].Width) / 2;
                    }

            }
            catch { }

            // No control was named after the next version, for example when that version has no
            // button. B1195 then becomes an enlarged, centered label or action button instead.
            if (!f)
            {
                int now = 1195;
                // The lookup uses the Controls string indexer, which searches by the Name
                // property.
                Button b = (Button)PP.Controls["B" + now];
                b.Width += 100;
                b.Height += 5;
                b.Top = (PP.Height - b.Height) / 2;
                b.Left = (PP.Width - b.Width) / 2;
                // Prints the version the program expects (DB_Version) next to the stored one, as
                // console diagnostics.
                Console.WriteLine($"EXE = {MySQLClass.DB_Version} , DB = {Version}");
                // The stored version is ahead of the program's version, and
                // ConfigFiles/ipaddress.txt exists. In that case the button shows a fixed message
                // and is disabled so it cannot be clicked.
                if (MySQLClass.DB_Version < Version && System.IO.File.Exists("ConfigFiles/ipaddress.txt"))
                {
                    b.Text = "إصدار قاعدة البيانات أحدث من النسخة الموجودة";
                    b.Enabled = false;
                }
                else
                    if (Version + 1 == MySQLClass.DB_Version) b.Text = Functions.getLangStr("Update", "") + "  " + MySQLClass.DB_Version;
                    else b.Text = Functions.getLangStr("Update", "") + "  " + (Version + 1) + " - " + MySQLClass.DB_Version;
                b.Font = ControlsStyle.coconFont[6];
                b.ForeColor = System.Drawing.Color.White;
                b.Visible = true;
                b.Anchor = AnchorStyles.None;
            }

            LLL.Visible = true;
        }

        /// <summary>
        /// Shows the progress overlay and steps the bar 100 times, 50 ms apart, about five seconds
        /// in total. Each pass posts a percent text through setval, and any exception is shown in a
        /// message box.
        /// </summary>
        private void Loading()
        {
            try
            {
                L_VALUE.Visible = PContainer.Visible = true;
                PContainer.BringToFront();

                // With Maximum 50 and Step 1, the bar is full after 50 steps. PerformStep does not
                // push Value past Maximum, so the last 50 steps leave it full.
                progressBar1.Maximum = 50;
                progressBar1.Step = 1;
                progressBar1.Value = 0;

                int Percent = 0;
                for (int i = 0; i < 100; i++)
                {
                    // Integer arithmetic: i / 50 is 0 for i from 0 to 49 and 1 for i from 50 to
                    // 99. The posted text is therefore "0%" and then "100%".
                    Percent = i / progressBar1.Maximum * 100;
                    setval(Percent.ToString());
                    progressBar1.PerformStep();
                    // Sleeps the calling thread for 50 ms each pass, pacing the bar.
                    System.Threading.Thread.Sleep(50);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Posts the label update with BeginInvoke on StartForm.myHome's thread and returns without
        /// waiting. Updates therefore run in the order posted, whenever that thread handles its
        /// message queue.
        /// </summary>
        private void setval(string percent)
        {
            StartForm.myHome.BeginInvoke(new MethodInvoker(() =>
            {
                L_VALUE.Text = percent + "%";
            }));
        }
        /// <summary>
        /// Upgrade to 1001. Every statement or group sits in its own try with an empty catch, so an
        /// error such as an already-existing column skips only that group. Unlike the later
        /// handlers, it stores the version without restarting the application.
        /// </summary>
        private void B1001_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE accounts CHANGE AccountTypeString AccountType INT;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE currency CHANGE CurrId CurrId Int;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
                // Adds a three-character CurrStr column right after CurrId.
                MySQLClass.cmd1.CommandText = "ALTER TABLE currency ADD CurrStr VARCHAR(3) AFTER CurrId;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteF10 VARCHAR(300) AFTER NoteF9;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteF11 VARCHAR(300) AFTER NoteF10;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteF12 VARCHAR(300) AFTER NoteF11;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
                // The blanking UPDATE shares this try with the NoteF13 ALTER. If that ALTER
                // throws, NoteF10 to NoteF13 are not reset to empty strings.
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteF13 VARCHAR(300) AFTER NoteF12;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update notes set NoteF13 = '', NoteF12 = '', NoteF11 = '', NoteF10 = '';";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                // Fixed date of 1 January 2000, formatted with GlobalVars.DateOnlyFormat. It
                // overwrites BirthDate and LastMoney on every row of accounts.
                DateTime dt = new DateTime(2000, 1, 1);

                MySQLClass.cmd1.CommandText = "Update accounts set BirthDate = '" + dt.ToString(GlobalVars.DateOnlyFormat) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Update accounts set LastMoney = '" + dt.ToString(GlobalVars.DateOnlyFormat) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();

                // The statements from here to the end of this try run in sequence. The first one
                // that fails skips the rest, for example the LastZeroPoint reset or the Cat1 and
                // Cat2 drops.
                MySQLClass.cmd1.CommandText = "ALTER TABLE accounts DROP COLUMN Gender;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE accounts CHANGE LastZeroPoint LastZeroPoint BIGINT;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "Update accounts set LastZeroPoint = 0;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE money DROP COLUMN Cat1;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE Money DROP COLUMN Cat2;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                // Adds MaintenanceId after ManualId, in its own try so a failure here does not
                // affect the other groups.
                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD MaintenanceId INT AFTER ManualId;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {
                // Drops and recreates attendancesystems in a single command text, so any existing
                // rows are discarded. The new table is keyed on an auto-increment ID, with
                // AttendanceType unique and a Temp copy of each schedule field.
                MySQLClass.cmd1.CommandText = "Drop Table attendancesystems; Create Table IF NOT EXISTS attendancesystems (AttendanceID  INT NOT NULL AUTO_INCREMENT,AttendanceString  VARCHAR(30),AttendanceType  INT UNIQUE,StartHour  TIME,EndHour TIME,StartBreak TIME,EndBreak TIME,BeforeStart BOOL,ForceBreak BOOL,Substitute BOOL,TotalMinutes INT,OverTimeFactor DOUBLE,TempStartHour  TIME,TempEndHour TIME,TempStartBreak TIME,TempEndBreak TIME,TempBeforeStart BOOL,TempForceBreak BOOL,TempSubstitute BOOL,TempTotalMinutes INT,TempOverTimeFactor DOUBLE,TempStartDate DATE,TempEndDate DATE,PRIMARY KEY(AttendanceID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            // Runs after every try regardless of which statements failed, so the stored version
            // moves to 1001 even if parts of the schema change did not apply.
            SystemOptions.StoreOneOption("SQL-Version", "1001", null);
        }

        /// <summary>
        /// Upgrade to 1002. It replaces the per-account last-cost table, adds the words table and
        /// new invoice and order columns, then stores 1002 and restarts the application.
        /// </summary>
        private void B1002_Click(object sender, EventArgs e)
        {
            try
            {
                // Drops lastaccountitemcost and creates itemslastprices, keyed on the
                // (theAccountId, theItemId) pair so each account-and-item pair holds one Cost.
                MySQLClass.cmd1.CommandText = "drop table lastaccountitemcost; CREATE TABLE IF NOT EXISTS itemslastprices(theAccountId VARCHAR(30),theItemId VARCHAR(30),Cost DOUBLE,PRIMARY KEY(theAccountId, theItemId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }


            try
            {
                // The words table keys each WordString on the pair (WordId, LangId), giving one
                // entry per word per language.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS words( WordId VARCHAR(30), LangId VARCHAR(30),  WordString VARCHAR(30), PRIMARY KEY(WordID,LangId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;"; MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }
            try
            {
                // The four invoice columns are added in order, each placed after the one before.
                // If any ALTER throws, for example MaintenanceId already existing, the statements
                // after it in this try are skipped.
                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD GetDate DateTime AFTER InvoiceDate;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD ManualId VARCHAR(20) AFTER InvoiceType;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD MaintenanceId INT AFTER ManualId;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD totValue DOUBLE AFTER MaintenanceId;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE orders ADD GetDate DateTime AFTER OrderDate;";
                MySQLClass.cmd1.ExecuteNonQuery();

                MySQLClass.cmd1.CommandText = "ALTER TABLE orders ADD ManualId VARCHAR(20) AFTER OrderType;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            // The version is stored before GlobalVars.ForceClose is set and Application.Restart is
            // called, so it is recorded before the restart begins.
            SystemOptions.StoreOneOption("SQL-Version", "1002", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }
        /// <summary>
        /// Upgrade to 1003. It adds note priority, checked and repetition columns, creates the item
        /// types table with three seeded rows, recreates the note types table, then stores 1003 and
        /// restarts.
        /// </summary>
        private void B1003_Click(object sender, EventArgs e)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NotePriority INT AFTER NoteBody;"; MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteChecked BOOLEAN AFTER NotePriority;"; MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteRepetition varchar(300) AFTER NoteChecked;"; MySQLClass.cmd1.ExecuteNonQuery();
                // Existing notes get an empty repetition, checked set to 'N' and priority 3. This
                // reset only runs if all three ALTERs above succeeded.
                MySQLClass.cmd1.CommandText = "Update notes set NoteRepetition = '', NoteChecked = 'N', NotePriority = 3;"; MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
            try
            {

                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS itemstypes( ItemTypeId VARCHAR(30), ItemTypeString VARCHAR(30),  IsActive VARCHAR(1), PRIMARY KEY(ItemTypeId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;"; MySQLClass.cmd1.ExecuteNonQuery();
                // One ItemsTypes object is reused for three inserts, with its Id and String
                // changed before each insert call. If the CREATE above throws, none of the rows
                // are inserted.
                ItemsTypes it = new ItemsTypes();
                it.ItemTypeId = "a_store";
                it.ItemTypeString = "مخزني";
                it.insert();

                it.ItemTypeId = "a_al";
                it.ItemTypeString = "ألمنيوم";
                it.insert();

                it.ItemTypeId = "b_al";
                it.ItemTypeString = "ألمنيوم تفصيل";
                it.insert();
            }
            catch { }



            try
            {

                // Drops notesTypes and creates notestypes in one command text, with an
                // auto-increment BIGINT key, a colour string and an active flag. Any existing note
                // types are discarded.
                MySQLClass.cmd1.CommandText = "drop table notesTypes; CREATE TABLE IF NOT EXISTS notestypes(NotesTypesID BIGINT AUTO_INCREMENT,NotesTypesString VARCHAR(300),NotesColor VARCHAR(20),isActive VARCHAR(1),PRIMARY KEY(NotesTypesID)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }


            SystemOptions.StoreOneOption("SQL-Version", "1003", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();

        }

        /// <summary>
        /// Upgrade to 1004. It adds NoteRefId to notes, defaulting to 0, and NotesTypesDesc to
        /// notestypes, defaulting to an empty string, then stores 1004 and restarts.
        /// </summary>
        private void B1004_Click(object sender, EventArgs e)
        {
            try
            {
                // In each pair, the UPDATE fills existing rows only when the preceding ALTER
                // succeeded, because both share a try.
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteRefId BIGINT AFTER NoteRepetition;"; MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update notes set NoteRefId = 0;"; MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }
            try
            {
                MySQLClass.cmd1.CommandText = "ALTER TABLE notestypes ADD NotesTypesDesc VARCHAR(300) AFTER NotesTypesString;"; MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update notestypes set NotesTypesDesc = '';"; MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }


            SystemOptions.StoreOneOption("SQL-Version", "1004", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }

        private void UpdateForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Upgrade to 1005. It adds a file-extension column to notes, a taxes table and a TaxId
        /// column on invoices, then stores 1005 and restarts.
        /// </summary>
        private void B1005_Click(object sender, EventArgs e)
        {
            try
            {
                // NoteFileExt is placed after NoteRepetition, the same spot NoteRefId took in
                // 1004, so it ends up between NoteRepetition and NoteRefId.
                MySQLClass.cmd1.CommandText = "ALTER TABLE notes ADD NoteFileExt Varchar(5) AFTER NoteRepetition;"; MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update notes set NoteFileExt = '';"; MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }
            try
            {
                // The taxes table is created first, then invoices gets TaxId after totValue with
                // existing rows set to 0. A failure at any step skips the steps after it in this
                // try.
                MySQLClass.cmd1.CommandText = "CREATE TABLE IF NOT EXISTS taxes(TaxId INT AUTO_INCREMENT,TaxValue VARCHAR(20),AccountId VARCHAR(30),TaxType INT,TaxString VARCHAR(50),TaxDesc VARCHAR(200),isActive VARCHAR(1),PRIMARY KEY(TaxId) ) ENGINE=MyISAM DEFAULT CHARSET=utf8;"; MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "ALTER TABLE invoices ADD TaxId INT AFTER totValue;"; MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.CommandText = "Update invoices set TaxId = 0;"; MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }

            // As in the other handlers, the version is stored even when statements above failed,
            // and the restart follows.
            SystemOptions.StoreOneOption("SQL-Version", "1005", null);
            GlobalVars.ForceClose = true;
            System.Windows.Forms.Application.Restart();
        }
    }
}
