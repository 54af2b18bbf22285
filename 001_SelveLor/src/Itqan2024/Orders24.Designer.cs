using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Itqan2024
{
    public partial class Orders24 : Form, IMessageFilter
    {
        /// <summary>
        /// Builds every control; overlapping panels share bounds and are shown one at a time.
        /// </summary>
        public void InitializeComponent()
        {
            PP = new Panel();
            P_Flow_Total = new FlowLayoutPanel();
            P_Total = new Panel();
            LTotalMoney = new Label();
            txt_TAmount = new TextBox();
            P_Total_Tax = new Panel();
            LTotalTax = new Label();
            txt_TTax = new TextBox();
            P_Total_Disc = new Panel();
            txt_TDisc = new TextBox();
            LTotalDiscount = new Label();
            P_Total_TaxDisc = new Panel();
            txt_TTaxDisc = new TextBox();
            LTotalBefore = new Label();
            SAVECLK = new Button();
            LLL = new Label();
            P1 = new Panel();
            lblBarCodeItemId = new Label();
            L_DateStatus = new Label();
            cmb_OutDate = new ComboBox();
            L_Status = new Label();
            cmb_Status = new ComboBox();
            L_GetDate = new Label();
            txt_GetDate = new DateTimePicker();
            L_Shipments = new Label();
            cmb_Shipment = new ComboBox();
            lbl_AccId = new Label();
            lbl_Curr1 = new Label();
            lbl_Project = new Label();
            L_Project = new Label();
            txt_Project = new TextBox();
            L_Date = new Label();
            txt_Date = new DateTimePicker();
            lbl_Barcode = new Label();
            L_CurrVal = new Label();
            L_AccountName = new Label();
            txt_AccountString = new TextBox();
            txt_Barcode = new TextBox();
            L_Currency = new Label();
            L_BarcodeSearch = new Label();
            txt_Curr1 = new TextBox();
            txt_Curr2 = new TextBox();
            report = new Microsoft.Reporting.WinForms.ReportViewer();
            P_SubItemsProAll = new Panel();
            panel4 = new Panel();
            P_SubItemsTitlesPro = new Panel();
            LTotPriceGPro = new Label();
            LPriceCalGPro = new Label();
            LTotalGPro = new Label();
            LPriceGPro = new Label();
            LBarcodeGPro = new Label();
            LQuantityGPro = new Label();
            LItemGPro = new Label();
            NumSubItemPro = new Label();
            Scroll_D_SubItemPro = new PictureBox();
            LineLabelSubItemPro = new Label();
            P_SubItemsPro = new Panel();
            Scroll_U_SubItemPro = new PictureBox();
            P_SubItemsAll_Alm = new Panel();
            P_Header_Alm = new Panel();
            P_SubItemsAlmTitles = new Panel();
            LTotal = new Label();
            LPrice = new Label();
            Pic_Switch = new PictureBox();
            LBarCode = new Label();
            LPiecesCount = new Label();
            LTotalWeight = new Label();
            LMWeight = new Label();
            LPieceHeight = new Label();
            LItem = new Label();
            num = new Label();
            Scroll_D_2 = new PictureBox();
            LineLabelSubItemAlm = new Label();
            P_SubItem_Alm = new Panel();
            Scroll_U_2 = new PictureBox();
            P2 = new Panel();
            Pic_DispImg = new PictureBox();
            ControlChClick = new Button();
            lbl_ItemIdSearch = new Label();
            LClickSearch = new Label();
            txt_SearchStr = new TextBox();
            P_ProductionAll = new Panel();
            PHeaderProduction = new Panel();
            Pic_Stage5 = new PictureBox();
            Stage1 = new Label();
            Stage5 = new Label();
            Pic_Stage1 = new PictureBox();
            Pic_Stage4 = new PictureBox();
            Stage2 = new Label();
            Stage4 = new Label();
            Pic_Stage2 = new PictureBox();
            Pic_Stage3 = new PictureBox();
            Stage3 = new Label();
            P_Stage3 = new Panel();
            P_Stage3_Right = new Panel();
            Scroll_D_Stage3 = new PictureBox();
            LineStage3 = new Label();
            P_Stage3_Left = new Panel();
            Scroll_U_Stage3 = new PictureBox();
            P_Stage2 = new Panel();
            lbl_AccProId = new Label();
            txt_AccountPro = new TextBox();
            LAccountNamePro = new Label();
            P_Stage2_Right = new Panel();
            Scroll_D_Stage2 = new PictureBox();
            LineStage2 = new Label();
            P_Stage2_Left = new Panel();
            Scroll_U_Stage2 = new PictureBox();
            P_Stage1 = new Panel();
            LStage1Data = new Label();
            P_ItemAll = new Panel();
            Scroll_D = new PictureBox();
            LineLabel = new Label();
            PAll = new Panel();
            Scroll_U = new PictureBox();
            P_ItemCost = new Panel();
            P_CostHeader = new Panel();
            LC4 = new Label();
            LC6 = new Label();
            LC3 = new Label();
            LC1 = new Label();
            LC2 = new Label();
            LC5 = new Label();
            LC8 = new Label();
            LC7 = new Label();
            LC9 = new Label();
            Scroll_D_1 = new PictureBox();
            LineLabel1 = new Label();
            Scroll_U_1 = new PictureBox();
            P2N21 = new Panel();
            P_TaxDisc = new Panel();
            P_Disc = new FlowLayoutPanel();
            L_DiscountType = new Label();
            cmb_DiscType = new ComboBox();
            L_DiscTitle = new Label();
            L_DiscountValue = new Label();
            txt_DiscValue = new TextBox();
            L_AccDiscount = new Label();
            txt_DiscAcc = new TextBox();
            lbl_AccDisc = new Label();
            P_Tax = new FlowLayoutPanel();
            L_TaxType = new Label();
            cmb_TaxType = new ComboBox();
            L_TaxTitle = new Label();
            L_TaxValue = new Label();
            txt_TaxValue = new TextBox();
            L_TaxAcc = new Label();
            txt_TaxAcc = new TextBox();
            lbl_AccTax = new Label();
            PImages = new Panel();
            lv_files = new ListView();
            btn_AddImage = new Button();
            lvImages = new ListView();
            btnDeleteSelectedImage = new Button();
            btnOpenImages = new Button();
            P_Accounts = new Panel();
            L_NoteNotAppear = new Label();
            txt_NoteInVis = new TextBox();
            txt_Note = new TextBox();
            L_NoteAppear = new Label();
            txt_ManualId = new TextBox();
            L_ManualId = new Label();
            flowLayoutPanel1 = new FlowLayoutPanel();
            P_Store = new Panel();
            L_Store = new Label();
            txt_StoreStr = new TextBox();
            lbl_StoreId = new Label();
            P_RSellAcc = new Panel();
            L_RSellAcc = new Label();
            txt_RSellAccount = new TextBox();
            lbl_RSellAccId = new Label();
            P_BuyAcc = new Panel();
            L_BuyAccount = new Label();
            txt_BuyAccount = new TextBox();
            lbl_BuyAccId = new Label();
            flow_StoreAcc = new FlowLayoutPanel();
            P_StoreAcc = new Panel();
            lbl_StoreAccId = new Label();
            L_StoreAcc = new Label();
            txt_StoreAcc = new TextBox();
            flowLayoutPanel2 = new FlowLayoutPanel();
            P_RBuyAcc = new Panel();
            L_RBuyAcc = new Label();
            lbl_RBuyAccId = new Label();
            txt_RBuyAcc = new TextBox();
            P_SellAcc = new Panel();
            L_SellAccount = new Label();
            lbl_SellAccId = new Label();
            txt_SellAcc = new TextBox();
            flow_IncommeCost = new FlowLayoutPanel();
            P_IncommingAcc = new Panel();
            lbl_SellIncomeAcc = new Label();
            L_SellIncomming = new Label();
            txt_SellIncomeAcc = new TextBox();
            P_CostAcc = new Panel();
            lbl_CostBuyId = new Label();
            L_CostAccount = new Label();
            txt_CostAcc = new TextBox();
            P_SubItemsAlmProdAll = new Panel();
            P_SubItemsAlmProd = new Panel();
            panel2 = new Panel();
            panel3 = new Panel();
            LTotalPro = new Label();
            LPricePro = new Label();
            LBarcodePro = new Label();
            LPiecesCountPro = new Label();
            LTotalWeightPro = new Label();
            LMWeightPro = new Label();
            LPieceHeightPro = new Label();
            LItemPro = new Label();
            numPro = new Label();
            Scroll_D_SubItemAlmPro = new PictureBox();
            LineLabelSubItemAlmPro = new Label();
            Scroll_U_SubItemAlmPro = new PictureBox();
            P_SubItemsAll = new Panel();
            P_Header_SubItem = new Panel();
            P_SubItemsTitles = new Panel();
            LTotPrice = new Label();
            LPriceCal = new Label();
            L_Total = new Label();
            L_Price = new Label();
            L_Barcode = new Label();
            L_Quantity = new Label();
            L_Item = new Label();
            NumSubItem = new Label();
            Scroll_D_SubItem = new PictureBox();
            LineLabelSubItem = new Label();
            P_SubItems = new Panel();
            Scroll_U_SubItem = new PictureBox();
            PLoading = new Panel();
            LWait = new Label();
            pictureBox1 = new PictureBox();
            btn_closeProd = new Button();
            btn_CLose = new SelveLor.Style.CustomButton();
            btn_ConvertOrder = new SelveLor.Style.CustomButton();
            btn_Print = new SelveLor.Style.CustomButton();
            btn_Back = new SelveLor.Style.CustomButton();
            btn_Save = new SelveLor.Style.CustomButton();
            PP.SuspendLayout();
            P_Flow_Total.SuspendLayout();
            P_Total.SuspendLayout();
            P_Total_Tax.SuspendLayout();
            P_Total_Disc.SuspendLayout();
            P_Total_TaxDisc.SuspendLayout();
            P1.SuspendLayout();
            P_SubItemsProAll.SuspendLayout();
            P_SubItemsTitlesPro.SuspendLayout();
            ((ISupportInitialize)(Scroll_D_SubItemPro)).BeginInit();
            ((ISupportInitialize)(Scroll_U_SubItemPro)).BeginInit();
            P_SubItemsAll_Alm.SuspendLayout();
            P_SubItemsAlmTitles.SuspendLayout();
            ((ISupportInitialize)(Pic_Switch)).BeginInit();
            ((ISupportInitialize)(Scroll_D_2)).BeginInit();
            ((ISupportInitialize)(Scroll_U_2)).BeginInit();
            P2.SuspendLayout();
            ((ISupportInitialize)(Pic_DispImg)).BeginInit();
            P_ProductionAll.SuspendLayout();
            PHeaderProduction.SuspendLayout();
            ((ISupportInitialize)(Pic_Stage5)).BeginInit();
            ((ISupportInitialize)(Pic_Stage1)).BeginInit();
            ((ISupportInitialize)(Pic_Stage4)).BeginInit();
            ((ISupportInitialize)(Pic_Stage2)).BeginInit();
            ((ISupportInitialize)(Pic_Stage3)).BeginInit();
            P_Stage3.SuspendLayout();
            ((ISupportInitialize)(Scroll_D_Stage3)).BeginInit();
            ((ISupportInitialize)(Scroll_U_Stage3)).BeginInit();
            P_Stage2.SuspendLayout();
            ((ISupportInitialize)(Scroll_D_Stage2)).BeginInit();
            ((ISupportInitialize)(Scroll_U_Stage2)).BeginInit();
            P_Stage1.SuspendLayout();
            P_ItemAll.SuspendLayout();
            ((ISupportInitialize)(Scroll_D)).BeginInit();
            ((ISupportInitialize)(Scroll_U)).BeginInit();
            P_ItemCost.SuspendLayout();
            P_CostHeader.SuspendLayout();
            ((ISupportInitialize)(Scroll_D_1)).BeginInit();
            ((ISupportInitialize)(Scroll_U_1)).BeginInit();
            P_TaxDisc.SuspendLayout();
            P_Disc.SuspendLayout();
            P_Tax.SuspendLayout();
            PImages.SuspendLayout();
            P_Accounts.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            P_Store.SuspendLayout();
            P_RSellAcc.SuspendLayout();
            P_BuyAcc.SuspendLayout();
            flow_StoreAcc.SuspendLayout();
            P_StoreAcc.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            P_RBuyAcc.SuspendLayout();
            P_SellAcc.SuspendLayout();
            flow_IncommeCost.SuspendLayout();
            P_IncommingAcc.SuspendLayout();
            P_CostAcc.SuspendLayout();
            P_SubItemsAlmProdAll.SuspendLayout();
            panel3.SuspendLayout();
            ((ISupportInitialize)(Scroll_D_SubItemAlmPro)).BeginInit();
            ((ISupportInitialize)(Scroll_U_SubItemAlmPro)).BeginInit();
            P_SubItemsAll.SuspendLayout();
            P_SubItemsTitles.SuspendLayout();
            ((ISupportInitialize)(Scroll_D_SubItem)).BeginInit();
            ((ISupportInitialize)(Scroll_U_SubItem)).BeginInit();
            PLoading.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // PP
            // 
            PP.AccessibleDescription = "Orders24";
            PP.BackColor = Color.White;
            PP.Controls.Add(btn_CLose);
            PP.Controls.Add(P_Flow_Total);
            PP.Controls.Add(btn_ConvertOrder);
            PP.Controls.Add(SAVECLK);
            PP.Controls.Add(btn_Print);
            PP.Controls.Add(btn_Back);
            PP.Controls.Add(btn_Save);
            PP.Controls.Add(LLL);
            PP.Controls.Add(P1);
            PP.Controls.Add(report);
            PP.Controls.Add(P2);
            PP.Controls.Add(P_SubItemsAlmProdAll);
            PP.Controls.Add(P_SubItemsAll);
            PP.Controls.Add(PLoading);
            PP.Controls.Add(P_SubItemsProAll);
            PP.Controls.Add(P_SubItemsAll_Alm);
            PP.Dock = DockStyle.Fill;
            PP.Location = new Point(0, 0);
            PP.Margin = new Padding(4);
            PP.Name = "PP";
            PP.RightToLeft = RightToLeft.Yes;
            PP.Size = new Size(1187, 699);
            PP.TabIndex = 0;
            PP.Paint += new PaintEventHandler(PP_Paint);
            // 
            // P_Flow_Total
            // 
            P_Flow_Total.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            P_Flow_Total.Controls.Add(P_Total);
            P_Flow_Total.Controls.Add(P_Total_Tax);
            P_Flow_Total.Controls.Add(P_Total_Disc);
            P_Flow_Total.Controls.Add(P_Total_TaxDisc);
            P_Flow_Total.FlowDirection = FlowDirection.RightToLeft;
            P_Flow_Total.Location = new Point(27, 601);
            P_Flow_Total.Margin = new Padding(0);
            P_Flow_Total.Name = "P_Flow_Total";
            P_Flow_Total.Size = new Size(732, 74);
            P_Flow_Total.TabIndex = 2;
            // 
            // P_Total
            // 
            P_Total.Controls.Add(LTotalMoney);
            P_Total.Controls.Add(txt_TAmount);
            P_Total.Location = new Point(4, 4);
            P_Total.Margin = new Padding(4);
            P_Total.Name = "P_Total";
            P_Total.Size = new Size(175, 70);
            P_Total.TabIndex = 1;
            // 
            // LTotalMoney
            // 
            LTotalMoney.Location = new Point(1, 4);
            LTotalMoney.Margin = new Padding(4, 0, 4, 0);
            LTotalMoney.Name = "LTotalMoney";
            LTotalMoney.Size = new Size(171, 25);
            LTotalMoney.TabIndex = 46;
            LTotalMoney.Text = "صافي المبلغ";
            LTotalMoney.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txt_TAmount
            // 
            txt_TAmount.BackColor = Color.White;
            txt_TAmount.BorderStyle = BorderStyle.FixedSingle;
            txt_TAmount.Location = new Point(1, 31);
            txt_TAmount.Margin = new Padding(4);
            txt_TAmount.Name = "txt_TAmount";
            txt_TAmount.ReadOnly = true;
            txt_TAmount.Size = new Size(170, 22);
            txt_TAmount.TabIndex = 45;
            txt_TAmount.TabStop = false;
            txt_TAmount.Tag = "2";
            txt_TAmount.Text = "0.0";
            txt_TAmount.TextAlign = HorizontalAlignment.Center;
            // 
            // P_Total_Tax
            // 
            P_Total_Tax.Controls.Add(LTotalTax);
            P_Total_Tax.Controls.Add(txt_TTax);
            P_Total_Tax.Location = new Point(187, 4);
            P_Total_Tax.Margin = new Padding(4);
            P_Total_Tax.Name = "P_Total_Tax";
            P_Total_Tax.Size = new Size(175, 70);
            P_Total_Tax.TabIndex = 2;
            // 
            // LTotalTax
            // 
            LTotalTax.Location = new Point(1, 4);
            LTotalTax.Margin = new Padding(4, 0, 4, 0);
            LTotalTax.Name = "LTotalTax";
            LTotalTax.Size = new Size(171, 25);
            LTotalTax.TabIndex = 50;
            LTotalTax.Text = "قيمة الضريبة";
            LTotalTax.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txt_TTax
            // 
            txt_TTax.BorderStyle = BorderStyle.FixedSingle;
            txt_TTax.Enabled = false;
            txt_TTax.Location = new Point(1, 31);
            txt_TTax.Margin = new Padding(4);
            txt_TTax.Name = "txt_TTax";
            txt_TTax.Size = new Size(170, 22);
            txt_TTax.TabIndex = 49;
            txt_TTax.Tag = "2";
            txt_TTax.Text = "0.0";
            txt_TTax.TextAlign = HorizontalAlignment.Center;
            // 
            // P_Total_Disc
            // 
            P_Total_Disc.Controls.Add(txt_TDisc);
            P_Total_Disc.Controls.Add(LTotalDiscount);
            P_Total_Disc.Location = new Point(370, 4);
            P_Total_Disc.Margin = new Padding(4);
            P_Total_Disc.Name = "P_Total_Disc";
            P_Total_Disc.Size = new Size(175, 70);
            P_Total_Disc.TabIndex = 0;
            // 
            // txt_TDisc
            // 
            txt_TDisc.BorderStyle = BorderStyle.FixedSingle;
            txt_TDisc.Enabled = false;
            txt_TDisc.Location = new Point(1, 31);
            txt_TDisc.Margin = new Padding(4);
            txt_TDisc.Name = "txt_TDisc";
            txt_TDisc.Size = new Size(170, 22);
            txt_TDisc.TabIndex = 51;
            txt_TDisc.Tag = "2";
            txt_TDisc.Text = "0.0";
            txt_TDisc.TextAlign = HorizontalAlignment.Center;
            // 
            // LTotalDiscount
            // 
            LTotalDiscount.Location = new Point(1, 4);
            LTotalDiscount.Margin = new Padding(4, 0, 4, 0);
            LTotalDiscount.Name = "LTotalDiscount";
            LTotalDiscount.Size = new Size(171, 25);
            LTotalDiscount.TabIndex = 52;
            LTotalDiscount.Text = "قيمة الخصم";
            LTotalDiscount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // P_Total_TaxDisc
            // 
            P_Total_TaxDisc.Controls.Add(txt_TTaxDisc);
            P_Total_TaxDisc.Controls.Add(LTotalBefore);
            P_Total_TaxDisc.Location = new Point(553, 4);
            P_Total_TaxDisc.Margin = new Padding(4);
            P_Total_TaxDisc.Name = "P_Total_TaxDisc";
            P_Total_TaxDisc.Size = new Size(175, 70);
            P_Total_TaxDisc.TabIndex = 1;
            // 
            // txt_TTaxDisc
            // 
            txt_TTaxDisc.BorderStyle = BorderStyle.FixedSingle;
            txt_TTaxDisc.Enabled = false;
            txt_TTaxDisc.Location = new Point(1, 31);
            txt_TTaxDisc.Margin = new Padding(4);
            txt_TTaxDisc.Name = "txt_TTaxDisc";
            txt_TTaxDisc.Size = new Size(170, 22);
            txt_TTaxDisc.TabIndex = 47;
            txt_TTaxDisc.Tag = "2";
            txt_TTaxDisc.Text = "0.0";
            txt_TTaxDisc.TextAlign = HorizontalAlignment.Center;
            // 
            // LTotalBefore
            // 
            LTotalBefore.Location = new Point(1, 4);
            LTotalBefore.Margin = new Padding(4, 0, 4, 0);
            LTotalBefore.Name = "LTotalBefore";
            LTotalBefore.Size = new Size(171, 25);
            LTotalBefore.TabIndex = 48;
            LTotalBefore.Text = "قبل الضريبة والخصم";
            LTotalBefore.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // SAVECLK
            // 
            SAVECLK.Location = new Point(393, 10);
            SAVECLK.Margin = new Padding(4);
            SAVECLK.Name = "SAVECLK";
            SAVECLK.Size = new Size(0, 0);
            SAVECLK.TabIndex = 85;
            SAVECLK.UseVisualStyleBackColor = true;
            // 
            // LLL
            // 
            LLL.BackColor = Color.Transparent;
            LLL.Location = new Point(404, 5);
            LLL.Margin = new Padding(4, 0, 4, 0);
            LLL.Name = "LLL";
            LLL.Size = new Size(355, 25);
            LLL.TabIndex = 63;
            LLL.Text = "الطلبيات";
            LLL.TextAlign = ContentAlignment.BottomCenter;
            // 
            // P1
            // 
            P1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P1.Controls.Add(lblBarCodeItemId);
            P1.Controls.Add(L_DateStatus);
            P1.Controls.Add(cmb_OutDate);
            P1.Controls.Add(L_Status);
            P1.Controls.Add(cmb_Status);
            P1.Controls.Add(L_GetDate);
            P1.Controls.Add(txt_GetDate);
            P1.Controls.Add(L_Shipments);
            P1.Controls.Add(cmb_Shipment);
            P1.Controls.Add(lbl_AccId);
            P1.Controls.Add(lbl_Curr1);
            P1.Controls.Add(lbl_Project);
            P1.Controls.Add(L_Project);
            P1.Controls.Add(txt_Project);
            P1.Controls.Add(L_Date);
            P1.Controls.Add(txt_Date);
            P1.Controls.Add(lbl_Barcode);
            P1.Controls.Add(L_CurrVal);
            P1.Controls.Add(L_AccountName);
            P1.Controls.Add(txt_AccountString);
            P1.Controls.Add(txt_Barcode);
            P1.Controls.Add(L_Currency);
            P1.Controls.Add(L_BarcodeSearch);
            P1.Controls.Add(txt_Curr1);
            P1.Controls.Add(txt_Curr2);
            P1.Location = new Point(27, 25);
            P1.Margin = new Padding(4);
            P1.Name = "P1";
            P1.Size = new Size(1133, 96);
            P1.TabIndex = 1;
            // 
            // lblBarCodeItemId
            // 
            lblBarCodeItemId.Anchor = AnchorStyles.None;
            lblBarCodeItemId.BackColor = Color.Transparent;
            lblBarCodeItemId.Location = new Point(620, 75);
            lblBarCodeItemId.Margin = new Padding(4, 0, 4, 0);
            lblBarCodeItemId.Name = "lblBarCodeItemId";
            lblBarCodeItemId.RightToLeft = RightToLeft.Yes;
            lblBarCodeItemId.Size = new Size(161, 15);
            lblBarCodeItemId.TabIndex = 103;
            lblBarCodeItemId.TextAlign = ContentAlignment.BottomLeft;
            lblBarCodeItemId.Visible = false;
            // 
            // L_DateStatus
            // 
            L_DateStatus.Anchor = AnchorStyles.None;
            L_DateStatus.BackColor = Color.Transparent;
            L_DateStatus.Location = new Point(15, 68);
            L_DateStatus.Margin = new Padding(4, 0, 4, 0);
            L_DateStatus.Name = "L_DateStatus";
            L_DateStatus.RightToLeft = RightToLeft.Yes;
            L_DateStatus.Size = new Size(99, 25);
            L_DateStatus.TabIndex = 101;
            L_DateStatus.Text = "حالة التاريخ";
            L_DateStatus.TextAlign = ContentAlignment.BottomLeft;
            // 
            // cmb_OutDate
            // 
            cmb_OutDate.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_OutDate.FlatStyle = FlatStyle.Flat;
            cmb_OutDate.FormattingEnabled = true;
            cmb_OutDate.Location = new Point(121, 66);
            cmb_OutDate.Margin = new Padding(4);
            cmb_OutDate.Name = "cmb_OutDate";
            cmb_OutDate.Size = new Size(97, 24);
            cmb_OutDate.TabIndex = 100;
            // 
            // L_Status
            // 
            L_Status.Anchor = AnchorStyles.None;
            L_Status.BackColor = Color.Transparent;
            L_Status.Location = new Point(347, 18);
            L_Status.Margin = new Padding(4, 0, 4, 0);
            L_Status.Name = "L_Status";
            L_Status.RightToLeft = RightToLeft.Yes;
            L_Status.Size = new Size(99, 25);
            L_Status.TabIndex = 99;
            L_Status.Text = "الحالة";
            L_Status.TextAlign = ContentAlignment.BottomLeft;
            // 
            // cmb_Status
            // 
            cmb_Status.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Status.FlatStyle = FlatStyle.Flat;
            cmb_Status.FormattingEnabled = true;
            cmb_Status.Location = new Point(347, 46);
            cmb_Status.Margin = new Padding(4);
            cmb_Status.Name = "cmb_Status";
            cmb_Status.Size = new Size(97, 24);
            cmb_Status.TabIndex = 4;
            // 
            // L_GetDate
            // 
            L_GetDate.Anchor = AnchorStyles.None;
            L_GetDate.BackColor = Color.Transparent;
            L_GetDate.Location = new Point(133, 21);
            L_GetDate.Margin = new Padding(4, 0, 4, 0);
            L_GetDate.Name = "L_GetDate";
            L_GetDate.RightToLeft = RightToLeft.Yes;
            L_GetDate.Size = new Size(112, 25);
            L_GetDate.TabIndex = 97;
            L_GetDate.Text = "تاريخ التسليم";
            L_GetDate.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_GetDate
            // 
            txt_GetDate.Anchor = AnchorStyles.None;
            txt_GetDate.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            txt_GetDate.Format = DateTimePickerFormat.Custom;
            txt_GetDate.Location = new Point(133, 47);
            txt_GetDate.Margin = new Padding(4);
            txt_GetDate.Name = "txt_GetDate";
            txt_GetDate.Size = new Size(111, 22);
            txt_GetDate.TabIndex = 6;
            // 
            // L_Shipments
            // 
            L_Shipments.Anchor = AnchorStyles.None;
            L_Shipments.BackColor = Color.Transparent;
            L_Shipments.Location = new Point(247, 18);
            L_Shipments.Margin = new Padding(4, 0, 4, 0);
            L_Shipments.Name = "L_Shipments";
            L_Shipments.RightToLeft = RightToLeft.Yes;
            L_Shipments.Size = new Size(99, 25);
            L_Shipments.TabIndex = 95;
            L_Shipments.Text = "الشحنات";
            L_Shipments.TextAlign = ContentAlignment.BottomLeft;
            // 
            // cmb_Shipment
            // 
            cmb_Shipment.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_Shipment.FlatStyle = FlatStyle.Flat;
            cmb_Shipment.FormattingEnabled = true;
            cmb_Shipment.Location = new Point(247, 46);
            cmb_Shipment.Margin = new Padding(4);
            cmb_Shipment.Name = "cmb_Shipment";
            cmb_Shipment.Size = new Size(97, 24);
            cmb_Shipment.TabIndex = 5;
            // 
            // lbl_AccId
            // 
            lbl_AccId.Anchor = AnchorStyles.None;
            lbl_AccId.Location = new Point(811, 17);
            lbl_AccId.Margin = new Padding(4, 0, 4, 0);
            lbl_AccId.Name = "lbl_AccId";
            lbl_AccId.RightToLeft = RightToLeft.No;
            lbl_AccId.Size = new Size(133, 28);
            lbl_AccId.TabIndex = 93;
            lbl_AccId.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lbl_Curr1
            // 
            lbl_Curr1.Anchor = AnchorStyles.None;
            lbl_Curr1.AutoSize = true;
            lbl_Curr1.BackColor = Color.Transparent;
            lbl_Curr1.Location = new Point(579, 17);
            lbl_Curr1.Margin = new Padding(4, 0, 4, 0);
            lbl_Curr1.Name = "lbl_Curr1";
            lbl_Curr1.Size = new Size(0, 16);
            lbl_Curr1.TabIndex = 92;
            lbl_Curr1.TextAlign = ContentAlignment.BottomLeft;
            lbl_Curr1.Visible = false;
            lbl_Curr1.TextChanged += new EventHandler(lbl_Curr1_TextChanged);
            // 
            // lbl_Project
            // 
            lbl_Project.Anchor = AnchorStyles.None;
            lbl_Project.BackColor = Color.Transparent;
            lbl_Project.Location = new Point(447, 21);
            lbl_Project.Margin = new Padding(4, 0, 4, 0);
            lbl_Project.Name = "lbl_Project";
            lbl_Project.RightToLeft = RightToLeft.Yes;
            lbl_Project.Size = new Size(65, 25);
            lbl_Project.TabIndex = 91;
            lbl_Project.TextAlign = ContentAlignment.BottomRight;
            // 
            // L_Project
            // 
            L_Project.Anchor = AnchorStyles.None;
            L_Project.BackColor = Color.Transparent;
            L_Project.Location = new Point(447, 21);
            L_Project.Margin = new Padding(4, 0, 4, 0);
            L_Project.Name = "L_Project";
            L_Project.RightToLeft = RightToLeft.Yes;
            L_Project.Size = new Size(175, 25);
            L_Project.TabIndex = 90;
            L_Project.Text = "المشروع";
            L_Project.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_Project
            // 
            txt_Project.Anchor = AnchorStyles.None;
            txt_Project.BorderStyle = BorderStyle.FixedSingle;
            txt_Project.Location = new Point(447, 47);
            txt_Project.Margin = new Padding(4);
            txt_Project.MaxLength = 200;
            txt_Project.Name = "txt_Project";
            txt_Project.Size = new Size(174, 22);
            txt_Project.TabIndex = 3;
            // 
            // L_Date
            // 
            L_Date.Anchor = AnchorStyles.None;
            L_Date.BackColor = Color.Transparent;
            L_Date.Location = new Point(13, 21);
            L_Date.Margin = new Padding(4, 0, 4, 0);
            L_Date.Name = "L_Date";
            L_Date.RightToLeft = RightToLeft.Yes;
            L_Date.Size = new Size(112, 25);
            L_Date.TabIndex = 88;
            L_Date.Text = "تاريخ الفاتورة";
            L_Date.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_Date
            // 
            txt_Date.Anchor = AnchorStyles.None;
            txt_Date.CustomFormat = "tt mm:hh       yyyy-MM-dd";
            txt_Date.Format = DateTimePickerFormat.Custom;
            txt_Date.Location = new Point(13, 47);
            txt_Date.Margin = new Padding(4);
            txt_Date.Name = "txt_Date";
            txt_Date.Size = new Size(111, 22);
            txt_Date.TabIndex = 7;
            // 
            // lbl_Barcode
            // 
            lbl_Barcode.Anchor = AnchorStyles.None;
            lbl_Barcode.BackColor = Color.Transparent;
            lbl_Barcode.Location = new Point(624, 75);
            lbl_Barcode.Margin = new Padding(4, 0, 4, 0);
            lbl_Barcode.Name = "lbl_Barcode";
            lbl_Barcode.RightToLeft = RightToLeft.Yes;
            lbl_Barcode.Size = new Size(161, 15);
            lbl_Barcode.TabIndex = 86;
            lbl_Barcode.TextAlign = ContentAlignment.BottomLeft;
            lbl_Barcode.Visible = false;
            // 
            // L_CurrVal
            // 
            L_CurrVal.Anchor = AnchorStyles.None;
            L_CurrVal.BackColor = Color.Transparent;
            L_CurrVal.Location = new Point(624, 21);
            L_CurrVal.Margin = new Padding(4, 0, 4, 0);
            L_CurrVal.Name = "L_CurrVal";
            L_CurrVal.RightToLeft = RightToLeft.Yes;
            L_CurrVal.Size = new Size(85, 25);
            L_CurrVal.TabIndex = 86;
            L_CurrVal.Text = "قيمة العملة";
            L_CurrVal.TextAlign = ContentAlignment.BottomLeft;
            // 
            // L_AccountName
            // 
            L_AccountName.Anchor = AnchorStyles.None;
            L_AccountName.BackColor = Color.Transparent;
            L_AccountName.Location = new Point(929, 21);
            L_AccountName.Margin = new Padding(4, 0, 4, 0);
            L_AccountName.Name = "L_AccountName";
            L_AccountName.RightToLeft = RightToLeft.Yes;
            L_AccountName.Size = new Size(181, 25);
            L_AccountName.TabIndex = 61;
            L_AccountName.Text = "اسم الحساب";
            L_AccountName.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_AccountString
            // 
            txt_AccountString.Anchor = AnchorStyles.None;
            txt_AccountString.BorderStyle = BorderStyle.FixedSingle;
            txt_AccountString.Location = new Point(815, 47);
            txt_AccountString.Margin = new Padding(4);
            txt_AccountString.MaxLength = 200;
            txt_AccountString.Name = "txt_AccountString";
            txt_AccountString.Size = new Size(295, 22);
            txt_AccountString.TabIndex = 0;
            // 
            // txt_Barcode
            // 
            txt_Barcode.Anchor = AnchorStyles.None;
            txt_Barcode.BorderStyle = BorderStyle.FixedSingle;
            txt_Barcode.Location = new Point(624, 47);
            txt_Barcode.Margin = new Padding(4);
            txt_Barcode.MaxLength = 200;
            txt_Barcode.Name = "txt_Barcode";
            txt_Barcode.Size = new Size(187, 22);
            txt_Barcode.TabIndex = 1;
            // 
            // L_Currency
            // 
            L_Currency.Anchor = AnchorStyles.None;
            L_Currency.BackColor = Color.Transparent;
            L_Currency.Location = new Point(711, 21);
            L_Currency.Margin = new Padding(4, 0, 4, 0);
            L_Currency.Name = "L_Currency";
            L_Currency.RightToLeft = RightToLeft.Yes;
            L_Currency.Size = new Size(101, 25);
            L_Currency.TabIndex = 85;
            L_Currency.Text = "عملة القيد";
            L_Currency.TextAlign = ContentAlignment.BottomLeft;
            // 
            // L_BarcodeSearch
            // 
            L_BarcodeSearch.AccessibleDescription = "BarcodeSearch";
            L_BarcodeSearch.Anchor = AnchorStyles.None;
            L_BarcodeSearch.BackColor = Color.Transparent;
            L_BarcodeSearch.Location = new Point(624, 21);
            L_BarcodeSearch.Margin = new Padding(4, 0, 4, 0);
            L_BarcodeSearch.Name = "L_BarcodeSearch";
            L_BarcodeSearch.RightToLeft = RightToLeft.Yes;
            L_BarcodeSearch.Size = new Size(188, 25);
            L_BarcodeSearch.TabIndex = 102;
            L_BarcodeSearch.Text = "بحث";
            L_BarcodeSearch.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_Curr1
            // 
            txt_Curr1.Anchor = AnchorStyles.None;
            txt_Curr1.BorderStyle = BorderStyle.FixedSingle;
            txt_Curr1.Location = new Point(711, 47);
            txt_Curr1.Margin = new Padding(4);
            txt_Curr1.MaxLength = 200;
            txt_Curr1.Name = "txt_Curr1";
            txt_Curr1.Size = new Size(101, 22);
            txt_Curr1.TabIndex = 1;
            // 
            // txt_Curr2
            // 
            txt_Curr2.Anchor = AnchorStyles.None;
            txt_Curr2.BorderStyle = BorderStyle.FixedSingle;
            txt_Curr2.Location = new Point(624, 47);
            txt_Curr2.Margin = new Padding(4);
            txt_Curr2.MaxLength = 200;
            txt_Curr2.Name = "txt_Curr2";
            txt_Curr2.RightToLeft = RightToLeft.No;
            txt_Curr2.Size = new Size(82, 22);
            txt_Curr2.TabIndex = 2;
            txt_Curr2.Tag = "3";
            txt_Curr2.TextAlign = HorizontalAlignment.Center;
            txt_Curr2.TextChanged += new EventHandler(txt_Curr2_TextChanged);
            // 
            // report
            // 
            report.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            report.DocumentMapWidth = 98;
            report.Location = new Point(27, 25);
            report.Margin = new Padding(4);
            report.Name = "report";
            report.ServerReport.BearerToken = null;
            report.Size = new Size(133, 123);
            report.TabIndex = 99;
            report.Visible = false;
            report.ZoomMode = Microsoft.Reporting.WinForms.ZoomMode.PageWidth;
            // 
            // P_SubItemsProAll
            // 
            P_SubItemsProAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsProAll.Controls.Add(panel4);
            P_SubItemsProAll.Controls.Add(P_SubItemsTitlesPro);
            P_SubItemsProAll.Controls.Add(Scroll_D_SubItemPro);
            P_SubItemsProAll.Controls.Add(LineLabelSubItemPro);
            P_SubItemsProAll.Controls.Add(P_SubItemsPro);
            P_SubItemsProAll.Controls.Add(Scroll_U_SubItemPro);
            P_SubItemsProAll.Location = new Point(27, 138);
            P_SubItemsProAll.Margin = new Padding(4);
            P_SubItemsProAll.Name = "P_SubItemsProAll";
            P_SubItemsProAll.Size = new Size(1133, 446);
            P_SubItemsProAll.TabIndex = 85;
            P_SubItemsProAll.Visible = false;
            // 
            // panel4
            // 
            panel4.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel4.Location = new Point(41, 6);
            panel4.Margin = new Padding(4);
            panel4.Name = "panel4";
            panel4.Size = new Size(1075, 73);
            panel4.TabIndex = 79;
            // 
            // P_SubItemsTitlesPro
            // 
            P_SubItemsTitlesPro.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsTitlesPro.BackColor = Color.DarkGray;
            P_SubItemsTitlesPro.Controls.Add(LTotPriceGPro);
            P_SubItemsTitlesPro.Controls.Add(LPriceCalGPro);
            P_SubItemsTitlesPro.Controls.Add(LTotalGPro);
            P_SubItemsTitlesPro.Controls.Add(LPriceGPro);
            P_SubItemsTitlesPro.Controls.Add(LBarcodeGPro);
            P_SubItemsTitlesPro.Controls.Add(LQuantityGPro);
            P_SubItemsTitlesPro.Controls.Add(LItemGPro);
            P_SubItemsTitlesPro.Controls.Add(NumSubItemPro);
            P_SubItemsTitlesPro.Location = new Point(41, 76);
            P_SubItemsTitlesPro.Margin = new Padding(4);
            P_SubItemsTitlesPro.Name = "P_SubItemsTitlesPro";
            P_SubItemsTitlesPro.Size = new Size(1075, 36);
            P_SubItemsTitlesPro.TabIndex = 78;
            // 
            // LTotPriceGPro
            // 
            LTotPriceGPro.AccessibleDescription = "Total1";
            LTotPriceGPro.ForeColor = Color.White;
            LTotPriceGPro.Location = new Point(20, 6);
            LTotPriceGPro.Margin = new Padding(4, 0, 4, 0);
            LTotPriceGPro.Name = "LTotPriceGPro";
            LTotPriceGPro.Size = new Size(101, 25);
            LTotPriceGPro.TabIndex = 39;
            LTotPriceGPro.Text = "المجموع";
            LTotPriceGPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LPriceCalGPro
            // 
            LPriceCalGPro.AccessibleDescription = "Price";
            LPriceCalGPro.ForeColor = Color.White;
            LPriceCalGPro.Location = new Point(165, 6);
            LPriceCalGPro.Margin = new Padding(4, 0, 4, 0);
            LPriceCalGPro.Name = "LPriceCalGPro";
            LPriceCalGPro.Size = new Size(101, 25);
            LPriceCalGPro.TabIndex = 38;
            LPriceCalGPro.Text = "السعر";
            LPriceCalGPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LTotalGPro
            // 
            LTotalGPro.AccessibleDescription = "Total1";
            LTotalGPro.ForeColor = Color.White;
            LTotalGPro.Location = new Point(275, 6);
            LTotalGPro.Margin = new Padding(4, 0, 4, 0);
            LTotalGPro.Name = "LTotalGPro";
            LTotalGPro.Size = new Size(101, 25);
            LTotalGPro.TabIndex = 37;
            LTotalGPro.Text = "المجموع";
            LTotalGPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LPriceGPro
            // 
            LPriceGPro.AccessibleDescription = "Price";
            LPriceGPro.ForeColor = Color.White;
            LPriceGPro.Location = new Point(379, 6);
            LPriceGPro.Margin = new Padding(4, 0, 4, 0);
            LPriceGPro.Name = "LPriceGPro";
            LPriceGPro.Size = new Size(101, 25);
            LPriceGPro.TabIndex = 36;
            LPriceGPro.Text = "السعر";
            LPriceGPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LBarcodeGPro
            // 
            LBarcodeGPro.AccessibleDescription = "Barcode";
            LBarcodeGPro.Cursor = Cursors.Hand;
            LBarcodeGPro.ForeColor = Color.White;
            LBarcodeGPro.Location = new Point(600, 6);
            LBarcodeGPro.Margin = new Padding(4, 0, 4, 0);
            LBarcodeGPro.Name = "LBarcodeGPro";
            LBarcodeGPro.Size = new Size(133, 25);
            LBarcodeGPro.TabIndex = 34;
            LBarcodeGPro.Text = "باركود";
            LBarcodeGPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LQuantityGPro
            // 
            LQuantityGPro.AccessibleDescription = "Quantity";
            LQuantityGPro.ForeColor = Color.White;
            LQuantityGPro.Location = new Point(475, 6);
            LQuantityGPro.Margin = new Padding(4, 0, 4, 0);
            LQuantityGPro.Name = "LQuantityGPro";
            LQuantityGPro.Size = new Size(101, 25);
            LQuantityGPro.TabIndex = 33;
            LQuantityGPro.Text = "الكمية";
            LQuantityGPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LItemGPro
            // 
            LItemGPro.AccessibleDescription = "Item";
            LItemGPro.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            LItemGPro.ForeColor = Color.White;
            LItemGPro.Location = new Point(755, 6);
            LItemGPro.Margin = new Padding(4, 0, 4, 0);
            LItemGPro.Name = "LItemGPro";
            LItemGPro.Size = new Size(221, 25);
            LItemGPro.TabIndex = 29;
            LItemGPro.Text = "الصنف";
            LItemGPro.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // NumSubItemPro
            // 
            NumSubItemPro.Anchor = AnchorStyles.Right;
            NumSubItemPro.BackColor = Color.Transparent;
            NumSubItemPro.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            NumSubItemPro.ForeColor = Color.White;
            NumSubItemPro.Location = new Point(988, 0);
            NumSubItemPro.Margin = new Padding(4, 0, 4, 0);
            NumSubItemPro.Name = "NumSubItemPro";
            NumSubItemPro.Size = new Size(67, 36);
            NumSubItemPro.TabIndex = 0;
            NumSubItemPro.Text = "#";
            NumSubItemPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Scroll_D_SubItemPro
            // 
            Scroll_D_SubItemPro.Cursor = Cursors.Hand;
            Scroll_D_SubItemPro.Location = new Point(19, 418);
            Scroll_D_SubItemPro.Margin = new Padding(4);
            Scroll_D_SubItemPro.Name = "Scroll_D_SubItemPro";
            Scroll_D_SubItemPro.Size = new Size(21, 20);
            Scroll_D_SubItemPro.TabIndex = 75;
            Scroll_D_SubItemPro.TabStop = false;
            // 
            // LineLabelSubItemPro
            // 
            LineLabelSubItemPro.BackColor = SystemColors.ControlLightLight;
            LineLabelSubItemPro.Location = new Point(28, 126);
            LineLabelSubItemPro.Margin = new Padding(4, 0, 4, 0);
            LineLabelSubItemPro.Name = "LineLabelSubItemPro";
            LineLabelSubItemPro.Size = new Size(3, 297);
            LineLabelSubItemPro.TabIndex = 76;
            // 
            // P_SubItemsPro
            // 
            P_SubItemsPro.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsPro.BackColor = Color.Transparent;
            P_SubItemsPro.BorderStyle = BorderStyle.FixedSingle;
            P_SubItemsPro.Location = new Point(41, 111);
            P_SubItemsPro.Margin = new Padding(4);
            P_SubItemsPro.Name = "P_SubItemsPro";
            P_SubItemsPro.Size = new Size(1074, 327);
            P_SubItemsPro.TabIndex = 77;
            // 
            // Scroll_U_SubItemPro
            // 
            Scroll_U_SubItemPro.Cursor = Cursors.Hand;
            Scroll_U_SubItemPro.Location = new Point(19, 110);
            Scroll_U_SubItemPro.Margin = new Padding(4);
            Scroll_U_SubItemPro.Name = "Scroll_U_SubItemPro";
            Scroll_U_SubItemPro.Size = new Size(21, 20);
            Scroll_U_SubItemPro.TabIndex = 74;
            Scroll_U_SubItemPro.TabStop = false;
            // 
            // P_SubItemsAll_Alm
            // 
            P_SubItemsAll_Alm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsAll_Alm.Controls.Add(P_Header_Alm);
            P_SubItemsAll_Alm.Controls.Add(P_SubItemsAlmTitles);
            P_SubItemsAll_Alm.Controls.Add(Scroll_D_2);
            P_SubItemsAll_Alm.Controls.Add(LineLabelSubItemAlm);
            P_SubItemsAll_Alm.Controls.Add(P_SubItem_Alm);
            P_SubItemsAll_Alm.Controls.Add(Scroll_U_2);
            P_SubItemsAll_Alm.Location = new Point(27, 138);
            P_SubItemsAll_Alm.Margin = new Padding(4);
            P_SubItemsAll_Alm.Name = "P_SubItemsAll_Alm";
            P_SubItemsAll_Alm.Size = new Size(1133, 446);
            P_SubItemsAll_Alm.TabIndex = 83;
            P_SubItemsAll_Alm.Visible = false;
            // 
            // P_Header_Alm
            // 
            P_Header_Alm.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_Header_Alm.Location = new Point(41, 6);
            P_Header_Alm.Margin = new Padding(4);
            P_Header_Alm.Name = "P_Header_Alm";
            P_Header_Alm.Size = new Size(1075, 73);
            P_Header_Alm.TabIndex = 79;
            // 
            // P_SubItemsAlmTitles
            // 
            P_SubItemsAlmTitles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsAlmTitles.BackColor = Color.DarkGray;
            P_SubItemsAlmTitles.Controls.Add(LTotal);
            P_SubItemsAlmTitles.Controls.Add(LPrice);
            P_SubItemsAlmTitles.Controls.Add(Pic_Switch);
            P_SubItemsAlmTitles.Controls.Add(LBarCode);
            P_SubItemsAlmTitles.Controls.Add(LPiecesCount);
            P_SubItemsAlmTitles.Controls.Add(LTotalWeight);
            P_SubItemsAlmTitles.Controls.Add(LMWeight);
            P_SubItemsAlmTitles.Controls.Add(LPieceHeight);
            P_SubItemsAlmTitles.Controls.Add(LItem);
            P_SubItemsAlmTitles.Controls.Add(num);
            P_SubItemsAlmTitles.Location = new Point(41, 76);
            P_SubItemsAlmTitles.Margin = new Padding(4);
            P_SubItemsAlmTitles.Name = "P_SubItemsAlmTitles";
            P_SubItemsAlmTitles.Size = new Size(1075, 36);
            P_SubItemsAlmTitles.TabIndex = 78;
            // 
            // LTotal
            // 
            LTotal.AccessibleDescription = "Total1";
            LTotal.ForeColor = Color.White;
            LTotal.Location = new Point(-1, 5);
            LTotal.Margin = new Padding(4, 0, 4, 0);
            LTotal.Name = "LTotal";
            LTotal.Size = new Size(73, 25);
            LTotal.TabIndex = 37;
            LTotal.Text = "المجموع";
            LTotal.TextAlign = ContentAlignment.MiddleCenter;
            LTotal.Visible = false;
            // 
            // LPrice
            // 
            LPrice.ForeColor = Color.White;
            LPrice.Location = new Point(129, 6);
            LPrice.Margin = new Padding(4, 0, 4, 0);
            LPrice.Name = "LPrice";
            LPrice.Size = new Size(75, 25);
            LPrice.TabIndex = 36;
            LPrice.Text = "السعر";
            LPrice.TextAlign = ContentAlignment.MiddleCenter;
            LPrice.Visible = false;
            // 
            // Pic_Switch
            // 
            Pic_Switch.Cursor = Cursors.Hand;
            Pic_Switch.Image = SelveLor.Properties.Resources.Refresh;
            Pic_Switch.Location = new Point(489, 2);
            Pic_Switch.Margin = new Padding(4);
            Pic_Switch.Name = "Pic_Switch";
            Pic_Switch.Size = new Size(44, 32);
            Pic_Switch.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Switch.TabIndex = 35;
            Pic_Switch.TabStop = false;
            // 
            // LBarCode
            // 
            LBarCode.Cursor = Cursors.Hand;
            LBarCode.ForeColor = Color.White;
            LBarCode.Location = new Point(537, 6);
            LBarCode.Margin = new Padding(4, 0, 4, 0);
            LBarCode.Name = "LBarCode";
            LBarCode.Size = new Size(203, 25);
            LBarCode.TabIndex = 34;
            LBarCode.Text = "باركود";
            LBarCode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LPiecesCount
            // 
            LPiecesCount.ForeColor = Color.White;
            LPiecesCount.Location = new Point(384, 6);
            LPiecesCount.Margin = new Padding(4, 0, 4, 0);
            LPiecesCount.Name = "LPiecesCount";
            LPiecesCount.Size = new Size(97, 25);
            LPiecesCount.TabIndex = 33;
            LPiecesCount.Text = "عدد القطع";
            LPiecesCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LTotalWeight
            // 
            LTotalWeight.ForeColor = Color.White;
            LTotalWeight.Location = new Point(60, 6);
            LTotalWeight.Margin = new Padding(4, 0, 4, 0);
            LTotalWeight.Name = "LTotalWeight";
            LTotalWeight.Size = new Size(73, 25);
            LTotalWeight.TabIndex = 32;
            LTotalWeight.Text = "الوزن الكلي";
            LTotalWeight.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LMWeight
            // 
            LMWeight.ForeColor = Color.White;
            LMWeight.Location = new Point(192, 6);
            LMWeight.Margin = new Padding(4, 0, 4, 0);
            LMWeight.Name = "LMWeight";
            LMWeight.Size = new Size(93, 25);
            LMWeight.TabIndex = 31;
            LMWeight.Text = "وزن المتر";
            LMWeight.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LPieceHeight
            // 
            LPieceHeight.ForeColor = Color.White;
            LPieceHeight.Location = new Point(283, 6);
            LPieceHeight.Margin = new Padding(4, 0, 4, 0);
            LPieceHeight.Name = "LPieceHeight";
            LPieceHeight.Size = new Size(108, 25);
            LPieceHeight.TabIndex = 30;
            LPieceHeight.Text = "طول القطعة";
            LPieceHeight.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LItem
            // 
            LItem.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            LItem.ForeColor = Color.White;
            LItem.Location = new Point(755, 6);
            LItem.Margin = new Padding(4, 0, 4, 0);
            LItem.Name = "LItem";
            LItem.Size = new Size(221, 25);
            LItem.TabIndex = 29;
            LItem.Text = "الصنف";
            LItem.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // num
            // 
            num.Anchor = AnchorStyles.Right;
            num.BackColor = Color.Transparent;
            num.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            num.ForeColor = Color.White;
            num.Location = new Point(988, 0);
            num.Margin = new Padding(4, 0, 4, 0);
            num.Name = "num";
            num.Size = new Size(67, 36);
            num.TabIndex = 0;
            num.Text = "#";
            num.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Scroll_D_2
            // 
            Scroll_D_2.Cursor = Cursors.Hand;
            Scroll_D_2.Location = new Point(19, 418);
            Scroll_D_2.Margin = new Padding(4);
            Scroll_D_2.Name = "Scroll_D_2";
            Scroll_D_2.Size = new Size(21, 20);
            Scroll_D_2.TabIndex = 75;
            Scroll_D_2.TabStop = false;
            // 
            // LineLabelSubItemAlm
            // 
            LineLabelSubItemAlm.BackColor = SystemColors.ControlLightLight;
            LineLabelSubItemAlm.Location = new Point(28, 126);
            LineLabelSubItemAlm.Margin = new Padding(4, 0, 4, 0);
            LineLabelSubItemAlm.Name = "LineLabelSubItemAlm";
            LineLabelSubItemAlm.Size = new Size(3, 297);
            LineLabelSubItemAlm.TabIndex = 76;
            // 
            // P_SubItem_Alm
            // 
            P_SubItem_Alm.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItem_Alm.BackColor = Color.Transparent;
            P_SubItem_Alm.BorderStyle = BorderStyle.FixedSingle;
            P_SubItem_Alm.Location = new Point(41, 111);
            P_SubItem_Alm.Margin = new Padding(4);
            P_SubItem_Alm.Name = "P_SubItem_Alm";
            P_SubItem_Alm.Size = new Size(1074, 327);
            P_SubItem_Alm.TabIndex = 77;
            // 
            // Scroll_U_2
            // 
            Scroll_U_2.Cursor = Cursors.Hand;
            Scroll_U_2.Location = new Point(19, 110);
            Scroll_U_2.Margin = new Padding(4);
            Scroll_U_2.Name = "Scroll_U_2";
            Scroll_U_2.Size = new Size(21, 20);
            Scroll_U_2.TabIndex = 74;
            Scroll_U_2.TabStop = false;
            // 
            // P2
            // 
            P2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P2.Controls.Add(Pic_DispImg);
            P2.Controls.Add(ControlChClick);
            P2.Controls.Add(lbl_ItemIdSearch);
            P2.Controls.Add(LClickSearch);
            P2.Controls.Add(txt_SearchStr);
            P2.Controls.Add(P_ProductionAll);
            P2.Controls.Add(P_ItemAll);
            P2.Controls.Add(P_ItemCost);
            P2.Controls.Add(P_TaxDisc);
            P2.Controls.Add(PImages);
            P2.Controls.Add(P_Accounts);
            P2.Location = new Point(27, 138);
            P2.Margin = new Padding(4);
            P2.Name = "P2";
            P2.Size = new Size(1133, 446);
            P2.TabIndex = 67;
            // 
            // Pic_DispImg
            // 
            Pic_DispImg.Cursor = Cursors.Hand;
            Pic_DispImg.Location = new Point(67, 59);
            Pic_DispImg.Margin = new Padding(4);
            Pic_DispImg.Name = "Pic_DispImg";
            Pic_DispImg.Size = new Size(0, 0);
            Pic_DispImg.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_DispImg.TabIndex = 83;
            Pic_DispImg.TabStop = false;
            Pic_DispImg.Visible = false;
            Pic_DispImg.Click += new EventHandler(Pic_DispImg_Click);
            // 
            // ControlChClick
            // 
            ControlChClick.Location = new Point(1024, 22);
            ControlChClick.Margin = new Padding(4);
            ControlChClick.Name = "ControlChClick";
            ControlChClick.Size = new Size(0, 0);
            ControlChClick.TabIndex = 79;
            ControlChClick.UseVisualStyleBackColor = true;
            // 
            // lbl_ItemIdSearch
            // 
            lbl_ItemIdSearch.Cursor = Cursors.Hand;
            lbl_ItemIdSearch.Location = new Point(171, 6);
            lbl_ItemIdSearch.Margin = new Padding(4, 0, 4, 0);
            lbl_ItemIdSearch.Name = "lbl_ItemIdSearch";
            lbl_ItemIdSearch.Size = new Size(13, 27);
            lbl_ItemIdSearch.TabIndex = 105;
            lbl_ItemIdSearch.TextAlign = ContentAlignment.MiddleCenter;
            lbl_ItemIdSearch.Visible = false;
            // 
            // LClickSearch
            // 
            LClickSearch.Cursor = Cursors.Hand;
            LClickSearch.Location = new Point(12, 6);
            LClickSearch.Margin = new Padding(4, 0, 4, 0);
            LClickSearch.Name = "LClickSearch";
            LClickSearch.Size = new Size(271, 33);
            LClickSearch.TabIndex = 84;
            LClickSearch.Text = "بحث";
            LClickSearch.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txt_SearchStr
            // 
            txt_SearchStr.BorderStyle = BorderStyle.FixedSingle;
            txt_SearchStr.Location = new Point(12, 6);
            txt_SearchStr.Margin = new Padding(4);
            txt_SearchStr.MaxLength = 200;
            txt_SearchStr.Name = "txt_SearchStr";
            txt_SearchStr.Size = new Size(270, 22);
            txt_SearchStr.TabIndex = 104;
            txt_SearchStr.Visible = false;
            // 
            // P_ProductionAll
            // 
            P_ProductionAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_ProductionAll.Controls.Add(P_Stage1);
            P_ProductionAll.Controls.Add(PHeaderProduction);
            P_ProductionAll.Controls.Add(P_Stage3);
            P_ProductionAll.Controls.Add(P_Stage2);
            P_ProductionAll.Location = new Point(0, 43);
            P_ProductionAll.Margin = new Padding(4);
            P_ProductionAll.Name = "P_ProductionAll";
            P_ProductionAll.Size = new Size(1133, 402);
            P_ProductionAll.TabIndex = 83;
            P_ProductionAll.Visible = false;
            // 
            // PHeaderProduction
            // 
            PHeaderProduction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            PHeaderProduction.Controls.Add(Pic_Stage5);
            PHeaderProduction.Controls.Add(Stage1);
            PHeaderProduction.Controls.Add(Stage5);
            PHeaderProduction.Controls.Add(Pic_Stage1);
            PHeaderProduction.Controls.Add(Pic_Stage4);
            PHeaderProduction.Controls.Add(Stage2);
            PHeaderProduction.Controls.Add(Stage4);
            PHeaderProduction.Controls.Add(Pic_Stage2);
            PHeaderProduction.Controls.Add(Pic_Stage3);
            PHeaderProduction.Controls.Add(Stage3);
            PHeaderProduction.Location = new Point(0, 0);
            PHeaderProduction.Margin = new Padding(4);
            PHeaderProduction.Name = "PHeaderProduction";
            PHeaderProduction.Size = new Size(1133, 41);
            PHeaderProduction.TabIndex = 112;
            // 
            // Pic_Stage5
            // 
            Pic_Stage5.Anchor = AnchorStyles.None;
            Pic_Stage5.Cursor = Cursors.Hand;
            Pic_Stage5.Location = new Point(4, 4);
            Pic_Stage5.Margin = new Padding(4);
            Pic_Stage5.Name = "Pic_Stage5";
            Pic_Stage5.Size = new Size(44, 32);
            Pic_Stage5.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Stage5.TabIndex = 111;
            Pic_Stage5.TabStop = false;
            // 
            // Stage1
            // 
            Stage1.Anchor = AnchorStyles.None;
            Stage1.BackColor = Color.Transparent;
            Stage1.Cursor = Cursors.Hand;
            Stage1.Location = new Point(997, 5);
            Stage1.Margin = new Padding(4, 0, 4, 0);
            Stage1.Name = "Stage1";
            Stage1.RightToLeft = RightToLeft.Yes;
            Stage1.Size = new Size(132, 31);
            Stage1.TabIndex = 102;
            Stage1.Text = "لا يوجد";
            Stage1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Stage5
            // 
            Stage5.Anchor = AnchorStyles.None;
            Stage5.BackColor = Color.Transparent;
            Stage5.Cursor = Cursors.Hand;
            Stage5.Location = new Point(51, 5);
            Stage5.Margin = new Padding(4, 0, 4, 0);
            Stage5.Name = "Stage5";
            Stage5.RightToLeft = RightToLeft.Yes;
            Stage5.Size = new Size(132, 31);
            Stage5.TabIndex = 110;
            Stage5.Text = "الفوترة";
            Stage5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Pic_Stage1
            // 
            Pic_Stage1.Anchor = AnchorStyles.None;
            Pic_Stage1.Cursor = Cursors.Hand;
            Pic_Stage1.Location = new Point(943, 4);
            Pic_Stage1.Margin = new Padding(4);
            Pic_Stage1.Name = "Pic_Stage1";
            Pic_Stage1.Size = new Size(44, 32);
            Pic_Stage1.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Stage1.TabIndex = 103;
            Pic_Stage1.TabStop = false;
            // 
            // Pic_Stage4
            // 
            Pic_Stage4.Anchor = AnchorStyles.None;
            Pic_Stage4.Cursor = Cursors.Hand;
            Pic_Stage4.Location = new Point(239, 4);
            Pic_Stage4.Margin = new Padding(4);
            Pic_Stage4.Name = "Pic_Stage4";
            Pic_Stage4.Size = new Size(44, 32);
            Pic_Stage4.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Stage4.TabIndex = 109;
            Pic_Stage4.TabStop = false;
            // 
            // Stage2
            // 
            Stage2.Anchor = AnchorStyles.None;
            Stage2.BackColor = Color.Transparent;
            Stage2.Cursor = Cursors.Hand;
            Stage2.Location = new Point(756, 5);
            Stage2.Margin = new Padding(4, 0, 4, 0);
            Stage2.Name = "Stage2";
            Stage2.RightToLeft = RightToLeft.Yes;
            Stage2.Size = new Size(132, 31);
            Stage2.TabIndex = 104;
            Stage2.Text = "بدء العملية";
            Stage2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Stage4
            // 
            Stage4.Anchor = AnchorStyles.None;
            Stage4.BackColor = Color.Transparent;
            Stage4.Cursor = Cursors.Hand;
            Stage4.Location = new Point(291, 5);
            Stage4.Margin = new Padding(4, 0, 4, 0);
            Stage4.Name = "Stage4";
            Stage4.RightToLeft = RightToLeft.Yes;
            Stage4.Size = new Size(132, 31);
            Stage4.TabIndex = 108;
            Stage4.Text = "تجهيز الإنتاج";
            Stage4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Pic_Stage2
            // 
            Pic_Stage2.Anchor = AnchorStyles.None;
            Pic_Stage2.Cursor = Cursors.Hand;
            Pic_Stage2.Location = new Point(708, 4);
            Pic_Stage2.Margin = new Padding(4);
            Pic_Stage2.Name = "Pic_Stage2";
            Pic_Stage2.Size = new Size(44, 32);
            Pic_Stage2.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Stage2.TabIndex = 105;
            Pic_Stage2.TabStop = false;
            // 
            // Pic_Stage3
            // 
            Pic_Stage3.Anchor = AnchorStyles.None;
            Pic_Stage3.Cursor = Cursors.Hand;
            Pic_Stage3.Location = new Point(473, 4);
            Pic_Stage3.Margin = new Padding(4);
            Pic_Stage3.Name = "Pic_Stage3";
            Pic_Stage3.Size = new Size(44, 32);
            Pic_Stage3.SizeMode = PictureBoxSizeMode.StretchImage;
            Pic_Stage3.TabIndex = 107;
            Pic_Stage3.TabStop = false;
            // 
            // Stage3
            // 
            Stage3.Anchor = AnchorStyles.None;
            Stage3.BackColor = Color.Transparent;
            Stage3.Cursor = Cursors.Hand;
            Stage3.Location = new Point(524, 5);
            Stage3.Margin = new Padding(4, 0, 4, 0);
            Stage3.Name = "Stage3";
            Stage3.RightToLeft = RightToLeft.Yes;
            Stage3.Size = new Size(132, 31);
            Stage3.TabIndex = 106;
            Stage3.Text = "ارسال للإنتاج";
            Stage3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // P_Stage3
            // 
            P_Stage3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_Stage3.Controls.Add(P_Stage3_Right);
            P_Stage3.Controls.Add(Scroll_D_Stage3);
            P_Stage3.Controls.Add(LineStage3);
            P_Stage3.Controls.Add(P_Stage3_Left);
            P_Stage3.Controls.Add(Scroll_U_Stage3);
            P_Stage3.Location = new Point(0, 39);
            P_Stage3.Margin = new Padding(4);
            P_Stage3.Name = "P_Stage3";
            P_Stage3.Size = new Size(1133, 363);
            P_Stage3.TabIndex = 79;
            // 
            // P_Stage3_Right
            // 
            P_Stage3_Right.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            P_Stage3_Right.BackColor = Color.Transparent;
            P_Stage3_Right.BorderStyle = BorderStyle.FixedSingle;
            P_Stage3_Right.Location = new Point(761, 15);
            P_Stage3_Right.Margin = new Padding(4);
            P_Stage3_Right.Name = "P_Stage3_Right";
            P_Stage3_Right.Size = new Size(353, 332);
            P_Stage3_Right.TabIndex = 110;
            // 
            // Scroll_D_Stage3
            // 
            Scroll_D_Stage3.Cursor = Cursors.Hand;
            Scroll_D_Stage3.Location = new Point(19, 325);
            Scroll_D_Stage3.Margin = new Padding(4);
            Scroll_D_Stage3.Name = "Scroll_D_Stage3";
            Scroll_D_Stage3.Size = new Size(21, 20);
            Scroll_D_Stage3.TabIndex = 107;
            Scroll_D_Stage3.TabStop = false;
            // 
            // LineStage3
            // 
            LineStage3.BackColor = SystemColors.ControlLightLight;
            LineStage3.Location = new Point(28, 36);
            LineStage3.Margin = new Padding(4, 0, 4, 0);
            LineStage3.Name = "LineStage3";
            LineStage3.Size = new Size(4, 284);
            LineStage3.TabIndex = 108;
            // 
            // P_Stage3_Left
            // 
            P_Stage3_Left.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_Stage3_Left.BackColor = Color.Transparent;
            P_Stage3_Left.BorderStyle = BorderStyle.FixedSingle;
            P_Stage3_Left.Location = new Point(41, 15);
            P_Stage3_Left.Margin = new Padding(4);
            P_Stage3_Left.Name = "P_Stage3_Left";
            P_Stage3_Left.Size = new Size(709, 332);
            P_Stage3_Left.TabIndex = 109;
            // 
            // Scroll_U_Stage3
            // 
            Scroll_U_Stage3.Cursor = Cursors.Hand;
            Scroll_U_Stage3.Location = new Point(19, 15);
            Scroll_U_Stage3.Margin = new Padding(4);
            Scroll_U_Stage3.Name = "Scroll_U_Stage3";
            Scroll_U_Stage3.Size = new Size(21, 20);
            Scroll_U_Stage3.TabIndex = 106;
            Scroll_U_Stage3.TabStop = false;
            // 
            // P_Stage2
            // 
            P_Stage2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_Stage2.Controls.Add(lbl_AccProId);
            P_Stage2.Controls.Add(txt_AccountPro);
            P_Stage2.Controls.Add(LAccountNamePro);
            P_Stage2.Controls.Add(P_Stage2_Right);
            P_Stage2.Controls.Add(Scroll_D_Stage2);
            P_Stage2.Controls.Add(LineStage2);
            P_Stage2.Controls.Add(P_Stage2_Left);
            P_Stage2.Controls.Add(Scroll_U_Stage2);
            P_Stage2.Location = new Point(0, 39);
            P_Stage2.Margin = new Padding(4);
            P_Stage2.Name = "P_Stage2";
            P_Stage2.Size = new Size(1133, 363);
            P_Stage2.TabIndex = 84;
            // 
            // lbl_AccProId
            // 
            lbl_AccProId.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            lbl_AccProId.BackColor = Color.Transparent;
            lbl_AccProId.Location = new Point(763, 286);
            lbl_AccProId.Margin = new Padding(4, 0, 4, 0);
            lbl_AccProId.Name = "lbl_AccProId";
            lbl_AccProId.RightToLeft = RightToLeft.Yes;
            lbl_AccProId.Size = new Size(159, 22);
            lbl_AccProId.TabIndex = 105;
            lbl_AccProId.TextAlign = ContentAlignment.BottomRight;
            // 
            // txt_AccountPro
            // 
            txt_AccountPro.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            txt_AccountPro.BorderStyle = BorderStyle.FixedSingle;
            txt_AccountPro.Location = new Point(763, 311);
            txt_AccountPro.Margin = new Padding(4);
            txt_AccountPro.MaxLength = 200;
            txt_AccountPro.Name = "txt_AccountPro";
            txt_AccountPro.Size = new Size(353, 22);
            txt_AccountPro.TabIndex = 104;
            // 
            // LAccountNamePro
            // 
            LAccountNamePro.AccessibleDescription = "AccountName";
            LAccountNamePro.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            LAccountNamePro.BackColor = Color.Transparent;
            LAccountNamePro.Location = new Point(929, 286);
            LAccountNamePro.Margin = new Padding(4, 0, 4, 0);
            LAccountNamePro.Name = "LAccountNamePro";
            LAccountNamePro.RightToLeft = RightToLeft.Yes;
            LAccountNamePro.Size = new Size(187, 22);
            LAccountNamePro.TabIndex = 104;
            LAccountNamePro.Text = "اسم الحساب";
            LAccountNamePro.TextAlign = ContentAlignment.BottomLeft;
            // 
            // P_Stage2_Right
            // 
            P_Stage2_Right.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            P_Stage2_Right.BackColor = Color.Transparent;
            P_Stage2_Right.BorderStyle = BorderStyle.FixedSingle;
            P_Stage2_Right.Location = new Point(763, 15);
            P_Stage2_Right.Margin = new Padding(4);
            P_Stage2_Right.Name = "P_Stage2_Right";
            P_Stage2_Right.Size = new Size(353, 267);
            P_Stage2_Right.TabIndex = 78;
            // 
            // Scroll_D_Stage2
            // 
            Scroll_D_Stage2.Cursor = Cursors.Hand;
            Scroll_D_Stage2.Location = new Point(20, 325);
            Scroll_D_Stage2.Margin = new Padding(4);
            Scroll_D_Stage2.Name = "Scroll_D_Stage2";
            Scroll_D_Stage2.Size = new Size(21, 20);
            Scroll_D_Stage2.TabIndex = 75;
            Scroll_D_Stage2.TabStop = false;
            // 
            // LineStage2
            // 
            LineStage2.BackColor = SystemColors.ControlLightLight;
            LineStage2.Location = new Point(29, 36);
            LineStage2.Margin = new Padding(4, 0, 4, 0);
            LineStage2.Name = "LineStage2";
            LineStage2.Size = new Size(4, 284);
            LineStage2.TabIndex = 76;
            // 
            // P_Stage2_Left
            // 
            P_Stage2_Left.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_Stage2_Left.BackColor = Color.Transparent;
            P_Stage2_Left.BorderStyle = BorderStyle.FixedSingle;
            P_Stage2_Left.Location = new Point(43, 15);
            P_Stage2_Left.Margin = new Padding(4);
            P_Stage2_Left.Name = "P_Stage2_Left";
            P_Stage2_Left.Size = new Size(709, 332);
            P_Stage2_Left.TabIndex = 77;
            // 
            // Scroll_U_Stage2
            // 
            Scroll_U_Stage2.Cursor = Cursors.Hand;
            Scroll_U_Stage2.Location = new Point(20, 15);
            Scroll_U_Stage2.Margin = new Padding(4);
            Scroll_U_Stage2.Name = "Scroll_U_Stage2";
            Scroll_U_Stage2.Size = new Size(21, 20);
            Scroll_U_Stage2.TabIndex = 74;
            Scroll_U_Stage2.TabStop = false;
            // 
            // P_Stage1
            // 
            P_Stage1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_Stage1.Controls.Add(btn_closeProd);
            P_Stage1.Controls.Add(LStage1Data);
            P_Stage1.Location = new Point(0, 39);
            P_Stage1.Margin = new Padding(4);
            P_Stage1.Name = "P_Stage1";
            P_Stage1.Size = new Size(1133, 363);
            P_Stage1.TabIndex = 78;
            // 
            // LStage1Data
            // 
            LStage1Data.Anchor = AnchorStyles.None;
            LStage1Data.BackColor = Color.Transparent;
            LStage1Data.Location = new Point(296, 112);
            LStage1Data.Margin = new Padding(4, 0, 4, 0);
            LStage1Data.Name = "LStage1Data";
            LStage1Data.RightToLeft = RightToLeft.Yes;
            LStage1Data.Size = new Size(541, 139);
            LStage1Data.TabIndex = 102;
            LStage1Data.Text = "لا يوجد انتاج";
            LStage1Data.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // P_ItemAll
            // 
            P_ItemAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_ItemAll.Controls.Add(Scroll_D);
            P_ItemAll.Controls.Add(LineLabel);
            P_ItemAll.Controls.Add(PAll);
            P_ItemAll.Controls.Add(Scroll_U);
            P_ItemAll.Location = new Point(0, 43);
            P_ItemAll.Margin = new Padding(4);
            P_ItemAll.Name = "P_ItemAll";
            P_ItemAll.Size = new Size(1133, 402);
            P_ItemAll.TabIndex = 82;
            // 
            // Scroll_D
            // 
            Scroll_D.Cursor = Cursors.Hand;
            Scroll_D.Location = new Point(20, 370);
            Scroll_D.Margin = new Padding(4);
            Scroll_D.Name = "Scroll_D";
            Scroll_D.Size = new Size(21, 20);
            Scroll_D.TabIndex = 75;
            Scroll_D.TabStop = false;
            // 
            // LineLabel
            // 
            LineLabel.BackColor = SystemColors.ControlLightLight;
            LineLabel.Location = new Point(29, 33);
            LineLabel.Margin = new Padding(4, 0, 4, 0);
            LineLabel.Name = "LineLabel";
            LineLabel.Size = new Size(13, 334);
            LineLabel.TabIndex = 76;
            // 
            // PAll
            // 
            PAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PAll.BackColor = Color.Transparent;
            PAll.BorderStyle = BorderStyle.FixedSingle;
            PAll.Location = new Point(43, 17);
            PAll.Margin = new Padding(4);
            PAll.Name = "PAll";
            PAll.Size = new Size(1067, 372);
            PAll.TabIndex = 77;
            // 
            // Scroll_U
            // 
            Scroll_U.Cursor = Cursors.Hand;
            Scroll_U.Location = new Point(20, 16);
            Scroll_U.Margin = new Padding(4);
            Scroll_U.Name = "Scroll_U";
            Scroll_U.Size = new Size(21, 20);
            Scroll_U.TabIndex = 74;
            Scroll_U.TabStop = false;
            // 
            // P_ItemCost
            // 
            P_ItemCost.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_ItemCost.Controls.Add(P_CostHeader);
            P_ItemCost.Controls.Add(Scroll_D_1);
            P_ItemCost.Controls.Add(LineLabel1);
            P_ItemCost.Controls.Add(Scroll_U_1);
            P_ItemCost.Controls.Add(P2N21);
            P_ItemCost.Location = new Point(0, 43);
            P_ItemCost.Margin = new Padding(4);
            P_ItemCost.Name = "P_ItemCost";
            P_ItemCost.Size = new Size(1133, 402);
            P_ItemCost.TabIndex = 82;
            P_ItemCost.Visible = false;
            // 
            // P_CostHeader
            // 
            P_CostHeader.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_CostHeader.BackColor = Color.DarkGray;
            P_CostHeader.Controls.Add(LC4);
            P_CostHeader.Controls.Add(LC6);
            P_CostHeader.Controls.Add(LC3);
            P_CostHeader.Controls.Add(LC1);
            P_CostHeader.Controls.Add(LC2);
            P_CostHeader.Controls.Add(LC5);
            P_CostHeader.Controls.Add(LC8);
            P_CostHeader.Controls.Add(LC7);
            P_CostHeader.Controls.Add(LC9);
            P_CostHeader.Location = new Point(43, 9);
            P_CostHeader.Margin = new Padding(4);
            P_CostHeader.Name = "P_CostHeader";
            P_CostHeader.Size = new Size(1068, 36);
            P_CostHeader.TabIndex = 79;
            // 
            // LC4
            // 
            LC4.AccessibleDescription = "Note";
            LC4.BackColor = Color.Transparent;
            LC4.Location = new Point(488, 5);
            LC4.Margin = new Padding(4, 0, 4, 0);
            LC4.Name = "LC4";
            LC4.RightToLeft = RightToLeft.Yes;
            LC4.Size = new Size(87, 25);
            LC4.TabIndex = 109;
            LC4.Text = "الملاحظة";
            LC4.TextAlign = ContentAlignment.BottomCenter;
            // 
            // LC6
            // 
            LC6.AccessibleDescription = "Note";
            LC6.BackColor = Color.Transparent;
            LC6.Location = new Point(281, 5);
            LC6.Margin = new Padding(4, 0, 4, 0);
            LC6.Name = "LC6";
            LC6.RightToLeft = RightToLeft.Yes;
            LC6.Size = new Size(104, 25);
            LC6.TabIndex = 108;
            LC6.Text = "الأصناف";
            LC6.TextAlign = ContentAlignment.BottomCenter;
            // 
            // LC3
            // 
            LC3.AccessibleDescription = "AccountName";
            LC3.BackColor = Color.Transparent;
            LC3.Location = new Point(577, 5);
            LC3.Margin = new Padding(4, 0, 4, 0);
            LC3.Name = "LC3";
            LC3.RightToLeft = RightToLeft.Yes;
            LC3.Size = new Size(223, 25);
            LC3.TabIndex = 107;
            LC3.Text = "اسم حساب المصروفات";
            LC3.TextAlign = ContentAlignment.BottomLeft;
            // 
            // LC1
            // 
            LC1.Font = new Font("Tahoma", 9.75F);
            LC1.Location = new Point(1027, 6);
            LC1.Margin = new Padding(4, 0, 4, 0);
            LC1.Name = "LC1";
            LC1.Size = new Size(35, 25);
            LC1.TabIndex = 10;
            LC1.Text = "#";
            LC1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LC2
            // 
            LC2.AccessibleDescription = "AccountName";
            LC2.BackColor = Color.Transparent;
            LC2.Location = new Point(803, 5);
            LC2.Margin = new Padding(4, 0, 4, 0);
            LC2.Name = "LC2";
            LC2.RightToLeft = RightToLeft.Yes;
            LC2.Size = new Size(223, 25);
            LC2.TabIndex = 104;
            LC2.Text = "اسم حساب المصروفات";
            LC2.TextAlign = ContentAlignment.BottomLeft;
            // 
            // LC5
            // 
            LC5.AccessibleDescription = "Note";
            LC5.BackColor = Color.Transparent;
            LC5.Location = new Point(372, 5);
            LC5.Margin = new Padding(4, 0, 4, 0);
            LC5.Name = "LC5";
            LC5.RightToLeft = RightToLeft.Yes;
            LC5.Size = new Size(124, 25);
            LC5.TabIndex = 105;
            LC5.Text = "التوزيع";
            LC5.TextAlign = ContentAlignment.BottomCenter;
            // 
            // LC8
            // 
            LC8.BackColor = Color.Transparent;
            LC8.Location = new Point(100, 5);
            LC8.Margin = new Padding(4, 0, 4, 0);
            LC8.Name = "LC8";
            LC8.RightToLeft = RightToLeft.Yes;
            LC8.Size = new Size(84, 25);
            LC8.TabIndex = 105;
            LC8.Text = "قيمة العملة";
            LC8.TextAlign = ContentAlignment.BottomCenter;
            // 
            // LC7
            // 
            LC7.BackColor = Color.Transparent;
            LC7.Location = new Point(192, 5);
            LC7.Margin = new Padding(4, 0, 4, 0);
            LC7.Name = "LC7";
            LC7.RightToLeft = RightToLeft.Yes;
            LC7.Size = new Size(84, 25);
            LC7.TabIndex = 104;
            LC7.Text = "عملة القيد";
            LC7.TextAlign = ContentAlignment.BottomCenter;
            // 
            // LC9
            // 
            LC9.AccessibleDescription = "Total";
            LC9.BackColor = Color.Transparent;
            LC9.Location = new Point(7, 5);
            LC9.Margin = new Padding(4, 0, 4, 0);
            LC9.Name = "LC9";
            LC9.RightToLeft = RightToLeft.Yes;
            LC9.Size = new Size(85, 25);
            LC9.TabIndex = 106;
            LC9.Text = "المجموع";
            LC9.TextAlign = ContentAlignment.BottomCenter;
            // 
            // Scroll_D_1
            // 
            Scroll_D_1.Cursor = Cursors.Hand;
            Scroll_D_1.Location = new Point(17, 370);
            Scroll_D_1.Margin = new Padding(4);
            Scroll_D_1.Name = "Scroll_D_1";
            Scroll_D_1.Size = new Size(21, 20);
            Scroll_D_1.TabIndex = 75;
            Scroll_D_1.TabStop = false;
            // 
            // LineLabel1
            // 
            LineLabel1.BackColor = SystemColors.ControlLightLight;
            LineLabel1.Location = new Point(27, 32);
            LineLabel1.Margin = new Padding(4, 0, 4, 0);
            LineLabel1.Name = "LineLabel1";
            LineLabel1.Size = new Size(13, 342);
            LineLabel1.TabIndex = 76;
            // 
            // Scroll_U_1
            // 
            Scroll_U_1.Cursor = Cursors.Hand;
            Scroll_U_1.Location = new Point(17, 17);
            Scroll_U_1.Margin = new Padding(4);
            Scroll_U_1.Name = "Scroll_U_1";
            Scroll_U_1.Size = new Size(21, 20);
            Scroll_U_1.TabIndex = 74;
            Scroll_U_1.TabStop = false;
            // 
            // P2N21
            // 
            P2N21.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P2N21.BorderStyle = BorderStyle.FixedSingle;
            P2N21.Location = new Point(43, 43);
            P2N21.Margin = new Padding(4);
            P2N21.Name = "P2N21";
            P2N21.Size = new Size(1067, 347);
            P2N21.TabIndex = 78;
            // 
            // P_TaxDisc
            // 
            P_TaxDisc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_TaxDisc.Controls.Add(P_Disc);
            P_TaxDisc.Controls.Add(P_Tax);
            P_TaxDisc.Location = new Point(0, 43);
            P_TaxDisc.Margin = new Padding(4);
            P_TaxDisc.Name = "P_TaxDisc";
            P_TaxDisc.Size = new Size(1133, 402);
            P_TaxDisc.TabIndex = 81;
            // 
            // P_Disc
            // 
            P_Disc.Anchor = AnchorStyles.None;
            P_Disc.Controls.Add(L_DiscountType);
            P_Disc.Controls.Add(cmb_DiscType);
            P_Disc.Controls.Add(L_DiscTitle);
            P_Disc.Controls.Add(L_DiscountValue);
            P_Disc.Controls.Add(txt_DiscValue);
            P_Disc.Controls.Add(L_AccDiscount);
            P_Disc.Controls.Add(txt_DiscAcc);
            P_Disc.Controls.Add(lbl_AccDisc);
            P_Disc.FlowDirection = FlowDirection.TopDown;
            P_Disc.Location = new Point(395, 18);
            P_Disc.Margin = new Padding(4);
            P_Disc.Name = "P_Disc";
            P_Disc.Size = new Size(344, 364);
            P_Disc.TabIndex = 1;
            P_Disc.Visible = false;
            // 
            // L_DiscountType
            // 
            L_DiscountType.Cursor = Cursors.Default;
            L_DiscountType.Location = new Point(21, 12);
            L_DiscountType.Margin = new Padding(4, 12, 4, 0);
            L_DiscountType.Name = "L_DiscountType";
            L_DiscountType.Size = new Size(319, 33);
            L_DiscountType.TabIndex = 106;
            L_DiscountType.Text = "نوع الخصم";
            L_DiscountType.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmb_DiscType
            // 
            cmb_DiscType.Cursor = Cursors.Default;
            cmb_DiscType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_DiscType.FlatStyle = FlatStyle.Flat;
            cmb_DiscType.FormattingEnabled = true;
            cmb_DiscType.Location = new Point(23, 49);
            cmb_DiscType.Margin = new Padding(4);
            cmb_DiscType.Name = "cmb_DiscType";
            cmb_DiscType.Size = new Size(317, 24);
            cmb_DiscType.TabIndex = 107;
            // 
            // L_DiscTitle
            // 
            L_DiscTitle.Cursor = Cursors.Default;
            L_DiscTitle.Location = new Point(21, 89);
            L_DiscTitle.Margin = new Padding(4, 12, 4, 0);
            L_DiscTitle.Name = "L_DiscTitle";
            L_DiscTitle.Size = new Size(319, 68);
            L_DiscTitle.TabIndex = 108;
            L_DiscTitle.Text = "نوع الخصم";
            L_DiscTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // L_DiscountValue
            // 
            L_DiscountValue.Cursor = Cursors.Default;
            L_DiscountValue.Location = new Point(21, 169);
            L_DiscountValue.Margin = new Padding(4, 12, 4, 0);
            L_DiscountValue.Name = "L_DiscountValue";
            L_DiscountValue.Size = new Size(319, 33);
            L_DiscountValue.TabIndex = 109;
            L_DiscountValue.Text = "قيمة الخصم";
            L_DiscountValue.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txt_DiscValue
            // 
            txt_DiscValue.Anchor = AnchorStyles.None;
            txt_DiscValue.BorderStyle = BorderStyle.FixedSingle;
            txt_DiscValue.Cursor = Cursors.Default;
            txt_DiscValue.Location = new Point(22, 206);
            txt_DiscValue.Margin = new Padding(4);
            txt_DiscValue.MaxLength = 200;
            txt_DiscValue.Name = "txt_DiscValue";
            txt_DiscValue.ReadOnly = true;
            txt_DiscValue.Size = new Size(318, 22);
            txt_DiscValue.TabIndex = 104;
            txt_DiscValue.TextAlign = HorizontalAlignment.Center;
            // 
            // L_AccDiscount
            // 
            L_AccDiscount.Cursor = Cursors.Default;
            L_AccDiscount.Location = new Point(21, 244);
            L_AccDiscount.Margin = new Padding(4, 12, 4, 0);
            L_AccDiscount.Name = "L_AccDiscount";
            L_AccDiscount.Size = new Size(319, 33);
            L_AccDiscount.TabIndex = 110;
            L_AccDiscount.Text = "حساب الخصم";
            L_AccDiscount.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_DiscAcc
            // 
            txt_DiscAcc.Anchor = AnchorStyles.None;
            txt_DiscAcc.BorderStyle = BorderStyle.FixedSingle;
            txt_DiscAcc.Cursor = Cursors.Default;
            txt_DiscAcc.Location = new Point(22, 281);
            txt_DiscAcc.Margin = new Padding(4);
            txt_DiscAcc.MaxLength = 200;
            txt_DiscAcc.Name = "txt_DiscAcc";
            txt_DiscAcc.ReadOnly = true;
            txt_DiscAcc.Size = new Size(318, 22);
            txt_DiscAcc.TabIndex = 111;
            // 
            // lbl_AccDisc
            // 
            lbl_AccDisc.Cursor = Cursors.Default;
            lbl_AccDisc.Location = new Point(21, 307);
            lbl_AccDisc.Margin = new Padding(4, 0, 4, 0);
            lbl_AccDisc.Name = "lbl_AccDisc";
            lbl_AccDisc.Size = new Size(319, 33);
            lbl_AccDisc.TabIndex = 112;
            lbl_AccDisc.TextAlign = ContentAlignment.MiddleRight;
            // 
            // P_Tax
            // 
            P_Tax.Anchor = AnchorStyles.None;
            P_Tax.Controls.Add(L_TaxType);
            P_Tax.Controls.Add(cmb_TaxType);
            P_Tax.Controls.Add(L_TaxTitle);
            P_Tax.Controls.Add(L_TaxValue);
            P_Tax.Controls.Add(txt_TaxValue);
            P_Tax.Controls.Add(L_TaxAcc);
            P_Tax.Controls.Add(txt_TaxAcc);
            P_Tax.Controls.Add(lbl_AccTax);
            P_Tax.FlowDirection = FlowDirection.TopDown;
            P_Tax.Location = new Point(768, 18);
            P_Tax.Margin = new Padding(4);
            P_Tax.Name = "P_Tax";
            P_Tax.Size = new Size(344, 364);
            P_Tax.TabIndex = 0;
            P_Tax.Visible = false;
            // 
            // L_TaxType
            // 
            L_TaxType.Cursor = Cursors.Default;
            L_TaxType.Location = new Point(21, 12);
            L_TaxType.Margin = new Padding(4, 12, 4, 0);
            L_TaxType.Name = "L_TaxType";
            L_TaxType.Size = new Size(319, 33);
            L_TaxType.TabIndex = 106;
            L_TaxType.Text = "نوع الضريبة";
            L_TaxType.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // cmb_TaxType
            // 
            cmb_TaxType.Cursor = Cursors.Default;
            cmb_TaxType.DropDownStyle = ComboBoxStyle.DropDownList;
            cmb_TaxType.FlatStyle = FlatStyle.Flat;
            cmb_TaxType.FormattingEnabled = true;
            cmb_TaxType.Location = new Point(23, 49);
            cmb_TaxType.Margin = new Padding(4);
            cmb_TaxType.Name = "cmb_TaxType";
            cmb_TaxType.Size = new Size(317, 24);
            cmb_TaxType.TabIndex = 107;
            // 
            // L_TaxTitle
            // 
            L_TaxTitle.Cursor = Cursors.Default;
            L_TaxTitle.Location = new Point(21, 89);
            L_TaxTitle.Margin = new Padding(4, 12, 4, 0);
            L_TaxTitle.Name = "L_TaxTitle";
            L_TaxTitle.Size = new Size(319, 68);
            L_TaxTitle.TabIndex = 108;
            L_TaxTitle.Text = "نوع الضريبة";
            L_TaxTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // L_TaxValue
            // 
            L_TaxValue.Cursor = Cursors.Default;
            L_TaxValue.Location = new Point(21, 169);
            L_TaxValue.Margin = new Padding(4, 12, 4, 0);
            L_TaxValue.Name = "L_TaxValue";
            L_TaxValue.Size = new Size(319, 33);
            L_TaxValue.TabIndex = 109;
            L_TaxValue.Text = "قيمة الضريبة";
            L_TaxValue.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txt_TaxValue
            // 
            txt_TaxValue.Anchor = AnchorStyles.None;
            txt_TaxValue.BorderStyle = BorderStyle.FixedSingle;
            txt_TaxValue.Cursor = Cursors.Default;
            txt_TaxValue.Location = new Point(22, 206);
            txt_TaxValue.Margin = new Padding(4);
            txt_TaxValue.MaxLength = 200;
            txt_TaxValue.Name = "txt_TaxValue";
            txt_TaxValue.ReadOnly = true;
            txt_TaxValue.Size = new Size(318, 22);
            txt_TaxValue.TabIndex = 104;
            txt_TaxValue.TextAlign = HorizontalAlignment.Center;
            // 
            // L_TaxAcc
            // 
            L_TaxAcc.Cursor = Cursors.Default;
            L_TaxAcc.Location = new Point(21, 244);
            L_TaxAcc.Margin = new Padding(4, 12, 4, 0);
            L_TaxAcc.Name = "L_TaxAcc";
            L_TaxAcc.Size = new Size(319, 33);
            L_TaxAcc.TabIndex = 110;
            L_TaxAcc.Text = "حساب الضريبة";
            L_TaxAcc.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_TaxAcc
            // 
            txt_TaxAcc.Anchor = AnchorStyles.None;
            txt_TaxAcc.BorderStyle = BorderStyle.FixedSingle;
            txt_TaxAcc.Cursor = Cursors.Default;
            txt_TaxAcc.Location = new Point(22, 281);
            txt_TaxAcc.Margin = new Padding(4);
            txt_TaxAcc.MaxLength = 200;
            txt_TaxAcc.Name = "txt_TaxAcc";
            txt_TaxAcc.ReadOnly = true;
            txt_TaxAcc.Size = new Size(318, 22);
            txt_TaxAcc.TabIndex = 111;
            // 
            // lbl_AccTax
            // 
            lbl_AccTax.Cursor = Cursors.Default;
            lbl_AccTax.Location = new Point(21, 307);
            lbl_AccTax.Margin = new Padding(4, 0, 4, 0);
            lbl_AccTax.Name = "lbl_AccTax";
            lbl_AccTax.Size = new Size(319, 33);
            lbl_AccTax.TabIndex = 112;
            lbl_AccTax.TextAlign = ContentAlignment.MiddleRight;
            // 
            // PImages
            // 
            PImages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PImages.Controls.Add(lv_files);
            PImages.Controls.Add(btn_AddImage);
            PImages.Controls.Add(lvImages);
            PImages.Controls.Add(btnDeleteSelectedImage);
            PImages.Controls.Add(btnOpenImages);
            PImages.Location = new Point(0, 43);
            PImages.Margin = new Padding(4);
            PImages.Name = "PImages";
            PImages.Size = new Size(1133, 402);
            PImages.TabIndex = 112;
            PImages.Visible = false;
            PImages.Paint += new PaintEventHandler(PImages_Paint);
            // 
            // lv_files
            // 
            lv_files.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lv_files.BorderStyle = BorderStyle.FixedSingle;
            lv_files.HideSelection = false;
            lv_files.Location = new Point(24, 18);
            lv_files.Margin = new Padding(4);
            lv_files.Name = "lv_files";
            lv_files.RightToLeft = RightToLeft.No;
            lv_files.Size = new Size(262, 316);
            lv_files.TabIndex = 52;
            lv_files.UseCompatibleStateImageBehavior = false;
            // 
            // btn_AddImage
            // 
            btn_AddImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_AddImage.BackColor = Color.Transparent;
            btn_AddImage.Cursor = Cursors.Hand;
            btn_AddImage.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            btn_AddImage.FlatStyle = FlatStyle.Flat;
            btn_AddImage.Location = new Point(983, 350);
            btn_AddImage.Margin = new Padding(4);
            btn_AddImage.Name = "btn_AddImage";
            btn_AddImage.Size = new Size(127, 36);
            btn_AddImage.TabIndex = 48;
            btn_AddImage.Text = "إضافة ملف";
            btn_AddImage.UseVisualStyleBackColor = false;
            // 
            // lvImages
            // 
            lvImages.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvImages.HideSelection = false;
            lvImages.Location = new Point(295, 18);
            lvImages.Margin = new Padding(4);
            lvImages.Name = "lvImages";
            lvImages.RightToLeft = RightToLeft.No;
            lvImages.RightToLeftLayout = true;
            lvImages.Size = new Size(815, 315);
            lvImages.TabIndex = 0;
            lvImages.UseCompatibleStateImageBehavior = false;
            // 
            // btnDeleteSelectedImage
            // 
            btnDeleteSelectedImage.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnDeleteSelectedImage.BackColor = Color.Transparent;
            btnDeleteSelectedImage.Cursor = Cursors.Hand;
            btnDeleteSelectedImage.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            btnDeleteSelectedImage.FlatStyle = FlatStyle.Flat;
            btnDeleteSelectedImage.Location = new Point(843, 350);
            btnDeleteSelectedImage.Margin = new Padding(4);
            btnDeleteSelectedImage.Name = "btnDeleteSelectedImage";
            btnDeleteSelectedImage.Size = new Size(127, 36);
            btnDeleteSelectedImage.TabIndex = 49;
            btnDeleteSelectedImage.Text = "حذف الملف";
            btnDeleteSelectedImage.UseVisualStyleBackColor = false;
            // 
            // btnOpenImages
            // 
            btnOpenImages.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOpenImages.BackColor = Color.Transparent;
            btnOpenImages.Cursor = Cursors.Hand;
            btnOpenImages.Enabled = false;
            btnOpenImages.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            btnOpenImages.FlatStyle = FlatStyle.Flat;
            btnOpenImages.Location = new Point(843, 350);
            btnOpenImages.Margin = new Padding(4);
            btnOpenImages.Name = "btnOpenImages";
            btnOpenImages.Size = new Size(127, 36);
            btnOpenImages.TabIndex = 50;
            btnOpenImages.Text = "فتح الصور المحددة";
            btnOpenImages.UseVisualStyleBackColor = false;
            btnOpenImages.Visible = false;
            // 
            // P_Accounts
            // 
            P_Accounts.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_Accounts.Controls.Add(L_NoteNotAppear);
            P_Accounts.Controls.Add(txt_NoteInVis);
            P_Accounts.Controls.Add(txt_Note);
            P_Accounts.Controls.Add(L_NoteAppear);
            P_Accounts.Controls.Add(txt_ManualId);
            P_Accounts.Controls.Add(L_ManualId);
            P_Accounts.Controls.Add(flowLayoutPanel1);
            P_Accounts.Controls.Add(flowLayoutPanel2);
            P_Accounts.Location = new Point(0, 43);
            P_Accounts.Margin = new Padding(4);
            P_Accounts.Name = "P_Accounts";
            P_Accounts.Size = new Size(1133, 402);
            P_Accounts.TabIndex = 80;
            // 
            // L_NoteNotAppear
            // 
            L_NoteNotAppear.Anchor = AnchorStyles.Bottom;
            L_NoteNotAppear.Location = new Point(32, 258);
            L_NoteNotAppear.Margin = new Padding(4, 0, 4, 0);
            L_NoteNotAppear.Name = "L_NoteNotAppear";
            L_NoteNotAppear.Size = new Size(523, 22);
            L_NoteNotAppear.TabIndex = 122;
            L_NoteNotAppear.Text = "ملاحظة لا تظهر بالكشف";
            L_NoteNotAppear.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_NoteInVis
            // 
            txt_NoteInVis.Anchor = AnchorStyles.Bottom;
            txt_NoteInVis.BorderStyle = BorderStyle.FixedSingle;
            txt_NoteInVis.Location = new Point(32, 284);
            txt_NoteInVis.Margin = new Padding(4);
            txt_NoteInVis.Multiline = true;
            txt_NoteInVis.Name = "txt_NoteInVis";
            txt_NoteInVis.ScrollBars = ScrollBars.Vertical;
            txt_NoteInVis.Size = new Size(522, 102);
            txt_NoteInVis.TabIndex = 121;
            // 
            // txt_Note
            // 
            txt_Note.Anchor = AnchorStyles.Bottom;
            txt_Note.BorderStyle = BorderStyle.FixedSingle;
            txt_Note.Location = new Point(579, 284);
            txt_Note.Margin = new Padding(4);
            txt_Note.Multiline = true;
            txt_Note.Name = "txt_Note";
            txt_Note.ScrollBars = ScrollBars.Vertical;
            txt_Note.Size = new Size(533, 102);
            txt_Note.TabIndex = 120;
            // 
            // L_NoteAppear
            // 
            L_NoteAppear.Anchor = AnchorStyles.Bottom;
            L_NoteAppear.Location = new Point(579, 258);
            L_NoteAppear.Margin = new Padding(4, 0, 4, 0);
            L_NoteAppear.Name = "L_NoteAppear";
            L_NoteAppear.Size = new Size(533, 22);
            L_NoteAppear.TabIndex = 119;
            L_NoteAppear.Text = "ملاحظات تظهر بالكشف";
            L_NoteAppear.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // txt_ManualId
            // 
            txt_ManualId.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txt_ManualId.Location = new Point(803, 65);
            txt_ManualId.Margin = new Padding(4);
            txt_ManualId.Name = "txt_ManualId";
            txt_ManualId.Size = new Size(308, 22);
            txt_ManualId.TabIndex = 5;
            // 
            // L_ManualId
            // 
            L_ManualId.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            L_ManualId.Location = new Point(955, 37);
            L_ManualId.Margin = new Padding(4, 0, 4, 0);
            L_ManualId.Name = "L_ManualId";
            L_ManualId.Size = new Size(157, 25);
            L_ManualId.TabIndex = 4;
            L_ManualId.Text = "الرقم اليدوي";
            L_ManualId.TextAlign = ContentAlignment.BottomLeft;
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel1.Controls.Add(P_Store);
            flowLayoutPanel1.Controls.Add(P_RSellAcc);
            flowLayoutPanel1.Controls.Add(P_BuyAcc);
            flowLayoutPanel1.Controls.Add(flow_StoreAcc);
            flowLayoutPanel1.Location = new Point(32, 100);
            flowLayoutPanel1.Margin = new Padding(4);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            flowLayoutPanel1.Size = new Size(1084, 68);
            flowLayoutPanel1.TabIndex = 134;
            // 
            // P_Store
            // 
            P_Store.Controls.Add(L_Store);
            P_Store.Controls.Add(txt_StoreStr);
            P_Store.Controls.Add(lbl_StoreId);
            P_Store.Location = new Point(771, 4);
            P_Store.Margin = new Padding(4);
            P_Store.Name = "P_Store";
            P_Store.Size = new Size(309, 62);
            P_Store.TabIndex = 129;
            // 
            // L_Store
            // 
            L_Store.Anchor = AnchorStyles.None;
            L_Store.Location = new Point(152, 0);
            L_Store.Margin = new Padding(4, 0, 4, 0);
            L_Store.Name = "L_Store";
            L_Store.Size = new Size(157, 25);
            L_Store.TabIndex = 4;
            L_Store.Text = "المخزن";
            L_Store.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_StoreStr
            // 
            txt_StoreStr.Anchor = AnchorStyles.None;
            txt_StoreStr.Location = new Point(0, 28);
            txt_StoreStr.Margin = new Padding(4);
            txt_StoreStr.Name = "txt_StoreStr";
            txt_StoreStr.Size = new Size(308, 22);
            txt_StoreStr.TabIndex = 5;
            // 
            // lbl_StoreId
            // 
            lbl_StoreId.Anchor = AnchorStyles.None;
            lbl_StoreId.Location = new Point(0, 0);
            lbl_StoreId.Margin = new Padding(4, 0, 4, 0);
            lbl_StoreId.Name = "lbl_StoreId";
            lbl_StoreId.RightToLeft = RightToLeft.Yes;
            lbl_StoreId.Size = new Size(171, 25);
            lbl_StoreId.TabIndex = 6;
            lbl_StoreId.TextAlign = ContentAlignment.BottomRight;
            // 
            // P_RSellAcc
            // 
            P_RSellAcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_RSellAcc.Controls.Add(L_RSellAcc);
            P_RSellAcc.Controls.Add(txt_RSellAccount);
            P_RSellAcc.Controls.Add(lbl_RSellAccId);
            P_RSellAcc.Location = new Point(454, 4);
            P_RSellAcc.Margin = new Padding(4);
            P_RSellAcc.Name = "P_RSellAcc";
            P_RSellAcc.Size = new Size(309, 62);
            P_RSellAcc.TabIndex = 136;
            // 
            // L_RSellAcc
            // 
            L_RSellAcc.Anchor = AnchorStyles.None;
            L_RSellAcc.Location = new Point(135, 0);
            L_RSellAcc.Margin = new Padding(4, 0, 4, 0);
            L_RSellAcc.Name = "L_RSellAcc";
            L_RSellAcc.Size = new Size(175, 25);
            L_RSellAcc.TabIndex = 123;
            L_RSellAcc.Text = "حساب م. بيع";
            L_RSellAcc.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_RSellAccount
            // 
            txt_RSellAccount.Anchor = AnchorStyles.None;
            txt_RSellAccount.Location = new Point(0, 28);
            txt_RSellAccount.Margin = new Padding(4);
            txt_RSellAccount.Name = "txt_RSellAccount";
            txt_RSellAccount.Size = new Size(308, 22);
            txt_RSellAccount.TabIndex = 124;
            // 
            // lbl_RSellAccId
            // 
            lbl_RSellAccId.Anchor = AnchorStyles.None;
            lbl_RSellAccId.Location = new Point(0, 0);
            lbl_RSellAccId.Margin = new Padding(4, 0, 4, 0);
            lbl_RSellAccId.Name = "lbl_RSellAccId";
            lbl_RSellAccId.RightToLeft = RightToLeft.Yes;
            lbl_RSellAccId.Size = new Size(171, 25);
            lbl_RSellAccId.TabIndex = 125;
            lbl_RSellAccId.TextAlign = ContentAlignment.BottomRight;
            // 
            // P_BuyAcc
            // 
            P_BuyAcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_BuyAcc.Controls.Add(L_BuyAccount);
            P_BuyAcc.Controls.Add(txt_BuyAccount);
            P_BuyAcc.Controls.Add(lbl_BuyAccId);
            P_BuyAcc.Location = new Point(137, 4);
            P_BuyAcc.Margin = new Padding(4);
            P_BuyAcc.Name = "P_BuyAcc";
            P_BuyAcc.Size = new Size(309, 62);
            P_BuyAcc.TabIndex = 131;
            // 
            // L_BuyAccount
            // 
            L_BuyAccount.Anchor = AnchorStyles.None;
            L_BuyAccount.Location = new Point(135, 0);
            L_BuyAccount.Margin = new Padding(4, 0, 4, 0);
            L_BuyAccount.Name = "L_BuyAccount";
            L_BuyAccount.Size = new Size(175, 25);
            L_BuyAccount.TabIndex = 123;
            L_BuyAccount.Text = "حساب المشتريات";
            L_BuyAccount.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_BuyAccount
            // 
            txt_BuyAccount.Anchor = AnchorStyles.None;
            txt_BuyAccount.Location = new Point(0, 28);
            txt_BuyAccount.Margin = new Padding(4);
            txt_BuyAccount.Name = "txt_BuyAccount";
            txt_BuyAccount.Size = new Size(308, 22);
            txt_BuyAccount.TabIndex = 124;
            // 
            // lbl_BuyAccId
            // 
            lbl_BuyAccId.Anchor = AnchorStyles.None;
            lbl_BuyAccId.Location = new Point(0, 0);
            lbl_BuyAccId.Margin = new Padding(4, 0, 4, 0);
            lbl_BuyAccId.Name = "lbl_BuyAccId";
            lbl_BuyAccId.RightToLeft = RightToLeft.Yes;
            lbl_BuyAccId.Size = new Size(171, 25);
            lbl_BuyAccId.TabIndex = 125;
            lbl_BuyAccId.TextAlign = ContentAlignment.BottomRight;
            // 
            // flow_StoreAcc
            // 
            flow_StoreAcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flow_StoreAcc.Controls.Add(P_StoreAcc);
            flow_StoreAcc.Location = new Point(635, 70);
            flow_StoreAcc.Margin = new Padding(0);
            flow_StoreAcc.Name = "flow_StoreAcc";
            flow_StoreAcc.Size = new Size(449, 68);
            flow_StoreAcc.TabIndex = 136;
            // 
            // P_StoreAcc
            // 
            P_StoreAcc.Controls.Add(lbl_StoreAccId);
            P_StoreAcc.Controls.Add(L_StoreAcc);
            P_StoreAcc.Controls.Add(txt_StoreAcc);
            P_StoreAcc.Location = new Point(136, 4);
            P_StoreAcc.Margin = new Padding(4);
            P_StoreAcc.Name = "P_StoreAcc";
            P_StoreAcc.Size = new Size(309, 62);
            P_StoreAcc.TabIndex = 130;
            // 
            // lbl_StoreAccId
            // 
            lbl_StoreAccId.Anchor = AnchorStyles.None;
            lbl_StoreAccId.Location = new Point(0, 0);
            lbl_StoreAccId.Margin = new Padding(4, 0, 4, 0);
            lbl_StoreAccId.Name = "lbl_StoreAccId";
            lbl_StoreAccId.RightToLeft = RightToLeft.Yes;
            lbl_StoreAccId.Size = new Size(171, 25);
            lbl_StoreAccId.TabIndex = 6;
            lbl_StoreAccId.TextAlign = ContentAlignment.BottomRight;
            // 
            // L_StoreAcc
            // 
            L_StoreAcc.Anchor = AnchorStyles.None;
            L_StoreAcc.Location = new Point(152, 0);
            L_StoreAcc.Margin = new Padding(4, 0, 4, 0);
            L_StoreAcc.Name = "L_StoreAcc";
            L_StoreAcc.Size = new Size(157, 25);
            L_StoreAcc.TabIndex = 4;
            L_StoreAcc.Text = "الحساب المخزن";
            L_StoreAcc.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_StoreAcc
            // 
            txt_StoreAcc.Anchor = AnchorStyles.None;
            txt_StoreAcc.Location = new Point(0, 28);
            txt_StoreAcc.Margin = new Padding(4);
            txt_StoreAcc.Name = "txt_StoreAcc";
            txt_StoreAcc.Size = new Size(308, 22);
            txt_StoreAcc.TabIndex = 5;
            // 
            // flowLayoutPanel2
            // 
            flowLayoutPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flowLayoutPanel2.Controls.Add(P_RBuyAcc);
            flowLayoutPanel2.Controls.Add(P_SellAcc);
            flowLayoutPanel2.Controls.Add(flow_IncommeCost);
            flowLayoutPanel2.Location = new Point(32, 176);
            flowLayoutPanel2.Margin = new Padding(4);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            flowLayoutPanel2.Size = new Size(1084, 68);
            flowLayoutPanel2.TabIndex = 135;
            // 
            // P_RBuyAcc
            // 
            P_RBuyAcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_RBuyAcc.Controls.Add(L_RBuyAcc);
            P_RBuyAcc.Controls.Add(lbl_RBuyAccId);
            P_RBuyAcc.Controls.Add(txt_RBuyAcc);
            P_RBuyAcc.Location = new Point(771, 4);
            P_RBuyAcc.Margin = new Padding(4);
            P_RBuyAcc.Name = "P_RBuyAcc";
            P_RBuyAcc.Size = new Size(309, 62);
            P_RBuyAcc.TabIndex = 133;
            // 
            // L_RBuyAcc
            // 
            L_RBuyAcc.Anchor = AnchorStyles.None;
            L_RBuyAcc.Location = new Point(140, 0);
            L_RBuyAcc.Margin = new Padding(4, 0, 4, 0);
            L_RBuyAcc.Name = "L_RBuyAcc";
            L_RBuyAcc.Size = new Size(169, 25);
            L_RBuyAcc.TabIndex = 126;
            L_RBuyAcc.Text = "حساب م. شراء";
            L_RBuyAcc.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lbl_RBuyAccId
            // 
            lbl_RBuyAccId.Anchor = AnchorStyles.None;
            lbl_RBuyAccId.Location = new Point(-1, 0);
            lbl_RBuyAccId.Margin = new Padding(4, 0, 4, 0);
            lbl_RBuyAccId.Name = "lbl_RBuyAccId";
            lbl_RBuyAccId.RightToLeft = RightToLeft.Yes;
            lbl_RBuyAccId.Size = new Size(171, 25);
            lbl_RBuyAccId.TabIndex = 128;
            lbl_RBuyAccId.TextAlign = ContentAlignment.BottomRight;
            // 
            // txt_RBuyAcc
            // 
            txt_RBuyAcc.Anchor = AnchorStyles.None;
            txt_RBuyAcc.Location = new Point(0, 28);
            txt_RBuyAcc.Margin = new Padding(4);
            txt_RBuyAcc.Name = "txt_RBuyAcc";
            txt_RBuyAcc.Size = new Size(308, 22);
            txt_RBuyAcc.TabIndex = 127;
            // 
            // P_SellAcc
            // 
            P_SellAcc.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_SellAcc.Controls.Add(L_SellAccount);
            P_SellAcc.Controls.Add(lbl_SellAccId);
            P_SellAcc.Controls.Add(txt_SellAcc);
            P_SellAcc.Location = new Point(454, 4);
            P_SellAcc.Margin = new Padding(4);
            P_SellAcc.Name = "P_SellAcc";
            P_SellAcc.Size = new Size(309, 62);
            P_SellAcc.TabIndex = 132;
            // 
            // L_SellAccount
            // 
            L_SellAccount.Anchor = AnchorStyles.None;
            L_SellAccount.Location = new Point(140, 0);
            L_SellAccount.Margin = new Padding(4, 0, 4, 0);
            L_SellAccount.Name = "L_SellAccount";
            L_SellAccount.Size = new Size(169, 25);
            L_SellAccount.TabIndex = 126;
            L_SellAccount.Text = "حساب المبيعات";
            L_SellAccount.TextAlign = ContentAlignment.BottomLeft;
            // 
            // lbl_SellAccId
            // 
            lbl_SellAccId.Anchor = AnchorStyles.None;
            lbl_SellAccId.Location = new Point(-1, 0);
            lbl_SellAccId.Margin = new Padding(4, 0, 4, 0);
            lbl_SellAccId.Name = "lbl_SellAccId";
            lbl_SellAccId.RightToLeft = RightToLeft.Yes;
            lbl_SellAccId.Size = new Size(171, 25);
            lbl_SellAccId.TabIndex = 128;
            lbl_SellAccId.TextAlign = ContentAlignment.BottomRight;
            // 
            // txt_SellAcc
            // 
            txt_SellAcc.Anchor = AnchorStyles.None;
            txt_SellAcc.Location = new Point(0, 28);
            txt_SellAcc.Margin = new Padding(4);
            txt_SellAcc.Name = "txt_SellAcc";
            txt_SellAcc.Size = new Size(308, 22);
            txt_SellAcc.TabIndex = 127;
            // 
            // flow_IncommeCost
            // 
            flow_IncommeCost.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            flow_IncommeCost.Controls.Add(P_IncommingAcc);
            flow_IncommeCost.Controls.Add(P_CostAcc);
            flow_IncommeCost.Location = new Point(317, 70);
            flow_IncommeCost.Margin = new Padding(0);
            flow_IncommeCost.Name = "flow_IncommeCost";
            flow_IncommeCost.Size = new Size(767, 68);
            flow_IncommeCost.TabIndex = 136;
            // 
            // P_IncommingAcc
            // 
            P_IncommingAcc.Controls.Add(lbl_SellIncomeAcc);
            P_IncommingAcc.Controls.Add(L_SellIncomming);
            P_IncommingAcc.Controls.Add(txt_SellIncomeAcc);
            P_IncommingAcc.Location = new Point(454, 4);
            P_IncommingAcc.Margin = new Padding(4);
            P_IncommingAcc.Name = "P_IncommingAcc";
            P_IncommingAcc.Size = new Size(309, 62);
            P_IncommingAcc.TabIndex = 133;
            // 
            // lbl_SellIncomeAcc
            // 
            lbl_SellIncomeAcc.Anchor = AnchorStyles.None;
            lbl_SellIncomeAcc.Location = new Point(0, 0);
            lbl_SellIncomeAcc.Margin = new Padding(4, 0, 4, 0);
            lbl_SellIncomeAcc.Name = "lbl_SellIncomeAcc";
            lbl_SellIncomeAcc.RightToLeft = RightToLeft.Yes;
            lbl_SellIncomeAcc.Size = new Size(175, 25);
            lbl_SellIncomeAcc.TabIndex = 6;
            lbl_SellIncomeAcc.TextAlign = ContentAlignment.BottomRight;
            // 
            // L_SellIncomming
            // 
            L_SellIncomming.Anchor = AnchorStyles.None;
            L_SellIncomming.Location = new Point(165, 0);
            L_SellIncomming.Margin = new Padding(4, 0, 4, 0);
            L_SellIncomming.Name = "L_SellIncomming";
            L_SellIncomming.Size = new Size(144, 25);
            L_SellIncomming.TabIndex = 4;
            L_SellIncomming.Text = "حساب الإيرادات";
            L_SellIncomming.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_SellIncomeAcc
            // 
            txt_SellIncomeAcc.Anchor = AnchorStyles.None;
            txt_SellIncomeAcc.Location = new Point(0, 28);
            txt_SellIncomeAcc.Margin = new Padding(4);
            txt_SellIncomeAcc.Name = "txt_SellIncomeAcc";
            txt_SellIncomeAcc.Size = new Size(308, 22);
            txt_SellIncomeAcc.TabIndex = 5;
            // 
            // P_CostAcc
            // 
            P_CostAcc.Controls.Add(lbl_CostBuyId);
            P_CostAcc.Controls.Add(L_CostAccount);
            P_CostAcc.Controls.Add(txt_CostAcc);
            P_CostAcc.Location = new Point(137, 4);
            P_CostAcc.Margin = new Padding(4);
            P_CostAcc.Name = "P_CostAcc";
            P_CostAcc.Size = new Size(309, 62);
            P_CostAcc.TabIndex = 133;
            // 
            // lbl_CostBuyId
            // 
            lbl_CostBuyId.Anchor = AnchorStyles.None;
            lbl_CostBuyId.Location = new Point(0, 0);
            lbl_CostBuyId.Margin = new Padding(4, 0, 4, 0);
            lbl_CostBuyId.Name = "lbl_CostBuyId";
            lbl_CostBuyId.RightToLeft = RightToLeft.Yes;
            lbl_CostBuyId.Size = new Size(71, 25);
            lbl_CostBuyId.TabIndex = 6;
            lbl_CostBuyId.TextAlign = ContentAlignment.BottomRight;
            // 
            // L_CostAccount
            // 
            L_CostAccount.Anchor = AnchorStyles.None;
            L_CostAccount.Location = new Point(91, 0);
            L_CostAccount.Margin = new Padding(4, 0, 4, 0);
            L_CostAccount.Name = "L_CostAccount";
            L_CostAccount.Size = new Size(219, 25);
            L_CostAccount.TabIndex = 4;
            L_CostAccount.Text = "حساب تكلفة البضاعة المباعة";
            L_CostAccount.TextAlign = ContentAlignment.BottomLeft;
            // 
            // txt_CostAcc
            // 
            txt_CostAcc.Anchor = AnchorStyles.None;
            txt_CostAcc.Location = new Point(0, 28);
            txt_CostAcc.Margin = new Padding(4);
            txt_CostAcc.Name = "txt_CostAcc";
            txt_CostAcc.Size = new Size(308, 22);
            txt_CostAcc.TabIndex = 5;
            // 
            // P_SubItemsAlmProdAll
            // 
            P_SubItemsAlmProdAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsAlmProdAll.Controls.Add(P_SubItemsAlmProd);
            P_SubItemsAlmProdAll.Controls.Add(panel2);
            P_SubItemsAlmProdAll.Controls.Add(panel3);
            P_SubItemsAlmProdAll.Controls.Add(Scroll_D_SubItemAlmPro);
            P_SubItemsAlmProdAll.Controls.Add(LineLabelSubItemAlmPro);
            P_SubItemsAlmProdAll.Controls.Add(Scroll_U_SubItemAlmPro);
            P_SubItemsAlmProdAll.Location = new Point(27, 138);
            P_SubItemsAlmProdAll.Margin = new Padding(4);
            P_SubItemsAlmProdAll.Name = "P_SubItemsAlmProdAll";
            P_SubItemsAlmProdAll.Size = new Size(1133, 446);
            P_SubItemsAlmProdAll.TabIndex = 101;
            P_SubItemsAlmProdAll.Visible = false;
            // 
            // P_SubItemsAlmProd
            // 
            P_SubItemsAlmProd.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsAlmProd.BackColor = Color.Transparent;
            P_SubItemsAlmProd.BorderStyle = BorderStyle.FixedSingle;
            P_SubItemsAlmProd.Location = new Point(41, 111);
            P_SubItemsAlmProd.Margin = new Padding(4);
            P_SubItemsAlmProd.Name = "P_SubItemsAlmProd";
            P_SubItemsAlmProd.Size = new Size(1074, 327);
            P_SubItemsAlmProd.TabIndex = 77;
            // 
            // panel2
            // 
            panel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel2.Location = new Point(41, 6);
            panel2.Margin = new Padding(4);
            panel2.Name = "panel2";
            panel2.Size = new Size(1075, 73);
            panel2.TabIndex = 79;
            // 
            // panel3
            // 
            panel3.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            panel3.BackColor = Color.DarkGray;
            panel3.Controls.Add(LTotalPro);
            panel3.Controls.Add(LPricePro);
            panel3.Controls.Add(LBarcodePro);
            panel3.Controls.Add(LPiecesCountPro);
            panel3.Controls.Add(LTotalWeightPro);
            panel3.Controls.Add(LMWeightPro);
            panel3.Controls.Add(LPieceHeightPro);
            panel3.Controls.Add(LItemPro);
            panel3.Controls.Add(numPro);
            panel3.Location = new Point(41, 76);
            panel3.Margin = new Padding(4);
            panel3.Name = "panel3";
            panel3.Size = new Size(1075, 36);
            panel3.TabIndex = 78;
            // 
            // LTotalPro
            // 
            LTotalPro.AccessibleDescription = "Total1";
            LTotalPro.ForeColor = Color.White;
            LTotalPro.Location = new Point(9, 5);
            LTotalPro.Margin = new Padding(4, 0, 4, 0);
            LTotalPro.Name = "LTotalPro";
            LTotalPro.Size = new Size(73, 25);
            LTotalPro.TabIndex = 47;
            LTotalPro.Text = "المجموع";
            LTotalPro.TextAlign = ContentAlignment.MiddleCenter;
            LTotalPro.Visible = false;
            // 
            // LPricePro
            // 
            LPricePro.AccessibleDescription = "Price";
            LPricePro.ForeColor = Color.White;
            LPricePro.Location = new Point(139, 6);
            LPricePro.Margin = new Padding(4, 0, 4, 0);
            LPricePro.Name = "LPricePro";
            LPricePro.Size = new Size(75, 25);
            LPricePro.TabIndex = 46;
            LPricePro.Text = "السعر";
            LPricePro.TextAlign = ContentAlignment.MiddleCenter;
            LPricePro.Visible = false;
            // 
            // LBarcodePro
            // 
            LBarcodePro.AccessibleDescription = "Barcode";
            LBarcodePro.Cursor = Cursors.Hand;
            LBarcodePro.ForeColor = Color.White;
            LBarcodePro.Location = new Point(547, 6);
            LBarcodePro.Margin = new Padding(4, 0, 4, 0);
            LBarcodePro.Name = "LBarcodePro";
            LBarcodePro.Size = new Size(203, 25);
            LBarcodePro.TabIndex = 44;
            LBarcodePro.Text = "باركود";
            LBarcodePro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LPiecesCountPro
            // 
            LPiecesCountPro.AccessibleDescription = "PiecesCount";
            LPiecesCountPro.ForeColor = Color.White;
            LPiecesCountPro.Location = new Point(395, 6);
            LPiecesCountPro.Margin = new Padding(4, 0, 4, 0);
            LPiecesCountPro.Name = "LPiecesCountPro";
            LPiecesCountPro.Size = new Size(97, 25);
            LPiecesCountPro.TabIndex = 43;
            LPiecesCountPro.Text = "عدد القطع";
            LPiecesCountPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LTotalWeightPro
            // 
            LTotalWeightPro.AccessibleDescription = "TotalWeight";
            LTotalWeightPro.ForeColor = Color.White;
            LTotalWeightPro.Location = new Point(69, 6);
            LTotalWeightPro.Margin = new Padding(4, 0, 4, 0);
            LTotalWeightPro.Name = "LTotalWeightPro";
            LTotalWeightPro.Size = new Size(73, 25);
            LTotalWeightPro.TabIndex = 42;
            LTotalWeightPro.Text = "الوزن الكلي";
            LTotalWeightPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LMWeightPro
            // 
            LMWeightPro.AccessibleDescription = "MWeight";
            LMWeightPro.ForeColor = Color.White;
            LMWeightPro.Location = new Point(203, 6);
            LMWeightPro.Margin = new Padding(4, 0, 4, 0);
            LMWeightPro.Name = "LMWeightPro";
            LMWeightPro.Size = new Size(93, 25);
            LMWeightPro.TabIndex = 41;
            LMWeightPro.Text = "وزن المتر";
            LMWeightPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LPieceHeightPro
            // 
            LPieceHeightPro.AccessibleDescription = "PieceHeight";
            LPieceHeightPro.ForeColor = Color.White;
            LPieceHeightPro.Location = new Point(293, 6);
            LPieceHeightPro.Margin = new Padding(4, 0, 4, 0);
            LPieceHeightPro.Name = "LPieceHeightPro";
            LPieceHeightPro.Size = new Size(108, 25);
            LPieceHeightPro.TabIndex = 40;
            LPieceHeightPro.Text = "طول القطعة";
            LPieceHeightPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LItemPro
            // 
            LItemPro.AccessibleDescription = "Item";
            LItemPro.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            LItemPro.ForeColor = Color.White;
            LItemPro.Location = new Point(765, 6);
            LItemPro.Margin = new Padding(4, 0, 4, 0);
            LItemPro.Name = "LItemPro";
            LItemPro.Size = new Size(221, 25);
            LItemPro.TabIndex = 39;
            LItemPro.Text = "الصنف";
            LItemPro.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // numPro
            // 
            numPro.Anchor = AnchorStyles.Right;
            numPro.BackColor = Color.Transparent;
            numPro.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            numPro.ForeColor = Color.White;
            numPro.Location = new Point(997, 0);
            numPro.Margin = new Padding(4, 0, 4, 0);
            numPro.Name = "numPro";
            numPro.Size = new Size(67, 36);
            numPro.TabIndex = 38;
            numPro.Text = "#";
            numPro.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Scroll_D_SubItemAlmPro
            // 
            Scroll_D_SubItemAlmPro.Cursor = Cursors.Hand;
            Scroll_D_SubItemAlmPro.Location = new Point(19, 418);
            Scroll_D_SubItemAlmPro.Margin = new Padding(4);
            Scroll_D_SubItemAlmPro.Name = "Scroll_D_SubItemAlmPro";
            Scroll_D_SubItemAlmPro.Size = new Size(21, 20);
            Scroll_D_SubItemAlmPro.TabIndex = 75;
            Scroll_D_SubItemAlmPro.TabStop = false;
            // 
            // LineLabelSubItemAlmPro
            // 
            LineLabelSubItemAlmPro.BackColor = SystemColors.ControlLightLight;
            LineLabelSubItemAlmPro.Location = new Point(28, 126);
            LineLabelSubItemAlmPro.Margin = new Padding(4, 0, 4, 0);
            LineLabelSubItemAlmPro.Name = "LineLabelSubItemAlmPro";
            LineLabelSubItemAlmPro.Size = new Size(3, 297);
            LineLabelSubItemAlmPro.TabIndex = 76;
            // 
            // Scroll_U_SubItemAlmPro
            // 
            Scroll_U_SubItemAlmPro.Cursor = Cursors.Hand;
            Scroll_U_SubItemAlmPro.Location = new Point(19, 110);
            Scroll_U_SubItemAlmPro.Margin = new Padding(4);
            Scroll_U_SubItemAlmPro.Name = "Scroll_U_SubItemAlmPro";
            Scroll_U_SubItemAlmPro.Size = new Size(21, 20);
            Scroll_U_SubItemAlmPro.TabIndex = 74;
            Scroll_U_SubItemAlmPro.TabStop = false;
            // 
            // P_SubItemsAll
            // 
            P_SubItemsAll.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsAll.Controls.Add(P_Header_SubItem);
            P_SubItemsAll.Controls.Add(P_SubItemsTitles);
            P_SubItemsAll.Controls.Add(Scroll_D_SubItem);
            P_SubItemsAll.Controls.Add(LineLabelSubItem);
            P_SubItemsAll.Controls.Add(P_SubItems);
            P_SubItemsAll.Controls.Add(Scroll_U_SubItem);
            P_SubItemsAll.Location = new Point(27, 138);
            P_SubItemsAll.Margin = new Padding(4);
            P_SubItemsAll.Name = "P_SubItemsAll";
            P_SubItemsAll.Size = new Size(1133, 446);
            P_SubItemsAll.TabIndex = 84;
            P_SubItemsAll.Visible = false;
            // 
            // P_Header_SubItem
            // 
            P_Header_SubItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_Header_SubItem.Location = new Point(41, 6);
            P_Header_SubItem.Margin = new Padding(4);
            P_Header_SubItem.Name = "P_Header_SubItem";
            P_Header_SubItem.Size = new Size(1075, 73);
            P_Header_SubItem.TabIndex = 79;
            // 
            // P_SubItemsTitles
            // 
            P_SubItemsTitles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItemsTitles.BackColor = Color.DarkGray;
            P_SubItemsTitles.Controls.Add(LTotPrice);
            P_SubItemsTitles.Controls.Add(LPriceCal);
            P_SubItemsTitles.Controls.Add(L_Total);
            P_SubItemsTitles.Controls.Add(L_Price);
            P_SubItemsTitles.Controls.Add(L_Barcode);
            P_SubItemsTitles.Controls.Add(L_Quantity);
            P_SubItemsTitles.Controls.Add(L_Item);
            P_SubItemsTitles.Controls.Add(NumSubItem);
            P_SubItemsTitles.Location = new Point(41, 76);
            P_SubItemsTitles.Margin = new Padding(4);
            P_SubItemsTitles.Name = "P_SubItemsTitles";
            P_SubItemsTitles.Size = new Size(1075, 36);
            P_SubItemsTitles.TabIndex = 78;
            // 
            // LTotPrice
            // 
            LTotPrice.AccessibleDescription = "Total1";
            LTotPrice.ForeColor = Color.White;
            LTotPrice.Location = new Point(20, 6);
            LTotPrice.Margin = new Padding(4, 0, 4, 0);
            LTotPrice.Name = "LTotPrice";
            LTotPrice.Size = new Size(101, 25);
            LTotPrice.TabIndex = 39;
            LTotPrice.Text = "المجموع";
            LTotPrice.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // LPriceCal
            // 
            LPriceCal.AccessibleDescription = "Price";
            LPriceCal.ForeColor = Color.White;
            LPriceCal.Location = new Point(165, 6);
            LPriceCal.Margin = new Padding(4, 0, 4, 0);
            LPriceCal.Name = "LPriceCal";
            LPriceCal.Size = new Size(101, 25);
            LPriceCal.TabIndex = 38;
            LPriceCal.Text = "السعر";
            LPriceCal.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // L_Total
            // 
            L_Total.AccessibleDescription = "Total1";
            L_Total.ForeColor = Color.White;
            L_Total.Location = new Point(275, 6);
            L_Total.Margin = new Padding(4, 0, 4, 0);
            L_Total.Name = "L_Total";
            L_Total.Size = new Size(101, 25);
            L_Total.TabIndex = 37;
            L_Total.Text = "المجموع";
            L_Total.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // L_Price
            // 
            L_Price.ForeColor = Color.White;
            L_Price.Location = new Point(379, 6);
            L_Price.Margin = new Padding(4, 0, 4, 0);
            L_Price.Name = "L_Price";
            L_Price.Size = new Size(101, 25);
            L_Price.TabIndex = 36;
            L_Price.Text = "السعر";
            L_Price.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // L_Barcode
            // 
            L_Barcode.Cursor = Cursors.Hand;
            L_Barcode.ForeColor = Color.White;
            L_Barcode.Location = new Point(600, 6);
            L_Barcode.Margin = new Padding(4, 0, 4, 0);
            L_Barcode.Name = "L_Barcode";
            L_Barcode.Size = new Size(133, 25);
            L_Barcode.TabIndex = 34;
            L_Barcode.Text = "باركود";
            L_Barcode.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // L_Quantity
            // 
            L_Quantity.ForeColor = Color.White;
            L_Quantity.Location = new Point(475, 6);
            L_Quantity.Margin = new Padding(4, 0, 4, 0);
            L_Quantity.Name = "L_Quantity";
            L_Quantity.Size = new Size(101, 25);
            L_Quantity.TabIndex = 33;
            L_Quantity.Text = "الكمية";
            L_Quantity.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // L_Item
            // 
            L_Item.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            L_Item.ForeColor = Color.White;
            L_Item.Location = new Point(755, 6);
            L_Item.Margin = new Padding(4, 0, 4, 0);
            L_Item.Name = "L_Item";
            L_Item.Size = new Size(221, 25);
            L_Item.TabIndex = 29;
            L_Item.Text = "الصنف";
            L_Item.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // NumSubItem
            // 
            NumSubItem.Anchor = AnchorStyles.Right;
            NumSubItem.BackColor = Color.Transparent;
            NumSubItem.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            NumSubItem.ForeColor = Color.White;
            NumSubItem.Location = new Point(988, 0);
            NumSubItem.Margin = new Padding(4, 0, 4, 0);
            NumSubItem.Name = "NumSubItem";
            NumSubItem.Size = new Size(67, 36);
            NumSubItem.TabIndex = 0;
            NumSubItem.Text = "#";
            NumSubItem.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Scroll_D_SubItem
            // 
            Scroll_D_SubItem.Cursor = Cursors.Hand;
            Scroll_D_SubItem.Location = new Point(19, 418);
            Scroll_D_SubItem.Margin = new Padding(4);
            Scroll_D_SubItem.Name = "Scroll_D_SubItem";
            Scroll_D_SubItem.Size = new Size(21, 20);
            Scroll_D_SubItem.TabIndex = 75;
            Scroll_D_SubItem.TabStop = false;
            // 
            // LineLabelSubItem
            // 
            LineLabelSubItem.BackColor = SystemColors.ControlLightLight;
            LineLabelSubItem.Location = new Point(28, 126);
            LineLabelSubItem.Margin = new Padding(4, 0, 4, 0);
            LineLabelSubItem.Name = "LineLabelSubItem";
            LineLabelSubItem.Size = new Size(3, 297);
            LineLabelSubItem.TabIndex = 76;
            // 
            // P_SubItems
            // 
            P_SubItems.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            P_SubItems.BackColor = Color.Transparent;
            P_SubItems.BorderStyle = BorderStyle.FixedSingle;
            P_SubItems.Location = new Point(41, 111);
            P_SubItems.Margin = new Padding(4);
            P_SubItems.Name = "P_SubItems";
            P_SubItems.Size = new Size(1074, 327);
            P_SubItems.TabIndex = 77;
            // 
            // Scroll_U_SubItem
            // 
            Scroll_U_SubItem.Cursor = Cursors.Hand;
            Scroll_U_SubItem.Location = new Point(19, 110);
            Scroll_U_SubItem.Margin = new Padding(4);
            Scroll_U_SubItem.Name = "Scroll_U_SubItem";
            Scroll_U_SubItem.Size = new Size(21, 20);
            Scroll_U_SubItem.TabIndex = 74;
            Scroll_U_SubItem.TabStop = false;
            // 
            // PLoading
            // 
            PLoading.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            PLoading.Controls.Add(LWait);
            PLoading.Controls.Add(pictureBox1);
            PLoading.Location = new Point(27, 25);
            PLoading.Margin = new Padding(4);
            PLoading.Name = "PLoading";
            PLoading.RightToLeft = RightToLeft.Yes;
            PLoading.Size = new Size(1133, 650);
            PLoading.TabIndex = 84;
            PLoading.Visible = false;
            // 
            // LWait
            // 
            LWait.Anchor = AnchorStyles.None;
            LWait.Location = new Point(398, 357);
            LWait.Margin = new Padding(4, 0, 4, 0);
            LWait.Name = "LWait";
            LWait.Size = new Size(337, 52);
            LWait.TabIndex = 1;
            LWait.Text = "انتظر قليلا ... 😃";
            LWait.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            pictureBox1.Anchor = AnchorStyles.None;
            pictureBox1.Location = new Point(515, 242);
            pictureBox1.Margin = new Padding(4);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Size(100, 100);
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            // 
            // btn_closeProd
            // 
            btn_closeProd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btn_closeProd.Cursor = Cursors.Hand;
            btn_closeProd.FlatAppearance.BorderColor = Color.FromArgb(128, 128, 255);
            btn_closeProd.FlatAppearance.BorderSize = 2;
            btn_closeProd.FlatStyle = FlatStyle.Flat;
            btn_closeProd.Location = new Point(12, 311);
            btn_closeProd.Name = "btn_closeProd";
            btn_closeProd.Size = new Size(181, 41);
            btn_closeProd.TabIndex = 103;
            btn_closeProd.Text = "اغلاق الانتاج";
            btn_closeProd.UseVisualStyleBackColor = true;
            btn_closeProd.Visible = false;
            // 
            // btn_CLose
            // 
            btn_CLose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_CLose.BackColor = Color.FromArgb(0, 0, 0);
            btn_CLose.color = 1;
            btn_CLose.Enable = true;
            btn_CLose.Icon = SelveLor.Properties.Resources.FunActive;
            btn_CLose.labelText = "اغلاق";
            btn_CLose.Location = new Point(800, 601);
            btn_CLose.Margin = new Padding(4);
            btn_CLose.Name = "btn_CLose";
            btn_CLose.Size = new Size(80, 74);
            btn_CLose.TabIndex = 100;
            btn_CLose.Click += new EventHandler(btn_CLose_Click);
            // 
            // btn_ConvertOrder
            // 
            btn_ConvertOrder.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_ConvertOrder.BackColor = Color.FromArgb(0, 0, 0);
            btn_ConvertOrder.color = 1;
            btn_ConvertOrder.Enable = true;
            btn_ConvertOrder.Icon = SelveLor.Properties.Resources.FunExport;
            btn_ConvertOrder.labelText = "فاتورة";
            btn_ConvertOrder.Location = new Point(891, 601);
            btn_ConvertOrder.Margin = new Padding(4);
            btn_ConvertOrder.Name = "btn_ConvertOrder";
            btn_ConvertOrder.Size = new Size(80, 74);
            btn_ConvertOrder.TabIndex = 86;
            btn_ConvertOrder.Click += new EventHandler(btn_ConvertOrder_Click);
            // 
            // btn_Print
            // 
            btn_Print.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Print.BackColor = Color.FromArgb(0, 0, 0);
            btn_Print.color = 1;
            btn_Print.Enable = true;
            btn_Print.Icon = SelveLor.Properties.Resources.FunPrint;
            btn_Print.labelText = "طباعة";
            btn_Print.Location = new Point(987, 601);
            btn_Print.Margin = new Padding(4);
            btn_Print.Name = "btn_Print";
            btn_Print.Size = new Size(80, 74);
            btn_Print.TabIndex = 66;
            btn_Print.Click += new EventHandler(btn_Print_Click);
            // 
            // btn_Back
            // 
            btn_Back.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Back.BackColor = Color.FromArgb(0, 0, 0);
            btn_Back.color = 1;
            btn_Back.Enable = true;
            btn_Back.Icon = SelveLor.Properties.Resources.FunBack;
            btn_Back.labelText = "رجوع";
            btn_Back.Location = new Point(707, 601);
            btn_Back.Margin = new Padding(4);
            btn_Back.Name = "btn_Back";
            btn_Back.Size = new Size(80, 74);
            btn_Back.TabIndex = 65;
            btn_Back.Click += new EventHandler(btn_Back_Click);
            // 
            // btn_Save
            // 
            btn_Save.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btn_Save.BackColor = Color.FromArgb(0, 0, 0);
            btn_Save.color = 1;
            btn_Save.Enable = true;
            btn_Save.Icon = SelveLor.Properties.Resources.FunSave;
            btn_Save.labelText = "حفظ";
            btn_Save.Location = new Point(1080, 601);
            btn_Save.Margin = new Padding(4);
            btn_Save.Name = "btn_Save";
            btn_Save.Size = new Size(80, 74);
            btn_Save.TabIndex = 64;
            btn_Save.Click += new EventHandler(btn_Save_Click);
            // 
            // Orders24
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1187, 699);
            Controls.Add(PP);
            Margin = new Padding(4);
            Name = "Orders24";
            Text = "OrdersNew";
            PP.ResumeLayout(false);
            P_Flow_Total.ResumeLayout(false);
            P_Total.ResumeLayout(false);
            P_Total.PerformLayout();
            P_Total_Tax.ResumeLayout(false);
            P_Total_Tax.PerformLayout();
            P_Total_Disc.ResumeLayout(false);
            P_Total_Disc.PerformLayout();
            P_Total_TaxDisc.ResumeLayout(false);
            P_Total_TaxDisc.PerformLayout();
            P1.ResumeLayout(false);
            P1.PerformLayout();
            P_SubItemsProAll.ResumeLayout(false);
            P_SubItemsTitlesPro.ResumeLayout(false);
            ((ISupportInitialize)(Scroll_D_SubItemPro)).EndInit();
            ((ISupportInitialize)(Scroll_U_SubItemPro)).EndInit();
            P_SubItemsAll_Alm.ResumeLayout(false);
            P_SubItemsAlmTitles.ResumeLayout(false);
            ((ISupportInitialize)(Pic_Switch)).EndInit();
            ((ISupportInitialize)(Scroll_D_2)).EndInit();
            ((ISupportInitialize)(Scroll_U_2)).EndInit();
            P2.ResumeLayout(false);
            P2.PerformLayout();
            ((ISupportInitialize)(Pic_DispImg)).EndInit();
            P_ProductionAll.ResumeLayout(false);
            PHeaderProduction.ResumeLayout(false);
            ((ISupportInitialize)(Pic_Stage5)).EndInit();
            ((ISupportInitialize)(Pic_Stage1)).EndInit();
            ((ISupportInitialize)(Pic_Stage4)).EndInit();
            ((ISupportInitialize)(Pic_Stage2)).EndInit();
            ((ISupportInitialize)(Pic_Stage3)).EndInit();
            P_Stage3.ResumeLayout(false);
            ((ISupportInitialize)(Scroll_D_Stage3)).EndInit();
            ((ISupportInitialize)(Scroll_U_Stage3)).EndInit();
            P_Stage2.ResumeLayout(false);
            P_Stage2.PerformLayout();
            ((ISupportInitialize)(Scroll_D_Stage2)).EndInit();
            ((ISupportInitialize)(Scroll_U_Stage2)).EndInit();
            P_Stage1.ResumeLayout(false);
            P_ItemAll.ResumeLayout(false);
            ((ISupportInitialize)(Scroll_D)).EndInit();
            ((ISupportInitialize)(Scroll_U)).EndInit();
            P_ItemCost.ResumeLayout(false);
            P_CostHeader.ResumeLayout(false);
            ((ISupportInitialize)(Scroll_D_1)).EndInit();
            ((ISupportInitialize)(Scroll_U_1)).EndInit();
            P_TaxDisc.ResumeLayout(false);
            P_Disc.ResumeLayout(false);
            P_Disc.PerformLayout();
            P_Tax.ResumeLayout(false);
            P_Tax.PerformLayout();
            PImages.ResumeLayout(false);
            P_Accounts.ResumeLayout(false);
            P_Accounts.PerformLayout();
            flowLayoutPanel1.ResumeLayout(false);
            P_Store.ResumeLayout(false);
            P_Store.PerformLayout();
            P_RSellAcc.ResumeLayout(false);
            P_RSellAcc.PerformLayout();
            P_BuyAcc.ResumeLayout(false);
            P_BuyAcc.PerformLayout();
            flow_StoreAcc.ResumeLayout(false);
            P_StoreAcc.ResumeLayout(false);
            P_StoreAcc.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            P_RBuyAcc.ResumeLayout(false);
            P_RBuyAcc.PerformLayout();
            P_SellAcc.ResumeLayout(false);
            P_SellAcc.PerformLayout();
            flow_IncommeCost.ResumeLayout(false);
            P_IncommingAcc.ResumeLayout(false);
            P_IncommingAcc.PerformLayout();
            P_CostAcc.ResumeLayout(false);
            P_CostAcc.PerformLayout();
            P_SubItemsAlmProdAll.ResumeLayout(false);
            panel3.ResumeLayout(false);
            ((ISupportInitialize)(Scroll_D_SubItemAlmPro)).EndInit();
            ((ISupportInitialize)(Scroll_U_SubItemAlmPro)).EndInit();
            P_SubItemsAll.ResumeLayout(false);
            P_SubItemsTitles.ResumeLayout(false);
            ((ISupportInitialize)(Scroll_D_SubItem)).EndInit();
            ((ISupportInitialize)(Scroll_U_SubItem)).EndInit();
            PLoading.ResumeLayout(false);
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        public Panel PP;
        public FlowLayoutPanel P_Flow_Total;
        public Panel P_Total;
        public Label LTotalMoney;
        public TextBox txt_TAmount;
        public Panel P_Total_Tax;
        public Label LTotalTax;
        public TextBox txt_TTax;
        public Panel P_Total_Disc;
        public TextBox txt_TDisc;
        public Label LTotalDiscount;
        public Panel P_Total_TaxDisc;
        public TextBox txt_TTaxDisc;
        public Label LTotalBefore;
        public Button SAVECLK;
        public Label LLL;
        public Panel P1;
        public Label lblBarCodeItemId;
        public Label L_DateStatus;
        public ComboBox cmb_OutDate;
        public Label L_Status;
        public ComboBox cmb_Status;
        public Label L_GetDate;
        public DateTimePicker txt_GetDate;
        public Label L_Shipments;
        public ComboBox cmb_Shipment;
        public Label lbl_AccId;
        public Label lbl_Curr1;
        public Label lbl_Project;
        public Label L_Project;
        public TextBox txt_Project;
        public Label L_Date;
        public DateTimePicker txt_Date;
        public Label lbl_Barcode;
        public Label L_CurrVal;
        public Label L_AccountName;
        public TextBox txt_AccountString;
        public TextBox txt_Barcode;
        public Label L_Currency;
        public Label L_BarcodeSearch;
        public TextBox txt_Curr1;
        public TextBox txt_Curr2;
        public Microsoft.Reporting.WinForms.ReportViewer report;
        public Panel P_SubItemsProAll;
        public Panel panel4;
        public Panel P_SubItemsTitlesPro;
        public Label LTotPriceGPro;
        public Label LPriceCalGPro;
        public Label LTotalGPro;
        public Label LPriceGPro;
        public Label LBarcodeGPro;
        public Label LQuantityGPro;
        public Label LItemGPro;
        public Label NumSubItemPro;
        public PictureBox Scroll_D_SubItemPro;
        public Label LineLabelSubItemPro;
        public Panel P_SubItemsPro;
        public PictureBox Scroll_U_SubItemPro;
        public Panel P_SubItemsAll_Alm;
        public Panel P_Header_Alm;
        public Panel P_SubItemsAlmTitles;
        public Label LTotal;
        public Label LPrice;
        public PictureBox Pic_Switch;
        public Label LBarCode;
        public Label LPiecesCount;
        public Label LTotalWeight;
        public Label LMWeight;
        public Label LPieceHeight;
        public Label LItem;
        public Label num;
        public PictureBox Scroll_D_2;
        public Label LineLabelSubItemAlm;
        public Panel P_SubItem_Alm;
        public PictureBox Scroll_U_2;
        public Panel P2;
        public PictureBox Pic_DispImg;
        public Button ControlChClick;
        public Label lbl_ItemIdSearch;
        public Label LClickSearch;
        public TextBox txt_SearchStr;
        public Panel P_ProductionAll;
        public Panel PHeaderProduction;
        public PictureBox Pic_Stage5;
        public Label Stage1;
        public Label Stage5;
        public PictureBox Pic_Stage1;
        public PictureBox Pic_Stage4;
        public Label Stage2;
        public Label Stage4;
        public PictureBox Pic_Stage2;
        public PictureBox Pic_Stage3;
        public Label Stage3;
        public Panel P_Stage3;
        public Panel P_Stage3_Right;
        public PictureBox Scroll_D_Stage3;
        public Label LineStage3;
        public Panel P_Stage3_Left;
        public PictureBox Scroll_U_Stage3;
        public Panel P_Stage2;
        public Label lbl_AccProId;
        public TextBox txt_AccountPro;
        public Label LAccountNamePro;
        public Panel P_Stage2_Right;
        public PictureBox Scroll_D_Stage2;
        public Label LineStage2;
        public Panel P_Stage2_Left;
        public PictureBox Scroll_U_Stage2;
        public Panel P_Stage1;
        public Label LStage1Data;
        public Panel P_ItemAll;
        public PictureBox Scroll_D;
        public Label LineLabel;
        public Panel PAll;
        public PictureBox Scroll_U;
        public Panel P_ItemCost;
        public Panel P_CostHeader;
        public Label LC4;
        public Label LC6;
        public Label LC3;
        public Label LC1;
        public Label LC2;
        public Label LC5;
        public Label LC8;
        public Label LC7;
        public Label LC9;
        public PictureBox Scroll_D_1;
        public Label LineLabel1;
        public PictureBox Scroll_U_1;
        public Panel P2N21;
        public Panel P_TaxDisc;
        public FlowLayoutPanel P_Disc;
        public Label L_DiscountType;
        public ComboBox cmb_DiscType;
        public Label L_DiscTitle;
        public Label L_DiscountValue;
        public TextBox txt_DiscValue;
        public Label L_AccDiscount;
        public TextBox txt_DiscAcc;
        public Label lbl_AccDisc;
        public FlowLayoutPanel P_Tax;
        public Label L_TaxType;
        public ComboBox cmb_TaxType;
        public Label L_TaxTitle;
        public Label L_TaxValue;
        public TextBox txt_TaxValue;
        public Label L_TaxAcc;
        public TextBox txt_TaxAcc;
        public Label lbl_AccTax;
        public Panel PImages;
        public ListView lv_files;
        public Button btn_AddImage;
        public ListView lvImages;
        public Button btnDeleteSelectedImage;
        public Button btnOpenImages;
        public Panel P_Accounts;
        public Label L_NoteNotAppear;
        public TextBox txt_NoteInVis;
        public TextBox txt_Note;
        public Label L_NoteAppear;
        public TextBox txt_ManualId;
        public Label L_ManualId;
        public FlowLayoutPanel flowLayoutPanel1;
        public Panel P_Store;
        public Label L_Store;
        public TextBox txt_StoreStr;
        public Label lbl_StoreId;
        public Panel P_RSellAcc;
        public Label L_RSellAcc;
        public TextBox txt_RSellAccount;
        public Label lbl_RSellAccId;
        public Panel P_BuyAcc;
        public Label L_BuyAccount;
        public TextBox txt_BuyAccount;
        public Label lbl_BuyAccId;
        public FlowLayoutPanel flow_StoreAcc;
        public Panel P_StoreAcc;
        public Label lbl_StoreAccId;
        public Label L_StoreAcc;
        public TextBox txt_StoreAcc;
        public FlowLayoutPanel flowLayoutPanel2;
        public Panel P_RBuyAcc;
        public Label L_RBuyAcc;
        public Label lbl_RBuyAccId;
        public TextBox txt_RBuyAcc;
        public Panel P_SellAcc;
        public Label L_SellAccount;
        public Label lbl_SellAccId;
        public TextBox txt_SellAcc;
        public FlowLayoutPanel flow_IncommeCost;
        public Panel P_IncommingAcc;
        public Label lbl_SellIncomeAcc;
        public Label L_SellIncomming;
        public TextBox txt_SellIncomeAcc;
        public Panel P_CostAcc;
        public Label lbl_CostBuyId;
        public Label L_CostAccount;
        public TextBox txt_CostAcc;
        public Panel P_SubItemsAlmProdAll;
        public Panel P_SubItemsAlmProd;
        public Panel panel2;
        public Panel panel3;
        public Label LTotalPro;
        public Label LPricePro;
        public Label LBarcodePro;
        public Label LPiecesCountPro;
        public Label LTotalWeightPro;
        public Label LMWeightPro;
        public Label LPieceHeightPro;
        public Label LItemPro;
        public Label numPro;
        public PictureBox Scroll_D_SubItemAlmPro;
        public Label LineLabelSubItemAlmPro;
        public PictureBox Scroll_U_SubItemAlmPro;
        public Panel P_SubItemsAll;
        public Panel P_Header_SubItem;
        public Panel P_SubItemsTitles;
        public Label LTotPrice;
        public Label LPriceCal;
        public Label L_Total;
        public Label L_Price;
        public Label L_Barcode;
        public Label L_Quantity;
        public Label L_Item;
        public Label NumSubItem;
        public PictureBox Scroll_D_SubItem;
        public Label LineLabelSubItem;
        public Panel P_SubItems;
        public PictureBox Scroll_U_SubItem;
        public Panel PLoading;
        public Label LWait;
        public PictureBox pictureBox1;
        public Button btn_closeProd;
        public SelveLor.Style.CustomButton btn_CLose;
        public SelveLor.Style.CustomButton btn_ConvertOrder;
        public SelveLor.Style.CustomButton btn_Print;
        public SelveLor.Style.CustomButton btn_Back;
        public SelveLor.Style.CustomButton btn_Save;
    }
}
