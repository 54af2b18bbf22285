/*
 * Reads, writes and rebuilds rows of the costsdet table, each of which ties a quantity of an item
 * on one invoice to a cost and, through relatedInvoiceId and relatedDetId, to the buy line it was
 * drawn from. Most static methods run SQL on either the shared Database.MySQLClass.cmd1 command or
 * a caller-supplied MySqlCommand, and they overwrite its CommandText and parameters, so a reader
 * from one call has to be closed before the same command is used again. Rows are loaded by copying
 * each column into a new CostsDet, and insert and update write an instance back. RepairItemCost
 * picks a costing mode from global flags. In FIFO mode, RepairCode deletes an item's cost rows,
 * resets the used amounts on its invoice lines and matches sell lines against the oldest buy lines
 * store by store, inserting one cost row per match.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;


namespace SelveLor.Classes
{
    /// <summary>
    /// In-memory copy of one costsdet row; the key is theInvoiceId plus DetId, which is how update
    /// finds the row to change.
    /// </summary>
    public class CostsDet
    {
        public long theInvoiceId { get; set; }
        public int DetId { get; set; }
        /// <summary>
        /// Sign depends on the builder: costsdetsFromInvoice stores the invoice line's quantity
        /// negated, while RepairCode stores the positive amount taken from one buy line.
        /// </summary>
        public double Quantity { get; set; }
        /// <summary>
        /// Unit cost; RepairCode fills it with the buy line's Price, and costsdetsFromInvoice
        /// leaves it at 0.
        /// </summary>
        public double Cost { get; set; }
        public double Price { get; set; }
        public string theItemId { get; set; }
        /// <summary>
        /// Together with relatedDetId, points at the buy line this quantity was drawn from; both
        /// are 0 while the row is unmatched, which is what the pending and no-connection queries
        /// filter on.
        /// </summary>
        public long relatedInvoiceId { get; set; }
        public int relatedDetId { get; set; }
        public bool InsertMe { get; set; }


        public CostsDet()
        {
            InsertMe = false;
        }


        
        /// <summary>
        /// Moves every cost row from one item id to another. Any error is swallowed, and because
        /// the query log call comes after ExecuteNonQuery, a failed update leaves no log entry.
        /// </summary>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                Database.MySQLClass.cmd1.CommandText = "UPDATE costsdet SET theItemId = ?NewId WHERE theItemId = ?OldId;";
                Database.MySQLClass.cmd1.Parameters.Clear();
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?NewId", NewId));
                Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OldId", OldId));
                Database.MySQLClass.cmd1.ExecuteNonQuery();
                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(Database.MySQLClass.cmd1.CommandText, Database.MySQLClass.cmd1.Parameters);
            }
            catch
            {
            }
        }



        /// <summary>
        /// Loads one row by invoice id and DetId through the shared command, or returns null when
        /// none matches. Exceptions from ExecuteReader are not caught here and reach the caller.
        /// </summary>
        public static CostsDet retreiveInvoiceDet(long InvoiceId , int DetId )
        {
            CostsDet c = null;
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE theInvoiceId = ?theInvoiceId AND DetId = ?DetID LIMIT 1;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceId));
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DetId", DetId ));
            MySqlDataReader dataReader = Database.MySQLClass.cmd1.ExecuteReader();

            if (dataReader.Read())
            {
                c = new CostsDet();
                c.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                c.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                // theItemId goes through the indexer with an as cast, so a NULL or non-string
                // value yields null instead of throwing.
                c.theItemId = dataReader["theItemId"] as string ;
                c.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                c.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                c.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                c.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                c.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
            }
            dataReader.Close();
            return c;
        }



        /// <summary>
        /// Returns all rows of one invoice ordered by DetId, using the caller's command. A failure
        /// mid-read is swallowed and the rows read so far are returned, so an empty list can mean
        /// either no rows or an error.
        /// </summary>
        public static List<CostsDet> retreiveCostsDetList(long InvoiceID , MySqlCommand cmd1 )
        {
            List<CostsDet> c = new List<CostsDet>();
            cmd1.CommandText = "SELECT * FROM costsdet WHERE theInvoiceId = ?theInvoiceId ORDER BY DetId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceID));

            try
            {
            MySqlDataReader dataReader = cmd1.ExecuteReader();
            while (dataReader.Read() )
            {
                CostsDet cdet = new CostsDet();
                cdet.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                cdet.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                cdet.theItemId = dataReader["theItemId"] as string;
                cdet.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                cdet.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                cdet.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                cdet.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                cdet.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
                c.Add(cdet);
            }
            dataReader.Close();
            }
            catch (Exception exx)
            {
            }

            return c;

        }


        /// <summary>
        /// Returns a three-slot array: slots 0 and 1 hold the relatedInvoiceId and relatedDetId of
        /// the invoice's first cost row, and slot 2 holds the first moneyid found in moneydet for
        /// the same invoice. Any slot whose read fails stays null.
        /// </summary>
        public static string[] GetRelatedInvoiceFromCostsDet( string invid)
        {
            string[] arr = new string[3];

            // CONCAT joins the two ids with a dash so one string column comes back; for ids 57 and
            // 3 it yields "57-3", which the Split below turns back into "57" and "3".
            Database.MySQLClass.cmd1.CommandText = "SELECT CONCAT(relatedinvoiceid,'-',relateddetid) AS res FROM costsdet WHERE theinvoiceid = ?invid";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invid", invid));

            MySqlDataReader dataReader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {

                // Only the first row is read; when there is none, reading column 0 throws, the
                // catch swallows it and slots 0 and 1 remain null.
                dataReader.Read();
                string[] a = dataReader.GetValue<string>(0).Split('-');
                arr[0] = a[0];
                arr[1] = a[1];
            }
            catch
            {
            }
            finally
            {
                dataReader.Close();
            }


            dataReader = null;

            // Parameters are not cleared, so the ?invid value added for the first query is reused
            // here.
            Database.MySQLClass.cmd1.CommandText = "SELECT DISTINCT moneyid FROM moneydet WHERE theinvoiceid =  ?invid";

            dataReader = Database.MySQLClass.cmd1.ExecuteReader();
            try
            {

                // As above, an empty result leaves slot 2 null rather than failing the whole call.
                dataReader.Read();
                string a = dataReader.GetValue<string>(0);
                arr[2] = a;
            }
            catch
            {
            }
            finally
            {
                dataReader.Close();
            }



            return arr;

        }


        /// <summary>
        /// Returns 1 when the read fails. When there are no rows, MAX gives NULL and the 1 is kept.
        /// </summary>
        public static int GetLastDetIdFromInvoiceId(long InvoiceID)
        {

            // A found maximum is returned as it is, not incremented, so the result is the last
            // DetId in use rather than the next free one.
            int det = 1;
            Database.MySQLClass.cmd1.CommandText = "SELECT MAX(detId) FROM costsdet WHERE theInvoiceId = ?theInvoiceId";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceID));

            try
            {
            MySqlDataReader dataReader = Database.MySQLClass.cmd1.ExecuteReader();
            if (dataReader.Read() && !dataReader.IsDBNull(0))
            {
                    det = dataReader.GetInt32(0);
            }
            dataReader.Close();
            }
            catch (Exception)
            {
            }

            return det;
        }



        /// <summary>
        /// Returns the first unlinked row (relatedDetId 0) for the item in the given store whose
        /// Quantity is no more than amount, or null. With no ORDER BY, which row comes back is up
        /// to the server. The amount and store id are put into the SQL text as strings, so
        /// amount is formatted with the invariant culture.
        /// </summary>
        public static CostsDet retriveInvoicePending( string itemId , double amount , long storeId , MySqlCommand cmd1 )
        {
            CostsDet c= null ;
            // The WHERE test on invoicesdet.StoreId rejects rows where the LEFT JOIN found no
            // invoice line, because their StoreId is NULL, so only cost rows with a matching
            // invoicesdet line in that store can come back. For amount 5 the text contains
            // "Quantity <= 5".
            cmd1.CommandText = "SELECT costdet.theInvoiceId , costdet.DetId , costdet.Quantity , costdet.Cost, costdet.Price ,costdet.theItemId , costdet.relatedInvoiceId , costdet.relatedDetId  FROM costsdet AS costdet LEFT JOIN invoicesdet ON costdet.theInvoiceId =invoicesdet.theInvoiceId AND costdet.DetId = invoicesdet.DetId  WHERE costdet.theItemId= ?itemId AND costdet.relatedDetId=0 AND costdet.Quantity <= " +amount.ToString(CultureInfo.InvariantCulture)+" AND invoicesdet.StoreId = "+storeId.ToString() + " LIMIT 1 ; ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));

            try
            {
                MySqlDataReader dataReader = cmd1.ExecuteReader();
                if (dataReader.Read())
                {
                    c = new CostsDet();
                    c.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                    c.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                    c.theItemId = dataReader["theItemId"] as string;
                    c.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                    c.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                    c.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                    c.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                    c.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
                }
                dataReader.Close();
            }
            catch (Exception)
            {

            }

            return c;
        }





        /// <summary>
        /// Returns every unmatched cost row (relatedDetId 0) for the item in one store, using the
        /// same join and store filter as retriveInvoicePending but with no quantity limit and no
        /// LIMIT; storeId is written into the SQL text. Errors are swallowed and leave a partial or
        /// empty list.
        /// </summary>
        public static List<CostsDet> retriveCostPending( string itemId , long storeId , MySqlCommand cmd1 )
        {
            List<CostsDet> c = new List<CostsDet>();
            cmd1.CommandText = "SELECT costdet.theInvoiceId , costdet.DetId , costdet.Quantity , costdet.Cost, costdet.Price ,costdet.theItemId ,  costdet.relatedInvoiceId , costdet.relatedDetId  FROM costsdet AS costdet LEFT JOIN invoicesdet  ON costdet.theInvoiceId =invoicesdet.theInvoiceId AND costdet.DetId = invoicesdet.DetId  WHERE costdet.theItemId= ?itemId AND costdet.relatedDetId=0 AND invoicesdet.StoreId = " + storeId.ToString()+ "; ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
            
            try
            {
                MySqlDataReader dataReader = cmd1.ExecuteReader();
                while (dataReader.Read())
                {
                    CostsDet cdet = new CostsDet();
                    cdet.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                    cdet.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                    cdet.theItemId = dataReader["theItemId"] as string;
                    cdet.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                    cdet.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                    cdet.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                    cdet.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                    cdet.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
                    c.Add(cdet);
                }
                dataReader.Close();
            }
            catch (Exception)
            {
            }

            return c;

        }



        /// <summary>
        /// Returns all cost rows for an item, sorted by relatedDetId descending: the query sorts
        /// ascending and Reverse flips the list, so relatedDetId values 0, 4, 9 come back as 9, 4,
        /// 0.
        /// </summary>
        public static List<CostsDet> hasItem( string itemId )
        {
            List<CostsDet> c = new List<CostsDet>();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE theItemId=?itemId ORDER by relatedDetId;";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
            try
            {
                MySqlDataReader dataReader = Database.MySQLClass.cmd1.ExecuteReader();
                while( dataReader.Read() )
                {
                    CostsDet cdet = new CostsDet();
                    cdet.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                    cdet.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                    cdet.theItemId = dataReader["theItemId"] as string;
                    cdet.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                    cdet.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                    cdet.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                    cdet.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                    cdet.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
                    c.Add(cdet);
                }
                dataReader.Close();
            }
            catch (Exception )
            {
            }
            // Runs even after a swallowed error, so a partial read is also returned reversed.
            c.Reverse();
            return c;

        }




        /// <summary>
        /// Loads every unmatched row in the table across all items and stores. Parameters left on
        /// the shared command are not cleared, but this SQL has no placeholders that would use
        /// them.
        /// </summary>
        public static List<CostsDet> retrivePending()
        {

            List<CostsDet> c = new List<CostsDet>();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE relatedDetId=0;";
            try
            {
                MySqlDataReader dataReader = Database.MySQLClass.cmd1.ExecuteReader();
                while (dataReader.Read())
                {
                    CostsDet cdet = new CostsDet();
                    cdet.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                    cdet.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                    cdet.theItemId = dataReader["theItemId"] as string;
                    cdet.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                    cdet.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                    cdet.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                    cdet.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                    cdet.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
                    c.Add(cdet);
                }
                dataReader.Close();
            }
            catch (Exception)
            {
            }

            return c;
        }






        /// <summary>
        /// Finds the cost rows whose related ids point at the given line, that is, the rows that
        /// drew quantity from it; both numbers are written into the SQL text through ToString.
        /// </summary>
        public static List<CostsDet> hasConnectionWith( long invoiceId , int detId )
        {

            List<CostsDet> c = new List<CostsDet>();
            Database.MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE relatedDetId = " + detId.ToString() + " AND relatedInvoiceId = " + invoiceId.ToString() + ";";
            try
            {
                MySqlDataReader dataReader = Database.MySQLClass.cmd1.ExecuteReader();
                while (dataReader.Read())
                {
                    CostsDet cdet = new CostsDet();
                    cdet.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                    cdet.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                    cdet.theItemId = dataReader["theItemId"] as string;
                    cdet.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                    cdet.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                    cdet.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                    cdet.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                    cdet.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
                    c.Add(cdet);
                }
                dataReader.Close();
            }
            catch (Exception)
            {
            }

            return c;


        }



        /// <summary>
        /// Deletes all cost rows of one invoice on the shared command, ignoring any error and
        /// writing no query log.
        /// </summary>
        public static void deleteCosts(string invid)
        {
            Database.MySQLClass.cmd1.CommandText = "Delete from costsdet where theinvoiceid = ?invid";
            Database.MySQLClass.cmd1.Parameters.Clear();
            Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invid", invid));
            try
            {
            Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
            }

        }


      



        /// <summary>
        /// Deletes all cost rows of one invoice on the caller's command and reports the outcome as
        /// true or false. Stage messages are logged at the start and end, or with the exception
        /// message on failure, and the query log is only written after the delete has run.
        /// </summary>
        public static bool deleteInvoiceDetList(long InvoiceID,MySqlCommand cmd1)
        {
            try
            {
                Itqan2024.Global24.StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "Start ", "Inner Invoice Delete CostsDet");
                cmd1.CommandText = "DELETE FROM costsdet WHERE theInvoiceId = ?theInvoiceId;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", MySqlDbType.Int64)).Value = InvoiceID;
                cmd1.ExecuteNonQuery();

                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);

                Itqan2024.Global24.StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "End ", "Inner Invoice Delete CostsDet");
                return true;
            }
            catch (Exception ex)
            {
                Itqan2024.Global24.StaticVars.LogStageInner("Invoice", InvoiceID.ToString(), "Error ", "Inner Invoice Delete CostsDet" + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Writes this instance as a new row and then sets DetId from the value ExecuteScalar
        /// returns, so any DetId set before the call is written but then replaced. Errors are
        /// swallowed, leaving DetId as it was.
        /// </summary>
        public  void insert(MySqlCommand cmd1)
        {
            try
            {
                // Insert command.
                cmd1.CommandText = "INSERT INTO costsdet(theInvoiceId, DetId, Quantity, Cost, Price, theItemId,relatedDetId,relatedInvoiceId ) VALUES " +
                            " ('" + this.theInvoiceId.ToString() +
                            "','" + this.DetId.ToString() +
                            "','" + this.Quantity.ToString(CultureInfo.InvariantCulture) +
                            "','" + this.Cost.ToString(CultureInfo.InvariantCulture) +
                            "','" + this.Price.ToString(CultureInfo.InvariantCulture) +
                            "',?theItemId" +
                            ",'" + this.relatedDetId.ToString() +
                            "','" + this.relatedInvoiceId.ToString() + "'); ";
                // A second statement in the same command returns the new auto-increment id, which
                // ExecuteScalar reads into DetId. Numbers are put into the SQL text through
                // ToString with the invariant culture.
                cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", this.theItemId));
                this.DetId = Convert.ToInt32(cmd1.ExecuteScalar());

                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
            }
            catch
            {
            }
        }






        /// <summary>
        /// Overwrites every non-key column of the row matched by DetId and theInvoiceId with this
        /// instance's values; if no row matches, nothing changes and no error is raised. Only
        /// MySqlException is caught, so other exceptions reach the caller.
        /// </summary>
        public void update(MySqlCommand cmd1)
        {
            try
            {
                // Update info command.
                cmd1.CommandText =
                    "UPDATE costsdet SET " +
                    " theItemId = ?theItemId," +
                    " Quantity = ?Quantity," +
                    " Cost = ?Cost," +
                    " Price = ?Price," +
                    " relatedInvoiceId = ?relatedInvoiceId," +
                    " relatedDetId = ?relatedDetId " +
                    " WHERE DetId = ?DetId AND theInvoiceId = ?theInvoiceId;";

                cmd1.Parameters.Clear();
                cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", MySqlDbType.Int64)).Value = this.theInvoiceId;
                cmd1.Parameters.Add(new MySqlParameter("?DetId", MySqlDbType.Int32)).Value = this.DetId;
                cmd1.Parameters.Add(new MySqlParameter("?Cost", MySqlDbType.Double)).Value = this.Cost;
                cmd1.Parameters.Add(new MySqlParameter("?Price", MySqlDbType.Double)).Value = this.Price;
                cmd1.Parameters.Add(new MySqlParameter("?theItemId", MySqlDbType.VarChar)).Value = this.theItemId;
                cmd1.Parameters.Add(new MySqlParameter("?Quantity", MySqlDbType.Double)).Value = this.Quantity;
                cmd1.Parameters.Add(new MySqlParameter("?relatedInvoiceId", MySqlDbType.Int64)).Value = this.relatedInvoiceId;
                cmd1.Parameters.Add(new MySqlParameter("?relatedDetId", MySqlDbType.Int32)).Value = this.relatedDetId;
                
                
                cmd1.ExecuteNonQuery();

                if (Global.Vars.SaveQueries)
                    Global.Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
            }
            catch (MySql.Data.MySqlClient.MySqlException )
            {
            }
            
        }



        /// <summary>
        /// Overload for callers who only need the flag; the message text is discarded.
        /// </summary>
        public bool checkValidationErrors()
        {
            string error = "";
            return checkValidationErrors(ref error);
        }
        


        /// <summary>
        /// Returns true when a problem was found and false when the line is valid, with the
        /// messages collected in error. An item id that is blank, or equal to the ItemId of a
        /// freshly constructed Items, counts as no item.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {

            error = ""; 
            if (string.IsNullOrWhiteSpace(theItemId) || theItemId.Equals(new Items().ItemId))
                error = error + "لا يمكن أن يكون جزء الطلبية بدون صنف محدد. " + "\n";
           
            if (error.Equals("")) return false;
            return true;

        }






        /// <summary>
        /// Builds unsaved cost rows from an invoice's detail lines, one per line except lines whose
        /// item type, looked up in the items table with one query per line, starts with "b_". DetId
        /// is numbered 1, 2, 3 over the kept lines only, Quantity is the line's quantity negated,
        /// and Cost and the related ids stay 0. For lines A with qty 2, B of type b_x and C with
        /// qty 1, the result is DetId 1 for A with -2 and DetId 2 for C with -1.
        /// </summary>
        public static List<CostsDet> costsdetsFromInvoice( Invoices invoice, MySqlCommand cmd1)
        {
            List<CostsDet> list = new List<CostsDet>();
            int det = 1;

            foreach (InvoicesDet invdet in invoice.InvoiceDetailList)
            {

                    if( SelveLor.Global.Functions.GetVal("ItemType", "items", "itemid", invdet.theItemId).StartsWith("b_"))
                    continue;

                CostsDet costdet = new CostsDet();
                costdet.theInvoiceId = invoice.InvoiceId;
                costdet.DetId = det++;
                costdet.theItemId = invdet.theItemId;
                costdet.Quantity = -invdet.Quantity;
                costdet.Price = invdet.Price;
                list.Add(costdet);
            }
            return list;
        }


        /// <summary>
        /// Gives the same result as costsdetsFromInvoice, but item types come from the caller's
        /// dictionary instead of a query per line.
        /// </summary>
        public static List<CostsDet> costsdetsFromInvoiceNew( Dictionary<string, Items> DicItems, Invoices invoice, MySqlCommand cmd1)
        {
            List<CostsDet> list = new List<CostsDet>();
            int det = 1;

            foreach (InvoicesDet invdet in invoice.InvoiceDetailList)
            {


                // A line whose item id is missing from the dictionary, or whose ItemType is null,
                // throws inside this try and is skipped like a b_ item, so it gets no cost row and
                // uses up no DetId.
                try
                {   
                    if (DicItems[invdet.theItemId].ItemType.StartsWith("b_"))
                    continue;
                }
                catch { continue; }



                CostsDet costdet = new CostsDet();
                costdet.theInvoiceId = invoice.InvoiceId;
                costdet.DetId = det++;
                costdet.theItemId = invdet.theItemId;
                costdet.Quantity = -invdet.Quantity;
                costdet.Price = invdet.Price;
                list.Add(costdet);
            }
            return list;
        }




        /// <summary>
        /// Returns rows with zero Cost and no related line, ordered by invoice and then DetId, on
        /// the caller's command; errors are swallowed and leave a partial or empty list.
        /// </summary>
        public static List<CostsDet> hasNoConnection(MySqlCommand cmd1)
        {
            List<CostsDet> c = new List<CostsDet>();
            cmd1.CommandText = "SELECT * FROM costsdet WHERE cost = '0' AND relatedDetId = '0' AND relatedInvoiceId = '0' ORDER BY theinvoiceid ,detid;";
            try
            {
                MySqlDataReader dataReader = cmd1.ExecuteReader();
                while (dataReader.Read())
                {
                    CostsDet cdet = new CostsDet();
                    cdet.DetId = dataReader.GetInt32(dataReader.GetOrdinal("DetId"));
                    cdet.theInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("theInvoiceId"));
                    cdet.theItemId = dataReader["theItemId"] as string;
                    cdet.Quantity = dataReader.GetDouble(dataReader.GetOrdinal("Quantity"));
                    cdet.Cost = dataReader.GetDouble(dataReader.GetOrdinal("Cost"));
                    cdet.Price = dataReader.GetDouble(dataReader.GetOrdinal("Price"));
                    cdet.relatedDetId = dataReader.GetInt32(dataReader.GetOrdinal("relatedDetId"));
                    cdet.relatedInvoiceId = dataReader.GetInt64(dataReader.GetOrdinal("relatedInvoiceId"));
                    c.Add(cdet);
                }
                dataReader.Close();
            }
            catch
            {
            }

            return c;
        }




        /// <summary>
        /// Answers whether any cost row uses the item. SELECT EXISTS yields one row holding 0 or 1,
        /// and only 1 gives true; a MySqlException gives false.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            try
            {
                SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM costsdet WHERE theItemId = ?ItemID)";
                SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemID", ItemID));
                MySqlDataReader dataReader = SelveLor.Classes.Database.MySQLClass.cmd1.ExecuteReader();

                if (dataReader.HasRows)
                {
                    dataReader.Read();
                    int val = Convert.ToInt32(dataReader.GetValue(0));
                    dataReader.Close();
                    if (val == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException )
            {
            }
            return false;


        }




        /// <summary>
        /// Deletes all cost rows of an invoice on the shared command. Unlike deleteCosts it has no
        /// try, so a failure reaches the caller, and it logs the query when SaveQueries is set.
        /// </summary>
        public void PermenantDelete(string invoiceId)
        {
            SelveLor.Classes.Database.MySQLClass.cmd1.CommandText = "DELETE FROM costsdet where theinvoiceid = ?invoiceId ;";
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            SelveLor.Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invoiceId", invoiceId));
            SelveLor.Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            if (Global.Vars.SaveQueries)
                Global.Functions.SaveLogQueries(SelveLor.Classes.Database.MySQLClass.cmd1.CommandText, SelveLor.Classes.Database.MySQLClass.cmd1.Parameters);

        }



        /// <summary>
        /// Rebuilds an item's costing on the given command, or on the shared command when none is
        /// passed. FIFO is checked first, so when both flags are set only the FIFO rebuild runs.
        /// The STN branch passes the trimmed id wrapped in single quotes, and with neither flag set
        /// nothing happens.
        /// </summary>
        public static void RepairItemCost(string ItemId , MySqlCommand cmd = null )
        {
            if( cmd == null ) cmd = Classes.Database.MySQLClass.cmd1;

            if (Database.GlobalVars.FIFO)
                RepairCode(ItemId.Trim(), cmd);
            else if (Database.GlobalVars.STN)
                Items.UpdateItemsCost("'" + ItemId.Trim() + "'", "", cmd);
        }



        /// <summary>
        /// FIFO rebuild for one item. The store list is read first; then all cost rows for the item
        /// are deleted and every invoicesdet line of the item has used reset to 0, so the matching
        /// below starts from untouched buy lines. Each store is handled on its own, and sell lines
        /// only draw from buy lines of the same store.
        /// </summary>
        private static void RepairCode( string theitemid , MySqlCommand cmdtemp )
        {
         // identy stores 
            List<Stores> storelist = SelveLor.Classes.Stores.AllStores(false, false, "",null,true, cmdtemp);
         // delete the releated rows of the item from costsdet
            cmdtemp.CommandText = "DELETE FROM costsdet WHERE theitemid = ?theitemid;";
            cmdtemp.Parameters.Clear();
            cmdtemp.Parameters.Add(new MySqlParameter("?theitemid", theitemid));
            cmdtemp.ExecuteNonQuery();
         // update sell item invoices , buy item invoices , for each store
            // update all used to zero for the item  in invoicesdet
            cmdtemp.CommandText = "UPDATE invoicesdet SET used = '0' WHERE theitemid = ?theitemid;";
            // This statement reuses the ?theitemid parameter added for the delete, which is why
            // the Clear comes only after it has run.
            cmdtemp.ExecuteNonQuery();
            cmdtemp.Parameters.Clear();

            // Keyed by sell invoice id, it sums Cost times Quantity over every cost row inserted
            // for that invoice; a sell invoice with no match keeps 0.
            Dictionary<long, double> dicInvMoney = new Dictionary<long, double>();

            foreach (Stores st in storelist)
            {
                
         // fill costsdet table after update
                // retrive the sell item invoices for a specified store id .
                List<InvoicesDet> selldet = SelveLor.Classes.InvoicesDet.RetieveInvoiceItemId("Sell", theitemid, st.StoreId.ToString(), cmdtemp);
                // The buy lines form this store's queue; fully used lines are removed from it, so
                // it shrinks as the sell lines are matched in the order RetieveInvoiceItemId
                // returns them.
                List<InvoicesDet> buydet = SelveLor.Classes.InvoicesDet.RetieveInvoiceItemId("Buy", theitemid, st.StoreId.ToString(), cmdtemp);


                for (int i = 0; i < selldet.Count; i++) // all sell item invoices
                {
                    if( ! dicInvMoney.ContainsKey(selldet[i].theInvoiceId ))
                        dicInvMoney.Add(selldet[i].theInvoiceId , 0);

                    // Sell quantities may be stored negative, so the absolute value is taken as
                    // the amount still to cover.
                    double sellQ = Math.Abs(selldet[i].Quantity);


                    // Stops once the sell line is covered or the store has no buy lines left; in
                    // the latter case the uncovered remainder gets no cost row.
                    while (sellQ > 0 && buydet.Count > 0)
                    {

                        // The lowest invoice id is taken as the oldest buy, and Find returns the
                        // first line of that invoice in list order.
                        long mininv = buydet.Min(it => it.theInvoiceId);

                        InvoicesDet xd = buydet.Find(it => it.theInvoiceId == mininv);
                            if ( xd == null)
                            {
                                break;
                            }

                        double Quant = 0;
                        // if ( buy quantity - buy used <= sell quantity )
                        if (xd.Quantity - xd.Used <= sellQ) 
                        {
                            // The buy line's remaining amount fits inside what is left to cover,
                            // so all of it is taken, and the line is marked fully used, saved and
                            // dropped from the queue. Example: a buy line with Quantity 3 and Used
                            // 1 against sellQ 5 takes 2 and leaves sellQ 3.
                            Quant = xd.Quantity - xd.Used;
                            
                            sellQ -= Quant;

                            xd.Used = xd.Quantity;

                            xd.update(cmdtemp);

                            buydet.Remove(xd);


                        }
                        else
                        {
                            // Only part of the buy line is needed: Used grows by the rest of the
                            // sell quantity and the line stays queued for the next sell line.
                            // Continuing the example, a buy line with Quantity 4 and Used 0
                            // against sellQ 3 ends with Used 3 and one unit left.
                            xd.Used += sellQ;

                            Quant = sellQ;

                            
                            sellQ = 0;

                            xd.update(cmdtemp);
                        }


                        // One cost row is written per sell-to-buy match, so the example sell of 5
                        // yields two rows: 2 units at the first buy line's price and 3 at the
                        // second's. The DetId of 0 is replaced by insert.
                        CostsDet cd = new CostsDet();
                        cd.theInvoiceId = selldet[i].theInvoiceId;
                        cd.DetId = 0;
                        cd.Quantity = Quant;
                        cd.theItemId = xd.theItemId;
                        cd.Price = selldet[i].Price;
                        
                        
                        // The buy line's Price becomes the unit cost, while the sell line's Price
                        // is kept in Price.
                        cd.Cost = xd.Price;

                        cd.relatedInvoiceId = xd.theInvoiceId;
                        cd.relatedDetId = xd.DetId;


                        cd.insert(cmdtemp);


                        dicInvMoney[selldet[i].theInvoiceId] += cd.Cost * cd.Quantity;
                    

                    }


                }

            }
            
            // Runs only after all stores are processed, so the statement built by QueryCostFIFO
            // sees the rebuilt cost rows for the item.
            cmdtemp.CommandText = SelveLor.Orders.OrderFunction.NonControlFun.QueryCostFIFO(theitemid, "0.00");
            cmdtemp.ExecuteNonQuery();
        }






    }
}
