// The reports that the Cached*.cs components create. Their layouts were in designer-made .rpt files that are
// not part of this source, so each is a plain report class; the CrystalDecisions stand-in shows what it is given.
using CrystalDecisions.CrystalReports.Engine;

namespace VALDERO.Reports
{
    public class rptByCOA : ReportClass { }
    public class rptCalSheet : ReportClass { }
    public class rptInvoiceActivity : ReportClass { }
    public class rptInvoiceActivitybyInvoice : ReportClass { }
    public class rptInvoiceCustom : ReportClass { }
    public class rptSimpleInvoiceCustom : ReportClass { }
    public class rptSimpleInvoiceCustom1 : ReportClass { }
    public class rptSimpleInvoiceLogo : ReportClass { }
    public class rptStatement : ReportClass { }
}
