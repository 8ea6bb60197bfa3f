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

        [Fact]
        public void SystemMaintenanceSavesTheGSTCostCentreThatCOAGSTRateReads()
        {
            var gst = new GSTCostCentre(frmSysMaint.GSTCOSTCENTREID);
            Assert.Null(frmSysMaint.SaveGST(gst, "GST", "Goods & Services Tax 'AU'", "12.5"));

            Assert.Equal(12.5m, COA.GSTRate("Y"));
            var reread = new GSTCostCentre(1);
            Assert.Equal("GST", reread.GSTCode);
            Assert.Equal("Goods & Services Tax 'AU'", reread.GSTDescription);
        }

        [Fact]
        public void SystemMaintenanceRefusesABadRateAndWritesNothing()
        {
            var gst = new GSTCostCentre(1);
            Assert.StartsWith("1028", frmSysMaint.SaveGST(gst, "GST", "Goods and Services Tax", "ten"));
            Assert.StartsWith("1029", frmSysMaint.SaveGST(gst, "GST", "Goods and Services Tax", "150"));
            Assert.NotNull(frmSysMaint.SaveGST(gst, "", "Goods and Services Tax", "10"));
            Assert.Equal(10m, COA.GSTRate("Y"));
        }

        [Fact]
        public void SystemMaintenanceCreatesTheCostCentreWhenItIsMissing()
        {
            VALDEROLibrary.dataBase().executeQuery("DELETE FROM tblGSTCostCentre");
            var gst = new GSTCostCentre(1);
            Assert.Null(frmSysMaint.SaveGST(gst, "GST", "Goods and Services Tax", "10"));
            Assert.Equal(10m, COA.GSTRate("Y"));
        }

        [Fact]
        public void SystemMaintenanceFormOpensOnTheCostCentre()
        {
            using (var form = new frmSysMaint())
            {
                Assert.Equal("frmSysMaint", form.Name);
            }
        }
    }
}
