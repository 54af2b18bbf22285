/*
 * Lists the production runs of the 2024 sell orders for the chosen dates, stage and closing state,
 * colours each row by its stage, and opens a run's order or invoice on a double click. Any change
 * to the four filter controls re-reads the rows through ShowRows, and every rebinding repaints the
 * rows through Colour. Start creates the production24 row for the order chosen in the search box,
 * but only if the order has none yet, then reloads the list and opens that order in a new tab.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;

namespace SelveLor.Forms24
{
    /// <summary>
    /// The production runs of the 2024 orders (table production24, Production24.AllProductionOrders)
    /// of the chosen days, stage and closing, coloured by their stage: a double click opens the run's
    /// order (or, once it is in the store, its invoice) in the 2024 screen, whose production tab holds
    /// the stages (Itqan2024's StartProduction). "بدء الإنتاج" starts the run of a sell order: its
    /// production24 row at stage 1, and opens the order on its production.
    /// </summary>
    public class ProductionAll24 : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, RightToLeft = RightToLeft.Yes };
        public readonly DataGridView dgv = new DataGridView { Name = "dgv", Bounds = new Rectangle(20, 110, 850, 370) };
        public readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From", Format = DateTimePickerFormat.Short };
        public readonly DateTimePicker dtp_To = new DateTimePicker { Name = "dtp_To", Format = DateTimePickerFormat.Short };
        public readonly ComboBox cmb_Stage = new ComboBox { Name = "cmb_Stage", DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly ComboBox cmb_Status = new ComboBox { Name = "cmb_Status", DropDownStyle = ComboBoxStyle.DropDownList };
        public readonly TextBox txt_Order = new TextBox { Name = "txt_Order" };
        /// <summary>
        /// Hidden label that the order searcher fills; Start parses its text as the chosen order's
        /// id.
        /// </summary>
        public readonly Label lbl_OrderId = new Label { Name = "lbl_OrderId", Visible = false };
        /// <summary>Set while the rows are read (they are read without holding the screen).</summary>
        public bool Loading;

        public ProductionAll24()
        {
            Panel P1 = ControlsStyle.TitledPanel(PP, Functions.getLangStr("Production"), 60, dgv);
            // The list opens on the last month up to today, since dtp_To keeps its default value
            // of today.
            dtp_From.Value = DateTime.Today.AddMonths(-1);
            cmb_Stage.Items.Add("الكل");
            // Index 0 means every stage; indexes 1 and up hold the stage names in enum order, and
            // ShowRows passes those names as text.
            cmb_Stage.Items.AddRange(Enum.GetNames(typeof(Enums.ProductionStages)));
            cmb_Status.Items.AddRange(new object[] { "الكل", "غير مغلقة", "مغلقة" });
            ControlsStyle.FieldsRow(P1, Tuple.Create("من تاريخ", (Control)dtp_From, 120), Tuple.Create("إلى تاريخ", (Control)dtp_To, 120),
                Tuple.Create("المرحلة", (Control)cmb_Stage, 110), Tuple.Create("الإغلاق", (Control)cmb_Status, 110), Tuple.Create("الطلبية", (Control)txt_Order, 200));
            P1.Controls.Add(lbl_OrderId);
            ControlsStyle.DateTimePicker_LangProblem(dtp_From);
            ControlsStyle.DateTimePicker_LangProblem(dtp_To);
            // Both combos are set before their SelectedIndexChanged handlers are attached, so this
            // line does not start a load; the single first load happens at the end of the
            // constructor.
            cmb_Stage.SelectedIndex = cmb_Status.SelectedIndex = 0;
            // The search is limited to sell orders, which is the same rule Start enforces.
            new A_Searcher(P1, PP, txt_Order, lbl_OrderId, lbl_OrderId, null, "Order").otherSearchOptions = " and orderType = 'Sell'";
            ControlsStyle.FormatDgv(dgv, false, false, false, true);
            dgv.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) Open(dgv.Rows[e.RowIndex]); };
            // DataBindingComplete fires after each new DataSource, so the colours are redone every
            // time the rows are re-read.
            dgv.DataBindingComplete += (s, e) => Colour();
            // Each filter control reloads the rows when it changes: combos through
            // SelectedIndexChanged, date pickers through ValueChanged.
            foreach (Control c in new Control[] { dtp_From, dtp_To, cmb_Stage, cmb_Status })
                if (c is ComboBox) ((ComboBox)c).SelectedIndexChanged += (s, e) => ShowRows();
                else ((DateTimePicker)c).ValueChanged += (s, e) => ShowRows();
            CustomButton btn_Start = new CustomButton { Name = "btn_Start", labelText = "بدء الإنتاج", Icon = Properties.Resources.Process, Location = new Point(810, 488) };
            CustomButton btn_Back = new CustomButton { Name = "btn_Back", labelText = "رجوع", Icon = Properties.Resources.FunBack, Location = new Point(730, 488) };
            btn_Start.Click += (s, e) => Start();
            btn_Back.Click += (s, e) => Welcome.StartForm.myHome.TabClose(false);
            PP.Controls.AddRange(new Control[] { btn_Start, btn_Back });
            ShowRows();
        }

        /// <summary>
        /// async void, so each filter change starts its own read and does not wait for earlier
        /// ones. Loading stays true while the read is awaited and is cleared in finally even when
        /// the read throws.
        /// </summary>
        public async void ShowRows()
        {
            Loading = true;
            try
            {
                // The times 00:00:00 and 23:59:59 make both end days count in full. The stage is
                // sent as empty text for "الكل", and the closing filter is sent as its combo
                // index: 0 for all, 1 for not closed, 2 for closed.
                DataTable rows = await Production24.AllProductionOrders(dtp_From.Value.ToString("yyyy-MM-dd 00:00:00"), dtp_To.Value.ToString("yyyy-MM-dd 23:59:59"),
                    cmb_Stage.SelectedIndex > 0 ? cmb_Stage.SelectedItem.ToString() : "", cmb_Status.SelectedIndex);
                dgv.DataSource = rows;
                // These columns stay in the table because Open and Colour read them, but they are
                // hidden from view; a column missing from the result is skipped.
                foreach (string column in new[] { "orderid", "invoiceid", "IsActive" })
                    if (dgv.Columns.Contains(column)) dgv.Columns[column].Visible = false;
            }
            finally { Loading = false; }
        }

        /// <summary>Each run in the colour of its stage.</summary>
        void Colour()
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                Enums.ProductionStages stage;
                // The stage name in the "الحالة" cell is parsed ignoring case. A row whose text is
                // not a stage name keeps its default colour. IsActive is passed to the colour
                // choice as text.
                if (Enum.TryParse(row.Cells["الحالة"].Value.ToString(), true, out stage))
                    row.DefaultCellStyle.BackColor = Production24.ProductionStageColor(stage, row.Cells["IsActive"].Value.ToString());
            }
        }

        void Open(DataGridViewRow row)
        {
            string order = row.Cells["orderid"].Value.ToString();
            // An empty orderid means the run is reached through its invoice, so the invoice screen
            // opens instead of the order screen. The tab text is "OrdersSell2024|id|" or
            // "InvoicesSell2024|id|".
            if (order != "") Welcome.StartForm.myHome.TabMethod("new", "OrdersSell2024|" + order + "|", Functions.getLangStr("Production") + " " + order);
            else Welcome.StartForm.myHome.TabMethod("new", "InvoicesSell2024|" + row.Cells["invoiceid"].Value + "|", Functions.getLangStr("Production"));
        }

        /// <summary>Starts the production run of the chosen sell order (one run an order) and opens the order.</summary>
        public void Start()
        {
            long id;
            // Text that is not a number gives a null order, so it is handled like no selection.
            Classes.Orders order = long.TryParse(lbl_OrderId.Text, out id) ? Classes.Orders.retreiveOrder(id) : null;
            if (order == null || order.orderType != "Sell")
            {
                ControlsStyle.StatusBarStyle(PP, "اختر الطلبية", true);
                return;
            }
            // One run per order: a new row at the production stage is inserted only when the order
            // has none. If that insert fails, the method stops without reloading or opening
            // anything. If a run already exists, the code skips straight to opening it.
            if (Production24.RetrieveProdByOrder24(order.OrderId.ToString()) == null
                && !new Production24 { Order1 = order, ProdString = "انتاج", ProdType = "Production" }.INSERT())
                return;
            // The list is reloaded before the tab opens, so a newly created run appears under the
            // current filters.
            ShowRows();
            Welcome.StartForm.myHome.TabMethod("new", "OrdersSell2024|" + order.OrderId + "|", Functions.getLangStr("Production") + " " + order.OrderId);
        }
    }
}
