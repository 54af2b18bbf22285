/*
 * Keeps item partitions in the MySQL table itempartition, using the shared command
 * MySQLClass.cmd1. Insert binds the fields and runs the insert and LAST_INSERT_ID() in one
 * ExecuteScalar call, then writes the new id back onto the object. Delete and RetrievePartition
 * hand the work to Production with the table name and the "Partition" prefix. AllPartitions fills
 * a grid-ready DataTable for a date range. Each method clears cmd1's parameters before and after
 * use, because the command is shared.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The split of an item into parts: a sell invoice takes the item out and a buy invoice puts
    /// its parts in (table itempartition, as UpdateForm step 1037 creates it).
    /// </summary>
    public class ItemPartition
    {
        public long PartitionId { get; set; }
        public string PartitionString { get; set; } = "";
        public Invoices InvoiceSell { get; set; } = new Invoices();
        public Invoices InvoiceBuy { get; set; } = new Invoices();
        public DateTime PartitionDate { get; set; } = DateTime.Now;
        public string Note { get; set; } = "";

        public static string CreatePartitionMYSQLQuery()
        {
            // CostMoneyId and IsActive have no properties here; Insert always writes 0 and 'Y'
            // into them. IF NOT EXISTS makes repeated creation harmless.
            return "CREATE TABLE IF NOT EXISTS itempartition(PartitionId BIGINT AUTO_INCREMENT,PartitionString VARCHAR(300),InvoiceBuyId BIGINT,InvoiceSellId BIGINT," +
                "CostMoneyId BIGINT,PartitionDate DATETIME,Note TEXT,IsActive CHAR(1),PRIMARY KEY(PartitionId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        }

        public bool Insert()
        {
            // Without clearing, parameters left from another use of the shared command would stay
            // bound alongside these.
            MySQLClass.cmd1.Parameters.Clear();
            MySQLClass.cmd1.Parameters.AddWithValue("@PartitionString", PartitionString ?? "");
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceBuyId", InvoiceBuy.InvoiceId);
            MySQLClass.cmd1.Parameters.AddWithValue("@InvoiceSellId", InvoiceSell.InvoiceId);
            MySQLClass.cmd1.Parameters.AddWithValue("@PartitionDate", PartitionDate);
            MySQLClass.cmd1.Parameters.AddWithValue("@Note", Note ?? "");
            MySQLClass.cmd1.CommandText = "INSERT INTO itempartition (PartitionString,InvoiceBuyId,InvoiceSellId,CostMoneyId,PartitionDate,Note,IsActive) " +
                "VALUES (@PartitionString,@InvoiceBuyId,@InvoiceSellId,0,@PartitionDate,@Note,'Y');SELECT LAST_INSERT_ID();";
            // The scalar is the LAST_INSERT_ID() row, so PartitionId becomes the new
            // auto-increment id.
            PartitionId = Convert.ToInt64(MySQLClass.cmd1.ExecuteScalar());
            MySQLClass.cmd1.Parameters.Clear();
            return PartitionId > 0;
        }

        public bool Delete() => Production.Delete("itempartition", "Partition", PartitionId);

        /// <summary>The partition of the id with its invoices; null when there is none.</summary>
        public static ItemPartition RetrievePartition(long id)
        {
            Production partition = Production.Retrieve("itempartition", "Partition", id);
            // The id comes from the argument; Production's ProductionString and ProductionDate map
            // onto the partition's string and date.
            return partition == null ? null : new ItemPartition { PartitionId = id, PartitionString = partition.ProductionString, InvoiceSell = partition.InvoiceSell,
                InvoiceBuy = partition.InvoiceBuy, PartitionDate = partition.ProductionDate, Note = partition.Note };
        }

        /// <summary>The partitions of the days from from to to (their number, name, date and note), the newest first.</summary>
        public static DataTable AllPartitions(DateTime from, DateTime to)
        {
            MySQLClass.cmd1.Parameters.Clear();
            // Times are dropped, and DATE() with an inclusive BETWEEN covers whole days: from 5th
            // 14:00 to 5th 09:00 returns all of the 5th. If from is later than to, the table is
            // empty.
            MySQLClass.cmd1.Parameters.AddWithValue("@From", from.Date);
            MySQLClass.cmd1.Parameters.AddWithValue("@To", to.Date);
            // The date column is formatted text, so ordering uses the raw PartitionDate, with
            // PartitionId breaking ties.
            MySQLClass.cmd1.CommandText = "SELECT PartitionId AS 'رقم العملية', PartitionString AS 'البيان', DATE_FORMAT(PartitionDate, '%d-%m-%Y') AS 'التاريخ', Note AS 'ملاحظات' " +
                "FROM itempartition WHERE DATE(PartitionDate) BETWEEN @From AND @To ORDER BY PartitionDate DESC, PartitionId DESC;";
            DataTable table = new DataTable();
            new MySqlDataAdapter(MySQLClass.cmd1).Fill(table);
            MySQLClass.cmd1.Parameters.Clear();
            return table;
        }
    }
}
