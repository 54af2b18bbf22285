/*
 * Runs one data-entry form for a note record: undoing a record, sending a text message to two
 * phone numbers, printing a report, managing photo attachments, capturing a signature and
 * recording payments. Photo attachments live in listView1 and its LargeImageList. A key that is a
 * local path marks a photo not yet stored on the files host, and a key or Tag that is a URL marks
 * a stored one. UploadFile, putImagesOnServer, getImagesFromServer, btn_DelPhoto_Click and
 * listView1_DoubleClick all rely on that convention. Payments are rows in the DataTable behind
 * dgv, and updateTotal recomputes the totals from those rows after each change. SAVECLK_Click
 * routes shortcut actions by the text in SAVECLK.Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data;
using System.Threading.Tasks;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using System.Drawing;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
namespace SelveLor.Notes
{
    public partial class NoteWeddings : Form
    {
        #region Form Events
        #region DataGridViewNotes

        /// <summary>
        /// Asks for confirmation and does nothing if it is refused. On confirmation it logs
        /// "ReturnBack" and calls note.delete('N'). FunBack runs after confirmation whether or not
        /// the delete succeeded.
        /// </summary>
        private void btn_ReturnBack_Click(object sender, EventArgs e)
        {
            this.P_Reports.Visible = false;
            if (SelveLor.Style.ScreenMessages.GetPanel("تأكيد الإرجاع", "هل تريد الإرجاع؟", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396))
            {

                this.LogData("ReturnBack");
                if (note.delete('N'))
                {
                    // Keeps the in-memory flag equal to the one just written, so later saves or
                    // checks on this note see the new state.
                    note.NoteF = 'N';

                    ControlsStyle.StatusBarStyle(PP, "لقد تمت عملية الإرجاع بنجاح", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
                }
                FunBack(sender, e);
            }
        }
        #endregion

        /// <summary>
        /// Reads the "SMS-Login" option and splits it on SEP into user name, password and sender.
        /// It then sends the same message to phoneNO1 and then to phoneNO2 as two GET requests. The
        /// text comes from the "TouchScreen-SMSMessage" option, with each "**" turned into a line
        /// break. Any exception ends the whole method silently, so a failure on the first request
        /// also skips the second and the status message.
        /// </summary>
        private void btn_SendSms_Click(object sender, EventArgs e)
        {
            try
            {
                String x = SystemOptions.GetVal("SMS-Login");
                String[] y = x.Split(GlobalVars.SEP);
                // Parts beyond the third are ignored. With fewer than three parts nothing is sent
                // and the status bar shows an error.
                if (y.Length < 3)
                {
                    ControlsStyle.StatusBarStyle(PP, "تأكد من إعدادات الإرسال", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
                    return;
                }
                String UserName = y[0], PassWord = y[1], Sender = y[2];
                String Phone0 = this.phoneNO1.Text.Trim();
                // Only one leading zero is dropped before the fixed prefix is added to the URL,
                // for example "0123" becomes "123".
                if (Phone0.StartsWith("0"))
                    Phone0 = Phone0.Substring(1);

                String PhoneD = this.phoneNO2.Text.Trim();
                if (PhoneD.StartsWith("0"))
                    PhoneD = PhoneD.Substring(1);

                string strURL = "https://sms-gateway.example/apps/sms/checkingapi.php?nums=972" + Phone0 + "&username=" + UserName + "&msg=" + SystemOptions.GetVal("TouchScreen-SMSMessage").Replace("**", Environment.NewLine) + "&sender=" + Sender + "&password=" + PassWord;
                // The request counts as sent once GetResponse returns; the response content is not
                // examined.
                System.Net.WebRequest request = System.Net.WebRequest.Create(strURL);
                System.Net.WebResponse response = request.GetResponse();
                System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream());
                reader.Dispose();
                response.Dispose();

                string strURLD = "https://sms-gateway.example/apps/sms/checkingapi.php?nums=972" + PhoneD + "&username=" + UserName + "&msg=" + SystemOptions.GetVal("TouchScreen-SMSMessage").Replace("**", Environment.NewLine) + "&sender=" + Sender + "&password=" + PassWord;
                System.Net.WebRequest requestD = System.Net.WebRequest.Create(strURLD);
                System.Net.WebResponse responseD = requestD.GetResponse();
                System.IO.StreamReader readerD = new System.IO.StreamReader(responseD.GetResponseStream());
                readerD.Dispose();
                responseD.Dispose();
                // Reached only when both requests returned without throwing.
                ControlsStyle.StatusBarStyle(PP, "تم الإرسال", false, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Prints through an RDLC local report. The data source "DataSet1" is an empty table, so
        /// every value shown comes from report parameters. The DontPrint flag blocks printing
        /// entirely.
        /// </summary>
        private void btn_P1_Click(object sender, EventArgs e)//Report
        {
            if (DontPrint)
                return;
            this.LogData("Print");
            this.P_Reports.Visible = false;
            this.LLL.Visible = false;
            report.Visible = true;
            report.LocalReport.ReportPath = "UserFiles/Reports/Wedding_Report.rdlc";
            System.Data.DataTable dt = new System.Data.DataTable();
            report.LocalReport.DataSources.Clear();
            Microsoft.Reporting.WinForms.ReportDataSource source = new Microsoft.Reporting.WinForms.ReportDataSource("DataSet1", dt);

            report.LocalReport.DataSources.Add(source);
            // Needed because the image parameter is an http URL and not an embedded image.
            report.LocalReport.EnableExternalImages = true;
            report.LocalReport.DisplayName = "عقد تأجير بدلة";

            List<ReportParameter> reportParameters = new List<ReportParameter>();
            if (SuitPic1.Tag.Equals("1"))
            {
                reportParameters.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/SuitPic/" + Pic[0]));
            }
            else if (SuitPic1.Tag.Equals("2"))
            {
                reportParameters.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/SuitPic/" + Pic[1]));
            }
            else if (SuitPic1.Tag.Equals("3"))
            {
                reportParameters.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/SuitPic/" + Pic1[0]));
            }
            else if (SuitPic1.Tag.Equals("4"))
            {
                reportParameters.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/SuitPic/" + Pic1[1]));
            }
            else if (SuitPic1.Tag.Equals("5"))
            {
                reportParameters.Add(new ReportParameter("P_Image1URL", "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/SuitPic/noImage.png"));
            }
            reportParameters.Add(new ReportParameter("P_FontName", ControlsStyle.coconFont[0].FontFamily.Name.ToString()));
            reportParameters.Add(new ReportParameter("F1", txt_AccountName.Text));
            reportParameters.Add(new ReportParameter("F2", txt_Address.Text));
            reportParameters.Add(new ReportParameter("F3", txt_PhoneNO0.Text));
            reportParameters.Add(new ReportParameter("F4", todayDate.Value.ToString(GlobalVars.DateOnlyFormat)));
            reportParameters.Add(new ReportParameter("F5", txt_suID.Text));
            reportParameters.Add(new ReportParameter("F6", firstWear.Checked ? "نعم" : "لا"));
            reportParameters.Add(new ReportParameter("F7", price.Text));
            reportParameters.Add(new ReportParameter("F8", firstPay.Text));
            // Prefixing "0" lets an empty box parse as zero. For example, second "" and third "50"
            // give 0 + 50 = "50.0".
            reportParameters.Add(new ReportParameter("F9", (double.Parse("0" + secondPay.Text) + double.Parse("0" + thirdPay.Text)).ToString("0.0")));
            reportParameters.Add(new ReportParameter("F10", left.Text));
            reportParameters.Add(new ReportParameter("F11", txt_secondSu.Text));
            reportParameters.Add(new ReportParameter("F12", weddingDate.Value.ToString(GlobalVars.DateOnlyFormat)));
            reportParameters.Add(new ReportParameter("F13", returnDate.Value.ToString(GlobalVars.DateOnlyFormat)));
            reportParameters.Add(new ReportParameter("F14", txt_note1.Text));

            report.LocalReport.SetParameters(reportParameters);
            // Renders with the parameters set above; SetParameters must come first.
            report.RefreshReport();
            this.report.BringToFront();
        }
        #endregion
        #region Show Phone
        private void Close_Click(object sender, EventArgs e)
        {
            this.P_Phones.Visible = false;
        }

        #endregion
        #region Show Person info1
        /// <summary>
        /// Makes Enter behave like Tab. When ItemSearcher is set and the key comes from one of the
        /// three search fields, Enter is consumed and focus stays in place.
        /// </summary>
        private void personName_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (ItemSearcher && (sender == this.txt_suID || sender == this.txt_secondSu || sender == this.txt_AccountName))
                {
                    e.SuppressKeyPress = e.Handled = true;
                    return;
                }
                e.SuppressKeyPress = e.Handled = true;
                // The key is suppressed first so Enter does not also reach the text box; the sent
                // Tab then moves focus to the next control in tab order.
                SendKeys.Send("{TAB}");
            }
        }
        private void phoneNO0_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                this.phoneNO1.Focus();
            }
        }

        /// <summary>
        /// Last field in the phone chain: Enter closes the phone panel and moves on to txt_PID.
        /// </summary>
        private void phoneNO3_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                this.P_Phones.Visible = false;
                this.txt_PID.Focus();
            }
        }

        #endregion
        #region Show Other3

        /// <summary>
        /// Toggles the extra-fields panel; when it is shown it is brought to the front and the
        /// first field gets focus.
        /// </summary>
        private void btn_Others_Click(object sender, EventArgs e)
        {
            if (this.P3.Visible)
            {
                this.P3.Visible = false;
            }
            else
            {
                P3.BringToFront();
                this.P3.Visible = true;
                this.txt_Other1.Focus();
            }
        }

        private void Close1_Click(object sender, EventArgs e)
        {
            this.P3.Visible = false;
        }
        /// <summary>
        /// Enter in the last extra field closes the panel and returns focus to the account name.
        /// </summary>
        private void txt_Other4_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                this.P3.Visible = false;
                this.txt_AccountName.Focus();
            }
        }

        #endregion
        #region Image Upload
        /// <summary>
        /// Only reveals the choice panel; the computer and camera buttons hide it again.
        /// </summary>
        private void btn_UploadPhoto_Click(object sender, EventArgs e)
        {
            panel1.Visible = true;
        }
        /// <summary>
        /// Adds a local image as an attachment. It is stored in the image list under its full path,
        /// and an item whose ImageKey is that path is added. The item's Tag stays null, which marks
        /// it as not yet on the files host. A missing or unreadable file is reported in a message
        /// box and nothing is added.
        /// </summary>
        private void UploadFile(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                    throw new FileNotFoundException("File does not exist");

                Image img = Image.FromFile(filePath);
                this.listView1.LargeImageList.Images.Add(filePath, img);
                this.listView1.Items.Add("", filePath);

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Removes the selected attachments. Items with a null Tag exist only locally, so their
        /// image is removed by index. Items with a Tag have their image removed by the Tag key, and
        /// their file name is queued for deletion on the server. Server deletions run after the
        /// loop, and each failure is ignored.
        /// </summary>
        private void btn_DelPhoto_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0)
                ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد المرفقات اولاً", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
            else
            {
                List<string> FileNamesOnServer = new List<string>();
                foreach (ListViewItem item in listView1.SelectedItems)
                {
                    if (item.Tag == null)
                    {
                        this.listView1.LargeImageList.Images.RemoveAt(item.Index);
                        item.Remove();
                        continue;
                    }
                    String Full = item.Tag.ToString();
                    // Keeps just the file name, for example ".../SuitPic/m12_0.png" gives
                    // "m12_0.png".
                    FileNamesOnServer.Add(Path.GetFileName(Full));
                    item.Remove();
                    try
                    {
                        this.listView1.LargeImageList.Images.RemoveByKey(Full);
                    }
                    catch { }
                }
                for (int i = 0; i < FileNamesOnServer.Count; i++)
                {
                    try
                    {
                        FunctionsClass.DeleteFiles("*File|UserFiles/SuitPic/" + FileNamesOnServer[i]);
                    }
                    catch
                    {

                    }
                }
            }
        }

        /// <summary>
        /// Stored attachments open through FunOpen by their URL. Local ones open their file path
        /// with the shell's default program. Errors are ignored.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                if (listView1.SelectedItems.Count != 0)
                {
                    if (listView1.SelectedItems[0].Tag != null)
                        FunOpen(listView1.SelectedItems[0].Tag.ToString());
                    else
                        System.Diagnostics.Process.Start(listView1.SelectedItems[0].ImageKey);
                }
            }
            catch { }
        }

        /// <summary>
        /// Opens a stored photo in the shell's default handler. In add mode it does nothing. Only
        /// the file name of the link is kept and is rebuilt onto the files host address; an empty
        /// name shows an error instead.
        /// </summary>
        private void FunOpen(string Link)
        {
            if (add)
                return;
            Link = Path.GetFileName(Link);
            if (Link.Trim().Equals(""))
                System.Windows.Forms.MessageBox.Show("Error Presenting ");
            else
            {
                string url = @"http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/SuitPic/" + Link;
                System.Diagnostics.Process.Start(url);
            }
        }

        /// <summary>
        /// Collects every image in list order and sets each item i's Tag to m{NoteId}_{i}.png on
        /// the files host. Local-path images are read from disk and URL images are downloaded. It
        /// then sends the collected images as m{NoteId}_0.png, m{NoteId}_1.png and so on.
        /// note.NoteId must already hold the record's id. For example, NoteId 12 with three photos
        /// produces m12_0, m12_1 and m12_2.
        /// </summary>
        private void putImagesOnServer()
        {
            List<Image> images = new List<Image>();
            for (int i = 0; i < listView1.LargeImageList.Images.Count; i++)
            {
                // The key tells a local file from one already on the files host.
                if (!listView1.LargeImageList.Images.Keys[i].StartsWith("http://"))
                {
                    images.Add(Image.FromFile(listView1.LargeImageList.Images.Keys[i]));

                    listView1.Items[i].Tag = "http://" + Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/SuitPic/m" + note.NoteId.ToString() + "_" + i.ToString() + ".png";
                }
                else
                {
                    Uri url;
                    if (Uri.TryCreate(listView1.LargeImageList.Images.Keys[i], UriKind.Absolute, out url))
                    {
                        var request = System.Net.WebRequest.Create(url);
                        try
                        {
                            using (var response = request.GetResponse())
                            using (var stream = response.GetResponseStream())
                            {
                                // Copying into a new Bitmap keeps the image usable after the
                                // response stream is disposed.
                                using (var src = Image.FromStream(stream))
                                    images.Add(new Bitmap(src));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    // A failed download is skipped silently, but the item still gets its server
                    // Tag.
                    listView1.Items[i].Tag = "http://" + Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/SuitPic/m" + note.NoteId.ToString() + "_" + i.ToString() + ".png";
                }
            }
            // Makes sure the directory exists before the SendFile calls.
            if (!Directory.Exists("UserFiles/SuitPic"))
                Directory.CreateDirectory("UserFiles/SuitPic");
            for (int i = 0; i < images.Count; i++)
                FunctionsClass.SendFile(FunctionsClass.imageToByteArray(images[i]), "UserFiles/SuitPic/m" + note.NoteId.ToString() + "_" + i.ToString() + ".png");
        }
        /// <summary>
        /// Probes indices 0 through 24 for m{NoteId}_{i}.png on the files host, one request at a
        /// time. Each image that downloads is added under its URL as both key and item. An index
        /// that fails, for example a missing file, is skipped silently.
        /// </summary>
        private async Task getImagesFromServer()
        {
            for (int i = 0; i < 25; i++)
            {
                Uri url;
                if (Uri.TryCreate("http://" + Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/SuitPic/m" + note.NoteId.ToString() + "_" + i.ToString() + ".png", UriKind.Absolute, out url))
                {
                    var request = System.Net.WebRequest.Create(url);
                    try
                    {
                        using (var response = await request.GetResponseAsync())
                        using (var stream = response.GetResponseStream())
                        {
                            // Copied into a new Bitmap so the image outlives the disposed stream.
                            Image img = new Bitmap(Image.FromStream(stream));
                            this.listView1.LargeImageList.Images.Add(url.ToString(), img);
                            this.listView1.Items.Add("", url.ToString());
                        }
                        listView1.Items[i].Tag = "http://" + Classes.Database.GlobalVars.filesHost + ":" + HTTP_PORT + "/SuitPic/m" + note.NoteId.ToString() + "_" + i.ToString() + ".png";
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Hides the choice panel and passes each chosen file through UploadFile. Cancelling the
        /// dialog adds nothing.
        /// </summary>
        private void btn_UploadPhotoComputer_Click(object sender, EventArgs e)
        {
            panel1.Visible = false;
            OpenFileDialog open = new OpenFileDialog();
            open.Title = "Choose File To Upload";
            open.Filter = "Images |*.png;*.jpg;*.gif;*.ico";
            if (open.ShowDialog() != DialogResult.OK)
                return;

            foreach (string f in open.FileNames)
            {
                UploadFile(f);
            }
        }
        /// <summary>
        /// Creates the camera wrapper only on first use and reuses it afterwards. It starts the
        /// preview in Img_Cam and shows the capture controls.
        /// </summary>
        private void btn_UploadPhotoCamera_Click(object sender, EventArgs e)
        {
            Img_Cam.Visible = true;
            if (cam == null)
                cam = new WebCamCapture(Img_Cam);
            panel1.Visible = false;
            cam.Start();
            panel2.Visible = true;
        }

        /// <summary>
        /// Saves the current frame under UserFiles/TempFiles with a timestamp name and adds it as a
        /// local attachment. Colons and spaces are stripped from the name so it is a valid file
        /// name. The camera is stopped in finally even if saving fails.
        /// </summary>
        private void btn_Capture_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
            Img_Cam.Visible = false;
            try
            {
                if (!Directory.Exists("UserFiles//TempFiles"))
                    Directory.CreateDirectory("UserFiles//TempFiles");
                string path = "UserFiles/TempFiles/" + DateTime.Now.ToString(GlobalVars.DateTimeFormat).Replace(":", "").Replace(" ", "") + ".png";
                cam.getImage().Save(path);
                UploadFile(path);
            }
            catch
            {
            }
            finally
            {
                cam.Stop();
            }
        }

        /// <summary>
        /// Leaves the camera view without capturing.
        /// </summary>
        private void btn_CloseCam_Click(object sender, EventArgs e)
        {
            panel2.Visible = false;
            cam.Stop();
            Img_Cam.Visible = false;
        }
        #endregion
        #region SignCanvas
        /// <summary>
        /// Clearing the last point means the next stroke starts fresh instead of joining the
        /// previous one.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            startPaint = false;
            initX = null;
            initY = null;
        }

        /// <summary>
        /// While the button is held, each move draws a segment from the last point to the current
        /// one. With no last point yet, the segment has zero length. The segment is drawn on bmp,
        /// which keeps the signature, and directly on screen for immediate feedback; screen drawing
        /// made with CreateGraphics is lost on repaint, while bmp is not.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (startPaint)
            {
                using (Graphics graphics = this.Img_Sign.CreateGraphics())
                {
                    using (Graphics graphics2 = Graphics.FromImage(bmp))
                    {
                        Pen p = new Pen(Brushes.Black, 3);
                        graphics2.DrawLine(p, new Point(initX ?? e.X, initY ?? e.Y), new Point(e.X, e.Y));
                        graphics.DrawLine(p, new Point(initX ?? e.X, initY ?? e.Y), new Point(e.X, e.Y));
                        initX = e.X;
                        initY = e.Y;
                    }


                }
            }
        }

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            startPaint = true;
        }

        /// <summary>
        /// Hides the other panels, then toggles the signature panel.
        /// </summary>
        private void btn_Sign_Click(object sender, EventArgs e)
        {
            this.panel1.Visible = this.P_Reports.Visible = this.P4.Visible = false;
            if (P5.Visible)
            {
                P5.Visible = false;
            }
            else
            {
                P5.Visible = true;
                P5.BringToFront();
            }
        }

        private void btn_BackSign_Click(object sender, EventArgs e)
        {
            P5.Visible = false;
        }

        /// <summary>
        /// Clears the signature by replacing bmp with a new 468×234 bitmap and showing it. Only the
        /// pixel at (0,0) is set to white. It then deletes MySign{NoteId}.png from the temp folder
        /// and ignores any error.
        /// </summary>
        private void btn_DelSign_Click(object sender, EventArgs e)
        {
            bmp = new Bitmap(468, 234);
            bmp.SetPixel(0, 0, Color.White);
            Img_Sign.Image = bmp;

            try
            {
                File.Delete("UserFiles//TempFiles//MySign" + note.NoteId.ToString() + ".png");
            }
            catch
            {
            }
        }

        #endregion
        private void btn_Desc_Click(object sender, EventArgs e)
        {
            this.txt_Desc.Visible = !this.txt_Desc.Visible;
            this.txt_Desc.BringToFront();
        }

        /// <summary>
        /// Runs the action named in SAVECLK.Tag. "Ctrl+L" opens the user log for this note, and
        /// "F7" builds a reference number; both act before the save-button check. "Save" calls
        /// addFun in add mode and saveFun otherwise. "OpenNewCPYName" copies the note into a new
        /// add tab. All exceptions are swallowed.
        /// </summary>
        private void SAVECLK_Click(object sender, EventArgs e)
        {
            try
            {
                if (SAVECLK.Tag != null)
                {
                    if (SAVECLK.Tag.ToString() == "Ctrl+L")
                    {
                        String txt = "Note" + GlobalVars.SEP + note.NoteDate1.ToString(GlobalVars.DateOnlyFormat) + GlobalVars.SEP + note.NoteId;
                        Welcome.StartForm.myHome.TabMethod("new", "UserLog|" + txt, "سجل الحركات");
                        return;
                    }
                    if (SAVECLK.Tag.ToString() == "F7")
                    {
                        // Counts notes on the same date other than this one, plus one. For
                        // example, three other notes give "4", padded to "0004", so the reference
                        // is "R" + yyyyMMdd + "0004". A count of five or more digits makes
                        // Substring throw, and the outer catch then leaves the field unchanged.
                        String maxId = SelveLor.Global.Functions.GetVal1(MySQLClass.cmd1, "COUNT(NoteId) + 1", "Notes", string.Format("CAST(NoteDate1 AS DATE) = CAST('{0}' AS DATE) AND noteid != '{1}' ", todayDate.Value.ToString(GlobalVars.DateOnlyFormat), note?.NoteId), true);
                        String left1 = "0000";
                        left1 = left1.Substring(0, left1.Length - maxId.Length) + maxId;
                        String p = "R" + todayDate.Value.ToString("yyyyMMdd") + left1;
                        // A different reference already typed in is replaced only after the user
                        // confirms.
                        if (!string.IsNullOrWhiteSpace(txt_ManualId.Text))
                            if (p != txt_ManualId.Text)
                                if (!SelveLor.Style.ScreenMessages.GetPanel("تحذير", "استبدال الرقم المرجعي", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396))
                                    return;
                        txt_ManualId.Text = p;
                        return;
                    }
                }
                // Save and copy need a Save or Add button that is both visible and enabled.
                if (!btn_Save.Visible || !btn_Save.Enable)
                {
                    if (!btn_Add.Visible || !btn_Add.Enable)
                        return;
                }
                if (SAVECLK.Tag != null)
                    if (SAVECLK.Tag.ToString() == "Save")
                    {
                        if (add)
                            addFun(sender, e);
                        else
                            saveFun(sender, e);
                    }
                    else if (SAVECLK.Tag.ToString() == "OpenNewCPYName")
                    {
                        try
                        {
                            // Fills note from the controls first so the copy reflects what is on
                            // screen.
                            getDataFromFields();
                            GlobalVars._CopyNote = SelveLor.Global.Functions.CopyObject<SelveLor.Classes.Notes>(note);
                            // Id 0 makes the copied note a new record.
                            GlobalVars._CopyNote.NoteId = 0;
                            Welcome.StartForm.myHome.TabMethod("new", "NoteWeddingsAdd", "اضافة سجل جديد");
                        }
                        catch { }
                    }
            }
            catch { }
        }
        #region Show Money
        /// <summary>
        /// Hides the upload and report panels and toggles the payments panel. On showing it, focus
        /// goes to the amount box.
        /// </summary>
        private void btn_Money_Click(object sender, EventArgs e)
        {
            this.panel1.Visible = this.P_Reports.Visible = false;
            if (P_Money.Visible)
            {
                P_Money.Visible = false;
            }
            else
            {
                P_Money.BringToFront();
                LLL.BringToFront();
                P_Money.Visible = true;
                txt_Dof3a.Focus();
            }
        }
        /// <summary>
        /// On Enter with a non-blank, numeric, non-zero amount, adds a payment row to dgv's table,
        /// clears the box, refreshes older payments and recomputes totals. Non-numeric text is
        /// ignored without a message, and zero is rejected with a status message.
        /// </summary>
        private void txt_Dof3a_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode != Keys.Return)
                    return;

                if (String.IsNullOrWhiteSpace(txt_Dof3a.Text))
                    return;
                e.SuppressKeyPress = e.Handled = true;
                double tmp = 0;
                if (double.TryParse(txt_Dof3a.Text, out tmp))
                {
                    if (tmp == 0)
                    {
                        SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "لا يمكن إدخال دفعة بقيمة صفر", true, Pup.Left, Pup.Width, btn_Save.Height, btn_Save.Top, 2000, false);
                        return;
                    }
                }
                else
                    return;
                DataTable table = (DataTable)this.dgv.DataSource;
                // MoneyId "0" and an empty DetId mark an unsaved payment, which DeleteRow never
                // deletes from the database. The first row takes todayDate and later rows take
                // Mdate, formatted as a 12-hour time with AM/PM.
                table.Rows.Add("0", (table.Rows.Count == 0 ? todayDate.Value : Mdate.Value).ToString("yyyy-MM-dd hh:mm tt"), txt_Dof3a.Text, "");
                txt_Dof3a.Text = "";
                FillPaymentOld();
                updateTotal();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Sums column 2 over rows whose column 0 is not empty and sets remaining to price minus
        /// that total; left mirrors remaining. For example, price 1000 with payments 300 and 200
        /// gives "500.0" and "500.0". If price does not parse, the total is updated but remaining
        /// is not.
        /// </summary>
        void updateTotal()
        {
            try
            {
                double total = 0;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (!dgv.Rows[i].Cells[0].Value.ToString().Equals(""))
                    {
                        total += double.Parse(dgv.Rows[i].Cells[2].Value.ToString());
                    }
                }
                this.txt_Total.Text = total.ToString("0.0");
                this.txt_Remain.Text = (double.Parse(price.Text) - total).ToString("0.0");
                left.Text = txt_Remain.Text;
            }
            catch { }
        }
        /// <summary>
        /// Reuses the Enter handler with a synthetic Enter key, then refreshes older payments
        /// again.
        /// </summary>
        private void btn_AddMoney_Click(object sender, EventArgs e)
        {
            txt_Dof3a_KeyDown(sender, new KeyEventArgs(Keys.Return));
            FillPaymentOld();
        }
        /// <summary>
        /// Deletes a payment row after confirmation; header cells (index -1) are ignored. The ids
        /// are read before the row is removed.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
            if (!SelveLor.Style.ScreenMessages.GetPanel("تأكيد حذف", "هل تود الحذف فعلاً ؟", true, true, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396))
                return;

            String MoneyId = dgv.Rows[e.RowIndex].Cells["MoneyId"].Value.ToString();
            String DetId = dgv.Rows[e.RowIndex].Cells["DetId"].Value.ToString();
            dgv.Rows.RemoveAt(e.RowIndex);
            // Must run after the row is gone from the grid, because DeleteRow looks for other rows
            // sharing the MoneyId.
            DeleteRow(MoneyId, DetId);
            FillPaymentOld();
            updateTotal();
        }
        /// <summary>
        /// For a saved row (MoneyId not "0" and a non-empty DetId), deletes its detail record. If
        /// no remaining grid row shares its MoneyId, it then deletes the whole money record
        /// permanently. Unsaved rows only leave the grid.
        /// </summary>
        private void DeleteRow(String moneyid, String detId)
        {
            if (moneyid != "0" && detId != "")
            {
                Classes.MoneyDet.DeleteByMoneyIdDetId(moneyid, detId);
            }
            if (moneyid != "0" && detId != "")
            {
                bool cont = false;
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["MoneyId"].Value.ToString() == moneyid)
                    {
                        cont = true;
                        break;
                    }
                }
                if (!cont)
                {
                    Classes.Money.PermenantDeleteByMoneyIds(moneyid);
                }
            }
        }
        #endregion
    }
}
