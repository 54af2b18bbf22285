/*
 * Builds the settings page in code: three labelled boxes filled from stored options, and Save and
 * Back buttons. Save checks both port numbers before anything is written, then stores all three
 * values and copies them into the running program's Vars.
 */
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Admin
{
    /// <summary>
    /// The file server's settings (side button P04): the port that files are uploaded to (Upload-Port,
    /// FunctionsClass.SendFile), the port they are read from over HTTP (Http-Port) and the prefix of the
    /// folders of items', accounts' and invoices' files (Directory-Files-Prefix); saved as options and taken at
    /// once. The ports are whole numbers (0: no file server).
    /// </summary>
    public class Admin_UploadOptions : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly TextBox txt_UploadPort = new TextBox { Name = "txt_UploadPort" }, txt_HttpPort = new TextBox { Name = "txt_HttpPort" },
            txt_Prefix = new TextBox { Name = "txt_Prefix" };

        public Admin_UploadOptions()
        {
            ControlsStyle.TitleLabel(PP, Functions.getLangStr("FileUploadSetting"));
            string[] captions = { "منفذ رفع الملفات", "منفذ عرض الملفات (HTTP)", "بادئة مجلدات الملفات" };
            TextBox[] boxes = { txt_UploadPort, txt_HttpPort, txt_Prefix };
            string[] options = { "Upload-Port", "Http-Port", "Directory-Files-Prefix" };
            // Rows are 45 px apart starting at y 60, e.g. the third row sits at y 150. Each
            // caption is placed to the right of its box for the right-to-left layout.
            for (int i = 0; i < boxes.Length; i++)
            {
                PP.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(620, 60 + i * 45, 250, 26), ForeColor = Color.White, Font = ControlsStyle.coconFont[4] });
                boxes[i].Bounds = new Rectangle(350, 60 + i * 45, 260, 26);
                boxes[i].Font = ControlsStyle.coconFont[4];
                string value = SystemOptions.GetVal(options[i]);
                // A stored value of 9999 is shown as an empty box. Saving then fails the port
                // check unless a number is typed in; an empty prefix is saved as "".
                boxes[i].Text = value == "9999" ? "" : value;
                PP.Controls.Add(boxes[i]);
            }
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => Save();
            // Back closes the tab without saving.
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Save, btn_Back);
        }

        void Save()
        {
            int upload, http;
            // Both ports must parse as whole numbers of at least 0 after trimming. "80 " passes,
            // while "-1" and "abc" fail. There is no upper bound. If either port fails, nothing is
            // stored.
            if (!int.TryParse(txt_UploadPort.Text.Trim(), out upload) || !int.TryParse(txt_HttpPort.Text.Trim(), out http) || upload < 0 || http < 0)
            {
                ControlsStyle.StatusBarStyle(PP, "رقم المنفذ غير صحيح", true);
                return;
            }
            SystemOptions.StoreOneOption("Upload-Port", upload.ToString());
            SystemOptions.StoreOneOption("Http-Port", http.ToString());
            SystemOptions.StoreOneOption("Directory-Files-Prefix", txt_Prefix.Text.Trim());
            // The live values change only after all three options are stored. HTTPPORT is kept as
            // text because it is joined into file URLs, such as the account image address.
            Vars.UPLOADPORT = upload;
            Vars.HTTPPORT = http.ToString();
            Vars.DirPrefix = txt_Prefix.Text.Trim();
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
        }
    }
}
