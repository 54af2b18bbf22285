/*
 * Maps rows of the MySQL resources table to Resources objects and back, and builds the lists,
 * counts and delimited strings that other code reads from that table. Most members run on the
 * shared static command Classes.Database.MySQLClass.cmd1, and one runs on cmd3. Each of them
 * replaces that command's CommandText, and most clear its Parameters first, so calls on one
 * command must not overlap and each must close its reader before the next starts. insert, update,
 * delete and the retreive...1 loaders work on this object's own properties, while the static
 * members return new objects, lists, strings or a DataTable. Deletion is normally soft, setting
 * isActive to 'N', and most list queries keep only 'Y' rows. Room rows are joined to the invoices
 * table to tell rooms that have an invoice from those that have none.
 */
#pragma warning disable 1591

using System;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
     
    /// <summary>
    /// One object mirrors one resources row: a numeric key, a name, seven free-form text slots F1
    /// to F7, a type, an account id, an item id, a project number and an active flag. Different
    /// queries read the same slots differently by ResourceType. Car queries treat F2 and F4 as
    /// dates and F5 to F7 as numbers. Room queries use F3 as a name override and match F7 against a
    /// type list. CarDay queries match ResourceString against an id and F1 against a day number.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Key used by update, delete and the by-id lookups. insert fills it from the server,
        /// SPInsert sends it as given, and on a new object it stays 0 until one of those runs.
        /// </summary>
        public int ResourceId { get; set; }
        /// <summary>
        /// Name text. checkValidationErrors rejects it when blank, and the room queries show
        /// ResourceF3 in its place whenever F3 is non-empty.
        /// </summary>
        public string ResourceString { get; set; }
        /// <summary>
        /// Generic text slot, like F2 to F7. Loaders map each column with 'as string', so a NULL
        /// column, or one the driver returns as a non-string type, arrives as null rather than the
        /// constructor's empty string.
        /// </summary>
        public string ResourceF1 { get; set; }
        public string ResourceF2 { get; set; }
        public string ResourceF3 { get; set; }
        public string ResourceF4 { get; set; }
        public string ResourceF5 { get; set; }
        public string ResourceF6 { get; set; }
        public string ResourceF7 { get; set; }
        /// <summary>
        /// Category text. Several queries compare it with the ToString of a
        /// Global.Enums.ResourcesType member such as Car, Room or CarDay, so rows meant for those
        /// queries must carry that enum name.
        /// </summary>
        public string ResourceType { get; set; }
        /// <summary>
        /// Account id stored as text, "0" on a new object. UpdateAccountId uses its current value
        /// to find the rows to change, and AllResources_ReportGenAcc joins it to
        /// accounts.AccountId.
        /// </summary>
        public string ResourceAcc { get; set; }
        /// <summary>
        /// Item id as text, which UpdateItemId rewrites across rows. AllRooms reuses this property
        /// to carry the joined invoice's ResourceId, or 0, instead.
        /// </summary>
        public string ResourceItem { get; set; }
        /// <summary>
        /// Project number, filtered on by ResourcesByID. Loaders read it with GetInt32 rather than
        /// 'as', so unlike the text slots it is never set to null.
        /// </summary>
        public int ResourceProject { get; set; }

        /// <summary>
        /// 'Y' marks a live row and 'N' a soft-deleted one. delete sets it to 'N', and most list
        /// queries return only 'Y' rows.
        /// </summary>
        public char isActive { get; set; }

        
        /// <summary>
        /// Starts every text field as an empty string and ResourceAcc as "0", so a fresh object can
        /// be validated without null checks. ResourceId and ResourceProject keep 0 until assigned.
        /// </summary>
        public Resources()
        {
            isActive = 'Y' ;
            ResourceString = "";
            ResourceF1 = "";
            ResourceF2 = "";
            ResourceF3 = "";
            ResourceF4 = "";
            ResourceF5 = "";
            ResourceF6 = "";
            ResourceF7 = "";
            ResourceType = "" ;
            ResourceProject = 0;
            ResourceItem = "";
            ResourceAcc = "0";
        }
        
        /// <summary>
        /// Overload for callers that only need the answer; the collected message text is thrown
        /// away.
        /// </summary>
        public bool checkValidationErrors()
        {
            string error = "";
            return checkValidationErrors(ref error);
        }

        /// <summary>
        /// Returns true when the object is invalid, not when it is valid. Each failed rule appends
        /// one newline-ended line to error, so a caller can show all problems at once. The only
        /// rule checked is a blank ResourceString. ResourceString must not be null, because Trim on
        /// null throws NullReferenceException, and objects filled from the database can hold null
        /// there.
        /// </summary>
        public bool checkValidationErrors(ref string error)
        {
            error = "";
            // A name made only of spaces, such as "   ", trims to "" and is rejected just like an
            // empty one.
            if (string.IsNullOrWhiteSpace(ResourceString.Trim()))
                error += "لا يمكن أن يكون الاسم فارغاً.\n";

            // Any appended message makes error non-empty, which turns the result to true.
            if (error.Equals(""))
            {
                return false;
            }
            else
                return true;
        }
         
        /// <summary>
        /// Adds this object as a new row and writes the server-assigned key back into ResourceId.
        /// No validation runs here; checkValidationErrors is separate. Only MySqlException is
        /// caught and turned into false, so any other exception, such as a failed conversion of the
        /// scalar, reaches the caller.
        /// </summary>
        public bool insert()
        {
            bool result = false;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " INSERT INTO resources (ResourceString, isActive, ResourceAcc, ResourceF1, ResourceF2, ResourceF3, ResourceF4,ResourceF5,ResourceF6,ResourceF7,ResourceType, ResourceItem, ResourceProject ) VALUES (?ResourceString, ?isActive, ?ResourceAcc, ?ResourceF1, ?ResourceF2, ?ResourceF3, ?ResourceF4,?ResourceF5,?ResourceF6,?ResourceF7,?ResourceType, ?ResourceItem, ?ResourceProject );";
                // The command is shared, so values bound by whatever ran before must be removed;
                // otherwise they would stay bound next to these.
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceString", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceString;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?isActive", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = isActive;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceAcc", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceAcc;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF1", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF1;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF2", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF2;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF3", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF3;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF4", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF4;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF5", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF5;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF6", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF6;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF7", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF7;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceItem", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceItem;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceProject", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ResourceProject;
                // The id query is appended to the same batch, so it runs on the same connection
                // right after the INSERT. LAST_INSERT_ID is per connection, and the INSERT yields
                // no result set, so ExecuteScalar returns the new key. With the default increment
                // of one and a last key of 41, ResourceId becomes 42.
                Classes.Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                ResourceId = Convert.ToInt32(Classes.Database.MySQLClass.cmd1.ExecuteScalar());
                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return result;
        }
        /// <summary>
        /// Inserts with the caller's ResourceId instead of a server-assigned one, and leaves
        /// ResourceId unchanged. A duplicate key raises MySqlException inside the try, so the
        /// method returns false.
        /// </summary>
        public bool SPInsert()
        {
            bool result = false;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " INSERT INTO resources (ResourceId,ResourceString, isActive, ResourceAcc, ResourceF1, ResourceF2, ResourceF3, ResourceF4,ResourceF5,ResourceF6,ResourceF7,ResourceType, ResourceItem, ResourceProject ) VALUES (?ResourceId,?ResourceString, ?isActive, ?ResourceAcc, ?ResourceF1, ?ResourceF2, ?ResourceF3, ?ResourceF4,?ResourceF5,?ResourceF6,?ResourceF7,?ResourceType, ?ResourceItem, ?ResourceProject );";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceId", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ResourceId;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceString", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceString;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?isActive", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = isActive;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceAcc", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceAcc;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF1", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF1;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF2", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF2;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF3", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF3;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF4", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF4;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF5", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF5;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF6", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF6;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF7", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF7;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceItem", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceItem;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceProject", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ResourceProject;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return result;
        }
        /// <summary>
        /// Overwrites every column of the row whose key equals ResourceId with this object's
        /// values, so properties still at their defaults replace stored data. The affected-row
        /// count is ignored, so an id that matches no row still gives true; only MySqlException
        /// gives false.
        /// </summary>
        public bool update()
        {
            bool result = false;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " UPDATE resources SET " +
                                                " ResourceString = ?ResourceString, " +
                                                " isActive = ?isActive, ResourceAcc = ?ResourceAcc, ResourceF1 = ?ResourceF1, ResourceF2 = ?ResourceF2, ResourceF3 = ?ResourceF3, ResourceF4 = ?ResourceF4, ResourceF5 = ?ResourceF5, ResourceF6 = ?ResourceF6, ResourceF7 = ?ResourceF7, ResourceType = ?ResourceType, ResourceItem = ?ResourceItem, ResourceProject = ?ResourceProject " +
                                                " WHERE ResourceId = ?ResourceId;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceId", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ResourceId;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceString", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceString;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?isActive", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = isActive;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceAcc", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceAcc;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF1", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF1;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF2", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF2;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF3", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF3;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF4", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF4;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF5", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF5;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF6", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF6;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceF7", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceF7;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceItem", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceItem;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceProject", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ResourceProject;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException )
            {
            }
            return result;
        }
        /// <summary>
        /// Maps caller text to one of the fixed column names, ignoring case and surrounding spaces,
        /// so only a listed name is ever placed into SQL built by concatenation. For example "
        /// resourcef3 " returns "ResourceF3", while "Price" or null throws ArgumentException. The
        /// listed spelling is returned, not the input.
        /// </summary>
        private static string ResourceColumn(string name)
        {
            string[] columns = { "ResourceId", "ResourceString", "ResourceF1", "ResourceF2", "ResourceF3", "ResourceF4", "ResourceF5", "ResourceF6", "ResourceF7", "ResourceType", "ResourceAcc", "ResourceItem", "ResourceProject", "isActive" };
            string trimmed = name == null ? "" : name.Trim();
            foreach (string column in columns)
                if (string.Equals(column, trimmed, StringComparison.OrdinalIgnoreCase))
                    return column;
            throw new ArgumentException("Unknown column: " + name);
        }
        /// <summary>
        /// Sets one column of the row with key ID on a command the caller supplies: ResourceF3 by
        /// default, or any listed column named by ColName. ResourceColumn runs before the try, so
        /// an unknown name throws ArgumentException to the caller instead of returning false. The
        /// value is always bound as VarChar, even when ColName names an int column.
        /// </summary>
        public static bool updateResF3(MySql.Data.MySqlClient.MySqlCommand cmd1, string ResF3, string ID, string ColName = "ResourceF3")
        {
            bool result = false;
            string column = ResourceColumn(ColName);
            try
            {
                // Only the checked column name is concatenated; the value and the key go in as
                // parameters.
                cmd1.CommandText = " UPDATE resources SET " + column + " = ?Value  WHERE ResourceId = ?ID;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?Value", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResF3;
                cmd1.Parameters.Add("?ID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ID;
                cmd1.ExecuteNonQuery();
                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException )
            {
            }
            return result;
        }
        /// <summary>
        /// Same steps as updateResF3 with ResourceF5 as the default column. Both accept any listed
        /// column, so the two behave differently only when ColName is omitted.
        /// </summary>
        public static bool updateResF5(MySql.Data.MySqlClient.MySqlCommand cmd1, string ResF5, string ID, string ColName = "ResourceF5")
        {
            bool result = false;
            string column = ResourceColumn(ColName);
            try
            {
                cmd1.CommandText = " UPDATE resources SET " + column + " = ?Value  WHERE ResourceId = ?ID;";
                cmd1.Parameters.Clear();
                cmd1.Parameters.Add("?Value", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResF5;
                cmd1.Parameters.Add("?ID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ID;
                cmd1.ExecuteNonQuery();
                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException )
            {
            }
            return result;
        }

        /// <summary>
        /// Changes every row whose ResourceItem equals OldId to NewId, across all types and both
        /// active and inactive rows. All exceptions are swallowed and no count is returned, so
        /// failure, success and an OldId that matches nothing all look the same to the caller.
        /// </summary>
        public static void UpdateItemId(string OldId, string NewId)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE resources SET ResourceItem = ?NewId WHERE ResourceItem = ?OldId;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?NewId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = NewId;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?OldId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = OldId;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();

            }
            catch { }
        }
        /// <summary>
        /// Moves every row that shares this object's current ResourceAcc to AccountID, not only
        /// this object's row. For example, with ResourceAcc "12" and AccountID "40", all rows
        /// holding "12" become "40". The property changes only after the statement succeeds, so on
        /// MySqlException it keeps the old value and false is returned.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            bool result = false;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "UPDATE resources SET ResourceAcc = ?AccountID WHERE ResourceAcc = ?OldAcc;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?AccountID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = AccountID;
                // Bound from the property before it is reassigned below. Swapping these steps
                // would search for the new id and change nothing.
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?OldAcc", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceAcc;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                ResourceAcc = AccountID;
                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return result;
        }

        /// <summary>
        /// Soft delete: marks the row with key ResourceId as 'N', so the 'Y'-filtered queries stop
        /// returning it while lookups by key or account still find it. The local flag changes only
        /// after the statement succeeds.
        /// </summary>
        public bool delete()
        {
            bool result = false;
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " UPDATE resources SET " +
                                                " isActive = 'N' " +
                                                " WHERE ResourceId = ?ResourceId;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceId", MySql.Data.MySqlClient.MySqlDbType.Int32).Value = ResourceId;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?isActive", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = isActive;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
                isActive = 'N';
                result = true;
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return result;
        }
        /// <summary>
        /// Removes the row for good, keyed by the ResId argument rather than this object's
        /// ResourceId, so the state of the instance it is called on does not matter. Every
        /// exception is swallowed, so a failure and a missing id both end silently.
        /// </summary>
        public  void PermenantDelete(string ResId)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = " DELETE FROM resources " +
                                                " WHERE ResourceId = ?ResId;";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResId;
                Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
           
        }
        /// <summary>
        /// Fetches only the name for a key, or "" when no row matches. It runs on cmd3, so the text
        /// and parameters prepared on cmd1 are left as they were.
        /// </summary>
        public static string retreiveResourceString(string ID)
        {
            string result = "";
            Classes.Database.MySQLClass.cmd3.CommandText = "SELECT ResourceString FROM resources WHERE ResourceId = ?ID LIMIT 1;";
            Classes.Database.MySQLClass.cmd3.Parameters.Clear();
            Classes.Database.MySQLClass.cmd3.Parameters.Add("?ID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ID;
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd3.ExecuteReader();
            if (Reader.Read())
            {
                result = Reader.GetValue<string>(0);
            }
            Reader.Close();
            return result;
        }
        /// <summary>
        /// Loads one row by key into a new object, or returns null when none matches, so callers
        /// must check for null. Inactive rows are returned too. ResourceId is copied from the
        /// argument rather than read from the row.
        /// </summary>
        public static Resources retreiveResource(int ID)
        {
            Resources res = null;

            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM resources WHERE ResourceId = '" + ID.ToString() + "' LIMIT 1;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            // The reader is closed before returning so the shared command can run its next query.
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                res = new Resources();
                res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                res.ResourceAcc = Reader["ResourceAcc"] as string;
                res.ResourceF1 = Reader["ResourceF1"] as string;
                res.ResourceF2 = Reader["ResourceF2"] as string;
                res.ResourceF3 = Reader["ResourceF3"] as string;
                res.ResourceF4 = Reader["ResourceF4"] as string;
                res.ResourceF5 = Reader["ResourceF5"] as string;
                res.ResourceF6 = Reader["ResourceF6"] as string;
                res.ResourceF7 = Reader["ResourceF7"] as string;
                res.ResourceType = Reader["ResourceType"] as string;
                res.ResourceId = ID;
                res.ResourceItem = Reader["ResourceItem"] as string;
                res.ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                res.ResourceString = Reader["ResourceString"] as string;
            }
            Reader.Close();
            return res;

        }
        /// <summary>
        /// Same mapping as retreiveResource but keyed by account id. With no ORDER BY, LIMIT 1
        /// returns whichever matching row the server yields first when several resources share an
        /// account. ResourceAcc is copied from the argument, and null is returned when nothing
        /// matches.
        /// </summary>
        public static Resources retreiveResourceByAccId(string AccId)
        {
            Resources res = null;

            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM resources WHERE ResourceAcc = ?AccId LIMIT 1;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?AccId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = AccId;
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                res = new Resources();
                res.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                res.ResourceAcc = AccId;
                res.ResourceF1 = Reader["ResourceF1"] as string;
                res.ResourceF2 = Reader["ResourceF2"] as string;
                res.ResourceF3 = Reader["ResourceF3"] as string;
                res.ResourceF4 = Reader["ResourceF4"] as string;
                res.ResourceF5 = Reader["ResourceF5"] as string;
                res.ResourceF6 = Reader["ResourceF6"] as string;
                res.ResourceF7 = Reader["ResourceF7"] as string;
                res.ResourceType = Reader["ResourceType"] as string;
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceItem = Reader["ResourceItem"] as string;
                res.ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                res.ResourceString = Reader["ResourceString"] as string;
            }
            Reader.Close();
            return res;

        }
        /// <summary>
        /// Instance form of retreiveResourceByAccId that copies the first matching row into this
        /// object. On a miss every property keeps its previous value and nothing is returned, so a
        /// miss shows only in the properties, for example a ResourceId still 0 on a fresh object.
        /// </summary>
        public void       retreiveResourceByAccId1(string AccId)
        {


            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM resources WHERE ResourceAcc = ?AccId LIMIT 1;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?AccId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = AccId;
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {
                isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                ResourceAcc = AccId;
                ResourceF1 = Reader["ResourceF1"] as string;
                ResourceF2 = Reader["ResourceF2"] as string;
                ResourceF3 = Reader["ResourceF3"] as string;
                ResourceF4 = Reader["ResourceF4"] as string;
                ResourceF5 = Reader["ResourceF5"] as string;
                ResourceF6 = Reader["ResourceF6"] as string;
                ResourceF7 = Reader["ResourceF7"] as string;
                ResourceType = Reader["ResourceType"] as string;
                ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                ResourceItem = Reader["ResourceItem"] as string;
                ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                ResourceString = Reader["ResourceString"] as string;
            }
            Reader.Close();

        }
        /// <summary>
        /// Instance form of retreiveResource. The key is bound as a parameter whose type is
        /// inferred from the int argument. On a miss the object is left as it was.
        /// </summary>
        public void       retreiveResource1(int ID)
        {

            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM resources WHERE ResourceId = ?ID LIMIT 1;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add(new MySql.Data.MySqlClient.MySqlParameter("?ID", ID));
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            if (Reader.Read())
            {

                isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
                ResourceAcc = Reader["ResourceAcc"] as string;
                ResourceF1 = Reader["ResourceF1"] as string;
                ResourceF2 = Reader["ResourceF2"] as string;
                ResourceF3 = Reader["ResourceF3"] as string;
                ResourceF4 = Reader["ResourceF4"] as string;
                ResourceF5 = Reader["ResourceF5"] as string;
                ResourceF6 = Reader["ResourceF6"] as string;
                ResourceF7 = Reader["ResourceF7"] as string;
                ResourceType = Reader["ResourceType"] as string;
                ResourceId = ID;
                ResourceItem = Reader["ResourceItem"] as string;
                ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                ResourceString = Reader["ResourceString"] as string;
            }
            Reader.Close();

        }
        /// <summary>
        /// Async twin of AllResources. Only ExecuteReaderAsync is awaited; the rows are then read
        /// with the synchronous Read.
        /// </summary>
        public static async System.Threading.Tasks.Task<System.Collections.Generic.List<Resources>> AllResourcesAsync(string ResourceType = "", bool all=false, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            // A null cmd1 falls back to the shared static command, so by default this call
            // replaces that command's text and parameters.
            if (cmd1 == null) cmd1 = Classes.Database.MySQLClass.cmd1;
            System.Collections.Generic.List<Resources> list = new System.Collections.Generic.List<Resources>();
            // The type filter is added only when ResourceType is non-blank; the parameter is bound
            // either way.
            cmd1.CommandText = "SELECT * FROM  resources WHERE isActive = 'Y' "+(string.IsNullOrWhiteSpace(ResourceType) ? "" : " and ResourceType = ?ResourceType " ) + " Order By ResourceId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;
            System.Data.Common.DbDataReader Reader = await cmd1.ExecuteReaderAsync();
            // With all set, a placeholder with id 0 and a fixed label goes first, ahead of the
            // real rows. Its other properties keep the constructor defaults.
            if(all)
            {
                Resources res = new Resources();
                res.ResourceId = 0;
                res.ResourceString = "الكل" ;
                list.Add(res);
            }
            while (Reader.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceAcc = Reader["ResourceAcc"] as string;
                res.ResourceF1 = Reader["ResourceF1"] as string;
                res.ResourceF2 = Reader["ResourceF2"] as string;
                res.ResourceF3 = Reader["ResourceF3"] as string;
                res.ResourceF4 = Reader["ResourceF4"] as string;
                res.ResourceF5 = Reader["ResourceF5"] as string;
                res.ResourceF6 = Reader["ResourceF6"] as string;
                res.ResourceF7 = Reader["ResourceF7"] as string;
                res.ResourceType = Reader["ResourceType"] as string;
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceItem = Reader["ResourceItem"] as string;
                res.ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                res.ResourceString = Reader["ResourceString"] as string;
                list.Add(res);
            }
            Reader.Close();
            return list;
        }
        /// <summary>
        /// Lists active resources sorted by ResourceId: every type when ResourceType is blank, one
        /// type otherwise. With all set, the id-0 placeholder comes first, so the list holds one
        /// more entry than there are matching rows. For example, 3 active Cars with all=true give 4
        /// entries.
        /// </summary>
        public static System.Collections.Generic.List<Resources> AllResources(string ResourceType = "", bool all = false, MySql.Data.MySqlClient.MySqlCommand cmd1 = null)
        {
            if (cmd1 == null) cmd1 = Classes.Database.MySQLClass.cmd1;
            System.Collections.Generic.List<Resources> list = new System.Collections.Generic.List<Resources>();
            cmd1.CommandText = "SELECT * FROM  resources WHERE isActive = 'Y' " + (string.IsNullOrWhiteSpace(ResourceType) ? "" : " and ResourceType = ?ResourceType ") + " Order By ResourceId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            if (all)
            {
                Resources res = new Resources();
                res.ResourceId = 0;
                res.ResourceString = "الكل";
                list.Add(res);
            }
            while (Reader.Read())
            {
                Resources res = new Resources();
                // Set rather than read because the WHERE clause admits only 'Y' rows.
                res.isActive = 'Y';
                res.ResourceAcc = Reader["ResourceAcc"] as string;
                res.ResourceF1 = Reader["ResourceF1"] as string;
                res.ResourceF2 = Reader["ResourceF2"] as string;
                res.ResourceF3 = Reader["ResourceF3"] as string;
                res.ResourceF4 = Reader["ResourceF4"] as string;
                res.ResourceF5 = Reader["ResourceF5"] as string;
                res.ResourceF6 = Reader["ResourceF6"] as string;
                res.ResourceF7 = Reader["ResourceF7"] as string;
                res.ResourceType = Reader["ResourceType"] as string;
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceItem = Reader["ResourceItem"] as string;
                res.ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                res.ResourceString = Reader["ResourceString"] as string;
                list.Add(res);
            }
            Reader.Close();
            return list;
        }
        /// <summary>
        /// Returns the active resources of one type, "Machine" by default, that belong to the given
        /// project. There is no ORDER BY, so the order is whatever the server returns. The project
        /// number is written into the SQL as the text of long.ToString and compared with
        /// ResourceProject.
        /// </summary>
        public static System.Collections.Generic.List<Resources> ResourcesByID(long ResourceProject, string ResourceType = "Machine")
        {
            System.Collections.Generic.List<Resources> list = new System.Collections.Generic.List<Resources>();
            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM resources WHERE ResourceProject = '" + ResourceProject.ToString() + "' and ResourceType = ?ResourceType and isActive = 'Y';";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceAcc = Reader["ResourceAcc"] as string;
                res.ResourceF1 = Reader["ResourceF1"] as string;
                res.ResourceF2 = Reader["ResourceF2"] as string;
                res.ResourceF3 = Reader["ResourceF3"] as string;
                res.ResourceF4 = Reader["ResourceF4"] as string;
                res.ResourceF5 = Reader["ResourceF5"] as string;
                res.ResourceF6 = Reader["ResourceF6"] as string;
                res.ResourceF7 = Reader["ResourceF7"] as string;
                res.ResourceType = Reader["ResourceType"] as string;
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceItem = Reader["ResourceItem"] as string;
                res.ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                res.ResourceString = Reader["ResourceString"] as string;
                list.Add(res);
            }
            Reader.Close();
            return list;
        }

        /// <summary>
        /// Counts active Car rows that meet at least one condition and returns the count as text.
        /// The first is that ResourceF2 or ResourceF4, read as a date, is less than 10 days ahead,
        /// past dates included. The second is that ResourceF6 plus ResourceF7, coerced to numbers
        /// by MySQL, is at most ResourceF5. An F2 five days ahead gives TIMESTAMPDIFF -5, which is
        /// &gt; -10, so it counts; exactly ten days ahead gives -10 and does not. F5 "1000", F6
        /// "600" and F7 "400" also count, since 1000 &lt;= 1000.
        /// </summary>
        public static string CountEndTime()
        {
            string result = "";
            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT COUNT(res.resourceid) FROM resources AS res WHERE (TIMESTAMPDIFF(DAY,DATE(resourcef2),DATE(NOW())) > -10 OR TIMESTAMPDIFF(DAY,DATE(resourcef4),DATE(NOW())) > -10  OR ( (resourcef6 + resourcef7) <= resourcef5 )) AND isactive = 'Y' AND resourcetype = '" + Global.Enums.ResourcesType.Car.ToString() + "';";

            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            // COUNT without GROUP BY returns exactly one row, so this branch runs whenever the
            // query succeeds.
            if(Reader.Read())
            {
               result = Reader.GetValue<string>(0);
            }
            Reader.Close();
            return result;
        }
        /// <summary>
        /// Searches active resources of one type for rows where the chosen column contains every
        /// space-separated term. Terms are joined with AND, so each one must appear. For example,
        /// "red car" on ResourceString builds ResourceString like '%red%' and ResourceString like
        /// '%car%'. Each term passes through Welcome.Globals.FunctionsClass.StringChange before it
        /// is placed inside the quotes.
        /// </summary>
        public static System.Collections.Generic.List<Resources> ResourcesSearcher(string ResourceString = "", string ResourceField = "", string ResourceType = "Machine")
        {
            System.Collections.Generic.List<Resources> list = new System.Collections.Generic.List<Resources>();
            MySql.Data.MySqlClient.MySqlDataReader Reader;
            string orStatement = "";
            
            // Splitting on a single space leaves empty entries for repeated, leading or trailing
            // spaces, and those are skipped. ResourceString must not be null, or Split throws
            // NullReferenceException.
            string[] terms = ResourceString.Split(' ');
            for (int x = 0; x < terms.Length; x++)
                if (!terms[x].Equals(""))
                    orStatement += " " + ResourceColumn(ResourceField) + " like '%" + Welcome.Globals.FunctionsClass.StringChange(terms[x]) + "%' and ";


            if (!orStatement.Equals(""))
            {
                // Drops the final "and " (four characters) left by the loop and keeps the space
                // before it, so " X like '%a%' and " becomes " X like '%a%' ". If the appended
                // suffix changes, this count must change with it.
                orStatement = orStatement.Substring(0, orStatement.Length - 4);
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM  resources WHERE (" + orStatement + ") and isActive = 'Y' and ResourceType = ?ResourceType;";
            }
            else
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT * FROM  resources WHERE isActive = 'Y' and ResourceType = ?ResourceType;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;


            Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceAcc = Reader["ResourceAcc"] as string;
                res.ResourceF1 = Reader["ResourceF1"] as string;
                res.ResourceF2 = Reader["ResourceF2"] as string;
                res.ResourceF3 = Reader["ResourceF3"] as string;
                res.ResourceF4 = Reader["ResourceF4"] as string;
                res.ResourceF5 = Reader["ResourceF5"] as string;
                res.ResourceF6 = Reader["ResourceF6"] as string;
                res.ResourceF7 = Reader["ResourceF7"] as string;
                res.ResourceType = Reader["ResourceType"] as string;
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceItem = Reader["ResourceItem"] as string;
                res.ResourceProject = Reader.GetInt32(Reader.GetOrdinal("ResourceProject"));
                res.ResourceString = Reader["ResourceString"] as string;
                list.Add(res);

            }
            Reader.Close();
            return list;
        }
        /// <summary>
        /// Tells whether any resource, active or not, is linked to the account id; it ignores this
        /// object's own fields. EXISTS yields 1 or 0, and only 1 gives true. A MySqlException also
        /// gives false, the same answer as not found.
        /// </summary>
        public  bool CheckExist(string AccountID)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM resources WHERE ResourceAcc = ?AccountID)";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?AccountID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = AccountID;

                MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                // A SELECT EXISTS always returns one row; the HasRows check only guards the read.
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int exist = Reader.GetInt32(0);
                    Reader.Close();
                    if (exist == 1) return true;
                    else return false;
                }
             }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return false;
        }

        /// <summary>
        /// Same test as CheckExist, run against ResourceItem, telling whether an item id is tied to
        /// any resource.
        /// </summary>
        public  bool CheckExistForItems(string ItemID)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM resources WHERE ResourceItem = ?ItemID)";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ItemID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ItemID;

                MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int exist = Reader.GetInt32(0);
                    Reader.Close();
                    if (exist == 1) return true;
                    else return false;
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return false;
        }
   
        /// <summary>
        /// Lists active Room resources whose ResourceF7 is one of the comma-separated values in
        /// type. Each room is joined to invoices, so ResourceItem carries the matching invoice's
        /// ResourceId, or 0 when there is none. With isopened only rooms with no invoice are kept.
        /// The name is ResourceF3 when non-empty, else ResourceString. A room referenced by two
        /// invoices appears twice, once per joined row.
        /// </summary>
        public static System.Collections.Generic.List<Resources> AllRooms(string type, bool isopened = false)
        {
            string opened = "";
            if (isopened)
                opened = "AND IFNULL(i.ResourceId,0) = '0'";

            System.Collections.Generic.List<Resources> list = new System.Collections.Generic.List<Resources>();
            // Cleared before the loop because parameters are added while the type list is built,
            // before CommandText is set.
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            // Each entry is trimmed of spaces and of single and double quotes, then bound as its
            // own parameter ?type0, ?type1 and so on. For example, 'A', "B" binds A and B and
            // gives IN (?type0,?type1). Empty pieces such as those from ",," are dropped.
            string[] types = (type ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            string typeList = "";
            for (int x = 0; x < types.Length; x++)
            {
                string value = types[x].Trim().Trim('\'', '"');
                typeList += (x == 0 ? "" : ",") + "?type" + x;
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?type" + x, MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = value;
            }
            // No ResourceF3, ResourceAcc, ResourceType or ResourceProject column is read back, so
            // those keep the constructor defaults ("", "0", "", 0) in the returned objects; F3
            // shows only through the name.
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',IFNULL(i.ResourceId,0) AS 'iNVRes',res.ResourceF1,res.ResourceF2,res.ResourceF4,res.ResourceF5,res.ResourceF6,res.ResourceF7  FROM resources AS res LEFT JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceF7 IN (" + typeList + ") AND ResourceType = '" + Global.Enums.ResourcesType.Room.ToString() + "' " + opened + " ORDER BY res.ResourceId;";
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Resources res = new Resources();
                res.isActive = 'Y';
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceString = Reader["ResourceString"] as string;
                res.ResourceF1 = Reader["ResourceF1"] as string;
                res.ResourceF2 = Reader["ResourceF2"] as string;
                res.ResourceF4 = Reader["ResourceF4"] as string;
                res.ResourceF5 = Reader["ResourceF5"] as string;
                res.ResourceF6 = Reader["ResourceF6"] as string;
                res.ResourceF7 = Reader["ResourceF7"] as string;
                // ResourceItem holds the invoice key here, not the resource's item id; IFNULL
                // turns the no-invoice case into 0.
                res.ResourceItem = Reader.GetValue<string>(Reader.GetOrdinal("iNVRes"));

                list.Add(res);
            }
            Reader.Close();
            return list;
        }
        /// <summary>
        /// Static key check covering active and inactive rows. It returns true only when EXISTS
        /// yields 1, and a MySqlException also gives false.
        /// </summary>
        public static bool CheckExistResourceId(string ResourceId)
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM resources WHERE ResourceId = ?ResourceId)";
                Classes.Database.MySQLClass.cmd1.Parameters.Clear();
                Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceId;

                MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int exist = Reader.GetInt32(0);
                    Reader.Close();
                    if (exist == 1) return true;
                    else return false;
                }
            }
            catch (MySql.Data.MySqlClient.MySqlException)
            {

            }
            return false;
        }

        /// <summary>
        /// Returns the ResourceId of a room tied to an invoice, or "" when none matches. AND binds
        /// tighter than OR in SQL, so the WHERE means (active and Room and the id matches) or (the
        /// id matches and ResourceF6 is non-empty). The inner JOIN requires an invoice in both
        /// cases. Only the first column of the first row is read.
        /// </summary>
        public static string CheckIsUsed(MySql.Data.MySqlClient.MySqlCommand cmd1, string ResId = "")
        {
            string retString = "";
            cmd1.CommandText = " SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',IFNULL(i.ResourceId,0) AS iNVRes,if(ResourceF4 != '',ResourceF4,' ') AS 'NotCleaned',if(ResourceF6 != '',ResourceF6,' ') AS 'Waiting'  FROM resources AS res JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceType = '" + Global.Enums.ResourcesType.Room.ToString() + "' AND res.ResourceId = ?ResId OR (res.ResourceId = ?ResId AND ResourceF6 != '') ";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add("?ResId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResId;
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            if (Reader.Read())
            {
                retString = Reader.GetValue<string>(0);
            }
            Reader.Close();
            return retString;
        }
        /// <summary>
        /// Builds one flat string covering every active room: id, display name, invoice id or 0,
        /// ResourceF4 and ResourceF6, each followed by Welcome.Globals.GlobalVars.SEP. An empty F4
        /// or F6 becomes a single space, so no field between separators is empty. isopened keeps
        /// only rooms without an invoice, and a non-blank UserId keeps rooms whose ResourceF5 is
        /// that user or blank.
        /// </summary>
        public static string AllRoomsAnd(MySql.Data.MySqlClient.MySqlCommand cmd1, bool isopened = false , string UserId = "")
        {
            string opened = "";
            string retString = "";
            string userFilter = "";
            if (isopened)
                opened = " AND IFNULL(I.ResourceId,0) = '0' ";
           if(!string.IsNullOrWhiteSpace(UserId))
                userFilter = " AND (ResourceF5 = ?UserId OR ResourceF5 = '') ";

            cmd1.CommandText = " SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',IFNULL(i.ResourceId,0) AS iNVRes,if(ResourceF4 != '',ResourceF4,' ') AS 'NotCleaned',if(ResourceF6 != '',ResourceF6,' ') AS 'Waiting'  FROM resources AS res LEFT JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceType = '" + Global.Enums.ResourcesType.Room.ToString() + "' " + opened + userFilter + " ORDER BY res.ResourceId;";
            cmd1.Parameters.Clear();
            cmd1.Parameters.Add("?UserId", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = UserId;
            MySql.Data.MySqlClient.MySqlDataReader Reader = cmd1.ExecuteReader();
            while (Reader.Read())
            {
                // Five fields per row, so splitting the result on SEP yields groups of five; two
                // rooms give ten fields.
                retString += Reader.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEP + Reader.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEP+ Reader.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEP + Reader.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEP + Reader.GetValue<string>(4) + Welcome.Globals.GlobalVars.SEP;
                
            }
            // Only one character is cut, which removes the trailing separator completely only when
            // SEP is one character long; an empty result stays "".
            if (!string.IsNullOrWhiteSpace(retString))
                 retString = retString.Substring(0, retString.Length - 1);
            Reader.Close();
            return retString;
        }
        /// <summary>
        /// Lists active rooms that have an invoice through the inner JOIN, optionally leaving out
        /// the room whose key equals Expcept. Each object carries only id, display name and
        /// account. A room with several invoices appears once per invoice.
        /// </summary>
        public static System.Collections.Generic.List<Resources> AllClosedRooms(string Expcept = "")
        {
            System.Collections.Generic.List<Resources> list = new System.Collections.Generic.List<Resources>();
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT res.ResourceId,IF(res.ResourceF3 ='', res.ResourceString,res.ResourceF3) AS 'ResourceString',ResourceAcc  FROM resources AS res JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND ResourceType = '" + Global.Enums.ResourcesType.Room.ToString() + "' "+(string.IsNullOrWhiteSpace(Expcept) ? "" : " AND i.ResourceId != ?Expcept ") + " ORDER BY res.ResourceId;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?Expcept", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = Expcept;
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Resources res = new Resources();
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceString = Reader["ResourceString"] as string;
                res.ResourceAcc = Reader["ResourceAcc"] as string;

                list.Add(res);
            }
            Reader.Close();
            return list;
        }
         /// <summary>
         /// Returns only active rooms that no invoice holds.
         /// </summary>
         public static System.Collections.Generic.List<Resources> AllOpenedRooms()
        {
            // Unlike AllRooms, the raw ResourceString is returned rather than the ResourceF3
            // override, and only id and name are filled.
            System.Collections.Generic.List<Resources> list = new System.Collections.Generic.List<Resources>();
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT res.ResourceId,res.ResourceString  FROM resources AS res LEFT JOIN invoices AS i ON res.ResourceId = i.ResourceId  WHERE isActive = 'Y' AND IFNULL(i.ResourceId,0) = '0' AND ResourceType = '" + Global.Enums.ResourcesType.Room.ToString() + "'  ORDER BY res.ResourceId;";
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
             while (Reader.Read())
            {
                Resources res = new Resources();
                res.ResourceId = Reader.GetInt32(Reader.GetOrdinal("ResourceId"));
                res.ResourceString = Reader["ResourceString"] as string;
                list.Add(res);
            }
            Reader.Close();
            return list;
        }
        /// <summary>
        /// Returns ResourceF5, F6 and F7 of one row, of any type, as a DataTable filled through a
        /// data adapter over the shared command. Fill builds the table from the result schema even
        /// when nothing matches, so Tables[0] exists and is simply empty.
        /// </summary>
        public static System.Data.DataTable GetCarReads(string ResID)
        {
            Classes.Database.MySQLClass.cmd1.CommandText = "SELECT resourcef5,resourcef6,resourcef7  FROM resources  WHERE resourceid = ?ResID ";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResID;
            MySql.Data.MySqlClient.MySqlDataAdapter Report_adapt = new MySql.Data.MySqlClient.MySqlDataAdapter(Classes.Database.MySQLClass.cmd1);
            System.Data.DataSet Report_DS = new System.Data.DataSet();
            Report_adapt.Fill(Report_DS);
            return Report_DS.Tables[0];
        }
        /// <summary>
        /// Groups resources of one type, inactive ones included, by account and totals ResourceF2
        /// per account. It adds one row per account to dt (account id, account name, total, all as
        /// text) and returns the grand total. Accounts missing from accounts drop out through the
        /// inner join. For example, account A with F2 "100" and "50" and account B with "20" give
        /// rows A/150 and B/20 and return 170. dt must already have at least three columns that
        /// accept these values.
        /// </summary>
        public static double AllResources_ReportGenAcc(string ResourceType, System.Data.DataTable dt)
        {

            double ret = 0;

            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT res.ResourceAcc,ac.AccountString,SUM(res.ResourceF2)  FROM resources AS res JOIN accounts AS ac ON res.ResourceAcc = ac.AccountId  WHERE res.ResourceType = ?ResourceType  GROUP BY res.ResourceAcc ";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResourceType", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResourceType;
            MySql.Data.MySqlClient.MySqlDataReader Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
           
            {
                // GetDouble reads the SUM column. MySQL sums text by converting it, so a
                // non-numeric F2 adds 0.
                ret += Reader.GetDouble(2);
                dt.Rows.Add(Reader.GetValue<string>(0), Reader.GetValue<string>(1), Reader.GetValue<string>(2));
            }
            Reader.Close();
            return ret;

        }
        /// <summary>
        /// Serializes every resource row, active or not, in key order into one string: 14 fields
        /// per row separated by SEPD2, each row ended by SEPR2. Empty text columns become a single
        /// space, so no field is empty. With no rows the result is one space rather than "". Any
        /// exception is swallowed and the text built so far is returned. A null cmd1 selects the
        /// shared command.
        /// </summary>
        public static string AndroidResourcesData(MySql.Data.MySqlClient.MySqlCommand cmd1)
        {
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
           
            string retString = "";

            try
            {
                string strsql = " SELECT Resourceid,ResourceString, if(ResourceF1 != '',ResourceF1,' '),if(ResourceF2 != '', ResourceF2,' '), if(ResourceF3 != '', ResourceF3,' '), if(ResourceF4 != '', ResourceF4,' '), if(ResourceF5 != '', ResourceF5,' '),if(ResourceF6 != '', ResourceF6,' '),if(ResourceF7 != '', ResourceF7,' '),if(ResourceType != '',ResourceType,' '),if(ResourceAcc != '',ResourceAcc,' '),if(ResourceItem != '',ResourceItem,' '),ResourceProject,isActive  FROM resources AS res  ORDER BY ResourceId;";
                if (cmd1  == null)
                {
                    Classes.Database.MySQLClass.cmd1.CommandText = strsql;
                    Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = strsql;
                    Reader = cmd1.ExecuteReader();
                }
                while (Reader.Read())
                {
                    retString += Reader.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(4) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(5) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(6) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(7) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(8) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(9) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(10) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(11) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(12) + Welcome.Globals.GlobalVars.SEPD2 + Reader.GetValue<string>(13) + Welcome.Globals.GlobalVars.SEPR2;
                }
                // Removes one character, which drops the last row's SEPR2 completely only when
                // that separator is one character long.
                if (!retString.Equals(""))
                    retString = retString.Substring(0, retString.Length - 1);
                else
                    retString = " ";
            }
            catch { }
            finally
            {
                if (Reader != null) Reader.Close();
            }
            return retString;
        }
        /// <summary>
        /// Collects the ResourceF1 values, read as ints, of CarDay rows whose ResourceString equals
        /// the given id, ordered by ResourceF1. Rows with an empty F1 are skipped. Any exception
        /// ends the loop silently and keeps the numbers read up to that point.
        /// </summary>
        public static System.Collections.Generic.List<int> GetCarDay(string ResID)
        {
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT resourcef1 FROM resources  WHERE resourcestring = ?ResID AND ResourceType = '" + Global.Enums.ResourcesType.CarDay.ToString() + "' ORDER BY resourcef1;";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResID;
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            System.Collections.Generic.List<int> item = new System.Collections.Generic.List<int>();
            
            try
            {
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    if (Reader.GetValue<string>(0) != "")
                        item.Add(Reader.GetInt32(0));
                }
            }
            catch { } 
            finally
            {if (Reader != null) Reader.Close(); }

            return item;

        }
        /// <summary>
        /// Joins the non-empty values of ResourceF2 to ResourceF7, in that order and with commas,
        /// from the CarDay row for one id and day number. For example, "Main St", "", "Block 4" and
        /// three empties give "Main St,Block 4". No match or an error gives "".
        /// </summary>
        public static string GetCarAddress(string ResID,string DayNum)
        {
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT resourcef2,resourcef3,resourcef4,resourcef5,resourcef6,resourcef7  FROM resources  WHERE resourcestring = ?ResID and resourcef1 = ?DayNum  AND ResourceType = '" + Global.Enums.ResourcesType.CarDay.ToString() + "';";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResID;
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?DayNum", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = DayNum;
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            string retString = "";
            try
            {
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    retString = (Reader.GetValue<string>(0) == "" ? "" : Reader.GetValue<string>(0) + ",") + (Reader.GetValue<string>(1) == "" ? "" : Reader.GetValue<string>(1) + ",") + (Reader.GetValue<string>(2) == "" ? "" : Reader.GetValue<string>(2) + ",") + (Reader.GetValue<string>(3) == "" ? "" : Reader.GetValue<string>(3) + ",") + (Reader.GetValue<string>(4) == "" ? "" : Reader.GetValue<string>(4) + ",") + (Reader.GetValue<string>(5) == "" ? "" : Reader.GetValue<string>(5) + ",");
                    // Each kept part carries a trailing comma, so the last one is cut here; when
                    // all six are empty there is nothing to cut.
                    if (retString != "") 
                        retString = retString.Substring(0, retString.Length-1);

                }
               
            }
            catch { } 
            finally
            { if (Reader != null) Reader.Close(); }

            return retString;
        }
        
        /// <summary>
        /// Returns ResourceF1 of the Car row with this key, or "" when none matches or reading
        /// fails. A row of another type with the same key is not matched.
        /// </summary>
        public static string GetResF1(string ResID)
        {
            Classes.Database.MySQLClass.cmd1.CommandText = " SELECT resourcef1  FROM resources  WHERE resourceID = ?ResID  AND ResourceType = '" + Global.Enums.ResourcesType.Car.ToString() + "';";
            Classes.Database.MySQLClass.cmd1.Parameters.Clear();
            Classes.Database.MySQLClass.cmd1.Parameters.Add("?ResID", MySql.Data.MySqlClient.MySqlDbType.VarChar).Value = ResID;
            MySql.Data.MySqlClient.MySqlDataReader Reader = null;
            string retString = "";
            try
            {
                Reader = Classes.Database.MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                    retString = Reader.GetValue<string>(0);
                
            }
            catch { }
            finally
            { if (Reader != null) Reader.Close(); }

            return retString;
        }


        /// <summary>
        /// Runs REPAIR TABLE on resources through the shared command. Any error is swallowed, and
        /// the status rows the statement returns are not read.
        /// </summary>
        public static  void Repair()
        {
            try
            {
                Classes.Database.MySQLClass.cmd1.CommandText = "REPAIR TABLE resources;";
               Classes.Database.MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }
    }
}
#pragma warning restore 1591
