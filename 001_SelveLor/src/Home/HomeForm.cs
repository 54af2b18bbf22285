/*
 * Builds the main home screen: one full-window panel whose tiles come from the current user's
 * stored styling pages, a strip of numbered page labels that appears on hover, and a "+" label
 * that adds a page. The constructor runs startServer, which starts helper processes and a
 * background TCP listener that carries out file commands and print jobs sent to the upload port.
 * It then runs DoFirst, which applies options and calls LoadIcon; LoadIcon opens the chat
 * connection and builds the page labels. Page labels are named by zero-based index but show
 * one-based numbers, and LPageClick turns a label into a page number and has Styling draw that
 * page. The first paint lays out the footer label and the user-name label once.
 */
using SelveLor.Android;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using SelveLor.Connections.ChatNew;
using SelveLor.Global;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Welcome;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;
using Database = SelveLor.Classes.Database;

namespace SelveLor.Home
{
    public partial class HomeForm : Form
    {
        public const int _ONE = -1;
        public const int _TWO = -2;
        public const int _THREE = -3;
        /// <summary>
        /// Style id of the current user. It is set by LoadIcon only when the home type is "Orders",
        /// and LPageClick does nothing while it is null.
        /// </summary>
        public static String currStyle = null;
        public Panel PP;
        private Panel PPages;
        private Label LP1;
        private Label LPPlus;
        private Panel PPagesContainer;
        public bool WithLogin = false;

        public bool scapeBackUp = false;

        public long usrId = 0;
        private int pagesCount = 0;
        private OptionPanel searchOptionPanel = null;
        private bool showStartPage = false;
        /// <summary>
        /// Field initializers run before the constructor body, so both chat ports are read and
        /// parsed when the form is created. A non-numeric option makes int.Parse throw during
        /// construction, and a value of 0 for either port turns the chat connection in LoadIcon
        /// off.
        /// </summary>
        private int ServerPortNum = int.Parse(SystemOptions.GetVal("ServerChat-Port"));
        private int ClientPortNum = int.Parse(SystemOptions.GetVal("ClientChat-Port"));

        private Label L1 = new Label();
        public Label LUName = new Label();
        public ServerClass serverclass = null;
        public ClientAsServer clientAsServerVS = null;
        public ClientClass clientclass = null;
        public ClientAsServer clientAsServer = null;
        public MultiUsersAND MultiUsersANDV = null;

        public static void startServer()
        {
            // Vars.PORTSSTATUS works as a one-time latch: the first call clears it, so any later
            // call returns at once and no second set of processes or second listener is started.
            if (!Vars.PORTSSTATUS) return;
            Vars.PORTSSTATUS = false;
            Vars.HTTPPORT = SystemOptions.GetValFromDB("Http-Port");
            Vars.UPLOADPORT = int.Parse(SystemOptions.GetValFromDB("Upload-Port"));
            // An HTTP port of "0" skips all three helper executables. The upload listener below is
            // started or skipped only according to UPLOADPORT.
            if (!Vars.HTTPPORT.Equals("0"))
            {
                try
                {
                    Process p = new Process();
                    p.StartInfo.FileName = "UserFiles/nginx-1.7.7/nginxStarter.exe";
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // When the Encryptor check passes or ConfigFiles/DontClose.txt exists, the
                    // starter is launched only if no process with the matching name is running, so
                    // a helper left over from an earlier session is reused. Otherwise the starter
                    // is launched every time.
                    if (Encryptor.isFileExist() || File.Exists("ConfigFiles//DontClose.txt"))
                    {
                        Process[] processes = Process.GetProcessesByName("nginx");
                        if (processes.Length == 0)
                            p.Start();
                    }
                    else p.Start();
                }
                catch
                {
                    // A failure to launch only shows the executable's name in a message box, and
                    // startup goes on.
                    MessageBox.Show("nginxStarter.exe");
                }
                String file = Application.StartupPath + "/UserFiles/php-5.4.8/php-cgi.exe";
                if (File.Exists(file))
                {
                    try
                    {
                        Process process = new Process();
                        ProcessStartInfo si = new ProcessStartInfo();
                        si.WindowStyle = ProcessWindowStyle.Hidden;
                        si.FileName = file;
                        // The CGI process is started bound to loopback port 9000 in a hidden
                        // window.
                        si.Arguments = "-b 127.0.0.1:9000";
                        process.StartInfo = si;
                        process.Start();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("php-cgi.exe");
                    }
                }

                String file2 = Application.StartupPath + "/UserFiles/nginx-1.2.5/nginxStarter.exe";
                if (File.Exists(file2))
                {
                    try
                    {
                        Process p1 = new Process();
                        p1.StartInfo.FileName = file2;
                        p1.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                        // Same rule as the first starter, except that the running check looks for
                        // processes named after the starter itself.
                        if (Encryptor.isFileExist() || File.Exists("ConfigFiles//DontClose.txt"))
                        {
                            Process[] processes = Process.GetProcessesByName("nginxStarter");
                            if (processes.Length == 0)
                                p1.Start();
                        }
                        else p1.Start();
                    }
                    catch
                    {
                        MessageBox.Show("nginxStarter.exe");
                    }
                }
            }
            if (Vars.UPLOADPORT != 0)
            {
                Functions.LogLogin("Start ", "HomeForm Start UPLOADPORT Server");
                // The listener handles one connection at a time on this thread. Each connection
                // sends a 4-byte length, then a command of that many bytes, and for some commands
                // a payload that is read until the sender closes the stream.
                Thread startParSubscludeThread = new Thread(() =>
                {
                    // Binds the upload port on all interfaces.
                    TcpListener list = new TcpListener(IPAddress.Parse("0.0.0.0"), Vars.UPLOADPORT);
                    try
                    {
                        list.Start();
                    }
                    catch(Exception)
                    {
                        // When ConfigFiles/multiopen.txt exists, a port that is already in use
                        // ends the thread without a message.
                        if(!File.Exists("ConfigFiles/multiopen.txt"))
                        {
                            MessageBox.Show("Faild To Start Socket! in H.F.!");
                        }
                        return;
                    }
                    TcpClient client = null;
                    // UPLOADSERVER is checked only between connections. AcceptTcpClient blocks, so
                    // clearing the flag takes effect only after the next client has connected.
                    while (UPLOADSERVER)
                    {
                        client = list.AcceptTcpClient();

                        using (NetworkStream ns = client.GetStream())
                        {
                            try
                            {
                                // The length is four UTF-8 digit characters. For example "0023"
                                // parses to 23, and the next Read takes the 23-byte command.
                                byte[] l = new byte[4];
                                ns.Read(l, 0, 4);
                                String ff = Encoding.UTF8.GetString(l);
                                Console.WriteLine("********");
                                Console.WriteLine(client.Client.LocalEndPoint);
                                Console.WriteLine(client.Client.RemoteEndPoint);
                                Console.WriteLine(ff);
                                Console.WriteLine("********");
                                int read = 0;
                                try
                                {
                                    read = int.Parse(Encoding.UTF8.GetString(l));
                                }
                                catch
                                {
                                    //error
                                    try
                                    {
                                        client.Close();
                                    }
                                    catch { }
                                    break;
                                }
                                byte[] id = new byte[read];
                                ns.Read(id, 0, read);
                                String fn = Encoding.UTF8.GetString(id);
                                if (fn.StartsWith("CopyFile"))
                                {
                                    // The command splits at its first ':' only, so colons in paths
                                    // survive. For example "CopyFile:File|a.txt|b.txt" gives dr =
                                    // ["File", "a.txt", "b.txt"]; an existing b.txt is deleted
                                    // first, because File.Copy does not overwrite.
                                    fn = fn.Split(new char[] { ':' }, 2)[1];
                                    String[] dr = fn.Split('|');
                                    if (dr[0].StartsWith("File"))
                                    {
                                        if (File.Exists(dr[2]))
                                            File.Delete(dr[2]);
                                        File.Copy(dr[1], dr[2]);
                                    }
                                    else if (dr[0].StartsWith("CopyItemsImgInServer"))
                                    {
                                        String f = dr[1];
                                        using (Process process = new Process())
                                        {
                                            // Passes dr[1] to the CopyImages program as its
                                            // argument. On Windows major version 6 or later it
                                            // asks for elevation with the "runas" verb. The
                                            // process is disposed when the using block ends, but
                                            // it is not waited for.
                                            process.StartInfo.FileName = Application.StartupPath + @"/SystemFiles/C-Progs/CopyImages.exe";
                                            process.StartInfo.Arguments = f;
                                            process.StartInfo.UseShellExecute = false;
                                            process.StartInfo.RedirectStandardOutput = true;
                                            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                            process.StartInfo.CreateNoWindow = true;
                                            if (Environment.OSVersion.Version.Major >= 6)
                                            {
                                                process.StartInfo.Verb = "runas";
                                            }
                                            process.Start();
                                        }
                                    }
                                    else if (dr[0].StartsWith("CopyUsingBarcode"))
                                    {
                                        // Same program and argument as the branch above, but
                                        // without the elevation verb.
                                        String f = dr[1];
                                        using (Process process = new Process())
                                        {
                                            process.StartInfo.FileName = Application.StartupPath + @"/SystemFiles/C-Progs/CopyImages.exe";
                                            process.StartInfo.Arguments = f;
                                            process.StartInfo.UseShellExecute = false;
                                            process.StartInfo.RedirectStandardOutput = true;
                                            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                                            process.StartInfo.CreateNoWindow = true;
                                            process.Start();
                                        }
                                    }
                                }
                                else if (fn.StartsWith("RenameFile"))
                                {
                                    // "RenameFile:Dir|old|new" moves a directory and
                                    // "RenameFile:File|old|new" moves a file. Any other kind does
                                    // nothing.
                                    fn = fn.Split(new char[] { ':' }, 2)[1];
                                    String[] dr = fn.Split('|');
                                    if (dr[0].StartsWith("Dir"))
                                    {
                                        Directory.Move(dr[1], dr[2]);
                                    }
                                    else if (dr[0].StartsWith("File"))
                                    {
                                        File.Move(dr[1], dr[2]);
                                    }
                                }
                                else if (fn.StartsWith("CreateDir"))
                                {
                                    // Everything after the first '|' is the directory to create,
                                    // and CreateDirectory also creates any missing parents.
                                    fn = fn.Substring(fn.IndexOf('|') + 1);
                                    Directory.CreateDirectory(fn);
                                }
                                else if (fn.StartsWith("DeleteFiles:*"))
                                {
                                    // For example "DeleteFiles:*Dir|x" gives "Dir|x" and deletes
                                    // directory x recursively, while "DeleteFiles:*File|y" deletes
                                    // file y.
                                    fn = fn.Split(new char[] { '*' })[1];
                                    if (fn.StartsWith("Dir"))
                                    {
                                        fn = fn.Split('|')[1];
                                        Directory.Delete(fn, true);
                                    }
                                    else if (fn.StartsWith("File"))
                                    {
                                        fn = fn.Split('|')[1];
                                        File.Delete(fn);
                                    }
                                    fn = "***";
                                }
                                else if (fn.StartsWith("DeleteFiles:"))
                                {
                                    // The path is split at its last backslash.
                                    // "DeleteFiles:C:\imgs\item5" gives dir "C:\imgs" and name
                                    // "item5", and every "item5_*.png" file in that directory is
                                    // deleted.
                                    fn = fn.Split(new char[] { ':' }, 2)[1];
                                    String dir = fn.Substring(0, fn.LastIndexOf('\\'));
                                    String nn = fn.Substring(dir.Length + 1);
                                    String[] fil = System.IO.Directory.GetFiles(dir, nn + "_*.png");
                                    foreach (var s in fil)
                                    {
                                        File.Delete(s);
                                    }
                                }
                                else if (fn.StartsWith("DeleteItemImage:"))
                                {
                                    fn = fn.Split(new char[] { ':' }, 2)[1];
                                    // Deletes the image slots fn_0.png through fn_3.png, skipping
                                    // any that do not exist.
                                    for (int i = 0; i < 4; ++i)
                                    {
                                        String te = fn + String.Format("_{0}.png", i);
                                        if (File.Exists(te))
                                        {
                                            File.Delete(te);
                                        }
                                    }
                                }
                                else if (fn.StartsWith("DeleteSpecFiles:"))
                                {
                                    // The second field is a skip count.
                                    // "DeleteSpecFiles:2:imgs/item5" gives skip 2 and path
                                    // "imgs/item5", split here at the last '/'. The first two
                                    // matches, in the order GetFiles returns them, are kept, and
                                    // the rest are deleted.
                                    int skip = int.Parse(fn.Split(new char[] { ':' })[1]);
                                    fn = fn.Split(new char[] { ':' }, 3)[2];
                                    String dir = fn.Substring(0, fn.LastIndexOf('/'));
                                    String nn = fn.Substring(dir.Length + 1);
                                    String[] fil = System.IO.Directory.GetFiles(dir, nn + "_*.png");
                                    foreach (var s in fil)
                                    {
                                        if (skip-- > 0)
                                            continue;
                                        File.Delete(s);
                                    }
                                }
                                else if (fn.StartsWith("UserFiles"))
                                {
                                    // The upload is written only if its full path stays inside
                                    // UserFiles. A rejected path throws, and the catch around the
                                    // whole command drops the connection's work silently.
                                    if (!IsUnderDir(fn, "UserFiles"))
                                        throw new UnauthorizedAccessException();
                                    try
                                    {
                                        // Creates the parent directory first so that
                                        // FileMode.Create can open the file. Any failure here is
                                        // ignored, and the FileStream constructor then reports it,
                                        // which also ends in the outer catch.
                                        String pp = Directory.GetParent(fn).FullName;
                                        if (!Directory.Exists(pp))
                                        {
                                            Directory.CreateDirectory(pp);
                                        }
                                    }
                                    catch
                                    { }

                                    using (Stream destination = new FileStream(fn, FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        byte[] buffer = new byte[1024];
                                        int len;
                                        // Copies the rest of the stream into the file until the
                                        // sender closes its side, since the protocol sends no
                                        // payload length.
                                        while ((len = ns.Read(buffer, 0, buffer.Length)) != 0)
                                        {
                                            destination.Write(buffer, 0, len);
                                        }
                                    }
                                }
                                else if (fn.StartsWith("PrintOnServer"))
                                {
                                    // "PrintOnServer2" prints on "Printer1" as well as through
                                    // Print2. Any other "PrintOnServer..." command prints only
                                    // through Print2.
                                    bool twoPrini = fn.Equals("PrintOnServer2");
                                    using (Stream destination = new FileStream(fn, FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        byte[] buffer = new byte[1024];
                                        int len;
                                        String sr = "";
                                        MemoryStream received = new MemoryStream();
                                        while ((len = ns.Read(buffer, 0, buffer.Length)) != 0)
                                        {
                                            received.Write(buffer, 0, len);
                                        }
                                        // The payload is UTF-16 text in the form
                                        // rows&date&title&total&fontName&fontSize. Rows are
                                        // separated by '*' and hold three comma-separated columns.
                                        // For example "A,1,2*B,3,4&d&t&10&F&12" gives two rows and
                                        // the five report parameters.
                                        sr = Encoding.Unicode.GetString(received.ToArray());
                                        Printer printer = new Printer();
                                        LocalReport printProcess = new LocalReport();
                                        printProcess.ReportEmbeddedResource = "SelveLor.Reports.TouchWOrderReport2.rdlc";
                                        DataTable table = new DataTable();
                                        table.Columns.Add("C1");
                                        table.Columns.Add("C2");
                                        table.Columns.Add("C3");

                                        String[] stt = sr.Split('&');
                                        String[] stt2 = stt[0].Split('*');
                                        for (int ext = 0; ext < stt2.Length; ext++)
                                        {
                                            String[] dd = stt2[ext].Split(',');
                                            table.Rows.Add(dd[0], dd[1], dd[2]);
                                        }

                                        if (table.Rows.Count == 0)
                                            return;
                                        // The dataset name "DS" and the parameter names must match
                                        // those defined in the embedded TouchWOrderReport2 report.
                                        ReportDataSource operDataSource = new ReportDataSource("DS", table);
                                        printProcess.DataSources.Clear();
                                        printProcess.DataSources.Add(operDataSource);

                                        List<ReportParameter> paramarr = new List<ReportParameter> {
                                                new ReportParameter ("InvoiceDate", stt[1]),
                                                new ReportParameter ("title", stt[2]),
                                                new ReportParameter ("total", stt[3] ),
                                                new ReportParameter ("P_FontName", stt[4]),
                                                new ReportParameter ("FontSize", stt[5]),
                                                };
                                        printProcess.EnableExternalImages = true;
                                        printProcess.SetParameters(paramarr);

                                        if(twoPrini)
                                            printer.Print(printProcess, "Printer1", "");

                                        printer.Print2(printProcess, "");
                                    }
                                }
                                else
                                {
                                    // Any other command is taken as a file name under
                                    // D:\Attachments. The same containment check rejects names
                                    // that would resolve outside that folder, for example through
                                    // "..".
                                    if (!IsUnderDir("D:\\Attachments\\" + fn, "D:\\Attachments"))
                                        throw new UnauthorizedAccessException();
                                    using (Stream destination = new FileStream("D:\\Attachments\\" + fn, FileMode.Create, FileAccess.ReadWrite))
                                    {
                                        byte[] buffer = new byte[1024];
                                        int len;
                                        while ((len = ns.Read(buffer, 0, buffer.Length)) != 0)
                                        {
                                            destination.Write(buffer, 0, len);
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                        // The stream has already been disposed by the using block. Closing the
                        // client here ends the connection before the next AcceptTcpClient.
                        client.Close();
                        Console.WriteLine("EEE");
                    }
                    list.Stop();
                });
                // In the background, so that the listener waiting for the next file does not keep the program
                // running once its window is closed.
                startParSubscludeThread.IsBackground = true;
                startParSubscludeThread.Start();
                Functions.LogLogin("End ", "HomeForm Start UPLOADPORT Server");
            }
        }
  
        /// <summary>
        /// Reached by the listener thread, which reads UPLOADSERVER on every loop; setting it to
        /// false stops the loop only after the next connection arrives.
        /// </summary>
        public static String bufferString = ""; 
        public static bool UPLOADSERVER = true;

        /// <summary>
        /// Resolves both paths to full form and adds one trailing separator to the root, so that a
        /// sibling such as "UserFiles2" does not pass as inside "UserFiles". Because GetFullPath
        /// resolves ".." segments, "UserFiles\..\x" resolves outside the root and is rejected. The
        /// comparison ignores case.
        /// </summary>
        private static bool IsUnderDir(String path, String root)
        {
            String full = Path.GetFullPath(path);
            String baseDir = Path.GetFullPath(root).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
        }

        public HomeForm()
        {
            InitializeComponent();

            Functions.LogLogin("Start ", "HomeForm");
            // Fills the form with the panel. The designer gave it a fixed size.
            PP.Dock = DockStyle.Fill;
            // The files server: the program keeps the files sent to its Upload-Port (once a connection).
            startServer();
            // DoFirst depends on the designer controls, and the paging code it reaches through
            // LoadIcon needs them too, so it must run after InitializeComponent.
            DoFirst();
            StartForm.myHome.showtabs(true);
            Functions.LogLogin("End ", "HomeForm");
        }

        public void DoFirst()
        {
            Functions.LogLogin("Start ", "HomeForm DoFirst");
            // Runs once at construction. It applies options, sets up the page strip, starts the
            // optional fingerprint reader and invoice-counter reset, and launches the helper
            // server executable.
            String Cost_Sys = SystemOptions.GetVal("Cost-System");
            Functions.ChangeSystemCost(Cost_Sys);

            PPages.BackColor = ControlsStyle.getColor(0, 20);
            LP1.Font = LPPlus.Font = ControlsStyle.coconFont[6];
            // Page labels are named by zero-based index, while their Text shows the one-based
            // number. LPPlus_Click and AddLPage look labels up by this Name.
            LP1.Name = "0";
            LPPlus.BackColor = ControlsStyle.getColor(0, 50);
            LoadIcon();
            try
            {
                // The identify loop runs on its own thread only when the fingerprint form is part
                // of the styling and Init succeeds. Any exception leaves both flags cleared, so
                // nothing else treats the reader as running.
                if (Styling.containsForm("FingerPrintAll"))
                {
                    FingerPrintClass fingerPrint = new FingerPrintClass();
                    if (fingerPrint.Init())
                    {
                        FingerPrintClass.loopme = true;
                        FingerPrintClass.th = new Thread(new ThreadStart(fingerPrint.IdentifyFinger));
                        FingerPrintClass.th.Start();
                        GlobalVars.FingerPrintStarted = true;
                    }
                }
            }
            catch (Exception)
            {
                FingerPrintClass.loopme = false;
                GlobalVars.FingerPrintStarted = false;
            }

            String Auto_Restart_Id = SystemOptions.GetVal("Auto-Restart-Invoice-Counter");
            // "N" and "9999" turn the reset off. Otherwise the option holds either "Y" or the
            // stored date of the last reset.
            if (Auto_Restart_Id != "N" && Auto_Restart_Id != "9999")
            {
                DateTime last = DateTime.Now;
                // A value that does not parse, such as "Y", or a stored date at least one full day
                // in the past resets the three invoice counters. For example, a stored midnight of
                // yesterday with the time now 09:00 today gives Days = 1, so the counters reset.
                if (!DateTime.TryParse(Auto_Restart_Id, out last) || DateTime.Now.Subtract(last).Days > 0)
                {
                    SystemOptions.StoreOneOption("InvoiceID-Base", "0");
                    SystemOptions.StoreOneOption("InvoiceID-Base-Safari", "0");
                    SystemOptions.StoreOneOption("InvoiceID-Base-Delivery", "0");

                    // "Y" stores the current time. A stored date is moved forward one day instead,
                    // so resets follow a daily schedule starting from the first stored date.
                    if (Auto_Restart_Id == "Y")
                        last = DateTime.Now;
                    else
                        last = last.AddDays(1);
                    SystemOptions.StoreOneOption("Auto-Restart-Invoice-Counter", last.ToString(GlobalVars.DateTimeFormat));
                }
            }

            if (File.Exists("UserFiles/usbwebserver/usbwebserver.exe"))
            {
                // The executable is started only when no running process name contains
                // "usbwebserver". A failure while listing processes shows a message and leaves the
                // flag true, so a launch is still tried.
                bool Start_usbwebserver = true;
                try
                {
                    Process[] AllProcesses = Process.GetProcesses();
                    foreach (Process p in AllProcesses)
                    {
                        if (p.ProcessName.Contains("usbwebserver"))
                        {
                            Start_usbwebserver = false;
                            break;
                        }
                    }
                }
                catch
                {
                    MessageBox.Show("usbwebserver22");
                }

                try
                {
                    if (Start_usbwebserver)
                    {
                        ProcessStartInfo si = new ProcessStartInfo();
                        // The working directory is set so that the executable is started from its
                        // own folder.
                        si.WorkingDirectory = "UserFiles//usbwebserver//";
                        si.FileName = "usbwebserver.exe";
                        Process.Start(si);
                    }
                }
                catch
                {
                    MessageBox.Show("usbwebserver.exe");
                }
            }

            Functions.LogLogin("End ", "HomeForm DoFirst");
        }

        private void colorClicked(object sender, EventArgs e)
        {
            PP.BackColor = ((ToolStripMenuItem)sender).BackColor;
        }

        public void SetsearchOptionPanel(OptionPanel searchOptionPanel)
        {
            this.searchOptionPanel = searchOptionPanel;
        }

        private void ConfigFileExistance()
        {
            if (File.Exists("ConfigFiles/loadlang.txt"))
                Words.importLangFromFile(@"SystemFiles/C-Files/ar.lang", "ar");
            if (File.Exists("ConfigFiles/home.txt"))
                ControlsStyle.putVerticalBoxesImage(this.PP);

            if (File.Exists("ConfigFiles/logo.txt"))
                ControlsStyle.putLogo(this.PP);
        }

        public void LoadIcon()
        {
            Functions.LogLogin("Start ", "HomeForm LoadIcon");
            try
            {
                {
                    // Despite its name, this method sets the greeting, the side of the page strip,
                    // the background colour, the multi-user helper and the chat connection. For
                    // the "Orders" home type it also rebuilds the page labels and shows the first
                    // page.
                    LUName.Text = Functions.getLangStr("Welcome","") + " ، " + UserParameter.CurrentUser.UserString;
                    LUName.Visible = true;

                    // Language 2 moves the page strip to the top-left corner, the opposite side
                    // from the designer's top-right placement.
                    if (GlobalVars.languageID == 2)
                    {
                        PPagesContainer.Location = new Point(0, 0);
                    }

                    PP.BackColor = ControlsStyle.MyColors[0];

                    if (MultiUsersANDV == null)
                    {
                        try
                        {
                            // The multi-user helper is created only when the option is "Y" and the
                            // database host is local. The null check keeps a second call from
                            // creating another one.
                            if (SystemOptions.GetVal("Multi-Users-AND") == "Y" && Database.GlobalVars.theDBHost.Contains("127.0.0.1"))
                            {
                                MultiUsersANDV = new MultiUsersAND();
                            }
                        }
                        catch
                        {
                        }
                    }

                    // A local database host makes this instance the chat server; any other host
                    // makes it a client of that server. The ClientAsServer listener is opened only
                    // after the server started or the client connected. Because of the null guard,
                    // later calls leave an existing connection as it is.
                    if (serverclass == null && clientclass == null)
                    {
                        try
                        {
                            if (Database.GlobalVars.theDBHost.Contains("127.0.0.1"))
                            {
                                if (ServerPortNum != 0 && ClientPortNum != 0)
                                {
                                    serverclass = new ServerClass(null, ServerPortNum);
                                    if (serverclass.isConnected)
                                        clientAsServerVS = new ClientAsServer(ClientPortNum);
                                }
                            }
                            else
                            {
                                if (ServerPortNum != 0 && ClientPortNum != 0)
                                {
                                    clientclass = new ClientClass(null, null, null, ServerPortNum);
                                    if (clientclass.ConnectToServer())
                                        clientAsServer = new ClientAsServer(ClientPortNum);
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                    if (SystemOptions.GetVal("OrderTouch-btnMainScreen").Equals("Y"))
                    {
                        StartForm.myHome.btn_Invoice.Visible = true;
                        StartForm.myHome.btn_MoneyIn.Visible = true;
                    }

                    if (GlobalVars.HomeType.Equals("Orders"))
                    {
                        try
                        {
                            // The start page is shown only for user id 1 and only when
                            // Choose-Version is "Y". It then takes page label "1", and the real
                            // pages move down by one, as LPageClick shows.
                            if (UserParameter.CurrentUser.UserId == 1)
                                showStartPage = (SystemOptions.GetVal("Choose-Version") == "Y" ? true : false);
                            else
                                showStartPage = false;

                            // Removes every label added by an earlier call and keeps only LP1 and
                            // "+". The loop runs backwards so that removing a control does not
                            // shift the indexes still to be visited.
                            for (int ff = PPages.Controls.Count - 1; ff >= 0; ff--)
                            {
                                if (!PPages.Controls[ff].Text.Equals("+") && !PPages.Controls[ff].Text.Equals("1"))
                                    PPages.Controls.Remove(PPages.Controls[ff]);
                            }

                            // Restores the designer heights. With two controls left, LPPlus.Top =
                            // (24 + 5) × 1 = 29, its designer position below LP1.
                            PPages.Height = 56;
                            PPagesContainer.Height = 61;
                            LPPlus.Top = (LPPlus.Height + 5) * (PPages.Controls.Count - 1);
                            GlobalVars.currStyle.Clear();
                            currStyle = UserParameter.CurrentUser.UserTen;
                            pagesCount = Styling.getPagesCount(currStyle);
                            // An admin style with no stored pages gets the "Choose" styling
                            // imported and counts one page for it.
                            if (pagesCount <= 0 && currStyle.ToLower().Equals("admin"))
                            {
                                Styling.ImportStyling("Choose");
                                pagesCount++;
                            }
                            // Adds pagesCount − 1 labels, or pagesCount − 2 when the start page is
                            // shown or the style id starts with "user". For example pagesCount 3
                            // with an "admin" style adds two labels, giving pages 1 to 3 next to
                            // LP1.
                            for (int i = 1; i < pagesCount - (((!showStartPage && !currStyle.ToLower().StartsWith("user")) ? 0 : 1)); i++)
                                AddLPage();
                            
                            // With a start page, the label named "1" (the second label) is
                            // selected first. Otherwise LP1 is.
                            if (showStartPage && PPages.Controls.Count > 2)
                                LPageClick(PPages.Controls["1"], null);
                            else
                                LPageClick(LP1, null);
                        }
                        catch
                        {
                        }
                        LUName.BringToFront();
                        // Leaves early for the "Orders" home; the finally block still logs the
                        // end.
                        return;
                    }
                }
            }
            finally
            {
                Functions.LogLogin("End ", "HomeForm LoadIcon");
            }
        }

        private bool isNotFirstTime = false;
        /// <summary>
        /// Runs its body only on the first paint, when PP has its docked size, so that the footer
        /// and user-name labels can be placed from PP.Width and PP.Height.
        /// </summary>
        private void PP_Paint(object sender, PaintEventArgs e)
        {
            if (!isNotFirstTime)
            {
                isNotFirstTime = true;
                Functions.LogLogin("Start ", "HomeForm PP_Paint");
                PP.BackColor = ControlsStyle.getColor(0, 0);
                this.L1.Size = new Size(350, 20);
                // Language 2 puts the footer in the bottom-left with right-aligned text. Otherwise
                // it sits 350 px from the right edge with left-aligned text. Both stay 25 px above
                // the bottom.
                if (GlobalVars.languageID == 2)
                {
                    this.L1.Location = new Point(0, PP.Height - 25);
                    this.L1.TextAlign = ContentAlignment.MiddleRight;
                }
                else
                {
                    this.L1.Location = new Point(PP.Width - 350, PP.Height - 25);
                    this.L1.TextAlign = ContentAlignment.MiddleLeft;
                }

                // A tax database shows a fixed string and uses a different background colour
                // instead of the language text.
                if (GlobalVars.IsTaxDB)
                {
                    L1.Text = "***********************";
                    PP.BackColor = ControlsStyle.getColor(9, 8);
                }
                else
                    L1.Text = Functions.getLangStr("GodPreferes","");
                this.L1.ForeColor = Color.White;
                this.L1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
                this.PP.Controls.Add(this.L1);

                LUName.BringToFront();
                LUName.Size = new Size(250, 20);
                if (GlobalVars.languageID == 2)
                {
                    LUName.Location = new Point(50, 5);
                    this.LUName.TextAlign = ContentAlignment.MiddleRight;
                }
                else
                {
                    LUName.Location = new Point(PP.Width - 300, 5);
                    this.LUName.TextAlign = ContentAlignment.MiddleLeft;
                }
                this.LUName.ForeColor = Color.White;
                this.LUName.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
                // Hovering the user name reveals the page strip, the same as hovering the strip's
                // container.
                this.LUName.MouseEnter += new EventHandler(PPagesContainer_MouseEnter);
                this.PP.Controls.Add(this.LUName);

                Functions.LogLogin("Start ", "HomeForm CheckForRecovery");
                Functions.CheckForRecovery();
                Functions.LogLogin("End ", "HomeForm CheckForRecovery");
                Functions.LogLogin("Start ", "HomeForm CheckForLogMonitor");
                Functions.CheckForLogMonitor();
                Functions.LogLogin("End ", "HomeForm CheckForLogMonitor");
                Functions.LogLogin("Start ", "HomeForm AddToAntiVirus");
                Functions.AddToAntiVirus();
                Functions.LogLogin("End ", "HomeForm AddToAntiVirus");

                // Called without awaiting; the prompt runs only when the user has no default
                // store.
                AskStore();

                Functions.LogLogin("End ", "HomeForm PP_Paint");
            }
        }

        async Task AskStore()
        {
            // A DefStore of "-1" means no store is chosen. An empty or blank answer leaves it at
            // "-1", so the prompt comes back at the next first paint.
            if (UserParameter.CurrentUser.DefStore == "-1")
            {
                String storeid = ScreenMessages.GetPanelEditText("أدخل المخزن", true, false, "موافق", "إلغاء",
                    strHint: "Store");
                if (String.IsNullOrWhiteSpace(storeid)) return;
                UserParameter.CurrentUser.DefStore = storeid;
                ScreenMessages.GetPanel("", "تم الاختيار بنجاح", true, false, true, "موافق", "إلغاء");
            }
        }

        private void PP_MouseMove(object sender, MouseEventArgs e)
        {
            // Moving over the main panel hides the page strip again and records the time of
            // activity in LastDateUsed.
            PPages.Visible = false;
            LUName.BringToFront();
            GlobalVars.LastDateUsed = DateTime.Now;
        }

        private void LPPlus_Click(object sender, EventArgs e)
        {
            try
            {
                // The last page label is named Count − 2, since LPPlus is also a child of PPages.
                // For example, with labels "0" and "1" plus LPPlus, Count is 3 and label "1" is
                // selected.
                LPageClick(PPages.Controls[(PPages.Controls.Count - 2).ToString()], null);
                // A new page is added only for a real click (e != null) and only when the last
                // page already has tiles, so the user cannot pile up empty pages. Calling with a
                // null e just moves to the last page.
                if (e != null && !Styling.isEmptyPanel(this.PP))
                {
                    Label nn = AddLPage();
                    setCurrPage(nn, false);
                    LPageClick(PPages.Controls[(PPages.Controls.Count - 2).ToString()], null);
                }
            } catch
            { }
        }

        private Label AddLPage()
        {
            Label l = new Label();
            // A new label takes Name = Count − 1 and Text = Count. For example, with only LP1 and
            // LPPlus present (Count 2) it becomes Name "1" showing "2". It then takes LPPlus's
            // place, and LPPlus, the panel and the container each move or grow by 29 px (24 + 5).
            l.Name = (PPages.Controls.Count - 1).ToString();
            l.Font = LPPlus.Font;
            l.ForeColor = Color.White;
            l.TextAlign = LPPlus.TextAlign;
            l.Text = PPages.Controls.Count.ToString();
            l.Bounds = LPPlus.Bounds;
            LPPlus.Top += l.Height + 5;
            this.PPages.Controls.Add(l);
            this.PPages.Height += l.Height + 5;
            l.Click += new EventHandler(LPageClick);
            this.PPagesContainer.Height += l.Height + 5;
            return l;
        }

        private void LPageClick(object sender, EventArgs e)
        {
            // Does nothing until LoadIcon has set currStyle.
            if (currStyle == null) return;
            setCurrPage((Label)sender);
            GlobalVars.currStyle = Styling.getAllPages(currStyle);
            // Converts the one-based label number to a zero-based page and subtracts one more when
            // a start page is shown. For example, label "3" with a start page gives page 1.
            int page = int.Parse(((Label)sender).Text) - 1 - (showStartPage ? 1 : 0);
            // True only when there is no current user; the panel is then cleared of tiles instead
            // of drawn.
            if (currentstyle(page))
            {
                Styling.removeTilesFrom(PP);
            }
            else
            {
                // When PP has a grandparent, the icons flag is set only when the "PImages" control
                // is missing or hidden. Without a grandparent the flag is always true.
                if (this.PP.Parent.Parent != null)
                {
                    Control im = PP.Controls["PImages"];
                    bool b = (im != null ? !im.Visible : true);
                    Styling.putIconsOnPanel( PP, ControlsStyle.currStyle, b, page, "0");
                }
                else
                    Styling.putIconsOnPanel(PP, ControlsStyle.currStyle, true, page, "0");

                // Keeps a visible search panel above the tiles just drawn.
                if (searchOptionPanel != null && searchOptionPanel.PP.Visible)
                    searchOptionPanel.PP.BringToFront();
            }
        }

        private bool currentstyle(int page)
        {
            // Searches every loaded grid for a cell on the given page. The first grid found
            // becomes ControlsStyle.currStyle.
            foreach (Styling[,] aa in GlobalVars.currStyle)
            {
                for (int i = 0; i < aa.GetLength(0); i++)
                {
                    for (int j = 0; j < aa.GetLength(1); j++)
                    {
                        if (aa[i, j] != null && aa[i, j].Page == page)
                        {
                            ControlsStyle.currStyle = aa;
                            return false;
                        }
                    }
                }
            }

            if (UserParameter.CurrentUser != null)
            {
                // No grid has the page, so a blank 8 × 5 grid is built for it. Only rows 1–7 and
                // columns 1–4 are filled, which gives 28 empty cells; row 0 and column 0 stay
                // null.
                ControlsStyle.currStyle = new Styling[8, 5];
                for (int i = 1; i < 8; i++)
                {
                    for (int j = 1; j < 5; j++)
                    {
                        ControlsStyle.currStyle[i, j] = new Styling();
                        ControlsStyle.currStyle[i, j].x = i;
                        ControlsStyle.currStyle[i, j].y = j;
                        ControlsStyle.currStyle[i, j].Page = page;
                        ControlsStyle.currStyle[i, j].StyleId = UserParameter.CurrentUser.UserTen;
                    }
                }
                return false;
            }
            else
                return true;
        }

        private void setCurrPage(Label l, bool selected = true)
        {
            // Selecting a label gives it a transparent background and a 3D border, and marks every
            // other label except LPPlus as not selected. Not selected means the page colour, a
            // single border and a hand cursor.
            if (selected)
            {
                l.BackColor = Color.Transparent;
                l.BorderStyle = BorderStyle.Fixed3D;
                foreach (Control c in PPages.Controls)
                    if (c.Name != "LPPlus" && c != l)
                        setCurrPage((Label)c, false);
            }
            else
            {
                l.BackColor = ControlsStyle.getColor(0, 30);
                l.BorderStyle = BorderStyle.FixedSingle;
                l.Cursor = Cursors.Hand;
            }
        }

        private void PPages_VisibleChanged(object sender, EventArgs e)
        {
            // Whenever the strip is shown or hidden, its container is brought in front so the
            // labels are not covered by tiles added later.
            this.PPagesContainer.BringToFront();
        }

        private void PPagesContainer_MouseEnter(object sender, EventArgs e)
        {
            // Shows the page strip and sends the user-name label to the back. PP_MouseMove brings
            // it forward again when the strip hides.
            PPages.Visible = true;
            LUName.SendToBack();
        }

        private void PP_MouseHover(object sender, EventArgs e)
        {
            // Hovering also counts as activity, the same as mouse movement.
            GlobalVars.LastDateUsed = DateTime.Now;
        }
    }
}
