/*
 * Saves, restores, clears and repositions the WinForms controls of the invoice/order form and the
 * money in/out form. The export methods walk the form's panels and write one line per named
 * control as fields joined by '⏸': control name, control type, a value kind ("Text",
 * "SelectedIndex" or "Value"), the value, then "Tag" and the tag. Sections are introduced by bare
 * marker lines such as a panel name, "Items" or "al_detial". The import methods read such a file
 * line by line: a marker line picks the parent panel, and each record line is applied to the
 * matching control by name. ClearInvoiceOrder resets item rows on the invoice form, and the
 * SwapControls overloads move controls between parents.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using Size = System.Drawing.Size;
using Color = System.Drawing.Color;

namespace SelveLor.Orders.OrderFunction
{
    /// <summary>
    /// Stateless helper class: every member is static and all state lives on the form passed in.
    /// </summary>
    public class UsedFunction
    {
        /// <summary>
        /// Only direct children of cc are checked, so a focused control nested deeper inside a
        /// child panel gives false.
        /// </summary>
        public static bool GetFocusedControl(Control cc)
        {
            foreach (Control c in cc.Controls)
            {
                if (c.Focused) return true;
            }
            return false;
        }
        /// <summary>
        /// Clears the item rows of the invoice form. Commission-system invoices whose first detail
        /// item has type "a_VegetableMarket" get special handling on tab 0 and tab 1, and both of
        /// those paths return early. Every other case falls through to the general row-by-row reset
        /// below.
        /// </summary>
        public static void ClearInvoiceOrder(OrdersByHandExperiment form, Panel panel = null)
        {
            if (form.Commission_Sys && form.isInvoice && form.invoice != null)
            {
                if (form.comboBox1.SelectedIndex == 1 && form.invoice.InvoiceDetailList.Count != 0 && form.DicItemTypes[form.invoice.InvoiceDetailList[0].theItemId] == "a_VegetableMarket")
                {
                    // The "0" prefix lets an empty T1 parse as 0 and leaves a number unchanged,
                    // e.g. "12.5" becomes "012.5", which parses to 12.5. backFun runs only when
                    // ClearInvoice reports success.
                    if (form.ClearInvoice(double.Parse("0" + panel.Controls["T1"].Text)))
                        form.backFun(null, null);
                    return;
                }
                else if (form.comboBox1.SelectedIndex == 0 && form.invoice.InvoiceDetailList.Count != 0 && form.DicItemTypes[form.invoice.InvoiceDetailList[0].theItemId] == "a_VegetableMarket")
                {
                    // Clear Used Items From Panel
                    int count = 0;
                    // count tallies the rows that are kept because some of their quantity has
                    // already been used.
                    string ID = "";
                    string itemId = "";
                    double Val = 0;
                    // تمرير الصفحة الى البداية
                    for (int i = 0; i < form.PAll.Controls.Count; i++)
                        form.Scroll_U_Click(null, null);
                    foreach (Control p in form.PAll.Controls)
                        if (p is Panel && !string.IsNullOrWhiteSpace(p.Controls["ItemType"].Text))
                        {
                            itemId = "";
                            Val = 0;
                            // The itemId label's Tag holds the invoice detail id. A missing Tag
                            // throws, which is caught and treated as an empty id so the row is
                            // skipped.
                            try { ID = p.Controls["itemId"].Tag.ToString(); }
                            catch { ID = ""; }
                            if (string.IsNullOrWhiteSpace(ID)) { continue; }
                            // Reads the "used" column for this detail of the current invoice. The
                            // id is escaped with MySqlHelper before it is put into the condition.
                            itemId = Functions.GetVal1(MySQLClass.cmd1,
                             " used ",
                                       "invoicesdet",
                                     "theinvoiceid='" + form.invoice.InvoiceId.ToString() + "' and detid ='" + MySqlHelper.EscapeString(ID) + "'",
                                            true);
                            Val = 0;
                            double.TryParse(itemId, out Val);

                            // A row whose used amount is non-zero, or parses as non-zero, is left
                            // in place and counted. Rows with 0, or with text that does not parse,
                            // are cleared.
                            if (Val != 0) { count++; continue; }

                            form.ischanged = true;
                            form.clearItemPanel((Panel)p);
                        }
                    // If any rows were kept, a message panel reports how many. Otherwise a
                    // status-bar message confirms that all rows were cleared.
                    if (count > 0)
                        Style.ScreenMessages.GetPanel("اجراء ممنوع", "لا يمكن مسح" + count.ToString() + " من الاصناف بسبب انه تم البيع من الصنف",
                            true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null);
                    else
                        ControlsStyle.StatusBarStyle(form.PP, "تم مسح كل الاصناف من الفاتورة", false, 20, 850, 60, 488, 2000, false, null, true);
                    return;
                }
            }

            // General path: the form is marked changed before any row is touched, so it counts as
            // changed even if every row is skipped.
            form.ischanged = true;

            // تمرير الصفحة الى البداية
            for (int i = 0; i < form.PAll.Controls.Count; i++)
                form.Scroll_U_Click(null, null);

            // Reset for each row. It becomes true when a multi-part row has at least one inner
            // panel whose PP is red, and such rows are left as they are.
            bool haveInnerNotCanceld = false;

            foreach (Control pnl in form.PAll.Controls)
                if (pnl is Panel)
                {
                    haveInnerNotCanceld = false;

                    // Rows painted red are skipped entirely.
                    if (pnl.BackColor == Color.Red) continue;

                    Control isBig = pnl.Controls["isBigLabel"];
                    Control innerPanel = pnl.Controls["innerPanelAll"];

                    // isBigLabel "1" marks a row that holds InnerItemPanel children inside
                    // innerPanelAll.
                    if (isBig.Text == "1")
                    {
                        foreach (Control c in innerPanel.Controls)
                        {
                            if (c is InnerItemPanel && c.Controls["PP"].BackColor == Color.Red)
                            {
                                haveInnerNotCanceld = true;
                                break;
                            }
                        }
                    }

                    if (haveInnerNotCanceld) continue;

                    Control control;
                    double Val;
                    control = pnl.Controls["T1"];
                    // The current T1 amount is kept before T1 is set to "0", so
                    // checkForNegativeAmount judges the row as if it were emptied. If that check
                    // fails, the old amount is written back and the row stays.
                    double.TryParse(pnl.Controls["T1"].Text, out Val);
                    control.Text = "0";

                    if (!form.checkForNegativeAmount((Panel)pnl))
                        control.Text = Val.ToString();
                    else
                    {
                        Control numberLabel = pnl.Controls["LNumber"];
                        // The number label is recoloured by parity: e.g. LNumber "3" gives 3 % 2
                        // == 1 and takes colour (52,152,219), while "4" takes (0,119,142).
                        numberLabel.BackColor = (int.Parse(numberLabel.Text) % 2 == 1) ? numberLabel.BackColor = Color.FromArgb(52, 152, 219) : numberLabel.BackColor = Color.FromArgb(0, 119, 142);

                        if (isBig.Text == "1")
                        {
                            // Before the row itself is cleared, each inner item panel of a
                            // multi-part row gets status "B".
                            foreach (Control c in innerPanel.Controls)
                            {
                                if (c is InnerItemPanel)
                                    ((InnerItemPanel)c).setStatus("B");
                            }
                        }
                        form.clearItemPanel((Panel)pnl);
                    }
                }

            // تمرير الصفحة الى البداية
            for (int i = 0; i < form.PAll.Controls.Count; i++)
                form.Scroll_U_Click(null, null);
        }
        /// <summary>
        /// Deletes the auto-save file whose name is built from newName, the selected tab index and
        /// the current user id, e.g. "8-1-3.inv" for newName "8", tab 1 and user 3. Nothing happens
        /// if that file does not exist.
        /// </summary>
        public static void DelTmpInvFiles(OrdersByHandExperiment form, ref string newName)
        {
            string autoSavePath = Environment.CurrentDirectory + "/UserFiles/Inv_AutoSave/" + newName + "-" + form.comboBox1.SelectedIndex.ToString() + "-" + UserParameter.CurrentUser.UserId.ToString() + ".inv";
            if (File.Exists(autoSavePath))
            {
                File.Delete(autoSavePath);
            }
        }
        /// <summary>
        /// Serialises the invoice form into text. When silent is false the text goes to a file the
        /// user picks. When silent and YMFolder are both true it goes to a dated backup folder, and
        /// when only silent is true it goes to the auto-save folder. newName is updated to the name
        /// part actually used. Nothing is written while LoadFromFile is true.
        /// </summary>
        public static void ExportInvoice(OrdersByHandExperiment form, ref string newName, ref bool LoadFromFile, bool silent = false, bool YMFolder = false)
        {
            if (LoadFromFile)
                return;

            string exportText = "";


            // Each marker line comes before its panel's records. ImportInvoice reads a line
            // without a separator as a marker that selects the parent for the records after it.
            exportText += "PUp\n";
            ExportPanelInfo(form.PUp, ref exportText);

            exportText += "PInformation\n";
            ExportPanelInfo(form.PInformation, ref exportText);

            // Only rows with a non-empty itemId are written. Each such row gets an "Items" marker,
            // so on import the Nth "Items" marker fills the Nth row panel.
            foreach (Panel pitem in form.PAll.Controls)
            {
                if (pitem.Controls["itemId"].Text != "")
                {
                    exportText += "Items\n";
                    ExportPanelInfo(pitem, ref exportText);
                    exportText += "\n";

                    // The inner item panels of a multi-part row follow their row, each behind an
                    // "al_detial" marker. Only inner panels whose LItemId label is non-empty are
                    // written.
                    Panel al_detial = (Panel)form.getField(pitem, "innerPanelAll");
                    if (al_detial != null)
                    {
                        foreach (Control c in al_detial.Controls)
                            if (c is InnerItemPanel)
                                if (c.Controls["PP"].Controls["LItemId"].Text != "")
                                {
                                    exportText += "al_detial\n";
                                    ExportPanelInfo((Panel)c.Controls["PP"], ref exportText);
                                    exportText += "\n";
                                }
                    }
                }
            }

            #region Old DGV
            if (form.UseDGV)
            {
                foreach (DataGridViewRow row in form.dgv.Rows)
                {
                    // Grid rows are written only when cell 6 has a value. Each row becomes one
                    // line of seven fields, which ImportInvoice tells apart from six-field panel
                    // records by its length.
                    if (row.Cells[6].Value != null)
                    {
                        ExportDgvInfo(row, ref exportText);
                        exportText += "\n";
                    }
                }
            }
            #endregion

            try
            {
                if (silent)
                {
                    if (YMFolder)
                    {
                        try
                        {
                            // Backup path: UserFiles/DBackUp/<year-month>/<day>, with both parts
                            // formatted by the GlobalVars formats.
                            string newPath = Path.Combine("UserFiles//DBackUp", DateTime.Now.ToString(GlobalVars.YearMonthFileFormat));
                            newPath = Path.Combine(newPath, DateTime.Now.ToString(GlobalVars.DayFileFormat));

                            if (!Directory.Exists(newPath))//Create invoice directory if not present
                                Directory.CreateDirectory(newPath);

                            string ex = ".Err";
                            // files is one more than the number of files already anywhere under
                            // the day folder, and it becomes the leading number of the new backup
                            // name.
                            int files = Directory.GetFiles(newPath, "*", SearchOption.AllDirectories).Length+1;

                            string oldfile = "";
                            string newfile = "";

                            // "Add0" renames the file written earlier by the "Add" path. files is
                            // put back to the current count, which is the number "Add" used if no
                            // file was added in between. The old name then uses id 0, and the new
                            // name, built below, uses the saved id. Example: with 5 files in the
                            // folder, "5-0-1-9.inv" becomes "5-120-1-9.inv" for invoice 120 on tab
                            // 1 and user 9.
                            if (newName == "Add0") //Adding new order/invoice & Save is Pressed
                            {
                                files--;
                                newName = "0";
                                if (form.isInvoice)
                                    ex = ".inv";
                                else
                                    ex = ".ord";

                                oldfile = files.ToString() + "-" + newName + "-" + form.comboBox1.SelectedIndex.ToString() + "-" + UserParameter.CurrentUser.UserId.ToString() + ex;

                            }

                            // Shortcut save of a new document: it is written under id 0 with the
                            // next free number and is not renamed.
                            if (newName == "Add") //Adding new order/invoice & Shortcut Save
                            {
                                newName = "0"; //You add new order/Inv
                                if (form.isInvoice)
                                    ex = ".inv";
                                else
                                    ex = ".ord";

                                newfile = files.ToString() + "-" + newName + "-" + form.comboBox1.SelectedIndex.ToString() + "-" + UserParameter.CurrentUser.UserId.ToString() + ex;

                            }
                            else
                            {
                                // A saved invoice id takes precedence over an order id, and it
                                // decides between the ".inv" and ".ord" extensions.
                                if (form.invoice != null && form.invoice.InvoiceId != 0L)
                                {
                                    ex = ".inv";
                                    newName = form.invoice.InvoiceId.ToString();

                                    newfile = files.ToString() + "-" + newName + "-" + form.comboBox1.SelectedIndex.ToString() + "-" + UserParameter.CurrentUser.UserId.ToString() + ex;

                                }
                                else if (form.order != null && form.order.OrderId != 0L)
                                {
                                    ex = ".ord";
                                    newName = form.order.OrderId.ToString();

                                    newfile = files.ToString() + "-" + newName + "-" + form.comboBox1.SelectedIndex.ToString() + "-" + UserParameter.CurrentUser.UserId.ToString() + ex;

                                }
                            }

                            // Without an old file the text is written straight to the new name.
                            // Otherwise the old file is moved first and then overwritten with the
                            // current text. Any exception in this branch is swallowed by the catch
                            // below.
                            if (oldfile == "")
                            {
                                newPath = Path.Combine(newPath, newfile);
                                File.WriteAllText(newPath, exportText);
                            }
                            else
                            {
                                File.Move(Path.Combine(newPath, oldfile), Path.Combine(newPath, newfile));
                                File.WriteAllText(Path.Combine(newPath, newfile), exportText);
                            }
                        }
                        catch { }
                    }
                    else
                    {
                        string path = Environment.CurrentDirectory + "/UserFiles/Inv_AutoSave/";
                        if (!Directory.Exists(path))//Create invoice directory if not present
                            Directory.CreateDirectory(path);

                        string[] files = Directory.GetFiles(path, "*.inv");

                        // newName "0" marks a new invoice. It takes the next number after the
                        // leading number of the last *.inv file in the returned list, e.g.
                        // "7-1-3.inv" gives "8". With no files it becomes "1".
                        if (newName.Equals("0"))//Add new invoice >> 0
                        {
                            if (files.Length != 0)
                            {
                                string[] lstarr = files[files.Length - 1].Split('\\', '/');
                                newName = lstarr[lstarr.Length - 1].Split('-')[0];
                                newName = (int.Parse(newName) + 1).ToString().Trim();
                            }
                            else
                                newName = 1.ToString().Trim();
                        }
                        // Auto-save name pattern: number-tab-user.inv. DelTmpInvFiles builds the
                        // same pattern, so it can delete this file later.
                        File.WriteAllText(path + newName + "-" + form.comboBox1.SelectedIndex.ToString() + "-" + UserParameter.CurrentUser.UserId.ToString() + ".inv", exportText);
                    }
                }
                else
                {
                    // Interactive export: a save dialog is shown, and the status bar is updated
                    // only when the user confirms.
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.DefaultExt = "inv";
                    saveFileDialog.FileName = "Invoice.inv";
                    saveFileDialog.Filter = "Invoice or Order Files (*.inv,*.ord) | *.inv;*.ord";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        System.IO.File.WriteAllText(saveFileDialog.FileName, exportText);

                        ControlsStyle.StatusBarStyle(form.PP, "تم تصدير الفاتورة بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Money in/out counterpart of ExportInvoice. It writes the P1 and P6 panels, then one
        /// "Items" section for each check row with a non-zero amount. File names use only the
        /// number, money id and user id, and the extension is .MIn or .MOut depending on form.Type.
        /// In silent mode it only writes when YMFolder is true.
        /// </summary>
        public static void ExportMoney(SelveLor.Money.InOut form, ref string newName, ref bool LoadFromFile, bool silent = false, bool YMFolder = false)
        {
            if (LoadFromFile)
                return;

            string exportText = "";

            exportText += "P1\n";
            ExportPanelInfo(form.P1, ref exportText);

            exportText += "P6\n";
            ExportPanelInfo(form.P6, ref exportText);

            double Money = 0;
            // A check row is exported only when txt_CheckMoney parses to a number other than zero.
            // Rows with text that is empty or does not parse are skipped.
            foreach (SelveLor.Money.CheckDetail pitem in form.P2.Controls)
            {
                Panel p1 = pitem.panel1;
                if (double.TryParse(p1.Controls["txt_CheckMoney"].Text, out Money))
                    if (Money != 0)
                    {
                        exportText += "Items\n";
                        ExportPanelInfo(p1, ref exportText);
                        exportText += "\n";
                    }
            }

            try
            {
                if (silent)
                {
                    if (YMFolder)
                    {
                        try
                        {
                            string newPath = Path.Combine("UserFiles//DBackUp", DateTime.Now.ToString(GlobalVars.YearMonthFileFormat));
                            newPath = Path.Combine(newPath, DateTime.Now.ToString(GlobalVars.DayFileFormat));

                            if (!Directory.Exists(newPath))//Create invoice directory if not present
                                Directory.CreateDirectory(newPath);

                            string ex = ".Err";
                            // Same numbering as the invoice backup: the count of files under the
                            // day folder plus one.
                            int files = Directory.GetFiles(newPath, "*", SearchOption.AllDirectories).Length + 1;

                            string oldfile = "";
                            string newfile = "";

                            // Same Add0/Add protocol as ExportInvoice, except that the money id
                            // alone decides the new name, e.g. "5-0-9.MIn" is renamed to
                            // "5-42-9.MIn".
                            if (newName == "Add0") //Adding new order/invoice & Save is Pressed
                            {
                                files--;
                                newName = "0";
                                if (form.Type == MoneyType.MoneyIn.ToString())
                                    ex = ".MIn";
                                else
                                    ex = ".MOut";

                                oldfile = files.ToString() + "-" + newName + "-" + UserParameter.CurrentUser.UserId.ToString() + ex;

                            }

                            if (newName == "Add") //Adding new order/invoice & Shortcut Save
                            {
                                newName = "0"; //You add new order/Inv
                                if (form.Type == MoneyType.MoneyIn.ToString())
                                    ex = ".MIn";
                                else
                                    ex = ".MOut";

                                newfile = files.ToString() + "-" + newName + "-"  + UserParameter.CurrentUser.UserId.ToString() + ex;

                            }
                            else if (form.Type == MoneyType.MoneyIn.ToString())
                            {
                                ex = ".MIn";
                                newName = form.money.MoneyId.ToString();

                                newfile = files.ToString() + "-" + newName + "-" + UserParameter.CurrentUser.UserId.ToString() + ex;

                            }
                            else if (form.Type == MoneyType.MoneyOut.ToString())
                            {
                                ex = ".MOut";
                                newName = form.money.MoneyId.ToString();

                                newfile = files.ToString() + "-" + newName + "-" + UserParameter.CurrentUser.UserId.ToString() + ex;

                            }
                            if (oldfile == "")
                            {
                                newPath = Path.Combine(newPath, newfile);
                                File.WriteAllText(newPath, exportText);
                            }
                            else
                            {
                                File.Move(Path.Combine(newPath, oldfile), Path.Combine(newPath, newfile));
                                File.WriteAllText(Path.Combine(newPath, newfile), exportText);
                            }
                        }
                        catch { }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // The suggested file name always starts with 1, followed by the money id and
                    // the user id, e.g. "1-42-9.MIn". The filter offers only the extension of the
                    // current type.
                    string ext = "";
                    int files = 1;
                    string newfile = "";

                    if (form.Type == MoneyType.MoneyIn.ToString())
                    {
                        ext = "MIn";
                        newName = form.money.MoneyId.ToString();

                        newfile = files.ToString() + "-" + newName + "-" + UserParameter.CurrentUser.UserId.ToString() + "." + ext;

                    }
                    else if (form.Type == MoneyType.MoneyOut.ToString())
                    {
                        ext = "MOut";
                        newName = form.money.MoneyId.ToString();
                        newfile = files.ToString() + "-" + newName + "-"  + UserParameter.CurrentUser.UserId.ToString() + "." + ext;
                    }
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.DefaultExt = ext;
                    saveFileDialog.FileName = newfile;
                    saveFileDialog.Filter = "Money Files (*." + ext + ") | *." + ext;

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        File.WriteAllText(saveFileDialog.FileName, exportText);

                        ControlsStyle.StatusBarStyle(form.PP, "تم التصدير بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);
                    }
                }
            }
            catch { }
        }



        /// <summary>
        /// Writes the seven cells of one grid row as a single line. Rows whose first cell is null
        /// are left out.
        /// </summary>
        private static void ExportDgvInfo(DataGridViewRow row, ref string data)
        {
            if (row.Cells[0].Value != null)
            {
                data += string.Format("{0}⏸{1}⏸{2}⏸{3}⏸{4}⏸{5}⏸{6}\n",
                    row.Cells[0].Value,
                    row.Cells[1].Value,
                    row.Cells[2].Value,
                    row.Cells[3].Value,
                    row.Cells[4].Value,
                    row.Cells[5].Value,
                    row.Cells[6].Value);
            }
        }
        /// <summary>
        /// Writes one record for each named direct child of p. The order is fixed: itemType first,
        /// then the pPos, isBigLabel and itemId labels, then text boxes, combo boxes and date
        /// pickers, then all remaining labels. On import itemType is therefore applied before
        /// itemId, and putDataOnPanel relies on that. Barcode controls are never written.
        /// </summary>
        private static void ExportPanelInfo(Panel p, ref string data)
        {
            if (p.Controls["itemType"] != null)
            {
                Control control = p.Controls["itemType"];
                data += string.Format("{0}⏸{1}⏸Text⏸{2}⏸Tag⏸{3}\n", control.Name, control.GetType(), control.Text, control.Tag == null ? "" : control.Tag.ToString());
            }

            foreach (Control c in p.Controls)
                if (c.Name != "" && c is Label)
                {
                    if (c.Name == "txt_BarCode" || c.Name == "lblBarCodeItemId") { continue; }
                    if (c.Name == "pPos" || c.Name == "isBigLabel" || c.Name == "itemId")
                        data += string.Format("{0}⏸{1}⏸Text⏸{2}⏸Tag⏸{3}\n", c.Name, c.GetType(), c.Text, c.Tag == null ? "" : c.Tag.ToString());
                }

            foreach (Control c in p.Controls)
            {
                if (c.Name == "itemType" || c.Name == "txt_BarCode" || c.Name == "lblBarCodeItemId")
                { continue; }
                if (!(c is TextBox || c is ComboBox || c is DateTimePicker))
                { continue; }
                if (c.Name == "") { continue; }
                // Line breaks in text boxes become the token "NewLine", so every record stays on
                // one line. putDataOnPanel turns the token back into line breaks.
                if (c is TextBox)
                    data += string.Format("{0}⏸{1}⏸Text⏸{2}⏸Tag⏸{3}\n", c.Name, c.GetType(), c.Text.Replace(Environment.NewLine, "NewLine"), c.Tag == null ? "" : c.Tag.ToString());

                else if (c is ComboBox)
                    data += string.Format("{0}⏸{1}⏸SelectedIndex⏸{2}⏸Tag⏸{3}\n", c.Name, c.GetType(), ((ComboBox)c).SelectedIndex, c.Tag == null ? "" : c.Tag.ToString());

                else if (c is DateTimePicker)
                    data += string.Format("{0}⏸{1}⏸Value⏸{2}⏸Tag⏸{3}\n", c.Name, c.GetType(), ((DateTimePicker)c).Value.ToString(), c.Tag == null ? "" : c.Tag.ToString());
            }

            foreach (Control c in p.Controls)
                if (c.Name != "" && c is Label)
                {
                    if (c.Name == "txt_BarCode" || c.Name == "lblBarCodeItemId") { continue; }
                    // These three labels were already written in the first loop, so they are
                    // skipped here to avoid writing them twice.
                    if (c.Name == "pPos" || c.Name == "isBigLabel" || c.Name == "itemId") continue;
                    data += string.Format("{0}⏸{1}⏸Text⏸{2}⏸Tag⏸{3}\n", c.Name, c.GetType(), c.Text, c.Tag == null ? "" : c.Tag.ToString());
                }
        }
        /// <summary>
        /// Maps a tab index 0 to 4 to the localised document name, e.g. 1 gives the "Sell" string.
        /// Any other index gives an empty string.
        /// </summary>
        private static string GetInvoiceName(int idex)
        {
            string invoiceName = "";
            switch (idex)
            {
                case 0:
                    invoiceName = Functions.getLangStr("Buy", "");
                    break;
                case 1:
                    invoiceName = Functions.getLangStr("Sell", "");
                    break;
                case 2:
                    invoiceName = Functions.getLangStr("Machine", "");
                    break;
                case 3:
                    invoiceName = Functions.getLangStr("ReturnBuy", "");
                    break;
                case 4:
                    invoiceName = Functions.getLangStr("ReturnSell", "");
                    break;
            }
            return invoiceName;
        }

        /// <summary>
        /// Loads an exported invoice or order file back into the form. A non-empty fname is opened
        /// directly without showing the dialog. Returns true when any error text was collected, and
        /// that text is also passed to TextErrorFile.
        /// </summary>
        public static bool ImportInvoice(OrdersByHandExperiment form, string fname = "")
        {
            string ErrorString = "";

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Invoice or Orders or Error Files (*.inv,*.ord,*.Err) | *.inv;*.ord;*.Err";

                openFileDialog.InitialDirectory = Application.StartupPath + "/UserFiles/Inv_AutoSave/";

                if (!string.IsNullOrWhiteSpace(fname))
                    openFileDialog.FileName = fname;

                if (!string.IsNullOrWhiteSpace(openFileDialog.FileName) || openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    List<Control> SChanging = new List<Control>();

                    #region حماية اذا فاتورة مختلفة
                    try
                    {
                        // The third dash-separated field of the file name is compared with the
                        // selected tab. In backup names (number-id-tab-user) that field is the tab
                        // index, e.g. "5-120-1-9.inv" gives "1". A mismatch only shows a warning
                        // and the import goes on. A name that cannot be split this way is ignored
                        // by the catch.
                        string UserPage = Path.GetFileName(openFileDialog.FileName);
                        UserPage = UserPage.Split('.')[0].Split('-')[2];
                        if (form.comboBox1.SelectedIndex.ToString() != UserPage)
                        {
                            string ss = "", ss2 = "";

                            ss2 = GetInvoiceName(form.comboBox1.SelectedIndex);
                            ss = GetInvoiceName(int.Parse(UserPage));

                            Style.ScreenMessages.GetPanel(Functions.getLangStr("Warning", ""),
                                  $"استيراد فاتورة {ss} بداخل فاتورة {ss2}",
                                  true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null);
                        }
                    }
                    catch { }
                    #endregion

                    // d collects, for each control filled in the current section, its original
                    // Enabled state and the text it had right after being filled. SChanging
                    // collects the parents of records that reported problems.
                    string[] bakedUp = File.ReadAllLines(openFileDialog.FileName);
                    Control invParent = null;

                    List<KeyValuePair<Control, Tuple<bool, string>>> d = new List<KeyValuePair<Control, Tuple<bool, string>>>();

                    int idext = -1;
                    Panel invScroll = null;
                    foreach (string data in bakedUp)
                    {
                        if (string.IsNullOrWhiteSpace(data)) { continue; }

                        if (data.StartsWith("pPos"))
                            continue;

                        // Records are split on GlobalVars.SEPPAUSE. The exporters write '⏸', so
                        // the two must be the same character for a file to load again.
                        String[] vals = data.Split(((char)Welcome.Globals.GlobalVars.SEPPAUSE));

                        // In grid mode, once the first "Items" marker has been seen, any line with
                        // more than six fields is a grid row and is added as-is.
                        if (form.UseDGV && idext > -1 && vals.Length > 6)
                        {
                            form.dgv.Rows.Add(new object[]
                                 {
                                     vals[0],
                                     vals[1],
                                     vals[2],
                                     vals[3],
                                     vals[4],
                                     vals[5],
                                     vals[6]
                                 });
                            continue;
                        }

                        // A single-field line is a marker. Before switching parent, the controls
                        // of the previous section are re-enabled, and any text that changed since
                        // it was filled is put back. itemId and itemType are not put back, since
                        // they are set together by putDataOnPanel.
                        if (vals.Count() == 1)
                        {
                            foreach (KeyValuePair<Control, Tuple<bool, string>> pair in d)
                            {
                                try
                                {
                                    pair.Key.Enabled = pair.Value.Item1;
                                    if (pair.Value.Item2 != pair.Key.Text)
                                        if (!(pair.Key.Name.Contains("itemId") || pair.Key.Name.Contains("itemType")))
                                            pair.Key.Text = pair.Value.Item2;
                                }
                                catch { }
                            }
                            d.Clear();

                            // Each "Items" marker moves to the next row panel by position. When
                            // the index passes the rows that exist, five scroll-down clicks are
                            // made before indexing. invScroll is reset so the next "al_detial"
                            // starts again from the first inner panel.
                            if (data.Equals("Items") || data.Length == 0)
                            {
                                idext++;

                                if (!form.UseDGV)
                                {
                                    if (idext >= form.PAll.Controls.Count)
                                    {
                                        for (int i = 0; i < 5; i++)
                                            form.Scroll_D_Click(null, null);
                                    }
                                    try
                                    {
                                        invParent = form.PAll.Controls[idext];
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    invScroll = null;
                                }
                            }
                            else if (data.Equals("al_detial"))
                            {
                                // Later "al_detial" markers move to the inner panel after the
                                // current one. Past the last one, the inner list is scrolled down
                                // before indexing.
                                if (invScroll != null)
                                {
                                    int inerr = invScroll.Controls.IndexOf(invParent.Parent) + 1;
                                    if (inerr >= invScroll.Controls.Count)
                                    {
                                        Control innerScrollD = form.getField(invScroll, "innerScrollD");
                                        form.innerScrollDown(innerScrollD, null);
                                    }

                                    invParent = (Panel)invScroll.Controls[inerr].Controls["PP"];
                                }
                                else
                                {
                                    // The first "al_detial" after an "Items" marker enters the
                                    // row's innerPanelAll and starts at the first InnerItemPanel's
                                    // PP.
                                    invScroll = (Panel)form.getField((Panel)invParent, "innerPanelAll");
                                    if (invScroll != null)
                                    {
                                        foreach (Control c in invScroll.Controls)
                                        {
                                            if (c is InnerItemPanel)
                                            {
                                                invParent = (Panel)c.Controls["PP"];
                                                break;
                                            }
                                        }
                                    }

                                }
                            }
                            else
                                invParent = findPanel(data, form.PP);

                            continue;
                        }


                        // Records before any parent has been found, and records whose control name
                        // does not exist under the parent, are skipped.
                        if (invParent == null) { continue; }

                        Control invControl = findPanel(vals[0], invParent);

                        if (invControl == null) { continue; }

                        // The control is disabled while its value is applied. Its original Enabled
                        // state is saved in d and restored at the next marker or at the end.
                        bool redonly = invControl.Enabled;
                        invControl.Enabled = false;

                        bool a = putDataOnPanel(invControl, vals, ref ErrorString);

                        // Parents of records that reported problems (missing item, failed text
                        // assignment) are collected here and painted gold after the import.
                        if (a)
                            SChanging.Add(invParent);

                        d.Add(new KeyValuePair<Control, Tuple<bool, string>>(invControl, new Tuple<bool, string>(redonly, invControl.Text)));
                    }

                    // The last section has no marker after it, so its controls are restored here
                    // in the same way.
                    try
                    {
                        foreach (KeyValuePair<Control, Tuple<bool, string>> pair in d)
                        {
                            try
                            {
                                pair.Key.Enabled = pair.Value.Item1;
                                if (pair.Value.Item2 != pair.Key.Text)
                                    if (!(pair.Key.Name.Contains("itemId") || pair.Key.Name.Contains("itemType")))
                                        pair.Key.Text = pair.Value.Item2;
                            }
                            catch { }
                        }
                    }
                    catch { }

                    // In grid mode the totals are recalculated once, after all rows have been
                    // added.
                    if (form.UseDGV) form.updateTotal();

                    d.Clear();
                    SChanging.ForEach(it => it.BackColor = Color.Gold);

                    ControlsStyle.StatusBarStyle(form.PP, "تم استيراد الفاتورة بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);
                }
            }
            catch (Exception exc)
            {
                ErrorString += exc.Message;
            }
            finally
            {
                if (!string.IsNullOrWhiteSpace(ErrorString))
                    Functions.TextErrorFile(form.PP, ErrorString);
            }
            return (ErrorString.Trim() != "");
        }
        /// <summary>
        /// Money counterpart of ImportInvoice. It reads the same record format, with no tab check
        /// and no grid rows. Errors go to TextErrorFile, but nothing is returned.
        /// </summary>
        public static void ImportMoney(SelveLor.Money.InOut form, string fname = "")
        {
            string ErrorString = "";

            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Money In Out Files (*.MIn,*.MOut) | *.MIn;*.MOut";

                openFileDialog.InitialDirectory = Application.StartupPath + "/UserFiles/Inv_AutoSave/";

                if (!string.IsNullOrWhiteSpace(fname))
                    openFileDialog.FileName = fname;

                if (!string.IsNullOrWhiteSpace(openFileDialog.FileName) || openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string[] bakedUp = File.ReadAllLines(openFileDialog.FileName);
                    Control invParent = null;

                    List<KeyValuePair<Control, Tuple<bool, string>>> d = new List<KeyValuePair<Control, Tuple<bool, string>>>();

                    int idext = -1;
                    Panel invScroll = null;
                    foreach (string data in bakedUp)
                    {
                        if (string.IsNullOrWhiteSpace(data)) { continue; }

                        String[] vals = data.Split(((char)Welcome.Globals.GlobalVars.SEPPAUSE));

                        if (vals.Count() == 1)
                        {
                            foreach (KeyValuePair<Control, Tuple<bool, string>> pair in d)
                            {
                                try
                                {
                                    pair.Key.Enabled = pair.Value.Item1;
                                    if (pair.Value.Item2 != pair.Key.Text)
                                        if (!(pair.Key.Name.Contains("itemId") || pair.Key.Name.Contains("itemType")))
                                            pair.Key.Text = pair.Value.Item2;
                                }
                                catch { }
                            }
                            d.Clear();

                            if (data.Equals("Items") || data.Length == 0)
                            {
                                idext++;

                                // A single scroll-down click is made when the "Items" index
                                // reaches the row count. Each row's first child control becomes
                                // the parent for its records.
                                if (idext >= form.P2.Controls.Count)
                                {
                                    form.Scroll_D_Click(null, null);
                                }
                                invParent = form.P2.Controls[idext].Controls[0];

                                invScroll = null;
                            }
                            else if (data.Equals("al_detial"))
                            {

                            }
                            else
                                invParent = findPanel(data, form.PP);

                            continue;
                        }


                        if (invParent == null) { continue; }

                        Control invControl = findPanel(vals[0], invParent);

                        // A control not found in the current parent is looked up across the whole
                        // form before the record is dropped.
                        if (invControl == null) invControl = findPanel(vals[0], form.PP);
                        if (invControl == null) { continue; }

                        bool redonly = invControl.Enabled;
                        invControl.Enabled = false;

                        putDataOnPanel(invControl, vals, ref ErrorString);

                        d.Add(new KeyValuePair<Control, Tuple<bool, string>>(invControl, new Tuple<bool, string>(redonly, invControl.Text)));
                    }

                    try
                    {
                        foreach (KeyValuePair<Control, Tuple<bool, string>> pair in d)
                        {
                            try
                            {
                                pair.Key.Enabled = pair.Value.Item1;
                                if (pair.Value.Item2 != pair.Key.Text)
                                    if (!(pair.Key.Name.Contains("itemId") || pair.Key.Name.Contains("itemType")))
                                        pair.Key.Text = pair.Value.Item2;
                            }
                            catch { }
                        }
                    }
                    catch { }
                    d.Clear();

                    ControlsStyle.StatusBarStyle(form.PP, "تم الاستيراد بنجاح", false, 20, 850, 60, 488, 2000, false, null, true);
                }
            }
            catch (Exception exc)
            {
                ErrorString += exc.Message;
            }
            finally
            {
                if (!string.IsNullOrWhiteSpace(ErrorString))
                    Functions.TextErrorFile(form.PP, ErrorString);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search by exact Name: a child is checked before its own
        /// descendants, and both before the next sibling. ReportViewer controls and everything
        /// inside them are skipped. Returns null when nothing matches.
        /// </summary>
        private static Control findPanel(string line, Control Parent)
        {
            foreach (Control c in Parent.Controls)
                if (c is Microsoft.Reporting.WinForms.ReportViewer) { }
                else
                {
                    if (c.Name == line)
                        return c;

                    Control control = findPanel(line, c);
                    if (control != null) return control;
                }
            return null;
        }
        /// <summary>
        /// Applies one split record to control c and returns true when something went wrong. Fields
        /// come in name/value pairs from index 2 on, e.g. [T1, System.Windows.Forms.TextBox, Text,
        /// 5, Tag, x] sets Tag to "x" and Text to "5".
        /// </summary>
        private static bool putDataOnPanel(Control c, String[] data, ref string ErrorString)
        {
            bool issues = false;
            // Only the first "Tag" pair is applied.
            for (int i = 2; i < data.Count(); i += 2)
            {
                if (data[i] == "Tag")
                {
                    c.Tag = data[i + 1];
                    break;
                }
            }

            // The branch is chosen by the suffix of the saved type name, so a full name such as
            // "System.Windows.Forms.Label" matches "Label".
            if (data[1].EndsWith("Label") || data[1].EndsWith("TextBox"))
            {
                int i = 2;
                while (i < data.Count())
                {
                    if (data[i] == "Text")
                    {
                        // For itemId the saved id is looked up. When the item exists but its
                        // ItemString differs from the sibling itemType text, both fields are
                        // blanked, and then itemType and the id are set again with itemType
                        // disabled. When the names already match, the itemId value set by the
                        // earlier itemType record is kept.
                        if (data[0].Contains("itemId"))
                        {
                            Classes.Items it = Classes.Items.retreiveItem(data[i + 1]);
                            if (it == null)
                            {
                                ErrorString += $"الصنف ({data[i + 1]}) غير موجود{Environment.NewLine}";
                                issues = true;
                            }
                            else if (it.ItemString != c.Parent.Controls["itemType"].Text)
                            {
                                bool ss = c.Parent.Controls["itemType"].Enabled;
                                c.Parent.Controls["itemType"].Enabled = false;
                                c.Parent.Controls["itemType"].Text = "";
                                c.Text = "";

                                c.Parent.Controls["itemType"].Text = it.ItemString;
                                c.Text = data[i + 1];

                                c.Parent.Controls["itemType"].Enabled = ss;
                            }
                        }
                        else
                        {
                            // A failed text assignment is flagged as an issue instead of stopping
                            // the import.
                            try
                            { c.Text = data[i + 1].Replace("NewLine", Environment.NewLine); }
                            catch { issues = true; }
                            // Setting itemType also fills the sibling id label from the looked-up
                            // item. Row panels use itemId and inner panels use LItemId. An unknown
                            // item leaves the id empty and adds an error line.
                            if (data[0].Contains("itemType"))
                            {
                                Classes.Items it = Classes.Items.retreiveItem(data[i + 1]);
                                if (it == null)
                                {
                                    ErrorString += $"الصنف ({data[i + 1]}) غير موجود{Environment.NewLine}";
                                    issues = true;
                                }

                                if (c.Parent.Controls["itemId"] != null)
                                    c.Parent.Controls["itemId"].Text = it?.ItemId;
                                else
                                    c.Parent.Controls["LItemId"].Text = it?.ItemId;
                            }
                        }
                    }
                    i += 2;
                }
            }
            else if (data[1].EndsWith("DateTimePicker"))
            {
                try
                {
                    // The date is parsed with Convert.ToDateTime from the text DateTime.ToString
                    // wrote, so both use the current culture. Any parse or cast error is ignored.
                    DateTimePicker d = (DateTimePicker)c;
                    for (int i = 2; i < data.Count(); i += 2)
                    {
                        if (data[i] == "Value")
                            d.Value = Convert.ToDateTime(data[i + 1]);
                    }
                }
                catch { }
            }
            else if (data[1].EndsWith("ComboBox"))
            {
                try
                {
                    // The saved SelectedIndex is restored as a number. An index out of range
                    // throws and is ignored, which leaves the selection unchanged.
                    ComboBox d = (ComboBox)c;
                    for (int i = 2; i < data.Count(); i += 2)
                    {
                        if (data[i] == "SelectedIndex")
                            d.SelectedIndex = Convert.ToInt32(data[i + 1]);
                    }
                }
                catch { }
            }
            return issues;
        }

        /// <summary>
        /// Moves Fctrl from Fparent to Tparent. If Tctrl is given, it moves the other way and the
        /// two swap locations. If not, Fctrl is placed 10 pixels below After, aligned with its left
        /// edge, so After must not be null in that case.
        /// </summary>
        public static void SwapControls(Control Fparent, Control Fctrl, Control Tparent, Control Tctrl, Control After = null)
        {
            // The original location is taken before any move, so Tctrl can be given Fctrl's old
            // position afterwards.
            Point p = Fctrl.Location;
            Fparent.Controls.Remove(Fctrl);
            Tparent.Controls.Add(Fctrl);
            if (Tctrl != null)
            {
                Tparent.Controls.Remove(Tctrl);
                Fparent.Controls.Add(Tctrl);

                Fctrl.Location = Tctrl.Location;
                Tctrl.Location = p;
            }
            else
            {
                Fctrl.Top = After.Bottom + 10;
                Fctrl.Left = After.Left;
            }
        }
        /// <summary>
        /// Swaps two controls completely: parent, location and size. It also works when both share
        /// a parent. Controls.Add appends, so each control's position in its parent's child list
        /// changes as well.
        /// </summary>
        public static void SwapControls(Control Fctrl, Control Tctrl)
        {
            Point Point1 = Fctrl.Location;
            Point Point2 = Tctrl.Location;

            Size S1 = Fctrl.Size;
            Size S2 = Tctrl.Size;

            Control C1 = Fctrl.Parent;
            Control C2 = Tctrl.Parent;

            C1.Controls.Remove(Fctrl);
            C2.Controls.Add(Fctrl);

            C2.Controls.Remove(Tctrl);
            C1.Controls.Add(Tctrl);

            Fctrl.Location = Point2;
            Tctrl.Location = Point1;

            // Sizes are swapped last, so each control takes over both the slot and the size of the
            // other.
            Fctrl.Size = S2;
            Tctrl.Size = S1;
        }
    }
}
