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
    }
}
