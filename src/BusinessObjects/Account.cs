/*
 * Loads, edits, validates and saves one row of tblAccount: a bank account with its period dates
 * and running balances, written with SQL built from strings and run through
 * VALDEROLibrary.dataBase(). The id constructor reads an existing row, while the parameterless one
 * starts a new record whose period dates all equal the moment of construction, which
 * ValidatePeriodDates treats as not yet set. Save picks INSERT or UPDATE from the newRecord flag.
 * UpdateBalances adjusts the stored totals when one transaction changes and then saves;
 * calcBalanceTotals rebuilds them from tblTransact without saving. Derived properties combine
 * these totals into current and statement balances, which ValidateStatBalance and
 * isStatBalanceValid compare.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO.BusinessObjects
{
    class Account
    {
        #region Class Variables
        /// <summary>
        /// Shared control object: the parameterless constructor takes the default company id from
        /// it, and setasDefault writes the active account back to it.
        /// </summary>
        private AFIcontrol myVALDEROControl = AFIcontrol.Instance;
        /// <summary>
        /// Transaction type codes compared against transType. calcBalanceTotals counts JNR as a
        /// receipt and every other type as a payment.
        /// </summary>
        private const string JNLRECTRANSTYPE = "JNR";
        private const string JNLPAYTRANSTYPE = "JNP";
        /// <summary>
        /// Chooses Save's path: true only when the parameterless constructor was used, which sends
        /// Save to CreateAccount instead of UpdateAccount.
        /// </summary>
        private bool newRecord;
        private long lngAccountId;
        private long lngCompanyId;
        private String strAccountName;
        private String strBSB;
        private String strBankName;
        private String strAddress1;
        private String strAddress2;
        private String strAccountNo;
        private DateTime dteSystemStartDate;
        private decimal decSystemOpenBalance;
        private DateTime dteMonthStartDate;
        private DateTime dteMonthEndDate;
        private DateTime dteYearStartDate;
        private DateTime dteYearEndDate;
        private decimal decMonthOpenBalance;
        private decimal decYearOpenBalance;
        private decimal decTotalReceivedYTD;
        private decimal decTotalReceivedMTD;
        private decimal decPaidYTD;
        private decimal decPaidMTD;
        /// <summary>
        /// Kept as text rather than a DateTime; an empty string is what hasBeenReconciled reads as
        /// not reconciled.
        /// </summary>
        private String strBankStatementDate;
        private decimal decUserBankStatementAmount;
        private decimal decOutstandingReceivedAmount;
        private decimal decOutstandingPaidAmount;
        private decimal decCregFloat;
        private decimal decCregBanking;
        /// <summary>
        /// Moment of construction, used by ValidatePeriodDates to detect period dates that were
        /// never assigned.
        /// </summary>
        private DateTime dteStartDate;
        #endregion

        #region Class Constructors
        public Account()
        {
            newRecord = true;
            // This keeps the time of day, while the date property setters keep only midnight, so a
            // period date matches it only while never reassigned (unless construction happened
            // exactly at midnight).
            dteStartDate = System.DateTime.Now;

            lngAccountId = 0;
            // Taken from the active company; CreateAccount reads the active company again at
            // insert time.
            lngCompanyId = myVALDEROControl.ActiveCompanyId;
            strAccountName = "";
            strBSB = "";
            strBankName = "";
            strAddress1 = "";
            strAddress2 = "";
            strAccountNo = "";
            dteSystemStartDate = dteStartDate;
            decSystemOpenBalance = 0.00M;
            dteMonthStartDate = dteStartDate;
            dteMonthEndDate = dteStartDate;
            dteYearStartDate = dteStartDate;
            dteYearEndDate = dteStartDate;
            decMonthOpenBalance = 0.00M;
            decYearOpenBalance = 0.00M;
            decTotalReceivedYTD = 0.00M;
            decTotalReceivedMTD = 0.00M;
            decPaidYTD = 0.00M;
            decPaidMTD = 0.00M;
            strBankStatementDate = "";
            decUserBankStatementAmount = 0.00M;
            decOutstandingReceivedAmount = 0.00M;
            decOutstandingPaidAmount = 0.00M;
            decCregFloat = 0.00M;
            decCregBanking = 0.00M;
           
        }
        
        public Account(long id)
        {
            newRecord = false;
            dteStartDate = System.DateTime.Now;
            
            String strSQL;
            DataTable dtblAccount = new DataTable();

            strSQL = "SELECT * FROM tblAccount WHERE Account_ID =" + id;

            dtblAccount = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);

            // If no row matches, each field keeps its C# default (0, null strings,
            // DateTime.MinValue) and newRecord stays false, so Save runs an UPDATE for that id;
            // UpdateAccount's ?? "" guards cover the null strings.
            if (dtblAccount.Rows.Count > 0)
            {
                lngAccountId = id;
                lngCompanyId = VALDEROLibrary.toLong(dtblAccount.Rows[0]["COMPANY_ID"].ToString());
                strAccountName = dtblAccount.Rows[0]["ACCOUNT_NAME"].ToString();
                strBSB = dtblAccount.Rows[0]["BANK_BSB"].ToString();
                strBankName = dtblAccount.Rows[0]["BANK_NAME"].ToString();
                strAddress1 = dtblAccount.Rows[0]["BANK_ADDRESS_1"].ToString();
                strAddress2 = dtblAccount.Rows[0]["BANK_ADDRESS_2"].ToString();
                strAccountNo = dtblAccount.Rows[0]["ACCOUNT_NO"].ToString();
                // A NULL column turns into an empty string through ToString, which makes
                // Convert.ToDateTime and Convert.ToDecimal throw FormatException.
                dteSystemStartDate = Convert.ToDateTime(dtblAccount.Rows[0]["SYSTEM_ST_DT"].ToString());
                decSystemOpenBalance = Convert.ToDecimal(dtblAccount.Rows[0]["SYSTEM_OPEN_BAL"].ToString());
                dteMonthStartDate = Convert.ToDateTime(dtblAccount.Rows[0]["CURR_MTH_ST_DT"].ToString());
                dteMonthEndDate = Convert.ToDateTime(dtblAccount.Rows[0]["CURR_MTH_END_DT"].ToString());
                dteYearStartDate = Convert.ToDateTime(dtblAccount.Rows[0]["CURR_YR_ST_DT"].ToString());
                dteYearEndDate = Convert.ToDateTime(dtblAccount.Rows[0]["CURR_YR_END_DT"].ToString());
                decMonthOpenBalance = Convert.ToDecimal(dtblAccount.Rows[0]["OPEN_BAL_MTH"].ToString());
                decYearOpenBalance = Convert.ToDecimal(dtblAccount.Rows[0]["OPEN_BAL_YR"].ToString());
                decTotalReceivedMTD = Convert.ToDecimal(dtblAccount.Rows[0]["TOT_REC_MTD"].ToString());
                decTotalReceivedYTD = Convert.ToDecimal(dtblAccount.Rows[0]["TOT_REC_YTD"].ToString());
                decPaidMTD = Convert.ToDecimal(dtblAccount.Rows[0]["TOT_PAY_MTD"].ToString());
                decPaidYTD = Convert.ToDecimal(dtblAccount.Rows[0]["TOT_PAY_YTD"].ToString());
                // Read as plain text, with no conversion, so an empty column stays "" and the
                // account counts as not reconciled.
                strBankStatementDate = dtblAccount.Rows[0]["USER_BANK_STAT_DATE"].ToString();
                decUserBankStatementAmount = Convert.ToDecimal(dtblAccount.Rows[0]["USER_BANK_STAT_AMOUNT"].ToString());
                decOutstandingReceivedAmount = Convert.ToDecimal(dtblAccount.Rows[0]["OUTSTAND_REC"].ToString());
                decOutstandingPaidAmount = Convert.ToDecimal(dtblAccount.Rows[0]["OUTSTAND_PAY"].ToString());
                decCregFloat = Convert.ToDecimal(dtblAccount.Rows[0]["CREG_FLOAT"].ToString());
                decCregBanking = Convert.ToDecimal(dtblAccount.Rows[0]["CREG_BANKING"].ToString());
            }
        }
        #endregion

        #region Properties
        public long AccountId
        {
	        get { return lngAccountId;}
	        set { lngAccountId = value;}
        }

        public long CompanyId
        {
	        get { return lngCompanyId;}
	        set { lngCompanyId = value;}
        }

        public String AccountName
        {
	        get { return strAccountName;}
	        set { strAccountName = value;}
        }

        public String BSB
        {
	        get { return strBSB;}
	        set { strBSB = value;}
        }

        public String BankName
        {
	        get { return strBankName;}
	        set { strBankName = value;}
        }

        public String Address1
        {
	        get { return strAddress1;}
	        set { strAddress1 = value;}
        }

        public String Address2
        {
	        get { return strAddress2;}
	        set { strAddress2 = value;}
        }

        public String AccountNo
        {
	        get { return strAccountNo;}
	        set { strAccountNo = value;}
        }

        public DateTime SystemStartDate
        {
	        get { return dteSystemStartDate;}
            // Only the date part is stored, so times passed in are dropped; the other four date
            // setters do the same.
            set { dteSystemStartDate = value.Date; }
        }

        public decimal SystemOpenBalance
        {
	        get { return decSystemOpenBalance;}
	        set { decSystemOpenBalance = value;}
        }

        public DateTime MonthStartDate
        {
	        get { return dteMonthStartDate;}
            set { dteMonthStartDate = value.Date; }
        }

        public DateTime MonthEndDate
        {
	        get { return dteMonthEndDate;}
            set { dteMonthEndDate = value.Date; }
        }

        public DateTime YearStartDate
        {
	        get { return dteYearStartDate;}
            set { dteYearStartDate = value.Date; }
        }

        public DateTime YearEndDate
        {
	        get { return dteYearEndDate;}
            set { dteYearEndDate = value.Date; }
        }

        public decimal MonthOpeningBalance
        {
	        get { return decMonthOpenBalance;}
	        set { decMonthOpenBalance = value;}
        }

        /// <summary>
        /// Month opening balance plus month receipts, ignoring payments. Example: 1000 + 250 =
        /// 1250.
        /// </summary>
        public decimal BalancePlusReceivedMTD
        {
            get { return decMonthOpenBalance + decTotalReceivedMTD; }
        }

        public decimal YearOpeningBalance
        {
            get { return decYearOpenBalance; }
            set { decYearOpenBalance = value; }
        }

        public decimal BalancePlusReceivedYTD
        {
            get { return decYearOpenBalance + decTotalReceivedYTD; }
        }

        public decimal TotalReceivedMTD
        {
	        get { return decTotalReceivedMTD;}
	        set { decTotalReceivedMTD = value;}
        }

        public decimal TotalReceivedYTD
        {
	        get { return decTotalReceivedYTD;}
	        set { decTotalReceivedYTD = value;}
        }

        public decimal TotalPaidMTD
        {
	        get { return decPaidMTD;}
	        set { decPaidMTD = value;}
        }

        public decimal TotalPaidYTD
        {
	        get { return decPaidYTD;}
	        set { decPaidYTD = value;}
        }

        public String UserBankStatementDate
        {
	        get { return strBankStatementDate;}
	        set { strBankStatementDate = value;}
        }

        public decimal UserBankStatementAmount
        {
	        get { return decUserBankStatementAmount;}
	        set { decUserBankStatementAmount = value;}
        }

        /// <summary>
        /// Statement amount adjusted for transactions not yet cleared. Example: statement 5000,
        /// outstanding receipts 300, outstanding payments 200 gives 5000 + 300 − 200 = 5100.
        /// </summary>
        public decimal UserBankBalance
        {
            get { return decUserBankStatementAmount + decOutstandingReceivedAmount - decOutstandingPaidAmount; }
        }

        public decimal OutstandingReceivedAmount
        {
	        get { return decOutstandingReceivedAmount;}
	        set { decOutstandingReceivedAmount = value;}
        }

        public decimal OutstandingPaidAmount
        {
	        get { return decOutstandingPaidAmount;}
	        set { decOutstandingPaidAmount = value;}
        }

        public decimal CregFloat
        {
	        get { return decCregFloat;}
	        set { decCregFloat = value;}
        }

        public decimal CregBanking
        {
	        get { return decCregBanking;}
	        set { decCregBanking = value;}
        }

        /// <summary>
        /// Year opening balance plus net year movement. Example: 5000 + (800 − 300) = 5500.
        /// CurrBalanceMTD below does the same with the month figures.
        /// </summary>
        public decimal CurrBalanceYTD
        {
            get { return decYearOpenBalance + (decTotalReceivedYTD - decPaidYTD); }
        }

        public decimal CurrBalanceMTD
        {
            get { return decMonthOpenBalance + (decTotalReceivedMTD - decPaidMTD); }
        }

        public decimal UserStatLessPay
        {
            get {return decUserBankStatementAmount - decOutstandingPaidAmount; }
        }

        /// <summary>
        /// A null date string compares unequal to "" and so also counts as reconciled.
        /// </summary>
        public bool hasBeenReconciled
        {
            get
            {
                if (strBankStatementDate == "")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion

        #region methods
        public void Save()
        {
            // The same object always takes the same branch, because newRecord is set only by the
            // constructors.
            if (newRecord)
            {
                CreateAccount();
            }
            else
            {
                UpdateAccount();
            }
        }

        public void Delete()
        {
            String strSQL;

            // Removes the database row only; the object's fields and newRecord are left as they
            // were.
            strSQL = "DELETE FROM tblAccount WHERE ACCOUNT_ID = " + lngAccountId;
            VALDEROLibrary.dataBase().executeQuery(strSQL);
        }

        /// <summary>
        /// Counts the rows of tblAccount across every company by loading them all into a DataTable.
        /// </summary>
        public static int noOfAccounts()
        {
            AFIdbase valderoDB = VALDEROLibrary.dataBase();
            String sql = "";
            sql = "SELECT * FROM tblAccount";
            DataTable tblAccount = new DataTable();
            tblAccount = valderoDB.VALDERODataTable(sql);
            return tblAccount.Rows.Count;
        }

        /// <summary>
        /// Checks run in order and the code of the first failing one is returned, or 0 when all
        /// pass. The first four fail when a period date still equals the construction timestamp,
        /// meaning it was never assigned; the rest check ordering. Example: year 1 Jul–30 Jun with
        /// month 1 Jul–31 Jul passes every check and gives 0.
        /// </summary>
        public int ValidatePeriodDates()
        {
            if (dteMonthStartDate == dteStartDate)
            {         
                return 1007;
            }
            else if (dteMonthEndDate == dteStartDate)
            {
                return 1008;
            }
            else if (dteYearStartDate == dteStartDate)
            {
                return 1009;
            }
            else if (dteYearEndDate == dteStartDate)
            {
                return 1010;
            }
            else if (dteMonthEndDate <= dteMonthStartDate)
            {
                return 1017;
            }
            else if (dteYearEndDate <= dteYearStartDate)
            {
                return 1018;
            }
            else if (dteYearEndDate <= dteMonthEndDate)
            {
                return 1021;
            }
            else if (dteMonthStartDate < dteYearStartDate)
            {
                return 1022;
            }

            return 0;
        }

        /// <summary>
        /// Returns the code of the first failing check, or 0. Required text fields come first, then
        /// the same ordering checks as ValidatePeriodDates, without its unassigned-date checks; the
        /// address lines are not required.
        /// </summary>
        public int ValidateAccount()
        {
            //1001 - Account Name was not entered
            if (strAccountName == "")
            {
                return 1001;
            }

            //1002 - BSB was not entered
            if (strBSB == "")
            {
                return 1002;
            }

            //1003 - Bank Name was not entered
            if (strBankName == "")
            {
                return 1003;
            }

            //1005 - Account No was not entered
            if (strAccountNo == "")
            {
                return 1005;
            }

            //1006 - Account Name was not entered
            if (strAccountName == "")
            {
                return 1006;
            }

            //1017 - Month End Date is not greater than Month Start date
            else if (dteMonthEndDate <= dteMonthStartDate)
            {
                return 1017;
            }

            //1018 - Year End Date is not greater than Year Start date
            else if (dteYearEndDate <= dteYearStartDate)
            {
                return 1018;
            }

            //1021 - Year End Date is not greater than Month End Date
            else if (dteYearEndDate <= dteMonthEndDate)
            {
                return 1021;
            }

            //1022 - Month Start Date cannot be less than the Year Start Date
            else if (dteMonthStartDate < dteYearStartDate)
            {
                return 1022;
            }

            //1023 - Month Start Date must be equal to the Year Start Date - Only when creating account
            else if (dteMonthStartDate != dteYearStartDate && newRecord == true)
            {
                return 1023;
            }

            return 0;
        }

        /// <summary>
        /// Works on its parameters, not the fields, so proposed dates can be checked before they
        /// are applied. Unlike the other validators, it lets year end equal month end (1033 only
        /// when strictly earlier). Example: month 1–30 Jun and year 1 Jul–30 Jun both end on 30 Jun
        /// and pass.
        /// </summary>
        public int validatePeriodEOMDates(DateTime MonthStartDate, DateTime MonthEndDate, DateTime YearStartDate, DateTime YearEndDate)
        {
            if (MonthEndDate <= MonthStartDate)
            {
                return 1017;
            }
            else if (YearEndDate <= YearStartDate)
            {
                return 1018;
            }
            else if (YearEndDate < MonthEndDate)
            {
                return 1033;
            }
            else if (MonthStartDate < YearStartDate)
            {
                return 1022;
            }

            return 0;
        }

        /// <summary>
        /// Rewrites every column from the fields. Text has its single quotes doubled and nulls
        /// turned into ""; dates are written as dd/MM/yyyy text; decimals use the invariant
        /// culture.
        /// </summary>
        private void UpdateAccount()
        {
            String strSQL;
            strSQL = "UPDATE tblAccount SET ";
            strSQL += "COMPANY_ID = " + lngCompanyId + ", ";
            strSQL += "ACCOUNT_NAME = '" + (strAccountName ?? "").Replace("'", "''") + "' ,";
            strSQL += "BANK_BSB = '" + (strBSB ?? "").Replace("'", "''") + "' ,";
            strSQL += "BANK_NAME = '" + (strBankName ?? "").Replace("'", "''") + "' ,";
            strSQL += "BANK_ADDRESS_1 = '" + (strAddress1 ?? "").Replace("'", "''") + "' ,";
            strSQL += "BANK_ADDRESS_2 = '" + (strAddress2 ?? "").Replace("'", "''") + "' ,";
            strSQL += "ACCOUNT_NO = '" + (strAccountNo ?? "").Replace("'", "''") + "' ,";
            // The day comes first in this fixed pattern, whatever the machine's culture is.
            strSQL += "SYSTEM_ST_DT = '" + dteSystemStartDate.ToString("dd/MM/yyyy") + "', ";
            // The invariant culture makes the decimal separator a period on any locale, so the
            // number stays a valid SQL literal.
            strSQL += "SYSTEM_OPEN_BAL = " + decSystemOpenBalance.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "CURR_MTH_ST_DT =  '" + dteMonthStartDate.ToString("dd/MM/yyyy") + "', ";
            strSQL += "CURR_MTH_END_DT = '" + dteMonthEndDate.ToString("dd/MM/yyyy") + "', ";
            strSQL += "CURR_YR_ST_DT = '" + dteYearStartDate.ToString("dd/MM/yyyy") + "', ";
            strSQL += "CURR_YR_END_DT = '" + dteYearEndDate.ToString("dd/MM/yyyy") + "', ";
            strSQL += "OPEN_BAL_MTH = " + decMonthOpenBalance.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "OPEN_BAL_YR = " + decYearOpenBalance.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "TOT_REC_MTD = " + decTotalReceivedMTD.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "TOT_REC_YTD = " + decTotalReceivedYTD.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "TOT_PAY_MTD = " + decPaidMTD.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "TOT_PAY_YTD = " + decPaidYTD.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "USER_BANK_STAT_DATE = '" + (strBankStatementDate ?? "").Replace("'", "''") + "', ";
            strSQL += "USER_BANK_STAT_AMOUNT = " + decUserBankStatementAmount.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "OUTSTAND_REC = " + decOutstandingReceivedAmount.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "OUTSTAND_PAY = " + decOutstandingPaidAmount.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "CREG_FLOAT = " + decCregFloat.ToString(CultureInfo.InvariantCulture) + ", ";
            strSQL += "CREG_BANKING = " + decCregBanking.ToString(CultureInfo.InvariantCulture) + " ";
            strSQL += " WHERE ACCOUNT_ID = " + lngAccountId;
            VALDEROLibrary.dataBase().executeQuery(strSQL);
        }

        /// <summary>
        /// Inserts the fields as a new row and stores the database's id on the object. The company
        /// id is refreshed from the active company first, which overrides any CompanyId set
        /// earlier.
        /// </summary>
        private void CreateAccount()
        {
            String sql = "";
            AFIdbase valderoDB = VALDEROLibrary.dataBase();
            AFIcontrol valderoControl = AFIcontrol.Instance;

            lngCompanyId = valderoControl.ActiveCompanyId;
            sql = "INSERT INTO tblAccount  (";
            sql = sql + " COMPANY_ID, ACCOUNT_NAME, BANK_BSB, BANK_NAME, BANK_ADDRESS_1,";
            sql = sql + "BANK_ADDRESS_2, ACCOUNT_NO, SYSTEM_ST_DT, SYSTEM_OPEN_BAL, CURR_MTH_ST_DT, ";
            sql = sql + "CURR_MTH_END_DT, CURR_YR_ST_DT, CURR_YR_END_DT, OPEN_BAL_MTH, OPEN_BAL_YR, TOT_REC_MTD, ";
            sql = sql + "TOT_REC_YTD, TOT_PAY_MTD, TOT_PAY_YTD, USER_BANK_STAT_DATE, USER_BANK_STAT_AMOUNT, ";
            sql = sql + "OUTSTAND_REC, OUTSTAND_PAY, CREG_FLOAT, CREG_BANKING ";
            sql = sql + ") VALUES ( ";
            // Unlike UpdateAccount, these text fields have no null guard, so each must be non-null
            // before a new account is saved.
            sql = sql + lngCompanyId  + ", '" + strAccountName.Replace("'", "''") + "', '" + strBSB.Replace("'", "''") + "', '" + strBankName.Replace("'", "''") + "', '" + strAddress1.Replace("'", "''") + "', '";
            sql = sql + strAddress2.Replace("'", "''") + "', '" + strAccountNo.Replace("'", "''") +  "', '" + dteSystemStartDate.ToString("dd/MM/yyyy") + "', ";
            sql = sql + decSystemOpenBalance.ToString(CultureInfo.InvariantCulture) + ", '" + dteMonthStartDate.ToString("dd/MM/yyyy") + "', '" + dteMonthEndDate.ToString("dd/MM/yyyy") + "', '";
            sql = sql + dteYearStartDate.ToString("dd/MM/yyyy") + "', '" + dteYearEndDate.ToString("dd/MM/yyyy") + "', " + decMonthOpenBalance.ToString(CultureInfo.InvariantCulture) + ", ";
            sql = sql + decYearOpenBalance.ToString(CultureInfo.InvariantCulture) + ", " + decTotalReceivedMTD.ToString(CultureInfo.InvariantCulture) + ", " + decTotalReceivedYTD.ToString(CultureInfo.InvariantCulture) + ", ";
            sql = sql + decPaidMTD.ToString(CultureInfo.InvariantCulture) + ", " + decPaidYTD.ToString(CultureInfo.InvariantCulture) + ", '" + (strBankStatementDate ?? "").Replace("'", "''") + "',";
            sql = sql + decUserBankStatementAmount.ToString(CultureInfo.InvariantCulture) + ", " + decOutstandingReceivedAmount.ToString(CultureInfo.InvariantCulture) + ", " + decOutstandingPaidAmount.ToString(CultureInfo.InvariantCulture) + ", ";
            sql = sql + decCregFloat.ToString(CultureInfo.InvariantCulture) + ", " + decCregBanking.ToString(CultureInfo.InvariantCulture) + ")";
            // The id the database gave the inserted row is taken as the account's id.
            lngAccountId = valderoDB.insertQuery(sql);
        }

        /// <summary>
        /// Moves the system, year and month opening balances by the same difference, so balances
        /// that were derived from the old system opening balance stay consistent. Example: old
        /// 1000, new 1200, year opening 5000 becomes 5200, month opening 3000 becomes 3200. Nothing
        /// is saved.
        /// </summary>
        public void ApplyCommenceBalance(decimal AmountIn)
        {
            decimal oldAmount = decSystemOpenBalance;
            decSystemOpenBalance = AmountIn;
            decYearOpenBalance = decYearOpenBalance + (AmountIn - oldAmount);
            decMonthOpenBalance = decMonthOpenBalance + (AmountIn - oldAmount);
        }

        /// <summary>
        /// Needs a company id above 0. It then records this account as the company's default in
        /// tblCompany and makes it the active account in the shared control; otherwise it only
        /// shows a warning box.
        /// </summary>
        public void setasDefault()
        {
            if (lngCompanyId > 0)
            {
                String sql = "UPDATE tblCompany SET DEF_ACCOUNT= ";
                sql = sql + lngAccountId + " WHERE COMPANY_ID = " + lngCompanyId;
                VALDEROLibrary.dataBase().executeQuery(sql);

                myVALDEROControl.ActiveAccountId = lngAccountId;
                myVALDEROControl.ActiveAccount = strAccountName;
            }
            else
            {
                MessageBox.Show("You must select a company before you can make an account the default", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// True only when the adjusted statement balance equals both the month and the year current
        /// balances.
        /// </summary>
        public bool ValidateStatBalance()
        {
            if (UserBankBalance == CurrBalanceMTD)
            {
                if (UserBankBalance == CurrBalanceYTD)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same test as ValidateStatBalance, but with a supplied statement amount instead of the
        /// stored one. Example: 4900 + 300 outstanding receipts − 200 outstanding payments = 5000,
        /// which must equal both CurrBalanceMTD and CurrBalanceYTD.
        /// </summary>
        public bool isStatBalanceValid(decimal inStatBalance)
        {
            decimal adjustedBalance = inStatBalance + decOutstandingReceivedAmount - decOutstandingPaidAmount;
            if ((adjustedBalance) == CurrBalanceMTD)
            {
                if ((adjustedBalance) == CurrBalanceYTD)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Takes back one transaction's old values and applies its new ones. Each figure loses the
        /// Old amounts when OldDate falls in its range and gains the New amounts when NewDate does.
        /// Opening balances take dates before their period start but on or after the system start;
        /// totals take dates inside the period, ends included. Example: a 100 receipt moved from
        /// last month into this month of the same year lowers the month opening by 100, raises
        /// TotalReceivedMTD by 100, and leaves the YTD total at −100 + 100 = 0 change.
        /// </summary>
        public void UpdateBalances(DateTime OldDate, DateTime NewDate, String transType, decimal OldRec, decimal NewRec, decimal OldPay, decimal NewPay, decimal OldBank, decimal NewBank, bool OldCleared, bool NewCleared)
        {
            if (OldDate < dteYearStartDate && OldDate >= dteSystemStartDate)
            {
                decYearOpenBalance = (decYearOpenBalance - OldRec) + OldPay;
            }

            if (NewDate < dteYearStartDate && NewDate >= dteSystemStartDate)
            {
                decYearOpenBalance = (decYearOpenBalance + NewRec) - NewPay;
            }

            if (OldDate < dteMonthStartDate && OldDate >= dteSystemStartDate)
            {
                decMonthOpenBalance = (decMonthOpenBalance - OldRec) + OldPay;
            }

            if (NewDate < dteMonthStartDate && NewDate >= dteSystemStartDate)
            {
                decMonthOpenBalance = (decMonthOpenBalance + NewRec) - NewPay;
            }

            if (OldDate >= dteMonthStartDate && OldDate <= dteMonthEndDate)
            {
                decTotalReceivedMTD = decTotalReceivedMTD - OldRec;
            }

            if (NewDate >= dteMonthStartDate && NewDate <= dteMonthEndDate)
            {
                decTotalReceivedMTD = decTotalReceivedMTD + NewRec;
            }

            if (OldDate >= dteYearStartDate && OldDate <= dteYearEndDate)
            {
                decTotalReceivedYTD = decTotalReceivedYTD - OldRec;
            }

            if (NewDate >= dteYearStartDate && NewDate <= dteYearEndDate)
            {
                decTotalReceivedYTD = decTotalReceivedYTD + NewRec;
            }

            
            // Outstanding amounts change only for JNR and JNP, only for uncleared sides, and by
            // the banked amount rather than the received or paid amount. Zero Old values (or zero
            // New values) leave their side with no effect.
            if (transType == JNLRECTRANSTYPE)
            {
                if (OldCleared == false)
                {
                    if (OldBank != 0)
                    {
                        decOutstandingReceivedAmount = decOutstandingReceivedAmount - OldBank;
                    } 
                }
            }
            

            if (transType == JNLRECTRANSTYPE)
            {
                if (NewCleared == false)
                {
                    if (NewBank != 0)
                    {
                        decOutstandingReceivedAmount = decOutstandingReceivedAmount + NewBank;
                    }
                }
            }
            


            if (OldDate >= dteMonthStartDate && OldDate <= dteMonthEndDate)
            {
                decPaidMTD = decPaidMTD - OldPay;
            }

            if (NewDate >= dteMonthStartDate && NewDate <= dteMonthEndDate)
            {
                decPaidMTD = decPaidMTD + NewPay;
            }

            if (OldDate >= dteYearStartDate && OldDate <= dteYearEndDate)
            {
                decPaidYTD = decPaidYTD - OldPay;
            }

            if (NewDate >= dteYearStartDate && NewDate <= dteYearEndDate)
            {
                decPaidYTD = decPaidYTD + NewPay;
            }

            
            if (transType == JNLPAYTRANSTYPE)
            {
                if (OldCleared == false)
                {
                    if (OldBank != 0)
                    {
                        decOutstandingPaidAmount = decOutstandingPaidAmount - OldBank;
                    }
                }
            }
            

            if (transType == JNLPAYTRANSTYPE)
            {
                if (NewCleared == false)
                {
                    if (NewBank != 0)
                    {
                        decOutstandingPaidAmount = decOutstandingPaidAmount + NewBank;
                    }
                }
            }

            // Each call writes the whole row, through UpdateAccount or CreateAccount depending on
            // newRecord.
            Save(); //Saves the data to tblAccount
        }

        /// <summary>
        /// Both ends are included, but period dates hold midnight, so a time later on the month's
        /// last day falls after MonthEndDate and returns false.
        /// </summary>
        public bool inCurrentMonth(DateTime inDate)
        {
            if (inDate <= dteMonthEndDate)
            {
                if (inDate >= dteMonthStartDate)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Rebuilds the month opening balance, the month and year totals and the outstanding
        /// amounts from tblTransact, using the year opening balance as given. Nothing is saved.
        /// </summary>
        public void calcBalanceTotals()
        {
            // The year start is turned by VALDEROLibrary.AccessDate into the literal that the
            // query compares TRANS_DATE against.
            String queryYear = VALDEROLibrary.AccessDate(dteYearStartDate.ToString("dd/MM/yyyy"));
            String sql = "Select TRANS_DATE, ACCOUNT_ID, TRANS_TYPE, BANKED_AMT, CLEARED from tblTransact ";

            sql += " where ACCOUNT_ID = " + lngAccountId + " and TRANS_DATE >= " + queryYear;
            // Ascending order is required: the first row on or after the month start must see year
            // totals built only from earlier rows when it sets the month opening balance.
            sql = sql + " ORDER BY TRANS_DATE ASC";


            decimal TotalPaidMTD = 0;
            decimal TotalPaidYTD = 0;
            decimal TotalRecMTD = 0;
            decimal TotalRecYTD = 0;
            decimal BankAmount = 0;
            decimal monthOpenBalance = 0;
            decimal outstandingPaidAmount = 0;
            decimal outstandingReceivedAmount = 0;

            Boolean cleared = false;
            // Makes sure the month opening balance is set only once, at the first transaction on
            // or after the month start.
            Boolean oneTimer = false;

            String transType;
            DateTime transDate;

            foreach (DataRow rowTrans in VALDEROLibrary.dataBase().VALDERODataTable(sql).Rows)
            {
                BankAmount = Convert.ToDecimal(rowTrans["BANKED_AMT"].ToString());
                transDate = VALDEROLibrary.dateTransactionDate(rowTrans["TRANS_DATE"].ToString());
                transType = VALDEROLibrary.StringNullVal(rowTrans["TRANS_TYPE"].ToString());
                cleared = Convert.ToBoolean(rowTrans["CLEARED"].ToString());

                // Repeats the query's lower bound on the year start.
                if (transDate >= dteYearStartDate)
                {

                    if (transDate >= dteMonthStartDate)
                    {
                        if (oneTimer == false)
                        {
                            oneTimer = true;
                            // Example: year opening 5000, earlier receipts 800 and payments 300
                            // give a month opening of 5500.
                            monthOpenBalance = decYearOpenBalance + TotalRecYTD - TotalPaidYTD;
                        }
                    }

                    // Any type other than JNR is counted as a payment. Only transactions up to
                    // the year end count into the year totals.
                    if (transType == JNLRECTRANSTYPE)
                    {
                        if (transDate <= dteYearEndDate)
                            TotalRecYTD = TotalRecYTD + BankAmount;
                        // Uncleared transactions count as outstanding from the year start onward,
                        // even when they fall after the year end and were kept out of the year
                        // totals.
                        if (cleared == false)
                        {
                            outstandingReceivedAmount = outstandingReceivedAmount + BankAmount;

                        }
                    }
                    else
                    {
                        if (transDate <= dteYearEndDate)
                            TotalPaidYTD = TotalPaidYTD + BankAmount;
                        if (cleared == false)
                        {
                            outstandingPaidAmount = outstandingPaidAmount + BankAmount;
                        }
                    }
                }

                // Month totals are counted on their own inclusive range, apart from the year
                // branch above.
                if (transDate >= dteMonthStartDate && transDate <= dteMonthEndDate)
                {
                    if (transType == JNLRECTRANSTYPE)
                    {
                        TotalRecMTD = TotalRecMTD + BankAmount;
                    }
                    else
                    {
                        TotalPaidMTD = TotalPaidMTD + BankAmount;
                    }
                }

                // The fields are copied on every row, so after the loop they hold the final sums.
                // With no rows they keep their earlier values; only the month opening is reset
                // below.
                decOutstandingPaidAmount = outstandingPaidAmount;
                decOutstandingReceivedAmount = outstandingReceivedAmount;
                decMonthOpenBalance = monthOpenBalance;
                decTotalReceivedYTD = TotalRecYTD;
                decTotalReceivedMTD = TotalRecMTD;
                decPaidYTD = TotalPaidYTD;
                decPaidMTD = TotalPaidMTD;
            }

            // When no transaction falls on or after the month start, the month opens at the year
            // opening plus the year's receipts minus its payments.
            if (oneTimer == false)
            {
                oneTimer = true;
                decMonthOpenBalance = (decYearOpenBalance + TotalRecYTD) - TotalPaidYTD;
            }

        }
        #endregion
    }
}
