/*
 * Row and header controls for the settings tables: currencies, currency moves, banks, bank
 * accounts, branches, refused cheque accounts, default boxes, taxes, discounts and depreciation.
 * Each row control keeps the record it was given, or a new one when given null, and builds its
 * boxes through TableRow's Box, Search, Combo and Check in the order of its header's columns. It
 * clears loading only after every box is filled, so that filling does not count as an edit. Its
 * get method writes the boxes back into that same record and returns it. Its id setter stores a
 * key into the record. Each header passes title/width pairs that match its row's widths.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Tables.Currency
{
    /// <summary>A currency: its abbreviation (CurrStr), name (CurrString) and value; prevVal is its last saved value.</summary>
    public class CurrencyControl : TableRow
    {
        /// <summary>
        /// The record this row edits; getCurrency fills and returns this same object, not a copy.
        /// </summary>
        readonly Classes.Currency currency;
        readonly TextBox txt_Abbrev, txt_Name, txt_Val;
        /// <summary>
        /// CurrVal as loaded; neither getCurrency nor SetCurrVal changes it, so after an edit it
        /// can differ from the CurrVal returned by getCurrency.
        /// </summary>
        public double prevVal;

        public CurrencyControl(int lbl, Panel P2, Classes.Currency currency = null) : base(lbl, P2)
        {
            // A null argument gives a fresh Currency, so the box reads below never touch a null
            // record.
            this.currency = currency ?? new Classes.Currency();
            prevVal = this.currency.CurrVal;
            txt_Abbrev = Box("CurrStr", 120, this.currency.CurrStr);
            txt_Name = Box("CurrString", 200, this.currency.CurrString);
            txt_Val = Box("CurrVal", 120, this.currency.CurrVal);
            // Cleared last; from here on any text change marks the row edited and shows the hand
            // cursor.
            loading = false;
        }

        public Classes.Currency getCurrency()
        {
            currency.CurrStr = txt_Abbrev.Text;
            currency.CurrString = txt_Name.Text;
            // Number gives 0 for text that does not parse, so "" or "abc" saves CurrVal 0, while
            // "1.5" gives 1.5.
            currency.CurrVal = TableRow.Number(txt_Val.Text);
            return currency;
        }

        public string CurrString() { return txt_Name.Text; }
        /// <summary>
        /// Only the abbreviation is trimmed; CurrString returns the name as typed.
        /// </summary>
        public string CurrStringAbbrev() { return txt_Abbrev.Text.Trim(); }
        public void SetCurrVal(string val) { txt_Val.Text = val; }
        /// <summary>
        /// Puts the key into the record, so a later getCurrency returns it with that CurrId.
        /// </summary>
        public void lbl_currencyID(long id) { currency.CurrId = id; }
    }

    public class CurrencyHeaderControl : TableHeader
    {
        /// <summary>
        /// Widths 120, 200 and 120 match the three boxes of CurrencyControl; TableHeader adds the
        /// 40-wide "#" column over the row number.
        /// </summary>
        public CurrencyHeaderControl() : base("الاختصار", 120, "العملة", 200, "القيمة", 120) { }
    }
}

namespace SelveLor.Tables.CurrencyMovement
{
    /// <summary>A change of a currency's value (shown, not edited).</summary>
    public class CurrMovementControl : TableRow
    {
        public CurrMovementControl(int lbl, Panel P2, CurrenyMovement move = null) : base(lbl, P2)
        {
            // Without a move the row shows only its number, and there is no record to write back.
            if (move != null)
            {
                // The abbreviation is looked up by CurrId each time a row is built, not taken from
                // the move.
                Caption("CurrStr", 150, Global.Functions.GetVal("CurrStr", "currency", "CurrId", move.CurrId.ToString()));
                Caption("PrevVal", 100, move.PrevVal);
                Caption("NextVal", 100, move.NextVal);
                Caption("DateOfMove", 160, move.DateOfMove.ToString(Welcome.Globals.GlobalVars.DateTimeFormat));
            }
            // The row has only captions, so nothing here can set edited.
            loading = false;
        }
    }

    public class CurrMovementHeaderControl : TableHeader
    {
        public CurrMovementHeaderControl() : base("العملة", 150, "القيمة السابقة", 100, "القيمة الجديدة", 100, "التاريخ", 160) { }
    }
}

namespace SelveLor.Tables.Banks
{
    public class BanksControl : TableRow
    {
        readonly Bank bank;
        readonly TextBox txt_Name, txt_NameEN, txt_Location, txt_Code;
        readonly CheckBox chk_Branch;

        public BanksControl(int lbl, Panel P2, Bank bank = null) : base(lbl, P2)
        {
            // A new bank starts with empty strings so every box shows "" rather than relying on
            // null handling; BranchRequest keeps its default.
            this.bank = bank ?? new Bank { BankString = "", BankNameEN = "", Location = "", Code = "" };
            txt_Code = Box("Code", 70, this.bank.Code);
            txt_Name = Box("BankString", 200, this.bank.BankString);
            txt_NameEN = Box("BankNameEN", 180, this.bank.BankNameEN);
            txt_Location = Box("Location", 150, this.bank.Location);
            // The check box raises CheckedChanged, which Check wires to set edited as text boxes
            // do.
            chk_Branch = Check("BranchRequest", 60, this.bank.BranchRequest);
            loading = false;
        }

        public Bank getBank()
        {
            bank.Code = txt_Code.Text; bank.BankString = txt_Name.Text; bank.BankNameEN = txt_NameEN.Text;
            bank.Location = txt_Location.Text; bank.BranchRequest = chk_Branch.Checked;
            return bank;
        }

        public void lbl_BankID(int id) { bank.BankId = id; }
    }

    public class BanksHeaderControl : TableHeader
    {
        public BanksHeaderControl() : base("الرمز", 70, "البنك", 200, "بالإنجليزية", 180, "الموقع", 150, "فروع", 60) { }
    }
}

namespace SelveLor.Tables.BanksAccounts
{
    /// <summary>The code of a bank account and what it stands for: an account, a bank, an owner's number, a cheque id.</summary>
    public class BanksAccountsControl : TableRow
    {
        readonly Classes.BanksAccounts account;
        readonly TextBox txt_Code, txt_Acc, txt_Owner, txt_ChId;
        readonly ComboBox cmb_Bank;
        readonly Label lbl_AccId = new Label();

        public BanksAccountsControl(int lbl, Panel P2, Classes.BanksAccounts account = null) : base(lbl, P2)
        {
            // An empty AccountId stands for no account; the constructor and getBanksAccounts both
            // test for "".
            this.account = account ?? new Classes.BanksAccounts { BankCode = "", AccountId = "", AccountOwnerNo = "", ChId = "" };
            var a = this.account;
            txt_Code = Box("BankCode", 100, a.BankCode);
            // The visible box shows the account's name and the hidden lbl_AccId holds its id; with
            // no account nothing is looked up and the box stays blank.
            txt_Acc = Search("AccountString", 200, a.AccountId == "" ? "" : Classes.Accounts.RetreiveAccountString(a.AccountId), lbl_AccId, "Account", a.AccountId);
            // The null text selects nothing here, because the items are Bank objects; the next
            // lines select by BankId instead.
            cmb_Bank = Combo("BankStr", 160, Bank.AllBanks(), null);
            cmb_Bank.DisplayMember = "BankString";
            // FirstOrDefault yields null when no bank has that BankId, which leaves the combo
            // empty; this selection happens while loading is still true, so it is not an edit.
            cmb_Bank.SelectedItem = cmb_Bank.Items.Cast<Bank>().FirstOrDefault(b => b.BankId == a.BankId);
            txt_Owner = Box("AccountOwnerNo", 110, a.AccountOwnerNo);
            txt_ChId = Box("ChId", 90, a.ChId);
            loading = false;
        }

        public Classes.BanksAccounts getBanksAccounts()
        {
            account.BankCode = txt_Code.Text;
            // A blank name clears the account even if lbl_AccId still holds an old id; otherwise
            // the id comes from the hidden label that the searcher fills.
            account.AccountId = txt_Acc.Text.Trim() == "" ? "" : lbl_AccId.Text;
            // No selected bank is saved as BankId 0.
            account.BankId = cmb_Bank.SelectedItem == null ? 0 : ((Bank)cmb_Bank.SelectedItem).BankId;
            account.AccountOwnerNo = txt_Owner.Text;
            account.ChId = txt_ChId.Text;
            return account;
        }

        public void lbl_BanksAccounts_Id(long id) { account.BanksAccountsId = id; }
    }

    public class BanksAccountsHeaderControl : TableHeader
    {
        public BanksAccountsHeaderControl() : base("الرمز", 100, "الحساب", 200, "البنك", 160, "رقم الحساب", 110, "الشيك", 90) { }
    }
}

namespace SelveLor.Tables.BanksBranchs
{
    public class BanksBranchsControl : TableRow
    {
        readonly Classes.BanksBranchs branch;
        readonly TextBox txt_Branch;

        public BanksBranchsControl(int lbl, Panel P2, Classes.BanksBranchs branch = null) : base(lbl, P2)
        {
            // A new branch starts with an empty BranchString so the box shows "".
            this.branch = branch ?? new Classes.BanksBranchs { BranchString = "" };
            txt_Branch = Box("BranchString", 260, this.branch.BranchString);
            loading = false;
        }

        public Classes.BanksBranchs getBanksBranchs() { branch.BranchString = txt_Branch.Text; return branch; }
        /// <summary>
        /// long.Parse throws on text that is not a whole number, or one out of range, instead of
        /// storing 0.
        /// </summary>
        public void lbl_BankID(string id) { branch.Id = long.Parse(id); }
    }

    public class BanksBranchsHeaderControl : TableHeader
    {
        public BanksBranchsHeaderControl() : base("الفرع", 260) { }
    }
}

namespace SelveLor.Tables.CheckOwnB
{
    /// <summary>An account number of a bank whose cheques are refused.</summary>
    public class CheckOwnBControl : TableRow
    {
        readonly Classes.CheckOwnB check;
        readonly TextBox txt_Own, txt_Desc;
        readonly ComboBox cmb_Bank;

        public CheckOwnBControl(int lbl, Panel P2, Classes.CheckOwnB check = null) : base(lbl, P2)
        {
            this.check = check ?? new Classes.CheckOwnB { CheckOwnDesc = "" };
            // CheckOwnId 0 is shown as a blank box; getCheckOwnB turns blank back into 0.
            txt_Own = Box("AccountOwnId", 140, this.check.CheckOwnId == 0 ? "" : this.check.CheckOwnId.ToString());
            cmb_Bank = Combo("BankStr", 180, Bank.AllBanks(), null);
            cmb_Bank.DisplayMember = "BankString";
            cmb_Bank.SelectedItem = cmb_Bank.Items.Cast<Bank>().FirstOrDefault(b => b.BankId == this.check.BankID);
            txt_Desc = Box("CheckOwnDesc", 260, this.check.CheckOwnDesc);
            loading = false;
        }

        public Classes.CheckOwnB getCheckOwnB()
        {
            long own;
            // Text that is blank or does not parse becomes 0, so "12a" is saved as 0 and shows
            // blank on the next load.
            check.CheckOwnId = long.TryParse(txt_Own.Text.Trim(), out own) ? own : 0;
            check.BankID = cmb_Bank.SelectedItem == null ? 0 : ((Bank)cmb_Bank.SelectedItem).BankId;
            check.CheckOwnDesc = txt_Desc.Text;
            return check;
        }

        public void lbl_CheckOwnBID(long id) { check.CheckOwnBID = id; }
    }

    public class CheckOwnBHeaderControl : TableHeader
    {
        public CheckOwnBHeaderControl() : base("رقم الحساب", 140, "البنك", 180, "الوصف", 260) { }
    }
}

namespace SelveLor.Tables.DefBoxes
{
    /// <summary>The box (account) that a user uses by default for a currency.</summary>
    public class DefBoxControl : TableRow
    {
        readonly Classes.DefBoxes box;
        readonly TextBox txt_User, txt_Acc, txt_Type;
        readonly ComboBox cmb_Curr;
        readonly Label lbl_UserId = new Label(), lbl_AccId = new Label();

        public DefBoxControl(int lbl, Panel P2, Classes.DefBoxes box = null) : base(lbl, P2)
        {
            this.box = box ?? new Classes.DefBoxes();
            var b = this.box;
            // With UserID 0 the name is blank but lbl_UserId still holds "0"; getDefBox ignores it
            // because the name is blank.
            txt_User = Search("UserName", 160, b.UserID == 0 ? "" : Classes.Users.retriveUserString(b.UserID.ToString()), lbl_UserId, "User", b.UserID.ToString());
            cmb_Curr = Combo("CurrString", 120, Classes.Currency.AllCurrency(), null);
            // The combo shows each currency's CurrStr, the abbreviation, although its column is
            // named CurrString.
            cmb_Curr.DisplayMember = "CurrStr";
            cmb_Curr.SelectedItem = cmb_Curr.Items.Cast<Classes.Currency>().FirstOrDefault(c => c.CurrId == b.CurrID);
            txt_Type = Box("Boxtype", 60, b.Boxtype);
            txt_Acc = Search("AccountName", 200, b.AccID == 0 ? "" : Classes.Accounts.RetreiveAccountString(b.AccID.ToString()), lbl_AccId, "Account", b.AccID.ToString());
            loading = false;
        }

        public Classes.DefBoxes getDefBox()
        {
            // A blank name saves UserID 0; otherwise the hidden id is parsed and cast, so text
            // that does not parse gives 0.
            box.UserID = txt_User.Text.Trim() == "" ? 0 : (int)TableRow.Number(lbl_UserId.Text);
            // CurrId is narrowed to int for the record's CurrID.
            box.CurrID = cmb_Curr.SelectedItem == null ? 0 : (int)((Classes.Currency)cmb_Curr.SelectedItem).CurrId;
            // The cast drops the fraction: "2.7" saves 2, and text that does not parse saves 0.
            box.Boxtype = (int)TableRow.Number(txt_Type.Text);
            box.AccID = txt_Acc.Text.Trim() == "" ? 0 : (long)TableRow.Number(lbl_AccId.Text);
            return box;
        }

        public void lbl_DefBoxID(long id) { box.DefBoxesID = id; }
    }

    public class DefBoxesHeaderControl : TableHeader
    {
        public DefBoxesHeaderControl() : base("المستخدم", 160, "العملة", 120, "النوع", 60, "الحساب", 200) { }
    }
}

namespace SelveLor.Tables.Taxes
{
    /// <summary>A tax: its name, value as a percentage ("16%"), description and account.</summary>
    public class TaxControl : TableRow
    {
        readonly Classes.Taxes tax;
        readonly TextBox txt_Name, txt_Value, txt_Desc, txt_Acc;
        readonly Label lbl_AccId = new Label();

        public TaxControl(int lbl, Panel P2, Classes.Taxes tax = null) : base(lbl, P2)
        {
            // For AccountId both "" and "0" mean no account, as the checks below show.
            this.tax = tax ?? new Classes.Taxes { TaxString = "", TaxValue = "", TaxDesc = "", AccountId = "" };
            var t = this.tax;
            txt_Name = Box("TaxString", 180, t.TaxString);
            txt_Value = Box("TaxValue", 80, t.TaxValue);
            txt_Desc = Box("TaxDesc", 200, t.TaxDesc);
            // An account is looked up only when AccountId is neither "" nor "0"; otherwise the
            // search box starts blank.
            txt_Acc = Search("AccountString", 200, t.AccountId == "" || t.AccountId == "0" ? "" : Classes.Accounts.RetreiveAccountString(t.AccountId), lbl_AccId, "Account", t.AccountId);
            loading = false;
        }

        public Classes.Taxes getTax()
        {
            tax.TaxString = txt_Name.Text;
            tax.TaxValue = txt_Value.Text;
            tax.TaxDesc = txt_Desc.Text;
            // With a name in the box the hidden id is saved; with none, an unsaved tax (TaxId 0)
            // stores "" and a saved one stores "0". For example, clearing the account of tax 5
            // stores "0".
            tax.AccountId = txt_Acc.Text.Trim() != "" ? lbl_AccId.Text : tax.TaxId == 0 ? "" : "0";
            return tax;
        }

        public void lbl_TaxID(int id) { tax.TaxId = id; }
    }

    public class TaxesHeaderControl : TableHeader
    {
        public TaxesHeaderControl() : base("الضريبة", 180, "القيمة", 80, "الوصف", 200, "الحساب", 200) { }
    }
}

namespace SelveLor.Tables.Discounts
{
    /// <summary>A discount of the invoices: its name, value ("5%"), and the accounts of the discounts on buying and selling.</summary>
    public class DiscountControl : TableRow
    {
        readonly Classes.Discounts discount;
        readonly TextBox txt_Name, txt_Value, txt_Buy, txt_Sell;
        readonly Label lbl_BuyId = new Label(), lbl_SellId = new Label();

        public DiscountControl(int lbl, Panel P2, Classes.Discounts discount = null) : base(lbl, P2)
        {
            // A new discount starts with empty strings; both account ids use "" for none.
            this.discount = discount ?? new Classes.Discounts { DiscountString = "", DiscountValue = "", DiscountDesc = "", BuyAccountId = "", SellAccountId = "" };
            var d = this.discount;
            txt_Name = Box("DisString", 180, d.DiscountString);
            txt_Value = Box("DisValue", 80, d.DiscountValue);
            // The buy and sell searches have their own hidden labels, so each keeps its own id.
            txt_Buy = Search("BuyAccountString", 180, d.BuyAccountId == "" || d.BuyAccountId == "0" ? "" : Classes.Accounts.RetreiveAccountString(d.BuyAccountId), lbl_BuyId, "Account", d.BuyAccountId);
            txt_Sell = Search("SellAccountString", 180, d.SellAccountId == "" || d.SellAccountId == "0" ? "" : Classes.Accounts.RetreiveAccountString(d.SellAccountId), lbl_SellId, "Account", d.SellAccountId);
            loading = false;
        }

        public Classes.Discounts getDis()
        {
            discount.DiscountString = txt_Name.Text;
            discount.DiscountValue = txt_Value.Text;
            // The rule is the same as for taxes: a blank box gives "" for an unsaved discount and
            // "0" for a saved one, on each account separately.
            discount.BuyAccountId = txt_Buy.Text.Trim() != "" ? lbl_BuyId.Text : discount.DiscountId == 0 ? "" : "0";
            discount.SellAccountId = txt_Sell.Text.Trim() != "" ? lbl_SellId.Text : discount.DiscountId == 0 ? "" : "0";
            return discount;
        }

        public void lbl_DisID(int id) { discount.DiscountId = id; }
    }

    public class DiscountsHeaderControl : TableHeader
    {
        public DiscountsHeaderControl() : base("الخصم", 180, "القيمة", 80, "خصم المشتريات", 180, "خصم المبيعات", 180) { }
    }
}

namespace SelveLor.Tables.Depreciation
{
    /// <summary>A kind of depreciation: its name, year, life in years (-1 while not chosen) and serial.</summary>
    public class DepreciationControl : TableRow
    {
        readonly Classes.Depreciation depreciation;
        readonly TextBox txt_Type, txt_Year, txt_Serial;
        readonly ComboBox cmb_Life;

        public DepreciationControl(int lbl, Panel P2, Classes.Depreciation depreciation = null) : base(lbl, P2)
        {
            this.depreciation = depreciation ?? new Classes.Depreciation();
            txt_Type = Box("DType", 200, this.depreciation.DType);
            txt_Year = Box("DYear", 90, this.depreciation.DYear);
            // The life choices are the strings "1" to "50", so a DLife stored as text can be
            // selected by equality.
            cmb_Life = Combo("DLife", 90, Enumerable.Range(1, 50).Select(i => i.ToString()).ToArray(), this.depreciation.DLife);
            txt_Serial = Box("DSerial", 120, this.depreciation.DSerial);
            loading = false;
        }

        public Classes.Depreciation getDepreciation()
        {
            depreciation.DType = txt_Type.Text;
            depreciation.DYear = txt_Year.Text;
            // No selection saves "-1".
            depreciation.DLife = cmb_Life.SelectedItem == null ? "-1" : cmb_Life.SelectedItem.ToString();
            depreciation.DSerial = txt_Serial.Text;
            return depreciation;
        }

        public void lbl_ID(int id) { depreciation.Id = id; }
    }

    public class DepreciationHeaderControl : TableHeader
    {
        /// <summary>
        /// Widths 200, 90, 90 and 120 follow the four DepreciationControl boxes in order.
        /// </summary>
        public DepreciationHeaderControl() : base("نوع الإهلاك", 200, "السنة", 90, "العمر", 90, "الرقم", 120) { }
    }
}
