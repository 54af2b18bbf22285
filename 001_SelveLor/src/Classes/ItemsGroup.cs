/*
 * Maps rows of the itemsgroup table, one text value per item id, to objects and back. Every method
 * runs its SQL through the command object reached as MySQLClass.cmd1, replacing its text and
 * parameters first, so calls must run one after another rather than overlapping. The readers in
 * RetreiveObj and AllItemsPropValue are closed before returning so the command can be used again.
 */
using SelveLor.Classes.Database;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

namespace SelveLor.Classes
{
  public class ItemsGroup
  {
    #region Properties
    public string theItemId { get; set; }
    public string Value { get; set; }
    #endregion

    public ItemsGroup()
    {
      theItemId = "";
      Value = "";
    }

    /// <summary>
    /// REPLACE removes any row that already has this theItemId and then inserts, so this method
    /// both creates and overwrites. Null properties are sent as empty strings, not NULL.
    /// </summary>
    public void insert()
    {
      try
      {
        MySQLClass.cmd1.CommandText = "REPLACE INTO itemsgroup VALUES (?theItemId, ?Value);";
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Value", Value ?? ""));
        MySQLClass.cmd1.ExecuteNonQuery();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Returns true whenever the statement runs, even if no row has this theItemId; false only when
    /// an exception is thrown.
    /// </summary>
    public bool update()
    {
      try
      {
        MySQLClass.cmd1.CommandText = " UPDATE itemsgroup SET  Value = ?Value  WHERE theItemId = ?theItemId;";
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Value", Value ?? ""));
        MySQLClass.cmd1.ExecuteNonQuery();
        return true;
      }
      catch
      {
      }
      return false;
    }
    
    public static void DeleteAll()
    {
      try
      {
        // TRUNCATE empties the whole table; no parameters are used, so none are cleared.
        MySQLClass.cmd1.CommandText = "TRUNCATE TABLE itemsgroup;";
        MySQLClass.cmd1.ExecuteNonQuery();
      }
      catch
      {
      }
    }
    
    public static void DeleteById(string theItemId)
    {
      try
      {
        MySQLClass.cmd1.CommandText = "DELETE FROM itemsgroup WHERE theItemId = ?theItemId;";
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId ?? ""));
        MySQLClass.cmd1.ExecuteNonQuery();
      }
      catch
      {
      }
    }
    
    /// <summary>
    /// Returns null when no row matches, otherwise the first row read.
    /// </summary>
    public static ItemsGroup RetreiveObj(string itemid)
    {
      ItemsGroup objectitem_ = null;
      MySQLClass.cmd1.CommandText = " SELECT * FROM itemsgroup where theitemid = ?theItemId order by theItemId;";
      MySQLClass.cmd1.Parameters.Clear();
      MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theItemId", itemid ?? ""));
      MySqlDataReader rdr_ = MySQLClass.cmd1.ExecuteReader();
      if (rdr_.Read())
      {
        objectitem_ = new ItemsGroup();
        // Ordinals follow StrQuery's column order: 0 is theItemId, 1 is Value.
        objectitem_.theItemId = rdr_.GetValue<string>(0);
        objectitem_.Value = rdr_.GetValue<string>(1);
      }
      // Closing releases the connection's reader so the next command on cmd1 can run.
      rdr_.Close();
      return objectitem_;
    }
    
    public static List<ItemsGroup> AllItemsPropValue(string itemid)
    {
      List<ItemsGroup> ItemProperties = new List<ItemsGroup>();
      MySQLClass.cmd1.CommandText = " SELECT * FROM itemsgroup order by theItemId;";
      MySqlDataReader rdr_ = MySQLClass.cmd1.ExecuteReader();
      while (rdr_.Read())
      {
        ItemsGroup _objW = new ItemsGroup();
        _objW.theItemId = rdr_.GetValue<string>(0);
        _objW.Value = rdr_.GetValue<string>(1);
        ItemProperties.Add(_objW);        
      }
      rdr_.Close();
      return ItemProperties;
    }
    
    
    /// <summary>
    /// theItemId is the primary key, limited to 30 characters; Value holds up to 400.
    /// </summary>
    public static string StrQuery = "CREATE TABLE IF NOT EXISTS ItemsGroup (" +
    "theItemId VARCHAR(30)," +
    "Value VARCHAR(400)," +
    "PRIMARY KEY(theItemId)) " +
    "ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    
  }
}
