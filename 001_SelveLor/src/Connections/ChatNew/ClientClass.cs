using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using Database = SelveLor.Classes.Database;

namespace SelveLor.Connections.ChatNew
{
    /// <summary>
    /// A copy of the program that is not the chat's server (HomeForm.LoadIcon): ConnectToServer connects to the
    /// ServerClass at the database's host on the port of option ServerChat-Port and joins the chat with the
    /// user; the members that the server tells come into the chat list (ChatManagerNew).
    /// </summary>
    public class ClientClass
    {
        /// <summary>The connection that this copy holds; null when it holds none.</summary>
        public static ClientClass Current;
        readonly int port;
        TcpClient client;

        public ClientClass(object owner, object host, object user, int port)
        {
            this.port = port;
        }

        public bool ConnectToServer()
        {
            try
            {
                client = new TcpClient();
                if (!client.ConnectAsync(Database.GlobalVars.theDBHost, port).Wait(3000))
                    throw new TimeoutException();
                Write("JOIN" + GlobalVars.SEP + UserParameter.CurrentUser.UserId + GlobalVars.SEP + UserParameter.CurrentUser.UserString);
                Current = this;
                new Thread(Read) { IsBackground = true }.Start();
                return true;
            }
            catch (Exception ex)
            {
                Functions.AppendLog("Chat", "ClientClass: " + ex.Message);
                try { client.Close(); } catch { }
                return false;
            }
        }

        /// <summary>Tells the server where this copy's ClientAsServer listens.</summary>
        public void SendPort(int listenPort)
        {
            Write("PORT" + GlobalVars.SEP + listenPort);
        }

        void Write(string line)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(line + "\n");
            client.GetStream().Write(bytes, 0, bytes.Length);
        }

        void Read()
        {
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                for (string line; (line = reader.ReadLine()) != null;)
                    if (line.StartsWith("USERS" + GlobalVars.SEP))
                        ChatManagerNew.SetMembers(line.Substring(6).Split(new[] { GlobalVars.SEPT1 }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(m => ChatMember.Parse(m, Database.GlobalVars.theDBHost)).ToList());
            }
            catch { }
            ChatManagerNew.SetMembers(new System.Collections.Generic.List<ChatMember>());
        }

        public void Close()
        {
            if (Current == this) Current = null;
            try { client?.Close(); } catch { }
        }
    }
}
