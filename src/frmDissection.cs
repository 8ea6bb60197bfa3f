/*
 * Splits one banked amount across several lines of tblDissect. Each line carries a COA, a total, a
 * percent and a flag, and the amount, net and GST are derived from those. Load builds the grid
 * from tblDissect through SetDataGrid, sets the banked figure, and takes a snapshot of the linked
 * invoice payments when invoices are licenced. Cell edits pass through CellValidating and
 * CellValueChanged into recalc, which reworks the current row and the Remaining box. Save needs
 * Remaining at zero and an accepted date, then deletes the stored lines and writes each grid row
 * back through one reused Dissect. Cancel after invoice changes rebuilds the payments from the
 * snapshot before it re-saves the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using VALDERO.General;
using VALDERO.DataObjects;
using VALDERO.BusinessObjects;

namespace VALDERO
{
/// <summary>
/// The form's fields are shared by every handler: dt holds the rows the grid edits, decBankedMoney
/// is the figure Remaining is measured against, and myTransaction owns the rows that Save, Delete
/// and Cancel remove and rewrite.
/// </summary>
public class frmDissection : System.Windows.Forms.Form
{
    #region Declarations
    /// <summary>
    /// Every cell access through these constants depends on SetDataGrid creating the columns in
    /// this same order. Reordering one side without the other sends reads and writes to the wrong
    /// column.
    /// </summary>
    private const int TRANS_ID = 0;
    private const int ENTRY_NO = 1;
    private const int PAYMENT_NO = 2;
    private const int COAID = 3;
    private const int PAYER_PAYEE = 4;
    private const int COA_NAME = 5;
    private const int COA_DESC = 6;
    private const int PERCENT = 7;
    private const int TOTAL = 8;
    private const int REF_NO = 9;
    private const int AMOUNT = 10;
    private const int GST_FLAG = 11;
    private const int GST_DROP_DOWN = 12;
    private const int NET_AMT = 13;
    private const int GST_AMT = 14;

	/// <summary>
	/// The banked total that Remaining is measured against. It comes from txtToBank at load, from
	/// the tblDissect sum when that box is empty, or from each accepted edit of txtToBank.
	/// </summary>
	private decimal decBankedMoney;
	/// <summary>
	/// Banked minus the summed amounts, as recalc last worked it out.
	/// </summary>
	private decimal decRemaining;
	/// <summary>
	/// Holds the sum of the AMOUNT column after each getAmount call; the amount-taking constructor
	/// seeds it from its argument. The locals of the same name in calcDifference and recalc hide
	/// this field.
	/// </summary>
	private decimal decAmount ;
	/// <summary>
	/// Set to "JNR" when the COA type is "I" and to "JNP" for any other type; it is copied into
	/// every Dissect that Save or Cancel writes.
	/// </summary>
	private string strTransType;
	/// <summary>
	/// The date the form opened with. UpdateAccount receives this value rather than the text now in
	/// txtDate.
	/// </summary>
	private string strOldTransactionDate;
    /// <summary>
    /// Index of the row most recently left, recorded by RowLeave; it stays -1 until a row has been
    /// left. Add-new copies its cells from this row.
    /// </summary>
    private int intLastRowIndex = -1;

    private string strTransDate = "";
    private string strCOAType = "";

    /// <summary>
    /// Only the constructor that takes an amount sets this true; Save and Cancel copy it into every
    /// line they write.
    /// </summary>
    private bool blnCleared;

    /// <summary>
    /// bs wraps dt and serves both the grid and the navigator, so navigator moves and grid edits
    /// act on the same rows.
    /// </summary>
    BindingSource bs = new BindingSource();
    AFIdbase myDatabase = VALDEROLibrary.dataBase();
    DataSet ds = new DataSet();
    DataTable dt = new DataTable();
    private bool DirtyRow;
    /// <summary>
    /// True only while the add-new handler fills the new row's cells; CellValidating returns at
    /// once while it is set.
    /// </summary>
    private bool RowunderConstruction;
    /// <summary>
    /// Every constructor creates this and calls its CreateDissectionTable before Load runs. Save,
    /// Delete and Cancel delete its stored rows through delete.
    /// </summary>
    private Transact myTransaction;
	/// <summary>
	/// Filled from myTransaction.TransID only when Save finishes; the caller reads it together with
	/// saved.
	/// </summary>
	public string TransId;
    /// <summary>
    /// Becomes true only after every row has been written and UpdateAccount has run in Save.
    /// </summary>
    public bool saved;
    /// <summary>
    /// A payment number shared by several handlers; each one sets it before reading it, so no value
    /// carries meaning between calls.
    /// </summary>
    private long lngPaymentNo;
    private bool blnInvoiceSaved;
    /// <summary>
    /// Set whenever this form creates, changes or deletes a linked payment. Cancel reverses the
    /// payments only when it is set.
    /// </summary>
    private bool blnInvoiceChanged;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.TextBox txtRefNo;
    private System.Windows.Forms.Label lblRefNo;
    private System.Windows.Forms.TextBox txtRemaining;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtToBank;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtDate;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.BindingNavigator bnTrans;
    private System.Windows.Forms.ToolStripButton bindingNavigatorAddNewItem;
    private System.Windows.Forms.ToolStripLabel bindingNavigatorCountItem;
    private System.Windows.Forms.ToolStripButton bindingNavigatorDeleteItem;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMoveFirstItem;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMovePreviousItem;
    private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator;
    private System.Windows.Forms.ToolStripTextBox bindingNavigatorPositionItem;
    private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator1;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMoveNextItem;
    private System.Windows.Forms.ToolStripButton bindingNavigatorMoveLastItem;
    private System.Windows.Forms.ToolStripSeparator bindingNavigatorSeparator2;
    private System.Windows.Forms.Button btnCOA;
    private System.Windows.Forms.Button btnSave;
    private System.Windows.Forms.Button btnDelete;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Panel panel2;
    private VALDERODataGridView dgTransaction;
    private System.Windows.Forms.Button btnInvoice;
    private System.Windows.Forms.HelpProvider hlpDissection;

    /// <summary>
    /// Payments returned by the receipts form last shown; PaymentMade turns each one into a grid
    /// row.
    /// </summary>
    List<VALDERO.General.InvPayment> myListPayments = new List<VALDERO.General.InvPayment>();
    /// <summary>
    /// Snapshot, taken at load, of every payment that a tblDissect row pointed to.
    /// ReverseInvoicePayments recreates these payments from it.
    /// </summary>
    List<initPayment> myListInitPayments = new List<initPayment>();
    /// <summary>
    /// One payment as it stood at load. xnId and EntryNo identify the tblDissect row it was linked
    /// to, so the number of the recreated payment can be written back to that row.
    /// </summary>
    private struct initPayment
    {
        public DateTime xnId;
        public long EntryNo;
        public long PaymentNo;
        public long CompanyId;
        public decimal Amount;
        public long CustomerId;
        public string PaymentDate;
        public string Ref;
        public string disRef;
        public string PaymentMethod;
    }
    /// <summary>
    /// One tblInvoicePayment allocation of a snapshot payment. It is matched to its payment through
    /// PaymentNo when the payment is recreated.
    /// </summary>
    private struct initInvoicePayments
    {
        public long InvoiceNo;
        public long CompanyId;
        public long PaymentNo;
        public decimal PaymentAmount;
        public string GSTFlag;
        public decimal BankedAmount;
    }
    /// <summary>
    /// Allocations for all snapshot payments, in the order tblInvoicePayment returned them.
    /// </summary>
    List<initInvoicePayments> myListInitInvoicePayments = new List<initInvoicePayments>();
	
    public event EventHandler DissectionSuccess;

    /// <summary>
    /// Raises DissectionSuccess with this form as the sender, and does nothing when no handler is
    /// attached.
    /// </summary>
    protected virtual void OnDissectionSuccess(EventArgs e)
    {
        if (DissectionSuccess != null)
            DissectionSuccess(this, e);
    }

    #endregion


    #region Construction Region
    /// <summary>
    /// Opens an existing transaction identified by its DateTime id. The date is kept both as the
    /// working date and as the old date that Save reports to UpdateAccount.
    /// </summary>
    public frmDissection(System.DateTime TransactionId, string TransDate, string CoaType)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
		myTransaction = new Transact(TransactionId);

        // This runs before Load, and Load's queries all read tblDissect.
        myTransaction.CreateDissectionTable();
        strTransDate = TransDate;
        strOldTransactionDate = TransDate;
        strCOAType = CoaType;
        txtDate.Text = strTransDate;
        // A COA type of "I" selects the "JNR" transaction type; every other value selects "JNP".
        if (CoaType == "I")
            strTransType = "JNR";
        else
            strTransType = "JNP";
	}
    /// <summary>
    /// Starts a new transaction under the given COA id, with the chosen transaction type stored on
    /// the Transact as well as in the field.
    /// </summary>
    public frmDissection(string TransDate, string CoaType, long COAid)
    {
        InitializeComponent();

        myTransaction = new Transact();
        myTransaction.COAId = COAid;
        myTransaction.CreateDissectionTable();
        strTransDate = TransDate;
        strOldTransactionDate = TransDate;

        if (CoaType == "I")
        {
            strTransType = "JNR";
        }
        else
        {
            strTransType = "JNP";
            
        }

        myTransaction.TransType = strTransType;
        strCOAType = CoaType;
        txtDate.Text = strTransDate;
    }
    /// <summary>
    /// Starts a new transaction with a blank date, so txtDate is empty until the user types one,
    /// and validateDate on Save checks that typed value.
    /// </summary>
    public frmDissection(string CoaType)
    {
        InitializeComponent();

        myTransaction = new Transact();
        myTransaction.CreateDissectionTable();
        // With a blank date the old date that UpdateAccount receives is blank too.
        strTransDate = "";
        strOldTransactionDate = strTransDate;
        if (CoaType == "I")
        {
            strTransType = "JNR";
        }
        else
        {
            strTransType = "JNP";
        }

        myTransaction.TransType = strTransType;
        strCOAType = CoaType;
        txtDate.Text = strTransDate;
    }
	/// <summary>
	/// Starts a new transaction whose banked amount is already known. Because txtToBank is filled
	/// here, Load keeps this figure instead of summing tblDissect.
	/// </summary>
	public frmDissection(string CoaType, string Amount, string TransDate)
	{
		//
		// Required for Windows Form Designer support
		//
        
        InitializeComponent(); 
        
        myTransaction = new Transact();
		txtToBank.Text = Amount;
		// Convert.ToDecimal parses in the current culture and throws FormatException for text that
		// is not a number.
		decAmount = Convert.ToDecimal(Amount);
		// Lines saved from a form built this way are written with Cleared set.
		blnCleared = true;
        myTransaction.CreateDissectionTable();
        strTransDate = TransDate;
        strOldTransactionDate = strTransDate;
        if (CoaType == "I")
        {
            strTransType = "JNR";
        }
        else
        {
            strTransType = "JNP";
        }

        myTransaction.TransType = strTransType;
        strCOAType = CoaType;
        txtDate.Text = strTransDate;
        
    }
	#endregion
	
	#region Load
	/// <summary>
	/// The grid must exist before anything reads Rows[0]. SetDataGrid guarantees at least one row,
	/// because it adds a blank row when tblDissect is empty.
	/// </summary>
	private void frmDissection_Load(object sender, System.EventArgs e)
	{
		SetDataGrid();
        if (strCOAType == "I")
        {
            txtRefNo.Visible = false;
            lblRefNo.Visible = false;
        }
        else
        {
            // For any type other than "I", one header reference replaces the per-row column.
            // Setting txtRefNo from row 0 raises TextChanged when the text differs, and that
            // handler writes the value into every row's REF_NO.
            dgTransaction.Columns[REF_NO].Visible = false;
            txtRefNo.Text = dgTransaction.Rows[0].Cells[REF_NO].Value.ToString();
        }

        // The snapshot of linked payments is taken only when invoices are licenced, which is also
        // the only case in which Cancel reverses them.
        if (!VALDEROLibrary.InvoiceLicenced())
        {
            btnInvoice.Visible = false;
        }
        else
        {
            btnInvoice.Visible = true;
            SetUpInvoicePayments();
        }

		// A non-blank txtToBank means a constructor supplied the banked amount. Otherwise the
		// banked amount is summed from tblDissect.
		if (VALDEROLibrary.StringNullVal(txtToBank.Text) != "")
		{
            this.decBankedMoney = Convert.ToDecimal(this.txtToBank.Text);
            // For example, banked 500 with row amounts 300 and 150 shows Remaining as 50.00.
            this.txtRemaining.Text = Convert.ToString(calcDifference().ToString("###,###,##0.00"));
		}
		else
		{
            // getTotalBanked also stores the sum in decBankedMoney, and calcDifference reads that
            // field, so these two calls must stay in this order.
            this.txtToBank.Text = Convert.ToString(getTotalBanked().ToString("###,###,##0.00"));
            this.txtRemaining.Text = Convert.ToString(calcDifference().ToString("###,###,##0.00"));
		}
        dgTransaction.Focus();
        // Editing starts on the first row's Payer/Payee cell.
        dgTransaction.CurrentCell = dgTransaction.Rows[0].Cells[PAYER_PAYEE];
        dgTransaction.CurrentCell.Selected = true;

        
	}
	#endregion
	
	#region DataGrid backgrounduser functions
    /// <summary>
    /// Works out Remaining from the rows as they stand. Because getAmount sums the AMOUNT cells
    /// afresh, any row removed just before the call is already excluded.
    /// </summary>
    private decimal calcDifference()
    {
        decimal decAmount = getAmount();
        return this.decBankedMoney - decAmount;
    }


    /// <summary>
    /// The banked total is the sum of AMOUNT over tblDissect, zero when it has no rows.
    /// </summary>
    private decimal getTotalBanked()
    {
        string strSQL;
        strSQL = "Select  SUM(AMOUNT) as BankedAmount FROM tblDissect";
        DataTable bankedTable = myDatabase.VALDERODataTable(strSQL);
        // An aggregate without GROUP BY returns one row even when the table is empty, so Rows[0]
        // exists; a null sum goes through StringZeroValue. The result is also stored in
        // decBankedMoney.
        decBankedMoney = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(bankedTable.Rows[0]["BankedAmount"].ToString()));
        return decBankedMoney;
    }
	
	/// <summary>
	/// Sums AMOUNT over every grid row, treating a blank cell through StringZeroValue; for example
	/// 120.50 and 79.50 give 200.00. The total is also stored in the decAmount field.
	/// </summary>
	private decimal getAmount()
	{
        decimal a;
        a = 0;

        foreach (DataGridViewRow row in dgTransaction.Rows)
		{
			a = a + Convert.ToDecimal(VALDEROLibrary.StringZeroValue(row.Cells[AMOUNT].Value));
            
		}
		decAmount = (a);
        return a;
	}
	
	/// <summary>
	/// Rebuilds the grid from tblDissect, newest entry number first. Only non-"VALDERO" packages
	/// select PaymentNo. The twelve bound columns are indexed by the constants above, and the
	/// dropdown, net and GST columns are appended as 12, 13 and 14.
	/// </summary>
	private void SetDataGrid()
	{
        bool blnNew = false;
		// A bound DataGridView throws when Rows.Clear is called, so the data source is detached
		// first.
		dgTransaction.DataSource = null;
		
        dgTransaction.Rows.Clear();

        // The flag values for this COA type become the dropdown's items.
        string[] COAFlags = COA.COAFlags(this.strCOAType);

        
        AFIcontrol objVALDEROControl = AFIcontrol.Instance;
        long CompanyID = objVALDEROControl.ActiveCompanyId;
        string dgSQL;
        if (objVALDEROControl.Package != "VALDERO")
        {
            dgSQL = "Select  TRANS_ID, ENTRY_NO, PaymentNo, PAYER_PAYEE, TOTAL, PERCENTAGE, REF_NO,  AMOUNT, GST_FLAG, NET_AMT, GST_AMT, tblDissect.COA_ID, tblCOA.COA_NAME, tblCOA.COA_DESC FROM tblDissect INNER JOIN tblCOA ON  tblDissect.COA_ID = tblCOA.COAid ORDER BY ENTRY_NO DESC";
        }
        else
        {
            dgSQL = "Select  TRANS_ID, ENTRY_NO, PAYER_PAYEE, TOTAL, PERCENTAGE, REF_NO,  AMOUNT, GST_FLAG, NET_AMT, GST_AMT, tblDissect.COA_ID, tblCOA.COA_NAME, tblCOA.COA_DESC FROM tblDissect INNER JOIN tblCOA ON  tblDissect.COA_ID = tblCOA.COAid ORDER BY ENTRY_NO DESC";
        }
        // dt is the table that is bound; every later row add or removal goes through dt or bs.
        ds = myDatabase.VALDERODataSet(dgSQL);
        dt = myDatabase.VALDERODataTable(dgSQL);

        bs.DataSource = dt;
        bnTrans.BindingSource = bs;
        // A blank row keeps Rows[0] valid for Load and for the default of 100 percent set below.
        if (dt.Rows.Count == 0)
        {
            DataRow row = dt.NewRow();
            dt.Rows.Add(row);
            blnNew = true;
        }
		// Setting ColumnCount creates twelve plain text columns at positions 0 to 11; the
		// DataPropertyName values below tie them to query fields once DataSource is set.
		dgTransaction.ColumnCount = 12;
		dgTransaction.Columns[TRANS_ID].Name = "Trans_ID";
		dgTransaction.Columns[TRANS_ID].DataPropertyName = "TRANS_ID";
		dgTransaction.Columns[TRANS_ID].Visible = false;

		dgTransaction.Columns[ENTRY_NO].Name = "Entry_NO";
        dgTransaction.Columns[ENTRY_NO].DataPropertyName = "ENTRY_NO";
		dgTransaction.Columns[ENTRY_NO].Visible = false;

        dgTransaction.Columns[PAYMENT_NO].Name = "PaymentNo";
        dgTransaction.Columns[PAYMENT_NO].DataPropertyName = "PaymentNo";
        dgTransaction.Columns[PAYMENT_NO].Visible = false;

        dgTransaction.Columns[PAYER_PAYEE].Name = "PAYER_PAYEE";
        dgTransaction.Columns[PAYER_PAYEE].DataPropertyName = "PAYER_PAYEE";
        dgTransaction.Columns[PAYER_PAYEE].HeaderText = "Payer/Payee";
		dgTransaction.Columns[PAYER_PAYEE].Width = 150;

        dgTransaction.Columns[COAID].Name = "COAID";
        // The hidden COA_ID holds the account that is saved, while COA_NAME is the code the user
        // types or picks.
        dgTransaction.Columns[COAID].DataPropertyName = "COA_ID";
        dgTransaction.Columns[COAID].HeaderText = "COA";
        dgTransaction.Columns[COAID].Width = 200;
        dgTransaction.Columns[COAID].Visible = false;
		dgTransaction.Columns[COA_NAME].Name = "COA_NAME";
		dgTransaction.Columns[COA_NAME].DataPropertyName = "COA_NAME";

		dgTransaction.Columns[COA_NAME].HeaderText = "COA No";
		dgTransaction.Columns[COA_NAME].Width = 70;

        dgTransaction.Columns[COA_DESC].Name = "COA_DESC";
        dgTransaction.Columns[COA_DESC].DataPropertyName = "COA_DESC";
		// The description is filled only from a COA lookup, never typed.
		dgTransaction.Columns[COA_DESC].ReadOnly = true;
		dgTransaction.Columns[COA_DESC].HeaderText = "Description";
		dgTransaction.Columns[COA_DESC].Width = 120;

		dgTransaction.Columns[PERCENT].Name = "PERCENTAGE";
        dgTransaction.Columns[PERCENT].DataPropertyName = "PERCENTAGE";
		dgTransaction.Columns[PERCENT].HeaderText = "P/C%";
		dgTransaction.Columns[PERCENT].Width = 50;

        dgTransaction.Columns[TOTAL].Name = "TOTAL";
        dgTransaction.Columns[TOTAL].DataPropertyName = "TOTAL";
        dgTransaction.Columns[TOTAL].HeaderText = "Total";
        dgTransaction.Columns[TOTAL].Width = 70;
        // The "c" format affects display only; validation parses the text back with the currency
        // symbol allowed.
        dgTransaction.Columns[TOTAL].DefaultCellStyle.Format = "c";

        dgTransaction.Columns[REF_NO].Name = "REF_NO";
        dgTransaction.Columns[REF_NO].DataPropertyName = "REF_NO";
		dgTransaction.Columns[REF_NO].HeaderText = "Ref No";
		dgTransaction.Columns[REF_NO].Width = 70;

        dgTransaction.Columns[AMOUNT].Name = "AMOUNT";
        dgTransaction.Columns[AMOUNT].DataPropertyName = "AMOUNT";
        dgTransaction.Columns[AMOUNT].HeaderText = "Amount";
        dgTransaction.Columns[AMOUNT].DefaultCellStyle.Format = "c";
        // AMOUNT is derived by recalc as total times percent, so the user cannot type into it.
        dgTransaction.Columns[AMOUNT].ReadOnly = true;
        dgTransaction.Columns[AMOUNT].Width = 70;

        dgTransaction.Columns[GST_FLAG].Name = "GST_FLAG";
        dgTransaction.Columns[GST_FLAG].DataPropertyName = "GST_FLAG";
		dgTransaction.Columns[GST_FLAG].Width=70;
        // The flag stays hidden; the dropdown shows it, CellValueChanged copies a dropdown choice
        // back into it, and Save reads this hidden column.
        dgTransaction.Columns[GST_FLAG].Visible = false;
		
		// The dropdown has no DataPropertyName, so its value lives only in the grid;
		// RowStateChanged refills it from GST_FLAG.
		DataGridViewComboBoxColumn combox = new DataGridViewComboBoxColumn();
        combox.Name = "GST_DROPDOWN";
		// Items, not DataSource: on Mono a combo bound to a DataSource opens on its first item.
		combox.Items.AddRange(COAFlags);
		combox.HeaderText="Flag";
		combox.FlatStyle =FlatStyle.Flat ;
		combox.DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Info);
		combox.Width = 50;
		dgTransaction.Columns.Add(combox);

        DataGridViewTextBoxColumn cNet = new DataGridViewTextBoxColumn();
        cNet.Name = "NET_AMT";
        cNet.DataPropertyName = "NET_AMT";
        cNet.HeaderText = "Net Amount";
        cNet.Width = 70;
        cNet.DefaultCellStyle.Format = "c";
        cNet.ReadOnly = true;
        dgTransaction.Columns.Add(cNet);

        DataGridViewTextBoxColumn cGST = new DataGridViewTextBoxColumn();
        cGST.Name = "GST_AMT";
        cGST.DataPropertyName = "GST_AMT";
        cGST.HeaderText = "GST";
        cGST.Width = 70;
        cGST.DefaultCellStyle.Format = "c";
        cGST.ReadOnly = true;
        dgTransaction.Columns.Add(cGST);


        // Turned off before binding, so the fields the query returns add no columns beyond the
        // fifteen defined here.
        dgTransaction.AutoGenerateColumns = false;
        if (blnNew)
        { 
            dgTransaction.EndEdit();
        }

        ((DataGridViewTextBoxColumn)dgTransaction.Columns[PAYER_PAYEE]).MaxInputLength = 20;
        // Binding happens only after every column exists, so cells fill by DataPropertyName.
        dgTransaction.DataSource = bs;
        dgTransaction.Focus();

        if (blnNew)
        { 
            // A fresh dissection's only row starts at 100 percent of its total.
            dgTransaction.Rows[0].Cells[PERCENT].Value = "100";
        }

	}
	
	/// <summary>
	/// Checks one row before the Down arrow adds a row after it. The COA must be valid for this
	/// type and company, the total must parse, and a zero total needs the user to press OK. On
	/// success the row's net and GST are rewritten.
	/// </summary>
	private bool validateRow(int RowIndex)
	{
        // Commits any pending edit so the checks read the current cell values.
        dgTransaction.EndEdit();
        string strCOA = VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[COA_NAME].Value);
        AFIcontrol objVALDEROControl = AFIcontrol.Instance;
        long CompanyID = objVALDEROControl.ActiveCompanyId;
        DataGridViewRow CurrentRow = dgTransaction.Rows[RowIndex];


        if (!COA.isValidCOAName(strCOA, this.strCOAType, CompanyID))
        {
            VALDEROError Error = new VALDEROError(1027);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.OK);
            return false;
        }

        decimal NumVal;
        
        // Parses in the current culture with the currency symbol allowed, so the "c" text the
        // column displays parses back to its number.
        if (!decimal.TryParse(VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[TOTAL].Value).Trim(), NumberStyles.Number | NumberStyles.AllowCurrencySymbol, System.Threading.Thread.CurrentThread.CurrentCulture, out NumVal))
        {
            VALDEROError Error = new VALDEROError(1026);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            MessageBox.Show(strErrorNo + ": " + strErrorMessage, "AMT Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        // A zero total only warns: OK accepts the row and Cancel rejects it.
        if (NumVal == 0)
        {
            VALDEROError Error = new VALDEROError(1040);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            if (MessageBox.Show(strErrorNo + ": " + strErrorMessage, "AMT Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
            {
                return false;
            }
        }
        // Net and GST follow the row's amount and flag, as recalc works them out.
        decimal decRowAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(CurrentRow.Cells[AMOUNT].Value).ToString());
        decimal decRowGST = VALDEROLibrary.GST(decRowAmount, VALDEROLibrary.StringNullVal(CurrentRow.Cells[GST_FLAG].Value));
        // Net is amount minus GST, so net plus GST always equals the row's amount.
        dgTransaction.Rows[RowIndex].Cells[NET_AMT].Value = decRowAmount - decRowGST;
        dgTransaction.Rows[RowIndex].Cells[GST_AMT].Value = decRowGST;
        

        return true;
    }
    /// <summary>
    /// Only the TOTAL and PERCENTAGE columns are checked, chosen by the column's Name. Setting
    /// e.Cancel keeps the user in the cell.
    /// </summary>
    private void dgTransaction_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        int ColIndex = e.ColumnIndex;
        int RowIndex = e.RowIndex;
        // FormattedValue is the text as typed, before it is committed to the cell.
        string strValue = e.FormattedValue.ToString();
        
        DataGridViewRow CurrentRow;
        CurrentRow = dgTransaction.CurrentRow;

        // blnValidating: recalc ends the edit, and on Mono that runs this handler again inside itself.
        if (this.RowunderConstruction || blnValidating)
        {
            return;
        }

        blnValidating = true;
        try
        {
        string strHeader = dgTransaction.Columns[ColIndex].Name;
        switch (strHeader)
        {
            case "TOTAL":
                decimal NumVal;
                if (!decimal.TryParse(strValue.Trim(), NumberStyles.Number | NumberStyles.AllowCurrencySymbol, System.Threading.Thread.CurrentThread.CurrentCulture, out NumVal))
                {
                    VALDEROError Error = new VALDEROError(1026);
                    string strErrorNo = Error.errorNo;
                    string strErrorMessage = Error.errorMessage;
                    MessageBox.Show(strErrorNo + ": " + strErrorMessage, "AMT Error", MessageBoxButtons.OK);
                    e.Cancel = true;
                }
                // recalc runs even after an unparsable total. It works from the committed cell
                // values that its own EndEdit leaves.
                this.recalc();
                break;


            case "PERCENTAGE":
                if (!VALDEROLibrary.isNumericDecimal(strValue.Trim()))
                {
                    VALDEROError Error = new VALDEROError(1028);
                    string strErrorNo = Error.errorNo;
                    string strErrorMessage = Error.errorMessage;
                    MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Validation", MessageBoxButtons.OK);
                    e.Cancel = true;
                    break;
                }
                decimal decPercent;
                decPercent = Convert.ToDecimal(strValue.Trim());
                // The accepted range is above 0 up to 100: 0 and 100.5 are rejected, while 0.5 and
                // 100 pass.
                if (decPercent <= 0 || decPercent > 100)
                {
                    VALDEROError Error = new VALDEROError(1029);
                    string strErrorNo = Error.errorNo;
                    string strErrorMessage = Error.errorMessage;
                    MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Validation", MessageBoxButtons.OK);
                    e.Cancel = true;
                }

                break;

            default:
                // Other columns pass without checks and are only logged to the console.
                Console.WriteLine("dgTransaction_CellValidating - Default case - " + strHeader);
                break;
        }
        }
        finally
        {
            // The flag is cleared even when a message box or recalc throws, so later validations
            // still run.
            blnValidating = false;
        }
    }

    /// <summary>
    /// Re-entry guards: blnValidating for CellValidating and blnEndingEdit for recalc.
    /// </summary>
    private bool blnValidating;
    private bool blnEndingEdit;
	#endregion
	
	#region Context Menu
	/// <summary>
	/// Lets the user pick an account for the current row. frmCOA reports its choice through the
	/// AFIcontrol singleton, and those values are read after the dialog closes.
	/// </summary>
	private void btnCOA_Click(object sender, System.EventArgs e)
	{
		
		AFIcontrol objVALDEROControl = AFIcontrol.Instance;
		int Index;

        Index = dgTransaction.CurrentRow.Index;
		DataGridViewRow currentRow= dgTransaction.Rows[Index];
        
		// The row's current description is passed to the picker.
		frmCOA COAForm = new frmCOA(this.strCOAType, VALDEROLibrary.StringNullVal(currentRow.Cells[COA_DESC].Value).ToString());
		COAForm.ShowDialog(this);
		COAForm.Dispose();

		try
		{
            // COASelected tells whether the user picked an account or closed the dialog without
            // one.
            if (objVALDEROControl.COASelected)
            {
                currentRow.Cells[COAID].Value = objVALDEROControl.SelectedCOAId;
                currentRow.Cells[COA_NAME].Value = objVALDEROControl.SelectedCOA;
                currentRow.Cells[COA_DESC].Value = objVALDEROControl.SelectedCOADesc;
                currentRow.Cells[GST_FLAG].Value = objVALDEROControl.SelectedCOAFlag;
                // Both the hidden flag and the dropdown are set, because recalc and Save read the
                // hidden flag while the user sees the dropdown.
                currentRow.Cells[GST_DROP_DOWN].Value = objVALDEROControl.SelectedCOAFlag;
                // Moves to the percent cell and opens it for editing, the next value the user
                // usually enters.
                dgTransaction.CurrentCell = currentRow.Cells[PERCENT];
                dgTransaction.BeginEdit(true);
            }
		}
		catch
		{}	


	}
	#endregion
	
	#region dgTransaction cell events
    /// <summary>
    /// btnCOA is enabled only while the COA_NAME column is current. On entering any other cell, an
    /// enabled button marks that the user has just left COA_NAME, so the typed code is looked up
    /// then.
    /// </summary>
    private void dgTransaction_CellEnter(object sender, DataGridViewCellEventArgs e)
    {
        int ColumnIndex = e.ColumnIndex;
        int RowIndex = e.RowIndex;

       
        // DirtyRow records that the current row has uncommitted changes.
        if (dgTransaction.IsCurrentRowDirty)
        {
            DirtyRow = true;
        }

        if (ColumnIndex == COA_NAME)
        {
            btnCOA.Enabled = true;
        }
        else
        {
            // The button being enabled is the sign that the previous cell was COA_NAME; disabling
            // it first keeps the lookup from repeating on the next cell.
            if (btnCOA.Enabled)
            {
                btnCOA.Enabled = false;

                try
                {


                    string strCOA = VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[COA_NAME].Value);
                    AFIcontrol objVALDEROControl = AFIcontrol.Instance;
                    long CompanyID = objVALDEROControl.ActiveCompanyId;
                    // A blank code is left alone, with neither a lookup nor an error.
                    if (strCOA != "")
                    {
                        DataGridViewRow CurrentRow = dgTransaction.Rows[RowIndex];
                        // A valid code is replaced by the account's own name, description and flag
                        // from the COA record.
                        if (COA.isValidCOAName(strCOA, this.strCOAType, CompanyID))
                        {
                            COA objCOA = new COA(strCOA, this.strCOAType, CompanyID);
                            CurrentRow.Cells[COAID].Value = objCOA.COAId;
                            CurrentRow.Cells[COA_NAME].Value = objCOA.COAName;
                            CurrentRow.Cells[COA_DESC].Value = objCOA.COADesc;
                            CurrentRow.Cells[GST_DROP_DOWN].Value = objCOA.COAGST;
                            CurrentRow.Cells[GST_FLAG].Value = objCOA.COAGST;
                            dgTransaction.BeginEdit(true);

                        }
                        else
                        {
                            
                            // An unknown code shows an error but stays in the cell; validateRow
                            // and Save check it again later.
                            VALDEROError Error = new VALDEROError(1027);
                            string strErrorNo = Error.errorNo;
                            string strErrorMessage = Error.errorMessage;
                            MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.OK);
                         
                        }
                    }



                }
                catch (NullReferenceException)
                {

                }
            }
        }
    }
	
	/// <summary>
	/// Reacts to committed values. Percent changes and dropdown changes both rework the current row
	/// through recalc.
	/// </summary>
	private void dgTransaction_CellValueChanged(object sender,DataGridViewCellEventArgs e)
	{
        int ColumnIndex = e.ColumnIndex;
        int RowIndex = e.RowIndex;

        DataGridViewRow CurrentRow;
        CurrentRow = dgTransaction.CurrentRow;

        string strHeader = dgTransaction.Columns[ColumnIndex].Name;
        switch (strHeader)
        {
            case "PERCENTAGE":
                try
                {
                    // The conversion runs before recalc. A null cell throws NullReferenceException
                    // at ToString, which is caught, so recalc is skipped.
                    decimal PC = Convert.ToDecimal(CurrentRow.Cells[ColumnIndex].Value.ToString());
                    recalc();
                }
                catch (NullReferenceException)
                {
                }
                break;

            case "GST_DROPDOWN":
                try
                {
                    // Copies the dropdown choice into the hidden GST_FLAG, the column recalc and
                    // Save read.
                    CurrentRow.Cells[GST_FLAG].Value = CurrentRow.Cells[GST_DROP_DOWN].Value;
                    recalc();
                }
                catch (NullReferenceException)
                {
                }
                break;
        }
	}
	
	/// <summary>
	/// Reworks only the current row. Amount is total times percent over 100, rounded to two places;
	/// the flag gives GST and net is the remainder. Remaining is then refreshed over all rows.
	/// </summary>
	private void recalc()
	{
		// On Mono the EndEdit below commits the cell again, and the CellValueChanged that raises
		// runs recalc again inside itself.
		if (blnEndingEdit)
		{
			return;
		}
		blnEndingEdit = true;
		dgTransaction.EndEdit();
		blnEndingEdit = false;

        string strFlag;
		decimal decTotal,decPC,decAmount,decNet,decGST;
		
        decTotal = 0;
        decPC = 0;
        decAmount = 0;
        decNet = 0;
        decGST = 0;

		// The current row is used, not the row of the event that called this method.
		DataGridViewRow CurrentRow = dgTransaction.CurrentRow;
		
        strFlag = CurrentRow.Cells[GST_FLAG].Value.ToString();
        decTotal = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(CurrentRow.Cells["TOTAL"].Value).ToString());
        decPC = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(CurrentRow.Cells[PERCENT].Value).ToString());
        decAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(CurrentRow.Cells["AMOUNT"].Value).ToString());
        decNet = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(CurrentRow.Cells["NET_AMT"].Value).ToString());
        decGST = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(CurrentRow.Cells["GST_AMT"].Value).ToString());

        // For example, a total of 1,000 at 25 percent gives 250; a total of 333.33 at 33.3 percent
        // gives 110.99889.
        decAmount = (decTotal * (decPC / 100));
        // decimal Math.Round rounds halves to even by default: 110.99889 becomes 111.00, and 5.125
        // becomes 5.12.
        decAmount = Math.Round(decAmount, 2);

        // GST comes from the rounded amount, so amount, net and GST stay consistent to the cent.
        decGST = VALDEROLibrary.GST(decAmount, strFlag);
        decNet = decAmount - decGST;

        CurrentRow.Cells["TOTAL"].Value = decTotal;
        CurrentRow.Cells["AMOUNT"].Value = decAmount;
        CurrentRow.Cells["NET_AMT"].Value = decNet;
        CurrentRow.Cells["GST_AMT"].Value = decGST;

        // For example, banked 1,000 with row amounts 250 and 600 leaves 150.00 in Remaining.
        this.decRemaining = this.decBankedMoney - this.getAmount();

        this.txtRemaining.Text = decRemaining.ToString("###,###,##0.00");

    }
	
	/// <summary>
	/// The unbound dropdown would show blank for loaded rows, so each row state change copies
	/// GST_FLAG into it.
	/// </summary>
	private void dgTransaction_RowStateChanged(object sender,DataGridViewRowStateChangedEventArgs e)
	{
        // A shared row reports index -1 and has no cells of its own to set.
        if (e.Row.Index != -1)
        {
            dgTransaction.Rows[e.Row.Index].Cells[GST_DROP_DOWN].Value = dgTransaction.Rows[e.Row.Index].Cells[GST_FLAG].Value;;
        }
        
	}
	
	/// <summary>
	/// Fills the new row from the row last left, which RowLeave records, with zero amounts and
	/// 100 percent. RowunderConstruction suppresses cell validation while these cells are set. On
	/// the first row nothing is filled.
	/// </summary>
	private void bindingNavigatorAddNewItem_Click(object sender, System.EventArgs e)						

	{
        // The navigator has just appended the new row. Mono's BindingSource.AddNew leaves the
        // current row where it was, so the new row is the last one and the current row is the one left.
        int CurrentIndex = dgTransaction.RowCount - 1;
        // Records the row being left only when the current row is not the new one.
        if (dgTransaction.CurrentRow != null && dgTransaction.CurrentRow.Index != CurrentIndex) intLastRowIndex = dgTransaction.CurrentRow.Index;
        DataGridViewRow NewRow = dgTransaction.Rows[CurrentIndex];
        RowunderConstruction = true;
        // The first row has no earlier row to copy from, so it is left blank.
        if (CurrentIndex > 0)
		{
			DataGridViewRow PreviousRow = dgTransaction.Rows[this.intLastRowIndex];
			NewRow.Cells[PAYER_PAYEE].Value = PreviousRow.Cells[PAYER_PAYEE].Value;
			NewRow.Cells[COAID].Value = PreviousRow.Cells[COAID].Value;
			NewRow.Cells[COA_NAME].Value = PreviousRow.Cells[COA_NAME].Value;
			NewRow.Cells[COA_DESC].Value = PreviousRow.Cells[COA_DESC].Value;
            NewRow.Cells[REF_NO].Value = PreviousRow.Cells[REF_NO].Value;
			NewRow.Cells[TOTAL].Value = 0;
            NewRow.Cells[AMOUNT].Value = 0;
            NewRow.Cells[NET_AMT].Value = 0;
            NewRow.Cells[GST_AMT].Value = 0;
			NewRow.Cells[PERCENT].Value = 100;


			COA thisCOA = new COA(Convert.ToInt16(VALDEROLibrary.intNullVal(NewRow.Cells[COAID].Value)));
			// The flag is taken from the account's COA record, not from the previous row, so a
			// dropdown change on that row does not carry over.
			NewRow.Cells[GST_FLAG].Value = thisCOA.COAGST;
            NewRow.Cells[GST_DROP_DOWN].Value = thisCOA.COAGST;

            // Editing starts on Payer/Payee of the new row.
            dgTransaction.CurrentCell = NewRow.Cells[PAYER_PAYEE];
            dgTransaction.BeginEdit(true);
		}
        RowunderConstruction = false;
    }
	//-----------------------------------------------------------	
	private void dgTransaction_RowLeave(object sender,DataGridViewCellEventArgs e)
	{
		// Add-new copies from the row recorded here.
		intLastRowIndex = e.RowIndex;
	}
    private void dgTransaction_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
    {

    }

    private void dgTransaction_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
        
    }
	#endregion
	
	#region buttons
	/// <summary>
	/// Save checks first that Remaining is zero and that the date is accepted, then checks every
	/// row's cells, and only then replaces the stored lines. The form closes only when every step
	/// succeeds.
	/// </summary>
	private void btnSave_Click(object sender, System.EventArgs e)
	{
        string strErrorNo;
        string strErrorMessage;
        // Remaining is read back from its "###,###,##0.00" text in the current culture; any value
        // other than exactly zero, such as 0.01, stops the Save.
        if (Convert.ToDecimal(this.txtRemaining.Text.ToString()) != 0)
		{

            VALDEROError Error = new VALDEROError(1030);
            strErrorNo = Error.errorNo;
            strErrorMessage = Error.errorMessage;
            MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Dissection", MessageBoxButtons.OK);
            
			return;
		}
        // validateDate may ask the user to confirm a date outside the current period, and a No
        // answer stops the Save.
        if (!validateDate(txtDate.Text))
        {
            return;
        }
		
		// One Dissect is reused for every row; each property is overwritten per row before save.
		Dissect newDissect = new Dissect(myTransaction);
		// numRows counts down as rows are written. The row saved when it reaches 1, the last grid
		// row, carries the banked amount and Parent "P"; with three rows the saves pass 3, 2 and
		// 1.
		int numRows = dgTransaction.Rows.Count;

        // Every line's cells are converted before the stored rows are deleted, so a line that
        // cannot be saved, such as one with an empty account or amount, stops the Save with
        // nothing lost.
        try
        {
            foreach (DataGridViewRow row in dgTransaction.Rows)
            {
                // A null cell throws here at ToString, and a non-numeric value throws in Convert;
                // either one reaches the catch before anything is deleted.
                Convert.ToInt64(row.Cells[COAID].Value.ToString());
                Convert.ToDecimal(row.Cells["GST_AMT"].Value.ToString());
                Convert.ToDecimal(row.Cells["NET_AMT"].Value.ToString());
                Convert.ToDecimal(row.Cells["AMOUNT"].Value.ToString());
                row.Cells["GST_FLAG"].Value.ToString();
                row.Cells["REF_NO"].Value.ToString();
                row.Cells["PAYER_PAYEE"].Value.ToString();
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
            return;
        }

        // The existing dissection rows are removed before the loop re-inserts them. If an
        // exception is thrown part way, the rows written so far stay saved and are counted in the
        // account, and the form stays open with the grid so a corrected Save replaces them.
        myTransaction.delete();
        try
        {

            foreach (DataGridViewRow row in dgTransaction.Rows)
            {
                newDissect.COAId = Convert.ToInt64(row.Cells[COAID].Value.ToString());
                // A blank payment number is passed through intNullVal before conversion.
                newDissect.PaymentNo = Convert.ToInt64(VALDEROLibrary.intNullVal(row.Cells["PaymentNo"].Value));
                newDissect.GSTAmount = Convert.ToDecimal(row.Cells["GST_AMT"].Value.ToString());
                newDissect.GSTFlag = row.Cells["GST_FLAG"].Value.ToString().Trim();
                newDissect.NetAmount = Convert.ToDecimal(row.Cells["NET_AMT"].Value.ToString());
                newDissect.PayAmt = Convert.ToDecimal(row.Cells["AMOUNT"].Value.ToString());
                newDissect.RecAmt = Convert.ToDecimal(row.Cells["AMOUNT"].Value.ToString());
                // Type "I" keeps each row's own reference; every other type writes the header
                // reference on all rows.
                if (strCOAType == "I")
                {
                    newDissect.RefNo = row.Cells["REF_NO"].Value.ToString().Trim();
                }
                else
                {
                    newDissect.RefNo = this.txtRefNo.Text;
                }
                newDissect.PayerPayee = row.Cells["PAYER_PAYEE"].Value.ToString();
                // The date text is parsed in the current culture.
                newDissect.TransDate = Convert.ToDateTime(txtDate.Text);
                newDissect.TransType = this.strTransType;
                if (numRows == 1)
                {
                    newDissect.BankedAmount = Convert.ToDecimal(txtToBank.Text);
                    newDissect.Parent = "P";
                }
                else
                {
                    newDissect.BankedAmount = 0;
                    newDissect.Parent = "";
                }
                newDissect.Cleared = blnCleared;

                // The countdown value is passed with each row.
                newDissect.save(myTransaction, numRows);
                numRows--;
            }

            // Receives the date the form opened with, even when txtDate was changed.
            newDissect.UpdateAccount(this.strOldTransactionDate);
            // TransId and saved tell the caller that the Save completed.
            TransId = myTransaction.TransID.ToString();
            saved = true;

        }
        catch (Exception ex)
        {
            MessageBox.Show(ex.Message);
            newDissect.UpdateAccount(this.strOldTransactionDate);
            return;
        }
		// Reached only after a Save with no exception.
		Close();
	}
	//-----------------------------------------------------------
	private void btnDelete_Click(object sender, System.EventArgs e)
	{
        // Deletes the linked payments and the stored lines only after the user answers Yes.
        if (MessageBox.Show("Are you sure you wish to delete the whole dissection?", "Dissection", MessageBoxButtons.YesNo) == DialogResult.Yes)
        {
            foreach (DataGridViewRow row in dgTransaction.Rows)
            {
                // A blank payment cell reads as zero and is skipped.
                lngPaymentNo = VALDEROLibrary.toLong(VALDEROLibrary.StringZeroValue(row.Cells[PAYMENT_NO].Value));
                if (lngPaymentNo > 0)
                {
                    Payment thisPayment = new Payment(lngPaymentNo);
                    thisPayment.delete();
                }
            }

            // The transaction's stored lines go after their payments.
            myTransaction.delete();
		    Close();
        }
	}
	//------------------------------------------------------------
	private void btnCancel_Click(object sender, System.EventArgs e)
	{
        // Without invoice changes, Cancel closes with nothing written. With them, the payments are
        // rebuilt from the load snapshot and the reloaded grid is saved again.
        if (MessageBox.Show("Cancel all changes?", "Dissection", MessageBoxButtons.YesNo) == DialogResult.Yes)
		{
            if (VALDEROLibrary.InvoiceLicenced() && blnInvoiceChanged)
            {
                // This deletes the current linked payments, recreates the snapshot payments and
                // reloads the grid from tblDissect, so the loop below writes the reloaded rows.
                ReverseInvoicePayments();
                Dissect newDissect = new Dissect(myTransaction);

                int numRows = dgTransaction.Rows.Count;
                // RowNo counts up from 1. The first grid row is written with 1 and becomes the
                // parent row that carries the banked amount.
                int RowNo = 1;

                // The stored lines are deleted before the reloaded rows are written back.
                myTransaction.delete();
                try
                {
                    foreach (DataGridViewRow row in dgTransaction.Rows)
                    {
                        newDissect.COAId = Convert.ToInt64(row.Cells[COAID].Value.ToString());
                        newDissect.PaymentNo = Convert.ToInt64(VALDEROLibrary.intNullVal(row.Cells["PaymentNo"].Value));
                        newDissect.GSTAmount = Convert.ToDecimal(row.Cells["GST_AMT"].Value.ToString());
                        newDissect.GSTFlag = row.Cells["GST_FLAG"].Value.ToString().Trim();
                        newDissect.NetAmount = Convert.ToDecimal(row.Cells["NET_AMT"].Value.ToString());
                        newDissect.PayAmt = Convert.ToDecimal(row.Cells["AMOUNT"].Value.ToString());
                        newDissect.RecAmt = Convert.ToDecimal(row.Cells["AMOUNT"].Value.ToString());
                        if (strCOAType == "I")
                        {
                            newDissect.RefNo = row.Cells["REF_NO"].Value.ToString().Trim();
                        }
                        else
                        {
                            newDissect.RefNo = this.txtRefNo.Text;
                        }
                        newDissect.PayerPayee = row.Cells["PAYER_PAYEE"].Value.ToString();
                        newDissect.TransDate = Convert.ToDateTime(txtDate.Text);
                        newDissect.TransType = this.strTransType;
                        if (RowNo == 1)
                        {
                            newDissect.BankedAmount = Convert.ToDecimal(txtToBank.Text);
                            newDissect.Parent = "P";
                        }
                        else
                        {
                            newDissect.BankedAmount = 0;
                            newDissect.Parent = "";
                        }
                        newDissect.save(myTransaction, RowNo);

                        RowNo++;
                    }

                    newDissect.UpdateAccount(this.strOldTransactionDate);
                }
                catch (Exception ex)
                {
                    // A stored dissection was deleted above, so the error is shown and the form
                    // stays open, as Save does; a new one had nothing stored.
                    if (!myTransaction.isNew())
                    {
                        MessageBox.Show(ex.Message);
                        newDissect.UpdateAccount(this.strOldTransactionDate);
                        return;
                    }
                }
            }
			// Also reached when writing fails for a new transaction, since that one had nothing
			// stored.
			Close();
		}
	}
	#endregion
	
	#region Invoice Bits
    /// <summary>
    /// The action depends on the row. A row linked to a payment opens that payment for editing; any
    /// other row opens a blank receipt at the form's date. A saved or deleted receipt is reflected
    /// in the grid and sets blnInvoiceChanged.
    /// </summary>
    private void btnInvoice_Click(object sender, EventArgs e)
    {
        int RowIndex = dgTransaction.CurrentRow.Index;
        // Tested first, so a new row that already has a payment goes to the edit branch.
        if (isInvoice(RowIndex))
        {
            lngPaymentNo = Convert.ToInt64(VALDEROLibrary.intNullVal(dgTransaction.CurrentRow.Cells[PAYMENT_NO].Value));
            VALDERO.VALDEROInvoice.frmReceipts frmInv;

            // A row linked to payment 0 gets a blank receipts form.
            if (lngPaymentNo == 0)
            {
                frmInv = new VALDERO.VALDEROInvoice.frmReceipts();
            }
            else
            {
                frmInv = new VALDERO.VALDEROInvoice.frmReceipts(lngPaymentNo, -1, -1);
            }

            using (frmInv)
            {
                frmInv.ShowDialog(this);
                // The list and number are read after the dialog closes but before the using block
                // disposes the form.
                myListPayments = frmInv.ListPayments;
                lngPaymentNo = frmInv.PaymentNo;



                // A deleted payment removes its row only when the row has a TRANS_ID; recalc then
                // refreshes Remaining.
                if (frmInv.RecordDeleted)
                {
                    int numRows = dgTransaction.RowCount;
                    if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[TRANS_ID].Value) != "")
                    {
                        dgTransaction.Rows.RemoveAt(RowIndex);
                        recalc();
                        this.blnInvoiceChanged = true;
                        return;
                    }
                }
                // A saved payment replaces every row with its number through PaymentChanged.
                if (frmInv.RecordSaved)
                {
                    recalc();
                    this.PaymentChanged(lngPaymentNo);
                    this.blnInvoiceChanged = true;
                    return;
                }
            }

        }
        else if (isNewRow(RowIndex))
        {
            // Branch for a row not yet stored; the receipt opens at the form's date and saved
            // payments become rows through PaymentMade.
            using (VALDERO.VALDEROInvoice.frmReceipts frmInv = new VALDERO.VALDEROInvoice.frmReceipts(this.txtDate.Text))
            {
                frmInv.ShowDialog(this);
                lngPaymentNo = frmInv.PaymentNo;
                myListPayments = frmInv.ListPayments;
                if (frmInv.RecordSaved)
                {
                    recalc();
                    this.PaymentMade(lngPaymentNo);
                    this.blnInvoiceChanged = true;
                    return;
                }
            }
        }
        else
        {
            //Not in New Row
            VALDERO.VALDEROInvoice.frmReceipts frmInv = new VALDERO.VALDEROInvoice.frmReceipts(this.txtDate.Text);

            // Stored rows without a payment take the same path as new rows, and the form is
            // disposed explicitly.
            frmInv.ShowDialog(this);
            lngPaymentNo = frmInv.PaymentNo;
            myListPayments = frmInv.ListPayments;
            if (frmInv.RecordSaved)
            {
                recalc();
                this.PaymentMade(lngPaymentNo);
                this.blnInvoiceChanged = true;
            }
            frmInv.Dispose();
        }



    }
    /// <summary>
    /// A row counts as an invoice row when its payment number is not zero; a negative index returns
    /// false before any cell is read.
    /// </summary>
    private bool isInvoice(int RowIndex)
    {
        if (RowIndex < 0)
        {
            return false;
        }
        if (VALDEROLibrary.intNullVal(dgTransaction.Rows[RowIndex].Cells[PAYMENT_NO].Value) == 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// A row is new when its TRANS_ID is blank. Rows read from tblDissect carry one, while rows
    /// added through dt.NewRow do not.
    /// </summary>
    private bool isNewRow(int RowIndex)
    {
        if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[TRANS_ID].Value) == "")
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// Writes each payment in myListPayments into the grid. The last row is reused when its amount
    /// is zero or blank; otherwise a row is appended to dt.
    /// </summary>
    private void PaymentMade(long PaymentNo)
    {
        int ListCount = myListPayments.Count();
        var now = DateTime.Now;


        foreach (VALDERO.General.InvPayment thisPayment in myListPayments)
        {
            // Recomputed on every pass, so each payment after the first finds the last row already
            // filled and gets a new row.
            int NewRowIndex = dgTransaction.RowCount - 1;
            // With no rows at all, one is added and used.
            if (NewRowIndex == -1)
            {
                DataRow row = dt.NewRow();
                dt.Rows.Add(row);
                bs.DataSource = dt;
                bnTrans.BindingSource = bs;
                NewRowIndex = 0;
            }

            DataGridViewRow CurrRow = dgTransaction.Rows[NewRowIndex];
            // For example, with two rows whose last amount is 50, the first payment goes into a
            // new third row and the second into a fourth.
            if (Convert.ToDecimal(VALDEROLibrary.StringZeroValue(CurrRow.Cells["AMOUNT"].Value)) != 0)
            {
                DataRow row = dt.NewRow();
                dt.Rows.Add(row);
                bs.DataSource = dt;
                bnTrans.BindingSource = bs;

                CurrRow = dgTransaction.Rows[NewRowIndex + 1];
            }


            CurrRow.Cells["PAYER_PAYEE"].Value = thisPayment.Payer;
            CurrRow.Cells["COAID"].Value = thisPayment.COAId;

            COA thisCOA = new COA(thisPayment.COAId);

            CurrRow.Cells["COA_NAME"].Value = thisCOA.COAName;
            CurrRow.Cells["COA_DESC"].Value = thisCOA.COADesc;

            CurrRow.Cells["GST_FLAG"].Value = thisCOA.COAGST;
            CurrRow.Cells["GST_DROPDOWN"].Value = thisCOA.COAGST;

            CurrRow.Cells["REF_NO"].Value = thisPayment.RefNo;
            CurrRow.Cells["PaymentNo"].Value = thisPayment.PaymentNo;

            // A payment of 100 with GST of 10 gives total and amount of 110, net 100 and GST 10.
            CurrRow.Cells["TOTAL"].Value = thisPayment.Amount + thisPayment.GST;
            CurrRow.Cells["AMOUNT"].Value = thisPayment.Amount + thisPayment.GST;

            CurrRow.Cells["NET_AMT"].Value = thisPayment.Amount;
            CurrRow.Cells["GST_AMT"].Value = thisPayment.GST;

            // At 100 percent the total equals the amount, so a later recalc keeps 110.
            CurrRow.Cells["PERCENTAGE"].Value = 100;
            NewRowIndex++;
        }



    }
    /// <summary>
    /// Swaps the rows of one payment for its current allocation: matching rows leave dt, and
    /// PaymentMade re-adds them from myListPayments.
    /// </summary>
    private void PaymentChanged(long PaymentNo)
    {
        // Runs backwards so each removal cannot shift a row not yet checked.
        for (int i = dt.Rows.Count - 1; i >= 0; i--)
        {
            if (VALDEROLibrary.toLong(VALDEROLibrary.StringZeroValue(dt.Rows[i]["PaymentNo"].ToString())) == PaymentNo)
            {
                dt.Rows.RemoveAt(i);
            }
        }

        this.PaymentMade(PaymentNo);
    }
    private void SaveTransPayRecord(Transact MyTransact)
    {
    }


    /// <summary>
    /// Snapshot taken at load, before this form changes anything. For each tblDissect row with a
    /// payment, it records the Payment's fields with the row's TRANS_ID, ENTRY_NO and reference,
    /// plus the payment's tblInvoicePayment allocations.
    /// </summary>
    private void SetUpInvoicePayments()
    {
    long PayNo = 0;

        string strSQL;
        strSQL = "SELECT * FROM tblDissect";

        AFIdbase myDB = VALDEROLibrary.dataBase();

        foreach(DataRow row in myDB.VALDERODataTable(strSQL).Rows)
        {
            // Rows without a payment give zero and are skipped.
            PayNo = (VALDEROLibrary.toLong(row["Paymentno"].ToString()));
            if (PayNo > 0)
            {
                Payment thisPayment = new Payment(PayNo);

                initPayment myPayment;
                // TRANS_ID and ENTRY_NO are kept so ChangeDisTable can later find this exact row.
                myPayment.xnId = Convert.ToDateTime(row["TRANS_ID"].ToString());
                myPayment.EntryNo = VALDEROLibrary.toLong(row["ENTRY_NO"].ToString());
                myPayment.PaymentNo = thisPayment.PaymentNo;
                myPayment.CompanyId = thisPayment.CompanyId;
                myPayment.Amount = thisPayment.Amount;
                myPayment.CustomerId = thisPayment.CustomerId;
                DateTime dt = thisPayment.Date;
                // The short date string drops the time; ReverseInvoicePayments parses it back in
                // the same culture.
                myPayment.PaymentDate = dt.ToShortDateString();
                myPayment.Ref = thisPayment.Ref;
                myPayment.disRef = VALDEROLibrary.StringNullVal(row["REF_NO"].ToString());
                myPayment.PaymentMethod = thisPayment.PaymentMethod;

                myListInitPayments.Add(myPayment);

                // Reads the allocations of this payment only.
                strSQL = "SELECT * FROM tblInvoicePayment WHERE PaymentNo = " + PayNo;
                
                foreach (DataRow InvRow in myDB.VALDERODataTable(strSQL).Rows)
                {
                    initInvoicePayments Inv;
                    Inv.InvoiceNo = VALDEROLibrary.toLong(InvRow["InvoiceNo"].ToString());
                    Inv.CompanyId = VALDEROLibrary.toLong(InvRow["CompanyId"].ToString());
                    Inv.PaymentNo = VALDEROLibrary.toLong(InvRow["PaymentNo"].ToString());
                    Inv.PaymentAmount = Convert.ToDecimal(InvRow["PaymentAmount"].ToString());
                    Inv.GSTFlag = VALDEROLibrary.StringNullVal(InvRow["GSTFlag"].ToString());
                    Inv.BankedAmount = Convert.ToDecimal(InvRow["BankedAmount"].ToString());
                    myListInitInvoicePayments.Add(Inv);
                }

            }
        }

    }
    /// <summary>
    /// Restores the payments captured at load. It deletes every payment now linked to a grid row,
    /// recreates each snapshot payment with its allocations, writes each new number into its
    /// tblDissect row, and reloads the grid.
    /// </summary>
    public void ReverseInvoicePayments()
    {
        long myPaymentNo = 0;
        // Runs backwards so each RemoveAt leaves the unvisited rows' indexes unchanged.
        for (int i = dgTransaction.Rows.Count - 1; i >= 0; i--)
        {
            DataGridViewRow row = dgTransaction.Rows[i];
            myPaymentNo = VALDEROLibrary.toLong(VALDEROLibrary.StringZeroValue(row.Cells["PaymentNo"].Value));
            if (myPaymentNo > 0)
            {
                Payment delPay = new Payment(myPaymentNo);
                delPay.delete();
                dgTransaction.Rows.RemoveAt(row.Index);
            }
        }

        // Each snapshot payment is recreated as a new Payment; its number is the one save gives
        // it.
        foreach (initPayment iniPay in myListInitPayments)
        {
            Payment myPayment = new Payment();
            myPayment.CompanyId = iniPay.CompanyId;
            myPayment.Amount = iniPay.Amount;
            myPayment.Date = Convert.ToDateTime(iniPay.PaymentDate);
            myPayment.Ref = iniPay.Ref;
            myPayment.PaymentMethod = iniPay.PaymentMethod;
            myPayment.CustomerId = iniPay.CustomerId;

            // Allocations are found by the payment's number at load.
            foreach (initInvoicePayments iniInv in myListInitInvoicePayments)
            {
                if (iniInv.PaymentNo == iniPay.PaymentNo)
                {
                    InvoicePayment delInv = new InvoicePayment();

                    delInv.InvoiceID = iniInv.InvoiceNo;
                    delInv.Amount = iniInv.PaymentAmount;
                    delInv.GSTFlag = iniInv.GSTFlag;

                    myPayment.InvoicePay.Add(delInv);
                }
            }

            myPayment.save();
            // Relinks the original tblDissect row to the recreated payment.
            this.ChangeDisTable(iniPay.xnId, iniPay.EntryNo, myPayment.PaymentNo);
        }

        // Reloading from tblDissect replaces the grid's unsaved rows with the stored ones, which
        // now show the new payment numbers.
        SetDataGrid();
    }
    /// <summary>
    /// Points one tblDissect row, found by TRANS_ID and ENTRY_NO, at a payment number.
    /// </summary>
    private void ChangeDisTable(DateTime XnId, long EntryNo, long PaymentNo)
    {
        string strSQL;
        // The id is written through the database's SQLDate format, and the numbers are placed into
        // the SQL text as they are.
        strSQL = "UPDATE tblDissect SET PaymentNo = " + PaymentNo + " WHERE TRANS_ID = " + VALDEROLibrary.dataBase().SQLDate(XnId.ToString()) + " AND ENTRY_NO = " + EntryNo;

        AFIdbase myDB = VALDEROLibrary.dataBase();
        myDB.executeQuery(strSQL);
    }
	#endregion

    /// <summary>
    /// Deleting a row also deletes its linked payment and marks the invoices as changed, so Cancel
    /// restores the payments captured at load. The row is removed here, after its payment is read.
    /// </summary>
    private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
    {
        if (dgTransaction.CurrentRow == null) return;
        lngPaymentNo = VALDEROLibrary.toLong(VALDEROLibrary.StringZeroValue(dgTransaction.CurrentRow.Cells[PAYMENT_NO].Value));
        if (lngPaymentNo > 0)
        {
            Payment delPayment = new Payment(lngPaymentNo);
            delPayment.delete();
            this.blnInvoiceChanged = true;
        }
        // Removing through bs also removes the row from dt, and the grid follows.
        bs.RemoveAt(dgTransaction.CurrentRow.Index);
        // Remaining is recomputed over the rows left.
        this.txtRemaining.Text = Convert.ToString(calcDifference().ToString("###,###,##0.00"));
        
    }
	
	#region public functions

	/// <summary>
	/// Reads txtDate and turns it into a date, then applies the account's limits. A date that is
	/// not valid, or one after the month end, is rejected. A date before the system start or the
	/// month start asks the user, and No rejects it.
	/// </summary>
	private bool validateDate(string inDate)
	{
		AFIcontrol objAFIcontrol = AFIcontrol.Instance;
		
		Account thisAccount = new Account(objAFIcontrol.ActiveAccountId);
		string strInputDate = "";
		string strDate;
		
		// The check uses the text box itself.
		strDate = txtDate.Text;
		DateTime dtyDate = Convert.ToDateTime("1/1/1900");
		// Commits any grid edit before Save goes on to read the cells.
		dgTransaction.EndEdit();
				
		// A blank date leaves strInputDate empty for ValidDate, and dtyDate keeps its initial
		// value.
		if (strDate != "")
		{
			// With an MSAccess database the text is parsed in the current culture; other databases
			// try yyyyMMdd first.
			if (objAFIcontrol.dbType == "MSAccess")
			{
				dtyDate = Convert.ToDateTime(strDate);
			}
			else
			{
				try
				{
                    dtyDate = DateTime.ParseExact(strDate, "yyyyMMdd", CultureInfo.InvariantCulture);
				}
				catch (Exception ex)
				{
					// A date that is not yyyyMMdd (FormatException) is converted from the display
					// format; any other failure rejects the date.
					switch(ex)
					{
						case FormatException _:
							strDate = VALDEROLibrary.ConvertDate(strDate);
                            dtyDate = DateTime.ParseExact(VALDEROLibrary.stringTransDate(Convert.ToDateTime(strDate)), "yyyyMMdd", CultureInfo.InvariantCulture);
							break;
						default:
							return false;
					}
				}
				
			}
			// The date is checked as a short date string in the current culture.
			strInputDate = dtyDate.ToShortDateString();
		}

        if (!VALDEROLibrary.ValidDate(strInputDate))
        {
            VALDEROError Error = new VALDEROError(1025);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            DialogResult result = MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.OK);
            
            return false;
        }

        // A date before both the system start and the month start gives two prompts in turn.
        if (dtyDate < thisAccount.SystemStartDate)
        {
            VALDEROError Error = new VALDEROError(1036);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            DialogResult result = MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
		    if (result == DialogResult.No)
		    {
                return false;
		    }
            
        }
        if (dtyDate < thisAccount.MonthStartDate)
		{
            VALDEROError Error = new VALDEROError(1034);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            DialogResult result = MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if (result == DialogResult.No)
			{
				return false;
			}
		}
		// A date past the month end cannot be confirmed; it always rejects.
		if (dtyDate > thisAccount.MonthEndDate)
		{
            VALDEROError Error = new VALDEROError(1035);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            DialogResult result = MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
		}
		return true;
	}
	#endregion

    #region Amount Validation
    private void txtToBank_Leave(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// An accepted value becomes the new banked figure and Remaining is recomputed; an unparsable
    /// value keeps the focus in the box.
    /// </summary>
    private void txtToBank_Validating(object sender, CancelEventArgs e)
    {
        decimal NumVal;
        // This overload allows thousands separators but no currency symbol, so "1,500.5" passes
        // and "$500" fails.
        if (Decimal.TryParse((sender as TextBox).Text, out NumVal))
        {
            this.decBankedMoney = NumVal;
            // The value is shown back in the display format, for example 1,500.50.
            this.txtToBank.Text = Convert.ToString(decBankedMoney.ToString("###,###,##0.00"));
            this.txtRemaining.Text = Convert.ToString(calcDifference().ToString("###,###,##0.00"));


        }
        else
        {
            // e.Cancel keeps the focus here until the text parses.
            VALDEROError Error = new VALDEROError(1026);
            {
                string strErrorNo = Error.errorNo;

                {
                    string strErrorMessage = Error.errorMessage;
                    MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Dissection", MessageBoxButtons.OK);
                    e.Cancel = true;
                }
            }
        }
    }
    #endregion
    #region Handle Date

    private void txtDate_TextChanged(object sender, EventArgs e)
    {

    }
   

    /// <summary>
    /// Leave cannot be cancelled, so an invalid date sends the focus back to the box instead.
    /// </summary>
    private void txtDate_Leave(object sender, EventArgs e)
    {
        if (!VALDEROLibrary.ValidDate(txtDate.Text))
        {
            VALDEROError Error = new VALDEROError(1025);
            string strErrorNo = Error.errorNo;
            string strErrorMessage = Error.errorMessage;
            MessageBox.Show(strErrorNo + ": " + strErrorMessage, "Date Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            txtDate.Focus();
            return;
        }
    }

    #endregion

    private void txtRefNo_Leave(object sender, EventArgs e)
    {

    }

    private void dgTransaction_KeyDown(object sender, KeyEventArgs e)
    {
        // With every row removed there is no current row to act on.
        if (dgTransaction.CurrentRow == null) return;

        // Escape discards only a row that is not yet stored, deleting its linked payment first;
        // stored rows stay.
        if (e.KeyCode == Keys.Escape)
        {
            int CurrentRow = dgTransaction.CurrentRow.Index;
            int MaxCount = dgTransaction.RowCount;
            if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[CurrentRow].Cells[TRANS_ID].Value) == "")
            {
                lngPaymentNo = VALDEROLibrary.toLong(VALDEROLibrary.StringZeroValue(dgTransaction.CurrentRow.Cells[PAYMENT_NO].Value));
                if (lngPaymentNo > 0)
                {
                    Payment delPayment = new Payment(lngPaymentNo);
                    delPayment.delete();
                }
                dgTransaction.Rows.RemoveAt(CurrentRow);
            }

        }

        // Down on the last row validates it, then appends a row that copies the payer, account and
        // reference, with zero amounts, 100 percent and the account's flag.
        if (e.KeyCode == Keys.Down)
        {
            int CurrentRow = dgTransaction.CurrentRow.Index;
            int MaxCount = dgTransaction.RowCount;
            if (CurrentRow == MaxCount - 1)
            {
                // The reference is taken before the append, which adds the new row after it.
                DataGridViewRow PreviousRow = dgTransaction.Rows[CurrentRow];
                //if not valid take a step back
                if (!validateRow(CurrentRow))
                {
                    return;
                }

                // Added to dt and shown through bs, because the grid does not let the user add
                // rows.
                DataRow row = dt.NewRow();
                dt.Rows.Add(row);
                bs.DataSource = dt;
                bnTrans.BindingSource = bs;
                DataGridViewRow NewRow = dgTransaction.Rows[CurrentRow + 1];
                NewRow.Cells[PAYER_PAYEE].Value = PreviousRow.Cells[PAYER_PAYEE].Value;
                NewRow.Cells[COAID].Value = PreviousRow.Cells[COAID].Value;
                NewRow.Cells[COA_NAME].Value = PreviousRow.Cells[COA_NAME].Value;
                NewRow.Cells[COA_DESC].Value = PreviousRow.Cells[COA_DESC].Value;
                NewRow.Cells["REF_NO"].Value = PreviousRow.Cells["REF_NO"].Value;
                NewRow.Cells[TOTAL].Value = 0;
                NewRow.Cells[AMOUNT].Value = 0;
                NewRow.Cells[NET_AMT].Value = 0;
                NewRow.Cells[GST_AMT].Value = 0;
                NewRow.Cells[PERCENT].Value = 100;
                
                COA thisCOA = new COA(Convert.ToInt16(VALDEROLibrary.intNullVal(NewRow.Cells[COAID].Value)));
                NewRow.Cells[GST_FLAG].Value = thisCOA.COAGST;
                NewRow.Cells[GST_DROP_DOWN].Value = thisCOA.COAGST;

                // Editing starts on the new row's Payer/Payee.
                dgTransaction.CurrentCell = NewRow.Cells[PAYER_PAYEE];
                dgTransaction.BeginEdit(true);
                DirtyRow = true;
                
            }
            
        }

        

    }

    /// <summary>
    /// Keeps every row's REF_NO equal to the header reference, which Save writes for all types
    /// except "I".
    /// </summary>
    private void txtRefNo_TextChanged(object sender, EventArgs e)
    {
        foreach (DataGridViewRow row in dgTransaction.Rows)
        {
            row.Cells[REF_NO].Value = this.txtRefNo.Text;
        }
    }

    /// <summary>
    /// Opens the help file at a fixed topic.
    /// </summary>
    private void frmDissection_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
        Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "129");
    }

    #region Windows Form Designer generated code
    protected override void Dispose(bool disposing)
    {
        // A failure while disposing components is caught, so base.Dispose still runs.
        try
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
        }
        catch
        {
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the controls and wires every handler above. AllowUserToAddRows is false, so rows come
    /// only from SetDataGrid, the navigator's Add, the Down arrow and PaymentMade. EditOnEnter
    /// opens a cell for editing as soon as it is entered.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDissection));
        System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
        this.panel1 = new System.Windows.Forms.Panel();
        this.txtRefNo = new System.Windows.Forms.TextBox();
        this.lblRefNo = new System.Windows.Forms.Label();
        this.txtRemaining = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.txtToBank = new System.Windows.Forms.TextBox();
        this.label2 = new System.Windows.Forms.Label();
        this.txtDate = new System.Windows.Forms.TextBox();
        this.label1 = new System.Windows.Forms.Label();
        this.bnTrans = new System.Windows.Forms.BindingNavigator(this.components);
        this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
        this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
        this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
        this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
        this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
        this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
        this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
        this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
        this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
        this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
        this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
        this.btnCOA = new System.Windows.Forms.Button();
        this.btnSave = new System.Windows.Forms.Button();
        this.btnDelete = new System.Windows.Forms.Button();
        this.btnCancel = new System.Windows.Forms.Button();
        this.panel2 = new System.Windows.Forms.Panel();
        this.btnInvoice = new System.Windows.Forms.Button();
        this.dgTransaction = new VALDERODataGridView();
        this.hlpDissection = new System.Windows.Forms.HelpProvider();
        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bnTrans)).BeginInit();
        this.bnTrans.SuspendLayout();
        this.panel2.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgTransaction)).BeginInit();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.panel1.Controls.Add(this.txtRefNo);
        this.panel1.Controls.Add(this.lblRefNo);
        this.panel1.Controls.Add(this.txtRemaining);
        this.panel1.Controls.Add(this.label3);
        this.panel1.Controls.Add(this.txtToBank);
        this.panel1.Controls.Add(this.label2);
        this.panel1.Controls.Add(this.txtDate);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Location = new System.Drawing.Point(0, 2);
        this.panel1.Name = "panel1";
        this.panel1.Size = new System.Drawing.Size(930, 49);
        this.panel1.TabIndex = 0;
        // 
        // txtRefNo
        // 
        this.txtRefNo.Location = new System.Drawing.Point(511, 11);
        this.txtRefNo.Name = "txtRefNo";
        this.txtRefNo.Size = new System.Drawing.Size(82, 20);
        this.txtRefNo.TabIndex = 3;
        this.txtRefNo.TextChanged += new System.EventHandler(this.txtRefNo_TextChanged);
        this.txtRefNo.Leave += new System.EventHandler(this.txtRefNo_Leave);
        // 
        // lblRefNo
        // 
        this.lblRefNo.AutoSize = true;
        this.lblRefNo.Location = new System.Drawing.Point(464, 16);
        this.lblRefNo.Name = "lblRefNo";
        this.lblRefNo.Size = new System.Drawing.Size(41, 13);
        this.lblRefNo.TabIndex = 6;
        this.lblRefNo.Text = "Ref No";
        // 
        // txtRemaining
        // 
        this.txtRemaining.Location = new System.Drawing.Point(374, 11);
        this.txtRemaining.Name = "txtRemaining";
        this.txtRemaining.ReadOnly = true;
        this.txtRemaining.Size = new System.Drawing.Size(82, 20);
        this.txtRemaining.TabIndex = 2;
        // 
        // label3
        // 
        this.label3.AutoSize = true;
        this.label3.Location = new System.Drawing.Point(299, 16);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(72, 13);
        this.label3.TabIndex = 4;
        this.label3.Text = "Remaining ($)";
        // 
        // txtToBank
        // 
        this.txtToBank.Location = new System.Drawing.Point(209, 11);
        this.txtToBank.Name = "txtToBank";
        this.txtToBank.Size = new System.Drawing.Size(82, 20);
        this.txtToBank.TabIndex = 1;
        this.txtToBank.Leave += new System.EventHandler(this.txtToBank_Leave);
        this.txtToBank.Validating += new System.ComponentModel.CancelEventHandler(this.txtToBank_Validating);
        // 
        // label2
        // 
        this.label2.AutoSize = true;
        this.label2.Location = new System.Drawing.Point(146, 16);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(63, 13);
        this.label2.TabIndex = 2;
        this.label2.Text = "To Bank ($)";
        // 
        // txtDate
        // 
        this.txtDate.Location = new System.Drawing.Point(51, 11);
        this.txtDate.Name = "txtDate";
        this.txtDate.Size = new System.Drawing.Size(82, 20);
        this.txtDate.TabIndex = 0;
        this.txtDate.TextChanged += new System.EventHandler(this.txtDate_TextChanged);
        this.txtDate.Leave += new System.EventHandler(this.txtDate_Leave);
        // 
        // label1
        // 
        this.label1.AutoSize = true;
        this.label1.Location = new System.Drawing.Point(15, 14);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(30, 13);
        this.label1.TabIndex = 0;
        this.label1.Text = "Date";
        // 
        // bnTrans
        // 
        this.bnTrans.AddNewItem = this.bindingNavigatorAddNewItem;
        this.bnTrans.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.bnTrans.CountItem = this.bindingNavigatorCountItem;
        // No DeleteItem: the navigator would remove the row before the Click handler reads it.
        this.bnTrans.DeleteItem = null;
        this.bnTrans.Dock = System.Windows.Forms.DockStyle.None;
        this.bnTrans.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.bindingNavigatorMoveFirstItem,
        this.bindingNavigatorMovePreviousItem,
        this.bindingNavigatorSeparator,
        this.bindingNavigatorPositionItem,
        this.bindingNavigatorCountItem,
        this.bindingNavigatorSeparator1,
        this.bindingNavigatorMoveNextItem,
        this.bindingNavigatorMoveLastItem,
        this.bindingNavigatorSeparator2,
        this.bindingNavigatorAddNewItem,
        this.bindingNavigatorDeleteItem});
        this.bnTrans.Location = new System.Drawing.Point(18, 6);
        this.bnTrans.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
        this.bnTrans.MoveLastItem = this.bindingNavigatorMoveLastItem;
        this.bnTrans.MoveNextItem = this.bindingNavigatorMoveNextItem;
        this.bnTrans.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
        this.bnTrans.Name = "bnTrans";
        this.bnTrans.PositionItem = this.bindingNavigatorPositionItem;
        this.bnTrans.Size = new System.Drawing.Size(255, 25);
        this.bnTrans.TabIndex = 0;
        this.bnTrans.Text = "bindingNavigator1";
        // 
        // bindingNavigatorAddNewItem
        // 
        this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
        this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
        this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
        this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 22);
        this.bindingNavigatorAddNewItem.Text = "Add new";
        this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
        // 
        // bindingNavigatorCountItem
        // 
        this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
        this.bindingNavigatorCountItem.Size = new System.Drawing.Size(35, 22);
        this.bindingNavigatorCountItem.Text = "of {0}";
        this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
        // 
        // bindingNavigatorDeleteItem
        // 
        this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
        this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
        this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
        this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 22);
        this.bindingNavigatorDeleteItem.Text = "Delete";
        this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
        // 
        // bindingNavigatorMoveFirstItem
        // 
        this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
        this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
        this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
        this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
        this.bindingNavigatorMoveFirstItem.Text = "Move first";
        // 
        // bindingNavigatorMovePreviousItem
        // 
        this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
        this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
        this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
        this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
        this.bindingNavigatorMovePreviousItem.Text = "Move previous";
        // 
        // bindingNavigatorSeparator
        // 
        this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
        this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
        // 
        // bindingNavigatorPositionItem
        // 
        this.bindingNavigatorPositionItem.AccessibleName = "Position";
        this.bindingNavigatorPositionItem.AutoSize = false;
        this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
        this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(50, 23);
        this.bindingNavigatorPositionItem.Text = "0";
        this.bindingNavigatorPositionItem.ToolTipText = "Current position";
        // 
        // bindingNavigatorSeparator1
        // 
        this.bindingNavigatorSeparator1.Name = "bindingNavigatorSeparator1";
        this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 25);
        // 
        // bindingNavigatorMoveNextItem
        // 
        this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
        this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
        this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
        this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
        this.bindingNavigatorMoveNextItem.Text = "Move next";
        // 
        // bindingNavigatorMoveLastItem
        // 
        this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
        this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
        this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
        this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
        this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
        this.bindingNavigatorMoveLastItem.Text = "Move last";
        // 
        // bindingNavigatorSeparator2
        // 
        this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
        this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
        // 
        // btnCOA
        // 
        this.btnCOA.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnCOA.Location = new System.Drawing.Point(319, 0);
        this.btnCOA.Name = "btnCOA";
        this.btnCOA.Size = new System.Drawing.Size(97, 31);
        this.btnCOA.TabIndex = 1;
        this.btnCOA.Text = "COA";
        this.btnCOA.UseVisualStyleBackColor = true;
        this.btnCOA.Click += new System.EventHandler(this.btnCOA_Click);
        // 
        // btnSave
        // 
        this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSave.Location = new System.Drawing.Point(550, 310);
        this.btnSave.Name = "btnSave";
        this.btnSave.Size = new System.Drawing.Size(95, 31);
        this.btnSave.TabIndex = 3;
        this.btnSave.Text = "Save";
        this.btnSave.UseVisualStyleBackColor = true;
        this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
        // 
        // btnDelete
        // 
        this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnDelete.Location = new System.Drawing.Point(651, 310);
        this.btnDelete.Name = "btnDelete";
        this.btnDelete.Size = new System.Drawing.Size(95, 31);
        this.btnDelete.TabIndex = 4;
        this.btnDelete.Text = "Delete";
        this.btnDelete.UseVisualStyleBackColor = true;
        this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
        // 
        // btnCancel
        // 
        this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnCancel.Location = new System.Drawing.Point(752, 310);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(95, 31);
        this.btnCancel.TabIndex = 5;
        this.btnCancel.Text = "Cancel";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // panel2
        // 
        this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.panel2.Controls.Add(this.btnInvoice);
        this.panel2.Controls.Add(this.bnTrans);
        this.panel2.Controls.Add(this.btnCOA);
        this.panel2.Location = new System.Drawing.Point(0, 52);
        this.panel2.Name = "panel2";
        this.panel2.Size = new System.Drawing.Size(927, 34);
        this.panel2.TabIndex = 1;
        // 
        // btnInvoice
        // 
        this.btnInvoice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnInvoice.Location = new System.Drawing.Point(441, 1);
        this.btnInvoice.Name = "btnInvoice";
        this.btnInvoice.Size = new System.Drawing.Size(97, 31);
        this.btnInvoice.TabIndex = 2;
        this.btnInvoice.Text = "Invoice Payment";
        this.btnInvoice.UseVisualStyleBackColor = true;
        this.btnInvoice.Click += new System.EventHandler(this.btnInvoice_Click);
        // 
        // dgTransaction
        // 
        this.dgTransaction.AllowUserToAddRows = false;
        this.dgTransaction.AllowUserToDeleteRows = false;
        this.dgTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
        this.dgTransaction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
        dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
        dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
        dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.White;
        dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
        dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
        this.dgTransaction.DefaultCellStyle = dataGridViewCellStyle1;
        this.dgTransaction.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
        this.dgTransaction.Location = new System.Drawing.Point(12, 92);
        this.dgTransaction.Name = "dgTransaction";
        this.dgTransaction.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.dgTransaction.Size = new System.Drawing.Size(907, 191);
        this.dgTransaction.TabIndex = 2;
        this.dgTransaction.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgTransaction_CellBeginEdit);
        this.dgTransaction.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellEnter);
        this.dgTransaction.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgTransaction_CellValidating);
        this.dgTransaction.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellValueChanged);
        this.dgTransaction.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgTransaction_DataBindingComplete);
        this.dgTransaction.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_RowLeave);
        this.dgTransaction.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgTransaction_RowStateChanged);
        this.dgTransaction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgTransaction_KeyDown);
        // 
        // frmDissection
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(931, 364);
        this.ControlBox = false;
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnDelete);
        this.Controls.Add(this.btnSave);
        this.Controls.Add(this.dgTransaction);
        this.Controls.Add(this.panel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmDissection";
        this.Text = "Dissection";
        this.Load += new System.EventHandler(this.frmDissection_Load);
        this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmDissection_HelpRequested);
        this.panel1.ResumeLayout(false);
        this.panel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.bnTrans)).EndInit();
        this.bnTrans.ResumeLayout(false);
        this.bnTrans.PerformLayout();
        this.panel2.ResumeLayout(false);
        this.panel2.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.dgTransaction)).EndInit();
        this.ResumeLayout(false);

    }
    #endregion

	}
}
