/*
 * Edits one subscription of table participation on a PlainScreen: an empty pid starts a new one,
 * and any other pid loads that subscription first. The kind list mirrors the types list by index,
 * and the shared Participation object holds the record. PId 0 means not saved yet, so Pay, Visit,
 * Freeze and Delete do nothing until Save has given the record a number. Save writes the record,
 * then its ByHand charge voucher and, for a new subscription, the first payment. ShowParticipation
 * reloads the screen after a save, a payment or a visit.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Global;
using Suprema;

namespace SelveLor.FingerPrint
{
    /// <summary>
    /// A member's subscription (table participation, Classes.Participation), new or opened by its
    /// number (as a voucher of the statement opens it): the member's account, the subscription's
    /// kind (participationtype: its months, visits and price), its dates, visits and cost, and the
    /// member's finger read from the fingerprint scanner. The save keeps it with its charge (a
    /// ByHand voucher of the subscription: the member owes the cost to the sales' account) and the
    /// first payment (a MoneyIn voucher of the subscription into the user's box); "دفعة" adds a
    /// payment, "زيارة" records a visit, "تجميد" a freeze of the dates given, "حذف" drops it all.
    /// </summary>
    public class FingerPrint : Style.PlainScreen
    {
        readonly Participation participation = new Participation();
        /// <summary>
        /// Loaded once, and the combo box items are filled from this list in the same order, so a
        /// selected index is an index into it.
        /// </summary>
        readonly List<ParticipationType> types = ParticipationType.AllParticipation(false);
        readonly TextBox txt_Account, txt_Visits = new TextBox { Name = "txt_Visits" },
            txt_Cost = new TextBox { Name = "txt_Cost" }, txt_Pay = new TextBox { Name = "txt_Pay", Text = "0" };
        readonly Label lbl_AccId = new Label { Name = "lbl_AccId", Visible = false }, lbl_Visits = new Label { Name = "lbl_Visits", ForeColor = Color.White };
        readonly ComboBox cmb_Type = new ComboBox { Name = "cmb_Type", DropDownStyle = ComboBoxStyle.DropDownList };
        readonly DateTimePicker dtp_Start = new DateTimePicker { Name = "dtp_Start" }, dtp_End = new DateTimePicker { Name = "dtp_End" },
            dtp_FreezeFrom = new DateTimePicker { Name = "dtp_FreezeFrom" }, dtp_FreezeTo = new DateTimePicker { Name = "dtp_FreezeTo" };

        public FingerPrint(string pid) : base("إشتراك جديد", 3)
        {
            BackButton();
            if (!string.IsNullOrWhiteSpace(pid)) participation.RetreiveParticipant(pid);
            cmb_Type.Items.AddRange(types.Select(t => t.PTString).ToArray());
            txt_Account = Searcher("txt_Account", "المشترك", lbl_AccId, "Account");
            Field("نوع الاشتراك", cmb_Type);
            Field("بداية الاشتراك", dtp_Start);
            Field("نهاية الاشتراك", dtp_End);
            Field("عدد الزيارات", txt_Visits);
            Field("التكلفة", txt_Cost);
            Field("دفعة", txt_Pay);
            Field("تجميد من", dtp_FreezeFrom);
            Field("تجميد إلى", dtp_FreezeTo);
            Field("الزيارات", lbl_Visits, 2);
            // Both the kind and the start date recompute the end, visits and cost, but only for an
            // unsaved subscription.
            cmb_Type.SelectedIndexChanged += (s, e) => TypeChosen();
            dtp_Start.ValueChanged += (s, e) => TypeChosen();
            Button("btn_Save", "حفظ", Properties.Resources.FunSave, () => Save());
            Button("btn_Finger", "البصمة", Properties.Resources.FunActive, () => ReadFinger());
            Button("btn_Pay", "دفعة", Properties.Resources.Send, () => Pay(Number(txt_Pay.Text)));
            Button("btn_Visit", "زيارة", Properties.Resources.NotesAll, () => Visit());
            Button("btn_Freeze", "تجميد", Properties.Resources.FunEdit, () => Freeze());
            Button("btn_Delete", "حذف", Properties.Resources.DeleteIco, () => Delete());
            // A loaded subscription is shown only after every control exists. Its PId also stops
            // TypeChosen from overwriting the stored values when ShowParticipation sets the kind
            // and start.
            if (participation.PId != 0) ShowParticipation();
        }

        /// <summary>
        /// Null when no kind is chosen; Save and TypeChosen check for this.
        /// </summary>
        ParticipationType Type() => cmb_Type.SelectedIndex < 0 ? null : types[cmb_Type.SelectedIndex];

        /// <summary>A new subscription takes its kind's months, visits and price.</summary>
        void TypeChosen()
        {
            if (participation.PId != 0 || Type() == null) return;
            // E.g. a start of 15 January and a kind of 3 months give an end of 15 April.
            dtp_End.Value = dtp_Start.Value.AddMonths(Type().PMonth);
            txt_Visits.Text = Type().PMVisit.ToString();
            txt_Cost.Text = Type().PPirce.ToString();
        }

        void ShowParticipation()
        {
            LLL.Text = "إشتراك رقم " + participation.PId;
            lbl_AccId.Text = participation.AccountId;
            txt_Account.Text = new Classes.Accounts(participation.AccountId).AccountString;
            // FindIndex gives -1 when the stored kind is not among the listed types, which leaves
            // no kind selected.
            cmb_Type.SelectedIndex = types.FindIndex(t => t.Id == participation.PType);
            dtp_Start.Value = participation.StartDate;
            dtp_End.Value = participation.EndDate;
            txt_Visits.Text = participation.NumVisit.ToString();
            txt_Cost.Text = participation.Cost.ToString();
            string pid = participation.PId.ToString();
            // Shows the visit count and the latest visit date, joined by " - ".
            lbl_Visits.Text = ParticipationVisit.getcount(pid, "", "") + " - " + ParticipationVisit.getlatestDate(pid);
            // The payments: the vouchers of the subscription but its charge.
            System.Data.DataTable payments = Participation.getMoneyParticipations(pid);
            Classes.Money charge = Classes.Money.RetreiveMoneyByFileId(pid, Enums.MoneyType.ByHand.ToString());
            // With no charge voucher found, nothing is removed; otherwise only the row whose first
            // column matches the charge's MoneyId is removed.
            foreach (System.Data.DataRow r in payments.Select().Where(r => charge != null && r[0].ToString() == charge.MoneyId.ToString())) payments.Rows.Remove(r);
            Fill(payments, payments.Columns[0].ColumnName, "detid");
        }

        void Save()
        {
            // An account, taken from the searcher's hidden id label, and a kind are both required.
            if (lbl_AccId.Text == "" || Type() == null)
            {
                Message("اختر المشترك ونوع الاشتراك");
                return;
            }
            // Taken before the write, because PId decides between insert and update and whether
            // the first payment below is taken.
            bool isNew = participation.PId == 0;
            participation.AccountId = lbl_AccId.Text;
            participation.PType = (int)Type().Id;
            participation.StartDate = dtp_Start.Value.Date;
            participation.EndDate = dtp_End.Value.Date;
            participation.NumVisit = (int)Number(txt_Visits.Text);
            participation.Cost = Number(txt_Cost.Text);
            if (!(isNew ? participation.insert() : participation.update()))
            {
                Message("لم يتم الحفظ");
                return;
            }
            // The charge of the subscription: the member owes its cost.
            Classes.Money charge = Classes.Money.RetreiveMoneyByFileId(participation.PId.ToString(), Enums.MoneyType.ByHand.ToString())
                ?? new Classes.Money { MoneyType = Enums.MoneyType.ByHand.ToString(), FileId = participation.PId };
            // An existing charge is reused, so saving again rewrites one voucher instead of adding
            // a second; its text, date and lines follow the current kind, start and cost.
            charge.MoneyString = "اشتراك " + Type().PTString;
            charge.MoneyDate = participation.StartDate;
            // Two balancing lines: the member's account gets the cost as MoneyPos and the user's
            // DefSellBox the same amount as MoneyNeg, e.g. a cost of 300 gives 300 on each side.
            charge.MoneyDetailList = new List<MoneyDet> {
                new MoneyDet { theAccountId = participation.AccountId, MoneyPos = participation.Cost, MoneyNeg = 0, MoneyDetString = charge.MoneyString },
                new MoneyDet { theAccountId = Global.UserParameter.CurrentUser.DefSellBox, MoneyPos = 0, MoneyNeg = participation.Cost, MoneyDetString = charge.MoneyString } };
            // A MoneyId above zero marks a voucher that is already stored.
            if (charge.MoneyId > 0) charge.Update(); else charge.Insert();
            // The first payment is taken from the payment box only for a new subscription; for a
            // saved one the "دفعة" button pays instead.
            if (isNew && Number(txt_Pay.Text) > 0) Pay(Number(txt_Pay.Text));
            ShowParticipation();
            Message("تم الحفظ بنجاح", false);
        }

        /// <summary>A payment of the member into the user's box.</summary>
        void Pay(double amount)
        {
            // An unsaved subscription, or an amount of zero or below, records nothing.
            if (participation.PId == 0 || amount <= 0) return;
            // Records a MoneyIn voucher tied to the subscription by FileId, between the member's
            // account and the user's DefMoneyBox, for the amount given.
            SaveEntry(new Classes.Money { FileId = participation.PId }, Enums.MoneyType.MoneyIn.ToString(), "دفعة اشتراك " + participation.PId, DateTime.Now,
                participation.AccountId, false, Global.UserParameter.CurrentUser.DefMoneyBox, amount);
            // The payment box goes back to 0, so a second click calls Pay with 0 and records
            // nothing.
            txt_Pay.Text = "0";
            ShowParticipation();
        }

        void Visit()
        {
            if (participation.PId == 0) return;
            // Each click adds one visit row keyed by the subscription's number.
            new ParticipationVisit { PVID = participation.PId }.insert();
            ShowParticipation();
        }

        void Freeze()
        {
            if (participation.PId == 0) return;
            // Stores the two picked dates under the subscription's number. The subscription's own
            // dates are left unchanged and the screen is not reloaded.
            new ParticipationFreeze { Id = participation.PId, StartDate = dtp_FreezeFrom.Value.Date, EndDate = dtp_FreezeTo.Value.Date, Note = "" }.insert();
            Message("تم التجميد", false);
        }

        void Delete()
        {
            if (participation.PId == 0) return;
            // The subscription is deleted first, then its visits by its number, and then the tab
            // closes.
            Participation.delete(participation.PId.ToString(), participation.AccountId);
            ParticipationVisit.DeleteByEmpID(participation.PId.ToString());
            Welcome.StartForm.myHome.TabClose(false);
        }

        /// <summary>Reads the member's finger on the scanner: its template is kept with the subscription.</summary>
        void ReadFinger()
        {
            // The manager is tied to this form and must be initialised before its scanner list is
            // read.
            var manager = new UFScannerManager(this);
            manager.Init();
            UFScanner scanner = manager.Scanners[0];
            // An empty first scanner slot means no scanner is connected.
            if (scanner == null)
            {
                Message("قم بتوصيل البصمة");
                return;
            }
            scanner.nTemplateType = 2002;
            scanner.ClearCaptureImageBuffer();
            byte[] template = new byte[1024];
            int size, quality = 0;
            // Capture, extraction and a quality of at least 70 are checked in that order and stop
            // at the first failure, so quality is compared only after a successful extraction;
            // Uninit runs on both this path and the successful one.
            if (scanner.CaptureSingleImage() != UFS_STATUS.OK || scanner.ExtractEx(1024, template, out size, out quality) != UFS_STATUS.OK || quality < 70)
            {
                manager.Uninit();
                Message("أعد المحاولة : دقة البصمة منخفضة");
                return;
            }
            manager.Uninit();
            // The whole 1024-byte buffer is kept along with the size that was filled, which tells
            // how much of it is the template.
            participation.fingerprint = template;
            participation.fingersize = size;
            // A saved subscription is updated at once; an unsaved one keeps the template in memory
            // until Save inserts it.
            if (participation.PId != 0) participation.update();
            Message("تمت قراءة البصمة", false);
        }
    }
}
