/*
 * Lists the system options that GetAllSysOptions returns for "SMS" as editable rows in a scrolling
 * panel, each row holding a description label, a value box and a hint label. The boxes and the
 * values last loaded or stored are kept by description, so Save writes only the options whose text
 * differs and then updates its record of them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.Admin
{
    /// <summary>
    /// The SMS options of the admin panel (MainForm's "adminpanel_sms"): each system option whose name or value
    /// holds "SMS" (the text sent, the gateway's account and address, the touch screen's message, the buttons
    /// that send), its value in a box and its hint beside; Save stores the changed values.
    /// </summary>
    public class SMS_Options : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly Panel P2 = new Panel { Name = "P2", AutoScroll = true, Bounds = new Rectangle(20, 50, 850, 430) };
        readonly Dictionary<string, TextBox> boxes = new Dictionary<string, TextBox>();
        /// <summary>
        /// Holds each option's value as loaded or as last stored, which Save compares with the
        /// box's text.
        /// </summary>
        readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public SMS_Options()
        {
            ControlsStyle.TitleLabel(PP, "خيارات الرسائل النصية");
            // Vertical offset within P2: each row sits 35 pixels below the one before, so the
            // third option is at 70.
            int top = 0;
            foreach (SystemOptions option in SystemOptions.GetAllSysOptions("SMS"))
            {
                // When two options share a description, only the first gets a row, because both
                // dictionaries are keyed by it.
                if (boxes.ContainsKey(option.OptionDesc)) continue;
                P2.Controls.Add(new Label { Text = option.OptionDesc, ForeColor = Color.White, Bounds = new Rectangle(620, top, 200, 25) });
                TextBox box = new TextBox { Name = "txt_" + option.OptionDesc, Text = option.OptionVal, Bounds = new Rectangle(260, top, 350, 25) };
                P2.Controls.Add(box);
                P2.Controls.Add(new Label { Text = option.Hints, ForeColor = Color.White, Bounds = new Rectangle(0, top, 250, 25) });
                boxes[option.OptionDesc] = box;
                values[option.OptionDesc] = option.OptionVal;
                top += 35;
            }
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave, Location = new Point(810, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(730, 488) };
            btn_Save.Click += (s, e) => Save();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { P2, btn_Save, btn_Back });
        }

        void Save()
        {
            bool saved = true;
            // The &= does not short-circuit, so each changed option is still stored after one
            // fails, and the status shows failure if any store failed.
            foreach (var option in boxes)
                if (option.Value.Text != values[option.Key] && (saved &= SystemOptions.StoreOneOption(option.Key, option.Value.Text)))
                    values[option.Key] = option.Value.Text;
            ControlsStyle.StatusBarStyle(PP, saved ? "تم الحفظ بنجاح" : "فشل الحفظ", !saved);
        }
    }
}
