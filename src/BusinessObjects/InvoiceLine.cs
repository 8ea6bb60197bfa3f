/*
 * Holds one invoice line as a row of tblInvoiceLine and works out its own net price, discount, GST
 * and total. Each setter marks the line dirty on a real change. Delete only marks the line, and
 * Save then chooses between deleting, inserting and updating the row. The GST amount reads GST
 * cost centre record 1 for its rate each time it is read. Invoice adds up these per-line figures
 * for its totals and sets InvoiceNo to its own database id before saving new lines.
 */
using System;
using System.Data;
using System.Globalization;
using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO.BusinessObjects
{
    class InvoiceLine
    {
        /// <summary>
        /// Stays -1 until the line is loaded or inserted, when it takes the row's database id.
        /// </summary>
        private long lngLineId = -1;
        private long lngInvoiceNo = -1;
        private long lngLineNo = -1;
        private decimal decQty;
        private string strDescription = "";
        /// <summary>
        /// New lines default to the "Line" type, so they count in Invoice's Line and Service
        /// totals.
        /// </summary>
        private string strLineType = "Line";
        private decimal decUnitPrice;
        /// <summary>
        /// New lines are charged GST unless the flag is turned off.
        /// </summary>
        private bool blnGSTFlag = true;
        private bool blnMarkforDelete = false;
        private bool blnDiscounted = false;
        private decimal decDiscountAmount = 0;
        private bool blnIsDirty = false;
        /// <summary>
        /// Save uses this to choose between an insert and an update.
        /// </summary>
        private bool blnNewRecord = true;

        public InvoiceLine()
        {
            blnNewRecord = true;
            blnIsDirty = true;
        }

        /// <summary>
        /// If no row matches, the defaults remain, but the line still counts as existing, so Save
        /// would send an update.
        /// </summary>
        public InvoiceLine(long id)
        {
            //Retrieves an existing InvoiceLine 
            blnNewRecord = false;

            string sqlCommand = "SELECT * FROM tblInvoiceLine WHERE ID =" + id;
            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);

            if (records.Rows.Count > 0)
            {
                lngLineId = id ;
                lngInvoiceNo = VALDEROLibrary.toLong(records.Rows[0]["InvoiceNo"].ToString());
                lngLineNo = VALDEROLibrary.toLong(records.Rows[0]["LineNo"].ToString());
                decQty = Convert.ToDecimal(records.Rows[0]["Qty"].ToString());
                strDescription = VALDEROLibrary.StringNullVal(records.Rows[0]["Description"].ToString());
                strLineType = VALDEROLibrary.StringNullVal(records.Rows[0]["LineType"].ToString());
                decDiscountAmount = Convert.ToDecimal(records.Rows[0]["DiscountAmount"].ToString());
                // Convert.ToBoolean accepts the text "True" or "False" in any case.
                blnDiscounted = Convert.ToBoolean(records.Rows[0]["Discounted"].ToString());
                decUnitPrice = Convert.ToDecimal(records.Rows[0]["UnitPrice"].ToString());
                blnGSTFlag = Convert.ToBoolean(records.Rows[0]["GSTFlag"].ToString());
            }
        }


        #region InvoiceLine Properties
        public long LineId
        {
            get { return lngLineId; }
            set
            {
                if (lngLineId != value)
                    blnIsDirty = true;
                lngLineId = value;
            }
        }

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

        public long LineNo
        {
            get { return lngLineNo; }
            set
            {
                if (lngLineNo != value)
                    blnIsDirty = true;
                lngLineNo = value;
            }
        }

        public decimal Qty
        {
            get { return decQty; }
            set
            {
                if (decQty != value)
                    blnIsDirty = true;
                decQty = value;
            }
        }

        public string Description
        {
            get { return strDescription; }
            set
            {
                // Changes that differ only in leading or trailing spaces do not mark the line
                // dirty, though the new text is still stored.
                if (strDescription.Trim() != value.Trim())
                    blnIsDirty = true;
                strDescription = value;
            }
        }

        public string LineType
        {
            get { return strLineType; }
            set
            {
                if (strLineType.Trim() != value.Trim())
                    blnIsDirty = true;
                strLineType = value;
            }
        }

        public decimal UnitPrice
        {
            get { return decUnitPrice; }
            set
            {
                if (decUnitPrice != value)
                    blnIsDirty = true;
                decUnitPrice = value;
            }
        }

        public bool isDirty
        {
            get { return blnIsDirty; }
        }

        public bool GSTFlag
        {
            get { return blnGSTFlag; }
            set
            {
                if (blnGSTFlag != value)
                    blnIsDirty = true;
                blnGSTFlag = value;
            }
        }

        public bool Discounted
        {
            get { return blnDiscounted; }
            set
            {
                if (blnDiscounted != value)
                    blnIsDirty = true;
                blnDiscounted = value;
            }
        }

        public decimal DiscountedAmount
        {
            get {
                // The stored amount counts only while Discounted is true. It is kept either way
                // and is always written to the DiscountAmount column.
                if (this.blnDiscounted == true)
                {
                    return decDiscountAmount;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                if (decDiscountAmount != value)
                    blnIsDirty = true;
                decDiscountAmount = value;
            }
        }

        public bool NewRecord
        {
            get { return blnNewRecord; }
            set { blnNewRecord = value; }
        }

        public decimal NetPrice
        {
            get { 
                // Example: qty 3 at a unit price of 20 gives 60, before discount and GST.
                return decUnitPrice * decQty; 
            }            
        }

        public decimal GST
        {
            get
            {                 
                // GST is charged on the discounted net: qty 2 at 50 with a discount of 10 and a
                // rate of 10 gives (100 - 10) * 0.10 = 9. Each read builds GSTCostCentre(1), which
                // queries the database, and a missing record leaves the rate at 0.
                if (GSTFlag)
                {
                    //Get the GST rate
                    GSTCostCentre GSTRec = new GSTCostCentre(1);
                    decimal decGSTRate = GSTRec.GSTRate;
                    return (NetPrice - this.DiscountedAmount) * (decGSTRate / 100);
                }
                else
                {
                    return 0;                    
                }
            }
        }

        public decimal TotalPrice
        {
            get
            {
                // Continuing that example: 100 + 9 - 10 = 99.
                return NetPrice + GST - DiscountedAmount;
            }            
        }

        #endregion

        #region InvoiceLine Methods
        /// <summary>
        /// The unit price may be negative, since only zero fails, while the quantity must be
        /// greater than zero.
        /// </summary>
        public bool LineComplete()
        {
            //A complete line must have a unit price, a qty and a description
            if ((decUnitPrice != 0) && (decQty > 0) && (strDescription != ""))
                return true;
            else
                return false;
        }


        public void Save()
        {
            //This will save (update/new) the current rec
            if (blnMarkforDelete)
            {
                DeleteInvoiceLine();
            }
            else if (this.blnNewRecord == true)
            {
                CreateInvoiceLine();
            }
            else
            {
                UpdateInvoiceLine();
            }
        }

        public bool MarkedForDelete
        {
            get { return blnMarkforDelete; }
        }

        public void Delete()
        {
            //Mark this record for deletion only.
            blnMarkforDelete = true;
            blnIsDirty = true;
        }

        /// <summary>
        /// Update 
        /// </summary>
        private void UpdateInvoiceLine()
        {
            string sqlCommand;

            AFIdbase dBase = VALDEROLibrary.dataBase();

            string sqlDiscounted;
            // Access gets the text True or False from bool.ToString; other databases get whatever
            // VALDEROLibrary.boolValue returns.
            if (dBase.dbaseType() == "MSAccess")
            {
                sqlDiscounted = this.blnDiscounted.ToString();
            }
            else
            {
                sqlDiscounted = VALDEROLibrary.boolValue(this.blnDiscounted) + "";
            }

            string sqlGSTFlag;
            if (dBase.dbaseType() == "MSAccess")
            {
                sqlGSTFlag = this.GSTFlag.ToString();
            }
            else
            {
                sqlGSTFlag = VALDEROLibrary.boolValue(this.GSTFlag) + "";
            }

            // Text values have each single quote doubled so that they fit inside the quoted SQL
            // strings.
            sqlCommand = "UPDATE tblInvoiceLine SET " +
                "InvoiceNo=" + lngInvoiceNo + ", " +
                "LineNo=" + lngLineNo + ", " +
                "Qty=" + decQty.ToString(CultureInfo.InvariantCulture) + ", " +
                "Description='" + strDescription.Replace("'", "''") + "', " +
                "Discounted=" + sqlDiscounted + ", " +
                "DiscountAmount = " + decDiscountAmount.ToString(CultureInfo.InvariantCulture) + ", " +
                "LineType='" + (strLineType ?? "").Replace("'", "''") + "', " +
                "UnitPrice=" + decUnitPrice.ToString(CultureInfo.InvariantCulture) + ", " +
                "GSTFlag=" + sqlGSTFlag +
            " WHERE ID = " + lngLineId;

            dBase.executeQuery(sqlCommand);
            blnIsDirty = false;
        }

        /// <summary>
        /// Create
        /// </summary>
        private void CreateInvoiceLine()
        {
            string sqlCommand;

            AFIdbase dBase = VALDEROLibrary.dataBase();

            string sqlDiscounted;
            if (dBase.dbaseType() == "MSAccess")
            {
                sqlDiscounted = this.blnDiscounted.ToString();
            }
            else
            {
                sqlDiscounted = VALDEROLibrary.boolValue(this.blnDiscounted) + "";
            }

            string sqlGSTFlag;
            if (dBase.dbaseType() == "MSAccess")
            {
                sqlGSTFlag = this.GSTFlag.ToString();
            }
            else
            {
                sqlGSTFlag = VALDEROLibrary.boolValue(this.GSTFlag) + "";
            }


            sqlCommand = "INSERT INTO tblInvoiceLine " +
                " (InvoiceNo, LineNo, Qty, Description, Discounted, DiscountAmount, LineType, UnitPrice, GSTFlag) " + 
                " VALUES ( " +
                    lngInvoiceNo + ", " +
                    lngLineNo + ", " +
                    decQty.ToString(CultureInfo.InvariantCulture) + ", " +
                    "'" + Description.Replace("'","''") + "', " +
                    sqlDiscounted + ", " +
                    decDiscountAmount.ToString(CultureInfo.InvariantCulture) + ", " +
                    "'" + (LineType ?? "").Replace("'", "''") + "', " +
                    decUnitPrice.ToString(CultureInfo.InvariantCulture) + ", " +
                    sqlGSTFlag + 
                ")";

            //Run the insert and take the id the database gave its row
            lngLineId = dBase.insertQuery(sqlCommand);
            blnIsDirty = false;
            blnNewRecord = false;
        }

        /// <summary>
        /// Delete
        /// </summary>
        private void DeleteInvoiceLine()
        {
            // A line that was never inserted has no row, so nothing is sent to the database.
            if (blnNewRecord == false)
            {
                string sqlCommand = "DELETE FROM tblInvoiceLine WHERE ID = " + lngLineId;
                VALDEROLibrary.dataBase().executeQuery(sqlCommand);
            }
        }
        #endregion
    }
}
