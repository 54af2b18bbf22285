/*
 * Manages a panel of InnerItemPanel rows that sits inside one entry of the outer list PAll, and
 * scrolls that list through the owning OrdersByHandExperiment form. getAllFieldsData and
 * putAllFieldsData move row data out of and into the child panels in their Controls order.
 * putAllFieldsData also gathers problem items into lists for message boxes. clearInnerPanel
 * collapses the entry, shifts every later PAll entry up and reports a line count to the caller.
 * find and focus share a caller-owned list of already-visited panels, so repeated searches step
 * through successive matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Welcome.Globals;
using SelveLor.Style;

namespace SelveLor.Orders
{
    public class InnerPanel : Panel
    {
        /// <summary>
        /// Owning form whose innerScrollUp and innerScrollDown move the list while focus brings a
        /// panel into view.
        /// </summary>
        private OrdersByHandExperiment form;
        /// <summary>
        /// Outer container whose controls are the entries; one of them is this panel's Parent, and
        /// clearInnerPanel moves the entries that follow it.
        /// </summary>
        public System.Windows.Forms.Panel PAll { get; set ;}
        
        public InnerPanel(System.Windows.Forms.Panel _PAll,OrdersByHandExperiment form)
        {
            PAll = _PAll;
            this.form = form;
        }
        private  void clearInnerPanelFields()
        {
            if (this == null) return;
            // Parent's text boxes are emptied too, except the one named itemType.
            foreach (Control c in Parent.Controls)
            {
                if (c is TextBox && c.Name != "itemType") c.Text = "";
            } 
            foreach (Control c in Controls)
            {
                if (c is InnerItemPanel) ((InnerItemPanel)c).clearFields();
            }
        }
        public void clearInnerPanel(Action<int> arrangeOutterPanel)
        {
            if (this == null || !Visible) return;
            // Parent is shrunk to one line and marked not big before the count below, so it counts
            // as 1.
            Parent.Height = OrdersByHandExperiment.LineHeight;
            clearInnerPanelFields();
            Parent.Controls["isBigLabel"].Text = "0";
            bool Below = false;
            int hiddenCount = 0;
            int vcount = 0;
            // Each visible entry counts 3 lines if big and 1 otherwise; each must have an
            // isBigLabel child. Entries after Parent move up 232 pixels, and their stored pPos
            // text moves with them. Example: A visible and big, Parent, B hidden gives 3 + 1 = 4,
            // plus 1 for hidden B, so arrangeOutterPanel gets 5.
            foreach (Control c in PAll.Controls)
            {
                if(c.Visible)
                    if(c.Controls["isBigLabel"].Text == "1") vcount += 3;
                    else vcount++;
                if (Below)
                {
                    if (!c.Visible)
                        hiddenCount++;
                    c.Top -= 232;
                    c.Controls["pPos"].Text = (int.Parse(c.Controls["pPos"].Text) - 232).ToString();
                }
                if (c == Parent)
                    Below = true;
            }
            vcount += hiddenCount;
            arrangeOutterPanel(vcount);
            Visible = false;
            foreach (Control c in Controls)
                if (c is Panel)
                {
                    foreach (Control i in c.Controls)
                        if (i is TextBox) i.Text = "";
                }
        }
        /// <summary>
        /// Rows are returned in control order; panels whose getData gives null or an empty list are
        /// skipped.
        /// </summary>
        public List<List<string>> getAllFieldsData()
        {
            List<List<string>> res = new List<List<string>>();
            foreach (Control c in Controls)
            {
                if (c is InnerItemPanel)
                {
                    InnerItemPanel p = (InnerItemPanel)c;
                    List<string> Datas = p.getData();
                    if (Datas == null || Datas.Count == 0)
                    {
                        continue;
                    }
                    res.Add(Datas);
                }
            }
            return res;
        }
        public void putAllFieldsData(List<List<string>> data)
        {
            List<string[]> tmp = new List<string[]>(),arNotLoaded = new List<string[]>(), repeatedBarCodes = new List<string[]>() 
                , repeatedItemsN = new List<string[]>(),changedWeight = new List<string[]>();

            bool isBigItems = false, bigP=false,weighChanged=false;
            // A final one-element row "name" marks the data as big items; it is removed from the
            // caller's list before rows are assigned.
            if (data.Count > 0 && data[data.Count - 1].Count == 1 && data[data.Count - 1][0] == "name") {
                isBigItems = true;
                data.Remove(data[data.Count - 1]);
            }
            int idx = 0;
            foreach (Control c in Controls)
            {
                // Rows go to the child panels in order; when there are more panels than rows, the
                // extra panels are left as they are, and rows beyond the last panel are ignored.
                if(idx == data.Count) { 
                    break;
                }
                if (c is InnerItemPanel)
                {
                    InnerItemPanel p = (InnerItemPanel)c;
                    // Each row must have at least five entries, as index 4 names the item in every
                    // report list.
                    if (p.putData(data[idx++], isBigItems, ref weighChanged, ref bigP)) {
                        // tmp holds each item loaded so far, so from the second load of the same
                        // item on, every load is listed again as repeated.
                        if (tmp.FirstOrDefault(it => it.Contains(data[idx - 1][4])) != null)
                            repeatedItemsN.Add(new string[] { data[idx - 1][4] });
                        tmp.Add(new string[] { data[idx - 1][4] });
                    }
                    else
                        arNotLoaded.Add(new string[] { data[idx - 1][4] });
                    if (weighChanged)
                        repeatedBarCodes.Add(new string[] { data[idx - 1][4] });
                    
                    if (bigP)
                        changedWeight.Add(new string[] { data[idx - 1][4] });
                    
                    // Both flags are reset so one row's result does not carry into the next row.
                    bigP = false;
                    weighChanged = false;
                }
            }
            // Each non-empty list gets a heading row at index 0 and is shown in its own message
            // box, in this fixed order.
            if (changedWeight.Count > 0)
            {
                changedWeight.Insert(0, new string[] { "**هناك تغيير بالوزن**" });
                Style.ListBoxMessage.Show(changedWeight, null, true, false);
            }
            if (repeatedItemsN.Count > 0)
            {
                repeatedItemsN.Insert(0, new string[] { "**تكرار الأصناف**" });
                Style.ListBoxMessage.Show(repeatedItemsN, null, true, false);
            }
            if (arNotLoaded.Count > 0)
            {
                arNotLoaded.Insert(0, new string[] { "**البرفيلات الغير موجودة**" });
                Style.ListBoxMessage.Show(arNotLoaded, null, true, false);
            }
            if (repeatedBarCodes.Count > 0)
            {
                repeatedBarCodes.Insert(0, new string[] { "**الباركودات المكرر لأكثر من صنف**" });
                Style.ListBoxMessage.Show(repeatedBarCodes, null, true, false);
            }
        }
        public bool find(string itemString,List<Control> searched)
        {
            foreach (Control c in Controls)
            {
                if (c is InnerItemPanel)
                {
                    // A panel matches on its trimmed itemString or on any barcode part split by
                    // GlobalVars.SEP; panels already in searched are ignored, and searched is not
                    // changed.
                    if (((c as InnerItemPanel).itemString.Trim() == itemString || (c as InnerItemPanel).lblBarCode.Text.Trim().Split(GlobalVars.SEP).Contains(itemString))&& !searched.Contains(c)) return true;
                }
            }
            return false;
        }
        public void focus(string itemString, List<Control> searched)
        {
            foreach (Control c in Controls) { 
                if (c is InnerItemPanel)
                {
                    // The item string and the barcode parts are compared here, as in find, so a
                    // barcode-only match from find gets focus too.
                    if ((c as InnerItemPanel).itemString.Trim() == itemString || (c as InnerItemPanel).lblBarCode.Text.Trim().Split(GlobalVars.SEP).Contains(itemString))
                    {
                        // Adding the match to searched makes the next call with the same string
                        // move on to the next matching panel.
                        if (searched.Contains(c))
                            continue;
                        searched.Add(c);
                        focus(c as InnerItemPanel,true);
                        // Both the panel's PP child and that child's LNumber are highlighted.
                        ControlsStyle.ItemBackColor(c.Controls["PP"], 500);
                        ControlsStyle.ItemBackColor(c.Controls["PP"].Controls["LNumber"], 500);
                        break;
                    }
                }
            }
        }
        public void focus(InnerItemPanel pp,bool ForceFirst=false)
        {
            if ((pp != null && !pp.Visible) || ForceFirst)
            {
                // up stays true only when no visible item panel comes before pp, meaning pp lies
                // above the shown rows.
                bool up = true;
                foreach (Control c in Controls)
                {
                    if (c == pp)
                        break;
                    if (c is InnerItemPanel && c.Visible)
                        up = false;
                }
                // This keeps scrolling until pp shows; while this panel or an ancestor is hidden
                // pp cannot show, so nothing is scrolled.
                if (!Visible) return;
                while (!pp.Visible)
                {
                    if (up)
                        form.innerScrollUp(pp, null);
                    else
                        form.innerScrollDown(pp, null);
                }
                // After scrolling down, up to six more steps are taken while pp stays visible; if
                // the last step hid it, one step back shows it again.
                if (!up) 
                {
                    for (int i = 0;i<6 && pp.Visible;i++)
                        form.innerScrollDown(pp, null);
                    if (!pp.Visible) form.innerScrollUp(pp, null);
                }
            }
        }
    }
}
