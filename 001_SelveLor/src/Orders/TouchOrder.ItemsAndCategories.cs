/*
 * Builds the touch ordering screen's category and item tiles and turns taps on them into order
 * lines. putItemsAll lays out category labels in PCats, and putItemsCat fills PItems with item
 * labels for one category from GlobalVars.DicItems; getLbl builds each label and wires its
 * handlers according to the item type. A tap on an item either adds a line through addToDGV
 * directly, or first goes through a calculator, a sub-item chooser (SelectSubItems), a
 * grouped-item picker (SelectMultiGroupItems) or weight entry (getWeightFun, ReadWeighter,
 * TWeight_Leave). Both choosers reuse the PSpec panel, and SelectSubItems counts picks in the
 * shared NumOfSubitmSelected, which its OK and cancel handlers reset. Category labels whose
 * Barcode starts with "timer" write small files under UserFiles/TempFiles, which getLbl reads back
 * to show the time left.
 */
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Home;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class TouchOrder : Form
    {
        /// <summary>
        /// Mirrors the order grid onto the second screen, but only when MainForm.screenCapture is
        /// set. Cells 1, 2, 3 and 6 of each grid row are copied into a four-column table, which is
        /// passed along with the money label and total joined by two spaces, and the time label.
        /// </summary>
        private void DisplaySecondScreen()
        {
            if (MainForm.screenCapture != null)
            {
                DataTable dtView = new DataTable();
                dtView.Columns.Add("C1");
                dtView.Columns.Add("C2");
                dtView.Columns.Add("C3");
                dtView.Columns.Add("C4");


                for (int i = 0; i < dgvItems.Rows.Count; i++)
                {
                    // ToString is called on each of the four cell values, so every grid row is
                    // expected to hold values in these cells.
                    dtView.Rows.Add(dgvItems.Rows[i].Cells[1].Value.ToString(), dgvItems.Rows[i].Cells[2].Value.ToString(), dgvItems.Rows[i].Cells[3].Value.ToString(), dgvItems.Rows[i].Cells[6].Value.ToString());
                }

                Global.Functions.ShowSecondScreen(PP, dtView, LTotalMoney.Text + "  " + total.Text, lbl_TotTime.Text);
            }

        }
        /// <summary>
        /// Looks up the item's itemnote value through GetVal3, with the id escaped and null treated
        /// as empty. It returns true only when the note's first line contains '|', which is the
        /// header form that SelectSubItems parses (for example "Y|2"). An empty or whitespace note
        /// gives false.
        /// </summary>
        public bool IsMultiChoice(string itemid)
        {
            string itemnote = Global.Functions.GetVal3("itemnote", "items", "itemid = '" + MySqlHelper.EscapeString(itemid ?? "") + "'");
            if (string.IsNullOrWhiteSpace(itemnote))
                return false;
            try
            {
                string[] values = itemnote.Split('\n');
                if (values.Length > 0)
                    if (values[0].Contains('|'))
                        return true;

                return false;
            }
            catch { return false; }

        }
        /// <summary>
        /// Shows a chooser in PSpec for an item whose note lists options. The first note line is a
        /// header "flag|limit": flag "Y" lets the same option be picked more than once, and limit
        /// is the number of picks required. Each later line becomes an option button with a counter
        /// label beside it. On OK, the nonzero counters are joined as "option|count\n" lines and
        /// passed as the subitems argument to addToDGV, together with the other parameters
        /// unchanged.
        /// </summary>
        public void SelectSubItems(string itemid, string itemName, string price, double quantity = 1, string raf = "", string ParentId = "*", string itemtype = "a_store")
        {

            Style.ControlsStyle.PanelBackground(PSpec, 1, 4);
            // values[0] is the header, and values[1] onward are the option texts.
            string[] values = SelveLor.Classes.Items.retreiveItemNote(itemid).Split('\n');

            // A header of "Y|3" gives true. "N|3" gives false, so each option can then be picked
            // at most once.
            bool allowMulti = values[0].Split('|')[0].Equals("Y");
            Label newSpecLbl = new Label();
            // Places the panel over PItemsAll, offset by the category and item panels, and makes
            // it tall enough to cover both. The loop below adds 40 pixels for each option.
            PSpec.Location = PItemsAll.Location;
            PSpec.Top += PCats.Top;
            PSpec.Left += PItems.Left;
            PSpec.Size = PItems.Size;
            PSpec.Height += PCats.Height;

            // A header of exactly "N|0" or "Y|0" means no limit, and the count checks in the
            // option and OK handlers are then skipped. Trim removes a trailing '\r' first.
            bool NotLimited = values[0].Trim() == "N|0" || values[0].Trim() == "Y|0";

            if (values != null && values.Length > 0)
            {

                int limit = 0;
                // A limit that is not numeric leaves 0. The method then returns without showing
                // the panel, unless the header is one of the no-limit forms.
                Int32.TryParse(values[0].Split('|')[1], out limit);
                if (limit == 0 && !NotLimited)
                    return;
                // The button handlers read the limit back from PSpec.Tag.
                PSpec.Tag = limit;

                // The title asks the user to choose limit options for itemName.
                newSpecLbl.Text = "قم باختيار " + limit.ToString() + " من الانواع لصنف " + itemName;
            }

            ///// Title Label ///////
            newSpecLbl.Size = new System.Drawing.Size(PSpec.Width, 30);
            newSpecLbl.Location = new Point(PSpec.Width / 2 - newSpecLbl.Width / 2, 10);
            newSpecLbl.ForeColor = Color.White;
            newSpecLbl.TextAlign = ContentAlignment.MiddleCenter;
            PSpec.Controls.Add(newSpecLbl);

            // Starts at 1 to skip the header. The button's Tag holds its counter label, so the
            // handlers and the OK step can reach the count through the button.
            for (int i = 1; i < values.Length; i++)
            {
                PSpec.Height += 40;
                Button newSpecbtn = new Button();
                newSpecbtn.Width = 200;
                newSpecbtn.Height = 30;
                newSpecbtn.ForeColor = Color.White;

                newSpecbtn.Text = values[i];
                PSpec.Controls.Add(newSpecbtn);

                Label newSpecNumberlbl = new Label();
                newSpecNumberlbl.Text = "0";
                newSpecNumberlbl.Width = 30;
                newSpecNumberlbl.ForeColor = Color.White;
                // Tapping a counter lowers it, and the shared NumOfSubitmSelected, by one. A
                // counter at 0 stays "0".
                newSpecNumberlbl.Click += (s, e) =>
                {
                    int input;
                    Int32.TryParse(((Control)s).Text.ToString(), out input);

                    if (input > 0)
                    {
                        NumOfSubitmSelected--;
                        input--;
                        ((Control)s).Text = input.ToString();
                    }
                    else
                        ((Control)s).Text = input <= 0 ? "0" : (input - 1).ToString();
                };
                newSpecbtn.Tag = newSpecNumberlbl;

                // Refuses a pick once the shared count has reached the limit, unless the chooser
                // is unlimited. It also refuses a second pick of the same option when allowMulti
                // is false; otherwise it raises both counts. Example with header "N|2": pick A
                // gives 1, pick A again is refused, pick B gives 2, and pick C is refused by the
                // limit.
                newSpecbtn.Click += (s, e) =>
                {
                    Control c = (Control)s;

                    if (c.Tag != null)
                    {
                        // PSpec.Tag was set from the header before any button existed.
                        int max = int.Parse(PSpec.Tag.ToString());
                        if (NumOfSubitmSelected >= max && !NotLimited)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "لا يمكن اضافة اكتر من " + max.ToString() + "من الانواع", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                            return;
                        }

                        c = (Control)c.Tag;
                        int counter = 0;

                        Int32.TryParse(c.Text.ToString(), out counter);
                        counter = counter < 0 ? 0 : counter;


                        if (counter != 0 && !allowMulti)
                        {
                            Style.ControlsStyle.StatusBarStyle(PP, "لا يمكن تكرار النوع", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                            return;
                        }

                        counter++;
                        c.Text = counter.ToString();

                        NumOfSubitmSelected++;
                    }
                };


                // The first option is centred at top 50. Each later button copies the position of
                // Controls[Count-3] and moves 40 pixels down; once the new button is added, the
                // collection ends with the previous button, its label and the new button, so
                // Count-3 is the previous button.
                if (i == 1)
                {
                    newSpecbtn.Location = new Point(PSpec.Width / 2 - newSpecbtn.Width / 2, 50);
                    PSpec.Controls.Add(newSpecNumberlbl);
                    newSpecNumberlbl.Location = newSpecbtn.Location;
                    newSpecNumberlbl.Top += 5;
                    newSpecNumberlbl.Left += newSpecbtn.Width + 2;
                }
                else
                {
                    newSpecbtn.Location = PSpec.Controls[PSpec.Controls.Count - 3].Location;
                    newSpecbtn.Top += 40;
                    PSpec.Controls.Add(newSpecNumberlbl);
                    newSpecNumberlbl.Location = newSpecbtn.Location;
                    newSpecNumberlbl.Left += newSpecbtn.Width + 2;
                    newSpecNumberlbl.Top += 5;
                }
            }

            Button newSpecOkbtn = new Button();
            newSpecOkbtn.Text = "تم";
            newSpecOkbtn.Width = 200;
            newSpecOkbtn.Height = 50;
            PSpec.Controls.Add(newSpecOkbtn);

            // After OK is added, Count-3 is the last option button, or the title label when there
            // are no options. OK goes 15 pixels below it, and Math.Max keeps the index at 0 or
            // above when few controls exist.
            newSpecOkbtn.Location = PSpec.Controls[Math.Max(0, PSpec.Controls.Count - 3)].Location;
            newSpecOkbtn.Top += PSpec.Controls[Math.Max(0, PSpec.Controls.Count - 3)].Height + 15;
            newSpecOkbtn.Left = 30;
            newSpecOkbtn.ForeColor = Color.White;
            newSpecOkbtn.BackColor = Style.ControlsStyle.getColor(6, 0);

            Button newSpeccancelbtn = new Button();
            newSpeccancelbtn.Text = "الغاء";
            newSpeccancelbtn.Width = 200;
            newSpeccancelbtn.Height = 50;
            PSpec.Controls.Add(newSpeccancelbtn);
            newSpeccancelbtn.Location = newSpecOkbtn.Location;
            // Cancel sits on the same row as OK, half the panel width to its right.
            newSpeccancelbtn.Left += PSpec.Width / 2;
            newSpeccancelbtn.ForeColor = Color.White;
            newSpeccancelbtn.BackColor = Style.ControlsStyle.getColor(2, 0);

            // Cancel hides the panel, re-enables the items and the grid, resets the shared count
            // and removes every generated control, so the next call starts from an empty panel.
            newSpeccancelbtn.Click += (s, e) =>
            {
                PSpec.Visible = false;
                PItems.Enabled = true;
                dgvItems.Enabled = true;

                NumOfSubitmSelected = 0;
                PSpec.Controls.Clear();

            };
            // While the chooser is open, the item tiles and the grid are disabled, so only the
            // chooser takes input.
            PSpec.Visible = true;
            PItems.Enabled = false;
            dgvItems.Enabled = false;

            // With a limit, the option handler stops picks at the limit and this check stops
            // anything below it, so exactly limit picks go through. Example: A picked twice and B
            // once give subitems "A|2\nB|1\n".
            newSpecOkbtn.Click += (s, e) =>
            {
                int max = 0;
                Int32.TryParse(PSpec.Tag.ToString(), out max);
                string subitems = "";
                if (NumOfSubitmSelected < max && !NotLimited)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "يجب اختيار " + max.ToString() + " من الانواع على الاقل", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                }
                else
                {
                    foreach (Control con in PSpec.Controls)
                    {

                        // Skips OK and cancel by their text. The title is a Label, so it never
                        // matches, and buttons without a Tag are skipped.
                        if (con is Button && con.Text.Trim() != "تم" && con.Text.Trim() != "الغاء")
                        {

                            if (con.Tag == null)
                                continue;
                            Control numPanel = (Control)con.Tag;
                            if (!string.IsNullOrWhiteSpace(numPanel.Text) && numPanel.Text.Trim() != "0")
                                subitems += con.Text + "|" + numPanel.Text + "\n";
                        }
                    }

                    addToDGV(itemid, itemName, price, quantity, raf, ParentId, itemtype, subitems);
                    // After the line is added, the panel is torn down the same way cancel does it.
                    PSpec.Controls.Clear();
                    NumOfSubitmSelected = 0;
                    PSpec.Visible = false;
                    PItems.Enabled = true;
                    dgvItems.Enabled = true;
                }
            };


        }
        /// <summary>
        /// Builds one tile label. For every type except "c_cont", Tag is a newline-joined string
        /// that splits into six fields: id, name, price, prop1, ItemParent and ItemType, which the
        /// handlers index as items[0] to items[5]. For "c_cont" the Tag is the Items object itself
        /// and the label shows the name only.
        /// </summary>
        public Label getLbl(SelveLor.Classes.Items item, bool RemovePrice = false)
        {
            Label newLblItem = new Label();

            /// lbl Size
            newLblItem.Size = lblItem.Size;

            newLblItem.ForeColor = Color.White;
            newLblItem.Tag = item.ItemId;

            if (item.ItemType != "c_cont")
            {
                // Takes the price from the current price list and uses 0 when the item has no
                // entry there.
                double price = SelveLor.Classes.ItemsPrices.retreiveItemsPrice(priceListId, item.ItemId) == null ? 0 : SelveLor.Classes.ItemsPrices.retreiveItemsPrice(priceListId, item.ItemId).SellPrice;

                TWeight.Visible = false;
                NumbersP.Visible = false;

                ///lbl text
                if (RemovePrice || DicItemGroup.ContainsKey(item.ItemId))
                    newLblItem.Text = string.Format("{0}\n{1}", item.ItemString, "<***>");
                else
                    newLblItem.Text = string.Format("{0}\n{1}", item.ItemString, price);
                // The Tag keeps the real price even when the text shows the "<***>" placeholder
                // for group leaders.
                newLblItem.Tag = newLblItem.Tag.ToString() + "\n" + string.Format("{0}\n{1}", item.ItemString, price) + "\n" + item.prop1 + "\n" + item.ItemParent + "\n" + item.ItemType;

            }
            else
            {
                newLblItem.Font = ControlsStyle.coconFont[5];
                newLblItem.Tag = item;
                newLblItem.Text = item.ItemString;
                newLblItem.Size = lblCat.Size;

                ////// Timers
                try
                {
                    // A timer file named by ItemId holds "start|minutes", and the label shows
                    // start plus minutes minus now as mm:ss. Example: started 10:00 with 15
                    // minutes, checked at 10:05, gives "10:00". Any read or parse error is
                    // swallowed, and the label keeps only the name.
                    string directoryPath = System.IO.Path.Combine("UserFiles", "TempFiles") + System.IO.Path.DirectorySeparatorChar;
                    if (!System.IO.Directory.Exists(directoryPath)) System.IO.Directory.CreateDirectory(directoryPath);
                    string fileName = directoryPath + item.ItemId + ".txt";

                    if (File.Exists(fileName))
                    {
                        string[] fileTXT = File.ReadAllText(fileName).Trim().Split('|');
                        if (fileTXT.Length > 1)
                            newLblItem.Text += Environment.NewLine + DateTime.Parse(fileTXT[0]).AddMinutes(int.Parse(fileTXT[1])).Subtract(DateTime.Now).ToString(@"mm\:ss");
                    }
                }
                catch
                { }
            }

            // Items whose stock entry is 0 or less get a darker background. Categories never do.
            if (DicItemQnt != null && item.ItemType != "c_cont" && DicItemQnt.ContainsKey(item.ItemId) && DicItemQnt[item.ItemId] <= 0)
                newLblItem.BackColor = Style.ControlsStyle.getColor(0, -30);
            else
                newLblItem.BackColor = Style.ControlsStyle.getColor(0, 0);
            newLblItem.TextAlign = ContentAlignment.MiddleCenter;
            newLblItem.Cursor = Cursors.Hand;

            // For sellable types, picture items go through the weight path when WeightReader is
            // on. All others get the MouseDown handler below.
            if (item.ItemType == "a_store" || item.ItemType == "a_storePicture" || item.ItemType.StartsWith("a_Gathering"))
            {
                if (WeightReader && item.ItemType == "a_storePicture")
                    getWeightFun(newLblItem);
                else
                    newLblItem.MouseDown += (sender, e) =>
                    {
                        TWeight.Visible = false;
                        NumbersP.Visible = false;

                        string[] items = newLblItem.Tag.ToString().Split('\n');

                        // With UseCal, the quantity comes from the calculator's accumulator, and
                        // the handler returns after the dialog whether or not it was confirmed. If
                        // creating or showing the dialog throws, the tap falls through to the
                        // normal path below.
                        if (UseCal)
                        {
                            try
                            {
                                using (ITQAN_Cal.ITQAN_Cal form1 = new ITQAN_Cal.ITQAN_Cal())
                                {
                                    if (form1.ShowDialog() == DialogResult.OK)
                                    {
                                        try
                                        {
                                            addToDGV(items[0], items[1], items[2], form1.accumulator, items[3], items[4], items[5], "", item.prop3, "");
                                        }
                                        catch { }
                                    }
                                }
                                return;
                            }
                            catch { }
                        }

                        else if (UseNumbers)
                        {
                            // PNumbers is shown with the item's Tag, but the tap still continues
                            // to the add step below.
                            PNumbers.Visible = true;
                            PNumbers.Tag = newLblItem.Tag;
                        }

                        // A group leader opens the group picker; otherwise an item whose note has
                        // a header opens SelectSubItems; otherwise one unit is added directly.
                        if (DicItemGroup.ContainsKey(items[0]))
                            SelectMultiGroupItems(DicItemGroup[items[0]]);
                        else
                            if (IsMultiChoice(items[0]))
                            SelectSubItems(items[0], items[1], items[2], 1, items[3], items[4], items[5]);
                        else
                        {
                            addToDGV(items[0], items[1], items[2], 1, items[3], items[4], items[5], "", item.prop3, "");
                        }
                    };
                // When the picture loads, the label text moves into Image.Tag and is cleared, so
                // only the picture shows.
                if (item.ItemType == "a_storePicture")
                {
                    newLblItem.Image = GetImage(item, newLblItem.Width, newLblItem.Height);
                    if (newLblItem.Image != null)
                    {
                        newLblItem.Image.Tag = newLblItem.Text;
                        newLblItem.Text = "";
                    }
                }
            }
            else if (item.ItemType == "a_storeNote")
            {
                // a_storeNote items always take the weight path, whatever WeightReader is set to.
                getWeightFun(newLblItem);
            }
            else
            {
                // This branch covers the remaining types, such as categories, and a picture
                // replaces the text only when ParentImg is set.
                if (ParentImg)
                {
                    newLblItem.Image = GetImage(item, newLblItem.Width, newLblItem.Height);
                    if (newLblItem.Image != null)
                        newLblItem.Text = "";
                }


                // A timer category starts its timer instead of opening. Any other category
                // highlights this label, resets every other label in PCats and loads its items.
                newLblItem.Click += (sender, e) =>
                {
                    if (item.Barcode != null && item.Barcode.StartsWith("timer")) ////// Timer
                    {
                        string directoryPath = System.IO.Path.Combine("UserFiles", "TempFiles") + System.IO.Path.DirectorySeparatorChar;
                        if (!System.IO.Directory.Exists(directoryPath)) System.IO.Directory.CreateDirectory(directoryPath);

                        string fileName = directoryPath + item.ItemId + ".txt";
                        // A click on a category whose timer is already running is ignored.
                        // Otherwise the file gets the current time in GlobalVars.DateTimeFormat
                        // and the part of Barcode after the first ':', so "timer:15" stores
                        // "…|15".
                        if (File.Exists(fileName))
                            return;
                        else
                            using (System.IO.FileStream fs = File.Create(fileName))
                            {
                                byte[] content = new System.Text.UTF8Encoding(true).GetBytes(DateTime.Now.ToString(GlobalVars.DateTimeFormat) + "|" + item.Barcode.Split(new char[] { ':' }, 2)[1]);
                                fs.Write(content, 0, content.Length);
                                fs.Close();
                            }

                        File.SetAttributes(fileName, FileAttributes.Hidden | FileAttributes.Normal);
                        // The label shows the minute count here; the countdown text appears only
                        // when getLbl rebuilds the label.
                        newLblItem.Text += Environment.NewLine + item.Barcode.Split(new char[] { ':' }, 2)[1];

                        return;
                    }


                    foreach (Control con in PCats.Controls)
                    {
                        con.BackColor = Style.ControlsStyle.getColor(0, 0);
                    }
                    newLblItem.BackColor = Style.ControlsStyle.getColor(0, 15);

                    putItemsCat(item.ItemId);
                };
                // Double-click deletes the timer file and restores the plain name, which stops the
                // countdown.
                newLblItem.DoubleClick += (sender, e) =>
                {
                    if (item.Barcode != null && item.Barcode.StartsWith("timer")) ////// Timer
                    {
                        string directoryPath = System.IO.Path.Combine("UserFiles", "TempFiles") + System.IO.Path.DirectorySeparatorChar;
                        if (!System.IO.Directory.Exists(directoryPath)) System.IO.Directory.CreateDirectory(directoryPath);

                        string fileName = directoryPath + item.ItemId + ".txt";
                        if (File.Exists(fileName))
                            File.Delete(fileName);

                        newLblItem.Text = item.ItemString;
                    }
                };
            }
            return newLblItem;
        }
        /// <summary>
        /// Shows one button per group member in a top-down FlowLayoutPanel that covers PItemsAll,
        /// each captioned with the member's price to one decimal. Every tap adds one unit of that
        /// member, so several can be added before OK hides the panel. The controls are cleared at
        /// the start of the next call.
        /// </summary>
        void SelectMultiGroupItems(List<SelveLor.Classes.Items> items)
        {
            PSpec.Controls.Clear();
            PSpec.Size = PItemsAll.Size;
            PSpec.Location = PItemsAll.Location;
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.FlowDirection = FlowDirection.TopDown;
            flow.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            flow.AutoSize = false;

            // Leaves 45 pixels for each member plus two spare rows for OK; three members give 225.
            flow.Height = (items.Count + 2) * 45;
            foreach (var item in items)
            {
                double price = SelveLor.Classes.ItemsPrices.retreiveItemsPrice(priceListId, item.ItemId) == null ? 0 : SelveLor.Classes.ItemsPrices.retreiveItemsPrice(priceListId, item.ItemId).SellPrice;
                Button button = new Button();
                button.Text = item.ItemString + " (" + price.ToString("0.0") + ")";
                button.Width = 200;
                button.Height = 40;
                button.Cursor = Cursors.Hand;
                button.ForeColor = Color.White;
                button.Tag = item;
                flow.Controls.Add(button);


                button.Click += (s, e) =>
                {
                    addToDGV(item.ItemId, item.ItemString, price.ToString(), 1, item.prop1, item.ItemParent, item.ItemType, "", item.prop3, "");
                };
            }
            // Centres the flow panel inside PSpec.
            flow.Left = (PSpec.Width - flow.Width) / 2;
            flow.Top = (PSpec.Height - flow.Height) / 2;
            PSpec.Controls.Add(flow);

            Button okbtn = new Button();
            okbtn.Text = "تم";
            okbtn.Width = flow.Width;
            okbtn.Width = 200;
            okbtn.Height = 40;
            okbtn.Cursor = Cursors.Hand;
            okbtn.Left = flow.Left;
            okbtn.Top = flow.Bottom;
            okbtn.ForeColor = Color.White;
            okbtn.BackColor = Style.ControlsStyle.getColor(6, 0);
            // OK only hides the panel, because this picker never disables the items or the grid.
            okbtn.Click += (s, e) =>
            {
                PSpec.Visible = false;
            };
            flow.Controls.Add(okbtn);

            Style.ControlsStyle.PanelBackground(PSpec, 1, 4);
            PSpec.Visible = true;
            PSpec.BringToFront();
        }
        /// <summary>
        /// Wires a click that places TWeight over the tapped label and stores "id SEP name SEP
        /// price SEP prop1" in its Tag for TWeight_Leave. With WeightReader on, it opens a reader
        /// form whose callback is ReadWeighter; otherwise it shows TWeight for manual entry.
        /// </summary>
        void getWeightFun(Label newLblItem)
        {
            // Captured when the handler is wired, before a picture item's text is cleared, so the
            // name and price lines stay available.
            string lblText = newLblItem.Text;
            newLblItem.Click += (sender, e) =>
            {
                /////set weighter place
                TWeight.Text = "";
                // Moves the box 5 pixels inside the label and shifts it by PItems' offset into the
                // parent's coordinates, then makes it 10 pixels narrower to fit.
                TWeight.Location = newLblItem.Location;
                TWeight.Size = lblItem.Size;
                TWeight.Top = 5 + newLblItem.Top + PItems.Top;
                TWeight.Left = 5 + newLblItem.Left + PItems.Left;
                TWeight.Width -= 10;
                TWeight.BringToFront();

                ///// put item in tag
                TWeight.Tag = newLblItem.Tag.ToString().Split('\n')[0] + GlobalVars.SEP +
                              lblText.Split('\n')[0] + GlobalVars.SEP +
                              lblText.Split('\n')[1] + GlobalVars.SEP +
                              newLblItem.Tag.ToString().Split('\n')[3];


                TWeight.Focus();
                if (WeightReader)
                {
                    // A new reader form is created on every click, and its serial port is
                    // connected before it is shown.
                    formreader = new TouchOrderWeightReader(ReadWeighter);
                    formreader.ConnectSerial();
                    formreader.Show();
                }
                else
                    TWeight.Visible = true;
            };
        }
        /// <summary>
        /// Handles a reading from the scale. It needs an open port and a numeric LastRead. The
        /// value is written into TWeight multiplied by 1000, and TWeight_Leave divides it back;
        /// example: 0.25 gives "250", then a quantity of 0.25. Any exception only shows a status
        /// message.
        /// </summary>
        void ReadWeighter(object sender, EventArgs e)
        {
            try
            {
                if (formreader == null) return;
                if (!formreader._serialPort.IsOpen)
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "Serial Port Closed \n Use COM2", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                    return;
                }
                string LastRead = formreader.LastRead;
                if (string.IsNullOrWhiteSpace(LastRead))
                    return;

                double val = 0;
                if (!double.TryParse(LastRead, out val))
                {
                    Style.ControlsStyle.StatusBarStyle(PP, "أعد المحاولة " + LastRead, true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
                    return;
                }

                TWeight.Text = (val * 1000).ToString();
                // Moves focus away from TWeight before the line is added explicitly.
                btnBack.Focus();
                TWeight_Leave(sender, e);
            }
            catch
            {
                Style.ControlsStyle.StatusBarStyle(PP, "EX: Restart App Change Port use COM2", true, PItemsList.Left, PItemsAll.Right - PItemsList.Left, 60, PItemsAll.Bottom - 60, 2000);
            }
        }
        /// <summary>
        /// Downloads "{ItemId}_0.png" from the items folder on the files host, synchronously, and
        /// scales it to the label size. Any failure returns null, so callers keep the text.
        /// </summary>
        public Image GetImage(SelveLor.Classes.Items item, int width, int height)
        {
            Uri URI;
            if (Uri.TryCreate("http://" + SelveLor.Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/items" + Vars.DirPrefix + "/" + item.ItemId + "_0.png", UriKind.Absolute, out URI))
            {
                WebRequest webRequest = System.Net.WebRequest.Create(URI);
                try
                {
                    using (WebResponse webResponse = webRequest.GetResponse())
                    {
                        using (Stream stream = webResponse.GetResponseStream())
                        {
                            return Image.FromStream(stream).GetThumbnailImage(width, height, null, IntPtr.Zero);
                        }
                    }
                }
                catch { }
            }
            return null;
        }

        public void TWeight_Leave(object sender, EventArgs e)
        {
            NumbersP.Tag = "N";
            // The "0" prefix lets empty text parse as 0. The text is taken as thousandths, so
            // "1500" gives a quantity of 1.5, and zero adds nothing.
            double dval = double.Parse("0" + TWeight.Text);
            dval = dval / 1000;
            if (dval > 0)
            {
                string[] it = TWeight.Tag.ToString().Split(GlobalVars.SEP);
                // it holds id, name, price and prop1, in the order getWeightFun stored them.
                addToDGV(it[0], it[1], it[2], dval, it[3]);
                if (WeightReader)
                    TWeight.Visible = false;
            }
        }
        /// <summary>
        /// Shows the items of one category. A blank id returns before anything is cleared, while an
        /// id missing from DicItems leaves PItems empty. DicItems is filled on first use. Rows and
        /// columns come from the panel size with 5-pixel gaps, and items beyond rows times columns
        /// are not shown.
        /// </summary>
        public void putItemsCat(string catId = "", List<SelveLor.Classes.Items> items = null)
        {

            if (string.IsNullOrWhiteSpace(catId))
                return;
            PItems.Controls.Clear();
            if (GlobalVars.DicItems == null)
                fillDicItems(string.Empty);
            if (!GlobalVars.DicItems.ContainsKey(catId))
                return;
            items = GlobalVars.DicItems[catId];
            SelectedItems = items;

            ////// fill items //\\\\\\
            int rcount = PItems.Height / (lblItem.Height + 5);///number of rows
            int ccount = PItems.Width / (lblItem.Width + 5); ///number of columns
            int itemIndex = 0;

            for (int i = 0; i < rcount; i++)
            {
                for (int j = 0; j < ccount && itemIndex < items.Count; j++)
                {
                    Label l = null;

                    // A name containing "***" marks a group leader. FillGroupDic removes the other
                    // members from this same list, and since the loop indexes the list on each
                    // pass it skips them. Because the cached list itself is changed, later calls
                    // see only the renamed leader, and getLbl still hides its price through
                    // DicItemGroup.
                    if (items[itemIndex].ItemString.Contains("***"))
                    {
                        FillGroupDic(items[itemIndex], items);
                        l = getLbl(items[itemIndex++], true);
                    }
                    else
                        l = getLbl(items[itemIndex++], false);
                    PItems.Controls.Add(l);

                    int currx = j * (lblItem.Width + 5) + 2;
                    int curry = i * (lblItem.Height + 5) + 6;

                    // Columns fill from the right edge. Example: width 420 with labels 100 wide
                    // gives 4 columns, j=0 at x=313 and j=1 at x=208.
                    l.Location = new Point(PItems.Width - currx - (lblItem.Width + 5), curry);
                }
            }
        }

        /// <summary>
        /// Groups the items whose name starts with the part before "***" followed by "***". For
        /// "Juice***Orange" and "Juice***Apple", the prefix is "Juice", and copies named
        /// "JuiceOrange" and "JuiceApple" are stored under the leader's id. The first match, which
        /// is items1 itself, is renamed "Juice" and kept; the others are removed. The copies are
        /// made before the rename, and an id already present stops the grouping from running twice.
        /// </summary>
        private void FillGroupDic(SelveLor.Classes.Items items1, List<SelveLor.Classes.Items> listitems)
        {
            if (DicItemGroup.ContainsKey(items1.ItemId))
                return;//// multi group
            List<SelveLor.Classes.Items> lst = new List<SelveLor.Classes.Items>();
            bool keepfirst = true;
            string Prefix = items1.ItemString.Split(new string[] { "***" }, StringSplitOptions.None)[0];
            // ToList takes a snapshot, so removing from listitems inside ForEach is allowed.
            listitems.Where(it => it.ItemString.StartsWith(Prefix + "***")).ToList().ForEach(itm =>
            {
                var gg = Global.Functions.CopyObject(itm);
                gg.ItemString = itm.ItemString.Replace("***", "");
                lst.Add(gg);

                if (!keepfirst)
                    listitems.Remove(itm);
                else
                {
                    keepfirst = false;
                    itm.ItemString = Prefix;
                }
            });

            DicItemGroup.Add(items1.ItemId, lst);

        }
        /// <summary>
        /// Rebuilds both panels after refreshing stock through FillDicItemQnt. When CatRight is
        /// false, PCats is sized to the rows needed, and PItems is moved below it and shrunk to
        /// fit; example: 10 categories in 4 columns need 3 rows. The first category is highlighted,
        /// and the items of the first non-timer category are loaded.
        /// </summary>
        public void putItemsAll()
        {
            PCats.Controls.Clear();
            PItems.Controls.Clear();

            FillDicItemQnt();

            List<SelveLor.Classes.Items> cats = GlobalVars.cats;
            // Despite the names, rcount is the number of columns and ccoucnt the number of rows.
            int rcount = PCats.Width / (lblCat.Width + 5);///number of columns
            if (!CatRight)
            {
                ////// fill cats //\\\\\\
                PCats.Height = (int)Math.Ceiling((double)cats.Count / rcount) * (lblCat.Height + 5) + 12 - 3;
                PItems.Top = PCats.Top + PCats.Height + 1;
                PItems.Height = PItemsAll.Height - PItems.Top;
            }
            ////// fill cats //\\\\\\
            int ccoucnt = PCats.Height / (lblCat.Height + 5);
            int itemIndex = 0;
            for (int i = 0; i < ccoucnt; i++)
            {

                for (int j = 0; j < rcount && itemIndex < cats.Count; j++)
                {
                    Label l = getLbl(cats[itemIndex++]);
                    // itemIndex has already been incremented, so 1 means the first category.
                    if (itemIndex == 1)
                        l.BackColor = Style.ControlsStyle.getColor(0, 15);
                    PCats.Controls.Add(l);

                    int currx = j * (lblCat.Width + 5) + 2;
                    int curry = i * (lblCat.Height + 5) + 8;

                    l.Location = new Point(PCats.Width - currx - (lblCat.Width + 5), curry);
                }
            }
            //// put first cat items or if no cats no items 
            if (cats.Count == 0)
                putItemsCat("");
            else
                putItemsCat(cats.FirstOrDefault(it => it.Barcode == null || !it.Barcode.StartsWith("timer")).ItemId);
        }



        /// <summary>
        /// Works in three levels. If any of the client or currency controls are visible, they are
        /// hidden and the add-client button comes back. Otherwise, if P_Salat is open, it is
        /// closed, grid column 4 is hidden and L03 is restored. Otherwise the screen closes: the
        /// fetch timer stops, StopThread is set, shared panels are removed and the tab is closed.
        /// </summary>
        public void btnBack_Click(object sender, EventArgs e)
        {
            if (L_YR.Visible || L_DR.Visible || L_JD.Visible || P_Curr.Visible)
            {
                P_Curr.Visible = false;
                L_JD.Visible = false;
                L_DR.Visible = false;
                L_YR.Visible = false;
                btn_AddClient.Visible = true;
                return;
            }

            // Room selection is cleared in both of the last two cases.
            RoomId = 0;
            RoomName = "";

            if (P_Salat.Visible)
            {
                dgvItems.Columns[4].Visible = false;
                P_Salat.Visible = false;
                L03.BackColor = ControlsStyle.getColor(1, 0);
                L03.Text = TableLang;
            }
            else
            {
                Fetch_Timer.Stop();
                Welcome.Globals.GlobalVars.StopThread = true;
                // Ptxtbox and PNewS sit on PP's great-grandparent, so they are removed there to
                // keep them from remaining after the tab closes.
                PP.Parent.Parent.Parent.Controls.Remove(Ptxtbox);
                PP.Parent.Parent.Parent.Controls.Remove(PNewS);
                Welcome.StartForm.myHome.listopened.Remove("TouchOrder");
                Welcome.StartForm.myHome.TabClose();
            }
        }
    }
}
