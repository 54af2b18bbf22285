/*
 * Screen for the tanks: the list shows every tank, with the account and item names looked up from
 * their ids. A double click loads one tank into the fields through RowOpened and ShowTank. The
 * field tank holds the record being edited, and an Id of 0 means a new one, so Save either inserts
 * or updates. Delete and "جديد" reset the fields to an empty Tanks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;

namespace SelveLor.GerashiFile
{
    /// <summary>
    /// The tanks (صهاريج, Classes.Tanks): each tank's name, size, price, commission, its account and
    /// its item (the fuel it carries) and date; the card adds one, or changes or deletes the one
    /// taken from the list by a double click.
    /// </summary>
    public class TanksGrsh : Style.PlainScreen
    {
        readonly TextBox txt_Name, txt_Size, txt_Price, txt_Omola;
        readonly Label lbl_AccId, lbl_ItemId;
        readonly DateTimePicker txt_Date;
        /// <summary>
        /// The record being edited, shared by ShowTank, Save and Delete; it starts as a new tank
        /// with Id 0.
        /// </summary>
        Tanks tank = new Tanks();

        public TanksGrsh() : base("الصهاريج", 2)
        {
            txt_Name = Box("txt_Name", "اسم الصهريج");
            txt_Size = Box("txt_Size", "الحجم");
            txt_Price = Box("txt_Price", "السعر", "0");
            txt_Omola = Box("txt_Omola", "العمولة", "0");
            lbl_AccId = Account("AccId", "الحساب");
            lbl_ItemId = Account("ItemId", "الصنف", "Item");
            txt_Date = Date("txt_Date", "التاريخ", DateTime.Today);
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, Save);
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => ShowTank(new Tanks()));
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, Delete);
            BackButton();
            ShowRows();
        }

        void ShowRows()
        {
            DataTable rows = new DataTable();
            // The grid's columns are built by hand; "Id" is the key that Fill uses and that
            // RowOpened reads back.
            foreach (string c in new[] { "Id", "اسم الصهريج", "الحجم", "السعر", "العمولة", "الحساب", "الصنف", "التاريخ" }) rows.Columns.Add(c);
            foreach (Tanks t in Tanks.liTanksInv())
                rows.Rows.Add(t.Id, t.TanksString, t.Size, t.Price, t.Omola, Classes.Accounts.RetreiveAccountString(t.AccId), Functions.GetVal("ItemString", "items", "ItemId", t.ItemId),
                    t.CDate.ToString(Welcome.Globals.GlobalVars.DateOnlyFormat));
            Fill(rows, "Id");
        }

        void ShowTank(Tanks t)
        {
            tank = t;
            txt_Name.Text = t.TanksString;
            txt_Size.Text = t.Size;
            txt_Price.Text = t.Price.ToString();
            txt_Omola.Text = t.Omola.ToString();
            SetAccount(lbl_AccId, t.AccId);
            // The item name is looked up only when the tank has an item id; an empty id clears the
            // item field.
            SetAccount(lbl_ItemId, t.ItemId, t.ItemId == "" ? "" : Functions.GetVal("ItemString", "items", "ItemId", t.ItemId));
            txt_Date.Value = t.CDate;
        }

        protected override void RowOpened(DataGridViewRow row)
        {
            // If the tank is no longer found, the fields fall back to a new tank, so a later Save
            // adds a record instead of changing one.
            ShowTank(Tanks.staticRetreiveTansk(Convert.ToInt64(row.Cells["Id"].Value)) ?? new Tanks());
        }

        void Save()
        {
            if (txt_Name.Text.Trim() == "") { Message("أدخل اسم الصهريج"); return; }
            // Both the price and the commission must parse as numbers, and they start as "0" for a
            // new tank. The size is stored as free text.
            if (!Number(txt_Price, out double price) || !Number(txt_Omola, out double omola)) { Message("أدخل السعر والعمولة"); return; }
            tank.TanksString = txt_Name.Text.Trim();
            tank.Size = txt_Size.Text;
            tank.Price = price;
            tank.Omola = omola;
            tank.AccId = lbl_AccId.Text;
            tank.ItemId = lbl_ItemId.Text;
            tank.CDate = txt_Date.Value.Date;
            // Id 0 means insert, any other Id means update; if either fails, the list is not
            // reloaded.
            if (!(tank.Id == 0 ? tank.insert() : tank.update())) { Message("لم يتم الحفظ"); return; }
            Message("تم الحفظ", false);
            ShowRows();
        }

        void Delete()
        {
            if (tank.Id == 0) { Message("اختر الصهريج"); return; }
            // After deleting, the fields switch to a new tank, so the next Save cannot update the
            // deleted record.
            tank.delete();
            ShowTank(new Tanks());
            Message("تم الحذف", false);
            ShowRows();
        }
    }
}
