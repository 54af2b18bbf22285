// Helpers of the Support program that Backup calls, written from their callers.
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace exp1
{
    static class GlobalFunctions
    {
        /// <summary>The tables of a database on the program's database server.</summary>
        public static List<string> ListTableNames(string database)
        {
            var tables = new List<string>();
            using (var connection = new MySqlConnection("SERVER=" + Support.db_host + ";UID=" + Support.db_username + ";PASSWORD=" + Support.db_password + ";charset=utf8;"))
            {
                connection.Open();
                var cmd = new MySqlCommand("SELECT table_name FROM information_schema.tables WHERE table_schema = @schema", connection);
                cmd.Parameters.AddWithValue("@schema", database);
                using (var reader = cmd.ExecuteReader())
                    while (reader.Read())
                        tables.Add(reader.GetValue<string>(0));
            }
            return tables;
        }
    }
}
