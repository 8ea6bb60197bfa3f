/*
 * Serves as the application's main MDI window: it checks and upgrades the database schema, gates
 * start-up on registration, date format and an active company, and routes menu clicks to child
 * forms. The constructor hands the form to the shared AFIcontrol singleton, compares the
 * SYS_VERSION_NO stored in tblControl with the executable's ProductVersion, and calls
 * ApplyUpgrades on a mismatch or when the column is absent. Menu_Load runs next and ends in ReSet,
 * which copies the active company and account from the singleton into the header text boxes and
 * has MenuFactory rebuild the menu strip. ToolStripMenuItem_Click picks a form by the clicked
 * item's Name, brings an open child of that name forward, or hands report and end-of-month
 * requests to an open frmRecon.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using VALDERO.General;
using VALDERO.DataObjects;
using VALDERO.VALDEROInvoice;
using CrystalDecisions.CrystalReports.Engine;
using System.Diagnostics;
using System.Reflection;

namespace VALDERO
{
    /// <summary>
    /// Main Menu form
    /// </summary>
    public class Menu : System.Windows.Forms.Form
    {
        /// <summary>
        /// Designer component container; Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Menu strip that InitializeComponent creates hidden (Visible = false) and assigns to the
        /// form's MainMenuStrip, which ReSet and Menu_Load pass to MenuFactory to build.
        /// </summary>
        private System.Windows.Forms.MenuStrip MainMenu;
        private System.Windows.Forms.ToolStripMenuItem tsAccount;
        private System.Windows.Forms.ToolStripMenuItem tsCompany;
        private System.Windows.Forms.ToolStripMenuItem journalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsCashbook;
        private System.Windows.Forms.ToolStripMenuItem tsEOM;
        private System.Windows.Forms.ToolStripMenuItem tsBackup;
        private System.Windows.Forms.ToolStripMenuItem tsBankStatement;
        private System.Windows.Forms.ToolStripMenuItem tsExit;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsOutstanding;
        private System.Windows.Forms.ToolStripMenuItem tsTransactions;
        private System.Windows.Forms.ToolStripMenuItem tsStatement;
        private System.Windows.Forms.ToolStripMenuItem tsCalculationSheet;
        private System.Windows.Forms.ToolStripMenuItem tsSystemMaintenance;
        private System.Windows.Forms.ToolStripMenuItem tsCOA;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem tsContents;
        private System.Windows.Forms.ToolStripMenuItem tsAbout;
        /// <summary>
        /// These two read-only boxes show the active bank account and company; ReSet and Menu_Load
        /// overwrite them from AFIcontrol each time they run.
        /// </summary>
        public System.Windows.Forms.TextBox txtBankAccount;
        public System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.ToolStripMenuItem tsInvoice;
        private System.Windows.Forms.ToolStripMenuItem tsCustomer;
        private System.Windows.Forms.ToolStripMenuItem tsCustomerList;
        private System.Windows.Forms.ToolStripMenuItem tsViewCustomer;
        private System.Windows.Forms.ToolStripMenuItem tsNewInvoice;
        private System.Windows.Forms.ToolStripMenuItem tsViewInvoice;
        private System.Windows.Forms.ToolStripMenuItem tsReceipt;
        private System.Windows.Forms.ToolStripMenuItem changeInvoiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tsChangeInvoicePM;
        private System.Windows.Forms.ToolStripMenuItem tsChangeInvoiceNP;
        private System.Windows.Forms.HelpProvider hlpMainMenu;
        private System.Windows.Forms.ToolStripMenuItem tsInvoiceActivity;
        private System.Windows.Forms.ToolStripMenuItem tsInvoiceActivitybyInvoice;

        /// <summary>
        /// Default constructor
        /// </summary>
        public Menu()
        {
            // Runs first so every control field exists before the form is passed to the singleton
            // and before any later code writes to the text boxes.
            InitializeComponent();

            // load the control singleton
            AFIcontrol control = AFIcontrol.Instance;
            // Hands this form to the AFIcontrol singleton; the ToolstripSet calls and the Active*
            // values read later go through this same instance.
            control.Initialise(this);

            // check the Version no in the control table against the 
            // version no for the Assembly
            // If they are different then run the upgrade script

            string sql = "SELECT SYS_VERSION_NO FROM tblControl WHERE SYS_ID = 0";
            // Connection helper shared by the version check below.
            DataObjects.AFIdbase dbase = General.VALDEROLibrary.dataBase();
            DataTable dTab = new DataTable();
            try
            {

                // If the query throws, this assignment never completes and dTab stays the empty
                // table created above, which the catch relies on.
                dTab = dbase.VALDERODataTable(sql);
                // With no SYS_ID = 0 row nothing is compared and no upgrade runs.
                if (dTab.Rows.Count > 0)
                {
                    // a post update version so now see if the version is the same as the assemblyarsion number
                    string recVersion = VALDEROLibrary.StringNullVal(dTab.Rows[0]["SYS_VERSION_NO"].ToString());

                    // get the assembly version no 
                    string exeVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;
                    if (recVersion != exeVersion)
                    {
                        // The stored value, not the executable's, selects which steps
                        // ApplyUpgrades runs.
                        ApplyUpgrades(recVersion);
                    }
                }
            }
            catch
            {
                // the control table has no version field so the bye must be 2.0.18.9
                if (!dTab.Columns.Contains("SYS_VERSION_NO"))
                {
                    // dTab is the empty table here, so the column test is true whenever the query
                    // threw; "0" selects the path that first creates the version column.
                    ApplyUpgrades("0");
                }
            }

        } // default constructor

        /// <summary>
        /// Version Upgrader
        /// </summary>
        /// <param name="Version"></param>
        private void ApplyUpgrades(string Version)
        {
          
            // Every branch runs the same five data steps plus UpdateVersion; only "0" also adds
            // the version column. Most steps catch their own errors, so a step that has no effect
            // does not stop the rest, and the new version is stored either way.
            switch (Version)
            {

                // AddVersionNoField must come before UpdateVersion, which writes into the column
                // it creates.
                case "0":                         
                    AddVersionNoField();
                    UpdatePayerPayee();
                    UpdateVersion();
                    UpdatePayerPayeeDissect();
                    UpdateCustomerTable();
                    UpdateCompanyName();
                    UpdateCOA_T_Value();
                  
                    break;
                // The listed versions stamp the new version second, before the remaining steps
                // run; the default branch stamps it last.
                case "2.0.32.0":
                    UpdatePayerPayee();
                    UpdateVersion();
                    UpdatePayerPayeeDissect();
                    UpdateCustomerTable();
                    UpdateCompanyName();
                    UpdateCOA_T_Value();
                   
                    break;
                case "2.0.33.0":
                    UpdatePayerPayee();
                    UpdateVersion();
                    UpdatePayerPayeeDissect();
                    UpdateCustomerTable();
                    UpdateCompanyName();
                    UpdateCOA_T_Value();

                    break;
                // Any stored value not listed above lands here, whatever its number.
                default:
                    UpdatePayerPayee();
                    UpdatePayerPayeeDissect();
                    UpdateCustomerTable();
                    UpdateCompanyName();
                    UpdateCOA_T_Value();
                    UpdateVersion();
                    break;

            }


        } // ApplyUpgrades

        /// <summary>
        /// Add a new field to the control table that will contain the version no of the currect assembl/exe
        /// </summary>
        private void AddVersionNoField()
        {
            // Access-style ADD COLUMN with TEXT(255); the empty catch ignores any error, so a
            // repeat run leaves the table unchanged.
            string sql = "ALTER TABLE tblControl ADD COLUMN SYS_VERSION_NO TEXT(255)";
            try
            {
                General.VALDEROLibrary.dataBase().executeQuery(sql);
            }
            catch { }
        } // AddVersionNoField

        /// <summary>
        /// Add new Stationery field to Company Table Lookup Client custom invoice Header
        /// </summary>
        private void UpdateCustomerTable()
        {
            string sql = "";
            try
            {


                DataObjects.AFIdbase dbase = General.VALDEROLibrary.dataBase();
                // Runs only when the column is reported absent, so a second run does nothing.
                if (!dbase.VALDEROColumnExists("tblCompany", "CustomerStationery"))
                {
                    // The string "MSAccess" selects Access syntax; any other database type takes
                    // the else branch.
                    if (dbase.dbaseType() == "MSAccess")
                    {
                        sql = "ALTER TABLE tblCompany ADD CustomerStationery INTEGER ";
                        dbase.executeQuery(sql);

                        // The Access ALTER here has no DEFAULT clause, so existing rows are set to
                        // 0 explicitly; the else branch gets 0 from DEFAULT 0.
                        sql = " UPDATE tblCompany SET CustomerStationery = 0";
                        dbase.executeQuery(sql);
                    }
                    else
                    {
                        sql = "ALTER TABLE tblCompany ADD COLUMN CustomerStationery INTEGER DEFAULT  0";
                        dbase.executeQuery(sql);
                    }
                }
            }
            catch { }

        } // UpdateCustomerTable

        /// <summary>
        /// Update the GST field from 'T' to 'N'
        /// </summary>
        private void UpdateCOA_T_Value()
        {
            string sql = "";
            try
            {


                DataObjects.AFIdbase dbase = General.VALDEROLibrary.dataBase();
                // Both branches issue identical statements, so the database type has no effect on
                // this step.
                if (dbase.dbaseType() == "MSAccess")
                {

                    // Only rows holding 'T' change; other values are untouched, and once no 'T'
                    // remains a rerun changes nothing.
                    sql = "UPDATE tblCOA SET COA_GST = 'N' WHERE COA_GST = 'T'";
                    dbase.executeQuery(sql);

                    // Applies the same T-to-N mapping to the transaction rows' GST_FLAG.
                    sql = "UPDATE tblTransact SET GST_FLAG = 'N' WHERE GST_FLAG = 'T'";
                    dbase.executeQuery(sql);
                }
                else
                {
                    sql = "UPDATE tblCOA SET COA_GST = 'N' WHERE COA_GST = 'T'";
                    dbase.executeQuery(sql);

                    sql = "UPDATE tblTransact SET GST_FLAG = 'N' WHERE GST_FLAG = 'T'";
                    dbase.executeQuery(sql);

                }
            }
            catch { }

        } // UpdateCOA_T_Value

        /// <summary>
        /// Widen the Company Name column to 40 characters
        /// </summary>
        private void UpdateCompanyName()
        {
            DataObjects.AFIdbase dbase = General.VALDEROLibrary.dataBase();
            // Access can widen the column in place; the other branch rebuilds the table in four
            // steps: rename, create with the new width, copy, drop.
            if (dbase.dbaseType() == "MSAccess")
            {
                string strSql = "ALTER TABLE tblCompany ALTER COLUMN COMPANY_NAME TEXT(40)";
                try
                {
                    dbase.executeQuery(strSql);
                }
                catch { }
            }
            else
            {
                // Records whether the rename went through, so the catch restores the table only
                // when OldtblCompany exists.
                bool renamed = false;
                try
                {
                    // Renaming first frees the name tblCompany for the new definition and keeps
                    // the old rows as the copy source.
                    string strSql = "ALTER TABLE tblCompany RENAME TO OldtblCompany;";
                    dbase.executeQuery(strSql);
                    renamed = true;

                    // The rebuilt definition differs in COMPANY_NAME VARCHAR(40) and includes
                    // CustomerStationery with default 0.
                    strSql = "CREATE TABLE tblCompany ( COMPANY_ID\tINTEGER PRIMARY KEY AUTOINCREMENT, COMPANY_NAME\tVARCHAR(40) DEFAULT NULL, DEF_ACCOUNT\tINTEGER DEFAULT 0, ABN\tVARCHAR(255) DEFAULT NULL, Address\tVARCHAR(255) DEFAULT NULL, PhoneNo\tVARCHAR(255) DEFAULT NULL, BSB\tVARCHAR(255) DEFAULT NULL, AccountName\tVARCHAR(255) DEFAULT NULL, AccountNo\tVARCHAR(255) DEFAULT NULL, InvoiceHeader\tVARCHAR(255) DEFAULT NULL, CustomerStationery\tINTEGER DEFAULT 0 );";
                    dbase.executeQuery(strSql);

                    // The explicit column list keeps each COMPANY_ID and requires every listed
                    // column, CustomerStationery included, to exist in OldtblCompany.
                    // ApplyUpgrades runs UpdateCustomerTable before this step; a missing column
                    // makes the insert throw and the catch restore.
                    strSql = " INSERT INTO tblCompany(COMPANY_ID, COMPANY_NAME,DEF_ACCOUNT,ABN,Address,PhoneNo,BSB,AccountName,AccountNo,  InvoiceHeader, CustomerStationery )  SELECT COMPANY_ID, COMPANY_NAME,DEF_ACCOUNT,ABN,Address,PhoneNo,BSB,AccountName,AccountNo,  InvoiceHeader, CustomerStationery  FROM OldtblCompany;";
                    dbase.executeQuery(strSql);

                    // A failure anywhere in this sequence skips the remaining statements,
                    // including this drop; the catch then puts the old table back.
                    strSql = "DROP TABLE OldtblCompany;";
                    dbase.executeQuery(strSql);
                }
                catch (Exception ex)
                {
                    // If the rename never happened the original table is untouched, so only the
                    // message is shown.
                    if (renamed)
                    {
                        // Dropping the new table first frees the name for the rename back; IF
                        // EXISTS covers a failure at the CREATE step, when no new table was made.
                        dbase.executeQuery("DROP TABLE IF EXISTS tblCompany;");
                        // These restore statements are outside any try, so an error here leaves
                        // this method.
                        dbase.executeQuery("ALTER TABLE OldtblCompany RENAME TO tblCompany;");
                    }
                    // After the message, ApplyUpgrades carries on with its next step.
                    MessageBox.Show("The Company table could not be upgraded: " + ex.Message, "Upgrade Error", MessageBoxButtons.OK);
                }
            }

        } // UpdateCompanyName

        /// <summary>
        /// Resize the Column Width for Payer/Payee in tblTransact
        /// </summary>
        private void UpdatePayerPayee()
        {
            // Access ALTER COLUMN syntax is sent for every database type; the empty catch ignores
            // any error.
            string strSql = "ALTER TABLE tblTransact ALTER COLUMN PAYER_PAYEE TEXT(40)";
            try
            {
                General.VALDEROLibrary.dataBase().executeQuery(strSql);
            }
            catch { }

        } // UpdatePayerPayee

        /// <summary>
        /// Resize the Column Width for Payer/Payee in tblDissect
        /// </summary>
        private void UpdatePayerPayeeDissect()
        {
            // Same width change as UpdatePayerPayee, applied to tblDissect; errors are ignored.
            string strSql = "ALTER TABLE tblDissect ALTER COLUMN PAYER_PAYEE TEXT(40)";
            try
            {
                General.VALDEROLibrary.dataBase().executeQuery(strSql);
            }
            catch { }

        } // UpdatePayerPayeeDissect


        /// <summary>
        /// Updste the Version no in the control database with the current Assembly ver number
        /// </summary>
        private void UpdateVersion()
        {
            // get the assembly version no 
            string exeVersion = FileVersionInfo.GetVersionInfo(System.Reflection.Assembly.GetExecutingAssembly().Location).ProductVersion;

            // With no WHERE clause, every row of tblControl receives the version, including the
            // SYS_ID = 0 row the constructor reads.
            string sql = "UPDATE tblControl SET SYS_VERSION_NO = '" + exeVersion + "' ";
            try
            {
                General.VALDEROLibrary.dataBase().executeQuery(sql);
            }
            catch { }
        } // UpdateVersion


        /// <summary>
        /// Loads a dummy Crystal report so that the report engine is initialised.
        /// </summary>
        private void LoadCrystal()
        {
            // The report object is a local, so nothing holds it after the method returns.
            ReportDocument m_Report = new ReportDocument();
            m_Report.Load(Application.StartupPath + "//reports//Dummy.rpt");

        } // LoadCrystal

        /// <summary>
        /// Constructor taking an initial value; it performs no initialisation.
        /// </summary>
        /// <param name="initvalue"></param>
        public Menu(int initvalue)
        {

        } // Menu


        /// <summary>
        /// Show the active company and account and rebuild the menu
        /// </summary>
        public void ReSet()
        {
            // Reads the current selection from the shared singleton each time, so calling this
            // after a company or account change refreshes the header.
            AFIcontrol control = AFIcontrol.Instance;
            txtCompany.Text = control.ActiveCompany;
            txtBankAccount.Text = control.ActiveAccount;
           
            // Rebuilds the menu on every call, not just at start-up.
            MenuFactory.getMenu().Build(MainMenuStrip);
        } // Reset

        /// <summary>
        /// Form load: check registration and date format, then show the active company and account
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_Load(object sender, EventArgs e)
        {
            // Same singleton instance the constructor initialised.
            AFIcontrol control = AFIcontrol.Instance;
            // Application.Exit returns to this method, so the checks below still run before the
            // message loop ends.
            if (!checkRegistration())
            {
                 Application.Exit();

            }

            // Call the menu factory to build the menu set that we need
            MenuFactory.getMenu().Build(MainMenuStrip);

            #region check the files date format
            //----------------------- START OF DATE FORMAT                  
            string[] acceptedFormat = new string[]{
                "d/MM/yyyy",
                "d/MM/yy",
                "d/M/yy",
                "d/M/yyyy",
                "dd/MM/yy",
                "dd/MM/yyyy",
                "dd-MMM-yy",
                "dd-MMMM-yyyy"
            };

            // The culture's short date pattern must equal one list entry exactly: "dd/MM/yyyy"
            // passes, while "M/d/yyyy", and "dd.MM.yyyy" even though it is day-first, do not.
            string sysFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // FindAll with an equality predicate; a result of length zero means no accepted
            // pattern matched.
            if (Array.FindAll<string>(acceptedFormat, delegate(string s) { return s.Equals(sysFormat); }).Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("VALDERO has detected that your system date format is not 'day/month/year' please use control panel to check that you have set the region to Australia and have the correct date format.\nVALDERO will now close",
                                                       "Fatal Error", MessageBoxButtons.OK);
                Application.Exit();

            }
            //----------------------- END OF DATE FORMAT

            #endregion


            ReSet();
            // An ActiveCompanyId of 0 means no active company; a DefaultAccountId of 0 means the
            // company has no current account.
            if (control.ActiveCompanyId != 0)
            {
                if (control.DefaultAccountId == 0)
                {
                    // Warns only; the form stays open with the account box cleared.
                    System.Windows.Forms.MessageBox.Show("The current Bank Account has not been set for this Company \n Esablish and Select a Current Bank Account before continuing", "and set as Active", MessageBoxButtons.OK);
                    txtCompany.Text = control.ActiveCompany;
                    txtBankAccount.Text = "";
                }
                else
                {
                    txtCompany.Text = control.ActiveCompany;
                    txtBankAccount.Text = control.ActiveAccount;
                }
            }
            else
            {
                // Answering Yes opens the company selector modally; No leaves the form without an
                // active company.
                if (System.Windows.Forms.MessageBox.Show("There is no Company set up or the Company you have created was not set as default. You must create a Company or set an existing company as default before continuing\n Do you wish to to this now?", "Set as Active", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                {
                    frmCompanySel fCompanySel = new frmCompanySel();
                    fCompanySel.ShowDialog(this);
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    fCompanySel.Dispose();
                    // Picks up whatever company the dialog made active.
                    ReSet();
                }
                txtCompany.Text = control.ActiveCompany;
                txtBankAccount.Text = "";
            }

            // Runs after every branch above and overwrites the blank account those branches set
            // with the singleton's current values.
            txtCompany.Text = control.ActiveCompany;
            txtBankAccount.Text = control.ActiveAccount;

        } // Menu_Load

        /// <summary>
        /// Disables the main menu
        /// </summary>
        /// <param name="menuFormat"></param>
        public void ToolstripSet(string menuFormat)
        {
          
            // The argument is ignored; every call disables the whole main menu.
            MainMenu.Enabled = false;
        } // ToolstripSet

        /// <summary>
        /// Menu item has been clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Click(Object sender, EventArgs e)
        {
            AFIcontrol control = AFIcontrol.Instance;

            // look up the StripMenuItem        
            string menuItem = ((ToolStripMenuItem) sender).Name; 
            // Set for report, end-of-month, import and invoice items; for these an open frmRecon
            // child is checked before a new form is shown.
            bool sendToBack = false;

            //variables used to run form
            string frmname = "";
            // Replaced in every case that reaches the window logic below.
            Form frm = new Form();
            // Set only for items that open frmRecon; it decides the window state below.
            bool canBringToFront = false;

            switch (menuItem)
            {
                #region"File"
                case "tsCompany":
                    // frmname is compared with the Name of open MDI children below and also
                    // selects the frmRecon action.
                    frmname = "frmCompanySel";
                    frm = new frmCompanySel();
                    control.ToolstripSet("inactive");
                    break;

                case "tsAccount":
                    frmname = "frmAccountSel";
                    frm = new frmAccountSel();
                    control.ToolstripSet("inactive");
                    break;

                case "tsAbout":
                     frmname = "frmAbout";
                    frm = new frmAbout();
                    control.ToolstripSet("inactive");
                    break;
                #endregion

                #region "VALDERODataEntry"
                case "tsCashbook":
                    frmname = "frmRecon";
                    frm = new frmRecon();

                    // frmRecon items put the singleton in "journal" mode; the other form items use
                    // "inactive".
                    control.ToolstripSet("journal");
                    canBringToFront = true;
                    break;


                case "tsCOA":
                    frmname = "frmCOA";
                    frm = new frmCOA();
                    control.ToolstripSet("inactive");
                    break;

                case "tsSystemMaintenance":
                    frmname = "frmSysMaint";
                    frm = new frmSysMaint();
                    control.ToolstripSet("inactive");
                    break;


                case "tsOutstanding":
                    frmname = "frmOutstandingTransactionsRpt";
                    frm = new frmOutstandingTransactionsRpt();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsTransactions":
                    frmname = "frmTransListRpt";
                    frm = new frmTransListRpt();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsStatement":
                    frmname = "frmRecPayRpt";
                    frm = new frmRecPayRpt();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsCalculationSheet":
                    // This key, not the class name, is what the frmRecon routing below matches to
                    // open the GST report.
                    frmname = "frmGSTCalcSheetRpt";
                    frm = new frmGSTCalcSheet();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsEOM":


                    frmname = "frmEOM";

                    VALDERO.BusinessObjects.Account account = new VALDERO.BusinessObjects.Account(control.ActiveAccountId);
                    // Blocked only when the account has been reconciled and its statement balance
                    // does not validate; an unreconciled account opens end of month without this
                    // check.
                    if (account.hasBeenReconciled && !account.ValidateStatBalance())
                    {
                        // Error 1032 comes from VALDEROError and is shown as "number: message".
                        VALDEROError error = new VALDEROError(1032);
                        String errorNo = error.errorNo;
                        String errorMessage = error.errorMessage;
                        System.Windows.Forms.MessageBox.Show(errorNo + ": " + errorMessage, "End Of Month", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        // Returns the singleton to "active" and leaves before any window is
                        // opened.
                        control.ToolstripSet("active");
                        return;
                    }
                    else
                    {


                        frm = new frmEOM();
                        control.ToolstripSet("inactive");
                        sendToBack = true;
                    
                    }
                    break;


                case "tsBackup":
                    // Backup needs no form, so the method returns before the window logic.
                    VALDEROLibrary.backupDatabase();
                    frm = null;
                    return;



                #endregion
                #region "VALDEROInvoice"
                case "tsNewInvoice":
                    frmname = "frmInvoice";
                    frm = new VALDEROInvoice.frmInvoice();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsViewInvoice":
                    frmname = "frmViewInvoice";
                    frm = new VALDEROInvoice.frmViewInvoice();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsViewCustomer":
                    frmname = "frmCustomerInvoices";
                    frm = new VALDEROInvoice.frmCustomerInvoices();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsCustomerList":
                    frmname = "frmCustomerList";
                    frm = new VALDEROInvoice.frmCustomerList();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsReceipt":
                    frmname = "frmReceipts";
                    frm = new VALDEROInvoice.frmReceipts();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                // "Payments Made" opens frmRecon in journal mode, the same as the cashbook item.
                case "tsChangeInvoicePM":
                    frmname = "frmRecon";
                    frm = new frmRecon();

                    control.ToolstripSet("journal");
                    canBringToFront = true;
                    break;
                // "No Payments" opens the same invoice view as View Invoice.
                case "tsChangeInvoiceNP":
                    frmname = "frmViewInvoice";
                    frm = new VALDEROInvoice.frmViewInvoice();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsInvoiceActivity":
                    frmname = "frmInvoiceActivity";
                    frm = new frmInvoiceActivity();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                case "tsInvoiceActivitybyInvoice":
                    frmname = "frmInvoiceSummarybyInvoice";
                    frm = new frmInvoiceActivitybyInvoice();
                    control.ToolstripSet("inactive");
                    sendToBack = true;
                    break;
                #endregion
                #region "Megabank"
                case "tsBankStatement":
                    frmname = "frmImportBankStatement";
                    frm = new frmImportBankStatement();
                   control.ToolstripSet("inactive");
                   sendToBack = true;
                    break;
                #endregion

                case "tsContents":
                    // Opens help topic 10 in VALDEROHelp.chm, the same topic that F1 shows.
                    Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "10");
                    frm = null;
                    return;

                case "tsExit":
                    // Closes the main window and returns before the window logic.
                    Close();
                    return;

            } // menu item

            #region move window to front or new company/account screen call
            // The open child of the requested name, if any, is brought to the front and activated.
            foreach (Form f in this.MdiChildren)
            {
                if (f.Name != frmname)
                    continue;
                f.BringToFront();
                f.Activate();
                break;

            }
            // After the loop activates a match it is the active child, so this block is skipped
            // and the form built in the switch is never shown.
            if (this.ActiveMdiChild == null || this.ActiveMdiChild.Name != frmname)
            {
                // With an open frmRecon the request is handed to it and the method returns; with
                // none, execution falls through and the new form is shown as a child.
                if (sendToBack)
                {

                    foreach (Form f in this.MdiChildren)
                    {
                        if (f.Name == "frmRecon")
                        {

                            frmRecon mainform = (frmRecon)f;
                            // Maps the key set in the switch to a frmRecon action, e.g.
                            // tsStatement sets "frmRecPayRpt", which calls
                            // OpenCrystalReport("Statement").
                            switch (frmname)
                            {
                                case "frmEOM":
                                    mainform.OpenEOM();
                                    break;
                                case "frmImportBankStatement":
                                    mainform.OpenImportBankStatement();
                                    break;
                                case "frmOutstandingTransactionsRpt":
                                    mainform.OpenCrystalReport("Outstanding");
                                    break;
                                case "frmTransListRpt":
                                    mainform.OpenCrystalReport("TransList");
                                    break;
                                case "frmRecPayRpt":
                                    mainform.OpenCrystalReport("Statement");
                                    break;
                                case "frmGSTCalcSheetRpt":
                                    mainform.OpenCrystalReport("GSTCalc");
                                    break;
                                default:
                                    Console.WriteLine("Default case");
                                    break;
                            }

                            // Returns once the first frmRecon found has handled the request.
                            return;
                        }
                    }
                }

                // IsMdiContainer is set in InitializeComponent, so the form can be made a child of
                // this window.
                frm.MdiParent = this;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.Show();
                // frmRecon is shown maximised, passing through Minimized first; every other form
                // opens in Normal state.
                if (canBringToFront)
                {
                    frm.WindowState = FormWindowState.Minimized;
                    frm.WindowState = FormWindowState.Maximized;
                }
                else
                {
                    frm.WindowState = FormWindowState.Normal;
                }

            }
            #endregion

        } // ToolStripMenuItem_Click

        /// <summary>
        /// VALDERO requires registration
        /// </summary>
        /// <returns></returns>
        private bool checkRegistration()
        {
            // Registration wins; without it the result rests on CryptorEngine's own TrialStarted,
            // not the private method of the same name in this class.
            CryptorEngine engine = new CryptorEngine();

            if (!engine.checkRegistration())
            {
                if (engine.TrialStarted())
                {
                    return true;
                }
                else
                {
                    return false; 
                }
            }
            else
            {
                return true;
            }

        } // checkRegistration


        /// <summary>
        /// Show the help file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="hlpevent"></param>
        private void Menu_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens help topic 10, the same topic as Help > Contents.
            Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "10");
        } // Menu_HelpRequested

        /// <summary>
        /// Clicking the Reports header does nothing; its sub-items go through
        /// ToolStripMenuItem_Click.
        /// </summary>
        private void reportsToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        private bool TrialStarted()
        {

            // Reads the tblFastchq rows for COMPANY_ID = 1; only the first row is examined.
            string strSql = "SELECT * FROM tblFastchq WHERE COMPANY_ID = 1";
            DataTable rsList = new DataTable();
            AFIdbase dataBase = VALDEROLibrary.dataBase();
            rsList = new DataTable();
            rsList = dataBase.VALDERODataTable(strSql);
            // No rows gives false; otherwise the result is true only when REF_NO equals "1077"
            // after StringNullVal.
            if (rsList.Rows.Count > 0)
            {
                if (VALDEROLibrary.StringNullVal(rsList.Rows[0]["REF_NO"].ToString()) == "1077")
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
            return false;

        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when called from Dispose() and it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: each item's Name is the key the click handler switches on, the strip
        /// starts hidden, and Load and HelpRequested are wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Menu));
            this.MainMenu = new System.Windows.Forms.MenuStrip();
            this.journalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCashbook = new System.Windows.Forms.ToolStripMenuItem();
            this.tsEOM = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBackup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsBankStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsInvoice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsNewInvoice = new System.Windows.Forms.ToolStripMenuItem();
            this.changeInvoiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsChangeInvoicePM = new System.Windows.Forms.ToolStripMenuItem();
            this.tsChangeInvoiceNP = new System.Windows.Forms.ToolStripMenuItem();
            this.tsViewInvoice = new System.Windows.Forms.ToolStripMenuItem();
            this.tsReceipt = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCustomer = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCustomerList = new System.Windows.Forms.ToolStripMenuItem();
            this.tsViewCustomer = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsOutstanding = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTransactions = new System.Windows.Forms.ToolStripMenuItem();
            this.tsStatement = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCalculationSheet = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCompany = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAccount = new System.Windows.Forms.ToolStripMenuItem();
            this.tsCOA = new System.Windows.Forms.ToolStripMenuItem();
            this.tsSystemMaintenance = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsContents = new System.Windows.Forms.ToolStripMenuItem();
            this.tsAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtBankAccount = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.hlpMainMenu = new System.Windows.Forms.HelpProvider();
            this.tsInvoiceActivity = new System.Windows.Forms.ToolStripMenuItem();
            this.tsInvoiceActivitybyInvoice = new System.Windows.Forms.ToolStripMenuItem();
            this.MainMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainMenu
            // 
            this.MainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.journalToolStripMenuItem,
            this.tsInvoice,
            this.tsCustomer,
            this.reportsToolStripMenuItem,
            this.tsCompany,
            this.tsAccount,
            this.tsCOA,
            this.tsSystemMaintenance,
            this.helpToolStripMenuItem});
            this.MainMenu.Location = new System.Drawing.Point(0, 0);
            this.MainMenu.Name = "MainMenu";
            this.MainMenu.Size = new System.Drawing.Size(681, 24);
            this.MainMenu.TabIndex = 1;
            this.MainMenu.Text = "MainMenu";
            this.MainMenu.Visible = false;
            // 
            // journalToolStripMenuItem
            // 
            this.journalToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCashbook,
            this.tsEOM,
            this.tsBackup,
            this.tsBankStatement,
            this.tsExit});
            this.journalToolStripMenuItem.Name = "journalToolStripMenuItem";
            this.journalToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
            this.journalToolStripMenuItem.Tag = "VALDERO#VALDEROInvoice";
            this.journalToolStripMenuItem.Text = "&Journal";
            // 
            // tsCashbook
            // 
            this.tsCashbook.Name = "tsCashbook";
            this.tsCashbook.Size = new System.Drawing.Size(188, 22);
            this.tsCashbook.Tag = "VALDERO#VALDEROInvoice";
            this.tsCashbook.Text = "&Cashbook Entries";
            this.tsCashbook.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsEOM
            // 
            this.tsEOM.Name = "tsEOM";
            this.tsEOM.Size = new System.Drawing.Size(188, 22);
            this.tsEOM.Tag = "VALDERO#VALDEROInvoice";
            this.tsEOM.Text = "&End of Month";
            this.tsEOM.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsBackup
            // 
            this.tsBackup.Name = "tsBackup";
            this.tsBackup.Size = new System.Drawing.Size(188, 22);
            this.tsBackup.Tag = "VALDERO#VALDEROInvoice";
            this.tsBackup.Text = "Backup Database";
            this.tsBackup.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsBankStatement
            // 
            this.tsBankStatement.Name = "tsBankStatement";
            this.tsBankStatement.Size = new System.Drawing.Size(188, 22);
            this.tsBankStatement.Tag = "VALDERO#VALDEROInvoice";
            this.tsBankStatement.Text = "Input Bank Statement";
            this.tsBankStatement.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsExit
            // 
            this.tsExit.Name = "tsExit";
            this.tsExit.Size = new System.Drawing.Size(188, 22);
            this.tsExit.Tag = "VALDERO#VALDEROInvoice";
            this.tsExit.Text = "E&xit";
            this.tsExit.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsInvoice
            // 
            this.tsInvoice.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsNewInvoice,
            this.changeInvoiceToolStripMenuItem,
            this.tsViewInvoice,
            this.tsReceipt,
            this.tsInvoiceActivity,
            this.tsInvoiceActivitybyInvoice});
            this.tsInvoice.Name = "tsInvoice";
            this.tsInvoice.Size = new System.Drawing.Size(57, 20);
            this.tsInvoice.Tag = "VALDEROInvoice";
            this.tsInvoice.Text = "Invoice";
            // 
            // tsNewInvoice
            // 
            this.tsNewInvoice.Name = "tsNewInvoice";
            this.tsNewInvoice.Size = new System.Drawing.Size(231, 22);
            this.tsNewInvoice.Tag = "VALDEROInvoice";
            this.tsNewInvoice.Text = "New Invoice";
            this.tsNewInvoice.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // changeInvoiceToolStripMenuItem
            // 
            this.changeInvoiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsChangeInvoicePM,
            this.tsChangeInvoiceNP});
            this.changeInvoiceToolStripMenuItem.Name = "changeInvoiceToolStripMenuItem";
            this.changeInvoiceToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.changeInvoiceToolStripMenuItem.Tag = "VALDERO#VALDEROInvoice";
            this.changeInvoiceToolStripMenuItem.Text = "Change Invoice";
            // 
            // tsChangeInvoicePM
            // 
            this.tsChangeInvoicePM.Name = "tsChangeInvoicePM";
            this.tsChangeInvoicePM.Size = new System.Drawing.Size(159, 22);
            this.tsChangeInvoicePM.Text = "Payments Made";
            this.tsChangeInvoicePM.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsChangeInvoiceNP
            // 
            this.tsChangeInvoiceNP.Name = "tsChangeInvoiceNP";
            this.tsChangeInvoiceNP.Size = new System.Drawing.Size(159, 22);
            this.tsChangeInvoiceNP.Text = "No Payments";
            this.tsChangeInvoiceNP.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsViewInvoice
            // 
            this.tsViewInvoice.Name = "tsViewInvoice";
            this.tsViewInvoice.Size = new System.Drawing.Size(231, 22);
            this.tsViewInvoice.Tag = "VALDERO#VALDEROInvoice";
            this.tsViewInvoice.Text = "View Invoice";
            this.tsViewInvoice.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsReceipt
            // 
            this.tsReceipt.Name = "tsReceipt";
            this.tsReceipt.Size = new System.Drawing.Size(231, 22);
            this.tsReceipt.Tag = "Invoice";
            this.tsReceipt.Text = "Payment";
            this.tsReceipt.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsCustomer
            // 
            this.tsCustomer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsCustomerList,
            this.tsViewCustomer});
            this.tsCustomer.Name = "tsCustomer";
            this.tsCustomer.Size = new System.Drawing.Size(76, 20);
            this.tsCustomer.Tag = "VALDEROInvoice";
            this.tsCustomer.Text = "Customers";
            // 
            // tsCustomerList
            // 
            this.tsCustomerList.Name = "tsCustomerList";
            this.tsCustomerList.Size = new System.Drawing.Size(200, 22);
            this.tsCustomerList.Tag = "VALDERO#VALDEROInvoice";
            this.tsCustomerList.Text = "Customer List";
            this.tsCustomerList.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsViewCustomer
            // 
            this.tsViewCustomer.Name = "tsViewCustomer";
            this.tsViewCustomer.Size = new System.Drawing.Size(200, 22);
            this.tsViewCustomer.Tag = "VALDERO#VALDEROInvoice";
            this.tsViewCustomer.Text = "View Customer Invoices";
            this.tsViewCustomer.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsOutstanding,
            this.tsTransactions,
            this.tsStatement,
            this.tsCalculationSheet});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.reportsToolStripMenuItem.Tag = "VALDERO#VALDEROInvoice#Invoice";
            this.reportsToolStripMenuItem.Text = "&Reports";
            this.reportsToolStripMenuItem.Click += new System.EventHandler(this.reportsToolStripMenuItem_Click);
            // 
            // tsOutstanding
            // 
            this.tsOutstanding.Name = "tsOutstanding";
            this.tsOutstanding.Size = new System.Drawing.Size(166, 22);
            this.tsOutstanding.Tag = "VALDERO#VALDEROInvoice";
            this.tsOutstanding.Text = "&Outstandings";
            this.tsOutstanding.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsTransactions
            // 
            this.tsTransactions.Name = "tsTransactions";
            this.tsTransactions.Size = new System.Drawing.Size(166, 22);
            this.tsTransactions.Tag = "VALDERO#VALDEROInvoice";
            this.tsTransactions.Text = "&Transactions";
            this.tsTransactions.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsStatement
            // 
            this.tsStatement.Name = "tsStatement";
            this.tsStatement.Size = new System.Drawing.Size(166, 22);
            this.tsStatement.Tag = "VALDERO#VALDEROInvoice";
            this.tsStatement.Text = "&Statement";
            this.tsStatement.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsCalculationSheet
            // 
            this.tsCalculationSheet.Name = "tsCalculationSheet";
            this.tsCalculationSheet.Size = new System.Drawing.Size(166, 22);
            this.tsCalculationSheet.Tag = "VALDERO#VALDEROInvoice";
            this.tsCalculationSheet.Text = "&Calculation Sheet";
            this.tsCalculationSheet.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsCompany
            // 
            this.tsCompany.Name = "tsCompany";
            this.tsCompany.Size = new System.Drawing.Size(71, 20);
            this.tsCompany.Tag = "VALDERO#VALDEROInvoice#Invoice";
            this.tsCompany.Text = "&Company";
            this.tsCompany.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsAccount
            // 
            this.tsAccount.Name = "tsAccount";
            this.tsAccount.Size = new System.Drawing.Size(64, 20);
            this.tsAccount.Tag = "VALDERO#VALDEROInvoice";
            this.tsAccount.Text = "&Account";
            this.tsAccount.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsCOA
            // 
            this.tsCOA.Name = "tsCOA";
            this.tsCOA.Size = new System.Drawing.Size(115, 20);
            this.tsCOA.Tag = "VALDERO#VALDEROInvoice";
            this.tsCOA.Text = "C&hart of Accounts";
            this.tsCOA.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsSystemMaintenance
            // 
            this.tsSystemMaintenance.Name = "tsSystemMaintenance";
            this.tsSystemMaintenance.Size = new System.Drawing.Size(129, 20);
            this.tsSystemMaintenance.Tag = "VALDERO#VALDEROInvoice#Invoice";
            this.tsSystemMaintenance.Text = "&System Maintenance";
            this.tsSystemMaintenance.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsContents,
            this.tsAbout});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Tag = "VALDERO#VALDEROInvoice#Invoice";
            this.helpToolStripMenuItem.Text = "H&elp";
            // 
            // tsContents
            // 
            this.tsContents.Name = "tsContents";
            this.tsContents.Size = new System.Drawing.Size(122, 22);
            this.tsContents.Tag = "VALDERO#VALDEROInvoice#Invoice";
            this.tsContents.Text = "Contents";
            this.tsContents.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsAbout
            // 
            this.tsAbout.Name = "tsAbout";
            this.tsAbout.Size = new System.Drawing.Size(122, 22);
            this.tsAbout.Tag = "VALDERO#VALDEROInvoice#Invoice";
            this.tsAbout.Text = "About";
            this.tsAbout.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtBankAccount);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtCompany);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(681, 30);
            this.panel1.TabIndex = 2;
            // 
            // txtBankAccount
            // 
            this.txtBankAccount.Enabled = false;
            this.txtBankAccount.Location = new System.Drawing.Point(451, 3);
            this.txtBankAccount.Name = "txtBankAccount";
            this.txtBankAccount.ReadOnly = true;
            this.txtBankAccount.Size = new System.Drawing.Size(157, 20);
            this.txtBankAccount.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(333, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Current Bank Account";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Current Company";
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(106, 3);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(205, 20);
            this.txtCompany.TabIndex = 0;
            // 
            // tsInvoiceActivity
            // 
            this.tsInvoiceActivity.Name = "tsInvoiceActivity";
            this.tsInvoiceActivity.Size = new System.Drawing.Size(231, 22);
            this.tsInvoiceActivity.Tag = "VALDEROInvoice";
            this.tsInvoiceActivity.Text = "Invoice Activity by Customer";
            this.tsInvoiceActivity.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // tsInvoiceActivitybyInvoice
            // 
            this.tsInvoiceActivitybyInvoice.Name = "tsInvoiceActivitybyInvoice";
            this.tsInvoiceActivitybyInvoice.Size = new System.Drawing.Size(231, 22);
            this.tsInvoiceActivitybyInvoice.Tag = "VALDEROInvoice";
            this.tsInvoiceActivitybyInvoice.Text = "Invoice Activity by Invoice No";
            this.tsInvoiceActivitybyInvoice.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // Menu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 460);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.MainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.MainMenu;
            this.Name = "Menu";
            this.Text = "Account For It";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Menu_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.Menu_HelpRequested);
            this.MainMenu.ResumeLayout(false);
            this.MainMenu.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
