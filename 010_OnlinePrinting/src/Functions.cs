using System.Net.Http;
using System.Threading.Tasks;

namespace OnlinePrinting
{
    public static class Functions
    {
        /// <summary>
        /// The body of the answer to a GET of the url. Network and HTTP errors throw to the caller.
        /// </summary>
        public static async Task<string> SendAndReceiveGET(string url)
        {
            using (var client = new HttpClient())
                return await client.GetStringAsync(url);
        }
    }
}
