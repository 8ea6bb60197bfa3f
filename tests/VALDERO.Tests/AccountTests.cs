/*
 * Tests the bank account screens and the Account class by driving frmAccountMaintenance and
 * frmAccountSel as a user would, then reading back what was stored. The constructor fixes the
 * culture to en-AU, so day-first dates such as 31/07/2024 parse, and saves a company and makes it
 * the default so that new accounts belong to it. Type, Field, Call and Click reach the forms'
 * private boxes, controls, validation method and click handlers by name through reflection. A
 * renamed member therefore fails a test with a NullReferenceException rather than at compile time.
 * NewAccountScreen fills every required box, and each test then changes one thing and checks the
 * stored result or the error code.
 */
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    /// <summary>
    /// The bank account screens: frmAccountMaintenance, opened from frmAccountSel, creates an
    /// account for the active company with its period dates and opening balance, changes it, sets
    /// it as the default, and reports VALDEROError's code for each empty or wrong field.
    /// </summary>
    public class AccountTests : DatabaseTest
    {
        private readonly Company company;

        public AccountTests()
        {
            // This is set before any date is typed or converted, because the screens and
            // Convert.ToDateTime in these tests read text under it. Under en-AU, 31/07/2024 is 31
            // July; under a month-first culture it would not parse.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-AU");
            company = new Company();
            // SaveCompany gives null when it saves, so any returned value fails the test before an
            // account is made.
            Assert.Null(frmCompanySel.SaveCompany(company, "Acme Pty Ltd", "", "", "", "", "", "", frmCompanySel.DEFAULTINVOICE));
            // The default company is the one the account screens save to; the first test checks
            // the saved account's CompanyId against it.
            frmCompanySel.SetDefault(company);
        }

        private static void Type(Form form, string box, string text)
        {
            ((TextBox)Field(form, box)).Text = text;
        }

        /// <summary>
        /// GetField with these flags finds only private and internal instance fields declared on
        /// the form's own type; any other name gives null, and then GetValue throws.
        /// </summary>
        private static object Field(Form form, string name)
        {
            return form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static object Call(Form form, string method, params object[] args)
        {
            return form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// Handlers are invoked directly rather than raised by a control, so the sender passed is
        /// null.
        /// </summary>
        private static void Click(Form form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>Fills a new account's screen as a user does, up to Save.</summary>
        private static frmAccountMaintenance NewAccountScreen()
        {
            var form = new frmAccountMaintenance();
            Type(form, "txtAccountName", "Cheque Account");
            Type(form, "txtBankBSB", "086-000");
            Type(form, "txtBankName", "National Bank");
            Type(form, "txtAccountNo", "123456");
            Type(form, "txtBankAddress1", "1 High St");
            Type(form, "txtNewCommDate", "01/07/2024");
            Type(form, "txtNewCommBalance", "1500.00");
            // Apply is clicked after the commencement date and balance are typed and before the
            // closing dates. The saved account then has a month and year start of 1 July 2024 and
            // opening balances of 1500, as the first test checks.
            Click(form, "btnApply_Click");
            Type(form, "txtMonthClosingDate", "31/07/2024");
            Type(form, "txtYearClosingDate", "30/06/2025");
            return form;
        }

        [Fact]
        public void CreatesAnAccountForTheActiveCompanyAndSetsItAsDefault()
        {
            using (frmAccountMaintenance form = NewAccountScreen())
            {
                Assert.True(((Button)Field(form, "btnSave")).Enabled);
                ((CheckBox)Field(form, "chkDefaultAccount")).Checked = true;
                // 0 means every field passed; any other value is a VALDEROError code, as the
                // theory below shows.
                Assert.Equal(0, Call(form, "validateInputFields"));
                Click(form, "btnSave_Click");
            }

            // Exactly one account row must exist after the save, so the sole ACCOUNT_ID is that
            // account's.
            DataTable rows = VALDEROLibrary.dataBase().VALDERODataTable("SELECT ACCOUNT_ID FROM tblAccount");
            Assert.Equal(1, rows.Rows.Count);
            var account = new Account(Convert.ToInt64(rows.Rows[0]["ACCOUNT_ID"]));
            Assert.Equal(company.CompanyId, account.CompanyId);
            Assert.Equal("Cheque Account", account.AccountName);
            Assert.Equal(new DateTime(2024, 7, 1), account.SystemStartDate);
            Assert.Equal(new DateTime(2024, 7, 1), account.MonthStartDate);
            Assert.Equal(new DateTime(2024, 7, 31), account.MonthEndDate);
            Assert.Equal(new DateTime(2024, 7, 1), account.YearStartDate);
            Assert.Equal(new DateTime(2025, 6, 30), account.YearEndDate);
            Assert.Equal(1500m, account.SystemOpenBalance);
            Assert.Equal(1500m, account.MonthOpeningBalance);
            Assert.Equal(1500m, account.YearOpeningBalance);

            // Ticking the default box is checked in three places: the company's DefAccount reread
            // by id, and AFIcontrol's active account id and name.
            Assert.Equal(account.AccountId, new Company(company.CompanyId).DefAccount);
            AFIcontrol control = AFIcontrol.Instance;
            Assert.Equal(account.AccountId, control.ActiveAccountId);
            Assert.Equal("Cheque Account", control.ActiveAccount);
        }

        [Fact]
        public void ChangesAnAccount()
        {
            using (frmAccountMaintenance form = NewAccountScreen())
            {
                Click(form, "btnSave_Click");
            }
            // The first save's id is read back so that the second screen can open on that account.
            long accountId = Convert.ToInt64(VALDEROLibrary.dataBase().VALDERODataTable("SELECT ACCOUNT_ID FROM tblAccount").Rows[0][0]);

            // The constructor taking an id loads an existing account, as the name already in the
            // box shows.
            using (var form = new frmAccountMaintenance(accountId))
            {
                Assert.Equal("Cheque Account", ((TextBox)Field(form, "txtAccountName")).Text);
                Type(form, "txtAccountName", "Business Cheque");
                Type(form, "txtMonthClosingDate", "15/08/2024");
                Assert.Equal(0, Call(form, "validateInputFields"));
                Click(form, "btnSave_Click");
            }

            var account = new Account(accountId);
            Assert.Equal("Business Cheque", account.AccountName);
            // 15/08/2024 read day-first gives 15 August. The unchanged year opening balance and a
            // count of one account show that the save updated the row rather than adding another.
            Assert.Equal(new DateTime(2024, 8, 15), account.MonthEndDate);
            Assert.Equal(1500m, account.YearOpeningBalance);
            Assert.Equal(1, Account.noOfAccounts());
        }

        /// <summary>
        /// Each case starts from a fully valid screen and empties or spoils one box, so the code
        /// returned belongs to that box. 31/13/2024 has no month 13 and "next June" is no date, and
        /// both give 1025.
        /// </summary>
        [Theory]
        [InlineData("txtAccountName", "", 1001)]
        [InlineData("txtBankBSB", "", 1002)]
        [InlineData("txtBankName", "", 1003)]
        [InlineData("txtAccountNo", "", 1005)]
        [InlineData("txtMonthClosingDate", "", 1008)]
        [InlineData("txtYearClosingDate", "", 1010)]
        [InlineData("txtMonthClosingDate", "31/13/2024", 1025)]
        [InlineData("txtYearClosingDate", "next June", 1025)]
        public void ScreenReportsEachEmptyOrBadField(string box, string text, int errorNo)
        {
            using (frmAccountMaintenance form = NewAccountScreen())
            {
                Type(form, box, text);
                Assert.Equal(errorNo, Call(form, "validateInputFields"));
                // Each code has its VALDEROError message.
                Assert.False(string.IsNullOrEmpty(new VALDEROError(errorNo).errorMessage));
            }
        }

        /// <summary>
        /// With the system and month start on 1 July 2024, the first case is valid (0), and each
        /// other case makes one date wrong. A month end on the month start gives 1017. A year end
        /// before the month end gives 1018. A month end equal to the year end gives 1021. A year
        /// start after the system start gives 1022, and one before it gives 1023.
        /// </summary>
        [Theory]
        [InlineData("31/07/2024", "30/06/2025", "01/07/2024", 0)]
        [InlineData("01/07/2024", "30/06/2025", "01/07/2024", 1017)]
        [InlineData("31/07/2024", "01/07/2024", "01/07/2024", 1018)]
        [InlineData("30/06/2025", "30/06/2025", "01/07/2024", 1021)]
        [InlineData("31/07/2024", "30/06/2025", "01/08/2024", 1022)]
        [InlineData("31/07/2024", "30/06/2025", "01/06/2024", 1023)]
        public void AccountRefusesWrongPeriodDates(string monthEnd, string yearEnd, string yearStart, int errorNo)
        {
            var account = new Account();
            account.AccountName = "Cheque Account";
            account.BSB = "086-000";
            account.BankName = "National Bank";
            account.AccountNo = "123456";
            account.SystemStartDate = account.MonthStartDate = new DateTime(2024, 7, 1);
            account.MonthEndDate = Convert.ToDateTime(monthEnd);
            account.YearStartDate = Convert.ToDateTime(yearStart);
            account.YearEndDate = Convert.ToDateTime(yearEnd);
            Assert.Equal(errorNo, account.ValidateAccount());
        }

        [Fact]
        public void AccountListOpensOnTheActiveCompanysAccounts()
        {
            using (frmAccountMaintenance form = NewAccountScreen())
            {
                Click(form, "btnSave_Click");
            }
            // Opened without arguments, the list must show only the account saved for the company
            // made default in the constructor, with its name in the first column.
            using (var list = new frmAccountSel())
            {
                var grid = (DataGridView)Field(list, "dgAccount");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Cheque Account", grid.Rows[0].Cells[0].Value.ToString());
            }
        }

        /// <summary>
        /// New on the account list disposes the account screen once it has closed; left to the
        /// finalizer, Mono lays out the list from that thread and the program ends.
        /// </summary>
        [Fact]
        public void NewOnTheAccountListDisposesTheAccountScreenOnceItCloses()
        {
            // The click on New does not return until the account screen closes, so the screen is
            // closed from Application.Idle, which runs while the click waits. The test then checks
            // that the screen was disposed once it closed.
            using (var list = new frmAccountSel())
            {
                list.Show();
                frmAccountMaintenance screen = null;
                EventHandler closeScreen = (sender, args) =>
                {
                    frmAccountMaintenance open = Application.OpenForms.OfType<frmAccountMaintenance>().LastOrDefault();
                    // Idle is raised again and again; the screen already closed is skipped, so
                    // Close is not called on it a second time.
                    if (open == null || open == screen) return;
                    screen = open;
                    open.Close();
                };
                Application.Idle += closeScreen;
                Click(list, "btnNew_Click");
                // The handler is removed at once so that it cannot close screens opened later.
                Application.Idle -= closeScreen;
                Assert.NotNull(screen);
                Assert.True(screen.IsDisposed);
            }
        }

        [Fact]
        public void RecalculatedTotalsLeaveOutTransactionsAfterTheMonthAndYearEnd()
        {
            var account = new Account { AccountName = "Cheque", SystemStartDate = new DateTime(2024, 7, 1), MonthStartDate = new DateTime(2024, 7, 1), MonthEndDate = new DateTime(2024, 7, 31), YearStartDate = new DateTime(2024, 7, 1), YearEndDate = new DateTime(2025, 6, 30) };
            account.Save();
            // Received 100 and paid 30 in the month, 40 and 20 later in the year, 7 and 9 after it.
            foreach (object[] row in new[] { new object[] { "20240710", "JNR", 100 }, new object[] { "20240715", "JNP", 30 }, new object[] { "20240820", "JNR", 40 },
                                             new object[] { "20240805", "JNP", 20 }, new object[] { "20250705", "JNR", 7 }, new object[] { "20250706", "JNP", 9 } })
            {
                // TRANS_ID is the yyyyMMdd date followed by 100000, so each of the six rows has
                // its own id. TRANS_DATE is stored in the same yyyyMMdd form.
                VALDEROLibrary.dataBase().executeQuery("INSERT INTO tblTransact (TRANS_ID, COMPANY_ID, TRANS_DATE, ACCOUNT_ID, TRANS_TYPE, BANKED_AMT) VALUES (?, ?, ?, ?, ?, ?)",
                    row[0] + "100000", company.CompanyId, row[0], account.AccountId, row[1], row[2]);
            }

            account.calcBalanceTotals();

            // Month-to-date counts only July 2024: 100 received and 30 paid. Year-to-date adds
            // August's 40 and 20, giving 140 and 50. The 7 and 9 dated July 2025 fall after the 30
            // June 2025 year end, so they count in neither total.
            Assert.Equal(new[] { 100m, 30m }, new[] { account.TotalReceivedMTD, account.TotalPaidMTD });
            Assert.Equal(new[] { 140m, 50m }, new[] { account.TotalReceivedYTD, account.TotalPaidYTD });
        }
    }
}
