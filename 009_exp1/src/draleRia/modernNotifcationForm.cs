/*
 * Shows a borderless, rounded, top-most notification that slides up from below the primary screen,
 * displays a centred message in an embedded font, and slides back down before setting its
 * DialogResult when a button or the close image is clicked. Two WinForms timers drive the motion:
 * slideIn lifts the form to the field frame after Load, and slideDown lowers it off screen before
 * the stored result is applied. In backup mode the second button can turn the form into an offer
 * screen whose first button posts a request on a background thread. The outcome text is then
 * shown, and a three-second timer restores the original message, captions and click handlers. The
 * message sits in a read-only RichTextBox subclass that ignores focus and is scrolled by sending
 * it scroll messages on mouse-wheel events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Threading;
using System.Linq;
using Newtonsoft.Json;
using System.Net;
using System.Text;
using System.Timers;
using exp1;

namespace draleRia
{
    public class modernNotifcationForm : Form
    {

        #region Variable Declaration

        /// <summary>
        /// Static, so every instance shares one collection; Families[0] is the embedded font once
        /// the constructor has loaded it.
        /// </summary>
        private static PrivateFontCollection myFonts = new PrivateFontCollection();
        private static IntPtr fontMemory = IntPtr.Zero;
        /// <summary>
        /// slideIn raises the form after Load, and slideDown lowers it once slideDownForm has
        /// stored the result to return.
        /// </summary>
        private System.Windows.Forms.Timer slideIn = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer slideDown = new System.Windows.Forms.Timer();
        /// <summary>
        /// Placed inside pictureBox2 by the constructor, so its location is relative to that
        /// picture and not to the form.
        /// </summary>
        private LabelTextBox myLabelTextBox = new LabelTextBox();
        /// <summary>
        /// Held until slideDown has moved the form off screen, and only then copied to
        /// DialogResult.
        /// </summary>
        private DialogResult myDialogResult;

        /// <summary>
        /// Chooses whether btnSecond_Click can switch to the backup-service offer instead of
        /// closing with Cancel.
        /// </summary>
        private bool isBackup = false;
        private int fontSize = 12;
        private string msg = "";
        private string firstButtonText = "", secondButtonText = "";
        const uint SB_LINEUP = 0;
        const uint SB_LINEDOWN = 1;
        const uint SB_PAGEUP = 2;
        const uint SB_PAGEDOWN = 3;
        const uint SB_TOP = 6;
        const uint SB_BOTTOM = 7;
        const uint SB_ENDSCROLL = 8;
        /// <summary>
        /// Target Top for the slide-in: with the 301-pixel form this leaves 14 pixels below it when
        /// the working area starts at the top of the screen, e.g. 1040 - 315 = 725.
        /// </summary>
        int frame = Screen.PrimaryScreen.WorkingArea.Height - 315;
        uint WM_VSCROLL = 277;
        Button btnSecond;
        Button btnFirst;
        PictureBox closePictureBox;
        PictureBox pictureJalmetroLogo;
        PictureBox pictureBox2;
        /// <summary>
        /// Runs on a thread-pool thread (no SynchronizingObject is set), so its handler must
        /// marshal to the UI thread with Invoke.
        /// </summary>
        private System.Timers.Timer timeout = new System.Timers.Timer();
        private System.ComponentModel.IContainer components = null;
        #endregion
       
        #region [ Font Container ]

        /// <summary>
        /// Registers the font bytes with GDI as well, so controls that draw text through GDI can
        /// render the private font.
        /// </summary>
        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, [System.Runtime.InteropServices.In] ref uint pcFonts);
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn(
        int nLeftRect,     // x-coordinate of upper-left corner
        int nTopRect,      // y-coordinate of upper-left corner
        int nRightRect,    // x-coordinate of lower-right corner
        int nBottomRect,   // y-coordinate of lower-right corner
        int nWidthEllipse, // width of ellipse
        int nHeightEllipse // height of ellipse
        );
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        #endregion


        /// <summary>
        /// Set and cleared through Invoke on the UI thread; while true, obtainFeedback starts no
        /// new request thread.
        /// </summary>
        bool obtainingFeedbackActiveFlag = false;
        #region [ Constructor ]


        /// <summary>
        /// Requires InitializeComponent to run first, because the button layout and the rounded
        /// region read the control and form sizes it sets.
        /// </summary>
        public modernNotifcationForm(string msg, int fontSize, string firstButtonCaption, string secondButtonCaption = "", bool isBackup = false)
        {
            InitializeComponent();
            this.fontSize = fontSize;
            this.msg = msg;
            firstButtonText = firstButtonCaption;
            secondButtonText = secondButtonCaption;
            // With automatic server backup already active there is nothing to offer, so only the
            // first button stays, centred: (Width - 93) / 2 at the designer's row of 253.
            if (isBackup && Support.isAutoServerBackupActive())
            {
                btnSecond.Visible = false;
                btnFirst.Location = new Point((Size.Width - btnFirst.Size.Width) / 2, 253);
            }
            int count;
            try {
                // Copies the resource bytes into unmanaged memory, which AddMemoryFont and
                // AddFontMemResourceEx both need. Any failure is swallowed, and the default fonts
                // stay in use.
                var fontData1 = Properties.Resources.m05;
                IntPtr fontPtr1 = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(fontData1.Length);
                System.Runtime.InteropServices.Marshal.Copy(fontData1, 0, fontPtr1, fontData1.Length);
                uint dummy1 = 0;
                myFonts.AddMemoryFont(fontPtr1, Properties.Resources.m05.Length);
                AddFontMemResourceEx(fontPtr1, (uint)Properties.Resources.m05.Length, IntPtr.Zero, ref dummy1);
                // The collection reads this memory for as long as it exists, so it is kept.
                fontMemory = fontPtr1;
            } catch { }
            // Three seconds after setText shows a request outcome, Timeout_Tick restores the
            // original message.
            timeout.Interval = 3000;
            timeout.Elapsed += Timeout_Tick;
            // Clips the form to a rectangle with 20-pixel rounded corners, sized from the Width
            // and Height already set by InitializeComponent.
            this.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, this.Width, this.Height, 20, 20));
            this.isBackup = isBackup;
            btnFirst.Text = firstButtonCaption;
            // With no second caption, the single button moves 55 pixels left, from x 147 to 92,
            // nearer the centre.
            if (secondButtonCaption == "")
            {
                btnSecond.Visible = false;
                btnFirst.Location = new Point(btnFirst.Location.X - 55, btnFirst.Location.Y);
            }
            else
                btnSecond.Text = secondButtonCaption;
            
            // Read-only, borderless and without scroll bars, the box reads as a label over the
            // background picture; myLabelTextBox_MouseWheel provides the scrolling.
            myLabelTextBox.Parent = pictureBox2;
            myLabelTextBox.MouseWheel += myLabelTextBox_MouseWheel;
            myLabelTextBox.Size = new Size(255, 175);
            myLabelTextBox.Location = new Point(100,10);
            myLabelTextBox.Text = msg;
            myLabelTextBox.BorderStyle = BorderStyle.None;
            myLabelTextBox.ForeColor = Color.White;
            myLabelTextBox.SelectionAlignment = HorizontalAlignment.Center;
            myLabelTextBox.ScrollBars = RichTextBoxScrollBars.None;
            myLabelTextBox.SelectAll();
            try {
            myLabelTextBox.SelectionFont = new Font(myFonts.Families[0], fontSize, FontStyle.Regular);
            btnFirst.Font = new Font(myFonts.Families[0], 10, FontStyle.Regular);
            btnSecond.Font = new Font(myFonts.Families[0], 10, FontStyle.Regular);
            } catch { }
            // Short messages are pushed down: with three lines or fewer, three newlines go in
            // front, so a one-line message becomes four lines and sits lower in the box.
            count = myLabelTextBox.Lines.Count();
            if (!(count > 3))
            {
                string s = Environment.NewLine;
                myLabelTextBox.Text = s + s + s + myLabelTextBox.Text;
            }
            // Setting Text again drops the earlier selection formatting, so alignment and font are
            // applied a second time over the padded text.
            myLabelTextBox.SelectAll();
            myLabelTextBox.SelectionAlignment = HorizontalAlignment.Center;
            try {
            myLabelTextBox.SelectionFont = new Font(myFonts.Families[0], fontSize, FontStyle.Regular);
            myLabelTextBox.DeselectAll();
            } catch {
                myLabelTextBox.DeselectAll();
            }
            // Each tick moves the form 12 pixels, so these intervals set the speed of the slide.
            slideIn.Interval = 2;
            slideDown.Interval = 1;
            slideIn.Tick += new EventHandler(onslideInTick);
            slideDown.Tick += new EventHandler(slideDown_onTick);
        }

        /// <summary>
        /// Called on a timer thread, so the restore is invoked on the UI thread. BtnSecond_Click
        /// (capital B) is the handler that restores the original message, not btnSecond_Click.
        /// </summary>
        private void Timeout_Tick(object sender, EventArgs e)
        {
            timeout.Stop();
            Invoke(new Action(() => BtnSecond_Click(null, null)));
        }

        #endregion

        #region [ Animation ]

        /// <summary>
        /// TopMost is dropped first so the lowering form no longer stays above other windows. The
        /// result is only stored here and is applied by slideDown_onTick once the form is off
        /// screen.
        /// </summary>
        public void slideDownForm(DialogResult dr)
        {
            TopMost = false;
            myDialogResult = dr;
            slideDown.Start();
        }
        /// <summary>
        /// Moves 12 pixels per tick until Top reaches the screen's full height. When the form was
        /// shown with ShowDialog, setting DialogResult then closes it.
        /// </summary>
        public void slideDown_onTick(object sender, EventArgs e)
        {
            int frame = Screen.PrimaryScreen.Bounds.Height;
            if (Top < frame)
                Top += 12;
            else
            {
                slideDown.Stop();
                DialogResult = myDialogResult;
            }
        }
        /// <summary>
        /// Starting from Bounds.Height, e.g. 1080 with frame 725, Top drops to 720 after 30 ticks;
        /// the next tick stops the timer and snaps Top back to exactly 725.
        /// </summary>
        private void onslideInTick(object sender, EventArgs e)
        {
            if (Top > frame)
            {
                Top -= 12;
            }
            else
            {
                slideIn.Stop();
                Top = frame;
            }
            TopMost = true;
        }

        #endregion
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams m_Param = base.CreateParams;
                m_Param.ClassStyle = m_Param.ClassStyle | 0x20000; // 0x20000 : CS_DROPSHADOW
                return m_Param;
            }
        }

        /// <summary>
        /// Grows the image by 2 pixels and lifts it 1 pixel. MouseLeave undoes exactly this, so the
        /// two events must stay paired to keep the original size.
        /// </summary>
        private void closePictureBox_MouseEnter(object sender, EventArgs e)
        {
            closePictureBox.Size = new Size(closePictureBox.Size.Width + 2, closePictureBox.Size.Height + 2);
            closePictureBox.Location = new Point(closePictureBox.Location.X, closePictureBox.Location.Y - 1);
        }

        private void closePictureBox_MouseLeave(object sender, EventArgs e)
        {
            closePictureBox.Size = new Size(closePictureBox.Size.Width - 2, closePictureBox.Size.Height - 2);
            closePictureBox.Location = new Point(closePictureBox.Location.X, closePictureBox.Location.Y + 1);
        }

        private void closePictureBox_MouseHover(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
            toolTip1.SetToolTip(this.closePictureBox, "إغلاق");
        }

        /// <summary>
        /// Starts the form just below the bottom edge of the primary screen at x 15, makes it
        /// top-most and begins the slide-in. If the notification sound is missing or fails to play,
        /// the exception is ignored.
        /// </summary>
        private void modernNotificationForm_Load(object sender, System.EventArgs e)
        {
            this.Location = new System.Drawing.Point(15, Screen.PrimaryScreen.Bounds.Height);
            this.BringToFront();
            this.Focus();
            Activate();
            TopMost = true;
            slideIn.Start();
            try
            {
                // This sound path is built from Support.myDirectory, while the click sounds use
                // relative paths resolved against the current working directory.
                System.Media.SoundPlayer player = new System.Media.SoundPlayer(Support.myDirectory + "/Sounds/notification.wav");
                player.Play();
            }
            catch (Exception ex)
            { }
        }

        #region [ Custom Lable ]
        /// <summary>
        /// A read-only RichTextBox drawn as an opaque control with double buffering off, so it can
        /// act as a label that keeps rich-text alignment and fonts.
        /// </summary>
        public class LabelTextBox : RichTextBox
        {
            private const int WM_SETFOCUS = 0x0007;
            private const int WM_ENABLE = 0x000A;
            private const int WM_SETCURSOR = 0x0020;

            public LabelTextBox()
            {
                SetStyle(ControlStyles.Opaque, true);
                SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
                TextChanged += new System.EventHandler(this.TransparentLabel_TextChanged);
                VScroll += new System.EventHandler(this.TransparentLabel_TextChanged);
                HScroll += new System.EventHandler(this.TransparentLabel_TextChanged);
                ReadOnly = true;
            }

            /// <summary>
            /// TextChanged, VScroll and HScroll all come here, so each change of text or scroll
            /// position reapplies the window styles.
            /// </summary>
            private void TransparentLabel_TextChanged(object sender, System.EventArgs e)
            {
                ForceRefresh();
            }

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams m_Param = base.CreateParams;
                    m_Param.ExStyle |= WM_SETCURSOR; // 0x20 : WS_EX_TRANSPARENT
                    return m_Param;
                }
            }

            /// <summary>
            /// UpdateStyles re-reads CreateParams, which reapplies the extended style bit set
            /// above.
            /// </summary>
            public void ForceRefresh()
            {
                UpdateStyles();
            }

            /// <summary>
            /// Focus, enable and set-cursor messages are swallowed so the box never takes focus or
            /// changes the cursor; every other message goes to the RichTextBox as usual.
            /// </summary>
            protected override void WndProc(ref Message m)
            {
                if (m.Msg != WM_SETFOCUS && m.Msg != WM_ENABLE && m.Msg != WM_SETCURSOR)
                {
                    base.WndProc(ref m);
                }
            }


        }

        #endregion

        /// <summary>
        /// Every wheel event scrolls exactly one line, down for a negative Delta and up otherwise,
        /// whatever the size of the Delta.
        /// </summary>
        private void myLabelTextBox_MouseWheel(object sender, MouseEventArgs e)
        {

            if (e.Delta < 0)
            {
                SendMessage(myLabelTextBox.Handle, WM_VSCROLL, (IntPtr)SB_LINEDOWN, IntPtr.Zero);
            }
            else
            {
                SendMessage(myLabelTextBox.Handle, WM_VSCROLL, (IntPtr)SB_LINEUP, IntPtr.Zero);
            }
            

        }

        /// <summary>
        /// Closes with OK through the slide-down; a missing click sound is ignored.
        /// </summary>
        private void btnFirst_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.OK;
          try
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer("Sounds/click.wav");
                player.Play();
            }
            catch { }
            slideDownForm(dr);

        }

        /// <summary>
        /// Outside backup mode this closes with Cancel. In backup mode it closes with Yes when the
        /// server backup service is active, and otherwise shows the service offer without closing.
        /// </summary>
        private void btnSecond_Click(object sender, EventArgs e)
        {
            DialogResult dr=DialogResult.Cancel;
            try
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer("Sounds/click.wav");
                player.Play();
            }
            catch { }
            if (isBackup)
            {
                if (!Support.isServerBackupServiceActive())
                {
                    myLabelTextBox.Clear();
                    myLabelTextBox.RightToLeft = RightToLeft.Yes;
                    myLabelTextBox.Text = Environment.NewLine;
                    myLabelTextBox.Text += Environment.NewLine;
                    myLabelTextBox.Text += "تقوم هذه الخدمة برفع النسخة الاحتياطية من قاعدة البيانات على خادم خاص على الانترنت، بدلاً من المخاطرة بوجود بياناتك على جهاز واحد، يمكنك الآن تفعيل اشتراكك السنوي بهذه الخدمة!";
                    try
                    {
                        myLabelTextBox.SelectAll();
                        myLabelTextBox.SelectionAlignment = HorizontalAlignment.Center;
                        try {
                        myLabelTextBox.SelectionFont = new Font(myFonts.Families[0], 12, FontStyle.Regular);
                        } catch { }
                    }
                    catch
                    {
                    }
                    btnFirst.Text = "إرسال طلب";
                    btnSecond.Text = "رجوع";
                    // Each button's handler is swapped, so the buttons now send the request and go
                    // back to the message instead of closing the form.
                    btnFirst.Click -= btnFirst_Click;
                    btnFirst.Click += BtnFirstAqcuiry_Click;
                    btnSecond.Click -= btnSecond_Click;
                    btnSecond.Click += BtnSecond_Click;
                    return;
                }
                else
                    dr = DialogResult.Yes;
            }
            slideDownForm(dr);
        }

        /// <summary>
        /// Restores the state set up by the constructor: the original message, both captions and
        /// the original click handlers. Each handler is removed before it is added, and removing
        /// one that is not attached does nothing, so every button ends with exactly one handler.
        /// </summary>
        private void BtnSecond_Click(object sender, EventArgs e)
        {
                timeout.Stop();
            if (!btnFirst.Enabled)
                btnFirst.Enabled = true;
            myLabelTextBox.Clear();
            try
            {
                myLabelTextBox.Text = msg;
                myLabelTextBox.SelectAll();
                myLabelTextBox.SelectionAlignment = HorizontalAlignment.Center;
                try {
                myLabelTextBox.SelectionFont = new Font(myFonts.Families[0], fontSize, FontStyle.Regular);
                } catch { }
            }
            catch
            {
            }
            btnFirst.Text = firstButtonText;
            btnSecond.Text = secondButtonText;
            btnFirst.Click -= BtnFirstAqcuiry_Click;
            btnFirst.Click -= btnFirst_Click;
            btnFirst.Click += btnFirst_Click;
            btnSecond.Click -= BtnSecond_Click;
            btnSecond.Click -= btnSecond_Click;
            btnSecond.Click += btnSecond_Click;
            // Pads with two newlines, not the constructor's three, so a short restored message
            // sits one line higher than it did at first.
            int count = myLabelTextBox.Lines.Count();
            if (!(count > 3))
            {
                string s = Environment.NewLine;
                myLabelTextBox.Text = s + s + myLabelTextBox.Text;
            }
            myLabelTextBox.SelectAll();
            myLabelTextBox.SelectionAlignment = HorizontalAlignment.Center;
            try {
            myLabelTextBox.SelectionFont = new Font(myFonts.Families[0], fontSize, FontStyle.Regular);
            myLabelTextBox.DeselectAll();
            } catch {
                myLabelTextBox.DeselectAll();
            }
        }

        /// <summary>
        /// The first button is disabled until BtnSecond_Click enables it again, so one offer screen
        /// sends at most one request. The trailing '*' gives obtainFeedback an empty file part.
        /// </summary>
        private void BtnFirstAqcuiry_Click(object sender, EventArgs e)
        {

            btnFirst.Enabled = false;
            obtainFeedback("Client has requested a to activate backup as a service*");
        }
        /// <summary>
        /// Shows a request outcome two lines down, then starts the three-second timer that brings
        /// back the original message.
        /// </summary>
        private void setText(string text)
        {
            myLabelTextBox.Clear();
            try {
            myLabelTextBox.Text += Environment.NewLine + Environment.NewLine + text;
            myLabelTextBox.SelectAll();
            myLabelTextBox.SelectionAlignment = HorizontalAlignment.Center;
                try {
            myLabelTextBox.SelectionFont = new Font(myFonts.Families[0], fontSize, FontStyle.Regular);
                } catch { }
            }
            catch
            {
            }
            timeout.Start();
        }
        /// <summary>
        /// Does nothing while a request thread is running. The argument is split on '*' into a
        /// description and a file path, so it must contain at least one '*'.
        /// </summary>
        public void obtainFeedback (string previousFeedback)
        {
            if (!obtainingFeedbackActiveFlag)
            {
                Thread obtainingFeedbackThread = new Thread(() =>
                {
                    // The flag is set through Invoke, so the thread waits for the UI thread before
                    // it does any network work.
                    Invoke(new Action(() => obtainingFeedbackActiveFlag = true));
                    string feedback;
                    string title = "serviceRequest";
                    feedback = previousFeedback;
                    // "canceled" skips the request, and the thread only clears the flag.
                    if (!feedback.Equals("canceled"))
                    {
                        string des = feedback.Split(new[] { '*' })[0], file = feedback.Split(new[] { '*' })[1];
                        // A request goes out only when the description has text or the file part
                        // names an existing file.
                        if (!string.IsNullOrWhiteSpace(des) || (file != "" && File.Exists(file)))
                        {
                            var httpWebRequest = (HttpWebRequest)WebRequest.Create("http://vendor.example/apps/accountingsys/suggest.php");
                            httpWebRequest.ContentType = "text/json";
                            httpWebRequest.Method = "POST";
                            string json;
                            // This timestamp is sent in the JSON and then looked for in the
                            // response, where it serves as the success check.
                            String date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            string st = "";
                            try
                            {
                                using (var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream()))
                                {
                                    if (st != "")
                                        des += " && SS = " + st;
                                    des = des.Replace("\n", "<br>");
                                    des = des.Replace("\t", "");
                                    // The JSON is built by joining strings, so newlines in des
                                    // become <br> and tabs are removed; other characters go out as
                                    // they are.
                                    json = "{\"date\":\"" +
                                                            date + "\",\"name\":\"" +
                                                             Support.ID.ToString() + "\",\"title\":\"" +
                                                            title + "\",\"data\":\"" +
                                                            des + "\"}";
                                    streamWriter.Write(json);
                                    streamWriter.Flush();
                                    streamWriter.Close();
                                }

                                var httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                                using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                                {
                                    var result = streamReader.ReadToEnd();
                                    // A response without the sent date counts as a failure, and
                                    // the request text is saved for a later resend.
                                    if (!result.Contains(date))
                                    {
                                        if (!Directory.Exists(Support.myDirectory + "/Resources"))
                                            Directory.CreateDirectory(Support.myDirectory + "/Resources");
                                        // The saved text is "1*" followed by the original
                                        // argument, e.g. "1*Client has requested a to activate
                                        // backup as a service*".
                                        feedback = "1*" + feedback;
                                        File.WriteAllText(Support.myDirectory + "/Resources" + @"/feedback.txt", feedback, Encoding.UTF8);
                                        Invoke(new Action(() => setText("فشل إرسال الطلب حالياً، سيتم إرسال الطلب فور توفر الأنترنت")));
                                    }
                                    else
                                        Invoke(new Action(() => setText("تم إرسال الطلب بنجاح")));
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception in the request or response path saves the same
                                // "1*" record. The Invoke is wrapped because the form may already
                                // be closed.
                                if (!Directory.Exists(Support.myDirectory + "/Resources"))
                                    Directory.CreateDirectory(Support.myDirectory + "/Resources");
                                feedback = "1*" + feedback;
                                File.WriteAllText(Support.myDirectory + "/Resources" + @"/feedback.txt", feedback, Encoding.UTF8);
                                try
                                {
                                    Invoke(new Action(() => setText("فشل إرسال الطلب حالياً، سيتم إرسال الطلب فور توفر الأنترنت")));
                                }
                                catch { }
                            }
                        }
                    }
                    // The flag is cleared on every path; if the form is gone, Invoke throws and
                    // the exception is ignored.
                    try
                    {
                        Invoke(new Action(() => obtainingFeedbackActiveFlag = false));
                    } catch { }
                });
                obtainingFeedbackThread.Start();
            }
        }

        /// <summary>
        /// Closes with Cancel like the second button, but without the backup-mode check.
        /// </summary>
        private void closePictureBox_Click(object sender, EventArgs e)
        {
            DialogResult dr = DialogResult.Cancel;
            try
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer("Sounds/click.wav");
                player.Play();
            }
            catch { }
            slideDownForm(dr);
        }

        private void pictureJalmetroLogo_MouseHover(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
            toolTip1.SetToolTip(this.pictureJalmetroLogo, "شركة المثال للبرمجيات");
        }

        /// <summary>
        /// Plays the click sound, then opens the vendor site in the default handler through
        /// Process.Start.
        /// </summary>
        private void pictureJalmetroLogo_Click(object sender, EventArgs e)
        {
            try
            {
                System.Media.SoundPlayer player = new System.Media.SoundPlayer("Sounds/click.wav");
                player.Play();
            }
            catch { }
            System.Diagnostics.Process.Start("http://www.vendor.example/");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 284 x 301 client area with no border. Both buttons sit at y 253, which the
        /// constructor relies on when it moves them, and pictureBox2 is the parent of the message
        /// box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(modernNotifcationForm));
            this.btnSecond = new System.Windows.Forms.Button();
            this.btnFirst = new System.Windows.Forms.Button();
            this.closePictureBox = new System.Windows.Forms.PictureBox();
            this.pictureJalmetroLogo = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.closePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureJalmetroLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSecond
            // 
            this.btnSecond.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSecond.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSecond.Location = new System.Drawing.Point(41, 253);
            this.btnSecond.Name = "btnSecond";
            this.btnSecond.Size = new System.Drawing.Size(92, 32);
            this.btnSecond.TabIndex = 16;
            this.btnSecond.Text = "زر إثنين";
            this.btnSecond.UseVisualStyleBackColor = true;
            this.btnSecond.Click += new System.EventHandler(this.btnSecond_Click);
            // 
            // btnFirst
            // 
            this.btnFirst.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFirst.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnFirst.Location = new System.Drawing.Point(147, 253);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(93, 32);
            this.btnFirst.TabIndex = 15;
            this.btnFirst.Text = "زر واحد";
            this.btnFirst.UseVisualStyleBackColor = true;
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // closePictureBox
            // 
            this.closePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("closePictureBox.BackgroundImage")));
            this.closePictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.closePictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.closePictureBox.Location = new System.Drawing.Point(11, 4);
            this.closePictureBox.Name = "closePictureBox";
            this.closePictureBox.Size = new System.Drawing.Size(35, 35);
            this.closePictureBox.TabIndex = 14;
            this.closePictureBox.TabStop = false;
            this.closePictureBox.Click += new System.EventHandler(this.closePictureBox_Click);
            this.closePictureBox.MouseEnter += new System.EventHandler(this.closePictureBox_MouseEnter);
            this.closePictureBox.MouseLeave += new System.EventHandler(this.closePictureBox_MouseLeave);
            this.closePictureBox.MouseHover += new System.EventHandler(this.closePictureBox_MouseHover);
            // 
            // pictureJalmetroLogo
            // 
            this.pictureJalmetroLogo.BackColor = System.Drawing.Color.Transparent;
            this.pictureJalmetroLogo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureJalmetroLogo.BackgroundImage")));
            this.pictureJalmetroLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureJalmetroLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureJalmetroLogo.Location = new System.Drawing.Point(99, 4);
            this.pictureJalmetroLogo.Name = "pictureJalmetroLogo";
            this.pictureJalmetroLogo.Size = new System.Drawing.Size(78, 41);
            this.pictureJalmetroLogo.TabIndex = 12;
            this.pictureJalmetroLogo.TabStop = false;
            this.pictureJalmetroLogo.Click += new System.EventHandler(this.pictureJalmetroLogo_Click);
            this.pictureJalmetroLogo.MouseHover += new System.EventHandler(this.pictureJalmetroLogo_MouseHover);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureBox2.Location = new System.Drawing.Point(-86, 47);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(369, 254);
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // modernNotifcationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(48)))), ((int)(((byte)(169)))), ((int)(((byte)(108)))));
            this.ClientSize = new System.Drawing.Size(284, 301);
            this.Controls.Add(this.btnSecond);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.closePictureBox);
            this.Controls.Add(this.pictureJalmetroLogo);
            this.Controls.Add(this.pictureBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "modernNotifcationForm";
            this.Text = "backupNotificationForm";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.modernNotificationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.closePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureJalmetroLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
