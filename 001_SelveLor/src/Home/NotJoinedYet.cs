// Placeholders for the classes that code in the build calls before their own folder is joined
// (or that exist nowhere yet): each is a plain panel that says the screen is not joined, with the
// constructors and members that the callers use and nothing else. A class's entry goes once the
// class is joined.
using System.Drawing;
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
namespace SelveLor.Connections.ChatNew
{
    public class MultiUsersAND : Home.NotJoinedYet { }
}
namespace SelveLor.Admin
{
    public class RegForm : Home.NotJoinedYet { }
    public class SmallAdminPanel : Home.NotJoinedYet { }
}
namespace SelveLor.Attendance
{
    public class AttendanceFormat : Home.NotJoinedYet { }
}
namespace SelveLor.Employees
{
    public class Emp_Show_Res : Home.NotJoinedYet { }
}
namespace SelveLor.Forms24
{
    public class SubItemExcel : Home.NotJoinedYet { }
}
namespace SelveLor.GerashiFile
{
    public class CloseInBox : Home.NotJoinedYet { }
}
namespace SelveLor.HrAttendance
{
    public class HrGroupOut : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemHesba
{
    public class HesbaAccounts : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemLink
{
    public class ItemLink : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemQuantityComparator
{
    public class QuantityComparator : Home.NotJoinedYet { public QuantityComparator(bool a0) { } }
}
namespace SelveLor.Money.MoneyCollection
{
    public class MoneyCollectionForm : Home.NotJoinedYet { }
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
namespace SelveLor.Orders.ConsignmentInvoice
{
    public class BananaSystem : Home.NotJoinedYet { public BananaSystem(string a0) { } }
}
namespace SelveLor.Orders.Gold
{
    public class GoldSell : Home.NotJoinedYet { }
}
namespace SelveLor.Orders.OrderReports
{
    public class OrderReports : Home.NotJoinedYet { }
}
