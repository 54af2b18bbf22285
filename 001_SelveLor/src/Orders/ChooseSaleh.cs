/*
 * Shows a right-to-left grid of clickable labels, one per resource, and moves or merges the
 * caller's current resource into the one the user clicks. The constructor loads the resource list
 * according to `type`, sizes the grid from the touch-screen button size, and attaches a click
 * handler to each label. Each handler updates the database and recolours or relabels the matching
 * controls on the caller's `panel`, then closes the form. The mouse wheel scrolls the grid
 * horizontally, and `PreFilterMessage` reroutes wheel messages to the control under the pointer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Orders
{
    public class ChooseSaleh : Form, IMessageFilter
    {
        /// <summary>
        /// Native lookups used by `PreFilterMessage` to find the window under the pointer and send
        /// it the wheel message.
        /// </summary>
        [DllImport("user32.dll")]
        static extern IntPtr WindowFromPoint(Point pt);
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        /// <summary>
        /// Template label that is never displayed; its size, read from settings, sets every grid
        /// label's size and the column count.
        /// </summary>
        Label lblItem = new Label();
        Point last = new Point(0, 0);
        TableLayoutPanel tableLayoutPanel1;
        private IContainer components = null;
        /// <summary>
        /// `SalehId` is the source resource as "id" or "id\nname", `type` selects move-table (0),
        /// move-screen (1) or merge (2), `panel` holds the caller's controls tagged "id\nname", and
        /// `listres` is the in-memory list updated by mode 1.
        /// </summary>
        public ChooseSaleh(string SalehId = "0", Panel panel = null, int type = 0, List<Classes.Resources> listres = null)
        {
            InitializeComponent();

            this.MouseWheel += Panel1_MouseWheel;
            this.Icon = StartForm.myMain.Icon;

            var rec = Screen.GetWorkingArea(this);
            // Uses half the working area's right and bottom edges, e.g. Right 1920 and width 801
            // gives x = 960 - 400 = 560.
            this.Location = new Point(rec.Right / 2 - Size.Width / 2, rec.Bottom / 2 - Size.Height / 2);
            lblItem.AutoSize = false;
            var aa = SystemOptions.GetVal("TouchScreen-ButtonSize");
            var vals = aa.Split('|');
            // The setting is "width|height", so "120|80" makes 120x80 labels.
            lblItem.Size = new Size(int.Parse(vals[0]), int.Parse(vals[1]));
            // Bottom padding keeps the horizontal scrollbar from covering the last row.
            tableLayoutPanel1.Padding = new Padding(0, 0, 0, SystemInformation.HorizontalScrollBarHeight);
            List<Classes.Resources> listRes = null;
            if (type == 0)
                listRes = Classes.Resources.AllRooms("'طاولات'", true);

            else if (type == 1)
                listRes = Classes.Resources.AllRooms("'شاشات'", true);
            else if (type == 2)
            {
                listRes = Classes.Resources.AllClosedRooms(SalehId);
            }
            var rws = tableLayoutPanel1.Height / (lblItem.Height + 5);
            // The column count is how many labels plus a 5px gap fit across, e.g. 801 / (120 + 5)
            // = 6.
            var cls = tableLayoutPanel1.Width / (lblItem.Width + 5);
            int index;

            // Clear the TableLayoutPanel controls and styles.
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.ColumnStyles.Clear();
            tableLayoutPanel1.RowStyles.Clear();

            // Set the RowCount and ColumnCount properties.
            tableLayoutPanel1.RowCount = (int)Math.Ceiling((listRes.Count() * 1.0) / (cls * 1.0));
            tableLayoutPanel1.ColumnCount = cls;

            // Add the required number of row styles and set their height properties. 
            for (int count = 0; count < tableLayoutPanel1.RowCount; count++) tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.AutoSize));

            // Add the required number of column styles and set their width properties.
            for (int count = 0; count < tableLayoutPanel1.ColumnCount; count++) tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F / tableLayoutPanel1.ColumnCount));

            // Display a label in every cell.
            index = 0;
            for (int row = 0; row < tableLayoutPanel1.RowCount; row++)
            {
                // The `index` check stops the last row early when the list runs out.
                for (int col = 0; col < tableLayoutPanel1.ColumnCount && index < listRes.Count; col++)
                {
                    // `GETLABEL` joins id and name with `Environment.NewLine`, so `Split('\n')[0]`
                    // can keep a trailing '\r', and every comparison below trims it.
                    var NewS = GETLABEL(listRes[index].ResourceId.ToString(), listRes[index].ResourceString);
                    index++;
                    NewS.Margin = new Padding(5, 5, 5, 5);
                    tableLayoutPanel1.Controls.Add(NewS, col, row);
                    NewS.Click += delegate (object sender, EventArgs e)
                    {
                        if (type == 0)
                        {
                            // In mode 0 the source control is reset, its resourcef3 value moves to
                            // the clicked resource and is blanked on the source, and the clicked
                            // control turns red.
                            Control targetControl = null; var CUSTS = "";
                            foreach (Control c in panel.Controls)
                                if (c.Tag.ToString().Split('\n')[0].Trim().Equals(SalehId.Split('\n')[0].Trim()))
                                {
                                    c.BackColor = ControlsStyle.getColor(0, 0);
                                    c.Text = Classes.Resources.retreiveResourceString(c.Tag.ToString().Split('\n')[0].Trim());

                                    CUSTS = Functions.GetVal("resourcef3", "resources", "resourceid", c.Tag.ToString().Split('\n')[0].Trim());
                                    if (!string.IsNullOrWhiteSpace(CUSTS)) { Functions.setval(SelveLor.Classes.Database.MySQLClass.cmd1, "resourcef3", CUSTS, "resources", "resourceid", NewS.Tag.ToString().Split('\n')[0].Trim(), true); Functions.setval(SelveLor.Classes.Database.MySQLClass.cmd1, "resourcef3", "", "resources", "resourceid", c.Tag.ToString().Split('\n')[0].Trim(), true); }
                                }
                                else if (c.Tag.ToString().Split('\n')[0].Trim().Equals(NewS.Tag.ToString().Split('\n')[0].Trim()))
                                {
                                    c.BackColor = Color.Red;
                                    targetControl = c;
                                }
                            // The target text is set after the loop because the target control may
                            // come before the source in `panel.Controls`, when `CUSTS` is still
                            // empty.
                            if (targetControl != null)
                                if (!string.IsNullOrWhiteSpace(CUSTS)) targetControl.Text = CUSTS;
                            // Passes the clicked resource id first and the source id second, so
                            // the invoice follows the move.
                            Classes.Invoices.updateResourceId(SelveLor.Classes.Database.MySQLClass.cmd1, NewS.Tag.ToString().Split('\n')[0].Trim(), SalehId.Split('\n')[0].Trim());
                        }
                        else if (type == 1)
                        {
                            foreach (Control c in panel.Controls)
                                if (c.Tag.ToString().Split('\n')[0].Trim().Equals(SalehId.Trim()))
                                {
                                    c.BackColor = ControlsStyle.getColor(0, 0);

                                    // Restores the control's caption from the name line of its
                                    // tag.
                                    c.Text = c.Tag.ToString().Split('\n')[1].Trim();
                                }
                                else if (c.Tag.ToString().Equals(NewS.Tag.ToString()))
                                {
                                    c.BackColor = Color.Red;
                                }
                            Classes.Resources VecFrom = null;
                            Classes.Resources VecTo = null;
                            if (listres != null)
                            {
                                VecFrom = listres.FirstOrDefault(it => it.ResourceId == int.Parse(SalehId));
                                VecTo = listres.FirstOrDefault(it => it.ResourceId == int.Parse(NewS.Tag.ToString().Split('\n')[0].Trim()));
                                // Copies the source's resourcef5/resourcef6 onto the clicked
                                // resource and then blanks them on the source.
                                Functions.setvalmultiple(Classes.Database.MySQLClass.cmd1, "resourcef5 = '" + EscapeSql(VecFrom.ResourceF5) + "',resourcef6 = '" + EscapeSql(VecFrom.ResourceF6) + "' ", "resources", "resourceid = '" + EscapeSql(NewS.Tag.ToString().Split('\n')[0].Trim()) + "'");
                                Functions.setvalmultiple(Classes.Database.MySQLClass.cmd1, "resourcef5 = '',resourcef6 = '' ", "resources", "resourceid = '" + EscapeSql(SalehId) + "' ");
                                // Mirrors the database change in the `listres` objects, so the
                                // caller's list matches the rows.
                                VecTo.ResourceF6 = VecFrom.ResourceF6; VecTo.ResourceF5 = VecFrom.ResourceF5;
                                VecFrom.ResourceF6 = VecFrom.ResourceF5 = "";
                            }
                            Classes.Invoices.updateResourceId(SelveLor.Classes.Database.MySQLClass.cmd1, NewS.Tag.ToString().Split('\n')[0].Trim(), SalehId.Split('\n')[0].Trim());
                        }
                        else if (type == 2)
                        {
                            var formId = NewS.Tag.ToString().Split('\n')[0].Trim();
                            var docId = SalehId.Split('\n')[0].Trim();
                            // The form is hidden while the confirmation is shown; if the user
                            // declines, the handler returns before the `Close` call below.
                            this.Hide();
                            // Mode 2 needs the name line of `SalehId` for the confirmation text.
                            if (!ScreenMessages.GetPanel("تأكيد دمج الطاولة", "هل تود دمج (" + SalehId.Split('\n')[1].Trim() + ") مع (" + NewS.Tag.ToString().Split('\n')[1].Trim() + ")", true, true, true, "موافق", "إلغاء")) return;
                            var UpInvoice = Invoices.retreiveInvoiceByResourceId(long.Parse(docId), SelveLor.Global.Enums.ResourcesType.Room.ToString());
                            var ToInvoice = Invoices.retreiveInvoiceByResourceId(long.Parse(formId), SelveLor.Global.Enums.ResourcesType.Room.ToString());
                            foreach (var it in UpInvoice.InvoiceDetailList)
                            {
                                // Each source line is copied into the target invoice with
                                // `invoiceDetFromInvoicedet`.
                                ToInvoice.InvoiceDetailList.Add(InvoicesDet.invoiceDetFromInvoicedet(it));
                            }
                            // The source invoice is detached from its resource with a zero total
                            // and no lines, then saved as an edit.
                            UpInvoice.ResourceId = 0; UpInvoice.totValue = 0; UpInvoice.InvoiceDetailList.Clear();
                            UpInvoice.InsertInvoice(SelveLor.Global.Enums.FormType._EDIT);
                            ToInvoice.totValue = Math.Abs(ToInvoice.InvoiceDetailList.Sum(it => it.Price * it.Quantity));
                            ToInvoice.InsertInvoice(SelveLor.Global.Enums.FormType._EDIT);
                            foreach (Control c in panel.Controls)
                                if (c.Tag.ToString().Split('\n')[0].Trim().Equals(SalehId.Split('\n')[0].Trim()))
                                {
                                    c.BackColor = ControlsStyle.getColor(0, 0);
                                    c.Text = c.Tag.ToString().Split('\n')[1].Trim();
                                    // Only the first control with the source id is reset; the
                                    // merged target keeps its look.
                                    break;
                                }
                        }
                        // Runs for every mode, so the form closes once the chosen action finishes.
                        this.Close();
                    };
                }
            }
            this.Size = new Size(this.Size.Width, tableLayoutPanel1.Height + 20);

        }
        private static string EscapeSql(string value)
        {
            // Null becomes an empty string, so the built SQL never contains a null literal.
            return MySqlHelper.EscapeString(value ?? "");
        }
        private Label GETLABEL(string Id, string Name)
        {
            Label l = new Label();
            l.Width = lblItem.Width;
            l.Height = lblItem.Height;
            l.Size = lblItem.Size;
            l.ForeColor = Color.White;
            // The tag holds "id" + newline + "name"; the click handlers split it to find the
            // resource id and the display name.
            l.Tag = Id + Environment.NewLine + Name;
            l.Font = ControlsStyle.coconFont[5];
            l.Text = Name;
            l.BackColor = ControlsStyle.getColor(0, 0);
            l.TextAlign = ContentAlignment.MiddleCenter;
            l.Cursor = Cursors.Hand;
            return l;
        }
        private void Panel1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel up scrolls right and wheel down scrolls left, by `doProcess`'s default of 50
            // pixels.
            if (e.Delta > 0)
            {
                doProcess(true);
            }
            else
            {
                doProcess(false);
            }
        }
        private void doProcess(bool right = true, int val = 50)
        {
            try
            {
                // Leftward values are clamped at 0; rightward ones are not, and an out-of-range
                // value makes the `HorizontalScroll.Value` setter throw, which the empty catch
                // swallows, so the position stays as it was.
                int value = tableLayoutPanel1.HorizontalScroll.Value;
                if (right)
                {
                    value += val;
                }
                else
                {
                    value -= val;
                    if (value < 0)
                    {
                        value = 0;
                    }
                }
                tableLayoutPanel1.HorizontalScroll.Value = value;
            }
            catch
            {
            }
        }

        #region IMessageFilter Members     

        /// <summary>
        /// When registered as a message filter, this checks each message before dispatch; returning
        /// true marks a wheel message as handled so it is not also delivered to its original
        /// target.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x20a)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                Point pos = new Point(unchecked((short)(m.LParam.ToInt64() & 0xffff)), unchecked((short)((m.LParam.ToInt64() >> 16) & 0xffff)));
                IntPtr hWnd = WindowFromPoint(pos);
                // Forwards only when a different window of this process's WinForms controls lies
                // under the pointer, which also stops a message from being resent to its own
                // target.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }
        #endregion

        private void tableLayoutPanel1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void tableLayoutPanel1_MouseUp(object sender, MouseEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a docked, auto-scrolling grid in a right-to-left form; the constructor later
        /// replaces its row and column styles with ones sized to the resource count.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            this.SuspendLayout();
            tableLayoutPanel1.AutoScroll = true;
            tableLayoutPanel1.BackColor = Color.White;
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.GrowStyle = TableLayoutPanelGrowStyle.AddColumns;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Size = new Size(801, 471);
            tableLayoutPanel1.TabIndex = 0;
            tableLayoutPanel1.MouseDown += tableLayoutPanel1_MouseDown;
            tableLayoutPanel1.MouseUp += tableLayoutPanel1_MouseUp;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(801, 471);
            this.Controls.Add(tableLayoutPanel1);
            this.Name = "ChooseSaleh";
            this.RightToLeft = RightToLeft.Yes;
            this.Text = "اختيار طاولة أخرى";
            this.ResumeLayout(false);
        }
    }
}
