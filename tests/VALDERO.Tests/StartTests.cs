/*
 * Exercises program start-up against a fresh database. It covers the free-trial and registration
 * forms, and trial expiry read from an encrypted install date in tblControl. It also covers the
 * schema upgrade run when Menu is constructed, and which menu entries show for a licensed package
 * or a cashbook state. Private handlers and text boxes are reached by reflection through Call and
 * Set. RecordInstallDate writes install dates directly, so expiry can be tested without waiting.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    public class StartTests : DatabaseTest
    {
        private static object Call(object target, string method)
        {
            // The handler is invoked with a null sender and EventArgs.Empty. Any exception it
            // throws reaches the test wrapped by Invoke.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(target, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Sets Text on the private TextBox field of that name.
        /// </summary>
        private static void Set(object target, string field, string text)
        {
            ((TextBox)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target)).Text = text;
        }

        private static void RecordInstallDate(DateTime date, string hashCode)
        {
            // Stores "yyyyMMdd##" plus the hash code, encrypted, in row SYS_ID 0 of tblControl. A
            // different hash code makes the date fail frmTrial's check, as the thirty-day test
            // shows.
            string recorded = CryptorEngine.Encrypt(date.ToString("yyyyMMdd") + "##" + hashCode, true);
            VALDEROLibrary.dataBase().executeQuery("UPDATE tblControl SET INSTALL_DATE = ? WHERE SYS_ID = 0", recorded);
        }

        [Fact]
        public void FirstStartTrialRecordsDateAndLetsProgramOpen()
        {
            var engine = new CryptorEngine();
            // A fresh database starts with no trial.
            Assert.False(engine.TrialStarted());

            // The free-trial button records today's date, so the trial is valid and no code is
            // asked for.
            Call(new frmRegistration(), "btnFreeTrial_Click");

            Assert.True(engine.TrialStarted());
            var trial = new frmTrial();
            Assert.True(trial.ValidTrial);
            Assert.False(trial.EnterRegCode);
        }

        [Fact]
        public void TrialIsValidForThirtyDaysFromTheRecordedDate()
        {
            // An install date 29 days back is still valid, but 30 days back is not.
            RecordInstallDate(DateTime.Today.AddDays(-29), VALDEROLibrary.TrialDateHashCode);
            Assert.True(new frmTrial().ValidTrial);

            RecordInstallDate(DateTime.Today.AddDays(-30), VALDEROLibrary.TrialDateHashCode);
            Assert.False(new frmTrial().ValidTrial);

            // Today's date is refused when it carries a different hash code.
            RecordInstallDate(DateTime.Today, "altered");
            Assert.False(new frmTrial().ValidTrial);
        }

        [Fact]
        public void ExpiredTrialLeavesOnlyTheRegistrationCode()
        {
            RecordInstallDate(DateTime.Today.AddDays(-40), VALDEROLibrary.TrialDateHashCode);
            var trial = new frmTrial();
            bool told = false;
            // DataAvailable must be raised when Register is pressed on an expired trial.
            trial.DataAvailable += (s, e) => told = true;
            trial.Show();
            Call(trial, "btnRegister_Click");

            Assert.True(told);
            Assert.True(trial.EnterRegCode);
            Assert.False(trial.ValidTrial);
        }

        [Fact]
        public void RegistrationCodeIsRefusedWithoutIssuedKeys()
        {
            var registration = new frmRegistration("Yes");
            Set(registration, "txtEmail", "owner@example.com");
            Set(registration, "txtRegistrationCode", "ABCDEFGH");

            // The handler throws, and Invoke wraps that exception, hence ThrowsAny.
            Assert.ThrowsAny<Exception>(() => Call(registration, "btnRegister_Click"));

            Assert.False(registration.ValidRegistration);
            DataTable control = VALDEROLibrary.dataBase().VALDERODataTable("SELECT SYS_REG_CODE FROM tblControl WHERE SYS_ID = 0");
            // The code entered is not stored, and SYS_REG_CODE stays empty.
            Assert.Equal("", control.Rows[0]["SYS_REG_CODE"].ToString());
        }

        [Fact]
        public void NewDatabaseIsUpgradedOnceToTheAssemblyVersion()
        {
            // Constructing Menu runs the upgrade, which records the assembly file's product
            // version in SYS_VERSION_NO.
            new Menu();

            string version = FileVersionInfo.GetVersionInfo(typeof(Menu).Assembly.Location).ProductVersion;
            DataTable control = VALDEROLibrary.dataBase().VALDERODataTable("SELECT SYS_VERSION_NO FROM tblControl WHERE SYS_ID = 0");
            Assert.Equal(version, control.Rows[0]["SYS_VERSION_NO"].ToString());
        }

        [Fact]
        public void FailedCompanyTableUpgradeKeepsTheCompaniesAndSaysSo()
        {
            // An older company table without InvoiceHeader: the copy into the rebuilt table fails.
            VALDEROLibrary.dataBase().executeQuery("DROP TABLE tblCompany");
            // This table has no InvoiceHeader column, so copying its rows into the rebuilt table
            // fails.
            VALDEROLibrary.dataBase().executeQuery("CREATE TABLE tblCompany (COMPANY_ID INTEGER PRIMARY KEY AUTOINCREMENT, COMPANY_NAME VARCHAR(30), DEF_ACCOUNT INTEGER DEFAULT 0, ABN TEXT, Address TEXT, PhoneNo TEXT, BSB TEXT, AccountName TEXT, AccountNo TEXT)");
            VALDEROLibrary.dataBase().executeQuery("INSERT INTO tblCompany (COMPANY_NAME) VALUES (?)", "Acme");

            // One message reports the failure. The companies are still there afterwards, and no
            // OldtblCompany table is left behind.
            Assert.Equal(1, InvoicingTest.Answering("OK", () => new Menu()));

            DataTable companies = VALDEROLibrary.dataBase().VALDERODataTable("SELECT COMPANY_NAME FROM tblCompany");
            Assert.Equal("Acme", companies.Rows[0]["COMPANY_NAME"].ToString());
            Assert.Equal(0, VALDEROLibrary.dataBase().VALDERODataTable("SELECT name FROM sqlite_master WHERE name = 'OldtblCompany'").Rows.Count);
        }

        [Theory]
        [InlineData(null, "tsCashbook", "tsInvoice")]
        [InlineData("VALDEROInvoice", "tsInvoice", "tsReceipt")]
        [InlineData("Invoice", "tsCompany", "tsAccount")]
        public void MenuShowsTheEntriesOfTheLicensedPackage(string package, string shown, string hidden)
        {
            var menu = new Menu();
            // The package is set after Menu is built, and Build then rebuilds the strip for it.
            AFIcontrol.Instance.Package = package;
            MenuFactory.getMenu().Build(menu.MainMenuStrip);

            // Available is used rather than Visible. Visible reads false for items on a form that
            // is not shown, while Available reports the item's own setting.
            Assert.True(Find(menu, shown).Available);
            Assert.False(Find(menu, hidden).Available);
        }

        [Fact]
        public void CashbookHidesSetupEntriesUntilItCloses()
        {
            var menu = new Menu();
            AFIcontrol control = AFIcontrol.Instance;
            // closejournal first puts the strip into its non-journal state.
            control.ToolstripSet("closejournal");

            // inactive disables the whole strip. active with journal enables it again but hides
            // the company entry, which closejournal brings back.
            control.ToolstripSet("inactive");
            Assert.False(menu.MainMenuStrip.Enabled);
            control.ToolstripSet("active");
            control.ToolstripSet("journal");
            Assert.True(menu.MainMenuStrip.Enabled);
            Assert.False(Find(menu, "tsCompany").Available);
            control.ToolstripSet("closejournal");
            Assert.True(Find(menu, "tsCompany").Available);
        }

        private static ToolStripItem Find(Menu menu, string name)
        {
            // Only top-level items and one level of their drop-downs are searched, and null is
            // returned when none match. Each top-level item is cast to ToolStripMenuItem.
            foreach (ToolStripMenuItem item in menu.MainMenuStrip.Items)
            {
                if (item.Name == name) return item;
                foreach (ToolStripItem subItem in item.DropDownItems)
                {
                    if (subItem.Name == name) return subItem;
                }
            }
            return null;
        }
    }
}
