using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.Reporting.WinForms;
using System.IO.Compression;
using Newtonsoft.Json;
using System.Net.Http;
using Ionic.Zip;
using System.Text.Json;
using System.Drawing.Printing;
using System.Drawing;

namespace SelveLor.Orders
{
    public partial class OrdersAll : Form
    {
        #region Designer
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Report_InvoiceAll = new Microsoft.Reporting.WinForms.ReportViewer();
            this.PP = new Panel();
            this.Panel_Search = new Panel();
            this.LitemStr = new System.Windows.Forms.Label();
            this.panel1 = new Panel();
            this.lbl_OutDateState = new Label();
            this.cmb_OutDateState = new ComboBox();
            this.txt_PlaceStr = new TextBox();
            this.lbl_placeid = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.cbox_ShowZeroInvoices = new System.Windows.Forms.CheckBox();
            this.txt_itemStr = new System.Windows.Forms.TextBox();
            this.Pic_Image = new PictureBox();
            this.lbl_ProjectId = new System.Windows.Forms.Label();
            this.lbl_ItemId = new System.Windows.Forms.Label();
            this.lbl_UserId = new System.Windows.Forms.Label();
            this.lbl_AccId = new System.Windows.Forms.Label();
            this.btn_Filter = new System.Windows.Forms.Button();
            this.tbProjectName = new System.Windows.Forms.TextBox();
            this.txt_manualId = new System.Windows.Forms.TextBox();
            this.LManualId = new System.Windows.Forms.Label();
            this.txt_UserString = new System.Windows.Forms.TextBox();
            this.txt_AccStr = new System.Windows.Forms.TextBox();
            this.LAccountName = new System.Windows.Forms.Label();
            this.LProjectName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Panel_Print = new Panel();
            this.Close = new PictureBox();
            this.btn_PrintDet4 = new System.Windows.Forms.Button();
            this.btn_PrintDet21 = new System.Windows.Forms.Button();
            this.btn_PrintDet22 = new System.Windows.Forms.Button();
            this.btn_PrintDet1 = new System.Windows.Forms.Button();
            this.btn_PrintAll = new System.Windows.Forms.Button();
            this.btn_PrintAll1 = new System.Windows.Forms.Button();
            this.btn_PrintAll2 = new System.Windows.Forms.Button();
            this.btn_PrintDet3 = new System.Windows.Forms.Button();
            this.btn_PrintDet2 = new System.Windows.Forms.Button();
            this.P1 = new Panel();
            this.cmb_sorttype = new ComboBox();
            this.cmb_sort = new ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btn_Close = new System.Windows.Forms.Button();
            this.btn_PrintDet31 = new System.Windows.Forms.Button();
            this.btn_PrintDet32 = new System.Windows.Forms.Button();
            this.txt_AccountStr = new TextBox();
            this.lbl_detAccID = new System.Windows.Forms.Label();
            this.txt_ItemStringSearch = new System.Windows.Forms.TextBox();
            this.lbl_ItemStringId = new System.Windows.Forms.Label();
            this.btn_SMS = new SelveLor.Style.CustomButton();
            this.SAVECLK = new System.Windows.Forms.Button();
            this.PRINTCLK = new System.Windows.Forms.Button();
            this.btn_Back = new SelveLor.Style.CustomButton();
            this.btn_Print = new SelveLor.Style.CustomButton();
            this.btn_Search = new SelveLor.Style.CustomButton();
            this.btn_Sell = new SelveLor.Style.CustomButton();
            this.btn_Buy = new SelveLor.Style.CustomButton();
            this.Title = new System.Windows.Forms.Label();
            this.Pup = new Panel();
            this.LDate2 = new System.Windows.Forms.Label();
            this.LDate1 = new System.Windows.Forms.Label();
            this.cmb_ShowType = new ComboBox();
            this.cmb_status = new System.Windows.Forms.ComboBox();
            this.date1 = new DateTimePicker();
            this.date2 = new DateTimePicker();
            this.lblResource = new System.Windows.Forms.Label();
            this.cmb_Stores = new ComboBox();
            this.tbResource = new System.Windows.Forms.TextBox();
            this.lbl_status = new System.Windows.Forms.Label();
            this.lbl_stores = new System.Windows.Forms.Label();
            this.LResource = new System.Windows.Forms.Label();
            this.btn_Sure = new SelveLor.Style.CustomButton();
            this.PMid = new Panel();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.P_Gaz_Inbox = new Panel();
            this.btn_OK = new System.Windows.Forms.Button();
            this.txt_Box2 = new System.Windows.Forms.TextBox();
            this.txt_Box1 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.PInfo = new Panel();
            this.sellTot = new System.Windows.Forms.TextBox();
            this.ready = new System.Windows.Forms.TextBox();
            this.total = new System.Windows.Forms.TextBox();
            this.buyTot = new System.Windows.Forms.TextBox();
            this.lblTotalOrders = new System.Windows.Forms.Label();
            this.lblSellTot = new System.Windows.Forms.Label();
            this.lblBuyTot = new System.Windows.Forms.Label();
            this.lblReadyOrders = new System.Windows.Forms.Label();
            this.SMSTimer = new System.Windows.Forms.Timer(this.components);
            this.PP.SuspendLayout();
            this.Panel_Search.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Image)).BeginInit();
            this.Panel_Print.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Close)).BeginInit();
            this.P1.SuspendLayout();
            this.Pup.SuspendLayout();
            this.PMid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.P_Gaz_Inbox.SuspendLayout();
            this.PInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // Report_InvoiceAll
            // 
            this.Report_InvoiceAll.Location = new System.Drawing.Point(27, 25);
            this.Report_InvoiceAll.Margin = new System.Windows.Forms.Padding(4);
            this.Report_InvoiceAll.Name = "Report_InvoiceAll";
            this.Report_InvoiceAll.ServerReport.BearerToken = null;
            this.Report_InvoiceAll.Size = new System.Drawing.Size(527, 302);
            this.Report_InvoiceAll.TabIndex = 22;
            this.Report_InvoiceAll.Visible = false;
            this.Report_InvoiceAll.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // PP
            // 
            this.PP.AccessibleDescription = "OrdersAll";
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.Panel_Search);
            this.PP.Controls.Add(this.Panel_Print);
            this.PP.Controls.Add(this.P1);
            this.PP.Controls.Add(this.btn_SMS);
            this.PP.Controls.Add(this.SAVECLK);
            this.PP.Controls.Add(this.PRINTCLK);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.btn_Print);
            this.PP.Controls.Add(this.btn_Search);
            this.PP.Controls.Add(this.btn_Sell);
            this.PP.Controls.Add(this.btn_Buy);
            this.PP.Controls.Add(this.Title);
            this.PP.Controls.Add(this.Pup);
            this.PP.Controls.Add(this.btn_Sure);
            this.PP.Controls.Add(this.PMid);
            this.PP.Controls.Add(this.P_Gaz_Inbox);
            this.PP.Controls.Add(this.Report_InvoiceAll);
            this.PP.Controls.Add(this.PInfo);
            this.PP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Margin = new System.Windows.Forms.Padding(0);
            this.PP.Name = "PP";
            this.PP.Size = new System.Drawing.Size(1187, 698);
            this.PP.TabIndex = 6;
            this.PP.VisibleChanged += new System.EventHandler(this.PP_VisibleChanged);
            this.PP.Paint += new System.Windows.Forms.PaintEventHandler(this.PP_Paint);
            this.PP.Resize += new System.EventHandler(this.PP_Resize);
            // 
            // Panel_Search
            // 
            this.Panel_Search.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel_Search.Controls.Add(this.LitemStr);
            this.Panel_Search.Controls.Add(this.panel1);
            this.Panel_Search.Controls.Add(this.cbox_ShowZeroInvoices);
            this.Panel_Search.Controls.Add(this.txt_itemStr);
            this.Panel_Search.Controls.Add(this.Pic_Image);
            this.Panel_Search.Controls.Add(this.lbl_ProjectId);
            this.Panel_Search.Controls.Add(this.lbl_ItemId);
            this.Panel_Search.Controls.Add(this.lbl_UserId);
            this.Panel_Search.Controls.Add(this.lbl_AccId);
            this.Panel_Search.Controls.Add(this.btn_Filter);
            this.Panel_Search.Controls.Add(this.tbProjectName);
            this.Panel_Search.Controls.Add(this.txt_manualId);
            this.Panel_Search.Controls.Add(this.LManualId);
            this.Panel_Search.Controls.Add(this.txt_UserString);
            this.Panel_Search.Controls.Add(this.txt_AccStr);
            this.Panel_Search.Controls.Add(this.LAccountName);
            this.Panel_Search.Controls.Add(this.LProjectName);
            this.Panel_Search.Controls.Add(this.label1);
            this.Panel_Search.Location = new System.Drawing.Point(704, 28);
            this.Panel_Search.Margin = new System.Windows.Forms.Padding(4);
            this.Panel_Search.Name = "Panel_Search";
            this.Panel_Search.Size = new System.Drawing.Size(337, 568);
            this.Panel_Search.TabIndex = 2;
            this.Panel_Search.Visible = false;
            // 
            // LitemStr
            // 
            this.LitemStr.Location = new System.Drawing.Point(48, 343);
            this.LitemStr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LitemStr.Name = "LitemStr";
            this.LitemStr.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LitemStr.Size = new System.Drawing.Size(257, 25);
            this.LitemStr.TabIndex = 30;
            this.LitemStr.Text = "الصنف";
            this.LitemStr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbl_OutDateState);
            this.panel1.Controls.Add(this.cmb_OutDateState);
            this.panel1.Controls.Add(this.txt_PlaceStr);
            this.panel1.Controls.Add(this.lbl_placeid);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Location = new System.Drawing.Point(47, 199);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(255, 137);
            this.panel1.TabIndex = 32;
            // 
            // lbl_OutDateState
            // 
            this.lbl_OutDateState.Location = new System.Drawing.Point(4, 73);
            this.lbl_OutDateState.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_OutDateState.Name = "lbl_OutDateState";
            this.lbl_OutDateState.Size = new System.Drawing.Size(248, 25);
            this.lbl_OutDateState.TabIndex = 119;
            this.lbl_OutDateState.Text = "حالة التاريخ";
            this.lbl_OutDateState.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmb_OutDateState
            // 
            this.cmb_OutDateState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_OutDateState.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_OutDateState.FormattingEnabled = true;
            this.cmb_OutDateState.Location = new System.Drawing.Point(4, 102);
            this.cmb_OutDateState.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_OutDateState.Name = "cmb_OutDateState";
            this.cmb_OutDateState.Size = new System.Drawing.Size(247, 24);
            this.cmb_OutDateState.TabIndex = 118;
            this.cmb_OutDateState.SelectedValueChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // txt_PlaceStr
            // 
            this.txt_PlaceStr.Location = new System.Drawing.Point(0, 31);
            this.txt_PlaceStr.Margin = new System.Windows.Forms.Padding(4);
            this.txt_PlaceStr.Name = "txt_PlaceStr";
            this.txt_PlaceStr.Size = new System.Drawing.Size(253, 22);
            this.txt_PlaceStr.TabIndex = 32;
            // 
            // lbl_placeid
            // 
            this.lbl_placeid.Location = new System.Drawing.Point(4, 5);
            this.lbl_placeid.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_placeid.Name = "lbl_placeid";
            this.lbl_placeid.Size = new System.Drawing.Size(105, 22);
            this.lbl_placeid.TabIndex = 31;
            this.lbl_placeid.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_placeid.TextChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(0, 2);
            this.label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label7.Name = "label7";
            this.label7.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label7.Size = new System.Drawing.Size(257, 25);
            this.label7.TabIndex = 33;
            this.label7.Text = "المنطقة";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbox_ShowZeroInvoices
            // 
            this.cbox_ShowZeroInvoices.Location = new System.Drawing.Point(44, 460);
            this.cbox_ShowZeroInvoices.Margin = new System.Windows.Forms.Padding(4);
            this.cbox_ShowZeroInvoices.Name = "cbox_ShowZeroInvoices";
            this.cbox_ShowZeroInvoices.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbox_ShowZeroInvoices.Size = new System.Drawing.Size(255, 30);
            this.cbox_ShowZeroInvoices.TabIndex = 31;
            this.cbox_ShowZeroInvoices.Text = "اظهار الفواتير الصفرية";
            this.cbox_ShowZeroInvoices.UseVisualStyleBackColor = true;
            // 
            // txt_itemStr
            // 
            this.txt_itemStr.Location = new System.Drawing.Point(48, 372);
            this.txt_itemStr.Margin = new System.Windows.Forms.Padding(4);
            this.txt_itemStr.Name = "txt_itemStr";
            this.txt_itemStr.Size = new System.Drawing.Size(253, 22);
            this.txt_itemStr.TabIndex = 20;
            this.txt_itemStr.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_manualId_KeyPress);
            // 
            // Pic_Image
            // 
            this.Pic_Image.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_Image.Location = new System.Drawing.Point(4, 4);
            this.Pic_Image.Margin = new System.Windows.Forms.Padding(4);
            this.Pic_Image.Name = "Pic_Image";
            this.Pic_Image.Size = new System.Drawing.Size(33, 31);
            this.Pic_Image.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Pic_Image.TabIndex = 29;
            this.Pic_Image.TabStop = false;
            this.Pic_Image.Click += new System.EventHandler(this.Pic_Image_Click);
            // 
            // lbl_ProjectId
            // 
            this.lbl_ProjectId.Location = new System.Drawing.Point(45, 138);
            this.lbl_ProjectId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ProjectId.Name = "lbl_ProjectId";
            this.lbl_ProjectId.Size = new System.Drawing.Size(133, 22);
            this.lbl_ProjectId.TabIndex = 28;
            this.lbl_ProjectId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_ProjectId.TextChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // lbl_ItemId
            // 
            this.lbl_ItemId.Location = new System.Drawing.Point(47, 348);
            this.lbl_ItemId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ItemId.Name = "lbl_ItemId";
            this.lbl_ItemId.Size = new System.Drawing.Size(109, 22);
            this.lbl_ItemId.TabIndex = 19;
            this.lbl_ItemId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_ItemId.TextChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // lbl_UserId
            // 
            this.lbl_UserId.Location = new System.Drawing.Point(49, 400);
            this.lbl_UserId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_UserId.Name = "lbl_UserId";
            this.lbl_UserId.Size = new System.Drawing.Size(105, 22);
            this.lbl_UserId.TabIndex = 19;
            this.lbl_UserId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_UserId.TextChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // lbl_AccId
            // 
            this.lbl_AccId.Location = new System.Drawing.Point(48, 71);
            this.lbl_AccId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_AccId.Name = "lbl_AccId";
            this.lbl_AccId.Size = new System.Drawing.Size(105, 22);
            this.lbl_AccId.TabIndex = 19;
            this.lbl_AccId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl_AccId.TextChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // btn_Filter
            // 
            this.btn_Filter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Filter.Location = new System.Drawing.Point(47, 492);
            this.btn_Filter.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Filter.Name = "btn_Filter";
            this.btn_Filter.Size = new System.Drawing.Size(255, 43);
            this.btn_Filter.TabIndex = 27;
            this.btn_Filter.Text = "بحث";
            this.btn_Filter.UseVisualStyleBackColor = true;
            this.btn_Filter.Click += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // tbProjectName
            // 
            this.tbProjectName.Location = new System.Drawing.Point(49, 160);
            this.tbProjectName.Margin = new System.Windows.Forms.Padding(4);
            this.tbProjectName.Name = "tbProjectName";
            this.tbProjectName.Size = new System.Drawing.Size(253, 22);
            this.tbProjectName.TabIndex = 19;
            // 
            // txt_manualId
            // 
            this.txt_manualId.Location = new System.Drawing.Point(47, 37);
            this.txt_manualId.Margin = new System.Windows.Forms.Padding(4);
            this.txt_manualId.Name = "txt_manualId";
            this.txt_manualId.Size = new System.Drawing.Size(253, 22);
            this.txt_manualId.TabIndex = 17;
            this.txt_manualId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_manualId_KeyPress);
            // 
            // LManualId
            // 
            this.LManualId.Location = new System.Drawing.Point(55, 12);
            this.LManualId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LManualId.Name = "LManualId";
            this.LManualId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LManualId.Size = new System.Drawing.Size(251, 21);
            this.LManualId.TabIndex = 24;
            this.LManualId.Text = "الرقم اليدوي";
            this.LManualId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txt_UserString
            // 
            this.txt_UserString.Location = new System.Drawing.Point(47, 426);
            this.txt_UserString.Margin = new System.Windows.Forms.Padding(4);
            this.txt_UserString.Name = "txt_UserString";
            this.txt_UserString.Size = new System.Drawing.Size(253, 22);
            this.txt_UserString.TabIndex = 18;
            this.txt_UserString.Tag = "";
            // 
            // txt_AccStr
            // 
            this.txt_AccStr.Location = new System.Drawing.Point(45, 96);
            this.txt_AccStr.Margin = new System.Windows.Forms.Padding(4);
            this.txt_AccStr.Name = "txt_AccStr";
            this.txt_AccStr.Size = new System.Drawing.Size(253, 22);
            this.txt_AccStr.TabIndex = 18;
            this.txt_AccStr.Tag = "";
            // 
            // LAccountName
            // 
            this.LAccountName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LAccountName.Location = new System.Drawing.Point(47, 71);
            this.LAccountName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LAccountName.Name = "LAccountName";
            this.LAccountName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LAccountName.Size = new System.Drawing.Size(257, 21);
            this.LAccountName.TabIndex = 17;
            this.LAccountName.Text = "اسم الحساب";
            this.LAccountName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LAccountName.Click += new System.EventHandler(this.LAccountName_Click);
            // 
            // LProjectName
            // 
            this.LProjectName.Location = new System.Drawing.Point(49, 132);
            this.LProjectName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LProjectName.Name = "LProjectName";
            this.LProjectName.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LProjectName.Size = new System.Drawing.Size(255, 26);
            this.LProjectName.TabIndex = 26;
            this.LProjectName.Text = "المشروع";
            this.LProjectName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(47, 401);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label1.Size = new System.Drawing.Size(259, 21);
            this.label1.TabIndex = 17;
            this.label1.Text = "اسم المستخدم";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Panel_Print
            // 
            this.Panel_Print.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel_Print.Controls.Add(this.Close);
            this.Panel_Print.Controls.Add(this.btn_PrintDet4);
            this.Panel_Print.Controls.Add(this.btn_PrintDet21);
            this.Panel_Print.Controls.Add(this.btn_PrintDet22);
            this.Panel_Print.Controls.Add(this.btn_PrintDet1);
            this.Panel_Print.Controls.Add(this.btn_PrintAll);
            this.Panel_Print.Controls.Add(this.btn_PrintAll1);
            this.Panel_Print.Controls.Add(this.btn_PrintAll2);
            this.Panel_Print.Controls.Add(this.btn_PrintDet3);
            this.Panel_Print.Controls.Add(this.btn_PrintDet2);
            this.Panel_Print.Location = new System.Drawing.Point(709, 309);
            this.Panel_Print.Margin = new System.Windows.Forms.Padding(4);
            this.Panel_Print.Name = "Panel_Print";
            this.Panel_Print.Size = new System.Drawing.Size(290, 264);
            this.Panel_Print.TabIndex = 11;
            this.Panel_Print.Visible = false;
            // 
            // Close
            // 
            this.Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Close.Location = new System.Drawing.Point(4, 4);
            this.Close.Margin = new System.Windows.Forms.Padding(4);
            this.Close.Name = "Close";
            this.Close.Size = new System.Drawing.Size(33, 31);
            this.Close.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Close.TabIndex = 2;
            this.Close.TabStop = false;
            this.Close.Click += new System.EventHandler(this.Close_Click);
            // 
            // btn_PrintDet4
            // 
            this.btn_PrintDet4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet4.Location = new System.Drawing.Point(43, 212);
            this.btn_PrintDet4.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet4.Name = "btn_PrintDet4";
            this.btn_PrintDet4.Size = new System.Drawing.Size(204, 37);
            this.btn_PrintDet4.TabIndex = 1;
            this.btn_PrintDet4.Text = "تقرير تفصيلي4";
            this.btn_PrintDet4.UseVisualStyleBackColor = true;
            this.btn_PrintDet4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_PrintDet4_MouseDown);
            // 
            // btn_PrintDet21
            // 
            this.btn_PrintDet21.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet21.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet21.Location = new System.Drawing.Point(159, 123);
            this.btn_PrintDet21.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet21.Name = "btn_PrintDet21";
            this.btn_PrintDet21.Size = new System.Drawing.Size(88, 37);
            this.btn_PrintDet21.TabIndex = 1;
            this.btn_PrintDet21.Text = "عادي";
            this.btn_PrintDet21.UseVisualStyleBackColor = true;
            this.btn_PrintDet21.Click += new System.EventHandler(this.btn_PrintDet21_Click);
            // 
            // btn_PrintDet22
            // 
            this.btn_PrintDet22.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet22.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet22.Location = new System.Drawing.Point(43, 123);
            this.btn_PrintDet22.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet22.Name = "btn_PrintDet22";
            this.btn_PrintDet22.Size = new System.Drawing.Size(88, 37);
            this.btn_PrintDet22.TabIndex = 1;
            this.btn_PrintDet22.Text = "حرارية";
            this.btn_PrintDet22.UseVisualStyleBackColor = true;
            this.btn_PrintDet22.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_PrintDet22_MouseDown);
            // 
            // btn_PrintDet1
            // 
            this.btn_PrintDet1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet1.Location = new System.Drawing.Point(43, 79);
            this.btn_PrintDet1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet1.Name = "btn_PrintDet1";
            this.btn_PrintDet1.Size = new System.Drawing.Size(204, 37);
            this.btn_PrintDet1.TabIndex = 1;
            this.btn_PrintDet1.Text = "تقرير تفصيلي1";
            this.btn_PrintDet1.UseVisualStyleBackColor = true;
            this.btn_PrintDet1.Click += new System.EventHandler(this.btn_PrintDet1_Click);
            // 
            // btn_PrintAll
            // 
            this.btn_PrintAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintAll.Location = new System.Drawing.Point(41, 33);
            this.btn_PrintAll.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintAll.Name = "btn_PrintAll";
            this.btn_PrintAll.Size = new System.Drawing.Size(204, 37);
            this.btn_PrintAll.TabIndex = 0;
            this.btn_PrintAll.Text = "تقرير إجمالي";
            this.btn_PrintAll.UseVisualStyleBackColor = true;
            this.btn_PrintAll.Click += new System.EventHandler(this.btn_PrintAll_Click);
            // 
            // btn_PrintAll1
            // 
            this.btn_PrintAll1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintAll1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintAll1.Location = new System.Drawing.Point(144, 33);
            this.btn_PrintAll1.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintAll1.Name = "btn_PrintAll1";
            this.btn_PrintAll1.Size = new System.Drawing.Size(101, 37);
            this.btn_PrintAll1.TabIndex = 0;
            this.btn_PrintAll1.Text = "عادي";
            this.btn_PrintAll1.UseVisualStyleBackColor = true;
            this.btn_PrintAll1.Click += new System.EventHandler(this.btn_PrintAll1_Click);
            // 
            // btn_PrintAll2
            // 
            this.btn_PrintAll2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintAll2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintAll2.Location = new System.Drawing.Point(43, 33);
            this.btn_PrintAll2.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintAll2.Name = "btn_PrintAll2";
            this.btn_PrintAll2.Size = new System.Drawing.Size(100, 37);
            this.btn_PrintAll2.TabIndex = 0;
            this.btn_PrintAll2.Text = "حراري";
            this.btn_PrintAll2.UseVisualStyleBackColor = true;
            this.btn_PrintAll2.Click += new System.EventHandler(this.btn_PrintAll2_Click);
            // 
            // btn_PrintDet3
            // 
            this.btn_PrintDet3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet3.Location = new System.Drawing.Point(43, 167);
            this.btn_PrintDet3.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet3.Name = "btn_PrintDet3";
            this.btn_PrintDet3.Size = new System.Drawing.Size(204, 37);
            this.btn_PrintDet3.TabIndex = 1;
            this.btn_PrintDet3.Text = "تقرير تفصيلي3";
            this.btn_PrintDet3.UseVisualStyleBackColor = true;
            this.btn_PrintDet3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_PrintDet3_MouseDown);
            // 
            // btn_PrintDet2
            // 
            this.btn_PrintDet2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet2.Location = new System.Drawing.Point(43, 123);
            this.btn_PrintDet2.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet2.Name = "btn_PrintDet2";
            this.btn_PrintDet2.Size = new System.Drawing.Size(204, 37);
            this.btn_PrintDet2.TabIndex = 1;
            this.btn_PrintDet2.Text = "تقرير تفصيلي2";
            this.btn_PrintDet2.UseVisualStyleBackColor = true;
            this.btn_PrintDet2.Click += new System.EventHandler(this.btn_PrintDet2_Click);
            // 
            // P1
            // 
            this.P1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P1.Controls.Add(this.cmb_sorttype);
            this.P1.Controls.Add(this.cmb_sort);
            this.P1.Controls.Add(this.label6);
            this.P1.Controls.Add(this.label5);
            this.P1.Controls.Add(this.btn_Close);
            this.P1.Controls.Add(this.btn_PrintDet31);
            this.P1.Controls.Add(this.btn_PrintDet32);
            this.P1.Controls.Add(this.txt_AccountStr);
            this.P1.Controls.Add(this.lbl_detAccID);
            this.P1.Controls.Add(this.txt_ItemStringSearch);
            this.P1.Controls.Add(this.lbl_ItemStringId);
            this.P1.Location = new System.Drawing.Point(27, 154);
            this.P1.Margin = new System.Windows.Forms.Padding(4);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(322, 306);
            this.P1.TabIndex = 7;
            this.P1.Visible = false;
            // 
            // cmb_sorttype
            // 
            this.cmb_sorttype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_sorttype.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_sorttype.FormattingEnabled = true;
            this.cmb_sorttype.Items.AddRange(new object[] {
            "تصاعدي",
            "تنازلي"});
            this.cmb_sorttype.Location = new System.Drawing.Point(31, 169);
            this.cmb_sorttype.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_sorttype.Name = "cmb_sorttype";
            this.cmb_sorttype.Size = new System.Drawing.Size(101, 24);
            this.cmb_sorttype.TabIndex = 2;
            // 
            // cmb_sort
            // 
            this.cmb_sort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_sort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_sort.FormattingEnabled = true;
            this.cmb_sort.Items.AddRange(new object[] {
            "الاسم",
            "الكمية",
            "المجموع"});
            this.cmb_sort.Location = new System.Drawing.Point(155, 169);
            this.cmb_sort.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_sort.Name = "cmb_sort";
            this.cmb_sort.Size = new System.Drawing.Size(135, 24);
            this.cmb_sort.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(141, 85);
            this.label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label6.Name = "label6";
            this.label6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label6.Size = new System.Drawing.Size(153, 28);
            this.label6.TabIndex = 24;
            this.label6.Text = "الفئة";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(141, 7);
            this.label5.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label5.Name = "label5";
            this.label5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label5.Size = new System.Drawing.Size(153, 28);
            this.label5.TabIndex = 24;
            this.label5.Text = "اسم الحساب";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btn_Close
            // 
            this.btn_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Close.Location = new System.Drawing.Point(32, 260);
            this.btn_Close.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(259, 37);
            this.btn_Close.TabIndex = 1;
            this.btn_Close.Text = "اغلاق";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            this.btn_Close.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btn_PrintDet3_MouseDown);
            // 
            // btn_PrintDet31
            // 
            this.btn_PrintDet31.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet31.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet31.Location = new System.Drawing.Point(169, 215);
            this.btn_PrintDet31.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet31.Name = "btn_PrintDet31";
            this.btn_PrintDet31.Size = new System.Drawing.Size(121, 37);
            this.btn_PrintDet31.TabIndex = 1;
            this.btn_PrintDet31.Text = "تفصيل";
            this.btn_PrintDet31.UseVisualStyleBackColor = true;
            this.btn_PrintDet31.Click += new System.EventHandler(this.btn_PrintDet31_Click);
            // 
            // btn_PrintDet32
            // 
            this.btn_PrintDet32.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_PrintDet32.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_PrintDet32.Location = new System.Drawing.Point(32, 215);
            this.btn_PrintDet32.Margin = new System.Windows.Forms.Padding(4);
            this.btn_PrintDet32.Name = "btn_PrintDet32";
            this.btn_PrintDet32.Size = new System.Drawing.Size(121, 37);
            this.btn_PrintDet32.TabIndex = 1;
            this.btn_PrintDet32.Text = "تجميع";
            this.btn_PrintDet32.UseVisualStyleBackColor = true;
            this.btn_PrintDet32.Click += new System.EventHandler(this.btn_PrintDet32_Click);
            // 
            // txt_AccountStr
            // 
            this.txt_AccountStr.Location = new System.Drawing.Point(32, 39);
            this.txt_AccountStr.Margin = new System.Windows.Forms.Padding(4);
            this.txt_AccountStr.Name = "txt_AccountStr";
            this.txt_AccountStr.Size = new System.Drawing.Size(257, 22);
            this.txt_AccountStr.TabIndex = 21;
            // 
            // lbl_detAccID
            // 
            this.lbl_detAccID.Location = new System.Drawing.Point(32, 10);
            this.lbl_detAccID.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_detAccID.Name = "lbl_detAccID";
            this.lbl_detAccID.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_detAccID.Size = new System.Drawing.Size(101, 28);
            this.lbl_detAccID.TabIndex = 23;
            this.lbl_detAccID.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txt_ItemStringSearch
            // 
            this.txt_ItemStringSearch.Location = new System.Drawing.Point(32, 117);
            this.txt_ItemStringSearch.Margin = new System.Windows.Forms.Padding(4);
            this.txt_ItemStringSearch.Name = "txt_ItemStringSearch";
            this.txt_ItemStringSearch.Size = new System.Drawing.Size(257, 22);
            this.txt_ItemStringSearch.TabIndex = 21;
            // 
            // lbl_ItemStringId
            // 
            this.lbl_ItemStringId.Location = new System.Drawing.Point(32, 87);
            this.lbl_ItemStringId.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_ItemStringId.Name = "lbl_ItemStringId";
            this.lbl_ItemStringId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_ItemStringId.Size = new System.Drawing.Size(101, 28);
            this.lbl_ItemStringId.TabIndex = 23;
            this.lbl_ItemStringId.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btn_SMS
            // 
            this.btn_SMS.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_SMS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_SMS.color = ((byte)(1));
            this.btn_SMS.Enable = true;
            this.btn_SMS.Icon = global::SelveLor.Properties.Resources.Send;
            this.btn_SMS.labelText = "رسالة";
            this.btn_SMS.Location = new System.Drawing.Point(653, 601);
            this.btn_SMS.Margin = new System.Windows.Forms.Padding(4);
            this.btn_SMS.Name = "btn_SMS";
            this.btn_SMS.Size = new System.Drawing.Size(80, 74);
            this.btn_SMS.TabIndex = 20;
            this.btn_SMS.Click += new System.EventHandler(this.btn_SMS_Click);
            // 
            // SAVECLK
            // 
            this.SAVECLK.Location = new System.Drawing.Point(0, 0);
            this.SAVECLK.Margin = new System.Windows.Forms.Padding(4);
            this.SAVECLK.Name = "SAVECLK";
            this.SAVECLK.Size = new System.Drawing.Size(0, 0);
            this.SAVECLK.TabIndex = 18;
            this.SAVECLK.UseVisualStyleBackColor = true;
            this.SAVECLK.Click += new System.EventHandler(this.SAVECLK_Click);
            // 
            // PRINTCLK
            // 
            this.PRINTCLK.Location = new System.Drawing.Point(0, 0);
            this.PRINTCLK.Margin = new System.Windows.Forms.Padding(4);
            this.PRINTCLK.Name = "PRINTCLK";
            this.PRINTCLK.Size = new System.Drawing.Size(0, 0);
            this.PRINTCLK.TabIndex = 17;
            this.PRINTCLK.UseVisualStyleBackColor = true;
            this.PRINTCLK.Click += new System.EventHandler(this.printFun);
            // 
            // btn_Back
            // 
            this.btn_Back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Back.color = ((byte)(1));
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = global::SelveLor.Properties.Resources.FunBack;
            this.btn_Back.labelText = "رجوع";
            this.btn_Back.Location = new System.Drawing.Point(547, 601);
            this.btn_Back.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(80, 74);
            this.btn_Back.TabIndex = 16;
            this.btn_Back.Click += new System.EventHandler(this.backFun);
            // 
            // btn_Print
            // 
            this.btn_Print.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Print.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Print.color = ((byte)(1));
            this.btn_Print.Enable = true;
            this.btn_Print.Icon = global::SelveLor.Properties.Resources.FunPrint;
            this.btn_Print.labelText = "طباعة";
            this.btn_Print.Location = new System.Drawing.Point(760, 601);
            this.btn_Print.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(80, 74);
            this.btn_Print.TabIndex = 15;
            this.btn_Print.Click += new System.EventHandler(this.printFun);
            // 
            // btn_Search
            // 
            this.btn_Search.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Search.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Search.color = ((byte)(1));
            this.btn_Search.Enable = true;
            this.btn_Search.Icon = global::SelveLor.Properties.Resources.FunSearch;
            this.btn_Search.labelText = "فلترة";
            this.btn_Search.Location = new System.Drawing.Point(867, 601);
            this.btn_Search.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Search.Name = "btn_Search";
            this.btn_Search.Size = new System.Drawing.Size(80, 74);
            this.btn_Search.TabIndex = 14;
            this.btn_Search.Click += new System.EventHandler(this.FunSearch);
            // 
            // btn_Sell
            // 
            this.btn_Sell.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Sell.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Sell.color = ((byte)(1));
            this.btn_Sell.Enable = true;
            this.btn_Sell.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_Sell.labelText = "بيع";
            this.btn_Sell.Location = new System.Drawing.Point(973, 601);
            this.btn_Sell.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Sell.Name = "btn_Sell";
            this.btn_Sell.Size = new System.Drawing.Size(80, 74);
            this.btn_Sell.TabIndex = 13;
            this.btn_Sell.Click += new System.EventHandler(this.addFunSell);
            // 
            // btn_Buy
            // 
            this.btn_Buy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Buy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Buy.color = ((byte)(1));
            this.btn_Buy.Enable = true;
            this.btn_Buy.Icon = global::SelveLor.Properties.Resources.FunNew;
            this.btn_Buy.labelText = "شراء";
            this.btn_Buy.Location = new System.Drawing.Point(1080, 601);
            this.btn_Buy.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Buy.Name = "btn_Buy";
            this.btn_Buy.Size = new System.Drawing.Size(80, 74);
            this.btn_Buy.TabIndex = 12;
            this.btn_Buy.Click += new System.EventHandler(this.addFunBuy);
            // 
            // Title
            // 
            this.Title.AutoSize = true;
            this.Title.Location = new System.Drawing.Point(583, 17);
            this.Title.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Title.Name = "Title";
            this.Title.Size = new System.Drawing.Size(45, 16);
            this.Title.TabIndex = 8;
            this.Title.Text = "الطلبيات";
            this.Title.Click += new System.EventHandler(this.Title_Click);
            // 
            // Pup
            // 
            this.Pup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Pup.Controls.Add(this.LDate2);
            this.Pup.Controls.Add(this.LDate1);
            this.Pup.Controls.Add(this.cmb_ShowType);
            this.Pup.Controls.Add(this.cmb_status);
            this.Pup.Controls.Add(this.date1);
            this.Pup.Controls.Add(this.date2);
            this.Pup.Controls.Add(this.lblResource);
            this.Pup.Controls.Add(this.cmb_Stores);
            this.Pup.Controls.Add(this.tbResource);
            this.Pup.Controls.Add(this.lbl_status);
            this.Pup.Controls.Add(this.lbl_stores);
            this.Pup.Controls.Add(this.LResource);
            this.Pup.Location = new System.Drawing.Point(27, 25);
            this.Pup.Margin = new System.Windows.Forms.Padding(4);
            this.Pup.Name = "Pup";
            this.Pup.Size = new System.Drawing.Size(1133, 117);
            this.Pup.TabIndex = 7;
            // 
            // LDate2
            // 
            this.LDate2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LDate2.Location = new System.Drawing.Point(319, 31);
            this.LDate2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LDate2.Name = "LDate2";
            this.LDate2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LDate2.Size = new System.Drawing.Size(233, 25);
            this.LDate2.TabIndex = 10;
            this.LDate2.Text = "تاريخ النهاية";
            this.LDate2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LDate2.Click += new System.EventHandler(this.LDate1_Click);
            // 
            // LDate1
            // 
            this.LDate1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.LDate1.Location = new System.Drawing.Point(580, 31);
            this.LDate1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LDate1.Name = "LDate1";
            this.LDate1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LDate1.Size = new System.Drawing.Size(233, 25);
            this.LDate1.TabIndex = 9;
            this.LDate1.Text = "تاريخ البداية";
            this.LDate1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LDate1.Click += new System.EventHandler(this.LDate1_Click);
            // 
            // cmb_ShowType
            // 
            this.cmb_ShowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_ShowType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_ShowType.FormattingEnabled = true;
            this.cmb_ShowType.Location = new System.Drawing.Point(855, 59);
            this.cmb_ShowType.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_ShowType.Name = "cmb_ShowType";
            this.cmb_ShowType.Size = new System.Drawing.Size(233, 24);
            this.cmb_ShowType.TabIndex = 6;
            this.cmb_ShowType.SelectedIndexChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // cmb_status
            // 
            this.cmb_status.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_status.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_status.FormattingEnabled = true;
            this.cmb_status.Location = new System.Drawing.Point(44, 59);
            this.cmb_status.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_status.Name = "cmb_status";
            this.cmb_status.Size = new System.Drawing.Size(253, 24);
            this.cmb_status.TabIndex = 117;
            this.cmb_status.Visible = false;
            this.cmb_status.SelectedValueChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // date1
            // 
            this.date1.CustomFormat = "yyyy-MM-dd hh:mm tt";
            this.date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date1.Location = new System.Drawing.Point(580, 60);
            this.date1.Margin = new System.Windows.Forms.Padding(4);
            this.date1.Name = "date1";
            this.date1.Size = new System.Drawing.Size(232, 22);
            this.date1.TabIndex = 1;
            this.date1.ValueChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // date2
            // 
            this.date2.CustomFormat = "yyyy-MM-dd hh:mm tt";
            this.date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.date2.Location = new System.Drawing.Point(319, 60);
            this.date2.Margin = new System.Windows.Forms.Padding(4);
            this.date2.Name = "date2";
            this.date2.Size = new System.Drawing.Size(232, 22);
            this.date2.TabIndex = 5;
            this.date2.ValueChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // lblResource
            // 
            this.lblResource.Location = new System.Drawing.Point(51, 31);
            this.lblResource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblResource.Name = "lblResource";
            this.lblResource.Size = new System.Drawing.Size(129, 22);
            this.lblResource.TabIndex = 22;
            this.lblResource.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblResource.Visible = false;
            this.lblResource.TextChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // cmb_Stores
            // 
            this.cmb_Stores.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Stores.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Stores.FormattingEnabled = true;
            this.cmb_Stores.Location = new System.Drawing.Point(44, 60);
            this.cmb_Stores.Margin = new System.Windows.Forms.Padding(4);
            this.cmb_Stores.Name = "cmb_Stores";
            this.cmb_Stores.Size = new System.Drawing.Size(252, 24);
            this.cmb_Stores.TabIndex = 24;
            this.cmb_Stores.SelectedIndexChanged += new System.EventHandler(this.showType_SelectedIndexChanged);
            // 
            // tbResource
            // 
            this.tbResource.Location = new System.Drawing.Point(44, 60);
            this.tbResource.Margin = new System.Windows.Forms.Padding(4);
            this.tbResource.Name = "tbResource";
            this.tbResource.Size = new System.Drawing.Size(252, 22);
            this.tbResource.TabIndex = 21;
            this.tbResource.Tag = "";
            this.tbResource.Visible = false;
            // 
            // lbl_status
            // 
            this.lbl_status.Location = new System.Drawing.Point(44, 33);
            this.lbl_status.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_status.Name = "lbl_status";
            this.lbl_status.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_status.Size = new System.Drawing.Size(257, 25);
            this.lbl_status.TabIndex = 36;
            this.lbl_status.Text = "الحالة";
            this.lbl_status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbl_status.Visible = false;
            // 
            // lbl_stores
            // 
            this.lbl_stores.Location = new System.Drawing.Point(44, 30);
            this.lbl_stores.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl_stores.Name = "lbl_stores";
            this.lbl_stores.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lbl_stores.Size = new System.Drawing.Size(253, 28);
            this.lbl_stores.TabIndex = 23;
            this.lbl_stores.Text = "المخزن";
            this.lbl_stores.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LResource
            // 
            this.LResource.Location = new System.Drawing.Point(44, 31);
            this.LResource.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.LResource.Name = "LResource";
            this.LResource.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.LResource.Size = new System.Drawing.Size(253, 25);
            this.LResource.TabIndex = 20;
            this.LResource.Text = "اسم الماكينة";
            this.LResource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.LResource.Visible = false;
            // 
            // btn_Sure
            // 
            this.btn_Sure.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_Sure.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btn_Sure.color = ((byte)(1));
            this.btn_Sure.Enable = true;
            this.btn_Sure.Icon = global::SelveLor.Properties.Resources.Process;
            this.btn_Sure.labelText = "تأكيد";
            this.btn_Sure.Location = new System.Drawing.Point(1080, 601);
            this.btn_Sure.Margin = new System.Windows.Forms.Padding(4);
            this.btn_Sure.Name = "btn_Sure";
            this.btn_Sure.Size = new System.Drawing.Size(80, 74);
            this.btn_Sure.TabIndex = 19;
            this.btn_Sure.Visible = false;
            this.btn_Sure.Click += new System.EventHandler(this.btn_Sure_Click);
            // 
            // PMid
            // 
            this.PMid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PMid.Controls.Add(this.dgv);
            this.PMid.Location = new System.Drawing.Point(27, 166);
            this.PMid.Margin = new System.Windows.Forms.Padding(4);
            this.PMid.Name = "PMid";
            this.PMid.Size = new System.Drawing.Size(1133, 409);
            this.PMid.TabIndex = 6;
            // 
            // dgv
            // 
            this.dgv.AllowUserToAddRows = false;
            this.dgv.AllowUserToDeleteRows = false;
            this.dgv.AllowUserToOrderColumns = true;
            this.dgv.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgv.BackgroundColor = System.Drawing.SystemColors.ButtonHighlight;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(5, 5);
            this.dgv.Margin = new System.Windows.Forms.Padding(4);
            this.dgv.Name = "dgv";
            this.dgv.ReadOnly = true;
            this.dgv.RowHeadersWidth = 51;
            this.dgv.RowTemplate.DividerHeight = 1;
            this.dgv.RowTemplate.Height = 26;
            this.dgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv.Size = new System.Drawing.Size(1124, 399);
            this.dgv.TabIndex = 1;
            this.dgv.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.allOrders_CellMouseDoubleClick);
            this.dgv.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvAllOrders_CellMouseDown);
            this.dgv.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgv_CellMouseUp);
            this.dgv.Sorted += new System.EventHandler(this.dgv_Sorted);
            // 
            // P_Gaz_Inbox
            // 
            this.P_Gaz_Inbox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.P_Gaz_Inbox.Controls.Add(this.btn_OK);
            this.P_Gaz_Inbox.Controls.Add(this.txt_Box2);
            this.P_Gaz_Inbox.Controls.Add(this.txt_Box1);
            this.P_Gaz_Inbox.Controls.Add(this.label4);
            this.P_Gaz_Inbox.Controls.Add(this.label3);
            this.P_Gaz_Inbox.Location = new System.Drawing.Point(704, 428);
            this.P_Gaz_Inbox.Margin = new System.Windows.Forms.Padding(4);
            this.P_Gaz_Inbox.Name = "P_Gaz_Inbox";
            this.P_Gaz_Inbox.Size = new System.Drawing.Size(302, 123);
            this.P_Gaz_Inbox.TabIndex = 21;
            this.P_Gaz_Inbox.Visible = false;
            // 
            // btn_OK
            // 
            this.btn_OK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_OK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_OK.Location = new System.Drawing.Point(23, 71);
            this.btn_OK.Margin = new System.Windows.Forms.Padding(4);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(256, 42);
            this.btn_OK.TabIndex = 28;
            this.btn_OK.Text = "موافق";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // txt_Box2
            // 
            this.txt_Box2.Location = new System.Drawing.Point(23, 34);
            this.txt_Box2.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Box2.Name = "txt_Box2";
            this.txt_Box2.Size = new System.Drawing.Size(119, 22);
            this.txt_Box2.TabIndex = 27;
            this.txt_Box2.Tag = "1";
            this.txt_Box2.Text = "0.0";
            this.txt_Box2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txt_Box1
            // 
            this.txt_Box1.Location = new System.Drawing.Point(151, 34);
            this.txt_Box1.Margin = new System.Windows.Forms.Padding(4);
            this.txt_Box1.Name = "txt_Box1";
            this.txt_Box1.Size = new System.Drawing.Size(127, 22);
            this.txt_Box1.TabIndex = 26;
            this.txt_Box1.Tag = "1";
            this.txt_Box1.Text = "0.0";
            this.txt_Box1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(23, 5);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label4.Size = new System.Drawing.Size(120, 26);
            this.label4.TabIndex = 26;
            this.label4.Text = "الصندوق الثاني";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(151, 5);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.label3.Size = new System.Drawing.Size(128, 26);
            this.label3.TabIndex = 26;
            this.label3.Text = "الصندوق الأول";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // PInfo
            // 
            this.PInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.PInfo.Controls.Add(this.sellTot);
            this.PInfo.Controls.Add(this.ready);
            this.PInfo.Controls.Add(this.total);
            this.PInfo.Controls.Add(this.buyTot);
            this.PInfo.Controls.Add(this.lblTotalOrders);
            this.PInfo.Controls.Add(this.lblSellTot);
            this.PInfo.Controls.Add(this.lblBuyTot);
            this.PInfo.Controls.Add(this.lblReadyOrders);
            this.PInfo.Location = new System.Drawing.Point(27, 601);
            this.PInfo.Margin = new System.Windows.Forms.Padding(4);
            this.PInfo.Name = "PInfo";
            this.PInfo.Size = new System.Drawing.Size(448, 74);
            this.PInfo.TabIndex = 9;
            // 
            // sellTot
            // 
            this.sellTot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.sellTot.Enabled = false;
            this.sellTot.Location = new System.Drawing.Point(28, 31);
            this.sellTot.Margin = new System.Windows.Forms.Padding(4);
            this.sellTot.Name = "sellTot";
            this.sellTot.Size = new System.Drawing.Size(186, 22);
            this.sellTot.TabIndex = 51;
            this.sellTot.Tag = "1";
            this.sellTot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ready
            // 
            this.ready.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ready.Enabled = false;
            this.ready.Location = new System.Drawing.Point(48, 31);
            this.ready.Margin = new System.Windows.Forms.Padding(4);
            this.ready.Name = "ready";
            this.ready.Size = new System.Drawing.Size(149, 22);
            this.ready.TabIndex = 47;
            this.ready.Tag = "0";
            this.ready.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // total
            // 
            this.total.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.total.Enabled = false;
            this.total.Location = new System.Drawing.Point(225, 31);
            this.total.Margin = new System.Windows.Forms.Padding(4);
            this.total.Name = "total";
            this.total.Size = new System.Drawing.Size(186, 22);
            this.total.TabIndex = 45;
            this.total.Tag = "0";
            this.total.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buyTot
            // 
            this.buyTot.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.buyTot.Enabled = false;
            this.buyTot.Location = new System.Drawing.Point(225, 31);
            this.buyTot.Margin = new System.Windows.Forms.Padding(4);
            this.buyTot.Name = "buyTot";
            this.buyTot.Size = new System.Drawing.Size(186, 22);
            this.buyTot.TabIndex = 49;
            this.buyTot.Tag = "1";
            this.buyTot.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblTotalOrders
            // 
            this.lblTotalOrders.Location = new System.Drawing.Point(231, 4);
            this.lblTotalOrders.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblTotalOrders.Name = "lblTotalOrders";
            this.lblTotalOrders.Size = new System.Drawing.Size(183, 25);
            this.lblTotalOrders.TabIndex = 46;
            this.lblTotalOrders.Text = "مجموع الطلبيات";
            this.lblTotalOrders.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblSellTot
            // 
            this.lblSellTot.Location = new System.Drawing.Point(24, 4);
            this.lblSellTot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSellTot.Name = "lblSellTot";
            this.lblSellTot.Size = new System.Drawing.Size(187, 25);
            this.lblSellTot.TabIndex = 52;
            this.lblSellTot.Text = "قيمة فواتير البيع";
            this.lblSellTot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblBuyTot
            // 
            this.lblBuyTot.Location = new System.Drawing.Point(227, 4);
            this.lblBuyTot.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblBuyTot.Name = "lblBuyTot";
            this.lblBuyTot.Size = new System.Drawing.Size(187, 25);
            this.lblBuyTot.TabIndex = 50;
            this.lblBuyTot.Text = "قيمة فواتير الشراء";
            this.lblBuyTot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblReadyOrders
            // 
            this.lblReadyOrders.Location = new System.Drawing.Point(28, 4);
            this.lblReadyOrders.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblReadyOrders.Name = "lblReadyOrders";
            this.lblReadyOrders.Size = new System.Drawing.Size(187, 25);
            this.lblReadyOrders.TabIndex = 48;
            this.lblReadyOrders.Text = "الجاهز منها";
            this.lblReadyOrders.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SMSTimer
            // 
            this.SMSTimer.Interval = 1;
            this.SMSTimer.Tick += new System.EventHandler(this.SMSTimer_Tick);
            // 
            // OrdersAll
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1187, 698);
            this.Controls.Add(this.PP);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OrdersAll";
            this.Text = "OrdersAll";
            this.Load += new System.EventHandler(this.OrdersAll_Load);
            this.PP.ResumeLayout(false);
            this.PP.PerformLayout();
            this.Panel_Search.ResumeLayout(false);
            this.Panel_Search.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Image)).EndInit();
            this.Panel_Print.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Close)).EndInit();
            this.P1.ResumeLayout(false);
            this.P1.PerformLayout();
            this.Pup.ResumeLayout(false);
            this.Pup.PerformLayout();
            this.PMid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.P_Gaz_Inbox.ResumeLayout(false);
            this.P_Gaz_Inbox.PerformLayout();
            this.PInfo.ResumeLayout(false);
            this.PInfo.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
