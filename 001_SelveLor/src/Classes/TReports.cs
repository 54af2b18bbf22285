/*
 * Maps lab report definitions to the treports table, and holds the columns and single-row lookup
 * of the TComponents partial class. Insert, update and the soft delete share one parameter binder
 * on MySQLClass.cmd1. Insert reads back the new Id, delete sets isActive to 'N' and saves through
 * update, and AllReport lists definitions by that flag. staticRetreiveComponents loads one
 * component row and is called by TComponents.AllComponents for each id it finds.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A lab report definition (table treports); its results are the AccountsReports rows of each
    /// account and its parts the TComponents rows. isActive 'N' hides a deleted definition.
    /// </summary>
    public class TReports
    {
        public long Id { get; set; }
        public string TReportString { get; set; }
        public string TReportDesc { get; set; }
        public char isActive { get; set; }

        /// <summary>
        /// Creates the table when it is missing; Id is BIGINT here, while TComponents uses INT.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS TReports (Id BIGINT AUTO_INCREMENT,TReportString VARCHAR(100),TReportDesc VARCHAR(300),isActive VARCHAR(1),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        public TReports()
        {
            TReportString = TReportDesc = "";
            isActive = 'Y';
        }

        private void AddParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
            MySQLClass.cmd1.Parameters.AddWithValue("@TReportString", TReportString ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@TReportDesc", TReportDesc ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
        }

        public bool insert()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "INSERT INTO treports (TReportString,TReportDesc,isActive) VALUES (@TReportString,@TReportDesc,@isActive);SELECT LAST_INSERT_ID();";
                // The insert and SELECT LAST_INSERT_ID() run as one batch, so ExecuteScalar
                // returns the id that this insert got on this connection.
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                // A failed insert leaves Id unchanged; exceptions other than MySqlException
                // propagate.
                return false;
            }
        }

        public bool update()
        {
            try
            {
                AddParameters();
                // Rewrites every column of the row with this Id. The affected count is not
                // checked, so an Id that matches no row still returns true.
                MySQLClass.cmd1.CommandText = "UPDATE treports SET TReportString = @TReportString, TReportDesc = @TReportDesc, isActive = @isActive WHERE Id = @Id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Marks the definition deleted (isActive 'N'); its rows stay.
        /// </summary>
        public bool delete()
        {
            // Because the flag is set first and update is reused, the whole row is written back,
            // including any other unsaved edits on the object.
            isActive = 'N';
            return update();
        }

        /// <summary>
        /// All definitions when all is true, else those whose isActive is active.
        /// </summary>
        public static List<TReports> AllReport(bool all, char active = 'Y')
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@isActive", active.ToString());
            // @isActive is bound either way but is used only when all is false. AllReport(true)
            // lists every row, AllReport(false) only rows marked 'Y', and AllReport(false, 'N')
            // only deleted ones.
            MySQLClass.cmd1.CommandText = "SELECT Id,TReportString,TReportDesc,isActive FROM treports" + (all ? "" : " WHERE isActive = @isActive") + " ORDER BY Id;";
            List<TReports> list = new List<TReports>();
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                while (reader.Read())
                    list.Add(new TReports
                    {
                        Id = reader.GetValue<long>(0),
                        TReportString = reader.GetValue<string>(1),
                        TReportDesc = reader.GetValue<string>(2),
                        isActive = (reader.GetValue<string>(3) ?? "Y").Length > 0 ? reader.GetValue<string>(3)[0] : 'Y'
                    });
            }
            return list;
        }
    }

    /// <summary>
    /// One component (a measured value) of a lab report definition (table tcomponents).
    /// </summary>
    public partial class TComponents
    {
        public int Id { get; set; }
        /// <summary>
        /// AllComponents selects by this column, so it ties each component to one TReports Id.
        /// </summary>
        public long ReportId { get; set; }
        public string TComponentString { get; set; }
        public char isActive { get; set; }

        /// <summary>
        /// Creates the components table when it is missing; its Id is INT, which is why the C# Id
        /// is int.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS TComponents (Id INT AUTO_INCREMENT,ReportId BIGINT,TComponentString VARCHAR(100),isActive VARCHAR(1),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

        /// <summary>
        /// The component with this id, or null.
        /// </summary>
        public static TComponents staticRetreiveComponents(int id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", id);
            MySQLClass.cmd1.CommandText = "SELECT Id,ReportId,TComponentString,isActive FROM tcomponents WHERE Id = @Id;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                // When no row has this id the method returns null, and the using block still
                // disposes the reader on that path.
                if (!reader.Read()) return null;
                // An empty or NULL isActive is read as 'Y', so such rows count as active.
                string active = reader.GetValue<string>(3);
                return new TComponents
                {
                    Id = reader.GetValue<int>(0),
                    ReportId = reader.GetValue<long>(1),
                    TComponentString = reader.GetValue<string>(2),
                    isActive = string.IsNullOrEmpty(active) ? 'Y' : active[0]
                };
            }
        }
    }
}
