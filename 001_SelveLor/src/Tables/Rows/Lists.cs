/*
 * Row editors for small lookup tables, each built on TableRow. A constructor takes a saved object,
 * or makes a blank one, and shows its fields in boxes, combos, checks or search boxes; it clears
 * loading last. A get method copies the edited controls back into that same object and returns it,
 * and a setter stores the id given after an insert. A search box pairs the shown name with a label
 * holding the chosen entry's id, and an empty name or label is stored as the table's "none" value,
 * "0" or "". Each header class lists captions and widths in the same order as its row's controls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Tables
{
    /// <summary>A machine (type 1: its project), a car of a section (type 3: lesson and exam values, its account) or a member (type 2: its item).</summary>
    public class ResourceControl : TableRow
    {
        /// <summary>
        /// 1, 2 or 3; it picks the resource kind, the controls built and what getResource writes.
        /// </summary>
        readonly int type;
        Classes.Resources resource;
        TextBox txt_Name, txt_F1, txt_F2, txt_F3, txt_Ref;
        Label lbl_RefId = new Label();

        public ResourceControl(int type, int lbl, Panel P2, Classes.Resources resource = null) : base(lbl, P2)
        {
            this.type = type;
            // Any type other than 1 or 3 gets the kind Kasia.
            this.resource = resource ?? new Classes.Resources { ResourceType = type == 1 ? "Machine" : type == 3 ? "Car" : "Kasia" };
            var r = this.resource;
            txt_Name = Box("ResourceString", 200, r.ResourceString);
            // Type 2 gets no F boxes, so txt_F1 to txt_F3 stay null and are never read for it.
            if (type == 2)
                txt_Ref = Search("ItemString", 200, r.ResourceItem == null || r.ResourceItem == "" ? "" : Global.Functions.GetVal("ItemString", "items", "ItemId", r.ResourceItem), lbl_RefId, "Item", r.ResourceItem);
            else
            {
                txt_F1 = Box("F1", 100, r.ResourceF1); txt_F2 = Box("F2", 100, r.ResourceF2); txt_F3 = Box("F3", 100, r.ResourceF3);
                // A project of 0, and an account of null or "0", mean none and show an empty
                // search box.
                if (type == 1)
                    txt_Ref = Search("ProjectString", 200, r.ResourceProject == 0 ? "" : Projects.retreiveProjectString(r.ResourceProject.ToString()), lbl_RefId, "Project", r.ResourceProject.ToString());
                else
                    txt_Ref = Search("AccountString", 200, r.ResourceAcc == null || r.ResourceAcc == "0" ? "" : Classes.Accounts.RetreiveAccountString(r.ResourceAcc), lbl_RefId, "Account", r.ResourceAcc);
            }
            loading = false;
        }

        public Classes.Resources getResource()
        {
            resource.ResourceString = txt_Name.Text;
            // lbl_RefId holds the id of the entry chosen in txt_Ref; an empty box stores an empty
            // item, whatever the label still holds.
            if (type == 2)
                resource.ResourceItem = txt_Ref.Text.Trim() == "" ? "" : lbl_RefId.Text;
            else
            {
                resource.ResourceF1 = txt_F1.Text; resource.ResourceF2 = txt_F2.Text; resource.ResourceF3 = txt_F3.Text;
                // An empty project box stores 0; otherwise the id in the label is converted with
                // Number and cast to int.
                if (type == 1) resource.ResourceProject = txt_Ref.Text.Trim() == "" ? 0 : (int)Number(lbl_RefId.Text);
                else resource.ResourceAcc = txt_Ref.Text.Trim() == "" || lbl_RefId.Text == "" ? "0" : lbl_RefId.Text;
            }
            return resource;
        }

        public void lbl_RescID(int id) { resource.ResourceId = id; }
    }

    public class ResourceHeaderControl : TableHeader
    {
        /// <summary>
        /// Types other than 1 and 2 take the lesson, exam and account captions, matching the three
        /// F boxes and the account search of the row.
        /// </summary>
        public ResourceHeaderControl(int type) : base(type == 2 ? new object[] { "الاسم", 200, "الصنف", 200 }
            : new object[] { "الاسم", 200, type == 1 ? "F1" : "الدرس", 100, type == 1 ? "F2" : "الامتحان 1", 100, type == 1 ? "F3" : "الامتحان 2", 100, type == 1 ? "المشروع" : "الحساب", 200 }) { }
    }

    public class ProjectControl : TableRow
    {
        readonly Projects project;
        readonly TextBox txt_Name, txt_Desc, txt_Acc;
        readonly Label lbl_AccId = new Label();

        public ProjectControl(int lbl, Panel P2, Projects project = null) : base(lbl, P2)
        {
            // A new project has no account, stored as "0".
            this.project = project ?? new Projects { ProjectString = "", ProjectDescription = "", ProjectAcc = "0" };
            txt_Name = Box("ProjectString", 220, this.project.ProjectString);
            txt_Desc = Box("ProjectDescription", 260, this.project.ProjectDescription);
            txt_Acc = Search("AccountString", 220, this.project.ProjectAcc == null || this.project.ProjectAcc == "0" ? "" : Classes.Accounts.RetreiveAccountString(this.project.ProjectAcc), lbl_AccId, "Account", this.project.ProjectAcc);
            loading = false;
        }

        public Projects getProject()
        {
            project.ProjectString = txt_Name.Text;
            project.ProjectDescription = txt_Desc.Text;
            // Either an empty name or an empty id label means no account and stores "0".
            project.ProjectAcc = txt_Acc.Text.Trim() == "" || lbl_AccId.Text == "" ? "0" : lbl_AccId.Text;
            return project;
        }

        public void lbl_PrjID(long id) { project.ProjectId = id; }
    }

    public class ProjectsHeaderControl : TableHeader
    {
        public ProjectsHeaderControl() : base("المشروع", 220, "الوصف", 260, "الحساب", 220) { }
    }

    /// <summary>A price list: its name, description and kind (S sell, B buy).</summary>
    public class PriceListsControl : TableRow
    {
        readonly PriceLists list;
        readonly TextBox txt_Name, txt_Desc;
        readonly ComboBox cmb_Type;

        public PriceListsControl(int lbl, Panel P2, PriceLists list = null) : base(lbl, P2)
        {
            this.list = list ?? new PriceLists { PriceListString = "", PriceListDesc = "", PriceListType = 'S' };
            txt_Name = Box("PriceListString", 210, this.list.PriceListString);
            txt_Desc = Box("PriceListDesc", 241, this.list.PriceListDesc);
            cmb_Type = Combo("PriceListType", 80, new[] { "S", "B" }, this.list.PriceListType.ToString());
            // Only a list passed in counts as saved, so its kind combo is disabled; a new row
            // keeps it free. The widths repeat those given above, with height 20.
            if (list != null) ChangeGui(210, 20, 241, true);
            loading = false;
        }

        public PriceLists getPriceList()
        {
            list.PriceListString = txt_Name.Text;
            list.PriceListDesc = txt_Desc.Text;
            // With nothing selected the old kind stays; otherwise the first letter of the choice,
            // S or B, is stored.
            if (cmb_Type.SelectedItem != null) list.PriceListType = cmb_Type.SelectedItem.ToString()[0];
            return list;
        }

        /// <summary>The look of a saved list: the name and description boxes in these sizes, its kind fixed when saved.</summary>
        public void ChangeGui(int nameWidth, int height, int descWidth, bool saved)
        {
            txt_Name.Width = nameWidth;
            txt_Desc.Width = descWidth;
            txt_Name.Height = txt_Desc.Height = height;
            cmb_Type.Enabled = !saved;
        }

        public void lbl_PclistID(long id) { list.PriceListId = id; }
    }

    public class PriceListsHeaderControl : TableHeader
    {
        public PriceListsHeaderControl() : base("قائمة الأسعار", 210, "الوصف", 241, "النوع", 80) { }
    }

    public class ItemUnitControl : TableRow
    {
        readonly ItemUnit unit;
        readonly TextBox txt_Unit;

        public ItemUnitControl(int lbl, Panel P2, ItemUnit unit = null) : base(lbl, P2)
        {
            this.unit = unit ?? new ItemUnit { unitString = "" };
            txt_Unit = Box("unitString", 250, this.unit.unitString);
            loading = false;
        }

        public ItemUnit getItemUnit() { unit.unitString = txt_Unit.Text; return unit; }
        public void lbl_PrjID(int id) { unit.Id = id; }
    }

    public class ItemUnitHeaderControl : TableHeader
    {
        public ItemUnitHeaderControl() : base("الوحدة", 250) { }
    }

    /// <summary>
    /// A kind of subscription: its kind (PType) and whether it counts visits (POC), -1 while not
    /// chosen; visits, months and price.
    /// </summary>
    public class ParticipationTypeControl : TableRow
    {
        readonly ParticipationType type;
        readonly TextBox txt_String, txt_Visit, txt_Month, txt_Price;
        readonly ComboBox cmb_Type, cmb_POC;

        public ParticipationTypeControl(int lbl, Panel P2, ParticipationType type = null) : base(lbl, P2)
        {
            // -1 in both combos leaves nothing selected for a new kind.
            this.type = type ?? new ParticipationType { PTString = "", PTType = -1, POC = -1 };
            txt_String = Box("String", 180, this.type.PTString);
            cmb_Type = Combo("PType", 100, new[] { "فرد", "عائلة" }, null);
            // The kind is stored as the combo's index: 0 for the first item, 1 for the second.
            cmb_Type.SelectedIndex = this.type.PTType;
            cmb_POC = Combo("POC", 100, new[] { "مفتوح", "زيارات" }, null);
            cmb_POC.SelectedIndex = this.type.POC;
            txt_Visit = Box("Visit", 70, this.type.PMVisit);
            txt_Month = Box("Month", 70, this.type.PMonth);
            txt_Price = Box("Price", 80, this.type.PPirce);
            loading = false;
        }

        public ParticipationType getParticipationType()
        {
            type.PTString = txt_String.Text;
            // An unselected combo writes -1, the same value that a new row starts with.
            type.PTType = cmb_Type.SelectedIndex;
            type.POC = cmb_POC.SelectedIndex;
            type.PMVisit = (int)Number(txt_Visit.Text);
            type.PMonth = (int)Number(txt_Month.Text);
            type.PPirce = Number(txt_Price.Text);
            return type;
        }

        public void lbl_PartID(long id) { type.Id = id; }
    }

    public class ParticipationTypeHeaderControl : TableHeader
    {
        public ParticipationTypeHeaderControl() : base("الاشتراك", 180, "النوع", 100, "الدخول", 100, "الزيارات", 70, "الأشهر", 70, "السعر", 80) { }
    }

    public class OrderOutDateControl : TableRow
    {
        readonly OrderOutDate date;
        readonly TextBox txt_Date, txt_Days;

        public OrderOutDateControl(int lbl, Panel P2, OrderOutDate date = null) : base(lbl, P2)
        {
            this.date = date ?? new OrderOutDate { DateStr = "" };
            txt_Date = Box("DateStr", 250, this.date.DateStr);
            txt_Days = Box("NumOfDays", 90, this.date.NumOfDays);
            loading = false;
        }

        public OrderOutDate getOrderOutDate()
        {
            date.DateStr = txt_Date.Text;
            date.NumOfDays = (int)Number(txt_Days.Text);
            return date;
        }

        public void lbl_SetID(long id) { date.ID = id; }
    }

    public class OrderOutDateHeaderControl : TableHeader
    {
        public OrderOutDateHeaderControl() : base("الحالة", 250, "عدد الأيام", 90) { }
    }

    /// <summary>An item and its properties, one after another separated by commas.</summary>
    public class ItemsPropControl : TableRow
    {
        List<ItemsProp> props;
        readonly TextBox txt_Item, txt_Props;
        readonly Label lbl_ItemId = new Label();

        public ItemsPropControl(int lbl, Panel P2, List<ItemsProp> props = null) : base(lbl, P2)
        {
            this.props = props ?? new List<ItemsProp>();
            // All rows of the list share one item, so the first row's item is the one shown.
            string item = this.props.Count > 0 ? this.props[0].theItemId : "";
            txt_Item = Search("ItemString", 220, item == "" ? "" : Global.Functions.GetVal("ItemString", "items", "ItemId", item), lbl_ItemId, "Item", item);
            // Rows with props red and blue show as red,blue.
            txt_Props = Box("prop", 360, string.Join(",", this.props.Select(p => p.prop)));
            loading = false;
        }

        /// <summary>The properties as typed; a property removed from the text keeps its row with an empty prop, which saving deletes.</summary>
        public List<ItemsProp> getItemsProp()
        {
            string item = txt_Item.Text.Trim() == "" ? "" : lbl_ItemId.Text;
            // Parts are trimmed and empty ones dropped, so "red,, blue " gives red and blue.
            string[] typed = txt_Props.Text.Split(',').Select(p => p.Trim()).Where(p => p != "").ToArray();
            // Rows are reused by position, not by text: with rows a and b, typing only "b" puts b
            // into a's row and blanks b's row. Extra typed parts get new rows.
            for (int i = 0; i < typed.Length; i++)
            {
                if (i == props.Count) props.Add(new ItemsProp());
                props[i].prop = typed[i];
            }
            for (int i = typed.Length; i < props.Count; i++) props[i].prop = "";
            // Every row, blanked ones too, takes the item now chosen, or an empty item when the
            // box is empty.
            props.ForEach(p => p.theItemId = item);
            return props;
        }

        /// <summary>
        /// Keeps only the rows that have an Id after saving, so rows still at 0 are dropped before
        /// the next edit.
        /// </summary>
        public void SetId(List<ItemsProp> saved) { props = saved.Where(p => p.Id != 0).ToList(); }
    }

    public class ItemsPropHeaderControl : TableHeader
    {
        public ItemsPropHeaderControl() : base("الصنف", 220, "الصفات", 360) { }
    }

    public class ShipmentControl : TableRow
    {
        readonly Shipments shipment;
        readonly TextBox txt_Name, txt_Note, txt_Status;

        public ShipmentControl(int lbl, Panel P2, Shipments shipment = null) : base(lbl, P2)
        {
            this.shipment = shipment ?? new Shipments { ShipmentString = "", Note = "", Status = "" };
            txt_Name = Box("ShipmentString", 220, this.shipment.ShipmentString);
            txt_Note = Box("Note", 260, this.shipment.Note);
            txt_Status = Box("Status", 120, this.shipment.Status);
            loading = false;
        }

        public Shipments GetShipment()
        {
            shipment.ShipmentString = txt_Name.Text;
            shipment.Note = txt_Note.Text;
            shipment.Status = txt_Status.Text;
            return shipment;
        }

        public void lbl_ID(long id) { shipment.Id = id; }
    }

    public class ShipmentsHeaderControl : TableHeader
    {
        public ShipmentsHeaderControl() : base("الشحنة", 220, "ملاحظة", 260, "الحالة", 120) { }
    }

    /// <summary>An addition or deduction of the salaries: its name, whether it adds, a percentage or an amount.</summary>
    public class HrAddDiscControl : TableRow
    {
        readonly HrAddDisc addDisc;
        readonly TextBox txt_Name, txt_Per, txt_Val;
        readonly CheckBox chk_Type;

        public HrAddDiscControl(int lbl, Panel P2, HrAddDisc addDisc = null) : base(lbl, P2)
        {
            this.addDisc = addDisc ?? new HrAddDisc { ANAME = "", AVal = "" };
            txt_Name = Box("ANAME", 220, this.addDisc.ANAME);
            chk_Type = Check("AType", 60, this.addDisc.AType);
            txt_Per = Box("APer", 80, this.addDisc.APer);
            txt_Val = Box("AVal", 100, this.addDisc.AVal);
            loading = false;
        }

        public HrAddDisc GetHrAddDisc()
        {
            addDisc.ANAME = txt_Name.Text;
            addDisc.AType = chk_Type.Checked;
            // The percentage is kept as a whole number, while the amount stays text as typed.
            addDisc.APer = (int)Number(txt_Per.Text);
            addDisc.AVal = txt_Val.Text;
            return addDisc;
        }

        /// <summary>
        /// long.Parse throws on text that is not a whole number.
        /// </summary>
        public void SetId(string id) { addDisc.Id = long.Parse(id); }
    }

    public class HrAddDiscHeaderControl : TableHeader
    {
        public HrAddDiscHeaderControl() : base("الاسم", 220, "إضافة", 60, "النسبة", 80, "القيمة", 100) { }
    }
}
