/*
 * Manages rows of the category_user table, each linking one user to one privileges category,
 * through the shared command MySQLClass.cmd1. insert fills Category_UserId with the
 * server-assigned key, and update and retrieve look rows up by that key. delete and
 * retrieveViaUser instead work from the user and category values. retrieve and retrieveViaUser
 * read columns by position in the order Category_UserId, UserId, PrivilegesCategoryID, while the
 * list method reads them by name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using SelveLor.Welcome;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    class Category_User
    {
        public long Category_UserId { set; get; }
        public long PrivilegesCategoryID { set; get; }
        public long UserId { set; get; }

        public Category_User() {}

    
    /// <summary>
    /// Category_UserId is passed as null so the server assigns it, and the appended LAST_INSERT_ID
    /// makes ExecuteScalar return that key. For example, if the server assigns 12, Category_UserId
    /// becomes 12. It returns false only on a MySqlException.
    /// </summary>
    public bool insert()
    {
        try
        {
            MySQLClass.cmd1.CommandText =
            "INSERT INTO category_user (Category_UserId,UserId ,PrivilegesCategoryID) VALUES (" +
            "null,'" + this.UserId.ToString() + "', '" + this.PrivilegesCategoryID.ToString() + "');";

            MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
            this.Category_UserId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());

            return true;
        }
        catch (MySqlException e)
        {
            return false;
        }
    }

    /// <summary>
    /// Rewrites all three columns of the row keyed by Category_UserId, so the key must already be
    /// set, as insert or retrieve leave it.
    /// </summary>
    public bool update()
    {
        try
        {
            MySQLClass.cmd1.CommandText =
                "UPDATE category_user SET " +
                "Category_UserId = '" + this.Category_UserId.ToString() + "', " +
                "UserId = '" + this.UserId.ToString() + "', " +
                "PrivilegesCategoryID = '" + this.PrivilegesCategoryID.ToString() +
                "' WHERE Category_UserId = " + this.Category_UserId.ToString() + ";";

            MySQLClass.cmd1.ExecuteNonQuery();
            return true;

        }
        catch (MySqlException e)
        {
            return false;
        }
    }


    /// <summary>
    /// Matches on the user and category pair rather than on Category_UserId, so every row with that
    /// pair is removed, duplicates included.
    /// </summary>
    public bool delete()
    {
        try
        {
            MySQLClass.cmd1.CommandText = "DELETE FROM category_user " +
            " WHERE PrivilegesCategoryID = '" + this.PrivilegesCategoryID.ToString() +
            "' AND UserId = '" + this.UserId.ToString() + "';";

            MySQLClass.cmd1.ExecuteNonQuery();
            return true;
        }
        catch
        {
            return false;
        }
        }
    /// <summary>
    /// Returns every link for the given category, or an empty list when none match. Parameters are
    /// cleared right after ExecuteReader, which is already running the query, so cmd1 is left clean
    /// while rows are read.
    /// </summary>
    public static List<Category_User> retrieveCategory_UserList(string dumCatId)
    {
        List<Category_User> userCategoryList = new List<Category_User>();
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.CommandText = "SELECT * FROM  category_user Where @dumCatId = PrivilegesCategoryID;";
        MySQLClass.cmd1.Parameters.AddWithValue("@dumCatId", dumCatId ?? "");
        MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
        MySQLClass.cmd1.Parameters.Clear();

        while (dr.Read())
        {
            Category_User userCategory = new Category_User();

            userCategory.Category_UserId = dr.GetInt64(dr.GetOrdinal("Category_UserId"));
            userCategory.PrivilegesCategoryID = dr.GetInt64(dr.GetOrdinal("PrivilegesCategoryID"));
            userCategory.UserId = dr.GetInt64(dr.GetOrdinal("UserId"));

            userCategoryList.Add(userCategory);
        }
        dr.Close();
        return userCategoryList;
    }

    /// <summary>
    /// Because of LIMIT 1 with no ORDER BY, a user linked to several categories yields just one of
    /// those links, and which one is not fixed. It returns false when the user has no link.
    /// </summary>
    public bool retrieveViaUser(string usrId)
    {
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.CommandText = "SELECT * FROM  category_user WHERE UserId = @usrId LIMIT 1;";
        MySQLClass.cmd1.Parameters.AddWithValue("@usrId", usrId ?? "");
        MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
        MySQLClass.cmd1.Parameters.Clear();

        try
        {
            if (dr.Read())
            {
                int x = 0;
                this.Category_UserId = dr.GetInt64(x++);
                this.UserId = dr.GetInt64(x++);
                this.PrivilegesCategoryID = dr.GetInt64(x++);

                dr.Close();
                return true;
            }
            return false;

        }
        catch
        {
            return false;
        }
        finally
        {
            dr.Close();
        }
    }
    /// <summary>
    /// Loads the link whose key equals id. It returns false when none exists or reading fails. The
    /// reader is closed in finally so cmd1 can be reused.
    /// </summary>
    public bool retrieve(long id)
    {
        MySQLClass.cmd1.CommandText = "SELECT * FROM  category_user WHERE Category_UserId = " + id.ToString() + " LIMIT 1;";
        MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();

        try
        {
            if (dr.Read())
            {
                int x = 0;
                this.Category_UserId = dr.GetInt64(x++);
                this.UserId = dr.GetInt64(x++);
                this.PrivilegesCategoryID = dr.GetInt64(x++);

                dr.Close();
                return true;
            }
            return false;

        }
        catch
        {
            return false;
        }
        finally
        {
            dr.Close();
        }


    }
}
}
