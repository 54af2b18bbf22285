/*
 * Edits one hand-entered accounting entry: a header (statement, currency and rate, project or
 * manual number, date) plus debit/credit rows shown by a VerticalScroller of ByHandControl rows
 * inside P3. The constructor picks the Money to show (a handed-over clone, a new one, or one read
 * by id), and the first paint styles the form and calls InitScroller, which turns stored
 * base-currency amounts into entry-currency amounts for display. Saving reads the rows back from
 * the scroller, multiplies by the rate, checks balance and can rebuild a two-row entry into a
 * three-row tax entry before inserting or updating. The zero-size buttons SAVECLK and button1 are
 * dispatch points whose Tag selects autofill, save-and-navigate or scroll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Orders.OrderFunction;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using SystemOptions = SelveLor.Classes.Database.SystemOptions;
using MySQLClass = SelveLor.Classes.Database.MySQLClass;


namespace SelveLor.Money.MByHand
{
    public partial class ByHand : Form, IMessageFilter
    {

        /// <summary>
        /// SysDec is the Decimal-Places option as text; DecimalPlaces is the numeric format string
        /// built from it in the constructor and used for every total shown.
        /// </summary>
        string SysDec = "1", DecimalPlaces = "0.0";

        /// <summary>
        /// The entry being edited; the constructor always assigns it, and btn_Delete_Click replaces
        /// it with an empty one after a database delete.
        /// </summary>
        Classes.Money money = null;
        public const int _Add = 0, _Edit = 1;
        /// <summary>
        /// Decides between Insert and Update in btn_Save_Click and blocks printing while it is
        /// _Add.
        /// </summary>
        private int formType;
        private VerticalScroller vscroll;
        /// <summary>
        /// Set by the first PP_Paint; until then PP_Resize does not read rows back, because vscroll
        /// does not exist yet.
        /// </summary>
        private bool isNotFirstTime = false;
        bool secPaint = false;
        /// <summary>
        /// When true in _Edit mode, btn_Save_Click refuses to save; set from the ByHand-Re-Save
        /// privilege.
        /// </summary>
        bool ReSaveMoney = false;
        /// <summary>
        /// Raised by any failed check in btn_Save_Click so SAVECLK_Click can skip its follow-up
        /// navigation; SAVECLK_Click clears it in its finally block.
        /// </summary>
        bool err = false;
        Orders.TabControl MyTabControl;
        Orders.OrderFunction.Image_Functions imageController;

        /// <summary>
        /// Read once per form; it switches txt_Project between a project lookup (id in lbl_Project)
        /// and free text stored in MoneyHand.
        /// </summary>
        bool IsProject = SystemOptions.GetVal("isActive-Projects") == "Y";

        /// <summary>
        /// MoneyId of an entry handed over through GlobalVars.DnotUseThisMoney; used as the key
        /// into GlobalVars.AndDic, which is marked Saved on save or cleared on Back.
        /// </summary>
        long AndId = 0;

        public ByHand(
            int formType = _Add,
            string moneyId1 = ""
            )
        {
            this.InitializeComponent();
            // The filter stays registered for the whole application thread, so PreFilterMessage
            // sees every message posted on it, not only this form's.
            Application.AddMessageFilter(this);

            imageController = new Image_Functions(lvImages, lv_files, btn_AddImage, btnDeleteSelectedImage);

            // SysDec must parse as an int in the next line; a non-numeric option throws here and
            // the form is never built.
            txt_Curr2.Tag = SystemOptions.GetVal("Currency-Accuracy"); ; SysDec = SystemOptions.GetVal("Decimal-Places");
            // For values above 1 the format gets that many zeros, e.g. 3 gives "0.000"; for 0 or 1
            // it stays "0.0".
            if (int.Parse(SysDec) > 1) { DecimalPlaces = "0."; for (int I = 0; I < int.Parse(SysDec); I++) DecimalPlaces = DecimalPlaces + "0"; }


            long MId;
            MId = 0;
            // An empty id keeps MId at 0, which only matters in _Edit mode.
            if (!moneyId1.Equals("")) { MId = Int64.Parse(moneyId1); }
            setFormType(formType);

            // A handed-over entry wins over formType; it is cloned and the global is set to null,
            // so it is used only once.
            if (GlobalVars.DnotUseThisMoney != null)
            {
                AndId = GlobalVars.DnotUseThisMoney.MoneyId;
                money = (Classes.Money)GlobalVars.DnotUseThisMoney.Clone();
                GlobalVars.DnotUseThisMoney = null;
                LoadMoney();
            }
            else if (formType == _Add)
            {
                money = new Classes.Money();
                // A default currency of "0" leaves all three currency fields empty, so
                // btn_Save_Click will stop at the missing currency id.
                if (!Global.UserParameter.CurrentUser.DefCurrency.Equals("0"))
                {
                    Currency cu = new Currency(); cu.retreiveCurrency(Int64.Parse(Global.UserParameter.CurrentUser.DefCurrency));
                    txt_Curr1.Text = cu.CurrString;
                    lbl_Curr1.Text = cu.CurrId.ToString();
                    txt_Curr2.Text = cu.CurrVal.ToString(Vars.CurrencyAccuracy);
                }
                if (IsProject)
                {
                    lbl_Project.Text = money.MoneyPrjId.ToString();

                    txt_Project.Text = Functions.GetVal("projectstring", "projects", "projectid", money.MoneyPrjId.ToString());
                }

                // A salary account left in GlobalVars pre-fills two rows: that account with a
                // credit of 1 and account 510; the global is emptied so the next new form is not
                // pre-filled again.
                if (!string.IsNullOrWhiteSpace(GlobalVars.ByHandSalaryAcc))
                {
                    txt_MoneyString.Text = "راتب شهر " + DateTime.Now.ToString("MM-yyyy");
                    MoneyDet mmd1 = new MoneyDet();
                    mmd1.theAccountId = GlobalVars.ByHandSalaryAcc;
                    GlobalVars.ByHandSalaryAcc = string.Empty;

                    mmd1.MoneyNeg = 1;
                    money.MoneyDetailList.Add(mmd1);
                    MoneyDet mmd2 = new MoneyDet();
                    mmd2.theAccountId = "510";
                    money.MoneyDetailList.Add(mmd2);
                }
            }

            else if (formType == _Edit)
            {
                // Unlike the other branches this reads the entry from the database tables money
                // and moneydet by MId.
                money = Classes.Money.retreiveMoney(MId, MySQLClass.cmd1, "money", "moneydet");
                LoadMoney();
            }




            LoadLang();
            // Language 2 mirrors the whole layout left to right via ConvertLTR.
            if (GlobalVars.languageID == 2) this.ConvertLTR(PP);

            // The tab control is sized to P_Main and hosts P2 (rows) and PImages (attachments),
            // which the designer places on top of each other.
            MyTabControl = new Orders.TabControl()
            {
                Size = P_Main.Size,
                Left = 0,
                Top = 0
            };
            P_Main.Controls.Add(MyTabControl);

            MyTabControl.AddItemToTab(P2, "الرئيسية");
            MyTabControl.AddItemToTab(PImages, "المرفقات");


        }
        void setFormType(int _formType)
        {
            // A value other than _Add or _Edit leaves formType unchanged.
            switch (_formType)
            {
                case _Add:
                    formType = _Add;
                    break;
                case _Edit:
                    formType = _Edit;
                    // Any ByHand-Re-Save privilege starting with F forbids saving again once the
                    // entry exists.
                    if (GlobalVars.PrivilegesTable["ByHand-Re-Save"].ToString().StartsWith("F"))
                        ReSaveMoney = true;
                    break;
            }
        }
        /// <summary>
        /// Copies money into the header fields only; the rows are loaded later by InitScroller on
        /// first paint.
        /// </summary>
        private void LoadMoney()
        {
            txt_MoneyString.Text = money.MoneyString;
            txt_Date1.Value = money.MoneyDate;
            txt_Curr2.Text = money.CurrVal.ToString(Vars.CurrencyAccuracy);
            lbl_Curr1.Text = money.CurrId.ToString();
            Currency cu = new Currency(); cu.retreiveCurrency(money.CurrId);
            txt_Curr1.Text = cu.CurrString;

            Projects prj = new Projects();
            prj.retreiveProject(money.MoneyPrjId);

            if (IsProject)
            {
                lbl_Project.Text = money.MoneyPrjId.ToString();
                txt_Project.Text = prj.ProjectString;
            }
            else
            {
                // Without projects the same text box carries the manual number held in MoneyHand.
                txt_Project.Text = money.MoneyHand;
            }
        }
        private void PP_Paint(object sender, PaintEventArgs e)
        {

            // The styling, lookup wiring, scroller creation and image download run once; later
            // paints only return focus to the statement box the second time.
            if (!isNotFirstTime)
            {
                isNotFirstTime = true;
                PP.BackColor = ControlsStyle.getColor(0, 0);
                ControlsStyle.PanelBackground(P_Main, 1, 4);
                ControlsStyle.PanelBackground(P1, 1, 4);
                ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "DateTime");
                ControlsStyle.PanelBackground(P2, 1, 4);
                ControlsStyle.PanelBackground(PTotal, 1, 4);
                ControlsStyle.HeaderLabelStyle(LLL, P1);
                lvImages.BackColor = ControlsStyle.getColor(1, 20);
                LineLabel.Width = 2;
                // The arrow images are loaded from paths relative to the working directory, so a
                // missing file throws here.
                Scroll_U.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");
                // Attaches a lookup to the currency box, passing txt_Curr2 and lbl_Curr1 along;
                // lbl_Curr1 changes drive lbl_Curr1_TextChanged.
                new SelveLor.Classes.A_Searcher(P1, PP, txt_Curr1, txt_Curr2, lbl_Curr1, txt_Curr1, "CurrVal", 4, 4, 0, false, false, true, false);
                if (IsProject)
                    new Classes.A_Searcher(P1, PP, txt_Project, lbl_Project, lbl_Project, txt_Project, "Project", 4, 4, 0, false, false, true, false);
                else
                    label22.Text = "الرقم اليدوي";
                InitScroller();

                // Attachments are fetched only for an entry that already has a database id.
                if (money != null && money.MoneyId != 0) imageController.getImagesFromServer(money, "ByHand");
                txt_MoneyString.Focus();
            }
            else if (!secPaint)
            {
                secPaint = true;
                txt_MoneyString.Focus();
            }
        }
        /// <summary>
        /// Fits whole 37-pixel rows below the header: with P2 at 348 and L2.Bottom at 26, (348 - 26
        /// - 30) / 37 = 7 rows and P3 becomes 259 high.
        /// </summary>
        public int CalculateHeight()
        {
            int res = P2.Height - L2.Bottom - 30;
            int NumofP2Records = res / 37;
            P3.Height = NumofP2Records * 37;
            return NumofP2Records;

        }
        /// <summary>
        /// Creates the scroller only once, then reloads it from money.MoneyDetailList and
        /// recomputes both totals.
        /// </summary>
        public void InitScroller()
        {
            int NumofP2Records = CalculateHeight();
            if (vscroll == null)
                vscroll = new VerticalScroller(P3, Scroll_U, Scroll_D, "ByHand", NumofP2Records, this, true, LineLabel);

            // Extra values handed to the scroller: number format, decimal places, the
            // left-to-right flag and this form.
            vscroll.objects = new object[4];
            vscroll.objects[0] = DecimalPlaces;
            vscroll.objects[1] = SysDec;
            vscroll.objects[2] = GlobalVars.languageID == 2 ? true : false;
            vscroll.objects[3] = this;

            vscroll.NumofP2Records = NumofP2Records;
            double TIn = 0, TOut = 0;
            // Stored amounts are in base currency; dividing by CurrVal shows them in the entry
            // currency, e.g. 300 at rate 2 shows 150. The division changes the list items in
            // place.
            for (int I = 0; I < money.MoneyDetailList.Count; I++)
            {
                money.MoneyDetailList[I].MoneyPos = money.MoneyDetailList[I].MoneyPos / money.CurrVal;
                money.MoneyDetailList[I].MoneyNeg = money.MoneyDetailList[I].MoneyNeg / money.CurrVal;
                TIn = TIn + money.MoneyDetailList[I].MoneyPos;
                TOut = TOut + money.MoneyDetailList[I].MoneyNeg;
            }
            vscroll.LoadData<MoneyDet>(money.MoneyDetailList);
            TotalIn.Text = TIn.ToString(DecimalPlaces);
            TotalOut.Text = TOut.ToString(DecimalPlaces);
        }
        /// <summary>
        /// Mirrors each control horizontally inside its parent: new Left = parent width - (Left +
        /// Width), so a child at Left 20 and Width 100 in an 850 panel moves to 730. Panels are
        /// recursed into rather than moved, except PScroller (moved only) and PTotal (moved and
        /// recursed).
        /// </summary>
        public void ConvertLTR(Control ctr)
        {
            foreach (Control ctrChild in ctr.Controls)
                if (ctrChild is Panel)
                    if (ctrChild.Name.Equals("PScroller")) ctrChild.Left = ctr.Width - (ctrChild.Left + ctrChild.Width);
                    else if (ctrChild.Name.Equals("PTotal"))
                    {
                        ctrChild.Left = ctr.Width - (ctrChild.Left + ctrChild.Width);
                        this.ConvertLTR(ctrChild);
                    }

                    else this.ConvertLTR(ctrChild);
                else
                {
                    ctrChild.Left = ctr.Width - (ctrChild.Left + ctrChild.Width);
                    ctrChild.RightToLeft = RightToLeft.No;
                }
        }
        static IntPtr WindowFromPoint(Point pt) => Global.User32.WindowFromPoint(pt);

        static IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp) => Global.User32.SendMessage(hWnd, msg, wp, lp);
        /// <summary>
        /// Sends mouse-wheel messages to the window under the cursor instead of the focused one.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x20a)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWnd = WindowFromPoint(pos);
                // Forwarding only to a different window that belongs to this application avoids
                // sending the message back to its own target.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    // Returning true drops the original message, so the wheel is handled once.
                    return true;
                }
            }
            return false;
        }
        private void btn_Back_Click(object sender, EventArgs e)  /*Back Click*/
        {
            // While the print preview is open, Back only closes it and restores the title label.
            if (report.Visible)
            {
                LLL.Visible = true;
                report.Visible = false;
            }
            else
            {
                if (AndId != 0)
                    if (GlobalVars.AndDic.ContainsKey(AndId))
                        GlobalVars.AndDic.Remove(AndId);
                Welcome.StartForm.myHome.TabClose(false);

            }
        }
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Moving focus to the button first lets the row being typed in commit its value before
            // the rows are read.
            btn_Save.Focus();

            {
                // Checks run in order statement, currency id, project, re-save permission; the
                // first failure shows a status message and returns.
                if (txt_MoneyString.Text.Trim().Equals(""))
                {
                    ControlsStyle.StatusBarStyle(PP, "قم بتعبئة بيان القيد أولا", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    err = true;
                    return;
                }
                if (lbl_Curr1.Text.Trim().Equals(""))
                {
                    ControlsStyle.StatusBarStyle(PP, "قم بتعبئة العملة أولا", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    err = true;
                    return;
                }
                if (IsProject)
                    if (lbl_Project.Text.Trim().Equals(""))
                    {
                        ControlsStyle.StatusBarStyle(PP, "قم بتعبئة المشروع أولا", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                        err = true;
                        return;
                    }


                if (formType == _Edit && ReSaveMoney)
                {
                    ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("EditPermissions", ""), true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    return;
                }
                // With privilege F1 the user must confirm that this save is final; after
                // confirmation ReSaveMoney blocks any later save.
                if (GlobalVars.PrivilegesTable["ByHand-Re-Save"].ToString().Equals("F1"))
                {
                    if (ScreenMessages.GetPanel("تأكيد الحفظ", "لا يمكن التعديل بعد الحفظ، استمرار؟", true, true, true, "موافق", "إلغاء") == false)
                        return;
                    ReSaveMoney = true;
                }
            }
            double TIn = 0, TOut = 0;
            // The totals are compared as formatted text, so balance is judged at the displayed
            // precision: with "0.00", 100.004 and 100.001 both read 100.00 and pass.
            TIn = double.Parse(TotalIn.Text);
            TOut = double.Parse(TotalOut.Text);
            if (TIn != TOut)
            {
                ControlsStyle.StatusBarStyle(PP, "لا يمكن الحفظ : القيد غير متوازن", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                err = true;
                return;
            }
            // Set when a row fails validation inside the loop, so the method can return after the
            // break.
            bool eslam = false;
            money.MoneyString = txt_MoneyString.Text;
            money.MoneyDate = txt_Date1.Value;
            money.CurrId = int.Parse(lbl_Curr1.Text);
            if (money.MoneyUserId == 0) money.MoneyUserId = Global.UserParameter.CurrentUser.UserId;
            money.CurrVal = double.Parse(txt_Curr2.Text);
            if (IsProject)
                money.MoneyPrjId = Int64.Parse(lbl_Project.Text);
            else
                money.MoneyHand = txt_Project.Text;
            // The detail list is rebuilt from the scroller rows; only the first rscindex controls
            // are read.
            money.MoneyDetailList.Clear();

            for (int I = 0; I < vscroll.rscindex; I++)
            {
                ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                MoneyDet mDet = ctrl.getmoneyDet();

                // Rows with DetId -1 and no account are skipped if both amounts are zero and
                // rejected otherwise; rows with any other DetId always need an account.
                if (mDet.DetId == -1)
                {
                    if (mDet.theAccountId.Trim().Equals(""))
                    {
                        if (mDet.MoneyPos != 0 || mDet.MoneyNeg != 0)
                        {
                            eslam = true;
                            ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                            ctrl.SetFocusTo("AccountString");
                            err = true;
                            break;
                        }
                        else
                        {
                            continue;
                        }
                    }

                }
                else
                {
                    if (mDet.theAccountId.Trim().Equals(""))
                    {
                        eslam = true;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                        ctrl.SetFocusTo("AccountString");
                        err = true;
                        break;
                    }
                }
                // Amounts go back to base currency, e.g. 50 at rate 3.75 is stored as 187.5.
                mDet.MoneyPos = mDet.MoneyPos * money.CurrVal;
                mDet.MoneyNeg = mDet.MoneyNeg * money.CurrVal;
                money.MoneyDetailList.Add(mDet);
            }
            if (eslam) return;

            // Tax mode needs a Button sender whose Tag is TAX, which is the case when
            // SAVECLK_Click forwards its own click with that tag.
            if (sender is Button && (sender as Button).Tag.ToString().Equals("TAX"))
            {
                if (money.MoneyDetailList.Count > 2)
                {
                    ControlsStyle.StatusBarStyle(PP, "لا يمكن حفظ قيد ضريبة باكثر من طرفين", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    err = true;
                    return;
                }
                List<MoneyDet> listMCT = money.MoneyDetailList;
                // Only the first row is checked for carrying both a debit and a credit.
                if (listMCT[0].MoneyPos != 0 && listMCT[0].MoneyNeg != 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "يجب ان يكون الطرف اما مدين او دائن وليس كلاهما", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    err = true;
                    return;
                }

                List<string> lData = new List<string>();
                foreach (Taxes tax in Taxes.AllTaxes())
                {
                    lData.Add(tax.TaxValue + " : " + tax.TaxString + " " + (tax.TaxType == Taxes.Type.accTaxesInclusive ? "(المبلغ  شامل الضريبة)" : "(المبلغ غير شامل الضريبة)") + "|" + tax.TaxId);
                }
                // Each option carries the tax id after the bar, and the chosen result is parsed as
                // that id.
                string res = OptionsMessage.GetOptionsMessage(lData, "الرجاء اختيار نوع الضريبة", 400);
                int TaxId = int.Parse(res);

                // The amount is taken from whichever row is the credit side: row 0's credit if row
                // 0 has no debit, otherwise row 1's.
                double TotalAmount = listMCT[0].MoneyPos == 0 ? listMCT[0].MoneyNeg : listMCT[1].MoneyNeg;
                Taxes tx = Taxes.retreiveTax(TaxId);
                // The percent sign becomes a space before parsing, so "5%" reads as 5.
                double taxVal = double.Parse(tx.TaxValue.Replace('%', ' '));
                double theValue = 0, TaxAmount = 0, DozyaTaxAmount = 0;

                if (tx.TaxType == Taxes.Type.accTaxesInclusive)
                {
                    //Xقيمة الضريبة = (السعر ÷ (1 + النسبة ÷ 100)) × (النسبة ÷ 100)
                    //الضريبة 9%
                    //المجموع = 185
                    theValue = TotalAmount / (1 + taxVal / 100);  /*  (1+9%÷ 100)  =>(185 ÷ 1.09 )  => 169.7  */
                    TaxAmount = TotalAmount - theValue; /*  185-169.7 =15.3 */
                }
                else
                {
                    /* 9% ضريبة   */
                    /* 85 قيمة الفتورة */
                    // اجمالي الفاتورة 9% + 85
                    //Xقيمة الضريبة = السعر ×  (النسبة ÷ 100)
                    TaxAmount = (TotalAmount * (taxVal / 100));  /* (85 * (9 / 100))  */
                    theValue = TotalAmount;
                    DozyaTaxAmount = TaxAmount;

                }

                // The user picks the tax account; an empty choice aborts the save before any rows
                // are rewritten.
                string theTaxAccount = ScreenMessages.GetAccount("حساب الضريبة", "", null, null, false);
                if (string.IsNullOrWhiteSpace(theTaxAccount))
                {
                    ControlsStyle.StatusBarStyle(PP, "فشل الحفظ ! يجب تحديد حساب الضريبة", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    err = true;
                    return;
                }
                MoneyDet tempDet = new MoneyDet();

                int x = 0;

                // x selects the debit row, whatever its position; both clones copy it so the net
                // and tax rows keep its other fields.
                if (listMCT[0].MoneyNeg != 0)
                    x = 1;
                else
                    x = 0;

                tempDet = new MoneyDet(); MoneyDet tempDet2 = new MoneyDet();
                tempDet.clone(listMCT[x]); tempDet2.clone(listMCT[x]);
                // After removing the debit row only the credit row remains; it is replaced by a
                // fresh row holding just its account and credit amount.
                listMCT.RemoveAt(x);

                MoneyDet dft = new MoneyDet();
                dft.theAccountId = listMCT[0].theAccountId;
                dft.MoneyNeg = listMCT[0].MoneyNeg;
                listMCT.Add(dft);
                listMCT.RemoveAt(0);

                // Only the exclusive case raises the credit so it equals net plus tax, e.g. 200 +
                // 10 = 210 against debits 200 and 10.
                if (DozyaTaxAmount != 0)
                {

                    listMCT[0].MoneyNeg = listMCT[0].MoneyNeg + DozyaTaxAmount;
                }

                // The result has three rows: credit, debit of the net value on the original
                // account, and debit of the tax on the tax account.
                tempDet2.MoneyPos = theValue;
                listMCT.Add(tempDet2);

                tempDet.MoneyPos = TaxAmount;
                tempDet.theAccountId = theTaxAccount;
                listMCT.Add(tempDet);

                // All rows are cleared and the new rows are shown again divided by CurrVal, so the
                // screen stays in the entry currency while the list stays in base currency.
                for (int I = 0; I < vscroll.rscindex; I++)
                {
                    ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                    ctrl.del(true);
                }

                for (int I = 0; I < listMCT.Count; I++)
                {
                    ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                    MoneyDet shownDet = new MoneyDet();
                    shownDet.clone(listMCT[I]);
                    shownDet.MoneyPos = shownDet.MoneyPos / money.CurrVal;
                    shownDet.MoneyNeg = shownDet.MoneyNeg / money.CurrVal;
                    ctrl.loadNewMoneyDet(shownDet);
                }
                // Clearing the tag stops a repeated click on SAVECLK from running the tax split a
                // second time.
                SAVECLK.Tag = "";


                money.MoneyHand = "TAX";

            }

            if (formType == _Add)
            {
                money.MoneyType = "ByHand";
                money.isActive = 'Y';
                money.MoneyInsertDate = DateTime.Now;
                money.Insert(MySQLClass.cmd1, "money", "moneydet");
                // After the first insert the form switches to _Edit, so later saves update; the
                // privilege check inside setFormType can then block them.
                setFormType(_Edit);
            }
            else if (formType == _Edit)
            {
                money.Update(null, "money", "moneydet");
            }

            // Attachments are uploaded after insert or update.
            imageController.putImagesOnServer(money, "ByHand");
            if (AndId != 0)
            {
                if (GlobalVars.AndDic.ContainsKey(AndId))
                    GlobalVars.AndDic[AndId] = "Saved";
                AndId = 0;
            }
            ChangeTitle();

            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
        }
        private void ChangeTitle()
        {
            // In _Edit mode the title also shows money.TypeCNTR; the same text is pushed to the
            // home tab.
            if (formType == _Edit)
                LLL.Text = Functions.getLangStr("ByHandNew", "")
                  + " " + Functions.getLangStr("ID", "") + " " + money.TypeCNTR;
            else
                LLL.Text = Functions.getLangStr("ByHandNew", "");
            Welcome.StartForm.myHome.TabMethod("change", "", LLL.Text);
        }
        private void btn_Delete_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("هل تود الحذف فعلاً ؟", "تأكيد حذف", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Only an entry already in the database is deleted there, from money, moneydet and
            // checksdet; in _Add mode only the rows on screen are cleared.
            if (formType == _Edit)
            {

                money.PermenantDeleteMoney("money", "moneydet", "checksdet");

                money = new Classes.Money();
            }

            for (int I = 0; I < vscroll.rscindex; I++)
            {
                ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                ctrl.del(true);
            }
            // DecimalPlaces is itself a zero written in the current format, e.g. "0.000".
            TotalIn.Text = DecimalPlaces;
            TotalOut.Text = DecimalPlaces;
            setFormType(_Add);
            ControlsStyle.StatusBarStyle(PP, "تم الحذف بنجاح", false, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
        }
        private void lbl_Curr1_TextChanged(object sender, EventArgs e)
        {
            // Currency id 1 makes the rate read-only; any other id lets the user type it.
            if (lbl_Curr1.Text.Equals("1"))
            {
                txt_Curr2.ReadOnly = true;
                txt_Curr2.BackColor = Color.White;
            }
            else
                txt_Curr2.ReadOnly = false;
        }
        public void button1_Click(object sender, EventArgs e)
        {
            // A Scroll tag asks for a single scroll down and is cleared afterwards; any other
            // click recomputes both totals from the rows on screen.
            if (button1.Tag != null && button1.Tag.ToString() == "Scroll")
            {
                vscroll.Scroll_D_Click(sender, e);
                button1.Tag = "";
            }
            else
            {
                double TIn = 0, TOut = 0;
                for (int I = 0; I < vscroll.rscindex; I++)
                {
                    ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                    // Each row returns its debit at index 0 and its credit at index 1.
                    double[] res = ctrl.GetMoneyPosNeg();
                    TIn = TIn + res[0];
                    TOut = TOut + res[1];
                }

                TotalIn.Text = TIn.ToString(DecimalPlaces);
                TotalOut.Text = TOut.ToString(DecimalPlaces);
            }
        }
        private void btn_Print_Click(object sender, EventArgs e)
        {
            btn_Print.Focus();
            // Printing needs a saved entry.
            if (formType == _Add)
            {
                ControlsStyle.StatusBarStyle(PP, Functions.getLangStr("PleaseConfirmSaving", ""), true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                return;
            }
            // The preview covers P1 down to the bottom of P2.
            report.Location = P1.Location;
            report.Width = P1.Width;
            report.Height = P2.Bottom - P1.Top;
            report.BringToFront();
            report.Reset();

            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.OneByHandReport.rdlc";
            DataTable dt = new DataTable();
            dt.Columns.Add("C1");
            dt.Columns.Add("C2");
            dt.Columns.Add("C3");
            dt.Columns.Add("C4");
            dt.Columns.Add("C5");

            for (int I = 0; I < vscroll.rscindex; I++)
            {
                ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                string[] mdet = ctrl.GetMoneyForReport();
                if (string.IsNullOrWhiteSpace(mdet[0])) continue;
                // The first column is the row's position in the scroller, so blank rows leave
                // gaps: filled rows 1 and 3 print as 1 and 3.
                dt.Rows.Add((I + 1).ToString(), mdet[0], mdet[1], mdet[2], mdet[3]);
            }
            if (dt.Rows.Count == 0)
            {
                report.Visible = false;
                ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                return;
            }
            report.BringToFront();
            LLL.Visible = false;
            report.Visible = true;
            if (formType == _Edit)
                report.LocalReport.DisplayName = "قيد رقم " + money.TypeCNTR;
            else
                report.LocalReport.DisplayName = "قيد جديد";
            report.LocalReport.EnableExternalImages = true;
            List<ReportParameter> P = new List<ReportParameter>();

            P.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            // The cover and footer images are read over HTTP from the files host, which is why
            // external images are enabled above.
            P.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
            P.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));

            P.Add(new ReportParameter("W_ReportTitle", report.LocalReport.DisplayName));
            P.Add(new ReportParameter("Date", txt_Date1.Value.ToString(GlobalVars.DateOnlyFormat)));



            P.Add(new ReportParameter("MoneyStr", txt_MoneyString.Text));
            P.Add(new ReportParameter("CurrStr", txt_Curr1.Text));
            P.Add(new ReportParameter("SumIn", TotalIn.Text));
            P.Add(new ReportParameter("SumOut", TotalOut.Text));
            object tln = GlobalVars.langTable["lang_In"];
            P.Add(new ReportParameter("lang_In", tln == null ? "مدين" : tln.ToString()));
            object tlo = GlobalVars.langTable["lang_Out"];
            P.Add(new ReportParameter("lang_Out", tlo == null ? "دائن" : tlo.ToString()));


            ReportDataSource ME = new ReportDataSource("DS", dt);
            // Sources are cleared before adding, so repeated prints do not stack datasets.
            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(P);
            report.LocalReport.DataSources.Add(ME);
            report.RefreshReport();

            // A print is logged only when user logging is on and the user's log options contain M.
            if (SystemOptions.GetVal("User-Log").Equals("Y"))
            {
                LogOptions lo = LogOptions.retrieveLogOption(Global.UserParameter.CurrentUser.UserId);
                if (lo != null)
                    if (lo.Options.Contains("M")) // يعني في عملية اللوق
                    {
                        UserLog ul = new UserLog("");
                        ul.Action = "Print";
                        ul.LType = "Money";
                        ul.OPName = money.MoneyType;
                        ul.TDate = DateTime.Now;
                        ul.UserId = Global.UserParameter.CurrentUser.UserId;
                        ul.UserMonitor = lo.UserMonitor;
                        ul.Insert(money.MoneyId);
                    }
            }

        }
        private void SAVECLK_Click(object sender, EventArgs e)
        {

            try
            {
                // The hidden button's tag selects the action: F6 runs autofill, any other
                // non-empty tag saves, then OpenNew reopens a new entry tab and CloseTab closes
                // this one.
                string OConMoneyPos = SAVECLK.Tag == null ? "" : SAVECLK.Tag.ToString();
                if (!string.IsNullOrWhiteSpace(OConMoneyPos))
                {
                    if (OConMoneyPos == "F6")
                    {
                        AutoFill();
                        return;
                    }
                    btn_Save_Click(sender, e);
                    // A failed check leaves err set, so navigation is skipped; the finally block
                    // resets it for the next click.
                    if (err) return;
                    if (OConMoneyPos == "OpenNew") { Welcome.StartForm.myHome.TabMethod("replace", "MoneyByHandNew", "تعديل قيد"); }
                    else if (OConMoneyPos == "CloseTab") { Welcome.StartForm.myHome.TabClose(false); }

                }
            }
            catch (Exception ex)
            {
                // Exceptions from saving or navigation are shown in the status bar instead of
                // escaping the click handler.
                ControlsStyle.StatusBarStyle(PP, ex.Message, true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
            }
            finally
            {
                err = false;
            }


        }
        /// <summary>
        /// Puts the amount that balances the entry into one row: with debits 500 and credits 300
        /// the target row gets SetMoneyText(-200).
        /// </summary>
        void AutoFill()
        {
            try
            {
                List<MoneyDet> lEntered = new List<MoneyDet>();
                for (int I = 0; I < vscroll.rscindex; I++)
                {
                    ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                    MoneyDet mDet = ctrl.getmoneyDet();

                    // Rows without amounts and the focused row are left out, so the focused row's
                    // own value does not count toward the difference.
                    if (mDet.MoneyPos == 0 && mDet.MoneyNeg == 0) continue;

                    if (ctrl.IsFocused())
                        continue;

                    mDet.MoneyPos = mDet.MoneyPos;
                    mDet.MoneyNeg = mDet.MoneyNeg;
                    lEntered.Add(mDet);

                }

                double pos = lEntered.Sum(x => x.MoneyPos);
                double neg = lEntered.Sum(x => x.MoneyNeg);
                if (pos == 0 && neg == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للتعبئة التلقائية", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    return;
                }

                double neededValue = pos - neg;
                if (neededValue == 0)
                {
                    ControlsStyle.StatusBarStyle(PP, "القيد متوازن لا يحتاج لتعبئة تلقائية", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                    return;
                }

                // The focused row with an account wins; failing that, the first row with an
                // account and no amounts is used; with neither nothing changes.
                int Index = -1;
                for (int I = 0; I < vscroll.rscindex; I++)
                {
                    ByHandControl ctrl1 = (ByHandControl)vscroll.MyControl[I];
                    MoneyDet mDet = ctrl1.getmoneyDet();

                    if (ctrl1.IsFocused() && mDet.theAccountId != "")
                    {
                        Index = I;
                        break;
                    }
                    else if (Index == -1)
                    {
                        /* اختصار حساب ومفيش فيه ارقام ولم تظبط الفوكس*/
                        if (mDet.theAccountId != "" && mDet.MoneyPos == 0 && mDet.MoneyNeg == 0)
                            Index = I;
                    }
                }


                if (Index == -1 || Index >= vscroll.rscindex) return;
                ByHandControl target = (ByHandControl)vscroll.MyControl[Index];

                target.SetMoneyText(-neededValue);
                // The filled row is highlighted so the user sees where the value went.
                ControlsStyle.ItemBackColor(target, 2);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Shared by the statement, currency, rate and project boxes: Enter moves to the next field
        /// and is suppressed.
        /// </summary>
        private void txt_MoneyString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }

        }

        private void txt_Date1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the date jumps to the account field of the first row.
            if (e.KeyCode == Keys.Return)
            {
                ((ByHandControl)vscroll.MyControl[0]).SetFocusTo("AccountString");
            }
        }

        private async void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (PP.Width == 0 || PP.Height == 0)
                    return;

                // In _Add mode, after the first paint, the typed rows are copied back into money
                // in base currency, and a blank rate counts as 1.
                if (formType == _Add)
                    if (isNotFirstTime)
                    {
                        money.MoneyDetailList.Clear();
                        money.CurrVal = string.IsNullOrWhiteSpace(txt_Curr2.Text) ? 1 : double.Parse(txt_Curr2.Text);
                        for (int I = 0; I < vscroll.rscindex; I++)
                        {
                            ByHandControl ctrl = (ByHandControl)vscroll.MyControl[I];
                            if (ctrl == null)
                            {
                                continue;
                            }

                            MoneyDet mDet = ctrl.getmoneyDet();
                            if (mDet.MoneyPos == mDet.MoneyNeg && mDet.MoneyNeg == 0) continue;
                            mDet.MoneyPos = mDet.MoneyPos * money.CurrVal;
                            mDet.MoneyNeg = mDet.MoneyNeg * money.CurrVal;
                            money.MoneyDetailList.Add(mDet);
                        }
                    }


                if (vscroll != null)
                {
                    int NumofP2Records = CalculateHeight();
                    // The scroller is refreshed with the row count that now fits.
                    await vscroll.Refresh(NumofP2Records);
                }
                ControlsStyle.HeaderLabelStyle(LLL, P1);

                // Labels and boxes get the same proportions 2, 2, 1, 1, 3 in matching order, so
                // each label stays above its box; the statement gets the largest share.
                SelveLor.Style.ControlsStyle.setBoxesBounds(label23.Top, 25, 5, null, 10, P1.Width - 10, new double[] { 2, 2, 1, 1, 3 }, new Control[]
                { label23,label22,label24,label25,L01 }
                );
                SelveLor.Style.ControlsStyle.setBoxesBounds(txt_Date1.Top, 30, 5, null, 10, P1.Width - 10, new double[] { 2, 2, 1, 1, 3 }, new Control[]
                { txt_Date1,txt_Project,txt_Curr2, txt_Curr1 , txt_MoneyString }
                );
                lbl_Project.Left = txt_Project.Left;
                lbl_Project.Top = label22.Top;
            }
            catch { }
        }
        private void PP_VisibleChanged(object sender, EventArgs e)
        {
            // Items are reordered whenever the panel is shown again.
            if (PP.Visible)
                vscroll?.orderItems();
        }
        public void LoadLang()
        {
            L01.Text = Functions.getLangStr("Statement", "");
            label25.Text = Functions.getLangStr("Currency", "");
            label24.Text = Functions.getLangStr("Value", "");
            // PP_Paint later replaces this label text when projects are not active.
            label22.Text = Functions.getLangStr("Project", "");
            label23.Text = Functions.getLangStr("Date", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            btn_Save.labelText = Functions.getLangStr("Save", "");
            btn_Delete.labelText = Functions.getLangStr("Delete", "");
            btn_Print.labelText = Functions.getLangStr("Print", "");
            label5.Text = Functions.getLangStr("TotalDebtor", "");
            label4.Text = Functions.getLangStr("TotalCreditor", "");
            L2.Text = Functions.getLangStr("Account", "");
            L3.Text = Functions.getLangStr("Note", "");
            L4.Text = Functions.getLangStr("lang_In", "");
            L5.Text = Functions.getLangStr("lang_Out", "");
            ChangeTitle();
        }

        private void txt_SearchStr_Leave(object sender, EventArgs e)
        {
            txt_SearchStr.Visible = false;
            LClickSearch.Visible = true;
        }

        /// <summary>
        /// The search label and search box swap places; leaving the box swaps them back.
        /// </summary>
        private void LClickSearch_Click(object sender, EventArgs e)
        {
            txt_SearchStr.Visible = true;
            LClickSearch.Visible = false;
            txt_SearchStr.Focus();

        }

        /// <summary>
        /// Rows already highlighted by the current search, so each Enter moves on to the next
        /// match.
        /// </summary>
        List<ByHandControl> foundedCtrl = null;
        private void txt_SearchStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return) return;
            if (string.IsNullOrWhiteSpace(txt_SearchStr.Text)) return;
            e.Handled = true;
            e.SuppressKeyPress = true;

            if (foundedCtrl == null)
                foundedCtrl = new List<ByHandControl>();


            // isUp stays true only if a match is found before any visible row, meaning the match
            // lies above the view.
            bool isUp = true;
            ByHandControl c = null;
            ByHandControl nextCT = null;
            bool found = false;
            for (int I = 0; I < vscroll.rscindex; I++)
            {
                c = (ByHandControl)vscroll.MyControl[I];
                if (c == null) continue;

                if (c.Visible)
                    isUp = false;
                if (c.FindData(txt_SearchStr.Text.Trim()))
                {
                    found = true;

                    if (!foundedCtrl.Contains(c))
                    {
                        foundedCtrl.Add(c);
                        nextCT = c;
                        break;
                    }
                }
            }
            // When every match was already shown, the search wraps to the first remembered one and
            // starts a new list.
            if (found && nextCT == null)
            {
                if (foundedCtrl.Count == 0) return;
                nextCT = foundedCtrl[0];
                isUp = true;
                foundedCtrl.Clear();
                foundedCtrl.Add(c);
            }
            if (found)
            {
                if (!nextCT.Visible)
                {
                    int loop = 100;
                    // Scrolls at most 100 steps toward the match, stopping once it is visible.
                    for (int I = 0; I < loop && !nextCT.Visible; I++)
                        if (isUp)
                            vscroll.Scroll_U_Click(null, null);
                        else
                            vscroll.Scroll_D_Click(null, null);
                }
                ControlsStyle.ItemBackColor(nextCT.panel1, 500);
            }
            else
            {
                ControlsStyle.StatusBarStyle(PP, "لم يتم العثور على البيانات", true, P1.Left, P1.Width, 60, btn_Save.Top, 2000, false, null, true);
                // A failed search forgets earlier matches, so the next search starts from the top.
                foundedCtrl.Clear();
            }
        }
    }
}
