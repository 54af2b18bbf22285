using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SelveLor.Global
{
    public static partial class Functions
    {
        /// <summary>
        /// Adds an entry to the database list of MyDBs (MyDBs.MBSFile): "N | Name N | Type | data", N
        /// following the entries already there. The file's last line, the id of the live entry (it has no
        /// '|'), stays last; with no data the type itself is written as that id line.
        /// </summary>
        public static void AppendTextToDBsFile(string type, string data)
        {
            var lines = File.ReadAllLines(Admin.MyDBs.MBSFile).Where(l => !string.IsNullOrWhiteSpace(l)).ToList();
            if (string.IsNullOrEmpty(data))
                lines.Add(type);
            else
            {
                int n = lines.Count(l => l.Contains('|')) + 1;
                int at = lines.Count > 0 && !lines[lines.Count - 1].Contains('|') ? lines.Count - 1 : lines.Count;
                lines.Insert(at, n + " | Name " + n + " | " + type + " | " + data);
            }
            File.WriteAllLines(Admin.MyDBs.MBSFile, lines);
        }

        /// <summary>
        /// True while a backup of the database is being written (a mysqldump process runs).
        /// </summary>
        public static bool BackUpCheckWorking()
        {
            return Process.GetProcessesByName("mysqldump").Length > 0;
        }
    }
}
