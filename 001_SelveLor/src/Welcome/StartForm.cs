using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Home;

namespace SelveLor.Welcome
{
    /// <summary>
    /// The root form that Main runs. It reads the connection settings of ConfigFiles the way
    /// Admin/MyDBs writes them, builds the main window (myHome) and connects it through
    /// MySQLClass.ConnectNewDB, which creates a new database, opens the log database, fills the
    /// words, opens the login and asks for the update. Closing the main window closes it, and
    /// with it the program.
    /// </summary>
    public partial class StartForm : Form
    {
        public static StartForm myMain;
        public static MainForm myHome;
        public static MainForm_New myHomeNew;
        /// <summary>The main window in the new style (MainForm_New) instead of MainForm.</summary>
        public static bool UseNewStyle = false;

        /// <summary>Set while the licence status sends every screen to the licence screen.</summary>
        public bool showConnect = false;
        /// <summary>This computer's address on the local network (shown as a QR code for the phones).</summary>
        public IPEndPoint ipPoints;
        /// <summary>The link to the web server of the phones (ConfigFiles/WebBased.txt).</summary>
        public Android.WebBased WebBasedAnd;

        public StartForm()
        {
            InitializeComponent();
            myMain = this;
            try
            {
                IPAddress ip = Dns.GetHostEntry(Dns.GetHostName()).AddressList.FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
                ipPoints = new IPEndPoint(ip ?? IPAddress.Loopback, 0);
            }
            catch { ipPoints = new IPEndPoint(IPAddress.Loopback, 0); }
        }

        /// <summary>
        /// The database to connect to: host from ipaddress.txt, name from dbname.txt, user and
        /// password from connect.txt (split on 'j': parts 2 and 3), or the live entry of MultiDB.txt
        /// (its last line names it) when that file holds one.
        /// </summary>
        public static DataBases ReadSettings()
        {
            DataBases db = new DataBases { DBHost = GlobalVars.theDBHost, DBName = GlobalVars.theDBName, DBUser = GlobalVars.theDBUser, DBPassword = GlobalVars.theDBPassword };
            if (File.Exists("ConfigFiles/ipaddress.txt")) db.DBHost = File.ReadAllText("ConfigFiles/ipaddress.txt").Trim();
            if (File.Exists("ConfigFiles/dbname.txt")) db.DBName = File.ReadAllText("ConfigFiles/dbname.txt").Trim();
            if (File.Exists("ConfigFiles/connect.txt"))
            {
                string[] txtarr = File.ReadAllText("ConfigFiles/connect.txt").Trim().Split('j');
                db.DBUser = txtarr[2]; db.DBPassword = txtarr[3];
            }
            if (File.Exists(Admin.MyDBs.MBSFile))
            {
                string[] lines = File.ReadAllText(Admin.MyDBs.MBSFile).Trim().Split(new[] { Environment.NewLine }, StringSplitOptions.None);
                string live = lines.Last().Trim();
                string[] data = lines.Select(l => l.Split('|').Select(s => s.Trim()).ToArray()).FirstOrDefault(d => d.Length > 3 && d[0] == live);
                if (data != null)
                {
                    GlobalVars.theConnType = data[2].ToLower();
                    if (GlobalVars.theConnType == "online" && data.Length > 5)
                    {
                        string[] userpassArr = data[5].Split('j');
                        db.DBHost = data[3]; db.DBName = data[4]; db.DBPassword = userpassArr[2]; db.DBUser = userpassArr[3];
                    }
                    else if (GlobalVars.theConnType == "client") db.DBHost = data[3];
                    else if (GlobalVars.theConnType == "local") { db.DBHost = "127.0.0.1"; Vars.DBPath = data[3]; }
                }
            }
            return db;
        }

        private void StartForm_Shown(object sender, EventArgs e)
        {
            Functions.LogLogin("Start ", "StartForm");
            // The main window's constructor reads options (Login-User, Logout-Sleep, ...): they are loaded
            // first when the database exists; ConnectNewDB then connects anew (and creates a new database).
            DataBases db = ReadSettings();
            GlobalVars.theDBHost = db.DBHost; GlobalVars.theDBName = db.DBName; GlobalVars.theDBUser = db.DBUser; GlobalVars.theDBPassword = db.DBPassword;
            MySQLClass.openConnection();
            myHome = new MainForm();
            if (!MySQLClass.ConnectNewDB(db))
                return;
            Hide();
            myHome.Show();
            Functions.LogLogin("End ", "StartForm");
        }

        /// <summary>
        /// Ends the work of the open database: the links to the phones and the chat and the
        /// database connections; with exit, also the program.
        /// </summary>
        public void CloseApplication(bool exit)
        {
            try { WebBasedAnd?.CloseConnection(); } catch { }
            WebBasedAnd = null;
            HomeForm home = myHome?.home;
            if (home != null)
            {
                try { home.MultiUsersANDV?.Close(); } catch { }
                try { home.serverclass?.Close(); } catch { }
                try { home.clientAsServerVS?.Close(); } catch { }
                try { home.clientclass?.Close(); } catch { }
                try { home.clientAsServer?.Close(); } catch { }
                home.MultiUsersANDV = null; home.serverclass = null; home.clientAsServerVS = null; home.clientclass = null; home.clientAsServer = null;
            }
            MySQLClass.CloseDB();
            if (exit)
            {
                Welcome.Globals.GlobalVars.ForceClose = true;
                Application.Exit();
            }
        }

        public void playClickSound()
        {
            try { Welcome.Globals.FunctionsClass.playClickSound(); } catch { }
        }
    }
}
