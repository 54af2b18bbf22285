namespace SelveLor.Money.MaintenanceNew
{
    /// <summary>The log of a maintenance order (MaintenanceLog.AllMaintenanceLog): each status of the item, the company and when.</summary>
    public class MaintenaceItemSerialLog : MoneyScreen
    {
        public MaintenaceItemSerialLog(string maintenanceId) : base("سجل الصيانة", 0)
        {
            BackButton();
            Fill(Classes.MaintenanceLog.AllMaintenanceLog(maintenanceId), "AccId", "ItemId");
        }
    }
}
