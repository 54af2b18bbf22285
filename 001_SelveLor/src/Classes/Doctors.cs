/*
 * Maps Doctors objects to rows of a MySQL table with an auto-increment key and three text columns,
 * building each statement by string concatenation with values passed through Sql. Every method
 * writes its text into the shared static command MySQLClass.cmd1 and runs it at once, so calls
 * must not overlap, and a reader from RetreiveDoctorID or AllDoctors must be closed before the
 * next query runs. Writes are passed to Functions.SaveLogQueries only after they succeed, and only
 * while Vars.SaveQueries is set.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;

using SelveLor.Classes.Database;
using SelveLor.Global;

namespace SelveLor.Classes
{
    public class Doctors
    {
        /// <summary>
        /// Auto-increment key; insert replaces it with the value the database generated.
        /// </summary>
        public long DoctorId { get; set; }
        public string DoctorString { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// insert lists its values in this column order, and AllDoctors reads by these positions,
        /// so adding or moving a column means changing both.
        /// </summary>
        public static string StrQuery = @"CREATE TABLE IF NOT EXISTS Doctors (
DoctorId BIGINT AUTO_INCREMENT,
DoctorString VARCHAR(200),
Email VARCHAR(100),
Mobile VARCHAR(100),
PRIMARY KEY(DoctorId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        public Doctors()
        {
            DoctorString = "";
            Email = "";
            Mobile = "";
        }
        /// <summary>
        /// Null becomes an empty string, so a null field is stored as '' rather than NULL; other
        /// text goes through MySqlHelper.EscapeString before it is placed between single quotes.
        /// </summary>
        private static string Sql(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// Returns false when the insert fails; DoctorId then stays 0.
        /// </summary>
        public bool insert()
        {
            try
            {
                // The leading null lets AUTO_INCREMENT choose the key; the other values are
                // matched to columns by position.
                MySQLClass.cmd1.CommandText = "INSERT INTO doctors VALUES (null, '" + Sql(DoctorString) + "','" + Sql(Email) + "','" + Sql(Mobile) + "');";
                // Both statements run in one ExecuteScalar call; the INSERT returns no result set,
                // so the scalar is the id that this insert generated on this connection.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                DoctorId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE doctors SET " +
@" DoctorString = '" + Sql(DoctorString) + "', " +
@" Email = '" + Sql(Email) + "', " +
@" Mobile = '" + Sql(Mobile) + "' " +
" WHERE DoctorId = '" + DoctorId.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }
        public static void DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE doctors;";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            {

            }
        }
        public static void DeleteById(string Id)
        {
            try
            {
                // Id arrives as text and is escaped and quoted; MySQL converts it when comparing
                // it with the numeric key.
                MySQLClass.cmd1.CommandText = "DELETE FROM doctors WHERE DoctorId = '" + Sql(Id) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);
            }
            catch
            {

            }
        }
        /// <summary>
        /// Returns the DoctorString of the doctor with the given id, or an empty string when no row
        /// matches or reading fails; an error thrown by ExecuteReader itself is not caught and
        /// reaches the caller.
        /// </summary>
        public static string RetreiveDoctorID(string docid)
        {
            MySQLClass.cmd1.CommandText = "Select doctorstring FROM doctors WHERE doctorid = '" + Sql(docid) + "' LIMIT 1;";
            var reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (reader.Read())
                    return reader.GetValue<string>(0);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every path, including the early return, so the reader is closed before
                // the shared command runs again.
                reader.Close();
            }
            return "";
        }
        public static List<Doctors> AllDoctors()
        {
            List<Doctors> TmpList = new List<Doctors>();
            // Rows come back in key order; an empty table gives an empty list.
            MySQLClass.cmd1.CommandText = " SELECT * FROM doctors order by DoctorId;";
            MySql.Data.MySqlClient.MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            while (reader.Read())
            {
                Doctors tmpObj = new Doctors();
                // Columns are read by position and match the CREATE TABLE order.
                tmpObj.DoctorId = reader.GetInt64(0);
                tmpObj.DoctorString = reader.GetValue<string>(1);
                tmpObj.Email = reader.GetValue<string>(2);
                tmpObj.Mobile = reader.GetValue<string>(3);
                TmpList.Add(tmpObj);
            }
            reader.Close();
            return TmpList;
        }
    }
}
