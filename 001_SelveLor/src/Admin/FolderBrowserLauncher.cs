using System.Windows.Forms;

namespace SelveLor.Admin
{
    /// <summary>
    /// Shows a folder picker over the program's main window.
    /// </summary>
    public static class FolderBrowserLauncher
    {
        public static DialogResult ShowFolderBrowser(FolderBrowserDialog dlg)
        {
            return dlg.ShowDialog(Welcome.StartForm.myHome);
        }
    }
}
