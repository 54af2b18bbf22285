/*
 * Builds the main window. A 3x3 table frames a centre panel, and a MainTabControl fills that panel
 * with tabs. A column of icon buttons sits on the left. On Load the form sets icons and colours,
 * reads port options, sets tooltips from the licence status and loads account data into global
 * state. Other code drives the tabs through TabMethod. Most calls log the action and then fill the
 * selected tab through TabLoad. The constructor publishes the form in Welcome.StartForm.myHomeNew.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Register;
using SelveLor.Style;
using SelveLor.Welcome.Globals;

namespace SelveLor.Home
{
    public class MainForm_New : Form
    {
        #region [ Parameters ]

        public HomeForm home;
        /// <summary>
        /// Set on every Load: true when either port option is zero and the licence status is not
        /// "Pending".
        /// </summary>
        private bool Enable_Upload = false;
        private ToolTip ToolTip;

        #endregion

        #region [ Controls ]

        TableLayoutPanel tableLayoutPanel1;
        private Panel Panel_TR;
        private Panel Panel_Top;
        private Panel Main_Panel;
        private Panel Panel_TL;
        private Panel Panel_Options;
        /// <summary>
        /// Stays null until the constructor runs past InitializeComponent, so any handler that
        /// touches it must allow for null.
        /// </summary>
        private MainTabControl TabControl;
        private Panel Tab_Panel;
        private Panel Panel_BL;
        private Panel Panel_Side;
        private Panel Panel_BR;
        #endregion
        private System.ComponentModel.IContainer components = null;
        private PictureBox P11;
        public PictureBox P10;
        private PictureBox P09;
        private PictureBox P08;
        private PictureBox P07;
        private PictureBox P06;
        private PictureBox P05;
        private PictureBox P04;
        private PictureBox P03;
        private PictureBox P02;
        private PictureBox P01;

        public MainForm_New()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because Main_Panel and Tab_Panel are null before it
            // runs.
            TabControl = new MainTabControl(Main_Panel, Tab_Panel);

            // This property is static, so setting it turns off the cross-thread access check for
            // every control in the process, not only this form.
            CheckForIllegalCrossThreadCalls = false;

            #region [ Other ]

            Welcome.StartForm.myHomeNew = this;
            #endregion
        }

        #region [ Change Settings ]

        /// <summary>
        /// The paths are relative, so they resolve against the process working directory, and
        /// Image.FromFile throws if a file is missing. Buttons use style colour (1, 0), the same
        /// colour as Main_Panel; the framing panels use (0, 0).
        /// </summary>
        public void loadOptionsButtons()
        {
            #region [ Fixed Buttons ]

            P01.Image = Image.FromFile(@"SystemFiles/S-Icons/Home0.png");
            P01.BackColor = ControlsStyle.getColor(1, 0);

            P02.Image = Image.FromFile(@"SystemFiles/S-Icons/Logout0.png");
            P02.BackColor = ControlsStyle.getColor(1, 0);

            P03.Image = Image.FromFile(@"SystemFiles/S-Icons/Options0.png");
            P03.BackColor = ControlsStyle.getColor(1, 0);

            P04.Image = Image.FromFile(@"SystemFiles/S-Icons/Upload0.png");
            P04.BackColor = ControlsStyle.getColor(1, 0);

            P05.Image = Image.FromFile(@"SystemFiles/S-Icons/Style0.png");
            P05.BackColor = ControlsStyle.getColor(1, 0);

            P06.Image = Image.FromFile(@"SystemFiles/S-Icons/Key0.png");
            P06.BackColor = ControlsStyle.getColor(1, 0);

            P07.Image = Image.FromFile(@"SystemFiles/S-Icons/Report0.png");
            P07.BackColor = ControlsStyle.getColor(1, 0);

            P08.Image = Image.FromFile(@"SystemFiles/S-Icons/Backup0.png");
            P08.BackColor = ControlsStyle.getColor(1, 0);

            P09.Image = Image.FromFile(@"SystemFiles/S-Icons/Upload0.png");
            P09.BackColor = ControlsStyle.getColor(1, 0);

            P10.Image = Image.FromFile(@"SystemFiles/S-Icons/Download0.png");
            P10.BackColor = ControlsStyle.getColor(1, 0);


            #endregion
        }

        #endregion

        private void MainForm_New_Load(object sender, EventArgs e)
        {
            loadOptionsButtons();

            #region [ Get System Options From DB ]

            // The HTTP port stays a string, while the upload port goes through int.Parse, which
            // throws if the stored text is null or not an integer.
            Vars.HTTPPORT = Classes.Database.SystemOptions.GetValFromDB("Http-Port", null);

            Vars.UPLOADPORT = int.Parse(Classes.Database.SystemOptions.GetValFromDB("Upload-Port", null));

            // Example: Http-Port "0" with status "Reg" gives true. Ports "8080" and 5000 give
            // false. Status "Pending" always gives false.
            if ((Vars.HTTPPORT.Equals("0") || Vars.UPLOADPORT.Equals(0)) &&
                !TheLicenceForm.ConfigStatus.Equals("Pending"))
            {
                Enable_Upload = true;
            }
            else
            {
                Enable_Upload = false;
            }

            #endregion

            #region [ Tool Tip ]

            ToolTip = new System.Windows.Forms.ToolTip();
            ToolTip.UseFading = true;
            ToolTip.UseAnimation = true;
            ToolTip.IsBalloon = true;

            ToolTip.SetToolTip(P01, "الصفحة الرئيسية");
            ToolTip.SetToolTip(P02, "تسجيل الخروج");
            ToolTip.SetToolTip(P03, "تغيير كلمة المرور");
            ToolTip.SetToolTip(P04, "إعدادات رفع الملفات");
            ToolTip.SetToolTip(P05, "تعديل المظهر");
            // Only the "Free" and "Reg" statuses give P06 a tooltip; any other status leaves it
            // without one.
            if (TheLicenceForm.ConfigStatus.Equals("Free"))
                ToolTip.SetToolTip(P06, "النسخة التجريبية");
            else if (TheLicenceForm.ConfigStatus.Equals("Reg"))
                ToolTip.SetToolTip(P06, "نسخة مرخصة");

            ToolTip.SetToolTip(P07, "أرسل مقترحًا");
            ToolTip.SetToolTip(P08, "نسخ احتياطي");
            ToolTip.SetToolTip(P09, "استيراد وتصدير");
            ToolTip.SetToolTip(P10, "تحديث البرنامج");

            #endregion

            // StartForm.myMain must already be set, or this line throws.
            this.Icon = Welcome.StartForm.myMain.Icon;

            #region [ Accounts ]

            GlobalVars.AccountsInfo = Classes.Accounts.GetAccounts();
            GlobalVars.AccountTypes = Classes.AccountTypes.GetAccountsTypes();

            #endregion

            #region [ Panels design ]
            // The chained assignment gives all eight framing panels one colour.
            Panel_Options.BackColor = Tab_Panel.BackColor = Panel_BL.BackColor = Panel_BR.BackColor = Panel_TL.BackColor = Panel_TR.BackColor = Panel_Side.BackColor = Panel_Top.BackColor = ControlsStyle.getColor(0, 0);
            Main_Panel.BackColor = ControlsStyle.getColor(1, 0);
            #endregion


        }

        #region [ Lang Params ]

        public void SetLangParams()
        {


        }

        #endregion

        /// <summary>
        /// op selects the tab action. The log entry is filled before the switch, so every branch
        /// that inserts records the same user, time, op, name and title.
        /// </summary>
        public void TabMethod(string op, string name, string title)
        {
            GlobalVars.LastDateUsed = DateTime.Now;
            GlobalVars.userlog = new UsersLog();

            // With no user logged in, the entry is recorded under user id 0.
            if (UserParameter.CurrentUser != null) GlobalVars.userlog.UserId = UserParameter.CurrentUser.UserId;
            else GlobalVars.userlog.UserId = 0;

            GlobalVars.userlog.TDate = DateTime.Now;
            GlobalVars.userlog.Action = op;
            GlobalVars.userlog.OPName = name;
            GlobalVars.userlog.Title = title;


            #region [ Types of Operations ]

            // "first" creates tab 0 when there are no tabs. Otherwise it clears tab 0, selects it
            // and retitles it.
            if (op.Equals("first"))
            {
                if (TabControl.getTabCount() == 0)
                {
                    TabControl.AddTab(new Panel(), title);
                }
                else
                {
                    TabControl.ClearTabControl(0);
                    TabControl.SelectTab(0);
                    TabControl.SetCurrentTitle(title);
                }
                GlobalVars.userlog.insert();
            }
            else if (op.Equals("new"))
            {
                TabControl.AddTab(new Panel(), title);

                // The new tab is the last one, so for example the fourth tab gets index 3.
                TabControl.SelectTab(TabControl.getTabCount() - 1);

                GlobalVars.userlog.insert();
            }
            else if (op.Equals("replace"))
            {
                TabControl.ClearTabControl(TabControl.SelectedIndex);
                TabControl.SetCurrentTitle(title);
                GlobalVars.userlog.insert();
            }
            else if (op.Equals("onlyme"))
            {
                // Works like "replace", then asks the tab control to clear the tabs after index 0.
                TabControl.ClearTabControl(TabControl.SelectedIndex);
                TabControl.SetCurrentTitle(title);
                TabControl.ClearAllTabsAfter(0, true);
                GlobalVars.userlog.insert();
            }
            else if (op.Equals("change"))
            {
                // A blank title returns early, with no log entry and no reload.
                if (string.IsNullOrWhiteSpace(title)) return;
                TabControl.SetCurrentTitle(title);
                GlobalVars.userlog.insert();
                return;
            }
            else if (op.Equals("focus"))
            {
                // Returns before TabLoad, so the tab's contents stay as they are.
                TabControl.GetSelectedPanel().Focus();
                GlobalVars.userlog.insert();
                return;
            }
            // Reached by first, new, replace, onlyme and any unrecognised op. An unrecognised op
            // loads content without inserting a log entry.
            TabLoad(name);
            #endregion
        }


        #region [ Tab Methods ]

        /// <summary>
        /// The name match is case-sensitive and uses the current culture. Names that match nothing
        /// leave the panel empty but still trigger a resize.
        /// </summary>
        private void TabLoad(string name)
        {
            #region [ Login ]

            if (name.StartsWith("Login"))
            {
                TabControl.GetSelectedPanel().Controls.Add(new Welcome.LoginForm("").PP);
            }

            #endregion

            // Runs after content is added, so the new controls get laid out.
            TabControl.OnResize();
        }

        #endregion

        private void MainForm_New_Resize(object sender, EventArgs e)
        {
            // The null-conditional skips a Resize raised before the constructor assigns
            // TabControl.
            TabControl?.OnResize();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// The layout uses 50-pixel outer columns around a 100% centre column, and 35-pixel top and
        /// bottom rows around a 100% middle row. P01 to P11 stack at x 9 in steps of 38 pixels, a
        /// 32-pixel icon plus a 6-pixel gap, so P11 sits at 10 × 38 = 380.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.Panel_TR = new System.Windows.Forms.Panel();
            this.Panel_Top = new System.Windows.Forms.Panel();
            this.Main_Panel = new System.Windows.Forms.Panel();
            this.Panel_TL = new System.Windows.Forms.Panel();
            this.Panel_Options = new System.Windows.Forms.Panel();
            this.P11 = new System.Windows.Forms.PictureBox();
            this.P10 = new System.Windows.Forms.PictureBox();
            this.P09 = new System.Windows.Forms.PictureBox();
            this.P08 = new System.Windows.Forms.PictureBox();
            this.P07 = new System.Windows.Forms.PictureBox();
            this.P06 = new System.Windows.Forms.PictureBox();
            this.P05 = new System.Windows.Forms.PictureBox();
            this.P04 = new System.Windows.Forms.PictureBox();
            this.P03 = new System.Windows.Forms.PictureBox();
            this.P02 = new System.Windows.Forms.PictureBox();
            this.P01 = new System.Windows.Forms.PictureBox();
            this.Tab_Panel = new System.Windows.Forms.Panel();
            this.Panel_BL = new System.Windows.Forms.Panel();
            this.Panel_Side = new System.Windows.Forms.Panel();
            this.Panel_BR = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.Panel_Options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P09)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P08)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P07)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P06)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P05)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P04)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P03)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P02)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.P01)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.Panel_TR, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.Panel_Top, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.Main_Panel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.Panel_TL, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.Panel_Options, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.Tab_Panel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.Panel_BL, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.Panel_Side, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.Panel_BR, 2, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1051, 652);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // Panel_TR
            // 
            this.Panel_TR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_TR.Location = new System.Drawing.Point(1001, 0);
            this.Panel_TR.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_TR.Name = "Panel_TR";
            this.Panel_TR.Size = new System.Drawing.Size(50, 35);
            this.Panel_TR.TabIndex = 0;
            // 
            // Panel_Top
            // 
            this.Panel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_Top.Location = new System.Drawing.Point(50, 0);
            this.Panel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_Top.Name = "Panel_Top";
            this.Panel_Top.Size = new System.Drawing.Size(951, 35);
            this.Panel_Top.TabIndex = 0;
            // 
            // Main_Panel
            // 
            this.Main_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Main_Panel.Location = new System.Drawing.Point(50, 35);
            this.Main_Panel.Margin = new System.Windows.Forms.Padding(0);
            this.Main_Panel.Name = "Main_Panel";
            this.Main_Panel.Size = new System.Drawing.Size(951, 582);
            this.Main_Panel.TabIndex = 1;
            // 
            // Panel_TL
            // 
            this.Panel_TL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_TL.Location = new System.Drawing.Point(0, 0);
            this.Panel_TL.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_TL.Name = "Panel_TL";
            this.Panel_TL.Size = new System.Drawing.Size(50, 35);
            this.Panel_TL.TabIndex = 2;
            // 
            // Panel_Options
            // 
            this.Panel_Options.Controls.Add(this.P11);
            this.Panel_Options.Controls.Add(this.P10);
            this.Panel_Options.Controls.Add(this.P09);
            this.Panel_Options.Controls.Add(this.P08);
            this.Panel_Options.Controls.Add(this.P07);
            this.Panel_Options.Controls.Add(this.P06);
            this.Panel_Options.Controls.Add(this.P05);
            this.Panel_Options.Controls.Add(this.P04);
            this.Panel_Options.Controls.Add(this.P03);
            this.Panel_Options.Controls.Add(this.P02);
            this.Panel_Options.Controls.Add(this.P01);
            this.Panel_Options.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_Options.Location = new System.Drawing.Point(0, 35);
            this.Panel_Options.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_Options.Name = "Panel_Options";
            this.Panel_Options.Size = new System.Drawing.Size(50, 582);
            this.Panel_Options.TabIndex = 3;
            // 
            // P11
            // 
            this.P11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P11.Location = new System.Drawing.Point(9, 380);
            this.P11.Name = "P11";
            this.P11.Size = new System.Drawing.Size(32, 32);
            this.P11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P11.TabIndex = 33;
            this.P11.TabStop = false;
            // 
            // P10
            // 
            this.P10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P10.Location = new System.Drawing.Point(9, 342);
            this.P10.Name = "P10";
            this.P10.Size = new System.Drawing.Size(32, 32);
            this.P10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P10.TabIndex = 31;
            this.P10.TabStop = false;
            // 
            // P09
            // 
            this.P09.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P09.Location = new System.Drawing.Point(9, 304);
            this.P09.Name = "P09";
            this.P09.Size = new System.Drawing.Size(32, 32);
            this.P09.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P09.TabIndex = 32;
            this.P09.TabStop = false;
            // 
            // P08
            // 
            this.P08.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P08.Location = new System.Drawing.Point(9, 266);
            this.P08.Name = "P08";
            this.P08.Size = new System.Drawing.Size(32, 32);
            this.P08.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P08.TabIndex = 30;
            this.P08.TabStop = false;
            // 
            // P07
            // 
            this.P07.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P07.Location = new System.Drawing.Point(9, 228);
            this.P07.Name = "P07";
            this.P07.Size = new System.Drawing.Size(32, 32);
            this.P07.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P07.TabIndex = 29;
            this.P07.TabStop = false;
            // 
            // P06
            // 
            this.P06.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P06.Location = new System.Drawing.Point(9, 190);
            this.P06.Name = "P06";
            this.P06.Size = new System.Drawing.Size(32, 32);
            this.P06.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P06.TabIndex = 28;
            this.P06.TabStop = false;
            // 
            // P05
            // 
            this.P05.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P05.Location = new System.Drawing.Point(9, 152);
            this.P05.Name = "P05";
            this.P05.Size = new System.Drawing.Size(32, 32);
            this.P05.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P05.TabIndex = 27;
            this.P05.TabStop = false;
            // 
            // P04
            // 
            this.P04.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P04.Location = new System.Drawing.Point(9, 114);
            this.P04.Name = "P04";
            this.P04.Size = new System.Drawing.Size(32, 32);
            this.P04.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P04.TabIndex = 26;
            this.P04.TabStop = false;
            // 
            // P03
            // 
            this.P03.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P03.Location = new System.Drawing.Point(9, 76);
            this.P03.Name = "P03";
            this.P03.Size = new System.Drawing.Size(32, 32);
            this.P03.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P03.TabIndex = 25;
            this.P03.TabStop = false;
            // 
            // P02
            // 
            this.P02.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P02.Location = new System.Drawing.Point(9, 38);
            this.P02.Name = "P02";
            this.P02.Size = new System.Drawing.Size(32, 32);
            this.P02.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P02.TabIndex = 24;
            this.P02.TabStop = false;
            // 
            // P01
            // 
            this.P01.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P01.Location = new System.Drawing.Point(9, 0);
            this.P01.Name = "P01";
            this.P01.Size = new System.Drawing.Size(32, 32);
            this.P01.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.P01.TabIndex = 23;
            this.P01.TabStop = false;
            // 
            // Tab_Panel
            // 
            this.Tab_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Tab_Panel.Location = new System.Drawing.Point(50, 617);
            this.Tab_Panel.Margin = new System.Windows.Forms.Padding(0);
            this.Tab_Panel.Name = "Tab_Panel";
            this.Tab_Panel.Size = new System.Drawing.Size(951, 35);
            this.Tab_Panel.TabIndex = 4;
            // 
            // Panel_BL
            // 
            this.Panel_BL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_BL.Location = new System.Drawing.Point(0, 617);
            this.Panel_BL.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_BL.Name = "Panel_BL";
            this.Panel_BL.Size = new System.Drawing.Size(50, 35);
            this.Panel_BL.TabIndex = 5;
            // 
            // Panel_Side
            // 
            this.Panel_Side.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_Side.Location = new System.Drawing.Point(1001, 35);
            this.Panel_Side.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_Side.Name = "Panel_Side";
            this.Panel_Side.Size = new System.Drawing.Size(50, 582);
            this.Panel_Side.TabIndex = 6;
            // 
            // Panel_BR
            // 
            this.Panel_BR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_BR.Location = new System.Drawing.Point(1001, 617);
            this.Panel_BR.Margin = new System.Windows.Forms.Padding(0);
            this.Panel_BR.Name = "Panel_BR";
            this.Panel_BR.Size = new System.Drawing.Size(50, 35);
            this.Panel_BR.TabIndex = 7;
            // 
            // MainForm_New
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1051, 652);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "MainForm_New";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "MainForm_New";
            this.Load += new System.EventHandler(this.MainForm_New_Load);
            this.Resize += new System.EventHandler(this.MainForm_New_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.Panel_Options.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P09)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P08)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P07)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P06)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P05)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P04)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P03)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P02)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.P01)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
