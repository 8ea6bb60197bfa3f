/*
 * Drives the customer list and invoice forms as a user would, clicking buttons and setting
 * controls found by name through Field, then checks tblCustomers. Message boxes are answered
 * through Answering. One test picks a customer from the list that the invoice screen opens: a
 * timer does the picking, because the list is shown while the invoice's button click is still
 * running. Another adds a trigger that inserts a second customer straight after each insert, to
 * check that a new customer keeps its own number.
 */
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using VALDERO.VALDEROInvoice;
using Xunit;

namespace VALDERO.Tests
{
    public class CustomerTests : InvoicingTest
    {
        [Fact]
        public void CustomerListAddsAndChangesACustomerOfTheActiveCompany()
        {
            var form = new frmCustomerList();
            form.Show();
            // New clears the fields; the first Save adds the customer, and the second Save, after
            // Suburb changes, must change that same row, as the single row below proves.
            Field<Button>(form, "btnNew").PerformClick();
            Field<TextBox>(form, "txtName").Text = "Bob's Shop";
            Field<TextBox>(form, "txtSuburb").Text = "Perth";
            // Terms is set through the combo's value as a long and is read back as Terms 2.
            Field<ComboBox>(form, "cboTerms").SelectedValue = 2L;
            Field<Button>(form, "btnSave").PerformClick();
            Field<TextBox>(form, "txtSuburb").Text = "Fremantle";
            Field<Button>(form, "btnSave").PerformClick();
            form.Close();

            var rows = Query("SELECT CustomerNo, CompanyId FROM tblCustomers").Rows;
            Assert.Single(rows);
            // The customer is stamped with the active company's id from the test base.
            Assert.Equal(CompanyId.ToString(), rows[0]["CompanyId"].ToString());
            var saved = new Customer(System.Convert.ToInt64(rows[0]["CustomerNo"]));
            Assert.Equal("Bob's Shop", saved.CustomerName);
            Assert.Equal("Fremantle", saved.Suburb);
            Assert.Equal(2, saved.Terms);
        }

        [Fact]
        public void DeleteIsRefusedWhileTheCustomerHasInvoices()
        {
            Customer alf = NewCustomer("Alf"), bob = NewCustomer("Bob");
            NewInvoice(alf, System.DateTime.Today);
            var form = new frmCustomerList();
            form.Show();
            var grid = Field<DataGridView>(form, "dgCustomers");

            // Row 0 is Alf, the customer with an invoice, and the delete is refused with a box
            // answered OK.
            grid.CurrentCell = grid.Rows[0].Cells[1];
            Assert.Equal(1, Answering("OK", () => Field<Button>(form, "btnDelete").PerformClick()));
            grid.CurrentCell = grid.Rows[1].Cells[1];
            // Bob has no invoices, so the one box is a Yes confirmation and the delete goes ahead.
            Assert.Equal(1, Answering("Yes", () => Field<Button>(form, "btnDelete").PerformClick()));
            form.Close();

            var rows = Query("SELECT CustomerName FROM tblCustomers").Rows;
            Assert.Single(rows);
            Assert.Equal("Alf", rows[0]["CustomerName"]);
        }

        [Fact]
        public void InvoicePicksItsCustomerThroughTheCustomerList()
        {
            // Bob is added first, yet row 0 of the list is Alf, whose terms of 2 are then copied
            // into the invoice.
            NewCustomer("Bob", 3);
            Customer alf = NewCustomer("Alf", 2);
            var invoice = new frmInvoice();
            invoice.Show();
            // This Windows Forms timer ticks on the UI thread, so it runs while the click below
            // waits for the list to close.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (!(open is frmCustomerList)) continue;
                    timer.Stop();
                    var grid = Field<DataGridView>(open, "dgCustomers");
                    grid.CurrentCell = grid.Rows[0].Cells[1];
                    Field<Button>(open, "btnSelect").PerformClick();
                    break;
                }
            };
            timer.Start();
            Field<Button>(invoice, "btnSelect").PerformClick();

            Assert.Equal(alf.CustomerNo, System.Convert.ToInt64(Field<ComboBox>(invoice, "cboCustomers").SelectedValue));
            Assert.Equal(2L, Field<ComboBox>(invoice, "cboTerms").SelectedValue);
            // Closing the invoice asks a question, which is answered No.
            Answering("No", invoice.Close);
        }

        [Fact]
        public void NewCustomerKeepsItsOwnNumberWhenAnotherUsersCustomerIsSavedRightAfter()
        {
            // Another user's customer is stored straight after this one, with the higher number.
            VALDEROLibrary.dataBase().executeQuery("CREATE TRIGGER another_user AFTER INSERT ON tblCustomers WHEN NEW.CustomerName <> 'Zed' BEGIN INSERT INTO tblCustomers (CompanyId, CustomerName, Suburb) VALUES (99, 'Zed', 'Hobart'); END");
            // Bob's insert fires the trigger, so company 99's Zed is the most recent row when
            // Bob's number is taken.
            Customer bob = NewCustomer("Bob");
            bob.Suburb = "Perth";
            // This second Save must update Bob's row by his own number, leaving Zed's suburb as
            // Hobart.
            bob.Save();

            Assert.Equal("Bob", Query("SELECT CustomerName FROM tblCustomers WHERE CustomerNo = ?", bob.CustomerNo).Rows[0][0]);
            Assert.Equal("Perth", new Customer(bob.CustomerNo).Suburb);
            Assert.Equal("Hobart", Query("SELECT Suburb FROM tblCustomers WHERE CustomerName = 'Zed'").Rows[0][0]);
        }
    }
}
