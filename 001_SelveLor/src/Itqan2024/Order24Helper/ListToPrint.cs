/*
 * Shows a borderless popup menu of print actions for an Orders24 form, built in the constructor.
 * GetListMain maps each caption to an async handler. The profile report and shipment label entries
 * are added only when the order details and shipment selection call for them. It then copies the
 * look of the designer button btnClone onto a new button for each entry, stacks them in P_Print
 * and removes the template. Any button hides the menu, and on load the menu is placed above the
 * form's print button.
 */
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Style;
using SelveLor.Itqan2024.Helper24.Printing;
using Ionic.Zip;
using Ionic.Zlib;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24
{
    public partial class ListToPrint : Form
    {
        Orders24 form;
        public ListToPrint(Orders24 form)
        {
            InitializeComponent();
            this.form = form;
            GetListMain();
        }

        public void GetListMain()
        {
            Dictionary<string, EventHandler> Btns = new Dictionary<string, EventHandler>();
            Btns.Add("عرض سعر", async (s, e) =>
            {
                await Print24.Print3ard(form);
            });
            try
            {
                // Any exception while checking the order details is swallowed, so the menu is
                // still built, only without the profile report entry.
                if (form.order != null && form.order.OrderDetailList.FirstOrDefault(det => StaticVars.ItemIdType[det.theItemId].SubItem == Enums.SubItem.Aluminium && det.odetProfList.Count>0) != null)
                    Btns.Add("تقرير بروفيلات", async (s, e) =>
                    {
                        await Print24.PrintProfile(form);
                    });
            }
            catch
            {
            }
            if (form.cmb_Shipment.SelectedItem != null)
                Btns.Add("ليبل شحن", async (s, e) =>
                {
                    await Print24.PrintShipmentLabel(form);
                });
            Btns.Add("الغاء", async (s, e) =>
            {
                // Btn_Click is already attached to every button, so this entry only hides the form
                // again and starts no print action.
                Btn_Click(null, null);
            });

            // ضع إشارة للبداية
            int TopStart = 5;
            int Top = 0;

            // Btn_Click is attached before the entry's own handler, so the menu hides before the
            // print action starts.
            foreach (KeyValuePair<string, EventHandler> Btn in Btns)
            {
                // أنشئ زر جديد
                Button btnnew = new Button();
                // اقرأ قياسات الزر الأصلي
                btnnew.Left = btnClone.Left;
                btnnew.Width = btnClone.Width;
                btnnew.Height = btnClone.Height;
                btnnew.FlatStyle = btnClone.FlatStyle;
                btnnew.FlatAppearance.BorderSize = btnClone.FlatAppearance.BorderSize;
                btnnew.FlatAppearance.BorderColor = btnClone.FlatAppearance.BorderColor;
                btnnew.Cursor = Cursors.Hand;
                // ضع الرسالة على الزر
                btnnew.Text = Btn.Key;
                // أربط حدث الزر بالحدث الموحد لإخفاء القائمة
                btnnew.Click += Btn_Click;
                // أضف حدث الطباعة للطباعة
                btnnew.Click += Btn.Value;
                // اضف زر الخروج بالضغط على الهروب
                btnnew.KeyDown += btn_KeyDown;
                // حدد موضع الزر الجديد
                btnnew.Top = TopStart + Top * (btnnew.Height + 5);
                // Top comes from the entry index: with TopStart 5 and the designer height 35,
                // buttons sit at 5, 45, 85 and so on, 5 pixels apart.
                btnnew.Visible = true;

                // أضف الزر الجديد إلى اللوحة
                P_Print.Controls.Add(btnnew);
                Top++;

            }

            // تخلص من زر الاستنساخ
            P_Print.Controls.Remove(btnClone);

            // نسّق خلفية اللوحة
            ControlsStyle.PanelBackground(P_Print, 2);
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        private void btn_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // Escape sets a Cancel result, while a chosen entry hides the form without setting
                // one.
                DialogResult = DialogResult.Cancel;
                this.Hide();
            }
        }

        private void ListToPrint_Load(object sender, EventArgs e)
        {
            PanelLocation();
        }

        public void PanelLocation()
        {
            StartPosition = FormStartPosition.Manual;
            Point btn = form.btn_Print.PointToScreen(Point.Empty);
            // Centres the menu over the print button: with a form width of 178 and a button width
            // of 100, Left is the button's X minus 39. Top puts the menu's bottom edge 5 pixels
            // above the button.
            Left = btn.X - (Width - form.btn_Print.Width) / 2;
            Top = btn.Y - Height - 5;
        }
    }
}
