/*
 * Looks up an invoice by number within the active company, lists the payments linked to it, and
 * shows the invoice lines of one chosen payment with each amount split into net and GST.
 * btnOK_Click checks the input, finds the invoice and its customer, then fills dgPayments. Ticking
 * a payment in dgPayments_CellMouseUp keeps it the only ticked row and refills dgRecon.
 * btnCoa_Click then copies a chart-of-accounts choice into the current dgRecon row. The handlers
 * share the dt table, which each query replaces, so no result outlives the next lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using VALDERO.General;
using VALDERO.DataObjects;

namespace VALDERO.VALDEROMainForms
{
    public partial class frmInvoiceRecon : Form
    {
        public bool RecordSaved;
        public long PaymentNo;
        public List<InvPayment> ListPayments = new List<InvPayment>(); 
        /// <summary>
        /// Data access object that runs every query in this form, both plain SQL text and text with
        /// a "?" parameter.
        /// </summary>
        private AFIdbase myDatabase = VALDEROLibrary.dataBase();        
        /// <summary>
        /// Holds only the latest query result. btnOK_Click reads the invoice row from it before the
        /// payment query replaces it.
        /// </summary>
        DataTable dt = new DataTable();
        AFIcontrol myControl = AFIcontrol.Instance;

        /// <summary>
        /// Column positions in dgPayments, matching the order the designer adds PayNo, PayDate,
        /// payAmount, PayRef and PaySelect. Reordering those columns means updating these values.
        /// </summary>
        private const int PAY_NO = 0;
        private const int PAY_DATE = 1;
        private const int AMOUNT = 2;
        private const int REF = 3;
        private const int TICK = 4;

        /// <summary>
        /// Column positions in dgRecon, from recDate through the hidden payCOAID column, in the
        /// designer's order.
        /// </summary>
        private const int INV_DATE = 0;
        private const int PAYER = 1;
        private const int REFNO = 2;
        private const int INV_AMOUNT = 3;
        private const int CGST_FLAG = 4;
        private const int INV_NET = 5;
        private const int GST = 6;
        private const int COA = 7;
        private const int COA_DESC = 8;
        private const int COA_ID = 9;

        /// <summary>
        /// Read once in the constructor. If the active company changes while the form is open,
        /// later lookups still use the company it was opened with.
        /// </summary>
        long lngCompanyId;
        /// <summary>
        /// Used by btnOK_Click when adding rows. The other handlers declare a local of the same
        /// name that hides this field.
        /// </summary>
        int RowIndex;

        public frmInvoiceRecon()
        {
            InitializeComponent();

            lngCompanyId = myControl.ActiveCompanyId;
        }

        /// <summary>
        /// Stops at the first failed check, focusing and selecting the text that needs correcting.
        /// The payment list is only filled after the invoice is found.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // validate first
            string sinv;
            string str;

            sinv = VALDEROLibrary.StringNullVal(txtInvoiceNo.Text);
            if (sinv == "")
            {
                MessageBox.Show("You must enter an Invoice Number", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                txtInvoiceNo.Focus();
                return;
            }
            if (VALDEROLibrary.isNumericInt(sinv) == false)
            {
                MessageBox.Show("The Invoice Number must be numeric", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                txtInvoiceNo.Focus();
                txtInvoiceNo.SelectionStart = 0;
                txtInvoiceNo.SelectionLength = txtInvoiceNo.Text.Length;
                return;
            }

            str = VALDEROLibrary.StringNullVal(txtPaymentAmount.Text);
            // An empty payment amount is allowed; a non-empty one must be a number, cents
            // included, and the value is not used by the queries here.
            if (str != "" && VALDEROLibrary.isNumericDecimal(str) == false)
            {
                MessageBox.Show("The Payment Amount must be numeric", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                txtPaymentAmount.Focus();
                txtPaymentAmount.SelectionStart = 0;
                txtPaymentAmount.SelectionLength = txtPaymentAmount.Text.Length;
                return;
            }

            // Matches the invoice number within the active company only. If several rows match,
            // only Rows[0] sets the customer and the invoice id used below.
            str = "SELECT tblInvoice.InvoiceId, tblInvoice.CompanyId, tblInvoice.InvoiceNo, tblCustomers.CustomerName " +
                " FROM tblInvoice INNER JOIN tblCustomers ON tblInvoice.CustomerId = tblCustomers.CustomerNo " +
                " WHERE  tblInvoice.CompanyId = " + lngCompanyId + " AND tblInvoice.InvoiceNo = " + sinv + " ";
            dt = myDatabase.VALDERODataTable(str);

            if (dt.Rows.Count > 0)
            {
                txtCustomer.Text = VALDEROLibrary.StringNullVal(dt.Rows[0]["CustomerName"].ToString());
            }
            else
            {
                MessageBox.Show("Cannot find an invoice with this number", "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                txtInvoiceNo.Focus();
                txtInvoiceNo.SelectionStart = 0;
                txtInvoiceNo.SelectionLength = txtInvoiceNo.Text.Length;
                return;
            }

            // tblInvoicePayment.InvoiceNo is joined to tblInvoice.InvoiceId, so the link table
            // stores the invoice's id rather than its displayed number.
            str = "SELECT tblPayment.PaymentNo, " +
                " tblPayment.PaymentDate, " +
                " tblPayment.Ref, tblPayment.Amount, " +
                "tblInvoicePayment.InvoiceNo, tblInvoicePayment.PaymentAmount, tblInvoicePayment.BankedAmount, " +
                " tblInvoice.InvoiceNo, tblInvoice.CompanyId " +
                "FROM (tblPayment INNER JOIN tblInvoicePayment " +
                " ON tblPayment.PaymentNo = tblInvoicePayment.PaymentNo) INNER JOIN tblInvoice " +
                " ON tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId" +
                " WHERE tblInvoice.InvoiceId = ?";
            // The argument is read from the invoice result before the call returns and dt is
            // replaced, so the id still comes from the first query.
            dt = myDatabase.VALDERODataTable(str, dt.Rows[0]["InvoiceId"]);

            // The list is rebuilt for each lookup, so pressing OK again does not repeat or keep
            // earlier rows.
            dgPayments.Rows.Clear();
            // When no payments are linked, the grid stays empty and no message is shown.
            if (dt.Rows.Count > 0)
            {
                //populate the payments 
                foreach (DataRow dr in dt.Rows)
                {
                    RowIndex = dgPayments.Rows.Add();
                    // PaymentNo is stored as Int32 here and read back with Convert.ToInt64 in
                    // dgPayments_CellMouseUp.
                    dgPayments.Rows[RowIndex].Cells[PAY_NO].Value = Convert.ToInt32(VALDEROLibrary.StringNullVal(dr["PaymentNo"].ToString()));
                    dgPayments.Rows[RowIndex].Cells[PAY_DATE].Value = VALDEROLibrary.stringDisplayDate(dr["PaymentDate"].ToString());
                    dgPayments.Rows[RowIndex].Cells[AMOUNT].Value = Convert.ToDecimal(dr["Amount"].ToString());
                    dgPayments.Rows[RowIndex].Cells[REF].Value = VALDEROLibrary.StringNullVal(dr["Ref"].ToString());
                    dgPayments.Rows[RowIndex].Cells[TICK].Value = false;
                }
            }
        }

        /// <summary>
        /// EndEdit commits the checkbox click first, so the TICK value read below is the new state
        /// rather than the one before the click.
        /// </summary>
        private void dgPayments_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            dgPayments.EndEdit();
            if (dgPayments.CurrentRow == null)
                return;
            int RowIndex = dgPayments.CurrentRow.Index;

            bool blnisSelected = Convert.ToBoolean(dgPayments.Rows[RowIndex].Cells[TICK].Value);
            long lngPayNo = Convert.ToInt64(dgPayments.Rows[RowIndex].Cells[PAY_NO].Value);
            string str = "";

            // Clearing every other row's tick means at most one payment is ticked at a time, and
            // the grid behaves like a set of option buttons.
            foreach (DataGridViewRow dr in dgPayments.Rows)
            {
                int iRow = dr.Index;
                if (iRow != RowIndex)
                {
                    dgPayments.Rows[iRow].Cells[TICK].Value = false;
                }
            }

            // Unticking a payment leaves dgRecon as it is; clicking a ticked payment lists its
            // invoice lines in place of those already listed.
            if (blnisSelected == true)
            {
                dgRecon.Rows.Clear();
                // Returns one row per invoice line linked to the payment, so a payment covering
                // three invoices gives three recon rows.
                str = "SELECT tblPayment.PaymentNo, tblInvoicePayment.InvoiceNo, tblInvoicePayment.GSTFlag, tblInvoicePayment.PaymentAmount, tblPayment.Ref, tblInvoice.InvoiceDate, tblCustomers.CustomerName, tblInvoice.InvoiceNo AS INVNo " +
                " FROM((tblPayment INNER JOIN tblInvoicePayment ON tblPayment.PaymentNo = tblInvoicePayment.PaymentNo) INNER JOIN tblInvoice ON tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId) INNER JOIN tblCustomers ON tblInvoice.CustomerId = tblCustomers.CustomerNo" +
                " WHERE tblPayment.PaymentNo = " + lngPayNo;

                decimal decPayment = 0;
                decimal decNetReceipt = 0;
                decimal decGST = 0;

                dt = myDatabase.VALDERODataTable(str);

                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        RowIndex = dgRecon.Rows.Add();
                        // InvoiceDate is read in the stored form (yyyyMMdd on SQLite), as Invoice
                        // reads it.
                        dgRecon.Rows[RowIndex].Cells[INV_DATE].Value = VALDEROLibrary.dateTransactionDate(dr["InvoiceDate"].ToString()).ToString("dd/M/yyyy");
                        dgRecon.Rows[RowIndex].Cells[PAYER].Value = VALDEROLibrary.StringNullVal(dr["CustomerName"].ToString());
                        dgRecon.Rows[RowIndex].Cells[REFNO].Value = VALDEROLibrary.StringNullVal(dr["INVNo"].ToString());
                        decPayment = Convert.ToDecimal(VALDEROLibrary.StringNullVal(dr["PaymentAmount"].ToString()));
                        dgRecon.Rows[RowIndex].Cells[INV_AMOUNT].Value = decPayment;
                        // INV_NET is written with the gross amount here and overwritten with the
                        // net value further down, so this line has no lasting effect.
                        dgRecon.Rows[RowIndex].Cells[INV_NET].Value = Convert.ToDecimal(dr["PaymentAmount"].ToString());
                        dgRecon.Rows[RowIndex].Cells[CGST_FLAG].Value = VALDEROLibrary.StringNullVal(dr["GSTFlag"].ToString());

                        // Only the exact text "Yes" splits out GST; any other flag value treats
                        // the whole amount as net. For example, if GST returns 10 for 110, the net
                        // is 100.
                        if (VALDEROLibrary.StringNullVal(dr["GSTFlag"].ToString()) == "Yes")
                        {
                            //remove gst
                            decGST = VALDEROLibrary.GST(decPayment, "Y");                            
                            decNetReceipt = decPayment - decGST;
                        }
                        else
                        {
                            decNetReceipt = decPayment;
                            decGST = 0;
                        }

                        dgRecon.Rows[RowIndex].Cells[INV_NET].Value = decNetReceipt;
                        dgRecon.Rows[RowIndex].Cells[GST].Value = decGST;
                    }
                }
            }
        }

        /// <summary>
        /// frmCOA reports its result through the AFIcontrol singleton rather than a return value,
        /// so the fields are read after the dialog closes.
        /// </summary>
        private void btnCoa_Click(object sender, EventArgs e)
        {
            AFIcontrol myControl = AFIcontrol.Instance;
            // Dispose is called explicitly because a form shown with ShowDialog is hidden, not
            // disposed, when it closes.
            frmCOA Coa = new frmCOA("I","");
            Coa.ShowDialog(this);
            Coa.Dispose();

            int RowIndex;

            // The dialog has already been shown by this point, so a choice made with no current
            // recon row is dropped.
            if (dgRecon.CurrentRow == null)
                return;
            RowIndex = dgRecon.CurrentRow.Index;
            // The row is only changed when COASelected is set. Otherwise any COA already on the
            // row stays.
            if (myControl.COASelected)
            {
                // The id goes into the hidden payCOAID column; the code and description go into
                // the visible columns.
                dgRecon.Rows[RowIndex].Cells[COA_ID].Value = myControl.SelectedCOAId;
                dgRecon.Rows[RowIndex].Cells[COA].Value = myControl.SelectedCOA;
                dgRecon.Rows[RowIndex].Cells[COA_DESC].Value = myControl.SelectedCOADesc;
            }
        }
    }
}
