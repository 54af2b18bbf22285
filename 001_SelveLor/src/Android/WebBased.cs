using System.Windows.Forms;
using ClientHttpServer.Classes;
using SelveLor.Classes.Database;
using SelveLor.Global;

namespace SelveLor.Android
{
    /// <summary>
    /// The link of the phones to this program through the web, which the start (and MyDBs, on a change of
    /// database) opens when ConfigFiles/WebBased.txt is there and the database has its Server-ID: once a user
    /// has logged in, the program dials the relay server (option HTTP-Web-Server) as the service does
    /// (ClientAsyncHttpServer) and registers as Server-ID, the id that the phones' QR code gives them; the
    /// devices' messages are answered by the program while it runs. CloseConnection ends the link.
    /// </summary>
    public class WebBased
    {
        readonly Timer waitForUser = new Timer { Interval = 2000 };

        public WebBased()
        {
            waitForUser.Tick += (s, e) =>
            {
                if (UserParameter.CurrentUser == null) return;
                waitForUser.Stop();
                GlobalVars.LocalCusId = SystemOptions.GetVal("Server-ID");
                var connecting = ClientAsyncHttpServer.ConnectAsync(SystemOptions.GetVal("HTTP-Web-Server"));
            };
            waitForUser.Start();
        }

        public void CloseConnection()
        {
            waitForUser.Dispose();
            // Closed away from the window's thread, which waits for it.
            System.Threading.Tasks.Task.Run(() => ClientAsyncHttpServer.CloseAsync()).Wait(5000);
        }
    }
}
