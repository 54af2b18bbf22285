/*
 * Saves an Android profile to the androidprofiles table, storing its users as one comma-joined
 * text of ids. GetUsers fills the users from such a text. Insert and Update write them back
 * through the shared MySQLClass.cmd1.
 */
using System;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class AndroidProfiles
    {
        /// <summary>Adds the users of a list of ids separated by commas ("3,7,12").</summary>
        public void GetUsers(string users)
        {
            // A null list is read as empty, and its single empty piece then fails to parse and
            // adds nothing.
            foreach (string id in (users ?? "").Split(','))
            {
                int userId;
                // Pieces that aren't whole numbers are skipped, and so are ids already present, so
                // "3, 7,x,3" adds 3 and 7 once each.
                if (int.TryParse(id.Trim(), out userId) && !Users.Contains(userId)) Users.Add(userId);
            }
        }

        public bool Insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ProfileString", ProfileString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@users", string.Join(",", Users));
                MySQLClass.cmd1.CommandText = "INSERT INTO androidprofiles (ProfileString,users) VALUES (@ProfileString,@users);SELECT LAST_INSERT_ID();";
                // The second statement returns the new row's id, which is kept in ProfileID as
                // text.
                ProfileID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar()).ToString();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ProfileID", ProfileID ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ProfileString", ProfileString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@users", string.Join(",", Users));
                MySQLClass.cmd1.CommandText = "UPDATE androidprofiles SET ProfileString = @ProfileString, users = @users WHERE ProfileID = @ProfileID;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
    }
}
