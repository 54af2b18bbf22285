/*
 * Builds the note text shown on an invoice line from an order-detail record's columns, picking a
 * layout by the item's type code and using localized labels from getLangStr. A chain of type
 * checks sets the base note. An equivalent-unit label, the record's Col5 and optionally Col6 may
 * then be put in front of it or added after it. When the ITQAN2024 flag is set, colour, size and
 * Note1 are also appended.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MySql.Data.MySqlClient;
using SelveLor.Global;
using SelveLor.Classes.Database;
using System.Windows.Forms;
using System.Net.Http.Headers;
using SelveLor.Welcome.Globals;
using static SelveLor.Global.Vars;
using static SelveLor.Global.Functions;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
    public partial class Money : ICloneable
    {


        private static Dictionary<long, List<string[]>> InvoiceReportDofa3(string AccountID, string DateFrom, string DateTo)
        {
            Dictionary<long, List<string[]>> res = new();

            return res;
        }
        /// <summary>
        /// Type codes are compared with exact, case-sensitive Equals, except the StartsWith and
        /// Contains checks, so an unrecognized code skips every branch.
        /// </summary>
        private static string addThingsToNote(string langid, string itemType, OrdersDet odet, string equiv = "")
        {
            // Starts empty, so unmatched types, the a_Gathering branch and a_withUnit with SPCol7
            // "0" all reach the later steps with no base text.
            string note = "";
            if (itemType.Equals("a_storeBonus"))
                note = odet.Col5;
            else if (itemType.Equals("a_subscription"))
            {
                // Col1 values 0, 1 and 2 each pick one fixed label, and every other value, such as
                // 5, falls through to the fourth; Col5 supplies the date text.
                note = string.Format("إشتراك {0}, بتاريخ: {1}", odet.Col1 == 0 ? "يومي" : odet.Col1 == 1 ? "اسبوعي" : odet.Col1 == 2 ? "شهري" : "سنوي", odet.Col5);
            }
            else if (itemType.Equals("a_storeArea"))
                note = string.Format(getLangStr("Length",langid)+": {0}, "+ getLangStr("Width", langid) + ": {1}, " + getLangStr("Count", langid) + ": {2}",
                    odet.Col1, odet.Col2, odet.Col3);
            else if (itemType.Equals("a_Volume"))
                note = string.Format(getLangStr("Length", langid) + ": {0}, " + getLangStr("Width", langid) + ": {1}, " + getLangStr("Height", langid) + ": {2}",
                    odet.Col1, odet.Col2, odet.Col3);
            else if (itemType.Equals("a_Shoes_S"))
            {
                string size_Code = odet.Size.ToString();
                note = string.Format(getLangStr("Size", langid) + ": {0}", size_Code);
            }
            else if (itemType.Equals("a_Shoes_C"))
                note = string.Format(getLangStr("Colors", langid) + ": {0}", odet.Color);
            else if (itemType.Equals("a_Shoes_SC") || itemType.Equals("a_Shoes"))
            {
                string size_Code = odet.Size.ToString();
                // When Color contains the localized ShoesSet label, the whole field is shown with
                // each SEP replaced by '-'. Otherwise only the second SEP-separated segment is
                // used, so "a{SEP}Red" gives "Red" and a value without SEP gives a blank colour.
                if (odet.Color.Contains(getLangStr("ShoesSet", langid)))
                    note = odet.Color.Replace(GlobalVars.SEP, '-');
                else
                    note = string.Format(getLangStr("Size", langid) + ": {0}, " + getLangStr("Colors", langid) + ": {1}", size_Code, odet.Color.Split(GlobalVars.SEP).Count() > 1 ? odet.Color.Split(GlobalVars.SEP)[1] : "");
            }
            else if (itemType.StartsWith("a_Gathering"))
            {
            }
            else if (itemType.Equals("a_withUnit"))
            {
                // SPCol7 equal to "0" leaves the note empty. Any other value fills a fixed
                // template from Col1, SPCol8 and Col2.
                if (odet.SPCol7.Equals("0"))
                {
                }
                else
                    note = string.Format("{0} {1} بمعامل {2}", odet.Col1, odet.SPCol8, odet.Col2);
            }
            else if (itemType.Equals("a_storeDate"))
                note = string.Format(getLangStr("Date", langid) + ": {0}", odet.SPCol7);
            else if (itemType.Equals("a_storeArea_Note"))
                note = string.Format("{3}  " + getLangStr("Length", langid) + ": {0}, " + getLangStr("Width", langid) + ": {1}, " + getLangStr("Count", langid) + ": {2}",
                                    odet.Col1, odet.Col2, odet.Col3,odet.Col5);
            else if (itemType.Equals("a_storeAreaCM_Note"))
                note = string.Format("{3}  " + getLangStr("Length", langid) + ": {0}سم, " + getLangStr("Width", langid) + ": {1}سم, " + getLangStr("Count", langid) + ": {2}",
                    odet.Col1, odet.Col2, odet.Col3, odet.Col5);
            else if (itemType.Equals("a_storeVol"))
                note = string.Format("{3}  " + getLangStr("Length", langid) + ": {0}, " + getLangStr("Width", langid) + ": {1}, " + getLangStr("Height", langid) + ": {4}, " + getLangStr("Count", langid) + ": {2}",
                    odet.Col1, odet.Col2, odet.Col4, odet.Col5, odet.Col3);
            else if (itemType.Equals("a_storeTax"))
                note = string.Format(getLangStr("Tax", langid) + ": {0}%",
                    odet.Col1);
            else if (itemType.Equals("a_storeDiscountPercentage"))
                note = string.Format(getLangStr("Discount", langid) + ": {0}%",
                    odet.Col1);
            else if (itemType.Equals("a_storeDiscountNumber"))
                note = string.Format(getLangStr("Discount", langid) + ": {0}",
                    odet.Col1);
            else if (itemType.Equals("a_VegetableMarket"))
            {
                // The Baladiya label is looked up with an empty language id rather than langid.
                note = string.Format(getLangStr("Weight",langid) + ": {0}, ف: {1}, {3}: {2}",
                                    odet.Col1, odet.Col2, odet.Col3, getLangStr("Baladiya", ""));
            }
            else if (itemType.Equals("a_Yard"))
            {
                note = string.Format("الكمية (متر): {0}", odet.Col5);
            }
            else if (itemType.Equals("a_storeVolumeCM"))
                note = string.Format(getLangStr("Length", langid) + ": {0}سم, " + getLangStr("Width", langid) + ": {1}سم, " + getLangStr("Height", langid) + ": {2}سم, " + getLangStr("Count", langid) + ": {3}",
                    odet.Col1, odet.Col2, odet.Col3, odet.Col4);
            else if (itemType.Equals("a_multiply"))
                note = odet.Col1+" * "+odet.Col2;


            // Runs when an equivalent is passed or the type name contains "Note", as with
            // a_storeArea_Note. Those Note layouts already hold Col5, so Col5 can appear twice.
            if (equiv != "" || itemType.Contains("Note"))
            {
                // Prefix order is equivalent, then Col5, then the base note. For example, equiv
                // "kg", Col5 "box" and base "L: 2" give " [kg]  box L: 2"; blank parts add only
                // spaces.
                note = (!string.IsNullOrWhiteSpace(equiv) ? " [" + equiv + "] " : " ") + (!string.IsNullOrWhiteSpace(odet.Col5) ? " " + odet.Col5 + " " : "") + (note);
                // Col6 is added only inside this block and only when the system option
                // a_store_SecondNote2 is exactly "Y".
                if (!string.IsNullOrWhiteSpace(odet.Col6) && SystemOptions.GetVal("a_store_SecondNote2") == "Y")
                    note += " - " + odet.Col6;
            }
            if (ITQAN2024)
            {
                // Each of the three fields adds either its bracketed value or a single space, so
                // three blank fields still add three spaces to the note.
                note += (!string.IsNullOrWhiteSpace(odet.Color) ? " [" + odet.Color + "] " : " ") + (!string.IsNullOrWhiteSpace(odet.Size) ? " [" + odet.Size + "] " : " ") +
                    (!string.IsNullOrWhiteSpace(odet.Note1) ? " [" + odet.Note1 + "] " : " ");
            }
            return note;
        }
    }
}
