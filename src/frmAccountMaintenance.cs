/*
 * Edits a single bank account in a Windows Forms dialog and saves it. The parameterless
 * constructor starts a blank new account, and the id constructor loads an existing one into the
 * text boxes. Apply writes a new commencement date into the start dates and, only together with
 * that date, an opening balance through Account.ApplyCommenceBalance. Save checks the form's
 * required fields, copies every box back into the Account with fillAccounts, lets the Account
 * validate itself, then saves it and optionally makes it the default. The text boxes are the
 * working state between these steps: balances are shown as "$0.00" text and parsed back by
 * stripping the "$".
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;

#endregion

namespace VALDERO
{
    public class frmAccountMaintenance : Form
    {
        /// <summary>
        /// The account being edited. Both constructors create it, Apply and fillAccounts write into
        /// it, and Save persists it.
        /// </summary>
        private Account myAccount;
        private IContainer components; //declare the components object

        /// <summary>
        /// New-account path. The Account starts with no id, so btnApply_Click asks no confirmation
        /// and ApplyCommenceBalance keeps Save disabled if the balance is rejected.
        /// </summary>
        public frmAccountMaintenance()
        {
            InitializeComponent();
            myAccount = new Account();
            fillBlankFields();
            // The closing dates and Save stay disabled until btnApply_Click succeeds with both a
            // new date and a balance. A new account therefore cannot be saved before its
            // commencement figures are applied.
            txtMonthClosingDate.Enabled = false;
            txtYearClosingDate.Enabled = false;
            btnSave.Enabled = false;
        }

        /// <summary>
        /// Existing-account path. Controls keep their designer state, so Save and the closing dates
        /// are usable at once.
        /// </summary>
        public frmAccountMaintenance(long AccountId)
        {
            InitializeComponent();
            myAccount = new Account(AccountId);
            fillFields();
        }

        /// <summary>
        /// Balances start as "0.00" so validateInputFields finds them non-empty and
        /// Convert.ToDecimal in fillAccounts can parse them. Dates start empty, so Save reports
        /// codes 1007 to 1010 until Apply fills the start dates and the user types the closing
        /// dates. txtAccountNo is not touched here.
        /// </summary>
        private void fillBlankFields()
        {
            txtBankName.Text = "";
            txtBankBSB.Text = "";
            txtAccountName.Text = "";
            txtBankAddress2.Text = "";
            txtBankAddress1.Text = "";
            txtNewCommBalance.Text = "0.00";
            txtCommBalance.Text = "0.00";
            txtNewCommDate.Text = "";
            txtCommDate.Text = "";
            txtMonthTotPay.Text = "0.00";
            txtMonthTotReceipts.Text = "0.00";
            txtMonthClosingDate.Text = "";
            txtMonthOpeningBalance.Text = "0.00";
            txtMonthStartDate.Text = "";
            txtMonthCurrBalance.Text = "0.00";
            txtYearCurrBalance.Text = "0.00";
            txtYearTotPay.Text = "0.00";
            txtYearTotReceipts.Text = "0.00";
            txtYearClosingDate.Text = "";
            txtYearOpeningBalance.Text = "0.00";
            txtYearStartDate.Text = "";
        }

        /// <summary>
        /// Copies the loaded account into the boxes, formatting money with "$0.00" and dates with
        /// "dd/MM/yyyy".
        /// </summary>
        private void fillFields()
        {
            txtAccountNo.Text = myAccount.AccountNo;

            // The checkbox is only ever ticked here, when this account's id equals the active
            // company's DefAccount. It starts unchecked from the designer.
            AFIcontrol CurrCtlRec = AFIcontrol.Instance;
            var CurrCompany = new Company(CurrCtlRec.ActiveCompanyId);
            if (myAccount.AccountId == CurrCompany.DefAccount)
            {
                chkDefaultAccount.Checked = true;
            }

            txtBankName.Text = myAccount.BankName;
            txtBankBSB.Text = myAccount.BSB;
            txtAccountName.Text = myAccount.AccountName;
            txtBankAddress2.Text = myAccount.Address2;
            txtBankAddress1.Text = myAccount.Address1;

            // The new-balance box is cleared so that Apply applies a balance only if the user
            // types one.
            txtNewCommBalance.Text = "";
            // For example, a balance of 1234.5 shows as "$1234.50". fillAccounts removes the "$"
            // before converting it back.
            txtCommBalance.Text = (myAccount.SystemOpenBalance).ToString("$0.00");
            txtCommDate.Text = myAccount.SystemStartDate.ToString("dd/MM/yyyy");
            txtMonthTotPay.Text = (myAccount.TotalPaidMTD).ToString("$0.00");
            txtMonthTotReceipts.Text = (myAccount.TotalReceivedMTD).ToString("$0.00");
            txtMonthClosingDate.Text = myAccount.MonthEndDate.ToString("dd/MM/yyyy");
            txtMonthOpeningBalance.Text = (myAccount.MonthOpeningBalance).ToString("$0.00");
            txtMonthStartDate.Text = myAccount.MonthStartDate.ToString("dd/MM/yyyy");
            txtMonthCurrBalance.Text = (myAccount.CurrBalanceMTD).ToString("$0.00");
            txtYearCurrBalance.Text = (myAccount.CurrBalanceYTD).ToString("$0.00");
            txtYearTotPay.Text = (myAccount.TotalPaidYTD).ToString("$0.00");
            txtYearTotReceipts.Text = (myAccount.TotalReceivedYTD).ToString("$0.00");
            txtYearClosingDate.Text = myAccount.YearEndDate.ToString("dd/MM/yyyy");
            txtYearOpeningBalance.Text = (myAccount.YearOpeningBalance).ToString("$0.00");
            txtYearStartDate.Text = myAccount.YearStartDate.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Copies every box back into myAccount, trimming each text. This must run before
        /// ValidateAccount so that the account checks the typed values. It changes myAccount even
        /// when validation then fails.
        /// </summary>
        private void fillAccounts()
        {
            //
            // fill in values from input fields
            //

            myAccount.AccountName = txtAccountName.Text.Trim();
            myAccount.BankName = txtBankName.Text.Trim();
            myAccount.BSB = txtBankBSB.Text.Trim();
            myAccount.AccountNo = txtAccountNo.Text.Trim();
            myAccount.Address1 = txtBankAddress1.Text.Trim();
            myAccount.Address2 = txtBankAddress2.Text.Trim();
            // Convert.ToDecimal throws FormatException on text it cannot parse. Nothing in
            // fillAccounts catches it.
            myAccount.SystemOpenBalance = Convert.ToDecimal(VALDEROLibrary.RemoveString(txtCommBalance.Text.Trim(), "$"));
            // Each date is written only when ValidDate accepts the text. Otherwise the account
            // keeps the date it already had.
            if (VALDEROLibrary.ValidDate(txtCommDate.Text.Trim()))
            {
                myAccount.SystemStartDate = Convert.ToDateTime(txtCommDate.Text.Trim());
            }
            myAccount.TotalPaidMTD = Convert.ToDecimal(VALDEROLibrary.RemoveString(txtMonthTotPay.Text.Trim(), "$"));
            myAccount.TotalReceivedMTD = Convert.ToDecimal(VALDEROLibrary.RemoveString(txtMonthTotReceipts.Text.Trim(), "$"));
            if (VALDEROLibrary.ValidDate(txtMonthClosingDate.Text.Trim()))
            {
                myAccount.MonthEndDate = Convert.ToDateTime(txtMonthClosingDate.Text.Trim());
            }
            myAccount.MonthOpeningBalance = Convert.ToDecimal(VALDEROLibrary.RemoveString(txtMonthOpeningBalance.Text.Trim(), "$"));
            if (VALDEROLibrary.ValidDate(txtMonthStartDate.Text.Trim()))
            {
                myAccount.MonthStartDate = Convert.ToDateTime(txtMonthStartDate.Text.Trim());
            }
            myAccount.TotalPaidYTD = Convert.ToDecimal(VALDEROLibrary.RemoveString(txtYearTotPay.Text.Trim(), "$"));
            myAccount.TotalReceivedYTD = Convert.ToDecimal(VALDEROLibrary.RemoveString(txtYearTotReceipts.Text.Trim(), "$"));
            if (VALDEROLibrary.ValidDate(txtYearClosingDate.Text.Trim()))
            {
                myAccount.YearEndDate = Convert.ToDateTime(txtYearClosingDate.Text.Trim());
            }
            myAccount.YearOpeningBalance = Convert.ToDecimal(VALDEROLibrary.RemoveString(txtYearOpeningBalance.Text.Trim(), "$"));
            if (VALDEROLibrary.ValidDate(txtYearStartDate.Text.Trim()))
            {
                myAccount.YearStartDate = Convert.ToDateTime(txtYearStartDate.Text.Trim());
            }
        }

        /// <summary>
        /// Leave handler for the new commencement date and both closing dates. It only colours the
        /// text red or black. It neither keeps focus in the box nor blocks Apply or Save.
        /// </summary>
        private void ValidateDateTextBox(object sender, EventArgs e)
        {
            var txtbox = (TextBox) sender;

            if (!VALDEROLibrary.ValidDate(txtbox.Text))
            {
                txtbox.ForeColor = Color.Red;
            }
            else
            {
                txtbox.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Returns the code for the first empty required field, checked in the order shown, or 0
        /// when all are filled. The codes are looked up by VALDEROError and must stay in step with
        /// it.
        /// </summary>
        private int validateInputFields()
        {
            if (txtAccountName.Text.Trim() == "")
            {
                return 1001;
            }
            if (txtBankBSB.Text.Trim() == "")
            {
                return 1002;
            }
            if (txtBankName.Text.Trim() == "")
            {
                return 1003;
            }
            if (txtAccountNo.Text.Trim() == "")
            {
                return 1005;
            }
            if (txtMonthOpeningBalance.Text.Trim() == "")
            {
                return 1011;
            }
            if (txtYearOpeningBalance.Text.Trim() == "")
            {
                return 1012;
            }
            if (txtMonthTotReceipts.Text.Trim() == "")
            {
                return 1013;
            }
            if (txtMonthTotPay.Text.Trim() == "")
            {
                return 1014;
            }
            if (txtYearTotReceipts.Text.Trim() == "")
            {
                return 1015;
            }
            if (txtYearTotPay.Text.Trim() == "")
            {
                return 1016;
            }
            // The period dates: the start dates come from Apply, the closing dates are typed. An
            // empty one is reported by its own code and one that is not a date by 1025, since
            // fillAccounts would otherwise skip it and keep the account's earlier date.
            if (txtMonthStartDate.Text.Trim() == "")
            {
                return 1007;
            }
            if (txtMonthClosingDate.Text.Trim() == "")
            {
                return 1008;
            }
            if (txtYearStartDate.Text.Trim() == "")
            {
                return 1009;
            }
            if (txtYearClosingDate.Text.Trim() == "")
            {
                return 1010;
            }
            // Only the closing dates are parsed here. The start dates are always written from
            // DateTime values, by fillFields or ApplyCommenceDate.
            if (!VALDEROLibrary.ValidDate(txtMonthClosingDate.Text.Trim()) || !VALDEROLibrary.ValidDate(txtYearClosingDate.Text.Trim()))
            {
                return 1025;
            }
            return 0;
        }

        #region "Form control events"

        /// <summary>
        /// Validation happens in two stages: the form's required-field codes first, then
        /// Account.ValidateAccount after fillAccounts. Both stages report through VALDEROError and
        /// leave the form open. The form closes only after the save steps finish without an
        /// exception.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            int errNo = validateInputFields();
            if (errNo > 0)
            {
                var err = new VALDEROError(errNo);
                string _errorNo = err.errorNo;
                string _errorMsg = err.errorMessage;
                MessageBox.Show(_errorNo + ": " + _errorMsg, "Bank Account Error");
                FocusInputField(errNo);
                return;
            }
            // fillAccounts runs only after the form-level check passes, so an early error leaves
            // myAccount unchanged.
            fillAccounts();
            int error_number = myAccount.ValidateAccount();

            if (error_number == 0)
            {
                try
                {
                    // setasDefault runs only after Save returns. If setasDefault throws, the
                    // account is already saved, the database message still appears and the form
                    // stays open.
                    myAccount.Save();

                    // Unticking the box does not clear an existing default. Only a ticked box
                    // causes a call.
                    if (chkDefaultAccount.Checked)
                    {
                        myAccount.setasDefault();
                    }
                    Close();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error in Saving to Database: " + ex.Message, "Insert Error", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                var err = new VALDEROError(error_number);
                string _errorNo = err.errorNo;
                string _errorMsg = err.errorMessage;
                MessageBox.Show(_errorNo + ": " + _errorMsg, "Bank Account Error");
                FocusInputField(error_number);
            }
        }

        /// <summary>
        /// Only code 1001 moves focus, selecting the account name. Every other code leaves focus
        /// where it was.
        /// </summary>
        private void FocusInputField(int errorNo)
        {
            switch (errorNo)
            {
                case 1001:
                    txtAccountName.Focus();
                    txtAccountName.SelectAll();
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Runs four steps on txtNewCommDate: format check, month-end check, confirmation, then
        /// date and balance. Each step is skipped when the box is empty or an earlier step cleared
        /// IsDateValid, so the first failure stops the rest and applies nothing.
        /// </summary>
        private void btnApply_Click(object sender, EventArgs e)
        {
            var IsDateValid = true; // checks whether the date is valid or not

            // validations for new commencement date
            if ((txtNewCommDate.Text != "") && (!VALDEROLibrary.ValidDate(txtNewCommDate.Text)))
            {
                MessageBox.Show("The Commencement date has invalid format. It should be 'dd/mm/yyyy'");
                txtNewCommDate.Focus();
                txtNewCommDate.SelectAll();
                IsDateValid = false;
            }
            if (txtNewCommDate.Text != "")
            {
                // The start dates are compared as text. fillFields writes both with the same
                // format and ApplyCommenceDate writes the same string to both, so they differ only
                // when the account's month and year start dates differ. For a new account both are
                // empty, so the change is allowed.
                if (IsDateValid && txtMonthStartDate.Text != txtYearStartDate.Text)
                {
                    MessageBox.Show(
                        "The Commencement Date can not be modified \nas a End of Month has already been performed",
                        "Warning");
                    IsDateValid = false;
                }
            }
            if (txtNewCommDate.Text != "")
            {
                if ((IsDateValid))
                {
                    // Only a saved account (id above 0) is asked to confirm. Answering No clears
                    // IsDateValid, so neither the date nor the balance is applied.
                    if ((!(myAccount.AccountId <= 0)) &&
                        (MessageBox.Show(
                             "Amending the Commencement Date can lead to Reconciliation problems under certain circumstances. \nContact your Accountant for further information.\nAre you sure you wish to continue?",
                             "Warning", MessageBoxButtons.YesNo) == DialogResult.No))
                    {
                        IsDateValid = false;
                    }
                    if (IsDateValid)
                    {
                        ApplyCommenceDate(txtNewCommDate.Text);
                    }
                }
            }

            if (txtNewCommDate.Text != "")
            {
                if (IsDateValid)
                {
                    // The balance is applied only together with a valid new date. Entering a
                    // balance alone does nothing. Save and the closing dates are enabled before
                    // ApplyCommenceBalance runs, which disables Save again for a new account when
                    // it rejects the balance.
                    if (txtNewCommBalance.Text != "")
                    {
                        txtMonthClosingDate.Enabled = true;
                        txtYearClosingDate.Enabled = true;
                        btnSave.Enabled = true;
                        ApplyCommenceBalance();
                    }
                }
            }
        }

        /// <summary>
        /// Convert.ToDateTime parses with the current culture. The text is written back as
        /// "dd/M/yyyy", so the month is not zero-padded: the 5th of March shows as "05/3/" and the
        /// year, not "05/03/" as fillFields writes it.
        /// </summary>
        private void ApplyCommenceDate(string inDate)
        {
            var indate = Convert.ToDateTime(inDate);
            string d = indate.ToString("dd/M/yyyy");

            txtCommDate.Text = d;
            // Only SystemStartDate and MonthStartDate are set on the account here. The year start
            // date reaches the account only when fillAccounts parses txtYearStartDate on Save.
            myAccount.SystemStartDate = indate;
            txtMonthStartDate.Text = d;
            myAccount.MonthStartDate = indate;
            txtYearStartDate.Text = d;
            // Echoes the normalised date back into the entry box.
            txtNewCommDate.Text = d;
        }

        /// <summary>
        /// Parses the raw entry without stripping "$". Account.ApplyCommenceBalance then derives
        /// the opening and current balances, and the five balance boxes are refreshed from the
        /// account. An exception from the parse or from the account call goes to the catch.
        /// </summary>
        private void ApplyCommenceBalance()
        {
            if (txtNewCommBalance.Text != "")
            {
                try
                {
                    var balance = Convert.ToDecimal(txtNewCommBalance.Text);

                    myAccount.ApplyCommenceBalance(balance);
                    txtCommBalance.Text = myAccount.SystemOpenBalance.ToString("$0.00");
                    txtYearOpeningBalance.Text = myAccount.YearOpeningBalance.ToString("$0.00");
                    txtMonthOpeningBalance.Text = myAccount.MonthOpeningBalance.ToString("$0.00");
                    txtMonthCurrBalance.Text = myAccount.CurrBalanceMTD.ToString("$0.00");
                    txtYearCurrBalance.Text = myAccount.CurrBalanceYTD.ToString("$0.00");
                }
                catch
                {
                    // A new account cannot be saved until a balance has been applied.
                    btnSave.Enabled = myAccount.AccountId > 0;
                    MessageBox.Show("The Opening Balance has invalid format.", "Format Error");
                    txtNewCommBalance.Focus();
                    txtNewCommBalance.SelectAll();
                }
            }
        }

        /// <summary>
        /// Closes without saving. Dates already set on myAccount by Apply are not persisted unless
        /// Save is used.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmAccountMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void txtCommDate_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtMonthClosingDate_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtNewCommDate_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pressing F1 on the form opens the compiled help file at a fixed topic id.
        /// </summary>
        private void frmAccountMaintenance_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "400");
        }

        #endregion

        #region

        //! <summary>
        //! Clean up any resources being used
        //! </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //if we are disposing, we need to clean up
                //the components object
                if (components != null)
                    components.Dispose();
            }
            // Called whether or not disposing, so that Form releases its child controls and
            // handle.
            base.Dispose(disposing);
        }

        #endregion

        #region

        /// <summary>
        /// Controls created, placed and wired to handlers in InitializeComponent. The enabled and
        /// read-only states set there decide which figures the user can type.
        /// </summary>
        private Label lblAccountName;
        private CheckBox chkDefaultAccount;
        private GroupBox grpAccountDetails;
        private TextBox txtAccountNo;
        private TextBox txtBankName;
        private TextBox txtBankBSB;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox txtAccountName;
        private Label label5;
        private Label label4;
        private TextBox txtBankAddress2;
        private TextBox txtBankAddress1;
        private GroupBox grpStartingBalance;
        private TextBox txtNewCommBalance;
        private TextBox txtCommBalance;
        private Label label6;
        private Label label7;
        private TextBox txtNewCommDate;
        private TextBox txtCommDate;
        private Label label9;
        private Label lblSysCommencementDate;
        private GroupBox grpCurrentMonth;
        private TextBox txtMonthCurrBalance;
        private Label label14;
        private TextBox txtMonthTotPay;
        private TextBox txtMonthTotReceipts;
        private Label label8;
        private Label label10;
        private TextBox txtMonthClosingDate;
        private TextBox txtMonthOpeningBalance;
        private TextBox txtMonthStartDate;
        private Label label11;
        private Label label12;
        private Label label13;
        /// <summary>
        /// Holds the current-year fields, laid out like grpCurrentMonth.
        /// </summary>
        private GroupBox groupBox1;
        private TextBox txtYearCurrBalance;
        private Label label15;
        private TextBox txtYearTotPay;
        private TextBox txtYearTotReceipts;
        private Label label16;
        private Label label17;
        private TextBox txtYearClosingDate;
        private TextBox txtYearOpeningBalance;
        private TextBox txtYearStartDate;
        private Label label18;
        private Label label19;
        private Label label20;
        private Button btnSave;
        private Button btnCancel;
        private Button btnApply;
        private HelpProvider hlpAccontMaintenance;

        //! <summary>
        //! Required method for Designer support - do not modify
        //! the contents of this method with the code editor.
        //! </summary>
        private void InitializeComponent()
        {
            lblAccountName = new Label();
            chkDefaultAccount = new CheckBox();
            grpAccountDetails = new GroupBox();
            txtBankAddress2 = new TextBox();
            txtBankAddress1 = new TextBox();
            label5 = new Label();
            label4 = new Label();
            txtAccountNo = new TextBox();
            txtBankName = new TextBox();
            txtBankBSB = new TextBox();
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            txtAccountName = new TextBox();
            grpStartingBalance = new GroupBox();
            btnApply = new Button();
            txtNewCommBalance = new TextBox();
            txtCommBalance = new TextBox();
            label6 = new Label();
            label7 = new Label();
            txtNewCommDate = new TextBox();
            txtCommDate = new TextBox();
            label9 = new Label();
            lblSysCommencementDate = new Label();
            grpCurrentMonth = new GroupBox();
            txtMonthCurrBalance = new TextBox();
            label14 = new Label();
            txtMonthTotPay = new TextBox();
            txtMonthTotReceipts = new TextBox();
            label8 = new Label();
            label10 = new Label();
            txtMonthClosingDate = new TextBox();
            txtMonthOpeningBalance = new TextBox();
            txtMonthStartDate = new TextBox();
            label11 = new Label();
            label12 = new Label();
            label13 = new Label();
            groupBox1 = new GroupBox();
            txtYearCurrBalance = new TextBox();
            label15 = new Label();
            txtYearTotPay = new TextBox();
            txtYearTotReceipts = new TextBox();
            label16 = new Label();
            label17 = new Label();
            txtYearClosingDate = new TextBox();
            txtYearOpeningBalance = new TextBox();
            txtYearStartDate = new TextBox();
            label18 = new Label();
            label19 = new Label();
            label20 = new Label();
            btnSave = new Button();
            btnCancel = new Button();
            hlpAccontMaintenance = new HelpProvider();
            grpAccountDetails.SuspendLayout();
            grpStartingBalance.SuspendLayout();
            grpCurrentMonth.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            //
            // lblAccountName
            //
            lblAccountName.AutoSize = true;
            lblAccountName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                                           ((Byte) (0)));
            lblAccountName.Location = new Point(7, 14);
            lblAccountName.Name = "lblAccountName";
            lblAccountName.Size = new Size(90, 13);
            lblAccountName.TabIndex = 0;
            lblAccountName.Text = "Account Name";
            //
            // chkDefaultAccount
            //
            chkDefaultAccount.AutoSize = true;
            chkDefaultAccount.CheckAlign = ContentAlignment.MiddleRight;
            chkDefaultAccount.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                                              ((Byte) (0)));
            chkDefaultAccount.Location = new Point(372, 10);
            chkDefaultAccount.Name = "chkDefaultAccount";
            chkDefaultAccount.Size = new Size(118, 17);
            chkDefaultAccount.TabIndex = 1;
            chkDefaultAccount.Text = "Default Account";
            chkDefaultAccount.TextAlign = ContentAlignment.MiddleRight;
            chkDefaultAccount.UseVisualStyleBackColor = true;
            //
            // grpAccountDetails
            //
            grpAccountDetails.Controls.Add(txtBankAddress2);
            grpAccountDetails.Controls.Add(txtBankAddress1);
            grpAccountDetails.Controls.Add(label5);
            grpAccountDetails.Controls.Add(label4);
            grpAccountDetails.Controls.Add(txtAccountNo);
            grpAccountDetails.Controls.Add(txtBankName);
            grpAccountDetails.Controls.Add(txtBankBSB);
            grpAccountDetails.Controls.Add(label3);
            grpAccountDetails.Controls.Add(label2);
            grpAccountDetails.Controls.Add(label1);
            grpAccountDetails.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                                              ((Byte) (0)));
            grpAccountDetails.Location = new Point(10, 46);
            grpAccountDetails.Name = "grpAccountDetails";
            grpAccountDetails.Size = new Size(524, 116);
            grpAccountDetails.TabIndex = 2;
            grpAccountDetails.TabStop = false;
            grpAccountDetails.Text = "Bank Account Details";
            //
            // txtBankAddress2
            //
            txtBankAddress2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                            ((Byte) (0)));
            txtBankAddress2.Location = new Point(336, 60);
            txtBankAddress2.Name = "txtBankAddress2";
            txtBankAddress2.Size = new Size(175, 20);
            txtBankAddress2.TabIndex = 5;
            //
            // txtBankAddress1
            //
            txtBankAddress1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                            ((Byte) (0)));
            txtBankAddress1.Location = new Point(336, 25);
            txtBankAddress1.Name = "txtBankAddress1";
            txtBankAddress1.Size = new Size(175, 20);
            txtBankAddress1.TabIndex = 4;
            //
            // label5
            //
            label5.AutoSize = true;
            label5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label5.Location = new Point(247, 63);
            label5.Name = "label5";
            label5.Size = new Size(80, 13);
            label5.TabIndex = 7;
            label5.Text = "Address -Line 2";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label4.Location = new Point(247, 32);
            label4.Name = "label4";
            label4.Size = new Size(83, 13);
            label4.TabIndex = 6;
            label4.Text = "Address - Line 1";
            //
            // txtAccountNo
            //
            txtAccountNo.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            txtAccountNo.Location = new Point(112, 83);
            txtAccountNo.Name = "txtAccountNo";
            txtAccountNo.Size = new Size(113, 20);
            txtAccountNo.TabIndex = 3;
            //
            // txtBankName
            //
            txtBankName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            txtBankName.Location = new Point(111, 56);
            txtBankName.Name = "txtBankName";
            txtBankName.Size = new Size(115, 20);
            txtBankName.TabIndex = 2;
            //
            // txtBankBSB
            //
            txtBankBSB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            txtBankBSB.Location = new Point(110, 29);
            txtBankBSB.Name = "txtBankBSB";
            txtBankBSB.Size = new Size(117, 20);
            txtBankBSB.TabIndex = 1;
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label3.Location = new Point(15, 90);
            label3.Name = "label3";
            label3.Size = new Size(64, 13);
            label3.TabIndex = 2;
            label3.Text = "Account No";
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label2.Location = new Point(15, 63);
            label2.Name = "label2";
            label2.Size = new Size(63, 13);
            label2.TabIndex = 1;
            label2.Text = "Bank Name";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label1.Location = new Point(15, 32);
            label1.Name = "label1";
            label1.Size = new Size(56, 13);
            label1.TabIndex = 0;
            label1.Text = "Bank BSB";
            //
            // txtAccountName
            //
            txtAccountName.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                           ((Byte) (0)));
            txtAccountName.Location = new Point(112, 7);
            txtAccountName.Name = "txtAccountName";
            txtAccountName.Size = new Size(123, 20);
            txtAccountName.TabIndex = 0;
            //
            // grpStartingBalance
            //
            grpStartingBalance.Controls.Add(btnApply);
            grpStartingBalance.Controls.Add(txtNewCommBalance);
            grpStartingBalance.Controls.Add(txtCommBalance);
            grpStartingBalance.Controls.Add(label6);
            grpStartingBalance.Controls.Add(label7);
            grpStartingBalance.Controls.Add(txtNewCommDate);
            grpStartingBalance.Controls.Add(txtCommDate);
            grpStartingBalance.Controls.Add(label9);
            grpStartingBalance.Controls.Add(lblSysCommencementDate);
            grpStartingBalance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                                               ((Byte) (0)));
            grpStartingBalance.Location = new Point(10, 168);
            grpStartingBalance.Name = "grpStartingBalance";
            grpStartingBalance.Size = new Size(524, 98);
            grpStartingBalance.TabIndex = 3;
            grpStartingBalance.TabStop = false;
            grpStartingBalance.Text = "Starting Balance";
            //
            // btnApply
            //
            btnApply.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            btnApply.Location = new Point(448, 49);
            btnApply.Name = "btnApply";
            btnApply.Size = new Size(70, 31);
            btnApply.TabIndex = 8;
            btnApply.Text = "Apply";
            btnApply.UseVisualStyleBackColor = true;
            btnApply.Click += new EventHandler(btnApply_Click);
            //
            // txtNewCommBalance
            //
            txtNewCommBalance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                              ((Byte) (0)));
            txtNewCommBalance.Location = new Point(368, 60);
            txtNewCommBalance.Name = "txtNewCommBalance";
            txtNewCommBalance.Size = new Size(63, 20);
            txtNewCommBalance.TabIndex = 4;
            //
            // txtCommBalance
            //
            txtCommBalance.Enabled = false;
            txtCommBalance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                           ((Byte) (0)));
            txtCommBalance.Location = new Point(368, 29);
            txtCommBalance.Name = "txtCommBalance";
            txtCommBalance.ReadOnly = true;
            txtCommBalance.Size = new Size(63, 20);
            txtCommBalance.TabIndex = 3;
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label6.Location = new Point(233, 63);
            label6.Name = "label6";
            label6.Size = new Size(127, 13);
            label6.TabIndex = 7;
            label6.Text = "New Commence Balance";
            //
            // label7
            //
            label7.AutoSize = true;
            label7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label7.Location = new Point(226, 32);
            label7.Name = "label7";
            label7.Size = new Size(139, 13);
            label7.TabIndex = 6;
            label7.Text = "System Commence Balance";
            //
            // txtNewCommDate
            //
            txtNewCommDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                           ((Byte) (0)));
            txtNewCommDate.Location = new Point(149, 56);
            txtNewCommDate.Name = "txtNewCommDate";
            txtNewCommDate.Size = new Size(76, 20);
            txtNewCommDate.TabIndex = 2;
            txtNewCommDate.TextChanged += new EventHandler(txtNewCommDate_TextChanged);
            txtNewCommDate.Leave += new EventHandler(ValidateDateTextBox);
            //
            // txtCommDate
            //
            txtCommDate.Enabled = false;
            txtCommDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                        ((Byte) (0)));
            txtCommDate.Location = new Point(149, 29);
            txtCommDate.Name = "txtCommDate";
            txtCommDate.ReadOnly = true;
            txtCommDate.Size = new Size(76, 20);
            txtCommDate.TabIndex = 1;
            txtCommDate.TextChanged += new EventHandler(txtCommDate_TextChanged);
            //
            // label9
            //
            label9.AutoSize = true;
            label9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label9.Location = new Point(15, 63);
            label9.Name = "label9";
            label9.Size = new Size(111, 13);
            label9.TabIndex = 1;
            label9.Text = "New Commence Date";
            //
            // lblSysCommencementDate
            //
            lblSysCommencementDate.AutoSize = true;
            lblSysCommencementDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                                   ((Byte) (0)));
            lblSysCommencementDate.Location = new Point(15, 32);
            lblSysCommencementDate.Name = "lblSysCommencementDate";
            lblSysCommencementDate.Size = new Size(123, 13);
            lblSysCommencementDate.TabIndex = 0;
            lblSysCommencementDate.Text = "System Commence Date";
            //
            // grpCurrentMonth
            //
            grpCurrentMonth.Controls.Add(txtMonthCurrBalance);
            grpCurrentMonth.Controls.Add(label14);
            grpCurrentMonth.Controls.Add(txtMonthTotPay);
            grpCurrentMonth.Controls.Add(txtMonthTotReceipts);
            grpCurrentMonth.Controls.Add(label8);
            grpCurrentMonth.Controls.Add(label10);
            grpCurrentMonth.Controls.Add(txtMonthClosingDate);
            grpCurrentMonth.Controls.Add(txtMonthOpeningBalance);
            grpCurrentMonth.Controls.Add(txtMonthStartDate);
            grpCurrentMonth.Controls.Add(label11);
            grpCurrentMonth.Controls.Add(label12);
            grpCurrentMonth.Controls.Add(label13);
            grpCurrentMonth.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                                            ((Byte) (0)));
            grpCurrentMonth.Location = new Point(12, 272);
            grpCurrentMonth.Name = "grpCurrentMonth";
            grpCurrentMonth.Size = new Size(524, 122);
            grpCurrentMonth.TabIndex = 4;
            grpCurrentMonth.TabStop = false;
            grpCurrentMonth.Text = "Current Month Details";
            //
            // txtMonthCurrBalance
            //
            txtMonthCurrBalance.Enabled = false;
            txtMonthCurrBalance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                                ((Byte) (0)));
            txtMonthCurrBalance.Location = new Point(388, 84);
            txtMonthCurrBalance.Name = "txtMonthCurrBalance";
            txtMonthCurrBalance.ReadOnly = true;
            txtMonthCurrBalance.Size = new Size(119, 20);
            txtMonthCurrBalance.TabIndex = 5;
            //
            // label14
            //
            label14.AutoSize = true;
            label14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label14.Location = new Point(263, 91);
            label14.Name = "label14";
            label14.Size = new Size(116, 13);
            label14.TabIndex = 10;
            label14.Text = "Current Balance - MTD";
            //
            // txtMonthTotPay
            //
            txtMonthTotPay.Enabled = false;
            txtMonthTotPay.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                           ((Byte) (0)));
            txtMonthTotPay.Location = new Point(388, 56);
            txtMonthTotPay.Name = "txtMonthTotPay";
            txtMonthTotPay.ReadOnly = true;
            txtMonthTotPay.Size = new Size(121, 20);
            txtMonthTotPay.TabIndex = 4;
            //
            // txtMonthTotReceipts
            //
            txtMonthTotReceipts.Enabled = false;
            txtMonthTotReceipts.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                                ((Byte) (0)));
            txtMonthTotReceipts.Location = new Point(390, 25);
            txtMonthTotReceipts.Name = "txtMonthTotReceipts";
            txtMonthTotReceipts.ReadOnly = true;
            txtMonthTotReceipts.Size = new Size(119, 20);
            txtMonthTotReceipts.TabIndex = 3;
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label8.Location = new Point(263, 63);
            label8.Name = "label8";
            label8.Size = new Size(113, 13);
            label8.TabIndex = 7;
            label8.Text = "Total Payments - MTD";
            //
            // label10
            //
            label10.AutoSize = true;
            label10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label10.Location = new Point(263, 32);
            label10.Name = "label10";
            label10.Size = new Size(109, 13);
            label10.TabIndex = 6;
            label10.Text = "Total Receipts - MTD";
            //
            // txtMonthClosingDate
            //
            txtMonthClosingDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                                ((Byte) (0)));
            txtMonthClosingDate.Location = new Point(150, 84);
            txtMonthClosingDate.Name = "txtMonthClosingDate";
            txtMonthClosingDate.Size = new Size(92, 20);
            txtMonthClosingDate.TabIndex = 2;
            txtMonthClosingDate.TextChanged += new EventHandler(txtMonthClosingDate_TextChanged);
            txtMonthClosingDate.Leave += new EventHandler(ValidateDateTextBox);
            //
            // txtMonthOpeningBalance
            //
            txtMonthOpeningBalance.Enabled = false;
            txtMonthOpeningBalance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                                   ((Byte) (0)));
            txtMonthOpeningBalance.Location = new Point(150, 56);
            txtMonthOpeningBalance.Name = "txtMonthOpeningBalance";
            txtMonthOpeningBalance.ReadOnly = true;
            txtMonthOpeningBalance.Size = new Size(92, 20);
            txtMonthOpeningBalance.TabIndex = 1;
            //
            // txtMonthStartDate
            //
            txtMonthStartDate.Enabled = false;
            txtMonthStartDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                              ((Byte) (0)));
            txtMonthStartDate.Location = new Point(150, 25);
            txtMonthStartDate.Name = "txtMonthStartDate";
            txtMonthStartDate.ReadOnly = true;
            txtMonthStartDate.Size = new Size(92, 20);
            txtMonthStartDate.TabIndex = 0;
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label11.Location = new Point(15, 91);
            label11.Name = "label11";
            label11.Size = new Size(100, 13);
            label11.TabIndex = 2;
            label11.Text = "Month Closing Date";
            //
            // label12
            //
            label12.AutoSize = true;
            label12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label12.Location = new Point(15, 63);
            label12.Name = "label12";
            label12.Size = new Size(122, 13);
            label12.TabIndex = 1;
            label12.Text = "Month Opening Balance";
            //
            // label13
            //
            label13.AutoSize = true;
            label13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label13.Location = new Point(15, 32);
            label13.Name = "label13";
            label13.Size = new Size(106, 13);
            label13.TabIndex = 0;
            label13.Text = "Month Opening Date";
            //
            // groupBox1
            //
            groupBox1.Controls.Add(txtYearCurrBalance);
            groupBox1.Controls.Add(label15);
            groupBox1.Controls.Add(txtYearTotPay);
            groupBox1.Controls.Add(txtYearTotReceipts);
            groupBox1.Controls.Add(label16);
            groupBox1.Controls.Add(label17);
            groupBox1.Controls.Add(txtYearClosingDate);
            groupBox1.Controls.Add(txtYearOpeningBalance);
            groupBox1.Controls.Add(txtYearStartDate);
            groupBox1.Controls.Add(label18);
            groupBox1.Controls.Add(label19);
            groupBox1.Controls.Add(label20);
            groupBox1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((Byte) (0)));
            groupBox1.Location = new Point(12, 400);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(524, 122);
            groupBox1.TabIndex = 5;
            groupBox1.TabStop = false;
            groupBox1.Text = "Current Year Details";
            //
            // txtYearCurrBalance
            //
            txtYearCurrBalance.Enabled = false;
            txtYearCurrBalance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                               ((Byte) (0)));
            txtYearCurrBalance.Location = new Point(388, 84);
            txtYearCurrBalance.Name = "txtYearCurrBalance";
            txtYearCurrBalance.ReadOnly = true;
            txtYearCurrBalance.Size = new Size(119, 20);
            txtYearCurrBalance.TabIndex = 5;
            //
            // label15
            //
            label15.AutoSize = true;
            label15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label15.Location = new Point(263, 91);
            label15.Name = "label15";
            label15.Size = new Size(114, 13);
            label15.TabIndex = 10;
            label15.Text = "Current Balance - YTD";
            //
            // txtYearTotPay
            //
            txtYearTotPay.Enabled = false;
            txtYearTotPay.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                          ((Byte) (0)));
            txtYearTotPay.Location = new Point(388, 56);
            txtYearTotPay.Name = "txtYearTotPay";
            txtYearTotPay.ReadOnly = true;
            txtYearTotPay.Size = new Size(121, 20);
            txtYearTotPay.TabIndex = 4;
            //
            // txtYearTotReceipts
            //
            txtYearTotReceipts.Enabled = false;
            txtYearTotReceipts.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                               ((Byte) (0)));
            txtYearTotReceipts.Location = new Point(390, 25);
            txtYearTotReceipts.Name = "txtYearTotReceipts";
            txtYearTotReceipts.ReadOnly = true;
            txtYearTotReceipts.Size = new Size(119, 20);
            txtYearTotReceipts.TabIndex = 3;
            //
            // label16
            //
            label16.AutoSize = true;
            label16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label16.Location = new Point(263, 63);
            label16.Name = "label16";
            label16.Size = new Size(111, 13);
            label16.TabIndex = 7;
            label16.Text = "Total Payments - YTD";
            //
            // label17
            //
            label17.AutoSize = true;
            label17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label17.Location = new Point(263, 32);
            label17.Name = "label17";
            label17.Size = new Size(107, 13);
            label17.TabIndex = 6;
            label17.Text = "Total Receipts - YTD";
            //
            // txtYearClosingDate
            //
            txtYearClosingDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                               ((Byte) (0)));
            txtYearClosingDate.Location = new Point(150, 84);
            txtYearClosingDate.Name = "txtYearClosingDate";
            txtYearClosingDate.Size = new Size(92, 20);
            txtYearClosingDate.TabIndex = 2;
            txtYearClosingDate.Leave += new EventHandler(ValidateDateTextBox);
            //
            // txtYearOpeningBalance
            //
            txtYearOpeningBalance.Enabled = false;
            txtYearOpeningBalance.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                                  ((Byte) (0)));
            txtYearOpeningBalance.Location = new Point(150, 56);
            txtYearOpeningBalance.Name = "txtYearOpeningBalance";
            txtYearOpeningBalance.ReadOnly = true;
            txtYearOpeningBalance.Size = new Size(92, 20);
            txtYearOpeningBalance.TabIndex = 1;
            //
            // txtYearStartDate
            //
            txtYearStartDate.Enabled = false;
            txtYearStartDate.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point,
                                             ((Byte) (0)));
            txtYearStartDate.Location = new Point(150, 25);
            txtYearStartDate.Name = "txtYearStartDate";
            txtYearStartDate.ReadOnly = true;
            txtYearStartDate.Size = new Size(92, 20);
            txtYearStartDate.TabIndex = 0;
            //
            // label18
            //
            label18.AutoSize = true;
            label18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label18.Location = new Point(15, 91);
            label18.Name = "label18";
            label18.Size = new Size(92, 13);
            label18.TabIndex = 2;
            label18.Text = "Year Closing Date";
            //
            // label19
            //
            label19.AutoSize = true;
            label19.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label19.Location = new Point(15, 63);
            label19.Name = "label19";
            label19.Size = new Size(114, 13);
            label19.TabIndex = 1;
            label19.Text = "Year Opening Balance";
            //
            // label20
            //
            label20.AutoSize = true;
            label20.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte) (0)));
            label20.Location = new Point(15, 32);
            label20.Name = "label20";
            label20.Size = new Size(98, 13);
            label20.TabIndex = 0;
            label20.Text = "Year Opening Date";
            //
            // btnSave
            //
            btnSave.Location = new Point(279, 538);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(93, 31);
            btnSave.TabIndex = 6;
            btnSave.Text = "Save";
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += new EventHandler(btnSave_Click);
            //
            // btnCancel
            //
            btnCancel.Location = new Point(406, 538);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(83, 30);
            btnCancel.TabIndex = 7;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // frmAccountMaintenance
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(546, 590);
            Controls.Add(btnCancel);
            Controls.Add(btnSave);
            Controls.Add(groupBox1);
            Controls.Add(grpCurrentMonth);
            Controls.Add(grpStartingBalance);
            Controls.Add(txtAccountName);
            Controls.Add(grpAccountDetails);
            Controls.Add(chkDefaultAccount);
            Controls.Add(lblAccountName);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAccountMaintenance";
            Text = "Bank Account Maintenence";
            FormClosed += new FormClosedEventHandler(frmAccountMaintenance_FormClosed);
            HelpRequested += new HelpEventHandler(frmAccountMaintenance_HelpRequested);
            grpAccountDetails.ResumeLayout(false);
            grpAccountDetails.PerformLayout();
            grpStartingBalance.ResumeLayout(false);
            grpStartingBalance.PerformLayout();
            grpCurrentMonth.ResumeLayout(false);
            grpCurrentMonth.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
