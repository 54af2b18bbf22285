/*
 * Browses and downloads files from an FTP server in a form whose controls sit on panel PP. The
 * server box is filled from option "FTP-Server" and the account boxes from GlobalVars. Every
 * request is built from the current text of those boxes and from the field path, which holds the
 * folder shown, relative to the server root. Open moves path and refills the list from a detailed
 * listing, restoring path if the listing fails; Download fetches the selected file rows of the
 * current path into the local folder. Folder rows and file rows are told apart by their Tag: only
 * file rows carry their size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.Files
{
    /// <summary>
    /// Downloads files from the files' FTP server (MainForm's "FtpServerDownload"): the server of option
    /// FTP-Server with the program's FTP account (GlobalVars.theFTPUser, theFTPPassword, changeable here). "عرض"
    /// lists the folder, a double click opens a folder (".." the one above) and "تنزيل" copies the chosen files
    /// into the local folder.
    /// </summary>
    public class FtpServerDownload : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly TextBox txt_Server = new TextBox { Name = "txt_Server", RightToLeft = RightToLeft.No }, txt_User = new TextBox { Name = "txt_User" },
            txt_Password = new TextBox { Name = "txt_Password", UseSystemPasswordChar = true }, txt_Folder = new TextBox { Name = "txt_Folder", RightToLeft = RightToLeft.No };
        readonly Label lbl_Path = new Label { Name = "lbl_Path", ForeColor = Color.White, RightToLeft = RightToLeft.No, Bounds = new Rectangle(20, 130, 840, 25) };
        readonly ListView list = new ListView { Name = "list", View = View.Details, FullRowSelect = true, Bounds = new Rectangle(20, 160, 840, 320) };
        /// <summary>
        /// The folder shown, relative to the server, with "/" between levels and "" for the
        /// server's root; only Open changes it.
        /// </summary>
        string path = "";

        public FtpServerDownload()
        {
            ControlsStyle.TitleLabel(PP, "تنزيل الملفات من السيرفر");
            TextBox[] boxes = { txt_Server, txt_User, txt_Password, txt_Folder };
            string[] titles = { "السيرفر", "المستخدم", "كلمة المرور", "المجلد المحلي" };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Even indexes go in the right column and odd ones in the left, two per row: for i
                // = 3 the label lands at x 330 and the box at x 20, both at y 55 + 1 * 35 = 90.
                PP.Controls.Add(new Label { Text = titles[i], ForeColor = Color.White, Bounds = new Rectangle(i % 2 == 0 ? 760 : 330, 55 + i / 2 * 35, 100, 25) });
                boxes[i].Bounds = new Rectangle(i % 2 == 0 ? 450 : 20, 55 + i / 2 * 35, 300, 25);
                PP.Controls.Add(boxes[i]);
            }
            txt_Server.Text = SystemOptions.GetVal("FTP-Server");
            txt_User.Text = GlobalVars.theFTPUser;
            txt_Password.Text = GlobalVars.theFTPPassword;
            // A relative folder, so downloads are placed under the process's current directory.
            txt_Folder.Text = Path.Combine("UserFiles", "Downloads");
            list.Columns.Add("الاسم", 500);
            list.Columns.Add("الحجم", 150);
            // Only a single row without a Tag, meaning a folder or "..", opens on double click;
            // file rows carry their size and are ignored.
            list.DoubleClick += (s, e) => { if (list.SelectedItems.Count == 1 && list.SelectedItems[0].Tag == null) Open(list.SelectedItems[0].Text); };
            CustomButton btn_Show = new CustomButton { Name = "btn_Show", labelText = "عرض", Icon = Properties.Resources.FunSearch, Location = new Point(810, 488) };
            CustomButton btn_Download = new CustomButton { Name = "btn_Download", labelText = "تنزيل", Icon = Properties.Resources.FunExport, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            // Show always starts again from the server root.
            btn_Show.Click += (s, e) => Open("");
            btn_Download.Click += (s, e) => Download();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { lbl_Path, list, btn_Show, btn_Download, btn_Back });
        }

        FtpWebRequest Request(string file, string method)
        {
            // The URL joins the server text without trailing slashes, the current path and the
            // file, dropping empty parts: server S, path "a/b" and file "x.txt" give
            // "S/a/b/x.txt", and with both empty it is "S/".
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(txt_Server.Text.Trim().TrimEnd('/') + "/" + string.Join("/", new[] { path, file }.Where(p => p != "")));
            request.Method = method;
            request.Credentials = new NetworkCredential(txt_User.Text, txt_Password.Text);
            return request;
        }

        /// <summary>Lists the folder name of the one shown ("" the server's own, ".." the one above): folders first, then the files with their sizes.</summary>
        void Open(string name)
        {
            string was = path;
            // The new path is set before the request because Request reads the field: ".." from
            // "a/b" gives "a", ".." from "a" gives "", and a name "c" under "a" gives "a/c".
            path = name == "" ? "" : name == ".." ? (path.Contains('/') ? path.Substring(0, path.LastIndexOf('/')) : "") : (path == "" ? name : path + "/" + name);
            try
            {
                var folders = new List<string>();
                var files = new List<ListViewItem>();
                using (var response = Request("", WebRequestMethods.Ftp.ListDirectoryDetails).GetResponse())
                using (var reader = new StreamReader(response.GetResponseStream()))
                    for (string line; (line = reader.ReadLine()) != null;)
                    {
                        // A line of the Unix listing: rights, links, owner, group, size, month, day, time or year, name.
                        string[] parts = line.Split(new[] { ' ' }, 9, StringSplitOptions.RemoveEmptyEntries);
                        // Lines with fewer than nine parts are skipped, as are the entries "." and
                        // "..". The split stops at nine parts, so the ninth keeps any spaces
                        // inside a name.
                        if (parts.Length < 9 || parts[8] == "." || parts[8] == "..") continue;
                        // A rights field starting with "d" marks a folder. Anything else becomes a
                        // file row whose Tag is the size parsed from the fifth part; a size that
                        // does not parse throws, which abandons the listing.
                        if (parts[0].StartsWith("d")) folders.Add(parts[8]);
                        else files.Add(new ListViewItem(new[] { parts[8], parts[4] }) { Tag = long.Parse(parts[4]) });
                    }
                // The list is replaced only after the whole listing has been read, so a failure
                // leaves the previous rows in place.
                list.Items.Clear();
                // A ".." row is offered only below the root.
                if (path != "") list.Items.Add(new ListViewItem(".."));
                list.Items.AddRange(folders.OrderBy(f => f).Select(f => new ListViewItem(f)).ToArray());
                list.Items.AddRange(files.OrderBy(f => f.Text).ToArray());
                lbl_Path.Text = "/" + path;
            }
            catch (Exception ex)
            {
                // Restoring the old path keeps path matching the rows that are still shown.
                path = was;
                ControlsStyle.StatusBarStyle(PP, ex.Message, true);
            }
        }

        void Download()
        {
            // Only rows with a Tag, the files, are downloaded; folders and ".." in the selection
            // are skipped.
            var files = list.SelectedItems.Cast<ListViewItem>().Where(i => i.Tag != null).ToList();
            if (files.Count == 0)
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الملفات للتنزيل", true);
                return;
            }
            try
            {
                // Creates the local folder if it is missing. Each file is then written there under
                // its server name, replacing any file of that name.
                Directory.CreateDirectory(txt_Folder.Text);
                foreach (ListViewItem file in files)
                    using (var response = Request(file.Text, WebRequestMethods.Ftp.DownloadFile).GetResponse())
                    using (var to = File.Create(Path.Combine(txt_Folder.Text, file.Text)))
                        response.GetResponseStream().CopyTo(to);
                // Reached only when every file was copied; a failure stops at that file, keeps the
                // files already written and shows the error instead.
                ControlsStyle.StatusBarStyle(PP, "تم تنزيل " + files.Count + " ملف");
            }
            catch (Exception ex) { ControlsStyle.StatusBarStyle(PP, ex.Message, true); }
        }
    }
}
