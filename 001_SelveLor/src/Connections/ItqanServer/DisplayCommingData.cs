using System.IO;
using System.Windows.Forms;

namespace SelveLor.Connections.ItqanServer
{
    /// <summary>
    /// Data that came to the program through its link (AND_EXPORT: an Android device's ClassesHolder), as MainForm
    /// opens it for "DisplayCommingData|number|user": the number-th data that the user's device sent, kept in
    /// UserFiles/CommingData/user/number.json, shown as the admin panel's Android data is (DisplayDataIn).
    /// </summary>
    public class DisplayCommingData : Android.DisplayDataIn
    {
        public DisplayCommingData(string userId, int number) : base(Read(userId, number), true, true)
        {
            LLL.Text = "بيانات قادمة من " + Global.Functions.GetVal("UserString", "users", "UserId", userId) + " (" + number + ")";
        }

        static string File(string userId, int number)
        {
            return Path.Combine("UserFiles", "CommingData", userId, number + ".json");
        }

        static string Read(string userId, int number)
        {
            return System.IO.File.Exists(File(userId, number)) ? System.IO.File.ReadAllText(File(userId, number)) : "";
        }

        /// <summary>Keeps the data that the user's device sent under its next number and opens it on the main window; true once kept.</summary>
        public static bool Keep(string userId, string data)
        {
            string dir = Directory.CreateDirectory(Path.Combine("UserFiles", "CommingData", userId)).FullName;
            int number = Directory.GetFiles(dir, "*.json").Length + 1;
            System.IO.File.WriteAllText(File(userId, number), data);
            Form home = Welcome.StartForm.myHome;
            if (home != null && home.IsHandleCreated)
                home.BeginInvoke((MethodInvoker)(() => Welcome.StartForm.myHome.TabMethod("new", "DisplayCommingData|" + number + "|" + userId, "بيانات قادمة")));
            return true;
        }
    }
}
