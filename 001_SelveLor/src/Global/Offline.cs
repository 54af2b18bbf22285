namespace SelveLor.Global
{
    /// <summary>The names that the barcode entry of the invoice screen reads (it imports them with using static).</summary>
    public static class Offline
    {
        /// <summary>
        /// The kinds of invoice by the index of the screen's kind list (comboBox1): what comes in
        /// (buy), what goes out piece by piece or wholesale (sell), the machine invoice and the
        /// two returns.
        /// </summary>
        public enum billFormat
        {
            كمية_وارد = 0,
            صرف_قطاعي_جملة = 1,
            مكنة = 2,
            مردود_وارد = 3,
            مردود_صرف = 4
        }
    }
}
