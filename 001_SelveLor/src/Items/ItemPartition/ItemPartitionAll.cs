using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Items.ItemPartition
{
    /// <summary>The item partitions of the chosen days (Classes.ItemPartition.AllPartitions): a double click opens one; "جديد" starts one.</summary>
    public class ItemPartitionAll : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 370) };
        public readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From", Format = DateTimePickerFormat.Short, Bounds = new Rectangle(670, 27, 150, 25) };
        public readonly DateTimePicker dtp_To = new DateTimePicker { Name = "dtp_To", Format = DateTimePickerFormat.Short, Bounds = new Rectangle(500, 27, 150, 25) };

        public ItemPartitionAll()
        {
            ControlsStyle.PanelBackground(PP, 0);
            Panel P1 = new Panel { Name = "P1", Bounds = new Rectangle(20, 45, 850, 60) };
            Label LLL = new Label { Text = "عمليات التجزئة" };
            PP.Controls.AddRange(new Control[] { LLL, P1, dgv });
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            dtp_From.Value = DateTime.Today.AddMonths(-1);
            P1.Controls.AddRange(new Control[] { new Label { Text = "من تاريخ", Bounds = new Rectangle(670, 3, 150, 22), ForeColor = Color.White }, dtp_From,
                new Label { Text = "إلى تاريخ", Bounds = new Rectangle(500, 3, 150, 22), ForeColor = Color.White }, dtp_To });
            foreach (DateTimePicker d in new[] { dtp_From, dtp_To })
            {
                ControlsStyle.DateTimePicker_LangProblem(d);
                d.ValueChanged += (s, e) => ShowRows();
            }
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            dgv.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex < 0) return;
                string id = dgv.Rows[e.RowIndex].Cells[0].Value.ToString();
                Welcome.StartForm.myHome.TabMethod("new", "ItemsNewPartition" + id, "تجزئة " + id);
            };
            CustomButton btn_New = new CustomButton { Name = "btn_New", labelText = "جديد", Icon = Properties.Resources.FunNew, Location = new Point(810, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(730, 488) };
            btn_New.Click += (s, e) => Welcome.StartForm.myHome.TabMethod("new", "ItemsNewPartition", "تجزئة صنف");
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { btn_New, btn_Back });
            ShowRows();
        }

        public void ShowRows() => dgv.DataSource = Classes.ItemPartition.AllPartitions(dtp_From.Value, dtp_To.Value);
    }
}
