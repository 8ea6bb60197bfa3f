/*
 * Adapts the rptSimpleInvoiceCustom1 report to Crystal Reports' ICachedReport so a report source
 * can cache it. The getters return fixed values: cacheable, no shared database logon info, and the
 * library's default timeout. The setters do nothing, so assigned values are ignored, and
 * GetCustomizedCacheKey returns null, so no custom cache key is supplied.
 */
using System;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using CrystalDecisions.CrystalReports.Engine;
using System.Drawing.Printing;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Drawing.Design;
using System.Drawing;
using System.ComponentModel;

namespace VALDERO.Reports {
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedrptSimpleInvoiceCustom1 : Component, ICachedReport {

        public CachedrptSimpleInvoiceCustom1() {
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut {
            get {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        
        /// <summary>
        /// Builds a new report document on every call and gives it this component's Site.
        /// </summary>
        public virtual ReportDocument CreateReport() {
            rptSimpleInvoiceCustom1 rptdoc = new rptSimpleInvoiceCustom1();
            rptdoc.Site = this.Site;
            return rptdoc;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request) {
            return null;
        }
    }
}
