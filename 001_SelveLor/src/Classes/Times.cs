/*
 * Reads and deletes rows of the notes table for the Times model, which extends Notes and passes
 * 'T' to its constructor. Every method goes through the shared command MySQLClass.cmd1 and sets
 * its CommandText, usually after clearing and refilling its Parameters. Because of that, calls
 * must run one at a time, and each one replaces the command left by the one before. Queries either
 * fill a DataTable whose headers are Arabic display labels plus one header from
 * GlobalVars.langTable, or read rows by position into Times objects. Category 'A' rows are checked
 * for time overlap per day and room, while category 'T' and 'N' rows are filtered by account or
 * group.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public class Times : Notes
    {
        public Times() : base('T') { }

        /// <summary>
        /// Shared select list with no FROM clause: callers append their own FROM and WHERE. Because
        /// it refers to the alias Account, every appended FROM must define accounts AS Account. It
        /// returns the raw noteusers and NoteRoomId values rather than joined names.
        /// </summary>
        String selectStr_Notes = " SELECT Account.AccountString AS 'اسم الحساب', noteusers AS 'المستخدم', NoteRoomId As '" + GlobalVars.langTable["ResourceName"] + "', DATE_FORMAT(NoteDate1,'%Y-%m-%d') AS 'موعد التذكير', DATE_FORMAT(NoteDate2, '%I:%i %p') As 'بداية الموعد', DATE_FORMAT(NoteDate3, '%I:%i %p') As 'نهاية الموعد', NoteId As 'رمز الوقت', NoteBody As 'الملاحظات'";


        public DataTable GetTimes()
        {
            DataSet myDs = null;
            // Lists every category 'A' note, ordered by start time and then by date. The inner
            // joins to resources and users drop notes whose room or user has no match. The left
            // join to accounts keeps notes without an account and gives them a null account name.
            MySQLClass.cmd1.CommandText = " SELECT Account.AccountString AS 'اسم الحساب', users.UserString AS 'المستخدم', resources.ResourceString As '"+ GlobalVars.langTable["ResourceName"] + "', DATE_FORMAT(NoteDate1,'%Y-%m-%d') AS 'موعد التذكير', DATE_FORMAT(NoteDate2, '%I:%i %p') As 'بداية الموعد', DATE_FORMAT(NoteDate3, '%I:%i %p') As 'نهاية الموعد', NoteId As 'رمز الوقت', NoteBody As 'الملاحظات' FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId JOIN resources  ON noteroomid = resources.ResourceId  JOIN users ON notes.noteusers = userId WHERE  NoteCategory = 'A'  ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            myDs = new DataSet();

            da.Fill(myDs);
            return myDs.Tables[0];
        }

        /// <summary>
        /// Finds category 'A' notes on pickedDate that overlap the span from startTime to endTime,
        /// optionally within one room, where a room id of "-1" means every room. Only the time of
        /// day is taken from startTime and endTime, and only the date from pickedDate.
        /// </summary>
        public DataTable GetConflictedTimes(DateTime pickedDate, DateTime startTime, DateTime endTime, string dumRoomId, string dumAccountId)
        {
            DataSet myDs = null;

            MySQLClass.cmd1.Parameters.Clear();
            // The room filter is spliced into the WHERE text: "-1" becomes the always-true
            // condition TRUE, and any other value becomes a parameterised comparison.
            if (dumRoomId.Equals("-1"))
                dumRoomId = " TRUE ";
            else
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@RoomId", dumRoomId);
                dumRoomId = " noteRoomId = @RoomId";
            }

            // Times become minutes of the day with hour 0 counted as 24, and the SQL does the same
            // to NoteDate2 and NoteDate3, so a span ending at midnight sorts after 23:59. For
            // example, 23:30 to 00:00 gives 1410 to 1440, and 00:30 gives 1470 rather than 30.
            int Hsr, Her;
            if (startTime.Hour == 00)
                Hsr = 24;
            else
                Hsr = startTime.Hour;

            if (endTime.Hour == 00)
                Her = 24;
            else
                Her = endTime.Hour;

            // The first branch matches when the request starts no later than the note ends and the
            // note starts before the request ends. Because that first test is <=, a request
            // starting exactly when a note ends counts as a conflict. For example, a note ending
            // at 10:00 (600) conflicts with a request from 10:00 to 11:00 (600 to 660), since 600
            // <= 600 and the note starts below 660. The second branch matches notes lying inside
            // the request. "= +" is a unary plus, so the year is compared unchanged.
            MySQLClass.cmd1.CommandText = " SELECT Account.AccountString AS 'اسم الحساب', users.UserString AS 'المستخدم', resources.ResourceString As '"+ GlobalVars.langTable["ResourceName"] + "', DATE_FORMAT(NoteDate1,'%Y-%m-%d') AS 'موعد التذكير', DATE_FORMAT(NoteDate2, '%I:%i %p') As 'بداية الموعد', DATE_FORMAT(NoteDate3, '%I:%i %p') As 'نهاية الموعد', NoteId As 'رمز الوقت' FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId JOIN resources  ON noteroomid = resources.ResourceId  JOIN users ON notes.noteusers = userId WHERE NoteCategory = 'A' AND "
                + " ( " + dumRoomId + " AND YEAR(notedate1)= + " + pickedDate.Year.ToString()
                + " AND MONTH(notedate1) = " + pickedDate.Month.ToString()
                + " AND DAY(notedate1) =  " + pickedDate.Day.ToString()
                + " And "
                + "  (  "

                + " ( " + (Hsr * 60 + startTime.Minute).ToString()
                + " <= (IF(HOUR(notedate3)=0, 24, HOUR(notedate3) )*60 + MINUTE(notedate3)) "
                + " AND "
                + " (IF(HOUR(notedate2)=0, 24, HOUR(notedate2))*60 + MINUTE(notedate2)) < "
                + (Her * 60 + endTime.Minute).ToString()
                + " )"

                + "  OR  "

                + " ( " + (Hsr * 60 + startTime.Minute).ToString()
                + " < (IF(HOUR(notedate2)=0, 24, HOUR(notedate2))*60 + MINUTE(notedate2)) "
                + " AND "
                + "(IF(HOUR(notedate3)=0, 24, HOUR(notedate3))*60 + MINUTE(notedate3)) <= "
                + (Her * 60 + endTime.Minute).ToString()
                + " )"

                + "  )"

                + "  ) "
                + "  ORDER BY NoteDate2 ASC;";

            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            myDs = new DataSet();
            da.Fill(myDs);
            return myDs.Tables[0];
        }

        /// <summary>
        /// Static variant of GetConflictedTimes with the same overlap test. Here a null, empty or
        /// blank room id means every room instead of "-1", and NoteId is the first column of the
        /// result.
        /// </summary>
        public static DataTable GetConflictedTimes1(DateTime pickedDate, DateTime startTime, DateTime endTime, string dumRoomId, string dumAccountId)
        {
            DataSet myDs = null;

            MySQLClass.cmd1.Parameters.Clear();
            if (!String.IsNullOrWhiteSpace(dumRoomId))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@RoomId", dumRoomId);
                dumRoomId = " noteRoomId = @RoomId";
            }
            else
                dumRoomId = " TRUE ";

            int Hsr, Her;
            if (startTime.Hour == 00)
                Hsr = 24;
            else
                Hsr = startTime.Hour;

            if (endTime.Hour == 00)
                Her = 24;
            else
                Her = endTime.Hour;

            MySQLClass.cmd1.CommandText = " SELECT NoteId As 'رمز الوقت', Account.AccountString AS 'اسم الحساب', users.UserString AS 'المستخدم', resources.ResourceString As '"+ GlobalVars.langTable["ResourceName"] + "', DATE_FORMAT(NoteDate1,'%Y-%m-%d') AS 'موعد التذكير', DATE_FORMAT(NoteDate2, '%I:%i %p') As 'بداية الموعد', DATE_FORMAT(NoteDate3, '%I:%i %p') As 'نهاية الموعد'  FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId JOIN resources  ON noteroomid = resources.ResourceId  JOIN users ON notes.noteusers = userId WHERE NoteCategory = 'A' AND "
                + " ( " + dumRoomId + " AND YEAR(notedate1)= + " + pickedDate.Year.ToString()
                + " AND MONTH(notedate1) = " + pickedDate.Month.ToString()
                + " AND DAY(notedate1) =  " + pickedDate.Day.ToString()
                + " And "
                + "  (  "

                + " ( " + (Hsr * 60 + startTime.Minute).ToString()
                + " <= (IF(HOUR(notedate3)=0, 24, HOUR(notedate3) )*60 + MINUTE(notedate3)) "
                + " AND "
                + " (IF(HOUR(notedate2)=0, 24, HOUR(notedate2))*60 + MINUTE(notedate2)) < "
                + (Her * 60 + endTime.Minute).ToString()
                + " )"

                + "  OR  "

                + " ( " + (Hsr * 60 + startTime.Minute).ToString()
                + " < (IF(HOUR(notedate2)=0, 24, HOUR(notedate2))*60 + MINUTE(notedate2)) "
                + " AND "
                + "(IF(HOUR(notedate3)=0, 24, HOUR(notedate3))*60 + MINUTE(notedate3)) <= "
                + (Her * 60 + endTime.Minute).ToString()
                + " )"

                + "  )"

                + "  ) "
                + "  ORDER BY NoteDate2 ASC;";

            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            myDs = new DataSet();
            da.Fill(myDs);
            return myDs.Tables[0];
        }

        /// <summary>
        /// All category 'A' bookings for one room on one day, with the earliest start time first.
        /// </summary>
        public static DataTable GetTimesByRoomId(String roomId, DateTime date)
        {
            DataSet myDs = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@RoomId", roomId);
            // date.Date drops the time part, so only rows whose NoteDate1 equals that day at
            // midnight match.
            MySQLClass.cmd1.Parameters.AddWithValue("@Date", date.Date);
            MySQLClass.cmd1.CommandText = " SELECT Account.AccountString AS 'اسم الحساب', users.UserString AS 'المستخدم', resources.ResourceString As '"+ GlobalVars.langTable["ResourceName"] + "', DATE_FORMAT(NoteDate1,'%Y-%m-%d') AS 'موعد التذكير', DATE_FORMAT(NoteDate2, '%I:%i %p') As 'بداية الموعد', DATE_FORMAT(NoteDate3, '%I:%i %p') As 'نهاية الموعد', NoteId As 'رمز الوقت' FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId JOIN resources  ON noteroomid = resources.ResourceId  JOIN users ON notes.noteusers = userId WHERE NoteCategory = 'A' AND "
                + " NoteRoomId = @RoomId AND NoteDate1 = @Date "
                + " ORDER BY NoteDate2 ASC;";

            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            myDs = new DataSet();
            da.Fill(myDs);
            return myDs.Tables[0];
        }


        /// <summary>
        /// Deletes the note with this id and returns true once the statement runs, whether or not a
        /// row was removed. Any exception is swallowed and reported as false.
        /// </summary>
        public static bool removeATime(Int64 NoteId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM notes WHERE NoteId=" + NoteId.ToString() + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (Exception)
            {

            }
            return false;
        }



        /// <summary>
        /// Loads category 'T' notes with NoteF 'A' for one account as Times objects, ordered by
        /// start time and then by date.
        /// </summary>
        public List<Times> GetTimesByAccountId(string AccountId)
        {
            List<Times> ListModels = new List<Times>();

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId);
            MySQLClass.cmd1.CommandText = selectStr_Notes + " FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId WHERE NoteF = 'A' AND NoteCategory = 'T'  AND NoteAccountId = @AccountId ORDER BY NoteDate2 ASC, NoteDate1 ASC;";

            // The reader is opened outside the try, so an error while opening it propagates to the
            // caller. Errors while reading are swallowed, and the list keeps the rows added before
            // the error. The finally block closes the reader on both paths.
            MySqlDataReader DataReader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                GetTimeDataFromReader(ListModels, DataReader);
            }
            catch (Exception)
            {
            }
            finally
            {
                DataReader.Close();
            }
            return ListModels;
        }


        /// <summary>
        /// Loads one note by id with SELECT * and reads the columns by position, so the assignments
        /// must follow the notes table's column order exactly. Returns null when no row has this
        /// id.
        /// </summary>
        public static Times retreiveTime(Int64 ID)
        {
            Times newTime = null;

            MySQLClass.cmd1.CommandText = "SELECT * FROM notes WHERE NoteId = " + ID.ToString() + " LIMIT 1;";
            MySqlDataReader DataReader = MySQLClass.cmd1.ExecuteReader();
            if (DataReader.Read())
            {
                newTime = new Times();
                int i = 0;
                newTime.NoteId = DataReader.GetInt64(i++);
                newTime.NoteType = DataReader.GetValue<string>(i++);
                newTime.NoteManualId = DataReader.GetValue<string>(i++);
                newTime.NoteCategory = DataReader.GetChar(i++);
                newTime.NoteTitle = DataReader.GetValue<string>(i++);
                newTime.NoteUsers = DataReader.GetValue<string>(i++);
                newTime.NoteAccountId = DataReader.GetValue<string>(i++);
                newTime.NoteRoomId = DataReader.GetInt32(i++);
                newTime.NoteF = DataReader.GetChar(i++);
                newTime.NoteDate1 = DataReader.GetDateTime(i++);
                newTime.NoteDate2 = DataReader.GetDateTime(i++);
                newTime.NoteDate3 = DataReader.GetDateTime(i++);
                newTime.NoteF1 = DataReader.GetValue<string>(i++);
                newTime.NoteF2 = DataReader.GetValue<string>(i++);
                newTime.NoteF3 = DataReader.GetValue<string>(i++);
                newTime.NoteF4 = DataReader.GetValue<string>(i++);
                newTime.NoteF5 = DataReader.GetValue<string>(i++);
                newTime.NoteF6 = DataReader.GetValue<string>(i++);
                newTime.NoteF7 = DataReader.GetValue<string>(i++);
                newTime.NoteF8 = DataReader.GetValue<string>(i++);
                newTime.NoteF9 = DataReader.GetValue<string>(i++);
                newTime.NoteF10 = DataReader.GetValue<string>(i++);
                newTime.NoteF11 = DataReader.GetValue<string>(i++);
                newTime.NoteF12 = DataReader.GetValue<string>(i++);
                newTime.NoteF13 = DataReader.GetValue<string>(i++);
                newTime.NoteBody = DataReader.GetValue<string>(i++);
                DataReader.Close();

            }
            else
            {
                DataReader.Close();

            }

            return newTime;
        }

        /// <summary>
        /// DataTable counterpart of GetTimesByAccountId, with the same filter and ordering. Fill
        /// errors are swallowed, and the adapter is disposed either way.
        /// </summary>
        public DataTable GetTimesByAccountId1(string AccountId)
        {
            DataSet myDs = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId);
            MySQLClass.cmd1.CommandText = selectStr_Notes + " FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId WHERE NoteF = 'A' AND NoteCategory = 'T'  AND NoteAccountId = @AccountId ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);

            try
            {
                myDs = new DataSet();
                da.Fill(myDs);
            }
            catch (Exception)
            {
            }
            finally
            {
                da.Dispose();
            }
            return myDs.Tables[0];
        }

        /// <summary>
        /// Returns category 'T' notes with NoteF 'A' for one account on one day. The room and user
        /// filters are added only when their arguments are non-blank.
        /// </summary>
        public DataTable GetTimesBy3(string AccountId, DateTime date, string roomId = null, string userId = null)
        {
            DataSet myDs = null;
            string dumRoomId = "";
            string dumUserId = "";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId);
            if (!String.IsNullOrWhiteSpace(roomId))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@RoomId", roomId);
                // Each optional fragment begins with AND and ends in a space, so it can be
                // appended straight after the account condition.
                dumRoomId = " AND NoteRoomId = @RoomId ";
            }

            if (!String.IsNullOrWhiteSpace(userId))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@UserId", userId);
                dumUserId = " AND NoteUsers = @UserId ";
            }

            // The left joins keep notes whose room or user has no match, showing null names. The
            // day is written into the SQL as text in GlobalVars.DateOnlyFormat and compared with
            // NoteDate1 by equality.
            MySQLClass.cmd1.CommandText = "SELECT Account.AccountString AS 'اسم الحساب', usr.UserString AS 'المستخدم', resource.ResourceString AS '"+ GlobalVars.langTable["ResourceName"] + "', DATE_FORMAT(NoteDate1,'%Y-%m-%d') AS 'تاريخ التذكير', DATE_FORMAT(NoteDate2, '%I:%i %p') AS 'بداية الموعد', DATE_FORMAT(NoteDate3, '%I:%i %p') AS 'نهاية الموعد'" + " FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId " +
                " LEFT JOIN resources AS resource ON NoteRoomId = resource.resourceId" +
                " LEFT JOIN users AS usr ON NoteUsers = usr.UserId" +
                " WHERE NoteF = 'A' AND NoteCategory = 'T'  AND NoteAccountId = @AccountId" + dumRoomId + dumUserId +
                " AND NoteDate1 = '" + date.ToString(GlobalVars.DateOnlyFormat) + "'" +
                " ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);

            try
            {
                myDs = new DataSet();
                da.Fill(myDs);
            }
            catch (Exception)
            {
            }
            finally
            {
                da.Dispose();
            }
            return myDs.Tables[0];
        }

        /// <summary>
        /// Returns category 'A' notes with NoteF 'Y' whose NoteDate1 lies between startdate and
        /// endDate, with both ends included. The account, room and user filters each apply only
        /// when non-blank, so with all three blank it returns every such note in the range.
        /// </summary>
        public DataTable GetTimesByParameter(DateTime startdate, DateTime endDate, string AccountId, string roomId = null, string userId = null)
        {
            DataSet myDs = null;
            string dumRoomId = "";
            string dumUserId = "";
            string dumAccountId = "";
            MySQLClass.cmd1.Parameters.Clear();
            if (!String.IsNullOrWhiteSpace(roomId))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@RoomId", roomId);
                dumRoomId = " AND NoteRoomId = @RoomId ";
            }

            if (!String.IsNullOrWhiteSpace(userId))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@UserId", userId);
                dumUserId = " AND NoteUsers = @UserId ";
            }

            if (!String.IsNullOrWhiteSpace(AccountId))
            {
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId);
                dumAccountId = " AND NoteAccountId = @AccountId ";
            }

            // The optional fragments end in spaces, and the text before them ends in one. That
            // keeps the following "AND NoteDate1" separated even when no fragment is added.
            MySQLClass.cmd1.CommandText = "SELECT NoteId AS 'رقم التسلسلي', Account.AccountString AS 'اسم الحساب', Account.SpecialId AS 'رقم الملف', usr.UserString AS 'المستخدم', resource.ResourceString AS '"+ GlobalVars.langTable["ResourceName"] + "', DATE_FORMAT(NoteDate1,'%Y-%m-%d') AS 'تاريخ التذكير', DATE_FORMAT(NoteDate2, '%I:%i %p') AS 'بداية الموعد', DATE_FORMAT(NoteDate3, '%I:%i %p') AS 'نهاية الموعد'" + " FROM notes LEFT JOIN accounts AS Account ON NoteAccountId = Account.AccountId " +
                " LEFT JOIN resources AS resource ON NoteRoomId = resource.resourceId" +
                " LEFT JOIN users AS usr ON NoteUsers = usr.UserId" +
                " WHERE NoteF = 'Y' AND NoteCategory = 'A' " + dumAccountId + dumRoomId + dumUserId +
                "AND NoteDate1 >= '" + startdate.ToString(GlobalVars.DateOnlyFormat) + "'" +
                " AND NoteDate1 <= '" + endDate.ToString(GlobalVars.DateOnlyFormat) + "'" +
                " ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);

            try
            {
                myDs = new DataSet();
                da.Fill(myDs);
            }
            catch (Exception)
            {
            }
            finally
            {
                da.Dispose();
            }
            return myDs.Tables[0];
        }

        /// <summary>
        /// Reads every remaining row into a new Times, taking the first six columns by position as
        /// account, users, room id and the three dates. It relies on the query placing those
        /// columns in that order, with types these getters accept.
        /// </summary>
        static private void GetTimeDataFromReader(List<Times> ListTime, MySqlDataReader Reader)
        {
            while (Reader.Read())
            {
                Times newModel = new Times();
                int i = 0;
                newModel.NoteAccountId = Reader.GetValue<string>(i++);
                newModel.NoteUsers = Reader.GetValue<string>(i++);
                newModel.NoteRoomId = Reader.GetInt32(i++);
                newModel.NoteDate1 = Reader.GetDateTime(i++);
                newModel.NoteDate2 = Reader.GetDateTime(i++);
                newModel.NoteDate3 = Reader.GetDateTime(i++);

                ListTime.Add(newModel);

            }
        }

        /// <summary>
        /// Returns category 'N' notes with NoteF 'A' for every account in the group, joined through
        /// groupjoins by account id. The account name appears twice: once from selectStr_Notes and
        /// once from this extra column.
        /// </summary>
        public DataTable GetTimesByGroupId(int GroupId)
        {
            DataSet myDs = null;
            MySQLClass.cmd1.CommandText = selectStr_Notes + " , Account.AccountString AS 'اسم الحساب' FROM notes, "
                + " groupjoins AS J, accounts AS Account "
                + " WHERE NoteF = 'A' AND NoteCategory = 'N' AND J.GroupId = " + GroupId.ToString() + " AND NoteAccountId = J.AccountId "
                + " AND J.AccountId = Account.AccountId "
                + " ORDER BY NoteDate2 ASC, NoteDate1 ASC;";
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            myDs = new DataSet();

            da.Fill(myDs);
            return myDs.Tables[0];
        }

        /// <summary>
        /// Checks this instance's own NoteDate1, NoteDate2 and NoteDate3 against the account's
        /// stored category 'T' notes on the same day. A note matches when its span contains the
        /// instance's start or its end, bounds included. For a 10:00 to 11:00 instance, a note from
        /// 09:30 to 10:15 matches, while one from 10:15 to 10:45 contains neither point and does
        /// not.
        /// </summary>
        public bool checkTimesExist(String AccountId)
        {
            bool exist = true;
            DataSet myDs = null;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId);
            MySQLClass.cmd1.CommandText = "SELECT * FROM notes WHERE NoteF = 'A' AND NoteCategory = 'T'  AND NoteAccountId = @AccountId AND NoteDate1 = '" + NoteDate1.ToString(GlobalVars.DateOnlyFormat) + "' AND "
                + "( (NoteDate2 <= '" + NoteDate2.ToString(GlobalVars.DateTimeFormat) + "' AND NoteDate3 >='" + NoteDate2.ToString(GlobalVars.DateTimeFormat) + "') OR "
                + "( NoteDate2 <= '" + NoteDate3.ToString(GlobalVars.DateTimeFormat) + "' AND NoteDate3 >='" + NoteDate3.ToString(GlobalVars.DateTimeFormat) + "')" + "); ";
            MySqlDataAdapter da = new MySqlDataAdapter(MySQLClass.cmd1);
            myDs = new DataSet();

            da.Fill(myDs);
            if (myDs.Tables[0].Rows.Count <= 0)
                exist = false;

            return exist;
        }

    }
}
