using System;
using System.Collections;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace POS2018
{
    /// <summary>
    /// The sale screen: the lines of the sale, to which the short list (F2) adds items.
    /// </summary>
    public class SellByBarcode : Form
    {
        public static string defFont = "SelveLor";
        public static string connectionString = "";
        /// <summary>The system options by name, as LoginForm reads them.</summary>
        public static Hashtable OptionsHash = new Hashtable();

        private MySqlCommand cmd;
        public DataGridView dataGridView1 = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, ReadOnly = true };

        public SellByBarcode(MySqlCommand c)
        {
            cmd = c;
            Text = "بيع";
            KeyPreview = true;
            dataGridView1.Columns.Add("ItemString", "الصنف");
            dataGridView1.Columns.Add("Barcode", "الباركود");
            dataGridView1.Columns.Add("ItemId", "رقم الصنف");
            dataGridView1.Columns.Add("ItemUnit", "الوحدة");
            dataGridView1.Columns.Add("Quantity", "الكمية");
            dataGridView1.Columns.Add("Price", "السعر");
            Controls.Add(dataGridView1);
            KeyDown += (sender, e) => { if (e.KeyCode == Keys.F2) new ShortList(cmd, this).ShowDialog(); };
        }

        /// <summary>Opens the connection for the command; a failure leaves it closed.</summary>
        public static void tryOpenConn(MySqlConnection connection, MySqlCommand command)
        {
            try
            {
                connection.Open();
            }
            catch (MySqlException) { }
            command.Connection = connection;
        }

        /// <summary>Adds one line to the sale.</summary>
        public void addtodatagridview(string itemString, string barcode, string itemId, string itemUnit, double quantity, double price)
        {
            dataGridView1.Rows.Add(itemString, barcode, itemId, itemUnit, quantity, price);
        }
    }
}
