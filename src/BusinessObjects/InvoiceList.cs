/*
 * Loads the invoices in tblInvoice that match an optional customer and status into a list of fully
 * built Invoice objects. reset builds the WHERE clause from those two fields and rebuilds the
 * list. The setters only record new values, so reset must be called again before a change of
 * filter shows. isDirty reports a change to any filter field or to any listed invoice.
 */
using System;
using System.Data;
using System.Collections.Generic;
using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO.BusinessObjects
{
    class InvoiceList
    {
        #region Class Variables
        private long lngCustomerId;
        private long lngInvoiceNo;
        private DateTime dteStartDate;
        private DateTime dteEndDate;
        private int intInvoiceStatus;
        private int intTerms;
        private VALDEROLibrary.InvoiceStatus invoiceStatus;
        private bool newRecord;
        private bool blnIsDirty;
        private List<Invoice> lstInvoices = new List<Invoice>();
        #endregion

        #region Constructors
        /// <summary>
        /// The customer id is 0 here, so the customer filter is off; the status filter uses the
        /// enum's default value.
        /// </summary>
        public InvoiceList()
        {
            //Create a list of Invoices
            newRecord = false;
            this.reset();
        }

        public InvoiceList(long CustomerNo, VALDEROLibrary.InvoiceStatus Status)
        {
            newRecord = false;
            this.lngCustomerId = CustomerNo;
            this.invoiceStatus = Status;
            this.reset();
        }
        #endregion

        #region InvoiceList Methods
        public void reset()
        {
            //Sets the list

            string sqlCommand;
            // Collects the conditions: the first one adds WHERE and each later one is joined with
            // AND.
            string strSQLRest = "";

            sqlCommand = "SELECT * FROM tblInvoice";

            //Specific customerId
            if (lngCustomerId > 0)
            {
                if (strSQLRest == "")
                {
                    strSQLRest = "WHERE customerID = " + lngCustomerId;
                }
                else
                {
                    strSQLRest = strSQLRest + " AND  customerID = " + lngCustomerId;
                }
            }

            //Specific Status
            if (VALDEROLibrary.StringNullVal(this.invoiceStatus) != "" && VALDEROLibrary.StringNullVal(this.invoiceStatus) != "All")
            {
                if (strSQLRest == "")
                {
                    strSQLRest = "WHERE InvoiceStatus = '" + invoiceStatus + "'";
                }
                else
                {
                    strSQLRest = strSQLRest + " AND  InvoiceStatus = '" + invoiceStatus + "'";
                }
            }

            //Get the Data
            AFIdbase myBase = VALDEROLibrary.dataBase();
            if (strSQLRest == "")
            {
                sqlCommand = "SELECT * FROM tblInvoice";
            }
            else
            {
                sqlCommand = "SELECT * FROM tblInvoice " + strSQLRest;
            }

            DataTable records = myBase.VALDERODataTable(sqlCommand);
            //execute updated query

            lstInvoices.Clear();

            foreach (DataRow row in records.Rows)
            {
                // Each row builds a full Invoice, which runs its own queries for the customer, the
                // lines and the terms, so loading time grows with the number of rows.
                Invoice inv = new Invoice(VALDEROLibrary.toLong(row["InvoiceId"].ToString()));
                this.lstInvoices.Add(inv);
            }
            
        }
        #endregion

        #region InvoiceList Properties
        /// <summary>
        /// InvoiceNo, Terms and StartDate only mark the list dirty; reset does not filter on them.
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
        
        public VALDEROLibrary.InvoiceStatus Status
        {
            get { return invoiceStatus; }
            set
            {
                if (invoiceStatus != value)
                    blnIsDirty = true;
                invoiceStatus = value;
            }
        }

        /// <summary>
        /// CustomerId - ReadWrite
        /// </summary>
        public long CustomerId
        {
            get { return lngCustomerId; }
            set
            {
                if (lngCustomerId != value)
                    blnIsDirty = true;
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
        /// StartDate - ReadWrite
        /// </summary>
        public DateTime StartDate
        {
            get { return dteStartDate; }
            set
            {
                if (dteStartDate != value)
                    blnIsDirty = true;
                dteStartDate = value;
            }
        }

        /// <summary>
        /// Invoices - List<Invoices> ReadWrite
        /// </summary>
        public List<Invoice> Invoices
        {
            get { return lstInvoices; }
            set { lstInvoices = value; }
        }

        /// <summary>
        /// isDirty - Readonly
        /// </summary>
        public bool isDirty
        {
            get
            {
                //try update from lines and disconts to see whether there's a need to save

                foreach (Invoice inv in Invoices)
                {
                    // A dirty invoice latches the list's flag, and nothing in this class clears it
                    // again.
                    if (inv.isDirty == true)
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
    }
}
