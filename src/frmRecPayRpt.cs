/*
 * Runs a date-ranged report on a new report form. The Statement choice calls runStatement with a
 * fixed title; otherwise runRecPay gets JNR for receipts or JNP for payments. Both get the dates
 * as dd/MM/yyyy text, the literal "all" or the active account, the active account id and the
 * printer flag. The constructor presets the range to the active account's month start and end.
 * Screen output is shown maximised, then the dialog closes and the toolstrip is set back to
 * "active".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALDERO.BusinessObjects;

namespace VALDERO
{
    /// <summary>
    /// Asks for the Statement report: receipts or payments by transaction date (runRecPay), or the
    /// statement of both (runStatement); the date range, this account or all, and screen or printer.
    /// </summary>
    public class frmRecPayRpt : Form
    {
        public frmRecPayRpt()
        {
            InitializeComponent();
            // The Account is built from the active account id only to seed the two pickers; the
            // user may still change either date before running.
            Account account = new Account(AFIcontrol.Instance.ActiveAccountId);
            dtpFrom.Value = account.MonthStartDate;
            dtpTo.Value = account.MonthEndDate;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            AFIcontrol control = AFIcontrol.Instance;
            frmDisplayCrystalReport report = new frmDisplayCrystalReport();
            string account = rbAllAccounts.Checked ? "all" : control.ActiveAccount;
            if (rbStatement.Checked)
            {
                // Day, month and year are sent in that order, with two-digit day and month and a
                // four-digit year, whatever order the pickers display.
                report.runStatement(dtpFrom.Value.ToString("dd/MM/yyyy"), dtpTo.Value.ToString("dd/MM/yyyy"), "Statement of Receipts and Payments",
                                    account, control.ActiveAccountId, rbPrinter.Checked);
            }
            else
            {
                report.runRecPay(rbReceipts.Checked ? "JNR" : "JNP", dtpFrom.Value.ToString("dd/MM/yyyy"), dtpTo.Value.ToString("dd/MM/yyyy"),
                                 account, control.ActiveAccountId, rbPrinter.Checked);
            }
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

        private void frmRecPayRpt_FormClosed(object sender, FormClosedEventArgs e)
        {
            AFIcontrol.Instance.ToolstripSet("active");
        }

        private GroupBox grpType;
        private RadioButton rbReceipts;
        private RadioButton rbPayments;
        private RadioButton rbStatement;
        private Label lblFrom;
        private DateTimePicker dtpFrom;
        private Label lblTo;
        private DateTimePicker dtpTo;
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
            this.grpType = new GroupBox { Text = "Report", Location = new Point(12, 12), Size = new Size(270, 45) };
            this.rbReceipts = new RadioButton { Text = "Receipts", Location = new Point(10, 18), Size = new Size(80, 20), Checked = true };
            this.rbPayments = new RadioButton { Text = "Payments", Location = new Point(95, 18), Size = new Size(80, 20) };
            this.rbStatement = new RadioButton { Text = "Statement", Location = new Point(180, 18), Size = new Size(80, 20) };
            this.lblFrom = new Label { Text = "From", Location = new Point(12, 70), AutoSize = true };
            this.dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(50, 66), Size = new Size(95, 20) };
            this.lblTo = new Label { Text = "To", Location = new Point(160, 70), AutoSize = true };
            this.dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(187, 66), Size = new Size(95, 20) };
            this.grpAccount = new GroupBox { Text = "Account", Location = new Point(12, 95), Size = new Size(270, 45) };
            this.rbThisAccount = new RadioButton { Text = "This Account", Location = new Point(10, 18), AutoSize = true, Checked = true };
            this.rbAllAccounts = new RadioButton { Text = "All Accounts", Location = new Point(140, 18), AutoSize = true };
            this.grpDest = new GroupBox { Text = "Report Destination", Location = new Point(12, 146), Size = new Size(270, 45) };
            this.rbScreen = new RadioButton { Text = "Screen", Location = new Point(10, 18), AutoSize = true, Checked = true };
            this.rbPrinter = new RadioButton { Text = "Printer", Location = new Point(140, 18), AutoSize = true };
            this.btnRun = new Button { Text = "&Run", Location = new Point(126, 200), Size = new Size(72, 28) };
            this.btnClose = new Button { Text = "&Close", Location = new Point(210, 200), Size = new Size(72, 28) };
            this.grpType.Controls.AddRange(new Control[] { this.rbReceipts, this.rbPayments, this.rbStatement });
            this.grpAccount.Controls.AddRange(new Control[] { this.rbThisAccount, this.rbAllAccounts });
            this.grpDest.Controls.AddRange(new Control[] { this.rbScreen, this.rbPrinter });
            this.btnRun.Click += new EventHandler(this.btnRun_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmRecPayRpt
            // 
            this.ClientSize = new Size(294, 240);
            this.Controls.AddRange(new Control[] { this.grpType, this.lblFrom, this.dtpFrom, this.lblTo, this.dtpTo, this.grpAccount, this.grpDest, this.btnRun, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmRecPayRpt";
            this.Text = "Statement Report";
            this.FormClosed += new FormClosedEventHandler(this.frmRecPayRpt_FormClosed);
        }
    }
}
