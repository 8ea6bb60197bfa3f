/*
 * Records a customer receipt and spreads its amount over the customer's invoices, each shown as up
 * to two dgPayment rows: a GST part and a non-GST part. The PaymentNo constructor reloads a stored
 * payment through initPayment; the other constructors start empty until a customer is picked.
 * Typing in txtAmount runs AdjustPayment, which fills rows in grid order until the amount runs
 * out, unless a hand edit has switched AutoEdit off. AdjustTransGrid sums the grid into three
 * fixed cashbook rows in dgTrans. Saving checks COA codes, amount, customer and date, writes a
 * Payment with one InvoicePayment per paid row, and may fill ListPayments.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using VALDERO;
using VALDERO.General;
using VALDERO.BusinessObjects;
using VALDERO.DataObjects;

namespace VALDERO.VALDEROInvoice
{
    /// <summary>
    /// The dgPayment cells are addressed through the column constants below and the dgTrans cells
    /// by plain numbers, so both depend on the column order set in InitializeComponent: in dgTrans,
    /// 0 is the date, 1 the payer, 2 the COA name, 3 the description, 4 the received amount, 5 the
    /// reference, 6 the net amount, 7 the GST, 8 the GST flag and 9 the hidden COA id.
    /// </summary>
    public class frmReceipts : Form
    {
        /// <summary>
        /// True while a constructor or initPayment fills the controls.
        /// cboCustomers_SelectedIndexChanged and cboStatus_SelectedIndexChanged return at once
        /// while it is set, so binding the customer list or setting a combo's index does not run
        /// fillGrid and clear txtAmount in the middle of setup.
        /// </summary>
        private bool LOADING = false;
        /// <summary>
        /// Whether typing in txtAmount reallocates the grid. dgPayment_CellValidating sets it to
        /// false the first time a paid amount is changed by hand, and no code in this class sets it
        /// back, so from then on the hand allocations are kept and only the unallocated figure
        /// follows the typed amount.
        /// </summary>
        private bool AutoEdit = true;

        /// <summary>
        /// Indexes of the dgPayment columns in the order InitializeComponent adds them. INVOICEID
        /// and INVOICEOUTSTANDING name hidden columns; INVOICEOUTSTANDING keeps the balance as
        /// loaded from the database, while OUTSTANDING is rewritten as money is allocated, and
        /// dgPayment_CellValidating works from the former. GSTFLAG holds the text "Yes" or "No",
        /// which foundinGrid, AdjustPayment, AdjustTransGrid and dgPayment_CellValidating compare
        /// against.
        /// </summary>
        private const int INVOICENO = 0;
        private const int INVOICEID = 1;
        private const int DATE = 2;
        private const int OWING = 3;
        private const int INVOICEOUTSTANDING = 4;
        private const int OWINGGST = 5;
        private const int AMOUNTPAID = 6;
        private const int OUTSTANDING = 7;
        private const int OUTSTANDINGGST = 8;
        private const int GSTFLAG = 9;
        private const int REFNO = 10;

        /// <summary>
        /// The amount AdjustPayment last allocated. When the next amount is smaller, AdjustPayment
        /// clears every row with resetGrid before allocating again; it starts at 0, so the first
        /// call never resets.
        /// </summary>
        private decimal oldAmount;
        private decimal decTotalOwing;
        /// <summary>
        /// Set while AdjustTransGrid ends the payment grid's edit.
        /// </summary>
        private bool blnEndingEdit = false;

        /// <summary>
        /// 0 for a new receipt, otherwise the number of the stored payment being edited. It decides
        /// whether btnSave_Click creates or loads the Payment and its lines, whether
        /// btnDelete_Click deletes anything, and whether InvoiceChanged reloads through fillGrid or
        /// initPayment.
        /// </summary>
        private long lngPaymentNo = 0;

        /// <summary>
        /// Shared application state: Package chooses the layout and whether AdjustPayment and the
        /// cell validation rebuild the cashbook rows, ActiveCompanyId and ActiveAccountId scope the
        /// queries and the date limits, and the COA picker reports its choice back through it.
        /// </summary>
        private AFIcontrol myProjectControl = AFIcontrol.Instance;

        /// <summary>
        /// Set to the saved payment's number after myPayment.save succeeds, for the caller to read
        /// once the form has closed.
        /// </summary>
        public long PaymentNo;
        /// <summary>
        /// Set after a successful save, after a delete, and when Delete is confirmed on a receipt
        /// that was never stored; when true, frmReceipts_FormClosing closes without asking. A save
        /// that throws leaves it false.
        /// </summary>
        public bool RecordSaved = false;
        /// <summary>
        /// Set only after a stored payment is deleted; a confirmed Delete on a new receipt leaves
        /// it false.
        /// </summary>
        public bool RecordDeleted = false;

        /// <summary>
        /// Cashbook lines produced on a successful save for the VALDEROInvoice package. It stays
        /// empty otherwise and is read by the caller after the form closes.
        /// </summary>
        public List<VALDERO.General.InvPayment> ListPayments = new List<VALDERO.General.InvPayment>();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboCustomers;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAmount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboPaymentMethod;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtRefNo;
        /// <summary>
        /// Allocation grid: one row per invoice part, with Amount Paid the only visible column left
        /// editable. With EditOnEnter, entering a cell starts an edit, so dgPayment_CellValidating
        /// sees the text being typed.
        /// </summary>
        private VALDERODataGridView dgPayment;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtUnallocated;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Cashbook grid, kept at exactly three rows by FillTransGrid: row 0 for GST payments, row
        /// 1 for non-GST payments and row 2 for unallocated funds. Other methods reach those rows
        /// by index, so their order must not change.
        /// </summary>
        private VALDERODataGridView dgTrans;
        private System.Windows.Forms.Button btnCOA;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn RecInvoiceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmountOwing;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvoiceOwing;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmountOwingGST;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmntPaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmountOutstanding;
        private System.Windows.Forms.DataGridViewTextBoxColumn AmountOutstandingGST;
        private System.Windows.Forms.DataGridViewTextBoxColumn Gst;
        private System.Windows.Forms.DataGridViewTextBoxColumn Ref;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Payer;
        private System.Windows.Forms.DataGridViewTextBoxColumn COAN;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayDesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvRefNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn NetAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayGST;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvGSTFlag;
        private System.Windows.Forms.Label lblCashBookEntries;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn COAName;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private System.Windows.Forms.DataGridViewTextBoxColumn COAID;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.HelpProvider hlpReceipts;

        /// <summary>
        /// Opens a new receipt dated today with the layout for the current package; a package other
        /// than the three listed keeps the designer layout and leaves dgTrans without rows until
        /// AdjustTransGrid first runs.
        /// </summary>
        public frmReceipts()
        {
            InitializeComponent();
            switch (myProjectControl.Package)
            {
                case "VALDERO":
                    fillFields();
                    break;
                case "VALDEROInvoice":
                    fillFieldsInvoice();
                    break;
                case "Invoice":
                    fillFields();
                    break;
            }
            // LOADING is raised only after the layout step, which does not touch the combos, and
            // it stays up through every combo assignment below so none of their change events
            // fills the grid.
            LOADING = true;
            initGrid();
            initCustomerCombo(-1);
            cboStatus.SelectedIndex = 0;
            cboPaymentMethod.SelectedIndex = 0;
            // The date uses the day-first dd/MM/yyyy pattern that fillGrid also writes into the
            // grid's date column.
            txtDate.Text = DateTime.Now.ToString("dd/MM/yyyy");
            LOADING = false;
        }

        /// <summary>
        /// Opens a new receipt with the given date text, which is not checked until txtDate loses
        /// focus or the receipt is saved. No package layout step runs here, so the designer layout
        /// stays and dgTrans has no rows until AdjustTransGrid first calls FillTransGrid.
        /// </summary>
        public frmReceipts(string InvoiceDate)
        {
            InitializeComponent();
            this.txtDate.Text = InvoiceDate;
            LOADING = true;
            initGrid();
            initCustomerCombo(-1);
            cboStatus.SelectedIndex = 0;
            cboPaymentMethod.SelectedIndex = 0;        
            LOADING = false;
        }

        /// <summary>
        /// Opens a stored payment for editing. COAGST and COAnoGST, when not -1, are COA ids preset
        /// on cashbook rows 0 and 1. They are written after initPayment because its closing
        /// AdjustTransGrid call clears those rows; the next AdjustTransGrid reads column 9 back and
        /// reapplies each id once its row carries an amount.
        /// </summary>
        public frmReceipts(long PaymentNo, long COAGST = -1, long COAnoGST = -1)
        {
            InitializeComponent();
            lngPaymentNo = PaymentNo;
            switch (myProjectControl.Package)
            {
                case "VALDERO":
                    fillFields();
                    break;
                case "VALDEROInvoice":
                    fillFieldsInvoice();
                    break;
                case "Invoice":
                    fillFields();
                    break;
            }            
            
            initPayment();

            //Populate the COA fields if passed from the cashbook
            if (COAGST != -1)
            {
                // COA(id) loads the account; its id, name and description go to the hidden id
                // column 9, the COA column 2 and the description column 3.
                COA c = new COA(COAGST);

                dgTrans.Rows[0].Cells[9].Value = c.COAId;
                dgTrans.Rows[0].Cells[2].Value = c.COAName;
                dgTrans.Rows[0].Cells[3].Value = c.COADesc;
            }

            if (COAnoGST != -1)
            {
                COA c = new COA(COAnoGST);

                dgTrans.Rows[1].Cells[9].Value = c.COAId;
                dgTrans.Rows[1].Cells[2].Value = c.COAName;
                dgTrans.Rows[1].Cells[3].Value = c.COADesc;
            }
            
        }

  
        /// <summary>
        /// Rebuilds the form from a stored payment in three queries: the tblPayment header, then
        /// its stored allocations joined to their invoices, then the customer's unpaid invoices for
        /// any invoice part not yet in the grid, so the payment can be spread further. The customer
        /// combo is disabled, tying the payment to its stored customer. LOADING is cleared before
        /// the final AdjustTransGrid, which rebuilds the cashbook rows from the loaded allocations.
        /// </summary>
        private void initPayment()
        {
            string sql = "";
            long customerId = 0;
            decimal amount = decimal.Zero;
            string paymentMethod = "";
            string strDate = "";
            string strRef = "";
            
            // Shadows the field with the same singleton instance.
            AFIcontrol myProjectControl = AFIcontrol.Instance;

            LOADING = true;
            initGrid();

            sql = "SELECT * FROM tblPayment WHERE PaymentNo = " + lngPaymentNo;
            
            AFIdbase dataBase = VALDEROLibrary.dataBase();
            DataTable dtPayment = new DataTable();
            dtPayment = dataBase.VALDERODataTable(sql);
            
            // With no header row the defaults stay: customer 0, amount 0, and an empty method,
            // date and reference.
            if (dtPayment.Rows.Count > 0)
            {
                customerId = VALDEROLibrary.intNullVal(dtPayment.Rows[0]["CustomerId"]);
                amount = VALDEROLibrary.decNullVal(dtPayment.Rows[0]["Amount"]);
                paymentMethod = VALDEROLibrary.StringNullVal(dtPayment.Rows[0]["PaymentMethod"]);
                strDate = VALDEROLibrary.StringNullVal(VALDEROLibrary.stringDisplayDate(dtPayment.Rows[0]["PaymentDate"].ToString()));
                strRef = VALDEROLibrary.StringNullVal(dtPayment.Rows[0]["Ref"].ToString());                 
            }
            
            // Selects the stored customer; LOADING is set, so this does not reload the grid
            // through cboCustomers_SelectedIndexChanged.
            initCustomerCombo(customerId);
            txtAmount.Text = amount.ToString();
            txtRefNo.Text = strRef;
            cboCustomers.Enabled = false;
            
            cboStatus.SelectedIndex = 0;
            cboPaymentMethod.SelectedItem = paymentMethod;            
            txtDate.Text = strDate;
            
            // Two dialects of one query, chosen by dbType: Access needs IIf and [table]![field],
            // the others use CASE. For each allocation line, by its GSTFlag, Owing is TotalCostGST
            // + TotalGST or TotalCostNonGST, InvoiceOutstanding is that total less AmountPaidGST
            // or AmountPaidNonGST, and OwingGST is TotalGST or 0.
            if (myProjectControl.dbType == "MSAccess")
            {
                sql = "SELECT tblInvoice.InvoiceNo, tblInvoice.InvoiceId, tblPayment.PaymentDate, " + 
                      "IIf([tblInvoicePayment]![GSTFlag] = 'YES',[tblInvoice]![TotalCostGST]+[tblInvoice]![TotalGST],[tblInvoice]![TotalCostNonGST]) AS Owing, " +
                      "IIf([tblInvoicePayment]![GSTFlag] = 'YES', ([tblInvoice]![TotalCostGST] +[tblInvoice]![TotalGST])-[tblInvoice]![AmountPaidGST], [tblInvoice]![TotalCostNonGST]-[tblInvoice]![AmountPaidNonGST]) AS InvoiceOutstanding, " +
                      "IIf([tblInvoicePayment]![GSTFlag]= 'YES', [tblInvoice]![TotalGST],0) AS OwingGST, tblInvoicePayment.PaymentAmount, tblInvoicePayment.GSTFlag, tblInvoice.AmountPaidNonGST, " +
                      "tblInvoice.AmountPaidGST, tblInvoice.TotalGST, tblPayment.Ref FROM(tblPayment INNER JOIN tblInvoicePayment ON tblPayment.PaymentNo = tblInvoicePayment.PaymentNo) " +
                      "INNER JOIN tblInvoice ON tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId WHERE  tblPayment.PaymentNo = "
                      + lngPaymentNo;
            }            
            else
            {
                sql = "SELECT tblInvoice.InvoiceNo, tblInvoice.InvoiceId, tblPayment.PaymentDate, CASE tblInvoicePayment.GSTFlag WHEN 'YES'THEN tblInvoice.TotalCostGST + tblInvoice.TotalGST ELSE tblInvoice.TotalCostNonGST END AS Owing, CASE tblInvoicePayment.GSTFlag WHEN 'YES'THEN tblInvoice.TotalCostGST + tblInvoice.TotalGST - tblInvoice.AmountPaidGST ELSE tblInvoice.TotalCostNonGST - tblInvoice.AmountPaidNonGST END AS InvoiceOutstanding, CASE tblInvoicePayment.GSTFlag WHEN 'YES'THEN tblInvoice.TotalGST ELSE 0 END AS OwingGST, tblInvoicePayment.PaymentAmount, tblInvoicePayment.GSTFlag, tblInvoice.AmountPaidNonGST, tblInvoice.AmountPaidGST, tblInvoice.TotalGST, tblPayment.Ref FROM(tblPayment INNER JOIN tblInvoicePayment ON tblPayment.PaymentNo = tblInvoicePayment.PaymentNo) INNER JOIN tblInvoice ON tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId WHERE  tblPayment.PaymentNo = " + lngPaymentNo;
            }
            
            dtPayment = dataBase.VALDERODataTable(sql);
            dgPayment.Rows.Clear();

            // Each stored allocation becomes a row whose AMOUNTPAID is the stored PaymentAmount
            // and whose OUTSTANDING and INVOICEOUTSTANDING both hold the invoice balance from the
            // query. DATE carries the payment date here, while rows added below from unpaid
            // invoices get an empty date.
            foreach (DataRow drPayment in dtPayment.Rows)
            {
                amount = VALDEROLibrary.decNullVal(drPayment["PaymentAmount"]);
                decimal outstanding = VALDEROLibrary.decNullVal(drPayment["InvoiceOutstanding"]);
                string gstFlag = VALDEROLibrary.StringNullVal(drPayment["GSTFlag"]);
                decimal gstValue = decimal.Zero;
                // The GST share of the balance is computed only when the flag text equals "Yes";
                // any other text leaves it at 0.
                if (gstFlag == "Yes")
                {
                    gstValue = VALDEROLibrary.GST(outstanding, "Y");
                }

                int newRow = dgPayment.Rows.Add();

                dgPayment.Rows[newRow].Cells[INVOICEID].Value = (long)VALDEROLibrary.intNullVal(drPayment["InvoiceId"]);
                dgPayment.Rows[newRow].Cells[INVOICENO].Value = (long)VALDEROLibrary.intNullVal(drPayment["InvoiceNo"]);
                dgPayment.Rows[newRow].Cells[DATE].Value =  VALDEROLibrary.dateTransactionDate(drPayment["PaymentDate"].ToString());
                dgPayment.Rows[newRow].Cells[OWING].Value = VALDEROLibrary.decNullVal(drPayment["Owing"]);
                dgPayment.Rows[newRow].Cells[AMOUNTPAID].Value = amount;
                dgPayment.Rows[newRow].Cells[INVOICEOUTSTANDING].Value = VALDEROLibrary.decNullVal(drPayment["InvoiceOutstanding"]);
                dgPayment.Rows[newRow].Cells[OWINGGST].Value = VALDEROLibrary.decNullVal(drPayment["OwingGST"]);
                dgPayment.Rows[newRow].Cells[OUTSTANDING].Value = VALDEROLibrary.decNullVal(drPayment["InvoiceOutstanding"]);
                dgPayment.Rows[newRow].Cells[OUTSTANDINGGST].Value = gstValue;
                dgPayment.Rows[newRow].Cells[GSTFLAG].Value = gstFlag;
                dgPayment.Rows[newRow].Cells[REFNO].Value = VALDEROLibrary.StringNullVal(drPayment["Ref"]);

            }

            string strStatus = VALDEROLibrary.ConvertStatus(cboStatus.SelectedItem.ToString()).ToString();
            int ID = VALDEROLibrary.intNullVal(cboCustomers.SelectedValue);

            // The status combo was just set to its first item, and this query always takes the
            // Unpaid invoices of the customer in the active company.
            sql = " SELECT * FROM tblInvoice WHERE CustomerID = " + ID + " AND CompanyId = " + myProjectControl.ActiveCompanyId + " AND InvoiceStatus = 'Unpaid' ";

            dtPayment = dataBase.VALDERODataTable(sql);

            if (dtPayment.Rows.Count > 0)
            {
                foreach (DataRow drPayment in dtPayment.Rows)
                {
                    long invoiceId = VALDEROLibrary.intNullVal(drPayment["InvoiceId"]);
                    long invoiceNo = VALDEROLibrary.intNullVal(drPayment["InvoiceNo"]);
                    decimal totalGST = VALDEROLibrary.decNullVal(drPayment["TotalCostGST"]);
                    decimal totalNonGST = VALDEROLibrary.decNullVal(drPayment["TotalCostNonGST"]);
                    decimal gst = VALDEROLibrary.decNullVal(drPayment["TotalGST"]);
                    DateTime dtInvoiceDate = VALDEROLibrary.dateTransactionDate(drPayment["InvoiceDate"].ToString());
                    decimal AmountPaidGST = VALDEROLibrary.decNullVal(drPayment["AmountPaidGST"]);
                    decimal AmountPaidNonGST = VALDEROLibrary.decNullVal(drPayment["AmountPaidNonGST"]);

                    // foundinGrid matches the invoice number and the flag together, so an invoice
                    // whose GST part is already allocated by this payment can still gain a row for
                    // its non-GST part, and the reverse.
                    if (!foundinGrid(invoiceNo, "Yes"))
                    {
                        // A GST part exists only when TotalCostGST is not zero. Example:
                        // TotalCostGST 100 and TotalGST 10 give Owing 110; with AmountPaidGST 30
                        // the row shows 80 outstanding, and OUTSTANDINGGST is GST(80, "Y").
                        if (totalGST != decimal.Zero)
                        {
                            int newRow = dgPayment.Rows.Add();
                            dgPayment.Rows[newRow].Cells[INVOICENO].Value = invoiceNo;
                            dgPayment.Rows[newRow].Cells[INVOICEID].Value = invoiceId;
                            dgPayment.Rows[newRow].Cells[DATE].Value = "";

                            dgPayment.Rows[newRow].Cells[OWING].Value = (totalGST + gst);
                            dgPayment.Rows[newRow].Cells[INVOICEOUTSTANDING].Value = totalGST + gst - AmountPaidGST;
                            dgPayment.Rows[newRow].Cells[OWINGGST].Value = gst;

                            dgPayment.Rows[newRow].Cells[OUTSTANDING].Value = totalGST + gst - AmountPaidGST;
                            dgPayment.Rows[newRow].Cells[OUTSTANDINGGST].Value = VALDEROLibrary.GST(totalGST + gst - AmountPaidGST, "Y");

                            dgPayment.Rows[newRow].Cells[GSTFLAG].Value = "Yes";
                        }
                    }
                    if (!foundinGrid(invoiceNo, "No"))
                    {
                        // A non-GST part exists only when TotalCostNonGST is not zero; it carries
                        // no GST, so OWINGGST and OUTSTANDINGGST are 0.
                        if (totalNonGST != decimal.Zero)
                        {
                            int newRow = dgPayment.Rows.Add();

                            dgPayment.Rows[newRow].Cells[INVOICENO].Value = invoiceNo;
                            dgPayment.Rows[newRow].Cells[INVOICEID].Value = invoiceId;
                            dgPayment.Rows[newRow].Cells[DATE].Value = "";


                            dgPayment.Rows[newRow].Cells[OWING].Value = totalNonGST;
                            dgPayment.Rows[newRow].Cells[INVOICEOUTSTANDING].Value = totalNonGST - AmountPaidNonGST;
                            dgPayment.Rows[newRow].Cells[OWINGGST].Value = 0;

                            dgPayment.Rows[newRow].Cells[OUTSTANDING].Value = totalNonGST - AmountPaidNonGST;
                            dgPayment.Rows[newRow].Cells[OUTSTANDINGGST].Value = 0;

                            dgPayment.Rows[newRow].Cells[GSTFLAG].Value = "No";
                        }
                    }
                }
            }
            // txtUnallocated must hold a number before AdjustTransGrid runs, since that method
            // parses it with Convert.ToDecimal.
            txtUnallocated.Text = calcUnallocatedFunds().ToString();

            decTotalOwing = calcAmountOwed();

            LOADING = false;
            AdjustTransGrid();
        }

        /// <summary>
        /// Linear search of dgPayment for a row with the same invoice number and the exact flag
        /// text; it returns on the first match and gives false for an empty grid.
        /// </summary>
        private bool foundinGrid(long InvoiceNo, string GSTFlag)
        {
            string strGST = "";
            long lnInvoice = 0;

            foreach (DataGridViewRow dgrPayment in dgPayment.Rows)
            {
                strGST = VALDEROLibrary.StringNullVal(dgrPayment.Cells[GSTFLAG].Value);
                lnInvoice = VALDEROLibrary.intNullVal(dgrPayment.Cells[INVOICENO].Value);
                if ( (InvoiceNo == lnInvoice) && (GSTFlag == strGST) )
                {
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Invoice package layout: the designer's taller form with the cashbook grid shown and the
        /// buttons below it, and the fixed cashbook rows created. The designer places are kept
        /// because they scale with the form's font; fixed pixel places put the buttons under the
        /// grid when the font scales the form (as under Mono).
        /// </summary>
        private void fillFieldsInvoice()
        {
            AFIdbase dataBase = VALDEROLibrary.dataBase();

            DataTable dTable = new DataTable();
            // Shows the cashbook grid and creates its three rows at once, so rows 0 to 2 exist
            // from the start.
            dgTrans.Visible = true;
            FillTransGrid();
        }

        /// <summary>
        /// Clears dgTrans and adds its three fixed rows with only the flag column set and row 2
        /// pre-coded "UNALLOC". Every amount, date and COA on rows 0 and 1 is lost, which is why
        /// AdjustTransGrid reads their COA ids before calling this.
        /// </summary>
        private void FillTransGrid()
        {
            dgTrans.Rows.Clear();
            dgTrans.Rows.Add();
            dgTrans.Rows[0].Cells[8].Value = "Yes";  // GST Flag
            dgTrans.Rows.Add();
            dgTrans.Rows[1].Cells[8].Value = "No";  // GST Flag
            dgTrans.Rows.Add();
            dgTrans.Rows[2].Cells[8].Value = "No";  // GST Flag
            dgTrans.Rows[2].Cells[2].Value = "UNALLOC";
        }


        /// <summary>
        /// Layout for the VALDERO and Invoice packages: the cashbook grid is hidden, the form is
        /// set to 786 by 495, and the Save, Delete and Cancel buttons move up to a common top of
        /// 393, 84 pixels apart.
        /// </summary>
        private void fillFields()
        {
            this.Height = 495;
            this.Width = 786;
            dgTrans.Visible = false;
            btnSave.Location = new Point(315, 393);
            btnDelete.Location = new Point(399, 393);
            btnCancel.Location = new Point(483, 393);
        }

        private void initGrid()
        {
        }

        /// <summary>
        /// Reloads dgPayment from the selected customer's invoices in the active company, filtered
        /// by the status combo. Each invoice gets a GST row and a non-GST row when the matching
        /// total is not zero. AMOUNTPAID is left empty, which the column shows as "0", so any
        /// allocation already on the grid is discarded; txtAmount is not cleared here.
        /// </summary>
        private void fillGrid()
        {
            string strStatus = VALDEROLibrary.ConvertStatus(cboStatus.SelectedItem.ToString()).ToString();
            string strSQL = "";
            AFIcontrol myProjectControl = AFIcontrol.Instance;

            int ID = VALDEROLibrary.intNullVal(cboCustomers.SelectedValue);
            // A customer id of 0 returns before the grid is cleared, so the rows already shown
            // stay.
            if (ID == 0)
            {
                return;
            }

            dgPayment.Rows.Clear();

            strSQL = " SELECT * FROM tblInvoice WHERE CustomerID = " + ID + " AND CompanyId = " + myProjectControl.ActiveCompanyId;
            
            // Unpaid and Paid add an InvoiceStatus filter; All, or any other text, adds none.
            switch (cboStatus.SelectedItem.ToString())
            {
                case "Unpaid":
                    strSQL += " AND InvoiceStatus = 'Unpaid' ";
                    break;
                case "Paid":
                    strSQL += " AND InvoiceStatus = 'Paid' ";
                    break;
                case "All":
                    strSQL += " ";
                    break;
            }

            DataTable dTable = new DataTable();
            dTable = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);
            
            if (dTable.Rows.Count > 0)
            {
                foreach (DataRow drTable in dTable.Rows)
                {
                    long invoiceId = VALDEROLibrary.intNullVal(drTable["InvoiceId"]);
                    long invoiceNo = VALDEROLibrary.intNullVal(drTable["InvoiceNo"]);
                    decimal totalGST = VALDEROLibrary.decNullVal(drTable["TotalCostGST"]);
                    decimal totalNonGST = VALDEROLibrary.decNullVal(drTable["TotalCostNonGST"]);
                    decimal gst = VALDEROLibrary.decNullVal(drTable["TotalGST"]);
                    DateTime dtInvoiceDate = VALDEROLibrary.dateTransactionDate(drTable["InvoiceDate"].ToString());
                    decimal AmountPaidGST = VALDEROLibrary.decNullVal(drTable["AmountPaidGST"]);
                    decimal AmountPaidNonGST = VALDEROLibrary.decNullVal(drTable["AmountPaidNonGST"]);

                    // Same split and figures as in initPayment, except that DATE shows the invoice
                    // date as dd/MM/yyyy.
                    if (totalGST != decimal.Zero)
                    {
                        int newRow = dgPayment.Rows.Add();

                        dgPayment.Rows[newRow].Cells[INVOICENO].Value = invoiceNo;
                        dgPayment.Rows[newRow].Cells[INVOICEID].Value = invoiceId;
                        dgPayment.Rows[newRow].Cells[DATE].Value = dtInvoiceDate.ToString("dd/MM/yyyy");

                        dgPayment.Rows[newRow].Cells[OWING].Value = (totalGST + gst);
                        dgPayment.Rows[newRow].Cells[INVOICEOUTSTANDING].Value = totalGST + gst - AmountPaidGST;
                        dgPayment.Rows[newRow].Cells[OWINGGST].Value = gst;

                        dgPayment.Rows[newRow].Cells[OUTSTANDING].Value = totalGST + gst - AmountPaidGST;
                        dgPayment.Rows[newRow].Cells[OUTSTANDINGGST].Value = VALDEROLibrary.GST(totalGST + gst - AmountPaidGST, "Y");

                        dgPayment.Rows[newRow].Cells[GSTFLAG].Value = "Yes";
                    }
                    if (totalNonGST != decimal.Zero)
                    {
                        int newRow = dgPayment.Rows.Add();

                        dgPayment.Rows[newRow].Cells[INVOICENO].Value = invoiceNo;
                        dgPayment.Rows[newRow].Cells[INVOICEID].Value = invoiceId;
                        dgPayment.Rows[newRow].Cells[DATE].Value = dtInvoiceDate.ToString("dd/MM/yyyy");

                        dgPayment.Rows[newRow].Cells[OWING].Value = totalNonGST;
                        dgPayment.Rows[newRow].Cells[INVOICEOUTSTANDING].Value = totalNonGST - AmountPaidNonGST;
                        dgPayment.Rows[newRow].Cells[OWINGGST].Value = 0;

                        dgPayment.Rows[newRow].Cells[OUTSTANDING].Value = totalNonGST - AmountPaidNonGST;
                        dgPayment.Rows[newRow].Cells[OUTSTANDINGGST].Value = 0;

                        dgPayment.Rows[newRow].Cells[GSTFLAG].Value = "No";
                    }
                }

            }
        }

        /// <summary>
        /// Binds cboCustomers to the active company's customers sorted by name, then selects
        /// CustomerNo by value. DisplayMember and ValueMember are set before DataSource so the
        /// binding uses them from the start. Binding raises SelectedIndexChanged, so every caller
        /// sets LOADING first.
        /// </summary>
        private void initCustomerCombo(long CustomerNo)
        {
            AFIdbase dataBase = VALDEROLibrary.dataBase();

            DataTable dTable = new DataTable();
            long companyId = AFIcontrol.Instance.ActiveCompanyId;

            string strSQL = "SELECT CustomerName, CustomerNo  FROM tblCustomers WHERE CompanyId = " + companyId + " ORDER BY CustomerName ASC";

            dTable = dataBase.VALDERODataTable(strSQL);
            cboCustomers.DisplayMember = "CustomerName";
            cboCustomers.ValueMember = "CustomerNo";
            cboCustomers.DataSource = dTable;
            cboCustomers.SelectedValue = CustomerNo;
        }

        /// <summary>
        /// Hands the main toolstrip back with the state "active" once the form is gone, whether it
        /// closed after a save, a delete or a cancel.
        /// </summary>
        private void frmReceipts_FormClosed(object sender, FormClosedEventArgs e)
        {
            myProjectControl.ToolstripSet("active");
        }

        /// <summary>
        /// A new customer means a new set of invoices: the grid is reloaded and the typed amount
        /// cleared, so no allocation from the previous customer is carried over.
        /// </summary>
        private void cboCustomers_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LOADING)
                return;

            fillGrid();
            this.txtAmount.Text = "";
            decTotalOwing = calcAmountOwed();
        }

        private void txtAmount_Leave(object sender, EventArgs e)
        {           
        }

        /// <summary>
        /// Reloads the grid for the new status, which drops every allocation made so far.
        /// </summary>
        private void cboStatus_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (LOADING)
                return;

            string strStatus = cboStatus.SelectedItem.ToString();

            fillGrid();
        }

        // restrict text input to a single valid decimal
        private void txtAmount_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass; letters and other symbols are swallowed. A
            // second '.' is rejected while the text already has one. Text that arrives without a
            // key press is not filtered here, and txtAmount_KeyUp checks the whole text again.
            if (!char.IsControl(e.KeyChar) && (!char.IsDigit(e.KeyChar)) && (e.KeyChar != '.'))
                e.Handled = true;

            if ((e.KeyChar == '.') && ((sender as TextBox).Text.IndexOf('.') > -1))
                e.Handled = true;

        }

        /// <summary>
        /// Reallocates the typed amount on every key, unless rows were edited by hand. Text that is
        /// not yet a valid number, such as a lone ".", is ignored until it parses. Empty text
        /// counts as zero.
        /// </summary>
        private void txtAmount_KeyUp(object sender, KeyEventArgs e)
        {
            decimal amountPaid = decimal.Zero;

            if (txtAmount.Text.Trim() != "")
            {
                if (!VALDEROLibrary.isNumericDecimal(txtAmount.Text))
                    return;
            }

            if (txtAmount.Text.Trim() == "")
                amountPaid = decimal.Zero;
            else
                amountPaid = Convert.ToDecimal(txtAmount.Text);

            // Example with AutoEdit on: typing 150 over rows outstanding 100 and 80 pays 100 and
            // 50, leaving 30 outstanding and 0 unallocated. With AutoEdit off the rows are kept,
            // so typing 200 over hand allocations of 100 and 50 just shows 50 unallocated.
            if (AutoEdit == true)
                AdjustPayment(amountPaid);

            this.txtUnallocated.Text = calcUnallocatedFunds().ToString();

            // Called for every package, not just VALDEROInvoice, so the hidden cashbook rows also
            // follow the amount.
            AdjustTransGrid();
        }

        /// <summary>
        /// Spreads AmountPaid over the rows in grid order. Each row can take runningAmount, its
        /// outstanding plus what it already holds, so a row paid before is recomputed rather than
        /// paid twice. A row the remainder covers is paid in full with nothing outstanding; the
        /// first row it does not cover receives the remainder, and the loop stops there, leaving
        /// later rows as they were. Example: 150 over rows of 100 and 80 pays 100, then 50 with 30
        /// outstanding.
        /// </summary>
        private void AdjustPayment(decimal AmountPaid)
        {
            decimal paymentAmount = 0;

            // we need to reset grid
            if (oldAmount > AmountPaid)
            {
                // A smaller amount would stop the loop earlier and leave later rows holding money
                // from the larger one, so every row is cleared first. Example: after 150 over rows
                // of 100 and 80, typing 80 resets both rows, then pays 80 on the first, with 20
                // outstanding, and 0 on the second.
                resetGrid();
                oldAmount = AmountPaid;
            }
            else
                oldAmount = AmountPaid;

            decimal toBeApplied = AmountPaid;
            // Need to apply change to Amount Paid field

            bool boolApply = false;

            foreach (DataGridViewRow dgrPayment in dgPayment.Rows)
            {
                if (boolApply)
                    break;

                decimal outstanding = Convert.ToDecimal(VALDEROLibrary.StringNullVal(dgrPayment.Cells[OUTSTANDING].Value));
                paymentAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dgrPayment.Cells[AMOUNTPAID].Value));
                decimal runningAmount = outstanding + paymentAmount;

                if (toBeApplied >= runningAmount)
                {
                    dgrPayment.Cells[AMOUNTPAID].Value = (outstanding + paymentAmount);
                    dgrPayment.Cells[OUTSTANDING].Value = 0;
                    dgrPayment.Cells[OUTSTANDINGGST].Value = 0;

                    toBeApplied = toBeApplied - runningAmount;
                }
                else
                {
                    // VALDEROLibrary.GST takes "Y" or "N", so "Yes" becomes "Y" and any other flag
                    // "N". The cell must hold a value, which every row written by fillGrid and
                    // initPayment has.
                    string gstFlag = dgrPayment.Cells[GSTFLAG].Value.ToString();
                    if (gstFlag == "Yes")
                        gstFlag = "Y";
                    else
                        gstFlag = "N";

                    dgrPayment.Cells[AMOUNTPAID].Value = toBeApplied;
                    dgrPayment.Cells[OUTSTANDING].Value = runningAmount - toBeApplied;
                    dgrPayment.Cells[OUTSTANDINGGST].Value = VALDEROLibrary.GST(runningAmount - toBeApplied, gstFlag);

                    boolApply = true;
                }
            }

            // Only the VALDEROInvoice package rebuilds the cashbook rows here; txtAmount_KeyUp
            // rebuilds them again afterwards for every package.
            if (myProjectControl.Package == "VALDEROInvoice")
                AdjustTransGrid();
            }

        /// <summary>
        /// Rebuilds the three cashbook rows from scratch out of the payment grid. GST rows are
        /// split: VALDEROLibrary.GST(amount, "Y") is the GST share and the rest is the net, so if
        /// it returns 10 for 110, row 0 shows 110 received, 100 net and 10 GST. Non-GST rows add
        /// their whole amount to row 1 with GST 0. Row 2 takes a positive unallocated figure. Rows
        /// whose total is zero stay blank.
        /// </summary>
        private void AdjustTransGrid()
        {
            string strDate = this.txtDate.Text;
            string strCustomer = cboCustomers.Text;
            decimal decPaymentX = decimal.Zero;
            decimal decAmountX = decimal.Zero;
            decimal decGSTAmountX = decimal.Zero;
            decimal decGSTPayment = decimal.Zero;
            decimal decNonGST = decimal.Zero;
            decimal decGST = decimal.Zero;
            string strInvoice = "";

            // Commits any cell being edited so that its value is included in the totals. On Mono
            // that validates the cell again, and dgPayment_CellValidating calls back in here, so
            // the inner call does not end the edit a second time.
            if (!blnEndingEdit)
            {
                blnEndingEdit = true;
                this.dgPayment.EndEdit();
                blnEndingEdit = false;
            }

            // retrieve the original COA
            long GSTCOA = -1;
            long NONGSTCOA = -1;
            // The COA ids of rows 0 and 1 are read before FillTransGrid wipes them, and they are
            // put back, with the name and description reloaded from COA, only onto a row that
            // receives an amount. The RowCount check covers a grid that has no rows yet; row 2's
            // COA is always set again by addUnallocCOA.
            if (dgTrans.RowCount > 0)
            {
                GSTCOA = VALDEROLibrary.toLong(VALDEROLibrary.StringNullVal(dgTrans.Rows[0].Cells[9].Value));
                NONGSTCOA = VALDEROLibrary.toLong(VALDEROLibrary.StringNullVal(dgTrans.Rows[1].Cells[9].Value));
            }
                
            FillTransGrid();

            // Parse payment grid to calculate transaction grid entries

            foreach (DataGridViewRow drPayment in dgPayment.Rows)
            {
                string strGST = VALDEROLibrary.StringNullVal(drPayment.Cells[GSTFLAG].Value);
                // A row that was never allocated holds null, which Convert.ToDecimal turns into 0.
                decAmountX = Convert.ToDecimal(drPayment.Cells[AMOUNTPAID].Value);
                if (strGST == "Yes")
                {
                    decGSTAmountX = VALDEROLibrary.GST(decAmountX, "Y");
                    decPaymentX = decAmountX - decGSTAmountX; // Non GST amount!!!
                    decGSTPayment = decGSTPayment + decGSTAmountX;
                    decGST = decGST + decPaymentX;
                }
                else
                    decNonGST = decNonGST + decAmountX;

                // Collects, in grid order, the invoice number of every row with a paid amount as a
                // comma-separated reference, for example "12, 15"; an invoice paid on both its GST
                // and non-GST parts appears twice. All three cashbook rows get the same list.
                if (strInvoice == "")
                {
                    if (decAmountX != decimal.Zero)
                        strInvoice = VALDEROLibrary.StringNullVal(drPayment.Cells[INVOICENO].Value);
                }
                else
                {
                    if (decAmountX != decimal.Zero)
                        strInvoice = strInvoice + ", " + VALDEROLibrary.StringNullVal(drPayment.Cells[INVOICENO].Value);
                }

            }
            
            // populate GST grid
            if (decGST != decimal.Zero)
            {
                dgTrans.Rows[0].Cells[0].Value = strDate;
                dgTrans.Rows[0].Cells[1].Value = strCustomer;
                // Received is net plus GST; column 6 holds the net and column 7 the GST, and
                // btnSave_Click and validateCOA read column 6 to decide which rows count.
                dgTrans.Rows[0].Cells[4].Value = decGST + decGSTPayment;
                dgTrans.Rows[0].Cells[5].Value = strInvoice;
                dgTrans.Rows[0].Cells[6].Value = decGST;
                dgTrans.Rows[0].Cells[7].Value = decGSTPayment;

                // Retrieve the name based on the ID retrieved above;
                if (GSTCOA > 0)
                {
                    COA COAGST = new COA(GSTCOA);                    
                    dgTrans.Rows[0].Cells[9].Value = GSTCOA;
                    dgTrans.Rows[0].Cells[2].Value = COAGST.COAName;
                    dgTrans.Rows[0].Cells[3].Value = COAGST.COADesc;
                }  
            }
           
            // Pupulate Non GST grid
            if (decNonGST != decimal.Zero)
            {
                dgTrans.Rows[1].Cells[0].Value = strDate;
                dgTrans.Rows[1].Cells[1].Value = strCustomer;
                dgTrans.Rows[1].Cells[4].Value = decNonGST;
                dgTrans.Rows[1].Cells[5].Value = strInvoice ;
                dgTrans.Rows[1].Cells[6].Value = decNonGST;
                dgTrans.Rows[1].Cells[7].Value = 0;

                if (NONGSTCOA > 0)
                {
                    COA COANONGST = new COA(NONGSTCOA);
                    dgTrans.Rows[1].Cells[9].Value = NONGSTCOA;
                    dgTrans.Rows[1].Cells[2].Value = COANONGST.COAName;
                    dgTrans.Rows[1].Cells[3].Value = COANONGST.COADesc;
                }

            }
            
            // Pupulate Unallocated grid
            decimal decUnallocated = Convert.ToDecimal(txtUnallocated.Text);
            // Only a surplus fills row 2. A negative figure, meaning more was allocated than
            // received, leaves it blank, and btnSave_Click refuses to save in that case.
            if (decUnallocated > decimal.Zero)
            {
                dgTrans.Rows[2].Cells[0].Value = strDate;
                dgTrans.Rows[2].Cells[1].Value = strCustomer;
                dgTrans.Rows[2].Cells[4].Value = decUnallocated;
                dgTrans.Rows[2].Cells[5].Value = strInvoice;
                dgTrans.Rows[2].Cells[6].Value = decUnallocated;
                dgTrans.Rows[2].Cells[7].Value = 0;
                addUnallocCOA();
            }            
        }

        /// <summary>
        /// Puts the active company's income COA named UNALLOC on cashbook row 2. When
        /// isValidCOAName does not find it, the account is first created with the description
        /// "Unallocated Funds" and GST "N". Because this runs on each rebuild with a surplus, the
        /// first call creates the account and later calls load it. btnSave_Click repeats the same
        /// steps for row 2.
        /// </summary>
        private void addUnallocCOA()
        {            
            long CompanyId = AFIcontrol.Instance.ActiveCompanyId;
            string coaName = "UNALLOC";
            COA myCOA;

            if (COA.isValidCOAName(coaName, "I", CompanyId) == false)
            {
                myCOA = new COA();
                myCOA.COAName = "UNALLOC";
                myCOA.COADesc = "Unallocated Funds";
                myCOA.COAGST = "N";
                myCOA.COAType = "I";
                myCOA.CompanyId = CompanyId;
                myCOA.save();

                dgTrans.Rows[2].Cells[9].Value = myCOA.COAId;
                dgTrans.Rows[2].Cells[2].Value = myCOA.COAName;
                dgTrans.Rows[2].Cells[3].Value = myCOA.COADesc;
            }
            else
            {
                COA newCOA = new COA(coaName, "I", CompanyId);                
                dgTrans.Rows[2].Cells[9].Value = newCOA.COAId;
                dgTrans.Rows[2].Cells[2].Value = newCOA.COAName;
                dgTrans.Rows[2].Cells[3].Value = newCOA.COADesc;
            }
        }

        /// <summary>
        /// Copies txtDate into column 0 of the cashbook rows that already have a date, which are
        /// the rows AdjustTransGrid gave an amount; blank rows stay blank. dgPayment.EndEdit first
        /// commits any paid amount still being typed.
        /// </summary>
        private void AdjustTransGridDate()
        {
            string strDate = this.txtDate.Text;            
            this.dgPayment.EndEdit();

            foreach (DataGridViewRow dgrTrans in dgTrans.Rows)
            {
                if (VALDEROLibrary.StringNullVal(dgrTrans.Cells[0].Value) != ("") )
                {
                    dgrTrans.Cells[0].Value = strDate;                    
                }
            }

        }

        /// <summary>
        /// Returns every row's allocation to its balance: OUTSTANDING becomes OUTSTANDING plus
        /// AMOUNTPAID, AMOUNTPAID becomes 0, and the GST share is recomputed. Example: 50 paid with
        /// 30 outstanding becomes 0 paid with 80 outstanding.
        /// </summary>
        private void resetGrid()
        {
            decimal paymentAmount = 0;
            
            foreach (DataGridViewRow dgrPayment in dgPayment.Rows)
            {
                decimal outstanding = Convert.ToDecimal(VALDEROLibrary.StringNullVal(dgrPayment.Cells[OUTSTANDING].Value));
                paymentAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dgrPayment.Cells[AMOUNTPAID].Value));
                decimal runningAmount = outstanding + paymentAmount;

                string gstFlag = dgrPayment.Cells[GSTFLAG].Value.ToString();
                if (gstFlag == "Yes")
                    gstFlag = "Y";
                else
                    gstFlag = "N";

                dgrPayment.Cells[AMOUNTPAID].Value = 0;                    
                dgrPayment.Cells[OUTSTANDING].Value = runningAmount;                    
                dgrPayment.Cells[OUTSTANDINGGST].Value = VALDEROLibrary.GST(runningAmount, gstFlag);                    
            }
        }

        private void dgPayment_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int selectedColumn = e.ColumnIndex;
        }

        private void dgPayment_KeyDown(object sender, KeyEventArgs e)
        {            
        }

        /// <summary>
        /// Raised when any dgPayment cell is left, but it always reads the row's Amount Paid cell,
        /// so leaving another column compares the formatted value with the stored one and returns
        /// when they match. A changed amount switches AutoEdit off and recalculates OUTSTANDING
        /// from the loaded balance in INVOICEOUTSTANDING, not from the current OUTSTANDING, so
        /// editing the same cell twice does not subtract twice.
        /// </summary>
        private void dgPayment_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridViewRow dgrPayment = dgPayment.Rows[e.RowIndex];

            // EditedFormattedValue is the text in the editor, or the formatted value when the cell
            // is not being edited; an empty cell shows the column's NullValue "0", so an untouched
            // row passes the numeric check.
            string strValue = dgrPayment.Cells[AMOUNTPAID].EditedFormattedValue.ToString();
            string strOldValue = VALDEROLibrary.StringZeroValue(dgrPayment.Cells[AMOUNTPAID].Value);

            if (VALDEROLibrary.isNumericDecimal( strValue ) == false)
            {
                MessageBox.Show("You must enter a numeric Value.", "Input Error", MessageBoxButtons.OK);
                // Cancelling keeps focus in the cell until a number is entered.
                e.Cancel = true;
                return;
            }

            // Get new value
            decimal decNewValue = System.Convert.ToDecimal(strValue);
            decimal decOldValue = System.Convert.ToDecimal(strOldValue);

            // An unchanged value leaves AutoEdit and the grid alone.
            if (decNewValue != decOldValue)
                AutoEdit = false;
            else
                return;
            // Get Invoice outstanding amount
            decimal decOutstandingAmount = System.Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dgrPayment.Cells[INVOICEOUTSTANDING].Value));
            string strGSTFlag = VALDEROLibrary.StringNullVal(dgrPayment.Cells[GSTFLAG].Value);
           

            decimal recalOutstanding = decOutstandingAmount;            

            // The new value is more than the loaded balance. Only when that balance is zero is
            // OUTSTANDING changed: lowering the amount leaves the difference outstanding, so an
            // old 80 changed to 50 shows 30, and raising it shows 0. With a positive balance
            // OUTSTANDING keeps its value and only the unallocated figure is recalculated.
            if (decNewValue > recalOutstanding)
            {
                if (recalOutstanding == decimal.Zero)
                {
                    decimal newOutstanding;
                    if (decOldValue > decNewValue)
                    {
                        newOutstanding = decOldValue - decNewValue;
                        dgrPayment.Cells[OUTSTANDING].Value = newOutstanding;

                        if(strGSTFlag == "Yes")
                        {
                            dgrPayment.Cells[OUTSTANDINGGST].Value = VALDEROLibrary.GST(newOutstanding, "Y");
                        }
                        else
                        {
                            dgrPayment.Cells[OUTSTANDINGGST].Value = 0;
                        }
                    }

                    else
                    {
                        dgrPayment.Cells[OUTSTANDING].Value = 0;
                        dgrPayment.Cells[OUTSTANDINGGST].Value = 0;
                    }
                }
                
                
                    // calcUnallocatedFunds reads EditedFormattedValue, so the value still being
                    // validated counts before it is committed.
                    txtUnallocated.Text = calcUnallocatedFunds().ToString();

                    if (myProjectControl.Package == "VALDEROInvoice")
                        AdjustTransGrid();
                    
                return;
            }
               
            
            // Paying exactly the loaded balance clears the row's outstanding amount and its GST
            // share.
            if (decNewValue == recalOutstanding)
            {
                dgrPayment.Cells[OUTSTANDING].Value = decimal.Zero;
                dgrPayment.Cells[OUTSTANDINGGST].Value = 0;

                txtUnallocated.Text = calcUnallocatedFunds().ToString();

                if (myProjectControl.Package == "VALDEROInvoice")
                    AdjustTransGrid();

                return;
            }
           

            // Part payment: the loaded balance less the new value is left outstanding. For
            // example, a loaded balance of 100 with the old value 60 changed to 40 gives 100 - 40
            // = 60.
            if (decNewValue < recalOutstanding)
            {
                decimal revisedOutstanding = recalOutstanding - decNewValue;

                dgrPayment.Cells[OUTSTANDING].Value = revisedOutstanding;

                if (strGSTFlag == "Yes")
                    strGSTFlag = "Y";
                else
                    strGSTFlag = "N";

                dgrPayment.Cells[OUTSTANDINGGST].Value = VALDEROLibrary.GST(revisedOutstanding, strGSTFlag);
                

                txtUnallocated.Text = calcUnallocatedFunds().ToString();

                if (myProjectControl.Package == "VALDEROInvoice")
                    AdjustTransGrid();

                return;                
            }
            
        }

        /// <summary>
        /// Typed amount less the sum of every row's Amount Paid: a positive result is a surplus, a
        /// negative one means more was allocated than received. Example: 200 typed over 100 and 50
        /// paid gives 50. Reading EditedFormattedValue makes a cell that is still being edited
        /// count with its typed text.
        /// </summary>
        private decimal calcUnallocatedFunds()
        {
            decimal decPaymentAmount = Convert.ToDecimal( VALDEROLibrary.StringZeroValue(txtAmount.Text) );
            decimal decAmount = decimal.Zero;
            
            foreach (DataGridViewRow dgrPayment in dgPayment.Rows)
            {
                decAmount = decAmount + Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dgrPayment.Cells[AMOUNTPAID].EditedFormattedValue));
            }
            return decPaymentAmount - decAmount;
        }

        /// <summary>
        /// Sums OUTSTANDING over all rows, which is the balance still owed after the current
        /// allocation.
        /// </summary>
        private decimal calcAmountOwed()
        {
            decimal amountOwing = decimal.Zero;            

            foreach (DataGridViewRow dgrPayment in dgPayment.Rows)
            {
                amountOwing += Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dgrPayment.Cells[OUTSTANDING].Value));
            }
            return amountOwing;
        }

        /// <summary>
        /// Checks run in order, and each failure returns with the form open: the cashbook COA
        /// codes, a non-zero amount, a chosen customer, the unallocated prompt, over-allocation,
        /// then the date and its period. After the save the form closes even if save threw; the
        /// error is shown first, and RecordSaved stays false so FormClosing asks before discarding.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!validateCOA())
                return;

            // Worked out once, before the prompts: a positive figure asks whether to save with
            // unallocated funds, a negative one refuses.
            decimal recalOutstanding = calcUnallocatedFunds();

            decimal amount = VALDEROLibrary.decNullVal(this.txtAmount.Text);
            if (amount == decimal.Zero)
            {
                MessageBox.Show("You must enter an amount.", "Input Error", MessageBoxButtons.OK);
                txtAmount.Focus();
                return;
            }

            if (VALDEROLibrary.intNullVal(cboCustomers.SelectedValue) == 0)
            {
                MessageBox.Show("You must select a customer.", "Input Error", MessageBoxButtons.OK);
                cboCustomers.Focus();
                return;
            }


            if (recalOutstanding > decimal.Zero)
            {                
                DialogResult Warn = MessageBox.Show("There are funds unallocated. \nDo you wish to save anyway?", "Input Error", MessageBoxButtons.YesNo);
                if (Warn == DialogResult.No)
                    return;

                // Row 2's COA text, usually the "UNALLOC" set by FillTransGrid. When it is that
                // name, the account is looked up or created exactly as addUnallocCOA does, so its
                // id is in column 9 before ListPayments is built. Any other code typed there is
                // kept as it is.
                string myCOA = dgTrans.Rows[2].Cells[2].EditedFormattedValue.ToString();
                long CompanyId = AFIcontrol.Instance.ActiveCompanyId;

                if (myCOA == "UNALLOC")
                {
                    if (COA.isValidCOAName(myCOA, "I", CompanyId) == false)
                    {
                        COA newCOA = new COA();
                        newCOA.COAName = "UNALLOC";
                        newCOA.COADesc = "Unallocated Funds";
                        newCOA.COAGST = "N";
                        newCOA.COAType = "I";
                        newCOA.CompanyId = CompanyId;
                        newCOA.save();
                        dgTrans.Rows[2].Cells[9].Value = newCOA.COAId;
                        dgTrans.Rows[2].Cells[2].Value = newCOA.COAName;
                        dgTrans.Rows[2].Cells[3].Value = newCOA.COADesc;
                    }
                    else
                    {
                        COA oldCOA = new COA(myCOA, "I", CompanyId);                        
                        dgTrans.Rows[2].Cells[9].Value = oldCOA.COAId;
                        dgTrans.Rows[2].Cells[2].Value = oldCOA.COAName;
                        dgTrans.Rows[2].Cells[3].Value = oldCOA.COADesc;
                    } 
                }

            }

            if (recalOutstanding < decimal.Zero)
            {
                MessageBox.Show("You have allocated more funds than was paid.", "Input Error", MessageBoxButtons.OK);
                return;
            }

            
            Payment myPayment;
            // Loading the stored payment makes save update it; a new Payment is created for a new
            // receipt.
            if (lngPaymentNo == 0)
                myPayment = new Payment();
            else
                myPayment = new Payment(lngPaymentNo);
            
            // The text must pass ValidDate, and the converted date must then pass ValidatePayDate,
            // which can ask the user or refuse.
            if (VALDEROLibrary.ValidDate(this.txtDate.Text))
            {                
                DateTime dt = System.Convert.ToDateTime(VALDEROLibrary.ConvertDate(this.txtDate.Text));
                if (ValidatePayDate(dt) == false)
                {
                    this.txtDate.Focus();
                    return;
                }

                myPayment.Date = dt;
            }
            else
            {
                MessageBox.Show("The Date is invalid.", "Input Error", MessageBoxButtons.OK);
                this.txtDate.Focus();
                return;
            }
            
            
            myPayment.Amount = amount;
            // The customer check above ensures SelectedValue is present here.
            myPayment.CustomerId = Convert.ToInt64(cboCustomers.SelectedValue.ToString());
            myPayment.PaymentMethod = cboPaymentMethod.Text;
            myPayment.Ref = this.txtRefNo.Text;
            decimal decAmount = decimal.Zero;

            // Each line is built from the committed Value of Amount Paid, its GST flag text and
            // the hidden InvoiceId; when editing, the stored payment number is passed to each new
            // InvoicePayment.
            foreach (DataGridViewRow dgrPayment in dgPayment.Rows)
            {
                // Rows with nothing paid are not saved.
                decAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dgrPayment.Cells[AMOUNTPAID].Value));
                if (decAmount != decimal.Zero)
                {
                    InvoicePayment invPayment;
                    if (lngPaymentNo == 0)
                        invPayment = new InvoicePayment();
                    else
                        invPayment = new InvoicePayment(lngPaymentNo);

                    invPayment.Amount = decAmount;
                    invPayment.GSTFlag = VALDEROLibrary.StringNullVal(dgrPayment.Cells[GSTFLAG].Value);                    
                    invPayment.InvoiceID = Convert.ToInt64( VALDEROLibrary.StringZeroValue(dgrPayment.Cells[INVOICEID].Value));
                    myPayment.InvoicePay.Add(invPayment);
                }
            }

            try
            {
                myPayment.save();
                RecordSaved = true;
                PaymentNo = myPayment.PaymentNo;
                // Only the VALDEROInvoice package hands cashbook lines back. Every dgTrans row
                // with a non-zero net amount in column 6 becomes an InvPayment, taking that net as
                // Amount, column 7 as GST, the COA from columns 2, 3 and 9, and the newly saved
                // PaymentNo.
                if (myProjectControl.Package == "VALDEROInvoice")
                {
                    foreach (DataGridViewRow dgrTransPay in dgTrans.Rows)
                    {
                        decimal decTransAmount = VALDEROLibrary.decNullVal(dgrTransPay.Cells[6].Value);
                        if (decTransAmount != decimal.Zero)
                        {
                            // InvPayment is a value type: every field is assigned before the value
                            // is added to ListPayments, which the language requires before a local
                            // struct can be used.
                            VALDERO.General.InvPayment myPay;
                            myPay.InvoiceDate = VALDEROLibrary.StringNullVal(this.txtDate.Text);
                            myPay.Payer = VALDEROLibrary.StringNullVal(dgrTransPay.Cells[1].Value);
                            myPay.COA = VALDEROLibrary.StringNullVal(dgrTransPay.Cells[2].Value);
                            myPay.COADesc = VALDEROLibrary.StringNullVal(dgrTransPay.Cells[3].Value);
                            myPay.RefNo = VALDEROLibrary.StringNullVal(dgrTransPay.Cells[5].Value);
                            myPay.Amount = VALDEROLibrary.decNullVal(dgrTransPay.Cells[6].Value);
                            myPay.GST = VALDEROLibrary.decNullVal(dgrTransPay.Cells[7].Value);
                            myPay.COAId = VALDEROLibrary.intNullVal(VALDEROLibrary.decNullVal(dgrTransPay.Cells[9].Value));
                            myPay.PaymentNo = PaymentNo;
                            ListPayments.Add(myPay);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("An error was received saving a payment.  " + ex.Message, "Payment", MessageBoxButtons.OK);
            }
            // Closing here runs frmReceipts_FormClosing, which asks only if RecordSaved is still
            // false.
            base.Close();            
        }

        /// <summary>
        /// Checks each cashbook row with a positive net amount in column 6. Its COA name must not
        /// be empty and, unless it is "UNALLOC", must be an income ("I") COA of the active company;
        /// otherwise error 1027 is shown. "UNALLOC" passes even before the account exists, since
        /// btnSave_Click creates it. Rows with a zero or negative net are not checked.
        /// </summary>
        private bool validateCOA()
        {
            decimal decPay = decimal.Zero;
            string strCOA = "";           
           
            foreach (DataGridViewRow dgrPay in dgTrans.Rows)
            {
                decPay = VALDEROLibrary.decNullVal(dgrPay.Cells[6].Value);
                strCOA = VALDEROLibrary.StringNullVal(dgrPay.Cells[2].Value);                

                if (decPay > decimal.Zero)
                {
                    if (strCOA == "")
                    {
                        MessageBox.Show("You must enter a COA before saving. ", "Payment", MessageBoxButtons.OK);
                        return false;
                    }

                    long CompanyId = AFIcontrol.Instance.ActiveCompanyId;
                    string strType = "I";
                    if (strCOA != "" && strCOA != "UNALLOC" && !COA.isValidCOAName(strCOA, strType, CompanyId))
                    {
                        VALDEROError myError = new VALDEROError(1027);
                        string strErrorNo = myError.errorNo;
                        string strErrorMessage = myError.errorMessage;
                        MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Validation Error", MessageBoxButtons.OK);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// An invalid date turns the text red and leaves the cashbook alone, and btnSave_Click
        /// still rejects it. A valid one turns black again and is copied to the cashbook rows.
        /// </summary>
        private void txtDate_Leave(object sender, EventArgs e)
        {
            TextBox ctl = (TextBox)sender;
            if (!VALDEROLibrary.ValidDate(ctl.Text))
            {
                ctl.ForeColor = Color.Red;
                return;
            }

            ctl.ForeColor = Color.Black;

            AdjustTransGridDate();
            return;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// With nothing saved and an amount typed, asks before closing; answering No cancels the
        /// close. This covers Cancel, the title bar close and the close after a failed save. An
        /// empty amount closes without asking.
        /// </summary>
        private void frmReceipts_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (RecordSaved == false)
            {
                if (VALDEROLibrary.StringNullVal(txtAmount.Text) != "")
                {
                    DialogResult dResult = MessageBox.Show("Are you sure you wish to abort this payment without saving it?", "Close error", MessageBoxButtons.YesNo);
                    if (dResult == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
        }

        private void frmReceipts_Load(object sender, EventArgs e)
        {
            
        }

     

        /// <summary>
        /// Opens the income COA picker modally. If a COA was chosen, the shared SelectedCOAId,
        /// SelectedCOA and SelectedCOADesc are written into columns 9, 2 and 3 of the current
        /// cashbook row; the row index is read after the dialog has closed.
        /// </summary>
        private void btnCOA_Click(object sender, EventArgs e)
        {
            AFIcontrol myProjectControl = AFIcontrol.Instance;
            // Without a cashbook row (other packages, where the grid is hidden) there is nothing
            // to code.
            if (this.dgTrans.CurrentRow == null)
                return;
            frmCOA myCOA = new frmCOA("I", "");
            myCOA.ShowDialog(this);
            myCOA.Dispose();
            int iRow = this.dgTrans.CurrentRow.Index;
            if (myProjectControl.COASelected)
            {

                dgTrans.Rows[iRow].Cells[9].Value = myProjectControl.SelectedCOAId;
                dgTrans.Rows[iRow].Cells[2].Value = myProjectControl.SelectedCOA;
                dgTrans.Rows[iRow].Cells[3].Value = myProjectControl.SelectedCOADesc;
            }
        }

        private void dgTrans_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Checks a COA typed into column 2 as the user leaves the cell. The text is upper-cased,
        /// and empty text is accepted. A valid income COA of the active company replaces the cells
        /// with its stored id, name and description, and RefreshEdit shows them in the editor. An
        /// unknown one shows error 1027, clears the cell and cancels, keeping focus there. A
        /// NullReferenceException inside is caught and the edit accepted.
        /// </summary>
        private void dgTrans_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 2)
                return;

            string strCOA = VALDEROLibrary.StringNullVal(e.FormattedValue);
            strCOA = strCOA.ToUpper();
            if (strCOA == "") return;
            try
            {
                AFIcontrol myProjectControl = AFIcontrol.Instance;
                long CompanyId = myProjectControl.ActiveCompanyId;

                if (strCOA != "")
                {
                    DataGridViewRow dgr = this.dgTrans.CurrentRow;
                    int iRow = this.dgTrans.CurrentRow.Index;

                    if (COA.isValidCOAName(strCOA, "I", CompanyId))
                    {
                        COA newCOA = new COA(strCOA, "I", CompanyId);

                        dgr.Cells[9].Value = newCOA.COAId;
                        dgr.Cells[2].Value = newCOA.COAName;
                        dgr.Cells[3].Value = newCOA.COADesc;
                        dgTrans.RefreshEdit();
                    }
                    else
                    {
                        VALDEROError myError = new VALDEROError(1027);
                        string strErrorNo = myError.errorNo;
                        string strErrorMessage = myError.errorMessage;
                        MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.OK);
                        dgr.Cells[2].Value = "";
                        dgTrans.RefreshEdit();
                        e.Cancel = true;
                        return;

                    }
                }
            }
            catch (NullReferenceException) { }
        }

        /// <summary>
        /// Checks inDate against the active account's dates. A date before SystemStartDate or
        /// MonthStartDate brings a warning that lets the user go on or stop; a date before both
        /// asks twice. A date after MonthEndDate is refused with no choice. True means the date was
        /// accepted.
        /// </summary>
        private bool ValidatePayDate(DateTime inDate)
        {
            Account myAccount = new Account(myProjectControl.ActiveAccountId);

            //Validate that the transaction date is within bounds for the system
            if (inDate < myAccount.SystemStartDate)
            {
                DialogResult dResult = MessageBox.Show("The Invoice Payment Date is prior to the System Commencing Date." +
                                                    "\nDo you wish to save this transaction? " +
                                                    "\n", "Date Error",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (dResult == DialogResult.No)
                    return false;
            }

            if (inDate < myAccount.MonthStartDate)
            {
                DialogResult dResult = MessageBox.Show("The Invoice Payment is dated prior to thr Current Month Start Date " +
                                                    "\n and will not update the Current Month to Date Balance. " +
                                                    "\nContact your Accountant if you require further information." +
                                                    "\nAre you sure you wish to continue?", "Date Error",
                                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (dResult == DialogResult.No)
                    return false;

            }

            if (inDate > myAccount.MonthEndDate)
            {
                MessageBox.Show("The Invoice Payment date must not exceed the current Month End Date.",
                                                    "Date Error",
                                                    MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;

            }

            return true;
        }

        /// <summary>
        /// After confirmation, a receipt that was never stored just closes, with RecordSaved set so
        /// FormClosing does not ask again. A stored payment is deleted through Payment.delete, and
        /// both flags are set before closing.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult Res = MessageBox.Show("This will delete the Payment plus any \n Cashbook entries related to it. \n\nAre you sure you wish to continue?",
                "Delete Payment", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

            if (Res == DialogResult.No)
                return;

            if (lngPaymentNo == 0)
            {
                RecordSaved = true;
                this.Close();
                return;
            }

            Payment myPayment = new Payment(lngPaymentNo);
            myPayment.delete();
            RecordSaved = true;
            RecordDeleted = true;
            this.Close();            
        }

        private void dgTrans_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the invoice of the current row by its hidden InvoiceId in a modal frmInvoice, and
        /// listens for InvoiceChanged so the grid can be rebuilt if the invoice is altered. With no
        /// current row nothing happens.
        /// </summary>
        private void dgPayment_DoubleClick(object sender, EventArgs e)
        {
            if (dgPayment.CurrentRow == null)
                return;
            int selRow = dgPayment.CurrentRow.Index;
            long invoiceID = VALDEROLibrary.toLong(VALDEROLibrary.StringNullVal(dgPayment.Rows[selRow].Cells[INVOICEID].Value));

            frmInvoice fInvoice = new frmInvoice(invoiceID, true);
            fInvoice.InvoiceChanged += new System.EventHandler(InvoiceChanged);            
            fInvoice.ShowDialog(this);
            fInvoice.Dispose();
        }

        /// <summary>
        /// Refreshes the receipt after its invoice changed: loads and saves that invoice, reloads
        /// the grid, then reallocates the typed amount, recomputes the unallocated funds and
        /// rebuilds the cashbook. The invoice id and typed amount are read first, since initPayment
        /// rewrites txtAmount with the stored amount. AdjustPayment runs here even when AutoEdit is
        /// off, so hand allocations are replaced.
        /// </summary>
        private void InvoiceChanged(object sender, EventArgs e)
        {
            int selRow;
            decimal decAmount = decimal.Zero;

            selRow = dgPayment.CurrentRow.Index;
            long invoiceID = VALDEROLibrary.toLong(VALDEROLibrary.StringNullVal(dgPayment.Rows[selRow].Cells[INVOICEID].Value));
            decAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(txtAmount.Text));

            Invoice MyInvoice = new Invoice(invoiceID);
            MyInvoice.Save();

            // A new payment has no stored allocations to reload: its customer's invoices are.
            if (lngPaymentNo == 0)
                fillGrid();
            else
                initPayment();

            AdjustPayment(decAmount);

            this.txtUnallocated.Text = calcUnallocatedFunds().ToString();
            
            AdjustTransGrid();
        }

        /// <summary>
        /// F1 opens topic id 220 of VALDEROHelp.chm.
        /// </summary>
        private void frmReceipts_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "220");
        }

        /// <summary>
        /// Disposes the designer components along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The order of each grid's Columns.AddRange is what the dgPayment
        /// constants and the numbered dgTrans cells rely on. Amount Paid has NullValue "0" and
        /// format N2, dgPayment edits on enter, and both grids forbid adding rows by hand, so rows
        /// are only added by code.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            this.label1 = new System.Windows.Forms.Label();
            this.cboCustomers = new System.Windows.Forms.ComboBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAmount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cboPaymentMethod = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtRefNo = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtUnallocated = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnCOA = new System.Windows.Forms.Button();
            this.PayDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Payer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COAN = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayDesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvRefNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NetAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvGSTFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RecInvoiceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmountOwing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvoiceOwing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmountOwingGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmntPaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmountOutstanding = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AmountOutstandingGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Gst = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Ref = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblCashBookEntries = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.dgTrans = new VALDERODataGridView();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COAName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COAID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgPayment = new VALDERODataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hlpReceipts = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.dgTrans)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPayment)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Customer";
            // 
            // cboCustomers
            // 
            this.cboCustomers.FormattingEnabled = true;
            this.cboCustomers.Location = new System.Drawing.Point(85, 19);
            this.cboCustomers.Name = "cboCustomers";
            this.cboCustomers.Size = new System.Drawing.Size(132, 21);
            this.cboCustomers.TabIndex = 0;
            this.cboCustomers.SelectedIndexChanged += new System.EventHandler(this.cboCustomers_SelectedIndexChanged);
            // 
            // btnSelect
            // 
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.Location = new System.Drawing.Point(223, 17);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(54, 28);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(317, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Date";
            // 
            // txtDate
            // 
            this.txtDate.Location = new System.Drawing.Point(353, 22);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(97, 20);
            this.txtDate.TabIndex = 4;
            this.txtDate.Leave += new System.EventHandler(this.txtDate_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 51);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Amount";
            // 
            // txtAmount
            // 
            this.txtAmount.Location = new System.Drawing.Point(85, 48);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(132, 20);
            this.txtAmount.TabIndex = 2;
            this.txtAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmount_KeyPress);
            this.txtAmount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtAmount_KeyUp);
            this.txtAmount.Leave += new System.EventHandler(this.txtAmount_Leave);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(21, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(59, 31);
            this.label4.TabIndex = 7;
            this.label4.Text = "Payment Method";
            // 
            // cboPaymentMethod
            // 
            this.cboPaymentMethod.FormattingEnabled = true;
            this.cboPaymentMethod.Items.AddRange(new object[] {
            "Cheque",
            "Cash",
            "Bank Transfer",
            "BPay",
            "Other"});
            this.cboPaymentMethod.Location = new System.Drawing.Point(85, 79);
            this.cboPaymentMethod.Name = "cboPaymentMethod";
            this.cboPaymentMethod.Size = new System.Drawing.Size(132, 21);
            this.cboPaymentMethod.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(272, 51);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Invoice Status";
            // 
            // cboStatus
            // 
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Items.AddRange(new object[] {
            "Unpaid",
            "Paid",
            "All"});
            this.cboStatus.Location = new System.Drawing.Point(353, 48);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(97, 21);
            this.cboStatus.TabIndex = 5;
            this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboStatus_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(236, 82);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "Ref No";
            // 
            // txtRefNo
            // 
            this.txtRefNo.Location = new System.Drawing.Point(283, 79);
            this.txtRefNo.Name = "txtRefNo";
            this.txtRefNo.Size = new System.Drawing.Size(70, 20);
            this.txtRefNo.TabIndex = 6;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(315, 513);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(67, 29);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(483, 513);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(67, 29);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtUnallocated
            // 
            this.txtUnallocated.Location = new System.Drawing.Point(499, 339);
            this.txtUnallocated.Name = "txtUnallocated";
            this.txtUnallocated.Size = new System.Drawing.Size(111, 20);
            this.txtUnallocated.TabIndex = 16;
            this.txtUnallocated.Text = "0";
            this.txtUnallocated.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(385, 342);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(108, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Payment Unallocated";
            // 
            // btnCOA
            // 
            this.btnCOA.Location = new System.Drawing.Point(248, 350);
            this.btnCOA.Name = "btnCOA";
            this.btnCOA.Size = new System.Drawing.Size(51, 24);
            this.btnCOA.TabIndex = 19;
            this.btnCOA.Text = "COA";
            this.btnCOA.UseVisualStyleBackColor = true;
            this.btnCOA.Click += new System.EventHandler(this.btnCOA_Click);
            // 
            // PayDate
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.PayDate.DefaultCellStyle = dataGridViewCellStyle1;
            this.PayDate.HeaderText = "Date";
            this.PayDate.Name = "PayDate";
            // 
            // Payer
            // 
            this.Payer.HeaderText = "Payer";
            this.Payer.Name = "Payer";
            this.Payer.ReadOnly = true;
            // 
            // COAN
            // 
            this.COAN.HeaderText = "COA";
            this.COAN.Name = "COAN";
            this.COAN.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.COAN.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.COAN.Width = 60;
            // 
            // PayDesc
            // 
            this.PayDesc.HeaderText = "Description";
            this.PayDesc.Name = "PayDesc";
            this.PayDesc.ReadOnly = true;
            // 
            // PayAmount
            // 
            dataGridViewCellStyle2.Format = "C2";
            dataGridViewCellStyle2.NullValue = null;
            this.PayAmount.DefaultCellStyle = dataGridViewCellStyle2;
            this.PayAmount.HeaderText = "Received Amount";
            this.PayAmount.Name = "PayAmount";
            this.PayAmount.ReadOnly = true;
            this.PayAmount.Width = 80;
            // 
            // InvRefNo
            // 
            this.InvRefNo.HeaderText = "Ref No";
            this.InvRefNo.Name = "InvRefNo";
            this.InvRefNo.ReadOnly = true;
            this.InvRefNo.Width = 80;
            // 
            // NetAmount
            // 
            dataGridViewCellStyle3.Format = "C2";
            dataGridViewCellStyle3.NullValue = null;
            this.NetAmount.DefaultCellStyle = dataGridViewCellStyle3;
            this.NetAmount.HeaderText = "Net Amount";
            this.NetAmount.Name = "NetAmount";
            this.NetAmount.ReadOnly = true;
            this.NetAmount.Width = 80;
            // 
            // PayGST
            // 
            dataGridViewCellStyle4.Format = "C2";
            dataGridViewCellStyle4.NullValue = null;
            this.PayGST.DefaultCellStyle = dataGridViewCellStyle4;
            this.PayGST.HeaderText = "GST";
            this.PayGST.Name = "PayGST";
            this.PayGST.ReadOnly = true;
            this.PayGST.Width = 60;
            // 
            // InvGSTFlag
            // 
            this.InvGSTFlag.HeaderText = "GST Flag";
            this.InvGSTFlag.Name = "InvGSTFlag";
            this.InvGSTFlag.ReadOnly = true;
            this.InvGSTFlag.Width = 40;
            // 
            // InvNo
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
            this.InvNo.DefaultCellStyle = dataGridViewCellStyle5;
            this.InvNo.HeaderText = "Invoice No";
            this.InvNo.Name = "InvNo";
            this.InvNo.ReadOnly = true;
            this.InvNo.Width = 80;
            // 
            // RecInvoiceId
            // 
            this.RecInvoiceId.HeaderText = "InvoiceId";
            this.RecInvoiceId.Name = "RecInvoiceId";
            this.RecInvoiceId.Visible = false;
            // 
            // InvoiceDate
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
            this.InvoiceDate.DefaultCellStyle = dataGridViewCellStyle6;
            this.InvoiceDate.HeaderText = "Date";
            this.InvoiceDate.Name = "InvoiceDate";
            this.InvoiceDate.ReadOnly = true;
            this.InvoiceDate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.InvoiceDate.Width = 70;
            // 
            // AmountOwing
            // 
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle7.Format = "C2";
            dataGridViewCellStyle7.NullValue = null;
            this.AmountOwing.DefaultCellStyle = dataGridViewCellStyle7;
            this.AmountOwing.HeaderText = "Total Owing";
            this.AmountOwing.Name = "AmountOwing";
            this.AmountOwing.ReadOnly = true;
            this.AmountOwing.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AmountOwing.Width = 80;
            // 
            // InvoiceOwing
            // 
            this.InvoiceOwing.HeaderText = "Invoice Owing";
            this.InvoiceOwing.Name = "InvoiceOwing";
            this.InvoiceOwing.Visible = false;
            // 
            // AmountOwingGST
            // 
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle8.Format = "C2";
            dataGridViewCellStyle8.NullValue = null;
            this.AmountOwingGST.DefaultCellStyle = dataGridViewCellStyle8;
            this.AmountOwingGST.HeaderText = "Inc GST";
            this.AmountOwingGST.Name = "AmountOwingGST";
            this.AmountOwingGST.ReadOnly = true;
            this.AmountOwingGST.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AmountOwingGST.Width = 80;
            // 
            // AmntPaid
            // 
            dataGridViewCellStyle9.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle9.Format = "N2";
            dataGridViewCellStyle9.NullValue = "0";
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.AmntPaid.DefaultCellStyle = dataGridViewCellStyle9;
            this.AmntPaid.HeaderText = "Amount Paid";
            this.AmntPaid.Name = "AmntPaid";
            this.AmntPaid.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // AmountOutstanding
            // 
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle10.Format = "C2";
            dataGridViewCellStyle10.NullValue = "0";
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.AmountOutstanding.DefaultCellStyle = dataGridViewCellStyle10;
            this.AmountOutstanding.HeaderText = "Outstanding Amount";
            this.AmountOutstanding.Name = "AmountOutstanding";
            this.AmountOutstanding.ReadOnly = true;
            this.AmountOutstanding.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AmountOutstanding.Width = 80;
            // 
            // AmountOutstandingGST
            // 
            dataGridViewCellStyle11.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle11.Format = "C2";
            dataGridViewCellStyle11.NullValue = "0";
            this.AmountOutstandingGST.DefaultCellStyle = dataGridViewCellStyle11;
            this.AmountOutstandingGST.HeaderText = "inc GST";
            this.AmountOutstandingGST.Name = "AmountOutstandingGST";
            this.AmountOutstandingGST.ReadOnly = true;
            this.AmountOutstandingGST.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.AmountOutstandingGST.Width = 80;
            // 
            // Gst
            // 
            dataGridViewCellStyle12.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.Color.Black;
            this.Gst.DefaultCellStyle = dataGridViewCellStyle12;
            this.Gst.HeaderText = "GST";
            this.Gst.Name = "Gst";
            this.Gst.ReadOnly = true;
            this.Gst.Width = 50;
            // 
            // Ref
            // 
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.Black;
            this.Ref.DefaultCellStyle = dataGridViewCellStyle13;
            this.Ref.HeaderText = "Ref No";
            this.Ref.Name = "Ref";
            this.Ref.ReadOnly = true;
            this.Ref.Width = 60;
            // 
            // lblCashBookEntries
            // 
            this.lblCashBookEntries.AutoSize = true;
            this.lblCashBookEntries.Location = new System.Drawing.Point(10, 360);
            this.lblCashBookEntries.Name = "lblCashBookEntries";
            this.lblCashBookEntries.Size = new System.Drawing.Size(90, 13);
            this.lblCashBookEntries.TabIndex = 20;
            this.lblCashBookEntries.Text = "Cashbook Entries";
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(399, 513);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(67, 29);
            this.btnDelete.TabIndex = 10;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // dgTrans
            // 
            this.dgTrans.AllowUserToAddRows = false;
            this.dgTrans.BackgroundColor = System.Drawing.Color.White;
            this.dgTrans.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgTrans.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.COAName,
            this.dataGridViewTextBoxColumn15,
            this.dataGridViewTextBoxColumn16,
            this.dataGridViewTextBoxColumn17,
            this.dataGridViewTextBoxColumn18,
            this.dataGridViewTextBoxColumn19,
            this.dataGridViewTextBoxColumn20,
            this.COAID});
            this.dgTrans.Location = new System.Drawing.Point(3, 380);
            this.dgTrans.Name = "dgTrans";
            this.dgTrans.Size = new System.Drawing.Size(758, 112);
            this.dgTrans.TabIndex = 8;
            this.dgTrans.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTrans_CellContentClick);
            this.dgTrans.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTrans_CellValidated);
            this.dgTrans.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgTrans_CellValidating);
            // 
            // dataGridViewTextBoxColumn12
            // 
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn12.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn12.HeaderText = "Date";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.HeaderText = "Payer";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            // 
            // COAName
            // 
            this.COAName.HeaderText = "COA";
            this.COAName.Name = "COAName";
            this.COAName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.COAName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.COAName.Width = 70;
            // 
            // dataGridViewTextBoxColumn15
            // 
            this.dataGridViewTextBoxColumn15.HeaderText = "Description";
            this.dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            this.dataGridViewTextBoxColumn15.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn16
            // 
            dataGridViewCellStyle15.Format = "C2";
            dataGridViewCellStyle15.NullValue = null;
            this.dataGridViewTextBoxColumn16.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn16.HeaderText = "Received Amount";
            this.dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            this.dataGridViewTextBoxColumn16.ReadOnly = true;
            this.dataGridViewTextBoxColumn16.Width = 80;
            // 
            // dataGridViewTextBoxColumn17
            // 
            this.dataGridViewTextBoxColumn17.HeaderText = "Ref No";
            this.dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            this.dataGridViewTextBoxColumn17.ReadOnly = true;
            this.dataGridViewTextBoxColumn17.Width = 80;
            // 
            // dataGridViewTextBoxColumn18
            // 
            dataGridViewCellStyle16.Format = "C2";
            dataGridViewCellStyle16.NullValue = null;
            this.dataGridViewTextBoxColumn18.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn18.HeaderText = "Net Amount";
            this.dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            this.dataGridViewTextBoxColumn18.ReadOnly = true;
            this.dataGridViewTextBoxColumn18.Width = 80;
            // 
            // dataGridViewTextBoxColumn19
            // 
            dataGridViewCellStyle17.Format = "C2";
            dataGridViewCellStyle17.NullValue = null;
            this.dataGridViewTextBoxColumn19.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn19.HeaderText = "GST";
            this.dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            this.dataGridViewTextBoxColumn19.ReadOnly = true;
            this.dataGridViewTextBoxColumn19.Width = 60;
            // 
            // dataGridViewTextBoxColumn20
            // 
            this.dataGridViewTextBoxColumn20.HeaderText = "GST Flag";
            this.dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            this.dataGridViewTextBoxColumn20.ReadOnly = true;
            this.dataGridViewTextBoxColumn20.Width = 40;
            // 
            // COAID
            // 
            this.COAID.HeaderText = "COA Id";
            this.COAID.Name = "COAID";
            this.COAID.Visible = false;
            // 
            // dgPayment
            // 
            this.dgPayment.AllowUserToAddRows = false;
            this.dgPayment.AllowUserToDeleteRows = false;
            this.dgPayment.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgPayment.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPayment.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewTextBoxColumn11});
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgPayment.DefaultCellStyle = dataGridViewCellStyle18;
            this.dgPayment.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgPayment.Location = new System.Drawing.Point(3, 141);
            this.dgPayment.Name = "dgPayment";
            this.dgPayment.Size = new System.Drawing.Size(758, 192);
            this.dgPayment.TabIndex = 7;
            this.dgPayment.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgPayment_CellEnter);
            this.dgPayment.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgPayment_CellValidating);
            this.dgPayment.DoubleClick += new System.EventHandler(this.dgPayment_DoubleClick);
            this.dgPayment.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgPayment_KeyDown);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle19.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle19.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle19;
            this.dataGridViewTextBoxColumn1.HeaderText = "Invoice No";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "InvoiceId";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewCellStyle20.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle20;
            this.dataGridViewTextBoxColumn3.HeaderText = "Payment Date";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn3.Width = 70;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewCellStyle21.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle21.Format = "C2";
            dataGridViewCellStyle21.NullValue = null;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle21;
            this.dataGridViewTextBoxColumn4.HeaderText = "Total Owing";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.Width = 80;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Invoice Owing";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewCellStyle22.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle22.Format = "C2";
            dataGridViewCellStyle22.NullValue = null;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle22;
            this.dataGridViewTextBoxColumn6.HeaderText = "Inc GST";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn6.Width = 80;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewCellStyle23.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle23.Format = "N2";
            dataGridViewCellStyle23.NullValue = "0";
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle23;
            this.dataGridViewTextBoxColumn7.HeaderText = "Amount Paid";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle24.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle24.Format = "C2";
            dataGridViewCellStyle24.NullValue = "0";
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle24;
            this.dataGridViewTextBoxColumn8.HeaderText = "Outstanding Amount";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn8.Width = 80;
            // 
            // dataGridViewTextBoxColumn9
            // 
            dataGridViewCellStyle25.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle25.Format = "C2";
            dataGridViewCellStyle25.NullValue = "0";
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle25;
            this.dataGridViewTextBoxColumn9.HeaderText = "inc GST";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn9.Width = 80;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewCellStyle26.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle26;
            this.dataGridViewTextBoxColumn10.HeaderText = "GST";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 50;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewCellStyle27.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn11.DefaultCellStyle = dataGridViewCellStyle27;
            this.dataGridViewTextBoxColumn11.HeaderText = "Ref No";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Width = 60;
            // 
            // frmReceipts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(779, 550);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.lblCashBookEntries);
            this.Controls.Add(this.btnCOA);
            this.Controls.Add(this.dgTrans);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtUnallocated);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgPayment);
            this.Controls.Add(this.txtRefNo);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboPaymentMethod);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.cboCustomers);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmReceipts";
            this.Text = "Receipts";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmReceipts_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReceipts_FormClosed);
            this.Load += new System.EventHandler(this.frmReceipts_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmReceipts_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dgTrans)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPayment)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
