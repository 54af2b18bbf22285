using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Classes.Database;

namespace SelveLor.Itqan2024.Global24
{
    /// <summary>
    /// State that the 2024 invoice and order screens keep between screens: the item types read so
    /// far and the stage log of a save.
    /// </summary>
    public static partial class StaticVars
    {
        /// <summary>
        /// The type of each item id read so far; emptied whenever items or their types change. The
        /// empty id (a line without an item) has a type without any of the kinds.
        /// </summary>
        public static Dictionary<string, ItemsTypes24> ItemIdType = new Dictionary<string, ItemsTypes24> { { "", new ItemsTypes24() } };
        /// <summary>
        /// When on, every stage of a save is written to the stage log.
        /// </summary>
        public static bool ErrorLogOption = false;

        /// <summary>
        /// The items read so far, by item id; emptied with the item types.
        /// </summary>
        public static Dictionary<string, Classes.Items> ItemIds = new Dictionary<string, Classes.Items>();
        /// <summary>
        /// The account of the screen's header (its price list, store and project), read when the
        /// account changes.
        /// </summary>
        public static Classes.Accounts Acc = new Classes.Accounts();
        /// <summary>
        /// The order status last chosen, kept for the next order.
        /// </summary>
        public static object lastcmb_status = null;
        public static int Spec_Shoes_Barcode_digit = 0;

        // Options and privileges that the 2024 screens read.
        public static string ItemCost24 => SystemOptions.GetVal("2024-Item-Cost");
        public static bool AutoSave => SystemOptions.GetVal("2024-Auto-Save").Equals("Y");
        public static string AllowZeroQuantity => SystemOptions.GetVal("2024-Zero-Quantity");
        public static bool ShowOfferPrice => SystemOptions.GetVal("Show-Offer-Price").Equals("Y");
        public static bool EnableOffer => SystemOptions.GetVal("3rod-More-Than-One-Item").Equals("Y");
        public static bool IsShipment => SystemOptions.GetVal("Enable-Shipment-Order").Equals("Y");
        public static bool OrderStatusDate => SystemOptions.GetVal("Order-Status-Date").Equals("Y");
        public static bool InvoiceBarcode => SystemOptions.GetVal("Invoice-Barcode").Equals("Y");
        public static bool MStores => SystemOptions.GetVal("Invoice-Multiple-Stores").Equals("Y");
        public static bool EnableItemUnitEquivalent => SystemOptions.GetVal("Items-Unit-Equivalent").Equals("Y");
        public static bool ReturnItemInvoiceAllow => SystemOptions.GetVal("Return-Item-Invoice-Allow").Equals("Y");
        public static bool Enable_Spec_Shoes_Barcode => SystemOptions.GetVal("Enable-Spec-Shoes-Barcode").Equals("Y");
        public static bool ShoesMap => SystemOptions.GetVal("Invoice-Shoes-Map-Barcode").Equals("Y");
        public static bool GoldSys => SystemOptions.GetVal("Account-Gold").Equals("Y");
        public static bool allowInOut => SystemOptions.GetVal("Invoice-Allow-InOut").Equals("Y");
        public static bool ShowStoresBox => SystemOptions.GetVal("Orders-Show-Stores").Equals("Y");
        public static bool isActiveProjects => SystemOptions.GetVal("isActive-Projects").Equals("Y");
        public static bool EnableInvoiceClosing => Privilege("Closing-Invoices") == "T";
        public static string UserNegativeAmount => Privilege("NegativeAmount");

        /// <summary>
        /// The part of the item row that the item searcher takes: option Item-Searcher-Width, such
        /// as "25%".
        /// </summary>
        public static double ItemSearcherWidth
        {
            get
            {
                double.TryParse(SystemOptions.GetVal("Item-Searcher-Width").Replace("%", ""), out double val);
                return val / 100;
            }
        }

        /// <summary>
        /// The screens that show the costs panel: option 2024-Cost-Panel lists them as codes split
        /// by commas, a letter for the form (I invoice, O order) then one for the operation (B
        /// buy, S sell, M machine, RB return buy, RS return sell); "IB" is the buy invoice.
        /// </summary>
        public static List<string> CostPanel24
        {
            get
            {
                var forms = new Dictionary<string, string> { { "I", "Invoice" }, { "O", "Order" } };
                var ops = new Dictionary<string, string> { { "B", "Buy" }, { "S", "Sell" }, { "M", "Machine" }, { "RB", "ReturnBuy" }, { "RS", "ReturnSell" } };
                return SystemOptions.GetVal("2024-Cost-Panel").Split(',').Select(it => it.Trim())
                    .Where(it => it.Length > 1 && forms.ContainsKey(it.Substring(0, 1)) && ops.ContainsKey(it.Substring(1)))
                    .Select(it => forms[it.Substring(0, 1)] + ops[it.Substring(1)]).ToList();
            }
        }

        static string Privilege(string name)
        {
            return Welcome.Globals.GlobalVars.PrivilegesTable[name]?.ToString() ?? "";
        }

        public static void ResetStaticVars()
        {
            ItemIdType.Clear();
            ItemIdType.Add("", new ItemsTypes24());
            ItemIds.Clear();
        }

        /// <summary>
        /// Writes a stage of the save of the screen's document to the stage log.
        /// </summary>
        public static void LogStage(Orders24 form, string stage, string text)
        {
            LogStageInner(form.formType.ToString() + form.opType, (form.formType == FormType.Invoice ? form.invoice?.InvoiceId : form.order?.OrderId)?.ToString() ?? "0", stage, text);
        }

        /// <summary>
        /// Puts each control's text, and its children's, in the user's language.
        /// </summary>
        public static async Task TranslateGUI(Control control)
        {
            foreach (Control ctl in control.Controls)
            {
                if (!string.IsNullOrWhiteSpace(ctl.Text) && !(ctl is TextBoxBase))
                    ctl.Text = SelveLor.Global.Functions.getLangStr(ctl.Text);
                await TranslateGUI(ctl);
            }
        }

        /// <summary>
        /// Writes one stage (Start, End, Error) of the save of a document (type and id) to the
        /// stage log when ErrorLogOption is on.
        /// </summary>
        public static void LogStageInner(string docType, string docId, string stage, string text)
        {
            if (ErrorLogOption)
                SelveLor.Global.Functions.AppendLog("Stages", docType + " " + docId + " " + stage + text);
        }
    }
}
