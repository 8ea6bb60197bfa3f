/*
 * Drives a cashbook window for the active account: a grid of journal receipts or payments, plus a
 * bank reconciliation panel chosen by tab. SetDataGrid queries the entries into the DataTable dt,
 * binds it through the BindingSource bs and rebuilds the grid columns. The grid events then work
 * together. RowInitValues records a text snapshot of the row entered, isDirtyRow compares the row
 * with it, and validateRow and saveTransaction write the row through Transact when the user leaves
 * it, adds a row, changes tab or closes. Shared flags such as GridInit, DeleteRow, NewRow,
 * CancelEdit and TabChanging tell the handlers when to stand aside, because rebuilding or deleting
 * raises the same row and cell events. Invoice-linked and dissected entries are read-only apart
 * from their Cleared state, and are changed through their own dialogs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO
{
	/// <summary>
	/// One form instance serves all four tabs. Tab 0 works on receipts (strTransType "I", stored as
	/// JNR), tabs 1 and 2 work on payments ("E", stored as JNP), and tab 3 swaps the grid for the
	/// reconciliation panel.
	/// </summary>
	public class frmRecon : Form
	{
		/// <summary>
		/// Column positions in dgTransaction; SetDataGrid builds the columns in this order, so
		/// these values must stay in step with it.
		/// </summary>
		private const int TRANS_ID = 0;
		/// <summary>
		/// Several handlers treat a row whose Entry_NO reads above 0 as a stored entry whose only
		/// change worth saving is its Cleared state. Blank or 0 marks a row that CellValidating
		/// still checks.
		/// </summary>
		private const int ENTRY_NO = 1;
		private const int TRANS_DATE = 2;
		private const int PAYER_PAYEE = 3;
		/// <summary>
		/// A non-zero PaymentNo marks an invoice-linked entry; isInvoice reads only this column.
		/// </summary>
		private const int PAYMENT_NO = 4;
		private const int COAID = 5;
		private const int COA_NAME = 6;
		private const int COA_DESC = 7;
		private const int REC_AMT = 8;
		private const int REF_NO = 9;
		private const int BANKED_AMT = 10;
		/// <summary>
		/// Holds the text "Cleared" or an empty string, produced by the query's CLEAREDXN
		/// expression. Typing "c" here is expanded to the full word by CellLeave and by the save
		/// button.
		/// </summary>
		private const int CLEARED = 11;
		/// <summary>
		/// Hidden bound copy of the GST flag. The visible GST_DROP_DOWN combo is unbound, and
		/// RowStateChanged and CellValidating keep it in step with this column.
		/// </summary>
		private const int GST_FLAG = 12;
		/// <summary>
		/// SetDataGrid also uses this value as ColumnCount. That creates text columns 0 to 12, so
		/// the combo it appends next lands at index 13.
		/// </summary>
		private const int GST_DROP_DOWN = 13;
		/// <summary>
		/// NET_AMT and GST_AMT are appended after the combo in this order, so they must keep the
		/// next two indices.
		/// </summary>
		private const int NET_AMT = 14;
		private const int GST_AMT = 15;

		/// <summary>
		/// "I" selects receipts and "E" selects payments. It picks the JNR or JNP transaction type,
		/// the GST flag list, the amount column and the COA validation set.
		/// </summary>
		private string strTransType = "I";

		private const string TransCleared = "Cleared";

		/// <summary>
		/// saveTransaction's insert path compares the Cleared cell against this text to decide the
		/// stored Cleared value.
		/// </summary>
		private string strClearedString = "Cleared";

		/// <summary>
		/// Account used for the reconciliation figures and statement checks. The Bank
		/// Reconciliation tab and OpenEOM replace it with a freshly loaded account.
		/// </summary>
		private Account myAccount;

		private AFIdbase myDatabase = VALDEROLibrary.dataBase();

		/// <summary>
		/// ds and dt are both reloaded by SetDataGrid, and only dt is bound.
		/// bindingNavigatorAddNewItem reads dt by grid row index, which relies on grid rows and dt
		/// rows staying in the same order.
		/// </summary>
		private DataSet ds = new DataSet();

		private DataTable dt = new DataTable();

		/// <summary>
		/// Starts true, but the first Activated turns it off. While it is on, each new row gets a
		/// reference number from NextRefNo.
		/// </summary>
		private bool AutoNumber = true;

		/// <summary>
		/// True while either recalc overload rewrites amounts. RowEnter then skips moving the
		/// indices and taking a new snapshot.
		/// </summary>
		private bool ReCalc;

		/// <summary>
		/// Set by RowValidating when saving the row being left fails. RowEnter, RowLeave and AddNew
		/// do nothing while it is set, and the next RowValidating clears it.
		/// </summary>
		private bool CancelEdit;

		/// <summary>
		/// Set in tabCashBook_Deselecting and cleared at the end of each SelectedIndexChanged case,
		/// so RowEnter takes no snapshot for rows met while the grid is rebuilt.
		/// </summary>
		private bool TabChanging;

		/// <summary>
		/// A coarse change flag, separate from the snapshot comparison in isDirtyRow.
		/// CellValidating lets an empty date pass only while it is false.
		/// </summary>
		private bool DirtyRow;

		/// <summary>
		/// True for the whole of SetDataGrid. Most grid handlers return early or only refresh the
		/// snapshot while it is set, because rebinding raises their events for every row.
		/// </summary>
		private bool GridInit;

		/// <summary>
		/// RowEnter ignores rows while this is set. It is reset when a close is cancelled, so
		/// editing works again afterwards.
		/// </summary>
		private bool FormisClosing;

		/// <summary>
		/// While on, each new row is pre-marked "Cleared".
		/// </summary>
		private bool AutoCleared;

		private bool blnCOAProcessing;

		/// <summary>
		/// Set after the dissection dialog rebuilds the grid, so CellLeave skips its checks.
		/// RowEnter clears it on entering a row that is neither dissected nor invoice-linked.
		/// </summary>
		private bool blnGridPreventEdit;

		/// <summary>
		/// The strOld fields hold the cell text of the row last snapshotted by RowInitValues.
		/// isDirtyRow compares the live cells against them, and several handlers compare
		/// strOldCleared to spot a changed Cleared state.
		/// </summary>
		private string strOldDate = "";

		private string strOldPayee = "";

		private string strOldCOA = "";

		private string strOldRecAmt = "";

		private string strOldRefNo = "";

		private string strOldFlag = "";

		private bool Dissection;

		private string strOldCleared = "";

		/// <summary>
		/// Set while a new row is being filled in, so RowLeave does not record the row it leaves in
		/// intLastRowIndex.
		/// </summary>
		private bool NewRow;

		/// <summary>
		/// The row RowLeave last recorded, or -1 for none. AddNew uses it to save the previous row
		/// and as the template for the new one, and Deselecting skips its save when it is -1.
		/// </summary>
		private int intLastRowIndex = -1;

		/// <summary>
		/// Filled from the invoice receipt dialog; PaymentMade writes one transaction per item.
		/// </summary>
		private List<InvPayment> myListPayments = new List<InvPayment>();

		/// <summary>
		/// RowEnter shifts NewRowIndex into LastRowIndex. setIndicies points both at the grid's
		/// last row.
		/// </summary>
		private int LastRowIndex;

		private int NewRowIndex;

		/// <summary>
		/// True while a row is being deleted. validateRow passes the row, RowInitValues takes no
		/// snapshot and RowValidating does not save.
		/// </summary>
		private bool DeleteRow;

		private DataGridViewRow OldRow;

		private long lngPaymentNo;

		private bool blnInvoiceSaved;

		/// <summary>
		/// The account whose entries Activated last loaded; 0 until the first activation.
		/// </summary>
		private long lngGridAccountId;

		private IContainer components;

		private TabControl tabCashBook;

		private TabPage tabPayRefNo;

		private TabPage tabRecon;

		private Panel panel1;

		private Label lblMonthEndDate;

		private TextBox txtBankBalance;

		private Label lblBankBalance;

		private TextBox txtCurrMonth;

		private Panel pnlRecon;

		private Panel panel2;

		private Button btnDissect;

		private Button btnCheque;

		private Button btnCOA;

		private TextBox txtFindString;

		private Button btnFind;

		private BindingNavigator bnTrans;

		private ToolStripButton bindingNavigatorDeleteItem;

		private ToolStripButton bindingNavigatorMoveFirstItem;

		private ToolStripButton bindingNavigatorMovePreviousItem;

		private ToolStripSeparator bindingNavigatorSeparator;

		private ToolStripTextBox bindingNavigatorPositionItem;

		private ToolStripButton bindingNavigatorMoveNextItem;

		private ToolStripButton bindingNavigatorMoveLastItem;

		private Label lblHeading;

		private ToolStripButton saveToolStripButton;

		private Label lblFlagDesc;

		private TabPage tabReceipts;

		private TabPage tabPayment;

		private Panel pnlBankReconciliation;

		private TextBox txtCurrMonthEndDate;

		private Label label15;

		private GroupBox groupBox2;

		private VALDERODataGridView dgTransaction;

		private Button btnClose;

		private Button btnSave;

		private Label label18;

		private Label label9;

		private TextBox txtUserBankBalance;

		private TextBox txtOSDeposits;

		private TextBox txtOSCheques;

		private TextBox txtBankStatBalance;

		private TextBox txtUserStatLessCheques;

		private TextBox txtBankStatementDate;

		private Label label17;

		private TextBox txtBankBal;

		private TextBox txtLessPayments;

		private TextBox txtBalanceplusReceipts;

		private TextBox txtAddReceipts;

		private TextBox txtOpeningBalance;

		private Label label14;

		private Label label13;

		private Label label12;

		private Label label11;

		private Label label10;

		private Label label8;

		private Label label7;

		private Label label6;

		private Label label5;

		private Label label4;

		private Button btnPrint;

		private Button btnSetup;

		private GroupBox grpReportDest;

		private RadioButton rbPrinter;

		private RadioButton rbScreen;

		private GroupBox grpDatePeriod;

		private RadioButton rbYeartoDate;

		private RadioButton rbMonthtoDate;

		private Label label3;

		private Panel pnlPayReceipt;

		private ToolStripButton bindingNavigatorAddNewItem;

		private Button btnCleared;

		private Button btnAuto;

		private BindingSource bs;

		private ToolStripButton toolStripCOA;

		private ToolStripLabel bnLabel;

		private ToolStripSeparator bindingNavigatorSeparator1;

		private Label lblHint;

		private Button btnCloseMain;

		private Button btnInvoice;

		private HelpProvider hpResCon;

		private Button btnBankStatement;

		/// <summary>
		/// Loads the account that is active at construction. DirtyRow is set here, but
		/// frmRecon_Load clears it again before the window is first shown.
		/// </summary>
		public frmRecon()
		{
			InitializeComponent();
			// Kept disabled until CellEnter reaches a COA_NAME cell.
			toolStripCOA.Enabled = false;
			long activeAccountId = AFIcontrol.Instance.ActiveAccountId;
			myAccount = new Account(activeAccountId);
			DirtyRow = true;
		}

		/// <summary>
		/// Public reload for other windows. It rebuilds the grid and the balance, but leaves the
		/// Auto and Cleared toggles and the row snapshot as they were.
		/// </summary>
		public void RefreshGrid()
		{
			SetDataGrid();
			setIndicies();
			Account account = new Account(AFIcontrol.Instance.ActiveAccountId);
			txtBankBalance.Text = account.CurrBalanceYTD.ToString("C");
		}

		/// <summary>
		/// Runs every time the window regains focus, e.g. when a dialog or message box closes. The
		/// Auto and Cleared toggles are turned off and the grid is loaded only when the grid is
		/// not yet loaded for the active account, so edits held only in the grid are kept.
		/// </summary>
		private void frmRecon_Activated(object sender, EventArgs e)
		{
			// The invoice button is shown only when the package is not the base package value
			// checked here. The same test appears in Load and on the receipts tab.
			if (AFIcontrol.Instance.Package != "VALDERO")
			{
				btnInvoice.Visible = true;
			}

			else
			{
				btnInvoice.Visible = false;
			}

			// Returning here keeps whatever has been typed into the grid when a dialog or another
			// window gives focus back.
			if (lngGridAccountId == AFIcontrol.Instance.ActiveAccountId)
			{
				return;
			}

			lngGridAccountId = AFIcontrol.Instance.ActiveAccountId;
			btnCheque.Hide();
			pnlRecon.Show();
			pnlBankReconciliation.Hide();
			// Both toggles are reset on each account change, so AutoNumber's initial true lasts
			// only until the first activation.
			btnAuto.BackColor = SystemColors.Control;
			AutoNumber = false;
			btnCleared.BackColor = SystemColors.Control;
			AutoCleared = false;
			SetDataGrid();
			dgTransaction.Select();
			setIndicies();
			// The snapshot is taken after setIndicies so that it describes the last row, which is
			// the row made current.
			RowInitValues();
			DirtyRow = true;
		}

		private void tabCashBook_SelectedIndexChanged(object sender, EventArgs e)
		{
			var tcCashbook = sender as TabControl;
			AFIcontrol ac = AFIcontrol.Instance;
			int selectedIndex = tcCashbook.SelectedIndex;
			// Index 2 uses the same payment data as index 1. It differs only in btnFind searching
			// REF_NO instead of the date.
			switch (selectedIndex)
			{
			default:
				return;
			case 0:
				lblHeading.Text = "Journal Receipts";
				lblFlagDesc.Text = "Y  - Yes GST,     EX  -  Export,     IN - Input Taxed/Tax Free,   N  -  NO GST,    AD - Adjustments";
				lblHint.Text = "";
				pnlPayReceipt.Show();
				lblFlagDesc.Show();
				lblMonthEndDate.Show();
				lblBankBalance.Show();
				txtCurrMonth.Show();
				btnCloseMain.Show();
				txtBankBalance.Show();
				btnCheque.Hide();
				if (ac.Package != "VALDERO")
				{
					btnInvoice.Visible = true;
				}

				pnlBankReconciliation.Hide();
				strTransType = "I";
				SetDataGrid();
				// Resets the remembered row to the first row, so AddNew has a valid template index
				// in the freshly loaded grid.
				intLastRowIndex = 0;
				setIndicies();
				RowInitValues();
				// Ends the tab change begun in Deselecting, so RowEnter takes snapshots again.
				TabChanging = false;
				return;

			case 1:
				lblHeading.Text = "Journal Payments";
				lblFlagDesc.Text = "Y  - Creditable GST,     IN  -  Input Taxed/Tax Free,     PR - Private  N  -  NO GST,    AD - Adjustments";
				lblHint.Text = "";
				pnlPayReceipt.Show();
				lblFlagDesc.Show();
				lblMonthEndDate.Show();
				lblBankBalance.Show();
				txtCurrMonth.Show();
				txtBankBalance.Show();
				btnCloseMain.Show();
				btnCheque.Hide();
				btnInvoice.Hide();
				pnlBankReconciliation.Hide();
				strTransType = "E";
				SetDataGrid();
				intLastRowIndex = 0;
				setIndicies();
				RowInitValues();
				TabChanging = false;
				return;

			case 2:
				lblHeading.Text = "Payment by Reference Number";
				lblFlagDesc.Text = "Y  - Creditable GST,     IN  -  Input Taxed/Tax Free,     PR - Private  N  -  NO GST,    AD - Adjustments";
				lblHint.Text = "";
				pnlPayReceipt.Show();
				lblFlagDesc.Show();
				lblMonthEndDate.Show();
				lblBankBalance.Show();
				txtCurrMonth.Show();
				txtBankBalance.Show();
				btnCheque.Hide();
				btnInvoice.Hide();
				pnlBankReconciliation.Hide();
				btnCloseMain.Show();
				strTransType = "E";
				SetDataGrid();
				intLastRowIndex = 0;
				setIndicies();
				RowInitValues();
				TabChanging = false;
				return;

			// The reconciliation tab hides the grid panel and recomputes the account before
			// showing any figures.
			case 3:
				pnlPayReceipt.Hide();
				lblFlagDesc.Hide();
				lblMonthEndDate.Hide();
				lblBankBalance.Hide();
				txtCurrMonth.Hide();
				txtBankBalance.Hide();
				btnCloseMain.Hide();
				btnInvoice.Hide();
				pnlBankReconciliation.Show();
				intLastRowIndex = 0;
				// The account is reloaded, its balance totals are recalculated and saved, and only
				// then does setReconMTDYTD read them into the left-hand column.
				long activeAccountId = ac.ActiveAccountId;
				myAccount = new Account(activeAccountId);
				myAccount.calcBalanceTotals();
				myAccount.Save();
				setReconMTDYTD();
				txtOSCheques.Text = VALDEROLibrary.decNullVal(myAccount.OutstandingPaidAmount).ToString("C");
				txtOSDeposits.Text = VALDEROLibrary.decNullVal(myAccount.OutstandingReceivedAmount).ToString("C");
				txtBankStatementDate.Text = myAccount.UserBankStatementDate;
				txtBankStatBalance.Text = myAccount.UserBankStatementAmount.ToString("C");
				txtUserStatLessCheques.Text = myAccount.UserStatLessPay.ToString("C");
				txtUserBankBalance.Text = myAccount.UserBankBalance.ToString("C");
				txtCurrMonthEndDate.Text = myAccount.MonthEndDate.ToString("dd/MM/yyyy");
				// The user's bank balance box turns red when the stored statement balance does not
				// validate against the account.
				if (!myAccount.ValidateStatBalance())
				{
					txtUserBankBalance.BackColor = Color.Red;
				}
				else
				{
					txtUserBankBalance.BackColor = SystemColors.Control;
				}

				txtBankStatementDate.Focus();
				TabChanging = false;
				return;
			}
		}

		private void btnCheque_Click(object sender, EventArgs e)
		{
			var frmFastCheque = new frmFastCheque();
			frmFastCheque.ShowDialog(this);
			frmFastCheque.Dispose();
		}

		/// <summary>
		/// Dissected and invoice-linked rows refuse a COA change. Otherwise the picker opens seeded
		/// with the cell's edited text in upper case, so uncommitted typing counts, and the choice
		/// comes back through the AFIcontrol singleton.
		/// </summary>
		private void btnCOA_Click(object sender, EventArgs e)
		{
			int index = dgTransaction.CurrentRow.Index;
			DataGridViewRow dataGridViewRow = dgTransaction.Rows[index];
			if (isDissection(index))
			{
				var valdeRoError = new VALDEROError(1031);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "Dissection  Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
				dgTransaction.CurrentCell = dataGridViewRow.Cells[COA_NAME];
				dgTransaction.BeginEdit(true);
			}
			else if (isInvoice(index))
			{
				var valdeRoError = new VALDEROError(1042);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "Invoice Payment Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
				dgTransaction.CurrentCell = dataGridViewRow.Cells[COA_NAME];
				dgTransaction.BeginEdit(true);
			}
			else
			{
				AFIcontrol aFIcontrol = AFIcontrol.Instance;
				var frmCoa = new frmCOA(strTransType, VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[COA_NAME].EditedFormattedValue).ToString().ToUpper());
				frmCoa.ShowDialog(this);
				frmCoa.Dispose();
				// COASelected is false when the picker was closed without a choice, and the row is
				// then left untouched.
				if (aFIcontrol.COASelected)
				{
					dataGridViewRow.Cells[COAID].Value = aFIcontrol.SelectedCOAId;
					dataGridViewRow.Cells[COA_NAME].Value = aFIcontrol.SelectedCOA;
					dataGridViewRow.Cells[COA_DESC].Value = aFIcontrol.SelectedCOADesc;
					dataGridViewRow.Cells[GST_FLAG].Value = aFIcontrol.SelectedCOAFlag;
					dataGridViewRow.Cells[GST_DROP_DOWN].Value = aFIcontrol.SelectedCOAFlag;
					DirtyRow = true;
				}
			}

			// All three paths end here, so the COA_NAME cell chosen in an error branch is replaced
			// by the amount cell.
			dgTransaction.CurrentCell = dataGridViewRow.Cells[REC_AMT];
			dgTransaction.BeginEdit(true);
		}

		/// <summary>
		/// Searches from the row after the current one to the end, then wraps from the top through
		/// the current row. With 10 rows and row 7 current, rows 8 and 9 are checked first, then
		/// rows 0 to 7.
		/// </summary>
		private void btnFind_Click(object sender, EventArgs e)
		{
			int index = dgTransaction.CurrentRow.Index + 1;
			int rowCount = dgTransaction.RowCount;
			string findText = txtFindString.Text.Trim();
			int rowIndex;
			string cellText;
			for (rowIndex = index; rowIndex < rowCount; rowIndex++)
			{
				DataGridViewRow dataGridViewRow = dgTransaction.Rows[rowIndex];
				// The Payment by Ref No tab matches the REF_NO text; the other tabs match the
				// displayed date.
				if (tabCashBook.SelectedIndex == 2)
				{
					cellText = VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[REF_NO].Value);
				}

				else
				{
					cellText = VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[TRANS_DATE].FormattedValue);
					// When the search text is a valid date, both the search text and the cell text
					// go through ConvertDate, so differently written forms of the same date
					// compare equal.
					if (VALDEROLibrary.ValidDate(findText))
					{
						cellText = VALDEROLibrary.ConvertDate(cellText);
						findText = VALDEROLibrary.ConvertDate(findText);
					}
				}

				// Matching is a case-insensitive substring test, and the first hit selects the row
				// and returns focus to the search box.
				if (cellText.ToUpper().Contains(findText.ToUpper()))
				{
					dgTransaction.Rows[rowIndex].Selected = true;
					dgTransaction.CurrentCell = dgTransaction.Rows[rowIndex].Cells[TRANS_DATE];
					txtFindString.Focus();
					return;
				}
			}

			// Wrap-around pass: rowCount becomes the old start index, so it stops after checking
			// the current row.
			rowCount = index;
			index = 0;
			rowIndex = index;
			while (rowIndex < rowCount)
			{
				DataGridViewRow dataGridViewRow = dgTransaction.Rows[rowIndex];
				if (tabCashBook.SelectedIndex == 2)
				{
					cellText = VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[REF_NO].Value);
				}

				else
				{
					cellText = VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[TRANS_DATE].FormattedValue);
					if (VALDEROLibrary.ValidDate(findText))
					{
						cellText = VALDEROLibrary.ConvertDate(cellText);
						findText = VALDEROLibrary.ConvertDate(findText);
					}
				}

				if (cellText.ToUpper().Contains(findText.ToUpper()))
				{
					dgTransaction.Rows[rowIndex].Selected = true;
					dgTransaction.CurrentCell = dgTransaction.Rows[rowIndex].Cells[TRANS_DATE];
					txtFindString.Focus();
					break;
				}

				rowIndex++;
			}
		}

		/// <summary>
		/// Runs before the first Activated. The grid itself is loaded there, not here.
		/// </summary>
		private void frmRecon_Load(object sender, EventArgs e)
		{
			DirtyRow = false;
			lblFlagDesc.Text = "Y  - Yes GST,     EX  -  Export,     IN - Input Taxed/Tax Free,   N  -  NO GST,    AD - Adjustments";
			lblHint.Text = "";
			// Fills the month-to-date or year-to-date totals from the account loaded in the
			// constructor.
			setReconMTDYTD();
			AFIcontrol ac = AFIcontrol.Instance;
			if (ac.Package != "VALDERO")
			{
				btnInvoice.Visible = true;
			}

			else
			{
				btnInvoice.Visible = false;
			}

			txtCurrMonth.Text = myAccount.MonthEndDate.ToShortDateString();
			txtBankBalance.Text = myAccount.CurrBalanceYTD.ToString("C");
			lblHeading.Text = "Journal Receipts";
		}

		/// <summary>
		/// Runs after a cell loses focus, so the row's derived amounts are refreshed whenever the
		/// COA or amount cell is left.
		/// </summary>
		private void dgTransaction_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
			int columnIndex = e.ColumnIndex;
			int rowIndex = e.RowIndex;
			// Set after a dissection reload, so the first cell left in the rebuilt grid does not
			// trigger recalc or errors.
			if (blnGridPreventEdit)
			{
				return;
			}

			if (columnIndex == COA_NAME)
			{
				// Dissected rows keep their stored amounts and are not recomputed.
				if (!isDissection(rowIndex))
				{
					recalc();
				}
			}

			if (columnIndex == REC_AMT)
			{
				// Parses the edited text because the value may not be committed yet. The current
				// culture's currency and group symbols are accepted, so a currency-formatted
				// amount as shown by the "c" column format parses.
				if (decimal.TryParse(VALDEROLibrary.StringNullVal(dgTransaction.Rows[rowIndex].Cells[REC_AMT].EditedFormattedValue).Trim(), NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out _))
				{
					recalc();
				}
				else
				{
					var valdeRoError = new VALDEROError(1026);
					string errorNo = valdeRoError.errorNo;
					string errorMessage = valdeRoError.errorMessage;
					MessageBox.Show(errorNo + ": " + errorMessage, "AMT Error", MessageBoxButtons.OK);
				}
			}

			// Typing "c" in the Cleared column is shorthand: the edit is ended and the cell
			// receives the full word.
			if (columnIndex == CLEARED && VALDEROLibrary.StringNullVal(dgTransaction.Rows[rowIndex].Cells[CLEARED].EditedFormattedValue).ToUpper() == "C")
			{
				dgTransaction.EndEdit();
				dgTransaction.Rows[rowIndex].Cells[CLEARED].Value = "Cleared";
			}
		}

		private void dgTransaction_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			int columnIndex = e.ColumnIndex;
			int rowIndex = e.RowIndex;
			// blnValidating: the recalc and cell writes below end the edit, and on Mono that runs
			// this handler again inside itself.
			// !Created: on Mono an MDI child is activated before its grid's handle exists, and the
			// grid's handle creation ends the edit SetDataGrid began, validating an untouched cell.
			if (GridInit || blnValidating || !dgTransaction.Created)
			{
				return;
			}

			string formattedValue = e.FormattedValue.ToString();
			string name = dgTransaction.Columns[columnIndex].Name;
			// A blank Entry_NO cell gives "" here, and the next step reads that as 0.
			string entryNo = dgTransaction.Rows[rowIndex].Cells[ENTRY_NO].Value.ToString();
			if (entryNo == "")
			{
				entryNo = "0";
			}

			// Invoice-linked rows and rows whose Entry_NO is not 0 skip every check below.
			if (isInvoice(rowIndex))
			{
				return;
			}

			if (entryNo != "0")
			{
				return;
			}

			blnValidating = true;
			try
			{
			switch (name)
			{
			case "TRANS_DATE":
			{
				// An empty date on a clean row passes, so passing through an untouched blank row
				// raises no error.
				if (!DirtyRow && formattedValue == "")
				{
					break;
				}

				if (!VALDEROLibrary.ValidDate(formattedValue))
				{
					var valdeRoError = new VALDEROError(1025);
					string errorNo = valdeRoError.errorNo;
					string errorMessage = valdeRoError.errorMessage;
					MessageBox.Show(errorNo + ": " + errorMessage, "Date Error", MessageBoxButtons.OK);
					e.Cancel = true;
					break;
				}

				// The accepted date is rewritten in the stored text form, which is what
				// validateRow and saveTransaction parse later.
				formattedValue = VALDEROLibrary.ConvertDate(formattedValue);
				string transDate = VALDEROLibrary.stringTransDate(Convert.ToDateTime(formattedValue));
				dgTransaction.Rows[rowIndex].Cells[TRANS_DATE].Value = transDate;
				dgTransaction.Rows[rowIndex].Cells[TRANS_DATE].Value = transDate;
				break;
			}
			case "REC_AMT":
			{
				// A failed parse cancels the edit and keeps focus in the cell. A good amount
				// recomputes banked, net and GST.
				if (!decimal.TryParse(formattedValue.Trim(), NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out _))
				{
					var valdeRoError = new VALDEROError(1026);
					string errorNo = valdeRoError.errorNo;
					string errorMessage = valdeRoError.errorMessage;
					MessageBox.Show(errorNo + ": " + errorMessage, "AMT Error", MessageBoxButtons.OK);
					e.Cancel = true;
					break;
				}

				recalc();
				break;
			}
			case "COA_TYPE":
				blnCOAProcessing = true;
				break;
			case "GST_DROP_DOWN":
				// The chosen flag is copied into the hidden GST_FLAG, which is the column the
				// snapshot and isDirtyRow compare.
				dgTransaction.Rows[rowIndex].Cells[GST_FLAG].Value = formattedValue.Trim();
				recalc();
				break;
			case "PAYER_PAYEE":
				// Over 40 characters cancels the edit, but recalc still runs. SetDataGrid also
				// caps input at 40 characters.
				if (formattedValue.Trim().Length > 40)
				{
					MessageBox.Show("The Payer or Payee must be less than 40 characters long.", "Payer Payee Error ", MessageBoxButtons.OK);
					e.Cancel = true;
				}

				recalc();
				break;
			case "REF_NO":
				break;
			default:
				// Columns without a case, such as the computed ones, fall through here with no
				// check.
				Console.WriteLine("Default case");
				break;
			}
			}
			finally
			{
				blnValidating = false;
			}
		}

		private bool blnValidating;

		/// <summary>
		/// Works out the GST and net amounts from the gross amount and the GST flag. For example,
		/// if VALDEROLibrary.GST returns 10 for 110 and "Y", then banked is 110, net is 100 and
		/// GST is 10. Dissection rows are left alone.
		/// </summary>
		private void recalc()
		{
			ReCalc = true;
			// Works on the current row. The overload below takes an explicit index for callers
			// whose row may not be current.
			DataGridViewRow currentRow = dgTransaction.CurrentRow;
			if (isDissection(currentRow.Index))
			{
				ReCalc = false;
				return;
			}

			// Commits the edit first, so the cell values read below include what was just typed.
			dgTransaction.EndEdit();
			string gstFlag = VALDEROLibrary.StringNullVal(currentRow.Cells[GST_DROP_DOWN].Value);
			decimal amount = VALDEROLibrary.decNullVal(currentRow.Cells[REC_AMT].Value);
			decimal gstAmount = VALDEROLibrary.GST(amount, gstFlag);
			decimal netAmount = amount - gstAmount;
			// Writing the parsed decimal back replaces typed text, such as a currency string, with
			// a number the save path can convert.
			currentRow.Cells[REC_AMT].Value = amount;
			currentRow.Cells[BANKED_AMT].Value = amount;
			currentRow.Cells[NET_AMT].Value = netAmount;
			currentRow.Cells[GST_AMT].Value = gstAmount;
			ReCalc = false;
		}

		/// <summary>
		/// Same calculation as recalc(), but for a given row. isDirtyRow(int) uses it on the row
		/// being left.
		/// </summary>
		private void recalc(int RowIndex)
		{
			ReCalc = true;
			if (isDissection(RowIndex))
			{
				ReCalc = false;
				return;
			}

			dgTransaction.EndEdit();
			DataGridViewRow dataGridViewRow = dgTransaction.Rows[RowIndex];
			string gstFlag = VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[GST_DROP_DOWN].Value);
			decimal amount = VALDEROLibrary.decNullVal(dataGridViewRow.Cells[REC_AMT].Value);
			decimal gstAmount = VALDEROLibrary.GST(amount, gstFlag);
			decimal netAmount = amount - gstAmount;
			dataGridViewRow.Cells[REC_AMT].Value = amount;
			dataGridViewRow.Cells[BANKED_AMT].Value = amount;
			dataGridViewRow.Cells[NET_AMT].Value = netAmount;
			dataGridViewRow.Cells[GST_AMT].Value = gstAmount;
			ReCalc = false;
		}

		private void dgTransaction_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			int columnIndex = e.ColumnIndex;
			int rowIndex = e.RowIndex;
			// Entering one of the four computed, read-only columns sends Tab, so the cursor skips
			// over it.
			if (dgTransaction.CurrentCell.ColumnIndex == COA_DESC || dgTransaction.CurrentCell.ColumnIndex == BANKED_AMT || dgTransaction.CurrentCell.ColumnIndex == NET_AMT || dgTransaction.CurrentCell.ColumnIndex == GST_AMT)
			{
				SendKeys.Send("{tab}");
			}

			// GridInit is checked after the skip, so the skip still happens during a rebuild while
			// the COA lookup does not.
			if (GridInit)
			{
				return;
			}

			// Entering the COA cell only enables the COA tool button. Entering any other cell runs
			// the lookup below for that row.
			if (columnIndex == COA_NAME)
			{
				toolStripCOA.Enabled = true;
				return;
			}

			toolStripCOA.Enabled = false;
			try
			{
				string coaName = VALDEROLibrary.StringNullVal(dgTransaction.Rows[rowIndex].Cells[COA_NAME].Value).ToUpper();
				dgTransaction.Rows[rowIndex].Cells[COA_NAME].Value = coaName;
				long activeCompanyId = AFIcontrol.Instance.ActiveCompanyId;
				if (coaName != "")
				{
					// An unknown COA shows an error but leaves the text in the cell; validateRow
					// rejects it again at save time.
					if (!COA.isValidCOAName(coaName, strTransType, activeCompanyId))
					{
						var valdeRoError = new VALDEROError(1027);
						string errorNo = valdeRoError.errorNo;
						string errorMessage = valdeRoError.errorMessage;
						MessageBox.Show(errorNo + ": " + errorMessage, "Validation Error", MessageBoxButtons.OK);
					}
					else
					{
						// The lookup runs only when the name differs from the snapshot. When it
						// does, the description, id and both flag cells are refilled from the COA,
						// and strOldCOA moves to the new name so the next cell does not repeat the
						// lookup.
						if (coaName.ToUpper() != strOldCOA.ToUpper())
						{
							var cOA = new COA(coaName, strTransType, activeCompanyId);
							if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[rowIndex].Cells[COA_DESC].Value).ToString() != cOA.COADesc)
							{
								dgTransaction.Rows[rowIndex].Cells[COA_NAME].Value = cOA.COAName.ToUpper();
								strOldCOA = cOA.COAName.ToUpper();
								dgTransaction.Rows[rowIndex].Cells[COA_DESC].Value = cOA.COADesc;
								dgTransaction.Rows[rowIndex].Cells[COAID].Value = cOA.COAId;
								dgTransaction.Rows[rowIndex].Cells[GST_FLAG].Value = cOA.COAGST;
								dgTransaction.Rows[rowIndex].Cells[GST_DROP_DOWN].Value = cOA.COAGST;
							}
						}

						dgTransaction.BeginEdit(true);
					}
				}
			}
			catch (NullReferenceException)
			{
			}
		}

		private void bindingNavigatorAddNewItem_Click(object sender, EventArgs e)
		{
			// A failed save in RowValidating blocks adding a row; the navigator's pending new item
			// is cancelled instead.
			if (CancelEdit)
			{
				bs.CancelEdit();
				return;
			}

			// The navigator has just appended the new row. Mono's BindingSource.AddNew leaves the
			// current row where it was, so the new row is taken as the last one.
			int index = dgTransaction.RowCount - 1;
			if (isBlankRow(intLastRowIndex))
			{
				bs.CancelEdit();
				return;
			}

			DataGridViewRow addedRow = dgTransaction.Rows[index];
			NewRow = true;
			DeleteRow = false;
			// Before the new row is filled, the row last left is saved when it is unsaved and has
			// changed. A failed save returns early and leaves the added row unfilled.
			if (intLastRowIndex > -1)
			{
				DataGridViewRow lastRow = dgTransaction.Rows[intLastRowIndex];
				if (VALDEROLibrary.intNullVal(lastRow.Cells[ENTRY_NO].Value.ToString()) == 0 && isDirtyRow(intLastRowIndex))
				{
					if (!saveTransaction(lastRow))
					{
						return;
					}

					RowInitValues();
				}
			}

			// When rows exist, the new row copies the date, payer and COA of the remembered row,
			// starts at amount 0 and takes its flag from that COA.
			if (index > 0)
			{
				DataGridViewRow lastRow = dgTransaction.Rows[intLastRowIndex];
				// The remembered date is read raw from dt. It is parsed as yyyyMMdd text unless
				// dbType is MSAccess, where it is a general date.
				DateTime dateTime = ((!(AFIcontrol.Instance.dbType == "MSAccess")) ? DateTime.ParseExact(dt.Rows[intLastRowIndex]["TRANS_DATE"].ToString(), "yyyyMMdd", CultureInfo.InvariantCulture) : Convert.ToDateTime(dt.Rows[intLastRowIndex]["TRANS_DATE"].ToString()));
				addedRow.Cells[TRANS_DATE].Value = VALDEROLibrary.stringTransDate(dateTime);
				addedRow.Cells[PAYER_PAYEE].Value = lastRow.Cells[PAYER_PAYEE].Value;
				addedRow.Cells[REC_AMT].Value = 0;
				addedRow.Cells[COAID].Value = lastRow.Cells[COAID].Value;
				addedRow.Cells[COA_NAME].Value = lastRow.Cells[COA_NAME].Value;
				addedRow.Cells[COA_DESC].Value = lastRow.Cells[COA_DESC].Value;
				if (AutoCleared)
				{
					addedRow.Cells[CLEARED].Value = "Cleared";
				}

				// Auto numbering asks for the next JNR or JNP reference of the active company and
				// account.
				if (AutoNumber)
				{
					string transType = ((!(strTransType == "I")) ? "JNP" : "JNR");
					addedRow.Cells[REF_NO].Value = NextRefNo(transType);
				}

				var cOA = new COA(Convert.ToInt16(VALDEROLibrary.intNullVal(addedRow.Cells[COAID].Value)));
				addedRow.Cells[GST_FLAG].Value = cOA.COAGST;
				addedRow.Cells[GST_DROP_DOWN].Value = cOA.COAGST;
			}

			else
			{
				addedRow.Cells[TRANS_DATE].Value = DateTime.Now.ToString("dd/MM/yyyy");
				addedRow.Cells[REC_AMT].Value = 0;
				addedRow.Cells[ENTRY_NO].Value = 0;
				addedRow.Cells[GST_FLAG].Value = "Y";
				addedRow.Cells[GST_DROP_DOWN].Value = "Y";
			}

			dgTransaction.CurrentCell = addedRow.Cells[TRANS_DATE];
			dgTransaction.BeginEdit(true);
			// DirtyRow makes CellValidating check even an empty date on this row. NewRow is
			// cleared again now that the fill-in is done.
			DirtyRow = true;
			NewRow = false;
		}

		/// <summary>
		/// Rows that are already stored (Entry_NO above 0) are only saved when their Cleared state
		/// changed. A new dirty row asks the user whether to save it, and a failed save keeps the
		/// form open. An error while checking or saving is shown, and the user chooses whether to
		/// close without the row.
		/// </summary>
		private void frmRecon_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				// Only the current row is considered; other unsaved rows are not checked here.
				int rowIndex = dgTransaction.CurrentCell.RowIndex;
				DataGridViewRow dataGridViewRow = dgTransaction.Rows[rowIndex];
				FormisClosing = true;
				if (Convert.ToInt16(VALDEROLibrary.intNullVal(dataGridViewRow.Cells[ENTRY_NO].Value.ToString())) > 0)
				{
					if (strOldCleared != dataGridViewRow.Cells[CLEARED].Value.ToString())
					{
						saveTransaction(dataGridViewRow);
					}

					return;
				}

				// The close is cancelled only when the row has changed, the user answers Yes and
				// the save then fails. Answering No closes without saving.
				if (isDirtyRow() && MessageBox.Show("The record has changed, do you wish to save it?", "Journal Save", MessageBoxButtons.YesNo) == DialogResult.Yes && !saveTransaction(dgTransaction.Rows[rowIndex]))
				{
					FormisClosing = false;
					e.Cancel = true;
				}

				DirtyRow = false;
			}
			catch (Exception ex)
			{
				if (MessageBox.Show("The record could not be saved.\n" + ex.Message + "\nDo you wish to close without saving it?", "Journal Save", MessageBoxButtons.YesNo) == DialogResult.No)
				{
					FormisClosing = false;
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Records the row being left in intLastRowIndex unless a delete or new-row fill-in is
		/// under way.
		/// </summary>
		private void dgTransaction_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
			if (!CancelEdit && !GridInit)
			{
				if (DeleteRow)
				{
					DirtyRow = false;
				}

				else if (NewRow)
				{
					NewRow = false;
				}

				else if (blnGridPreventEdit)
				{
					intLastRowIndex = e.RowIndex;
					DirtyRow = false;
				}

				else
				{
					intLastRowIndex = e.RowIndex;
				}
			}
		}

		private void dgTransaction_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (!CancelEdit && !FormisClosing)
			{
				// During a rebuild the current row is snapshotted at once, so the flags and
				// snapshot match the row setIndicies selects.
				if (GridInit)
				{
					RowInitValues();
					return;
				}

				// Mono raises RowLeave and RowEnter on every move between cells of one row. RowLeave
				// has just stored that row in intLastRowIndex, so the row's snapshot is kept.
				if (e.RowIndex == intLastRowIndex && !DeleteRow)
				{
					return;
				}

				DataGridViewRow dataGridViewRow = dgTransaction.Rows[e.RowIndex];
				OldRow = dgTransaction.Rows[e.RowIndex];
				// Dissected and invoice-linked rows become read-only cell by cell. Cleared stays
				// editable only when the banked amount is not 0.
				if (isDissection(dataGridViewRow.Index) || isInvoice(dataGridViewRow.Index))
				{
					dataGridViewRow.Cells[TRANS_DATE].ReadOnly = true;
					dataGridViewRow.Cells[PAYER_PAYEE].ReadOnly = true;
					dataGridViewRow.Cells[COA_NAME].ReadOnly = true;
					dataGridViewRow.Cells[COA_DESC].ReadOnly = true;
					dataGridViewRow.Cells[REC_AMT].ReadOnly = true;
					dataGridViewRow.Cells[GST_FLAG].ReadOnly = true;
					dataGridViewRow.Cells[REF_NO].ReadOnly = true;
					dataGridViewRow.Cells[GST_DROP_DOWN].ReadOnly = true;
					// For example, PaymentMade writes an invoice split so that the first entry
					// banks the full total and the later ones bank 0. Only the first entry's
					// Cleared cell can then be changed.
					if (Convert.ToDecimal(dataGridViewRow.Cells[BANKED_AMT].Value.ToString()) == 0m)
					{
						dataGridViewRow.Cells[CLEARED].ReadOnly = true;
					}

					else
					{
						dataGridViewRow.Cells[CLEARED].ReadOnly = false;
					}

					RowInitValues(e.RowIndex);
				}
				else
				{
					blnGridPreventEdit = false;
				}

				// Outside recalc and tab changes, the indices shift along and the entered row's
				// snapshot is taken.
				if (!ReCalc && !TabChanging)
				{
					LastRowIndex = NewRowIndex;
					NewRowIndex = e.RowIndex;
					RowInitValues(e.RowIndex);
				}
			}
		}

		/// <summary>
		/// Saves one grid row. A blank TRANS_ID inserts a new entry and writes back the generated
		/// id. A dissection row only updates its Cleared status. Returns false when validation
		/// fails, the date cannot be parsed or the entry cannot be saved.
		/// </summary>
		private bool saveTransaction(DataGridViewRow row)
		{
			// Validation comes first. Its recalc and EndEdit calls mean the cells read below
			// already hold committed numbers.
			int index = row.Index;
			AFIcontrol aFIcontrol = AFIcontrol.Instance;
			if (!validateRow(index))
			{
				return false;
			}

			// A blank TRANS_ID marks a row never stored; this branch builds a new Transact from
			// every cell.
			if (VALDEROLibrary.StringNullVal(row.Cells[TRANS_ID].Value) == "")
			{
				var transact = new Transact();
				transact.COAId = Convert.ToInt64(VALDEROLibrary.StringZeroValue(row.Cells[COAID].Value).ToString());
				DateTime dateTime;
				try
				{
					// A date that cannot be parsed returns false without a message; validateRow
					// normally catches it first.
					dateTime = VALDEROLibrary.dateTransactionDate(row.Cells["TRANS_DATE"].Value.ToString());
				}
				catch
				{
					return false;
				}

				transact.TransDate = dateTime;
				transact.RefNo = row.Cells[REF_NO].Value.ToString();
				transact.PayerPayee = row.Cells[PAYER_PAYEE].Value.ToString();
				decimal amount = Convert.ToDecimal(row.Cells[REC_AMT].Value.ToString());
				string transType;
				// Receipts store the amount in RecAmt and payments in PayAmt. In both cases it is
				// rounded to two places with the default banker's rounding, so 10.005 becomes
				// 10.00 and 10.015 becomes 10.02.
				if (strTransType == "I")
				{
					transType = "JNR";
					transact.RecAmt = Math.Round(amount, 2);
				}

				else
				{
					transType = "JNP";
					transact.PayAmt = Math.Round(amount, 2);
				}

				transact.TransType = transType;
				decimal bankedAmount = Convert.ToDecimal(row.Cells[BANKED_AMT].Value.ToString());
				transact.BankedAmount = Math.Round(bankedAmount, 2);
				decimal netAmount = Convert.ToDecimal(row.Cells[NET_AMT].Value.ToString());
				transact.NetAmount = Math.Round(netAmount, 2);
				decimal gstAmount = Convert.ToDecimal(row.Cells[GST_AMT].Value.ToString());
				transact.GSTAmount = Math.Round(gstAmount, 2);
				transact.ParentEntry = "P";
				transact.GSTFlag = row.Cells[GST_DROP_DOWN].Value.ToString();
				if (VALDEROLibrary.StringNullVal(row.Cells[CLEARED].Value) == strClearedString)
				{
					transact.Cleared = true;
				}

				else
				{
					transact.Cleared = false;
				}

				// COAType is taken from the COA record by id, not from anything shown in the grid.
				transact.COAType = new COA(transact.COAId).COAType;
				try { transact.save(); } catch { return false; }
				// Writing back the id makes isNewRow false, so later saves of this row take the
				// update branch.
				row.Cells[TRANS_ID].Value = transact.TransID;
			}
			else
			{
				var transact = new Transact(VALDEROLibrary.dateTransactionId(row.Cells[TRANS_ID].Value.ToString()));
				// A dissected entry only updates its Cleared status; its amounts and COA stay as
				// stored.
				if (isDissection(index))
				{
					try
					{
						string value = VALDEROLibrary.StringNullVal(row.Cells[CLEARED].Value);
						transact.updateClearedStatus(value);
						RowInitValues();
						DirtyRow = false;
						return true;
					}
					catch (Exception ex)
					{
						MessageBox.Show("Unable to save dissection Cleared status \n" + ex.Message);
						return false;
					}
				}

				// Unlike the insert branch, the amounts here are stored as read without rounding,
				// and a date parse error propagates to the caller.
				transact.COAId = Convert.ToInt64(row.Cells[COAID].Value.ToString());
				transact.TransDate = VALDEROLibrary.dateTransactionDate(row.Cells["TRANS_DATE"].Value.ToString());
				transact.RefNo = row.Cells[REF_NO].Value.ToString();
				transact.PayerPayee = row.Cells[PAYER_PAYEE].Value.ToString();
				string transType;
				if (strTransType == "I")
				{
					transType = "JNR";
					transact.RecAmt = Convert.ToDecimal(row.Cells[REC_AMT].Value.ToString());
				}

				else
				{
					transType = "JNP";
					transact.PayAmt = Convert.ToDecimal(row.Cells[REC_AMT].Value.ToString());
				}

				transact.TransType = transType;
				transact.BankedAmount = Convert.ToDecimal(row.Cells[BANKED_AMT].Value.ToString());
				transact.NetAmount = Convert.ToDecimal(row.Cells[NET_AMT].Value.ToString());
				transact.GSTAmount = Convert.ToDecimal(row.Cells[GST_AMT].Value.ToString());
				transact.ParentEntry = "P";
				transact.GSTFlag = row.Cells[GST_DROP_DOWN].Value.ToString();
				transact.COAType = new COA(transact.COAId).COAType;
				if (VALDEROLibrary.StringNullVal(row.Cells[CLEARED].Value) == "Cleared")
				{
					transact.Cleared = true;
				}

				else
				{
					transact.Cleared = false;
				}

				try { transact.save(); } catch { return false; }
			}

			// After a successful save the YTD balance is refreshed, a new snapshot is taken and
			// the row is marked clean.
			var account = new Account(aFIcontrol.ActiveAccountId);
			txtBankBalance.Text = account.CurrBalanceYTD.ToString("C");
			RowInitValues();
			DirtyRow = false;
			return true;
		}

		private bool validateRow(int RowIndex)
		{
			// Rows being deleted, and blank rows, pass without any checks.
			if (DeleteRow)
			{
				return true;
			}

			if (isBlankRow(RowIndex))
			{
				return true;
			}

			AFIcontrol aFIcontrol = AFIcontrol.Instance;
			var account = new Account(aFIcontrol.ActiveAccountId);
			string shortDate = "";
			string dateText = VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[TRANS_DATE].Value);
			// Placeholder date used when the cell is empty. In that case shortDate stays empty, so the
			// date check below rejects the row.
			DateTime dateTime = Convert.ToDateTime("1/1/1900");
			dgTransaction.EndEdit();
			if (dateText != "")
			{
				// Dates are parsed as general dates when dbType is MSAccess, and as stored
				// yyyyMMdd text otherwise.
				if (aFIcontrol.dbType == "MSAccess")
				{
					dateTime = Convert.ToDateTime(dateText);
				}
				else
				{
					try
					{
						dateTime = DateTime.ParseExact(dateText, "yyyyMMdd", CultureInfo.InvariantCulture);
					}
					catch (Exception ex)
					{
						// The cell may still hold the text the user typed rather than yyyyMMdd. It
						// is converted, written back, and parsed again. Any other failure is
						// rethrown.
						if (ex is FormatException)
						{
							dateText = VALDEROLibrary.ConvertDate(dateText);
							// Text that is no date at all is refused, as CellValidating refuses it.
							if (!VALDEROLibrary.ValidDate(dateText))
							{
								var valdeRoError = new VALDEROError(1025);
								MessageBox.Show(valdeRoError.errorNo + ": " + valdeRoError.errorMessage, "Date Error", MessageBoxButtons.OK);
								return false;
							}

							string transDate = VALDEROLibrary.stringTransDate(Convert.ToDateTime(dateText));
							dgTransaction.Rows[RowIndex].Cells[TRANS_DATE].Value = transDate;
							dgTransaction.Rows[RowIndex].Cells[TRANS_DATE].Value = transDate;
							dateTime = DateTime.ParseExact(transDate, "yyyyMMdd", CultureInfo.InvariantCulture);
						}
						else
						{
							throw;
						}
					}
				}

				shortDate = dateTime.ToShortDateString();
			}

			if (!VALDEROLibrary.ValidDate(shortDate))
			{
				var valdeRoError = new VALDEROError(1025);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "Date Error", MessageBoxButtons.OK);
				return false;
			}

			// A date before the system start date, or before the month start, only warns: Yes
			// continues and No rejects the row.
			if (dateTime < account.SystemStartDate)
			{
				var valdeRoError = new VALDEROError(1036);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				if (MessageBox.Show(errorNo + ": " + errorMessage, "Date Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					return false;
				}
			}

			if (dateTime < account.MonthStartDate)
			{
				var valdeRoError = new VALDEROError(1034);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				if (MessageBox.Show(errorNo + ": " + errorMessage, "Date Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					return false;
				}
			}

			// A date after the month end is a hard stop. One day past MonthEndDate is refused,
			// while one day before MonthStartDate is kept if the user answers Yes.
			if (dateTime > account.MonthEndDate)
			{
				var valdeRoError = new VALDEROError(1035);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "Date Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			string coaName = VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[COA_NAME].Value);
			long activeCompanyId = aFIcontrol.ActiveCompanyId;
			// The COA name must be valid for this receipt or payment type in the active company.
			if (!COA.isValidCOAName(coaName, strTransType, activeCompanyId))
			{
				var valdeRoError = new VALDEROError(1027);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "COA Error", MessageBoxButtons.OK);
				return false;
			}

			decimal amount;
			if (!decimal.TryParse(VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[REC_AMT].Value).Trim(), NumberStyles.Number | NumberStyles.AllowCurrencySymbol, CultureInfo.CurrentCulture, out amount))
			{
				var valdeRoError = new VALDEROError(1026);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "AMT Error", MessageBoxButtons.OK);
				return false;
			}

			// A zero amount asks for confirmation; OK keeps the row and Cancel rejects it.
			if (amount == 0m)
			{
				var valdeRoError = new VALDEROError(1041);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				if (MessageBox.Show(errorNo + ": " + errorMessage, "AMT Error", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
				{
					return false;
				}
			}

			// recalc refreshes the current row's derived amounts before saveTransaction reads
			// them.
			recalc();
			return true;
		}

		private void SetDataGrid()
		{
			// GridInit stays set until the last line, so the events raised by unbinding, clearing
			// and rebinding are ignored or only snapshot rows.
			GridInit = true;
			bool blankRowAdded = false;
			// The grid is unbound and emptied so that its columns can be rebuilt from scratch for
			// the current tab.
			dgTransaction.DataSource = null;
			dgTransaction.Rows.Clear();
			string[] itemsToAdd;
			string transType;
			if (strTransType == "I")
			{
				transType = "JNR";
				// COAFlags supplies the flag values offered in the combo for receipts or for
				// payments.
				itemsToAdd = COA.COAFlags("I");
			}
			else
			{
				transType = "JNP";
				itemsToAdd = COA.COAFlags("E");
			}

			AFIcontrol ac = AFIcontrol.Instance;
			long activeCompanyId = ac.ActiveCompanyId;
			long activeAccountId = ac.ActiveAccountId;
			dgTransaction.ColumnCount = GST_DROP_DOWN;
			// Columns bind by DataPropertyName, so the SELECT order need not match the column
			// constants.
			string query = "Select Entry_NO, TRANS_ID, TRANS_DATE, PAYER_PAYEE,";
			if (ac.Package != "VALDERO")
			{
				query += "PaymentNo, ";
			}
			else
			{
				// In the VALDERO package a constant PaymentNo of '0' is returned, so isInvoice
				// never reports a row as invoice-linked.
				query += " '0' as PaymentNo, ";
			}

			// Cleared comes back as the text "Cleared" or "" through CLEAREDXN. Rows are ordered
			// by date, then transaction id, then Entry_NO descending.
			if (myDatabase.dbaseType() == "MSAccess")
			{
				query = query + " REC_AMT, PAY_AMT, REF_NO,  BANKED_AMT,  IIF(CLEARED,'Cleared','') as CLEAREDXN,GST_FLAG, NET_AMT, GST_AMT, tblTransact.COA_id, tblCOA.COA_NAME, tblCOA.COA_DESC FROM tblTransact INNER JOIN tblCOA ON (tblTransact.COMPANY_ID = tblCOA.Company_id) AND (tblTransact.COA_ID = tblCOA.COAid)" + "WHERE TRANS_TYPE = '" + transType + "' AND tblTransact.Company_id =" + activeCompanyId + " AND tblTransact.Account_id =" + activeAccountId + " ORDER BY  TRANS_DATE, TRANS_ID,  ENTRY_NO DESC";
			}
			else
			{
				query = query + " REC_AMT, PAY_AMT, REF_NO,  BANKED_AMT,   CASE CLEARED WHEN 1 THEN 'Cleared' ELSE '' END AS CLEAREDXN,GST_FLAG, NET_AMT, GST_AMT, tblTransact.COA_id, tblCOA.COA_NAME, tblCOA.COA_DESC FROM tblTransact INNER JOIN tblCOA ON (tblTransact.COMPANY_ID = tblCOA.Company_id) AND (tblTransact.COA_ID = tblCOA.COAid)" + "WHERE TRANS_TYPE = '" + transType + "' AND tblTransact.Company_id =" + activeCompanyId + " AND tblTransact.Account_id =" + activeAccountId + " ORDER BY  TRANS_DATE, TRANS_ID,  ENTRY_NO DESC";
			}

			ds = myDatabase.VALDERODataSet(query);
			dt = myDatabase.VALDERODataTable(query);
			// An empty result gets one blank row, so the grid has a last row for setIndicies and
			// RowInitValues to select.
			if (dt.Rows.Count == 0)
			{
				DataRow blankRow = dt.NewRow();
				dt.Rows.Add(blankRow);
				blankRowAdded = true;
			}

			bs.DataSource = dt;
			bnTrans.BindingSource = bs;
			dgTransaction.Columns[TRANS_ID].Name = "Trans_ID";
			dgTransaction.Columns[TRANS_ID].DataPropertyName = "TRANS_ID";
			dgTransaction.Columns[TRANS_ID].Visible = false;
			dgTransaction.Columns[ENTRY_NO].Name = "Entry_NO";
			dgTransaction.Columns[ENTRY_NO].DataPropertyName = "Entry_NO";
			dgTransaction.Columns[ENTRY_NO].Visible = false;
			dgTransaction.Columns[TRANS_DATE].Name = "TRANS_DATE";
			dgTransaction.Columns[TRANS_DATE].DataPropertyName = "TRANS_DATE";
			dgTransaction.Columns[TRANS_DATE].HeaderText = "Date";
			dgTransaction.Columns[TRANS_DATE].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgTransaction.Columns[TRANS_DATE].Width = 70;
			if (strTransType == "I")
			{
				dgTransaction.Columns[PAYER_PAYEE].Name = "PAYER_PAYEE";
				dgTransaction.Columns[PAYER_PAYEE].DataPropertyName = "PAYER_PAYEE";
				dgTransaction.Columns[PAYER_PAYEE].HeaderText = "Payer";
				dgTransaction.Columns[PAYER_PAYEE].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgTransaction.Columns[PAYER_PAYEE].Width = 200;
			}
			else
			{
				dgTransaction.Columns[PAYER_PAYEE].Name = "PAYER_PAYEE";
				dgTransaction.Columns[PAYER_PAYEE].DataPropertyName = "PAYER_PAYEE";
				dgTransaction.Columns[PAYER_PAYEE].HeaderText = "Payee";
				dgTransaction.Columns[PAYER_PAYEE].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgTransaction.Columns[PAYER_PAYEE].Width = 200;
			}

			dgTransaction.Columns[PAYMENT_NO].Name = "PaymentNo";
			dgTransaction.Columns[PAYMENT_NO].DataPropertyName = "PaymentNo";
			dgTransaction.Columns[PAYMENT_NO].Visible = false;
			dgTransaction.Columns[COAID].Name = "COAID";
			dgTransaction.Columns[COAID].DataPropertyName = "COA_ID";
			dgTransaction.Columns[COAID].HeaderText = "COA";
			dgTransaction.Columns[COAID].Width = 200;
			dgTransaction.Columns[COAID].Visible = false;
			dgTransaction.Columns[COA_NAME].Name = "COA_NAME";
			dgTransaction.Columns[COA_NAME].DataPropertyName = "COA_NAME";
			dgTransaction.Columns[COA_NAME].HeaderText = "COA No";
			dgTransaction.Columns[COA_NAME].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgTransaction.Columns[COA_NAME].Width = 70;
			dgTransaction.Columns[COA_DESC].Name = "COA_DESC";
			dgTransaction.Columns[COA_DESC].DataPropertyName = "COA_DESC";
			dgTransaction.Columns[COA_DESC].ReadOnly = true;
			dgTransaction.Columns[COA_DESC].HeaderText = "Description";
			dgTransaction.Columns[COA_DESC].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgTransaction.Columns[COA_DESC].Width = 150;
			dgTransaction.Columns[REF_NO].Name = "REF_NO";
			dgTransaction.Columns[REF_NO].DataPropertyName = "REF_NO";
			dgTransaction.Columns[REF_NO].HeaderText = "Ref No";
			dgTransaction.Columns[REF_NO].Width = 70;
			dgTransaction.Columns[REF_NO].SortMode = DataGridViewColumnSortMode.NotSortable;
			if (strTransType == "I")
			{
				dgTransaction.Columns[REC_AMT].Name = "REC_AMT";
				dgTransaction.Columns[REC_AMT].DataPropertyName = "REC_AMT";
				dgTransaction.Columns[REC_AMT].HeaderText = "Rec Amount";
				dgTransaction.Columns[REC_AMT].DefaultCellStyle.Format = "c";
				dgTransaction.Columns[REC_AMT].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgTransaction.Columns[REC_AMT].Width = 70;
			}
			else
			{
				dgTransaction.Columns[REC_AMT].Name = "REC_AMT";
				// On payment tabs the REC_AMT column binds to PAY_AMT, so code that reads the
				// REC_AMT index gets the paid amount.
				dgTransaction.Columns[REC_AMT].DataPropertyName = "PAY_AMT";
				dgTransaction.Columns[REC_AMT].HeaderText = "Paid Amount";
				dgTransaction.Columns[REC_AMT].DefaultCellStyle.Format = "c";
				dgTransaction.Columns[REC_AMT].SortMode = DataGridViewColumnSortMode.NotSortable;
				dgTransaction.Columns[REC_AMT].Width = 70;
			}

			dgTransaction.Columns[BANKED_AMT].Name = "BANKED_AMT";
			dgTransaction.Columns[BANKED_AMT].DataPropertyName = "BANKED_AMT";
			dgTransaction.Columns[BANKED_AMT].HeaderText = "Banked";
			dgTransaction.Columns[BANKED_AMT].DefaultCellStyle.Format = "c";
			dgTransaction.Columns[BANKED_AMT].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgTransaction.Columns[BANKED_AMT].ReadOnly = true;
			dgTransaction.Columns[BANKED_AMT].Width = 70;
			dgTransaction.Columns[CLEARED].Name = "CLEAREDXN";
			dgTransaction.Columns[CLEARED].DataPropertyName = "CLEAREDXN";
			dgTransaction.Columns[CLEARED].HeaderText = "Cleared";
			dgTransaction.Columns[CLEARED].SortMode = DataGridViewColumnSortMode.NotSortable;
			dgTransaction.Columns[CLEARED].Width = 50;
			dgTransaction.Columns[GST_FLAG].Name = "GST_FLAG";
			dgTransaction.Columns[GST_FLAG].DataPropertyName = "GST_FLAG";
			dgTransaction.Columns[GST_FLAG].Width = 70;
			dgTransaction.Columns[GST_FLAG].Visible = false;
			// The combo has no DataPropertyName. Its value is copied from GST_FLAG in
			// RowStateChanged and copied back in CellValidating.
			var gstFlagColumn = new DataGridViewComboBoxColumn();
			gstFlagColumn.Name = "GST_DROP_DOWN";
			// Items, not DataSource: on Mono a combo bound to a DataSource opens on its first item
			// rather than the cell's flag, and passing through the column then changed the flag.
			gstFlagColumn.Items.AddRange(itemsToAdd);
			gstFlagColumn.HeaderText = "Flag";
			gstFlagColumn.FlatStyle = FlatStyle.Flat;
			gstFlagColumn.DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.Info);
			gstFlagColumn.Width = 50;
			dgTransaction.Columns.Add(gstFlagColumn);
			dgTransaction.Columns[GST_DROP_DOWN].SortMode = DataGridViewColumnSortMode.NotSortable;
			var netAmountColumn = new DataGridViewTextBoxColumn();
			netAmountColumn.Name = "NET_AMT";
			netAmountColumn.DataPropertyName = "NET_AMT";
			netAmountColumn.HeaderText = "Net Amount";
			netAmountColumn.Width = 70;
			netAmountColumn.DefaultCellStyle.Format = "c";
			netAmountColumn.ReadOnly = true;
			dgTransaction.Columns.Add(netAmountColumn);
			dgTransaction.Columns[NET_AMT].SortMode = DataGridViewColumnSortMode.NotSortable;
			var gstAmountColumn = new DataGridViewTextBoxColumn();
			gstAmountColumn.Name = "GST_AMT";
			gstAmountColumn.DataPropertyName = "GST_AMT";
			gstAmountColumn.HeaderText = "GST";
			gstAmountColumn.Width = 70;
			gstAmountColumn.DefaultCellStyle.Format = "c";
			gstAmountColumn.ReadOnly = true;
			dgTransaction.Columns.Add(gstAmountColumn);
			dgTransaction.Columns[GST_AMT].SortMode = DataGridViewColumnSortMode.NotSortable;
			// With auto-generation off, result fields without a defined column, such as the unused
			// amount column, do not appear in the grid.
			dgTransaction.AutoGenerateColumns = false;
			dgTransaction.DataSource = bs;
			int lastRowIndex = dgTransaction.RowCount - 1;
			if (blankRowAdded)
			{
				dgTransaction.EndEdit();
			}

			((DataGridViewTextBoxColumn)dgTransaction.Columns[PAYER_PAYEE]).MaxInputLength = 40;
			((DataGridViewTextBoxColumn)dgTransaction.Columns[REF_NO]).MaxInputLength = 10;
			// Ends with the last row's date cell current, scrolled into view and in edit mode,
			// ready for a new entry.
			dgTransaction.CurrentCell = dgTransaction.Rows[lastRowIndex].Cells[TRANS_DATE];
			dgTransaction.FirstDisplayedScrollingRowIndex = dgTransaction.RowCount - 1;
			dgTransaction.BeginEdit(true);
			dgTransaction.Select();
			DirtyRow = false;
			GridInit = false;
		}

		/// <summary>
		/// Copies the hidden flag into the unbound combo each time a row's state changes. Index -1
		/// is skipped because it is not a real row.
		/// </summary>
		private void dgTransaction_RowStateChanged(object sender, DataGridViewRowStateChangedEventArgs e)
		{
			if (e.Row.Index != -1)
			{
				dgTransaction.Rows[e.Row.Index].Cells[GST_DROP_DOWN].Value = dgTransaction.Rows[e.Row.Index].Cells[GST_FLAG].Value;
			}
		}

		/// <summary>
		/// "c" typed into Cleared is expanded and committed before the save decision.
		/// </summary>
		private void saveToolStripButton_Click(object sender, EventArgs e)
		{
			int index = dgTransaction.CurrentRow.Index;
			if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[index].Cells[CLEARED].EditedFormattedValue).ToUpper() == "C")
			{
				dgTransaction.EndEdit();
				dgTransaction.Rows[index].Cells[CLEARED].Value = "Cleared";
			}

			DataGridViewRow row = dgTransaction.Rows[index];
			if (dgTransaction.CurrentCell.IsInEditMode)
			{
				dgTransaction.EndEdit();
			}

			// A stored entry is saved only when its Cleared state differs from the snapshot. The
			// grid is then rebuilt whatever saveTransaction returned.
			if (Convert.ToInt16(VALDEROLibrary.intNullVal(dgTransaction.Rows[index].Cells[ENTRY_NO].Value.ToString())) > 0)
			{
				if (strOldCleared != dgTransaction.Rows[index].Cells[CLEARED].Value.ToString())
				{
					saveTransaction(dgTransaction.Rows[index]);
					SetDataGrid();
					DirtyRow = false;
				}
			}

			else if (saveTransaction(row))
			{
				RowInitValues();
				SetDataGrid();
				DirtyRow = false;
			}
		}

		private void btnDissect_Click(object sender, EventArgs e)
		{
			int index = dgTransaction.CurrentRow.Index;
			string transIdText = dgTransaction.Rows[index].Cells[TRANS_ID].Value.ToString();
			string displayDate = VALDEROLibrary.StringNullVal(dgTransaction.Rows[index].Cells[TRANS_DATE].FormattedValue);
			AFIcontrol aFIcontrol = AFIcontrol.Instance;
			displayDate = VALDEROLibrary.ConvertDate(displayDate);
			try
			{
				dgTransaction.EndEdit();
			}
			catch (Exception ex)
			{
				throw new ApplicationException("Invalid Transaction ", ex);
			}

			Form form;
			// With no date, the dissection opens empty for the current type.
			if (displayDate == "")
			{
				form = new frmDissection(strTransType);
			}
			else
			{
				DateTime dateTime = DateTime.Today;
				if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[index].Cells[TRANS_DATE].Value.ToString()) != "")
				{
					// On Mono the EndEdit above also commits an unchanged date edit as its display text.
					dateTime = VALDEROLibrary.dateTransactionDate(dgTransaction.Rows[index].Cells[TRANS_DATE].Value.ToString());
				}

				string strDate = dateTime.ToString("dd/MM/yyyy");
				long coaId = Convert.ToInt64(VALDEROLibrary.intNullVal(dgTransaction.Rows[index].Cells[COAID].Value));
				// An unsaved row passes its date and COA. A stored row passes its TRANS_ID, which
				// is parsed as a yyyyMMddHHmmss timestamp unless dbType is MSAccess.
				if (transIdText == "")
				{
					form = new frmDissection(strDate, strTransType, coaId);
				}
				else
				{
					DateTime transId = ((!(aFIcontrol.dbType == "MSAccess")) ? DateTime.ParseExact(transIdText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture) : Convert.ToDateTime(transIdText));
					form = new frmDissection(transId, strDate, strTransType);
				}
			}

			form.ShowDialog(this);
			form.Dispose();
			// The grid is reloaded to show the dissection's entries. blnGridPreventEdit then keeps
			// CellLeave and RowLeave from acting on the rebuilt rows.
			SetDataGrid();
			blnGridPreventEdit = true;
			var account = new Account(aFIcontrol.ActiveAccountId);
			txtBankBalance.Text = account.CurrBalanceYTD.ToString("C");
		}

		/// <summary>
		/// Errors from resetting the main toolstrip are ignored, so closing cannot fail here.
		/// </summary>
		private void frmRecon_FormClosed(object sender, FormClosedEventArgs e)
		{
			try
			{
				AFIcontrol.Instance.ToolstripSet("closejournal");
			}
			catch
			{
			}
		}

		/// <summary>
		/// KeyPreview is on, so Escape (key value 27) reaches the form and cancels the grid's
		/// current cell edit.
		/// </summary>
		private void frmRecon_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyValue == 27)
			{
				dgTransaction.CancelEdit();
			}
		}

		private void frmRecon_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		private void bindingNavigatorDeleteItem_Click(object sender, EventArgs e)
		{
			int index = dgTransaction.CurrentRow.Index;
			// Dissected entries cannot be deleted from this grid.
			if (isDissection(index))
			{
				var valdeRoError = new VALDEROError(1031);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "Dissecion  Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
				return;
			}

			// For an invoice-linked entry the invoice payment is deleted first, using the row's
			// PaymentNo, and then the entry itself.
			if (isInvoice(index))
			{
				if (MessageBox.Show("You are about to delete an invoice Payment. This will result in this payment being reversed in the invoice system.", "Journal Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) == DialogResult.Yes)
				{
					new Payment(VALDEROLibrary.intNullVal(dgTransaction.CurrentRow.Cells[PAYMENT_NO].Value)).delete();
				}

				else
				{
					return;
				}
			}

			else if (MessageBox.Show("Delete Record", "Journal Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) != DialogResult.Yes)
			{
				return;
			}

			DeleteRow = true;
			try
			{
				string transIdText = dgTransaction.Rows[index].Cells[TRANS_ID].Value.ToString();
				// A stored entry is deleted and the grid rebuilt; an unsaved row is simply
				// removed.
				if (transIdText != "")
				{
					Transact transact = new Transact(VALDEROLibrary.dateTransactionId(transIdText));
					transact.delete();
					SetDataGrid();
				}
				else
				{
					dgTransaction.Rows.RemoveAt(index);
				}

				DeleteRow = false;
				DirtyRow = false;
				// Points LastRowIndex at the row that is current after the delete.
				LastRowIndex = dgTransaction.CurrentRow.Index;
			}
			catch (NullReferenceException)
			{
				DeleteRow = false;
				DirtyRow = false;
				return;
			}

			Account account = new Account(AFIcontrol.Instance.ActiveAccountId);
			txtBankBalance.Text = account.CurrBalanceYTD.ToString("C");
		}

		/// <summary>
		/// Public entry point for the import dialog. Afterwards the main toolstrip is reset and the
		/// grid and balance are reloaded to show imported entries.
		/// </summary>
		public void OpenImportBankStatement()
		{
			AFIcontrol ac = AFIcontrol.Instance;
			frmImportBankStatement frmImportBankStatement = new frmImportBankStatement(1);
			frmImportBankStatement.ShowDialog(this);
			frmImportBankStatement.Dispose();
			ac.ToolstripSet("active");
			ac.ToolstripSet("journal");
			SetDataGrid();
			VALDERO.BusinessObjects.Account account = new Account(ac.ActiveAccountId);
			txtBankBalance.Text = account.CurrBalanceYTD.ToString("C");
		}

		public void OpenEOM()
		{
			AFIcontrol aFIcontrol = AFIcontrol.Instance;
			// End of month may run when the account has never been reconciled or its statement
			// balance validates; otherwise an error is shown instead.
			if (!myAccount.hasBeenReconciled || myAccount.ValidateStatBalance())
			{
				var frmEom = new frmEOM();
				frmEom.ShowDialog(this);
				frmEom.Dispose();
				aFIcontrol.ToolstripSet("active");
				aFIcontrol.ToolstripSet("journal");
				long activeAccountId = aFIcontrol.ActiveAccountId;
				// The account is reloaded afterwards so the new month end date is shown.
				myAccount = new Account(activeAccountId);
				txtCurrMonth.Text = myAccount.MonthEndDate.ToShortDateString();
			}

			else
			{
				var valdeRoError = new VALDEROError(1032);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "End Of Month", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				aFIcontrol.ToolstripSet("active");
				aFIcontrol.ToolstripSet("journal");
			}
		}

		public void OpenCrystalReport(string ReportName)
		{
			int index = dgTransaction.CurrentRow.Index;
			// A changed, unsaved, non-blank row is saved before any report runs, and a failed save
			// stops the report.
			if (Convert.ToInt16(VALDEROLibrary.intNullVal(dgTransaction.Rows[index].Cells[ENTRY_NO].Value.ToString())) == 0 && isDirtyRow() && !isBlankRow(index))
			{
				if (!saveTransaction(dgTransaction.Rows[index]))
				{
					return;
				}

				RowInitValues();
			}

			AFIcontrol aFIcontrol = AFIcontrol.Instance;
			// A name that matches no case runs no report, though the pending save above has
			// already happened.
			switch (ReportName)
			{
			case "Outstanding":
				var frmOutstandingTransactionsRpt = new frmOutstandingTransactionsRpt();
				frmOutstandingTransactionsRpt.ShowDialog(this);
				frmOutstandingTransactionsRpt.Dispose();
				aFIcontrol.ToolstripSet("active");
				aFIcontrol.ToolstripSet("journal");
				break;
			case "TransList":
				var frmTransListRpt = new frmTransListRpt();
				frmTransListRpt.ShowDialog(this);
				frmTransListRpt.Dispose();
				aFIcontrol.ToolstripSet("active");
				aFIcontrol.ToolstripSet("journal");
				break;
			case "Statement":
				var frmRecPayRpt = new frmRecPayRpt();
				frmRecPayRpt.ShowDialog(this);
				frmRecPayRpt.Dispose();
				aFIcontrol.ToolstripSet("active");
				aFIcontrol.ToolstripSet("journal");
				break;
			case "GSTCalc":
				var frmGstCalcSheet = new frmGSTCalcSheet();
				frmGstCalcSheet.ShowDialog(this);
				frmGstCalcSheet.Dispose();
				aFIcontrol.ToolstripSet("active");
				aFIcontrol.ToolstripSet("journal");
				break;
			}
		}

		private void rbCheckedChanged(object sender, EventArgs e)
		{
			setReconMTDYTD();
		}

		/// <summary>
		/// Shows month-to-date or year-to-date figures. If neither button is checked, the boxes
		/// keep their old text.
		/// </summary>
		private void setReconMTDYTD()
		{
			if (rbMonthtoDate.Checked)
			{
				txtOpeningBalance.Text = myAccount.MonthOpeningBalance.ToString("C");
				txtAddReceipts.Text = myAccount.TotalReceivedMTD.ToString("C");
				txtBalanceplusReceipts.Text = myAccount.BalancePlusReceivedMTD.ToString("C");
				txtLessPayments.Text = myAccount.TotalPaidMTD.ToString("C");
				txtBankBal.Text = myAccount.CurrBalanceMTD.ToString("C");
			}
			else if (rbYeartoDate.Checked)
			{
				txtOpeningBalance.Text = myAccount.YearOpeningBalance.ToString("C");
				txtAddReceipts.Text = myAccount.TotalReceivedYTD.ToString("C");
				txtBalanceplusReceipts.Text = myAccount.BalancePlusReceivedYTD.ToString("C");
				txtLessPayments.Text = myAccount.TotalPaidYTD.ToString("C");
				txtBankBal.Text = myAccount.CurrBalanceYTD.ToString("C");
			}
		}

		private void dgTransaction_DoubleClick(object sender, EventArgs e)
		{
			if (dgTransaction.CurrentCell.ColumnIndex != CLEARED)
			{
				return;
			}

			var currentRow = dgTransaction.CurrentRow;
			// Double-clicking Cleared toggles it on an unsaved row, or on a stored entry whose
			// banked amount is above 0. A stored split entry banking 0 does not toggle.
			if (VALDEROLibrary.intNullVal(currentRow.Cells[ENTRY_NO].Value.ToString()) == 0 || (VALDEROLibrary.intNullVal(currentRow.Cells[ENTRY_NO].Value.ToString()) > 0 && Convert.ToDecimal(currentRow.Cells[BANKED_AMT].Value.ToString()) > 0m))
			{
				if (currentRow.Cells[CLEARED].Value.ToString() == "Cleared")
				{
					currentRow.Cells[CLEARED].Value = "";
				}

				else
				{
					currentRow.Cells[CLEARED].Value = "Cleared";
				}

				dgTransaction.CurrentCell = currentRow.Cells[GST_DROP_DOWN];
				dgTransaction.BeginEdit(true);
			}
		}

		private void btnCleared_Click(object sender, EventArgs e)
		{
			// AutoCleared is a toggle; a highlighted button colour shows that it is on.
			if (AutoCleared)
			{
				AutoCleared = false;
				btnCleared.BackColor = SystemColors.Control;
			}

			else
			{
				AutoCleared = true;
				btnCleared.BackColor = SystemColors.ButtonHighlight;
			}
		}

		private void btnAuto_Click(object sender, EventArgs e)
		{
			// AutoNumber is a toggle shown by the same highlight colour.
			if (AutoNumber)
			{
				AutoNumber = false;
				btnAuto.BackColor = SystemColors.Control;
			}
			else
			{
				AutoNumber = true;
				btnAuto.BackColor = SystemColors.ButtonHighlight;
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			string balanceText = txtBankStatBalance.Text;
			string statementDate = txtBankStatementDate.Text;
			// The statement date must be present and valid before the balance is read.
			if (statementDate == "")
			{
				MessageBox.Show("The Bank Statement Date Cannot be blank.", "Format Error");
				return;
			}

			if (!VALDEROLibrary.ValidDate(statementDate))
			{
				MessageBox.Show("The Bank Statement Date has invalid format. ", "Format Error");
				txtBankStatementDate.ForeColor = Color.Red;
				return;
			}

			txtBankStatementDate.ForeColor = Color.Black;
			decimal balance;
			try
			{
				// A "$" sign is stripped, then the current culture parses the rest, so "$1,234.50"
				// becomes 1234.50 where comma is the group separator.
				balanceText = VALDEROLibrary.RemoveString(balanceText, "$");
				balance = Convert.ToDecimal(balanceText);
			}
			catch
			{
				MessageBox.Show("The Bank Statement Balance has invalid format.", "Format Error");
				txtBankStatBalance.Focus();
				txtBankStatBalance.SelectAll();
				return;
			}

			// The date and balance are stored only when isStatBalanceValid accepts the balance.
			// Otherwise nothing is saved and no message is shown.
			if (myAccount.isStatBalanceValid(balance))
			{
				myAccount.UserBankStatementDate = VALDEROLibrary.ConvertDate(statementDate);
				myAccount.UserBankStatementAmount = balance;
				myAccount.Save();
			}
		}

		private void txtBankStatBalance_Leave(object sender, EventArgs e)
		{
			string balanceText = txtBankStatBalance.Text;
			decimal balance;
			try
			{
				balanceText = VALDEROLibrary.RemoveString(balanceText, "$");
				// Leaving the box empty is checked as a balance of 0.
				if (balanceText.Trim() == "")
				{
					balanceText = "0";
				}

				balance = Convert.ToDecimal(balanceText);
			}
			catch
			{
				MessageBox.Show("The Bank Statement Balance has invalid format.", "Format Error");
				txtBankStatBalance.Focus();
				txtBankStatBalance.SelectAll();
				return;
			}

			if (myAccount.isStatBalanceValid(balance))
			{
				txtUserBankBalance.BackColor = SystemColors.Control;
			}
			else
			{
				var valdeRoError = new VALDEROError(1037);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "Bank Balance", MessageBoxButtons.OK);
				txtUserBankBalance.BackColor = Color.Red;
			}
		}

		private void txtBankStatementDate_Leave(object sender, EventArgs e)
		{
			string statementDate = txtBankStatementDate.Text;
			if (!(statementDate == ""))
			{
				if (!VALDEROLibrary.ValidDate(statementDate))
				{
					MessageBox.Show("The Bank Statement Date has invalid format. ", "Format Error");
					txtBankStatementDate.ForeColor = Color.Red;
				}
				else
				{
					txtBankStatementDate.ForeColor = Color.Black;
				}
			}
		}

		private void btnPrint_Click(object sender, EventArgs e)
		{
			string reportName = "";
			bool printRpt = false;
			if (rbMonthtoDate.Checked)
			{
				reportName = "Month To Date Bank Reconciliation Summary";
			}
			else
			{
				reportName = "Year To Date Bank Reconciliation Summary";
			}

			frmDisplayCrystalReport frmDisplayCrystalReport = new frmDisplayCrystalReport();
			// The printer path runs the report without showing the viewer; the screen path shows
			// it maximized.
			if (rbPrinter.Checked)
			{
				printRpt = true;
				frmDisplayCrystalReport.runReconSum(reportName, printRpt);
				return;
			}

			printRpt = false;
			frmDisplayCrystalReport.runReconSum(reportName, printRpt);
			frmDisplayCrystalReport.Show();
			frmDisplayCrystalReport.WindowState = FormWindowState.Maximized;
		}

		/// <summary>
		/// Reference numbers come from Transact for the active company and account, so they follow
		/// what has been stored rather than the rows in the grid.
		/// </summary>
		private string NextRefNo(string TransType)
		{
			AFIcontrol aFIcontrol = AFIcontrol.Instance;
			long activeCompanyId = aFIcontrol.ActiveCompanyId;
			long activeAccountId = aFIcontrol.ActiveAccountId;
			return Transact.nextRefNo(TransType, activeCompanyId, activeAccountId);
		}

		private void RowInitValues()
		{
			// The snapshot is skipped during rebuilds and deletes, when the current row may be
			// changing under it.
			if (!GridInit && !DeleteRow)
			{
				DataGridViewRow currentRow = dgTransaction.CurrentRow;
				strOldDate = currentRow.Cells[TRANS_DATE].Value.ToString();
				strOldPayee = currentRow.Cells[PAYER_PAYEE].Value.ToString();
				strOldCOA = currentRow.Cells[COA_NAME].Value.ToString();
				strOldRecAmt = currentRow.Cells[REC_AMT].Value.ToString();
				strOldRefNo = currentRow.Cells[REF_NO].Value.ToString();
				strOldFlag = currentRow.Cells[GST_FLAG].Value.ToString();
				strOldCleared = currentRow.Cells[CLEARED].Value.ToString();
			}
		}

		/// <summary>
		/// Same snapshot as RowInitValues() but for a given row. RowEnter uses it on the row being
		/// entered.
		/// </summary>
		private void RowInitValues(int CurrentIndex)
		{
			if (!GridInit && !DeleteRow)
			{
				DataGridViewRow dataGridViewRow = dgTransaction.Rows[CurrentIndex];
				strOldDate = dataGridViewRow.Cells[TRANS_DATE].Value.ToString();
				strOldPayee = dataGridViewRow.Cells[PAYER_PAYEE].Value.ToString();
				strOldCOA = dataGridViewRow.Cells[COA_NAME].Value.ToString();
				strOldRecAmt = dataGridViewRow.Cells[REC_AMT].Value.ToString();
				strOldRefNo = dataGridViewRow.Cells[REF_NO].Value.ToString();
				strOldFlag = dataGridViewRow.Cells[GST_FLAG].Value.ToString();
				strOldCleared = dataGridViewRow.Cells[CLEARED].Value.ToString();
			}
		}

		private bool isDirtyRow()
		{
			// recalc runs first, so calling this ends the current edit and rewrites the amounts of
			// the current row before comparing.
			recalc();
			int rowIndex = dgTransaction.CurrentCell.RowIndex;
			DataGridViewRow dataGridViewRow = dgTransaction.Rows[rowIndex];
			// A blank row never counts as changed. Otherwise the first of the seven compared cells
			// whose trimmed text differs from the snapshot makes the row dirty.
			if (isBlankRow(rowIndex))
			{
				return false;
			}

			if (strOldDate.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[TRANS_DATE].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldPayee.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[PAYER_PAYEE].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldCOA.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[COA_NAME].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldRecAmt.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[REC_AMT].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldRefNo.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[REF_NO].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldFlag.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[GST_FLAG].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldCleared.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[CLEARED].Value).ToString().Trim())
			{
				return true;
			}

			return false;
		}

		private bool isDirtyRow(int RowIndex)
		{
			// Recalculates the given row, then reopens editing on the current cell so the user's
			// cursor stays in edit mode.
			recalc(RowIndex);
			dgTransaction.BeginEdit(true);
			DataGridViewRow dataGridViewRow = dgTransaction.Rows[RowIndex];
			if (isBlankRow(RowIndex))
			{
				return false;
			}

			if (strOldDate.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[TRANS_DATE].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldPayee.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[PAYER_PAYEE].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldCOA.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[COA_NAME].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldRecAmt.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[REC_AMT].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldRefNo.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[REF_NO].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldFlag.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[GST_FLAG].Value).ToString().Trim())
			{
				return true;
			}

			if (strOldCleared.Trim() != VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[CLEARED].Value).ToString().Trim())
			{
				return true;
			}

			return false;
		}

		private void setIndicies()
		{
			int rowCount = dgTransaction.RowCount;
			// Both indices point at the last row, which becomes current in edit mode.
			// SetDataGrid's blank row guarantees that such a row exists.
			NewRowIndex = rowCount - 1;
			LastRowIndex = NewRowIndex;
			dgTransaction.CurrentCell = dgTransaction.Rows[NewRowIndex].Cells[TRANS_DATE];
			dgTransaction.BeginEdit(true);
		}

		private void bs_DataError(object sender, BindingManagerDataErrorEventArgs e)
		{
		}

		private void bs_CurrentChanged(object sender, EventArgs e)
		{
		}

		private void dgTransaction_KeyDown(object sender, KeyEventArgs e)
		{
			// Escape removes an unsaved row outright; on a stored row the key is marked handled
			// and the row stays.
			if (e.KeyCode == Keys.Escape)
			{
				int index = dgTransaction.CurrentRow.Index;
				if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[index].Cells[TRANS_ID].Value) == "")
				{
					dgTransaction.Rows.RemoveAt(index);
					if (index > 0)
					{
						RowInitValues();
					}
				}
				else
				{
					e.Handled = true;
				}
			}

			// Pressing Up on a last row that is still unsaved validates and saves it first. A
			// failed validation marks the key handled so the cursor stays.
			if (e.KeyCode == Keys.Up)
			{
				DeleteRow = false;
				int upRowIndex = dgTransaction.CurrentRow.Index;
				int upRowCount = dgTransaction.RowCount;
				if (upRowIndex == upRowCount - 1 && isNewRow(upRowIndex))
				{
					if (!validateRow(upRowIndex))
					{
						e.Handled = true;
					}
					else
					{
						DataGridViewRow row = dgTransaction.Rows[upRowIndex];
						saveTransaction(row);
						RowInitValues();
						DirtyRow = false;
					}
				}
			}

			// Only Down on the last row goes on; it saves that row if changed and then appends a
			// new one.
			if (e.KeyCode != Keys.Down)
			{
				return;
			}

			DeleteRow = false;
			int rowIndex = dgTransaction.CurrentRow.Index;
			int rowCount = dgTransaction.RowCount;
			DataGridViewRow dataGridViewRow = dgTransaction.Rows[rowIndex];
			if (rowIndex != rowCount - 1)
			{
				return;
			}

			if (isDirtyRow(rowIndex))
			{
				// saveTransaction validates the row itself; a failed save keeps the typed row.
				if (saveTransaction(dataGridViewRow))
				{
					RowInitValues();
					DirtyRow = false;
				}
				else
				{
					return;
				}
			}

			// The date to carry forward is read before the rebuild. If it cannot be parsed,
			// today's date is used.
			dataGridViewRow = dgTransaction.Rows[rowIndex];
			DateTime dateTime = DateTime.Today;
			try
			{
				dateTime = VALDEROLibrary.dateTransactionDate(dataGridViewRow.Cells[TRANS_DATE].Value.ToString());
			}
			catch
			{
			}

			// Rebuilding reloads the saved row with its new id. A fresh DataRow is then appended
			// to dt and the binding reset so the grid shows it.
			SetDataGrid();
			DataRow addedDataRow = dt.NewRow();
			dt.Rows.Add(addedDataRow);
			bs.DataSource = dt;
			bnTrans.BindingSource = bs;
			dataGridViewRow = dgTransaction.Rows[rowIndex];
			// Down handling assumes the rebuilt grid keeps the same row order, so rowIndex + 1 is
			// the row just added.
			DataGridViewRow addedRow = dgTransaction.Rows[rowIndex + 1];
			NewRow = true;
			DeleteRow = false;
			LastRowIndex = rowIndex;
			NewRowIndex = rowIndex + 1;
			// The new row copies the date, payer and COA from the row above; flags come from that
			// COA and the reference from NextRefNo when Auto is on.
			addedRow.Cells[TRANS_DATE].Value = VALDEROLibrary.stringTransDate(dateTime);
			addedRow.Cells[PAYER_PAYEE].Value = dataGridViewRow.Cells[PAYER_PAYEE].Value;
			addedRow.Cells[COAID].Value = dataGridViewRow.Cells[COAID].Value;
			addedRow.Cells[COA_NAME].Value = dataGridViewRow.Cells[COA_NAME].Value;
			addedRow.Cells[COA_DESC].Value = dataGridViewRow.Cells[COA_DESC].Value;
			if (AutoCleared)
			{
				addedRow.Cells[CLEARED].Value = "Cleared";
			}

			setToolTips(addedRow);
			if (AutoNumber)
			{
				string transType = ((!(strTransType == "I")) ? "JNP" : "JNR");
				addedRow.Cells[REF_NO].Value = NextRefNo(transType);
			}

			var cOA = new COA(Convert.ToInt16(VALDEROLibrary.intNullVal(addedRow.Cells[COAID].Value)));
			addedRow.Cells[GST_FLAG].Value = cOA.COAGST;
			addedRow.Cells[GST_DROP_DOWN].Value = cOA.COAGST;
			// Entry_NO 0 makes CellValidating treat the new row as unsaved, and DirtyRow makes it
			// check an empty date.
			addedRow.Cells[ENTRY_NO].Value = 0;
			dgTransaction.CurrentCell = addedRow.Cells[TRANS_DATE];
			dgTransaction.BeginEdit(true);
			DirtyRow = true;
			NewRow = false;
		}

		/// <summary>
		/// Only the TRANS_ID cell decides this; a blank id means the row has never been stored.
		/// </summary>
		private bool isNewRow(int RowIndex)
		{
			if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[TRANS_ID].Value) == "")
			{
				return true;
			}

			return false;
		}

		private void dgTransaction_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
		{
			int rowIndex = e.RowIndex;
			// Each row change starts by clearing CancelEdit, so one failed save blocks only the
			// move that caused it.
			CancelEdit = false;
			if (GridInit)
			{
				RowInitValues();
			}

			else if (DeleteRow)
			{
			}

			else if (isBlankRow(rowIndex))
			{
			}

			else
			{
				// A stored entry leaving the row is saved only when Cleared changed. An unsaved
				// row is saved when isDirtyRow reports a change.
				if (Convert.ToInt16(VALDEROLibrary.intNullVal(dgTransaction.Rows[rowIndex].Cells[ENTRY_NO].Value.ToString())) > 0)
				{
					if (strOldCleared != dgTransaction.Rows[rowIndex].Cells[CLEARED].Value.ToString())
					{
						saveTransaction(dgTransaction.Rows[rowIndex]);
						RowInitValues();
						DirtyRow = false;
					}
				}
				else if (isDirtyRow(rowIndex))
				{
					if (saveTransaction(dgTransaction.Rows[rowIndex]))
					{
						RowInitValues();
					}
					else
					{
						// A failed save cancels leaving the row, so focus stays on it, and sets
						// CancelEdit so the follow-up row events do nothing.
						CancelEdit = true;
						e.Cancel = true;
					}
				}
			}
		}

		private bool isBlankRow(int RowIndex)
		{
			// Ends any edit first, so the checks see committed values. An index outside the grid
			// is treated as not blank.
			dgTransaction.EndEdit();
			try
			{
				_ = dgTransaction.Rows[RowIndex];
			}
			catch
			{
				return false;
			}

			if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[TRANS_DATE].Value) != "")
			{
				return false;
			}

			if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[COA_NAME].Value) != "")
			{
				return false;
			}

			string cellText = VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[REF_NO].Value);
			if (cellText.Trim() != "")
			{
				return false;
			}

			// A row is blank when date, COA and reference are empty and the amount text is "0" or
			// empty. An amount whose text is "0.00" makes the row non-blank.
			cellText = VALDEROLibrary.StringNullVal(dgTransaction.Rows[RowIndex].Cells[REC_AMT].Value);
			if (cellText.Trim() != "0" && cellText.Trim() != "")
			{
				return false;
			}

			return true;
		}

		private bool isDissection(int RowIndex)
		{
			// Unsaved rows are never dissections. Stored rows are loaded from the database on each
			// call to read the Dissection flag.
			DataGridViewRow dataGridViewRow = dgTransaction.Rows[RowIndex];
			if (VALDEROLibrary.StringNullVal(dataGridViewRow.Cells[TRANS_ID].Value) == "")
			{
				return false;
			}

			Transact transact = new Transact(VALDEROLibrary.dateTransactionId(dataGridViewRow.Cells[TRANS_ID].Value.ToString()));
			if (transact.Dissection)
			{
				return true;
			}

			return false;
		}

		private void tabCashBook_Deselecting(object sender, TabControlCancelEventArgs e)
		{
			// Sets TabChanging before the save attempt. The save below runs only when a row has
			// been left and NewRowIndex still lies inside the grid.
			TabChanging = true;
			if (intLastRowIndex != -1 && NewRowIndex <= dgTransaction.RowCount - 1)
			{
				int index = dgTransaction.CurrentRow.Index;
				// For a dissected row only a changed Cleared state is saved.
				if (isDissection(index))
				{
					if (strOldCleared != dgTransaction.Rows[index].Cells[CLEARED].Value.ToString())
					{
						saveTransaction(dgTransaction.Rows[index]);
						RowInitValues();
					}
				}
				else if (!isBlankRow(index))
				{
					// A changed normal row is saved before the tab changes. If the save fails, the
					// row is selected and the tab change is cancelled.
					if (isDirtyRow())
					{
						if (saveTransaction(dgTransaction.Rows[index]))
						{
							RowInitValues();
							DirtyRow = false;
							intLastRowIndex = -1;
							return;
						}

						dgTransaction.ClearSelection();
						dgTransaction.Rows[index].Cells[TRANS_ID].Selected = true;
						e.Cancel = true;
					}
					else
					{
						DirtyRow = false;
						intLastRowIndex = -1;
					}
				}
			}
		}

		/// <summary>
		/// Only rows added by the Down key get these tooltips.
		/// </summary>
		private void setToolTips(DataGridViewRow Row)
		{
			Row.Cells[TRANS_DATE].ToolTipText = "Enter the date of the transaction";
			Row.Cells[PAYER_PAYEE].ToolTipText = "Enter the name of the payer/payee";
			Row.Cells[COA_NAME].ToolTipText = "Enter a valid COA, click the button above to select from a \nlist of valid COAs or to create a new one";
			Row.Cells[REC_AMT].ToolTipText = "Enter the dollar amount of the transaction";
		}

		private void dgTransaction_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Hidden and computed columns fall to the default hint.
			switch (e.ColumnIndex)
			{
			case TRANS_DATE:
				lblHint.Text = "Enter the date the transaction took place. (d/m/y)";
				break;
			case PAYER_PAYEE:
				if (strTransType == "I")
				{
					lblHint.Text = "Enter the name of the person or company paying you. (Must be 40 Characters or less) ";
				}
				else
				{
					lblHint.Text = "Enter the name of the person or company you are paying.  (Must be 40 Characters or less) ";
				}

				break;
			case COA_NAME:
				lblHint.Text = "Enter the COA code or click on the COA button above to select from a table of valid COA codes.";
				break;
			case REF_NO:
				lblHint.Text = "Enter the reference number for the transaction (this field is optional).";
				break;
			case REC_AMT:
				lblHint.Text = "Enter the amount of the transaction.";
				break;
			case CLEARED:
				lblHint.Text = "Enter 'Cleared' or double click to show that the transaction has cleared your bank account.";
				break;
			case GST_DROP_DOWN:
				lblHint.Text = "Select a value to show the GST status of the transaction.";
				break;
			default:
				lblHint.Text = "This value is calculated by the system.";
				break;
			}
		}

		private void dgTransaction_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
		{
			lblHint.Text = "";
		}

		private void dgTransaction_CellErrorTextChanged(object sender, DataGridViewCellEventArgs e)
		{
		}

		// Set while the EndEdit below runs: CellValidating writes cells, and on Mono the EndEdit
		// those writes would call again re-enters CellValidating without end.
		private bool blnEndingEdit;

		private void dgTransaction_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Only unsaved rows have their edits committed at once. The flag stops the EndEdit
			// from re-entering this handler through the value changes it causes.
			if (e.RowIndex != -1 && isNewRow(e.RowIndex) && !blnEndingEdit)
			{
				blnEndingEdit = true;
				dgTransaction.EndEdit();
				blnEndingEdit = false;
			}
		}

		private void frmRecon_MaximizedBoundsChanged(object sender, EventArgs e)
		{
		}

		private void frmRecon_SizeChanged(object sender, EventArgs e)
		{
			try
			{
				// Maximizing scrolls to the last row; errors such as an empty grid are ignored.
				if (WindowState == FormWindowState.Maximized)
				{
					dgTransaction.FirstDisplayedScrollingRowIndex = dgTransaction.RowCount - 1;
				}
			}
			catch
			{
			}
		}

		private void dgTransaction_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			// A banked amount of 0 is shown blank, as on split entries after the first.
			if (e.ColumnIndex == BANKED_AMT && VALDEROLibrary.decNullVal(e.Value) == 0m)
			{
				e.Value = string.Empty;
				e.FormattingApplied = true;
			}

			// Only when dbType is SQLite are dates stored as yyyyMMdd text and redisplayed as
			// dd/MM/yyyy. Text that fails to parse is shown as stored.
			if (e.ColumnIndex != TRANS_DATE || !(AFIcontrol.Instance.dbType == "SQLite"))
			{
				return;
			}

			try
			{
				if (VALDEROLibrary.StringNullVal(e.Value) != "")
				{
					string value = DateTime.ParseExact(e.Value.ToString(), "yyyyMMdd", null).ToString("dd/MM/yyyy");
					e.Value = value;
					e.FormattingApplied = true;
				}
			}
			catch
			{
				e.FormattingApplied = true;
			}
		}

		/// <summary>
		/// Both close buttons go through FormClosing, which may save the current row or cancel the
		/// close.
		/// </summary>
		private void btnCloseMain_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Writes one entry per invoice payment item, all sharing one TRANS_ID timestamp with
		/// Entry_NO 1, 2 and so on. For an unsaved row the id comes from the first save.
		/// </summary>
		private void PaymentMade(long PaymentNo)
		{
			int index = dgTransaction.CurrentRow.Index;
			bool rowUnsaved = false;
			DateTime date = DateTime.Now;
			if (VALDEROLibrary.StringNullVal(dgTransaction.Rows[index].Cells[TRANS_ID].Value) == "")
			{
				rowUnsaved = true;
			}
			else
			{
				date = VALDEROLibrary.dateTransactionId(VALDEROLibrary.StringNullVal(dgTransaction.Rows[index].Cells[TRANS_ID].Value));
			}

			int savedCount = 0;
			decimal totalAmount = 0m;
			// The banked total is the sum of amount plus GST over all items. For items 100 with
			// GST 10 and 50 with GST 0, it is 160.
			foreach (InvPayment myListPayment in myListPayments)
			{
				totalAmount = totalAmount + myListPayment.Amount + myListPayment.GST;
			}

			foreach (InvPayment myListPayment in myListPayments)
			{
				Transact transact;
				if (savedCount == 0)
				{
					if (rowUnsaved)
					{
						transact = new Transact();
					}
					else
					{
						transact = new Transact(date, 1);
					}
				}
				else
				{
					transact = new Transact(date, savedCount + 1);
				}

				// Only the first entry carries the banked total and ParentEntry "P"; the rest bank
				// 0. In the example, entry 1 banks 160 with RecAmt 110, and entry 2 banks 0 with
				// RecAmt 50.
				if (savedCount == 0)
				{
					transact.BankedAmount = totalAmount;
					transact.ParentEntry = "P";
				}
				else
				{
					transact.BankedAmount = 0m;
				}

				transact.EntryNo = savedCount + 1;
				transact.TransDate = Convert.ToDateTime(myListPayment.InvoiceDate.ToString());
				transact.PayerPayee = myListPayment.Payer;
				transact.COAId = myListPayment.COAId;
				transact.PaymentNo = myListPayment.PaymentNo;
				transact.COAName = myListPayment.COA;
				transact.COAType = "I";
				transact.RefNo = myListPayment.RefNo;
				transact.RecAmt = myListPayment.Amount + myListPayment.GST;
				transact.NetAmount = myListPayment.Amount;
				transact.GSTAmount = myListPayment.GST;
				transact.TransType = "JNR";
				transact.Dissection = false;
				// The flag follows the item's GST: 0 gives "N" and anything else gives "Y".
				if (myListPayment.GST == 0m)
				{
					transact.GSTFlag = "N";
				}

				else
				{
					transact.GSTFlag = "Y";
				}

				try
				{
					transact.save();
					savedCount++;
					if (rowUnsaved)
					{
						date = transact.TransID;
					}
				}
				catch
				{
					// A failed save stops the loop with a message. Entries already saved stay
					// stored, and the grid is not reloaded.
					MessageBox.Show("Unable to save transaction please amend manually and save.", "Input Error", MessageBoxButtons.OK);
					return;
				}
			}

			SetDataGrid();
		}

		private void PaymentChanged(long PaymentNo)
		{
			// Deletes every stored entry with this PaymentNo, then rewrites them from
			// myListPayments. The grid still holds the old TRANS_ID, so PaymentMade reuses that id
			// for the new entries.
			if (PaymentNo != 0L)
			{
				string sql = "DELETE FROM tblTransact WHERE PaymentNo = " + PaymentNo;
				VALDERO.General.VALDEROLibrary.dataBase().executeQuery(sql);
				PaymentMade(PaymentNo);
			}
		}

		private void SaveTransPayRecord(Transact MyTransact)
		{
		}

		private void btnInvoice_Click(object sender, EventArgs e)
		{
			dgTransaction.EndEdit();
			DateTime date;
			// The row's date, or today's when the cell is empty, is passed to a new receipt.
			if (VALDEROLibrary.StringNullVal(dgTransaction.CurrentRow.Cells[TRANS_DATE].Value.ToString()) == "")
			{
				date = DateTime.Now;
			}
			else
			{
				date = VALDEROLibrary.dateTransactionDate(dgTransaction.CurrentRow.Cells[TRANS_DATE].Value.ToString());
			}

			string strDate = date.ToShortDateString();
			int index = dgTransaction.CurrentRow.Index;
			if (isDissection(index))
			{
				var valdeRoError = new VALDEROError(1031);
				string errorNo = valdeRoError.errorNo;
				string errorMessage = valdeRoError.errorMessage;
				MessageBox.Show(errorNo + ": " + errorMessage, "Dissecion  Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
				return;
			}

			// For an invoice-linked row, the entries sharing its TRANS_ID are scanned for the COA
			// ids to pass to the receipt dialog. UNALLOC is skipped, the last "Y" and the last "N"
			// COA win, and -1 means none was found.
			if (isInvoice(index))
			{
				lngPaymentNo = Convert.ToInt64(VALDEROLibrary.intNullVal(dgTransaction.CurrentRow.Cells[PAYMENT_NO].Value));
				AFIdbase aFIdbase = VALDEROLibrary.dataBase();
				DateTime transId = VALDEROLibrary.dateTransactionId(dgTransaction.CurrentRow.Cells[TRANS_ID].Value.ToString());
				long coaGstid = -1L;
				long coaGstfreeId = -1L;
				string sql = "SELECT COA_ID FROM tblTransact WHERE TRANS_ID =  " + aFIdbase.SQLDate(VALDEROLibrary.stringTransactid(transId));
				DataTable dataTable = aFIdbase.VALDERODataTable(sql);
				foreach (DataRow row in dataTable.Rows)
				{
					long coaId = VALDEROLibrary.toLong(VALDEROLibrary.intNullVal(row["COA_ID"]).ToString());
					var cOA = new COA(coaId);
					if (!(cOA.COAName == "UNALLOC"))
					{
						if (cOA.COAGST == "Y")
						{
							coaGstid = coaId;
						}

						if (cOA.COAGST == "N")
						{
							coaGstfreeId = coaId;
						}
					}
				}

				using (var frmInvoiceReceipt = new VALDEROInvoice.frmReceipts(lngPaymentNo, coaGstid, coaGstfreeId))
				{
					frmInvoiceReceipt.ShowDialog(this);
					myListPayments = frmInvoiceReceipt.ListPayments;
					lngPaymentNo = frmInvoiceReceipt.PaymentNo;
					// A receipt deleted in the dialog removes the entry here the same way the
					// delete button does.
					if (frmInvoiceReceipt.RecordDeleted)
					{
						int deleteIndex = dgTransaction.CurrentRow.Index;
						DeleteRow = true;
						try
						{
							string transIdText = dgTransaction.Rows[deleteIndex].Cells[TRANS_ID].Value.ToString();
							if (transIdText != "")
							{
								Transact transact = new Transact(VALDEROLibrary.dateTransactionId(transIdText));
								transact.delete();
								SetDataGrid();
							}
							else
							{
								dgTransaction.Rows.RemoveAt(deleteIndex);
							}

							DeleteRow = false;
							DirtyRow = false;
							LastRowIndex = dgTransaction.CurrentRow.Index;
						}
						catch (NullReferenceException)
						{
							DeleteRow = false;
							DirtyRow = false;
							return;
						}

						Account account = new Account(AFIcontrol.Instance.ActiveAccountId);
						txtBankBalance.Text = account.CurrBalanceYTD.ToString("C");
					}

					// A saved receipt replaces the stored entries with the dialog's new payment
					// list.
					if (frmInvoiceReceipt.RecordSaved)
					{
						recalc();
						PaymentChanged(lngPaymentNo);
					}
				}
			}

			else if (isNewRow(index))
			{
				var frmInvoiceReceipt = new VALDEROInvoice.frmReceipts(strDate);
				frmInvoiceReceipt.ShowDialog(this);
				lngPaymentNo = frmInvoiceReceipt.PaymentNo;
				myListPayments = frmInvoiceReceipt.ListPayments;
				if (frmInvoiceReceipt.RecordSaved)
				{
					recalc();
					PaymentMade(lngPaymentNo);
				}
				frmInvoiceReceipt.Dispose();
			}
		}

		private bool isInvoice(int RowIndex)
		{
			// Negative indices, such as header positions, are not invoice rows.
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

		private void dgTransaction_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void frmRecon_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			// Opens the compiled help file at a fixed topic id.
			string helpNamespace = "VALDEROHelp.chm";
			HelpNavigator navigator = HelpNavigator.TopicId;
			object param = "100";
			Help.ShowHelp(this, helpNamespace, navigator, param);
		}

		private void btnBankStatement_Click(object sender, EventArgs e)
		{
		}

		private void txtBankStatBalance_TextChanged(object sender, EventArgs e)
		{
			// Recomputes the reconciliation as each character is typed. An empty box or a lone "-"
			// is skipped so a negative amount can be started.
			string balanceText = txtBankStatBalance.Text;
			decimal balance;
			try
			{
				balanceText = VALDEROLibrary.RemoveString(balanceText, "$");
				if (balanceText.Trim() == "")
				{
					return;
				}

				if (balanceText.Trim() == "-")
				{
					return;
				}

				balance = Convert.ToDecimal(balanceText);
			}
			catch
			{
				MessageBox.Show("The Bank Statement Balance has invalid format.", "Format Error");
				txtBankStatBalance.Focus();
				txtBankStatBalance.SelectAll();
				return;
			}

			if (myAccount.isStatBalanceValid(balance))
			{
				txtUserBankBalance.BackColor = SystemColors.Control;
			}
			else
			{
				txtUserBankBalance.BackColor = Color.Red;
			}

			decimal outstandingPaidAmount = myAccount.OutstandingPaidAmount;
			decimal outstandingReceivedAmount = myAccount.OutstandingReceivedAmount;
			// Statement less outstanding cheques, then plus outstanding deposits. A statement of
			// 1000 with 200 paid and 50 received outstanding shows 800 and 850.
			decimal balanceLessCheques = balance - outstandingPaidAmount;
			txtUserStatLessCheques.Text = balanceLessCheques.ToString("C");
			decimal bankBalance = balance - outstandingPaidAmount + outstandingReceivedAmount;
			txtUserBankBalance.Text = bankBalance.ToString("C");
		}

		private void txtBankBalance_TextChanged(object sender, EventArgs e)
		{
		}

		private void bnTrans_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			// Acts only for the add button while the grid has a current row: a changed row is
			// saved and recorded as the row last left.
			if (!(e.ClickedItem.Name == "bindingNavigatorAddNewItem") || !(VALDEROLibrary.StringNullVal(dgTransaction.CurrentRow) != ""))
			{
				return;
			}

			int index = dgTransaction.CurrentRow.Index;
			if (isDirtyRow(index))
			{
				DataGridViewRow dataGridViewRow = dgTransaction.Rows[index];
				if (saveTransaction(dataGridViewRow))
				{
					RowInitValues();
				}

				intLastRowIndex = index;
				NewRow = true;
			}
		}

		/// <summary>
		/// Errors while disposing the designer components are ignored before the base form is
		/// disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
		/// Designer layout. The grid has AllowUserToAddRows off, so new rows come only from the
		/// navigator's add button or the Down key. KeyPreview lets the form's KeyDown see Escape,
		/// and the grid enters edit mode on a keystroke.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VALDERO.frmRecon));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.tabCashBook = new System.Windows.Forms.TabControl();
			this.tabReceipts = new System.Windows.Forms.TabPage();
			this.tabPayment = new System.Windows.Forms.TabPage();
			this.tabPayRefNo = new System.Windows.Forms.TabPage();
			this.tabRecon = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCloseMain = new System.Windows.Forms.Button();
			this.lblFlagDesc = new System.Windows.Forms.Label();
			this.lblHint = new System.Windows.Forms.Label();
			this.txtBankBalance = new System.Windows.Forms.TextBox();
			this.lblBankBalance = new System.Windows.Forms.Label();
			this.txtCurrMonth = new System.Windows.Forms.TextBox();
			this.lblMonthEndDate = new System.Windows.Forms.Label();
			this.pnlRecon = new System.Windows.Forms.Panel();
			this.pnlPayReceipt = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnBankStatement = new System.Windows.Forms.Button();
			this.btnInvoice = new System.Windows.Forms.Button();
			this.btnCleared = new System.Windows.Forms.Button();
			this.btnAuto = new System.Windows.Forms.Button();
			this.lblHeading = new System.Windows.Forms.Label();
			this.btnDissect = new System.Windows.Forms.Button();
			this.btnCheque = new System.Windows.Forms.Button();
			this.btnCOA = new System.Windows.Forms.Button();
			this.txtFindString = new System.Windows.Forms.TextBox();
			this.btnFind = new System.Windows.Forms.Button();
			this.bnTrans = new System.Windows.Forms.BindingNavigator(this.components);
			this.bindingNavigatorAddNewItem = new System.Windows.Forms.ToolStripButton();
			this.bnLabel = new System.Windows.Forms.ToolStripLabel();
			this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
			this.bindingNavigatorSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.bindingNavigatorDeleteItem = new System.Windows.Forms.ToolStripButton();
			this.toolStripCOA = new System.Windows.Forms.ToolStripButton();
			this.dgTransaction = new VALDERO.VALDERODataGridView();
			this.pnlBankReconciliation = new System.Windows.Forms.Panel();
			this.txtCurrMonthEndDate = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.label18 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.txtUserBankBalance = new System.Windows.Forms.TextBox();
			this.txtOSDeposits = new System.Windows.Forms.TextBox();
			this.txtOSCheques = new System.Windows.Forms.TextBox();
			this.txtBankStatBalance = new System.Windows.Forms.TextBox();
			this.txtUserStatLessCheques = new System.Windows.Forms.TextBox();
			this.txtBankStatementDate = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtBankBal = new System.Windows.Forms.TextBox();
			this.txtLessPayments = new System.Windows.Forms.TextBox();
			this.txtBalanceplusReceipts = new System.Windows.Forms.TextBox();
			this.txtAddReceipts = new System.Windows.Forms.TextBox();
			this.txtOpeningBalance = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnSetup = new System.Windows.Forms.Button();
			this.grpReportDest = new System.Windows.Forms.GroupBox();
			this.rbPrinter = new System.Windows.Forms.RadioButton();
			this.rbScreen = new System.Windows.Forms.RadioButton();
			this.grpDatePeriod = new System.Windows.Forms.GroupBox();
			this.rbYeartoDate = new System.Windows.Forms.RadioButton();
			this.rbMonthtoDate = new System.Windows.Forms.RadioButton();
			this.bs = new System.Windows.Forms.BindingSource(this.components);
			this.hpResCon = new System.Windows.Forms.HelpProvider();
			this.tabCashBook.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlRecon.SuspendLayout();
			this.pnlPayReceipt.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bnTrans)).BeginInit();
			this.bnTrans.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTransaction)).BeginInit();
			this.pnlBankReconciliation.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.grpReportDest.SuspendLayout();
			this.grpDatePeriod.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			this.SuspendLayout();
			// 
			// tabCashBook
			// 
			this.tabCashBook.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabCashBook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabCashBook.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this.tabCashBook.Controls.Add(this.tabReceipts);
			this.tabCashBook.Controls.Add(this.tabPayment);
			this.tabCashBook.Controls.Add(this.tabPayRefNo);
			this.tabCashBook.Controls.Add(this.tabRecon);
			this.tabCashBook.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tabCashBook.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.tabCashBook.ItemSize = new System.Drawing.Size(54, 20);
			this.tabCashBook.Location = new System.Drawing.Point(8, 83);
			this.tabCashBook.Multiline = true;
			this.tabCashBook.Name = "tabCashBook";
			this.tabCashBook.Padding = new System.Drawing.Point(0, 0);
			this.tabCashBook.SelectedIndex = 0;
			this.tabCashBook.Size = new System.Drawing.Size(907, 38);
			this.tabCashBook.TabIndex = 0;
			this.tabCashBook.SelectedIndexChanged += new System.EventHandler(this.tabCashBook_SelectedIndexChanged);
			this.tabCashBook.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabCashBook_Deselecting);
			// 
			// tabReceipts
			// 
			this.tabReceipts.Location = new System.Drawing.Point(4, 4);
			this.tabReceipts.Name = "tabReceipts";
			this.tabReceipts.Padding = new System.Windows.Forms.Padding(3);
			this.tabReceipts.Size = new System.Drawing.Size(899, 0);
			this.tabReceipts.TabIndex = 0;
			this.tabReceipts.Text = "Receipts";
			this.tabReceipts.UseVisualStyleBackColor = true;
			// 
			// tabPayment
			// 
			this.tabPayment.Location = new System.Drawing.Point(4, 4);
			this.tabPayment.Name = "tabPayment";
			this.tabPayment.Padding = new System.Windows.Forms.Padding(3);
			this.tabPayment.Size = new System.Drawing.Size(899, 0);
			this.tabPayment.TabIndex = 1;
			this.tabPayment.Text = "Payment";
			this.tabPayment.UseVisualStyleBackColor = true;
			// 
			// tabPayRefNo
			// 
			this.tabPayRefNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tabPayRefNo.Location = new System.Drawing.Point(4, 4);
			this.tabPayRefNo.Name = "tabPayRefNo";
			this.tabPayRefNo.Size = new System.Drawing.Size(899, 0);
			this.tabPayRefNo.TabIndex = 2;
			this.tabPayRefNo.Text = "Payment by Ref No";
			this.tabPayRefNo.UseVisualStyleBackColor = true;
			// 
			// tabRecon
			// 
			this.tabRecon.Location = new System.Drawing.Point(4, 4);
			this.tabRecon.Name = "tabRecon";
			this.tabRecon.Size = new System.Drawing.Size(899, 0);
			this.tabRecon.TabIndex = 3;
			this.tabRecon.Text = "Bank Reconciliation";
			this.tabRecon.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.panel1.Controls.Add(this.btnCloseMain);
			this.panel1.Controls.Add(this.lblFlagDesc);
			this.panel1.Controls.Add(this.tabCashBook);
			this.panel1.Controls.Add(this.lblHint);
			this.panel1.Controls.Add(this.txtBankBalance);
			this.panel1.Controls.Add(this.lblBankBalance);
			this.panel1.Controls.Add(this.txtCurrMonth);
			this.panel1.Controls.Add(this.lblMonthEndDate);
			this.panel1.Location = new System.Drawing.Point(6, 496);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(915, 124);
			this.panel1.TabIndex = 1;
			// 
			// btnCloseMain
			// 
			this.btnCloseMain.Location = new System.Drawing.Point(738, 51);
			this.btnCloseMain.Name = "btnCloseMain";
			this.btnCloseMain.Size = new System.Drawing.Size(77, 28);
			this.btnCloseMain.TabIndex = 17;
			this.btnCloseMain.Text = "Close";
			this.btnCloseMain.UseVisualStyleBackColor = true;
			this.btnCloseMain.Click += new System.EventHandler(this.btnCloseMain_Click);
			// 
			// lblFlagDesc
			// 
			this.lblFlagDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lblFlagDesc.AutoSize = true;
			this.lblFlagDesc.BackColor = System.Drawing.SystemColors.Info;
			this.lblFlagDesc.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblFlagDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblFlagDesc.Location = new System.Drawing.Point(5, 12);
			this.lblFlagDesc.Name = "lblFlagDesc";
			this.lblFlagDesc.Size = new System.Drawing.Size(61, 15);
			this.lblFlagDesc.TabIndex = 5;
			this.lblFlagDesc.Text = "Tran Type";
			// 
			// lblHint
			// 
			this.lblHint.AutoSize = true;
			this.lblHint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			this.lblHint.Location = new System.Drawing.Point(5, 39);
			this.lblHint.Name = "lblHint";
			this.lblHint.Size = new System.Drawing.Size(85, 13);
			this.lblHint.TabIndex = 7;
			this.lblHint.Text = "ColumnMessage";
			// 
			// txtBankBalance
			// 
			this.txtBankBalance.Enabled = false;
			this.txtBankBalance.Location = new System.Drawing.Point(521, 60);
			this.txtBankBalance.Name = "txtBankBalance";
			this.txtBankBalance.ReadOnly = true;
			this.txtBankBalance.Size = new System.Drawing.Size(154, 20);
			this.txtBankBalance.TabIndex = 3;
			this.txtBankBalance.Text = "Bank Balance";
			this.txtBankBalance.TextChanged += new System.EventHandler(this.txtBankBalance_TextChanged);
			// 
			// lblBankBalance
			// 
			this.lblBankBalance.AutoSize = true;
			this.lblBankBalance.Location = new System.Drawing.Point(404, 63);
			this.lblBankBalance.Name = "lblBankBalance";
			this.lblBankBalance.Size = new System.Drawing.Size(111, 13);
			this.lblBankBalance.TabIndex = 2;
			this.lblBankBalance.Text = "Current Bank Balance";
			// 
			// txtCurrMonth
			// 
			this.txtCurrMonth.Enabled = false;
			this.txtCurrMonth.Location = new System.Drawing.Point(147, 60);
			this.txtCurrMonth.Name = "txtCurrMonth";
			this.txtCurrMonth.ReadOnly = true;
			this.txtCurrMonth.Size = new System.Drawing.Size(150, 20);
			this.txtCurrMonth.TabIndex = 1;
			this.txtCurrMonth.Text = "End Date";
			// 
			// lblMonthEndDate
			// 
			this.lblMonthEndDate.AutoSize = true;
			this.lblMonthEndDate.Location = new System.Drawing.Point(5, 63);
			this.lblMonthEndDate.Name = "lblMonthEndDate";
			this.lblMonthEndDate.Size = new System.Drawing.Size(122, 13);
			this.lblMonthEndDate.TabIndex = 0;
			this.lblMonthEndDate.Text = "Current Month End Date";
			// 
			// pnlRecon
			// 
			this.pnlRecon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlRecon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlRecon.Controls.Add(this.pnlPayReceipt);
			this.pnlRecon.Controls.Add(this.panel1);
			this.pnlRecon.Controls.Add(this.pnlBankReconciliation);
			this.pnlRecon.Location = new System.Drawing.Point(2, 1);
			this.pnlRecon.Name = "pnlRecon";
			this.pnlRecon.Size = new System.Drawing.Size(933, 625);
			this.pnlRecon.TabIndex = 4;
			// 
			// pnlPayReceipt
			// 
			this.pnlPayReceipt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlPayReceipt.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPayReceipt.Controls.Add(this.panel2);
			this.pnlPayReceipt.Controls.Add(this.dgTransaction);
			this.pnlPayReceipt.Location = new System.Drawing.Point(0, 0);
			this.pnlPayReceipt.Name = "pnlPayReceipt";
			this.pnlPayReceipt.Size = new System.Drawing.Size(893, 505);
			this.pnlPayReceipt.TabIndex = 6;
			// 
			// panel2
			// 
			this.panel2.CausesValidation = false;
			this.panel2.Controls.Add(this.btnBankStatement);
			this.panel2.Controls.Add(this.btnInvoice);
			this.panel2.Controls.Add(this.btnCleared);
			this.panel2.Controls.Add(this.btnAuto);
			this.panel2.Controls.Add(this.lblHeading);
			this.panel2.Controls.Add(this.btnDissect);
			this.panel2.Controls.Add(this.btnCheque);
			this.panel2.Controls.Add(this.btnCOA);
			this.panel2.Controls.Add(this.txtFindString);
			this.panel2.Controls.Add(this.btnFind);
			this.panel2.Controls.Add(this.bnTrans);
			this.panel2.Location = new System.Drawing.Point(19, 10);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(887, 74);
			this.panel2.TabIndex = 4;
			// 
			// btnBankStatement
			// 
			this.btnBankStatement.Location = new System.Drawing.Point(806, 29);
			this.btnBankStatement.Name = "btnBankStatement";
			this.btnBankStatement.Size = new System.Drawing.Size(63, 35);
			this.btnBankStatement.TabIndex = 16;
			this.btnBankStatement.Text = "Bank Statement";
			this.btnBankStatement.UseVisualStyleBackColor = true;
			this.btnBankStatement.Visible = false;
			this.btnBankStatement.Click += new System.EventHandler(this.btnBankStatement_Click);
			// 
			// btnInvoice
			// 
			this.btnInvoice.Location = new System.Drawing.Point(741, 29);
			this.btnInvoice.Name = "btnInvoice";
			this.btnInvoice.Size = new System.Drawing.Size(60, 35);
			this.btnInvoice.TabIndex = 15;
			this.btnInvoice.Text = "Invoice Payment";
			this.btnInvoice.UseVisualStyleBackColor = true;
			this.btnInvoice.Click += new System.EventHandler(this.btnInvoice_Click);
			// 
			// btnCleared
			// 
			this.btnCleared.Location = new System.Drawing.Point(614, 36);
			this.btnCleared.Name = "btnCleared";
			this.btnCleared.Size = new System.Drawing.Size(60, 25);
			this.btnCleared.TabIndex = 13;
			this.btnCleared.Text = "Cleared";
			this.btnCleared.UseVisualStyleBackColor = true;
			this.btnCleared.Click += new System.EventHandler(this.btnCleared_Click);
			// 
			// btnAuto
			// 
			this.btnAuto.Location = new System.Drawing.Point(548, 37);
			this.btnAuto.Name = "btnAuto";
			this.btnAuto.Size = new System.Drawing.Size(60, 25);
			this.btnAuto.TabIndex = 12;
			this.btnAuto.Text = "Auto";
			this.btnAuto.UseVisualStyleBackColor = true;
			this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
			// 
			// lblHeading
			// 
			this.lblHeading.AutoSize = true;
			this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeading.Location = new System.Drawing.Point(16, 6);
			this.lblHeading.Name = "lblHeading";
			this.lblHeading.Size = new System.Drawing.Size(182, 13);
			this.lblHeading.TabIndex = 9;
			this.lblHeading.Text = "Bank Statement Reconciliation";
			// 
			// btnDissect
			// 
			this.btnDissect.Location = new System.Drawing.Point(680, 36);
			this.btnDissect.Name = "btnDissect";
			this.btnDissect.Size = new System.Drawing.Size(60, 24);
			this.btnDissect.TabIndex = 14;
			this.btnDissect.Text = "Dissect";
			this.btnDissect.UseVisualStyleBackColor = true;
			this.btnDissect.Click += new System.EventHandler(this.btnDissect_Click);
			// 
			// btnCheque
			// 
			this.btnCheque.Location = new System.Drawing.Point(741, 3);
			this.btnCheque.Name = "btnCheque";
			this.btnCheque.Size = new System.Drawing.Size(60, 24);
			this.btnCheque.TabIndex = 7;
			this.btnCheque.Text = "Cheques";
			this.btnCheque.UseVisualStyleBackColor = true;
			this.btnCheque.Click += new System.EventHandler(this.btnCheque_Click);
			// 
			// btnCOA
			// 
			this.btnCOA.Location = new System.Drawing.Point(798, 3);
			this.btnCOA.Name = "btnCOA";
			this.btnCOA.Size = new System.Drawing.Size(60, 24);
			this.btnCOA.TabIndex = 4;
			this.btnCOA.Text = "COA";
			this.btnCOA.UseVisualStyleBackColor = true;
			this.btnCOA.Visible = false;
			this.btnCOA.Click += new System.EventHandler(this.btnCOA_Click);
			// 
			// txtFindString
			// 
			this.txtFindString.Location = new System.Drawing.Point(337, 40);
			this.txtFindString.Name = "txtFindString";
			this.txtFindString.Size = new System.Drawing.Size(102, 20);
			this.txtFindString.TabIndex = 3;
			// 
			// btnFind
			// 
			this.btnFind.Location = new System.Drawing.Point(448, 37);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(60, 24);
			this.btnFind.TabIndex = 11;
			this.btnFind.Text = "Find";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// bnTrans
			// 
			this.bnTrans.AddNewItem = this.bindingNavigatorAddNewItem;
			this.bnTrans.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.bnTrans.AutoSize = false;
			this.bnTrans.BackColor = System.Drawing.SystemColors.ButtonFace;
			this.bnTrans.CountItem = this.bnLabel;
			this.bnTrans.DeleteItem = null;
			this.bnTrans.Dock = System.Windows.Forms.DockStyle.None;
			this.bnTrans.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bnLabel,
            this.bindingNavigatorSeparator1,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorAddNewItem,
            this.saveToolStripButton,
            this.bindingNavigatorDeleteItem,
            this.toolStripCOA});
			this.bnTrans.Location = new System.Drawing.Point(4, 37);
			this.bnTrans.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
			this.bnTrans.MoveLastItem = this.bindingNavigatorMoveLastItem;
			this.bnTrans.MoveNextItem = this.bindingNavigatorMoveNextItem;
			this.bnTrans.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
			this.bnTrans.Name = "bnTrans";
			this.bnTrans.PositionItem = this.bindingNavigatorPositionItem;
			this.bnTrans.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.bnTrans.Size = new System.Drawing.Size(519, 30);
			this.bnTrans.TabIndex = 1;
			this.bnTrans.Text = "bindingNavigator1";
			this.bnTrans.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.bnTrans_ItemClicked);
			// 
			// bindingNavigatorAddNewItem
			// 
			this.bindingNavigatorAddNewItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorAddNewItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorAddNewItem.Image")));
			this.bindingNavigatorAddNewItem.Name = "bindingNavigatorAddNewItem";
			this.bindingNavigatorAddNewItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorAddNewItem.Size = new System.Drawing.Size(23, 27);
			this.bindingNavigatorAddNewItem.Text = "New Entry";
			this.bindingNavigatorAddNewItem.Click += new System.EventHandler(this.bindingNavigatorAddNewItem_Click);
			// 
			// bnLabel
			// 
			this.bnLabel.Name = "bnLabel";
			this.bnLabel.Size = new System.Drawing.Size(35, 27);
			this.bnLabel.Text = "of {0}";
			this.bnLabel.ToolTipText = "Total number of items";
			// 
			// bindingNavigatorMoveFirstItem
			// 
			this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
			this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
			this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 27);
			this.bindingNavigatorMoveFirstItem.Text = "Move first";
			// 
			// bindingNavigatorMovePreviousItem
			// 
			this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
			this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
			this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 27);
			this.bindingNavigatorMovePreviousItem.Text = "Move previous";
			// 
			// bindingNavigatorSeparator
			// 
			this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
			this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 30);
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
			this.bindingNavigatorSeparator1.Size = new System.Drawing.Size(6, 30);
			// 
			// bindingNavigatorMoveNextItem
			// 
			this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
			this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
			this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 27);
			this.bindingNavigatorMoveNextItem.Text = "Move next";
			// 
			// bindingNavigatorMoveLastItem
			// 
			this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
			this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
			this.bindingNavigatorMoveLastItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 27);
			this.bindingNavigatorMoveLastItem.Text = "Move last";
			// 
			// saveToolStripButton
			// 
			this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
			this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.saveToolStripButton.Name = "saveToolStripButton";
			this.saveToolStripButton.Size = new System.Drawing.Size(23, 27);
			this.saveToolStripButton.Text = "&Save";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			// 
			// bindingNavigatorDeleteItem
			// 
			this.bindingNavigatorDeleteItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.bindingNavigatorDeleteItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorDeleteItem.Image")));
			this.bindingNavigatorDeleteItem.Name = "bindingNavigatorDeleteItem";
			this.bindingNavigatorDeleteItem.RightToLeftAutoMirrorImage = true;
			this.bindingNavigatorDeleteItem.Size = new System.Drawing.Size(23, 27);
			this.bindingNavigatorDeleteItem.Text = "Delete";
			this.bindingNavigatorDeleteItem.Click += new System.EventHandler(this.bindingNavigatorDeleteItem_Click);
			// 
			// toolStripCOA
			// 
			this.toolStripCOA.AutoSize = false;
			this.toolStripCOA.BackColor = System.Drawing.SystemColors.ControlLight;
			this.toolStripCOA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripCOA.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripCOA.Name = "toolStripCOA";
			this.toolStripCOA.Size = new System.Drawing.Size(40, 22);
			this.toolStripCOA.Text = "COA";
			this.toolStripCOA.ToolTipText = "Click to select COA";
			this.toolStripCOA.Click += new System.EventHandler(this.btnCOA_Click);
			// 
			// dgTransaction
			// 
			this.dgTransaction.AllowUserToAddRows = false;
			this.dgTransaction.AllowUserToDeleteRows = false;
			this.dgTransaction.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dgTransaction.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.dgTransaction.CausesValidation = false;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(2);
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.ControlDarkDark;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dgTransaction.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.dgTransaction.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgTransaction.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystroke;
			this.dgTransaction.Location = new System.Drawing.Point(19, 90);
			this.dgTransaction.Name = "dgTransaction";
			this.dgTransaction.Size = new System.Drawing.Size(862, 396);
			this.dgTransaction.TabIndex = 2;
			this.dgTransaction.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellContentClick);
			this.dgTransaction.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellEnter);
			this.dgTransaction.CellErrorTextChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellErrorTextChanged);
			this.dgTransaction.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgTransaction_CellFormatting);
			this.dgTransaction.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellLeave);
			this.dgTransaction.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellMouseEnter);
			this.dgTransaction.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellMouseLeave);
			this.dgTransaction.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgTransaction_CellValidating);
			this.dgTransaction.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_CellValueChanged);
			this.dgTransaction.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_RowEnter);
			this.dgTransaction.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgTransaction_RowLeave);
			this.dgTransaction.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgTransaction_RowStateChanged);
			this.dgTransaction.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgTransaction_RowValidating);
			this.dgTransaction.DoubleClick += new System.EventHandler(this.dgTransaction_DoubleClick);
			this.dgTransaction.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgTransaction_KeyDown);
			// 
			// pnlBankReconciliation
			// 
			this.pnlBankReconciliation.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlBankReconciliation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlBankReconciliation.Controls.Add(this.txtCurrMonthEndDate);
			this.pnlBankReconciliation.Controls.Add(this.label15);
			this.pnlBankReconciliation.Controls.Add(this.label3);
			this.pnlBankReconciliation.Controls.Add(this.groupBox2);
			this.pnlBankReconciliation.Location = new System.Drawing.Point(0, 0);
			this.pnlBankReconciliation.Name = "pnlBankReconciliation";
			this.pnlBankReconciliation.Size = new System.Drawing.Size(917, 505);
			this.pnlBankReconciliation.TabIndex = 5;
			// 
			// txtCurrMonthEndDate
			// 
			this.txtCurrMonthEndDate.Location = new System.Drawing.Point(230, 453);
			this.txtCurrMonthEndDate.Name = "txtCurrMonthEndDate";
			this.txtCurrMonthEndDate.ReadOnly = true;
			this.txtCurrMonthEndDate.Size = new System.Drawing.Size(138, 20);
			this.txtCurrMonthEndDate.TabIndex = 38;
			this.txtCurrMonthEndDate.TabStop = false;
			this.txtCurrMonthEndDate.Text = "txtCurrMonthEndDate";
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(62, 456);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(122, 13);
			this.label15.TabIndex = 38;
			this.label15.Text = "Current Month End Date";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(23, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(182, 13);
			this.label3.TabIndex = 5;
			this.label3.Text = "Bank Statement Reconciliation";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.btnClose);
			this.groupBox2.Controls.Add(this.btnSave);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.txtUserBankBalance);
			this.groupBox2.Controls.Add(this.txtOSDeposits);
			this.groupBox2.Controls.Add(this.txtOSCheques);
			this.groupBox2.Controls.Add(this.txtBankStatBalance);
			this.groupBox2.Controls.Add(this.txtUserStatLessCheques);
			this.groupBox2.Controls.Add(this.txtBankStatementDate);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.txtBankBal);
			this.groupBox2.Controls.Add(this.txtLessPayments);
			this.groupBox2.Controls.Add(this.txtBalanceplusReceipts);
			this.groupBox2.Controls.Add(this.txtAddReceipts);
			this.groupBox2.Controls.Add(this.txtOpeningBalance);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.btnPrint);
			this.groupBox2.Controls.Add(this.btnSetup);
			this.groupBox2.Controls.Add(this.grpReportDest);
			this.groupBox2.Controls.Add(this.grpDatePeriod);
			this.groupBox2.Location = new System.Drawing.Point(8, 10);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(885, 479);
			this.groupBox2.TabIndex = 6;
			this.groupBox2.TabStop = false;
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Location = new System.Drawing.Point(647, 338);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(80, 31);
			this.btnClose.TabIndex = 24;
			this.btnClose.Text = "Close";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Location = new System.Drawing.Point(647, 250);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(80, 31);
			this.btnSave.TabIndex = 23;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(456, 318);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(157, 13);
			this.label18.TabIndex = 35;
			this.label18.Text = "_________________________";
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(456, 226);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(157, 13);
			this.label9.TabIndex = 34;
			this.label9.Text = "_________________________";
			// 
			// txtUserBankBalance
			// 
			this.txtUserBankBalance.Location = new System.Drawing.Point(459, 353);
			this.txtUserBankBalance.Name = "txtUserBankBalance";
			this.txtUserBankBalance.ReadOnly = true;
			this.txtUserBankBalance.Size = new System.Drawing.Size(138, 20);
			this.txtUserBankBalance.TabIndex = 33;
			this.txtUserBankBalance.TabStop = false;
			this.txtUserBankBalance.Text = "txtUserBankBalance";
			// 
			// txtOSDeposits
			// 
			this.txtOSDeposits.Location = new System.Drawing.Point(459, 291);
			this.txtOSDeposits.Name = "txtOSDeposits";
			this.txtOSDeposits.ReadOnly = true;
			this.txtOSDeposits.Size = new System.Drawing.Size(138, 20);
			this.txtOSDeposits.TabIndex = 32;
			this.txtOSDeposits.TabStop = false;
			this.txtOSDeposits.Text = "txtOSDeposits";
			// 
			// txtOSCheques
			// 
			this.txtOSCheques.Location = new System.Drawing.Point(459, 203);
			this.txtOSCheques.Name = "txtOSCheques";
			this.txtOSCheques.ReadOnly = true;
			this.txtOSCheques.Size = new System.Drawing.Size(138, 20);
			this.txtOSCheques.TabIndex = 9;
			this.txtOSCheques.TabStop = false;
			this.txtOSCheques.Text = "txtOSCheques";
			// 
			// txtBankStatBalance
			// 
			this.txtBankStatBalance.Location = new System.Drawing.Point(459, 173);
			this.txtBankStatBalance.Name = "txtBankStatBalance";
			this.txtBankStatBalance.Size = new System.Drawing.Size(138, 20);
			this.txtBankStatBalance.TabIndex = 22;
			this.txtBankStatBalance.TextChanged += new System.EventHandler(this.txtBankStatBalance_TextChanged);
			this.txtBankStatBalance.Leave += new System.EventHandler(this.txtBankStatBalance_Leave);
			// 
			// txtUserStatLessCheques
			// 
			this.txtUserStatLessCheques.Location = new System.Drawing.Point(459, 256);
			this.txtUserStatLessCheques.Name = "txtUserStatLessCheques";
			this.txtUserStatLessCheques.ReadOnly = true;
			this.txtUserStatLessCheques.Size = new System.Drawing.Size(138, 20);
			this.txtUserStatLessCheques.TabIndex = 29;
			this.txtUserStatLessCheques.TabStop = false;
			this.txtUserStatLessCheques.Text = "txtUserStatLessCheques";
			// 
			// txtBankStatementDate
			// 
			this.txtBankStatementDate.Location = new System.Drawing.Point(459, 134);
			this.txtBankStatementDate.Name = "txtBankStatementDate";
			this.txtBankStatementDate.Size = new System.Drawing.Size(138, 20);
			this.txtBankStatementDate.TabIndex = 21;
			this.txtBankStatementDate.Text = "txtBankStatementDate";
			this.txtBankStatementDate.Leave += new System.EventHandler(this.txtBankStatementDate_Leave);
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(137, 318);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(157, 13);
			this.label17.TabIndex = 27;
			this.label17.Text = "_________________________";
			// 
			// txtBankBal
			// 
			this.txtBankBal.Location = new System.Drawing.Point(140, 357);
			this.txtBankBal.Name = "txtBankBal";
			this.txtBankBal.ReadOnly = true;
			this.txtBankBal.Size = new System.Drawing.Size(138, 20);
			this.txtBankBal.TabIndex = 26;
			this.txtBankBal.TabStop = false;
			this.txtBankBal.Text = "txtBankBalance";
			// 
			// txtLessPayments
			// 
			this.txtLessPayments.Location = new System.Drawing.Point(140, 295);
			this.txtLessPayments.Name = "txtLessPayments";
			this.txtLessPayments.ReadOnly = true;
			this.txtLessPayments.Size = new System.Drawing.Size(138, 20);
			this.txtLessPayments.TabIndex = 25;
			this.txtLessPayments.TabStop = false;
			this.txtLessPayments.Text = "txtLessPayments";
			// 
			// txtBalanceplusReceipts
			// 
			this.txtBalanceplusReceipts.Location = new System.Drawing.Point(140, 256);
			this.txtBalanceplusReceipts.Name = "txtBalanceplusReceipts";
			this.txtBalanceplusReceipts.ReadOnly = true;
			this.txtBalanceplusReceipts.Size = new System.Drawing.Size(138, 20);
			this.txtBalanceplusReceipts.TabIndex = 24;
			this.txtBalanceplusReceipts.TabStop = false;
			this.txtBalanceplusReceipts.Text = "txtBalanceplusReceipts";
			// 
			// txtAddReceipts
			// 
			this.txtAddReceipts.Location = new System.Drawing.Point(141, 203);
			this.txtAddReceipts.Name = "txtAddReceipts";
			this.txtAddReceipts.ReadOnly = true;
			this.txtAddReceipts.Size = new System.Drawing.Size(138, 20);
			this.txtAddReceipts.TabIndex = 23;
			this.txtAddReceipts.TabStop = false;
			this.txtAddReceipts.Text = "txtAddReceipts";
			// 
			// txtOpeningBalance
			// 
			this.txtOpeningBalance.Location = new System.Drawing.Point(140, 173);
			this.txtOpeningBalance.Name = "txtOpeningBalance";
			this.txtOpeningBalance.ReadOnly = true;
			this.txtOpeningBalance.Size = new System.Drawing.Size(138, 20);
			this.txtOpeningBalance.TabIndex = 22;
			this.txtOpeningBalance.TabStop = false;
			this.txtOpeningBalance.Text = "txtOpeningBalance";
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(364, 356);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(74, 13);
			this.label14.TabIndex = 19;
			this.label14.Text = "Bank Balance";
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(345, 295);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(93, 13);
			this.label13.TabIndex = 18;
			this.label13.Text = "Add O/S Deposits";
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(298, 176);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(140, 13);
			this.label12.TabIndex = 17;
			this.label12.Text = "Balance from statement";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(341, 206);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(97, 13);
			this.label11.TabIndex = 16;
			this.label11.Text = "Less O/S Cheques";
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(343, 137);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(95, 13);
			this.label10.TabIndex = 15;
			this.label10.Text = "Statement Date";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(137, 226);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(157, 13);
			this.label8.TabIndex = 13;
			this.label8.Text = "_________________________";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(58, 360);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(74, 13);
			this.label7.TabIndex = 12;
			this.label7.Text = "Bank Balance";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(54, 298);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(78, 13);
			this.label6.TabIndex = 11;
			this.label6.Text = "Less Payments";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(61, 206);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(71, 13);
			this.label5.TabIndex = 10;
			this.label5.Text = "Add Receipts";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(43, 180);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(89, 13);
			this.label4.TabIndex = 9;
			this.label4.Text = "Opening Balance";
			// 
			// btnPrint
			// 
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrint.Location = new System.Drawing.Point(636, 44);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(80, 31);
			this.btnPrint.TabIndex = 20;
			this.btnPrint.Text = "Print";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnSetup
			// 
			this.btnSetup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSetup.Location = new System.Drawing.Point(735, 80);
			this.btnSetup.Name = "btnSetup";
			this.btnSetup.Size = new System.Drawing.Size(43, 25);
			this.btnSetup.TabIndex = 19;
			this.btnSetup.Text = "Setup";
			this.btnSetup.UseVisualStyleBackColor = true;
			this.btnSetup.Visible = false;
			// 
			// grpReportDest
			// 
			this.grpReportDest.Controls.Add(this.rbPrinter);
			this.grpReportDest.Controls.Add(this.rbScreen);
			this.grpReportDest.Location = new System.Drawing.Point(444, 29);
			this.grpReportDest.Name = "grpReportDest";
			this.grpReportDest.Size = new System.Drawing.Size(186, 76);
			this.grpReportDest.TabIndex = 6;
			this.grpReportDest.TabStop = false;
			// 
			// rbPrinter
			// 
			this.rbPrinter.AutoSize = true;
			this.rbPrinter.Location = new System.Drawing.Point(15, 43);
			this.rbPrinter.Name = "rbPrinter";
			this.rbPrinter.Size = new System.Drawing.Size(71, 17);
			this.rbPrinter.TabIndex = 1;
			this.rbPrinter.Text = "To Printer";
			this.rbPrinter.UseVisualStyleBackColor = true;
			// 
			// rbScreen
			// 
			this.rbScreen.AutoSize = true;
			this.rbScreen.Checked = true;
			this.rbScreen.Location = new System.Drawing.Point(15, 20);
			this.rbScreen.Name = "rbScreen";
			this.rbScreen.Size = new System.Drawing.Size(75, 17);
			this.rbScreen.TabIndex = 0;
			this.rbScreen.TabStop = true;
			this.rbScreen.Text = "To Screen";
			this.rbScreen.UseVisualStyleBackColor = true;
			// 
			// grpDatePeriod
			// 
			this.grpDatePeriod.Controls.Add(this.rbYeartoDate);
			this.grpDatePeriod.Controls.Add(this.rbMonthtoDate);
			this.grpDatePeriod.Location = new System.Drawing.Point(124, 32);
			this.grpDatePeriod.Name = "grpDatePeriod";
			this.grpDatePeriod.Size = new System.Drawing.Size(256, 76);
			this.grpDatePeriod.TabIndex = 4;
			this.grpDatePeriod.TabStop = false;
			// 
			// rbYeartoDate
			// 
			this.rbYeartoDate.AutoSize = true;
			this.rbYeartoDate.Location = new System.Drawing.Point(142, 26);
			this.rbYeartoDate.Name = "rbYeartoDate";
			this.rbYeartoDate.Size = new System.Drawing.Size(85, 17);
			this.rbYeartoDate.TabIndex = 1;
			this.rbYeartoDate.TabStop = true;
			this.rbYeartoDate.Text = "Year to Date";
			this.rbYeartoDate.UseVisualStyleBackColor = true;
			this.rbYeartoDate.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
			// 
			// rbMonthtoDate
			// 
			this.rbMonthtoDate.AutoSize = true;
			this.rbMonthtoDate.Checked = true;
			this.rbMonthtoDate.Location = new System.Drawing.Point(17, 26);
			this.rbMonthtoDate.Name = "rbMonthtoDate";
			this.rbMonthtoDate.Size = new System.Drawing.Size(93, 17);
			this.rbMonthtoDate.TabIndex = 0;
			this.rbMonthtoDate.TabStop = true;
			this.rbMonthtoDate.Text = "Month to Date";
			this.rbMonthtoDate.UseVisualStyleBackColor = true;
			this.rbMonthtoDate.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
			// 
			// frmRecon
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(938, 626);
			this.Controls.Add(this.pnlRecon);
			this.KeyPreview = true;
			this.Name = "frmRecon";
			this.Text = "Cashbook";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Activated += new System.EventHandler(this.frmRecon_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRecon_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRecon_FormClosed);
			this.Load += new System.EventHandler(this.frmRecon_Load);
			this.SizeChanged += new System.EventHandler(this.frmRecon_SizeChanged);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmRecon_HelpRequested);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRecon_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmRecon_KeyPress);
			this.tabCashBook.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlRecon.ResumeLayout(false);
			this.pnlPayReceipt.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bnTrans)).EndInit();
			this.bnTrans.ResumeLayout(false);
			this.bnTrans.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgTransaction)).EndInit();
			this.pnlBankReconciliation.ResumeLayout(false);
			this.pnlBankReconciliation.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.grpReportDest.ResumeLayout(false);
			this.grpReportDest.PerformLayout();
			this.grpDatePeriod.ResumeLayout(false);
			this.grpDatePeriod.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
