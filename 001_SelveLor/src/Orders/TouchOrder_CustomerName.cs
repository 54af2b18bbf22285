/*
 * Edits one station resource in a small dialog, and nothing is written until OK is pressed. In
 * mode "A" the text is the customer name: it is read from ResourceF3 and written back there, and
 * then every tile in the tables panel that names the same station is relabelled. In any other mode
 * the text is a booking length in minutes, saved to ResourceF5 with the current time in
 * ResourceF6. The caller learns of a save through DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes.Database;

namespace SelveLor.Orders
{
    /// <summary>
    /// A station's (table's) tile: mode "A" gives it the customer's name (its ResourceF3, shown
    /// on the tile); mode "B" books it for some minutes (ResourceF5) from now (ResourceF6), after
    /// which the screen sounds its alarm.
    /// </summary>
    public class TouchOrder_CustomerName : Form
    {
        readonly string id, mode;
        readonly Panel tables;
        readonly Classes.Resources res;
        readonly TextBox txt_Value = new TextBox { Bounds = new Rectangle(10, 40, 280, 28), Font = Style.ControlsStyle.coconFont[7] };

        public TouchOrder_CustomerName(string id, Panel tables, string mode, Classes.Resources res = null)
        {
            // Only the first line of the given text, trimmed, is the resource id; tiles are
            // matched on the first line of their Tag in the same way.
            this.id = id.Split('\n')[0].Trim();
            this.tables = tables;
            this.mode = mode;
            this.res = res;
            Text = mode == "A" ? "اسم الزبون" : "مدة الحجز بالدقائق";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(300, 120);
            Controls.Add(new Label { Text = Text, Bounds = new Rectangle(10, 10, 280, 24) });
            // Mode "A" reads the stored name from the database, while the booking mode shows the
            // minutes already held in res, or nothing when res is null.
            txt_Value.Text = mode == "A" ? Global.Functions.GetVal("ResourceF3", "resources", "ResourceId", this.id) : res?.ResourceF5 ?? "";
            Controls.Add(txt_Value);
            Button btn_Ok = new Button { Text = "موافق", Bounds = new Rectangle(10, 78, 280, 34) };
            btn_Ok.Click += btn_Ok_Click;
            Controls.Add(btn_Ok);
            AcceptButton = btn_Ok;
        }

        private void btn_Ok_Click(object sender, EventArgs e)
        {
            string value = txt_Value.Text.Trim();
            if (mode == "A")
            {
                Classes.Resources.updateResF3(MySQLClass.cmd1, value, id);
                foreach (Control c in tables.Controls)
                    if (c.Tag != null && c.Tag.ToString().Split('\n')[0].Trim() == id)
                    {
                        // An empty name puts the station's default resource string back on the
                        // tile rather than leaving a blank label.
                        if (c is PlayStation.PLSControl) ((PlayStation.PLSControl)c).L_Name = value == "" ? Classes.Resources.retreiveResourceString(id) : value;
                        else c.Text = value == "" ? Classes.Resources.retreiveResourceString(id) : value;
                    }
            }
            else
            {
                double minutes;
                // Non-numeric minutes leave the dialog open with nothing saved. An empty value is
                // accepted and clears the booking, because the start time then becomes empty too.
                if (value != "" && !double.TryParse(value, out minutes)) return;
                string start = value == "" ? "" : DateTime.Now.ToString(Welcome.Globals.GlobalVars.DateTimeFormat);
                Classes.Resources.updateResF5(MySQLClass.cmd1, value, id);
                Classes.Resources.updateResF5(MySQLClass.cmd1, start, id, "ResourceF6");
                // Keeping the caller's res in step lets it see the new booking without reading the
                // database again.
                if (res != null) { res.ResourceF5 = value; res.ResourceF6 = start; }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
