using System;
using System.Windows.Forms;

namespace SelveLor.Items.ItemProduction
{
    /// <summary>
    /// The productions of the chosen days (Classes.Production.AllProductions), read again when its tab
    /// shows again: a double click opens one (an unfinished one to be finished); the buttons start a
    /// production, send one to production, and finish a part of the chosen unfinished one.
    /// </summary>
    public class ItemProductionAll : Style.PlainScreen
    {
        public readonly DateTimePicker dtp_From, dtp_To;
        /// <summary>The screen's name in MainForm.TabLoad ("ItemsProduction").</summary>
        protected string screen = "ItemsProduction";

        public ItemProductionAll() : base("عمليات الانتاج", 1)
        {
            dtp_From = Date("dtp_From", "من تاريخ", DateTime.Today.AddMonths(-1));
            dtp_To = Date("dtp_To", "إلى تاريخ");
            foreach (DateTimePicker d in new[] { dtp_From, dtp_To }) d.ValueChanged += (s, e) => ShowRows();
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open(screen, "جديد"));
            Button("btn_Send", "إرسال للإنتاج", Properties.Resources.Send, () => Open(screen + "Send", "إرسال للإنتاج"));
            Button("btn_Partial", "إنتاج جزئي", Properties.Resources.Process, () => Open("Partial", dgv.CurrentRow));
            BackButton();
            ShowRows();
            PP.VisibleChanged += (s, e) => { if (PP.Visible) ShowRows(); };
        }

        protected override void RowOpened(DataGridViewRow row) => Open("", row);

        public void ShowRows() => dgv.DataSource = Classes.Production.AllProductions(dtp_From.Value, dtp_To.Value);

        /// <summary>Opens the production of the row in the kind of the screen ("" to finish, "Partial").</summary>
        void Open(string kind, DataGridViewRow row)
        {
            if (row == null) return;
            string id = row.Cells[0].Value.ToString();
            Open(screen + kind + id, "تعديل انتاج " + id);
        }
    }
}
