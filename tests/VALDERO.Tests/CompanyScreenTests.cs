/*
 * Runs the company selection and system maintenance jobs through the static helpers on
 * frmCompanySel and frmSysMaint, then reads back companies, GST cost centres and the shared
 * AFIcontrol session to see what was kept. SetDefault and SetActive change both the stored rows
 * and the session. Several tests therefore call them in sequence and check which default and
 * active company and account ids moved. The save helpers return null on success and otherwise a
 * message, sometimes prefixed with a number. Each refused save is checked to leave the stored rows
 * unchanged.
 */
using System.Data;
using System.Globalization;
using System.Threading;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    /// <summary>
    /// The company, bank account, chart of accounts and system maintenance screens' jobs, run
    /// through their business objects the way the forms call them.
    /// </summary>
    public class CompanyScreenTests : DatabaseTest
    {
        public CompanyScreenTests()
        {
            // The program needs a day/month/year culture (README); the tests hold it too.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-AU");
        }

        /// <summary>
        /// Saves a company with fixed ABN, address, phone and bank details, and fails the test at
        /// once on any message; stationery defaults to DEFAULTINVOICE.
        /// </summary>
        private static Company AddCompany(string name, int stationery = frmCompanySel.DEFAULTINVOICE)
        {
            var company = new Company();
            // The address holds a CR LF line break, which the re-read in the first test expects
            // back unchanged.
            Assert.Null(frmCompanySel.SaveCompany(company, name, "12 345 678 901", "1 High St\r\nPerth WA 6000", "08 9000 0000",
                                                  "086-000", "Acme Trading", "123456789", stationery));
            return company;
        }

        /// <summary>
        /// Saves an account directly on Account without naming a company; the tests call it while
        /// the company meant to own it is active.
        /// </summary>
        private static Account AddAccount(string name)
        {
            var account = new Account();
            account.AccountName = name;
            account.BSB = "086-000";
            account.BankName = "NAB";
            account.AccountNo = "555";
            // The system, month and year start dates are the same, with the month end inside the
            // year, so ValidateAccount accepts the period.
            account.SystemStartDate = account.MonthStartDate = account.YearStartDate = new System.DateTime(2024, 7, 1);
            account.MonthEndDate = new System.DateTime(2024, 7, 31);
            account.YearEndDate = new System.DateTime(2025, 6, 30);
            // A result of 0 from ValidateAccount means no problem was found, and only then is the
            // account saved.
            Assert.Equal(0, account.ValidateAccount());
            account.Save();
            return account;
        }

        [Fact]
        public void CompanyScreenAddsACompanyWithItsInvoiceDetails()
        {
            // LOGOINVOICE is read back as CompanyStationery 2 below, and PREPRINTEDINVOICE as 1 in
            // the next test.
            Company company = AddCompany("Acme Pty Ltd", frmCompanySel.LOGOINVOICE);

            var reread = new Company(company.CompanyId);
            Assert.Equal("Acme Pty Ltd", reread.CompanyName);
            Assert.Equal("12 345 678 901", reread.ABN);
            Assert.Equal("1 High St\r\nPerth WA 6000", reread.Address);
            Assert.Equal("08 9000 0000", reread.PhoneNo);
            Assert.Equal("086-000", reread.BSB);
            Assert.Equal("Acme Trading", reread.AccountName);
            Assert.Equal("123456789", reread.AccountNo);
            // The stationery frmDisplayCrystalReport.runInvoice picks the invoice layout by.
            Assert.Equal(2, reread.CompanyStationery);
            // With only one company saved, row 0 of LoadCompanies is that company.
            Assert.Equal("Acme Pty Ltd", frmCompanySel.LoadCompanies().Rows[0]["COMPANY_NAME"].ToString());
        }

        [Fact]
        public void CompanyScreenChangesACompanyAndTheSessionTakesItsName()
        {
            Company company = AddCompany("Acme Pty Ltd");
            // Making it default puts its name into the session, and the save below is expected to
            // refresh that name.
            frmCompanySel.SetDefault(company);

            var edit = new Company(company.CompanyId);
            // Blank fields are accepted and stored as empty strings; only the name is required.
            Assert.Null(frmCompanySel.SaveCompany(edit, "Acme Holdings Pty Ltd", "", "", "", "", "", "", frmCompanySel.PREPRINTEDINVOICE));

            var reread = new Company(company.CompanyId);
            Assert.Equal("Acme Holdings Pty Ltd", reread.CompanyName);
            Assert.Equal("", reread.ABN);
            Assert.Equal(1, reread.CompanyStationery);
            // Both session names follow the rename without another SetDefault or SetActive call.
            Assert.Equal("Acme Holdings Pty Ltd", AFIcontrol.Instance.ActiveCompany);
            Assert.Equal("Acme Holdings Pty Ltd", AFIcontrol.Instance.DefaultCompany);
            // The edit updated the existing row instead of adding another.
            Assert.Equal(1, frmCompanySel.LoadCompanies().Rows.Count);
        }

        [Fact]
        public void CompanyScreenRefusesACompanyWithoutAName()
        {
            var company = new Company();
            // A name made only of spaces counts as missing.
            Assert.Equal("The Company Name must be entered",
                         frmCompanySel.SaveCompany(company, "   ", "1", "", "", "", "", "", frmCompanySel.DEFAULTINVOICE));
            // A stationery code of 7 is refused even with a valid name; the message itself is not
            // checked.
            Assert.NotNull(frmCompanySel.SaveCompany(company, "Acme", "1", "", "", "", "", "", 7));
            // Neither refused save stored a company.
            Assert.Equal(0, frmCompanySel.LoadCompanies().Rows.Count);

            Company saved = AddCompany("Acme Pty Ltd");
            var edit = new Company(saved.CompanyId);
            // Blanking the name of a stored company is refused, and the stored name stays as it
            // was.
            Assert.NotNull(frmCompanySel.SaveCompany(edit, "", "", "", "", "", "", "", frmCompanySel.DEFAULTINVOICE));
            Assert.Equal("Acme Pty Ltd", new Company(saved.CompanyId).CompanyName);
        }

        [Fact]
        public void SettingTheFirstCompanyAsDefaultMakesItActiveToo()
        {
            // Menu_Load's prompt when there is no company: the new company becomes default and active.
            Company company = AddCompany("Acme Pty Ltd");
            frmCompanySel.SetDefault(company);

            AFIcontrol control = AFIcontrol.Instance;
            Assert.Equal(company.CompanyId, control.DefaultCompanyId);
            Assert.Equal(company.CompanyId, control.ActiveCompanyId);
            Assert.Equal("Acme Pty Ltd", control.ActiveCompany);
            // No account exists yet, so the active account id stays 0.
            Assert.Equal(0, control.ActiveAccountId);
            // The default flag is set on the stored company as well as in the session.
            Assert.True(new Company(company.CompanyId).isDefault);
        }

        [Fact]
        public void SettingACompanyActiveBringsItsDefaultAccount()
        {
            Company first = AddCompany("First Pty Ltd");
            frmCompanySel.SetDefault(first);
            Company second = AddCompany("Second Pty Ltd");

            AFIcontrol control = AFIcontrol.Instance;
            // SetActive returns 1 here, while the company has no default account, and the active
            // account name is empty; below it returns 0 once one exists.
            Assert.Equal(1, frmCompanySel.SetActive(second));
            Assert.Equal("Second Pty Ltd", control.ActiveCompany);
            Assert.Equal("", control.ActiveAccount);

            Account account = AddAccount("Cheque Account");
            // Made default while Second is active, so the account becomes Second's default
            // account.
            account.setasDefault();
            // Switching to First and back shows that SetActive itself brings in the company's
            // default account.
            frmCompanySel.SetActive(first);
            Assert.Equal(0, frmCompanySel.SetActive(new Company(second.CompanyId)));
            Assert.Equal(second.CompanyId, control.ActiveCompanyId);
            Assert.Equal(account.AccountId, control.ActiveAccountId);
            Assert.Equal("Cheque Account", control.ActiveAccount);
            // The default company stays the first.
            Assert.Equal(first.CompanyId, control.DefaultCompanyId);
        }

        [Fact]
        public void DeletingTheDefaultAndActiveCompanyLeavesNoCompanyToOpen()
        {
            frmCompanySel.SetDefault(AddCompany("Alpha Pty Ltd"));
            AddCompany("Beta Pty Ltd");
            Company gamma = AddCompany("Gamma Temp");
            // Gamma takes over as default from Alpha.
            frmCompanySel.SetDefault(gamma);
            AddAccount("Gamma Cheque").setasDefault();
            // Gamma is set as default again from a re-read object after its account was made
            // default.
            frmCompanySel.SetDefault(new Company(gamma.CompanyId));

            // Deleting Gamma resets DEF_COMPANY to 0 and zeroes all four session ids rather than
            // falling back to Alpha or Beta, which stay stored.
            frmCompanySel.DeleteCompany(gamma);

            AFIcontrol control = AFIcontrol.Instance;
            // DEF_COMPANY is compared as text, so the check holds whatever numeric type the column
            // comes back as.
            Assert.Equal("0", VALDEROLibrary.dataBase().VALDERODataTable("SELECT DEF_COMPANY FROM tblControl").Rows[0][0].ToString());
            Assert.Equal(new long[] { 0, 0, 0, 0 }, new[] { control.DefaultCompanyId, control.DefaultAccountId, control.ActiveCompanyId, control.ActiveAccountId });
            Assert.Equal(2, frmCompanySel.LoadCompanies().Rows.Count);
        }

        [Fact]
        public void CompanyFormOpensOnTheActiveCompany()
        {
            Company company = AddCompany("Acme Pty Ltd");
            frmCompanySel.SetDefault(company);
            // Opening the form with a default and active company must not throw.
            using (var form = new frmCompanySel())
            {
                Assert.Equal("frmCompanySel", form.Name);
            }
        }

        [Fact]
        public void SystemMaintenanceSavesTheGSTCostCentreThatCOAGSTRateReads()
        {
            // COA.GSTRate reads the rate for the Y flag from the cost centre with this id: saving
            // 12.5 makes GSTRate("Y") return 12.5m.
            var gst = new GSTCostCentre(frmSysMaint.GSTCOSTCENTREID);
            // The rate is passed as text for SaveGST to parse; the ampersand and quotes in the
            // description come back unchanged.
            Assert.Null(frmSysMaint.SaveGST(gst, "GST", "Goods & Services Tax 'AU'", "12.5"));

            Assert.Equal(12.5m, COA.GSTRate("Y"));
            // Cost centre 1 holds what was saved through GSTCOSTCENTREID, so both refer to the
            // same row.
            var reread = new GSTCostCentre(1);
            Assert.Equal("GST", reread.GSTCode);
            Assert.Equal("Goods & Services Tax 'AU'", reread.GSTDescription);
        }

        [Fact]
        public void SystemMaintenanceRefusesABadRateAndWritesNothing()
        {
            var gst = new GSTCostCentre(1);
            // Text that is not a number is refused with 1028; 150 parses as a number but is
            // refused with 1029.
            Assert.StartsWith("1028", frmSysMaint.SaveGST(gst, "GST", "Goods and Services Tax", "ten"));
            Assert.StartsWith("1029", frmSysMaint.SaveGST(gst, "GST", "Goods and Services Tax", "150"));
            // A blank code is refused too.
            Assert.NotNull(frmSysMaint.SaveGST(gst, "", "Goods and Services Tax", "10"));
            // The shipped rate of 10 is still in force, so none of the three refusals wrote
            // anything.
            Assert.Equal(10m, COA.GSTRate("Y"));
        }

        [Fact]
        public void SystemMaintenanceFormOpensOnTheCostCentre()
        {
            // Opening the form against the shipped cost centre must not throw.
            using (var form = new frmSysMaint())
            {
                Assert.Equal("frmSysMaint", form.Name);
            }
        }
    }
}
