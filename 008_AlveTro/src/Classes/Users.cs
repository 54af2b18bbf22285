/*
 * Maps rows of the MySQL users table to Users objects and writes them back: login checks, one-row
 * lookups, lists for pickers, and bulk rewrites of the default-account columns. Nearly every
 * method runs on the shared AlveTro.cmdtemp command unless a command is passed in. Each call
 * replaces that command's CommandText, clears its Parameters and adds fresh ones before executing,
 * so any reader a call opens must be closed before the next call reuses the command. Writers
 * report a MySqlException as false, and lookups fall back to an empty string, "-" or an empty
 * list. New objects start from the constructor's defaults.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace AlveTro.Classes
{
    /// <summary>
    /// One instance holds one users row: its login name, its two password columns, privilege text
    /// and the ids of its default store, project, currency, boxes and accounts. Static members read
    /// or rewrite the table as a whole.
    /// </summary>
    public class Users
    {
        /// <summary>
        /// Set and read only through SetRepPasswd and GetRepPasswd. No query here reads or writes
        /// it, so it lives only as long as this object.
        /// </summary>
        private string RepPasswd = null;
        /// <summary>
        /// Held in memory like RepPasswd, through SetCopyUserId and GetCopyUserId. No statement in
        /// this class stores it.
        /// </summary>
        private string CopyUserId = null;

        /// <summary>
        /// Stays 0 on a new object until insert fills it from LAST_INSERT_ID or FillAccountValues
        /// loads it. update, SPUpdate and delete use it as the WHERE key, so it must hold the row's
        /// id before those are called.
        /// </summary>
        public int UserId { get; set; }
        public string UserString { get; set; }
        /// <summary>
        /// validate compares this value against the UserPassword column. Validate1 checks
        /// AUserPassword instead.
        /// </summary>
        public string UserPassword { get; set; }
        public string AUserPassword { get; set; }
        public DateTime LastDate { get; set; }
        public string LastPlace { get; set; }
        public string UserPriv { get; set; }
        public string UserTen { get; set; }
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
        /// <summary>
        /// Bound as Int64 on every write. FillAccountValues reads it with GetInt64, while AllUsers
        /// reads it with GetInt32.
        /// </summary>
        public long theCategoryId { get; set; }
        public string ItemsRoot { get; set; }
        /// <summary>
        /// Holds 'Y' for a live user or 'N' after delete. AllUsers and GetUsersForLogin return only
        /// rows whose column holds 'Y'.
        /// </summary>
        public char isActive { get; set; }

        /// <summary>
        /// Fills every column with a non-null default so insert and update never bind a null from a
        /// fresh object. Id-like fields start at "0", MinPriceList at "1", LastPlace at "-" and
        /// both passwords at "". UserString and theCategoryId are not set and keep null and 0.
        /// </summary>
        public Users()
        {
            this.isActive = 'Y';
            this.UserPassword = "";
            this.AUserPassword = "";
            // A fixed date keeps LastDate bindable as a MySqlDbType.DateTime value before any real
            // login time is known.
            this.LastDate = new DateTime(2000, 1, 1);
            this.LastPlace = "-";
            this.UserPriv = "Admin";
            this.UserTen = "Admin";
            this.DefStore = "0";
            this.DefProject = "0";
            this.DefCurrency = "0";
            this.DefResource = "0";
            this.DefMoneyBox = "0";
            this.DefCheckInBox = "0";
            this.DefDiscountInBox = "0";
            this.DefCheckOutBox = "0";
            this.DefDiscountOutBox = "0";
            this.DefBuyBox = "0";
            this.DefSellBox = "0";
            this.DefCapitalAcc = "0";
            this.DefMExchAcc = "0";
            this.MinPriceList = "1";
            this.BankAcc = "0";
            this.ItemsRoot = "0";
        }
        /// <summary>
        /// Inserts every column except UserId, letting the table assign the id, then stores that id
        /// in UserId. Returns true only when both the insert and the id read succeed.
        /// </summary>
        public bool insert()
        {
            try
            {
                // The statement ends with a semicolon because a second statement is appended to
                // the same text before execution.
                AlveTro.cmdtemp.CommandText = " INSERT INTO users (UserString, UserPassword, AUserPassword, LastDate, LastPlace, UserPriv, UserTen,DefStore,DefProject,DefCurrency,DefResource,DefMoneyBox,DefCheckInBox,DefCheckOutBox,DefDiscountInBox,DefDiscountOutBox,DefBuyBox,DefSellBox,DefCapitalAcc,DefMExchAcc,MinPriceList,BankAcc,theCategoryID,ItemsRoot, isActive) VALUES (?UserString, ?UserPassword, ?AUserPassword, ?LastDate, ?LastPlace, ?UserPriv, ?UserTen,?DefStore,?DefProject,?DefCurrency,?DefResource,?DefMoneyBox,?DefCheckInBox,?DefCheckOutBox,?DefDiscountInBox,?DefDiscountOutBox,?DefBuyBox,?DefSellBox,?DefCapitalAcc,?DefMExchAcc,?MinPriceList,?BankAcc,?theCategoryID, ?ItemsRoot, ?isActive );";
                // The shared command still carries the previous call's parameters, so it is
                // cleared before this call's set is added.
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = this.UserString;
                AlveTro.cmdtemp.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = this.UserPassword;
                AlveTro.cmdtemp.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = this.AUserPassword;
                AlveTro.cmdtemp.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = this.LastDate;
                AlveTro.cmdtemp.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = this.LastPlace;
                AlveTro.cmdtemp.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = this.UserPriv;
                AlveTro.cmdtemp.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = this.UserTen;
                AlveTro.cmdtemp.Parameters.Add("?DefStore", MySqlDbType.VarChar).Value = this.DefStore;
                AlveTro.cmdtemp.Parameters.Add("?DefProject", MySqlDbType.VarChar).Value = this.DefProject;
                AlveTro.cmdtemp.Parameters.Add("?DefCurrency", MySqlDbType.VarChar).Value = this.DefCurrency;
                AlveTro.cmdtemp.Parameters.Add("?DefResource", MySqlDbType.VarChar).Value = this.DefResource;
                AlveTro.cmdtemp.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = this.DefMoneyBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = this.DefCheckInBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = this.DefCheckOutBox;
                AlveTro.cmdtemp.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = this.DefDiscountInBox;
                AlveTro.cmdtemp.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = this.DefDiscountOutBox;
                AlveTro.cmdtemp.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = this.DefBuyBox;
                AlveTro.cmdtemp.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = this.DefSellBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = this.DefCapitalAcc;
                AlveTro.cmdtemp.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = this.DefMExchAcc;
                AlveTro.cmdtemp.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = this.MinPriceList;
                AlveTro.cmdtemp.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = this.BankAcc;
                AlveTro.cmdtemp.Parameters.Add("?theCategoryId", MySqlDbType.Int64).Value = this.theCategoryId;
                AlveTro.cmdtemp.Parameters.Add("?ItemsRoot", MySqlDbType.VarChar).Value = this.ItemsRoot;
                AlveTro.cmdtemp.Parameters.Add("?isActive", MySqlDbType.String).Value = this.isActive;
                // Both statements run as one batch on the same connection, so LAST_INSERT_ID
                // returns the id this INSERT produced. The INSERT returns no rows, so
                // ExecuteScalar takes the first column of the SELECT's single row.
                AlveTro.cmdtemp.CommandText += "SELECT LAST_INSERT_ID();";
                // LAST_INSERT_ID arrives as an unsigned 64-bit number. Convert.ToInt32 narrows it
                // and throws OverflowException past Int32.MaxValue, which the MySqlException catch
                // does not handle.
                this.UserId = Convert.ToInt32(AlveTro.cmdtemp.ExecuteScalar());
                return true;
            }
            catch (MySqlException ex)
            {
                // On a database error UserId keeps whatever value it had before the call.
                return false;
            }
        }
        /// <summary>
        /// Like insert but writes UserId explicitly, for rows whose id is already decided. No id is
        /// read back. A duplicate id surfaces as a MySqlException and returns false.
        /// </summary>
        public bool SPInsert()
        {
            try
            {
                AlveTro.cmdtemp.CommandText = " INSERT INTO users (UserId,UserString, UserPassword, AUserPassword, LastDate, LastPlace, UserPriv, UserTen,DefStore,DefProject,DefCurrency,DefResource,DefMoneyBox,DefCheckInBox,DefCheckOutBox,DefDiscountInBox,DefDiscountOutBox,DefBuyBox,DefSellBox,DefCapitalAcc,DefMExchAcc,MinPriceList,BankAcc,theCategoryID,ItemsRoot, isActive) VALUES (?UserId,?UserString, ?UserPassword, ?AUserPassword, ?LastDate, ?LastPlace, ?UserPriv, ?UserTen,?DefStore,?DefProject,?DefCurrency,?DefResource,?DefMoneyBox,?DefCheckInBox,?DefCheckOutBox,?DefDiscountInBox,?DefDiscountOutBox,?DefBuyBox,?DefSellBox,?DefCapitalAcc,?DefMExchAcc,?MinPriceList,?BankAcc,?theCategoryID, ?ItemsRoot, ?isActive );";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?UserId", MySqlDbType.Int32).Value = this.UserId;
                AlveTro.cmdtemp.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = this.UserString;
                AlveTro.cmdtemp.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = this.UserPassword;
                AlveTro.cmdtemp.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = this.AUserPassword;
                AlveTro.cmdtemp.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = this.LastDate;
                AlveTro.cmdtemp.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = this.LastPlace;
                AlveTro.cmdtemp.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = this.UserPriv;
                AlveTro.cmdtemp.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = this.UserTen;
                AlveTro.cmdtemp.Parameters.Add("?DefStore", MySqlDbType.VarChar).Value = this.DefStore;
                AlveTro.cmdtemp.Parameters.Add("?DefProject", MySqlDbType.VarChar).Value = this.DefProject;
                AlveTro.cmdtemp.Parameters.Add("?DefCurrency", MySqlDbType.VarChar).Value = this.DefCurrency;
                AlveTro.cmdtemp.Parameters.Add("?DefResource", MySqlDbType.VarChar).Value = this.DefResource;
                AlveTro.cmdtemp.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = this.DefMoneyBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = this.DefCheckInBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = this.DefCheckOutBox;
                AlveTro.cmdtemp.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = this.DefDiscountInBox;
                AlveTro.cmdtemp.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = this.DefDiscountOutBox;
                AlveTro.cmdtemp.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = this.DefBuyBox;
                AlveTro.cmdtemp.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = this.DefSellBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = this.DefCapitalAcc;
                AlveTro.cmdtemp.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = this.DefMExchAcc;
                AlveTro.cmdtemp.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = this.MinPriceList;
                AlveTro.cmdtemp.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = this.BankAcc;
                AlveTro.cmdtemp.Parameters.Add("?theCategoryId", MySqlDbType.Int64).Value = this.theCategoryId;
                AlveTro.cmdtemp.Parameters.Add("?ItemsRoot", MySqlDbType.VarChar).Value = this.ItemsRoot;
                AlveTro.cmdtemp.Parameters.Add("?isActive", MySqlDbType.String).Value = this.isActive;
                AlveTro.cmdtemp.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Rewrites only the login-related columns (name, both passwords, last date and place,
        /// privilege fields, isActive) of the row with this UserId. All default store, box and
        /// account columns are left as stored.
        /// </summary>
        public bool SPUpdate()
        {
            try
            {
                // The CommandText is assembled from concatenated literals, and each piece begins
                // with a space so the SQL words stay separated.
                AlveTro.cmdtemp.CommandText = " UPDATE users SET " +
                    " UserString = ?UserString, " +
                    " UserPassword = ?UserPassword, AUserPassword = ?AUserPassword, LastDate = ?LastDate, LastPlace = ?LastPlace, UserPriv = ?UserPriv, UserTen = ?UserTen, isActive = ?isActive " +
                    " WHERE UserId = ?UserId;";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?UserId", MySqlDbType.VarChar).Value = this.UserId;
                AlveTro.cmdtemp.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = this.UserString;
                AlveTro.cmdtemp.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = this.UserPassword;
                AlveTro.cmdtemp.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = this.AUserPassword;
                AlveTro.cmdtemp.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = this.LastDate;
                AlveTro.cmdtemp.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = this.LastPlace;
                AlveTro.cmdtemp.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = this.UserPriv;
                AlveTro.cmdtemp.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = this.UserTen;
                AlveTro.cmdtemp.Parameters.Add("?isActive", MySqlDbType.String).Value = this.isActive;
                AlveTro.cmdtemp.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Writes every column of the row with this UserId. An explicit command lets a caller run
        /// it on a different connection or inside its own transaction. Without one, the shared
        /// AlveTro.cmdtemp is used.
        /// </summary>
        public bool update(MySqlCommand cmdtemp = null)
        {
            // An omitted argument arrives as null and is replaced by the shared command, so both
            // paths run identical SQL.
            if (cmdtemp == null) cmdtemp = AlveTro.cmdtemp;
            try
            {
                cmdtemp.CommandText = " UPDATE users SET " +
                    " UserString = ?UserString, " +
                    " UserPassword = ?UserPassword, AUserPassword = ?AUserPassword, LastDate = ?LastDate, LastPlace = ?LastPlace, UserPriv = ?UserPriv, UserTen = ?UserTen, DefStore = ?DefStore, DefProject = ?DefProject, DefCurrency = ?DefCurrency, DefResource = ?DefResource, DefMoneyBox = ?DefMoneyBox, DefCheckInBox = ?DefCheckInBox, DefCheckOutBox = ?DefCheckOutBox, DefDiscountInBox = ?DefDiscountInBox, DefDiscountOutBox = ?DefDiscountOutBox, DefBuyBox = ?DefBuyBox, DefSellBox = ?DefSellBox, " +
                    " DefCapitalAcc = ?DefCapitalAcc, DefMExchAcc = ?DefMExchAcc, " +
                    " MinPriceList = ?MinPriceList, theCategoryId = ?theCategoryId, " +
                    " ItemsRoot = ?ItemsRoot, " +
                    " BankAcc = ?BankAcc, " +
                    " isActive = ?isActive " +
                    " WHERE UserId = ?UserId;";
                cmdtemp.Parameters.Clear();
                cmdtemp.Parameters.Add("?UserId", MySqlDbType.VarChar).Value = this.UserId;
                cmdtemp.Parameters.Add("?UserString", MySqlDbType.VarChar).Value = this.UserString;
                cmdtemp.Parameters.Add("?UserPassword", MySqlDbType.VarChar).Value = this.UserPassword;
                cmdtemp.Parameters.Add("?AUserPassword", MySqlDbType.VarChar).Value = this.AUserPassword;
                cmdtemp.Parameters.Add("?LastDate", MySqlDbType.DateTime).Value = this.LastDate;
                cmdtemp.Parameters.Add("?LastPlace", MySqlDbType.VarChar).Value = this.LastPlace;
                cmdtemp.Parameters.Add("?UserPriv", MySqlDbType.VarChar).Value = this.UserPriv;
                cmdtemp.Parameters.Add("?UserTen", MySqlDbType.VarChar).Value = this.UserTen;
                cmdtemp.Parameters.Add("?DefStore", MySqlDbType.VarChar).Value = this.DefStore;
                cmdtemp.Parameters.Add("?DefProject", MySqlDbType.VarChar).Value = this.DefProject;
                cmdtemp.Parameters.Add("?DefCurrency", MySqlDbType.VarChar).Value = this.DefCurrency;
                cmdtemp.Parameters.Add("?DefResource", MySqlDbType.VarChar).Value = this.DefResource;
                cmdtemp.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = this.DefMoneyBox;
                cmdtemp.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = this.DefCheckInBox;
                cmdtemp.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = this.DefCheckOutBox;
                cmdtemp.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = this.DefDiscountInBox;
                cmdtemp.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = this.DefDiscountOutBox;
                cmdtemp.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = this.DefBuyBox;
                cmdtemp.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = this.DefSellBox;
                cmdtemp.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = this.DefCapitalAcc;
                cmdtemp.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = this.DefMExchAcc;
                cmdtemp.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = this.MinPriceList;
                cmdtemp.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = this.BankAcc;
                cmdtemp.Parameters.Add("?theCategoryId", MySqlDbType.Int64).Value = this.theCategoryId;
                cmdtemp.Parameters.Add("?ItemsRoot", MySqlDbType.VarChar).Value = this.ItemsRoot;
                cmdtemp.Parameters.Add("?isActive", MySqlDbType.String).Value = this.isActive;
                // Updating an id that matches no row still succeeds, because ExecuteNonQuery just
                // affects zero rows and true is returned.
                cmdtemp.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Replaces this object's current value in each default-account column with AccountID. Each
        /// UPDATE matches by the old value, not by UserId, so every user row sharing that value
        /// changes too. Example: DefMoneyBox "12" and AccountID "30" turn every row with
        /// DefMoneyBox '12' into '30', and this object's DefMoneyBox becomes "30". The columns run
        /// in a fixed sequence, and a failure partway leaves earlier columns already changed in
        /// both the table and the object, then returns false.
        /// </summary>
        public bool UpdateAccountId(string AccountID)
        {
            try
            {
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?AccountID", MySqlDbType.VarChar).Value = AccountID;
                // One parameter object is kept and only its Value changes before each statement.
                // ?AccountID stays bound throughout, so Parameters is cleared just once.
                MySqlParameter oldId = AlveTro.cmdtemp.Parameters.Add("?OldID", MySqlDbType.VarChar);
                oldId.Value = this.DefMoneyBox;
                // Parameters are independent of CommandText, so they can be bound before the text
                // is set.
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefMoneyBox = ?AccountID WHERE DefMoneyBox = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                // The field is overwritten only after its statement ran, because the next
                // statement's old value is read from the following field, not this one.
                this.DefMoneyBox = AccountID;
                oldId.Value = this.DefCheckInBox;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefCheckInBox = ?AccountID WHERE DefCheckInBox = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefCheckInBox = AccountID;
                oldId.Value = this.DefCheckOutBox;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefCheckOutBox = ?AccountID WHERE DefCheckOutBox = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefCheckOutBox = AccountID;
                oldId.Value = this.DefDiscountInBox;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefDiscountInBox = ?AccountID WHERE DefDiscountInBox = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefDiscountInBox = AccountID;
                oldId.Value = this.DefDiscountOutBox;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefDiscountOutBox = ?AccountID WHERE DefDiscountOutBox = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefDiscountOutBox = AccountID;
                oldId.Value = this.DefBuyBox;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefBuyBox = ?AccountID WHERE DefBuyBox = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefBuyBox = AccountID;
                oldId.Value = this.DefSellBox;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefSellBox = ?AccountID WHERE DefSellBox = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefSellBox = AccountID;
                oldId.Value = this.DefCapitalAcc;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefCapitalAcc = ?AccountID WHERE DefCapitalAcc = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefCapitalAcc = AccountID;
                oldId.Value = this.DefMExchAcc;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefMExchAcc = ?AccountID WHERE DefMExchAcc = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.DefMExchAcc = AccountID;
                // MinPriceList goes through the same replacement as the account columns, so it too
                // receives AccountID wherever it held this object's old value.
                oldId.Value = this.MinPriceList;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET MinPriceList = ?AccountID WHERE MinPriceList = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.MinPriceList = AccountID;
                oldId.Value = this.BankAcc;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET BankAcc = ?AccountID WHERE BankAcc = ?OldID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                this.BankAcc = AccountID;
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Copies this object's default boxes, accounts, MinPriceList and BankAcc into every row of
        /// users. There is no WHERE clause, so all users end up with the same values. Store,
        /// project, currency and resource defaults are not touched.
        /// </summary>
        public bool updateAll()
        {
            try
            {
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefMoneyBox = ?DefMoneyBox, DefCheckInBox = ?DefCheckInBox, DefCheckOutBox = ?DefCheckOutBox, DefDiscountInBox = ?DefDiscountInBox, DefDiscountOutBox = ?DefDiscountOutBox, DefBuyBox = ?DefBuyBox, DefSellBox = ?DefSellBox, DefCapitalAcc = ?DefCapitalAcc, DefMExchAcc = ?DefMExchAcc, MinPriceList = ?MinPriceList,BankAcc = ?BankAcc ";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?DefMoneyBox", MySqlDbType.VarChar).Value = this.DefMoneyBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCheckInBox", MySqlDbType.VarChar).Value = this.DefCheckInBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCheckOutBox", MySqlDbType.VarChar).Value = this.DefCheckOutBox;
                AlveTro.cmdtemp.Parameters.Add("?DefDiscountInBox", MySqlDbType.VarChar).Value = this.DefDiscountInBox;
                AlveTro.cmdtemp.Parameters.Add("?DefDiscountOutBox", MySqlDbType.VarChar).Value = this.DefDiscountOutBox;
                AlveTro.cmdtemp.Parameters.Add("?DefBuyBox", MySqlDbType.VarChar).Value = this.DefBuyBox;
                AlveTro.cmdtemp.Parameters.Add("?DefSellBox", MySqlDbType.VarChar).Value = this.DefSellBox;
                AlveTro.cmdtemp.Parameters.Add("?DefCapitalAcc", MySqlDbType.VarChar).Value = this.DefCapitalAcc;
                AlveTro.cmdtemp.Parameters.Add("?DefMExchAcc", MySqlDbType.VarChar).Value = this.DefMExchAcc;
                AlveTro.cmdtemp.Parameters.Add("?MinPriceList", MySqlDbType.VarChar).Value = this.MinPriceList;
                AlveTro.cmdtemp.Parameters.Add("?BankAcc", MySqlDbType.VarChar).Value = this.BankAcc;
                AlveTro.cmdtemp.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Soft delete: the row stays, with isActive set to 'N', so AllUsers and GetUsersForLogin
        /// stop returning it. retreiveUser and the lookups by id still find it. DeleteAll is the
        /// method that removes rows.
        /// </summary>
        public bool delete()
        {
            try
            {
                AlveTro.cmdtemp.CommandText = " UPDATE users SET " +
                    " isActive = 'N' " +
                    " WHERE UserId = ?UserId;";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?UserId", MySqlDbType.Int32).Value = this.UserId;
                // The statement hard-codes 'N', so the bound ?isActive value does not reach the
                // row.
                AlveTro.cmdtemp.Parameters.Add("?isActive", MySqlDbType.VarChar).Value = this.isActive;
                AlveTro.cmdtemp.ExecuteNonQuery();
                // The in-memory flag changes only after the UPDATE ran, so on failure the object
                // still reads 'Y'.
                this.isActive = 'N';
                return true;
            }
            catch (MySqlException ex)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns every active user as a fully filled Users object. When all is true, a
        /// pseudo-user with id 0 and a fixed label is placed first, for pickers that need an "every
        /// user" choice. Any failure while executing or reading is swallowed, so the caller gets
        /// the rows read so far, or an empty list.
        /// </summary>
        public static List<Users> AllUsers(bool all = false)
        {
            List<Users> users = new List<Users>();
            MySqlDataReader Reader = null;
            try
            {
                AlveTro.cmdtemp.CommandText = "SELECT * FROM users WHERE isActive = 'Y';";
                Reader = AlveTro.cmdtemp.ExecuteReader();
                // The pseudo-user is added after ExecuteReader succeeded, so a failed query
                // returns an empty list even when all is true. Its other fields keep the
                // constructor's defaults.
                if (all)
                {
                    Users user = new Users();
                    user.UserId = 0;
                    user.UserString = "الكل";
                    users.Add(user);
                }
                while (Reader.Read())
                {
                    Users usr = new Users();
                    usr.isActive = 'Y';
                    usr.UserId = Reader.GetInt32(Reader.GetOrdinal("UserId"));
                    // The `as String` casts turn a NULL column (DBNull) into null instead of
                    // throwing.
                    usr.UserString = Reader["UserString"] as String;
                    usr.UserPassword = Reader["UserPassword"] as String;
                    usr.AUserPassword = Reader["AUserPassword"] as String;
                    // A NULL or unreadable LastDate is skipped, leaving the constructor's
                    // 2000-01-01, rather than ending the whole list.
                    try { usr.LastDate = Reader.GetDateTime(Reader.GetOrdinal("LastDate")); } catch { }
                    // GetInt32 throws on a NULL theCategoryId, and the outer catch then ends the
                    // loop, dropping this and every later row.
                    usr.theCategoryId = Reader.GetInt32(Reader.GetOrdinal("theCategoryId"));
                    usr.LastPlace = Reader["LastPlace"] as String;
                    usr.UserPriv = Reader["UserPriv"] as String;
                    usr.UserTen = Reader["UserTen"] as String;
                    usr.DefStore = Reader["DefStore"] as String;
                    usr.DefProject = Reader["DefProject"] as String;
                    usr.DefCurrency = Reader["DefCurrency"] as String;
                    usr.DefResource = Reader["DefResource"] as String;
                    usr.DefMoneyBox = Reader["DefMoneyBox"] as String;
                    usr.DefCheckInBox = Reader["DefCheckInBox"] as String;
                    usr.DefCheckOutBox = Reader["DefCheckOutBox"] as String;
                    usr.DefDiscountInBox = Reader["DefDiscountInBox"] as String;
                    usr.DefDiscountOutBox = Reader["DefDiscountOutBox"] as String;
                    usr.DefBuyBox = Reader["DefBuyBox"] as String;
                    usr.DefSellBox = Reader["DefSellBox"] as String;
                    usr.DefCapitalAcc = Reader["DefCapitalAcc"] as String;
                    usr.DefMExchAcc = Reader["DefMExchAcc"] as String;
                    usr.MinPriceList = Reader["MinPriceList"] as String;
                    usr.BankAcc = Reader["BankAcc"] as String;
                    usr.ItemsRoot = Reader["ItemsRoot"] as String;
                    users.Add(usr);
                }
            }
            catch { }
            finally
            {
                // The reader is closed in finally because the shared command's connection cannot
                // run the next query while it stays open.
                if (Reader != null)
                    Reader.Close();
            }
            return users;
        }
        /// <summary>
        /// Loads one row into this object and returns true when one is found. ID_USER is matched
        /// against both UserId and UserString through the same string parameter, so either an id
        /// like "5" or a login name works. With LIMIT 1, only one matching row is loaded. Inactive
        /// users are found too.
        /// </summary>
        public bool retreiveUser(string ID_USER, MySqlCommand cmdtemp = null)
        {
            if (cmdtemp == null) cmdtemp = AlveTro.cmdtemp;
            cmdtemp.CommandText = "Select * FROM users" +
                " WHERE UserId = ?ID_USER OR UserString = ?ID_USER LIMIT 1;";
            cmdtemp.Parameters.Clear();
            cmdtemp.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            // ExecuteReader sits outside the try, so a failing query throws to the caller instead
            // of returning false.
            MySqlDataReader reader = cmdtemp.ExecuteReader();
            try
            {
                if (reader.Read())
                {
                    // If FillAccountValues throws (for example on a NULL LastDate), the catch
                    // turns it into false. Fields assigned before the failing column keep their
                    // new values.
                    FillAccountValues(this, reader);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                reader.Close();
            }
            return false;
        }
        /// <summary>
        /// Returns the login name for an id or name, using the same either-column match as
        /// retreiveUser. Returns "" when nothing matches or the read fails.
        /// </summary>
        public static string retriveUserString(string ID_USER)
        {
            AlveTro.cmdtemp.CommandText = "Select UserString FROM users" +
                " WHERE UserId = ?ID_USER OR UserString = ?ID_USER LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            MySqlDataReader reader = AlveTro.cmdtemp.ExecuteReader();
            string userString = "";
            try
            {
                if (reader.Read())
                {
                    userString = reader.GetString(0);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                reader.Close();
            }
            return userString;
        }
        /// <summary>
        /// Looks up by UserId only and returns the stored DefDiscountInBox text, or "" when no row
        /// matches. A NULL column makes GetString throw, which the catch also turns into "".
        /// </summary>
        public static string retriveDefDiscountInBox(string ID_USER)
        {
            AlveTro.cmdtemp.CommandText = "Select DefDiscountInBox FROM users" +
                " WHERE UserId = ?ID_USER  LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            MySqlDataReader reader = AlveTro.cmdtemp.ExecuteReader();
            string DefDiscountInBox = "";
            try
            {
                if (reader.Read())
                {
                    DefDiscountInBox = reader.GetString(0);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                reader.Close();
            }
            return DefDiscountInBox;
        }
        /// <summary>
        /// Same pattern as retriveDefDiscountInBox but for DefMoneyBox. The local keeps the
        /// discount name, yet it holds the money-box value that is returned.
        /// </summary>
        public static string retriveDefMoneyBox(string ID_USER)
        {
            AlveTro.cmdtemp.CommandText = "Select DefMoneyBox FROM users" +
                " WHERE UserId = ?ID_USER  LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            MySqlDataReader reader = AlveTro.cmdtemp.ExecuteReader();
            string DefDiscountInBox = "";
            try
            {
                if (reader.Read())
                {
                    DefDiscountInBox = reader.GetString(0);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                reader.Close();
            }
            return DefDiscountInBox;
        }
        /// <summary>
        /// Unlike its sibling lookups, ExecuteReader sits inside the try, so query errors are
        /// swallowed as well.
        /// </summary>
        public static string retriveLastPlace(string ID_USER)
        {
            MySqlDataReader mySqlReaderTemp = null;
            AlveTro.cmdtemp.CommandText = "Select lastplace FROM users" +
                " WHERE UserId = ?ID_USER  LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.Add("?ID_USER", MySqlDbType.VarChar).Value = ID_USER;
            try
            {
                mySqlReaderTemp = AlveTro.cmdtemp.ExecuteReader();
                if (mySqlReaderTemp.Read()) return mySqlReaderTemp.GetString(0);
            }
            catch { }
            finally
            {
                if (mySqlReaderTemp != null) mySqlReaderTemp.Close();
            }
            // Falls back to "-", the same placeholder the constructor gives LastPlace, whether
            // there is no row, the value is NULL or an error occurred.
            return "-";
        }
        /// <summary>
        /// Returns the id of the first row whose UserString equals the argument, as text, or ""
        /// when none matches. Name comparison follows the column's collation.
        /// </summary>
        public static string retriveUserId(string USERString)
        {
            AlveTro.cmdtemp.CommandText = "Select UserId FROM users" +
                " WHERE UserString = ?USERString LIMIT 1;";
            AlveTro.cmdtemp.Parameters.Clear();
            AlveTro.cmdtemp.Parameters.Add("?USERString", MySqlDbType.VarChar).Value = USERString;
            MySqlDataReader reader = AlveTro.cmdtemp.ExecuteReader();
            string userString = "";
            try
            {
                if (reader.Read())
                {
                    userString = reader.GetString(0);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                reader.Close();
            }
            return userString;
        }
        /// <summary>
        /// Copies one reader row into usr, assigning columns in a fixed order. String columns
        /// tolerate NULL through `as String`. The GetInt32, GetInt64, GetDateTime and GetChar reads
        /// throw on NULL, and the exception ends the copy with earlier fields already set.
        /// </summary>
        private static void FillAccountValues(Users usr, MySqlDataReader Reader)
        {
            usr.UserId = Reader.GetInt32(Reader.GetOrdinal("UserId"));
            usr.theCategoryId = Reader.GetInt64(Reader.GetOrdinal("theCategoryId"));
            usr.UserString = Reader["UserString"] as String;
            usr.UserPassword = Reader["UserPassword"] as String;
            usr.AUserPassword = Reader["AUserPassword"] as String;
            usr.LastDate = Reader.GetDateTime(Reader.GetOrdinal("LastDate"));
            usr.LastPlace = Reader["LastPlace"] as String;
            usr.UserPriv = Reader["UserPriv"] as String;
            usr.UserTen = Reader["UserTen"] as String;
            usr.DefStore = Reader["DefStore"] as String;
            usr.DefProject = Reader["DefProject"] as String;
            usr.DefCurrency = Reader["DefCurrency"] as String;
            usr.DefResource = Reader["DefResource"] as String;
            usr.DefMoneyBox = Reader["DefMoneyBox"] as String;
            usr.DefCheckInBox = Reader["DefCheckInBox"] as String;
            usr.DefCheckOutBox = Reader["DefCheckOutBox"] as String;
            usr.DefDiscountInBox = Reader["DefDiscountInBox"] as String;
            usr.DefDiscountOutBox = Reader["DefDiscountOutBox"] as String;
            usr.DefBuyBox = Reader["DefBuyBox"] as String;
            usr.DefSellBox = Reader["DefSellBox"] as String;
            usr.DefCapitalAcc = Reader["DefCapitalAcc"] as String;
            usr.DefMExchAcc = Reader["DefMExchAcc"] as String;
            usr.MinPriceList = Reader["MinPriceList"] as String;
            usr.BankAcc = Reader["BankAcc"] as String;
            usr.ItemsRoot = Reader["ItemsRoot"] as String;
            // GetChar takes the column's first character, so a 'Y' or 'N' value maps straight onto
            // the char property.
            usr.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
        }
        /// <summary>
        /// Reports whether any user row names AccountID in one of eight default columns.
        /// DefCapitalAcc, DefMExchAcc and MinPriceList are not among them, although UpdateAccountId
        /// rewrites those too. Errors and an empty result both yield false.
        /// </summary>
        public bool CheckExist(string AccountID)
        {
            try
            {
                // EXISTS always yields exactly one row holding 0 or 1, aliased RESULT, so only the
                // first column of that row is read.
                AlveTro.cmdtemp.CommandText = "SELECT EXISTS(SELECT 1 FROM users WHERE DefMoneyBox = ?AccountID || DefCheckInBox = ?AccountID || DefCheckOutBox = ?AccountID || DefDiscountInBox = ?AccountID || DefDiscountOutBox = ?AccountID || DefBuyBox = ?AccountID || DefSellBox = ?AccountID || BankAcc = ?AccountID ) AS 'RESULT'";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?AccountID", MySqlDbType.VarChar).Value = AccountID;
                MySqlDataReader rdr = AlveTro.cmdtemp.ExecuteReader();
                if (rdr.HasRows)
                {
                    rdr.Read();
                    int exists = rdr.GetInt32(0);
                    rdr.Close();
                    if (exists == 1) return true;
                    else return false;
                }
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        /// <summary>
        /// These accessors are the only way to reach the two private fields. No validation or
        /// persistence is attached.
        /// </summary>
        public void SetRepPasswd(string RepPasswd) { this.RepPasswd = RepPasswd; }
        public string GetRepPasswd() { return this.RepPasswd; }
        public void SetCopyUserId(string CopyUserId) { this.CopyUserId = CopyUserId; }
        public string GetCopyUserId() { return this.CopyUserId; }
        /// <summary>
        /// Returns true when a row has exactly this object's UserString and UserPassword. The SQL
        /// filter finds a candidate, and the C# Equals re-check is ordinal and case-sensitive, so a
        /// row matched only because the collation ignores case is rejected. Example: stored "Ali"
        /// and typed "ali" may match in SQL, but "Ali".Equals("ali") is false, so the result is
        /// false.
        /// </summary>
        public bool validate()
        {
            MySqlDataReader mySqlReaderTemp = null;
            try
            {
                AlveTro.cmdtemp.CommandText = "SELECT UserString,UserPassword FROM users" +
                    " WHERE UserString = ?User AND UserPassword = ?Pass LIMIT 1;";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?User", MySqlDbType.VarChar).Value = UserString;
                AlveTro.cmdtemp.Parameters.Add("?Pass", MySqlDbType.VarChar).Value = UserPassword;
                mySqlReaderTemp = AlveTro.cmdtemp.ExecuteReader();
                if (mySqlReaderTemp.Read())
                {
                    String User = mySqlReaderTemp.GetString(0);
                    String Pass = mySqlReaderTemp.GetString(1);
                    // The reader is closed before returning so the shared command is free for the
                    // caller's next query. The no-row path closes it further down instead.
                    mySqlReaderTemp.Close();
                    if (User.Equals(UserString) && Pass.Equals(UserPassword)) return true;
                    else return false;
                }
            }
            catch (MySqlException ex)
            {
            }
            // Reached when no row matched or a MySqlException occurred, and closes whatever reader
            // was opened.
            if (mySqlReaderTemp != null) mySqlReaderTemp.Close();
            return false;
        }
        /// <summary>
        /// Static counterpart of validate that checks the given name against AUserPassword rather
        /// than UserPassword, with the same SQL match followed by an exact C# comparison.
        /// </summary>
        public static bool Validate1(string user, string psswd)
        {
            MySqlDataReader mySqlReaderTemp = null;
            try
            {
                AlveTro.cmdtemp.CommandText = "SELECT UserString,AUserPassword FROM users" +
                    " WHERE UserString = ?User AND AUserPassword = ?Pass LIMIT 1;";
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?User", MySqlDbType.VarChar).Value = user;
                AlveTro.cmdtemp.Parameters.Add("?Pass", MySqlDbType.VarChar).Value = psswd;
                mySqlReaderTemp = AlveTro.cmdtemp.ExecuteReader();
                if (mySqlReaderTemp.Read())
                {
                    String User = mySqlReaderTemp.GetString(0);
                    String Pass = mySqlReaderTemp.GetString(1);
                    mySqlReaderTemp.Close();
                    if (User.Equals(user) && Pass.Equals(psswd)) return true;
                    else return false;
                }
            }
            catch (MySqlException ex)
            {
            }
            if (mySqlReaderTemp != null) mySqlReaderTemp.Close();
            return false;
        }
        /// <summary>
        /// Lists active users as (id, name) pairs, for example for a login picker. There is no
        /// catch, so a query error reaches the caller after finally closes the reader.
        /// </summary>
        public static List<KeyValuePair<int, string>> GetUsersForLogin()
        {
            List<KeyValuePair<int, string>> users = new List<KeyValuePair<int, string>>();
            // ifnull turns a NULL name into "" so GetString on column 1 never meets a NULL.
            AlveTro.cmdtemp.CommandText = "Select userid,ifnull(userstring,'') from users where isactive ='Y' ;";
            MySqlDataReader reader = null;
            try
            {
                reader = AlveTro.cmdtemp.ExecuteReader();
                int id = 0;
                string stringid = "";
                while (reader.Read())
                {
                    id = 0;
                    stringid = "";
                    id = reader.GetInt32(0);
                    stringid = reader.GetString(1);
                    users.Add(new KeyValuePair<int, string>(id, stringid));
                }
            }
            finally
            {
                if (reader != null) reader.Close();
            }
            return users;
        }
        /// <summary>
        /// Returns one column's values for every user row, active or not, in the table's natural
        /// order. str names the column and defaults to UserString.
        /// </summary>
        public static List<string> AllUserString(string str = "UserString")
        {
            List<string> list = new List<string>();
            // The name is wrapped in backticks with any backtick doubled, so it stays one quoted
            // identifier. Example: a`b becomes `a``b`. A NULL value in the chosen column makes
            // GetString throw.
            AlveTro.cmdtemp.CommandText = "Select `" + str.Replace("`", "``") + "` FROM  users";
            MySqlDataReader rdr = AlveTro.cmdtemp.ExecuteReader();
            while (rdr.Read())
            {
                list.Add(rdr.GetString(0));
            }
            rdr.Close();
            return list;
        }
        /// <summary>
        /// Maps each default store id to a user whose DefStore holds it. Rows arrive ordered by
        /// userid and only the first occurrence of a store is kept, so each store maps to its
        /// lowest user id.
        /// </summary>
        public static Dictionary<long, int> AllStoresUsersDictionary()
        {
            Dictionary<long, int> Labels = new Dictionary<long, int>();
            MySqlDataReader reader = null;
            AlveTro.cmdtemp.CommandText = "Select defstore,userid FROM users ORDER BY userid;";
            try
            {
                reader = AlveTro.cmdtemp.ExecuteReader();
                while (reader.Read())
                {
                    // Example: rows (store 5, user 2) and (store 5, user 7) give 5 -> 2, and the
                    // second row is skipped instead of throwing on a duplicate key.
                    if (!Labels.ContainsKey(reader.GetInt64(0))) Labels.Add(reader.GetInt64(0), reader.GetInt32(1));
                }
            }
            finally
            {
                if (reader != null) reader.Close();
            }
            return Labels;
        }
        /// <summary>
        /// Repairs every table in the schema named LogStr, using the command passed in. The first
        /// query builds one REPAIR TABLE statement per table, and the joined text then runs as a
        /// single batch. Any failure is swallowed, so the caller cannot tell whether the repair
        /// ran.
        /// </summary>
        public static void RepairTables(string LogStr, MySqlCommand cmd)
        {
            try
            {
                MySqlDataReader reader;
                string repairStatements = "";
                cmd.CommandText = " SELECT CONCAT('REPAIR TABLE ', table_name, ';') " +
                    " FROM INFORMATION_SCHEMA.TABLES WHERE table_schema = ?LogStr;";
                cmd.Parameters.Clear();
                cmd.Parameters.Add("?LogStr", MySqlDbType.VarChar).Value = LogStr;
                reader = cmd.ExecuteReader();
                // The statements are concatenated without separators beyond their own semicolons.
                // Example: tables a and b give "REPAIR TABLE a;REPAIR TABLE b;".
                while (reader.Read()) { repairStatements += reader.GetString(0); }
                // The reader must be closed before the same command executes the batch.
                reader.Close();
                cmd.CommandText = repairStatements;
                cmd.ExecuteNonQuery();
            }
            catch { }
        }
        /// <summary>
        /// Removes every row from users, unlike delete, which only flags a row inactive. Returns
        /// false on a database error.
        /// </summary>
        public static bool DeleteAll()
        {
            try
            {
                AlveTro.cmdtemp.CommandText = "DELETE FROM users;";
                AlveTro.cmdtemp.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Replaces oldAccountID with newAccountID in every user default-account column and in
        /// stores.defaccount, across all rows. Nothing depends on a loaded user. Both parameters
        /// are bound once and serve every statement, because Parameters is not cleared between
        /// them. A failure partway leaves the earlier columns already rewritten and returns false.
        /// </summary>
        public static bool staticUpdateDefaultAccount(string newAccountID, string oldAccountID)
        {
            try
            {
                AlveTro.cmdtemp.Parameters.Clear();
                AlveTro.cmdtemp.Parameters.Add("?newAccountID", MySqlDbType.VarChar).Value = newAccountID;
                AlveTro.cmdtemp.Parameters.Add("?oldAccountID", MySqlDbType.VarChar).Value = oldAccountID;
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefMoneyBox = ?newAccountID WHERE DefMoneyBox = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefCheckInBox = ?newAccountID WHERE DefCheckInBox = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefCheckOutBox = ?newAccountID WHERE DefCheckOutBox = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefDiscountInBox = ?newAccountID WHERE DefDiscountInBox = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefDiscountOutBox = ?newAccountID WHERE DefDiscountOutBox = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefBuyBox = ?newAccountID WHERE DefBuyBox = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefSellBox = ?newAccountID WHERE DefSellBox = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefCapitalAcc = ?newAccountID WHERE DefCapitalAcc = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET DefMExchAcc = ?newAccountID WHERE DefMExchAcc = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET MinPriceList = ?newAccountID WHERE MinPriceList = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                AlveTro.cmdtemp.CommandText = "UPDATE users SET BankAcc = ?newAccountID WHERE BankAcc = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();
                // The stores table is rewritten in the same pass, so a store's default account
                // follows the same id change as the users' defaults.
                AlveTro.cmdtemp.CommandText = "UPDATE stores SET defaccount = ?newAccountID WHERE defaccount = ?oldAccountID ";
                AlveTro.cmdtemp.ExecuteNonQuery();

                return true;
            }
            catch (MySqlException ex)
            {
            }
            return false;
        }
        /// <summary>
        /// Builds one JSON text per user row, keyed by UserId as text, skipping rows whose
        /// lastplace equals key repeated three times. In every emitted object, LastPlace is
        /// replaced by that same tripled key. Example: key "ab" skips rows with lastplace "ababab"
        /// and writes "LastPlace":"ababab".
        /// </summary>
        public static Dictionary<string, string> GetUsers(string key, MySqlCommand cmd = null)
        {
            if (cmd == null) cmd = AlveTro.cmdtemp;
            Dictionary<string, string> jsonString = new Dictionary<string, string>();
            // SELECT * is read by position below, so the column order of users must match ordinals
            // 0 to 25, with LastPlace at 5.
            cmd.CommandText = "SELECT * from users WHERE lastplace != ?LastPlaceKey Order BY userid;";
            cmd.Parameters.Clear();
            cmd.Parameters.Add("?LastPlaceKey", MySqlDbType.VarChar).Value = key + key + key;
            MySqlDataReader reader = null;
            string jsonObj = "";
            int pos = 0;
            try
            {
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // Values are inserted between quotes as read, without escaping. Every column
                    // except LastDate is read with GetString, so a NULL in any of them throws and
                    // ends the loop.
                    jsonObj =
"{\"UserId\":" + reader.GetString(0)
+ ",\"UserString\":\"" + reader.GetString(1)
+ "\",\"UserPassword\":\"" + reader.GetString(2)
+ "\",\"AUserPassword\":\"" + reader.GetString(3)
+ "\",\"LastDate\":\"" + reader.GetDateTime(4).ToString("yyyy-MM-dd HH:mm:ss")
+ "\",\"LastPlace\":\"" + key+key+key
+ "\",\"UserPriv\":\"" + reader.GetString(6)
+ "\",\"UserTen\":\"" + reader.GetString(7)
+ "\",\"DefStore\":\"" + reader.GetString(8)
+ "\",\"DefProject\":\"" + reader.GetString(9)
+ "\",\"DefCurrency\":\"" + reader.GetString(10)
+ "\",\"DefResource\":\"" + reader.GetString(11)
+ "\",\"DefMoneyBox\":\"" + reader.GetString(12)
+ "\",\"DefCheckInBox\":\"" + reader.GetString(13)
+ "\",\"DefCheckOutBox\":\"" + reader.GetString(14)
+ "\",\"DefDiscountInBox\":\"" + reader.GetString(15)
+ "\",\"DefDiscountOutBox\":\"" + reader.GetString(16)
+ "\",\"DefBuyBox\":\"" + reader.GetString(17)
+ "\",\"DefSellBox\":\"" + reader.GetString(18)
+ "\",\"DefCapitalAcc\":\"" + reader.GetString(19)
+ "\",\"DefMExchAcc\":\"" + reader.GetString(20)
+ "\",\"MinPriceList\":\"" + reader.GetString(21)
+ "\",\"BankAcc\":\"" + reader.GetString(22)
+ "\",\"theCategoryID\":\"" + reader.GetString(23)
+ "\",\"ItemsRoot\":\"" + reader.GetString(24)
+ "\",\"isActive\":\"" + reader.GetString(25)
                + "\"}";
                    // The catch ends the loop on the first failing row, so the caller receives
                    // only the users read before it. A repeated UserId would make Add throw in the
                    // same way.
                    jsonString.Add(reader.GetString(0), jsonObj);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (reader != null) reader.Close();
            }
            return jsonString;
        }
    }
}
