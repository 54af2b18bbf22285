/*
 * Lays out MainForm in code. InitializeComponent creates every control, suspends layout and starts
 * init on the picture boxes, then sets each control's bounds and look and hooks its events to the
 * form's handlers. It adds the controls to the form and finally ends init and resumes layout. The
 * left edge holds a column of eleven clickable 32x32 icons, the middle a bottom-tabbed TabControl,
 * and the right edge hidden buttons and list boxes. A nested message filter raises an event on
 * every mouse move anywhere in the application, and a comparer orders files by last write time.
 */
using System.ServiceProcess;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Http;
using System;
using System.Collections.Generic;
using System.Management;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Collections;
using System.Data.SqlClient;
using Ionic.Zip;
using System.Web;
using MySql.Data.MySqlClient;
using SelveLor.Properties;
using ExcelDataReader;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Messaging;
namespace SelveLor.Home
{
    public partial class MainForm : Form, IMessageFilter
    {
        //Button repeat perm
        public System.Windows.Forms.Button BTN_True = new System.Windows.Forms.Button();
        /// <summary>
        /// Both fields get a fresh Button again in InitializeComponent, so these initializer
        /// instances are replaced before the form is shown.
        /// </summary>
        public System.Windows.Forms.Button BTN_False = new System.Windows.Forms.Button();

        /// <summary>
        /// P01 and P03–P11 react to Click; P02 is wired to MouseDown instead.
        /// </summary>
        private PictureBox P01;
        private PictureBox P02;
        /// <summary>
        /// Enabled inside InitializeComponent, so it ticks every 2000 ms as soon as the message
        /// loop runs, with no separate start call.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private PictureBox P03;
        private PictureBox P04;
        private PictureBox P05;
        private PictureBox P06;
        private PictureBox P07;
        public TabPage tabPage1;
        private PictureBox P08;
        private PictureBox P09;
        /// <summary>
        /// Starts hidden at 36x95 near the right edge.
        /// </summary>
        private ListBox SMSLIST;//SMS
        /// <summary>
        /// Hidden at first; IntegralHeight is off, so it keeps its exact 568-pixel height instead
        /// of snapping to whole items.
        /// </summary>
        private ListBox DriverListBox;
        /// <summary>
        /// Both buttons are public, hidden and anchored right, so they follow the right edge when
        /// the form resizes.
        /// </summary>
        public Button btn_MoneyIn;
        public Button btn_Invoice;
        public PictureBox P10;
        private PictureBox P11;

        /// <summary>
        /// The delegate has no arguments, so subscribers learn only that the pointer moved, not
        /// where it moved.
        /// </summary>
        public delegate void MouseMovedEvent();
        public class GlobalMouseHandler : IMessageFilter
        {
            private const int WM_MOUSEMOVE = 0x0200;
            public event MouseMovedEvent TheMouseMoved;

            #region IMessageFilter Members

            /// <summary>
            /// Returning false means the mouse-move message is never consumed here and still
            /// reaches the control under the pointer.
            /// </summary>
            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg == WM_MOUSEMOVE)
                {
                    if (TheMouseMoved != null)
                    {
                        // The null check keeps a move with no subscribers from throwing.
                        TheMouseMoved();
                    }
                }
                // Always allow message to continue to the next filter control
                return false;
            }

            #endregion
        }
        /// <summary>
        /// Also enabled at construction, ticking every 3000 ms.
        /// </summary>
        public System.Windows.Forms.Timer DateTimeTimer;
        public TabControl tabControl1;
        public Panel SMSPanel;
        /// <summary>
        /// Hidden at first, with its text centered in a 315x39 box near the top middle.
        /// </summary>
        public Label lbl_Title;
        private IContainer components;
        private class myCompare : IComparer<FileInfo>
        {
            public int Compare(FileInfo x, FileInfo y)
            {

                // Orders oldest write time first; a list sorted with this comparer ends with the
                // most recently written file.
                return (x.LastWriteTime.CompareTo(y.LastWriteTime));
            }
        }

        /// <summary>
        /// The layout is tied to the 1051x652 client size, with icons stacked 38 pixels apart, from
        /// y=19 to y=399.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainForm));
            this.tabPage1 = new TabPage();
            this.tabControl1 = new TabControl();
            this.BTN_True = new Button();
            this.BTN_False = new Button();
            this.P01 = new PictureBox();
            this.P02 = new PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.P03 = new PictureBox();
            this.P04 = new PictureBox();
            this.P05 = new PictureBox();
            this.P06 = new PictureBox();
            this.DateTimeTimer = new System.Windows.Forms.Timer(this.components);
            this.P07 = new PictureBox();
            this.P08 = new PictureBox();
            this.P09 = new PictureBox();
            this.SMSPanel = new Panel();
            this.SMSLIST = new ListBox();
            this.DriverListBox = new ListBox();
            this.btn_MoneyIn = new Button();
            this.btn_Invoice = new Button();
            this.P10 = new PictureBox();
            this.P11 = new PictureBox();
            this.lbl_Title = new Label();
            this.tabControl1.SuspendLayout();
            ((ISupportInitialize)(this.P01)).BeginInit();
            ((ISupportInitialize)(this.P02)).BeginInit();
            ((ISupportInitialize)(this.P03)).BeginInit();
            ((ISupportInitialize)(this.P04)).BeginInit();
            ((ISupportInitialize)(this.P05)).BeginInit();
            ((ISupportInitialize)(this.P06)).BeginInit();
            ((ISupportInitialize)(this.P07)).BeginInit();
            ((ISupportInitialize)(this.P08)).BeginInit();
            ((ISupportInitialize)(this.P09)).BeginInit();
            ((ISupportInitialize)(this.P10)).BeginInit();
            ((ISupportInitialize)(this.P11)).BeginInit();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new Point(4, 4);
            this.tabPage1.Margin = new Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new Size(892, 574);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Click += new EventHandler(this.tabPage1_Click);
            this.tabPage1.MouseHover += new EventHandler(this.tabPage1_MouseHover);
            this.tabPage1.MouseMove += new MouseEventHandler(this.tabPage1_MouseMove);
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new Point(70, 19);
            this.tabControl1.Margin = new Padding(0);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new Point(0, 0);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(900, 600);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabControl1.MouseClick += new MouseEventHandler(this.tabControl1_MouseClick);
            this.tabControl1.MouseMove += new MouseEventHandler(this.tabControl1_MouseMove);
            // 
            // BTN_True
            // 
            this.BTN_True.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            this.BTN_True.FlatAppearance.BorderSize = 5;
            this.BTN_True.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            this.BTN_True.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            this.BTN_True.FlatStyle = FlatStyle.Flat;
            this.BTN_True.Location = new Point(973, 304);
            this.BTN_True.Name = "BTN_True";
            this.BTN_True.Size = new Size(74, 46);
            this.BTN_True.TabIndex = 5;
            this.BTN_True.TabStop = false;
            this.BTN_True.Text = "True";
            this.BTN_True.UseVisualStyleBackColor = true;
            this.BTN_True.Visible = false;
            // 
            // BTN_False
            // 
            this.BTN_False.FlatAppearance.BorderColor = Color.Gray;
            this.BTN_False.FlatAppearance.BorderSize = 5;
            this.BTN_False.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            this.BTN_False.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            this.BTN_False.FlatStyle = FlatStyle.Flat;
            this.BTN_False.Location = new Point(973, 356);
            this.BTN_False.Name = "BTN_False";
            this.BTN_False.Size = new Size(74, 46);
            this.BTN_False.TabIndex = 6;
            this.BTN_False.TabStop = false;
            this.BTN_False.Text = "False";
            this.BTN_False.UseVisualStyleBackColor = true;
            this.BTN_False.Visible = false;
            // 
            // P01
            // 
            this.P01.Cursor = Cursors.Hand;
            this.P01.Location = new Point(32, 19);
            this.P01.Name = "P01";
            this.P01.Size = new Size(32, 32);
            this.P01.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P01.TabIndex = 7;
            this.P01.TabStop = false;
            this.P01.Click += new EventHandler(this.P01_Click);
            // 
            // P02
            // 
            this.P02.Cursor = Cursors.Hand;
            this.P02.Location = new Point(32, 57);
            this.P02.Name = "P02";
            this.P02.Size = new Size(32, 32);
            this.P02.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P02.TabIndex = 8;
            this.P02.TabStop = false;
            this.P02.MouseDown += new MouseEventHandler(this.P02_MouseDown);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 2000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // P03
            // 
            this.P03.Cursor = Cursors.Hand;
            this.P03.Location = new Point(32, 95);
            this.P03.Name = "P03";
            this.P03.Size = new Size(32, 32);
            this.P03.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P03.TabIndex = 9;
            this.P03.TabStop = false;
            this.P03.Click += new EventHandler(this.P03_Click);
            // 
            // P04
            // 
            this.P04.Cursor = Cursors.Hand;
            this.P04.Location = new Point(32, 133);
            this.P04.Name = "P04";
            this.P04.Size = new Size(32, 32);
            this.P04.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P04.TabIndex = 10;
            this.P04.TabStop = false;
            this.P04.Click += new EventHandler(this.P04_Click);
            // 
            // P05
            // 
            this.P05.Cursor = Cursors.Hand;
            this.P05.Location = new Point(32, 171);
            this.P05.Name = "P05";
            this.P05.Size = new Size(32, 32);
            this.P05.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P05.TabIndex = 11;
            this.P05.TabStop = false;
            this.P05.Click += new EventHandler(this.P05_Click);
            // 
            // P06
            // 
            this.P06.Cursor = Cursors.Hand;
            this.P06.Location = new Point(32, 209);
            this.P06.Name = "P06";
            this.P06.Size = new Size(32, 32);
            this.P06.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P06.TabIndex = 13;
            this.P06.TabStop = false;
            this.P06.Click += new EventHandler(this.P06_Click);
            // 
            // DateTimeTimer
            // 
            this.DateTimeTimer.Enabled = true;
            this.DateTimeTimer.Interval = 3000;
            this.DateTimeTimer.Tick += new EventHandler(this.DateTimeTimer_Tick);
            // 
            // P07
            // 
            this.P07.Cursor = Cursors.Hand;
            this.P07.Location = new Point(32, 247);
            this.P07.Name = "P07";
            this.P07.Size = new Size(32, 32);
            this.P07.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P07.TabIndex = 14;
            this.P07.TabStop = false;
            this.P07.Click += new EventHandler(this.P07_Click);
            // 
            // P08
            // 
            this.P08.Cursor = Cursors.Hand;
            this.P08.Location = new Point(32, 285);
            this.P08.Name = "P08";
            this.P08.Size = new Size(32, 32);
            this.P08.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P08.TabIndex = 15;
            this.P08.TabStop = false;
            this.P08.Click += new EventHandler(this.P08_Click);
            // 
            // P09
            // 
            this.P09.Cursor = Cursors.Hand;
            this.P09.Location = new Point(32, 323);
            this.P09.Name = "P09";
            this.P09.Size = new Size(32, 32);
            this.P09.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P09.TabIndex = 16;
            this.P09.TabStop = false;
            this.P09.Click += new EventHandler(this.P09_Click);
            // 
            // SMSPanel
            // 
            this.SMSPanel.Location = new Point(973, 19);
            this.SMSPanel.Name = "SMSPanel";
            this.SMSPanel.Size = new Size(200, 100);
            this.SMSPanel.TabIndex = 17;
            // 
            // SMSLIST
            // 
            this.SMSLIST.FormattingEnabled = true;
            this.SMSLIST.Location = new Point(985, 125);
            this.SMSLIST.Name = "SMSLIST";
            this.SMSLIST.Size = new Size(36, 95);
            this.SMSLIST.TabIndex = 18;
            this.SMSLIST.Visible = false;
            // 
            // DriverListBox
            // 
            this.DriverListBox.FormattingEnabled = true;
            this.DriverListBox.IntegralHeight = false;
            this.DriverListBox.Location = new Point(983, 29);
            this.DriverListBox.Name = "DriverListBox";
            this.DriverListBox.Size = new Size(140, 568);
            this.DriverListBox.TabIndex = 19;
            this.DriverListBox.Visible = false;
            this.DriverListBox.SelectedIndexChanged += new EventHandler(this.DriverListBox_SelectedIndexChanged);
            // 
            // btn_MoneyIn
            // 
            this.btn_MoneyIn.Anchor = AnchorStyles.Right;
            this.btn_MoneyIn.Cursor = Cursors.Hand;
            this.btn_MoneyIn.FlatAppearance.BorderColor = Color.Gray;
            this.btn_MoneyIn.FlatAppearance.BorderSize = 5;
            this.btn_MoneyIn.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            this.btn_MoneyIn.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            this.btn_MoneyIn.FlatStyle = FlatStyle.Flat;
            this.btn_MoneyIn.Location = new Point(974, 73);
            this.btn_MoneyIn.Name = "btn_MoneyIn";
            this.btn_MoneyIn.Size = new Size(74, 46);
            this.btn_MoneyIn.TabIndex = 21;
            this.btn_MoneyIn.TabStop = false;
            this.btn_MoneyIn.Text = "قبــض";
            this.btn_MoneyIn.UseVisualStyleBackColor = true;
            this.btn_MoneyIn.Visible = false;
            this.btn_MoneyIn.Click += new EventHandler(this.btn_MoneyIn_Click);
            // 
            // btn_Invoice
            // 
            this.btn_Invoice.Anchor = AnchorStyles.Right;
            this.btn_Invoice.Cursor = Cursors.Hand;
            this.btn_Invoice.FlatAppearance.BorderColor = SystemColors.InactiveCaption;
            this.btn_Invoice.FlatAppearance.BorderSize = 5;
            this.btn_Invoice.FlatAppearance.MouseDownBackColor = SystemColors.ActiveCaption;
            this.btn_Invoice.FlatAppearance.MouseOverBackColor = SystemColors.Highlight;
            this.btn_Invoice.FlatStyle = FlatStyle.Flat;
            this.btn_Invoice.Location = new Point(974, 21);
            this.btn_Invoice.Name = "btn_Invoice";
            this.btn_Invoice.Size = new Size(74, 46);
            this.btn_Invoice.TabIndex = 20;
            this.btn_Invoice.TabStop = false;
            this.btn_Invoice.Text = "فاتورة";
            this.btn_Invoice.UseVisualStyleBackColor = true;
            this.btn_Invoice.Visible = false;
            this.btn_Invoice.Click += new EventHandler(this.btn_Invoice_Click);
            // 
            // P10
            // 
            this.P10.Cursor = Cursors.Hand;
            this.P10.Location = new Point(32, 361);
            this.P10.Name = "P10";
            this.P10.Size = new Size(32, 32);
            this.P10.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P10.TabIndex = 16;
            this.P10.TabStop = false;
            this.P10.Click += new EventHandler(this.P10_Click);
            // 
            // P11
            // 
            this.P11.Cursor = Cursors.Hand;
            this.P11.Location = new Point(32, 399);
            this.P11.Name = "P11";
            this.P11.Size = new Size(32, 32);
            this.P11.SizeMode = PictureBoxSizeMode.StretchImage;
            this.P11.TabIndex = 22;
            this.P11.TabStop = false;
            this.P11.Click += new EventHandler(this.P11_Click);
            // 
            // lbl_Title
            // 
            this.lbl_Title.Location = new Point(368, 0);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new Size(315, 39);
            this.lbl_Title.TabIndex = 23;
            this.lbl_Title.Text = "label1";
            this.lbl_Title.TextAlign = ContentAlignment.MiddleCenter;
            this.lbl_Title.Visible = false;
            // 
            // MainForm
            // 
            this.AccessibleDescription = "MainForm";
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1051, 652);
            this.Controls.Add(this.lbl_Title);
            this.Controls.Add(this.P11);
            this.Controls.Add(this.btn_MoneyIn);
            this.Controls.Add(this.btn_Invoice);
            this.Controls.Add(this.SMSLIST);
            this.Controls.Add(this.SMSPanel);
            this.Controls.Add(this.P10);
            this.Controls.Add(this.P09);
            this.Controls.Add(this.P08);
            this.Controls.Add(this.P07);
            this.Controls.Add(this.P06);
            this.Controls.Add(this.P05);
            this.Controls.Add(this.P04);
            this.Controls.Add(this.P03);
            this.Controls.Add(this.P02);
            this.Controls.Add(this.P01);
            this.Controls.Add(this.BTN_False);
            this.Controls.Add(this.BTN_True);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.DriverListBox);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "MainForm";
            this.RightToLeft = RightToLeft.Yes;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "برنامج إتقان في الإدارة والمحاسبة";
            this.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new EventHandler(this.MainForm_Load);
            this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
            this.KeyPress += new KeyPressEventHandler(this.MainForm_KeyPress);
            this.KeyUp += new KeyEventHandler(this.MainForm_KeyUp);
            this.MouseDown += new MouseEventHandler(this.MainForm_MouseDown);
            this.MouseHover += new EventHandler(this.MainForm_MouseHover);
            this.MouseMove += new MouseEventHandler(this.MainForm_MouseMove);
            this.Resize += new EventHandler(this.MainForm_Resize);
            this.tabControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.P01)).EndInit();
            ((ISupportInitialize)(this.P02)).EndInit();
            ((ISupportInitialize)(this.P03)).EndInit();
            ((ISupportInitialize)(this.P04)).EndInit();
            ((ISupportInitialize)(this.P05)).EndInit();
            ((ISupportInitialize)(this.P06)).EndInit();
            ((ISupportInitialize)(this.P07)).EndInit();
            ((ISupportInitialize)(this.P08)).EndInit();
            ((ISupportInitialize)(this.P09)).EndInit();
            ((ISupportInitialize)(this.P10)).EndInit();
            ((ISupportInitialize)(this.P11)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
