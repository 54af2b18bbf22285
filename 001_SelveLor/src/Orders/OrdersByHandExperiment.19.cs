using System;
using System.Windows.Forms;

namespace SelveLor.Orders
{
    public partial class OrdersByHandExperiment : Form, IMessageFilter
    {
        public OrdersByHandExperiment(int id, bool isInvoice, int type, string readyOrders = "", bool a4 = false, bool notSaved = false, bool isConsignment = false,
            string requiredAccount = "", long logId = 0, bool archived = false, bool invoiceBarcode = false, bool useDgv = false, bool accBarcode = false, bool paymentOn = false)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
        }

        public bool PreFilterMessage(ref Message m)
        {
            return false;
        }
    }
}
