/*
 * Turns raw attendance punches in the Hrattnotready table into one summary record per employee and
 * day. Processing first shifts every unprocessed punch back by its ShiftMinutes, then groups the
 * punches by date and employee. For each group, retreiveAttendance loads the punches in time
 * order, marks them processed and drops near-duplicates. FromNotReadytoReady then takes the gaps
 * between punch pairs as breaks, merges them with the configured breaks, trims the work intervals
 * against them and inserts an HrAttReady. All queries share MySQLClass.cmd1, so each reader must
 * be closed before the next command runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using System.IO.Ports;
using SelveLor.Classes;
using SelveLor.Welcome.Globals;
using SelveLor.Classes.Database;

namespace SelveLor.HrAttendance
{
    class Functions
    {
        /// <summary>Whether the clock at ip answers a ping within timeout ms (true when this machine cannot ping: the connection tells).</summary>
        public static async System.Threading.Tasks.Task<bool> PingAsync(string ip, int timeout)
        {
            try
            {
                using (var ping = new System.Net.NetworkInformation.Ping())
                    return (await ping.SendPingAsync(ip, timeout)).Status == System.Net.NetworkInformation.IPStatus.Success;
            }
            catch (System.Net.NetworkInformation.PingException) { return true; }
        }

        /// <summary>
        /// The hours part is truncated and the minutes part is the remainder: 135 gives 2 and 15,
        /// so the result is "02:15".
        /// </summary>
        public static string ConvertMinitesToString(double minutes)
        {
            string result = "";
            result = ((int)(minutes / 60)).ToString("00") + ":" + (minutes % 60).ToString("00");
            return result;
        }
        /// <summary>
        /// Reads "HH:MM" as hours*60+minutes, so "02:15" gives 135; a null string, a missing colon
        /// or a non-numeric part is caught and yields 0.
        /// </summary>
        public static int ConvertStringtoMinuts(string valueString)
        {
            int res = 0;
            try
            {
                string[] words = valueString.ToString().Split(':');
                res = int.Parse(words[0]) * 60 + int.Parse(words[1]);
            }
            catch (Exception)
            {}
            return res;
        }
        public static void UpdateTransactions()
        {
            // A punch at 01:30 with ShiftMinutes 120 becomes 23:30 of the previous day, so the
            // DATE() grouping in Processing counts it toward the shift's starting day.
            MySQLClass.cmd1.CommandText = "Update Hrattnotready set TransInfo =DATE_SUB(TransInfo,INTERVAL ShiftMinutes Minute) WHERE Processed ='N';";
            // The reader is closed at once so that the shared cmd1 connection is free for the next
            // command.
            MySqlDataReader cr = MySQLClass.cmd1.ExecuteReader();
            cr.Close();
        }
        /// <summary>
        /// Works on the caller's list in place and returns that same list.
        /// </summary>
        public static List<HrAttNotReady> ModifyTransactions(List<HrAttNotReady> AllTransaction)
        {
            List<HrAttNotReady> res = null;
            int count = AllTransaction.Count;
            // After a removal, i steps back, so each punch is compared with the last punch that
            // was kept rather than with the removed one.
            for (int i = 1; i < count; i++)
            {
                TimeSpan diff;
                diff = AllTransaction[i].TransInfo.TimeOfDay.Subtract(AllTransaction[i - 1].TransInfo.TimeOfDay);
                // Only time of day is compared: for 08:00, 08:01:30 and 08:05, the 08:01:30 punch
                // is dropped (diff 1 min) and 08:05 is kept (5 min after 08:00).
                if (diff.Hours == 0 && diff.Minutes <= 2)
                {
                    AllTransaction.RemoveAt(i);
                    i--;
                    count--;
                }
            }
            res = AllTransaction;
            return res;
        }
        public static void Processing()
        {
            List<DateTime> t_dates = new List<DateTime>();
            List<string> EmployeesIDs = new List<string>();
            // This must run before the grouping query so that dates are taken from the shifted
            // times.
            UpdateTransactions();
            MySQLClass.cmd1.CommandText = "SELECT DATE(TransInfo), EmpId FROM Hrattnotready WHERE Processed = 'N' GROUP BY DATE(TransInfo), EmpId;";
            MySqlDataReader cr = MySQLClass.cmd1.ExecuteReader();
            DateTime up = DateTime.MinValue;
            while (cr.Read())
            {
                t_dates.Add(cr.GetDateTime(0));
                EmployeesIDs.Add(cr.GetValue<string>(1));
            }
            // The grouping reader is drained and closed before retreiveAttendance reuses cmd1.
            cr.Close();
            // Groups are handled from the last row read back to the first.
            for (int i = EmployeesIDs.Count - 1; i >= 0; i--)
            {
                DateTime t_date = t_dates[i];
                string EmpId = EmployeesIDs[i];
                t_dates.RemoveAt(i);
                EmployeesIDs.RemoveAt(i);
                List<HrAttNotReady> AllTransactions = null;
                AllTransactions = retreiveAttendance(EmpId, t_date, false);
                // A null result means the query returned no rows, and that group is skipped.
                if (AllTransactions != null)
                    FromNotReadytoReady(AllTransactions, EmpId);
            }
        }
        /// <summary>
        /// Pairs punch 1 with 2, 3 with 4 and so on, the gaps between an out and the next in;
        /// 08:00, 12:00, 13:00, 17:00 gives one break, 12:00–13:00, and two or fewer punches give
        /// none.
        /// </summary>
        public static List<Break> FindBreaks(List<HrAttNotReady> list)
        {
            List<Break> res = new List<Break>();
            Break temp = null;
            int size = list.Count;
            for (int i = 1; i < size - 1 && size > 2; i += 2)
            {
                temp = new Break();
                temp.Start = list[i].TransInfo;
                temp.End = list[i + 1].TransInfo;
                res.Add(temp);
            } 
            return res;
           
        }

        public static List<Break> GetBreaks(int SysId, int type)
        {
            List<Break> res = new List<Break>();
            Break temp = null;
            MySQLClass.cmd1.CommandText = "SELECT start,end FROM Breaks WHERE SysId = " + SysId + " And Type = " + type + " order by start;" ;
            MySqlDataReader r = MySQLClass.cmd1.ExecuteReader();
            // Any error while reading is swallowed and the breaks read so far are returned; the
            // reader is closed either way.
            try
            {
                while (r.Read())
                {
                    temp = new Break();
                    temp.Start = r.GetDateTime(0);
                    temp.End = r.GetDateTime(1);
                    res.Add(temp);
                }
            }
            catch (Exception)
            {}
            finally
            {
                r.Close();
            }
              return res;
        }

        /// <summary>
        /// Punch gaps and configured breaks are combined, sorted by start then end, and merged so
        /// that overlaps are not counted twice.
        /// </summary>
        public static List<Break> ModifiedBreaks(List<HrAttNotReady> list, int SysId, int type)
        {
            List<Break> actual_breaks = FindBreaks(list);
            List<Break> required_breaks = GetBreaks(SysId,type);
            List<Break> all = concateBreaks(actual_breaks, required_breaks);
            List<Break> OrderedBreaks = all.OrderBy(o => o.Start).ThenBy(o => o.End).ToList();
            List<Break> res = ModifyBreaks(OrderedBreaks);
            return res;
        }

        public static List<Break> concateBreaks(List<Break> actual, List<Break> required)
        {
            List<Break> ConcatList = new List<Break>();
            int count = actual.Count;
            for (int i = 0; i < count; i++)
            {
                ConcatList.Add(actual[i]);
            }
            count = required.Count;
            for (int i = 0; i < count; i++)
            {
                ConcatList.Add(required[i]);
            }
            return ConcatList;
        }
        /// <summary>
        /// Edits the Break objects and the list in place, so the merged values also appear in the
        /// lists built by FindBreaks and GetBreaks.
        /// </summary>
        public static List<Break> ModifyBreaks(List<Break> OrderedBreaks)
        {
            int count = OrderedBreaks.Count;
            for (int i = 0; i < count-1; i++)
            {
                // When two breaks share a start, the current one is dropped if the next one lasts
                // at least as long.
                if ((OrderedBreaks[i].Start == OrderedBreaks[i +1].Start) && ( OrderedBreaks[i].End <= OrderedBreaks[i+1].End))
                {
                    OrderedBreaks.RemoveAt(i);
                    i--;
                    count--;
                }
                else
                if (OrderedBreaks[i + 1].Start <= OrderedBreaks[i].End)
                {
                    OrderedBreaks[i].End = OrderedBreaks[i + 1].End;
                    OrderedBreaks.RemoveAt(i+1);
                    count--;
                }
            }

            List<Break> res = OrderedBreaks;
            return res;

        }

        public static int GetminutesFromallBreaks(List<Break> Breaks)
        {
            int size = Breaks.Count;
            int sum = 0;
            
            for (int i = 0; i < size; i++)
                sum += (int)(Breaks[i].End - Breaks[i].Start).TotalMinutes;

            return sum;

        }

        public static List<Break> FindWorkIntervals(List<HrAttNotReady> list)
        {
            List<Break> res = new List<Break>();
            Break temp = null;
            int size = list.Count;
            // Pairs punch 0 with punch 1 and punch 2 with punch 3 (in and out), tagged as Type 1.
            for (int i = 0; i < size - 1; i += 2)
            {
                temp = new Break();
                temp.Start = list[i].TransInfo;
                temp.End = list[i + 1].TransInfo;
                temp.Type = 1;
                res.Add(temp);
            }
            return res;
        }

        /// <summary>
        /// Break items are retyped to 0 in place so that ModifyBreaksAndWorks can tell them apart
        /// from the work intervals, which are Type 1.
        /// </summary>
        public static int TotalWorkMinutes(List<HrAttNotReady> list, List<Break> Breaks , int SysId, int type)
        {
            List<Break> actual_work = FindWorkIntervals(list);
            int size = Breaks.Count;
            for (int i = 0; i < size; i++) Breaks[i].Type = 0;
            List<Break> all = concateBreaks(actual_work, Breaks);
            List<Break> OrderedBreaks = all.OrderBy(o => o.Start).ThenBy(o => o.End).ToList();
            List<Break> BreaksAndWorks = ModifyBreaksAndWorks(OrderedBreaks);
            return GetminutesFromallBreaks(BreaksAndWorks);

        }

        /// <summary>
        /// Breaks are Type 0 and work intervals Type 1; the list must already be sorted by start.
        /// </summary>
        public static List<Break> ModifyBreaksAndWorks(List<Break> OrderedBreaksAndWorks)
        {
            int count = OrderedBreaksAndWorks.Count;
            for (int i = 0; i < count - 1; i++)
            {
                // A break directly before a work interval is removed, and if it ends inside that
                // interval, the work starts at the break's end: break 12:00–13:00 then work
                // 12:30–17:00 gives work 13:00–17:00.
                if (OrderedBreaksAndWorks[i].Type == 0 &&OrderedBreaksAndWorks[i+1].Type == 1)
                {
                    if (OrderedBreaksAndWorks[i].End >= OrderedBreaksAndWorks[i + 1].Start && OrderedBreaksAndWorks[i].End <= OrderedBreaksAndWorks[i + 1].End)
                    {
                        OrderedBreaksAndWorks[i + 1].Start = OrderedBreaksAndWorks[i].End;
                    }
                    OrderedBreaksAndWorks.RemoveAt(i);
                    i--;
                    count--;
                }
                else
                    if (OrderedBreaksAndWorks[i].Type == 1 && OrderedBreaksAndWorks[i + 1].Type == 0)
                    {
                        if (OrderedBreaksAndWorks[i].End >= OrderedBreaksAndWorks[i + 1].Start && OrderedBreaksAndWorks[i].End <= OrderedBreaksAndWorks[i + 1].End)
                        {
                            OrderedBreaksAndWorks[i].End = OrderedBreaksAndWorks[i + 1].Start;
                        }
                    }
            }

            List<Break> res = OrderedBreaksAndWorks;
            return res;

        }
        public static void FromNotReadytoReady( List<HrAttNotReady> NotReadyList, string EmpId)
        {
            HrAttReady hr = new HrAttReady();
            hr.EmpID = EmpId;
            HrAttSystem SysConfigInfo = new HrAttSystem();
            // NotReadyList is never empty here, because retreiveAttendance returns null when there
            // are no rows and ModifyTransactions never removes the first punch.
            hr.ShiftMinutes= NotReadyList[0].ShiftMinutes;
            hr.TDate = NotReadyList[0].TransInfo;

            TimeSpan chrono = new TimeSpan(4, 0, 0);

            // A separate list, but it holds the same punch objects.
            List<HrAttNotReady> AllTransactions = new List<HrAttNotReady>(NotReadyList);

            if ( !SysConfigInfo.BeforeStart && (NotReadyList[0].TransInfo.TimeOfDay < chrono ))
                NotReadyList[0].TransInfo.Add(chrono);
            
            hr.StartHour = NotReadyList[0].TransInfo;



            // An even punch count is treated as complete in/out pairs; with an odd count, the
            // record is inserted without an end hour or totals.
            if (NotReadyList.Count % 2 == 0)
            {
                hr.Complete = 'Y';
                hr.EndHour = NotReadyList[NotReadyList.Count - 1].TransInfo;
                List<Break> Breaks =ModifiedBreaks(NotReadyList, 1, 1);
                // The break total is taken before Breaks is passed to TotalWorkMinutes, which
                // changes the Type of its items.
                hr.TotalBreakMinutes = GetminutesFromallBreaks(Breaks);
                hr.TotalMinutes = TotalWorkMinutes(AllTransactions,Breaks, 1, 1);
            }
            else
            {
                hr.Complete = 'N';
            }

            hr.Processed = 'N';
            hr.Edited = 'N';


            hr.Insert();
        }
     
        public static List<HrAttNotReady> retreiveAttendance(string Employee_ID, DateTime T_Date, bool IsAll)
        {

            DateTime start_day = DateTime.Today;
            List<HrAttNotReady> TransactionsList = null;

            //Querying
            MySQLClass.cmd1.Parameters.Clear();
            // The employee id is bound as a parameter, while the date is formatted into the SQL
            // text with GlobalVars.DateOnlyFormat.
            MySQLClass.cmd1.Parameters.AddWithValue("@EmpID", Employee_ID);
            // IsAll chooses between the two command texts; Processing passes false.
            if (IsAll)
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM  HrAttnotReady WHERE EmpID = @EmpID AND Date(TransInfo) = '" + T_Date.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat) + "' order by TransInfo;";
            }
            else
            {
                MySQLClass.cmd1.CommandText = "SELECT * FROM  HrAttnotReady WHERE EmpID = @EmpID AND Date(TransInfo) = '" + T_Date.ToString(SelveLor.Welcome.Globals.GlobalVars.DateOnlyFormat) + " AND Processed= N ' order by TransInfo;";
            }
            MySqlDataReader r = MySQLClass.cmd1.ExecuteReader();

            string updates = "";
            if(r.HasRows)
            {
                // The update is queued only when the query returned rows, and it runs only after
                // the reader is closed.
                updates = "UPDATE HrAttNotReady SET Processed = 'Y' where Processed = 'N' ";
                TransactionsList = new List<HrAttNotReady>();
            }
            while (r.Read())
            {
                
                HrAttNotReady temp = new HrAttNotReady();
                // Columns are read by position, so the table's column order must be EmpID,
                // TransInfo, Edited, Processed.
                int i = 0;
                temp.EmpID = r.GetValue<string>(i++);
                temp.TransInfo = r.GetDateTime(i++);
                temp.Edited = r.GetValue<string>(i++);
                temp.Processed = r.GetChar(i++);
                // The in-memory copy is marked 'Y' to match the update that follows.
                temp.Processed = 'Y';
                TransactionsList.Add(temp);
            }
            r.Close();
            // The parameter is cleared so that the following commands on the shared cmd1 do not
            // carry @EmpID.
            MySQLClass.cmd1.Parameters.Clear();
            if (updates != "")
            {
                MySQLClass.cmd1.CommandText = updates;
                MySQLClass.cmd1.ExecuteNonQuery();
            }

            if (TransactionsList == null)
            {
                return null;
            }
            else
            {
                List<HrAttNotReady> res;
                res = ModifyTransactions(TransactionsList);
                return res;
            }
        }
    }     
}
