using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Style
{
    /// <summary>
    /// Modal message panels: a title, a message or an input (text, date, account) and the OK and
    /// Cancel buttons. The controls are named lbl_Title, lbl_Messages, txt_ItemStr, btn_Ok and
    /// btn_Cancel, so the callers' handlers can find each other through the text box's Parent.
    /// </summary>
    public static class ScreenMessages
    {
        /// <summary>
        /// Builds the panel: light or dark (isLightTheme), the title bar in the main colour or, when
        /// not positive, in the warning colour; fonts by size step; width pixels wide, or the screen's
        /// width when fullWidth.
        /// </summary>
        static Form Panel(string title, string text, bool isLightTheme, bool showCancel, bool positive, string yesText, string cancelText,
            bool fullWidth, int titleFont, int textFont, int width, Control input, int inputHeight = 0)
        {
            Form F = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, ShowInTaskbar = false,
                TopMost = true, RightToLeft = RightToLeft.Yes, KeyPreview = true };
            int w = fullWidth ? Screen.PrimaryScreen.WorkingArea.Width : width;
            F.BackColor = isLightTheme ? Color.White : ControlsStyle.getColor(8);
            Color fore = isLightTheme ? Color.Black : Color.White;
            Label lbl_Title = new Label { Name = "lbl_Title", Text = title, Bounds = new Rectangle(0, 0, w, 40), ForeColor = Color.White,
                BackColor = positive ? ControlsStyle.getColor(0) : ControlsStyle.getColor(2), TextAlign = ContentAlignment.MiddleCenter,
                Font = ControlsStyle.coconFont[Math.Min(titleFont, 12)] };
            Label lbl_Messages = new Label { Name = "lbl_Messages", Text = text, ForeColor = fore, TextAlign = ContentAlignment.MiddleCenter,
                Font = ControlsStyle.coconFont[Math.Min(textFont, 12)], Bounds = new Rectangle(10, 45, w - 20, text == "" ? 0 : 70) };
            int y = lbl_Messages.Bottom + 5;
            F.Controls.Add(lbl_Title);
            F.Controls.Add(lbl_Messages);
            if (input != null)
            {
                input.Bounds = new Rectangle(20, y, w - 40, Math.Max(inputHeight, input.Height));
                input.Font = ControlsStyle.coconFont[5];
                F.Controls.Add(input);
                y = input.Bottom + 5;
            }
            Button btn_Ok = new Button { Name = "btn_Ok", Text = yesText, DialogResult = DialogResult.OK, Size = new Size(100, 35), FlatStyle = FlatStyle.Flat,
                BackColor = ControlsStyle.getColor(6), ForeColor = Color.White, Font = ControlsStyle.coconFont[4] };
            Button btn_Cancel = new Button { Name = "btn_Cancel", Text = cancelText, DialogResult = DialogResult.Cancel, Size = btn_Ok.Size,
                FlatStyle = FlatStyle.Flat, BackColor = ControlsStyle.getColor(2), ForeColor = Color.White, Font = btn_Ok.Font, Visible = showCancel };
            btn_Ok.Location = showCancel ? new Point(w / 2 + 10, y + 5) : new Point((w - 100) / 2, y + 5);
            btn_Cancel.Location = new Point(w / 2 - 110, y + 5);
            F.Controls.Add(btn_Ok);
            F.Controls.Add(btn_Cancel);
            F.AcceptButton = input is TextBox && ((TextBox)input).Multiline ? null : btn_Ok;
            F.CancelButton = btn_Cancel;
            F.ClientSize = new Size(w, btn_Ok.Bottom + 10);
            return F;
        }

        /// <summary>
        /// A message: true when OK is pressed. owner places it over that control's form;
        /// eventHandler runs when OK is pressed; yesHandler and cancelHandler on each button.
        /// </summary>
        public static bool GetPanel(string title, string text, bool isLightTheme = true, bool showCancel = false, bool positive = true,
            string yesText = "موافق", string cancelText = "إلغاء", bool fullWidth = false, Image image = null, EventHandler yesHandler = null,
            EventHandler cancelHandler = null, int titleFont = 6, int textFont = 7, int width = 396, bool topMost = false, bool sound = false,
            Control owner = null, EventHandler eventHandler = null)
        {
            return GetPanelWithNull(title, text, isLightTheme, showCancel, positive, yesText, cancelText, fullWidth, image, yesHandler,
                cancelHandler, titleFont, textFont, width, topMost, sound, owner, eventHandler) == true;
        }

        /// <summary>Like GetPanel, but null when the panel is closed with Escape rather than a button.</summary>
        public static bool? GetPanelWithNull(string title, string text, bool isLightTheme = true, bool showCancel = false, bool positive = true,
            string yesText = "موافق", string cancelText = "إلغاء", bool fullWidth = false, Image image = null, EventHandler yesHandler = null,
            EventHandler cancelHandler = null, int titleFont = 6, int textFont = 7, int width = 396, bool topMost = false, bool sound = false,
            Control owner = null, EventHandler eventHandler = null)
        {
            PictureBox pic = image == null ? null : new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.Zoom, Height = 80 };
            using (Form F = Panel(title, text, isLightTheme, showCancel, positive, yesText, cancelText, fullWidth, titleFont, textFont, width, pic))
            {
                bool? answer = null;
                F.Controls["btn_Ok"].Click += (s, e) => { answer = true; yesHandler?.Invoke(s, e); eventHandler?.Invoke(s, e); };
                F.Controls["btn_Cancel"].Click += (s, e) => { answer = false; cancelHandler?.Invoke(s, e); };
                if (sound) System.Media.SystemSounds.Asterisk.Play();
                F.ShowDialog(owner?.FindForm());
                return answer;
            }
        }

        /// <summary>
        /// Asks for a text: the answer, or "" when cancelled. strHint names an A_Searcher type that
        /// helps to fill it; strType "Password" hides what is typed; textEvent runs on each change of
        /// the text and keyEvent on each key; defText is the text it starts with (selected when
        /// selectText); multiline makes a box of several lines.
        /// </summary>
        public static string GetPanelEditText(string title, bool isLightTheme = true, bool showCancel = false, string yesText = "موافق",
            string cancelText = "إلغاء", string strHint = "", string strType = "", EventHandler textEvent = null, KeyEventHandler keyEvent = null,
            bool selectText = false, bool fullWidth = false, string defText = "", bool multiline = false)
        {
            TextBox txt_ItemStr = new TextBox { Name = "txt_ItemStr", Text = defText, Multiline = multiline, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None,
                UseSystemPasswordChar = strType == "Password" };
            using (Form F = Panel(title, "", isLightTheme, showCancel, true, yesText, cancelText, fullWidth, 6, 7, 396, txt_ItemStr, multiline ? 120 : 0))
            {
                Label lbl_Id = new Label { Name = "lbl_Id", Visible = false };
                F.Controls.Add(lbl_Id);
                if (!string.IsNullOrWhiteSpace(strHint))
                    new Classes.A_Searcher(F, F, txt_ItemStr, lbl_Id, lbl_Id, F.Controls["btn_Ok"], strHint);
                if (textEvent != null) txt_ItemStr.TextChanged += textEvent;
                if (keyEvent != null) txt_ItemStr.KeyDown += keyEvent;
                F.Shown += (s, e) => { txt_ItemStr.Focus(); if (selectText) txt_ItemStr.SelectAll(); else txt_ItemStr.Select(txt_ItemStr.TextLength, 0); };
                if (F.ShowDialog() != DialogResult.OK) return "";
                return string.IsNullOrWhiteSpace(strHint) || lbl_Id.Text == "" ? txt_ItemStr.Text : lbl_Id.Text;
            }
        }

        /// <summary>
        /// Asks for an amount: textChanged runs as it is typed (with the text box as sender, the
        /// message label beside it), cancelled runs when Cancel is pressed.
        /// </summary>
        public static string GetValue(string title, string text, EventHandler textChanged = null, EventHandler cancelled = null,
            bool isLightTheme = true, bool showCancel = true, bool numbersOnly = false)
        {
            TextBox txt_ItemStr = new TextBox { Name = "txt_ItemStr" };
            if (numbersOnly) txt_ItemStr.KeyPress += (s, e) => e.Handled = !char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.';
            using (Form F = Panel(title, text, isLightTheme, showCancel, true, "موافق", "إلغاء", false, 6, 7, 396, txt_ItemStr))
            {
                if (textChanged != null) txt_ItemStr.TextChanged += textChanged;
                if (cancelled != null) F.Controls["btn_Cancel"].Click += cancelled;
                F.Shown += (s, e) => txt_ItemStr.Focus();
                return F.ShowDialog() == DialogResult.OK ? txt_ItemStr.Text : "";
            }
        }

        /// <summary>Asks for an account through the account searcher: its id, or "" when cancelled.</summary>
        public static string GetAccount(string title, string defText = "", EventHandler textEvent = null, KeyEventHandler keyEvent = null, bool showCancel = true)
        {
            return GetPanelEditText(title, true, showCancel, "موافق", "إلغاء", "AccountChild", "", textEvent, keyEvent, false, false, defText);
        }

        /// <summary>Asks for a date (dttype Date, DateTime or Time): the date, or null when cancelled.</summary>
        public static DateTime? GetPanelDate1(string title, bool isLightTheme = true, bool showCancel = true, string btn1Text = "موافق",
            string btn2Text = "إلغاء", DateTime? dateTime = null, string dttype = "Date")
        {
            DateTimePicker picker = new DateTimePicker { Value = dateTime ?? DateTime.Now };
            ControlsStyle.DateTimePicker_LangProblem(picker, dttype);
            if (dateTime != null) picker.Value = dateTime.Value;
            using (Form F = Panel(title, "", isLightTheme, showCancel, true, btn1Text, btn2Text, false, 6, 7, 396, picker))
                return F.ShowDialog() == DialogResult.OK ? picker.Value : (DateTime?)null;
        }

        /// <summary>Like GetPanelDate1, giving back the date it started with when cancelled.</summary>
        public static DateTime GetPanelDate(string title, bool isLightTheme, bool showCancel, string btn1Text, string btn2Text, DateTime dateTime, string dttype = "Date")
        {
            return GetPanelDate1(title, isLightTheme, showCancel, btn1Text, btn2Text, dateTime, dttype) ?? dateTime;
        }

        /// <summary>Asks for a period: { from, to }, from starting at from's value; null when cancelled.</summary>
        public static DateTime[] GetPanel2Date(string title, bool isLightTheme = true, bool showCancel = true, string btn1Text = "موافق",
            string btn2Text = "إلغاء", DateTime? from = null, DateTime? to = null)
        {
            DateTimePicker d1 = new DateTimePicker(), d2 = new DateTimePicker();
            ControlsStyle.DateTimePicker_LangProblem(d1, "StartDate");
            ControlsStyle.DateTimePicker_LangProblem(d2, "EndDate");
            if (from != null) d1.Value = from.Value;
            if (to != null) d2.Value = to.Value;
            Panel both = new Panel { Height = 30 };
            d1.Dock = DockStyle.Right; d2.Dock = DockStyle.Left;
            both.Controls.Add(d1); both.Controls.Add(d2);
            using (Form F = Panel(title, "", isLightTheme, showCancel, true, btn1Text, btn2Text, false, 6, 7, 396, both))
            {
                both.Resize += (s, e) => d1.Width = d2.Width = both.Width / 2 - 5;
                return F.ShowDialog() == DialogResult.OK ? new[] { d1.Value, d2.Value } : null;
            }
        }
    }
}
