/*
 * Loads, creates, updates and deletes rows of tblTransact for one transaction, keyed by a
 * timestamp id plus an entry number; the row whose PARENT_ENTRY is 'P' is the one the id-only
 * constructor loads. A constructor either starts a new record stamped with the current time or
 * reads a stored row, and save then routes to an insert or an update. The insert, update,
 * cleared-status and delete paths hand both the snapshot kept by initOldValues and the current
 * values to Account.UpdateBalances, then take a fresh snapshot, so the account only receives the
 * change since the last write. SQL text is built by concatenation, with ids and dates formatted
 * one way for MSAccess and as digit strings otherwise, text values doubled on quotes by sqlText,
 * and decimals written in the invariant culture. CreateDissectionTable copies a transaction's rows
 * into tblDissect, and saveDissection writes one entry back to tblTransact.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VALDERO.DataObjects;
using VALDERO.General;
using VALDERO.BusinessObjects;
using System.Globalization;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace VALDERO
{
    /// <summary>
    /// One instance holds the columns of one tblTransact row in fields; newrecord decides whether
    /// save inserts or updates, and the Old fields hold the values last passed to the account
    /// balance update.
    /// </summary>
    class Transact
    {
        const int TRUE = 1;
        const int FALSE = 0;  

        /// <summary>
        /// Entry number within the transaction; together with dteTransID it picks out a single row,
        /// and saveDissection treats a stored entry 0 specially.
        /// </summary>
        long lngEntryNo;
        long lngCOAId;
        long lngPaymentNo;
        /// <summary>
        /// Only reachable through the COAName property; no constructor reads it and no query in
        /// this class writes it.
        /// </summary>
        String strCOAName;
        /// <summary>
        /// Key of every query here. For a new record it is the creation time, and createJNL
        /// replaces it with the parsed stored text so later updates match the written row.
        /// </summary>
        DateTime dteTransID;
        long lngCompanyId;
        DateTime dteTransDate;
        long lngAccountId;
        /// <summary>
        /// Used as the filter in nextRefNo and passed to UpdateBalances on every balance change.
        /// </summary>
        String strTransType;
        /// <summary>
        /// Written as DISSECTION; the entry-number constructor sets it to true whatever the column
        /// holds.
        /// </summary>
        Boolean blnDissection;
        String strPayerPayee;
        String strRefNo;
        /// <summary>
        /// CreateDissectionTable adds received and paid to get a line's total, e.g. received 0 and
        /// paid 150 give 150.
        /// </summary>
        decimal decRecAmt;
        decimal decPayAmt;
        String strCOAType;
        /// <summary>
        /// Passed as old and new banked amounts to UpdateBalances, and summed across all rows of
        /// the id by delete.
        /// </summary>
        decimal decBankedAmount;
        /// <summary>
        /// 'P' marks the row that the id-only constructor selects.
        /// </summary>
        String strParentEntry;
        Boolean blnCleared;
        String strGSTFlag;
        decimal decNetAmount;
        decimal decGSTAmount;

        /// <summary>
        /// True until an insert has gone through; save uses it to choose createJNL or updateJNL.
        /// createJNL clears it only after both the insert and the balance update succeed.
        /// </summary>
        Boolean newrecord;

        /// <summary>
        /// Snapshot of the amounts, date and cleared flag as last loaded or saved, set by
        /// initOldValues. UpdateBalances receives these beside the current values, so RecAmt edited
        /// from 100 to 120 passes old 100 and new 120.
        /// </summary>
        decimal decOldRecAmount;
        decimal decOldPayAmount;
        decimal decOldBankedAmount;
        DateTime dteOldDate;
        Boolean blnOldCleared;
        

        /// <summary>
        /// Starts an unsaved transaction in the active company and account. The snapshot taken here
        /// holds zero amounts, so the first save passes the full amounts to the balance update.
        /// </summary>
        public Transact()
        {
            newrecord = true;
            AFIcontrol cntrl = AFIcontrol.Instance;
            // Creation time becomes the key; the transaction date keeps the DateTime default until
            // TransDate is assigned.
            dteTransID = DateTime.Now;
            lngCompanyId = cntrl.ActiveCompanyId;
            lngAccountId = cntrl.ActiveAccountId;
            initOldValues();
        }
        /// <summary>
        /// Reads the parent row of a stored transaction. If no row matches, every field including
        /// the id keeps its default and newrecord stays false, so save will take the update path.
        /// </summary>
        public Transact(DateTime TransactId)
        {
            newrecord = false;
            AFIcontrol cntrl = AFIcontrol.Instance;
     
            DataTable dtTransDetail = new DataTable();
            AFIdbase database = VALDEROLibrary.dataBase();
 
            string query;
            string dteDateString;

            // MSAccess gets the id as the current culture's default DateTime text; other databases
            // get 14 digits from year down to second. Either string goes through database.SQLDate
            // to form the literal.
            if (cntrl.dbType == "MSAccess")
            {
                dteDateString = TransactId.ToString();
            }
            else
            {
                dteDateString = TransactId.ToString("yyyyMMddHHmmss");
            }
            
            // Only the parent row is read; other rows sharing the id are left out, and if several
            // rows carried 'P' the first one returned is used.
            query = "SELECT * FROM tblTransact WHERE Trans_ID = " + database.SQLDate(dteDateString) + " AND PARENT_ENTRY = 'P'";
            dtTransDetail = database.VALDERODataTable(query);

            if (dtTransDetail.Rows.Count > 0)
            {
                lngEntryNo = VALDEROLibrary.toLong(dtTransDetail.Rows[0]["ENTRY_NO"].ToString());
                lngCOAId = VALDEROLibrary.toLong( dtTransDetail.Rows[0]["COA_ID"].ToString() );
                dteTransID = TransactId;
                lngCompanyId  = VALDEROLibrary.toLong( dtTransDetail.Rows[0]["COMPANY_ID"].ToString() );
                
                // The PaymentNo column is read and written only when the package is not "VALDERO"; for
                // "VALDERO" it is kept at 0.
                if (cntrl.Package != "VALDERO")      
                    lngPaymentNo = VALDEROLibrary.toLong(dtTransDetail.Rows[0]["PaymentNo"].ToString());
                else
                    lngPaymentNo = 0;

                // For MSAccess the column text is parsed in the current culture; elsewhere
                // TRANS_DATE must be eight digits year, month, day, parsed with the invariant
                // culture, and any other text makes ParseExact throw FormatException.
                if (cntrl.dbType == "MSAccess")
                {
                    dteTransDate = (Convert.ToDateTime(dtTransDetail.Rows[0]["TRANS_DATE"].ToString()));
                }
                else
                {
                    dteTransDate = (System.DateTime.ParseExact(dtTransDetail.Rows[0]["TRANS_DATE"].ToString(),
                                   "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
                }
                lngAccountId = VALDEROLibrary.toLong( dtTransDetail.Rows[0]["ACCOUNT_ID"].ToString() );
                strTransType = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["TRANS_TYPE"].ToString());
                // DISSECTION and CLEARED must read back as text Convert.ToBoolean accepts, such as
                // True or False; other text, including the empty text of a NULL, throws
                // FormatException.
                blnDissection = Convert.ToBoolean(dtTransDetail.Rows[0]["DISSECTION"].ToString());
                strPayerPayee = dtTransDetail.Rows[0]["PAYER_PAYEE"].ToString();
                strRefNo = dtTransDetail.Rows[0]["REF_NO"].ToString();
                // Amount columns have no null handling here: a NULL gives empty text and
                // Convert.ToDecimal throws, so each must hold a number.
                decRecAmt = Convert.ToDecimal(dtTransDetail.Rows[0]["REC_AMT"].ToString());
                decPayAmt = Convert.ToDecimal(dtTransDetail.Rows[0]["PAY_AMT"].ToString());
               
                // StringNullVal is applied to the code columns, while PAYER_PAYEE and REF_NO keep
                // the raw text.
                strCOAType = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["COA_TYPE"].ToString());
                decBankedAmount = Convert.ToDecimal(dtTransDetail.Rows[0]["BANKED_AMT"].ToString());
                strParentEntry = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["PARENT_ENTRY"].ToString());
                blnCleared = Convert.ToBoolean(dtTransDetail.Rows[0]["CLEARED"].ToString());
                strGSTFlag = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["GST_FLAG"].ToString());
                decNetAmount = Convert.ToDecimal(dtTransDetail.Rows[0]["NET_AMT"].ToString());
                decGSTAmount = Convert.ToDecimal(dtTransDetail.Rows[0]["GST_AMT"].ToString());
            }
            // The snapshot equals the loaded values, so the first save passes only the changes
            // made after loading.
            initOldValues();
        }

        /// <summary>
        /// Reads one specific entry of a transaction, parent or not. When the entry is missing the
        /// object becomes a new record carrying that id and entry number in the active company and
        /// account, ready for save to insert.
        /// </summary>
        public Transact(DateTime TransactId, int EntryNo)
        {
            newrecord = false;
            AFIcontrol cntrl = AFIcontrol.Instance;
            string query;
            string dteDateString = TransactId.ToString();
            AFIdbase database = VALDEROLibrary.dataBase();

            if (cntrl.dbType == "MSAccess")
            {
                dteDateString = TransactId.ToString();
            }
            else
            {
                dteDateString = TransactId.ToString("yyyyMMddHHmmss");
            }

            // Matches on entry number without the PARENT_ENTRY condition, so any entry under the
            // id can be loaded.
            query = "SELECT * FROM tblTransact WHERE Trans_ID = " + database.SQLDate(dteDateString)  + " AND ENTRY_NO = " + EntryNo;
            DataTable dtTransDetail = new DataTable();
            dtTransDetail = database.VALDERODataTable(query);
            
            if (dtTransDetail.Rows.Count > 0)
            {
                lngEntryNo = VALDEROLibrary.toLong( dtTransDetail.Rows[0]["ENTRY_NO"].ToString() );
                lngCOAId = VALDEROLibrary.toLong(dtTransDetail.Rows[0]["COA_ID"].ToString());
                dteTransID = TransactId;
                lngCompanyId = VALDEROLibrary.toLong(dtTransDetail.Rows[0]["COMPANY_ID"].ToString());

                if (cntrl.Package != "VALDERO")
                    lngPaymentNo = VALDEROLibrary.toLong(dtTransDetail.Rows[0]["PaymentNo"].ToString());
                else
                    lngPaymentNo = 0;
                
                if (cntrl.dbType == "MSAccess")
                { 
                    dteTransDate = (Convert.ToDateTime(dtTransDetail.Rows[0]["TRANS_DATE"].ToString()));
                }
                else
                {
                    dteTransDate = (System.DateTime.ParseExact(dtTransDetail.Rows[0]["TRANS_DATE"].ToString(),
                                "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture));
                }
                lngAccountId = VALDEROLibrary.toLong(dtTransDetail.Rows[0]["ACCOUNT_ID"].ToString());
                strTransType = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["TRANS_TYPE"].ToString());
                // Dissection is set on for any entry loaded this way rather than read from the
                // column.
                blnDissection = true;
                strPayerPayee = dtTransDetail.Rows[0]["PAYER_PAYEE"].ToString();
                strRefNo = dtTransDetail.Rows[0]["REF_NO"].ToString();
                decRecAmt = Convert.ToDecimal(dtTransDetail.Rows[0]["REC_AMT"].ToString());
                decPayAmt = Convert.ToDecimal(dtTransDetail.Rows[0]["PAY_AMT"].ToString());
               
                strCOAType = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["COA_TYPE"].ToString());
                decBankedAmount = Convert.ToDecimal(dtTransDetail.Rows[0]["BANKED_AMT"].ToString());
                strParentEntry = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["PARENT_ENTRY"].ToString());
                blnCleared = Convert.ToBoolean(dtTransDetail.Rows[0]["CLEARED"].ToString());
                strGSTFlag = VALDEROLibrary.StringNullVal(dtTransDetail.Rows[0]["GST_FLAG"].ToString());
                decNetAmount = Convert.ToDecimal(dtTransDetail.Rows[0]["NET_AMT"].ToString());
                decGSTAmount = Convert.ToDecimal(dtTransDetail.Rows[0]["GST_AMT"].ToString());
            }
            else
            {
                // No stored row: the object keeps the requested key so createJNL inserts under
                // exactly this id and entry number. Amounts stay zero, so the snapshot taken next
                // is zero.
                newrecord = true;
                lngCompanyId = cntrl.ActiveCompanyId;
                lngAccountId = cntrl.ActiveAccountId;
                lngPaymentNo = 0;
                blnDissection = true;
                lngEntryNo = EntryNo;
                dteTransID = TransactId;
                blnDissection = true;
            }
            initOldValues();

        }
        /******** Functions ************************************************/

        public static string nextRefNo(string TransType, long CompanyId, long AccountId)
        {
            /******* Get the next reference number for the transaction type *******/
            long RefVal = 0;
            // Scans this type's non-empty references for the company and account, newest
            // transaction id first, and returns one more than the first that isNumericInt accepts.
            // Ordering is by id, not by reference value: a later 17 ahead of an earlier 41 gives
            // 18. An empty string comes back when no row matches, when no reference is numeric, or
            // when the first numeric one is 0.
            string query;

            query = "SELECT tblTransact.TRANS_ID, tblTransact.REF_NO " +
                    "FROM tblTransact " +
                    "WHERE tblTransact.REF_NO  <> '' " +
                          "AND TRANS_TYPE = '" + sqlText(TransType) + "' " +
                          "AND COMPANY_ID = " + CompanyId +
                          " AND ACCOUNT_ID = " + AccountId + " " +
                    "ORDER BY tblTransact.TRANS_ID DESC "; 

            DataTable dtTransact = new DataTable();
            dtTransact = VALDEROLibrary.dataBase().VALDERODataTable(query);
  
            if (dtTransact.Rows.Count > 0)
            {
               foreach (DataRow dtrow  in  dtTransact.Rows)
               {
                   // Text references, such as a word instead of a number, are skipped and the scan
                   // moves to the next older id.
                   string strRef = dtrow["REF_NO"].ToString();
                   if (VALDEROLibrary.isNumericInt(strRef))
                   {
                       RefVal = Convert.ToInt64(strRef);
                       if (RefVal == 0) return "";  //Reference Number not needed for miscellaneons
                       RefVal = RefVal + 1;
                       return RefVal.ToString();
                   }
               }

            }
            else
            {
                return "";
            }

            return "";
        }


        /// <summary>
        /// True when any row with this id exists, parent or not; the id is formatted the same way
        /// as in the loading constructors.
        /// </summary>
        public static Boolean Exists(DateTime TransactId)
        {
            AFIcontrol cntrl = AFIcontrol.Instance;
            DataTable dtTransDetail = new DataTable();
            AFIdbase database = VALDEROLibrary.dataBase();
            string query;
            string dteDateString;
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                dteDateString = TransactId.ToString();
            }
            else
            {
                dteDateString = TransactId.ToString("yyyyMMddHHmmss");
            }

            query = "SELECT * FROM tblTransact WHERE Trans_ID = " + database.SQLDate(dteDateString);
            if (database.VALDERODataTable(query).Rows.Count > 0)
            {
                return (true);
            }

            return (false);
        }
        /******** Properties access methods                ************************************/
        public long EntryNo
        {
            get { return lngEntryNo; }
            set { lngEntryNo = value; }
        }
        public long COAId
        {
            get { return lngCOAId; }
            set { lngCOAId = value; }
        }
        public long PaymentNo
        {
            get { return lngPaymentNo; }
            set { lngPaymentNo = value; }
        }
        public String COAName
        {
            get { return strCOAName; }
            set { strCOAName = value; }
        }
        /// <summary>
        /// Changing the id redirects every later update, delete, existence check and dissection
        /// query to rows with the new id.
        /// </summary>
        public DateTime TransID
        {
            get { return dteTransID; }
            set { dteTransID = value; }
        }
        public long CompanyId
        {
            get { return lngCompanyId; }
            set { lngCompanyId = value; }
        }
        public DateTime TransDate
        {
            get { return dteTransDate; }
            set { dteTransDate = value; }
        }
        public long AccountId
        {
            get { return lngAccountId; }
            set { lngAccountId = value; }
        }
        public String TransType
        {
            get { return strTransType; }
            set { strTransType = value; }
        }
        public bool Dissection
        {
            get { return blnDissection; }
            set { blnDissection = value; }
        }
        public String PayerPayee
        {
            get { return strPayerPayee; }
            set { strPayerPayee = value; }
        }
        public String RefNo
        {
            get { return strRefNo; }
            set { strRefNo = value; }
        }
        public decimal RecAmt
        {
            get { return decRecAmt; }
            set { decRecAmt = value; }
        }
        public decimal PayAmt
        {
            get { return decPayAmt; }
            set { decPayAmt = value; }
        }
        public String COAType
        {
            get { return strCOAType; }
            set { strCOAType = value; }
        }
        public String GSTFlag
        {
            get { return strGSTFlag; }
            set { strGSTFlag = value; }
        }
        public decimal BankedAmount
        {
            get { return decBankedAmount; }
            set { decBankedAmount = value; }
        }
        public String ParentEntry
        {
            get { return strParentEntry; }
            set { strParentEntry = value; }
        }
        public Boolean Cleared
        {
            get { return blnCleared; }
            set { blnCleared = value; }
        }
        public decimal NetAmount
        {
            get { return decNetAmount; }
            set { decNetAmount = value; }
        }
        public decimal GSTAmount
        {
            get { return decGSTAmount; }
            set { decGSTAmount = value; }
        }

        /// <summary>
        /// Reports newrecord, which stays true after a createJNL that threw.
        /// </summary>
        public bool isNew()
        {
            return newrecord;
        }
        /// <summary>
        /// A non-zero result from isDeleatable is thrown by delete as an VALDEROException carrying that
        /// code.
        /// </summary>
        public int isValid()
        {

            // Returns 0 in every case.
            return (0);
        }
        /// <summary>
        /// Returns 0 in every case, so the check in delete always passes.
        /// </summary>
        public int isDeleatable()
        {
            return (0);
        }
        public void restore()
        {
        }
        /// <summary>
        /// Removes every row with this id, parent and other entries alike, then reverses their
        /// effect on the account by passing the summed amounts as old values and zero as new.
        /// </summary>
        public void delete()
        {
            string query;

            int isDelOk = isDeleatable();

            if (isDelOk != 0)
            {
                // The code becomes the exception message text, e.g. 3 becomes "3"; nothing has
                // been queried or deleted yet when this throws.
                throw new VALDEROException(Convert.ToString(isDelOk));
            }

            // stringTransactid turns the id into the text handed to SQLDate for both queries
            // below.
            String strDateString = VALDEROLibrary.stringTransactid(dteTransID);

            AFIdbase database = VALDEROLibrary.dataBase();

            // Totals are taken across all rows of the id before deleting them, since the amounts
            // cannot be read afterwards; e.g. rows paying 100 and 50 give totPay 150. These totals
            // replace the snapshot amounts.
            query = "SELECT Sum([REC_AMT]) AS totRec, Sum([PAY_AMT]) AS totPay, Sum([BANKED_AMT]) AS totBanked " +
                     "FROM tblTransact WHERE TRANS_ID =" + database.SQLDate(strDateString);

            DataTable dtJnl = new DataTable();
            dtJnl = database.VALDERODataTable(query);

            if (dtJnl.Rows.Count > 0)
            {
                // A SUM over no rows yields NULL, whose ToString is empty; StringZeroValue is
                // applied to that text before Convert.ToDecimal.
                decOldRecAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dtJnl.Rows[0]["totRec"].ToString()));
                decOldPayAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dtJnl.Rows[0]["totPay"].ToString()));
                decOldBankedAmount = Convert.ToDecimal(VALDEROLibrary.StringZeroValue(dtJnl.Rows[0]["totBanked"].ToString()));
            }
           
            database = VALDEROLibrary.dataBase();
            // There is no entry-number condition, so all entries of the id go at once.
            query = "DELETE FROM tblTransact WHERE TRANS_ID =  " + database.SQLDate(strDateString)  ;
            database.executeQuery(query);

            try
            {
                // A failure from here on leaves the rows already deleted; it is reported in a
                // message box and not rethrown, and the snapshot is then not refreshed.
                Account acc = new Account(lngAccountId);
                // Old date and cleared flag come from the snapshot and the current date and flag
                // are passed as new; only the amounts drop to zero.
                acc.UpdateBalances(dteOldDate, dteTransDate, strTransType, decOldRecAmount, 0, decOldPayAmount, 0, decOldBankedAmount, 0, blnOldCleared, blnCleared);
                initOldValues();
            }
            catch (Exception e)
            {
                MessageBox.Show("Transaction deleted, but unable to update the account balances.\n" + e.Message, "Transaction ", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Inserts through createJNL while newrecord is true, otherwise updates the row matched by
        /// id and entry number.
        /// </summary>
        public void save()
        {
            if (newrecord)
            {
                createJNL();
            }
            else
            {
                updateJNL();
            }
        }

        public void updateClearedStatus(String Cleared)
        {
            // Only CLEARED of this one entry is written, yet the balance call below still passes
            // every amount from the fields.
            string query = "";
            AFIdbase database = VALDEROLibrary.dataBase();
            AFIcontrol cntrl = AFIcontrol.Instance;
            String strDateString = VALDEROLibrary.stringTransactid(dteTransID);

            
            blnCleared = false;

            // Only the text Cleared, after StringNullVal, gives true; any other value, e.g.
            // Uncleared, leaves false.
            if (VALDEROLibrary.StringNullVal(Cleared) == "Cleared")
                blnCleared = true;

            string v;
            // Access accepts the .NET True/False text; other databases take the value produced by
            // VALDEROLibrary.boolValue.
            if (database.dbaseType() == "MSAccess")
            {
                v = "CLEARED = " + blnCleared;
            }
            else
            {
                v = "CLEARED =" + VALDEROLibrary.boolValue(blnCleared);
            }
            query = "UPDATE tblTransact " +
                          " SET " + v +
                          " WHERE TRANS_ID = " + database.SQLDate(strDateString)  +
                          " AND ENTRY_NO = " + lngEntryNo;

            database.executeQuery(query);
                  
            // Update account openeing and closing balances if necessary 
            Account acc = new Account(lngAccountId);
            // When the amounts equal their snapshot, only the move from blnOldCleared to
            // blnCleared changes the balances.
            acc.UpdateBalances(dteOldDate, dteTransDate, strTransType, decOldRecAmount, decRecAmt, decOldPayAmount, decPayAmt, decOldBankedAmount, decBankedAmount, blnOldCleared, blnCleared);
            // Refreshing the snapshot stops the same cleared change from being applied again by a
            // later save.
            initOldValues();

        }

        public void saveDissection()
        {
            // Writes one entry without touching account balances or newrecord. It updates a stored
            // entry 0 for this id if one exists, giving it this object's entry number; failing
            // that it updates the row with this entry number; otherwise it inserts a new row.
            string query = "";
            AFIdbase database = VALDEROLibrary.dataBase();
            AFIcontrol cntrl = AFIcontrol.Instance;
            string s, c, t;

            // s and c carry trailing commas for the SET lists; the insert branch rebuilds them as
            // bare values.
            if (database.dbaseType() == "MSAccess")
                s = "DISSECTION = " + blnDissection + ",";
            else
                s = "DISSECTION =" + VALDEROLibrary.boolValue(blnDissection) + ",";

            if (database.dbaseType() == "MSAccess")
                c = "CLEARED = " + blnCleared + ",";
            else
                c = "CLEARED =" + VALDEROLibrary.boolValue(blnCleared) + ",";
            
            // Date text for the SET clause: day/month/year for MSAccess, eight digits otherwise.
            if (cntrl.dbType == "MSAccess")    
                t = "TRANS_DATE = '" + dteTransDate.ToString("dd/MM/yyyy") + "'," ;
            else
                t = "TRANS_DATE = '" + dteTransDate.ToString("yyyyMMdd") + "'," ;

            // Entry 0 is checked first. Example: with lngEntryNo 3 and a stored entry 0, that row
            // becomes entry 3; a later call with entry 4 finds no entry 0 and then looks for entry
            // 4.
            if (TransactExists(0))
            {
                String strDateString = VALDEROLibrary.stringTransactid(dteTransID);

                // PaymentNo is part of the SET list only when the package is not VALDERO; the two
                // queries differ in nothing else.
                if (cntrl.Package != "VALDERO")
                    query = "UPDATE tblTransact " +
                          " SET Entry_NO =  " + lngEntryNo + "," +
                             "COMPANY_ID = " + lngCompanyId + "," +
                              t +
                              "ACCOUNT_ID =" + lngAccountId + "," +
                              "PaymentNo =" + lngPaymentNo + "," +
                              "TRANS_TYPE=  '" + sqlText(strTransType) + "'" + "," +
                              s +
                             "COA_ID = " + lngCOAId + "," +
                             "PAYER_PAYEE = '" + sqlText(strPayerPayee) + "'," +
                             "REF_NO = '" + sqlText(strRefNo) + "'," +
                             "REC_AMT = " + decRecAmt.ToString(CultureInfo.InvariantCulture) + "," +
                             "PAY_AMT = " + decPayAmt.ToString(CultureInfo.InvariantCulture) + "," +
                             "COA_TYPE = '" + sqlText(strCOAType) + "'," +
                             "BANKED_AMT = " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + " ," +
                             "PARENT_ENTRY = '" + sqlText(strParentEntry) + "'," +
                              c +
                             "GST_FLAG = '" + sqlText(strGSTFlag) + "'," +
                             "NET_AMT = " + decNetAmount.ToString(CultureInfo.InvariantCulture) + "," +
                             "GST_AMT = " + decGSTAmount.ToString(CultureInfo.InvariantCulture) +
                             " WHERE TRANS_ID = " + database.SQLDate(strDateString) + " AND ENTRY_NO = 0";
                else
                    query = "UPDATE tblTransact " +
                          " SET Entry_NO =  " + lngEntryNo +  "," +
                             "COMPANY_ID = " + lngCompanyId +  "," +
                              t +
                              "ACCOUNT_ID =" + lngAccountId + "," +
                              "TRANS_TYPE=  '" + sqlText(strTransType) + "'" +  "," +
                              s +
                             "COA_ID = " + lngCOAId + "," +
                             "PAYER_PAYEE = '" + sqlText(strPayerPayee) + "'," +
                             "REF_NO = '" + sqlText(strRefNo) + "'," +
                             "REC_AMT = " + decRecAmt.ToString(CultureInfo.InvariantCulture) + "," +
                             "PAY_AMT = " + decPayAmt.ToString(CultureInfo.InvariantCulture) + "," +
                             "COA_TYPE = '" + sqlText(strCOAType) + "'," +
                             "BANKED_AMT = " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + " ," +
                             "PARENT_ENTRY = '" + sqlText(strParentEntry) + "'," +
                              c +
                             "GST_FLAG = '" + sqlText(strGSTFlag) + "'," +
                             "NET_AMT = " + decNetAmount.ToString(CultureInfo.InvariantCulture) + "," +
                             "GST_AMT = " + decGSTAmount.ToString(CultureInfo.InvariantCulture) +
                             " WHERE TRANS_ID = " + database.SQLDate(strDateString) + " AND ENTRY_NO = 0";
                
            }
            else if (TransactExists(lngEntryNo))
            {
                String strDateString = VALDEROLibrary.stringTransactid(dteTransID);

                if (cntrl.Package != "VALDERO")
                {
                        query = "UPDATE tblTransact " +
                              " SET Entry_NO =  " + lngEntryNo + "," +
                                 "COMPANY_ID = " + lngCompanyId + "," +
                                  t +
                                  "ACCOUNT_ID =" + lngAccountId + "," +
                                  "PaymentNo =" + lngPaymentNo + "," +
                                  "TRANS_TYPE=  '" + sqlText(strTransType) + "'" + "," +
                                  s +
                                 "COA_ID = " + lngCOAId + "," +
                                 "PAYER_PAYEE = '" + sqlText(strPayerPayee) + "'," +
                                 "REF_NO = '" + sqlText(strRefNo) + "'," +
                                 "REC_AMT = " + decRecAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                 "PAY_AMT = " + decPayAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                 "COA_TYPE = '" + sqlText(strCOAType) + "'," +
                                 "BANKED_AMT = " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + " ," +
                                 "PARENT_ENTRY = '" + sqlText(strParentEntry) + "'," +
                                  c +
                                 "GST_FLAG = '" + sqlText(strGSTFlag) + "'," +
                                 "NET_AMT = " + decNetAmount.ToString(CultureInfo.InvariantCulture) + "," +
                                 "GST_AMT = " + decGSTAmount.ToString(CultureInfo.InvariantCulture) +
                                 " WHERE TRANS_ID = " + database.SQLDate(strDateString) + " AND ENTRY_NO = " + lngEntryNo;
                }
                else
                {
                        query = "UPDATE tblTransact " +
                              " SET Entry_NO =  " + lngEntryNo + "," +
                                 "COMPANY_ID = " + lngCompanyId + "," +
                                  t +
                                  "ACCOUNT_ID =" + lngAccountId + "," +
                                  "TRANS_TYPE=  '" + sqlText(strTransType) + "'" + "," +
                                  s +
                                 "COA_ID = " + lngCOAId + "," +
                                 "PAYER_PAYEE = '" + sqlText(strPayerPayee) + "'," +
                                 "REF_NO = '" + sqlText(strRefNo) + "'," +
                                 "REC_AMT = " + decRecAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                 "PAY_AMT = " + decPayAmt.ToString(CultureInfo.InvariantCulture) + "," +
                                 "COA_TYPE = '" + sqlText(strCOAType) + "'," +
                                 "BANKED_AMT = " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + " ," +
                                 "PARENT_ENTRY = '" + sqlText(strParentEntry) + "'," +
                                  c +
                                 "GST_FLAG = '" + sqlText(strGSTFlag) + "'," +
                                 "NET_AMT = " + decNetAmount.ToString(CultureInfo.InvariantCulture) + "," +
                                 "GST_AMT = " + decGSTAmount.ToString(CultureInfo.InvariantCulture) +
                                 " WHERE TRANS_ID = " + database.SQLDate(strDateString) + " AND ENTRY_NO = " + lngEntryNo;
                    
                }
            }
            else
            {
                // The insert needs bare boolean values, so c and s are rebuilt without the column
                // names and commas.
                if (database.dbaseType() == "MSAccess")
                    c = "" + blnCleared;
                else
                    c = "" + VALDEROLibrary.boolValue(blnCleared);
                
                if (database.dbaseType() == "MSAccess")
                    s = "" + blnDissection;
                else
                    s = "" + VALDEROLibrary.boolValue(blnDissection);

                string strTransId;

                // The id is quoted directly rather than passed through SQLDate; for non-Access it
                // is the same 14-digit form used in the lookups.
                if (cntrl.dbType == "MSAccess")    
                    strTransId = "" + dteTransID ;
                else
                    strTransId = "" + dteTransID.ToString("yyyyMMddHHmmss");

                string tranDate;
                if (cntrl.dbType == "MSAccess")
                    tranDate = dteTransDate.ToString("dd/MM/yyyy");
                else
                    tranDate = dteTransDate.ToString("yyyyMMdd");

                // Both packages insert the same columns except PaymentNo.
                if (cntrl.Package != "VALDERO")
                    query = "INSERT INTO tblTransact (" +
                                  " TRANS_ID, ENTRY_NO, COMPANY_ID, TRANS_DATE, ACCOUNT_ID, " +
                                  "PaymentNo, TRANS_TYPE," +
                                  " DISSECTION, COA_ID, PAYER_PAYEE, REF_NO, REC_AMT, PAY_AMT, COA_TYPE, BANKED_AMT, " +
                                  "PARENT_ENTRY, CLEARED, GST_FLAG, NET_AMT, GST_AMT ) " +
                                  "VALUES ( '" + strTransId + "', " + lngEntryNo + ", " + lngCompanyId + ", '" +
                                                   tranDate + "', " +
                                                   lngAccountId + ", " + lngPaymentNo + ", '" + sqlText(strTransType) + "', " +
                                                   s + ", " + lngCOAId +
                                                   ", '" + sqlText(strPayerPayee) + "', '" + sqlText(strRefNo) + "', " + decRecAmt.ToString(CultureInfo.InvariantCulture) + ", " + decPayAmt.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strCOAType) + "', " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strParentEntry) + "', " +
                                                   c + ", '" + sqlText(strGSTFlag) + "', " + decNetAmount.ToString(CultureInfo.InvariantCulture) + ", " + decGSTAmount.ToString(CultureInfo.InvariantCulture) + ")";
                else
                    query = "INSERT INTO tblTransact (" +
                                  " TRANS_ID, ENTRY_NO, COMPANY_ID, TRANS_DATE, ACCOUNT_ID, " +
                                 "TRANS_TYPE," +
                                  " DISSECTION, COA_ID, PAYER_PAYEE, REF_NO, REC_AMT, PAY_AMT, COA_TYPE, BANKED_AMT, " +
                                  "PARENT_ENTRY, CLEARED, GST_FLAG, NET_AMT, GST_AMT ) " +
                                  "VALUES ( '" + strTransId + "', " + lngEntryNo + ", " + lngCompanyId + ", '" +
                                                   tranDate + "', " +
                                                   lngAccountId + ", '" + sqlText(strTransType) + "', " +
                                                   s + ", " + lngCOAId +
                                                   ", '" + sqlText(strPayerPayee) + "', '" + sqlText(strRefNo) + "', " + decRecAmt.ToString(CultureInfo.InvariantCulture) + ", " + decPayAmt.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strCOAType) + "', " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strParentEntry) + "', " +
                                                   c + ", '" + sqlText(strGSTFlag) + "', " + decNetAmount.ToString(CultureInfo.InvariantCulture) + ", " + decGSTAmount.ToString(CultureInfo.InvariantCulture) + ")";

            }

            // Whichever of the three queries was built runs here; a failure goes to the caller
            // with no message box.
            database.executeQuery(query);
        }    

        public bool TransactExists(long EntryNo)
        {
            // Looks up this object's id with the given entry number and no parent condition, so
            // entry 0 and other entries can be tested alike.
            AFIdbase database = VALDEROLibrary.dataBase();
            DataTable dtTransact = new DataTable();
            string strDateString = VALDEROLibrary.stringTransactid(dteTransID);
            
            string query = "SELECT * FROM tblTransact WHERE Trans_ID = " + 
                            database.SQLDate(strDateString) + " AND ENTRY_NO = " + EntryNo ;
                            
            dtTransact = database.VALDERODataTable(query);
            if (dtTransact.Rows.Count > 0)
            {
                return (true);
            }

            return (false);
        }

        ////// private functions /////////////////////////////////
        private void createJNL()
        {
            // Inserts the row, then updates the account balances from the snapshot to the current
            // values, then marks the object stored and reloads the id from the written text.
            string query = "";
            AFIdbase database = VALDEROLibrary.dataBase();
            AFIcontrol cntrol = AFIcontrol.Instance;
            // The company always comes from the active control, replacing any value set through
            // CompanyId.
            lngCompanyId = cntrol.ActiveCompanyId;

            string s, c;
            string t, d;

            if (database.dbaseType() == "MSAccess")
                s = "" + blnDissection;
            else
                s = "" + VALDEROLibrary.boolValue(blnDissection);

            if (database.dbaseType() == "MSAccess")
                c = "" + blnCleared;
            else
                c = "" + VALDEROLibrary.boolValue(blnCleared);

            // d and t are the id and date exactly as written; d is parsed back into dteTransID
            // after the insert.
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                t = "" + dteTransDate.ToString("dd/MM/yyyy");
                d = "" + dteTransID;
            }
            else
            {
                t = "" + dteTransDate.ToString("yyyyMMdd");
                // Non-Access ids are written to the second, dropping the milliseconds of the
                // DateTime.Now stamp.
                d = "" + dteTransID.ToString("yyyyMMddHHmmss");
            }

            if (cntrol.Package != "VALDERO")
                query = "INSERT INTO tblTransact ( TRANS_ID, ENTRY_NO, COMPANY_ID, TRANS_DATE, ACCOUNT_ID, PaymentNo, TRANS_TYPE, " +
                                         " DISSECTION, COA_ID, PAYER_PAYEE, REF_NO, REC_AMT, PAY_AMT, COA_TYPE, BANKED_AMT, " +
                                         "PARENT_ENTRY, CLEARED, GST_FLAG, NET_AMT, GST_AMT ) " +
                                         "VALUES ( '" + d + "', " + lngEntryNo + ", " + lngCompanyId + ", '" +
                                                          t + "', " +
                                                          lngAccountId + ", " + lngPaymentNo + ", '" + sqlText(strTransType) + "', " +
                                                          s + ", " + lngCOAId +
                                                          ", '" + sqlText(strPayerPayee) + "', '" + sqlText(strRefNo) + "', " + decRecAmt.ToString(CultureInfo.InvariantCulture) + ", " + decPayAmt.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strCOAType) + "', " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strParentEntry) + "', " +
                                                          c + ", '" + sqlText(strGSTFlag) + "', " + decNetAmount.ToString(CultureInfo.InvariantCulture) + ", " + decGSTAmount.ToString(CultureInfo.InvariantCulture) + ")";
            else
                query = "INSERT INTO tblTransact ( TRANS_ID, ENTRY_NO, COMPANY_ID, TRANS_DATE, ACCOUNT_ID, TRANS_TYPE, " +
                                         " DISSECTION, COA_ID, PAYER_PAYEE, REF_NO, REC_AMT, PAY_AMT, COA_TYPE, BANKED_AMT, " +
                                         "PARENT_ENTRY, CLEARED, GST_FLAG, NET_AMT, GST_AMT ) " +
                                         "VALUES ( '" + d + "', " + lngEntryNo + ", " + lngCompanyId + ", '" +
                                                          t + "', " +
                                                          lngAccountId + ", '" + sqlText(strTransType) + "', " +
                                                          s + ", " + lngCOAId +
                                                          ", '" + sqlText(strPayerPayee) + "', '" + sqlText(strRefNo) + "', " + decRecAmt.ToString(CultureInfo.InvariantCulture) + ", " + decPayAmt.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strCOAType) + "', " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strParentEntry) + "', " +
                                                          c + ", '" + sqlText(strGSTFlag) + "', " + decNetAmount.ToString(CultureInfo.InvariantCulture) + ", " + decGSTAmount.ToString(CultureInfo.InvariantCulture) + ")";

            // If the insert or the balance update throws, the message shows the SQL, newrecord
            // stays true and the exception is rethrown to the caller.
            try
            {
                database.executeQuery(query);
                Account acc = new Account(lngAccountId);
                // For a constructor-made new record the snapshot amounts are zero, so the account
                // receives the full amounts; e.g. received 200 passes old 0 and new 200.
                acc.UpdateBalances(dteOldDate, dteTransDate, strTransType, decOldRecAmount, decRecAmt, decOldPayAmount, decPayAmt, decOldBankedAmount, decBankedAmount, blnOldCleared, blnCleared);
                // After this the object counts as stored, so calling save again updates its row.
                initOldValues();
                newrecord = false;
              
                /********************** Get the next TransID for Journal *************************/
                // The id is the one written above, as stored (to the second), not the table's
                // highest, which may be another user's or company's.
                dteTransID = VALDEROLibrary.dateTransactionId(d);
            }
            catch (Exception e )
            {
                MessageBox.Show("Unable to save Transaction.\n" + e.Message +  "\n\n" + query + "\n", "Transaction ", MessageBoxButtons.OK);
                throw;
            }
            
        }

        private void updateJNL()
        {
            // Rewrites every column except TRANS_ID and ENTRY_NO of the row matched by both, then
            // applies the difference between snapshot and current values to the account.
            string query = "";
            String strTransId = VALDEROLibrary.stringTransactid(dteTransID);
            AFIcontrol cntrl = AFIcontrol.Instance;
            AFIdbase database = VALDEROLibrary.dataBase();

            string c, s;
            

            if (database.dbaseType() == "MSAccess")
                c = "CLEARED = " + blnCleared + ",";
            else
                c = "CLEARED =" + VALDEROLibrary.boolValue(blnCleared) + ",";

            if (database.dbaseType() == "MSAccess")
                s = "DISSECTION = " + blnDissection + ",";
            else
                s = "DISSECTION =" + VALDEROLibrary.boolValue(blnDissection) + ",";
            
            if (cntrl.Package != "VALDERO")
                query = "UPDATE tblTransact " +
                      " SET COMPANY_ID = " + lngCompanyId + "," +
                          "TRANS_DATE = '" + VALDEROLibrary.stringTransDate(dteTransDate) + "'," +
                          "ACCOUNT_ID =" + lngAccountId + "," +
                          "PaymentNo =" + lngPaymentNo + "," +
                          "TRANS_TYPE=  '" + sqlText(strTransType) + "'" + "," +
                          s +
                          "COA_ID = " + lngCOAId + "," +
                          "PAYER_PAYEE = '" + sqlText(strPayerPayee) + "'," +
                          "REF_NO = '" + sqlText(strRefNo) + "'," +
                          "REC_AMT = " + decRecAmt.ToString(CultureInfo.InvariantCulture) + "," +
                          "PAY_AMT = " + decPayAmt.ToString(CultureInfo.InvariantCulture) + "," +
                          "COA_TYPE = '" + sqlText(strCOAType) + "'," +
                          "BANKED_AMT = " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + "," +
                          "PARENT_ENTRY = '" + sqlText(strParentEntry) + "'," +
                           c +
                          "GST_FLAG = '" + sqlText(strGSTFlag) + "'," +
                          "NET_AMT = " + decNetAmount.ToString(CultureInfo.InvariantCulture) + "," +
                          "GST_AMT = " + decGSTAmount.ToString(CultureInfo.InvariantCulture) +
                          " WHERE TRANS_ID = " + database.SQLDate(strTransId) + " AND Entry_No = " + lngEntryNo;
            else
                query = "UPDATE tblTransact " +
                      " SET COMPANY_ID = " + lngCompanyId + "," +
                          "TRANS_DATE = '" + VALDEROLibrary.stringTransDate(dteTransDate) + "'," +
                          "ACCOUNT_ID =" + lngAccountId + "," +
                          "TRANS_TYPE=  '" + sqlText(strTransType) + "'" + "," +
                          s +
                          "COA_ID = " + lngCOAId + "," +
                          "PAYER_PAYEE = '" + sqlText(strPayerPayee) + "'," +
                          "REF_NO = '" + sqlText(strRefNo) + "'," +
                          "REC_AMT = " + decRecAmt.ToString(CultureInfo.InvariantCulture) + "," +
                          "PAY_AMT = " + decPayAmt.ToString(CultureInfo.InvariantCulture) + "," +
                          "COA_TYPE = '" + sqlText(strCOAType) + "'," +
                          "BANKED_AMT = " + decBankedAmount.ToString(CultureInfo.InvariantCulture) + "," +
                          "PARENT_ENTRY = '" + sqlText(strParentEntry) + "'," +
                           c +
                          "GST_FLAG = '" + sqlText(strGSTFlag) + "'," +
                          "NET_AMT = " + decNetAmount.ToString(CultureInfo.InvariantCulture) + "," +
                          "GST_AMT = " + decGSTAmount.ToString(CultureInfo.InvariantCulture) +
                          " WHERE TRANS_ID = " + database.SQLDate(strTransId) + " AND Entry_No = " + lngEntryNo;
            // On failure the message shows the SQL and the exception is rethrown; the snapshot is
            // kept, so a retry passes the same old values.
            try
            {
                database.executeQuery(query);
                Account acc = new Account(lngAccountId);
                acc.UpdateBalances(dteOldDate, dteTransDate, strTransType, decOldRecAmount, decRecAmt, decOldPayAmount, decPayAmt, decOldBankedAmount, decBankedAmount, blnOldCleared, blnCleared);
                initOldValues();
            }
            catch (Exception e)
            {
                MessageBox.Show("Unable to save Transaction.\n" + e.Message + "\n\n" + query + "\n", "Transaction ", MessageBoxButtons.OK);
                throw;
            }
        }


        //*********** Processes ******************************************/

        public void CreateDissectionTable()
        {
            
            // Rebuilds tblDissect from this transaction: the table is cleared, then each
            // tblTransact row with this id becomes one line, or a single empty line is written if
            // there are none. This object's row fields are overwritten along the way and hold the
            // last row read when it returns.
            string query;
           
            DataTable dtTrans = new DataTable();

            AFIdbase database = VALDEROLibrary.dataBase();
            // No condition: every row in tblDissect is removed, whatever transaction it belongs
            // to.
            query = "DELETE  FROM tblDissect";
            database.executeQuery(query);

            string dteDateString;

            AFIcontrol  cntrl = AFIcontrol.Instance;
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                dteDateString = dteTransID.ToString();
            }
            else
            {
                dteDateString = dteTransID.ToString("yyyyMMddHHmmss");
            }

            // Sorting PARENT_ENTRY descending orders the rows by that column, with 'P' ahead of
            // any value that sorts lower, and the inserts follow that order.
            query = "SELECT * FROM tblTransact WHERE Trans_ID = " + database.SQLDate(dteDateString) + " ORDER BY PARENT_ENTRY DESC ";
            dtTrans = database.VALDERODataTable(query);

            if (dtTrans.Rows.Count > 0)
            {
                
                database.executeQuery(query);
                // Each row is copied as it stands; lines are not merged or rescaled.
                foreach (DataRow  row in dtTrans.Rows )
                {
                    lngEntryNo = VALDEROLibrary.toLong(row["ENTRY_NO"].ToString());
                    lngCOAId = VALDEROLibrary.toLong(row["COA_ID"].ToString());
                    if (cntrl.Package != "VALDERO")
                        lngPaymentNo = VALDEROLibrary.toLong(row["PaymentNo"].ToString());
                    else
                        lngPaymentNo = 0;
                    strPayerPayee = row["PAYER_PAYEE"].ToString();
                    strRefNo = VALDEROLibrary.StringNullVal(row["REF_NO"].ToString());
                    decRecAmt = Convert.ToDecimal(row["REC_AMT"].ToString());
                    decPayAmt = Convert.ToDecimal(row["PAY_AMT"].ToString());
                    // TOTAL and AMOUNT both get received plus paid with PERCENTAGE 100, e.g.
                    // received 0 and paid 150 give 150 in both.
                    decimal dAmount = decRecAmt + decPayAmt;
                    strGSTFlag = VALDEROLibrary.StringNullVal(row["GST_FLAG"].ToString());
                    decNetAmount = Convert.ToDecimal(row["NET_AMT"].ToString());
                    decGSTAmount = Convert.ToDecimal(row["GST_AMT"].ToString());
                    strCOAType = VALDEROLibrary.StringNullVal(row["COA_TYPE"].ToString());

                    // tblDissect's TRANS_ID gets the default DateTime text for every database
                    // type, unlike the tblTransact lookup above.
                    dteDateString = dteTransID.ToString();

                    if (cntrl.Package != "VALDERO")
                        query = "INSERT INTO tblDissect ( " +
                                "TRANS_ID, ENTRY_NO, COA_ID, PaymentNo, PAYER_PAYEE, TOTAL, PERCENTAGE, REF_NO,  " +
                                "AMOUNT, GST_FLAG,  NET_AMT, GST_AMT, COA_TYPE ) " +
                                "VALUES ( '" + dteDateString + "', " +
                                lngEntryNo + ", " + lngCOAId + "," + lngPaymentNo + ", '" +
                                strPayerPayee.Replace("'", "''") + "', " + dAmount.ToString(CultureInfo.InvariantCulture) + ", 100," +
                                "'" + sqlText(strRefNo) + "', " + dAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strGSTFlag) + "', " + decNetAmount.ToString(CultureInfo.InvariantCulture) + ", " + decGSTAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strCOAType) + "' )";
                    else
                        query = "INSERT INTO tblDissect ( " +
                                "TRANS_ID, ENTRY_NO, COA_ID, PAYER_PAYEE, TOTAL, PERCENTAGE, REF_NO,  " +
                                "AMOUNT, GST_FLAG,  NET_AMT, GST_AMT, COA_TYPE ) " +
                                "VALUES ( '" + dteDateString + "', " +
                                lngEntryNo + ", " + lngCOAId + ", '" +
                                strPayerPayee.Replace("'", "''") + "', " + dAmount.ToString(CultureInfo.InvariantCulture) + ", 100," +
                                "'" + sqlText(strRefNo) + "', " + dAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strGSTFlag) + "', " + decNetAmount.ToString(CultureInfo.InvariantCulture) + ", " + decGSTAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strCOAType) + "' )";
                    

                    database.executeQuery(query);
                }
            }
            else
            {
                // No stored rows: one line with entry 0, blank payer and zero amounts is inserted;
                // REF_NO and COA_TYPE take whatever the fields already hold.
                lngEntryNo = 0;
                strPayerPayee = "";

                decRecAmt = 0;
                decPayAmt = 0;
                decimal dAmount = 0;
                decNetAmount = 0;
                decGSTAmount = 0;

                // COA is built from lngCOAId as it stood before this call, since no row was read
                // to change it, and supplies the GST flag.
                COA coa = new COA(lngCOAId);
                strGSTFlag = coa.COAGST;
              
                dteDateString = dteTransID.ToString();

                query = "INSERT INTO tblDissect ( " +
                        "TRANS_ID, ENTRY_NO, COA_ID, PAYER_PAYEE, TOTAL, PERCENTAGE, REF_NO,  " +
                        "AMOUNT, GST_FLAG,  NET_AMT, GST_AMT, COA_TYPE ) " +
                        "VALUES ( '" + dteDateString + "', " +
                        lngEntryNo + ", " + lngCOAId + ", '" +
                        strPayerPayee.Replace("'", "''") + "', " + dAmount.ToString(CultureInfo.InvariantCulture) + ", 100," +
                        "'" + sqlText(strRefNo) + "', " + dAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strGSTFlag) + "', " + decNetAmount.ToString(CultureInfo.InvariantCulture) + ", " + decGSTAmount.ToString(CultureInfo.InvariantCulture) + ", '" + sqlText(strCOAType) + "' )";
                database.executeQuery(query);

 
            }

        }

        // Initialise old Amount and Cleared Status values for Updating Bank Accounts balances
        private void initOldValues()
        {
            // Called after each load and each successful write, so the next balance update
            // compares against values not yet applied; without it a second save would pass the
            // same old values again. decNullVal is applied to the amounts.
            decOldRecAmount = VALDEROLibrary.decNullVal( decRecAmt );
            decOldPayAmount = VALDEROLibrary.decNullVal( decPayAmt );
            decOldBankedAmount = VALDEROLibrary.decNullVal( decBankedAmount );
            dteOldDate = dteTransDate;
            blnOldCleared = blnCleared;

        }

        // Quote a text value for use inside a SQL string literal
        private static string sqlText(string value)
        {
            // Doubling each quote keeps the value inside its string literal, e.g. it's becomes
            // it''s; null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        public void emptyDissectionTable(DateTime TransactionId)
        {

        }


    }
}
