namespace SelveLor.Classes
{
    /// <summary>
    /// The car (resource ResId) that delivers an order on a day (table ordercarlocation), read by
    /// Orders.OrderByAddress.
    /// </summary>
    public class OrderCarDayLocation
    {
        public static string StrQuery = "CREATE TABLE IF NOT EXISTS OrderCarLocation (Id BIGINT AUTO_INCREMENT,OrderId BIGINT,ResId INT,DayDate DATETIME,PRIMARY KEY(Id)) ENGINE=MyISAM DEFAULT CHARSET=utf8;";
    }
}
