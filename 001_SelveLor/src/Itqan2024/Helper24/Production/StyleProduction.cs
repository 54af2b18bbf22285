/*
 * Styles the production screen: it paints the panels and stage arrows, lays out a product row's
 * boxes by its item type, and colors the five stage labels by progress. The StartProduction
 * constructor calls PaintPanels. Every save stage calls StageColor, so the labels follow
 * ProdStatus. InitTypes first sizes the item search box, then awaits the item type lookup before
 * placing the remaining boxes, so the row's layout depends on that database result.
 */
using SelveLor.Classes;
using SelveLor.Itqan2024.Controls;
using SelveLor.Style;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Helper24.Production
{
    public class StyleProduction
    {

        public static void PaintPanels(Orders24 form)
        {
            ControlsStyle.PanelBackground(form.P_ProductionAll);

            ControlsStyle.PanelBackground(form.PHeaderProduction);
            ControlsStyle.PanelBackground(form.P_Stage1);
            ControlsStyle.PanelBackground(form.P_Stage2);
            ControlsStyle.PanelBackground(form.P_Stage3);

            form.LStage1Data.Font = ControlsStyle.coconFont[6];
            form.LStage3Data.Font = ControlsStyle.coconFont[6];
            // Each picture box loads its own copy of the image, so rotating one a quarter turn
            // clockwise leaves the others unchanged.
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
        }
        public static async Task InitTypes(string ItemId, ProductionControl productionControl)
        {
            SearcherWidth(productionControl);
            List<Control> listtext = new List<Control>();
            List<double> listparts = new List<double>();
            ItemsTypes24 itemtype = await SelveLor.Itqan2024.Controls.LoadItemData.AddItemsTypes24RunTime(ItemId, productionControl.startProduction.form.DB24.cmd24);

            // The color box is shown only for item types with a nonzero Color; otherwise it is
            // hidden and takes no space in the row.
            if (itemtype.Color != 0)
            {
            listtext.Add(productionControl.cmb_Color);
            listparts.Add(1);
            }
            else productionControl.cmb_Color.Visible = false;
            listtext.Add(productionControl.txt_Quantity);
            listparts.Add(1);
            listtext.Add(productionControl.txt_Price);
            listparts.Add(1);
            listtext.Add(productionControl.txt_TotalPrice);
            listparts.Add(1);
            // After reversing, the total box comes first and the quantity box, or the color box
            // when present, comes last in the order passed to setBoxesBounds; every box has the
            // same weight of 1.
            listtext.Reverse(); listparts.Reverse();
            ControlsStyle.setBoxesBounds(productionControl.txt_Item.Top, productionControl.txt_Item.Height, 2, null, 2, productionControl.txt_Item.Left + 2, listparts.ToArray(), listtext.ToArray());
            listtext.ForEach(it => it.Visible = true);

        }
        private static void SearcherWidth(ProductionControl productionControl)
        {
            // Skips sizing while the panel has no size yet, since a zero width would shrink the
            // search box to nothing.
            if (productionControl.PP.Width == 0 || productionControl.PP.Height == 0) return;
            // For example, a 900-pixel panel with ItemSearcherWidth 0.4 gives 360; nothing moves
            // if the box already has that width.
            int width = (int)(productionControl.PP.Width * Global24.StaticVars.ItemSearcherWidth);
            if (width == productionControl.txt_Item.Width) return;
            productionControl.txt_Item.Width = width;
            // The search box's right edge sits 2 pixels left of lbl_Number, and lbl_ItemId is
            // moved to the same left edge.
            productionControl.lbl_ItemId.Left = productionControl.txt_Item.Left = productionControl.lbl_Number.Left - productionControl.txt_Item.Width - 2;
        }

        public static void StageColor(StartProduction startProduction)
        {
            List<Control> listStages = new List<Control>() { startProduction.form.Stage1, startProduction.form.Stage2, startProduction.form.Stage3, startProduction.form.Stage4, startProduction.form.Stage5 };
            for (int i = 0; i < 5; i++)
            {
                // Labels of stages already reached are white and the rest use the theme color;
                // when ProdStatus casts to 3, Stage1 to Stage3 are white while Stage4 and Stage5
                // are not.
                if (i < (int)startProduction.production24.ProdStatus)
                {
                    listStages[i].ForeColor = Color.White;
                }
                else
                {
                    listStages[i].ForeColor = ControlsStyle.getColor(2, 0);
                }
            }
        }

    }
}
