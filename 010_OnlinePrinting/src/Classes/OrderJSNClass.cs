/*
 * Top-level reply to the orders request: a status plus order records.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OnlinePrinting.Classes
{
    public class OrderJSNClass
    {
        public string status { get; set; }
        public List<orders> data { get; set; }
    }
}
