/*
 * Event handlers for the suit rental note form. The three print buttons (P3, P4, P5) fill an RDLC
 * report from the form. Each can merge in a second note for the same account and date when the
 * user agrees. In that case the merged note's item, dates, price and paid amounts are appended or
 * added to the printed values. The status buttons either call note.delete with a status letter (T,
 * P) or set note.NoteF (C, D, F) and save through saveFun, then return with FunBack. Other
 * handlers refresh account details and balance, day names, layout on resize and the suit images.
 * The handlers share the form's `note`, `report`, `lbl_AccId` and the flags DontPrint,
 * AccSearcher, ItemSearcher and `add`.
 */
using System;
using System.Linq;

namespace SelveLor.Notes
{
    public partial class NoteWeddings : System.Windows.Forms.Form
    {
        /// <summary>
        /// Prints the rental contract. DontPrint blocks every print button.
        /// </summary>
        private void btn_P3_Click(object sender, System.EventArgs e)
        {
            if (DontPrint) return;
            System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter> paramtr = null;
            SelveLor.Classes.Notes FK_note = null;

            // `plus` collects the merged note's paid amounts and `left2` its remaining amount.
            // Both stay 0 when nothing is merged.
            double plus = 0; double left2 = 0;

            //try to find his asoociated notes
            try
            {

                // retreiveNote2 gets this note's id, the account id and the form's date in
                // DateOnlyFormat. A null result means there is no note to merge.
                FK_note = SelveLor.Classes.Notes.retreiveNote2(note.NoteId, lbl_AccId.Text, todayDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat));
                // Declining the merge panel sets FK_note back to null, so every later FK_note
                // check prints this note alone.
                if (FK_note != null)
                    if (!SelveLor.Style.ScreenMessages.GetPanel("", "دمج التقارير", true, true, true, "موافق", "إلغاء"))
                        FK_note = null;
                    else
                    {
                        //get note moneys
                        string ids = String.Format(" (n.noteid = '{0}' AND acc.accountid = '{1}') OR ",
                                       FK_note.NoteId, MySql.Data.MySqlClient.MySqlHelper.EscapeString(lbl_AccId.Text));
                        // The formatted text always has characters, so this branch always runs
                        // once a note is merged.
                        if (!String.IsNullOrWhiteSpace(ids))
                        {
                            // Cutting the last 3 characters removes the trailing "OR ", so "(…) OR
                            // " becomes "(…) " and can go to getMoneyNotesAll as a filter.
                            ids = ids.Substring(0, ids.Length - 3);
                            var MoneyNotes = SelveLor.Classes.Notes.getMoneyNotesAll(ids);

                            // The result is read by the merged note's id as text, so the id must
                            // be present. Any exception in this block is swallowed by the empty
                            // catch, leaving `plus` and `left2` at what was set before it.
                            var moneys = MoneyNotes[FK_note.NoteId.ToString()];
                            // Up to three amounts are added. Amounts "50" and "30" give plus = 80.
                            plus = moneys.Count > 0 ? double.Parse(moneys[0]) : 0;
                            plus += moneys.Count > 1 ? double.Parse(moneys[1]) : 0;
                            plus += moneys.Count > 2 ? double.Parse(moneys[2]) : 0;
                            // The remaining amount is NoteF4 minus the same amounts. With NoteF4
                            // "200" and amounts 50 and 30, left2 = 120.
                            left2 = double.Parse(FK_note.NoteF4) - (moneys.Count > 0 ? double.Parse(moneys[0]) : 0) - (moneys.Count > 1 ? double.Parse(moneys[1]) : 0) - (moneys.Count > 2 ? double.Parse(moneys[2]) : 0);


                        }
                    }
            }
            catch { }

            LogData("Print");
            P_Reports.Visible = false;

            // The report is reset before a new embedded definition is set, so parameters from an
            // earlier print do not carry over.
            LLL.Visible = false; report.Visible = true; report.BringToFront(); report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A5_ExternalImg.rdlc";


            report.Visible = true; report.LocalReport.DisplayName = "عقد تأجير بدلة";

            // The account is loaded only for its birth date (D6).
            SelveLor.Classes.Accounts AC4 = new SelveLor.Classes.Accounts();
            AC4.retreiveAccount(lbl_AccId.Text);

            // LocalReport must allow external images for the back6 image parameter, which is a web
            // address, to be drawn.
            report.LocalReport.EnableExternalImages = true;

            paramtr = new System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter>();
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", SelveLor.Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D0", ""));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D1", todayDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D2", txt_userstr.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D3", ""));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D4", txt_userstr.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D5", txt_AccountName.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D6", AC4.BirthDate.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)));

            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D7", ""));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D8", txt_PhoneNO0.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D9", txt_Address.Text));
            // D10 lists this note's suit and, when merging, the merged note's item name looked up
            // from its NoteF3.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D10", (txt_suID.Text +
                (FK_note != null ? ("," + SelveLor.Classes.Items.retreiveItemString(FK_note.NoteF3)) : ""))));
            // D11 lists the suit codes, appending the merged note's raw NoteF3.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D11", (SuitCode.Text + (FK_note != null ? ("," + FK_note.NoteF3) : ""))));

            // s0, s1 and s2 hold this note's three dates as DateOnlyFormat text. A merged note may
            // append its own.
            string s0 = ProfaDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat), s1 = OutDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat), s2 = returnDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);

            if (FK_note != null)
            {
                // Part 2 of the merged NoteBody, split on SEP, is parsed as a date. It is appended
                // only when it differs, so "A" and "B" print as "A,B", while "A" and "A" print
                // once.
                string s00 = System.DateTime.Parse(FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[2]).ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s0 != s00) s0 += ("," + s00);
            }

            if (FK_note != null)
            {
                // Part 1 of the merged NoteBody supplies the second date, appended in the same
                // way.
                string s00 = System.DateTime.Parse(FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[1]).ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s1 != s00) s1 += ("," + s00);
            }

            if (FK_note != null)
            {
                // The merged note's NoteDate3 supplies the third date directly, without parsing
                // the body.
                string s00 = FK_note.NoteDate3.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s2 != s00) s2 += ("," + s00);
            }

            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D12", s0));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D13", s1));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D14", s2));
            // A "0" is put in front of the text so an empty box parses as 0: "" becomes "0" and
            // gives 0, while "150" becomes "0150" and gives 150. The merged note's NoteF4 is added
            // when there is one.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D15", (double.Parse(("0" + price.Text)) + (FK_note != null ? double.Parse("0" + FK_note.NoteF4) : 0)).ToString()));
            // D16 and D18 carry the same value. `left` gets no "0" prefix, so it must hold a
            // number.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D16", (double.Parse(left.Text) + left2).ToString()));
            // The three payments plus the merged amounts are printed with one decimal. 100 + 50 +
            // 0 + 80 prints as "230.0".
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D17", (double.Parse(("0" + firstPay.Text)) + double.Parse(("0" + secondPay.Text)) + double.Parse(("0" + thirdPay.Text)) + plus).ToString("0.0")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D18", (double.Parse(left.Text) + left2).ToString()));
            // D19 is the first line of txt_note1, followed by the first line of part 0 of the
            // merged note's body.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D19", txt_note1.Text.Split('\n')[0] + (FK_note != null ? "," + FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[0].Split('\n')[0] : "")));
            // D20 is the second line of txt_note1, or empty when the text has a single line.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D20", (txt_note1.Text.Contains('\n') ? txt_note1.Text.Split('\n')[1] : "")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D21", (firstWear.Checked ? "أول" : "ثاني")));
            // The background image address is built from filesHost and HTTPPORT at each print.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("back6", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/back6.png"));

            // The report has no data sources; everything it shows comes from these parameters.
            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(paramtr);
            report.RefreshReport();
        }

        private void thirdPay_TextChanged_1(object sender, System.EventArgs e)
        {
            thirdPay_TextChanged(sender, e);
            if (AccSearcher) { double x; double.TryParse(thirdPay.Text, out x); ChangeDgvDof3a(thirdPay, 2, x, Date_ThirdPay.Value.ToString("yyyy-MM-dd HH:mm:ss")); }
        }


        private void label4_Click(object sender, System.EventArgs e)
        {
            if (ItemSearcher && SuitCode.Text != "")
                SelveLor.Welcome.StartForm.myHome.TabMethod("new", "NoteWeddingsSearchBySuitId" + SuitCode.Text, txt_suID.Text);
        }

        private void label13_Click(object sender, System.EventArgs e)
        {
            if (ItemSearcher && SuitCode1.Text != "")
                SelveLor.Welcome.StartForm.myHome.TabMethod("new", "NoteWeddingsSearchBySuitId" + SuitCode1.Text, txt_secondSu.Text);
        }

        private void textBox1_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Confirms delivery to the customer, logs it, and marks the note through delete('T'). The
        /// success bar shows only when delete returns true, but FunBack runs either way once
        /// confirmed.
        /// </summary>
        private void btn_TasleemZaboon_Click(object sender, System.EventArgs e)
        {

              // The reports panel is hidden first so it does not stay over the form during the
              // confirmation.
              P_Reports.Visible = false;
            //حدد فيما إذا المستخدم متأكد من القيام بهدف أم لا
            if (SelveLor.Style.ScreenMessages.GetPanel("تأكيد التسليم للزبون", "هل تودّ التسليم؟", true, true, true, "موافق", "إلغاء"))
            {
                LogData("TasleemZaboon");
                if (note.delete('T')) SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لقد تمت عملية التسليم بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top);
                FunBack(sender, e);
            }
        }

        /// <summary>
        /// The day name shown in lblday3 follows OutDate. The value 10 is passed unchanged to
        /// GetArabicName.
        /// </summary>
        private void OutDate_ValueChanged(object sender, System.EventArgs e)
        {
            lblday3.Text = SelveLor.Global.Functions.GetArabicName(OutDate.Value.DayOfWeek.ToString(),10);

        }

        /// <summary>
        /// The same lookup keeps lblday4 in step with ProfaDate.
        /// </summary>
        private void ProfaDate_ValueChanged(object sender, System.EventArgs e)
        {
            lblday4.Text = SelveLor.Global.Functions.GetArabicName(ProfaDate.Value.DayOfWeek.ToString(), 10);
        }

        /// <summary>
        /// Cancelling sets NoteF to 'C' and saves through saveFun, so the status is stored with the
        /// rest of the form's values.
        /// </summary>
        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {

            P_Reports.Visible = false;
            //حدد فيما إذا المستخدم متأكد من القيام بهدف أم لا
            if (SelveLor.Style.ScreenMessages.GetPanel("تأكيد الإلغاء", "هل تريد الإلغاء؟", true, true, true, "موافق", "إلغاء"))
            {
                LogData("Cancel");
                note.NoteF = 'C';
                // saveFun is called with null sender and args, so it must not rely on them.
                saveFun(null, null);
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لقد تمت عملية الإلغاء بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top);
                FunBack(sender, e);
            }
        }

        /// <summary>
        /// Runs whenever the account id label changes.
        /// </summary>
        private void lbl_AccId_TextChanged(object sender, System.EventArgs e)
        {
            // Phone numbers and address are copied from the account only while adding a note with
            // the account searcher on and an id present. Edits to a stored note keep their own
            // values.
            if (add && AccSearcher && !String.IsNullOrWhiteSpace(lbl_AccId.Text))
            {
                SelveLor.Classes.Accounts AC1 = SelveLor.Classes.Accounts.staticRetreiveAccount(lbl_AccId.Text);
                // A failure while copying the phones is swallowed; the address line after the try
                // still runs.
                try
                {
                    txt_PhoneNO0.Text = AC1.Tel1;
                    phoneNO1.Text = AC1.Tel2;
                    phoneNO2.Text = AC1.Tel3;
                    phoneNO3.Text = AC1.Tel4;
                }
                catch { }
                txt_Address.Text = AC1.AccountAddress;
            }

            // The account's balance is shown only when the second suit box is hidden and an
            // account is set. Otherwise the balance label is hidden.
            if (!txt_secondSu.Visible && !String.IsNullOrWhiteSpace(lbl_AccId.Text))
            {
                L_Raseed.Text = ("الرصيد          " + SelveLor.Classes.Accounts.TotalMoney(lbl_AccId.Text).ToString("0.0"));
                L_Raseed.Visible = true; L_Raseed.BringToFront();
            }
            else L_Raseed.Visible = false;
        }

        /// <summary>
        /// Sends the suit to dry cleaning by setting NoteF to 'D' and saving through saveFun.
        /// </summary>
        private void btn_DryClean_Click(object sender, System.EventArgs e)
        {
            P_Reports.Visible = false;
            if (SelveLor.Style.ScreenMessages.GetPanel("تأكيد الإرسال", "هل تريد إرسالها لدراي كلين؟", true, true, true, "موافق", "إلغاء"))
            {
                LogData("DryClean");
                note.NoteF = 'D';
                saveFun(null, null);
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لقد تمت عملية الإرسال بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top);
                FunBack(sender, e);
            }
        }

        /// <summary>
        /// Marks the return from dry cleaning with NoteF 'F', using the same confirm, save, status
        /// and back steps as the send action.
        /// </summary>
        private void btn_ReturnDryClean_Click(object sender, System.EventArgs e)
        {
            P_Reports.Visible = false;
            if (SelveLor.Style.ScreenMessages.GetPanel("تأكيد الإرسال", "هل تريد إرسالها لدراي كلين؟", true, true, true, "موافق", "إلغاء"))
            {
                LogData("ReturnDryClean");
                note.NoteF = 'F';
                saveFun(null, null);
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لقد تمت عملية الإرسال بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top);
                FunBack(sender, e);
            }
        }

        /// <summary>
        /// Puts the note on hold through delete('P'). The status bar shows only when that call
        /// returns true.
        /// </summary>
        private void btn_Pending_Click(object sender, System.EventArgs e)
        {
            P_Reports.Visible = false;

            //حدد فيما إذا المستخدم متأكد من القيام بهدف أم لا
            if (SelveLor.Style.ScreenMessages.GetPanel("وضع حالة الإنتظار", "تأكيد؟", true, true, true, "موافق", "إلغاء"))
            {
                LogData("Pending");
                if (note.delete('P')) SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لقد تمت العملية بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top);
                FunBack(sender, e);
            }
        }

        private void PP_Resize(object sender, System.EventArgs e)
        {
            // Layout is skipped at zero size, for example while the form is minimised, since there
            // is no width to share out.
            if (PP.Height == 0 || PP.Width == 0)
                return;

            SelveLor.Style.ControlsStyle.HeaderLabelStyle(LLL, Pup);

            // Both calls get the same start, gaps, right edge and ratio array, so each label in
            // the second row lines up with the box of the same position in the first row.
            SelveLor.Style.ControlsStyle.setBoxesBounds
            (todayDate.Top, 20, 5, null, 10, Pup.Width - 10,
            new double[] { 1.0, 0.8, 0.8, 0.8, 0.8, 1.4 },
            new System.Windows.Forms.Control[] { todayDate, cmb_NoteType, txt_Address, txt_PID, txt_PhoneNO0, txt_AccountName });

            SelveLor.Style.ControlsStyle.setBoxesBounds
            (L_Date.Top, 20, 5, null, 10, Pup.Width - 10,
            new double[] { 1.0, 0.8, 0.8, 0.8, 0.8, 1.4 },
            new System.Windows.Forms.Control[] { L_Date, L_NoteType, L_Address, L_PID, L_Phone, L_AccountName });

            // The hidden account id label sits over the account name caption, brought to the
            // front.
            lbl_AccId.Location = L_AccountName.Location;
            lbl_AccId.BringToFront();

            report.Location = Pup.Location;

            // The report viewer spans from the top of Pup to the bottom of P_Main at P_Main's full
            // width.
            report.Height = P_Main.Bottom - Pup.Top;
            report.Width = P_Main.Width;
        }

        /// <summary>
        /// Prints the booking receipt with the same steps as btn_P3_Click, on definition
        /// ExternalImg1. It differs in D0 (manual id), D3 (second phone), D7 (second payment), D10
        /// (description), D11 (suit names), the wedding date as the first date, and D17.
        /// </summary>
        private void btn_P4_Click(object sender, System.EventArgs e)
        {
            if (DontPrint) return;
            System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter> paramtr = null;
            SelveLor.Classes.Notes FK_note = null;

            // As in btn_P3_Click, these stay 0 unless a merged note's amounts are read.
            double plus = 0; double left2 = 0;

            //try to find his asoociated notes
            try
            {

                // The merged note is found and confirmed exactly as for the contract print.
                FK_note = SelveLor.Classes.Notes.retreiveNote2(note.NoteId, lbl_AccId.Text, todayDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat));
                if (FK_note != null)
                    if (!SelveLor.Style.ScreenMessages.GetPanel("", "دمج التقارير", true, true, true, "موافق", "إلغاء"))
                        FK_note = null;
                    else
                    {
                        //get note moneys
                        string ids = String.Format(" (n.noteid = '{0}' AND acc.accountid = '{1}') OR ",
                                       FK_note.NoteId, MySql.Data.MySqlClient.MySqlHelper.EscapeString(lbl_AccId.Text));
                        if (!String.IsNullOrWhiteSpace(ids))
                        {
                            // The trailing "OR " is cut so the single clause can be passed on.
                            ids = ids.Substring(0, ids.Length - 3);
                            var MoneyNotes = SelveLor.Classes.Notes.getMoneyNotesAll(ids);

                            var moneys = MoneyNotes[FK_note.NoteId.ToString()];
                            plus = moneys.Count > 0 ? double.Parse(moneys[0]) : 0;
                            plus += moneys.Count > 1 ? double.Parse(moneys[1]) : 0;
                            plus += moneys.Count > 2 ? double.Parse(moneys[2]) : 0;
                            // left2 is NoteF4 less the merged note's first three amounts, for
                            // example 200 - 50 - 30 = 120.
                            left2 = double.Parse(FK_note.NoteF4) - (moneys.Count > 0 ? double.Parse(moneys[0]) : 0) - (moneys.Count > 1 ? double.Parse(moneys[1]) : 0) - (moneys.Count > 2 ? double.Parse(moneys[2]) : 0);

                        }
                    }
            }
            catch { }


            LogData("Print");
            P_Reports.Visible = false;

            LLL.Visible = false; report.Visible = true; report.BringToFront(); report.Reset();
            // The receipt uses the ExternalImg1 report definition.
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A5_ExternalImg1.rdlc";


            report.Visible = true; report.LocalReport.DisplayName = "وصل حجز";


            SelveLor.Classes.Accounts AC4 = new SelveLor.Classes.Accounts();
            AC4.retreiveAccount(lbl_AccId.Text);

            report.LocalReport.EnableExternalImages = true;

            paramtr = new System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter>();
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", SelveLor.Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D0", (txt_ManualId.Text)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D1", todayDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D2", txt_userstr.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D3", phoneNO1.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D4", txt_userstr.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D5", txt_AccountName.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D6", AC4.BirthDate.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)));

            // D7 is the second payment alone, with the "0" prefix so an empty box prints 0.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D7", double.Parse(("0" + secondPay.Text)).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D8", txt_PhoneNO0.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D9", (txt_Address.Text)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D10", (txt_Desc.Text)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D11", (txt_suID.Text +
                (FK_note != null ? ("," + SelveLor.Classes.Items.retreiveItemString(FK_note.NoteF3)) : ""))));


            // The first date comes from weddingDate rather than ProfaDate.
            string s0 = (weddingDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)), s1 = (OutDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)), s2 = (returnDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat));

            if (FK_note != null)
            {
                string s00 = System.DateTime.Parse(FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[2]).ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s0 != s00) s0 += ("," + s00);
            }

            if (FK_note != null)
            {
                string s00 = System.DateTime.Parse(FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[1]).ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s1 != s00) s1 += ("," + s00);
            }

            if (FK_note != null)
            {
                string s00 = FK_note.NoteDate3.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s2 != s00) s2 += ("," + s00);
            }

            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D12", s0));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D13", s1));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D14", s2));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D15", (double.Parse(("0" + price.Text)) + (FK_note != null ? double.Parse("0" + FK_note.NoteF4) : 0)).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D16", (double.Parse(left.Text) + left2).ToString()));
            // D17 is the first payment plus every merged amount. With a first payment of 100 and
            // merged amounts 50 and 30, it gives 180.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D17", (double.Parse(("0" + firstPay.Text)) + plus).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D18", (double.Parse(left.Text) + left2).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D19", txt_note1.Text.Split('\n')[0] + (FK_note != null ? "," + FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[0].Split('\n')[0] : "")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D20", (txt_note1.Text.Contains('\n') ? txt_note1.Text.Split('\n')[1] : "")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D21", (firstWear.Checked ? "أول" : "ثاني")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("back6", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/back6.png"));

            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(paramtr);
            report.RefreshReport();
        }

        /// <summary>
        /// Prints the rental agreement on definition ExternalImg2, with the same steps as
        /// btn_P4_Click except D1 and D17.
        /// </summary>
        private void btn_P5_Click(object sender, System.EventArgs e)
        {
            if (DontPrint) return;
            System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter> paramtr = null;
            SelveLor.Classes.Notes FK_note = null;

            // `plus1` keeps only the merged note's first amount, which D17 prints.
            double plus = 0; double plus1 = 0; double left2 = 0;

            //try to find his asoociated notes
            try
            {
                FK_note = SelveLor.Classes.Notes.retreiveNote2(note.NoteId, lbl_AccId.Text, todayDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat));
                if (FK_note != null)
                    if (!SelveLor.Style.ScreenMessages.GetPanel("", "دمج التقارير", true, true, true, "موافق", "إلغاء"))
                        FK_note = null;
                    else
                    {
                        //get note moneys
                        string ids = String.Format(" (n.noteid = '{0}' AND acc.accountid = '{1}') OR ",
                                       FK_note.NoteId, MySql.Data.MySqlClient.MySqlHelper.EscapeString(lbl_AccId.Text));
                        if (!String.IsNullOrWhiteSpace(ids))
                        {
                            ids = ids.Substring(0, ids.Length - 3);
                            var MoneyNotes = SelveLor.Classes.Notes.getMoneyNotesAll(ids);

                            var moneys = MoneyNotes[FK_note.NoteId.ToString()];
                            // With amounts "50" and "30", plus1 is 50 and plus ends at 80.
                            plus1 = moneys.Count > 0 ? double.Parse(moneys[0]) : 0;
                            plus = plus1;
                            plus += moneys.Count > 1 ? double.Parse(moneys[1]) : 0;
                            plus += moneys.Count > 2 ? double.Parse(moneys[2]) : 0;
                            left2 = double.Parse(FK_note.NoteF4) - (moneys.Count > 0 ? double.Parse(moneys[0]) : 0) - (moneys.Count > 1 ? double.Parse(moneys[1]) : 0) - (moneys.Count > 2 ? double.Parse(moneys[2]) : 0);


                        }
                    }
            }
            catch { }

            LogData("Print");
            P_Reports.Visible = false;

            LLL.Visible = false; report.Visible = true; report.BringToFront(); report.Reset();
            // The agreement uses the ExternalImg2 report definition.
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Wedding_A5_ExternalImg2.rdlc";


            report.Visible = true; report.LocalReport.DisplayName = "اتفاقية تأجير بدلة";


            SelveLor.Classes.Accounts AC4 = new SelveLor.Classes.Accounts();
            AC4.retreiveAccount(lbl_AccId.Text);

            report.LocalReport.EnableExternalImages = true;

            paramtr = new System.Collections.Generic.List<Microsoft.Reporting.WinForms.ReportParameter>();
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("P_FontName", SelveLor.Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D0", (txt_ManualId.Text)));
            // D1 is the current clock date, not the form's todayDate.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D1", System.DateTime.Now.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D2", txt_userstr.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D3", (phoneNO1.Text)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D4", txt_userstr.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D5", txt_AccountName.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D6", AC4.BirthDate.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)));

            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D7", (double.Parse(("0" + secondPay.Text))).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D8", txt_PhoneNO0.Text));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D9", (txt_Address.Text)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D10", (txt_Desc.Text)));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D11", (txt_suID.Text +
                (FK_note != null ? ("," + SelveLor.Classes.Items.retreiveItemString(FK_note.NoteF3)) : ""))));


            string s0 = (weddingDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)), s1 = (OutDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat)), s2 = (returnDate.Value.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat));

            if (FK_note != null)
            {
                string s00 = System.DateTime.Parse(FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[2]).ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s0 != s00) s0 += ("," + s00);
            }

            if (FK_note != null)
            {
                string s00 = System.DateTime.Parse(FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[1]).ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s1 != s00) s1 += ("," + s00);
            }

            if (FK_note != null)
            {
                string s00 = FK_note.NoteDate3.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat);
                if (s2 != s00) s2 += ("," + s00);
            }

            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D12", s0));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D13", s1));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D14", s2));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D15", (double.Parse(("0" + price.Text)) + (FK_note != null ? double.Parse("0" + FK_note.NoteF4) : 0)).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D16", (double.Parse(left.Text) + left2).ToString()));
            // D17 is the first payment plus only the merged note's first amount. 100 + 50 gives
            // 150.
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D17", (double.Parse(("0" + firstPay.Text)) + plus1).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D18", (double.Parse(left.Text) + left2).ToString()));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D19", txt_note1.Text.Split('\n')[0] + (FK_note != null ? "," + FK_note.NoteBody.Split(SelveLor.Welcome.Globals.GlobalVars.SEP)[0].Split('\n')[0] : "")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D20", (txt_note1.Text.Contains('\n') ? txt_note1.Text.Split('\n')[1] : "")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("D21", (firstWear.Checked ? "أول" : "ثاني")));
            paramtr.Add(new Microsoft.Reporting.WinForms.ReportParameter("back6", "http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/back6.png"));

            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(paramtr);
            report.RefreshReport();
        }

        /// <summary>
        /// The first suit image, index 0, is loaded on mouse down.
        /// </summary>
        private void SuitPic1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            LoadImage(0);
        }

        /// <summary>
        /// The second suit image, index 1, is loaded on mouse down.
        /// </summary>
        private void SuitPic2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            LoadImage(1);
        }

        /// <summary>
        /// The form's components container is disposed only on an explicit dispose, then base
        /// disposal runs.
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
