/*
 * Gathers the filled item rows from the hand-order form's panel into a four-column table and hands
 * it, with the total text, to the second-screen display. Nothing happens unless a screen capture
 * object exists.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Orders.OrderFunction
{
    public static partial class CreateMainItem
    {
        private static void DisplaySecondScreen(OrdersByHandExperiment form)
        {
            if (Home.MainForm.screenCapture != null)
            {
                // Columns C1 to C4 receive item type, T1, T3 and price in that order, matching the
                // Rows.Add call below.
                DataTable dt = new DataTable();
                dt.Columns.Add("C1");
                dt.Columns.Add("C2");
                dt.Columns.Add("C3");
                dt.Columns.Add("C4");

                foreach (Control pp in form.PAll.Controls)
                {
                    // Rows with an empty itemId are skipped.
                    if (pp.Controls["itemId"].Text.Equals(""))
                    {

                    }
                    else
                    {
                        try
                        {
                            Control tt = pp.Controls["itemType"];
                            Control t1 = pp.Controls["T1"];
                            Control t3 = pp.Controls["T3"];
                            Control price = pp.Controls["TPrice"];
                            // A row missing any of these four child controls is left out instead
                            // of being added with blanks.
                            if (tt != null && t1 != null && t3 != null && price != null)
                            {
                                dt.Rows.Add(tt.Text, t1.Text, t3.Text, price.Text);
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
                // The caption joins the total label and amount with two spaces, so "Total" and
                // "120" become "Total  120".
                Global.Functions.ShowSecondScreen(form.PP, dt, form.LTotalMoney.Text + "  " + form.txt_totalAmount.Text, "");

            }
        }
    }
}
