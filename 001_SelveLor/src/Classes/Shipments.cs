/*
 * Keeps shipment records (a description string, a note and a status text) in the Shipments table,
 * one object per row. Insert and Update write through the shared MySQLClass.cmd1 with the text
 * fields as parameters. RetreiveShipmentID looks up one shipment's description, and AllShipments
 * loads every row, optionally through a caller's command.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class Shipments
    {
        /// <summary>
        /// Column order here matches the ordinals 0 to 3 read in AllShipments.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS Shipments (Id BIGINT AUTO_INCREMENT,ShipmentString VARCHAR(200),Note TEXT,Status VARCHAR(200),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        
        public long Id { get; set; }

        public string ShipmentString { get; set; }

        public string Note { get; set; }

        public string Status { get; set; }

        /// <summary>
        /// Text fields start as empty strings rather than null, so an unedited object inserts empty
        /// values.
        /// </summary>
        public Shipments()
        {
            ShipmentString = "";
            Note = "";
            Status = "";
        }

        public void Insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ShipmentString", ShipmentString);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                MySQLClass.cmd1.Parameters.AddWithValue("@Status", Status);
                MySQLClass.cmd1.CommandText = "INSERT INTO Shipments (ShipmentString,Note,Status) VALUES (@ShipmentString,@Note,@Status);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                // LAST_INSERT_ID from the appended SELECT becomes Id. If a MySqlException is
                // caught, Id keeps its earlier value.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
            }
            catch (MySqlException ex) { }
        }

        public bool Update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ShipmentString", ShipmentString);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note);
                MySQLClass.cmd1.Parameters.AddWithValue("@Status", Status);
                // The row is selected by Id, so the object must already hold a saved Id for this
                // to change anything.
                MySQLClass.cmd1.CommandText = " UPDATE Shipments SET " +
                                              " ShipmentString = @ShipmentString, " +
                                              " Note = @Note, " +
                                              " Status = @Status " +
                                              " WHERE Id = '" + Id + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                
                return false;
            }
        }

        public static void DeleteAll()
        {
            try
            {
                // Removes every shipment and restarts the Id counter.
                MySQLClass.cmd1.CommandText = "TRUNCATE TABLE Shipments;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// Returns false on any exception; a missing id still returns true, since deleting zero
        /// rows is not an error.
        /// </summary>
        public static bool DeleteById(string Id)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
                MySQLClass.cmd1.CommandText =
                    "DELETE FROM Shipments WHERE Id = @Id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {return false;}
        }

        /// <summary>
        /// Returns the ShipmentString of the shipment with this id, or "" when no row matches or
        /// the read fails. The query runs outside the try, so errors executing it reach the caller.
        /// </summary>
        public static string RetreiveShipmentID(string id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@id", id);
            MySQLClass.cmd1.CommandText = "Select ShipmentString FROM Shipments WHERE Id = @id LIMIT 1;";
            MySqlDataReader dataReader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (dataReader.Read())
                    return dataReader.GetValue<string>(0);
            }
            catch
            {
            }
            finally
            {
                // Runs on every path so the shared connection is free for the next command.
                dataReader.Close();
            }
            return "";
        }


        /// <summary>
        /// Loads all shipments in Id order. When cmd1 is null the shared command is used.
        /// </summary>
        public static List<Shipments> AllShipments(MySqlCommand cmd1 = null)
        {
            if(cmd1 == null) cmd1 = MySQLClass.cmd1;
            List<Shipments> Ords = new List<Shipments>();
            cmd1.CommandText = " SELECT * FROM Shipments ORDER BY Id;";
            MySqlDataReader dataReader = cmd1.ExecuteReader();
            while (dataReader.Read())
            {
                Shipments ord = new Shipments();
                ord.Id = dataReader.GetInt64(0);
                ord.ShipmentString = dataReader.GetValue<string>(1);
                ord.Note = dataReader.GetValue<string>(2);
                ord.Status = dataReader.GetValue<string>(3);

                Ords.Add(ord);
            }
            dataReader.Close();
            return Ords;
        }
    }
}
