using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using VALDERO.VALDEROInvoice;
using Xunit;

namespace VALDERO.Tests
{
    public class BankStatementTests : CashbookTest
    {
        private frmImportBankStatement Open(string file)
        {
            // The menu's open-file dialog leaves the chosen file here for the cashbook's import.
            typeof(frmImportBankStatement).GetField("FileName", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, file);
            var form = new frmImportBankStatement(1);
            form.Show();
            return form;
        }

        /// <summary>
        /// A QIF statement line given a COA and posted becomes a cleared cashbook receipt with GST;
        /// the file records the posting, so the line shows as posted when the file is read again.
        /// </summary>
        [Fact]
        public void StatementLinePostedToCashbookAndMarkedInFile()
        {
            string file = Path.Combine(DataDirectory, "statement.qif");
            File.WriteAllLines(file, new[] { "!Type:Bank", "D15/07/2023", "T110.00", "N000123", "PSMITH   AND CO", "^",
                                             "D16/07/2023", "T-44.00", "PLANDLORD", "^" });
            frmImportBankStatement form = Open(file);
            var grid = Field<DataGridView>(form, "dgBankTransactions");
            DataGridViewRow row = grid.Rows[1];   // rows are listed last line first
            Assert.Equal("SMITH AND CO", row.Cells["ibPayee"].Value);
            Assert.Equal("Receipt", row.Cells["ibType"].Value);
            Assert.Equal("Payment", grid.Rows[0].Cells["ibType"].Value);
            row.Cells["ibCOAID"].Value = Sales.COAId;
            row.Cells["ibCOA"].Value = "100";
            row.Cells["ibCOAGST"].Value = "Y";
            grid.CurrentCell = row.Cells["ibPayee"];
            Call(form, "dgBankTransactions_CellContentClick", grid, new DataGridViewCellEventArgs(grid.Columns["ibPost"].Index, 1));

            DataTable saved = Rows("SELECT TRANS_TYPE, PAYER_PAYEE, REF_NO, REC_AMT, NET_AMT, GST_AMT, CLEARED FROM tblTransact");
            Assert.Equal(new object[] { "JNR", "SMITH AND CO", "123", 110.0, 100.0, 10.0, true }, saved.Rows[0].ItemArray);
            Account account = Reload();
            Assert.Equal(110, account.TotalReceivedMTD);
            Assert.Equal(0, account.OutstandingReceivedAmount);
            form.Close();

            Assert.Contains("X1#P", File.ReadAllText(file));
            form = Open(file);
            row = Field<DataGridView>(form, "dgBankTransactions").Rows[1];
            Assert.StartsWith("P", (string)row.Cells["ibPosted"].Value);
            Assert.Equal("100", row.Cells["ibCOA"].Value);
            Assert.Equal(1, Rows("SELECT * FROM tblTransact").Rows.Count);
            form.Close();
        }

        private string TwoLines()
        {
            string file = Path.Combine(DataDirectory, "statement.qif");
            File.WriteAllLines(file, new[] { "!Type:Bank", "D15/07/2023", "T110.00", "N000123", "PSMITH", "^",
                                             "D16/07/2023", "T-44.00", "PLANDLORD", "^" });
            return file;
        }

        /// <summary>
        /// A COA name that is not valid for the line's type is cleared, with the COA id chosen
        /// before, when the user moves on, so the line cannot be posted to that earlier COA.
        /// </summary>
        [Fact]
        public void InvalidCOANameIsClearedWithTheEarlierCOA()
        {
            frmImportBankStatement form = Open(TwoLines());
            var grid = Field<DataGridView>(form, "dgBankTransactions");
            DataGridViewRow row = grid.Rows[1];
            grid.CurrentCell = row.Cells["ibCOA"];
            row.Cells["ibCOAID"].Value = Sales.COAId;
            row.Cells["ibCOA"].Value = "200";   // an expense COA on a receipt

            int shown = Answering(() => grid.CurrentCell = row.Cells["ibPayee"], "OK");

            Assert.Equal(1, shown);
            Assert.Equal("", row.Cells["ibCOA"].Value);
            Assert.Equal("", row.Cells["ibCOAID"].Value);
            form.Close();
        }

        /// <summary>
        /// With the menu's file dialog cancelled, or every amount zero, the cashbook's import opens
        /// with no lines, and its COA, Dissect and Invoice Payment buttons do nothing.
        /// </summary>
        [Fact]
        public void NoFileOrNoLinesOpensAndTheButtonsDoNothing()
        {
            string file = Path.Combine(DataDirectory, "statement.qif");
            File.WriteAllLines(file, new[] { "!Type:Bank", "D15/07/2023", "T0.00", "PSMITH", "^" });
            foreach (string chosen in new[] { null, file })
            {
                frmImportBankStatement form = Open(chosen);
                Assert.Equal(0, Field<DataGridView>(form, "dgBankTransactions").RowCount);

                Field<Button>(form, "btnCOA").PerformClick();
                Field<Button>(form, "btnDissect").PerformClick();
                Field<Button>(form, "btnInvoicePayment").PerformClick();
                form.Close();
            }
        }

        /// <summary>
        /// When saving the journal entries of an invoice payment fails, the line stays unposted and
        /// the bank total unchanged, so the line can be posted again.
        /// </summary>
        [Fact]
        public void FailedInvoicePaymentLeavesTheLineUnposted()
        {
            frmImportBankStatement form = Open(TwoLines());
            var grid = Field<DataGridView>(form, "dgBankTransactions");
            grid.CurrentCell = grid.Rows[1].Cells["ibPayee"];
            string total = Field<TextBox>(form, "txtBankBalance").Text;
            // The entry cannot be written: no payer, and the database refuses new entries.
            VALDEROLibrary.dataBase().executeQuery("CREATE TRIGGER refuse BEFORE INSERT ON tblTransact BEGIN SELECT RAISE(ABORT, 'disk full'); END");
            var payment = new InvPayment { InvoiceDate = "15/07/2023", COA = "100", COAId = (int)Sales.COAId, RefNo = "INV1", Amount = 100, GST = 10, PaymentNo = 1 };
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!(open is frmReceipts receipts)) continue;
                    timer.Stop();
                    receipts.RecordSaved = true;
                    receipts.PaymentNo = 1;
                    receipts.ListPayments = new List<InvPayment> { payment };
                    receipts.Close();
                    break;
                }
            };

            timer.Start();
            Answering(() => Field<Button>(form, "btnInvoicePayment").PerformClick(), "OK");
            timer.Dispose();

            Assert.Equal("", VALDEROLibrary.StringNullVal(grid.Rows[1].Cells["ibPosted"].Value));
            Assert.Equal(total, Field<TextBox>(form, "txtBankBalance").Text);
            form.Close();
        }
    }
}
