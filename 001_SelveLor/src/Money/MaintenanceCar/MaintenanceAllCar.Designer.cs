using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace SelveLor.Money.MaintenanceCar;

public class MaintenanceAllCar : Form
{
    public Panel PP;

    private Panel P1;

    private Style.CustomButton btn_Back;

    private Style.CustomButton btn_New;

    private Label LLL;

    private Label label4;

    private Label label3;

    private DateTimePicker ToDateTime;

    private DateTimePicker FromDateTime;

    private Label label1;

    private ComboBox comboBox1;

    private DataGridView dgv;

    private TextBox txt_ItemSch;

    private ComboBox comboBox2;

    private Label label5;

    private Label label2;

    private TextBox txt_PrjSch;

    private Label lbl_PrjId;

    private Label lbl_ItemId;

    private Panel P3;

    private TextBox txt_SerialString;

    private Label label6;

    private bool ftime = true;

    private System.ComponentModel.IContainer components = null;

    public MaintenanceAllCar()
    {
        InitializeComponent();
        PP.BackColor = Style.ControlsStyle.getColor(0, 0);
        Style.ControlsStyle.PanelBackground(P1, 1, 4);
        Style.ControlsStyle.PanelBackground(P3, 1, 4);
        Style.ControlsStyle.HeaderLabelStyle(LLL, P1);
        Style.ControlsStyle.FormatDgv(dgv, false, false, false, false, 1, false, RightToLeft.Yes);
        Style.ControlsStyle.DateTimePicker_LangProblem(FromDateTime, "StartDate");
        Style.ControlsStyle.DateTimePicker_LangProblem(ToDateTime, "StartDate");
        FromDateTime.Value = Welcome.Globals.GlobalVars.NowDate.AddMonths(-1);
        comboBox1.SelectedIndex = 0;
        if (Classes.Database.SystemOptions.GetVal("Maintenance-Searcher").Equals("Y"))
        {
            new Classes.A_Searcher(P1, PP, txt_ItemSch, lbl_ItemId, lbl_ItemId, txt_ItemSch, "Resource", 4, 4, 0, false, false, true, false, null, null, null, null);
        }
        new Classes.A_Searcher(P1, PP, txt_PrjSch, lbl_PrjId, lbl_PrjId, txt_PrjSch, "Project", 4, 4, 0, false, false, true, false, null, null, null, null);
        comboBox1.SelectedIndex = 0;
        ftime = false;
        txt_SerialString.Focus();
    }

    private void btn_Back_Click(object sender, EventArgs e)
    {
        Style.ControlsStyle.StoreDgvStyle(dgv, "MaintenanceAllCar", false);
        Welcome.StartForm.myHome.TabClose(false, null);
    }

    private void btn_New_Click(object sender, EventArgs e)
    {
        Welcome.StartForm.myHome.TabMethod("new", "MaintenanceCar", "جديد صيانة");
    }

    private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
        if (e.RowIndex >= 0)
        {
            Welcome.StartForm.myHome.TabMethod("new", "MaintenanceCar" + dgv.Rows[e.RowIndex].Cells["MaintenanceId"].Value.ToString(), "صيانة  رقم " + dgv.Rows[e.RowIndex].Cells[0].Value.ToString());
        }
    }

    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (comboBox1.SelectedIndex == 0)
        {
            label2.Visible = false;
            label3.Visible = false;
            label4.Visible = false;
            label5.Visible = false;
            comboBox2.Visible = false;
            txt_ItemSch.Visible = false;
            FromDateTime.Visible = false;
            ToDateTime.Visible = false;
            dgv.DataSource = Classes.MaintenanceCar.AllMaintenance(comboBox1.SelectedItem.ToString(), txt_SerialString.Text, "");
        }
        else
        {
            label2.Visible = true;
            label3.Visible = true;
            label4.Visible = true;
            label5.Visible = true;
            comboBox2.Visible = true;
            txt_ItemSch.Visible = true;
            FromDateTime.Visible = true;
            ToDateTime.Visible = true;
            comboBox2.SelectedIndex = 0;
            lbl_ItemId_TextChanged(null, null);
        }
        try
        {
            dgv.Columns["MaintenanceId"].Visible = false;
        }
        catch
        {
        }
        Style.ControlsStyle.DgvFormatStyle(dgv, "MaintenanceAllCar");
    }

    private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (comboBox2.SelectedIndex == 0)
        {
            lbl_PrjId.Text = "0";
            txt_PrjSch.Text = "";
            label5.Text = "السيارة";
            txt_ItemSch.Visible = true;
            txt_PrjSch.Visible = false;
        }
        else
        {
            lbl_ItemId.Text = "0";
            txt_ItemSch.Text = "";
            label5.Text = "المشروع";
            txt_ItemSch.Visible = false;
            txt_PrjSch.Visible = true;
        }
    }

    private void lbl_ItemId_TextChanged(object sender, EventArgs e)
    {
        if (!ftime)
        {
            string startD = FromDateTime.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string endD = ToDateTime.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            if (FromDateTime.Value.Date > ToDateTime.Value.Date)
            {
                string temp = startD;
                startD = endD;
                endD = temp;
            }
            dgv.DataSource = Classes.MaintenanceCar.AllMaintenanceAnew(comboBox1.SelectedItem.ToString(), lbl_ItemId.Text, txt_SerialString.Text, lbl_PrjId.Text, startD, endD, "");
        }
    }

    private void txt_SerialString_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\r')
        {
            comboBox1_SelectedIndexChanged(null, null);
        }
    }

    private void dgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
    {
        if (e.RowIndex == -1)
        {
            Style.ControlsStyle.DgvCellMouseDownClicked(e, dgv, "MaintenanceAllCar", false, "", null);
        }
    }

    private void P1_VisibleChanged(object sender, EventArgs e)
    {
        if (!PP.Visible || !Welcome.Globals.GlobalVars.RowAdded.StartsWith("MNT"))
        {
            return;
        }
        string SerialAdd = Welcome.Globals.GlobalVars.RowAdded.Substring(3);
        Welcome.Globals.GlobalVars.RowAdded = "";
        if (comboBox1.SelectedIndex == 0)
        {
            DataTable xdt = Classes.MaintenanceCar.AllMaintenance(comboBox1.SelectedItem.ToString(), "", SerialAdd);
            if (xdt.Rows.Count <= 0)
            {
                return;
            }
            try
            {
                DataTable dataTable = (DataTable)dgv.DataSource;
                dataTable.Rows.Add(xdt.Rows[0][0], xdt.Rows[0][1], xdt.Rows[0][2], xdt.Rows[0][3], xdt.Rows[0][4], xdt.Rows[0][5], xdt.Rows[0][6], xdt.Rows[0][7]);
            }
            catch
            {
            }
        }
        else
        {
            if (comboBox1.SelectedIndex != 1)
            {
                return;
            }
            string startD = FromDateTime.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            string endD = ToDateTime.Value.Date.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);
            if (FromDateTime.Value.Date > ToDateTime.Value.Date)
            {
                string temp = startD;
                startD = endD;
                endD = temp;
            }
            DataTable xxdt = Classes.MaintenanceCar.AllMaintenanceAnew(comboBox1.SelectedItem.ToString(), lbl_ItemId.Text, txt_SerialString.Text, lbl_PrjId.Text, startD, endD, SerialAdd);
            if (xxdt.Rows.Count <= 0)
            {
                return;
            }
            try
            {
                DataTable dataTable2 = (DataTable)dgv.DataSource;
                dataTable2.Rows.Add(xxdt.Rows[0][0], xxdt.Rows[0][1], xxdt.Rows[0][2], xxdt.Rows[0][3], xxdt.Rows[0][4], xxdt.Rows[0][5], xxdt.Rows[0][6], xxdt.Rows[0][7]);
            }
            catch
            {
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        PP = new Panel();
        LLL = new Label();
        P1 = new Panel();
        lbl_PrjId = new Label();
        lbl_ItemId = new Label();
        label4 = new Label();
        label3 = new Label();
        ToDateTime = new DateTimePicker();
        FromDateTime = new DateTimePicker();
        label1 = new Label();
        comboBox1 = new ComboBox();
        dgv = new DataGridView();
        comboBox2 = new ComboBox();
        label2 = new Label();
        label5 = new Label();
        txt_PrjSch = new TextBox();
        txt_ItemSch = new TextBox();
        label6 = new Label();
        txt_SerialString = new TextBox();
        P3 = new Panel();
        btn_Back = new Style.CustomButton();
        btn_New = new Style.CustomButton();
        PP.SuspendLayout();
        P1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)dgv).BeginInit();
        P3.SuspendLayout();
        SuspendLayout();
        PP.BackColor = Color.White;
        PP.Controls.Add(P3);
        PP.Controls.Add(LLL);
        PP.Controls.Add(btn_Back);
        PP.Controls.Add(btn_New);
        PP.Controls.Add(P1);
        PP.Location = new Point(0, 0);
        PP.Name = "PP";
        PP.Size = new Size(890, 567);
        PP.TabIndex = 0;
        LLL.Location = new Point(345, 9);
        LLL.Name = "LLL";
        LLL.Size = new Size(180, 24);
        LLL.TabIndex = 7;
        LLL.Text = "أوامر الصيانة";
        LLL.TextAlign = ContentAlignment.BottomCenter;
        P1.Controls.Add(lbl_PrjId);
        P1.Controls.Add(lbl_ItemId);
        P1.Controls.Add(label4);
        P1.Controls.Add(label3);
        P1.Controls.Add(ToDateTime);
        P1.Controls.Add(FromDateTime);
        P1.Controls.Add(label1);
        P1.Controls.Add(comboBox1);
        P1.Controls.Add(dgv);
        P1.Controls.Add(comboBox2);
        P1.Controls.Add(label2);
        P1.Controls.Add(label5);
        P1.Controls.Add(txt_PrjSch);
        P1.Controls.Add(txt_ItemSch);
        P1.Location = new Point(20, 20);
        P1.Name = "P1";
        P1.Size = new Size(850, 448);
        P1.TabIndex = 0;
        P1.VisibleChanged += new EventHandler(P1_VisibleChanged);
        lbl_PrjId.AutoSize = true;
        lbl_PrjId.Location = new Point(487, 20);
        lbl_PrjId.Name = "lbl_PrjId";
        lbl_PrjId.Size = new Size(13, 13);
        lbl_PrjId.TabIndex = 24;
        lbl_PrjId.Text = "0";
        lbl_PrjId.Visible = false;
        lbl_PrjId.TextChanged += new EventHandler(lbl_ItemId_TextChanged);
        lbl_ItemId.Location = new Point(339, 34);
        lbl_ItemId.Name = "lbl_ItemId";
        lbl_ItemId.Size = new Size(81, 20);
        lbl_ItemId.TabIndex = 23;
        lbl_ItemId.TextAlign = ContentAlignment.BottomLeft;
        lbl_ItemId.Visible = false;
        lbl_ItemId.TextChanged += new EventHandler(lbl_ItemId_TextChanged);
        label4.Location = new Point(70, 33);
        label4.Name = "label4";
        label4.RightToLeft = RightToLeft.Yes;
        label4.Size = new Size(100, 20);
        label4.TabIndex = 20;
        label4.Text = "إلى تاريخ";
        label4.TextAlign = ContentAlignment.BottomLeft;
        label4.Visible = false;
        label3.Location = new Point(213, 35);
        label3.Name = "label3";
        label3.RightToLeft = RightToLeft.Yes;
        label3.Size = new Size(100, 20);
        label3.TabIndex = 19;
        label3.Text = "من تاريخ";
        label3.TextAlign = ContentAlignment.BottomLeft;
        label3.Visible = false;
        ToDateTime.CustomFormat = "yyyy-MM-dd";
        ToDateTime.Format = DateTimePickerFormat.Custom;
        ToDateTime.Location = new Point(40, 54);
        ToDateTime.Name = "ToDateTime";
        ToDateTime.Size = new Size(127, 20);
        ToDateTime.TabIndex = 17;
        ToDateTime.Visible = false;
        ToDateTime.ValueChanged += new EventHandler(lbl_ItemId_TextChanged);
        FromDateTime.CustomFormat = "yyyy-MM-dd";
        FromDateTime.Format = DateTimePickerFormat.Custom;
        FromDateTime.Location = new Point(185, 56);
        FromDateTime.Name = "FromDateTime";
        FromDateTime.Size = new Size(127, 20);
        FromDateTime.TabIndex = 16;
        FromDateTime.Visible = false;
        FromDateTime.ValueChanged += new EventHandler(lbl_ItemId_TextChanged);
        label1.Location = new Point(696, 36);
        label1.Name = "label1";
        label1.RightToLeft = RightToLeft.Yes;
        label1.Size = new Size(100, 20);
        label1.TabIndex = 13;
        label1.Text = "حالة الصيانة";
        label1.TextAlign = ContentAlignment.BottomLeft;
        comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox1.FlatStyle = FlatStyle.Flat;
        comboBox1.FormattingEnabled = true;
        comboBox1.Items.AddRange(new object[2] { "مفتوح", "مغلق" });
        comboBox1.Location = new Point(675, 57);
        comboBox1.Name = "comboBox1";
        comboBox1.Size = new Size(120, 21);
        comboBox1.TabIndex = 12;
        comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);
        dgv.AllowUserToAddRows = false;
        dgv.AllowUserToDeleteRows = false;
        dgv.BackgroundColor = Color.White;
        dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dgv.GridColor = Color.FromArgb(255, 128, 128);
        dgv.Location = new Point(40, 101);
        dgv.Name = "dgv";
        dgv.ReadOnly = true;
        dgv.RowTemplate.Height = 26;
        dgv.Size = new Size(771, 312);
        dgv.TabIndex = 11;
        dgv.CellDoubleClick += new DataGridViewCellEventHandler(dgv_CellDoubleClick);
        dgv.CellMouseDown += new DataGridViewCellMouseEventHandler(dgv_CellMouseDown);
        comboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
        comboBox2.FlatStyle = FlatStyle.Flat;
        comboBox2.FormattingEnabled = true;
        comboBox2.Items.AddRange(new object[2] { "السيارة", "المشروع" });
        comboBox2.Location = new Point(538, 57);
        comboBox2.Name = "comboBox2";
        comboBox2.Size = new Size(121, 21);
        comboBox2.TabIndex = 15;
        comboBox2.Visible = false;
        comboBox2.SelectedIndexChanged += new EventHandler(comboBox2_SelectedIndexChanged);
        label2.Location = new Point(560, 36);
        label2.Name = "label2";
        label2.RightToLeft = RightToLeft.Yes;
        label2.Size = new Size(100, 20);
        label2.TabIndex = 18;
        label2.Text = "بحث في";
        label2.TextAlign = ContentAlignment.BottomLeft;
        label2.Visible = false;
        label5.Location = new Point(425, 36);
        label5.Name = "label5";
        label5.RightToLeft = RightToLeft.Yes;
        label5.Size = new Size(100, 20);
        label5.TabIndex = 21;
        label5.Text = "السيارة";
        label5.TextAlign = ContentAlignment.BottomLeft;
        label5.Visible = false;
        txt_PrjSch.Location = new Point(341, 56);
        txt_PrjSch.Name = "txt_PrjSch";
        txt_PrjSch.Size = new Size(183, 20);
        txt_PrjSch.TabIndex = 22;
        txt_PrjSch.Visible = false;
        txt_ItemSch.Location = new Point(341, 56);
        txt_ItemSch.Name = "txt_ItemSch";
        txt_ItemSch.Size = new Size(183, 20);
        txt_ItemSch.TabIndex = 14;
        txt_ItemSch.Visible = false;
        label6.Location = new Point(17, 3);
        label6.Name = "label6";
        label6.Size = new Size(223, 20);
        label6.TabIndex = 8;
        label6.Text = "كلمة البحث";
        label6.TextAlign = ContentAlignment.BottomCenter;
        txt_SerialString.BorderStyle = BorderStyle.FixedSingle;
        txt_SerialString.Location = new Point(20, 26);
        txt_SerialString.Name = "txt_SerialString";
        txt_SerialString.Size = new Size(220, 20);
        txt_SerialString.TabIndex = 8;
        txt_SerialString.KeyPress += new KeyPressEventHandler(txt_SerialString_KeyPress);
        P3.Controls.Add(txt_SerialString);
        P3.Controls.Add(label6);
        P3.Location = new Point(20, 488);
        P3.Name = "P3";
        P3.Size = new Size(260, 60);
        P3.TabIndex = 8;
        btn_Back.BackColor = Color.FromArgb(0, 0, 0);
        btn_Back.color = 1;
        btn_Back.Enable = true;
        btn_Back.Icon = Properties.Resources.FunBack;
        btn_Back.labelText = "رجوع";
        btn_Back.Location = new Point(730, 488);
        btn_Back.Name = "btn_Back";
        btn_Back.Size = new Size(60, 60);
        btn_Back.TabIndex = 6;
        btn_Back.Click += new EventHandler(btn_Back_Click);
        btn_New.BackColor = Color.FromArgb(0, 0, 0);
        btn_New.color = 1;
        btn_New.Enable = true;
        btn_New.Icon = Properties.Resources.FunNew;
        btn_New.labelText = "جديد";
        btn_New.Location = new Point(810, 488);
        btn_New.Name = "btn_New";
        btn_New.Size = new Size(60, 60);
        btn_New.TabIndex = 5;
        btn_New.Click += new EventHandler(btn_New_Click);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(919, 611);
        base.Controls.Add(PP);
        base.Name = "MaintenanceAllCar";
        Text = "MaintenanceAllNew";
        PP.ResumeLayout(false);
        P1.ResumeLayout(false);
        P1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)dgv).EndInit();
        P3.ResumeLayout(false);
        P3.PerformLayout();
        ResumeLayout(false);
    }
}
