using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    /// <summary>
    /// A company with a cheque account for July 2023 (year to 30/06/2024, opening balance 1000),
    /// an income COA 100 and an expense COA 200, both GST "Y" at the shipped 10% rate.
    /// </summary>
    public abstract class CashbookTest : DatabaseTest
    {
        protected readonly long AccountId;
        internal readonly COA Sales;
        internal readonly COA Rent;

        protected CashbookTest()
        {
            AFIcontrol control = AFIcontrol.Instance;
            var company = new Company { CompanyName = "Acme" };
            company.Save();
            control.ActiveCompanyId = company.CompanyId;
            control.ActiveCompany = "Acme";
            var account = new Account
            {
                AccountName = "Cheque", BSB = "062-000", BankName = "Bank", AccountNo = "1234",
                SystemStartDate = new DateTime(2023, 7, 1), SystemOpenBalance = 1000,
                MonthStartDate = new DateTime(2023, 7, 1), MonthEndDate = new DateTime(2023, 7, 31),
                YearStartDate = new DateTime(2023, 7, 1), YearEndDate = new DateTime(2024, 6, 30),
                MonthOpeningBalance = 1000, YearOpeningBalance = 1000,
            };
            account.Save();
            AccountId = account.AccountId;
            control.ActiveAccountId = AccountId;
            control.ActiveAccount = "Cheque";
            Sales = new COA { COAName = "100", COAType = "I", COADesc = "Sales", COAGST = "Y" };
            Sales.save();
            Rent = new COA { COAName = "200", COAType = "E", COADesc = "Rent", COAGST = "Y" };
            Rent.save();
        }

        internal Account Reload() => new Account(AccountId);

        protected static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        protected static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);

        protected static DataTable Rows(string sql) => VALDEROLibrary.dataBase().VALDERODataTable(sql);

        /// <summary>
        /// Runs the action, pressing the given buttons in turn on the message boxes it shows (the
        /// last one for any further box); returns how many it showed.
        /// </summary>
        protected static int Answering(Action action, params string[] buttons)
        {
            int shown = 0;
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!open.GetType().Name.Contains("MessageBox")) continue;
                    string button = buttons[Math.Min(shown, buttons.Length - 1)];
                    shown++;
                    Button answer = open.Controls.OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == button);
                    if (answer != null) answer.PerformClick(); else open.Close();
                    break;
                }
            };
            timer.Start();
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }
    }

    public class CashbookTests : CashbookTest
    {
        /// <summary>Fills the grid's last row as typed and clicks the navigator's Save.</summary>
        private static void Enter(frmRecon form, string payee, string coa, decimal amount)
        {
            var grid = Field<DataGridView>(form, "dgTransaction");
            DataGridViewRow row = grid.Rows[grid.RowCount - 1];
            grid.EditingControl.Text = "15/07/2023";   // SetDataGrid leaves the last row's date in edit
            row.Cells[3].Value = payee;
            row.Cells[5].Value = new COA(coa, coa == "100" ? "I" : "E", AFIcontrol.Instance.ActiveCompanyId).COAId;
            row.Cells[6].Value = coa;
            row.Cells[8].Value = amount;
            row.Cells[9].Value = "1";
            row.Cells[12].Value = "Y";
            row.Cells[13].Value = "Y";
            grid.CurrentCell = row.Cells[3];
            Call(form, "saveToolStripButton_Click", form, EventArgs.Empty);
            Paint();
        }

        /// <summary>Lets the grid paint: the GST flag combo is filled as rows are displayed.</summary>
        private static void Paint()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A receipt and a payment entered on their cashbook tabs move the month and year totals
        /// and the outstanding amounts, and store the GST worked out from the flag; changing the
        /// payment moves the totals by the difference.
        /// </summary>
        [Fact]
        public void ReceiptAndPaymentMoveBalancesAndGST()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            Enter(form, "Smith", "100", 110);
            System.Threading.Thread.Sleep(1000);   // an entry's TRANS_ID is the second it was made
            Field<TabControl>(form, "tabCashBook").SelectedIndex = 1;
            Enter(form, "Landlord", "200", 55);

            Account account = Reload();
            Assert.Equal(110, account.TotalReceivedMTD);
            Assert.Equal(55, account.TotalPaidYTD);
            Assert.Equal(110, account.OutstandingReceivedAmount);
            Assert.Equal(55, account.OutstandingPaidAmount);
            Assert.Equal(1055, account.CurrBalanceYTD);
            DataTable rows = Rows("SELECT TRANS_TYPE, NET_AMT, GST_AMT, BANKED_AMT FROM tblTransact ORDER BY TRANS_TYPE");
            Assert.Equal(new object[] { "JNP", 50.0, 5.0, 55.0 }, rows.Rows[0].ItemArray);
            Assert.Equal(new object[] { "JNR", 100.0, 10.0, 110.0 }, rows.Rows[1].ItemArray);

            var grid = Field<DataGridView>(form, "dgTransaction");
            grid.CurrentCell = grid.Rows[0].Cells[3];
            grid.Rows[0].Cells[8].Value = 66m;
            Call(form, "saveToolStripButton_Click", form, EventArgs.Empty);
            Assert.Equal(66, Reload().TotalPaidMTD);
            Assert.Equal(6.0, Rows("SELECT GST_AMT FROM tblTransact WHERE TRANS_TYPE = 'JNP'").Rows[0][0]);
            form.Dispose();
        }

        private Transact NewReceipt(decimal amount) => new Transact
        {
            TransDate = new DateTime(2023, 7, 15), TransType = "JNR", COAId = Sales.COAId, COAType = "I",
            RecAmt = amount, BankedAmount = amount, NetAmount = amount, GSTFlag = "N", ParentEntry = "P",
        };

        /// <summary>
        /// A new entry keeps its own id although another company's entry has a later one, and
        /// saving it again changes its row and moves the balances by the difference only.
        /// </summary>
        [Fact]
        public void NewEntrySavedTwiceIsStoredOnceUnderItsOwnId()
        {
            VALDEROLibrary.dataBase().executeQuery(
                "INSERT INTO tblTransact (TRANS_ID, COMPANY_ID, ACCOUNT_ID, TRANS_DATE, PAYER_PAYEE, REC_AMT, PARENT_ENTRY) VALUES (?, ?, ?, ?, ?, ?, ?)",
                "20991231235959", 99, 99, "20991231", "Other", 7, "P");
            Transact entry = NewReceipt(110);
            entry.PayerPayee = "Smith";
            entry.save();
            Assert.Equal(Rows("SELECT TRANS_ID FROM tblTransact WHERE COMPANY_ID <> 99").Rows[0][0],
                         VALDEROLibrary.stringTransactid(entry.TransID));

            entry.RecAmt = 120;
            entry.save();
            Assert.Equal(120.0, Rows("SELECT REC_AMT FROM tblTransact WHERE COMPANY_ID <> 99").Rows[0][0]);
            Assert.Equal(1, Rows("SELECT * FROM tblTransact WHERE COMPANY_ID <> 99").Rows.Count);
            Assert.Equal(120, Reload().TotalReceivedMTD);
            Assert.Equal(7.0, Rows("SELECT REC_AMT FROM tblTransact WHERE COMPANY_ID = 99").Rows[0][0]);
        }

        /// <summary>A new entry with no payer/payee set is stored with an empty one.</summary>
        [Fact]
        public void NewEntryWithoutPayerIsStored()
        {
            NewReceipt(50).save();
            Assert.Equal("", Rows("SELECT PAYER_PAYEE FROM tblTransact").Rows[0][0]);
            Assert.Equal(50, Reload().TotalReceivedMTD);
        }

        /// <summary>
        /// Under a culture that writes a decimal comma, a dissection line's cents are stored as
        /// they are.
        /// </summary>
        [Fact]
        public void DissectionLineWithCentsSavesUnderADecimalCommaCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                var line = new Transact(new DateTime(2023, 7, 15, 10, 0, 0), 1)
                {
                    TransDate = new DateTime(2023, 7, 15), TransType = "JNR", COAId = Sales.COAId, COAType = "I",
                    PayerPayee = "Smith", RecAmt = 30, BankedAmount = 30, NetAmount = 27.27m, GSTAmount = 2.73m,
                    GSTFlag = "Y", ParentEntry = "P",
                };
                line.saveDissection();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(new object[] { 30.0, 27.27, 2.73 }, Rows("SELECT REC_AMT, NET_AMT, GST_AMT FROM tblTransact").Rows[0].ItemArray);
        }

        /// <summary>A deleted entry, as the grid's Delete removes it, comes off the balances.</summary>
        [Fact]
        public void DeletedEntryComesOffTheBalances()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            Enter(form, "Smith", "100", 110);
            string transId = Field<DataGridView>(form, "dgTransaction").Rows[0].Cells[0].Value.ToString();

            new Transact(VALDEROLibrary.dateTransactionId(transId)).delete();

            Assert.Equal(0, Reload().TotalReceivedMTD);
            Assert.Equal(0, Reload().OutstandingReceivedAmount);
            Assert.Equal(0, Rows("SELECT * FROM tblTransact").Rows.Count);
            form.Dispose();
        }

        /// <summary>
        /// A COA name typed into a new row fills in its description when the user moves on along
        /// the row, although Mono raises RowEnter for every cell move within the row.
        /// </summary>
        [Fact]
        public void TypedCOAFillsDescriptionOnMovingAlongTheRow()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            var grid = Field<DataGridView>(form, "dgTransaction");
            DataGridViewRow row = grid.Rows[grid.RowCount - 1];
            grid.EditingControl.Text = "15/07/2023";
            grid.CurrentCell = row.Cells[6];
            row.Cells[6].Value = "100";
            grid.CurrentCell = row.Cells[8];
            Assert.Equal("Sales", row.Cells[7].Value);
            Assert.Equal("Y", row.Cells[12].Value);
            form.Dispose();
        }

        /// <summary>
        /// Tabbing through the Flag column keeps a COA's N flag, although Mono's combo opens on its
        /// first item; choosing another flag in the combo still changes it.
        /// </summary>
        [Fact]
        public void FlagColumnKeepsTheFlagUnlessAnotherIsChosen()
        {
            new COA { COAName = "110", COAType = "I", COADesc = "Interest", COAGST = "N" }.save();
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            var grid = Field<DataGridView>(form, "dgTransaction");
            DataGridViewRow row = grid.Rows[grid.RowCount - 1];
            grid.EditingControl.Text = "15/07/2023";
            grid.CurrentCell = row.Cells[6];
            row.Cells[6].Value = "110";
            grid.CurrentCell = row.Cells[8];
            grid.EditingControl.Text = "10";
            grid.CurrentCell = row.Cells[13];   // the cashbook begins the edit on entering a cell
            grid.CurrentCell = row.Cells[14];
            Assert.Equal("N", row.Cells[12].Value);
            Assert.Equal(0m, Convert.ToDecimal(row.Cells[15].Value));

            grid.CurrentCell = row.Cells[13];
            ((ComboBox)grid.EditingControl).SelectedItem = "Y";
            grid.CurrentCell = row.Cells[14];
            Assert.Equal("Y", row.Cells[12].Value);
            Assert.Equal(0.91m, Convert.ToDecimal(row.Cells[15].Value));
            form.Dispose();
        }

        /// <summary>
        /// The repaint after a refused entry formats a Banked cell that holds no value, and the
        /// Dissect button reads a stored row's date that Mono committed back as its display text.
        /// </summary>
        [Fact]
        public void EmptyBankedCellFormatsAndDissectReadsACommittedDisplayDate()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            var grid = Field<DataGridView>(form, "dgTransaction");
            var e = new DataGridViewCellFormattingEventArgs(10, 0, null, typeof(string), new DataGridViewCellStyle());
            Call(form, "dgTransaction_CellFormatting", grid, e);
            Assert.Equal(string.Empty, e.Value);

            Enter(form, "Smith", "100", 110);
            grid.CurrentCell = grid.Rows[0].Cells[2];
            grid.BeginEdit(true);
            grid.EditingControl.Text = "15/07/2023";
            EventHandler closeDissection = (sender, args) => Application.OpenForms.OfType<frmDissection>().LastOrDefault()?.Close();
            Application.Idle += closeDissection;
            Call(form, "btnDissect_Click", form, EventArgs.Empty);
            Application.Idle -= closeDissection;
            form.Dispose();
        }

        /// <summary>
        /// Find on the Receipts tab moves to the row whose date holds the text, although Mono has
        /// committed that row's date back as its display text, and leaves the current cell when
        /// nothing matches.
        /// </summary>
        [Fact]
        public void FindMovesToTheDateARowShowsAfterMonoCommittedItsDisplayText()
        {
            foreach (string day in new[] { "14", "15", "16" })
                VALDEROLibrary.dataBase().executeQuery(
                    "INSERT INTO tblTransact (TRANS_ID, COMPANY_ID, ACCOUNT_ID, TRANS_DATE, TRANS_TYPE, COA_ID, PAYER_PAYEE, REC_AMT, PARENT_ENTRY) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?)",
                    "202307" + day + "100000", AFIcontrol.Instance.ActiveCompanyId, AccountId, "202307" + day, "JNR", Sales.COAId, "Smith", 10, "P");
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            var grid = Field<DataGridView>(form, "dgTransaction");
            grid.CurrentCell = grid.Rows[0].Cells[3];
            grid.Rows[2].Cells[2].Value = "16/07/2023";
            Field<TextBox>(form, "txtFindString").Text = "16/07/2023";
            Field<Button>(form, "btnFind").PerformClick();
            Assert.Equal(2, grid.CurrentCell.RowIndex);

            grid.CurrentCell = grid.Rows[0].Cells[3];
            Field<TextBox>(form, "txtFindString").Text = "zz";
            Field<Button>(form, "btnFind").PerformClick();
            Assert.Equal(0, grid.CurrentCell.RowIndex);
            form.Dispose();
        }

        /// <summary>Types a receipt into the grid's last row, leaving it unsaved.</summary>
        private static DataGridViewRow Type(frmRecon form, string payee, decimal amount)
        {
            var grid = Field<DataGridView>(form, "dgTransaction");
            DataGridViewRow row = grid.Rows[grid.RowCount - 1];
            grid.EditingControl.Text = "15/07/2023";
            row.Cells[3].Value = payee;
            row.Cells[5].Value = new COA("100", "I", AFIcontrol.Instance.ActiveCompanyId).COAId;
            row.Cells[6].Value = "100";
            row.Cells[8].Value = amount;
            row.Cells[12].Value = "Y";
            row.Cells[13].Value = "Y";
            grid.CurrentCell = row.Cells[3];
            return row;
        }

        /// <summary>
        /// The window regaining focus, as when a dialog or message box closes, keeps a typed row
        /// that is not saved yet and the Auto toggle the user turned on.
        /// </summary>
        [Fact]
        public void RegainingFocusKeepsTheTypedRowAndTheAutoToggle()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            Type(form, "Smith", 110);
            Field<Button>(form, "btnAuto").PerformClick();

            Call(form, "frmRecon_Activated", form, EventArgs.Empty);

            var grid = Field<DataGridView>(form, "dgTransaction");
            Assert.Equal("Smith", grid.Rows[grid.RowCount - 1].Cells[3].Value);
            Assert.True(Field<bool>(form, "AutoNumber"));
            form.Dispose();
        }

        /// <summary>
        /// Down on the last typed row asks each question once and stores the row as answered,
        /// instead of asking twice and dropping the row when the second answer differs.
        /// </summary>
        [Fact]
        public void DownOnTheLastRowAsksOnceAndStoresTheRow()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            Type(form, "Smith", 0);
            var grid = Field<DataGridView>(form, "dgTransaction");

            int shown = Answering(() => Call(form, "dgTransaction_KeyDown", grid, new KeyEventArgs(Keys.Down)), "OK", "Cancel");

            Assert.Equal(1, shown);
            Assert.Equal("Smith", Rows("SELECT PAYER_PAYEE FROM tblTransact").Rows[0][0]);
            form.Dispose();
        }

        /// <summary>
        /// When the closing save throws, the user is told why and may keep the form open with the
        /// typed row, instead of the form closing without it.
        /// </summary>
        [Fact]
        public void ClosingWhenTheSaveFailsTellsWhyAndMayStayOpen()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            Type(form, "Smith", 110);
            VALDEROLibrary.dataBase().executeQuery("ALTER TABLE tblCOA RENAME TO tblCOAGone");   // the database fails

            int shown = Answering(form.Close, "Yes", "No");

            Assert.Equal(2, shown);
            Assert.False(form.IsDisposed);
            var grid = Field<DataGridView>(form, "dgTransaction");
            Assert.Equal("Smith", grid.Rows[grid.RowCount - 1].Cells[3].Value);
            form.Dispose();
        }

        /// <summary>
        /// A recalculation on a stored dissection row, as leaving its amount cell runs, leaves the
        /// row bookkeeping on, so the next row entered is snapshotted for the dirty checks.
        /// </summary>
        [Fact]
        public void RecalcOnADissectionRowKeepsTheNextRowSnapshot()
        {
            long company = AFIcontrol.Instance.ActiveCompanyId;
            VALDEROLibrary.dataBase().executeQuery(
                "INSERT INTO tblTransact (TRANS_ID, ENTRY_NO, COMPANY_ID, TRANS_DATE, ACCOUNT_ID, TRANS_TYPE, DISSECTION, COA_ID, PAYER_PAYEE, REC_AMT, BANKED_AMT, PARENT_ENTRY, GST_FLAG, NET_AMT, GST_AMT) " +
                "VALUES ('20230715100000', 1, ?, '20230715', ?, 'JNR', 1, ?, 'Jones', 50, 50, 'P', 'N', 50, 0), " +
                "('20230716100000', 1, ?, '20230716', ?, 'JNR', 0, ?, 'Brown', 110, 110, 'P', 'Y', 100, 10)",
                company, AccountId, Sales.COAId, company, AccountId, Sales.COAId);
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            var grid = Field<DataGridView>(form, "dgTransaction");

            grid.CurrentCell = grid.Rows[0].Cells[3];
            Call(form, "recalc");
            grid.CurrentCell = grid.Rows[1].Cells[3];
            Assert.Equal("Brown", Field<string>(form, "strOldPayee"));

            grid.CurrentCell = grid.Rows[0].Cells[3];
            Call(form, "recalc", 0);
            grid.CurrentCell = grid.Rows[1].Cells[3];
            Assert.Equal("Brown", Field<string>(form, "strOldPayee"));
            form.Dispose();
        }

        /// <summary>
        /// New Entry on the navigator fills the appended row from the previous one and leaves the
        /// stored row alone, although Mono's BindingSource.AddNew does not move to the new row.
        /// </summary>
        [Fact]
        public void NewEntryFillsTheNewRowNotTheStoredOne()
        {
            var form = new frmRecon();
            form.Show();
            Call(form, "frmRecon_Activated", form, EventArgs.Empty);
            Enter(form, "Smith", "100", 110);
            Field<ToolStripButton>(form, "bindingNavigatorAddNewItem").PerformClick();
            var grid = Field<DataGridView>(form, "dgTransaction");
            Assert.Equal(2, grid.RowCount);
            Assert.Equal(110m, Convert.ToDecimal(grid.Rows[0].Cells[8].Value));
            Assert.Equal("Smith", grid.Rows[1].Cells[3].Value);
            Assert.Equal(0m, Convert.ToDecimal(grid.Rows[1].Cells[8].Value));
            Assert.Equal(1, grid.CurrentCell.RowIndex);
            form.Dispose();
        }
    }
}
