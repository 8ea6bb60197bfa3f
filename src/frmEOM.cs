/*
 * Shows the active account's current month, proposes the next month and year in editable boxes,
 * and on Process checks those dates and rolls the account's balances and period dates forward
 * before saving. The constructor loads the account once into myAccount, and processEOM changes and
 * saves that same object. btnProcess_Click turns a nonzero result into a VALDEROError message and
 * keeps the form open so the dates can be corrected. Closing through Process or Cancel resets the
 * toolstrip to "active".
 */
using System;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// End of month for the active account: closes the current month and opens the next one. The
    /// new period dates are proposed and may be changed before processing.
    /// </summary>
    public class frmEOM : Form
    {
        /// <summary>
        /// Loaded in the constructor; processEOM edits this instance in place and saves it.
        /// </summary>
        private Account myAccount;

        public frmEOM()
        {
            InitializeComponent();
            myAccount = new Account(AFIcontrol.Instance.ActiveAccountId);
            txtMonthStart.Text = myAccount.MonthStartDate.ToString("dd/MM/yyyy");
            txtMonthEnd.Text = myAccount.MonthEndDate.ToString("dd/MM/yyyy");
            // The next month starts the day after this one ends and runs to the end of its month.
            DateTime newStart = myAccount.MonthEndDate.AddDays(1);
            txtNewMonthStart.Text = newStart.ToString("dd/MM/yyyy");
            // Moves back to day 1 of the new month, adds a month, then steps back a day: a month
            // ending on the 15th gives 16th, then the 1st, then the 1st of the next month, then
            // the last day of the starting month.
            txtNewMonthEnd.Text = newStart.AddDays(1 - newStart.Day).AddMonths(1).AddDays(-1).ToString("dd/MM/yyyy");
            // Closing the month that ends the year opens the next year as well.
            if (myAccount.MonthEndDate >= myAccount.YearEndDate)
            {
                txtNewYearStart.Text = newStart.ToString("dd/MM/yyyy");
                // One year less a day: a new year starting on the 1st of a month ends on the last
                // day of the previous month a year later.
                txtNewYearEnd.Text = newStart.AddYears(1).AddDays(-1).ToString("dd/MM/yyyy");
            }
            else
            {
                txtNewYearStart.Text = myAccount.YearStartDate.ToString("dd/MM/yyyy");
                txtNewYearEnd.Text = myAccount.YearEndDate.ToString("dd/MM/yyyy");
            }
        }

        /// <summary>
        /// Rolls the account into the new period and returns 0, or returns the error number and
        /// leaves the account unchanged. The month opens with the closing month's balance and empty
        /// month totals; when the year start moves, the year does the same.
        /// </summary>
        private int processEOM()
        {
            // The array order matters, because indexes 0 to 3 are read back below as month start,
            // month end, year start and year end.
            string[] dates = { txtNewMonthStart.Text, txtNewMonthEnd.Text, txtNewYearStart.Text, txtNewYearEnd.Text };
            foreach (string date in dates)
            {
                // The first box that fails ValidDate stops the run with 1025, so getDate below
                // only sees accepted strings.
                if (!VALDEROLibrary.ValidDate(date)) return 1025;
            }
            DateTime monthStart = VALDEROLibrary.getDate(dates[0]);
            DateTime monthEnd = VALDEROLibrary.getDate(dates[1]);
            DateTime yearStart = VALDEROLibrary.getDate(dates[2]);
            DateTime yearEnd = VALDEROLibrary.getDate(dates[3]);

            // Validation runs before any field is changed, so an error return leaves myAccount as
            // loaded.
            int errorNo = myAccount.validatePeriodEOMDates(monthStart, monthEnd, yearStart, yearEnd);
            if (errorNo != 0) return errorNo;

            // This compares against the stored year start, so it must run before that start is
            // overwritten below, or the year totals would never reset.
            if (yearStart != myAccount.YearStartDate)
            {
                myAccount.YearOpeningBalance = myAccount.CurrBalanceYTD;
                myAccount.TotalReceivedYTD = 0;
                myAccount.TotalPaidYTD = 0;
            }
            myAccount.MonthOpeningBalance = myAccount.CurrBalanceMTD;
            myAccount.TotalReceivedMTD = 0;
            myAccount.TotalPaidMTD = 0;
            myAccount.MonthStartDate = monthStart;
            myAccount.MonthEndDate = monthEnd;
            myAccount.YearStartDate = yearStart;
            myAccount.YearEndDate = yearEnd;
            myAccount.Save();
            return 0;
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            int errorNo = processEOM();
            if (errorNo != 0)
            {
                VALDEROError error = new VALDEROError(errorNo);
                // The message is shown as number, colon, message.
                MessageBox.Show(error.errorNo + ": " + error.errorMessage, "End Of Month", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmEOM_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, after Process or Cancel alike.
            AFIcontrol.Instance.ToolstripSet("active");
        }

        private TextBox txtMonthStart;
        private TextBox txtMonthEnd;
        private TextBox txtNewMonthStart;
        private TextBox txtNewMonthEnd;
        private TextBox txtNewYearStart;
        private TextBox txtNewYearEnd;
        private Button btnProcess;
        private Button btnCancel;

        /// <summary>
        /// The loop lays the boxes out in pairs, two per row, with a label before each even index.
        /// For example, index 3 sits in row 1, column 1, at x 215 and y 42. The boxes take tab
        /// order 0 to 5, and the buttons take 6 and 7.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMonthStart = new TextBox();
            this.txtMonthEnd = new TextBox();
            this.txtNewMonthStart = new TextBox();
            this.txtNewMonthEnd = new TextBox();
            this.txtNewYearStart = new TextBox();
            this.txtNewYearEnd = new TextBox();
            this.btnProcess = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // Rows of a label and two date boxes: current month, new month, new year.
            string[] captions = { "Current Month", "New Month", "New Year" };
            TextBox[] boxes = { txtMonthStart, txtMonthEnd, txtNewMonthStart, txtNewMonthEnd, txtNewYearStart, txtNewYearEnd };
            for (int i = 0; i < boxes.Length; i++)
            {
                if (i % 2 == 0)
                {
                    this.Controls.Add(new Label { Text = captions[i / 2], Location = new System.Drawing.Point(12, 15 + 30 * (i / 2)), Size = new System.Drawing.Size(90, 20) });
                }
                boxes[i].Location = new System.Drawing.Point(105 + 110 * (i % 2), 12 + 30 * (i / 2));
                boxes[i].Size = new System.Drawing.Size(100, 20);
                boxes[i].TabIndex = i;
                this.Controls.Add(boxes[i]);
            }
            this.txtMonthStart.ReadOnly = true;
            this.txtMonthEnd.ReadOnly = true;
            // 
            // btnProcess
            // 
            this.btnProcess.Location = new System.Drawing.Point(105, 105);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(72, 28);
            this.btnProcess.TabIndex = 6;
            this.btnProcess.Text = "&Process";
            this.btnProcess.Click += new EventHandler(this.btnProcess_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(215, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 28);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // frmEOM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(330, 145);
            this.Controls.Add(this.btnProcess);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmEOM";
            this.Text = "End Of Month";
            this.FormClosed += new FormClosedEventHandler(this.frmEOM_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
