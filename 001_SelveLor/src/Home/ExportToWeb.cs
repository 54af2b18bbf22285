/*
 * Maintains the itemsweb list of items shown on the website, each with its site text, and sends
 * that list to the web server. Add and Delete change the table, and Fill rebuilds the grid from it
 * each time. L_Export_Click builds a JSON of each item's name, price from list 1 and free
 * quantity, tagged with the prefix from ConfigFiles/prefix.txt. It reports the server's answer in
 * the status bar.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Home
{
    /// <summary>
    /// The items of the website (MainForm's "ExportToWeb"; table itemsweb, ItemsWeb): the items that the site
    /// shows, each with its text for the site, added by name and taken off; "تصدير" (L_Export_Click, which the
    /// cash delivery's print runs too) sends them with their names, prices (price list 1) and quantities to the web
    /// server of option Web-Server-IP under the copy's prefix (ConfigFiles/prefix.txt), as the web export of the
    /// items does.
    /// </summary>
    public class ExportToWeb : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly TextBox txt_Item = new TextBox { Name = "txt_Item", Bounds = new Rectangle(560, 55, 240, 25) };
        readonly Label lbl_ItemId = new Label { Name = "lbl_ItemId", Visible = false };
        readonly TextBox txt_Value = new TextBox { Name = "txt_Value", Bounds = new Rectangle(200, 55, 300, 25) };
        readonly DataGridView dgv = new DataGridView { Name = "dgv", ReadOnly = true, AllowUserToAddRows = false, Bounds = new Rectangle(20, 90, 840, 390) };

        public ExportToWeb()
        {
            ControlsStyle.TitleLabel(PP, "تصدير الأصناف إلى الموقع الإلكتروني");
            PP.Controls.Add(new Label { Text = "الصنف", ForeColor = Color.White, Bounds = new Rectangle(805, 58, 60, 25) });
            PP.Controls.Add(new Label { Text = "النص", ForeColor = Color.White, Bounds = new Rectangle(505, 58, 50, 25) });
            Button btn_Add = new Button { Name = "btn_Add", Text = "إضافة", Bounds = new Rectangle(110, 53, 80, 28), FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
            btn_Add.Click += (s, e) => Add();
            // The searcher is given lbl_ItemId, whose text Add reads as the chosen item's id, and
            // txt_Value.
            new A_Searcher(PP, PP, txt_Item, lbl_ItemId, lbl_ItemId, txt_Value, "Item", 4, 4, 0);
            ControlsStyle.FormatDgv(dgv);
            CustomButton btn_Export = new CustomButton { Name = "btn_Export", labelText = "تصدير", Icon = Properties.Resources.FunExport, Location = new Point(810, 488) };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            btn_Export.Click += L_Export_Click;
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { txt_Item, lbl_ItemId, txt_Value, btn_Add, dgv, btn_Export, btn_Delete, btn_Back });
            Fill();
        }

        void Fill()
        {
            // The first column, الرقم, holds the item id that Delete reads from each selected row.
            dgv.DataSource = ItemsWeb.AllItemsPropValue("").Select(w => new { الرقم = w.theItemId, الصنف = Functions.GetVal("ItemString", "items", "ItemId", w.theItemId), النص = w.Value }).ToList();
        }

        void Add()
        {
            // Both the visible name and the hidden id are required, so typed text without a chosen
            // item is rejected.
            if (txt_Item.Text.Trim() == "" || lbl_ItemId.Text == "")
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الصنف", true);
                return;
            }
            new ItemsWeb { theItemId = lbl_ItemId.Text, Value = txt_Value.Text.Trim() }.insert();
            txt_Item.Text = txt_Value.Text = "";
            Fill();
        }

        void Delete()
        {
            // Every selected row is deleted by its item id, then the grid is rebuilt once.
            foreach (DataGridViewRow row in dgv.SelectedRows)
                ItemsWeb.DeleteById(row.Cells[0].Value.ToString());
            Fill();
        }

        /// <summary>Sends the website's items; says whether the server took them.</summary>
        public void L_Export_Click(object sender, EventArgs e)
        {
            // Without the prefix file, nothing is read or sent.
            if (!File.Exists("ConfigFiles/prefix.txt"))
            {
                ControlsStyle.StatusBarStyle(PP, "لا يوجد ملف Prefix", true);
                return;
            }
            try
            {
                var items = ItemsWeb.AllItemsPropValue("").Select(w => new
                {
                    ItemId = w.theItemId,
                    ItemString = Functions.GetVal("ItemString", "items", "ItemId", w.theItemId),
                    SellPrice = ItemsPrices.retreiveItemsPrice(1, w.theItemId)?.SellPrice ?? 0,
                    Quantity = InvoicesDet.FreeQuantityItem24(w.theItemId),
                    w.Value
                }).ToList();
                // The body is an array of two objects: one with WebItems, then one with the
                // trimmed Prefix.
                string data = JsonConvert.SerializeObject(new object[] { new { WebItems = items }, new { Prefix = File.ReadAllText("ConfigFiles/prefix.txt").Trim() } });
                string answer = Functions.SendAndReceivePOST(data, "http://" + Vars.WebServerIP + "/apps/itqan/server/websync/InsertItems.php", "json").Trim().ToLower();
                // The answer is trimmed and lower-cased before comparing. "done" counts as success
                // and "emptydone" means there were no items. Any other text is shown as an error,
                // as are exceptions from the request.
                ControlsStyle.StatusBarStyle(PP, answer == "done" ? "تم التصدير بنجاح" : answer == "emptydone" ? "لا يوجد أصناف للتصدير" : answer, answer != "done");
            }
            catch (Exception ex) { ControlsStyle.StatusBarStyle(PP, ex.Message, true); }
        }
    }
}
