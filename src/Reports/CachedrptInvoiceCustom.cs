/*
 * Supplies rptInvoiceCustom to the Crystal Reports cache. CreateReport returns a new
 * rptInvoiceCustom carrying this component's Site. The three constant properties make it cacheable
 * under the default timeout, without shared database logon info.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace VALDERO.Reports
{
	/// <summary>
	/// Summary description for <see cref="rptInvoiceCustom" />.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedrptInvoiceCustom : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedrptInvoiceCustom()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			// Values assigned to these three properties are ignored by their empty setters.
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
			// Uses the library's DEFAULT_TIMEOUT constant for every request.
			get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
			set { }
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			rptInvoiceCustom doc = new rptInvoiceCustom();
			// Every call makes a new report; only the Site is carried over from this component.
			doc.Site = this.Site;
			return doc;
		}

		// If the GetCustomizedCacheKey is overriden then make sure that you override the Clone method
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// No key is derived from the request; the method returns null.
			string key = null;

			return key;
		}
	}
}
