/*
 * Data classes that Newtonsoft.Json fills from a JSON response holding a status and a data object
 * with a login code plus user, company and agent data. Each JsonProperty maps a snake_case key to
 * a PascalCase property, and every value is read as a string.
 */
using Newtonsoft.Json;
using System.Net.Http;

namespace SelveLor.Classes.Helper
{
    // Response models
    public class OTPCode
    {
        [JsonProperty("status")]
        public string Status { get; set; }

        [JsonProperty("data")]
        public ResponseData Data { get; set; }
    }

    public class ResponseData
    {
        [JsonProperty("login_code")]
        public string LoginCode { get; set; }

        [JsonProperty("user_data")]
        public UserData UserData { get; set; }

        [JsonProperty("company_data")]
        public CompanyData CompanyData { get; set; }

        [JsonProperty("agent_data")]
        public AgentData AgentData { get; set; }
    }

    public class UserData
    {
        [JsonProperty("user_id")]
        public string UserId { get; set; }

        [JsonProperty("user_name")]
        public string UserName { get; set; }

        [JsonProperty("login_phone")]
        public string LoginPhone { get; set; }

        [JsonProperty("english_name")]
        public string EnglishName { get; set; }

        [JsonProperty("the_company")]
        public string TheCompany { get; set; }

        [JsonProperty("dashboard_style")]
        public string DashboardStyle { get; set; }

        [JsonProperty("lang_dir")]
        public string LangDir { get; set; }
    }

    public class CompanyData
    {
        [JsonProperty("company_id")]
        public string CompanyId { get; set; }

        [JsonProperty("company_name")]
        public string CompanyName { get; set; }

        [JsonProperty("agent_id")]
        public string AgentId { get; set; }
    }

    /// <summary>
    /// With no properties declared, Newtonsoft skips whatever fields an agent_data object carries,
    /// so a present agent_data becomes an empty instance.
    /// </summary>
    public class AgentData
    {
    }
}
