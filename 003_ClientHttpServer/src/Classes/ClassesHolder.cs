/*
 * Data shapes that Json.NET fills from a message's Data string when records are exchanged with the
 * Android app; GetStringPOPUP in ClientAsyncHttpServer deserializes an AND_EXPORT message into
 * ClassesHolder. Each property holds one table or group of tables, and a null property means that
 * part was not sent.
 */
using ClientHttpServer.Classes.Database;
using System;
using System.Collections.Generic;

namespace ClientHttpServer.Classes
{
    /// <summary>
    /// Top-level object. GetStringPOPUP lists cMoney, cOrder, cInvoice, cImage and cTransfer when
    /// they are not null, and it also reads cMoney.CheckImgsStr.
    /// </summary>
    public class ClassesHolder
    {
        //Database Tables ////////
        public List<Accounts> listAccounts { get; set; }
        public CMoney cMoney { get; set; }
        public COrder cOrder { get; set; }
        public CInvoice cInvoice { get; set; }
        public CItemsPrices cItemsPrices { get; set; }
        public CImage cImage { get; set; }
        public CTransfer cTransfer { get; set; }
        ////////////////////////////////////////////////
        public string ProfileId { get; set; }
        public List<Users> listUsers { get; set; }
        public List<AndroidSystemOptions> listAndroidSystemOption { get; set; }
        public List<Resources> listResources { get; set; }
        public List<Stores> listStores { get; set; }
        public List<AccountTypes> listAccountTypes { get; set; }
        public List<Discounts> listDiscounts { get; set; }
        public List<PrivilegesCategories> listPrivilegesCategories { get; set; }
        public List<Privileges> listPrivileges { get; set; }
        public List<Category_Account> listCategoryAccount { get; set; }
        public List<Offers> listOffers { get; set; }
        public List<ItemsTypes24> listItemsType24 { get; set; }
    }

/// <summary>
/// Money records with their detail rows, cheques, currencies and note types, plus images carried as
/// strings.
/// </summary>
public class CMoney
{
    public List<Money> listMoney { get; set; }
    public List<MoneyDet> listMoneyDet { get; set; }
    public List<Check> listChecks { get; set; }
    public String ImageMoney { get; set; }

    /// <summary>
    /// When this is not null, GetStringPOPUP adds the label for money records with cheque images.
    /// </summary>
    public string CheckImgsStr { get; set; }

    public List<Currency> listCurrency { get; set; }

        public List<NotesTypes> listNotesTypes { get; set; }

    }

public class CItemsPrices
{
    public List<ItemsPrices> listItemsPrices { get; set; }
    public List<ItemsLastPrices> listItemsLastPrices { get; set; }
    public List<PriceLists> listPriceLists { get; set; }
}

/// <summary>
/// Orders together with their detail rows.
/// </summary>
public class COrder
{
    public List<Orders> listorders { get; set; }
    public List<OrdersDet> listordersdets { get; set; }
}

    /// <summary>
    /// Invoices with their detail rows, serials and the item tables they refer to.
    /// </summary>
    public class CInvoice
    {
        public List<Invoices> listinvoice { get; set; }
        public List<InvoicesDet> listinvoicesdets { get; set; }
        public List<ItemSerial> listItemSerials { get; set; }
        public string ImageInvoice { get; set; }
        public List<Items> listItems { get; set; }
        public List<ItemsTypes> listItemType { get; set; }
        public List<ItemUnitEquivalent> listItemUnitEquivalent { get; set; }
        public List<ItemsCollecting> listItemsCollecting { get; set; }
    }

public class CImage
{
    public String ImageInvoice1 { get; set; }
    public String ImageMoney1 { get; set; }
}

/// <summary>
/// Transfer records and the orders with their detail rows that belong to them.
/// </summary>
public class CTransfer
{
    public List<TransferItems> listTransfer { get; set; }
    public List<Orders> listTransferOrders { get; set; }
    public List<OrdersDet> listTransferOrdersDets { get; set; }
}



public class ImagesList
{
    public String name { get; set; }
    public String value { get; set; }
}
/// <summary>
/// Groups name and value pairs of images under one ClassName.
/// </summary>
public class RootImages
{
    public String ClassName { get; set; }
    public List<ImagesList> ImagesList { get; set; }
}
}
