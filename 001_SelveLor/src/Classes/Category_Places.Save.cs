/*
 * Writes a category-place privilege row through the shared MySQLClass.cmd1. Parameters binds the
 * fields before either statement, and each write returns false on a MySqlException.
 */
using System;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class Category_Places
    {
        private void Parameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
            MySQLClass.cmd1.Parameters.AddWithValue("@Cat_user", Cat_user);
            MySQLClass.cmd1.Parameters.AddWithValue("@PlaceId", PlaceId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@Privilege", Privilege ?? "");
        }

        public bool insert()
        {
            try
            {
                Parameters();
                MySQLClass.cmd1.CommandText = "INSERT INTO category_places (Cat_user,PlaceId,Privilege) VALUES (@Cat_user,@PlaceId,@Privilege);SELECT LAST_INSERT_ID();";
                // The new id from LAST_INSERT_ID is kept, so a later update hits this row.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool update()
        {
            try
            {
                Parameters();
                MySQLClass.cmd1.CommandText = "UPDATE category_places SET Cat_user = @Cat_user, PlaceId = @PlaceId, Privilege = @Privilege WHERE Id = @Id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
    }
}
