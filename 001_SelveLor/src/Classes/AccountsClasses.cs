/*
 * Maps four MySQL tables (police reports, word templates, account searchers and bank accounts) to
 * classes with insert, update, delete and lookup methods. Every method goes through the one static
 * command Database.MySQLClass.cmd1: it overwrites CommandText, clears and refills Parameters,
 * executes, and then closes the reader it opened. Because of this, calls must run one at a time,
 * and a reader has to be closed before the next call reuses the command. Inserts append SELECT
 * LAST_INSERT_ID(), so the new key comes back in the same round trip and is written into the
 * object. Write methods catch database errors and return false, while the retrieve methods that
 * load a single row have no try block and let exceptions reach the caller.
 */
using SelveLor.Classes.Database;
using SelveLor.Welcome.Globals;
using Microsoft.Reporting.WinForms;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Classes
{
  /// <summary>
  /// Holds one policereport row. Instances are filled by the constructor,
  /// retreivePoliceReportTemplates or AllPoliceReport; insert stores a new row and sets Id, and
  /// update and delete find their row by Id.
  /// </summary>
  public class PoliceReport
  {
    /// <summary>
    /// Stays 0 until insert stores the generated key or a lookup fills it in. update and delete
    /// match rows on this value, so on an unsaved object they target Id 0.
    /// </summary>
    public long Id { get; set; }
    public DateTime InvoiceDate { get; set; }
    public string AccountString { get; set; }
    public string Identity { get; set; }
    public string Address { get; set; }
    public string PhoneNumber { get; set; }
    public string Items { get; set; }

    /// <summary>
    /// Sets every string to empty and the date to the current local time, so a freshly built report
    /// binds no null strings on insert.
    /// </summary>
    public PoliceReport()
    {
      this.InvoiceDate = DateTime.Now;
      this.AccountString = "";
      this.Identity = "";
      this.Address = "";
      this.PhoneNumber = "";
      this.Items = "";
    }
    public bool insert()
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = " INSERT INTO policereport (InvoiceDate,AccountString,Identity,Address,PhoneNumber,Items) VALUES (?InvoiceDate, ?AccountString, ?Identity, ?Address, ?PhoneNumber, ?Items);";
        // ExecuteScalar returns the first column of the first row of the first result set. The
        // INSERT yields no result set, so the value read is the key generated on this connection.
        Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
        Database.MySQLClass.cmd1.Parameters.Clear();
        // The date is bound as text formatted with GlobalVars.DateOnlyFormat, not as a DateTime,
        // so anything that format leaves out is not stored.
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?InvoiceDate", this.InvoiceDate.ToString(GlobalVars.DateOnlyFormat)));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountString", this.AccountString));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Identity", this.Identity));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Address", this.Address));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PhoneNumber", this.PhoneNumber));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Items", this.Items));
        Id = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      // Reached only after a MySqlException has been caught; other exception types propagate to
      // the caller.
      return false;
    }

    public bool update()
    {
      try

      {
        Database.MySQLClass.cmd1.CommandText = " UPDATE policereport SET " +
            "  InvoiceDate = ?InvoiceDate," +
            "  AccountString = ?AccountString," +
            "  Identity = ?Identity," +
            "  Address = ?Address," +
            "  PhoneNumber = ?PhoneNumber," +
            "  Items = ?Items " +
            " WHERE Id = ?Id;";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?InvoiceDate", this.InvoiceDate.ToString(GlobalVars.DateOnlyFormat)));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountString", this.AccountString));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Identity", this.Identity));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Address", this.Address));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?PhoneNumber", this.PhoneNumber));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Items", this.Items));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", this.Id));

        // Returns true once the statement runs, even when no row has this Id, because the
        // affected-row count is not checked.
        Database.MySQLClass.cmd1.ExecuteNonQuery();

        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }
    public bool delete()
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = " DELETE FROM policereport " +
            " WHERE Id = ?Id;";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", this.Id));
        Database.MySQLClass.cmd1.ExecuteNonQuery();

        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }
    public void retreivePoliceReportTemplates(long ID)
    {
      // Columns are read by position from 1 to 6, so this relies on the table order InvoiceDate,
      // AccountString, Identity, Address, PhoneNumber, Items following the Id column.
      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM policereport WHERE Id = ?ID LIMIT 1;";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
      MySqlDataReader myData;
      myData = Database.MySQLClass.cmd1.ExecuteReader();
      // When no row matches, the object keeps its previous values and the caller gets no signal.
      if (myData.Read())
      {
        // Id is taken from the argument instead of column 0; the WHERE clause makes the two equal.
        this.Id = ID;
        this.InvoiceDate = myData.GetDateTime(1);
        this.AccountString = myData.GetValue<string>(2);
        this.Identity = myData.GetValue<string>(3);
        this.Address = myData.GetValue<string>(4);
        this.PhoneNumber = myData.GetValue<string>(5);
        this.Items = myData.GetValue<string>(6);
      }
      // Closing the reader lets the shared command run its next query on the same connection.
      myData.Close();
    }

    /// <summary>
    /// Returns every report whose InvoiceDate falls on the given calendar day. The date string is
    /// passed to MySQL, and DATE() reduces both sides to a day before they are compared.
    /// </summary>
    public static List<PoliceReport> AllPoliceReport(string date)
    {
      List<PoliceReport> data = new List<PoliceReport>();

      PoliceReport PRM = null;
      MySqlDataReader myData = null;
      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM policereport where DATE(InvoiceDate) = DATE(?date);";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?date", date));
      // Any exception while executing or reading ends the loop silently, so the caller may receive
      // a partial or empty list instead of an error.
      try
      {
        myData = Database.MySQLClass.cmd1.ExecuteReader();
        while (myData.Read())
        {
          PRM = new PoliceReport();

          PRM.Id = myData.GetInt64(0);
          PRM.InvoiceDate = myData.GetDateTime(1);
          PRM.AccountString = myData.GetValue<string>(2);
          PRM.Identity = myData.GetValue<string>(3);
          PRM.Address = myData.GetValue<string>(4);
          PRM.PhoneNumber = myData.GetValue<string>(5);
          PRM.Items = myData.GetValue<string>(6);
          data.Add(PRM);

        }
      }
      catch
      {
        // Nothing to do
      }
      finally
      {
        // myData is still null when ExecuteReader itself throws, which is why it is checked before
        // closing.
        if (myData != null)
          myData.Close();
      }
      return data;
    }

    /// <summary>
    /// Builds a table covering the inclusive range from..to, oldest first. The date is rendered as
    /// year-month-day text, and the columns are renamed C1 to C6 in the order InvoiceDate,
    /// AccountString, Identity, Address, PhoneNumber, Items, so code that reads the table must use
    /// these aliases.
    /// </summary>
    public static DataTable GoldInvoices(string from, string to)
    {
      Database.MySQLClass.cmd1.CommandText = " SELECT DATE_FORMAT(invoicedate,'%Y-%m-%d') AS 'C1',AccountString AS 'C2',Identity AS 'C3',Address AS 'C4',PhoneNumber AS 'C5',Items AS 'C6' " + Environment.NewLine +
          " FROM policereport " +
          " WHERE DATE(invoicedate) BETWEEN DATE(?from) AND DATE(?to) " + Environment.NewLine +
          " ORDER BY invoicedate ASC;";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?from", from));
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?to", to));
      MySqlDataAdapter adapter = new MySqlDataAdapter(Database.MySQLClass.cmd1);
      DataTable dataTable = new DataTable();
      // There is no try block here, so database errors raised by Fill reach the caller.
      adapter.Fill(dataTable);
      return dataTable;
    }

  }
  /// <summary>
  /// One variable/value pair belonging to a template named by TempString. A template is the set of
  /// rows that share a TempString: liWordTemplates reads one template back, and
  /// liWordTemplatesString lists the template names.
  /// </summary>
  public class WordTemplates
  {
    public long Id { get; set; }
    public string TempString { get; set; }
    public string WordVariable { get; set; }
    public string WordValue { get; set; }
    public string WordName { get; set; }

    public WordTemplates()
    {
      this.TempString = "";
      this.WordVariable = "";
      this.WordValue = "";
      this.WordName = "";
    }
    public bool insert()
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = " INSERT INTO wordtemplates (TempString,WordVariable,WordValue,WordName) VALUES (?TempString, ?WordVariable, ?WordValue, ?WordName);";
        // Uses the same key-returning pattern as PoliceReport.insert, so Id receives the generated
        // key.
        Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?TempString", this.TempString));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WordVariable", this.WordVariable));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WordValue", this.WordValue));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WordName", this.WordName));
        Id = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }

    public bool update()
    {
      try

      {
        Database.MySQLClass.cmd1.CommandText = " UPDATE wordtemplates SET " +
            "  TempString = ?TempString," +
            "  WordVariable = ?WordVariable," +
            "  WordValue = ?WordValue," +
            "  WordName = ?WordName " +
            " WHERE Id = ?Id;";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?TempString", this.TempString));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WordVariable", this.WordVariable));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WordValue", this.WordValue));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WordName", this.WordName));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", this.Id));

        // As with the other updates, returns true whether or not any row had this Id.
        Database.MySQLClass.cmd1.ExecuteNonQuery();

        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }
    public bool delete()
    {
      try
      {
        // Both Id and WordVariable must match. An object whose WordVariable was changed after
        // loading therefore deletes nothing, yet still returns true.
        Database.MySQLClass.cmd1.CommandText = " DELETE FROM wordtemplates " +
            " WHERE Id = ?Id AND WordVariable = ?WordVariable;";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", this.Id));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?WordVariable", this.WordVariable));
        Database.MySQLClass.cmd1.ExecuteNonQuery();

        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }
    public void retreiveWordTemplates(long ID)
    {
      // Positional reads assume the column order Id, TempString, WordVariable, WordValue,
      // WordName. A missing row leaves the object unchanged.
      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM wordtemplates WHERE Id = ?ID LIMIT 1;";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ID", ID));
      MySqlDataReader myData;
      myData = Database.MySQLClass.cmd1.ExecuteReader();
      if (myData.Read())
      {
        this.Id = ID;
        this.TempString = myData.GetValue<string>(1);
        this.WordVariable = myData.GetValue<string>(2);
        this.WordValue = myData.GetValue<string>(3);
        this.WordName = myData.GetValue<string>(4);

      }
      myData.Close();
    }

    /// <summary>
    /// Returns every row of the named template. With no ORDER BY, rows come back in whatever order
    /// MySQL chooses. An unknown name gives an empty list, and a read error gives a partial one.
    /// </summary>
    public static List<WordTemplates> liWordTemplates(string TempName)
    {
      List<WordTemplates> data = new List<WordTemplates>();
      WordTemplates PRM = null;
      MySqlDataReader myData = null;
      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM wordtemplates WHERE TempString = ?TempName; ";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?TempName", TempName));
      try
      {
        myData = Database.MySQLClass.cmd1.ExecuteReader();
        while (myData.Read())
        {
          PRM = new WordTemplates();

          PRM.Id = myData.GetInt64(0);
          PRM.TempString = myData.GetValue<string>(1);
          PRM.WordVariable = myData.GetValue<string>(2);
          PRM.WordValue = myData.GetValue<string>(3);
          PRM.WordName = myData.GetValue<string>(4);
          data.Add(PRM);

        }
      }
      catch
      {
        // Nothing to do
      }
      finally
      {
        if (myData != null)
          myData.Close();
      }
      return data;
    }

    /// <summary>
    /// Lists each template name once through DISTINCT. Errors are swallowed, so the list holds
    /// whatever names were read before the failure.
    /// </summary>
    public static List<string> liWordTemplatesString()
    {
      List<string> data = new List<string>();

      MySqlDataReader myData = null;
      Database.MySQLClass.cmd1.CommandText = "SELECT DISTINCT TempString FROM wordtemplates; ";
      try
      {
        myData = Database.MySQLClass.cmd1.ExecuteReader();
        while (myData.Read())
        {
          data.Add(myData.GetValue<string>(0));

        }
      }
      catch
      {
        // Nothing to do
      }
      finally
      {
        if (myData != null)
          myData.Close();
      }
      return data;
    }


  }

  /// <summary>
  /// Maps accountsearchers rows, each pairing a SearcherId with a stored comma-separated list of
  /// integer types. retriveSearcher returns that list in bracketed form, while insert writes
  /// SearcherType exactly as held, so only the plain comma form parses again on the next read.
  /// </summary>
  public class AccountSearchers
  {
    public string SearcherId { get; set; }
    public string SearcherType { get; set; }

    public AccountSearchers()
    {

    }

    public AccountSearchers(string SearcherId, string SearcherType)
    {
      this.SearcherId = SearcherId;
      this.SearcherType = SearcherType;
    }

    /// <summary>
    /// Always returns a new object. With no matching row, SearcherId is null and SearcherType stays
    /// empty.
    /// </summary>
    public static AccountSearchers retriveSearcher(string SearcherId)
    {
      AccountSearchers AS = new AccountSearchers();
      AS.SearcherType = "";
      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM accountsearchers WHERE SearcherId = ?SearcherId LIMIT 1;";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?SearcherId", SearcherId));
      MySqlDataReader myData;
      myData = Database.MySQLClass.cmd1.ExecuteReader();
      string typeInDB = "";
      if (myData.Read())
      {
        // as string turns a NULL column into null; the null check and IsNullOrWhiteSpace below
        // both handle that case.
        AS.SearcherId = myData["SearcherId"] as string;
        typeInDB = myData["SearcherType"] as string;
        // A stored type list is comma-separated integers; a negative first entry marks the whole
        // filter as negated, so "N" is prefixed. Example: "-3,5" becomes "N(3,5)" and "3,5"
        // becomes "(3,5)". An empty, missing or non-numeric first entry adds no prefix.
        int firstType;
        if (typeInDB != null && int.TryParse(typeInDB.Split(',')[0], out firstType) && firstType < 0)
          AS.SearcherType = "N";
      }

      // Runs only when a non-blank list was read, so an empty or whitespace type gets no brackets
      // at all.
      if (!string.IsNullOrWhiteSpace(typeInDB))
      {
        try
        {
          AS.SearcherType += "(";
          foreach (string item in typeInDB.Split(','))
            AS.SearcherType += Math.Abs(int.Parse(item)).ToString() + ",";
          // Removes the comma left after the last entry, turning "(3,5," into "(3,5" before the
          // closing bracket is appended.
          AS.SearcherType = AS.SearcherType.Substring(0, AS.SearcherType.Length - 1);
          AS.SearcherType += ")";
        }
        catch (Exception ex) { }

      }
      // Reached even when parsing fails, because that exception is caught inside the block above.
      myData.Close();
      return AS;

    }
    public bool insert()
    {
      try
      {
        // REPLACE deletes any existing row that clashes on a primary or unique key and then
        // inserts this one. Saving an already stored SearcherId therefore overwrites it, if that
        // column carries such a key.
        Database.MySQLClass.cmd1.CommandText = "Replace INTO accountsearchers(SearcherId, SearcherType) VALUES (?SearcherId, ?SearcherType)";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?SearcherId", MySqlDbType.VarChar)).Value = SearcherId;
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?SearcherType", MySqlDbType.VarChar)).Value = SearcherType;
        Database.MySQLClass.cmd1.ExecuteNonQuery();
        return true;
      }
      catch (Exception ex) { }
      // Every exception type, not only MySQL ones, ends here as false.
      return false;
    }
    public static bool CheckExist(string Id)
    {
      try
      {
        // Matches the value against either column, so an Id equal to some row's SearcherType also
        // counts as existing. SELECT EXISTS returns exactly one row holding 0 or 1.
        Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM accountsearchers WHERE SearcherId = ?Id OR SearcherType = ?Id)";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?Id", Id));
        MySqlDataReader myData;
        myData = Database.MySQLClass.cmd1.ExecuteReader();
        int returnResult = 0;
        if (myData.HasRows)
        {
          myData.Read();

          returnResult = myData.GetInt32(0);

          myData.Close();

          // Only 1 means found; EXISTS produces no other non-zero value.
          if (returnResult == 1)
            return true;
          else
            return false;
        }

      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }

    /// <summary>
    /// Asks MySQL to repair the accountsearchers table. Every error is discarded and nothing is
    /// returned, so callers learn nothing about the outcome.
    /// </summary>
    public static void Repair()
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = "REPAIR TABLE accountsearchers;";

        Database.MySQLClass.cmd1.ExecuteNonQuery();


      }
      catch { }
    }
  }


  /// <summary>
  /// Maps banksaccounts rows keyed by BanksAccountsId. Its lookups read columns by name, so unlike
  /// the classes above they do not depend on the table's column order.
  /// </summary>
  public class BanksAccounts
  {
    public long BanksAccountsId { get; set; }
    public string BankCode { get; set; }
    public string AccountId { get; set; }
    /// <summary>
    /// The constructor gives BankId no value, so a new object inserts BankId 0 unless the caller
    /// sets it.
    /// </summary>
    public int BankId { get; set; }
    public string AccountOwnerNo { get; set; }
    public string ChId { get; set; }

    public BanksAccounts()
    {
      BankCode = "";
      AccountId = "";
      AccountOwnerNo = "";
      ChId = "";
    }
    public bool insert()
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = " INSERT INTO banksaccounts (BankCode,AccountId,BankId,AccountOwnerNo,ChId) VALUES (?BankCode, ?AccountId, ?BankId, ?AccountOwnerNo, ?ChId);";
        Database.MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankCode", BankCode));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountId", AccountId));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankId", BankId));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountOwnerNo", AccountOwnerNo));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ChId", ChId));
        // The generated key goes into BanksAccountsId, the column that update and delete match on.
        BanksAccountsId = Convert.ToInt64(Database.MySQLClass.cmd1.ExecuteScalar());
        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }

    public bool update()
    {
      try

      {
        Database.MySQLClass.cmd1.CommandText = " UPDATE banksaccounts SET " +
            "  BankCode = ?BankCode," +
            "  AccountId = ?AccountId," +
            "  BankId = ?BankId," +
            "  AccountOwnerNo = ?AccountOwnerNo," +
            "  ChId = ?ChId " +
            " WHERE BanksAccountsId = ?BanksAccountsId;";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankCode", BankCode));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountId", AccountId));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankId", BankId));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountOwnerNo", AccountOwnerNo));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ChId", ChId));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BanksAccountsId", BanksAccountsId));

        Database.MySQLClass.cmd1.ExecuteNonQuery();

        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }

    /// <summary>
    /// Static method that sets ChId on every row with the given AccountId, not just one. It returns
    /// true even when no row matches.
    /// </summary>
    public static bool updateChId(string ChId, string AccountId)
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = " UPDATE banksaccounts SET " +
            "  ChId = ?ChId" +
            " WHERE AccountId = ?AccountId;";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ChId", ChId));
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountId", AccountId));

        Database.MySQLClass.cmd1.ExecuteNonQuery();

        return true;
      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }
    public bool delete()
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = "DELETE FROM banksaccounts WHERE BanksAccountsId = ?BanksAccountsId;";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BanksAccountsId", BanksAccountsId));
        Database.MySQLClass.cmd1.ExecuteNonQuery();
        return true;
      }
      catch
      {
        // Unlike most write methods here, delete catches every exception type and turns it into
        // false.
        return false;
      }
    }

    /// <summary>
    /// Returns null when no row has this BankCode. If several rows do, LIMIT 1 without ORDER BY
    /// picks one of them, and which one is not specified.
    /// </summary>
    public static BanksAccounts retrieveBanksAccoutsByCode(string BankCode)
    {
      BanksAccounts data = null;

      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM banksaccounts WHERE BankCode = ?BankCode LIMIT 1;";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankCode", BankCode));
      MySqlDataReader myData;
      myData = Database.MySQLClass.cmd1.ExecuteReader();
      if (myData.Read())
      {
        data = new BanksAccounts();

        data.BanksAccountsId = myData.GetInt64(myData.GetOrdinal("BanksAccountsId"));
        // as string maps NULL columns to null, so these fields can be null despite the
        // constructor's empty-string defaults.
        data.BankCode = myData["BankCode"] as string;
        data.AccountId = myData["AccountId"] as string;
        data.BankId = myData.GetInt32(myData.GetOrdinal("BankId"));
        data.AccountOwnerNo = myData["AccountOwnerNo"] as string;
        data.ChId = myData["ChId"] as string;

      }
      myData.Close();
      return data;
    }
    /// <summary>
    /// Works like retrieveBanksAccoutsByCode but matches on AccountId, and likewise returns null
    /// when no row is found.
    /// </summary>
    public static BanksAccounts retrieveBanksAccoutsByAccountId(string AccountId)
    {
      BanksAccounts data = null;

      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM banksaccounts WHERE AccountId = ?AccountId LIMIT 1;";
      Database.MySQLClass.cmd1.Parameters.Clear();
      Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?AccountId", AccountId));
      MySqlDataReader myData;
      myData = Database.MySQLClass.cmd1.ExecuteReader();
      if (myData.Read())
      {
        data = new BanksAccounts();

        data.BanksAccountsId = myData.GetInt64(myData.GetOrdinal("BanksAccountsId"));
        data.BankCode = myData["BankCode"] as string;
        data.AccountId = myData["AccountId"] as string;
        data.BankId = myData.GetInt32(myData.GetOrdinal("BankId"));
        data.AccountOwnerNo = myData["AccountOwnerNo"] as string;
        data.ChId = myData["ChId"] as string;
      }
      myData.Close();
      return data;
    }
    /// <summary>
    /// Loads every row with no filter, ordering or try block, so a database error propagates to the
    /// caller.
    /// </summary>
    public static List<BanksAccounts> AllBanksAccounts()
    {
      List<BanksAccounts> data = new List<BanksAccounts>();

      Database.MySQLClass.cmd1.CommandText = "SELECT * FROM banksaccounts;";
      MySqlDataReader myData;
      myData = Database.MySQLClass.cmd1.ExecuteReader();
      while (myData.Read())
      {
        BanksAccounts SMU = new BanksAccounts();
        SMU.BanksAccountsId = myData.GetInt64(myData.GetOrdinal("BanksAccountsId"));
        SMU.BankCode = myData["BankCode"] as string;
        SMU.AccountId = myData["AccountId"] as string;
        SMU.BankId = myData.GetInt32(myData.GetOrdinal("BankId"));
        SMU.AccountOwnerNo = myData["AccountOwnerNo"] as string;
        SMU.ChId = myData["ChId"] as string;
        data.Add(SMU);
      }
      myData.Close();
      return data;

    }

    /// <summary>
    /// Checks AccountId only, the same column that updateChId and retrieveBanksAccoutsByAccountId
    /// use. A MySqlException yields false, which callers cannot tell apart from a result of not
    /// found.
    /// </summary>
    public static bool CheckExist(string BankAccountId)
    {
      try
      {
        Database.MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM banksaccounts WHERE AccountId = ?BankAccountId);";
        Database.MySQLClass.cmd1.Parameters.Clear();
        Database.MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?BankAccountId", BankAccountId));
        MySqlDataReader myData;
        myData = Database.MySQLClass.cmd1.ExecuteReader();
        int returnResult = 0;
        if (myData.HasRows)
        {
          myData.Read();

          returnResult = myData.GetInt32(0);

          myData.Close();

          if (returnResult == 1)
            return true;
          else
            return false;
        }

      }
      catch (MySql.Data.MySqlClient.MySqlException)
      {
      }
      return false;
    }
  }
}
