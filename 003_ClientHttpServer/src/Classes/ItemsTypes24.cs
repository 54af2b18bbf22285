/*
 * Maps rows of the ItemsTypes24 MySQL table to objects and back. Every write, and by default every
 * read, goes through the shared command MySQLClass.cmd1. Each query method overwrites that
 * command's text, and where it binds values it first clears the parameters, so two calls must not
 * use the same command at once. The two text fields are bound as parameters, while the enum, order
 * and active fields are written into the SQL as their enum names or numbers; reads turn those
 * names back into enums through GetDetails. Deleting one instance only sets isActive to 'N', and
 * listing skips such rows unless asked. StrQuery holds the table definition, and the constructor's
 * defaults mirror it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Global;
using MySql.Data.MySqlClient;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// One item type: its key, its display string, and a set of enum flags, each stored in its own
    /// ENUM column by member name.
    /// </summary>
    public class ItemsTypes24
    {
        public string ItemTypeId { get; set; }
        public string ItemTypeString { get; set; }
        /// <summary>
        /// Quantity and Price share the Enums.Digits type and both default to D1.
        /// </summary>
        public Enums.Digits Quantity { get; set; }
        public Enums.Digits Price { get; set; }
        public Enums.Color Color { get; set; }
        public Enums.Size Size { get; set; }
        public Enums.Notes Note { get; set; }
        public Enums.IDate IDate { get; set; }
        public Enums.Bonus Bonus { get; set; }
        public Enums.Serial Serial { get; set; }
        public Enums.SubItem SubItem { get; set; }
        public Enums.Dimentions Dimentions { get; set; }

        public int OrderNum { get; set; }
        /// <summary>
        /// 'Y' marks an active row and 'N' one removed by delete(); AllItemsType filters on 'Y' by
        /// default.
        /// </summary>
        public char isActive { get; set; }

        #region Default Values
        /// <summary>
        /// These values match the DEFAULT clauses in StrQuery, so a new object and a row inserted
        /// with only its two text columns hold the same values.
        /// </summary>
        public ItemsTypes24()
        {
            Quantity = Enums.Digits.D1;
            Price = Enums.Digits.D1;
            Color = Enums.Color.None;
            Size = Enums.Size.None;
            Note = Enums.Notes.None;
            IDate = Enums.IDate.None;
            Bonus = Enums.Bonus.None;
            Serial = Enums.Serial.None;
            SubItem = Enums.SubItem.None;
            Dimentions = Enums.Dimentions.None;
            OrderNum = 1;
            isActive = 'Y';
        }
        #endregion
        #region CRUD
        #region Insert
        public bool insert()
        {
            try
            {
                // Interpolating an enum writes its member name, for example Color.None becomes
                // 'None', which is the text the ENUM columns and GetDetails expect. OrderNum and
                // isActive are quoted the same way.
                MySQLClass.cmd1.CommandText = " INSERT INTO ItemsTypes24 (ItemTypeId" +
                                                                  ",ItemTypeString" +
                                                                  ",Quantity" +
                                                                  ",Price" +
                                                                  ",Color" +
                                                                  ",Size" +
                                                                  ",Note" +
                                                                  ",IDate" +
                                                                  ",Bonus" +
                                                                  ",Serial" +
                                                                  ",SubItem" +
                                                                  ",Dimention" +
                                                                  ",OrderNum" +
                                                                  ",isActive) VALUES (?ItemTypeId, ?ItemTypeString," +
                                                                  $" '{Quantity}'," +
                                                                  $" '{Price}',"  +
                                                                  $" '{Color}'," +
                                                                  $" '{Size}'," +
                                                                  $" '{Note}'," +
                                                                  $" '{IDate}'," +
                                                                  $" '{Bonus}'," +
                                                                  $" '{Serial}'," +
                                                                  $" '{SubItem}'," +
                                                                  $" '{Dimentions}'," +
                                                                  $" '{OrderNum}'," +
                                                                  $" '{isActive}');";
                MySQLClass.cmd1.Parameters.Clear();
                // A null id or string is sent as an empty string, because both columns are
                // declared NOT NULL.
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ItemTypeId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeString", ItemTypeString ?? ""));
                // ItemTypeId is the primary key, so inserting an id that already exists raises a
                // MySqlException and the method returns false. Exceptions of other types are not
                // caught here.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                // ignored
            }
            // Reached only after a MySqlException. The caller cannot tell that error from any
            // other failure.
            return false;
        }
        #endregion
        #region Update
        public bool update()
        {
            try
            {
                // ItemTypeId appears only in the WHERE clause, so this method cannot change a
                // row's key. If no row matches, nothing is updated and the method still returns
                // true, because the affected-row count is not read.
                MySQLClass.cmd1.CommandText = " UPDATE ItemsTypes24 SET " +
                                              " ItemTypeString = ?ItemTypeString, " +
                                              $" Quantity = '{Quantity}', " +
                                              $" Price = '{Price}', " +
                                              $" Color = '{Color}', " +
                                              $" Size = '{Size}', " +
                                              $" Note = '{Note}', " +
                                              $" IDate = '{IDate}', " +
                                              $" Bonus = '{Bonus}', " +
                                              $" Serial = '{Serial}', " +
                                              $" SubItem = '{SubItem}', " +
                                              $" Dimention = '{Dimentions}', " +
                                              $" OrderNum = '{OrderNum}', " +
                                              $" isActive = '{isActive}' " +
                                              " WHERE ItemTypeId = ?ItemTypeId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ItemTypeId ?? ""));
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeString", ItemTypeString ?? ""));
                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException)
            {
                // ignored
            }
            return false;
        }
        #endregion
        #region Delete

        /// <summary>
        /// This is a soft delete: the row stays in the table with isActive = 'N'. retreiveItemsType
        /// still finds it, and AllItemsType(true) still lists it.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE ItemsTypes24 SET " +
                                            $" isActive = 'N' "+
                                            " WHERE ItemTypeId = ?ItemTypeId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ItemTypeId ?? ""));
                MySQLClass.cmd1.ExecuteNonQuery();
                // The in-memory flag changes only after the statement has run without an
                // exception, so the object and the row stay in agreement.
                isActive = 'N';
                return true;
            }
            catch (MySqlException)
            {
                // ignored
            }
            return false;
        }

        /// <summary>
        /// Removes every row for good, active or not. Unlike the other writes, this method catches
        /// every exception type and returns false.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                // No parameters are bound. Any parameters left on the shared command by an earlier
                // call stay attached but are not used by this statement.
                MySQLClass.cmd1.CommandText = " Delete From ItemsTypes24;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                // ignored
            }
            return false;
        }

        #endregion
        #region retreive

        /// <summary>
        /// Returns null when no row has this id. A caller can pass its own command; otherwise the
        /// shared one is used and its text and parameters are replaced.
        /// </summary>
        public static ItemsTypes24 retreiveItemsType(string ID, MySqlCommand cmd1 = null)
        {
            cmd1 ??= MySQLClass.cmd1;
            cmd1.CommandText = "SELECT * FROM ItemsTypes24 WHERE ItemTypeId = ?ItemTypeId LIMIT 1;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ID));
            // The reader is disposed when the method ends; the Close call below just ends it
            // earlier.
            using var Reader = cmd1.ExecuteReader();
            ItemsTypes24 ItemsType = null;
            if (Reader.Read())
            {
                ItemsType = GetDetails(Reader);
            }
            Reader.Close();
            return ItemsType;
        }

        /// <summary>
        /// Enum.Parse runs with ignoreCase set to true, so stored 'none' and 'None' both give None.
        /// Text that names no member makes it throw, and the exception is not caught here. A DBNull
        /// in either text column becomes null through the "as string" cast.
        /// </summary>
        private static ItemsTypes24 GetDetails(MySqlDataReader Reader)
        {
            var ItemsType = new ItemsTypes24
                      {
                          ItemTypeId = Reader["ItemTypeId"] as string,
                          ItemTypeString = Reader["ItemTypeString"] as string,
                          Quantity = (Enums.Digits)Enum.Parse(typeof(Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Quantity")), true),
                          Price = (Enums.Digits)Enum.Parse(typeof(Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Price")), true),
                          Color = (Enums.Color)Enum.Parse(typeof(Enums.Color), Reader.GetValue<string>(Reader.GetOrdinal("Color")), true),
                          Size = (Enums.Size)Enum.Parse(typeof(Enums.Size), Reader.GetValue<string>(Reader.GetOrdinal("Size")), true),
                          Note = (Enums.Notes)Enum.Parse(typeof(Enums.Notes), Reader.GetValue<string>(Reader.GetOrdinal("Note")), true),
                          IDate = (Enums.IDate)Enum.Parse(typeof(Enums.IDate), Reader.GetValue<string>(Reader.GetOrdinal("IDate")), true),
                          Bonus = (Enums.Bonus)Enum.Parse(typeof(Enums.Bonus), Reader.GetValue<string>(Reader.GetOrdinal("Bonus")), true),
                          Serial = (Enums.Serial)Enum.Parse(typeof(Enums.Serial), Reader.GetValue<string>(Reader.GetOrdinal("Serial")), true),
                          SubItem = (Enums.SubItem)Enum.Parse(typeof(Enums.SubItem), Reader.GetValue<string>(Reader.GetOrdinal("SubItem")), true),
                          Dimentions = (Enums.Dimentions)Enum.Parse(typeof(Enums.Dimentions), Reader.GetValue<string>(Reader.GetOrdinal("Dimention")), true),
                          OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum")),
                          isActive = Reader.GetChar(Reader.GetOrdinal("isActive"))
                      };
            return ItemsType;
        }
        /// <summary>
        /// Same mapping as the MySqlDataReader overload, for the general DbDataReader type. Any
        /// change to the columns must be made in both overloads.
        /// </summary>
        private static ItemsTypes24 GetDetails(System.Data.Common.DbDataReader Reader)
        {
            var ItemsType = new ItemsTypes24
                      {
                          ItemTypeId = Reader["ItemTypeId"] as string,
                          ItemTypeString = Reader["ItemTypeString"] as string,
                          Quantity = (Enums.Digits)Enum.Parse(typeof(Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Quantity")), true),
                          Price = (Enums.Digits)Enum.Parse(typeof(Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Price")), true),
                          Color = (Enums.Color)Enum.Parse(typeof(Enums.Color), Reader.GetValue<string>(Reader.GetOrdinal("Color")), true),
                          Size = (Enums.Size)Enum.Parse(typeof(Enums.Size), Reader.GetValue<string>(Reader.GetOrdinal("Size")), true),
                          Note = (Enums.Notes)Enum.Parse(typeof(Enums.Notes), Reader.GetValue<string>(Reader.GetOrdinal("Note")), true),
                          IDate = (Enums.IDate)Enum.Parse(typeof(Enums.IDate), Reader.GetValue<string>(Reader.GetOrdinal("IDate")), true),
                          Bonus = (Enums.Bonus)Enum.Parse(typeof(Enums.Bonus), Reader.GetValue<string>(Reader.GetOrdinal("Bonus")), true),
                          Serial = (Enums.Serial)Enum.Parse(typeof(Enums.Serial), Reader.GetValue<string>(Reader.GetOrdinal("Serial")), true),
                          SubItem = (Enums.SubItem)Enum.Parse(typeof(Enums.SubItem), Reader.GetValue<string>(Reader.GetOrdinal("SubItem")), true),
                          Dimentions = (Enums.Dimentions)Enum.Parse(typeof(Enums.Dimentions), Reader.GetValue<string>(Reader.GetOrdinal("Dimention")), true),
                          OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum")),
                          isActive = Reader.GetChar(Reader.GetOrdinal("isActive"))
                      };
            return ItemsType;
        }
        /// <summary>
        /// Only running the command is awaited; each Reader.Read() in the loop runs synchronously.
        /// Rows come back in OrderNum order, and only those with isActive = 'Y' unless
        /// include_InActive is true.
        /// </summary>
        public static async Task<List<ItemsTypes24>> AllItemsTypeAsync(bool include_InActive = false, MySqlCommand cmd1 = null)
        {
            cmd1 ??= MySQLClass.cmd1;
            var itemsType = new List<ItemsTypes24>();
            // The text is concatenated without a space before ORDER, so the filter ends up as
            // "isActive = 'Y'ORDER BY". MySQL still parses this because the quoted literal ends
            // the token.
            cmd1.CommandText = "SELECT * FROM ItemsTypes24 " +
                               (include_InActive ? "" : " WHERE isActive = 'Y'") +
                               "ORDER BY OrderNum;";
            using var Reader = await cmd1.ExecuteReaderAsync();
            while (Reader.Read())
            {
                var custom = GetDetails(Reader);
                itemsType.Add(custom);
            }
            Reader.Close();
            return itemsType;
        }
        /// <summary>
        /// Blocking version of AllItemsTypeAsync, with the same filter and order.
        /// </summary>
        public static List<ItemsTypes24> AllItemsType(bool include_InActive = false, MySqlCommand cmd1 = null)
        {
            cmd1 ??= MySQLClass.cmd1;
            var itemsType = new List<ItemsTypes24>();
            cmd1.CommandText = "SELECT * FROM ItemsTypes24 " +
                               (include_InActive ? "" : " WHERE isActive = 'Y'") +
                               "ORDER BY OrderNum;";
            using var Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                var custom = GetDetails(Reader);
                itemsType.Add(custom);
            }
            Reader.Close();
            return itemsType;
        }
        /// <summary>
        /// Tests the argument against both the key and the display string. For example,
        /// CheckExist("A") is true if some row has ItemTypeId "A" or ItemTypeString "A".
        /// </summary>
        public static bool CheckExist(string ItemTypeId)
        {

            try
            {
                // EXISTS returns a single row holding 1 or 0, so the result is read from column 0
                // of the first row.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM ItemsTypes24 WHERE ItemTypeId = ?ItemTypeId OR ItemTypeString = ?ItemTypeId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ItemTypeId ?? ""));
                var Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int result = Reader.GetInt32(0);
                    Reader.Close();
                    if (result == 1)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (MySqlException)
            {
                // ignored
            }
            // Reached when an error occurs, so false can mean either "not found" or "query
            // failed".
            return false;
        }
        #endregion
        #endregion
        #region Create Table
        /// <summary>
        /// Built once, when the type is first used. Each ENUM column's allowed values come from
        /// Enums.GetEnumData for the matching enum type. IF NOT EXISTS leaves an existing table
        /// unchanged, so adding an enum member does not add it to a table that was already created.
        /// </summary>
        public static string StrQuery =
            "CREATE TABLE IF NOT EXISTS ItemsTypes24(" +
                " ItemTypeId VARCHAR(30) NOT NULL," +
                " ItemTypeString VARCHAR(30) NOT NULL, " +
                $" Quantity ENUM({Enums.GetEnumData(typeof(Enums.Digits))}) DEFAULT '{Enums.Digits.D1}' NOT NULL, " +
                $" Price ENUM({Enums.GetEnumData(typeof(Enums.Digits))}) DEFAULT '{Enums.Digits.D1}' NOT NULL, " +
                $" Color ENUM({Enums.GetEnumData(typeof(Enums.Color))}) DEFAULT '{Enums.Color.None}' NOT NULL, " +
                $" Size ENUM({Enums.GetEnumData(typeof(Enums.Size))}) DEFAULT '{Enums.Size.None}' NOT NULL, " +
                $" Note ENUM({Enums.GetEnumData(typeof(Enums.Notes))}) DEFAULT '{Enums.Notes.None}' NOT NULL, " +
                $" IDate ENUM({Enums.GetEnumData(typeof(Enums.IDate))}) DEFAULT '{Enums.IDate.None}' NOT NULL, " +
                $" Bonus ENUM({Enums.GetEnumData(typeof(Enums.Bonus))}) DEFAULT '{Enums.Bonus.None}' NOT NULL, " +
                $" Serial ENUM({Enums.GetEnumData(typeof(Enums.Serial))}) DEFAULT '{Enums.Serial.None}' NOT NULL, " +
                $" SubItem ENUM({Enums.GetEnumData(typeof(Enums.SubItem))}) DEFAULT '{Enums.SubItem.None}' NOT NULL, " +
                $" Dimention ENUM({Enums.GetEnumData(typeof(Enums.Dimentions))}) DEFAULT '{Enums.Dimentions.None}' NOT NULL," +
                " OrderNum INT DEFAULT 1 NOT NULL, " +
                " IsActive VARCHAR(1) DEFAULT 'Y' NOT NULL,"+

                " PRIMARY KEY(ItemTypeId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        #endregion
    }
}
