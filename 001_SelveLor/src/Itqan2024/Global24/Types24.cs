namespace SelveLor.Itqan2024.Global24
{
    public enum FormType
    {
        Invoice,
        Order,
        ArchiveOrder
    }

    public enum OpType
    {
        Buy,
        Sell,
        Machine,
        ReturnBuy,
        ReturnSell,
        AdminXchange,
    }

    public enum ProcessType
    {
        Add,
        Edit,
        Show
    }
}
