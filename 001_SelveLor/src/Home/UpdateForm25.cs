using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Home
{
    /// <summary>
    /// The update of a database of version 1981 or later to the program's (MySQLClass.DB_Version), which the
    /// connection opens instead of the login: "تحديث" gives the database the tables of the current schema that it
    /// lacks (createDataBase keeps the rows and options it finds), stores the new SQL-Version and opens the login.
    /// </summary>
    public class UpdateForm25 : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes, Tag = "Update" };

        public UpdateForm25()
        {
            ControlsStyle.TitleLabel(PP, Functions.getLangStr("UpdateRequired") + "  " + SystemOptions.GetVal("SQL-Version") + " - " + MySQLClass.DB_Version).Name = "LLL";
            Button btn_Update = new Button { Name = "btn_Update", Text = Functions.getLangStr("Update") + "  " + MySQLClass.DB_Version, Size = new Size(300, 60),
                FlatStyle = FlatStyle.Flat, ForeColor = Color.White, BackColor = ControlsStyle.getColor(6), Font = ControlsStyle.coconFont[6], Anchor = AnchorStyles.None };
            btn_Update.Location = new Point(295, 220);
            btn_Update.Click += (s, e) => UpdateDatabase();
            PP.Controls.Add(btn_Update);
        }

        void UpdateDatabase()
        {
            MySQLClass.createDataBase(Classes.Database.GlobalVars.theDBName);
            MySQLClass.openConnection();
            SystemOptions.StoreOneOption("SQL-Version", MySQLClass.DB_Version.ToString());
            SystemOptions.loadOptions();
            Words.fillLangTable(Welcome.Globals.GlobalVars.lang);
            Welcome.StartForm.myHome.TabMethod("first", "Login", Functions.getLangStr("LogIn"));
        }
    }
}
