using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Items.TransferOfItems
{
    /// <summary>
    /// The internal transfers of the chosen days (TransferItems.GetAllTransferItems), of a store
    /// from and a store to when chosen, the ones sent and not received when ticked: a double click
    /// opens one (a sent one to be received); the buttons start a transfer or send one.
    /// </summary>
    public class TransferItemsAll : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 370) };
        public readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From", Format = DateTimePickerFormat.Short };
        public readonly DateTimePicker dtp_To = new DateTimePicker { Name = "dtp_To", Format = DateTimePickerFormat.Short };
        public readonly Label lbl_StoreFrom = new Label { Name = "lbl_StoreFrom", Visible = false }, lbl_StoreTo = new Label { Name = "lbl_StoreTo", Visible = false };
        public readonly CheckBox chk_Sent = new CheckBox { Name = "chk_Sent", Text = "المرسلة", ForeColor = Color.White };

        public TransferItemsAll()
        {
            ControlsStyle.PanelBackground(PP, 0);
            Panel P1 = new Panel { Name = "P1", Bounds = new Rectangle(20, 45, 850, 60) };
            Label LLL = new Label { Text = Global.Functions.getLangStr("TransferItemsAll") };
            PP.Controls.AddRange(new Control[] { LLL, P1, dgv });
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            dtp_From.Value = DateTime.Today.AddMonths(-1);
            TextBox txt_StoreFrom = new TextBox { Name = "txt_StoreFrom" }, txt_StoreTo = new TextBox { Name = "txt_StoreTo" };
            int x = 840;
            foreach (var field in new[] { Tuple.Create("من تاريخ", (Control)dtp_From, 120), Tuple.Create("إلى تاريخ", (Control)dtp_To, 120),
                Tuple.Create("من مخزن", (Control)txt_StoreFrom, 160), Tuple.Create("إلى مخزن", (Control)txt_StoreTo, 160), Tuple.Create("", (Control)chk_Sent, 100) })
            {
                P1.Controls.Add(new Label { Text = field.Item1, Bounds = new Rectangle(x - field.Item3, 3, field.Item3, 22), ForeColor = Color.White });
                field.Item2.Bounds = new Rectangle(x - field.Item3, 27, field.Item3, 25);
                P1.Controls.Add(field.Item2);
                x -= field.Item3 + 10;
            }
            P1.Controls.AddRange(new Control[] { lbl_StoreFrom, lbl_StoreTo });
            ControlsStyle.DateTimePicker_LangProblem(dtp_From);
            ControlsStyle.DateTimePicker_LangProblem(dtp_To);
            new A_Searcher(P1, PP, txt_StoreFrom, lbl_StoreFrom, lbl_StoreFrom, null, "Store");
            new A_Searcher(P1, PP, txt_StoreTo, lbl_StoreTo, lbl_StoreTo, null, "Store");
            dtp_From.ValueChanged += (s, e) => ShowRows();
            dtp_To.ValueChanged += (s, e) => ShowRows();
            lbl_StoreFrom.TextChanged += (s, e) => ShowRows();
            lbl_StoreTo.TextChanged += (s, e) => ShowRows();
            chk_Sent.CheckedChanged += (s, e) => ShowRows();
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            dgv.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                string id = dgv.Rows[e.RowIndex].Cells[0].Value.ToString();
                Welcome.StartForm.myHome.TabMethod("new", "TransferItems" + id, Global.Functions.getLangStr("ItemMovement") + " " + id);
            };
            int left = 810;
            foreach (var b in new[] { Tuple.Create("جديد", "New", Properties.Resources.FunNew), Tuple.Create("إرسال", "Send", Properties.Resources.Send), Tuple.Create("رجوع", "Back", Properties.Resources.FunBack) })
            {
                CustomButton button = new CustomButton { Name = "btn_" + b.Item2, labelText = b.Item1, Icon = b.Item3, Location = new Point(left, 488) };
                button.Click += (s, e) =>
                {
                    if (b.Item2 == "Back") Welcome.StartForm.myHome.TabClose(false);
                    else Welcome.StartForm.myHome.TabMethod("new", "TransferItems" + (b.Item2 == "Send" ? "Send" : ""), "نقل داخلي");
                };
                PP.Controls.Add(button);
                left -= 80;
            }
            ShowRows();
        }

        public void ShowRows() => dgv.DataSource = TransferItems.GetAllTransferItems(dtp_From.Value, dtp_To.Value, chk_Sent.Checked ? 'N' : 'Y', lbl_StoreFrom.Text, lbl_StoreTo.Text);
    }
}
