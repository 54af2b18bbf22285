using System;
using System.Drawing;
using System.Windows.Forms;
using SelveLor.Global;
using SelveLor.Money;
using SelveLor.Style;
using GlobalVars = SelveLor.Welcome.Globals.GlobalVars;

namespace SelveLor.Home
{
    /// <summary>
    /// The home search panel's choices for what it found (SearchPanel hands it on): for an item (its id and
    /// parent in GlobalVars.idParameter and parameter2) its card and its details; for an account its statement
    /// and its card, with its subscription's state (isPart: 1 active, 2 frozen today, 3 visits used up, 4 ended);
    /// for a car (resource) a new rental.
    /// </summary>
    public class OptionPanel : Form
    {
        public Panel PP = new Panel { Width = 400, RightToLeft = RightToLeft.Yes };
        readonly Label lbl_Title = new Label { Name = "lbl_Title", Bounds = new Rectangle(0, 40, 400, 40), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
        readonly Label lbl_State = new Label { Name = "lbl_State", Bounds = new Rectangle(0, 80, 400, 30), TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White };
        readonly FlowLayoutPanel P_Options = new FlowLayoutPanel { Name = "P_Options", Bounds = new Rectangle(50, 120, 300, 400), FlowDirection = FlowDirection.TopDown };

        public OptionPanel()
        {
            ControlsStyle.PanelBackground(PP, 1);
            lbl_Title.Font = ControlsStyle.coconFont[7];
            lbl_State.Font = ControlsStyle.coconFont[5];
            PP.Controls.AddRange(new Control[] { lbl_Title, lbl_State, P_Options });
        }

        /// <summary>Shows the choices of the thing found: type Item, Account or Resource, with its id and name.</summary>
        public void SetupShowOptionPanel(string type, string id, string name, int isPart, long pId)
        {
            P_Options.Controls.Clear();
            lbl_Title.Text = name;
            string[] states = { "", "مشترك", "الاشتراك مجمد اليوم", "انتهت زيارات الاشتراك", "انتهى الاشتراك" };
            lbl_State.Text = isPart > 0 && isPart < states.Length ? states[isPart] + " (" + pId + ")" : "";
            lbl_State.ForeColor = isPart > 1 ? ControlsStyle.getColor(2, 60) : Color.White;
            if (type == "Item")
            {
                string item = GlobalVars.idParameter, parent = GlobalVars.parameter2;
                if (name == "") lbl_Title.Text = Functions.GetVal("ItemString", "items", "itemid", item);
                Option("btn_ItemCard", "بطاقة الصنف", () => { GlobalVars.idParameter = item; GlobalVars.parameter2 = parent; Open("ItemsEdit", lbl_Title.Text); });
                Option("btn_ItemDetails", "تفاصيل الصنف", () => { GlobalVars.idParameter = item; Open("ItemsDetailsEdit", lbl_Title.Text); });
            }
            else if (type == "Account")
            {
                Option("btn_Statement", "كشف حساب", () =>
                {
                    GlobalVars.idParameter = "";
                    Account_Money.Type = Account_Money._Type0;
                    Account_Money.accountId = id;
                    Account_Money.accountName = name;
                    Open("AccountMoney", "كشف حساب " + name);
                });
                Option("btn_AccountCard", "بطاقة الحساب", () => Open("Account_" + id, name));
            }
            else if (type == "Resource")
                Option("btn_Rent", "تأجير جديد", () => Open("CarRenting", Functions.getLangStr("Cars")));
            Option("btn_Close", "إغلاق", () => PP.Hide());
        }

        void Option(string buttonName, string text, Action act)
        {
            Button b = new Button { Name = buttonName, Text = text, Size = new Size(290, 45), FlatStyle = FlatStyle.Flat, ForeColor = Color.White,
                BackColor = ControlsStyle.getColor(0), Font = ControlsStyle.coconFont[5], Cursor = Cursors.Hand };
            b.Click += (s, e) => act();
            P_Options.Controls.Add(b);
        }

        void Open(string screen, string title)
        {
            PP.Hide();
            Welcome.StartForm.myHome.TabMethod("new", screen, title);
        }
    }
}
