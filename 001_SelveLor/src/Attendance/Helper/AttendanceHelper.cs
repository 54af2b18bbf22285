/*
 * Turns attendance rows, from a DataGridView or a DataTable, into AttendanceReady records and
 * computes each day's worked, extra and missing time as "HH:MM" strings. The two readers share one
 * fixed column layout and report failure through their bool result rather than throwing.
 * CalculateWorkHours1 applies break-window and substitution rules, while
 * CalculateWorkHours_HoursSystem deducts breaks plainly. Both take the day's requirement from
 * GetRequiredMinutesPerDay and the work span from GetWorkedHoursPreDay. A stamp equal to
 * DateTime.MinValue counts as missing throughout, and all members are static with no state kept
 * between calls.
 */
using SelveLor.Classes;
using System;
using System.Data;
using System.Windows.Forms;

namespace SelveLor.Attendance.Helper
{
    public static class AttendanceHelper
    {
        /// <summary>
        /// Reads one grid row by fixed column positions: 0 employee id, 2 date as dd-MM-yyyy, 4
        /// start, 5 break start, 6 break end, 7 end, and 9 to 11 single-character flags. Any
        /// exception makes it return false. Causes include an empty cell (null Value), a date in
        /// another format, or a flag cell not holding exactly one character. att is then left
        /// partly filled, so callers must check the result.
        /// </summary>
        internal static bool GetAttendanceFromGridRow(int Rowindex, DataGridView gridView, out AttendanceReady att)
        {
            att = new AttendanceReady();
            bool res = false;


            try
            {
                DataGridViewRow dgRow = gridView.Rows[Rowindex];
                att.EmpID = dgRow.Cells[0].Value.ToString();
                att.TDate = DateTime.ParseExact(dgRow.Cells[2].Value.ToString(), "dd-MM-yyyy", null);

                DateTime valueDate;

                // A time cell that does not parse leaves that field as constructed instead of
                // failing the whole row.
                if (DateTime.TryParse(dgRow.Cells[4].Value.ToString(), out valueDate))
                    att.StartHour = valueDate;

                if (DateTime.TryParse(dgRow.Cells[7].Value.ToString(), out valueDate))
                    att.EndHour = valueDate;

                if (DateTime.TryParse(dgRow.Cells[5].Value.ToString(), out valueDate))
                    att.StartBreak = valueDate;

                if (DateTime.TryParse(dgRow.Cells[6].Value.ToString(), out valueDate))
                    att.EndBreak = valueDate;

                // calculateMinutes gives 0 when either stamp is MinValue, so a row missing its
                // start or end still loads with TotalMinutes 0. Break stamps are not subtracted
                // here.
                att.TotalMinutes = (int)calculateMinutes(att.StartHour, att.EndHour);

                att.Complete = char.Parse(dgRow.Cells[9].Value.ToString());

                att.Edited = char.Parse(dgRow.Cells[10].Value.ToString());
                att.Processed = char.Parse(dgRow.Cells[11].Value.ToString());
                res = true;

            }
            catch (Exception)
            {
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Same column layout and failure rules as GetAttendanceFromGridRow, reading a DataRow
        /// instead. A DBNull field becomes an empty string, which fails the exact date parse or
        /// char.Parse and makes the method return false.
        /// </summary>
        internal static bool GetAttendanceFromDataRow(DataRow row, out AttendanceReady attendanceReady)
        {
            attendanceReady = new AttendanceReady();
            bool res = false;


            try
            {
                attendanceReady.EmpID = row[0].ToString();
                attendanceReady.TDate = DateTime.ParseExact(row[2].ToString(), "dd-MM-yyyy", null);

                DateTime valueDate;

                if (DateTime.TryParse(row[4].ToString(), out valueDate))
                    attendanceReady.StartHour = valueDate;

                if (DateTime.TryParse(row[7].ToString(), out valueDate))
                    attendanceReady.EndHour = valueDate;

                if (DateTime.TryParse(row[5].ToString(), out valueDate))
                    attendanceReady.StartBreak = valueDate;

                if (DateTime.TryParse(row[6].ToString(), out valueDate))
                    attendanceReady.EndBreak = valueDate;

                attendanceReady.TotalMinutes = (int)calculateMinutes(attendanceReady.StartHour, attendanceReady.EndHour);

                attendanceReady.Complete = char.Parse(row[9].ToString());

                attendanceReady.Edited = char.Parse(row[10].ToString());
                attendanceReady.Processed = char.Parse(row[11].ToString());
                res = true;

            }
            catch (Exception)
            {
                res = false;
            }

            return res;
        }


        /// <summary>
        /// Computes one day's totals for the break-aware system. All three outputs stay "00:00"
        /// unless both start and end stamps are present.
        /// </summary>
        internal static void CalculateWorkHours1(AttendanceReady att, AttendanceSystems sys, out String totalTime, out String extraHours, out String negativeHours)
        {
            //**************ورادى***********
            totalTime = "00:00";
            extraHours = "00:00";
            negativeHours = "00:00";


            double reuiredMinPerDay = GetRequiredMinutesPerDay(att, sys);


            if (att.EndHour != DateTime.MinValue && att.StartHour != DateTime.MinValue)
            {


                if (att.StartBreak != DateTime.MinValue && att.EndBreak != DateTime.MinValue)
                {

                    //*****************هل يوجد استراحه فى الموظف**********

                    TimeSpan empBreakInterval = att.EndBreak.TimeOfDay.Subtract(att.StartBreak.TimeOfDay);
                    // Break length uses only the time of day of each stamp, so dates on the break
                    // stamps are ignored. The system's break bounds are plain times.
                    double empBreakTimeMin = empBreakInterval.TotalMinutes;
                    double sysBreakTimeMin = 0;
                    double AllowedPenaltyeExceptBreakMin = 0;

                    TimeSpan sysBreakInterval = sys.EndBreak.Subtract(sys.StartBreak);

                    double absBreakTimeMin = sysBreakInterval.TotalMinutes;




                    // With a forced break, only employee break time outside the system window is
                    // penalized, and the window itself is deducted separately through
                    // sysBreakTimeMin. The branches are exclusive: a break starting before and
                    // ending after the window takes the first one, otherwise only one overrun
                    // counts. A break wholly inside the window adds nothing. Example: window
                    // 12:00–12:30 and break 11:50–12:40 give 50 − 30 = 20 penalty minutes.
                    if (sys.ForceBreak)//****لو كانت الاستراحة فى النظام اجبارية*******
                    {

                        //*********لو بدأت استراحة الموظف قبل استراحة النظام وانتهت بعدها يحسب الفرق كله*******
                        if (att.EndBreak.TimeOfDay > sys.EndBreak &&
                            att.StartBreak.TimeOfDay < sys.StartBreak)
                            AllowedPenaltyeExceptBreakMin += empBreakTimeMin - absBreakTimeMin;

                        //***********لو كان بدايية وقت استراحه الموظف أقل من بداية استراحه النظام يتم حساب الفرق بين 
                        //*********وقت البداية فقط

                        else if (att.StartBreak.TimeOfDay < sys.StartBreak)
                        {
                            TimeSpan difference = sys.StartBreak.Subtract(att.StartBreak.TimeOfDay);
                            double min = difference.TotalMinutes;
                            AllowedPenaltyeExceptBreakMin += min;

                        }

                        //***********لو كان نهاية وقت استراحه الموظف أكبر من نهاية استراحه النظام يتم حساب الفرق بين 
                        //*********وقت النهاية فقط
                        else if (att.EndBreak.TimeOfDay > sys.EndBreak)
                        {
                            TimeSpan difference = att.EndBreak.TimeOfDay.Subtract(sys.EndBreak);
                            double min = difference.TotalMinutes;
                            AllowedPenaltyeExceptBreakMin += min;

                        }
                        sysBreakTimeMin = sys.EndBreak.Subtract(sys.StartBreak).TotalMinutes;
                    }
                    else//****لو كانت الاستراحة فى النظام اختيارية*******
                    {
                        // With an optional break, the whole employee break becomes the penalty and
                        // sysBreakTimeMin stays 0, so the subtraction below removes the break
                        // exactly once.
                        AllowedPenaltyeExceptBreakMin += att.EndBreak.TimeOfDay.Subtract(att.StartBreak.TimeOfDay).TotalMinutes;
                    }
                    TimeSpan workedHours = GetWorkedHoursPreDay(att, sys);

                    double empWorkingMin = workedHours.TotalMinutes;
                    // Net minutes worked. Continuing the example with 08:00–17:00 (540 minutes)
                    // gives 540 − 20 − 30 = 490.
                    double lastEmpWorkingMin = empWorkingMin - AllowedPenaltyeExceptBreakMin - sysBreakTimeMin;


                    // With Substitute, extra time is net minutes over the requirement, so penalty
                    // minutes are offset by extra work. With 480 required the example gives total
                    // 08:00, extra 00:10 and negative 00:00. When short, extraHours stays "00:00".
                    if (sys.Substitute)
                    {
                        if (lastEmpWorkingMin >= reuiredMinPerDay)
                        {
                            totalTime = ConvertMinitesToString(reuiredMinPerDay);

                            extraHours = ConvertMinitesToString(lastEmpWorkingMin - reuiredMinPerDay);
                            negativeHours = "00:00";
                        }


                        else
                        {
                            totalTime = ConvertMinitesToString(lastEmpWorkingMin);


                            double ab = reuiredMinPerDay - lastEmpWorkingMin;

                            negativeHours = ConvertMinitesToString(ab);
                        }

                    }

                    else
                    {
                        // Without Substitute the comparison ignores the penalty. The example's 540
                        // − 30 = 510 yields total 08:00 and extra 00:30, with the 20 penalty
                        // minutes reported on their own as negative 00:20.
                        if (empWorkingMin - sysBreakTimeMin >= reuiredMinPerDay)
                        {
                            totalTime = ConvertMinitesToString(reuiredMinPerDay);

                            extraHours = ConvertMinitesToString(empWorkingMin - sysBreakTimeMin - reuiredMinPerDay);

                            negativeHours = ConvertMinitesToString(AllowedPenaltyeExceptBreakMin);

                        }


                        else
                        {
                            totalTime = ConvertMinitesToString(lastEmpWorkingMin);


                            double ab = reuiredMinPerDay - lastEmpWorkingMin;

                            negativeHours = ConvertMinitesToString(ab);
                        }
                    }


                }

                else
                {
                    // No usable break pair: the full start-to-end span counts as work with nothing
                    // deducted.
                    TimeSpan workedHours = GetWorkedHoursPreDay(att, sys);
                    double workingMin = workedHours.TotalMinutes;

                    // Strictly greater, so working exactly the requirement falls to the else
                    // branch and reports negative "00:00". Extra minutes are truncated before
                    // splitting: 545.7 − 480 becomes 65, giving "01:05".
                    if (workingMin > reuiredMinPerDay)
                    {

                        totalTime = ConvertMinitesToString(reuiredMinPerDay);
                        string extraHoursPart = ((int)(workingMin - reuiredMinPerDay) / 60).ToString("00");

                        string extraMinutesPart = ((int)(workingMin - reuiredMinPerDay) % 60).ToString("00");


                        extraHours = extraHoursPart + ":" + extraMinutesPart;




                    }

                    else
                    {

                        totalTime = ((int)workedHours.TotalMinutes / 60).ToString("00") + ":" + (workedHours.TotalMinutes % 60).ToString("00");

                        double ab = reuiredMinPerDay - workingMin;

                        negativeHours = (((int)ab / 60)).ToString("00") + ":" + (ab % 60).ToString("00");

                    }
                }


            }


        }


        /// <summary>
        /// The span is a full DateTime difference, so dates count. A shift whose end stamp carries
        /// the next day's date yields a positive span across midnight.
        /// </summary>
        private static TimeSpan GetWorkedHoursPreDay(AttendanceReady att, AttendanceSystems sys)
        {
            //*******وقت الدوام الفعلى******
            TimeSpan empWorkHourInterval = att.EndHour.Subtract(att.StartHour);

            return empWorkHourInterval;
        }

        /// <summary>
        /// Supplies the day's required minutes to both calculation methods. The temporary figure
        /// wins only inside a valid temporary period.
        /// </summary>
        private static double GetRequiredMinutesPerDay(AttendanceReady att, AttendanceSystems sys)
        {
            double reuiredMinPerDay = 0;

            // Both bounds are inclusive, so a record dated exactly on TempStartDate or TempEndDate
            // uses TempTotalMinutes. A period that starts and ends on one day is none: the
            // systems' screen saves dates left unset as one day, the day it was opened.
            if (att.TDate >= sys.TempStartDate && att.TDate <= sys.TempEndDate && sys.TempStartDate < sys.TempEndDate)
            {
                reuiredMinPerDay = sys.TempTotalMinutes;
            }

            else
                reuiredMinPerDay = sys.TotalMinutes;
            return reuiredMinPerDay;
        }

        /// <summary>
        /// Hours-based variant with the same start/end and requirement rules as
        /// CalculateWorkHours1. Every break minute is deducted, with no system window and no
        /// penalty. There is no negative-hours output, so a short day only shows a smaller total.
        /// </summary>
        internal static void CalculateWorkHours_HoursSystem(AttendanceReady att, AttendanceSystems sys, out string totalTime, out string extraHours)
        {
            //**************ساعى***********
            totalTime = "00:00";
            extraHours = "00:00";

            double reuiredMinPerDay = GetRequiredMinutesPerDay(att, sys);


            // Both start and end stamps are required. Otherwise both outputs stay "00:00".
            if (att.EndHour != DateTime.MinValue && att.StartHour != DateTime.MinValue)
            {

                // Both break stamps are required. If one is missing, the day is treated as
                // having no break.
                if (att.StartBreak != DateTime.MinValue && att.EndBreak != DateTime.MinValue)
                {
                    // Unlike CalculateWorkHours1, the break here is a full DateTime difference, so
                    // dates on the break stamps matter.
                    TimeSpan empBreakInterval = att.EndBreak.Subtract(att.StartBreak);
                    double empBreakTimeMin = empBreakInterval.TotalMinutes;
                    TimeSpan workedHours = GetWorkedHoursPreDay(att, sys);
                    double workingMin = workedHours.TotalMinutes;


                    double lastWorkingMin = workingMin - empBreakTimeMin;

                    // Example: 09:00–18:00 with a 13:00–14:00 break and 420 required gives 540 −
                    // 60 = 480, so total 07:00 and extra 01:00. Equality counts as meeting the
                    // requirement here, unlike the no-break branch below.
                    if (lastWorkingMin >= reuiredMinPerDay)
                    {
                        totalTime = ConvertMinitesToString(reuiredMinPerDay);

                        extraHours = ((int)((lastWorkingMin - reuiredMinPerDay) / 60)).ToString("00") + ":" + ((int)(lastWorkingMin - reuiredMinPerDay) % 60).ToString("00");

                    }

                    else
                    {
                        totalTime = ((int)(lastWorkingMin / 60)).ToString("00") + ":" + ((int)lastWorkingMin % 60).ToString("00");

                    }
                }



                else
                {
                    TimeSpan workedHours = GetWorkedHoursPreDay(att, sys);
                    double workingMin = workedHours.TotalMinutes;

                    if (workingMin > reuiredMinPerDay)
                    {

                        totalTime = ConvertMinitesToString(reuiredMinPerDay);
                        string extraHoursPart = ((int)(workingMin - reuiredMinPerDay) / 60).ToString("00");

                        string extraMinutesPart = ((int)(workingMin - reuiredMinPerDay) % 60).ToString("00");

                        extraHours = extraHoursPart + ":" + extraMinutesPart;



                    }

                    else
                    {

                        totalTime = ((int)workedHours.TotalMinutes / 60).ToString("00") + ":" + (workedHours.TotalMinutes % 60).ToString("00");

                    }
                }




            }
        }

        /// <summary>
        /// Returns whole minutes between the stamps, with seconds cut off by the long cast. Either
        /// stamp equal to MinValue gives 0, and an end before the start gives a negative count.
        /// </summary>
        public static long calculateMinutes(DateTime startDate, DateTime endDate)
        {

            TimeSpan ts;
            if ((startDate != DateTime.MinValue) && (endDate != DateTime.MinValue))
                ts = endDate.Subtract(startDate);
            else
                ts = new System.TimeSpan(0, 0, 0, 0, 0);
            return (long)ts.TotalMinutes;


        }

        /// <summary>
        /// The hour part is the truncated minutes divided by 60, and the minute part is the
        /// remainder with at least two digits. So 125 becomes "02:05" and 6000 becomes "100:00".
        /// </summary>
        public static string ConvertMinitesToString(double minutes)
        {
            string minutesString = "";

            minutesString = ((int)minutes / 60).ToString("00") + ":" + (minutes % 60).ToString("00");
            return minutesString;
        }

        /// <summary>
        /// Reads "H:MM" text back into minutes: "07:30" gives 7×60 + 30 = 450. Anything after a
        /// second colon is ignored. Null, a missing colon or non-numeric parts all return 0.
        /// </summary>
        public static int GetMinetsFromString(String valueString)
        {

            int totalminets = 0;
            try
            {
                String[] prts = valueString.ToString().Split(':');
                totalminets = (int.Parse(prts[0]) * 60 + int.Parse(prts[1]));
            }
            catch (Exception)
            {


            }
            return totalminets;
        }

        /// <summary>
        /// True only when the day runs forward and the break lies strictly inside it and also runs
        /// forward; touching a bound fails. Example: 08:00–16:00 with a 12:00–12:30 break is
        /// complete, but a break starting at 08:00 is not. A zero break pair fails whenever the
        /// start is at or after midnight.
        /// </summary>
        public static Boolean IsComplete(TimeSpan StartHour, TimeSpan EndHour, TimeSpan StartBreak, TimeSpan EndBreak)
        {

            bool res = false;

            if (StartHour < EndHour)
            {

                bool resBreak = false;

                if ((StartBreak > StartHour && StartBreak < EndHour) &&
                    (EndBreak > StartHour && EndBreak < EndHour) &&
                    (StartBreak < EndBreak))
                    resBreak = true;
                if (resBreak)
                    res = true;
            }
            return res;


        }
    }
}
