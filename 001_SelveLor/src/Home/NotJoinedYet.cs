// Placeholders (called members only) for classes of folders not joined yet that the joined code calls; the issue that joins the real class deletes its entry.

namespace SelveLor.Items.Serials
{
    public class ItemSerialReports
    {
        public enum ItemSerialType { Remaining, Sell, SellExpired, ReturnBuy }
    }
}

namespace SelveLor.Orders.OrderFunction
{
    public class NonControlFun
    {
        public static string QueryCostFIFO(string itemid, string round)
        {
            return "update items set itemcost = '" + Classes.Items.getFIFOCost(itemid).ToString(round) + "'  where itemid = '" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(itemid ?? "") + "' ;";
        }
    }
}

namespace SelveLor.Orders
{
    public partial class OrdersAll
    {
        public static double DiscountSum;
    }
}

namespace SelveLor.Welcome
{
    public class StartForm
    {
        public static System.Windows.Forms.Form myHome;
    }
}
