/*
 * A Windows Forms tile that shows a picture with food, time, total and name labels stacked beneath
 * it. The constructor creates the children, scales them to the requested size and then loads an
 * icon from the SystemFiles/Win10-Folder directory. When F1 contains "PC" or "Steer", the file
 * name is F1 + ".png". Otherwise getIconName chooses a numbered image from the room's invoice
 * data. The two custom events forward subscriptions to the child controls, so clicks land on
 * whichever child is under the cursor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SelveLor.Style;
using SelveLor.Classes;

namespace SelveLor.PlayStation
{
    public class PLSControl : UserControl
    {
        public string L_Name { get { return LName.Text; } set { LName.Text = value; } }
        public string L_Food { get { return LFood.Text; } set { LFood.Text = value; } }
        public string L_Time { get { return LTime.Text; } set { LTime.Text = value; } }
        public string L_Total { get { return LTotal.Text; } set { LTotal.Text = value; } }
        /// <summary>
        /// The handler is attached to each of the five children rather than to the tile itself. The
        /// remove accessor must detach from the same five, or handlers stay attached.
        /// </summary>
        public event MouseEventHandler mouseEvent
        {
            add
            {
                LFood.MouseClick += value;
                LTime.MouseClick += value;
                LTotal.MouseClick += value;
                LName.MouseClick += value;
                pic.MouseClick += value;
            }
            remove
            {
                LFood.MouseClick -= value;
                LName.MouseClick -= value;
                LTime.MouseClick -= value;
                LTotal.MouseClick -= value;
                pic.MouseClick -= value;
            }
        }
        public event EventHandler doubleClickEvent
        {
            add
            {
                LFood.DoubleClick += value;
                LName.DoubleClick += value;
                LTime.DoubleClick += value;
                LTotal.DoubleClick += value;
                pic.DoubleClick += value;
            }
            remove
            {
                LFood.DoubleClick -= value;
                LName.DoubleClick -= value;
                LTime.DoubleClick -= value;
                LTotal.DoubleClick -= value;
                pic.DoubleClick -= value;
            }
        }
        public Image Icon { get => pic.Image; set => pic.Image = value; }
        private PictureBox pic;
        private Label LName;
        private Label LFood;
        private Label LTime;
        private Label LTotal;

        private System.ComponentModel.IContainer components = null;
        public PLSControl(Size size, string Res7, string F1)
        {
            // This must run first because it creates the children that the layout below resizes.
            InitializeComponent();
            SelveLor.Style.ControlsStyle.PanelBackground(this, 0, 4);
            this.Size = size;
            // For an 88x124 size, pic is 88x62 and every label is 20 tall. LTime and LFood each
            // take 44 of the width at Top 62, LTotal sits at 82 and LName at 102.
            LName.Width = pic.Width = size.Width;
            LFood.Width = pic.Width / 2;
            LTime.Width = LFood.Width;
            pic.Height = size.Height / 2;
            LFood.Height = pic.Height/3;
            LTime.Height = LFood.Height;
            LTotal.Height = LFood.Height;
            LName.Height = LFood.Height;
            LTime.Left = 0;
            LFood.Left = LTime.Right;
            pic.Top = 0;
            LFood.Top = pic.Bottom;
            LTime.Top = LFood.Top;
            LTotal.Top = LFood.Bottom;
            LName.Top = LTotal.Bottom;
            
            // If the lookup or the file load throws, the exception is swallowed and the picture
            // stays empty.
            try
            {
                string imgK = "";
                
                if (F1.Contains("PC") || F1.Contains("Steer")) imgK = F1 + ".png";
                else imgK = getIconName(Res7, F1);
                
                Icon = Image.FromFile("SystemFiles/Win10-Folder/" + imgK);
            }
            catch { } 
            LName.Font = ControlsStyle.coconFont[3];
        }

        /// <summary>
        /// Returns "psN.png". N is the one-based position, within F1's comma-separated numbers, of
        /// the last comma-separated field of the room's first invoice data row. For example, F1
        /// "10,20,30" and data1 "a,20" give ps2.png. The result is ps1.png for Res7 "0" or empty,
        /// for no match, or for any exception. An exception includes the case with no data rows,
        /// since Idata then stays null.
        /// </summary>
        private string getIconName(string Res7, string F1)
        {
            string imgN = "psX.png";
            if (!Res7.Equals("0") && Res7!="")
            {
                try
                {
                    Invoices I = Invoices.retreiveInvoiceByResourceId(long.Parse(Res7),
                    Global.Enums.ResourcesType.Room.ToString(), null);
                    List<InvoicesData> ID = InvoicesData.retreive(I.InvoiceId.ToString(), "PlayStation", "");

                    InvoicesData Idata = null;
                    if (ID.Count > 0) Idata = ID[0];

                    string[] data = Idata.data1.Split(',');
                    string[] info = F1.Split(',');

                    int indx = -1;
                    int pos = -1;
                    foreach (string val in info)
                    {
                        pos++;
                        // Values are compared numerically, so "20" and "20.0" match.
                        if (double.Parse(val) == double.Parse(data[data.Length - 1]))
                        {
                            indx = pos;
                            break;
                        }
                    }

                    if (indx != -1) imgN = imgN.Replace("X", (indx + 1).ToString());
                    else imgN = imgN.Replace("X", 1.ToString());
                }
                catch
                {
                    imgN = imgN.Replace("X", 1.ToString());
                }
            }
            else imgN = imgN.Replace("X", 1.ToString());
            return imgN;
        }

        protected override void Dispose(bool disposing)
        { if (disposing && (components != null)) { components.Dispose(); } base.Dispose(disposing); }

        /// <summary>
        /// The sizes and locations set here are overwritten by the constructor's layout.
        /// </summary>
        private void InitializeComponent()
        {
            this.LName = new System.Windows.Forms.Label();
            this.LFood = new System.Windows.Forms.Label();
            this.pic = new System.Windows.Forms.PictureBox();
            this.LTime = new System.Windows.Forms.Label();
            this.LTotal = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pic)).BeginInit();
            this.SuspendLayout();
            // 
            // LName
            // 
            this.LName.Location = new System.Drawing.Point(0, 99);
            this.LName.Name = "LName";
            this.LName.Size = new System.Drawing.Size(88, 25);
            this.LName.TabIndex = 1;
            this.LName.Text = "name";
            this.LName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LFood
            // 
            this.LFood.Location = new System.Drawing.Point(42, 50);
            this.LFood.Name = "LFood";
            this.LFood.Size = new System.Drawing.Size(46, 25);
            this.LFood.TabIndex = 2;
            this.LFood.Text = "food";
            this.LFood.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pic
            // 
            this.pic.Location = new System.Drawing.Point(0, 0);
            this.pic.Name = "pic";
            this.pic.Size = new System.Drawing.Size(88, 50);
            this.pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pic.TabIndex = 0;
            this.pic.TabStop = false;
            // 
            // LTime
            // 
            this.LTime.Location = new System.Drawing.Point(0, 50);
            this.LTime.Name = "LTime";
            this.LTime.Size = new System.Drawing.Size(36, 25);
            this.LTime.TabIndex = 3;
            this.LTime.Text = "time";
            this.LTime.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // LTotal
            // 
            this.LTotal.Location = new System.Drawing.Point(0, 75);
            this.LTotal.Name = "LTotal";
            this.LTotal.Size = new System.Drawing.Size(88, 24);
            this.LTotal.TabIndex = 4;
            this.LTotal.Text = "total";
            this.LTotal.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // PLSControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.LTotal);
            this.Controls.Add(this.LTime);
            this.Controls.Add(this.LFood);
            this.Controls.Add(this.LName);
            this.Controls.Add(this.pic);
            this.Name = "PLSControl";
            this.Size = new System.Drawing.Size(88, 124);
            ((System.ComponentModel.ISupportInitialize)(this.pic)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
