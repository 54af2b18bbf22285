namespace SelveLor.Classes
{
    public partial class A_Searcher
    {
        /// <summary>
        /// What the user had typed or scanned when a row was chosen (the whole barcode of a shoe,
        /// whose last digits name its size and colour).
        /// </summary>
        public string LastString = "";
        public bool ShoesMap;
    }
}
