/*
 * Stores and reads rows of the abbreviations table, each keyed by a FormString and an Abbreviation
 * and holding a Description, through the shared command MySQLClass.cmd1. Every method overwrites
 * that command's text and parameters before running it, so one call's result must be used before
 * the next call starts. The write methods return false instead of throwing on a MySqlException,
 * and InsertAsync does so on any exception. The lookup lets errors propagate.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Abbreviations
    {
        public Int64 Id { get; set; }
        public string FormString { get; set; }
        public string Abbreviation { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Starts the three text fields as empty strings; Id stays 0 until insert or InsertAsync
        /// sets it.
        /// </summary>
        public Abbreviations()
        {
            FormString = "";
            Abbreviation = "";
            Description = "";
        }

        public Abbreviations(string FormString, string Abbreviation, string Description)
        {
            this.FormString = FormString;
            this.Abbreviation = Abbreviation;
            this.Description = Description;
        }

        public Boolean insert()
        {
            try
            {
                // The INSERT returns no result set, so ExecuteScalar reads the value from the
                // SELECT LAST_INSERT_ID() that follows, which is the generated key of the row just
                // added.
                MySQLClass.cmd1.CommandText = "INSERT INTO abbreviations (FormString,Abbreviation,Description) VALUES (?FormString,?Abbreviation,?Description);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?FormString", FormString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Abbreviation", Abbreviation ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Description", Description ?? "");
                // Id gets the new key, which delete later needs; after a MySqlException Id keeps
                // its earlier value.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the same statements as insert, awaited, but this catch has no exception type, so
        /// any failure returns false.
        /// </summary>
        public async Task<Boolean> InsertAsync()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO abbreviations (FormString,Abbreviation,Description) VALUES (?FormString,?Abbreviation,?Description);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?FormString", FormString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Abbreviation", Abbreviation ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Description", Description ?? "");
                Id = Convert.ToInt64(await MySQLClass.cmd1.ExecuteScalarAsync());
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the row by the FormString and Abbreviation pair, not by Id, and changes only
        /// Description; it returns true even when no row matched.
        /// </summary>
        public Boolean update()
        {

            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE abbreviations SET " + 
                    " Description = ?Description " 
                    + " WHERE FormString = ?FormString AND Abbreviation = ?Abbreviation ; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Description", Description ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?FormString", FormString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Abbreviation", Abbreviation ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// The parameters shadow the properties, so the bare names are the new values and
        /// this.FormString and this.Abbreviation are the current key. The object's own properties
        /// are not changed afterwards.
        /// </summary>
        public Boolean update(string FormString, string Abbreviation, string Description)
        {

            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE abbreviations SET " +
                    " FormString = ?NewFormString , " +
                    " Abbreviation = ?NewAbbreviation," +
                    "Description = ?Description "
                    + " WHERE FormString = ?OldFormString AND Abbreviation = ?OldAbbreviation ; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?NewFormString", FormString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?NewAbbreviation", Abbreviation ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Description", Description ?? "");
                // For an object holding "Main"/"q", calling update("Main","qt","x") renames the
                // row Main/q to Main/qt.
                MySQLClass.cmd1.Parameters.AddWithValue("?OldFormString", this.FormString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?OldAbbreviation", this.Abbreviation ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Matches on Id, so the object must carry a key from insert or from the caller; with the
        /// default Id of 0 it still returns true.
        /// </summary>
        public Boolean delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM abbreviations " +
                    " WHERE Id = ?Id;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?Id", Id);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Static form that removes every row matching the pair, with no loaded object needed.
        /// </summary>
        public static Boolean deleteByVals(string FormString,string Abbreviation)
        {
            try
            {
                MySQLClass.cmd1.CommandText = " DELETE FROM abbreviations " +
                    " WHERE FormString = ?FormString AND Abbreviation = ?Abbreviation;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?FormString", FormString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("?Abbreviation", Abbreviation ?? "");
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the abbreviations for a form with column titles in the current language;
        /// database errors are not caught here.
        /// </summary>
        public static DataTable GetDTAbbreviations(string FormString)
        {
            // A row applies when the given string starts with its stored FormString: stored
            // "Orders" matches "OrdersEdit", and a stored empty string matches every form. A
            // translated wordstring replaces Description when one exists for the language. Rows
            // sort by length and then alphabetically, so "zz" comes before "abc".
            MySQLClass.cmd1.CommandText = " SELECT Abbreviation as '"+Functions.getLangStr("Abbreviation", "")+"',IFNULL(wordstring,Description) as '"+Functions.getLangStr("Description","")+"' "+
                " FROM abbreviations " +
                " LEFT JOIN words on Description = wordid and langid = ?LangId "+
                " WHERE ?FormString Like Concat(FormString,'%') " +
                " ORDER BY LENGTH(Abbreviation), " +
                " Abbreviation;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?LangId", GlobalVars.lang);
            MySQLClass.cmd1.Parameters.AddWithValue("?FormString", FormString ?? "");
            DataTable dt = new DataTable();
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            da.Fill(dt);
            return dt;
        }
    }
}
