/*
 * Replaces each Arabic-Indic digit with its ASCII digit and leaves every other character as it is;
 * calling it on a null string throws.
 */
namespace ClientHttpServer.Global
{
    static public class StrExtensions
    {
        public static string ReplaceArabicDigits(this string str)
        {
            return str
            .Replace("٠", "0")
            .Replace("١", "1")
            .Replace("٢", "2")
            .Replace("٣", "3")
            .Replace("٤", "4")
            .Replace("٥", "5")
            .Replace("٦", "6")
            .Replace("٧", "7")
            .Replace("٨", "8")
            .Replace("٩", "9")
            .Replace("٠", "0");
        }
    }
}
