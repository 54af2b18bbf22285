/*
 * Part of a form for booking wedding suits. It lays out buttons and fields from the user's
 * privileges and the note's status letter, and on the first paint it styles the panels and fills
 * controls from the stored note. It also switches the back, report and print panels, and saves a
 * new note together with its accounting entries. The `note`, `add`, `first`, `store` and
 * `moneytmp` fields are shared between methods. In `addFun`, `store` must be loaded and
 * `note.insert()` must succeed before `SaveLongNote`, `AddMoneyData` and `AddMoneyDgv` run,
 * because those read `store.SDefAccount` and `note.NoteId`.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;


namespace SelveLor.Notes
{
    public partial class NoteWeddings : Form
    {
        /// <summary>
        /// Sets which buttons and fields are visible, and where buttons sit, from the privileges
        /// table, the `add` flag and `note.NoteF`. `addFun` calls it again after a successful
        /// insert, once `add` is false, so the form switches to the layout for viewing a saved
        /// note.
        /// </summary>
        void LoadFirstControl()
        {
            P_Reports.Visible = panel1.Visible = false;
            // Any exception from the privilege lookup is swallowed, so the three buttons keep
            // their current state.
            try
            {
                if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Wedding-Money"].ToString().Equals("T") == false)
                {
                    btn_Del.Visible = false;
                    btn_Del.Tag = "Remove";
                    btn_Cancel.Visible = false;
                    btn_Cancel.Tag = "Remove";
                    btn_ReturnBack.Visible = false;
                    btn_ReturnBack.Tag = "Remove";
                }
            }
            catch
            { }
            if (AccSearcher && SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Wedding-Money-Add"].ToString() == "T")
            {
                // Inside this branch `AccSearcher` is true, so all five payment controls become
                // enabled.
                firstPay.Enabled = secondPay.Enabled = thirdPay.Enabled = Date_SecPay.Enabled = Date_ThirdPay.Enabled = AccSearcher;
            }

            // These four status buttons start hidden in every mode; only the `NoteF` branches
            // below list some of them again for `ArrangeButtons`.
            btn_Cancel.Visible = false;
            btn_TasleemZaboon.Visible = false;
            btn_DryClean.Visible = false;
            btn_Pending.Visible = false;
            if (add)
            {
                btn_SendSms.Visible = false;
                btn_SendSms.Tag = "Remove";
                LLL.Text = "حجز بدلة جديد";
                ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 20, btn_Add, btn_Print, btn_Back);
            }
            else
            {
                btn_SendSms.Tag = null;
                btn_Add.Visible = false;
                btn_SendSms.Visible = true;
                btn_ReturnBack.Visible = false;
                btn_Save.Visible = false;
                LLL.Text = string.Format("حجز بدلة رقم {0}", note.NoteId);

                // The status letter decides the button set. 'D' adds `btn_ReturnDryClean`. 'N' and
                // 'C' get the dry-clean, hand-over, pending and cancel buttons. 'T' and 'P' get
                // `btn_ReturnBack`. Any other letter gets the hand-over, pending and cancel
                // buttons but not dry-clean.
                if (note.NoteF == 'F') ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 10, btn_Save, btn_Print, btn_Del, btn_SendSms, btn_Back);
                else if (note.NoteF == 'D') ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 10, btn_Save, btn_Print, btn_Del, btn_SendSms, btn_ReturnDryClean, btn_Back);
                else if (note.NoteF == 'N' || note.NoteF == 'C') ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 10, btn_Save, btn_Print, btn_Del, btn_SendSms, btn_DryClean, btn_TasleemZaboon, btn_Pending, btn_Cancel, btn_Back);
                else if (note.NoteF == 'T' || note.NoteF == 'P') ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 10, btn_Save, btn_Print, btn_Del, btn_SendSms, btn_ReturnBack, btn_Back);
                else ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 10, btn_Save, btn_Print, btn_Del, btn_SendSms, btn_TasleemZaboon, btn_Pending, btn_Cancel, btn_Back);


                // `NoteF8` stores the flag as text, and only a case-insensitive "true" ticks
                // `firstWear`.
                if (note.NoteF8.ToLower().Equals("true"))
                {
                    firstWear.Checked = true;
                }
                else
                {
                    firstWear.Checked = false;
                }
            }
            // Without the "Wedding-Money-Add" privilege, the price, payment and two of the date
            // rows are hidden, as are save, delete and print. `DontPrint` also makes `saveReport`
            // return at once.
            if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Wedding-Money-Add"].ToString().Equals("T") == false)
            {
                OutDate.Visible = label10.Visible = label20.Visible = ProfaDate.Visible = label5.Visible = label6.Visible = label9.Visible = label8.Visible = price.Visible = firstPay.Visible = secondPay.Visible = thirdPay.Visible = label1.Visible = label2.Visible = Date_SecPay.Visible = lblday3.Visible = lblday4.Visible = Date_ThirdPay.Visible = false;
                btn_Del.Visible = false;
                btn_ReturnBack.Visible = false;
                btn_Save.Visible = false;
                btn_Print.Visible = false;
                btn_Print.Tag = "Remove";
                ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 10, btn_SendSms, btn_Back);
                DontPrint = true;
            }
            else
            {
                //عرض التواريخ التي يراها الزبون
                {
                    // The option is read as four dash-separated flags for the wedding, return, out
                    // and `ProfaDate` rows, in that order. For example, "Y-N-Y-Y" hides only the
                    // return date row. If there are fewer than four parts, the index error is
                    // swallowed, and the rows assigned before it keep their new visibility.
                    string wedDatesVis = Classes.Database.SystemOptions.GetVal("Wedding-Dates-Visible");
                    try
                    {
                        string[] arr = wedDatesVis.Split('-');
                        lblday1.Visible = label7.Visible = weddingDate.Visible = arr[0] == "Y";
                        lblday2.Visible = label19.Visible = returnDate.Visible = arr[1] == "Y";
                        lblday3.Visible = label10.Visible = OutDate.Visible = arr[2] == "Y";
                        lblday4.Visible = label20.Visible = ProfaDate.Visible = arr[3] == "Y";
                    }
                    catch { }
                }
            }
            // The form is locked for `islog`, or for an existing note whose "Wedding-Can-Edit"
            // value is exactly "F". Every `CustomButton` directly inside `PP` except `btn_Back` is
            // hidden, and the photo and money buttons are disabled.
            if (islog || (!add && SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Wedding-Can-Edit"].ToString().Equals("F")))
            {
                foreach (Control cc in PP.Controls)
                {
                    if (cc is CustomButton)
                    {
                        if (cc == btn_Back) continue;
                        cc.Visible = false;
                        cc.Tag = "Remove";
                    }
                }
                ControlsStyle.ArrangeButtons((P_Main.Right - btn_Save.Width), btn_Save.Top, 20, btn_Back);
                btn_UploadPhotoCamera.Enabled = false;
                btn_DelPhoto.Enabled = false;
                btn_AddMoney.Enabled = false;
            }
        }

        /// <summary>
        /// Paint fires many times, so the `first` flag limits the styling and loading of note data
        /// to the first paint; it is cleared at the end of the block.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (first)
            {
                PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(Pup, 1);
                ControlsStyle.PanelBackground(P_Phones, 1);
                ControlsStyle.PanelBackground(P_Reports, 1);
                ControlsStyle.PanelBackground(P3, 1);
                ControlsStyle.PanelBackground(P4, 1);
                ControlsStyle.PanelBackground(P5, 1);
                ControlsStyle.PanelBackground(P6, 1);
                ControlsStyle.PanelBackground(P_DefMoney, 1);
                ControlsStyle.PanelBackground(P_Main, 1);
                ControlsStyle.PanelBackground(P_Money, 1);
                ControlsStyle.PanelBackground(PRight, 1);
                ControlsStyle.PanelBackground(panel4, 1);
                ControlsStyle.PanelBackground(P_Others, 1);
                ControlsStyle.PanelBackground(panel1, 1);
                ControlsStyle.FormatDgv(dgv, false, false, false, true, 1, false, RightToLeft.Yes);


                L_Raseed.Font = ControlsStyle.coconFont[6];
                LLL.Font = ControlsStyle.coconFont[5];
                LLL.BackColor = Color.White;
                LLL.ForeColor = ControlsStyle.getColor(0, 0);



                if (note != null)
                {

                    // `NoteF1` holds phone numbers joined by `SEP`. The first goes to
                    // `txt_PhoneNO0` and part i goes to the control named "phoneNO" + i in
                    // `P_Phones`. For example, three parts fill `txt_PhoneNO0`, `phoneNO1` and
                    // `phoneNO2`.
                    if (note.NoteF1.Contains(SelveLor.Welcome.Globals.GlobalVars.SEP))
                    {
                        string[] arr = note.NoteF1.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                        txt_PhoneNO0.Text = arr[0];
                        for (int i = 1; i < arr.Length; i++)
                            P_Phones.Controls["phoneNO" + i.ToString()].Text = arr[i];
                    }
                    else
                        txt_PhoneNO0.Text = note.NoteF1;


                    // `NoteF6` is either an amount alone or an amount, `SEP`, then a date. When
                    // the amount parses as 0, the picker is set to now instead of to the stored
                    // date. Without `SEP`, only the amount is shown and the picker is left as it
                    // is.
                    if (note.NoteF6.Contains(SelveLor.Welcome.Globals.GlobalVars.SEP))
                    {
                        string[] arr = note.NoteF6.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                        secondPay.Text = arr[0];
                        double v = 0;
                        if (double.TryParse(secondPay.Text, out v) && v == 0)
                            Date_SecPay.Value = DateTime.Now;
                        else
                            Date_SecPay.Value = DateTime.Parse(arr[1]);
                    }
                    else
                        secondPay.Text = note.NoteF6;



                    // `NoteF7` holds the third payment in the same format as `NoteF6` holds the
                    // second.
                    if (note.NoteF7.Contains(SelveLor.Welcome.Globals.GlobalVars.SEP))
                    {
                        string[] arr = note.NoteF7.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                        thirdPay.Text = arr[0];
                        double v = 0;
                        if (double.TryParse(thirdPay.Text, out v) && v == 0)
                            Date_ThirdPay.Value = DateTime.Now;
                        else
                            Date_ThirdPay.Value = DateTime.Parse(arr[1]);
                    }
                    else
                        thirdPay.Text = note.NoteF7;





                    getImagesFromServer();
                }




                // In add mode `note` is null, so the first line throws and everything up to the
                // tooltip is skipped. The checkboxes then keep their designer values.
                try
                {

                    checkBox1.Checked = Convert.ToBoolean(note.NoteF11);
                    checkBox2.Checked = Convert.ToBoolean(note.NoteF12);
                    // `NoteF13` is either a bare boolean or a boolean followed by five
                    // `SEP`-separated texts for `txt_Other1` to `txt_Other4` and `txt_PID`. Fewer
                    // parts throw, and the remaining fields and the tooltip are skipped.
                    if (note.NoteF13.Contains(SelveLor.Welcome.Globals.GlobalVars.SEP) == false)
                    {
                        checkBox3.Checked = Convert.ToBoolean(note.NoteF13);
                    }
                    else
                    {
                        string[] insurance = note.NoteF13.Split(SelveLor.Welcome.Globals.GlobalVars.SEP);
                        checkBox3.Checked = Convert.ToBoolean(insurance[0]);
                        txt_Other1.Text = insurance[1];
                        txt_Other2.Text = insurance[2];
                        txt_Other3.Text = insurance[3];
                        txt_Other4.Text = insurance[4];
                        txt_PID.Text = insurance[5];
                    }

                    btn_SendSms.SetTooTip("Send Sms");
                }
                catch { }

                if (!add && AccSearcher) FillMoney();

                // `lbl_DefMoneyBox` holds the account id that `AddMoneyDgv` uses as the cash side
                // of payments. It and its display string come from the current user only when the
                // text box is still blank.
                if (string.IsNullOrWhiteSpace(txt_DefMoneyStr.Text))
                {
                    txt_DefMoneyStr.Enabled = false;
                    txt_DefMoneyStr.Text = Classes.Accounts.RetreiveAccountString(Global.UserParameter.CurrentUser.DefMoneyBox);
                    lbl_DefMoneyBox.Text = Global.UserParameter.CurrentUser.DefMoneyBox;
                    txt_DefMoneyStr.Enabled = true;
                }

                // Clearing `first` keeps later repaints from reloading the note over the user's
                // edits.
                first = false;
                txt_AccountName.Focus();
            }
        }
        /// <summary>
        /// Back closes one layer per click: the report and option panels first, then the report
        /// view, and only then the whole tab.
        /// </summary>
        private void FunBack(object sender, EventArgs e)
        {
            if (panel1.Visible || P_Reports.Visible)
            {
                panel1.Visible = P_Reports.Visible = false;
            }
            else if (report.Visible)
            {
                report.Visible = false;
                LLL.Visible = true;
            }           
            else Welcome.StartForm.myHome.TabClose();
        }
        /// <summary>
        /// Toggles the report options panel above the print button, centred on it. For example,
        /// with `btn_Print.Left` 400, width 100 and a panel width of 300, Left is 400 - (300 - 100)
        /// / 2 = 300.
        /// </summary>
        private void saveReport(object sender, EventArgs e)
        {
            if (DontPrint) return;
            panel1.Visible = false;
            if (P_Reports.Visible)
            {
                P_Reports.Visible = false;
            }
            else
            {
                P_Reports.Top = btn_Print.Top - P_Reports.Height - 5;
                P_Reports.Left = btn_Print.Left - (P_Reports.Width - btn_Print.Width) / 2;
                P_Reports.BringToFront();
                P_Reports.Visible = true;
            }
        }

        /// <summary>
        /// Returns true when saving must be blocked. This can only happen when `ItemSearcher` is
        /// set and "Sell-Price-Unlimited" is "F". The minimum `sellprice` for the item in the
        /// user's `MinPriceList` is fetched, and an empty result blocks nothing. For example, a
        /// price of 80 against a minimum of 100 is blocked with a status message. An unparseable
        /// price counts as 0.
        /// </summary>
        bool CheckSellPrivilege()
        {
            if (ItemSearcher && SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Sell-Price-Unlimited"].ToString().Equals("F"))
            {
                double price2 = 0;
                double.TryParse(price.Text, out price2);
                string itId = SuitCode.Text;
                string priceLevel = Global.UserParameter.CurrentUser.MinPriceList;
                string minPrice = Global.Functions.GetVal3("MIN(sellprice)", "itemsprices", "pricelistid = '" + MySqlHelper.EscapeString(priceLevel ?? "") + "' AND itemid = '" + MySqlHelper.EscapeString(itId ?? "") + "'");
                if(string.IsNullOrWhiteSpace(minPrice)==false)
                {
                    double mp = 0;
                    double.TryParse(minPrice, out mp);
                    if (price2 < mp)
                    {
                        ControlsStyle.StatusBarStyle(PP, "لا يمكن ان يكون سعر الصنف اقل من " + mp.ToString(), true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Runs the checks in order and stops at the first failure, showing its message. The
        /// external error strings come first, then the account, suit, money box and store, then the
        /// store revenue account and amounts, the price floor and the stock.
        /// </summary>
        void addFun(object sender, EventArgs e)
        {
            P_Reports.Visible = false;
            if (!string.IsNullOrWhiteSpace(WeddingErrorString))
                ControlsStyle.StatusBarStyle(PP, WeddingErrorString, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else if (!string.IsNullOrWhiteSpace(Wedding1ErrorString))
                ControlsStyle.StatusBarStyle(PP, Wedding1ErrorString, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else if (!string.IsNullOrWhiteSpace(ReturnErrorString))
                ControlsStyle.StatusBarStyle(PP, ReturnErrorString, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else if ((AccSearcher && lbl_AccId.Text == "") || txt_AccountName.Text == "")
                ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعبئة اسم الشخص", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else if (ItemSearcher && SuitCode.Text == "")
                ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعبئة اسم البدلة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else if (!test && txt_suID.Text == "")
                ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من تعبئة رقم البدلة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else if (string.IsNullOrWhiteSpace(lbl_DefMoneyBox.Text))
                ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد الصندوق النقدي", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else if (string.IsNullOrWhiteSpace(lbl_StoreId.Text))
                ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من المخزن", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
            else
            {
                // The store is kept in a field because `AddMoneyData` later credits
                // `store.SDefAccount`.
                store = Classes.Stores.retreiveStore(int.Parse(lbl_StoreId.Text));
                if (store == null || string.IsNullOrWhiteSpace(store.SDefAccount))
                {
                    ControlsStyle.StatusBarStyle(PP, "الرجاء التأكد من حساب ايرادات المخزن", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
                }
                else if (!price.Text.Trim().Equals("") && !firstPay.Text.Trim().Equals("") && !secondPay.Text.Trim().Equals("") && !thirdPay.Text.Trim().Equals(""))
                {
                    if (CheckSellPrivilege()) return;

                    // Unless negative stock is allowed, the main suit, and the second suit if one
                    // is chosen, must each have a free quantity above 0.
                    if (ItemSearcher && !NegQuantity)
                    {
                        double free = Classes.InvoicesDet.FreeQuantityItem(SuitCode.Text, 0, "", "", "", "");
                        if (free <= 0)
                        {
                            ControlsStyle.StatusBarStyle(PP, "لا يوجد كمية كافية من الصنف " + txt_suID.Text, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
                            return;
                        }

                        if (!string.IsNullOrWhiteSpace(SuitCode1.Text))
                        {
                            free = Classes.InvoicesDet.FreeQuantityItem(SuitCode1.Text, 0, "", "", "", "");
                            if (free <= 0)
                            {
                                ControlsStyle.StatusBarStyle(PP, "لا يوجد كمية كافية من الصنف " + txt_secondSu.Text, true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
                                return;
                            }
                        }
                    }
                    // A new note starts with status 'N' and is filled from the form. The records
                    // saved after the insert all need the `NoteId` that the insert produces.
                    note = new Classes.Notes('N');
                    getDataFromFields();
                    if (note.insert())
                    {
                        SaveLongNote();
                        // `AddMoneyData` returns true only when `AccSearcher` is set, so the
                        // payment rows are written only after the rental entry.
                        if (AddMoneyData()) AddMoneyDgv();
                        if (AccSearcher) FillMoney();
                        if (orderEmployee != null && Classes.Database.SystemOptions.GetVal("Order-Emp-RelationShip") == "Y")
                            orderEmployee.Save(0, note.NoteId.ToString());
                        putImagesOnServer();
                        try
                        {
                            // The signature bitmap is written under the new note id. Any failure,
                            // such as a null bitmap, is ignored.
                            bmp.Save(@"UserFiles//TempFiles//MySign" + note.NoteId.ToString() + ".png");
                        }
                        catch { }
                        // `add` must be false before `LoadFirstControl` runs, so that it uses the
                        // layout for a saved note.
                        add = false;


                        // Without the "T" edit privilege, the form is cleared for another booking.
                        // Otherwise it stays on the saved note.
                        if (SelveLor.Welcome.Globals.GlobalVars.PrivilegesTable["Wedding-Can-Edit"].ToString() != "T")
                        {
                            clearFields();
                            note = null;
                        }
                        else
                            LoadFirstControl();
                        ControlsStyle.StatusBarStyle(PP, "تمت عملية الاضافة بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
                    }
                    else
                        ControlsStyle.StatusBarStyle(PP, "لقد حدث خطأ اثناء عملية الاضافة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);
                }
                else
                    ControlsStyle.StatusBarStyle(PP, "تأكد من قيم المبلغ والدفعات المدخلة", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000);

            }
        }

        /// <summary>
        /// The first pass deletes rows whose payment is 0, walking backwards so that `RemoveAt`
        /// does not shift rows that have not been visited. The second pass groups the remaining
        /// rows by the `MoneyId` in cell 0, and all rows with id 0 merge into one new record. Each
        /// row adds its payment from cell 2 as a negative entry on the customer account. A
        /// balancing positive entry for the group's total then goes to the money box. For example,
        /// new rows of 50 and 30 give one record with -50, -30 and +80.
        /// </summary>
        void AddMoneyDgv()
        {

            if (!AccSearcher) return;
            Dictionary<long, Classes.Money> MyMoney;
            Classes.Money mo;
            Classes.MoneyDet md;
            for (int i = dgv.Rows.Count - 1; i >= 0; i--)
            {
                if(double.Parse(dgv.Rows[i].Cells["الدفعة"].Value.ToString())==0)
                {
                    string moID = dgv.Rows[i].Cells["MoneyId"].Value.ToString();
                    string detID = dgv.Rows[i].Cells["DetId"].Value.ToString();
                    dgv.Rows.RemoveAt(i);
                    DeleteRow(moID, detID);
                }
            }

            MyMoney = new Dictionary<long, Classes.Money>();

            for (int i = 0; i < dgv.Rows.Count; i++)
            {

                // Rows with an empty `MoneyId` cell are skipped.
                if (dgv.Rows[i].Cells[0].Value.ToString().Equals("")) continue;
                md = new Classes.MoneyDet();
                md.theAccountId = lbl_AccId.Text;
                md.MoneyNeg = Double.Parse(dgv.Rows[i].Cells[2].Value.ToString());
                md.MoneyId = Int64.Parse(dgv.Rows[i].Cells[0].Value.ToString());
                if (md.MoneyId != 0)
                {
                    mo = Classes.Money.retreiveMoney(md.MoneyId, Classes.Database.MySQLClass.cmd1, "money", "moneydet", 0L);
                    mo.MoneyDetailList.Clear();
                }
                else
                {
                    mo = new Classes.Money();
                    mo.MoneyString = "دفعة استئجار";
                    mo.MoneyType = Global.Enums.MoneyType.ByHand.ToString();
                }
                mo.MoneyDate = DateTime.Parse(dgv.Rows[i].Cells[1].Value.ToString());
                // The date is kept to the minute with the seconds set to 1, while `AddMoneyData`
                // stamps the rental entry with 0 seconds.
                mo.MoneyDate = mo.MoneyDate.Date + new TimeSpan(mo.MoneyDate.TimeOfDay.Hours, mo.MoneyDate.TimeOfDay.Minutes, 1);
                // For each id only the first row's `Money` object, and so its date, is kept. Later
                // rows only add their details to it.
                if (!MyMoney.ContainsKey(md.MoneyId)) MyMoney.Add(md.MoneyId, mo);
                MyMoney[md.MoneyId].MoneyDetailList.Add(md);


            }
            foreach (KeyValuePair<Int64, Classes.Money> me in MyMoney)
            {
                double nSum = 0;
                foreach (Classes.MoneyDet t in me.Value.MoneyDetailList)
                {
                    nSum += t.MoneyNeg;
                }
                md = new Classes.MoneyDet();
                md.theAccountId = lbl_DefMoneyBox.Text;
                md.MoneyPos = nSum;
                md.MoneyId = me.Value.MoneyId;
                me.Value.MoneyDetailList.Add(md);
                me.Value.FileId = note.NoteId;


                // Id 0 means the record is new and is inserted. Any other id updates the stored
                // record whose details were cleared above.
                if (me.Key == 0) me.Value.Insert(Classes.Database.MySQLClass.cmd1, "money", "moneydet");
                else me.Value.Update(null, "money", "moneydet");


            }

        }

        /// <summary>
        /// Builds the rental entry in `moneytmp`, which is reused across saves. Its details are
        /// cleared first so that a second save replaces them rather than adding more. Detail 0 puts
        /// the price as a positive amount on the customer account. Detail 1 puts the same amount as
        /// a negative on the store revenue account. For a 'C' note it goes on the customer account
        /// instead, and both details are marked "Closed". With `CurrVal` 1, a price of 250 gives
        /// +250 and -250. Once `AccSearcher` passes, the method returns true.
        /// </summary>
        bool AddMoneyData()
        {

            if (!AccSearcher) return false;
            if (moneytmp == null) moneytmp = new Classes.Money();
            moneytmp.MoneyDetailList.Clear();
            moneytmp.MoneyString = "حركة استئجار"+(note.NoteF=='C'?" - ملغي":"");
            moneytmp.CurrId = 1;
            moneytmp.MoneyHand = txt_ManualId.Text;
            moneytmp.MoneyNotes2 = txt_LongNote.Text.Trim();
            // Each non-blank short note is appended on its own line after the long note.
            if (string.IsNullOrWhiteSpace(txt_note1.Text) == false) moneytmp.MoneyNotes2 = moneytmp.MoneyNotes2 + Environment.NewLine + txt_note1.Text.Trim();
            if (string.IsNullOrWhiteSpace(txt_note2.Text) == false) moneytmp.MoneyNotes2 = moneytmp.MoneyNotes2 + Environment.NewLine + txt_note2.Text.Trim();
            moneytmp.MoneyDate = todayDate.Value.Date + new TimeSpan(todayDate.Value.TimeOfDay.Hours, todayDate.Value.TimeOfDay.Minutes, 0);
            // The user id is set only while it is still 0. It is taken from `lbl_userid` when that
            // label has text, otherwise from the current user.
            if (moneytmp.MoneyUserId == 0)
                moneytmp.MoneyUserId = lbl_userid.Text == "" ? Global.UserParameter.CurrentUser.UserId : int.Parse(lbl_userid.Text);
            moneytmp.CurrVal = 1;
            moneytmp.MoneyPrjId = long.Parse(Global.UserParameter.CurrentUser.DefProject);
            moneytmp.FileId = note.NoteId;
            Classes.MoneyDet md = new Classes.MoneyDet();
            md.theAccountId = lbl_AccId.Text;
            md.MoneyPos = Double.Parse(price.Text) * moneytmp.CurrVal;
            md.MoneyNeg = 0;
            md.MoneyDetString = cmb_NoteType.SelectedItem != null ? cmb_NoteType.SelectedItem.ToString() : "";
            md.MoneyDetType = note.NoteF == 'C' ? "Closed" : "";
            moneytmp.MoneyDetailList.Insert(0, md);

            md = new Classes.MoneyDet();
            md.theAccountId = note.NoteF == 'C' ? lbl_AccId.Text : store.SDefAccount;
            md.MoneyPos = 0;
            md.MoneyNeg = Double.Parse(price.Text) * moneytmp.CurrVal;
            md.MoneyDetString = cmb_NoteType.SelectedItem != null ? cmb_NoteType.SelectedItem.ToString() : "";
            md.MoneyDetType = note.NoteF=='C'?"Closed":"";
            moneytmp.MoneyDetailList.Insert(1, md);

            
            
            // `MoneyId` 0 means the entry has not been saved yet, so it is inserted with its type,
            // active flag and insert time. Otherwise the existing entry is updated.
            if (moneytmp.MoneyId == 0)
            {
                moneytmp.MoneyType = Global.Enums.MoneyType.ByHand.ToString();
                moneytmp.isActive = 'Y';
                moneytmp.MoneyInsertDate = DateTime.Now;
                moneytmp.Insert(Classes.Database.MySQLClass.cmd1, "money", "moneydet");
            }
            else
            {
                moneytmp.Update(null, "money", "moneydet");
            }
            return true;
        }

        /// <summary>
        /// Loads the "Wedding" data row for this note id, or creates one if none exists. It then
        /// writes `txt_LongNote` into `data1` and calls `replace()`.
        /// </summary>
        void SaveLongNote()
        {
            Classes.InvoicesData iid = Classes.InvoicesData.retreiveInvoicesData(note.NoteId.ToString(), "Wedding", "");
            if (iid == null) iid = new Classes.InvoicesData();
            iid.theInvoiceId = note.NoteId.ToString();
            iid.IType = "Wedding";
            iid.data1 = txt_LongNote.Text;
            iid.replace();
        }

    }



}
