/*
 * Reads and writes rows of the users table: login name, two passwords, last place and date,
 * privileges, and default account, store and price-list ids kept as strings. Nearly every method
 * runs on the shared MySQLClass.cmd1, setting CommandText and clearing and rebinding parameters
 * itself. Calls must therefore run one after another, and a reader must be closed before the next
 * call. Writes return false on a MySqlException, while most reads swallow errors and return empty,
 * default or partial results. The class also moves default accounts between ids, checks logins,
 * exports rows, repairs tables and loads the current user from a file.
 */
using System;
using SelveLor.Global;
using System.Security.Cryptography;
using System.IO;
using MySql.Data;
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Data.Common;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Text.RegularExpressions;
using MySql.Data.Types;
namespace SelveLor.Classes
{
    /// <summary>
    /// One user row. The object carries every column, and its methods either fill it from a row or
    /// save it back, in full or in part.
    /// </summary>
    public class Users
    {

        public int UserId { get; set; }
        public long theCategoryId { get; set; }
        public string UserString { get; set; }
        public string UserPassword { get; set; }
        /// <summary>
        /// A second password column. Validate1 checks this one, validate checks UserPassword, and
        /// ValidateLogin checks whichever column PassMod names.
        /// </summary>
        public string AUserPassword { get; set; }
        /// <summary>
        /// Starts at 2000-01-01 and keeps that value whenever the stored date can't be read, both
        /// in the list readers and in FillAccountValues.
        /// </summary>
        public DateTime LastDate { get; set; }
        /// <summary>
        /// Starts as "-", the same value retriveLastPlace returns when it finds nothing; GetUsers
        /// filters on this column.
        /// </summary>
        public string LastPlace { get; set; }
        public string UserPriv { get; set; }
        public string UserTen { get; set; }
        /// <summary>
        /// The Def* fields, MinPriceList, BankAcc and ItemsRoot hold ids as strings. They start at
        /// "0", except MinPriceList, which starts at "1". UpdateAccountId and
        /// staticUpdateDefaultAccount move them from one id to another across all users.
        /// </summary>
        public string DefStore { get; set; }
        public string DefProject { get; set; }
        public string DefCurrency { get; set; }
        public string DefResource { get; set; }
        public string DefMoneyBox { get; set; }
        public string DefCheckInBox { get; set; }
        public string DefCheckOutBox { get; set; }
        public string DefDiscountInBox { get; set; }
        public string DefDiscountOutBox { get; set; }
        public string DefBuyBox { get; set; }
        public string DefSellBox { get; set; }
        public string DefCapitalAcc { get; set; }
        public string DefMExchAcc { get; set; }
        public string MinPriceList { get; set; }
        public string BankAcc { get; set; }
        public string ItemsRoot { get; set; }
        /// <summary>
        /// RepPasswd and CopyUserId exist only in memory. No query in this class reads or writes
        /// them; only their get and set methods touch them.
        /// </summary>
        private string RepPasswd;
        private string CopyUserId;
        /// <summary>
        /// 'Y' for a live user and 'N' after delete. ExportUsers, AllUsers and GetUsersForLogin
        /// list only rows marked 'Y'.
        /// </summary>
        public char isActive { get; set; }
        /// <summary>
        /// UserString is left unset, so a new object has no name until the caller gives it one;
        /// UserPriv and UserTen start as "Admin".
        /// </summary>
        public Users()
        {
            isActive = 'Y';

            UserPassword = "";
            AUserPassword = "";
            LastDate = new DateTime(2000, 01, 01);
            LastPlace = "-";
            UserPriv = "Admin";
            UserTen = "Admin";

            DefStore = "0";
            DefProject = "0";
            DefCurrency = "0";
            DefResource = "0";
            DefMoneyBox = "0";
            DefCheckInBox = "0";
            DefDiscountInBox = "0";
            DefCheckOutBox = "0";
            DefDiscountOutBox = "0";
            DefBuyBox = "0";
            DefSellBox = "0";
            DefCapitalAcc = "0";
            DefMExchAcc = "0";
            MinPriceList = "1";
            BankAcc = "0";
            ItemsRoot = "0";
        }

        /// <summary>
        /// Adds a row and lets the database choose UserId, which is read back into this object. On
        /// a MySqlException the method returns false and UserId keeps its old value.
        /// </summary>
        public bool insert()
        {
            try
            {
                // The placeholders use the ? prefix, which the MySQL connector accepts as well as
                // @.
                MySQLClass.cmd1.CommandText = " INSERT INTO users (UserString, UserPassword, AUserPassword, LastDate, LastPlace, UserPriv, UserTen,DefStore,DefProject,DefCurrency,DefResource,DefMoneyBox,DefCheckInBox,DefCheckOutBox,DefDiscountInBox,DefDiscountOutBox,DefBuyBox,DefSellBox,DefCapitalAcc,DefMExchAcc,MinPriceList,BankAcc,theCategoryID,ItemsRoot, isActive) VALUES (?UserString, ?UserPassword, ?AUserPassword, ?LastDate, ?LastPlace, ?UserPriv, ?UserTen,?DefStore,?DefProject,?DefCurrency,?DefResource,?DefMoneyBox,?DefCheckInBox,?DefCheckOutBox,?DefDiscountInBox,?DefDiscountOutBox,?DefBuyBox,?DefSellBox,?DefCapitalAcc,?DefMExchAcc,?MinPriceList,?BankAcc,?theCategoryID, ?ItemsRoot, ?isActive );";

                // Clearing the parameters after CommandText is set does no harm, because nothing
                // runs until ExecuteScalar and every placeholder is bound again below.
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = UserString;
                MySQLClass.cmd1.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = UserPassword;
                MySQLClass.cmd1.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = AUserPassword;
                MySQLClass.cmd1.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = LastDate;
                MySQLClass.cmd1.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = LastPlace;
                MySQLClass.cmd1.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = UserPriv;
                MySQLClass.cmd1.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = UserTen;
                MySQLClass.cmd1.Parameters.Add("?DefStore", MySqlDbType.VarChar).Value = DefStore;
                MySQLClass.cmd1.Parameters.Add("?DefProject", MySqlDbType.VarChar).Value = DefProject;
                MySQLClass.cmd1.Parameters.Add("?DefCurrency", MySqlDbType.VarChar).Value = DefCurrency;
                MySQLClass.cmd1.Parameters.Add("?DefResource", MySqlDbType.VarChar).Value = DefResource;
                MySQLClass.cmd1.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = DefMoneyBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = DefCheckInBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = DefCheckOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = DefDiscountInBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = DefDiscountOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = DefBuyBox;
                MySQLClass.cmd1.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = DefSellBox;
                MySQLClass.cmd1.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = DefCapitalAcc;
                MySQLClass.cmd1.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = DefMExchAcc;
                MySQLClass.cmd1.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = MinPriceList;
                MySQLClass.cmd1.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = BankAcc;
                MySQLClass.cmd1.Parameters.Add("?theCategoryId", MySqlDbType.Int64).Value = theCategoryId;
                MySQLClass.cmd1.Parameters.Add("?ItemsRoot", MySqlDbType.VarChar).Value = ItemsRoot;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = isActive;

                // SELECT LAST_INSERT_ID() is appended to the same batch, so ExecuteScalar returns
                // the id this insert just received on this connection; the INSERT itself yields no
                // result set.
                MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
                UserId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());

                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Adds a row using the UserId already on this object instead of one chosen by the
        /// database, and reads nothing back.
        /// </summary>
        public bool SPInsert()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " INSERT INTO users (UserId,UserString, UserPassword, AUserPassword, LastDate, LastPlace, UserPriv, UserTen,DefStore,DefProject,DefCurrency,DefResource,DefMoneyBox,DefCheckInBox,DefCheckOutBox,DefDiscountInBox,DefDiscountOutBox,DefBuyBox,DefSellBox,DefCapitalAcc,DefMExchAcc,MinPriceList,BankAcc,theCategoryID,ItemsRoot, isActive) VALUES (?UserId,?UserString, ?UserPassword, ?AUserPassword, ?LastDate, ?LastPlace, ?UserPriv, ?UserTen,?DefStore,?DefProject,?DefCurrency,?DefResource,?DefMoneyBox,?DefCheckInBox,?DefCheckOutBox,?DefDiscountInBox,?DefDiscountOutBox,?DefBuyBox,?DefSellBox,?DefCapitalAcc,?DefMExchAcc,?MinPriceList,?BankAcc,?theCategoryID, ?ItemsRoot, ?isActive );";

                MySQLClass.cmd1.Parameters.Clear();
                // The explicit UserId is the only binding that insert lacks; all the other
                // bindings match insert one for one.
                MySQLClass.cmd1.Parameters.Add("?UserId", MySqlDbType.Int32).Value = UserId;
                MySQLClass.cmd1.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = UserString;
                MySQLClass.cmd1.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = UserPassword;
                MySQLClass.cmd1.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = AUserPassword;
                MySQLClass.cmd1.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = LastDate;
                MySQLClass.cmd1.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = LastPlace;
                MySQLClass.cmd1.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = UserPriv;
                MySQLClass.cmd1.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = UserTen;
                MySQLClass.cmd1.Parameters.Add("?DefStore", MySqlDbType.VarChar).Value = DefStore;
                MySQLClass.cmd1.Parameters.Add("?DefProject", MySqlDbType.VarChar).Value = DefProject;
                MySQLClass.cmd1.Parameters.Add("?DefCurrency", MySqlDbType.VarChar).Value = DefCurrency;
                MySQLClass.cmd1.Parameters.Add("?DefResource", MySqlDbType.VarChar).Value = DefResource;
                MySQLClass.cmd1.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = DefMoneyBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = DefCheckInBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = DefCheckOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = DefDiscountInBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = DefDiscountOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = DefBuyBox;
                MySQLClass.cmd1.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = DefSellBox;
                MySQLClass.cmd1.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = DefCapitalAcc;
                MySQLClass.cmd1.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = DefMExchAcc;
                MySQLClass.cmd1.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = MinPriceList;
                MySQLClass.cmd1.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = BankAcc;
                MySQLClass.cmd1.Parameters.Add("?theCategoryId", MySqlDbType.Int64).Value = theCategoryId;
                MySQLClass.cmd1.Parameters.Add("?ItemsRoot", MySqlDbType.VarChar).Value = ItemsRoot;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = isActive;
                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Saves only the name, both passwords, LastDate, LastPlace, UserPriv, UserTen and
        /// isActive. The default accounts, MinPriceList, BankAcc, theCategoryId and ItemsRoot in
        /// the row stay as they are.
        /// </summary>
        public bool SPUpdate()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE users SET "
                 + " UserString = ?UserString, "
                 + " UserPassword = ?UserPassword,"
                 + " AUserPassword = ?AUserPassword,"
                 + " LastDate = ?LastDate,"
                 + " LastPlace = ?LastPlace,"
                 + " UserPriv = ?UserPriv,"
                 + " UserTen = ?UserTen,"
                 + " isActive = ?isActive "
                 + " WHERE UserId = ?UserId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?UserId", MySqlDbType.VarChar).Value = UserId;
                MySQLClass.cmd1.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = UserString;
                MySQLClass.cmd1.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = UserPassword;
                MySQLClass.cmd1.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = AUserPassword;
                MySQLClass.cmd1.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = LastDate;
                MySQLClass.cmd1.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = LastPlace;
                MySQLClass.cmd1.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = UserPriv;
                MySQLClass.cmd1.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = UserTen;
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = isActive;

                // The affected count is not checked, so an unknown UserId still returns true.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }
        /// <summary>
        /// Writes every column of the row whose UserId matches this object. When cmdtemp is given
        /// it is used instead of cmd1, and its parameters are cleared first, so anything the caller
        /// had bound on it is lost.
        /// </summary>
        public bool update(MySqlCommand cmdtemp = null)
        {
            if (cmdtemp == null)
                cmdtemp = MySQLClass.cmd1;
            try
            {
                cmdtemp.CommandText = " UPDATE users SET "
                + " UserString = ?UserString, "
                + " UserPassword = ?UserPassword,"
                + " AUserPassword = ?AUserPassword,"
                + " LastDate = ?LastDate,"
                + " LastPlace = ?LastPlace,"
                + " UserPriv = ?UserPriv,"
                + " UserTen = ?UserTen,"
                + " DefStore = ?DefStore,"
                + " DefProject = ?DefProject,"
                + " DefCurrency = ?DefCurrency,"
                + " DefResource = ?DefResource,"
                + " DefMoneyBox = ?DefMoneyBox,"
                + " DefCheckInBox = ?DefCheckInBox,"
                + " DefCheckOutBox = ?DefCheckOutBox,"
                + " DefDiscountInBox = ?DefDiscountInBox,"
                + " DefDiscountOutBox = ?DefDiscountOutBox,"
                + " DefBuyBox = ?DefBuyBox,"
                + " DefSellBox = ?DefSellBox, "
                + " DefCapitalAcc = ?DefCapitalAcc,"
                + " DefMExchAcc = ?DefMExchAcc, "
                + " MinPriceList = ?MinPriceList,"
                + " theCategoryId = ?theCategoryId, "
                + " ItemsRoot = ?ItemsRoot, "
                + " BankAcc = ?BankAcc, "
                + " isActive = ?isActive "
                + " WHERE UserId = ?UserId;";

                cmdtemp.Parameters.Clear();
                cmdtemp.Parameters.Add("?UserId", MySqlDbType.VarChar).Value = UserId;
                cmdtemp.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = UserString;
                cmdtemp.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = UserPassword;
                cmdtemp.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = AUserPassword;
                cmdtemp.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = LastDate;
                cmdtemp.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = LastPlace;
                cmdtemp.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = UserPriv;
                cmdtemp.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = UserTen;
                cmdtemp.Parameters.Add("?DefStore", MySqlDbType.VarChar).Value = DefStore;
                cmdtemp.Parameters.Add("?DefProject", MySqlDbType.VarChar).Value = DefProject;
                cmdtemp.Parameters.Add("?DefCurrency", MySqlDbType.VarChar).Value = DefCurrency;
                cmdtemp.Parameters.Add("?DefResource", MySqlDbType.VarChar).Value = DefResource;
                cmdtemp.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = DefMoneyBox;
                cmdtemp.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = DefCheckInBox;
                cmdtemp.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = DefCheckOutBox;
                cmdtemp.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = DefDiscountInBox;
                cmdtemp.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = DefDiscountOutBox;
                cmdtemp.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = DefBuyBox;
                cmdtemp.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = DefSellBox;
                cmdtemp.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = DefCapitalAcc;
                cmdtemp.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = DefMExchAcc;
                cmdtemp.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = MinPriceList;
                cmdtemp.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = BankAcc;
                cmdtemp.Parameters.Add("?theCategoryId", MySqlDbType.Int64).Value = theCategoryId;
                cmdtemp.Parameters.Add("?ItemsRoot", MySqlDbType.VarChar).Value = ItemsRoot;
                cmdtemp.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = isActive;

                // The affected count is not checked here either; an unknown UserId changes nothing
                // and still returns true.
                cmdtemp.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Moves each default account this user holds to AccountID for every user who shares it,
        /// one field at a time, and then updates this object. For example, with DefMoneyBox "12"
        /// and AccountID "40", every user whose DefMoneyBox is 12 gets 40, and so does this object.
        /// A field still at the default "0" moves every user on "0" as well. DefStore, DefProject,
        /// DefCurrency, DefResource and ItemsRoot are not touched.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                // All old values are bound before the first update. Each WHERE clause therefore
                // compares with the value the field held when the method was called, even though
                // the property is reassigned after each statement.
                MySQLClass.cmd1.Parameters.Add("?AccountID", MySqlDbType.VarChar).Value = AccountID;
                MySQLClass.cmd1.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = DefMoneyBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = DefCheckInBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = DefCheckOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = DefDiscountInBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = DefDiscountOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = DefBuyBox;
                MySQLClass.cmd1.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = DefSellBox;
                MySQLClass.cmd1.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = DefCapitalAcc;
                MySQLClass.cmd1.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = DefMExchAcc;
                MySQLClass.cmd1.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = MinPriceList;
                MySQLClass.cmd1.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = BankAcc;

                //Box
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefMoneyBox = ?AccountID WHERE DefMoneyBox = ?DefMoneyBox ";
                // The statements run one by one, with no transaction. A MySqlException partway
                // through leaves the earlier fields already moved, both in the table and on this
                // object, and the method returns false.
                MySQLClass.cmd1.ExecuteNonQuery();
                // Each field on the object changes only after its own statement has run, so a
                // failed statement leaves that field on its old id.
                DefMoneyBox = AccountID;

                //In
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefCheckInBox = ?AccountID WHERE DefCheckInBox = ?DefCheckInBox ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefCheckInBox = AccountID;

                //Out
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefCheckOutBox = ?AccountID WHERE DefCheckOutBox = ?DefCheckOutBox ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefCheckOutBox = AccountID;

                //In
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefDiscountInBox = ?AccountID WHERE DefDiscountInBox = ?DefDiscountInBox ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefDiscountInBox = AccountID;

                //Out
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefDiscountOutBox = ?AccountID WHERE DefDiscountOutBox = ?DefDiscountOutBox ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefDiscountOutBox = AccountID;

                //In
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefBuyBox = ?AccountID WHERE DefBuyBox = ?DefBuyBox ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefBuyBox = AccountID;

                //Out
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefSellBox = ?AccountID WHERE DefSellBox = ?DefSellBox ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefSellBox = AccountID;

                //Cap
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefCapitalAcc = ?AccountID WHERE DefCapitalAcc = ?DefCapitalAcc ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefCapitalAcc = AccountID;

                //Mex
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefMExchAcc = ?AccountID WHERE DefMExchAcc = ?DefMExchAcc ";
                MySQLClass.cmd1.ExecuteNonQuery();
                DefMExchAcc = AccountID;

                //PriceListtype
                MySQLClass.cmd1.CommandText = "UPDATE users SET MinPriceList = ?AccountID WHERE MinPriceList = ?MinPriceList ";
                MySQLClass.cmd1.ExecuteNonQuery();
                MinPriceList = AccountID;

                //Bank
                MySQLClass.cmd1.CommandText = "UPDATE users SET BankAcc = ?AccountID WHERE BankAcc = ?BankAcc ";
                MySQLClass.cmd1.ExecuteNonQuery();
                BankAcc = AccountID;

                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// There is no WHERE clause, so every user row receives this object's eleven default
        /// account and price-list values.
        /// </summary>
        public bool updateAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefMoneyBox = ?DefMoneyBox, "
                    + "DefCheckInBox = ?DefCheckInBox, "
                    + "DefCheckOutBox = ?DefCheckOutBox, "
                    + "DefDiscountInBox = ?DefDiscountInBox, "
                    + "DefDiscountOutBox = ?DefDiscountOutBox, "
                    + "DefBuyBox = ?DefBuyBox, "
                    + "DefSellBox = ?DefSellBox, "
                    + "DefCapitalAcc = ?DefCapitalAcc, "
                    + "DefMExchAcc = ?DefMExchAcc, "
                    + "MinPriceList = ?MinPriceList,"
                    + "BankAcc = ?BankAcc ";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = DefMoneyBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = DefCheckInBox;
                MySQLClass.cmd1.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = DefCheckOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = DefDiscountInBox;
                MySQLClass.cmd1.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = DefDiscountOutBox;
                MySQLClass.cmd1.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = DefBuyBox;
                MySQLClass.cmd1.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = DefSellBox;
                MySQLClass.cmd1.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = DefCapitalAcc;
                MySQLClass.cmd1.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = DefMExchAcc;
                MySQLClass.cmd1.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = MinPriceList;
                MySQLClass.cmd1.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = BankAcc;
                // Returns true however many rows were changed, including none when the table is
                // empty.
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Marks the row inactive instead of removing it. The object's isActive becomes 'N' only
        /// after the update succeeds.
        /// </summary>
        public bool delete()
        {
            try
            {
                MySQLClass.cmd1.CommandText = " UPDATE users SET "
                     + " isActive = 'N' "
                     + " WHERE UserId = ?UserId;";

                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?UserId", MySqlDbType.Int32).Value = UserId;
                // ?isActive is bound, but the statement sets 'N' literally and does not use it.
                MySQLClass.cmd1.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = isActive;

                MySQLClass.cmd1.ExecuteNonQuery();
                isActive = 'N';
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Lists active users. When all is true, a first entry with UserId 0 and a fixed label in
        /// UserString comes before the rows, with its other fields at the constructor defaults. Any
        /// exception makes the result null, unlike AllUsers, which returns what it had built so
        /// far.
        /// </summary>
        public static async System.Threading.Tasks.Task<List<Users>> ExportUsers(bool all = false, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<Users> users = new List<Users>();
            DbDataReader Reader = null;

            try
            {
                cmd1.CommandText = "SELECT * FROM users WHERE isActive = 'Y';";
                Reader = await cmd1.ExecuteReaderAsync();

                if (all)
                {

                    Users s = new Users();
                    s.UserId = 0;
                    s.UserString = "الكل";
                    users.Add(s);
                }

                while (Reader.Read())
                {
                    Users x = new Users();

                    // Every row read here is active because of the WHERE clause, so the flag is
                    // set rather than read.
                    x.isActive = Convert.ToChar("Y");
                    // Columns are read by name, so this works whatever column order SELECT *
                    // returns.
                    x.UserId = Reader.GetInt32(Reader.GetOrdinal("UserId"));
                    x.UserString = Reader["UserString"] as string;
                    x.UserPassword = Reader["UserPassword"] as string;
                    x.AUserPassword = Reader["AUserPassword"] as string;
                    try
                    {
                        // A date the provider can't convert, such as a zero date, throws here and
                        // is ignored, which leaves LastDate at 2000-01-01.
                        x.LastDate = Reader.GetDateTime(Reader.GetOrdinal("LastDate"));
                    }
                    catch { }
                    x.theCategoryId = Reader.GetInt32(Reader.GetOrdinal("theCategoryId"));
                    x.LastPlace = Reader["LastPlace"] as string;
                    x.UserPriv = Reader["UserPriv"] as string;
                    x.UserTen = Reader["UserTen"] as string;
                    x.DefStore = Reader["DefStore"] as string;
                    x.DefProject = Reader["DefProject"] as string;
                    x.DefCurrency = Reader["DefCurrency"] as string;
                    x.DefResource = Reader["DefResource"] as string;
                    x.DefMoneyBox = Reader["DefMoneyBox"] as string;
                    x.DefCheckInBox = Reader["DefCheckInBox"] as string;
                    x.DefCheckOutBox = Reader["DefCheckOutBox"] as string;
                    x.DefDiscountInBox = Reader["DefDiscountInBox"] as string;
                    x.DefDiscountOutBox = Reader["DefDiscountOutBox"] as string;
                    x.DefBuyBox = Reader["DefBuyBox"] as string;
                    x.DefSellBox = Reader["DefSellBox"] as string;
                    x.DefCapitalAcc = Reader["DefCapitalAcc"] as string;
                    x.DefMExchAcc = Reader["DefMExchAcc"] as string;
                    x.MinPriceList = Reader["MinPriceList"] as string;
                    x.BankAcc = Reader["BankAcc"] as string;
                    x.ItemsRoot = Reader["ItemsRoot"] as string;
                    users.Add(x);
                }
                // The finally block closes the reader before the list reaches the caller.
                return users;
            }
            catch
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            // Reached only after an exception, which the catch swallows; the method then returns
            // null instead of a partial list.
            return null;
        }

        /// <summary>
        /// The synchronous twin of ExportUsers. On an exception it returns the users read so far,
        /// which may be only the leading entry when all is true, or an empty list.
        /// </summary>
        public static List<Users> AllUsers(bool all = false, MySqlCommand cmd1 = null)
        {
            if (cmd1 == null)
                cmd1 = MySQLClass.cmd1;
            List<Users> users = new List<Users>();
            MySqlDataReader Reader = null;

            try
            {
                cmd1.CommandText = "SELECT * FROM users WHERE isActive = 'Y';";
                Reader = cmd1.ExecuteReader();

                if (all)
                {

                    // This entry is added before any row is read, so when all is true it comes
                    // first and stays in the list even if reading fails later.
                    Users s = new Users();
                    s.UserId = 0;
                    s.UserString = "الكل";
                    users.Add(s);
                }

                while (Reader.Read())
                {
                    Users x = new Users();

                    x.isActive = Convert.ToChar("Y");
                    x.UserId = Reader.GetInt32(Reader.GetOrdinal("UserId"));
                    x.UserString = Reader["UserString"] as string;
                    x.UserPassword = Reader["UserPassword"] as string;
                    x.AUserPassword = Reader["AUserPassword"] as string;
                    try
                    {
                        x.LastDate = Reader.GetDateTime(Reader.GetOrdinal("LastDate"));
                    }
                    catch { }
                    x.theCategoryId = Reader.GetInt32(Reader.GetOrdinal("theCategoryId"));
                    x.LastPlace = Reader["LastPlace"] as string;
                    x.UserPriv = Reader["UserPriv"] as string;
                    x.UserTen = Reader["UserTen"] as string;
                    x.DefStore = Reader["DefStore"] as string;
                    x.DefProject = Reader["DefProject"] as string;
                    x.DefCurrency = Reader["DefCurrency"] as string;
                    x.DefResource = Reader["DefResource"] as string;
                    x.DefMoneyBox = Reader["DefMoneyBox"] as string;
                    x.DefCheckInBox = Reader["DefCheckInBox"] as string;
                    x.DefCheckOutBox = Reader["DefCheckOutBox"] as string;
                    x.DefDiscountInBox = Reader["DefDiscountInBox"] as string;
                    x.DefDiscountOutBox = Reader["DefDiscountOutBox"] as string;
                    x.DefBuyBox = Reader["DefBuyBox"] as string;
                    x.DefSellBox = Reader["DefSellBox"] as string;
                    x.DefCapitalAcc = Reader["DefCapitalAcc"] as string;
                    x.DefMExchAcc = Reader["DefMExchAcc"] as string;
                    x.MinPriceList = Reader["MinPriceList"] as string;
                    x.BankAcc = Reader["BankAcc"] as string;
                    x.ItemsRoot = Reader["ItemsRoot"] as string;
                    users.Add(x);
                }
                return users;
            }
            catch
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return users;
        }

        /// <summary>
        /// Fills this object from the first row whose UserId or UserString equals ID_USER. One
        /// string parameter serves both tests, so "1" finds user id 1 or a user named "1",
        /// whichever row the server returns first. Returns false when nothing matches or filling
        /// fails; any fields set before the failure stay set.
        /// </summary>
        public bool retreiveUser(string ID_USER, MySqlCommand cmdtemp = null)
        {
            if (cmdtemp == null)
                cmdtemp = MySQLClass.cmd1;
            cmdtemp.CommandText = "Select * FROM users WHERE UserId = ?ID_USER OR UserString = ?ID_USER LIMIT 1;";
            cmdtemp.Parameters.Clear();
            cmdtemp.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            // ExecuteReader sits outside the try, so a query error reaches the caller instead of
            // producing false.
            MySqlDataReader Reader = cmdtemp.ExecuteReader();
            try
            {
                if (Reader.Read())
                {
                    FillAccountValues(this, Reader);
                    return true;
                }
                return false;
            }
            catch (Exception) { }
            finally
            {
                // The finally block closes the reader on every path, including the returns inside
                // the try.
                Reader.Close();
            }
            return false;
        }

        /// <summary>
        /// Returns the UserString of the user matched by id or by name, or an empty string when
        /// none matches or reading fails; an error in the query itself propagates.
        /// </summary>
        public static string retriveUserString(string ID_USER)
        {
            MySQLClass.cmd1.CommandText = "Select UserString FROM users WHERE UserId = ?ID_USER OR UserString = ?ID_USER LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            string k = "";
            try
            {
                if (Reader.Read())
                {
                    k = Reader.GetValue<string>(0);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return k;
        }

        /// <summary>
        /// Matches by UserId only, unlike retriveUserString; returns an empty string when no user
        /// has that id.
        /// </summary>
        public static string retriveDefDiscountInBox(string ID_USER)
        {
            MySQLClass.cmd1.CommandText = "Select DefDiscountInBox FROM users WHERE UserId = ?ID_USER  LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            string k = "";
            try
            {
                if (Reader.Read())
                {
                    k = Reader.GetValue<string>(0);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return k;
        }

        /// <summary>
        /// The same lookup for DefMoneyBox; returns an empty string when the id is unknown.
        /// </summary>
        public static string retriveDefMoneyBox(string ID_USER)
        {
            MySQLClass.cmd1.CommandText = "Select DefMoneyBox FROM users WHERE UserId = ?ID_USER  LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            string k = "";
            try
            {
                if (Reader.Read())
                {
                    k = Reader.GetValue<string>(0);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return k;
        }

        /// <summary>
        /// True when at least one user, active or not, has this DefMoneyBox; false when none does
        /// or the query fails.
        /// </summary>
        public static bool IsDefMoneyBox(string DefMoneyBox)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText = "Select DefMoneyBox FROM users WHERE DefMoneyBox = ?DefMoneyBox  LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = DefMoneyBox;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                return Reader.Read();
            }
            catch (Exception) { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return false;
        }

        /// <summary>
        /// Returns the stored LastPlace of the user with this id, or "-", the constructor default,
        /// when there is no row or the query fails.
        /// </summary>
        public static string retriveLastPlace(string ID_USER)
        {
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText = "Select lastplace FROM users WHERE UserId = ?ID_USER  LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    return Reader.GetValue<string>(0);
                }
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return "-";
        }

        /// <summary>
        /// The reverse of retriveUserString: returns the id of the first user with this exact name,
        /// as a string, or an empty string when none exists.
        /// </summary>
        public static string retriveUserId(string USERString)
        {
            MySQLClass.cmd1.CommandText = "Select UserId FROM users WHERE UserString = ?USERString LIMIT 1;";
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.Add("?USERString", MySqlDbType.VarChar).Value = USERString;
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            string k = "";
            try
            {
                if (Reader.Read())
                {
                    k = Reader.GetValue<string>(0);
                }
            }
            catch (Exception) { }
            finally
            {
                Reader.Close();
            }
            return k;
        }

        /// <summary>
        /// Counts the rows whose login column equals Uid and whose password column equals UPass,
        /// and accepts the login when the count is one or more. A start entry and an end entry are
        /// written through Global.Functions.LogLogin.
        /// </summary>
        public static bool ValidateLogin(string Uid, string UPass, string UserMod, string PassMod = "userpassword")
        {
            Global.Functions.LogLogin("Start ", "LoginForm ValidateLogin User " + Uid);

            string dbval = "";
            try
            {
                // The login column is "user" followed by UserMod.Trim(), so "String" checks
                // userString and "Id" checks userid. PassMod names the password column,
                // userpassword by default. Both names go into the SQL text as written and must be
                // column names; only the values are parameters.
                MySQLClass.cmd1.CommandText = "SELECT count(*) FROM users WHERE user" + (UserMod).Trim() + " = ?LoginUid AND " + PassMod + " = ?LoginPass;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?LoginUid", MySqlDbType.VarChar).Value = Uid;
                MySQLClass.cmd1.Parameters.Add("?LoginPass", MySqlDbType.VarChar).Value = UPass;
                dbval = Convert.ToString(MySQLClass.cmd1.ExecuteScalar());
            }
            catch (MySqlException) { }
            int intval = 0;
            // A MySqlException leaves dbval empty, so TryParse leaves intval at 0 and the login is
            // refused.
            int.TryParse(dbval, out intval);

            Global.Functions.LogLogin("End ", "LoginForm ValidateLogin User " + Uid);

            if (intval > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Copies one row into usr by column name, so it works with SELECT * whatever the column
        /// order. LastDate is copied only when it holds a valid date; otherwise the old value
        /// stays.
        /// </summary>
        private static void FillAccountValues(Users usr, MySqlDataReader Reader)
        {
            usr.UserId = Reader.GetInt32(Reader.GetOrdinal("UserId"));
            usr.theCategoryId = Reader.GetInt64(Reader.GetOrdinal("theCategoryId"));
            usr.UserString = Reader["UserString"] as string;
            usr.UserPassword = Reader["UserPassword"] as string;
            usr.AUserPassword = Reader["AUserPassword"] as string;
            int intAccountDateIndex = Reader.GetOrdinal("LastDate");
            // MySqlDateTime can hold a zero or partial date that DateTime cannot, and
            // IsValidDateTime tells the two apart.
            MySqlDateTime accountdate = Reader.GetMySqlDateTime(intAccountDateIndex);
            if (accountdate.IsValidDateTime)
                usr.LastDate = accountdate.GetDateTime();
            usr.LastPlace = Reader["LastPlace"] as string;
            usr.UserPriv = Reader["UserPriv"] as string;
            usr.UserTen = Reader["UserTen"] as string;
            usr.DefStore = Reader["DefStore"] as string;
            usr.DefProject = Reader["DefProject"] as string;
            usr.DefCurrency = Reader["DefCurrency"] as string;
            usr.DefResource = Reader["DefResource"] as string;
            usr.DefMoneyBox = Reader["DefMoneyBox"] as string;
            usr.DefCheckInBox = Reader["DefCheckInBox"] as string;
            usr.DefCheckOutBox = Reader["DefCheckOutBox"] as string;
            usr.DefDiscountInBox = Reader["DefDiscountInBox"] as string;
            usr.DefDiscountOutBox = Reader["DefDiscountOutBox"] as string;
            usr.DefBuyBox = Reader["DefBuyBox"] as string;
            usr.DefSellBox = Reader["DefSellBox"] as string;
            usr.DefCapitalAcc = Reader["DefCapitalAcc"] as string;
            usr.DefMExchAcc = Reader["DefMExchAcc"] as string;
            usr.MinPriceList = Reader["MinPriceList"] as string;
            usr.BankAcc = Reader["BankAcc"] as string;
            usr.ItemsRoot = Reader["ItemsRoot"] as string;
            usr.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
        }

        /// <summary>
        /// EXISTS always returns one row holding 0 or 1, so the result is true only for 1; a
        /// MySqlException gives false.
        /// </summary>
        public static bool CheckExistUser(string UserId)
        {
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM users WHERE UserId = ?UserId)";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?UserId", MySqlDbType.VarChar).Value = UserId;
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                // The reader is closed right after the value is read and before the method
                // returns.
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int result = Reader.GetInt32(0);
                    Reader.Close();
                    if (result == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// True when AccountID is the money box, check in or out, discount in or out, buy, sell or
        /// bank account of any user. DefCapitalAcc, DefMExchAcc and MinPriceList are not checked.
        /// The method uses no field of this object.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                // In MySQL's default SQL mode, || means OR.
                MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM users WHERE DefMoneyBox = ?AccountID || DefCheckInBox = ?AccountID || DefCheckOutBox = ?AccountID || DefDiscountInBox = ?AccountID || DefDiscountOutBox = ?AccountID || DefBuyBox = ?AccountID || DefSellBox = ?AccountID || BankAcc = ?AccountID ) AS 'RESULT'";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?AccountID", MySqlDbType.VarChar).Value = AccountID;
                MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.HasRows)
                {
                    Reader.Read();
                    int result = Reader.GetInt32(0);
                    Reader.Close();
                    if (result == 1)
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException) { }
            return false;
        }

        public void SetRepPasswd(string RepPasswd)
        {
            this.RepPasswd = RepPasswd;
        }
        public string GetRepPasswd()
        {
            return RepPasswd;
        }

        public void SetCopyUserId(string CopyUserId)
        {
            this.CopyUserId = CopyUserId;
        }
        public string GetCopyUserId()
        {
            return CopyUserId;
        }

        /// <summary>
        /// Checks this object's UserString and UserPassword. The row is read back and compared with
        /// string.Equals, which is ordinal and case sensitive. A row the database matched without
        /// regard to case, such as stored "Ali" against "ali" under a case-insensitive collation,
        /// therefore still gives false.
        /// </summary>
        public bool validate()
        {
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT UserString,UserPassword FROM users WHERE UserString = ?User AND UserPassword = ?Pass LIMIT 1;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?User", MySqlDbType.VarChar).Value = UserString;
                MySQLClass.cmd1.Parameters.Add("?Pass", MySqlDbType.VarChar).Value = UserPassword;
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    string username = Reader.GetValue<string>(0);
                    string password = Reader.GetValue<string>(1);
                    // The reader is closed here before returning; when no row is read, the close
                    // after the catch handles it instead.
                    Reader.Close();
                    if (username.Equals(UserString) && password.Equals(UserPassword))
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException) { }
            if (Reader != null)
                Reader.Close();
            return false;
        }

        /// <summary>
        /// The same check as validate, for the given name against AUserPassword instead of
        /// UserPassword.
        /// </summary>
        public static bool Validate1(string user, string psswd)
        {
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd1.CommandText = "SELECT UserString,AUserPassword FROM users WHERE UserString = ?User AND AUserPassword = ?Pass LIMIT 1;";
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?User", MySqlDbType.VarChar).Value = user;
                MySQLClass.cmd1.Parameters.Add("?Pass", MySqlDbType.VarChar).Value = psswd;
                Reader = MySQLClass.cmd1.ExecuteReader();
                if (Reader.Read())
                {
                    string username = Reader.GetValue<string>(0);
                    string password = Reader.GetValue<string>(1);
                    Reader.Close();
                    if (username.Equals(user) && password.Equals(psswd))
                        return true;
                    else
                        return false;
                }
            }
            catch (MySqlException) { }
            if (Reader != null)
                Reader.Close();
            return false;
        }

        /// <summary>
        /// Returns the id and name of each active user, with a NULL name read as an empty string.
        /// There is no catch, so an error reaches the caller after the finally block closes the
        /// reader.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetUsersForLogin()
        {
            List<KeyValuePair<int, string>> users = new List<KeyValuePair<int, string>>();
            MySQLClass.cmd1.CommandText = "Select userid,ifnull(userstring,'') from users where isactive ='Y' ;";
            MySqlDataReader Reader = null;
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                int userid = 0;
                string userstring = "";
                while (Reader.Read())
                {
                    userid = 0;
                    userstring = "";
                    userid = Reader.GetInt32(0);
                    userstring = Reader.GetValue<string>(1);
                    users.Add(new KeyValuePair<int, string>(userid, userstring));
                }
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return users;
        }

        /// <summary>
        /// Returns every value of the column str, UserString by default, for all users including
        /// inactive ones; str is placed into the query text as written.
        /// </summary>
        public static List<string> AllUserString(string str = "UserString")
        {
            List<string> Users = new List<string>();
            MySQLClass.cmd1.CommandText = "Select " + str + " FROM  users";
            MySqlDataReader Reader = MySQLClass.cmd1.ExecuteReader();
            while (Reader.Read())
            {
                Users.Add((Reader.GetValue<string>(0)));
            }
            Reader.Close();
            return Users;
        }

        /// <summary>
        /// Maps each DefStore to the first user, by ascending UserId, that has it. For example,
        /// users 3 and 5 both on store 2 give {2: 3}. The store is read with GetInt64 and the user
        /// id with GetInt32.
        /// </summary>
        public static Dictionary<long, int> AllStoresUsersDictionary()
        {
            Dictionary<long, int> d = new Dictionary<long, int>();
            MySqlDataReader Reader = null;
            MySQLClass.cmd1.CommandText = "Select defstore,userid FROM users ORDER BY userid;";
            try
            {
                Reader = MySQLClass.cmd1.ExecuteReader();
                while (Reader.Read())
                {
                    // The key is looked up before Add because Dictionary.Add throws on a repeated
                    // key; later users of the same store are skipped.
                    if (!d.ContainsKey(Reader.GetInt64(0)))
                        d.Add(Reader.GetInt64(0), Reader.GetInt32(1));
                }
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return d;
        }

        /// <summary>
        /// Repairs nothing itself. On cmd2 it looks for a table in the schema DbName whose comment
        /// contains "crash". It returns true when one is found and also when the query fails, and
        /// false only when the query runs and finds none.
        /// </summary>
        public static bool RepairCrashedTablesByDBName(string DbName)
        {
            MySqlDataReader Reader = null;
            try
            {
                MySQLClass.cmd2.CommandText = "SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE table_schema = ?DbName AND TABLE_COMMENT LIKE '%crash%' limit 1;";
                MySQLClass.cmd2.Parameters.Clear();
                MySQLClass.cmd2.Parameters.Add("?DbName", MySqlDbType.VarChar).Value = DbName;
                Reader = MySQLClass.cmd2.ExecuteReader();
                // Read() is true when at least one table matched; LIMIT 1 keeps the result to a
                // single row.
                return Reader.Read();
            }
            catch
            {
            }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            // Reached only when the query threw, so an error is treated the same as a match.
            return true;
        }

        /// <summary>
        /// Builds one batch of REPAIR TABLE statements, one for each table of schema LogStr, and
        /// runs it in a single call. The result sets of the statements are discarded, and any error
        /// is swallowed, so the caller learns nothing of a failure.
        /// </summary>
        public static void RepairTables(string LogStr, MySqlCommand cmd)
        {
            try
            {
                string all = "";
                cmd.CommandText = " SELECT CONCAT('REPAIR TABLE ', table_name, ';') " +
                                  " FROM INFORMATION_SCHEMA.TABLES WHERE table_schema = ?LogStr;";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("?LogStr", MySqlDbType.VarChar).Value = LogStr;

                // The reader must be closed before the batch runs, because both use cmd on one
                // connection.
                MySqlDataReader Reader = cmd.ExecuteReader();

                while (Reader.Read())
                {
                    // Each row is already a complete statement ending in a semicolon, so joining
                    // them forms the batch; tables a and b give REPAIR TABLE a;REPAIR TABLE b;.
                    all += Reader.GetValue<string>(0);
                }
                Reader.Close();
                cmd.CommandText = all;
                // One ExecuteNonQuery runs the whole batch, which needs the connection to accept
                // several statements per command, as the LAST_INSERT_ID batches in this class also
                // do.
                cmd.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Repairs each table of the database dbName in turn, moving the bar of progress on by up
        /// to 45 for the database.
        /// </summary>
        public static async Task RepairTablesAsync(SelveLor.Style.ProgressBarC progress, string dbName, MySqlCommand cmd)
        {
            // The names are read in full, and the reader is disposed, before the first REPAIR,
            // because the same command and connection run each repair.
            List<string> tables = new List<string>();
            cmd.CommandText = "SELECT table_name FROM INFORMATION_SCHEMA.TABLES WHERE table_schema = ?dbName;";
            cmd.Parameters.Clear();
            cmd.Parameters.Add("?dbName", MySqlDbType.VarChar).Value = dbName ?? "";
            using (var reader = await cmd.ExecuteReaderAsync())
                while (await reader.ReadAsync())
                    tables.Add(reader.GetString(0));
            // start is the bar's value on entry, so the progress for this database adds to
            // whatever earlier steps have shown.
            int start = progress.progressBar1.Value;
            for (int i = 0; i < tables.Count; i++)
            {
                // Backticks quote each name, so names that are reserved words or contain spaces
                // still form a valid statement.
                cmd.CommandText = "REPAIR TABLE `" + tables[i] + "`;";
                await cmd.ExecuteNonQueryAsync();
                // The product is computed before the division, so only the division itself rounds
                // down. Starting at 10 with three tables, the bar reads 25, 40 and then 55; with
                // seven tables the first step adds 45/7 = 6. An empty schema skips the loop, so
                // there is no division by zero.
                progress.progressBar1.Value = start + 45 * (i + 1) / tables.Count;
            }
        }

        /// <summary>
        /// Turns every user row, active or not, into one string in UserId order. Each row holds 26
        /// columns joined by Welcome.Globals.GlobalVars.SEPD2 and is closed by SEPR2. When cmd1 is
        /// null, the shared command is used.
        /// </summary>
        public static string AndroidUsersData(MySqlCommand cmd1)
        {
            MySqlDataReader Reader = null;
            string result = "";
            try
            {
                // Empty passwords and an empty LastPlace are sent as a single space, so these
                // fields never come out empty between separators.
                string fcmd = " SELECT userid,UserString, " +
                                       "if(UserPassword != '',UserPassword,' ')," +
                                       "if(AUserPassword != '', AUserPassword,' '), " +
                                       "LastDate, " +
                                       "if(LastPlace != '', LastPlace,' '), " +
                                       "UserPriv, " +
                                       "UserTen,DefStore,DefProject," +
                                       "DefCurrency,DefResource,DefMoneyBox," +
                                       "DefCheckInBox,DefCheckOutBox,DefDiscountInBox," +
                                       "DefDiscountOutBox,DefBuyBox,DefSellBox," +
                                       "DefCapitalAcc,DefMExchAcc,MinPriceList,BankAcc,theCategoryID,ItemsRoot, isActive " +
                                " FROM users AS user " +
                                " ORDER BY UserId;";

                if (cmd1 == null)
                {
                    MySQLClass.cmd1.CommandText = fcmd;
                    Reader = MySQLClass.cmd1.ExecuteReader();
                }
                else
                {
                    cmd1.CommandText = fcmd;
                    Reader = cmd1.ExecuteReader();
                }

                while (Reader.Read())
                {
                    // For two users the text is row1 SEPR2 row2 SEPR2, where each row is 26 values
                    // with SEPD2 between them.
                    result +=
                        Reader.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(4) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(5) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(6) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(7) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(8) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(9) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(10) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(11) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(12) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(13) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(14) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(15) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(16) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(17) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(18) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(19) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(20) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(21) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(22) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(23) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(24) + Welcome.Globals.GlobalVars.SEPD2
                          + Reader.GetValue<string>(25) + Welcome.Globals.GlobalVars.SEPR2;
                }
                // Cutting the last character drops the final row separator when SEPR2 is one
                // character long. With no rows the result is a single space instead of an empty
                // string. An exception skips this step and returns whatever text was built.
                if (!result.Equals(""))
                    result = result.Substring(0, result.Length - 1);
                else
                    result = " ";
            }
            catch { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return result;
        }

        /// <summary>
        /// Removes every user row outright, unlike delete, which only marks one row inactive;
        /// returns true on success and false on a MySqlException.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "DELETE FROM users;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        //Update Defaults Accounts
        public static bool staticUpdateDefaultAccount(string newAccountID, string oldAccountID)
        {
            // Replaces oldAccountID with newAccountID in every user's default account and
            // price-list fields, and then in stores.defaccount. The updates run one by one with no
            // transaction, so a MySqlException partway leaves the earlier ones applied and returns
            // false. No Users object in memory changes.
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.Add("?newAccountID", MySqlDbType.VarChar).Value = newAccountID;
                // Bound once, these two parameters serve all twelve statements below.
                MySQLClass.cmd1.Parameters.Add("?oldAccountID", MySqlDbType.VarChar).Value = oldAccountID;

                //Box
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefMoneyBox = ?newAccountID WHERE DefMoneyBox = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //In
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefCheckInBox = ?newAccountID WHERE DefCheckInBox = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //Out
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefCheckOutBox = ?newAccountID WHERE DefCheckOutBox = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //In
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefDiscountInBox = ?newAccountID WHERE DefDiscountInBox = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //Out
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefDiscountOutBox = ?newAccountID WHERE DefDiscountOutBox = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //In
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefBuyBox = ?newAccountID WHERE DefBuyBox = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //Out
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefSellBox = ?newAccountID WHERE DefSellBox = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //Cap
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefCapitalAcc = ?newAccountID WHERE DefCapitalAcc = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //Mex
                MySQLClass.cmd1.CommandText = "UPDATE users SET DefMExchAcc = ?newAccountID WHERE DefMExchAcc = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //PriceListtype
                MySQLClass.cmd1.CommandText = "UPDATE users SET MinPriceList = ?newAccountID WHERE MinPriceList = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //Bank
                MySQLClass.cmd1.CommandText = "UPDATE users SET BankAcc = ?newAccountID WHERE BankAcc = ?oldAccountID ";
                MySQLClass.cmd1.ExecuteNonQuery();

                //Stroe
                MySQLClass.cmd1.CommandText = "UPDATE stores SET defaccount = ?newAccountID WHERE defaccount = ?oldAccountID ";
                // The defaccount column of the stores table is moved in the same way, as the last
                // step.
                MySQLClass.cmd1.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>
        /// Builds one JSON object for each user whose lastplace differs from key repeated three
        /// times, keyed by UserId as text. With key "A", users whose lastplace is "AAA" are left
        /// out, and every object's LastPlace is written as "AAA" rather than the stored value. A
        /// NULL lastplace never satisfies !=, so those users are left out too.
        /// </summary>
        public static Dictionary<string, string> GetUsers(string key, MySqlCommand cmd = null)
        {
            if (cmd == null)
                cmd = MySQLClass.cmd1;
            Dictionary<string, string> dic = new Dictionary<string, string>();
            cmd.CommandText = "SELECT * from users WHERE lastplace != ?LastPlaceKey Order BY userid;";
            cmd.Parameters.Clear();
            cmd.Parameters.Add("?LastPlaceKey", MySqlDbType.VarChar).Value = key + key + key;
            MySqlDataReader Reader = null;
            string jstr = "";
            try
            {
                Reader = cmd.ExecuteReader();
                while (Reader.Read())
                {
                    // A row that fails to read or format, such as one with an unconvertible
                    // LastDate, or whose UserId is already in the dictionary, is skipped by this
                    // inner catch; the other rows are kept.
                    try
                    {
                    // Values are read by position from SELECT *, so the ordinals assume the users
                    // columns run UserId, UserString, UserPassword, AUserPassword, LastDate,
                    // LastPlace, UserPriv and so on, up to isActive at 25. Only the name and the
                    // two passwords go through JsonEscape; the other values, and UserId as a bare
                    // number, are inserted as read.
                    jstr =
                     "{\"UserId\":" + Reader.GetValue<string>(0) + "," +
                       "\"UserString\":\"" + JsonEscape(Reader.GetValue<string>(1)) + "\"," +
                       "\"UserPassword\":\"" + JsonEscape(Reader.GetValue<string>(2)) + "\"," +
                       "\"AUserPassword\":\"" + JsonEscape(Reader.GetValue<string>(3)) + "\"," +
                       "\"LastDate\":\"" + Reader.GetDateTime(4).ToString("yyyy-MM-dd HH:mm:ss") + "\"," +
                       "\"LastPlace\":\"" + key + key + key + "\"," +
                       "\"UserPriv\":\"" + Reader.GetValue<string>(6) + "\"," +
                       "\"UserTen\":\"" + Reader.GetValue<string>(7) + "\"," +
                       "\"DefStore\":\"" + Reader.GetValue<string>(8) + "\"," +
                       "\"DefProject\":\"" + Reader.GetValue<string>(9) + "\"," +
                       "\"DefCurrency\":\"" + Reader.GetValue<string>(10) + "\"," +
                       "\"DefResource\":\"" + Reader.GetValue<string>(11) + "\"," +
                       "\"DefMoneyBox\":\"" + Reader.GetValue<string>(12) + "\"," +
                       "\"DefCheckInBox\":\"" + Reader.GetValue<string>(13) + "\"," +
                       "\"DefCheckOutBox\":\"" + Reader.GetValue<string>(14) + "\"," +
                       "\"DefDiscountInBox\":\"" + Reader.GetValue<string>(15) + "\"," +
                       "\"DefDiscountOutBox\":\"" + Reader.GetValue<string>(16) + "\"," +
                       "\"DefBuyBox\":\"" + Reader.GetValue<string>(17) + "\"," +
                       "\"DefSellBox\":\"" + Reader.GetValue<string>(18) + "\"," +
                       "\"DefCapitalAcc\":\"" + Reader.GetValue<string>(19) + "\"," +
                       "\"DefMExchAcc\":\"" + Reader.GetValue<string>(20) + "\"," +
                       "\"MinPriceList\":\"" + Reader.GetValue<string>(21) + "\"," +
                       "\"BankAcc\":\"" + Reader.GetValue<string>(22) + "\"," +
                       "\"theCategoryID\":\"" + Reader.GetValue<string>(23) + "\"," +
                       "\"ItemsRoot\":\"" + Reader.GetValue<string>(24) + "\"," +
                        "\"isActive\":\"" + Reader.GetValue<string>(25) + "\"}";

                    dic.Add(Reader.GetValue<string>(0), jstr);
                    }
                    catch (Exception)
                    { }
                }
            }
            catch (Exception)
            { }
            finally
            {
                if (Reader != null)
                    Reader.Close();
            }
            return dic;
        }

        /// <summary>
        /// Escapes backslashes first, so the backslashes added for quotes and control characters
        /// are not doubled: a"b becomes a\"b and a\b becomes a\\b. A null gives an empty string,
        /// and other control characters pass through unchanged.
        /// </summary>
        private static string JsonEscape(string s)
        {
            if (s == null)
                return "";
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t");
        }

        /// <summary>
        /// Repairs the users table on cmd1 and ignores any error.
        /// </summary>
        public static void Repair()
        {
            try
            {
                MySQLClass.cmd1.CommandText = "REPAIR TABLE users;";
                MySQLClass.cmd1.ExecuteNonQuery();
            }
            catch { }
        }

        /// <summary>
        /// Always replaces UserParameter.CurrentUser with a new Users, then fills it through
        /// retreiveUser, which matches the given text as a UserId or a UserString. When nothing
        /// matches, CurrentUser keeps the constructor defaults, with UserId 0.
        /// </summary>
        public static void GetCurrentUser(MySqlCommand cmdtemp = null)
        {
            UserParameter.CurrentUser = new Users();
            // user.txt is a relative path, so the working directory of the process decides which
            // file is read.
            if (System.IO.File.Exists("user.txt"))
            {
                string ourUserPath = System.IO.File.ReadAllText("user.txt").Trim();
                // The content is trimmed, so whitespace-only content, like an empty file, leaves
                // the new object unfilled.
                if (!string.IsNullOrEmpty(ourUserPath))
                    UserParameter.CurrentUser.retreiveUser(ourUserPath, cmdtemp);
            }
            else
            {
                //Default 1
                UserParameter.CurrentUser.retreiveUser("1", cmdtemp);
            }
        }
    }
}
