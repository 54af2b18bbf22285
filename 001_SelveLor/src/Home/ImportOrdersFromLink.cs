/*
 * Lets the user pick a date range and import sales orders from a web link. The import button
 * passes both picker dates to a background worker, which formats them, puts them in order and
 * sends a GET request to the configured orders server. The response text goes to ImportFromWeb,
 * which groups its lines into orders by order number and inserts each one through a single MySQL
 * command. While it inserts, it reports progress to the bar and updates the status label from the
 * worker thread. Any exception thrown during the work is shown as a message when the worker
 * completes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Properties;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Home
{
    public class ImportOrdersFromLink : Form
    {
        public Panel PP;
        private CustomButton btn_Back;
        private Panel P1;
        private Label LLL;
        private CustomButton btn_Refresh;
        private Panel PLoading;
        private Button btn_ImportData;
        private BackgroundWorker backgroundWorker1;
        private Label label9;
        private PictureBox pictureBox1;
        private Label label1;
        private ProgressBar progressBar1;
        private Label label27;
        private DateTimePicker txt_Date2;
        private Label label23;
        private DateTimePicker txt_Date1;
        private IContainer components = null;

        bool FTime = true;

        /// <summary>
        /// The styling calls come after InitializeComponent, because the panels, label and pickers
        /// they change only exist once it has run.
        /// </summary>
        public ImportOrdersFromLink()
        {
            InitializeComponent();
            ControlsStyle.PanelBackground(PP, 0, 4);
            ControlsStyle.PanelBackground(P1, 1, 4);
            ControlsStyle.PanelBackground(PLoading, 1, 4);
            ControlsStyle.HeaderLabelStyle(LLL, P1);
            ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "Date");
            ControlsStyle.DateTimePicker_LangProblem(txt_Date2, "Date");
        }
        private void btn_Back_Click(object sender, EventArgs e)
        {
            StartForm.myHome.TabClose();
        }
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (FTime)
            {
                FTime = false;
            }
        }
        string RequestServerId = SystemOptions.GetVal("C#-ID-Sync-Web");

        void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            // This is the two-element array built in btn_ImportData_Click, in the order first
            // picker, second picker.
            DateTime[] dates = (DateTime[])e.Argument;

            string d1 = dates[0].ToString(GlobalVars.DateOnlyFormat);
            string d2 = dates[1].ToString(GlobalVars.DateOnlyFormat);

            // The full DateTime values are compared, time included, and only the formatted strings
            // are swapped. If the first picker is later than the second, date1 in the request is
            // still the earlier day.
            if (dates[1] < dates[0]) { string g = d2; d2 = d1; d1 = g; }

            // A failed request or a parse error later on is not caught here. It reaches
            // backgroundWorker_RunWorkerCompleted as e.Error.
            string result = Functions.SendAndReceiveGET(SystemOptions.GetVal("Orders-Link-Server") + "/itqan.php?date1=" + d1 + "&date2=" + d2 + "&fbclid=IwAR0xppxmuoMLJpxfIkExAGVciIZhHSeIFCSc8q1Nb6T4pDhymTd8GHHKmbY");

            ImportFromWeb(result);
        }


        void ImportFromWeb(string DataStr)
        {
            MySql.Data.MySqlClient.MySqlConnection myConn_Save = MySQLClass.GetTempConnection();

            try
            {
                // A null connection ends the import with no message to the user.
                if (myConn_Save == null)
                    return;

                // One command object is reused for every order insert below.
                MySql.Data.MySqlClient.MySqlCommand MyCommand2 = myConn_Save.CreateCommand();


                var orderLines = DataStr.Split(new string[] { "<br>" }, StringSplitOptions.None);

                // Keyed by order number. Lines that share a number merge into one order: each line
                // adds a detail row, and the header fields take the values from the last such
                // line.
                Dictionary<string, Classes.Orders> myOrders = new Dictionary<string, Classes.Orders>();   
                for (int I = 0; I < orderLines.Length; I++)
                {
                    // Blank pieces, such as the empty text after a trailing "<br>", are skipped.
                    if (string.IsNullOrWhiteSpace(orderLines[I].Trim())) continue;
                    var lt = orderLines[I].Trim().Split(new string[] { "//" }, StringSplitOptions.None);


                    // Each non-blank line is split on "//" and is read as date, account, item,
                    // quantity, price, then order number. A line with fewer than six fields makes
                    // lt[5] throw, and the whole import then ends with an error message.
                    if (string.IsNullOrWhiteSpace(lt[0])) continue;

                    if (!myOrders.ContainsKey(lt[5])) myOrders.Add(lt[5], new Classes.Orders());

                    Classes.Orders o = myOrders[lt[5]]; 
                    // DateTime.Parse and the double.Parse calls below use the current culture and
                    // throw on text they cannot read.
                    o.GetDate = DateTime.Parse(lt[0]);
                    o.OrderDate = o.GetDate;
                    o.theAccountId = toEnglishNumber(lt[1]);
                    o.OrderNote = "";
                    o.orderType = "Sell";
                    o.ManualId = lt[5];

                    OrdersDet det = new OrdersDet();
                    det.theItemId = lt[2];
                    det.Quantity = double.Parse(lt[3]);
                    det.Price = double.Parse(lt[4]);
                    // Every detail row gets the current user's default store. int.Parse throws if
                    // that value is not numeric.
                    det.StoreId = int.Parse(UserParameter.CurrentUser.DefStore);
                    o.OrderDetailList.Add(det);

                }

                int f = 0;
                float j = 0;
                foreach (Classes.Orders o in myOrders.Values)
                {
                    o.insert("orders", false, MyCommand2);
       
                    j++;
                    // Percent is rounded up. With 3 orders, the three steps give ceil(33.3)=34,
                    // ceil(66.7)=67, then 100, so the bar never goes past its maximum of 100.
                    f = (int)Math.Ceiling(j * 100.0f / myOrders.Count);
                    {
                        backgroundWorker1.ReportProgress(f);
                        string str = "Done (" + f + "%) " + j + " Out of " + myOrders.Count;
                        // DoWork runs off the UI thread, so the label is updated through
                        // BeginInvoke when it is called from there.
                        if (label1.InvokeRequired)
                        {
                            label1.BeginInvoke((MethodInvoker)(() =>
                            {
                                label1.Text = str;
                            }));
                        }
                        else
                        {
                            label1.Text = str;
                        }
                    }
                }


                if (myOrders.Keys.Count == 0)
                    ScreenMessages.GetPanel("", "لا يوجد طلبيات", true, false, true);
                else
                    ScreenMessages.GetPanel("", "تم الاستيراد", true, false, true);

            }
            finally
            {
                // The connection is closed on every path, including the early return and any
                // exception.
                if (myConn_Save != null)
                    myConn_Save.Close();
            }

        }



        /// <summary>
        /// Char.IsDigit accepts any Unicode decimal digit. GetNumericValue turns it into a double
        /// whose text is the plain digit, so "١٢" becomes "12". All other characters are copied
        /// unchanged.
        /// </summary>
        string toEnglishNumber(string input)
        {
            string ret = "";
            for (int i = 0;i < input.Length; i++)
            {
                if (Char.IsDigit(input[i]))
                {
                    ret += Char.GetNumericValue(input, i);
                }
                else ret += input[i];
            }

            return ret;
        }

        /// <summary>
        /// Returns the last cost recorded for this account, item and unit when it is nonzero.
        /// Otherwise it reads the account's DefPrc price-list id (0 if the value is not numeric)
        /// and returns that list's SellPrice. It returns 0 if no price entry exists.
        /// </summary>
        double getlastprice(string itemId, string Accountid, string itemunit = "")
        {

            double mycost = ItemsLastPrices.LastCostOf(Accountid, itemId, itemunit);
            if (mycost != 0) return mycost;

            long defprcid = 0;
            long.TryParse(Functions.GetVal("DefPrc", "accounts", "accountid", Accountid), out defprcid);
            if(ItemsPrices.retreiveItemsPrice(defprcid, itemId, itemunit) != null)
            return ItemsPrices.retreiveItemsPrice(defprcid, itemId, itemunit).SellPrice;

            return 0;
        }

        private void btn_ImportData_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws while the worker is busy, so a second click during an import
            // is ignored instead.
            if (backgroundWorker1.IsBusy) return;
            label1.Text = "";
            btn_ImportData.Focus();

            progressBar1.Maximum = 100;
            progressBar1.Step = 1;
            progressBar1.Value = 0;

            backgroundWorker1.RunWorkerAsync(new DateTime[] { txt_Date1.Value, txt_Date2.Value });
        }
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The percentage comes from ReportProgress in ImportFromWeb and stays within 0–100.
            progressBar1.Value = e.ProgressPercentage;
        }
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only failures are reported here. The success and "no orders" messages are shown by
            // ImportFromWeb itself.
            if (e.Error != null)
                ScreenMessages.GetPanel("", e.Error.Message, true, false, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in code. PLoading and btn_Refresh start hidden, btn_Refresh sits on
        /// the same spot as btn_Back, and the worker's three events are wired here with progress
        /// reporting enabled.
        /// </summary>
        private void InitializeComponent()
        {
            PP = new Panel();
            LLL = new Label();
            btn_Back = new CustomButton();
            btn_Refresh = new CustomButton();
            P1 = new Panel();
            label27 = new Label();
            txt_Date2 = new DateTimePicker();
            label23 = new Label();
            txt_Date1 = new DateTimePicker();
            label1 = new Label();
            progressBar1 = new ProgressBar();
            btn_ImportData = new Button();
            PLoading = new Panel();
            label9 = new Label();
            pictureBox1 = new PictureBox();
            backgroundWorker1 = new BackgroundWorker();
            PP.SuspendLayout();
            P1.SuspendLayout();
            PLoading.SuspendLayout();
            ((ISupportInitialize)pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            PP.BackColor = Color.White;
            PP.Controls.Add(LLL);
            PP.Controls.Add(btn_Back);
            PP.Controls.Add(btn_Refresh);
            PP.Controls.Add(P1);
            PP.Controls.Add(PLoading);
            PP.Location = new Point(0, 0);
            PP.Name = "PP";
            PP.RightToLeft = RightToLeft.Yes;
            PP.Size = new Size(890, 567);
            PP.TabIndex = 5;
            PP.Paint += new PaintEventHandler(PP_Paint);
            // 
            // LLL
            // 
            LLL.Location = new Point(360, 9);
            LLL.Name = "LLL";
            LLL.Size = new Size(186, 24);
            LLL.TabIndex = 39;
            LLL.Text = "استيراد وتصدير البيانات";
            LLL.TextAlign = ContentAlignment.BottomCenter;
            // 
            // btn_Back
            // 
            btn_Back.BackColor = Color.FromArgb(0, 0, 0);
            btn_Back.color = 1;
            btn_Back.Enable = true;
            btn_Back.Icon = Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new Point(810, 488);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new Size(60, 60);
            btn_Back.TabIndex = 33;
            btn_Back.Click += new EventHandler(btn_Back_Click);
            // 
            // btn_Refresh
            // 
            btn_Refresh.BackColor = Color.FromArgb(0, 0, 0);
            btn_Refresh.color = 1;
            btn_Refresh.Enable = true;
            btn_Refresh.Icon = Properties.Resources.Refresh;
            btn_Refresh.labelText = "اتصال";
            btn_Refresh.Location = new Point(810, 488);
            btn_Refresh.Name = "btn_Refresh";
            btn_Refresh.Size = new Size(60, 60);
            btn_Refresh.TabIndex = 40;
            btn_Refresh.Visible = false;
            // 
            // P1
            // 
            P1.Controls.Add(label27);
            P1.Controls.Add(txt_Date2);
            P1.Controls.Add(label23);
            P1.Controls.Add(txt_Date1);
            P1.Controls.Add(label1);
            P1.Controls.Add(progressBar1);
            P1.Controls.Add(btn_ImportData);
            P1.Location = new Point(20, 20);
            P1.Name = "P1";
            P1.Size = new Size(850, 447);
            P1.TabIndex = 38;
            // 
            // label27
            // 
            label27.BackColor = Color.Transparent;
            label27.Location = new Point(360, 296);
            label27.Name = "label27";
            label27.Size = new Size(64, 20);
            label27.TabIndex = 13;
            label27.Text = "إلى تاريخ";
            label27.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_Date2
            // 
            txt_Date2.CustomFormat = "yyyy-MM-dd";
            txt_Date2.Format = DateTimePickerFormat.Custom;
            txt_Date2.Location = new Point(319, 317);
            txt_Date2.Name = "txt_Date2";
            txt_Date2.Size = new Size(102, 20);
            txt_Date2.TabIndex = 11;
            // 
            // label23
            // 
            label23.BackColor = Color.Transparent;
            label23.Location = new Point(465, 296);
            label23.Name = "label23";
            label23.Size = new Size(67, 20);
            label23.TabIndex = 12;
            label23.Text = "من تاريخ";
            label23.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_Date1
            // 
            txt_Date1.CustomFormat = "yyyy-MM-dd";
            txt_Date1.Format = DateTimePickerFormat.Custom;
            txt_Date1.Location = new Point(427, 317);
            txt_Date1.Name = "txt_Date1";
            txt_Date1.RightToLeft = RightToLeft.No;
            txt_Date1.RightToLeftLayout = true;
            txt_Date1.Size = new Size(102, 20);
            txt_Date1.TabIndex = 10;
            // 
            // label1
            // 
            label1.Location = new Point(69, 89);
            label1.Name = "label1";
            label1.Size = new Size(712, 35);
            label1.TabIndex = 4;
            label1.TextAlign = ContentAlignment.BottomCenter;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(69, 140);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(712, 23);
            progressBar1.TabIndex = 3;
            // 
            // btn_ImportData
            // 
            btn_ImportData.Cursor = Cursors.Hand;
            btn_ImportData.FlatAppearance.BorderColor = Color.Blue;
            btn_ImportData.FlatAppearance.BorderSize = 3;
            btn_ImportData.FlatStyle = FlatStyle.Flat;
            btn_ImportData.Location = new Point(319, 192);
            btn_ImportData.Name = "btn_ImportData";
            btn_ImportData.Size = new Size(210, 60);
            btn_ImportData.TabIndex = 0;
            btn_ImportData.Text = "استيراد البيانات";
            btn_ImportData.UseVisualStyleBackColor = true;
            btn_ImportData.Click += new EventHandler(btn_ImportData_Click);
            // 
            // PLoading
            // 
            PLoading.Controls.Add(label9);
            PLoading.Controls.Add(pictureBox1);
            PLoading.Location = new Point(20, 20);
            PLoading.Name = "PLoading";
            PLoading.RightToLeft = RightToLeft.Yes;
            PLoading.Size = new Size(850, 447);
            PLoading.TabIndex = 39;
            PLoading.Visible = false;
            // 
            // label9
            // 
            label9.Location = new Point(299, 295);
            label9.Name = "label9";
            label9.Size = new Size(253, 42);
            label9.TabIndex = 1;
            label9.Text = "انتظر قليلا ...";
            label9.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            pictureBox1.Location = new Point(354, 146);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(128, 128);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // backgroundWorker1
            // 
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            // 
            // ImportOrdersFromLink
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(995, 583);
            this.Controls.Add(PP);
            this.Name = "ImportOrdersFromLink";
            this.Text = "Exporting";
            PP.ResumeLayout(false);
            P1.ResumeLayout(false);
            PLoading.ResumeLayout(false);
            ((ISupportInitialize)pictureBox1).EndInit();
            this.ResumeLayout(false);
        }
    }
}
