using System;
using System.Windows.Forms;

namespace VALDERO.VALDEROInvoice
{
    // SKELETON: to be written
    public class frmCustomerInvoices : Form
    {
    }
}
