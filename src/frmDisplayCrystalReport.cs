/*
 * Fills a Crystal Reports viewer with one of several account, transaction or invoice reports, or
 * prints that report directly. Each public run method builds an SQL string from its arguments and
 * from the AFIcontrol singleton (active company, active account, database type). It fetches a
 * DataTable through the AFIdbase returned by VALDEROLibrary.dataBase() and loads a .rpt file from
 * the reports folder under the startup path. It then binds the table and sets header formula
 * fields as quoted Crystal strings. Most methods end by printing one copy or by handing the
 * document to crViewer; runInvoice always shows it in the viewer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using VALDERO;
using VALDERO.BusinessObjects;
using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// Summary description for frmDisplayCrystalReport.
    /// </summary>
    public class frmDisplayCrystalReport : Form
    {
        /// <summary>
        /// Codes compared with Company.CompanyStationery in runInvoice. 0 picks the plain layout, 1
        /// the Custom file and 2 the Logo file. Any other value falls back to the plain layout, as
        /// 0 does.
        /// </summary>
        const int DEFAULTINVOICE = 0;
        const int PREPRINTEDINVOICE = 1;
        const int LOGOINVOICE = 2;
        /// <summary>
        /// Designer container; Dispose releases it only when it is not null.
        /// </summary>
        private IContainer components;

        //declare report viewer & report doc
        private CrystalReportViewer crViewer;
        /// <summary>
        /// Form-level document that SetParamValue writes formula text into. Every run method builds
        /// and binds its own local ReportDocument instead, so this field plays no part in them.
        /// </summary>
        ReportDocument myReportDocument = new ReportDocument();

        /// <summary>
        /// Only creates the viewer, docked to fill the form. Nothing is queried or loaded until a
        /// caller invokes one of the run methods.
        /// </summary>
        public frmDisplayCrystalReport()
        {
            //init windows objects			
            InitializeComponent();
        }

        //set a string parameter value - uses the forumla objects, unit name is a field
        private void SetParamValue(string paramName, string paramValue)
        {
            //iterate all parameters,asign if the name matches
            for (int i = 0; i < myReportDocument.DataDefinition.FormulaFields.Count; i++)
                if (myReportDocument.DataDefinition.FormulaFields[i].FormulaName == "{" + paramName + "}")
                    myReportDocument.DataDefinition.FormulaFields[i].Text = "\"" + paramValue + "\"";
        }

        #region rptReconSum

        /// <summary>
        /// Prints or shows rptReconSum for the account active in AFIcontrol at call time; no
        /// account id is passed in. The query returns only tblAccount rows whose ACCOUNT_ID equals
        /// that active id. The ReportName argument is used only as the title formula.
        /// </summary>
        public void runReconSum(string ReportName, bool PrintDirect)
        {
            // The three values read here decide both the query filter and the account and company
            // names in the report header.
            AFIcontrol _mcontrol = AFIcontrol.Instance;
            string _activeAccount = _mcontrol.ActiveAccount;
            long _activeAccountId = _mcontrol.ActiveAccountId;
            string _activeCompany = _mcontrol.ActiveCompany;

            // Set the cursor as an hourglass
            Cursor.Current = Cursors.WaitCursor;
            // Each run method allocates its own table and document, so one call never sees rows or
            // formulas left by another.
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();
            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            // The active id is a long, so it is concatenated as plain digits with no quoting.
            string _SQL = " SELECT * FROM tblAccount WHERE ACCOUNT_ID = " + _activeAccountId;

            // VALDERODataSet runs the same SQL before VALDERODataTable. Only the table returned by
            // the second call is bound to the report.
            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);
            // Open Crystal Report
            myReportDoc.Load(Application.StartupPath + "//reports//rptReconSum.rpt");

            // The Access file is looked for directly in the startup folder, the folder that also
            // holds the reports subfolder.
            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            // All run methods that call ConfigureLogonInfo build this same connection description.
            // Only DatabaseName carries a location: the full path of the .accdb file.
            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";

            // Set the datasource property of the object to tblDataTable (from Database)

            myReportDoc.SetDataSource(_tblDataTable);
            // Called after SetDataSource in this method. It clears the document's
            // DataSourceConnections and gives every table in the report and its subreports the
            // connection built above.
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            // Stays empty, so the DatePeriod formula becomes '' and the header shows no period for
            // this report.
            string _Period = "";


            // Each formula receives a Crystal string literal wrapped in single quotes. For the
            // account and company names, every apostrophe is doubled first, so a name containing
            // one still forms a single closed literal. StringNullVal supplies the value that is
            // escaped.
            myReportDoc.DataDefinition.FormulaFields["ReportName"].Text = "'" + ReportName + "'";
            myReportDoc.DataDefinition.FormulaFields["AccountName"].Text = "'" + VALDEROLibrary.StringNullVal(_activeAccount).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["CompanyName"].Text = "'" + VALDEROLibrary.StringNullVal(_activeCompany).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _Period + "'";

            // The wait cursor set at the start is restored before printing or display begins.
            Cursor.Current = Cursors.Default;
            // PrintToPrinter(1, false, 0, 0) sends one uncollated copy; start and end page 0 mean
            // the whole report. Otherwise the document becomes the viewer's source and its first
            // page is displayed.
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                // AutoScroll is set on the viewer only in this method among the run methods.
                crViewer.AutoScroll = true;
                crViewer.ShowFirstPage();
            }
        }
        #endregion

        #region rptStatement

        /// <summary>
        /// Reports transactions dated from FromDate to ToDate inclusive. When Account is exactly
        /// "all" it covers every account of the active company; otherwise it covers the account
        /// with AccountId. The test is case-sensitive, so "All" or any other text takes the
        /// single-account path.
        /// </summary>
        public void runStatement(string FromDate, string ToDate,
            string ReportName, string Account, long AccountId, bool PrintDirect)
        {
            // dbType chooses between two SQL shapes throughout; only the exact string "MSAccess"
            // selects the Access form.
            AFIcontrol _mcontrol = AFIcontrol.Instance;

            // Set the cursor as an hourglass
            Cursor.Current = Cursors.WaitCursor;

            string _SQL;
            
            // The MSAccess branch spells out its joins, and any other dbType reads the
            // qryStatement view. Both account branches below always append a WHERE, which lets the
            // date conditions start with AND.
            if (_mcontrol.dbType == "MSAccess")
            {
                // tblGSTCostCentre sits in the FROM list with no join condition, so every
                // transaction row is paired with every cost-centre row. The GSTId condition added
                // below keeps only rows for frmSysMaint.GSTCOSTCENTREID. With one such row, each
                // transaction appears once and carries its GST_DESC.
                _SQL = " SELECT tblAccount.ACCOUNT_ID, tblTransact.COMPANY_ID, tblTransact.TRANS_DATE, tblAccount.CURR_YR_END_DT, tblAccount.OPEN_BAL_MTH, tblAccount.OPEN_BAL_YR, tblAccount.USER_BANK_STAT_AMOUNT, tblAccount.OUTSTAND_PAY, tblCOA.COA_NAME, tblCOA.COA_DESC, tblGSTCostCentre.GST_DESC, tblTransact.REC_AMT, tblTransact.PAY_AMT, tblTransact.COA_TYPE, tblTransact.GST_FLAG, tblTransact.NET_AMT, tblTransact.GST_AMT FROM tblGSTCostCentre, (tblAccount INNER JOIN tblTransact ON tblAccount.ACCOUNT_ID = tblTransact.ACCOUNT_ID) INNER JOIN tblCOA ON tblTransact.COA_ID = tblCOA.COAid";
            }
            else
            {
                _SQL = "SELECT * FROM qryStatement ";
            }

            string _ActiveCompany;

            // Shown verbatim as DatePeriod: the two date strings joined by " To ".
            string _DateRange = FromDate + " To " + ToDate;

            string _ReportName = ReportName;

            // _ReportName ends up as the AccountName header text: "All" in this branch, the stored
            // account name in the other.
            if (Account == "all")
            {
                _ReportName = "All";

                // Company-wide rows are selected by the active company id, not by any id passed
                // in.
                long _CompanyId = _mcontrol.ActiveCompanyId;
                _ActiveCompany = _mcontrol.ActiveCompany;

                if (_mcontrol.dbType == "MSAccess")
                {
                    // Both the cost-centre restriction and the company restriction go into one
                    // WHERE, so the date clause that follows joins them with AND.
                    _SQL += " WHERE tblGSTCostCentre.GSTId = " + frmSysMaint.GSTCOSTCENTREID + " AND tblTransact.COMPANY_ID = " + _CompanyId;
                }
                else
                {
                    // The view exposes COMPANY_ID under its own name, so one condition suffices
                    // here.
                    _SQL += " WHERE qryStatement.COMPANY_ID = " + _CompanyId;
                }
            }

            else
            {
                // The company name comes from AFIcontrol on both paths, whatever account is
                // requested.
                _ActiveCompany = _mcontrol.ActiveCompany;

                // The Account object is built only to read AccountName for the header; the query
                // filters by the AccountId number itself.
                Account _account = new Account(AccountId);
                _ReportName = _account.AccountName;

                if (_mcontrol.dbType == "MSAccess")
                {
                    // Same cost-centre restriction as the company branch, narrowed to one
                    // tblAccount row instead of one company.
                    _SQL += " WHERE tblGSTCostCentre.GSTId = " + frmSysMaint.GSTCOSTCENTREID + " AND tblAccount.ACCOUNT_ID = " + AccountId;
                }
                else
                {
                    _SQL += " WHERE ACCOUNT_ID = " + AccountId;
                }
            }
            // Both dates pass through VALDEROLibrary.AccessDate before entering the SQL. The
            // bounds are inclusive at both ends, and rows come back in TRANS_DATE order, which is
            // the order the statement lists them.
            if (_mcontrol.dbType == "MSAccess")
            {
                _SQL += " AND tblTransact.TRANS_DATE >= " + VALDEROLibrary.AccessDate(FromDate) + " AND tblTransact.TRANS_DATE <= " + VALDEROLibrary.AccessDate(ToDate) + " ORDER BY tblTransact.TRANS_DATE";
            }
            else
            {
                _SQL += " AND TRANS_DATE >= " + VALDEROLibrary.AccessDate(FromDate) + " AND TRANS_DATE <= " + VALDEROLibrary.AccessDate(ToDate) + " ORDER BY TRANS_DATE";
            }
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();
            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            aFIbase.VALDERODataSet(_SQL);
            // The returned table holds only the rows selected above; the statement report adds no
            // selection formula of its own.
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            //load crystal report
            myReportDoc.Load(Application.StartupPath + "//reports//rptStatement.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";

            // Binding happens before ConfigureLogonInfo in this method.
            myReportDoc.SetDataSource(_tblDataTable);
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            // The title is the caller's ReportName, while AccountName receives _ReportName, the
            // resolved name or "All".
            myReportDoc.DataDefinition.FormulaFields["ReportName"].Text = "'" + ReportName + "'";
            myReportDoc.DataDefinition.FormulaFields["AccountName"].Text = "'" + VALDEROLibrary.StringNullVal(_ReportName).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["CompanyName"].Text = "'" + VALDEROLibrary.StringNullVal(_ActiveCompany).Replace("'", "''") + "'";
            // _DateRange is not escaped, unlike the two name fields above it.
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DateRange + "'";

            Cursor.Current = Cursors.Default;
            // No selection formula is set on either path; the rows bound to the document are
            // exactly the rows printed or shown.
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }

        }

        #endregion

        #region rptOutstanding

        /// <summary>
        /// Lists banked transactions of type XnType that are not yet cleared, for one account or
        /// for the whole active company when Account is "all". The SQL narrows rows only by company
        /// or account and by BANKED_AMT &gt; 0. The cleared test and the type test happen later in
        /// a Crystal selection formula, so the bound table can hold rows the report then leaves
        /// out.
        /// </summary>
        public void runOutstanding(string XnType, string Account,
                        long AccountId, bool PrintDirect)
        {
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();

            // Set the cursor as an hourglass

            Cursor.Current = Cursors.WaitCursor;
            AFIdbase aFIbase = VALDEROLibrary.dataBase();
            AFIcontrol _mcontrol = AFIcontrol.Instance;

            // _activeAccount only seeds _ReportName, and both branches below replace it.
            string _activeAccount = _mcontrol.ActiveAccount;
            long _activeAccountId = _mcontrol.ActiveAccountId;
            string _activeCompany = _mcontrol.ActiveCompany;
            long _activeCompanyId = _mcontrol.ActiveCompanyId;

            // tblCOA rows match transactions on id, type and company together. A transaction whose
            // COA_TYPE or COMPANY_ID differs from its chart entry therefore has no row in the
            // result.
            string _SQL = " SELECT tblCOA.COA_NAME, tblCOA.COA_TYPE, tblCOA.COA_DESC, tblCOA.COA_GST, tblTransact.* FROM tblCOA INNER JOIN tblTransact ON (tblCOA.COAid = tblTransact.COA_ID) " +
                        "AND (tblCOA.COA_TYPE = tblTransact.COA_TYPE) AND(tblCOA.Company_id = tblTransact.COMPANY_ID)";

            string _ReportName = _activeAccount;

            // An exact "all" widens the report to the active company; any other value uses
            // AccountId.
            if (Account == "all")
            {
                _ReportName = "All";
                // Uses the active company id captured from AFIcontrol above.
                _SQL += " WHERE tblTransact.COMPANY_ID = " + _activeCompanyId;
            }
            else
            {
                _activeCompany = _mcontrol.ActiveCompany;

                Account _account = new Account(AccountId);
                _ReportName = _account.AccountName;

                // Both branches leave a WHERE in place, which the AND clause on the next statement
                // relies on.
                _SQL += "  WHERE ACCOUNT_ID = " + AccountId;
            }
            // Only rows with a positive banked amount reach the report; zero and negative amounts
            // are left out for both receipts and payments.
            _SQL += " AND BANKED_AMT > 0";

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            // Open Crystal Report
            myReportDoc.Load(Application.StartupPath + "//reports//rptOutstanding.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";

            // Set the datasource property of the object to tblDataTable (from Database)

            myReportDoc.SetDataSource(_tblDataTable);
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            // Title text: XnType "JNR" gives Outstanding Receipts, and every other value,
            // including an empty string, gives Outstanding Payments.
            string ReportName = "";

            if (XnType == "JNR")
            {
                ReportName = "Outstanding Receipts";
            }
            else
            {
                ReportName = "Outstanding Payments";
            }

            // No DatePeriod formula is set for this report.
            myReportDoc.DataDefinition.FormulaFields["ReportName"].Text = "'" + ReportName + "'";
            myReportDoc.DataDefinition.FormulaFields["AccountName"].Text = "'" + VALDEROLibrary.StringNullVal(_ReportName).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["CompanyName"].Text = "'" + VALDEROLibrary.StringNullVal(_activeCompany).Replace("'", "''") + "'";

            // Crystal selection formula that keeps rows whose CLEARED field is false and whose
            // TRANS_TYPE equals XnType, plus the same scope as the SQL. For Account "all" and
            // company id 5 it reads: not {qryOutstanding.CLEARED} AND  {qryOutstanding.TRANS_TYPE}
            // = 'JNR' AND {qryOutstanding.COMPANY_ID} = 5.
            string _ReportFilter = "not {qryOutstanding.CLEARED} AND  {qryOutstanding.TRANS_TYPE} = '" + XnType + "'" +
                (Account == "all" ? " AND {qryOutstanding.COMPANY_ID} = " + _activeCompanyId : " AND {qryOutstanding.ACCOUNT_ID} = " + AccountId);

            // The viewer gets the document and the formula before the branch, so the direct-print
            // path also leaves the report loaded in the viewer.
            crViewer.ReportSource = myReportDoc;
            crViewer.SelectionFormula = _ReportFilter;
            crViewer.ShowCloseButton = true;

            Cursor.Current = Cursors.Default;
            if (PrintDirect == true)
            {
                // PrintToPrinter prints the document itself, not what the viewer shows, so the
                // formula is put on the document's RecordSelectionFormula before printing.
                myReportDoc.RecordSelectionFormula = _ReportFilter;
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                // These three lines repeat the assignments made before the branch, then display
                // the first page.
                crViewer.ReportSource = myReportDoc;
                crViewer.SelectionFormula = _ReportFilter;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }

        #endregion

        #region rptByCOA

        /// <summary>
        /// Reports receipts (XnType "JNR") or payments (any other value) grouped by chart of
        /// account for a date range, for one account or the whole active company. One DataTable
        /// feeds the main report and its three subreports. Each part then receives its own Crystal
        /// selection formula that picks which of those rows it shows.
        /// </summary>
        public void runCOA(string XnType, string FromDate, string ToDate,
                                string Account, long AccountId, bool PrintDirect)
        {
            AFIcontrol _mcontrol = AFIcontrol.Instance;

            Cursor.Current = Cursors.WaitCursor;

            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();
            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            // Replaced in every branch below. The name qryCOA survives only in the Crystal
            // formulas, which refer to {qryCOA...} fields.
            string _SQL = " SELECT * FROM qryCOA";

            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;
            string _ActiveCompany = _mcontrol.ActiveCompany;
            string _ActiveAccount = _mcontrol.ActiveAccount;
            long _ActiveAccountId = _mcontrol.ActiveAccountId;

            // Starts as the active account name; both branches replace it.
            string _ReportName = _ActiveAccount;

            if (Account == "all")
            {
                _ReportName = "All";
                if (_mcontrol.dbType == "MSAccess")
                {
                    // The Access form returns TRANS_DATE as stored. tblGSTCostCentre is joined by
                    // a comma and narrowed to one cost centre by GSTId.
                    _SQL = "SELECT tblCOA.COA_DESC, tblTransact.TRANS_TYPE, tblCOA.COA_NAME, tblTransact.BANKED_AMT, tblTransact.PAYER_PAYEE, tblTransact.REF_NO, tblTransact.TRANS_DATE, tblTransact.NET_AMT, tblTransact.GST_AMT, tblTransact.GST_FLAG, tblTransact.COMPANY_ID, tblTransact.ACCOUNT_ID, tblGSTCostCentre.GST_CODE, tblGSTCostCentre.GST_DESC FROM tblGSTCostCentre, tblCOA INNER JOIN tblTransact ON tblCOA.COAid = tblTransact.COA_ID WHERE tblGSTCostCentre.GSTId = " + frmSysMaint.GSTCOSTCENTREID + " AND tblTransact.COMPANY_ID = " + _ActiveCompanyId;
                }
                else
                {
                    // Other databases rebuild TRANS_DATE from stored text in yyyymmdd form.
                    // Characters 7-8, 5-6 and 1-4 are joined with ' / ', giving dd / mm / yyyy
                    // under the same column name the report reads.
                    _SQL = "SELECT tblCOA.COA_DESC, tblTransact.TRANS_TYPE, tblCOA.COA_NAME, tblTransact.BANKED_AMT, tblTransact.PAYER_PAYEE, tblTransact.REF_NO, " +
                        " substr(tblTransact.TRANS_DATE, 7, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 5, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 1, 4) AS TRANS_DATE, " +
                        " tblTransact.NET_AMT, tblTransact.GST_AMT, tblTransact.GST_FLAG, tblTransact.COMPANY_ID, tblTransact.ACCOUNT_ID, tblGSTCostCentre.GST_CODE, tblGSTCostCentre.GST_DESC" +
                        " FROM tblGSTCostCentre, tblCOA INNER JOIN tblTransact ON tblCOA.COAid = tblTransact.COA_ID WHERE tblGSTCostCentre.GSTId = " + frmSysMaint.GSTCOSTCENTREID + " AND tblTransact.COMPANY_ID = " + _ActiveCompanyId;
                }
            }

            else
            {
                _ActiveCompany = _mcontrol.ActiveCompany;

                // Used only to put the account's stored name in the header.
                Account _account = new Account(AccountId);
                _ReportName = _account.AccountName;
                if (_mcontrol.dbType == "MSAccess")
                {
                    // Same column list as the company-wide Access query, but restricted to
                    // tblTransact.ACCOUNT_ID.
                    _SQL = "SELECT tblCOA.COA_DESC, tblTransact.TRANS_TYPE, tblCOA.COA_NAME, tblTransact.BANKED_AMT, tblTransact.PAYER_PAYEE, tblTransact.REF_NO, tblTransact.TRANS_DATE, tblTransact.NET_AMT, tblTransact.GST_AMT, tblTransact.GST_FLAG, tblTransact.COMPANY_ID, tblTransact.ACCOUNT_ID, tblGSTCostCentre.GST_CODE, tblGSTCostCentre.GST_DESC FROM tblGSTCostCentre, tblCOA INNER JOIN tblTransact ON tblCOA.COAid = tblTransact.COA_ID  WHERE tblGSTCostCentre.GSTId = " + frmSysMaint.GSTCOSTCENTREID + " AND tblTransact.ACCOUNT_ID = " + AccountId;
                }
                else
                {
                    // Same date reformatting as the company-wide branch, with the account
                    // restriction instead of the company one.
                    _SQL = "SELECT tblCOA.COA_DESC, tblTransact.TRANS_TYPE, tblCOA.COA_NAME, tblTransact.BANKED_AMT, tblTransact.PAYER_PAYEE, tblTransact.REF_NO, " +
                                        " substr(tblTransact.TRANS_DATE, 7, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 5, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 1, 4) AS TRANS_DATE, " +
                                        " tblTransact.NET_AMT, tblTransact.GST_AMT, tblTransact.GST_FLAG, tblTransact.COMPANY_ID, tblTransact.ACCOUNT_ID, tblGSTCostCentre.GST_CODE, tblGSTCostCentre.GST_DESC" +
                                        " FROM tblGSTCostCentre, tblCOA INNER JOIN tblTransact ON tblCOA.COAid = tblTransact.COA_ID  WHERE tblGSTCostCentre.GSTId = " + frmSysMaint.GSTCOSTCENTREID + " AND tblTransact.ACCOUNT_ID = " + AccountId;
                }
            }

            // Any XnType other than "JNR" is queried as 'JNP'. The Crystal formulas further down
            // use XnType exactly as passed.
            if (XnType == "JNR")
            {
                _SQL += " AND TRANS_TYPE = 'JNR' ";
            }
            else
            {
                _SQL += " AND TRANS_TYPE = 'JNP' ";
            }

            // The date bounds and sort go last, after the type condition, so they always follow an
            // existing WHERE. ORDER BY uses the qualified tblTransact columns, and rows on the
            // same date keep TRANS_ID order.
            _SQL += " AND tblTransact.TRANS_DATE >= " + VALDEROLibrary.AccessDate(FromDate) + " AND tblTransact.TRANS_DATE <= " + VALDEROLibrary.AccessDate(ToDate) + " ORDER BY tblTransact.TRANS_DATE ASC, tblTransact.TRANS_ID ASC";

            aFIbase.VALDERODataSet(_SQL);
            // This single table is bound to the main report and to every subreport below.
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            myReportDoc.Load(Application.StartupPath + "//reports//rptByCOA.rpt");

            // Also used for the logon info that ConfigureLogonInfo applies to the subreports.
            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";

            // The main report is bound first; the three subreports are bound separately because
            // each is its own document.
            myReportDoc.SetDataSource(_tblDataTable);

            // The names GSTReport, GSTxns and COAGrandTotal must match subreports in rptByCOA.rpt.
            // Each one's connections are cleared before it is given the shared DataTable.
            myReportDoc.Subreports["GSTReport"].DataSourceConnections.Clear();
            myReportDoc.Subreports["GSTxns"].DataSourceConnections.Clear();
            myReportDoc.Subreports["COAGrandTotal"].DataSourceConnections.Clear();

            myReportDoc.Subreports["GSTReport"].SetDataSource(_tblDataTable);
            myReportDoc.Subreports["GSTxns"].SetDataSource(_tblDataTable);
            myReportDoc.Subreports["COAGrandTotal"].SetDataSource(_tblDataTable);

            // Runs after all four bindings. It clears the connections again and sets logon info on
            // every table of the main report and each subreport.
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            string _Report = "";

            // Title by type: "JNR" gives receipts, anything else gives payments.
            if (XnType == "JNR")
            {
                _Report = "Receipts by Chart of Account";
            }
            else
            {
                _Report = "Payments by Chart of Account";
            }

            // Joined with " To ", the same form runStatement uses.
            string _DatePeriod = FromDate + " To " + ToDate;

            myReportDoc.DataDefinition.FormulaFields["ReportName"].Text = "'" + _Report + "'";
            myReportDoc.DataDefinition.FormulaFields["AccountName"].Text = "'" + VALDEROLibrary.StringNullVal(_ReportName).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["CompanyName"].Text = "'" + VALDEROLibrary.StringNullVal(_ActiveCompany).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DatePeriod + "'";

            // The main report and GSTReport take rows whose GST_FLAG is not 'T', and GSTxns takes
            // only the 'T' rows. COAGrandTotal filters on type alone, with no company or account
            // term. For XnType "JNP" and account 42, GSTxns reads: {qryCOA.TRANS_TYPE} = 'JNP' AND
            // {qryCOA.GST_FLAG} = 'T'  AND {qryCOA.ACCOUNT_ID} = 42.
            string _ReportFilter = "{qryCOA.TRANS_TYPE} = '" + XnType + "' AND {qryCOA.GST_FLAG} <> 'T'";
            string _GSTReportFilter = "{qryCOA.TRANS_TYPE} = '" + XnType + "' AND {qryCOA.GST_FLAG} <> 'T' ";
            string _GSTxnsFilter = "{qryCOA.TRANS_TYPE} = '" + XnType + "' AND {qryCOA.GST_FLAG} = 'T' ";
            string _GrandTotalFilter = "{qryCOA.TRANS_TYPE} = '" + XnType + "' ";

            // The scope term mirrors the SQL branch: company id for "all", otherwise the account
            // id.
            if (Account == "all")
            {
                _ReportFilter += " AND {qryCOA.COMPANY_ID} = " + _ActiveCompanyId;
                _GSTReportFilter += " AND {qryCOA.COMPANY_ID} = " + _ActiveCompanyId;
                _GSTxnsFilter += " AND {qryCOA.COMPANY_ID} = " + _ActiveCompanyId;
            }
            else
            {
                _ReportFilter += " AND {qryCOA.ACCOUNT_ID} = " + AccountId;
                _GSTReportFilter += " AND {qryCOA.ACCOUNT_ID} = " + AccountId;
                _GSTxnsFilter += " AND {qryCOA.ACCOUNT_ID} = " + AccountId;
            }

            // Subreport formulas are set on the document, so they hold for printing and viewing
            // alike. Only the main formula is placed differently: on the document when printing,
            // on the viewer otherwise.
            myReportDoc.Subreports["GSTReport"].RecordSelectionFormula = _GSTReportFilter;
            myReportDoc.Subreports["GSTxns"].RecordSelectionFormula = _GSTxnsFilter;
            myReportDoc.Subreports["COAGrandTotal"].RecordSelectionFormula = _GrandTotalFilter;

            Cursor.Current = Cursors.Default;

            if (PrintDirect == true)
            {
                // The viewer is not used on this path, so the main filter must be on the document
                // before PrintToPrinter.
                myReportDoc.RecordSelectionFormula = _ReportFilter;
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                // Here the main filter is given to the viewer's SelectionFormula rather than to
                // the document.
                crViewer.ReportSource = myReportDoc;
                crViewer.SelectionFormula = _ReportFilter;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }

        #endregion

        #region rptRecPay

        /// <summary>
        /// Lists receipts or payments in date order with bank name and account number, for one
        /// account or the whole active company. Apart from dates and type, the rows come only from
        /// the SQL built here. The one Crystal formula, set on the viewer, repeats the type test.
        /// </summary>
        public void runRecPay(string XnType, string FromDate, string ToDate,
                            string Account, long AccountId, bool PrintDirect)
        {
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();

            Cursor.Current = Cursors.WaitCursor;

            // Replaced in every branch below.
            string _SQL = " SELECT * FROM qryRecPay";
            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            AFIcontrol _mcontrol = AFIcontrol.Instance;

            string _ActiveAccount = _mcontrol.ActiveAccount;
            long _ActiveAccountId = _mcontrol.ActiveAccountId;

            string _ActiveCompany = _mcontrol.ActiveCompany;
            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;

            string _ReportName = _ActiveAccount;

            if (Account == "all")
            {
                _ReportName = "All";
                if (_mcontrol.dbType == "MSAccess")
                {
                    // tblCOA matches on both type and id; tblAccount is joined to supply BANK_NAME
                    // and ACCOUNT_NO for each transaction's account.
                    _SQL = "SELECT tblCOA.COA_DESC, tblAccount.BANK_NAME, tblAccount.ACCOUNT_NO, tblTransact.TRANS_DATE, tblTransact.PAYER_PAYEE, tblTransact.REF_NO, tblTransact.BANKED_AMT, tblTransact.NET_AMT, " +
                        "   tblTransact.GST_AMT, tblTransact.TRANS_TYPE, tblTransact.ACCOUNT_ID, tblTransact.COMPANY_ID  FROM(tblCOA INNER JOIN tblTransact ON(tblCOA.COA_TYPE = tblTransact.COA_TYPE) " +
                        " AND(tblCOA.COAid = tblTransact.COA_ID)) INNER JOIN tblAccount ON tblTransact.ACCOUNT_ID = tblAccount.ACCOUNT_ID WHERE tblTransact.COMPANY_ID = " + _ActiveCompanyId;
                }
                else
                {
                    // Non-Access form: TRANS_DATE is rebuilt from yyyymmdd text as dd / mm / yyyy,
                    // and the joins are unchanged.
                    _SQL = "SELECT tblCOA.COA_DESC, tblAccount.BANK_NAME, tblAccount.ACCOUNT_NO," +
                            " substr(tblTransact.TRANS_DATE, 7, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 5, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 1, 4) AS TRANS_DATE, " +
                            " tblTransact.PAYER_PAYEE, tblTransact.REF_NO," +
                            " tblTransact.BANKED_AMT, tblTransact.NET_AMT, " +
                            " tblTransact.GST_AMT, tblTransact.TRANS_TYPE, tblTransact.ACCOUNT_ID, tblTransact.COMPANY_ID  " +
                            " FROM(tblCOA INNER JOIN tblTransact ON(tblCOA.COA_TYPE = tblTransact.COA_TYPE) " +
                            " AND(tblCOA.COAid = tblTransact.COA_ID)) INNER JOIN tblAccount ON tblTransact.ACCOUNT_ID = tblAccount.ACCOUNT_ID WHERE tblTransact.COMPANY_ID = " + _ActiveCompanyId;
                }
            }

            else
            {
                _ActiveCompany = _mcontrol.ActiveCompany;

                Account _account = new Account(AccountId);
                _ReportName = _account.AccountName;
                if (_mcontrol.dbType == "MSAccess")
                {
                    // The single-account query also selects TRANS_ID, which the company-wide query
                    // does not; both sort by it.
                    _SQL = "SELECT tblCOA.COA_DESC, tblAccount.BANK_NAME, tblAccount.ACCOUNT_NO, tblTransact.TRANS_ID, tblTransact.TRANS_DATE, tblTransact.PAYER_PAYEE, tblTransact.REF_NO, tblTransact.BANKED_AMT, tblTransact.NET_AMT, " +
                            "   tblTransact.GST_AMT, tblTransact.TRANS_TYPE, tblTransact.ACCOUNT_ID, tblTransact.COMPANY_ID  FROM(tblCOA INNER JOIN tblTransact ON(tblCOA.COA_TYPE = tblTransact.COA_TYPE) " +
                            " AND(tblCOA.COAid = tblTransact.COA_ID)) INNER JOIN tblAccount ON tblTransact.ACCOUNT_ID = tblAccount.ACCOUNT_ID WHERE tblTransact.ACCOUNT_ID = " + AccountId;
                }
                else
                {
                    _SQL = "SELECT tblCOA.COA_DESC, tblAccount.BANK_NAME, tblAccount.ACCOUNT_NO, tblTransact.TRANS_ID," +
                            " substr(tblTransact.TRANS_DATE, 7, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 5, 2) || ' / ' || substr(tblTransact.TRANS_DATE, 1, 4) AS TRANS_DATE, " +
                            " tblTransact.PAYER_PAYEE, tblTransact.REF_NO," +
                            " tblTransact.BANKED_AMT, tblTransact.NET_AMT, " +
                            " tblTransact.GST_AMT, tblTransact.TRANS_TYPE, tblTransact.ACCOUNT_ID, tblTransact.COMPANY_ID  " +
                            " FROM(tblCOA INNER JOIN tblTransact ON(tblCOA.COA_TYPE = tblTransact.COA_TYPE) " +
                            " AND(tblCOA.COAid = tblTransact.COA_ID)) INNER JOIN tblAccount ON tblTransact.ACCOUNT_ID = tblAccount.ACCOUNT_ID WHERE tblTransact.ACCOUNT_ID = " + AccountId;
                }
            }

            // Any XnType other than "JNR" is queried as 'JNP'.
            if (XnType == "JNR")
            {
                _SQL += " AND TRANS_TYPE = 'JNR' ";
            }
            else
            {
                _SQL += " AND TRANS_TYPE = 'JNP' ";
            }

            // Dates bound both ends inclusively, after the WHERE that every branch supplies.
            _SQL += " AND TRANS_DATE >= " + VALDEROLibrary.AccessDate(FromDate) + " AND TRANS_DATE <= " + VALDEROLibrary.AccessDate(ToDate) + " ORDER BY tblTransact.TRANS_DATE ASC, tblTransact.TRANS_ID ASC";

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            myReportDoc.Load(Application.StartupPath + "//reports//rptRecPay.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";
            // Set the datasource property of the object to tblDataTable (from Database)

            myReportDoc.SetDataSource(_tblDataTable);
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            string _Report = "";

            if (XnType == "JNR")
            {
                // The title follows the same JNR-or-else rule as the SQL type condition.
                _Report = "Receipts by Transaction Date";
            }
            else
            {
                _Report = "Payments by Transaction Date";
            }

            // Worded as "From A to B", unlike the " To " form used by runStatement and runCOA.
            string _DatePeriod = "From " + FromDate + " to " + ToDate;

            myReportDoc.DataDefinition.FormulaFields["ReportName"].Text = "'" + _Report + "'";
            myReportDoc.DataDefinition.FormulaFields["AccountName"].Text = "'" + VALDEROLibrary.StringNullVal(_ReportName).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["CompanyName"].Text = "'" + VALDEROLibrary.StringNullVal(_ActiveCompany).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DatePeriod + "'";

            // Only the viewer receives this formula. The print path prints the document without
            // it, and its rows are still limited to one type by the SQL.
            string _ReportFilter = "{qryRecPay.TRANS_TYPE} = '" + XnType + "'";
            crViewer.SelectionFormula = _ReportFilter;

            Cursor.Current = Cursors.Default;
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }

        #endregion

        #region rptCalSheet

        /// <summary>
        /// Builds the calculation sheet from raw tblTransact rows in a date range, with no type
        /// filter and no ORDER BY, for one account or the whole active company. Only the account,
        /// company and period formulas are set; there is no ReportName formula.
        /// </summary>
        public void runCalcSheet(string FromDate, string ToDate, string Account, long AccountId, bool PrintDirect)
        {
            // Set the cursor as an hourglass
            Cursor.Current = Cursors.WaitCursor;

            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();
            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            // Replaced in both branches below; each replacement carries its own WHERE, so the date
            // clause can start with AND.
            string _SQL = " SELECT * FROM tblTransact";

            AFIcontrol _mcontrol = AFIcontrol.Instance;

            string _ActiveAccount = _mcontrol.ActiveAccount;
            long _ActiveAccountId = _mcontrol.ActiveAccountId;

            string _ActiveCompany = _mcontrol.ActiveCompany;
            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;

            _ActiveCompany = _mcontrol.ActiveCompany;
            _ActiveAccount = _mcontrol.ActiveAccount;

            // An exact "all" sets the header to "All" and filters by the active company id.
            if (Account == "all")
            {
                _ActiveAccount = "All";
                _SQL = " SELECT * FROM tblTransact WHERE COMPANY_ID = " + _ActiveCompanyId;
            }

            else
            {
                _ActiveCompany = _mcontrol.ActiveCompany;

                // The account is looked up only for its name; the SQL filters on AccountId.
                Account _account = new Account(AccountId);
                _ActiveAccount = _account.AccountName;

                _SQL = " SELECT * FROM tblTransact WHERE ACCOUNT_ID = " + AccountId;
            }

            // Inclusive date bounds, converted through VALDEROLibrary.AccessDate as in the other
            // reports.
            _SQL += " AND TRANS_DATE >= " + VALDEROLibrary.AccessDate(FromDate) + " AND TRANS_DATE <= " + VALDEROLibrary.AccessDate(ToDate);

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            myReportDoc.Load(Application.StartupPath + "//reports//rptCalSheet.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";


            // Bound before ConfigureLogonInfo; no selection formula is used, so every fetched row
            // is reported.
            myReportDoc.SetDataSource(_tblDataTable);

            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            // Worded "From A To B".
            string _DatePeriod = "From " + FromDate + " To " + ToDate;

            myReportDoc.DataDefinition.FormulaFields["AccountName"].Text = "'" + VALDEROLibrary.StringNullVal(_ActiveAccount).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["CompanyName"].Text = "'" + VALDEROLibrary.StringNullVal(_ActiveCompany).Replace("'", "''") + "'";
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DatePeriod + "'";

            Cursor.Current = Cursors.Default;
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }

        #endregion

        #region rptInvoiceActivity

        /// <summary>
        /// Lists invoices with customer, payment date and the GST split of each linked payment.
        /// Filtering comes only from WhereSQL, which is placed after the FROM clause and before
        /// ORDER BY, so it must be empty or start with WHERE. FromDate and ToDate only form the
        /// DatePeriod text.
        /// </summary>
        public void runInvoiceActivity(string WhereSQL, string FromDate, string ToDate, bool PrintDirect)
        {
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();

            Cursor.Current = Cursors.WaitCursor;

            AFIcontrol _mcontrol = AFIcontrol.Instance;

            string _SQL = "";

            if (_mcontrol.dbType == "MSAccess")
            {
                // PaymentDate, GST and PreGST are correlated subqueries keyed on
                // tblInvoice.InvoiceId. A payment of 110 flagged 'Yes' gives GST 10 and PreGST
                // 100; an unflagged one gives GST 0 and PreGST 110. TotalPaid adds the GST and
                // non-GST paid amounts. The LEFT JOIN keeps invoices that have no payment row.
                _SQL = " SELECT " +
                    " tblCustomers.CustomerNo, tblCustomers.CustomerName, tblInvoice.InvoiceDate, tblInvoice.InvoiceStatus, tblInvoice.InvoiceNo, tblInvoice.AmountPaidGST, " +
                    "  tblInvoice.TotalGST, tblInvoice.TotalCostGST, tblInvoice.TotalCostNonGST, (SELECT " +
                    "  tblPayment.PaymentDate FROM tblPayment WHERE tblPayment.PaymentNo = (SELECT tblInvoicePayment.PaymentNo FROM tblInvoicePayment WHERE tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    " ) " +
                    " ) AS PaymentDate, (SELECT " +
                    " IIf(tblInvoicePayment.GSTFlag = 'Yes', tblInvoicePayment.PaymentAmount / 11, 0) " +
                    " AS GST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    "  ) AS GST, (SELECT " +
                    " tblInvoicePayment.PaymentAmount - IIf(tblInvoicePayment.GSTFlag = 'Yes', tblInvoicePayment.PaymentAmount / 11, 0) AS PreGST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    "  ) AS PreGST, [tblInvoice].[AmountPaidNonGST]+[tblInvoice].[AmountPaidGST] AS TotalPaid " +
                    " FROM(tblInvoice INNER JOIN tblCustomers ON (tblInvoice.CustomerId = tblCustomers.CustomerNo) AND(tblInvoice.CompanyId = tblCustomers.CompanyId)) " +
                    " LEFT JOIN tblInvoicePayment ON tblInvoice.InvoiceId = tblInvoicePayment.InvoiceNo ";
            }
            else
            {
                // Uses CASE instead of IIf. InvoiceDate is rebuilt from yyyymmdd as dd / mm / yyyy
                // with spaced slashes, while PaymentDate is rebuilt as dd/mm/yyyy with no spaces.
                _SQL = " SELECT " +
                    " tblCustomers.CustomerNo, tblCustomers.CustomerName, substr(tblInvoice.InvoiceDate,7,2) || ' / ' || substr(tblInvoice.InvoiceDate,5,2) || ' / ' || substr(tblInvoice.InvoiceDate,1,4) AS InvoiceDate, " +
                    " tblInvoice.InvoiceStatus, tblInvoice.InvoiceNo, tblInvoice.AmountPaidGST, " +
                    " tblInvoice.TotalGST, tblInvoice.TotalCostGST, tblInvoice.TotalCostNonGST, " +
                    " (SELECT " +
                    " substr(tblPayment.PaymentDate,7,2) || '/' || substr(tblPayment.PaymentDate,5,2) || '/' || substr(tblPayment.PaymentDate,1,4) " +
                    " FROM tblPayment WHERE tblPayment.PaymentNo = (SELECT tblInvoicePayment.PaymentNo " +
                    " FROM tblInvoicePayment WHERE tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId) " +
                    " ) AS PaymentDate, " +
                    " (SELECT " +
                    " CASE tblInvoicePayment.GSTFlag " +
                    " WHEN 'Yes' THEN(tblInvoicePayment.PaymentAmount / 11) ELSE 0 END " +
                    " AS GST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    " ) AS GST, " +
                    " (SELECT " +
                    " tblInvoicePayment.PaymentAmount - CASE tblInvoicePayment.GSTFlag WHEN 'Yes' THEN tblInvoicePayment.PaymentAmount / 11 ELSE 0 END AS PreGST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    " ) AS PreGST, " +
                    " tblInvoice.AmountPaidNonGST + tblInvoice.AmountPaidGST AS TotalPaid " +
                    " FROM(tblInvoice INNER JOIN tblCustomers ON(tblInvoice.CustomerId = tblCustomers.CustomerNo) AND(tblInvoice.CompanyId = tblCustomers.CompanyId)) " +
                    " LEFT JOIN tblInvoicePayment ON tblInvoice.InvoiceId = tblInvoicePayment.InvoiceNo ";
            }
            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            string _ActiveAccount = _mcontrol.ActiveAccount;
            long _ActiveAccountId = _mcontrol.ActiveAccountId;

            string _ActiveCompany = _mcontrol.ActiveCompany;
            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;

            // For WhereSQL "WHERE tblInvoice.CompanyId = 3" the statement ends: WHERE
            // tblInvoice.CompanyId = 3 ORDER BY tblInvoice.InvoiceDate ASC. The qualified name
            // refers to the table column, so in the non-Access form sorting uses the stored
            // yyyymmdd value, not the reformatted alias.
            _SQL = _SQL + " " + WhereSQL + " ORDER BY tblInvoice.InvoiceDate ASC ";

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            myReportDoc.Load(Application.StartupPath + "//reports//rptInvoiceActivity.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";
            // Set the datasource property of the object to tblDataTable (from Database)

            myReportDoc.SetDataSource(_tblDataTable);
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            string _DatePeriod = "From " + FromDate + " to " + ToDate;

            // DatePeriod is the only formula set; there is no company or account header for this
            // report.
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DatePeriod + "'";

            Cursor.Current = Cursors.Default;
            // Same print-or-view choice as the other run methods, with no selection formula.
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }
        #endregion

        #region rptInvoiceActivitybyInvoice

        /// <summary>
        /// Runs the same invoice-activity query and steps as runInvoiceActivity, but renders
        /// rptInvoiceActivitybyInvoice.rpt. The WhereSQL rules are the same: empty or starting with
        /// WHERE, inserted before ORDER BY.
        /// </summary>
        public void runInvoiceActivitybyInvoice(string WhereSQL, string FromDate, string ToDate, bool PrintDirect)
        {
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();

            Cursor.Current = Cursors.WaitCursor;

            AFIcontrol _mcontrol = AFIcontrol.Instance;

            string _SQL = "";
            if (_mcontrol.dbType == "MSAccess")
            {
                // Access form: each payment amount flagged 'Yes' is split into GST, one eleventh
                // of it, and PreGST, the remainder. The LEFT JOIN keeps unpaid invoices.
                _SQL = " SELECT " +
                    " tblCustomers.CustomerNo, tblCustomers.CustomerName, tblInvoice.InvoiceDate, tblInvoice.InvoiceStatus, tblInvoice.InvoiceNo, tblInvoice.AmountPaidGST, " +
                    "  tblInvoice.TotalGST, tblInvoice.TotalCostGST, tblInvoice.TotalCostNonGST, (SELECT " +
                    "  tblPayment.PaymentDate FROM tblPayment WHERE tblPayment.PaymentNo = (SELECT tblInvoicePayment.PaymentNo FROM tblInvoicePayment WHERE tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    " ) " +
                    " ) AS PaymentDate, (SELECT " +
                    " IIf(tblInvoicePayment.GSTFlag = 'Yes', tblInvoicePayment.PaymentAmount / 11, 0) " +
                    " AS GST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    "  ) AS GST, (SELECT " +
                    " tblInvoicePayment.PaymentAmount - IIf(tblInvoicePayment.GSTFlag = 'Yes', tblInvoicePayment.PaymentAmount / 11, 0) AS PreGST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    "  ) AS PreGST, [tblInvoice].[AmountPaidNonGST]+[tblInvoice].[AmountPaidGST] AS TotalPaid " +
                    " FROM(tblInvoice INNER JOIN tblCustomers ON (tblInvoice.CustomerId = tblCustomers.CustomerNo) AND(tblInvoice.CompanyId = tblCustomers.CompanyId)) " +
                    " LEFT JOIN tblInvoicePayment ON tblInvoice.InvoiceId = tblInvoicePayment.InvoiceNo ";
            }
            else
            {
                // Dividing by 11.0 makes the division real, so in engines that divide integers as
                // integers an amount of 100 flagged 'Yes' gives a GST of about 9.09 rather than 9.
                _SQL = " SELECT " +
                    " tblCustomers.CustomerNo, tblCustomers.CustomerName, substr(tblInvoice.InvoiceDate,7,2) || ' / ' || substr(tblInvoice.InvoiceDate,5,2) || ' / ' || substr(tblInvoice.InvoiceDate,1,4) AS InvoiceDate, " +
                    " tblInvoice.InvoiceStatus, tblInvoice.InvoiceNo, tblInvoice.AmountPaidGST, " +
                    " tblInvoice.TotalGST, tblInvoice.TotalCostGST, tblInvoice.TotalCostNonGST, " +
                    " (SELECT " +
                    " substr(tblPayment.PaymentDate,7,2) || '/' || substr(tblPayment.PaymentDate,5,2) || '/' || substr(tblPayment.PaymentDate,1,4) " +
                    " FROM tblPayment WHERE tblPayment.PaymentNo = (SELECT tblInvoicePayment.PaymentNo " +
                    " FROM tblInvoicePayment WHERE tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId) " +
                    " ) AS PaymentDate, " +
                    " (SELECT " +
                    " CASE tblInvoicePayment.GSTFlag " +
                    " WHEN 'Yes' THEN(tblInvoicePayment.PaymentAmount / 11.0) ELSE 0 END " +
                    " AS GST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    " ) AS GST, " +
                    " (SELECT " +
                    " tblInvoicePayment.PaymentAmount - CASE tblInvoicePayment.GSTFlag WHEN 'Yes' THEN tblInvoicePayment.PaymentAmount / 11.0 ELSE 0 END AS PreGST " +
                    " FROM tblInvoicePayment Where tblInvoicePayment.InvoiceNo = tblInvoice.InvoiceId " +
                    " ) AS PreGST, " +
                    " tblInvoice.AmountPaidNonGST + tblInvoice.AmountPaidGST AS TotalPaid " +
                    " FROM(tblInvoice INNER JOIN tblCustomers ON(tblInvoice.CustomerId = tblCustomers.CustomerNo) AND(tblInvoice.CompanyId = tblCustomers.CompanyId)) " +
                    " LEFT JOIN tblInvoicePayment ON tblInvoice.InvoiceId = tblInvoicePayment.InvoiceNo ";
            }

            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            string _ActiveAccount = _mcontrol.ActiveAccount;
            long _ActiveAccountId = _mcontrol.ActiveAccountId;

            string _ActiveCompany = _mcontrol.ActiveCompany;
            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;

            // Filter text from the caller goes in as given, followed by the invoice-date sort.
            _SQL = _SQL + " " + WhereSQL + " ORDER BY tblInvoice.InvoiceDate ASC";

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            myReportDoc.Load(Application.StartupPath + "//reports//rptInvoiceActivitybyInvoice.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";
            // Set the datasource property of the object to tblDataTable (from Database)

            myReportDoc.SetDataSource(_tblDataTable);
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            string _DatePeriod = "From " + FromDate + " to " + ToDate;

            // Only the period text is set on this report.
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DatePeriod + "'";

            Cursor.Current = Cursors.Default;
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }
        #endregion

        #region rptInvoiceSummary

        /// <summary>
        /// Summarises invoices with due date, terms description, totals and amounts paid. The query
        /// is the same for every dbType, with no date reformatting. WhereSQL is spliced in as in
        /// the activity reports, and rows are sorted by invoice number.
        /// </summary>
        public void runInvoiceSummary(string WhereSQL, string FromDate, string ToDate, bool PrintDirect)
        {
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();

            Cursor.Current = Cursors.WaitCursor;

            // The INNER JOIN to tblTerms keeps only invoices whose Terms value has a matching
            // tblTerms ID.
            string _SQL = " SELECT tblInvoice.InvoiceNo, tblCustomers.CustomerName,  tblInvoice.InvoiceDate, tblInvoice.DueDate, " +
                            " tblTerms.Description, tblInvoice.InvoiceStatus, tblInvoice.TotalCostGST, tblInvoice.TotalCostNonGST, " +
                            " tblInvoice.TotalGST, tblInvoice.AmountPaidNonGST, tblInvoice.AmountPaidGST FROM(tblInvoice INNER JOIN tblCustomers ON tblInvoice.CustomerId = tblCustomers.CustomerNo) " +
                            " INNER JOIN tblTerms ON tblInvoice.Terms = tblTerms.ID ";

            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            AFIcontrol _mcontrol = AFIcontrol.Instance;

            string _ActiveAccount = _mcontrol.ActiveAccount;
            long _ActiveAccountId = _mcontrol.ActiveAccountId;

            string _ActiveCompany = _mcontrol.ActiveCompany;
            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;


            // WhereSQL must be empty or begin with WHERE, because ORDER BY follows it directly.
            _SQL = _SQL + " " + WhereSQL + " ORDER BY tblInvoice.InvoiceNo ASC";

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            myReportDoc.Load(Application.StartupPath + "//reports//rptInvoiceSummary.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";
            // Set the datasource property of the object to tblDataTable (from Database)

            myReportDoc.SetDataSource(_tblDataTable);
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            string _DatePeriod = "From " + FromDate + " to " + ToDate;

            // FromDate and ToDate appear only here, as header text; they do not filter any rows.
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DatePeriod + "'";

            Cursor.Current = Cursors.Default;
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }
        #endregion

        #region rptInvoiceSummarybyInvoice

        /// <summary>
        /// Runs the same invoice-summary query, filter rule and sort as runInvoiceSummary, rendered
        /// with rptInvoiceSummarybyInvoice.rpt.
        /// </summary>
        public void runInvoiceSummarybyInvoice(string WhereSQL, string FromDate, string ToDate, bool PrintDirect)
        {
            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            ReportDocument myReportDoc = new ReportDocument();

            Cursor.Current = Cursors.WaitCursor;

            string _SQL = " SELECT tblInvoice.InvoiceNo, tblCustomers.CustomerName,  tblInvoice.InvoiceDate, tblInvoice.DueDate, " +
                            " tblTerms.Description, tblInvoice.InvoiceStatus, tblInvoice.TotalCostGST, tblInvoice.TotalCostNonGST, " +
                            " tblInvoice.TotalGST, tblInvoice.AmountPaidNonGST, tblInvoice.AmountPaidGST FROM(tblInvoice INNER JOIN tblCustomers ON tblInvoice.CustomerId = tblCustomers.CustomerNo) " +
                            " INNER JOIN tblTerms ON tblInvoice.Terms = tblTerms.ID ";

            AFIdbase aFIbase = VALDEROLibrary.dataBase();

            AFIcontrol _mcontrol = AFIcontrol.Instance;

            string _ActiveAccount = _mcontrol.ActiveAccount;
            long _ActiveAccountId = _mcontrol.ActiveAccountId;

            string _ActiveCompany = _mcontrol.ActiveCompany;
            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;

            // For WhereSQL "" the query ends with just ORDER BY tblInvoice.InvoiceNo ASC and
            // returns every invoice the joins allow.
            _SQL = _SQL + " " + WhereSQL + " ORDER BY tblInvoice.InvoiceNo ASC";

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            myReportDoc.Load(Application.StartupPath + "//reports//rptInvoiceSummarybyInvoice.rpt");

            string pathToDatabase = Application.StartupPath + "\\VALDERO.accdb";

            CrystalDecisions.Shared.ConnectionInfo myConnectionInfo;
            myConnectionInfo = new CrystalDecisions.Shared.ConnectionInfo();

            myConnectionInfo.ServerName = "";
            myConnectionInfo.DatabaseName = pathToDatabase;
            myConnectionInfo.UserID = "Admin";
            myConnectionInfo.Password = "";
            // Set the datasource property of the object to tblDataTable (from Database)

            myReportDoc.SetDataSource(_tblDataTable);
            ConfigureLogonInfo(myReportDoc, myConnectionInfo);

            string _DatePeriod = "From " + FromDate + " to " + ToDate;

            // Header period text only; the dates take no part in selecting rows.
            myReportDoc.DataDefinition.FormulaFields["DatePeriod"].Text = "'" + _DatePeriod + "'";

            Cursor.Current = Cursors.Default;
            if (PrintDirect == true)
            {
                myReportDoc.PrintToPrinter(1, false, 0, 0);
            }
            else
            {
                crViewer.ReportSource = myReportDoc;
                crViewer.ShowCloseButton = true;
                crViewer.ShowFirstPage();
            }
        }
        #endregion

        #region rptInvoice
        /// <summary>
        /// Shows one invoice in the viewer; there is no print-direct option. The header row comes
        /// from tblInvoice with its customer and terms, the lines from tblInvoiceLine, and the
        /// letterhead from the active company's tblCompany row. The layout file depends on whether
        /// any discount is present and on the company's stationery code.
        /// </summary>
        public void runInvoice(long InvoiceId, long InvoiceNo)
        {
            Cursor.Current = Cursors.WaitCursor;

            DataSet _tblDataSet = new DataSet();
            DataTable _tblDataTable = new DataTable();
            DataSet _tblDataSet1 = new DataSet();
            DataTable _tblDataTable1 = new DataTable();
            DataSet _tblDataSet2 = new DataSet();
            DataTable _tblDataTable2 = new DataTable();

            ReportDocument myReportDoc = new ReportDocument();

            AFIdbase aFIbase = VALDEROLibrary.dataBase();
            AFIcontrol _mcontrol = AFIcontrol.Instance;
            long _ActiveCompanyId = _mcontrol.ActiveCompanyId;

            string _SQL = "";

            // Both forms return the same columns; the non-Access form reformats InvoiceDate from
            // yyyymmdd to dd / mm / yyyy.
            if (_mcontrol.dbType == "MSAccess")
            {
                _SQL = "SELECT tblInvoice.InvoiceId, tblInvoice.CustomerId, tblCustomers.ContactName, tblCustomers.CustomerName, " +
                        " tblCustomers.AddressLine1, tblCustomers.AddressLine2, tblCustomers.Suburb, tblCustomers.State, tblCustomers.PostCode, " +
                        " tblTerms.Description, tblInvoice.InvoiceNo, tblInvoice.InvoiceDate, tblInvoice.TotalDiscount, tblInvoice.Discount " +
                        " FROM(tblCustomers INNER JOIN tblInvoice ON tblCustomers.CustomerNo = tblInvoice.CustomerId) " +
                        " INNER JOIN tblTerms ON tblInvoice.Terms = tblTerms.ID " +
                        " WHERE InvoiceId = " + InvoiceId;
            }
            else
            {
                _SQL = "SELECT tblInvoice.InvoiceId, tblInvoice.CustomerId, tblCustomers.ContactName, tblCustomers.CustomerName, " +
                        " tblCustomers.AddressLine1, tblCustomers.AddressLine2, tblCustomers.Suburb, tblCustomers.State, tblCustomers.PostCode," +
                        " tblTerms.Description, " +
                        " tblInvoice.InvoiceNo, " +
                        " substr(tblInvoice.InvoiceDate, 7, 2) || ' / ' || substr(tblInvoice.InvoiceDate, 5, 2) || ' / ' || substr(tblInvoice.InvoiceDate, 1, 4) AS InvoiceDate, " +
                        " tblInvoice.TotalDiscount, tblInvoice.Discount " +
                        " FROM(tblCustomers INNER JOIN tblInvoice ON tblCustomers.CustomerNo = tblInvoice.CustomerId) " +
                        " INNER JOIN tblTerms ON tblInvoice.Terms = tblTerms.ID " +
                        " WHERE InvoiceId = " + InvoiceId;
            }

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable = aFIbase.VALDERODataTable(_SQL);

            // Rows[0] needs the header query to have found the invoice; with no row, it throws
            // before any report is loaded.
            long _CustomerId = VALDEROLibrary.toLong(_tblDataTable.Rows[0]["CustomerId"].ToString());

            // tblInvoiceLine's InvoiceNo column is matched against InvoiceId, the same key used
            // for the header query.
            _SQL = " SELECT * FROM tblInvoiceLine WHERE InvoiceNo = " + InvoiceId;

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable1 = aFIbase.VALDERODataTable(_SQL);

            // The letterhead row comes from the company active in AFIcontrol.
            _SQL = " SELECT * FROM tblCompany WHERE company_Id = " + _ActiveCompanyId;

            aFIbase.VALDERODataSet(_SQL);
            _tblDataTable2 = aFIbase.VALDERODataTable(_SQL);

            decimal _Discount;
            _Discount = 0;

            // Totals TotalDiscount over the header rows via decNullVal. A total above zero selects
            // the full layouts, and zero or a negative total selects the rptSimpleInvoice files.
            // For example, TotalDiscount 15 loads rptInvoice.rpt under code 0, while 0 loads
            // rptSimpleInvoice.rpt.
            foreach (DataRow dr in _tblDataTable.Rows)
            {
                _Discount = _Discount + VALDEROLibrary.decNullVal(dr["TotalDiscount"].ToString());
            }

            Company _company = new Company(_ActiveCompanyId);

            if (_Discount > 0)
            {
                // With a discount: code 0 gives rptInvoice, 2 gives rptInvoiceLogo, 1 gives
                // rptInvoiceCustom.
                switch (_company.CompanyStationery)
                {
                    case DEFAULTINVOICE:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptInvoice.rpt");
                        break;
                    case LOGOINVOICE:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptInvoiceLogo.rpt");
                        break;
                    case PREPRINTEDINVOICE:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptInvoiceCustom.rpt");
                        break;
                    // Any unrecognised stationery code falls back to the plain discount layout.
                    default:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptInvoice.rpt");
                        break;
                }
            }

            else

            {
                // Without a discount, the same code mapping picks the rptSimpleInvoice family.
                switch (_company.CompanyStationery)
                {
                    case DEFAULTINVOICE:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptSimpleInvoice.rpt");
                        break;
                    case LOGOINVOICE:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptSimpleInvoiceLogo.rpt");
                        break;
                    case PREPRINTEDINVOICE:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptSimpleInvoiceCustom.rpt");
                        break;
                    // Unrecognised codes fall back to the plain simple layout.
                    default:
                        myReportDoc.Load(Application.StartupPath + "//reports//rptSimpleInvoice.rpt");
                        break;
                }
            }

            // The main report gets the header table, the InvoiceLines subreport the line rows, and
            // InvoiceHeader the company row. Both subreport names must exist in whichever of the
            // six layouts was loaded. ConfigureLogonInfo is not called in this method.
            myReportDoc.SetDataSource(_tblDataTable);
            myReportDoc.Subreports["InvoiceLines"].SetDataSource(_tblDataTable1);
            myReportDoc.Subreports["InvoiceHeader"].SetDataSource(_tblDataTable2);

            // Bank details printed on the invoice come from the account active in AFIcontrol, not
            // from data stored with the invoice.
            Account _Account = new Account(_mcontrol.ActiveAccountId);

            // These four formulas live in the InvoiceLines subreport, so they are set through its
            // own DataDefinition. Each value is quoted with its apostrophes doubled.
            myReportDoc.Subreports["InvoiceLines"].DataDefinition.FormulaFields["BSB"].Text = "'" + VALDEROLibrary.StringNullVal(_Account.BSB).Replace("'", "''") + "'";
            myReportDoc.Subreports["InvoiceLines"].DataDefinition.FormulaFields["BankName"].Text = "'" + VALDEROLibrary.StringNullVal(_Account.BankName).Replace("'", "''") + "'";
            myReportDoc.Subreports["InvoiceLines"].DataDefinition.FormulaFields["AccountName"].Text = "'" + VALDEROLibrary.StringNullVal(_Account.AccountName).Replace("'", "''") + "'";
            myReportDoc.Subreports["InvoiceLines"].DataDefinition.FormulaFields["AccountNo"].Text = "'" + VALDEROLibrary.StringNullVal(_Account.AccountNo).Replace("'", "''") + "'";

            Cursor.Current = Cursors.Default;
            // Display only: the invoice goes straight to the viewer and its first page is shown.
            crViewer.ReportSource = myReportDoc;
            crViewer.ShowCloseButton = true;
            crViewer.ShowFirstPage();
        }

        #endregion

        private void frmDisplayCrystalReport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Points every table in a report, and in each of its subreports, at one ConnectionInfo,
        /// after clearing the DataSourceConnections of the report and of each subreport. It is
        /// static and uses no form state, so it works on any ReportDocument passed in.
        /// </summary>
        public static void ConfigureLogonInfo(ReportDocument _report, ConnectionInfo _conn)
        {
            _report.DataSourceConnections.Clear();
            // Setting LogOnInfo.ConnectionInfo on each Table object aims every main-report table
            // at the connection passed in.
            foreach (CrystalDecisions.CrystalReports.Engine.Table _table in _report.Database.Tables)
            {
                _table.LogOnInfo.ConnectionInfo = _conn;
            }

            // Subreports are separate ReportDocument objects with their own Database.Tables, so
            // the loop above does not reach them. Each one is handled here with the same
            // clear-then-assign steps.
            for (int i = 0; i < _report.Subreports.Count; i++)
            {
                ReportDocument _subDoc = _report.Subreports[i];
                _subDoc.DataSourceConnections.Clear();
                foreach (CrystalDecisions.CrystalReports.Engine.Table _table in _subDoc.Database.Tables)
                {
                    _table.LogOnInfo.ConnectionInfo = _conn;
                }
            }
        }

        private void crViewer_Load(object sender, EventArgs e)
        {

        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when disposing is true, meaning Dispose() was called
            // rather than a finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base Form disposal then releases the form's controls, including crViewer.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.crViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.SuspendLayout();
            // 
            // crViewer
            // 
            this.crViewer.ActiveViewIndex = -1;
            this.crViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crViewer.Cursor = System.Windows.Forms.Cursors.Default;
            this.crViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crViewer.Location = new System.Drawing.Point(0, 0);
            this.crViewer.Name = "crViewer";
            this.crViewer.ShowGroupTreeButton = false;
            this.crViewer.ShowLogo = false;
            this.crViewer.ShowRefreshButton = false;
            this.crViewer.Size = new System.Drawing.Size(1164, 334);
            this.crViewer.TabIndex = 0;
            this.crViewer.Load += new System.EventHandler(this.crViewer_Load);
            // 
            // frmDisplayCrystalReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 334);
            this.Controls.Add(this.crViewer);
            this.Name = "frmDisplayCrystalReport";
            this.Text = "Reports";
            this.Load += new System.EventHandler(this.frmDisplayCrystalReport_Load);
            this.ResumeLayout(false);

        }


        #endregion
    }
}
