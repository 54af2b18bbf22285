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

    public class ClientImportForm : NotJoinedYet { public void Export(bool a0) { } }
    public class ExportToWeb : NotJoinedYet { public void L_Export_Click(object a0, System.EventArgs a1) { } }
    public class FingerPrintClass : NotJoinedYet { public static bool loopme; public static Thread th; public bool Init() { return false; } public void IdentifyFinger() { } }
    public class OptionPanel : NotJoinedYet { public void SetupShowOptionPanel(string a0, string a1, string a2, int a3, long a4) { } }
    public class Privileges : NotJoinedYet { }
    public class ScreenCapture : NotJoinedYet { public PictureBox pictureBox1 = new PictureBox(); }
    public class UpdateForm25 : NotJoinedYet { }
}
namespace SelveLor.Welcome
{
    public class BackUpForm : Home.NotJoinedYet { public BackUpForm(string a0) { } }
}
namespace SelveLor.Connections.ChatNew
{
    public class ChatBox : Home.NotJoinedYet { public void ChatBox_FormClosing(object sender, FormClosingEventArgs e) { } }
    public class ClientAsServer : Home.NotJoinedYet { public ClientAsServer(int a0) { } }
    public class ClientClass : Home.NotJoinedYet { public ClientClass(object a0, object a1, object a2, int a3) { } public bool ConnectToServer() { return false; } }
    public class MultiUsersAND : Home.NotJoinedYet { }
    public class ServerClass : Home.NotJoinedYet { public ServerClass(object a0, int a1) { } public bool isConnected; }
}
namespace SelveLor.Orders.Printing
{
}
namespace SelveLor.Accounts
{
}
namespace SelveLor.Admin
{
    public class Admin_UploadOptions : Home.NotJoinedYet { }
    public class LangAll : Home.NotJoinedYet { }
    public class RegForm : Home.NotJoinedYet { }
    public class SMS_API : Home.NotJoinedYet { public SMS_API(string a0) { } }
    public class SMS_Options : Home.NotJoinedYet { }
    public class SmallAdminPanel : Home.NotJoinedYet { }
    public class TextFiles : Home.NotJoinedYet { }
    public class TextToSpeech : Home.NotJoinedYet { }
    public class UserLog : Home.NotJoinedYet { public UserLog(string a0) { } }
    public class UsersLog : Home.NotJoinedYet { }
}
namespace SelveLor.Android
{
    public class AndroidScreen : Home.NotJoinedYet { public Panel P_Phone = new Panel(); }
    public class DisplayDataIn : Home.NotJoinedYet { public DisplayDataIn(string a0, bool a1, bool a2) { } public static bool olddata, olddata1; }
    public class SalesManAndroid : Home.NotJoinedYet { public SalesManAndroid(string a0) { } }
    public class WebBased : Home.NotJoinedYet { public void CloseConnection() { } }
}
namespace SelveLor.Attachments
{
    public class FileAdd : Home.NotJoinedYet { public FileAdd(string a0) { } }
}
namespace SelveLor.Attendance
{
    public class AttendanceAddNotReady : Home.NotJoinedYet { }
    public class AttendanceFormat : Home.NotJoinedYet { }
    public class AttendanceHome : Home.NotJoinedYet { }
    public class AttendanceR_Complete : Home.NotJoinedYet { public AttendanceR_Complete(System.DateTime a0, System.DateTime a1, System.Collections.Generic.List<SelveLor.Classes.Accounts> a2) { } }
    public class AttendanceSystem : Home.NotJoinedYet { public AttendanceSystem(int a0) { } }
    public class AttendanceView : Home.NotJoinedYet { }
    public class AttendanceViewReport : Home.NotJoinedYet { }
    public class AttendanceViewResults : Home.NotJoinedYet { }
}
namespace SelveLor.Connections
{
    public class SMS01 : Home.NotJoinedYet { }
}
namespace SelveLor.Connections.ChatNew
{
    public class ChatManagerNew : Home.NotJoinedYet { public static List<ChatBox> ListChatBox = new List<ChatBox>(); }
}
namespace SelveLor.Connections.HTTPServer
{
    public class ClientHttpServer : Home.NotJoinedYet { }
}
namespace SelveLor.Connections.ItqanServer
{
    public class DisplayCommingData : Home.NotJoinedYet { public DisplayCommingData(string a0, int a1) { } }
    public class ITQANHTTPSERVER : Home.NotJoinedYet { }
}
namespace SelveLor.Employees
{
    public class Emp_Show_Res : Home.NotJoinedYet { }
    public class EmployeeCard : Home.NotJoinedYet { public EmployeeCard(string a0) { } }
    public class EmployeeLog : Home.NotJoinedYet { public EmployeeLog(string a0) { } }
    public class EmployeePayment : Home.NotJoinedYet { public EmployeePayment(string a0, bool a1, bool a2) { } }
    public class EmployeesEvaluationDetails : Home.NotJoinedYet { }
    public class EmployeesEvaluationPar : Home.NotJoinedYet { }
    public class EmployeesEvaluationReport : Home.NotJoinedYet { }
    public class EmployeesSalaries : Home.NotJoinedYet { public EmployeesSalaries(string a0) { } }
    public class Employees_Show : Home.NotJoinedYet { }
}
namespace SelveLor.Files
{
    public class FilesTree : Home.NotJoinedYet { }
    public class FtpServerDownload : Home.NotJoinedYet { }
}
namespace SelveLor.FingerPrint
{
    public class FingerPrint : Home.NotJoinedYet { public FingerPrint(string a0) { } }
    public class ParticipationAll : Home.NotJoinedYet { }
}
namespace SelveLor.Forms24
{
    public class CostLinkingForm : Home.NotJoinedYet { public CostLinkingForm(string a0) { } }
    public class InventoryValue : Home.NotJoinedYet { }
    public class ProductionAll24 : Home.NotJoinedYet { }
    public class SubItemExcel : Home.NotJoinedYet { }
}
namespace SelveLor.Forms24.QrCodeGenerator
{
    public class QrCodeGenerator : Home.NotJoinedYet { }
}
namespace SelveLor.GerashiFile
{
    public class CloseInBox : Home.NotJoinedYet { }
    public class TanksGrsh : Home.NotJoinedYet { }
}
namespace SelveLor.Groups
{
    public class Group : Home.NotJoinedYet { public Group(string a0, bool a1) { } }
    public class GroupAll : Home.NotJoinedYet { }
}
namespace SelveLor.Home
{
}
namespace SelveLor.HrAttendance
{
    public class HRAttendanceNew : Home.NotJoinedYet { }
    public class HrAttAddtional : Home.NotJoinedYet { }
    public class HrAttSystems : Home.NotJoinedYet { }
    public class HrAttendanceHome : Home.NotJoinedYet { }
    public class HrDevicesForm : Home.NotJoinedYet { }
    public class HrGroupOut : Home.NotJoinedYet { }
    public class VacationSystem : Home.NotJoinedYet { }
    public class Vacations : Home.NotJoinedYet { }
    public class VacationsDashBoard : Home.NotJoinedYet { }
}
namespace SelveLor.HrAttendance.Additions
{
    public class HrAttAdditionalNew : Home.NotJoinedYet { }
}
namespace SelveLor.Items
{
    public class ClientPriceList : Home.NotJoinedYet { }
    public class EarningsByItems : Home.NotJoinedYet { public EarningsByItems(int a0, string a1) { } }
    public class EarningsByItemsColorSize : Home.NotJoinedYet { public EarningsByItemsColorSize(int a0, string a1) { } }
    public class ExcelItems : Home.NotJoinedYet { }
    public class ItemAccount : Home.NotJoinedYet { }
    public class ItemColSizeReport : Home.NotJoinedYet { public ItemColSizeReport(string a0) { } }
    public class ItemCostRepair : Home.NotJoinedYet { }
    public class ItemDateReports : Home.NotJoinedYet { public ItemDateReports(string a0, string a1) { } }
    public class ItemDetails : Home.NotJoinedYet { public ItemDetails(string a0, string a1) { } }
    public class ItemStores : Home.NotJoinedYet { public ItemStores(string a0, bool a1 = false) { } }
    public class ItemsDeleted : Home.NotJoinedYet { }
    public class ItemsForm : Home.NotJoinedYet { public ItemsForm(string a0) { } }
    public class ItemsTree : Home.NotJoinedYet { }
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
    public class HesbaAccountsInvoice : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemLastPriceManage
{
    public class ItemLastPriceManage : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemLink
{
    public class ItemLink : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemOffers
{
    public class Offers : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemPairs
{
    public class ItemPairs : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemPartition
{
    public class ItemPartition : Home.NotJoinedYet { public ItemPartition(string a0) { } }
    public class ItemPartitionAll : Home.NotJoinedYet { }
}
namespace SelveLor.Items.ItemProduction
{
    public class ItemProductionAll : Home.NotJoinedYet { }
    public class ItemProductionForm : Home.NotJoinedYet { public ItemProductionForm(string a0, char a1) { } public static Classes.Production dumpProduction; }
}
namespace SelveLor.Items.ItemQuantityComparator
{
    public class QuantityComparator : Home.NotJoinedYet { public QuantityComparator(bool a0) { } }
}
namespace SelveLor.Items.ItemShoesColorMap
{
    public class ItemShoesColorMap : Home.NotJoinedYet { public ItemShoesColorMap(string a0) { } }
}
namespace SelveLor.Items.ItemSupplierAccount
{
    public class SupplierAccount : Home.NotJoinedYet { }
}
namespace SelveLor.Items.MultiItemProduction
{
    public class ItemProductionAll : Home.NotJoinedYet { }
    public class ItemProductionForm : Home.NotJoinedYet { public ItemProductionForm(string a0, char a1) { } }
}
namespace SelveLor.Items.Production
{
    public class Production : Home.NotJoinedYet { public Production(string a0, char a1) { } }
    public class ProductionAll : Home.NotJoinedYet { }
}
namespace SelveLor.Items.Serials
{
    public class ItemSerialReports : Home.NotJoinedYet { public enum ItemSerialType { Remaining, Sell, SellExpired, ReturnBuy } public ItemSerialReports(string a0) { } }
    public class SerialMovement : Home.NotJoinedYet { public SerialMovement(string a0) { } }
}
namespace SelveLor.Items.TransferOfItems
{
    public class TransferItemsAll : Home.NotJoinedYet { }
    public class TransferItemsNew : Home.NotJoinedYet { public TransferItemsNew(string a0, bool a1 = false, bool a2 = false) { } }
}
namespace SelveLor.Kasia
{
}
namespace SelveLor.Money
{
    public class ByHandAll : Home.NotJoinedYet { public const string _Type1 = "1", _Type2 = "2", _Type3 = "3"; public ByHandAll(string a0, string a1) { } }
    public class CheckMoreDetail : Home.NotJoinedYet { public CheckMoreDetail(bool a0) { } }
    public class CloseCashReport : Home.NotJoinedYet { }
    public class CurrencyConversion : Home.NotJoinedYet { public CurrencyConversion(string a0) { } }
    public class CurrencyMovement : Home.NotJoinedYet { }
    public class IncomesOutcomes : Home.NotJoinedYet { public IncomesOutcomes(int a0, int a1) { } }
    public class Lessons : Home.NotJoinedYet { }
    public class MaintenanceAll : Home.NotJoinedYet { }
    public class NewYear : Home.NotJoinedYet { }
    public class TestTab : Home.NotJoinedYet { public TestTab(int a0) { } }
    public class TransmitMoney2Account : Home.NotJoinedYet { }
}
namespace SelveLor.Money.ChecksOperation
{
    public class ChecksBack : Home.NotJoinedYet { }
    public class ChecksMovements : Home.NotJoinedYet { public ChecksMovements(string a0) { } }
    public class ChecksNotCollected : Home.NotJoinedYet { public ChecksNotCollected(int a0, string a1) { } }
    public class OperationMovements : Home.NotJoinedYet { public OperationMovements(string a0) { } }
    public class OutChecks : Home.NotJoinedYet { }
    public class ReturnedChecks : Home.NotJoinedYet { public ReturnedChecks(bool a0, bool a1, string a2) { } }
}
namespace SelveLor.Money.IncomeOutcome
{
    public class IncomesOutcomes : Home.NotJoinedYet { public IncomesOutcomes(int a0, string a1, int a2) { } }
    public class IncomesOutcomesOneTOne : Home.NotJoinedYet { public IncomesOutcomesOneTOne(int a0, string a1, int a2) { } }
}
namespace SelveLor.Money.Insurances
{
    public class GeneralInsurance : Home.NotJoinedYet { public GeneralInsurance(string a0) { } }
    public class InsuranceAll : Home.NotJoinedYet { }
    public class InsuranceNew : Home.NotJoinedYet { public InsuranceNew(string a0) { } }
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
    public class MaintenanceCar : Home.NotJoinedYet { public MaintenanceCar(string a0) { } }
}
namespace SelveLor.Money.MaintenanceNew
{
    public class MaintenaceItemSerialLog : Home.NotJoinedYet { public MaintenaceItemSerialLog(string a0) { } }
    public class MaintenanceAllForm : Home.NotJoinedYet { public MaintenanceAllForm(string a0) { } }
    public class MaintenanceForm : Home.NotJoinedYet { public MaintenanceForm(string a0) { } }
}
namespace SelveLor.Money.Masroof
{
    public class MasroofDof3a : Home.NotJoinedYet { }
}
namespace SelveLor.Money.MoneyCollection
{
    public class MoneyCollectionForm : Home.NotJoinedYet { }
}
namespace SelveLor.Money.NPostMoney
{
    public class NPostMoney : Home.NotJoinedYet { }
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
    public class NotesTypes : Home.NotJoinedYet { }
    public class PrivilegesManager : Home.NotJoinedYet { }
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
    public class MoneyAllRent : Home.NotJoinedYet { }
    public class MoneyRent : Home.NotJoinedYet { public MoneyRent(int a0, string a1) { } }
}
namespace SelveLor.Report.ItemTemplate
{
    public class ProductionTemplates : Home.NotJoinedYet { }
}
namespace SelveLor.Report.WordTemplate
{
    public class WordTemplates : Home.NotJoinedYet { }
}
namespace SelveLor.Style
{
    public class IconSelectForm : Home.NotJoinedYet { public IconSelectForm(string a0) { } }
    public class ShortcutsModernPopup : Home.NotJoinedYet { public ShortcutsModernPopup(string a0) { } }
}
namespace SelveLor.Tables.Police
{
    public class PoliceReport : Home.NotJoinedYet { }
}
namespace SelveLor.Tables.SMS
{
    public class SMSTable : Home.NotJoinedYet { }
}
namespace SelveLor.Tables.Users
{
    public class DefUser : Home.NotJoinedYet { }
}
namespace SelveLor.Utility
{
    public class PaintForm : Home.NotJoinedYet { }
}
namespace SelveLor.Welcome
{
    public class FullSearch : Home.NotJoinedYet { public FullSearch(bool a0) { } }
}
