using System.Collections.Generic;
using SelveLor.LabReports.ReportsController;
using SelveLor.Style;

namespace SelveLor.LabReports.ComponentsController
{
    /// <summary>
    /// The components of a report definition: id "reportId|name" as the definitions' screen opens it, else the report
    /// is chosen in the search box.
    /// </summary>
    public class TComponent
    {
        VerticalScroller VScroll;
        private LabReports form;

        public TComponent(LabReports form, string id)
        {
            this.form = form;

            form.LLL.Text = "المكوّنات";
            form.P_Header.Height -= 10;
            form.P_Header.Controls.Add(new ReportsHeaderControl(new[] { "#", "المكوّن", "المعدلات" }, new[] { 544, 93, 6 }, new[] { 29, 446, 81 }));
            form.btn_Back.Left = form.btn_Print.Left;
            form.btn_New.Visible = false;
            form.btn_Print.Visible = false;

            VScroll = new VerticalScroller(form.P2, form.Scroll_U, form.Scroll_D, class_name: "TComponents", index: 7, form: form);
            form.SearchFor("التقرير", "TReports", id);
        }

        public void LoadData(string reportId)
        {
            form.P_HIDE.Visible = reportId == "";
            VScroll.LoadData(reportId == "" ? new List<Classes.TComponents>() : Classes.TComponents.AllComponents(reportId));
        }

        /// <summary>
        /// Rows with a blank name are skipped; a new row is inserted under the chosen report and takes its Id.
        /// </summary>
        public void SaveData()
        {
            if (form.lbl_Id.Text == "")
                return;
            for (int i = 0; i < VScroll.rscindex; i++)
            {
                ComponentsControl row = (ComponentsControl)VScroll.MyControl[i];
                Classes.TComponents component = row.getComponent();
                if (string.IsNullOrWhiteSpace(component.TComponentString))
                    continue;
                component.ReportId = long.Parse(form.lbl_Id.Text);
                if (component.Id == 0)
                {
                    component.insert();
                    row.Stored();
                }
                else
                    component.update();
            }
            ControlsStyle.StatusBarStyle(form.PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000);
        }
    }
}
