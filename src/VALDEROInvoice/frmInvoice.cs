/*
 * Runs a Windows Forms screen that creates, edits, deletes and prints one customer invoice, with
 * header fields (customer, number, date, terms, discount percent) above a grid of line items. Each
 * grid row is paired with an InvoiceLine in myInvoice.InvoiceLines through the LineNo held in a
 * hidden column. RowEnter makes that line current in myInvoiceLine, validateCell copies each
 * edited cell into it, UpdateLineItem merges it back into the list, and saveInvoice checks the
 * header, copies it into myInvoice and saves. The flags Initialising, LoadRow and DeleteRow make
 * the grid and combo handlers return early while the code itself changes values. InvoiceChanged
 * tells listeners after a save or delete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using VALDERO.General;
using VALDERO.BusinessObjects;
using VALDERO.DataObjects;
using System.Data;
namespace VALDERO.VALDEROInvoice {
	/// <summary>
	/// Form for entering customer Invoice details.
	/// </summary>
	public class frmInvoice : System.Windows.Forms.Form {
		/// <summary>
		/// Column indexes into dgInvoiceItems, in the order InitializeComponent adds the grid's
		/// columns: hidden ID and Line No, then Option, Qty, Description, GST, the discount check
		/// box, Unit Price, and the read-only Total ex GST, Discount, Total less Discount, GST and
		/// Total columns. If the designer changes the column order, these must change with it.
		/// </summary>
		private const int LINENOID = 0;
		private const int LINENO = 1;
		private const int OPTION = 2;
		private const int QTY = 3;
		private const int DESCRIPTION = 4;
		private const int GSTFLAG = 5;
		private const int DISCOUNTFLAG = 6;
		private const int UNITPRICE = 7;
		private const int NETPRICE = 8;
		private const int DISCOUNT = 9;
		private const int DISCOUNTAMOUNT = 10;
		private const int GST = 11;
		private const int TOTALPRICE = 12;
		private System.Data.DataTable dt = new System.Data.DataTable();
		/// <summary>
		/// Set while the Escape and Delete keys reset or remove a row, so CellValidating and
		/// txtDiscount_TextChanged skip their work during the change.
		/// </summary>
		private bool DeleteRow = false;
		/// <summary>
		/// Set by fillDataGrid while it writes cells, so RowEnter and CellValidating do not treat
		/// loaded values as user edits.
		/// </summary>
		private bool LoadRow = false;
		/// <summary>
		/// Set once the invoice has been deleted, so FormClosing does not offer to save it.
		/// </summary>
		private bool Deleted = false;
		/// <summary>
		/// True during construction and during the btnNew_Click reset. While it is set, the
		/// customer combo, RowEnter, CellValidating and the discount box handlers return at once,
		/// so filling controls does not trigger address lookups or line creation.
		/// </summary>
		private bool Initialising = true;
		/// <summary>
		/// OptionType holds the current row's line type, set on entering the row and by
		/// cb_SelectedIndexChanged. Choosing the same type again is ignored, so the Qty cell is
		/// not reset and the tabs are not sent twice.
		/// </summary>
		private string OptionType = "Line";
		private string OldOptionType = "Line";
		/// <summary>
		/// False when the form opens in a locked mode. After a successful save, btnSave_Click then
		/// closes the form.
		/// </summary>
		private bool blnAllowEditing = true;
		private Invoice myInvoice;
		/// <summary>
		/// Line for the current grid row, set by RowEnter and MouseUp through getInvoiceLine. It is
		/// null until a row has been entered, and the key handler, validateCell, UpdateLineItem and
		/// saveInvoice all dereference it.
		/// </summary>
		private InvoiceLine myInvoiceLine;
		/// <summary>
		/// Customer number returned by frmCustomerList and passed to initCustomerCombo.
		/// </summary>
		private int SelectedCustomerNo;
		private System.Windows.Forms.ComboBox cboCustomers;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSelect;
		private System.Windows.Forms.TextBox txtInvoiceNo;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtDate;
		private System.Windows.Forms.Label lblDate;
		private System.Windows.Forms.TextBox txtAddress;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboTerms;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtTotalEx;
		private System.Windows.Forms.TextBox txtGrandTotal;
		private System.Windows.Forms.TextBox txtTotalGST;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnExit;

		//==========================================
        //Initialization
        //==========================================

		public frmInvoice() {
			// Constructor for a new invoice. Initialising is raised before InitializeComponent so
			// that events fired while the combos and text boxes are filled are ignored.
			Initialising = true;
			InitializeComponent();
			// Fill customer combo first time.
			initCustomerCombo(-1);

			// Create new Invoice.
			myInvoice = new Invoice();
			// Fires txtDiscount_TextChanged, which returns because Initialising is still true.
			txtDiscount.Text = "0";
			// Load last Invoice number.
			txtInvoiceNo.Text = myInvoice.InvoiceNo.ToString();
			// Held as dd/MM/yyyy text. saveInvoice validates it, normalises it with ConvertDate
			// and parses it back into a date.
			txtDate.Text = System.DateTime.Today.ToString("dd/MM/yyyy");

			// Fill terms combo first time.
			initTermsCombo(-1);
			cboCustomers.Focus();
			// From here on, picking a customer fills the address and terms and opens the first
			// grid row.
			Initialising = false;
            this.lblPaidMessage.Visible = false;
		}

		/// <summary>
		/// Constructor for a new invoice whose customer is fixed. It repeats the default setup and
		/// then selects and locks that customer.
		/// </summary>
		public frmInvoice(long CustomerId) {
			Initialising = true;
			InitializeComponent();
			// Fill customer combo first time.
			initCustomerCombo(-1);

			// Create new Invoice.
			myInvoice = new Invoice();
			txtDiscount.Text = "0";
			// Load last Invoice number.
			txtInvoiceNo.Text = myInvoice.InvoiceNo.ToString();
			txtDate.Text = System.DateTime.Today.ToString("dd/MM/yyyy");

			// Fill terms combo first time.
			initTermsCombo(-1);
			cboCustomers.Focus();
			Initialising = false;
			this.lblPaidMessage.Visible = false;
			//Select the Customer based on the CustomerId that was sent in
			Customer objCust = new Customer(CustomerId);
			// The match is by exact CustomerName. Initialising is already false, so this selection
			// runs cboCustomers_SelectedIndexChanged, which fills the address and terms and adds
			// the first grid row.
			cboCustomers.SelectedIndex = cboCustomers.FindStringExact(objCust.CustomerName);
			// The combo and the Select button stay locked until btnNew_Click enables them again.
			cboCustomers.Enabled = false;
			btnSelect.Enabled = false;
		}

		//Constructor for amending an existing Invoice
		//	The parameter is passed in as AllowFullEditing and allows to prevent an invoice with related receipts from being edited
		public frmInvoice(long InvoiceId,bool AllowFullEditing) {
			// Constructor for an existing invoice. AllowFullEditing picks one of three control
			// states, described below.
			Initialising = true;
			InitializeComponent();

			// Loaded first so that InvoicePaid can read AmountPaid before the control states are
			// chosen.
			myInvoice = new Invoice(InvoiceId);

            // With AllowFullEditing false, a paid invoice opens read-only: header, grid, New,
            // Delete and Save are disabled and the paid message is shown, while an unpaid invoice
            // stays fully editable. With AllowFullEditing true, only the date, the grid and Save
            // stay usable, and blnAllowEditing false makes Save close the form.
            if (!AllowFullEditing) 
            {
                if (InvoicePaid())
                {
                    blnAllowEditing = false;
                    //Disable some of the controls
                    this.txtAddress.Enabled = false;
                    this.txtDate.Enabled = false;
                    this.txtDiscount.Enabled = false;
                    this.txtInvoiceNo.Enabled = false;
                    this.cboCustomers.Enabled = false;
                    this.cboTerms.Enabled = false;
                    this.btnNew.Enabled = false;
                    this.btnDelete.Enabled = false;
                    this.btnSave.Enabled = false;
                    this.lblPaidMessage.Visible = true;
                    //disable the datagrid
                    this.dgInvoiceItems.Enabled = false;
                }
                else
                {
                    blnAllowEditing = true;                    
                }
            }
            else
            {
                // we have come from the AR screen and want to edit it regardless
                blnAllowEditing = false;
                //Disable block some of the controls...
                this.txtAddress.Enabled = false;
                this.txtDate.Enabled = true;
                this.txtDiscount.Enabled = false;
                this.txtInvoiceNo.Enabled = false;
                this.cboCustomers.Enabled = false;
                this.cboTerms.Enabled = false;
                this.btnNew.Enabled = false;
                this.btnDelete.Enabled = false;
                this.lblPaidMessage.Visible = false;
            }
            // The invoice is loaded again from the same id before its values are copied into the
            // controls.
            myInvoice = new Invoice(InvoiceId);
			// Fill customer combo first time.
			initCustomerCombo(-1);

			// Adds only non-empty parts, each followed by CRLF except State, then a space and the
			// postcode. Example: "1 Main St", empty, "Town", "ST" and postcode 1234 give "1 Main
			// St\r\nTown\r\nST 1234".
			string address = "";
			if (VALDEROLibrary.StringNullVal(myInvoice.AddressLine1) != "") address += myInvoice.AddressLine1 + "\r\n";
			if (VALDEROLibrary.StringNullVal(myInvoice.AddressLine2) != "") address += myInvoice.AddressLine2 + "\r\n";
			if (VALDEROLibrary.StringNullVal(myInvoice.Suburb) != "") address += myInvoice.Suburb + "\r\n";
			if (VALDEROLibrary.StringNullVal(myInvoice.State) != "") address += myInvoice.State;

			address += " " + myInvoice.PostCode;
			txtAddress.Text = address;
			txtDate.Text = myInvoice.InvoiceDate.ToString("dd/MM/yyyy");
			txtDiscount.Text = myInvoice.Discount.ToString();
			txtInvoiceNo.Text = myInvoice.InvoiceNo.ToString();
			Customer objCust = new Customer(myInvoice.CustomerId);
			// Initialising is still true, so this selection does not overwrite the stored invoice
			// address or terms with the customer's, and it adds no blank row.
			cboCustomers.SelectedIndex = cboCustomers.FindStringExact(objCust.CustomerName);
			// Rows come from the saved lines. Terms are set afterwards from the invoice itself,
			// and totals are summed from the filled grid.
			fillDataGrid();

			// Fill terms combo first time.
			initTermsCombo(myInvoice.Terms);
			displayTotals();
			Initialising = false;
		}


		/// <summary>
		/// Raised after a save, a delete, or a Yes answer to the save prompt on closing, so that
		/// listeners can refresh. Every call shown passes null as the event args.
		/// </summary>
		public event EventHandler InvoiceChanged;

		protected virtual void OnInvoiceChanged(System.EventArgs e)
		{
			if (InvoiceChanged != null)
			{
				InvoiceChanged(this, e);
			}
		}


		//==========================================
        // Invoice Paid
        //==========================================
        private bool InvoicePaid()
        {
            // Any positive AmountPaid counts as paid. Zero or a negative amount counts as unpaid.
            if (myInvoice.AmountPaid > 0)
                return true;
            return false;
        }


        //==========================================
		// Terms
        //==========================================

		private void initTermsCombo(int TermId) 
		{
			// Initialise combobox
			AFIdbase Db = VALDEROLibrary.dataBase();
			DataTable dt = new DataTable();
			// Ordered by ID. The combo shows Description and uses ID as its value, which
			// saveInvoice stores in myInvoice.Terms.
			string sql = "SELECT Description, ID  FROM tblTerms ORDER BY ID ASC";
			dt = Db.VALDERODataTable(sql);

			cboTerms.DataSource = dt;
			cboTerms.DisplayMember = "Description";    //TermsDescription from tblTerms
			cboTerms.ValueMember = "ID";        //TermsId from tblTerms
			// Set selected value if adding a new user, -1 = no selection
			cboTerms.SelectedValue = (long)TermId;
			return;
		}


		private void initCustomerCombo(int CustomerNo) 
		{
			// Initialise Customer combo
			AFIdbase Db = VALDEROLibrary.dataBase();
			DataTable dt = new DataTable();
			// Only customers of the active company are listed, sorted by name. The combo shows the
			// name and uses CustomerNo as its value.
			long ActiveCompanyId = AFIcontrol.Instance.ActiveCompanyId;
			string sql = "SELECT CustomerName, CustomerNo  FROM tblCustomers WHERE CompanyId = " + ActiveCompanyId + " ORDER BY CustomerName ASC";
			dt = Db.VALDERODataTable(sql);

			cboCustomers.DataSource = dt;
			cboCustomers.DisplayMember = "CustomerName";    //CustomerName from tblCustomers
			cboCustomers.ValueMember = "CustomerNo";   //CustomerNo from tblCustomers
			// Set selected value if adding a new Invoice
			// Set selected value if adding a new user, -1 = no selection
			cboCustomers.SelectedValue = (long)CustomerNo;
			return;
		}


		private void fillDataGrid()
		{
			// Rebuilds every row from myInvoice.InvoiceLines. LoadRow keeps RowEnter and
			// CellValidating from acting on the rows as they are written.
			LoadRow = true;
			dgInvoiceItems.Rows.Clear();
            int iRowNum;

            foreach (InvoiceLine mItem in myInvoice.InvoiceLines)
            {
                iRowNum = dgInvoiceItems.Rows.Add();
                dgInvoiceItems.Rows[iRowNum].Cells[LINENOID].Value = mItem.LineId;
                dgInvoiceItems.Rows[iRowNum].Cells[LINENO].Value = mItem.LineNo;
                dgInvoiceItems.Rows[iRowNum].Cells[OPTION].Value = mItem.LineType;
                dgInvoiceItems.Rows[iRowNum].Cells[QTY].Value = mItem.Qty;
                dgInvoiceItems.Rows[iRowNum].Cells[DESCRIPTION].Value = mItem.Description;
                dgInvoiceItems.Rows[iRowNum].Cells[OPTION].Value = mItem.LineType;  //Line, Service, Adjustment
                // A Service line's Qty cell becomes read-only and its text is drawn in the same
                // grey as its background. Adjustment lines are not greyed when they are loaded
                // here.
                if (mItem.LineType == "Service")
                {
                    //disable the quantity cell
                    dgInvoiceItems.Rows[iRowNum].Cells[QTY].ReadOnly = true;
                    dgInvoiceItems.Rows[iRowNum].Cells[QTY].Style.BackColor = System.Drawing.Color.LightGray;
                    dgInvoiceItems.Rows[iRowNum].Cells[QTY].Style.ForeColor = System.Drawing.Color.LightGray;
                }

                // The flag is written as "Yes" or "No" to match the items of the GST combo column.
                if (mItem.GSTFlag)
                {
                    dgInvoiceItems.Rows[iRowNum].Cells[GSTFLAG].Value = "Yes";
                }
                else dgInvoiceItems.Rows[iRowNum].Cells[GSTFLAG].Value = "No";
                dgInvoiceItems.Rows[iRowNum].Cells[DISCOUNTFLAG].Value = mItem.Discounted;
                dgInvoiceItems.Rows[iRowNum].Cells[DISCOUNT].Value = mItem.DiscountedAmount.ToString("###,###,##0.00");
                dgInvoiceItems.Rows[iRowNum].Cells[UNITPRICE].Value = mItem.UnitPrice.ToString("###,###,##0.00");
                dgInvoiceItems.Rows[iRowNum].Cells[NETPRICE].Value = mItem.NetPrice.ToString("###,###,##0.00");
                // Net price less the discount amount. Example: NetPrice 100.00 and
                // DiscountedAmount 10.00 show 90.00, and displayTotals sums this column into
                // txtTotalEx.
                dgInvoiceItems.Rows[iRowNum].Cells[DISCOUNTAMOUNT].Value = (mItem.NetPrice - mItem.DiscountedAmount).ToString("###,###,##0.00");
                dgInvoiceItems.Rows[iRowNum].Cells[GST].Value = mItem.GST.ToString("###,###,##0.00");
                dgInvoiceItems.Rows[iRowNum].Cells[TOTALPRICE].Value = mItem.TotalPrice.ToString("###,###,##0.00");

			}
			LoadRow = false;
		}
		/// <summary>
		/// Adds one row and writes the Option and GST defaults to row 0. It is called only from
		/// cboCustomers_SelectedIndexChanged, when the grid has no current row.
		/// </summary>
		private void AddNewInvoiceItems()
		{

			int iRowNum;
			iRowNum = dgInvoiceItems.Rows.Add();
            dgInvoiceItems.Rows[0].Cells[OPTION].Value = "Line";
            dgInvoiceItems.Rows[0].Cells[GSTFLAG].Value = "Yes";
		}
		
		//Save Action
		private void btnSave_Click(object sender, System.EventArgs e) {
			Cursor.Current = Cursors.WaitCursor;
			
			// An empty grid has nothing to save. Otherwise the current row is merged first, and
			// saveInvoice merges it again once the row passes validation.
			if (dgInvoiceItems.Rows.Count == 0) 
			{
				MessageBox.Show("Nothing to save.");
				cboCustomers.Focus();
				return;
			}


			UpdateLineItem();

			if (!saveInvoice()) return;
			OnInvoiceChanged(null);
			//put focus back on grid
			dgInvoiceItems.CurrentCell.Selected = true;
			dgInvoiceItems.BeginEdit(true);
			Cursor.Current = Cursors.Default;
			if (blnAllowEditing == false)
			{
				this.Close();
			}
		}

		private void frmInvoice_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Puts the application's toolstrip back in its "active" state through AFIcontrol once
			// the form has closed.
			AFIcontrol.Instance.ToolstripSet("active");
		}

		private void btnExit_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		//Select button calls the Customer Selection form
		private void btnSelect_Click(object sender, System.EventArgs e) {
			// Shows the customer list modally in "Select" mode. The chosen customer is read from
			// its CustomerNo property after it closes, and the subscribed CustomerSelected handler
			// is empty.
			using (frmCustomerList frm = new frmCustomerList("Select")) {
				frm.CustomerSelected+=new EventHandler(CustomerSelected);
				frm.ShowDialog(this);
				// Closed without a choice, the customer already chosen stays.
				if (frm.CustomerNo == 0) return;
				SelectedCustomerNo = frm.CustomerNo;
			}
			// Fill customer combo first time.
			initCustomerCombo(SelectedCustomerNo);
		
		}

		private void CustomerSelected(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Runs on each customer change after initialisation. It fills the address the same way the
		/// edit constructor does, takes the customer's default terms and, if the grid has no
		/// current row, adds the first row and opens its Option cell for editing.
		/// </summary>
		private void cboCustomers_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (Initialising) return;
			int CustomerNo;
			CustomerNo = int.Parse(cboCustomers.SelectedValue.ToString());
			string address = "";
			Customer Cust = new Customer(CustomerNo);
			if (VALDEROLibrary.StringNullVal(Cust.AddressLine1) != "") address += Cust.AddressLine1 + "\r\n";
			if (VALDEROLibrary.StringNullVal(Cust.AddressLine2) != "") address += Cust.AddressLine2 + "\r\n";
			if (VALDEROLibrary.StringNullVal(Cust.Suburb) != "") address += Cust.Suburb + "\r\n";
			if (VALDEROLibrary.StringNullVal(Cust.State) != "") address += Cust.State;

			address += " " + Cust.PostCode;
			txtAddress.Text = address;
			cboTerms.SelectedValue = (long)Cust.Terms;
			// Only the first row is created here. Later rows are added by the Down key on the last
			// row.
			if (dgInvoiceItems.CurrentRow == null) {
				try {
					AddNewInvoiceItems();
					dgInvoiceItems.Rows[0].Cells[OPTION].Selected = true;
					dgInvoiceItems.BeginEdit(true);
				}
				catch (Exception ex) {
					MessageBox.Show(ex.Message);
				}

			}
		}

		/// <summary>
		/// Handles four keys. Down commits the row and may add a new one, Up commits the row,
		/// Escape drops a new unsaved row, and Delete removes a line after confirmation.
		/// </summary>
		private void dgInvoiceItems_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (e.KeyCode == Keys.Down) {
				// EndEdit commits the editor, so FormattedValue holds the typed text. The cell is
				// then validated again so that myInvoiceLine carries its value before the
				// completeness check.
				dgInvoiceItems.EndEdit();
				int iRow = dgInvoiceItems.CurrentRow.Index;
				int iCol = dgInvoiceItems.CurrentCell.ColumnIndex;
				string sCellValue = dgInvoiceItems.Rows[iRow].Cells[iCol].FormattedValue.StringNullVal();


				if (!validateCell(iCol,sCellValue)) {return;}
				//Code to prevent new line unless there is has been an entry for Qty and an entry for Unit Price

					if(!myInvoiceLine.LineComplete())
					{
						string strLineComplete = "The Invoice Line is incomplete, the following error(s) have been detected.";
						if(myInvoiceLine.UnitPrice<=0)
						{
							strLineComplete  += System.Environment.NewLine + " You must insert a unit price";
						}
					
						if(myInvoiceLine.Qty<=0)
						{
							strLineComplete  += System.Environment.NewLine + " You must insert a Quantity";
						}
						if(myInvoiceLine.Description=="")
						{
							strLineComplete  += System.Environment.NewLine + " You must insert a Line Description";
						}

						MessageBox.Show(strLineComplete, "Invoice Line Error", System.Windows.Forms.MessageBoxButtons.OK);
						return;
					}			

					UpdateLineItem();

				int iRows;
				iRows = dgInvoiceItems.RowCount;
				if (iRow == (iRows - 1)) { // last row
					iRow = dgInvoiceItems.Rows.Add();

					//Set defaults for the new row
					dgInvoiceItems.Rows[iRow].Cells[GSTFLAG].Value = "Yes";
                    dgInvoiceItems.Rows[iRow].Cells[OPTION].Value = "Line";
					dgInvoiceItems.Rows[iRow].Cells[LINENO].Value = getNextLineNo().ToString();
					// Making this cell current enters the new row, and RowEnter binds a new
					// InvoiceLine to that LineNo before the discount default below is applied.
					dgInvoiceItems.CurrentCell = dgInvoiceItems.Rows[iRow].Cells[OPTION];

					//Set Discounted amount
					if (txtDiscount.Text.intNullVal() > 0)
					{
						dgInvoiceItems.Rows[iRow].Cells[DISCOUNTFLAG].Value = true;
						myInvoiceLine.Discounted = true;
					}
				}

			}
			if (e.KeyCode == Keys.Up) {
				// Stop edit and update the line item.
				dgInvoiceItems.EndEdit();
				int iRow = dgInvoiceItems.CurrentRow.Index;
				// Up on the first row does nothing. On other rows the current line is merged
				// before the grid moves the focus.
				if (iRow == 0) return;
				UpdateLineItem();
			}


			if (e.KeyCode == Keys.Escape) {
				DeleteRow = true;
				DataGridViewRow mRow = dgInvoiceItems.CurrentRow;
				// Escape acts only on lines not yet saved. Row 0 is reset to defaults rather than
				// removed so that the grid always keeps one row, and any other row is removed.
				if ((!myInvoiceLine.NewRecord)) { DeleteRow = false; return; }
				if (mRow.Index == 0) {

					//set the default values
					dgInvoiceItems.CurrentCell = mRow.Cells[GSTFLAG];
					mRow.Cells[GSTFLAG].Value = "Yes";
					mRow.Cells[OPTION].Value = "Line";
					mRow.Cells[DESCRIPTION].Value = "";
					mRow.Cells[QTY].Value = "";
					mRow.Cells[UNITPRICE].Value = "";
					mRow.Cells[NETPRICE].Value = "";
					mRow.Cells[GST].Value = "";
					mRow.Cells[DISCOUNT].Value = "";
					mRow.Cells[DISCOUNTAMOUNT].Value = "";
					dgInvoiceItems.CurrentCell = mRow.Cells[OPTION];
				}
				else dgInvoiceItems.Rows.Remove(mRow);
				DeleteRow = false;

			}

			// After a Yes, the matching InvoiceLine is marked deleted through DeleteLineNo, the
			// only remaining row is cleared instead of removed, and the totals are summed again
			// from the grid.
			if (e.KeyCode == Keys.Delete) {
				DeleteRow = true;
				if (MessageBox.Show("Are you sure you wish to delete this line item?",
					"Delete Line Item", MessageBoxButtons.YesNo) == DialogResult.No) {
					DeleteRow = false;
					return;
				}
				DataGridViewRow mRow = dgInvoiceItems.CurrentRow;
				if (LineNoExists(myInvoiceLine.LineNo)) {
					DeleteLineNo();
				}
				if (dgInvoiceItems.RowCount == 1) {
					//set the default values
					dgInvoiceItems.CurrentCell = mRow.Cells[GSTFLAG];
					mRow.Cells[GSTFLAG].Value = "Yes";
					mRow.Cells[OPTION].Value = "Line";
					mRow.Cells[DESCRIPTION].Value = "";
					mRow.Cells[QTY].Value = "";
					mRow.Cells[UNITPRICE].Value = "";
					mRow.Cells[NETPRICE].Value = "";
					mRow.Cells[GST].Value = "";
					mRow.Cells[DISCOUNTAMOUNT].Value = "";
					mRow.Cells[TOTALPRICE].Value = "";
					dgInvoiceItems.CurrentCell = mRow.Cells[OPTION];
				}
				else dgInvoiceItems.Rows.Remove(mRow);
				displayTotals();
			}
			// Cleared after every key, including keys not handled above.
			DeleteRow = false;
		}
		/// <summary>
		/// Runs when an edited cell is left, unless a delete, load or initialisation is in
		/// progress. A failed check cancels the event and keeps focus in the cell.
		/// </summary>
		private void dgInvoiceItems_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
			int iCol = e.ColumnIndex;
			int iRow = e.RowIndex;
			string sCellValue = e.FormattedValue.ToString();
			if (DeleteRow == true) return;
			if (LoadRow == true) return;
			if (Initialising == true) return;
			if (!validateCell(iCol,sCellValue)) {e.Cancel = true; return;}
			
			// A line that is not discounted shows 0 in the Discount cell. A discounted line with
			// no amount yet takes the header percent, for example 2 × 50.00 at 10% gives 10.00.
			if (myInvoiceLine.Discounted == false)
			{
				dgInvoiceItems.Rows[iRow].Cells[DISCOUNT].Value = 0;
			}
			else 
			{
				if ( myInvoiceLine.DiscountedAmount == 0)
				{
					//no value entered so use default from Invoice
					string DiscountText = txtDiscount.Text;
					// An empty header discount counts as 0%.
					if (DiscountText == "") DiscountText = "0";
					decimal Discount = Convert.ToDecimal(DiscountText);
					myInvoiceLine.DiscountedAmount = (myInvoiceLine.UnitPrice * myInvoiceLine.Qty) * (Discount/100); 
				}
				else 
				{
					//value entered so ok to set label
					dgInvoiceItems.Rows[iRow].Cells[DISCOUNT].Value = myInvoiceLine.DiscountedAmount.ToString("###,###,##0.00");
				}
			}

			// When the line is complete, every computed cell is refreshed from the InvoiceLine's
			// NetPrice, GST and TotalPrice, and the header totals are recalculated.
			if (myInvoiceLine.LineComplete()) {
				dgInvoiceItems.Rows[iRow].Cells[NETPRICE].Value =
					myInvoiceLine.NetPrice.ToString("###,###,##0.00");
				dgInvoiceItems.Rows[iRow].Cells[DISCOUNTAMOUNT].Value =
					(myInvoiceLine.NetPrice - myInvoiceLine.DiscountedAmount).ToString("###,###,##0.00");
				dgInvoiceItems.Rows[iRow].Cells[GST].Value =
					myInvoiceLine.GST.ToString("###,###,##0.00");
				dgInvoiceItems.Rows[iRow].Cells[DISCOUNT].Value =
					myInvoiceLine.DiscountedAmount.ToString("###,###,##0.00");
				dgInvoiceItems.Rows[iRow].Cells[TOTALPRICE].Value =
					myInvoiceLine.TotalPrice.ToString("###,###,##0.00");

				displayTotals();
			}
		}

        //==========================================
        // Line handling
        //==========================================

        //used in Adding a new line, Line No automatically populated
		private long getNextLineNo() 
		{
			// Highest LineNo in the invoice's lines plus one. An empty list gives 1.
			long LineNo = 0;
			foreach (InvoiceLine mItem in myInvoice.InvoiceLines) {
				if (mItem.LineNo > LineNo) {
					LineNo = mItem.LineNo;
				}
			}
			return LineNo + 1;
		}

		private bool LineNoExists(long LineNo) {
			foreach (InvoiceLine mItem in myInvoice.InvoiceLines) {
				if (mItem.LineNo == LineNo) {
					return true;
				}
			}
			return false;
		}
		private void DeleteLineNo() {
			// Calls Delete on each line whose LineNo equals the current line's.
			foreach (InvoiceLine mItem in myInvoice.InvoiceLines) {
				if (mItem.LineNo == myInvoiceLine.LineNo) {
					mItem.Delete();
				}
			}
		}

		//used to update an existing line item or add it to the invoice
		private void UpdateLineItem() {
			// Copies the current line's fields onto every list entry with the same LineNo. If no
			// entry matches, it stamps the line with myInvoice.InvoiceId and appends it.
			bool blnLineNoExists = false;
			foreach (InvoiceLine mItem in myInvoice.InvoiceLines) {
				if (mItem.LineNo == myInvoiceLine.LineNo) {
					blnLineNoExists = true;
					mItem.InvoiceNo = myInvoiceLine.InvoiceNo;
					mItem.GSTFlag = myInvoiceLine.GSTFlag;
					mItem.UnitPrice = myInvoiceLine.UnitPrice;
					mItem.Qty = myInvoiceLine.Qty;
					mItem.Description = myInvoiceLine.Description;
					mItem.Discounted = myInvoiceLine.Discounted;
					mItem.DiscountedAmount = myInvoiceLine.DiscountedAmount;
				}
			}
			if (!blnLineNoExists) {
				myInvoiceLine.InvoiceNo = myInvoice.InvoiceId;
				myInvoice.InvoiceLines.Add(myInvoiceLine);
			}
		}

		/// <summary>
		/// Returns the line with this LineNo. If none exists, it creates a line with the next
		/// number and appends it at once, so entering an unnumbered row adds a line to the invoice.
		/// </summary>
		private InvoiceLine getInvoiceLine(long LineNo) 
		{
			//get myinvoiceline based on row no
			foreach (InvoiceLine mItem in myInvoice.InvoiceLines) {
				if (mItem.LineNo == LineNo) {
					return mItem;
				}
			}
			InvoiceLine objInvoiceLine;
			objInvoiceLine = new InvoiceLine();
			objInvoiceLine.LineNo = getNextLineNo();
			myInvoice.InvoiceLines.Add(objInvoiceLine);
			return objInvoiceLine;
		}


		private bool InvoiceExists(long InvoiceNo) 
		{
			string mySQL = "SELECT * FROM tblInvoice WHERE InvoiceNo =" + InvoiceNo;
			DataTable mTable = new DataTable();
			mTable = VALDEROLibrary.dataBase().VALDERODataTable(mySQL);
			if (mTable.Rows.Count > 0) return true;
			return false;
		}

		/// <summary>
		/// Binds the entered row to its line through the hidden LineNo cell and records the line's
		/// type in OptionType. The line number is then written back so that a newly created line
		/// stays tied to this row.
		/// </summary>
		private void dgInvoiceItems_RowEnter(object sender, DataGridViewCellEventArgs e) {
			if (Initialising == true) return;
			if (LoadRow == true) return;

			int iRow = e.RowIndex;
			DataGridViewRow dr = dgInvoiceItems.Rows[iRow];
			long LineNo = VALDEROLibrary.intNullVal(dr.Cells[LINENO].Value);
			myInvoiceLine = getInvoiceLine(LineNo);
			OptionType = myInvoiceLine.LineType;
			dr.Cells[LINENO].Value = myInvoiceLine.LineNo.ToString();
		}
		private void dgInvoiceItems_Validating(object sender, CancelEventArgs e) {
			if (dgInvoiceItems.CurrentRow == null) return;
			if (DeleteRow == true) return;
			if (LoadRow == true) return;
		}


		//================================================================================
		//VALIDATE CELL
		//================================================================================
		private bool validateCell(int ColIndex,string CellValue) {
			// A blank cell passes, except where its column checks for blank below.
			if(CellValue == "" && ColIndex != DESCRIPTION && ColIndex != GSTFLAG && ColIndex != UNITPRICE && ColIndex != DISCOUNT) return true;
			// Each case checks the value and stores it in myInvoiceLine. Columns without a case,
			// such as the hidden and computed ones, always pass.
			switch (ColIndex) {
				case OPTION:
					myInvoiceLine.LineType = CellValue;
					break;
				case QTY:
					if (!CellValue.isNumericDecimal()) {
						MessageBox.Show("Quantity must be numeric.", "Input Error", MessageBoxButtons.OK);
						return false;
					}
					myInvoiceLine.Qty = Convert.ToDecimal(CellValue);
					// A discounted line's amount is recalculated from the header percent. Example:
					// Qty 3 × 20.00 at 5% gives 3.00.
					if (myInvoiceLine.Discounted)
					{
						decimal decDiscount = txtDiscount.Text.decNullVal();
						myInvoiceLine.DiscountedAmount = (myInvoiceLine.UnitPrice * myInvoiceLine.Qty) * (decDiscount/100);					
					}
					break;
				case DESCRIPTION:
					if (CellValue == "") {
						MessageBox.Show("Description must not be left blank.", "Input Error", MessageBoxButtons.OK);
						return false;
					}
					myInvoiceLine.Description = CellValue;
					break;
				case GSTFLAG:
					if (CellValue == "") {
						MessageBox.Show("GST must not be left blank.", "Input Error", MessageBoxButtons.OK);
						return false;
					}

					// Only "Yes" sets the flag. Any other text clears it.
					if (CellValue == "Yes") {
						myInvoiceLine.GSTFlag = true;
					}
					else myInvoiceLine.GSTFlag = false;
					break;
				case UNITPRICE:
					if (CellValue == "") {
						MessageBox.Show("Unit Price must not be left blank.", "Input Error", MessageBoxButtons.OK);
						return false;
					}
					if (!CellValue.isNumericDecimal()) {
						MessageBox.Show("Unit Price must be numeric.", "Input Error", MessageBoxButtons.OK);
						return false;
					}
					myInvoiceLine.UnitPrice = Convert.ToDecimal(CellValue);
					//this depends on the quantity being set too
					if (myInvoiceLine.Discounted)
					{
						decimal decDiscount = txtDiscount.Text.decNullVal();
						myInvoiceLine.DiscountedAmount = (myInvoiceLine.UnitPrice * myInvoiceLine.Qty) * (decDiscount/100);					
					}
					break;
				case DISCOUNT:
					// A blank Discount cell clears the amount. A number entered here is taken as
					// an amount, not a percent, and replaces the calculated one.
					if (CellValue == "") {
						myInvoiceLine.DiscountedAmount = 0;
						return true;
					}

					if (!CellValue.isNumericDecimal()) {
						MessageBox.Show("Deiscount Amount must be numeric.", "Input Error", MessageBoxButtons.OK);
						return false;
					}
					myInvoiceLine.DiscountedAmount = Convert.ToDecimal(CellValue);
					break;
				case DISCOUNTFLAG:
					// Parsed with Convert.ToBoolean. A blank value never gets here, because the
					// blank check at the top of the method returns first.
					myInvoiceLine.Discounted = Convert.ToBoolean(CellValue);
					break;

			}
			return true;
		}
		

		private void displayTotals() 
		{
			decimal _total;
			_total = 0;
			decimal _gst;
			_gst = 0;
			decimal _totalwithoutdiscount;
			_totalwithoutdiscount = 0;
			// Sums the displayed text of the Total, GST and Total less Discount cells over every
			// row, so the totals follow the grid rather than the InvoiceLines. Example: rows
			// showing 90.00 and 50.00 less discount set txtTotalEx to 140.00.
			foreach (DataGridViewRow mRow in dgInvoiceItems.Rows) 
			{
				decimal mTotal = mRow.Cells[TOTALPRICE].Value.decNullVal();
				decimal mGST = mRow.Cells[GST].Value.decNullVal();
				decimal mTotalWithoutDiscount = mRow.Cells[DISCOUNTAMOUNT].Value.decNullVal();
				_total = _total + mTotal;
				_gst = _gst + mGST;
				_totalwithoutdiscount = _totalwithoutdiscount + mTotalWithoutDiscount;

			}
			txtGrandTotal.Text = _total.ToString("###,###,##0.00");
			txtTotalGST.Text = _gst.ToString("###,###,##0.00");
			txtTotalEx.Text = _totalwithoutdiscount.ToString("###,###,##0.00");
		}

		private bool saveInvoice() 
		{
            // Requires a current row and cell. Checks run in order and stop at the first failure:
            // current cell, line completeness, customer, invoice number, then date.
            dgInvoiceItems.EndEdit();

			int iRow = dgInvoiceItems.CurrentRow.Index;
			int iCol = dgInvoiceItems.CurrentCell.ColumnIndex;
			string sCellValue = dgInvoiceItems.Rows[iRow].Cells[iCol].FormattedValue.StringNullVal();


			if (!validateCell(iCol,sCellValue)) {
				// Focus goes to the Qty cell whichever column failed.
				dgInvoiceItems.CurrentCell = dgInvoiceItems.Rows[iRow].Cells[QTY];
				return false;
			}

			//Code to prevent new line unless there is has been an entry for Qty and an entry for Unit Price

			if(!myInvoiceLine.LineComplete())
			{
				string strLineComplete = "The Invoice Line is incomplete, the following error(s) have been detected.";
				if(myInvoiceLine.UnitPrice<=0)
				{
					strLineComplete  += System.Environment.NewLine + " You must insert a unit price";
				}
					
				if(myInvoiceLine.Qty<=0)
				{
					strLineComplete  += System.Environment.NewLine + " You must insert a Quantity";
				}
				if(myInvoiceLine.Description=="")
				{
					strLineComplete  += System.Environment.NewLine + " You must insert a Line Description";
				}

				MessageBox.Show(strLineComplete, "Invoice Line Error", System.Windows.Forms.MessageBoxButtons.OK);
				dgInvoiceItems.CurrentCell = dgInvoiceItems.Rows[iRow].Cells[QTY];
				return false;
			}			
			//update the line item for the current row
			UpdateLineItem();

			// Validate customer selected
			if (VALDEROLibrary.intNullVal(cboCustomers.SelectedValue) == 0) {
				MessageBox.Show("You must enter a customer.", "Input Error", MessageBoxButtons.OK);
				cboCustomers.Focus();
				return false;
			}
			// The invoice number must be numeric and positive.
			if (!txtInvoiceNo.Text.StringNullVal().isNumericInt()) {
				MessageBox.Show("The Invoice Number must be numeric.", "Input Error", MessageBoxButtons.OK);
				txtInvoiceNo.Focus();
				return false;
			}
			if (txtInvoiceNo.Text.StringNullVal().intNullVal() <= 0) {
				MessageBox.Show("The Invoice Number must be Greater than 1.", "Input Error", MessageBoxButtons.OK);
				txtInvoiceNo.Focus();
				return false;
			}
			bool blnNewRecord = myInvoice.isNew;
			if (!VALDEROLibrary.ValidDate(txtDate.Text)) {
				MessageBox.Show("Invalid Date", "Date Error", MessageBoxButtons.OK);
				txtDate.Focus();
				return false;
			}
			else{
					
				// The normalised text is written back to the box and then parsed by
				// Convert.ToDateTime under the current culture.
				txtDate.Text = VALDEROLibrary.ConvertDate(txtDate.Text);
			}
			myInvoice.InvoiceDate = Convert.ToDateTime(txtDate.Text);
			myInvoice.CustomerId = VALDEROLibrary.intNullVal(cboCustomers.SelectedValue);
			myInvoice.InvoiceNo = txtInvoiceNo.Text.toLong();
			myInvoice.Terms = Convert.ToInt32(cboTerms.SelectedValue);
			myInvoice.Discount =  txtDiscount.Text.decNullVal();
			myInvoiceLine.InvoiceNo = myInvoice.InvoiceId;
			// Nothing is written unless the invoice reports changes.
			if (myInvoice.isDirty)	myInvoice.Save();

			return true;

		}
		private void frmInvoice_FormClosing(object sender, FormClosingEventArgs e) 
		{
			// No prompt appears after a delete or when the invoice has no lines. A failed save
			// cancels the close, and InvoiceChanged is raised whenever the user answers Yes.
			if (Deleted) return;
			if (myInvoice.InvoiceLines.Count == 0) return;
			if ((myInvoice.isDirty &&
				MessageBox.Show("The Invoice has changed, do you wish to save it?",
				"Invoice Save", MessageBoxButtons.YesNo) ==
				DialogResult.Yes)) {
				if (!saveInvoice()) {e.Cancel = true;}
				OnInvoiceChanged(null);
			}
		}

		private void btnPrint_Click(object sender, System.EventArgs e) {
			// An invoice with changes must be saved first, and No or a failed save stops printing.
			// The report form opens non-modal and maximised.
			if (myInvoice.isDirty ) {
				if (MessageBox.Show("You must save the invoice before printing - Do you wish to save it now?",
					"Save Invoice", MessageBoxButtons.YesNo) ==
					DialogResult.Yes) {
					if (!saveInvoice()) { return; }
				}
				else return;
			}
            frmDisplayCrystalReport frm = new frmDisplayCrystalReport();
            frm.runInvoice(myInvoice.InvoiceId,myInvoice.InvoiceNo);
			frm.Show();
			frm.WindowState = FormWindowState.Maximized;
		}
		private void dgInvoiceItems_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			ComboBox cb = e.Control as ComboBox;
			if (cb != null) {
				// The grid reuses its editing ComboBox across cells and across both combo columns.
				// Removing the handler before adding it keeps exactly one subscription, and the
				// handler checks the column itself.
				cb.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
				cb.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
				e.CellStyle.BackColor = dgInvoiceItems.DefaultCellStyle.BackColor;
			}
		}


		private void cb_SelectedIndexChanged(object sender, EventArgs e) {
			if (dgInvoiceItems.CurrentCell.ColumnIndex == OPTION) {
				// EditedFormattedValue gives the text picked in the combo before it is committed.
				// Picking the type the line already has returns at once.
				string newName = VALDEROLibrary.StringNullVal(dgInvoiceItems.CurrentCell.EditedFormattedValue);
				if (newName == OptionType ) return;
				switch (newName) 
				{
				// Line makes Qty editable with normal colours and sends one Tab. The keys are
				// processed after this handler returns.
				case "Line":

					//set the default values for the Qty
							OptionType = "Line";
							dgInvoiceItems.CurrentRow.Cells[QTY].ReadOnly = false;
							dgInvoiceItems.CurrentRow.Cells[QTY].Style.BackColor = System.Drawing.Color.White;
							dgInvoiceItems.CurrentRow.Cells[QTY].Style.ForeColor = System.Drawing.Color.Black;
							SendKeys.Send("{tab}");
					return;
				// Service and Adjustment fix Qty at 1 in both the cell and the line, make it
				// read-only and grey, and send two Tabs to move past it.
				case "Service":
					//set the default values
						OptionType = "Service";
						// Prepare Qty for Service
						dgInvoiceItems.CurrentRow.Cells[QTY].ReadOnly = true;
						dgInvoiceItems.CurrentRow.Cells[QTY].Style.BackColor = System.Drawing.Color.LightGray;
						dgInvoiceItems.CurrentRow.Cells[QTY].Style.ForeColor = System.Drawing.Color.LightGray;
						dgInvoiceItems.CurrentRow.Cells[QTY].Value = 1;
						myInvoiceLine.Qty = 1;
						SendKeys.Send("{tab}");
						SendKeys.Send("{tab}");
						return;
					case "Adjustment":
						OptionType = "Adjustment";
						// Prepare Qty for Adjustment
						dgInvoiceItems.CurrentRow.Cells[QTY].ReadOnly = true;
						dgInvoiceItems.CurrentRow.Cells[QTY].Style.BackColor = System.Drawing.Color.LightGray;
						dgInvoiceItems.CurrentRow.Cells[QTY].Style.ForeColor = System.Drawing.Color.LightGray;
						dgInvoiceItems.CurrentRow.Cells[QTY].Value = 1;
						myInvoiceLine.Qty = 1;
						//disallow the discount cells when the Invoice is an adjustment
						dgInvoiceItems.CurrentRow.Cells[DISCOUNT].ReadOnly = true;
						dgInvoiceItems.CurrentRow.Cells[DISCOUNTAMOUNT].ReadOnly = true;
						
						//then Tab to next cell
						SendKeys.Send("{tab}");
						SendKeys.Send("{tab}");
						return;					
				}
				Console.WriteLine("Default case");
			}

		}

		/// <summary>
		/// Runs on every change to the header percent. An empty box counts as 0, and text that is
		/// not numeric shows a message and changes nothing.
		/// </summary>
		private void txtDiscount_TextChanged(object sender, EventArgs e) {
			if (DeleteRow == true) return;
			if (LoadRow == true) return;
			if (Initialising == true) return;
			string DiscountText = txtDiscount.Text;
			if (DiscountText == "") DiscountText = "0";
			if (!DiscountText.StringNullVal().isNumericDecimal()) {
				MessageBox.Show("Quantity must be numeric.", "Input Error", MessageBoxButtons.OK);
				return;
			}
			decimal Discount = Convert.ToDecimal(DiscountText);
			foreach (InvoiceLine mInvoiceLine in myInvoice.InvoiceLines) 
            {
                // Every line except Adjustment lines is marked discounted and given UnitPrice ×
                // Qty × percent / 100. Example: 4 × 25.00 at 10% gives 10.00. The grid is then
                // rebuilt and the totals summed.
                if (mInvoiceLine.LineType != "Adjustment")
                {
                    mInvoiceLine.Discounted = true;
                    mInvoiceLine.DiscountedAmount = (mInvoiceLine.UnitPrice * mInvoiceLine.Qty) * (Discount/100);
                }
			}
			fillDataGrid();
			displayTotals();
		}

		private void dgInvoiceItems_MouseUp(object sender, MouseEventArgs e) {
			// A click in the discount check-box column is committed with EndEdit, copied to the
			// row's line and shown by rebuilding the grid. The discount amount is not recalculated
			// here.
			if (dgInvoiceItems.CurrentCell != null && dgInvoiceItems.CurrentCell.ColumnIndex == DISCOUNTFLAG)
			{
				dgInvoiceItems.EndEdit();
				long LineNo = VALDEROLibrary.intNullVal(dgInvoiceItems.CurrentRow.Cells[LINENO].Value);
				myInvoiceLine = getInvoiceLine(LineNo);
				bool Discounted = Convert.ToBoolean(VALDEROLibrary.StringNullVal(dgInvoiceItems.CurrentRow.Cells[DISCOUNTFLAG].Value));
				myInvoiceLine.Discounted = Discounted;
				fillDataGrid();

			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e) 
		{
			// Deletion is refused while any tblInvoicePayment row refers to this invoice. After a
			// confirmed delete, listeners are told and Deleted stops the closing prompt.
			if (CheckPayments()) 
			{
				MessageBox.Show("This invoice has had payments or part payments made against it. \n Reverse those payments before deleting", "Invoice Delete", MessageBoxButtons.OK);
				return;
			}

			if (MessageBox.Show("Are you sure you wish to delete this invoice?",
				"Invoice Delete", MessageBoxButtons.YesNo) == DialogResult.Yes) {

					//delete the actual invoice
					myInvoice.Delete();

			}
			else return;
			this.OnInvoiceChanged(null);
			Deleted = true;
			this.Close();
		}

		private bool CheckPayments() 
		{
			AFIdbase Db = VALDEROLibrary.dataBase();
			// Matches the table's InvoiceNo column against myInvoice.InvoiceId.
			string sql = "SELECT * FROM tblInvoicePayment WHERE InvoiceNo = " +  myInvoice.InvoiceId;
				if (Db.VALDERODataTable(sql).Rows.Count > 0) return true;
			return false;
		}

		private void btnNew_Click(object sender, System.EventArgs e) 
		{
			// Does nothing while the grid is empty. Changes are offered for saving first, and a
			// failed save leaves the current invoice in place.
			if (dgInvoiceItems.Rows.Count == 0) return;
			if ((myInvoice.isDirty &&
				MessageBox.Show("The Invoice has changed, do you wish to save it?",
				"Invoice Save", MessageBoxButtons.YesNo) ==
				DialogResult.Yes)) 
			{
				if (!saveInvoice()) { return; }
			}
			// The reset runs with Initialising set so that the combo and discount changes do not
			// fire their handlers. The new Invoice supplies the next number, the customer controls
			// are enabled again, and the date is kept.
			Initialising = true;
			initCustomerCombo(-1);
			myInvoice = new Invoice();
			txtDiscount.Text = "0";
			// Load last Invoice number.
			txtInvoiceNo.Text = myInvoice.InvoiceNo.ToString();
			// Fill terms combo first time.
			initTermsCombo(-1);
			cboCustomers.Focus();
			cboCustomers.Enabled = true;
			btnSelect.Enabled = true;
			dgInvoiceItems.Rows.Clear();
			txtAddress.Text = "";
			Initialising = false;
		}

		private void label11_Click(object sender, EventArgs e)
		{

		}

		private void frmInvoice_HelpButtonClicked(object sender, CancelEventArgs e)
		{
		}

		private void frmInvoice_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// F1 opens VALDEROHelp.chm at the topic id given here.
			Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "200");
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtDiscount;
		private VALDERODataGridView dgInvoiceItems;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DataGridViewTextBoxColumn invLineNoId;
		private System.Windows.Forms.DataGridViewTextBoxColumn InvLineNo;
		private System.Windows.Forms.DataGridViewComboBoxColumn LineType;
		private System.Windows.Forms.DataGridViewTextBoxColumn invQty;
		private System.Windows.Forms.DataGridViewTextBoxColumn InvDescription;
		private System.Windows.Forms.DataGridViewComboBoxColumn invGSTFlag;
		private System.Windows.Forms.DataGridViewTextBoxColumn InvUnitPrice;
		private System.Windows.Forms.DataGridViewTextBoxColumn invTotalNet;
		private System.Windows.Forms.DataGridViewTextBoxColumn invGST;
		private System.Windows.Forms.DataGridViewTextBoxColumn invTotal;
		private System.Windows.Forms.DataGridViewCheckBoxColumn invDiscount1;
		private System.Windows.Forms.DataGridViewTextBoxColumn invDiscountamt;
		private System.Windows.Forms.DataGridViewTextBoxColumn invDiscountAmount;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnNew;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblPaidMessage;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
		private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private System.Windows.Forms.HelpProvider hlpInvoiceHelp;
		private System.Windows.Forms.HelpProvider hlpInvoice;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Disposes the designer's component container when called from Dispose() rather than
			// from a finalizer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 
		{
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            this.cboCustomers = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSelect = new System.Windows.Forms.Button();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDate = new System.Windows.Forms.TextBox();
            this.lblDate = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cboTerms = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtTotalEx = new System.Windows.Forms.TextBox();
            this.txtGrandTotal = new System.Windows.Forms.TextBox();
            this.txtTotalGST = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.invLineNoId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvLineNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LineType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.invQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invGSTFlag = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.InvUnitPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invTotalNet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invTotal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDiscount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dgInvoiceItems = new VALDERO.VALDERODataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invDiscount1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.invDiscountamt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.invDiscountAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.lblPaidMessage = new System.Windows.Forms.Label();
            this.hlpInvoiceHelp = new System.Windows.Forms.HelpProvider();
            this.hlpInvoice = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.dgInvoiceItems)).BeginInit();
            this.SuspendLayout();
            // 
            // cboCustomers
            // 
            this.cboCustomers.FormattingEnabled = true;
            this.cboCustomers.Location = new System.Drawing.Point(110, 21);
            this.cboCustomers.Name = "cboCustomers";
            this.cboCustomers.Size = new System.Drawing.Size(168, 21);
            this.cboCustomers.TabIndex = 0;
            this.cboCustomers.SelectedIndexChanged += new System.EventHandler(this.cboCustomers_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Customer Name";
            // 
            // btnSelect
            // 
            this.btnSelect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSelect.Location = new System.Drawing.Point(283, 21);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(55, 21);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInvoiceNo.Location = new System.Drawing.Point(490, 22);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(104, 20);
            this.txtInvoiceNo.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(395, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Invoice Number";
            // 
            // txtDate
            // 
            this.txtDate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDate.Location = new System.Drawing.Point(490, 52);
            this.txtDate.Name = "txtDate";
            this.txtDate.Size = new System.Drawing.Size(104, 20);
            this.txtDate.TabIndex = 3;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Location = new System.Drawing.Point(395, 55);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(30, 13);
            this.lblDate.TabIndex = 6;
            this.lblDate.Text = "Date";
            // 
            // txtAddress
            // 
            this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAddress.Enabled = false;
            this.txtAddress.Location = new System.Drawing.Point(110, 55);
            this.txtAddress.Multiline = true;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(202, 98);
            this.txtAddress.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "Billing Information";
            // 
            // cboTerms
            // 
            this.cboTerms.FormattingEnabled = true;
            this.cboTerms.Location = new System.Drawing.Point(64, 381);
            this.cboTerms.Name = "cboTerms";
            this.cboTerms.Size = new System.Drawing.Size(132, 21);
            this.cboTerms.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 384);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(36, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Terms";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(686, 397);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(36, 13);
            this.label5.TabIndex = 12;
            this.label5.Text = "Totals";
            // 
            // txtTotalEx
            // 
            this.txtTotalEx.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalEx.Enabled = false;
            this.txtTotalEx.Location = new System.Drawing.Point(734, 395);
            this.txtTotalEx.Name = "txtTotalEx";
            this.txtTotalEx.Size = new System.Drawing.Size(69, 20);
            this.txtTotalEx.TabIndex = 13;
            // 
            // txtGrandTotal
            // 
            this.txtGrandTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGrandTotal.Enabled = false;
            this.txtGrandTotal.Location = new System.Drawing.Point(889, 395);
            this.txtGrandTotal.Name = "txtGrandTotal";
            this.txtGrandTotal.Size = new System.Drawing.Size(68, 20);
            this.txtGrandTotal.TabIndex = 14;
            // 
            // txtTotalGST
            // 
            this.txtTotalGST.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTotalGST.Enabled = false;
            this.txtTotalGST.Location = new System.Drawing.Point(813, 395);
            this.txtTotalGST.Name = "txtTotalGST";
            this.txtTotalGST.Size = new System.Drawing.Size(66, 20);
            this.txtTotalGST.TabIndex = 15;
            // 
            // btnSave
            // 
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Location = new System.Drawing.Point(427, 427);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(67, 25);
            this.btnSave.TabIndex = 9;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrint.Location = new System.Drawing.Point(513, 427);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(67, 25);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "Print";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnExit
            // 
            this.btnExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExit.Location = new System.Drawing.Point(685, 427);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(67, 25);
            this.btnExit.TabIndex = 12;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // invLineNoId
            // 
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            this.invLineNoId.DefaultCellStyle = dataGridViewCellStyle1;
            this.invLineNoId.HeaderText = "ID";
            this.invLineNoId.Name = "invLineNoId";
            this.invLineNoId.Visible = false;
            // 
            // InvLineNo
            // 
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            this.InvLineNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.InvLineNo.HeaderText = "Line No";
            this.InvLineNo.Name = "InvLineNo";
            this.InvLineNo.Visible = false;
            // 
            // LineType
            // 
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.LineType.DefaultCellStyle = dataGridViewCellStyle3;
            this.LineType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.LineType.HeaderText = "Option";
            this.LineType.Items.AddRange(new object[] {
            "Line",
            "Service",
            "Adjustment"});
            this.LineType.Name = "LineType";
            this.LineType.Width = 80;
            // 
            // invQty
            // 
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.invQty.DefaultCellStyle = dataGridViewCellStyle4;
            this.invQty.HeaderText = "QTY";
            this.invQty.Name = "invQty";
            this.invQty.Width = 50;
            // 
            // InvDescription
            // 
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.InvDescription.DefaultCellStyle = dataGridViewCellStyle5;
            this.InvDescription.HeaderText = "Description";
            this.InvDescription.Name = "InvDescription";
            this.InvDescription.Width = 290;
            // 
            // invGSTFlag
            // 
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.invGSTFlag.DefaultCellStyle = dataGridViewCellStyle6;
            this.invGSTFlag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.invGSTFlag.HeaderText = "GST";
            this.invGSTFlag.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.invGSTFlag.Name = "invGSTFlag";
            this.invGSTFlag.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.invGSTFlag.Width = 50;
            // 
            // InvUnitPrice
            // 
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.InvUnitPrice.DefaultCellStyle = dataGridViewCellStyle7;
            this.InvUnitPrice.HeaderText = "Unit  Price";
            this.InvUnitPrice.Name = "InvUnitPrice";
            this.InvUnitPrice.Width = 65;
            // 
            // invTotalNet
            // 
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.Color.Black;
            this.invTotalNet.DefaultCellStyle = dataGridViewCellStyle8;
            this.invTotalNet.HeaderText = "Total     (ex GST)";
            this.invTotalNet.Name = "invTotalNet";
            this.invTotalNet.ReadOnly = true;
            this.invTotalNet.Width = 75;
            // 
            // invGST
            // 
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.Color.Black;
            this.invGST.DefaultCellStyle = dataGridViewCellStyle9;
            this.invGST.HeaderText = "GST";
            this.invGST.Name = "invGST";
            this.invGST.ReadOnly = true;
            this.invGST.Width = 75;
            // 
            // invTotal
            // 
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.Color.Black;
            this.invTotal.DefaultCellStyle = dataGridViewCellStyle10;
            this.invTotal.HeaderText = "Total";
            this.invTotal.Name = "invTotal";
            this.invTotal.ReadOnly = true;
            this.invTotal.Width = 75;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(402, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(49, 13);
            this.label6.TabIndex = 19;
            this.label6.Text = "Discount";
            // 
            // txtDiscount
            // 
            this.txtDiscount.Location = new System.Drawing.Point(467, 113);
            this.txtDiscount.Name = "txtDiscount";
            this.txtDiscount.Size = new System.Drawing.Size(46, 20);
            this.txtDiscount.TabIndex = 5;
            this.txtDiscount.TextChanged += new System.EventHandler(this.txtDiscount_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(524, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 13);
            this.label7.TabIndex = 21;
            this.label7.Text = "%";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(747, 378);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 13);
            this.label8.TabIndex = 22;
            this.label8.Text = "Net";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(823, 378);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 13);
            this.label9.TabIndex = 23;
            this.label9.Text = "GST";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(901, 378);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(31, 13);
            this.label10.TabIndex = 24;
            this.label10.Text = "Total";
            // 
            // dgInvoiceItems
            // 
            this.dgInvoiceItems.AllowUserToAddRows = false;
            this.dgInvoiceItems.AllowUserToDeleteRows = false;
            this.dgInvoiceItems.AllowUserToOrderColumns = true;
            this.dgInvoiceItems.AllowUserToResizeColumns = false;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgInvoiceItems.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle11;
            this.dgInvoiceItems.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgInvoiceItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgInvoiceItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewComboBoxColumn1,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewComboBoxColumn2,
            this.dataGridViewCheckBoxColumn1,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10});
            this.dgInvoiceItems.Cursor = System.Windows.Forms.Cursors.Default;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgInvoiceItems.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgInvoiceItems.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
            this.dgInvoiceItems.Location = new System.Drawing.Point(3, 167);
            this.dgInvoiceItems.MultiSelect = false;
            this.dgInvoiceItems.Name = "dgInvoiceItems";
            this.dgInvoiceItems.RowHeadersVisible = false;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgInvoiceItems.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgInvoiceItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgInvoiceItems.Size = new System.Drawing.Size(1020, 200);
            this.dgInvoiceItems.TabIndex = 6;
            this.dgInvoiceItems.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgInvoiceItems_CellValidating);
            this.dgInvoiceItems.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgInvoiceItems_EditingControlShowing);
            this.dgInvoiceItems.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgInvoiceItems_RowEnter);
            this.dgInvoiceItems.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgInvoiceItems_KeyDown);
            this.dgInvoiceItems.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgInvoiceItems_MouseUp);
            this.dgInvoiceItems.Validating += new System.ComponentModel.CancelEventHandler(this.dgInvoiceItems_Validating);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn1.HeaderText = "ID";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.Color.Black;
            this.dataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn2.HeaderText = "Line No";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn1.HeaderText = "Option";
            this.dataGridViewComboBoxColumn1.Items.AddRange(new object[] {
            "Line",
            "Service",
            "Adjustment"});
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Width = 80;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "QTY";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 50;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle16;
            this.dataGridViewTextBoxColumn4.HeaderText = "Description";
            this.dataGridViewTextBoxColumn4.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 300;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.dataGridViewComboBoxColumn2.HeaderText = "GST";
            this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "Yes",
            "No"});
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Width = 50;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            this.dataGridViewCheckBoxColumn1.HeaderText = "Discount";
            this.dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "Unit  Price";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 65;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Total     (ex GST)";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Width = 75;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Discount";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 75;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewCellStyle17.Format = "C2";
            dataGridViewCellStyle17.NullValue = null;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle17;
            this.dataGridViewTextBoxColumn8.HeaderText = "Total (less Discount)";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Width = 75;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "GST";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Width = 75;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewCellStyle18.Format = "C2";
            dataGridViewCellStyle18.NullValue = null;
            this.dataGridViewTextBoxColumn10.DefaultCellStyle = dataGridViewCellStyle18;
            this.dataGridViewTextBoxColumn10.HeaderText = "Total";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Width = 75;
            // 
            // invDiscount1
            // 
            this.invDiscount1.HeaderText = "Discount";
            this.invDiscount1.Name = "invDiscount1";
            // 
            // invDiscountamt
            // 
            this.invDiscountamt.HeaderText = "Discount";
            this.invDiscountamt.Name = "invDiscountamt";
            this.invDiscountamt.Width = 70;
            // 
            // invDiscountAmount
            // 
            this.invDiscountAmount.HeaderText = "Amount Less Discount ";
            this.invDiscountAmount.Name = "invDiscountAmount";
            this.invDiscountAmount.Width = 75;
            // 
            // btnDelete
            // 
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(599, 427);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(67, 25);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnNew
            // 
            this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNew.Location = new System.Drawing.Point(341, 427);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(67, 25);
            this.btnNew.TabIndex = 8;
            this.btnNew.Text = "New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblPaidMessage
            // 
            this.lblPaidMessage.AutoSize = true;
            this.lblPaidMessage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblPaidMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPaidMessage.ForeColor = System.Drawing.Color.Maroon;
            this.lblPaidMessage.Location = new System.Drawing.Point(233, 373);
            this.lblPaidMessage.Name = "lblPaidMessage";
            this.lblPaidMessage.Size = new System.Drawing.Size(357, 42);
            this.lblPaidMessage.TabIndex = 27;
            this.lblPaidMessage.Text = "This Invoice has had payments made \r\nand can only be changed via the Receipts scre" +
                "en";
            this.lblPaidMessage.Visible = false;
            this.lblPaidMessage.Click += new System.EventHandler(this.label11_Click);
            // 
            // frmInvoice
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1035, 479);
            this.Controls.Add(this.lblPaidMessage);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtDiscount);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.dgInvoiceItems);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.txtTotalGST);
            this.Controls.Add(this.txtGrandTotal);
            this.Controls.Add(this.txtTotalEx);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cboTerms);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lblDate);
            this.Controls.Add(this.txtDate);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboCustomers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmInvoice";
            this.Text = "New Invoice";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.frmInvoice_HelpButtonClicked);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmInvoice_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmInvoice_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmInvoice_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dgInvoiceItems)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion

	}
}
