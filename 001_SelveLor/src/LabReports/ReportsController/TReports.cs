/*
 * Sets up the LabReports form as a reports list: it retitles the form, hides the new and print
 * buttons, moves back into print's place, adds a header, and creates a VerticalScroller over P2.
 * LoadData passes the fetched records to the scroller. SaveData walks the first rscindex row
 * controls and skips rows without a name. It inserts rows whose Id is 0 and updates the rest, then
 * shows a status message.
 */
using SelveLor.Style;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelveLor.LabReports.ReportsController
{
    public class TReports
    {
        VerticalScroller VScroll;
        private LabReports form;
        public TReports(LabReports form)
        {
            this.form = form;

            form.LLL.Text = "التقارير";
            form.P_HIDE.Visible = false;
            // Shrinks the header by 10 pixels.
            form.P_Header.Height -= 10;
            form.P_Header.Controls.Add(new ReportsHeaderControl());
            form.btn_Back.Left = form.btn_Print.Left;
            form.btn_New.Visible = false;
            form.btn_Print.Visible = false;

            VScroll = new VerticalScroller(form.P2, form.Scroll_U, form.Scroll_D, class_name: "TReports", index: 7, form: form);
        }

        public void LoadData()
        {
            List<Classes.TReports> li = Classes.TReports.AllReport(false, 'Y');
            VScroll.LoadData(li: li);
        }
        public void SaveData()
        {
            for (int i = 0; i < VScroll.rscindex; i++)
            {
                ReportsControl RC = (ReportsControl)VScroll.MyControl[i];
                Classes.TReports rep = RC.getReports();
                if (string.IsNullOrWhiteSpace(rep.TReportString))
                    continue;

                if (rep.Id == 0)
                {
                    rep.insert();
                    // Writing the new id back means a later save updates this row instead of
                    // inserting it again.
                    RC.lbl_ReportID(rep.Id);
                }
                else
                {
                    rep.update();
                }
                RC.ChangeCursorType();
            }
            ControlsStyle.StatusBarStyle(form.PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000);
        }
    }
}
