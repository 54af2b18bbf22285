using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Items.ItemProduction
{
    /// <summary>
    /// The productions of the chosen days (Classes.Production.AllProductions): a double click opens
    /// one (an unfinished one to be finished); the buttons start a production, send one to
    /// production, and finish a part of the chosen unfinished one.
    /// </summary>
    public class ItemProductionAll : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 370) };
        public readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From", Format = DateTimePickerFormat.Short, Bounds = new Rectangle(690, 75, 150, 25) };
        public readonly DateTimePicker dtp_To = new DateTimePicker { Name = "dtp_To", Format = DateTimePickerFormat.Short, Bounds = new Rectangle(520, 75, 150, 25) };
        /// <summary>The screen's name in MainForm.TabLoad ("ItemsProduction").</summary>
        protected string screen = "ItemsProduction";

        public ItemProductionAll()
        {
            ControlsStyle.PanelBackground(PP, 0);
            Panel P1 = new Panel { Name = "P1", Bounds = new Rectangle(20, 45, 850, 60) };
            Label LLL = new Label { Text = "عمليات الانتاج" };
            PP.Controls.AddRange(new Control[] { LLL, P1, dgv });
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            dtp_From.Value = DateTime.Today.AddMonths(-1);
            P1.Controls.Add(new Label { Text = "من تاريخ", Bounds = new Rectangle(670, 3, 150, 22), ForeColor = Color.White });
            P1.Controls.Add(new Label { Text = "إلى تاريخ", Bounds = new Rectangle(500, 3, 150, 22), ForeColor = Color.White });
            foreach (DateTimePicker d in new[] { dtp_From, dtp_To })
            {
                d.Top = 27; d.Left -= 20;
                ControlsStyle.DateTimePicker_LangProblem(d);
                d.ValueChanged += (s, e) => ShowRows();
                P1.Controls.Add(d);
            }
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Open("", dgv.Rows[e.RowIndex]); };
            int x = 810;
            foreach (var b in new[] { Tuple.Create("جديد", "", Properties.Resources.FunNew), Tuple.Create("إرسال للإنتاج", "Send", Properties.Resources.Send),
                Tuple.Create("إنتاج جزئي", "Partial", Properties.Resources.Process), Tuple.Create("رجوع", (string)null, Properties.Resources.FunBack) })
            {
                CustomButton button = new CustomButton { Name = "btn_" + (b.Item2 == "" ? "New" : b.Item2 ?? "Back"), labelText = b.Item1, Icon = b.Item3, Location = new Point(x, 488) };
                string kind = b.Item2;
                button.Click += (s, e) =>
                {
                    if (kind == null) Welcome.StartForm.myHome.TabClose(false);
                    else if (kind == "Partial") Open(kind, dgv.CurrentRow);
                    else Welcome.StartForm.myHome.TabMethod("new", screen + kind, b.Item1);
                };
                PP.Controls.Add(button);
                x -= 80;
            }
            ShowRows();
        }

        public void ShowRows() => dgv.DataSource = Classes.Production.AllProductions(dtp_From.Value, dtp_To.Value);

        /// <summary>Opens the production of the row in the kind of the screen ("" to finish, "Partial").</summary>
        void Open(string kind, DataGridViewRow row)
        {
            if (row == null) return;
            string id = row.Cells[0].Value.ToString();
            Welcome.StartForm.myHome.TabMethod("new", screen + kind + id, "تعديل انتاج " + id);
        }
    }
}
