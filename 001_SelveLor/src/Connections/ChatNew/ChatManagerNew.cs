using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Connections.ChatNew
{
    /// <summary>
    /// The chat between the copies of the program (MainForm's "ChatManagerNew"): the users whose copies are in
    /// the chat (told by the chat's server) and, by a double click, the conversation with one of them in its own
    /// window (ChatBox). The members, the conversations and the windows are the program's, whether the screen is
    /// open or not: a message that comes opens its sender's window.
    /// </summary>
    public class ChatManagerNew : Form
    {
        public static List<ChatBox> ListChatBox = new List<ChatBox>();
        public static List<ChatMember> Members = new List<ChatMember>();
        /// <summary>The conversation with each user (by id): its lines, "name: text".</summary>
        public static readonly Dictionary<int, List<string>> History = new Dictionary<int, List<string>>();
        static event Action MembersChanged;

        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes, Tag = "ChatManagerNew" };
        readonly ListBox list_Members = new ListBox { Name = "list_Members", Bounds = new Rectangle(450, 90, 410, 380) };
        readonly Label lbl_Status = new Label { Name = "lbl_Status", ForeColor = Color.White, Bounds = new Rectangle(450, 55, 410, 30) };

        public ChatManagerNew()
        {
            ControlsStyle.TitleLabel(PP, "المحادثة");
            list_Members.Font = ControlsStyle.coconFont[5];
            list_Members.DoubleClick += (s, e) => { if (list_Members.SelectedItem is ChatMember m) Open(m); };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(810, 488) };
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { list_Members, lbl_Status, btn_Back });
            Action fill = Fill;
            MembersChanged += fill;
            PP.Disposed += (s, e) => MembersChanged -= fill;
            Fill();
        }

        void Fill()
        {
            list_Members.Items.Clear();
            list_Members.DisplayMember = "Name";
            foreach (ChatMember member in Members.Where(m => m.UserId != UserParameter.CurrentUser?.UserId))
                list_Members.Items.Add(member);
            lbl_Status.Text = ServerClass.Current == null && ClientClass.Current == null ? "غير متصل بسيرفر المحادثة"
                : "المتصلون: " + list_Members.Items.Count;
        }

        /// <summary>The members that the chat's server told.</summary>
        public static void SetMembers(List<ChatMember> members)
        {
            Members = members;
            OnUi(() => MembersChanged?.Invoke());
        }

        /// <summary>A message of a member: it joins the conversation, shown in the member's window.</summary>
        public static void Receive(ChatMember from, string text)
        {
            AddLine(from.UserId, from.Name + ": " + text);
            OnUi(() => Open(Members.FirstOrDefault(m => m.UserId == from.UserId) ?? from));
        }

        /// <summary>Sends text to the member's copy; null when it went, else why not.</summary>
        public static string Send(ChatMember to, string text)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    if (to.Port == 0 || !client.ConnectAsync(to.Host, to.Port).Wait(3000))
                        return "المستخدم غير متصل";
                    byte[] bytes = Encoding.UTF8.GetBytes("MSG" + GlobalVars.SEP + UserParameter.CurrentUser.UserId + GlobalVars.SEP + UserParameter.CurrentUser.UserString + GlobalVars.SEP + text);
                    client.GetStream().Write(bytes, 0, bytes.Length);
                }
                AddLine(to.UserId, UserParameter.CurrentUser.UserString + ": " + text);
                return null;
            }
            catch (Exception ex) { return ex.InnerException?.Message ?? ex.Message; }
        }

        static void AddLine(int userId, string line)
        {
            lock (History)
            {
                if (!History.ContainsKey(userId)) History[userId] = new List<string>();
                History[userId].Add(line);
            }
        }

        public static string[] Lines(int userId)
        {
            lock (History) return History.ContainsKey(userId) ? History[userId].ToArray() : new string[0];
        }

        /// <summary>The member's window, shown with the conversation (a new one when it was closed).</summary>
        public static ChatBox Open(ChatMember member)
        {
            ListChatBox.RemoveAll(b => b.IsDisposed || b.IsClosed);
            ChatBox box = ListChatBox.FirstOrDefault(b => b.Member.UserId == member.UserId);
            if (box == null)
                ListChatBox.Add(box = new ChatBox(member));
            box.ShowLines();
            box.Show();
            return box;
        }

        static void OnUi(Action action)
        {
            Form home = Welcome.StartForm.myHome;
            if (home != null && !home.IsDisposed && home.IsHandleCreated)
                home.BeginInvoke(action);
        }
    }
}
