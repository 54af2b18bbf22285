/*
 * Stores lesson and exam records in the Lessons table and builds a filtered report of them.
 * insert, update and delete act on one record through the shared MySQLClass.cmd1, keyed by the Id
 * that insert assigns. retreiveLesson loads a record into the current instance, and LesssonAll
 * returns a DataTable for display. LDate is written into the SQL text in GlobalVars.DateOnlyFormat
 * rather than bound as a parameter.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using System;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    class Lessons
    {
        public long Id { get; set; }
        public string Tester { get; set; }
        public string StudentId { get; set; }
        public string TrainerId { get; set; }
        public string CarId { get; set; }
        public string Result { get; set; }
        public DateTime LDate { get; set; }

        public string Exam { get; set; }


        /// <summary>
        /// Exam starts as "0", the value LesssonAll treats as no exam filter; LDate starts at the
        /// current time.
        /// </summary>
        public Lessons()
        {
            Tester = "";
            StudentId = "";
            Result = "";
            TrainerId = "";
            CarId = "";
            LDate = DateTime.Now;
            Exam = "0";
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Columns are listed explicitly, so the database assigns Id; LDate is embedded in
                // quotes using DateOnlyFormat.
                MySQLClass.cmd1.CommandText =
                    " INSERT INTO Lessons (Tester,StudentId,Result,TrainerId,CarId,LDate,Exam) VALUES (" +
                    "@Tester, " +
                    "@StudentId, " +
                    "@Result, " +
                    "@TrainerId, " +
                    "@CarId, '" +
                    LDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                    " @Exam);";

                // Appends a second statement so that ExecuteScalar returns the new row's id, which
                // is stored in Id for later update or delete calls.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@Tester", Tester ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@StudentId", StudentId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Result", Result ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@TrainerId", TrainerId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CarId", CarId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Exam", Exam ?? "");

                Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException myException)
            {
                return false;
            }
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Every column except Id is rewritten from the current properties. The target row
                // is chosen by Id, so the object must have been inserted or loaded first.
                MySQLClass.cmd1.CommandText =
                    " UPDATE Lessons SET " +

                    "  Tester = @Tester," +
                    "  StudentId = @StudentId," +
                    "  Result = @Result," +
                    "  TrainerId = @TrainerId," +
                    "  CarId = @CarId," +
                    "  LDate = '" + LDate.ToString(GlobalVars.DateOnlyFormat) + "'," +
                    "  Exam = @Exam" +

                    " WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.Parameters.AddWithValue("@Tester", Tester ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@StudentId", StudentId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Result", Result ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@TrainerId", TrainerId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@CarId", CarId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Exam", Exam ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException myException)
            {
                return false;
            }
        }

        public bool delete()
        {
            try
            {
                // Deletes the row whose Id matches this object's Id.
                MySQLClass.cmd1.CommandText = " delete FROM Lessons WHERE Id = '" + Id.ToString() + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException myException)
            {
                return false;
            }
        }

        /// <summary>
        /// The parameter hides the Id property, which is why the assignment below uses this.Id. If
        /// no row matches, the instance keeps its current values. Columns are read by position: Id,
        /// Tester, StudentId, Result, TrainerId, CarId, LDate, Exam.
        /// </summary>
        public void retreiveLesson(string Id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM Lessons WHERE Id = @Id LIMIT 1;";
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id ?? "");

            MySql.Data.MySqlClient.MySqlDataReader myreader = MySQLClass.cmd1.ExecuteReader();

            if (myreader.Read())
            {
                this.Id = myreader.GetInt64(0);
                Tester = myreader.GetValue<string>(1);
                StudentId = myreader.GetValue<string>(2);
                Result = myreader.GetValue<string>(3);
                TrainerId = myreader.GetValue<string>(4);
                CarId = myreader.GetValue<string>(5);
                LDate = myreader.GetDateTime(6);
                Exam = myreader.GetValue<string>(7);
            }
            myreader.Close();
        }


        /// <summary>
        /// Returns lessons whose date falls in the inclusive from–to range, newest Id first, with
        /// Arabic column aliases. A blank filter argument is left out of the WHERE clause. Tester
        /// matches as a substring; the other filters match exactly.
        /// </summary>
        public static DataTable LesssonAll(string Tester, string StudId, string TrainerId, string CarId, string from, string to,string result,string exam)
        {
            MySQLClass.cmd1.Parameters.Clear();
            // The student join is inner, so lessons whose StudentId has no account row are not
            // listed. Trainer and car are outer joins and show as empty text when missing. A
            // non-zero Exam shows as a label followed by its number.
            MySQLClass.cmd1.CommandText = "SELECT Id as 'الرقم',Tester as 'الفاحص',ac.accountstring as 'الطالب',IFNULL(act.accountstring,'') AS 'المدرب'," +
                "IFNULL(res.resourcestring,'') AS 'المركبة',Result as 'النتيجة'," +
                "DATE_FORMAT(LDate,'%Y-%m-%d') as 'التاريخ',IF(Exam != 0,CONCAT('امتحان ',Exam),'') AS 'التست'  FROM Lessons as l " +
                "join accounts as ac on ac.accountid = l.studentid " +
                "LEFT JOIN accounts AS act ON act.accountid = l.TrainerId " +
                "LEFT JOIN resources AS res ON res.resourceid = l.CarId " +
                " WHERE DATE(LDATE) BETWEEN DATE(@from) AND DATE(@to) " +
                (string.IsNullOrWhiteSpace(Tester) ? "" : " AND Tester LIKE CONCAT('%', @Tester, '%') ") +
                (string.IsNullOrWhiteSpace(StudId) ? "" : " AND StudentId = @StudId ") +
                (string.IsNullOrWhiteSpace(TrainerId) ? "" : " AND TrainerId = @TrainerId ") +
                (string.IsNullOrWhiteSpace(CarId) ? "" : " AND CarId = @CarId ") +
                (exam == "0" ? "" : " AND exam = @exam ") +
                (string.IsNullOrWhiteSpace(result) ? "" : " AND Result = @result ") +
                " ORDER BY id DESC;";
            // All eight parameters are bound whether or not their filter appears in the query
            // text.
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@Tester", Tester ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@StudId", StudId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@TrainerId", TrainerId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@CarId", CarId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@exam", exam ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@result", result ?? "");

            DataTable dt = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter myAdapt = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            myAdapt.Fill(dt);
            return dt;
        }
    }
}
