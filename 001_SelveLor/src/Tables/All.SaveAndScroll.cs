/*
 * Part of the All form that saves, scrolls, prints and navigates back, with behaviour chosen by
 * formType. Btn_Save_Click hands off to one save routine per screen, and SAVECLK_Click reaches it
 * only after trying its copy and page-scroll tags. The rows sit in P2.Controls after the first
 * NumOfP2Controls fixed controls, with NumofP2Records of them visible at a time. The scroll
 * handlers slide that window by hiding one end and showing the other, then call orderItems.
 * customButton3 builds a DataTable for the report viewer, and customButton4 leaves the innermost
 * open view first: the report, the Suit image, the notes panel, and only then the tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Tables.EvaluationDetails;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;

namespace SelveLor.Tables
{
    public partial class All : Form, IMessageFilter
    {
        /// <summary>
        /// Saves each of the first rscindex rows and returns true; the success status is shown
        /// after the loop. A blank new row is skipped, a new named row is inserted, and a saved row
        /// whose name was cleared is deleted; any other row is updated.
        /// </summary>
        private bool HrAddDiscUpdateOrInsert()        
        {
            bool ret = true;
            for (int j = 0; j < rscindex; j++)
            {              
                HrAddDisc hr = HrAddDiscControl[j].GetHrAddDisc();

                // A row with no Id and no name was never filled in, so nothing is written and its
                // cursor and Id label stay as they are.
                if (hr.Id == 0 && string.IsNullOrWhiteSpace(hr.ANAME))
                    continue;

                if (hr.Id == 0)
                    hr.insert();
                else if (string.IsNullOrWhiteSpace(hr.ANAME))
                {
                    // Clearing the name of a saved row deletes it, and Id goes back to 0 so the
                    // row is treated as new if it is filled in again.
                    hr.delete();
                    hr.Id = 0;
                }
                else
                    hr.update();

                HrAddDiscControl[j].ChangeCursorType();
                // The row's label is refreshed from hr.Id, which is 0 after a delete.
                HrAddDiscControl[j].SetId(hr.Id.ToString());
            }

            if (ret)
                Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);

            return ret;
        }
        /// <summary>
        /// Uses the same rules as HrAddDiscUpdateOrInsert, keyed on ShipmentString instead of
        /// ANAME: skip a blank new row, insert a new one, delete a cleared one by its Id, update
        /// the rest.
        /// </summary>
        private bool ShipmentsUpdateOrInsert()
        {
            bool ret = true;
            for (int j = 0; j < rscindex; j++)
            {
                Shipments shipment = shipmentControl[j].GetShipment();

                if (shipment.Id == 0 && string.IsNullOrWhiteSpace(shipment.ShipmentString))
                    continue;

                if (shipment.Id == 0)
                    shipment.Insert();
                else if (string.IsNullOrWhiteSpace(shipment.ShipmentString))
                {
                    // The delete goes through the static DeleteById with the Id as text, not
                    // through the instance, and Id is then reset to 0 so the row can be inserted
                    // again.
                    Shipments.DeleteById(shipment.Id.ToString());
                    shipment.Id = 0;
                }
                else
                    shipment.Update();

                shipmentControl[j].ChangeCursorType();
                // Shows the row's current Id, which is 0 after a delete.
                shipmentControl[j].lbl_ID(shipment.Id);
            }

            if (ret)
                Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);

            return ret;
        }
        /// <summary>
        /// Runs in two stages. First it stores the users checked for the profile chosen in
        /// Combo_AndProfiles. Then it walks the option rows and saves each used one, stopping at
        /// the first row that has an empty description.
        /// </summary>
        private void AndroidSystemOptionUpdateOrInsert()
        {
            bool ret = true;
            string users = "";
            // Only CheckBox children that are checked and carry a Tag count. Their tags are joined
            // with commas, so checked tags 3 and 7 give "3,7," before the trim below.
            foreach (Control item in P_AndroidProfUsers.Controls)
            {
                if (item is CheckBox)
                {
                    if (item.Tag != null && (item as CheckBox).Checked)
                    {
                        users += item.Tag.ToString() + ",";
                    }
                }
            }

            // Removes the single trailing comma, so "3,7," becomes "3,7". An empty string is left
            // as it is.
            if (!String.IsNullOrWhiteSpace(users) && users[users.Length - 1] == ',')
                users = users.Substring(0, users.Length - 1);
            // The selected profile's user list is cleared and rebuilt from the joined string, then
            // written back. If no profile is found, nothing is changed.
            AndroidProfiles prof = AndroidProfiles.GetProfile(Combo_AndProfiles.SelectedItem.ToString(), true);
            if (prof != null)
            {
                prof.Users.Clear();
                prof.GetUsers(users);
                prof.Update();
            }
            P_AndroidProfUsers.Visible = false;
            for (int j = 0; j < rscindex; j++)
            {
                Classes.AndroidSystemOptions od = AndroidSysOpControl[j].getSysOp();

                // Rows that IsUsed reports as unused are skipped, so they are neither checked nor
                // saved.
                if (!AndroidSysOpControl[j].IsUsed())
                    continue;

                // An empty description stops the loop and shows an error. Rows before this one
                // have already been saved, and rows after it are not.
                if (od.OptionDesc.Trim().Length == 0)
                {
                    ret = false;
                    AndroidSysOpControl[j].SetFocusTo("txt_Desc");                    
                    Style.ControlsStyle.StatusBarStyle(PP, "أدخل الاسم", true, this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);
                    break;
                }
                // Every option except "HTTP-Web-Server" is also mirrored into the in-memory
                // OptionsHash. If setting it through the indexer throws, the value is added
                // instead.
                if (od.OptionDesc != "HTTP-Web-Server")
                {
                    try
                    {      
                        Classes.Database.SystemOptions.OptionsHash[od.OptionDesc] = od.OptionVal;
                    }
                    catch
                    {
                        Classes.Database.SystemOptions.OptionsHash.Add(od.OptionDesc, od.OptionVal);
                    }
                }

                od.Update();

                AndroidSysOpControl[j].ChangeCursorType();
            }

            if (ret)
            {
                // Moves focus to the SysOptxt control inside the "p" panel, if it exists. A
                // missing control is ignored so the success message still shows.
                try
                {
                    PP.Controls["p"].Controls["SysOptxt"].Focus();
                }
                catch { }
                Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);
            }
        }       
        /// <summary>
        /// Moves the visible window of rows up. p1 is the index of the last visible child of P2,
        /// and a row can only be revealed above the window if p1 is past NumOfP2Controls +
        /// NumofP2Records - 1.
        /// </summary>
        private void Scroll_U_Click(object sender, EventArgs e)
        {
            // When ScrollClickReturn is set, one click is swallowed and the flag is cleared. On
            // _Suit, Dontscroll blocks scrolling altogether.
            if (ScrollClickReturn || (this.Dontscroll && formType == _Suit))
            {
                ScrollClickReturn = false;
                return;
            }
            
            int p1 = -1;
            for (int i = 0; i < P2.Controls.Count; i++)
                if (P2.Controls[i].Visible)
                    p1 = i;

            // A button click jumps a whole page of NumofP2Records + 1 rows when at least two pages
            // of rows lie above p1. The wheel and PageUp set scroll to true, which forces the
            // one-row path. The evaluation screens always move one row at a time.
            if (((p1 - NumOfP2Controls) >= (2 * NumofP2Records)) && !scroll && formType != _EvaluationPar && formType != _EvaluationDetails)
            {
                Scroll_U_loop7(p1);
            }
            else
            {
                // One-row step. Example with NumOfP2Controls 2 and NumofP2Records 7: rows 5 to 11
                // are visible and p1 is 11, which is more than 8, so row 11 is hidden and row 4 is
                // shown.
                if (p1 > (NumOfP2Controls + NumofP2Records - 1))
                {
                    P2.Controls[p1].Visible = false;
                    P2.Controls[p1 - NumofP2Records].Visible = true;
                    orderItems();
                }
            }
        }
        /// <summary>
        /// Moves the window of rows down. Rows for loaded Records are created lazily, and a blank
        /// row is created when the window reaches the end.
        /// </summary>
        private void Scroll_D_Click(object sender, EventArgs e)
        {
            if (ScrollClickReturn || (this.Dontscroll && formType == _Suit))
            {
                ScrollClickReturn = false;
                return;
            }
           
            // When there are more records than one window holds, the next unbuilt record,
            // Records[rscindex], gets a row before the window moves.
            if (Records.Count >= NumofP2Records + 1 && rscindex < Records.Count)
            {
                newRecord(Records[rscindex]);
            }

            int p1 = -1;
            for (int i = 0; i < P2.Controls.Count; i++)
                if (P2.Controls[i].Visible)
                    p1 = i;

            // Takes the page path when at least NumofP2Records + 1 children lie from p1 to the
            // end, under the same scroll and evaluation-screen limits as Scroll_U_Click.
            if (((P2.Controls.Count - p1) >= (NumofP2Records + 1)) && !scroll && formType != _EvaluationPar && formType != _EvaluationDetails)
            {
                Scroll_D_loop7(p1);
            }
            else
            {
                // One-row step. The next row is shown, or newRecord(null) appends a blank one when
                // p1 is the last child. Then the top row of the window is hidden. Example with 7
                // rows per window: visible 2 to 8 becomes 3 to 9.
                if (p1 != (P2.Controls.Count - 1))
                    P2.Controls[p1 + 1].Visible = true;
                else
                    newRecord(null);

                P2.Controls[p1 - NumofP2Records + 1].Visible = false;
            }
            orderItems();
        }
        /// <summary>
        /// Shows the row after each visible one and hides the row NumofP2Records - 1 before it. It
        /// stops after NumofP2Records + 1 steps or at the last child, so the window moves down by
        /// at most a page and a row.
        /// </summary>
        private void Scroll_D_loop7(int index)
        {
            for (int i = index; i < (NumofP2Records + 1 + index) && i < (P2.Controls.Count - 1); i++)
            {
                P2.Controls[i + 1].Visible = true;
                P2.Controls[i - NumofP2Records + 1].Visible = false;
            }
        }
        /// <summary>
        /// Starting from the last visible row, it hides each row and shows the one NumofP2Records
        /// above it, NumofP2Records + 1 times. Example with 7 rows per window: visible 14 to 20
        /// becomes 6 to 12, a shift of 8.
        /// </summary>
        private void Scroll_U_loop7(int index)
        {
            for (int i = index; i > (index - (NumofP2Records + 1)); i--)
            {
                P2.Controls[i].Visible = false;
                P2.Controls[i - NumofP2Records].Visible = true;
            }
            this.orderItems();
        }
        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            // The rows are laid out at the first paint (PP_Paint): a wheel turned while the screen opens has none to move.
            if (!isNotFirstTime) return;
            // Setting scroll to true makes the click handlers take the one-row path, so one wheel
            // notch moves one row. The flag is cleared again afterwards.
            scroll = true;
            // A positive Delta means the wheel was turned away from the user, which scrolls up.
            if (e.Delta > 0)
                this.Scroll_U_Click(null, null);
            else
                this.Scroll_D_Click(null, null);
            scroll = false;
        }      
        /// <summary>
        /// Filters messages before they are dispatched. A wheel message is sent to the WinForms
        /// control under the cursor instead of the control with focus.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_MOUSEWHEEL = 0x020A;
            if (m.Msg == WM_MOUSEWHEEL)
            {
                // LParam holds screen coordinates: x in the low 16 bits and y in the next 16. They
                // are read as signed shorts so that negative coordinates on monitors left of or
                // above the primary one stay correct.
                Point cursorPos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWndAtPt = IntPtr.Zero;
                hWndAtPt = WindowFromPoint(cursorPos);
                // The message is only redirected when the window under the cursor is a different
                // window and belongs to a WinForms control. Returning true stops the original
                // message, and returning false lets it go through as normal.
                if (hWndAtPt != IntPtr.Zero && hWndAtPt != m.HWnd && System.Windows.Forms.Control.FromHandle(hWndAtPt) != null)
                {
                    SendMessage(hWndAtPt, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }
        private void Btn_Save_Click(object sender, EventArgs e)
        {
            // When Vars.DisplayApp is set, the method returns at once and nothing is saved.
            if (Vars.DisplayApp)
                return;

            // Chooses the save routine from formType. Rooms and tables share SalatUpdateOrInsert,
            // which is given the display word for the kind of resource. Unlisted types fall to
            // default and save nothing.
            switch (formType)
            {
                case (_RESOURCES_MACHINES):
                case (_RESOURCES_ITEMS):
                case 36:                
                    ResourceUpdateOrInsert();
                    break;
                case (_PROJECTS):
                    ProjectUpdateOrInsert();
                    break;
                case (_PRICELISTS):
                    PriceListUpdateOrInsert();
                    break;
                case (_CURRENCY):
                    CurrencyUpdateOrInsert();
                    break;
                case (_Users):
                    UserUpdateOrInsert();
                    break;
                case (_Stores):
                    StoreUpdateOrInsert();
                    break;
                case (_AccountType):
                    AccountTypeUpdateOrInsert();
                    break;
                case (_AccountTitle):
                    AccountTitleUpdateOrInsert();
                    break;
                case (_NoteType):
                    NotesTypesUpdateOrInsert();
                    break;
                case (_EvaluationPar):
                    EvaluationParUpdateOrInsert();
                    break;
                case (_Banks):
                    BanksUpdateOrInsert();
                    break;
                case (_EvaluationDetails):
                    EvaluationDetailsUpdateOrInsert();
                    break;
                case (_Taxes):
                    TaxesUpdateOrInsert();
                    break;
                case (_Discounts):
                    DiscountsUpdateOrInsert();
                    break;
                case (_DefBoxes):
                    DefBoxesUpdateOrInsert();
                    break;
                case (_CheckOwnB):
                    CheckOwnBUpdateOrInsert();
                    break;
                case (_CategoryAccount):
                    CategoryAccountUpdateOrInsert();
                    break;
                case (_BanksAccounts):
                    BanksAccountsUpdateOrInsert();
                    break;
                case (_Places):
                    PlacesUpdateOrInsert();
                    break;
                case (_RESOURCES_Salat):
                    SalatUpdateOrInsert("الطاولة");
                    break;
                case _RESOURCES_Asset:
                    AssetUpdateOrInsert();
                    break;
                case _ItemsTypes:
                    ItemsTypesUpdateOrInsert();
                    break;
                case _Suit:
                    SuitUpdateOrInsert();
                    break;
                case (_KeyWord):
                    KeyWordUpdateOrInsert();
                    break;
                case (_SystemOptions):
                    SystemOptionUpdateOrInsert();
                    break;
                case (_RESOURCES_Rooms):
                    SalatUpdateOrInsert("الغرفة");
                    break;
                case (_RESOURCES_Cars):
                    CarsUpdateOrInsert();
                    break;
                case (_NoteTypePrivilege):
                    NotesPrivilegeUpdateOrInsert();
                    break;
                case (_Privileges):
                    PrivilegesUpdateOrInsert();
                    break;
                case (_UserGroup):
                    UserGroupUpdateOrInsert();
                    break;
                case (_ItemUnit):
                    ItemUnitUpdateOrInsert();
                    break;
                case (_ReportVariables):
                    ReportVariableUpdateOrInsert();
                    break;
                case _AndroidSystemOptions:
                    AndroidSystemOptionUpdateOrInsert();
                    break;
                case (_ParticipationType):
                    ParticipationTypeUpdateOrInsert();
                    break;
                case (_UserFilesPrivilege):
                    UserFilesPrivilegeUpdateOrInsert();
                    break;
                case _Depreciation:
                    DepreciationUpdateOrInsert();
                    break;
                case _OrderOutDate:
                    OrderOutDateUpdateOrInsert();
                    break;
                case _CarsDaysLocation:
                    CarsDaysLocationUpdateOrInsert();
                    break;
                case _BankBranchs:
                    BankBranchsUpdateOrInsert();
                    break;
                case _Doctors:
                    DoctorsUpdateOrInsert();
                    break;
                case _ItemProp:
                    ItemPropUpdateOrInsert();
                    break;
                case _CategoryPlaces:
                    CategoryPlaceUpdateOrInsert();
                    break;
                case _ItemsTypes24:
                    ItemsTypes24UpdateOrInsert();
                    break;
                case _Shipments:
                    ShipmentsUpdateOrInsert();
                    break;
                case (_HrAddDisc):
                    HrAddDiscUpdateOrInsert();
                    break;
                default:
                    break;
            }
            // After note types are saved, a waiting caller is notified. evenethandle is invoked
            // once and then cleared. Otherwise, the pending panel in pAll has its colour controls
            // rebound.
            if (formType ==_NoteType)
            {
                if (GlobalVars.evenethandle != null)
                {
                    GlobalVars.evenethandle(null, null);
                    GlobalVars.evenethandle = null;
                }
                else if(GlobalVars.pAll != null)
                {
                    // The note types are reloaded once, here, and the same list feeds every
                    // matching colour combo box below.
                    List<Classes.NotesTypes> resultList = Classes.NotesTypes.AllNotesTypes(false, "عرض الكل", "", "");
                    if (resultList.Count > 0){
                        foreach (Panel item in GlobalVars.pAll.Controls)
                        {
                            Control colorsControl = item.Controls["btnColorsDefine"];
                            Control itemControl = item.Controls["itemId"];
                            ComboBox colors = item.Controls["cmb_Shoes_Color"] as ComboBox;
                            // A panel is only changed when it has an item id, the colours button
                            // and a ComboBox named cmb_Shoes_Color. Items whose type is not one of
                            // the three shoe types are skipped.
                            if(itemControl != null && itemControl.Text != ""
                                && colorsControl != null
                                && colors != null){
                                string itemType = Classes.Items.retreiveItemType(itemControl.Text, null);
                                if (itemType != "a_Shoes_SC"
                                        && itemType != "a_Shoes"
                                        && itemType != "a_shoes_C")
                                {
                                    continue;
                                }
                                // The combo box takes the button's place, size and list. The three
                                // TabIndex lines swap the two tab indexes without a temporary:
                                // with colors 3 and button 5, colors becomes 8, the button 3, and
                                // colors 5.
                                colorsControl.Hide();
                                colors.Location = colorsControl.Location;
                                colors.Size = colorsControl.Size;
                                colors.DataSource = resultList;
                                colors.TabIndex += colorsControl.TabIndex;
                                colorsControl.TabIndex = colors.TabIndex - colorsControl.TabIndex;
                                colors.TabIndex -= colorsControl.TabIndex;
                                colors.Show();
                            }
                        }
                    }
                    // pAll is cleared once it has been handled, so a later note-type save does not
                    // rebind the same panel again.
                    GlobalVars.pAll = null;
                }
            }
        }
        /// <summary>
        /// Handler for the SAVECLK control. Its Tag picks the action: copy a room row, page up,
        /// page down, or save when the Tag is null or has none of these prefixes. Nothing runs
        /// while the save button is hidden or disabled.
        /// </summary>
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            if (!this.btn_Save.Visible || !this.btn_Save.Enable)
                return;

            if (SAVECLK.Tag != null)
            {
                try
                {
                    if (SAVECLK.Tag.ToString().StartsWith("Copy"))
                    {
                        // Copying is only done on the _RESOURCES_Salat screen. On any other screen
                        // a "Copy" tag does nothing.
                        if (formType == _RESOURCES_Salat)
                        {
                            Classes.Resources resourc = null;
                            int j = 0;
                            for (j = 0; j < rscindex; j++)
                            {
                                // Looks for the row that has focus. That row's resource is the
                                // source for the copy.
                                if (RoomControl[j].GetFocusedControl())
                                {
                                    resourc = RoomControl[j].getResource();
                                    break;
                                }
                            }
                            // If the focused row is the last row in P2, or the row after it is
                            // hidden, one scroll down first shows or creates the target row.
                            if (j + NumOfP2Controls == P2.Controls.Count - 1 || !RoomControl[j + 1].Visible)
                            {
                                Scroll_D_Click(sender, e);
                            }
                            RoomControl[j + 1].Resource = resourc;
                            // The first number in the copied name is incremented and the name is
                            // written into the next row, so "Room 12" becomes "Room 13". Focus
                            // then moves there so the copy can be repeated.
                            int r2 = int.Parse(System.Text.RegularExpressions.Regex.Match(RoomControl[j + 1].Resource.ResourceString, @"\d+").Value);
                            r2++;
                            RoomControl[j + 1].Resource.ResourceString = System.Text.RegularExpressions.Regex.Replace(RoomControl[j + 1].Resource.ResourceString, @"\d+", r2.ToString());
                            RoomControl[j + 1].loadResource(false);
                            RoomControl[j + 1].SetFocusTo();
                        }
                        return;
                    }
                    else if (SAVECLK.Tag.ToString().StartsWith("PageUp"))
                    {
                        // PageUp and PageDown run seven one-row steps with scroll set to true, so
                        // each step uses the single-row path.
                        scroll = true;
                        for (int i = 0; i < 7; i++)
                            Scroll_U_Click(sender, null);
                        scroll = false;
                        return;
                    }
                    else if (SAVECLK.Tag.ToString().StartsWith("PageDown"))
                    {
                        scroll = true;
                        for (int i = 0; i < 7; i++)
                            Scroll_D_Click(sender, null);
                        scroll = false;
                        return;
                    }
                }
                catch { }
                finally { scroll = false; }
            }
            Btn_Save_Click(sender, e);
        }
        private void btn_CurrMovement_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabMethod("new", "MoneyCurrencyMovement", "حركات العملات");
        }
        /// <summary>
        /// Its action depends on the screen. On _Privileges it creates a new privilege group for
        /// the selected user by copying another user's privileges. On _RESOURCES_MACHINES it reloads
        /// machines by project or by search field. On other screens it opens a related tab.
        /// </summary>
        private void customButton2_Click(object sender, EventArgs e)
        {
            // j is only used by the machines branch below, where it counts the rows built.
            int j = 0;
            if (formType == _Privileges)
            {
                if (Combo_UserName.SelectedValue == null)
                    return;

                // SelectedValue is the chosen user's id. That user's thecategoryId is moved to the
                // new group at the end.
                int id = (int)Combo_UserName.SelectedValue;
                string txt = "";
                PrivilegesCategories cat;
                while (true)
                {
                    txt = Style.ScreenMessages.GetPanelEditText("اسم المجموعة الجديدة لـ " + (Combo_UserName.SelectedItem as Classes.Users).UserString, true, true);
                    // Clearing the name field cancels the whole action.
                    if(txt.Trim() == "")
                        return;

                    txt = txt.Trim();
                    cat = new PrivilegesCategories();

                    // If a category with that exact name already exists, the user is shown an
                    // error and asked for another name.
                    if (Global.Functions.GetVal("CategoryString", "privilegescategories", "CategoryString", txt).Trim() == txt)
                    { // مكرر العودة لحلقة لادخال مجموعة جديدة
                        Style.ScreenMessages.GetPanel("خطأ", "الاسم مكرر", true, true, true, "موافق", "إلغاء");
                        continue;
                    }
                    cat.CategoryString = txt;
                    cat.insert();
                        
                    // نسخ
                    string nuserid ="";
                    String theUserIdForCopy = Style.ScreenMessages.GetPanelEditText("نسخ من المستخدم", true, true, "موافق", "إلغاء", "user");
                    // An empty source user copies the selected user's own current group. Otherwise
                    // the given user id is used.
                    if (theUserIdForCopy == "")
                        nuserid = Global.Functions.GetVal("thecategoryId", "users", "userid", id.ToString());
                    else
                        nuserid = Global.Functions.GetVal("thecategoryId", "users", "userid", theUserIdForCopy.ToString());
                    List<Classes.Privileges> oldp = Classes.Privileges.AllPrivileges(nuserid);

                    String oldMaxId = Global.Functions.GetVal1(Classes.Database.MySQLClass.cmd1, "max(thecategoryId)", "PRIVILEGES");
                    // The new category's id must be greater than the largest thecategoryId already
                    // used in PRIVILEGES. Otherwise the copied rows would mix with an existing
                    // group, so the user is asked for another name.
                    if (oldMaxId != "" && cat.CategoryID <= int.Parse(oldMaxId))
                    {// خلل حساب الأوتوكومبلت .. أعادة العملية
                        Style.ScreenMessages.GetPanel("خطأ", "أعد ادخال اسم آخر", true, true, true, "موافق", "إلغاء");
                        continue;
                    }
                    // Each source privilege is re-keyed to the new category and inserted, and only
                    // then is the user pointed at the new group.
                    oldp.ForEach(it => { it.theCategoryId = cat.CategoryID; it.insert(); });
                    Global.Functions.setval("thecategoryId", cat.CategoryID.ToString(), "users", "userid = '" + id.ToString() + "' ");
                    break;
                }

                // Reloads the privilege list for the selected user so the new group is shown.
                this.Combo_UserName_SelectedIndexChanged(null, null);
                Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);
            }
            else if (formType == _RESOURCES_Asset)
            {
                StartForm.myHome.TabMethod("new", "TableDepreciation", "أنواع الإهلاك");
            }
            else if (formType == _Banks)
            {
                StartForm.myHome.TabMethod("new", "TableCheckOwnB", "حظر حسابات");
            }
            else if (formType == _Places)
            {
                StartForm.myHome.TabMethod("new", "TableCategoryPlaces", "صلاحيات المناطق");
            }
            else if (formType == _RESOURCES_MACHINES)
            {
                j = 0;

                // Search index 0 loads the machines of the project in lbl_projectid. Any other
                // index searches the text in one field.
                if (ComboSearch.SelectedIndex == 0)
                {
                    long projId=0;
                    long.TryParse(lbl_projectid.Text, out projId);
                    if (projId == 0)
                    {
                        Style.ControlsStyle.StatusBarStyle(PP, "أدخل اسم المشروع", true, this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);
                        return;
                    }
                    rscindex = 0;
                    // Row controls after the fixed ones are removed from the end backwards, so the
                    // indexes still to be removed stay valid. rscindex, resourceControl and
                    // Records are all reset together.
                    for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k--)
                        P2.Controls.RemoveAt(k);
                    resourceControl.Clear();
                    Records.Clear();
                    foreach (var item in Classes.Resources.ResourcesByID(projId, "Machine"))
                        Records.Add(item);
                }
                else
                {
                    if (txt_SearchString.Text.Trim().Equals(""))
                    {
                         Style.ControlsStyle.StatusBarStyle(PP, "أدخل كلمة البحث", true, this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);
                         return;
                    }
                    rscindex = 0;
                    for (int k = P2.Controls.Count - 1; k >= NumOfP2Controls; k--)
                        P2.Controls.RemoveAt(k);
                    resourceControl.Clear();
                    Records.Clear();
                    string field;
                    // Index 8 searches ResourceString. Any other index n searches the column
                    // ResourceFn, for example index 3 gives ResourceF3.
                    if (ComboSearch.SelectedIndex == 8) field = "ResourceString";
                    else
                        field = "ResourceF" + ComboSearch.SelectedIndex.ToString();
                    foreach (var item in Classes.Resources.ResourcesSearcher(txt_SearchString.Text, field, "Machine"))
                        Records.Add(item);
                }
                // Only the fixed controls are left now, so NumOfP2Controls is reset to the current
                // child count.
                NumOfP2Controls = P2.Controls.Count;

                for (j = 0; j < Records.Count; j++)
                {
                    newRecord(Records[j]);

                    // At most seven rows are built at once. When j is 6, j becomes 7 before the
                    // break, so the padding loop starts after the seventh row. More rows are built
                    // as the user scrolls down.
                    if (j == 6 && formType != _EvaluationPar && formType != _EvaluationDetails)
                    {
                        j++;
                        break;
                    }
                }
                // Pads the window with blank rows up to NumofP2Records. For example, 3 results
                // give rows 0 to 2 and then blank rows from 3 up.
                for (; j < NumofP2Records; j++)
                {
                    newRecord(null);
                }
                orderItems();
            }
        }
        /// <summary>
        /// On _Banks and _RESOURCES_Asset it opens a related tab. On other screens it fills a
        /// DataTable from the current records and shows it in report_Projects.
        /// </summary>
        public void customButton3_Click(object sender, EventArgs e)
        {
            if (formType == _Banks)
            {
                StartForm.myHome.TabMethod("new", "TableBanksAccounts", "حسابات بنكية");
            }
            else if (formType == _RESOURCES_Asset)
            {
                int report = 4;
                StartForm.myHome.TabMethod("new", "ReportSearcher" + report.ToString(), "اهلاك الأصول");
            }
            else
            {
                // The report definition is chosen for evaluation details, machines and price
                // lists. For other screens, including _PROJECTS, this code sets none.
                if (formType == _EvaluationDetails)
                    report_Projects.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.EvaluationReport.rdlc";
                else if (formType == _RESOURCES_MACHINES)
                    report_Projects.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.Res_Machine.rdlc";
                else if (formType == _PRICELISTS)
                    report_Projects.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.ItemsPrices.rdlc";

                // C1 to C4 are shared by every report. Machines add C5 to C10. Each row starts
                // with its position, counting from 1.
                DataTable datab = new DataTable();
                datab.Columns.Add("C1");
                datab.Columns.Add("C2");
                datab.Columns.Add("C3");
                datab.Columns.Add("C4");

                if (formType == _PROJECTS)
                {
                    string D = "";
                    for (int i = 0; i < Records.Count; i++)
                    {
                        D = "";
                        Projects pr = (Projects)Records[i];
                        // Stored project accounts of "0" are left out, and the account column
                        // stays empty.
                        if (!pr.ProjectAcc.Equals("0"))
                        {
                            D = Classes.Accounts.staticRetreiveAccount(pr.ProjectAcc).AccountString;
                        }
                        datab.Rows.Add(new object[] { (i + 1).ToString(), 
                        pr.ProjectString , 
                        pr.ProjectDescription,
                        D});
                    }
                }
                else if (formType == _RESOURCES_MACHINES)
                {
                    // The search controls stay enabled only when there are no records to print.
                    // customButton4 enables them again when the report is closed.
                    btn_Search.Enable = Records.Count == 0;
                    ComboSearch.Enabled = Records.Count == 0;
                    txt_SearchString.Enabled = Records.Count == 0;
                    ProjectSearcher.Enabled = Records.Count == 0;

                    datab.Columns.Add("C5");
                    datab.Columns.Add("C6");
                    datab.Columns.Add("C7");
                    datab.Columns.Add("C8");
                    datab.Columns.Add("C9");
                    datab.Columns.Add("C10");
                    string prj = "";
                    for (int i = 0; i < Records.Count; i++)
                    {
                        prj = "";
                        Classes.Resources rs = (Classes.Resources)Records[i];
                        // A project id of 0 means no project, so the last column is left empty.
                        if (rs.ResourceProject != 0)
                        {
                            prj = Projects.staticRetreiveProject(rs.ResourceProject).ProjectString;
                        }
                        datab.Rows.Add(new object[] {(i + 1).ToString(), 
                        rs.ResourceString , 
                        rs.ResourceF1,
                        rs.ResourceF2,
                        rs.ResourceF3,
                        rs.ResourceF4,
                        rs.ResourceF5,
                        rs.ResourceF6,
                        rs.ResourceF7,
                        prj});
                    }                    
                }
                else if (formType == _EvaluationDetails)
                {
                    // The result panel and the notes button stay available only when there are no
                    // records. customButton4 restores them when the report is closed.
                    ResultPanel.Visible = Records.Count == 0;
                    btn_Notes.Enable = Records.Count == 0;
                    for (int i = 0; i < Records.Count; i++)
                    {
                        EmployeesEvaluationDetails ext = (EmployeesEvaluationDetails)Records[i];
                        datab.Rows.Add(new object[] { (i + 1).ToString(), 
                        ext.ParString , 
                        ext.ParValue,
                        ext.Note });
                    }
                }
                else if (formType == _PRICELISTS)
                {
                    // The price-list rows are filled by ItemsPrices, using the text of button1.
                    ItemsPrices.GetItemPrices(this.button1.Text, datab, "");
                }
                // An empty table shows a message and leaves the viewer hidden.
                if (datab.Rows.Count == 0)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "لا يوجد بيانات للطباعة", true, 
                        this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);
                }
                else
                {
                    // Save and Print are disabled while the report is open, and customButton4
                    // turns them back on.
                    btn_Save.Enable = false;
                    btn_Print.Enable = false;
                    this.report_Projects.Visible = true;
                    report_Projects.LocalReport.DataSources.Clear();
                    ReportDataSource ReportDataSource = new ReportDataSource("DataSet1", datab);
                    report_Projects.LocalReport.DataSources.Add(ReportDataSource);
                    // External images must be enabled because the cover and footer are passed as
                    // http URLs on the files host and HTTPPORT.
                    report_Projects.LocalReport.EnableExternalImages = true;
                    List<ReportParameter> rptParams = new List<ReportParameter>();
                    rptParams.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png"));
                    rptParams.Add(new ReportParameter("P_Image2URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png"));
                    rptParams.Add(new ReportParameter("P_FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
                    if (formType == _PROJECTS)
                    {
                        report_Projects.LocalReport.DisplayName = "تقرير المشاريع";
                        rptParams.Add(new ReportParameter("W_ReportTitle", "تقرير المشاريع"));
                    }
                    else if (formType == _RESOURCES_MACHINES)
                    {
                        report_Projects.LocalReport.DisplayName = "تقرير الآلات والماكنات";
                        rptParams.Add(new ReportParameter("W_ReportTitle", "تقرير الآلات والماكنات"));
                    }
                    else if (formType == _EvaluationDetails)
                    {
                        report_Projects.LocalReport.DisplayName = "تقرير الموظفين";
                        rptParams.Add(new ReportParameter("W_ReportTitle", "تقييم الموظفين"));
                        rptParams.Add(new ReportParameter("Name", this.LLL.Text));
                        // Month and employee id come from static fields of
                        // EvaluationDetailsControl, so they reflect the last evaluation loaded
                        // there.
                        rptParams.Add(new ReportParameter("Month", SelveLor.Tables.EvaluationDetails.EvaluationDetailsControl.month.ToString()));
                        rptParams.Add(new ReportParameter("Pos", this.Pos.Text.ToString() + " "));
                        rptParams.Add(new ReportParameter("Neg", this.Negatives.Text.ToString() + " "));

                        // The project shown is the default project of the account linked to that
                        // employee.
                        String projectString = Projects.staticRetreiveProject(Classes.Accounts.GetAccountByEmpId(SelveLor.Tables.EvaluationDetails.EvaluationDetailsControl.EmpID).DefPrj).ProjectString;
                        rptParams.Add(new ReportParameter("Project", projectString));
                    }
                    else if (formType == _PRICELISTS)
                    {
                        report_Projects.LocalReport.DisplayName = "تقرير أسعار الأصناف";
                        rptParams.Add(new ReportParameter("W_ReportTitle", "تقرير أسعار الأصناف"));
                    }
                    report_Projects.LocalReport.SetParameters(rptParams);
                    report_Projects.RefreshReport();
                }
            }
        }
        /// <summary>
        /// A back button that closes one layer at a time: the report viewer, then the Suit image
        /// view, then the notes panel. Only when none of these is open does it close the tab.
        /// </summary>
        private void customButton4_Click(object sender, EventArgs e)
        {
            if (report_Projects.Visible)
            {
                report_Projects.Visible = false;
                btn_Save.Enable = true;
                btn_Print.Enable = true;
                if (formType == _RESOURCES_MACHINES)
                {
                    btn_Search.Enable = true;
                    ComboSearch.Enabled = true;
                    txt_SearchString.Enabled = true;
                    ProjectSearcher.Enabled = true;
                }
                else if (formType == _EvaluationDetails)
                {
                    btn_Notes.Enable = true;
                    ResultPanel.Visible = true;
                }
            }
            else if (formType == _Suit && !P2.Visible)
            {
                btn_Save.Enable = true;
                PP.Controls["p"].Visible = true;
                Curr_Panel.Visible = true;
                this.P2.Visible = true;
                // Disposing SuitImage removes it from PP, and the normal Suit panels are shown
                // again.
                PP.Controls["SuitImage"].Dispose();
            }
            else if (Notes_Panel.Visible)
            {
                Notes_Panel.Visible = false;
                ResultPanel.Visible = true;
                btn_Notes.Visible = true;
                btn_Print.Visible = true;
                // Puts Print and Back back where they were before btn_Notes_Click moved Back.
                btn_Print.Location = new Point(650, 488);
                btn_Back.Location = new Point(570, 488);
            }
            else
            {
                SelveLor.Tables.EmpEvalution.EvaluationParControl.Sum = 0;//(must be shared btw. all forms)
                StartForm.myHome.TabClose(false, null);
            }
        }
        /// <summary>
        /// Adds up the weighted evaluation: each value times its weight, divided by 100. A value of
        /// 80 with weight 25 adds 20, and the total is shown with three decimals, such as "20.000".
        /// </summary>
        private void resButton_Click(object sender, EventArgs e)
        {
            int k = EvaluationDetailsControl.Count;
            double sum = 0;
            for (int i = 0; i < k; i++)
            {
                EmployeesEvaluationDetails extemp = EvaluationDetailsControl[i].getEvaluationDetails();
                // Any value above 100 stops the sum and moves focus to that field. The sum of the
                // earlier rows is still written to result.
                if (extemp.ParValue > 100)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "تقييم الموظف أكبر من 100", true,
                        this.P2.Left, this.P2.Width, this.btn_Back.Height, this.btn_Back.Top, 2000);
                    EvaluationDetailsControl[i].SetFocusTo("ParValue");
                    break;
                }
                sum += extemp.ParValue * extemp.ParWieght / 100.0;
            }
            result.Text = string.Format("{0:F3}", sum);
        }
        /// <summary>
        /// Opens the notes panel in place of the result panel, the report, and the Notes and Print
        /// buttons. Back is moved to 730,488 until customButton4 puts it back at 570,488.
        /// </summary>
        private void btn_Notes_Click(object sender, EventArgs e)
        {
            btn_Save.Enable = true;
            btn_Print.Enable = true;

            Notes_Panel.Visible = true;
            btn_Notes.Visible = false;
            btn_Print.Visible = false;
            ResultPanel.Visible = false;
            report_Projects.Visible = false;
            btn_Back.Location = new Point(730, 488);
        }
    }
}
