using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SelveLor.HrAttendance
{
    /// <summary>A break, or with Type 1 a work interval, of an attendance day.</summary>
    public class Break
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public int Type { get; set; }
    }

    /// <summary>A punch of the face clock's log: {"EmpId":..,"TransDate":"yyyy-MM-dd HH:mm:ss"}.</summary>
    public class LogTime
    {
        [JsonNumberHandling(JsonNumberHandling.AllowReadingFromString)]
        public long EmpId { get; set; }
        public DateTime TransDate { get; set; }
    }

    /// <summary>Reads and writes the clock's times, "yyyy-MM-dd HH:mm:ss".</summary>
    public class JsonDateTimeConverter_yyyyMMdd_HHmmss : JsonConverter<DateTime>
    {
        const string Format = "yyyy-MM-dd HH:mm:ss";

        public override DateTime Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return DateTime.ParseExact(reader.GetString(), Format, CultureInfo.InvariantCulture);
        }

        public override void Write(Utf8JsonWriter writer, DateTime value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString(Format, CultureInfo.InvariantCulture));
        }
    }
}
