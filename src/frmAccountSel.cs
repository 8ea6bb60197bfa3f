/*
 * Lists the active company's bank accounts in a read-only grid and lets the user add, edit, delete
 * or pick one as the active account. FillDatagrid queries the accounts and binds them.
 * FormatColumns titles the first three columns and hides the id in the fourth. SelectAccount
 * highlights the row whose name matches the shared AFIcontrol.Instance.ActiveAccount. New and Edit
 * open frmAccountMaintenance modally, then reload, reselect and refresh the menu, while Select
 * writes the row's name and id into AFIcontrol.Instance and closes. On close the toolbar state is
 * set and the parent or owner Menu is reset so it shows the current company and account.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace VALDERO
{
    /// <summary> Form for choosing from a list of bank accounts.</summary>
    public partial class frmAccountSel : Form
    {
        public frmAccountSel()
        {
            InitializeComponent();
            // Filling must come before SelectAccount, which walks the grid rows; on an empty table
            // the loop finds nothing and no cell is selected.
            FillDatagrid();
            SelectAccount();
        }

        /// <summary>Select the active account if it exists.</summary>
        private void SelectAccount()
        {
            string ActiveAccount = AFIcontrol.Instance.ActiveAccount;
            foreach (DataGridViewRow row in dgAccount.Rows)
            {
                // Matches on the name in column 0 rather than the id in column 3, so a row is
                // chosen when its name text equals the active name.
                if (VALDERO.General.VALDEROLibrary.StringNullVal(row.Cells[0].Value)== ActiveAccount)
                {
                    row.Cells[0].Selected = true;
                }
            }
        }

        /// <summary>Select records from the DB and load them into the datagrid.</summary>
        private void FillDatagrid()
        {
            string strSQL;
            DataTable datTable = new DataTable();
            VALDERO.DataObjects.AFIdbase AFIbase = VALDERO.General.VALDEROLibrary.dataBase();
            AFIcontrol controlClass = AFIcontrol.Instance;

            // The column order here fixes the grid indices the rest of the form uses: 0 name, 1
            // BSB, 2 number, 3 id. Only accounts of the active company are listed.
            strSQL = "SELECT ACCOUNT_NAME,BANK_BSB, ACCOUNT_NO, ACCOUNT_ID " +
                "FROM tblAccount Where COMPANY_ID = " + controlClass.ActiveCompanyId;

            datTable = AFIbase.VALDERODataTable(strSQL);
            dgAccount.DataSource = datTable;
            FormatColumns();
        }

        /// <summary>
        /// Headings, widths and the hidden id. Run again when binding completes, because under
        /// Mono the grid makes its columns anew then and the first list showed raw column names.
        /// </summary>
        private void FormatColumns()
        {
            // Before the grid has generated its columns there can be fewer than four, and indexing
            // Columns[3] would throw, so formatting waits for the binding-complete call.
            if (dgAccount.Columns.Count < 4)
            {
                return;
            }
            dgAccount.Columns[0].HeaderText = "Account Name";
            dgAccount.Columns[0].Width = 150;
            dgAccount.Columns[1].HeaderText = "Bank BSB";
            dgAccount.Columns[1].Width = 100;
            dgAccount.Columns[2].HeaderText = "Account No";
            dgAccount.Columns[2].Width = 100;
            dgAccount.Columns[3].Visible = false;
        }

        private void dgAccount_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            FormatColumns();
        }

        /// <summary>Create a new record for a new account.</summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            frmAccountMaintenance frmAccount = new frmAccountMaintenance();
            frmAccount.ShowDialog(this);
            frmAccount.Dispose();
            // Reloads after the dialog closes so a newly saved account shows up, then highlights
            // the active account again by name.
            FillDatagrid();
            SelectAccount();
            RefreshMenu();
        }
        /// <summary>Call the edit account screen.</summary>
        private void btnEditBankAccount_Click(object sender, EventArgs e)
        {
            if (dgAccount.CurrentCell == null)
                return;
            int intRow = dgAccount.CurrentCell.RowIndex;
            // Column 3 holds the hidden ACCOUNT_ID; going through ToString and Convert.ToInt64
            // gives the long id the maintenance form takes, e.g. a cell holding 12 yields 12L.
            frmAccountMaintenance frmAccount = new frmAccountMaintenance(Convert.ToInt64(dgAccount.Rows[intRow].Cells[3].Value.ToString()));
            frmAccount.StartPosition = FormStartPosition.CenterScreen ;
            frmAccount.ShowDialog(this);
            frmAccount.Dispose();
            FillDatagrid();
            SelectAccount();
            // Set as default there makes the account active.
            RefreshMenu();
        }
        /// <summary>Close this form.</summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>Select a bank account and close the from.</summary>
        private void btnSelectBankAccount_Click(object sender, EventArgs e)
        {
            if (dgAccount.CurrentCell == null)
                return;
            int intRow;
            intRow = dgAccount.CurrentCell.RowIndex;
            // Name and id come from the current cell's row, not from the cell SelectAccount
            // highlighted, so the row the user last clicked or moved to wins.
            string strAccount = dgAccount.Rows[intRow].Cells[0].Value.ToString();
            Int64 intAccountId = Convert.ToInt64(dgAccount.Rows[intRow].Cells[3].Value.ToString());

            AFIcontrol controlClass = AFIcontrol.Instance;
            // Both id and name are stored because each is compared elsewhere in this form:
            // SelectAccount matches on the name, the delete handler on the id.
            controlClass.ActiveAccountId = intAccountId;
            controlClass.ActiveAccount = strAccount;
            this.Close();

        }
        private void frmAccountSel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether by Select, Cancel or the window's close box, so the
            // toolbar and menu are refreshed even when nothing changed.
            AFIcontrol.Instance.ToolstripSet("active");
            RefreshMenu();
        }

        /// <summary>Shows the active company and account on the main menu.</summary>
        private void RefreshMenu()
        {
            // The form may be opened as an MDI child or as an owned dialog; whichever of the two
            // is a Menu is used, and if neither is, the refresh is skipped.
            VALDERO.Menu menu = (this.MdiParent as VALDERO.Menu) ?? (this.Owner as VALDERO.Menu);
            if (menu != null)
            {
                menu.ReSet();
            }
        }

        private void dgAccount_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>Deleete a bank account.</summary>
        private void btnDeleteBankAccount_Click(object sender, EventArgs e)
        {
            if (dgAccount.CurrentCell == null)
                return;
            int intRow = dgAccount.CurrentCell.RowIndex;
            string strAccount = dgAccount.Rows[intRow].Cells[0].Value.ToString();
            Int64 intAccountId = Convert.ToInt64(dgAccount.Rows[intRow].Cells[3].Value.ToString());

            if (MessageBox.Show("Are you sure you wish to delete this Account?", "Delete Account", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }

            DataTable datTable = new DataTable();
            string strSQL;
            VALDERO.DataObjects.AFIdbase AFIbase = VALDERO.General.VALDEROLibrary.dataBase();

            // Check whether the account has transactions.
            strSQL = "SELECT * FROM tblTransact WHERE ACCOUNT_ID = " + intAccountId;
            // Any row in tblTransact for this id means the account is in use, so a second,
            // stronger warning is shown; declining it stops before anything is deleted.
            if (AFIbase.VALDERODataTable(strSQL).Rows.Count != 0)
            {
                if (MessageBox.Show("This Account has transactions attached to it. \r\n If you delete the account the account and all those transactions will be deleted \r\n You will not be able to produce any reports using that account. \r\n Are you sure you wish to delete it?", "Delete Account", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return;
                }
            }

            // Delete the transactions for the account.
            strSQL = "DELETE FROM tblTransact WHERE ACCOUNT_ID  = " + intAccountId;
            // Transactions are removed before the account; if this step fails the method returns
            // and the account row is kept. The delete also runs when the check found no
            // transactions.
            try
            {
                AFIbase.VALDERODataTable(strSQL);
            }
            catch (Exception err)
            {
                MessageBox.Show("Unable to delete transactions of this account. Error Message: \r\n" + err.Message, "Delete Error", MessageBoxButtons.OK);
                return;
            }

            // Delete the account.
            strSQL = "DELETE FROM tblAccount WHERE ACCOUNT_ID  = " + intAccountId;
            try
            {
                AFIbase.VALDERODataTable(strSQL);
            }
            catch (Exception err)
            {
                MessageBox.Show("Unable to delete the Account. Error Message: \r\n" + err.Message, "Delete Error", MessageBoxButtons.OK);
                return;
            }
            // A deleted active account leaves no account active.
            AFIcontrol controlClass = AFIcontrol.Instance;
            // The check is by id, not by name; 0 and an empty string are the values this form
            // writes to mean no account is active.
            if (controlClass.ActiveAccountId == intAccountId)
            {
                controlClass.ActiveAccountId = 0;
                controlClass.ActiveAccount = "";
            }
            // Reloads so the deleted row disappears, then resets the menu so it no longer shows a
            // removed active account.
            FillDatagrid();
            RefreshMenu();
        }

        private void frmAccountSel_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
        // Opens the compiled help file by its relative path at a fixed topic id for this form.
        Help.ShowHelp(this, @"VALDEROHelp.chm", HelpNavigator.TopicId, "400");

        }

    }
}
