using System.Data;

namespace SelveLor.Money.MaintenanceNew
{
    /// <summary>
    /// The log of an item's maintenance order (MaintenanceLog.AllMaintenanceLog): each status of the
    /// item and its serial, the company and when (the log's rows of the order's item and serial: the
    /// cars' orders share the log's numbers).
    /// </summary>
    public class MaintenaceItemSerialLog : Style.PlainScreen
    {
        public MaintenaceItemSerialLog(string maintenanceId) : base("سجل الصيانة", 0)
        {
            BackButton();
            Fill(Log(maintenanceId), "AccId", "ItemId");
        }

        /// <summary>The log's rows of the order, newest first.</summary>
        public static DataTable Log(string maintenanceId)
        {
            var order = new Classes.MaintenanceNew();
            order.retreiveMaintenance(maintenanceId);
            DataTable log = Classes.MaintenanceLog.AllMaintenanceLog(maintenanceId);
            foreach (DataRow r in log.Select())
                if (r["ItemId"].ToString() != order.ItemId || r["السيريال"].ToString() != order.ItemSerial) log.Rows.Remove(r);
            return log;
        }
    }
}
