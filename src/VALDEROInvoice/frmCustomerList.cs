using System;
using System.Windows.Forms;

namespace VALDERO.VALDEROInvoice
{
    // SKELETON: to be written
    public class frmCustomerList : Form
    {
        public event EventHandler CustomerSelected;
        public int CustomerNo;

        public frmCustomerList()
        {
        }

        public frmCustomerList(string Mode)
        {
        }
    }
}
