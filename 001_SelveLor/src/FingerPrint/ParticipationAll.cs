using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelveLor.Classes;

namespace SelveLor.FingerPrint
{
    /// <summary>
    /// The subscriptions that start in a period (Participation.getParticipations), of one kind or
    /// all, or those of the members who came on the first day ("زوار اليوم"): each with its member,
    /// kind, dates, visits made and left, days left, payments and what remains to pay. "فتح" (or a
    /// double click) opens the chosen subscription, "جديد" a new one.
    /// </summary>
    public class ParticipationAll : Style.PlainScreen
    {
        readonly List<ParticipationType> types = ParticipationType.AllParticipation(true);
        readonly DateTimePicker dtp_From = new DateTimePicker { Name = "dtp_From" }, dtp_To = new DateTimePicker { Name = "dtp_To" };
        readonly ComboBox cmb_Type;
        readonly CheckBox chk_Today = new CheckBox { Name = "chk_Today", Text = "زوار اليوم" };

        public ParticipationAll() : base("الإشتراكات", 1)
        {
            BackButton();
            dtp_From.Value = DateTime.Today.AddDays(1 - DateTime.Today.Day);
            Field("من", dtp_From);
            Field("إلى", dtp_To);
            cmb_Type = Combo("cmb_Type", "نوع الاشتراك", types.Select(t => t.PTString).ToArray());
            Field("", chk_Today);
            Button("btn_Show", "عرض", Properties.Resources.FunSearch, () => LoadRows());
            Button("btn_Open", "فتح", Properties.Resources.File, () => Open(dgv.CurrentRow?.Cells[0].Value.ToString()));
            Button("btn_New", "جديد", Properties.Resources.FunNew, () => Open(""));
            dgv.CellDoubleClick += (s, e) => Open(dgv.CurrentRow?.Cells[0].Value.ToString());
            LoadRows();
        }

        void LoadRows()
        {
            Fill(Participation.getParticipations(dtp_From.Value.ToString("yyyy-MM-dd"), dtp_To.Value.ToString("yyyy-MM-dd"),
                cmb_Type.SelectedIndex < 0 ? -1 : types[cmb_Type.SelectedIndex].Id, chk_Today.Checked));
        }

        // The captions again whenever the grid rebuilds its columns (as when its tab first shows).
        protected override void Bound()
        {
            base.Bound();
            if (dgv.Columns.Contains("CC")) dgv.Columns["CC"].HeaderText = "الزيارات";
            if (dgv.Columns.Contains("PId")) dgv.Columns["PId"].HeaderText = "الرقم";
        }

        void Open(string pid)
        {
            if (pid == null) return;
            Open("FingerPrintAdd" + pid, pid == "" ? "إشتراك جديد" : "إشتراك رقم " + pid);
        }
    }
}
