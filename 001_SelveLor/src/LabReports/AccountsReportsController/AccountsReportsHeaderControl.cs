/*
 * Shows a patient account, its age, gender and identity, a date and a doctor as the header of a
 * lab report. The constructor sets up two A_Searcher lookups and subscribes a handler given by the
 * caller to changes of the account id, age, gender and age unit. loaddata and Clear detach that
 * handler while they write fields and reattach it afterwards, so the caller is not told about
 * their own writes. getdata hands back the values in a fixed order, with age turned into days
 * through the unit combo, and converttoyears turns stored days back into an age and unit.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using SelveLor.Welcome.Globals;

namespace SelveLor.LabReports.AccountsReportsController
{
    public partial class AccountsReportsHeaderControl : UserControl
    {
        /// <summary>
        /// Held so that removeevents subscribes and unsubscribes the same delegate instance; -=
        /// only removes a handler equal to the one added.
        /// </summary>
        EventHandler header_lbl_dataId_TextChanged = null;
        public AccountsReportsHeaderControl(LabReports form,EventHandler header_lbl_dataId_TextChanged)
        {
            InitializeComponent();
            this.header_lbl_dataId_TextChanged = header_lbl_dataId_TextChanged;

            ControlsStyle.PanelBackground(panel1, 1, 4);
            ControlsStyle.DateTimePicker_LangProblem(txt_Date1, "DateTime");
            new A_Searcher(panel1, form.PP, txt_AccString, lbl_accid, lbl_accid, label3, txt_Age,"AccountChildPatient",4,4, 0,false , false);
            new A_Searcher(panel1, form.PP, txt_DoctorString, lbl_DocId, lbl_DocId, txt_DoctorString, "Doctor", 4, 4,0,false, false, true);
            // These three are filled only from the chosen account or from loaded data, not typed.
            txt_Age.Enabled = false;
            cmb_Year.Enabled = false;
            cmb_Gender.Enabled = false;

            removeevents();
        }
        /// <summary>
        /// Passing true detaches the caller's handler and the default attaches it. += adds a
        /// duplicate on each call, so every attach here follows a detach or the single call in the
        /// constructor.
        /// </summary>
        private void removeevents(bool remove = false)
        {
            if (remove)
            {
                lbl_accid.TextChanged -= header_lbl_dataId_TextChanged;
                txt_Age.TextChanged -= header_lbl_dataId_TextChanged;
                cmb_Gender.SelectedIndexChanged -= header_lbl_dataId_TextChanged;
                cmb_Year.SelectedIndexChanged -= header_lbl_dataId_TextChanged;

            }
            else
            {
                lbl_accid.TextChanged += header_lbl_dataId_TextChanged;
                txt_Age.TextChanged += header_lbl_dataId_TextChanged;
                cmb_Gender.SelectedIndexChanged += header_lbl_dataId_TextChanged;
                cmb_Year.SelectedIndexChanged += header_lbl_dataId_TextChanged;
            }
        }
        /// <summary>
        /// The list is positional: account id, age in days, gender character, an empty string,
        /// date, doctor id, identity. A non-numeric age parses to 0, and no gender gives ' ', as
        /// does the blank item " ".
        /// </summary>
        public List<object> getdata()
        {
            char gend=' ';
            if(cmb_Gender.SelectedItem!=null)
                gend = cmb_Gender.SelectedItem.ToString()[0];
            int.TryParse(txt_Age.Text, out int age);
            return new List<Object> { lbl_accid.Text, converttodays(cmb_Year, age), gend, "", txt_Date1.Value ,lbl_DocId.Text, txt_identity.Text };
        }
        public string[] getAccData()
        {
           
            // With no unit selected the age string ends in a space, for example "3 ", and with no
            // gender that element is null.
            return new string[] {txt_AccString.Text, txt_Age.Text+" "+cmb_Year.SelectedItem?.ToString() , cmb_Gender.SelectedItem?.ToString() , txt_identity.Text, txt_Date1.Value.ToString(GlobalVars.DateTimeFormat), txt_DoctorString.Text};
        }
        public void loaddata(string accid,int age,string reportid,DateTime date,string DocStr, bool SAVED = false)
        {


            removeevents(true);
            // Saved and Accid are set before lbl_accid.Text, so the designer-wired
            // lbl_accid_TextChanged returns early for a saved report and keeps the stored age; for
            // an unsaved one it recomputes age from the birth date.
            Saved = SAVED;
            Accid = accid;
            txt_AccString.Enabled = false;
            txt_AccString.Text = Classes.Accounts.RetreiveAccountString(accid,null);
            lbl_accid.Text = accid;
            txt_AccString.Enabled = true;

            if (Saved)
            {
                // Stored days become an age and unit, for example 400 gives 1 with Y and 20 gives
                // 20 with D; -1 clears the box.
                int val = converttoyears(cmb_Year, age);
                if (val == -1)
                    txt_Age.Text = "";
                else
                    txt_Age.Text = val + "";
            }
            // Gender comes from the account's title record, not from the account itself.
            cmb_Gender.SelectedItem = Functions.GetVal("accountgender", "accounttitles", "accounttitleid", Functions.GetVal("accounttitle", "Accounts", "accountid", accid));
            txt_identity.Text = Functions.GetVal("Identity", "accounts", "accountid", accid) + "";
            txt_Date1.Value = date;
            txt_DoctorString.Enabled = false;
            txt_DoctorString.Text = Doctors.RetreiveDoctorID(DocStr);
            lbl_DocId.Text = DocStr;
            txt_DoctorString.Enabled = true;
            removeevents();


        }
        public void FillAcc(string AccStr, string AccId)
        {
            txt_AccString.Enabled = false;
            txt_AccString.Text = AccStr;
            lbl_accid.Text = AccId;
            txt_AccString.Enabled = true;
        }
        public void Clear(bool keepheader=false)
        {
            removeevents(true);
            if (!keepheader)
            {
                txt_AccString.Enabled = false;
                txt_AccString.Text = "";
                lbl_accid.Text = "";
                txt_AccString.Enabled = true;
                txt_Age.Text ="0";
                cmb_Year.SelectedIndex = 0;
                cmb_Gender.SelectedItem = $" ";
                txt_identity.Text = "";
            }
            txt_Date1.Value = DateTime.Now;
            txt_DoctorString.Enabled = false;
            txt_DoctorString.Text = "";
            lbl_DocId.Text = "";
            txt_DoctorString.Enabled = true;
            removeevents();
            Saved = false;
            // With the header kept, lbl_accid.Text does not change, so the handler is called
            // directly; Saved is now false, so it refreshes age and gender.
            if(keepheader)
                lbl_accid_TextChanged(null,null);
        }

        /// <summary>
        /// Index 0 means no unit and yields -1, Y multiplies by 365, M by 30, and D or no selection
        /// leaves the value. For example 2 with Y gives 730.
        /// </summary>
        private int converttodays(ComboBox cmb,int val)
        {
            if (cmb.SelectedIndex == 0)
            { val = -1; }
            else if (cmb.SelectedIndex == 1) { val *= 365; }
            else if (cmb.SelectedIndex == 2) { val *= 30; }
            return val;
        }
        /// <summary>
        /// Integer division drops the remainder: 400 days gives 1 year and 59 days gives 1 month.
        /// Any value up to 30 other than -1, zero and negatives included, is shown in days.
        /// </summary>
        private int converttoyears(ComboBox cmb,int val)
        {
            if (val == -1)
                cmb.SelectedIndex = 0;
            else if (val <= 30)
                cmb.SelectedIndex = 3;
            else if (val < 365)
            {
                val = val / 30;
                cmb.SelectedIndex = 2;
            }
            else
            { val = val / 365; cmb.SelectedIndex = 1; }
            return val;
        }

        /// <summary>
        /// Attached in the designer to the doctor box; Enter is suppressed and replaced by a Tab,
        /// moving focus on.
        /// </summary>
        private void txt_Age_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = e.SuppressKeyPress = true;
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Together these let lbl_accid_TextChanged skip recomputing when a saved report's account
        /// id is written back unchanged.
        /// </summary>
        bool Saved = false;
        string Accid = "";

        private void lbl_accid_TextChanged(object sender, EventArgs e)
        {
            if (Saved)
                if (Accid == lbl_accid.Text)
                    return;
            if (string.IsNullOrWhiteSpace(lbl_accid.Text))
            {
                txt_Age.Text = "";
                cmb_Gender.SelectedIndex = 0;
                cmb_Year.SelectedIndex = 0;
            }
            else
            {
                var acc = Classes.Accounts.staticRetreiveAccount(lbl_accid.Text,null);

                // The age comes from whole days since the birth date, for example 800 days gives 2
                // with Y.
                int val = converttoyears(cmb_Year, (int)DateTime.Now.Subtract(acc.BirthDate).TotalDays);
                if (val == -1)
                    txt_Age.Text = "";
                else
                    txt_Age.Text = val + "";
                cmb_Gender.SelectedItem = Functions.GetVal("accountgender", "accounttitles", "accounttitleid", Functions.GetVal("accounttitle", "Accounts", "accountid", lbl_accid.Text));
                Accid = lbl_accid.Text;
                // The blank gender item is the first entry in cmb_Gender; selecting it, or no match,
                // means the account has no gender, so a warning panel is shown.
                if(cmb_Gender.SelectedItem == null || cmb_Gender.SelectedItem.ToString()==" ")
                    ScreenMessages.GetPanel("تحذير","الجنس للحساب غير معرّف", true, false, true, "موافق", "إلغاء", false, null, null, null, 6, 7, 396, false, false, null);
            }
        }
    }
}
