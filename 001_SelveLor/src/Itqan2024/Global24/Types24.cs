namespace SelveLor.Itqan2024.Global24
{
    public enum FormType
    {
        Invoice,
        Order,
        ArchiveOrder,
        Buy,
    }

    public enum OpType
    {
        Buy,
        Sell,
        Machine,
        ReturnBuy,
        ReturnSell,
        PurchaseInvoice,
        SellReturn,
        NormalSell,
        AdminXchange,
        ealSal,
    }

    public enum ProcessType
    {
        Add,
        Edit,
        Show,
        NEW,
        SetId,
        FormLoad,
    }
}
