using System;
using System.ServiceProcess;
using System.ComponentModel;
using System.Threading.Tasks;

using SelveLor.Global;
using ClientHttpServer.Classes;
using SelveLor.Classes.Database;
using Timer = System.Timers.Timer;
using System.Threading;
using System.Timers;
using Newtonsoft.Json.Linq;
using MySql.Data.MySqlClient;

namespace ClientHttpServer
{
    /// <summary>
    /// Windows service host. The work is delegated to RunService, created in OnStart; stop and
    /// system shutdown both go through the same bounded close.
    /// </summary>
    public class ClientHttpServer : ServiceBase
    {
        /// <summary>Maximum milliseconds to wait for the service to stop cleanly.</summary>
        private const int StopTimeoutMs = 10000; // 10 seconds

        RunService runService;

        private System.ComponentModel.IContainer components;

        public ClientHttpServer()
        {
            InitializeComponent();
            // Without CanShutdown the SCM never calls OnShutdown, so a machine restart would kill
            // the process without closing the WebSocket.
            this.CanShutdown = true;
        }

        protected override void OnStart(string[] args)
        {
            runService = new RunService();
            runService.Run();
        }

        protected override void OnStop()
        {
            _GracefulShutdown();
        }

        /// <summary>
        /// Called when Windows is shutting down (via Shutdown/Restart).
        /// Gives us a chance to close cleanly before the OS kills the process.
        /// </summary>
        protected override void OnShutdown()
        {
            _GracefulShutdown();
        }

        /// <summary>
        /// Shared stop/shutdown logic. Runs the async close on a background
        /// thread and waits up to StopTimeoutMs so Windows does not forcibly
        /// terminate the process while connections are still draining.
        /// </summary>
        private void _GracefulShutdown()
        {
            // OnStop can arrive before OnStart has created RunService; there is nothing to close
            // then.
            if (runService == null)
                return;

            try
            {
                // Close is run on the thread pool and waited on synchronously, because OnStop must
                // block until the work ends or the SCM treats the stop as finished.
                var closeTask = Task.Run(() => runService.Close());
                // After 10000 ms the service stops waiting; the close task is abandoned and may
                // still be running when the process exits.
                bool closed = closeTask.Wait(StopTimeoutMs);
                if (!closed)
                {
                    // Log a warning if the service did not stop in time.
                    System.Console.WriteLine("Warning: service did not close cleanly within timeout.");
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Shutdown error: " + ex.Message);
            }
        }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ServiceName = "Service1";
        }
    }

    internal static class Program
    {
        static void Main()
        {
            ServiceBase.Run(new ServiceBase[] { new ClientHttpServer() });
        }
    }

    /// <summary>
    /// Owns the two timers. The startup timer retries until the database is reachable and a server
    /// address is configured. The watchdog then keeps the WebSocket alive for the rest of the
    /// service's life.
    /// </summary>
    internal class RunService
    {
        /// <summary>
        /// How long to wait (ms) before the very first connection attempt.
        /// Gives MySQL/config a moment to finish coming up after a restart.
        /// </summary>
        private const double StartupDelayMs = 5000;

        /// <summary>
        /// How often the watchdog checks WebSocket health.
        /// </summary>
        private const double WatchdogDelayMs = 30000;

        private Timer _startupTimer;
        private Timer _watchdogTimer;

        private volatile bool _isStarted;

        public RunService()
        {
            Console.WriteLine("RunService");
        }

        public void Run()
        {
            // Run is guarded so a second call cannot create a second startup timer.
            if (_isStarted)
                return;

            _isStarted = true;

            // The timer auto-resets by default. The handler disables it first and re-enables it
            // only on failure, so attempts stay spaced at least 5000 ms apart.
            _startupTimer = new Timer(StartupDelayMs);
            _startupTimer.Enabled = true;
            _startupTimer.Elapsed += StartupTimer_Elapsed;
        }

        // ----------------------------------------------------------------
        // Startup: fires after StartupDelayMs, then re-arms itself
        // if anything goes wrong so the service keeps retrying.
        // ----------------------------------------------------------------
        private async void StartupTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // This is disabled before any await so a slow database probe is not overlapped by the
            // next tick.
            _startupTimer.Enabled = false;

            try
            {
                bool dbOk = await MySQLClass.ReconnectIfClosedAsync();
                if (!dbOk)
                {
                    Functions.AppendLog("RunService Connection Failed");
                    // Re-arm so we keep retrying every StartupDelayMs
                    _startupTimer.Enabled = true;
                    return;
                }

                Functions.AppendLog("Connection opened");

                string HTTP_Web_Server = SystemOptions.GetVal("HTTP-Web-Server");
                // "9999" and an empty value both count as "not configured". The startup retries
                // every 5000 ms until a real address is stored.
                if (HTTP_Web_Server.Equals("9999") || HTTP_Web_Server.Equals(""))
                {
                    Functions.AppendLog("RunService DEVICE_ID_Missing");
                    _startupTimer.Enabled = true;
                    return;
                }

                // Close DB connection – we don't need it while running
                await MySQLClass.CloseConnection();

                // If ConnectAsync throws, the catch re-arms the startup timer and the watchdog is
                // not started. Startup retry covers the first connection, and the watchdog covers
                // later drops.
                await ClientAsyncHttpServer.ConnectAsync(HTTP_Web_Server);

                // ----------------------------------------------------------------
                // Start the watchdog AFTER the initial connect attempt so we don't
                // trigger a spurious reconnect during the connecting handshake.
                // ----------------------------------------------------------------
                _StartWatchdog();
            }
            catch (Exception ex)
            {
                Functions.AppendLog("RunService error: " + ex.Message);
                try { _startupTimer.Enabled = true; } // keep retrying on unexpected errors
                catch (ObjectDisposedException) { }
            }
        }

        // ----------------------------------------------------------------
        // Watchdog: periodically verify the WebSocket is healthy.
        // If the socket has dropped unexpectedly, reconnect automatically.
        // ----------------------------------------------------------------
        private void _StartWatchdog()
        {
            // The startup path can run more than once after failed attempts, so this keeps a
            // single watchdog instance.
            if (_watchdogTimer != null)
                return; // already running

            _watchdogTimer = new Timer(WatchdogDelayMs);
            _watchdogTimer.AutoReset = true;
            _watchdogTimer.Elapsed += WatchdogTimer_Elapsed;
            _watchdogTimer.Enabled = true;

            Functions.AppendLog("Watchdog started.");
        }

        /// <summary>
        /// This runs every 30000 ms on a pool thread. Ticks are not serialized, so a reconnect
        /// longer than the interval can overlap the next tick.
        /// </summary>
        private async void WatchdogTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                // A null socket gives a null state. That matches neither Open nor Connecting, so
                // it is handled as a dropped link.
                System.Net.WebSockets.WebSocketState? state =
                    ClientAsyncHttpServer._ws?.State;

                // If socket is alive (including handshake in progress), nothing to do.
                if (state == System.Net.WebSockets.WebSocketState.Open ||
                    state == System.Net.WebSockets.WebSocketState.Connecting)
                    return;

                // Socket is dead – reconnect.
                Functions.AppendLog(
                    "Watchdog: WebSocket state is [" + state + "] – triggering reconnect.");

                // The old socket is closed before a new one is opened, so two links to the server
                // never exist at once.
                await ClientAsyncHttpServer.CloseAsync();

                // The address is read again on every reconnect, so a changed setting takes effect
                // without restarting the service.
                string HTTP_Web_Server = SystemOptions.GetVal("HTTP-Web-Server");
                if (!string.IsNullOrWhiteSpace(HTTP_Web_Server) &&
                    !HTTP_Web_Server.Equals("9999") &&
                     !HTTP_Web_Server.Equals(""))
                {
                    await ClientAsyncHttpServer.ConnectAsync(HTTP_Web_Server);
                }
                else
                {
                    Functions.AppendLog(
                        "Watchdog: server URL missing, skipping reconnect.");
                }
            }
            catch (Exception ex)
            {
                // The exception is caught here because an async void handler would otherwise crash
                // the process. The next tick retries.
                Functions.AppendLog("Watchdog error: " + ex.Message);
            }
        }

        // ----------------------------------------------------------------
        // Shutdown
        // ----------------------------------------------------------------
        public async Task Close()
        {
            Functions.AppendLog("Start Closing Service");

            // Stop timers first so they don't fire during teardown
            try
            {
                // A timer is null if Run was never called or the watchdog never started. Each
                // disposal has its own guard so one failure does not skip the other.
                if (_startupTimer != null)
                {
                    _startupTimer.Enabled = false;
                    _startupTimer.Dispose();
                }
            }
            catch { }

            try
            {
                if (_watchdogTimer != null)
                {
                    _watchdogTimer.Enabled = false;
                    _watchdogTimer.Dispose();
                }
            }
            catch { }

            // This runs after the timers stop so the watchdog cannot reopen the socket while it is
            // being closed.
            await ClientAsyncHttpServer.CloseAsync();

            Functions.AppendLog("Service Closed");
        }
    }
}
