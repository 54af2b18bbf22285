/*
 * Maps rows of the MySQL costsdet table to CostsDet objects and back. Each row holds the quantity,
 * cost and price of one invoice detail line, plus a link to another invoice line. The static
 * readers build the SQL, bind parameters and copy every column into a new object. Most of them
 * swallow failures and return null, an empty or partly filled list, or a default; insert and
 * update rethrow instead. Many methods share the single MySQLClass.cmd1 command and overwrite its
 * text and parameters, while others take the caller's command, so queries on one command must run
 * one after another. A relatedDetId of 0 marks a line whose cost is still open, and most writes
 * are logged through Functions.SaveLogQueries when Vars.SaveQueries is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySql.Data.MySqlClient;
using ClientHttpServer.Global;
using System.Linq.Expressions;
using ClientHttpServer.Classes.Database;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices.WindowsRuntime;

namespace ClientHttpServer.Classes
{
	public class CostsDet
	{
		/// <summary>
		/// Together with DetId this forms the row key; update and retreiveInvoiceDet both select by
		/// this pair.
		/// </summary>
		public long theInvoiceId { get; set; }
		public int DetId { get; set; }
		/// <summary>
		/// Negative for lines built by costsdetsFromInvoice and costsdetsFromInvoiceNew, which
		/// store minus the invoice line's quantity; retriveInvoicePending compares it with its
		/// amount argument.
		/// </summary>
		public double Quantity { get; set; }
		public double Cost { get; set; }
		public double Price { get; set; }
		public string theItemId { get; set; }
		/// <summary>
		/// With relatedDetId this points at another costsdet row as an (invoice id, detail id)
		/// pair. The pending queries treat relatedDetId 0 as not yet linked, and hasNoConnection
		/// also requires relatedInvoiceId 0 and Cost 0.
		/// </summary>
		public long relatedInvoiceId { get; set; }
		public int relatedDetId { get; set; }
		public bool InsertMe { get; set; }

		public CostsDet()
		{
			InsertMe = false; // Indicates if this details exist in database or not
		}

		/// <summary>
		/// Renames an item id on every costsdet row that holds it, through the shared command. Any
		/// failure is swallowed, so the caller gets no sign when nothing changed, and the query is
		/// logged only after the statement succeeds.
		/// </summary>
		public static void UpdateItemId(string OldId, string NewId)
		{
			try
			{
				MySQLClass.cmd1.CommandText = "UPDATE costsdet SET theItemId = ?NewId WHERE theItemId = ?OldId;";
				MySQLClass.cmd1.Parameters.Clear();
				MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?NewId", NewId));
				MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?OldId", OldId));
				MySQLClass.cmd1.ExecuteNonQuery();
				if (Vars.SaveQueries)
				{
					Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
				}

			}
			catch
			{

			}
		}

		/// <summary>
		/// Returns the single row for the invoice and detail pair, or null when none matches.
		/// Unlike the list readers it has no try block, so a database error reaches the caller.
		/// </summary>
		public static CostsDet retreiveInvoiceDet(long InvoiceId, int DetId)
		{
			CostsDet res = null;
			MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE theInvoiceId = ?theInvoiceId AND DetId = ?DetID LIMIT 1;";
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceId));
			MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?DetId", DetId));

			MySqlDataReader DR = MySQLClass.cmd1.ExecuteReader();
			if (DR.Read())
			{
				res = new CostsDet();
				res.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
				res.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
				res.theItemId = DR["theItemId"] as string;
				res.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
				res.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
				res.Price = DR.GetDouble(DR.GetOrdinal("Price"));
				res.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
				res.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));
			}
			DR.Close();
			return res;
		}

		//--------------------------------------------------------------------------------------------------------------------------------------

		public static List<CostsDet> retreiveCostsDetList(long InvoiceID, MySqlCommand cmd1)
		{
			// Rows come back ordered by DetId on the caller's command. If reading fails partway,
			// the catch keeps the rows added before the error, so the list can be partial as well
			// as empty.
			List<CostsDet> InvoiceDetList = new List<CostsDet>();

			cmd1.CommandText = "SELECT * FROM costsdet WHERE theInvoiceId = ?theInvoiceId ORDER BY DetId;";
			cmd1.Parameters.Clear();
			cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceID));

			try
			{
				MySqlDataReader DR = cmd1.ExecuteReader();
				while (DR.Read())
				{
					CostsDet T = new CostsDet();
					T.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
					T.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
					T.theItemId = DR["theItemId"] as string;
					T.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
					T.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
					T.Price = DR.GetDouble(DR.GetOrdinal("Price"));
					T.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
					T.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));
					InvoiceDetList.Add(T);
				}
				DR.Close();
			}
			catch (Exception Ex)
			{
			}
			return InvoiceDetList;
		}

		/// <summary>
		/// Returns three strings: the related invoice id, the related detail id and a money id. Any
		/// slot whose lookup fails stays null.
		/// </summary>
		public static string[] GetRelatedInvoiceFromCostsDet(string invid) //[0] = invoiceid , [1] = detid, [2] = moneyid
		{
			string[] res = new string[3];

			// CONCAT packs both link columns into one text value. For example, relatedinvoiceid
			// 120 and relateddetid 3 give "120-3", which the split below turns into res[0] = "120"
			// and res[1] = "3". Only the first row read is used.
			MySQLClass.cmd1.CommandText = "SELECT CONCAT(relatedinvoiceid,'-',relateddetid) AS res FROM costsdet WHERE theinvoiceid = ?invid";
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invid", invid));
			MySqlDataReader DR = MySQLClass.cmd1.ExecuteReader();
			try
			{
				// If no row exists, reading the value throws and the catch leaves res[0] and
				// res[1] null. The finally block closes the reader either way, so the shared
				// command can run the next query.
				DR.Read();
				string[] pattern = DR.GetValue<string>(0).Split('-');
				res[0] = pattern[0];
				res[1] = pattern[1];
			}
			catch { }
			finally{ DR.Close(); }

			DR = null;
			// Parameters are not cleared here, so ?invid from the first query binds again in this
			// one.
			MySQLClass.cmd1.CommandText = "SELECT DISTINCT moneyid FROM moneydet WHERE theinvoiceid = ?invid";
			DR = MySQLClass.cmd1.ExecuteReader();
			try
			{
				// Only the first distinct money id read is kept; an invoice with several of them
				// returns just one.
				DR.Read();
				string moneyid = DR.GetValue<string>(0);
				res[2] = moneyid;
			}
			catch { }
			finally { DR.Close(); }

			return res;
		}

		//--------------------------------------------------------------------------------------------------------------------------------------

		public static int GetLastDetIdFromInvoiceId(long InvoiceID)
		{
			// 1 is the fallback when the invoice has no rows (MAX yields NULL, caught by IsDBNull)
			// or when the query fails. So an empty invoice and one whose highest DetId is 1 both
			// return 1. With DetIds 1, 2 and 5 the result is 5, not the count 3.
			int res = 1;

			MySQLClass.cmd1.CommandText = "SELECT MAX(detId) FROM costsdet WHERE theInvoiceId = ?theInvoiceId";
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", InvoiceID));
			try
			{
				MySqlDataReader DR = MySQLClass.cmd1.ExecuteReader();
				if (DR.Read() && !DR.IsDBNull(0))
				{
					res = DR.GetInt32(0);
				}
				DR.Close();
			}
			catch (Exception er)
			{

			}
			return res;
		}

		//-------------------------------------------------------------------------------------------------------------------------------------
		// this function take itemId ,amount , warehouseId
		// return invoice will be on pending and have the same amount or less than amount and same item and same warehouse .
		// this just for !FIFO  inventories

		public static CostsDet retriveInvoicePending(string itemId, double amount, long storeId, MySqlCommand cmd1)
		{
			CostsDet T = null;

			// The WHERE test on invoicesdet.StoreId drops rows with no matching invoicesdet line,
			// so the LEFT JOIN acts like an inner join here. With no ORDER BY, LIMIT 1 returns
			// whichever qualifying row the server yields first. Example: amount 10 accepts a
			// pending row with Quantity 4 or -6 but not one with 12.
			cmd1.CommandText = "SELECT costdet.theInvoiceId , costdet.DetId , costdet.Quantity , costdet.Cost, costdet.Price ," +
							   "costdet.theItemId , costdet.relatedInvoiceId , costdet.relatedDetId " +
							   " FROM costsdet AS costdet " +
							   "LEFT JOIN invoicesdet ON costdet.theInvoiceId =invoicesdet.theInvoiceId " +
							   "AND costdet.DetId = invoicesdet.DetId " +
							   " WHERE costdet.theItemId= ?itemId " +
							   "AND costdet.relatedDetId=0 " +
							   "AND costdet.Quantity <= ?amount " +
							   "AND invoicesdet.StoreId = ?storeId " +  // here  for do same work in each warehouse
							   "LIMIT 1 ; ";
			cmd1.Parameters.Clear();
			cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
			cmd1.Parameters.Add(new MySqlParameter("?amount", amount));
			cmd1.Parameters.Add(new MySqlParameter("?storeId", storeId));
			try
			{

				// Errors are swallowed and leave T null, the same result as no match.
				MySqlDataReader DR = cmd1.ExecuteReader();
				if (DR.Read())
				{
					T = new CostsDet();
					T.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
					T.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
					T.theItemId = DR["theItemId"] as string;
					T.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
					T.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
					T.Price = DR.GetDouble(DR.GetOrdinal("Price"));
					T.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
					T.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));

				}
				DR.Close();
			}
			catch (Exception Ex)
			{

			}

			return T;
		}

		//-------------------------------------------------------------------------------------------------------------------------------------
		// this function take itemId and warehouseId
		// return list[] of invoice will be on pending inside the signle warehouse and this items.
		// this just for !FIFO  inventories

		public static List<CostsDet> retriveCostPending(string itemId, long storeId, MySqlCommand cmd1)
		{
			List<CostsDet> TList = new List<CostsDet>();

			// Uses the same filter as retriveInvoicePending but without the quantity bound or
			// LIMIT. Every open row for the item in that store is returned, in no stated order.
			cmd1.CommandText = "SELECT costdet.theInvoiceId , costdet.DetId , costdet.Quantity , costdet.Cost, costdet.Price ," +
							   "costdet.theItemId ,  costdet.relatedInvoiceId , costdet.relatedDetId " +
							   " FROM costsdet AS costdet " +
							   "LEFT JOIN invoicesdet  ON costdet.theInvoiceId =invoicesdet.theInvoiceId " +
							   "AND costdet.DetId = invoicesdet.DetId " +
							   " WHERE costdet.theItemId= ?itemId " +
							   "AND costdet.relatedDetId=0 " +
							   "AND invoicesdet.StoreId = ?storeId; ";
			cmd1.Parameters.Clear();
			cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
			cmd1.Parameters.Add(new MySqlParameter("?storeId", storeId));
							   
			try
			{

				MySqlDataReader DR = cmd1.ExecuteReader();
				while (DR.Read())
				{
					CostsDet T = new CostsDet();
					T.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
					T.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
					T.theItemId = DR["theItemId"] as string;
					T.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
					T.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
					T.Price = DR.GetDouble(DR.GetOrdinal("Price"));
					T.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
					T.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));
					TList.Add(T);
				}
				DR.Close();
			}
			catch (Exception Ex)
			{
				
			}

			return TList;
		}
		//-------------------------------------------------------------------------------------------------------------------------------------
		// this function take itemId
		// return List of all invoices were have this item
		public static List<CostsDet> hasItem(string itemId)
		{
			List<CostsDet> TList = new List<CostsDet>();

			// Runs on the shared command; a failure keeps the rows read before it.
			MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE theItemId=?itemId ORDER by relatedDetId;";
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?itemId", itemId));
			try
			{
				MySqlDataReader DR = MySQLClass.cmd1.ExecuteReader();
				while (DR.Read())
				{
					CostsDet T = new CostsDet();
					T.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
					T.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
					T.theItemId = DR["theItemId"] as string;
					T.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
					T.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
					T.Price = DR.GetDouble(DR.GetOrdinal("Price"));
					T.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
					T.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));
					TList.Add(T);
				}
				DR.Close();
			}
			catch (Exception Ex)
			{
				
			}

			// The query sorts ascending by relatedDetId, and this reversal makes the list
			// descending. Rows with relatedDetId 5, 0, 2 come back as 5, 2, 0, which puts open
			// rows last.
			TList.Reverse();
			return TList;
		}

		//-------------------------------------------------------------------------------------------------------------------------------------
		// return all items that pending ( need to update their cost)
		public static List<CostsDet> retrivePending()
		{
			List<CostsDet> TList = new List<CostsDet>();

			// Reads every open row, those whose relatedDetId is 0, across all invoices and items.
			MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE relatedDetId=0;";

			try
			{
				MySqlDataReader DR = MySQLClass.cmd1.ExecuteReader();
				while (DR.Read())
				{
					CostsDet T = new CostsDet();
					T.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
					T.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
					T.theItemId = DR["theItemId"] as string;
					T.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
					T.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
					T.Price = DR.GetDouble(DR.GetOrdinal("Price"));
					T.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
					T.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));
					TList.Add(T);
				}
				DR.Close();
			}
			catch (Exception Ex)
			{
				
			}

			return TList;
		}

		// get all related with invoice and detid
		public static List<CostsDet> hasConnectionWith(long invoiceId, int detId)
		{
			List<CostsDet> TList = new List<CostsDet>();

			// Finds the rows that point at the given invoice line, the reverse direction of
			// reading relatedInvoiceId and relatedDetId off one row.
			MySQLClass.cmd1.CommandText = "SELECT * FROM costsdet WHERE relatedDetId = " + detId + " AND relatedInvoiceId = " + invoiceId + ";";

			try
			{
				MySqlDataReader DR = MySQLClass.cmd1.ExecuteReader();
				while (DR.Read())
				{
					CostsDet T = new CostsDet();
					T.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
					T.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
					T.theItemId = DR["theItemId"] as string;
					T.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
					T.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
					T.Price = DR.GetDouble(DR.GetOrdinal("Price"));
					T.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
					T.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));
					TList.Add(T);
				}
				DR.Close();
			}
			catch (Exception Ex)
			{
				
			}
			return TList;
		}

		//-------------------------------------------------------------------------------------------------------------------------------------
		// here delete related with invoiceId from costs
		public static void deleteCosts(string invid)
		{
			// Removes every row of the invoice, binding the id as text. Failures are swallowed and
			// nothing is logged, unlike deleteInvoiceDetList, which reports success as a bool and
			// logs.
			MySQLClass.cmd1.CommandText = "Delete from costsdet where theinvoiceid = ?invid";
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invid", invid));
			try
			{
				MySQLClass.cmd1.ExecuteNonQuery();
			}
			catch { }
		}

		//-------------------------------------------------------------------------------------------------------------------------------------

		public static bool deleteInvoiceDetList(long InvoiceID, MySqlCommand cmd1)
		{
			try
			{
				// true means the statement ran, even if no row matched; false means it threw.
				cmd1.CommandText = "DELETE FROM costsdet WHERE theInvoiceId = ?theInvoiceId;";
				cmd1.Parameters.Clear();
				cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", MySqlDbType.Int64)).Value = InvoiceID;
				cmd1.ExecuteNonQuery();
				if (Vars.SaveQueries)
				{
					Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
				}

				return true;
			}
			catch (Exception Ex)
			{
				return false;
			}
		}

		//-------------------------------------------------------------------------------------------------------------------------------------

		public void insert(MySqlCommand cmd1)
		{
			try
			{
				// Both statements go into one command text. ExecuteScalar runs them and would
				// return the LAST_INSERT_ID value, which is discarded.
				cmd1.CommandText = "INSERT INTO costsdet(theInvoiceId, DetId, Quantity, Cost, Price, theItemId,relatedDetId,relatedInvoiceId ) " +
								   "VALUES  (?theInvoiceId, ?DetId, ?Quantity, ?Cost, ?Price, ?theItemId, ?relatedDetId, ?relatedInvoiceId); ";

				cmd1.CommandText += "SELECT LAST_INSERT_ID();";
				cmd1.Parameters.Clear();
				cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", theInvoiceId));
				cmd1.Parameters.Add(new MySqlParameter("?DetId", DetId));
				cmd1.Parameters.Add(new MySqlParameter("?Quantity", Quantity));
				cmd1.Parameters.Add(new MySqlParameter("?Cost", Cost));
				cmd1.Parameters.Add(new MySqlParameter("?Price", Price));
				cmd1.Parameters.Add(new MySqlParameter("?theItemId", theItemId));
				cmd1.Parameters.Add(new MySqlParameter("?relatedDetId", relatedDetId));
				cmd1.Parameters.Add(new MySqlParameter("?relatedInvoiceId", relatedInvoiceId));

				// DetId keeps the value assigned by the caller, which is the value just inserted.
				cmd1.ExecuteScalar();
				if (Vars.SaveQueries)
				{
					Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
				}
			}
			catch(Exception Ex)
			{
				// Unlike the readers, insert passes every error on to the caller, and nothing is
				// logged for a failed insert.
				throw;
			}
		}

		//-------------------------------------------------------------------------------------------------------------------------------------

		public void update(MySqlCommand cmd1)
		{
			try
			{
				// Every non-key column is overwritten from this object, so fields left at their
				// defaults write zeros or null. A key pair matching no row changes nothing and
				// raises no error.
				cmd1.CommandText = "UPDATE costsdet SET " +
					   " theItemId = ?theItemId, " +
					   " Quantity = ?Quantity, " +
					   " Cost = ?Cost, " +
					   " Price = ?Price, " +
					   " relatedInvoiceId = ?relatedInvoiceId, " +
					   " relatedDetId = ?relatedDetId " +
					   " WHERE DetId = ?DetId AND theInvoiceId = ?theInvoiceId;";
				cmd1.Parameters.Clear();
				cmd1.Parameters.Add(new MySqlParameter("?theInvoiceId", MySqlDbType.Int64)).Value = theInvoiceId;
				cmd1.Parameters.Add(new MySqlParameter("?DetId", MySqlDbType.Int32)).Value = DetId;
				cmd1.Parameters.Add(new MySqlParameter("?Cost", MySqlDbType.Double)).Value = Cost;
				cmd1.Parameters.Add(new MySqlParameter("?Price", MySqlDbType.Double)).Value = Price;
				cmd1.Parameters.Add(new MySqlParameter("?theItemId", MySqlDbType.String)).Value = theItemId;
				cmd1.Parameters.Add(new MySqlParameter("?Quantity", MySqlDbType.Double)).Value = Quantity;
				cmd1.Parameters.Add(new MySqlParameter("?relatedInvoiceId", MySqlDbType.Int64)).Value = relatedInvoiceId;
				cmd1.Parameters.Add(new MySqlParameter("?relatedDetId", MySqlDbType.Int32)).Value = relatedDetId;
				cmd1.ExecuteNonQuery();
				if (Vars.SaveQueries)
				{
					Functions.SaveLogQueries(cmd1.CommandText, cmd1.Parameters);
				}
			}
			catch (MySqlException er)
			{
				// Only MySqlException is caught and rethrown; other exceptions reach the caller as
				// well, since there is no other handler.
				throw;
			}
		}
		

		//------------ CHECK FOR VALIDATION ERRORS ------------
		public bool checkValidationErrors()
		{
			// Discards the message and returns only whether an error was found.
			String temp = "";
			return checkValidationErrors(ref temp);
		}
		public bool checkValidationErrors(ref String error)
		{
			// Returns true when there is an error, not when the object is valid. The item id fails
			// if it is blank or equals the id a new Items object starts with, and each failed
			// check appends one line to error.
			error = "";
			if (String.IsNullOrWhiteSpace(theItemId) || theItemId.Equals(new Items().ItemId)) { error += "لا يمكن أن يكون جزء الطلبية بدون صنف محدد. \n"; }
			if (error.Equals("")) { return false; } else { return true; }
		}



		// to fill the costdet by relideInvoice
		public static List<CostsDet> costsdetsFromInvoice(Invoices invoice, MySqlCommand cmd1)
		{
			List<CostsDet> com = new List<CostsDet>();
			// DetId counts only the kept lines, starting at 1, so it need not match the invoice
			// line's own DetId.
			int i = 1;
			foreach (InvoicesDet item in invoice.InvoiceDetailList)
			{
				// Looks up each line's ItemType with a separate query. Types starting with "b_"
				// get no cost line and do not use up a DetId. Example: lines A (3), B of type
				// "b_x" and C (2) give DetIds 1 and 2 with Quantity -3 and -2.
				if (Functions.GetVal("ItemType" , "items" , "itemid" , item.theItemId).StartsWith("b_"))
				{
					continue;
				}

				CostsDet a = new CostsDet();

				a.theInvoiceId = invoice.InvoiceId;
				a.DetId = i++;
				a.theItemId = item.theItemId;
				// Stored negated. Cost is left 0 and both link fields stay 0, so each new line
				// starts open.
				a.Quantity = -item.Quantity;
				a.Price = item.Price;

				com.Add(a);
			}

			return com;
		}


		// to fill the costdet by relideInvoice New
		public static List<CostsDet> costsdetsFromInvoiceNew(Dictionary<string, Items> DicItems, Invoices invoice, MySqlCommand cmd1)
		{
			List<CostsDet> com = new List<CostsDet>();
			int i = 1;
			foreach (InvoicesDet item in invoice.InvoiceDetailList)
			{
				try
				{
					// Applies the same rule as costsdetsFromInvoice but reads from the preloaded
					// dictionary. A line whose item is missing from it throws KeyNotFoundException
					// and is skipped like a "b_" item, as is one with a null ItemType.
					if (DicItems[item.theItemId].ItemType.StartsWith("b_"))
					{
						continue;
					}
				}
				catch
				{
					continue;
				}
				CostsDet a = new CostsDet();
				a.theInvoiceId = invoice.InvoiceId;
				a.DetId = i++;
				a.theItemId = item.theItemId;
				a.Quantity = -item.Quantity;
				a.Price = item.Price;

				com.Add(a);
			}

			return com;
		}

		//------------
		public static List<CostsDet> hasNoConnection(MySqlCommand cmd1)
		{
			List<CostsDet> TList = new List<CostsDet>();

			// Selects rows with no cost and no link at all, ordered by invoice id and then DetId.
			cmd1.CommandText = "SELECT * FROM costsdet WHERE cost = '0' AND relatedDetId = '0' AND relatedInvoiceId = '0' ORDER BY theinvoiceid ,detid;";
			try
			{
				MySqlDataReader DR = cmd1.ExecuteReader();
				while (DR.Read())
				{
					CostsDet T = new CostsDet();
					T.DetId = DR.GetInt32(DR.GetOrdinal("DetId"));
					T.theInvoiceId = DR.GetInt64(DR.GetOrdinal("theInvoiceId"));
					T.theItemId = DR["theItemId"] as string;
					T.Quantity = DR.GetDouble(DR.GetOrdinal("Quantity"));
					T.Cost = DR.GetDouble(DR.GetOrdinal("Cost"));
					T.Price = DR.GetDouble(DR.GetOrdinal("Price"));
					T.relatedDetId = DR.GetInt32(DR.GetOrdinal("relatedDetId"));
					T.relatedInvoiceId = DR.GetInt64(DR.GetOrdinal("relatedInvoiceId"));
					TList.Add(T);
				}
				DR.Close();
			}
			catch { }

			return TList;
		}


		public bool CheckExistForItems(string ItemID)
		{
			try
			{
				// EXISTS always yields one row holding 0 or 1, so Res is 1 exactly when some
				// costsdet row uses the item. A MySqlException gives false, the same as no use.
				MySQLClass.cmd1.CommandText = "SELECT EXISTS(SELECT 1 FROM costsdet WHERE theItemId = ?ItemID)";
				MySQLClass.cmd1.Parameters.Clear();
				MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?ItemID", ItemID));
				MySqlDataReader DR = MySQLClass.cmd1.ExecuteReader();
				if (DR.HasRows)
				{
					DR.Read();
					int Res = DR.GetInt32(0);
					DR.Close();
					
					if (Res == 1)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
			}
			catch (MySqlException err)
			{
				
			}

			return false;
		}


		/// <summary>
		/// Deletes every row of the invoice on the shared command. Any error reaches the caller,
		/// and the query is logged only after success.
		/// </summary>
		public void PermenantDelete(string invoiceId)
		{
			MySQLClass.cmd1.CommandText = "DELETE FROM costsdet where theinvoiceid = ?invoiceId ;";
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.Add(new MySqlParameter("?invoiceId", invoiceId));
			MySQLClass.cmd1.ExecuteNonQuery();
			if (Vars.SaveQueries)
			{
				Functions.SaveLogQueries(MySQLClass.cmd1.CommandText, MySQLClass.cmd1.Parameters);
			}
		}


		/// <summary>
		/// A null cmd falls back to the shared MySQLClass.cmd1. FIFO is checked first and returns,
		/// so the STN path runs only when FIFO is off, and with both off nothing happens. For STN
		/// the trimmed id is wrapped in single quotes, so " A12 " is passed as "'A12'".
		/// </summary>
		public static void RepairItemCost(string ItemId, MySqlCommand cmd = null)
		{
			if (cmd == null)
			{
				cmd = MySQLClass.cmd1;
			}
			if (GlobalVars.FIFO)
			{
				RepairCode(ItemId.Trim(), cmd);
				return;
			}
			if (GlobalVars.STN)
			{
				Items.UpdateItemsCost("'" + ItemId.Trim() + "'", "", cmd);
			}
		}

		private static void RepairCode(string theitemid, MySqlCommand cmdtemp)
		{
		}
	}
}
