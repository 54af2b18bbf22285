using System.Windows.Forms;

namespace SelveLor.LabReports.NormalRangeController
{
    /// <summary>
    /// One normal range of a component: the gender it holds for (blank: both), the ages from and to in a unit (kept in
    /// days; no unit: every age, -1 to -1) and the normal value; a null range starts a blank row with Id 0.
    /// </summary>
    public class NormalRangeControl : LabReportsRow
    {
        /// <summary>The days of the age units: years, months, days (as the report's header counts them).</summary>
        static readonly int[] Days = { 365, 30, 1 };
        readonly Classes.TNormalRange range;
        readonly ComboBox cmb_Gender, cmb_Unit;
        readonly TextBox txt_From, txt_To, txt_Value;

        public NormalRangeControl(int lbl, Panel P2, Classes.TNormalRange range = null) : base(lbl, P2)
        {
            this.range = range ?? new Classes.TNormalRange { Gender = ' ', fromAge = -1, toAge = -1 };
            cmb_Gender = Field(new ComboBox { Name = "cmb_Gender", DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat }, 480, 58);
            cmb_Gender.Items.AddRange(new object[] { " ", "M", "F" });
            cmb_Gender.SelectedItem = this.range.Gender.ToString();
            txt_From = Field(new TextBox { Name = "txt_From" }, 420, 55);
            txt_To = Field(new TextBox { Name = "txt_To" }, 360, 55);
            cmb_Unit = Field(new ComboBox { Name = "cmb_Unit", DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat }, 300, 55);
            cmb_Unit.Items.AddRange(new object[] { "", "Y", "M", "D" });
            txt_Value = Field(new TextBox { Name = "txt_Value", Text = this.range.Value }, 6, 289);
            // The largest unit that both ages are whole numbers of: 730 to 6570 days show as 2 to 18 years.
            int unit = this.range.fromAge == -1 && this.range.toAge == -1 ? 0 : 1;
            while (unit > 0 && unit < 3 && (this.range.fromAge % Days[unit - 1] != 0 || this.range.toAge % Days[unit - 1] != 0))
                unit++;
            cmb_Unit.SelectedIndex = unit;
            if (unit > 0)
            {
                txt_From.Text = (this.range.fromAge / Days[unit - 1]).ToString();
                txt_To.Text = (this.range.toAge / Days[unit - 1]).ToString();
            }
            menu["حذف"] = () => { if (SureToDelete() && this.range.delete()) panel1.Enabled = false; };
            Laid();
        }

        protected override bool Saved => range.Id != 0;

        /// <summary>The range as typed; ages that are not numbers count as 0.</summary>
        public Classes.TNormalRange getRange()
        {
            range.Gender = (cmb_Gender.SelectedItem ?? " ").ToString()[0];
            int.TryParse(txt_From.Text, out int from);
            int.TryParse(txt_To.Text, out int to);
            range.fromAge = cmb_Unit.SelectedIndex > 0 ? from * Days[cmb_Unit.SelectedIndex - 1] : -1;
            range.toAge = cmb_Unit.SelectedIndex > 0 ? to * Days[cmb_Unit.SelectedIndex - 1] : -1;
            range.Value = txt_Value.Text;
            return range;
        }
    }
}
