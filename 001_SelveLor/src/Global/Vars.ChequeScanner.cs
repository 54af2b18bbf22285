namespace SelveLor.Global
{
    public static partial class Vars
    {
        /// <summary>The cheque scanner of the receipt vouchers, started at the first scan and kept until the voucher closes.</summary>
        public static ScannerCheque.ScannerEpson scannerEpson;
    }
}
