/*
 * Maps rows of the participationtype table to objects with the same seven fields: it inserts,
 * updates, deletes, loads one row by Id, reads single PMVisit or POC values, lists all rows,
 * checks whether any exist and builds a report table. The readers take columns by position from
 * SELECT *, so they depend on the table's column order matching the property order Id, PTString,
 * PTType, POC, PMVisit, PMonth, PPirce. Most methods share MySQLClass.cmd1 and reset it per call;
 * ContainParticipations uses MySQLClass.cmd2 instead. Write methods return false on any exception.
 * The read methods let exceptions propagate.
 */
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;
using System;

namespace SelveLor.Classes
{
    public class ParticipationType
    {
        public long Id { get; set; }
        public string PTString { get; set; }
        public int PTType { get; set; }
        public int POC { get; set; }
        public int PMVisit { get; set; }
        public int PMonth { get; set; }
        public double PPirce { get; set; }


        public ParticipationType()
        {
            PTString = "";
            PTType = 0;
            POC = 0;
            PMVisit = 0;
            PMonth = 0;
            PPirce = 0.0;
        }

        /// <summary>
        /// Numbers go in as text; PPirce is written with the invariant culture, so MySQL always
        /// sees a dot as the decimal separator. Id comes
        /// from LAST_INSERT_ID in the same command.
        /// </summary>
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO participationtype (PTString,PTType,POC,PMVisit,PMonth,PPirce) " +
                  "VALUES (?PTString, '" + PTType.ToString() + "', '" + POC.ToString() + "', " +
                  "'" + PMVisit.ToString() + "', '" + PMonth.ToString() + "', '" + PPirce.ToString(System.Globalization.CultureInfo.InvariantCulture) + "');";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?PTString", PTString);
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool update()
        {
            try
            {
                // PPirce uses the invariant culture here too, so insert and update write the price
                // in the same form.
                MySQLClass.cmd1.CommandText = " UPDATE participationtype " +
                                              " SET " +
                                              " PTString = ?PTString, " +
                                              " PTType = '" + PTType.ToString() + "', " +
                                              " POC = '" + POC.ToString() + "', " +
                                              " PMVisit = '" + PMVisit.ToString() + "', " +
                                              " PMonth = '" + PMonth.ToString() + "', " +
                                              " PPirce = '" + PPirce.ToString(System.Globalization.CultureInfo.InvariantCulture) + "' " +
                                              " WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("?PTString", PTString);
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        public bool delete()
        {
            try
            {
                // Only the Id property identifies the row; the other fields of the object play no
                // part.
                MySQLClass.cmd1.CommandText = "DELETE FROM participationtype WHERE Id = '" + Id.ToString() + "'; ";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }


        /// <summary>
        /// If no row matches, the object keeps its current values and the caller gets no signal;
        /// the values are read by position, which follows the column order given above.
        /// </summary>
        public void retreiveParticipation(string ID)
        {
            MySqlDataReader reader;
            MySQLClass.cmd1.CommandText = "SELECT * FROM participationtype WHERE Id = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            reader = MySQLClass.cmd1.ExecuteReader();
            if (reader.Read())
            {
                Id = reader.GetInt64(0);
                PTString = reader.GetValue<string>(1);
                PTType = reader.GetInt32(2);
                POC = reader.GetInt32(3);
                PMVisit = reader.GetInt32(4);
                PMonth = reader.GetInt32(5);
                PPirce = reader.GetDouble(6);
            }
            reader.Close();
        }
        /// <summary>
        /// Returns 0 when no row matches, so a missing type and a stored 0 look the same to the
        /// caller.
        /// </summary>
        public static int retreivePMVisitstatic(string ID)
        {
            MySqlDataReader reader;
            MySQLClass.cmd1.CommandText = "SELECT PMVisit FROM participationtype WHERE Id = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            reader = MySQLClass.cmd1.ExecuteReader();
            int PMVisit = 0;
            if (reader.Read())
            {
                PMVisit = reader.GetInt32(0);
            }
            reader.Close();
            return PMVisit;
        }
        /// <summary>
        /// Behaves like retreivePMVisitstatic: 0 comes back both when no row matches and when the
        /// stored value is 0.
        /// </summary>
        public static int retreivePOC(string ID)
        {
            MySqlDataReader reader;
            MySQLClass.cmd1.CommandText = "SELECT POC FROM participationtype WHERE Id = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            reader = MySQLClass.cmd1.ExecuteReader();
            int POC = 0;
            if (reader.Read())
            {
                POC = reader.GetInt32(0);
            }
            reader.Close();
            return POC;
        }

        /// <summary>
        /// With All set, a synthetic first entry with Id -1, PTType -1 and POC -1 comes before the
        /// real rows. Callers can tell it apart by its Id, for example as a "match everything"
        /// choice in a list.
        /// </summary>
        public static List<ParticipationType> AllParticipation(bool All = false)
        {
            MySQLClass.cmd1.CommandText = "SELECT * FROM participationtype ORDER BY id;";
            MySQLClass.cmd1.Parameters.Clear();

            List<ParticipationType> List = new List<ParticipationType>();
            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            if (All)
            {
                ParticipationType PT = new ParticipationType();
                PT.Id = -1;
                PT.PTString = "جميع الإشتراكات";
                PT.PTType = -1;
                PT.POC = -1;
                PT.PMVisit = 0;
                PT.PMonth = 0;
                PT.PPirce = 0.0;
                List.Add(PT);
            }
            // Real rows follow in ascending id order and are read by position, like
            // retreiveParticipation.
            while (reader.Read())
            {
                ParticipationType PT = new ParticipationType();
                PT.Id = reader.GetInt64(0);
                PT.PTString = reader.GetValue<string>(1);
                PT.PTType = reader.GetInt32(2);
                PT.POC = reader.GetInt32(3);
                PT.PMVisit = reader.GetInt32(4);
                PT.PMonth = reader.GetInt32(5);
                PT.PPirce = reader.GetDouble(6);
                List.Add(PT);
            }
            reader.Close();
            return List;
        }
        /// <summary>
        /// A count of zero, an empty result or any exception all give false. The reader is closed
        /// in finally on every path.
        /// </summary>
        public static bool ContainParticipations()
        {
            MySqlDataReader reader = null;

            try
            {
                MySQLClass.cmd2.CommandText = "SELECT count(*) FROM participationtype;";
                MySQLClass.cmd2.Parameters.Clear();
                reader = MySQLClass.cmd2.ExecuteReader();

                if (reader.Read())
                    return reader.GetInt32(0) != 0;
            }
            catch (Exception ex) {}
            finally
            {
                if (reader != null)
                    reader.Close();
            }
            return false;
        }

        public static System.Data.DataTable ReportParticipation(string from, string to, string prjId)
        {
            // The derived table (SELECT @row := 0) r resets the user variable on each run, so C1
            // numbers the rows from 1. C5 is the reading difference and C7 is that difference
            // times price. For example, prev 120, curr 150 and price 2 give C5 = 30 and C7 = 60.
            MySQLClass.cmd1.CommandText = "SELECT (@row:=@row+1) AS 'C1'," +
                                          "rs.resourcestring AS 'C2',mp.projectstring AS 'C3'," +
                                          "DATE_FORMAT(inv.invoicedate, '%Y-%m-%d') AS 'C4'," +
                                          "(ka.currread - ka.prevread) AS 'C5',ka.price AS 'C6'," +
                                          "(ka.currread - ka.prevread) * ka.price AS 'C7' " + System.Environment.NewLine +
                                          " FROM participationtype AS ka JOIN resources AS rs ON rscid = resourceid " + System.Environment.NewLine +
                                          " JOIN invoices AS inv ON inv.invoiceid = ka.invid " + System.Environment.NewLine +
                                          " JOIN projects AS mp ON mp.projectid = ka.prjid " + System.Environment.NewLine +
                                          " ,(SELECT @row := 0) r " + System.Environment.NewLine +
                                          " WHERE DATE(inv.invoicedate) BETWEEN DATE(?from) AND DATE(?to) " + System.Environment.NewLine +
                                          ((string.IsNullOrWhiteSpace(prjId) || (prjId == "0")) ? "" : " AND mp.projectid = ?prjId ") +
                                          " GROUP BY DATE(inv.invoicedate),rs.resourceid,ka.prjid;" + System.Environment.NewLine;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("?from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("?to", to);
            MySQLClass.cmd1.Parameters.AddWithValue("?prjId", prjId);

            System.Data.DataTable dt = new System.Data.DataTable();
            MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            adapter.Fill(dt);
            return dt;
        }
    }
}
