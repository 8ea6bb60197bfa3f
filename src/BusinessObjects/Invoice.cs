/*
 * Builds one invoice as an object: a row of tblInvoice, the customer's name and address from
 * tblCustomers, and a list of InvoiceLine objects whose sums give every total. The id constructor
 * loads the invoice row, then the customer, then the lines, and only then works out the amounts
 * due, so the lines must be in place before any total is read. Setters mark the invoice dirty only
 * on a real change, and isDirty also picks up dirty lines. Save inserts or updates the invoice row
 * first and then has each line save itself, giving new lines the id the database gave the invoice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO.BusinessObjects
{
    class Invoice
    {
        #region Class variables
        private long lngInvId;
        private long lngInvoiceNo;
        private long lngCustomerId;
        private long lngCompanyId;
        private DateTime dteInvoiceDate;
        private DateTime dteDueDate;
        private int intTerms;
        private decimal decDiscount;
        /// <summary>
        /// Payments are kept split into a GST part and a non-GST part; AmountPaid adds the two
        /// together.
        /// </summary>
        private decimal decAmountPaidGST;
        private decimal decAmountPaidNonGST;
        /// <summary>
        /// The due amounts are worked out once, when an existing invoice is loaded, and are not
        /// refreshed later when lines or payments change.
        /// </summary>
        private decimal decAmountDueGST;
        private decimal decAmountDueNonGST;
        /// <summary>
        /// True until the invoice row has been inserted; Save uses it to choose between
        /// CreateInvoice and UpdateInvoice.
        /// </summary>
        private bool newRecord;
        /// <summary>
        /// Once set, this stays true until UpdateInvoice or CreateInvoice clears it, even if a
        /// changed value is set back.
        /// </summary>
        private bool blnIsDirty;

        private VALDEROLibrary.InvoiceStatus isInvoiceStatus = VALDEROLibrary.InvoiceStatus.Unpaid;
        private string strCustomerName = "";
        private string strAddressLine1 = "";
        private string strAddressLine2 = "";
        private string strSuburb = "";
        private string strState = "";
        private string strPostCode = "";
        /// <summary>
        /// Starts empty, so every total of a new invoice is 0 until lines are added.
        /// </summary>
        private List<InvoiceLine> lstInvoiceLines = new List<InvoiceLine>();
        #endregion

        #region Constructors
        /// <summary>
        /// New Invoice instance
        /// </summary>
        public Invoice()
        {
            // A new invoice starts dirty so that it will be saved, and it takes the latest invoice
            // date already stored, or today when there is none.
            newRecord = true;
            strCustomerName = "";
            dteInvoiceDate = GetNewDate();
            blnIsDirty = true;

            AFIcontrol myVALDEROControl = AFIcontrol.Instance;
            // The company must be set before NextInvoiceNo runs, because invoice numbers are
            // counted per company.
            lngCompanyId = myVALDEROControl.ActiveCompanyId;

            lngInvoiceNo = NextInvoiceNo();

            decDiscount = 0;
        }
        /// <summary>
        /// Invoice instance
        /// </summary>
        /// <param name="InvoiceId"></param>
        public Invoice(long InvoiceId)
        {
            // When no row has this id, every field keeps its default value and the object still
            // counts as an existing record.
            newRecord = false;

            string sqlCommand = "SELECT * FROM tblInvoice WHERE InvoiceId =" + InvoiceId;
            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);

            if (records.Rows.Count > 0)
            {
                // The id is set before getInvoiceLines runs, because that method selects lines
                // through the InvoiceId property, which reads this field.
                lngInvId = InvoiceId;
                lngInvoiceNo = VALDEROLibrary.toLong(records.Rows[0]["InvoiceNo"].ToString());
                lngCustomerId = VALDEROLibrary.toLong(records.Rows[0]["CustomerId"].ToString());
                lngCompanyId = VALDEROLibrary.toLong(records.Rows[0]["CompanyId"].ToString());
                dteInvoiceDate = VALDEROLibrary.dateTransactionDate(records.Rows[0]["InvoiceDate"].ToString());
                isInvoiceStatus = VALDEROLibrary.ConvertStatus(records.Rows[0]["InvoiceStatus"].ToString());
                intTerms = VALDEROLibrary.intNullVal(records.Rows[0]["Terms"].ToString());
                // Discount and the two paid amounts are converted directly, so a null column,
                // which reads as an empty string, raises a FormatException instead of becoming
                // zero.
                decDiscount = Convert.ToDecimal(records.Rows[0]["Discount"].ToString());
                decAmountPaidGST = Convert.ToDecimal(records.Rows[0]["AmountPaidGST"].ToString());
                decAmountPaidNonGST = Convert.ToDecimal(records.Rows[0]["AmountPaidNonGST"].ToString());

                // The customer and the lines load before the amounts due are worked out, because
                // TotalCostGST and TotalCostNonGST sum the loaded lines.
                ChangeCustomer(lngCustomerId);
                getInvoiceLines(lngInvoiceNo);

                // Example: GST lines totalling 110 with 50 paid on the GST side give an
                // AmountDueGST of 60.
                decAmountDueGST = TotalCostGST - decAmountPaidGST;
                decAmountDueNonGST = TotalCostNonGST - decAmountPaidNonGST;

                // This stored value is read nowhere else in this class; the DueDate property runs
                // calcDueDate again each time it is read.
                dteDueDate = calcDueDate(intTerms);
            }
        }

        /// <summary>
        /// Adds the NoofDays of the tblTerms row whose ID equals the terms value to the invoice
        /// date. A 30-day term gives a date 30 days after the invoice date. An unknown terms id
        /// adds 0 days, so the due date then equals the invoice date.
        /// </summary>
        private DateTime calcDueDate(int TermsId)
        {
            //Retrieve the terms of this invoice
            int noDays = 0;

            string sqlCommand = "SELECT * FROM tblTerms WHERE ID =" + TermsId;
            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);
            if (records.Rows.Count > 0)
            {
                noDays = VALDEROLibrary.intNullVal(records.Rows[0]["NoofDays"].ToString());
            }

            return dteInvoiceDate.AddDays(noDays);
        }

        private DateTime GetNewDate()
        {
            /*Being 'latest' ignores any new transactions not yet saved, e.g. the user's hit "New"
             * but hasn't entered and saved it yet. The next new entry could be dated earlier than
             * that, depending on what user clicks next */

            string sqlCommand;


            // Access SQL has no LIMIT clause, so it gets TOP 1; every other database type gets
            // LIMIT 1.
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                sqlCommand = "SELECT  TOP 1 InvoiceId , InvoiceDate FROM tblInvoice  ORDER BY InvoiceDate DESC";
            }
            else
            {
                sqlCommand = "SELECT  InvoiceId , InvoiceDate FROM tblInvoice  ORDER BY InvoiceDate DESC LIMIT 1";
            }

            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);

            if (records.Rows.Count > 0)
            {
                return (VALDEROLibrary.dateTransactionDate(records.Rows[0]["InvoiceDate"].ToString()));
            }
            else
            {
                return DateTime.Today;
            }           
        }
        #endregion

        #region Invoice Properties
        /// <summary>
        /// Invoice Date - ReadWrite
        /// </summary>
        public DateTime InvoiceDate
        {
            get { return dteInvoiceDate; }
            set
            {
                // Each setter flags the invoice dirty only when the value really changes.
                if (dteInvoiceDate != value)
                    blnIsDirty = true;
                dteInvoiceDate = value;
            }
        }

        /// <summary>
        /// Invoice No
        /// </summary>
        public long InvoiceNo
        {
            get { return lngInvoiceNo; }
            set
            {
                if (lngInvoiceNo != value)
                    blnIsDirty = true;
                lngInvoiceNo = value;
            }
        }

        /// <summary>
        /// Invoice Id
        /// </summary>
        public long InvoiceId
        {
            get { return lngInvId; }
        }

        /// <summary>
        /// CustomerId - ReadWrite
        /// </summary>
        public long CustomerId
        {
            get { return lngCustomerId; }
            set
            {
                // Customer details are reloaded only when the id changes. If tblCustomers has no
                // matching row, the previous name and address stay in place.
                if (lngCustomerId != value)
                {
                    blnIsDirty = true;
                    ChangeCustomer(value);
                }
                lngCustomerId = value;
            }
        }

        /// <summary>
        /// Terms - ReadWrite
        /// </summary>
        public int Terms
        {
            get { return intTerms; }
            set
            {
                if (intTerms != value)
                    blnIsDirty = true;
                intTerms = value;
            }
        }

        /// <summary>
        /// PostCode - Readonly
        /// </summary>
        public string PostCode
        {
            get { return strPostCode; }
        }

        /// <summary>
        /// InvoiceStatus - Readonly
        /// </summary>
        public VALDEROLibrary.InvoiceStatus InvoiceStatus
        {
            get
            {
                    // The status is derived, not read from the stored field: it is Paid only when
                    // AmountDue is exactly zero. An overpaid invoice, whose AmountDue is negative,
                    // reports Unpaid.
                    if (this.AmountDue == 0)
                    {
                        return VALDEROLibrary.InvoiceStatus.Paid;
                    }
                    else
                    {
                        return VALDEROLibrary.InvoiceStatus.Unpaid;
                    }
             }
        }

        /// <summary>
        /// Customer Name - Readonly
        /// </summary>
        public string CustomerName
        {
            get { return strCustomerName; }
        }

        /// <summary>
        /// The lines that the totals count: those not marked for deletion.
        /// </summary>
        private IEnumerable<InvoiceLine> CountedLines
        {
            // Lines marked by InvoiceLine.Delete stay in the list until they are saved, so every
            // total filters through here to leave them out.
            get { return lstInvoiceLines.Where(p => !p.MarkedForDelete); }
        }

        /// <summary>
        /// Total Cost - Readonly
        /// </summary>
        public decimal TotalCost
        {
            get
            {
                // Sums every counted line whatever its GST flag or line type, so adjustments are
                // added here, not subtracted.
                return CountedLines.Sum(p => p.TotalPrice);
            }
        }

        /// <summary>
        /// Total NetCost - Readonly
        /// </summary>
        public decimal TotalNetCost
        {
            get
            {
                return CountedLines.Sum(p => p.NetPrice);
            }
        }

        /// <summary>
        /// Amount Net less discount with GST - Readonly
        /// </summary>
        public decimal TotalNetGSTCost
        {
            get
            {
                // Example: a GST line with net 100 and a discount of 10 adds 90; the GST itself is
                // not included. Save writes this figure into the TotalCostGST column.
                return CountedLines.Where(p => p.GSTFlag).Sum(p => p.NetPrice - p.DiscountedAmount);
            }
        }

        /// <summary>
        /// Total GSTt - Readonly
        /// </summary>
        public decimal TotalGST
        {
            get
            {
                return CountedLines.Sum(p => p.GST);
            }
        }

        /// <summary>
        /// Total Cost with GST - Readonly
        /// </summary>
        public decimal TotalCostGST
        {
            get 
            {
                // Only lines of type Line or Service count; Adjustment lines are left out.
                return CountedLines.Where(p => p.GSTFlag == true && (p.LineType == "Line" || p.LineType == "Service")).Sum(p => p.TotalPrice);
            }
        }

        /// <summary>
        /// Total Cost without GST - Readonly
        /// </summary>
        public decimal TotalCostNonGST
        {
            get
            {
                // Non-GST adjustments are subtracted: non-GST lines totalling 100 and a non-GST
                // adjustment of 20 give 80. GST-flagged adjustments count in neither this total
                // nor TotalCostGST.
                return CountedLines.Where(p => p.GSTFlag == false && (p.LineType == "Line" || p.LineType == "Service")).Sum(p => p.TotalPrice) - CountedLines.Where(p => p.GSTFlag == false && p.LineType == "Adjustment").Sum(p => p.TotalPrice);
            }
        }

        /// <summary>
        /// AmountPaid - Read Only
        /// </summary>
        public decimal AmountPaid
        {
            get
            {
                return AmountPaidGST + AmountPaidNonGST;
            }
        }

        /// <summary>
        /// Amount Due - Read Only
        /// </summary>
        public decimal AmountDue
        {
            get
            {
                // Worked out fresh from the current lines and payments each time, unlike
                // AmountDueGST and AmountDueNonGST.
                return TotalCost - (AmountPaid);
            }
        }

        /// <summary>
        /// AmountPaidGST - Read Write (should be Read Only)
        /// </summary>
        public decimal AmountPaidGST
        {
            get { return decAmountPaidGST; }
            set
            {
                if (decAmountPaidGST != value)
                    blnIsDirty = true;
                decAmountPaidGST = value;
            }
        }

        /// <summary>
        /// Discount - Read Write
        /// </summary>
        public decimal Discount
        {
            get { return decDiscount; }
            set
            {
                if (decDiscount != value)
                    blnIsDirty = true;
                decDiscount = value;
            }
        }

        /// <summary>
        /// Total Discount - Read Only
        /// </summary>
        public decimal TotalDiscount
        {
            get
            {
                return CountedLines.Sum(p => p.DiscountedAmount);
            }
        }

        /// <summary>
        /// Amount Paid Non GST - Read Write (should be Read Only)
        /// </summary>
        public decimal AmountPaidNonGST
        {
            get { return decAmountPaidNonGST; }
            set
            {
                if (decAmountPaidNonGST != value)
                    blnIsDirty = true;
                decAmountPaidNonGST = value;
            }
        }
        
        /// <summary>
        /// AmountDueGST - Readonly
        /// </summary>
        public decimal AmountDueGST
        {
            // Holds the figure from load time, and stays 0 for a new invoice.
            get { return decAmountDueGST; }
        }

        /// <summary>
        /// AmountDueNonGST - Readonly
        /// </summary>
        public decimal AmountDueNonGST
        {
            get { return decAmountDueNonGST; }
        }
        
        /// <summary>
        /// Due Date - Readonly
        /// </summary>
        public DateTime DueDate
        {
            get {
                // Each read runs a tblTerms query, so the result always follows the current Terms
                // and InvoiceDate.
                return calcDueDate(intTerms); 
            }
        }
        
        /// <summary>
        /// List<InvoiceLine> - ReadWrite
        /// </summary>
        public List<InvoiceLine> InvoiceLines
        {
            get { return lstInvoiceLines; }
            // Replacing the whole list does not mark the invoice dirty by itself; only the dirty
            // flags of the new lines are seen later.
            set { lstInvoiceLines = value; }
        }
        
        /// <summary>
        /// AddressLine1 - Readonly
        /// </summary>
        public string AddressLine1
        {
            get { return strAddressLine1; }
        }
        
        /// <summary>
        /// AddressLine2 - Readonly
        /// </summary>
        public string AddressLine2
        {
            get { return strAddressLine2; }
        }
        
        /// <summary>
        /// Suburb - Readonly
        /// </summary>
        public string Suburb
        {
            get { return strSuburb; }
        }
        
        /// <summary>
        /// State - Readonly
        /// </summary>
        public string State
        {
            get { return strState; }
        }
        
        /// <summary>
        /// isDirty - Readonly
        /// </summary>
        public bool isDirty
        {
            get
            {
                //try update from lines and disconts to see whether there's a need to save

                foreach (InvoiceLine line in InvoiceLines)
                {
                    // A dirty line latches the invoice's own flag, so the invoice stays dirty
                    // until it is next written, even if the line is later removed.
                    if (line.isDirty == true)
                        blnIsDirty = true;
                }
                return blnIsDirty;
            }
        }

        /// <summary>
        /// isNew - Readonly
        /// </summary>
        public bool isNew
        {
            get { return newRecord; }
        }
        #endregion

        #region Invoice Methods
        /// <summary>
        /// Changes the Customer details for this Invoice
        /// Called from Invoice constructor and CustomerId - ReadWrite
        /// </summary>
        /// <param name="CustomerNo"></param>
        private void ChangeCustomer(long CustomerNo)
        {
            // The customer id is matched against the CustomerNo column of tblCustomers.
            string sqlCommand = "Select * from tblCustomers where CustomerNo = " + CustomerNo;
            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);

            if (records.Rows.Count > 0)
            {
                strCustomerName = VALDEROLibrary.StringNullVal(records.Rows[0]["CustomerName"].ToString());
                strAddressLine1 = VALDEROLibrary.StringNullVal(records.Rows[0]["AddressLine1"].ToString());
                strAddressLine2 = VALDEROLibrary.StringNullVal(records.Rows[0]["AddressLine2"].ToString());
                strSuburb = VALDEROLibrary.StringNullVal(records.Rows[0]["Suburb"].ToString());
                strState = VALDEROLibrary.StringNullVal(records.Rows[0]["State"].ToString());
                strPostCode = VALDEROLibrary.StringNullVal(records.Rows[0]["PostCode"].ToString());
            }
         }

        /// <summary>
        /// Returns the highest InvoiceNo stored for this company plus one; for example, a last
        /// number of 41 gives 42. It returns 1 only when the query brings back no row.
        /// </summary>
        private long NextInvoiceNo()
        {
            //Called on new Invoice
            string sqlCommand = "SELECT max(InvoiceNo) as LastInvoiceNo FROM tblInvoice WHERE CompanyId = " + lngCompanyId;
            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);

            if (records.Rows.Count > 0)
            {
                return VALDEROLibrary.toLong(records.Rows[0]["LastInvoiceNo"].ToString()) + 1;
            }
            else
                return 1;
        }

        private void getInvoiceLines(long InvoiceNo)
        {
            // Every invoice loaded through here counts as already stored.
            newRecord = false;
            // Lines are linked by the invoice's database id, which Save writes into each line's
            // InvoiceNo.
            string sqlCommand = "SELECT ID FROM tblInvoiceLine WHERE InvoiceNo =" + InvoiceId;
            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);
            if (records.Rows.Count > 0)
            {
                foreach (DataRow row in records.Rows)
                {
                    // Each line's constructor runs its own query to load its full row.
                    InvoiceLine newline = new InvoiceLine(VALDEROLibrary.toLong(row["ID"].ToString()));
                    this.lstInvoiceLines.Add(newline);
                }
            }
        }
        
        //		Save the invoice and its lines
        public void Save()
        {
            if (this.newRecord)
            {
                // The invoice row is inserted first, so lngInvId holds its new id before any line
                // is given it.
                CreateInvoice();
                foreach (InvoiceLine line in this.InvoiceLines)
                {
                    line.InvoiceNo = lngInvId;
                    line.Save();
                    // This repeats what CreateInvoiceLine already does, and it also clears the
                    // flag after a marked line has been deleted.
                    line.NewRecord = false;
                } 
                this.newRecord = false;
            }
            else
            {
                // On an existing invoice, lines keep the InvoiceNo they already carry, and each
                // line's Save decides whether to delete, insert or update its own row.
                UpdateInvoice();

                foreach (InvoiceLine line in this.InvoiceLines)
                {
                    line.Save();
                    line.NewRecord = false;
                } 
            }
        }

        /// <summary>
        /// Delete
        /// </summary>
        public void Delete()
        {
            // Removes the invoice row and then every line whose InvoiceNo holds this invoice's id.
            // The object's fields and its line list stay as they are.
            string sqlCommand = "DELETE FROM tblInvoice WHERE InvoiceId = " + lngInvId;
            AFIdbase dBase = VALDEROLibrary.dataBase();
            dBase.executeQuery(sqlCommand);
            sqlCommand = "DELETE FROM tblInvoiceLine WHERE InvoiceNo = " + lngInvId;
            dBase.executeQuery(sqlCommand);
        }

        /// <summary>
        /// Update
        /// </summary>
        private void UpdateInvoice()
        {
            string sqlCommand;

            AFIdbase dBase = VALDEROLibrary.dataBase();

            // Status and every total are worked out from the lines at the moment of saving, so the
            // lines should be final before Save. The status enum is written as its name inside
            // quotes.
            sqlCommand = "UPDATE tblInvoice SET " +
                "InvoiceNo= " + lngInvoiceNo + " , " +
                "CustomerId= " + lngCustomerId + " , " +                
                "InvoiceDate= '" + VALDEROLibrary.stringTransDate(dteInvoiceDate) +  "' , " + 
                "InvoiceStatus='" + this.InvoiceStatus + "' ," + 
                "Terms= " + intTerms + ", " +
                "Discount = " + decDiscount.ToString(CultureInfo.InvariantCulture) + ", " +
                "TotalDiscount = " + this.TotalDiscount.ToString(CultureInfo.InvariantCulture) + ", " +
                "AmountPaidNonGST= " + decAmountPaidNonGST.ToString(CultureInfo.InvariantCulture) + ", " +
                "AmountPaidGST= " + decAmountPaidGST.ToString(CultureInfo.InvariantCulture) + ", " +
                "TotalCostGST= " + this.TotalNetGSTCost.ToString(CultureInfo.InvariantCulture) + ", " +
                "TotalCostNonGST= " + this.TotalCostNonGST.ToString(CultureInfo.InvariantCulture) + ", " +
                "TotalGST= " + this.TotalGST.ToString(CultureInfo.InvariantCulture) + ", " +
                "DueDate= '" + VALDEROLibrary.stringTransDate(this.DueDate) + "' " +
            " WHERE InvoiceId = " + lngInvId;

            dBase.executeQuery(sqlCommand);
            // Clears only the invoice's own flag; each line clears its own flag when it saves.
            blnIsDirty = false;
        }

        /// <summary>
        /// Create
        /// </summary>
        private void CreateInvoice()
        {
            string sqlCommand;

            AFIdbase dBase = VALDEROLibrary.dataBase();

            // A new row is always stored as Unpaid, and the two AmountPaid columns are left out of
            // the insert.
            sqlCommand = "INSERT INTO tblInvoice " +
                " (InvoiceNo, CustomerId, CompanyId, InvoiceDate, InvoiceStatus, Terms, " +
                " Discount, TotalDiscount, TotalCostGST, TotalCostNonGST, TotalGST, DueDate) " +
                "VALUES ( " +
                    lngInvoiceNo + ", " +
                    lngCustomerId + ", " +
                    lngCompanyId + ", " +
                    "'" + VALDEROLibrary.stringTransDate(dteInvoiceDate) + "', " +
                    "'" + VALDEROLibrary.InvoiceStatus.Unpaid + "', " +
                    intTerms + ", " +
                    decDiscount.ToString(CultureInfo.InvariantCulture) + ", " +
                    this.TotalDiscount.ToString(CultureInfo.InvariantCulture) + ", " +                    
                    this.TotalNetGSTCost.ToString(CultureInfo.InvariantCulture) + ", " +
                    this.TotalCostNonGST.ToString(CultureInfo.InvariantCulture) + ", " +
                    this.TotalGST.ToString(CultureInfo.InvariantCulture) + ", " + 
                    "'" + VALDEROLibrary.stringTransDate(this.DueDate) + "' " +                    
                ")";

            //Run the insert and take the id the database gave its row
            lngInvId = dBase.insertQuery(sqlCommand);
            // The new row now matches the object, so nothing is left to save.
            blnIsDirty = false;

        }
        #endregion
 
    }
}
