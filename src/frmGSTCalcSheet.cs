/*
 * Fills the date range from the active account's current month. Run passes both dates as
 * dd/MM/yyyy text, "all" or the active account, the account id and the printer choice to
 * runCalcSheet. The report form is shown maximised only for screen output. Either way this dialog
 * closes, and closing resets the toolstrip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VALDERO.BusinessObjects;

namespace VALDERO
{
    /// <summary>
    /// Asks for the GST Calculation Sheet: the date range, this account or all, and screen or
    /// printer; then runs runCalcSheet.
    /// </summary>
    public class frmGSTCalcSheet : Form
    {
        public frmGSTCalcSheet()
        {
            InitializeComponent();
            Account account = new Account(AFIcontrol.Instance.ActiveAccountId);
            dtpFrom.Value = account.MonthStartDate;
            dtpTo.Value = account.MonthEndDate;
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            AFIcontrol control = AFIcontrol.Instance;
            frmDisplayCrystalReport report = new frmDisplayCrystalReport();
            // The account id goes through even when "all" replaces the account name.
            report.runCalcSheet(dtpFrom.Value.ToString("dd/MM/yyyy"), dtpTo.Value.ToString("dd/MM/yyyy"),
                                rbAllAccounts.Checked ? "all" : control.ActiveAccount, control.ActiveAccountId, rbPrinter.Checked);
            // With Printer chosen the report form is never shown; runCalcSheet receives the
            // printer flag instead.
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

        private void frmGSTCalcSheet_FormClosed(object sender, FormClosedEventArgs e)
        {
            AFIcontrol.Instance.ToolstripSet("active");
        }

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
            this.lblFrom = new Label { Text = "From", Location = new Point(12, 16), AutoSize = true };
            this.dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(50, 12), Size = new Size(95, 20) };
            this.lblTo = new Label { Text = "To", Location = new Point(160, 16), AutoSize = true };
            this.dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Location = new Point(187, 12), Size = new Size(95, 20) };
            this.grpAccount = new GroupBox { Text = "Account", Location = new Point(12, 41), Size = new Size(270, 45) };
            this.rbThisAccount = new RadioButton { Text = "This Account", Location = new Point(10, 18), AutoSize = true, Checked = true };
            this.rbAllAccounts = new RadioButton { Text = "All Accounts", Location = new Point(140, 18), AutoSize = true };
            this.grpDest = new GroupBox { Text = "Report Destination", Location = new Point(12, 92), Size = new Size(270, 45) };
            this.rbScreen = new RadioButton { Text = "Screen", Location = new Point(10, 18), AutoSize = true, Checked = true };
            this.rbPrinter = new RadioButton { Text = "Printer", Location = new Point(140, 18), AutoSize = true };
            this.btnRun = new Button { Text = "&Run", Location = new Point(126, 146), Size = new Size(72, 28) };
            this.btnClose = new Button { Text = "&Close", Location = new Point(210, 146), Size = new Size(72, 28) };
            this.grpAccount.Controls.AddRange(new Control[] { this.rbThisAccount, this.rbAllAccounts });
            this.grpDest.Controls.AddRange(new Control[] { this.rbScreen, this.rbPrinter });
            this.btnRun.Click += new EventHandler(this.btnRun_Click);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // frmGSTCalcSheet
            // 
            this.ClientSize = new Size(294, 186);
            this.Controls.AddRange(new Control[] { this.lblFrom, this.dtpFrom, this.lblTo, this.dtpTo, this.grpAccount, this.grpDest, this.btnRun, this.btnClose });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGSTCalcSheet";
            this.Text = "GST Calculation Sheet";
            this.FormClosed += new FormClosedEventHandler(this.frmGSTCalcSheet_FormClosed);
        }
    }
}
