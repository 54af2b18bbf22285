/*
 * Reads and writes rows of the itemsproduction table, where each row says that the item RefItemId
 * needs Quantity units of the component theItemId. Instance methods insert or update one row, and
 * static methods list, delete or summarise rows by RefItemId. retreiveInvItemsShoes turns the
 * component rows of one item into negative-quantity invoice lines. It prices each component
 * through InvoicesDet.GetItemProdCosts and returns either the summed cost or error text. Every
 * query goes through the shared MySQLClass.cmd1 or cmd3 command, so methods clear that command's
 * parameters before binding their own.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Welcome.Globals;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace SelveLor.Classes
{
    public class ItemsProduction
    {
        public string theItemId { get; set; }
        public double Quantity { get; set; }
        public string RefItemId { get; set; }


        /// <summary>
        /// RefItemId is left null here; insert and update bind it as an empty string in that case.
        /// </summary>
        public ItemsProduction()
        {
            theItemId = "";
            Quantity = 0;
        }

        public bool insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // There is no column list, so the table's columns must be in the order theItemId,
                // Quantity, RefItemId; the readers below rely on the same order by ordinal.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemsproduction VALUES (@theItemId,@Quantity,@RefItemId);";
                MySQLClass.cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myException)
            {
                return false;
            }
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // The row is found by its component and reference item together, and theItemId is
                // set to the value it is matched on, so only Quantity actually changes.
                MySQLClass.cmd1.CommandText = "UPDATE itemsproduction SET " +
                    "theItemId = @theItemId, " +
                    "Quantity = @Quantity " +
                    "WHERE theItemId = @theItemId AND RefItemId = @RefItemId; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@Quantity", Quantity);
                MySQLClass.cmd1.Parameters.AddWithValue("@theItemId", theItemId ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myException)
            {
                return false;
            }
        }

        /// <summary>
        /// Removes every component row of one reference item: the argument is compared with
        /// RefItemId, not with theItemId.
        /// </summary>
        public static bool delete(string theitemid)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "Delete from itemsproduction WHERE RefItemId = @RefItemId; ";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", theitemid ?? "");

                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException myException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the component rows of RefItemId. On a MySqlException, the rows read so far are
        /// returned, possibly none, and the finally block closes the reader.
        /// </summary>
        public static List<ItemsProduction> retreiveItemsShoes(string RefItemId)
        {
            List<ItemsProduction> ItemsProductionList = new List<ItemsProduction>();
            MySql.Data.MySqlClient.MySqlDataReader myreader = null;

            try
            {

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemsproduction WHERE RefItemId = @RefItemId;";
                MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");

                myreader = MySQLClass.cmd1.ExecuteReader();

                while (myreader.Read())
                {
                    ItemsProduction TempRecord;
                    TempRecord = new ItemsProduction();

                    TempRecord.theItemId = myreader.GetValue<string>(0);
                    TempRecord.Quantity = myreader.GetDouble(1);
                    TempRecord.RefItemId = myreader.GetValue<string>(2);

                    ItemsProductionList.Add(TempRecord);
                }
            }

            catch (MySqlException myException)
            {

            }
            finally
            {
                if (myreader != null)
                    myreader.Close();
            }
            return ItemsProductionList;
        }

        /// <summary>
        /// Appends the accounts of itemID to the caller's costs list and sums ItemPrice over the
        /// whole list, including entries that were already there. Example: costs holds one entry
        /// priced 5 and the lookup adds entries of 3 and 2, so the list ends with three entries and
        /// 10 is returned.
        /// </summary>
        public static double getAdditionalCosts(string itemID, List<ItemAccounts> costs)
        {
            double res = 0;
            costs.AddRange(ItemAccounts.AllItemAccounts(itemID));
            foreach (ItemAccounts ss in costs)
                res += ss.ItemPrice;

            return res;
        }

        /// <summary>
        /// listInvoicesDet receives the built lines, and Col4 tags each line and each error.
        /// breakme chooses between stopping at the first failed component and collecting every
        /// failure. The return value is the total cost as text when no error occurred, and
        /// otherwise the error text.
        /// </summary>
        public static string retreiveInvItemsShoes(List<InvoicesDet> listInvoicesDet, double SQuant, double CQuant, double SSize, double Col4, string defColor, long SellInvoiceId, int StoreId, string RefItemId,string AccId, bool breakme = true)
        {
            string errorsString = "";
            string successString = "";

            List<InvoicesDet> listInvoicesDet1 = new List<InvoicesDet>();

            MySql.Data.MySqlClient.MySqlDataReader myreader = null;

            double result = 0.0;
            try
            {
                bool hasItemUnits = SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
                

                MySQLClass.cmd3.Parameters.Clear();
                MySQLClass.cmd3.CommandText = " SELECT its.*,i.itemtype as 'ItemType' FROM itemsproduction as its " +
                    "join items as i on i.itemid = its.theItemId WHERE its.RefItemId = @RefItemId;";
                MySQLClass.cmd3.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");
                myreader = MySQLClass.cmd3.ExecuteReader();
                string itemType = "";
                double finalQty = 0.0;
                string shoeColor = defColor;

                List<Tuple<double, double>> relevantcolorsP_CAV = new List<Tuple<double, double>>();

                // An item with no component rows yields a two-part message. Each part is led by
                // Col4 and GlobalVars.SEPR2, and the parts are joined by "||", the same shape as
                // the collected errors below. The finally block still closes the reader.
                if (myreader.HasRows == false)
                    return Col4.ToString() + Welcome.Globals.GlobalVars.SEPR2 + "الصنف " + Functions.GetVal("ItemString", "items", "itemid", RefItemId) + "||" + Col4.ToString() + Welcome.Globals.GlobalVars.SEPR2 +
                        "قم بإدخال المواد الخام اللازمة في تعريف الصنف";

                while (myreader.Read())
                {
                    // Empties the tuple list so each component starts with none left over from the
                    // previous row.
                    relevantcolorsP_CAV.Clear();

                    itemType = myreader.GetValue<string>(myreader.GetOrdinal("ItemType"));
                    finalQty = SQuant;
                    
                    
                    // The required component quantity is the row's per-unit Quantity times SQuant;
                    // for a row of 2 and an SQuant of 3, 6 is passed. On success the call fills
                    // relevantcolorsP_CAV with (quantity, price) pairs and returns blank text.
                    errorsString = InvoicesDet.GetItemProdCosts(relevantcolorsP_CAV, itemType, 0, SSize.ToString(), shoeColor, SellInvoiceId, myreader.GetValue<string>(0), myreader.GetDouble(1) * finalQty, StoreId,AccId,"");


                    if (string.IsNullOrWhiteSpace(errorsString))
                    {
                        foreach (Tuple<double, double> T in relevantcolorsP_CAV)
                        {
                            InvoicesDet tmpInvDet = new InvoicesDet();

                            tmpInvDet.theItemId = myreader.GetValue<string>(0);
                            // Lines are stored as consumption: the quantity is forced negative and
                            // the status is "B", while the total uses the pair's own sign.
                            // Example: pairs (4, 10) and (2, 12.5) give lines of -4 at 10 and -2
                            // at 12.5, and add 65 to result.
                            tmpInvDet.Quantity = Math.Abs(T.Item1) * -1;
                            tmpInvDet.Price = T.Item2;
                            tmpInvDet.StoreId = StoreId;
                            tmpInvDet.Status = "B";
                            tmpInvDet.Col4 = Col4;
                            result += T.Item1 * T.Item2;


                            listInvoicesDet1.Add(tmpInvDet);
                        }
                    }
                    else
                    {
                        // With breakme, only the first error is returned, without a prefix.
                        // Otherwise each error is appended as Col4, SEPR2, the error and "||", and
                        // the loop moves on to the next component.
                        if (breakme == true)
                        {
                            successString = errorsString;
                            break;
                        }
                        else
                            successString += Col4.ToString() + Welcome.Globals.GlobalVars.SEPR2 + errorsString + "||";
                    }
                }


                // This runs after the loop even when it stopped on an error, so lines built for
                // earlier components are still added. An exception skips it, and the exception's
                // message becomes the return value.
                listInvoicesDet.AddRange(listInvoicesDet1);
            }

            catch (Exception myException) { successString = myException.Message; }
            finally
            {
                if (myreader != null)
                    myreader.Close();
            }
            // A non-blank successString means some error occurred; a successful call with zero
            // cost returns "0".
            if (string.IsNullOrWhiteSpace(successString))
                return result.ToString();

            return successString;
        }

        /// <summary>
        /// Lists each reference item that has components once, with its item string under an Arabic
        /// column alias, ordered by RefItemId from highest to lowest.
        /// </summary>
        public static DataTable AllItemProd(string Str)
        {
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT itp.RefItemId,i.itemstring " +
                "AS 'الصنف'  FROM itemsproduction AS itp " +
                "JOIN items AS i ON i.itemid = itp.RefItemId " +
                " Order By itp.RefItemId DESC;";

            MySql.Data.MySqlClient.MySqlDataAdapter myAdapt = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);

            DataTable dt = new DataTable();
            myAdapt.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Uses the same query and mapping as retreiveItemsShoes, but a database exception
        /// propagates to the caller instead of yielding a partial list.
        /// </summary>
        public static List<ItemsProduction> AllItemsProduction(string RefItemId)
        {
            List<ItemsProduction> listItemsProduction = new List<ItemsProduction>();

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.CommandText = "SELECT * FROM itemsproduction WHERE RefItemId = @RefItemId;";
            MySQLClass.cmd1.Parameters.AddWithValue("@RefItemId", RefItemId ?? "");

            MySql.Data.MySqlClient.MySqlDataReader myreader = MySQLClass.cmd1.ExecuteReader();

            while (myreader.Read())
            {
                ItemsProduction TempRecord;
                TempRecord = new ItemsProduction();

                TempRecord.theItemId = myreader.GetValue<string>(0);
                TempRecord.Quantity = myreader.GetDouble(1);
                TempRecord.RefItemId = myreader.GetValue<string>(2);

                listItemsProduction.Add(TempRecord);
            }
            myreader.Close();
            return listItemsProduction;
        }
    }
}
