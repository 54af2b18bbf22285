using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public static partial class DefValues
    {
        /// <summary>
        /// Fills myforms with the forms that the home tiles (table styling) open, each once, named by
        /// its tile's text.
        /// </summary>
        public static void AddForms()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "INSERT INTO myforms (FormString,Formtext) SELECT FORM, MAX(styleString) FROM styling " +
                "WHERE FORM <> '' AND FORM NOT IN (SELECT FormString FROM myforms) GROUP BY FORM;";
            MySQLClass.cmd1.ExecuteNonQuery();
        }

        /// <summary>
        /// Puts the grids back to their first layout: the saved column layouts (table dgvformat) of
        /// every user, or of the current user only.
        /// </summary>
        public static void DGVFormatFunc(bool allUsers)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@UserId", Global.UserParameter.CurrentUser?.UserId ?? 0);
            MySQLClass.cmd1.CommandText = "DELETE FROM dgvformat" + (allUsers ? ";" : " WHERE UserId = @UserId;");
            MySQLClass.cmd1.ExecuteNonQuery();
        }
    }
}
