/*
 * Part of a money-in/out form that handles four jobs: turning timed keystrokes from a cheque
 * reader into cheque rows, laying out and rebuilding the panels on resize, printing cheque
 * templates through an external program, and filling label text from language strings. The
 * check-reader logic reads the shared fields mytext, doubles, stopwatch and threshold, and clears
 * mytext and doubles once a cheque string is passed on. PP_Resize and the print handler both go
 * through the CheckDetail controls held in P2. The print handler writes a data file first and then
 * starts the program that reads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using System.Speech.Synthesis;
using System.ServiceProcess;
using DataTable = System.Data.DataTable;
using System.Threading.Tasks;
using System.Diagnostics;

namespace SelveLor.Money
{
    public partial class InOut : Form, IMessageFilter
    {
        /// <summary>
        /// Decides whether the buffered reader text makes up a complete cheque string. It is
        /// complete if the reader has been idle longer than three times the threshold, or if two
        /// consecutive values in doubles differ by more than the threshold. Any exception ends the
        /// method silently, including a non-numeric threshold text.
        /// </summary>
        private async System.Threading.Tasks.Task checklist()
        {
            try
            {
                // With nothing buffered there is nothing to hand on.
                if (string.IsNullOrWhiteSpace(mytext))
                {
                    return;
                }
                if (txt_threshold.Text.Trim() != "") threshold = double.Parse(txt_threshold.Text);
                int i = 1;
                var good = false;
                var getstr = "";
                // Idle case: the whole buffer is taken as it is.
                if (stopwatch.Elapsed.TotalSeconds > threshold * 3)
                {
                    i = doubles.Count;
                    getstr = mytext;
                    good = true;
                }
                else
                {
                    // The scan starts at index 1 so it can compare each value with the one before
                    // it. With threshold 0.05 and doubles {1.00, 1.02, 1.10}, index 2 gives 0.08 >
                    // 0.05, so the buffer minus its last character is taken. With fewer than two
                    // values the loop does not run and nothing is taken.
                    for (; i < doubles.Count; i++)
                    {
                        if (doubles[i] - doubles[i - 1] > threshold)
                        {
                            good = true;
                            getstr = mytext.Substring(0, mytext.Length - 1);
                            break;
                        }
                    }
                }
                if (good)
                {
                    // FillCheckDataAsync runs on txt_Note's UI thread with P2 as the target and
                    // Scroll_D_Click as its callback. The buffer and the values are cleared in the
                    // same call so the next cheque starts empty.
                    txt_Note.Invoke(new Action(() =>
                    {
                        FunctionsClass.FillCheckDataAsync(getstr, P2, () => Scroll_D_Click(null, null));
                        mytext = "";
                        doubles.Clear();
                    }));
                    txt_CheckReader.Enabled = false;
                    // Takes the consumed string out of the reader box and puts the caret at the
                    // end of what is left, so further input appends.
                    txt_CheckReader.Text = txt_CheckReader.Text.Trim().Replace(getstr, "");
                    txt_CheckReader.Enabled = true;
                    txt_CheckReader.Focus();
                    txt_CheckReader.SelectionStart = txt_CheckReader.Text.Trim().Length;
                }
            }
            catch { }
        }
        /// <summary>
        /// Lays out the top row of boxes and labels, resizes the report and cheque panels, and
        /// rebuilds the cheque rows of a new document.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                Control TOBOXLoc, ToLLocation;
                // The third slot shows the manual number, as a combo box or a text box depending
                // on the option, unless projects are active, in which case it shows the project
                // box.
                if (Classes.Database.SystemOptions.GetVal("isActive-Projects") != "Y")
                {
                    if (Classes.Database.SystemOptions.GetVal("ManualId-ComboBox") == "Y")
                        TOBOXLoc = cmb_ManualId;
                    else
                        TOBOXLoc = tbManualNumber;
                    ToLLocation = LManualNumber;
                }
                else
                {
                    TOBOXLoc = txt_Project;
                    ToLLocation = LProject;
                }
                // The user-name column appears only for money-in with the user-name option on,
                // giving six weighted columns instead of five. Box and label calls share the
                // weights and widths so each label sits above its box.
                if (Type == Global.Enums.MoneyType.MoneyIn.ToString() && Classes.Database.SystemOptions.GetVal("isActive-UserName") == "Y")
                {
                    ControlsStyle.setBoxesBounds(50, 20, 5, null, 10, P1.Width - 10
                        , new double[] { 1.2, 0.8, 1, 0.6, 0.6, 1.5 }
                        , new Control[] { txt_Date1, txt_UserName, TOBOXLoc, txt_Curr2, txt_Curr1, txt_AccountString });

                    ControlsStyle.setBoxesBounds(30, 20, 5, null, 10, P1.Width - 10
                        , new double[] { 1.2, 0.8, 1, 0.6, 0.6, 1.5 }
                        , new Control[] { L_Date, L_UserStr, ToLLocation, L_Curr2, L_Curr1, L01 });
                }
                else
                {
                    ControlsStyle.setBoxesBounds(50, 20, 5, null, 10, P1.Width - 10
                    , new double[] { 1.2, 1, 0.6, 0.6, 1.5 }
                    , new Control[] { txt_Date1, TOBOXLoc, txt_Curr2, txt_Curr1, txt_AccountString });

                    ControlsStyle.setBoxesBounds(30, 20, 5, null, 10, P1.Width - 10
                        , new double[] { 1.2, 1, 0.6, 0.6, 1.5 }
                        , new Control[] { L_Date, ToLLocation, L_Curr2, L_Curr1, L01 });
                }

                // The ID labels take their label's row and their box's left edge, so they line up
                // with the column they belong to.
                lbl_AccountID.Top = L01.Top;
                lbl_AccountID.Left = txt_AccountString.Left;

                lbl_UserId.Top = L_UserStr.Top;
                lbl_UserId.Left = txt_UserName.Left;

                lbl_Project.Top = LProject.Top;
                lbl_Project.Left = txt_Project.Left;

                report.Size = new Size(P1.Width, panel2.Bottom - P1.Top);

                ControlsStyle.HeaderLabelStyle(LLL, P1);

                P3.Height = panel2.Height - P3.Top;
                P2.Width = P3.Width - 40;
                P_LC.Width = P2.Width;
                // The cheque list panel fills what remains of P3 under the header row, less 60.
                P2.Height = P3.Height - P_LC.Bottom - 60;


                ScrollLocation();

                // Only for a new document after the first layout: the cheque rows are recreated
                // from CheckDetailList.
                if (formType == (int)Enums.FormType.New && isNotFirstTime)
                {
                    money.CheckDetailList.Clear();
                    FillChecksDetailData(false);
                    // The controls are copied out before Clear so the CheckDetail ones can then be
                    // disposed. Clear only removes them from P2.
                    var oldControls = new Control[P2.Controls.Count];
                    P2.Controls.CopyTo(oldControls, 0);
                    P2.Controls.Clear();
                    foreach (var oldControl in oldControls)
                        if (oldControl is CheckDetail) oldControl.Dispose();

                    foreach (var item in money.CheckDetailList)
                    {
                        // Each stored value is divided by the currency rate, e.g. 300 with CurrVal
                        // 1.5 gives 200.
                        item.CheckValue = item.CheckValue / money.CurrVal;
                        var CheckDetail = new CheckDetail(this, txt_Totalcheck, P2, P3, item, Type, false, false);
                        CheckDetail.Width = P2.Width;
                        P2.Controls.Add(CheckDetail);
                        CheckDetail.UpdateTotal();
                    }

                    AddControlsToP2();
                    // The visible window is reset to the first NumofP2Records rows.
                    MinShowindex = 0;
                    MaxShowindex = NumofP2Records - 1;
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Writes one pipe-separated line per non-zero cheque to cdata.it, then starts the external
        /// printer (002) of that folder in it. Both paths are relative to the current directory.
        /// </summary>
        private void btn_PrintCheckTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                // Printing is refused for a new or unsaved document; a timed status-bar message is
                // shown instead.
                if (formType == (int)Enums.FormType.New || notsaved)
                {
                    ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseConfirmSaving", ""), true, panel2.Left, panel2.Width, 60, btn_Back.Top, 2000);
                    return;
                }
                bool isLessthanHelMil = false;
                string ownerstring = txt_AccountString.Text;
                List<string> printlines = new List<string>();
                int seri = 0;
                // Zero-value cheques are skipped and do not use a serial number. For values 500, 0
                // and 250, the lines get serials 0 and 1.
                foreach (CheckDetail CheckDetail in P2.Controls)
                {
                    var checkdata = CheckDetail.GetCheckData1();
                    if (checkdata.CheckValue == 0) continue;
                    if (!isLessthanHelMil)
                    {
                        var NumberToTextString = new NumberToTextString(checkdata.CheckValue.ToString());
                        // Fields are date, account text, value with one decimal, amount in words,
                        // serial and the report note. In this branch the words come from
                        // GetNumberAr with a fixed Arabic suffix.
                        printlines.Add(string.Format("{0}|{1}|{2}|{3}فقط لا غير|{4}|{5}", checkdata.CheckDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), ownerstring, checkdata.CheckValue.ToString("0.0"), NumberToTextString.GetNumberAr(), seri++, txt_NoteReport.Text));
                    }
                    else
                    {
                        var NumberToTextString = new NumberToTextString();
                        printlines.Add(string.Format("{0}|{1}|{2}|{3}|{4}|{5}", checkdata.CheckDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat), ownerstring, checkdata.CheckValue.ToString("0.0"), NumberToTextString.IntegerToWords(checkdata.CheckValue), seri++, txt_NoteReport.Text));
                    }
                }
                // WriteAllLines replaces any earlier file, so the printer only sees this batch.
                File.WriteAllLines(@"SystemFiles/C-Progs/CheckPrinter/cdata.it", printlines.ToArray());
                var processStartInfo = new ProcessStartInfo();
                processStartInfo.WorkingDirectory = @"SystemFiles/C-Progs/CheckPrinter/";
                // GetFullPath resolves against the current directory, the same base the data file
                // was written under.
                processStartInfo.FileName = Path.GetFullPath(processStartInfo.WorkingDirectory + "CheckTemplate.exe");
                Process.Start(processStartInfo);
            }
            catch (Exception EE) { MessageBox.Show(EE.Message); }
        }
        #region LoadLang

        /// <summary>
        /// Sets button and label captions from language keys and can be called again to refresh
        /// them.
        /// </summary>
        public void LoadLang()
        {
            btn_Save.labelText = Functions.getLangStr("Save", "");
            btn_New.labelText = Functions.getLangStr("New", "");
            btn_Print.labelText = Functions.getLangStr("Print", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");

            L01.Text = Functions.getLangStr("Account");
            L_Curr1.Text = Functions.getLangStr("Currency");
            L_Curr2.Text = Functions.getLangStr("Value");
            LProject.Text = Functions.getLangStr("Project");

            L_Date.Text = Functions.getLangStr("Date");

            // Chained assignment gives the six value labels the same "Value" text.
            lbl_CashValue.Text = lbl_Totalcheck.Text = lbl_DiscountValue.Text = lbl_PersonalAccount.Text = LFrattaVal.Text = LVisaValue.Text = Functions.getLangStr("Value");
            label_Box1.Text = Functions.getLangStr("FundBox");
            label_Box2.Text = Functions.getLangStr("ChecksBox");
            label_Box3.Text = Functions.getLangStr("DiscAccount");
            label_Box4.Text = Functions.getLangStr("PersonalAcc");
            lbl_Note.Text = Functions.getLangStr("NoteNotAppear");
            lbl_NoteReport.Text = Functions.getLangStr("NoteAppear");
            label1.Text = Functions.getLangStr("PrevBalance");
            label5.Text = Functions.getLangStr("Total");
            label4.Text = Functions.getLangStr("NewBalance");

            btn_Print1.Text = Functions.getLangStr("Normal");
            btn_Print2.Text = Functions.getLangStr("Thermal");

            L_SearchChk.Text = Functions.getLangStr("SearchChk");
            LC1.Text = Functions.getLangStr("Number");
            LC2.Text = Functions.getLangStr("BankName");
            LC4.Text = Functions.getLangStr("BankAccNo");
            LC5.Text = Functions.getLangStr("ChkOwner");
            LC7.Text = Functions.getLangStr("DueDate");
            LC8.Text = Functions.getLangStr("Value");
            btn_PrintOutCh.Text = Functions.getLangStr("Print");
            btn_PrintOutChE.Text = Functions.getLangStr("PrintEnglish");

            label6.Text = Functions.getLangStr("Empty");

            LC6.Text = Functions.getLangStr("Image");

            label12.Text = Functions.getLangStr("Currency");
            label10.Text = Functions.getLangStr("CurrencyValue");
            label13.Text = Functions.getLangStr("Total");
            label14.Text = Functions.getLangStr("Total");

            btn_AddImage.Text = Functions.getLangStr("Attach");
            btnOpenImages.Text = Functions.getLangStr("Open");
            btnDeleteSelectedImage.Text = Functions.getLangStr("Delete");
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container only when disposing is true, then lets the
        /// base Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
