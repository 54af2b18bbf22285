/*
 * Two report screens read serial numbers through ItemSerial and show the result in a grid.
 * ItemSerialReports takes an item, a report kind, search text and an optional date range, and
 * fetches rows only when ShowRows runs. SerialMovement takes an item and one serial, passed in as
 * "itemId" or "itemId*serial", and lists that serial's movements. In both screens the chosen
 * item's id lives in a hidden label that the searcher fills and ShowRows reads. ShowRows is also
 * handed to the back-button bar as its refresh callback.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.Serials
{
    /// <summary>
    /// The serial numbers of the items (of the item itemId, or the one chosen): those in stock, sold
    /// with their warranty running or ended, or returned to the supplier, of the invoices of the
    /// chosen days, whose serial holds the searched text; from the invoices' serials (ItemSerial), where
    /// the 2024 invoices keep theirs too.
    /// </summary>
    public class ItemSerialReports : Form
    {
        public enum ItemSerialType { Remaining, Sell, SellExpired, ReturnBuy }

        /// <summary>
        /// The panel fills the form; TitledPanel builds the header panel P1 inside it, which holds
        /// the fields and the grid.
        /// </summary>
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 370) };
        public readonly TextBox txt_Item = new TextBox { Name = "txt_Item" }, txt_Search = new TextBox { Name = "txt_Search" };
        public readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        public readonly ComboBox cmb_Type = new ComboBox { Name = "cmb_Type", DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From", Format = DateTimePickerFormat.Short };
        public readonly DateTimePicker dtp_To = new DateTimePicker { Name = "dtp_To", Format = DateTimePickerFormat.Short };
        public readonly CheckBox chk_Date = new CheckBox { Name = "chk_Date", Text = "بالتاريخ", ForeColor = Color.White };

        public ItemSerialReports(string itemId)
        {
            Panel P1 = ControlsStyle.TitledPanel(PP, "تقارير الأرقام التسلسلية", 60, dgv);
            // ShowRows sends the list's index to the query, not its text, so these entries must
            // keep their order.
            cmb_Type.Items.AddRange(new object[] { "رصيد متاح", "مباع لم تنته كفالته", "مباع منتهي كفالته", "مرتجع مشتريات" });
            cmb_Type.SelectedIndex = 0;
            // The range opens one month back. dtp_To keeps the picker's default value, today.
            dtp_From.Value = DateTime.Today.AddMonths(-1);
            // A null id becomes "", so ShowRows never passes null as the item.
            lbl_ItemId.Text = itemId ?? "";
            // The item's display text is looked up only when there is an id; with none, the box
            // stays empty.
            txt_Item.Text = string.IsNullOrWhiteSpace(itemId) ? "" : Classes.Items.retreiveItemString(itemId);
            ControlsStyle.FieldsRow(P1, Tuple.Create("الصنف", (Control)txt_Item, 180), Tuple.Create("التقرير", (Control)cmb_Type, 140), Tuple.Create("الرقم التسلسلي", (Control)txt_Search, 120),
                Tuple.Create("", (Control)chk_Date, 70), Tuple.Create("من تاريخ", (Control)dtp_From, 110), Tuple.Create("إلى تاريخ", (Control)dtp_To, 110));
            P1.Controls.Add(lbl_ItemId);
            ControlsStyle.DateTimePicker_LangProblem(dtp_From);
            ControlsStyle.DateTimePicker_LangProblem(dtp_To);
            // The searcher gets txt_Item and lbl_ItemId. ShowRows takes the item only from the
            // label, never from the box's text.
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, null, "Item");
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            // The constructor never fills the grid; rows appear only when this callback, ShowRows,
            // is invoked.
            ControlsStyle.ShowBackButtons(PP, ShowRows);
        }

        public void ShowRows()
        {
            string from = dtp_From.Value.ToString("yyyy-MM-dd"), to = dtp_To.Value.ToString("yyyy-MM-dd");
            // The dates are passed as text along with chk_Date.Checked. The search text is
            // trimmed, so surrounding spaces do not change the match.
            DataTable rows = ItemSerial.GetDTOfAvailableItemserial(lbl_ItemId.Text, from, to, cmb_Type.SelectedIndex, txt_Search.Text.Trim(), chk_Date.Checked);
            dgv.DataSource = rows;
            // Columns["invoiceid"] would be null if the result lacked that column, so the header
            // is renamed only when it exists.
            if (dgv.Columns.Contains("invoiceid")) dgv.Columns["invoiceid"].HeaderText = "رقم الفاتورة";
        }
    }

    /// <summary>
    /// The invoices that moved a serial number of an item, oldest first ("itemId" or
    /// "itemId*serial").
    /// </summary>
    public class SerialMovement : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 370) };
        public readonly TextBox txt_Item = new TextBox { Name = "txt_Item", Bounds = new Rectangle(640, 27, 200, 25) };
        public readonly TextBox txt_Serial = new TextBox { Name = "txt_Serial", Bounds = new Rectangle(420, 27, 200, 25) };
        public readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };

        public SerialMovement(string item)
        {
            Panel P1 = ControlsStyle.TitledPanel(PP, "حركة الرقم التسلسلي", 60, dgv);
            // For example, "15*AB7" gives item "15" and serial "AB7", and "15" alone gives an
            // empty serial. A null argument becomes [""], which leaves the item empty. Text after
            // a second '*' is dropped: "15*A*B" gives serial "A".
            string[] parts = (item ?? "").Split('*');
            lbl_ItemId.Text = parts[0];
            txt_Item.Text = parts[0] == "" ? "" : Classes.Items.retreiveItemString(parts[0]);
            txt_Serial.Text = parts.Length > 1 ? parts[1] : "";
            P1.Controls.AddRange(new Control[] { new Label { Text = "الصنف", Bounds = new Rectangle(640, 3, 200, 22), ForeColor = Color.White }, txt_Item,
                new Label { Text = "الرقم التسلسلي", Bounds = new Rectangle(420, 3, 200, 22), ForeColor = Color.White }, txt_Serial, lbl_ItemId });
            new A_Searcher(P1, PP, txt_Item, lbl_ItemId, lbl_ItemId, txt_Serial, "Item");
            // Pressing Enter in the serial box runs the query without using the back buttons.
            txt_Serial.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) ShowRows(); };
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            ControlsStyle.ShowBackButtons(PP, ShowRows);
            // The screen queries at once only when a serial arrived with the item; an item alone
            // waits for the user.
            if (txt_Serial.Text != "") ShowRows();
        }

        public void ShowRows()
        {
            // The serial is trimmed before the lookup; the item id is passed as the label holds
            // it.
            dgv.DataSource = ItemSerial.SerialMovement(lbl_ItemId.Text, txt_Serial.Text.Trim());
            if (dgv.Columns.Contains("invoiceid")) dgv.Columns["invoiceid"].HeaderText = "رقم الفاتورة";
        }
    }
}
