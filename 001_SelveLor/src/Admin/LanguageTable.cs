using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Tables
{
    /// <summary>
    /// A table of editable rows under a header, as Admin.Language shows the words (table word): the
    /// rows of a data source, then a blank row that a new entry starts. The ids of the saved rows that
    /// are deleted or changed gather in DeletedIDs (quoted, comma separated) until they are deleted.
    /// </summary>
    public class TableControl : Panel
    {
        readonly int rowHeight, gap;
        Control header;
        public readonly List<Language.item> Rows = new List<Language.item>();
        public readonly StringBuilder DeletedIDs = new StringBuilder();

        public TableControl(int width, int height, int rowHeight, int gap, string name)
        {
            Name = name;
            Size = new Size(width, height);
            AutoScroll = true;
            this.rowHeight = rowHeight;
            this.gap = gap;
        }

        public void SetHeader(Control header)
        {
            this.header = header;
            header.Width = Width - 25;
            Controls.Add(header);
        }

        /// <summary>The rows of the table (columns WordId, WordIndex, WordString), then a blank row.</summary>
        public void SetDataSource(DataTable table)
        {
            if (table != null)
                foreach (DataRow r in table.Rows)
                    AddRow(r["WordId"].ToString(), r["WordIndex"].ToString(), r["WordString"].ToString());
            AddRow(null, "", "");
        }

        void AddRow(string id, string index, string text)
        {
            var row = new Language.item(this, id, index, text) { Width = Width - 25, Height = rowHeight };
            Rows.Add(row);
            Controls.Add(row);
            Arrange();
        }

        /// <summary>Typing in the blank row makes it an entry and adds the next blank row.</summary>
        internal void RowStarted(Language.item row)
        {
            if (row == Rows.Last()) AddRow(null, "", "");
        }

        /// <summary>Keeps the id of a saved row that is deleted or changed, to delete it on saving.</summary>
        internal void Forget(string id)
        {
            DeletedIDs.Append(DeletedIDs.Length == 0 ? "" : ",").Append("'").Append(id.Replace("'", "''")).Append("'");
        }

        void Arrange()
        {
            int top = (header?.Height ?? 0) + AutoScrollPosition.Y;
            // While the table is not shown yet, its rows count as hidden too: all are laid.
            foreach (Control row in Rows.Where(r => r.Visible || !Visible))
            {
                row.Top = top;
                top += rowHeight + gap;
            }
        }

        public void ClearAllRows()
        {
            Rows.ForEach(r => { Controls.Remove(r); r.Dispose(); });
            Rows.Clear();
            DeletedIDs.Clear();
        }

        /// <summary>Shows only the rows whose id, index or text holds the text.</summary>
        public void Search(string text)
        {
            foreach (var row in Rows.Where(r => !"D".Equals(r.Tag)))
                row.Visible = (row.GetWordId() + row.GetWordIndex() + row.GetWord().WordString).Contains(text);
            Arrange();
        }

        /// <summary>Scrolls to the row at the index of Rows.</summary>
        public void ToshowIndex(int index)
        {
            if (index >= 0 && index < Rows.Count && Rows[index].Visible) ScrollControlIntoView(Rows[index]);
        }

        internal void Removed() => Arrange();
    }
}

namespace SelveLor.Tables.Language
{
    /// <summary>The titles of the words' columns.</summary>
    public class Header : Panel
    {
        public Header()
        {
            Height = 30;
            BackColor = Style.ControlsStyle.getColor(0);
            string[] titles = { "الرقم", "الفهرس", "الكلمة" };
            for (int i = 0; i < titles.Length; i++)
                Controls.Add(new Label { Text = titles[i], ForeColor = Color.White, TextAlign = ContentAlignment.MiddleCenter, Bounds = new Rectangle(i * 200, 5, 190, 20) });
        }
    }

    /// <summary>
    /// One word of the table: its id, index and text, and a button that deletes it. Tag is "" for a
    /// saved word, "S" for one to save, "N" for the blank row and "D" for a deleted one.
    /// </summary>
    public class item : Panel
    {
        readonly TableControl table;
        readonly TextBox txt_Id = new TextBox(), txt_Index = new TextBox(), txt_String = new TextBox();
        string savedId;

        public item(TableControl table, string id, string index, string text)
        {
            this.table = table;
            savedId = id;
            Tag = id == null ? "N" : "";
            txt_Id.Text = id ?? "";
            txt_Index.Text = index;
            txt_String.Text = text;
            TextBox[] boxes = { txt_Id, txt_Index, txt_String };
            for (int i = 0; i < boxes.Length; i++)
            {
                boxes[i].Bounds = new Rectangle(i * 200, 8, 190, 24);
                boxes[i].TextChanged += Changed;
                Controls.Add(boxes[i]);
            }
            Button delete = new Button { Text = "حذف", Bounds = new Rectangle(610, 6, 60, 28), FlatStyle = FlatStyle.Flat };
            delete.Click += (s, e) =>
            {
                if (savedId != null && "".Equals(Tag)) table.Forget(savedId);
                Tag = "D";
                Visible = false;
                table.Removed();
            };
            Controls.Add(delete);
        }

        void Changed(object sender, EventArgs e)
        {
            if ("N".Equals(Tag)) table.RowStarted(this);
            else if ("".Equals(Tag)) table.Forget(savedId);
            Tag = "S";
            BackColor = Color.Empty;
        }

        public string GetWordId() => txt_Id.Text.Trim();

        public string GetWordIndex() => txt_Index.Text.Trim();

        public Word GetWord() => new Word { WordId = GetWordId(), WordIndex = GetWordIndex(), WordString = txt_String.Text };

        public void MakeItSaved()
        {
            savedId = GetWordId();
            Tag = "";
            BackColor = Color.Empty;
        }
    }
}
