/*
 * Stores one allocation of a payment to an invoice in tblInvoicePayment and keeps the invoice's
 * paid totals in step with it. Each write loads the Invoice, adds the amount to or takes it from
 * AmountPaidGST or AmountPaidNonGST, and saves the invoice, so the allocation rows and those
 * totals change together. Only the exact flag "Yes" counts as GST; any other flag, including the
 * initial "Y", goes to the non-GST total. Payment.save sets PaymentId and calls save for each
 * line, and the static delete reverses and removes every allocation of a payment.
 */
using System;
using System.Data;
using System.Globalization;
using VALDERO.DataObjects;
using VALDERO.General;
using System.Collections.Generic;

namespace VALDERO.BusinessObjects
{
    class InvoicePayment
    {
        // We keep track of the amount paid for GST and amount paid for NBon GST

        private long lngID;
        /// <summary>
        /// The invoice this allocation applies to; the caller must set it through InvoiceID before
        /// save, because the id constructor does not read it.
        /// </summary>
        private long lngInvoiceNo;
        private long lngPaymentId;
        private decimal decAmount;
        private bool blnIsDirty;
        private string strGSTFlag = "Y";
        //New Record FLag
        private bool NewRecord = true;

        // Track the Payments made on an Invoice

        private struct OldInvPayment
        {
            public long InvoiceNo;
            public decimal Amount;
            public string GSTFlag;
        }
        /// <summary>
        /// Filled by the id constructor with one entry for each stored allocation of the payment.
        /// </summary>
        private List<OldInvPayment> lstOldInvPayment = new List<OldInvPayment>();

        public long ID
        {
            get { return lngID; }
            set { lngID = value; }
        }
        public long InvoiceID
        {
            get { return lngInvoiceNo; }
            set { lngInvoiceNo = value; }
        }
        public long PaymentId
        {
            get { return lngPaymentId; }
            set { lngPaymentId = value; }
        }
        public decimal Amount
        {
            get { return decAmount; }
            set { decAmount = value; }
        }
        public string GSTFlag
        {
            get { return strGSTFlag; }
            set { strGSTFlag = value; }
        }
        // Constructor New Record
        public InvoicePayment()
        {
                NewRecord = true;
        }
        /// <summary>
        /// Loads the payment's stored allocations into lstOldInvPayment; this object's own invoice,
        /// amount and flag stay at their initial values.
        /// </summary>
        public InvoicePayment(long PaymentNo)
        {
            
            //existing Payment Details
            NewRecord = false;
            lngPaymentId = PaymentNo;
          // get all details for the selected Payment
            string strSQL = "SELECT * FROM tblInvoicePayment WHERE PaymentNo = " + PaymentNo;
            DataTable mtblInvoicePayment = new DataTable();
            mtblInvoicePayment = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);

            foreach (DataRow dr in mtblInvoicePayment.Rows)
            {
                OldInvPayment structDetail;
                // Track Old Allocations
                structDetail.InvoiceNo = VALDEROLibrary.toLong(dr["InvoiceNo"].ToString());
                structDetail.GSTFlag = VALDEROLibrary.StringNullVal(dr["GSTFlag"].ToString());
                // Convert.ToDecimal throws on an empty PaymentAmount, so a null amount column
                // stops the load.
                structDetail.Amount = Convert.ToDecimal(dr["PaymentAmount"].ToString());
                lstOldInvPayment.Add(structDetail);
            }
        }

        /// <summary>
        /// The first save inserts and clears NewRecord, so a second save on the same object goes
        /// through UpdateInvoicePayment and replaces the row rather than adding another.
        /// </summary>
        public void save()
        {

            if (NewRecord)
            {
                // new Invoice Payment Record
                CreateInvoicePayment();
                NewRecord = false;
            }
            else
            {
                // Editing existing Payment
                UpdateInvoicePayment();
                // reallocate the amount outstanding
            }
        
        }
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        private void UpdateInvoicePayment()
        {
            string strSQL;
            long activeCompanyId = AFIcontrol.Instance.ActiveCompanyId;
            // The insert text is built here but runs only after the old row has been read and
            // deleted, so the stored allocation is replaced rather than added to.
            strSQL = "INSERT INTO tblInvoicePayment  (InvoiceNo, PaymentNo, CompanyId, PaymentAmount, GSTFlag) "
                    + "VALUES ( " + lngInvoiceNo + ", " + lngPaymentId + ", " + activeCompanyId + ", '" + decAmount.ToString(CultureInfo.InvariantCulture) + "', '" + SqlText(strGSTFlag) + "' )";
            AFIdbase afidb = VALDEROLibrary.dataBase();
            // The payment's allocation already stored for this invoice is replaced: its row is
            // removed here and its amount taken off the invoice's paid totals below.
            DataTable dtblOld = afidb.VALDERODataTable("SELECT PaymentAmount, GSTFlag FROM tblInvoicePayment WHERE PaymentNo = ? AND InvoiceNo = ?", lngPaymentId, lngInvoiceNo);
            // The select above has to run before this delete; once the row is gone its old amount
            // could no longer be reversed on the invoice.
            afidb.executeQuery("DELETE FROM tblInvoicePayment WHERE PaymentNo = ? AND InvoiceNo = ?", lngPaymentId, lngInvoiceNo);
            afidb.executeQuery(strSQL);
            blnIsDirty = false;
            // Update the related Invoice
            Invoice theInvoice;
            theInvoice = new Invoice(lngInvoiceNo);
            // Example: an old GST allocation of 100 replaced by a new one of 60 moves
            // AmountPaidGST from 100 to 0 and then to 60. When InvoicePayment.delete has already
            // cleared the payment's rows, as Payment.save does, this loop finds nothing and only
            // the new amount is added.
            foreach (DataRow dr in dtblOld.Rows)
            {
                if (VALDEROLibrary.StringNullVal(dr["GSTFlag"].ToString()) == "Yes")
                    theInvoice.AmountPaidGST = theInvoice.AmountPaidGST - Convert.ToDecimal(dr["PaymentAmount"].ToString());
                else
                    theInvoice.AmountPaidNonGST = theInvoice.AmountPaidNonGST - Convert.ToDecimal(dr["PaymentAmount"].ToString());
            }
            if (strGSTFlag == "Yes")
            {
                theInvoice.AmountPaidGST = theInvoice.AmountPaidGST + decAmount;
            }
            else
            {
                theInvoice.AmountPaidNonGST = theInvoice.AmountPaidNonGST + decAmount;
            }
            theInvoice.Save();
        }
        private void CreateInvoicePayment()
        {
            string strSQL;
            long  activeCompanyId = AFIcontrol.Instance.ActiveCompanyId;
            
            AFIdbase afidb = VALDEROLibrary.dataBase();
            strSQL = "INSERT INTO tblInvoicePayment  (InvoiceNo, PaymentNo, CompanyId, PaymentAmount, GSTFlag) "
                    + "VALUES ( " + lngInvoiceNo + ", " + lngPaymentId + ", " + activeCompanyId + ", '" + decAmount.ToString(CultureInfo.InvariantCulture) + "', '" + SqlText(strGSTFlag) + "' )";

            // The new id is the one the database gave the inserted row.
            lngID = afidb.insertQuery(strSQL);
            blnIsDirty = false;
            // Update the related Invoice
            Invoice theInvoice;
            theInvoice = new Invoice(lngInvoiceNo);
            if (strGSTFlag == "Yes")
            {
                theInvoice.AmountPaidGST = theInvoice.AmountPaidGST + decAmount;
            }
            else
            {
                theInvoice.AmountPaidNonGST = theInvoice.AmountPaidNonGST + decAmount;
            }
            theInvoice.Save();

        }
        /// <summary>
        /// Reverses every allocation of the payment on its own invoice, saving that invoice once
        /// per row, and deletes the rows only afterwards, because the amounts to reverse are read
        /// from those rows.
        /// </summary>
        public static void delete(long PaymentNo)
        {
            // Update the Invoice Payment Records
            string strSQL = "SELECT * FROM tblInvoicePayment WHERE PaymentNo = " + PaymentNo;
            DataTable mtblInvoicePayment = new DataTable();
            AFIdbase afidb = VALDEROLibrary.dataBase();
            mtblInvoicePayment = afidb.VALDERODataTable(strSQL);
            foreach (DataRow dr in mtblInvoicePayment.Rows)
            {
                long invoiceNo = VALDEROLibrary.toLong(dr["InvoiceNo"].ToString());
                Invoice theInvoice;
                string GSTFlag = VALDEROLibrary.StringNullVal(dr["GSTFlag"].ToString());
                decimal Amount = Convert.ToDecimal(dr["PaymentAmount"].ToString());
                theInvoice = new Invoice(invoiceNo);
                if (GSTFlag == "Yes")
                {
                    theInvoice.AmountPaidGST = theInvoice.AmountPaidGST - Amount;
                }
                else
                {
                    theInvoice.AmountPaidNonGST = theInvoice.AmountPaidNonGST - Amount;
                }
                theInvoice.Save();
            }
            //Delete the Records
            strSQL = "DELETE FROM tblInvoicePayment WHERE PaymentNo = " + PaymentNo;
            afidb.executeQuery(strSQL);

        }


    }
}
