/*
 * Drives the receipts form and the payment objects against a fresh database. Payments are entered
 * through the form's private controls and handlers by reflection. The results are then checked in
 * the invoices, in tblPayment and tblInvoicePayment, and in the cashbook lines the form hands
 * back. The constructor opens an account and a GST-coded SALES account, then gives customer Bob
 * two invoices, five and four days old, which most tests pay. Pay enters and saves a whole
 * payment, while NewPayment only types an amount and leaves the form open for edits to its
 * allocation grid.
 */
using System;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using VALDERO.VALDEROInvoice;
using Xunit;

namespace VALDERO.Tests
{
    public class PaymentTests : InvoicingTest
    {
        private readonly Customer customer;
        private readonly Invoice first, second;
        private readonly COA sales;

        public PaymentTests()
        {
            // The month and year periods bracket today, so invoices dated a few days back and
            // payments dated today fall inside them. The new account is then made the active one.
            var account = new Account { AccountName = "Cheque", SystemStartDate = DateTime.Today.AddDays(-30), MonthStartDate = DateTime.Today.AddDays(-10), MonthEndDate = DateTime.Today.AddDays(10), YearStartDate = DateTime.Today.AddDays(-30), YearEndDate = DateTime.Today.AddDays(300) };
            account.Save();
            AFIcontrol.Instance.ActiveAccountId = account.AccountId;
            sales = new COA { COAName = "SALES", COADesc = "Sales", COAGST = "Y", COAType = "I", CompanyId = CompanyId };
            sales.save();
            customer = NewCustomer("Bob");
            // The first invoice is the older, so it is allocated first. The allocation test shows
            // that it owes 110.
            first = NewInvoice(customer, DateTime.Today.AddDays(-5));
            second = NewInvoice(customer, DateTime.Today.AddDays(-4));
        }

        /// <summary>Enters a payment of the amount for the customer, coded to SALES, and saves it.</summary>
        private frmReceipts Pay(string amount)
        {
            var form = new frmReceipts();
            form.Show();
            Field<ComboBox>(form, "cboCustomers").SelectedValue = customer.CustomerNo;
            Field<TextBox>(form, "txtAmount").Text = amount;
            // Setting Text raises no KeyUp, so the private handler is invoked directly, with null
            // arguments, to do what typing the amount would.
            typeof(frmReceipts).GetMethod("txtAmount_KeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, null });
            var trans = Field<DataGridView>(form, "dgTrans");
            // Cell 9 of the cashbook row holds the account id and cell 2 its name. Both are set so
            // the line is coded to SALES.
            trans.Rows[0].Cells[9].Value = sales.COAId;
            trans.Rows[0].Cells[2].Value = sales.COAName;
            // Answering answers with OK any message box the click raises and returns how many
            // there were. A count of 0 means the save went through without one.
            Assert.Equal(0, Answering("OK", () => Field<Button>(form, "btnSave").PerformClick()));
            return form;
        }

        [Fact]
        public void PaymentIsAllocatedOverTwoInvoicesInTurnAndChangesTheirStatus()
        {
            // The 165 is spread oldest first. The first invoice takes its full 110 and turns Paid,
            // while the second gets the 55 left over and stays Unpaid.
            frmReceipts form = Pay("165");

            Invoice paid = new Invoice(first.InvoiceId), part = new Invoice(second.InvoiceId);
            Assert.Equal(110m, paid.AmountPaidGST);
            Assert.Equal(VALDERO.General.VALDEROLibrary.InvoiceStatus.Paid, paid.InvoiceStatus);
            Assert.Equal(55m, part.AmountPaidGST);
            Assert.Equal(VALDERO.General.VALDEROLibrary.InvoiceStatus.Unpaid, part.InvoiceStatus);
            // The status is checked again as the text stored in tblInvoice, not only as the loaded
            // value.
            Assert.Equal(new[] { "Paid", "Unpaid" }, new[] {
                Query("SELECT InvoiceStatus FROM tblInvoice WHERE InvoiceId = ?", first.InvoiceId).Rows[0][0].ToString(),
                Query("SELECT InvoiceStatus FROM tblInvoice WHERE InvoiceId = ?", second.InvoiceId).Rows[0][0].ToString() });
            // tblPayment keeps the full amount entered, not the allocated parts.
            Assert.Equal("165", Query("SELECT Amount FROM tblPayment WHERE PaymentNo = ?", form.PaymentNo).Rows[0][0].ToString());
            // The cashbook line handed back: net and GST of the amount, coded and numbered.
            Assert.Single(form.ListPayments);
            // 165 is GST-inclusive, so GST is 165/11 = 15 and the net is 150.
            Assert.Equal(150m, form.ListPayments[0].Amount);
            Assert.Equal(15m, form.ListPayments[0].GST);
            Assert.Equal(sales.COAId, form.ListPayments[0].COAId);
            Assert.Equal(form.PaymentNo, form.ListPayments[0].PaymentNo);
        }

        [Fact]
        public void DiscountedInvoicePaidItsGSTAndOtherPartsIsPaid()
        {
            // 10% off, as frmInvoice discounts the lines: 5 x 20 with GST owes 99, 1 x 60 without 54.
            Customer shop = NewCustomer("Shop");
            var invoice = new Invoice { CustomerId = shop.CustomerNo, Terms = 1, InvoiceDate = DateTime.Today, Discount = 10 };
            invoice.InvoiceLines.Add(new InvoiceLine { LineNo = 1, Qty = 5, UnitPrice = 20, Description = "Shelving units", Discounted = true, DiscountedAmount = 10 });
            invoice.InvoiceLines.Add(new InvoiceLine { LineNo = 2, Qty = 1, UnitPrice = 60, Description = "Site measure", GSTFlag = false, Discounted = true, DiscountedAmount = 6 });
            invoice.Save();
            // FEES has COAGST "N", so it can take the non-GST part of the payment.
            var fees = new COA { COAName = "FEES", COADesc = "Fees", COAGST = "N", COAType = "I", CompanyId = CompanyId };
            fees.save();

            var form = new frmReceipts();
            form.Show();
            Field<ComboBox>(form, "cboCustomers").SelectedValue = shop.CustomerNo;
            Field<TextBox>(form, "txtAmount").Text = "153";
            typeof(frmReceipts).GetMethod("txtAmount_KeyUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(form, new object[] { null, null });
            var trans = Field<DataGridView>(form, "dgTrans");
            trans.Rows[0].Cells[9].Value = sales.COAId;
            trans.Rows[0].Cells[2].Value = sales.COAName;
            // With a non-GST line on the invoice, the cashbook grid has a second row. That row is
            // coded to FEES while the first stays on SALES.
            trans.Rows[1].Cells[9].Value = fees.COAId;
            trans.Rows[1].Cells[2].Value = fees.COAName;
            Assert.Equal(0, Answering("OK", () => Field<Button>(form, "btnSave").PerformClick()));

            Invoice paid = new Invoice(invoice.InvoiceId);
            // The GST-bearing share and the other share are tracked apart on the invoice, and the
            // two together mark it Paid.
            Assert.Equal(new[] { 99m, 54m }, new[] { paid.AmountPaidGST, paid.AmountPaidNonGST });
            Assert.Equal("Paid", Query("SELECT InvoiceStatus FROM tblInvoice WHERE InvoiceId = ?", invoice.InvoiceId).Rows[0][0].ToString());
        }

        [Fact]
        public void PaymentReopenedFromTheCashbookKeepsItsCustomerAndAllocations()
        {
            long paymentNo = Pay("165").PaymentNo;

            // The payment is reopened as from the cashbook, by payment number and the account its
            // line was coded to. The third argument is passed as -1.
            var form = new frmReceipts(paymentNo, sales.COAId, -1);
            form.Show();
            Assert.Equal(customer.CustomerNo, Convert.ToInt64(Field<ComboBox>(form, "cboCustomers").SelectedValue));
            var grid = Field<DataGridView>(form, "dgPayment");
            // Both allocations come back as rows of dgPayment, and their column 6 amounts add to
            // the 165 paid.
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(165m, Convert.ToDecimal(grid.Rows[0].Cells[6].Value) + Convert.ToDecimal(grid.Rows[1].Cells[6].Value));
            // The form is marked saved before Close. The same is done after each unsaved edit in
            // the tests below.
            form.RecordSaved = true;
            form.Close();
        }

        /// <summary>A new payment form for the customer with the amount typed in.</summary>
        private frmReceipts NewPayment(string amount)
        {
            // Unlike Pay, nothing is coded or saved here, so the test can change the allocation
            // grid first.
            var form = new frmReceipts();
            form.Show();
            Field<ComboBox>(form, "cboCustomers").SelectedValue = customer.CustomerNo;
            TypeAmount(form, amount);
            return form;
        }

        private static void TypeAmount(frmReceipts form, string amount)
        {
            Field<TextBox>(form, "txtAmount").Text = amount;
            // Call is the base class's reflection helper. It runs the KeyUp handler the same way
            // Pay does.
            Call(form, "txtAmount_KeyUp", null, null);
        }

        private static decimal[] Paid(frmReceipts form)
        {
            var grid = Field<DataGridView>(form, "dgPayment");
            // Column 6 of dgPayment is the amount allocated to each invoice row. Only the first
            // two rows are read, one for each of Bob's invoices.
            return new[] { Convert.ToDecimal(grid.Rows[0].Cells[6].Value), Convert.ToDecimal(grid.Rows[1].Cells[6].Value) };
        }

        [Fact]
        public void AmountsTypedIntoTheRowsStayWhenTheAmountIsChanged()
        {
            frmReceipts form = NewPayment("100");
            var grid = Field<DataGridView>(form, "dgPayment");
            // Row 1's allocation is typed as 50. Moving the current cell away then commits the
            // edit, with no message raised.
            Type(grid, 1, 6, "50");
            Assert.Equal(0, Answering("OK", () => grid.CurrentCell = grid.Rows[1].Cells[0]));
            // After the amount becomes 200, row 0 keeps its 100 and row 1 the typed 50. That
            // leaves 200 − 150 = 50 unallocated.
            TypeAmount(form, "200");
            Assert.Equal(new[] { 100m, 50m }, Paid(form));
            Assert.Equal(50m, Convert.ToDecimal(Field<TextBox>(form, "txtUnallocated").Text));
            form.RecordSaved = true;
            form.Close();
        }

        [Fact]
        public void LoweringARowsAllocatedAmountLeavesTheInvoiceLessTheNewAmountOutstanding()
        {
            frmReceipts form = NewPayment("100");
            var grid = Field<DataGridView>(form, "dgPayment");
            // Row 0's allocation is lowered from the 100 it was given to 40.
            Type(grid, 0, 6, "40");
            Assert.Equal(0, Answering("OK", () => grid.CurrentCell = grid.Rows[1].Cells[0]));
            // Column 7 is what the invoice still owes: 110 − 40 = 70. The 60 taken off stays
            // unallocated rather than moving to row 1.
            Assert.Equal(70m, Convert.ToDecimal(grid.Rows[0].Cells[7].Value));
            Assert.Equal(60m, Convert.ToDecimal(Field<TextBox>(form, "txtUnallocated").Text));
            form.RecordSaved = true;
            form.Close();
        }

        [Theory]
        [InlineData("50")]
        [InlineData("")]
        public void InvoiceChangedFromANewPaymentKeepsItsCustomerAndAmount(string amount)
        {
            frmReceipts form = NewPayment(amount);
            var grid = Field<DataGridView>(form, "dgPayment");
            // Row 0, the first invoice, is made current before that invoice is changed outside the
            // form.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            var invoice = new Invoice(first.InvoiceId);
            // With its first line priced at 200, the invoice owes 220 with GST.
            invoice.InvoiceLines[0].UnitPrice = 200;
            invoice.Save();
            // The form's InvoiceChanged handler is run directly, just as it would run when an
            // invoice changes.
            Call(form, "InvoiceChanged", null, null);

            var customers = Field<ComboBox>(form, "cboCustomers");
            Assert.Equal(customer.CustomerNo, Convert.ToInt64(customers.SelectedValue));
            Assert.True(customers.Enabled);
            Assert.Equal(amount, Field<TextBox>(form, "txtAmount").Text);
            Assert.Equal(2, grid.Rows.Count);
            // The outstanding amount is 220 less the 50 allocated. With no amount typed, nothing
            // is allocated and all 220 remains.
            Assert.Equal(220m - (amount == "" ? 0 : 50m), Convert.ToDecimal(grid.Rows[0].Cells[7].Value));
            form.RecordSaved = true;
            form.Close();
        }

        [Fact]
        public void PaymentWithoutACustomerIsRefused()
        {
            // No customer is selected before the amount is typed and Save is clicked.
            var form = new frmReceipts();
            form.Show();
            TypeAmount(form, "50");
            // Exactly one message is answered. Neither tblPayment nor RecordSaved then shows a
            // save.
            Assert.Equal(1, Answering("Yes", () => Field<Button>(form, "btnSave").PerformClick()));
            Assert.Empty(Query("SELECT * FROM tblPayment").Rows);
            Assert.False(form.RecordSaved);
            form.RecordSaved = true;
            form.Close();
        }

        [Fact]
        public void DoubleClickingTheEmptyInvoiceGridDoesNothing()
        {
            var form = new frmReceipts();
            form.Show();
            // The double-click handler is run on a grid with no rows. The test passes only if it
            // throws nothing and adds no row.
            Call(form, "dgPayment_DoubleClick", Field<DataGridView>(form, "dgPayment"), EventArgs.Empty);
            Assert.Empty(Field<DataGridView>(form, "dgPayment").Rows);
            form.Close();
        }

        [Fact]
        public void COAButtonBeforeTheCashbookGridHasRowsDoesNothing()
        {
            AFIcontrol.Instance.Package = "VALDERO";
            var form = new frmReceipts();
            form.Show();
            int pickers = 0;
            // A WinForms Timer ticks only through a message loop. While PerformClick runs on this
            // thread, ticks can arrive only if a modal window such as the frmCOA picker runs its
            // own loop. Any picker found is counted and closed so the click can return.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open is VALDERO.frmCOA) { pickers++; open.Close(); break; }
            };
            timer.Start();
            Field<Button>(form, "btnCOA").PerformClick();
            timer.Stop();
            // No picker may open while the cashbook grid has no rows.
            Assert.Equal(0, pickers);
            form.Close();
        }

        /// <summary>Looks up the invoice number (and amount) in the invoice reconciliation and presses OK.</summary>
        private static void ReconLookUp(VALDERO.VALDEROMainForms.frmInvoiceRecon form, long invoiceNo, string amount = "")
        {
            // An empty amount means the invoice is looked up by its number alone.
            Field<TextBox>(form, "txtInvoiceNo").Text = invoiceNo.ToString();
            Field<TextBox>(form, "txtPaymentAmount").Text = amount;
            Assert.Equal(0, Answering("OK", () => Field<Button>(form, "btnOK").PerformClick()));
        }

        /// <summary>Clicks the payment row's tick cell as the user does.</summary>
        private static void ReconClick(VALDERO.VALDEROMainForms.frmInvoiceRecon form, int row)
        {
            var payments = Field<DataGridView>(form, "dgPayments");
            // Setting the current cell and ticking its value raise no mouse event. So CellMouseUp
            // is invoked with arguments for column 4 of the row and a single left click.
            payments.CurrentCell = payments.Rows[row].Cells[4];
            payments.Rows[row].Cells[4].Value = true;
            typeof(VALDERO.VALDEROMainForms.frmInvoiceRecon).GetMethod("dgPayments_CellMouseUp", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(form, new object[] { payments, new DataGridViewCellMouseEventArgs(4, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) });
        }

        [Fact]
        public void InvoiceReconListsOnlyTheFoundInvoicesPaymentsOnceAndTheTickedPaymentsLinesOnce()
        {
            // Two payments of 110 are made. The first settles the first invoice, and the second
            // goes on to the next one, so only paidFirst belongs to the looked-up invoice.
            long paidFirst = Pay("110").PaymentNo;
            Pay("110");
            var form = new VALDERO.VALDEROMainForms.frmInvoiceRecon();
            form.Show();
            var payments = Field<DataGridView>(form, "dgPayments");
            var recon = Field<DataGridView>(form, "dgRecon");

            ReconLookUp(form, first.InvoiceNo, "110.50");
            Assert.Equal("Bob", Field<TextBox>(form, "txtCustomer").Text);
            Assert.Single(payments.Rows);
            Assert.Equal(paidFirst, Convert.ToInt64(payments.Rows[0].Cells[0].Value));
            // The payment date is shown day-first.
            Assert.Equal(DateTime.Today.ToString("dd/MM/yyyy"), payments.Rows[0].Cells[1].Value);
            // Looking up the same invoice again must leave one row, not a repeat.
            ReconLookUp(form, first.InvoiceNo);
            Assert.Single(payments.Rows);

            // Ticking the same payment twice must still give a single reconciliation line.
            ReconClick(form, 0);
            ReconClick(form, 0);
            Assert.Single(recon.Rows);
            Assert.Equal(first.InvoiceNo.ToString(), recon.Rows[0].Cells[2].Value.ToString());
            // Column 3 holds the 110 paid and column 6 its GST, 110/11 = 10.
            Assert.Equal(110m, Convert.ToDecimal(recon.Rows[0].Cells[3].Value));
            Assert.Equal(10m, Convert.ToDecimal(recon.Rows[0].Cells[6].Value));
            form.Close();
        }

        [Fact]
        public void PaidFilterListsTheCustomersPaidInvoices()
        {
            // After 110 is paid, the first invoice is Paid and the second is untouched, so the
            // Paid filter shows only the first.
            Pay("110");
            var form = new frmReceipts();
            form.Show();
            Field<ComboBox>(form, "cboCustomers").SelectedValue = customer.CustomerNo;
            Field<ComboBox>(form, "cboStatus").SelectedItem = "Paid";
            var grid = Field<DataGridView>(form, "dgPayment");
            Assert.Single(grid.Rows);
            Assert.Equal(first.InvoiceNo.ToString(), grid.Rows[0].Cells[0].Value.ToString());
            form.Close();
        }

        [Fact]
        public void NewPaymentKeepsItsOwnNumberWhenAnotherUsersPaymentFollows()
        {
            // Another user's payment is stored straight after this one, with the higher number.
            VALDERO.General.VALDEROLibrary.dataBase().executeQuery("CREATE TRIGGER other_payment AFTER INSERT ON tblPayment WHEN NEW.CompanyId <> 99 BEGIN INSERT INTO tblPayment (CompanyId, Amount) VALUES (99, 5); END");
            var payment = new Payment { CustomerId = customer.CustomerNo, Amount = 110, Date = DateTime.Today };
            payment.InvoicePay.Add(new InvoicePayment { InvoiceID = first.InvoiceId, Amount = 110, GSTFlag = "Yes" });
            payment.save();

            // The saved payment's number must point at its own 110 row, not at the trigger's row
            // of 5. The one allocation must carry that same number.
            Assert.Equal(110m, Convert.ToDecimal(Query("SELECT Amount FROM tblPayment WHERE PaymentNo = ?", payment.PaymentNo).Rows[0][0]));
            Assert.Equal(payment.PaymentNo, Convert.ToInt64(Query("SELECT PaymentNo FROM tblInvoicePayment").Rows[0][0]));
        }

        [Fact]
        public void FractionalPaymentSavesAndChangesUnderACommaDecimalCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes decimals with a comma, so 12.5 becomes "12,5" when formatted under it.
            // The earlier culture is restored in finally so that later tests run under it.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var payment = new Payment { CustomerId = customer.CustomerNo, Amount = 12.5m, Date = DateTime.Today };
                payment.InvoicePay.Add(new InvoicePayment { InvoiceID = first.InvoiceId, Amount = 12.5m, GSTFlag = "Yes" });
                payment.save();
                // Changed as frmReceipts does: the loaded payment gets its allocations from the grid.
                var changed = new Payment(payment.PaymentNo) { Amount = 13.75m };
                changed.InvoicePay.Add(new InvoicePayment(payment.PaymentNo) { InvoiceID = first.InvoiceId, Amount = 13.75m, GSTFlag = "Yes" });
                changed.save();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            // The one payment row and its one allocation both hold 13.75. So the change replaced
            // the 12.5 rather than adding a second allocation.
            Assert.Equal(13.75m, Convert.ToDecimal(Query("SELECT Amount FROM tblPayment").Rows[0][0]));
            var allocations = Query("SELECT PaymentAmount FROM tblInvoicePayment").Rows;
            Assert.Single(allocations);
            Assert.Equal(13.75m, Convert.ToDecimal(allocations[0][0]));
            Assert.Equal(13.75m, new Invoice(first.InvoiceId).AmountPaidGST);
        }

        [Fact]
        public void LoadedAllocationSavedAgainReplacesItsEarlierAmount()
        {
            var payment = new Payment { CustomerId = customer.CustomerNo, Amount = 110, Date = DateTime.Today };
            payment.InvoicePay.Add(new InvoicePayment { InvoiceID = first.InvoiceId, Amount = 110, GSTFlag = "Yes" });
            payment.save();

            // This allocation is built with the payment's number for an invoice that payment
            // already pays. Saving it must replace the earlier 110 row with 50.
            var allocation = new InvoicePayment(payment.PaymentNo) { InvoiceID = first.InvoiceId, Amount = 50, GSTFlag = "Yes" };
            allocation.save();

            var rows = Query("SELECT PaymentAmount FROM tblInvoicePayment WHERE PaymentNo = ?", payment.PaymentNo).Rows;
            Assert.Single(rows);
            Assert.Equal(50m, Convert.ToDecimal(rows[0][0]));
            Assert.Equal(50m, new Invoice(first.InvoiceId).AmountPaidGST);
        }
    }
}
