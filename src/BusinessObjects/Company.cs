/*
 * Holds one company row from tblCompany in memory and writes it back, with the shared
 * AFIcontrol.Instance supplying the package and receiving the default and active company. The
 * parameterless constructor starts a new record. The id constructor loads the row and compares it
 * with DEF_COMPANY in tblControl to set the default flag. Save chooses insert or update from the
 * new-record flag, and the short or full column list from the package. Delete, setasDefault and
 * setasActive act directly on the database or the session, using the id already held.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VALDERO.General;
using VALDERO.DataObjects;

namespace VALDERO.BusinessObjects
{
    /// <summary>
    /// A company record for the books, which it loads from or writes to tblCompany. Only the name
    /// and default account are read and written when the package is "VALDERO". The other packages also
    /// carry the tax number, contact details, bank details and stationery choice.
    /// </summary>
    class Company
    {
        /// <summary>
        /// Minus one for a new record until CreateCompany or CreateCompanyInvoice stores the id the
        /// database returns; zero if the id constructor finds no row, because it is assigned only
        /// when a row is read.
        /// </summary>
        private long lngCompanyId;
        private string strCompanyName;
        private string strABN;
        private string strAddress;
        private string strPhoneNo;
        private string strBSB;
        private string strAccountName;
        private string strAccountNo;
        /// <summary>
        /// Id of the company's default account; 0 means none is set, which setasActive treats as
        /// having no active account.
        /// </summary>
        private long lngDefAccount;
        /// <summary>
        /// Stationery choice, stored in the CustomerStationery column and written only by the
        /// non-"VALDERO" insert and update.
        /// </summary>
        private int intCustomerStationery;
        /// <summary>
        /// Chooses between insert and update in Save; only the parameterless constructor sets it
        /// true.
        /// </summary>
        private bool newRecord;
        /// <summary>
        /// True when tblControl's DEF_COMPANY matched this id at load time; it is set only in the
        /// id constructor, and setasDefault does not change it.
        /// </summary>
        private bool blnIsDefault;
        /// <summary>
        /// Copied from AFIcontrol when the object is built and read by Save, while Delete reads the
        /// package again from AFIcontrol at the time it runs.
        /// </summary>
        private string strPackage;
        /// <summary>
        /// Raised by the property setters and read through isDirty.
        /// </summary>
        private bool blnIsDirty;
        // Constructor for new record
        public Company()
        {
            newRecord = true;
            lngCompanyId = -1;
            strCompanyName = "";
            strABN = "";
            strAddress = "";
            strPhoneNo = "";
            strBSB = "";
            strAccountName = "";
            strAccountNo = "";
            lngDefAccount = 0;
            blnIsDefault = false;
            intCustomerStationery = 0;
            AFIcontrol aInstance = AFIcontrol.Instance;
            strPackage = aInstance.Package;
        }
        // Construtor for existing record
        public Company(long id)
        {
            newRecord = false;
            AFIcontrol aInstance = AFIcontrol.Instance;
            strPackage = aInstance.Package;

            // Reads every column of the matching row; only the first row returned is used below.
            string strSQl = "SELECT * FROM tblCompany WHERE COMPANY_ID =" + id;
       
            DataTable mtblCompany = new DataTable();
            AFIdbase afidb = VALDEROLibrary.dataBase();
           
            mtblCompany = afidb.VALDERODataTable(strSQl);
            
                // When no row matches, the strings stay null and lngCompanyId and lngDefAccount
                // stay 0, because none of them is set before this check.
                if (mtblCompany.Rows.Count > 0)
                {
                    strCompanyName = mtblCompany.Rows[0]["COMPANY_NAME"].ToString();
                    // The extra columns are read only outside the "VALDERO" package, so those fields
                    // are left null under "VALDERO".
                    if (strPackage != "VALDERO")
                    {
                        strABN = mtblCompany.Rows[0]["ABN"].ToString();
                        strAddress = mtblCompany.Rows[0]["Address"].ToString();
                        strPhoneNo = mtblCompany.Rows[0]["PhoneNo"].ToString();
                        strBSB = mtblCompany.Rows[0]["BSB"].ToString();
                        strAccountName = mtblCompany.Rows[0]["AccountName"].ToString();
                        strAccountNo = mtblCompany.Rows[0]["AccountNo"].ToString();
                        intCustomerStationery = VALDEROLibrary.intNullVal(mtblCompany.Rows[0]["CustomerStationery"].ToString());
                    }
                    // TryParse leaves lngDefAccount at 0 when DEF_ACCOUNT is empty or not a
                    // number, for example a null column whose ToString gives "".
                    long.TryParse(mtblCompany.Rows[0]["DEF_ACCOUNT"].ToString(), out lngDefAccount);  
                    lngCompanyId = id;
                }
            
            // The default company is a single tblControl row keyed by SYS_ID 0, the same row that
            // setasDefault writes.
            strSQl = "SELECT DEF_COMPANY FROM tblControl WHERE SYS_ID = 0";
            mtblCompany = afidb.VALDERODataTable(strSQl);
            if (mtblCompany.Rows.Count > 0)
            {
                long lngDefCompany;
                long.TryParse(mtblCompany.Rows[0]["DEF_COMPANY"].ToString(), out lngDefCompany);
                // A missing company row leaves lngCompanyId at 0, so a DEF_COMPANY of 0, or an
                // unparsable one that TryParse turns into 0, also counts as a match.
                if (lngDefCompany == lngCompanyId)
                {
                    blnIsDefault = true;
                }
            }
        }
        /* Property Procedures ........ */
        public long CompanyId
        {
            get { return lngCompanyId; }
            // This setter, DefAccount and CompanyName mark the object dirty even when the value is
            // unchanged, unlike the text setters below.
            set { lngCompanyId = value; blnIsDirty = true; }
        }
        public bool isDirty
        {
            get { return blnIsDirty; }
        }
        public bool isDefault
        {
            get { return blnIsDefault; }
        }
        public string CompanyName
        {
            get { return strCompanyName; }
            set 
            {
                // A name longer than 40 characters is cut to its first 40, so a 45-character name
                // loses its last 5; a null value throws here on Length.
                if (value.Length > 40)
                {
                    strCompanyName = value.Substring(0,40);
                }
                else
                {
                    strCompanyName = value;
                }
                blnIsDirty = true;
            }
        }
        public string ABN
        {
            get { return strABN; }
            set
            {
                // Only a real change raises the dirty flag; setting the same text again leaves
                // isDirty as it was.
                if (strABN != value)
                {
                    strABN = value;
                    blnIsDirty = true;
                }
            }
        }
        public string Address
        {
            get { return strAddress; }
            set
            {
                if (strAddress != value)
                {
                    strAddress = value;
                    blnIsDirty = true;
                }
            }
        }
        public string PhoneNo
        {
            get { return strPhoneNo; }
            set
            {
                if (strPhoneNo != value)
                {
                    strPhoneNo = value;
                    blnIsDirty = true;
                }
            }
        }
        public string BSB
        {
            get { return strBSB; }
            set
            {
                if (strBSB != value)
                {
                    strBSB = value;
                    blnIsDirty = true;
                }
            }
        }
        public string AccountName
        {
            get { return strAccountName; }
            set
            {
                if (strAccountName != value)
                {
                    strAccountName = value;
                    blnIsDirty = true;
                }
            }
        }
        public string AccountNo
        {
            get { return strAccountNo; }
            set
            {
                if (strAccountNo != value)
                {
                    strAccountNo = value;
                    blnIsDirty = true;
                }
            }
        }
        public long DefAccount
        {
            get { return lngDefAccount; }
            set { lngDefAccount = value; blnIsDirty = true; }
        }
        // Methods
        public void Save()
        {
            // The package decides which columns are written. The "VALDERO" forms write only
            // COMPANY_NAME and DEF_ACCOUNT.
            if (newRecord)
            {
                if (strPackage == "VALDERO")
                {
                    CreateCompany();
                }
                else
                {
                    CreateCompanyInvoice();
                }
            }
            else
            {
                if (strPackage == "VALDERO")
                {
                    UpdateCompany();
                }
                else
                {
                    UpdateCompanyInvoice();
                }
            }
        }
        /// <summary>
        /// Unlike the other setters, this one does not raise the dirty flag, but the full insert
        /// and update still write its value.
        /// </summary>
        public int CompanyStationery
        {
            get { return intCustomerStationery; }
            set
            {
                intCustomerStationery = value;
            }
        }
        /// <summary>
        /// Removes the company and its rows in the transaction, account and chart tables. Outside
        /// the "VALDERO" package it also removes customers, invoices with their lines, invoice payments
        /// and payments. Each statement runs on its own, so a failure part way leaves the earlier
        /// deletes in place and is shown to the user.
        /// </summary>
        public void Delete()
        {
            // The cursor is reset to the default both in the catch and after the try, so it ends
            // at the default whether or not a delete fails.
            Cursor.Current = Cursors.WaitCursor;
            string strSQL;
            try
            {
                strSQL = "DELETE FROM tblCompany WHERE COMPANY_ID = " + lngCompanyId;

                AFIdbase afidb = VALDEROLibrary.dataBase();
                afidb.executeQuery(strSQL);

                strSQL = "DELETE FROM tblTransact WHERE COMPANY_ID = " + lngCompanyId;
                afidb.executeQuery(strSQL);

                strSQL = "DELETE FROM tblAccount WHERE COMPANY_ID = " + lngCompanyId;
                afidb.executeQuery(strSQL);

                strSQL = "DELETE FROM tblCOA WHERE COMPANY_ID = " + lngCompanyId;
                afidb.executeQuery(strSQL);

                // The package is read live from AFIcontrol here, not from the copy in strPackage.
                if ((AFIcontrol.Instance.Package) != "VALDERO")
                {
                    strSQL = "DELETE FROM tblCustomers WHERE CompanyId = " + lngCompanyId;
                    afidb.executeQuery(strSQL);

                    // Invoice ids have to be read before tblInvoice is cleared, because invoice
                    // lines are matched by InvoiceNo and not by company.
                    strSQL = "select * FROM tblInvoice WHERE CompanyId = " + lngCompanyId;
                    DataTable rstInvoice = new DataTable();

                    rstInvoice = afidb.VALDERODataTable(strSQL);

                    //delete the invoice lines
                    foreach (DataRow dr in  rstInvoice.Rows)
                    {
                        // Convert.ToInt64 throws on an empty InvoiceId, which jumps to the catch
                        // and leaves the later deletes unrun.
                        long lngInvoiceID = Convert.ToInt64(dr["InvoiceId"].ToString());
                        strSQL = "DELETE FROM tblInvoiceLine WHERE InvoiceNo = " + lngInvoiceID;
                        afidb.executeQuery(strSQL);
                    }

                    strSQL = "DELETE FROM tblInvoice WHERE CompanyId = " + lngCompanyId;
                    afidb.executeQuery(strSQL);

                    strSQL = "DELETE FROM tblInvoicePayment WHERE CompanyId = " + lngCompanyId;
                    afidb.executeQuery(strSQL);

                    strSQL = "DELETE FROM tblPayment WHERE CompanyId = " + lngCompanyId;
                    afidb.executeQuery(strSQL);

                } // end if not VALDERO
            }
            catch (Exception er)
            {
                // A failing statement stops the remaining deletes; the user is told of the error.
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Unable to delete all of the Company's records:  " + er.Message, "Company Delete", MessageBoxButtons.OK);
            }

            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Records this company as the default in tblControl and copies its name and default
        /// account into the session's default fields. The account is built from lngDefAccount as
        /// held in memory, not reread from tblCompany. The session's active company and account are
        /// replaced too, but only when an active company id other than 0 is already set.
        /// </summary>
        public void setasDefault()
        {
     
            // Set Default Session, Company, Account
            string strSQL = "UPDATE tblControl SET DEF_COMPANY = " + lngCompanyId + " WHERE SYS_ID = 0";
            AFIdbase afidb = VALDEROLibrary.dataBase();
            afidb.executeQuery(strSQL);  

            // Update the Control Session
            AFIcontrol aInstance = AFIcontrol.Instance;
            aInstance.DefaultCompanyId = lngCompanyId;
            aInstance.DefaultCompany = strCompanyName;
            Account acct = new Account(lngDefAccount);
            aInstance.DefaultAccount = acct.AccountName;
            aInstance.DefaultAccountId = acct.AccountId;
            if (aInstance.ActiveCompanyId != 0)
            {
                // turn off default for this session and set session to default company
                aInstance.ActiveCompanyId = lngCompanyId;
                aInstance.ActiveCompany = strCompanyName;
                aInstance.ActiveAccount = acct.AccountName;
                aInstance.ActiveAccountId = acct.AccountId;
            }
        }
        /// <summary>
        /// Makes this company the session's active company. It returns 0 when a default account is
        /// stored and 1 when the row is missing or DEF_ACCOUNT is 0; a missing row leaves the
        /// session unchanged. DEF_ACCOUNT is reread from tblCompany rather than taken from
        /// lngDefAccount, so an unsaved DefAccount change has no effect here.
        /// </summary>
        public int setasActive()
        {
            AFIdbase afidb = VALDEROLibrary.dataBase();
            long lngDefAcct;

            string strSQL = "Select * from tblCompany Where COMPANY_ID = " + lngCompanyId;
            DataTable mtblDefaults = new DataTable();
            mtblDefaults = afidb.VALDERODataTable(strSQL);

            if (mtblDefaults.Rows.Count > 0)
            {
                // Convert.ToInt64 throws FormatException on an empty DEF_ACCOUNT, so a null column
                // fails here instead of giving 0 as the TryParse in the constructor does.
                lngDefAcct = Convert.ToInt64(mtblDefaults.Rows[0]["DEF_ACCOUNT"].ToString());
                if (lngDefAcct == 0)
                {
                    AFIcontrol aInstance = AFIcontrol.Instance;
                    // No Default Account set
                    aInstance.ActiveCompanyId = lngCompanyId;
                    aInstance.ActiveCompany = strCompanyName;
                    // Both active account fields are cleared so that the account of the previously
                    // active company does not stay active.
                    aInstance.ActiveAccountId = 0;
                    aInstance.ActiveAccount = "";
                    return 1;
                }
                else
                {
                    // Company and Account ok to set
                    Account acct = new Account(lngDefAcct);
                    AFIcontrol aInstance = AFIcontrol.Instance;
                    aInstance.ActiveCompanyId = lngCompanyId;
                    aInstance.ActiveCompany = strCompanyName;
                    aInstance.ActiveAccountId = acct.AccountId;
                    aInstance.ActiveAccount = acct.AccountName;
                    return 0;
                }
            }
            return 1;
        }
        /// <summary>
        /// Prepares text for a quoted SQL literal by doubling each single quote, so it's becomes
        /// it''s; null becomes an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        private void UpdateCompany()
        {
            // Only the name and default account are written, the same two columns the "VALDERO"
            // package reads; strCompanyName must not be null, because Replace is called on it
            // directly.
            string strSQL = "UPDATE tblCompany SET COMPANY_NAME='" + strCompanyName.Replace("'", "''") + "', DEF_ACCOUNT= " + lngDefAccount + " WHERE COMPANY_ID = " + lngCompanyId;
            AFIdbase afidb = VALDEROLibrary.dataBase();
            afidb.executeQuery(strSQL);

        }
        private void UpdateCompanyInvoice()
        {
            string strSQL;
            AFIdbase afidb = VALDEROLibrary.dataBase();

            // Address and AccountName are escaped with Replace rather than SqlText, so they must
            // not be null, while the fields passed through SqlText write "" for null. DEF_ACCOUNT
            // and CustomerStationery go in as bare numbers.
            strSQL = "UPDATE tblCompany SET COMPANY_NAME='" + strCompanyName.Replace("'", "''") + "', DEF_ACCOUNT= " + lngDefAccount +
                ", ABN='" + SqlText(strABN) + "', Address='" + strAddress.Replace("'", "''") + "', PhoneNo='"
                + SqlText(strPhoneNo) + "', BSB='" + SqlText(strBSB) + "', AccountName='" + strAccountName.Replace("'", "''")
                + "', AccountNo='" + SqlText(strAccountNo) + "', CustomerStationery =" + intCustomerStationery
                + " WHERE COMPANY_ID = " + lngCompanyId;

            afidb.executeQuery(strSQL);

        }
        private void CreateCompany()
        {
            string strSQL;
            AFIdbase afidb = VALDEROLibrary.dataBase();
            // Only two columns are listed, so the other tblCompany columns get their column
            // defaults on insert.
            strSQL = "INSERT INTO tblCompany   (COMPANY_NAME, DEF_ACCOUNT)  VALUES ( '" + strCompanyName.Replace("'", "''") + "', " + lngDefAccount + "  )";
            // The new id is the one the database gave the inserted row.
            lngCompanyId = afidb.insertQuery(strSQL);
        }
        private void CreateCompanyInvoice()
        {
            string strSQL;
            AFIdbase afidb = VALDEROLibrary.dataBase();
            // Matches the column list of UpdateCompanyInvoice, with the values given in the same
            // order as the column names.
            strSQL = "INSERT INTO tblCompany   (COMPANY_NAME, DEF_ACCOUNT, ABN, Address, PhoneNo, BSB, AccountName, AccountNo, CustomerStationery)"
                + "  VALUES ( '" + strCompanyName.Replace("'", "''") + "', " + lngDefAccount + " , '" + SqlText(strABN) + "', '" + strAddress.Replace("'", "''") + "', '"
                + SqlText(strPhoneNo) + "', '" + SqlText(strBSB) + "', '" + strAccountName.Replace("'", "''") + "', '" + SqlText(strAccountNo) + "', "
                + intCustomerStationery + ")";
            // As in CreateCompany, the returned id replaces the -1 that the constructor set.
            lngCompanyId = afidb.insertQuery(strSQL);
        }
    }
}
