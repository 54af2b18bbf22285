/*
 * Runs an HttpListener on the port typed on the screen and reads each request body as a JSON
 * HttpHolder. That same holder is handed to ClientAsyncHttpServer.Answer and then serialized back,
 * so whatever Answer sets on it is what the device receives. Start and Stop share the listener
 * field: Start does nothing while one exists, and Stop closes it, which ends the background Serve
 * loop. Every request adds a log line at the top of the list, passed to the UI thread with
 * BeginInvoke. Disposing the panel stops the listener, so leaving the screen frees the port.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClientHttpServer.Classes;
using Newtonsoft.Json;
using SelveLor.Style;

namespace SelveLor.Connections.ItqanServer
{
    /// <summary>
    /// The program's own link server (MainForm's "ITQANHTTPSERVER"): while it runs, the Android devices of the
    /// network post their messages (HttpHolder, as the relay hands them to the service) to this computer's port
    /// (ClientAsyncHttpServer.ServerSidePort unless changed) and each gets its answer as the service gives it
    /// (ClientAsyncHttpServer.Answer); the data they send is kept and shown (DisplayCommingData). The screen lists
    /// the messages; the server stops with its screen.
    /// </summary>
    public class ITQANHTTPSERVER : Form
    {
        // "Chat" in its tag: closing its tab clears the flag that this screen shares with the chat (MainForm.openedChat).
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes, Tag = "Chat" };
        /// <summary>
        /// Only the starting value; Start reads the box each time, so a changed port takes effect
        /// at the next start.
        /// </summary>
        readonly TextBox txt_Port = new TextBox { Name = "txt_Port", Text = ClientAsyncHttpServer.ServerSidePort.ToString(), Bounds = new Rectangle(560, 55, 150, 25) };
        readonly Label lbl_Status = new Label { Name = "lbl_Status", ForeColor = Color.White, Bounds = new Rectangle(20, 55, 450, 25) };
        readonly ListBox list_Log = new ListBox { Name = "list_Log", Bounds = new Rectangle(20, 90, 850, 390), RightToLeft = RightToLeft.No };
        /// <summary>
        /// Null while stopped; Start and Stop both key on it.
        /// </summary>
        HttpListener listener;

        public ITQANHTTPSERVER()
        {
            ControlsStyle.TitleLabel(PP, "سيرفر الربط");
            PP.Controls.Add(new Label { Text = "المنفذ", ForeColor = Color.White, Bounds = new Rectangle(720, 58, 140, 25) });
            CustomButton btn_Start = new CustomButton { Name = "btn_Start", labelText = "تشغيل", Icon = Properties.Resources.FunActive, Location = new Point(810, 488) };
            CustomButton btn_Stop = new CustomButton { Name = "btn_Stop", labelText = "إيقاف", Icon = Properties.Resources.DeleteIco, Location = new Point(730, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(650, 488) };
            btn_Start.Click += (s, e) => Start();
            btn_Stop.Click += (s, e) => Stop();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { txt_Port, lbl_Status, list_Log, btn_Start, btn_Stop, btn_Back });
            PP.Disposed += (s, e) => Stop();
            lbl_Status.Text = "متوقف";
        }

        void Start()
        {
            // A second Start while a listener exists is ignored.
            if (listener != null) return;
            // Copied from the LicenceId option on every start, before any request is taken.
            Classes.Database.GlobalVars.LocalCusId = Classes.Database.SystemOptions.GetVal("LicenceId");
            try
            {
                listener = new HttpListener();
                // The wildcard prefix listens on every host name. A non-numeric port makes
                // int.Parse throw, and a prefix the system refuses makes Start throw; both end in
                // the catch below.
                listener.Prefixes.Add("http://*:" + int.Parse(txt_Port.Text.Trim()) + "/");
                listener.Start();
                lbl_Status.Text = "يعمل على المنفذ " + txt_Port.Text.Trim();
                // The listener is passed in rather than read from the field, so this loop stays on
                // its own listener even after Stop and a new Start.
                Task.Run(() => Serve(listener));
            }
            catch (Exception ex)
            {
                // Reset so that a later Start can try again.
                listener = null;
                lbl_Status.Text = ex.Message;
            }
        }

        void Stop()
        {
            // Close errors are swallowed. The label is checked because Stop also runs from
            // PP.Disposed, when the controls may already be disposed.
            try { listener?.Close(); } catch { }
            listener = null;
            if (!lbl_Status.IsDisposed) lbl_Status.Text = "متوقف";
        }

        async Task Serve(HttpListener server)
        {
            // Ends when the listener stops; GetContextAsync throwing after Close also ends the
            // loop through the return.
            while (server.IsListening)
            {
                HttpListenerContext context;
                try { context = await server.GetContextAsync(); }
                catch { return; }
                HttpHolder holder = null;
                string line;
                try
                {
                    // The whole body is read as UTF-8 JSON. A body that yields no object leaves
                    // holder null, so the next line throws into the error branch.
                    holder = JsonConvert.DeserializeObject<HttpHolder>(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd());
                    // The operation type is captured before Answer so the log line can show it
                    // both before and after the answer.
                    string asked = holder.HttpOperationType.ToString(), about = "";
                    // The popup text only feeds the log line; if it fails, about simply stays
                    // empty.
                    try { about = ClientAsyncHttpServer.GetStringPOPUP(holder).Replace("\n", " "); } catch { }
                    await ClientAsyncHttpServer.Answer(holder);
                    line = $"{DateTime.Now:HH:mm:ss} {context.Request.RemoteEndPoint.Address} [{holder.CustomerId}|{holder.UserId}] {asked} -> {holder.HttpOperationType} {about}";
                }
                catch (Exception ex)
                {
                    // Every request still gets a reply: on any failure it is an ERROR holder whose
                    // Data carries the exception message.
                    holder = new HttpHolder { HttpOperationType = HttpOperationType.ERROR, Data = ex.Message };
                    line = $"{DateTime.Now:HH:mm:ss} {context.Request.RemoteEndPoint.Address} ERROR {ex.Message}";
                }
                byte[] answer = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(holder));
                // Write errors, such as a device that has already gone, are ignored so the loop
                // keeps serving.
                try
                {
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
                catch { }
                // Serve runs off the UI thread, so the log line goes through BeginInvoke; index 0
                // keeps the newest line first. Nothing is logged once the panel is disposed.
                if (!PP.IsDisposed)
                    PP.BeginInvoke((MethodInvoker)(() => list_Log.Items.Insert(0, line)));
            }
        }
    }
}
