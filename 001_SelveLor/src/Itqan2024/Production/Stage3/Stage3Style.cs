/*
 * Lays out the fields of a left row. SearcherWidth first sizes the account box as a fraction of
 * the panel width and places it next to the number label. InitTypes then passes the cost and note
 * boxes, with weights 1 and 2, to setBoxesBounds, using the account box's top, height and left
 * edge, and makes them visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Production.Stage3
{
    class Stage3Style
    {
        public static async Task InitTypes(Stage3LeftControl stage3LeftControl)
        {

            SearcherWidth(stage3LeftControl);

            List<Control> listtext = new List<Control>();
            List<double> listparts = new List<double>();

            listtext.Add(stage3LeftControl.txt_Note);
            listparts.Add(2);

            listtext.Add(stage3LeftControl.txt_Cost);
            listparts.Add(1);

            // Both lists are reversed together, so each weight stays paired with its box, and cost
            // now comes first.
            listtext.Reverse();
            listparts.Reverse();
            Style.ControlsStyle.setBoxesBounds(stage3LeftControl.txt_AccountString.Top, stage3LeftControl.txt_AccountString.Height, 2, null, 2, stage3LeftControl.txt_AccountString.Left + 2, listparts.ToArray(), listtext.ToArray());
            listtext.ForEach(it => it.Visible = true);
        }
        static private void SearcherWidth(Stage3LeftControl Stage3LeftCtrl)
        {
            if (Stage3LeftCtrl.PP.Width == 0 || Stage3LeftCtrl.PP.Height == 0) return;
            // The cast to int truncates the product toward zero.
            int i = (int)(Stage3LeftCtrl.PP.Width * Global24.StaticVars.ItemSearcherWidth);
            // An unchanged width returns early and skips repositioning.
            if (i == Stage3LeftCtrl.txt_AccountString.Width) return;
            Stage3LeftCtrl.txt_AccountString.Width = i;
            // The account box ends 2 pixels left of the number label. For example, a label at 568
            // with a width of 180 gives 386, and lbl_AccId is placed at the same left edge.
            Stage3LeftCtrl.lbl_AccId.Left = Stage3LeftCtrl.txt_AccountString.Left = Stage3LeftCtrl.lbl_Number.Left - Stage3LeftCtrl.txt_AccountString.Width - 2;
        }

    }
}
