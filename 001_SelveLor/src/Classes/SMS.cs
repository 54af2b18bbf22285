/*
 * Manages message templates in the SMS table, each with a title, text and form value. It can add,
 * change, remove and list them. insert stores the generated Id on the object, and update and
 * delete then find the row by that Id. The text fields always go through parameters. Write methods
 * return false on MySqlException, while GetSMS lets errors propagate. All of it uses the shared
 * MySQLClass.cmd1 command.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using System;

namespace SelveLor.Classes
{
    public class SMS
    {
        public long Id { get; set; }
        public string SMSTitle { get; set; }
        public string SMSText { get; set; }
        public string SMSForm { get; set; }


        public SMS()
        {
            SMSTitle = "";
            SMSText = "";
            SMSForm = "";
        }
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO SMS (SMSTitle,SMSText,SMSForm) VALUES " +
                                              "(?SMSTitle,?SMSText,?SMSForm);";
                // ExecuteScalar reads this second statement's result, so Id receives the key
                // generated for the new row.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?SMSTitle", SMSTitle);
                MySQLClass.cmd1.Parameters.AddWithValue("?SMSText", SMSText);
                MySQLClass.cmd1.Parameters.AddWithValue("?SMSForm", SMSForm);
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                // Every text column is rewritten from the object, so fields left empty overwrite
                // the stored values.
                MySQLClass.cmd1.CommandText = " UPDATE SMS " + " SET " + " SMSTitle = ?SMSTitle, " + " " +
                                              "SMSText = ?SMSText, " + " " +
                                              "SMSForm = ?SMSForm" + " WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?SMSTitle", SMSTitle);
                MySQLClass.cmd1.Parameters.AddWithValue("?SMSText", SMSText);
                MySQLClass.cmd1.Parameters.AddWithValue("?SMSForm", SMSForm);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public bool delete()
        {
            try
            {
                // Only Id selects the row. An object that was never inserted or loaded still has
                // its default Id.
                MySQLClass.cmd1.CommandText = " DELETE FROM SMS " + " WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        public static List<SMS> GetSMS()
        {
            // No parameters are referenced here, so parameters left over from earlier calls on
            // cmd1 do not affect the query.
            MySQLClass.cmd1.CommandText = "SELECT id,SMSTitle " + ",SMSText" + ",SMSForm " +
                                          " FROM SMS " + " ORDER BY id;";

            List<SMS> mAD = new List<SMS>();
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();

            // Each row becomes a new SMS object, read by position in the order given in the
            // SELECT.
            while (reader.Read())
            {
                SMS msg = new SMS();
                msg.Id = reader.GetInt64(0);
                msg.SMSTitle = reader.GetValue<string>(1);
                msg.SMSText = reader.GetValue<string>(2);
                msg.SMSForm = reader.GetValue<string>(3);
                mAD.Add(msg);
            }
            reader.Close();

            return mAD;
        }
    }
}
