/*
 * Shows a user activity screen filtered by user, date range and type, where all four filter
 * controls share one change handler. The constructor sets up the controls while the Ftime flag
 * makes that handler return at once. It then clears the flag and calls the handler directly. The
 * handler puts the two dates in order and maps the type choice to a string. A static reflection
 * helper converts a value to a property's type, unwrapping Nullable, before assigning it.
 */
using SelveLor.Classes;
using SelveLor.Properties;
using SelveLor.Welcome.Globals;
using System;
using System.Reflection;
using System.Windows.Forms;

namespace SelveLor.Admin
{
    public class LogData : Form
    {
        public System.Windows.Forms.Panel PP;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmb_UserId;
        private Style.CustomButton btn_Back;
        private System.Windows.Forms.Panel P1;
        private System.Windows.Forms.DateTimePicker txt_Date2;
        private System.Windows.Forms.DateTimePicker txt_Date1;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label LLL;
        private System.Windows.Forms.ComboBox cmb_Type;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// This flag is true only during construction. It makes the shared handler ignore the
        /// change events raised while the controls are being set up.
        /// </summary>
        bool Ftime = true;
        private System.ComponentModel.IContainer components = null;

        public LogData()
        {
            InitializeComponent();
            PP.BackColor = Style.ControlsStyle.getColor(0, 0);


            Style.ControlsStyle.PanelBackground(P1, 1, 4);
            Style.ControlsStyle.HeaderLabelStyle(LLL, P1);

            Style.ControlsStyle.DateTimePicker_LangProblem(txt_Date1);
            Style.ControlsStyle.DateTimePicker_LangProblem(txt_Date2);



            dgv.Tag = "";
            Style.ControlsStyle.FormatDgv(dgv, false, false, false, false, 1, false, RightToLeft.Yes); 
            // Binding the data source and setting SelectedIndex raise SelectedIndexChanged, which
            // the Ftime check absorbs.
            cmb_UserId.DataSource = Classes.Users.AllUsers(false);
            cmb_UserId.DisplayMember = "UserString";
            cmb_UserId.ValueMember = "UserId";

            cmb_Type.SelectedIndex = 0;

            // A DateTimePicker starts at the current time, so moving the start back one day gives
            // the last 24 hours as the initial range.
            txt_Date1.Value = txt_Date1.Value.AddDays(-1);
            Ftime = false;
            // This direct call passes a null sender and null arguments; the handler reads only the
            // controls, not its parameters.
            cmb_UserId_SelectedIndexChanged(null, null);
        }

        private void btn_Back_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose(false);
        }

        /// <summary>
        /// Wired to both combo boxes' SelectedIndexChanged and to both date pickers' ValueChanged.
        /// </summary>
        private void cmb_UserId_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Ftime) return;
            string d1 = txt_Date1.Value.ToString(GlobalVars.DateTimeFormat);
            string d2 = txt_Date2.Value.ToString(GlobalVars.DateTimeFormat);
            // If the start is later than the end, the strings are swapped so d1 holds the earlier
            // date. For example, the 10th to the 3rd becomes the 3rd to the 10th.
            if (txt_Date1.Value > txt_Date2.Value)
            {
                d1 = txt_Date2.Value.ToString(GlobalVars.DateTimeFormat);
                d2 = txt_Date1.Value.ToString(GlobalVars.DateTimeFormat);
            }
            string type = "";
            // Index 0 leaves type empty, while indexes 1 and 2 map to "InOut" and "Invoice".
            if (cmb_Type.SelectedIndex == 1)
                type = "InOut";
            else if (cmb_Type.SelectedIndex == 2)
                type = "Invoice";
        }

        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // An index of -1 means a header cell was double-clicked.
            if (e.RowIndex == -1 || e.ColumnIndex == -1)
                return;
        }

        public static void SetValue(object inputObject, PropertyInfo propertyInfo, object propertyVal)
        {
            //Find out the Type if property is nullable. 
            //If the type is null then get the underlying type otherwise 
            //get the actual property type. 
            Type t1t1 = inputObject.GetType();
            Type t2 = propertyInfo.PropertyType;
            // For a Nullable<int> property the target type becomes int, so Convert.ChangeType
            // turns a value such as the string "42" into 42 before assignment.
            Type valueType = IsNullableType(propertyInfo.PropertyType) ? Nullable.GetUnderlyingType(propertyInfo.PropertyType) : propertyInfo.PropertyType;

            propertyVal = Convert.ChangeType(propertyVal, valueType);
            propertyInfo.SetValue(inputObject, propertyVal, null);
        }

        private static bool IsNullableType(Type type)
        {
            // Returns true only for a closed Nullable<T> such as int?; other generic types such as
            // List<int> return false.
            return type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>));
        }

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
            this.LLL = new System.Windows.Forms.Label();
            this.btn_Back = new Style.CustomButton();
            this.P1 = new System.Windows.Forms.Panel();
            this.txt_Date2 = new System.Windows.Forms.DateTimePicker();
            this.txt_Date1 = new System.Windows.Forms.DateTimePicker();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.label3 = new System.Windows.Forms.Label();
            this.cmb_Type = new System.Windows.Forms.ComboBox();
            this.cmb_UserId = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.PP.SuspendLayout();
            this.P1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // PP
            // 
            this.PP.BackColor = System.Drawing.Color.White;
            this.PP.Controls.Add(this.LLL);
            this.PP.Controls.Add(this.btn_Back);
            this.PP.Controls.Add(this.P1);
            this.PP.Location = new System.Drawing.Point(0, 0);
            this.PP.Name = "PP";
            this.PP.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.PP.Size = new System.Drawing.Size(890, 567);
            this.PP.TabIndex = 4;
            // 
            // LLL
            // 
            this.LLL.BackColor = System.Drawing.Color.Transparent;
            this.LLL.Location = new System.Drawing.Point(369, 9);
            this.LLL.Name = "LLL";
            this.LLL.Size = new System.Drawing.Size(165, 20);
            this.LLL.TabIndex = 69;
            this.LLL.Text = "حركات المستخدمين";
            this.LLL.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // btn_Back
            // 
            this.btn_Back.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.btn_Back.color = 1;
            this.btn_Back.Enable = true;
            this.btn_Back.Icon = Properties.Resources.FunBack;
            this.btn_Back.labelText = "رحوع";
            this.btn_Back.Location = new System.Drawing.Point(810, 488);
            this.btn_Back.Name = "btn_Back";
            this.btn_Back.Size = new System.Drawing.Size(60, 60);
            this.btn_Back.TabIndex = 72;
            this.btn_Back.Click += new System.EventHandler(this.btn_Back_Click);
            // 
            // P1
            // 
            this.P1.Controls.Add(this.txt_Date2);
            this.P1.Controls.Add(this.txt_Date1);
            this.P1.Controls.Add(this.dgv);
            this.P1.Controls.Add(this.label3);
            this.P1.Controls.Add(this.cmb_Type);
            this.P1.Controls.Add(this.cmb_UserId);
            this.P1.Controls.Add(this.label4);
            this.P1.Controls.Add(this.label1);
            this.P1.Controls.Add(this.label2);
            this.P1.Location = new System.Drawing.Point(20, 20);
            this.P1.Name = "P1";
            this.P1.Size = new System.Drawing.Size(850, 448);
            this.P1.TabIndex = 71;
            // 
            // txt_Date2
            // 
            this.txt_Date2.CustomFormat = "yyyy-MM-dd hh:ss tt";
            this.txt_Date2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date2.Location = new System.Drawing.Point(193, 58);
            this.txt_Date2.Name = "txt_Date2";
            this.txt_Date2.Size = new System.Drawing.Size(195, 20);
            this.txt_Date2.TabIndex = 72;
            this.txt_Date2.ValueChanged += new System.EventHandler(this.cmb_UserId_SelectedIndexChanged);
            // 
            // txt_Date1
            // 
            this.txt_Date1.CustomFormat = "yyyy-MM-dd hh:ss tt";
            this.txt_Date1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txt_Date1.Location = new System.Drawing.Point(394, 58);
            this.txt_Date1.Name = "txt_Date1";
            this.txt_Date1.Size = new System.Drawing.Size(209, 20);
            this.txt_Date1.TabIndex = 72;
            this.txt_Date1.ValueChanged += new System.EventHandler(this.cmb_UserId_SelectedIndexChanged);
            // 
            // dgv
            // 
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Location = new System.Drawing.Point(59, 94);
            this.dgv.Name = "dgv";
            this.dgv.Size = new System.Drawing.Size(729, 316);
            this.dgv.TabIndex = 71;
            this.dgv.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_CellDoubleClick);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(193, 34);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(195, 20);
            this.label3.TabIndex = 69;
            this.label3.Text = "إلى تاريخ";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // cmb_Type
            // 
            this.cmb_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_Type.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_Type.FormattingEnabled = true;
            this.cmb_Type.Items.AddRange(new object[] {
            "الكل",
            "سندات",
            "فواتير"});
            this.cmb_Type.Location = new System.Drawing.Point(59, 57);
            this.cmb_Type.Name = "cmb_Type";
            this.cmb_Type.Size = new System.Drawing.Size(111, 21);
            this.cmb_Type.TabIndex = 70;
            this.cmb_Type.SelectedIndexChanged += new System.EventHandler(this.cmb_UserId_SelectedIndexChanged);
            // 
            // cmb_UserId
            // 
            this.cmb_UserId.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmb_UserId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmb_UserId.FormattingEnabled = true;
            this.cmb_UserId.Location = new System.Drawing.Point(623, 57);
            this.cmb_UserId.Name = "cmb_UserId";
            this.cmb_UserId.Size = new System.Drawing.Size(165, 21);
            this.cmb_UserId.TabIndex = 70;
            this.cmb_UserId.SelectedIndexChanged += new System.EventHandler(this.cmb_UserId_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(59, 34);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 20);
            this.label4.TabIndex = 69;
            this.label4.Text = "النوع";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(394, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(209, 20);
            this.label1.TabIndex = 69;
            this.label1.Text = "من تاريخ";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(623, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(165, 20);
            this.label2.TabIndex = 69;
            this.label2.Text = "المستخدمين";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // LogData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(901, 586);
            this.Controls.Add(this.PP);
            this.Name = "LogData";
            this.Text = "Admin_UploadOptions";
            this.PP.ResumeLayout(false);
            this.P1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
