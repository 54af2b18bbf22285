/*
 * Row controls for the resource tables. Each row takes a Classes.Resources record, or makes a new
 * one of its kind when given null, and shows its fields in cells built by the TableRow base. Its
 * get method writes the cells back into that same record. Hall and game-room stations, assets,
 * cars and the weekly places of cars all share this one record type; they differ by ResourceType
 * and by what their F fields hold. Each row has a header class whose captions and widths follow
 * the row's cells in order. After a save, the caller passes the new id back through lbl_ResID, so
 * the next get returns the same record with its id.
 */
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.Tables.Resources
{
    /// <summary>
    /// A table of a hall (rooms false) or a station of the game rooms (rooms true): its name,
    /// prices (F1, separated by commas), hall (F2), kind (F7: طاولات, شاشات, PS5, PC) and the item
    /// that it bills.
    /// </summary>
    public class RoomControl : TableRow
    {
        /// <summary>
        /// Public, and replaced by loadResource(false), so callers must read it after loading
        /// rather than keep the object they passed in.
        /// </summary>
        public Classes.Resources Resource;
        readonly bool rooms;
        readonly TextBox txt_Name, txt_F1, txt_F2, txt_F7, txt_Item;
        readonly Label lbl_ItemId = new Label();

        public RoomControl(int lbl, Panel P2, Classes.Resources resource, bool rooms) : base(lbl, P2)
        {
            this.rooms = rooms;
            // The boxes start empty and loadResource fills them, so the same code serves both a
            // new row and a reload.
            txt_Name = Box("ResourceString", 180, "");
            txt_F1 = Box("F1", 140, "");
            txt_F2 = Box("F2", 120, "");
            txt_F7 = Box("F7", 80, "");
            txt_Item = Search("ItemString", 180, "", lbl_ItemId, "Item", "");
            // With no record, a new room is made whose F7 follows the flag: one kind for game-room
            // stations, the other for hall tables.
            Resource = resource ?? new Classes.Resources { ResourceType = Global.Enums.ResourcesType.Room.ToString(), ResourceF7 = rooms ? "شاشات" : "طاولات" };
            // A record passed in counts as saved and is shown as it is. A missing one goes through
            // the copy branch, which gives the fresh default its own instance.
            loadResource(resource != null);
        }

        /// <summary>Shows Resource in the boxes; a record that is not saved yet (saved false) becomes a new room of its own.</summary>
        public void loadResource(bool saved)
        {
            loading = true;
            if (!saved)
            {
                var r = Resource;
                // The copy keeps name, prices, hall, kind, item and type but not ResourceId. The
                // object passed in is left untouched, and getResource later fills a record that
                // has no id yet.
                Resource = new Classes.Resources { ResourceString = r.ResourceString, ResourceF1 = r.ResourceF1, ResourceF2 = r.ResourceF2, ResourceF7 = r.ResourceF7, ResourceItem = r.ResourceItem, ResourceType = r.ResourceType };
            }
            txt_Name.Text = Resource.ResourceString;
            txt_F1.Text = Resource.ResourceF1; txt_F2.Text = Resource.ResourceF2; txt_F7.Text = Resource.ResourceF7;
            // The label holds the item id and the box only the item's name, looked up by GetVal
            // from that id. An empty item shows nothing in either.
            lbl_ItemId.Text = Resource.ResourceItem ?? "";
            txt_Item.Text = string.IsNullOrEmpty(Resource.ResourceItem) ? "" : Global.Functions.GetVal("ItemString", "items", "ItemId", Resource.ResourceItem);
            loading = false;
            // This is set after loading is lowered, so a copied room with a name is marked edited
            // even if nobody types in it.
            if (!saved && Resource.ResourceString != "") edited = true;
        }

        public Classes.Resources getResource()
        {
            Resource.ResourceString = txt_Name.Text;
            Resource.ResourceF1 = txt_F1.Text; Resource.ResourceF2 = txt_F2.Text; Resource.ResourceF7 = txt_F7.Text;
            // The item id counts only while the item box has text. Clearing the box drops the item
            // even though lbl_ItemId may still hold the old id.
            Resource.ResourceItem = txt_Item.Text.Trim() == "" ? "" : lbl_ItemId.Text;
            return Resource;
        }

        /// <summary>
        /// Sets the id on the record that getResource writes into, so a later save of this row goes
        /// to the same record.
        /// </summary>
        public void lbl_ResID(int id) { Resource.ResourceId = id; }
    }

    public class RoomHeaderControl : TableHeader
    {
        public RoomHeaderControl(string kind) : base(kind == "Rooms" ? "الغرفة" : "الطاولة", 180, "الأسعار", 140, "القاعة", 120, "النوع", 80, "الصنف", 180) { }
    }

    /// <summary>
    /// An asset: its name, value (F2), the user who paid it (F4), its kind of depreciation (F5)
    /// and its account; its purchase is a payment voucher (id in F7) from the user's box to the
    /// asset's account.
    /// </summary>
    public class AssetControl : TableRow
    {
        readonly Classes.Resources resource;
        readonly TextBox txt_Name, txt_Value, txt_User, txt_Acc;
        readonly ComboBox cmb_Depreciation;
        readonly Label lbl_UserId = new Label(), lbl_AccId = new Label();

        public AssetControl(int lbl, Panel P2, Classes.Resources resource = null) : base(lbl, P2)
        {
            // A new asset starts with ResourceAcc "0", which this row treats as no account: its
            // account box shows empty, and an empty choice is saved back as "0".
            this.resource = resource ?? new Classes.Resources { ResourceType = Global.Enums.ResourcesType.Asset.ToString(), ResourceAcc = "0" };
            var r = this.resource;
            txt_Name = Box("ResStr", 180, r.ResourceString);
            txt_Value = Box("F2", 90, r.ResourceF2);
            // The user box shows the user's name, while lbl_UserId keeps the id from F4.
            txt_User = Search("Usr", 140, string.IsNullOrEmpty(r.ResourceF4) ? "" : Classes.Users.retriveUserString(r.ResourceF4), lbl_UserId, "User", r.ResourceF4);
            cmb_Depreciation = Combo("F5", 140, Classes.Depreciation.AllDepreciation().Select(d => d.DType).ToArray(), r.ResourceF5);
            txt_Acc = Search("AccountString", 180, string.IsNullOrEmpty(r.ResourceAcc) || r.ResourceAcc == "0" ? "" : Classes.Accounts.RetreiveAccountString(r.ResourceAcc), lbl_AccId, "Account", r.ResourceAcc);
            loading = false;
        }

        /// <summary>{ the asset, its purchase voucher }</summary>
        public object[] getResource()
        {
            resource.ResourceString = txt_Name.Text;
            resource.ResourceF2 = txt_Value.Text.Trim();
            resource.ResourceF4 = txt_User.Text.Trim() == "" ? "" : lbl_UserId.Text;
            resource.ResourceF5 = cmb_Depreciation.SelectedItem == null ? "" : cmb_Depreciation.SelectedItem.ToString();
            resource.ResourceAcc = txt_Acc.Text.Trim() == "" || lbl_AccId.Text == "" ? "0" : lbl_AccId.Text;
            long moneyId;
            // F7 holds the id of the purchase voucher. When it does not parse as a number, or
            // retreiveMoney gives null, a new Money is built instead, so the asset always comes
            // back with a voucher.
            Classes.Money money = long.TryParse(resource.ResourceF7, out moneyId) ? Classes.Money.retreiveMoney(moneyId) ?? new Classes.Money() : new Classes.Money();
            money.MoneyType = Global.Enums.MoneyType.MoneyOut.ToString();
            money.MoneyString = resource.ResourceString;
            // Number turns the value text into the double used on both voucher lines.
            double value = Number(resource.ResourceF2);
            // The paying side is the default money box of the user in F4, or "" when no user is
            // set.
            string box = resource.ResourceF4 == "" ? "" : Classes.Users.retriveDefMoneyBox(resource.ResourceF4);
            // The lines are rebuilt from scratch on every call. The asset's account takes the
            // value on its positive side and the user's box the same value on its negative side;
            // for F2 "1500" both lines carry 1500.
            money.MoneyDetailList.Clear();
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = resource.ResourceAcc, MoneyPos = value, MoneyDetString = resource.ResourceString, MoneyDetType = MoneyDet.MoneyDetType_CASH });
            money.MoneyDetailList.Add(new MoneyDet { theAccountId = box, MoneyNeg = value, MoneyDetString = resource.ResourceString, MoneyDetType = MoneyDet.MoneyDetType_CASH });
            return new object[] { resource, money };
        }

        /// <summary>
        /// Plain readers of the cells that leave the record as it is.
        /// </summary>
        public string getName() { return txt_Name.Text; }
        public string getval() { return txt_Value.Text; }
        public string getAccName() { return txt_Acc.Text; }
        public void lbl_ResID(int id) { resource.ResourceId = id; }
    }

    public class AssetHeaderControl : TableHeader
    {
        public AssetHeaderControl() : base("الأصل", 180, "القيمة", 90, "المستخدم", 140, "الإهلاك", 140, "الحساب", 180) { }
    }

    /// <summary>A car: its name, plate number (F1), driver (F2) and notes (F3).</summary>
    public class CarControl : TableRow
    {
        readonly Classes.Resources resource;
        readonly TextBox txt_Name, txt_F1, txt_F2, txt_F3;

        public CarControl(int lbl, Panel P2, Classes.Resources resource = null) : base(lbl, P2)
        {
            // A new car gets only its type; the other fields come from the boxes when getResource
            // runs.
            this.resource = resource ?? new Classes.Resources { ResourceType = Global.Enums.ResourcesType.Car.ToString() };
            txt_Name = Box("ResourceString", 180, this.resource.ResourceString);
            txt_F1 = Box("F1", 120, this.resource.ResourceF1);
            txt_F2 = Box("F2", 150, this.resource.ResourceF2);
            txt_F3 = Box("F3", 180, this.resource.ResourceF3);
            loading = false;
        }

        public Classes.Resources getResource()
        {
            resource.ResourceString = txt_Name.Text;
            resource.ResourceF1 = txt_F1.Text; resource.ResourceF2 = txt_F2.Text; resource.ResourceF3 = txt_F3.Text;
            return resource;
        }

        public void lbl_ResID(int id) { resource.ResourceId = id; }
    }

    public class CarsHeaderControl : TableHeader
    {
        public CarsHeaderControl() : base("السيارة", 180, "رقم اللوحة", 120, "السائق", 150, "ملاحظات", 180) { }
    }
}

namespace SelveLor.Tables.CarsDaysLocation
{
    /// <summary>Where a car goes on a day of the week: the car's id (ResourceString), the day (F1, -1 while not chosen) and its places (F2-F4).</summary>
    public class CarControl : TableRow
    {
        /// <summary>
        /// F1 stores the index into this array, so the order of the days must stay the same once
        /// rows are saved.
        /// </summary>
        static readonly string[] Days = { "السبت", "الأحد", "الإثنين", "الثلاثاء", "الأربعاء", "الخميس", "الجمعة" };
        readonly Classes.Resources resource;
        readonly ComboBox cmb_Car, cmb_Day;
        readonly TextBox txt_F2, txt_F3, txt_F4;

        public CarControl(int lbl, Panel P2, Classes.Resources resource = null) : base(lbl, P2)
        {
            // F1 "-1" marks a day not chosen yet, which the day combo shows as no selection.
            this.resource = resource ?? new Classes.Resources { ResourceType = Global.Enums.ResourcesType.CarDay.ToString(), ResourceF1 = "-1" };
            var r = this.resource;
            cmb_Car = Combo("ResourceString", 160, Classes.Resources.AllResources(Global.Enums.ResourcesType.Car.ToString()), null);
            cmb_Car.DisplayMember = "ResourceString";
            // The car combo lists every car record. ResourceString holds a car's ResourceId as
            // text and is compared as a string, so no car with that id leaves nothing selected.
            cmb_Car.SelectedItem = cmb_Car.Items.Cast<Classes.Resources>().FirstOrDefault(c => c.ResourceId.ToString() == r.ResourceString);
            cmb_Day = Combo("F1", 100, Days, null);
            int day;
            // A stored day becomes the combo index when it parses and is below seven. "3" selects
            // the fourth day; "9", or text that is not a number, leaves none selected.
            cmb_Day.SelectedIndex = int.TryParse(r.ResourceF1, out day) && day < Days.Length ? day : -1;
            txt_F2 = Box("F2", 130, r.ResourceF2); txt_F3 = Box("F3", 130, r.ResourceF3); txt_F4 = Box("F4", 130, r.ResourceF4);
            loading = false;
        }

        public Classes.Resources getResource()
        {
            // An empty car choice saves ResourceString as "".
            resource.ResourceString = cmb_Car.SelectedItem == null ? "" : ((Classes.Resources)cmb_Car.SelectedItem).ResourceId.ToString();
            // The index is written back as it is, so a row with no day chosen saves "-1" again.
            resource.ResourceF1 = cmb_Day.SelectedIndex.ToString();
            resource.ResourceF2 = txt_F2.Text; resource.ResourceF3 = txt_F3.Text; resource.ResourceF4 = txt_F4.Text;
            return resource;
        }

        public void lbl_ResID(int id) { resource.ResourceId = id; }
    }

    public class CarsHeaderControl : TableHeader
    {
        public CarsHeaderControl() : base("السيارة", 160, "اليوم", 100, "المكان 1", 130, "المكان 2", 130, "المكان 3", 130) { }
    }
}
