using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Classes;
using SelveLor.Style;

namespace SelveLor.Money.MByHand
{
    /// <summary>
    /// A line of a journal entry (ByHand's rows), in the columns of its header: number, account,
    /// note, debit (MoneyPos) and credit (MoneyNeg). Every change of an amount has the entry
    /// count its totals again.
    /// </summary>
    public class ByHandControl : UserControl
    {
        public Panel panel1 = new Panel { Name = "panel1", Dock = DockStyle.Fill };
        private readonly Label lbl_Number = new Label { Name = "lbl_Number", TextAlign = ContentAlignment.MiddleCenter };
        private readonly TextBox txt_AccountString = new TextBox { Name = "txt_AccountString" };
        private readonly Label lbl_AccountId = new Label { Name = "lbl_AccountId", Visible = false };
        private readonly TextBox txt_Note = new TextBox { Name = "txt_Note" };
        private readonly TextBox txt_Pos = new TextBox { Name = "txt_Pos" };
        private readonly TextBox txt_Neg = new TextBox { Name = "txt_Neg" };
        private readonly string DecimalPlaces;
        private readonly ByHand form;
        private MoneyDet det;

        public ByHandControl(int index, Panel P, MoneyDet det, string DecimalPlaces, string SysDec, bool leftToRight, ByHand form)
        {
            this.DecimalPlaces = DecimalPlaces;
            this.form = form;
            Height = 37;
            Width = 805;
            Controls.Add(panel1);
            lbl_Number.Text = (index + 1).ToString();
            Place(lbl_Number, 767, 25);
            Place(txt_AccountString, 465, 295);
            panel1.Controls.Add(lbl_AccountId);
            Place(txt_Note, 190, 270);
            Place(txt_Pos, 100, 80);
            Place(txt_Neg, 10, 80);
            ControlsStyle.PanelBackground(panel1, index % 2 == 0 ? 9 : 0, 4);
            loadNewMoneyDet(det ?? new MoneyDet());
            new A_Searcher(panel1, P.Parent ?? P, txt_AccountString, lbl_AccountId, lbl_AccountId, txt_Note, "AccountChild", 4, 4);
            txt_Pos.TextChanged += (s, e) => form.button1_Click(null, null);
            txt_Neg.TextChanged += (s, e) => form.button1_Click(null, null);
        }

        private void Place(Control c, int left, int width)
        {
            c.Location = new Point(left, 5);
            c.Width = width;
            panel1.Controls.Add(c);
        }

        private static double Amount(TextBox box)
        {
            double.TryParse(box.Text, out double value);
            return value;
        }

        /// <summary>Shows the line det in the row.</summary>
        public void loadNewMoneyDet(MoneyDet det)
        {
            this.det = det;
            txt_AccountString.Text = string.IsNullOrEmpty(det.theAccountId) ? "" : Classes.Accounts.RetreiveAccountString(det.theAccountId);
            lbl_AccountId.Text = det.theAccountId ?? "";
            txt_Note.Text = det.MoneyDetString ?? "";
            txt_Pos.Text = det.MoneyPos == 0 ? "" : det.MoneyPos.ToString(DecimalPlaces);
            txt_Neg.Text = det.MoneyNeg == 0 ? "" : det.MoneyNeg.ToString(DecimalPlaces);
        }

        /// <summary>The row's line with what the screen shows (DetId -1 for a line not saved yet).</summary>
        public MoneyDet getmoneyDet()
        {
            det.theAccountId = lbl_AccountId.Text.Trim();
            det.MoneyDetString = txt_Note.Text;
            det.MoneyPos = Amount(txt_Pos);
            det.MoneyNeg = Amount(txt_Neg);
            return det;
        }

        /// <summary>Empties the row; with all, it is a new line again.</summary>
        public void del(bool all)
        {
            loadNewMoneyDet(all ? new MoneyDet() : new MoneyDet { DetId = det.DetId });
        }

        /// <summary>A positive value goes to the debit, a negative one to the credit.</summary>
        public void SetMoneyText(double value)
        {
            txt_Pos.Text = value > 0 ? value.ToString(DecimalPlaces) : "";
            txt_Neg.Text = value < 0 ? (-value).ToString(DecimalPlaces) : "";
        }

        public double[] GetMoneyPosNeg()
        {
            return new[] { Amount(txt_Pos), Amount(txt_Neg) };
        }

        /// <summary>Account, note, debit and credit as the printed entry shows them.</summary>
        public string[] GetMoneyForReport()
        {
            return new[] { txt_AccountString.Text, txt_Note.Text, txt_Pos.Text, txt_Neg.Text };
        }

        public bool FindData(string text)
        {
            return txt_AccountString.Text.Contains(text) || txt_Note.Text.Contains(text) || txt_Pos.Text == text || txt_Neg.Text == text;
        }

        public bool IsFocused()
        {
            return ContainsFocus;
        }

        public void SetFocusTo(string field)
        {
            (field == "AccountString" ? txt_AccountString : field == "Note" ? txt_Note : txt_Pos).Focus();
        }
    }
}
