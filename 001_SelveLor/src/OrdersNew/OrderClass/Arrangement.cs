/*
 * Switches the given panel into barcode mode when the flag is true; it relabels label25, shows
 * txt_Barcode and brings it to the front, and hides label24.
 */
using System.Windows.Forms;


namespace SelveLor.OrdersNew.OrderClass
{
    class Arrangement
    {
        public Arrangement()
        {
        }

        public void ArrangeBarcode(Panel MyPanel, bool Barcode = false)
        {
            if (Barcode)
            {
                MyPanel.Controls["label25"].Text = "الباركود";
                MyPanel.Controls["txt_Barcode"].Visible = true;
                MyPanel.Controls["txt_Barcode"].BringToFront();
                MyPanel.Controls["label24"].Visible = false;
            }
        }
    }
}
