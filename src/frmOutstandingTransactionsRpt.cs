/*
 * Collects three radio-button choices and passes them to a new report form's runOutstanding: the
 * entry type as JNR for receipts or JNP for payments, the account as the literal "all" or
 * control.ActiveAccount, the active account id, and whether to print. A screen report is then
 * shown maximised; a printed one is not shown. Either way this dialog closes, and closing by
 * either button sets the main toolstrip back to "active".
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace VALDERO
{
    /// <summary>
    /// Asks for the Outstandings report (entries not yet cleared): receipts or payments, this
    /// account or all, and screen or printer; then runs runOutstanding.
    /// </summary>
    public class frmOutstandingTransactionsRpt : Form
    {
        public frmOutstandingTransactionsRpt()
        {
            InitializeComponent();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            AFIcontrol control = AFIcontrol.Instance;
            frmDisplayCrystalReport report = new frmDisplayCrystalReport();
            // The active account id is passed even when "all" is chosen.
            report.runOutstanding(rbReceipts.Checked ? "JNR" : "JNP", rbAllAccounts.Checked ? "all" : control.ActiveAccount,
                                  control.ActiveAccountId, rbPrinter.Checked);
            if (!rbPrinter.Checked)
            {
                report.Show();
                report.WindowState = FormWindowState.Maximized;
            }
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmOutstandingTransactionsRpt_FormClosed(object sender, FormClosedEventArgs e)
        {
            AFIcontrol.Instance.ToolstripSet("active");
        }

        private GroupBox grpType;
        private RadioButton rbReceipts;
        private RadioButton rbPayments;
        private GroupBox grpAccount;
        private RadioButton rbThisAccount;
        private RadioButton rbAllAccounts;
        private GroupBox grpDest;
        private RadioButton rbScreen;
        private RadioButton rbPrinter;
        private Button btnRun;
        private Button btnClose;

        private void InitializeComponent()
        {
            this.grpType = new GroupBox { Text = "Outstanding", Location = new Point(12, 12), Size = new Size(270, 45) };
            this.rbReceipts = new RadioButton { Text = "Receipts", Location = new Point(10, 18), AutoSize = true, Checked = true };
            this.rbPayments = new RadioButton { Text = "Payments", Location = new Point(140, 18), AutoSize = true };
            this.grpAccount = new GroupBox { Text = "Account", Location = new Point(12, 63), Size = new Size(270, 45) };
            this.rbThisAccount = new RadioButton { Text = "This Account", Location = new Point(10, 18), AutoSize = true, Checked = true };
            this.rbAllAccounts = new RadioButton { Text = "All Accounts", Location = new Point(140, 18), AutoSize = true };
            this.grpDest = new GroupBox { Text = "Report Destination", Location = new Point(12, 114), Size = new Size(270, 45) };
            this.rbScreen = new RadioButton { Text = "Screen", Location = new Point(10, 18), AutoSize = true, Checked = true };
            this.rbPrinter = new RadioButton { Text = "Printer", Location = new Point(140, 18), AutoSize = true };
            this.btnRun = new Button { Text = "&Run", Location = new Point(126, 168), Size = new Size(72, 28) };
            this.btnClose = new Button { Text = "&Close", Location = new Point(210, 168), Size = new Size(72, 28) };
            this.grpType.Controls.AddRange(new Control[] { this.rbReceipts, this.rbPayments });
            this.grpAccount.Controls.AddRange(new Control[] { this.rbThisAccount, this.rbAllAccounts });
            this.grpDest.Controls.AddRange(new Control[] { this.rbScreen, this.rbPrinter });
            this.btnRun.Click += new EventHandler(this.btnRun_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmOutstandingTransactionsRpt
            // 
            this.ClientSize = new Size(294, 208);
            this.Controls.AddRange(new Control[] { this.grpType, this.grpAccount, this.grpDest, this.btnRun, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmOutstandingTransactionsRpt";
            this.Text = "Outstanding Transactions Report";
            this.FormClosed += new FormClosedEventHandler(this.frmOutstandingTransactionsRpt_FormClosed);
        }
    }
}
