/*
 * Supplies rptByCOA to the Crystal Reports cache. CreateReport builds a new rptByCOA that carries
 * this component's Site. The fixed properties mark it cacheable under the default timeout, with no
 * shared database logon info.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace VALDERO.Reports
{
	/// <summary>
	/// Summary description for <see cref="rptByCOA" />.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions),"report.bmp")]
	public class CachedrptByCOA : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport
	{
		public CachedrptByCOA()
		{
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get { return true; }
			// These setters discard the assigned value, so the getters keep returning the same
			// constants.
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
			set { }
		}

		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
		{
			rptByCOA doc = new rptByCOA();
			// The new report is given this component's Site, so it sits in the same container.
			doc.Site = this.Site;
			return doc;
		}

		// If the GetCustomizedCacheKey is overriden then make sure that you override the Clone method
		public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Null means no request-specific key is supplied.
			string key = null;

			return key;
		}
	}
}
