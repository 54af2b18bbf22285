/*
 * Turns an amount into words: the Arabic form for the number given to the constructor, and the
 * English form for a value passed in. Both split off the whole part and two-digit hundredths,
 * spell the whole part in groups of three digits with scale words, and append the hundredths as a
 * fraction over 100. The sign is dropped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SelveLor.Money
{
    /// <summary>
    /// An amount in words for the printed cheques: GetNumberAr in Arabic for the number it is
    /// made with, IntegerToWords in English for a given value. Whole units in words, the rest as
    /// hundredths.
    /// </summary>
    public class NumberToTextString
    {
        /// <summary>
        /// Stays zero when the object is made with no text or with text that does not parse in the
        /// current culture.
        /// </summary>
        private readonly double number;

        static readonly string[] OnesAr = { "", "واحد", "اثنان", "ثلاثة", "أربعة", "خمسة", "ستة", "سبعة", "ثمانية", "تسعة", "عشرة",
            "أحد عشر", "اثنا عشر", "ثلاثة عشر", "أربعة عشر", "خمسة عشر", "ستة عشر", "سبعة عشر", "ثمانية عشر", "تسعة عشر" };
        static readonly string[] TensAr = { "", "", "عشرون", "ثلاثون", "أربعون", "خمسون", "ستون", "سبعون", "ثمانون", "تسعون" };
        static readonly string[] HundredsAr = { "", "مائة", "مئتان", "ثلاثمائة", "أربعمائة", "خمسمائة", "ستمائة", "سبعمائة", "ثمانمائة", "تسعمائة" };
        // one, two, three to ten, eleven and more of a scale
        static readonly string[][] ScalesAr = {
            new[] { "ألف", "ألفان", "آلاف", "ألف" },
            new[] { "مليون", "مليونان", "ملايين", "مليون" },
            new[] { "مليار", "ملياران", "مليارات", "مليار" } };

        static readonly string[] OnesEn = { "", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven",
            "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen" };
        static readonly string[] TensEn = { "", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety" };
        static readonly string[] ScalesEn = { "", " Thousand", " Million", " Billion" };

        public NumberToTextString() { }

        public NumberToTextString(string number)
        {
            double.TryParse(number, NumberStyles.Any, CultureInfo.CurrentCulture, out this.number);
        }

        public string GetNumberAr()
        {
            long whole = (long)Math.Floor(Math.Abs(number));
            // For example, 1250.75 gives a whole part of 1250 and cents of 75.
            int cents = (int)Math.Round((Math.Abs(number) - whole) * 100);
            string text = whole == 0 ? "صفر" : ArabicWords(whole);
            // The text always ends with a space; 1250.75 gives the words for 1250 followed by " و
            // 75/100 ".
            return cents == 0 ? text + " " : text + " و " + cents + "/100 ";
        }

        static string ArabicBelowThousand(int n)
        {
            var parts = new List<string>();
            if (n >= 100) parts.Add(HundredsAr[n / 100]);
            n %= 100;
            if (n >= 20)
                parts.Add(n % 10 == 0 ? TensAr[n / 10] : OnesAr[n % 10] + " و" + TensAr[n / 10]);
            else if (n > 0)
                parts.Add(OnesAr[n]);
            // Hundreds and the rest are joined with " و", so 125 gives مائة وخمسة وعشرون.
            return string.Join(" و", parts);
        }

        static string ArabicWords(long n)
        {
            var parts = new List<string>();
            long[] scales = { 1000000000, 1000000, 1000 };
            for (int s = 0; s < scales.Length; s++)
            {
                // Gives the three-digit count for the current scale: for 2,500,000 at the million
                // scale, 2500000 / 1000000 % 1000 = 2.
                int count = (int)(n / scales[s] % 1000);
                if (count == 0) continue;
                // ScalesAr runs thousand, million, billion while scales runs from billion down,
                // hence the reversed index.
                string[] names = ScalesAr[2 - s];
                // One and two use the scale word alone or its dual, 3 to 10 put the count before
                // the plural, and 11 or more put the count before the singular: 5000 gives خمسة
                // آلاف and 15000 gives خمسة عشر ألف.
                if (count == 1) parts.Add(names[0]);
                else if (count == 2) parts.Add(names[1]);
                else if (count <= 10) parts.Add(ArabicBelowThousand(count) + " " + names[2]);
                else parts.Add(ArabicBelowThousand(count) + " " + names[3]);
            }
            // The last three digits are added without a scale word, and only when they are not
            // zero.
            if (n % 1000 != 0) parts.Add(ArabicBelowThousand((int)(n % 1000)));
            return string.Join(" و", parts);
        }

        public string IntegerToWords(double value)
        {
            long whole = (long)Math.Floor(Math.Abs(value));
            int cents = (int)Math.Round((Math.Abs(value) - whole) * 100);
            if (whole == 0) return cents == 0 ? "Zero" : "Zero and " + cents + "/100";
            var parts = new List<string>();
            for (int s = 3; s >= 0; s--)
            {
                // Works through the groups from billions down; 1,002,003 gives 1 for millions, 2
                // for thousands and 3 for units, each spelled out and then given its scale word.
                int count = (int)(whole / (long)Math.Pow(1000, s) % 1000);
                if (count == 0) continue;
                string words = count >= 100 ? OnesEn[count / 100] + " Hundred" : "";
                int rest = count % 100;
                if (rest > 0)
                    words += (words == "" ? "" : " ") + (rest < 20 ? OnesEn[rest] : TensEn[rest / 10] + (rest % 10 == 0 ? "" : "-" + OnesEn[rest % 10]));
                parts.Add(words + ScalesEn[s]);
            }
            string text = string.Join(" ", parts);
            return cents == 0 ? text : text + " and " + cents + "/100";
        }
    }
}
