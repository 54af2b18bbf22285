/*
 * Writes the rows edited in the All form back to their stores, with one method for each kind of
 * record. Most methods walk the first rscindex entries of their control array and ask each control
 * for its record object. They insert rows whose id is zero, skip blank new rows, and update
 * existing rows; some methods delete an existing row whose key text was cleared. A validation
 * failure focuses the field, shows an error through ControlsStyle.StatusBarStyle and usually stops
 * the loop, but rows written before the stop stay written. The success message appears only while
 * the local isFinished flag is still true.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Resources;
using SelveLor.Classes.Database;
using SelveLor.Style;
using SelveLor.Tables.UserPrivilege;
using System.Collections.Generic;
using SelveLor.Tables.SystemOption;
using SelveLor.Global;
using System.Drawing;
using SelveLor.Tables.Resources;
using SelveLor.Tables.NotesPrivilege;
using System.IO;
using System.Linq;
using System.Data.SqlTypes;
using SelveLor.Classes;
using SelveLor.Tables.UserGroup;
using SelveLor.Tables.BanksBranchs;
using SelveLor.Tables.Depreciation;
using MySql.Data.MySqlClient;
using SelveLor.Tables.CarsDaysLocation;
using SelveLor.Tables.Doctors;

namespace SelveLor.Tables
{
    public partial class All : Form, IMessageFilter
    {
        #region Updates

        /// <summary>
        /// Saves every option row and keeps SystemOptions.OptionsHash matching what was written.
        /// Only if no row failed does it reload the Vars settings from that hash and push two
        /// values to the Android profiles, so the hash must hold all the keys read below.
        /// </summary>
        private void SystemOptionUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            //تخزين قيم الاعدادات الجديدة
            for (int i = 0; i < rscindex; i++)
            {
                SystemOptions so = SysOpControl[i].getSysOp();

                if (so.OptionId == 0)
                {
                    // A new row takes its id from the control rather than from the database, so
                    // insert receives whatever id the control holds.
                    so.OptionId = SysOpControl[i].getId();

                    if (so.OptionDesc.Trim().Length == 0) continue;

                    //تحديث الرقم المتسلسل لقاعدة البيانات
                    if (so.OptionDesc.Equals("SQL-Version"))
                    {
                        // The "SQL-Version" row is always updated, even when OptionId is 0, and it
                        // is never added to OptionsHash.
                        so.update();
                        continue;
                    }

                    //التأكد من عدم وجود اسم مكرر
                    if (SystemOptions.OptionsHash.ContainsKey(so.OptionDesc))
                    {
                        // A duplicate name stops the whole save: later rows are not written, and
                        // both the Vars refresh and the success message are skipped.
                        isFinished = false;

                        SysOpControl[i].SetFocusTo("txt_Desc");
                        ControlsStyle.StatusBarStyle(PP, so.OptionDesc + " مكرر", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                        break;
                    }

                    // The hash entry is added only after the insert. The duplicate check above
                    // therefore also catches names added earlier in this same loop: with two new
                    // rows both named "X", the first is inserted and the second is rejected.
                    so.insert();

                    SystemOptions.OptionsHash.Add(so.OptionDesc, so.OptionVal);

                    SysOpControl[i].ChangeCursorType();
                    SysOpControl[i].lbl_SysOpId(so.OptionId);
                
                    continue;
                }

                // An existing row whose name was cleared is not deleted; it blocks the rest of the
                // save instead.
                if (so.OptionDesc.Trim().Length == 0)
                {
                    isFinished = false;

                    SysOpControl[i].SetFocusTo("txt_Desc");
                    ControlsStyle.StatusBarStyle(PP, "أدخل الاسم", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                try
                {
                    // The value is stored under the row's current name. If the name was edited,
                    // the entry under the old name stays in the hash, because nothing here removes
                    // keys.
                    SystemOptions.OptionsHash[so.OptionDesc] = so.OptionVal;
                }
                catch { SystemOptions.OptionsHash.Add(so.OptionDesc, so.OptionVal); }

                so.update();
                SysOpControl[i].ChangeCursorType();
            }

            //يتغير الستايل فقط عند التأكد من حفظ كل الإعدادات
            if (isFinished) 
            {
                //تغيير المتغيرات 
                try
                {
                    // The whole refresh runs inside one try block. If any key is missing or a
                    // parse fails, the catch swallows it, and assignments above the failing line
                    // keep their new values. The success message below still shows.
                    Vars.addPriceToPriceList = SystemOptions.OptionsHash["PriceToPriceList"].ToString().Equals("Y");
                    Vars.DateTimeLang = SystemOptions.OptionsHash["DateTime-Lang"].ToString();
                    Vars.allowChangeStyle = SystemOptions.OptionsHash["Change-Style"].ToString().Equals("Y");
                    Vars.HTTPPORT = SystemOptions.OptionsHash["Http-Port"].ToString();
                    // Upload-Port must parse as an int; any other text throws and ends the refresh
                    // at this line.
                    Vars.UPLOADPORT = Int32.Parse(SystemOptions.OptionsHash["Upload-Port"].ToString());
                    Vars.OrderShoesType = SystemOptions.OptionsHash["Order-Shoes-Type"].ToString();

                    Vars.BarcodeVisible = SystemOptions.OptionsHash["Barcode-Print-Visible"].ToString().Equals("Y");
                    Vars.AccountMoneySerial = SystemOptions.OptionsHash["Account-Money-Serial"].ToString().Equals("Y");


                    // Color.FromName does not throw for an unrecognized name, so a misspelled
                    // value produces an unknown color rather than an error.
                    ControlsStyle.DGVColor = Color.FromName(SystemOptions.OptionsHash["DGV-Selection-Color"].ToString());

                    Vars.SaveQueries = SystemOptions.OptionsHash["Log-Queries"].Equals("Y");

                    Vars.Invoice_Zero = SystemOptions.OptionsHash["Invoice-Zero"].Equals("Y");

                    Vars.Advance_Search = SystemOptions.OptionsHash["Advance-Search"].Equals("Y");

                    Vars.Item_Invoice_Options = SystemOptions.OptionsHash["Item-Tree-Options"].ToString();

                    Vars.WebServerIP = SystemOptions.OptionsHash["Web-Server-IP"].ToString();

                    Vars.Change_Lang = SystemOptions.OptionsHash["Search-Change-Lang"].Equals("Y");

                    Vars.Shoes_Muti_Barcode = SystemOptions.OptionsHash["Shoes-Multi-Barcode"].Equals("Y");

                    // ForceDisplayApp takes precedence over the stored Display-Copy option.
                    if (Vars.ForceDisplayApp) Vars.DisplayApp = true;
                    else Vars.DisplayApp = SystemOptions.OptionsHash["Display-Copy"].Equals("Y");

                    Vars.ITQAN2024 = SystemOptions.OptionsHash["Itqan2024"].Equals("Y");

                    Vars.DirPrefix = SystemOptions.OptionsHash["Directory-Files-Prefix"].ToString();

                    //تحديث معامل تحويل الوحدة للجوال
                    string val = SystemOptions.OptionsHash["Items-Unit-Equivalent"].ToString();
                    // A profile with ID "0" is added to the in-memory list, so both Android
                    // options are written for ID "0" as well as for every stored profile.
                    List<AndroidProfiles> profiles = AndroidProfiles.GetAllProfiles();
                    AndroidProfiles profile0 = new AndroidProfiles();
                    profile0.ProfileID = "0";
                    profiles.Add(profile0);

                    foreach (AndroidProfiles j in profiles)
                    {
                        Classes.AndroidSystemOptions.SetOptionValue("Web-Server-IP", Vars.WebServerIP, j.ProfileID);
                        Classes.AndroidSystemOptions.SetOptionValue("Android-Items-Unit-Equivalent", val, j.ProfileID);
                    }

                    try
                    {
                        // Builds a number mask of "0." followed by one zero per digit: a
                        // Currency-Accuracy of 2 gives "0.00", and 0 or a negative number gives
                        // just "0.". A missing or non-numeric value falls back to "0.000".
                        Vars.CurrencyAccuracy = "0.";
                        int acc = Int32.Parse(SystemOptions.OptionsHash["Currency-Accuracy"].ToString());
                        for (int i = 0; i < acc; i++)
                            Vars.CurrencyAccuracy += "0";
                    }
                    catch { Vars.CurrencyAccuracy = "0.000"; }


                    try
                    {
                        // DicDefLang is emptied first, so the value "N", a value with no colon, or
                        // a parse error all leave it empty.
                        Vars.DicDefLang.Clear();
                        string tst = SystemOptions.OptionsHash["Defualt-Lang-AR-US"].ToString();

                        if (!tst.Equals("N"))
                        {
                            if (tst.Contains(":"))
                            {
                                string[] vals = tst.Split(':');

                                // The value is read as colon-separated key/value pairs: "a:b:c:d"
                                // adds a→b and c→d. With an odd number of parts, the last read
                                // goes past the array and throws. A repeated key also throws from
                                // Add. In both cases the pairs added before the error stay.
                                for (int i = 0; i < vals.Length; i += 2)
                                {
                                    Vars.DicDefLang.Add(vals[i], vals[i + 1]);
                                }
                            }
                        }
                    }
                    catch { }

                    // If the panel "p" or its SysOptxt child is absent, the string indexer yields
                    // null and the resulting exception is caught by the outer catch.
                    PP.Controls["p"].Controls["SysOptxt"].Focus();
                }
                catch { }
            
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
            }
        }

        /// <summary>
        /// An existing row with a blank name halts the save. A false result from insert or update
        /// only leaves that row's cursor and label unchanged; it does not clear isFinished.
        /// </summary>
        private void CarsUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                SelveLor.Classes.Resources car = CarControl[i].getResource();

                if (car.ResourceId == 0)
                {
                    if (car.ResourceString.Trim().Length == 0) continue;

                    // New cars are always stored as active ('Y').
                    car.isActive = 'Y';

                    if (car.insert())
                    {
                        CarControl[i].ChangeCursorType();
                        CarControl[i].lbl_ResID(car.ResourceId);
                    }
                    continue;
                }

                if (car.ResourceString.Trim().Length == 0)
                {
                    isFinished = false;

                    CarControl[i].SetFocusTo();
                    ControlsStyle.StatusBarStyle(PP, "أدخل اسم السيارة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (car.update())
                    CarControl[i].ChangeCursorType();
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
        }

        /// <summary>
        /// Each row with both a NotesTypesID and a UserId is saved by deleting its old record and
        /// inserting it again. Other rows are ignored. isFinished never changes here, so the
        /// success message always shows.
        /// </summary>
        private void NotesPrivilegeUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                NotesTypesPrivilege note = NoteTypePrivilegeControl[i].getNotePrivilege();

                if (note.NotesTypesID != 0 && note.UserId != 0)
                {
                    note.delete();
                    note.insert();

                    NoteTypePrivilegeControl[i].ChangeCursorType();
                }
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
        }

        /// <summary>
        /// Saves the privileges of the user chosen in Combo_UserName, stamping each one with that
        /// user's category. It returns silently when no user is selected.
        /// </summary>
        private void PrivilegesUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            if (Combo_UserName.SelectedValue == null) return;
            int userId = (int)Combo_UserName.SelectedValue;

            // The category is read as text from the users table. It is parsed for each saved row,
            // so a non-numeric category throws at the parse, which is not caught here.
            string categoryId = Global.Functions.GetVal("thecategoryId", "users", "userid", userId + "");

            for (int i = 0; i < rscindex; i++)
            {
                Privileges p = PrivilegeControl[i].getPrivilege();

                // Rows with no PrivilegeId are skipped.
                if (p.PrivilegeId.Trim().Equals("")) continue;

                // A blank value does not stop the loop. Several such rows can each take focus and
                // show the message, and the last one wins. Rows after them are still inserted.
                if (p.PrivilegeVal.Trim().Length == 0)
                {
                    isFinished = false;

                    PrivilegeControl[i].SetFocusTo("txt_Val");
                    ControlsStyle.StatusBarStyle(PP, "أدخل القيمة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                }
                else
                {
                    p.theCategoryId = Int32.Parse(categoryId);
                    // insert is called whether or not the privilege already exists.
                    p.insert();
                    PrivilegeControl[i].ChangeCursorType();
                }
            }


            if (isFinished)
            {
                // The in-memory privileges table is refilled for the logged-in user's category,
                // which need not be the category just edited.
                if (Global.UserParameter.CurrentUser != null)
                    SelveLor.Classes.Privileges.fillPrivilegesTable(Global.UserParameter.CurrentUser.theCategoryId);
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
            }
        }

        /// <summary>
        /// Rewrites CATEGORY_ACCOUNT for the selected user. It first deletes all of that user's
        /// rows, then, for each place row, inserts one row per account at that address carrying the
        /// place's privilege value. Any statement failure shows an error and returns at once.
        /// </summary>
        public void PlacesPrivilegesUpdate()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            int userId = (int)Combo_UserName.SelectedValue;

            try
            {
                // cmd1 is a shared static command, so parameters left over from earlier use are
                // cleared before the text is replaced.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = string.Format("DELETE FROM CATEGORY_ACCOUNT WHERE cat_user = {0};",
                                                            userId);
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                ControlsStyle.StatusBarStyle(PP, "لم يتم الحفظ", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return;
            }

            Classes.Places place = null;
            string theBatch;

            for (int i = 0; i < rscindex; i++)
            {
                theBatch = "";
                place = PlacesControl[i].getPlace();

                int addId = place.AddressId;

                // The first row with AddressId 0 ends the loop, so rows after it are never read.
                // This differs from the other methods, which skip blank rows and keep going.
                if (addId == 0) break;

                List<int> accs = Classes.Accounts.GetAccountsByAddress(addId);

                // A null account list skips the place. An empty list leaves theBatch empty, so the
                // INSERT below has no values, fails, and the method reports failure and returns.
                if (accs == null)
                {
                    continue;
                }

                //تحضير أمر الادخال
                for (int j = 0; j < accs.Count; j++)
                {
                    // For userId 5, accounts [10, 11] and privilege 2, the batch becomes " (NULL,
                    // 5, 10, 2),  (NULL, 5, 11, 2);".
                    theBatch += string.Format(" (NULL, {0}, {1}, {2})", userId, accs[j], place.Privilege);

                    if (j + 1 == accs.Count) theBatch += ";";
                    else theBatch += ", ";
                }

                try
                {
                    // One INSERT is sent per place. When one fails, the earlier delete and the
                    // inserts for earlier places remain in effect.
                    MySQLClass.cmd1.CommandText = string.Format("INSERT INTO CATEGORY_ACCOUNT VALUES " + theBatch);
                    MySQLClass.cmd1.ExecuteNonQuery();
                }
                catch
                {
                    ControlsStyle.StatusBarStyle(PP, "لم يتم الحفظ", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    return;
                }
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
        }

        /// <summary>
        /// Updates every row that has a non-zero UserId. There is no validation and no failure
        /// check, so the success message always shows.
        /// </summary>
        private void UserGroupUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                Classes.Users user = UserGroupControl[i].getUserGroup();

                if (user.UserId != 0)
                {
                    user.update();
                }
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
        }

        /// <summary>
        /// Follows the same insert/update pattern as the car rows, except that a blank name on an
        /// existing unit stops the save without any status message.
        /// </summary>
        private void ItemUnitUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                SelveLor.Classes.ItemUnit iu = this.ItemUnitControl[i].getItemUnit();

                if (iu.Id == 0)
                {
                    if (iu.unitString.Trim().Length == 0) continue;

                    if (iu.insert())
                    {
                        this.ItemUnitControl[i].ChangeCursorType();
                        this.ItemUnitControl[i].lbl_PrjID(iu.Id);
                    }
                    continue;
                }

                if (iu.unitString.Trim().Length == 0)
                {
                    isFinished = false;

                    this.ItemUnitControl[i].SetFocusTo();
                    break;
                }

                if (iu.update())
                    this.ItemUnitControl[i].ChangeCursorType();
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
        }

        /// <summary>
        /// A failed insert or update shows an error and clears isFinished but does not stop the
        /// loop.
        /// </summary>
        private void ReportVariableUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                SelveLor.Classes.ReportVariables rv = this.ReportVariablesControl[i].getReportVariables();

                // A new row with a blank report name is skipped silently.
                if (rv.Id == 0)
                {
                    if (rv.ReportName.Trim().Length == 0) continue;

                    if (!rv.insert())
                    {
                        isFinished = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    }
                    else
                    {
                        this.ReportVariablesControl[i].ChangeCursorType();
                        this.ReportVariablesControl[i].lbl_ID(rv.Id);

                    }
                    continue;
                }

                // Unlike the insert and update failures, a blank name on an existing row breaks
                // the loop.
                if (rv.ReportName.Trim().Length == 0)
                {
                    isFinished = false;

                    this.ReportVariablesControl[i].SetFocusTo();
                    ControlsStyle.StatusBarStyle(PP, "أدخل اسم التقرير", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (!rv.update())
                {
                    isFinished = false;
                    ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                }
                else
                    this.ReportVariablesControl[i].ChangeCursorType();
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
        }

        /// <summary>
        /// Adds file privileges under one group name. That name comes from txt_GroupName when the
        /// textbox is visible; a name that already exists is rejected. Otherwise it comes from
        /// Cmb_GroupName, which must have a selection. It returns false only when one of these two
        /// checks fails.
        /// </summary>
        private bool UserFilesPrivilegeUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            // A non-blank result from GetGroupName means the typed group already exists.
            if (txt_GroupName.Visible && !string.IsNullOrWhiteSpace(Classes.UserFilesPrivilege.GetGroupName(txt_GroupName.Text)))
            {
                ControlsStyle.StatusBarStyle(PP, "اسم المجموعة مكرّر", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return false;
            }
            else if (Cmb_GroupName.Visible == true && Cmb_GroupName.SelectedItem == null)
            {
                ControlsStyle.StatusBarStyle(PP, "اختر اسم المجموعة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                return false;
            }

            for (int i = 0; i < rscindex; i++)
            {
                SelveLor.Classes.UserFilesPrivilege filePriv = UserFilesPrivilegeControl[i].getUserFilePriv();
                if (txt_GroupName.Visible)
                    filePriv.GroupName = txt_GroupName.Text;
                else
                    filePriv.GroupName = Cmb_GroupName.SelectedItem.ToString();

                // Only rows with a FileId are inserted; each saved row's cursor is changed with
                // true.
                if (filePriv.FileId != "")
                {
                    filePriv.insert();
                    UserFilesPrivilegeControl[i].ChangeCursorType(true);
                }
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);

            return isFinished;
        }

        /// <summary>
        /// Validates participation types in a fixed order: type and POC chosen, visits when POC is
        /// non-zero, then months. New and existing rows get the same checks. A blank name is
        /// skipped for a new row but stops the save for an existing row.
        /// </summary>
        private void ParticipationTypeUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            ParticipationType PT;
            for (int i = 0; i < rscindex; i++)
            {
                PT = this.ParticipationTypeControl[i].getParticipationType();

                if (PT.Id == 0)
                {
                    if (PT.PTString.Trim().Length == 0) continue;

                    // -1 marks a choice that has not been made. When both are -1, focus goes to
                    // PType.
                    if (PT.POC == -1 || PT.PTType == -1)
                    {
                        isFinished = false;

                        if (PT.PTType == -1) this.ParticipationTypeControl[i].SetFocusTo("PType");
                        else this.ParticipationTypeControl[i].SetFocusTo("POC");

                        ControlsStyle.StatusBarStyle(PP, "اختر نوع الاشتراك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                        break;
                    }

                    // Only a POC of 0 allows zero visits. For example, POC 1 with PMVisit 0 stops
                    // the save.
                    if (PT.POC != 0 && PT.PMVisit == 0)
                    {
                        isFinished = false;
                        this.ParticipationTypeControl[i].SetFocusTo("Visit");
                        ControlsStyle.StatusBarStyle(PP, "أدخل عدد الزيارات", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                        break;
                    }

                    if (PT.PMonth == 0)
                    {
                        isFinished = false;
                        this.ParticipationTypeControl[i].SetFocusTo("Month");
                        ControlsStyle.StatusBarStyle(PP, "أدخل عدد الأشهر", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                        break;
                    }

                    if (PT.insert())
                    {
                        this.ParticipationTypeControl[i].ChangeCursorType();
                        this.ParticipationTypeControl[i].lbl_PartID(PT.Id);
                    }
                    continue;
                }

                if (PT.PTString.Trim().Length == 0)
                {
                    isFinished = false;
                    this.ParticipationTypeControl[i].SetFocusTo("String");
                    ControlsStyle.StatusBarStyle(PP, "أدخل الاسم", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (PT.POC == -1 || PT.PTType == -1)
                {
                    isFinished = false;

                    if (PT.PTType == -1) this.ParticipationTypeControl[i].SetFocusTo("PType");
                    else this.ParticipationTypeControl[i].SetFocusTo("POC");

                    ControlsStyle.StatusBarStyle(PP, "اختر نوع الاشتراك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (PT.POC != 0 && PT.PMVisit == 0)
                {
                    isFinished = false;
                    this.ParticipationTypeControl[i].SetFocusTo("Visit");
                    ControlsStyle.StatusBarStyle(PP, "أدخل عدد الزيارات", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (PT.PMonth == 0)
                {
                    isFinished = false;
                    this.ParticipationTypeControl[i].SetFocusTo("Month");
                    ControlsStyle.StatusBarStyle(PP, "أدخل عدد الأشهر", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (PT.update())
                    this.ParticipationTypeControl[i].ChangeCursorType();
            }

            // The success call passes extra arguments that the other methods in this file do not.
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, null, true);
        }

        /// <summary>
        /// Saves depreciation rows and returns whether every row passed validation.
        /// </summary>
        private bool DepreciationUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            Classes.Depreciation DP;
            for (int i = 0; i < rscindex; i++)
            {
                DP = DepreciationControl[i].getDepreciation();

                if (DP.Id == 0)
                {
                    // A new row missing its type, life or year, or whose life is "-1", is skipped
                    // silently rather than reported.
                    if (DP.DType.Trim().Length == 0 || DP.DLife.Trim().Length == 0 || DP.DYear.Trim().Length == 0
                        || DP.DLife=="-1") continue;

                    if (DP.Insert())
                    {
                        DepreciationControl[i].ChangeCursorType();
                        DepreciationControl[i].lbl_ID(DP.Id);
                    }
                    continue;
                }

                // Existing rows are checked in the order type, year, life; SetFocusTo receives 0,
                // 1 or 2 to match.
                if (DP.DType.Trim().Length == 0)
                {
                    isFinished = false;
                    DepreciationControl[i].SetFocusTo(0);
                    ControlsStyle.StatusBarStyle(PP, "أدخل اسم الإهلاك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (DP.DYear.Trim().Length == 0)
                {
                    isFinished = false;
                    DepreciationControl[i].SetFocusTo(1);
                    ControlsStyle.StatusBarStyle(PP, "أدخل السنة للإهلاك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                // A DLife of "-1" is treated the same as an empty life.
                if (DP.DLife.Trim().Length == 0 || DP.DLife == "-1")
                {
                    isFinished = false;
                    DepreciationControl[i].SetFocusTo(2);
                    ControlsStyle.StatusBarStyle(PP, "أدخل عمر الإهلاك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);
                    break;
                }

                if (DP.Update())
                    DepreciationControl[i].ChangeCursorType();
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);

            return isFinished;
        }
        
        /// <summary>
        /// Clearing the date of an existing row deletes that row. Blank new rows are skipped.
        /// </summary>
        private bool OrderOutDateUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            Classes.OrderOutDate orderOutDate;
            for (int i = 0; i < rscindex; i++)
            {
                orderOutDate = this.OrderOutDateControl[i].getOrderOutDate();

                if (orderOutDate.ID == 0)
                {
                    if (string.IsNullOrWhiteSpace(orderOutDate.DateStr)) continue;

                    if (orderOutDate.insert())
                    {
                        this.OrderOutDateControl[i].ChangeCursorType();
                        this.OrderOutDateControl[i].lbl_SetID(orderOutDate.ID);
                    }
                    continue;
                }

                if (string.IsNullOrWhiteSpace(orderOutDate.DateStr))
                {
                    // After the delete, the control keeps its cursor and id label unchanged.
                    orderOutDate.delete();
                }
                else if (orderOutDate.update())
                        this.OrderOutDateControl[i].ChangeCursorType();
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);

            return isFinished;
        }

        /// <summary>
        /// Treats a blank name or a negative ResourceF1 as "no entry". Such a row is skipped when
        /// new and permanently deleted when it exists.
        /// </summary>
        private bool CarsDaysLocationUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                SelveLor.Classes.Resources car = this.CarsDaysLocationControl[i].getResource();

                if (car.ResourceId == 0)
                {
                    // ResourceF1 is parsed as an int; non-numeric text throws, and nothing here
                    // catches it.
                    if (car.ResourceString.Trim().Length == 0 || Int32.Parse(car.ResourceF1) < 0)
                    continue;

                    car.isActive = 'Y';

                    car.insert();
                }
                else if (car.ResourceString.Trim().Length == 0 || Int32.Parse(car.ResourceF1) < 0)
                {
                    car.PermenantDelete(car.ResourceId.ToString());
                    // The id is reset so that the label below shows 0 for the deleted row.
                    car.ResourceId = 0;
                }
                else
                    car.update();

                // The cursor and label are refreshed for every row that was not skipped, whatever
                // the insert or update returned.
                this.CarsDaysLocationControl[i].ChangeCursorType();
                this.CarsDaysLocationControl[i].lbl_ResID(car.ResourceId);

            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);

            return isFinished;
        }

        /// <summary>
        /// Saves the branch rows, writing the value selected in Combo_UserName as BankId on every
        /// branch. A blank name deletes an existing branch.
        /// </summary>
        private bool BankBranchsUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                SelveLor.Classes.BanksBranchs Branch = this.BanksBranchsControl[i].getBanksBranchs();
                // Casting SelectedValue to int requires a selection; a null value would throw
                // here.
                Branch.BankId = (int)this.Combo_UserName.SelectedValue;

                if (Branch.Id == 0)
                {
                    if (Branch.BranchString.Trim().Length == 0)
                    continue;

                    Branch.Insert();
                }
                else if (Branch.BranchString.Trim().Length == 0)
                {
                    Branch.delete();
                }
                else
                    Branch.Update();

                // The label is set from Branch.Id as it stands after the insert, delete or update
                // call.
                this.BanksBranchsControl[i].ChangeCursorType();
                this.BanksBranchsControl[i].lbl_BankID(Branch.Id.ToString());

            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);

            return isFinished;
        }

        /// <summary>
        /// Each control supplies a list of properties. Each one is inserted, updated, or deleted by
        /// id according to whether its id is zero and its fields are blank.
        /// </summary>
        private bool ItemPropUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                List<SelveLor.Classes.ItemsProp> prop = this.ItemsPropControl[i].getItemsProp();
                for (int j = 0; j < prop.Count; j++)
                {
                    if (prop[j].Id == 0)
                    {
                        // A new property needs only theItemId; its prop text is not checked before
                        // the insert.
                        if (prop[j].theItemId.Trim().Length == 0) continue;
                        prop[j].insert();
                    }
                    else
                    {
                        // An existing property with a blank item or prop is deleted, and its Id is
                        // zeroed.
                        if (prop[j].theItemId.Trim().Length == 0 || prop[j].prop.Trim().Length == 0)
                        {
                            SelveLor.Classes.ItemsProp.DeleteById(prop[j].Id.ToString());
                            prop[j].Id = 0;
                        }
                        else
                            prop[j].update();
                    }
                }
                this.ItemsPropControl[i].ChangeCursorType();
                // The same list goes back to the control, so it picks up new ids and the zeroed
                // ids of deleted properties.
                this.ItemsPropControl[i].SetId(prop);
            }

            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);

            return isFinished;
        }

        /// <summary>
        /// Saves doctor rows. A failed insert clears isFinished and moves on to the next row. A
        /// blank name on an existing doctor deletes it.
        /// </summary>
        private bool DoctorsUpdateOrInsert()
        {
            //نجاح عملية الحفظ
            bool isFinished = true;

            for (int i = 0; i < rscindex; i++)
            {
                SelveLor.Classes.Doctors doc = this.DoctorsControl[i].getDoctor();

                if (doc.DoctorId == 0)
                {
                    if (doc.DoctorString.Trim().Length == 0)
                        continue;

                    if (!doc.insert())
                    {
                        isFinished = false;
                        // This error call passes no duration argument, unlike the others in this
                        // file.
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على ادخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top);
                        continue;
                    }
                }
                else if (doc.DoctorString.Trim().Length == 0)
                {
                    // DoctorId is set to 0 after the delete, so the label below shows 0 for the
                    // deleted doctor.
                    SelveLor.Classes.Doctors.DeleteById(doc.DoctorId.ToString());
                    doc.DoctorId = 0;
                }
                else
                    doc.update();

                // A row reaches here only when its insert succeeded or it was deleted or updated;
                // the update result is not checked.
                this.DoctorsControl[i].ChangeCursorType();
                this.DoctorsControl[i].lbl_DoctorID(doc.DoctorId.ToString());

            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000);

            return isFinished;
        }
        #endregion
    }
}
