/*
 * Shows one member's conversation in a small right-to-left window and sends what is typed through
 * ChatManagerNew. After each send the whole conversation is redrawn from ChatManagerNew.Lines.
 * IsClosed lets whoever holds the box see that the window has gone.
 */
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Style;

namespace SelveLor.Connections.ChatNew
{
    /// <summary>The conversation with one member of the chat, in a window of its own: its lines and a box to write.</summary>
    public class ChatBox : Form
    {
        /// <summary>
        /// Fixed at construction; its UserId keys the lines that ShowLines fetches.
        /// </summary>
        public readonly ChatMember Member;
        /// <summary>
        /// Set only by FormClosing; nothing in this class clears it again.
        /// </summary>
        public bool IsClosed;
        readonly TextBox txt_Messages = new TextBox { Name = "txt_Messages", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Bounds = new Rectangle(10, 10, 360, 300) };
        readonly TextBox txt_Input = new TextBox { Name = "txt_Input", Bounds = new Rectangle(90, 320, 280, 25) };

        public ChatBox(ChatMember member)
        {
            Member = member;
            Text = member.Name;
            RightToLeft = RightToLeft.Yes;
            ClientSize = new Size(380, 355);
            BackColor = ControlsStyle.getColor(0);
            Button btn_Send = new Button { Name = "btn_Send", Text = "إرسال", Bounds = new Rectangle(10, 318, 70, 28), FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
            btn_Send.Click += (s, e) => SendInput();
            // Enter in the input box clicks send, so the input box needs no key handler of its
            // own.
            AcceptButton = btn_Send;
            Controls.AddRange(new Control[] { txt_Messages, txt_Input, btn_Send });
            FormClosing += ChatBox_FormClosing;
        }

        public void ShowLines()
        {
            // The text is replaced, not appended, so the window always mirrors ChatManagerNew; the
            // caret then moves to the end and scrolls so the newest line is visible.
            txt_Messages.Lines = ChatManagerNew.Lines(Member.UserId);
            txt_Messages.SelectionStart = txt_Messages.TextLength;
            txt_Messages.ScrollToCaret();
        }

        void SendInput()
        {
            // Whitespace-only input is ignored, and the text is sent trimmed.
            if (txt_Input.Text.Trim() == "") return;
            string error = ChatManagerNew.Send(Member, txt_Input.Text.Trim());
            // On failure the typed text stays so it can be sent again; the error is appended after
            // ShowLines because reloading the lines would erase it.
            if (error == null) txt_Input.Text = "";
            ShowLines();
            if (error != null) txt_Messages.AppendText("\r\n" + error);
        }

        /// <summary>The window goes: a later message of the member opens a new one.</summary>
        public void ChatBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            IsClosed = true;
        }
    }
}
