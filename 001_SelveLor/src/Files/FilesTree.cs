using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Files
{
    /// <summary>
    /// The files' tree (table dirfiles, the folders and files that the user's group may see): "مجلد جديد" adds a
    /// folder under the folder chosen, "إضافة ملف" a file of this computer, uploaded to the file server as
    /// Files{prefix}/{id}.{type}; "فتح" opens a file from the file server, "إعادة تسمية" renames, "حذف" deletes
    /// the file or the folder with all it holds. A child's id is its folder's id and a number (getNextIdOf).
    /// </summary>
    public class FilesTree : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public TreeView tv_Files = new TreeView { Name = "tv_Files", RightToLeftLayout = true, HideSelection = false };
        readonly OpenFileDialog openFile = new OpenFileDialog();

        public FilesTree()
        {
            ControlsStyle.TitleLabel(PP, "الملفات");
            tv_Files.Bounds = new Rectangle(20, 50, 850, 420);
            tv_Files.Font = ControlsStyle.coconFont[5];
            tv_Files.NodeMouseDoubleClick += (s, e) => { if ((string)e.Node.Tag != "Dir") OpenFile(); };
            PP.Controls.Add(tv_Files);
            CustomButton btn_NewDir = new CustomButton { Name = "btn_NewDir", labelText = "مجلد جديد", Icon = Properties.Resources.MyTree };
            CustomButton btn_AddFile = new CustomButton { Name = "btn_AddFile", labelText = "إضافة ملف", Icon = Properties.Resources.File };
            CustomButton btn_Open = new CustomButton { Name = "btn_Open", labelText = "فتح", Icon = Properties.Resources.FunSearch };
            CustomButton btn_Rename = new CustomButton { Name = "btn_Rename", labelText = "إعادة تسمية", Icon = Properties.Resources.FunEdit };
            CustomButton btn_Delete = new CustomButton { Name = "btn_Delete", labelText = "حذف", Icon = Properties.Resources.DeleteIco };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_NewDir.Click += (s, e) => NewDir();
            btn_AddFile.Click += (s, e) => AddFile();
            btn_Open.Click += (s, e) => OpenFile();
            btn_Rename.Click += (s, e) => Rename();
            btn_Delete.Click += (s, e) => Delete();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_NewDir, btn_AddFile, btn_Open, btn_Rename, btn_Delete, btn_Back);
            // The root folder "0", whose children's ids the others' follow, is made in a new database.
            if (DirFiles.retreiveFile("0") == null)
                new DirFiles { FileId = "0", FileString = "الملفات", FileParent = "", FileType = "Dir" }.insert();
            Fill(null);
        }

        /// <summary>The tree of the files (AllDirFiles: parent#id#name#type#...), the node of select chosen.</summary>
        void Fill(string select)
        {
            tv_Files.Nodes.Clear();
            TreeNode root = new TreeNode("الملفات") { Name = "0", Tag = "Dir" };
            tv_Files.Nodes.Add(root);
            var nodes = new Dictionary<string, TreeNode> { { "0", root } };
            foreach (string[] f in (DirFiles.AllDirFiles() ?? new List<string>()).Select(l => l.Split('#')).Where(f => f[1] != "0"))
            {
                TreeNode node = new TreeNode(f[2]) { Name = f[1], Tag = f[3] };
                nodes[f[1]] = node;
                (nodes.ContainsKey(f[0]) ? nodes[f[0]] : root).Nodes.Add(node);
            }
            root.Expand();
            tv_Files.SelectedNode = select != null && nodes.ContainsKey(select) ? nodes[select] : root;
            tv_Files.SelectedNode.EnsureVisible();
        }

        /// <summary>The folder chosen, or the folder of the file chosen.</summary>
        TreeNode Dir => tv_Files.SelectedNode == null ? tv_Files.Nodes[0] : (string)tv_Files.SelectedNode.Tag == "Dir" ? tv_Files.SelectedNode : tv_Files.SelectedNode.Parent;

        string ServerName(DirFiles file) => "Files" + Vars.DirPrefix + "/" + file.FileId + "." + file.FileType;

        void NewDir()
        {
            string name = ScreenMessages.GetPanelEditText("اسم المجلد", true, true).Trim();
            if (name == "") return;
            DirFiles dir = new DirFiles { FileId = DirFiles.getNextIdOf(Dir.Name), FileString = name, FileParent = Dir.Name, FileType = "Dir" };
            dir.insert();
            Fill(dir.FileId);
        }

        void AddFile()
        {
            if (openFile.ShowDialog() != DialogResult.OK) return;
            DirFiles file = new DirFiles { FileId = DirFiles.getNextIdOf(Dir.Name), FileString = Path.GetFileName(openFile.FileName), FileParent = Dir.Name,
                FileType = Path.GetExtension(openFile.FileName).TrimStart('.').ToLower() };
            if (!Welcome.Globals.FunctionsClass.SendFile(File.ReadAllBytes(openFile.FileName), "UserFiles/" + ServerName(file)))
            {
                ScreenMessages.GetPanel("إضافة ملف", "لم يتم رفع الملف إلى خادم الملفات", true, false, false);
                return;
            }
            file.insert();
            Fill(file.FileId);
        }

        /// <summary>Opens the file chosen: fetched from the file server into the temporary folder.</summary>
        void OpenFile()
        {
            if (tv_Files.SelectedNode == null || (string)tv_Files.SelectedNode.Tag == "Dir") return;
            DirFiles file = DirFiles.retreiveFile(tv_Files.SelectedNode.Name);
            OpenFromServer(ServerName(file), Path.Combine(Path.GetTempPath(), file.FileId + "_" + file.FileString));
        }

        /// <summary>Opens the file server's file name, fetched into local (also the attachments' FileAdd).</summary>
        internal static void OpenFromServer(string name, string local)
        {
            try
            {
                using (WebClient client = new WebClient())
                    client.DownloadFile("http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/" + name, local);
                Process.Start(new ProcessStartInfo(local) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                ScreenMessages.GetPanel("فتح", "لم يتم فتح الملف" + "\n" + ex.Message, true, false, false);
            }
        }

        void Rename()
        {
            if (tv_Files.SelectedNode == null || tv_Files.SelectedNode.Name == "0") return;
            string name = ScreenMessages.GetPanelEditText("الاسم الجديد", true, true, defText: tv_Files.SelectedNode.Text).Trim();
            if (name == "") return;
            DirFiles file = DirFiles.retreiveFile(tv_Files.SelectedNode.Name);
            file.FileString = name;
            file.ModificationDate = DateTime.Now;
            file.update();
            Fill(file.FileId);
        }

        /// <summary>Deletes the file, or the folder with all its folders and files.</summary>
        void Delete()
        {
            TreeNode node = tv_Files.SelectedNode;
            if (node == null || node.Name == "0" || !ScreenMessages.GetPanel("حذف", node.Text, true, true, false)) return;
            var all = new List<TreeNode> { node };
            for (int i = 0; i < all.Count; i++) all.AddRange(all[i].Nodes.Cast<TreeNode>());
            foreach (TreeNode n in all)
            {
                if ((string)n.Tag != "Dir") Welcome.Globals.FunctionsClass.DeleteFilesOrDir("File|UserFiles/" + ServerName(DirFiles.retreiveFile(n.Name)));
                DirFiles.Delete(n.Name);
            }
            Fill(node.Parent?.Name);
        }
    }
}
