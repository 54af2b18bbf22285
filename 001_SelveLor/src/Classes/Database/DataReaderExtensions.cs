using System;
using System.Data;

namespace SelveLor.Classes.Database
{
    public static class DataReaderExtensions
    {
        public static T GetValue<T>(this IDataRecord reader, string columnName)
        {
            object value = reader[columnName];
            
            // A NULL column returns default(T), such as 0 or null, not an error.
            if (value == DBNull.Value)
            {
                return default(T);
            }

            // Convert.ChangeType does not handle nullable T, and it throws when the value cannot
            // be converted.
            return (T)Convert.ChangeType(value, typeof(T));
        }

        public static T GetValue<T>(this IDataRecord reader, int columnIdx)
        {
            object value = reader[columnIdx];
            
            if (value == DBNull.Value)
            {
                return default(T);
            }

            return (T)Convert.ChangeType(value, typeof(T));
        }
    }
}

namespace SelveLor.Classes.Database
{
    public static class ValueExtensions
    {
        /// <summary>
        /// The value as stored in a BOOL column written as text: '1' or '0'.
        /// </summary>
        public static char ConvertToChar(this bool value)
        {
            return value ? '1' : '0';
        }

        public static string Fmt(this string format, params object[] args)
        {
            return string.Format(format, args);
        }
    }
}
