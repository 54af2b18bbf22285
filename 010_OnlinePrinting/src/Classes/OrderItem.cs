/*
 * Describes one line of an order as received in JSON, with amounts kept as strings and the printer
 * that line goes to.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace OnlinePrinting.Classes
{
    public class OrderItem
    {
        public string item_name { get; set; }
        public string item_quantity { get; set; }
        public string item_price { get; set; }
        public string item_total { get; set; }
        public List<ItemDetail> item_details { get; set; }

        public string printer_name { get; set; }
        public string printer_title { get; set; }

    



    }
}
