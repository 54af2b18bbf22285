/*
 * Stores and loads per-user grid layout settings in the dgvformat table: a grid name with
 * comma-separated column names, widths and column order. The string properties mirror one table
 * row, and the list properties split those strings into typed values each time they are read.
 * Every query goes through the shared MySQLClass.cmd1, rewriting its text and parameters on each
 * call. The static lookups filter on Global.UserParameter.CurrentUser, so that user must be set
 * before they run, while insert and Copy take user ids explicitly. Database failures come back as
 * false or as empty defaults, except that insert lets non-MySQL exceptions through.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelveLor.Classes
{
    class DgvFormat
    {
        /// <summary>
        /// Filled from column 0 by retreive; insert writes it as the owner of the row.
        /// </summary>
        public int UserId { get; set; }
        public string DgvName { get; set; }
        /// <summary>
        /// Comma-separated column names, split by colsNamesList.
        /// </summary>
        public string DgvString { get; set; }
        /// <summary>
        /// Comma-separated column widths, parsed by colsWidthsList.
        /// </summary>
        public string DgvSize { get; set; }
        /// <summary>
        /// Comma-separated integers, parsed by colsOrderList and stored in the colsorder column.
        /// </summary>
        public string colsOrder { get; set; }
        /// <summary>
        /// Splits colsOrder again on every get and skips blank pieces, but a piece that fails to
        /// parse still adds 0, so positions stay aligned; for example "3,1,,x,2" gives [3,1,0,2].
        /// </summary>
        public List<int> colsOrderList
        {
            get {
                List<int> Result = new List<int>();
                foreach (string s in colsOrder.Split(','))
                {
                    if (s.Trim() != "")
                    {
                        // int.TryParse accepts leading and trailing spaces, so " 1" parses as 1
                        // without a Trim.
                        int Int = 0; int.TryParse(s, out Int);
                        Result.Add(Int);
                    }
                }

                return Result;
            }
        }

        /// <summary>
        /// Names are trimmed before they are kept and blank entries are dropped, so "Id, Name ,,"
        /// gives ["Id","Name"].
        /// </summary>
        public List<string> colsNamesList
        {
            get
            {
                List<string> Result = new List<string>();

                foreach (string s in DgvString.Split(','))
                {
                    if(s.Trim() != "")
                    {
                        Result.Add(s.Trim());
                    }
                }

                return Result;
            }
        }

        public List<double> colsWidthsList
        {
            get
            {
                List<double> Result = new List<double>();
                foreach (string s in DgvSize.Split(','))
                {
                    if (s.Trim() != "")
                    {
                        // double.TryParse follows the current culture's number format here, and
                        // text it cannot parse becomes 0.
                        double Int = 0; double.TryParse(s, out Int);
                        Result.Add(Int);
                    }
                }
                
                return Result;
            }
        }

        /// <summary>
        /// Starting with empty strings keeps the list properties from calling Split on null for a
        /// new object.
        /// </summary>
        public DgvFormat()
        {
            DgvName = DgvString = DgvSize = colsOrder = "";
        }

        /// <summary>
        /// REPLACE writes the row; if a row with the same primary or unique key exists, MySQL
        /// deletes it first, so saving a layout again overwrites it. Returns false on a
        /// MySqlException, and any other exception propagates.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = @"Replace INTO dgvformat (UserId,DgvName,DgvString,DgvSize,colsorder) VALUES ("
                + @"?UserId,?DgvName,?DgvString,?DgvSize,?colsOrder);";
                // cmd1 is shared, so without this clear the parameters bound by the previous call
                // would still be attached.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?UserId", MySqlDbType.Int32).Value = UserId;
                MySQLClass.cmd1.Parameters.Add("?DgvName", MySqlDbType.VarChar).Value = DgvName;
                MySQLClass.cmd1.Parameters.Add("?DgvString", MySqlDbType.VarChar).Value = DgvString;
                MySQLClass.cmd1.Parameters.Add("?DgvSize", MySqlDbType.VarChar).Value = DgvSize;
                MySQLClass.cmd1.Parameters.Add("?colsOrder", MySqlDbType.VarChar).Value = colsOrder;
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {
                return false;
            }
           
        }

        /// <summary>
        /// Duplicates every layout row of FromUserId under ToUserId in one INSERT ... SELECT and
        /// returns true even when the source user has no rows. If a copied row collides with an
        /// existing primary or unique key, MySQL rejects the statement, and any exception returns
        /// false.
        /// </summary>
        public static bool Copy(string ToUserId , string FromUserId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = @"INSERT INTO dgvformat (UserId,DgvName,DgvString,DgvSize,colsorder) "
                + " SELECT ?ToUserId,DgvName,DgvString,DgvSize,colsorder "
                + " FROM dgvformat WHERE userid = ?FromUserId; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?ToUserId", MySqlDbType.VarChar).Value = ToUserId;
                MySQLClass.cmd1.Parameters.Add("?FromUserId", MySqlDbType.VarChar).Value = FromUserId;

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the current user's layout named dgvstr. When no row matches or any exception
        /// occurs, the result still has DgvName = dgvstr, UserId 0 and empty strings, so callers
        /// never receive null.
        /// </summary>
        public static DgvFormat retreive(string dgvstr)
        {

            DgvFormat df = new DgvFormat();
            df.DgvName = dgvstr;
            MySqlDataReader reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "Select * from dgvformat where userid = '"
                    + Global.UserParameter.CurrentUser.UserId.ToString()
                    + "' and dgvname = ?dgvname;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?dgvname", MySqlDbType.VarChar).Value = dgvstr;
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    // Columns are read by position, so this relies on SELECT * returning UserId,
                    // DgvName, DgvString, DgvSize and colsorder in the same order insert lists
                    // them.
                    df.UserId = reader.GetInt32(0);
                    df.DgvName = reader.GetValue<string>(1);
                    df.DgvString = reader.GetValue<string>(2);
                    df.DgvSize = reader.GetValue<string>(3);
                    df.colsOrder = reader.GetValue<string>(4);
                    
                }
            }
            catch
            {
                
            }
            finally
            {
                // Closing in finally lets the shared command run its next query even after an
                // error, since a connection can hold only one open reader.
                if (reader != null) reader.Close();
            }

            return df;
        }

        /// <summary>
        /// Parses the stored colsorder string in the same way as colsOrderList, but reads it
        /// straight from the current user's row; returns an empty list when no row exists or the
        /// query fails.
        /// </summary>
        public static List<int> getColsOrder(string dgvstr)
        {
            List<int> list = new List<int>();
            MySqlDataReader reader = null;
            
            try
            {
                MySQLClass.cmd1.CommandText = "Select colsorder from dgvformat where userid = '"
                    + Global.UserParameter.CurrentUser.UserId.ToString()
                    + "' and dgvname = ?dgvname;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?dgvname", MySqlDbType.VarChar).Value = dgvstr;
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    string Result = reader.GetValue<string>(0);
                    foreach (string s in Result.Split(','))
                    {
                        if(s.Trim() != "")
                        {
                            int Int = 0; int.TryParse(s, out Int);
                            list.Add(Int);
                        }
                    }
                    
                }
            }
            catch
            {

            }
            finally
            {
                if (reader != null) reader.Close();
            }

            return list;
        }

        /// <summary>
        /// Returns the raw comma-separated column-name string, or "" when nothing is stored or the
        /// query fails.
        /// </summary>
        public static string getColsNames(string dgvstr)
        {
            string Result = "";
            MySqlDataReader reader = null;
            
            try
            {
                MySQLClass.cmd1.CommandText = "Select dgvstring from dgvformat where userid = '"
                    + Global.UserParameter.CurrentUser.UserId.ToString()
                    + "' and dgvname = ?dgvname;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?dgvname", MySqlDbType.VarChar).Value = dgvstr;
                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    Result = reader.GetValue<string>(0);
                }
            }
            catch
            {

            }
            finally
            {
                if (reader != null) reader.Close();
            }

            return Result;
        }


    }
}
