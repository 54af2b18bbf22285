/*
 * Lets a user copy items with their prices and barcodes, accounts and users between the local
 * database and a web server, in one direction per form instance. The constructor's Export flag
 * decides which button set is shown, and each handler runs its own job: confirmation panels, a
 * prefix read from a config file, then an HTTP call through Functions. Imports clear the local
 * tables before writing what the server returned. Exports send JSON built from the local tables.
 * Several handlers pause StartForm.myHome.DateTimeTimer while they run and share the single
 * MySQLClass.cmd1 command object.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public class ImportAccountsItemsWeb : Form
    {
        /// <summary>
        /// Base path of the websync endpoints used by the account, user and item export calls; the
        /// item import uses get.php one folder higher instead.
        /// </summary>
        string URL = "http://" + Vars.WebServerIP + "/apps/itqan/server/websync/";
        /// <summary>
        /// Chosen once in the constructor; true shows only the export buttons, false only the
        /// import buttons.
        /// </summary>
        bool Export = false;
        /// <summary>
        /// Cleared on the first paint of PP; nothing else reads it.
        /// </summary>
        bool ftime = true;

        #region Prop

        public Panel PP;
        private Label label1;
        private Panel P1;
        private Button B_ExportItems;
        private Button B_ExportAccounts;
        private Button B_Back;
        private Button B_ImportItems;
        private Button B_ImportAccounts;
        private Button B_ImportUsers;
        private Button B_ExportUsers;
        private IContainer components = null;
        #endregion

        #region Start
        /// <summary>
        /// Styles the panels, makes every button on P1 white-text, and sets the title label
        /// according to the mode. The import and export buttons share positions in
        /// InitializeComponent, so the visibility flip below is what keeps them from overlapping.
        /// </summary>
        public ImportAccountsItemsWeb(bool Export = false)
        {
            InitializeComponent();

            this.Export = Export;

            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, Deci: 4);
            foreach (Control item in P1.Controls)
                if (item is Button)
                    item.ForeColor = Color.White;

            B_ExportAccounts.Visible = B_ExportItems.Visible = B_ExportUsers.Visible =
                 Export;

            B_ImportAccounts.Visible = B_ImportItems.Visible = B_ImportUsers.Visible =
                !Export;

            label1.Font = ControlsStyle.coconFont[10];
            if (Export)
                label1.Text = "صفحة التصدير";
            else
                label1.Text = "صفحة الإستيراد";
        }
        #endregion

        #region Import_Items

        /// <summary>
        /// Pulls items, unit equivalents with prices, and barcodes in one GET response and replaces
        /// the local tables with them. Three gates must pass first: the user confirms the deletion,
        /// ConfigFiles/prefix.txt exists, and the user accepts the prefix shown (untrimmed for
        /// display, trimmed in the URL).
        /// </summary>
        public void L_ImportItems_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("تأكيد الاستيراد", "سيتم حذف الأصناف والأسعار"))
                return;

            if (!File.Exists("ConfigFiles/prefix.txt"))
            {
                ScreenMessages.GetPanel("", "لا يوجد ملف Prefix");
                return;
            }
            if (!ScreenMessages.GetPanel("Continue?", "Prefix (" + File.ReadAllText("ConfigFiles/prefix.txt") + ")"))
                return;

            string url = "http://" + Vars.WebServerIP + "/apps/itqan/server/get.php?prefix=" + File.ReadAllText("ConfigFiles/prefix.txt").Trim();
            string data = Functions.SendAndReceiveGET(url);

            if (string.IsNullOrWhiteSpace(data))
            {
                ScreenMessages.GetPanel("", "لا يوجد بيانات", true, false);
                return;
            }

            // The response holds three sections split by SEPRAMBR: items, unit lines with prices,
            // and barcodes. Within a section, lines are split by SEPT1 and fields by ':'.
            var sections = data.Split(GlobalVars.SEPRAMBR);
            var ItemLines = sections[0].Split(GlobalVars.SEPT1);

            List<Classes.Items> li = new List<Classes.Items>();
            for (int i = 0; i < ItemLines.Length; i++)
                try
                {
                    Classes.Items d = new Classes.Items();
                    string[] x;
                    // A line that fails to parse, including one with fewer than 22 fields, throws
                    // and is silently dropped by the empty catch; the other lines still load.
                    x = ItemLines[i].Split(':');
                    d.ItemId = x[0];
                    d.ItemString = x[1];
                    // Items with a blank name are skipped.
                    if (string.IsNullOrWhiteSpace(d.ItemString))
                        continue;
                    d.Barcode = x[2]; if (d.Barcode == null) d.Barcode = "";
                    d.ItemType = x[3];
                    // Type codes "1" and "2" become the strings below; any other code is stored
                    // unchanged.
                    if (d.ItemType.Equals("1"))
                        d.ItemType = "c_cont";
                    else if (d.ItemType.Equals("2"))
                        d.ItemType = "a_store";
                    // An empty numeric field becomes 0; non-numeric text throws and drops the
                    // whole line. Field 5 is never read for items.
                    d.ItemCost = x[4] == "" ? 0 : double.Parse(x[4]);
                    d.ItemUnit = x[6];
                    d.ItemParent = x[7];
                    d.ItemDefStore = x[8] == "" ? 0 : int.Parse(x[8]);
                    d.ItemMax = x[9] == "" ? 0 : int.Parse(x[9]);
                    d.ItemMin1 = x[10] == "" ? 0 : int.Parse(x[10]);
                    d.ItemMin2 = x[11] == "" ? 0 : int.Parse(x[11]);
                    d.ExpDays = x[12] == "" ? 0 : int.Parse(x[12]);
                    d.ItemNote = x[13];
                    d.ChRange = x[14] == "" ? 0 : int.Parse(x[14]);
                    d.prop1 = x[15];
                    d.prop2 = x[16];
                    d.prop3 = x[17];
                    d.prop4 = x[18];
                    d.prop5 = x[19];
                    d.prop6 = x[20];
                    // Only the first character of field 21 is kept.
                    d.isActive = x[21][0];
                    li.Add(d);
                }
                catch (Exception ex)
                {
                }

            var Itemsunits = sections[1].Split(GlobalVars.SEPT1);
            List<Classes.ItemsPrices> LIPR = new List<ItemsPrices>();
            Dictionary<string, Classes.ItemUnitEquivalent> LIPR1 = new Dictionary<string, ItemUnitEquivalent>();
            for (int i = 0; i < Itemsunits.Length; i++)
                try
                {
                    Classes.ItemUnitEquivalent d = new ItemUnitEquivalent();
                    string[] x;
                    // Unit fields: 0 id, 1 unit, 2 quantity, 3 item id, 4 sell price, 5 buy price,
                    // 6 price list id.
                    x = Itemsunits[i].Split(':');
                    d.Id = long.Parse(x[0]);
                    d.ItemUnit = x[1];
                    d.Quantity = x[2].Trim() != "" ? double.Parse(x[2]) : 0;
                    d.Barcode = "";
                    d.theItemId = x[3];
                    // Keyed by the id text so the barcode section can find the equivalent. A
                    // duplicate id throws here and that line is dropped.
                    LIPR1.Add(x[0], d);
                    while (true)
                    {
                        x = Itemsunits[i].Split(':');
                        if (i >= Itemsunits.Length || d.theItemId != x[3] || d.ItemUnit != x[1])
                        {
                            break;
                        }
                        ItemsPrices y = new ItemsPrices();
                        y.ItemId = d.theItemId;
                        y.itemunit = d.ItemUnit;
                        y.PriceListId = long.Parse(x[6]);
                        y.BuyPrice = x[5].Trim() != "" ? double.Parse(x[5]) : 0;
                        y.SellPrice = x[4].Trim() != "" ? double.Parse(x[4]) : 0;
                        LIPR.Add(y);
                        i++;
                    }
                    // Steps back onto the line that broke the run, so the for loop's i++ lands on
                    // it and it starts the next equivalent.
                    i--;
                }
                catch (Exception ex)
                {
                }

            var barcodes = sections[2].Split(GlobalVars.SEPT1);
            for (int i = 0; i < barcodes.Length; i++)
                try
                {
                    string[] x;
                    x = barcodes[i].Split(':');
                    // Barcode fields are equivalent id and barcode. Several barcodes for one id
                    // are joined with GlobalVars.SEP. An id missing from LIPR1 throws and that
                    // line is dropped.
                    if (!string.IsNullOrWhiteSpace(LIPR1[x[0]].Barcode))
                    {
                        LIPR1[x[0]].Barcode += GlobalVars.SEP + x[1];
                    }
                    else
                        LIPR1[x[0]].Barcode = x[1];
                }
                catch (Exception ex)
                {
                }

            // Deletion happens only after all three sections are parsed in memory, so an empty
            // response leaves the local tables untouched. Items go in first, then equivalents
            // keeping the ids the barcode section was keyed by, then prices.
            Classes.Items.DeleteAll();
            for (int i = 0; i < li.Count; i++)
                li[i].insert();

            ItemUnitEquivalent.DeleteAll();
            ItemsPrices.DeleteAll();
            foreach (KeyValuePair<string, ItemUnitEquivalent> item in LIPR1)
            {
                item.Value.InsertWithId();
            }
            for (int i = 0; i < LIPR.Count; i++)
                LIPR[i].insert();

            ScreenMessages.GetPanel("", "تم الإستيراد بنجاح", true, false);
        }

        #endregion

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (ftime)
            {

                ftime = false;
            }
        }

        #region Import_Accounts

        /// <summary>
        /// Clears local accounts and runs the downloaded text directly as the command text of the
        /// shared MySQLClass.cmd1. The date-time timer is switched off while the download and
        /// command run.
        /// </summary>
        public void L_ImportAccounts_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("تأكيد الإستيراد", "سيتم حذف الحسابات"))
                return;

            if (!File.Exists("ConfigFiles/prefix.txt"))
            {
                ScreenMessages.GetPanel("", "لا يوجد ملف Prefix");
                return;
            }
            if (!ScreenMessages.GetPanel("Continue?", "Prefix (" + File.ReadAllText("ConfigFiles/prefix.txt") + ")"))
                return;

            StartForm.myHome.DateTimeTimer.Enabled = false;

            try
            {

            string url = URL + "getAccounts.php?prefix=" + File.ReadAllText("ConfigFiles/prefix.txt").Trim();
            string data = Functions.SendAndReceiveGET(url);

                if (string.IsNullOrWhiteSpace(data))
                {
                    ScreenMessages.GetPanel("", "لا يوجد حسابات", true, false);
                    return;
                }

                // The delete comes before the command, so a command that throws leaves the
                // accounts table empty; the catch only shows the message.
                Classes.Accounts.DeleteAll();
                MySQLClass.cmd1.CommandText = data;
                MySQLClass.cmd1.ExecuteNonQuery();

                    ScreenMessages.GetPanel("", "تم الإستيراد بنجاح", true, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            StartForm.myHome.DateTimeTimer.Enabled = true;
        }

        #endregion


        /// <summary>
        /// Sends all local accounts as one JSON array to InsertAccounts.php. The prefix object is
        /// appended after the accounts text and the whole text is bracketed. Line breaks are
        /// removed first so the body is a single line.
        /// </summary>
        private void L_ExportAccounts_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("تأكيد التصدير", "سيتم حذف الحسابات من السيرفر"))
                return;

            if (!File.Exists("ConfigFiles/prefix.txt"))
            {
                ScreenMessages.GetPanel("", "لا يوجد ملف Prefix");
                return;
            }
            if (!ScreenMessages.GetPanel("Continue?", "Prefix (" + File.ReadAllText("ConfigFiles/prefix.txt") + ")"))
                return;

            #region Fill_&GetItems
            string d = Classes.Accounts.GetAccountsJSON().Trim();
            d += "{\"Prefix\":\"" + File.ReadAllText("ConfigFiles/prefix.txt").Trim() + "\"}";
            d = d.Replace("\n", "").Replace("\r", "");
            d = "[" + d + "]";
            string reply = Functions.SendAndReceivePOST(d, URL + "InsertAccounts.php", "json");
            // "emptydone" returns without a message, "done" shows success, and any other reply
            // also ends with no message.
            if (reply.Trim().ToLower() == "emptydone")
            {
                return;
            }
            else
               if (reply.Trim().ToLower() == "done")
            {
                ScreenMessages.GetPanel("", "تم التصدير بنجاح", true, false);
            }


            #endregion

        }
        /// <summary>
        /// Posts items, unit equivalents and barcodes in three separate requests to the same
        /// InsertItems.php, each built like the accounts export with the prefix object appended.
        /// The replies are compared but no branch acts on them, so the final success panel appears
        /// whatever the server answered.
        /// </summary>
        private void L_ExportItems_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("تأكيد التصدير", "سيتم حذف الأصناف والأسعار من السيرفر"))
                return;

            if (!File.Exists("ConfigFiles/prefix.txt"))
            {
                ScreenMessages.GetPanel("", "لا يوجد ملف Prefix");
                return;
            }
            if (!ScreenMessages.GetPanel("Continue?", "Prefix (" + File.ReadAllText("ConfigFiles/prefix.txt") + ")"))
                return;

            #region Export_Items
            #region Classes.Items

            string d = Classes.Items.GetItemsJSON().Trim();
            d += "{\"Prefix\":\"" + File.ReadAllText("ConfigFiles/prefix.txt").Trim() + "\"}";
            d = d.Replace("\n", "").Replace("\r", "");
            d = "[" + d + "]";
            string reply = Functions.SendAndReceivePOST(d, URL + "InsertItems.php", "json");
            if (reply.Trim().ToLower() == "emptydone")
            {
            }
            else
               if (reply.Trim().ToLower() == "done")
            {
            }
            #endregion
            #region Itemsunits

            d = ItemUnitEquivalent.GetItemUnitEquivalentJSON().Trim();
            d += "{\"Prefix\":\"" + File.ReadAllText("ConfigFiles/prefix.txt").Trim() + "\"}";
            d = d.Replace("\n", "").Replace("\r", "");
            d = "[" + d + "]";
            reply = Functions.SendAndReceivePOST(d, URL + "InsertItems.php", "json");
            if (reply.Trim().ToLower() == "emptydone")
            {
            }
            else
               if (reply.Trim().ToLower() == "done")
            {
            }
            #endregion
            #region barcodes

            d = ItemUnitEquivalent.GetBarcodesJSON().Trim();
            d += "{\"Prefix\":\"" + File.ReadAllText("ConfigFiles/prefix.txt").Trim() + "\"}";
            d = d.Replace("\n", "").Replace("\r", "");
            d = "[" + d + "]";
            reply = Functions.SendAndReceivePOST(d, URL + "InsertItems.php", "json");
            if (reply.Trim().ToLower() == "emptydone")
            {
            }
            else
               if (reply.Trim().ToLower() == "done")
            {
            }
            #endregion
            #endregion

            ScreenMessages.GetPanel("", "تم الصدير بنجاح", true, false);

        }
        #region Back
        /// <summary>
        /// Closes the tab hosting this form through the home form.
        /// </summary>
        private void B_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose();
        }

        #endregion

        /// <summary>
        /// Same flow as the account import but asks getAccounts.php for users with the Users=GetMe
        /// query, clears the local Users table, and runs the reply as a command.
        /// </summary>
        private void B_ImportUsers_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("تأكيد الإستيراد", "سيتم حذف المستخدمين"))
                return;

            if (!File.Exists("ConfigFiles/prefix.txt"))
            {
                ScreenMessages.GetPanel("", "لا يوجد ملف Prefix");
                return;
            }
            if (!ScreenMessages.GetPanel("Continue?", "Prefix (" + File.ReadAllText("ConfigFiles/prefix.txt") + ")"))
                return;

            StartForm.myHome.DateTimeTimer.Enabled = false;

            try
            {

            string url = URL + "getAccounts.php?Users=GetMe&prefix=" + File.ReadAllText("ConfigFiles/prefix.txt").Trim();
            string data = Functions.SendAndReceiveGET(url);

                if (string.IsNullOrWhiteSpace(data))
                {
                    ScreenMessages.GetPanel("", "لا يوجد مستخدمين", true, false);
                    return;
                }

                Users.DeleteAll();
                MySQLClass.cmd1.CommandText = data;
                MySQLClass.cmd1.ExecuteNonQuery();

                    ScreenMessages.GetPanel("", "تم الإستيراد بنجاح", true, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            StartForm.myHome.DateTimeTimer.Enabled = true;
        }

        /// <summary>
        /// Uploads users one request at a time. Its prefix comes from the third line of
        /// ConfigFiles/WebSync.txt, not from prefix.txt.
        /// </summary>
        void B_ExportUsers_Click(object sender, EventArgs e)
        {
            if (!ScreenMessages.GetPanel("تأكيد التصدير", "سيتم حذف المستخدمين من السيرفر"))
                return;

            if (!File.Exists("ConfigFiles//WebSync.txt"))
            {
                ScreenMessages.GetPanel("", "لا يوجد ملف ConfigFiles//WebSync.txt");
                return;
            }
            string URL = "http://" + Vars.WebServerIP + "/apps/itqan/server/websync/";

            // The file needs at least three lines. A second line that is not a date makes
            // DateTime.Parse throw before any confirmation or timer change.
            var x = File.ReadAllLines("ConfigFiles//WebSync.txt");
            var key = x[0];
            var Date = DateTime.Parse(x[1]);
            var PrefixName = x[2];
            if (!ScreenMessages.GetPanel("Continue?", "Prefix (" + PrefixName + ")"))
                return;

            int counter = 0;

            StartForm.myHome.DateTimeTimer.Enabled = false;
            try
            {
                // Each entry yields a user key and a JSON text for that user, which is wrapped
                // with the prefix into {"Prefix":...,"User":...}.
                var users = Users.GetUsers("$");
                string dataofitem = "";
                string jsonTableData;

                foreach (var item in users)
                {
                    dataofitem = "";
                    dataofitem += "\"User\":" + item.Value.Trim().Replace("\n", "").Replace("\r", "");
                    jsonTableData = @"{""Prefix"":""" + PrefixName + "\"," + dataofitem + @"}";
                    // Retries a user until the reply is "done" or ten attempts fail. After ten
                    // failures the counter reaches 10, resets, and that user is skipped. The
                    // success panel after the loop still appears.
                    while (true)
                    {
                        string reply = Functions.SendAndReceivePOST("data=" + jsonTableData, URL + "SaveOneEntryNew.php", "x-www-form-urlencoded");
                        if (reply.Trim().ToLower() == "done")
                        {
                            counter = 0;
                            // A user the server accepted gets lastplace set to the literal '$$$'.
                            // The parameters are cleared before the call and again in finally, so
                            // the shared command object is not left holding @UserId.
                            MySQLClass.cmd1.CommandText = "update Users set lastplace = '$$$' WHERE UserId = @UserId;";
                            MySQLClass.cmd1.Parameters.Clear();
                            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", item.Key);
                            try
                            {
                                MySQLClass.cmd1.ExecuteNonQuery();
                            }
                            finally
                            {
                                MySQLClass.cmd1.Parameters.Clear();
                            }
                            break;
                        }
                        else
                        {
                            counter++;
                            if (counter >= 10)
                            {
                                counter = 0;
                                break;
                            }
                            else
                                continue;
                        }
                    }
                }

                    ScreenMessages.GetPanel("", "تم التصدير بنجاح", true, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            StartForm.myHome.DateTimeTimer.Enabled = true;
        }

        /// <summary>
        /// Disposes the designer components container, if one was created, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. PP hosts P1, which holds the title label and all buttons. Import and
        /// export buttons of the same kind share a location and size, so they overlap; the
        /// constructor's Export flag decides which set shows.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel();
            P1 = new Panel();
            B_Back = new Button();
            B_ExportUsers = new Button();
            B_ImportUsers = new Button();
            B_ImportItems = new Button();
            B_ImportAccounts = new Button();
            B_ExportItems = new Button();
            B_ExportAccounts = new Button();
            label1 = new Label();
            PP.SuspendLayout();
            P1.SuspendLayout();
            SuspendLayout();
            // 
            // PP
            // 
            PP.BackColor = Color.White;
            PP.Controls.Add(P1);
            PP.Location = new Point(0, 0);
            PP.Name = "PP";
            PP.Size = new Size(890, 567);
            PP.TabIndex = 0;
            PP.Paint += new PaintEventHandler(PP_Paint);
            // 
            // P1
            // 
            P1.Controls.Add(B_Back);
            P1.Controls.Add(B_ExportUsers);
            P1.Controls.Add(B_ImportUsers);
            P1.Controls.Add(B_ExportItems);
            P1.Controls.Add(B_ExportAccounts);
            P1.Controls.Add(label1);
            P1.Controls.Add(B_ImportAccounts);
            P1.Controls.Add(B_ImportItems);
            P1.Location = new Point(20, 20);
            P1.Name = "P1";
            P1.Size = new Size(850, 527);
            P1.TabIndex = 5;
            // 
            // B_Back
            // 
            B_Back.Cursor = Cursors.Hand;
            B_Back.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            B_Back.FlatAppearance.BorderSize = 5;
            B_Back.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            B_Back.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            B_Back.FlatStyle = FlatStyle.Flat;
            B_Back.Location = new Point(621, 362);
            B_Back.Name = "B_Back";
            B_Back.Size = new Size(160, 46);
            B_Back.TabIndex = 19;
            B_Back.TabStop = false;
            B_Back.Text = "رجوع";
            B_Back.UseVisualStyleBackColor = true;
            B_Back.Click += new EventHandler(B_Back_Click);
            // 
            // B_ExportUsers
            // 
            B_ExportUsers.Cursor = Cursors.Hand;
            B_ExportUsers.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            B_ExportUsers.FlatAppearance.BorderSize = 5;
            B_ExportUsers.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            B_ExportUsers.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            B_ExportUsers.FlatStyle = FlatStyle.Flat;
            B_ExportUsers.Location = new Point(174, 239);
            B_ExportUsers.Name = "B_ExportUsers";
            B_ExportUsers.Size = new Size(160, 46);
            B_ExportUsers.TabIndex = 18;
            B_ExportUsers.TabStop = false;
            B_ExportUsers.Text = "تصدير المستخدمين";
            B_ExportUsers.UseVisualStyleBackColor = true;
            B_ExportUsers.Click += new EventHandler(B_ExportUsers_Click);
            // 
            // B_ImportUsers
            // 
            B_ImportUsers.Cursor = Cursors.Hand;
            B_ImportUsers.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            B_ImportUsers.FlatAppearance.BorderSize = 5;
            B_ImportUsers.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            B_ImportUsers.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            B_ImportUsers.FlatStyle = FlatStyle.Flat;
            B_ImportUsers.Location = new Point(174, 239);
            B_ImportUsers.Name = "B_ImportUsers";
            B_ImportUsers.Size = new Size(160, 46);
            B_ImportUsers.TabIndex = 18;
            B_ImportUsers.TabStop = false;
            B_ImportUsers.Text = "استيراد المستخدمين";
            B_ImportUsers.UseVisualStyleBackColor = true;
            B_ImportUsers.Click += new EventHandler(B_ImportUsers_Click);
            // 
            // B_ImportItems
            // 
            B_ImportItems.Cursor = Cursors.Hand;
            B_ImportItems.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            B_ImportItems.FlatAppearance.BorderSize = 5;
            B_ImportItems.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            B_ImportItems.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            B_ImportItems.FlatStyle = FlatStyle.Flat;
            B_ImportItems.Location = new Point(621, 239);
            B_ImportItems.Name = "B_ImportItems";
            B_ImportItems.Size = new Size(160, 46);
            B_ImportItems.TabIndex = 18;
            B_ImportItems.TabStop = false;
            B_ImportItems.Text = "استيراد الأصناف";
            B_ImportItems.UseVisualStyleBackColor = true;
            B_ImportItems.Click += new EventHandler(L_ImportItems_Click);
            // 
            // B_ImportAccounts
            // 
            B_ImportAccounts.Cursor = Cursors.Hand;
            B_ImportAccounts.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            B_ImportAccounts.FlatAppearance.BorderSize = 5;
            B_ImportAccounts.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            B_ImportAccounts.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            B_ImportAccounts.FlatStyle = FlatStyle.Flat;
            B_ImportAccounts.Location = new Point(621, 130);
            B_ImportAccounts.Name = "B_ImportAccounts";
            B_ImportAccounts.Size = new Size(160, 46);
            B_ImportAccounts.TabIndex = 17;
            B_ImportAccounts.TabStop = false;
            B_ImportAccounts.Text = "استيراد الحسابات";
            B_ImportAccounts.UseVisualStyleBackColor = true;
            B_ImportAccounts.Click += new EventHandler(L_ImportAccounts_Click);
            // 
            // B_ExportItems
            // 
            B_ExportItems.Cursor = Cursors.Hand;
            B_ExportItems.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            B_ExportItems.FlatAppearance.BorderSize = 5;
            B_ExportItems.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            B_ExportItems.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            B_ExportItems.FlatStyle = FlatStyle.Flat;
            B_ExportItems.Location = new Point(621, 239);
            B_ExportItems.Name = "B_ExportItems";
            B_ExportItems.Size = new Size(160, 46);
            B_ExportItems.TabIndex = 16;
            B_ExportItems.TabStop = false;
            B_ExportItems.Text = "تصدير الأصناف";
            B_ExportItems.UseVisualStyleBackColor = true;
            B_ExportItems.Click += new EventHandler(L_ExportItems_Click);
            // 
            // B_ExportAccounts
            // 
            B_ExportAccounts.Cursor = Cursors.Hand;
            B_ExportAccounts.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            B_ExportAccounts.FlatAppearance.BorderSize = 5;
            B_ExportAccounts.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            B_ExportAccounts.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            B_ExportAccounts.FlatStyle = FlatStyle.Flat;
            B_ExportAccounts.Location = new Point(621, 130);
            B_ExportAccounts.Name = "B_ExportAccounts";
            B_ExportAccounts.Size = new Size(160, 46);
            B_ExportAccounts.TabIndex = 15;
            B_ExportAccounts.TabStop = false;
            B_ExportAccounts.Text = "تصدير الحسابات";
            B_ExportAccounts.UseVisualStyleBackColor = true;
            B_ExportAccounts.Click += new EventHandler(L_ExportAccounts_Click);
            // 
            // label1
            // 
            label1.Location = new Point(69, 29);
            label1.Name = "label1";
            label1.Size = new Size(712, 35);
            label1.TabIndex = 2;
            label1.TextAlign = ContentAlignment.BottomCenter;
            // 
            // ImportAccountsItemsWeb
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(991, 620);
            Controls.Add(PP);
            Name = "ImportAccountsItemsWeb";
            Text = "Privileges";
            PP.ResumeLayout(false);
            P1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
