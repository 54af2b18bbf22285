/*
 * Reads and writes the groups table through the shared command MySQLClass.cmd1 and lists the
 * accounts that groupjoins places in a group. The static select prefixes hold column lists with
 * display aliases; each query appends its own FROM clause to one of them. Lookup, insert and
 * update report failure as false, and the table queries return null on any error.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace SelveLor.Classes
{
    public class Groups
    {
        public static string groupAccounts_selectStr_WithPhones = "SELECT Account.AccountId AS 'رقم', Account.AccountString AS 'اسم الحساب', Account.Tel1 AS 'رقم هاتف', Account.AccountAddress AS 'العنوان' ";
        public static string groupAccounts_selectStr = " SELECT Account.AccountId AS 'رقم الحساب', Account.AccountString AS 'اسم الحساب' ";
        public static string selectAllStr = " SELECT GroupId AS 'رقم المجموعة', GroupString AS 'اسم المجموعة', GroupDescription AS 'وصف المجموعة' ";
        public static string allGroups_selectStr = " SELECT GroupId AS 'رقم', GroupString AS 'اسم المجموعة' ";

        public int GroupId { get; set; }
        public string GroupString { get; set; }
        public string GroupDesc { get; set; }

        public Groups() { }
        /// <summary>
        /// The result of the lookup is ignored. If no group matches, GroupId keeps ID and the other
        /// fields stay null.
        /// </summary>
        public Groups(int ID)
        {
            GroupId = ID;
            retreiveGroup((ID).ToString());
        }
        public bool retreiveGroup(int ID) { return retreiveGroup(ID.ToString()); }
        /// <summary>
        /// A string that int.Parse accepts is looked up as an id, and anything else as a name. For
        /// example, "12" matches GroupId 12, while "Sales" throws FormatException and is looked up
        /// by GroupString. A name made only of digits is therefore always treated as an id.
        /// </summary>
        public bool retreiveGroup(string ID_Name)
        {
            try {
                int.Parse(ID_Name);
                MySQLClass.cmd1.CommandText = selectAllStr + " FROM groups WHERE GroupId = " + ID_Name + " LIMIT 1;";
            } catch {
                MySQLClass.cmd1.CommandText = selectAllStr + " FROM groups WHERE GroupString = '" + Escape(ID_Name) + "' LIMIT 1;";
            }
            var Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    this.GroupId = Reader.GetInt32(0);
                    this.GroupString = Reader.GetValue<string>(1);
                    this.GroupDesc = Reader.GetValue<string>(2);
                    return true;
                }
                else
                    throw new Exception("Invalid Group ID");

            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return false;
        }

        /// <summary>
        /// An empty GroupString returns false, and a null one throws at Equals before the try.
        /// GroupId is not part of the insert and is not updated afterwards.
        /// </summary>
        public bool insert()
        {
            if (GroupString.Equals(""))
                return false;
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO groups ( GroupString, GroupDescription)" +
                " VALUES ( '" + Escape(GroupString) + "', '" + Escape(GroupDesc) + "');";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Rewrites the name and description of the row with this GroupId, under the same
        /// empty-name check as insert.
        /// </summary>
        public bool update()
        {
            if (GroupString.Equals(""))
                return false;
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE groups SET GroupString = '" + Escape(GroupString) + "', GroupDescription = '" + Escape(GroupDesc) + "' WHERE GroupId = " + GroupId + ";";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Any exception, from the query or the fill, returns null instead of a table.
        /// </summary>
        public static DataTable GetAllGroups()
        {
            DataSet ds = null;
            try
            {
                MySQLClass.cmd1.CommandText = allGroups_selectStr + " FROM groups ;";
                MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
                ds = new DataSet();
                adapter.Fill(ds);
            }
            catch
            {
                return null;
            }
            return ds.Tables[0];
        }
        public DataTable GetAccounts(string queryType = "")
        {
            return GetAccountsOf(GroupId, queryType);
        }
        /// <summary>
        /// Only "WithPhones" selects the wider column list; any other value selects id and name. A
        /// null queryType throws inside the try and so returns null.
        /// </summary>
        public static DataTable GetAccountsOf(int groupID, string queryType = "")
        {
            DataSet dataSet = null;
            try
            {
                String Part = groupAccounts_selectStr;
                if (queryType.Equals("WithPhones"))
                    Part = groupAccounts_selectStr_WithPhones;

                // Joins accounts to groups through groupjoins. An account joined to the group
                // twice appears twice.
                MySQLClass.cmd1.CommandText = Part +
                    " FROM accounts AS account, groupjoins AS J, groups AS G" +
                    " WHERE account.AccountId = J.AccountId " +
                    " AND J.GroupId = G.GroupId " +
                    " AND G.GroupId = " + groupID + " ;";
                MySqlDataAdapter adapter = new MySqlDataAdapter(MySQLClass.cmd1);
                dataSet = new DataSet();
                adapter.Fill(dataSet);
            }
            catch
            {
                return null;
            }
            return dataSet.Tables[0];
        }

        public DataTable Notes()
        {
            return Notification.GroupNotes(GroupId);
        }
        public DataTable Files()
        {
            return Attachments.GroupFiles(GroupId);
        }
        private static string Escape(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
    }
}
