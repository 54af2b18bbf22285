/*
 * Row controls for the tables of users and their privileges. Each row wraps one record, or a new
 * one when given null, shows its fields in cells built by the TableRow base, and copies the cells
 * back into that same record in its get method. Combo rows find their starting selection by
 * matching the record's id against the listed objects. When nothing is chosen they write 0, "0" or
 * "" back. The category rows stamp the category id passed in onto every record, so all rows of one
 * table belong to the chosen category. Header classes give captions and widths in the order of the
 * row's cells.
 */
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Tables.Users
{
    /// <summary>
    /// A user: name, password twice, and for a new user the user whose privileges and default
    /// accounts it copies.
    /// </summary>
    public class UsersControl : TableRow
    {
        readonly Classes.Users user;
        readonly TextBox txt_Name, txt_Pass, txt_RepPass, txt_Copy;
        readonly Label lbl_CopyId = new Label();

        public UsersControl(int lbl, Panel P2, Classes.Users user = null) : base(lbl, P2)
        {
            // A new user starts with an empty name and password, so the boxes never receive null.
            this.user = user ?? new Classes.Users { UserString = "", UserPassword = "" };
            txt_Name = Box("UserStr", 200, this.user.UserString);
            txt_Pass = Box("PassStr", 140, this.user.UserPassword);
            // Both password boxes start with the stored password, so an unchanged row passes the
            // same value twice.
            txt_RepPass = Box("RepPassStr", 140, this.user.UserPassword);
            txt_Pass.UseSystemPasswordChar = txt_RepPass.UseSystemPasswordChar = true;
            // The copy box starts empty, and the id of the user chosen in it goes to lbl_CopyId.
            txt_Copy = Search("UserCopy", 180, "", lbl_CopyId, "User", "");
            // This tests the parameter, not the field, so only a record passed in is treated as
            // saved.
            if (user != null) ChangeGui();
            loading = false;
        }

        public Classes.Users getUser()
        {
            user.UserString = txt_Name.Text;
            user.UserPassword = txt_Pass.Text;
            // The repeated password goes to the record separately from the password itself.
            user.SetRepPasswd(txt_RepPass.Text);
            // The copy id is kept only while the copy box has text. For a saved user the box is
            // hidden and empty, so the id sent is "".
            user.SetCopyUserId(txt_Copy.Text.Trim() == "" ? "" : lbl_CopyId.Text);
            return user;
        }

        /// <summary>A saved user copies nothing more: its copy box goes.</summary>
        public void ChangeGui() { txt_Copy.Visible = false; }

        public void lbl_userID(int id) { user.UserId = id; }
    }

    public class UsersHeaderControl : TableHeader
    {
        /// <summary>
        /// Four captions for the three password and name boxes plus the copy box; for a saved user
        /// the last column has no visible box under it.
        /// </summary>
        public UsersHeaderControl() : base("المستخدم", 200, "كلمة المرور", 140, "تأكيد كلمة المرور", 140, "نسخ صلاحيات", 180) { }
    }
}

namespace SelveLor.Tables.UserGroup
{
    /// <summary>A user and the group (category of privileges) it belongs to.</summary>
    public class UserGroupControl : TableRow
    {
        readonly Classes.Users user;
        readonly ComboBox cmb_Group;

        public UserGroupControl(int lbl, Panel P2, Classes.Users user = null) : base(lbl, P2)
        {
            this.user = user ?? new Classes.Users();
            // The name is a caption, not a box, so this row changes only the group.
            Caption("UserString", 200, this.user.UserString);
            cmb_Group = Combo("Group", 200, PrivilegesCategories.retrieveCatList(), null);
            cmb_Group.DisplayMember = "CategoryString";
            // The starting selection is the category whose CategoryID equals the user's
            // theCategoryId; no match leaves the combo empty.
            cmb_Group.SelectedItem = cmb_Group.Items.Cast<PrivilegesCategories>().FirstOrDefault(c => c.CategoryID == this.user.theCategoryId);
            loading = false;
        }

        public Classes.Users getUserGroup()
        {
            // With nothing chosen, the user keeps its old category.
            if (cmb_Group.SelectedItem != null) user.theCategoryId = ((PrivilegesCategories)cmb_Group.SelectedItem).CategoryID;
            return user;
        }
    }
}

namespace SelveLor.Tables.AccountGroup
{
    public class AccountGroupHeaderControl : TableHeader
    {
        /// <summary>
        /// Its two columns, 200 wide each, line up with the name caption and group combo of
        /// UserGroupControl.
        /// </summary>
        public AccountGroupHeaderControl() : base("المستخدم", 200, "المجموعة", 200) { }
    }
}

namespace SelveLor.Tables.UserPrivilege
{
    /// <summary>One privilege of the chosen user's group: its id, description and value.</summary>
    public class PrivilegeControl : TableRow
    {
        readonly Privileges privilege;
        readonly TextBox txt_Id, txt_Desc, txt_Val;

        public PrivilegeControl(int lbl, Panel P2, Privileges privilege = null) : base(lbl, P2)
        {
            // A new privilege starts with an empty id, description and value, so the boxes never
            // receive null.
            this.privilege = privilege ?? new Privileges { PrivilegeId = "", PrivilegeDesc = "", PrivilegeVal = "" };
            txt_Id = Box("txt_Id", 120, this.privilege.PrivilegeId);
            txt_Desc = Box("txt_Desc", 280, this.privilege.PrivilegeDesc);
            txt_Val = Box("txt_Val", 120, this.privilege.PrivilegeVal);
            // The id can be typed only on a new privilege; a saved one keeps its id fixed.
            txt_Id.ReadOnly = privilege != null;
            loading = false;
        }

        public Privileges getPrivilege()
        {
            // Only the id is trimmed; the description and value are saved as typed.
            privilege.PrivilegeId = txt_Id.Text.Trim();
            privilege.PrivilegeDesc = txt_Desc.Text;
            privilege.PrivilegeVal = txt_Val.Text;
            return privilege;
        }
    }

    public class PrivilegeHeaderControl : TableHeader
    {
        public PrivilegeHeaderControl() : base("الصلاحية", 120, "الوصف", 280, "القيمة", 120) { }
    }
}

namespace SelveLor.Tables.NotesPrivilege
{
    /// <summary>A kind of notes that a user may see.</summary>
    public class NotePrivilegeControl : TableRow
    {
        readonly NotesTypesPrivilege privilege;
        readonly ComboBox cmb_Type, cmb_User;

        public NotePrivilegeControl(int lbl, Panel P2, NotesTypesPrivilege privilege = null) : base(lbl, P2)
        {
            this.privilege = privilege ?? new NotesTypesPrivilege();
            cmb_Type = Combo("NotesType", 220, Classes.NotesTypes.AllNotesTypes(false, "عرض الكل"), null);
            cmb_Type.DisplayMember = "NotesTypesString";
            // Both combos start on the entries whose ids equal the record's NotesTypesID and
            // UserId.
            cmb_Type.SelectedItem = cmb_Type.Items.Cast<Classes.NotesTypes>().FirstOrDefault(n => n.NotesTypesID == this.privilege.NotesTypesID);
            cmb_User = Combo("User", 200, Classes.Users.AllUsers(), null);
            cmb_User.DisplayMember = "UserString";
            cmb_User.SelectedItem = cmb_User.Items.Cast<Classes.Users>().FirstOrDefault(u => u.UserId == this.privilege.UserId);
            loading = false;
        }

        public NotesTypesPrivilege getNotePrivilege()
        {
            // A combo left empty writes 0 into its id.
            privilege.NotesTypesID = cmb_Type.SelectedItem == null ? 0 : ((Classes.NotesTypes)cmb_Type.SelectedItem).NotesTypesID;
            privilege.UserId = cmb_User.SelectedItem == null ? 0 : ((Classes.Users)cmb_User.SelectedItem).UserId;
            return privilege;
        }
    }

    public class NotePrivilegeHeaderControl : TableHeader
    {
        public NotePrivilegeHeaderControl() : base("نوع الملاحظة", 220, "المستخدم", 200) { }
    }
}

namespace SelveLor.Tables.UserFilesPrivilege
{
    /// <summary>A file of the files tree with the group's privilege on it (0 hidden) and whether it is the group's root.</summary>
    public class UserFilesPrivilegeControl : TableRow
    {
        readonly Classes.UserFilesPrivilege privilege;
        readonly TextBox txt_File;
        readonly ComboBox cmb_Privilege;
        readonly CheckBox chk_Root;

        public UserFilesPrivilegeControl(int lbl, Panel P2, Classes.UserFilesPrivilege privilege = null) : base(lbl, P2)
        {
            this.privilege = privilege ?? new Classes.UserFilesPrivilege();
            txt_File = Box("FileId", 160, this.privilege.FileId);
            // The file's name is looked up by GetVal from its id and shown as a caption. It does
            // not follow later edits of the id box until the row is rebuilt.
            Caption("FileString", 220, this.privilege.FileId == "" ? "" : Global.Functions.GetVal("FileString", "dirfiles", "FileId", this.privilege.FileId));
            // The items "0" and "1" sit at indexes 0 and 1, so getUserFilePriv can store the
            // selected index as the privilege.
            cmb_Privilege = Combo("Privilege", 90, new[] { "0", "1" }, this.privilege.Privilege.ToString());
            chk_Root = Check("ISRoot", 60, this.privilege.ISRoot);
            loading = false;
        }

        public Classes.UserFilesPrivilege getUserFilePriv()
        {
            privilege.FileId = txt_File.Text.Trim();
            // Choosing "0" gives 0, choosing "1" gives 1, and no choice gives 1.
            privilege.Privilege = cmb_Privilege.SelectedIndex < 0 ? 1 : cmb_Privilege.SelectedIndex;
            privilege.ISRoot = chk_Root.Checked;
            return privilege;
        }

        /// <summary>After a save (saved true), or to take the root mark off every row (false).</summary>
        public void ChangeCursorType(bool saved)
        {
            // The call without arguments is the base's ChangeCursorType.
            if (saved) ChangeCursorType();
            else chk_Root.Checked = false;
        }
    }

    public class UserFilesPrivilegeHeaderControl : TableHeader
    {
        public UserFilesPrivilegeHeaderControl() : base("رقم الملف", 160, "الملف", 220, "الصلاحية", 90, "جذر", 60) { }
    }
}

namespace SelveLor.Tables.CategoryAccount
{
    /// <summary>An account and the privilege level (0-5) of the chosen user's category on it.</summary>
    public class CategoryAccountControl : TableRow
    {
        readonly Category_Account categAcc;
        readonly TextBox txt_Acc;
        readonly ComboBox cmb_Privilege;
        readonly Label lbl_AccId = new Label();

        public CategoryAccountControl(int lbl, Panel P2, long catid, Category_Account categAcc = null) : base(lbl, P2)
        {
            this.categAcc = categAcc ?? new Category_Account { AccountId = "", Privilege = "0" };
            // The category is stamped even on an existing record, so a row always belongs to the
            // category the table was opened for.
            this.categAcc.Cat_user = catid;
            // The account box shows the name for AccountId while lbl_AccId holds the id; an empty
            // id shows nothing.
            txt_Acc = Search("AccountString", 260, this.categAcc.AccountId == "" ? "" : Classes.Accounts.RetreiveAccountString(this.categAcc.AccountId), lbl_AccId, "Account", this.categAcc.AccountId);
            cmb_Privilege = Combo("Privilege", 90, new[] { "0", "1", "2", "3", "4", "5" }, this.categAcc.Privilege);
            loading = false;
        }

        public Category_Account getCategAcc()
        {
            // An empty account box saves AccountId as "", and a privilege left unchosen saves "0".
            categAcc.AccountId = txt_Acc.Text.Trim() == "" ? "" : lbl_AccId.Text;
            categAcc.Privilege = cmb_Privilege.SelectedItem == null ? "0" : cmb_Privilege.SelectedItem.ToString();
            return categAcc;
        }

        /// <summary>
        /// Sets the record's id after a save, so the next getCategAcc returns the same record.
        /// </summary>
        public void lbl_cat_acc_Id(long id) { categAcc.Category_AccountId = id; }
    }

    public class CategoryAccountHeaderControl : TableHeader
    {
        public CategoryAccountHeaderControl() : base("الحساب", 260, "الصلاحية", 90) { }
    }
}

namespace SelveLor.Tables.CategoryPlace
{
    /// <summary>A place and the privilege level of the chosen user's category on it.</summary>
    public class CategoryPlaceControl : TableRow
    {
        readonly Category_Places categPlace;
        readonly ComboBox cmb_Place, cmb_Privilege;

        public CategoryPlaceControl(int lbl, Panel P2, long catid, Category_Places categPlace = null) : base(lbl, P2)
        {
            this.categPlace = categPlace ?? new Category_Places { Privilege = "0" };
            // As in CategoryAccountControl, the category passed in is stamped on new and existing
            // records alike.
            this.categPlace.Cat_user = catid;
            cmb_Place = Combo("PlaceString", 260, Classes.Places.AllPlaces(), null);
            cmb_Place.DisplayMember = "AddressString";
            // Places are matched by AddressId compared as text with PlaceId.
            cmb_Place.SelectedItem = cmb_Place.Items.Cast<Classes.Places>().FirstOrDefault(p => p.AddressId.ToString() == this.categPlace.PlaceId);
            cmb_Privilege = Combo("Privilege", 90, new[] { "0", "1", "2", "3", "4", "5" }, this.categPlace.Privilege);
            loading = false;
        }

        public Category_Places getCategAcc()
        {
            // No place chosen writes PlaceId as "".
            categPlace.PlaceId = cmb_Place.SelectedItem == null ? "" : ((Classes.Places)cmb_Place.SelectedItem).AddressId.ToString();
            categPlace.Privilege = cmb_Privilege.SelectedItem == null ? "0" : cmb_Privilege.SelectedItem.ToString();
            return categPlace;
        }

        public void lbl_cat_acc_Id(long id) { categPlace.Id = id; }
    }

    public class CategoryPlaceHeaderControl : TableHeader
    {
        public CategoryPlaceHeaderControl() : base("المنطقة", 260, "الصلاحية", 90) { }
    }
}

namespace SelveLor.Tables.Places
{
    /// <summary>A place (area) and its privilege level.</summary>
    public class PlaceControl : TableRow
    {
        readonly Classes.Places place;
        readonly TextBox txt_Place;
        readonly ComboBox cmb_Privilege;

        public PlaceControl(int lbl, Panel P2, Classes.Places place, int index) : base(lbl, P2)
        {
            // A new place starts with an empty name and privilege "0".
            this.place = place ?? new Classes.Places { AddressString = "", Privilege = "0" };
            txt_Place = Box("AddressString", 260, this.place.AddressString);
            cmb_Privilege = Combo("Privilege", 90, new[] { "0", "1", "2", "3", "4", "5" }, this.place.Privilege);
            loading = false;
        }

        public Classes.Places getPlace()
        {
            place.AddressString = txt_Place.Text;
            // An unchosen privilege saves as "0".
            place.Privilege = cmb_Privilege.SelectedItem == null ? "0" : cmb_Privilege.SelectedItem.ToString();
            return place;
        }

        /// <summary>
        /// Gives the record its id after a save, so getPlace keeps returning the same place.
        /// </summary>
        public void lbl_PlaceId(int id) { place.AddressId = id; }
    }

    public class PlacesHeaderControl : TableHeader
    {
        public PlacesHeaderControl() : base("المنطقة", 260, "الصلاحية", 90) { }
    }
}
