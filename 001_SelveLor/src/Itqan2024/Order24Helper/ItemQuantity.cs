/*
 * Shows quantity figures for the item chosen in an ItemControl, and closes on nearly any click.
 * The constructor styles the form and sets the title, then starts LoadOrderData and GetImage
 * without awaiting them. LoadOrderData fills the order-quantity boxes and the free-quantity boxes
 * for the current store, for all stores and, by difference, for the other stores. Optionally it
 * narrows these by the chosen color and size. txt_Buy1_TextChanged keeps the buy and sell totals
 * in step with their two part boxes, so filling any part box updates its total.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Controls;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using System;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24
{
    public partial class ItemQuantity : Form
    {
        ItemControl itemControl;
        /// <summary>
        /// DialogResult starts as Cancel, so the dialog reports Cancel however it is closed.
        /// GetImage has no await, so its download runs to completion inside the constructor.
        /// </summary>
        public ItemQuantity(ItemControl itemControl)
        {
            InitializeComponent();
            this.itemControl = itemControl;
            ControlsStyle.PanelBackground(PP, 1);
            this.DialogResult = DialogResult.Cancel;

            txt_ItemName.BackColor = ControlsStyle.getColor(2, 0);

            // LoadOrderData later appends the color and size to this text.
            txt_ItemName.Text = Functions.getLangStr("ItemName", "") + ": " + itemControl.txt_ItemString.Text;

            PPOrder.Visible = true;
            ControlsStyle.PanelBackground(PPOrder, 1);
            LoadOrderData();
            GetImage();
        }
        async System.Threading.Tasks.Task GetImage()
        {
            // With no item id there is no image to fetch, and Pic_img stays empty.
            if (itemControl.lbl_ItemId.Text == "")
                return;
            // For example, id 42 gives ".../Items" plus DirPrefix plus "/42_0.png" on filesHost at
            // HTTPPORT.
            if (Uri.TryCreate("http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/Items" + Vars.DirPrefix + "/" + itemControl.lbl_ItemId.Text + "_0.png",
                              UriKind.Absolute, out var u))
            {
                var request = System.Net.WebRequest.Create(u);
                // Any network or decoding error is swallowed, leaving the picture blank and the
                // default cursor.
                try
                {
                    using (var response = request.GetResponse())
                    using (var stream = response.GetResponseStream())
                    {
                        // The copy into a new Bitmap keeps the picture usable after the stream and
                        // the source image are disposed.
                        using (var img = System.Drawing.Image.FromStream(stream))
                            Pic_img.Image = new System.Drawing.Bitmap(img);
                        Pic_img.Cursor = Cursors.Hand;
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
        private async void LoadOrderData()
        {
            await StaticVars.TranslateGUI(this);

            string ColorStr = "";
            // In color mode the labels name the color, and the all-colors column becomes visible.
            if (StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Color == Color.Color)
            {
                // With no selected color the empty string is used, which the queries below receive
                // as the color.
                ColorStr = itemControl.cmb_Color.SelectedValue == null ? "" : itemControl.cmb_Color.SelectedValue.ToString();
                txt_ItemName.Text += " - اللون: " + ColorStr;
                L_QuanInOBuy.Text += " (" + ColorStr + ")";
                L_QuanInOSell.Text += " (" + ColorStr + ")";
                txt_ColorAll.Text = "جميع الألوان";
                txt_ColorSelected.Text = ColorStr ?? "";
                txt_ColorAll.Visible = txt_CurrentStore.Visible = txt_OtherStore.Visible = txt_TotalStore.Visible = true;
            }
            string SizeStr = "";
            if (StaticVars.ItemIdType[itemControl.lbl_ItemId.Text].Size == SelveLor.Global.Enums.Size.Size)
            {
                SizeStr = itemControl.txt_Size.Text;
                txt_ItemName.Text += " - النمر: " + SizeStr;
                L_QuanInOBuy.Text += " (" + SizeStr + ")";
                L_QuanInOSell.Text += " (" + SizeStr + ")";
            }
            // Without any OrderStatus rows, the reserved and not-reserved columns are hidden. The
            // totals are widened to reach Buy0's right edge; with designer values that is
            // 304+89−118 = 275.
            bool EnableOrderStatus = (OrderStatus.CountInDB(itemControl.form.DB24.cmd24) > 0);
            if (!EnableOrderStatus)
            {
                L_Reserved.Visible = L_NotReserved.Visible = txt_Buy0.Visible = txt_Sell0.Visible
                    = txt_Buy1.Visible = txt_Sell1.Visible = false;
                L_Total1.Width = txt_BuyTotal.Width = txt_SellTotal.Width
                    = txt_Buy0.Right - txt_BuyTotal.Left;
            }
            // Each key fills the P_DetOrder box named "txt_" plus the key, with the absolute
            // value. Filling the part boxes fires txt_Buy1_TextChanged, which recomputes the
            // totals.
            var dicOdets = OrdersDet.GetQuantity24(itemControl.lbl_ItemId.Text, itemControl.form.formType == Global24.FormType.Order ? "" : itemControl.form.lbl_StoreId.Text,
                ColorStr, SizeStr, "", "", EnableOrderStatus, itemControl.form.DB24.cmd24);
            foreach (var item in dicOdets)
                P_DetOrder.Controls["txt_" + item.Key].Text = Math.Abs(item.Value).ToString();

            // كميات صافية الغير محجوزة
            txt_CurrentStoreSelected.Text = InvoicesDet.FreeQuantityItem24(itemControl.lbl_ItemId.Text, itemControl.form.lbl_StoreId.Text,
                ColorStr, SizeStr, "", "", itemControl.form.DB24.cmd24).ToString();
            // The empty store id asks for all stores.
            txt_TotalStoreSelected.Text = InvoicesDet.FreeQuantityItem24(itemControl.lbl_ItemId.Text, "",
                ColorStr, SizeStr, "", "", itemControl.form.DB24.cmd24).ToString();

            // The empty color gives figures across all colors for the same size.
            txt_CurrentStore.Text = InvoicesDet.FreeQuantityItem24(itemControl.lbl_ItemId.Text, itemControl.form.lbl_StoreId.Text,
                "", SizeStr, "", "", itemControl.form.DB24.cmd24).ToString();
            txt_TotalStore.Text = InvoicesDet.FreeQuantityItem24(itemControl.lbl_ItemId.Text, "",
                "", SizeStr, "", "", itemControl.form.DB24.cmd24).ToString();


            // Other stores equal all stores minus the current store, for example 10 − 4 = 6.
            txt_OtherStoreSelected.Text = (double.Parse(txt_TotalStoreSelected.Text) - double.Parse(txt_CurrentStoreSelected.Text)).ToString();
            txt_OtherStore.Text = (double.Parse(txt_TotalStore.Text) - double.Parse(txt_CurrentStore.Text)).ToString();
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// A failed TryParse leaves zero, so a non-number counts as 0. For example, Buy0 "3" and
        /// Buy1 "2" give a BuyTotal of "5".
        /// </summary>
        private void txt_Buy1_TextChanged(object sender, EventArgs e)
        {
            double.TryParse(txt_Buy0.Text, out double val);
            double.TryParse(txt_Buy1.Text, out double val2);
            txt_BuyTotal.Text = (val + val2).ToString();


            double.TryParse(txt_Sell0.Text, out val);
            double.TryParse(txt_Sell1.Text, out val2);
            txt_SellTotal.Text = (val + val2).ToString();
        }

        private void Pic_img_Click(object sender, EventArgs e)
        {
            try
            {

                // This is the same URL GetImage loads; Process.Start hands it to the default
                // handler, and any failure is ignored.
                var a = "http://" + GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/Items" + Vars.DirPrefix + "/" + itemControl.lbl_ItemId.Text + "_0.png";
                System.Diagnostics.Process.Start(a);
            }
            catch { }
        }
    }
}
