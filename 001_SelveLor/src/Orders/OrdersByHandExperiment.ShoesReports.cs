/*
 * Builds the data tables and Code128 barcode images behind an order's shoe reports, and starts
 * order printing from the report button. fillOrderShoesReport and fillOrderShoesBarcodeReport each
 * add fixed C-numbered columns to a DataTable supplied by the caller and call getData. When the
 * form has no order, they put a temporary Orders object in the order field and set it back to null
 * afterwards. The barcode variant hands row building to ShoesReport. Both write images through
 * generateBrcode under UserFiles/TempFiles and store HTTP URLs on filesHost and HTTPPORT with the
 * same file names in the rows. button1_MouseDown blocks printing of an unsaved or changed order;
 * otherwise it picks a print path, and one path shows a language panel whose buttons call
 * OrderPrint_Click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using SelveLor.Global;
using System.Linq;
using SelveLor.Orders.OrderFunction;
using SelveLor.Classes.Database;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        #region FunctionsNew

        /// <summary>
        /// Adds one row per shoe order line for each shoe stage of each item panel, then writes one
        /// barcode image per stage. The two branches run the same steps; the first works on a
        /// temporary order and clears it at the end.
        /// </summary>
        public void fillOrderShoesReport(DataTable dt)
        {
            // Rows fill C1 to C14 by position, so C15 is left empty.
            dt.Columns.Add("C1");
            dt.Columns.Add("C2");
            dt.Columns.Add("C3");
            dt.Columns.Add("C4");
            dt.Columns.Add("C5");
            dt.Columns.Add("C6");
            dt.Columns.Add("C7");
            dt.Columns.Add("C8");
            dt.Columns.Add("C9");
            dt.Columns.Add("C10");
            dt.Columns.Add("C11");
            dt.Columns.Add("C12");
            dt.Columns.Add("C13");
            dt.Columns.Add("C14");
            dt.Columns.Add("C15");
            List<ItemsShoesStages> items = new List<ItemsShoesStages>();
            string path = "";
            string pathh = "";
            string ItemStr = "";
            // With "N-1", size cells are right-aligned and the C12 quantity is multiplied by Col1
            // a second time after the row is added.
            var doubleprint = Classes.Database.SystemOptions.GetVal("Order-Shoes-Print").Equals("N-1");
            // Without a loaded order, a fresh Orders object is placed in the field so that getData
            // and the loops below have an order to work on.
            if (order == null)
            {
                order = new Classes.Orders();
                getData();
                // Stage numbers run across all panels, so every stage of every item gets its own
                // image file name.
                int stageNum = 1;
                // Each control in PAll is read through a child named "itemId". A control without
                // that child makes the indexer return null, and the Text access then throws.
                foreach (Control B in PAll.Controls)
                {
                    if (string.IsNullOrWhiteSpace(B.Controls["itemId"].Text)) continue;
                    items = ItemsShoesStages.retreiveItemsShoesStages(B.Controls["itemId"].Text);

                    foreach (var item in items)
                    {
                        var mt = "";
                        // MyItems is a comma-separated list of ids. Their item strings are joined
                        // with " , " into mt, which fills C13.
                        List<string> IDS = item.MyItems.Split(',').ToList();
                        for (int d = 0; d < IDS.Count; d++)
                        {
                            mt += Classes.Items.retreiveItemString(IDS[d]) + " , ";
                        }
                        // Cuts off the trailing " , ", so "A , B , " becomes "A , B".
                        if (!string.IsNullOrWhiteSpace(mt)) mt = mt.Substring(0, mt.Length - 3);
                        #region VarDec

                        // Local file that generateBrcode writes after the rows for this stage. The
                        // order id and stage number are joined unpadded, so order 42 at stage 1
                        // gives OrderShoes421.png.
                        path = @"UserFiles/TempFiles/OrderShoes" + order.OrderId + stageNum + ".png";

                        // URL of the same file, stored in C11 of every row for this stage.
                        pathh = "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/TempFiles/OrderShoes" + order.OrderId + stageNum + ".png";

                        // Every stage goes through all order lines, so each shoe line appears once
                        // per stage.
                        foreach (OrdersDet odet in order.OrderDetailList)
                        {
                            Classes.Items item2 = Classes.Items.retreiveItem(odet.theItemId, Classes.Database.MySQLClass.cmd1);

                            // Only lines whose item type is exactly "a_Shoes" are kept here.
                            if (!item2.ItemType.Equals("a_Shoes")) continue;
                            // Set lines whose Col3 is zero are left off the report.
                            if (odet.Color.StartsWith(Global.Functions.getLangStr("ShoesSet"))
                                && odet.Col3.ToString().Trim().Equals("0")) continue;

                            if (Classes.Database.SystemOptions.GetVal("Eng-Lang-ItemString") == "Y")
                                ItemStr = item2.prop6; else ItemStr = item2.ItemString;

                            // A "*" prefix marks lines whose DumpColor is "Red".
                            if (odet.DumpColor.Equals("Red")) ItemStr = "*" + ItemStr;


                            // Despite the name, Qnts is built from tSize. Each entry is padded on
                            // the left to three characters between pipes, so "38,39,40" gives "|
                            // 38| 39| 40|".
                            string Qnts = "|";
                            string Sizes = "|";
                            string[] QntsArray = odet.tSize.Split(',');
                            foreach (string qItem in QntsArray)
                            {
                                // An entry of three or more characters gets no padding and is kept
                                // whole.
                                for (int i = 0; i < 3 - qItem.Length; i++)
                                    Qnts += " ";
                                Qnts += qItem;
                                Qnts += "|";
                            }

                            // With no tQnts the cell is an empty string, not a lone "|".
                            if (string.IsNullOrWhiteSpace(odet.tQnts))
                                Sizes = "";
                            else
                            {
                                string[] SizesArray = odet.tQnts.Split(',');
                                foreach (string sItem in SizesArray)
                                {
                                    // Each tQnts value is multiplied by Col1; a value that fails
                                    // to parse counts as 0. Here the product is right-aligned to
                                    // three characters and the raw value is appended after it.
                                    if (doubleprint)
                                    {
                                        double d2 = 0;
                                        double.TryParse(sItem, out d2);
                                        d2 = d2 * odet.Col1;
                                        for (int i = 0; i < 3 - d2.ToString().Trim().Length; i++)
                                            Sizes += " ";

                                        Sizes += d2.ToString().Trim();
                                        Sizes += sItem;
                                    }
                                    else
                                    {
                                        // Here the product is left-aligned. With tQnts "1,2" and
                                        // Col1 3, Sizes becomes "|3  |6  |".
                                        double d2 = 0;
                                        double.TryParse(sItem, out d2);
                                        d2 = d2 * odet.Col1;
                                        Sizes += d2.ToString().Trim();

                                        for (int i = 0; i < 3 - d2.ToString().Trim().Length; i++)
                                            Sizes += " ";
                                    }
                                    Sizes += "|";

                                }
                            }

                            // Color is split on SEP. The second part is a notes type that is
                            // replaced by its description; a Color without a separator (a size-only
                            // line, or one left empty) has no colour, and C4 stays empty.
                            string[] ss = odet.Color.Split(Welcome.Globals.GlobalVars.SEP);
                            if (ss.Length > 1)
                            {
                                ss[1] = Classes.NotesTypes.RetrieveDesc(ss[1]);
                            }
                            // Columns in order: colour part, barcode before SEP, item text, note
                            // description, |Col1|, Qnts, Sizes, set flag, size or "---", stage
                            // name, image URL, quantity, mt, "". For a set, the quantity is the
                            // sum of tQnts computed as an expression times |Col1|: "1,2,2" with
                            // Col1 4 gives 5 × 4 = 20.
                            dt.Rows.Add(ss[0], item2.Barcode.Split(Welcome.Globals.GlobalVars.SEP)[0],
                                ItemStr, ss.Length > 1 ? ss[1] : "",
                                Math.Abs(odet.Col1).ToString(),
                               Qnts, Sizes,
                               ss[0].Equals(Global.Functions.getLangStr("ShoesSet")) ? "1" : "",
                               ss[0].Equals(Global.Functions.getLangStr("ShoesSet")) ? "---" : odet.Size.ToString(),
                                item.StageName, pathh,
                               ss[0].Equals(Global.Functions.getLangStr("ShoesSet")) ? double.Parse(dt.Compute(odet.tQnts.Replace(",", "+"), "").ToString()) * Math.Abs(odet.Col1) : Math.Abs(odet.Quantity), mt, "");

                            // Reads back C12 of the row just added and multiplies it by the signed
                            // Col1. The set example above, 20, becomes 80.
                            if (doubleprint)
                            {
                                double q = 0;
                                double.TryParse(dt.Rows[dt.Rows.Count - 1][11].ToString(), out q);

                                dt.Rows[dt.Rows.Count - 1][11] = (q * odet.Col1).ToString();
                            }
                        }
                        #endregion VarDec
                        // The barcode text is the order id padded to six digits, "0" and the stage
                        // number, so order 42 at stage 1 gives "00004201". The post-increment
                        // moves the stage on only after the image is named by the current number.
                        generateBrcode(order.OrderId.ToString("000000") + "0" + stageNum++, 140, path);
                    }
                }
                // Clears the temporary order so the form goes back to having no loaded order.
                order = null;
            }
            else
            {
                // Same steps on the form's own order, which is kept afterwards. Here the item type
                // test accepts any type starting with "a_Shoes", and in double print the raw size
                // value is not appended.
                getData();
                int stageNum = 1;
                foreach (Control B in PAll.Controls)
                {

                    if (string.IsNullOrWhiteSpace(B.Controls["itemId"].Text)) continue;
                    items = ItemsShoesStages.retreiveItemsShoesStages(B.Controls["itemId"].Text);

                    foreach (var item in items)
                    {
                        var mt = "";
                        List<string> IDS = item.MyItems.Split(',').ToList();
                        for (int d = 0; d < IDS.Count; d++)
                        {
                            mt += Classes.Items.retreiveItemString(IDS[d]) + " , ";
                        }
                        if (!string.IsNullOrWhiteSpace(mt)) mt = mt.Substring(0, mt.Length - 3);
                        #region VarDec

                        path = @"UserFiles/TempFiles/OrderShoes" + order.OrderId + stageNum + ".png";

                        pathh = "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/TempFiles/OrderShoes" + order.OrderId + stageNum + ".png";

                        foreach (OrdersDet odet in order.OrderDetailList)
                        {
                            Classes.Items item2 = Classes.Items.retreiveItem(odet.theItemId, Classes.Database.MySQLClass.cmd1);

                            if (!item2.ItemType.StartsWith("a_Shoes")) continue;
                            if (odet.Color.StartsWith(Global.Functions.getLangStr("ShoesSet"))
                                && odet.Col3.ToString().Trim().Equals("0")) continue;

                            if (Classes.Database.SystemOptions.GetVal("Eng-Lang-ItemString") == "Y")
                                ItemStr = item2.prop6; else ItemStr = item2.ItemString;

                            if (odet.DumpColor.Equals("Red")) ItemStr = "*" + ItemStr;

                            string Qnts = "|";
                            string Sizes = "|";
                            string[] QntsArray = odet.tSize.Split(',');
                            foreach (string qItem in QntsArray)
                            {
                                for (int i = 0; i < 3 - qItem.Length; i++)
                                    Qnts += " ";
                                Qnts += qItem;
                                Qnts += "|";
                            }
                            if (string.IsNullOrWhiteSpace(odet.tQnts))
                                Sizes = "";
                            else
                            {
                                string[] SizesArray = odet.tQnts.Split(',');
                                foreach (string sItem in SizesArray)
                                {
                                    if (doubleprint)
                                    {
                                        double d2 = 0;
                                        double.TryParse(sItem, out d2);
                                        d2 = d2 * odet.Col1;
                                        for (int i = 0; i < 3 - d2.ToString().Trim().Length; i++)
                                            Sizes += " ";

                                        Sizes += d2.ToString().Trim();
                                    }
                                    else
                                    {
                                        double d2 = 0;
                                        double.TryParse(sItem, out d2);
                                        d2 = d2 * odet.Col1;
                                        Sizes += d2.ToString().Trim();

                                        for (int i = 0; i < 3 - d2.ToString().Trim().Length; i++)
                                            Sizes += " ";
                                    }
                                    Sizes += "|";

                                }
                            }

                            string[] ss = odet.Color.Split(Welcome.Globals.GlobalVars.SEP);
                            if (ss.Length > 1)
                            {
                                ss[1] = Classes.NotesTypes.RetrieveDesc(ss[1]);
                            }
                            // Same columns as the first branch, except that the size cell of a
                            // non-set line takes tSize instead of Size.
                            dt.Rows.Add(ss[0], item2.Barcode.Split(Welcome.Globals.GlobalVars.SEP)[0],
                                ItemStr, ss.Length > 1 ? ss[1] : "",
                                Math.Abs(odet.Col1).ToString(),
                                Qnts, Sizes,
                         ss[0].Equals(Global.Functions.getLangStr("ShoesSet")) ? "1" : "",
                         ss[0].Equals(Global.Functions.getLangStr("ShoesSet")) ? "---" : odet.tSize.ToString(),
                                item.StageName, pathh,
                               ss[0].Equals(Global.Functions.getLangStr("ShoesSet")) ? double.Parse(dt.Compute(odet.tQnts.Replace(",", "+"), "").ToString()) * Math.Abs(odet.Col1) : Math.Abs(odet.Quantity), mt, "");

                            if (doubleprint)
                            {
                                double q = 0;
                                double.TryParse(dt.Rows[dt.Rows.Count - 1][11].ToString(), out q);
                                dt.Rows[dt.Rows.Count - 1][11] = (q * odet.Col1).ToString();
                            }
                        }
                        #endregion VarDec
                        // Same image naming as the first branch: six-digit order id, "0", then the
                        // stage number.
                        generateBrcode(order.OrderId.ToString("000000") + "0" + stageNum++, 140, path);
                    }
                }

            }
        }

        /// <summary>
        /// Adds C1 to C19 and builds the label rows through ShoesReport. ColCount gives the labels
        /// per row, with 2 using its own layout.
        /// </summary>
        public void fillOrderShoesBarcodeReport(DataTable dt, int ColCount)
        {
            for (int i = 1; i <= 19; i++)
                dt.Columns.Add(string.Format("C{0}", i));
            // Records whether the order was created here, so only a temporary order is cleared at
            // the end.
            bool ErrorFlag = false;
            if (order == null)
            {
                ErrorFlag = true;
                order = new Classes.Orders();
            }

            getData();

            // ShoesReport can return early on a missing price; the flag check below still runs
            // afterwards.
            ShoesReport(dt, ColCount);
            if (ErrorFlag)
                order = null;
        }

        /// <summary>
        /// Groups order lines by Col4 and prints each group Col1 times. Each copy starts with a
        /// header row, then label rows that pack ColCount unit sizes each. Copies are lettered A,
        /// B, C through color.
        /// </summary>
        public void ShoesReport(DataTable dt, int ColCount)
        {
            bool freshFlag = true;
            // Base URL for the barcode images written below. The code text or item id plus ".png"
            // is appended to it.
            string fullpath = "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/TempFiles/OrderShoesNumbers";
            // Base URL for item pictures; rows append the item id and "_0.png".
            string pathh = "http://" + Classes.Database.GlobalVars.filesHost + ":" + Vars.HTTPPORT + "/Items" + Vars.DirPrefix + "/";
            string path = "";
            string path2 = "";
            string path3 = "";

            // Holds up to three label values for one row. Only the first ColCount slots are filled
            // per row.
            string[] markArray = new string[3];
            int markIndex = 0;
            List<NotesTypes> NTC = null;
            // Sets path from the first line as a starting value; each processed line overwrites it
            // with its own barcode, or with its item id when the barcode is blank.
            if (order.OrderDetailList.Count > 0)
            {
                Classes.Items item = Classes.Items.retreiveItem(order.OrderDetailList[0].theItemId, Classes.Database.MySQLClass.cmd1);
                path = item.Barcode;
                if (string.IsNullOrWhiteSpace(path))
                    path = item.ItemId.ToString();
            }


            // The notes type list is only needed for the two-column codes, which use a note's
            // position in it.
            if (ColCount == 2)
            {
                NTC = NotesTypes.AllNotesTypes(false, "عرض الكل");
            }

            // The default symbol changes only for three currency codes; any other default currency
            // keeps "₪".
            string CurrencyStr = "₪";
            if (acc.DefCurr != 0)
            {
                Currency c = new Currency();
                c.retreiveCurrency(acc.DefCurr);
                if (c.CurrStr == "USD") CurrencyStr = "$";
                else if (c.CurrStr == "JOD") CurrencyStr = "د";
                else if (c.CurrStr == "EGP") CurrencyStr = "ج";
            }

            double CompareVal = 0;
            double Sell = 0.0;
            double color = -1;
            int SetCounter = 0;
            // Only the first line of a run of lines with equal Col4 starts a group. A value that
            // comes back after a different one starts a new pass over every line with that value.
            for (int C = 0; C < order.OrderDetailList.Count; C++)
            {
                if (C == 0)
                    CompareVal = order.OrderDetailList[C].Col4;
                else if (order.OrderDetailList[C].Col4 == CompareVal) continue;

                CompareVal = order.OrderDetailList[C].Col4;
                freshFlag = true;
            // The number of copies of the group comes from the Col1 of the line that started it.
            for (int Index = 0; Index < order.OrderDetailList[C].Col1; Index++)
            {
                    // color starts at -1, so the first copy is 0 and prints as 'A' (65 + 0).
                    color++;
                    freshFlag = true;
                    // Scans the whole list and keeps the lines of the current group.
                    for (int x = 0;
                    x < order.OrderDetailList.Count; x++)
                {
                    OrdersDet odet = order.OrderDetailList[x];
                        if (odet.Col4 != CompareVal) continue;

                        // Prices come from price list 2. A line without one shows an error and
                        // stops the whole report, and rows already added stay in the table.
                        ItemsPrices r = ItemsPrices.retreiveItemsPrice(2, odet.theItemId, "");
                    if (r == null)
                            {
                        ScreenMessages.GetPanel("خطأ", "قائمة الأسعار الثانية غير معرفة", true, false, true, "موافق");
                        return;
                    }
                    Sell = r.SellPrice;
                    Classes.Items item2 = Classes.Items.retreiveItem(odet.theItemId, Classes.Database.MySQLClass.cmd1);
                            path = item2.Barcode;
                            if (string.IsNullOrWhiteSpace(path))
                            path = item2.ItemId.ToString();

                            // Only the first matching line of each copy writes the header row and
                            // its image.
                            if (freshFlag)
                            {
                                freshFlag = false;
                                markArray[0] = odet.Col1.ToString();
                                markArray[1] = odet.Col1.ToString();
                                markArray[2] = odet.Col1.ToString();
                                if (ColCount == 2)
                                {

                                    // Sums tQnts by turning "1,2,3" into the expression "1+2+3".
                                    object xqnt = dt.Compute(odet.tQnts.Replace(",", "+"), "");
                                    double intXQnt = 0;
                                    try
                                    {
                                        // Compute returns an Int32 for whole sums and a decimal
                                        // otherwise. Any cast or other failure counts the quantity
                                        // as 1.
                                        if (xqnt is Int32)
                                            intXQnt = (Int32)xqnt;
                                        else
                                            intXQnt = (Double)(decimal)xqnt;

                                    }
                                    catch
                                    {
                                        intXQnt = 1;
                                    }

                                    // val1 is the position of the line's note type in the list,
                                    // padded to two digits. A missing note gives "-1", which
                                    // already has two characters.
                                    string val1 = NTC.FindIndex(it => it.NotesTypesString == odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1]).ToString();
                                    if (val1.Length == 1)
                                        val1 = "0" + val1;
                                    // Code: note position, two-digit quantity, barcode, price
                                    // rounded to three digits. Note 3, quantity 12, barcode 5551
                                    // and price 25 give "03125551025". path2 and path3 are the
                                    // same here.
                                    path2 = val1 + intXQnt.ToString("00") + path + Sell.ToString("000");
                                    path3 = val1 + intXQnt.ToString("00") + path + Sell.ToString("000");
                                    // cc2 is the last space-separated word of LLL's text, used in
                                    // the printed label "A-account-cc2".
                                    string cc2 = LLL.Text.Substring(LLL.Text.LastIndexOf(" ")).Trim();
                                    // Header row with the two-column layout. SetCounter numbers
                                    // the rows of this layout across the whole report.
                                    dt.Rows.Add(intXQnt.ToString("00"), intXQnt.ToString("00"), odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], pathh + odet.theItemId + "_0.png", pathh + odet.theItemId + "_0.png", fullpath + path2 + ".png", fullpath + path3 + ".png", path, path, Sell.ToString("0.0") + " " + CurrencyStr, Sell.ToString("0.0") + " " + CurrencyStr, ((char)(65 + color)).ToString() + "-" + txt_AccountString.Text.Split(' ')[0] + "-" + cc2, ((char)(65 + color)).ToString() + "-" + txt_AccountString.Text.Split(' ')[0] + "-" + cc2, "", SetCounter++, path2, path3);
                                }
                                else
                                    dt.Rows.Add(markArray[0], markArray[1], "", odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], "", fullpath + odet.theItemId + ".png", fullpath + odet.theItemId + ".png", "", path, path, "", txt_AccountString.Text.Split(' ')[0], txt_AccountString.Text.Split(' ')[0], "", (char)(65 + color), (char)(65 + color));

                                if (ColCount == 2)
                                {
                                    generateBrcode(path2, 200, @"UserFiles/TempFiles/OrderShoesNumbers" + path2 + ".png");
                                    generateBrcode(path3, 200, @"UserFiles/TempFiles/OrderShoesNumbers" + path3 + ".png");

                                }
                                else
                                    generateBrcode(path, 140, @"UserFiles/TempFiles/OrderShoesNumbers" + odet.theItemId + ".png");
                            }

                        // Gives one label per unit, |Quantity / Col1| times per copy, each
                        // labelled with the line's Size.
                        for (double Quantity = 0; Quantity < Math.Abs(odet.Quantity / odet.Col1); Quantity++)
                        {
                            markArray[markIndex] = odet.Size.ToString();
                            markIndex++;
                            // An unfilled row is held back unless this is the last unit of the
                            // group. markIndex keeps its value between lines of a group, so a row
                            // can take sizes from two lines.
                            if (markIndex < ColCount) {

                                bool lastSet = false;
                                try
                                {
                                    // Reading past the end of the list throws; the empty catch
                                    // leaves lastSet false, and the IndexOf test below covers the
                                    // last line.
                                    if (order.OrderDetailList[x + 1].Col4 != CompareVal)
                                    {
                                        lastSet = true;
                                    }
                                }
                                catch { }
                                // On the last unit of the last line in the group or list, the open
                                // slots are filled by copying the previous one. With ColCount 2
                                // and three units, the third size is printed twice.
                                if (Quantity == Math.Abs(odet.Quantity / odet.Col1) - 1 && (lastSet || order.OrderDetailList.Count - 1 == order.OrderDetailList.IndexOf(odet)))
                                {
                                    for (int e = markIndex; e < ColCount; e++)
                                        markArray[e] = markArray[e - 1];
                                }
                                else
                                    continue;
                            }
                            // A full or padded row is written, and the next row starts at slot 0.
                            markIndex = 0;
                            if (ColCount == 2)
                            {
                                string val1 = NTC.FindIndex(it => it.NotesTypesString == odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1]).ToString();
                                if (val1.Length == 1)
                                    val1 = "0" + val1;
                                // Same code as the header, but with a size in place of the
                                // quantity and the account's file id appended. path3 uses the
                                // second slot.
                                path2 = val1 + markArray[0] + path + Sell.ToString("000") + Classes.Accounts.RetreiveFileId(lbl_AccountId.Text);
                                path3 = val1 + markArray[1] + path + Sell.ToString("000") + Classes.Accounts.RetreiveFileId(lbl_AccountId.Text);
                                string cc2 = LLL.Text.Substring(LLL.Text.LastIndexOf(" ")).Trim();
                                dt.Rows.Add(markArray[0], markArray[1], odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], pathh + odet.theItemId + "_0.png", pathh + odet.theItemId + "_0.png", fullpath + path2 + ".png", fullpath + path3 + ".png", path, path, Sell.ToString("0.0") + " " + CurrencyStr, Sell.ToString("0.0") + " " + CurrencyStr, ((char)(65 + color)).ToString() + "-" + txt_AccountString.Text.Split(' ')[0] + "-" + cc2, ((char)(65 + color)).ToString() + "-" + txt_AccountString.Text.Split(' ')[0] + "-" + cc2, "", SetCounter++, path2, path3);
                            }
                            else
                                dt.Rows.Add(markArray[0], markArray[1], markArray[2], odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], odet.Color.Split(Welcome.Globals.GlobalVars.SEP)[1], fullpath + odet.theItemId + ".png", fullpath + odet.theItemId + ".png", fullpath + odet.theItemId + ".png", path, path, path, txt_AccountString.Text.Split(' ')[0], txt_AccountString.Text.Split(' ')[0], txt_AccountString.Text.Split(' ')[0], (char)(65 + color), (char)(65 + color), (char)(65 + color));
                        }

                        // Writes the images for the last codes built for this line, or one image
                        // per item id in the wider layout.
                        if (ColCount == 2)
                        {
                            generateBrcode(path2, 200, @"UserFiles/TempFiles/OrderShoesNumbers" + path2 + ".png");
                            generateBrcode(path3, 200, @"UserFiles/TempFiles/OrderShoesNumbers" + path3 + ".png");

                        }
                        else
                            generateBrcode(path, 140, @"UserFiles/TempFiles/OrderShoesNumbers" + odet.theItemId + ".png");
                    }
                }
            }
        }

        /// <summary>
        /// Draws Barcode as a Code128 image and saves it at path. A white margin is added at the
        /// sides and part of the drawn height is dropped at the top and bottom.
        /// </summary>
        public void generateBrcode(string Barcode, int height, string path)
        {
            // Draws with the given height and a factor of 4.
            var img1 = Zen.Barcode.BarcodeDrawFactory.GetSymbology(Zen.Barcode.BarcodeSymbology.Code128).Draw(Barcode, height, 4);
            Bitmap wr1 = new Bitmap(img1);


            // Stretching a single white pixel gives a canvas that starts fully white.
            Bitmap plank = new Bitmap(1, 1);
            plank.SetPixel(0, 0, Color.White);

            // The canvas is 50 pixels wider and 15 pixels shorter than the drawn barcode.
            Bitmap ff = new Bitmap(plank, img1.Width + 50, img1.Height - 15);
            for (int i = 0; i < wr1.Width; i++)
            {
                // Copies rows 20 up to 50 rows from the bottom, 25 pixels to the right. The top 20
                // rows and the rows near the bottom stay white.
                for (int j = 20; j < wr1.Height - 50; j++)
                {
                    ff.SetPixel(25 + i, j, wr1.GetPixel(i, j));
                }
            }
            ff.Save(path);
        }
        #endregion FunctionsNew



        /// <summary>
        /// Entry point of the report button. An order that is unsaved or changed only gets a prompt
        /// to save; otherwise the report is printed in one of three ways.
        /// </summary>
        public void button1_MouseDown(object sender, MouseEventArgs e)
        {

            // A null order or pending changes show the confirm-saving status instead of printing.
            if (order == null || ischanged)
            {
                POrderReportType.Visible = false;
                ControlsStyle.StatusBarStyle(PP, Global.Functions.getLangStr("PleaseConfirmSaving"), true, 20, 850, 60, 488);
            }
            else
            {
                POrderReportType.Hide();
                InvoiceReport.Reset();
                // With unit equivalents turned on and at least one line with a non-empty Color,
                // printing goes through OrderPrint.PrintOrder, keyed by the invoice id when
                // isInvoice is set and by the order id otherwise.
                if (EnableItemUnitEquivalent && order.OrderDetailList.Count > 0 &&
                    order.OrderDetailList.FirstOrDefault(it=>it.Color!="")!=null)
                {
                    hideThings();
                    InvoiceReport.Reset();
                    OrderFunction.OrderPrint.PrintOrder(this, InvoiceReport, !isInvoice ? order.OrderId.ToString() : invoice.InvoiceId.ToString(), isInvoice);
                }
                else
                if (Classes.Database.SystemOptions.GetVal("Report-Different-Lang") != "Y")
                    OrderPrint(e?.Button == System.Windows.Forms.MouseButtons.Right, Welcome.Globals.GlobalVars.lang);
                else
                {
                    // Builds a new language panel and places it above the report button, shifted
                    // left by half the button's width. Any exception here is swallowed, and the
                    // panel may be left half set up.
                    try {
                        PP.Controls.Remove(this.BLang);
                        this.BLang = new Orders_Sub_Panel.Panels().P_Language;
                        PP.Controls.Add(this.BLang);
                        BLang.Location = btn_Report.Location;
                        BLang.Top -= BLang.Height;
                        BLang.Left -= btn_Report.Width / 2;
                        BLang.Visible = true;
                        BLang.BringToFront();
                        InvoicesData dataaa = null;
                        // Print counts are read only when Show_User_Num is set; otherwise button
                        // texts stay unchanged.
                        if (Show_User_Num)
                            dataaa = InvoicesData.retreiveInvoicesData(order.OrderId.ToString(), "OrderReport", "");

                        // The first button shows data2 and the second data1. cer is not reset
                        // between buttons, and a value that fails to parse becomes 0, which leaves
                        // the text as it is.
                        int buttonIndex = 0;
                        long cer = 0;
                        foreach (Control C in BLang.Controls)
                        {
                            if (dataaa!=null)
                            {
                                if (buttonIndex == 1)
                                    long.TryParse(dataaa.data1, out cer);
                                else if (buttonIndex == 0)
                                    long.TryParse(dataaa.data2, out cer);
                                // Removes any earlier " (n)" suffix before adding the count again,
                                // so repeated clicks do not stack suffixes.
                                if(cer!=0)
                                    C.Text = C.Text.Split('(')[0].Trim() + " ("+ cer+ ")";
                            }
                            buttonIndex++;
                            // Each language button prints through OrderPrint_Click. The handler is
                            // added to the buttons of the panel just built.
                            C.MouseDown += new MouseEventHandler(OrderPrint_Click);
                        }
                    }
                    catch { }
                }
            }
        }

        public void OrderPrint_Click(object sender, MouseEventArgs e)
        {
            // The button's Tag holds the language code passed to OrderPrint. A right click is
            // passed on as a flag, and the panel is removed before printing.
            String lang = ((Button)sender).Tag.ToString();
            PP.Controls.Remove(this.BLang);
            OrderPrint(e.Button == MouseButtons.Right, lang);
        }


    }
}
