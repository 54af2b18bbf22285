/*
 * Shows in a grid what InvoicesDetProfiles.QuantityByParentId returns for the parent id given to
 * the constructor. The constructor only styles and arranges the controls. The query runs on PP's
 * first paint. Resizing PP restyles the header label against P1, and the back button closes the
 * tab through StartForm.myHome.
 */
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome;
using MySql.Data.MySqlClient;
using System;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.SubItem
{
    public partial class ProfilReport : System.Windows.Forms.Form
    {
        public ProfilReport(string ParentId)
        {
            InitializeComponent();
            this.ParentId = ParentId;
            PP.BackColor = ControlsStyle.getColor();
            ControlsStyle.PanelBackground(P1);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            ControlsStyle.FormatDgv(dgv);
            P1.BringToFront();
            LLL.BringToFront();
            ControlsStyle.ArrangeButtonsNew(PP, P1.Right, P1.Bottom + 10, 20, true, btn_Back);
        }

        private void Btn_Back_Click(object sender, System.EventArgs e)
        {
            StartForm.myHome.TabClose();
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            // FTime is cleared before FillData, so later repaints never run the query again.
            if (FTime)
            {
                FTime = false;
                FillData();
            }
        }

        private void FillData()
        {
            dgv.DataSource = SelveLor.Classes.InvoicesDetProfiles.QuantityByParentId(ParentId);
            ControlsStyle.AutoFitColumnsWeighted(dgv);
        }

        private void PP_Resize(object sender, EventArgs e)
        {
            // Skips restyling while PP has zero width or height.
            if (PP.Height == 0 || PP.Width == 0) return;

            ControlsStyle.HeaderLabelStyle(LLL, P1);
        }
    }
}
