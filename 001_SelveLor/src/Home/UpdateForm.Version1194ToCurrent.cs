using System;
using SelveLor.Classes;
using SelveLor.Classes.Database;
using System.Windows.Forms;
using SelveLor.Welcome;
using Globals = SelveLor.Welcome.Globals;

namespace SelveLor.Home
{
    public partial class UpdateForm : Form
    {
        private void NewUpdater_Click(object sender, EventArgs e)
        {
            try
            {
                bool IsDone = UpdateFunction();
                // Storing the version can fail without throwing; the user is then asked to set it
                // by hand so the schema version does not fall behind.
                if (!SystemOptions.StoreOneOption("SQL-Version", Version.ToString(), null))
                    MessageBox.Show("SQL-Version Not Stored Change It Manualy to " + Version.ToString());
                // Options and language texts are reloaded after the update, because it may have
                // changed the stored settings and words the next screen reads.
                SystemOptions.loadOptions();
                Words.fillLangTable(Welcome.Globals.GlobalVars.lang);
                Word.Fill_LanguageTable(Welcome.Globals.GlobalVars.languageID);
                if (IsDone)
                {
                    Welcome.StartForm.myHome.TabMethod("replace", "UpdateForm", Global.Functions.getLangStr("UpdateRequired", "تحذير"));
                }
                else
                {
                    Welcome.StartForm.myHome.TabMethod("first", "Login", Global.Functions.getLangStr("LogIn", "تحذير"));
                }
            }
            catch (Exception ex)
            {
                // The version is not stored when the update throws, so after the restart the same
                // update step is offered again for this version.
                MessageBox.Show(ex.Message);
                // Set before the restart so closing the current forms is not held up by the usual
                // close handling.
                Globals.GlobalVars.ForceClose = true;
                Application.Restart();
            }
        }

        /// <summary>
        /// The update past the last step button (B1195 up to MySQLClass.DB_Version): the tables of the
        /// current schema that this database lacks are created (createDataBase keeps the rows and
        /// options it finds), the connection is opened again and Version becomes DB_Version. Returns
        /// true when another update is still required after it.
        /// </summary>
        private bool UpdateFunction()
        {
            MySQLClass.createDataBase(Classes.Database.GlobalVars.theDBName);
            MySQLClass.openConnection();
            Version = MySQLClass.DB_Version;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
