using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Notes
    {
        /// <summary>Any note names the account (not this note's own account).</summary>
        public bool CheckExist(string accountId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", accountId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM notes WHERE NoteAccountId = @id);";
            bool exists = System.Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar()) == 1;
            MySQLClass.cmd1.Parameters.Clear();
            return exists;
        }
    }
}
