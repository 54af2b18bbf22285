using System;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// A production (table production): the sell invoice of the materials that it used, the buy
    /// invoice of what it made and the voucher of its costs. A production whose IsActive is 'N'
    /// is not finished yet.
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

        public bool Insert()
        {
            try
            {
                MySQLClass.cmd1.Parameters.Clear();
                MySQLClass.cmd1.Parameters.AddWithValue("@ProductionString", ProductionString ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceBuyId", InvoiceBuy == null ? 0 : InvoiceBuy.InvoiceId);
                MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceSellId", InvoiceSell == null ? 0 : InvoiceSell.InvoiceId);
                MySQLClass.cmd1.Parameters.AddWithValue("@CostMoneyId", CostMoney == null ? 0 : CostMoney.MoneyId);
                MySQLClass.cmd1.Parameters.AddWithValue("@ProductionDate", ProductionDate);
                MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note ?? "");
                MySQLClass.cmd1.Parameters.AddWithValue("@IsActive", IsActive.ToString());
                MySQLClass.cmd1.CommandText = "INSERT INTO production (ProductionString,InvoiceBuyId,InvoiceSellId,CostMoneyId,ProductionDate,Note,IsActive) " +
                    "VALUES (@ProductionString,@InvoiceBuyId,@InvoiceSellId,@CostMoneyId,@ProductionDate,@Note,@IsActive);SELECT LAST_INSERT_ID();";
                ProductionId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
                MySQLClass.cmd1.Parameters.Clear();
                return true;
            }
            catch (MySqlException) { }
            return false;
        }

        /// <summary>What the productions that are not finished will still make of an item in a store.</summary>
        public static double UnfinishedProductionQuant(string itemId, long storeId)
        {
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@itemId", itemId ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@storeId", storeId);
            MySQLClass.cmd1.CommandText = "SELECT IFNULL(SUM(ABS(d.Quantity)), 0) FROM invoicesdet AS d JOIN production AS p ON p.InvoiceBuyId = d.theInvoiceId " +
                "WHERE p.IsActive = 'N' AND d.theItemId = @itemId AND d.StoreId = @storeId;";
            double quantity = Convert.ToDouble(MySQLClass.cmd1.ExecuteScalar());
            MySQLClass.cmd1.Parameters.Clear();
            return quantity;
        }
    }
}
