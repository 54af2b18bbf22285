/*
 * Edits one order. The constructor loads a new or stored order, copies its header into the
 * controls and adds one detail panel per line. Save copies the controls back, rebuilds the detail
 * list from the panels, validates, then inserts or updates depending on formType. After the first
 * insert, formType switches to edit. A validation error hides the action buttons until the
 * resetNote timer brings them back.
 */
using SelveLor.Classes;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class OrderForm : Form
    {

        SelveLor.Classes.Orders order = null;

        private const int _ADD = 0;
        private const int _EDIT = 1;
        /// <summary>
        /// Chooses between insert and update in Save. It starts as add until setFormType changes
        /// it.
        /// </summary>
        private int formType = _ADD;

        public OrderForm(Int64 OrderID = 0)

        {
            InitializeComponent();
            // An ID of zero means a blank new order. Any other ID loads the stored order and puts
            // the form in edit mode.
            if ( OrderID == 0 )
            {
                order = new SelveLor.Classes.Orders();
                
                setFormType( _ADD );
            }
            else
            {
                order = SelveLor.Classes.Orders.retreiveOrder( OrderID );
                
                setFormType( _EDIT );
            }
            
            this.lbl_accountId.Text = order.theAccountId;
            this.txt_accountStr.Text = new Classes.Accounts( order.theAccountId ).AccountString;
            this.date_OrderDate.Value = order.OrderDate;
            this.txt_OrderNote.Text = order.OrderNote;

            // The detail panels go into the top-down flow panel in list order, and Save later
            // reads them back from that panel.
            foreach( OrdersDet det in order.OrderDetailList )
            {
                this.pnl_OrderDets.Controls.Add( new OrderDetPanel( order.theAccountId, det ) );
            }

            new A_Searcher( this.PP1, this.PP, this.txt_accountStr, this.lbl_accountId
                          , this.lbl_accountId, this.txt_accountStr, "Account"
                          , 3, 3, 0, false, false, true );
        }
        private void setFormType(int type)
        {
            this.formType = type;

            switch(this.formType)
            {
                //ADD
                case _ADD:
                    this.IMGLBL2.Text = "إضافة جديدة";
                    break;
                case _EDIT:
                    this.IMGBTN2.Tag = "save";
                    this.IMGLBL2.Text = "حفظ التعديلات";
                    break;
            }
        }

        private void showNoteMsg(string Str, string theType, Boolean isRemoved)
        {
            // The buttons and their captions reappear only in resetNote_Tick. If isRemoved is
            // false the timer is not enabled here, so they stay hidden.
            this.IMGBTN1.Visible = this.IMGLBL1.Visible = this.IMGBTN2.Visible = this.IMGLBL2.Visible = false;
            this.noteLabel.Visible = true;
            this.noteLabel.Text = Str;
            if (theType.Equals("Error"))
                this.noteLabel.BackColor = Color.Red;
            
            // Enabling the timer schedules resetNote_Tick after its 3500 ms interval.
            this.resetNote.Enabled = isRemoved;
        }
        private void resetNote_Tick(object sender, EventArgs e)
        {
            this.noteLabel.Visible = false;
            // Undoes the red background that an error message sets.
            this.noteLabel.BackColor = SelveLor.Style.ControlsStyle.getColor( 0, 0 );
            // Disabling the timer makes each message clear only once.
            this.resetNote.Enabled = false;

            this.IMGBTN1.Visible = this.IMGLBL1.Visible = this.IMGBTN2.Visible = this.IMGLBL2.Visible = true;
        }

        private void Save(object sender, EventArgs e)
        {
            order.OrderDate = this.date_OrderDate.Value;
            order.OrderNote = this.txt_OrderNote.Text;
            order.theAccountId = this.lbl_accountId.Text;
            
            // The list is cleared so it holds exactly the current panels. Controls whose type name
            // does not end with OrderDetPanel are skipped.
            order.OrderDetailList.Clear();
            for (int i = 0; i < this.pnl_OrderDets.Controls.Count; i++)
                if (this.pnl_OrderDets.Controls[i].GetType().ToString().EndsWith("OrderDetPanel"))
                {
                    OrdersDet det = ((OrderDetPanel)this.pnl_OrderDets.Controls[i]).getOrderDet();
                    order.AddDetail( det );
                }
            
            string valid = "";
            // A true result means the order has errors, and the message text comes back through
            // valid.
            if ( order.checkValidationErrors(ref valid) )
            {
                this.showNoteMsg( valid, "Error", true );
            }
            else
            {
                switch ( this.formType )
                {
                    case _ADD:
                        order.insert( "orders", false );
                        // Switching to edit after the insert makes the next Save update this order
                        // rather than insert it again.
                        setFormType( _EDIT );
                        break;

                    case _EDIT:
                        order.update();
                        break;
                }
            }
        }
        private void IMGBTN1_Click(object sender, EventArgs e)
        {
            Welcome.StartForm.myHome.TabClose();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Adds a new detail panel for the account ID currently shown in the label.
            this.pnl_OrderDets.Controls.Add( new OrderDetPanel( this.lbl_accountId.Text ) );
        }
    }
}
