/*
 * Polls the working directory for a batch of codes in barcode.txt, paired line by line with
 * sticker descriptions in sticker.txt, and turns each pair into a QR image and a rendered sticker.
 * On each tick the timer is switched off and CreateQRCode clears the imgs and Sticker folders,
 * encodes every code to imgs\<code>.png, and has CreateStickers build a LocalReport from the
 * matching sticker line. SmallReport copies that report into the form's viewer on the UI thread,
 * and CreatePDF writes the rendered bytes into Sticker. Both input files are emptied after a
 * batch, and errors go to err*.txt files instead of being raised.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace QRCodeGeneratorProject
{
    public partial class QRCodeGeneratorProject : Form
    {
        public ReportViewer reportviewer;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so the tick handlers run
        /// off the UI thread; that is why SmallReport goes through Invoke.
        /// </summary>
        System.Timers.Timer timer = new System.Timers.Timer();
        public QRCodeGeneratorProject()
        {
            InitializeComponent();
            timer.Interval = 500;
            timer.Elapsed += timer1_Tick;
            timer.Enabled = true;
            SetVisibleCore(false);
        }
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
        }
        private async void timer1_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is switched off while a batch runs so the next elapse does not start a
                // second batch; finally turns it back on even after an error.
                timer.Enabled = false;
                CreateQRCode();
            }
            catch (Exception ex)
            {
                // WriteAllText overwrites err3.txt, so it holds only the latest failure.
                System.IO.File.WriteAllText("err3.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
            finally
            {
                timer.Enabled = true;
            }
        }
        private void CreateStickers(string QRImage, string StickerLine)
        {
            // StickerLine is pipe-separated: 0 code1, 1 name, 2 barcode, 3 template index, 4 image
            // side, 5 media path, 6 output extension; a line with fewer than seven fields throws
            // here and the caller logs it to err2.txt.
            string imgType = StickerLine.Split('|')[6];
            string mediaPath = StickerLine.Split('|')[5];
            string imgVis = StickerLine.Split('|')[4];
            string sticker = StickerLine.Split('|')[3];
            string barcode = StickerLine.Split('|')[2];
            string name = StickerLine.Split('|')[1];
            string code1 = StickerLine.Split('|')[0];
            {
                Microsoft.Reporting.WinForms.LocalReport report = new LocalReport();
                // The template index is zero-based while the embedded reports are numbered from
                // one: field "0" selects Reports.Sticker1.rdlc and "2" selects Sticker3.rdlc; a
                // non-numeric field makes int.Parse throw.
                report.ReportEmbeddedResource = "QRCodeGeneratorProject" + $".Reports.Sticker{int.Parse(sticker) + 1}.rdlc";
                System.Data.DataTable dt = new DataTable();
                ReportDataSource DS = new ReportDataSource("DS", dt);

                report.DataSources.Clear();
                report.DataSources.Add(DS);

                string QRPath = Path.GetFullPath("imgs\\" + QRImage + ".png");
                List<ReportParameter> parameters = new List<ReportParameter> {
                    new ReportParameter("image1", Properties.Settings.Default.ImageServer + mediaPath + ".png"),
                    new ReportParameter("image2", new Uri(QRPath).AbsoluteUri),
                    new ReportParameter("P_FontName", "Arial"),
                    new ReportParameter("name", name),
                    new ReportParameter("barcode", barcode),
                    new ReportParameter("code1", code1)
                };

                string fw = "";

                // An optional FontWeight.txt overrides the weight; a missing or blank file falls
                // back to "Default".
                if (System.IO.File.Exists("FontWeight.txt"))
                    fw = System.IO.File.ReadAllText("FontWeight.txt");
                if (string.IsNullOrWhiteSpace(fw))
                    fw = "Default";

                parameters.Add(new ReportParameter("FontWeight", fw));

                // "2" marks the case with no side image: ImgVis "0" picks RIGHT.jpg, "1" picks
                // LEFT.jpg, and any other value leaves image3 unset while ImgVis is still passed
                // through.
                string imgPath = "2";
                if (imgVis == "0")
                {
                    imgPath = Application.StartupPath + $"/RIGHT.jpg";
                }
                else if (imgVis == "1")
                {
                    imgPath = Application.StartupPath + $"/LEFT.jpg";
                }
                if (imgPath != "2") parameters.Add(new ReportParameter("image3", new Uri(imgPath).AbsoluteUri));
                parameters.Add(new ReportParameter("ImgVis", imgVis));


                report.EnableExternalImages = true;
                report.SetParameters(parameters);
                report.DataSources.Add(DS);
                report.DisplayName = QRImage;
                // The report is shown in the viewer first, then rendered to a file named after the
                // code.
                SmallReport(report, DS, parameters);
                CreatePDF(report, QRImage, imgType);
            }
        }
        public void CreatePDF(LocalReport report, string name, string Imagetype)
        {
            try
            {
                // Set up the export path and file type
                string path = "Sticker//" + name + "." + Imagetype;

                // Export the report as an image
                byte[] pdfBytes = report.Render("IMAGE");
                // The path is relative to the working directory, so it relies on the Sticker
                // folder that CreateQRCode creates; the extension comes from the sticker line and
                // does not change the format the IMAGE renderer produces.
                System.IO.File.WriteAllBytes(path, pdfBytes);
            }
            catch (Exception ex)
            {

                // Each failing sticker overwrites errcdd.txt, with the code name first so the
                // failing entry can be identified.
                System.IO.File.WriteAllText("errcdd.txt", name + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
        }
        public void SmallReport(LocalReport report, ReportDataSource rds, IEnumerable<ReportParameter> parameters)
        {
            // This runs on the timer thread, so the viewer is touched only inside Invoke, which
            // blocks until the UI thread has run the delegate.
            this.Invoke(new MethodInvoker(delegate ()
            {
                reportviewer.Visible = true;
                // Reset clears the previous sticker's definition before the new embedded resource
                // and data sources are loaded.
                reportviewer.Reset();
                reportviewer.LocalReport.ReportEmbeddedResource = report.ReportEmbeddedResource;
                reportviewer.LocalReport.DisplayName = "Test";
                // Use Clear method to remove report's Datasources.
                reportviewer.LocalReport.DataSources.Clear();

                // Use Add Method to add the datasource 
                for (int i = 0; i < report.DataSources.Count; i++)
                    reportviewer.LocalReport.DataSources.Add(report.DataSources[i]);

                // Call SetParameters method of Report class
                reportviewer.LocalReport.EnableExternalImages = true;
                reportviewer.LocalReport.SetParameters(parameters);
                // RefreshReport() method
                reportviewer.RefreshReport();
                reportviewer.BringToFront();
            }));
        }
        private void CreateQRCode()
        {
            try
            {
                string codeFile = "barcode.txt";
                // Nothing happens until barcode.txt exists with a non-blank first line; this is
                // the poll condition checked on every tick.
                if (!System.IO.File.Exists(codeFile)) return;
                string[] codes = System.IO.File.ReadAllLines(codeFile);
                if (codes.Length == 0 || codes[0].Trim() == "") return;
                #region Delete Imgs
                // Leftover QR images from the previous batch are removed; a failure is logged to
                // err1.txt and the batch continues.
                if (System.IO.Directory.Exists("imgs"))
                {
                    try
                    {
                        DirectoryInfo d = new DirectoryInfo("imgs");

                        foreach (FileInfo file in d.GetFiles())
                        {
                            file.Delete();
                        }
                        foreach (DirectoryInfo subDirectory in d.GetDirectories())
                        {
                            subDirectory.Delete(true);
                        }
                    }
                    catch (Exception ex)
                    {
                        System.IO.File.WriteAllText("err1.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    }
                }


                string StickerFile = "sticker.txt";
                // If sticker.txt is absent the method returns here with barcode.txt untouched, so
                // the next tick repeats the imgs cleanup.
                if (!System.IO.File.Exists(StickerFile)) return;
                #region Delete Stics

                if (System.IO.Directory.Exists("Sticker"))
                {
                    try
                    {
                        DirectoryInfo d = new DirectoryInfo("Sticker");

                        foreach (FileInfo file in d.GetFiles())
                        {
                            file.Delete();
                        }
                        foreach (DirectoryInfo subDirectory in d.GetDirectories())
                        {
                            subDirectory.Delete(true);
                        }
                    }
                    catch (Exception ex)
                    {
                        System.IO.File.WriteAllText("StickerErr.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    }
                }
                #endregion
                if (!System.IO.Directory.Exists("Sticker")) System.IO.Directory.CreateDirectory("Sticker");

                string[] stickerLines = System.IO.File.ReadAllLines(StickerFile);


                #endregion
                Classes.QRCodeGeneratorJalmetro qrObject = new Classes.QRCodeGeneratorJalmetro();
                // Line i of barcode.txt pairs with line i of sticker.txt; blank codes are skipped
                // without shifting that pairing, and a code with no matching sticker line throws
                // and is logged.
                for (int i = 0; i < codes.Length; i++)
                {
                    string code = codes[i];
                    try
                    {
                        if (string.IsNullOrWhiteSpace(code.Trim())) continue;
                        System.Drawing.Image img2 = qrObject.Encoding(code.Trim(), 10, 2, "M");
                        if (!System.IO.Directory.Exists("imgs")) System.IO.Directory.CreateDirectory("imgs");
                        // The trimmed code is both this file name and the name CreateStickers uses
                        // to find the image and to name the sticker output.
                        img2.Save(Path.Combine("imgs", code.Trim() + ".png"));
                        CreateStickers(code.Trim(), stickerLines[i]);
                    }
                    catch (Exception ex)
                    {
                        // Each failure overwrites err2.txt, so only the last failing code of a
                        // batch is kept; the loop carries on with the next code.
                        System.IO.File.WriteAllText("err2.txt", code + Environment.NewLine + ex.Message + Environment.NewLine + (ex.InnerException == null ? "" : ex.InnerException.ToString()) + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    }
                }
                // Emptying both files ends the batch: the next tick sees an empty first line and
                // returns.
                System.IO.File.WriteAllText(codeFile, "");
                System.IO.File.WriteAllText(StickerFile, "");
            }
            catch (Exception ex)
            {
                System.IO.File.WriteAllText("err4.txt", ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
            }
        }

        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {

            try
            {
                // Polling stops when the form closes; if stopping or disposing throws, the
                // reference is dropped instead.
                timer.Enabled = false;
                timer.Stop();
                timer.Dispose();
            }
            catch
            {
                timer = null;
            }
        }
    }
}
