namespace POS2018
{
    public class Item
    {
        /// <summary>Separates the parts of a barcode, such as a short code and its unit.</summary>
        public static char SEP = '█';
    }
}
