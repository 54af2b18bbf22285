/*
 * Stores and reads bundle rows. Each row of the itemscollecting table records a component item
 * (theItemId) with its quantity and price inside a bundle item (RefItemId). Most methods set the
 * text and parameters on the shared MySQLClass.cmd1 and read columns by position, so they depend
 * on the column order in StrQuery and can't overlap on that command. Instance methods write the
 * current object. Static methods delete or read rows by bundle or by component, list bundles for
 * display, and export all rows either as a delimited string or as a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MySql.Data.MySqlClient;
using System.Data.Common;
using ClientHttpServer.Classes.Database;
using System.Data;
namespace ClientHttpServer.Classes
{
    public class ItemsCollecting
    {
        /// <summary>
        /// The composite key lets a component appear once per bundle, so inserting a repeated pair
        /// fails. The column order here (theItemId, Quantity, Price, RefItemId) is what the
        /// readers' positions 0 to 3 rely on.
        /// </summary>
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS ItemsCollecting (theItemId VARCHAR(30),Quantity DOUBLE,Price DOUBLE,RefItemId VARCHAR(30),PRIMARY KEY(theItemId, RefItemId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        /// <summary>
        /// theItemId is the component and RefItemId the bundle containing it, matching how delete
        /// and AllItems use them.
        /// </summary>
        public string theItemId { get; set; }
        public double Quantity { get; set; }
        public double Price { get; set; }
        public string RefItemId { get; set; }
        public ItemsCollecting()
        {
        }
        public bool insert()
        {
            try
            {
                // Positional VALUES follow the table's column order, and null ids are stored as
                // empty strings.
                MySQLClass.cmd1.CommandText = "INSERT INTO itemscollecting VALUES (?theItemId,?Quantity,?Price,?RefItemId);";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Quantity", Quantity));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Price", Price));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?RefItemId", RefItemId ?? ""));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { return false; }
        }
        public bool update()
        {
            try
            {
                // The key columns are only matched, never changed. The method returns true even
                // when no row matches.
                MySQLClass.cmd1.CommandText = "UPDATE itemscollecting SET theItemId = ?theItemId," +
                                                                    "Quantity = ?Quantity," +
                                                                    "Price = ?Price " +
                                                                         "WHERE theItemId = ?theItemId" +
                                                                         " AND RefItemId = ?RefItemId; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Quantity", Quantity));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Price", Price));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?RefItemId", RefItemId ?? ""));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { return false; }
        }
        public static bool delete(string theitemid)
        {
            try
            {
                // Removes every component row of the bundle whose RefItemId equals the argument,
                // not the rows where that id is a component.
                MySQLClass.cmd1.CommandText = "Delete from itemscollecting WHERE RefItemId = ?theitemid; ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theitemid", theitemid ?? ""));
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySql.Data.MySqlClient.MySqlException) { return false; }
        }
        public static ItemsCollecting retrieveItem(string id)
        {
            MySql.Data.MySqlClient.MySqlDataReader Myreader = null;
            ItemsCollecting itg = null;
            try
            {

                // Returns the first row with that component id, from any bundle, or null when
                // nothing matches or the query fails; with LIMIT 1 the loop reads at most one row.
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemscollecting WHERE theItemId = ?id LIMIT 1;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?id", id ?? ""));
                Myreader = MySQLClass.cmd1.ExecuteReader();
                while (Myreader.Read())
                {
                    itg = new ItemsCollecting();
                    itg.theItemId = Myreader.GetValue<string>(0);
                    itg.Quantity = Myreader.GetDouble(1);
                    itg.Price = Myreader.GetDouble(2);
                    itg.RefItemId = Myreader.GetValue<string>(3);
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            finally
            {
                if (Myreader != null)
                    Myreader.Close();
            }
            return itg;
        }
        public static List<ItemsCollecting> retreiveItemsCollecting(string RefItemId = "")
        {
            List<ItemsCollecting> itemsCol = new List<ItemsCollecting>();
            MySql.Data.MySqlClient.MySqlDataReader Myreader = null;
            try
            {
                // Lists all components of one bundle. An empty list means either no rows or a
                // database error, and the default "" selects rows whose RefItemId is empty.
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemscollecting WHERE RefItemId = ?RefItemId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?RefItemId", RefItemId ?? ""));
                Myreader = MySQLClass.cmd1.ExecuteReader();
                while (Myreader.Read())
                {
                    ItemsCollecting itg = new ItemsCollecting();
                    itg.theItemId = Myreader.GetValue<string>(0);
                    itg.Quantity = Myreader.GetDouble(1);
                    itg.Price = Myreader.GetDouble(2);
                    itg.RefItemId = Myreader.GetValue<string>(3);
                    itemsCol.Add(itg);
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            finally
            {
                if (Myreader != null)
                    Myreader.Close();
            }
            return itemsCol;
        }
        public static List<ItemsCollecting> retrieveItemsCollectingContaining(string itemId = "")
        {
            List<ItemsCollecting> itemsCol = new List<ItemsCollecting>();
            MySql.Data.MySqlClient.MySqlDataReader Myreader = null;
            try
            {
                // Every bundle row that uses the item as a component, largest quantity first.
                MySQLClass.cmd1.CommandText = "SELECT * FROM itemscollecting WHERE theItemId = ?itemId"
                                            + " ORDER BY quantity DESC;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId ?? ""));
                Myreader = MySQLClass.cmd1.ExecuteReader();
                while (Myreader.Read())
                {
                    ItemsCollecting itg = new ItemsCollecting();
                    itg.theItemId = Myreader.GetValue<string>(0);
                    itg.Quantity = Myreader.GetDouble(1);
                    itg.Price = Myreader.GetDouble(2);
                    itg.RefItemId = Myreader.GetValue<string>(3);
                    itemsCol.Add(itg);
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException) { }
            finally
            {
                if (Myreader != null)
                    Myreader.Close();
            }
            return itemsCol;
        }
        /// <summary>
        /// One row per bundle (its RefItemId, as the table has no Id column). Column aliases are
        /// Arabic display headers used by the caller.
        /// </summary>
        public static DataTable AllItems()
        {
            // The inner join drops bundles whose RefItemId has no matching items row. There is no
            // try block, so database errors reach the caller.
            MySQLClass.cmd1.CommandText = " SELECT DISTINCT itg.RefItemId as 'الرقم',it.itemstring AS 'اسم الصنف'" +
                " FROM itemscollecting AS itg JOIN items AS it ON it.itemid = itg.RefItemId " +
                " ORDER BY itg.RefItemId;";
            DataTable dt = new DataTable();
            MySql.Data.MySqlClient.MySqlDataAdapter DA = new MySql.Data.MySqlClient.MySqlDataAdapter(MySQLClass.cmd1);
            DA.Fill(dt);
            return dt;
        }
        public static string AndroidItemsCollecting(MySqlCommand cmd1)
        {
            string QR = "";
            string sql =
                    " SELECT *" +
                    " FROM itemscollecting;";
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            try
            {
                // Without a caller command, the query runs on MySQLClass.cmd3 rather than cmd1.
                if (cmd1 == null)
                {
                    MySQLClass.cmd3.CommandText = sql;
                    Reader = MySQLClass.cmd3.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = sql;
                    Reader = cmd1.ExecuteReader();
                }
                while (Reader.Read())
                {
                    try
                    {
                        // Fields are joined by SEPD2 and each row ends with SEPR2; a row that
                        // fails to convert is skipped.
                        QR += Reader.GetValue<string>(0) + Global.HelperVars.SEPD2
                            + Reader.GetValue<string>(1) + Global.HelperVars.SEPD2
                            + Reader.GetValue<string>(2) + Global.HelperVars.SEPD2
                            + Reader.GetValue<string>(3) + Global.HelperVars.SEPR2;
                    }
                    catch { }
                }
                // Removes the last character after the final row. An empty result becomes a single
                // space instead of an empty string.
                if (!QR.Equals(""))
                    QR = QR.Substring(0, QR.Length - 1);
                else
                    QR = " ";
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }

            return QR;
        }
        public static async Task<List<ItemsCollecting>> ExportItemsCollecting(MySqlCommand cmd1)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            DbDataReader Reader = null;
            string sql =
                    " SELECT *" +
                    " FROM itemscollecting;";
            try
            {
                List<ItemsCollecting> ListItemColl = new List<ItemsCollecting>();
                cmd1.CommandText = sql;
                // The query executes asynchronously, but rows are then read with the synchronous
                // Read.
                Reader = await cmd1.ExecuteReaderAsync();

                while (Reader.Read())
                {
                    ItemsCollecting z = new ItemsCollecting();
                    z.theItemId = Reader.GetValue<string>(0);
                    z.Quantity = Reader.GetDouble(1);
                    z.Price = Reader.GetDouble(2);
                    z.RefItemId = Reader.GetValue<string>(3);
                    ListItemColl.Add(z);
                }

                return ListItemColl;
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            // Reached only after an exception is caught. Null signals failure, while an empty
            // table gives an empty list.
            return null;
        }

    }
}
