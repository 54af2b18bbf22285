using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Itqan2024.Controls.SubItemAlmFolder;

namespace SelveLor.Itqan2024.Production
{
    /// <summary>
    /// A profile of an aluminium material of production stage 2 (a row of the stage's profiles
    /// panel); its changes go straight into the material's profile list.
    /// </summary>
    public class SubItemAlmProdControl : SubItemAlmControl
    {
        public StartProduction startProduction;

        public SubItemAlmProdControl(int i, Panel P2, OrdersDetProfiles odetprof, StartProduction startProduction, string ParentItemId)
            : base(i, odetprof, ParentItemId, startProduction.form, startProduction.form.P_SubItemsAlmProdAll)
        {
            this.startProduction = startProduction;
            Loaded = true;
        }

        protected override async Task Changed()
        {
            await Stage2Fun.ColorSubItemAlm(this);
            startProduction.form.isWarning = true;
        }
    }
}
