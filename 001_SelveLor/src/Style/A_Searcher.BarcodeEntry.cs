using System;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    /// <summary>
    /// The barcode entry of the invoice/order screen drives its searcher from its own key
    /// handler: it says whether a key should search at once (SearchOrNot, off while a scanner
    /// types fast), whether Return comes from a scanner (BarcodeSpeed: an exact barcode or id is
    /// taken at once), and F10 with SerSerch "Y" finds the item of a serial.
    /// </summary>
    public partial class A_Searcher
    {
        public bool SearchOrNot = true;
        public bool BarcodeSpeed;
        public bool RemoveSelect;
        /// <summary>"Y" while F10 asks for the item of the serial typed.</summary>
        public string SerSerch = "N";
        public bool Enable_Spec_Shoes_Barcode, Enable_Gold;
        /// <summary>The screen forwards its keys to the searcher (txtKeyDown, txtChange) from its own KeyDown.</summary>
        bool forwarded;

        /// <summary>The searcher's key handling, called by the screen for a key it forwards (Return, Up, Down, Escape, F10).</summary>
        public void txtKeyDown(object sender, KeyEventArgs e)
        {
            forwarded = true;
            if (e.KeyCode == Keys.F10 && SerSerch == "Y")
            {
                string serial = txt.Text.Trim();
                string itemId = serial == "" ? "" : Global.Functions.GetVal("ItemId", "itemserials", "SerialString", serial);
                if (itemId != "")
                {
                    HideLPanel();
                    lblId.Text = "";
                    lblId.Text = itemId;
                }
                return;
            }
            Txt_KeyDown(sender ?? txt, e);
        }

        /// <summary>
        /// Searches the text typed now (when SearchOrNot); with BarcodeSpeed, or when it finds
        /// one row only, a row whose id or one of whose barcodes is exactly the text is chosen
        /// at once.
        /// </summary>
        public void txtChange(object sender, EventArgs e)
        {
            forwarded = true;
            string text = txt.Text.Trim();
            if (text == "" || !SearchOrNot) return;
            Search(text);
            int exact = rows.FindIndex(r => r[0] == text || (r.Length > 2 && (r[2] ?? "").Split(Welcome.Globals.GlobalVars.SEP, ',').Contains(text)));
            if (exact < 0 && rows.Count == 1 && BarcodeSpeed) exact = 0;
            if (exact >= 0 && (BarcodeSpeed || rows.Count == 1))
            {
                LPanel.SelectedIndex = exact;
                Choose();
            }
        }

        /// <summary>The string of the row the list has chosen, or the word NoResults when it has none.</summary>
        public string GetSelectedValue()
        {
            if (LPanel.SelectedIndex >= 0 && LPanel.SelectedIndex < rows.Count) return rows[LPanel.SelectedIndex][1];
            return Global.Functions.getLangStr("NoResults");
        }
    }
}
