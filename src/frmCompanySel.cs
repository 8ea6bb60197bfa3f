using System;
using System.Data;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// Lists the companies and lets the user add, change and delete one, and make one the default
    /// company (the one the program opens with) or the active company (the one worked on now).
    /// The bank details and invoice stationery are kept only by the packages that print invoices,
    /// as Company saves them.
    /// </summary>
    public partial class frmCompanySel : Form
    {
        // Invoice stationery, as frmDisplayCrystalReport.runInvoice reads CompanyStationery.
        internal const int DEFAULTINVOICE = 0;
        internal const int PREPRINTEDINVOICE = 1;
        internal const int LOGOINVOICE = 2;

        // Column order of the grid; the hidden id must stay at COL_ID.
        private const int COL_NAME = 0;
        private const int COL_ID = 3;

        private Company myCompany;
        // Set while the grid or the fields are being filled, so their change events do nothing.
        private bool blnLoading;

        public frmCompanySel()
        {
            InitializeComponent();
            // Company keeps the bank details and stationery only outside the "VALDERO" package.
            // (Visible reads false until the form is shown, so the choice is kept aside.)
            bool invoiceDetails = AFIcontrol.Instance.Package != "VALDERO";
            grpInvoice.Visible = invoiceDetails;
            if (!invoiceDetails)
            {
                ClientSize = new System.Drawing.Size(ClientSize.Width, grpInvoice.Top);
            }
            FillDatagrid();
            if (!SelectCompany(AFIcontrol.Instance.ActiveCompanyId))
            {
                SelectRow(0);
            }
            LoadCurrent();
            ShowStatus();
        }

        #region Shared logic

        /// <summary>The companies by name, in the grid's column order.</summary>
        internal static DataTable LoadCompanies()
        {
            return VALDEROLibrary.dataBase().VALDERODataTable(
                "SELECT COMPANY_NAME, ABN, PhoneNo, COMPANY_ID FROM tblCompany ORDER BY COMPANY_NAME");
        }

        /// <summary>
        /// Writes the entries to the company and saves it. Returns null when saved, otherwise the
        /// message to show; a refused company is not written. When the company is the active or
        /// default one, the session takes its new name.
        /// </summary>
        internal static string SaveCompany(Company company, string name, string abn, string address, string phoneNo,
                                           string bsb, string accountName, string accountNo, int stationery)
        {
            name = (name ?? "").Trim();
            if (name == "")
            {
                return "The Company Name must be entered";
            }
            if (stationery != DEFAULTINVOICE && stationery != PREPRINTEDINVOICE && stationery != LOGOINVOICE)
            {
                return "The Invoice Stationery must be Default, Pre-printed or Logo";
            }

            company.CompanyName = name;
            company.ABN = (abn ?? "").Trim();
            company.Address = (address ?? "").Trim();
            company.PhoneNo = (phoneNo ?? "").Trim();
            company.BSB = (bsb ?? "").Trim();
            company.AccountName = (accountName ?? "").Trim();
            company.AccountNo = (accountNo ?? "").Trim();
            company.CompanyStationery = stationery;
            company.Save();

            AFIcontrol control = AFIcontrol.Instance;
            if (control.ActiveCompanyId == company.CompanyId)
            {
                control.ActiveCompany = company.CompanyName;
            }
            if (control.DefaultCompanyId == company.CompanyId)
            {
                control.DefaultCompany = company.CompanyName;
            }
            return null;
        }

        /// <summary>
        /// Makes the company the default. setasDefault moves the session to it only when a
        /// company is already active, so with none active (the first start) it is made active too.
        /// </summary>
        internal static void SetDefault(Company company)
        {
            bool noneActive = AFIcontrol.Instance.ActiveCompanyId == 0;
            company.setasDefault();
            if (noneActive)
            {
                company.setasActive();
            }
        }

        /// <summary>
        /// Makes the company active with its default bank account. Returns 0 when it has one, and
        /// 1 when it has none and no account is active.
        /// </summary>
        internal static int SetActive(Company company)
        {
            return company.setasActive();
        }

        /// <summary>Deletes the company with its bank accounts, transactions and chart of accounts; a deleted default or active company leaves none.</summary>
        internal static void DeleteCompany(Company company)
        {
            company.Delete();
            AFIcontrol control = AFIcontrol.Instance;
            if (control.DefaultCompanyId == company.CompanyId)
            {
                VALDEROLibrary.dataBase().executeQuery("UPDATE tblControl SET DEF_COMPANY = ? WHERE SYS_ID = ?", 0, 0);
                control.DefaultCompanyId = control.DefaultAccountId = 0;
                control.DefaultCompany = control.DefaultAccount = "";
            }
            if (control.ActiveCompanyId == company.CompanyId)
            {
                control.ActiveCompanyId = control.ActiveAccountId = 0;
                control.ActiveCompany = control.ActiveAccount = "";
            }
        }

        #endregion

        #region Grid

        /// <summary>Select records from the DB and load them into the datagrid.</summary>
        private void FillDatagrid()
        {
            blnLoading = true;
            dgCompany.DataSource = LoadCompanies();
            FormatColumns();
            blnLoading = false;
        }

        /// <summary>
        /// Headings, widths and the hidden id. Run again when binding completes, because the grid
        /// may make its columns anew then.
        /// </summary>
        private void FormatColumns()
        {
            if (dgCompany.Columns.Count <= COL_ID)
            {
                return;
            }
            dgCompany.Columns[COL_NAME].HeaderText = "Company Name";
            dgCompany.Columns[COL_NAME].Width = 220;
            dgCompany.Columns[1].HeaderText = "ABN";
            dgCompany.Columns[1].Width = 110;
            dgCompany.Columns[2].HeaderText = "Phone No";
            dgCompany.Columns[2].Width = 110;
            // COMPANY_ID stays hidden but must remain the fourth column.
            dgCompany.Columns[COL_ID].Visible = false;
        }

        private void dgCompany_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            FormatColumns();
        }

        private void SelectRow(int index)
        {
            if (index < 0 || index >= dgCompany.Rows.Count)
            {
                return;
            }
            blnLoading = true;
            dgCompany.CurrentCell = dgCompany.Rows[index].Cells[COL_NAME];
            dgCompany.Rows[index].Selected = true;
            blnLoading = false;
        }

        private bool SelectCompany(long companyId)
        {
            foreach (DataGridViewRow row in dgCompany.Rows)
            {
                if (Convert.ToInt64(row.Cells[COL_ID].Value) == companyId)
                {
                    SelectRow(row.Index);
                    return true;
                }
            }
            return false;
        }

        private long CurrentCompanyId()
        {
            if (dgCompany.CurrentCell == null)
            {
                return 0;
            }
            return Convert.ToInt64(dgCompany.Rows[dgCompany.CurrentCell.RowIndex].Cells[COL_ID].Value);
        }

        /// <summary>Shows the grid's current company in the fields, or blank fields for a new one.</summary>
        private void LoadCurrent()
        {
            long companyId = CurrentCompanyId();
            if (companyId > 0)
            {
                myCompany = new Company(companyId);
                fillFields();
            }
            else
            {
                NewCompany();
            }
        }

        private void dgCompany_SelectionChanged(object sender, EventArgs e)
        {
            if (blnLoading)
            {
                return;
            }
            if (CurrentCompanyId() > 0)
            {
                LoadCurrent();
            }
        }

        #endregion

        #region Fields

        private void fillFields()
        {
            blnLoading = true;
            txtCompanyName.Text = myCompany.CompanyName;
            txtABN.Text = myCompany.ABN;
            txtAddress.Text = myCompany.Address;
            txtPhoneNo.Text = myCompany.PhoneNo;
            txtBSB.Text = myCompany.BSB;
            txtAccountName.Text = myCompany.AccountName;
            txtAccountNo.Text = myCompany.AccountNo;
            switch (myCompany.CompanyStationery)
            {
                case PREPRINTEDINVOICE:
                    rbPreprinted.Checked = true;
                    break;
                case LOGOINVOICE:
                    rbLogo.Checked = true;
                    break;
                default:
                    rbDefault.Checked = true;
                    break;
            }
            btnImportLogo.Enabled = rbLogo.Checked;
            blnLoading = false;
        }

        private void NewCompany()
        {
            myCompany = new Company();
            fillFields();
            blnLoading = true;
            // No row stays current, so nothing loads another company over the new one.
            dgCompany.CurrentCell = null;
            dgCompany.ClearSelection();
            blnLoading = false;
        }

        private int ChosenStationery()
        {
            if (rbPreprinted.Checked)
                return PREPRINTEDINVOICE;
            if (rbLogo.Checked)
                return LOGOINVOICE;
            return DEFAULTINVOICE;
        }

        private void ShowStatus()
        {
            AFIcontrol control = AFIcontrol.Instance;
            lblStatus.Text = "Default Company: " + (control.DefaultCompanyId > 0 ? control.DefaultCompany : "(none)")
                + "     Active Company: " + (control.ActiveCompanyId > 0 ? control.ActiveCompany : "(none)");
        }

        /// <summary>The company shown, if it has been saved; otherwise the user is asked to save it.</summary>
        private Company SavedCompany()
        {
            if (myCompany == null || myCompany.CompanyId <= 0)
            {
                MessageBox.Show("Save the Company before you set it as the default or active Company", "Company");
                return null;
            }
            return myCompany;
        }

        #endregion

        #region Buttons

        private void btnNew_Click(object sender, EventArgs e)
        {
            NewCompany();
            txtCompanyName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string message;
            try
            {
                message = SaveCompany(myCompany, txtCompanyName.Text, txtABN.Text, txtAddress.Text, txtPhoneNo.Text,
                                      txtBSB.Text, txtAccountName.Text, txtAccountNo.Text, ChosenStationery());
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in Saving to Database: " + ex.Message, "Insert Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (message != null)
            {
                MessageBox.Show(message, "Company Error");
                txtCompanyName.Focus();
                txtCompanyName.SelectAll();
                return;
            }
            long companyId = myCompany.CompanyId;
            FillDatagrid();
            SelectCompany(companyId);
            LoadCurrent();
            ShowStatus();
            RefreshMenu();
            if (AFIcontrol.Instance.ActiveCompanyId == 0)
            {
                MessageBox.Show("Use Set Default to open this Company whenever VALDERO starts, or Set Active to work with it now.", "Company");
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            long companyId = CurrentCompanyId();
            if (companyId <= 0 || myCompany == null || myCompany.CompanyId != companyId)
            {
                return;
            }
            if (MessageBox.Show("Are you sure you wish to delete the Company " + myCompany.CompanyName + "?\r\n"
                                + "All its bank accounts, transactions and chart of accounts will be deleted as well.",
                                "Delete Company", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
            {
                return;
            }
            DeleteCompany(myCompany);
            FillDatagrid();
            SelectRow(0);
            LoadCurrent();
            ShowStatus();
            RefreshMenu();
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            Company company = SavedCompany();
            if (company == null)
            {
                return;
            }
            SetDefault(company);
            ShowStatus();
            RefreshMenu();
            WarnNoAccount();
        }

        private void btnActive_Click(object sender, EventArgs e)
        {
            Company company = SavedCompany();
            if (company == null)
            {
                return;
            }
            SetActive(company);
            ShowStatus();
            RefreshMenu();
            if (!WarnNoAccount())
            {
                Close();
            }
        }

        /// <summary>Tells the user when the active company has no current bank account.</summary>
        private bool WarnNoAccount()
        {
            AFIcontrol control = AFIcontrol.Instance;
            if (control.ActiveCompanyId != 0 && control.ActiveAccountId == 0)
            {
                MessageBox.Show("The current Bank Account has not been set for this Company \n Establish and Select a Current Bank Account (menu Account) before continuing", "Company");
                return true;
            }
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void rbLogo_CheckedChanged(object sender, EventArgs e)
        {
            btnImportLogo.Enabled = rbLogo.Checked;
            // Choosing the logo stationery asks for the logo at once.
            if (!blnLoading && rbLogo.Checked)
            {
                ImportLogo();
            }
        }

        private void btnImportLogo_Click(object sender, EventArgs e)
        {
            ImportLogo();
        }

        private void ImportLogo()
        {
            using (frmImportLogo logo = new frmImportLogo())
            {
                logo.StartPosition = FormStartPosition.CenterParent;
                logo.ShowDialog(this);
            }
        }

        #endregion

        /// <summary>Shows the active company and account on the main menu.</summary>
        private void RefreshMenu()
        {
            VALDERO.Menu menu = (this.MdiParent as VALDERO.Menu) ?? (this.Owner as VALDERO.Menu);
            if (menu != null)
            {
                menu.ReSet();
            }
        }

        private void frmCompanySel_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close: the menu opened this form with the main menu disabled.
            AFIcontrol.Instance.ToolstripSet("active");
            RefreshMenu();
        }

        private void frmCompanySel_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "10");
        }
    }
}
