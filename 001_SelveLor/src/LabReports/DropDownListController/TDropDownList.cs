using System;
using System.Collections.Generic;
using SelveLor.Classes.Database;
using SelveLor.LabReports.ReportsController;
using SelveLor.Style;

namespace SelveLor.LabReports.DropDownListController
{
    /// <summary>
    /// The entries of a drop-down list (the rows of tdropdownlist that share its GroupID; tname is the list's name): the
    /// list is chosen in the search box, or a new one named with New.
    /// </summary>
    public class TDropDownList
    {
        VerticalScroller VScroll;
        private LabReports form;

        public TDropDownList(LabReports form)
        {
            this.form = form;

            form.LLL.Text = "القوائم";
            form.P_Header.Height -= 10;
            form.P_Header.Controls.Add(new ReportsHeaderControl(new[] { "#", "القيمة" }, new[] { 544, 93 }, new[] { 29, 446 }));
            form.btn_Print.Visible = false;
            form.btn_Back.Left = form.btn_Print.Left;

            VScroll = new VerticalScroller(form.P2, form.Scroll_U, form.Scroll_D, class_name: "TDropDownList", index: 7, form: form);
            form.SearchFor("القائمة", "TDropDownList", "");
        }

        public void LoadData(string groupId)
        {
            form.P_HIDE.Visible = groupId == "";
            VScroll.LoadData(groupId == "" ? new List<Classes.TDropDownList>() : Classes.TDropDownList.AllDropDownList(groupId));
        }

        /// <summary>
        /// A new list: its name is asked, and it takes the next GroupID.
        /// </summary>
        public void NewData()
        {
            string name = ScreenMessages.GetPanelEditText("اسم القائمة", true, true).Trim();
            if (name == "")
                return;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(MAX(GroupID), 0) + 1 FROM tdropdownlist;";
            form.SearchFor("القائمة", null, MySQLClass.cmd1.ExecuteScalar() + "|" + name);
        }

        /// <summary>
        /// Rows with a blank text are skipped; each row is kept under the list's GroupID and name.
        /// </summary>
        public void SaveData()
        {
            if (form.lbl_Id.Text == "")
                return;
            for (int i = 0; i < VScroll.rscindex; i++)
            {
                Classes.TDropDownList entry = ((DropDownListControl)VScroll.MyControl[i]).getEntry();
                if (string.IsNullOrWhiteSpace(entry.TDropDownListString))
                    continue;
                entry.GroupID = int.Parse(form.lbl_Id.Text);
                entry.tname = form.txt_Searcher.Text;
                if (entry.Id == 0)
                    entry.insert();
                else
                    entry.update();
            }
            ControlsStyle.StatusBarStyle(form.PP, "تم الحفظ بنجاح", false, 20, 850, 60, 488, 2000);
        }
    }
}
