/*
 * Holds one row of tblCustomers in memory and writes it back through the shared database object
 * returned by VALDEROLibrary.dataBase(). An instance is either new (parameterless constructor,
 * CustomerNo -1) or loaded by id. The newRecord flag set at construction decides whether Save
 * issues an INSERT or an UPDATE. A successful INSERT clears that flag and stores the generated
 * key, so later saves update the same row. Every property setter except CompanyId raises the dirty
 * flag when the value changes, and Save clears it only when the write succeeds; Delete and
 * hasInvoices act on the current CustomerNo.
 */
namespace VALDERO.BusinessObjects
{
    using VALDERO.DataObjects;
    using VALDERO.General;
    using System;
    using System.Data;
    using System.Windows.Forms;

    internal class Customer
    {
        /// <summary>
        /// String fields start as empty strings rather than null, so the Trim comparisons in the
        /// setters can run before any value has been assigned.
        /// </summary>
        private string strABN = "";
        private string strAddressLine1 = "";
        private string strAddressLine2 = "";
        private string strContactEmail = "";
        private string strContactMobileNo = "";
        private string strContactName = "";
        private string strContactPhoneNo = "";
        private string strCustomerName = "";
        private string strPostCode = "";
        private string strState = "";
        private string strSuburb = "";
        /// <summary>
        /// Raised by the parameterless constructor and by any setter that sees a changed value;
        /// only a successful Save clears it, and isDirty exposes it read-only.
        /// </summary>
        private Boolean blnIsDirty = false;
        /// <summary>
        /// Payment terms default to 1 for a new customer; the load constructor replaces this with
        /// the stored Terms column when a row is found.
        /// </summary>
        private int intTerms = 1;
        private long lngCompanyId;
        private long lngCustomerNo;
        /// <summary>
        /// True until CreateCustomer has inserted the row; Save uses it to choose between INSERT
        /// and UPDATE.
        /// </summary>
        private Boolean newRecord = false;

        /// <summary>
        /// New-customer constructor: the company comes from the AFIcontrol singleton's
        /// ActiveCompanyId, and the object starts dirty so a Save is expected even if no field is
        /// edited.
        /// </summary>
        public Customer()
        {
            AFIcontrol control = AFIcontrol.Instance;
           
            this.newRecord = true;
            // -1 marks a customer with no database key yet; CreateCustomer replaces it with the id
            // returned by insertQuery. Going through the property also raises the dirty flag.
            this.CustomerNo = -1L;
            this.CustomerName = "";
            this.CompanyId = control.ActiveCompanyId;
            this.blnIsDirty = true;
        }

        /// <summary>
        /// Loads an existing customer by key. When no row matches, every field keeps its
        /// initializer value (empty strings, Terms 1, CompanyId and CustomerNo 0) and newRecord
        /// stays false, so a later Save would run an UPDATE against CustomerNo 0.
        /// </summary>
        public Customer(long id)
        {
            this.newRecord = false;
            string sql = "SELECT * FROM tblCustomers WHERE CustomerNo =" + id;
            DataTable dtbl = new DataTable();
            dtbl = VALDEROLibrary.dataBase().VALDERODataTable(sql);
            // Only the first matching row is read.
            if (dtbl.Rows.Count > 0)
            {
                // Each column is converted with ToString first, so a DBNull reaches StringNullVal
                // as an empty string.
                this.strCustomerName = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["CustomerName"].ToString());
                this.lngCompanyId = VALDEROLibrary.toLong(dtbl.Rows[0]["CompanyID"].ToString());
                this.strAddressLine1 = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["AddressLine1"].ToString());
                this.strAddressLine2 = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["AddressLine2"].ToString());
                this.strSuburb = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["Suburb"].ToString());
                this.strState = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["State"].ToString());
                this.strPostCode = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["PostCode"].ToString());
                this.strContactName = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["ContactName"].ToString());
                this.strContactPhoneNo = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["ContactPhoneNo"].ToString());
                this.strContactMobileNo = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["ContactMobileNo"].ToString());
                this.strContactEmail = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["ContactEmail"].ToString());
                this.intTerms = VALDEROLibrary.intNullVal(dtbl.Rows[0]["Terms"].ToString());
                this.strABN = VALDEROLibrary.StringNullVal(dtbl.Rows[0]["ABN"].ToString());
                // The key comes from the argument rather than the row. Fields are assigned
                // directly, bypassing the setters, so the loaded object starts clean with the
                // dirty flag false.
                this.lngCustomerNo = id;
               
            }
        }

        public string ABN
        {
            get
            {
                return this.strABN;
            }
            // The change test ignores leading and trailing whitespace: setting "123 " over "123"
            // leaves the dirty flag alone, yet the untrimmed value is still stored. A null value
            // throws NullReferenceException at value.Trim(). The other string properties follow
            // the same pattern.
            set
            {
                if(this.strABN.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strABN = value;
            }
        }

        public string AddressLine1
        {
            get
            {
                return this.strAddressLine1;
            }
            set
            {
                if (this.strAddressLine1.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strAddressLine1 = value;
            }
        }

        public string AddressLine2
        {
            get
            {
                return this.strAddressLine2;
            }
            set
            {
                if (this.strAddressLine2.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strAddressLine2 = value;
            }
        }

        public string ContactEmail
        {
            get
            {
                return this.strContactEmail;
            }
            set
            {
                if(this.strContactEmail.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strContactEmail = value;
            }
        }

        public string ContactMobileNo
        {
            get
            {
                return this.strContactMobileNo;
            }
            set
            {
                if (this.strContactMobileNo.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strContactMobileNo = value;
            }
        }

        public string ContactName
        {
            get
            {
                return this.strContactName;
            }
            set
            {
                if (this.strContactName.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strContactName = value;
            }
        }

        public string ContactPhoneNo
        {
            get
            {
                return this.strContactPhoneNo;
            }
            set
            {
                if (this.strContactPhoneNo.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strContactPhoneNo = value;
            }
        }

        public string CustomerName
        {
            get
            {
                return this.strCustomerName;
            }
            set
            {
                if (this.strCustomerName.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strCustomerName = value;
            }
        }

        public long CustomerNo
        {
            get
            {
                return this.lngCustomerNo;
            }
            // Compared exactly, so any different number, including the -1 set by the new-customer
            // constructor, marks the object dirty.
            set
            {
                if(this.lngCustomerNo != value)
                {
                    this.blnIsDirty = true;
                }
                this.lngCustomerNo = value;
            }
        }

        /// <summary>
        /// Deletes the row for the current CustomerNo immediately. It does not call hasInvoices
        /// itself, and the in-memory fields and flags are left unchanged.
        /// </summary>
        public void Delete()
        {
            String sql = "DELETE FROM tblCustomers WHERE CustomerNo = " + lngCustomerNo;
            VALDEROLibrary.dataBase().executeQuery(sql);
        }

        /// <summary>
        /// Returns true when at least one tblInvoice row has CustomerId equal to this customer's
        /// number; whole matching rows are fetched only to be counted.
        /// </summary>
        public Boolean hasInvoices()
        {
            string strSql;
            strSql = "SELECT *  FROM tblInvoice WHERE CustomerId = " + lngCustomerNo;
            if (VALDEROLibrary.dataBase().VALDERODataTable(strSql).Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

       

        /// <summary>
        /// Read-only view of the dirty flag; it stays true after a failed Save.
        /// </summary>
        public Boolean isDirty
        {
            get
            {
                return this.blnIsDirty;
            }
        }

        /// <summary>
        /// Dispatches to CreateCustomer or UpdateCustomer according to newRecord. Any exception is
        /// caught and shown to the user in a message box, then turned into a false return, so
        /// callers never see the exception. The dirty flag is cleared only when the write succeeds.
        /// </summary>
        public Boolean Save()
        {
            Boolean saved;
            if(this.newRecord==true)
            {
                try
                {
                    this.CreateCustomer();
                    this.blnIsDirty = false;
                    saved = true;
                }
                catch (Exception er)
                {
                    MessageBox.Show("Unable to save Customer:  " + er.Message, "Invoice Save", MessageBoxButtons.OK);
                    saved = false;
                }
            }

            else
            {
                try
                {
                    this.UpdateCustomer();
                    this.blnIsDirty = false;
                    saved = true;
                }
                catch (Exception er)
                {
                    MessageBox.Show("Unable to save Customer:  " + er.Message, "Invoice Save", MessageBoxButtons.OK);
                    saved = false;
                }
            }
            return saved;
        }

        public string PostCode
        {
            get
            {
                return this.strPostCode;
            }
            set
            {
                if (this.strPostCode.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strPostCode = value;
            }
        }

        public string State
        {
            get
            {
                return this.strState;
            }
            set
            {
                if (this.strState.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strState = value;
            }
        }

        public string Suburb
        {
            get
            {
                return this.strSuburb;
            }
            set
            {
                if (this.strSuburb.Trim() != value.Trim())
                {
                    this.blnIsDirty = true;
                }
                this.strSuburb = value;
            }
        }

        public int Terms
        {
            get
            {
                return this.intTerms;
            }
            // Compared exactly; unlike the string properties there is no trimming.
            set
            {
                if(this.intTerms != value)
                {
                    this.blnIsDirty = true;
                }
                this.intTerms = value;
            }
        }

        /// <summary>
        /// Builds one UPDATE covering every column except CompanyId and the key. Each text value
        /// has its single quotes doubled, so O'Brien is written as 'O''Brien'. Terms goes in as a
        /// bare number, and the row is selected by CustomerNo.
        /// </summary>
        private void UpdateCustomer()
        {
            String sql;
            sql = "UPDATE tblCustomers SET " + "CustomerName='"+ this.CustomerName.Replace("'","''") + "', " + "AddressLine1='" + this.AddressLine1.Replace("'", "''") + "', " + "AddressLine2='" + this.AddressLine2.Replace("'", "''") + "', " + "Suburb='" + this.Suburb.Replace("'", "''") + "', "  + "State='" + this.State.Replace("'", "''") + "', " + "PostCode='" + this.PostCode.Replace("'", "''") + "', " + "ContactName='" + this.ContactName.Replace("'", "''") + "', " + "ContactPhoneNo='" + this.ContactPhoneNo.Replace("'", "''") + "', " + "ContactMobileNo='" + this.ContactMobileNo.Replace("'", "''") + "', " + "ContactEmail='" + this.ContactEmail.Replace("'", "''") + "', " + "Terms=" + this.Terms + ", ABN='" + this.ABN.Replace("'", "''") + "'  WHERE CustomerNo = " + this.CustomerNo; 
            VALDEROLibrary.dataBase().executeQuery(sql);
        }

        /// <summary>
        /// Inserts all fields, including CompanyId, with quotes doubled as in UpdateCustomer. It
        /// then stores the key returned by insertQuery (called with no parameter values) and clears
        /// newRecord, so the next Save updates instead of inserting. If insertQuery throws,
        /// newRecord stays true and the key stays -1.
        /// </summary>
        private void CreateCustomer()
        {
            string sql;
            AFIdbase dBase = VALDEROLibrary.dataBase();
            sql = "INSERT INTO tblCustomers " + " (CustomerName, CompanyId, AddressLine1, AddressLine2, Suburb, State, PostCode, ContactName, ContactPhoneNo, ContactMobileNo, ContactEmail, Terms, ABN) " + " VALUES ( '" + this.CustomerName.Replace("'","''") + "', " + this.CompanyId + ", '" + this.AddressLine1.Replace("'", "''") + "', '" + this.AddressLine2.Replace("'", "''") + "', '" + this.Suburb.Replace("'", "''") + "', '" + this.State.Replace("'", "''") + "', '" + this.PostCode.Replace("'", "''") + "', '" + this.ContactName.Replace("'", "''") + "', '" +  this.ContactPhoneNo.Replace("'", "''") + "', '" + this.ContactMobileNo.Replace("'", "''") + "', '" + this.ContactEmail.Replace("'", "''") + "', " + this.Terms + ",  '" + ABN.Replace("'", "''") +  "' )";
            
            this.lngCustomerNo = dBase.insertQuery(sql);
            this.newRecord = false;
        }

        /// <summary>
        /// Changing CompanyId alone does not raise the dirty flag. UpdateCustomer never writes this
        /// column, so it reaches the database only through the INSERT.
        /// </summary>
        public long CompanyId
        {
            get
            {
                return this.lngCompanyId;
            }
            set
            {
                this.lngCompanyId = value;
            }
        }
    }
}
