/*
 * Tests invoicing through the forms and business objects. InvoicingTest gives each test an active
 * company with the invoice package, plus helpers that make customers and invoices, read non-public
 * form fields, pump the message loop, answer message boxes and query the database. InvoiceTests
 * drives the invoice, view and detail forms as a user would and checks the stored rows. Grid edits
 * made through Type are committed and validated only when the current cell moves, so tests move it
 * after each edit. Tests that store rows for another company switch the active company back before
 * the code under test runs.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using VALDERO.VALDEROInvoice;
using Xunit;

namespace VALDERO.Tests
{
    /// <summary>
    /// An active company with the invoice package, as a registration would give it, and the
    /// form driving the invoice tests share.
    /// </summary>
    public abstract class InvoicingTest : DatabaseTest
    {
        /// <summary>
        /// Id of the company made active in the constructor. Tests compare stored CompanyId values
        /// against it and switch back to it after storing another company's rows.
        /// </summary>
        protected readonly long CompanyId;

        protected InvoicingTest()
        {
            var company = new Company { CompanyName = "Acme" };
            company.Save();
            AFIcontrol.Instance.ActiveCompanyId = CompanyId = company.CompanyId;
            // Both settings live on the shared AFIcontrol instance, so every form and business
            // object built later in the test sees this company and package.
            AFIcontrol.Instance.Package = "VALDEROInvoice";
        }

        /// <summary>
        /// Saves the customer at once so its CustomerNo can be given to invoices. Terms default to
        /// 1 unless a test needs others, as the due-date test does with 3.
        /// </summary>
        internal static Customer NewCustomer(string name, int terms = 1)
        {
            var customer = new Customer { CustomerName = name, Terms = terms };
            customer.Save();
            return customer;
        }

        /// <summary>An invoice of one GST line: 100 plus 10 GST.</summary>
        internal static Invoice NewInvoice(Customer customer, DateTime date)
        {
            // The invoice's terms are fixed at 1 whatever the customer's terms are.
            var invoice = new Invoice { CustomerId = customer.CustomerNo, Terms = 1, InvoiceDate = date };
            invoice.InvoiceLines.Add(new InvoiceLine { LineNo = 1, Qty = 1, UnitPrice = 100, Description = "Work" });
            invoice.Save();
            return invoice;
        }

        internal static T Field<T>(object form, string name)
        {
            // Type.GetField with NonPublic returns no private fields of base classes, so the loop
            // climbs BaseType until some class declares the name. This lets a derived form such as
            // frmInvoiceActivitybyInvoice reach controls its base declares. A name that no class
            // declares runs past object and throws.
            Type type = form.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null) type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        internal static void Pump()
        {
            // Ten rounds of DoEvents with 20 ms pauses, about 200 ms in all, let work queued by
            // showing a form or changing a combo run before the test reads results.
            for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        /// <summary>
        /// Runs the action, pressing the named button on each message box it shows (closing a box
        /// without that button); returns how many it showed.
        /// </summary>
        internal static int Answering(string button, Action action)
        {
            int shown = 0;
            // A Windows Forms timer ticks on the UI thread. While the action is blocked in a modal
            // message box, that box's own message loop delivers the ticks that answer it.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    // Boxes are found by a type name containing MessageBox. Only the first one
                    // found is handled per tick, so boxes shown in a row are answered one per 200
                    // ms tick.
                    if (!open.GetType().Name.Contains("MessageBox")) continue;
                    shown++;
                    Button answer = null;
                    foreach (Control c in open.Controls)
                        if (c is Button && c.Text.Replace("&", "") == button) answer = (Button)c;
                    // A box without the named button is still closed, so it cannot leave the test
                    // waiting, and it is counted either way.
                    if (answer != null) answer.PerformClick(); else open.Close();
                    break;
                }
            };
            timer.Start();
            // The finally block stops and disposes the timer even when the action throws, so no
            // later box in the test gets answered by it.
            try { action(); } finally { timer.Stop(); timer.Dispose(); }
            return shown;
        }

        internal static DataTable Query(string sql, params object[] values)
        {
            // The values fill the query's ? placeholders in order, as in the WHERE InvoiceNo = ?
            // query below.
            return VALDEROLibrary.dataBase().VALDERODataTable(sql, values);
        }

        /// <summary>Calls the form's named handler or method.</summary>
        internal static void Call(object form, string method, params object[] args)
        {
            // Only non-public instance methods are looked up. Exceptions thrown inside the invoked
            // method arrive wrapped in TargetInvocationException.
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>Types a value into a grid cell as the user does, leaving the edit open.</summary>
        internal static void Type(DataGridView grid, int row, int col, string value)
        {
            grid.CurrentCell = grid.Rows[row].Cells[col];
            // BeginEdit(true) selects the cell text, so assigning the editing control's Text
            // replaces any value already there.
            grid.BeginEdit(true);
            grid.EditingControl.Text = value;
            // Marking the cell dirty makes the grid commit the text and run its validation once
            // the current cell changes. Until then the cell keeps its old value.
            grid.NotifyCurrentCellDirty(true);
        }
    }

    public class InvoiceTests : InvoicingTest
    {
        [Fact]
        public void NewInvoiceIsSavedWithItsLinesTotalsTermsAndDueDate()
        {
            // The customer's terms of 3 are expected to reach the saved invoice.
            Customer customer = NewCustomer("Bob's Shop", 3);
            var form = new frmInvoice();
            form.Show();
            Field<ComboBox>(form, "cboCustomers").SelectedValue = customer.CustomerNo;
            Pump();
            var grid = Field<DataGridView>(form, "dgInvoiceItems");
            // Column 3 is the quantity, 4 the description and 7 the unit price, in this test and
            // the ones below.
            Type(grid, 0, 3, "2");
            Type(grid, 0, 4, "Widgets");
            Type(grid, 0, 7, "50");
            // Moving back to the description commits the unit price typed last, so the save sees
            // it.
            grid.CurrentCell = grid.Rows[0].Cells[4];
            Field<TextBox>(form, "txtDate").Text = "01/03/2024";
            // No message box may appear on save. Closing then answers No to any prompt the close
            // raises.
            Assert.Equal(0, Answering("OK", () => Field<Button>(form, "btnSave").PerformClick()));
            Answering("No", form.Close);

            DataRow invoice = Query("SELECT * FROM tblInvoice").Rows[0];
            Assert.Equal(customer.CustomerNo.ToString(), invoice["CustomerId"].ToString());
            Assert.Equal(CompanyId.ToString(), invoice["CompanyId"].ToString());
            // 2 x 50 gives 100 stored before GST and 10 stored as GST, and the loaded invoice's
            // TotalCost adds them to 110.
            Assert.Equal(100m, Convert.ToDecimal(invoice["TotalCostGST"]));
            Assert.Equal(10m, Convert.ToDecimal(invoice["TotalGST"]));
            Assert.Equal("3", invoice["Terms"].ToString());
            // An invoice dated 1 March 2024 with terms 3 is expected to fall due on 31 March, read
            // back as 20240331.
            Assert.Equal("20240331", invoice["DueDate"].ToString());
            DataTable lines = Query("SELECT * FROM tblInvoiceLine WHERE InvoiceNo = ?", invoice["InvoiceId"]);
            Assert.Single(lines.Rows);
            Assert.Equal("Widgets", lines.Rows[0]["Description"].ToString());
            Assert.Equal(110m, new Invoice(Convert.ToInt64(invoice["InvoiceId"])).TotalCost);
        }

        /// <summary>An unpaid invoice of two lines, 2 x 50 and 1 x 30 with GST, 10% off, opened for editing.</summary>
        private frmInvoice OpenTwoLineInvoice(out Invoice invoice)
        {
            Customer customer = NewCustomer("Bob");
            invoice = new Invoice { CustomerId = customer.CustomerNo, Terms = 1, InvoiceDate = DateTime.Today, Discount = 10 };
            // Each line's discounted amount is 10% of the line: 10 on 2 x 50 and 3 on 1 x 30.
            invoice.InvoiceLines.Add(new InvoiceLine { LineNo = 1, Qty = 2, UnitPrice = 50, Description = "Widgets", Discounted = true, DiscountedAmount = 10 });
            invoice.InvoiceLines.Add(new InvoiceLine { LineNo = 2, Qty = 1, UnitPrice = 30, Description = "Delivery", Discounted = true, DiscountedAmount = 3 });
            invoice.Save();
            var form = new frmInvoice(invoice.InvoiceId, false);
            form.Show();
            // Pumping after Show lets the form finish loading the saved lines before the grid is
            // touched.
            Pump();
            return form;
        }

        [Fact]
        public void ClearedLineCellsAreRefusedOrCountAsZeroAndAClearedDiscountBoxCountsAsNone()
        {
            Invoice invoice;
            frmInvoice form = OpenTwoLineInvoice(out invoice);
            var grid = Field<DataGridView>(form, "dgInvoiceItems");
            // An emptied description is refused with one box once the cell is left. The line is
            // then restored and committed before the next check, and the same happens for an
            // emptied price.
            Type(grid, 0, 4, "");
            Assert.Equal(1, Answering("OK", () => grid.CurrentCell = grid.Rows[0].Cells[3]));
            Type(grid, 0, 4, "Widgets");
            grid.CurrentCell = grid.Rows[0].Cells[3];
            Type(grid, 0, 7, "");
            Assert.Equal(1, Answering("OK", () => grid.CurrentCell = grid.Rows[0].Cells[3]));
            Type(grid, 0, 7, "50");
            grid.CurrentCell = grid.Rows[0].Cells[3];

            // With the discount box cleared, no discount applies, and changing quantity and price
            // raises no box. 3 x 40 = 120 plus the 30 line is 150, and adding 10% GST gives
            // 165.00.
            Field<TextBox>(form, "txtDiscount").Text = "";
            Type(grid, 0, 3, "3");
            Assert.Equal(0, Answering("OK", () => grid.CurrentCell = grid.Rows[0].Cells[4]));
            Type(grid, 0, 7, "40");
            Assert.Equal(0, Answering("OK", () => grid.CurrentCell = grid.Rows[0].Cells[4]));
            Assert.Equal("165.00", Field<TextBox>(form, "txtGrandTotal").Text);
            Answering("No", form.Close);
        }

        [Fact]
        public void EachLineSetToServiceHasItsQuantityFixedAtOneAndLocked()
        {
            Invoice invoice;
            frmInvoice form = OpenTwoLineInvoice(out invoice);
            var grid = Field<DataGridView>(form, "dgInvoiceItems");
            foreach (int row in new[] { 0, 1 })
            {
                // Column 2 holds the line-type combo. Choosing Service through its editing control
                // raises the change the form reacts to, and Pump lets that run before column 3 is
                // checked.
                grid.CurrentCell = grid.Rows[row].Cells[2];
                grid.BeginEdit(true);
                ((ComboBox)grid.EditingControl).SelectedItem = "Service";
                Pump();
                Assert.True(grid.Rows[row].Cells[3].ReadOnly);
                Assert.Equal("1", grid.Rows[row].Cells[3].Value.ToString());
            }
            Answering("No", form.Close);
        }

        [Fact]
        public void DeleteAnsweredNoKeepsTheInvoiceOpenAndUnchanged()
        {
            Invoice invoice;
            frmInvoice form = OpenTwoLineInvoice(out invoice);
            int changed = 0;
            // InvoiceChanged is counted, so a delete answered No must leave the count at 0.
            form.InvoiceChanged += (s, e) => changed++;
            Answering("No", () => Field<Button>(form, "btnDelete").PerformClick());
            Assert.Equal(0, changed);
            Assert.True(form.Visible);
            Assert.Single(Query("SELECT * FROM tblInvoice").Rows);
            Answering("No", form.Close);
        }

        [Fact]
        public void ClickingTheEmptyGridOfANewInvoiceDoesNothing()
        {
            var form = new frmInvoice();
            form.Show();
            var grid = Field<DataGridView>(form, "dgInvoiceItems");
            // The MouseUp handler is called directly with a left click at 5,5 on a grid with no
            // rows. It must neither throw nor add a row.
            Call(form, "dgInvoiceItems_MouseUp", grid, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.Empty(grid.Rows);
            form.Close();
        }

        [Fact]
        public void ViewInvoiceFindsTheActiveCompanysInvoicesByNumberOrCustomer()
        {
            Customer bob = NewCustomer("Bob"), alf = NewCustomer("Alf");
            NewInvoice(bob, new DateTime(2024, 3, 1));
            NewInvoice(alf, new DateTime(2024, 3, 2));
            NewInvoice(bob, new DateTime(2024, 3, 3));
            var other = new Company { CompanyName = "Other" };
            other.Save();
            // The other company's invoice is numbered within that company, so number 1 exists
            // twice and only the active company's must be found.
            AFIcontrol.Instance.ActiveCompanyId = other.CompanyId;
            NewInvoice(NewCustomer("Zed"), new DateTime(2024, 3, 4));
            AFIcontrol.Instance.ActiveCompanyId = CompanyId;

            var form = new frmViewInvoice();
            form.Show();
            var grid = Field<DataGridView>(form, "dgInvoices");
            Assert.Equal(3, grid.Rows.Count);
            Field<TextBox>(form, "txtInvoiceNo").Text = "1";
            Field<Button>(form, "btnFind").PerformClick();
            Assert.Single(grid.Rows);
            // Cell 3 shows the customer name and cell 1 the invoice number.
            Assert.Equal("Bob", grid.Rows[0].Cells[3].Value);
            Field<TextBox>(form, "txtInvoiceNo").Text = "";
            Field<ComboBox>(form, "cboCustomer").SelectedValue = bob.CustomerNo;
            Field<Button>(form, "btnFind").PerformClick();
            Assert.Equal(new[] { "1", "3" }, new[] { grid.Rows[0].Cells[1].Value.ToString(), grid.Rows[1].Cells[1].Value.ToString() });
            form.Close();
        }

        [Fact]
        public void CustomerInvoiceDetailsListsTheChosenCustomersInvoicesOfTheStatus()
        {
            Customer alf = NewCustomer("Alf"), bob = NewCustomer("Bob");
            Invoice paid = NewInvoice(bob, new DateTime(2024, 3, 1));
            NewInvoice(bob, new DateTime(2024, 3, 2));
            NewInvoice(alf, new DateTime(2024, 3, 3));
            var payment = new Payment { CustomerId = bob.CustomerNo, Amount = 110, Date = new DateTime(2024, 3, 5) };
            // Paying the full 110 of invoice 1 makes it paid, while Bob's invoice 2 stays unpaid.
            // Alf's invoice 3 must not appear under either status.
            payment.InvoicePay.Add(new InvoicePayment { InvoiceID = paid.InvoiceId, Amount = 110, GSTFlag = "Yes" });
            payment.save();

            var form = new frmCustomerInvoiceDetails((int)bob.CustomerNo, "Unpaid");
            form.Show();
            var grid = Field<DataGridView>(form, "dgCustomers");
            Assert.Equal(bob.CustomerNo, Convert.ToInt64(Field<ComboBox>(form, "cboCustomer").SelectedValue));
            Assert.Single(grid.Rows);
            Assert.Equal("2", grid.Rows[0].Cells[0].Value.ToString());
            // Changing the status combo alone reloads the grid, with no button pressed.
            Field<ComboBox>(form, "cboStatus").SelectedItem = "Paid";
            Assert.Single(grid.Rows);
            Assert.Equal("1", grid.Rows[0].Cells[0].Value.ToString());
            form.Close();
        }

        [Fact]
        public void DeletingAnInvoiceLeavesAnotherCompanysInvoiceOfTheSameNumber()
        {
            Invoice ours = NewInvoice(NewCustomer("Bob"), new DateTime(2024, 3, 1));
            var other = new Company { CompanyName = "Other" };
            other.Save();
            AFIcontrol.Instance.ActiveCompanyId = other.CompanyId;
            Invoice theirs = NewInvoice(NewCustomer("Zed"), new DateTime(2024, 3, 2));
            AFIcontrol.Instance.ActiveCompanyId = CompanyId;
            // Numbers restart per company, so both invoices are number 1 while their InvoiceIds
            // differ.
            Assert.Equal(ours.InvoiceNo, theirs.InvoiceNo);

            new Invoice(ours.InvoiceId).Delete();

            DataTable left = Query("SELECT InvoiceId FROM tblInvoice");
            Assert.Single(left.Rows);
            Assert.Equal(theirs.InvoiceId, Convert.ToInt64(left.Rows[0][0]));
            // The remaining line's InvoiceNo holds the other invoice's InvoiceId. This shows lines
            // link by id and only our invoice's lines went with it.
            Assert.Equal(theirs.InvoiceId, Convert.ToInt64(Query("SELECT InvoiceNo FROM tblInvoiceLine").Rows[0][0]));
        }

        [Fact]
        public void DeletedLineLeavesTheStoredTotals()
        {
            Invoice invoice = NewInvoice(NewCustomer("Bob"), new DateTime(2024, 3, 1));
            invoice.InvoiceLines.Add(new InvoiceLine { LineNo = 2, Qty = 1, UnitPrice = 60, Description = "Extra" });
            invoice.Save();
            // Deleting the 60 line and saving again must leave the remaining line's totals, 100
            // and 10, and a single stored line.
            invoice.InvoiceLines[1].Delete();
            invoice.Save();

            DataRow stored = Query("SELECT TotalCostGST, TotalGST FROM tblInvoice").Rows[0];
            Assert.Equal(new[] { 100m, 10m }, new[] { Convert.ToDecimal(stored["TotalCostGST"]), Convert.ToDecimal(stored["TotalGST"]) });
            Assert.Single(Query("SELECT ID FROM tblInvoiceLine").Rows);
        }

        [Fact]
        public void NewInvoiceAndItsLineKeepTheirOwnIdsWhenAnotherUsersRowsFollow()
        {
            // Another user's invoice and line are stored straight after this one's, with higher ids.
            VALDEROLibrary.dataBase().executeQuery("CREATE TRIGGER other_invoice AFTER INSERT ON tblInvoice WHEN NEW.CompanyId <> 99 BEGIN INSERT INTO tblInvoice (InvoiceNo, CompanyId) VALUES (1, 99); END");
            VALDEROLibrary.dataBase().executeQuery("CREATE TRIGGER other_line AFTER INSERT ON tblInvoiceLine WHEN NEW.InvoiceNo > 0 BEGIN INSERT INTO tblInvoiceLine (InvoiceNo, Description) VALUES (0, 'Theirs'); END");
            Invoice invoice = NewInvoice(NewCustomer("Bob"), new DateTime(2024, 3, 1));
            invoice.InvoiceLines[0].Description = "Repairs";
            // This second save must update the stored line, since an insert would fire other_line
            // again and leave two Theirs rows.
            invoice.Save();

            // Each read goes by the id the objects hold. An id taken from a trigger's row would
            // give CompanyId 99 or an InvoiceNo of 0 here.
            Assert.Equal(CompanyId, Convert.ToInt64(Query("SELECT CompanyId FROM tblInvoice WHERE InvoiceId = ?", invoice.InvoiceId).Rows[0][0]));
            DataRow line = Query("SELECT InvoiceNo, Description FROM tblInvoiceLine WHERE ID = ?", invoice.InvoiceLines[0].LineId).Rows[0];
            Assert.Equal(invoice.InvoiceId, Convert.ToInt64(line["InvoiceNo"]));
            Assert.Equal("Repairs", line["Description"]);
            Assert.Single(Query("SELECT ID FROM tblInvoiceLine WHERE Description = 'Theirs'").Rows);
        }

        [Fact]
        public void FractionalLineAndDiscountSaveUnderACommaDecimalCulture()
        {
            Customer bob = NewCustomer("Bob");
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE writes 2.5 as 2,5, so any number turned into text with the current culture
            // would reach the database with a comma.
            System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var invoice = new Invoice { CustomerId = bob.CustomerNo, Terms = 1, InvoiceDate = new DateTime(2024, 3, 1), Discount = 2.5m };
                invoice.InvoiceLines.Add(new InvoiceLine { LineNo = 1, Qty = 1.5m, UnitPrice = 20.25m, Description = "Cable" });
                invoice.Save();
                invoice.InvoiceLines[0].Qty = 2.5m;
                invoice.Save();
            }
            finally
            {
                // The culture is restored in finally so a failed save cannot leave later tests
                // running under de-DE.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }

            DataRow line = Query("SELECT Qty, UnitPrice FROM tblInvoiceLine").Rows[0];
            Assert.Equal(new[] { 2.5m, 20.25m }, new[] { Convert.ToDecimal(line["Qty"]), Convert.ToDecimal(line["UnitPrice"]) });
            DataRow invoiceRow = Query("SELECT Discount, TotalCostGST FROM tblInvoice").Rows[0];
            // The updated quantity gives 2.5 x 20.25 = 50.625 stored before GST, with the discount
            // of 2.5 stored as entered.
            Assert.Equal(new[] { 2.5m, 50.625m }, new[] { Convert.ToDecimal(invoiceRow["Discount"]), Convert.ToDecimal(invoiceRow["TotalCostGST"]) });
        }
    }
}
