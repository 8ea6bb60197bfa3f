using System;
using System.Linq;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    public class DissectionTests : CashbookTest
    {
        /// <summary>
        /// A stored receipt of 150 is split 60/40 over two COAs in frmDissection, as the cashbook's
        /// Dissect button opens it. The remainder only reaches zero once the lines add up to the
        /// banked amount; the save replaces the entry with two lines and the account counts the
        /// receipt once.
        /// </summary>
        [Fact]
        public void ReceiptSplitOverTwoCOAsReplacesTheEntry()
        {
            var other = new COA { COAName = "110", COAType = "I", COADesc = "Interest", COAGST = "N" };
            other.save();
            var receipt = new Transact
            {
                TransDate = new DateTime(2023, 7, 15), TransType = "JNR", COAId = Sales.COAId, COAType = "I",
                PayerPayee = "Smith", RefNo = "7", RecAmt = 150, BankedAmount = 150, NetAmount = 136.36m,
                GSTAmount = 13.64m, GSTFlag = "Y", ParentEntry = "P",
            };
            receipt.save();
            Assert.Equal(150, Reload().TotalReceivedMTD);

            var form = new frmDissection(receipt.TransID, "15/07/2023", "I");
            form.Show();
            var grid = Field<DataGridView>(form, "dgTransaction");
            var remaining = Field<TextBox>(form, "txtRemaining");
            Assert.Equal("0.00", remaining.Text);

            grid.Rows[0].Cells["PERCENTAGE"].Value = 60;
            Assert.Equal("60.00", remaining.Text);

            Field<System.Data.DataTable>(form, "dt").Rows.Add(null, null, 0, "Smith", 150, 0, "8", 0, "N", 0, 0, other.COAId, "110", "Interest");
            grid.CurrentCell = grid.Rows[1].Cells["PAYER_PAYEE"];
            grid.Rows[1].Cells["PERCENTAGE"].Value = 40;
            Assert.Equal("0.00", remaining.Text);

            Call(form, "btnSave_Click", form, EventArgs.Empty);

            Assert.True(form.saved);
            var lines = Rows("SELECT ENTRY_NO, COA_ID, REC_AMT, PAY_AMT, BANKED_AMT, PARENT_ENTRY, DISSECTION, GST_AMT FROM tblTransact ORDER BY ENTRY_NO");
            Assert.Equal(2, lines.Rows.Count);
            Assert.Equal(Sales.COAId, Convert.ToInt64(lines.Rows[1]["COA_ID"]));
            Assert.Equal(90m, Convert.ToDecimal(lines.Rows[1]["REC_AMT"]));
            Assert.Equal(8.18m, Convert.ToDecimal(lines.Rows[1]["GST_AMT"]));
            Assert.Equal(other.COAId, Convert.ToInt64(lines.Rows[0]["COA_ID"]));
            Assert.Equal(60m, Convert.ToDecimal(lines.Rows[0]["REC_AMT"]));
            Assert.Equal("P", lines.Rows[0]["PARENT_ENTRY"]);
            Assert.Equal(150m, Convert.ToDecimal(lines.Rows[0]["BANKED_AMT"]));
            Assert.All(lines.Rows.Cast<System.Data.DataRow>(), r => Assert.Equal(0m, Convert.ToDecimal(r["PAY_AMT"])));
            Assert.True(new Transact(receipt.TransID).Dissection);
            var account = Reload();
            Assert.Equal(150, account.TotalReceivedMTD);
            Assert.Equal(0, account.TotalPaidMTD);
            Assert.Equal(150, account.OutstandingReceivedAmount);
        }

        /// <summary>
        /// Totals typed into the grid split a receipt of 110 as 60 with GST and 50 without: typing
        /// a total and moving through the percentage and flag cells no longer re-enter themselves
        /// on Mono, and the flag cell keeps the COA's N flag.
        /// </summary>
        [Fact]
        public void TypedTotalsSplitAReceiptOverTwoCOAs()
        {
            SplitAReceiptOf110(form => Call(form, "dgTransaction_KeyDown", Field<DataGridView>(form, "dgTransaction"), new KeyEventArgs(Keys.Down)));
        }

        /// <summary>
        /// The navigator's Add new button appends a line filled from the one being split, as Down
        /// does, although Mono leaves the current row where it was.
        /// </summary>
        [Fact]
        public void AddNewButtonFillsTheNewLineAndTheSplitSaves()
        {
            SplitAReceiptOf110(form => Field<ToolStripButton>(form, "bindingNavigatorAddNewItem").PerformClick());
        }

        /// <summary>
        /// Down checks the line before adding the next; the check keeps the net and GST worked out
        /// from the line's amount and flag instead of writing the total into both.
        /// </summary>
        [Fact]
        public void CheckingALineKeepsItsNetAndGST()
        {
            var form = OpenReceiptOf110();
            var grid = Field<DataGridView>(form, "dgTransaction");
            Type(grid, grid.Rows[0].Cells["TOTAL"], "60");
            Type(grid, grid.Rows[0].Cells["PERCENTAGE"], null);

            Assert.True((bool)Call(form, "validateRow", 0));
            Assert.Equal(54.55m, Convert.ToDecimal(grid.Rows[0].Cells["NET_AMT"].Value));
            Assert.Equal(5.45m, Convert.ToDecimal(grid.Rows[0].Cells["GST_AMT"].Value));
            form.Close();
        }

        /// <summary>
        /// The navigator's Delete removes the current line and deletes only that line's payment; the
        /// last line can be deleted too, leaving the whole banked amount remaining.
        /// </summary>
        [Fact]
        public void NavigatorDeleteRemovesTheCurrentLineAndOnlyItsPayment()
        {
            var payment = new Payment { CompanyId = AFIcontrol.Instance.ActiveCompanyId, Amount = 50, Date = new DateTime(2023, 7, 15), Ref = "P1", PaymentMethod = "Cash" };
            payment.save();
            var form = OpenReceiptOf110();
            var grid = Field<DataGridView>(form, "dgTransaction");
            Type(grid, grid.Rows[0].Cells["TOTAL"], "60");
            Type(grid, grid.Rows[0].Cells["PERCENTAGE"], null);
            Call(form, "dgTransaction_KeyDown", grid, new KeyEventArgs(Keys.Down));
            Field<System.Data.DataTable>(form, "dt").Rows[1]["PaymentNo"] = payment.PaymentNo;   // the second line pays an invoice
            var delete = Field<ToolStripButton>(form, "bindingNavigatorDeleteItem");

            grid.CurrentCell = grid.Rows[0].Cells["PAYER_PAYEE"];
            delete.PerformClick();
            Assert.Equal(1, grid.RowCount);
            Assert.Equal(payment.PaymentNo, Convert.ToInt64(grid.Rows[0].Cells["PaymentNo"].Value));
            Assert.Equal(1, PaymentCount(payment.PaymentNo));
            Assert.Equal("110.00", Field<TextBox>(form, "txtRemaining").Text);

            delete.PerformClick();
            Assert.Equal(0, grid.RowCount);
            Assert.Equal(0, PaymentCount(payment.PaymentNo));
            Assert.Equal("110.00", Field<TextBox>(form, "txtRemaining").Text);
            form.Close();
        }

        /// <summary>
        /// An invoice payment made in a new dissection of a bank line fills the blank line, or a new
        /// line when Escape has removed every line.
        /// </summary>
        [Fact]
        public void InvoicePaymentFillsTheBlankLineOrANewOneWhenNoneIsLeft()
        {
            foreach (bool escape in new[] { false, true })
            {
                var form = new frmDissection("I", "110", "15/07/2023");
                form.Show();
                var grid = Field<DataGridView>(form, "dgTransaction");
                if (escape)
                {
                    Call(form, "dgTransaction_KeyDown", grid, new KeyEventArgs(Keys.Escape));
                    Assert.Equal(0, grid.RowCount);
                }
                var line = new InvPayment { Payer = "Smith", COAId = (int)Sales.COAId, RefNo = "7", Amount = 100, GST = 10, PaymentNo = 1 };
                typeof(frmDissection).GetField("myListPayments", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .SetValue(form, new System.Collections.Generic.List<InvPayment> { line });

                Call(form, "PaymentMade", 1L);

                Assert.Equal(1, grid.RowCount);
                Assert.Equal("100", grid.Rows[0].Cells["COA_NAME"].Value);
                Assert.Equal(110m, Convert.ToDecimal(grid.Rows[0].Cells["AMOUNT"].Value));
                form.Close();
            }
        }

        /// <summary>
        /// In a new dissection of a bank line, Escape removes the blank line; another Escape and
        /// Add new on the empty grid then give a new line instead of closing the program.
        /// </summary>
        [Fact]
        public void EscapeAndAddNewOnAnEmptyGridGiveANewLine()
        {
            var form = new frmDissection("I", "110", "15/07/2023");
            form.Show();
            var grid = Field<DataGridView>(form, "dgTransaction");
            Call(form, "dgTransaction_KeyDown", grid, new KeyEventArgs(Keys.Escape));
            Assert.Equal(0, grid.RowCount);

            Call(form, "dgTransaction_KeyDown", grid, new KeyEventArgs(Keys.Escape));
            Field<ToolStripButton>(form, "bindingNavigatorAddNewItem").PerformClick();
            Assert.Equal(1, grid.RowCount);
            form.Close();
        }

        /// <summary>
        /// A Save with a line that cannot be saved (an empty net amount) reports it, leaves the
        /// stored receipt as it was and keeps the form and its lines; once the line is mended, Save
        /// stores the whole split and the account counts the receipt once.
        /// </summary>
        [Fact]
        public void SaveWithALineThatCannotBeSavedLosesNothing()
        {
            var other = new COA { COAName = "110", COAType = "I", COADesc = "Interest", COAGST = "N" };
            other.save();
            var form = OpenReceiptOf110();
            var grid = Field<DataGridView>(form, "dgTransaction");
            Type(grid, grid.Rows[0].Cells["TOTAL"], "60");
            Type(grid, grid.Rows[0].Cells["PERCENTAGE"], null);
            Call(form, "dgTransaction_KeyDown", grid, new KeyEventArgs(Keys.Down));
            Type(grid, grid.Rows[1].Cells["COA_NAME"], "110");
            grid.CurrentCell = grid.Rows[1].Cells["COA_DESC"];
            Type(grid, grid.Rows[1].Cells["TOTAL"], "50");
            Type(grid, grid.Rows[1].Cells["GST_DROPDOWN"], null);
            grid.Rows[1].Cells["NET_AMT"].Value = DBNull.Value;
            bool closed = false;
            form.FormClosed += (s, e) => closed = true;

            Assert.Equal(1, InvoicingTest.Answering("OK", () => Call(form, "btnSave_Click", form, EventArgs.Empty)));
            Assert.False(closed);
            Assert.False(form.saved);
            Assert.Equal(2, grid.RowCount);
            var stored = Rows("SELECT COA_ID, REC_AMT, BANKED_AMT, PARENT_ENTRY FROM tblTransact");
            Assert.Single(stored.Rows);
            Assert.Equal(new object[] { Sales.COAId, 110.0, 110.0, "P" }, stored.Rows[0].ItemArray);
            Assert.Equal(110, Reload().TotalReceivedMTD);

            grid.Rows[1].Cells["NET_AMT"].Value = 50m;
            Call(form, "btnSave_Click", form, EventArgs.Empty);
            Assert.True(form.saved);
            var lines = Rows("SELECT COA_ID, REC_AMT, NET_AMT FROM tblTransact ORDER BY REC_AMT");
            Assert.Equal(new object[] { other.COAId, 50.0, 50.0 }, lines.Rows[0].ItemArray);
            Assert.Equal(new object[] { Sales.COAId, 60.0, 54.55 }, lines.Rows[1].ItemArray);
            Assert.Equal(110, Reload().TotalReceivedMTD);
        }

        /// <summary>
        /// Cancel after invoice changes writes the stored dissection back; when that fails (the date
        /// box holds a bad date) it reports it and keeps the form, and a second Cancel with the date
        /// mended writes the lines back.
        /// </summary>
        [Fact]
        public void CancelThatCannotWriteBackKeepsTheFormForASecondCancel()
        {
            var form = OpenReceiptOf110();
            var date = Field<TextBox>(form, "txtDate");
            typeof(frmDissection).GetField("blnInvoiceChanged", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, true);
            date.Text = "31/13/2023";
            bool closed = false;
            form.FormClosed += (s, e) => closed = true;

            Assert.Equal(2, InvoicingTest.Answering("Yes", () => Call(form, "btnCancel_Click", form, EventArgs.Empty)));
            Assert.False(closed);

            date.Text = "15/07/2023";
            InvoicingTest.Answering("Yes", () => Call(form, "btnCancel_Click", form, EventArgs.Empty));
            Assert.True(closed);
            var lines = Rows("SELECT COA_ID, REC_AMT, BANKED_AMT, PARENT_ENTRY FROM tblTransact");
            Assert.Equal(new object[] { Sales.COAId, 110.0, 110.0, "P" }, lines.Rows[0].ItemArray);
            Assert.Equal(110, Reload().TotalReceivedMTD);
        }

        /// <summary>Closing the form disposes it, with its window and controls.</summary>
        [Fact]
        public void ClosingTheFormDisposesIt()
        {
            var form = OpenReceiptOf110();
            form.Close();
            Assert.True(form.IsDisposed);
        }

        /// <summary>Stores a receipt of 110 for SALES and opens its dissection, as the cashbook's Dissect does.</summary>
        private frmDissection OpenReceiptOf110()
        {
            var receipt = new Transact
            {
                TransDate = new DateTime(2023, 7, 15), TransType = "JNR", COAId = Sales.COAId, COAType = "I",
                PayerPayee = "Smith", RefNo = "7", RecAmt = 110, BankedAmount = 110, NetAmount = 100,
                GSTAmount = 10, GSTFlag = "Y", ParentEntry = "P",
            };
            receipt.save();
            var form = new frmDissection(receipt.TransID, "15/07/2023", "I");
            form.Show();
            return form;
        }

        private static int PaymentCount(long paymentNo) =>
            Convert.ToInt32(VALDEROLibrary.dataBase().VALDERODataTable("SELECT COUNT(*) FROM tblPayment WHERE PaymentNo = ?", paymentNo).Rows[0][0]);

        /// <summary>Splits a stored receipt of 110 as 60 SALES and 50 interest, adding the second line with addLine.</summary>
        private void SplitAReceiptOf110(Action<frmDissection> addLine)
        {
            var other = new COA { COAName = "110", COAType = "I", COADesc = "Interest", COAGST = "N" };
            other.save();
            var form = OpenReceiptOf110();
            var grid = Field<DataGridView>(form, "dgTransaction");
            Type(grid, grid.Rows[0].Cells["TOTAL"], "60");
            Type(grid, grid.Rows[0].Cells["PERCENTAGE"], null);
            Assert.Equal("50.00", Field<TextBox>(form, "txtRemaining").Text);

            addLine(form);
            Assert.Equal("Smith", grid.Rows[1].Cells["PAYER_PAYEE"].Value);
            Type(grid, grid.Rows[1].Cells["COA_NAME"], "110");
            grid.CurrentCell = grid.Rows[1].Cells["COA_DESC"];
            Type(grid, grid.Rows[1].Cells["TOTAL"], "50");
            Type(grid, grid.Rows[1].Cells["GST_DROPDOWN"], null);
            Assert.Equal("N", grid.Rows[1].Cells["GST_FLAG"].Value);
            Assert.Equal("0.00", Field<TextBox>(form, "txtRemaining").Text);
            Call(form, "btnSave_Click", form, EventArgs.Empty);

            Assert.True(form.saved);
            var lines = Rows("SELECT COA_ID, REC_AMT, GST_FLAG, GST_AMT, DISSECTION FROM tblTransact ORDER BY REC_AMT");
            Assert.Equal(new object[] { other.COAId, 50.0, "N", 0.0, true }, lines.Rows[0].ItemArray);
            Assert.Equal(new object[] { Sales.COAId, 60.0, "Y", 5.45, true }, lines.Rows[1].ItemArray);
            Assert.Equal(110, Reload().TotalReceivedMTD);
        }

        /// <summary>Edits a cell as typing does and moves on: Mono ends the edit by committing it.</summary>
        private static void Type(DataGridView grid, DataGridViewCell cell, string text)
        {
            grid.CurrentCell = cell;
            grid.BeginEdit(true);
            if (text != null)
            {
                grid.EditingControl.Text = text;
            }
            grid.EndEdit();
        }
    }
}
