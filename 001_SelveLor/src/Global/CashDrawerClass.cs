using System.Diagnostics;

namespace SelveLor.Global
{
    /// <summary>
    /// The cash drawer, which hangs on the receipt printer: the printer opens it when it gets the
    /// drawer's pulse (ESC p 0 25 250), sent to it as a raw job.
    /// </summary>
    public static class CashDrawerClass
    {
        public static bool OpenCashDrawer(string printerName)
        {
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("lp", "-d \"" + printerName.Trim() + "\" -o raw")
                { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
                using (Process lp = Process.Start(info))
                {
                    lp.StandardInput.BaseStream.Write(new byte[] { 27, 112, 0, 25, 250 }, 0, 5);
                    lp.StandardInput.Close();
                    lp.WaitForExit(5000);
                    return lp.ExitCode == 0;
                }
            }
            catch (System.Exception) { return false; }
        }
    }
}
