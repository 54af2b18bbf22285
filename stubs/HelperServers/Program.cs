using System;
using System.Threading;

namespace HelperServers
{
    static class Program
    {
        /// <summary>
        /// HelperServers PORT [FOLDER]: serves the helper programs' web servers on 127.0.0.1:PORT, keeping what they
        /// hold in FOLDER (the working folder by default), until the process is stopped.
        /// </summary>
        static void Main(string[] args)
        {
            var server = new Server(int.Parse(args[0]), args.Length > 1 ? args[1] : Environment.CurrentDirectory);
            Console.WriteLine("Listening on " + server.Address);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
