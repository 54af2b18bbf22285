/*
 * Shows and edits the quality sheet of the order picked in the searcher. Picking an order changes
 * lbl_OrderId, which reloads the card and the grid. Save and Delete both reload afterwards, so the
 * screen shows what is stored. The check combos and text boxes are tied to Classes.OrderQuality
 * properties by name through reflection, so every cmbN and every entry of texts must exist as a
 * property of that class.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.Quality
{
    /// <summary>
    /// The quality sheet of a production order (table OrderQuality, through Classes.OrderQuality): seven
    /// checks (cmb1..cmb7: not checked, accepted, rejected), the paint, profile and gloss, and the
    /// production's figures (D fields, kept as typed). An order's sheet is saved (a new sheet takes the
    /// next id), changed and deleted; the grid lists the orders of the sheet.
    /// </summary>
    public class OrderQuality : Style.PlainScreen
    {
        /// <summary>
        /// The position of each name here fixes which text box it fills. A new name needs a string
        /// property of the same name.
        /// </summary>
        static readonly string[] texts = { "dhan", "profile", "lamaa", "DId", "DQntIn", "DQntOut", "DCalc", "DQnt", "DJanzer", "DTime" };
        readonly TextBox txt_OrderStr;
        readonly Label lbl_OrderId = new Label { Name = "lbl_OrderId" };
        readonly ComboBox[] checks = new ComboBox[7];
        readonly TextBox[] boxes = new TextBox[texts.Length];
        Classes.OrderQuality current;

        public OrderQuality() : base(Functions.getLangStr("OrderQuality"), 5)
        {
            txt_OrderStr = Searcher("txt_OrderStr", Functions.getLangStr("Order"), lbl_OrderId, "Order");
            for (int i = 0; i < checks.Length; i++)
            {
                checks[i] = Combo("cmb" + (i + 1), Functions.getLangStr("QualityCheck" + (i + 1)));
                checks[i].Items.AddRange(new object[] { "-", Functions.getLangStr("Accepted"), Functions.getLangStr("Rejected") });
            }
            for (int i = 0; i < texts.Length; i++) boxes[i] = Box("txt_" + texts[i], Functions.getLangStr(texts[i]));
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            lbl_OrderId.TextChanged += (s, e) => LoadOrder();
            LoadOrder();
        }

        /// <summary>The chosen order's sheet in the card, the orders of the sheet in the grid.</summary>
        void LoadOrder()
        {
            var sheet = Classes.OrderQuality.getlist(lbl_OrderId.Text);
            // The card shows only the sheet whose theOrderId equals the label text. With no match,
            // every check is reset to "-" and every box is cleared.
            current = sheet.FirstOrDefault(q => q.theOrderId.ToString() == lbl_OrderId.Text);
            for (int i = 0; i < checks.Length; i++)
                checks[i].SelectedIndex = current == null ? 0 : System.Math.Min(System.Math.Max((int)typeof(Classes.OrderQuality).GetProperty("cmb" + (i + 1)).GetValue(current), 0), 2);
            for (int i = 0; i < texts.Length; i++)
                boxes[i].Text = current == null ? "" : (string)typeof(Classes.OrderQuality).GetProperty(texts[i]).GetValue(current) ?? "";
            DataTable rows = new DataTable();
            foreach (string c in new[] { "Id", "Order", "AccountName" }) rows.Columns.Add(Functions.getLangStr(c));
            foreach (Classes.OrderQuality q in sheet)
                rows.Rows.Add(q.Id, q.theOrderId, Classes.Accounts.RetreiveAccountString(Functions.GetVal("theAccountId", "orders", "OrderId", q.theOrderId.ToString())));
            Fill(rows, rows.Columns[0].ColumnName);
        }

        void Save()
        {
            long order;
            if (!long.TryParse(lbl_OrderId.Text, out order))
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            // A new sheet takes getNext() + 1 as its id and the picked order as theOrderId. An
            // existing sheet keeps both.
            Classes.OrderQuality sheet = current ?? new Classes.OrderQuality { Id = Classes.OrderQuality.getNext() + 1, theOrderId = order };
            // The combo index is stored as is: 0 "-", 1 accepted, 2 rejected.
            for (int i = 0; i < checks.Length; i++) typeof(Classes.OrderQuality).GetProperty("cmb" + (i + 1)).SetValue(sheet, checks[i].SelectedIndex);
            for (int i = 0; i < texts.Length; i++) typeof(Classes.OrderQuality).GetProperty(texts[i]).SetValue(sheet, boxes[i].Text.Trim());
            if (current == null ? sheet.insert() : sheet.update())
                Message(Functions.getLangStr("SavedSuccessfully"), false);
            else
                Message(Functions.getLangStr("SaveError"));
            LoadOrder();
        }

        void Delete()
        {
            // Nothing happens when no sheet is loaded or the user declines the confirmation.
            if (current == null || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            Classes.OrderQuality.delete(current.Id.ToString(), current.theOrderId.ToString());
            LoadOrder();
        }
    }
}
