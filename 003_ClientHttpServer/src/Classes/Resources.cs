/*
 * Maps rows of the MySQL resources table to Resources objects and back: instance methods insert,
 * update, soft-delete or reload one row, and static queries return lists, single values or
 * separator-joined strings. Nearly all methods run on the shared MySQLClass.cmd1 command;
 * retreiveResourceString uses cmd3, and a few accept a caller's command. Each method rewrites
 * CommandText and clears the parameters before it runs, so calls must be sequential, and each
 * method closes its reader on the normal path so the next call can reuse the command. The seven
 * ResourceF1 to ResourceF7 columns are generic slots whose meaning depends on ResourceType: car
 * queries read dates and counters from them, room queries read a display name, category and flags,
 * and CarDay rows hold a day number and address parts. Most write paths catch MySqlException and
 * report failure as false.
 */
using ClientHttpServer.Classes.Database;
using ClientHttpServer.Classes.Invoices;
using ClientHttpServer.Classes.Logging;
using ClientHttpServer.Global;
using ClientHttpServer.Global.Enums;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// One instance mirrors one row of the resources table, and the property names match its column
    /// names. The static members query that table and some join it to invoices or accounts.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Primary key of the row. It stays 0 from the constructor until insert fills it from
        /// LAST_INSERT_ID, or until a retrieve method copies it from the database.
        /// </summary>
        public int ResourceId { get; set; }
        public string ResourceString { get; set; }
        /// <summary>
        /// ResourceF1 to ResourceF7 carry no fixed meaning. Car rows hold dates in F2 and F4 and
        /// numbers in F5 to F7 (see CountEndTime). Room rows use F3 as an alternative display name,
        /// F7 as the category filtered by AllRooms, and F4, F5 and F6 as flags and user ids. CarDay
        /// rows hold a day number in F1 and address parts in F2 to F7.
        /// </summary>
        public string ResourceF1 { get; set; }
        public string ResourceF2 { get; set; }
        public string ResourceF3 { get; set; }
        public string ResourceF4 { get; set; }
        public string ResourceF5 { get; set; }
        public string ResourceF6 { get; set; }
        public string ResourceF7 { get; set; }
        /// <summary>
        /// Compared with the ResourcesType enum names Car, Room and CarDay, and with the default
        /// "Machine" string, to split the table into kinds of resource.
        /// </summary>
        public string ResourceType { get; set; }
        /// <summary>
        /// Compared with accounts.AccountId in AllResources_ReportGenAcc and used as the lookup key
        /// by retreiveResourceByAccId and CheckExist. The constructor sets it to "0", not empty.
        /// </summary>
        public string ResourceAcc { get; set; }
        /// <summary>
        /// Matched by UpdateItemId and CheckExistForItems. AllRooms uses this property to carry the
        /// joined invoice's ResourceId instead of the stored column.
        /// </summary>
        public string ResourceItem { get; set; }
        public int ResourceProject { get; set; }
        /// <summary>
        /// Holds 'Y' for live rows and 'N' after delete. Every list query filters on isActive =
        /// 'Y'; AndroidResourcesData does not.
        /// </summary>
        public char isActive { get; set; }

        /// <summary>
        /// Gives every string property a non-null value, so validation and the insert/update
        /// parameters never see null on a fresh object. The retrieve methods can still put null
        /// back through "as string".
        /// </summary>
        public Resources()
        {
            this.isActive = 'Y';
            this.ResourceString = "";
            this.ResourceF1 = "";
            this.ResourceF2 = "";
            this.ResourceF3 = "";
            this.ResourceF4 = "";
            this.ResourceF5 = "";
            this.ResourceF6 = "";
            this.ResourceF7 = "";
            this.ResourceType = "";
            this.ResourceProject = 0;
            this.ResourceItem = "";
            this.ResourceAcc = "0";
        }

        /// <summary>
        /// Convenience overload that throws the collected message away and keeps only the
        /// true/false result.
        /// </summary>
        public bool checkValidationErrors()
        {
            string _error = "";
            return checkValidationErrors(ref _error);
        }
        /// <summary>
        /// Returns true when at least one error message was collected and false when the object is
        /// valid, so callers proceed on false. The error text is rebuilt from empty on each call.
        /// It calls Trim on ResourceString, so it needs a non-null value.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            error = "";
            if (string.IsNullOrWhiteSpace(this.ResourceString.Trim()))
            {
                error += "لا يمكن أن يكون الاسم فارغاً.\n";
            }

            // The result depends only on whether any message was appended above. Adding another
            // rule means appending its own message to error.
            if (error.Equals(""))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Inserts a new row and lets the database choose its id. On success ResourceId holds the
        /// new key. On a MySqlException it returns false and leaves ResourceId unchanged.
        /// </summary>
        public bool insert()
        {
            try
            {
                // ResourceId is not listed, so the column's own key generation supplies it.
                MySQLClass.cmd1.CommandText = @" INSERT INTO resources (ResourceString, isActive, ResourceAcc, ResourceF1, ResourceF2, ResourceF3, ResourceF4,ResourceF5,ResourceF6,ResourceF7,ResourceType, ResourceItem, ResourceProject ) VALUES (?ResourceString, ?isActive, ?ResourceAcc, ?ResourceF1, ?ResourceF2, ?ResourceF3, ?ResourceF4,?ResourceF5,?ResourceF6,?ResourceF7,?ResourceType, ?ResourceItem, ?ResourceProject );";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?ResourceString", MySqlDbType.VarChar).Value = this.ResourceString;
                // isActive is a char but is sent as VarChar, so the column receives the
                // one-character string 'Y' or 'N'.
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = this.isActive;
                MySQLClass.cmd1.Parameters.Add("?ResourceAcc", MySqlDbType.VarChar).Value = this.ResourceAcc;
                MySQLClass.cmd1.Parameters.Add("?ResourceF1", MySqlDbType.VarChar).Value = this.ResourceF1;
                MySQLClass.cmd1.Parameters.Add("?ResourceF2", MySqlDbType.VarChar).Value = this.ResourceF2;
                MySQLClass.cmd1.Parameters.Add("?ResourceF3", MySqlDbType.VarChar).Value = this.ResourceF3;
                MySQLClass.cmd1.Parameters.Add("?ResourceF4", MySqlDbType.VarChar).Value = this.ResourceF4;
                MySQLClass.cmd1.Parameters.Add("?ResourceF5", MySqlDbType.VarChar).Value = this.ResourceF5;
                MySQLClass.cmd1.Parameters.Add("?ResourceF6", MySqlDbType.VarChar).Value = this.ResourceF6;
                MySQLClass.cmd1.Parameters.Add("?ResourceF7", MySqlDbType.VarChar).Value = this.ResourceF7;
                MySQLClass.cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = this.ResourceType;
                MySQLClass.cmd1.Parameters.Add("?ResourceItem", MySqlDbType.VarChar).Value = this.ResourceItem;
                MySQLClass.cmd1.Parameters.Add("?ResourceProject", MySqlDbType.Int32).Value = this.ResourceProject;
                // Appending the SELECT to the same command sends both statements together.
                // ExecuteScalar returns the first column of the first result set that has rows,
                // which is the id generated by the INSERT on this connection.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                ResourceId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Inserts with the caller's ResourceId instead of a generated one. A key that already
        /// exists makes MySQL raise an error, which is caught and returned as false.
        /// </summary>
        public bool SPInsert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = @" INSERT INTO resources (ResourceId,ResourceString, isActive, ResourceAcc, ResourceF1, ResourceF2, ResourceF3, ResourceF4,ResourceF5,ResourceF6,ResourceF7,ResourceType, ResourceItem, ResourceProject ) VALUES (?ResourceId,?ResourceString, ?isActive, ?ResourceAcc, ?ResourceF1, ?ResourceF2, ?ResourceF3, ?ResourceF4,?ResourceF5,?ResourceF6,?ResourceF7,?ResourceType, ?ResourceItem, ?ResourceProject );";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?ResourceId", MySqlDbType.Int32).Value = this.ResourceId;
                MySQLClass.cmd1.Parameters.Add("?ResourceString", MySqlDbType.VarChar).Value = this.ResourceString;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = this.isActive;
                MySQLClass.cmd1.Parameters.Add("?ResourceAcc", MySqlDbType.VarChar).Value = this.ResourceAcc;
                MySQLClass.cmd1.Parameters.Add("?ResourceF1", MySqlDbType.VarChar).Value = this.ResourceF1;
                MySQLClass.cmd1.Parameters.Add("?ResourceF2", MySqlDbType.VarChar).Value = this.ResourceF2;
                MySQLClass.cmd1.Parameters.Add("?ResourceF3", MySqlDbType.VarChar).Value = this.ResourceF3;
                MySQLClass.cmd1.Parameters.Add("?ResourceF4", MySqlDbType.VarChar).Value = this.ResourceF4;
                MySQLClass.cmd1.Parameters.Add("?ResourceF5", MySqlDbType.VarChar).Value = this.ResourceF5;
                MySQLClass.cmd1.Parameters.Add("?ResourceF6", MySqlDbType.VarChar).Value = this.ResourceF6;
                MySQLClass.cmd1.Parameters.Add("?ResourceF7", MySqlDbType.VarChar).Value = this.ResourceF7;
                MySQLClass.cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = this.ResourceType;
                MySQLClass.cmd1.Parameters.Add("?ResourceItem", MySqlDbType.VarChar).Value = this.ResourceItem;
                MySQLClass.cmd1.Parameters.Add("?ResourceProject", MySqlDbType.Int32).Value = this.ResourceProject;
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Rewrites every column of the row whose key equals ResourceId. Properties left at
        /// constructor defaults overwrite the stored values, so load the object first when changing
        /// only a few fields. Returns true even when no row matched.
        /// </summary>
        public bool update()
        {
            try
            {
                MySQLClass.cmd1.CommandText = @" UPDATE resources SET " +
                                                " ResourceString = ?ResourceString, " +
                                                " isActive = ?isActive, " +
                                                " ResourceAcc = ?ResourceAcc, " +
                                                " ResourceF1 = ?ResourceF1, " +
                                                " ResourceF2 = ?ResourceF2, " +
                                                " ResourceF3 = ?ResourceF3, " +
                                                " ResourceF4 = ?ResourceF4, " +
                                                " ResourceF5 = ?ResourceF5, " +
                                                " ResourceF6 = ?ResourceF6, " +
                                                " ResourceF7 = ?ResourceF7, " +
                                                " ResourceType = ?ResourceType, " +
                                                " ResourceItem = ?ResourceItem, " +
                                                " ResourceProject = ?ResourceProject " +
                                                " WHERE ResourceId = ?ResourceId;";
                MySQLClass.cmd1.Parameters.Clear();

                MySQLClass.cmd1.Parameters.Add("?ResourceId", MySqlDbType.Int32).Value = this.ResourceId;
                MySQLClass.cmd1.Parameters.Add("?ResourceString", MySqlDbType.VarChar).Value = this.ResourceString;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = this.isActive;
                MySQLClass.cmd1.Parameters.Add("?ResourceAcc", MySqlDbType.VarChar).Value = this.ResourceAcc;
                MySQLClass.cmd1.Parameters.Add("?ResourceF1", MySqlDbType.VarChar).Value = this.ResourceF1;
                MySQLClass.cmd1.Parameters.Add("?ResourceF2", MySqlDbType.VarChar).Value = this.ResourceF2;
                MySQLClass.cmd1.Parameters.Add("?ResourceF3", MySqlDbType.VarChar).Value = this.ResourceF3;
                MySQLClass.cmd1.Parameters.Add("?ResourceF4", MySqlDbType.VarChar).Value = this.ResourceF4;
                MySQLClass.cmd1.Parameters.Add("?ResourceF5", MySqlDbType.VarChar).Value = this.ResourceF5;
                MySQLClass.cmd1.Parameters.Add("?ResourceF6", MySqlDbType.VarChar).Value = this.ResourceF6;
                MySQLClass.cmd1.Parameters.Add("?ResourceF7", MySqlDbType.VarChar).Value = this.ResourceF7;
                MySQLClass.cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = this.ResourceType;
                MySQLClass.cmd1.Parameters.Add("?ResourceItem", MySqlDbType.VarChar).Value = this.ResourceItem;
                MySQLClass.cmd1.Parameters.Add("?ResourceProject", MySqlDbType.Int32).Value = this.ResourceProject;
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        /// <summary>
        /// Writes one text column of one row on the caller's command. ColName chooses the column
        /// and defaults to ResourceF3. ID is bound as VarChar, and MySQL converts it when comparing
        /// against ResourceId.
        /// </summary>
        public static bool updateResF3(MySqlCommand cmd1, string ResF3, string ID, string ColName = "ResourceF3")
        {
            try
            {
                cmd1.CommandText = @" UPDATE resources SET " + ColName + " = ?ResF3 " +
                                                " WHERE ResourceId = ?ID;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?ResF3", MySqlDbType.VarChar).Value = ResF3;
                cmd1.Parameters.Add("?ID", MySqlDbType.VarChar).Value = ID;
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        /// <summary>
        /// Same pattern as updateResF3, with the column defaulting to ResourceF5.
        /// </summary>
        public static bool updateResF5(MySqlCommand cmd1, string ResF5, string ID, string ColName = "ResourceF5")
        {
            try
            {
                cmd1.CommandText = @" UPDATE resources SET " + ColName + " = ?ResF5 " +
                                                " WHERE ResourceId = ?ID;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?ResF5", MySqlDbType.VarChar).Value = ResF5;
                cmd1.Parameters.Add("?ID", MySqlDbType.VarChar).Value = ID;
                cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        /// <summary>
        /// Re-points every resource linked to OldId so it refers to NewId, whatever its type or
        /// active state. Any exception is swallowed and the caller gets no result.
        /// </summary>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = @"UPDATE resources SET ResourceItem = ?NewId " +
                                                    @" WHERE ResourceItem = ?OldId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?NewId", MySqlDbType.VarChar).Value = NewId;
                MySQLClass.cmd1.Parameters.Add("?OldId", MySqlDbType.VarChar).Value = OldId;
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Moves every row whose ResourceAcc equals this object's current account to AccountID, not
        /// just this row. The old value is bound from this.ResourceAcc before the property is
        /// overwritten on success, so the two steps must stay in this order. For example, with
        /// ResourceAcc "17" and AccountID "42", all rows holding "17" become "42" and this object
        /// then holds "42".
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = @"UPDATE resources SET ResourceAcc = ?AccountID " +
                                                    @" WHERE ResourceAcc = ?OldAcc;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?AccountID", MySqlDbType.VarChar).Value = AccountID;
                MySQLClass.cmd1.Parameters.Add("?OldAcc", MySqlDbType.VarChar).Value = this.ResourceAcc;
                MySQLClass.cmd1.ExecuteNonQuery();
                this.ResourceAcc = AccountID;
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }

        /// <summary>
        /// Soft delete: the row stays in the table with isActive set to 'N', so the list queries
        /// that filter on 'Y' stop returning it. The object's own flag is changed only after the
        /// UPDATE succeeds.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = @" UPDATE resources SET " +
                                                " isActive = 'N' " +
                                                " WHERE ResourceId = ?ResourceId;";
                MySQLClass.cmd1.Parameters.Clear();

                MySQLClass.cmd1.Parameters.Add("?ResourceId", MySqlDbType.Int32).Value = this.ResourceId;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = this.isActive;
                MySQLClass.cmd1.ExecuteNonQuery();
                this.isActive = 'N';
                return true;
            }
            catch (MySqlException ex)
            {

            }
            return false;
        }

        /// <summary>
        /// Removes the row physically, unlike delete. ResId is bound as text. Any exception is
        /// swallowed.
        /// </summary>
        public void PermenantDelete(string ResId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = @" DELETE FROM resources " +
                                                " WHERE ResourceId = ?ResId;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?ResId", MySqlDbType.VarChar).Value = ResId;
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
        }

        /// <summary>
        /// Reads only the name column through MySQLClass.cmd3, so it leaves cmd1's text and
        /// parameters untouched. It returns an empty string when no row matches, which callers
        /// cannot tell apart from a stored empty name.
        /// </summary>
        public static string retreiveResourceString(string ID)
        {
            string _return = "";
            MySQLClass.cmd3.CommandText = @"SELECT ResourceString FROM resources WHERE ResourceId = ?ID LIMIT 1;";
            MySQLClass.cmd3.Parameters.Clear();
            MySQLClass.cmd3.Parameters.Add("?ID", MySqlDbType.VarChar).Value = ID;
            MySqlDataReader rdr = MySQLClass.cmd3.ExecuteReader();
            if (rdr.Read())
            {
                _return = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return _return;
        }

        /// <summary>
        /// Returns null when no row has this id; otherwise it returns a fully populated object
        /// whose ResourceId is the argument. String columns go through "as string", so a NULL
        /// column becomes a null property rather than "".
        /// </summary>
        public static Resources retreiveResource(int ID)
        {
            Resources res = null;
            // ID is an int, so its ToString holds only digits and an optional minus sign when
            // built into the quoted literal.
            MySQLClass.cmd1.CommandText = @"SELECT * FROM resources WHERE ResourceId = '" + ID.ToString() + "' LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                res = new Resources();
                res.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                res.ResourceAcc = rdr["ResourceAcc"] as string;
                res.ResourceF1 = rdr["ResourceF1"] as string;
                res.ResourceF2 = rdr["ResourceF2"] as string;
                res.ResourceF3 = rdr["ResourceF3"] as string;
                res.ResourceF4 = rdr["ResourceF4"] as string;
                res.ResourceF5 = rdr["ResourceF5"] as string;
                res.ResourceF6 = rdr["ResourceF6"] as string;
                res.ResourceF7 = rdr["ResourceF7"] as string;
                res.ResourceType = rdr["ResourceType"] as string;
                res.ResourceId = ID;
                res.ResourceItem = rdr["ResourceItem"] as string;
                // GetInt32 on ResourceProject throws if that column is NULL. Unlike the string
                // columns, it has no null fallback.
                res.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                res.ResourceString = rdr["ResourceString"] as string;
            }
            rdr.Close();
            return res;
        }

        /// <summary>
        /// Returns the first row found for the account, or null. With LIMIT 1 and no ORDER BY, the
        /// row chosen when several share an account is up to the server.
        /// </summary>
        public static Resources retreiveResourceByAccId(string AccId)
        {
            Resources res = null;
            MySQLClass.cmd1.CommandText = @"SELECT * FROM resources WHERE ResourceAcc = ?AccId LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?AccId", MySqlDbType.VarChar).Value = AccId;
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                res = new Resources();
                res.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                res.ResourceAcc = AccId;
                res.ResourceF1 = rdr["ResourceF1"] as string;
                res.ResourceF2 = rdr["ResourceF2"] as string;
                res.ResourceF3 = rdr["ResourceF3"] as string;
                res.ResourceF4 = rdr["ResourceF4"] as string;
                res.ResourceF5 = rdr["ResourceF5"] as string;
                res.ResourceF6 = rdr["ResourceF6"] as string;
                res.ResourceF7 = rdr["ResourceF7"] as string;
                res.ResourceType = rdr["ResourceType"] as string;
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceItem = rdr["ResourceItem"] as string;
                res.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                res.ResourceString = rdr["ResourceString"] as string;
            }
            rdr.Close();
            return res;
        }
        /// <summary>
        /// Fills this object from the row for an account instead of returning a new one. When
        /// nothing matches, every property keeps its previous value, so callers cannot tell a miss
        /// from a hit without checking ResourceId.
        /// </summary>
        public void retreiveResourceByAccId1(string AccId)
        {
            MySQLClass.cmd1.CommandText = @"SELECT * FROM resources WHERE ResourceAcc = ?AccId LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?AccId", MySqlDbType.VarChar).Value = AccId;
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                this.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                this.ResourceAcc = AccId;
                this.ResourceF1 = rdr["ResourceF1"] as string;
                this.ResourceF2 = rdr["ResourceF2"] as string;
                this.ResourceF3 = rdr["ResourceF3"] as string;
                this.ResourceF4 = rdr["ResourceF4"] as string;
                this.ResourceF5 = rdr["ResourceF5"] as string;
                this.ResourceF6 = rdr["ResourceF6"] as string;
                this.ResourceF7 = rdr["ResourceF7"] as string;
                this.ResourceType = rdr["ResourceType"] as string;
                this.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                this.ResourceItem = rdr["ResourceItem"] as string;
                this.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                this.ResourceString = rdr["ResourceString"] as string;
            }
            rdr.Close();
        }

        /// <summary>
        /// Instance counterpart of retreiveResource. The id is passed as a typed parameter, and no
        /// property changes when the id is not found.
        /// </summary>
        public void retreiveResource1(int ID)
        {
            MySQLClass.cmd1.CommandText = @"SELECT * FROM resources WHERE ResourceId = ?ID LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                this.isActive = rdr.GetChar(rdr.GetOrdinal("isActive"));
                this.ResourceAcc = rdr["ResourceAcc"] as string;
                this.ResourceF1 = rdr["ResourceF1"] as string;
                this.ResourceF2 = rdr["ResourceF2"] as string;
                this.ResourceF3 = rdr["ResourceF3"] as string;
                this.ResourceF4 = rdr["ResourceF4"] as string;
                this.ResourceF5 = rdr["ResourceF5"] as string;
                this.ResourceF6 = rdr["ResourceF6"] as string;
                this.ResourceF7 = rdr["ResourceF7"] as string;
                this.ResourceType = rdr["ResourceType"] as string;
                this.ResourceId = ID;
                this.ResourceItem = rdr["ResourceItem"] as string;
                this.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                this.ResourceString = rdr["ResourceString"] as string;
            }
            rdr.Close();
        }

        /// <summary>
        /// Only opening the reader is awaited; rows are then read synchronously. When all is true,
        /// a placeholder with ResourceId 0 and a fixed label is inserted first, so a caller's list
        /// shows it above the real rows. A passed-in cmd1 replaces the shared command.
        /// </summary>
        public static async Task<List<Resources>> AllResourcesAsync(string ResourceType = "", bool all = false, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<Resources> resources = new List<Resources>();
            // The type filter is added only for a non-blank ResourceType. For example, "" lists
            // every active resource and "Car" lists active cars only, both ordered by ResourceId.
            // The ?ResourceType parameter is always bound; it is ignored when the SQL does not use
            // it.
            cmd1.CommandText = @"SELECT * FROM  resources WHERE isActive = 'Y' " + (string.IsNullOrWhiteSpace(ResourceType) ? "" : " and ResourceType = ?ResourceType ") + " Order By ResourceId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = ResourceType;
            var rdr = await cmd1.ExecuteReaderAsync();
            // The placeholder is added after the query runs but before any row is read, so it
            // always sits at index 0.
            if (all)
            {
                Resources _res = new Resources();
                _res.ResourceId = 0;
                _res.ResourceString = "الكل";
                resources.Add(_res);
            }
            while (rdr.Read())
            {
                Resources res = new Resources();
                // isActive is set to 'Y' directly rather than read from the row, because the WHERE
                // clause admits only active rows.
                res.isActive = 'Y';
                res.ResourceAcc = rdr["ResourceAcc"] as string;
                res.ResourceF1 = rdr["ResourceF1"] as string;
                res.ResourceF2 = rdr["ResourceF2"] as string;
                res.ResourceF3 = rdr["ResourceF3"] as string;
                res.ResourceF4 = rdr["ResourceF4"] as string;
                res.ResourceF5 = rdr["ResourceF5"] as string;
                res.ResourceF6 = rdr["ResourceF6"] as string;
                res.ResourceF7 = rdr["ResourceF7"] as string;
                res.ResourceType = rdr["ResourceType"] as string;
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceItem = rdr["ResourceItem"] as string;
                res.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                res.ResourceString = rdr["ResourceString"] as string;
                resources.Add(res);
            }
            rdr.Close();
            return resources;
        }

        /// <summary>
        /// Synchronous twin of AllResourcesAsync with the same filter, placeholder and ordering
        /// rules. Changes to the column mapping need to be made in both.
        /// </summary>
        public static List<Resources> AllResources(string ResourceType = "", bool all = false, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<Resources> resources = new List<Resources>();
            cmd1.CommandText = @"SELECT * FROM  resources WHERE isActive = 'Y' " + (string.IsNullOrWhiteSpace(ResourceType) ? "" : " and ResourceType = ?ResourceType ") + " Order By ResourceId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = ResourceType;
            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (all)
            {
                Resources _res = new Resources();
                _res.ResourceId = 0;
                _res.ResourceString = "الكل";
                resources.Add(_res);
            }
            while (rdr.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceAcc = rdr["ResourceAcc"] as string;
                res.ResourceF1 = rdr["ResourceF1"] as string;
                res.ResourceF2 = rdr["ResourceF2"] as string;
                res.ResourceF3 = rdr["ResourceF3"] as string;
                res.ResourceF4 = rdr["ResourceF4"] as string;
                res.ResourceF5 = rdr["ResourceF5"] as string;
                res.ResourceF6 = rdr["ResourceF6"] as string;
                res.ResourceF7 = rdr["ResourceF7"] as string;
                res.ResourceType = rdr["ResourceType"] as string;
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceItem = rdr["ResourceItem"] as string;
                res.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                res.ResourceString = rdr["ResourceString"] as string;
                resources.Add(res);
            }
            rdr.Close();
            return resources;
        }

        /// <summary>
        /// Lists the active resources of one project and type, with type defaulting to "Machine".
        /// No ORDER BY is given, so row order is not fixed. ResourceProject is a long, so its
        /// ToString contributes only digits and a sign to the SQL.
        /// </summary>
        public static List<Resources> ResourcesByID(long ResourceProject, string ResourceType = "Machine")
        {
            List<Resources> resources = new List<Resources>();
            MySQLClass.cmd1.CommandText = @"SELECT * FROM resources WHERE ResourceProject = '" + ResourceProject.ToString() + "' and ResourceType = ?ResourceType and isActive = 'Y';";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = ResourceType;
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceAcc = rdr["ResourceAcc"] as string;
                res.ResourceF1 = rdr["ResourceF1"] as string;
                res.ResourceF2 = rdr["ResourceF2"] as string;
                res.ResourceF3 = rdr["ResourceF3"] as string;
                res.ResourceF4 = rdr["ResourceF4"] as string;
                res.ResourceF5 = rdr["ResourceF5"] as string;
                res.ResourceF6 = rdr["ResourceF6"] as string;
                res.ResourceF7 = rdr["ResourceF7"] as string;
                res.ResourceType = rdr["ResourceType"] as string;
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceItem = rdr["ResourceItem"] as string;
                res.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                res.ResourceString = rdr["ResourceString"] as string;
                resources.Add(res);
            }
            rdr.Close();
            return resources;
        }
        /// <summary>
        /// Counts active Car resources that need attention. A car is counted when either date
        /// column F2 or F4 falls before today plus 10 days, or when F6 plus F7 is at most F5. For
        /// example, F2 five days ahead gives TIMESTAMPDIFF of -5, which is greater than -10, so it
        /// counts; fifteen days ahead gives -15 and does not. The count comes back as a string.
        /// </summary>
        public static string CountEndTime()
        {
            string _return = "";
            // The arithmetic on F5, F6 and F7 makes MySQL convert those text columns to numbers.
            MySQLClass.cmd1.CommandText = @"SELECT COUNT(res.resourceid) FROM resources AS res WHERE (TIMESTAMPDIFF(DAY,DATE(resourcef2),DATE(NOW())) > -10 OR TIMESTAMPDIFF(DAY,DATE(resourcef4),DATE(NOW())) > -10  OR ( (resourcef6 + resourcef7) <= resourcef5 )) AND isactive = 'Y' AND resourcetype = '" + ResourcesType.Car.ToString() + @"';";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            if (rdr.Read())
            {
                _return = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return _return;
        }
        /// <summary>
        /// Builds an AND of LIKE clauses, one per space-separated word, against the column named by
        /// ResourceField, so every word must appear somewhere in that column. The column name is
        /// wrapped in backticks with any embedded backtick doubled. Each word passes through
        /// FunctionsClass.StringChange before it is placed inside the quotes.
        /// </summary>
        public static List<Resources> ResourcesSearcher(string ResourceString = "", string ResourceField = "", string ResourceType = "Machine")
        {
            List<Resources> resources = new List<Resources>();

            string fStr = "";
            // Consecutive spaces produce empty entries, and the check below skips them, so "a  b"
            // yields two clauses, not three.
            string[] Strs = ResourceString.Split(' ');
            for (int i = 0; i < Strs.Length; i++)
            {
                if (!Strs[i].Equals(""))
                {
                    fStr += " `" + ResourceField.Replace("`", "``") + "` like '%" + FunctionsClass.StringChange(Strs[i]) + "%' and ";
                }
            }
            if (!fStr.Equals(""))
            {
                // Cutting four characters from the trailing " and " leaves one space. For "red
                // car" on column X the condition becomes `X` like '%red%' and  `X` like '%car%'
                // followed by a space.
                fStr = fStr.Substring(0, fStr.Length - 4);
                MySQLClass.cmd1.CommandText = @"SELECT * FROM  resources WHERE (" + fStr + ") and isActive = 'Y' and ResourceType = ?ResourceType;";
            }
            else
            {
                // With no usable words, every active resource of the type is returned.
                MySQLClass.cmd1.CommandText = @"SELECT * FROM  resources WHERE isActive = 'Y' and ResourceType = ?ResourceType;";
            }
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = ResourceType;
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceAcc = rdr["ResourceAcc"] as string;
                res.ResourceF1 = rdr["ResourceF1"] as string;
                res.ResourceF2 = rdr["ResourceF2"] as string;
                res.ResourceF3 = rdr["ResourceF3"] as string;
                res.ResourceF4 = rdr["ResourceF4"] as string;
                res.ResourceF5 = rdr["ResourceF5"] as string;
                res.ResourceF6 = rdr["ResourceF6"] as string;
                res.ResourceF7 = rdr["ResourceF7"] as string;
                res.ResourceType = rdr["ResourceType"] as string;
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceItem = rdr["ResourceItem"] as string;
                res.ResourceProject = rdr.GetInt32(rdr.GetOrdinal("ResourceProject"));
                res.ResourceString = rdr["ResourceString"] as string;
                resources.Add(res);
            }
            rdr.Close();
            return resources;
        }

        /// <summary>
        /// Reports whether any row, active or not, uses the account. EXISTS always yields one row
        /// holding 0 or 1, so the HasRows branch decides the answer. A MySqlException is reported
        /// as false, the same as "not found".
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            int _return;
            try
            {
                MySQLClass.cmd1.CommandText = @"SELECT EXISTS(SELECT 1 FROM resources WHERE ResourceAcc = ?AccountID)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?AccountID", MySqlDbType.VarChar).Value = AccountID;
                MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
                if (rdr.HasRows)
                {
                    rdr.Read();
                    _return = rdr.GetInt32(0);
                    rdr.Close();
                    if (_return == 1)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (MySqlException ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Same check as CheckExist, run against ResourceItem, so it tells whether any resource
        /// still refers to the item.
        /// </summary>
        public bool CheckExistForItems(string ItemID)
        {
            int _return;
            try
            {
                MySQLClass.cmd1.CommandText = @"SELECT EXISTS(SELECT 1 FROM resources WHERE ResourceItem = ?ItemID)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?ItemID", MySqlDbType.VarChar).Value = ItemID;
                MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
                if (rdr.HasRows)
                {
                    rdr.Read();
                    _return = rdr.GetInt32(0);
                    rdr.Close();
                    if (_return == 1)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (MySqlException ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Lists active Room resources whose F7 category is in the comma-separated type list.
        /// isopened keeps only rooms with no invoice joined. Each value is trimmed and stripped of
        /// surrounding quotes, then bound as ?type0, ?type1 and so on. For example, "'A', B" binds
        /// A and B and the SQL contains IN (?type0,?type1).
        /// </summary>
        public static List<Resources> AllRooms(string type, bool isopened = false)
        {
            string AddedCndition = "";
            if (isopened)
            {
                // With the LEFT JOIN, a room that has no invoice gets a NULL i.ResourceId, which
                // IFNULL turns into 0. That is how rooms with no invoice are selected.
                AddedCndition = @"AND IFNULL(i.ResourceId,0) = '0'";
            }
            List<Resources> _return = new List<Resources>();
            // Parameters are cleared before the loop adds the ?typeN values, because CommandText
            // is only assigned afterwards.
            MySQLClass.cmd1.Parameters.Clear();
            string[] types = type.Split(',');
            List<string> typeParams = new List<string>();
            for (int i = 0; i < types.Length; i++)
            {
                string paramName = "?type" + i.ToString();
                typeParams.Add(paramName);
                MySQLClass.cmd1.Parameters.Add(paramName, MySqlDbType.VarChar).Value = types[i].Trim().Trim('\'', '"');
            }
            // ResourceString shows F3 when it is non-empty and the stored name otherwise. A room
            // linked to several invoices produces one row per invoice in this join.
            MySQLClass.cmd1.CommandText = @" SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',IFNULL(i.ResourceId,0) AS 'iNVRes',res.ResourceF1,res.ResourceF2,res.ResourceF4,res.ResourceF5,res.ResourceF6,res.ResourceF7  FROM resources AS res LEFT JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceF7 IN (" + string.Join(",", typeParams) + ") AND ResourceType = '" + ResourcesType.Room.ToString() + @"' " + AddedCndition + " ORDER BY res.ResourceId;";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceString = rdr["ResourceString"] as string;
                res.ResourceF1 = rdr["ResourceF1"] as string;
                res.ResourceF2 = rdr["ResourceF2"] as string;
                res.ResourceF4 = rdr["ResourceF4"] as string;
                res.ResourceF5 = rdr["ResourceF5"] as string;
                res.ResourceF6 = rdr["ResourceF6"] as string;
                res.ResourceF7 = rdr["ResourceF7"] as string;
                // ResourceItem carries the joined invoice's ResourceId, or "0" for a room without
                // one, rather than the table's ResourceItem column.
                res.ResourceItem = rdr.GetValue<string>(rdr.GetOrdinal("iNVRes"));

                _return.Add(res);
            }
            rdr.Close();
            return _return;
        }

        public static bool CheckExistResourceId(string ResourceId)
        {
            int _return;
            try
            {
                MySQLClass.cmd1.CommandText = @"SELECT EXISTS(SELECT 1 FROM resources WHERE ResourceId = ?ResourceId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?ResourceId", MySqlDbType.VarChar).Value = ResourceId;
                MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
                if (rdr.HasRows)
                {
                    rdr.Read();
                    _return = rdr.GetInt32(0);
                    rdr.Close();
                    if (_return == 1)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (MySqlException ex)
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns the ResourceId of the first row that matches through the inner join with
        /// invoices, or "" when none does. AND binds before OR, so the second branch lets a row
        /// match on id with a non-empty ResourceF6 regardless of isActive and type. Runs on the
        /// caller's command.
        /// </summary>
        public static string CheckIsUsed(MySqlCommand cmd1, string ResId = "")
        {
            string _return = "";
            cmd1.CommandText = @" SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',IFNULL(i.ResourceId,0) AS iNVRes,if(ResourceF4 != '',ResourceF4,' ') AS 'NotCleaned',if(ResourceF6 != '',ResourceF6,' ') AS 'Waiting'  FROM resources AS res JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceType = '" + ResourcesType.Room.ToString() + @"' AND res.ResourceId = ?ResId OR (res.ResourceId = ?ResId AND ResourceF6 != '') ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add("?ResId", MySqlDbType.VarChar).Value = ResId;
            MySqlDataReader rdr = cmd1.ExecuteReader();
            if (rdr.Read())
            {
                _return = rdr.GetValue<string>(0);
            }
            rdr.Close();
            return _return;
        }
        /// <summary>
        /// Returns active rooms as one flat string of five fields per room: id, display name,
        /// invoice id or 0, the F4 value, and the F6 value. Each field is followed by
        /// HelperVars.SEP. Empty F4 and F6 become a single space so that no field is blank.
        /// isopened keeps only rooms without invoices.
        /// </summary>
        public static string AllRoomsAnd(MySqlCommand cmd1, bool isopened = false, string UserId = "")
        {
            string AddedCndition = "";
            string _return = "";
            if (isopened)
            {
                AddedCndition = @" AND IFNULL(I.ResourceId,0) = '0' ";
            }
            cmd1.Parameters.Clear();
            // The parameter takes the original user id before UserId is reused below to hold a SQL
            // fragment, so these two steps must keep this order.
            cmd1.Parameters.Add("?UserId", MySqlDbType.VarChar).Value = UserId;
            if (!string.IsNullOrWhiteSpace(UserId))
            {
                // With a user given, a room qualifies when its F5 matches that user or is empty.
                UserId = @" AND (ResourceF5 = ?UserId OR ResourceF5 = '') ";
            }
            cmd1.CommandText = @" SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',IFNULL(i.ResourceId,0) AS iNVRes,if(ResourceF4 != '',ResourceF4,' ') AS 'NotCleaned',if(ResourceF6 != '',ResourceF6,' ') AS 'Waiting'  FROM resources AS res LEFT JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceType = '" + ResourcesType.Room.ToString() + @"' " + AddedCndition + UserId + " ORDER BY res.ResourceId;";
            MySqlDataReader rdr = cmd1.ExecuteReader();
            while (rdr.Read())
            {
                _return += rdr.GetValue<string>(0) + HelperVars.SEP + rdr.GetValue<string>(1) + HelperVars.SEP +  rdr.GetValue<string>(2) + HelperVars.SEP + rdr.GetValue<string>(3) + HelperVars.SEP + rdr.GetValue<string>(4) + HelperVars.SEP;
            }
            if (!string.IsNullOrWhiteSpace(_return))
            {
                // Only the last character of the built string is removed, so the final field loses
                // its trailing separator.
                _return = _return.Substring(0, _return.Length - 1);
            }
            rdr.Close();
            return _return;
        }

        /// <summary>
        /// Lists active rooms that have at least one invoice, through the inner join, with display
        /// name and account. A non-blank Expcept leaves out the room whose invoice ResourceId
        /// equals it. A room with several invoices appears once per invoice.
        /// </summary>
        public static List<Resources> AllClosedRooms(string Expcept = "")
        {
            List<Resources> _return = new List<Resources>();
            MySQLClass.cmd1.CommandText = @" SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',ResourceAcc  FROM resources AS res JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceType = '" + ResourcesType.Room.ToString() + @"' " + (string.IsNullOrWhiteSpace(Expcept) ? "" : " AND i.ResourceId != ?Expcept ") + " ORDER BY res.ResourceId;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?Expcept", MySqlDbType.VarChar).Value = Expcept;
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                Resources res = new Resources();
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceString = rdr["ResourceString"] as string;
                res.ResourceAcc = rdr["ResourceAcc"] as string;

                _return.Add(res);
            }
            rdr.Close();
            return _return;
        }

        /// <summary>
        /// Lists active rooms with no invoice, using the same LEFT JOIN and IFNULL test as
        /// AllRooms. It returns only id and the stored name, not the F3 display name.
        /// </summary>
        public static List<Resources> AllOpenedRooms()
        {
            List<Resources> _return = new List<Resources>();
            MySQLClass.cmd1.CommandText = @" SELECT res.ResourceId,res.ResourceString  FROM resources AS res LEFT JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND IFNULL(i.ResourceId,0) = '0' AND ResourceType = '" + ResourcesType.Room.ToString() + @"'  ORDER BY res.ResourceId;";
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                Resources res = new Resources();
                res.ResourceId = rdr.GetInt32(rdr.GetOrdinal("ResourceId"));
                res.ResourceString = rdr["ResourceString"] as string;
                _return.Add(res);
            }
            rdr.Close();
            return _return;
        }

        /// <summary>
        /// Returns F5, F6 and F7 of one resource as a DataTable. The adapter opens and reads the
        /// command itself, and the table is empty when the id does not exist.
        /// </summary>
        public static System.Data.DataTable GetCarReads(string ResID)
        {
            MySQLClass.cmd1.CommandText = @"SELECT resourcef5,resourcef6,resourcef7  FROM resources  WHERE resourceid = ?ResID ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ResID", MySqlDbType.VarChar).Value = ResID;
            MySqlDataAdapter mysqlda = new MySqlDataAdapter(MySQLClass.cmd1);
            System.Data.DataSet ds = new System.Data.DataSet();
            mysqlda.Fill(ds);
            return ds.Tables[0];
        }

        /// <summary>
        /// Groups resources of one type by account and appends one row per account to dt: account
        /// id, account name from accounts, and the sum of F2. It returns the grand total of those
        /// sums. dt must already have three columns that accept these values in this order.
        /// </summary>
        public static double AllResources_ReportGenAcc(string ResourceType, System.Data.DataTable dt)
        {
            double TotalFinalIncome = 0;
            MySQLClass.cmd1.CommandText = @" SELECT res.ResourceAcc,ac.AccountString,SUM(res.ResourceF2)  FROM resources AS res JOIN accounts AS ac ON res.ResourceAcc = ac.AccountId  WHERE res.ResourceType = ?ResourceType  GROUP BY res.ResourceAcc ";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ResourceType", MySqlDbType.VarChar).Value = ResourceType;
            MySqlDataReader rdr = MySQLClass.cmd1.ExecuteReader();
            while (rdr.Read())
            {
                // The summed F2 text is read as a double for the total and converted to a string
                // for the table row, so both come from the same value.
                TotalFinalIncome += rdr.GetDouble(2);
                dt.Rows.Add(rdr.GetValue<string>(0), rdr.GetValue<string>(1), rdr.GetValue<string>(2));
            }
            rdr.Close();
            return TotalFinalIncome;
        }

        /// <summary>
        /// Serialises every resource, including inactive ones, into one string: 14 fields per row
        /// joined by HelperVars.SEPD2, each row ending with HelperVars.SEPR2. Empty text columns
        /// are sent as a single space so that no field is blank. A null cmd1 falls back to the
        /// shared command.
        /// </summary>
        public static string AndroidResourcesData(MySqlCommand cmd1)
        {
            MySqlDataReader rdr = null;
            string _return = "";
            try
            {
                string sql = @" SELECT Resourceid,ResourceString, if(ResourceF1 != '',ResourceF1,' '),if(ResourceF2 != '', ResourceF2,' '), if(ResourceF3 != '', ResourceF3,' '), if(ResourceF4 != '', ResourceF4,' '), if(ResourceF5 != '', ResourceF5,' '),if(ResourceF6 != '', ResourceF6,' '),if(ResourceF7 != '', ResourceF7,' '),if(ResourceType != '',ResourceType,' '),if(ResourceAcc != '',ResourceAcc,' '),if(ResourceItem != '',ResourceItem,' '),ResourceProject,isActive  FROM resources AS res  ORDER BY ResourceId;";
                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = sql;
                    rdr = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = sql;
                    rdr = cmd1.ExecuteReader();
                }

                while (rdr.Read())
                {
                    _return += rdr.GetValue<string>(0) + HelperVars.SEPD2 + rdr.GetValue<string>(1) + HelperVars.SEPD2 +
                        rdr.GetValue<string>(2) + HelperVars.SEPD2 + rdr.GetValue<string>(3) + HelperVars.SEPD2 + rdr.GetValue<string>(4) + HelperVars.SEPD2 +
                        rdr.GetValue<string>(5) + HelperVars.SEPD2 + rdr.GetValue<string>(6) + HelperVars.SEPD2 + rdr.GetValue<string>(7) + HelperVars.SEPD2 +
                        rdr.GetValue<string>(8) + HelperVars.SEPD2 + rdr.GetValue<string>(9) + HelperVars.SEPD2 + rdr.GetValue<string>(10) + HelperVars.SEPD2 +
                        rdr.GetValue<string>(11) + HelperVars.SEPD2 + rdr.GetValue<string>(12) + HelperVars.SEPD2 + rdr.GetValue<string>(13) + HelperVars.SEPR2;
                }
                if (!_return.Equals(""))
                {
                    // Removes only the last character, the end of the final row's terminator. When
                    // there are no rows, a single space is returned instead of an empty string.
                    _return = _return.Substring(0, _return.Length - 1);
                }
                else
                {
                    _return = " ";
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
            return _return;
        }

        /// <summary>
        /// CarDay rows store the car id in ResourceString and a day number in F1. This returns the
        /// day numbers of the given car in the order produced by ORDER BY resourcef1. Empty F1
        /// values are skipped, and an exception stops the read with the days collected so far.
        /// </summary>
        public static List<int> GetCarDay(string ResID)
        {
            MySQLClass.cmd1.CommandText = @" SELECT resourcef1 FROM resources " +
                    @" WHERE resourcestring = ?ResID " +
                     @" AND ResourceType = '" + ResourcesType.CarDay.ToString() + @"' " +
                    @" ORDER BY resourcef1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ResID", MySqlDbType.VarChar).Value = ResID;
            MySqlDataReader rdr = null;
            List<int> _carday = new List<int>();
            try
            {
                rdr = MySQLClass.cmd1.ExecuteReader();
                while (rdr.Read())
                {
                    // The empty-string test runs before GetInt32, so blank day numbers are not
                    // converted.
                    if (rdr.GetValue<string>(0) != "")
                    {
                        _carday.Add(rdr.GetInt32(0));
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
            return _carday;
        }

        /// <summary>
        /// Finds the CarDay row for one car and day, then joins its non-empty F2 to F7 values with
        /// commas. For example, F2 "A", F4 "B" and the rest empty gives "A,B," and then "A,B". An
        /// unknown car or day returns "".
        /// </summary>
        public static string GetCarAddress(string ResID, string DayNum)
        {
            MySQLClass.cmd1.CommandText = @" SELECT resourcef2,resourcef3,resourcef4,resourcef5,resourcef6,resourcef7  FROM resources  WHERE resourcestring = ?ResID and resourcef1 = ?DayNum  AND ResourceType = '" +
                ResourcesType.CarDay.ToString() + @"';";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ResID", MySqlDbType.VarChar).Value = ResID;
            MySQLClass.cmd1.Parameters.Add("?DayNum", MySqlDbType.VarChar).Value = DayNum;
            MySqlDataReader rdr = null;
            string _return = "";
            try
            {
                rdr = MySQLClass.cmd1.ExecuteReader();
                if (rdr.Read())
                {
                    _return = (rdr.GetValue<string>(0) == "" ? "" : rdr.GetValue<string>(0) + ",") + (rdr.GetValue<string>(1) == "" ? "" : rdr.GetValue<string>(1) + ",") + (rdr.GetValue<string>(2) == "" ? "" : rdr.GetValue<string>(2) + ",") + (rdr.GetValue<string>(3) == "" ? "" : rdr.GetValue<string>(3) + ",") + (rdr.GetValue<string>(4) == "" ? "" : rdr.GetValue<string>(4) + ",") + (rdr.GetValue<string>(5) == "" ? "" : rdr.GetValue<string>(5));
                    // Every part except F6's column carries its own trailing comma, so a trailing
                    // comma appears whenever the last column is empty, and it is removed here.
                    if (_return.EndsWith(","))
                    {
                        _return = _return.Substring(0, _return.Length - 1);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
            return _return;
        }

        /// <summary>
        /// Returns F1 of a Car resource by id, or "" when the id is missing, is not a car, or the
        /// query fails.
        /// </summary>
        public static string GetResF1(string ResID)
        {
            MySQLClass.cmd1.CommandText = @" SELECT resourcef1  FROM resources  WHERE resourceID = ?ResID  AND ResourceType = '" + ResourcesType.Car.ToString() + @"';";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ResID", MySqlDbType.VarChar).Value = ResID;
            MySqlDataReader rdr = null;
            string _return = "";
            try
            {
                rdr = MySQLClass.cmd1.ExecuteReader();
                if (rdr.Read())
                {
                    _return = rdr.GetValue<string>(0);
                }
            }
            catch
            {
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                }
            }
            return _return;
        }

        /// <summary>
        /// Runs MySQL's REPAIR TABLE on resources. The result set it returns is ignored, and any
        /// exception is swallowed.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE resources;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {

            }
        }
    }
}
