using System;

namespace SelveLor.Welcome.Globals
{
    /// <summary>Small helpers on the program's values that the screens call.</summary>
    public static class ExtensionsMethods
    {
        /// <summary>The time of day of value on the day of date (a time picker's time on the chosen day).</summary>
        public static DateTime ChangeDateOnly(this DateTime value, DateTime date)
        {
            return date.Date + value.TimeOfDay;
        }
    }
}
