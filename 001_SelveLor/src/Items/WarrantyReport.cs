/*
 * Builds a warranty printout from a form of optional field groups and renders it through an
 * embedded local report. The constructor seeds item, serial, dates and customer from an
 * '@'-separated string. Each group's checkbox both enables the group's inputs and decides whether
 * the group becomes a row in the report's two-column table. Focusing the serial box opens a popup
 * list of available serials as radio buttons, and choosing one writes it back into the serial box.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;


namespace SelveLor.Items
{
    public partial class WarrantyReport : Form
    {
        public WarrantyReport(string parmsString)
        {
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(0, 0);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            Panel p = pchk1;
            Panel p2 = pchk2;
            Panel p3 = pchk3;
            Panel p4 = pchk4;
            Panel p5 = pchk5;
            Panel p6 = pchk6;
            Panel p7 = pchk7;
            // The chained assignment gives all seven checkbox strips one background colour.
            p6.BackColor = p7.BackColor = p5.BackColor = p4.BackColor =  p3.BackColor= p2.BackColor = p.BackColor = ControlsStyle.getColor(0, 0);
            // Recurses into nested panels, so labels inside each field group turn white,
            // overriding the black set in the designer.
            MakeForeColorWhite(P1);
            // Part 0 is the item id, used for the name lookup. With more parts, parts 1 to 4 are
            // read as serial, sale date, expiry date and customer. An empty date part keeps the
            // picker's current value, and text DateTime.Parse rejects throws here.
            var X = parmsString.Split('@');
            lbl_Itemid.Text = X[0];
            txt_ItemStr.Text = Functions.GetVal("ItemString", "Items", "ItemId", X[0]);
            if (X.Length > 1)
            {
                tbSerial.Text = X[1];
                if (!X[2].Trim().Equals("")) dtSell.Value = DateTime.Parse(X[2]);
                if (!X[3].Trim().Equals("")) dtExp.Value = DateTime.Parse(X[3]);
                tbCoustomer.Text = X[4];
            }
            new A_Searcher(pItem, P1, txt_ItemStr, lbl_Itemid, lbl_Itemid, txt_ItemStr, "ItemSerial", 4 ,4);
            // Replaces the designer's fixed date format with the shared one, so the pickers show
            // dates the same way the print rows format them.
            dtExp.Format = dtSell.Format = DateTimePickerFormat.Custom;
            dtSell.CustomFormat = dtExp.CustomFormat = GlobalVars.DateOnlyFormat;
        }
        /// <summary>
        /// Labels are recoloured at every depth; controls that are neither labels nor panels are
        /// left as they are.
        /// </summary>
        private void MakeForeColorWhite(Panel p)
        {
            foreach (var item in p.Controls)
            {
                if (item is Label) ((Control)item).ForeColor = System.Drawing.Color.White;
                else if (item is Panel) MakeForeColorWhite((Panel)item);
            }
        }
        bool ftime = true;
        private void Search()
        {
          
        }

        private void txt_Date1_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Back works in two steps: if a report is showing, it hides the report and restores the
        /// header; otherwise it closes the tab.
        /// </summary>
        private void btn_back_Click(object sender, EventArgs e)
        {
            if (report.Visible)
            {
                report.Visible = false;
                LLL.Visible = true;
            }
            else StartForm.myHome.TabClose(false);
        }
        /// <summary>
        /// Unchecked groups are left out of the table, and the rows keep a fixed order. For
        /// example, with only customer and serial checked, the table holds three rows: customer,
        /// serial, then terms.
        /// </summary>
        private void btn_Print_Click(object sender, EventArgs e)
        {
            var Name = "كفالة";

            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.WarrantyReport.rdlc";
            report.Size = P1.Size;
            LLL.Visible = false;
            report.Visible = true;
            report.LocalReport.DisplayName = Name;
            report.LocalReport.EnableExternalImages = true;
            var paramArr = new ReportParameter[5];
            paramArr[0] = new ReportParameter("FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString());
            // Header and footer image URLs are built from the files host and HTTP port, and
            // EnableExternalImages lets the report load them.
            paramArr[1] = new ReportParameter("imgHead", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/cover.png");
            paramArr[2] = new ReportParameter("imgFoot", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/footer.png");
            paramArr[3] = new ReportParameter("ReportName", Name);
            paramArr[4] = new ReportParameter("strCustomer", tbCoustomer.Text);
            DataTable dt = new DataTable();
            dt.Columns.Add("C1");
            dt.Columns.Add("C2");
            if (cbCustomer.Checked) dt.Rows.Add(new object[] { "اسم الزبون", tbCoustomer.Text });
            if (cbPhone.Checked) dt.Rows.Add(new object[] { "رقم الهاتف", tbPhone.Text });
            if (cbItemName.Checked) dt.Rows.Add(new object[] { "اسم الصنف", txt_ItemStr.Text });
            if (cbSerial.Checked) dt.Rows.Add(new object[] { "رقم السيريال", tbSerial.Text });
            if (cbSellDate.Checked) dt.Rows.Add(new object[] { "تاريخ البيع", dtSell.Value.ToString(GlobalVars.DateOnlyFormat) });
            if (cbExpDate.Checked) dt.Rows.Add(new object[] { "تاريخ انتهاء الكفالة", dtExp.Value.ToString(GlobalVars.DateOnlyFormat) });
            if (cbNotes.Checked) dt.Rows.Add(new object[] { "ملاحظات", tbNote.Text });
            // The terms row is always appended, whatever the checkboxes say.
            dt.Rows.Add(new object[] { "الشروط", "1-الكفالة لا تشمل الكسر و السوائل (سوء الاستخدام) \n" +
"2-تعتبر الكفالة لاغية في حال تم محاولة فتح الجهاز خارج المعرض او مركز صيانة الشركة \n" +
"3- للشركة الحق الكامل بتقدير العطل الواقع على الجهاز و اصلاحه بما تراه مناسباً \n" +
"4- كفالة البطارية ستة اشهر  \n" +
"5- استخدام برامج غير مصرح بها من الشركة المصنعة او ملحقات غير اصلية \n" +
"6- الكفالة تكون بتصليح الجهاز و ليس تبديله او حسب ما ترتأي الشركة "});
            // Each print adds a "DataSet1" source, so the old one is cleared first and a repeat
            // print shows only the current table.
            report.LocalReport.DataSources.Clear();
            report.LocalReport.SetParameters(paramArr);
            report.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", dt));
            report.RefreshReport();
        }

        private void txt_SerialSrch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            Search();
        }

        /// <summary>
        /// The checkbox sits in a strip panel inside its field group, so Parent.Parent is the
        /// group. Panel children are skipped, which keeps the strip and its checkbox clickable
        /// while the inputs and labels are disabled.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox c = (CheckBox)sender;
            Panel p = (Panel)c.Parent.Parent;
            foreach (var item in p.Controls)
            {
                if ((item as Panel) == null) ((Control)item).Enabled = c.Checked;
            }
        }
        /// <summary>
        /// Rebuilds the popup from scratch on every call, listing the item's available serials
        /// filtered by the search text.
        /// </summary>
        private void ShowPSerials()
        {
            P1.Controls.Add(P_SerialNew);
            P_SerialNew_Inner.Controls.Clear();

            List<string> records = ItemSerial.GetListOfAvailableItemserial("", lbl_Itemid.Text, 0, txt_SerSearch.Text);
            for (int i = 0, a = 0; i < records.Count; i++)
            {
                RadioButton rb = new RadioButton();
                rb.Name = "cmb_serial";
                rb.Text = records[i];
                rb.AutoSize = false;
                rb.Size = new System.Drawing.Size(P_SerialNew.Size.Width - 10 - SystemInformation.VerticalScrollBarWidth, 20);
                // Rows are 20 pixels tall and stacked from y = 5; for example, the third row (a =
                // 2) lands at y = 45.
                rb.Location = new System.Drawing.Point(5, a * rb.Height + 5);
                rb.ForeColor = System.Drawing.Color.White;
                // Pre-checking the current serial before the handler is attached means the
                // preselection does not write back into the box.
                if (tbSerial.Text == records[i]) rb.Checked = true;
                rb.CheckedChanged += (sender, e) => { 
                        tbSerial.Text =  ((Control)sender).Text;
                };
                P_SerialNew_Inner.Controls.Add(rb);
                a = a + 1;
            }

            P_SerialNew.Visible = true;
            P_SerialNew.BringToFront();
            // Both panels are children of P1, so this places the popup directly under the serial
            // group.
            P_SerialNew.Location = new System.Drawing.Point(pSerial.Left, pSerial.Top + pSerial.Height);

           
        }
      

        private void btn_ClosePanelSerial1_Click(object sender, EventArgs e)
        {
            P_SerialNew.Visible = false;
            PP.Controls.Remove(P_SerialNew);
        }

        /// <summary>
        /// Focusing the serial box and each keystroke in the search box both trigger a full rebuild
        /// of the list.
        /// </summary>
        private void tbSerial_Enter(object sender, EventArgs e)
        {
            ShowPSerials();

        }

        private void txt_SerSearch_TextChanged(object sender, EventArgs e)
        {
            ShowPSerials();
        }

        /// <summary>
        /// Entering any other field group hides the serial popup.
        /// </summary>
        private void pItem_Enter(object sender, EventArgs e)
        {
            btn_ClosePanelSerial1_Click(null, null);
        }

        /// <summary>
        /// Clicking anywhere on the strip toggles its checkbox; Controls[0] is the checkbox because
        /// it is the strip's only child.
        /// </summary>
        private void pchk1_Click(object sender, EventArgs e)
        {
            Panel p = (Panel)sender;
            (p.Controls[0] as CheckBox).Checked = !(p.Controls[0] as CheckBox).Checked;
        }
    }
}
