namespace OnlinePrinting.Classes
{
    /// <summary>
    /// One option of an order item, such as a size or an extra, with its value and price.
    /// </summary>
    public class ItemDetail
    {
        public string option_name { get; set; }
        public string option_value { get; set; }
        public string option_price { get; set; }
    }
}
