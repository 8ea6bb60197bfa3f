/*
 * Holds one payment header from tblPayment with the InvoicePayment lines that allocate it to
 * invoices. save inserts or updates the header, then saves each line under the header's PaymentNo,
 * and each line save updates its invoice's paid totals. On an edit, every stored allocation is
 * first reversed and removed through InvoicePayment.delete, so the lines in InvoicePay become the
 * complete new set. The company written is the session's active company from AFIcontrol, not the
 * CompanyId property.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO.BusinessObjects
{
    class Payment
    {
        private long lngPaymentNo;
       
        private long lngCompanyId;
        private decimal decAmount;
        private long lngCustomerId;
        private DateTime dteDate;
        private string strRef = "";
        private string strPaymentMethod = "";
        private bool blnIsDirty;
        //Payment Lines
        private List<InvoicePayment> lstInvoicePay = new List<InvoicePayment>();

        //New Record FLag
        private bool NewRecord = true;

        public long PaymentNo
        {
            get { return lngPaymentNo; }
            set { lngPaymentNo = value; }
        }
        public long CompanyId
        {
            get { return lngCompanyId; }
            set { lngCompanyId = value; }
        }
        public long CustomerId
        {
            get { return lngCustomerId; }
            set { lngCustomerId = value; }
        }
        public string Ref
        {
            get { return strRef; }
            set { strRef = value; }
        }
        public DateTime Date
        {
            get { return dteDate; }
            set { dteDate = value; }
        }
        public string PaymentMethod
        {
            get { return strPaymentMethod; }
            set { strPaymentMethod = value; }
        }
        public decimal Amount
        {
            get { return decAmount; }
            set { decAmount = value; }
        }

        //Payment Entries
        public List<InvoicePayment> InvoicePay
        {
            get { return lstInvoicePay; }
            set { lstInvoicePay = value; }
        }
        // Constructor New Record
        public Payment()
        {
                NewRecord = true;
        }
        /// <summary>
        /// When no row matches, the fields keep their defaults and PaymentNo stays 0, since it is
        /// set only inside the row check. InvoicePay starts empty, as the stored allocations are
        /// not loaded here.
        /// </summary>
        public Payment(long PaymentNo)
        {
            
            //existing Payment
            NewRecord = false;
          // get all details for the selected Payment
            string strSQL = "SELECT * FROM tblPayment WHERE PaymentNo = " + PaymentNo;
            DataTable mtblPayment = new DataTable();

            mtblPayment = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);
            if (mtblPayment.Rows.Count > 0)
            {
                lngPaymentNo = PaymentNo;
                // TryParse leaves the amount at 0 when the column is empty or not a number.
                decimal.TryParse(mtblPayment.Rows[0]["Amount"].ToString(), out decAmount);
                strRef = VALDEROLibrary.StringNullVal(mtblPayment.Rows[0]["Ref"].ToString());
                lngCustomerId = VALDEROLibrary.toLong(mtblPayment.Rows[0]["CustomerId"].ToString());
                lngCompanyId = VALDEROLibrary.toLong(mtblPayment.Rows[0]["CompanyId"].ToString());
                dteDate = VALDEROLibrary.dateTransactionDate(mtblPayment.Rows[0]["PaymentDate"].ToString());
                strPaymentMethod = VALDEROLibrary.StringNullVal(mtblPayment.Rows[0]["PaymentMethod"].ToString());
            }

        }
       
        public void save()
        {

            if (NewRecord)
            {
                // new Payment Record
                CreatePayment();
                // Save the Payment Lines

                foreach (InvoicePayment invPay in lstInvoicePay)
                {
                    // Save the Line Entries
                    invPay.PaymentId = lngPaymentNo;
                    // The header is inserted first because PaymentNo comes from that insert, and
                    // each line is stored under it.
                    invPay.save();
                }

                NewRecord = false;
            }
            else
            {
                // Editing existing Payment
                UpdatePayment();
                // reallocate the amount outstanding
                InvoicePayment.delete(lngPaymentNo);
                // Once the old allocations are cleared, each line is saved again; a line built
                // with the id constructor takes the update path, whose own lookup then finds no
                // old row to reverse.
                foreach (InvoicePayment invPay in lstInvoicePay)
                {
                    // Save the Line Entries
                    invPay.PaymentId = lngPaymentNo;
                    invPay.save();
                }

            }
        
        }
        private static string SqlText(string value)
        {
            return (value ?? "").Replace("'", "''");
        }
        private void UpdatePayment()
        {
            string strSQL;
            long activeCompanyId = AFIcontrol.Instance.ActiveCompanyId;
            
            
             // The amount uses the invariant culture, so 1234.5 is written as 1234.5 and not
             // 1234,5 under a comma-decimal culture; CompanyId is reset to the session's active
             // company.
             strSQL = "UPDATE tblPayment SET CompanyId= " + activeCompanyId  + " , Amount= " + decAmount.ToString(CultureInfo.InvariantCulture) + " , CustomerId= " + lngCustomerId + " , PaymentDate= '" + VALDEROLibrary.stringTransDate(dteDate) + "' , Ref='" + SqlText(strRef) + "' ,PaymentMethod= '" + SqlText(strPaymentMethod) + "'  WHERE PaymentNo = " + lngPaymentNo;
             VALDEROLibrary.dataBase().executeQuery(strSQL);
             blnIsDirty = false;

        }
        private void CreatePayment()
        {
            string strSQL;
              
            long activeCompanyId = AFIcontrol.Instance.ActiveCompanyId;
            AFIdbase afidb = VALDEROLibrary.dataBase();
            strSQL = "INSERT INTO tblPayment  (CompanyId, Amount, CustomerId, PaymentDate, Ref, PaymentMethod) VALUES ( " 
                   
                    + activeCompanyId + ", " + decAmount.ToString(CultureInfo.InvariantCulture) + ", " + lngCustomerId + ", '" + VALDEROLibrary.stringTransDate(dteDate) + "', '" + SqlText(strRef)
                    + "', '" + SqlText(strPaymentMethod) + "' )";
            
            // The new payment number is the id the database gave the inserted row.
            lngPaymentNo = afidb.insertQuery(strSQL);
            blnIsDirty = false;
        }
        /// <summary>
        /// Reverses and removes the allocations before the header, so the invoices' paid totals are
        /// corrected while the payment's allocation rows can still be read.
        /// </summary>
        public void delete()
        {
            AFIdbase afidb = VALDEROLibrary.dataBase();
          
            InvoicePayment.delete(lngPaymentNo);
           
            //Delete the Records
            string strSQL = "DELETE FROM tblPayment WHERE PaymentNo = " + lngPaymentNo;
            afidb.executeQuery(strSQL);

        }
    }
}
