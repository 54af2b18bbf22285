using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A profile of options for the Android app (table androidprofiles); Users lists the ids of
    /// the users that work with it (stored separated by commas).
    /// </summary>
    public partial class AndroidProfiles
    {
        public string ProfileID { get; set; }
        public string ProfileString { get; set; }
        public List<int> Users { get; set; } = new List<int>();

        private static List<AndroidProfiles> Read(string where, string value, MySqlCommand cmd)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.Parameters.AddWithValue("@value", value ?? "");
            cmd.CommandText = "SELECT ProfileID,ProfileString,users FROM androidprofiles" + where + " ORDER BY ProfileID;";
            List<AndroidProfiles> list = new List<AndroidProfiles>();
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                    {
                    var profile = new AndroidProfiles { ProfileID = reader.GetValue<string>(0), ProfileString = reader.GetValue<string>(1) };
                    profile.GetUsers(reader.GetValue<string>(2));
                    list.Add(profile);
                }
            }
            return list;
        }

        public static List<AndroidProfiles> GetAllProfiles(MySqlCommand cmd = null)
        {
            return Read("", "", cmd);
        }

        public static List<string> GetAllProfilesStrings(MySqlCommand cmd = null)
        {
            return GetAllProfiles(cmd).ConvertAll(p => p.ProfileString);
        }

        /// <summary>
        /// The profile with this id, or null; withUsers keeps its list of users.
        /// </summary>
        public static AndroidProfiles GetProfileById(string id, bool withUsers = true, MySqlCommand cmd = null)
        {
            var list = Read(" WHERE ProfileID = @value", id, cmd);
            if (list.Count == 0) return null;
            if (!withUsers) list[0].Users.Clear();
            return list[0];
        }

        public static AndroidProfiles GetProfile(string name, bool withUsers = true, MySqlCommand cmd = null)
        {
            var list = Read(" WHERE ProfileString = @value", name, cmd);
            if (list.Count == 0) return null;
            if (!withUsers) list[0].Users.Clear();
            return list[0];
        }

        public static string GetProfileString(string id, MySqlCommand cmd = null)
        {
            return GetProfileById(id, false, cmd)?.ProfileString ?? "";
        }

        /// <summary>
        /// "id-name" of each profile that the user works with (all of them when allProfiles).
        /// </summary>
        public static List<string> GetAndroidProfile(int userId, bool allProfiles = false, MySqlCommand cmd = null)
        {
            return GetAllProfiles(cmd).FindAll(p => allProfiles || p.Users.Contains(userId))
                .ConvertAll(p => p.ProfileID + "-" + p.ProfileString);
        }
    }
}
