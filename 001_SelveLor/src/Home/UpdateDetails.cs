/*
 * Shows the installed-update history and checks whether a newer SQL version exists, using two
 * BackgroundWorkers started on the first paint of PP. The first worker reads suggest.php for the
 * local SQL-Version. It splits the text into rows on "<br>" and fields on '*', building a
 * four-column DataTable that its completion handler shows in the grid or replaces with the empty
 * label. The second worker reads version.php and returns the remote and local versions. Its
 * completion handler compares them as integers and turns P_Status into an update button, a back
 * button, or an error notice. Network errors are swallowed in the workers and surface as an empty
 * list or a failed parse.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SelveLor.Home
{
    public class UpdateDetails : Form
    {
        #region Vars
        /// <summary>
        /// Created in the constructor; their handlers are attached once, in PP_Paint.
        /// </summary>
        BackgroundWorker bgWorkerGetData;
        BackgroundWorker bgWorkerCheckUpdate;
        #endregion

        public Panel PP;
        private Panel P1;
        private Label LLL;
        private DataGridView dgv;
        private Label LBL_Empty;
        private PictureBox LoadPic;
        private Panel P_Status;
        private Label L_Status;
        /// <summary>
        /// Paint fires repeatedly. Without this guard, handlers would be added again and
        /// RunWorkerAsync would be called on a busy worker, which throws InvalidOperationException.
        /// </summary>
        bool FirstTime = true;
        public UpdateDetails()
        {
            InitializeComponent();
            Style.ControlsStyle.FormatDgv(dgv);
            Style.ControlsStyle.PanelBackground(PP);
            Style.ControlsStyle.PanelBackground(P1, 1, 4);
            Style.ControlsStyle.PanelBackground(P_Status, 1, 4);
            // The path is relative to the current directory, and Image.FromFile throws if the file
            // is missing, failing the constructor.
            LoadPic.Image = Image.FromFile("SystemFiles/Win8/Dashboard/loading.gif");
            LLL.BackColor = System.Drawing.Color.White;
            LLL.ForeColor = System.Drawing.Color.Black;
            LBL_Empty.Font = Style.ControlsStyle.coconFont[8];
            L_Status.Font = Style.ControlsStyle.coconFont[8];
            bgWorkerGetData = new BackgroundWorker();
            bgWorkerCheckUpdate = new BackgroundWorker();
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose();
        }

        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!FirstTime)
                return;
            FirstTime = false;

            // Written by DoWork and read by RunWorkerCompleted, which runs only after DoWork
            // returns; it stays null when the response is empty.
            DataTable dt = null;
            bgWorkerGetData.DoWork += (snd, evn) =>
            {
                string res = string.Empty;
                string SQLVersion = Classes.Database.SystemOptions.GetVal("SQL-Version");
                string url = Classes.Database.SystemOptions.GetVal("Update-Server") + "/apps/accountingsys/suggest.php?updates&v=" + SQLVersion;
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                try
                {
                    using (System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)webRequest.GetResponse())
                    {
                        using (System.IO.Stream stream2 = httpWebResponse.GetResponseStream())
                        {
                            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(stream2))
                            {
                                res = streamReader.ReadToEnd();
                            }
                        }
                    }
                }
                catch
                {
                }
                if (!string.IsNullOrWhiteSpace(res))
                {
                    dt = new DataTable();
                    dt.Columns.Add("#");
                    dt.Columns.Add("التاريخ");
                    dt.Columns.Add("النوع");
                    dt.Columns.Add("التفاصيل");

                    try
                    {
                        // A row "a*1*b*c*text" adds "1","b","c","text"; field 0 is ignored. A row
                        // with fewer than five fields throws, ending the loop but keeping rows
                        // already added.
                        string[] rows = res.Split(new string[] { "<br>" }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string row in rows)
                        {
                            string[] cols = row.Split('*');
                            dt.Rows.Add(cols[1], cols[2], cols[3], cols[4]);
                        }
                    }
                    catch { }
                }
            };
            bgWorkerGetData.RunWorkerCompleted += (snd, evn) =>
            {
                // Null (no response) and zero rows (nothing parsable) are treated the same.
                if (dt == null || dt.Rows.Count == 0)
                {
                    dgv.Visible = false;
                    LBL_Empty.Visible = true;
                }
                else
                {
                    dgv.DataSource = dt;
                    // Weights 1 : 2 : 2.5 : 10 give the details column about two thirds of the
                    // shared width when the grid fills its columns.
                    dgv.Columns[0].FillWeight = 1;
                    dgv.Columns[1].FillWeight = 2;
                    dgv.Columns[2].FillWeight = 2.5f;
                    dgv.Columns[3].FillWeight = 10;
                    // Wrapping plus row auto-sizing lets long detail text show in full instead of
                    // being clipped.
                    dgv.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                }
                // Hidden on both paths, so the spinner never outlives the request.
                LoadPic.Visible = false;
            };
            bgWorkerGetData.RunWorkerAsync();

            bgWorkerCheckUpdate.DoWork += (snd, evn) =>
            {
                string res = string.Empty;
                string SQLVersion = Classes.Database.SystemOptions.GetVal("SQL-Version");
                string url = Classes.Database.SystemOptions.GetVal("Update-Server") + "/apps/accountingsys/version.php";
                System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
                try
                {
                    using (System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)webRequest.GetResponse())
                    {
                        using (System.IO.Stream stream2 = httpWebResponse.GetResponseStream())
                        {
                            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(stream2))
                            {
                                res = streamReader.ReadToEnd();
                            }
                        }
                    }
                }
                catch
                {
                }
                // Index 0 holds the remote version and index 1 the local version, so the UI-thread
                // handler gets both without reading options again.
                evn.Result = new string[] { res, SQLVersion };
            };
            bgWorkerCheckUpdate.RunWorkerCompleted += (snd, evn) =>
            {
                try{
                string res = ((string[])evn.Result)[0];
                string SQLVersion = ((string[])evn.Result)[1];
                // Remote "12" against local "10" offers the update. An empty or non-numeric reply
                // makes int.Parse throw, which reaches the connection-error branch.
                if (int.Parse(res) > int.Parse(SQLVersion))
                {
                    L_Status.Text = "يوجد تحديث . اضغط لتثبيته";
                    // Centres the label: with the designer sizes, 863/2 - 844/2 = 431 - 422 = 9 in
                    // integer division.
                    L_Status.Left = P_Status.Width / 2 - L_Status.Width / 2;
                    P_Status.BackColor = Style.ControlsStyle.getColor(6);
                    // The handler uses the Tag of whichever control was clicked. The first click
                    // starts the update and turns the panel into a back button; a later click on
                    // that control closes the tab.
                    var onClk = new EventHandler(
                        (sn, ev) =>
                        {
                            if ((sn as Control).Tag == null)
                            {
                                SelveLor.Global.Functions.TriggerService("client.update", "DO_UPDATE");
                                L_Status.Text = "رجوع";
                                L_Status.Left = P_Status.Width / 2 - L_Status.Width / 2;
                                P_Status.BackColor = SelveLor.Style.ControlsStyle.MyColors[1];
                                (sn as Control).Tag = "1";
                            }
                            else
                            {
                                btn_Back_Click(null, null);
                            }
                        });
                    L_Status.Click += onClk;
                    P_Status.Click += onClk;

                }
                else
                {
                    L_Status.Text = "رجوع";
                    L_Status.Left = P_Status.Width / 2 - L_Status.Width / 2;
                    P_Status.BackColor = SelveLor.Style.ControlsStyle.MyColors[1];
                    // An equal or older remote version turns the status panel into a plain back
                    // button.
                    P_Status.Click += btn_Back_Click;
                    L_Status.Click += btn_Back_Click;
                }
                }
                catch (Exception)
                {
                    // Covers both a failed request and any non-numeric version value.
                    L_Status.Text = "خطا في الاتصال ! لا يمكن التحقق من التحديثات";
                    L_Status.Left = P_Status.Width / 2 - L_Status.Width / 2;
                    P_Status.BackColor = SelveLor.Style.ControlsStyle.getColor(2);
                    P_Status.Click += btn_Back_Click;
                    L_Status.Click += btn_Back_Click;
                }
            };
            // Both workers run at the same time, so either completion handler may run first; they
            // touch separate controls.
            bgWorkerCheckUpdate.RunWorkerAsync();
       }

        #region Design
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
            this.P_Status = new System.Windows.Forms.Panel();
            this.L_Status = new System.Windows.Forms.Label();
            this.LLL = new System.Windows.Forms.Label();
            this.P1 = new System.Windows.Forms.Panel();
            this.LoadPic = new System.Windows.Forms.PictureBox();
            this.LBL_Empty = new System.Windows.Forms.Label();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.PP.SuspendLayout();
            this.P_Status.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LoadPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.P_Status);
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 0;
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            // 
            // P_Status
            // 
            this.P_Status.Controls.Add(this.L_Status);
            this.P_Status.Cursor = System.Windows.Forms.Cursors.Hand;
            this.P_Status.Location = new System.Drawing.Point(12, 488);
            this.P_Status.Name = "P_Status";
            this.P_Status.Size = new System.Drawing.Size(863, 60);
            this.P_Status.TabIndex = 1;
            // 
            // L_Status
            // 
            this.L_Status.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.L_Status.Cursor = System.Windows.Forms.Cursors.Hand;
            this.L_Status.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.L_Status.Location = new System.Drawing.Point(10, 14);
            this.L_Status.Name = "L_Status";
            this.L_Status.Size = new System.Drawing.Size(844, 25);
            this.L_Status.TabIndex = 0;
            this.L_Status.Text = "التحقق من توفر تحديث جديد";
            this.L_Status.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // LLL
            // 
            this.LLL.Location = new System.Drawing.Point(350, 5);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(164, 20);
            this.LLL.TabIndex = 0;
            this.LLL.Text = " آخر التحديثات المثبتة";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // P1
            // 
            this.P1.Controls.Add(this.LoadPic);
            this.P1.Controls.Add(this.LBL_Empty);
            this.P1.Controls.Add(this.dgv);
            this.P1.Location = new System.Drawing.Point(12, 12);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(863, 441);
            this.P1.TabIndex = 0;
            // 
            // LoadPic
            // 
            this.LoadPic.BackColor = System.Drawing.Color.Transparent;
            this.LoadPic.Location = new System.Drawing.Point(356, 147);
            this.LoadPic.Name = "LoadPic";
            this.LoadPic.Size = new System.Drawing.Size(128, 128);
            this.LoadPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.LoadPic.TabIndex = 3;
            this.LoadPic.TabStop = false;
            // 
            // LBL_Empty
            // 
            this.LBL_Empty.AutoSize = true;
            this.LBL_Empty.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F);
            this.LBL_Empty.Location = new System.Drawing.Point(337, 183);
            this.LBL_Empty.Name = "LBL_Empty";
            this.LBL_Empty.Size = new System.Drawing.Size(162, 25);
            this.LBL_Empty.TabIndex = 2;
            this.LBL_Empty.Text = "لا يوجد تحديثات حاليا !";
            this.LBL_Empty.Visible = false;
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(10, 20);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(844, 411);
            this.dgv.TabIndex = 1;
            // 
            // UpdateDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 569);
            this.Controls.Add(this.PP);
            this.Name = "UpdateDetails";
            this.Text = "UpdateDetails";
            this.PP.ResumeLayout(false);
            this.P_Status.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LoadPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
