using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Controls;
using SelveLor.Style;
using SelveLor.Welcome;

namespace SelveLor.Itqan2024.Production
{
    /// <summary>
    /// Holds the form, the production record and the scrollers of the stages shared by all stage
    /// helpers: stage 2 lists the products (right) and the materials of the product opened
    /// (left), with the parts or profiles of the material opened; stage 3 the products and the
    /// expenses of the one opened.
    /// </summary>
    public class StartProduction
    {
        public Orders24 form;
        public Production24 production24;
        public VerticalScroller LeftStage2VScroller, RightStage2VScroller, LeftStage3VScroller, RightStage3VScroller, LeftSubItemVScroller, LeftSubItemAlmVScroller;
        public int LeftStage2OpenedIdx = -1, RightStage2OpenedIdx = 0, LeftStage3OpenedIdx = -1, RightStage3OpenedIdx = 0;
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

        /// <summary>
        /// Keeps the materials shown on the left as the materials of the product opened on the
        /// right (Col1 its index, Col3 its position).
        /// </summary>
        public async Task SaveLeftPro()
        {
            if (LeftStage2VScroller == null || RightStage2VScroller == null || RightStage2OpenedIdx < 0 || RightStage2OpenedIdx >= RightStage2VScroller.rscindex)
                return;
            List<OrdersDet> leftodetList = new List<OrdersDet>();
            for (int i = 0; i < LeftStage2VScroller.rscindex; i++)
            {
                OrdersDet odet = ((Stage2.Stage2LeftControl)LeftStage2VScroller.MyControl[i]).GetOrdersDet();
                // Rows without an item are empty lines and are not kept.
                if (odet == null || string.IsNullOrWhiteSpace(odet.theItemId))
                    continue;
                odet.Col1 = RightStage2OpenedIdx;
                odet.Col3 = RightStage2OpenedIdx + 1;
                leftodetList.Add(odet);
            }
            ((Stage2.Stage2RightControl)RightStage2VScroller.MyControl[RightStage2OpenedIdx]).leftodetList = leftodetList;
        }

        /// <summary>
        /// Keeps the parts shown as the parts of the material opened on the left.
        /// </summary>
        public async Task SaveLeftSubItemProd(int LNumber)
        {
            if (LeftSubItemVScroller == null || LeftStage2VScroller == null || LeftStage2OpenedIdx < 0)
                return;
            List<OrdersDet> parts = new List<OrdersDet>();
            for (int i = 0; i < LeftSubItemVScroller.rscindex; i++)
            {
                OrdersDet part = ((SubItemProdControl)LeftSubItemVScroller.MyControl[i]).GetSubItem();
                if (part != null && !string.IsNullOrWhiteSpace(part.theItemId))
                    parts.Add(part);
            }
            ((Stage2.Stage2LeftControl)LeftStage2VScroller.MyControl[LeftStage2OpenedIdx]).odetSubItem = parts;
        }
    }
}
