using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Tables.SMS
{
    /// <summary>
    /// The saved SMS texts (table SMS, Classes.SMS), as MainForm opens them for "TableSMS": a row each
    /// with its title, text and the screen it is for (SMSForm), then a blank row for a new one. Save
    /// adds the new rows, writes the changed ones and deletes the rows whose title and text were emptied;
    /// a text needs its title.
    /// </summary>
    public class SMSTable : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P2 = new Panel { Name = "P2", AutoScroll = true, Bounds = new Rectangle(20, 80, 850, 400) };
        readonly List<SMSControl> rows = new List<SMSControl>();

        public SMSTable()
        {
            ControlsStyle.TitleLabel(PP, "الرسائل النصية");
            PP.Controls.Add(new TableHeader("العنوان", 200, "النص", 430, "الشاشة", 140) { Bounds = new Rectangle(20, 48, 825, 30) });
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave, Location = new Point(810, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(730, 488) };
            btn_Save.Click += (s, e) => Save();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { P2, btn_Save, btn_Back });
            Fill();
        }

        void Fill()
        {
            P2.Controls.Clear();
            rows.Clear();
            foreach (Classes.SMS sms in Classes.SMS.GetSMS())
                AddRow(sms);
            AddRow(null);
        }

        void AddRow(Classes.SMS sms)
        {
            SMSControl row = new SMSControl(rows.Count, P2, sms) { Bounds = new Rectangle(0, rows.Count * 36 + P2.AutoScrollPosition.Y, P2.Width - 25, 34) };
            row.Started += () => { if (row == rows.Last()) AddRow(null); };
            rows.Add(row);
            P2.Controls.Add(row);
        }

        void Save()
        {
            SMSControl missing = rows.FirstOrDefault(r => r.Title == "" && r.Message != "");
            if (missing != null)
            {
                missing.BackColor = Color.Red;
                ControlsStyle.StatusBarStyle(PP, "أدخل عنوان الرسالة", true);
                return;
            }
            bool saved = true;
            foreach (SMSControl row in rows.Where(r => r.Edited))
            {
                Classes.SMS sms = row.GetSMS();
                if (row.Title == "" && row.Message == "")
                    saved &= sms.Id == 0 || sms.delete();
                else
                    saved &= sms.Id == 0 ? sms.insert() : sms.update();
            }
            Fill();
            ControlsStyle.StatusBarStyle(PP, saved ? "تم الحفظ بنجاح" : "لم يتم حفظ بعض الرسائل", !saved);
        }
    }

    /// <summary>A row of the SMS texts: title (35 letters at most, as its column), text and screen.</summary>
    public class SMSControl : TableRow
    {
        readonly Classes.SMS sms;
        readonly TextBox txt_Title, txt_Text, txt_Form;
        public event System.Action Started;

        public SMSControl(int lbl, Panel P2, Classes.SMS sms) : base(lbl, P2)
        {
            this.sms = sms ?? new Classes.SMS();
            txt_Title = Box("SMSTitle", 200, this.sms.SMSTitle);
            txt_Title.MaxLength = 35;
            txt_Text = Box("SMSText", 430, this.sms.SMSText);
            txt_Form = Box("SMSForm", 140, this.sms.SMSForm);
            loading = false;
            foreach (TextBox box in new[] { txt_Title, txt_Text, txt_Form })
                box.TextChanged += (s, e) => Started?.Invoke();
        }

        public string Title => txt_Title.Text.Trim();
        public string Message => txt_Text.Text.Trim();
        public bool Edited => edited;

        public Classes.SMS GetSMS()
        {
            sms.SMSTitle = Title;
            sms.SMSText = Message;
            sms.SMSForm = txt_Form.Text.Trim();
            return sms;
        }
    }
}
