/*
 * Static format checks for text input. Every check returns false on null, empty or whitespace-only
 * text before any pattern or parse is tried.
 */
using System.Text.RegularExpressions;

namespace SelveLor.ReportsEngine.Helpers
{
    public sealed class InputeValidation
    {
        public static bool Is_String(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            // The range A-z also spans the ASCII symbols between Z and a, such as [ and ^.
            Regex regx = new Regex(@"^[ء-يa-zA-z-_ ]*$");
            return regx.IsMatch(text);
        }
        public static bool Is_Integer(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            // Allows ASCII digits only, so "-5" fails. There is no length limit, so a digit string
            // too large for int still passes.
            Regex regx = new Regex(@"^[0-9]*?$");
            return regx.IsMatch(text);
        }
        public static bool Is_Double(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return false;
            // "3.5" passes, while ".5" and "3." fail. In .NET, \d also matches non-ASCII digits.
            Regex regx = new Regex(@"^[0-9]\d*(\.\d+)?$");
            return regx.IsMatch(text);
        }
        public static bool Is_Email(string emailAddress)
        {
            
            if (!string.IsNullOrWhiteSpace(emailAddress))
            {
                Regex re = new Regex(@"^[_a-zA-Z0-9-]+(\.[_a-zA-Z0-9-]+)*@[a-zA-Z0-9-]+(\.[a-zA-Z0-9-]+)*\.(([0-9]{1,3})|([a-zA-Z]{2,3})|(aero|coop|info|museum|name))$");
                System.Text.RegularExpressions.Match resultEmail = re.Match(emailAddress);
                return resultEmail.Success;
            }

            return false;

        }

        public static bool CanConvertToInt (string input, out int result)
        {
            result = 0;
            // Unlike Is_Integer, this allows a leading sign and surrounding spaces and fails
            // outside the int range. result stays 0 whenever it returns false.
            return (!string.IsNullOrWhiteSpace(input) && int.TryParse(input, out result));
        }
        public static bool CanConvertToDouble(string input, out double result)
        {
            result = 0;
            return (!string.IsNullOrWhiteSpace(input) && double.TryParse(input, out result));
        }
    }
}
