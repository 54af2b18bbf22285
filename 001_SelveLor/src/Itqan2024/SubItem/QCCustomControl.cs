/*
 * One editable row for a sub-item custom record: a number label, an item search box, a read-only
 * barcode, an image preview and six value boxes. The constructor loads any given record into the
 * boxes, shades the row by the parity of its index, and creates an A_Searcher over PP, P2, the
 * search box, lbl_itemid and txt_Barcode. GetsubItemCustom writes the boxes back into the same
 * record object. On resize the row lays out its own boxes, then copies their positions onto the L1
 * to L9 controls of PH, which sits under P2's parent.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.SubItem
{
    public partial class QCCustomControl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The record this row shows and edits. A null argument is replaced by a new empty record,
        /// so GetsubItemCustom always has an object to fill.
        /// </summary>
        private Classes.SubItemCustom subItemCustom;
        /// <summary>
        /// Passed to A_Searcher and used to reach P2.Parent, where PH is looked up.
        /// </summary>
        private Panel P2;

        /// <summary>
        /// i is the zero-based row index. Row 0 shows "1" with shade 9 and label color 0; row 1
        /// shows "2" with the two swapped.
        /// </summary>
        public QCCustomControl(int i, Panel P2, Classes.SubItemCustom subItemCustom)
        {
            InitializeComponent();

            this.P2 = P2;
            this.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.subItemCustom = subItemCustom;
            LoadSubItemCustom();
            lbl_Number.Text = (i + 1).ToString();
            if (i % 2 == 0)
            {
                ControlsStyle.PanelBackground(PP, 9);
                lbl_Number.BackColor = ControlsStyle.getColor(0);
            }
            else
            {
                ControlsStyle.PanelBackground(PP, 0);
                lbl_Number.BackColor = ControlsStyle.getColor(9);
            }
            new SelveLor.Classes.A_Searcher(PP, P2, txt_ItemString, lbl_itemid, txt_Barcode, txt_ItemString, "SubItem1");
        }

        /// <summary>
        /// Builds the URL from filesHost, HTTPPORT, DirPrefix and the record id, so id 42 ends in
        /// "/Profil" + prefix + "/42.png". Being async void, callers never wait for it. Any failure
        /// (bad URL, network error, non-image data) is swallowed and the picture stays empty.
        /// </summary>
        private async void GetImage()
        {
            try
            {
                if (Uri.TryCreate("http://" + Classes.Database.GlobalVars.filesHost + ":" + SelveLor.Global.Vars.HTTPPORT + "/Profil" + SelveLor.Global.Vars.DirPrefix + "/" + subItemCustom.theId + ".png", UriKind.Absolute, out Uri u))
                {
                    System.Net.WebRequest request = System.Net.WebRequest.Create(u);
                    // The picture is copied into a new Bitmap because the stream and source image
                    // are disposed when the using block ends, and an Image read from a stream
                    // needs that stream kept open.
                    using (System.Net.WebResponse response = await request.GetResponseAsync())
                    using (Stream stream = response.GetResponseStream())
                    using (Image img = Image.FromStream(stream))
                        Pic_img.Image = new Bitmap(img);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Zero numbers are shown as empty boxes; GetsubItemCustom's "0"-prefixed parse turns empty
        /// boxes back into 0.
        /// </summary>
        private void LoadSubItemCustom()
        {
            if (subItemCustom == null)
                subItemCustom = new Classes.SubItemCustom();
            else
            {
                var theSubItem = Classes.SubItem.retreiveSubItem(subItemCustom.theId);
                txt_ItemString.Enabled = false;
                txt_ItemString.Text = Classes.SubItemWords.retreiveSubItemString(theSubItem.Id);
                txt_Barcode.Text = theSubItem.Barcode;
                lbl_itemid.Text = theSubItem.Id;
                txt_ItemString.Enabled = true;
                // Three decimals are shown, so 2.5 becomes "2.500".
                txt_Height.Text = subItemCustom.height == 0 ? "" : subItemCustom.height.ToString("0.000");
                txt_Weight.Text = subItemCustom.weight == 0 ? "" : subItemCustom.weight.ToString("0.000");
                txt_Raf.Text = subItemCustom.raf;
                txt_Max.Text = subItemCustom.max1 == 0 ? "" : subItemCustom.max1.ToString();
                txt_Min1.Text = subItemCustom.min1 == 0 ? "" : subItemCustom.min1.ToString();
                txt_Min2.Text = subItemCustom.min2 == 0 ? "" : subItemCustom.min2.ToString();
                GetImage();
            }
        }

        /// <summary>
        /// Prefixing "0" makes an empty box parse as 0 and "12" parse as "012", which is 12. Text
        /// such as "-3" becomes "0-3", Parse throws, and this method does not catch it.
        /// </summary>
        public Classes.SubItemCustom GetsubItemCustom()
        {
            // The id comes from the hidden lbl_itemid, not from the search box text.
            subItemCustom.theId = lbl_itemid.Text;
            subItemCustom.height = double.Parse("0" + txt_Height.Text);
            subItemCustom.weight = double.Parse("0" + txt_Weight.Text);
            subItemCustom.raf = txt_Raf.Text.Trim();
            subItemCustom.max1 = int.Parse("0" + txt_Max.Text);
            subItemCustom.min1 = int.Parse("0" + txt_Min1.Text);
            subItemCustom.min2 = int.Parse("0" + txt_Min2.Text);
            return subItemCustom;
        }

        /// <summary>
        /// Shared by all eight text boxes. Enter moves focus on like Tab, and suppressing the key
        /// press keeps the Enter from reaching the box.
        /// </summary>
        private void txt_ItemString_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Sizes the search box, barcode and picture first. The six value boxes are then reversed
        /// so Min2 comes first and passed to setBoxesBounds with the search box's top and height
        /// and Pic_img.Left. Layout errors are swallowed, and the PH copy still runs after one.
        /// </summary>
        private void PP_Resize(object sender, EventArgs e)
        {
            try
            {
                if (PP.Width == 0 || PP.Height == 0) return;

                List<Control> Cotnrols = new List<Control>() { txt_Height, txt_Weight, txt_Raf, txt_Max, txt_Min1, txt_Min2 };

                SearcherWidth();

                Cotnrols.Reverse();
                ControlsStyle.setBoxesBounds(txt_ItemString.Top,
                    txt_ItemString.Height, 2, null, 2, Pic_img.Left, null, Cotnrols.ToArray());
                // Boxes are made visible only after they have been placed.
                Cotnrols.ForEach(it => it.Visible = true);
            }
            catch { }

            CopyProperityForParent();
        }

        /// <summary>
        /// Sets PH's labels L1 to L9 to the Left and Width of the nine listed controls in order, so
        /// L1 follows lbl_Number and L9 follows txt_Min2. Returns early when L2 already has the
        /// search box's location. A missing PH, L2 or other label is swallowed by the catch.
        /// </summary>
        private void CopyProperityForParent()
        {
            try
            {
                Control PH = P2.Parent.Controls["PH"];

                if (PH.Controls["L2"].Location == txt_ItemString.Location) return;

                List<Control> Cotnrols = new List<Control>() { lbl_Number, txt_ItemString, txt_Barcode, txt_Height, txt_Weight, txt_Raf, txt_Max, txt_Min1, txt_Min2 };
                for (int i = 0; i < Cotnrols.Count; i++)
                {
                    PH.Controls[string.Format($"L{i + 1}")].Width = Cotnrols[i].Width;
                    PH.Controls[string.Format($"L{i + 1}")].Left = Cotnrols[i].Left;
                }
            }
            catch { }
        }

        /// <summary>
        /// The search box takes ItemSearcherWidth of PP's width and sits 5 px left of lbl_Number.
        /// The barcode is 30 px narrower and 5 px further left, then comes the picture. With PP 777
        /// wide and a factor of 0.25, the search box is 194 wide and the barcode 164.
        /// </summary>
        private void SearcherWidth()
        {
            if (PP.Width == 0 || PP.Height == 0) return;

            var searcherwidth = (int)(PP.Width * StaticVars.ItemSearcherWidth);
            // Unchanged width means nothing to move, so repeated resizes leave the controls alone.
            if (searcherwidth == txt_ItemString.Width) return;

            txt_ItemString.Width = searcherwidth;
            txt_ItemString.Left = lbl_Number.Left - txt_ItemString.Width - 5;

            txt_Barcode.Width = txt_ItemString.Width - 30;
            txt_Barcode.Left = txt_ItemString.Left - txt_Barcode.Width - 5;

            Pic_img.Height = txt_ItemString.Height;
            Pic_img.Left = txt_Barcode.Left - Pic_img.Width - 5;
            Pic_img.Top = txt_ItemString.Top;
        }
    }
}
