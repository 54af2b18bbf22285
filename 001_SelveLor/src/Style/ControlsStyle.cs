using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// The look that every screen shares: the colour palette (index 0 main, 1 side buttons, 2 warning,
    /// 3 marked row, 6 confirm, 9 second row colour), the fonts by size step, status bars, grids and
    /// the layout helpers for rows of boxes and buttons.
    /// </summary>
    public static partial class ControlsStyle
    {
        /// <summary>Direction and border values that A_Searcher takes for its list.</summary>
        public const int Down = 4;
        public static class BorderStyle
        {
            public const int DashSolid = 4;
            public const int Transparent = 4;
        }
        public enum Colors { DarkBlue, LightBlue, White }
        /// <summary>Header looks of FormatDgv; Normal is the LabelStyle 1 that most grids pass.</summary>
        public enum ColumnHeader { Normal = 1, LightBlue = 2 }
        /// <summary>Palette entries past the ten main colours, for alternating rows.</summary>
        public enum BackColorType { Pink = 10, Transparent = 11 }
        public enum ControlType { Control = 0, Panel = 4 }

        static readonly Color[] Palette =
        {
            Color.FromArgb(41, 128, 185), Color.FromArgb(52, 73, 94), Color.FromArgb(192, 57, 43),
            Color.FromArgb(243, 156, 18), Color.FromArgb(142, 68, 173), Color.FromArgb(127, 140, 141),
            Color.FromArgb(39, 174, 96), Color.FromArgb(22, 160, 133), Color.FromArgb(44, 62, 80),
            Color.FromArgb(93, 173, 226), Color.FromArgb(250, 219, 216), Color.Transparent
        };

        /// <summary>[0] the home screen's background, [1] a finished status.</summary>
        public static Color[] MyColors = { Palette[8], Palette[6] };
        /// <summary>Selection colour of the grids (option DGV-Selection-Color).</summary>
        public static Color DGVColor = Color.Empty;

        /// <summary>The home page's tiles on show (HomeForm), indexed [x, y].</summary>
        public static Classes.Styling[,] currStyle;

        /// <summary>One font per size step: coconFont[i] is 7 + i points.</summary>
        public static Font[] coconFont = Enumerable.Range(0, 13).Select(i => new Font("Cocon Next Arabic", 7 + i)).ToArray();

        /// <summary>
        /// Palette colour idx, made lighter by shift points (darker for a negative shift, or when
        /// lighter is false). Example: getColor(0, 20) is the main colour 20 points lighter.
        /// </summary>
        public static Color getColor(int idx, int shift = 0, bool lighter = true)
        {
            Color c = Palette[idx < 0 || idx >= Palette.Length ? 0 : idx];
            if (c.A == 0 || shift == 0) return c;
            if (!lighter) shift = -shift;
            Func<int, int> f = v => Math.Max(0, Math.Min(255, v + shift));
            return Color.FromArgb(f(c.R), f(c.G), f(c.B));
        }

        public static Color getColor() { return getColor(0); }

        public static Color getColor(Colors clr, int shift = 0)
        {
            return clr == Colors.White ? Color.White : getColor(clr == Colors.DarkBlue ? 8 : 9, shift);
        }

        /// <summary>
        /// Gives a panel the palette colour idx; Deci Panel (4) also sets the fonts of its labels
        /// and buttons to the screen's size steps.
        /// </summary>
        public static void PanelBackground(Control P, int idx = 0, int Deci = (int)ControlType.Control)
        {
            P.BackColor = getColor(idx);
            if (Deci != (int)ControlType.Panel) return;
            foreach (Control c in P.Controls)
                if (c is Label || c is Button)
                    c.Font = coconFont[5];
        }

        /// <summary>The title label of a screen: white on the main colour, across the top of P.</summary>
        public static void HeaderLabelStyle(Label L, Control P)
        {
            L.AutoSize = false;
            L.Font = coconFont[9];
            L.ForeColor = Color.White;
            L.BackColor = getColor(0, 0);
            L.TextAlign = ContentAlignment.MiddleCenter;
            L.Bounds = new Rectangle(P.Left, Math.Max(0, P.Top - 40), P.Width, 35);
            L.BringToFront();
        }

        /// <summary>A screen's title across the top of PP, PP in the main colour; the title's label.</summary>
        public static Label TitleLabel(Control PP, string title)
        {
            PanelBackground(PP, 0);
            Label LLL = new Label { Text = title };
            PP.Controls.Add(LLL);
            HeaderLabelStyle(LLL, PP);
            // Across the screen: PP, not yet sized by its tab, is narrower.
            LLL.Width = 890;
            return LLL;
        }

        /// <summary>A list screen's frame in PP: its title over the panel P1 (height high) of its fields, which it gives, and the controls under it.</summary>
        public static Panel TitledPanel(Panel PP, string title, int high, params Control[] controls)
        {
            PanelBackground(PP, 0);
            Panel P1 = new Panel { Name = "P1", Bounds = new Rectangle(20, 45, 850, high) };
            Label LLL = new Label { Text = title };
            PP.Controls.AddRange(new Control[] { LLL, P1 });
            PP.Controls.AddRange(controls);
            PanelBackground(P1, 1, 4);
            HeaderLabelStyle(LLL, P1);
            return P1;
        }

        /// <summary>A list screen's "عرض" button, which runs show, and beside it its "رجوع", which closes the tab, under the list in PP.</summary>
        public static void ShowBackButtons(Control PP, Action show)
        {
            CustomButton btn_Show = new CustomButton { Name = "btn_Show", labelText = "عرض", Icon = Properties.Resources.FunSearch, Location = new Point(810, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(730, 488) };
            btn_Show.Click += (s, e) => show();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { btn_Show, btn_Back });
        }

        /// <summary>The fields (caption, control, width) in a row of P from the right, each caption over its control.</summary>
        public static void FieldsRow(Control P, params Tuple<string, Control, int>[] fields)
        {
            int x = 840;
            foreach (var field in fields)
            {
                P.Controls.Add(new Label { Text = field.Item1, Bounds = new Rectangle(x - field.Item3, 3, field.Item3, 22), ForeColor = Color.White });
                field.Item2.Bounds = new Rectangle(x - field.Item3, 27, field.Item3, 25);
                P.Controls.Add(field.Item2);
                x -= field.Item3 + 10;
            }
        }

        /// <summary>
        /// Shows text on a bar in PP at (position, location) of size sizeW x sizeH: red when
        /// negative, else green, or color. The bar goes after duration ms unless holdOn; left aligns
        /// the text to the left.
        /// </summary>
        public static Label StatusBarStyle(Control PP, string text, bool negative = false, int position = 20, int sizeW = 850,
            int sizeH = 60, int location = 488, int duration = 2000, bool holdOn = false, Color? color = null, bool left = false)
        {
            Label L = new Label();
            L.AutoSize = false;
            L.Text = text;
            L.Font = coconFont[6];
            L.ForeColor = Color.White;
            L.BackColor = color ?? (negative ? getColor(2) : getColor(6));
            L.TextAlign = left ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter;
            L.Bounds = new Rectangle(position, location, sizeW, sizeH);
            L.Click += (s, e) => L.Dispose();
            PP.Controls.Add(L);
            L.BringToFront();
            if (!holdOn)
            {
                Timer T = new Timer { Interval = Math.Max(1, duration) };
                T.Tick += (s, e) => { T.Dispose(); L.Dispose(); };
                T.Start();
            }
            return L;
        }

        /// <summary>A status bar in the main colour, for notices that are neither success nor error.</summary>
        public static Label NotifiBarStyle(Control PP, string text, bool negative = false, int position = 20, int sizeW = 850,
            int sizeH = 60, int location = 488, int duration = 2000, bool holdOn = false, Color? color = null, bool left = false)
        {
            return StatusBarStyle(PP, text, negative, position, sizeW, sizeH, location, duration, holdOn,
                color ?? (negative ? getColor(2) : getColor(0)), left);
        }

        /// <summary>
        /// Lays controls side by side from left to right between left and right at top, gap pixels
        /// apart, with widths in the ratios given (equal when null) or boxWidth each.
        /// </summary>
        public static void setBoxesBounds(int top, int height, int gap, int? boxWidth, int left, int right, double[] ratios, params Control[] controls)
        {
            controls = controls.Where(c => c != null).ToArray();
            if (controls.Length == 0) return;
            if (ratios == null || ratios.Length != controls.Length) ratios = controls.Select(c => 1.0).ToArray();
            double free = right - left - gap * (controls.Length - 1);
            double x = left;
            for (int i = 0; i < controls.Length; i++)
            {
                int w = boxWidth ?? (int)(free * ratios[i] / ratios.Sum());
                controls[i].Bounds = new Rectangle((int)x, top, w, height);
                x += w + gap;
            }
        }

        /// <summary>
        /// Shows the buttons given in a row from right to left, the first ending at right; those tagged
        /// "Remove" (kept out by the screen) stay hidden.
        /// </summary>
        public static void ArrangeButtons(int right, int top, int gap, params Control[] buttons)
        {
            foreach (Control b in buttons)
            {
                if (b == null || "Remove".Equals(b.Tag)) continue;
                b.Location = new Point(right - b.Width, top);
                b.Visible = true;
                right -= b.Width + gap;
            }
        }

        public static void ArrangeButtonsNew(Control PP, int right, int top, int gap, params Control[] buttons)
        {
            ArrangeButtonsNew(PP, right, top, gap, true, buttons);
        }

        /// <summary>
        /// Like ArrangeButtons, for buttons on PP; null buttons are left out and hidden ones too when
        /// visibleOnly; the buttons are anchored to PP's bottom right (PP, not yet sized by its tab, first
        /// grows to hold them, else the anchors would carry them out of sight as it grows).
        /// </summary>
        public static void ArrangeButtonsNew(Control PP, int right, int top, int gap, bool visibleOnly, params Control[] buttons)
        {
            foreach (Control b in buttons)
            {
                if (b == null || (visibleOnly && !b.Visible && b.Parent != null && b.Parent.Visible)) continue;
                if (b.Parent == null) PP.Controls.Add(b);
                PP.Size = new Size(Math.Max(PP.Width, right + gap), Math.Max(PP.Height, top + b.Height + gap));
                b.Location = new Point(right - b.Width, top);
                b.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                right -= b.Width + gap;
            }
        }

        /// <summary>
        /// A 60x60 action box on PP at left (bottom row): the icon named icon (or image) with the
        /// caption under it. state -1 shows it greyed; anchor keeps it at PP's bottom right.
        /// </summary>
        public static PictureBox Win8Box60(Control PP, int left, int state, string icon, string text, EventHandler click, Image image = null, bool anchor = false)
        {
            PictureBox PB = new PictureBox();
            PB.Size = new Size(60, 60);
            PB.Location = new Point(left, PP.Height - 75);
            PB.SizeMode = PictureBoxSizeMode.CenterImage;
            PB.Image = image ?? (Image)Properties.Resources.ResourceManager.GetObject(icon);
            PB.BackColor = state < 0 ? Color.LightGray : Color.FromArgb(148, 193, 31);
            Label L = new Label { Text = text, Font = coconFont[0], ForeColor = Color.White, BackColor = Color.Transparent,
                TextAlign = ContentAlignment.BottomCenter, Dock = DockStyle.Bottom, Height = 16 };
            PB.Controls.Add(L);
            if (state >= 0)
            {
                PB.Cursor = Cursors.Hand;
                PB.MouseEnter += Win8Box_MouseEnter; PB.MouseLeave += Win8Box_MouseLeave;
                L.MouseEnter += Win8Box_MouseEnter; L.MouseLeave += Win8Box_MouseLeave;
                if (click != null) { PB.Click += click; L.Click += click; }
            }
            if (anchor) PB.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            PP.Controls.Add(PB);
            PB.BringToFront();
            return PB;
        }

        static PictureBox Box(object sender) => sender as PictureBox ?? (sender as Control)?.Parent as PictureBox;
        public static void Win8Box_MouseEnter(object sender, EventArgs e) { if (Box(sender) != null) Box(sender).BackColor = getColor(6, 20); }
        public static void Win8Box_MouseLeave(object sender, EventArgs e) { if (Box(sender) != null) Box(sender).BackColor = Color.FromArgb(148, 193, 31); }

        /// <summary>Flashes a control in the marked-row colour for ms milliseconds.</summary>
        public static void ItemBackColor(Control c, int ms = 500)
        {
            if (c == null) return;
            Color old = c.BackColor;
            c.BackColor = getColor(3);
            Timer T = new Timer { Interval = Math.Max(1, ms) };
            T.Tick += (s, e) => { T.Dispose(); if (!c.IsDisposed) c.BackColor = old; };
            T.Start();
        }

        /// <summary>
        /// Shows a date picker in Latin digits whatever the machine's language: kind Date, DateTime or
        /// Time; StartDate and EndDate also set the value to the start or the end of today.
        /// </summary>
        public static void DateTimePicker_LangProblem(DateTimePicker D, string kind = "Date")
        {
            D.Format = DateTimePickerFormat.Custom;
            D.CustomFormat = kind == "DateTime" ? "yyyy/MM/dd hh:mm tt" : kind == "Time" ? "hh:mm tt" : "yyyy/MM/dd";
            D.RightToLeftLayout = false;
            if (kind == "StartDate") D.Value = DateTime.Today;
            else if (kind == "EndDate") D.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
        }

        /// <summary>
        /// The grid look: palette colours and fonts, labels style headers (LabelStyle 1 main colour,
        /// 2 light blue), read-only unless EditColumn, colours changeable by the user when
        /// IsColorsChange, the last column filling the width when IsLastColumnFill.
        /// </summary>
        public static void FormatDgv(DataGridView dgv, bool LabelsStyle = false, bool EditColumn = false, bool IsColorsChange = false,
            bool IsLastColumnFill = false, int LabelStyle = 1, bool MultiSelect = false, RightToLeft RTL = RightToLeft.Yes)
        {
            dgv.RightToLeft = RTL;
            dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dgv.BackgroundColor = Color.White;
            dgv.RowHeadersVisible = false;
            dgv.AllowUserToAddRows = dgv.AllowUserToDeleteRows = false;
            dgv.ReadOnly = !EditColumn;
            dgv.MultiSelect = MultiSelect;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AllowUserToResizeColumns = dgv.AllowUserToOrderColumns = IsColorsChange || LabelsStyle;
            dgv.EnableHeadersVisualStyles = false;
            dgv.ColumnHeadersDefaultCellStyle.BackColor = LabelStyle == (int)ColumnHeader.LightBlue ? getColor(Colors.LightBlue) : getColor(0);
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgv.ColumnHeadersDefaultCellStyle.Font = coconFont[LabelsStyle ? 5 : 4];
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgv.DefaultCellStyle.Font = coconFont[4];
            dgv.DefaultCellStyle.SelectionBackColor = DGVColor.ToArgb() == 0 ? getColor(0, 40) : DGVColor;
            // The selected row's text is white on a dark selection colour (the option's default, Black).
            dgv.DefaultCellStyle.SelectionForeColor = dgv.DefaultCellStyle.SelectionBackColor.GetBrightness() < 0.5 ? Color.White : Color.Black;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = getColor(9, 60);
            if (IsLastColumnFill && dgv.Columns.Count > 0)
                // Mono finds no visible column in a grid that is not shown yet: the last column is taken then.
                (dgv.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None) ?? dgv.Columns[dgv.Columns.Count - 1]).AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        public static void FormatDgv(DataGridView dgv, bool LabelsStyle, bool EditColumn, bool IsColorsChange, bool IsLastColumnFill, ColumnHeader header)
        {
            FormatDgv(dgv, LabelsStyle, EditColumn, IsColorsChange, IsLastColumnFill, (int)header);
        }

        /// <summary>
        /// Lets rows be typed into a grid bound to a DataTable. Mono's DataGridView can't keep its own new row
        /// (AllowUserToAddRows) on a bound list: entering it, or ending its edit, removes that row, the current
        /// one, for the list's AddNew row. The removal moves the current cell (out of range when Enter ended
        /// the edit), and AddNew's position change moves it off the removed row, which Mono takes for leaving
        /// the new row: it cancels it and enters another, so a blank row is kept and typed ones are lost.
        /// The table keeps a blank last row instead, and gets the next one when that one is typed into.
        /// </summary>
        public static void DgvNewRow(DataGridView dgv)
        {
            dgv.AllowUserToAddRows = false;
            dgv.DataBindingComplete += (s, e) => ((System.Data.DataTable)dgv.DataSource).Rows.Add();
            dgv.CellBeginEdit += (s, e) => { if (e.RowIndex == dgv.Rows.Count - 1) ((System.Data.DataTable)dgv.DataSource).Rows.Add(); };
        }

        /// <summary>
        /// The text box effects of EffectsClass (focus colours, digits only for "0", decimals for
        /// "1" to "3"); without colors only the digit rules.
        /// </summary>
        public static void TextBox_Effects(TextBox I, string theType = "", bool colors = true)
        {
            if (colors) { Welcome.Globals.EffectsClass.TextBox_Effects(I, theType); return; }
            if (theType == "") return;
            I.KeyPress += (s, e) => e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != 8 && (theType == "0" || e.KeyChar != '.');
        }

        /// <summary>
        /// Gives the grid the user's saved layout: the width of each column (a share of the whole)
        /// and its place, a negative place hiding it.
        /// </summary>
        internal static void FormatDGVColumnsNew(DataGridView dgv, Classes.DgvFormat format)
        {
            List<double> widths = format.colsWidthsList;
            List<int> order = format.colsOrderList;
            for (int i = 0; i < dgv.Columns.Count; i++)
            {
                if (i < widths.Count && widths[i] > 0) dgv.Columns[i].FillWeight = (float)widths[i];
                if (i >= order.Count || order[i] == 0) continue;
                dgv.Columns[i].Visible = order[i] > 0;
                dgv.Columns[i].DisplayIndex = Math.Min(Math.Abs(order[i]) - 1, dgv.Columns.Count - 1);
            }
        }

        internal static void DgvFormatStyle(DataGridView dgv, string name)
        {
            FormatDGVColumnsNew(dgv, Classes.DgvFormat.retreive(name));
        }

        /// <summary>Saves the grid's layout for the user (see FormatDGVColumnsNew).</summary>
        internal static void StoreDgvStyle(DataGridView dgv, Classes.DgvFormat format)
        {
            double total = dgv.Columns.Cast<DataGridViewColumn>().Sum(c => (double)c.FillWeight);
            format.UserId = Global.UserParameter.CurrentUser?.UserId ?? 0;
            format.DgvString = string.Join(",", dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
            format.DgvSize = string.Join(",", dgv.Columns.Cast<DataGridViewColumn>().Select(c => Math.Round(c.FillWeight / total * 100.0, 2)));
            format.colsOrder = string.Join(",", dgv.Columns.Cast<DataGridViewColumn>().Select(c => (c.Visible ? 1 : -1) * (c.DisplayIndex + 1)));
            format.insert();
        }

        internal static void StoreDgvStyle(DataGridView dgv, string name, bool showMessage = true)
        {
            StoreDgvStyle(dgv, Classes.DgvFormat.retreive(name));
            if (showMessage && dgv.FindForm() != null)
                StatusBarStyle(dgv.Parent, "تم الحفظ بنجاح", false);
        }

        /// <summary>
        /// A right click on a column header opens the menu of the columns, to show or hide each
        /// (but those named in except, comma separated), and to save the layout under name.
        /// </summary>
        internal static void DgvCellMouseDownClicked(DataGridViewCellMouseEventArgs e, DataGridView dgv, string name, bool showMessage = true,
            string except = "", EventHandler changed = null)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex != -1) return;
            ContextMenuStrip menu = new ContextMenuStrip { RightToLeft = RightToLeft.Yes };
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (("," + except + ",").Contains("," + col.Name + ",")) continue;
                DataGridViewColumn c = col;
                ToolStripMenuItem item = new ToolStripMenuItem(c.HeaderText) { Checked = c.Visible, CheckOnClick = true };
                item.CheckedChanged += (s, a) => { c.Visible = item.Checked; changed?.Invoke(dgv, a); };
                menu.Items.Add(item);
            }
            menu.Items.Add(new ToolStripSeparator());
            menu.Items.Add("حفظ", null, (s, a) => StoreDgvStyle(dgv, name, showMessage));
            menu.Show(Cursor.Position);
        }

        /// <summary>Gives the visible columns widths in proportion to their longest text.</summary>
        public static void AutoFitColumnsWeighted(DataGridView dgv)
        {
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                if (!col.Visible) continue;
                int len = col.HeaderText.Length;
                foreach (DataGridViewRow r in dgv.Rows)
                    len = Math.Max(len, (r.Cells[col.Index].FormattedValue ?? "").ToString().Length);
                col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                col.FillWeight = Math.Max(1, len);
            }
        }

        /// <summary>Names the grid's columns by headers and lets them fill its width.</summary>
        public static void FillDgvFit(DataGridView dgv, string[] headers)
        {
            for (int i = 0; i < headers.Length && i < dgv.Columns.Count; i++)
                dgv.Columns[i].HeaderText = headers[i];
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>Takes the handlers off every text box of a row panel (before it is filled by code).</summary>
        public static void RemoveEventTextBoxes(Control P)
        {
            foreach (Control c in P.Controls)
            {
                if (c is TextBox)
                {
                    var events = typeof(System.ComponentModel.Component).GetProperty("Events", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    ((System.ComponentModel.EventHandlerList)events.GetValue(c, null)).Dispose();
                }
                RemoveEventTextBoxes(c);
            }
        }

        /// <summary>The home screen's picture (ConfigFiles\home.txt): SystemFiles\V-Imgs\home.png filling PP.</summary>
        public static void putVerticalBoxesImage(Panel PP)
        {
            PP.BackgroundImage = LoadImage("SystemFiles/V-Imgs/home.png");
            PP.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>The customer's logo (ConfigFiles\logo.txt): SystemFiles\V-Imgs\logo.png at PP's bottom left.</summary>
        public static void putLogo(Panel PP)
        {
            Image img = LoadImage("SystemFiles/V-Imgs/logo.png");
            if (img == null) return;
            PictureBox PB = new PictureBox { Image = img, SizeMode = PictureBoxSizeMode.Zoom, Size = new Size(150, 100), BackColor = Color.Transparent };
            PB.Location = new Point(10, PP.Height - PB.Height - 10);
            PB.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            PP.Controls.Add(PB);
        }

        static Image LoadImage(string file)
        {
            if (!System.IO.File.Exists(file)) return null;
            using (var s = System.IO.File.OpenRead(file)) return new Bitmap(Image.FromStream(s));
        }
    }
}
