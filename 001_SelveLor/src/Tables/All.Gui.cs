/*
 * Configures and fills a table-style form whose layout and row content depend on an integer form
 * type. SetGuiType stores the type in formType and shows, hides, moves or creates buttons and
 * input panels for it. addHeader adds a matching header control to P2, and PP_Paint does one-time
 * styling on the first paint, works out how many rows fit in P2, builds rows through newRecord and
 * pads with empty ones. The Enter handlers for suit and system-option search rebuild those rows
 * from a fresh query, using the same shared state: Records, NumOfP2Controls, NumofP2Records,
 * rscindex and Dontscroll. Panels created in SetGuiType are found later only by their control
 * names, so those names tie the setup code to the handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Tables.CategoryAccount;
using SelveLor.Tables.CategoryPlace;
using SelveLor.Tables.EmpEvalution;
using SelveLor.Tables.ReportVariables;
using SelveLor.Tables.Resources;
using SelveLor.Tables.Suit;
using SelveLor.Tables.SystemOption;
using SelveLor.Tables.UserPrivilege;
using SelveLor.Tables.UserFilesPrivilege;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using Ionic.Zip;
using SelveLor.Tables.ItemsTypes24;
using SelveLor.Tables.Stores;
using SelveLor.Tables.EvaluationDetails;
using SelveLor.Tables.CurrencyMovement;
using SelveLor.Classes.Database;
using SelveLor.Tables.Currency;
using SelveLor.Tables.Banks;
using SelveLor.Tables.Users;
using SelveLor.Welcome;

namespace SelveLor.Tables
{
    public partial class All : Form, IMessageFilter
    {
        /// <summary>
        /// Stores the type code in formType, which addHeader and PP_Paint also branch on, then
        /// tailors the bottom button row for that type. Each case changes only the controls it
        /// names, so anything it does not touch keeps its designer state. Literal labels and named
        /// constants share one switch, so every constant must differ from every literal label or
        /// the switch will not compile.
        /// </summary>
        private void SetGuiType(int Type)
        {
            formType = Type;
            switch (formType)
            {
                case 1:
                    ResultPanel.Visible = false;
                    panel1.Visible = true;
                    ComboSearch.SelectedIndex = 0;
                    report_Projects.Size = new Size(850, 453);
                    new A_Searcher(panel1, PP, ProjectSearcher, lbl_projectid, lbl_projectid, ProjectSearcher, "Project", 4, 4, 0);
                    break;
                case 2:
                    btn_Search.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Print.Location = new Point(730, 488);
                    btn_Back.Location = new Point(650, 488);
                    report_Projects.Size = new Size(850, 453);
                    break;
                case 5:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_CurrMovement.Visible = true;
                    btn_Import_Curr.Visible = true;
                    btn_Import_Curr.Location = new Point(730, 488);
                    btn_CurrMovement.Location = new Point(650, 488);
                    btn_Back.Location = new Point(490, 488);
                    // A new button is created each time this case runs and is added to PP with
                    // CB_Click as its handler. It is not kept in a field, so later code can reach
                    // it only through PP.Controls.
                    SelveLor.Style.CustomButton btn_ChanceToFinance = new CustomButton();
                    btn_ChanceToFinance.labelText = "تحويل";
                    btn_ChanceToFinance.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
                    btn_ChanceToFinance.Icon = SelveLor.Properties.Resources.Process;
                    btn_ChanceToFinance.Location = new Point(570, 488);
                    btn_ChanceToFinance.Click += CB_Click; ;
                    PP.Controls.Add(btn_ChanceToFinance);
                    break;
                case 12:
                    btn_Search.Visible = true;
                    btn_Print.Visible = true;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Search.Icon = SelveLor.Properties.Resources.FunExport;
                    btn_Print.Icon = SelveLor.Properties.Resources.FunExport;
                    btn_Search.labelText = "حظر ح";
                    btn_Print.labelText = "ح. بنكية";
                    break;
                case _EvaluationDetails:
                    btn_Search.Visible = false;
                    btn_Print.Visible = true;
                    ResultPanel.Visible = true;
                    btn_Notes.Visible = true;
                    btn_Notes.Location = new Point(730, 488);
                    btn_Print.Location = new Point(650, 488);
                    btn_Back.Location = new Point(570, 488);
                    break;
                case 18:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    Cat_Acc_panel.Visible = true;
                    break;
                case 49:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    Cat_Acc_panel.Visible = true;
                    break;
                case _CurrMovement:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    // This is the only case that also hides btn_Save.
                    btn_Save.Visible = false;
                    btn_Back.Location = new Point(810, 488);
                    Curr_Panel.Visible = true;
                    break;
                case 23:
                    btn_Search.Icon = SelveLor.Properties.Resources.FunExport;
                    btn_Search.labelText = "الإهلاك";
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    report_Projects.Size = new Size(850, 453);
                    break;
                case _Suit:
                    label6.Text = "الحالة";
                    Curr_Panel.Visible = true;
                    Combo_CurrName.Items.Clear();
                    Combo_CurrName.Items.Add("متوفرة");
                    Combo_CurrName.Items.Add("دراي كلين");
                    Combo_CurrName.Items.Add("تم البيع");
                    Combo_CurrName.Items.Add("عرض الكل");
                    // The items are added in order, so selecting the first one sets SelectedIndex
                    // to 0, and CountSuits below receives the string "0".
                    Combo_CurrName.SelectedItem = "متوفرة";

                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    // The panel is named "p", its text box "SuitId" and its count label
                    // "Quantity". t_KeyPress finds them through PP.Controls["p"], and the
                    // ControlCollection string indexer returns null for an unknown name, so
                    // renaming any of them makes that handler throw on Enter.
                    Panel label_and_textbox = new Panel();
                    label_and_textbox.Name = "p";
                    label_and_textbox.Size = new Size(200, 60);
                    label_and_textbox.Top = Cat_Acc_panel.Top;
                    label_and_textbox.Left = Curr_Panel.Right + _NoteType;
                    label_and_textbox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
                    Label label_Code = new Label();
                    label_Code.Text = "رقم البدلة";
                    label_Code.Size = new System.Drawing.Size(90, _CheckOwnB);
                    label_Code.Location = new Point(100, 3);
                    TextBox tbx_Code = new TextBox();
                    tbx_Code.Name = "SuitId";
                    tbx_Code.Size = new System.Drawing.Size(85, _BanksAccounts);
                    tbx_Code.Location = new Point(100, _Suit);
                    // Pressing Enter in this box reruns the suit query through t_KeyPress; any
                    // other key only types into the box.
                    tbx_Code.KeyPress += new KeyPressEventHandler(t_KeyPress);
                    Label label_l = new Label();
                    label_l.Text = "الكمية";
                    label_l.Size = new Size(70, _BanksAccounts);
                    label_l.Location = new Point(_CurrMovement, 3);
                    Label codedisplay = new Label();
                    codedisplay.Name = "Quantity";
                    codedisplay.Size = new System.Drawing.Size(74, _KeyWord);
                    codedisplay.Location = new Point(_Discounts, _Suit);
                    codedisplay.BorderStyle = BorderStyle.FixedSingle;
                    // The count is computed once, for the status selected at setup time, and
                    // nothing in this file refreshes it afterwards.
                    codedisplay.Text = SelveLor.Classes.Suit.CountSuits(Combo_CurrName.SelectedIndex.ToString());
                    label_and_textbox.Controls.Add(label_Code);
                    label_and_textbox.Controls.Add(label_l);
                    label_and_textbox.Controls.Add(tbx_Code);
                    label_and_textbox.Controls.Add(codedisplay);
                    PP.Controls.Add(label_and_textbox);
                    ControlsStyle.PanelBackground(label_and_textbox, 1, 4);
                    break;
                case _NoteType:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(650, 488);
                    SelveLor.Style.CustomButton btn_Privil = new CustomButton();
                    btn_Privil.Icon = SelveLor.Properties.Resources.FunExport;
                    btn_Privil.labelText = "صلاحيات";
                    btn_Privil.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
                    // The handler is wired to MouseDown, not Click, so it runs as soon as the
                    // button is pressed, even if the pointer is released elsewhere.
                    btn_Privil.MouseDown += new MouseEventHandler(btn_MouseDown);
                    btn_Privil.Location = new Point(730, 488);
                    PP.Controls.Add(btn_Privil);
                    break;
                case _SystemOptions:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    // The panel is named "p" and its text box "SysOptxt". mt_KeyPress and the
                    // focus step in PP_Paint look both up by these exact names.
                    Panel label_and_txtSearch = new Panel();
                    label_and_txtSearch.Name = "p";
                    label_and_txtSearch.Size = new System.Drawing.Size(300, 60);
                    label_and_txtSearch.Location = new Point(_BanksAccounts, 488);
                    Label labelSearch = new Label();
                    labelSearch.Text = "بحث في";
                    labelSearch.Size = new System.Drawing.Size(150, _CheckOwnB);
                    labelSearch.Location = new Point(_Reports, 3);
                    TextBox tbxSearch = new TextBox();
                    tbxSearch.Name = "SysOptxt";
                    tbxSearch.Size = new System.Drawing.Size(220, _BanksAccounts);
                    tbxSearch.Location = new Point(_Reports, _Suit);
                    // Enter in this box filters the rows through mt_KeyPress; an empty box reloads
                    // every option.
                    tbxSearch.KeyPress += new KeyPressEventHandler(mt_KeyPress);
                    label_and_txtSearch.Controls.Add(labelSearch);
                    label_and_txtSearch.Controls.Add(tbxSearch);
                    label_and_txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
                    PP.Controls.Add(label_and_txtSearch);
                    ControlsStyle.PanelBackground(label_and_txtSearch, 1, 4);
                    break;
                case 31:
                    btn_Search.Visible = true;
                    btn_Search.Icon = SelveLor.Properties.Resources.FunNew;
                    btn_Search.labelText = "جديد";
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    // btn_Back is placed relative to btn_Search's current Left, 80 pixels to its
                    // left, rather than at a fixed point like the other cases.
                    btn_Back.Left = btn_Search.Left - 80;
                    Cat_Acc_panel.Visible = true;
                    break;
                case 32: //Add Account Group
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    // This case reuses the names "p" and "SysOptxt" from the system-options case,
                    // so AddGroup_KeyPress reads its text with the same lookup that mt_KeyPress
                    // uses.
                    Panel label_and_txtgroup = new Panel();
                    label_and_txtgroup.Name = "p";
                    label_and_txtgroup.Size = new System.Drawing.Size(300, 60);
                    label_and_txtgroup.Location = new Point(_BanksAccounts, 488);
                    Label labelGroup = new Label();
                    labelGroup.Text = "إضافة مجموعة";
                    labelGroup.Size = new System.Drawing.Size(150, _CheckOwnB);
                    labelGroup.Location = new Point(_Reports, 3);
                    TextBox tbxGroup = new TextBox();
                    tbxGroup.Name = "SysOptxt";
                    tbxGroup.Size = new System.Drawing.Size(220, _BanksAccounts);
                    tbxGroup.Location = new Point(_Reports, _Suit);
                    tbxGroup.KeyPress += AddGroup_KeyPress;
                    label_and_txtgroup.Controls.Add(labelGroup);
                    label_and_txtgroup.Controls.Add(tbxGroup);
                    PP.Controls.Add(label_and_txtgroup);
                    ControlsStyle.PanelBackground(label_and_txtgroup, 1, 4);
                    break;
                case 21:
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Search.Visible = true;
                    btn_Search.labelText = "صلاحيات";
                    btn_Search.Icon = SelveLor.Properties.Resources.FunExport;
                    btn_Search.Location = new Point(730, 488);
                    btn_Back.Location = new Point(650, 488);
                    break;
                case _AndroidSystemOptions:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    AndProfilesPanel.Visible = true;
                    AndProfilesPanel.Show();
                    // BringToFront moves the panel to the top of its parent's z-order, so sibling
                    // controls that overlap it do not cover it.
                    AndProfilesPanel.BringToFront();
                    break;
                case 46:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    Cat_Acc_panel.Visible = true;
                    break;
                // Any type not listed, including those that only get a header in addHeader, ends
                // up with only btn_Back visible among these four buttons, at the standard
                // right-hand spot.
                default:
                    btn_Search.Visible = false;
                    btn_Print.Visible = false;
                    ResultPanel.Visible = false;
                    btn_Notes.Visible = false;
                    btn_Back.Location = new Point(730, 488);
                    break;
            }
        }

        /// <summary>
        /// Adds a new privileges category from the "SysOptxt" box when Enter is pressed.
        /// </summary>
        private void AddGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The text is read on every key press, before the Enter check. If PP has no panel "p"
            // with a "SysOptxt" child, the lookup yields null and this line throws.
            string GroupName = PP.Controls["p"].Controls["SysOptxt"].Text;
            // Only Enter with non-blank text inserts a category. The box is not cleared
            // afterwards, so each further Enter calls insert again with the same name.
            if (e.KeyChar == '\r' && !string.IsNullOrWhiteSpace(GroupName))
            {
                PrivilegesCategories PrivilegesCategories = new PrivilegesCategories();
                PrivilegesCategories.CategoryString = GroupName;
                PrivilegesCategories.insert();
                // The confirmation message is lined up with P2's left edge and width and with
                // btn_Back's height and top.
                ControlsStyle.StatusBarStyle(PP, "تم الإضافة بنجاح", false, P2.Left, P2.Width, btn_Back.Height, btn_Back.Top, 2000,
                          false, null, true);
            }
        }

        /// <summary>
        /// Rebuilds the system-option rows on Enter, from either a filtered query or the full list.
        /// </summary>
        private void mt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                // Marking the key handled keeps the TextBox from processing the Enter character
                // itself.
                e.Handled = true;
                string searchword = PP.Controls["p"].Controls["SysOptxt"].Text;
                Dontscroll = false;
                rscindex = 0;
                // Removes controls from the end back to index NumOfP2Controls, so whatever sits
                // below that index, such as a header, is kept. Going backwards keeps the remaining
                // indices valid while removing.
                for (int i = P2.Controls.Count - 1; i >= NumOfP2Controls; i--) P2.Controls.RemoveAt(i);
                Records.Clear();
                SysOpControl.Clear();
                // isShow decides whether padding rows are visible. It becomes false when a search
                // word is given, so a filtered list shows only real matches.
                bool isShow = true;
                if (!String.IsNullOrWhiteSpace(searchword))
                {
                    isShow = false;
                    foreach (SystemOptions record in SystemOptions.GetAllSysOptions(searchword)) Records.Add(record);
                    // Dontscroll is set only for a filtered result and is reset to false at the
                    // start of each search.
                    Dontscroll = true;
                }
                else
                {
                    foreach (SystemOptions record in SystemOptions.GetAllSysOptions("")) Records.Add(record);
                }

                // After the removal loop, this count equals the number of kept controls, which is
                // the index where the new rows begin.
                NumOfP2Controls = P2.Controls.Count;
                int i1 = 0;
                // Every match gets a row, with no cap. For example, with NumofP2Records at 12 and
                // 5 matches, rows 0–4 hold records and rows 5–11 are blank; with 20 matches, all
                // 20 get rows and the padding loop below does not run.
                for (; i1 < Records.Count; i1++)
                {
                    newRecord(Records[i1]);
                }
                for (; i1 < NumofP2Records; i1++)
                {
                    newRecord(null);
                    // SysOpControl was cleared above, so indexing it by i1 here needs each
                    // newRecord call to have appended one entry.
                    SysOpControl[i1].Visible = isShow;
                }

                orderItems();
            }
        }
        private void btn_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the notes-privileges table in a new tab of the home form.
            StartForm.myHome.TabMethod("new", "TableNotesPrivileges", "صلاحيات");
        }
        /// <summary>
        /// Reruns the suit query on Enter. A non-blank code searches by that code; a blank code
        /// lists suits for the status selected in Combo_CurrName.
        /// </summary>
        private void t_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                Dontscroll = false;
                // The quantity label is cleared here and this handler does not fill it again, so
                // it stays blank after a search.
                PP.Controls["p"].Controls["Quantity"].Text = "";
                rscindex = 0;
                for (int i = P2.Controls.Count - 1; i >= NumOfP2Controls; i--) P2.Controls.RemoveAt(i);
                Records.Clear();
                SuitControl.Clear();
                bool isShow = true;
                string searchword = PP.Controls["p"].Controls["SuitId"].Text;

                if (!String.IsNullOrWhiteSpace(searchword))
                {
                    isShow = false;
                    // A code search always passes "3" as the first argument, whatever status the
                    // combo shows.
                    foreach (SelveLor.Classes.Suit record in SelveLor.Classes.Suit.AllSuits("3", searchword)) Records.Add(record);
                    Dontscroll = true;
                }
                else
                {
                    // The combo's index is passed as a string, so the first status gives "0" and
                    // the last gives "3".
                    foreach (SelveLor.Classes.Suit record in SelveLor.Classes.Suit.AllSuits(Combo_CurrName.SelectedIndex.ToString(), "")) Records.Add(record);
                }

                NumOfP2Controls = P2.Controls.Count;
                int i1 = 0;
                for (; i1 < Records.Count; i1++)
                {
                    newRecord(Records[i1]);
                }
                for (; i1 < NumofP2Records; i1++)
                {
                    newRecord(null);
                    // SuitControl was cleared above, so this index needs newRecord to have added
                    // one entry per call. Padding rows are hidden when searching by code.
                    SuitControl[i1].Visible = isShow;
                }

                orderItems();
            }
        }
        /// <summary>
        /// Does the form's one-time setup on the first paint, so every size read here is the size
        /// at that first paint.
        /// </summary>
        public void PP_Paint(object sender, PaintEventArgs e)
        {
            // Paint fires repeatedly; this flag limits the styling, row building and password
            // check to the first call.
            if (!isNotFirstTime)
            {
                isNotFirstTime = true;
                PP.BackColor = ControlsStyle.getColor();
                ControlsStyle.PanelBackground(P2, 1, 4);
                ControlsStyle.PanelBackground(panel1, 1, 4);
                ControlsStyle.PanelBackground(Cat_Acc_panel, 1, 4);
                ControlsStyle.PanelBackground(Curr_Panel, 1, 4);
                ControlsStyle.PanelBackground(P1, 1, 4);
                ControlsStyle.PanelBackground(PGroup, 1, 4);
                ControlsStyle.PanelBackground(Panel_NewProfile, 0, 4);
                PItemsTypesOptions.BackColor = ControlsStyle.getColor(0, _BanksAccounts);
                PSearch.BackColor = ControlsStyle.getColor(0, _BanksAccounts);
                AndProfilesPanel.BackColor = Cat_Acc_panel.BackColor;
                label8.ForeColor = label9.ForeColor = Color.White;
                // the side line which seperate between the scrolled panel and its 
                // scroll buttons;
                LineLabel.Width = 2;
                // Image.FromFile resolves these relative paths against the process's current
                // directory and throws if a file is missing.
                Scroll_U.Image = System.Drawing.Image.FromFile("SystemFiles/V-Imgs/arrow_u.png");
                Scroll_D.Image = System.Drawing.Image.FromFile("SystemFiles/V-Imgs/arrow_d.png");
                // Marks where the row controls will start. Everything already in P2 at this point
                // is kept by the key handlers' removal loops.
                NumOfP2Controls = P2.Controls.Count;

                // This is a first estimate, used until a real row height is known. For example, a
                // P2 height of 560 gives (560 − 160) / 40 = 10 rows.
                int hh = P2.Height - 160;
                NumofP2Records = hh / 40;
                int i = 0;
                rscindex = 0;
                int h = 0;
                for (i = 0; i < Records.Count; i++)
                {
                    newRecord(Records[i]);

                    // After the first row exists, the estimate is replaced with one based on that
                    // row's real height. With P2 at 560 and a 40-pixel row, (560 − 40 − 10) / 40 =
                    // 12 rows with integer division. This needs newRecord to have added a control
                    // to P2 at index NumOfP2Controls.
                    if (h == 0)
                    {
                        h = P2.Controls[NumOfP2Controls].Height;
                        hh = P2.Height - h - 10;
                        NumofP2Records = (hh) / (h);
                    }

                    // The cap applies to every type except the two evaluation types, which build a
                    // row for every record. The break happens after row i is built, so with N = 12
                    // and 30 records, rows 0 to 12 are created. i then becomes 13, and the padding
                    // loop adds nothing.
                    if (i == NumofP2Records && formType != _EvaluationPar && formType != _EvaluationDetails) { i++; break; }
                }
                // The click is raised after the record rows exist but before the blank padding
                // rows are added.
                if (formType == _EvaluationDetails) resButton.PerformClick();
                // Pads with empty rows up to NumofP2Records. With 5 records and N = 12, rows 5–11
                // are empty.
                for (; i < NumofP2Records; i++) newRecord(null);
                orderItems();

                if (formType == _SystemOptions)
                {
                    // If the "p" panel or its "SysOptxt" box is not found, the lookup yields null
                    // and the resulting exception is swallowed, so focus simply stays where it
                    // was.
                    try
                    {
                        PP.Controls["p"].Controls["SysOptxt"].Focus();
                    }
                    catch (Exception) { }
                }
                else if (formType == _AndroidSystemOptions) txt_AndSearch.Focus();
                // The change handlers are called directly with null sender and args, so they must
                // not use either parameter.
                if (Cat_Acc_panel.Visible)
                    Combo_UserName_SelectedIndexChanged(null, null);
                Combo_AndProfiles_SelectedIndexChanged(null, null);
                // For system options, a non-admin user is prompted for the admin password before
                // the table can stay open.
                if (formType == _SystemOptions)
                    if (!Functions.IsAdmin())
                    {
                        TextBox txt = null;
                        // When the entered text in the prompt's box equals Vars.adminpass, this
                        // presses the sibling button named "btn_Ok", so a correct entry confirms
                        // itself.
                        EventHandler BtnEvent = new EventHandler((object s, EventArgs es) =>
                        {
                            txt = (TextBox)s;
                            if (txt.Text.Equals(Vars.adminpass))
                                ((Button)txt.Parent.Controls["btn_Ok"]).PerformClick();
                        });
                        string Res = ScreenMessages.GetPanelEditText("Enter Password", true, true, "OK", "CANCEL", "", "Password", BtnEvent);
                        // Any other result, including cancel, closes the current tab through the
                        // home form.
                        if (Res != Vars.adminpass)
                            StartForm.myHome.TabClose(false);
                    }
            }
        }
        /// <summary>
        /// Adds the header control for formType at the top of P2. Types with no case get no header.
        /// A header added before NumOfP2Controls is read lies below that index, so the key
        /// handlers' removal loops keep it.
        /// </summary>
        private void addHeader()
        {
            switch (formType)
            {
                case 1:
                    // ResourceHeaderControl serves cases 1, 3 and 36, each with a different
                    // constructor argument.
                    Control panel2 = new ResourceHeaderControl(1) { Top = 0 };
                    P2.Controls.Add(panel2);
                    break;
                case 2:
                    Control panel3 = new SelveLor.Tables.ProjectsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel3);
                    break;
                case 3:
                    Control panel4 = new ResourceHeaderControl(3) { Top = 0 };
                    P2.Controls.Add(panel4);
                    break;
                case 4:
                    Control panel5 = new SelveLor.Tables.PriceListsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel5);
                    break;
                case 5:
                    Control panel6 = new SelveLor.Tables.Currency.CurrencyHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel6);
                    break;
                case 6:
                    Control panel7 = new SelveLor.Tables.Users.UsersHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel7);
                    break;
                case 7:
                    Control panel8 = new SelveLor.Tables.Stores.StoreHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel8);
                    break;
                case 8:
                    Control panel9 = new SelveLor.Tables.AccountTypes.AccountTypeHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel9);
                    break;
                case 9:
                    Control panel10 = new SelveLor.Tables.AccountTitles.AccountTitleHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel10);
                    break;
                case 10:
                    Control panel11 = new SelveLor.Tables.NotesTypes.NotesTypeHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel11);
                    break;
                case _EvaluationPar:
                    Control panel12 = new SelveLor.Tables.EmpEvalution.EvaluationParHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel12);
                    break;
                case 12:
                    Control panel13 = new SelveLor.Tables.Banks.BanksHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel13);
                    break;
                case _EvaluationDetails:
                    Control panel14 = new SelveLor.Tables.EvaluationDetails.EvaluationDetailsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel14);
                    break;
                case 14:
                    Control panel15 = new SelveLor.Tables.Taxes.TaxesHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel15);
                    break;
                case _Discounts:
                    Control panel16 = new SelveLor.Tables.Discounts.DiscountsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel16);
                    break;
                case 16:
                    Control panel17 = new SelveLor.Tables.DefBoxes.DefBoxesHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel17);
                    break;
                case _CheckOwnB:
                    Control panel18 = new SelveLor.Tables.CheckOwnB.CheckOwnBHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel18);
                    break;
                case 18:
                    Control panel19 = new SelveLor.Tables.CategoryAccount.CategoryAccountHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel19);
                    break;
                case 49:
                    Control panel49 = new SelveLor.Tables.CategoryPlace.CategoryPlaceHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel49);
                    break;
                case _CurrMovement:
                    Control panel20 = new SelveLor.Tables.CurrencyMovement.CurrMovementHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel20);
                    break;
                case _BanksAccounts:
                    Control panel21 = new SelveLor.Tables.BanksAccounts.BanksAccountsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel21);
                    break;
                case 21:
                    Control panel22 = new SelveLor.Tables.Places.PlacesHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel22);
                    break;
                case 22:
                    // RoomHeaderControl is shared with case 28, which passes "Rooms" instead of
                    // "Salat".
                    Control panel23 = new SelveLor.Tables.Resources.RoomHeaderControl("Salat") { Top = 0 };
                    P2.Controls.Add(panel23);
                    break;
                case 23:
                    Control panel24 = new SelveLor.Tables.Resources.AssetHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel24);
                    break;
                case 24:
                    Control panel25 = new SelveLor.Tables.ItemsTypes.ItemsTypesHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel25);
                    break;
                case _Suit:
                    Control panel251 = new SelveLor.Tables.Suit.SuitHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel251);
                    break;
                case _KeyWord:
                    Control panel252 = new SelveLor.Tables.KeyWord.KeyWordHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel252);
                    break;
                case _SystemOptions:
                    Control panel26 = new SelveLor.Tables.SystemOption.SysOpHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel26);
                    break;
                case 28:
                    Control panel27 = new SelveLor.Tables.Resources.RoomHeaderControl("Rooms") { Top = 0 };
                    P2.Controls.Add(panel27);
                    break;
                case 29:
                    Control panel28 = new SelveLor.Tables.Resources.CarsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel28);
                    break;
                case 30:
                    Control panel29 = new SelveLor.Tables.NotesPrivilege.NotePrivilegeHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel29);
                    break;
                case 31:
                    Control panel30 = new SelveLor.Tables.UserPrivilege.PrivilegeHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel30);
                    break;
                case 32:
                    Control panel31 = new SelveLor.Tables.AccountGroup.AccountGroupHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel31);
                    break;
                case 33:
                    Control panel32 = new ItemUnitHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel32);
                    break;
                case 34:
                    Control panel33 = new SelveLor.Tables.ReportVariables.ReportVariablesHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel33);
                    break;
                case _AndroidSystemOptions:
                    // This is the same header class as in the _SystemOptions case.
                    Control panel34 = new SelveLor.Tables.SystemOption.SysOpHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel34);
                    break;
                case 36:
                    Control panel35 = new ResourceHeaderControl(2) { Top = 0 };
                    P2.Controls.Add(panel35);
                    break;
                case 37:
                    Control panel36 = new ParticipationTypeHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel36);
                    break;
                case 38:
                    Control panel37 = new SelveLor.Tables.UserFilesPrivilege.UserFilesPrivilegeHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel37);
                    break;
                case 39:
                    Control panel38 = new SelveLor.Tables.Depreciation.DepreciationHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel38);
                    break;
                case 44:
                    Control panel381 = new OrderOutDateHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel381);
                    break;
                case 45:
                    Control panel382 = new SelveLor.Tables.CarsDaysLocation.CarsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel382);
                    break;
                case 46:
                    Control panel383 = new SelveLor.Tables.BanksBranchs.BanksBranchsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel383);
                    break;
                case 47:
                    Control panel384 = new SelveLor.Tables.Doctors.DoctorsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel384);
                    break;
                case 48:
                    Control panel385 = new ItemsPropHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel385);
                    break;
                case 50:
                    // This ItemsTypesHeaderControl comes from the ItemsTypes24 namespace, while
                    // the one for case 24 comes from ItemsTypes.
                    Control panel386 = new SelveLor.Tables.ItemsTypes24.ItemsTypesHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel386);
                    break;
                case 51:
                    Control panel387 = new ShipmentsHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel387);
                    break;
                case 52:
                    Control panel388 = new HrAddDiscHeaderControl() { Top = 0 };
                    P2.Controls.Add(panel388);
                    break;
            }
        }
    }
}
