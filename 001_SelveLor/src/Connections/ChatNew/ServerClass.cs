using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Connections.ChatNew
{
    /// <summary>
    /// The chat's server, opened by the copy of the program whose database host is 127.0.0.1 on the port of
    /// option ServerChat-Port (HomeForm.LoadIcon). It keeps who is in the chat: every other copy connects to it
    /// (ClientClass) and tells it its user ("JOIN" SEP id SEP name) and the port its ClientAsServer listens on
    /// ("PORT" SEP port); the server tells them all the members ("USERS" SEP members, SEPT1 between them, each
    /// id, name, host and port with SEPR2 between). A member's host is the address it connected from; "" is the
    /// server's own copy, which the others reach at their database host.
    /// </summary>
    public class ServerClass
    {
        /// <summary>The server that this copy runs; null when it runs none.</summary>
        public static ServerClass Current;
        public bool isConnected;
        readonly TcpListener listener;
        readonly Dictionary<TcpClient, ChatMember> clients = new Dictionary<TcpClient, ChatMember>();
        ChatMember own;

        public ServerClass(object owner, int port)
        {
            try
            {
                listener = new TcpListener(IPAddress.Any, port);
                listener.Start();
                isConnected = true;
                Current = this;
                new Thread(Accept) { IsBackground = true }.Start();
            }
            catch (Exception ex) { Functions.AppendLog("Chat", "ServerClass: " + ex.Message); }
        }

        void Accept()
        {
            while (isConnected)
            {
                try
                {
                    TcpClient client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
                catch { return; }
            }
        }

        void Serve(TcpClient client)
        {
            try
            {
                var reader = new StreamReader(client.GetStream(), Encoding.UTF8);
                for (string line; (line = reader.ReadLine()) != null;)
                {
                    string[] parts = line.Split(GlobalVars.SEP);
                    lock (clients)
                    {
                        if (parts[0] == "JOIN" && parts.Length > 2)
                            clients[client] = new ChatMember { UserId = int.Parse(parts[1]), Name = parts[2], Host = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString() };
                        else if (parts[0] == "PORT" && clients.ContainsKey(client))
                            clients[client].Port = int.Parse(parts[1]);
                    }
                    Tell();
                }
            }
            catch { }
            lock (clients) clients.Remove(client);
            try { client.Close(); } catch { }
            Tell();
        }

        /// <summary>The server's own copy joins the chat with the port of its ClientAsServer.</summary>
        public void Join(int port)
        {
            own = new ChatMember { UserId = UserParameter.CurrentUser.UserId, Name = UserParameter.CurrentUser.UserString, Host = "", Port = port };
            Tell();
        }

        /// <summary>Tells every member, and this copy's chat list, who is in the chat.</summary>
        void Tell()
        {
            List<ChatMember> members;
            List<TcpClient> to;
            lock (clients)
            {
                members = clients.Values.Where(m => m.Port > 0).ToList();
                to = clients.Keys.ToList();
            }
            if (own != null) members.Insert(0, own);
            byte[] line = Encoding.UTF8.GetBytes("USERS" + GlobalVars.SEP + string.Join(GlobalVars.SEPT1.ToString(), members.Select(m => m.ToString())) + "\n");
            foreach (TcpClient client in to)
                try { client.GetStream().Write(line, 0, line.Length); } catch { }
            ChatManagerNew.SetMembers(members.Select(m => m.Host == "" ? new ChatMember { UserId = m.UserId, Name = m.Name, Host = "127.0.0.1", Port = m.Port } : m).ToList());
        }

        public void Close()
        {
            isConnected = false;
            if (Current == this) Current = null;
            try { listener?.Stop(); } catch { }
            lock (clients)
                foreach (TcpClient client in clients.Keys.ToList())
                    try { client.Close(); } catch { }
            ChatManagerNew.SetMembers(new List<ChatMember>());
        }
    }

    /// <summary>A copy of the program in the chat: its user, and where its ClientAsServer listens.</summary>
    public class ChatMember
    {
        public int UserId;
        public string Name, Host;
        public int Port;

        public override string ToString()
        {
            return string.Join(GlobalVars.SEPR2.ToString(), UserId, Name, Host, Port);
        }

        public static ChatMember Parse(string text, string serverHost)
        {
            string[] parts = text.Split(GlobalVars.SEPR2);
            return new ChatMember { UserId = int.Parse(parts[0]), Name = parts[1], Host = parts[2] == "" ? serverHost : parts[2], Port = int.Parse(parts[3]) };
        }
    }
}
