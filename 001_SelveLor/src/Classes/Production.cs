using System;
using System.Data;
using System.Linq;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A production (table production): the sell invoice of the materials that it used, the buy
    /// invoice of what it made and the voucher of its costs. A production whose IsActive is 'N'
    /// is not finished yet: its invoices wait in the production tables (invoicesproduction).
    /// </summary>
    public class Production
    {
        public long ProductionId { get; set; }
        public string ProductionString { get; set; }
        public Invoices InvoiceSell { get; set; }
        public Invoices InvoiceBuy { get; set; }
        public Money CostMoney { get; set; }
        public DateTime ProductionDate { get; set; }
        public string Note { get; set; }
        public char IsActive { get; set; }

        public Production(char isActive)
        {
            IsActive = isActive;
            ProductionString = Note = "";
            ProductionDate = DateTime.Now;
        }

        /// <summary>The production's values as the parameters of its INSERT and UPDATE.</summary>
        void AddParameters()
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@ProductionId", ProductionId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProductionString", ProductionString ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceBuyId", InvoiceBuy == null ? 0 : InvoiceBuy.InvoiceId);
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceSellId", InvoiceSell == null ? 0 : InvoiceSell.InvoiceId);
            MySQLClass.cmd1.Parameters.AddWithValue("@CostMoneyId", CostMoney == null ? 0 : CostMoney.MoneyId);
            MySQLClass.cmd1.Parameters.AddWithValue("@ProductionDate", ProductionDate);
            MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@IsActive", IsActive.ToString());
        }

        public bool Insert()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "INSERT INTO production (ProductionString,InvoiceBuyId,InvoiceSellId,CostMoneyId,ProductionDate,Note,IsActive) " +
                    "VALUES (@ProductionString,@InvoiceBuyId,@InvoiceSellId,@CostMoneyId,@ProductionDate,@Note,@IsActive);SELECT LAST_INSERT_ID();";
                ProductionId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool Update()
        {
            try
            {
                AddParameters();
                MySQLClass.cmd1.CommandText = "UPDATE production SET ProductionString = @ProductionString, InvoiceBuyId = @InvoiceBuyId, InvoiceSellId = @InvoiceSellId, " +
                    "CostMoneyId = @CostMoneyId, ProductionDate = @ProductionDate, Note = @Note, IsActive = @IsActive WHERE ProductionId = @ProductionId;";
                MySQLClass.cmd1.ExecuteNonQuery();
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        public bool Delete() => Delete("production", "Production", ProductionId);

        /// <summary>Deletes the row of the id from table, production or itempartition (whose columns are named the same with prefix Partition).</summary>
        internal static bool Delete(string table, string prefix, long id)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", id);
            MySQLClass.cmd1.CommandText = "DELETE FROM " + table + " WHERE " + prefix + "Id = @Id;";
            return MySQLClass.cmd1.ExecuteNonQuery() > 0;
        }

        /// <summary>The production of the id with its invoices (an unfinished one's from the production tables); null when there is none.</summary>
        public static Production RetrieveProduction(long id) => Retrieve("production", "Production", id);

        /// <summary>The row of the id in table, production or itempartition (see Delete), with its invoices; null when there is none.</summary>
        internal static Production Retrieve(string table, string prefix, long id)
        {
            Production production = null;
            long buyId = 0, sellId = 0;
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@Id", id);
            MySQLClass.cmd1.CommandText = "SELECT " + prefix + "String, InvoiceBuyId, InvoiceSellId, " + prefix + "Date, Note, IsActive FROM " + table + " WHERE " + prefix + "Id = @Id;";
            using (MySqlDataReader reader = MySQLClass.cmd1.ExecuteReader())
                if (reader.Read())
                {
                    production = new Production((reader.GetValue<string>(5) ?? "Y").FirstOrDefault()) { ProductionId = id, ProductionString = reader.GetValue<string>(0),
                        ProductionDate = reader.GetDateTime(3), Note = reader.GetValue<string>(4) };
                    buyId = reader.GetInt64(1);
                    sellId = reader.GetInt64(2);
                }
            if (production == null) return null;
            production.InvoiceBuy = SelveLor.Items.ItemMovement.Retrieve(buyId, production.IsActive == 'N');
            production.InvoiceSell = SelveLor.Items.ItemMovement.Retrieve(sellId, production.IsActive == 'N');
            return production;
        }

        /// <summary>The productions of the days from from to to (their number, name, date, state and note), the newest first.</summary>
        public static DataTable AllProductions(DateTime from, DateTime to)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@From", from.Date);
            MySQLClass.cmd1.Parameters.AddWithValue("@To", to.Date);
            MySQLClass.cmd1.CommandText = "SELECT ProductionId AS 'رقم العملية', ProductionString AS 'البيان', DATE_FORMAT(ProductionDate, '%d-%m-%Y') AS 'التاريخ', " +
                "IF(IsActive = 'N', 'غير منتهي', 'منتهي') AS 'الحالة', Note AS 'ملاحظات' FROM production " +
                "WHERE DATE(ProductionDate) BETWEEN @From AND @To ORDER BY ProductionDate DESC, ProductionId DESC;";
            DataTable table = new DataTable();
            new MySqlDataAdapter(MySQLClass.cmd1).Fill(table);
            MySQLClass.cmd1.Parameters.Clear();
            return table;
        }

        /// <summary>What the productions that are not finished will still make of an item in a store.</summary>
        public static double UnfinishedProductionQuant(string itemId, long storeId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemId", itemId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@storeId", storeId);
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM(ABS(d.Quantity)), 0) FROM invoicesdetproduction AS d JOIN production AS p ON p.InvoiceBuyId = d.theInvoiceId " +
                "WHERE p.IsActive = 'N' AND d.theItemId = @itemId AND d.StoreId = @storeId;";
            double quantity = Convert.ToDouble(MySQLClass.cmd1.ExecuteScalar());
            MySQLClass.cmd1.Parameters.Clear();
            return quantity;
        }
    }
}
