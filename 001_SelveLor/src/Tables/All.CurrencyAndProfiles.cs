/*
 * Gathers event handlers of the All form. They import currency rates from a web service and write
 * converted values into the currency rows, build the asset detail and asset pie-chart reports, and
 * reload the row list for user, currency, Android profile and user-file group selections. Every
 * reload follows one sequence: reset rscindex, remove rows added after NumOfP2Controls, clear
 * Records, fill Records for the current selection, save the new base control count, add one row
 * per record, pad with empty rows up to NumofP2Records, then call orderItems. The scroll handlers
 * repeat Scroll_D_Click or Scroll_U_Click to move the list to its end or start. Callers that pass
 * null arguments set passThrough first. The flags fist1, firstChange and load each make a handler
 * skip a single selection change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Tables
{
    public partial class All : Form, IMessageFilter
    {
        #region Import currency from web api
        /// <summary>The abbreviation of the main currency (id 1), that the rates are turned into.</summary>
        string MainCurr = Global.Functions.GetVal("CurrString", "currency", "CurrId", "1");

        /// <summary>The answer of the rates service: its date and the rate of each currency by its abbreviation.</summary>
        class CurrList
        {
            /// <summary>
            /// Filled from the date field of the JSON answer, and shown as the last update time
            /// once the rates are applied.
            /// </summary>
            public DateTime date { get; set; }
            /// <summary>
            /// Rates arrive as strings and are parsed with double.Parse only when used, so they go
            /// through the current culture's number format.
            /// </summary>
            public Dictionary<string, string> rates { get; set; }
        }

        /// <summary>
        /// Converts each currency row to the main currency. The value written is the main
        /// currency's rate divided by that currency's rate, both quoted against the service's own
        /// base currency.
        /// </summary>
        void btn_Import_Curr_Click(object sender, EventArgs e)
        {
            // Checks the network before sending any request, so an offline machine gets the status
            // message at once instead of waiting on the request.
            var availability = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
            if (availability == false)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "غير متصل بالإنترنت", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }
            // Any failure here or in deserializing leaves response null, which is reported on the
            // status bar before any update.
            CurrList response = null;
            try
            {
                // Sends a GET for the latest rates and deserializes the JSON text into CurrList.
                var webResponse = Global.Functions.SendAndReceiveGET(@"https://api.currencyfreaks.com/latest?apikey=YOUR_API_KEY");
                response = Newtonsoft.Json.JsonConvert.DeserializeObject<CurrList>(webResponse);
            }
            catch { }
            // An answer that deserialized but carried no rates object is treated like a failed
            // request.
            if (response == null || response.rates == null)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "غير متصل بالإنترنت", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }

            // convert
            var c1 = 1.0;
            // The MainCurr field itself is rewritten. After the first import it holds ILS for any
            // main currency whose abbreviation starts with NIS, because the rates use that code.
            if (MainCurr.StartsWith("NIS")) MainCurr = "ILS";
            // If the main currency is missing from the rates, c1 stays 1.0 and each row gets 1 /
            // rate, which is the value against the service base rather than the main currency.
            if (response.rates.ContainsKey(MainCurr)) 
                c1 = double.Parse(response.rates[MainCurr]);

            // update
            for (int i = 1; i < rscindex; i += 1)
            {
                // Each row has its own try, so a rate or value that fails to parse skips only that
                // row and the loop goes on.
                try
                {
                    // Rows with no currency string are empty rows and are skipped.
                    if (currencyControl[i].CurrString().Equals("")) continue;
                    // The abbreviation is the key looked up in rates. A row whose abbreviation is
                    // not in the answer keeps its old value.
                    var currString = currencyControl[i].CurrStringAbbrev();

                    // calculate
                    if (response.rates.ContainsKey(currString)) 
                        currencyControl[i].SetCurrVal((c1 / double.Parse(response.rates[currString])).ToString("0.000"));

                }
                catch { }
            }
            // Shows the date of the rates in a message panel once all rows are updated.
            Style.ScreenMessages.GetPanel(
                    "آخر تحديث", 
                    response.date.ToString(Welcome.Globals.GlobalVars.DateTimeFileAMPMFormat),
                    true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, true, null);
        }
        #endregion

        #region Asset Details
        /// <summary>
        /// Builds the asset detail report from the asset rows currently on the form and shows it in
        /// the report viewer in place of P1.
        /// </summary>
        void btn_AssetD_Click(object sender, EventArgs e)
        {
            // set visibilities
            P1.Visible = false;
            report_Projects.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Asset_Details.rdlc";

            // prepare report data
            DataTable table = new DataTable();
            // The four columns C1 to C4 hold name, an always empty second column, value and
            // account name, in that order.
            table.Columns.Add("C1");
            table.Columns.Add("C2");
            table.Columns.Add("C3");
            table.Columns.Add("C4");
            double total = 0;

            // add to report
            for (int i = 0; i < AssetControl.Count; i += 1)
            {
                // A row needs both a name and a value to be printed, and both are tested after
                // trimming spaces.
                if (AssetControl[i].getName().Trim().Equals("") ||
                    AssetControl[i].getval().Trim().Equals(""))
                    continue;

                // The value must parse as a number in the current culture, because it is added to
                // the total before the row is added to the table.
                total += double.Parse(AssetControl[i].getval());
                table.Rows.Add(new object[]
                {
                    AssetControl[i].getName(),
                    "",
                    AssetControl[i].getval(),
                    AssetControl[i].getAccName()
                });
            }
            // When nothing was added, the viewer is not shown and only a status message appears.
            if (table.Rows.Count == 0)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }

            // view report
            btn_Save.Enable = false;
            btn_Print.Enable = false;
            report_Projects.Visible = true;
            report_Projects.LocalReport.DataSources.Clear();
            // The data source name DS must match the dataset name in the embedded report
            // definition, or the report gets no data.
            Microsoft.Reporting.WinForms.ReportDataSource RD_Projects = new Microsoft.Reporting.WinForms.ReportDataSource("DS", table);
            report_Projects.LocalReport.DataSources.Add(RD_Projects);
            // External images must be enabled for the report to load the cover and footer pictures
            // from the HTTP URLs passed below.
            report_Projects.LocalReport.EnableExternalImages = true;

            var p = new List<Microsoft.Reporting.WinForms.ReportParameter>();
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + "cover.png"));
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + "footer.png"));
            // Passes the family name of the first font in coconFont, so the report can use the
            // same font as the form.
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            report_Projects.LocalReport.DisplayName = "تقرير الأصول";
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("W_ReportTitle", "تقرير الأصول"));
            // The total is formatted with one decimal, e.g. 1234.56 becomes "1234.6".
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("total", total.ToString("0.0")));
            // Every parameter name passed here must exist in the report definition. SetParameters
            // must run before RefreshReport so the viewer renders with these values.
            report_Projects.LocalReport.SetParameters(p);

            report_Projects.RefreshReport();
        }
        #endregion

        #region Asset Pie Chart
        /// <summary>
        /// Builds the asset pie chart report with the same viewer setup as the detail report, but
        /// takes its rows and total from the resources class instead of the form's rows.
        /// </summary>
        void btn_AssetP_Click(object sender, EventArgs e)
        {
            // set visibilities
            P1.Visible = false;
            report_Projects.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Asset_Gen_Acc.rdlc";

            // prepare report data
            DataTable table = new DataTable();
            table.Columns.Add("C1");
            table.Columns.Add("C2");
            table.Columns.Add("C3");
            // AllResources_ReportGenAcc fills the three-column table for asset resources and
            // returns the total it summed.
            double total = Classes.Resources.AllResources_ReportGenAcc(Global.Enums.ResourcesType.Asset.ToString(), table);
            if (table.Rows.Count == 0)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }

            // view report
            btn_Save.Enable = false;
            btn_Print.Enable = false;
            report_Projects.Visible = true;
            report_Projects.LocalReport.DataSources.Clear();
            Microsoft.Reporting.WinForms.ReportDataSource RD_Projects = new Microsoft.Reporting.WinForms.ReportDataSource("DS", table);
            report_Projects.LocalReport.DataSources.Add(RD_Projects);
            report_Projects.LocalReport.EnableExternalImages = true;

            var p = new List<Microsoft.Reporting.WinForms.ReportParameter>();
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + "cover.png"));
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/" + "footer.png"));
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            report_Projects.LocalReport.DisplayName = "تقرير الأصول";
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("W_ReportTitle", "تقرير الأصول"));
            p.Add(new Microsoft.Reporting.WinForms.ReportParameter("total", total.ToString("0.0")));
            report_Projects.LocalReport.SetParameters(p);

            report_Projects.RefreshReport();
        }
        #endregion

        #region MoneyCurrencyConversion
        void CB_Click(object sender, EventArgs e)
        {
            // Opens the currency conversion screen as a new tab of the home form.
            Welcome.StartForm.myHome.TabMethod("new", "MoneyCurrencyConversion", "تحول العملات");
        }
        #endregion

        #region UploadCatalogue
        private void button1_Click(object sender, EventArgs e)
        {
            // With the root tag set, every user-file privilege row gets ChangeCursorType(false).
            // Any other tag, or none, runs the customButton3 click handler instead.
            if (button1.Tag != null && button1.Tag.ToString() == "root")
            {
                for (int i = 0; i < UserFilesPrivilegeControl.Count; i += 1)
                    UserFilesPrivilegeControl[i].ChangeCursorType(false);
            }
            else
                customButton3_Click(null, null);
        }
        #endregion

        #region All Controls
        private void ComboSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching the search kind clears both search inputs and resets the selected project
            // id to "0", so no old filter carries over.
            label.Text = ComboSearch.SelectedItem.ToString();
            ProjectSearcher.Text = "";
            txt_SearchString.Text = "";
            lbl_projectid.Text = "0";

            // Only the first search kind uses the project searcher. Every other kind uses the free
            // text box.
            if (ComboSearch.SelectedIndex == 0)
            {
                ProjectSearcher.Visible = true;
                txt_SearchString.Visible = false;
            }
            else
            {
                ProjectSearcher.Visible = false;
                txt_SearchString.Visible = true;
            }
        }

        /// <summary>
        /// Reloads the row list for the selected combo value. How that value is read depends on
        /// formType: a bank, a user or a category.
        /// </summary>
        private void Combo_UserName_SelectedIndexChanged(object sender, EventArgs e)
        {

            rscindex = 0;

            // Removes from the end back to NumOfP2Controls, so the indexes still to be removed
            // stay valid. Only rows added after the base controls are removed.
            for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k -= 1)
                P2.Controls.RemoveAt(k);
            Records.Clear();

            // Each branch clears its own row control list before the new rows are created, so the
            // list holds only the rows of this selection.
            if (formType == _BankBranchs)
            {
                int bankId = (int)Combo_UserName.SelectedValue;
                BanksBranchsControl.Clear();
                foreach (Classes.BanksBranchs rec in Classes.BanksBranchs.AllBanksBranchs(bankId.ToString()))
                    Records.Add(rec);
            }
            else if (formType == _Privileges)
            {
                int userId = (int)Combo_UserName.SelectedValue;
                PrivilegeControl.Clear();
                // Privileges are loaded by the category of the selected user, looked up in the
                // users table, not by the user id itself.
                foreach (Classes.Privileges rec in Classes.Privileges.AllPrivileges(Global.Functions.GetVal("thecategoryId", "users", "userid", userId.ToString()), null))
                    Records.Add(rec);
            }
            else if (formType == _Places)
            {
                // This branch only clears the place rows and adds no records, so the list is
                // rebuilt from empty rows alone.
                int userId = (int)Combo_UserName.SelectedValue;
                PlacesControl.Clear();
            }
            else if (formType == _CategoryPlaces)
            {
                int categoryId = (int)Combo_UserName.SelectedValue;
                CategoryPlaceControl.Clear();
                foreach (Classes.Category_Places rec in Classes.Category_Places.AllCategoryAccounts(categoryId.ToString()))
                    Records.Add(rec);

                // The selected value is looked up as a user id to get catid. long.Parse needs that
                // lookup to return a number.
                catid = long.Parse(Global.Functions.GetVal("theCategoryId", "users", "userid", categoryId.ToString()));
            }
            else
            {
                int categoryId = (int)Combo_UserName.SelectedValue;
                CategoryAccountControl.Clear();
                foreach (Classes.Category_Account rec in Classes.Category_Account.AllCategoryAccounts(categoryId.ToString()))
                    Records.Add(rec);

                catid = long.Parse(Global.Functions.GetVal("theCategoryId", "users", "userid", categoryId.ToString()));
            }

            // The count after removal becomes the new base, so the next reload removes exactly the
            // rows created below.
            NumOfP2Controls = P2.Controls.Count;
            int i = 0;
            for (; i < Records.Count; i += 1)
            {
                newRecord(Records[i]);
            }
            // Pads the list with empty rows until there are NumofP2Records rows, e.g. 3 records
            // and 10 slots give 7 empty rows.
            for (; i < NumofP2Records; i += 1)
                newRecord(null);
            // the header
            orderItems();
        }


        /// <summary>
        /// Deletes every category account row of the selected value, then reloads the list to show
        /// the result.
        /// </summary>
        private void btn_Reset_Click(object sender, EventArgs e)
        {
            // Does nothing in the display app.
            if (Global.Vars.DisplayApp) return; // this function is limited to the main app
            try
            {
                // The selected value is an int, and it is formatted straight into the DELETE
                // statement.
                int categoryId = (int)Combo_UserName.SelectedValue;
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.CommandText = string.Format(
                    "DELETE FROM CATEGORY_ACCOUNT WHERE cat_user = {0};", categoryId);
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

                // refesh view
                Combo_UserName_SelectedIndexChanged(null, null);
            }
            catch
            {
                // Any failure in the read, the delete or the reload ends here with a status
                // message, and the list stays as it was.
                Style.ControlsStyle.StatusBarStyle(PP, "لم يتم التصفير", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
            }
        }

        /// <summary>
        /// Reloads the rows for the selected currency name. Suit forms use the selected index
        /// instead of the currency.
        /// </summary>
        private void Combo_CurrName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first change after fist1 is set is ignored, and that change clears the flag.
            if (fist1)
            {
                fist1 = false;
                return;
            }
            Dontscroll = false;
            rscindex = 0;

            for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k -= 1)
                P2.Controls.RemoveAt(k);
            Records.Clear();

            if (formType == _Suit)
            {
                // Writes the suit count of the selected index into the Quantity control found
                // inside the p panel of PP.
                PP.Controls["p"].Controls["Quantity"].Text = Classes.Suit.CountSuits(Combo_CurrName.SelectedIndex.ToString());
                SuitControl.Clear();
                foreach (Classes.Suit rec in Classes.Suit.AllSuits(Combo_CurrName.SelectedIndex.ToString(), ""))
                    Records.Add(rec);
            }
            else
            {
                CurrMovementControl.Clear();
                var cur = new Classes.Currency();
                // Finds the currency by its string to get its id, and that id selects the currency
                // movements.
                cur.retreiveCurrencyByCurrString(Combo_CurrName.SelectedItem.ToString());
                foreach (Classes.CurrenyMovement rec in Classes.CurrenyMovement.AllCurrenyMovement(cur.CurrId.ToString()))
                    Records.Add(rec);
            }

            NumOfP2Controls = P2.Controls.Count;
            int i = 0;
            for (; i < Records.Count; i += 1)
            {
                newRecord(Records[i]);
            }
            for (; i < NumofP2Records; i += 1)
                newRecord(null);
            // the header
            orderItems();

        }

        /// <summary>
        /// Scrolls the list down to its last record. It runs only for a right click or when a
        /// caller set passThrough.
        /// </summary>
        private void Scroll_D_MouseDown(object sender, MouseEventArgs e)
        {
            // passThrough is tested first, so callers that pass a null MouseEventArgs must set it,
            // or e.Button would be read on null.
            if (passThrough || e.Button == MouseButtons.Right)
            {
                scroll = true;
                ScrollClickReturn = true;
                try
                {
                    string recordCountText = Records.Count.ToString();
                    int c = 0;
                    foreach (Control item in P2.Controls)
                    {
                        // Counts row controls before the first visible one, skipping the header
                        // and non-row controls. That count is how many rows are already scrolled
                        // past.
                        if (!item.Name.Contains("Control") || item.Name.Contains("Header")) continue; // we are limiting the count of down or up clicks on the header which leads to empty area
                        if (item.Visible)
                        {
                            break;
                        }
                        c++;
                    }

                    if (!string.IsNullOrWhiteSpace(recordCountText))
                    {
                        int recordCount = int.Parse(recordCountText);
                        // Clicks down once per record from c to the last, e.g. 10 records with c =
                        // 2 give 8 clicks.
                        for (int i = c; i <= recordCount - 1; i += 1)
                        {
                            Scroll_D_Click(null, null);
                        }
                    }
                }
                catch { }
            }
            // The three flags are cleared on every path, so they stay true only while the repeated
            // clicks run.
            passThrough = false;
            ScrollClickReturn = false;
            scroll = false;

        }

        /// <summary>
        /// Scrolls the list back to its first row by repeating Scroll_U_Click, under the same right
        /// click or passThrough rule as the down handler.
        /// </summary>
        private void Scroll_U_MouseDown(object sender, MouseEventArgs e)
        {
            if (passThrough || e.Button == MouseButtons.Right)
            {
                ScrollClickReturn = true;
                scroll = true;
                try
                {
                    int c = 0;
                    foreach (Control item in P2.Controls)
                    {
                        if (!item.Name.Contains("Control") || item.Name.Contains("Header")) continue; // we are limiting the count of down or up clicks on the header which leads to empty area
                        if (item.Visible)
                        {
                            break;
                        }
                        c++;
                    }

                    // The loop runs c + 1 times, e.g. c = 3 gives 4 clicks up.
                    for (int i = 0; i <= c; i += 1)
                    {
                        Scroll_U_Click(null, null);
                    }
                }
                catch { }
            }
            passThrough = false;
            scroll = false;
            ScrollClickReturn = false;
        }


        /// <summary>
        /// Scrolls to the end and back to the top, then activates each item type row.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            passThrough = true;
            Scroll_D_MouseDown(null, null);
            // passThrough is set again because each MouseDown handler clears it on return.
            passThrough = true;
            Scroll_U_MouseDown(null, null);
            for (int i = 0; i < ItemTypeControl.Count; i += 1)
                ItemTypeControl[i].SetActive();
        }

        /// <summary>
        /// Same scroll pass as select all, then each item type row is made inactive.
        /// </summary>
        private void btnSelectNone_Click(object sender, EventArgs e)
        {
            passThrough = true;
            Scroll_D_MouseDown(null, null);
            passThrough = true;
            Scroll_U_MouseDown(null, null);
            for (int i = 0; i < ItemTypeControl.Count; i += 1)
                ItemTypeControl[i].SetInactive();
        }


        /// <summary>
        /// On Enter, finds the first item type row whose id or text contains the search text and
        /// colors it green.
        /// </summary>
        private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
            {
                passThrough = true;
                Scroll_D_MouseDown(null, null);
                passThrough = true;
                // Starts from the top so the search begins at the first row.
                Scroll_U_MouseDown(null, null);

                bool ret = false;
                for (int i = 0; i < ItemTypeControl.Count; i += 1)
                {
                    while (!ItemTypeControl[i].Visible) Scroll_D_Click(null, null);
                    // Contains is case sensitive and matches part of the text. An empty search
                    // text matches the first row.
                    if (ItemTypeControl[i].getItemId().Contains(tbSearch.Text) || ItemTypeControl[i].getItemString().Contains(tbSearch.Text))
                    {
                        ItemTypeControl[i].panel1.BackColor = System.Drawing.Color.Green;
                        ret = true;
                        break;
                    }
                }

                // When nothing matched, the list goes back to the top.
                if (!ret)
                {
                    passThrough = true;
                    Scroll_U_MouseDown(null, null);
                }
            }
        }
        #endregion

        #region Android Settings
        /// <summary>
        /// Loads the options and users of the selected Android profile. The last entry of the combo
        /// is the new profile item, which opens the name panel instead.
        /// </summary>
        private void Combo_AndProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the first change after firstChange is set, and any change while the combo
            // holds at most the new profile item. Both cases clear firstChange.
            if (firstChange || Combo_AndProfiles.Items.Count <= 1) 
            {
                firstChange = false;
                return;
            }
            if (Combo_AndProfiles.Items.Count == 0) return;

            // The new profile item is always added last when the combo is filled, so the last
            // index opens the panel for a new name.
            if (Combo_AndProfiles.SelectedIndex == Combo_AndProfiles.Items.Count - 1)
            {
                Panel_NewProfile.Show();
                Panel_NewProfile.BringToFront();
                tb_NewProfile.Focus();
                return;
            }
            
            rscindex = 0;
            for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k -= 1)
                P2.Controls.RemoveAt(k);
            Records.Clear();
            AndroidSysOpControl.Clear();

            // check the selected profile and restore it`s options from the db
            var selectedProfile = Classes.AndroidProfiles.GetProfile(Combo_AndProfiles.SelectedItem.ToString(), true);

            // reset the profile
            btn_AndroidProf_Users.Enabled = true;
            P_AndroidProfUsers.Visible = false;
            // A checkbox is checked only when its Tag parses to a non-zero user id listed in the
            // profile's Users. A Tag that is not a number gives 0 and leaves the box unchecked.
            foreach (Control chk in P_AndroidProfUsers.Controls)
            {
                if (chk is CheckBox)
                {
                    int tmp = 0;
                    int.TryParse(chk.Tag.ToString(), out tmp);
                    if (tmp != 0 && selectedProfile.Users.Contains(tmp))
                        ((CheckBox)chk).Checked = true;
                    else ((CheckBox)chk).Checked = false;
                }
            }

            // set the options list
            foreach (Classes.AndroidSystemOptions rec in Classes.AndroidSystemOptions.GetProfileSystemOptions(selectedProfile.ProfileID, txt_AndSearch.Text))
                Records.Add(rec);

            NumOfP2Controls = P2.Controls.Count;
            int i = 0;
            for (; i < Records.Count; i += 1)
            {
                newRecord(Records[i]);
            }
            for (; i < NumofP2Records; i += 1)
                newRecord(null);
            // the header
            orderItems();

        }
        /// <summary>
        /// Cancels the new profile entry by clearing the name and hiding the panel.
        /// </summary>
        private void btn_NewProfileBack_Click(object sender, EventArgs e)
        {
            tb_NewProfile.Text = "";
            Panel_NewProfile.Hide();
        }
        /// <summary>
        /// Saves a new profile name unless a profile with that name already exists, then reloads
        /// the combo and shows the first profile.
        /// </summary>
        private void btn_NewProfileSave_Click(object sender, EventArgs e)
        {
            // Any count other than "0" means the trimmed name is already used. EscapeString keeps
            // quotes in the name from ending the SQL text.
            if (!Global.Functions.GetVal2("count(profilestring)", "androidprofiles", "profilestring like '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(tb_NewProfile.Text.Trim()) + "' ").Trim().Equals("0"))
            {
                Style.ControlsStyle.StatusBarStyle(PP, "هذا الاسم مستعمل مسبقا!", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }

            // save
            var nw = new Classes.AndroidProfiles();
            nw.ProfileString = tb_NewProfile.Text;
            // The insert must run before InitializeProfileOptions, because the new profile's id is
            // read from nw afterwards.
            nw.Insert();

            // initialize sys options of this profile
            Classes.AndroidSystemOptions.InitializeProfileOptions(nw.ProfileID);

            // reload profiles from DB
            Combo_AndProfiles.Items.Clear();
            Combo_AndProfiles.Items.AddRange(Classes.AndroidProfiles.GetAllProfilesStrings().ToArray());
            // The new profile item is added back as the last entry, which the selection handler
            // depends on.
            Combo_AndProfiles.Items.Add("بروفايل جديد ...");
            Combo_AndProfiles.SelectedIndex = 0;
            // The handler is called directly, so the options of the first profile are loaded right
            // away.
            Combo_AndProfiles_SelectedIndexChanged(null, null);
            Panel_NewProfile.Hide();
        }
        /// <summary>
        /// Toggles the user checklist of the profile and keeps it above other controls.
        /// </summary>
        private void btn_AndroidProf_Users_Click(object sender, EventArgs e)
        {
            if (P_AndroidProfUsers.Visible) P_AndroidProfUsers.Visible = false;
            else
                P_AndroidProfUsers.Visible = true;

            P_AndroidProfUsers.BringToFront();
        }
        /// <summary>
        /// Switches the profile combo into a text box for renaming. It does nothing while already
        /// renaming or while the new profile item is selected.
        /// </summary>
        private void label8_Click(object sender, EventArgs e)
        {
            if (txt_profileStr.Visible || Combo_AndProfiles.SelectedIndex == Combo_AndProfiles.Items.Count - 1) return;
            label8.Text = "الاسم الجديد";

            Combo_AndProfiles.Visible = false;
            txt_profileStr.Visible = true;
            txt_profileStr.Text = Combo_AndProfiles.Text;
            txt_profileStr.BringToFront();
        }
        private void txt_profileStr_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // An unchanged name leaves rename mode without touching the database.
                if (txt_profileStr.Text.Trim().Equals(Combo_AndProfiles.Text.Trim()))
                {
                    Combo_AndProfiles.Visible = true;
                    txt_profileStr.Visible = false;
                    label8.Text = "اسم البروفايل";
                    return;
                }

                // validate
                if (string.IsNullOrWhiteSpace(txt_profileStr.Text))
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "ادخل اسم للبروفايل", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    return;
                }
                // The new name is rejected if any profile already has it, counted the same way as
                // for new profiles.
                if (!Global.Functions.GetVal2("count(profilestring)", "androidprofiles", "profilestring like '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(txt_profileStr.Text.Trim()) + "' ").Trim().Equals("0"))
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "اسم البروفايل موجود مسبقا", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    return;
                }

                // update the string
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                // Renames by matching the old profile string, with both names passed as parameters
                // and the parameters cleared after use.
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE androidprofiles set profilestring = @newProfileString where profilestring = @oldProfileString ;";
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@newProfileString", txt_profileStr.Text.Trim());
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@oldProfileString", Combo_AndProfiles.Text.Trim());
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();

                // reload profiles from DB
                var selectedIndex = Combo_AndProfiles.SelectedIndex;
                Combo_AndProfiles.Items.Clear();
                Combo_AndProfiles.Items.AddRange(Classes.AndroidProfiles.GetAllProfilesStrings().ToArray());
                Combo_AndProfiles.Items.Add("بروفايل جديد ...");
                Combo_AndProfiles.SelectedIndex = selectedIndex;
                Combo_AndProfiles_SelectedIndexChanged(null, null);

                Combo_AndProfiles.Visible = true;
                txt_profileStr.Visible = false;
                label8.Text = "اسم البروفايل";
                Style.ControlsStyle.StatusBarStyle(PP, "تم تغيير اسم البروفايل بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
            }
        }

        /// <summary>
        /// On Enter, reloads the options of the selected profile filtered by the search text. The
        /// user checkboxes are left as they are.
        /// </summary>
        private void txt_AndSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                rscindex = 0;
                for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k -= 1)
                    P2.Controls.RemoveAt(k);
                Records.Clear();
                AndroidSysOpControl.Clear();

                // check the selected profile and restore it`s options from the db
                var selectedProfile = Classes.AndroidProfiles.GetProfile(Combo_AndProfiles.SelectedItem.ToString(), true);
                // set the options list
                foreach (Classes.AndroidSystemOptions rec in Classes.AndroidSystemOptions.GetProfileSystemOptions(selectedProfile.ProfileID, txt_AndSearch.Text))
                    Records.Add(rec);

                NumOfP2Controls = P2.Controls.Count;
                int i = 0;
                for (; i < Records.Count; i += 1)
                {
                    newRecord(Records[i]);
                }
                for (; i < NumofP2Records; i += 1)
                    newRecord(null);
                // the header
                orderItems();
            }
        }
        #endregion

        #region UserFilesPrivileges
        /// <summary>
        /// Toggles between the group combo and the group text box and reloads the list. Records are
        /// loaded only when the combo becomes visible.
        /// </summary>
        private void label10_Click(object sender, EventArgs e)
        {
            label10.Focus();

            Cmb_GroupName.Visible = !Cmb_GroupName.Visible;
            txt_GroupName.Visible = !txt_GroupName.Visible;

            rscindex = 0;

            for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k -= 1)
                P2.Controls.RemoveAt(k);
            Records.Clear();

            UserFilesPrivilegeControl.Clear();

            if (Cmb_GroupName.Visible)
            {
                // load is set before the data source is bound, so the selection change handled
                // next by Cmb_GroupName is ignored and the list is not loaded twice.
                load = true;
                Cmb_GroupName.DataSource = Classes.UserFilesPrivilege.AllGroupName();
                // An empty combo loads by an empty group name.
                foreach (Classes.UserFilesPrivilege rec in Classes.UserFilesPrivilege.AllUserFilesPrivilege(Cmb_GroupName.Items.Count > 0 ? Cmb_GroupName.SelectedItem.ToString() : ""))
                    Records.Add(rec);
            }
            
            NumOfP2Controls = P2.Controls.Count;
            int i = 0;
            for (; i < Records.Count; i += 1)
            {
                newRecord(Records[i]);
            }
            for (; i < NumofP2Records; i += 1)
                newRecord(null);

            // the header
            orderItems();
        }

        /// <summary>
        /// Reloads the user file privileges of the selected group, skipping the one change flagged
        /// by load.
        /// </summary>
        private void Cmb_GroupName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (load)
            {
                load = false;
                return;
            }

            rscindex = 0;

            for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k -= 1)
                P2.Controls.RemoveAt(k);
            Records.Clear();

            UserFilesPrivilegeControl.Clear();
            foreach (Classes.UserFilesPrivilege rec in Classes.UserFilesPrivilege.AllUserFilesPrivilege(Cmb_GroupName.Items.Count > 0 ? Cmb_GroupName.SelectedItem.ToString() : ""))
                Records.Add(rec);

            NumOfP2Controls = P2.Controls.Count;
            int i = 0;
            for (; i < Records.Count; i += 1)
            {
                newRecord(Records[i]);
            }
            for (; i < NumofP2Records; i += 1)
                newRecord(null);

            // the header
            orderItems();
        }
        #endregion

        #region Reset PP
        /// <summary>
        /// Lays the rows out again and restyles the header label whenever PP changes size.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                // A zero width or height stops here, so no layout is done on an empty area.
                if (PP.Width == 0 || PP.Height == 0) return;
                orderItems();
                Style.ControlsStyle.HeaderLabelStyle(LLL, P2);
                LLL.BringToFront();
            }
            catch (Exception) { }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
