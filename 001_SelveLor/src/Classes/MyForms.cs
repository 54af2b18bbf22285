/*
 * Stores string pairs, a FormString and a Formtext keyed by an integer id, in the myforms table
 * through the shared command Classes.Database.MySQLClass.cmd1. The writing paths clear the
 * command's parameters and rebind them by name before running, because the same command object
 * carries every call's text and parameters. Inserting copies the generated id back into the
 * object, and update then finds the row by that id. Deletion instead goes by FormString. Reading
 * builds fresh objects from every row.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class MyForms
    {
        public Int32 id { get; set; }
        public string FormString { get; set; }
        public string Formtext { get; set; }

        public MyForms()
        { }
        public MyForms(string FormString, string Formtext)
        {
            this.FormString = FormString;
            this.Formtext = Formtext;
        }
        public bool insert()
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " INSERT INTO myforms (FormString,Formtext) VALUES (?formString, ?formText);";
                // The appended SELECT is the batch's only result, so ExecuteScalar returns the new
                // id; an id above Int32.MaxValue makes Convert.ToInt32 throw OverflowException,
                // which this catch does not take.
                Classes.Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("formString", this.FormString);
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("formText", this.Formtext);
                this.id = Convert.ToInt32(Classes.Database.MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Runs the same batch as insert, but a MySqlException is swallowed without any result, so
        /// a caller can only see success through id having changed.
        /// </summary>
        public async Task InsertAsync()
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " INSERT INTO myforms (FormString,Formtext) VALUES (?formString, ?formText);";
                Classes.Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("formString", this.FormString);
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("formText", this.Formtext);
                this.id = Convert.ToInt32(await Classes.Database.MySQLClass.cmd1.ExecuteScalarAsync());
            }
            catch (MySqlException)
            {
            }
        }
        public bool update()
        {
            try
            {
                // The statement writes these two values into the row of myforms whose id matches
                // this object's id.
                Classes.Database.MySQLClass.cmd1.CommandText = " UPDATE myforms SET " +
                    " FormString = ?formString, " +
                    " Formtext = ?formText" +
                    " WHERE id = ?id;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                // Parameters bind by name, so the order they are added in need not follow the SQL.
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("id", id);
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("formString", FormString);
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("formText", Formtext);

                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }
        /// <summary>
        /// Removes every row whose FormString equals this object's, so duplicates all go at once;
        /// id plays no part.
        /// </summary>
        public bool DeletebyString()
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "Delete From myforms where FormString = ?formString;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.AddWithValue("formString", FormString);
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }



        /// <summary>
        /// No try here: a query failure reaches the caller. Columns are read by position as id,
        /// FormString and Formtext.
        /// </summary>
        public static List<MyForms> AllMyForm()
        {
            var MyFromList = new List<MyForms>();
            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM myforms;";
            MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                var myform = new MyForms();
                myform.id = Reader.GetInt32(0);
                myform.FormString = Reader.GetValue<string>(1);
                myform.Formtext = Reader.GetValue<string>(2);
                MyFromList.Add(myform);
            }
            // The reader is closed before returning so cmd1's connection can run the next command.
            Reader.Close();

            return MyFromList;


        }
    }
}
