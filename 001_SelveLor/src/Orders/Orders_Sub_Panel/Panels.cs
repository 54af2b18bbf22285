using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Orders.Orders_Sub_Panel
{
    /// <summary>
    /// The small floating panels of the invoice/order screen, each made new when it is asked for:
    /// the item search (P_SearchItem: txt_ItemStr, lbl_itemid, label8, btn_Ok) and the choice of
    /// the language a report is printed in (P_Language, P_LanguageEn: one button a language, its
    /// Tag the language's id).
    /// </summary>
    public class Panels
    {
        public Panel P_SearchItem
        {
            get
            {
                Panel p = new Panel { Name = "P_SearchItem", Size = new Size(400, 110), Visible = false, RightToLeft = RightToLeft.Yes };
                p.Controls.Add(new Label { Name = "label8", Bounds = new Rectangle(10, 8, 380, 24), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White });
                p.Controls.Add(new TextBox { Name = "txt_ItemStr", Bounds = new Rectangle(10, 38, 380, 26) });
                p.Controls.Add(new Label { Name = "lbl_itemid", Visible = false });
                p.Controls.Add(new Button { Name = "btn_Ok", Bounds = new Rectangle(150, 70, 100, 32), FlatStyle = FlatStyle.Flat });
                return p;
            }
        }

        /// <summary>The details of an inner line's item (its name, barcode, cost and the quantity in stock) in a dialog; OK when it is closed by its button.</summary>
        public DialogResult ShowDialog_b_al(Classes.Items item)
        {
            if (item == null) return DialogResult.Cancel;
            using (Form dialog = new Form { Text = item.ItemString, StartPosition = FormStartPosition.CenterScreen, FormBorderStyle = FormBorderStyle.FixedDialog,
                ClientSize = new Size(360, 170), RightToLeft = RightToLeft.Yes, MinimizeBox = false, MaximizeBox = false })
            {
                string[] lines = { item.ItemString, Global.Functions.getLangStr("Barcode") + ": " + (item.Barcode ?? "").Split(Welcome.Globals.GlobalVars.SEP)[0],
                    Global.Functions.getLangStr("Cost") + ": " + item.ItemCost, Global.Functions.getLangStr("Quantity") + ": " + Classes.InvoicesDet.FreeQuantityItem(item.ItemId) };
                for (int i = 0; i < lines.Length; i++)
                    dialog.Controls.Add(new Label { Text = lines[i], Bounds = new Rectangle(10, 10 + 28 * i, 340, 24) });
                Button ok = new Button { Text = Global.Functions.getLangStr("OK"), Bounds = new Rectangle(130, 128, 100, 32), DialogResult = DialogResult.OK };
                dialog.Controls.Add(ok);
                dialog.AcceptButton = ok;
                return dialog.ShowDialog();
            }
        }

        public Panel P_Language => Languages("P_Language", new[] { "عربي", "English", "עברית" }, new[] { "ar", "en", "he" });

        public Panel P_LanguageEn => Languages("P_LanguageEn", new[] { "عربي", "English" }, new[] { "ar", "en" });

        private static Panel Languages(string name, string[] texts, string[] langs)
        {
            Panel p = new Panel { Name = name, Size = new Size(100, 34 * texts.Length + 4), Visible = false };
            for (int i = 0; i < texts.Length; i++)
                p.Controls.Add(new Button { Text = texts[i], Tag = langs[i], Bounds = new Rectangle(2, 2 + 34 * i, 96, 32), FlatStyle = FlatStyle.Flat,
                    BackColor = Style.ControlsStyle.getColor(0, 0), ForeColor = Color.White });
            return p;
        }
    }
}
