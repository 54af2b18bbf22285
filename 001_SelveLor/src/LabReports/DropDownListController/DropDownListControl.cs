using System.Windows.Forms;

namespace SelveLor.LabReports.DropDownListController
{
    /// <summary>
    /// One entry of a drop-down list: the text shown; a null entry starts a blank row with Id 0.
    /// </summary>
    public class DropDownListControl : LabReportsRow
    {
        readonly Classes.TDropDownList entry;
        readonly TextBox txt_String;

        public DropDownListControl(int lbl, Panel P2, Classes.TDropDownList entry = null) : base(lbl, P2)
        {
            this.entry = entry ?? new Classes.TDropDownList();
            txt_String = Field(new TextBox { Name = "txt_String", Text = this.entry.TDropDownListString, MaxLength = 50 }, 93, 446);
            menu["حذف"] = () => { if (SureToDelete() && this.entry.delete()) panel1.Enabled = false; };
            Laid();
        }

        protected override bool Saved => entry.Id != 0;

        public Classes.TDropDownList getEntry()
        {
            entry.TDropDownListString = txt_String.Text;
            return entry;
        }
    }
}
