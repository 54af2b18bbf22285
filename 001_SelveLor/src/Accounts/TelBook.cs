/*
 * Shows notes, accounts or attachments in a read-only grid, chosen by the string passed to the
 * constructor, and opens tabs on the home form to add or edit entries. refreshDataGridView picks
 * the query and the column weights from the stored type. Typing in the name or phone box stores
 * the trimmed text in name and tel, which only the accounts query reads, and then refreshes the
 * grid. The panel's Paint handler also refreshes the grid, and on its first run it builds two
 * group searchers and hides the second group row. Right-clicking a selected row offers to edit it
 * or to append phone numbers to a shared list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

namespace SelveLor.Accounts
{
    public class TelBook : Form
    {
        /// <summary>
        /// These are the three values accepted for the constructor's type argument. Any other
        /// string matches no branch, so the grid is bound to null and the column tweaks fail inside
        /// the empty catch.
        /// </summary>
        public static readonly string notes = "notes";
        public static readonly string accounts = "accounts";
        public static readonly string attachments = "files";

        private DataGridView gridView;
        private GroupBox groupBox1;
        private TextBox txt_searchName;
        public Panel PP;
        private Label IMGLBL2;
        private PictureBox IMGBTN2;
        private Label IMGLBL1;
        private PictureBox IMGBTN1;
        private Label LBLNAME;
        private Label LBLADR;
        private TextBox txt_searchAddress;
        private Label LBLTEL;
        private TextBox txt_searchTel;
        private ComboBox comboSearch;
        private Label LBL2GRP;
        private TextBox txt_searchGRP2;
        private Label LBL1GRP;
        private TextBox txt_searchGRP1;
        private Label GRP1_ID;
        private Label GRP2_ID;

        /// <summary>
        /// Replaced on every refresh by the query that fits the current type.
        /// </summary>
        DataTable dataTable = null;
        string type = "";

        /// <summary>
        /// Filters passed to the accounts query, updated by the search text boxes.
        /// </summary>
        string name = "";
        string tel = "";

        /// <summary>
        /// Guards the one-time searcher setup in PP_Paint.
        /// </summary>
        bool isNotFirstTime = false;
        /// <summary>
        /// Tracks whether the second group row is shown, so each show or hide shift of 15 pixels is
        /// applied once per change.
        /// </summary>
        bool grp2RowShown = false;
        /// <summary>
        /// Row captured on right-click, because EditAccount_Click runs later from the menu and has
        /// no row of its own.
        /// </summary>
        int EditAccountRowIndex = 0;

        private IContainer components = null;

        public TelBook(string type)
        {
            InitializeComponent();

            gridView.RowHeadersVisible = false;
            gridView.AllowUserToAddRows = false;
            gridView.ReadOnly = true;
            gridView.RightToLeft = RightToLeft.Yes;
            gridView.AllowUserToDeleteRows = false;
            gridView.AllowUserToResizeColumns = false;
            gridView.AllowUserToResizeRows = false;
            gridView.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            gridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // إختيار صف واحد
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // توزيع الأعمدة أوتوماتيكياً
            gridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

            // Matches controls by type name, so every TextBox inside groupBox1 gets the shared
            // effects.
            for (int i = 0; i < groupBox1.Controls.Count; i++)
            {
                if (groupBox1.Controls[i].GetType().ToString().EndsWith("TextBox"))
                {
                    Welcome.Globals.EffectsClass.TextBox_Effects((TextBox)groupBox1.Controls[i], "");
                }
            }

            // The designer adds two items to comboSearch, so index 0 is always valid here.
            comboSearch.SelectedIndex = 0;

            this.type = type;

            // Only notes and attachments relabel the add button; accounts keeps the designer's tag
            // and texts.
            if (type.Equals(notes))
            {
                IMGBTN2.Tag = "timer";
                groupBox1.Text = "بحث في التذكيرات";
                IMGLBL2.Text = "إضافة تذكير";
            }
            else if (type.Equals(attachments))
            {
                IMGBTN2.Tag = "files";
                groupBox1.Text = "بحث في الملفات";
                IMGLBL2.Text = "إضافة ملف";
            }

            Welcome.Globals.EffectsClass.IMGBTN_Effects(IMGBTN1, 1, IMGLBL1);
            Welcome.Globals.EffectsClass.IMGBTN_Effects(IMGBTN2, 2, IMGLBL2);
        }

        /// <summary>
        /// Rebinds the grid from a fresh table for the current type, then sizes columns by relative
        /// FillWeight.
        /// </summary>
        private void refreshDataGridView()
        {
            if (type.Equals(notes))
            {
                dataTable = Classes.Notification.AllNotes();
            }
            else if (type.Equals(accounts))
            {
                dataTable = Classes.Accounts.FindNames(name, tel, "");
            }
            else if (type.Equals(attachments))
            {
                dataTable = Classes.Attachments.AllFiles();
            }

            // Clearing the source first drops the columns generated for the previous table before
            // the new one is bound.
            gridView.DataSource = null;
            gridView.DataSource = dataTable;

            // In Fill mode the weights are ratios. For accounts they sum to 1, so the name column
            // is 0.4375/0.125 = 3.5 times as wide as column 0. Notes and attachments hide column
            // 0. Any missing column index throws into the empty catch.
            try
            {
                if (type.Equals(notes))
                {
                    gridView.Columns[0].Visible = false;
                    gridView.Columns[1].FillWeight = 0.4f;
                    gridView.Columns[2].FillWeight = 0.2f;
                    gridView.Columns[3].FillWeight = 0.2f;
                    gridView.Columns[4].FillWeight = 0.2f;
                }
                else if (type.Equals(accounts))
                {
                    gridView.Columns[0].FillWeight = 0.125f;
                    gridView.Columns[1].FillWeight = 0.4375f;
                    gridView.Columns[2].FillWeight = 0.21875f;
                    gridView.Columns[3].FillWeight = 0.21875f;

                }
                else if (type.Equals(attachments))
                {
                    gridView.Columns[0].Visible = false;
                    gridView.Columns[1].FillWeight = 0.4f;
                    gridView.Columns[2].FillWeight = 0.2f;
                    gridView.Columns[3].FillWeight = 0.2f;
                }
            }
            catch
            {
            }
        }

        private void txt_search_TextChanged(object sender, EventArgs e)
        {
            name = txt_searchName.Text.Trim();
            tel = txt_searchTel.Text.Trim();

            refreshDataGridView();
        }

        /// <summary>
        /// Row -1 is the header row. Column 0 supplies the ID for the tab key and column 1 supplies
        /// the tab title, such as "account_" plus the ID.
        /// </summary>
        private void gridView_names_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            DataGridView gridView = (DataGridView)sender;
            string ID = gridView.Rows[e.RowIndex].Cells[0].Value.ToString();


            if (type.Equals(notes))
            {
                Welcome.StartForm.myHome.TabMethod("new", "note_" + ID, "تعديل تذكير '" + gridView.Rows[e.RowIndex].Cells[1].Value.ToString() + "'");
            }
            else if (type.Equals(accounts))
            {
                Welcome.StartForm.myHome.TabMethod("new", "account_" + ID, gridView.Rows[e.RowIndex].Cells[1].Value.ToString());

            }
            else if (type.Equals(attachments))
            {
                Welcome.StartForm.myHome.TabMethod("new", "attachment_" + ID, "تعديل ملف '" + gridView.Rows[e.RowIndex].Cells[1].Value.ToString() + "'");

            }

        }

        private void ALL_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Runs on every repaint of PP, so the grid is re-queried each time the panel paints, not
        /// only once.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            refreshDataGridView();
            if (!isNotFirstTime)
            {
                Classes.A_Searcher group2Searcher = new Classes.A_Searcher(groupBox1, PP, txt_searchGRP2, GRP2_ID, GRP2_ID, txt_searchName,
                    "Group", 3, 3, 0, false, false, true, false, null, null, null, null);
                // This moves every control down 15 pixels while grp2RowShown stays false, so a
                // later show moves them back to their designer positions.
                comboSearch_Visable(false);

                isNotFirstTime = true;
                txt_searchName.Focus();

                Classes.A_Searcher group1Searcher = new Classes.A_Searcher(groupBox1, PP, txt_searchGRP1, GRP1_ID, GRP1_ID, comboSearch,
                    "Group", 3, 3, 0, false, false, true, false, null, null, null, null);
            }
        }

        /// <summary>
        /// Reuses the name handler, which ignores its arguments, so both boxes update both filters.
        /// </summary>
        private void txt_searchTel_TextChanged(object sender, EventArgs e)
        {
            txt_search_TextChanged(null, null);


        }

        /// <summary>
        /// Shifts every control in groupBox1, hidden ones included, by 15 pixels. Calls must
        /// alternate: hiding then showing returns each Top to its start, but two hides in a row
        /// push the controls 30 pixels down.
        /// </summary>
        private void comboSearch_Visable(bool vis)
        {
            if (vis)
            {
                txt_searchGRP2.Visible = true;
                LBL2GRP.Visible = true;
                GRP2_ID.Visible = true;
                for (int i = 0; i < groupBox1.Controls.Count; i++)
                    groupBox1.Controls[i].Top -= 15;
            }
            else
            {
                txt_searchGRP2.Visible = false;
                LBL2GRP.Visible = false;
                GRP2_ID.Visible = false;
                for (int i = 0; i < groupBox1.Controls.Count; i++)
                    groupBox1.Controls[i].Top += 15;
            }
        }

        /// <summary>
        /// Notes get no menu. For other types a right-click on a selected row builds a fresh menu
        /// on each click.
        /// </summary>
        private void gridView_names_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            if (type.Equals(notes))
            { }
            else
            {
                if (gridView.Rows[e.RowIndex].Selected && e.Button == MouseButtons.Right)
                {
                    ContextMenuStrip cms = new ContextMenuStrip();
                    cms.Font = Style.ControlsStyle.coconFont[3];
                    cms.RightToLeft = RightToLeft.Yes;

                    // With several rows selected, editing is left out because only one row index
                    // can be stored.
                    if (gridView.SelectedRows.Count > 1)
                    {
                        cms.Items.Add("نقل إلى الرسائل");
                        cms.Items[0].Click += new EventHandler(MovetoSMS_Click);
                    }
                    else
                    {
                        cms.Items.Add("تعديل الحساب");
                        cms.Items[0].Click += new EventHandler(EditAccount_Click);

                        EditAccountRowIndex = e.RowIndex;

                        cms.Items.Add("-");

                        cms.Items.Add("نقل إلى الرسائل");
                        // Index 2, because the separator added above sits at index 1.
                        cms.Items[2].Click += new EventHandler(MovetoSMS_Click);

                    }
                    // Cursor.Position is in screen coordinates, so it is converted into grid
                    // coordinates for Show.
                    cms.Show(gridView, gridView.PointToClient(Cursor.Position));
                }
            }
        }

        private void EditAccount_Click(object sender, EventArgs e)
        {
            // Replays the double-click on column 0 of the stored row, so editing opens the same
            // tab.
            gridView_names_CellDoubleClick(gridView, new
                DataGridViewCellEventArgs(0, EditAccountRowIndex));
        }

        private void MovetoSMS_Click(object sender, EventArgs e)
        {
            // Appends column 2 of each selected row plus a newline to the shared list. Nothing is
            // deduplicated, so choosing the command twice adds the numbers twice.
            for (int i = 0; i < gridView.SelectedRows.Count; i++)
                Welcome.Globals.GlobalTransfer.NumbersList +=
                    gridView.SelectedRows[i].Cells[2].Value.ToString() + Environment.NewLine;
        }

        private void TelBook_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// An empty GRP1_ID hides the and/or combo and the second group row; any text shows them.
        /// The grp2RowShown check keeps a repeated show or hide from shifting the controls again.
        /// </summary>
        private void GRP1_ID_TextChanged(object sender, EventArgs e)
        {
            if (GRP1_ID.Text.Trim().Equals(""))
            {
                comboSearch.Visible = false;
                if (grp2RowShown)
                {
                    comboSearch_Visable(false);
                    grp2RowShown = false;
                }
            }
            else
            {
                comboSearch.Visible = true;
                if (!grp2RowShown)
                {
                    comboSearch_Visable(true);
                    grp2RowShown = true;
                }
            }
        }

        /// <summary>
        /// Opens a tab for a new entry; the key passed depends on the type.
        /// </summary>
        private void IMGBTN2_Click(object sender, EventArgs e)
        {
            if (type.Equals(notes))
            {
                Welcome.StartForm.myHome.TabMethod("new", "note", "إضافة تذكير جديد");
            }
            else if (type.Equals(accounts))
            {
                Welcome.StartForm.myHome.TabMethod("new", "Account_0_", "حساب جديد");
            }
            else if (type.Equals(attachments))
            {
                Welcome.StartForm.myHome.TabMethod("new", "attachment", "إضافة ملف جديد");
            }
        }

        /// <summary>
        /// Asks the home form to close the current tab.
        /// </summary>
        private void IMGBTN1_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose(false, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Only the name box, phone box, GRP1_ID, the grid, the two image
        /// buttons, PP's Paint and Load have handlers wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.PP = new Panel();
            this.IMGLBL1 = new Label();
            this.IMGBTN1 = new PictureBox();
            this.IMGLBL2 = new Label();
            this.IMGBTN2 = new PictureBox();
            this.groupBox1 = new GroupBox();
            this.GRP2_ID = new Label();
            this.GRP1_ID = new Label();
            this.comboSearch = new ComboBox();
            this.LBL2GRP = new Label();
            this.txt_searchGRP2 = new TextBox();
            this.LBL1GRP = new Label();
            this.txt_searchGRP1 = new TextBox();
            this.LBLADR = new Label();
            this.txt_searchAddress = new TextBox();
            this.LBLTEL = new Label();
            this.txt_searchTel = new TextBox();
            this.LBLNAME = new Label();
            this.txt_searchName = new TextBox();
            this.gridView = new DataGridView();
            this.PP.SuspendLayout();
            ((ISupportInitialize)(this.IMGBTN1)).BeginInit();
            ((ISupportInitialize)(this.IMGBTN2)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = Color.White;
            this.PP.Controls.Add(this.IMGLBL1);
            this.PP.Controls.Add(this.IMGBTN1);
            this.PP.Controls.Add(this.IMGLBL2);
            this.PP.Controls.Add(this.IMGBTN2);
            this.PP.Controls.Add(this.groupBox1);
            this.PP.Controls.Add(this.gridView);
            this.PP.Location = new Point(0, 0);
            this.PP.Margin = new Padding(0);
            this.PP.Name = "PP";
            this.PP.Size = new Size(900, 568);
            this.PP.TabIndex = 2;
            this.PP.Paint += new PaintEventHandler(this.PP_Paint);
            // 
            // IMGLBL1
            // 
            this.IMGLBL1.Location = new Point(206, 532);
            this.IMGLBL1.Name = "IMGLBL1";
            this.IMGLBL1.Size = new Size(90, 17);
            this.IMGLBL1.TabIndex = 23;
            this.IMGLBL1.Text = "رجوع للخلف";
            this.IMGLBL1.TextAlign = ContentAlignment.TopCenter;
            // 
            // IMGBTN1
            // 
            this.IMGBTN1.Cursor = Cursors.Hand;
            this.IMGBTN1.Location = new Point(229, 485);
            this.IMGBTN1.Name = "IMGBTN1";
            this.IMGBTN1.Size = new Size(46, 46);
            this.IMGBTN1.TabIndex = 22;
            this.IMGBTN1.TabStop = false;
            this.IMGBTN1.Tag = "back";
            this.IMGBTN1.Click += new EventHandler(this.IMGBTN1_Click);
            // 
            // IMGLBL2
            // 
            this.IMGLBL2.Location = new Point(119, 532);
            this.IMGLBL2.Name = "IMGLBL2";
            this.IMGLBL2.Size = new Size(90, 17);
            this.IMGLBL2.TabIndex = 21;
            this.IMGLBL2.Text = "إضافة حساب";
            this.IMGLBL2.TextAlign = ContentAlignment.TopCenter;
            // 
            // IMGBTN2
            // 
            this.IMGBTN2.Cursor = Cursors.Hand;
            this.IMGBTN2.Location = new Point(140, 485);
            this.IMGBTN2.Name = "IMGBTN2";
            this.IMGBTN2.Size = new Size(46, 46);
            this.IMGBTN2.TabIndex = 20;
            this.IMGBTN2.TabStop = false;
            this.IMGBTN2.Tag = "nameadd";
            this.IMGBTN2.Click += new EventHandler(this.IMGBTN2_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.GRP2_ID);
            this.groupBox1.Controls.Add(this.GRP1_ID);
            this.groupBox1.Controls.Add(this.comboSearch);
            this.groupBox1.Controls.Add(this.LBL2GRP);
            this.groupBox1.Controls.Add(this.txt_searchGRP2);
            this.groupBox1.Controls.Add(this.LBL1GRP);
            this.groupBox1.Controls.Add(this.txt_searchGRP1);
            this.groupBox1.Controls.Add(this.LBLADR);
            this.groupBox1.Controls.Add(this.txt_searchAddress);
            this.groupBox1.Controls.Add(this.LBLTEL);
            this.groupBox1.Controls.Add(this.txt_searchTel);
            this.groupBox1.Controls.Add(this.LBLNAME);
            this.groupBox1.Controls.Add(this.txt_searchName);
            this.groupBox1.Location = new Point(50, 23);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.RightToLeft = RightToLeft.Yes;
            this.groupBox1.Size = new Size(801, 163);
            this.groupBox1.TabIndex = 18;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "بحث في جهات الاتصال";
            // 
            // GRP2_ID
            // 
            this.GRP2_ID.BorderStyle = BorderStyle.FixedSingle;
            this.GRP2_ID.Location = new Point(188, 123);
            this.GRP2_ID.Name = "GRP2_ID";
            this.GRP2_ID.Size = new Size(56, 25);
            this.GRP2_ID.TabIndex = 38;
            this.GRP2_ID.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // GRP1_ID
            // 
            this.GRP1_ID.BorderStyle = BorderStyle.FixedSingle;
            this.GRP1_ID.Location = new Point(188, 92);
            this.GRP1_ID.Name = "GRP1_ID";
            this.GRP1_ID.Size = new Size(56, 25);
            this.GRP1_ID.TabIndex = 37;
            this.GRP1_ID.TextAlign = ContentAlignment.MiddleLeft;
            this.GRP1_ID.TextChanged += new EventHandler(this.GRP1_ID_TextChanged);
            // 
            // comboSearch
            // 
            this.comboSearch.BackColor = Color.FromArgb(224, 224, 224);
            this.comboSearch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboSearch.FlatStyle = FlatStyle.Flat;
            this.comboSearch.FormattingEnabled = true;
            this.comboSearch.Items.AddRange(new object[] {
            "و",
            "أو"});
            this.comboSearch.Location = new Point(581, 123);
            this.comboSearch.Name = "comboSearch";
            this.comboSearch.Size = new Size(46, 21);
            this.comboSearch.TabIndex = 5;
            this.comboSearch.Visible = false;
            // 
            // LBL2GRP
            // 
            this.LBL2GRP.BorderStyle = BorderStyle.FixedSingle;
            this.LBL2GRP.Location = new Point(509, 123);
            this.LBL2GRP.Name = "LBL2GRP";
            this.LBL2GRP.Size = new Size(66, 25);
            this.LBL2GRP.TabIndex = 35;
            this.LBL2GRP.Text = "مجموعة";
            this.LBL2GRP.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_searchGRP2
            // 
            this.txt_searchGRP2.BorderStyle = BorderStyle.FixedSingle;
            this.txt_searchGRP2.Location = new Point(250, 123);
            this.txt_searchGRP2.Name = "txt_searchGRP2";
            this.txt_searchGRP2.Size = new Size(253, 20);
            this.txt_searchGRP2.TabIndex = 6;
            // 
            // LBL1GRP
            // 
            this.LBL1GRP.BorderStyle = BorderStyle.FixedSingle;
            this.LBL1GRP.Location = new Point(509, 92);
            this.LBL1GRP.Name = "LBL1GRP";
            this.LBL1GRP.Size = new Size(118, 25);
            this.LBL1GRP.TabIndex = 33;
            this.LBL1GRP.Text = "ينتمي إلى مجموعة ";
            this.LBL1GRP.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_searchGRP1
            // 
            this.txt_searchGRP1.BorderStyle = BorderStyle.FixedSingle;
            this.txt_searchGRP1.Location = new Point(250, 92);
            this.txt_searchGRP1.Name = "txt_searchGRP1";
            this.txt_searchGRP1.Size = new Size(253, 20);
            this.txt_searchGRP1.TabIndex = 4;
            // 
            // LBLADR
            // 
            this.LBLADR.BorderStyle = BorderStyle.FixedSingle;
            this.LBLADR.Location = new Point(333, 61);
            this.LBLADR.Name = "LBLADR";
            this.LBLADR.Size = new Size(70, 25);
            this.LBLADR.TabIndex = 31;
            this.LBLADR.Text = "العنوان";
            this.LBLADR.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_searchAddress
            // 
            this.txt_searchAddress.BorderStyle = BorderStyle.FixedSingle;
            this.txt_searchAddress.Location = new Point(188, 61);
            this.txt_searchAddress.Name = "txt_searchAddress";
            this.txt_searchAddress.Size = new Size(139, 20);
            this.txt_searchAddress.TabIndex = 3;
            // 
            // LBLTEL
            // 
            this.LBLTEL.BorderStyle = BorderStyle.FixedSingle;
            this.LBLTEL.Location = new Point(557, 61);
            this.LBLTEL.Name = "LBLTEL";
            this.LBLTEL.Size = new Size(70, 25);
            this.LBLTEL.TabIndex = 29;
            this.LBLTEL.Text = "الهاتف";
            this.LBLTEL.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_searchTel
            // 
            this.txt_searchTel.BorderStyle = BorderStyle.FixedSingle;
            this.txt_searchTel.Location = new Point(412, 61);
            this.txt_searchTel.Name = "txt_searchTel";
            this.txt_searchTel.Size = new Size(139, 20);
            this.txt_searchTel.TabIndex = 2;
            this.txt_searchTel.TextChanged += new EventHandler(this.txt_searchTel_TextChanged);
            // 
            // LBLNAME
            // 
            this.LBLNAME.BorderStyle = BorderStyle.FixedSingle;
            this.LBLNAME.Location = new Point(557, 30);
            this.LBLNAME.Name = "LBLNAME";
            this.LBLNAME.Size = new Size(70, 25);
            this.LBLNAME.TabIndex = 27;
            this.LBLNAME.Text = "الاسم";
            this.LBLNAME.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_searchName
            // 
            this.txt_searchName.BorderStyle = BorderStyle.FixedSingle;
            this.txt_searchName.Location = new Point(188, 30);
            this.txt_searchName.Name = "txt_searchName";
            this.txt_searchName.Size = new Size(363, 20);
            this.txt_searchName.TabIndex = 1;
            this.txt_searchName.TextChanged += new EventHandler(this.txt_search_TextChanged);
            // 
            // gridView
            // 
            this.gridView.BackgroundColor = Color.White;
            this.gridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Location = new Point(50, 198);
            this.gridView.Name = "gridView";
            this.gridView.Size = new Size(801, 272);
            this.gridView.TabIndex = 12;
            this.gridView.CellDoubleClick += new DataGridViewCellEventHandler(this.gridView_names_CellDoubleClick);
            this.gridView.CellMouseDown += new DataGridViewCellMouseEventHandler(this.gridView_names_CellMouseDown);
            // 
            // TelBook
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(971, 621);
            this.Controls.Add(this.PP);
            this.Name = "TelBook";
            this.Text = "TelBook";
            this.Load += new EventHandler(this.TelBook_Load);
            this.PP.ResumeLayout(false);
            ((ISupportInitialize)(this.IMGBTN1)).EndInit();
            ((ISupportInitialize)(this.IMGBTN2)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
