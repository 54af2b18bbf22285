/*
 * Edits option TextToSpeech and lets the user hear the result. The constructor lays out the
 * controls and fills the voice list from the installed voices when that works. It then reads the
 * option: three or more parts mean on, and anything else shows the controls switched off with
 * default values. Save writes the voice, rate and text joined by '|', or N when switched off.
 * Speak is the one place that drives the synthesizer, both for the test button here and for the
 * order notices.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Admin
{
    /// <summary>
    /// The spoken call of a ready order (option TextToSpeech, "voice|rate|text" or N: the main window's order
    /// notices speak the text with "invoiceid" replaced by the order's number): on or off, the voice, the rate
    /// (-10 to 10) and the text; "تجربة" speaks it.
    /// </summary>
    public class TextToSpeech : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly CheckBox chk_On = new CheckBox { Name = "chk_On", Text = "تفعيل", ForeColor = Color.White };
        readonly ComboBox cmb_Voice = new ComboBox { Name = "cmb_Voice", RightToLeft = RightToLeft.No };
        readonly NumericUpDown num_Rate = new NumericUpDown { Name = "num_Rate", Minimum = -10, Maximum = 10 };
        readonly TextBox txt_Text = new TextBox { Name = "txt_Text" };

        public TextToSpeech()
        {
            ControlsStyle.TitleLabel(PP, "نص إلى صوت");
            string[] captions = { "", "الصوت", "السرعة", "النص (invoiceid رقم الطلبية)" };
            Control[] boxes = { chk_On, cmb_Voice, num_Rate, txt_Text };
            for (int i = 0; i < boxes.Length; i++)
            {
                // Four rows, 45 pixels apart from y 60; the first label is empty because the check
                // box carries its own text.
                PP.Controls.Add(new Label { Text = captions[i], Bounds = new Rectangle(620, 60 + i * 45, 250, 26), ForeColor = Color.White, Font = ControlsStyle.coconFont[4] });
                boxes[i].Bounds = new Rectangle(250, 60 + i * 45, 360, 26);
                boxes[i].Font = ControlsStyle.coconFont[4];
                PP.Controls.Add(boxes[i]);
            }
            // A failure here is ignored: the list stays empty, and a voice name can still be typed
            // into the combo box.
            try { AddVoices(); } catch (Exception) { }
            string[] option = SystemOptions.GetVal("TextToSpeech").Split('|');
            // N, like any value with fewer than three parts, leaves the check box off.
            chk_On.Checked = option.Length >= 3;
            // When the option is off, the defaults fill the controls, so switching on and saving
            // stores them unless they were changed.
            string[] values = option.Length >= 3 ? option : "Microsoft Hoda|-2|طلبيةُ رقمُ invoiceid".Split('|');
            cmb_Voice.Text = values[0].Trim();
            int rate;
            // The rate is clamped because NumericUpDown throws when Value lies outside Minimum and
            // Maximum: 15 shows as 10, and an unreadable rate shows as 0.
            num_Rate.Value = int.TryParse(values[1].Trim(), out rate) ? Math.Max(-10, Math.Min(10, rate)) : 0;
            txt_Text.Text = values[2].Trim();
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = Functions.getLangStr("Save"), Icon = Properties.Resources.FunSave };
            CustomButton btn_Try = new CustomButton { Name = "btn_Try", labelText = "تجربة", Icon = Properties.Resources.Send };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack };
            btn_Save.Click += (s, e) => Save();
            btn_Try.Click += (s, e) =>
            {
                // Any failure, such as a voice that is not installed, is shown with its message in
                // a panel instead of being thrown.
                try { Speak(cmb_Voice.Text.Trim(), (int)num_Rate.Value, txt_Text.Text.Replace("invoiceid", "100")); }
                catch (Exception ex) { ScreenMessages.GetPanel("نص إلى صوت", "لا يمكن النطق على هذا الجهاز" + "\n" + ex.Message, true, false, false); }
            };
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            ControlsStyle.ArrangeButtonsNew(PP, 870, 485, 10, btn_Save, btn_Try, btn_Back);
        }

        void Save()
        {
            // A '|' in the text would add parts when the option is split, so it becomes a space;
            // the saved text therefore always splits into exactly three parts.
            string text = txt_Text.Text.Replace("|", " ").Trim();
            // Voice and text are required only when switching on; switching off saves N and
            // ignores the fields.
            if (chk_On.Checked && (cmb_Voice.Text.Trim() == "" || text == ""))
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل الصوت والنص", true);
                return;
            }
            // The rate is written as the control's value, such as -2, which the constructor parses
            // back as an int.
            SystemOptions.StoreOneOption("TextToSpeech", chk_On.Checked ? cmb_Voice.Text.Trim() + "|" + num_Rate.Value + "|" + text : "N");
            ControlsStyle.StatusBarStyle(PP, "تم الحفظ", false);
        }

        // The speech library is loaded only here (Mono has none: the caller says so).
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddVoices()
        {
            // The synthesizer is disposed once the names are read; only the names are kept in the
            // list.
            using (var synth = new System.Speech.Synthesis.SpeechSynthesizer())
                foreach (var voice in synth.GetInstalledVoices())
                    cmb_Voice.Items.Add(voice.VoiceInfo.Name);
        }

        /// <summary>Speaks the text in the voice at the rate (also the main window's order notices).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Speak(string voice, int rate, string text)
        {
            // SelectVoice throws when the name matches no installed voice; the test button's
            // handler catches that.
            var synth = new System.Speech.Synthesis.SpeechSynthesizer();
            synth.SelectVoice(voice);
            // The rate uses the same -10 to 10 scale as the form's control, and Volume 100 is the
            // loudest setting.
            synth.Rate = rate;
            synth.Volume = 100;
            // SpeakAsync returns at once while the speech plays, so the caller is not held up.
            synth.SpeakAsync(text);
        }
    }
}
