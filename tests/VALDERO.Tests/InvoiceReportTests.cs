/*
 * Checks the invoice activity reports. The constructor stores four invoices for the active company
 * and one for another company. Run drives a report form over 1 to 16 March and reads back what the
 * opened report viewer was given. Each test compares the report name and invoice numbers for a
 * detailed run and a summary run. frmInvoiceActivitybyInvoice is handled through the
 * frmInvoiceActivity type, so Run serves both forms.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using VALDERO.BusinessObjects;
using Xunit;

namespace VALDERO.Tests
{
    public class InvoiceReportTests : InvoicingTest
    {
        private readonly Customer bob, alf;

        /// <summary>
        /// Invoices 1 to 4 on 5, 10, 15 and 20 March 2024 for Bob, Alf, Bob, Alf, and one of
        /// another company inside the dates.
        /// </summary>
        public InvoiceReportTests()
        {
            bob = NewCustomer("Bob");
            alf = NewCustomer("Alf");
            int day = 5;
            // Days 5, 10, 15 and 20 in turn give invoices 1 to 4 to Bob, Alf, Bob and Alf.
            foreach (Customer c in new[] { bob, alf, bob, alf }) { NewInvoice(c, new DateTime(2024, 3, day)); day += 5; }
            var other = new Company { CompanyName = "Other" };
            other.Save();
            // Switching the active company for one invoice and back puts a row inside the dates
            // that the reports must leave out.
            AFIcontrol.Instance.ActiveCompanyId = other.CompanyId;
            NewInvoice(NewCustomer("Zed"), new DateTime(2024, 3, 12));
            AFIcontrol.Instance.ActiveCompanyId = CompanyId;
        }

        /// <summary>
        /// Runs the form's report from 1 to 16 March and returns the report's title and the
        /// invoice numbers of its rows.
        /// </summary>
        private static string Run(frmInvoiceActivity form, bool summary, Action choose)
        {
            form.Show();
            Field<TextBox>(form, "txtFromDate").Text = "01/03/2024";
            Field<TextBox>(form, "txtToDate").Text = "16/03/2024";
            Field<RadioButton>(form, "rbSummary").Checked = summary;
            choose();
            Field<Button>(form, "btnShow").PerformClick();
            // Closing the criteria form first leaves the report viewer as the only
            // frmDisplayCrystalReport open. Single throws if there is none or more than one.
            form.Close();
            frmDisplayCrystalReport report = Application.OpenForms.OfType<frmDisplayCrystalReport>().Single();
            var document = (ReportDocument)Field<CrystalDecisions.Windows.Forms.CrystalReportViewer>(report, "crViewer").ReportSource;
            // The rows and the report path are read by reflection from non-public fields of the
            // document. The path's file name without extension names the report.
            var rows = (DataTable)typeof(ReportDocument).GetField("data", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
            string path = (string)typeof(ReportDocument).GetField("path", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(document);
            report.Close();
            return System.IO.Path.GetFileNameWithoutExtension(path) + ":" + string.Join(",", rows.Rows.Cast<DataRow>().Select(r => r["InvoiceNo"].ToString()));
        }

        [Fact]
        public void ActivityByCustomerSelectsTheActiveCompanysInvoicesInTheDatesOfTheCustomer()
        {
            // 1 to 16 March holds invoices 1, 2 and 3, while the other company's invoice of 12
            // March is excluded. Choosing Bob then narrows the summary to 1 and 3.
            Assert.Equal("rptInvoiceActivity:1,2,3", Run(new frmInvoiceActivity(), false, () => { }));
            frmInvoiceActivity form = new frmInvoiceActivity();
            Assert.Equal("rptInvoiceSummary:1,3", Run(form, true, () => Field<ComboBox>(form, "cboCustomer").SelectedValue = bob.CustomerNo));
        }

        [Fact]
        public void ActivityByInvoiceSelectsTheInvoiceNumbersInTheDates()
        {
            frmInvoiceActivity form = new frmInvoiceActivitybyInvoice();
            Assert.Equal("rptInvoiceActivitybyInvoice:2,3", Run(form, false, () => { Field<TextBox>(form, "txtFromNo").Text = "2"; Field<TextBox>(form, "txtToNo").Text = "3"; }));
            form = new frmInvoiceActivitybyInvoice();
            // With only the upper number set to 2, the summary takes every number up to 2 inside
            // the dates, giving 1 and 2.
            Assert.Equal("rptInvoiceSummarybyInvoice:1,2", Run(form, true, () => Field<TextBox>(form, "txtToNo").Text = "2"));
        }
    }
}
