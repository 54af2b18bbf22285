/*
 * Links this copy to a server copy through an HTTP relay, and every exchange goes through Ask as a
 * JSON HttpHolder. Import fetches four tables from the server, then empties and refills the same
 * local tables. Export sends each voucher not yet marked with '$$$' together with its lines as one
 * INSERT message. It marks the voucher locally only after the server has answered. Both paths
 * share MySQLClass.cmd1 and clear its parameters before and after use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using ClientHttpServer.Classes;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Home
{
    /// <summary>
    /// A copy of the program linked to the server copy through the web ("C# by C#", MainForm's "ClientImport"):
    /// the server copy's id is option C#-ID-Sync-Web (the server's Server-ID), the relay server option
    /// HTTP-Web-Server. Import takes the server's accounts, items, units and prices in place of this copy's
    /// (SELECT messages); Export (also Ctrl+Shift+Add) sends the vouchers that this copy has not sent, each with
    /// its lines, into the server's database (INSERT messages) and marks them sent ('$$$' in MonayHand, as the web
    /// sync does).
    /// </summary>
    public class ClientImportForm : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        /// <summary>
        /// The tables replaced by Import, in this order.
        /// </summary>
        static readonly string[] Tables = { "accounts", "items", "itemunitequivalent", "itemsprices" };

        public ClientImportForm()
        {
            ControlsStyle.TitleLabel(PP, "الربط مع السيرفر");
            PP.Controls.Add(new Label { Name = "lbl_Server", Text = "السيرفر: " + SystemOptions.GetVal("C#-ID-Sync-Web") + "   " + SystemOptions.GetVal("HTTP-Web-Server"),
                ForeColor = Color.White, Font = ControlsStyle.coconFont[5], Bounds = new Rectangle(20, 60, 850, 30) });
            CustomButton btn_Import = new CustomButton { Name = "btn_Import", labelText = "استيراد", Icon = Properties.Resources.Refresh, Location = new Point(810, 488) };
            CustomButton btn_Export = new CustomButton { Name = "btn_Export", labelText = "تصدير", Icon = Properties.Resources.FunExport, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            btn_Import.Click += (s, e) => Import();
            btn_Export.Click += (s, e) => Export(true);
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { btn_Import, btn_Export, btn_Back });
        }

        /// <summary>The server copy's answer to a message (its Data), through the relay's HTTP address.</summary>
        static string Ask(HttpOperationType type, string sql)
        {
            string relay = SystemOptions.GetVal("HTTP-Web-Server").Trim();
            if (relay.StartsWith("ws")) relay = "http" + relay.Substring(2);
            var message = new HttpHolder { CustomerId = SystemOptions.GetVal("C#-ID-Sync-Web"), UserId = UserParameter.CurrentUser.UserId, HttpOperationType = type, Data = sql };
            HttpHolder answer = JsonConvert.DeserializeObject<HttpHolder>(Functions.SendAndReceivePOST(JsonConvert.SerializeObject(message), relay, "json"));
            // Any reply other than RESPONSE becomes an exception carrying its type and data, which
            // Import and Export catch and show.
            if (answer.HttpOperationType != HttpOperationType.RESPONSE)
                throw new InvalidOperationException(answer.HttpOperationType + ": " + answer.Data);
            return answer.Data;
        }

        void Import()
        {
            if (!ScreenMessages.GetPanel("تأكيد الإستيراد", "سيتم حذف الحسابات والأصناف والأسعار", true, true)) return;
            try
            {
                // All four tables are fetched before anything is deleted, so a failure while
                // fetching leaves the local data unchanged.
                var rows = Tables.ToDictionary(t => t, t => JsonConvert.DeserializeObject<DataTable>(Ask(HttpOperationType.SELECT, "SELECT * FROM " + t)));
                MySqlCommand cmd = MySQLClass.cmd1;
                foreach (var table in rows)
                {
                    cmd.Parameters.Clear();
                    cmd.CommandText = "DELETE FROM " + table.Key;
                    cmd.ExecuteNonQuery();
                    string[] columns = table.Value.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();
                    // Parameters are named by column position, so for columns A and B the
                    // statement ends "VALUES (@p0,@p1)".
                    cmd.CommandText = "INSERT INTO " + table.Key + " (" + string.Join(",", columns.Select(c => "`" + c + "`")) + ") VALUES (" + string.Join(",", columns.Select((c, i) => "@p" + i)) + ")";
                    foreach (DataRow row in table.Value.Rows)
                    {
                        cmd.Parameters.Clear();
                        for (int i = 0; i < columns.Length; i++)
                            cmd.Parameters.AddWithValue("@p" + i, row[i] is DateTime d ? d.ToString(Welcome.Globals.GlobalVars.DateTimeFormat) : row[i]);
                        cmd.ExecuteNonQuery();
                    }
                }
                // Leaves the shared command with no parameters for its next user.
                cmd.Parameters.Clear();
                ScreenMessages.GetPanel("", "تم الإستيراد بنجاح", true, false);
            }
            catch (Exception ex) { ScreenMessages.GetPanel("", ex.Message, true, false, false); }
        }

        /// <summary>Sends the vouchers not sent yet; with showMessage, says how it went in a message.</summary>
        public void Export(bool showMessage)
        {
            int sent = 0;
            string error = null;
            try
            {
                // Every voucher without the '$$$' mark is sent, oldest MoneyId first.
                DataTable money = Rows("SELECT * FROM money WHERE IFNULL(MonayHand, '') <> '$$$' ORDER BY MoneyId", 0);
                foreach (DataRow voucher in money.Rows)
                {
                    long id = Convert.ToInt64(voucher["MoneyId"]);
                    DataTable lines = Rows("SELECT * FROM moneydet WHERE MoneyId = @id ORDER BY DetId", id);
                    // The mark is set on the copy being sent, so the server's copy arrives already
                    // marked as sent.
                    voucher["MonayHand"] = "$$$";
                    // With no keyValue, MoneyId is left out and the server numbers the voucher
                    // itself.
                    string sql = Insert("money", voucher, "MoneyId", null) + ";";
                    if (lines.Rows.Count > 0)
                        sql += Insert("moneydet", lines.Rows.Cast<DataRow>(), "MoneyId", "LAST_INSERT_ID()") + ";";
                    // If the server refuses or the request throws, the loop stops here, this
                    // voucher stays unmarked, and it is sent again on the next export.
                    Ask(HttpOperationType.INSERT, sql);
                    MySQLClass.cmd1.Parameters.Clear();
                    MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
                    MySQLClass.cmd1.CommandText = "UPDATE money SET MonayHand = '$$$' WHERE MoneyId = @id";
                    MySQLClass.cmd1.ExecuteNonQuery();
                    sent++;
                }
            }
            catch (Exception ex) { error = ex.Message; }
            // An error message takes priority over the count; a count of 0 without an error gives
            // "no vouchers".
            string text = error ?? (sent == 0 ? "لا يوجد سندات للتصدير" : "تم تصدير " + sent + " سند");
            if (showMessage) ScreenMessages.GetPanel("", text, true, false, error == null);
            else ControlsStyle.StatusBarStyle(PP, text, error != null);
        }

        static DataTable Rows(string sql, long id)
        {
            MySqlCommand cmd = MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@id", id);
            cmd.CommandText = sql;
            DataTable table = new DataTable();
            new MySqlDataAdapter(cmd).Fill(table);
            cmd.Parameters.Clear();
            return table;
        }

        static string Insert(string table, DataRow row, string key, string keyValue)
        {
            return Insert(table, new[] { row }, key, keyValue);
        }

        /// <summary>The rows as the SQL that inserts them on the server (their values as literals, the message's text): key left out for the server to number, or given as keyValue.</summary>
        static string Insert(string table, IEnumerable<DataRow> rows, string key, string keyValue)
        {
            var list = rows.ToList();
            // The key column is dropped only when keyValue is null. For example, key MoneyId with
            // keyValue "LAST_INSERT_ID()" keeps the column and writes that text unquoted. list[0]
            // needs at least one row, which Export checks before sending lines.
            var columns = list[0].Table.Columns.Cast<DataColumn>().Where(c => !c.ColumnName.Equals(key, StringComparison.OrdinalIgnoreCase) || keyValue != null).ToList();
            return "INSERT INTO " + table + " (" + string.Join(",", columns.Select(c => "`" + c.ColumnName + "`")) + ") VALUES " +
                string.Join(",", list.Select(r => "(" + string.Join(",", columns.Select(c => c.ColumnName.Equals(key, StringComparison.OrdinalIgnoreCase) ? keyValue : Literal(r[c]))) + ")"));
        }

        static string Literal(object value)
        {
            // Numbers and dates are written with the invariant culture, so decimals use '.', and
            // text is escaped and quoted.
            if (value == null || value is DBNull) return "NULL";
            if (value is DateTime d) return "'" + d.ToString(Welcome.Globals.GlobalVars.DateTimeFormat, CultureInfo.InvariantCulture) + "'";
            if (value is IFormattable f && !(value is string)) return f.ToString(null, CultureInfo.InvariantCulture);
            return "'" + MySqlHelper.EscapeString(value.ToString()) + "'";
        }
    }
}
