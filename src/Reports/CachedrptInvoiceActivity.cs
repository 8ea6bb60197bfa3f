/*
 * Supplies rptInvoiceActivity to the Crystal Reports cache. CreateReport returns a fresh
 * rptInvoiceActivity sited like this component. The constant properties keep it cacheable, leave
 * database logon info unshared and use the default cache timeout.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace VALDERO.Reports
{
	/// <summary>
	/// Summary description for <see cref="rptInvoiceActivity" />.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedrptInvoiceActivity : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedrptInvoiceActivity()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get { return false; }
			// ShareDBLogonInfo stays false whatever is assigned, because the setter is empty.
			set { }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
			// Any assigned timeout is dropped; DEFAULT_TIMEOUT is always returned.
			set { }
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			rptInvoiceActivity doc = new rptInvoiceActivity();
			// Each call gives a separate report object that shares only the Site.
			doc.Site = this.Site;
			return doc;
		}

		// If the GetCustomizedCacheKey is overriden then make sure that you override the Clone method
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Returning null supplies no key derived from the request.
			string key = null;

			return key;
		}
	}
}
