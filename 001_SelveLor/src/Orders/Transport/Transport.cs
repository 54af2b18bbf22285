/*
 * Manages the trips of one car on one day. Picking a car through the searcher fills lbl_CarId, and
 * a change of that id or of the date reloads the trip list and the grid. Choosing a grid row
 * copies that trip into the boxes and makes it current, so Save updates it. With no current trip
 * Save inserts a new one, and New just drops the current trip. Every save or delete clears the
 * form and reloads, so the grid shows what the database holds after each change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Properties;

namespace SelveLor.Orders.Transport
{
    /// <summary>
    /// The transport sector (table Transport, through Classes.Transport): the trips of a car (a
    /// resource) on a day, each tied to an invoice of that car and day (AllTransport): from, to, the
    /// address, the deposits, the phone, the note and how it is paid (cash or credit). Trips are added
    /// for an invoice, changed and deleted.
    /// </summary>
    public class Transport : Style.PlainScreen
    {
        readonly TextBox txt_CarStr, txt_InvoiceId, txt_From, txt_To, txt_Address, txt_Deposits, txt_Tel, txt_Note;
        readonly Label lbl_CarId = new Label { Name = "lbl_CarId" };
        readonly DateTimePicker txt_Date;
        readonly ComboBox cmb_PayType;
        /// <summary>
        /// Trips last loaded for the car and day; grid rows are matched back to these by Id.
        /// </summary>
        List<Classes.Transport> trips = new List<Classes.Transport>();
        /// <summary>
        /// Trip being edited, or null when the next Save should insert.
        /// </summary>
        Classes.Transport current;

        public Transport() : base(Functions.getLangStr("Transport"), 3)
        {
            txt_CarStr = Searcher("txt_CarStr", Functions.getLangStr("Car"), lbl_CarId, "Resource");
            txt_Date = Date("txt_Date", Functions.getLangStr("Date"));
            txt_InvoiceId = Box("txt_InvoiceId", Functions.getLangStr("theinvoiceid"));
            cmb_PayType = Combo("cmb_PayType", Functions.getLangStr("PayType"));
            // The pay type is stored as the index into this list, 0 for cash and 1 for credit.
            cmb_PayType.Items.AddRange(new object[] { Functions.getLangStr("Cash"), Functions.getLangStr("Credit") });
            cmb_PayType.SelectedIndex = 0;
            txt_From = Box("txt_From", Functions.getLangStr("From"));
            txt_To = Box("txt_To", Functions.getLangStr("To"));
            txt_Address = Box("txt_Address", Functions.getLangStr("Address"));
            txt_Deposits = Box("txt_Deposits", Functions.getLangStr("Deposits"));
            txt_Tel = Box("txt_Tel", Functions.getLangStr("TelNum"));
            txt_Note = Box("txt_Note", Functions.getLangStr("Note"), span: 3);
            Button("btn_Save", Functions.getLangStr("Save"), Resources.FunSave, Save);
            Button("btn_New", Functions.getLangStr("New"), Resources.FunNew, Clear);
            Button("btn_Delete", Functions.getLangStr("Delete"), Resources.DeleteIco, Delete);
            BackButton(Functions.getLangStr("Back"));
            // Both the car and the date select the trips, so a change to either reloads the list.
            lbl_CarId.TextChanged += (s, e) => LoadTrips();
            txt_Date.ValueChanged += (s, e) => LoadTrips();
        }

        void LoadTrips()
        {
            // With no car chosen, the grid is emptied instead of queried.
            trips = lbl_CarId.Text == "" ? new List<Classes.Transport>()
                : Classes.Transport.AllTransport(lbl_CarId.Text, txt_Date.Value.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
            DataTable rows = new DataTable();
            foreach (string c in new[] { "Id", "theinvoiceid", "AccountName", "Value", "From", "To", "Address", "Deposits", "TelNum", "PayType", "Note" })
                rows.Columns.Add(Functions.getLangStr(c));
            foreach (Classes.Transport t in trips)
                rows.Rows.Add(t.Id, t.theInvoiceId, Classes.Accounts.RetreiveAccountString(t.Invoices.theAccountId ?? ""), t.Invoices.totValue, t.TFrom, t.TTo,
                    t.Address, t.Deposits, t.Tel, cmb_PayType.Items[Math.Min(Math.Max(t.PayType, 0), 1)], t.Note);
            Fill(rows, rows.Columns[0].ColumnName);
            // The grid has been rebuilt, so an earlier selection no longer refers to a shown row.
            current = null;
        }

        protected override void RowChosen(DataGridViewRow row)
        {
            // Row and trip are matched by comparing the Id text in the first cell. When nothing
            // matches, current stays null and the boxes keep their old contents.
            current = trips.FirstOrDefault(t => t.Id.ToString() == Cell(row, 0));
            if (current == null) return;
            txt_InvoiceId.Text = current.theInvoiceId.ToString();
            // Clamped the same way as in the grid, so a stored value outside 0..1 still selects an
            // item.
            cmb_PayType.SelectedIndex = Math.Min(Math.Max(current.PayType, 0), 1);
            txt_From.Text = current.TFrom; txt_To.Text = current.TTo; txt_Address.Text = current.Address;
            txt_Deposits.Text = current.Deposits; txt_Tel.Text = current.Tel; txt_Note.Text = current.Note;
        }

        void Clear()
        {
            // Dropping current makes the next Save an insert.
            current = null;
            foreach (TextBox box in new[] { txt_InvoiceId, txt_From, txt_To, txt_Address, txt_Deposits, txt_Tel, txt_Note }) box.Text = "";
            cmb_PayType.SelectedIndex = 0;
        }

        void Save()
        {
            long invoice;
            if (lbl_CarId.Text == "" || !long.TryParse(txt_InvoiceId.Text, out invoice))
            {
                Message(Functions.getLangStr("FillAllFields"));
                return;
            }
            // The trip belongs to an invoice of the car on the day, where its list finds it.
            Classes.Invoices found = Classes.Invoices.retreiveInvoice(invoice);
            // Only the date part of the invoice date is compared, so an invoice at 14:30 on the
            // chosen day is accepted.
            if (found == null || found.ResourceId.ToString() != lbl_CarId.Text || found.InvoiceDate.Date != txt_Date.Value.Date)
            {
                Message(Functions.getLangStr("InvoiceNotFound"));
                return;
            }
            // Reusing current keeps its Id so the same row is updated, and any field not set below
            // keeps its loaded value.
            Classes.Transport trip = current ?? new Classes.Transport();
            trip.theInvoiceId = invoice;
            trip.PayType = cmb_PayType.SelectedIndex;
            trip.TFrom = txt_From.Text.Trim(); trip.TTo = txt_To.Text.Trim(); trip.Address = txt_Address.Text.Trim();
            trip.Deposits = txt_Deposits.Text.Trim(); trip.Tel = txt_Tel.Text.Trim(); trip.Note = txt_Note.Text.Trim();
            if (current == null ? trip.Insert() : trip.Update())
                Message(Functions.getLangStr("SavedSuccessfully"), false);
            else
                Message(Functions.getLangStr("SaveError"));
            // The form is cleared and the list reloaded whether or not the save succeeded.
            Clear();
            LoadTrips();
        }

        void Delete()
        {
            // Nothing happens unless a trip is selected and the user confirms.
            if (current == null || !Confirm(Functions.getLangStr("DeleteConfirm"))) return;
            Classes.Transport.Delete(current.Id.ToString());
            Clear();
            LoadTrips();
        }
    }
}
