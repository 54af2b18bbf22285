namespace SelveLor.Classes
{
    /// <summary>
    /// The split of an item into parts: a sell invoice takes the item out and a buy invoice puts
    /// its parts in (table itempartition, as UpdateForm step 1037 creates it).
    /// </summary>
    public class ItemPartition
    {
        public static string CreatePartitionMYSQLQuery()
        {
            return "CREATE TABLE IF NOT EXISTS itempartition(PartitionId BIGINT AUTO_INCREMENT,PartitionString VARCHAR(300),InvoiceBuyId BIGINT,InvoiceSellId BIGINT," +
                "CostMoneyId BIGINT,PartitionDate DATETIME,Note TEXT,IsActive CHAR(1),PRIMARY KEY(PartitionId)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
        }
    }
}
