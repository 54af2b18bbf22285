/*
 * Row editors built on TableRow for settings and lookup tables: system and Android options, report
 * images, keywords, two sets of item kinds, suits, doctors, note kinds, account kinds, titles,
 * stores and employee evaluations. Each constructor shows a saved object, or a blank one with
 * empty texts, and sets loading to false only after all its controls are filled. Each get method
 * writes the controls back into that same object, which the row keeps for its whole life, and a
 * setter stores the id after an insert. Id and name boxes are locked for saved rows where they are
 * the key. The evaluation rows take the employee and month from static fields shared by all rows.
 */
using System;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;

namespace SelveLor.Tables.SystemOption
{
    /// <summary>An option of the system: its id, name (txt_Desc), value and hint.</summary>
    public class SysOpControl : TableRow
    {
        readonly SystemOptions option;
        readonly TextBox txt_Desc, txt_Val;

        public SysOpControl(int lbl, Panel P2, SystemOptions option = null) : base(lbl, P2)
        {
            // A new option starts with empty name, value and hint, so no box is filled from null.
            this.option = option ?? new SystemOptions { OptionDesc = "", OptionVal = "", Hints = "" };
            txt_Desc = Box("txt_Desc", 220, this.option.OptionDesc);
            txt_Val = Box("txt_Val", 220, this.option.OptionVal);
            // The hint is only shown; getSysOp never writes it back.
            Caption("Hints", 280, this.option.Hints);
            loading = false;
        }

        public SystemOptions getSysOp()
        {
            // The name is trimmed, but the value keeps its spaces as typed.
            option.OptionDesc = txt_Desc.Text.Trim();
            option.OptionVal = txt_Val.Text;
            return option;
        }

        /// <summary>The id of a new option: the one after the greatest saved id.</summary>
        public long getId()
        {
            // Evaluates IFNULL(MAX(OptionId), 0) + 1 over all rows of systemoptions, since the
            // condition 1 = 1 keeps every row. Ids 1 to 7 give 8, and an empty table gives 0 + 1 =
            // 1. The text returned is parsed with long.Parse.
            return long.Parse(Global.Functions.GetVal2("IFNULL(MAX(OptionId), 0) + 1", "systemoptions", "1 = 1"));
        }

        /// <summary>
        /// Stores the id given after the option is inserted, so the next save of this row refers to
        /// the same option.
        /// </summary>
        public void lbl_SysOpId(long id) { option.OptionId = id; }
    }

    public class SysOpHeaderControl : TableHeader
    {
        public SysOpHeaderControl() : base("الخيار", 220, "القيمة", 220, "ملاحظات", 280) { }
    }
}

namespace SelveLor.Tables.AndroidSystemOptions
{
    /// <summary>An option of an Android profile: its name (txt_Desc), value and hint.</summary>
    public class AndSysOpControl : TableRow
    {
        readonly Classes.AndroidSystemOptions option;
        /// <summary>
        /// True when a saved option was passed in; it locks the name and makes IsUsed true whether
        /// or not the row was edited.
        /// </summary>
        readonly bool saved;
        readonly TextBox txt_Desc, txt_Val;

        public AndSysOpControl(int lbl, Panel P2, Classes.AndroidSystemOptions option = null) : base(lbl, P2)
        {
            saved = option != null;
            this.option = option ?? new Classes.AndroidSystemOptions { OptionDesc = "", OptionVal = "", OptionHint = "" };
            txt_Desc = Box("txt_Desc", 220, this.option.OptionDesc);
            // A saved option's name cannot be changed here; a new row's name is typed freely.
            txt_Desc.ReadOnly = saved;
            txt_Val = Box("txt_Val", 220, this.option.OptionVal);
            Caption("Hint", 280, this.option.OptionHint);
            loading = false;
        }

        public Classes.AndroidSystemOptions getSysOp()
        {
            // The name is trimmed and the value kept as typed, the same rule as for system
            // options; the hint is not read back.
            option.OptionDesc = txt_Desc.Text.Trim();
            option.OptionVal = txt_Val.Text;
            return option;
        }

        /// <summary>A row of a saved option, or a blank row that the user typed in.</summary>
        public bool IsUsed() { return saved || edited; }
    }
}

namespace SelveLor.Tables.ReportVariables
{
    /// <summary>The cover and footer images of a report by its name.</summary>
    public class ReportVariablesControl : TableRow
    {
        readonly Classes.ReportVariables variables;
        readonly TextBox txt_Name, txt_Cover, txt_Footer;

        public ReportVariablesControl(int lbl, Panel P2, Classes.ReportVariables variables = null) : base(lbl, P2)
        {
            // A new row starts with an empty name and both images empty.
            this.variables = variables ?? new Classes.ReportVariables { ReportName = "", Cover = "", Footer = "" };
            txt_Name = Box("ReportName", 220, this.variables.ReportName);
            txt_Cover = Box("Cover", 200, this.variables.Cover);
            txt_Footer = Box("Footer", 200, this.variables.Footer);
            loading = false;
        }

        public Classes.ReportVariables getReportVariables()
        {
            // All three boxes are copied untrimmed, as typed.
            variables.ReportName = txt_Name.Text; variables.Cover = txt_Cover.Text; variables.Footer = txt_Footer.Text;
            return variables;
        }

        /// <summary>
        /// Stores the id given after an insert, so the row's object then refers to the saved
        /// record.
        /// </summary>
        public void lbl_ID(long id) { variables.Id = id; }
    }

    public class ReportVariablesHeaderControl : TableHeader
    {
        public ReportVariablesHeaderControl() : base("التقرير", 220, "الغلاف", 200, "التذييل", 200) { }
    }
}

namespace SelveLor.Tables.KeyWord
{
    public class KeyWordControl : TableRow
    {
        readonly KeyWords keyWord;
        readonly TextBox txt_Word;

        public KeyWordControl(int lbl, Panel P2, KeyWords keyWord = null) : base(lbl, P2)
        {
            // A new keyword starts as empty text.
            this.keyWord = keyWord ?? new KeyWords { Word = "" };
            txt_Word = Box("Word", 300, this.keyWord.Word);
            loading = false;
        }

        /// <summary>
        /// The word is copied untrimmed.
        /// </summary>
        public KeyWords getKeyWord() { keyWord.Word = txt_Word.Text; return keyWord; }
        public void lbl_keyID(long id) { keyWord.ID = id; }
    }

    public class KeyWordHeaderControl : TableHeader
    {
        public KeyWordHeaderControl() : base("الكلمة", 300) { }
    }
}

namespace SelveLor.Tables.ItemsTypes
{
    /// <summary>A kind of items: its id, name, the four one-letter tags of its rows, order and whether it is in use.</summary>
    public class ItemsTypesControl : TableRow
    {
        readonly Classes.ItemsTypes itemType;
        readonly TextBox txt_Id, txt_Str, txt_Order;
        readonly TextBox[] txt_Tags = new TextBox[4];
        readonly CheckBox chk_Active;

        public ItemsTypesControl(int lbl, Panel P2, Classes.ItemsTypes itemType = null) : base(lbl, P2)
        {
            // A new kind starts inactive ('N'), with an empty id that makes getItemType return
            // null until one is typed.
            this.itemType = itemType ?? new Classes.ItemsTypes { ItemTypeId = "", ItemTypeString = "", isActive = 'N' };
            var t = this.itemType;
            txt_Id = Box("txt_ItemTypeId", 110, t.ItemTypeId);
            // Here itemType is the parameter, not the field, so only a kind passed in has its id
            // locked; a new row's id stays editable.
            txt_Id.ReadOnly = itemType != null;
            txt_Str = Box("txt_ItemTypeStr", 200, t.ItemTypeString);
            char[] tags = { t.Tag1, t.Tag2, t.Tag3, t.Tag4 };
            // A tag never set holds '\0'; trimming it and spaces shows an empty box instead of an
            // invisible character.
            for (int i = 0; i < 4; i++) txt_Tags[i] = Box("txt_Tag" + (i + 1), 45, tags[i].ToString().Trim('\0', ' '));
            txt_Order = Box("txt_Order", 60, t.OrderNum);
            chk_Active = Check("chk_Active", 60, t.isActive == 'Y');
            loading = false;
        }

        /// <summary>The kind as edited, or null for an empty row.</summary>
        public Classes.ItemsTypes getItemType()
        {
            // A row whose id box is empty or only spaces gives null, so empty rows are not saved.
            if (txt_Id.Text.Trim() == "") return null;
            var t = itemType;
            t.ItemTypeId = txt_Id.Text.Trim();
            t.ItemTypeString = txt_Str.Text;
            // Only the first character of each tag box is kept, so "AB" gives 'A'. An empty box
            // stores the character of code 50 rather than '\0'.
            Func<int, char> tag = i => txt_Tags[i].Text.Length == 0 ? (char)50 : txt_Tags[i].Text[0];
            t.Tag1 = tag(0); t.Tag2 = tag(1); t.Tag3 = tag(2); t.Tag4 = tag(3);
            t.OrderNum = (int)Number(txt_Order.Text);
            // The check box maps to 'Y' or 'N'.
            t.isActive = chk_Active.Checked ? 'Y' : 'N';
            return t;
        }

        public string getItemId() { return txt_Id.Text; }
        public string getItemString() { return txt_Str.Text; }
        /// <summary>
        /// SetActive and SetInactive change only the check box; the kind takes the new value at the
        /// next getItemType.
        /// </summary>
        public void SetActive() { chk_Active.Checked = true; }
        public void SetInactive() { chk_Active.Checked = false; }
    }

    public class ItemsTypesHeaderControl : TableHeader
    {
        public ItemsTypesHeaderControl() : base("النوع", 110, "الاسم", 200, "Tag1", 45, "Tag2", 45, "Tag3", 45, "Tag4", 45, "الترتيب", 60, "فعال", 60) { }
    }
}

namespace SelveLor.Tables.ItemsTypes24
{
    /// <summary>A kind of items of the 2024 screens: its id, name, order and whether it is in use.</summary>
    public class ItemsTypesControl : TableRow
    {
        readonly Classes.ItemsTypes24 itemType;
        readonly TextBox txt_Id, txt_Str, txt_Order;
        readonly CheckBox chk_Active;

        public ItemsTypesControl(int lbl, Panel P2, Classes.ItemsTypes24 itemType = null) : base(lbl, P2)
        {
            this.itemType = itemType ?? new Classes.ItemsTypes24 { ItemTypeId = "", ItemTypeString = "", isActive = 'N' };
            txt_Id = Box("txt_ItemTypeId", 110, this.itemType.ItemTypeId);
            // As in the other kinds' row, the parameter decides the lock, so only a saved kind
            // keeps its id fixed.
            txt_Id.ReadOnly = itemType != null;
            txt_Str = Box("txt_ItemTypeStr", 220, this.itemType.ItemTypeString);
            txt_Order = Box("txt_Order", 60, this.itemType.OrderNum);
            chk_Active = Check("chk_Active", 60, this.itemType.isActive == 'Y');
            loading = false;
        }

        /// <summary>The kind as edited, or null for an empty row.</summary>
        public Classes.ItemsTypes24 GetItemType()
        {
            // A row whose id is empty or only spaces returns null and is skipped.
            if (txt_Id.Text.Trim() == "") return null;
            itemType.ItemTypeId = txt_Id.Text.Trim();
            itemType.ItemTypeString = txt_Str.Text;
            itemType.OrderNum = (int)Number(txt_Order.Text);
            itemType.isActive = chk_Active.Checked ? 'Y' : 'N';
            return itemType;
        }
    }

    public class ItemsTypesHeaderControl : TableHeader
    {
        public ItemsTypesHeaderControl() : base("النوع", 110, "الاسم", 220, "الترتيب", 60, "فعال", 60) { }
    }
}

namespace SelveLor.Tables.Suit
{
    /// <summary>A suit for hire: its number, code, kind, status, description and its two pictures (paths or links).</summary>
    public class SuitControl : TableRow
    {
        readonly Classes.Suit suit;
        readonly TextBox txt_SuitId, txt_Code, txt_Type, txt_Desc, txt_Pic1, txt_Pic2;
        readonly ComboBox cmb_Status;

        public SuitControl(int lbl, Panel P2, Classes.Suit suit = null) : base(lbl, P2)
        {
            // A new suit starts with empty texts and no pictures.
            this.suit = suit ?? new Classes.Suit { SuitId = "", Code = "", Description = "", Pic = "" };
            var s = this.suit;
            txt_SuitId = Box("txt_SuitId", 90, s.SuitId);
            txt_Code = Box("Code", 80, s.Code);
            // Cmb_Type "-1" stands for no kind and shows an empty box; getSuit writes -1 back for
            // an empty box.
            txt_Type = Box("Cmb_Type", 60, s.Cmb_Type == "-1" ? "" : s.Cmb_Type);
            cmb_Status = Combo("Cmb_Status", 100, new[] { "متوفرة", "دراي كلين", "تم البيع" }, null);
            int status;
            // The status text is the combo's index: "0" to "2" choose one of the three states,
            // while a non-number or 3 and above leaves none selected.
            cmb_Status.SelectedIndex = int.TryParse(s.Cmb_Status, out status) && status < 3 ? status : -1;
            txt_Desc = Box("Description", 180, s.Description);
            // Both pictures are kept in Pic, joined by GlobalVars.SEP. A null or empty Pic splits
            // into one empty part, so pics[0] always exists, and the second box is empty when no
            // separator is found.
            string[] pics = (s.Pic ?? "").Split(Welcome.Globals.GlobalVars.SEP);
            txt_Pic1 = Box("Pic1", 120, pics[0]);
            txt_Pic2 = Box("Pic2", 120, pics.Length > 1 ? pics[1] : "");
            loading = false;
        }

        public Classes.Suit getSuit()
        {
            suit.SuitId = txt_SuitId.Text.Trim();
            suit.Code = txt_Code.Text;
            suit.Cmb_Type = txt_Type.Text.Trim() == "" ? "-1" : txt_Type.Text.Trim();
            // An unselected status writes "-1".
            suit.Cmb_Status = cmb_Status.SelectedIndex.ToString();
            suit.Description = txt_Desc.Text;
            // Two empty boxes store an empty Pic. Otherwise both are joined, so a first picture
            // a.jpg with no second gives a.jpg followed by SEP.
            suit.Pic = txt_Pic1.Text.Trim() == "" && txt_Pic2.Text.Trim() == "" ? "" : txt_Pic1.Text.Trim() + Welcome.Globals.GlobalVars.SEP + txt_Pic2.Text.Trim();
            return suit;
        }

        public void lbl_ID(long id) { suit.ID = id; }
    }

    public class SuitHeaderControl : TableHeader
    {
        public SuitHeaderControl() : base("رقم البدلة", 90, "الرمز", 80, "النوع", 60, "الحالة", 100, "الوصف", 180, "صورة 1", 120, "صورة 2", 120) { }
    }
}

namespace SelveLor.Tables.Doctors
{
    public class DoctorsControl : TableRow
    {
        readonly Classes.Doctors doctor;
        readonly TextBox txt_Name, txt_Email, txt_Mobile;

        public DoctorsControl(int lbl, Panel P2, Classes.Doctors doctor = null) : base(lbl, P2)
        {
            // A new doctor starts with empty name, email and mobile.
            this.doctor = doctor ?? new Classes.Doctors { DoctorString = "", Email = "", Mobile = "" };
            txt_Name = Box("DoctorString", 220, this.doctor.DoctorString);
            txt_Email = Box("Email", 200, this.doctor.Email);
            txt_Mobile = Box("Mobile", 130, this.doctor.Mobile);
            loading = false;
        }

        public Classes.Doctors getDoctor()
        {
            // The three boxes are copied untrimmed; the email and mobile are not checked here.
            doctor.DoctorString = txt_Name.Text; doctor.Email = txt_Email.Text; doctor.Mobile = txt_Mobile.Text;
            return doctor;
        }

        /// <summary>
        /// The id comes as text and is parsed with long.Parse, which throws on text that is not a
        /// whole number.
        /// </summary>
        public void lbl_DoctorID(string id) { doctor.DoctorId = long.Parse(id); }
    }

    public class DoctorsHeaderControl : TableHeader
    {
        public DoctorsHeaderControl() : base("الدكتور", 220, "البريد", 200, "الجوال", 130) { }
    }
}

namespace SelveLor.Tables.NotesTypes
{
    public class NotesTypeControl : TableRow
    {
        readonly Classes.NotesTypes type;
        readonly TextBox txt_Name, txt_Desc, txt_Color;

        public NotesTypeControl(int lbl, Panel P2, Classes.NotesTypes type = null) : base(lbl, P2)
        {
            // A new note kind starts with empty name, description and colour.
            this.type = type ?? new Classes.NotesTypes { NotesTypesString = "", NotesTypesDesc = "", NotesColor = "" };
            txt_Name = Box("NotesTypesString", 200, this.type.NotesTypesString);
            txt_Desc = Box("NotesTypesDesc", 240, this.type.NotesTypesDesc);
            txt_Color = Box("NotesColor", 110, this.type.NotesColor);
            loading = false;
        }

        public Classes.NotesTypes getNoteType()
        {
            // The colour is kept as the text typed in its box.
            type.NotesTypesString = txt_Name.Text; type.NotesTypesDesc = txt_Desc.Text; type.NotesColor = txt_Color.Text;
            return type;
        }

        public void lbl_NotesTypesID(long id) { type.NotesTypesID = id; }
    }

    public class NotesTypeHeaderControl : TableHeader
    {
        public NotesTypeHeaderControl() : base("نوع الملاحظة", 200, "الوصف", 240, "اللون", 110) { }
    }
}

namespace SelveLor.Tables.AccountTypes
{
    /// <summary>A kind of accounts: its name, parent account, whether its accounts are employees, cash boxes, take the last price, and its order.</summary>
    public class AccountTypesControl : TableRow
    {
        readonly Classes.AccountTypes type;
        readonly TextBox txt_Name, txt_Parent, txt_Order;
        readonly CheckBox chk_Emp, chk_Cash, chk_LastPrice;
        readonly Label lbl_ParentId = new Label();

        public AccountTypesControl(int lbl, Panel P2, Classes.AccountTypes type = null) : base(lbl, P2)
        {
            // A new kind has no parent, so DefParent stays null and the parent box is empty.
            this.type = type ?? new Classes.AccountTypes { AccountTypeString = "" };
            var t = this.type;
            txt_Name = Box("AccountTypeString", 200, t.AccountTypeString);
            // A DefParent of null or "0" means no parent account; the search uses the
            // AccountParent kind.
            txt_Parent = Search("DefParent", 200, t.DefParent == null || t.DefParent == "0" ? "" : Classes.Accounts.RetreiveAccountString(t.DefParent), lbl_ParentId, "AccountParent", t.DefParent);
            chk_Emp = Check("isEmp", 60, t.isEmp == "Y");
            chk_Cash = Check("isCash", 60, t.isCash == "Y");
            chk_LastPrice = Check("isLastPrice", 70, t.isLastPrice == "Y");
            txt_Order = Box("OrderNum", 60, t.OrderNum);
            loading = false;
        }

        public Classes.AccountTypes getAccountType()
        {
            type.AccountTypeString = txt_Name.Text;
            // An empty parent box or empty id label stores "0", the same "none" value read above.
            type.DefParent = txt_Parent.Text.Trim() == "" || lbl_ParentId.Text == "" ? "0" : lbl_ParentId.Text;
            // Each check box maps to "Y" or "N"; a saved value other than "Y" shows unchecked.
            type.isEmp = chk_Emp.Checked ? "Y" : "N";
            type.isCash = chk_Cash.Checked ? "Y" : "N";
            type.isLastPrice = chk_LastPrice.Checked ? "Y" : "N";
            type.OrderNum = (int)Number(txt_Order.Text);
            return type;
        }

        public void lbl_AccTypeID(int id) { type.AccountTypeId = id; }
    }

    public class AccountTypeHeaderControl : TableHeader
    {
        public AccountTypeHeaderControl() : base("نوع الحساب", 200, "الحساب الرئيسي", 200, "موظفين", 60, "صناديق", 60, "آخر سعر", 70, "الترتيب", 60) { }
    }
}

namespace SelveLor.Tables.AccountTitles
{
    /// <summary>A title of the accounts (Mr, Dr, ...) and the gender that it goes with (M, F).</summary>
    public class AccountTiltesControl : TableRow
    {
        readonly AccountTitle title;
        readonly TextBox txt_Title;
        readonly ComboBox cmb_Gender;

        public AccountTiltesControl(int lbl, Panel P2, AccountTitle title = null) : base(lbl, P2)
        {
            // A new title starts for gender 'M'.
            this.title = title ?? new AccountTitle { AccountTitleString = "", AccountGender = 'M' };
            txt_Title = Box("AccountTitleString", 220, this.title.AccountTitleString);
            cmb_Gender = Combo("AccountGender", 80, new[] { "M", "F" }, this.title.AccountGender.ToString());
            loading = false;
        }

        public AccountTitle getAccountTitle()
        {
            title.AccountTitleString = txt_Title.Text;
            // With nothing selected the old gender stays; otherwise the first letter, M or F.
            if (cmb_Gender.SelectedItem != null) title.AccountGender = cmb_Gender.SelectedItem.ToString()[0];
            return title;
        }

        public void lbl_AccTitleID(long id) { title.AccountTitleId = id; }
    }

    public class AccountTitleHeaderControl : TableHeader
    {
        public AccountTitleHeaderControl() : base("اللقب", 220, "الجنس", 80) { }
    }
}

namespace SelveLor.Tables.Stores
{
    /// <summary>A store and its accounts: the store's own, and those of its sales and returns.</summary>
    public class StoresControl : TableRow
    {
        readonly Classes.Stores store;
        readonly TextBox txt_Name, txt_Def, txt_SDef;
        readonly Label lbl_DefId = new Label(), lbl_SDefId = new Label();

        public StoresControl(int lbl, Panel P2, Classes.Stores store = null) : base(lbl, P2)
        {
            // A new store starts with an empty name.
            this.store = store ?? new Classes.Stores { StoreString = "" };
            var s = this.store;
            txt_Name = Box("StoreString", 200, s.StoreString);
            // For stores, an empty account is "" rather than "0".
            txt_Def = Search("DefAccount", 200, s.DefAccount == "" ? "" : Classes.Accounts.RetreiveAccountString(s.DefAccount), lbl_DefId, "Account", s.DefAccount);
            txt_SDef = Search("SDefAccount", 200, s.SDefAccount == "" ? "" : Classes.Accounts.RetreiveAccountString(s.SDefAccount), lbl_SDefId, "Account", s.SDefAccount);
            loading = false;
        }

        public Classes.Stores getStore()
        {
            store.StoreString = txt_Name.Text;
            // An empty box stores "" whatever the id label still holds, and the same holds for the
            // sales account below.
            store.DefAccount = txt_Def.Text.Trim() == "" ? "" : lbl_DefId.Text;
            store.SDefAccount = txt_SDef.Text.Trim() == "" ? "" : lbl_SDefId.Text;
            return store;
        }

        public void lbl_StoreID(long id) { store.StoreId = id; }
    }

    public class StoreHeaderControl : TableHeader
    {
        public StoreHeaderControl() : base("المخزن", 200, "حساب المخزن", 200, "حساب المبيعات", 200) { }
    }
}

namespace SelveLor.Tables.EmpEvalution
{
    /// <summary>A criterion of the employees' evaluation and its weight; the weights of all rows (Sum) must make 100.</summary>
    public class EvaluationParControl : TableRow
    {
        /// <summary>
        /// Static, so one Sum is shared by every evaluation row and every screen that uses this
        /// class.
        /// </summary>
        public static double Sum = 0;
        /// <summary>
        /// Public, so the screen can read the criterion directly as well as through
        /// getEvaluationPar.
        /// </summary>
        public EmployeesEvaluationPar evaluationPar;
        readonly TextBox txt_Name, txt_Weight, txt_Desc;

        public EvaluationParControl(int lbl, Panel P2, EmployeesEvaluationPar evaluationPar = null) : base(lbl, P2)
        {
            this.evaluationPar = evaluationPar ?? new EmployeesEvaluationPar { ParString = "", ParDescription = "" };
            txt_Name = Box("ParString", 220, this.evaluationPar.ParString);
            txt_Weight = Box("ParWieght", 80, this.evaluationPar.ParWieght);
            txt_Desc = Box("ParDescription", 260, this.evaluationPar.ParDescription);
            loading = false;
        }

        public EmployeesEvaluationPar getEvaluationPar()
        {
            evaluationPar.ParString = txt_Name.Text;
            // The weight box is converted with Number before it is stored.
            evaluationPar.ParWieght = Number(txt_Weight.Text);
            evaluationPar.ParDescription = txt_Desc.Text;
            return evaluationPar;
        }

        public void lbl_ParID(int id) { evaluationPar.ParId = id; }
    }

    public class EvaluationParHeaderControl : TableHeader
    {
        public EvaluationParHeaderControl() : base("المعيار", 220, "الوزن", 80, "الوصف", 260) { }
    }
}

namespace SelveLor.Tables.EvaluationDetails
{
    /// <summary>The mark of an employee (EmpID) in a month on one criterion, and a note.</summary>
    public class EvaluationDetailsControl : TableRow
    {
        /// <summary>
        /// Static fields shared by all rows. Set them to the employee and month shown before
        /// reading any row, since getEvaluationDetails stamps each row with their current values.
        /// </summary>
        public static string EmpID = "";
        /// <summary>
        /// Set once, when the class is first used, to the month of that moment; it does not follow
        /// the clock afterwards.
        /// </summary>
        public static int month = DateTime.Now.Month;
        public static string AccountString = "";
        readonly EmployeesEvaluationDetails details;
        readonly TextBox txt_Value, txt_Note;

        public EvaluationDetailsControl(int lbl, Panel P2, Panel PP, EmployeesEvaluationDetails details = null) : base(lbl, P2)
        {
            this.details = details ?? new EmployeesEvaluationDetails { ParString = "", Note = "" };
            // The criterion name is only shown; getEvaluationDetails leaves it unchanged.
            Caption("ParString", 220, this.details.ParString);
            txt_Value = Box("ParValue", 80, this.details.ParValue);
            txt_Note = Box("Note", 280, this.details.Note);
            loading = false;
        }

        public EmployeesEvaluationDetails getEvaluationDetails()
        {
            // Each call copies the shared employee and month, so rows read after a change of EmpID
            // belong to the new employee.
            details.EmpID = EmpID;
            details.month = month;
            // The mark is converted with Number; the note is kept as typed.
            details.ParValue = Number(txt_Value.Text);
            details.Note = txt_Note.Text;
            return details;
        }

        public void lbl_ParID(int id) { details.ParId = id; }
    }

    public class EvaluationDetailsHeaderControl : TableHeader
    {
        public EvaluationDetailsHeaderControl() : base("المعيار", 220, "التقييم", 80, "ملاحظة", 280) { }
    }
}
