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
            else
            {
                // No row with this id yet, as in a database made before the cost centre was
                // seeded: Save inserts it under the id asked for, which COA.GSTRate and
                // InvoiceLine read back as GSTId 1.
                newRecord = true;
                this.lngGSTId = id;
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
            // The values go in as parameters, so a rate is written the same whatever the
            // culture's decimal separator, and quotes in the code or description need no escaping.
            VALDEROLibrary.dataBase().executeQuery(
                "UPDATE tblGSTCostCentre SET GST_RATE = ?, GST_CODE = ?, GST_DESC = ? WHERE GSTId = ?",
                (double)this.decGSTRate, this.strGSTCode ?? "", this.strGSTDescription ?? "", this.lngGSTId);
        }

        private void CreateGSTCostCentre()
        {
            AFIdbase db = VALDEROLibrary.dataBase();
            if (this.lngGSTId > 0)
            {
                db.executeQuery("INSERT INTO tblGSTCostCentre (GSTId, GST_RATE, GST_CODE, GST_DESC) VALUES (?, ?, ?, ?)",
                    this.lngGSTId, (double)this.decGSTRate, this.strGSTCode ?? "", this.strGSTDescription ?? "");
            }
            else
            {
                db.executeQuery("INSERT INTO tblGSTCostCentre (GST_RATE, GST_CODE, GST_DESC) VALUES (?, ?, ?)",
                    (double)this.decGSTRate, this.strGSTCode ?? "", this.strGSTDescription ?? "");
                DataTable dtbl = db.VALDERODataTable("SELECT MAX(GSTId) AS GSTId FROM tblGSTCostCentre");
                if (dtbl.Rows.Count > 0)
                {
                    this.lngGSTId = Convert.ToInt64(dtbl.Rows[0]["GSTId"].ToString());
                }
            }
            // A second Save of the same object updates the row it has just made.
            newRecord = false;
        }

    }

}
