namespace SelveLor.Items.MultiItemProduction
{
    /// <summary>
    /// The production of several items at once, which MainForm opens by "MultiItemsProduction" for
    /// the standard cost system (STN) only: the items' production screen (ItemProduction), whose
    /// production holds as many made items as it is given.
    /// </summary>
    public class ItemProductionForm : ItemProduction.ItemProductionForm
    {
        public ItemProductionForm(string id, char send) : base(id, send) { }
    }

    /// <summary>The productions' list for "MultiItemsProduction": it opens them as "MultiItemsProduction" (which has no partial finishing).</summary>
    public class ItemProductionAll : ItemProduction.ItemProductionAll
    {
        public ItemProductionAll()
        {
            screen = "MultiItemsProduction";
            PP.Controls["btn_Partial"].Visible = false;
        }
    }
}
