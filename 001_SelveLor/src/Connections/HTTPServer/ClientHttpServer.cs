using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClientHttpServer.Classes;
using SelveLor.Classes.Database;
using SelveLor.Style;

namespace SelveLor.Connections.HTTPServer
{
    /// <summary>
    /// The link of the database to the relay server run from the program (MainForm's "ClientHttpServer"), as the
    /// service 003_ClientHttpServer runs it: the relay's address (option HTTP-Web-Server), "اتصال" dials it and
    /// registers with the licence id (option LicenceId) so that the relay hands this program the messages of the
    /// devices (ClientAsyncHttpServer), "قطع" closes the link. The screen shows the link's state and the day's
    /// log of its messages.
    /// </summary>
    public class ClientHttpServer : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        readonly TextBox txt_Server = new TextBox { Name = "txt_Server", RightToLeft = RightToLeft.No, Bounds = new Rectangle(460, 55, 300, 25) };
        readonly Label lbl_State = new Label { Name = "lbl_State", ForeColor = Color.White, Bounds = new Rectangle(20, 55, 400, 25) };
        readonly ListBox list_Log = new ListBox { Name = "list_Log", Bounds = new Rectangle(20, 90, 850, 390), RightToLeft = RightToLeft.No };
        readonly Timer timer = new Timer { Interval = 1000 };

        public ClientHttpServer()
        {
            ControlsStyle.TitleLabel(PP, "الربط عبر السيرفر");
            PP.Controls.Add(new Label { Text = "السيرفر", ForeColor = Color.White, Bounds = new Rectangle(770, 58, 90, 25) });
            txt_Server.Text = SystemOptions.GetVal("HTTP-Web-Server");
            CustomButton btn_Connect = new CustomButton { Name = "btn_Connect", labelText = "اتصال", Icon = Properties.Resources.FunActive, Location = new Point(810, 488) };
            CustomButton btn_Close = new CustomButton { Name = "btn_Close", labelText = "قطع", Icon = Properties.Resources.DeleteIco, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            btn_Connect.Click += (s, e) => Connect();
            btn_Close.Click += async (s, e) => { await ClientAsyncHttpServer.CloseAsync(); ShowState(); };
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { txt_Server, lbl_State, list_Log, btn_Connect, btn_Close, btn_Back });
            timer.Tick += (s, e) => ShowState();
            timer.Start();
            PP.Disposed += (s, e) => timer.Dispose();
            ShowState();
        }

        async void Connect()
        {
            if (txt_Server.Text.Trim() == "")
            {
                ControlsStyle.StatusBarStyle(PP, "أدخل عنوان السيرفر", true);
                return;
            }
            SystemOptions.StoreOneOption("HTTP-Web-Server", txt_Server.Text.Trim());
            GlobalVars.LocalCusId = SystemOptions.GetVal("LicenceId");
            await ClientAsyncHttpServer.ConnectAsync(txt_Server.Text.Trim());
            ShowState();
        }

        /// <summary>The link's state and the lines of the day's log (UserFiles/Logs), the newest first.</summary>
        void ShowState()
        {
            lbl_State.Text = ClientAsyncHttpServer._ws?.State == System.Net.WebSockets.WebSocketState.Open ? "متصل" : "غير متصل";
            string log = Path.Combine("UserFiles", "Logs", "ClientHttpServer " + DateTime.Now.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat) + ".txt");
            try
            {
                string[] lines = File.Exists(log) ? File.ReadAllLines(log).AsEnumerable().Reverse().Take(200).ToArray() : new string[0];
                if (lines.Length != list_Log.Items.Count || lines.Length > 0 && !lines[0].Equals(list_Log.Items[0]))
                {
                    list_Log.Items.Clear();
                    list_Log.Items.AddRange(lines);
                }
            }
            catch (IOException) { }
        }
    }
}
