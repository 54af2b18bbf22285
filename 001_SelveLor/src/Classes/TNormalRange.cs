/*
 * Stores text values for a component, each keyed by an age span and a one-character gender, and
 * finds the row that fits a given age and gender. insert, update and delete act on one instance
 * through the shared MySQLClass.cmd1 command. staticRetreiveNormalRange tries a chain of looser
 * and looser filters and returns the first row found. AllNormalRangeList returns every row for one
 * component. Rows with gender ' ' or with ages of -1 are the fallbacks in that chain. The readers
 * expect the column order Id, ComponentID, fromAge, toAge, Gender, Value from StrQuery.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class TNormalRange
    {

        //حقول الجدول
        public long Id { get; set; }
        public int ComponentID { get; set; }
        public int fromAge { get; set; }
        public int toAge { get; set; }
        public char Gender { get; set; }
        public string Value { get; set; }

        //الدالة البانية
        public TNormalRange()
        {
            ComponentID = 0;
            fromAge = 0;
            toAge = 0;
            // Gender defaults to 'M'. The lookup below also uses ' ' as a gender value in its
            // fallback queries.
            Gender = 'M';
            Value = "";
        }

        //استعلام اضافة
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?Value", MySqlDbType.VarChar).Value = this.Value;
                // Only Value is a parameter; the numbers and Gender are quoted literals. For
                // example, ComponentID 12, ages 0 to 5 and Gender 'F' give VALUES ('12', '0', '5',
                // 'F', ?Value).
                MySQLClass.cmd1.CommandText = " INSERT INTO tnormalrange (ComponentID,fromAge,toAge,Gender,Value) VALUES ('" + this.ComponentID.ToString() + "', '" + this.fromAge.ToString() + "', '" + this.toAge.ToString() + "', '" + this.Gender.ToString() + "', ?Value);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                this.Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;

        }

        //استعلام تحديث
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?Value", MySqlDbType.VarChar).Value = this.Value;
                // Every column except Id is rewritten from this instance. An Id with no matching
                // row changes nothing, yet the method returns true.
                MySQLClass.cmd1.CommandText = " UPDATE tnormalrange SET " +
                                            " ComponentID = '" + this.ComponentID.ToString() + "', " +
                                            " fromAge = '" + this.fromAge.ToString() + "', " +
                                            " toAge = '" + this.toAge.ToString() + "', " +
                                            " Gender = '" + this.Gender.ToString() + "', " +
                                            " Value = ?Value " +
                " WHERE Id = '" + this.Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;

        }

        //استعلام حذف
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " delete from " + "tnormalrange" + "   WHERE Id = '" + this.Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;

        }

        public static TNormalRange staticRetreiveNormalRange(string compid, int age, char gender)
        {
            MySqlDataReader Reader = null;
            TNormalRange normalRange = null;
            try
            {
                string s = " SELECT * FROM tnormalrange WHERE ComponentID = ?compid ";
                List<string> sr;
                // The suffixes are tried in this order: exact gender with the age in range, gender
                // ' ' with the age in range, exact gender whose range covers -1, then gender ' '
                // with both ends -1. For age 35 and gender 'F', the first one reads AND gender =
                // 'F' AND 35 BETWEEN fromage AND toage.
                sr = new List<string> {
  " AND gender = '"+gender+"' AND "+age+" BETWEEN fromage AND toage " ,
  " AND gender = ' ' AND "+age+" BETWEEN fromage AND toage ",
  " AND gender = '"+gender+"' AND -1 BETWEEN fromage AND toage ",
  " AND gender = ' ' AND fromage = -1 AND toage = -1 "
};
                // Gender ' ' with a nonzero age drops entry 2. Entries 0 and 1 then hold the same
                // text, and Distinct merges them, so two queries remain.
                if (gender == ' ' && age != 0)
                {
                    sr.RemoveAt(2);
                }
                else if (gender != ' ' && age == 0)
                {
                    // A gender with age 0 drops the gender ' ' age query. Three remain: exact
                    // gender covering 0, exact gender covering -1, then the -1/-1 row.
                    sr.RemoveAt(1);
                }
                else if (gender == ' ' && age == 0)
                {
                    // Index 2 is removed before index 1 so both removals hit the intended entries.
                    // In the reverse order, the old entry 2 would shift to index 1 and the -1/-1
                    // query would be removed instead. The two queries left are gender ' ' covering
                    // 0, then the -1/-1 row.
                    sr.RemoveAt(2);
                    sr.RemoveAt(1);
                }
                // Drops repeated suffixes so that an identical query does not run twice.
                sr = sr.Distinct().ToList();

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?compid", compid));

                for (int i = 0; i < sr.Count; i++)
                {
                    // Each pass replaces only CommandText. The ?compid parameter added once above
                    // is reused for every query.
                    MySQLClass.cmd1.CommandText = s + sr[i];

                    Reader = MySQLClass.cmd1.ExecuteReader();
                    // The first query that returns a row wins. The return still passes through
                    // finally, which closes that reader.
                    if (Reader.Read())
                    {
                        //عرض النتائج
                        normalRange = new TNormalRange();
                        normalRange.Id = Reader.GetInt64(0);
                        normalRange.ComponentID = Reader.GetInt32(1);
                        normalRange.fromAge = Reader.GetInt32(2);
                        normalRange.toAge = Reader.GetInt32(3);
                        normalRange.Gender = Reader.GetChar(4);
                        normalRange.Value = Reader.GetValue<string>(5);
                        return normalRange;
                    }
                    // The reader has to be closed before the next ExecuteReader on the same
                    // connection, because a MySQL connection allows one open reader at a time.
                    Reader?.Close();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                Reader?.Close();
            }
            // Reached when no query finds a row, giving null, or after a caught exception, giving
            // whatever normalRange held at that point.
            return normalRange;
        }
        //دالة مرجع التحليل
        public static List<TNormalRange> AllNormalRangeList(string ComponentId, bool DispAll = false)
        {
            List<TNormalRange> Alm = new List<TNormalRange>();
            //استعلام جلب
            MySQLClass.cmd1.CommandText = "SELECT * FROM tnormalrange WHERE ComponentID = ?ComponentId  ORDER BY id;";

            MySQLClass.cmd1.Parameters.Clear();
            // ComponentId is bound as a string parameter and compared with the INT column. Rows
            // come back in id order.
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ComponentId", ComponentId));

            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            #region جلب الكل
            // With DispAll, a zeroed entry with Gender 'M', the constructor's default, goes first
            // in the list.
            if (DispAll)
            {
                TNormalRange almon = new TNormalRange();

                almon.Id = 0;
                almon.ComponentID = 0;
                almon.fromAge = 0;
                almon.toAge = 0;
                almon.Gender = 'M';
                almon.Value = "";

                Alm.Add(almon);
            }
            #endregion
            //عرض النتائج
            while (Reader.Read())
            {
                TNormalRange tnormalrange = new TNormalRange();

                // Id is read with GetInt32, which matches the INT column, and is widened into the
                // long property.
                tnormalrange.Id = Reader.GetInt32(0);
                tnormalrange.ComponentID = Reader.GetInt32(1);
                tnormalrange.fromAge = Reader.GetInt32(2);
                tnormalrange.toAge = Reader.GetInt32(3);
                tnormalrange.Gender = Reader.GetChar(4);
                tnormalrange.Value = Reader.GetValue<string>(5);


                Alm.Add(tnormalrange);
            }

            //غلق الاتصال
            Reader.Close();

            return Alm;
        }

        //انشاء الجدول
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS TNormalRange (Id INT AUTO_INCREMENT,ComponentID INT,fromAge INT,toAge INT,Gender VARCHAR(1),Value VARCHAR(250),PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }

}
