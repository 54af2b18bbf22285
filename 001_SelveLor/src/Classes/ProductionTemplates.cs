/*
 * Stores production templates as rows of productiontemplates: all rows sharing one TempString form
 * a template, and each row pairs an item id with a quantity kept as text. Instance methods insert,
 * update, delete or reload one row through the shared command Database.MySQLClass.cmd1, and static
 * methods list the distinct template names or the rows of one name. Because the command is shared,
 * each call replaces its text and parameters, and readers are closed before the method returns.
 */
using System;
using System.Collections.Generic;
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using SelveLor.Global;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    public class ProductionTemplates
    {
        public long Id { get; set; }
        public string TempString { get; set; }
        public string theitemid { get; set; }
        public string Quantity { get; set; }

        public ProductionTemplates()
        {
            TempString = "";
            theitemid = "";
            // Quantity is held as text, so callers must convert it before doing arithmetic.
            Quantity = "0";
        }
        //INSERT
        public bool insert()
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = " INSERT INTO productiontemplates (TempString,theitemid,Quantity) VALUES (?TempString, ?theitemid, ?Quantity);";
                // ExecuteScalar returns the LAST_INSERT_ID value of the second statement, which
                // gives the new row's key as Id.
                Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?TempString", this.TempString));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theitemid", this.theitemid));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Quantity", this.Quantity));
                this.Id = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {

            }
            // Reached only after a MySqlException; other exception types propagate.
            return false;
        }

        //Update
        public bool update()
        {
            try
            {
                // Matches by Id alone and returns true even when no row has that Id.
                Database.MySQLClass.cmd1.CommandText = " UPDATE productiontemplates SET "
                + " TempString = ?TempString, "
                + " theitemid = ?theitemid, "
                + " Quantity = ?Quantity "
                + " WHERE Id = '" + this.Id.ToString() + "';";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?TempString", this.TempString));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theitemid", this.theitemid));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Quantity", this.Quantity));
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        public bool delete()
        {
            try
            {
                // Both Id and theitemid must match, so a row whose item id differs in the database
                // from this object's value is not removed, yet the call still returns true.
                Database.MySQLClass.cmd1.CommandText = " DELETE FROM productiontemplates "
                        + " WHERE Id = '" + this.Id.ToString() + "' AND theitemid = ?theitemid;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theitemid", this.theitemid));
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        /// <summary>
        /// Loads one row by Id into this object; with no match, the fields keep their values.
        /// Positions 1 to 3 must stay TempString, theitemid, Quantity.
        /// </summary>
        public void retreiveTanks(long ID)
        {
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM productiontemplates WHERE Id = ?ID LIMIT 1;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            MySqlDataReader reader = Database.MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
            {
                this.Id = ID;
                this.TempString = reader.GetValue<string>(1);
                this.theitemid = reader.GetValue<string>(2);
                this.Quantity = reader.GetValue<string>(3);
            }
            reader.Close();
        }
        
        /// <summary>
        /// Returns every row of the template named TempName, one per item; an unknown name gives an
        /// empty list, and an error while reading returns the rows read so far.
        /// </summary>
        public static List<ProductionTemplates> liProductionTemplates(string TempName)
        {
            List<ProductionTemplates> results = new List<ProductionTemplates>();
            ProductionTemplates temp = null;
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM productiontemplates WHERE TempString = ?TempName; ";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?TempName", TempName));
            MySqlDataReader reader = null;
            try
            {
                reader = Database.MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    temp = new ProductionTemplates();
                    temp.Id = reader.GetInt64(0);
                    temp.TempString = reader.GetValue<string>(1);
                    temp.theitemid = reader.GetValue<string>(2);
                    temp.Quantity = reader.GetValue<string>(3);
                    results.Add(temp);
                }
            }
            catch
            {

            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }


            return results;
        }


        /// <summary>
        /// Lists each template name once, for choosing a name to pass to liProductionTemplates; the
        /// query uses no parameters.
        /// </summary>
        public static List<string> liProductionTemplatesString()
        {
            List<string> results = new List<string>();
            Database.MySQLClass.cmd1.CommandText = "SELECT DISTINCT TempString FROM productiontemplates; ";
            MySqlDataReader reader = null;
            try
            {
                reader = Database.MySQLClass.cmd1.ExecuteReader();
                while (reader.Read())
                {
                    results.Add(reader.GetValue<string>(0));
                }
            }
            catch
            {

            }
            finally
            {
                // Closing in finally runs even after an error, so the shared connection can take
                // the next command.
                if (reader != null)
                    reader.Close();
            }


            return results;
        }
    }
}
