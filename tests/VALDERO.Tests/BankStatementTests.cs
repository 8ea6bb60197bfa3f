using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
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
    }
}
