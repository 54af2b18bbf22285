/*
 * Maps rows of the pricelists table to PriceLists objects and back through MySQL commands.
 * Instance methods insert, update, soft-delete and reload a single list; static methods read the
 * active lists, check whether a list exists, build a separator-joined text of every row, wipe the
 * table or repair it. Most methods run on the shared MySQLClass.cmd1 and overwrite its CommandText
 * and, where they use placeholders, clear its parameters first. Each reader opened on a command
 * must therefore be closed before that command is reused. When Vars.SaveQueries is set, the
 * statement text is logged after it executes without error.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SelveLor.Classes
{
    /// <summary>
    /// A named price list. Soft deletion works by setting isActive to 'N'.
    /// </summary>
    public class PriceLists
    {

       /// <summary>
       /// New price lists start with type '2' and isActive 'Y'.
       /// </summary>
       public PriceLists()
        {
            PriceListType = '2';
            isActive = 'Y';
        }

        /// <summary>
        /// Convenience overload that throws the messages away and keeps only the true-means-invalid
        /// result.
        /// </summary>
        public bool checkValidationErrors()
        {
            string error = "";
            return checkValidationErrors(ref error);
        }

        /// <summary>
        /// Note the inverted result: true means there are errors, and the messages are in error. A
        /// null PriceListString throws at Trim instead of being reported.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            // Resets the output first so that messages from an earlier call are never carried
            // over. Only the name is checked, so any description, type or isActive value passes;
            // for example, a name of "  " trims to "", gets a message appended, and the method
            // returns true.
            error = "";
            if (string.IsNullOrWhiteSpace(PriceListString.Trim()))
                error = error + "لا يمكن أن يكون الاسم فارغاً.\n";

            // The result depends only on whether any message was appended.
            if (error.Equals(""))
                return false;
            else
                return true;
        }


        public long PriceListId { get; set; }
        public string PriceListString { get; set; }
        public string PriceListDesc { get; set; }
        /// <summary>
        /// Stored and read as a one-character column; the value is passed as a one-character
        /// string.
        /// </summary>
        public char PriceListType { get; set; }
        /// <summary>
        /// The code here writes only 'Y' or 'N'; ExportPriceLists and AllPriceLists select rows
        /// with 'Y'.
        /// </summary>
        public char isActive { get; set; }


        /// <summary>
        /// Returns false only on a MySqlException. The query is logged only after it has run
        /// successfully.
        /// </summary>
        public bool insert()
        {
            try
            {
                // Clearing is required because cmd1 is shared, and parameters left by another
                // method would otherwise stay attached.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PriceListString", PriceListString));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PriceListDesc", PriceListDesc));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PriceListType", PriceListType.ToString()));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isActive", isActive.ToString()));
                MySQLClass.cmd1.CommandText = @" INSERT INTO pricelists (PriceListString,PriceListDesc,PriceListType,isActive) VALUES " +
                    "(?PriceListString, ?PriceListDesc, ?PriceListType, ?isActive);";

                // Both statements go to the server in one batch, so ExecuteScalar returns the id
                // generated by this INSERT on the same connection, and it becomes this object's
                // PriceListId.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";

                PriceListId = System.Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

                // The logged text holds the ?placeholders, not the values sent.
                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException )
            {
            }
            // Reached only after a MySqlException; any other exception type propagates to the
            // caller.
            return false;
        }

        public bool update()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PriceListString", PriceListString));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PriceListDesc", PriceListDesc));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PriceListType", PriceListType.ToString()));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?isActive", isActive.ToString()));
                // All four columns are written from the object's current fields, so an object that
                // was only partly filled overwrites the stored values with its own. If no row has
                // this PriceListId, zero rows change and the method still returns true.
                MySQLClass.cmd1.CommandText = " UPDATE pricelists SET " +
                " PriceListString = ?PriceListString, " +
                " PriceListDesc = ?PriceListDesc, " +
                " PriceListType = ?PriceListType, " +
                " isActive = ?isActive " +
                " WHERE PriceListId = '" + PriceListId.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();

                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException )
            {
            }
            return false;
        }
        /// <summary>
        /// Removes every price list and resets the id counter to 1, so later ids are reused from 1.
        /// Errors are ignored.
        /// </summary>
        public static void DeleteAll()
        {
            try
            {

                // Both statements run in one call. The catch-all hides any failure, so the caller
                // cannot tell whether rows were removed.
                MySQLClass.cmd1.CommandText = "DELETE FROM pricelists;ALTER TABLE pricelists AUTO_INCREMENT = 1;";
                MySQLClass.cmd1.ExecuteNonQuery();

                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

            }
            catch { }
        }


        /// <summary>
        /// Only marks the list inactive. The row stays, so retrieval by id still finds it.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE pricelists SET " +
                " isActive = 'N' " +
                " WHERE PriceListId = '" + PriceListId.ToString() + "';";

                MySQLClass.cmd1.ExecuteNonQuery();
                // The field changes only after the UPDATE returned without an exception, so a
                // failed call leaves the object marked active.
                isActive = 'N';

                if (Vars.SaveQueries) Functions.SaveLogQueries(MySQLClass.cmd1.CommandText);

                return true;
            }
            catch (MySqlException )
            {
            }
            return false;
        }


        /// <summary>
        /// Leaves this object unchanged when the id does not exist.
        /// </summary>
        public void retreivePriceList(long ID)
        {
            // Unlike the static overload, exceptions from ExecuteReader reach the caller. The
            // reader is opened before the try, so the finally runs only once a reader exists.
            MySQLClass.cmd1.CommandText = "SELECT * FROM pricelists WHERE PriceListId = ?ID LIMIT 1;";

            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));

            MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
            if (reader.Read())
            {
                // The id comes from the argument rather than from the row.
                PriceListId = ID;
                PriceListString = reader["PriceListString"] as string;
                PriceListDesc = reader["PriceListDesc"] as string;
                PriceListType = reader.GetChar(reader.GetOrdinal("PriceListType"));
                isActive = reader.GetChar(reader.GetOrdinal("isActive"));
            }
            }
            finally { reader.Close(); }
        }

        /// <summary>
        /// Matches either the numeric id or the name, taking the first hit. Returns null on no
        /// match or on error.
        /// </summary>
        public static PriceLists retreivePriceList(string prcStr)
        {
            PriceLists priceList = null;
            MySqlDataReader reader = null;
            try
            {
                // The same ?str value is compared against both the numeric id and the name, so "5"
                // finds the list with id 5 or a list named "5". There is no ORDER BY, so when both
                // match, the server decides which row is returned.
                MySQLClass.cmd1.CommandText = "SELECT * FROM pricelists WHERE PriceListId = ?str OR PriceListString = ?str LIMIT 1;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?str", prcStr));

                reader = MySQLClass.cmd1.ExecuteReader();
                if (reader.Read())
                {
                    priceList = new PriceLists();
                    // Ordinal 0 assumes PriceListId is the first column of SELECT *, whereas the
                    // other fields are looked up by name.
                    priceList.PriceListId = reader.GetInt64(0);
                    priceList.PriceListString = reader["PriceListString"] as string;
                    priceList.PriceListDesc = reader["PriceListDesc"] as string;
                    priceList.PriceListType = reader.GetChar(reader.GetOrdinal("PriceListType"));
                    priceList.isActive = reader.GetChar(reader.GetOrdinal("isActive"));
                }
            }
            catch { }
            finally { reader?.Close(); }
            // Null means either that no row matched or that an exception was thrown while querying
            // or reading the fields.
            return priceList;
        }


        /// <summary>
        /// Active lists only. Returns null on any error, not an empty list.
        /// </summary>
        public static async Task<List<PriceLists>> ExportPriceLists(MySqlCommand cmd1 = null)
        {
            // A caller-supplied command lets the read run on a command other than the shared cmd1.
            if (cmd1 is null) cmd1 = MySQLClass.cmd1;
            List<PriceLists> PriceLists = new List<PriceLists>();

            System.Data.Common.DbDataReader Reader = null;

            try 
            {
                // The query filters on 'Y', so isActive is set to 'Y' in the object rather than
                // read from the row.
                cmd1.CommandText = @"SELECT * FROM  pricelists WHERE isActive = 'Y';";

                // Only opening the reader is awaited; the rows are then read synchronously with
                // Read.
                Reader = await cmd1.ExecuteReaderAsync();
                while (Reader.Read())
                {
                    PriceLists Curr_PriceLists = new PriceLists
                    {
                        isActive = 'Y',
                        PriceListId = Reader.GetInt64(Reader.GetOrdinal("PriceListId")),
                        PriceListString = Reader["PriceListString"] as string,
                        PriceListDesc = Reader["PriceListDesc"] as string,
                        PriceListType = Reader.GetChar(Reader.GetOrdinal("PriceListType")),

                    };
                    PriceLists.Add(Curr_PriceLists);
                }
                // The return inside try still runs the finally, so the reader is closed before the
                // caller gets the list. With no active rows, the result is an empty list, not
                // null.
                return PriceLists;
            }
            catch { }
            finally
            {
                Reader?.Close();
            }
            return null;
        }
        /// <summary>
        /// When all is true, a placeholder entry with id -1 and an empty name comes first, ahead of
        /// the active lists.
        /// </summary>
        public static List<PriceLists> AllPriceLists(bool all = false, MySqlCommand cmd1 = null)
        {
            if (cmd1 is null) cmd1 = MySQLClass.cmd1;
            List<PriceLists> PriceLists = new List<PriceLists>();

            if (all)
            {
                // The placeholder keeps the constructor's type '2' and a null description, and is
                // marked inactive even though it is returned.
                PriceLists all_priceLists = new PriceLists();
                all_priceLists.isActive = 'N';
                all_priceLists.PriceListId = -1;
                all_priceLists.PriceListString = "";

                PriceLists.Add(all_priceLists);
            }

            cmd1.CommandText = @"SELECT * FROM  pricelists WHERE isActive = 'Y';";

            // Unlike ExportPriceLists, any exception here propagates to the caller; the finally
            // only guarantees that the opened reader is closed.
            MySqlDataReader Reader = cmd1.ExecuteReader();
            try
            {
            while (Reader.Read())
            {
                PriceLists Curr_PriceLists = new PriceLists
                {
                    isActive = 'Y',
                    PriceListId = Reader.GetInt64(Reader.GetOrdinal("PriceListId")),
                    PriceListString = Reader["PriceListString"] as string,
                    PriceListDesc = Reader["PriceListDesc"] as string,
                    PriceListType = Reader.GetChar(Reader.GetOrdinal("PriceListType")),

                };
                PriceLists.Add(Curr_PriceLists);
            }
            }
            finally { Reader.Close(); }
            return PriceLists;

        }



        public override string ToString()
        {
            // The name is the text shown wherever the object is converted to a string, so the
            // placeholder from AllPriceLists shows as empty.
            return PriceListString;
        }

        /// <summary>
        /// Rows are joined with SEPD2 between fields and SEPR2 after each row. The last character
        /// is then dropped, which assumes SEPR2 is one character long. With no rows the result is a
        /// single space.
        /// </summary>
        public static string GetPriceListsString(MySqlCommand cmd1)
        {
            string AllStr = "";

            // Selects every row, inactive ones included, unlike the other list readers. The fixed
            // column order is what makes ordinals 0 to 4 line up with the fields.
            string stm = " SELECT PriceListId,PriceListString,PriceListDesc,PriceListType,isActive " +
                " FROM pricelists; ";

            MySqlDataReader reader = null;

            // Without a command this uses the shared cmd3, not cmd1.
            if (cmd1 is null)
            {
                MySQLClass.cmd3.CommandText = stm;
                reader = MySQLClass.cmd3.ExecuteReader();
            }
            else
            {
                cmd1.CommandText = stm;
                reader = cmd1.ExecuteReader();
            }

            while (reader.Read())
            {

                // Worked example with SEPD2 as "," and SEPR2 as ";": rows (1,A,x,2,Y) and
                // (2,B,y,2,N) build "1,A,x,2,Y;2,B,y,2,N;", and the trim that follows yields
                // "1,A,x,2,Y;2,B,y,2,N".
                AllStr += reader.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEPD2
                        + reader.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEPD2
                        + reader.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEPD2
                        + reader.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEPD2
                        + reader.GetValue<string>(4)
                        + Welcome.Globals.GlobalVars.SEPR2;

            }


            if (!AllStr.Equals(""))
                AllStr = AllStr.Substring(0, AllStr.Length - 1);
            else AllStr = " ";

            reader.Close();
            return AllStr;
        }
        /// <summary>
        /// Matches on either the id or the name. Returns false when nothing matches or a
        /// MySqlException occurs.
        /// </summary>
        public static bool CheckExist(string PriceListId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // A null argument is sent as an empty string, so the query still runs with a value
                // bound.
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PriceListId", PriceListId ?? ""));
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM pricelists WHERE PriceListId = ?PriceListId OR PriceListString = ?PriceListId)"; MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader();
                // SELECT EXISTS always returns exactly one row holding 0 or 1, so HasRows holds
                // whenever the query ran, and the value alone decides the result.
                if (reader.HasRows)
                {
                    reader.Read();
                    int exist = reader.GetInt32(0);
                    reader.Close();
                    // For example, passing "Retail" returns true if any row, active or inactive,
                    // has that name.
                    if (exist == 1) return true;
                    else return false;
                }
            }
            catch (MySqlException )
            {
            }
            return false;

        }
        public static void Repair()
        {
            try
            {
                // ExecuteNonQuery discards the status rows that REPAIR TABLE returns, and the
                // catch-all hides failures, so the caller gets no report of the outcome.
                MySQLClass.cmd1.CommandText = "REPAIR TABLE pricelists;";

                MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }
        }
    }
}
