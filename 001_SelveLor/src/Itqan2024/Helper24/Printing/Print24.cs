/*
 * Builds the screen's three prints and shows each one in the form's report viewer. Print3ard and
 * PrintProfile read the lines as they stand on screen through GetItemControl.getOrdersDets, not
 * the saved order. PrintShipmentLabel uses the header fields. Each fills a DataTable whose column
 * names are the fields its rdlc reads, then hands it to Show. Show loads the report, binds the
 * table as DataSet1, sets the header parameters, and sizes and raises the viewer over the form's
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Reporting.WinForms;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Itqan2024.Global24;
using SelveLor.Itqan2024.Scroller;

namespace SelveLor.Itqan2024.Helper24.Printing
{
    /// <summary>
    /// The prints of the 2024 order and invoice screen, shown in its report viewer (Back closes
    /// it): the quote of its lines, the profiles of its aluminium lines, and the shipment label.
    /// </summary>
    public class Print24
    {
        /// <summary>
        /// The lines as they stand on the screen, with the options chosen for the print.
        /// </summary>
        public static async Task Print3ard(Orders24 form)
        {
            // This checks the saved order's OrderDetailList, not the on-screen lines, and gives
            // false when no order is loaded. ContainsKey keeps unknown item ids from reaching the
            // dictionary indexer.
            bool isAluminium = form.order != null && form.order.OrderDetailList.Any(det => StaticVars.ItemIdType.ContainsKey(det.theItemId) && StaticVars.ItemIdType[det.theItemId].SubItem == Enums.SubItem.Aluminium);
            PrintOptions options = await PrintOptions.getOptions(form, false, isAluminium);
            // A null result means the options dialog was left without choosing, so nothing is
            // printed.
            if (options == null)
                return;
            DataTable lines = new DataTable("Lines");
            // Columns added by name alone are string columns, so numbers are stored as their text.
            foreach (string column in new[] { "Number", "ItemId", "ItemString", "Barcode", "Unit", "Quantity", "Price", "Total", "Note" })
                lines.Columns.Add(column);
            int number = 0;
            foreach (OrdersDet det in await GetItemControl.getOrdersDets(form.ItemVScroll))
            {
                string unit = det.UnitId == 0 ? "" : ItemUnitEquivalent.ItemUnitEquivString(det.UnitId.ToString(), form.DB24.cmd24);
                // Rows are numbered from 1. The quantity is printed as a magnitude because sell
                // lines store it negated, so -3 at 2.5 prints 3 and 7.5.
                lines.Rows.Add(++number, det.theItemId, Classes.Items.retreiveItemString(det.theItemId, form.DB24.cmd24),
                    options.ShowBarcode ? Classes.Items.retreiveItemBarcode(det.theItemId, form.DB24.cmd24) : "", options.ShowUnit ? unit : "",
                    Math.Abs(det.Quantity), det.Price, Math.Abs(det.Quantity) * det.Price, det.Note1);
            }
            Show(form, "Orders24_Quote", lines, options.ShowTitle ? Functions.getLangStr("PriceOffer") : "");
        }

        /// <summary>
        /// The profiles of each aluminium line: count, length and weight.
        /// </summary>
        public static async Task PrintProfile(Orders24 form)
        {
            DataTable profiles = new DataTable("Profiles");
            foreach (string column in new[] { "ItemString", "SubItemId", "SubItemString", "Height", "Quantity", "Weight" })
                profiles.Columns.Add(column);
            foreach (OrdersDet det in await GetItemControl.getOrdersDets(form.ItemVScroll))
                foreach (OrdersDetProfiles prof in det.odetProfList)
                    profiles.Rows.Add(Classes.Items.retreiveItemString(det.theItemId, form.DB24.cmd24), prof.SubItemId,
                        SubItemWords.retreiveSubItemString(prof.SubItemId, "", form.DB24.cmd24), prof.Height, Math.Abs(prof.Quantity),
                        (Math.Abs(prof.Quantity) * prof.Height * Classes.SubItem.retreiveWeight(prof.SubItemId, form.DB24.cmd24)).ToString("0.00"));
            Show(form, "Orders24_Profiles", profiles, Functions.getLangStr("ProfilesReport"));
        }

        /// <summary>
        /// The label of the order's shipment: the account, its phone and address, the shipment.
        /// </summary>
        public static async Task PrintShipmentLabel(Orders24 form)
        {
            DataTable label = new DataTable("Label");
            foreach (string column in new[] { "OrderId", "AccountString", "Tel", "Address", "Shipment", "Total" })
                label.Columns.Add(column);
            // An account that is not found becomes an empty Accounts object, so the label still
            // prints with blank name, phone and address.
            Classes.Accounts account = Classes.Accounts.staticRetreiveAccount(form.lbl_AccId.Text, form.DB24.cmd24) ?? new Classes.Accounts();
            label.Rows.Add(form.order?.OrderId, account.AccountString, account.Tel1, account.Address, form.cmb_Shipment.Text, form.txt_TAmount.Text);
            Show(form, "Orders24_ShipmentLabel", label, "");
        }

        static void Show(Orders24 form, string report, DataTable data, string title)
        {
            // The path is relative, so it resolves against the process's working directory.
            form.report.LocalReport.ReportPath = @"SystemFiles/Reports/" + report + ".rdlc";
            form.report.LocalReport.DisplayName = report;
            // The previous print's table is removed first, so only the new one is bound as
            // DataSet1.
            form.report.LocalReport.DataSources.Clear();
            form.report.LocalReport.DataSources.Add(new ReportDataSource("DataSet1", data));
            // All three reports receive the same five parameters, so each rdlc must declare them.
            // Total here is txt_TTaxDisc, while the label's own Total column uses txt_TAmount.
            form.report.LocalReport.SetParameters(new List<ReportParameter>
            {
                new ReportParameter("Title", title),
                new ReportParameter("AccountString", form.txt_AccountString.Text),
                new ReportParameter("Date", form.txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateTimeFormat)),
                new ReportParameter("Total", form.txt_TTaxDisc.Text),
                new ReportParameter("Note", form.txt_Note.Text),
            });
            form.report.RefreshReport();
            // For example, a panel 1187 wide with the viewer at Left 27 gives width 1133. With
            // btn_Print at Top 601 and the viewer at Top 25, the height is 571.
            form.report.Size = new System.Drawing.Size(form.PP.ClientSize.Width - 2 * form.report.Left, form.btn_Print.Top - form.report.Top - 5);
            form.report.Visible = true;
            form.report.BringToFront();
            form.LLL.Visible = false;
        }
    }
}
