/*
 * These tests seed a set of cashbook entries, open each report dialog, check its radio buttons and
 * invoke its private btnRun_Click by reflection. They then take the report source from the Crystal
 * viewer on the form that opens and compare the amounts it selects. Printer runs are checked by
 * reading the newest text file written under the reports folder. Run closes each viewer form it
 * reads.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    /// <summary>
    /// Each report dialog is run as the menu opens it; the rows are those the report shows after
    /// its SQL and selection formula.
    /// </summary>
    public class CashbookReportTests : CashbookTest
    {
        /// <summary>
        /// Seeds July receipts of 110 (flag Y, uncleared), 55 (Y, cleared) and 20 (T, uncleared), a
        /// July Rent payment of 44, and a June receipt of 30. The tests below assert against these
        /// amounts.
        /// </summary>
        public CashbookReportTests()
        {
            Post("JNR", Sales, 10, 110, "Y", false);
            Post("JNR", Sales, 12, 55, "Y", true);
            Post("JNR", Sales, 14, 20, "T", false);
            Post("JNP", Rent, 11, 44, "Y", false);
            Post("JNR", Sales, 1, 30, "N", false, 6);   // June, outside the July date range
        }

        /// <summary>
        /// Only a JNR entry gets RecAmt and only a JNP entry gets PayAmt. PayerPayee becomes type
        /// plus amount, e.g. "JNR110", which is the text the printed-file assertions search for.
        /// </summary>
        private void Post(string type, COA coa, int day, decimal amount, string flag, bool cleared, int month = 7)
        {
            new Transact
            {
                TransDate = new DateTime(2023, month, day), TransType = type, COAId = coa.COAId, COAType = coa.COAType,
                PayerPayee = type + amount, RefNo = "", RecAmt = type == "JNR" ? amount : 0, PayAmt = type == "JNP" ? amount : 0,
                BankedAmount = amount, GSTFlag = flag, Cleared = cleared, ParentEntry = "P",
            }.save();
        }

        /// <summary>Runs the dialog with the given radio buttons checked and returns the amounts shown.</summary>
        private decimal[] Run(Form dialog, string amountColumn, params string[] options)
        {
            foreach (string option in options)
            {
                Field<RadioButton>(dialog, option).Checked = true;
            }
            Call(dialog, "btnRun_Click", dialog, EventArgs.Empty);
            // Single throws unless exactly one viewer form is open, so each run must close its
            // viewer before the next Run starts.
            var report = Application.OpenForms.OfType<frmDisplayCrystalReport>().Single();
            object doc = Field<Control>(report, "crViewer").GetType().GetProperty("ReportSource").GetValue(Field<Control>(report, "crViewer"));
            // Reads the rows through a non-public SelectedRows method on the report source's
            // runtime type, giving what the report shows after its SQL and selection formula.
            var rows = (DataTable)doc.GetType().GetMethod("SelectedRows", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(doc, null);
            report.Close();
            // The amounts are sorted ascending so report row order does not matter; rows of 110,
            // 20 and 30 compare as 20, 30, 110.
            return rows.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r[amountColumn])).OrderBy(a => a).ToArray();
        }

        [Fact]
        public void OutstandingListsUnclearedEntries()
        {
            Assert.Equal(new[] { 20m, 30m, 110m }, Run(new frmOutstandingTransactionsRpt(), "BANKED_AMT", "rbAllAccounts"));
            Assert.Equal(new[] { 44m }, Run(new frmOutstandingTransactionsRpt(), "BANKED_AMT", "rbPayments"));
        }

        [Fact]
        public void TransactionsByCOAShowAndPrintTheMonthsReceiptsWithoutTaxOnlyLines()
        {
            // The 20 flagged T and the June 30 are absent, leaving only 55 and 110.
            Assert.Equal(new[] { 55m, 110m }, Run(new frmTransListRpt(), "BANKED_AMT"));

            var dialog = new frmTransListRpt();
            Field<RadioButton>(dialog, "rbPrinter").Checked = true;
            Call(dialog, "btnRun_Click", dialog, EventArgs.Empty);
            // Picks the newest rptByCOA-*.txt by write time, so files left by earlier runs are
            // ignored.
            string printed = new DirectoryInfo(Path.Combine(Application.StartupPath, "reports")).GetFiles("rptByCOA-*.txt")
                .OrderBy(f => f.LastWriteTime).Last().FullName;
            // Only the text before the first "[GSTReport]" marker is checked, so JNR20 may still
            // appear in the GST section.
            string main = File.ReadAllText(printed).Split(new[] { "[GSTReport]" }, StringSplitOptions.None)[0];
            Assert.Contains("JNR110", main);
            Assert.DoesNotContain("JNR20", main);
        }

        [Fact]
        public void StatementDialogRunsRecPayAndStatement()
        {
            Assert.Equal(new[] { 44m }, Run(new frmRecPayRpt(), "BANKED_AMT", "rbPayments", "rbAllAccounts"));
            // The statement reads PAY_AMT, so the three July receipts show 0 beside the 44 rent
            // payment.
            Assert.Equal(new[] { 0m, 0m, 0m, 44m }, Run(new frmRecPayRpt(), "PAY_AMT", "rbStatement", "rbAllAccounts"));
        }

        [Fact]
        public void OutstandingForAllAccountsListsEachAccountAndPrintsOnlyTheUnclearedOfTheType()
        {
            // A second account whose uncleared 77 receipt must appear in the all-accounts listing
            // but not in the printout.
            var savings = new Account
            {
                AccountName = "Savings", SystemStartDate = new DateTime(2023, 7, 1), MonthStartDate = new DateTime(2023, 7, 1),
                MonthEndDate = new DateTime(2023, 7, 31), YearStartDate = new DateTime(2023, 7, 1), YearEndDate = new DateTime(2024, 6, 30),
            };
            savings.Save();
            new Transact
            {
                AccountId = savings.AccountId, TransDate = new DateTime(2023, 7, 15), TransType = "JNR", COAId = Sales.COAId, COAType = Sales.COAType,
                PayerPayee = "JNR77", RefNo = "", RecAmt = 77, BankedAmount = 77, GSTFlag = "Y", ParentEntry = "P",
            }.save();

            Assert.Equal(new[] { 20m, 30m, 77m, 110m }, Run(new frmOutstandingTransactionsRpt(), "BANKED_AMT", "rbAllAccounts"));

            var dialog = new frmOutstandingTransactionsRpt();
            Field<RadioButton>(dialog, "rbPrinter").Checked = true;
            Call(dialog, "btnRun_Click", dialog, EventArgs.Empty);
            string printed = File.ReadAllText(new DirectoryInfo(Path.Combine(Application.StartupPath, "reports")).GetFiles("rptOutstanding-*.txt")
                .OrderBy(f => f.LastWriteTime).Last().FullName);
            // Of the seeded entries, only 110 is an uncleared receipt of the active account that
            // this assertion checks. The excluded 55 is cleared, 44 is a payment and 77 belongs to
            // the other account.
            Assert.Contains("JNR110", printed);
            Assert.DoesNotContain("JNR55", printed);
            Assert.DoesNotContain("JNP44", printed);
            Assert.DoesNotContain("JNR77", printed);
        }

        [Fact]
        public void StatementAndTransactionsListEachEntryOnceBesideAnotherGSTCostCentre()
        {
            // A second cost centre at rate 0; the expected results match the single-centre ones,
            // so no entry may be repeated once per cost centre.
            VALDEROLibrary.dataBase().executeQuery("INSERT INTO tblGSTCostCentre (GSTId, GST_RATE, GST_CODE, GST_DESC) VALUES (?, ?, ?, ?)", 2, 0, "FRE", "GST free");

            Assert.Equal(new[] { 55m, 110m }, Run(new frmTransListRpt(), "BANKED_AMT"));
            Assert.Equal(new[] { 0m, 0m, 0m, 44m }, Run(new frmRecPayRpt(), "PAY_AMT", "rbStatement"));
        }

        [Fact]
        public void ReportHeadingsQuoteAnApostropheInTheCompanyAndAccountNames()
        {
            // Both names hold an apostrophe, which the formulas must double inside their single
            // quotes.
            AFIcontrol.Instance.ActiveCompany = "O'Brien";
            VALDEROLibrary.dataBase().executeQuery("UPDATE tblAccount SET ACCOUNT_NAME = ? WHERE ACCOUNT_ID = ?", "Joe's", AccountId);

            var report = new frmDisplayCrystalReport();
            report.runCOA("JNR", "01/07/2023", "31/07/2023", "Joe's", AccountId, false);
            var formulas = ((ReportDocument)Field<Control>(report, "crViewer").GetType().GetProperty("ReportSource").GetValue(Field<Control>(report, "crViewer")))
                .DataDefinition.FormulaFields;
            Assert.Equal("'O''Brien'", formulas["CompanyName"].Text);
            Assert.Equal("'Joe''s'", formulas["AccountName"].Text);
            report.Close();
        }

        [Fact]
        public void CalculationSheetTakesTheMonthsEntries()
        {
            // The calculation sheet keeps the T-flagged 20 but still drops June's 30.
            Assert.Equal(new[] { 20m, 44m, 55m, 110m }, Run(new frmGSTCalcSheet(), "BANKED_AMT"));
        }
    }
}
