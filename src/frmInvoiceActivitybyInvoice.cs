namespace VALDERO
{
    /// <summary>
    /// frmInvoiceActivity asking for an invoice number range instead of the customer.
    /// </summary>
    public class frmInvoiceActivitybyInvoice : frmInvoiceActivity
    {
        public frmInvoiceActivitybyInvoice() : base(true)
        {
        }
    }
}
