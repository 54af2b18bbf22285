/*
 * Updates an account's loyalty points from the invoice total: the total is credited as points, and
 * in replace mode the entered points are also subtracted. The new balance is shown on the PNewS
 * button and written to the account row.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment
    {

        /// <summary>
        /// Returns true when the points button is absent or hidden, and false on a validation
        /// failure or any exception. PNewS.Tag holds "accountId|points".
        /// </summary>
        public bool AccountPoint()
        {
            try
            {
                if (PNewS == null || !PNewS.Visible)
                    return true;
                double dbl = double.Parse(txt_totalAmount.Text);
                string[] str = PNewS.Tag.ToString().Split('|');

                double totalPointssub = 0;
                if (Ptxtbox != null)
                    double.TryParse(Ptxtbox.Text, out totalPointssub);

                // Example: balance 50, invoice total 20, 30 points redeemed: the new balance is
                // 40.0 and the worktime column is lowered by 30 minus 20, i.e. 10.0.
                if (replace)
                {
                    double pointss = double.Parse(str[1]);

                    if (totalPointssub <= 0)
                    {
                        ControlsStyle.StatusBarStyle(PP, "أدخل عدد النقاط", true, 20, 850, 60, 488);
                        Ptxtbox.Focus();
                        return false;
                    }
                    // The invoice total counts toward what may be redeemed, so the limit is the
                    // balance plus the total.
                    if (totalPointssub > (pointss + dbl))
                    {
                        ControlsStyle.StatusBarStyle(PP, "لا يوجد لديك نقاط كافية", true, 20, 850, 60, 488);
                        return false;
                    }

                    double needMoneyFP = (double.Parse(Ptxtbox.Text) / double.Parse(PointSheikl[1]));

                    str[1] = ((pointss - totalPointssub) + dbl).ToString("0.0");
                    PNewS.Text = "استبدال\nالنقاط\n" + str[1];
                    PNewS.Tag = str[0] + "|" + str[1];

                    Functions.setvalmultiple(MySQLClass.cmd1, "worktime = worktime-" + (totalPointssub - dbl).ToString("0.0") + ", email = '' ", "accounts", "accountid = '" + MySqlHelper.EscapeString(str[0]) + "'");
                    PNewS.BackColor = Color.Green;
                    ControlsStyle.StatusBarStyle(PP, "تم احتساب النقاط والخصم", false, 20, 850, 60, 488);
                }
                else
                {
                    // Without redeeming, the total is simply added to both the displayed balance
                    // and the worktime column.
                    double pointss = double.Parse(str[1]);

                    str[1] = (pointss + dbl).ToString("0.0");
                    PNewS.Text = "استبدال\nالنقاط\n" + str[1];
                    PNewS.Tag = str[0] + "|" + str[1];

                    Functions.setvalmultiple(MySQLClass.cmd1, "worktime = worktime+" + dbl.ToString("0.0") + ", email = '' ", "accounts", "accountid = '" + MySqlHelper.EscapeString(str[0]) + "'");

                    ControlsStyle.StatusBarStyle(PP, "تم حفظ الفاتورة بنجاح", false, 20, 850, 60, 488);
                }
            }
            catch (Exception) { return false; }
            return true;
        }

    }
}
