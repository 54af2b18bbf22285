/*
 * Edits the ordered button list of one Android profile. The buttons field holds the profile's
 * entries as read from its option, and Fill reloads it whenever the profile changes. The move,
 * remove and add buttons only change that list in memory, and Show redraws the phone and the list
 * of other buttons after every change. Nothing reaches the database until Save writes the list to
 * the profile chosen at that moment, so switching profiles first drops any unsaved edits.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Android
{
    /// <summary>
    /// The home screen of the Android app (MainForm's "AndroidGuiArrangement", shown in P_Phone): the buttons of a
    /// profile's option Android-Style ("screen|caption", SEP after each) laid as on the phone. A button is chosen
    /// by a click, moved before or after its neighbour, taken off, or put back from the buttons that the profiles
    /// know; Save writes the profile's option. Profile 0 holds the defaults, which a new database is given here.
    /// </summary>
    public class AndroidScreen : Form
    {
        /// <summary>
        /// Despite its name, this panel holds the whole screen; the phone is P_Buttons inside a
        /// dark frame.
        /// </summary>
        public Panel P_Phone = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly ComboBox cmb_Profile = new ComboBox { Name = "cmb_Profile", DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle(560, 60, 300, 25) };
        readonly FlowLayoutPanel P_Buttons = new FlowLayoutPanel { Name = "P_Buttons", RightToLeft = RightToLeft.Yes, Bounds = new Rectangle(40, 90, 290, 400), BackColor = Color.WhiteSmoke };
        readonly ListBox list_Other = new ListBox { Name = "list_Other", Bounds = new Rectangle(560, 130, 300, 280) };
        /// <summary>
        /// Entries as stored, in the form screen|caption, in the order they are drawn.
        /// </summary>
        readonly List<string> buttons = new List<string>();
        /// <summary>
        /// The index in buttons of the highlighted entry, or -1 for none; Fill and remove reset it,
        /// and Move carries it along with the entry.
        /// </summary>
        int chosen = -1;

        public AndroidScreen()
        {
            ControlsStyle.TitleLabel(P_Phone, "شاشة أندرويد");
            // The phone: a dark frame around its screen.
            Panel frame = new Panel { Bounds = new Rectangle(25, 55, 320, 470), BackColor = Color.FromArgb(40, 40, 40) };
            // P_Buttons is added before the frame, which puts it in front in the z-order, so it
            // shows over the frame.
            P_Phone.Controls.Add(P_Buttons);
            P_Phone.Controls.Add(frame);
            P_Phone.Controls.Add(new Label { Text = "أزرار أخرى", ForeColor = Color.White, Bounds = new Rectangle(560, 100, 300, 25) });
            // Only an empty list seeds the defaults: if the call gives null, ?.Count is null and
            // the comparison is false.
            if (AndroidSystemOptions.GetProfileSystemOptions("0")?.Count == 0)
                AndroidSystemOptions.InsertDefaultSystemOptions();
            // Profile 0 is not among the stored profiles, so it is added by hand as the first
            // item.
            cmb_Profile.Items.Add(new AndroidProfiles { ProfileID = "0", ProfileString = "الافتراضي" });
            cmb_Profile.Items.AddRange(AndroidProfiles.GetAllProfiles().ToArray());
            cmb_Profile.DisplayMember = "ProfileString";
            cmb_Profile.SelectedIndexChanged += (s, e) => Fill();
            CustomButton btn_Save = new CustomButton { Name = "btn_Save", labelText = "حفظ", Icon = Properties.Resources.FunSave, Location = new Point(810, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(730, 488) };
            Button btn_Before = Tool("btn_Before", "قبل", 420), btn_After = Tool("btn_After", "بعد", 500), btn_Remove = Tool("btn_Remove", "إزالة", 580), btn_Add = Tool("btn_Add", "إضافة", 660);
            btn_Before.Click += (s, e) => Move(-1);
            btn_After.Click += (s, e) => Move(1);
            btn_Remove.Click += (s, e) => { if (chosen >= 0) { buttons.RemoveAt(chosen); chosen = -1; Show(); } };
            btn_Add.Click += (s, e) => { if (list_Other.SelectedItem != null) { buttons.Add((string)list_Other.SelectedItem); Show(); } };
            btn_Save.Click += (s, e) => Save();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            P_Phone.Controls.AddRange(new Control[] { cmb_Profile, list_Other, btn_Before, btn_After, btn_Remove, btn_Add, btn_Save, btn_Back });
            // Selecting the first item raises SelectedIndexChanged, which runs Fill; this comes
            // last so every control Fill touches already exists.
            cmb_Profile.SelectedIndex = 0;
        }

        Button Tool(string name, string text, int left)
        {
            return new Button { Name = name, Text = text, Bounds = new Rectangle(left, 420, 75, 30), FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
        }

        /// <summary>
        /// The ID of the selected item; after the constructor an item is always selected.
        /// </summary>
        string Profile => ((AndroidProfiles)cmb_Profile.SelectedItem).ProfileID;

        static IEnumerable<string> Split(string style)
        {
            // RemoveEmptyEntries drops the empty part after the trailing SEP, and parts without
            // '|' are skipped because Show reads the caption after it; a|A SEP b|B SEP gives two
            // entries.
            return (style ?? "").Split(new[] { GlobalVars.SEP }, System.StringSplitOptions.RemoveEmptyEntries).Where(b => b.Contains('|'));
        }

        void Fill()
        {
            buttons.Clear();
            buttons.AddRange(Split(AndroidSystemOptions.GetOptionValue("Android-Style", Profile)));
            chosen = -1;
            Show();
        }

        /// <summary>
        /// The new modifier hides Form.Show, so Show called through this class's type redraws the
        /// panels instead of showing the form.
        /// </summary>
        new void Show()
        {
            P_Buttons.Controls.Clear();
            for (int i = 0; i < buttons.Count; i++)
            {
                // A copy of i for the click handler, so each label keeps its own index instead of
                // the loop's last value.
                int index = i;
                Label b = new Label { Name = "btn_" + i, Text = buttons[i].Split('|')[1], Size = new Size(88, 60), TextAlign = ContentAlignment.MiddleCenter,
                    BackColor = i == chosen ? ControlsStyle.getColor(6) : ControlsStyle.getColor(0), ForeColor = Color.White, Margin = new Padding(3) };
                // A click highlights the label by redrawing everything.
                b.Click += (s, e) => { chosen = index; Show(); };
                P_Buttons.Controls.Add(b);
            }
            // The other buttons: those that a profile has and this one has not.
            list_Other.Items.Clear();
            // Entries of every profile in the combo box, with duplicates removed and the current
            // entries taken out; entries compare as whole strings, so the same screen with another
            // caption still appears.
            foreach (string b in cmb_Profile.Items.Cast<AndroidProfiles>().SelectMany(p => Split(AndroidSystemOptions.GetOptionValue("Android-Style", p.ProfileID))).Distinct().Except(buttons))
                list_Other.Items.Add(b);
        }

        void Move(int by)
        {
            // There is no move without a chosen entry or past either end: with three buttons, the
            // first cannot go before and the last cannot go after.
            if (chosen < 0 || chosen + by < 0 || chosen + by >= buttons.Count) return;
            string b = buttons[chosen];
            buttons.RemoveAt(chosen);
            // chosen is updated in the same step so the highlight follows the button: chosen 2
            // moved by -1 is reinserted at 1, and chosen becomes 1.
            buttons.Insert(chosen += by, b);
            Show();
        }

        void Save()
        {
            // Each entry is followed by SEP, the form Split reads back; an empty list stores an
            // empty string.
            bool saved = AndroidSystemOptions.SetOptionValue("Android-Style", string.Concat(buttons.Select(b => b + GlobalVars.SEP)), Profile);
            ControlsStyle.StatusBarStyle(P_Phone, saved ? "تم الحفظ بنجاح" : "فشل الحفظ", !saved);
        }
    }
}
