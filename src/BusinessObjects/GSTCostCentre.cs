using System;
using System.Data;
using VALDERO.General;
using VALDERO.DataObjects;

namespace VALDERO.BusinessObjects
{
    /// <summary>
    /// GST Cost Centre Class
    /// </summary>
    class GSTCostCentre
    {
        private bool newRecord;
        private long lngGSTId;
        private decimal decGSTRate;
        private string strGSTCode;
        private string strGSTDescription;

        AFIcontrol myVALDEROControl = AFIcontrol.Instance;

        /// <summary>
        /// Class constructor used for a new record.
        /// </summary>
        public GSTCostCentre()
        {
            newRecord = true;
            this.lngGSTId = 0;
            this.decGSTRate = 0;
            this.strGSTCode = "";
            this.strGSTDescription = "";
        }

        /// <summary>
        /// Class constructor used for an existing record.
        /// </summary>
        public GSTCostCentre(long id)
        {
            //Retrieves an existing GST cost centre
            newRecord = false;

            // The id is a long, so only digits reach the query text. If no row matches, the fields
            // keep their defaults here: id 0, rate 0, and null code and description. The update
            // and insert turn those nulls into empty strings.
            string sqlCommand = "SELECT * FROM tblGSTCostCentre WHERE GSTId =" + id;
            DataTable records = new DataTable();

            //execute updated query
            records = VALDEROLibrary.dataBase().VALDERODataTable(sqlCommand);

            if (records.Rows.Count > 0)
            {
                //Set local properties
                this.lngGSTId = id;
                this.decGSTRate = VALDEROLibrary.decNullVal(records.Rows[0]["GST_RATE"].ToString());
                this.strGSTCode = records.Rows[0]["GST_CODE"].ToString();
                this.strGSTDescription = records.Rows[0]["GST_DESC"].ToString();
            }

        }

        /// <summary>
        /// Property to access & update the GST Id
        /// </summary>
        public long GSTId
        {
            get { return this.lngGSTId; }
            set { lngGSTId = value; }
        }

        /// <summary>
        /// Property to access & update the GST rate
        /// </summary>
        public decimal GSTRate
        {
            get { return this.decGSTRate; }
            set { decGSTRate = value; }
        }

        /// <summary>
        /// Property to access & update the GST code
        /// </summary>
        public string GSTCode
        {
            get { return this.strGSTCode; }
            set { strGSTCode = value; }
        }

        /// <summary>
        /// Property to access & update the GST description
        /// </summary>
        public string GSTDescription
        {
            get { return this.strGSTDescription; }
            set { strGSTDescription = value; }
        }

        /// <summary>
        /// Saves the current record.
        /// </summary>
        public void Save()
        {
            // CreateGSTCostCentre clears newRecord, so a second Save updates the row it inserted
            // instead of inserting another.
            if (newRecord)
            {
                CreateGSTCostCentre();
            }
            else
            {
                UpdateGSTCostCentre();
            }
        }

        /// <summary>
        /// Deletes the current record.
        /// </summary>
        public void Delete()
        {
        }

        private void UpdateGSTCostCentre()
        {
            //updates the selected record.

            string sqlCommand = "";
            // The rate uses the invariant culture so the decimal separator is always a dot,
            // whatever the UI culture. Single quotes are doubled so the code and description stay
            // inside their SQL literals.
            sqlCommand = "UPDATE tblGSTCostCentre SET GST_RATE = " + this.decGSTRate.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", GST_CODE = '" + (this.strGSTCode ?? "").Replace("'", "''") + "' ,GST_DESC = '" +
                        (this.strGSTDescription ?? "").Replace("'", "''") + "' WHERE GSTId = " + this.lngGSTId;

            //execute updated query
            VALDEROLibrary.dataBase().executeQuery(sqlCommand);
        }

        private void CreateGSTCostCentre()
        {
            //inserts the new record and takes the id the database gave it
            this.lngGSTId = VALDEROLibrary.dataBase().insertQuery("INSERT INTO tblGSTCostCentre (GST_RATE, GST_CODE, GST_DESC) VALUES (?, ?, ?)",
                        this.decGSTRate, this.strGSTCode ?? "", this.strGSTDescription ?? "");
            // From here on Save takes the update branch, using the id just returned.
            newRecord = false;
        }

    }

}
