/*
 * Stores named SQL text as rows of the queryexecution table and runs any SQL text into a
 * DataTable. Each instance is one row: insert, update and delete write its properties through the
 * shared MySQLClass.cmd1 command, and the static methods read rows back or list them. Every method
 * overwrites cmd1's CommandText, so calls on that command must not overlap. The write methods turn
 * a MySqlException into a false result, while the static readers let exceptions propagate to the
 * caller.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    public class QueryExecution
    {
        //حقول الجدول
        public long Id { get; set; }
        public string QueryName { get; set; }
        public string QueryString { get; set; }

        //الدالة البانية
        public QueryExecution()
        {
            // Empty strings instead of null, so inserting an object whose fields were never set
            // writes empty text rather than NULL.
            QueryName = "";
            QueryString = "";
        }

        //استعلام اضافة
        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO queryexecution (QueryName,QueryString) VALUES (?QueryName,?QueryString);";

                MySQLClass.cmd1.Parameters.Clear();
                //تمرير قيمة للاستعلام
                MySQLClass.cmd1.Parameters.Add("?QueryName", MySqlDbType.VarChar).Value = QueryName;
                MySQLClass.cmd1.Parameters.Add("?QueryString", MySqlDbType.VarChar).Value = QueryString;


                // With the SELECT appended, one ExecuteScalar runs both statements. The INSERT
                // returns no result set, so the scalar is the new auto-increment id, which becomes
                // Id.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;

            }
            catch (MySqlException ex)
            {
            }
            // Reached only after a MySqlException, and Id keeps its earlier value. Exceptions of
            // other types propagate.
            return false;

        }

        //استعلام تحديث
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE queryexecution SET " +
                                            " QueryName = ?QueryName, " +
                                            " QueryString = ?QueryString " +
                " WHERE Id = ?Id;";

                MySQLClass.cmd1.Parameters.Clear();
                //تمرير قيمة للاستعلام
                MySQLClass.cmd1.Parameters.Add("?QueryName", MySqlDbType.VarChar).Value = QueryName;
                MySQLClass.cmd1.Parameters.Add("?QueryString", MySqlDbType.VarChar).Value = QueryString;


                // Id picks the row. If no row has that Id, ExecuteNonQuery still succeeds and the
                // method returns true.
                MySQLClass.cmd1.Parameters.Add("?Id", MySqlDbType.Int64).Value = Id;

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
                // Id is put into the text as a quoted literal, so Id 7 gives where Id = '7', which
                // MySQL compares with the numeric column.
                MySQLClass.cmd1.CommandText = " Delete from queryexecution where Id = '" + Id.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;

        }
        /// <summary>
        /// Runs whatever text is passed, including statements that return no rows, and fills a new
        /// DataTable with any rows that come back. Parameters left on cmd1 by an earlier call stay
        /// attached.
        /// </summary>
        public static DataTable ExecuteQuery(string Query)
        {
            MySQLClass.cmd1.CommandText = Query;
            MySqlDataAdapter Adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable table = new DataTable();
            Adapter.Fill(table);
            return table;
        }

        public static DataTable listQueryName()
        {
            // The Arabic aliases become the DataTable column names, so anything bound to this
            // table shows those captions. The highest ids come first.
            MySQLClass.cmd1.CommandText = "SELECT id AS 'الرقم',QueryName AS 'الكويري' FROM queryexecution order by id desc;";
            MySqlDataAdapter Adapter = new MySqlDataAdapter(MySQLClass.cmd1);
            DataTable table = new DataTable();
            Adapter.Fill(table);
            return table;
        }




        /// <summary>
        /// When no row matches, this returns a fresh default object (Id 0, empty strings), never
        /// null. ID is bound as a string parameter and compared with the numeric id column.
        /// </summary>
        public static QueryExecution retreiveQueryExecution(string ID)
        {
            QueryExecution queryexecution = new QueryExecution();

            //استعلام جلب
            MySQLClass.cmd1.CommandText = "SELECT * FROM queryexecution WHERE id = ?ID LIMIT 1;";

            MySQLClass.cmd1.Parameters.Clear();

            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            //تنفيذ الاستعلام وجلب النتائج في الجدول
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();

            #region عرض النتائج
            if (Reader.Read())
            {
                //عرض النتائج
                queryexecution.Id = Reader.GetInt64(0);
                queryexecution.QueryName = Reader.GetValue<string>(1);
                queryexecution.QueryString = Reader.GetValue<string>(2);
            }
            #endregion
            //غلق الاتصال
            Reader.Close();
            return queryexecution;
        }

        //انشاء الجدول
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS QueryExecution (Id INT AUTO_INCREMENT,QueryName VARCHAR(100),QueryString TEXT,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }

}
