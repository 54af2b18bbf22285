/*
 * Saves, loads and lists student mark records kept in the taoria table, each with a mark, a date
 * and a result text. insert and update write one record through the shared MySQLClass.cmd1 and
 * report a MySqlException as false, while retreiveLesson and TaoriaAll let exceptions reach the
 * caller. TaoriaAll joins each record to its student account and to a per-account balance computed
 * from money detail rows, and gives the columns display aliases.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Linq;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    class Taoria
    {
        /// <summary>
        /// Zero until insert sets it from LAST_INSERT_ID or retreiveLesson loads it; update finds
        /// its row by this value.
        /// </summary>
        public Int64 Id { get; set; }
        public string StudentId { get; set; }
        public double Mark { get; set; }
        public DateTime LDate { get; set; }
        public string Result { get; set; }

        public Taoria()
        {
            this.StudentId = "";
            this.Mark = 0;
            this.LDate = DateTime.Now;
            this.Result = "";
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = " INSERT INTO taoria (StudentId,Mark,LDate,Result) VALUES (@StudentId, @Mark, @LDate, @Result);";
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                MySQLClass.cmd1.Parameters.AddWithValue("@StudentId", this.StudentId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Mark", this.Mark);
                // Only the date part is written, through DateOnlyFormat, so any time held in LDate
                // is dropped.
                MySQLClass.cmd1.Parameters.AddWithValue("@LDate", this.LDate.ToString(GlobalVars.DateOnlyFormat));
                MySQLClass.cmd1.Parameters.AddWithValue("@Result", this.Result ?? "");
                this.Id = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // Rewrites all four data columns of the row whose Id matches; if no row matches,
                // nothing changes and it still returns true.
                MySQLClass.cmd1.CommandText = " UPDATE taoria SET " +
                                    " StudentId = @StudentId, " +
                                    " Mark = @Mark, " +
                                    " LDate = @LDate, " +
                                    " Result = @Result " +
                                    " WHERE Id = @Id;";
                MySQLClass.cmd1.Parameters.AddWithValue("@StudentId", this.StudentId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Mark", this.Mark);
                MySQLClass.cmd1.Parameters.AddWithValue("@LDate", this.LDate.ToString(GlobalVars.DateOnlyFormat));
                MySQLClass.cmd1.Parameters.AddWithValue("@Result", this.Result ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@Id", this.Id.ToString());

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
            }
            return false;
        }

        /// <summary>
        /// Loads one record by Id into this object, reading columns by position, so it depends on
        /// the table order Id, StudentId, Mark, LDate, Result. With no matching row the properties
        /// keep their previous values.
        /// </summary>
        public void retreiveLesson(String Id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = ("SELECT * FROM taoria WHERE Id = @Id LIMIT 1;");
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", Id);
            MySqlDataReader theReader = MySQLClass.cmd1.ExecuteReader();
            if (theReader.Read())
            {
                this.Id = theReader.GetInt64(0);
                this.StudentId = theReader.GetValue<String>(1);
                this.Mark = theReader.GetDouble(2);
                this.LDate = theReader.GetDateTime(3);
                this.Result = theReader.GetValue<String>(4);
            }
            theReader.Close();
        }

        /// <summary>
        /// LDate and both bounds pass through DATE(), so time parts are ignored and both end days
        /// are included. The student filter is added only when StudId is non-blank, so a blank id
        /// lists every student; the result filter is always applied as an exact match.
        /// </summary>
        public static DataTable TaoriaAll(String StudId,string from, string to,string result)
        {
            MySQLClass.cmd1.Parameters.Clear();
            // The subquery gives one balance per account: total MoneyPos minus total MoneyNeg over
            // its moneydet rows, e.g. 500 in and 200 out gives 300; the LEFT JOIN and IFNULL make
            // an account with no movements show 0 instead of vanishing. Only accounts whose id
            // starts with 6, other than 6 itself and 0 and not of type 2, are kept, and because
            // the outer JOIN is inner, a record whose student falls outside that set is not
            // listed.
            MySQLClass.cmd1.CommandText = "SELECT Id as 'الرقم',ac.accountstring as 'الطالب',mark as 'العلامة'," +
                                                "Result as 'النتيجة',DATE_FORMAT(LDate,'%Y-%m-%d') as 'التاريخ',res.tot AS 'الرصيد' " +
                                                " FROM taoria as l join accounts as ac on ac.accountid = l.studentid " +
                                                " JOIN (  SELECT accountid,acc.AccountString,IFNULL(SUM(D.MoneyPos),0) - IFNULL(SUM(D.MoneyNeg),0) AS tot " +
                                                " FROM accounts AS acc LEFT JOIN moneydet AS D ON acc.AccountId = D.theAccountId  " +
                                                " LEFT JOIN money AS M ON M.MoneyId = D.MoneyId " +
                                                " WHERE  acc.AccountID LIKE '6%'  " +
                                                " AND acc.AccountId != '6' AND acc.AccountId !=0 AND acc.AccountType != 2  " +
                                                " GROUP BY  acc.AccountID " +
                                                " ) AS res ON res.accountid = ac.accountid " +
                                                " WHERE DATE(LDATE) BETWEEN DATE(@from) AND DATE(@to) " +
                                                ((string.IsNullOrWhiteSpace(StudId) ?"" : " AND StudentId = @StudId " )) +
                                                " AND Result = @result ;";
            MySQLClass.cmd1.Parameters.AddWithValue("@from", from);
            MySQLClass.cmd1.Parameters.AddWithValue("@to", to);
            MySQLClass.cmd1.Parameters.AddWithValue("@StudId", StudId);
            MySQLClass.cmd1.Parameters.AddWithValue("@result", result);
            DataTable Table = new DataTable();
            // The adapter runs cmd1 with the text and parameters just set and fills the table from
            // the result.
            MySqlDataAdapter MyDataReader = new MySqlDataAdapter(MySQLClass.cmd1);
            MyDataReader.Fill(Table);
            return Table;
        }
    }
}
