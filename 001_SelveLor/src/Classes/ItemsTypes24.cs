/*
 * Stores item type definitions in the ItemsTypes24 table and reads them back as objects. Each
 * option property is a .NET enum kept in a MySQL ENUM column by its member name: writes format the
 * enum into the SQL text, and GetDetails turns the stored name back with Enum.Parse. Rows are
 * never removed one at a time; delete sets isActive to 'N', and the listing methods skip such rows
 * unless asked to include them. Reads can take their own command, while writes always use the
 * command reached as MySQLClass.cmd1, and each call resets that command's text and parameters.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Itqan2024;
using MySql.Data.MySqlClient;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace SelveLor.Classes
{
  public class ItemsTypes24
  {
    #region Properties
    public string ItemTypeId { get; set; }
    public string ItemTypeString { get; set; }
    public Global.Enums.Digits Quantity { get; set; }
    public Global.Enums.Digits Price { get; set; }
    public Global.Enums.Color Color { get; set; }
    public Global.Enums.Size Size { get; set; }
    public Global.Enums.Notes Note { get; set; }
    public Global.Enums.IDate IDate { get; set;}
    public Global.Enums.Bonus Bonus { get; set; }
    public Global.Enums.Serial Serial { get; set; }
    public Global.Enums.Rent Rent { get; set; }
    public Global.Enums.SubItem SubItem { get; set; }
    public Global.Enums.Dimentions Dimentions { get; set; }
    public int OrderNum { get; set; }
    /// <summary>
    /// Holds 'Y' for active or 'N' for soft-deleted; stored in the one-character IsActive column.
    /// </summary>
    public char isActive { get; set; }
    #endregion

    /// <summary>
    /// These defaults match the column defaults in StrQuery: D1 for both digit fields, None for the
    /// other enums, OrderNum 1, isActive 'Y'.
    /// </summary>
    public ItemsTypes24()
    {
      Quantity = Global.Enums.Digits.D1;
      Price = Global.Enums.Digits.D1;
      Color = Global.Enums.Color.None;
      Size = Global.Enums.Size.None;
      Note = Global.Enums.Notes.None;
      IDate = Global.Enums.IDate.None;
      Bonus = Global.Enums.Bonus.None;
      Serial = Global.Enums.Serial.None;
      Rent = Global.Enums.Rent.None;
      SubItem = Global.Enums.SubItem.None;
      Dimentions = Global.Enums.Dimentions.None;
      OrderNum = 1;
      isActive = 'Y';
    }

    /// <summary>
    /// ItemTypeId is the primary key, so inserting an id that already exists makes MySQL raise a
    /// MySqlException and the method returns false.
    /// </summary>
    public bool insert()
    {
      try
      {
        // Each enum is written as its member name in quotes, so a Quantity of D1 becomes 'D1',
        // which the ENUM column accepts. Only the two strings travel as parameters; OrderNum is
        // quoted too and MySQL converts it for the INT column.
        MySQLClass.cmd1.CommandText = " INSERT INTO ItemsTypes24 (ItemTypeId,ItemTypeString,Quantity,Price,Color,Size,Note,IDate,Bonus,Serial,Rent,SubItem,Dimention,OrderNum,isActive) VALUES (?ItemTypeId, ?ItemTypeString," + string.Format(" '{0}',", this.Quantity) + string.Format(" '{0}',", this.Price) + string.Format(" '{0}',", this.Color) + string.Format(" '{0}',", this.Size) + string.Format(" '{0}',", this.Note) + string.Format(" '{0}',", this.IDate) + string.Format(" '{0}',", this.Bonus) + string.Format(" '{0}',", this.Serial) + string.Format(" '{0}',", this.Rent) + string.Format(" '{0}',", this.SubItem) + string.Format(" '{0}',", this.Dimentions) + string.Format(" '{0}',", this.OrderNum) + string.Format(" '{0}');", this.isActive);
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", this.ItemTypeId ?? ""));
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeString", this.ItemTypeString ?? ""));
        MySQLClass.cmd1.ExecuteNonQuery();
        return true;
      }
      catch (MySqlException)
      {
      }
      // Reached only after a MySqlException, because the try block returns true; other exception
      // types propagate to the caller.
      Itqan2024.Global24.StaticVars.ResetStaticVars();
      return false;
    }

    /// <summary>
    /// Rewrites every column of the row whose key is ItemTypeId; the key itself cannot change here.
    /// Returns true even if no row matches.
    /// </summary>
    public bool update()
    {
      try
      {
        MySQLClass.cmd1.CommandText = " UPDATE ItemsTypes24 SET  ItemTypeString = ?ItemTypeString, " +
        string.Format(" Quantity = '{0}', ", this.Quantity) +
        string.Format(" Price = '{0}', ", this.Price) +
        string.Format(" Color = '{0}', ", this.Color) +
        string.Format(" Size = '{0}', ", this.Size) +
        string.Format(" Note = '{0}', ", this.Note) +
        string.Format(" IDate = '{0}', ", this.IDate) +
        string.Format(" Bonus = '{0}', ", this.Bonus) +
        string.Format(" Serial = '{0}', ", this.Serial) +
        string.Format(" Rent = '{0}', ", this.Rent) +
        string.Format(" SubItem = '{0}', ", this.SubItem) +
        string.Format(" Dimention = '{0}', ", this.Dimentions) +
        string.Format(" OrderNum = '{0}', ", this.OrderNum) +
        string.Format(" isActive = '{0}' ", this.isActive) +
        " WHERE ItemTypeId = ?ItemTypeId;";
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", this.ItemTypeId ?? ""));
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeString", this.ItemTypeString ?? ""));
        MySQLClass.cmd1.ExecuteNonQuery();
        return true;
      }
      catch (MySqlException)
      {
      }
      Itqan2024.Global24.StaticVars.ResetStaticVars();
      return false;
    }

    /// <summary>
    /// Soft delete: the row stays in the table with isActive 'N', so AllItemsType and
    /// AllItemsTypeAsync skip it unless include_InActive is true.
    /// </summary>
    public bool delete()
    {

      try
      {
        MySQLClass.cmd1.CommandText = " UPDATE ItemsTypes24 SET  isActive = 'N'  WHERE ItemTypeId = ?ItemTypeId;";
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", this.ItemTypeId ?? ""));
        MySQLClass.cmd1.ExecuteNonQuery();
        // Set only after the statement succeeds, so the object keeps 'Y' if the update throws.
        this.isActive = 'N';
        return true;
      }
      catch (MySqlException )
      {
      }
      Itqan2024.Global24.StaticVars.ResetStaticVars();
      return false;
    }

    /// <summary>
    /// Unlike delete, this physically removes every row; any exception type makes it return false.
    /// </summary>
    public static bool DeleteAll()
    {

      try
      {
        MySQLClass.cmd1.CommandText = " Delete From ItemsTypes24;";
        MySQLClass.cmd1.ExecuteNonQuery();
        return true;
      }
      catch
      {
      }
      return false;
    }

    /// <summary>
    /// The optional command lets a caller run the query on a different connection; without one the
    /// shared MySQLClass.cmd1 is used. Returns null when no row has this id.
    /// </summary>
    public static ItemsTypes24 retreiveItemsType(string ID, MySqlCommand cmd1 = null)
    {
      if (cmd1 == null) cmd1 = MySQLClass.cmd1;

      cmd1.CommandText = "SELECT * FROM ItemsTypes24 WHERE ItemTypeId = ?ItemTypeId LIMIT 1;";
      cmd1.Parameters.Clear();
      cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ID));

      using MySqlDataReader rdr_ = cmd1.ExecuteReader();
      ItemsTypes24 res = null;
      if (rdr_.Read())
        res = GetDetails(rdr_);
      rdr_.Close();
      return res;

    }

    /// <summary>
    /// Columns are looked up by name, so their order in the table does not matter. Enum.Parse is
    /// called with ignoreCase true, so a stored "d1" still maps to Digits.D1, while a name missing
    /// from the enum throws ArgumentException.
    /// </summary>
    static ItemsTypes24 GetDetails(MySqlDataReader Reader)
    {
      ItemsTypes24 obj = new ItemsTypes24();
      obj.ItemTypeId = Reader["ItemTypeId"] as string;
      obj.ItemTypeString = Reader["ItemTypeString"] as string;
      obj.Quantity = (Global.Enums.Digits)Enum.Parse(typeof(Global.Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Quantity")), true);
      obj.Price = (Global.Enums.Digits)Enum.Parse(typeof(Global.Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Price")), true);
      obj.Color = (Global.Enums.Color)Enum.Parse(typeof(Global.Enums.Color), Reader.GetValue<string>(Reader.GetOrdinal("Color")), true);
      obj.Size = (Global.Enums.Size)Enum.Parse(typeof(Global.Enums.Size), Reader.GetValue<string>(Reader.GetOrdinal("Size")), true);
      obj.Note = (Global.Enums.Notes)Enum.Parse(typeof(Global.Enums.Notes), Reader.GetValue<string>(Reader.GetOrdinal("Note")), true);
      obj.IDate = (Global.Enums.IDate)Enum.Parse(typeof(Global.Enums.IDate), Reader.GetValue<string>(Reader.GetOrdinal("IDate")), true);
      obj.Bonus = (Global.Enums.Bonus)Enum.Parse(typeof(Global.Enums.Bonus), Reader.GetValue<string>(Reader.GetOrdinal("Bonus")), true);
      obj.Serial = (Global.Enums.Serial)Enum.Parse(typeof(Global.Enums.Serial), Reader.GetValue<string>(Reader.GetOrdinal("Serial")), true);
      obj.Rent = (Global.Enums.Rent)Enum.Parse(typeof(Global.Enums.Rent), Reader.GetValue<string>(Reader.GetOrdinal("Rent")), true);
      obj.SubItem = (Global.Enums.SubItem)Enum.Parse(typeof(Global.Enums.SubItem), Reader.GetValue<string>(Reader.GetOrdinal("SubItem")), true);
      // The table column is named Dimention while the property is Dimentions.
      obj.Dimentions = (Global.Enums.Dimentions)Enum.Parse(typeof(Global.Enums.Dimentions), Reader.GetValue<string>(Reader.GetOrdinal("Dimention")), true);
      obj.OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum"));
      // IsActive is VARCHAR(1), so the single character is read directly.
      obj.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
      return obj;
    }

    /// <summary>
    /// Same mapping for the DbDataReader returned by ExecuteReaderAsync. The synchronous methods
    /// pass a MySqlDataReader, which derives from DbDataReader, so they bind to the more specific
    /// overload above.
    /// </summary>
    static ItemsTypes24 GetDetails(System.Data.Common.DbDataReader Reader)
    {
      ItemsTypes24 obj = new ItemsTypes24();
      obj.ItemTypeId = Reader["ItemTypeId"] as string;
      obj.ItemTypeString = Reader["ItemTypeString"] as string;
      obj.Quantity = (Global.Enums.Digits)Enum.Parse(typeof(Global.Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Quantity")), true);
      obj.Price = (Global.Enums.Digits)Enum.Parse(typeof(Global.Enums.Digits), Reader.GetValue<string>(Reader.GetOrdinal("Price")), true);
      obj.Color = (Global.Enums.Color)Enum.Parse(typeof(Global.Enums.Color), Reader.GetValue<string>(Reader.GetOrdinal("Color")), true);
      obj.Size = (Global.Enums.Size)Enum.Parse(typeof(Global.Enums.Size), Reader.GetValue<string>(Reader.GetOrdinal("Size")), true);
      obj.Note = (Global.Enums.Notes)Enum.Parse(typeof(Global.Enums.Notes), Reader.GetValue<string>(Reader.GetOrdinal("Note")), true);
      obj.IDate = (Global.Enums.IDate)Enum.Parse(typeof(Global.Enums.IDate), Reader.GetValue<string>(Reader.GetOrdinal("IDate")), true);
      obj.Bonus = (Global.Enums.Bonus)Enum.Parse(typeof(Global.Enums.Bonus), Reader.GetValue<string>(Reader.GetOrdinal("Bonus")), true);
      obj.Serial = (Global.Enums.Serial)Enum.Parse(typeof(Global.Enums.Serial), Reader.GetValue<string>(Reader.GetOrdinal("Serial")), true);
      obj.Rent = (Global.Enums.Rent)Enum.Parse(typeof(Global.Enums.Rent), Reader.GetValue<string>(Reader.GetOrdinal("Rent")), true);
      obj.SubItem = (Global.Enums.SubItem)Enum.Parse(typeof(Global.Enums.SubItem), Reader.GetValue<string>(Reader.GetOrdinal("SubItem")), true);
      obj.Dimentions = (Global.Enums.Dimentions)Enum.Parse(typeof(Global.Enums.Dimentions), Reader.GetValue<string>(Reader.GetOrdinal("Dimention")), true);
      obj.OrderNum = Reader.GetInt32(Reader.GetOrdinal("OrderNum"));
      obj.isActive = Reader.GetChar(Reader.GetOrdinal("isActive"));
      return obj;
    }

    /// <summary>
    /// Only opening the reader is awaited; the rows are then read synchronously with Read.
    /// </summary>
    public static async Task<List<ItemsTypes24>> AllItemsTypeAsync(bool include_InActive = false, MySqlCommand cmd1 = null)
    {
      if (cmd1 == null) cmd1 = MySQLClass.cmd1;
      List<ItemsTypes24> itemsType = new List<ItemsTypes24>();
      // With include_InActive false the text becomes SELECT * FROM ItemsTypes24 WHERE isActive =
      // 'Y' ORDER BY OrderNum; with true the WHERE part is dropped. Rows come back sorted by
      // OrderNum.
      cmd1.CommandText = "SELECT * FROM ItemsTypes24 " + ( include_InActive ? "" : " WHERE isActive = 'Y'" ) + "ORDER BY OrderNum;";
      using System.Data.Common.DbDataReader Reader = await cmd1.ExecuteReaderAsync();
      while (Reader.Read())
      {
        ItemsTypes24 res = GetDetails(Reader);
        itemsType.Add(res);
      }
      Reader.Close();
      return itemsType;

    }

    /// <summary>
    /// Synchronous twin of AllItemsTypeAsync with the same filter and ordering.
    /// </summary>
    public static List<ItemsTypes24> AllItemsType(bool include_InActive = false, MySqlCommand cmd1 = null)
    {
      if (cmd1 == null) cmd1 = MySQLClass.cmd1;
      List<ItemsTypes24> itemsType = new List<ItemsTypes24>();
      cmd1.CommandText = "SELECT * FROM ItemsTypes24 " + (include_InActive ? "" : " WHERE isActive = 'Y'") + "ORDER BY OrderNum;";
      using MySqlDataReader Reader = cmd1.ExecuteReader();
      while (Reader.Read())
      {
        ItemsTypes24 res = GetDetails(Reader);
        itemsType.Add(res);
      }
      Reader.Close();
      return itemsType;

    }

      /// <summary>
      /// The one value is compared with both ItemTypeId and ItemTypeString, so it reports true if
      /// either the id or the display text is already in use.
      /// </summary>
      public static bool CheckExist(string ItemTypeId)
    {
      try
      {
        MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM ItemsTypes24 WHERE ItemTypeId = ?ItemTypeId OR ItemTypeString = ?ItemTypeId)";
        MySQLClass.cmd1.Parameters.Clear();
        MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemTypeId", ItemTypeId ?? ""));

        MySqlDataReader rdr_ = MySQLClass.cmd1.ExecuteReader();
        if (rdr_.HasRows)
        {
          rdr_.Read();
          // EXISTS yields 1 or 0, so only 1 counts as found.
          int Exist_ = rdr_.GetInt32(0);
          rdr_.Close();
          if (Exist_ == 1)
            return true;
          return false;
        }
      }
      catch (MySqlException)
      { }
      // Also reached after a MySqlException, so a failed query reads as "not found".
      return false;
    }
    /// <summary>
    /// Each ENUM column's allowed values come from Global.Enums.GetEnumData for the matching enum
    /// type, and each default is that enum's starting value. Adding a member to an enum therefore
    /// only reaches an existing table if the column is altered, because CREATE TABLE IF NOT EXISTS
    /// leaves an existing table unchanged.
    /// </summary>
    public static string StrQuery = "CREATE TABLE IF NOT EXISTS ItemsTypes24( ItemTypeId VARCHAR(30) NOT NULL, ItemTypeString VARCHAR(30) NOT NULL, " +
            string.Format(" Quantity ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Digits)), Global.Enums.Digits.D1) +
            string.Format(" Price ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Digits)), Global.Enums.Digits.D1) +
            string.Format(" Color ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Color)), Global.Enums.Color.None) +
            string.Format(" Size ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Size)), Global.Enums.Size.None) +
            string.Format(" Note ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Notes)), Global.Enums.Notes.None) +
            string.Format(" IDate ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.IDate)), Global.Enums.IDate.None) +
            string.Format(" Bonus ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Bonus)), Global.Enums.Bonus.None) +
            string.Format(" Serial ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Serial)), Global.Enums.Serial.None) +
            string.Format(" Rent ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.Rent)), Global.Enums.Rent.None) +
            string.Format(" SubItem ENUM({0}) DEFAULT '{1}' NOT NULL, ", Global.Enums.GetEnumData(typeof(Global.Enums.SubItem)), Global.Enums.SubItem.None) +
            string.Format(" Dimention ENUM({0}) DEFAULT '{1}' NOT NULL,", Global.Enums.GetEnumData(typeof(Global.Enums.Dimentions)), Global.Enums.Dimentions.None) +
            " OrderNum INT DEFAULT 1 NOT NULL,  IsActive VARCHAR(1) DEFAULT 'Y' NOT NULL, PRIMARY KEY(ItemTypeId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";

  }
}
