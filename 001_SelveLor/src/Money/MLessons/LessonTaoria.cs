/*
 * Lets the user record or edit a student's theory exam result and optionally text that result to
 * the student. A non-blank Id opens the form in edit mode and loads the stored record; otherwise
 * the form starts in add mode. Save validates the inputs and copies them into one shared Taoria
 * instance, which it inserts or updates. The SMS button builds a GET request from stored system
 * options and treats only a "done" reply as success.
 */
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome;
using SelveLor.Welcome.Globals;
using System;
using System.Windows.Forms;

namespace SelveLor.Money.MLessons {
    public partial class LessonTaoria : Form {
        public const int _Add = 0, _Edit = 1;
        int formType = _Add;
        #region معلومات الفورم

        /// <summary>
        /// Reused across saves, so after an insert it still holds the record whose Id appears in
        /// the header label.
        /// </summary>
        Taoria lesson = new Taoria();

        public LessonTaoria(string Id = "") {
            #region لا تلمس هذا
            InitializeComponent();
            PP.BackColor = ControlsStyle.getColor(); ControlsStyle.PanelBackground(P1);         ControlsStyle.PanelBackground(P2);
            ControlsStyle.HeaderLabelStyle(LLL,P1); ControlsStyle.DateTimePicker_LangProblem(txt_Date);
            groupBox1.ForeColor = System.Drawing.Color.White;
            #endregion

            // For example, a stored mark of 8 shows as "8.0" because of the "0.0" format.
            if (!string.IsNullOrWhiteSpace(Id)) {
                formType = _Edit;

                lesson.retreiveLesson(Id);

                lbl_StuId.Text = lesson.StudentId;
                txt_Student.Text = Classes.Accounts.RetreiveAccountString(lesson.StudentId);
                txt_Mark.Text = lesson.Mark.ToString("0.0");
                cmb_Result.SelectedItem = lesson.Result;
                txt_Date.Value = lesson.LDate;
            } else {
                // Preselects the first result so a new record passes the result check in Save
                // without extra input.
                cmb_Result.SelectedIndex = 0;
            }
            new A_Searcher(P2, PP, txt_Student, lbl_StuId, lbl_StuId, txt_Student, "AccountChildSell");
        }
        #endregion

        #region أزرار و غيرها
        /// <summary>
        /// Paint fires many times; this flag makes the student box take focus only on the first
        /// paint.
        /// </summary>
        bool ftime = true;
        private void btn_Back_Click(object sender, EventArgs e) {
            StartForm.myHome.TabClose();
        }

        private void PP_Paint(object sender, PaintEventArgs e) {
            if (ftime) {
                ftime = false;
                txt_Student.Focus();
            }
        }

        private void btn_Save_Click(object sender, EventArgs e) {
            
            // Save and SMS both treat lbl_StuId, not the typed name, as the chosen student, so
            // typed text alone is rejected.
            if (string.IsNullOrWhiteSpace(lbl_StuId.Text)) {
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الطالب");
                return;
            }
                    
            if (cmb_Result.SelectedItem == null || string.IsNullOrWhiteSpace(cmb_Result.SelectedItem.ToString())) {
                ControlsStyle.StatusBarStyle(PP, "أدخل النتيجة");
                return;
            }

            double mark;
            // The "0" prefix lets an empty box parse as 0, and "5.5" becomes "05.5", which is 5.5.
            // A leading minus ("0-3") fails to parse.
            if (!double.TryParse("0" + txt_Mark.Text, out mark)) {
                ControlsStyle.StatusBarStyle(PP, "أدخل العلامة بشكل صحيح");
                return;
            }

            lesson.StudentId = lbl_StuId.Text;
            lesson.Mark = mark;
            lesson.LDate = txt_Date.Value;
            lesson.Result = cmb_Result.SelectedItem.ToString();

            if (formType == _Add) lesson.insert();
            else lesson.update();

            // Later clicks update the same record instead of inserting a duplicate.
            formType = _Edit;

            LLL.Text = "سجل رقم " + lesson.Id;

            ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false);
        }

        private void txt_TesterStr_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Enter is swallowed so the control never receives it, and a Tab keystroke moves
                // focus to the next control.
                e.SuppressKeyPress = e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void txt_Exam_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                e.SuppressKeyPress = e.Handled = true;
                // The result combo is the last field, so Enter here sends focus back to the
                // student box.
                txt_Student.Focus();
            }
        }

        #endregion

        #region SMS
        private void btn_SendSms_Click(object sender, EventArgs e) {
            string loga = Classes.Database.SystemOptions.GetVal("SMS-Login"); // اسم المستخدم في خدمة الرسال
            // The login option holds a user name and password, plus an optional third field for
            // the sender name. With fewer than two fields the method returns without any status
            // message.
            string[] lop = loga.Split(GlobalVars.SEP);

            if (lop.Length < 2)
                return;

            if (string.IsNullOrWhiteSpace(lbl_StuId.Text)) {
                ControlsStyle.StatusBarStyle(PP, "أدخل اسم الطالب");
                return;
            }

            string Tele    = Classes.Accounts.RetreiveAccTelNum(lbl_StuId.Text);
            if (string.IsNullOrWhiteSpace(Tele)) {
                ControlsStyle.StatusBarStyle(PP, "تأكد من رقم هاتف الطالب");
                return;
            }

            if (cmb_Result.SelectedItem == null || string.IsNullOrWhiteSpace(cmb_Result.SelectedItem.ToString())) {
                ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد نتيجة الإمتحان");
                return;
            }

            string result = cmb_Result.SelectedItem.ToString();
            string message = result.Equals("راسب") ? "للأسف لم يحالفك الحظ في اجتياز الامتحان النظري (التؤوريا)" : "مبروك نجاحك في الامتحان النظري (التؤوريا) نتمنى لك دوام التفوق";
            string senderName = lop.Length > 2 ? lop[2] : "";

            // The trailing slash is trimmed so "host/" and "host" give the same URL, and every
            // parameter is escaped.
            string url = Classes.Database.SystemOptions.GetVal("SMS-Server").TrimEnd('/') + "/api.php?u=" + Uri.EscapeDataString(lop[0]) + "&p=" + Uri.EscapeDataString(lop[1]) + "&n=" + Uri.EscapeDataString(Tele) + "&m=" + Uri.EscapeDataString(message) + "&s=" + Uri.EscapeDataString(senderName);

            System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(url);
            string data;
            using (System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse())
            using (System.IO.StreamReader reader = new System.IO.StreamReader(response.GetResponseStream()))
                data = reader.ReadToEnd();

            // The reply is trimmed and lowercased, so " DONE\n" also counts as success. Any other
            // reply is shown to the user as-is.
            if (data.ToLower().Trim() != "done") {
                ControlsStyle.StatusBarStyle(PP, data);
                return;
            }
            ControlsStyle.StatusBarStyle(PP, "تم الإرسال", false);
        }
        #endregion
    }
}
