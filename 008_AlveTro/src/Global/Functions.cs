using System.Net.Sockets;
using System.Text;

namespace AlveTro.Global
{
    public static class Functions
    {
        /// <summary>
        /// Sends one frame to the file server at host:port, as the main program's uploads do: 4 bytes holding the
        /// id's UTF-8 byte count as ASCII digits, the id, then the data. False when it cannot be sent.
        /// </summary>
        public static bool SendFile(byte[] dataToSend, string fileIdName, string host, int port)
        {
            try
            {
                using (var client = new TcpClient(host, port))
                using (NetworkStream stream = client.GetStream())
                {
                    byte[] idToSend = Encoding.UTF8.GetBytes(fileIdName);
                    byte[] finalBytes = new byte[4 + idToSend.Length + dataToSend.Length];
                    Encoding.UTF8.GetBytes(idToSend.Length.ToString()).CopyTo(finalBytes, 0);
                    idToSend.CopyTo(finalBytes, 4);
                    dataToSend.CopyTo(finalBytes, 4 + idToSend.Length);
                    stream.Write(finalBytes, 0, finalBytes.Length);
                }
                return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }
    }
}
