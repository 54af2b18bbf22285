using System.Collections.Generic;

namespace SelveLor.Connections.ItqanServer
{
    /// <summary>
    /// Top-level package exchanged with the server. No property has an initialiser, so any list or
    /// section the sender leaves out stays null, and readers must check for null before iterating.
    /// </summary>
    public class ClassesHolder
    {
        public List<SelveLor.Classes.Accounts> listAccounts { get; set; }
        public CMoney cMoney { get; set; }
        public COrder cOrder { get; set; }
        public CInvoice cInvoice { get; set; }
        public CItemsPrices cItemsPrices { get; set; }
        public CImage cImage { get; set; }
        public CTransfer cTransfer { get; set; }
        /// <summary>
        /// Carried as a plain string with no format check in this class.
        /// </summary>
        public string ProfileId { get; set; }
        /// <summary>
        /// قائمة المستخدمين
        /// </summary>
        public List<SelveLor.Classes.Users> listUsers { get; set; }
        /// <summary>
        /// قائمة خيارات النظام
        /// </summary>
        public List<SelveLor.Classes.AndroidSystemOptions> listAndroidSystemOption { get; set; }
        /// <summary>
        /// قائمة الموارد
        /// </summary>
        public List<SelveLor.Classes.Resources> listResources { get; set; }
        /// <summary>
        /// قائمة المخازن
        /// </summary>
        public List<SelveLor.Classes.Stores> listStores { get; set; }
        /// <summary>
        /// قائمة أنواع الحسابات
        /// </summary>
        public List<SelveLor.Classes.AccountTypes> listAccountTypes { get; set; }
        /// <summary>
        /// قائمة بالخصومات
        /// </summary>
        public List<SelveLor.Classes.Discounts> listDiscounts { get; set; }
        /// <summary>
        /// قائمة فئات مزايا الحساب
        /// </summary>
        public List<SelveLor.Classes.PrivilegesCategories> listPrivilegesCategories { get; set; }
		/// <summary>
		/// قائمة مزايا
		/// </summary>
		public List<SelveLor.Classes.Privileges> listPrivileges { get; set; }
        /// <summary>
        /// قائمة مزايا الحساب
        /// </summary>
        public List<SelveLor.Classes.Category_Account> listCategoryAccount { get; set; }
        /// <summary>
        /// قئمة بالعروض
        /// </summary>
        public List<SelveLor.Classes.Offers> listOffers { get; set; }
        /// <summary>
        /// قائمة أنواع الأصناف 24
        /// </summary>
        public List<SelveLor.Classes.ItemsTypes24> listItemsType24 { get; set; }




    }
    public class CMoney
    {
        /// <summary>
        /// قائمة بالسجلات المالية
        /// </summary>
        public List<SelveLor.Classes.Money> listMoney { get; set; }
        /// <summary>
        /// قائمة تفاصيل السجلات المالية
        /// </summary>
        public List<SelveLor.Classes.MoneyDet> listMoneyDet { get; set; }
        /// <summary>
        /// قائمة بالشيكات
        /// </summary>
        public List<SelveLor.Classes.Check> listChecks { get; set; }
        /// <summary>
        /// صور السندات
        /// </summary>
        public string ImageMoney { get; set; }
        /// <summary>
        /// Cheque images travel as one string, separate from ImageMoney, even though the cheques
        /// themselves sit in listChecks.
        /// </summary>
        public string CheckImgsStr { get; set; }
        /// <summary>
        /// العملات
        /// </summary>
        public List<SelveLor.Classes.Currency> listCurrency { get; set; }
        /// <summary>
        /// قائمة أنواع الأوراق
        /// </summary>
        public List<SelveLor.Classes.NotesTypes> listNotesTypes { get; set; }

    }
    /// <summary>
    /// Current prices, last prices and price lists travel together but as separate lists with no
    /// cross-check between them.
    /// </summary>
    public class CItemsPrices
    {
        public List<SelveLor.Classes.ItemsPrices> listItemsPrices { get; set; }
        public List<SelveLor.Classes.ItemsLastPrices> listItemsLastPrices { get; set; }
        public List<SelveLor.Classes.PriceLists> listPriceLists { get; set; }
    }
    public class COrder
    {
        /// <summary>
        /// قائمة بالطلبيات
        /// </summary>
        public List<SelveLor.Classes.Orders> listorders { get; set; }
        /// <summary>
        /// قائمة بتفاصيل الطلبيات
        /// </summary>
        public List<SelveLor.Classes.OrdersDet> listordersdets { get; set; }
    }
    public class CInvoice
    {
        /// <summary>
        /// قائمة بالفواتير
        /// </summary>
        public List<SelveLor.Classes.Invoices> listinvoice { get; set; }
        /// <summary>
        /// قائمة بتفاصيل الفاتورة
        /// </summary>
        public List<SelveLor.Classes.InvoicesDet> listinvoicesdets { get; set; }
        /// <summary>
        /// Serials are listed apart from the invoice details. Any link between a serial and its
        /// detail line lives in the records themselves and is not checked by this class.
        /// </summary>
        public List<SelveLor.Classes.ItemSerial> listItemSerials { get; set; }
        public string ImageInvoice { get; set; }
        /// <summary>
        /// قائمة بالأصناف
        /// </summary>
        public List<SelveLor.Classes.Items> listItems { get; set; }
        /// <summary>
        /// قائمة بأنواع الأصناف
        /// </summary>
        public List<SelveLor.Classes.ItemsTypes> listItemType { get; set; }

        public List<SelveLor.Classes.ItemUnitEquivalent> listItemUnitEquivalent { get; set; }
        /// <summary>
        /// قائمة بعمليات الجمع
        /// </summary>
        public List<SelveLor.Classes.ItemsCollecting> listItemsCollecting { get; set; }

    }
    public class CImage
    {
        /// <summary>
        /// This is a second pair of image strings, kept apart from CInvoice.ImageInvoice and
        /// CMoney.ImageMoney. Nothing here keeps the two pairs in step, so setting one leaves the
        /// other unchanged.
        /// </summary>
        public string ImageInvoice1 { get; set; }
        public string ImageMoney1 { get; set; }
    }

    public class CTransfer
    {
        public List<SelveLor.Classes.TransferItems> listTransfer { get; set; }
        /// <summary>
        /// Transfer orders reuse the Orders and OrdersDet types that COrder also carries. A
        /// record's type alone does not say whether it is a normal order or a transfer order; only
        /// the list holding it does.
        /// </summary>
        public List<Classes.Orders> listTransferOrders { get; set; }
        public List<Classes.OrdersDet> listTransferOrdersDets { get; set; }
    }

    /// <summary>
    /// One name/value pair of strings. Both may be null, and neither is validated here.
    /// </summary>
    public class ImagesList
    {
        public string name
        {
            get;
            set;
        }
        public string value
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups image pairs under a ClassName string. The list may be null when nothing is sent.
    /// </summary>
    public class RootImages
    {
        public string ClassName
        {
            get;
            set;
        }
        public List<ImagesList> ImagesList
        {
            get;
            set;
        }
    }


}
