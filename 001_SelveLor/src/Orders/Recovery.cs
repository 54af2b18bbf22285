using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Orders.OrderFunction;
using SelveLor.Properties;

namespace SelveLor.Orders
{
    /// <summary>
    /// The invoices that were not saved and wait in UserFiles/Inv_AutoSave (the invoice screen's own
    /// auto-save backups, "name-kind-user.inv", that its save deletes), as the home opens it at the start
    /// (Functions.CheckForRecovery). "فتح" opens the chosen file in a new invoice screen of its kind
    /// (UsedFunction.ImportInvoice) and moves it to UserFiles/Inv_AutoSave/Opened; "حذف" deletes it.
    /// </summary>
    public class Recovery : Style.PlainScreen
    {
        public const string Folder = "UserFiles/Inv_AutoSave";

        public Recovery() : base(Functions.getLangStr("Recovery"), 0)
        {
            Button("btn_Open", Functions.getLangStr("Open"), Resources.File, Open);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            LoadFiles();
        }

        void LoadFiles()
        {
            DataTable rows = new DataTable();
            foreach (string c in new[] { "Path", "FileName", "Kind", "Date" }) rows.Columns.Add(Functions.getLangStr(c));
            if (Directory.Exists(Folder))
                foreach (string file in Directory.GetFiles(Folder).Where(f => f.EndsWith(".inv") || f.EndsWith(".ord")).OrderBy(f => f))
                    rows.Rows.Add(file, Path.GetFileName(file), Functions.getLangStr(file.EndsWith(".inv") ? "Invoice" : "Order"),
                        File.GetLastWriteTime(file).ToString(Welcome.Globals.GlobalVars.DateTimeFormat));
            Fill(rows, rows.Columns[0].ColumnName);
        }

        string Chosen => dgv.CurrentRow == null ? null : Cell(dgv.CurrentRow, 0);

        void Open()
        {
            string file = Chosen;
            if (file == null || !File.Exists(file)) return;
            // The kind is the second part of the name, the index of the screen's kinds it was made in.
            int kind;
            string[] parts = Path.GetFileNameWithoutExtension(file).Split('-');
            if (parts.Length < 3 || !int.TryParse(parts[1], out kind)) kind = 0;
            // In a new tab of the main window, as TabMethod opens a screen (the screen names the tab it is made in).
            System.Windows.Forms.TabControl tabs = Welcome.StartForm.myHome.tabControl1;
            tabs.TabPages.Add(Path.GetFileName(file));
            tabs.TabPages[tabs.TabPages.Count - 1].Tag = tabs.SelectedTab;
            tabs.SelectedIndex = tabs.TabPages.Count - 1;
            OrdersByHandExperiment form = new OrdersByHandExperiment(-1, file.EndsWith(".inv"), kind);
            // What the file's lines could not fill (an item that is gone) the import reports itself.
            UsedFunction.ImportInvoice(form, Path.GetFullPath(file));
            string opened = Path.Combine(Folder, "Opened");
            Directory.CreateDirectory(opened);
            File.Move(file, Path.Combine(opened, Path.GetFileName(file)));
            LoadFiles();
            tabs.SelectedTab.Controls.Add(form.PP);
        }

        void Delete()
        {
            string file = Chosen;
            if (file == null || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            File.Delete(file);
            LoadFiles();
        }
    }
}
