using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Welcome.Globals;

namespace SelveLor.Money
{
    /// <summary>
    /// One cheque row of a receipt or payment voucher (InOut's P2), in the columns of its P_LC
    /// header: number, bank, branch, bank account (the owner's for a receipt, one of ours for a
    /// payment), owner, pictures, due date and value. Every change of a value rewrites the
    /// voucher's cheque total. The row talks to the voucher through P3's hidden button1: its Tag
    /// asks for the cheque pictures ("Img", cheque id, row number) or for the next number of a
    /// bank account (account id, its last cheque number) for the row whose panel1 is tagged "Here".
    /// </summary>
    public class CheckDetail : UserControl
    {
        public const int RowHeight = 34;

        public Panel panel1 = new Panel { Name = "panel1", Dock = DockStyle.Fill };
        private readonly TextBox txt_checkNo = new TextBox { Name = "txt_checkNo" };
        private readonly ComboBox cmb_Bank = new ComboBox { Name = "cmb_Bank", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txt_Branch = new TextBox { Name = "txt_Branch", Visible = false };
        private readonly TextBox txt_AccountOwnerNo = new TextBox { Name = "txt_AccountOwnerNo" };
        private readonly ComboBox cmb_BankAccount = new ComboBox { Name = "cmb_BankAccount", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txt_CheckString = new TextBox { Name = "txt_CheckString" };
        private readonly Label lbl_Img1 = new Label { Name = "lbl_Img1", Text = "1", TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
        private readonly Label lbl_Img2 = new Label { Name = "lbl_Img2", Text = "2", TextAlign = ContentAlignment.MiddleCenter, Cursor = Cursors.Hand };
        private readonly DateTimePicker txt_CheckDate = new DateTimePicker { Name = "txt_CheckDate", Format = DateTimePickerFormat.Custom };
        private readonly TextBox txt_CheckMoney = new TextBox { Name = "txt_CheckMoney", Text = "0" };

        private readonly Form form;
        private readonly TextBox totalBox;
        private readonly Panel P2, P3;
        private readonly bool isOut, notAndroid;
        private readonly List<KeyValuePair<long, string>> banks;
        private readonly List<BanksAccounts> bankAccounts;

        /// <summary>The cheque the row shows and edits.</summary>
        public Check Check { get; private set; }

        public CheckDetail(Form form, TextBox totalBox, Panel P2, Panel P3, Check check, string type, bool notAndroid, bool readOnly)
        {
            this.form = form;
            this.totalBox = totalBox;
            this.P2 = P2;
            this.P3 = P3;
            this.notAndroid = notAndroid;
            isOut = type == Enums.MoneyType.MoneyOut.ToString();
            Check = check ?? new Check { CheckDate = DateTime.Today };
            Height = RowHeight;
            Width = 1067;
            Controls.Add(panel1);

            banks = Bank.GetBankDictionary().ToList();
            cmb_Bank.Items.AddRange(banks.Select(b => (object)b.Value).ToArray());
            bankAccounts = isOut ? BanksAccounts.AllBanksAccounts() : new List<BanksAccounts>();
            cmb_BankAccount.Items.AddRange(bankAccounts.Select(b => (object)Classes.Accounts.RetreiveAccountString(b.AccountId)).ToArray());
            txt_CheckDate.CustomFormat = GlobalVars.DateOnlyFormat;

            Place(txt_checkNo, 901, 105);
            Place(cmb_Bank, 779, 105);
            Place(txt_Branch, 693, 68);
            Place(isOut ? (Control)cmb_BankAccount : txt_AccountOwnerNo, 519, 157);
            Place(txt_CheckString, 381, 120);
            Place(lbl_Img1, 328, 36);
            Place(lbl_Img2, 291, 36);
            Place(txt_CheckDate, 143, 131);
            Place(txt_CheckMoney, 31, 95);

            LoadData(false);
            panel1.Enabled = !readOnly;
            txt_CheckMoney.TextChanged += (s, e) => UpdateTotal();
            cmb_BankAccount.SelectionChangeCommitted += BankAccount_Chosen;
            lbl_Img1.Click += (s, e) => AskVoucher("Img" + GlobalVars.SEP + Check.CheckId + GlobalVars.SEP + (P2.Controls.IndexOf(this) + 1) + (notAndroid ? "" : "And"));
            lbl_Img2.Click += (s, e) => AskVoucher("Img" + GlobalVars.SEP + Check.CheckId + GlobalVars.SEP + (P2.Controls.IndexOf(this) + 1) + (notAndroid ? "" : "And"));
        }

        private void Place(Control c, int left, int width)
        {
            c.Location = new Point(left, 5);
            c.Width = width;
            panel1.Controls.Add(c);
        }

        private void AskVoucher(string tag)
        {
            Button button1 = (Button)P3.Controls["button1"];
            button1.Tag = tag;
            button1.PerformClick();
        }

        /// <summary>A bank account of ours is chosen: its bank and number are the cheque's, and the voucher gives the next cheque number.</summary>
        private void BankAccount_Chosen(object sender, EventArgs e)
        {
            if (cmb_BankAccount.SelectedIndex < 0) return;
            BanksAccounts account = bankAccounts[cmb_BankAccount.SelectedIndex];
            Check.AccId = account.AccountId;
            Check.BankId = account.BankId;
            Check.AccountOwnerNo = account.AccountOwnerNo;
            cmb_Bank.SelectedIndex = banks.FindIndex(b => b.Key == account.BankId);
            panel1.Tag = "Here";
            AskVoucher(account.AccountId + GlobalVars.SEP + account.ChId);
        }

        /// <summary>Shows the cheque's values in the row; fromScanner marks its scanned pictures as there.</summary>
        public void LoadData(bool fromScanner, string note = "")
        {
            txt_checkNo.Text = Check.ChID ?? "";
            cmb_Bank.SelectedIndex = banks.FindIndex(b => b.Key == Check.BankId);
            txt_Branch.Text = Check.BranchBank ?? "";
            txt_AccountOwnerNo.Text = Check.AccountOwnerNo ?? "";
            if (isOut)
                cmb_BankAccount.SelectedIndex = bankAccounts.FindIndex(b => b.AccountOwnerNo == Check.AccountOwnerNo && b.BankId == Check.BankId);
            txt_CheckString.Text = Check.CheckString ?? "";
            if (Check.CheckDate >= txt_CheckDate.MinDate) txt_CheckDate.Value = Check.CheckDate;
            if (Check.CheckValue != 0) txt_CheckMoney.Text = Check.CheckValue.ToString();
            ShowImgLabel1(fromScanner ? Check.Image_Front != null : saved1());
            ShowImgLabel2(fromScanner ? Check.Image_Back != null : saved2());
        }

        private void ReadControls(Check check)
        {
            check.ChID = txt_checkNo.Text.Trim();
            if (cmb_Bank.SelectedIndex >= 0) check.BankId = (int)banks[cmb_Bank.SelectedIndex].Key;
            check.BranchBank = txt_Branch.Text;
            if (!isOut) check.AccountOwnerNo = txt_AccountOwnerNo.Text.Trim();
            check.CheckString = txt_CheckString.Text;
            check.CheckDate = txt_CheckDate.Value.Date;
            double.TryParse(txt_CheckMoney.Text, out double value);
            check.CheckValue = value;
            if (string.IsNullOrEmpty(check.Status))
                check.Status = isOut ? Enums.CheckDetailStatus.Out.ToString() : Enums.CheckDetailStatus.In.ToString();
        }

        /// <summary>The row's cheque with the values on the screen.</summary>
        public Check GetCheckData()
        {
            ReadControls(Check);
            return Check;
        }

        /// <summary>A copy of the row's cheque with the values on the screen (for printing).</summary>
        public Check GetCheckData1()
        {
            Check copy = (Check)Check.Clone();
            ReadControls(copy);
            return copy;
        }

        /// <summary>A row with a value needs a number and a bank; an empty row is left out.</summary>
        public bool ValidateCheckData(out string message)
        {
            message = "";
            if (!double.TryParse(txt_CheckMoney.Text, out double value) || value == 0)
                return Check.CheckId != 0;
            if (txt_checkNo.Text.Trim() == "") message += Functions.getLangStr("Number", "") + " ";
            if (cmb_Bank.SelectedIndex < 0) message += Functions.getLangStr("BankName", "") + " ";
            return message == "";
        }

        /// <summary>The bank account of ours the cheque is drawn on and its number.</summary>
        public string[] getBankAccValues()
        {
            string account = isOut && cmb_BankAccount.SelectedIndex >= 0 ? bankAccounts[cmb_BankAccount.SelectedIndex].AccountId : "";
            return new[] { account, txt_checkNo.Text.Trim() };
        }

        public void setCheckNo(string no)
        {
            txt_checkNo.Text = no;
        }

        /// <summary>Writes the sum of the values of all the voucher's cheque rows in its total box.</summary>
        public void UpdateTotal()
        {
            double total = 0;
            foreach (CheckDetail row in P2.Controls.OfType<CheckDetail>())
                if (double.TryParse(row.txt_CheckMoney.Text, out double value)) total += value;
            totalBox.Text = total.ToString();
        }

        public void ShowImgLabel1(bool show)
        {
            lbl_Img1.BackColor = show ? Color.LightGreen : Color.Transparent;
        }

        public void ShowImgLabel2(bool show)
        {
            lbl_Img2.BackColor = show ? Color.LightGreen : Color.Transparent;
        }

        /// <summary>The front picture of the saved cheque is on file.</summary>
        public bool saved1()
        {
            return Check.CheckId != 0 && File.Exists("UserFiles/Checks" + Vars.DirPrefix + "/" + Check.CheckId + "_0.png");
        }

        /// <summary>The back picture of the saved cheque is on file.</summary>
        public bool saved2()
        {
            return Check.CheckId != 0 && File.Exists("UserFiles/Checks" + Vars.DirPrefix + "/" + Check.CheckId + "_1.png");
        }

        public bool GetFocusedControl()
        {
            return ContainsFocus;
        }

        public void setfocusto()
        {
            txt_checkNo.Focus();
        }
    }
}
