using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Global
{
    /// <summary>The members of Functions that the order, invoice, touch and table screens call.</summary>
    public static partial class Functions
    {
        /// <summary>DELETE FROM table WHERE where (the condition given as SQL).</summary>
        public static int DeleteFromFunction(string table, string where, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "DELETE FROM " + table + " WHERE " + where + ";";
            int n = cmd.ExecuteNonQuery();
            if (Vars.SaveQueries)
                SaveLogQueries(cmd.CommandText);
            return n;
        }

        /// <summary>
        /// Gives back to the buy lines that a (commission) sale invoice took its goods from the
        /// quantity qnt: the Used of each source line named in the sale's costsdet goes down by
        /// qnt, never below 0.
        /// </summary>
        public static void returnQuantity(string invoiceId, double qnt, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@inv", invoiceId ?? "");
            cmd.Parameters.AddWithValue("@qnt", Math.Abs(qnt));
            cmd.CommandText = "UPDATE invoicesdet AS d JOIN (SELECT DISTINCT relatedinvoiceid, relateddetid FROM costsdet WHERE theinvoiceid = @inv) AS c " +
                "ON d.theinvoiceid = c.relatedinvoiceid AND d.detid = c.relateddetid SET d.used = GREATEST(IFNULL(d.used, 0) - @qnt, 0);";
            cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
        }

        /// <summary>
        /// Shows the lines of the current order (rows of dt, their first columns: item, quantity,
        /// price, total) with the total and the time to the customer on the second screen
        /// (MainForm.screenCapture), beside its slideshow, until the order has none or its screen
        /// (owner) closes; nothing when there is no second screen.
        /// </summary>
        public static void ShowSecondScreen(Control owner, DataTable dt, string total, string time)
        {
            var screen = Home.MainForm.screenCapture;
            if (screen == null || screen.IsDisposed) return;
            PictureBox box = screen.linesBox;
            bool lines = dt != null && dt.Rows.Count > 0;
            box.Visible = lines;
            if (!lines) return;
            // The screen closed with its lines gives the second screen back to the slideshow.
            box.Tag = owner;
            if (owner != null) { owner.Disposed -= HideLines; owner.Disposed += HideLines; }
            box.Width = screen.ClientSize.Width / 2;
            int width = Math.Max(box.Width, 400), height = Math.Max(box.Height, 300);
            var bmp = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bmp))
            using (Font font = new Font(FontFamily.GenericSansSerif, 14))
            using (Font big = new Font(FontFamily.GenericSansSerif, 24, FontStyle.Bold))
            {
                g.Clear(Color.White);
                var right = new StringFormat(StringFormatFlags.DirectionRightToLeft);
                int y = 10, columns = dt == null ? 0 : Math.Min(dt.Columns.Count, 4);
                if (dt != null)
                    foreach (DataRow row in dt.Rows)
                    {
                        for (int c = 0; c < columns; c++)
                            g.DrawString(Convert.ToString(row[c]), font, Brushes.Black,
                                new RectangleF(width - (c + 1) * width / columns, y, width / columns, 30), right);
                        y += 30;
                        if (y > height - 90) break;
                    }
                g.DrawString(total ?? "", big, Brushes.DarkBlue, new RectangleF(0, height - 80, width, 40), right);
                g.DrawString(time ?? "", font, Brushes.Gray, new RectangleF(0, height - 35, width, 30), right);
            }
            Image old = box.Image;
            box.Image = bmp;
            old?.Dispose();
        }

        static void HideLines(object sender, EventArgs e)
        {
            PictureBox box = Home.MainForm.screenCapture?.linesBox;
            if (box != null && !box.IsDisposed && box.Tag == sender) box.Visible = false;
        }
    }
}
