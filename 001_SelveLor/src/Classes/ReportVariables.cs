/*
 * Holds the cover and footer values used by one named report, stored in the reportvariables table.
 * Basic insert, update and delete work by Id through the shared MySQLClass.cmd1. GetReportVar is
 * the lookup used for printing: it reads the stored row and saves a default row when there is no
 * cover. It then lets text files under ConfigFiles override the values, asking the user to choose
 * when a file holds two lines. Anything left blank falls back to "cover.png" and "footer.png".
 */
using SelveLor.Classes.Database;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace SelveLor.Classes
{
    public class ReportVariables
    {
        public long Id { get; set; }
        public string ReportName { get; set; }
        public string Cover { get; set; }
        public string Footer { get; set; }

        public ReportVariables()
        {
            Cover = Footer = "";
            ReportName = "";
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "INSERT INTO reportvariables (ReportName,Cover,Footer) VALUES (@ReportName,@Cover,@Footer);";

                // The second statement makes ExecuteScalar return the generated id, which is
                // stored in Id.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@ReportName", ReportName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Cover", Cover ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Footer", Footer ?? "");
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException myException)
            {
                return false;
            }
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // The row is chosen by Id, so only a record that was inserted or loaded is
                // updated.
                MySQLClass.cmd1.CommandText = " UPDATE reportvariables SET " +

                    "  ReportName = @ReportName," +
                    "  Cover = @Cover," +
                    "  Footer = @Footer" +

                    " WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.AddWithValue("@ReportName", ReportName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Cover", Cover ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Footer", Footer ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myException)
            {
                return false;
            }
        }

        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM reportvariables " +
                    " WHERE Id = '" + Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myException)
            {
                return false;
            }
        }

        /// <summary>
        /// cmd1 lets a caller run the query on its own command; otherwise the shared one is used.
        /// When no row matches, the result is an instance with Id 0 and empty strings rather than
        /// null. If several rows share the name, only the first one read is used.
        /// </summary>
        public static ReportVariables GetReportVariables(string ReportName, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;
            cmd1.Parameters.Clear();
            cmd1.CommandText = "SELECT * FROM reportvariables WHERE ReportName = @ReportName;";
            cmd1.Parameters.AddWithValue("@ReportName", ReportName ?? "");

            MySql.Data.MySqlClient.MySqlDataReader myreader = cmd1.ExecuteReader();

            ReportVariables TempRecord = new ReportVariables();

            if (myreader.Read())
            {
                TempRecord.Id = myreader.GetInt64(0);
                TempRecord.ReportName = myreader.GetValue<string>(1);
                TempRecord.Cover = myreader.GetValue<string>(2);
                TempRecord.Footer = myreader.GetValue<string>(3);
            }
            myreader.Close();
            return TempRecord;
        }

        public static List<ReportVariables> AllReportVariables()
        {
            List<ReportVariables> listReportVariables = new List<ReportVariables>();

            MySQLClass.cmd1.CommandText = "SELECT * FROM reportvariables;";

            MySql.Data.MySqlClient.MySqlDataReader myreader = MySQLClass.cmd1.ExecuteReader();

            while (myreader.Read())
            {
                ReportVariables TempRecord;
                TempRecord = new ReportVariables();

                TempRecord.Id = myreader.GetInt64(0);
                TempRecord.ReportName = myreader.GetValue<string>(1);
                TempRecord.Cover = myreader.GetValue<string>(2);
                TempRecord.Footer = myreader.GetValue<string>(3);

                listReportVariables.Add(TempRecord);
            }
            myreader.Close();
            return listReportVariables;
        }

        public static ReportVariables GetReportVar(string ReportTitle, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = MySQLClass.cmd1;

            ReportVariables tmpVariables = GetReportVariables(ReportTitle,cmd1);

            // A blank cover, whether stored or because no row exists, leads to saving defaults
            // unless ConfigFiles/NoHeader.txt exists. That insert runs on MySQLClass.cmd1, not on
            // the passed command. The file only decides whether a row is saved, because the
            // returned cover still falls back to "cover.png" at the end.
            if (string.IsNullOrWhiteSpace(tmpVariables.Cover) && !File.Exists("ConfigFiles//NoHeader.txt"))
            {
                tmpVariables.ReportName = ReportTitle;
                tmpVariables.Cover = "cover.png";
                tmpVariables.Footer = "footer.png";
                tmpVariables.insert();
            }

            if (File.Exists("ConfigFiles/cover.txt"))
            {
                // The file's content overrides the value from the table and is not saved back. The
                // text is trimmed, then split on Environment.NewLine, and a choice is offered only
                // when a second line exists and is not blank.
                tmpVariables.Cover = File.ReadAllText("ConfigFiles/cover.txt").Trim();

                string[] temparr = tmpVariables.Cover.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                if (temparr.Length > 1 && temparr[1].Trim() != "")
                {

                    bool panelx = ScreenMessages.GetPanel("", "اختر ترويسة الرأس", true, true, true,
                        "الأولى", "الثانية");

                    // GetPanel returning true selects the first line, and false selects the
                    // second; lines after the second are never used.
                    if(panelx)
                        tmpVariables.Cover = temparr[0];
                    else
                        tmpVariables.Cover = temparr[1];

                }
            }

            if (File.Exists("ConfigFiles/footer.txt"))
            {
                // Applies the same rule as the cover file, this time to the footer.
                tmpVariables.Footer = File.ReadAllText("ConfigFiles/footer.txt").Trim();

                string[] temparr = tmpVariables.Footer.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                if (temparr.Length > 1 && temparr[1].Trim() != "")
                {

                    bool panelx = ScreenMessages.GetPanel("", "اختر ترويسة الذيل", true, true, true,
                        "الأولى", "الثانية");

                    if (panelx)
                        tmpVariables.Footer = temparr[0];
                    else
                        tmpVariables.Footer = temparr[1];

                }

            }

            // A value still blank after all the steps above gets the default image name.
            tmpVariables.Cover = (tmpVariables.Cover.Equals("") ? "cover.png" : tmpVariables.Cover);
            tmpVariables.Footer = (tmpVariables.Footer.Equals("") ? "footer.png" : tmpVariables.Footer);

            return tmpVariables;
        }
    }


}
