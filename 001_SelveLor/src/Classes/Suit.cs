/*
 * Saves suit records to the suit table and reads them back, running everything through the shared
 * command MySQLClass.cmd1. insert stores the generated key in ID, which update and delete use to
 * find the row. updateSuitStatus, getPic and GetDescription look rows up by the SuitId string
 * instead. CountSuits and AllSuits treat status "3" as no status filter, so they cover every
 * status. Dates are sent as text in GlobalVars.DateTimeFormat and read back with GetDateTime.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SelveLor.Welcome.Globals;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Suit
    {
        /// <summary>
        /// Generated database key; update and delete match on it.
        /// </summary>
        public long ID { get; set; }
        public string SuitId { get; set; }
        /// <summary>
        /// Holds several picture entries joined with GlobalVars.SEP; getPic splits them apart.
        /// </summary>
        public string Pic { get; set; }
        public DateTime ReserveDate { get; set; }
        public string Cmb_Type { get; set; }
        public string Cmb_Status { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }


        public Suit()
        {
            // "-1" is the unselected value for both type and status until the caller sets them.
            Cmb_Type = "-1";
            Cmb_Status = "-1";
            SuitId = Description = Pic = Code = "";
            // A new suit is dated GlobalVars.NowDate unless the caller changes it.
            ReserveDate = GlobalVars.NowDate;
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO suit (SuitId,Pic,ReserveDate,Cmb_Type,Cmb_Status,Code,Description) VALUES (" +
                                              "@SuitId, " +
                                              "@Pic, " +
                                              "@ReserveDate, " +
                                              "@Cmb_Type, " +
                                              "@Cmb_Status, " +
                                              "@Code, " +
                                              "@Description);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@SuitId", SuitId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Pic", Pic ?? "");
                // The date goes to the server as text in GlobalVars.DateTimeFormat, so the column
                // must accept that layout.
                MySQLClass.cmd1.Parameters.AddWithValue("@ReserveDate", ReserveDate.ToString(GlobalVars.DateTimeFormat));
                MySQLClass.cmd1.Parameters.AddWithValue("@Cmb_Type", Cmb_Type ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Cmb_Status", Cmb_Status ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Code", Code ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Description", Description ?? "");
                // As in Places, the INSERT returns no result set, so ExecuteScalar yields
                // LAST_INSERT_ID(), which becomes ID.
                ID = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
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
                // Every column is overwritten from the object, including SuitId; the row is found
                // only by ID.
                MySQLClass.cmd1.CommandText = " UPDATE suit SET " +
                                              "  SuitId = @SuitId, " +
                                              "  Pic = @Pic, " +
                                              "  ReserveDate = @ReserveDate, " +
                                              "  Cmb_Type = @Cmb_Type, " +
                                              "  Cmb_Status = @Cmb_Status, " +
                                              "  Code = @Code, " +
                                              "  Description = @Description " +
                                              " WHERE ID = '" + ID + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@SuitId", SuitId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Pic", Pic ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@ReserveDate", ReserveDate.ToString(GlobalVars.DateTimeFormat));
                MySQLClass.cmd1.Parameters.AddWithValue("@Cmb_Type", Cmb_Type ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Cmb_Status", Cmb_Status ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Code", Code ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Description", Description ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Matches on SuitId rather than ID, so every row sharing that SuitId gets the new status,
        /// and it returns true even when none match.
        /// </summary>
        public static bool updateSuitStatus(string SuitId, string StatusId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE suit SET " +
                                              "  Cmb_Status = @StatusId " +
                                              " WHERE SuitId = @SuitId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@StatusId", StatusId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@SuitId", SuitId ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Unlike Places, this removes the row from the table.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM suit WHERE ID = '" + ID + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// With no matching row the result is two empty strings. Otherwise Split decides the
        /// length, so a Pic with three SEP-separated parts gives three elements.
        /// </summary>
        public static string[] getPic(string SuitId)
        {
            string[] final = new string[2]{"",""};
            MySQLClass.cmd1.CommandText = "SELECT Pic FROM suit where SuitId = @SuitId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@SuitId", SuitId ?? "");
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            if (dr.Read())
            {
                final = ((dr["Pic"] as string).Split(GlobalVars.SEP));
            }
            dr.Close();
            return final;
        }

        /// <summary>
        /// Status "3" leaves out the WHERE and counts every row. Any other value filters on it, for
        /// example "1" gives COUNT over Cmb_Status = '1'. The count comes back as a string, or ""
        /// if no row is read.
        /// </summary>
        public static string CountSuits(string StatusID = "0")
        {
            MySqlDataReader dr;
            string final = "";
            MySQLClass.cmd1.CommandText = "SELECT Count(ID) FROM suit " +
                                          (StatusID.Equals("3") ? "" : "WHERE Cmb_Status = @StatusID") +
                                          ";";
            MySQLClass.cmd1.Parameters.Clear();
            // The parameter is bound even when the "3" branch leaves it out of the statement.
            MySQLClass.cmd1.Parameters.AddWithValue("@StatusID", StatusID);
            dr = MySQLClass.cmd1.ExecuteReader();
            if (dr.Read())
            {
                final = dr.GetValue<string>(0);
            }
            dr.Close();
            return final;
        }

        /// <summary>
        /// The argument is compared with the SuitId column despite its name; the first matching
        /// row's Description is returned, or "" when none match.
        /// </summary>
        public static string GetDescription(string StatusID = "")
        {
            MySqlDataReader dr;
            string final = "";
            MySQLClass.cmd1.CommandText = "SELECT Description FROM suit WHERE SuitId = @SuitId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@SuitId", StatusID ?? "");
            dr = MySQLClass.cmd1.ExecuteReader();
            if (dr.Read())
            {
                final = dr.GetValue<string>(0);
            }
            dr.Close();
            return final;
        }

        public static List<Suit> AllSuits(string StatusID = "0", string SuitId = "")
        {
            List<Suit> suits = new List<Suit>();
            MySQLClass.cmd1.CommandText = "SELECT * FROM suit " + (StatusID.Equals("3") ? "" : "WHERE Cmb_Status = @StatusID") + (SuitId.Equals("") ? "" : (StatusID.Equals("3") ? "WHERE" : " AND") + " SuitId = @SuitId") + " Order By Id;";
            MySQLClass.cmd1.Parameters.Clear();
            // Both parameters are bound every time; MySQL ignores those the chosen text does not
            // use.
            MySQLClass.cmd1.Parameters.AddWithValue("@StatusID", StatusID);
            MySQLClass.cmd1.Parameters.AddWithValue("@SuitId", SuitId);
            MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
            while (dr.Read())
            {
                Suit suit = new Suit();
                suit.ID = dr.GetInt64(dr.GetOrdinal("ID"));
                suit.SuitId = dr["SuitId"] as string;
                suit.Pic = dr["Pic"] as string;
                // GetDateTime needs a non-NULL ReserveDate in every returned row.
                suit.ReserveDate = dr.GetDateTime(dr.GetOrdinal("ReserveDate"));
                suit.Cmb_Type = dr["Cmb_Type"] as string;
                suit.Cmb_Status = dr["Cmb_Status"] as string;
                suit.Code = dr["Code"] as string;
                suit.Description = dr["Description"] as string;
                suits.Add(suit);
            }
            dr.Close();
            return suits;
        }
    }
}
