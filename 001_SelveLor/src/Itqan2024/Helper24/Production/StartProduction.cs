using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Controls;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Itqan2024.Helper24.Production
{
    /// <summary>
    /// Holds the form, the production record and the two scrollers shared by all stage helpers.
    /// </summary>
    public class StartProduction
    {
        public Orders24 form;
        public Production24 production24;
        public VerticalScroller VScroller = null, RightVScroller = null;
        public int OpenedIdx = 0;
        public StartProduction(Orders24 form, Production24 production24, bool SelectTab = false)
        {
            this.form = form;
            this.production24 = production24;
            // With no production passed in, a new one is created so later stages always have a
            // record to write to.
            if (this.production24 == null) this.production24 = new Production24('Y');

            StyleProduction.PaintPanels(form);

            // Event wiring runs through the home form's Invoke so controls are touched on the UI
            // thread.
            StartForm.myHome.Invoke(new MethodInvoker(() =>
            {
                new EventProduction(this);
            }));
            Start();



        }

        public async void ShowTab(bool SelectTab = false)
        {
            Itqan2024.Global24.StyleAndDefault.AddTab(form, form.P_ProductionAll, Functions.getLangStr("Production"),SelectTab);
        }

        public async Task Start()
        {
            StyleProduction.StageColor(this);
        }

        public async void LoadStageLeft(List<OrdersDet> listOdets, int idx)
        {
            if (VScroller == null)
            {
                // Row count is how many 35-pixel rows fit below the list's top; e.g. 400 pixels
                // give 11 rows and the panel is trimmed to 385.
                int PAllHeight = form.P_Stage2.Height - form.P_Stage2_PAll.Top;
                int NumofP2Records = PAllHeight / 35;
                form.P_Stage2_PAll.Height = NumofP2Records * 35;
                VScroller = new VerticalScroller(form.P_Stage2_PAll, form.Scroll_U_Stage2, form.Scroll_D_Stage2, "Stage2", NumofP2Records, form, true, form.LineStage2);
                VScroller.objects = new object[] { this };
            }
            else VScroller.Clear();
            VScroller.LoadData(listOdets);
            // The right list is set to the left list's height so both panes line up.
            form.P_Stage2_Right.Height = form.P_Stage2_PAll.Height;

            OpenedIdx = idx;
            // Requires LoadStageRight to have run first, since RightVScroller is used here without
            // a null check.
            for (int i = 0; i < RightVScroller.rscindex; i++)
            {
                ((RightControl)RightVScroller.MyControl[i]).ColorSelected(OpenedIdx);
            }


        }

        public async void LoadStageRight()
        {
            // The product list is built only once; later calls keep the existing rows and
            // selection.
            if (RightVScroller == null)
            {
                OpenedIdx = 0;
                int PAllHeight = form.P_Stage2.Height - form.P_Stage2_Right.Top;
                int NumofP2Records = PAllHeight / 35;
                form.P_Stage2_Right.Height = NumofP2Records * 35;
                RightVScroller = new VerticalScroller(form.P_Stage2_Right, null, null, "Stage2Right", NumofP2Records, form, true, null);
                RightVScroller.objects = new object[] { this };
                RightVScroller.LoadData(production24.Order1.OrderDetailList);
            }
        }
        /// <summary>
        /// Collects the material rows shown for product idx, stores them on that product's control,
        /// then saves stage 2.
        /// </summary>
        public async Task BeforeClose(int idx)
        {
            List<OrdersDet> leftodetList = new List<OrdersDet>();
            for (int i = 0; i < VScroller.rscindex; i++)
            {
                OrdersDet odet = ((ProductionControl)VScroller.MyControl[i]).GetOrdersDet();
                // Rows without an item are empty lines and are not saved.
                if (string.IsNullOrWhiteSpace(odet.theItemId))
                {
                    continue;
                }

                odet.Col1 = idx;
                if (Global24.StaticVars.EnableItemUnitEquivalent)
                {
                    var unitid = ItemUnitEquivalent.ItemUnitEquivId(odet.theItemId, "1", form.DB24.cmd24);
                    odet.UnitId = int.Parse(unitid);
                }
                leftodetList.Add(odet);
            }
            ((RightControl)RightVScroller.MyControl[idx]).leftodetList = leftodetList;

            await SaveProduction.SaveStage2(this);

        }
    }
}
