/*
 * Sets up the constructor of an account statement form. It reads system options to choose the
 * number format, which project and sort controls show, and the default start date. It fills the
 * labels with language strings and the project list, and places the report viewer under the filter
 * panel. When an account id or the special cost report name is already set in the account fields,
 * it fills the account box, applies any pending price selection and refreshes the report. It then
 * clears those preset values. In simple mode it preselects the user's default money box and
 * today's dates and shows the report at once.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Money
{
    public partial class Account_Money : Form
    {
        private Classes.Accounts Acc;
        private List<Places> listPlaces;

        private ReportViewer report;
        private Panel P1;
        private Label L_AccMoneyType;
        private ComboBox cmb_Type;
        private CustomButton btn_Back;
        private CustomButton btn_Print;
        private Label lbl_AccountId;
        private DateTimePicker txt_DateTo;
        private Label L_FromDate;
        private DateTimePicker txt_DateFrom;
        private Label L_ToDate;
        private Label L_CurrString;
        private TextBox txt_AccountStr;
        private Label L_AccountName;
        public Panel PP;
        private Label label4;
        private Panel P2;
        private ComboBox cmb_Curr;
        private ComboBox cmb_Place;
        private Label L_PlaceName;
        private Label L_Project;
        private CheckBox chk_late;
        private Panel PRed;
        private Label L_Red;
        private ComboBox cmb_Project;
        private Button PRINTCLK;
        private ComboBox cmb_Sort;
        private Label L_Sort;
        private CheckedListBox CheckPlaces;
        private CheckBox chk_OrderBy;
        private Panel P_TotalInOut;
        private TextBox txt_TotalOut;
        private Label label8;
        private TextBox txt_TotalIn;
        private Label lbl_AccOut;
        private Label label5;
        private Label lbl_AccIn;
        private TextBox txt_Search;
        private Label L_Search;
        private CustomButton btn_SMSD;
        private System.Windows.Forms.Timer SMSTimer;
        private DateTimePicker DateD1;
        private DateTimePicker DateD2;
        private Label lblD2;
        private Label lblD1;
        private TextBox txt_Percentage;
        private Label label7;
        private ComboBox CHB_Price;
        private CheckBox Chk_PosANeg;
        private Button SAVECLK;
        private Label L_Green;
        private Panel PGreen;
        private PictureBox Pic_PrevInv;
        private PictureBox Pic_NextInv;
        private CheckBox chk_Group;
        private Label lbl_groupid;
        private TextBox txt_group;
        private Label L_Group;
        private CheckBox chk_lastMove;
        private CheckBox chk_Serial;

        /// <summary>
        /// Dash-separated option: part 0 turns the project filter on when "Y", and part 1 sets
        /// PlaceVis the same way.
        /// </summary>
        private string[] vis = SystemOptions.GetVal("Account-Money-Prj-Place").Split('-');
        /// <summary>
        /// True only for an exact "Y"; an empty or missing value gives false.
        /// </summary>
        private bool LastMoveDate = SystemOptions.GetVal("Account-Money-LastMovement").Equals("Y");
        private bool PlaceVis = true;
        private bool ForwAback = true;
        private bool ForwAback1 = true;
        private bool CommissionAccReport = false;
        private bool CommussionMainReport = false;
        private bool Commission_Sys = SystemOptions.GetVal("Commission-Sys").Equals("Y");
        /// <summary>
        /// Unlike the other flags, this is true for any value except an exact "N", so an empty
        /// option turns it on.
        /// </summary>
        private bool GoldSys = !SystemOptions.GetVal("Account-Gold").Equals("N");
        private bool isNotFirstTime = false;
        /// <summary>
        /// The constructor sets both to a 1 ms interval and wires their ticks to RedPanelP3 and
        /// GreenPanelP4.
        /// </summary>
        private System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer(), timer1 = new System.Windows.Forms.Timer();
        /// <summary>
        /// These defaults are replaced in the constructor by the real Width and Left of cmb_Place.
        /// </summary>
        private int ComPlaceWidth = 133, ComPlaceLeft = 386;
        /// <summary>
        /// DecimalPlaces is the number format string built from SysDec in the constructor.
        /// </summary>
        private string
            SysDec = "2",
            DecimalPlaces = "0.0",
            langid = "";

        private string thisReportType = "General-OneAccount";
        private Currency Curr = new Currency();

        private A_Searcher GroupsSearch = null;
        private string SMSText = "";
        private bool F5Click = false;
        private IContainer components = null;

        public Account_Money(bool SimpleForm = false, string SearcherName = "", string langid = "", string AccId = "")
        {
            InitializeComponent();

            // A non-empty AccId overrides accountId and looks up its display name, so the
            // fill-account block below runs for it.
            if (!string.IsNullOrWhiteSpace(AccId))
            {
                accountId = AccId;
                accountName = Classes.Accounts.RetreiveAccountString(AccId);
            }

            PP.Dock = DockStyle.Fill;

            this.langid = langid;
            SysDec = SystemOptions.GetVal("Decimal-Places");
            // One zero is added per decimal place, so "3" gives "0.000". Values of 0 or 1 keep the
            // default "0.0". A non-numeric option makes int.Parse throw here.
            if (int.Parse(SysDec) > 1)
            {
                DecimalPlaces = "0.";
                for (int i = 0; i < int.Parse(SysDec); i++)
                    DecimalPlaces += "0";
            }

            chk_Serial.Checked = SystemOptions.GetVal("Account-Money-Serial").Equals("Y");
            L_AccountName.Text = Functions.getLangStr("Account", langid);
            L_AccMoneyType.Text = Functions.getLangStr("SearchType", langid);
            L_PlaceName.Text = Functions.getLangStr("Place", langid);
            L_FromDate.Text = Functions.getLangStr("FromDate", langid);
            L_ToDate.Text = Functions.getLangStr("ToDate", langid);
            L_CurrString.Text = Functions.getLangStr("Currency", langid);
            btn_Print.labelText = Functions.getLangStr("Show", langid);
            btn_Back.labelText = Functions.getLangStr("Back", langid);
            L_Group.Text = Functions.getLangStr("Groups", langid);
            chk_lastMove.Text = Functions.getLangStr("LastMovement", langid);
            L_Search.Text = Functions.getLangStr("Search", langid);
            chk_OrderBy.Text = L_Sort.Text = Functions.getLangStr("Sort", langid);
            L_Project.Text = Functions.getLangStr("Project", langid);
            chk_late.Text = Functions.getLangStr("LatePayment", langid);

            chk_lastMove.ForeColor = chk_Group.ForeColor = Color.White;
            #region Project & Place
            try
            {

                // If the option has fewer than two dash parts, the index error is caught and the
                // rest of this block is skipped, leaving the designer visibility as it was.
                if (vis[0].Equals("Y"))
                {
                    cmb_Project.Visible = true;
                    L_Project.Visible = true;
                }
                else
                {
                    cmb_Project.Visible = false;
                    L_Project.Visible = false;
                }
                if (vis[1].Equals("Y"))
                    PlaceVis = true;
                else
                    PlaceVis = false;
                // The place controls are hidden whatever the option says; only the sort controls
                // follow PlaceVis.
                L_PlaceName.Visible = false;
                cmb_Place.Visible = false;
                L_Sort.Visible = PlaceVis;
                cmb_Sort.Visible = PlaceVis;
            }
            catch { }
            #endregion
            CHB_Price.SelectedIndex = 0;
            DateTime Dat;
            // The option is either a date or a whole month offset from NowDate: "-1" starts one
            // month back. If it is neither, int.Parse throws.
            if (DateTime.TryParse(SystemOptions.GetVal("Account-Money-Start-Date"), out Dat))
                txt_DateFrom.Value = Dat;
            else
                txt_DateFrom.Value = SelveLor.Welcome.Globals.GlobalVars.NowDate.AddMonths(int.Parse(SystemOptions.GetVal("Account-Money-Start-Date")));
            // Keeps the designer size and position of the place combo before anything else changes
            // them.
            ComPlaceWidth = cmb_Place.Width;
            ComPlaceLeft = cmb_Place.Left;
            txt_DateTo.Value = SelveLor.Welcome.Globals.GlobalVars.NowDate;
            L_Red.BackColor = ControlsStyle.getColor(2);
            L_Green.BackColor = ControlsStyle.getColor(6);
            timer.Interval = 1;
            timer.Tick += RedPanelP3;
            timer1.Interval = 1;
            timer1.Tick += GreenPanelP4;
            cmb_Sort.SelectedIndex = 0;
            
            Chk_PosANeg.ForeColor = Color.White;
            chk_late.ForeColor = Color.White;
            chk_OrderBy.ForeColor = Color.White;

            // A placeholder project with id 0 goes in first and is selected, so index 0 always
            // stands for every project and the real projects follow it.
            Projects prj = new Projects();
            prj.ProjectId = 0;
            prj.ProjectString = "الكل";
            cmb_Project.Items.Add(prj);
            cmb_Project.SelectedIndex = 0;
            cmb_Project.Items.AddRange(Projects.AllProjects(false).ToArray());
            cmb_Project.ValueMember = "projectid";
            cmb_Project.DisplayMember = "projectstring";

            // Top is P1.Bottom + 10 and height is PP.Height − P1.Bottom − 20, so the viewer ends
            // 10 px above PP's bottom edge.
            report.Size = new System.Drawing.Size(P1.Width, PP.Height - P1.Bottom - 20);
            report.Left = P1.Left;
            report.Top = P1.Bottom + 10;
            #region Fill Account
            // Runs when an account id was preset, or when the preset name is the fixed goods cost
            // report name, which needs no id.
            if (!accountId.Equals("") || accountName.Trim().Equals("تقرير تكلفة البضاعة"))
            {
                txt_AccountStr.Enabled = false;
                txt_AccountStr.Text = accountName;
                lbl_AccountId.Text = accountId;
                txt_AccountStr.Enabled = true;
                // spliter carries the price entry to show at index 1 and its tag at index 2. It is
                // set to null after use, so it is applied once.
                if (spliter != null)
                {
                    CHB_Price.Items.Add(spliter[1]);
                    CHB_Price.Text = spliter[1];
                    CHB_Price.Tag = spliter[2];
                    spliter = null;
                }
                // For the cost report, InOutData gets true when the account text contains the
                // goods word.
                if (accountName.Trim().Equals("تقرير تكلفة البضاعة"))
                    InOutData(txt_AccountStr.Text.Contains("بضاعة"));

                // The preset id, name and Type are cleared only after the report is built from
                // them, so they are not applied again.
                RefreshReport();
                accountId = "";
                accountName = "";
                Type = "";
            }
            else
            {
                // With no preset account there is nothing to filter by place, so the place and
                // sort controls are hidden.
                L_PlaceName.Visible = false;
                cmb_Place.Visible = false;
                L_Sort.Visible = false;
                cmb_Sort.Visible = false;
            }
            #endregion

            // The searcher name is "Account" by default or "AccountChild" plus the given name. The
            // last-but-one flag is true unless the show-deleted-accounts option is "Y".
            new A_Searcher(P1, PP, txt_AccountStr, lbl_AccountId, lbl_AccountId, L_AccountName, txt_AccountStr, SearcherName == "" ? "Account" : "AccountChild" + SearcherName, 3, 3, 0, SystemOptions.GetVal("Account-Money-Show-Del-Acc") != "Y", false);
            // The in and out total boxes each get their own searcher over parent accounts, inside
            // P_TotalInOut.
            new A_Searcher(P_TotalInOut, P1, txt_TotalIn, lbl_AccIn, lbl_AccIn, txt_TotalOut, "AccountParent", 3, 3, 0, false, false, true);
            new A_Searcher(P_TotalInOut, P1, txt_TotalOut, lbl_AccOut, lbl_AccOut, txt_TotalOut, "AccountParent", 3, 3, 0, false, false, true);

            // Simple mode uses DateTime.Now for both dates, not NowDate, and sets the search type
            // to index 1.
            if (SimpleForm)
            {
                txt_AccountStr.Text = Classes.Accounts.RetreiveAccountString(UserParameter.CurrentUser.DefMoneyBox.ToString());
                lbl_AccountId.Text = UserParameter.CurrentUser.DefMoneyBox.ToString();
                txt_DateFrom.Value = DateTime.Now;
                txt_DateTo.Value = DateTime.Now;
                cmb_Type.SelectedIndex = 1;
                // The viewer grows by the gap between its top and P1's top and then moves up to
                // P1.Top, so its bottom stays put. For example, with Top 110 and P1.Top 10, it
                // grows by 100 px and now covers P1.
                report.Height += report.Top - P1.Top;
                report.Top = P1.Top;
                report.BringToFront();

                // Shows the report at once with a null sender and null arguments, as if the show
                // button had been pressed.
                btn_Show_Click(null, null);
            }
        }
    }
}
