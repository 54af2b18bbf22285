/*
 * Imports a database from a user-supplied zip link. The click handler checks the link, calls
 * DBSomeCopy, clears ParentDirectory and downloads the archive into it on the UI thread. It then
 * starts a BackgroundWorker that extracts the archive and opens the inner "Itqan.BackUp" archive.
 * Each entry of that inner archive is piped into the bundled mysql.exe, with the progress bar
 * advancing per entry. PATH and the directory fields are set by the click handler and read by the
 * worker. On success FinishedRestoration restarts the application; on failure the worker sets
 * Cancel so the completion handler does nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SelveLor.Home
{
    public class ImportDBServer : Form
    {
        public Panel PP;
        /// <summary>
        /// PATH stays empty until L_Import_Click sets it. ParentDirectory receives the download and
        /// the outer extraction, and ChildDirectory receives the inner archive's entries. Both are
        /// relative, so they resolve against the process's current directory.
        /// </summary>
        string PATH = "", ParentDirectory = "UserFiles/DumpppDb", ChildDirectory = "UserFiles/DumpppDb/db";
        private Label L_Back;
        private Label L_Import;
        private TextBox txt_Link;
        private Label label1;
        private ProgressBar progressBar1;
        /// <summary>
        /// Makes PP_Paint move focus to the link box only on the first paint, not on every repaint.
        /// </summary>
        bool ftime = true;

        public ImportDBServer()
        {
            InitializeComponent();

            SelveLor.Style.ControlsStyle.PanelBackground(PP);
            PP.BackColor = Style.ControlsStyle.getColor(0);

            L_Import.BackColor = Style.ControlsStyle.getColor(1);
            L_Back.BackColor = Style.ControlsStyle.getColor(1);
            L_Import.ForeColor = Color.White;
            L_Back.ForeColor = Color.White;

            // The 0–100 range matches the percentage the worker computes from the inner archive's
            // entry count.
            progressBar1.Maximum = 100;
            progressBar1.Step = 1;
        }

        private void L_Import_Click(object sender, EventArgs e)
        {
            try
            {
                
                if (string.IsNullOrWhiteSpace(txt_Link.Text))
                {
                    Style.ScreenMessages.GetPanel("خطأ", "أدخل الرابط", true, false);
                    return;
                }
                // The check is case-sensitive, so a link ending in "ZIP", or one with a query
                // string after ".zip", is rejected.
                if (!txt_Link.Text.EndsWith("zip"))
                {
                    Style.ScreenMessages.GetPanel("خطأ", "الرابط خاطىء", true, false);
                    return;
                }
                progressBar1.Value = 0;

                // If DBSomeCopy returns false the import stops here, before the folder is deleted
                // or anything is downloaded.
                if (!SelveLor.Global.Functions.DBSomeCopy()) return;

                PATH = ParentDirectory + "/mydb.zip";
                // Deleting the whole folder, including its db subfolder, means no leftovers from a
                // previous import are extracted or replayed.
                if (System.IO.Directory.Exists(ParentDirectory))
                    System.IO.Directory.Delete(ParentDirectory, true);
                System.IO.Directory.CreateDirectory(ParentDirectory);
                if (System.IO.File.Exists(PATH))
                    System.IO.File.Delete(PATH);

                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    // This download is synchronous, so the worker below only starts once the zip
                    // is fully on disk. Download errors land in the catch below.
                    client.DownloadFile(txt_Link.Text, PATH);
                }

                System.ComponentModel.BackgroundWorker worker = new System.ComponentModel.BackgroundWorker();
                worker.DoWork += RestoreTablesToAnotherDB;
                worker.RunWorkerCompleted += FinishedRestoration;
                worker.RunWorkerAsync();

                Style.ControlsStyle.StatusBarStyle(PP, "الرجاء الإنتظار", false, 20, 850, 60, 488, 2000, false);
            }
            catch (Exception aa)
            {
                MessageBox.Show(aa.Message);
            }
        }

        void RestoreTablesToAnotherDB(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                int extracted = 0;
                // Runs on the worker thread; UI controls are touched only through Invoke.
                using (Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(PATH))
                {
                    zip.ParallelDeflateThreshold = -1;
                    // Every entry is validated before ExtractAll, so an entry that resolves
                    // outside the folder throws before any file is written.
                    EnsureEntriesInside(zip, ParentDirectory);
                    zip.ExtractAll(ParentDirectory, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);

                    // The inner archive must sit at this fixed name inside the extracted folder;
                    // if it is absent, Read throws and the catch cancels the run.
                    using (Ionic.Zip.ZipFile zip2 = Ionic.Zip.ZipFile.Read(ParentDirectory + "/Itqan.BackUp"))
                    {
                        zip2.ParallelDeflateThreshold = -1;
                        EnsureEntriesInside(zip2, ChildDirectory);
                        System.IO.Directory.CreateDirectory(ChildDirectory);
                        foreach (Ionic.Zip.ZipEntry esp in zip2)
                        {
                            extracted++;
                            // With 3 entries the bar moves to 33, 66, then 100; the double
                            // arithmetic avoids the integer truncation that 1*100/3 would also
                            // give, but keeps the fraction until the cast.
                            progressBar1.Invoke((MethodInvoker)(() => progressBar1.Value = ((int)((extracted * 100.0) / zip2.Count))));
                            esp.Extract(ChildDirectory, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);

                            System.Diagnostics.Process proc = new System.Diagnostics.Process();
                            System.Diagnostics.ProcessStartInfo procInfo = new System.Diagnostics.ProcessStartInfo();
                            procInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                            procInfo.CreateNoWindow = true;
                            procInfo.UseShellExecute = false;
                            procInfo.RedirectStandardInput = true;
                            procInfo.FileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "UserFiles/MYSQL/bin/mysql.exe");
                            // The database name is quoted so names with spaces survive. The
                            // password is passed through MYSQL_PWD instead of the argument list.
                            procInfo.Arguments = "\"" + Classes.Database.GlobalVars.theDBName + "\" -u root";
                            procInfo.EnvironmentVariables["MYSQL_PWD"] = Classes.Database.GlobalVars.theDBPassword ?? string.Empty;
                            proc.StartInfo = procInfo;
                            proc.Start();
                            using (System.IO.FileStream dump = System.IO.File.OpenRead(System.IO.Path.Combine(ChildDirectory, esp.FileName)))
                            {
                                dump.CopyTo(proc.StandardInput.BaseStream);
                            }
                            // Closing stdin ends mysql's input so it can finish; without it the
                            // wait loop below would never see the process exit.
                            proc.StandardInput.Close();
                            // Waiting here makes the dumps run one after another, in archive
                            // order.
                            while (!proc.HasExited)
                            {
                                //Let us wait till the process completes
                            }
                        }
                    }
                }
                progressBar1.Invoke((MethodInvoker)(() => progressBar1.Value = 100));
                // Reached only when every entry was replayed, so a failed run leaves the files in
                // place.
                System.IO.Directory.Delete(ParentDirectory, true);
            }
            catch (Exception trt)
            {
                MessageBox.Show(trt.ToString());
                // Setting Cancel makes RunWorkerCompletedEventArgs.Cancelled true, which
                // FinishedRestoration uses to skip the restart.
                e.Cancel = true;
                return;
            }
            finally
            {
                // Runs on both success and failure, so cmd4 is always rebuilt from con1 after an
                // import attempt.
                Classes.Database.MySQLClass.cmd4 = Classes.Database.MySQLClass.con1.CreateCommand();
            }
        }

        /// <summary>
        /// The root gets a trailing separator so that a sibling such as "db2" does not pass a
        /// prefix check against "db". Paths are compared case-insensitively.
        /// </summary>
        private static void EnsureEntriesInside(Ionic.Zip.ZipFile zip, string directory)
        {
            string root = System.IO.Path.GetFullPath(directory).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            foreach (Ionic.Zip.ZipEntry entry in zip)
            {
                string target = System.IO.Path.GetFullPath(System.IO.Path.Combine(directory, entry.FileName));
                if (!target.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                    throw new System.IO.InvalidDataException("Entry outside of extraction folder: " + entry.FileName);
            }
        }

        void FinishedRestoration(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null) return;
            // Only when GetPanel returns true is the form hidden, ForceClose set and the
            // application restarted.
            if (Style.ScreenMessages.GetPanel("إنتهت الإستعادة", "شكراً للإنتظار", false, false))
            {
                this.Hide();
                Welcome.Globals.GlobalVars.ForceClose = true;
                System.Windows.Forms.Application.Restart();
            }
        }

        private void L_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose();
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (ftime)
            {
                txt_Link.Focus();
                ftime = false;
            }
        }

        #region Designer
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.PP = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Link = new System.Windows.Forms.TextBox();
            this.L_Back = new System.Windows.Forms.Label();
            this.L_Import = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.progressBar1);
            this.PP.Controls.Add(this.label1);
            this.PP.Controls.Add(this.txt_Link);
            this.PP.Controls.Add(this.L_Back);
            this.PP.Controls.Add(this.L_Import);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(63, 376);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(767, 23);
            this.progressBar1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(60, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(770, 23);
            this.label1.TabIndex = 2;
            this.label1.Text = "Your Link";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // txt_Link
            // 
            this.txt_Link.Location = new System.Drawing.Point(63, 96);
            this.txt_Link.Name = "txt_Link";
            this.txt_Link.Size = new System.Drawing.Size(767, 20);
            this.txt_Link.TabIndex = 1;
            // 
            // L_Back
            // 
            this.L_Back.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.L_Back.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_Back.Location = new System.Drawing.Point(159, 194);
            this.L_Back.Name = "L_Back";
            this.L_Back.Size = new System.Drawing.Size(200, 100);
            this.L_Back.TabIndex = 0;
            this.L_Back.Text = "رجوع";
            this.L_Back.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.L_Back.Click += new System.EventHandler(this.L_Back_Click);
            // 
            // L_Import
            // 
            this.L_Import.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.L_Import.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_Import.Location = new System.Drawing.Point(532, 194);
            this.L_Import.Name = "L_Import";
            this.L_Import.Size = new System.Drawing.Size(200, 100);
            this.L_Import.TabIndex = 0;
            this.L_Import.Text = "استيراد";
            this.L_Import.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.L_Import.Click += new System.EventHandler(this.L_Import_Click);
            // 
            // ImportDBServer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(991, 620);
            this.Controls.Add(this.PP);
            this.Name = "ImportDBServer";
            this.Text = "Privileges";
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.ResumeLayout(false);

        } 
        #endregion
    }
}
