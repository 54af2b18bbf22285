using static SelveLor.Global.Enums;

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

    /// <summary>
    /// The stages of a production run by what they complete, as its ProdStatus reaches them.
    /// </summary>
    public static class ProductionStatus
    {
        public const ProductionStages New = ProductionStages.Stage1;
        public const ProductionStages InputCompleted = ProductionStages.Stage2;
        public const ProductionStages OutputCompleted = ProductionStages.Stage3;
        public const ProductionStages Sent = ProductionStages.Stage4;
        public const ProductionStages Prodused = ProductionStages.Stage5;
    }

    public static class ProductionInfo24
    {
        /// <summary>
        /// The last status at which a stage can still be saved again.
        /// </summary>
        public static class ProdStage
        {
            public const ProductionStages Stage2Closed = ProductionStages.Stage2;
            public const ProductionStages Stage3Closed = ProductionStages.Stage3;
        }
    }

    /// <summary>
    /// A total by a key, as production groups its lines and expenses by the product's row.
    /// </summary>
    public class ab<TKey, TValue>
    {
        public TKey col3;
        public TValue totval;

        public ab(TKey col3, TValue totval)
        {
            this.col3 = col3;
            this.totval = totval;
        }
    }
}
