/*
 * Holds one users' category's privilege on one place and reads every such row of a category
 * through the shared MySQLClass.cmd1.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The privilege of a users' category (Cat_user) on a place (table category_places), as
    /// Category_Account is for an account.
    /// </summary>
    public partial class Category_Places
    {
        public long Id { get; set; }
        public long Cat_user { get; set; }
        public string PlaceId { get; set; }
        public string Privilege { get; set; }

        /// <summary>
        /// Creates the table only when it is missing; PlaceId holds up to 30 characters and
        /// Privilege up to 15.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS Category_Places(Id BIGINT AUTO_INCREMENT,Cat_user BIGINT(20),PlaceId VARCHAR(30),Privilege VARCHAR(15),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// Starts the text fields as empty text rather than null.
        /// </summary>
        public Category_Places()
        {
            PlaceId = "";
            Privilege = "";
        }

        /// <summary>
        /// The place privileges of the users' category catId.
        /// </summary>
        public static List<Category_Places> AllCategoryAccounts(string catId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            // catId is bound as text, with null becoming empty, and compared with the numeric
            // Cat_user column. There is no ORDER BY, so rows come in the server's order, and a
            // database error is not caught.
            MySQLClass.cmd1.Parameters.AddWithValue("@Cat_user", catId ?? "");
            MySQLClass.cmd1.CommandText = "SELECT Id,Cat_user,PlaceId,Privilege FROM category_places WHERE Cat_user = @Cat_user;";
            List<Category_Places> list = new List<Category_Places>();
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new Category_Places { Id = reader.GetValue<long>(0), Cat_user = reader.GetValue<long>(1), PlaceId = reader.GetValue<string>(2), Privilege = reader.GetValue<string>(3) });
            }
            return list;
        }
    }
}
