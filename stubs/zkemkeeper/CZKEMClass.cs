// Stand-in for zkemkeeper (the ZKTeco attendance clock's SDK, not served by any registry here): a plain
// device stand-in. The clock at an address is the file zkem/<ip>.txt under the working folder; while it is
// absent the clock does not answer. Each line of it is one punch: EnrollNumber|yyyy-MM-dd HH:mm:ss|InOutMode,
// optionally followed by |VerifyMode|WorkCode.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace zkemkeeper
{
    public class CZKEMClass
    {
        private string logFile;
        private Queue<string[]> records = new Queue<string[]>();

        /// <summary>Connects when the clock's file exists, and reads its punches.</summary>
        public bool Connect_Net(string IPAdd, int Portl)
        {
            logFile = Path.Combine("zkem", IPAdd + ".txt");
            if (!File.Exists(logFile))
            {
                logFile = null;
                return false;
            }
            return ReadGeneralLogData(1);
        }

        /// <summary>Reads the clock's punches again, from the first.</summary>
        public bool ReadGeneralLogData(int dwMachineNumber)
        {
            if (logFile == null) return false;
            records = new Queue<string[]>(File.ReadAllLines(logFile).Where(l => l.Trim() != "").Select(l => l.Split('|')));
            return true;
        }

        /// <summary>Gives the next punch; false when none is left.</summary>
        public bool SSR_GetGeneralLogData(int dwMachineNumber, out string dwEnrollNumber, out int dwVerifyMode, out int dwInOutMode,
            out int dwYear, out int dwMonth, out int dwDay, out int dwHour, out int dwMinute, out int dwSecond, ref int dwWorkCode)
        {
            dwEnrollNumber = "";
            dwVerifyMode = dwInOutMode = dwYear = dwMonth = dwDay = dwHour = dwMinute = dwSecond = 0;
            if (records.Count == 0) return false;
            string[] f = records.Dequeue();
            DateTime time = DateTime.ParseExact(f[1].Trim(), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            dwEnrollNumber = f[0].Trim();
            dwInOutMode = int.Parse(f[2]);
            if (f.Length > 3) dwVerifyMode = int.Parse(f[3]);
            if (f.Length > 4) dwWorkCode = int.Parse(f[4]);
            dwYear = time.Year;
            dwMonth = time.Month;
            dwDay = time.Day;
            dwHour = time.Hour;
            dwMinute = time.Minute;
            dwSecond = time.Second;
            return true;
        }

        public void Disconnect()
        {
            logFile = null;
            records.Clear();
        }
    }
}
