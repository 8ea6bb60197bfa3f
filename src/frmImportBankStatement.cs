/*
 * Imports a QIF bank or credit-card statement into a grid. The user can post each line to the
 * ledger as a single journal entry, a dissection or a set of invoice payments, and a running bank
 * balance is updated as lines are posted. On open, PreProcess rewrites the file in place: it tags
 * the header and writes an "X<n>#" line after the header and after every "^" record end.
 * processStatementFile then parses the records through shared instance fields into grid rows, and
 * posting stores "P" plus a transaction id in a hidden column. On closing, each X line is
 * rewritten with that status, so a reopened file shows posted lines in red and refuses to repost
 * them.
 */
using System ;
using System.Collections.Generic ;
using System.ComponentModel ;
using System.Drawing ;
using System.Text.RegularExpressions ;
using System.IO ;
using System.Windows.Forms ;
using System.Linq;
using VALDERO.VALDEROInvoice ;
using VALDERO.General ;

namespace VALDERO
{
	/// <summary>
    /// Summary description for frmImportBankStatement.
	/// </summary>
	public class frmImportBankStatement : Form
    {
        private DataGridView dgBankTransactions;
        private Button btnCOA;
        private Button btnDissect;
        private Button btnInvoicePayment;
        private IContainer components;
        /// <summary>
        /// Each column's Name, set in InitializeComponent, is the string key the handlers use to
        /// index cells.
        /// </summary>
        private DataGridViewTextBoxColumn ibDate;
        private DataGridViewTextBoxColumn ibPayee;
        private DataGridViewTextBoxColumn ibCOAID;
        private DataGridViewTextBoxColumn ibCOA;
        private DataGridViewTextBoxColumn ibCOADesc;
        /// <summary>
        /// A combo column whose only items are "Y" and "N"; every GST value written to it comes
        /// from a COA or from the file's posted lookup.
        /// </summary>
        private DataGridViewComboBoxColumn ibCOAGST;

        /// <summary>
        /// The integer argument is not used. The file name comes from the static field set by an
        /// earlier open through the parameterless constructor, and that field is cleared when a
        /// form closes; with no file name the form opens with no lines.
        /// </summary>
        public frmImportBankStatement(int a)
        {
            InitializeComponent();
            Cursor.Current = Cursors.WaitCursor;
            // The balance box starts at the account's year-to-date balance, and ChangeBankTotal
            // adjusts decBankTotal from here as each line is posted.
            long Id = AFIcontrol.Instance.ActiveAccountId;
            this.myAccount = new VALDERO.BusinessObjects.Account(Id);
            txtBankBalance.Text = myAccount.CurrBalanceYTD.ToString("C");
            decBankTotal = myAccount.CurrBalanceYTD;
            // The menu's file dialog was cancelled: no file is loaded, as in the other constructor.
            if (VALDEROLibrary.StringNullVal(FileName) == "")
            {
                Cursor.Current = Cursors.Default;
                return;
            }
            this.PreProcess(FileName);     // Check for Already Processed Items
            this.processStatementFile(FileName);     // Get Lines From Bank Statement
            Cursor.Current = Cursors.Default;
        }

        public frmImportBankStatement()
        {
            InitializeComponent();
            this.fdGetBankStatement.Filter = "QIF|*.qif|All Files|*.*";
            // Cancelling the dialog returns before the account is loaded or any file is read, so
            // the grid stays empty.
            if (this.fdGetBankStatement.ShowDialog() != DialogResult.OK) return;
            FileName = this.fdGetBankStatement.FileName;
            long Id = AFIcontrol.Instance.ActiveAccountId;
            this.myAccount = new VALDERO.BusinessObjects.Account(Id);
            txtBankBalance.Text = myAccount.CurrBalanceYTD.ToString("C");
            decBankTotal = myAccount.CurrBalanceYTD;
            Cursor.Current = Cursors.WaitCursor;
            // PreProcess must run before processStatementFile. It adds the X record-number lines
            // the reader keys rows by, and it pads the header so the account type can be cut from
            // a fixed position.
            this.PreProcess(FileName);     // Check for Already Processed Items
            this.processStatementFile(FileName);     // Get Lines From Bank Statement
            Cursor.Current = Cursors.Default;
        }

        #region Control Menus
        /// <summary>
        /// This routine processes the statement file and inserts the data into the grid
        /// </summary>
        /// <param name="FileName"></param>
        private void processStatementFile(string FileName)
        {
            // Reads the rewritten file one line at a time and dispatches on the first character.
            // Each record's values build up in the form's str fields until its "^" line turns them
            // into a grid row and clears them. The X line that PreProcess writes before each
            // record therefore sets the record number and posted state before the record's own
            // fields arrive.
            string line;

            // objTransact keeps the transaction last looked up from an X line; the "^" branch
            // reads its payee and reference for rows already posted.
            Transact objTransact = new Transact();
            StreamReader sr = new StreamReader(FileName);
            try
            {
                while ((line = sr.ReadLine()) != null)
                {
                    // Blank lines are skipped, so line[0] is never read from an empty string.
                    if (line.Trim() == "") continue;
                    string chkString = line[0].ToString();
                    switch (chkString)
                    {
                        case "!":   // Header for Account Type
                            // After PreProcess the header reads like "!Type:Bank      #Processed".
                            // Substring(6, 5) gives "Bank " and trims to "Bank"; "!Type:CCard"
                            // gives "CCard". The appended padding keeps a short header long enough
                            // for this cut.
                            string strAccountType = line.Substring(6, 5).Trim();
                            if (strAccountType != "Bank" && strAccountType != "CCard")
                            {
                                MessageBox.Show("Bank Statement File ; " + line + " Not supported", "Bank Statement File Error",
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                this.Close();
                                return;
                            }
                            break;
                        case "D":   // Date
                            strDate = line.Substring(1).Trim();
                            break;
                        case "T":   //Amount
                            // The amount is stored unsigned and the sign picks the type: "T-12.50"
                            // gives "12.50" as a Payment, "T12.50" gives "12.50" as a Receipt, and
                            // a bare "T" gives "0.00" as a Payment.
                            if (line.Length == 1)
                            {
                                strAmount = "0.00";
                                strPaymentType = "Payment";
                            }
                            else
                            {
                                if (line.Substring(1, 1) == "-")
                                {
                                    strAmount = line.Substring(2).Trim();
                                    strPaymentType = "Payment";
                                }
                                else
                                {
                                    strAmount = line.Substring(1).Trim();
                                    strPaymentType = "Receipt";
                                }
                            }
                            break;
                        case "N":   // Reference No
                            if (line.Length == 1)
                            {
                                strRefNo = " ";
                            }
                            else
                            {
                                strRefNo = line.Substring(1).Trim();
                                // Numeric references lose leading zeros: "N000123" becomes "123",
                                // and "N000" would trim to nothing, so it becomes "0".
                                if (VALDEROLibrary.isNumericInt(strRefNo))
                                {
                                    strRefNo = strRefNo.TrimStart(new char[] { '0' });
                                    if (strRefNo.Length == 0)
                                        strRefNo = "0";
                                }
                            }
                            break;
                        case "P":   // Payer/Payee
                            if (line.Length == 1)
                            {
                                strPayee = " ";
                            }
                            else
                            {
                                RegexOptions options = RegexOptions.None;
                                // Runs of two or more spaces collapse to one, so "PSMITH   AND
                                // CO" gives the payee "SMITH AND CO".
                                Regex regex = new Regex("[ ]{2,}", options);
                                strPayee = regex.Replace(line.Substring(1).Trim(), " ");
                            }
                            break;
                        case "M":   // Payer/Payee Continued
                            if (line.Length == 1)
                            {
                                strPayee += " ";
                            }
                            else
                            {
                                // For a line starting "MWITHDRAWAL/CHEQUE", the first 18
                                // characters are the M plus that 17-character marker, so the rest
                                // of the line becomes the reference number.
                                if (line.IndexOf("WITHDRAWAL/CHEQUE") != -1)
                                {
                                    strRefNo = line.Substring(18).Trim();
                                }
                                // The continuation is appended with no separator and then
                                // respaced, so a leading space on the M text is what keeps the
                                // words apart.
                                strPayee += line.Substring(1);
                                RegexOptions options = RegexOptions.None;
                                Regex regex = new Regex("[ ]{2,}", options);
                                strPayee = regex.Replace(strPayee.Trim(), " ");
                            }
                            break;
                        case "X":   // Reference Number/Posted Date
                            // X lines take three forms: "X<n>#" (not posted), "X<n>#P" (a bare
                            // posted marker) and "X<n>#P<id>" (posted with a transaction id, as
                            // written by FormClosing).
                            blnposted = false;
                            int intPos = line.IndexOf('#');

                            if (!line.EndsWith("#") && line.Substring(intPos + 1, 1) == "P")
                            {
                                if (!line.EndsWith("P"))
                                {
                                    // The text after "#P" is turned into a DateTime by
                                    // dateTransactionId. Transact.Exists then decides whether the
                                    // posted entry is still on file; if it is, its COA details
                                    // fill the row's COA fields.
                                    string transactionId = line.Substring(intPos + 2);
                                    DateTime inDate = VALDEROLibrary.dateTransactionId(transactionId);
                                    objTransact = new Transact(inDate);
                                    inDate = VALDEROLibrary.dateTransactionId(transactionId);
                                    if (Transact.Exists(inDate))
                                    {
                                        strPostedInfo = line.Substring(intPos + 1);
                                        Transact objTran = new Transact(inDate);
                                        COA checkCOA = new COA(objTran.COAId);
                                        strCOAID = VALDEROLibrary.StringNullVal(objTran.COAId);
                                        strCOA = checkCOA.COAName;
                                        strCOADesc = checkCOA.COADesc;
                                        // The GST column shows "N" when the transaction's GST flag
                                        // maps to a zero rate and "Y" otherwise.
                                        if (COA.GSTRate(objTran.GSTFlag) == 0)
                                        {
                                            strCOAGST = "N";
                                        }
                                        else
                                        {
                                            strCOAGST = "Y";
                                        }
                                        blnposted = true;
                                    }
                                    else
                                    {
                                        // When the referenced transaction no longer exists, the
                                        // row is shown unposted and can be posted again.
                                        strPostedInfo = "";
                                        blnposted = false;
                                    }
                                }
                                else
                                {
                                    // A bare "P" has no id to look up, so the row is marked posted
                                    // with no COA details.
                                    strPostedInfo = "P";
                                    blnposted = true;
                                }
                            }
                            // The record number is the text between "X" and "#": "X12#P..." gives
                            // "12". It stays in strRecNo until the next X line.
                            strRecNo = line.Substring(1, intPos - 1);
                            break;
                        case "^":   // End Of Record
                            try
                            {
                                // Amounts carry no sign, so only zero amounts fail this test and
                                // get no row. A record with no T line leaves strAmount empty; the
                                // conversion then throws, the catch below swallows it and the
                                // record is dropped.
                                if (Convert.ToDouble(strAmount) > 0)
                                {
                                    int iRow = 0;
                                    if (blnposted && strPostedInfo != "P")
                                    {
                                        // Rows posted with a transaction id show the payee and
                                        // reference from objTransact, built from their "X" line,
                                        // instead of the text in the file.
                                        strPayee = objTransact.PayerPayee;
                                        strRefNo = objTransact.RefNo;
                                    }
                                    // Each row is inserted at the top, so the grid lists records
                                    // in reverse file order. This is why the record number is kept
                                    // in its own column instead of being taken from the row index.
                                    dgBankTransactions.Rows.Insert(iRow, 1);
                                    dgBankTransactions.Rows[iRow].Cells["ibDate"].Value = strDate;
                                    dgBankTransactions.Rows[iRow].Cells["ibPayee"].Value = strPayee;
                                    dgBankTransactions.Rows[iRow].Cells["ibCOAID"].Value = strCOAID;
                                    dgBankTransactions.Rows[iRow].Cells["ibCOA"].Value = strCOA;
                                    dgBankTransactions.Rows[iRow].Cells["ibCOADesc"].Value = strCOADesc;
                                    dgBankTransactions.Rows[iRow].Cells["ibCOAGST"].Value = strCOAGST;
                                    dgBankTransactions.Rows[iRow].Cells["ibAmount"].Value = strAmount;
                                    dgBankTransactions.Rows[iRow].Cells["ibType"].Value = strPaymentType;
                                    dgBankTransactions.Rows[iRow].Cells["ibRefNo"].Value = strRefNo;
                                    dgBankTransactions.Rows[iRow].Cells["ibRecNo"].Value = strRecNo;
                                    dgBankTransactions.Rows[iRow].Cells["ibPost"].Value = "Post";
                                    if (blnposted)
                                    {
                                        // Red is the visible sign of a posted row; the hidden
                                        // ibPosted text is what the handlers actually test.
                                        dgBankTransactions.Rows[iRow].DefaultCellStyle.BackColor = Color.Red;
                                        dgBankTransactions.Rows[iRow].Cells["ibPosted"].Value = strPostedInfo;
                                    }
                                }
                            }
                            catch { }
                            // The fields are cleared so the next record starts blank. blnposted
                            // and strRecNo are not cleared here because the next record's X line
                            // sets them first.
                            strDate = "";
                            strAmount = "";
                            strPaymentType = "";
                            strRefNo = "";
                            strPayee = "";
                            strPostedInfo = "";
                            strCOAID = "";
                            strCOA = "";
                            strCOADesc = "";
                            strCOAGST = "";
                            break;
                    }
                }
            }
            finally
            {
                if (sr != null) ((IDisposable)sr).Dispose();
            }

        }
        #endregion

        #region Form Stuff
        /// <summary>
        /// Static, so the parameterless constructor that picks the file and the one taking an int
        /// share it. FormClosing rewrites this file and FormClosed clears the name.
        /// </summary>
        private static string FileName;
        /// <summary>
        /// True while the record being parsed is already posted; it is reset by each X line.
        /// </summary>
        private bool blnposted;
        /// <summary>
        /// These fields hold the record being parsed in processStatementFile. Later they hold the
        /// current row's values copied in by RowEnter, and CellContentClick posts using strAmount
        /// from here.
        /// </summary>
        private string strDate = "";
        private string strAmount = "";
        private string strPaymentType = "";
        private string strRefNo = "";
        private string strPayee = "";
        /// <summary>
        /// Set to "I" or "E" from the row type by RowEnter and btnDissect_Click; CellEnter
        /// validates typed COA names against it.
        /// </summary>
        private string strTransType = "I";
        private string strOldCOAName = "";
        private string strRecNo = "";
        private string strPostedInfo = "";
        // Working variables to populate grid
        private string strCOAID = "";
        private string strCOA = "";
        private string strCOADesc = "";
        private string strCOAGST = "";
        /// <summary>
        /// The type of the row whose COA RowLeave last remembered. A row only inherits the
        /// remembered COA when its type matches this.
        /// </summary>
        private string strOldTransType = "";
        // Variables to hold COA details of last row entered
        private string strOldCOAID = "";
        private string strOldCOA = "";
        private string strOldCOADesc = "";
        private string strOldCOAGST = "";
        /// <summary>
        /// The transaction id returned by the dissection form after a save.
        /// </summary>
        private string TransId;
        /// <summary>
        /// The id of the last entry saved by PaymentMade. It starts at construction time, and it
        /// supplies both the "P" marker on the row and the id for later entries of the same
        /// payment.
        /// </summary>
        private DateTime Transactid = DateTime.Now;
        private decimal decBankTotal;     // To Precalculate Balance once Posted
        /// <summary>
        /// Replaced by the payment list from frmReceipts before PaymentMade saves one entry per
        /// item.
        /// </summary>
        private List<InvPayment> myListPayments = new List<InvPayment>();
        private VALDERO.BusinessObjects.Account myAccount;

        /// <summary>
        /// Posts the selected line as a single transaction when its Post button is clicked
        /// </summary>
        private void dgBankTransactions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only the Post button column on a data row posts; clicks on the header row have
            // RowIndex -1.
            if (((DataGridView)sender).Columns[e.ColumnIndex] is DataGridViewButtonColumn && e.RowIndex >= 0)
            {
                // ibPosted holds "P" or "P<id>" once a line is posted, either from the file's X
                // line or from a post in this session.
                if (VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[e.RowIndex].Cells["ibPosted"].Value).StartsWith("P"))
                {
                    MessageBox.Show("The System has detected that line has already been posted and cannot be reposted.",
                                     "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The date comes from the clicked row, but the COA, type and reference are read
                // from CurrentRow. Clicking the button cell normally makes its row current.
                strDate = dgBankTransactions.Rows[e.RowIndex].Cells["ibDate"].Value.ToString();
                try
                {
                    // Convert.ToDateTime throws on unreadable date text; the catch shows the
                    // message and nothing is posted.
                    DateTime dateRow = Convert.ToDateTime(strDate);
                    if (!ValidDate(dateRow)) return;
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Invalid Date in Bank Transaction \r\n" + ex.Message);
                    return;
                }

                int iRow = dgBankTransactions.CurrentRow.Index;
                // Without a COA id the line cannot post. If the row's type matches the last
                // remembered row and no name was typed, the remembered COA is filled in and the
                // user must click Post again.
                if (VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[iRow].Cells["ibCOAID"].Value) == "")
                {
                    MessageBox.Show("You must enter a valid COA", "COA Error", MessageBoxButtons.OK);
                    dgBankTransactions.CurrentCell = dgBankTransactions.Rows[iRow].Cells["ibCOA"];
                    string enteredName = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[iRow].Cells["ibCOA"].Value).ToUpper();
                    if (VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[iRow].Cells["ibType"].Value) == this.strOldTransType &&
                        enteredName == "")
                    {
                        dgBankTransactions.Rows[iRow].Cells["ibCOAID"].Value = strOldCOAID;
                        dgBankTransactions.Rows[iRow].Cells["ibCOA"].Value = strOldCOA;
                        dgBankTransactions.Rows[iRow].Cells["ibCOADesc"].Value = strOldCOADesc;
                        dgBankTransactions.Rows[iRow].Cells["ibCOAGST"].Value = strOldCOAGST;
                    }
                    return;
                }

                // EntryNo 0 and ParentEntry "P" with Dissection false make this a single-entry
                // posting, unlike the numbered entries of PaymentMade.
                Transact objTran = new Transact();
                objTran.EntryNo = 0;
                objTran.TransDate = Convert.ToDateTime(strDate);
                strPayee = dgBankTransactions.Rows[e.RowIndex].Cells["ibPayee"].Value.ToString();
                // Payees over 40 characters are cut to their first 40 only after the user agrees;
                // choosing No posts nothing.
                if (strPayee.Length > 40)
                {
                    if (MessageBox.Show("The Payer/Payee is greater than 40 characters long.\nThis will be truncated before saving.\n Do you wish to continue?",
                                        "Payer Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        return;
                    }
                    objTran.PayerPayee = strPayee.Substring(0, 40);
                }
                else
                {
                    objTran.PayerPayee = strPayee;
                }
                objTran.COAId = VALDEROLibrary.toLong(dgBankTransactions.Rows[iRow].Cells["ibCOAID"].Value.ToString());
                objTran.COAName = dgBankTransactions.Rows[iRow].Cells["ibCOA"].Value.ToString();
                // A Payment posts as PayAmt with COA type "E" and transaction type "JNP"; anything
                // else posts as RecAmt with "I" and "JNR".
                if (dgBankTransactions.Rows[iRow].Cells["ibType"].Value.ToString() == "Payment")
                {
                    // strAmount is the field that RowEnter loaded from the current row, not a cell
                    // read here. The value is unsigned, so both types post a positive amount.
                    objTran.PayAmt = Convert.ToDecimal(strAmount);
                    objTran.COAType = "E";
                    objTran.TransType = "JNP";
                }
                else
                {
                    objTran.RecAmt = Convert.ToDecimal(strAmount);
                    objTran.COAType = "I";
                    objTran.TransType = "JNR";
                }
                objTran.RefNo = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[iRow].Cells["ibRefNo"].Value);
                objTran.Cleared = true;
                objTran.BankedAmount = Convert.ToDecimal(strAmount);
                // With GST "N" the whole amount is net. Otherwise GST is computed from the gross
                // amount and subtracted: for 110.00, NetAmount is 110.00 minus the GST that
                // VALDEROLibrary.GST returns.
                if (dgBankTransactions.Rows[iRow].Cells["ibCOAGST"].Value.ToString() == "N")
                {
                    objTran.NetAmount = Convert.ToDecimal(strAmount);
                    objTran.GSTAmount = 0;
                    objTran.GSTFlag = "N";
                }
                else
                {
                    objTran.GSTAmount = VALDEROLibrary.GST(Convert.ToDecimal(strAmount), "Y");
                    if (objTran.TransType == "JNR")
                    {
                        objTran.NetAmount = objTran.RecAmt - objTran.GSTAmount;
                    }
                    else
                    {
                        objTran.NetAmount = objTran.PayAmt - objTran.GSTAmount;
                    }
                    objTran.GSTFlag = "Y";
                }
                objTran.ParentEntry = "P";
                objTran.Dissection = false;
                try
                {
                    objTran.save();
                    string strTransactid = objTran.TransID.ToString();
                    if (iRow > -1)
                    {
                        ChangeBankTotal(iRow);
                        // "P" plus the new id is what FormClosing writes back into this record's X
                        // line, so a later open looks the entry up and shows the line as posted.
                        dgBankTransactions.Rows[iRow].Cells["ibPosted"].Value = "P" + strTransactid;
                        dgBankTransactions.Rows[iRow].DefaultCellStyle.BackColor = Color.Red;
                        dgBankTransactions.Refresh();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to Save Transaction " + ex.Message, "Save Error Error", MessageBoxButtons.OK);
                    dgBankTransactions.CurrentCell = dgBankTransactions.Rows[iRow].Cells["ibCOA"];
                }
            }
        }

        private void btnCOA_Click(object sender, EventArgs e)
        {
            // The selection from frmCOA comes back through the shared AFIcontrol instance, not
            // through the dialog object.
            AFIcontrol df = AFIcontrol.Instance;
            string strType;
            // No line is listed when the file dialog was cancelled or every amount was zero.
            if (dgBankTransactions.CurrentRow == null) return;
            int iRow = dgBankTransactions.CurrentRow.Index;
            // Payments open the "E" accounts and all other rows open the "I" accounts.
            if (dgBankTransactions.Rows[iRow].Cells["ibType"].Value.ToString() == "Payment")
            {
                strType = "E";
            }
            else
            {
                strType = "I";
            }
            frmCOA frmForm = new frmCOA(strType, "");
            frmForm.ShowDialog(this);
            frmForm.Dispose();
            if (df.COASelected)
            {
                dgBankTransactions.Rows[iRow].Cells["ibCOAID"].Value = df.SelectedCOAId;
                dgBankTransactions.Rows[iRow].Cells["ibCOA"].Value = df.SelectedCOA;
                dgBankTransactions.Rows[iRow].Cells["ibCOADesc"].Value = df.SelectedCOADesc;
                dgBankTransactions.Rows[iRow].Cells["ibCOAGST"].Value = df.SelectedCOAFlag;
                // Moving to the reference column fires CellEnter, which looks up the COA name just
                // filled in again.
                dgBankTransactions.CurrentCell = dgBankTransactions.Rows[iRow].Cells["ibRefNo"];
            }
        }
        private void btnDissect_Click(object sender, EventArgs e)
        {
            frmDissection frmForm;
            // As with the COA button, no row means nothing to dissect.
            if (dgBankTransactions.CurrentRow == null) return;
            int iRow = dgBankTransactions.CurrentRow.Index;
            if (VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[iRow].Cells["ibPosted"].Value).StartsWith("P"))
            {
                MessageBox.Show("The System has detected that line has already been posted and cannot be reposted.",
                                 "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // A row whose type is neither Payment nor Receipt returns with no message.
            if (dgBankTransactions.Rows[iRow].Cells["ibType"].Value.ToString() == "Payment")
            {
                strTransType = "E";
            }
            else if (dgBankTransactions.Rows[iRow].Cells["ibType"].Value.ToString() == "Receipt")
            {
                strTransType = "I";
            }
            else
            {
                return;
            }

            // Amount and date are passed as text; frmDissection does the splitting and saving, and
            // this form only marks the row.
            strAmount = dgBankTransactions.Rows[iRow].Cells["ibAmount"].Value.ToString();
            strDate = dgBankTransactions.Rows[iRow].Cells["ibDate"].Value.ToString();
            try
            {
                DateTime dateRow = Convert.ToDateTime( strDate);
                if (!ValidDate(dateRow)) return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Invalid Date in Bank Transaction \r\n" + ex.Message);
                return;
            }
            frmForm = new frmDissection(strTransType, strAmount, strDate);
            frmForm.ShowDialog();
            if (frmForm.saved)
            {
                TransId = frmForm.TransId;
                //POST IT
                int rowIndex = dgBankTransactions.CurrentCell.RowIndex;
                // The row is marked only when the dissection form reports it saved. The balance
                // moves by the row's full amount, whatever the split.
                if (rowIndex > -1)
                {
                    ChangeBankTotal(rowIndex);
                    dgBankTransactions.Rows[rowIndex].Cells["ibPosted"].Value = "P" + TransId;
                    dgBankTransactions.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Red;
                    dgBankTransactions.Refresh();
                }
            }
        }
        private void DissectionSuccess(object sender, EventArgs e)
        {
        }
        private void btnInvoicePayment_Click(object sender, EventArgs e)
        {
            if (dgBankTransactions.CurrentRow == null) return;
            if (VALDEROLibrary.StringNullVal(dgBankTransactions.CurrentRow.Cells["ibPosted"].Value).StartsWith("P"))
            {
                MessageBox.Show("The System has detected that line has already been posted and cannot be reposted.",
                                 "Validation Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The date cell text is converted by dateTransactionDate, and its short date string is
            // handed to the receipts form.
            DateTime inDate = VALDEROLibrary.dateTransactionDate(dgBankTransactions.CurrentRow.Cells["ibDate"].Value.ToString());
            string strDate = inDate.ToShortDateString();
            try
            {
                if (!ValidDate(inDate)) return;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Invalid Date in Bank Transaction \r\n" + ex.Message);
                return;
            }

            // Invoice payments are receipts only, so Payment rows are refused.
            if (dgBankTransactions.CurrentRow.Cells["ibType"].Value.ToString() == "Payment")
            {
                MessageBox.Show("Invoice Payments can only be applied to Receipts",
                                "Validation Error", MessageBoxButtons.OK);
                return;
            }

            // The using block disposes the receipts form after its results are read.
            using (frmReceipts frmForm = new frmReceipts(strDate))
            {
                frmForm.ShowDialog(this);

                if (frmForm.RecordSaved)
                {
                    long PaymentNo = frmForm.PaymentNo;
                    this.myListPayments = frmForm.ListPayments;
                    // If any entry fails to save, the row is left unposted and the balance
                    // unchanged.
                    if (!this.PaymentMade(PaymentNo)) return;
                    //POST IT
                    int rowIndex = dgBankTransactions.CurrentCell.RowIndex;
                    if (rowIndex > -1)
                    {
                        ChangeBankTotal(rowIndex);
                        // Transactid was set by the last save in PaymentMade.
                        string strTransactid = Transactid.ToString();
                        dgBankTransactions.Rows[rowIndex].Cells["ibPosted"].Value = "P" + strTransactid;
                        dgBankTransactions.Rows[rowIndex].DefaultCellStyle.BackColor = Color.Red;
                        dgBankTransactions.Refresh();
                    }
                }
            }
        }

        /// <summary>
        /// Saves a journal entry for each invoice payment received; false when a save fails
        /// </summary>
        private bool PaymentMade(long PaymentNo)
        {
            // Saves one numbered "JNR" entry per payment in myListPayments. The first entry
            // carries the whole banked amount as the parent, and later entries are built from the
            // id of the preceding save. With an empty list nothing is saved and true is returned.
            int i = dgBankTransactions.CurrentRow.Index;
            bool blnFirstOne = false;
            blnFirstOne = true;
            int intCount = 0;
            int myCount = this.myListPayments.Count();

            Transact objTran;
            decimal totalAmount = 0;
            // The banked total is gross: payments of 100.00 + 10.00 GST and 50.00 + 5.00 GST give
            // 165.00.
            foreach (InvPayment inp in myListPayments)
            {
                totalAmount = totalAmount + inp.Amount + inp.GST;
            }
            foreach (InvPayment inp in myListPayments)
            {
                // The first entry is new. Each later one is created with the id saved into
                // Transactid and its own entry number, so the second entry uses the first save's
                // id with entry number 2.
                if (intCount == 0)
                {
                    objTran = new Transact();
                }
                else
                {
                    objTran = new Transact(this.Transactid, intCount + 1);
                }
                if (intCount == 0)
                {
                    // Only the parent entry carries the bank total (165.00 in the example above);
                    // the others bank 0, so the statement line is counted once.
                    objTran.BankedAmount = totalAmount;
                    objTran.ParentEntry = "P";
                }
                else
                {
                    objTran.BankedAmount = 0;
                }
                objTran.EntryNo = intCount + 1;
                objTran.TransDate = Convert.ToDateTime(inp.InvoiceDate.ToString());
                objTran.PayerPayee = inp.Payer;
                objTran.COAId = inp.COAId;
                objTran.PaymentNo = inp.PaymentNo;
                objTran.COAName = inp.COA;
                objTran.COAType = "I";
                objTran.RefNo = inp.RefNo;
                // Each entry receives the payment's gross amount and records net and GST
                // separately; a zero GST sets the flag to "N".
                objTran.RecAmt = inp.Amount + inp.GST;
                objTran.NetAmount = inp.Amount;
                objTran.GSTAmount = inp.GST;
                objTran.TransType = "JNR";
                objTran.Dissection = false;
                if (inp.GST == 0)
                {
                    objTran.GSTFlag = "N";
                }
                else
                {
                    objTran.GSTFlag = "Y";
                }
                try
                {
                    // intCount only advances after a successful save, so entry numbers and the
                    // parent id follow saved entries only.
                    objTran.save();
                    intCount++;
                    // blnFirstOne is set true above and never cleared, so Transactid is reassigned
                    // after every save.
                    if (blnFirstOne) this.Transactid = objTran.TransID;
                }
                catch
                {
                    MessageBox.Show("Unable to save transaction please amend manually and save.", "Input Error", MessageBoxButtons.OK);
                    // Entries saved before the failure stay saved, and the false result stops the
                    // caller from marking the row posted.
                    return false;
                }
            }
            return true;
        }

        private void dgBankTransactions_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            int intColumn = e.ColumnIndex;
            int intRow = e.RowIndex;

            string strCurrentFormatted = e.FormattedValue.ToString();
            // Column 8 is ibRefNo, based on the column order in InitializeComponent.
            if (e.ColumnIndex == 8)
            {
                try
                {
                    if (strCurrentFormatted.Length > 10)
                    {
                        MessageBox.Show("Reference No must not be greater than 10 characters, It will be truncated", "Input Error", MessageBoxButtons.OK);
                        // Text over 10 characters is cut in the editor: "ABCDEFGHIJKL" becomes
                        // "ABCDEFGHIJ". EditingControl is null outside edit mode, and the
                        // exception that follows is swallowed by the catch.
                        dgBankTransactions.EditingControl.Text = strCurrentFormatted.Substring(0, 10);
                    }
                }
                catch { }
            }
        }

        private void dgBankTransactions_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1) return;
        }

        private void dgBankTransactions_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            int inCol = e.ColumnIndex;
            int inRow = e.RowIndex;
            if (inRow == -1) return;
            // The row's values are copied into the working fields. CellContentClick later posts
            // using strAmount from here, so a row must be entered before its Post button is used.
            strDate = dgBankTransactions.Rows[inRow].Cells["ibDate"].Value.ToString();
            strPayee = dgBankTransactions.Rows[inRow].Cells["ibPayee"].Value.ToString();
            strAmount = dgBankTransactions.Rows[inRow].Cells["ibAmount"].Value.ToString();
            strPaymentType = dgBankTransactions.Rows[inRow].Cells["ibType"].Value.ToString();
            strRefNo = dgBankTransactions.Rows[inRow].Cells["ibRefNo"].Value.ToString();

            //Populate COA details if nothing entered
            if (strOldCOAID != "" &&
                VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[inRow].Cells["ibCOAID"].Value) == "" &&
                VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[inRow].Cells["ibType"].Value) == this.strOldTransType &&
                inCol != 8)
            {
                // Runs only when a COA was remembered, this row has no COA id, the types match and
                // the row is not entered at the reference column (8). The GST value comes from the
                // COA record itself, not from the remembered one.
                dgBankTransactions.Rows[inRow].Cells["ibCOAID"].Value = strOldCOAID;
                dgBankTransactions.Rows[inRow].Cells["ibCOA"].Value = strOldCOA;
                dgBankTransactions.Rows[inRow].Cells["ibCOADesc"].Value = strOldCOADesc;
                COA myCOA = new COA(VALDEROLibrary.toLong(strOldCOAID));
                dgBankTransactions.Rows[inRow].Cells["ibCOAGST"].Value = myCOA.COAGST; ;
            }
            // Any type other than Receipt counts as expense for the COA lookups in CellEnter.
            if (strPaymentType == "Receipt")
            {
                strTransType = "I";
            }
            else
            {
                strTransType = "E";
            }
        }
        private void frmImportBankStatement_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This runs after FormClosing has rewritten the file, so clearing the static name only
            // affects later opens.
            AFIcontrol.Instance.ToolstripSet("active");
            FileName = "";
        }
        /// <summary>
        /// This routine changes the bank total after a transaction is posted
        /// </summary>
        private void ChangeBankTotal(int selectedIndex)
        {
            // The row's amount moves the running balance: from 1000.00, a 250.00 Payment gives
            // 750.00, while a 250.00 Receipt would give 1250.00. An empty amount counts as 0.
            string strAmount = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[selectedIndex].Cells["ibAmount"].Value.ToString());
            string strPaymentType = dgBankTransactions.Rows[selectedIndex].Cells["ibType"].Value.ToString();
            decimal decAmount;
            if (strAmount == "") decAmount = 0;
            else decAmount = Convert.ToDecimal(strAmount);
            if (strPaymentType == "Payment")
            {
                decBankTotal -= decAmount;
            }
            else
            {
                decBankTotal += decAmount;
            }
            txtBankBalance.Text = decBankTotal.ToString("C");
        }
        /// <summary>
        /// Checks for valid input date
        /// </summary>
        /// <param name="inDate"></param>
        /// <returns></returns>
        private bool ValidDate(DateTime inDate)
        {
            // warning - date is before the system start date
            if (inDate < myAccount.SystemStartDate)
            {
                // A date before both the system start and the month start asks twice, and a No at
                // either prompt stops the posting.
                VALDEROError myError = new VALDEROError(1036);
                string errNumber = myError.errorNo;
                string errMessage = myError.errorMessage;
                if (MessageBox.Show(errNumber + ": " + errMessage, "Date Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
            }

            // error message - user has selected a date before the start of the accounting month
            if (inDate < myAccount.MonthStartDate)
            {
                VALDEROError myError = new VALDEROError(1034);
                string errNumber = myError.errorNo;
                string errMessage = myError.errorMessage;
                if (MessageBox.Show(errNumber + ": " + errMessage, "Date Error", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return false;
                }
            }

            // error message - user has selected a date after the end of the accounting month
            if (inDate > myAccount.MonthEndDate)
            {
                // A date after the month end cannot be overridden; the message has only an OK
                // button.
                VALDEROError myError = new VALDEROError(1035);
                string errNumber = myError.errorNo;
                string errMessage = myError.errorMessage;
                MessageBox.Show(errNumber + ": " + errMessage, "Date Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        private void frmImportBankStatement_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Opens help topic 130 of the application's help file.
            Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "130");
        }
        #endregion

        private void dgBankTransactions_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Entering any cell except the COA column (3) checks the COA name typed in that row.
            // Because RowEnter fires before CellEnter, strTransType already matches the row being
            // entered.
            int inCol = e.ColumnIndex;
            int inRow = e.RowIndex;
            string lblCOA = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[inRow].Cells["ibCOA"].Value);
            // The reference column (8) of a posted row only shows a message.
            if ((e.ColumnIndex == 8) && VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[inRow].Cells["ibPosted"].Value).StartsWith("P"))
            {
                MessageBox.Show("This line has already been posted", "Validation Error", MessageBoxButtons.OK);
                return;
            }

            if (inCol != 3)
            {
                try
                {
                    long company = AFIcontrol.Instance.ActiveCompanyId;
                    string transType = this.strTransType;
                    string enteredName = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[inRow].Cells["ibCOA"].Value).ToUpper();
                    if (enteredName != "")
                    {
                        // The name is checked against the row's transaction type and the active
                        // company. An unknown name clears the COA name, id and description.
                        bool valid = COA.isValidCOAName(enteredName, transType, company);
                        if (valid == false)
                        {
                            VALDEROError myError = new VALDEROError(1027);
                            string errNumber = myError.errorNo;
                            string errMessage = myError.errorMessage;
                            MessageBox.Show(errNumber + ": " + errMessage, "Validation Error", MessageBoxButtons.OK);
                            dgBankTransactions.Rows[inRow].Cells["ibCOA"].Value = "";
                            dgBankTransactions.Rows[inRow].Cells["ibCOAID"].Value = "";
                            dgBankTransactions.Rows[inRow].Cells["ibCOADesc"].Value = "";
                        }
                        else
                        {
                            // A valid name is replaced by the stored COA's upper-cased name,
                            // description and id.
                            COA myCOA = new COA(enteredName, transType, company);
                            dgBankTransactions.Rows[inRow].Cells["ibCOA"].Value = myCOA.COAName.ToUpper();
                            dgBankTransactions.Rows[inRow].Cells["ibCOADesc"].Value = myCOA.COADesc;
                            dgBankTransactions.Rows[inRow].Cells["ibCOAID"].Value = myCOA.COAId;
                            // The COA's GST flag is only filled when the cell is empty, so a Y or
                            // N the user already chose is kept.
                            if (VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[inRow].Cells["ibCOAGST"].Value) == "")
                            {
                                dgBankTransactions.Rows[inRow].Cells["ibCOAGST"].Value = myCOA.COAGST;
                            }
                            strOldCOAName = enteredName.ToUpper();
                            dgBankTransactions.CancelEdit();
                        }
                    }
                }
                catch (NullReferenceException nex)
                {
                    // Null references from empty cells are swallowed and the row is left as it
                    // was.
                    string errMessage = nex.Message;
                }
            }
        }

        private void PreProcess(string FileName)
        {
            // Rewrites the statement into a temporary file and copies it back over the original.
            // The header gains "      #Processed" and is followed by "X1#", and each "^" is
            // followed by "X<n+1>#", so record n sits under "X<n>#". Blank lines are dropped from
            // the rewritten file.
            string line, madeline;
            int intCounter = 1;
            string outfile = Path.GetTempFileName();
            StreamReader sr = new StreamReader(FileName);
            try
            {
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Trim() == "") continue;
                    string chkString = line[0].ToString();
                    switch (chkString)
                    {
                        case "!":                                   // Header for Account Type
                            // A header that already contains "#" means the file was rewritten on
                            // an earlier open. The temporary file is deleted and the original is
                            // left as it is, keeping its saved X statuses.
                            if (line.Contains("#"))
                            {
                                File.Delete(outfile);
                                return;
                            }
                            madeline = line + "      #Processed";
                            using (StreamWriter swheader = File.AppendText(outfile))
                            {
                                swheader.WriteLine(madeline);
                                // The counter starts at 1, so the first record after the header is
                                // record 1.
                                madeline = "X" + intCounter.ToString() + "#";
                                swheader.WriteLine(madeline);
                            }
                            break;
                        case "^":
                            StreamWriter swprocessed = File.AppendText(outfile);
                            madeline = line;
                            swprocessed.WriteLine(madeline);
                            // After the last "^" one extra X line is written with no record under
                            // it; the reader only stores its number, and no row is made for it.
                            intCounter++;
                            madeline = "X" + intCounter.ToString() + "#";
                            swprocessed.WriteLine(madeline);
                            swprocessed.Close();
                            break;
                        default:
                            madeline = line;
                            using (StreamWriter swwork = File.AppendText(outfile))
                            {
                                swwork.WriteLine(madeline);
                            }
                            break;
                    }
                }
            }
            finally
            {
                if (sr != null) ((IDisposable)sr).Dispose();
            }
            // The original file is only overwritten after it has been read completely and closed.
            File.Copy(outfile, FileName, true);
            File.Delete(outfile);
        }

        /// <summary>
        /// The main purpose of this routine is to reverse the processing instructions
        /// that are used as temporary record holders
        /// </summary>
        /// <param name="e"></param>
        private void frmImportBankStatement_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Rewrites the file with every X line rebuilt from the grid. For example, "X2#"
            // becomes "X2#P<id>" when record 2 was posted, and it becomes "X2#" when the record
            // has no row or is unposted. All other lines are copied unchanged except blank lines,
            // which are dropped.
            string line, madeline;
            int intCounter = 1;
            string outfile = Path.GetTempFileName();
            Cursor.Current = Cursors.WaitCursor;
            // With no file loaded there is nothing to rewrite, and only the temporary file is
            // removed.
            if (VALDEROLibrary.StringNullVal(FileName) == "")
            {
                File.Delete(outfile);
                Cursor.Current = Cursors.Default;
                return;
            }
            StreamReader sr = new StreamReader(FileName);
            try
            {
                while ((line = sr.ReadLine()) != null)
                {
                    if (line.Trim() == "") continue;
                    string chkString = line[0].ToString();
                    switch (chkString)
                    {
                        case "X":
                            int intPos = line.IndexOf('#');
                            // The record number between "X" and "#" picks the grid row through
                            // PostedStatus; any status already after "#" is replaced by the grid's
                            // value.
                            string sCounter = line.Substring(1, intPos - 1);
                            intCounter = Convert.ToInt32(sCounter);
                            string strPosted = "";
                            using (StreamWriter swwork = File.AppendText(outfile))
                            {
                                strPosted = PostedStatus(intCounter);
                                madeline = "X" + sCounter + "#" + strPosted;
                                swwork.WriteLine(madeline);
                            }
                            break;
                        default:
                            madeline = line;
                            using (StreamWriter swwork = File.AppendText(outfile))
                            {
                                swwork.WriteLine(madeline);
                            }
                            break;
                    }
                }
            }
            finally
            {
                if (sr != null) ((IDisposable)sr).Dispose();
            }
            try
            {
                // A failed copy leaves the original file as it was and reports both paths.
                File.Copy(outfile, FileName, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to copy file - " + outfile + " to " + FileName + " \n" + ex.Message);
            }
            File.Delete(outfile);
            Cursor.Current = Cursors.Default;
        }

        private bool isPosted(int RecNo)
        {
            // True only when the matching row's posted text is exactly "P"; a "P<id>" value
            // returns false.
            foreach (DataGridViewRow dataRow in dgBankTransactions.Rows)
            {
                string rec = VALDEROLibrary.StringNullVal(dataRow.Cells["ibPosted"].Value);
                if (Convert.ToInt32(dataRow.Cells["ibRecNo"].Value.ToString()) == RecNo)
                {
                    if (rec == "P") return true;
                    else return false;
                }
            }
            return false;
        }

        private string PostedStatus(int RecNo)
        {
            // Returns the posted text of the first row with this record number, or "" when no row
            // has it, as happens with zero-amount records.
            foreach (DataGridViewRow dataRow in dgBankTransactions.Rows)
            {
                string rec = VALDEROLibrary.StringNullVal(dataRow.Cells["ibPosted"].Value);
                if (Convert.ToInt32(dataRow.Cells["ibRecNo"].Value.ToString()) == RecNo)
                {
                    return rec;
                }
            }
            return "";
        }

        private void dgBankTransactions_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dgBankTransactions_RowLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Only a row with a COA id is remembered. Its COA and type become the defaults
            // RowEnter and CellContentClick copy into the next row of the same type.
            int intRow = e.RowIndex;
            if (intRow == -1) return;
            if (VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[intRow].Cells["ibCOAID"].Value) != "")
            {
                this.strOldCOAID = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[intRow].Cells["ibCOAID"].Value);
                this.strOldCOA = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[intRow].Cells["ibCOA"].Value);
                this.strOldCOADesc = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[intRow].Cells["ibCOADesc"].Value);
                this.strOldCOAGST = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[intRow].Cells["ibCOAGST"].Value);
                this.strOldTransType = VALDEROLibrary.StringNullVal(dgBankTransactions.Rows[intRow].Cells["ibType"].Value);
            }
        }

        protected override void Dispose( bool disposing )
		{
			// Only a true argument releases the designer components before the base form is
			// disposed.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// The bank balance box shows decBankTotal in currency format.
        /// </summary>
        private TextBox txtBankBalance;
        private Label label1;
        private OpenFileDialog fdGetBankStatement;
        private DataGridViewTextBoxColumn ibAmount;
        private DataGridViewTextBoxColumn ibType;
        private DataGridViewTextBoxColumn ibRefNo;
        /// <summary>
        /// The only button column, which is how CellContentClick recognises a Post click.
        /// </summary>
        private DataGridViewButtonColumn ibPost;
        /// <summary>
        /// Hidden column holding the record number taken from the X line.
        /// </summary>
        private DataGridViewTextBoxColumn ibRecNo;
        /// <summary>
        /// Hidden column holding "P" or "P&lt;id&gt;" once a line is posted; FormClosing writes it
        /// back to the file.
        /// </summary>
        private DataGridViewTextBoxColumn ibPosted;

        /// <summary>
        /// The order in which columns are added sets the indices the handlers test by number: 3 is
        /// ibCOA and 8 is ibRefNo. With AllowUserToAddRows false, every row comes from the
        /// statement file.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgBankTransactions = new System.Windows.Forms.DataGridView();
            this.ibDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibPayee = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibCOAID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibCOA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibCOADesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibCOAGST = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ibAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibRefNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibPost = new System.Windows.Forms.DataGridViewButtonColumn();
            this.ibRecNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ibPosted = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCOA = new System.Windows.Forms.Button();
            this.btnDissect = new System.Windows.Forms.Button();
            this.btnInvoicePayment = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBankBalance = new System.Windows.Forms.TextBox();
            this.fdGetBankStatement = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.dgBankTransactions)).BeginInit();
            this.SuspendLayout();
            // 
            // dgBankTransactions
            // 
            this.dgBankTransactions.AllowUserToAddRows = false;
            this.dgBankTransactions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgBankTransactions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgBankTransactions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ibDate,
            this.ibPayee,
            this.ibCOAID,
            this.ibCOA,
            this.ibCOADesc,
            this.ibCOAGST,
            this.ibAmount,
            this.ibType,
            this.ibRefNo,
            this.ibPost,
            this.ibRecNo,
            this.ibPosted});
            this.dgBankTransactions.Location = new System.Drawing.Point(12, 59);
            this.dgBankTransactions.Name = "dgBankTransactions";
            this.dgBankTransactions.Size = new System.Drawing.Size(887, 304);
            this.dgBankTransactions.TabIndex = 0;
            this.dgBankTransactions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBankTransactions_CellContentClick);
            this.dgBankTransactions.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBankTransactions_CellEnter);
            this.dgBankTransactions.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBankTransactions_CellLeave);
            this.dgBankTransactions.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgBankTransactions_CellValidating);
            this.dgBankTransactions.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBankTransactions_RowEnter);
            this.dgBankTransactions.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBankTransactions_RowLeave);
            // 
            // ibDate
            // 
            this.ibDate.HeaderText = "Date";
            this.ibDate.Name = "ibDate";
            this.ibDate.ReadOnly = true;
            this.ibDate.Width = 80;
            // 
            // ibPayee
            // 
            this.ibPayee.HeaderText = "Payer/Payee";
            this.ibPayee.Name = "ibPayee";
            this.ibPayee.Width = 300;
            // 
            // ibCOAID
            // 
            this.ibCOAID.HeaderText = "COA Index";
            this.ibCOAID.Name = "ibCOAID";
            this.ibCOAID.Visible = false;
            this.ibCOAID.Width = 60;
            // 
            // ibCOA
            // 
            this.ibCOA.HeaderText = "COA";
            this.ibCOA.Name = "ibCOA";
            this.ibCOA.Width = 60;
            // 
            // ibCOADesc
            // 
            this.ibCOADesc.HeaderText = "Description";
            this.ibCOADesc.Name = "ibCOADesc";
            this.ibCOADesc.ReadOnly = true;
            this.ibCOADesc.Width = 120;
            // 
            // ibCOAGST
            // 
            this.ibCOAGST.HeaderText = "GST";
            this.ibCOAGST.Items.AddRange(new object[] {
            "Y",
            "N"});
            this.ibCOAGST.Name = "ibCOAGST";
            this.ibCOAGST.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ibCOAGST.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ibCOAGST.Width = 40;
            // 
            // ibAmount
            // 
            this.ibAmount.HeaderText = "Amount";
            this.ibAmount.Name = "ibAmount";
            this.ibAmount.ReadOnly = true;
            this.ibAmount.Width = 60;
            // 
            // ibType
            // 
            this.ibType.HeaderText = "Trans Type";
            this.ibType.Name = "ibType";
            this.ibType.ReadOnly = true;
            this.ibType.Width = 60;
            // 
            // ibRefNo
            // 
            this.ibRefNo.HeaderText = "RefNo";
            this.ibRefNo.Name = "ibRefNo";
            this.ibRefNo.Width = 60;
            // 
            // ibPost
            // 
            this.ibPost.HeaderText = "Post";
            this.ibPost.Name = "ibPost";
            this.ibPost.Width = 50;
            // 
            // ibRecNo
            // 
            this.ibRecNo.HeaderText = "RecNo";
            this.ibRecNo.Name = "ibRecNo";
            this.ibRecNo.Visible = false;
            // 
            // ibPosted
            // 
            this.ibPosted.HeaderText = "Posted";
            this.ibPosted.Name = "ibPosted";
            this.ibPosted.Visible = false;
            // 
            // btnCOA
            // 
            this.btnCOA.Location = new System.Drawing.Point(435, 11);
            this.btnCOA.Name = "btnCOA";
            this.btnCOA.Size = new System.Drawing.Size(56, 25);
            this.btnCOA.TabIndex = 1;
            this.btnCOA.Text = "COA";
            this.btnCOA.UseVisualStyleBackColor = true;
            this.btnCOA.Click += new System.EventHandler(this.btnCOA_Click);
            // 
            // btnDissect
            // 
            this.btnDissect.Location = new System.Drawing.Point(528, 13);
            this.btnDissect.Name = "btnDissect";
            this.btnDissect.Size = new System.Drawing.Size(57, 24);
            this.btnDissect.TabIndex = 2;
            this.btnDissect.Text = "Dissect";
            this.btnDissect.UseVisualStyleBackColor = true;
            this.btnDissect.Click += new System.EventHandler(this.btnDissect_Click);
            // 
            // btnInvoicePayment
            // 
            this.btnInvoicePayment.Location = new System.Drawing.Point(591, 11);
            this.btnInvoicePayment.Name = "btnInvoicePayment";
            this.btnInvoicePayment.Size = new System.Drawing.Size(101, 25);
            this.btnInvoicePayment.TabIndex = 3;
            this.btnInvoicePayment.Text = "Invoice Payment";
            this.btnInvoicePayment.UseVisualStyleBackColor = true;
            this.btnInvoicePayment.Click += new System.EventHandler(this.btnInvoicePayment_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(432, 372);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Bank Balance";
            // 
            // txtBankBalance
            // 
            this.txtBankBalance.Location = new System.Drawing.Point(512, 369);
            this.txtBankBalance.Name = "txtBankBalance";
            this.txtBankBalance.Size = new System.Drawing.Size(137, 20);
            this.txtBankBalance.TabIndex = 6;
            // 
            // frmImportBankStatement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 410);
            this.Controls.Add(this.txtBankBalance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnInvoicePayment);
            this.Controls.Add(this.btnDissect);
            this.Controls.Add(this.btnCOA);
            this.Controls.Add(this.dgBankTransactions);
            this.Name = "frmImportBankStatement";
            this.Text = "Import Bank Statement";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImportBankStatement_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImportBankStatement_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmImportBankStatement_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dgBankTransactions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

	}
}
