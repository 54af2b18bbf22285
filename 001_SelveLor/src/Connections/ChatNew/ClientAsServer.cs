using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using SelveLor.Global;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Connections.ChatNew
{
    /// <summary>
    /// Where a copy of the program takes the messages of the chat (HomeForm.LoadIcon): it listens on the port of
    /// option ClientChat-Port, or, while another copy on this machine holds that port, on the next free one, and
    /// tells the chat's server (its own ServerClass or its ClientClass) where. A message comes as one connection
    /// holding "MSG" SEP sender's id SEP sender's name SEP text; it goes to the chat (ChatManagerNew.Receive).
    /// </summary>
    public class ClientAsServer
    {
        public readonly int Port;
        readonly TcpListener listener;
        bool listening;

        public ClientAsServer(int port)
        {
            for (int tries = 0; tries < 20 && !listening; tries++)
            {
                try
                {
                    listener = new TcpListener(IPAddress.Any, port + tries);
                    listener.Start();
                    Port = port + tries;
                    listening = true;
                }
                catch (SocketException) { }
            }
            if (!listening) return;
            new Thread(Accept) { IsBackground = true }.Start();
            if (ServerClass.Current != null) ServerClass.Current.Join(Port);
            else ClientClass.Current?.SendPort(Port);
        }

        void Accept()
        {
            while (listening)
            {
                try
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        string[] parts = new StreamReader(client.GetStream(), Encoding.UTF8).ReadToEnd().Split(new[] { GlobalVars.SEP }, 4);
                        if (parts.Length == 4 && parts[0] == "MSG")
                            ChatManagerNew.Receive(new ChatMember { UserId = int.Parse(parts[1]), Name = parts[2] }, parts[3]);
                    }
                }
                catch (Exception ex)
                {
                    if (!listening) return;
                    Functions.AppendLog("Chat", "ClientAsServer: " + ex.Message);
                }
            }
        }

        public void Close()
        {
            listening = false;
            try { listener?.Stop(); } catch { }
        }
    }
}
