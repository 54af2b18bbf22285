using MySql.Data.MySqlClient;
using SelveLor.Classes.Database;

namespace SelveLor.Classes
{
    /// <summary>
    /// The rows that a new database starts with: the tree of main accounts, the default boxes and
    /// store accounts, the account types of sub (1) and main (2) accounts, the administrator (user 1,
    /// category 1), currency, project and store 1, the root item 0 and the words of the program's
    /// language (ar) that the touch sale's receipt reads (Orders/TouchOrderPrint.cs) and the titles of
    /// the vouchers' cheque tabs, whose words choose the tabs' tools (Money/InOut.cs).
    /// Rows that already exist are kept.
    /// </summary>
    public static partial class DefValues
    {
        // id, name, parent, main (2) or sub account (1)
        private static readonly string[,] DefAccounts =
        {
            { "1", "الموجودات", "0", "2" }, { "2", "المطلوبات", "0", "2" }, { "3", "رأس المال", "0", "2" },
            { "4", "الإيرادات", "0", "2" }, { "5", "المصروفات", "0", "2" }, { "6", "الزبائن", "0", "2" },
            { "7", "الموردون", "0", "2" }, { "8", "الموظفون", "0", "2" },
            { "1001", "الصندوق", "1", "1" }, { "3001", "رأس المال", "3", "1" }, { "4001", "المبيعات", "4", "1" },
            { "4002", "مردودات المشتريات", "4", "1" }, { "5001", "المشتريات", "5", "1" }, { "5002", "مردودات المبيعات", "5", "1" },
        };

        // word id, word
        private static readonly string[,] DefWords =
        {
            { "ItemName", "اسم الصنف" }, { "Amount", "الكمية" }, { "Price", "السعر" }, { "TotalPrice", "المجموع" },
            { "Date", "التاريخ" }, { "Dof3a", "الدفعة" }, { "ID", "رقم" }, { "Invoice", "فاتورة" }, { "DiscountValue", "قيمة الخصم" },
            { "ChecksO", "الشيكات الصادرة" }, { "ChecksRcvOut", "الشيكات المجيرة" }, { "ChecksM", "الشيكات الواردة" },
        };

        public static void createDefAccounts(MySqlCommand cmd = null)
        {
            cmd = cmd ?? MySQLClass.cmd1;
            for (int i = 0; i < DefAccounts.GetLength(0); i++)
            {
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@AccountId", DefAccounts[i, 0]);
                cmd.Parameters.AddWithValue("@AccountString", DefAccounts[i, 1]);
                cmd.Parameters.AddWithValue("@ParentId", DefAccounts[i, 2]);
                cmd.Parameters.AddWithValue("@AccountType", DefAccounts[i, 3]);
                cmd.CommandText = "INSERT IGNORE INTO accounts (AccountId,AccountString,AccountType,ParentId,ChRange,AccountTitle,EmployeeId,DefCurr,DefStore,DefPrc,DefPrj,IsActive) " +
                    "VALUES (@AccountId,@AccountString,@AccountType,@ParentId,3,0,'0',1,1,1,1,'Y');";
                cmd.ExecuteNonQuery();
            }
            for (int i = 0; i < DefWords.GetLength(0); i++)
            {
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@WordId", DefWords[i, 0]);
                cmd.Parameters.AddWithValue("@WordString", DefWords[i, 1]);
                cmd.CommandText = "INSERT IGNORE INTO words (WordId,LangId,WordString,type) VALUES (@WordId,'ar',@WordString,'');";
                cmd.ExecuteNonQuery();
            }
            cmd.Parameters.Clear();
            cmd.CommandText =
                "INSERT IGNORE INTO accounttypes (AccountTypeId,AccountTypeString,DefParent,canEdit,isEmp,isCash,islastprice,OrderNum,isActive) VALUES (1,'فرعي','','N','N','N','Y',1,'Y'),(2,'رئيسي','0','N','N','N','Y',1,'Y');" +
                "INSERT IGNORE INTO privilegescategories (CategoryID,CategoryString) VALUES (1,'المدير');" +
                "INSERT IGNORE INTO users (UserId,UserString,UserPassword,AUserPassword,LastDate,LastPlace,UserPriv,UserTen,DefStore,DefProject,DefCurrency,DefResource," +
                "DefMoneyBox,DefCheckInBox,DefCheckOutBox,DefDiscountInBox,DefDiscountOutBox,DefBuyBox,DefSellBox,DefCapitalAcc,DefMExchAcc,MinPriceList,BankAcc,theCategoryId,ItemsRoot,isActive) " +
                "VALUES (1,'admin','','','2000-01-01','-','Admin','Admin','1','1','1','0','1001','1001','1001','1001','1001','5001','4001','3001','1001','1','0',1,'0','Y');" +
                "INSERT IGNORE INTO currency (CurrId,CurrStr,CurrString,CurrVal,SuppCurr,isActive) VALUES (1,'ش','شيكل',1,'','Y');" +
                "INSERT IGNORE INTO projects (ProjectId,ProjectString,ProjectDescription,ProjectAcc,isActive) VALUES (1,'عام','','0','Y');" +
                "INSERT IGNORE INTO stores (StoreId,StoreString,DefAccount,SDefAccount,RBDefAccount,RSDefAccount,FDefAccount,isActive) VALUES (1,'المخزن','5001','4001','4002','5002','3001','Y');" +
                // The root of the items' tree (the users' ItemsRoot '0'): its categories' ids are its id and 3 digits.
                "INSERT IGNORE INTO items (ItemId,ItemString,Barcode,ItemCost,ItemDefStore,ItemMax,ItemMin1,ItemMin2,ExpDays,ChRange,isActive) VALUES ('0','شجرة الأصناف','',0,1,0,0,0,0,3,'Y');";
            cmd.ExecuteNonQuery();
        }

        public static void InsertDefaultsIFNOTEXIST()
        {
            createDefAccounts();
        }
    }
}
