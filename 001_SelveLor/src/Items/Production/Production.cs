namespace SelveLor.Items.Production
{
    /// <summary>
    /// The production screen as MainForm opens it by "Production" ('N' sends to production, 'Y'
    /// finishes): the same screen as the items' production (ItemProduction.ItemProductionForm).
    /// </summary>
    public class Production : ItemProduction.ItemProductionForm
    {
        public Production(string id, char send) : base(id, send) { }
    }

    /// <summary>The productions' list as MainForm opens it by "ProductionAll": it opens them as "Production" (which has no partial finishing).</summary>
    public class ProductionAll : ItemProduction.ItemProductionAll
    {
        public ProductionAll()
        {
            screen = "Production";
            PP.Controls["btn_Partial"].Visible = false;
        }
    }
}
