using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Items.TransferOfItems
{
    /// <summary>
    /// The internal transfers of the chosen days (TransferItems.GetAllTransferItems), of a store
    /// from and a store to when chosen, the ones sent and not received when ticked: a double click
    /// opens one (a sent one to be received); the buttons start a transfer or send one.
    /// </summary>
    public class TransferItemsAll : Style.PlainScreen
    {
        public readonly DateTimePicker dtp_From, dtp_To;
        public readonly Label lbl_StoreFrom = new Label { Name = "lbl_StoreFrom" }, lbl_StoreTo = new Label { Name = "lbl_StoreTo" };
        public readonly CheckBox chk_Sent = new CheckBox { Name = "chk_Sent", Text = "المرسلة", ForeColor = Color.White };

        public TransferItemsAll() : base(Global.Functions.getLangStr("TransferItemsAll"), 2)
        {
            dtp_From = Date("dtp_From", "من تاريخ", DateTime.Today.AddMonths(-1));
            dtp_To = Date("dtp_To", "إلى تاريخ");
            Searcher("txt_StoreFrom", "من مخزن", lbl_StoreFrom, "Store");
            Searcher("txt_StoreTo", "إلى مخزن", lbl_StoreTo, "Store");
            Field("", chk_Sent);
            dtp_From.ValueChanged += (s, e) => ShowRows();
            dtp_To.ValueChanged += (s, e) => ShowRows();
            lbl_StoreFrom.TextChanged += (s, e) => ShowRows();
            lbl_StoreTo.TextChanged += (s, e) => ShowRows();
            chk_Sent.CheckedChanged += (s, e) => ShowRows();
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open("TransferItems", "نقل داخلي"));
            Button("btn_Send", "إرسال", Properties.Resources.Send, () => Open("TransferItemsSend", "نقل داخلي"));
            BackButton();
            ShowRows();
            PP.VisibleChanged += (s, e) => { if (PP.Visible) ShowRows(); };
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            string id = Cell(row, 0);
            Open("TransferItems" + id, Global.Functions.getLangStr("ItemMovement") + " " + id);
        }

        public void ShowRows() => dgv.DataSource = TransferItems.GetAllTransferItems(dtp_From.Value, dtp_To.Value, chk_Sent.Checked ? 'N' : 'Y', lbl_StoreFrom.Text, lbl_StoreTo.Text);
    }
}
