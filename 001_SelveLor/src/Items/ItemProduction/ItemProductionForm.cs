using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SelveLor.Classes;
using SelveLor.Global;
using SelveLor.Style;
using System.Windows.Forms;

namespace SelveLor.Items.ItemProduction
{
    /// <summary>
    /// A production (table production, Classes.Production): the items made (its buy invoice) and
    /// the materials they use (its sell invoice; "المواد الخام" fills them from the items'
    /// materials, table itemsproduction), in one store. The letter tells what saving does: 'N' sends
    /// the materials to production (an unfinished production: its invoices wait in the production
    /// tables), 'Y' finishes it (the materials leave the store at their cost, the items come in at
    /// that cost shared by their quantities, with their vouchers), 'P' finishes a part of an
    /// unfinished production (the items made now, with their share of its materials; the rest stays
    /// unfinished). A finished production is shown and may be deleted. The order screen hands over a
    /// production it made in dumpProduction.
    /// </summary>
    public class ItemProductionForm : ItemMovementForm
    {
        public static Classes.Production dumpProduction;
        public readonly ItemLines Products, Materials;
        /// <summary>Fills the materials (F6 on the main window, for a screen tagged "Production").</summary>
        public readonly Button BtnCostsFill = new Button { Name = "BtnCostsFill", Text = "المواد الخام", FlatStyle = FlatStyle.Flat, ForeColor = Color.White };
        readonly Label lbl_StoreId;
        readonly char send;
        Classes.Production production;

        public ItemProductionForm(string id, char send)
            : base(send == 'N' ? "إرسال للإنتاج" : send == 'P' ? "إنتاج جزئي" : "انتاج")
        {
            this.send = send;
            long productionId;
            long.TryParse(id, out productionId);
            if (productionId > 0) production = Classes.Production.RetrieveProduction(productionId);
            else if (dumpProduction != null) production = dumpProduction;
            dumpProduction = null;
            InvoicesDet first = production?.InvoiceBuy?.InvoiceDetailList.FirstOrDefault() ?? production?.InvoiceSell?.InvoiceDetailList.FirstOrDefault();
            lbl_StoreId = StoreField("المخزن", "Store", first != null ? first.StoreId.ToString() : UserParameter.CurrentUser.DefStore);
            StripField("ملاحظات", txt_Note, 220);
            StripField("", BtnCostsFill, 0);
            PP.Tag = "Production";
            Products = new ItemLines("Products", "الأصناف المنتجة", PP, new Rectangle(450, 110, 420, 370));
            Materials = new ItemLines("Materials", "المواد الخام", PP, new Rectangle(20, 110, 420, 370));
            PP.Controls.AddRange(new Control[] { Products, Materials });
            BtnCostsFill.Click += (s, e) => FillMaterials();
            txt_String.Text = "إنتاج رقم " + (production != null && production.ProductionId > 0 ? production.ProductionId.ToString()
                : (int.Parse(Functions.GetVal1(Classes.Database.MySQLClass.cmd1, "COUNT(productionid)", "production", "", true)) + 1).ToString());
            if (production == null) return;
            txt_String.Text = production.ProductionString;
            txt_Note.Text = production.Note;
            dtp_Date.Value = production.ProductionDate;
            Products.Load(production.InvoiceBuy?.InvoiceDetailList ?? new List<InvoicesDet>());
            Materials.Load(production.InvoiceSell?.InvoiceDetailList ?? new List<InvoicesDet>());
            if (Posted) Lock(Products, Materials, P1);
        }

        bool Draft => production != null && production.ProductionId > 0 && production.IsActive == 'N';
        bool Posted => production != null && production.IsActive != 'N' && (production.InvoiceBuy?.InvoiceId > 0 || production.InvoiceSell?.InvoiceId > 0);

        /// <summary>The materials of the items made: each item's materials (itemsproduction) times its quantity.</summary>
        public void FillMaterials()
        {
            Materials.Load(new InvoicesDet[0]);
            foreach (var product in Products.Lines)
                foreach (ItemsProduction material in ItemsProduction.AllItemsProduction(product.Key))
                    Materials.Add(material.theItemId, material.Quantity * product.Value);
        }

        protected override void Save()
        {
            if (Posted) return;
            long store = Store(lbl_StoreId, "المخزن");
            if (store == 0) return;
            var products = Products.Lines;
            if (products.Count == 0) { Message("أدخل الأصناف المنتجة"); return; }
            if (Materials.Lines.Count == 0) FillMaterials();
            var materials = Materials.Lines;
            if (materials.Count == 0) { Message("قم بإدخال المواد الخام اللازمة في تعريف الصنف"); return; }

            if (send == 'N')
            {
                Invoices sell = ItemMovement.NewInvoice("Sell", store, dtp_Date.Value, txt_Note.Text), buy = ItemMovement.NewInvoice("Buy", store, dtp_Date.Value, txt_Note.Text);
                foreach (var m in materials) ItemMovement.AddLine(sell, m.Key, -m.Value, 0, store);
                foreach (var p in products) ItemMovement.AddLine(buy, p.Key, p.Value, 0, store);
                if (Draft) ItemMovement.Remove(production.InvoiceSell.InvoiceId, production.InvoiceBuy.InvoiceId, true);
                ItemMovement.Draft(sell, buy);
                Keep(sell, buy, 'N');
                Message("تم الإرسال للإنتاج", false);
                return;
            }
            if (send == 'P' && Draft)
            {
                // The items made now, each at most what the production still makes of it; the
                // materials go with them in the share of the quantities.
                var left = production.InvoiceBuy.InvoiceDetailList.GroupBy(d => d.theItemId).ToDictionary(g => g.Key, g => g.Sum(d => Math.Abs(d.Quantity)));
                if (products.Any(p => !left.ContainsKey(p.Key) || p.Value > left[p.Key] + 0.000001)) { Message("لا يمكن إنتاج كمية أكبر من المرسلة للإنتاج"); return; }
                double share = products.Sum(p => p.Value) / left.Values.Sum();
                materials = production.InvoiceSell.InvoiceDetailList.GroupBy(d => d.theItemId)
                    .Select(g => new KeyValuePair<string, double>(g.Key, Math.Round(g.Sum(d => Math.Abs(d.Quantity)) * share, 6))).ToList();
                var rest = new Classes.Production('N') { ProductionId = production.ProductionId, ProductionString = production.ProductionString, ProductionDate = production.ProductionDate, Note = production.Note };
                rest.InvoiceSell = ItemMovement.NewInvoice("Sell", store, production.ProductionDate, production.Note);
                rest.InvoiceBuy = ItemMovement.NewInvoice("Buy", store, production.ProductionDate, production.Note);
                foreach (var m in materials)
                    ItemMovement.AddLine(rest.InvoiceSell, m.Key, -(production.InvoiceSell.InvoiceDetailList.Where(d => d.theItemId == m.Key).Sum(d => Math.Abs(d.Quantity)) - m.Value), 0, store);
                foreach (var l in left)
                    ItemMovement.AddLine(rest.InvoiceBuy, l.Key, l.Value - products.Where(p => p.Key == l.Key).Sum(p => p.Value), 0, store);
                Classes.Production sent = production;
                txt_String.Text = sent.ProductionString + " - جزئي";
                if (!Finish(store, products, materials, new Classes.Production('Y'))) return;
                ItemMovement.Remove(sent.InvoiceSell.InvoiceId, sent.InvoiceBuy.InvoiceId, true);
                rest.InvoiceSell.InvoiceDetailList.RemoveAll(d => d.Quantity > -0.000001);
                rest.InvoiceBuy.InvoiceDetailList.RemoveAll(d => d.Quantity < 0.000001);
                if (rest.InvoiceBuy.InvoiceDetailList.Count == 0)
                    rest.Delete();
                else
                {
                    ItemMovement.Draft(rest.InvoiceSell, rest.InvoiceBuy);
                    rest.Update();
                }
                Message("تم الحفظ", false);
                Welcome.StartForm.myHome.TabClose(false);
                return;
            }
            if (!Finish(store, products, materials, production)) return;
            Message("تم الحفظ", false);
        }

        /// <summary>
        /// Posts the production of the items from the materials (at their cost in the store, shared
        /// by the items' quantities) as the production of (a new one when null); false (with the
        /// reason shown) when the store lacks a material.
        /// </summary>
        bool Finish(long store, List<KeyValuePair<string, double>> products, List<KeyValuePair<string, double>> materials, Classes.Production of)
        {
            Invoices sell = ItemMovement.NewInvoice("Sell", store, dtp_Date.Value, txt_Note.Text), buy = ItemMovement.NewInvoice("Buy", store, dtp_Date.Value, txt_Note.Text);
            foreach (var m in materials)
            {
                string error = ItemMovement.TakeOut(sell, m.Key, m.Value, store);
                if (error != "") { Message(error); return false; }
            }
            double price = sell.totValue / products.Sum(p => p.Value);
            foreach (var p in products) ItemMovement.AddLine(buy, p.Key, p.Value, price, store);
            bool draft = of == production && Draft;
            if (draft) ItemMovement.Remove(production.InvoiceSell.InvoiceId, production.InvoiceBuy.InvoiceId, true);
            production = of ?? new Classes.Production('Y');
            production.IsActive = 'Y';
            if (production.ProductionId == 0) Keep(new Invoices(), new Invoices(), 'Y');
            ItemMovement.Post(sell, buy, "Production", production.ProductionId.ToString());
            Keep(sell, buy, 'Y');
            Lock(Products, Materials, P1);
            return true;
        }

        /// <summary>Saves the production (added when new) with its invoices and state.</summary>
        void Keep(Invoices sell, Invoices buy, char isActive)
        {
            if (production == null) production = new Classes.Production(isActive);
            production.IsActive = isActive;
            production.ProductionString = txt_String.Text;
            production.Note = txt_Note.Text;
            production.ProductionDate = dtp_Date.Value;
            production.InvoiceSell = sell;
            production.InvoiceBuy = buy;
            if (production.ProductionId == 0) production.Insert();
            else production.Update();
        }

        protected override void Delete()
        {
            if (production == null || production.ProductionId == 0) return;
            ItemMovement.Remove(production.InvoiceSell?.InvoiceId ?? 0, production.InvoiceBuy?.InvoiceId ?? 0, production.IsActive == 'N');
            production.Delete();
            Welcome.StartForm.myHome.TabClose(false);
        }
    }
}
