/*
 * Edits a single lesson exam record in a form that shows it inside panel PP. The constructor
 * creates one search helper per linked field. When an Id is given, it also loads the record and
 * fills the boxes from it. Save copies the boxes back into the one shared lesson object and
 * inserts or updates it depending on formType. Delete removes the record and resets the boxes to
 * an empty new record. The SMS button builds a pass or fail message for the student and sends it
 * to the configured server as one GET request.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Welcome;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using System.IO;
using SelveLor.Style;

namespace SelveLor.Money.MLessons
{
    public partial class LessonNew : Form
    {
        /// <summary>
        /// Starts as _Add. It becomes _Edit when an Id is passed in or after the first successful
        /// save, and returns to _Add after a delete.
        /// </summary>
        int formType = _Add;
        public const int _Add = 0;
        public const int _Edit = 1;
        /// <summary>
        /// One lesson object serves the whole form, so a later save or delete acts on whatever
        /// record was last loaded or inserted.
        /// </summary>
        SelveLor.Classes.Lessons lesson = new SelveLor.Classes.Lessons();

        /// <summary>
        /// Kept as a field, unlike the other searchers, because PP_Paint calls HideLPanel on it.
        /// </summary>
        A_Searcher TesterSearcher;
        public LessonNew(string Id = "")
        {
            InitializeComponent();

            PP.BackColor = ControlsStyle.getColor(0);

            SelveLor.Style.ControlsStyle.PanelBackground(P1);
            SelveLor.Style.ControlsStyle.PanelBackground(P2);
            SelveLor.Style.ControlsStyle.HeaderLabelStyle(LLL, P1);
            SelveLor.Style.ControlsStyle.DateTimePicker_LangProblem(txt_Date,"Date");
            groupBox1.ForeColor = Color.White;


            TesterSearcher = new SelveLor.Classes.A_Searcher(P2, PP, txt_TesterStr, lbl_TesterId, lbl_TesterId, txt_TesterStr, "AccountChildBuy");
            #region Not All
            if (!string.IsNullOrWhiteSpace(Id))
            {
                // In edit mode the record is loaded once here, and its values are pushed into the
                // boxes below.
                formType = _Edit;
                LLL.Text = "تعديل سجل " + Id;
                
                
                lesson.retreiveLesson(Id);

                // The tester is stored as its text, and its id label is looked up from that text.
                // Trainer, car and student go the other way: the stored id is used to look up the
                // display text. Each box is disabled while its text is set and then enabled again.
                txt_TesterStr.Enabled = false;
                txt_TesterStr.Text = lesson.Tester;
                lbl_TesterId.Text = SelveLor.Classes.Accounts.RetreiveAccountID(lesson.Tester);
                txt_TesterStr.Enabled = true;

                txt_TrainerName.Enabled = false;
                txt_TrainerName.Text = SelveLor.Classes.Accounts.RetreiveAccountString(lesson.TrainerId);
                lbl_TrainerId.Text = lesson.TrainerId;
                txt_TrainerName.Enabled = true;

                 txt_CarName.Enabled = false;
                 txt_CarName.Text = SelveLor.Classes.Resources.retreiveResourceString(lesson.CarId);
                 lbl_CarResId.Text = lesson.CarId;
                txt_CarName.Enabled = true;


                lbl_StuId.Text = lesson.StudentId;
                txt_Student.Text = SelveLor.Classes.Accounts.RetreiveAccountString(lesson.StudentId);
                
                // The result is matched by its stored string against the combo's items.
                cmb_Result.SelectedItem = (object ) lesson.Result;
                




                txt_Date.Value = lesson.LDate;


                // The exam is stored as the combo index in string form, so a saved "امتحان 2"
                // comes back as "2" and reselects index 2.
                cmb_Exam.SelectedIndex = int.Parse(lesson.Exam);

                btn_Del.Enable = true;
            }else
            {
                // A new record starts on the first result item and on exam index 0, the empty
                // entry.
                cmb_Result.SelectedIndex = 0;
                cmb_Exam.SelectedIndex = 0;
            }
            #endregion

            // These searchers are created only after edit-mode loading, and each names the control
            // that follows it, for example the trainer box leads to the car box.
            A_Searcher StSearcher = new SelveLor.Classes.A_Searcher(P2, PP, txt_Student, lbl_StuId, lbl_StuId, txt_Student, "AccountChildSell");

            A_Searcher TrainerSearcher = new SelveLor.Classes.A_Searcher(P2, PP, txt_TrainerName, lbl_TrainerId, lbl_TrainerId, txt_CarName, "AccountChildBuy");
            A_Searcher CarTrainSearcher = new SelveLor.Classes.A_Searcher(P2, PP, txt_CarName, lbl_CarResId, lbl_CarResId, txt_Date, "Resource");

        }
        private void btn_Back_Click(object sender, EventArgs e)
        {

            StartForm.myHome.TabClose();
        }
        /// <summary>
        /// Lets the first paint run the focus and panel setup exactly once; later repaints skip it.
        /// </summary>
        bool ftime = true;
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if(ftime)
            {
                ftime = false;
                txt_TesterStr.Focus();
              
                // The tester search panel is hidden only when no tester id is set yet.
                if (string.IsNullOrWhiteSpace(lbl_TesterId.Text))
                    TesterSearcher.HideLPanel();
            }
        }

        private void btn_Save_Click(object sender, EventArgs e)
        {

            // The tester is checked by its text, but the student by the id label, so a typed
            // student name with no chosen id is rejected.
            if (string.IsNullOrWhiteSpace(txt_TesterStr.Text))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "أدخل اسم الفاحص", true);
                return;
            }
            if (string.IsNullOrWhiteSpace(lbl_StuId.Text))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "أدخل اسم الطالب", true);
                return;
            }
            lesson.Tester = txt_TesterStr.Text;
            lesson.StudentId = lbl_StuId.Text;
            lesson.LDate = txt_Date.Value;
            lesson.Result = cmb_Result.SelectedItem.ToString();
            lesson.TrainerId = lbl_TrainerId.Text;
            lesson.CarId = lbl_CarResId.Text;
            // The exam is saved as the selected index, which the constructor parses back with
            // int.Parse.
            lesson.Exam = cmb_Exam.SelectedIndex.ToString();

            if (formType == _Add)
                lesson.insert();
            else
                lesson.update();

            // After the first insert the form switches to edit mode, so pressing Save again
            // updates the same lesson.Id instead of inserting a duplicate.
            formType = _Edit;
            LLL.Text = "سجل رقم " + lesson.Id.ToString();
            SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "تم الحفظ بنجاح", false);
            btn_Del.Enable = true;
        }

        /// <summary>
        /// Shared by most inputs. Enter is swallowed and turned into a Tab, so it moves focus to
        /// the next control.
        /// </summary>
        private void txt_TesterStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = e.Handled = true;
                SendKeys.Send("{TAB}");

            }
        }

        /// <summary>
        /// The exam combo is the last field, so Enter there wraps focus back to the tester box.
        /// </summary>
        private void txt_Exam_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.SuppressKeyPress = e.Handled = true;
                txt_TesterStr.Focus();
            }
        }

        private void btn_SendSms_Click(object sender, EventArgs e)
        {
            string schoolSms = SystemOptions.GetVal("SMS-Login");
            // The login setting must split by GlobalVars.SEP into at least three parts; otherwise
            // the method returns with no message.
            string[] SchData = schoolSms.Split(Welcome.Globals.GlobalVars.SEP);
            if (SchData.Length < 3)
                return;
            if (string.IsNullOrWhiteSpace(lbl_StuId.Text))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "أدخل اسم الطالب", true);
                return;
            }
                string stuTel = SelveLor.Classes.Accounts.RetreiveAccTelNum(lbl_StuId.Text);
            if ( string.IsNullOrWhiteSpace(stuTel))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "تأكد من رقم هاتف الطالب", true);
                return;
            }

            if (cmb_Result.SelectedItem == null|| string.IsNullOrWhiteSpace(cmb_Result.SelectedItem.ToString()))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "الرجاء تحديد نتيجة الإمتحان", true);
                return;
            }
            string sms = "";
            // Only the exact item "راسب" selects the failure text; any other non-empty result
            // sends the success text.
            if (cmb_Result.SelectedItem.ToString().Equals("راسب"))
                sms = "للأسف لم يحالفك الحظ في اجتياز الإمتحان العملي (التست)";
            else
                sms = "مبروك نجاحك في الإمتحان العملي (التست) نتمنى لك دوام التفوق";

            // TrimEnd('/') prevents a double slash before api.php, and every query value is
            // URL-escaped, including the Arabic message text.
            string uri = Classes.Database.SystemOptions.GetVal("SMS-Server").TrimEnd('/') + "/api.php?u=" + Uri.EscapeDataString(SchData[0]) + "&p=" + Uri.EscapeDataString(SchData[1]) + "&n=" + Uri.EscapeDataString(stuTel) + "&m=" + Uri.EscapeDataString(sms) + "&s=" + Uri.EscapeDataString(SchData[2]);
            System.Net.HttpWebRequest webR = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(uri);
            string respone;
            using (System.Net.HttpWebResponse webResponse = (System.Net.HttpWebResponse)webR.GetResponse())
            {

                // And of course, we launch the Web request
                // Let's receive a response from the requested page

                // let's extract our useful data, but as the result is
                // a stream, we'll use a StreamReader to read it.
                // To do so, we'll call GetResponseStream: it will
                // create a Stream object that we'll feed to the StreamReader.

                using (StreamReader responsedata = new StreamReader(webResponse.GetResponseStream()))
                    respone = responsedata.ReadToEnd();
            }
            // The reply is trimmed and lowercased before comparing, so " Done\n" counts as
            // success. Any other reply is shown as-is as an error in the status bar.
            if (!respone.ToLower().Trim().Equals("done"))
            {
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, respone, true);
            }
            else
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "تم الإرسال", false);

        }

        private void btn_Del_Click(object sender, EventArgs e)
        {
            // Does nothing when no saved record is loaded, so a fresh form cannot delete.
            if (lesson == null || lesson.Id == 0)
                return;
            if (lesson.Id != 0)
            {
                lesson.delete();
                // Clearing Id and returning formType to _Add means the next save inserts a new
                // record from the reset boxes.
                lesson.Id = 0;
                formType = _Add;
                lbl_StuId.Text = "";
                lbl_TesterId.Text = "";
                lbl_TrainerId.Text = "";
                lbl_CarResId.Text = "";
                txt_CarName.Text = "";
                txt_TrainerName.Text = "";
                txt_TesterStr.Text = "";
                txt_Student.Text = "";
                txt_Date.Value =  DateTime.Now;
                cmb_Result.SelectedIndex = 0;
                cmb_Exam.SelectedIndex = 0;
                LLL.Text = "سجل جديد";
                btn_Del.Enable = false;
                SelveLor.Style.ControlsStyle.StatusBarStyle(PP, "تم الحذف بنجاح",false);
            }
        }


    }
}
