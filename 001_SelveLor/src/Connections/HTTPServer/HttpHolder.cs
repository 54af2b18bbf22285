/*
 * Carries one HTTP exchange: who sent it, the operation type, and the Data text. Data holds
 * incoming JSON, or the outgoing reply or error text.
 */
using ClientHttpServer.Classes;
using System;

namespace ClientHttpServer.Classes
{
    public class HttpHolder
    {
        public string CustomerId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Joins both ids with a pipe, so CustomerId "C7" and UserId 12 give "C7|12".
        /// </summary>
        public string UId => CustomerId + "|" + UserId.ToString();
        public string MacAddress { get; set; }

        public Version Version { get; set; }
        public string DefProfile { get; set; }
        public HttpOperationType HttpOperationType { get; set; }
        public string Data { get; set; }
        public override string ToString()
        {
            return string.Format("CustomerId:{0} CustomerId:{1} HttpOperationType:{2} Data:{3}",
                CustomerId, UserId, HttpOperationType, Data);
        }
    }
}
