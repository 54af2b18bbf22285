/*
 * Writes component rows. One parameter binder serves both insert and update, and delete only sets
 * isActive and saves. The listing collects the active ids first and then loads each one through
 * staticRetreiveComponents.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public partial class TComponents
    {
        public TComponents()
        {
            TComponentString = "";
            isActive = 'Y';
        }

        private void AddParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
            MySQLClass.cmd1.Parameters.AddWithValue("@ReportId", ReportId);
            MySQLClass.cmd1.Parameters.AddWithValue("@TComponentString", TComponentString ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
        }

        public bool insert()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "INSERT INTO tcomponents (ReportId,TComponentString,isActive) VALUES (@ReportId,@TComponentString,@isActive);SELECT LAST_INSERT_ID();";
                // Id is INT in the table, hence ToInt32 on the value that LAST_INSERT_ID() returns
                // in the same batch.
                Id = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                // Only MySqlException becomes false; any other exception reaches the caller.
                return false;
            }
        }

        public bool update()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "UPDATE tcomponents SET ReportId = @ReportId, TComponentString = @TComponentString, isActive = @isActive WHERE Id = @Id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Marks the component deleted (isActive 'N'); the results that name it stay.
        /// </summary>
        public bool delete()
        {
            // The flag changes before the save, so the object reads 'N' even when update returns
            // false.
            isActive = 'N';
            return update();
        }

        /// <summary>
        /// The active components of the report definition, in the order they were added.
        /// </summary>
        public static List<TComponents> AllComponents(string reportId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@ReportId", reportId);
            MySQLClass.cmd1.CommandText = "SELECT Id FROM tcomponents WHERE ReportId = @ReportId AND isActive = 'Y' ORDER BY Id;";
            var ids = new List<int>();
            // The ids are collected and the reader is closed before any component loads.
            // staticRetreiveComponents opens a new reader on the same cmd1, and a connection
            // allows only one open reader at a time.
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
                while (reader.Read())
                    ids.Add(reader.GetValue<int>(0));
            // ConvertAll keeps the Id order; a row that no longer exists by then comes back as a
            // null entry.
            return ids.ConvertAll(staticRetreiveComponents);
        }
    }
}
