/*
 * Supplies rptCalSheet to the Crystal Reports cache. CreateReport makes a new rptCalSheet on the
 * Site of this component. The fixed properties declare it cacheable under the default timeout,
 * without shared database logon info.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace VALDERO.Reports
{
	/// <summary>
	/// Summary description for <see cref="rptCalSheet" />.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedrptCalSheet : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedrptCalSheet()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			// Assigning IsCacheable has no effect; it always reads true.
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
			// Expiry follows the library's DEFAULT_TIMEOUT constant; the empty setter ignores any
			// other value.
			get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;}
			set { }
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			rptCalSheet doc = new rptCalSheet();
			// Copies Site onto the fresh report so both share one container.
			doc.Site = this.Site;
			return doc;
		}

		// If the GetCustomizedCacheKey is overriden then make sure that you override the Clone method
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// No custom key is built from the request; null is returned.
			string key = null;

			return key;
		}
	}
}
