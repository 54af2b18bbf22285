using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Welcome
{
    /// <summary>
    /// The database's backup (side button P08; open even on a copy whose updates have lapsed): "نسخ احتياطي"
    /// dumps the open database with the mysqldump of UserFiles/MYSQL/bin into a file "name yyyy.MM.dd HH.mm.ss.BackUp"
    /// in the backup folder, a zip of the SQL as ImportDBServer reads it. The folder is option Path-Backup,
    /// "drive|folder" ("C:|ItqanBackUp"; the drive a letter or the serial that the admin panel keeps, the
    /// folder under the program's folder when no such drive is here); only the newest SQLBackupCopies files stay.
    /// </summary>
    public class BackUpForm : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly ListBox lst_Files = new ListBox { Name = "lst_Files" };
        readonly Label lbl_Folder = new Label { Name = "lbl_Folder", ForeColor = Color.White };
        readonly string folder;

        public BackUpForm(string type)
        {
            ControlsStyle.TitleLabel(PP, Functions.getLangStr("BackUp"));
            folder = Folder(SystemOptions.GetVal("Path-Backup"));
            lbl_Folder.Text = folder;
            lbl_Folder.Bounds = new Rectangle(20, 50, 850, 25);
            lbl_Folder.Font = ControlsStyle.coconFont[4];
            lst_Files.Bounds = new Rectangle(20, 80, 850, 390);
            lst_Files.Font = ControlsStyle.coconFont[4];
            PP.Controls.Add(lbl_Folder);
            PP.Controls.Add(lst_Files);
            CustomButton btn_BackUp = new CustomButton { Name = "btn_BackUp", labelText = "نسخ احتياطي", Icon = Properties.Resources.FunSave };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_BackUp.Click += (s, e) => BackUp();
            btn_Back.Click += (s, e) => StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_BackUp, btn_Back);
            ListFiles();
        }

        /// <summary>The folder of option Path-Backup ("drive|folder").</summary>
        static string Folder(string option)
        {
            string[] parts = (option == "9999" ? "C:|ItqanBackUp" : option).Split('|');
            string name = parts.Last().Trim() == "" ? "ItqanBackUp" : parts.Last().Trim(), drive = parts.Length > 1 ? parts[0].Trim() : "";
            if (Path.IsPathRooted(name)) return name;
            DriveInfo root = DriveInfo.GetDrives().FirstOrDefault(d => d.IsReady && drive != "" &&
                (d.Name.TrimEnd('\\', '/').Equals(drive.TrimEnd(':') + ":", StringComparison.OrdinalIgnoreCase) || Globals.FunctionsClass.GetHD(d.Name.Substring(0, 1)) == drive));
            return root != null ? Path.Combine(root.RootDirectory.FullName, name) : Path.GetFullPath(name);
        }

        void ListFiles()
        {
            lst_Files.Items.Clear();
            if (Directory.Exists(folder))
                lst_Files.Items.AddRange(Directory.GetFiles(folder, "*.BackUp").Select(Path.GetFileName).OrderByDescending(f => f).ToArray());
        }

        /// <summary>Writes the backup file; false, after saying why, when mysqldump is missing or fails.</summary>
        public bool BackUp()
        {
            string dump = Path.GetFullPath("UserFiles/MYSQL/bin/mysqldump.exe");
            string db = GlobalVars.theDBName, sql = Path.Combine(Path.GetTempPath(), db + ".sql");
            try
            {
                Directory.CreateDirectory(folder);
                ProcessStartInfo info = new ProcessStartInfo(dump, "--host=\"" + GlobalVars.theDBHost + "\" --user=\"" + GlobalVars.theDBUser + "\" --result-file=\"" + sql + "\" --routines \"" + db + "\"")
                { UseShellExecute = false, CreateNoWindow = true, RedirectStandardError = true };
                info.EnvironmentVariables["MYSQL_PWD"] = GlobalVars.theDBPassword ?? "";
                string error;
                using (Process p = Process.Start(info))
                {
                    error = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode != 0) throw new Exception(error);
                }
                string file = Path.Combine(folder, db + " " + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".BackUp");
                using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
                {
                    zip.AddFile(sql, "");
                    zip.Save(file);
                }
                int copies;
                if (!int.TryParse(SystemOptions.GetVal("SQLBackupCopies"), out copies) || copies <= 0) copies = 300;
                foreach (string old in Directory.GetFiles(folder, db + " *.BackUp").OrderByDescending(f => f).Skip(copies))
                    File.Delete(old);
                ListFiles();
                ControlsStyle.StatusBarStyle(PP, "تم النسخ الاحتياطي", false);
                return true;
            }
            catch (Exception ex)
            {
                ScreenMessages.GetPanel("النسخ الاحتياطي", "لم يتم النسخ الاحتياطي" + "\n" + ex.Message, true, false, false);
                return false;
            }
            finally
            {
                if (File.Exists(sql)) File.Delete(sql);
            }
        }
    }
}
