// Placeholders for the classes that code in the build calls before their own folder is joined
// (or that exist nowhere yet): each is a plain panel that says the screen is not joined, with the
// constructors and members that the callers use and nothing else. The issue that joins a class
// deletes its entry here.
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SelveLor.Home
{
    /// <summary>The screen of a class that is not joined yet: its PP says so.</summary>
    public class NotJoinedYet : Form
    {
        public Panel PP = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };

        public NotJoinedYet()
        {
            PP.Controls.Add(new Label { Text = "هذه الشاشة غير مضمومة بعد" + "\n" + GetType().FullName, Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter, Font = Style.ControlsStyle.coconFont[7] });
        }
    }

}
namespace SelveLor.Welcome
{
}
namespace SelveLor.Connections.ChatNew
{
    public class MultiUsersAND : Home.NotJoinedYet { }
}
namespace SelveLor.Orders.Printing
{
}
namespace SelveLor.Accounts
{
}
namespace SelveLor.Admin
{
    public class RegForm : Home.NotJoinedYet { }
    public class SmallAdminPanel : Home.NotJoinedYet { }
}
namespace SelveLor.Android
{
}
namespace SelveLor.Attachments
{
}
namespace SelveLor.Attendance
{
    public class AttendanceFormat : Home.NotJoinedYet { }
}
namespace SelveLor.Connections
{
}
namespace SelveLor.Connections.ChatNew
{
}
namespace SelveLor.Connections.HTTPServer
{
}
namespace SelveLor.Connections.ItqanServer
{
}
namespace SelveLor.Employees
{
    public class Emp_Show_Res : Home.NotJoinedYet { }
}
namespace SelveLor.Files
{
}
namespace SelveLor.FingerPrint
{
}
namespace SelveLor.Forms24
{
    public class SubItemExcel : Home.NotJoinedYet { }
}
namespace SelveLor.Forms24.QrCodeGenerator
{
}
namespace SelveLor.GerashiFile
{
    public class CloseInBox : Home.NotJoinedYet { }
}
namespace SelveLor.Groups
{
}
namespace SelveLor.Home
{
}
namespace SelveLor.HrAttendance
{
    public class HrGroupOut : Home.NotJoinedYet { }
}
namespace SelveLor.HrAttendance.Additions
{
}
namespace SelveLor.Items
{
}
namespace SelveLor.Items.CashDelivery
{
}
namespace SelveLor.Items.ItemAccountAllowed
{
}
namespace SelveLor.Items.ItemHesba
{
    public class HesbaAccounts : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemLastPriceManage
{
}
namespace SelveLor.Items.ItemLink
{
    public class ItemLink : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemOffers
{
}
namespace SelveLor.Items.ItemPairs
{
}
namespace SelveLor.Items.ItemPartition
{
}
namespace SelveLor.Items.ItemProduction
{
}
namespace SelveLor.Items.ItemQuantityComparator
{
    public class QuantityComparator : Home.NotJoinedYet { public QuantityComparator(bool a0) { } }
}
namespace SelveLor.Items.ItemShoesColorMap
{
}
namespace SelveLor.Items.ItemSupplierAccount
{
}
namespace SelveLor.Items.MultiItemProduction
{
}
namespace SelveLor.Items.Production
{
}
namespace SelveLor.Items.Serials
{
}
namespace SelveLor.Items.TransferOfItems
{
}
namespace SelveLor.Kasia
{
}
namespace SelveLor.Money
{
}
namespace SelveLor.Money.ChecksOperation
{
}
namespace SelveLor.Money.IncomeOutcome
{
}
namespace SelveLor.Money.Insurances
{
}
namespace SelveLor.Money.InvoiceTax
{
}
namespace SelveLor.Money.MByHand
{
}
namespace SelveLor.Money.MFile
{
}
namespace SelveLor.Money.MLessons
{
}
namespace SelveLor.Money.Maintenance
{
}
namespace SelveLor.Money.MaintenanceCar
{
}
namespace SelveLor.Money.MaintenanceNew
{
}
namespace SelveLor.Money.Masroof
{
}
namespace SelveLor.Money.MoneyCollection
{
    public class MoneyCollectionForm : Home.NotJoinedYet { }
}
namespace SelveLor.Money.NPostMoney
{
}
namespace SelveLor.Money.ShoesOrders
{
    public class ShoesOrdersForm : Home.NotJoinedYet { public ShoesOrdersForm(string a0) { } }
}
namespace SelveLor.Money.TouchMoney
{
    public class TouchMoney : Home.NotJoinedYet { }
    public class TouchMoneyNew : Home.NotJoinedYet { }
}
namespace SelveLor.Notes
{
    public class AddMemo2 : Home.NotJoinedYet { public static int whichTab; }
}
namespace SelveLor.Orders
{
    public class testSlider : Home.NotJoinedYet { }
}
namespace SelveLor.Orders.CarDayLocation
{
}
namespace SelveLor.Orders.ConsignmentInvoice
{
    public class BananaSystem : Home.NotJoinedYet { public BananaSystem(string a0) { } }
}
namespace SelveLor.Orders.CustomerPayment
{
}
namespace SelveLor.Orders.EasyOrder
{
}
namespace SelveLor.Orders.Gold
{
    public class GoldSell : Home.NotJoinedYet { }
}
namespace SelveLor.Orders.OrderBestPrice
{
}
namespace SelveLor.Orders.OrderReports
{
    public class OrderReports : Home.NotJoinedYet { }
}
namespace SelveLor.Orders.OrderStatus
{
}
namespace SelveLor.Orders.Quality
{
}
namespace SelveLor.Orders.Transport
{
}
namespace SelveLor.RentingCars
{
}
namespace SelveLor.Report.ItemTemplate
{
}
namespace SelveLor.Report.WordTemplate
{
}
namespace SelveLor.Style
{
}
namespace SelveLor.Tables.Police
{
}
namespace SelveLor.Tables.SMS
{
}
namespace SelveLor.Tables.Users
{
}
namespace SelveLor.Utility
{
}
namespace SelveLor.Welcome
{
}
