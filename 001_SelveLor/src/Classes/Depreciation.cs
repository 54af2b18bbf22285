/*
 * Maps a depreciation kind to the depreciation table. Parameters binds the fields for Insert and
 * Update, which return false on a MySqlException, and AllDepreciation reads every row.
 */
using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A kind of depreciation of the assets (table depreciation): its name, year, life in years and
    /// serial.
    /// </summary>
    public class Depreciation
    {
        public int Id { get; set; }
        public string DType { get; set; }
        public string DYear { get; set; }
        public string DSerial { get; set; }
        public string DLife { get; set; }

        /// <summary>
        /// New objects hold empty text and a DLife of "-1", so none of the bound values is null.
        /// </summary>
        public Depreciation()
        {
            DType = DYear = DSerial = "";
            DLife = "-1";
        }

        private void Parameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@DType", DType ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@DYear", DYear ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@DSerial", DSerial ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@DLife", DLife ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
        }

        public bool Insert()
        {
            try
            {
                Parameters();
                MySQLClass.cmd1.CommandText = "INSERT INTO depreciation (DType,DYear,DSerial,DLife) VALUES (@DType,@DYear,@DSerial,@DLife);SELECT LAST_INSERT_ID();";
                // The id from LAST_INSERT_ID is kept, so a later Update targets this row.
                Id = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool Update()
        {
            try
            {
                Parameters();
                MySQLClass.cmd1.CommandText = "UPDATE depreciation SET DType = @DType, DYear = @DYear, DSerial = @DSerial, DLife = @DLife WHERE Id = @Id;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public static List<Depreciation> AllDepreciation()
        {
            // Rows come back in Id order, and database errors here are not caught.
            List<Depreciation> list = new List<Depreciation>();
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT Id,DType,DYear,DSerial,DLife FROM depreciation ORDER BY Id;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
            {
                // A null read becomes empty text, so a stored NULL DLife comes back as "" and not
                // as the constructor's "-1".
                while (reader.Read())
                    list.Add(new Depreciation { Id = reader.GetValue<int>(0), DType = reader.GetValue<string>(1) ?? "", DYear = reader.GetValue<string>(2) ?? "", DSerial = reader.GetValue<string>(3) ?? "", DLife = reader.GetValue<string>(4) ?? "" });
            }
            return list;
        }
    }
}
