/*
 * Checks two stored settings on a fresh database. A company saved and marked default becomes the
 * active company when the session is initialised. A new GST cost centre is stored next to the
 * shipped one, which keeps its rate of 10.
 */
using System.Data;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    public class CompanyTests : DatabaseTest
    {
        [Fact]
        public void SavedDefaultCompanyIsLoadedBySession()
        {
            var company = new Company { CompanyName = "Acme Pty Ltd" };
            company.Save();
            company.setasDefault();

            AFIcontrol control = AFIcontrol.Instance;
            // Initialise is what turns the stored default into the active company, since nothing
            // made it active before.
            control.Initialise(null);

            Assert.Equal("Acme Pty Ltd", control.ActiveCompany);
            Assert.Equal(company.CompanyId, control.ActiveCompanyId);
            DataTable row = VALDEROLibrary.dataBase().VALDERODataTable("SELECT DEF_COMPANY FROM tblControl WHERE SYS_ID = 0");
            Assert.Equal(company.CompanyId.ToString(), row.Rows[0]["DEF_COMPANY"].ToString());
        }

        [Fact]
        public void NewGSTCostCentreIsStored()
        {
            var gst = new GSTCostCentre { GSTRate = 15, GSTCode = "VAT", GSTDescription = "Value Added Tax" };
            gst.Save();

            var reread = new GSTCostCentre(gst.GSTId);
            Assert.Equal(new[] { "VAT", "Value Added Tax" }, new[] { reread.GSTCode, reread.GSTDescription });
            Assert.Equal(15m, reread.GSTRate);
            Assert.Equal(10m, new GSTCostCentre(1).GSTRate);
        }
    }
}
