/*
 * Shows one customer's invoices in a grid, one row per invoice payment, filtered by paid status,
 * and opens an invoice on double-click. The constructor loads the active company's customers into
 * a combo, selects the status, then calls FillGrid. FillGrid queries invoices joined to their
 * payments and copies each result row into unbound grid cells by the column index constants.
 * intCustomerNo is the shared state: the customer combo handler writes it, and every refresh,
 * whether from a combo change or a saved invoice, reads it.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SQLite;

namespace VALDERO.VALDEROInvoice
{
	public class frmCustomerInvoiceDetails : System.Windows.Forms.Form
	{
        /// <summary>
        /// Database helper. FillGrid and FillGridOld replace it with a fresh one before each query.
        /// </summary>
        private VALDERO.DataObjects.AFIdbase myDatabase    = VALDERO.General.VALDEROLibrary.dataBase();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox cboCustomer;
        private System.Windows.Forms.Label lblCustomer;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Label label1;
        private VALDERODataGridView dgCustomers;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDInvoiceNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDInvoiceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDCustomerId;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDInvoiceDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDAmountPaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDDatePaid;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDOutstanding;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDDueDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDPaymentAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn IDTotalPaid;
        
        /// <summary>
        /// Cell indexes into the designer's column order: IDInvoiceNo is 0 through IDDueDate at 8.
        /// IDPaymentAmount (9) and IDTotalPaid (10) have no constant, so FillGrid leaves them
        /// empty.
        /// </summary>
        private const int INVOICENO		        = 0;
        private const int INVOICEID 		    = 1;
        private const int CUSTOMERID 			= 2;
        private const int INVOICEDATE			= 3;
        private const int AMOUNT 		        = 4;
        private const int AMOUNTPAID 			= 5;
        private const int DATEPAID 		        = 6;
        private const int OUTSTANDING 	 	    = 7;
        private const int DUEDATE 			    = 8;

        /// <summary>
        /// Customer whose invoices are shown. It is set by the constructor and by
        /// cboCustomer_SelectedIndexChanged, and read by every refresh handler.
        /// </summary>
        public  int intCustomerNo;


		public frmCustomerInvoiceDetails() {
			InitializeComponent();
		}

        /// <summary>
        /// intCustomerNo is set first because binding the customer combo can raise
        /// cboCustomer_SelectedIndexChanged, which overwrites the field and refreshes. Selecting
        /// CustomerNo at the end of initCustomerCombo restores it. Setting the status also raises a
        /// refresh, so the grid may fill several times. Each FillGrid clears the rows first, so
        /// only the last fill shows.
        /// </summary>
        public frmCustomerInvoiceDetails(int CustomerNo, string SelectString) {
            InitializeComponent();

            intCustomerNo = CustomerNo;

            // initialise the customer dropdown
            initCustomerCombo(CustomerNo);
            
            // intialise the combo control
            cboStatus.SelectedItem = SelectString;

            // add all invoices for this customer
            FillGrid(CustomerNo);
        }

        /// <summary>
        /// Binds cboCustomer to the active company's customers sorted by name, shows names, and
        /// selects CustomerNo by value.
        /// </summary>
        private void initCustomerCombo(int CustomerNo) {

            VALDERO.DataObjects.AFIdbase    mydatabase = VALDERO.General.VALDEROLibrary.dataBase();
            DataTable                   customers = new DataTable();
            long                        lCompanyId = VALDERO.AFIcontrol.Instance.ActiveCompanyId;

            string sqlcustomers = "SELECT CustomerName, CustomerNo  "
                                + "FROM tblCustomers "
                                + "WHERE CompanyId = " + lCompanyId + " " 
                                + "ORDER BY CustomerName ASC";

            customers = mydatabase.VALDERODataTable(sqlcustomers);

            cboCustomer.DisplayMember = "CustomerName";
            cboCustomer.ValueMember   = "CustomerNo";
            cboCustomer.DataSource = customers;
            // The long cast makes the boxed value equal the CustomerNo column values, which SQLite
            // integer columns yield as Int64. A boxed int would match no item.
            cboCustomer.SelectedValue = (long)CustomerNo;

        }

        /// <summary>
        /// Binds the query result straight to the grid as a DataTable, unlike FillGrid, which fills
        /// unbound cells.
        /// </summary>
        private void FillGridOld(int CustomerNo) {
            // The DataSource is cleared before Rows.Clear, because a grid still bound to a data
            // source does not allow its rows to be cleared.
            dgCustomers.DataSource = null;
            dgCustomers.Rows.Clear();
            string sqlStatement = "SELECT tblInvoice.InvoiceNo, "
                                +   "tblInvoice.InvoiceDate, "
                                +   "tblInvoice.InvoiceId, "
                                +   "tblInvoice.CustomerId, "
                                +   "(tblInvoice.TotalCostGST + tblInvoice.TotalCostNonGST + tblInvoice.TotalGST) AS TotalCost, "
                                +   "tblInvoicePayment.PaymentAmount, " 
                                +   "tblPayment.PaymentDate, "
                                +   "tblInvoice.DueDate, "
                                +   "(tblInvoice.AmountPaidNonGST + tblInvoice.AmountPaidGST) AS TotalPaid, "
                                +   "(TotalCost - TotalPaid) as Outstanding "
                                + "FROM tblInvoice LEFT JOIN " 
                                +        "(tblInvoicePayment LEFT JOIN tblPayment ON tblInvoicePayment.PaymentNo = tblPayment.PaymentNo) "
                                +        "ON tblInvoice.InvoiceId = tblInvoicePayment.InvoiceNo "
                                + "WHERE tblInvoice.CustomerId = " + CustomerNo;

            switch (VALDERO.General.VALDEROLibrary.StringNullVal(cboStatus.SelectedItem))
            {
                case "Unpaid":
                    sqlStatement += " AND InvoiceStatus = 'Unpaid' ";
                    break;
                case "Paid":
                    sqlStatement += " AND InvoiceStatus = 'Paid' ";
                    break;
                case "All":
                case "":
                    sqlStatement += " ";
                    break;
            }

            DataTable dtInvDetResult = new DataTable();

            myDatabase = VALDERO.General.VALDEROLibrary.dataBase();

            dtInvDetResult = myDatabase.VALDERODataTable(sqlStatement);

            // This sets the grid to 10 columns, so the designer's eleventh column, IDTotalPaid, is
            // dropped before the columns are remapped to query fields.
            dgCustomers.ColumnCount = 10;

            dgCustomers.Columns[0].HeaderText = "Invoice No";
            dgCustomers.Columns[0].DataPropertyName = "InvoiceNo";
            dgCustomers.Columns[0].Visible = true;
            dgCustomers.Columns[0].Width = 60;

            dgCustomers.Columns[1].DataPropertyName = "InvoiceId"    ;
            dgCustomers.Columns[1].Visible = false;

            dgCustomers.Columns[2].DataPropertyName = "CustomerId"   ;
            dgCustomers.Columns[2].Visible = false;

            dgCustomers.Columns[3].HeaderText = "Invoice Date";
            dgCustomers.Columns[3].DataPropertyName = "InvoiceDate";
            dgCustomers.Columns[3].Visible = true;
            dgCustomers.Columns[3].Width = 80;

            dgCustomers.Columns[4].HeaderText = "Amount";
            dgCustomers.Columns[4].DataPropertyName = "TotalCost";
            dgCustomers.Columns[4].DefaultCellStyle.Format = "c";
            dgCustomers.Columns[4].Visible = true;
            dgCustomers.Columns[4].Width = 100;

            dgCustomers.Columns[5].HeaderText = "Amount Paid";
            dgCustomers.Columns[5].DataPropertyName = "PaymentAmount"   ;
            dgCustomers.Columns[5].DefaultCellStyle.Format = "c";
            dgCustomers.Columns[5].Visible = true;
            dgCustomers.Columns[5].Width = 100;

            dgCustomers.Columns[6].HeaderText = "Date Paid";
            dgCustomers.Columns[6].DataPropertyName = "PaymentDate";
            dgCustomers.Columns[6].DefaultCellStyle.Format = "dd/MM/yyyy";
            dgCustomers.Columns[6].Visible = true;
            dgCustomers.Columns[6].Width = 100;

            dgCustomers.Columns[7].HeaderText = "Outstanding";
            dgCustomers.Columns[7].DataPropertyName = "Outstanding"  ;
            dgCustomers.Columns[7].DefaultCellStyle.Format = "c";
            dgCustomers.Columns[7].Visible = true;
            dgCustomers.Columns[7].Width = 100;

            dgCustomers.Columns[8].HeaderText = "Due Date";
            dgCustomers.Columns[8].DataPropertyName = "DueDate"      ;
            dgCustomers.Columns[8].Visible = true;
            dgCustomers.Columns[8].Width = 80;

            dgCustomers.Columns[8].DataPropertyName = "PaymentAmount";
            dgCustomers.Columns[8].Visible = false;

            dgCustomers.Columns[9].DataPropertyName = "TotalPaid"     ;
            dgCustomers.Columns[9].Visible = false;



            dgCustomers.DataSource = dtInvDetResult;

        }

        /// <summary>
        /// The LEFT JOIN gives one row per payment on each invoice, and one row with NULL payment
        /// fields for an invoice without payments. Status "Paid" or "Unpaid" adds an InvoiceStatus
        /// filter, while "All", an empty selection or any other text adds none.
        /// </summary>
        private void FillGrid(int CustomerNo) {
            
            // Only unbound rows exist here, since FillGrid never sets a DataSource, so clearing
            // them is enough to drop the previous result.
            dgCustomers.Rows.Clear();
            
            string sqlStatement = "SELECT tblInvoice.InvoiceNo, "
                                + "tblInvoice.InvoiceDate, "
                                + "tblInvoice.InvoiceId, "
                                + "tblInvoice.CustomerId, "
                                + "(tblInvoice.TotalCostGST + tblInvoice.TotalCostNonGST + tblInvoice.TotalGST) AS TotalCost, "
                                + "tblInvoicePayment.PaymentAmount, "
                                + "tblPayment.PaymentDate, "
                                + "tblInvoice.DueDate, "
                                + "(tblInvoice.AmountPaidNonGST + tblInvoice.AmountPaidGST) AS TotalPaid, "
                                + "((tblInvoice.TotalCostGST + tblInvoice.TotalCostNonGST + tblInvoice.TotalGST) "
                                + " - tblInvoice.AmountPaidNonGST + tblInvoice.AmountPaidGST) as Outstanding "
                                + "FROM tblInvoice LEFT JOIN "
                                +        "(tblInvoicePayment LEFT JOIN tblPayment ON tblInvoicePayment.PaymentNo = tblPayment.PaymentNo) "
                                +        "ON tblInvoice.InvoiceId = tblInvoicePayment.InvoiceNo "
                                + "WHERE tblInvoice.CustomerId = " + CustomerNo;

            switch (VALDERO.General.VALDEROLibrary.StringNullVal(cboStatus.SelectedItem))
            {
                case "Unpaid":
                    sqlStatement += " AND InvoiceStatus = 'Unpaid' ";
                    break;
                case "Paid":
                    sqlStatement += " AND InvoiceStatus = 'Paid' ";
                    break;
                case "All":
                case "":
                    sqlStatement += " ";
                    break;
            }

            DataTable dtInvDetResult = new DataTable();

            myDatabase = VALDERO.General.VALDEROLibrary.dataBase();

            dtInvDetResult = myDatabase.VALDERODataTable(sqlStatement);

            // lPrevInvoiceId starts at -1 so the first row starts a new running total.
            long lInvoiceId, lInvoiceNo, lCustomerId, lPrevInvoiceId = -1;
            decimal decTotalCost, decTotalAmountPaid = 0;
            decimal decAmountPaid, decOutstanding;
            string strDatePaid;
            DateTime dtDueDate, dtInvoiceDate;

            // Each result row becomes one grid row. Values are converted with the library's
            // null-tolerant helpers before the cells are written as formatted strings.
            foreach (DataRow row in dtInvDetResult.Rows)
            {
                int nRow = dgCustomers.Rows.Add();

                lInvoiceId = VALDERO.General.VALDEROLibrary.intNullVal(row["InvoiceId"]);
                lCustomerId = VALDERO.General.VALDEROLibrary.intNullVal(row["CustomerId"]);
                lInvoiceNo = VALDERO.General.VALDEROLibrary.intNullVal(row["InvoiceNo"]);
                decTotalCost = VALDERO.General.VALDEROLibrary.decNullVal(row["TotalCost"]);
                decAmountPaid = VALDERO.General.VALDEROLibrary.decNullVal(row["PaymentAmount"]);
                strDatePaid = VALDERO.General.VALDEROLibrary.StringNullVal(row["PaymentDate"].ToString());
                decOutstanding = VALDERO.General.VALDEROLibrary.decNullVal(row["Outstanding"]);
                dtDueDate = VALDERO.General.VALDEROLibrary.dateTransactionDate(row["DueDate"].ToString());
                dtInvoiceDate = VALDERO.General.VALDEROLibrary.dateTransactionDate(row["InvoiceDate"].ToString());
                decimal decTotalPaid = VALDERO.General.VALDEROLibrary.decNullVal(row["TotalPaid"]);


                dgCustomers.Rows[nRow].Cells[INVOICENO].Value = lInvoiceNo;
                dgCustomers.Rows[nRow].Cells[INVOICEID].Value = lInvoiceId;
                dgCustomers.Rows[nRow].Cells[CUSTOMERID].Value = lCustomerId;

                // Keeps a running paid total per invoice across consecutive rows with the same
                // InvoiceId. The query has no ORDER BY, so this relies on an invoice's payment
                // rows arriving next to each other. Example: an invoice totalling 100 with
                // payments of 30 and 50 gives running totals of 30 and then 80.
                if (lPrevInvoiceId == lInvoiceId)
                {
                    decTotalAmountPaid = decTotalAmountPaid + decAmountPaid;
                }
                else
                {
                    lPrevInvoiceId = lInvoiceId;
                    decTotalAmountPaid = decAmountPaid;
                }

                dgCustomers.Rows[nRow].Cells[INVOICEDATE].Value = dtInvoiceDate.ToString("dd/MM/yyyy");
                dgCustomers.Rows[nRow].Cells[DATEPAID].Value = strDatePaid;
                dgCustomers.Rows[nRow].Cells[AMOUNT].Value = decTotalCost.ToString("c");

                dgCustomers.Rows[nRow].Cells[AMOUNTPAID].Value = decAmountPaid.ToString("c");
                // Outstanding is computed here from the running total, not taken from the query's
                // Outstanding column. In the example above the two rows show 70 and 20, the
                // balance after each payment.
                dgCustomers.Rows[nRow].Cells[OUTSTANDING].Value = (decTotalCost - decTotalAmountPaid).ToString("c");
                dgCustomers.Rows[nRow].Cells[DUEDATE].Value = dtDueDate.ToString("dd/MM/yyyy");
            }

        }

        /// <summary>
        /// Opens the selected row's invoice modally by its hidden InvoiceId. It does nothing when
        /// no row is current.
        /// </summary>
        private void dgCustomers_DoubleClick(object sender, EventArgs e) {
            
            if (dgCustomers.CurrentRow == null)
            {
                return;
            }

            int intCurrentRow = dgCustomers.CurrentRow.Index;

            // INVOICEID is the hidden InvoiceId column. The invoice form is opened by that id, not
            // by the invoice number shown.
            frmInvoice myFrmInvoice = new frmInvoice(VALDERO.General.VALDEROLibrary.toLong(VALDERO.General.VALDEROLibrary.StringNullVal(dgCustomers.Rows[intCurrentRow].Cells[INVOICEID].Value)) , false);

            myFrmInvoice.InvoiceChanged += new EventHandler(InvoiceChanged);
            myFrmInvoice.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once the dialog returns.
            myFrmInvoice.Dispose();
        }

        /// <summary>
        /// Raised by the opened invoice form. It reloads the grid so edited amounts and status
        /// show.
        /// </summary>
        private void InvoiceChanged(object sender, EventArgs e) {
            FillGrid(intCustomerNo);
        }

        /// <summary>
        /// Reloads with the new status filter for the current intCustomerNo.
        /// </summary>
        private void cboStatus_SelectedIndexChanged(object sender, EventArgs e) {
            FillGrid(intCustomerNo);
        }

        /// <summary>
        /// Stores the newly selected customer and reloads its invoices.
        /// </summary>
        private void cboCustomer_SelectedIndexChanged(object sender, EventArgs e) {

            intCustomerNo = VALDERO.General.VALDEROLibrary.intNullVal(cboCustomer.SelectedValue);

            // A value that converts to 0, such as no selection during binding, skips the refresh.
            // intCustomerNo still keeps the 0.
            if (intCustomerNo == 0)
            {
                return;
            }

            FillGrid(intCustomerNo);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            // components is disposed only on an explicit Dispose, not on finalization.
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCustomerInvoiceDetails));
            this.cboCustomer = new System.Windows.Forms.ComboBox();
            this.lblCustomer = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dgCustomers = new VALDERO.VALDERODataGridView();
            this.IDInvoiceNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDInvoiceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDCustomerId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDInvoiceDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDAmountPaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDDatePaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDOutstanding = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDDueDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDPaymentAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IDTotalPaid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomers)).BeginInit();
            this.SuspendLayout();
            // 
            // cboCustomer
            // 
            this.cboCustomer.FormattingEnabled = true;
            this.cboCustomer.Location = new System.Drawing.Point(103, 21);
            this.cboCustomer.Name = "cboCustomer";
            this.cboCustomer.Size = new System.Drawing.Size(161, 21);
            this.cboCustomer.TabIndex = 0;
            this.cboCustomer.SelectedIndexChanged += new System.EventHandler(this.cboCustomer_SelectedIndexChanged);
            // 
            // lblCustomer
            // 
            this.lblCustomer.AutoSize = true;
            this.lblCustomer.Location = new System.Drawing.Point(15, 24);
            this.lblCustomer.Name = "lblCustomer";
            this.lblCustomer.Size = new System.Drawing.Size(82, 13);
            this.lblCustomer.TabIndex = 1;
            this.lblCustomer.Text = "Customer Name";
            // 
            // cboStatus
            // 
            this.cboStatus.FormattingEnabled = true;
            this.cboStatus.Items.AddRange(new object[] {
            "All",
            "Paid",
            "Unpaid"});
            this.cboStatus.Location = new System.Drawing.Point(103, 58);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Size = new System.Drawing.Size(101, 21);
            this.cboStatus.TabIndex = 2;
            this.cboStatus.SelectedIndexChanged += new System.EventHandler(this.cboStatus_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(19, 61);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(75, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Invoice Status";
            // 
            // dgCustomers
            // 
            this.dgCustomers.AllowUserToAddRows = false;
            this.dgCustomers.AllowUserToDeleteRows = false;
            this.dgCustomers.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCustomers.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IDInvoiceNo,
            this.IDInvoiceId,
            this.IDCustomerId,
            this.IDInvoiceDate,
            this.IDAmount,
            this.IDAmountPaid,
            this.IDDatePaid,
            this.IDOutstanding,
            this.IDDueDate,
            this.IDPaymentAmount,
            this.IDTotalPaid});
            this.dgCustomers.Location = new System.Drawing.Point(0, 85);
            this.dgCustomers.Name = "dgCustomers";
            this.dgCustomers.ReadOnly = true;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.dgCustomers.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgCustomers.Size = new System.Drawing.Size(744, 310);
            this.dgCustomers.TabIndex = 4;
            this.dgCustomers.DoubleClick += new System.EventHandler(this.dgCustomers_DoubleClick);
            // 
            // IDInvoiceNo
            // 
            this.IDInvoiceNo.HeaderText = "Invoice No";
            this.IDInvoiceNo.Name = "IDInvoiceNo";
            this.IDInvoiceNo.ReadOnly = true;
            // 
            // IDInvoiceId
            // 
            this.IDInvoiceId.HeaderText = "Invoice Id";
            this.IDInvoiceId.Name = "IDInvoiceId";
            this.IDInvoiceId.ReadOnly = true;
            this.IDInvoiceId.Visible = false;
            // 
            // IDCustomerId
            // 
            this.IDCustomerId.HeaderText = "CustomerId";
            this.IDCustomerId.Name = "IDCustomerId";
            this.IDCustomerId.ReadOnly = true;
            this.IDCustomerId.Visible = false;
            // 
            // IDInvoiceDate
            // 
            this.IDInvoiceDate.HeaderText = "Invoice Date";
            this.IDInvoiceDate.Name = "IDInvoiceDate";
            this.IDInvoiceDate.ReadOnly = true;
            // 
            // IDAmount
            // 
            this.IDAmount.HeaderText = "Amount";
            this.IDAmount.Name = "IDAmount";
            this.IDAmount.ReadOnly = true;
            // 
            // IDAmountPaid
            // 
            this.IDAmountPaid.HeaderText = "Amount Paid";
            this.IDAmountPaid.Name = "IDAmountPaid";
            this.IDAmountPaid.ReadOnly = true;
            // 
            // IDDatePaid
            // 
            this.IDDatePaid.HeaderText = "Date Paid";
            this.IDDatePaid.Name = "IDDatePaid";
            this.IDDatePaid.ReadOnly = true;
            // 
            // IDOutstanding
            // 
            this.IDOutstanding.HeaderText = "Outstanding";
            this.IDOutstanding.Name = "IDOutstanding";
            this.IDOutstanding.ReadOnly = true;
            // 
            // IDDueDate
            // 
            this.IDDueDate.HeaderText = "Due Date";
            this.IDDueDate.Name = "IDDueDate";
            this.IDDueDate.ReadOnly = true;
            // 
            // IDPaymentAmount
            // 
            this.IDPaymentAmount.HeaderText = "Payment Amount";
            this.IDPaymentAmount.Name = "IDPaymentAmount";
            this.IDPaymentAmount.ReadOnly = true;
            this.IDPaymentAmount.Visible = false;
            // 
            // IDTotalPaid
            // 
            this.IDTotalPaid.HeaderText = "Total Paid";
            this.IDTotalPaid.Name = "IDTotalPaid";
            this.IDTotalPaid.ReadOnly = true;
            this.IDTotalPaid.Visible = false;
            // 
            // frmCustomerInvoiceDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 443);
            this.Controls.Add(this.dgCustomers);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.lblCustomer);
            this.Controls.Add(this.cboCustomer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCustomerInvoiceDetails";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customer Invoice Details";
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomers)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
    }
}
