/*
 * Plain data classes with no logic: an order, its list of items and its delivery block.
 */
using System.Collections.Generic;

namespace OnlinePrinting.Classes
{
    /// <summary>
    /// One order as the order service sends it. Property names match the JSON keys exactly.
    /// </summary>
    public class orders
    {
        public string order_id { get; set; }
        public string order_form { get; set; }
        public string order_type { get; set; }
        public string order_date { get; set; }
        public string location_id { get; set; }
        public string location_name { get; set; }
        public string printer_name { get; set; }
        public string printed_by { get; set; }
        public string company_logo { get; set; }
        public string company_phone { get; set; }
        public string resto_logo { get; set; }
        public string resto_phone { get; set; }
        /// <summary>
        /// Amounts, the discount percent and the date are strings, so callers must parse them
        /// before doing arithmetic or formatting.
        /// </summary>
        public string total_amount { get; set; }
        public string discount_percent { get; set; }
        public string final_amount { get; set; }
        public string footer_note { get; set; }
        public List<OrderItem> order_items { get; set; }
        public DeliveryDetails delivery_details { get; set; }
    }

    public class DeliveryDetails
    {
        /// <summary>
        /// is_delivery is a string rather than a bool, so callers compare its text.
        /// </summary>
        public string is_delivery { get; set; }
        public string person_name { get; set; }
        public string person_address { get; set; }
        public string person_phone1 { get; set; }
        public string person_phone2 { get; set; }
    }
}
