/*
 * Edits offers stored as one offers row per line, where all lines of an offer share its Id, name,
 * end date and price. FillOffers lists one row per Id. Clicking a row calls ShowOffer, which sets
 * offerId and fills the card and the lines grid from Classes.Offers.AllOffers. Both searchers are
 * given the hidden lbl_ItemId, from which AddLine takes the id of a new line. Save rewrites every
 * row of the offer from the lines grid, and an offerId of 0 makes it take the next Id. All queries
 * share MySQLClass.cmd1 through Command.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Items.ItemOffers
{
    /// <summary>
    /// The offers (عروض, table offers): an offer sells its lines (an item, or any item of a category, in a
    /// quantity and a unit) together at its price until its date (none: no end); the invoices find it
    /// through Classes.Offers (IsOffer, AllOffers) and share its price among the lines. The list of the
    /// offers beside the card of one, which is saved with its lines (each line row holds the offer's
    /// name, date and price) or deleted.
    /// </summary>
    public class Offers : Form
    {
        public Panel PP = new Panel { Name = "PP", Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P1 = new Panel { Name = "P1" };
        readonly DataGridView dgv_Offers = new DataGridView { Name = "dgv_Offers", ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        /// <summary>
        /// Columns ItemId, ItemName, Amount, Unit and UnitId in that order; Save reads cells 0, 2
        /// and 4 by position.
        /// </summary>
        readonly DataGridView dgv_Lines = new DataGridView { Name = "dgv_Lines", AllowUserToAddRows = false, AllowUserToDeleteRows = true, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
        readonly TextBox txt_Name = new TextBox { Name = "txt_Name" }, txt_Price = new TextBox { Name = "txt_Price" },
            txt_Item = new TextBox { Name = "txt_Item" }, txt_Category = new TextBox { Name = "txt_Category" }, txt_Quantity = new TextBox { Name = "txt_Quantity", Text = "1" };
        /// <summary>
        /// The check box means the offer has an end date; unchecked means the offer does not end.
        /// </summary>
        readonly DateTimePicker dtp_Date = new DateTimePicker { Name = "dtp_Date", ShowCheckBox = true, Checked = false };
        readonly ComboBox cmb_Unit = new ComboBox { Name = "cmb_Unit", DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "ItemUnit" };
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        readonly Button btn_AddLine = new Button { Name = "btn_AddLine", Text = "+", FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
        readonly CustomButton btn_New = new CustomButton { Name = "btn_New", Icon = Properties.Resources.FunNew };
        readonly CustomButton btn_Save = new CustomButton { Name = "btn_Save", Icon = Properties.Resources.FunSave };
        readonly CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", Icon = Properties.Resources.DeleteIco };
        readonly CustomButton btn_Back = new CustomButton { Name = "btn_Back", Icon = Properties.Resources.FunBack };
        /// <summary>
        /// 0 for a new offer; otherwise the Id whose rows Save replaces and Delete removes.
        /// </summary>
        long offerId = 0;

        public Offers()
        {
            PP.BackColor = ControlsStyle.getColor(0, 0);
            dgv_Offers.Bounds = new Rectangle(20, 20, 330, 455);
            P1.Bounds = new Rectangle(370, 20, 500, 455);
            ControlsStyle.PanelBackground(P1, 1, 4);
            int y = 10;
            foreach (var field in new (string, Control)[] { ("الاسم", txt_Name), ("السعر", txt_Price), ("حتى تاريخ", dtp_Date), ("الصنف", txt_Item), ("الفئة", txt_Category) })
            {
                P1.Controls.Add(new Label { Text = field.Item1, Bounds = new Rectangle(390, y + 2, 100, 25), ForeColor = Color.White, Font = ControlsStyle.coconFont[3] });
                field.Item2.Bounds = new Rectangle(150, y, 230, 30);
                field.Item2.Font = ControlsStyle.coconFont[4];
                P1.Controls.Add(field.Item2);
                y += 40;
            }
            txt_Quantity.Bounds = new Rectangle(80, 170, 60, 30);
            cmb_Unit.Bounds = new Rectangle(80, 130, 60, 30);
            btn_AddLine.Bounds = new Rectangle(10, 170, 60, 30);
            btn_AddLine.BackColor = ControlsStyle.getColor(6);
            dgv_Lines.Bounds = new Rectangle(10, 215, 480, 230);
            P1.Controls.AddRange(new Control[] { txt_Quantity, cmb_Unit, btn_AddLine, lbl_ItemId, dgv_Lines });
            ControlsStyle.FormatDgv(dgv_Offers, true, false, false, true, 1, false, RightToLeft.Yes);
            ControlsStyle.FormatDgv(dgv_Lines, true, false, false, true, 1, false, RightToLeft.Yes);
            dgv_Lines.ReadOnly = true;
            // AddLine, ShowOffer and Save all rely on this order of cell indexes 0 to 4.
            foreach (string c in new[] { "ItemId", "ItemName", "Amount", "Unit", "UnitId" })
                dgv_Lines.Columns.Add(c, Functions.getLangStr(c, ""));
            dgv_Lines.Columns["UnitId"].Visible = false;
            // Both searchers receive lbl_ItemId, the label that AddLine reads the chosen id from.
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, txt_Quantity, "item");
            new A_Searcher(P1, PP, txt_Category, lbl_ItemId, lbl_ItemId, txt_Quantity, "ItemParent");
            // Reloads the unit list for each new id; AddLine takes the unit selected from it.
            lbl_ItemId.TextChanged += (s, e) => cmb_Unit.DataSource = ItemUnitEquivalent.AllItemUnitEquiv(lbl_ItemId.Text);
            btn_New.labelText = Functions.getLangStr("New", "");
            btn_Save.labelText = Functions.getLangStr("Save", "");
            btn_Delete.labelText = Functions.getLangStr("Delete", "");
            btn_Back.labelText = Functions.getLangStr("Back", "");
            PP.Controls.AddRange(new Control[] { dgv_Offers, P1, btn_New, btn_Save, btn_Delete, btn_Back });
            ControlsStyle.ArrangeButtons(870, 488, 20, btn_Save, btn_New, btn_Delete, btn_Back);
            btn_AddLine.Click += (s, e) => AddLine();
            btn_New.Click += (s, e) => ShowOffer(0);
            btn_Save.Click += (s, e) => Save();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
            dgv_Offers.CellClick += (s, e) => { if (e.RowIndex >= 0) ShowOffer(Convert.ToInt64(dgv_Offers.Rows[e.RowIndex].Cells[0].Value)); };
            FillOffers();
        }

        static MySqlCommand Command(string sql)
        {
            // Clears the parameters left by the previous query, since every query shares cmd1.
            // Callers add their own parameters after this.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = sql;
            return MySQLClass.cmd1;
        }

        void FillOffers()
        {
            DataTable dt = new DataTable();
            // Name, price and date are the same on every row of an Id, so MAX yields the offer's
            // values. Quotes are stripped from the number caption because it sits inside a quoted
            // alias.
            new MySqlDataAdapter(Command("SELECT Id AS '" + Functions.getLangStr("Number", "").Replace("'", "") + "', MAX(Name) AS 'الاسم', MAX(Price) AS 'السعر', " +
                "DATE(MAX(OfferDate)) AS 'حتى تاريخ' FROM offers GROUP BY Id ORDER BY Id DESC;")).Fill(dt);
            dgv_Offers.DataSource = dt;
        }

        /// <summary>The card of the offer (all its lines, ended or not), or an empty one for 0.</summary>
        void ShowOffer(long id)
        {
            offerId = id;
            var lines = id == 0 ? new System.Collections.Generic.List<Classes.Offers>() : Classes.Offers.AllOffers(id.ToString(), false);
            txt_Name.Text = lines.FirstOrDefault()?.Name ?? "";
            txt_Price.Text = lines.Count == 0 ? "" : lines[0].Price.ToString();
            // A null OfferDate on the first line, or an empty card, leaves the date box unchecked,
            // meaning no end date.
            dtp_Date.Checked = lines.FirstOrDefault()?.OfferDate != null;
            if (dtp_Date.Checked) dtp_Date.Value = lines[0].OfferDate.Value;
            dgv_Lines.Rows.Clear();
            foreach (Classes.Offers line in lines)
                dgv_Lines.Rows.Add(line.ItemId, Classes.Items.retreiveItemString(line.ItemId), line.Quantity,
                    ItemUnitEquivalent.AllItemUnitEquiv(line.ItemId).FirstOrDefault(u => u.Id == line.UnitId)?.ItemUnit ?? "", line.UnitId);
        }

        void AddLine()
        {
            double quantity;
            // Needs a chosen id and a quantity above 0. For example, "0" and "abc" are both
            // refused.
            if (lbl_ItemId.Text == "" || !double.TryParse(txt_Quantity.Text, out quantity) || quantity <= 0)
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الصنف وكميته", true, 20, 850, 60, 488, 2000);
                return;
            }
            ItemUnitEquivalent unit = cmb_Unit.SelectedItem as ItemUnitEquivalent;
            // With no unit selected, the line gets an empty unit name and UnitId 0.
            dgv_Lines.Rows.Add(lbl_ItemId.Text, Classes.Items.retreiveItemString(lbl_ItemId.Text), quantity, unit?.ItemUnit ?? "", unit?.Id ?? 0);
            // Clears the search boxes and resets the quantity to 1 for the next line. lbl_ItemId
            // is not cleared here.
            txt_Item.Text = txt_Category.Text = "";
            txt_Quantity.Text = "1";
        }

        void Save()
        {
            double price = 0;
            // Checks the name, then the price, then that at least one line exists, and shows the
            // first failure. The price is parsed only when the name is filled.
            string error = txt_Name.Text.Trim() == "" ? "أدخل اسم العرض" : !double.TryParse(txt_Price.Text, out price) ? "أدخل سعر العرض"
                : dgv_Lines.Rows.Count == 0 ? "أضف أصناف العرض" : null;
            if (error != null)
            {
                ControlsStyle.StatusBarStyle(PP, error, true, 20, 850, 60, 488, 2000);
                return;
            }
            // A new offer takes one more than the highest Id, or 1 for an empty table. For an
            // existing offer, all its rows are deleted and written again below, so removed lines
            // disappear and edited fields reach every row.
            if (offerId == 0)
                offerId = Convert.ToInt64(Command("SELECT IFNULL(MAX(Id), 0) + 1 FROM offers;").ExecuteScalar());
            else
            {
                MySqlCommand delete = Command("DELETE FROM offers WHERE Id = @Id;");
                delete.Parameters.AddWithValue("@Id", offerId);
                delete.ExecuteNonQuery();
            }
            foreach (DataGridViewRow row in dgv_Lines.Rows)
            {
                MySqlCommand cmd = Command("INSERT INTO offers (Id, Name, OfferDate, Price, ItemId, Quantity, UnitId) VALUES (@Id, @Name, @OfferDate, @Price, @ItemId, @Quantity, @UnitId);");
                cmd.Parameters.AddWithValue("@Id", offerId);
                cmd.Parameters.AddWithValue("@Name", txt_Name.Text.Trim());
                // The end date is stored as 23:59:59 of the chosen day so that the offer covers
                // that whole day; unchecked stores NULL. For example, choosing the 10th stores the
                // 10th at 23:59:59.
                cmd.Parameters.AddWithValue("@OfferDate", dtp_Date.Checked ? (object)dtp_Date.Value.Date.AddDays(1).AddSeconds(-1) : DBNull.Value);
                cmd.Parameters.AddWithValue("@Price", price);
                cmd.Parameters.AddWithValue("@ItemId", row.Cells[0].Value.ToString());
                cmd.Parameters.AddWithValue("@Quantity", Convert.ToDouble(row.Cells[2].Value));
                // A line added without a unit carries UnitId 0.
                cmd.Parameters.AddWithValue("@UnitId", Convert.ToInt64(row.Cells[4].Value));
                cmd.ExecuteNonQuery();
            }
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false, 20, 850, 60, 488, 2000);
            FillOffers();
        }

        void Delete()
        {
            // Nothing happens for an unsaved offer or when the confirmation is declined.
            if (offerId == 0 || !ScreenMessages.GetPanel(Functions.getLangStr("ConfirmDeletion", ""), Functions.getLangStr("DoYouReallyWantToDelete", ""), true, true))
                return;
            MySqlCommand cmd = Command("DELETE FROM offers WHERE Id = @Id;");
            cmd.Parameters.AddWithValue("@Id", offerId);
            cmd.ExecuteNonQuery();
            // Emptying the card sets offerId back to 0, so a later Save makes a new offer.
            ShowOffer(0);
            FillOffers();
        }
    }
}
