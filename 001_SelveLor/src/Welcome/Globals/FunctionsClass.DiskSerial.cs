using System.Runtime.InteropServices;
using System.Text;

namespace SelveLor.Welcome.Globals
{
    public static partial class FunctionsClass
    {
        [DllImport("kernel32.dll")]
        static extern bool GetVolumeInformation(string root, StringBuilder name, int nameSize, out uint serial, out uint maxLength, out uint flags, StringBuilder fs, int fsSize);

        /// <summary>The serial number of the disk of the drive letter (hexadecimal); "" when it cannot be read.</summary>
        public static string GetHD(string drive)
        {
            try
            {
                uint serial, maxLength, flags;
                return GetVolumeInformation(drive + ":\\", null, 0, out serial, out maxLength, out flags, null, 0) ? serial.ToString("X8") : "";
            }
            catch { return ""; }
        }
    }
}
