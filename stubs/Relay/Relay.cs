// Stand-in for the relay server that 003_ClientHttpServer dials (its option HTTP-Web-Server); the real one is
// an outside server that is not in the repo. This one listens on 127.0.0.1 only: the service connects over a
// WebSocket and registers (its first message, REG); a sender posts an HttpHolder message (JSON) over HTTP to
// the same port, the relay forwards it to the service that registered last and hands back the service's
// answer as the reply. It reads no message and checks no licence: the service itself answers UNREG.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using WebSocketSharp;
using WebSocketSharp.Server;

namespace Stubs.Relay
{
    public class Relay : IDisposable
    {
        readonly HttpServer server;
        readonly SemaphoreSlim oneAtATime = new SemaphoreSlim(1, 1);
        readonly ManualResetEventSlim registered = new ManualResetEventSlim();
        ServiceLink service;
        TaskCompletionSource<string> answer;

        /// <summary>The first message of the service that connected last (its REG), null before one has.</summary>
        public string Registration { get; private set; }

        public Relay(int port)
        {
            server = new HttpServer(IPAddress.Loopback, port);
            server.AddWebSocketService<ServiceLink>("/", link => link.Relay = this);
            server.OnPost += (s, e) => Reply(e.Response, () => Forward(new StreamReader(e.Request.InputStream, Encoding.UTF8).ReadToEnd()));
            server.Start();
        }

        public bool WaitForRegistration(int milliseconds) => registered.Wait(milliseconds);

        /// <summary>
        /// Sends the message to the registered service and returns its answer; one message at a time, so the
        /// service's next message is the answer to it.
        /// </summary>
        public string Forward(string message, int milliseconds = 60000)
        {
            if (!oneAtATime.Wait(milliseconds)) throw new TimeoutException("relay busy");
            try
            {
                ServiceLink link = service ?? throw new InvalidOperationException("no service has registered");
                answer = new TaskCompletionSource<string>();
                link.SendText(message);
                Log("-> service " + message);
                if (!answer.Task.Wait(milliseconds)) throw new TimeoutException("the service did not answer");
                return answer.Task.Result;
            }
            finally { oneAtATime.Release(); }
        }

        void Reply(WebSocketSharp.Net.HttpListenerResponse response, Func<string> body)
        {
            byte[] bytes;
            try { bytes = Encoding.UTF8.GetBytes(body()); }
            catch (Exception ex) { response.StatusCode = 503; bytes = Encoding.UTF8.GetBytes(ex.Message); }
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        internal void Received(ServiceLink link, string message)
        {
            if (!link.Registered)
            {
                link.Registered = true;
                service = link;
                Registration = message;
                registered.Set();
                Log("registered " + message);
            }
            else
            {
                Log("<- service " + message);
                answer?.TrySetResult(message);
            }
        }

        static void Log(string text) => Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + text);

        public void Dispose() => server.Stop();

        internal class ServiceLink : WebSocketBehavior
        {
            internal Relay Relay;
            internal bool Registered;
            internal void SendText(string message) => Send(message);
            protected override void OnMessage(MessageEventArgs e) => Relay.Received(this, e.Data);
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8010;
            new Relay(port);
            Log("relay: the service dials ws://127.0.0.1:" + port + "/, messages are posted to http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
