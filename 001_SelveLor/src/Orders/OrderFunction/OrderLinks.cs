using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Orders.OrderFunction
{
    /// <summary>
    /// The orders that an order is linked to (option Order-Connect-RelationShip): the ids listed in
    /// the screen's dgv_OrderConnect (its first column), kept in OrderConnect.
    /// </summary>
    public class OrderConnectControl
    {
        private readonly OrdersByHandExperiment form;

        public OrderConnectControl(OrdersByHandExperiment form)
        {
            this.form = form;
        }

        /// <summary>Replaces the order's links by the ids listed now.</summary>
        public void Save()
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@order", form.orderId);
            cmd.CommandText = "DELETE FROM orderconnect WHERE OrderId = @order;";
            cmd.ExecuteNonQuery();
            foreach (DataGridViewRow row in form.dgv_OrderConnect.Rows)
            {
                long other;
                if (row.IsNewRow || !long.TryParse(System.Convert.ToString(row.Cells[0].Value), out other)) continue;
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@order", form.orderId);
                cmd.Parameters.AddWithValue("@other", other);
                cmd.CommandText = "REPLACE INTO orderconnect (OrderId, ConnectedOrderId) VALUES (@order, @other);";
                cmd.ExecuteNonQuery();
            }
            cmd.Parameters.Clear();
        }
    }

    /// <summary>
    /// The employees who worked on an invoice or a note (option Order-Emp-RelationShip): a list of
    /// employees with the quantity each did, kept in OrderEmployees; an employee is added through
    /// the searcher at the top.
    /// </summary>
    public class OrderEmployeeControl
    {
        public Panel P = new Panel { Name = "P_Employee", BackColor = Color.White };
        public DataGridView dgv = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, RowHeadersVisible = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, RightToLeft = RightToLeft.Yes };
        private readonly TextBox txt_Emp = new TextBox { Dock = DockStyle.Top };
        private readonly Label lbl_EmpId = new Label { Visible = false };

        public OrderEmployeeControl(Form owner)
        {
            dgv.Columns.Add("EmpId", "EmpId");
            dgv.Columns[0].Visible = false;
            dgv.Columns.Add("EmpString", Global.Functions.getLangStr("Employee"));
            dgv.Columns.Add("Quantity", Global.Functions.getLangStr("Quantity"));
            P.Controls.Add(dgv);
            P.Controls.Add(txt_Emp);
            P.Controls.Add(lbl_EmpId);
            new Classes.A_Searcher(P, P, txt_Emp, lbl_EmpId, lbl_EmpId, txt_Emp, "Employee", 4, 4, 0, false, false, true);
            lbl_EmpId.TextChanged += (s, e) =>
            {
                if (lbl_EmpId.Text == "") return;
                dgv.Rows.Add(lbl_EmpId.Text, txt_Emp.Text, "0");
                txt_Emp.Text = "";
            };
        }

        /// <summary>Lists the employees of the invoice (invoiceId) or of the note (noteId).</summary>
        public void LoadData(string invoiceId, string noteId)
        {
            dgv.Rows.Clear();
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@inv", invoiceId == "" ? "-1" : invoiceId);
            cmd.Parameters.AddWithValue("@note", noteId ?? "");
            cmd.CommandText = "SELECT o.EmpId, IFNULL(a.AccountString, ''), o.Quantity FROM orderemployees AS o LEFT JOIN accounts AS a ON a.AccountId = o.EmpId " +
                "WHERE o.InvoiceId = @inv OR (@note <> '' AND o.NoteId = @note) ORDER BY o.Id;";
            var rows = new List<object[]>();
            using (MySqlDataReader r = cmd.ExecuteReader())
                while (r.Read()) rows.Add(new object[] { r.GetValue(0), r.GetValue(1), r.GetValue(2) });
            cmd.Parameters.Clear();
            foreach (object[] row in rows) dgv.Rows.Add(row);
        }

        /// <summary>
        /// Keeps the listed employees for the invoice (invoiceId, 0 for none) or the note; quantity,
        /// when it is not 0, is shared out equally to those whose quantity is 0.
        /// </summary>
        public void Save(long invoiceId, string noteId, double quantity = 0)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@inv", invoiceId);
            cmd.Parameters.AddWithValue("@note", noteId ?? "");
            cmd.CommandText = "DELETE FROM orderemployees WHERE (@inv <> 0 AND InvoiceId = @inv) OR (@note <> '' AND NoteId = @note);";
            cmd.ExecuteNonQuery();
            int withoutQuantity = 0;
            foreach (DataGridViewRow row in dgv.Rows)
                if (System.Convert.ToString(row.Cells[2].Value) == "0" || System.Convert.ToString(row.Cells[2].Value) == "") withoutQuantity++;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                double q;
                double.TryParse(System.Convert.ToString(row.Cells[2].Value), out q);
                if (q == 0 && quantity != 0 && withoutQuantity > 0) q = quantity / withoutQuantity;
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@inv", invoiceId);
                cmd.Parameters.AddWithValue("@note", noteId ?? "");
                cmd.Parameters.AddWithValue("@emp", System.Convert.ToString(row.Cells[0].Value));
                cmd.Parameters.AddWithValue("@q", q);
                cmd.CommandText = "INSERT INTO orderemployees (InvoiceId, NoteId, EmpId, Quantity) VALUES (@inv, @note, @emp, @q);";
                cmd.ExecuteNonQuery();
            }
            cmd.Parameters.Clear();
        }
    }

    /// <summary>
    /// The colour marks of the aluminium order lines (a report of the lines of one colour:
    /// 1 the red-marked lines, 2 the blue). No screen asks getData for a colour today
    /// (orderbycolor is 0 everywhere), so these run only when a caller passes one.
    /// </summary>
    public static class al_Functions
    {
        /// <summary>Whether the lines of the colour asked for are the ones taken out (red, 1) rather than kept (blue, 2).</summary>
        public static bool RedOrBlue(OrdersByHandExperiment form, int orderbycolor)
        {
            return orderbycolor == 1;
        }

        /// <summary>
        /// Keeps the line det (just added to orderdets) only when its row (rowPanel, its LNumber)
        /// carries the colour asked for; with removeColor the marked lines are dropped instead.
        /// </summary>
        public static void SplitByColor(OrdersByHandExperiment form, Control rowPanel, int orderbycolor, List<Classes.OrdersDet> orderdets,
            Classes.OrdersDet parentDet, Classes.OrdersDet det, bool removeColor, string color)
        {
            Control number = rowPanel?.Controls["LNumber"] ?? rowPanel;
            if (number == null) return;
            Color wanted = orderbycolor == 1 ? Color.Red : Color.Blue;
            bool marked = number.BackColor == wanted || (color != "" && number.BackColor.Name == color);
            if (marked == removeColor)
                orderdets.Remove(det);
        }
    }

    /// <summary>
    /// The menu actions of the order lines without a colour: before an order that copies another
    /// (sameorder) is printed, its lines without a colour are set apart. The lines of this screen
    /// carry no colours of their own (the aluminium lines are not built here), so there is nothing
    /// to set apart.
    /// </summary>
    public static class ToolStripItemManage
    {
        public static void PrepareNoColorItem(OrdersByHandExperiment form, bool print, Control row, Classes.OrdersDet det, bool keep, bool silent)
        {
        }
    }
}
