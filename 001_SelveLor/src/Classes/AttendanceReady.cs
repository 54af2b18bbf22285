using System;

namespace SelveLor.Classes
{
    /// <summary>An attendance day as the attendance grids show it (AttendanceHelper reads it from their rows).</summary>
    public class AttendanceReady
    {
        public string EmpID { get; set; }
        public DateTime TDate { get; set; }
        public DateTime StartHour { get; set; }
        public DateTime EndHour { get; set; }
        public DateTime StartBreak { get; set; }
        public DateTime EndBreak { get; set; }
        public int TotalMinutes { get; set; }
        public char Complete { get; set; }
        public char Edited { get; set; }
        public char Processed { get; set; }
    }
}
