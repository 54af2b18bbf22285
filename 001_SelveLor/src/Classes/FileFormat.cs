/*
 * Parses fixed-width lines into AttendanceNotReady records using a template string in which runs
 * of one letter mark where each field sits: E employee id, Y year, M month, D day, h hours, m
 * minutes and s seconds. SetIndeces must be called after construction and before populatePars,
 * because it turns the template into start and end positions. populatePars then cuts each span
 * from a line, parses it as an integer and builds the timestamp.
 */
using System;
using System.CodeDom;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace SelveLor.Classes
{
    class FileFormat
    {
        public int startEmpID { get; set; }
        public int endEmpID { get; set; }
        public int startYear { get; set; }
        public int endYear { get; set; }
        public int startMonth { get; set; }
        public int endMonth { get; set; }
        public int startDay { get; set; }
        public int endDay { get; set; }
        public int startHours { get; set; }
        public int endHours { get; set; }
        public int startMins { get; set; }
        public int endMins { get; set; }
        public int startseconds { get; set; }
        public int endseconds { get; set; }
        public string Format { get; set; }

        public FileFormat(string Format)
        {
            this.Format = Format;
           
        }
        /// <summary>
        /// For each letter, its first and last occurrence bound the field, so a field's letters
        /// must be contiguous. IndexOf is case-sensitive, which keeps M (month) apart from m
        /// (minutes). A letter that is missing gives -1 for both bounds.
        /// </summary>
        public void SetIndeces()
        {
            this.startEmpID = Format.IndexOf('E');
            this.endEmpID = Format.LastIndexOf('E');

            this.startDay = Format.IndexOf('D');
            this.endDay = Format.LastIndexOf('D');


            this.startYear = Format.IndexOf('Y');
            this.endYear = Format.LastIndexOf('Y');

            this.startMonth = Format.IndexOf('M');
            this.endMonth = Format.LastIndexOf('M');

            this.startMins = Format.IndexOf('m');
            this.endMins = Format.LastIndexOf('m');

            this.startHours = Format.IndexOf('h');
            this.endHours = Format.LastIndexOf('h');

            this.startseconds = Format.IndexOf('s');
            this.endseconds = Format.LastIndexOf('s');
        }
        public AttendanceNotReady populatePars(string line)
        {
            AttendanceNotReady a = new AttendanceNotReady();
            int seconds = 0;
            // Seconds are optional and default to 0 when the template has no s. Every other field
            // must be present, because a start of -1 makes Substring throw.
            if (startseconds != -1)
                seconds = int.Parse(line.Substring(startseconds, endseconds - startseconds + 1));

            // Span length is end - start + 1, so a template beginning EEEE has start 0 and end 3
            // and takes four characters.
            a.EmpID = line.Substring(startEmpID, endEmpID - startEmpID + 1);
            // Parsing and reprinting drops leading zeros, so 0042 becomes 42; non-digits make
            // int.Parse throw FormatException.
            a.EmpID = int.Parse(a.EmpID).ToString() ?? "";
            // Out-of-range values, such as month 13, make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            a.TransInfo = new DateTime(
                int.Parse(line.Substring(startYear, endYear - startYear + 1)),
                int.Parse(line.Substring(startMonth, endMonth - startMonth + 1)),
                int.Parse(line.Substring(startDay, endDay - startDay + 1)),
                int.Parse(line.Substring(startHours, endHours - startHours + 1)),
                int.Parse(line.Substring(startMins, endMins - startMins + 1)),
                seconds);
            // Every new record starts with Edited 'F' and Processed 'N'.
            a.Edited = 'F';
            a.Processed = 'N';
            return a;
        }
    }
}
