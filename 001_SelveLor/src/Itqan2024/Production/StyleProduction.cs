/*
 * Static helpers that style the production screen of the order form and lay out the item row of a
 * stage-two production control. PaintPanels sets the panel backgrounds and a label font, loads the
 * same arrow image into five picture boxes rotated by 90 degrees, and attaches a searcher to the
 * production account box. InitTypes awaits the item's type record from the form's database
 * command, then chooses which input boxes to show and places them beside the item searcher, which
 * SearcherWidth has resized first. StageColor shows the stages already reached in white and shows
 * the close button only at the fourth stage.
 */
using SelveLor.Classes;
using static SelveLor.Global.Enums;
using SelveLor.Itqan2024.Controls;
using SelveLor.Orders;
using SelveLor.Style;
using SelveLor.Itqan2024.Global24;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Production
{
    public class StyleProduction
    {
        public static void PaintPanels(Orders24 form)
        {
            ControlsStyle.PanelBackground(form.P_ProductionAll, 1, 4);
            ControlsStyle.PanelBackground(form.PHeaderProduction, 1, 4);
            ControlsStyle.PanelBackground(form.P_Stage1, 1, 4);
            ControlsStyle.PanelBackground(form.P_Stage2, 1, 4);
            ControlsStyle.PanelBackground(form.P_Stage3, 1, 4);
            ControlsStyle.PanelBackground(form.P_SubItemsProAll, 1, 4);
            form.LStage1Data.Font = ControlsStyle.coconFont[6];
            // Each picture box loads its own Image from the file, so rotating one leaves the
            // others unchanged; the path is relative to the working directory.
            form.Pic_Stage1.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
            form.Pic_Stage1.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            form.Pic_Stage2.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
            form.Pic_Stage2.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            form.Pic_Stage3.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
            form.Pic_Stage3.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            form.Pic_Stage4.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
            form.Pic_Stage4.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            form.Pic_Stage5.Image = Image.FromFile("SystemFiles/V-Imgs/win8DownArrowWhite.png");
            form.Pic_Stage5.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            // No reference to the searcher is kept; the account text box is passed twice, as is
            // lbl_AccProId.
            new A_Searcher(form.txt_AccountPro.Parent, form.txt_AccountPro.Parent.Parent, form.txt_AccountPro, form.lbl_AccProId, form.lbl_AccProId, form.txt_AccountPro, "AccountChild", 4, 4);
        }
        public static async Task InitTypes(string ItemId, Stage2.Stage2LeftControl productionControl)
        {
            SearcherWidth(productionControl);
            List<Control> listtext = new List<Control>();
            List<double> listparts = new List<double>();
            // itemtype may be null, and then only unit, quantity, price and total price are laid
            // out and Pic_Open is hidden.
            ItemsTypes24 itemtype = await LoadItemData.AddItemsTypes24RunTime(ItemId, productionControl.startProduction.form.DB24.cmd24);
            listtext.Add(productionControl.cmb_Unit); listparts.Add(1);
            productionControl.cmb_Unit.Visible = true;
            // The colour box is shown only when the type has a non-default colour.
            if (itemtype != null && itemtype.Color != default)
            {
                listtext.Add(productionControl.cmb_Color); listparts.Add(1);
            }
            else productionControl.cmb_Color.Visible = false;
            if (itemtype != null && itemtype.SubItem == SelveLor.Global.Enums.SubItem.Aluminium)
            { listtext.Add(productionControl.txt_TotWeight); listparts.Add(1); }
            else productionControl.txt_TotWeight.Visible = false;
            listtext.Add(productionControl.txt_Quantity); listparts.Add(1);
            listtext.Add(productionControl.txt_Price); listparts.Add(1);
            listtext.Add(productionControl.txt_TotalPrice); listparts.Add(1);
            // With no sub items the boxes start 2 pixels from the edge; otherwise they start at
            // Pic_Open's right edge, leaving room for that icon.
            int StartLeft = itemtype == null || itemtype.SubItem == SelveLor.Global.Enums.SubItem.NoSub ? 2 : productionControl.Pic_Open.Right;
            if (itemtype != null && itemtype.SubItem != SelveLor.Global.Enums.SubItem.NoSub)
                productionControl.Pic_Open.Visible = true;
            else productionControl.Pic_Open.Visible = false;
            // The lists are built in parallel, with one weight of 1 per box, and reversed together
            // so the total price box comes first; a coloured aluminium item gives six equal parts,
            // a plain item four.
            listtext.Reverse(); listparts.Reverse();
            ControlsStyle.setBoxesBounds(productionControl.txt_Item.Top, productionControl.txt_Item.Height, 2, null, StartLeft, productionControl.txt_Item.Left + 2, listparts.ToArray(), listtext.ToArray());
            // Visible is set again after layout, so every laid-out box shows even if it was hidden
            // before.
            listtext.ForEach(it => it.Visible = true);
        }
        /// <summary>
        /// Gives txt_Item the fraction StaticVars.ItemSearcherWidth of PP's width, for example 0.4
        /// of 800 gives 320, and sets txt_Item and lbl_ItemId to end 2 pixels left of lbl_Number; a
        /// zero-sized PP or an unchanged width leaves everything as it is.
        /// </summary>
        private static void SearcherWidth(Stage2.Stage2LeftControl productionControl)
        {
            if (productionControl.PP.Width == 0 || productionControl.PP.Height == 0) return;
            int width = (int)(productionControl.PP.Width * StaticVars.ItemSearcherWidth);
            if (width == productionControl.txt_Item.Width) return;
            productionControl.txt_Item.Width = width;
            productionControl.lbl_ItemId.Left = productionControl.txt_Item.Left = productionControl.lbl_Number.Left - productionControl.txt_Item.Width - 2;
        }
        /// <summary>
        /// Stages whose index is below the numeric ProdStatus turn white, so a status of 2 whitens
        /// Stage1 and Stage2 and gives the other three colour 2.
        /// </summary>
        public static void StageColor(StartProduction startProduction)
        {
            List<Control> STAGES = new List<Control>() { startProduction.form.Stage1, startProduction.form.Stage2, startProduction.form.Stage3, startProduction.form.Stage4, startProduction.form.Stage5 };
            for (int i = 0; i < 5; i++)
                if (i < (int)startProduction.production24.ProdStatus)
                    STAGES[i].ForeColor = System.Drawing.Color.White;
                else STAGES[i].ForeColor = ControlsStyle.getColor(2);
            startProduction.form.btn_closeProd.Visible = startProduction.production24.ProdStatus == ProductionStages.Stage4;
        }
    }
}
