using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

// The tests share the process's current folder, the program's static connection and MariaDB: one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Enterprise.Tests
{
    // The MariaDB account that the README's commands create, and small helpers that the tests share.
    public static class TestDb
    {
        public const string Host = "127.0.0.1", User = "selvelor", Password = "selvelor";

        // Several clones of the project run their tests at once on this machine: a test's own databases and folders end
        // with the mark of the folder that the tests are built in, so that one clone's run drops none of another's.
        public static readonly string Mark = "_" + ((uint)AppDomain.CurrentDomain.BaseDirectory.Aggregate(17, (h, c) => h * 31 + c)).ToString("x");

        public static string Own(string name) => name + Mark;

        public static MySqlConnection Open(string database = "")
        {
            var con = new MySqlConnection($"SERVER={Host};DATABASE={database};UID={User};PASSWORD={Password};charset=utf8;");
            con.Open();
            return con;
        }

        // Drops and creates a database and runs the given statements in it.
        public static void Create(string database, params string[] statements)
        {
            using (var con = Open())
            {
                Exec(con, $"DROP DATABASE IF EXISTS `{database}`; CREATE DATABASE `{database}` CHARACTER SET utf8; USE `{database}`;");
                foreach (string sql in statements) Exec(con, sql);
            }
        }

        public static object Scalar(string database, string sql)
        {
            using (var con = Open(database))
                return new MySqlCommand(sql, con).ExecuteScalar();
        }

        public static void Exec(MySqlConnection con, string sql) => new MySqlCommand(sql, con).ExecuteNonQuery();

        // Runs statements in a database on a connection of their own, closed afterwards.
        public static void Exec(string database, string sql)
        {
            using (var con = Open(database)) Exec(con, sql);
        }

        // A start of the program begins with no window timers running: those that the screens of an earlier start in this
        // process left (e.g. DRAppointmentAll's, never stopped) are stopped. Mono keeps them in its X11 driver's queues.
        public static void StopTimers()
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            var queues = (Hashtable)typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("MessageQueues", flags).GetValue(null) ?? new Hashtable();
            foreach (object queue in queues.Values)
                foreach (Timer timer in ((ArrayList)queue.GetType().GetField("timer_list", flags).GetValue(queue)).ToArray()) timer.Stop();
        }

        // Runs a program of the solution the way its user starts it: under Mono, in the given folder.
        public static int RunProgram(string exe, string workingDirectory, params string[] args)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            { UseShellExecute = false, WorkingDirectory = workingDirectory };
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (var p = Process.Start(info))
            {
                if (!p.WaitForExit(120000)) { p.Kill(); throw new TimeoutException(exe); }
                return p.ExitCode;
            }
        }
    }
}
