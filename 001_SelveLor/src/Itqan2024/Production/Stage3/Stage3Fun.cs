/*
 * Drives the two linked lists of the third production stage. The right list holds order detail
 * rows, and the left list holds the money detail rows of whichever right row is opened.
 * LoadStage3Right builds the right scroller once and fills it from the order's detail list.
 * LoadStage3Left creates or clears the left scroller, loads the given list, records the opened
 * right index and recolors the right rows to mark it. SaveLeftStage3Pro reads the left rows back
 * and stores the result on the opened right row. All shared state lives on the StartProduction
 * object.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SelveLor.Itqan2024.Production.Stage3
{
    class Stage3Fun
    {
        public static async void LoadStage3Right(StartProduction startProduction )
        {
            // The right scroller is built only on the first call. Later calls leave it as it is
            // and do not reload the order details.
            if (startProduction.RightStage3VScroller == null)
            {
                //===========Init
                startProduction.RightStage3OpenedIdx = 0;
                //==============
                int PAllHeight = startProduction.form.P_Stage3.Height - startProduction.form.P_Stage3_Right.Top;
                // Only whole 35-pixel rows fit. For example, a stage height of 500 with the panel
                // top at 40 gives 460 / 35 = 13 rows, and the panel is trimmed to 455.
                int NumofP2Records = PAllHeight / 35;
                startProduction.form.P_Stage3_Right.Height = NumofP2Records * 35;
                startProduction.RightStage3VScroller = new SelveLor.Style.VerticalScroller(startProduction.form.P_Stage3_Right, null, null, "Stage3Right", NumofP2Records, startProduction.form);
                startProduction.RightStage3VScroller.objects = new object[1];
                startProduction.RightStage3VScroller.objects[0] = startProduction;
                startProduction.RightStage3VScroller.LoadData(startProduction.production24.Order1.OrderDetailList);
            }
        }

        internal static void LoadStage3Left(StartProduction startProduction,List<SelveLor.Classes.MoneyDet> listMdets, int idx )
        {
            // Opening a right row resets the left opened index every time.
            startProduction.LeftStage3OpenedIdx = -1;
            if (startProduction.LeftStage3VScroller == null)
            {
                int PAllHeight = startProduction.form.P_Stage3.Height - startProduction.form.P_Stage3_Left.Top;
                int NumofP2Records = PAllHeight / 35;
                startProduction.form.P_Stage3_Left.Height = NumofP2Records * 35;
                startProduction.LeftStage3VScroller = new SelveLor.Style.VerticalScroller(startProduction.form.P_Stage3_Left, startProduction.form.Scroll_U_Stage3, startProduction.form.Scroll_D_Stage3, "Stage3", NumofP2Records, startProduction.form, true, startProduction.form.LineStage3);
                startProduction.LeftStage3VScroller.objects = new object[1];
                startProduction.LeftStage3VScroller.objects[0] = startProduction;
            }
            else
                startProduction.LeftStage3VScroller.Clear();
            // An existing scroller was cleared just above, so only the rows of listmdets are
            // shown.
            startProduction.LeftStage3VScroller.LoadData(listMdets);
            // The index is stored before the loop so that each ColorSelected call compares against
            // the newly opened row.
            startProduction.RightStage3OpenedIdx = idx;
            for (int i = 0; i < startProduction.RightStage3VScroller.rscindex; i++)
            {
                ((Stage3RightControl)startProduction.RightStage3VScroller.MyControl[i]).ColorSelected(startProduction.RightStage3OpenedIdx);
            };
        }

        public static async Task SaveLeftStage3Pro(StartProduction startProduction)
        {
            // The result replaces the opened right row's leftmdetList as a whole. It is not merged
            // with the earlier list.
            List<SelveLor.Classes.MoneyDet> leftmdetList = new List<SelveLor.Classes.MoneyDet>();
            for (int i = 0; i < startProduction.LeftStage3VScroller.rscindex ; i++)
            {
                SelveLor.Classes.MoneyDet mdet = ((Stage3LeftControl)startProduction.LeftStage3VScroller.MyControl[i]).GetMoneyDet();
                // Rows without an account id are dropped, even if they hold an amount or a note.
                if (string.IsNullOrWhiteSpace(mdet.theAccountId)) continue;
                // Tags each entry with the opened right row's zero-based index.
                // Stage3RightControl's constructor filters CostMoney entries by this same key.
                mdet.MoneyDetType = startProduction.RightStage3OpenedIdx.ToString();
                leftmdetList.Add(mdet);
            }
            ((Stage3RightControl)startProduction.RightStage3VScroller.MyControl[startProduction.RightStage3OpenedIdx]).leftmdetList = leftmdetList;
        }
    }
}
