/*
 * Supplies rptInvoiceActivitybyInvoice to the Crystal Reports cache. CreateReport builds a new
 * rptInvoiceActivitybyInvoice and hands it this component's Site. The hard-coded properties make
 * it cacheable with the default timeout and no shared database logon info.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace VALDERO.Reports
{
	/// <summary>
	/// Summary description for <see cref="rptInvoiceActivitybyInvoice" />.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedrptInvoiceActivitybyInvoice : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedrptInvoiceActivitybyInvoice()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			// Empty setter: IsCacheable cannot be turned off from outside.
			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
			// Reads the library default each time, so assignments here change nothing.
			set { }
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			rptInvoiceActivitybyInvoice doc = new rptInvoiceActivitybyInvoice();
			// Sharing Site places the created report in the same container as this component.
			doc.Site = this.Site;
			return doc;
		}

		// If the GetCustomizedCacheKey is overriden then make sure that you override the Clone method
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Null means the request contributes no custom key.
			string key = null;

			return key;
		}
	}
}
