using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The privilege of a group of users on a file of the files tree (table userfilesprivilege):
    /// Privilege 0 hides the file; ISRoot marks the folder that the group sees as its root.
    /// </summary>
    public class UserFilesPrivilege
    {
        public string GroupName { get; set; }
        public string FileId { get; set; }
        public int Privilege { get; set; }
        public bool ISRoot { get; set; }

        public UserFilesPrivilege()
        {
            GroupName = FileId = "";
            Privilege = 1;
        }

        /// <summary>A group has one row a file: saving replaces the row of the same group and file.</summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@GroupName", GroupName ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@FileId", FileId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Privilege", Privilege);
                MySQLClass.cmd1.Parameters.AddWithValue("@ISRoot", ISRoot);
                MySQLClass.cmd1.CommandText = "REPLACE INTO userfilesprivilege (GroupName,FileId,Privilege,ISRoot) VALUES (@GroupName,@FileId,@Privilege,@ISRoot);";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public static List<string> AllGroupName()
        {
            List<string> list = new List<string>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT DISTINCT GroupName FROM userfilesprivilege ORDER BY GroupName;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
                while (reader.Read()) list.Add(reader.GetValue<string>(0));
            return list;
        }

        /// <summary>The group of that name when it exists, else "".</summary>
        public static string GetGroupName(string name)
        {
            return AllGroupName().Contains((name ?? "").Trim()) ? name.Trim() : "";
        }

        public static List<UserFilesPrivilege> AllUserFilesPrivilege(string group)
        {
            List<UserFilesPrivilege> list = new List<UserFilesPrivilege>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@GroupName", group ?? "");
            MySQLClass.cmd1.CommandText = "SELECT GroupName,FileId,Privilege,ISRoot FROM userfilesprivilege WHERE GroupName = @GroupName ORDER BY FileId;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new UserFilesPrivilege { GroupName = reader.GetValue<string>(0), FileId = reader.GetValue<string>(1), Privilege = reader.GetValue<int>(2), ISRoot = reader.GetValue<bool>(3) });
            }
            MySQLClass.cmd1.Parameters.Clear();
            return list;
        }
    }
}
