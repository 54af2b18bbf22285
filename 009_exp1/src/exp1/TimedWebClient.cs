// A WebClient whose requests give up after a time, written from its callers (readVersion, the backup-service check).
using System;
using System.Net;

namespace exp1
{
    public class TimedWebClient : WebClient
    {
        /// <summary>Milliseconds before a request gives up.</summary>
        public int Timeout { get; set; } = 5000;

        protected override WebRequest GetWebRequest(Uri address)
        {
            WebRequest request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            return request;
        }
    }
}
