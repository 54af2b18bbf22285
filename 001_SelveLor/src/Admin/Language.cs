/*
 * Edits the word list of one language in a table. Picking a language in the combo box loads its
 * words. Pressing Enter in the search box either filters those words or reloads them. Save first
 * deletes the IDs the table has marked as removed. It then checks every remaining row for a
 * repeated word ID or word index and inserts the rows tagged "S", turning failed rows red. After
 * every save, whatever the outcome, the shared language table is refilled through
 * Word.Fill_LanguageTable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Tables.Language;
using SelveLor.Welcome.Globals;

namespace SelveLor.Admin
{
    public class Language : Form
    {
        private Style.CustomButton btn_Save;
        private Style.CustomButton btn_Back;
        private SelveLor.Tables.TableControl table;
        /// <summary>
        /// Outer panel that holds every other control and receives the status bar message shown
        /// after a save.
        /// </summary>
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.Panel P2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmb_Lang;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        public Language()
        {
            InitializeComponent();

            #region newDesign.
            // The three global word tables are emptied when the form opens; btn_Save_Click calls
            // Word.Fill_LanguageTable after each save.
            GlobalVars.langTableAr.Clear();
            GlobalVars.langTableEng.Clear();
            GlobalVars.langTableHe.Clear();
            Style.ControlsStyle.PanelBackground(PP, 0, 4);
            Style.ControlsStyle.PanelBackground(P1, 1, 4);
            Style.ControlsStyle.PanelBackground(P2, 1, 4);

            // The table is sized to P1 less 10 pixels of height. It has to exist before the combo
            // box selection below, because that selection fills it with rows.
            table = new Tables.TableControl(P1.Width, P1.Height - 10, 40, 0, "Language");
            table.Location = new System.Drawing.Point(0, 0);
            P1.Controls.Add(table);
            table.SetHeader(new Tables.Language.Header());

            // Setting the index fires cmb_Lang_SelectedIndexChanged, which is wired in
            // InitializeComponent, so the first language's words load here.
            this.cmb_Lang.SelectedIndex = 0;

            #endregion newDesign.
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Deletion runs before any row is checked and stays done if a later row fails.
            // DeletedIDs is cleared only after a save with no failure, so the next save sends the
            // same IDs again.
            Word.DeleteByIDs(table.DeletedIDs.ToString());
            List<string> lstWordIDs = new List<string>();
            List<string> lstWordIndexes = new List<string>();
            int fIndex = -1;
            int toShowIndex = 0;
            bool fail = false;
            Word word = null;

            // Rows tagged "D" or "N" are skipped entirely and rows tagged "S" are inserted. Any
            // other row, including one with no tag, still takes part in the duplicate checks. For
            // example, rows with IDs 5, 7, 5 turn the third row red.
            foreach (item row in table.Rows)
            {
                fIndex++;
                if (row.Tag != null && (row.Tag.ToString().Equals("D") || row.Tag.ToString().Equals("N")))
                    continue;

                word = null;
                // A row with a repeated ID is rejected before its index is recorded, so its index
                // cannot block later rows.
                if (lstWordIDs.Contains(row.GetWordId()))
                {
                    fail = true;
                    row.BackColor = System.Drawing.Color.Red;
                    toShowIndex = fIndex < toShowIndex ? fIndex : toShowIndex;
                    continue;
                }
                else
                {
                    lstWordIDs.Add(row.GetWordId());
                }

                if (lstWordIndexes.Contains(row.GetWordIndex()))
                {
                    fail = true;
                    row.BackColor = System.Drawing.Color.Red;
                    toShowIndex = fIndex < toShowIndex ? fIndex : toShowIndex;
                    continue;
                }
                else
                {
                    lstWordIndexes.Add(row.GetWordIndex());
                }

                if (row.Tag != null && row.Tag.ToString() == "S")
                {
                    word = row.GetWord();
                    // The language ID is the combo index plus one: Arabic at index 0 saves as 1
                    // and English at index 1 saves as 2.
                    word.LanguageID = this.cmb_Lang.SelectedIndex + 1;
                    // A failed insert leaves the row's ID and index in the lists, so later rows
                    // with the same values are still flagged.
                    if (!word.Insert())
                    {
                        fail = true;
                        row.BackColor = System.Drawing.Color.Red;
                        toShowIndex = fIndex < toShowIndex ? fIndex : toShowIndex;
                        continue;
                    }
                    else
                    {
                        row.MakeItSaved();
                    }
                }
            }
            // The two status calls use the same position and size arguments and differ only in the
            // message and the boolean, which is true on failure.
            if (fail)
            {
                Style.ControlsStyle.StatusBarStyle(PP, "لم يتم الحفظ", true, 20, 850, 60, 488, 2000);
                table.ToshowIndex(toShowIndex);
            }
            else
            {
                Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000);
                table.DeletedIDs.Clear();
                table.ToshowIndex(0);
            }
            // This runs after both outcomes and uses GlobalVars.languageID, which is separate from
            // the language being edited in cmb_Lang.
            Word.Fill_LanguageTable(GlobalVars.languageID);
        }

        private void cmb_Lang_SelectedIndexChanged(object sender, EventArgs e)
        {
            table.ClearAllRows();
            
            // All rows are replaced with the chosen language's words, using the same
            // index-plus-one mapping as saving.
            table.SetDataSource(Word.GetAll(this.cmb_Lang.SelectedIndex + 1));

            // The search box is emptied so it shows no filter text over the freshly loaded rows.
            if (!string.IsNullOrWhiteSpace(this.txtSearch.Text))
            {
                txtSearch.Text = "";
            }
        }

        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // '\r' is the Enter key. An empty or whitespace-only box reloads the full list for the
            // selected language instead of searching.
            if (e.KeyChar == '\r')
            {
                if (string.IsNullOrWhiteSpace(txtSearch.Text))
                {
                    this.cmb_Lang_SelectedIndexChanged(cmb_Lang, null);
                }
                else
                {
                    table.Search(txtSearch.Text);
                }
            }
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.btn_Save = new Style.CustomButton();
            this.btn_Back = new Style.CustomButton();
            this.P2 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmb_Lang = new System.Windows.Forms.ComboBox();
            this.P1 = new System.Windows.Forms.Panel();
            this.PP.SuspendLayout();
            this.P2.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.btn_Save);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.P2);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Save.color = 1;
            this.btn_Save.Enable = true;
            this.btn_Save.Icon = global::SelveLor.Properties.Resources.FunSave;
            this.btn_Save.labelText = "حفظ";
            this.btn_Save.Location = new System.Drawing.Point(814, 488);
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.Size = new System.Drawing.Size(60, 60);
            this.btn_Save.TabIndex = 5;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(744, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 4;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // P2
            // 
            this.P2.Controls.Add(this.label2);
            this.P2.Controls.Add(this.txtSearch);
            this.P2.Controls.Add(this.label1);
            this.P2.Controls.Add(this.cmb_Lang);
            this.P2.Location = new System.Drawing.Point(12, 423);
            this.P2.Name = "P2";
            this.P2.Size = new System.Drawing.Size(862, 59);
            this.P2.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(366, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "بحث";
            // 
            // txtSearch
            // 
            this.txtSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearch.Location = new System.Drawing.Point(18, 16);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(329, 26);
            this.txtSearch.TabIndex = 2;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(807, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(27, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "اللغة";
            // 
            // cmb_Lang
            // 
            this.cmb_Lang.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Lang.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmb_Lang.FormattingEnabled = true;
            this.cmb_Lang.Items.AddRange(new object[] {
            "العربية",
            "English"});
            this.cmb_Lang.Location = new System.Drawing.Point(631, 16);
            this.cmb_Lang.Name = "cmb_Lang";
            this.cmb_Lang.Size = new System.Drawing.Size(161, 28);
            this.cmb_Lang.TabIndex = 0;
            this.cmb_Lang.SelectedIndexChanged += new System.EventHandler(this.cmb_Lang_SelectedIndexChanged);
            // 
            // P1
            // 
            this.P1.Location = new System.Drawing.Point(12, 12);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(862, 400);
            this.P1.TabIndex = 1;
            // 
            // Language
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(930, 588);
            this.Controls.Add(this.PP);
            this.Name = "Language";
            this.Text = "Language";
            this.PP.ResumeLayout(false);
            this.P2.ResumeLayout(false);
            this.P2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
