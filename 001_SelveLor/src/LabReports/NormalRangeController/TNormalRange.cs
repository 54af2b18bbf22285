using System.Collections.Generic;
using SelveLor.LabReports.ReportsController;
using SelveLor.Style;

namespace SelveLor.LabReports.NormalRangeController
{
    /// <summary>
    /// The normal ranges of a component, by gender and age: id "componentId|name" as the components' screen opens it,
    /// else the component is chosen in the search box.
    /// </summary>
    public class TNormalRange
    {
        VerticalScroller VScroll;
        private LabReports form;

        public TNormalRange(LabReports form, string id)
        {
            this.form = form;

            form.LLL.Text = "المعدلات الطبيعية";
            form.P_Header.Height -= 10;
            form.P_Header.Controls.Add(new ReportsHeaderControl(new[] { "#", "الجنس", "من", "إلى", "الوحدة", "القيمة الطبيعية" },
                new[] { 544, 480, 420, 360, 300, 6 }, new[] { 29, 58, 55, 55, 55, 289 }));
            form.btn_Back.Left = form.btn_Print.Left;
            form.btn_New.Visible = false;
            form.btn_Print.Visible = false;

            VScroll = new VerticalScroller(form.P2, form.Scroll_U, form.Scroll_D, class_name: "TNormalRange", index: 7, form: form);
            form.SearchFor("الفحص", "TComponents", id);
        }

        public void LoadData(string componentId)
        {
            form.P_HIDE.Visible = componentId == "";
            VScroll.LoadData(componentId == "" ? new List<Classes.TNormalRange>() : Classes.TNormalRange.AllNormalRangeList(componentId));
        }

        /// <summary>
        /// Rows with a blank value are skipped; a new row is inserted for the chosen component.
        /// </summary>
        public void SaveData()
        {
            if (form.lbl_Id.Text == "")
                return;
            for (int i = 0; i < VScroll.rscindex; i++)
            {
                Classes.TNormalRange range = ((NormalRangeControl)VScroll.MyControl[i]).getRange();
                if (string.IsNullOrWhiteSpace(range.Value))
                    continue;
                range.ComponentID = int.Parse(form.lbl_Id.Text);
                if (range.Id == 0)
                    range.insert();
                else
                    range.update();
            }
            ControlsStyle.StatusBarStyle(form.PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000);
        }
    }
}
