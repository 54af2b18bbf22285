using System;
using System.Threading;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using Suprema;

namespace SelveLor.Home
{
    /// <summary>
    /// The members' fingerprint reader of the home page (HomeForm starts it when a home tile opens
    /// the subscriptions): Init opens the scanner and the matcher; IdentifyFinger then runs on its
    /// own thread while loopme holds, matching each finger placed against the members' fingers
    /// (participation) and recording the member's visit (fingerprintvisit); with the option
    /// Clock-Reader-Participation the member's subscription opens.
    /// </summary>
    public class FingerPrintClass
    {
        public static bool loopme;
        public static Thread th;
        readonly UFScannerManager manager = new UFScannerManager(null);
        readonly UFMatcher matcher = new UFMatcher();
        UFScanner scanner;

        /// <summary>True when a scanner is connected and the matcher ready.</summary>
        public bool Init()
        {
            if (manager.Init() != UFS_STATUS.OK || manager.Scanners.Count == 0 || matcher.InitResult != UFM_STATUS.OK) return false;
            scanner = manager.Scanners[0];
            scanner.nTemplateType = matcher.nTemplateType = 2002;
            return true;
        }

        public void IdentifyFinger()
        {
            // The reader's thread ends with the program.
            Thread.CurrentThread.IsBackground = true;
            scanner.ClearCaptureImageBuffer();
            while (loopme)
            {
                if (scanner.CaptureSingleImage() != UFS_STATUS.OK) continue;
                byte[] template = new byte[1024];
                if (scanner.ExtractEx(1024, template, out int size, out int quality) != UFS_STATUS.OK) continue;
                object[] all = new Participation().retreiveAllTemplatesAndSize();
                byte[][] templates = (byte[][])all[0];
                matcher.Identify(template, size, templates, (int[])all[1], templates.Length, 5000, out int position);
                if (position < 0) continue;
                string account = ((string[])all[2])[position];
                Action visit = () =>
                {
                    new FingerPrintVisit { AccId = account }.insert();
                    Participation participation = Participation.LastParticipation(account);
                    if (participation != null && SystemOptions.GetVal("Clock-Reader-Participation") == "Y")
                        Welcome.StartForm.myHome.TabMethod("new", "FingerPrintAdd" + participation.PId, "إشتراك رقم " + participation.PId);
                };
                // The visit is saved on the program's thread, whose connection it uses.
                if (Welcome.StartForm.myHome != null && Welcome.StartForm.myHome.IsHandleCreated) Welcome.StartForm.myHome.Invoke(visit);
                else visit();
            }
            manager.Uninit();
        }
    }
}
