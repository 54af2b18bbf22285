using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.LabReports.ComponentsController
{
    /// <summary>
    /// One component of a report definition: its name, and once saved the screen of its normal ranges; a null component
    /// starts a blank row with Id 0.
    /// </summary>
    public class ComponentsControl : LabReportsRow
    {
        readonly Classes.TComponents component;
        readonly TextBox txt_ComponentString;
        readonly Button btn_NormalRange;

        public ComponentsControl(int lbl, Panel P2, Classes.TComponents component = null) : base(lbl, P2)
        {
            this.component = component ?? new Classes.TComponents();
            txt_ComponentString = Field(new TextBox { Name = "txt_ComponentString", Text = this.component.TComponentString }, 93, 446);
            btn_NormalRange = Field(new Button { Name = "btn_NormalRange", Text = "المعدلات", FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Cursor = Cursors.Hand,
                Enabled = this.component.Id != 0 }, 6, 81);
            // The normal ranges' tab key joins the Id and the name with "|".
            btn_NormalRange.Click += (s, e) => Welcome.StartForm.myHome.TabMethod("new", "TableNormalRange" + this.component.Id + "|" + txt_ComponentString.Text,
                "المعدلات الطبيعية " + txt_ComponentString.Text);
            // A deleted component stays on screen, disabled and marked inactive.
            menu["حذف"] = () => { if (SureToDelete() && this.component.delete()) panel1.Enabled = false; };
            Laid();
        }

        protected override bool Saved => component.Id != 0;

        public Classes.TComponents getComponent()
        {
            component.TComponentString = txt_ComponentString.Text;
            return component;
        }

        /// <summary>The component is stored: its normal ranges can be given.</summary>
        public void Stored()
        {
            btn_NormalRange.Enabled = true;
        }
    }
}
