/*
 * Routes every key press the main form sees to an action: application-wide shortcuts first, then
 * actions of the page shown in the selected tab, then the shortcut help popup and the home tab's
 * function-key tiles. The page is identified by the AccessibleDescription (kind) and Tag of the
 * selected tab's first control. Most page actions are sent by writing a command into the Tag of a
 * named button on that page, usually SAVECLK or button4, and then clicking it. Three passes run in
 * order on each key, and one key can act in more than one of them. The fields handled,
 * newlyFocused and newlyFocused1 are reset for every key and set by the branches that consume it
 * or move focus.
 */
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Ionic.Zip;
using System;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public partial class MainForm : Form, IMessageFilter
    {
        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Stamps this key press as the latest activity before any early return below, so even
            // a key that is then ignored still counts.
            GlobalVars.LastDateUsed = DateTime.Now;

            // The per-key flags are reset first so that a value set by the previous key cannot
            // carry over. Branches below set handled when they consume the key, and newlyFocused
            // or newlyFocused1 when they move focus into a search box.
            handled = false;
            newlyFocused = false;
            newlyFocused1 = false;

            string kind = null;
            // If there is no selected tab, or the tab has no controls, the exception is swallowed
            // and kind stays null. A null kind later skips the whole page-specific pass and the F1
            // popup.
            try { kind = tabControl1.SelectedTab.Controls[0].AccessibleDescription; } catch { }

            // Ctrl+Shift+E is ignored completely: returning here skips both ladders, the F1 popup
            // and the tile lookup.
            if (e.Control && e.Shift && e.KeyCode == Keys.E)
                return;

            // Escape on a visible search panel works in two steps: the first press clears the
            // typed text, and a press on an empty box hides the panel. This is a separate if, so
            // the same Escape then also reaches the ladder below, whose plain Escape branch calls
            // TabClose(true, null).
            if (e.KeyCode == Keys.Escape && searchPanel != null && searchPanel.Visible)
            {
                handled = true;
                if (searchPanel.Controls["tbSearch"].Text == "")
                    searchPanel.Visible = false;
                else
                    searchPanel.Controls["tbSearch"].Text = "";

                // Leaving the search also hides PImages and clears formEdit, which the
                // typed-letter branch further down needs to be false before it opens the panel
                // again.
                PImages.Visible = false;
                GlobalVars.formEdit = false;
            }

            // Branches are tested top to bottom and the first match wins, so longer chords must
            // stay above shorter ones. Ctrl+Shift+Alt+Q and Ctrl+Shift+Alt+R are caught before
            // Ctrl+Shift+Q and Ctrl+Shift+R, and Ctrl+Shift+R before plain Ctrl+R.
            if (e.Shift && e.Control && e.KeyCode == Keys.I)
            {
                // TabMethod is called with "new", a page name and an Arabic tab title; every page
                // opened in this method uses the same call shape.
                TabMethod("new", "ImportDBServer", "استيراد قاعدة بيانات");
            }
            else if (EnableExportShortCut && e.Control && e.Shift && e.KeyCode == Keys.Add)
            {
                // The client import form is created on first use only and kept in ClientHome, so
                // later presses reuse the same instance. The whole branch runs only while
                // EnableExportShortCut is set.
                if (ClientHome == null)
                    ClientHome = new ClientImportForm();
                ClientHome.Export(true);
            }
            else if (e.KeyCode == Keys.Q && e.Control && e.Shift && e.Alt)
            {
                // Quit happens only after the user confirms the panel. The window is hidden and
                // ForceClose is set before Application.Exit, so the close that follows already
                // sees the flag.
                if (ScreenMessages.GetPanel("Quit !!~~", "Quit Without Save !", true, true, true, "OK", "CANCEL"))
                {
                    Hide();
                    GlobalVars.ForceClose = true;
                    Application.Exit();
                }
            }
            else if (e.KeyCode == Keys.R && e.Control && e.Shift && e.Alt)
            {
                // This is the same confirm, hide and ForceClose sequence as quit, but
                // Application.Restart launches a new instance after this one shuts down.
                if (ScreenMessages.GetPanel("Restart !!~~", "Restart Without Save !", true, true, true, "OK", "CANCEL"))
                {
                    Hide();
                    GlobalVars.ForceClose = true;
                    Application.Restart();
                }
            }
            else if (e.KeyCode == Keys.D && e.Control && e.Shift && e.Alt)
            {
                // The delete waits for a password. The handler below is handed to the edit-text
                // prompt, and txt is taken from the sender when the prompt invokes it.
                TextBox txt = null;
                EventHandler sEvent = new EventHandler((s, es) => {
                    txt = (TextBox)s;
                    // Only a text equal to Vars.adminpass runs DeleteElvizaData. The prompt is
                    // then closed by clicking its btn_Cancel button, and a done message follows;
                    // any other text makes the handler do nothing.
                    if (txt.Text.Equals(Vars.adminpass))
                    {
                        Functions.DeleteElvizaData();
                        ((Button)txt.Parent.Controls["btn_Cancel"]).PerformClick();
                        ScreenMessages.GetPanel("Done", "All Data Deleted 1!!~~", true, false, true, "موافق", "إلغاء");
                    }
                });
                ScreenMessages.GetPanelEditText("Enter Password", true, true, "OK", "CANCEL", "", "Password", sEvent);
            }
            else if (e.KeyCode == Keys.H && e.Control && e.Shift)
            {
                try
                {
                    // The bundled tool is unpacked on first use. If its executable is missing, the
                    // zip is read and every entry is extracted into the folder, overwriting files
                    // already there. All paths are relative to the process working directory.
                    if (!System.IO.File.Exists(@"UserFiles//HeidiSQL_8.3//heidisql.exe"))
                    {
                        ZipFile zip = ZipFile.Read(@"UserFiles//HeidiSQL_8.3.zip");
                        zip.ParallelDeflateThreshold = -1;

                        System.IO.Directory.CreateDirectory(@"UserFiles//HeidiSQL_8.3");

                        foreach (ZipEntry entry in zip)
                        {
                            entry.Extract(@"UserFiles//HeidiSQL_8.3", ExtractExistingFileAction.OverwriteSilently);
                        }
                    }
                    // The executable is checked again after extraction, so the process starts only
                    // if the file now exists. The working directory is set to the tool's folder so
                    // that it runs from there.
                    if (System.IO.File.Exists(@"UserFiles//HeidiSQL_8.3//heidisql.exe"))
                    {
                        System.Diagnostics.ProcessStartInfo StartInfo = new System.Diagnostics.ProcessStartInfo();
                        StartInfo.WorkingDirectory = @"UserFiles/HeidiSQL_8.3/";
                        StartInfo.FileName = "heidisql.exe";
                        System.Diagnostics.Process.Start(StartInfo);
                    }
                }
                catch
                {
                    // Any failure in reading, extracting or starting shows a message box holding
                    // only the executable name.
                    MessageBox.Show("heidisql.exe");
                }
            }
            else if (e.KeyCode == Keys.R && e.Control && e.Shift)
            {
                // Ctrl+Shift+R is swallowed here, which keeps it from reaching the licence branch
                // below, since that branch matches any Ctrl+R.
                e.SuppressKeyPress = e.Handled = true;
            }
            else if (e.KeyCode == Keys.R && e.Control && Classes.Database.GlobalVars.theConnType.ToLower() == "local"
                    && TheLicenceForm.ConfigStatus != "Reg")
            {
                if (TheLicenceForm.ConfigStatus == "Reg")
                    ScreenMessages.GetPanel("تحذير", "البرنامج مرخص", false, false, true, "موافق", "إلغاء");
                else
                    TabMethod("new", "RegForm", "نموذج الترخيص");
            }
            else if (e.KeyCode == Keys.A && e.Shift && e.Alt)
            {
                // Shift+Alt+A opens the administration page. Ctrl is not checked, so
                // Ctrl+Shift+Alt+A lands here too.
                TabMethod("new", "adminpanel", "لوحة الإدارة");
            }
            else if (e.KeyCode == Keys.Q && e.Shift && e.Control)
            {
                // The branches after this one map Ctrl+Shift+B and P to the MyDBs and
                // TableSystemOption pages, and Ctrl+Shift+Z, X and W to OpenNewDBS, RunDBS and
                // CloseAllTabs. Any Escape not already taken by a branch above goes to
                // TabClose(true, null).
                OpenSmallAdminPanel();
            }
            else if (e.KeyCode == Keys.B && e.Control && e.Shift)
                TabMethod("new", "MyDBs", "قواعد البيانات");
            else if (e.KeyCode == Keys.Z && e.Control && e.Shift)
                OpenNewDBS();
            else if (e.KeyCode == Keys.X && e.Control && e.Shift)
                RunDBS();
            else if (e.KeyCode == Keys.P && e.Control && e.Shift)
                TabMethod("new", "TableSystemOption", "خيارات النظام");
            else if (e.Control && e.Shift && e.KeyCode == Keys.W)
                CloseAllTabs();
            else if (e.KeyCode == Keys.Escape)
                TabClose(true, null);
            else if (!e.Control && !e.Shift && tabControl1.SelectedTab.Controls[0].Tag != null && tabControl1.SelectedTab.Controls[0].Tag.ToString() == "ItemsTree"
                     && !tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["tbSearcher"].Focused)
            {
                // On the items tree, any key without Ctrl or Shift, including arrows and function
                // keys, sends focus to tbSearcher when that box is not already focused. This does
                // not happen while PanelMove is showing.
                if (!tabControl1.SelectedTab.Controls[0].Controls["PanelMove"].Visible)
                {
                    newlyFocused = true;
                    tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["tbSearcher"].Focus();
                }
            }
            else if(  e.KeyCode != Keys.F5 && e.KeyCode != Keys.F1 &&
                    !e.Control && !e.Shift && tabControl1.SelectedTab.Controls[0].Tag != null && tabControl1.SelectedTab.Controls[0].Tag.ToString() == "AccountsTree"
                     && !tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["txt_SearchString"].Focused
                     && !tabControl1.SelectedTab.Controls[0].Controls["P3"].Visible)
            {
                // The accounts tree works the same way with txt_SearchString, with three
                // differences: F1 and F5 keep their own meaning, P3 must be hidden, and the flag
                // set is newlyFocused1.
                newlyFocused1 = true;
                tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["txt_SearchString"].Focus();
            }
            else if (!e.Control && !e.Alt && searchPanel != null && !searchPanel.Visible && tabControl1.SelectedTab.Controls[0] == searchPanel.Parent
                     && char.IsLetterOrDigit((char)e.KeyValue) && e.KeyCode <= Keys.Z && !GlobalVars.formEdit && !(ActiveControl is TextBoxBase || ActiveControl is ComboBox))
            {
                // On the home page a typed letter or digit (not F1-F11 or the keypad, whose codes read as letters)
                // opens its search panel and is typed there
                // (not while the tile editor is open, nor one typed into a box of the page: they take the letters).
                searchPanel.Visible = true;
                newlyFocused = true;
                searchPanel.Controls["tbSearch"].Focus();
            }
            else if (tabControl1.SelectedTab.Controls[0].Tag != null && tabControl1.SelectedTab.Controls[0].Tag.ToString() == "TouchOrder")
            {
                // TouchOrder pages take function keys in this pass: F12, F9 and F2 click SAVECLK
                // with OpenCash, F9 and WPSave, F7 opens the item search panel, and F5 runs the
                // report handler.
                if (e.KeyCode == Keys.F12)
                {
                    Button btn_Temp = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                    btn_Temp.Tag = "OpenCash";
                    btn_Temp.PerformClick();
                }
                else if (e.KeyCode == Keys.F9)
                {
                    Button btn_Temp = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                    btn_Temp.Tag = "F9";
                    btn_Temp.PerformClick();
                }
                else if (e.KeyCode == Keys.F7)
                {
                    handled = true;
                    // F7 shows P_SearchItem above the other controls and refreshes its caption and
                    // button text from the language strings. It then empties and focuses the
                    // search text, so every search starts blank.
                    Panel p = (Panel)tabControl1.SelectedTab.Controls[0].Controls["P_SearchItem"];
                    p.Visible = true;
                    p.BringToFront();
                    p.Controls["label8"].Text = Functions.getLangStr("SearchItem");
                    p.Controls["btn_Ok"].Text = Functions.getLangStr("OK");
                    p.Controls["txt_ItemStr"].Text = "";
                    p.Controls["txt_ItemStr"].Focus();
                }
                else if (e.KeyCode == Keys.F5)
                {
                    handled = true;
                    // The report action is not a click. btnReport's Tag holds an EventHandler,
                    // which is invoked with the button as sender and null event args.
                    EventHandler eve = (EventHandler)tabControl1.SelectedTab.Controls[0].Controls["btnReport"].Tag;
                    eve.Invoke(tabControl1.SelectedTab.Controls[0].Controls["btnReport"], null);
                }
                else if (e.KeyCode == Keys.F2)
                {
                    Button btn_Temp = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                    btn_Temp.Tag = "WPSave";
                    btn_Temp.PerformClick();
                }                
                else if ((int)e.KeyCode >= 96 && (int)e.KeyCode <= 105 && Classes.Database.SystemOptions.GetVal("Touch-Order-Point").Equals("N"))
                {
                    // A keypad digit (NumPad0 to NumPad9, codes 96 to 105) starts a payment entry.
                    // This only happens when the Touch-Order-Point option is "N", NumbersP is
                    // hidden and its Tag is "N"; once the panel is showing, later digits are left
                    // alone.
                    if (!tabControl1.SelectedTab.Controls[0].Controls["NumbersP"].Visible &&  tabControl1.SelectedTab.Controls[0].Controls["NumbersP"].Tag.ToString().Equals("N"))
                    {
                        handled = true;
                        tabControl1.SelectedTab.Controls[0].Controls["NumbersP"].Visible = true;
                        tabControl1.SelectedTab.Controls[0].Controls["NumbersP"].Controls["p_Payment"].Focus();
                        // The digit is the key code minus 96: NumPad7 is 103 and gives "7". The
                        // caret is then placed after that single character, so further typing
                        // appends to it.
                        tabControl1.SelectedTab.Controls[0].Controls["NumbersP"].Controls["p_Payment"].Text = ((int)e.KeyCode - 96).ToString();
                        ((TextBox)tabControl1.SelectedTab.Controls[0].Controls["NumbersP"].Controls["p_Payment"]).SelectionStart = 1;
                    }
                }

            }
            else if (tabControl1.SelectedTab.Controls[0].Tag != null && tabControl1.SelectedTab.Controls[0].Tag.ToString() == "CommissionForm")
            {
                // On the commission form, F8 and F7 click SellMode and BuyMode, but only while
                // txt_searchBox or ItemSearcher has focus. handled is set in either case.
                if (e.KeyCode == Keys.F8)
                {
                    handled = true;
                    if (tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["txt_searchBox"].Focused || tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["ItemSearcher"].Focused)
                    {
                        Button deleteButton = (Button)tabControl1.SelectedTab.Controls[0].Controls["SellMode"];
                        deleteButton.PerformClick();
                    }
                }
                else if (e.KeyCode == Keys.F7)
                {
                    handled = true;
                    if (tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["txt_searchBox"].Focused || tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["ItemSearcher"].Focused)
                    {
                        Button deleteButton = (Button)tabControl1.SelectedTab.Controls[0].Controls["BuyMode"];
                        deleteButton.PerformClick();
                    }
                }
                else if (e.KeyCode == Keys.F1)
                {
                    // F1 returns here, so this page never shows the shortcut popup and never
                    // reaches the page pass or the tile lookup.
                    return;
                }
            }
            else if (tabControl1.SelectedTab.Controls[0].Tag != null && tabControl1.SelectedTab.Controls[0].Tag.ToString() == "Production")
            {
                if (e.KeyCode == Keys.F6)
                {
                    handled = true;
                    // F6 on a Production page clicks BtnCostsFill inside P1.
                    Button deleteButton = (Button)tabControl1.SelectedTab.Controls[0].Controls["P1"].Controls["BtnCostsFill"];
                    deleteButton.PerformClick();                   
                }
            }

            // The second pass covers only pages that have a kind. It runs even when the first
            // ladder already acted, so one key can do two things: Ctrl+Shift+X calls RunDBS above
            // and then clicks button4 with Tag "X" here.
            if (kind != null)
            {
                // Every lookup and cast below sits inside one try. A page lacking the named
                // button, or holding a control of another type, simply makes the key do nothing in
                // this pass, and the F1 and tile steps after it still run.
                try
                {
                    // In display mode the method ends here, which also skips the F1 popup and the
                    // tile keys.
                    if (Vars.DisplayApp) return;
                    // Keypad plus on an ExcelItems page clicks button1. On any other page it falls
                    // through to the Ctrl+Q/Add branch further down, which clicks button4.
                    if (kind.Equals("ExcelItems") && e.KeyCode == Keys.Add)
                    {
                        handled = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["button1"];
                        btn.PerformClick();
                    }
                    else if (e.Control && e.Shift && e.KeyCode == Keys.X)
                    {
                        e.SuppressKeyPress = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["button4"];
                        btn.Tag = "X";
                        btn.PerformClick();
                    }
                    else if (e.Control && e.Shift && (e.KeyCode == Keys.S || e.KeyCode == Keys.F))
                    {
                        e.SuppressKeyPress = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        // The letter comes from the key code: Keys.S is 83, which casts to 'S' and
                        // gives "Ctrl+Shift+S". This branch sits above plain Ctrl+S, so
                        // Ctrl+Shift+S never becomes "Save".
                        btn.Tag = "Ctrl+Shift+" + (char)e.KeyCode;
                        btn.PerformClick();
                    }
                    else if (e.Control && e.KeyCode == Keys.S)
                    {
                        e.SuppressKeyPress = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "Save";
                        btn.PerformClick();
                    }
                    else if (e.Control && e.KeyCode == Keys.R)
                    {
                        // Ctrl+R sends ReadBarCode. Ctrl+Shift+R, though swallowed in the first
                        // ladder, still reaches this branch.
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "ReadBarCode";
                        btn.PerformClick();
                    }
                    else if (e.Control && e.KeyCode == Keys.L)
                    {
                        // Ctrl+L acts only when the User-Log option is "Y". Invoice and InOut
                        // pages click their LogClick button, NoteWeddings pages get "Ctrl+L"
                        // through SAVECLK, and other pages ignore the key.
                        if (Classes.Database.SystemOptions.GetVal("User-Log").Equals("Y"))
                        {
                            if (kind.StartsWith("Order-Invoice") || kind.Equals("InOut"))
                            {
                                Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["LogClick"];
                                btn.PerformClick();
                            }
                            else if (kind.StartsWith("NoteWeddings"))
                            {
                                Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                                btn.Tag = "Ctrl+L";
                                btn.PerformClick();
                            }
                        }
                    }
                    else if (e.Control && e.KeyCode == Keys.E)
                    {
                        // Ctrl+E is always marked handled and its character suppressed. Kinds
                        // containing InOut or Orders24 take it through SAVECLK; every other page
                        // takes it through button4 with Tag "E".
                        e.Handled = e.SuppressKeyPress = true;
                        if (kind.Contains("InOut") || kind.Contains("Orders24"))
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                            btn.Tag = "Ctrl+E";
                            btn.PerformClick();
                        }
                        else
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["button4"];
                            btn.Tag = "E";
                            btn.PerformClick();
                        }
                    }
                    else if (e.Control && (e.KeyCode == Keys.O || e.KeyCode == Keys.W) && kind.StartsWith("NoteWeddingsAll"))
                    {
                        e.SuppressKeyPress = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        // (char)(int)e.KeyCode turns Keys.O (79) into 'O', so the Tag reads
                        // "Ctrl+O", or "Ctrl+W" for W.
                        btn.Tag = "Ctrl+" + ((char)(int)e.KeyCode).ToString();
                        btn.PerformClick();
                    }
                    else if (e.Control && (e.KeyCode == Keys.O || e.KeyCode == Keys.I) && kind.StartsWith("OrdersAll-2"))
                    {
                        e.SuppressKeyPress = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "Ctrl+" + ((char)(int)e.KeyCode).ToString();
                        btn.PerformClick();
                    }
                    else if (e.Control && e.KeyCode == Keys.I)
                    {
                        e.SuppressKeyPress = true;

                        if (kind.Contains("InOut") || kind.Contains("Orders24"))
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                            btn.Tag = "Ctrl+I";
                            btn.PerformClick();
                        }
                        else
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["button4"];
                            btn.Tag = "Ctrl+I";
                            btn.PerformClick();
                        }
                    }
                    else if (!e.Alt && !e.Shift && e.Control && e.KeyCode == Keys.P)
                    {
                        // Ctrl+P without Alt or Shift clicks PRINTCLK when the page has one.
                        // Errors thrown by the print click are caught here, not by the outer try.
                        try
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["PRINTCLK"];
                            if (btn != null)
                                btn.PerformClick();
                        }
                        catch
                        {
                        }
                    }
                    else if (e.Control && e.KeyCode == Keys.F && !kind.StartsWith("Order-Invoice"))
                    {
                        // Ctrl+F outside invoices sends "F". SuppressKeyPress drops the typed
                        // character while Handled is set back to false. On invoice pages Ctrl+F
                        // matches no branch of this pass.
                        e.SuppressKeyPress = true;
                        e.Handled = false;

                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        if (btn != null)
                        {
                            btn.Tag = "F";
                            btn.PerformClick();
                        }
                    }
                    else if (e.Control && (e.KeyCode == Keys.D || e.KeyCode == Keys.T || e.KeyCode == Keys.O) && (kind.StartsWith("Order-Invoice") || kind.StartsWith("ItemForm")))//if invoice or items frm
                    {
                        // Invoice and item-form pages receive Ctrl+D, Ctrl+T and Ctrl+O as
                        // "Ctrl+D" and so on. On other pages Ctrl+T falls through to the button4
                        // "TQ" branch below.
                        e.SuppressKeyPress = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "Ctrl+" + ((char)(int)e.KeyCode).ToString();
                        btn.PerformClick();
                    }
                    else if ((e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3) && kind.StartsWith("OrdersAll"))
                    {
                        // OrdersAll pages get F2 or F3 as the bare key name, for example "F2".
                        // Because this branch comes first, the general F2 and F3 branches below
                        // never see these pages.
                        e.SuppressKeyPress = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = e.KeyCode.ToString();
                        btn.PerformClick();
                    }
                    else if ((e.KeyCode == Keys.Q && e.Control) || e.KeyCode == Keys.Add)
                    {
                        handled = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["button4"];
                        if (btn != null)
                        {
                            // Keypad plus sends an empty Tag, Ctrl+Q sends "Q", and Ctrl+Alt+Q
                            // sends "TQ", which is the same command Ctrl+T sends in the next
                            // branch.
                            btn.Tag = e.KeyCode == Keys.Add ? "" : (e.Alt ? "TQ" : "Q");
                            btn.PerformClick();
                        }
                    }
                    else if (e.KeyCode == Keys.T && e.Control)
                    {
                        handled = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["button4"];
                        btn.Tag = "TQ";
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.N && e.Control)
                    {
                        handled = true;
                        // Only a kind of exactly "InOut" routes Ctrl+N to SAVECLK. Every other
                        // page, including kinds that merely contain InOut, gets it on button5.
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls[kind == "InOut" ? "SAVECLK" : "button5"];
                        btn.Tag = "Ctrl+N";
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F2 && !kind.StartsWith("FullSearch"))
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        // F2 sends OpenNew, or OpenNewAlt when Alt is held. FullSearch pages are
                        // left to the last branch of this pass.
                        btn.Tag = "OpenNew" + (e.Alt ? "Alt" : "");
                        btn.PerformClick();
                    }
                    else if ((e.KeyCode == Keys.F3 || e.KeyCode == Keys.F4 || e.KeyCode == Keys.F5 || e.KeyCode == Keys.F7) && kind == "ItemDetails")
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        // Unlike most branches, the Tag here is the Keys value itself, not a
                        // string, so the receiver sees an enum. Because this ItemDetails branch
                        // comes first, the general F3, F4 and F5 branches below never see that
                        // page.
                        btn.Tag = e.KeyCode;
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F7 && (kind == "ItemForm" || kind == "NoteWeddings"))
                    {
                        // F7 on ItemForm or NoteWeddings also passes the Keys value; F7 on ByHand
                        // pages is handled a few branches down.
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = e.KeyCode;
                        btn.PerformClick();
                    }
                    else if (!e.Alt && e.KeyCode == Keys.F3 && !kind.StartsWith("FullSearch"))
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        // Plain F3 outside FullSearch sends OpenNewCPYName. With Alt held, it
                        // skips this branch and reaches the Alt branch below.
                        btn.Tag = "OpenNewCPYName";
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F4)
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "CloseTab";
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F5)
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];

                        // Tree pages get the Keys value F5 itself; every other page gets
                        // "OpenNewP".
                        if (kind == "AccountsTree" || kind == "ItemsTree")
                            btn.Tag = e.KeyCode;
                        else
                            btn.Tag = "OpenNewP";

                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F6)
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        // ByHand pages receive "F6" or "Ctrl+F6"; every other page receives "Copy"
                        // or "Ctrl+Copy".
                        if (kind == "ByHand")
                            btn.Tag = (e.Control ? "Ctrl+" : "") + "F6";
                        else
                            btn.Tag = (e.Control ? "Ctrl+" : "") + "Copy";
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F7 && kind == "ByHand")
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "TAX";
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.F8)
                    {
                        // F8 depends on the page: "F8" for Orders24-Invoice and "Cheque" for
                        // InOut. Other invoices get "MultiPriceList" when Barcode-Multi-Price-List
                        // is "Y", or a click on BtnDisableGather otherwise. All remaining pages
                        // ignore F8.
                        if (kind.StartsWith("Orders24-Invoice"))
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                            btn.Tag = "F8";
                            btn.PerformClick();
                        }
                        else if (kind == "InOut")
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                            btn.Tag = "Cheque";
                            btn.PerformClick();
                        }
                        else if (kind.StartsWith("Order-Invoice"))
                            if (Classes.Database.SystemOptions.GetVal("Barcode-Multi-Price-List") == "Y")
                            {
                                Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                                btn.Tag = "MultiPriceList";
                                btn.PerformClick();
                            }
                            else
                                ((Button)tabControl1.SelectedTab.Controls[0].Controls["BtnDisableGather"]).PerformClick();
                    }
                    else if (e.KeyCode == Keys.F10)
                    {
                        // F10 sends "F10" to Orders24 and OrdersMinimum and "OneCheque" to InOut.
                        // The kinds are compared exactly, so a kind such as Orders24-Invoice gets
                        // nothing.
                        if (kind == "Orders24")
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                            btn.Tag = "F10";
                            btn.PerformClick();
                        }
                        else if (kind == "InOut" || kind == "OrdersMinimum")
                        {
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                            if (kind == "OrdersMinimum")
                                btn.Tag = "F10";
                            else
                                btn.Tag = "OneCheque";
                            btn.PerformClick();
                        }
                    } else if (e.KeyCode == Keys.F11 && kind == "Account_Money")
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = e.KeyCode.ToString();
                        btn.PerformClick();
                    }
                    else if ((e.KeyCode == Keys.F9 && e.Control ||
                                ((e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1) && e.Control ||
                                (e.KeyCode == Keys.F11 || e.KeyCode == Keys.F12 || (e.KeyCode == Keys.F && e.Alt)))) &&
                                kind.StartsWith("Order-Invoice"))
                    {
                        // On invoices, Ctrl+F9, Ctrl+1 (top row or keypad), F11, F12 and Alt+F are
                        // ignored while the barcode box has focus. F11 is the exception and always
                        // acts.
                        TextBox tb = (TextBox)tabControl1.SelectedTab.Controls[0].Controls["PUp"].Controls["txt_Barcode"];
                        if (!tb.Focused || e.KeyCode == Keys.F11)//if barcode box not focused
                        {
                            e.SuppressKeyPress = e.Handled = true;
                            Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                            // The Tag is the key name followed by modifiers: Ctrl+NumPad1 gives
                            // "NumPad1+Ctrl" and Alt+F gives "F+Alt". Shift is not recorded.
                            btn.Tag = e.KeyCode.ToString() + (e.Control ? "+Ctrl" : "") + (e.Alt ? "+Alt" : "");
                            btn.PerformClick();
                        }
                    }
                    else if (e.KeyCode == Keys.Prior)
                    {
                        // Page Up and Page Down arrive as Keys.Prior and Keys.Next and are sent as
                        // "PageUp" and "PageDown".
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "PageUp";
                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.Next)
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "PageDown";
                        btn.PerformClick();
                    }
                    else if (e.Alt && (e.KeyCode == Keys.A || e.KeyCode == Keys.D || e.KeyCode == Keys.W || e.KeyCode == Keys.P || e.KeyCode == Keys.C
                                    || e.KeyCode == Keys.R || e.KeyCode == Keys.L || e.KeyCode == Keys.T || e.KeyCode == Keys.I || e.KeyCode == Keys.S
                                    || e.KeyCode == Keys.N || e.KeyCode == Keys.Q || e.KeyCode == Keys.F3))
                    {
                        // Alt with any listed key always clicks SAVECLK. The Tag is cleared first,
                        // so a key that matches none of the rules below, such as Alt+S outside
                        // Order-Invoice-20 pages, clicks with a null Tag rather than a stale one.
                        e.SuppressKeyPress = e.Handled = true;

                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        if (btn != null)
                            btn.Tag = null;
                        // The rules run in order: Ctrl+Alt+P is tested before Alt+P, and the
                        // Order-Invoice-20 rule for C and S before the Order-Invoice-2 rule. Since
                        // these are prefix tests, a kind starting with Order-Invoice-20 also
                        // matches the Order-Invoice-2 rule for R, Q, N and F3, where "Alt+" +
                        // e.KeyCode gives, for example, "Alt+F3".
                        if (e.Control && e.KeyCode == Keys.P) btn.Tag = "Ctrl+Alt+P";
                        else if (e.KeyCode == Keys.P) btn.Tag = "PrintRealPrice";
                        else if (e.KeyCode == Keys.C && kind.StartsWith("Order-Invoice-1")) btn.Tag = "ConvertInvoiceFromOrder";
                        else if ((e.KeyCode == Keys.C || e.KeyCode == Keys.S) && kind.StartsWith("Order-Invoice-20")) btn.Tag = "Alt+" + e.KeyCode;
                        else if (e.KeyCode == Keys.T && (kind.StartsWith("Order-Invoice-1") || kind.StartsWith("Orders24"))) btn.Tag = "Alt+T";
                        else if (e.KeyCode == Keys.D && kind.StartsWith("Order-Invoice-1")) btn.Tag = "Alt+D";
                        else if ((e.KeyCode == Keys.R || e.KeyCode == Keys.Q
                                    || e.KeyCode == Keys.N || e.KeyCode == Keys.F3)
                                && kind.StartsWith("Order-Invoice-2")) btn.Tag = "Alt+" + e.KeyCode;
                        else if (e.KeyCode == Keys.N && kind.StartsWith("InOut")) btn.Tag = "Alt+" + e.KeyCode;
                        else if (e.KeyCode == Keys.A) btn.Tag = "Alt+A";
                        else if (e.KeyCode == Keys.L) btn.Tag = "Alt+L";
                        else if (e.KeyCode == Keys.I) btn.Tag = "Alt+I";
                        else if (e.KeyCode == Keys.W) btn.Tag = "Alt+W";

                        btn.PerformClick();
                    }
                    else if (e.KeyCode == Keys.M && e.Control && kind.StartsWith("Order-Invoice-1"))
                    {
                        // Ctrl+M is acted on only for kinds starting with Order-Invoice-1.
                        e.SuppressKeyPress = e.Handled = true;
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        btn.Tag = "Ctrl+M";
                        btn.PerformClick();
                    }
                    else if (kind.StartsWith("FullSearch") && e.KeyCode != Keys.Escape && (e.KeyCode == Keys.F2 || e.KeyCode == Keys.F3))
                    {
                        Button btn = (Button)tabControl1.SelectedTab.Controls[0].Controls["SAVECLK"];
                        // Modifiers are prefixed in the order Ctrl, Alt, Shift, so Ctrl+Shift+F2
                        // gives "Ctrl+Shift+F2". Alt+F3 never gets here because the Alt branch
                        // above takes it, so "Alt+" appears only with F2.
                        btn.Tag = (e.Control ? "Ctrl+" : "") + (e.Alt ? "Alt+" : "") + (e.Shift ? "Shift+" : "") + e.KeyCode;
                        btn.PerformClick();
                    }
                }
                catch (Exception)
                {
                }
            }

            if (e.KeyCode == Keys.F1 && kind != null)//see short cuts
            {
                // The shortcut popup needs a signed-in user. Without one the method returns here,
                // skipping the tile lookup as well.
                if (Global.UserParameter.CurrentUser == null)
                    return;
                // On the first tab the popup uses the form's own AccessibleDescription as its kind
                // instead of the page's.
                if (tabControl1.SelectedIndex == 0)
                    kind = AccessibleDescription;
                // The popup is shown modally over this form and disposed once it closes.
                using (Style.ShortcutsModernPopup sc = new Style.ShortcutsModernPopup(kind))
                    sc.ShowDialog(this);
            }

            string key = e.KeyCode.ToString();

            // The tile lookup runs only on the first tab and only for key names starting with "F".
            // That test also lets through the letter F, whose name is "F".
            if (tabControl1.SelectedIndex == 0 && key.StartsWith("F"))
            {
                // Tiles are scanned from the last child control to the first, and the first tile
                // whose Tag ends with the key name wins; a Tag ending in "F3" answers F3. That Tag
                // is split on GlobalVars.SEP, and parts 1 and 2 are passed as page name and title
                // to the TabMethod of Welcome.StartForm.myHome, not of this form.
                if (home != null)
                    for (int i = home.PP.Controls.Count - 1; i >= 0; i--)
                        if (home.PP.Controls[i].Name.StartsWith("Tile"))
                            if (home.PP.Controls[i].Tag.ToString().EndsWith(key))
                            {
                                string[] TileI_Tag = home.PP.Controls[i].Tag.ToString().Split(GlobalVars.SEP);
                                Welcome.StartForm.myHome.TabMethod("new", TileI_Tag[1], TileI_Tag[2]);
                                break;
                            }
            }
        }
    }
}
