/*
 * Manages rows of the groupjoins table, each linking an account id to a group id, through the
 * shared command MySQLClass.cmd1. Statements are built as text with account ids passed through
 * Escape. Each method reports its result as a bool or an object and turns database errors into
 * false or null instead of throwing.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace SelveLor.Classes
{
    public class GroupJoins
    {
        public int GroupId { get; set; }
        public string AccountId { get; set; }

        public GroupJoins() { }
        public GroupJoins(string AccountID, int GroupID)
        {
            AccountId = AccountID;
            GroupId = GroupID;
        }
        /// <summary>
        /// Same as new GroupJoins(AccountID, GroupID).add().
        /// </summary>
        public static bool joinNameToGroup(string AccountID, int GroupID)
        {
            GroupJoins newJoin = new GroupJoins();
            newJoin.GroupId = GroupID;
            newJoin.AccountId = AccountID;
            return newJoin.add();
        }
        /// <summary>
        /// The bare catch turns any exception into false, not only MySqlException.
        /// </summary>
        public bool add()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "INSERT INTO groupjoins (AccountId, GroupId) VALUES ('" + Escape(AccountId) + "', " + GroupId + " );";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch
            {
                return false;
            }
        }
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM groupjoins WHERE AccountId = '" + Escape(AccountId) + "' AND  GroupId = " + GroupId + " ;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            { return false; }
        }
        /// <summary>
        /// Moves every join of the current AccountId, across all groups, to the new id. The
        /// property is updated only after the statement succeeds.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE groupjoins SET AccountId = '" + Escape(AccountID) + "' WHERE AccountId = '" + Escape(AccountId) + "';";
                MySQLClass.cmd1.ExecuteNonQuery();
                AccountId = AccountID;
                return true;
            }
            catch (MySqlException)
            { }
            return false;
        }
        /// <summary>
        /// Checks the AccountID argument, not this object's own AccountId, and is true if the
        /// account is in any group.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM groupjoins WHERE AccountId = '" + Escape(AccountID) + "')";
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int result = Reader.GetInt32(0);
                    Reader.Close();
                    if (result == 1)
                        return true;
                    return false;
                }
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// The group id is compared as a quoted string literal. Returns null when no row matches;
        /// exceptions thrown while reading are swallowed, and the finally block closes the reader.
        /// </summary>
        public static GroupJoins GetGroupsJoinByAccountIdAndGroupId(string accountId, string groupId)
        {
            GroupJoins AccountObj = null;
            MySQLClass.cmd1.CommandText = "SELECT * FROM groupjoins " +
                " WHERE AccountId = '" + Escape(accountId) + "' And GroupId = '" + Escape(groupId) + "'";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    AccountObj = FillGroupsJoinValues(Reader);
                }
            }
            catch (Exception) { }
            finally { Reader.Close(); }
            return AccountObj;
        }
        /// <summary>
        /// Expects GroupId at column 0 and AccountId at column 1 of SELECT *.
        /// </summary>
        private static GroupJoins FillGroupsJoinValues(MySqlDataReader Reader)
        {
            GroupJoins joinGroup = new GroupJoins();
            int i = 0;
            joinGroup.GroupId = Reader.GetInt32(i++);
            joinGroup.AccountId = Reader.GetValue<string>(i++);
            return joinGroup;
        }
        private static string Escape(string value)
        {
            return value == null ? "" : MySqlHelper.EscapeString(value);
        }
    }
}
