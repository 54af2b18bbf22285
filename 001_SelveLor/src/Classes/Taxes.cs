using System;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A tax that an invoice can carry (table taxes), as Discounts holds its discounts: TaxValue is
    /// the rate, AccountId the account that the tax is booked to, and TaxType whether it is on the
    /// account or on the items' cost and whether the prices include it.
    /// </summary>
    public class Taxes
    {
        public int TaxId { get; set; }
        public string TaxString { get; set; }
        public Type TaxType { get; set; }
        public string TaxDesc { get; set; }
        public string TaxValue { get; set; }
        public string AccountId { get; set; }
        public char isActive { get; set; }

        public Taxes()
        {
            isActive = 'Y';
            TaxString = TaxDesc = TaxValue = "";
            AccountId = "0";
        }

        private void AddParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@TaxId", TaxId);
            MySQLClass.cmd1.Parameters.AddWithValue("@TaxString", TaxString ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@TaxType", (int)TaxType);
            MySQLClass.cmd1.Parameters.AddWithValue("@TaxDesc", TaxDesc ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@TaxValue", TaxValue ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@isActive", isActive.ToString());
        }

        public bool insert()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "INSERT INTO taxes (TaxString,TaxType,TaxDesc,TaxValue,AccountId,isActive) VALUES (@TaxString,@TaxType,@TaxDesc,@TaxValue,@AccountId,@isActive);SELECT LAST_INSERT_ID();";
                TaxId = Convert.ToInt32(MySQLClass.cmd1.ExecuteScalar());
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool update()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "UPDATE taxes SET TaxString = @TaxString, TaxType = @TaxType, TaxDesc = @TaxDesc, TaxValue = @TaxValue, AccountId = @AccountId, isActive = @isActive WHERE TaxId = @TaxId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// Books every tax to the account AccountId.
        /// </summary>
        public static bool updateAll(string AccountId)
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@AccountId", AccountId ?? "");
                MySQLClass.cmd1.CommandText = "UPDATE taxes SET AccountId = @AccountId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                return true;
            }
            catch (MySqlException)
            {
                return false;
            }
        }

        public bool delete()
        {
            isActive = 'N';
            return update();
        }

        private static Taxes Read(MySqlDataReader read)
        {
            string active = read.GetValue<string>("isActive");
            return new Taxes
            {
                TaxId = read.GetValue<int>("TaxId"),
                TaxString = read.GetValue<string>("TaxString"),
                TaxType = (Type)read.GetValue<int>("TaxType"),
                TaxDesc = read.GetValue<string>("TaxDesc"),
                TaxValue = read.GetValue<string>("TaxValue"),
                AccountId = read.GetValue<string>("AccountId"),
                isActive = string.IsNullOrEmpty(active) ? 'Y' : active[0]
            };
        }

        /// <summary>
        /// The tax with this id, or null.
        /// </summary>
        public static Taxes retreiveTax(int ID)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@TaxId", ID);
            MySQLClass.cmd1.CommandText = "SELECT * FROM taxes WHERE TaxId = @TaxId LIMIT 1;";
            using (MySqlDataReader read = MySQLClass.cmd1.ExecuteReader())
                return read.Read() ? Read(read) : null;
        }

        /// <summary>
        /// "id" SEP "name" of every tax.
        /// </summary>
        public static List<string> allTaxes(MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT TaxId, TaxString FROM taxes ORDER BY TaxId ASC;";
            List<string> list = new List<string>();
            using (MySqlDataReader read = cmd.ExecuteReader())
            {
                while (read.Read())
                    list.Add(read.GetValue<string>(0) + Welcome.Globals.GlobalVars.SEP + read.GetValue<string>(1));
            }
            return list;
        }

        /// <summary>
        /// The active taxes; with AddNothing first an entry "none" (id -1).
        /// </summary>
        public static List<Taxes> AllTaxes(bool AddNothing = false, MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            List<Taxes> list = new List<Taxes>();
            if (AddNothing)
                list.Add(new Taxes { TaxId = -1, TaxString = "لا يوجد", AccountId = "", isActive = 'N' });
            cmd.Parameters.Clear();
            cmd.CommandText = "SELECT * FROM taxes WHERE isActive = 'Y';";
            using (MySqlDataReader read = cmd.ExecuteReader())
            {
                while (read.Read())
                    list.Add(Read(read));
            }
            return list;
        }

        /// <summary>
        /// Whether the tax is on the account or on the items' cost, and whether the prices
        /// include it (Inclusive) or it comes on top of them (Exclusive).
        /// </summary>
        public enum Type
        {
            accTaxesInclusive,
            accTaxesExclusive,
            ItemCostInclusive,
            ItemCostExclusive
        }
    }
}
