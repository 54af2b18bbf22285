/*
 * Shows two grids side by side. The inherited dgv at the right holds the orders OrderByAddress
 * returns without a car; dgv_Car at the left holds the chosen car's orders for the chosen day. The
 * searchers write ids into hidden labels. A change of any id label, the date or the status runs
 * LoadOrders, which rebinds both grids from Classes.Orders.OrderByAddress with the same filters.
 * Add and Remove each write one record through Classes.OrderCarDayLocation and reload. Buttons and
 * LoadOrders are virtual and the constructor taking a title is protected, so a subclass can change
 * them.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;
using CarLocation = SelveLor.Classes.OrderCarDayLocation;

namespace SelveLor.Orders.CarDayLocation
{
    /// <summary>
    /// The orders that a car delivers on a day (table ordercarlocation, through Classes.OrderCarDayLocation
    /// and Orders.OrderByAddress): on the right the orders that no car takes yet, on the left the chosen
    /// car's orders of the day, both filtered by customer, status and place, with their weight. "إضافة"
    /// gives the chosen order to the car for the day, "إزالة" takes the chosen one off it.
    /// </summary>
    public class OrderCarDayLocation : Style.PlainScreen
    {
        public DataGridView dgv_Car = new DataGridView { Name = "dgv_Car", ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false };
        protected readonly TextBox txt_CarStr, txt_AccStr, txt_PlaceStr;
        protected readonly Label lbl_CarId = new Label { Name = "lbl_CarId" }, lbl_AccId = new Label { Name = "lbl_AccId" }, lbl_PlaceId = new Label { Name = "lbl_PlaceId" };
        protected readonly DateTimePicker txt_Date;
        protected readonly ComboBox cmb_Status;
        /// <summary>
        /// Loaded once at construction; the combo gets the same list in the same order, so a combo
        /// index reads the status at that index.
        /// </summary>
        readonly System.Collections.Generic.List<Classes.OrderStatus> statuses = Classes.OrderStatus.Allorderstatus(true);

        public OrderCarDayLocation() : this(Functions.getLangStr("OrderCarDayLocation")) { }

        protected OrderCarDayLocation(string title) : base(title, 2)
        {
            txt_CarStr = Searcher("txt_CarStr", Functions.getLangStr("Car"), lbl_CarId, "Resource");
            txt_Date = Date("txt_Date", Functions.getLangStr("Date"));
            txt_AccStr = Searcher("txt_AccStr", Functions.getLangStr("AccountName"), lbl_AccId, "Account");
            cmb_Status = Combo("cmb_Status", Functions.getLangStr("Status"));
            cmb_Status.Items.AddRange(statuses.Select(s => (object)s.StatusStr).ToArray());
            txt_PlaceStr = Searcher("txt_PlaceStr", Functions.getLangStr("Address"), lbl_PlaceId, "Place");
            // The main grid is narrowed to 420 and moved to x 450 so dgv_Car fits at x 20 with the
            // same top and height: 20 + 420 ends at 440, 10 pixels short of it.
            dgv.Width = 420;
            dgv.Left = 450;
            dgv_Car.Bounds = new Rectangle(20, dgv.Top, 420, dgv.Height);
            Style.ControlsStyle.FormatDgv(dgv_Car);
            PP.Controls.Add(dgv_Car);
            // Each rebinding of dgv_Car runs Bound, which hides column 6 in both grids.
            dgv_Car.DataBindingComplete += (s, e) => Bound();
            dgv.RightToLeft = dgv_Car.RightToLeft = RightToLeft.Yes;
            Buttons();
            // A searcher reports a pick by setting its label's text, so TextChanged reloads on
            // each choice of car, customer or place.
            foreach (Control c in new Control[] { lbl_CarId, lbl_AccId, lbl_PlaceId }) c.TextChanged += (s, e) => LoadOrders();
            txt_Date.ValueChanged += (s, e) => LoadOrders();
            cmb_Status.SelectedIndexChanged += (s, e) => LoadOrders();
            // This first load runs with empty ids, so dgv_Car starts unbound.
            LoadOrders();
        }

        protected virtual void Buttons()
        {
            Button("btn_Add", Functions.getLangStr("Add"), Resources.FunNew, Add);
            Button("btn_Remove", Functions.getLangStr("Remove"), Resources.DeleteIco, Remove);
            BackButton(Functions.getLangStr("Back"));
        }

        /// <summary>
        /// Index 0 and no selection (-1) both give an empty string to OrderByAddress; from index 1
        /// the status's ID is sent as text.
        /// </summary>
        protected string StatusId => cmb_Status.SelectedIndex <= 0 ? "" : statuses[cmb_Status.SelectedIndex].ID.ToString();
        /// <summary>
        /// The picked day as text in the program's date-only format, for the car query.
        /// </summary>
        protected string Day => txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat);

        protected virtual void LoadOrders()
        {
            Fill(Classes.Orders.OrderByAddress(lbl_AccId.Text, StatusId, lbl_PlaceId.Text));
            // Without a car the left grid is unbound instead of queried.
            dgv_Car.DataSource = lbl_CarId.Text == "" ? null : Classes.Orders.OrderByAddress(lbl_AccId.Text, StatusId, lbl_PlaceId.Text, lbl_CarId.Text, Day);
        }

        // The status's id and the location's id stay in the rows, out of sight.
        protected override void Bound()
        {
            // Only grids with more than six columns are touched, so an unbound or narrower grid
            // raises no index error.
            foreach (DataGridView grid in new[] { dgv, dgv_Car })
                if (grid.Columns.Count > 6) grid.Columns[6].Visible = false;
        }

        void Add()
        {
            if (lbl_CarId.Text == "" || dgv.CurrentRow == null)
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            // Column 0 of the right grid's current row is read as the order; it goes to the chosen
            // car for the picker's date.
            CarLocation.insert(Cell(dgv.CurrentRow, 0), lbl_CarId.Text, txt_Date.Value);
            LoadOrders();
        }

        protected void Remove()
        {
            if (dgv_Car.CurrentRow == null) return;
            // The key is column 6 of the car grid, the hidden location id, so the car-day record
            // goes and the order stays.
            CarLocation.delete(Cell(dgv_Car.CurrentRow, 6));
            LoadOrders();
        }
    }
}
