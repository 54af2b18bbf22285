/*
 * Event handlers for the account form, which shows an account and, on further tab pages, its
 * files, notes, groups, relations and linked employee record. The form also carries a second set
 * of car fields (the CR and txtCar boxes) that the mirror handlers keep in step with the main
 * ones. Grids are reloaded each time their tab page becomes visible. The picture box records where
 * its image came from in its Tag: "noImage", "$" for the server copy, or a local file path.
 * putAccountImage and IMG_change write that Tag, and IMG_browse_Click and insertImage read it.
 * ComboRange_SelectedIndexChanged rewrites every child account ID in the database when the
 * child-digit range of this account is widened.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Accounts
{
    partial class AccountForm
    {
        /// <summary>
        /// The grid is shown only when the new source has rows; otherwise the "no notes" label
        /// replaces it. The page handlers first set DataSource to null, which raises this event
        /// with zero rows, and then set the real list, which raises it again.
        /// </summary>
        private void dgv_notes_DataSourceChanged(object sender, EventArgs e)
        {
            if (dgv_notes != null && dgv_notes.Rows.Count > 0)
            {
                dgv_notes.Visible = true;
                lbl_NoNotesFound.Visible = false;
            }
            else
            {
                lbl_NoNotesFound.Visible = true;
                dgv_notes.Visible = false;
            }
        }

        private void txt_EmpNum_TextChanged(object sender, EventArgs e)
        {
            // The first change after First is set is let through unchecked. Every later change is
            // validated.
            if (First)
                First = false;
            else
            {
                // Err is set for an empty number, for "0", or for a number that already belongs to
                // an employee. A number equal to oldEmpId (the loaded employee's own number) is
                // accepted even though it exists.
                if (txt_EmpNum.Text.Equals("0") || txt_EmpNum.Text.Equals(""))
                {
                    Err = true;
                    SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "الرجاء قم بإدخل رقم الموظف", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000, false,
                        null, true);
                    txt_EmpNum.BackColor = Color.Red;
                }
                else if (Classes.Employee.CheckExistByEmpID(txt_EmpNum.Text) && !oldEmpId.Equals(txt_EmpNum.Text))
                {
                    Err = true;
                    SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "رقم الموظف موجود سابقاً", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000, false,
                        null, true);
                    txt_EmpNum.BackColor = Color.Red;
                }
                else
                {
                    Err = false;
                    txt_EmpNum.BackColor = Color.White;
                }
            }
        }

        private void txt_employeeid_TextChanged(object sender, EventArgs e)
        {
            // An empty box is left with its current colour. The existence check below decides the
            // final colour, and red marks an ID that an employee already uses.
            if (txt_employeeid.Text.Equals("")) return;
            if (txt_employeeid.Text.Equals("0")) txt_employeeid.BackColor = Color.Red;
            if (Classes.Employee.CheckExistByEmpID(txt_employeeid.Text)) txt_employeeid.BackColor = Color.Red;
            else txt_employeeid.BackColor = Color.White;
        }

        private void btn_Del_Emp_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف الموظف وإنهاء العمل",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            // After confirmation, the tab returns to the same "link an employee" layout that
            // PageEmployee_VisibleChanged shows for an unlinked account.
            label17.Visible = true;
            txt_employeeid.Visible = true;
            btn_linkEmpAcc.Visible = true;
            panel_addRelationEmpAcc.Visible = false;
            addRelEmpAcc = false;
            // Every record keyed by oldEmpId is removed, so oldEmpId must hold the number loaded
            // by PageEmployee_VisibleChanged.
            SelveLor.Classes.Employee.Delete(oldEmpId);
            SelveLor.Classes.EmployeesEvaluationDetails.Delete(oldEmpId);
            SelveLor.Classes.EmployeesEvaluationResults.Delete(oldEmpId);
            SelveLor.Classes.EmployeesReport.Delete(oldEmpId);
            SelveLor.Classes.HrAttNotReady.DeleteByEmpID(oldEmpId);
            SelveLor.Classes.HrAttReady.DeleteByEmpID(oldEmpId);
            SelveLor.Classes.VacationsDays.DeleteByEmpID(oldEmpId);
            // The account is unlinked last, both in the database and in memory. "0" is the value
            // the employee-number checks treat as no number.
            SelveLor.Classes.Accounts.UpdateEmpId("0", lbl_AccountId.Text);
            account.EmployeeId = "0";
        }

        private void cmb_attendanceSystem_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmb_attendanceSystem.SelectedValue == null) return;
            ChangeStringSalay();
        }

        /// <summary>
        /// Picks the salary caption from the selected attendance system. Type 1 uses the
        /// MonthSalary text when costbymonth is set and the CostHour text otherwise. Type 2 uses
        /// MonthSalary and type 3 uses StaticSalary. Any other type writes an empty caption. An
        /// exception, such as a selected item that is not an HrAttSystem, leaves the label
        /// unchanged.
        /// </summary>
        private void ChangeStringSalay()
        {
            try
            {
                SelveLor.Classes.HrAttSystem hrAtt_sys = (SelveLor.Classes.HrAttSystem)cmb_attendanceSystem.SelectedItem;
                string salaryCaption = "";
                if (hrAtt_sys.SysType == 1)
                {
                    if (hrAtt_sys.costbymonth)
                        salaryCaption = Global.Functions.getLangStr("MonthSalary", "");
                    else
                        salaryCaption = Global.Functions.getLangStr("CostHour", "");
                }
                else if (hrAtt_sys.SysType == 2)
                {
                    salaryCaption = Global.Functions.getLangStr("MonthSalary", "");
                }
                else if (hrAtt_sys.SysType == 3)
                {
                    salaryCaption = Global.Functions.getLangStr("StaticSalary", "");
                }
                L_Salary.Text = salaryCaption;
            }
            catch (Exception) { }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // Each tick does one step of a global two-step sequence. The value "True" causes a
                // save and advances to "True2". The next tick sees "True2", clears the value and
                // goes back. Any other value stops the timer. The value is advanced before each
                // call, so the save and the back action run on separate ticks.
                if (Welcome.Globals.GlobalVars.idParameterAutoAdd != null
                    && Welcome.Globals.GlobalVars.idParameterAutoAdd.Equals("True"))
                {
                    Welcome.Globals.GlobalVars.idParameterAutoAdd = "True2";
                    btn_Save_Click(null, null);
                }
                else if (Welcome.Globals.GlobalVars.idParameterAutoAdd != null
                    && Welcome.Globals.GlobalVars.idParameterAutoAdd.Equals("True2"))
                {
                    Welcome.Globals.GlobalVars.idParameterAutoAdd = "";
                    btn_Back_Click(null, null);
                }
                else timer1.Enabled = false;
            }
            catch { timer1.Enabled = false; }
        }

        private void txt_employeeid_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the employee-ID box runs button1_Click.
            if (e.KeyCode == Keys.Return) button1_Click(null, null);
        }

        private void btn_Add_Click(object sender, EventArgs e)
        {
            // Adding does nothing in display mode.
            if (Global.Vars.DisplayApp) return;
            // In car-renting mode with PP2 shown, a new rental tab is opened instead. Its key
            // joins the account ID and name, e.g. "CarRentingRentX1205-Name".
            if (CarRentingInfo && PP2.Visible)
            {
                Welcome.StartForm.myHome.TabMethod("new", "CarRentingRentX" + lbl_AccountId.Text + "-" + textName.Text, "تأجير جديد");
            }
            else
            {
                SelveLor.Classes.Accounts laccount = SelveLor.Classes.Accounts.staticRetreiveAccount(L_FatherId.Text);
                if (laccount == null || laccount.AccountId == "") return;
                string NextPosItemId = SelveLor.Classes.Accounts.getNextIdOf(laccount.AccountId);
                int len = NextPosItemId.Length;
                string frmat = "";
                for (int i = 0; i < len; i++)
                    frmat += "0";
                // Zero padding to the string's own length keeps the ID's width after parsing, e.g.
                // "01205" stays "01205". Non-numeric text makes long.Parse throw, and nothing here
                // catches it.
                string strNextPosItemId = long.Parse(NextPosItemId).ToString(frmat);
                // The new ID must still begin with the parent ID once its last ChRange digits are
                // removed. For example, with parent "12" and ChRange 2, "1205" gives "12" and is
                // accepted. "1300" gives "13", which means the group is full. A ChRange longer
                // than the ID makes Substring throw.
                if (!strNextPosItemId.Substring(0, strNextPosItemId.Length - laccount.ChRange).Equals(laccount.AccountId))
                {
                    SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لا يمكن اضافة حساب اضافي في هذه المجموعة لانها ممتلئة", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000, false,
                        null, true);
                    return;
                }
                // The new tab's key carries "0" as the account ID, followed by the parent ID after
                // the SEPD2 separator.
                Welcome.StartForm.myHome.TabMethod("new", "Account_0_" + L_FatherId.Text + Welcome.Globals.GlobalVars.SEPD2 + "فرعي",
                    Global.Functions.getLangStr("AddAccount", ""));
            }
        }

        private void BDateTimePicker_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress stops Enter from reaching the picker. The sent Tab then moves
                // focus to the next control.
                e.Handled = e.SuppressKeyPress = true;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// The mirror handlers copy a value into its twin box. Setting Text or Value to the value
        /// already held raises no further change event, so a pair does not loop.
        /// </summary>
        private void txt_tel1CR_TextChanged(object sender, EventArgs e) { txt_tel1.Text = txt_tel1CR.Text; }
        private void txt_tel3_TextChanged(object sender, EventArgs e) { txt_tel3CR.Text = txt_tel3.Text; }
        private void txt_tel3CR_TextChanged(object sender, EventArgs e) { txt_tel3.Text = txt_tel3CR.Text; }
        private void txt_address1_TextChanged(object sender, EventArgs e) { txt_address1CR.Text = txt_address1.Text; }
        private void txt_address1CR_TextChanged(object sender, EventArgs e) { txt_address1.Text = txt_address1CR.Text; }
        private void BDateTimePicker_ValueChanged(object sender, EventArgs e) { BDateTimePickerCR.Value = BDateTimePicker.Value; }
        private void BDateTimePickerCR_ValueChanged(object sender, EventArgs e) { BDateTimePicker.Value = BDateTimePickerCR.Value; }
        /// <summary>
        /// Whichever box raised the event, its text is copied into all three boxes.
        /// </summary>
        private void txt_IdentityNumberCR_TextChanged(object sender, EventArgs e) { txt_IdentityNumber.Text = txt_IdentityNumberCR.Text = txt_ProductionDate.Text = ((TextBox)sender).Text; }
        /// <summary>
        /// The nickname also goes to the car-colour handler, which copies this sender's text into
        /// txt_Nickname and txtCarColor.
        /// </summary>
        private void txt_Nickname_TextChanged(object sender, EventArgs e) { txt_NicknameCR.Text = txt_Nickname.Text; txtCarColor_TextChanged(sender, null); }
        private void textBox2_TextChanged(object sender, EventArgs e) { txt_Nickname.Text = txt_NicknameCR.Text; }
        private void txt_DateS1_ValueChanged(object sender, EventArgs e) { txt_DateS1CR.Value = txt_DateS1.Value; }
        private void txt_DateS2_ValueChanged(object sender, EventArgs e) { txt_DateS2CR.Value = txt_DateS2.Value; }
        private void txt_DateS1CR_ValueChanged(object sender, EventArgs e) { txt_DateS1.Value = txt_DateS1CR.Value; }
        private void txt_DateS2CR_ValueChanged(object sender, EventArgs e) { txt_DateS2.Value = txt_DateS2CR.Value; }
        private void txt_Lang2Name_TextChanged(object sender, EventArgs e) { }
        private void txt_email_TextChanged(object sender, EventArgs e) { txtKnownCR.Text = txt_email.Text = txtCarOwner.Text = ((TextBox)sender).Text; }
        private void txtBloodCR_TextChanged(object sender, EventArgs e) { }
        private void txtKnownCR_TextChanged(object sender, EventArgs e) { txt_email.Text = txtKnownCR.Text; }
        private void cmb_Blood_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtBloodCR.SelectedIndex = cmb_Blood.SelectedIndex;
            // The blood-type text is also written into txt_Lang2Name, whose change handler is
            // empty.
            txt_Lang2Name.Text = cmb_Blood.Text;
        }
        private void txtBloodCR_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmb_Blood.SelectedIndex = txtBloodCR.SelectedIndex;
        }

        private void IMG_change_Click(object sender, EventArgs e)
        {
            pnl_IMG_Options.Visible = false;
            DialogResult dr = openFileDialog1.ShowDialog();
            if (dr == DialogResult.OK)
            {
                IMG.Image = Image.FromFile(openFileDialog1.FileName);
                // A local path in Tag marks the image as new. insertImage will then upload it, and
                // browse will open the file itself.
                IMG.Tag = openFileDialog1.FileName;
            }
        }
        private void IMG_remove_Click(object sender, EventArgs e)
        {
            IMG.Image.Dispose();
            // Tag "noImage" makes insertImage skip the upload.
            IMG.Tag = "noImage";
            pnl_IMG_Options.Visible = false;
            textG_SelectedIndexChanged(null, null);
        }
        private void IMG_MouseMove(object sender, MouseEventArgs e)
        {
            // IMG is rebound to whichever picture box is under the mouse, so the change, remove
            // and browse handlers act on the last one hovered.
            IMG = sender as PictureBox;
            pnl_IMG_Options.Location = IMG.Location;
            pnl_IMG_Options.Visible = true;
            pnl_IMG_Options.BringToFront();
        }

        private void PP1_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving over PP1 hides the image options panel again.
            pnl_IMG_Options.Visible = false;
        }

        private void dateTimePicker2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                // Enter moves focus straight to BDateTimePicker.
                BDateTimePicker.Focus();
            }
        }

        void putAccountImage()
        {
            // Tag starts as "noImage", so any exception before the server load completes leaves
            // the picture marked as missing.
            IMG.Tag = "noImage";
            try
            {
                // URL parts are the file host, the HTTP port, "/accounts", DirPrefix and
                // "{AccountId}.png".
                IMG.Image = SelveLor.Orders.OrderFunction.Image_Functions.ImageFromServer(
                    "http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/accounts" + Global.Vars.DirPrefix + "/" + account.AccountId + ".png");
                IMG.Refresh();
                IMG.Tag = "$";
                if (IMG.Image == null)
                {
                    // The fallback picture depends on textG's index. Index 0 gives NoP0.png, and
                    // no selection (-1) gives NoP1.png.
                    IMG.Image = Image.FromFile("SystemFiles/G-Imgs/NoP"
                    + (textG.SelectedIndex == -1 ? 1 : textG.SelectedIndex) + ".png");
                    IMG.Tag = "noImage";
                }
            }
            catch { }
        }

        private void IMG_browse_Click(object sender, EventArgs e)
        {
            // A "noImage" picture cannot be browsed. A local path is opened with the shell, and
            // the server copy ("$") is opened through FunOpen.
            if (IMG.Tag != null && !IMG.Tag.ToString().Equals("noImage"))
            {
                if (!IMG.Tag.ToString().Equals("$")) System.Diagnostics.Process.Start(IMG.Tag.ToString());
                else FunOpen("http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/Accounts" + Global.Vars.DirPrefix + "/" + account.AccountId + ".png");
            }
        }
        void FunOpen(string Link)
        {
            // Only the last segment of the link is kept, e.g. "1205.png", and the URL is rebuilt
            // from the configured host, port and prefix. An empty segment shows an error box
            // instead.
            Link = System.IO.Path.GetFileName(Link);
            if (Link.Trim().Equals("")) MessageBox.Show("Error Presenting ");
            else
            {
                string EL = @"http://" + Classes.Database.GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/Accounts" + Global.Vars.DirPrefix + "/" + Link;
                System.Diagnostics.Process.Start(EL);
            }
        }

        private void PageFiles_VisibleChanged(object sender, EventArgs e)
        {
            if (PageFiles.Visible)
            {
                if (!account.AccountId.Equals(""))
                {
                    //Fetching Files
                    dgv_files.DataSource = null;
                    dgv_files.DataSource = account.Files();
                    try
                    {
                        // The column layout assumes at least three columns. If there are fewer,
                        // the rest of the layout is skipped silently.
                        dgv_files.Columns[0].Visible = false;
                        dgv_files.Columns[1].FillWeight = 0.5f;
                        dgv_files.Columns[2].FillWeight = 0.25f;
                    }
                    catch { }
                }
            }
        }
        private void PageAppointment_VisibleChanged(object sender, EventArgs e)
        {
            if (PageAppointment.Visible)
            {
               // The appointment grid is refilled on every visit to the page.
               PopulateAppointmentGrid();
            }
        }
        
        private void PageAlarms_VisibleChanged(object sender, EventArgs e)
        {
            if (PageAlarms.Visible)
            {
                // With no account ID (for example, a new account), the grid keeps whatever it last
                // showed.
                if (!String.IsNullOrWhiteSpace(account.AccountId))
                {
                    //Fetching Notes
                    dgv_notes.DataSource = null;
                    dgv_notes.DataSource = account.Notes();
                    try
                    {
                        dgv_notes.Columns[0].Visible = false;
                        dgv_notes.Columns[1].FillWeight = 0.5f;
                        dgv_notes.Columns[2].FillWeight = 0.25f;
                        dgv_notes.Columns[3].FillWeight = 0.25f;
                    }
                    catch { }
                }
            }
        }
        private void PageGroups_VisibleChanged(object sender, EventArgs e)
        {
            if (PageGroups.Visible)
            {
                if (!String.IsNullOrWhiteSpace(account.AccountId))
                {
                    //Fetching Groups
                    dgv_groups.DataSource = null;
                    dgv_groups.DataSource = account.GetGroups();
                    try
                    {
                        dgv_groups.Columns[0].Visible = false;
                        dgv_groups.Columns[1].FillWeight = 0.5f;
                        dgv_groups.Columns[2].FillWeight = 0.25f;
                    }
                    catch (Exception) { }
                }
            }
        }

        private void PageRelatedAccounts_VisibleChanged(object sender, EventArgs e)
        {
            if (PageRelatedAccounts.Visible)
            {
                btn_AddNewRelation.Visible = true;                
                if (!isNotFirstTime_ForRelations)
                {
                    // The searcher is built only on the first visit, and the flag prevents a
                    // second one. The relations grid below is refilled on every visit.
                    new Classes.A_Searcher(panel_AddRelation, PageRelatedAccounts, textNameRelated, L_AccountRelatedId, L_AccountRelatedId, comboBox_Relation, "Account", 6, 4);
                    isNotFirstTime_ForRelations = true;
                    textNameRelated.Focus();
                }
                //fetching relations data
                PopulateUserRelations();
            }
        }

        private void PageEmployee_VisibleChanged(object sender, EventArgs e)
        {
            if (PageEmployee.Visible)
            {
                //Retreive Employee Data
                Classes.Employee employee = new Classes.Employee();
                // The check uses the account ID, while the employee is loaded through the
                // account's stored EmployeeId.
                if (Classes.Employee.CheckExist(lbl_AccountId.Text))
                {
                    panel_addRelationEmpAcc.Visible = true;
                    addRelEmpAcc = true;
                    Classes.Accounts acc = new Classes.Accounts(lbl_AccountId.Text);
                    employee.retreiveEmployee(acc.EmployeeId);
                    txt_childNum.Text = employee.NumOfChildren.ToString();
                    Compo_Relation.SelectedIndex = Compo_Relation.FindStringExact(employee.Relathionship.ToString());
                    // The salary is shown with three decimals, e.g. 12.5 becomes "12.500".
                    txt_salary.Text = employee.CostPerHour.ToString("0.000");
                    txt_EmpNum.Text = employee.EmployeeId.ToString();
                    // oldEmpId is what the duplicate check and the delete button use.
                    oldEmpId = employee.EmployeeId.ToString();
                    try
                    {
                        cmb_attendanceSystem.SelectedValue = employee.AttendanceID;
                        // cmb_Projects is disabled while its text is set. It is enabled again
                        // after the try, whether or not the project lookup succeeded.
                        cmb_Projects.Enabled = false;
                        cmb_Projects.Text = SelveLor.Classes.Projects.staticRetreiveProject(employee.ProjectId).ProjectString;
                        lbl_ProjectId.Text = employee.ProjectId.ToString();
                    }
                    catch (Exception) { }
                    cmb_Projects.Enabled = true;
                }
                else
                {
                    label17.Visible = true;
                    txt_employeeid.Visible = true;
                    btn_linkEmpAcc.Visible = true;
                    panel_addRelationEmpAcc.Visible = false;
                    addRelEmpAcc = false;
                }
            }
        }
        /// <summary>
        /// These handlers write the sender's text into both the main box and its car twin, so
        /// either box can raise them.
        /// </summary>
        private void txtCarColor_TextChanged(object sender, EventArgs e) { txt_Nickname.Text = txtCarColor.Text = ((TextBox)sender).Text; }
        private void txt_Lang1Name_TextChanged(object sender, EventArgs e) { txt_Lang1Name.Text = txtCarModel.Text = ((TextBox)sender).Text; }
        private void txt_PassportId_TextChanged(object sender, EventArgs e) { txt_PassportId.Text = txtCarSerial.Text = ((TextBox)sender).Text; }
        private void txt_workTime_TextChanged(object sender, EventArgs e) { txt_workTime.Text = txtCarType.Text = ((TextBox)sender).Text; }
        private void txt_tel2_TextChanged(object sender, EventArgs e) { txt_tel2.Text = txt_fuel.Text = ((TextBox)sender).Text; }

        private void txt_accountTypes_TextChanged(object sender, EventArgs e)
        {
            CheckTrainer();
        }

        private void ComboRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The handler does nothing before the form finishes loading, while the combo is
            // disabled (the finally block below relies on this), for an account "0", or when
            // formType is 0.
            if (!isNotFirstTime || !ComboRange.Enabled || account == null || account.AccountId == "0" || formType == 0) return;
            if (Classes.Database.SystemOptions.GetVal("Enable-Chrange") != "Y") return;
            int newRnage = int.Parse(ComboRange.SelectedItem.ToString());
            // Diff is the number of digits being added to each child ID, e.g. 2 to 3 gives 1. No
            // change returns at once.
            int Diff = newRnage - account.ChRange;
            if (Diff == 0) return;
            bool Done = false;
            try
            {
                List<string> listItemIdOld = Classes.Accounts.allAccountsByParent(account.AccountId);
                // With no child accounts, no IDs need rewriting, so only the range is stored
                // (written to the database when formType is 1).
                if (listItemIdOld.Count == 0)
                {
                    if (account != null) account.ChRange = int.Parse(ComboRange.SelectedItem.ToString());
                    if (formType == 1) account.update();
                    return;
                }
                // Three confirmations must all return true. Any other answer, including null,
                // cancels the change before anything is written.
                if (Style.ScreenMessages.GetPanelWithNull(Global.Functions.getLangStr("Warning", ""),
                    Global.Functions.getLangStr("TakeBackUpPlease", ""), true, true, true, Global.Functions.getLangStr("OK", ""), Global.Functions.getLangStr("Cancel", ""), false) != true)
                {
                    Style.ScreenMessages.GetPanel("", Global.Functions.getLangStr("Canceled", ""), true, false, true, "موافق", "إلغاء", false, null);
                    return;
                }
                if (Style.ScreenMessages.GetPanelWithNull(Global.Functions.getLangStr("Warning", ""),
                    Global.Functions.getLangStr("ChangeChRangeWillEditAllAccID", ""), true, true, true, Global.Functions.getLangStr("OK", ""), Global.Functions.getLangStr("Cancel", ""), false) != true)
                {
                    Style.ScreenMessages.GetPanel("", Global.Functions.getLangStr("Canceled", ""), true, false, true, "موافق", "إلغاء", false, null);
                    return;
                }
                if (Style.ScreenMessages.GetPanelWithNull(
                    Global.Functions.getLangStr("CantBeUndone", ""),
                    Global.Functions.getLangStr("AreYouSure", ""), true, true, true,
                    Global.Functions.getLangStr("OK", ""), Global.Functions.getLangStr("Cancel", ""), false) != true)
                {
                    Style.ScreenMessages.GetPanel("", Global.Functions.getLangStr("Canceled", ""), true, false, true, "موافق", "إلغاء", false, null);
                    return;
                }

                string frmat = "";
                for (int i = 0; i < Diff; i++)
                    frmat += "0";
                // The list yields (table, column) pairs for every column that holds an account ID.
                // Each pair gets one UPDATE … CASE statement.
                List<Tuple<string, string>> tablesAccountId_List =
Classes.DBClass.ListTableNameList("'AccountId','theAccountId','accid','DefParent','NoteAccountId','ResourceAcc','DefMoneyBox','DefDiscountOutBox','DefDiscountInBox','DefCheckOutBox','DefCheckInBox','DefBuyBox','BankAcc','DefSellBox','DefAccount','SDefAccount','FDefAccount','RBDefAccount','RSDefAccount','ItemAccountId','Acc1','Acc2','Acc3','DefCapitalAcc','DefMExchAcc','MinPriceList','notetitle'");
                string AllQuery = "";
                string newItemId = "";
                string ids = "";
                int idIndex = 0;
                // cmd1 is a shared command, so its parameters are cleared before and after this
                // batch.
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                tablesAccountId_List.ForEach(table =>
                {
                    ids = "";
                    idIndex = 0;
                    AllQuery += " UPDATE " + table.Item1 + " SET " + table.Item2 + " = CASE " + table.Item2 + " " + Environment.NewLine;
                    listItemIdOld.ForEach(itemold =>
                    {
                        // Diff zeros are inserted right after the parent prefix. With parent "12",
                        // child "1205" and Diff 1, the new ID is "12005".
                        newItemId = itemold.Insert(account.AccountId.Length, frmat);
                        // idIndex restarts at 0 for each table, and the same list is walked in the
                        // same order each time. Each @oldIdN/@newIdN pair is therefore added once
                        // and serves every statement.
                        if (!Classes.Database.MySQLClass.cmd1.Parameters.Contains("@oldId" + idIndex))
                        {
                            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@oldId" + idIndex, itemold);
                            Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("@newId" + idIndex, newItemId);
                        }
                        AllQuery += " WHEN @oldId" + idIndex + " THEN @newId" + idIndex + " " + Environment.NewLine;
                        ids += "@oldId" + idIndex + ",";
                        idIndex++;
                    });
                    if (ids != "") ids = ids.Substring(0, ids.Length - 1);
                    // The WHERE … IN clause limits each update to rows holding one of the old IDs.
                    // Rows of the words table are further limited to type 'Acc'.
                    AllQuery += " ELSE " + table.Item2 + " " + Environment.NewLine + " END "
                            + Environment.NewLine + " WHERE " + table.Item2 + " IN(" + ids + ") "
                            + (table.Item1 == "words" ? " AND type = 'Acc' " : "") + "; ";
                });

                Classes.Database.MySQLClass.cmd1.CommandText = AllQuery;
                // All statements go out together in a single ExecuteNonQuery.
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();

                // The space-separated string carries the folder, the old ID, the new ID and the
                // word "Rename" to CopyFile.
                string fromPath = @"\UserFiles\Accounts" + Global.Vars.DirPrefix + @"\ " + account.AccountId + @" "
                    + account.AccountId.Insert(account.AccountId.Length, frmat) + @" Rename";
                Welcome.Globals.FunctionsClass.CopyFile("CopyItemsImgInServer", fromPath);

                account.ChRange = int.Parse(ComboRange.SelectedItem.ToString());
                try
                {
                    // Ranges below the new one are removed from the combo, so later changes can
                    // only pick the new range or a wider one.
                    for (int i = account.ChRange - 1; i >= 1; i--)
                    {
                        ComboRange.Items.Remove(i.ToString());
                    }
                }
                catch { }
                if (formType == 1) account.update();
                Done = true;
                Welcome.Globals.GlobalVars.Reload = Done;
            }
            catch (Exception ex)
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, ex.Message, true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000, false,
                       null, true);
            }
            finally
            {
                // The combo is disabled while its selection is reset, so the guard above ignores
                // the change this makes. After a failure, the old range is selected again.
                ComboRange.Enabled = false;
                if (!Done) ComboRange.SelectedItem = account.ChRange.ToString();
                ComboRange.Enabled = true;
            }
            if (Done)
            {
                Style.ScreenMessages.GetPanel("", Global.Functions.getLangStr("OpAccompSuc", ""), true, false, true, "موافق", "إلغاء", false, null);

                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("OpAccompSuc", ""), false, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000, false,
                       null, true);
            }
        }

        private void btn_Next_Click(object sender, EventArgs e)
        {
            // The last argument picks the direction (true: next, false: previous). A blank result
            // means there is no such account under the same parent.
            string nextAccId = Classes.Accounts.getNextPrevAcc(lbl_AccountId.Text, L_FatherId.Text, true);
            if (String.IsNullOrWhiteSpace(nextAccId))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد حساب تالي", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000, false,
                        null, true);
            }
            else
            {
                // The current tab is replaced by the neighbouring account's tab rather than a new
                // one being opened.
                Welcome.StartForm.myHome.TabMethod("replace", "Account_" + nextAccId, Classes.Accounts.RetreiveAccountString(nextAccId));
            }
        }

        private void btn_Prev_Click(object sender, EventArgs e)
        {
            string nextAccId = Classes.Accounts.getNextPrevAcc(lbl_AccountId.Text, L_FatherId.Text, false);
            if (String.IsNullOrWhiteSpace(nextAccId))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد حساب سابق", true, PP2.Left, PP2.Width, 60, btn_Save.Top, 2000, false,
                        null, true);
            }
            else
            {
                Welcome.StartForm.myHome.TabMethod("replace", "Account_" + nextAccId, Classes.Accounts.RetreiveAccountString(nextAccId));
            }
        }

        private void SAVECLK_Click(object sender, EventArgs e)
        {
            object osaveTAG = SAVECLK.Tag;
            // A null tag or "Save" only saves. "OpenNew" and "CloseTab" follow up only when
            // errorbysave shows the save just made succeeded. Any other tag does nothing.
            if (osaveTAG == null || osaveTAG.ToString().Trim() == "Save") btn_Save_Click(sender, e);
            else if (osaveTAG.ToString() == "OpenNew")
            {
                btn_Save_Click(sender, e);
                if (!errorbysave) btn_Add_Click(sender, e);
            }
            else if (osaveTAG.ToString() == "CloseTab")
            {
                btn_Save_Click(sender, e);
                if (!errorbysave) btn_Back_Click(sender, e);
            }
        }

        void insertImage()
        {
            try
            {
                // Any existing local copy is deleted first. Failures, such as a missing file, are
                // ignored.
                System.IO.File.Delete(dir + account.AccountId.ToString() + ".png");
            }
            catch (Exception) { }
            if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);
            // Only a new image is uploaded: a null Tag or a local path. "noImage" and "$" leave
            // the server copy as it is. The image is resized to ImageDim[0]×ImageDim[1] before
            // sending.
            if (IMG.Tag == null || (IMG.Tag.ToString() != "noImage" && IMG.Tag.ToString() != "$"))
                Welcome.Globals.FunctionsClass.SendFile(Welcome.Globals.FunctionsClass.imageToByteArray(Global.Functions.ResizeImage(IMG.Image, ImageDim[0], ImageDim[1])), dir + account.AccountId + ".png");
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
