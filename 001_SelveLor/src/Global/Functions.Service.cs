using Newtonsoft.Json;

namespace SelveLor.Global
{
    /// <summary>
    /// The members that the service 003_ClientHttpServer calls.
    /// </summary>
    public static partial class Functions
    {
        /// <summary>
        /// Appends a line to the service's day log (UserFiles/Logs/ClientHttpServer yyyy-MM-dd.txt).
        /// </summary>
        public static void AppendLog(string text)
        {
            AppendLog("ClientHttpServer", text);
        }

        /// <summary>
        /// The object that the JSON text holds.
        /// </summary>
        public static T Deserialize<T>(string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
