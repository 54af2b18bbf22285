/*
 * Builds a customer envelope from up to four fields (customer, phone, address, notes) and prints
 * it through an embedded local report. The constructor fills the fields from an '@'-separated
 * string and styles the panels. Each field panel has a column holding two check boxes: one
 * includes the field, the other prints the field's label beside its value. Printing turns the
 * checked fields into rows of a two-column table and shows the report viewer in place of the
 * header label. Pressing back once hides the report, and pressing it again closes the tab.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using SelveLor.Style;
using SelveLor.Classes;
using SelveLor.Classes.Database;

namespace SelveLor.Accounts
{
    public partial class EnveleopePrint : Form
    {
        public EnveleopePrint(string parmsString)
        {
            InitializeComponent();
            PP.BackColor = Style.ControlsStyle.getColor(0, 0);
            Style.ControlsStyle.PanelBackground(P1, 1, 4);
            Style.ControlsStyle.HeaderLabelStyle(LLL, P1);
            cbCustomer.Parent.BackColor
                = cbPhone.Parent.BackColor
                = cbAddress.Parent.BackColor
                = cbNotes.Parent.BackColor
                = Style.ControlsStyle.getColor(0, 0);
            MakeForeColorWhite(P1);
            // For example, "Ali@0991@Main St" fills customer, phone and address in that order.
            // Input with fewer than three parts leaves all three boxes empty, and any parts after
            // the third are ignored.
            var values = parmsString.Split('@');
            if (values.Length > 2)
            {
                tbCoustomer.Text = values[0];
                tbPhone.Text = values[1];
                tbAddress.Text = values[2];
            }
        }

        /// <summary>
        /// Recurses into nested panels, so labels inside the check-box column panels and field
        /// panels at any depth turn white. Other controls keep their colors.
        /// </summary>
        private void MakeForeColorWhite(Panel p)
        {
            foreach (Control c in p.Controls)
            {
                if (c is Label)
                    c.ForeColor = Color.White;
                else if (c is Panel)
                    MakeForeColorWhite((Panel)c);
            }
        }


        void Search()
        {
        }

        private void txt_Date1_ValueChanged(object sender, EventArgs e) { }

        private void btn_back_Click(object sender, EventArgs e)
        {
            // Two steps: if the report is showing, only hide it and restore the header label.
            if (report.Visible == true)
            {
                report.Visible = false;
                LLL.Visible = true;
            }
            else
            {

                Welcome.StartForm.myHome.TabClose(false, null);
            }
        }

        private void btn_Print_Click(object sender, EventArgs e)
        {
            var title = "مغلف زبون";
            report.Reset();
            report.LocalReport.ReportEmbeddedResource = "SelveLor.Reports.CustomerEnvelope.rdlc";
            report.Size = P1.Size;
            LLL.Visible = false;
            report.Visible = true;
            report.LocalReport.DisplayName = title;
            report.LocalReport.EnableExternalImages = true;

            // When the header box is unchecked, both image parameters get a single space instead
            // of a URL built from the file host and port.
            ReportParameter[] Localparameters = new ReportParameter[4];
            Localparameters[0] = new ReportParameter("FontName", Style.ControlsStyle.coconFont[0].FontFamily.Name.ToString());
            Localparameters[1] = new ReportParameter("imgHead", this.chBx_PrintHeader.Checked ? ("http://" + GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/cover.png") : " ");
            Localparameters[2] = new ReportParameter("imgFoot", this.chBx_PrintHeader.Checked ? ("http://" + GlobalVars.filesHost + ":" + Global.Vars.HTTPPORT + "/footer.png") : " ");
            Localparameters[3] = new ReportParameter("ReportName", title);
            // Rows are added in a fixed order: customer, phone, address, notes. C1 holds the
            // field's label only when its header box is checked, and C2 holds the typed value.
            var tbl = new DataTable();
            tbl.Columns.Add("C1");
            tbl.Columns.Add("C2");
            if (cbCustomer.Checked) tbl.Rows.Add(cbHeadCustomer.Checked
                ? this.label3.Text
                : "",
                this.tbCoustomer.Text);
            if (cbPhone.Checked) tbl.Rows.Add(cbHeadPhone.Checked
                ? this.label13.Text
                : "",
                this.tbPhone.Text);
            if (cbAddress.Checked) tbl.Rows.Add(cbHeadAddress.Checked ? this.label1.Text : "", this.tbAddress.Text);
            if (cbNotes.Checked) tbl.Rows.Add(cbHeadNote.Checked ? this.label11.Text : "", this.tbNote.Text);
            try
            {
                report.LocalReport.DataSources.Clear();
                report.LocalReport.SetParameters(Localparameters);
            }
            catch (Exception exx)
            {
                // Shows one message per level of the inner-exception chain. The data source is
                // still added and the report is still refreshed afterward.
                for (Exception ex = exx; ex != null; ex = ex.InnerException)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            report.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", tbl));
            report.RefreshReport();
        }

        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox cb = (CheckBox)sender;
            // The check box sits in the check-box column panel, so its grandparent is the field
            // panel. Only non-panel children are switched, which keeps the check-box column
            // clickable.
            var pnl = (Panel)cb.Parent.Parent;
            foreach (Control item in pnl.Controls)
            {
                if (!(item is Panel))
                    item.Enabled = cb.Checked;
            }
        }

        private void pchk1_Click(object sender, EventArgs e)
        {
            // Controls[0] is the first check box added to the column panel in the designer, which
            // is the header box.
            Panel pnl = (Panel)sender;
            (pnl.Controls[0] as CheckBox).Checked = !(pnl.Controls[0] as CheckBox).Checked;
        }
    }
}
