/*
 * Saves the rows being edited on this form back to the database, one method per kind of record,
 * each walking the first rscindex row controls of its own control array. In most of these methods
 * a row whose id is 0 is new: it is inserted only when its required fields are filled, and the
 * control is then given the new id so that the next save updates it instead. A row that already
 * has an id must pass validation first; the first invalid row shows a status message, takes focus
 * and stops the loop, while rows before it stay saved. The item type methods decide instead by
 * trying insert and then update, and they refresh the shared lookups MyItemTypes or
 * StaticVars.ItemIdType. The suit save also uploads picture files through putImagesOnServer before
 * storing their names.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Itqan2024.Global24;
using SelveLor.OrdersNew;
using SelveLor.Style;
using SelveLor.Tables.BanksAccounts;
using SelveLor.Tables.CategoryAccount;
using SelveLor.Tables.CategoryPlace;
using SelveLor.Tables.CheckOwnB;
using SelveLor.Tables.ItemsTypes;
using SelveLor.Tables.ItemsTypes24;
using SelveLor.Tables.KeyWord;
using SelveLor.Tables.Places;
using SelveLor.Tables.Resources;
using SelveLor.Tables.Suit;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using static SelveLor.OrdersNew.OrderClass.Global;

namespace SelveLor.Tables
{
    public partial class All : Form, IMessageFilter
    {
        /// <summary>
        /// Saves cheque rows; a cheque needs both CheckOwnId and BankID, and the same rule is
        /// checked for new rows and existing rows.
        /// </summary>
        private void CheckOwnBUpdateOrInsert()
        {
            // Set to false by any failed insert or update and by the validation stop, so that the
            // success message is not shown.
            bool isFinished = true;
            for (int index = 0; index < rscindex; ++index)
            {
                Classes.CheckOwnB checkOwnB = CheckOwnBControl[index].getCheckOwnB();
                // An id of 0 marks a row not yet stored; insert() is expected to fill CheckOwnBID,
                // which is then written back into the row control.
                if (checkOwnB.CheckOwnBID == 0L)
                {
                    // A new row missing either value is skipped without a message, so half-filled
                    // blank rows at the end of the grid do not block the save.
                    if (checkOwnB.CheckOwnId != 0L && checkOwnB.BankID != 0)
                    {
                        // New cheque rows are always stored as active.
                        checkOwnB.isActive = 'Y';
                        if (checkOwnB.insert())
                        {
                            CheckOwnBControl[index].ChangeCursorType();
                            // Writing the new id into the control turns the row into an existing
                            // one, so saving twice does not insert it twice.
                            CheckOwnBControl[index].lbl_CheckOwnBID(checkOwnB.CheckOwnBID);
                        }
                        else
                        {
                            // A failed insert does not stop the loop; later rows are still tried
                            // and only the final success message is suppressed.
                            isFinished = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        }
                    }
                }
                else if (checkOwnB.CheckOwnId == 0L || checkOwnB.BankID == 0)
                {
                    isFinished = false;
                    if (checkOwnB.CheckOwnId == 0L)
                    {
                        ControlsStyle.StatusBarStyle(PP, "أدخل رقم الشيك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        CheckOwnBControl[index].SetFocusTo("AccountOwnId");
                    }
                    else if (checkOwnB.BankID == 0)
                    {
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم البنك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        CheckOwnBControl[index].SetFocusTo("BankStr");
                    }
                    // Stops at the first invalid row; rows after it are not saved in this pass.
                    break;
                }
                else
                {
                    // An update failure, like an insert failure, suppresses the success message
                    // but lets the remaining rows be saved.
                    if (checkOwnB.update())
                        CheckOwnBControl[index].ChangeCursorType();
                    else
                    {
                        isFinished = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    }
                }
            }
            // The success message appears only when no row stopped the loop and no insert or
            // update failed.
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
        }
        /// <summary>
        /// Saves the account rows of a category and returns whether everything succeeded, so the
        /// caller can react to a failed save.
        /// </summary>
        private bool CategoryAccountUpdateOrInsert()
        {
            bool isFinished = true;
            // keyval is a shared field, reset on each call so that duplicates are only looked for
            // among the rows of this save.
            keyval = new Dictionary<string, string>();
            for (int index = 0; index < rscindex; ++index)
            {
                Category_Account categAcc = CategoryAccountControl[index].getCategAcc();
                // Rows with an empty AccountId are left out of the duplicate check. Ids are
                // wrapped in asterisks as keys; with rows holding "12", "7" and "12", the third
                // row finds "*12*" already present and stops the save before it is stored.
                if (!categAcc.AccountId.Equals(""))
                    if (!keyval.ContainsKey("*" + categAcc.AccountId + "*"))
                        keyval.Add("*" + categAcc.AccountId + "*", "");
                    else
                    {
                        isFinished = false;
                        // The message names the duplicated account by the text that
                        // Accounts.RetreiveAccountString returns for its id.
                        ControlsStyle.StatusBarStyle(PP, "الحساب ( " + Classes.Accounts.RetreiveAccountString(categAcc.AccountId, null) + " ) له صلاحيات سابقة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                // A new row is inserted only when it has an account; an empty new row is skipped
                // silently.
                if (categAcc.Category_AccountId == 0L)
                {
                    if (!categAcc.AccountId.Equals(""))
                    {
                        if (categAcc.insert())
                        {
                            CategoryAccountControl[index].ChangeCursorType();
                            // Stores the generated Category_AccountId in the row control so the
                            // next save takes the update branch.
                            CategoryAccountControl[index].lbl_cat_acc_Id(categAcc.Category_AccountId);
                        }
                        else
                        {
                            isFinished = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        }
                    }
                }
                else if (categAcc.AccountId.Equals(""))
                {
                    isFinished = false;
                    ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    CategoryAccountControl[index].SetFocusTo();
                    break;
                }
                else
                {
                    // Update failures are reported but do not break the loop.
                    if (categAcc.update())
                        CategoryAccountControl[index].ChangeCursorType();
                    else
                    {
                        isFinished = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    }
                }
            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
            // True only when no duplicate, no cleared row and no failed insert or update was met.
            return isFinished;
        }

        /// <summary>
        /// Saves the place rows of a category, in the same way as the account version but keyed on
        /// PlaceId, and returns whether everything succeeded.
        /// </summary>
        private bool CategoryPlaceUpdateOrInsert()
        {
            bool isFinished = true;
            // Reset on each call so that duplicate places are only looked for within this save.
            keyval = new Dictionary<string, string>();
            for (int index = 0; index < rscindex; ++index)
            {
                Category_Places categAcc = CategoryPlaceControl[index].getCategAcc();
                // An empty PlaceId is not checked for duplicates; a PlaceId already present as
                // "*id*" ends the save at that row.
                if (!categAcc.PlaceId.Equals(""))
                    if (!keyval.ContainsKey("*" + categAcc.PlaceId + "*"))
                        keyval.Add("*" + categAcc.PlaceId + "*", "");
                    else
                    {
                        isFinished = false;
                        // The message names the place by the AddressString that Places.GetPlace
                        // returns for the duplicated id.
                        ControlsStyle.StatusBarStyle(PP, "المنطقة ( " + Classes.Places.GetPlace(categAcc.PlaceId.ToString()).AddressString + " ) له صلاحيات سابقة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                // An Id of 0 means a new row; only rows with a place are inserted.
                if (categAcc.Id == 0L)
                {
                    if (!categAcc.PlaceId.Equals(""))
                    {
                        if (categAcc.insert())
                        {
                            CategoryPlaceControl[index].ChangeCursorType();
                            // Puts the generated Id in the control so the row is updated, not
                            // inserted, next time.
                            CategoryPlaceControl[index].lbl_cat_acc_Id(categAcc.Id);
                        }
                        else
                        {
                            isFinished = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        }
                    }
                }
                else if (categAcc.PlaceId.Equals(""))
                {
                    isFinished = false;
                    ControlsStyle.StatusBarStyle(PP, "أدخل اسم المنطقة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    CategoryPlaceControl[index].SetFocusTo();
                    break;
                }
                else
                {
                    // A failed update clears the success flag but the loop goes on.
                    if (categAcc.update())
                        CategoryPlaceControl[index].ChangeCursorType();
                    else
                    {
                        isFinished = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    }
                }
            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
            return isFinished;
        }
        /// <summary>
        /// Saves bank account rows: BankCode is required, together with at least one of AccountId,
        /// AccountOwnerNo, ChId or a non-zero BankId.
        /// </summary>
        private void BanksAccountsUpdateOrInsert()
        {
            bool isFinished = true;
            for (int index = 0; index < rscindex; ++index)
            {
                Classes.BanksAccounts banksAccounts = BanksAccountsControl[index].getBanksAccounts();
                // A new row with a blank BankCode is skipped silently, so only rows the user
                // started by entering a code are checked.
                if (banksAccounts.BanksAccountsId == 0L)
                {
                    if (!banksAccounts.BankCode.Trim().Equals(""))
                    {
                        // The four fields are compared after trimming, so a row holding only
                        // spaces counts as having none of them, and the save stops on it.
                        if (banksAccounts.AccountId.Trim().Equals("") && banksAccounts.AccountOwnerNo.Trim().Equals("") && (banksAccounts.ChId.Trim().Equals("") && banksAccounts.BankId == 0))
                        {
                            isFinished = false;
                            ControlsStyle.StatusBarStyle(PP, "أدخل حقل أخر على الأقل", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                            BanksAccountsControl[index].SetFocusTo();
                            break;
                        }
                        else if (banksAccounts.insert())
                        {
                            BanksAccountsControl[index].ChangeCursorType();
                            // Writes the generated BanksAccountsId into the control so later saves
                            // update this row.
                            BanksAccountsControl[index].lbl_BanksAccounts_Id(banksAccounts.BanksAccountsId);
                        }
                        else
                        {
                            isFinished = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        }
                    }
                }
                else
                {
                    // An existing row must keep its code; clearing it stops the save at that row.
                    if (banksAccounts.BankCode.Trim().Equals(""))
                    {
                        isFinished = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل الرمز", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        BanksAccountsControl[index].SetFocusTo();
                        break;
                    }
                    else if (banksAccounts.AccountId.Trim().Equals("") && banksAccounts.AccountOwnerNo.Trim().Equals("") && (banksAccounts.ChId.Trim().Equals("") && banksAccounts.BankId == 0))
                    {
                        isFinished = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل حقل أخر على الأقل", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    else
                    {
                        // A failed update is reported and the loop continues with the next row.
                        if (banksAccounts.update())
                            BanksAccountsControl[index].ChangeCursorType();
                        else
                        {
                            isFinished = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        }
                    }
                }
            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
        }
        /// <summary>
        /// Saves place rows; a place is defined by a non-blank AddressString.
        /// </summary>
        private void PlacesUpdateOrInsert()
        {
            bool isFinished = true;
            for (int index = 0; index < rscindex; ++index)
            {
                Classes.Places place = PlacesControl[index].getPlace();
                // AddressId 0 marks a new place, and one with a blank address is skipped without a
                // message.
                if (place.AddressId == 0)
                {
                    if (!place.AddressString.Trim().Equals(""))
                    {
                        // New places are always stored as active.
                        place.isActive = 'Y';
                        if (place.insert())
                        {
                            PlacesControl[index].ChangeCursorType();
                            // The generated AddressId goes back into the control, so the row
                            // becomes an existing one.
                            PlacesControl[index].lbl_PlaceId(place.AddressId);
                        }
                        else
                        {
                            isFinished = false;
                            ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        }
                    }
                }
                else if (place.AddressString.Trim().Equals(""))
                {
                    isFinished = false;
                    ControlsStyle.StatusBarStyle(PP, "أدخل اسم المنطقة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    PlacesControl[index].SetFocusTo();
                    break;
                }
                else
                {
                    // Update failures are reported but later rows are still saved.
                    if (place.update())
                        PlacesControl[index].ChangeCursorType();
                    else
                    {
                        isFinished = false;
                        ControlsStyle.StatusBarStyle(PP, "غير قادر على إدخال بيانات جديدة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    }
                }
            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
        }
        /// <summary>
        /// Saves resource rows from RoomControl; Type is only added to the message asking for a
        /// missing name, so callers can reuse this for other kinds of resources.
        /// </summary>
        private void SalatUpdateOrInsert(string Type = "الطاولة")
        {
            bool isFinished = true;
            for (int index = 0; index < rscindex; ++index)
            {
                Classes.Resources resource = RoomControl[index].getResource();
                // ResourceId 0 means a new resource; it is inserted only when its trimmed name is
                // not empty.
                if (resource.ResourceId == 0)
                {
                    if (resource.ResourceString.Trim().Length != 0)
                    {
                        // New resources are always stored as active.
                        resource.isActive = 'Y';
                        if (resource.insert())
                        {
                            RoomControl[index].ChangeCursorType();
                            // Passes the generated ResourceId to the control so the next save
                            // updates it.
                            RoomControl[index].lbl_ResID(resource.ResourceId);
                        }
                    }
                }
                else if (resource.ResourceString.Trim().Length == 0)
                {
                    isFinished = false;
                    RoomControl[index].SetFocusTo();
                    ControlsStyle.StatusBarStyle(PP, "أدخل اسم " + Type, true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                    break;
                }
                else
                {
                    if (resource.update())
                        RoomControl[index].ChangeCursorType();
                }
            }
            if (isFinished)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
        }

        /// <summary>
        /// Saves asset rows; each asset is a resource linked to a money record through ResourceF7.
        /// </summary>
        private void AssetUpdateOrInsert()
        {
            bool status = true;
            Classes.Money money = new Classes.Money();
            for (int i = 0; i < rscindex; i++)
            {
                // The row control returns two objects: the resource at index 0 and its money
                // record at index 1.
                object[] resource = AssetControl[i].getResource();
                Classes.Resources resource1 = (Classes.Resources)resource[0];
                money = (Classes.Money)resource[1];
                if (resource1.ResourceId == 0)
                {
                    // A new asset is stored only when its name, F2, F4 and F5 are filled and
                    // ResourceAcc is not "0"; other new rows are skipped without a message.
                    if (resource1.ResourceString.Trim().Length != 0 && !resource1.ResourceF2.Equals("") && resource1.ResourceF4 != "" && resource1.ResourceF5 != "" && resource1.ResourceAcc != "0")
                    {
                        resource1.isActive = 'Y';
                        // The money record is inserted first because its generated MoneyId must be
                        // in ResourceF7 before the resource itself is inserted.
                        money.Insert(Classes.Database.MySQLClass.cmd1, "money", "moneydet");
                        resource1.ResourceF7 = money.MoneyId.ToString();
                        if (resource1.insert())
                        {
                            AssetControl[i].ChangeCursorType();
                            // The new ResourceId goes into the control so this asset is updated on
                            // the next save.
                            AssetControl[i].lbl_ResID(resource1.ResourceId);
                        }
                    }
                }
                else
                {
                    // Existing assets are checked field by field in a fixed order (name, F2, F4,
                    // F5, account); only the first missing field is reported, and the loop stops
                    // there.
                    if (resource1.ResourceString.Trim().Length == 0)
                    {
                        status = false;
                        AssetControl[i].SetFocusTo("ResStr");
                        ControlsStyle.StatusBarStyle(PP, "أدخل الاسم", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    else if (resource1.ResourceF2.Trim().Equals(""))
                    {
                        status = false;
                        AssetControl[i].SetFocusTo("F2");
                        ControlsStyle.StatusBarStyle(PP, "أدخل القيمة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    else if (resource1.ResourceF4.Trim() == "")
                    {
                        status = false;
                        AssetControl[i].SetFocusTo("Usr");
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم المستخدم", true, _BanksAccounts, 850, 60, 488, 2000, false, new Color?(), true);
                        break;
                    }
                    else if (resource1.ResourceF5.Trim() == "")
                    {
                        status = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل نوع الإهلاك", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    else if (resource1.ResourceAcc == "0")
                    {
                        status = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل اسم الحساب", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    else
                    {
                        // The money record is updated after the resource, whether or not the
                        // resource update succeeded.
                        if (resource1.update())
                        {
                            AssetControl[i].ChangeCursorType();
                        }
                        money.Update(null, "money", "moneydet");
                    }
                }
            }
            if (status)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
        }

        /// <summary>
        /// Saves item types from ItemsType24Control in two passes over the rows: first a check that
        /// the whole set is usable, then the actual save.
        /// </summary>
        private void ItemsTypes24UpdateOrInsert()
        {
            bool Success = true;
            Classes.ItemsTypes24 itemtype = new Classes.ItemsTypes24();
            bool valid = false;
            // First pass: valid becomes true only if at least one row other than "c_cont" is
            // active. If every other type is off, nothing is saved at all.
            for (int i = 0; i < rscindex; i++)
            {
                //Check If Valid First
                itemtype = ItemsType24Control[i].GetItemType();
                // Rows whose control returns null, or whose ItemTypeId is blank, take no part in
                // either pass.
                if (itemtype == null) continue;
                if (!itemtype.ItemTypeId.Trim().Equals(""))
                {
                    if (itemtype.ItemTypeId != "c_cont" && itemtype.isActive == 'Y')
                        valid = true;
                }

            }
            if (!valid)
            {
                ControlsStyle.StatusBarStyle(PP, "يجب تفعيل بعض الانواع", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                return;
            }
            // Second pass, reached only when the check above passed.
            for (int i = 0; i < rscindex; i++)
            {
                itemtype = ItemsType24Control[i].GetItemType();
                if (itemtype == null) continue;
                if (!itemtype.ItemTypeId.Trim().Equals(""))
                {
                    // A type with a blank name ends the method at once; rows before it have
                    // already been saved and no success message is shown.
                    if (itemtype.ItemTypeString.Trim().Length == 0)
                    {
                        Success = false;
                        ControlsStyle.StatusBarStyle(PP, "أدخل الاسم", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        return;
                    }
                    // The "c_cont" type is always saved as active, whatever the row shows.
                    if (itemtype.ItemTypeId == "c_cont" && itemtype.isActive == 'N')
                        itemtype.isActive = 'Y';
                    // Insert is tried first, and update only when insert returns false, so the
                    // same call covers both new and existing types.
                    if (itemtype.insert()) ItemsType24Control[i].ChangeCursorType();
                    else if (itemtype.update()) ItemsType24Control[i].ChangeCursorType();
                    try
                    {
                        // Every cached entry in StaticVars.ItemIdType that points to a type with
                        // this ItemTypeId is replaced by the object just saved, so lookups see the
                        // new values.
                        var ss = StaticVars.ItemIdType.Where(it => it.Value.ItemTypeId == itemtype.ItemTypeId);

                        foreach (var pair in ss.ToList()) // Use .ToList() to avoid modifying the collection while enumerating
                        {
                            StaticVars.ItemIdType[pair.Key] = itemtype;
                        }
                    }
                    catch { }
                }
            }
            if (Success)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
            return;
        }
        /// <summary>
        /// Saves item types from ItemTypeControl in the same two passes as the 24 version, with tag
        /// length checks added, and rebuilds MyItemTypes from the saved rows.
        /// </summary>
        private void ItemsTypesUpdateOrInsert()
        {
            bool Success = true;
            // MyItemTypes is emptied at the start, so after a save that stops early it holds only
            // the types saved before the failing row.
            MyItemTypes.Clear();
            Classes.ItemsTypes itemtype = new Classes.ItemsTypes();
            bool valid = false;
            // First pass: at least one active type other than "c_cont" must exist, or the method
            // returns before saving or adding anything to MyItemTypes.
            for (int i = 0; i < rscindex; i++)
            {
                //Check If Valid First
                itemtype = ItemTypeControl[i].getItemType();
                if (itemtype == null) continue;
                if (!itemtype.ItemTypeId.Trim().Equals(""))
                {
                    if (itemtype.ItemTypeId != "c_cont" && itemtype.isActive == 'Y')
                        valid = true;
                }

            }
            if (!valid)
            {
                ControlsStyle.StatusBarStyle(PP, "يجب تفعيل بعض الانواع", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                return;
            }
            for (int i = 0; i < rscindex; i++)
            {
                itemtype = ItemTypeControl[i].getItemType();
                if (itemtype == null) continue;
                // Rows with a blank ItemTypeId are skipped and left out of MyItemTypes.
                if (!itemtype.ItemTypeId.Trim().Equals(""))
                {
                    if (itemtype.ItemTypeString.Trim().Length == 0)
                    {
                        Success = false;
                        ItemTypeControl[i].SetFocusTo("txt_ItemTypeStr");
                        ControlsStyle.StatusBarStyle(PP, "أدخل الاسم", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        return;
                    }

                    // Each of the four tags may hold at most one character once converted to text;
                    // "A" passes, "AB" stops the save with focus on that tag's box.
                    if (itemtype.Tag1.ToString().Length > 1)
                    {
                        Success = false;
                        ItemTypeControl[i].SetFocusTo("txt_Tag1");
                        ControlsStyle.StatusBarStyle(PP, "القيمة كبيرة Tag1", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        return;
                    }
                    if (itemtype.Tag2.ToString().Length > 1)
                    {
                        Success = false;
                        ItemTypeControl[i].SetFocusTo("txt_Tag2");
                        ControlsStyle.StatusBarStyle(PP, "القيمة كبيرة Tag2", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        return;
                    }
                    if (itemtype.Tag3.ToString().Length > 1)
                    {
                        Success = false;
                        ItemTypeControl[i].SetFocusTo("txt_Tag3");
                        ControlsStyle.StatusBarStyle(PP, "القيمة كبيرة Tag3", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        return;
                    }
                    if (itemtype.Tag4.ToString().Length > 1)
                    {
                        Success = false;
                        ItemTypeControl[i].SetFocusTo("txt_Tag4");
                        ControlsStyle.StatusBarStyle(PP, "القيمة كبيرة Tag4", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        return;
                    }
                    // "c_cont" is forced to active, as in the first pass, where it does not count
                    // toward the check.
                    if (itemtype.ItemTypeId == "c_cont" && itemtype.isActive == 'N')
                        itemtype.isActive = 'Y';
                    // Tries insert and falls back to update when insert returns false.
                    if (itemtype.insert()) ItemTypeControl[i].ChangeCursorType();
                    else if (itemtype.update()) ItemTypeControl[i].ChangeCursorType();
                    // Each saved type is added under its ItemTypeId, whichever branch stored it.
                    MyItemTypes.Add(itemtype.ItemTypeId, itemtype);
                }
            }
            if (Success)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
            return;
        }

        /// <summary>
        /// Saves suit rows, rejecting repeated suit numbers within the grid and uploading pictures
        /// before the suit is stored.
        /// </summary>
        private void SuitUpdateOrInsert()
        {
            // Moving focus to the save button first takes focus away from the cell being edited.
            btn_Save.Focus();
            bool Success = true;
            // Directory.CreateDirectory makes the whole path, UserFiles included, and does nothing
            // if it already exists.
            string path = Application.StartupPath + @"/UserFiles/SuitPic";

            if (!System.IO.File.Exists(Application.StartupPath + @"/UserFiles"))
                System.IO.Directory.CreateDirectory(path);

            // Ids collects every suit number seen, each wrapped in commas, e.g. ",S1,,S2,".
            // Searching for ",S1," therefore does not match a row "S12".
            string Ids = "";
            string u1 = "";
            string u2 = "";

            Classes.Suit suit;
            for (int i = 0; i < rscindex; i++)
            {
                suit = SuitControl[i].getSuit();
                // u1 and u2 are the stored picture names and are reset for every row.
                u1 = u2 = "";
                if (suit.ID == 0)
                {
                    // A new row with a blank suit number is skipped and not recorded in Ids.
                    if (suit.SuitId.Trim().Length != 0)
                    {
                        // A number already used by an earlier row stops the save at this row.
                        if (Ids.Contains("," + suit.SuitId + ","))
                        {
                            Success = false;
                            SuitControl[i].SetFocusTo("txt_SuitId");
                            ControlsStyle.StatusBarStyle(PP, "رقم البدلة مكرر", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                            break;
                        }
                        Ids += "," + suit.SuitId + ",";
                        if (!string.IsNullOrWhiteSpace(suit.Pic))
                        {
                            // Pic is expected to hold two picture references separated by
                            // GlobalVars.SEP, the first for picture 1 and the second for picture
                            // 2.
                            string[] parts = suit.Pic.Split(GlobalVars.SEP);
                            if (!string.IsNullOrWhiteSpace(parts[0]))
                            {
                                u1 += suit.SuitId.Trim() + "_1";
                                // A reference that already contains "_1." is taken as a file
                                // already uploaded and is not sent again; the stored name is still
                                // rebuilt from the suit number.
                                if (!parts[0].Contains("_1."))
                                    putImagesOnServer(parts[0], u1);
                                // For suit " S5 " with a new local picture, the file is uploaded
                                // as S5_1 and u1 becomes "S5_1.png".
                                u1 += ".png";
                            }
                            if (!string.IsNullOrWhiteSpace(parts[1]))
                            {
                                u2 += suit.SuitId.Trim() + "_2";
                                if (!parts[1].Contains("_2."))
                                    putImagesOnServer(parts[1], suit.SuitId.Trim() + "_2");
                                u2 += ".png";
                            }
                            // Pic is rewritten to the server names, e.g. "S5_1.png" followed by
                            // SEP and an empty second part when there is no second picture.
                            suit.Pic = u1 + GlobalVars.SEP + u2;
                        }
                        if (suit.insert())
                        {
                            SuitControl[i].ChangeCursorType();
                            // The generated ID goes into the control so the row is updated on the
                            // next save.
                            SuitControl[i].lbl_ID(suit.ID);
                        }
                    }
                }
                else
                {
                    // An existing suit must keep its number; a blank one stops the save with focus
                    // on the number box.
                    if (suit.SuitId.Trim().Length == 0)
                    {
                        Success = false;
                        SuitControl[i].SetFocusTo("txt_SuitId");
                        ControlsStyle.StatusBarStyle(PP, "أدخل رقم البدلة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    // Existing rows join the same duplicate check, so a new and an existing row
                    // with the same number also clash.
                    if (Ids.Contains("," + suit.SuitId + ","))
                    {
                        Success = false;
                        SuitControl[i].SetFocusTo("txt_SuitId");
                        ControlsStyle.StatusBarStyle(PP, "رقم البدلة مكرر", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    Ids += "," + suit.SuitId + ",";

                    // Pictures of existing suits go through the same renaming and upload rules as
                    // those of new suits.
                    if (!string.IsNullOrWhiteSpace(suit.Pic))
                    {
                        string[] parts = suit.Pic.Split(GlobalVars.SEP);
                        if (!string.IsNullOrWhiteSpace(parts[0]))
                        {
                            u1 += suit.SuitId.Trim() + "_1";
                            if (!parts[0].Contains("_1."))
                                putImagesOnServer(parts[0], suit.SuitId.Trim() + "_1");
                            u1 += ".png";
                        }
                        if (!string.IsNullOrWhiteSpace(parts[1]))
                        {
                            u2 += suit.SuitId.Trim() + "_2";
                            if (!parts[1].Contains("_2."))
                                putImagesOnServer(parts[1], suit.SuitId.Trim() + "_2");
                            u2 += ".png";
                        }
                        suit.Pic = u1 + GlobalVars.SEP + u2;
                    }

                    if (suit.update())
                        SuitControl[i].ChangeCursorType();
                }
            }
            if (Success)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
        }

        /// <summary>
        /// Uploads one picture as "UserFiles/SuitPic/&lt;SID&gt;.png", reading it from an http or
        /// https address or from a local file path.
        /// </summary>
        private void putImagesOnServer(string link, string SID)
        {
            Image image = null;
            if (link.StartsWith("http://") || link.StartsWith("https://"))
            {
                Uri uri;
                // A link that is not a valid absolute URI is dropped without a message, and
                // nothing is uploaded.
                if (Uri.TryCreate(link, UriKind.Absolute, out uri))
                {
                    WebRequest webRequest = WebRequest.Create(uri);
                    try
                    {
                        using (WebResponse webResponse = webRequest.GetResponse())
                        using (Stream stream = webResponse.GetResponseStream())
                        {
                            // The picture is copied into a new Bitmap because an Image read from a
                            // stream needs that stream to stay open, and the stream is closed when
                            // the using blocks end.
                            image = new Bitmap(Image.FromStream(stream));
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else
            {
                // Any other link is treated as a local file path.
                image = Image.FromFile(link);
            }
            // A failed download leaves image null, so nothing is sent.
            if (image == null)
                return;
            // The image is turned into a byte array and sent under the suit-based name, so a later
            // upload for the same suit and slot uses the same name.
            FunctionsClass.SendFile(FunctionsClass.imageToByteArray(image), "UserFiles/SuitPic/" + SID + ".png");
        }

        /// <summary>
        /// Saves keyword rows; a keyword is valid when its trimmed Word is not empty.
        /// </summary>
        private void KeyWordUpdateOrInsert()
        {
            bool Success = true;
            for (int i = 0; i < rscindex; i++)
            {
                Classes.KeyWords keyword = KeyWordControl[i].getKeyWord();
                // ID 0 marks a new keyword; blank new rows are skipped without a message.
                if (keyword.ID == 0)
                {
                    if (keyword.Word.Trim().Length != 0)
                    {
                        if (keyword.insert())
                        {
                            KeyWordControl[i].ChangeCursorType();
                            // The generated ID is passed to the control so the keyword is updated
                            // on the next save.
                            KeyWordControl[i].lbl_keyID(keyword.ID);
                        }
                    }
                }
                else
                {
                    // An existing keyword whose word was cleared stops the save with focus on that
                    // row; rows before it stay saved.
                    if (keyword.Word.Trim().Length == 0)
                    {
                        Success = false;
                        KeyWordControl[i].SetFocusTo();
                        ControlsStyle.StatusBarStyle(PP, "أدخل الكلمة", true, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
                        break;
                    }
                    if (keyword.update())
                        KeyWordControl[i].ChangeCursorType();
                }
            }
            if (Success)
                ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000, false, new Color?(), true);
        }
    }
}
