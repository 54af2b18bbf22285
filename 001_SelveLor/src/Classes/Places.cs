/*
 * Maps rows of the places table to Places objects and back, running every query through the shared
 * command MySQLClass.cmd1. Instance methods write one object's fields: insert stores the new key
 * in AddressId, and update and delete use that key to find the row. Static methods read rows into
 * objects, parallel id/name lists or one joined name string. Each method replaces the command
 * text, so calls must not overlap, and readers are closed before returning so the next command can
 * run. delete only flips isActive to 'N', which hides the row from every read here except the
 * comma-list lookup.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    public class Places
    {
        /// <summary>
        /// Database key; stays 0 until insert or a read fills it.
        /// </summary>
        public int AddressId { get; set; }
        public string AddressString { get; set; }
        public string Privilege { get; set; }
        /// <summary>
        /// One-character flag written as a string; the reads here filter on 'Y'.
        /// </summary>
        public char isActive { get; set; }

        /// <summary>
        /// These defaults let insert write empty strings and an active row.
        /// </summary>
        public Places()
        {
            AddressString = "";
            Privilege = "";
            isActive = 'Y';
        }

        /// <summary>
        /// Privilege stays null and isActive stays the default char; AllPlaces uses this for its
        /// extra leading entry.
        /// </summary>
        public Places(int AddressId, string AddressString)
        {
            this.AddressString = AddressString;
            this.AddressId = AddressId;
        }

        public bool insert()
        {
            try
            {
                // The INSERT returns no result set, so ExecuteScalar yields the value of the
                // following SELECT LAST_INSERT_ID(), the key just generated.
                MySQLClass.cmd1.CommandText = " INSERT INTO places (AddressString,Privilege,isActive) VALUES (@AddressString,@Privilege,@isActive);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // Clearing is needed because cmd1 keeps parameters from whichever method used it
                // last.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AddressString", AddressString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Privilege", Privilege ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                // For example, if the server assigns key 17, AddressId becomes 17 and later update
                // or delete calls target that row.
                AddressId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                // Only MySqlException becomes false; other exceptions reach the caller.
                return false;
            }
        }

        public bool update()
        {
            try
            {
                // The affected-row count is ignored, so an AddressId that matches no row still
                // returns true.
                MySQLClass.cmd1.CommandText = " UPDATE places SET " +
                                              "  AddressString = @AddressString, " +
                                              "  Privilege = @Privilege, " +
                                              "  isActive = @isActive " +
                                              " WHERE AddressId = '" + AddressId + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AddressString", AddressString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Privilege", Privilege ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool delete()
        {
            try
            {
                // Soft delete: the row stays in the table, and the active-only reads here stop
                // returning it.
                MySQLClass.cmd1.CommandText = " UPDATE places SET " +
                                              "  isActive = 'N' " +
                                              " WHERE AddressId = '" + AddressId + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                // The in-memory flag changes only after the statement has run without error.
                isActive = 'N';
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// When no active row matches, the result is a default Places with AddressId 0 and empty
        /// strings rather than null, so callers test AddressId.
        /// </summary>
        public static Places GetPlace(string AddressId)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM places WHERE AddressId = @AddressId AND isActive = 'Y';";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AddressId", AddressId ?? "");
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            Places places = new Places();
            if (dr.Read())
            {
                places.isActive = 'Y';
                places.AddressId = dr.GetInt32(dr.GetOrdinal("AddressId"));
                // 'as string' turns a database NULL into null instead of throwing.
                places.AddressString = dr["AddressString"] as string;
                places.Privilege = dr["Privilege"] as string;
            }
            dr.Close();
            return places;
        }

        /// <summary>
        /// Every exception is swallowed, so a missing row and a failed query both give "".
        /// </summary>
        public static string GetPlaceString(string placeid)
        {
            MySqlDataReader dr = null;
            MySQLClass.cmd1.CommandText = "SELECT AddressString FROM places WHERE AddressId = @AddressId AND isActive = 'Y';";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AddressId", placeid ?? "");
            try
            {
                dr = MySQLClass.cmd1.ExecuteReader();
                if (dr.Read()) return dr.GetValue<string>(0);
            }
            catch
            {
            }
            finally
            {
                if (dr != null) dr.Close();
            }
            return "";
        }

        /// <summary>
        /// With flag set, an entry with AddressId 0 and a fixed label is placed ahead of the
        /// database rows.
        /// </summary>
        public static List<Places> AllPlaces(bool flag = false)
        {
            List<Places> places = new List<Places>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM places WHERE isActive = 'Y';";
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            if(flag)
                places.Add(new Places(0, "الجميع"));
            while (dr.Read())
            {
                Places place = new Places();
                place.isActive = 'Y';
                place.AddressId = dr.GetInt32(dr.GetOrdinal("AddressId"));
                place.AddressString = dr["AddressString"] as string;
                place.Privilege = dr["Privilege"] as string;
                places.Add(place);
            }
            dr.Close();
            return places;
        }

        /// <summary>
        /// Returns two parallel lists, [0] ids and [1] names, where index i in both comes from the
        /// same row.
        /// </summary>
        public static List<string>[] AllPlacesString()
        {
            List<string> x = new List<string>();
            List<string> id = new List<string>();
            MySQLClass.cmd1.CommandText = "SELECT AddressId,AddressString FROM places WHERE isActive = 'Y';";
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                id.Add(dr.GetValue<string>(0));
                x.Add(dr.GetValue<string>(1));
            }
            dr.Close();
            return new List<string>[] { id, x };
        }

        public static string AllPlacesString(string pids)
        {
            string x = "";
            string[] ids = (pids ?? "").Split(',');
            List<string> names = new List<string>();
            MySQLClass.cmd1.Parameters.Clear();
            for (int i = 0; i < ids.Length; i++)
            {
                string name = "@pid" + i;
                names.Add(name);
                // Whitespace is trimmed, then quote marks, then whitespace again, so " '5' "
                // becomes 5.
                MySQLClass.cmd1.Parameters.AddWithValue(name, ids[i].Trim().Trim('\'', '"').Trim());
            }
            MySQLClass.cmd1.CommandText = "SELECT AddressString FROM places WHERE AddressId IN(" + string.Join(",", names) + ");";
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                x = x + dr.GetValue<string>(0) + "//";
            }
            dr.Close();
            // Drops the trailing "//", so names A and B give "A//B"; no rows leaves "".
            if (x != "")
                x = x.Substring(0, x.Length - 2);
            return x;
        }
    }
}
