// The Support helper's dialogs, written from their callers: each shows a small window on the calling thread and
// returns the user's answer as the word that its caller compares.
using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace draleRia
{
    public static class popup
    {
        /// <summary>A window with a message, the given fields under it and a row of buttons, each closing it with its result.</summary>
        static Form dialog(string title, string message, Control[] fields, params (string text, DialogResult result)[] buttons)
        {
            var form = new Form { Text = title, ClientSize = new Size(440, 260), StartPosition = FormStartPosition.CenterScreen, TopMost = true,
                RightToLeft = RightToLeft.Yes, MinimizeBox = false, MaximizeBox = false };
            form.Controls.Add(new TextBox { Text = message, Multiline = true, ReadOnly = true, TabStop = false, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill });
            foreach (Control field in fields)
            {
                field.Dock = DockStyle.Bottom;
                form.Controls.Add(field);
            }
            var row = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36 };
            foreach (var button in buttons)
                row.Controls.Add(new Button { Text = button.text, DialogResult = button.result, AutoSize = true });
            form.Controls.Add(row);
            return form;
        }

        /// <summary>Offers a new version: "update", "abort" (later) or "dontshow" (never again).</summary>
        public static string showUpdatePromptDialog(string message, string changelog)
        {
            using (Form form = dialog("تحديث", message + Environment.NewLine + Environment.NewLine + changelog, new Control[0],
                ("تحديث الآن", DialogResult.Yes), ("لاحقاً", DialogResult.Cancel), ("عدم التذكير", DialogResult.No)))
            {
                DialogResult result = form.ShowDialog();
                return result == DialogResult.Yes ? "update" : result == DialogResult.No ? "dontshow" : "abort";
            }
        }

        /// <summary>Warns that the program will close for the update: "ok", or "cancel" when the update is not forced.</summary>
        public static string ShowUpdateWarningDialog(bool forced)
        {
            var buttons = forced ? new[] { ("متابعة", DialogResult.OK) } : new[] { ("متابعة", DialogResult.OK), ("إلغاء", DialogResult.Cancel) };
            using (Form form = dialog("تحديث", "سيتم إغلاق برنامج إتقان لتثبيت النسخة الجديدة.", new Control[0], buttons))
                return form.ShowDialog() == DialogResult.OK || forced ? "ok" : "cancel";
        }

        /// <summary>Asks the user for feedback: "message*picture path", or "canceled".</summary>
        public static string showUserFeedbackNotification(bool byClient)
        {
            var message = new TextBox { Multiline = true, Height = 90 };
            var picture = new TextBox();
            var browse = new Button { Text = "إرفاق صورة", Height = 28 };
            browse.Click += (s, e) =>
            {
                using (var open = new OpenFileDialog { Filter = "Images|*.png;*.jpg;*.jpeg;*.bmp" })
                    if (open.ShowDialog() == DialogResult.OK)
                        picture.Text = open.FileName;
            };
            string text = byClient ? "اكتب ملاحظتك أو طلبك، ويمكنك إرفاق صورة:" : "ساعدنا في تحسين البرنامج: هل لديك ملاحظة أو اقتراح؟";
            using (Form form = dialog("ملاحظات", text, new Control[] { message, picture, browse }, ("إرسال", DialogResult.OK), ("إلغاء", DialogResult.Cancel)))
                return form.ShowDialog() == DialogResult.OK ? message.Text + "*" + picture.Text : "canceled";
        }

        /// <summary>
        /// Downloads a file with a progress bar: "finished", "canceled" (by the user, who can't when it is forced) or
        /// "failed". The window closes by itself at the end when closeWhenDone.
        /// </summary>
        public static string showDownloadFileAsyncDialog(string url, string path, string title, bool closeWhenDone, bool forced)
        {
            string result = "canceled";
            var bar = new ProgressBar { Height = 24 };
            var buttons = forced ? new (string, DialogResult)[0] : new[] { ("إلغاء", DialogResult.Cancel) };
            using (Form form = dialog("تنزيل", title, new Control[] { bar }, buttons))
            using (WebClient client = new WebClient())
            {
                form.ControlBox = !forced;
                client.DownloadProgressChanged += (s, e) => { if (!form.IsDisposed) form.BeginInvoke(new Action(() => bar.Value = e.ProgressPercentage)); };
                client.DownloadFileCompleted += (s, e) =>
                {
                    result = e.Cancelled ? "canceled" : e.Error != null ? "failed" : "finished";
                    if (closeWhenDone && !form.IsDisposed)
                        form.BeginInvoke(new Action(form.Close));
                };
                form.FormClosing += (s, e) => { if (client.IsBusy) client.CancelAsync(); };
                form.Shown += (s, e) => client.DownloadFileAsync(new Uri(url), path);
                form.ShowDialog();
            }
            return result;
        }
    }
}
