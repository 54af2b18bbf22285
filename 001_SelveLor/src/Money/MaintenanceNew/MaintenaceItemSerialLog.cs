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
            var order = new Classes.MaintenanceNew();
            order.retreiveMaintenance(maintenanceId);
            Fill(Log(maintenanceId, order.ItemId, order.ItemSerial), "AccId", "ItemId");
        }

        /// <summary>The log's rows of the order's item and serial, newest first.</summary>
        public static DataTable Log(string maintenanceId, string itemId, string serial)
        {
            DataTable log = Classes.MaintenanceLog.AllMaintenanceLog(maintenanceId);
            foreach (DataRow r in log.Select())
                if (r["ItemId"].ToString() != itemId || r["السيريال"].ToString() != serial) log.Rows.Remove(r);
            return log;
        }
    }
}
