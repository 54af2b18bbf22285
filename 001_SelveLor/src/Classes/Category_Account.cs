/*
 * Maps rows of the category_account table, each linking a category (Cat_user) to an account id
 * with a privilege string, to objects and back through MySQL commands. The instance methods
 * insert, update and delete one row through the shared MySQLClass.cmd1 command, clearing its
 * parameters first because that command is reused across calls. Each write also sets the static
 * AccUserPriv cache to null, so PrepareCat_User_Acc_Privilege has to rebuild it before the next
 * lookup. The static queries join privilegescategories and users to find the rows that apply to a
 * user, or read the whole table as objects or as one delimited string.
 */
using SelveLor.Classes.Database;
using SelveLor.Global;
using SelveLor.Classes;
using System;
using System.Collections.Generic;
using System.Data.Common;
using MySql.Data.MySqlClient;
using System.Threading.Tasks;


namespace SelveLor.Classes
{
	public class Category_Account
	{
		/// <summary>
		/// Cache keyed by "userid_accountId" with the privilege as its value; it is null after any
		/// write until it is rebuilt, so callers have to check for null first.
		/// </summary>
		public static Dictionary<string, string> AccUserPriv;
		public long Category_AccountId { get; set; }
		public long Cat_user { get; set; }
		public string AccountId { get; set; }
		public string Privilege { get; set; }

		/// <summary>
		/// Strings start empty, not null, so an unset object sends "" as its AccountId and
		/// Privilege parameters.
		/// </summary>
		public Category_Account()
		{
			AccountId = "";
			Privilege = "";
		}

		public bool insert()
		{
			AccUserPriv = null;
			try
			{
				MySQLClass.cmd1.Parameters.Clear();
				MySQLClass.cmd1.Parameters.AddWithValue("@Cat_user", Cat_user.ToString());
				MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId);
				MySQLClass.cmd1.Parameters.AddWithValue("@Privilege", Privilege);
				// The INSERT and SELECT LAST_INSERT_ID() run as one command text, so ExecuteScalar
				// returns the new row's id, which update and delete then rely on.
				MySQLClass.cmd1.CommandText = " INSERT INTO category_account (Cat_user,AccountId,Privilege) VALUES (@Cat_user, @AccountId, @Privilege);";
				MySQLClass.cmd1.CommandText += "SELECT LAST_INSERT_ID();";
				Category_AccountId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
				return true;
			}
			catch (MySqlException)
			{


			}
			// Only MySqlException is caught here; any other exception reaches the caller.
			return false;
		}

		public bool update()
		{
			try
			{
				AccUserPriv = null;
				MySQLClass.cmd1.Parameters.Clear();
				MySQLClass.cmd1.Parameters.AddWithValue("@Cat_user", Cat_user.ToString());
				MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId);
				MySQLClass.cmd1.Parameters.AddWithValue("@Privilege", Privilege);
				MySQLClass.cmd1.Parameters.AddWithValue("@Category_AccountId", Category_AccountId.ToString());
				MySQLClass.cmd1.CommandText = " UPDATE category_account SET " +
					" Cat_user = @Cat_user, " +
					" AccountId = @AccountId, " +
					" Privilege = @Privilege " +
					" WHERE Category_AccountId = @Category_AccountId;";
				// Rows are matched by Category_AccountId, so the object must come from insert or a
				// retrieve first; a match of zero rows still returns true.
				MySQLClass.cmd1.ExecuteNonQuery();
				return true;
			}
			catch (MySqlException)
			{


			}
			return false;

		}

		public bool delete()
		{
			try
			{
				AccUserPriv = null;
				MySQLClass.cmd1.CommandText = "DELETE FROM category_account WHERE Category_AccountId = '" + Category_AccountId.ToString() + "';";
				MySQLClass.cmd1.ExecuteNonQuery();
				return true;
			}
			catch
			{
				return false;
			}

		}

		//Cat_user_Acc_Privilege
		public static void PrepareCat_User_Acc_Privilege(MySqlCommand cmd1 = null)
		{
			// Without a command argument the cache is built on cmd3.
			if (cmd1 == null)
			{
				cmd1 = MySQLClass.cmd3;
			}
			AccUserPriv = new Dictionary<string, string>();
			cmd1.CommandText = "SELECT usr.userid,catacc.accountId,catacc.Privilege " +
				"FROM category_account AS catacc " +
				"JOIN privilegescategories AS catusr ON catacc.Cat_user = catusr.CategoryID " +
				"JOIN users AS usr ON usr.theCategoryId = catusr.CategoryID  group by usr.userid,catacc.accountId ;";
			MySqlDataReader dr = cmd1.ExecuteReader();



			string complexKey = "";
			while (dr.Read())
			{
				// For example, user 7 with account "A12" gives the key "7_A12"; the GROUP BY gives
				// each pair once, and a repeated key would overwrite its entry rather than throw
				// on Add.
				complexKey = dr.GetValue<string>(0) + "_" + dr.GetValue<string>(1);
				if (Category_Account.AccUserPriv.ContainsKey(complexKey))
				{
					Category_Account.AccUserPriv[complexKey] = dr["Privilege"] as string;
				}
				else
				{
					Category_Account.AccUserPriv.Add(complexKey, dr["Privilege"] as string);
				}
			}

			dr.Close();

		}

		public static int Count_Cat_User_Acc_Privilege(string UserId = "")
		{
			// A null, empty or blank id falls back to the signed-in user's id.
			if (string.IsNullOrWhiteSpace(UserId))
			{
				UserId = UserParameter.CurrentUser.UserId.ToString();
			}

			MySQLClass.cmd3.Parameters.Clear();
			MySQLClass.cmd3.Parameters.AddWithValue("@UserId", UserId);
			MySQLClass.cmd3.CommandText = "SELECT Count(ca.category_accountId) " +
				"FROM category_account AS ca " +
				"JOIN privilegescategories AS cu ON ca.Cat_user = cu.CategoryID " +
				"JOIN users AS us ON us.theCategoryId = cu.CategoryID " +
				"WHERE us.USERID = @UserId;";

			MySqlDataReader dr = MySQLClass.cmd3.ExecuteReader();


			int count = 0;
			// COUNT returns a single row even when nothing matches, so this read yields 0 in that
			// case.
			if (dr.Read())
			{

				count = dr.GetInt32(0);
			}
			dr.Close();

			return count;

		}





		/// <summary>
		/// Fills this object from the first row with the given Cat_user; if no row exists, the
		/// fields keep their previous values, and read errors are swallowed while finally still
		/// closes the reader.
		/// </summary>
		public void retrieveCatAcc(string Cat_user)
		{
			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.AddWithValue("@Cat_user", Cat_user);
			MySQLClass.cmd1.CommandText = "SELECT * FROM category_account WHERE Cat_user = @Cat_user LIMIT 1;";

			MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
			try
			{
				if (dr.Read())
				{
					// Columns are read by position 0 to 3, so this depends on the table's column
					// order under SELECT *.
					this.Category_AccountId = dr.GetInt64(0);
					this.Cat_user = dr.GetInt64(1);
					this.AccountId = dr.GetValue<string>(2);
					this.Privilege = dr.GetValue<string>(3);
				}

			}
			catch { }
			finally
			{
				dr.Close();
			}
		}

		/// <summary>
		/// Returns every row reachable from the user through its category, or an empty list when
		/// there is none.
		/// </summary>
		public static List<Category_Account> AllCategoryAccounts(string UserId)
		{
			List<Category_Account> CapPRV = new List<Category_Account>();


			MySQLClass.cmd1.Parameters.Clear();
			MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
			MySQLClass.cmd1.CommandText = "SELECT CA.* " +
				"FROM category_account AS CA JOIN privilegescategories AS PC ON CA.Cat_user = PC.CategoryID JOIN users AS US ON US.theCategoryId = PC.CategoryID " +
				"WHERE US.USERID = @UserId;";

			MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
			while (dr.Read())
			{
				Category_Account obj = new Category_Account();
				obj.Category_AccountId = dr.GetInt64(0);
				obj.Cat_user = dr.GetInt64(1);
				obj.AccountId = dr.GetValue<string>(2);
				obj.Privilege = dr.GetValue<string>(3);


				CapPRV.Add(obj);
			}
			dr.Close();
			return CapPRV;
		}

		/// <summary>
		/// Counts the rows whose Cat_user equals the given id for one account; with flag true the
		/// result is true only for a count of exactly 1, with flag false only for more than 1, so a
		/// count of 2 gives false and true respectively.
		/// </summary>
		public static bool CheckIFHas2PrivlgesExist(string UserId, string AccountID, bool flag)
		{
			try
			{
				MySQLClass.cmd1.Parameters.Clear();
				MySQLClass.cmd1.Parameters.AddWithValue("@UserId", UserId);
				MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountID);
				MySQLClass.cmd1.CommandText = "SELECT Count(category_account.Category_AccountId) FROM category_account WHERE Cat_user = @UserId AND AccountId = @AccountId;";
				MySqlDataReader dr = MySQLClass.cmd1.ExecuteReader();
				if (dr.HasRows)
				{
					dr.Read();
					int res = dr.GetInt32(0);
					dr.Close();
					if (flag)
					{
						if (res == 1)
						{
							return true;
						}

						return false;

					}
					else
					{
						if (res > 1)
						{
							return true;
						}

						return false;
					}
				}

			}
			catch (MySqlException)
			{


			}
			return false;


		}

		/// <summary>
		/// Builds one string where fields are joined by SEPD2 and each row ends with SEPR2, falling
		/// back to MySQLClass.cmd1 when no command is given.
		/// </summary>
		public static string AndroidData(MySqlCommand cmd1)
		{
			MySqlDataReader dr = null;
			string str = "";

			try
			{
				string strCMD = "SELECT Category_AccountId,Cat_user,AccountId,Privilege FROM category_account ORDER BY Category_AccountId;";
				if (cmd1 == null)
				{
					MySQLClass.cmd1.CommandText = strCMD;
					dr = MySQLClass.cmd1.ExecuteReader();
				}
				else
				{
					cmd1.CommandText = strCMD;
					dr = cmd1.ExecuteReader();
				}


				while (dr.Read())
				{
					str += dr.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEPD2 + dr.GetValue<string>(1) + Welcome.Globals.GlobalVars.SEPD2 + dr.GetValue<string>(2) + Welcome.Globals.GlobalVars.SEPD2 + dr.GetValue<string>(3) + Welcome.Globals.GlobalVars.SEPR2;
				}
				if (!str.Equals(""))
				{
					// Removing the last character drops the trailing row separator from the final
					// row.
					str = str.Substring(0, str.Length - 1);
				}
				else
				{
					// An empty table yields a single space instead of an empty string.
					str = " ";
				}
			}
			catch
			{

			}
			finally
			{
				if (dr != null)
				{
					dr.Close();
				}
			}
			return str;



		}

		public static async Task<List<Category_Account>> AllCategoryAsync(MySqlCommand cmd1 = null)
		{
			if (cmd1 == null)
				cmd1 = MySQLClass.cmd1;

			List<Category_Account> Capr = new List<Category_Account>();

			cmd1.CommandText = "SELECT Category_AccountId,Cat_user,AccountId,Privilege FROM category_account ORDER BY Category_AccountId;";


			// Only opening the reader is awaited; the rows are then read synchronously with Read.
			DbDataReader dr = await cmd1.ExecuteReaderAsync();

			while (dr.Read())
			{
				Category_Account obj = new Category_Account();
				obj.Category_AccountId = dr.GetInt64(0);
				obj.Cat_user = dr.GetInt64(1);
				obj.AccountId = dr.GetValue<string>(2);
				obj.Privilege = dr.GetValue<string>(3);

				Capr.Add(obj);
			}
			dr.Close();
			return Capr;
		}

		// Get all Category
		public static List<Category_Account> AllCategory(MySqlCommand cmd1 = null)
		{
			if (cmd1 == null)
				cmd1 = MySQLClass.cmd1;

			List<Category_Account> Capr = new List<Category_Account>();

			cmd1.CommandText = "SELECT Category_AccountId,Cat_user,AccountId,Privilege FROM category_account ORDER BY Category_AccountId;";


			MySqlDataReader dr = cmd1.ExecuteReader();
			while (dr.Read())
			{
				Category_Account obj = new Category_Account();
				obj.Category_AccountId = dr.GetInt64(0);
				obj.Cat_user = dr.GetInt64(1);
				obj.AccountId = dr.GetValue<string>(2);
				obj.Privilege = dr.GetValue<string>(3);

				Capr.Add(obj);
			}
			dr.Close();
			return Capr;
		}





	}
}
