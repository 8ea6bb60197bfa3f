/*
 * Loads, edits and saves one row of tblCOA, and offers static lookups against that table. A record
 * is built in one of three ways: blank for the active company and marked new, by COAId, or by
 * name, type and company. Loaded records also copy each editable field into a matching old-value
 * field, so restore can undo edits made through the properties. save chooses INSERT or UPDATE from
 * the new flag, and delete first checks tblTransact for rows using the id. Queries are built as
 * text, with single quotes in string values doubled first.
 */
using System;
using System.Data;
using VALDERO.DataObjects;
using VALDERO.General;
using VALDERO.BusinessObjects;

namespace VALDERO {
    class COA {
        /// <summary>
        /// Builds a blank record for the company active at construction, with the GST flag
        /// defaulting to "Y". COAId stays 0 until save inserts the row.
        /// </summary>
        public COA() {
            newrecord = true;
            AFIcontrol VALDERO = AFIcontrol.Instance;
            lngCompanyId = VALDERO.ActiveCompanyId;
            strCOAName = "";
            strCOAType = "";
            strCOADesc = "";
            strCOAGST = "Y";
        }

        /// <summary>
        /// Loads by primary key and marks the record as existing. If no row matches, the fields
        /// keep their defaults (ids 0, strings null) and the record is still treated as existing.
        /// </summary>
        public COA(long COA_Id) {
            newrecord = false;
            string strSQL = "SELECT * FROM tblCOA WHERE COAId = " + COA_Id;
            DataTable dtbl = new DataTable();

            dtbl = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);
            if (dtbl.Rows.Count > 0) {
                this.lngCompanyId = Convert.ToInt64(dtbl.Rows[0]["COMPANY_ID"].ToString());
                this.lngCOAId = COA_Id;
                this.strCOAName = dtbl.Rows[0]["COA_Name"].ToString();
                this.strCOAType = dtbl.Rows[0]["COA_TYPE"].ToString();
                this.strCOADesc = dtbl.Rows[0]["COA_DESC"].ToString();
                this.strCOAGST = dtbl.Rows[0]["COA_GST"].ToString();

                // Snapshot of the loaded values that restore copies back.
                this.strOldCOAName = this.strCOAName;
                this.strOldCOAType = this.strCOAType;
                this.strOldCOADesc = this.strCOADesc;
                this.strOldCOAGST = this.strCOAGST;
            }
        }

        /// <summary>
        /// Looks up by name, type and company and takes the first matching row. newrecord is never
        /// set here, so it keeps its default of false and the object is treated as existing whether
        /// or not a row was found.
        /// </summary>
        public COA(string COAName, string COAType, long CompanyID) {
            AFIdbase mydb = VALDEROLibrary.dataBase();
            string strSQL = "Select * From tblCOA Where COA_Name= '" + sqlText(COAName) + "' AND COA_Type = '" + sqlText(COAType) + "' AND Company_id = " + CompanyID;
            // Type "E" also matches rows of type "C". For example, asking for name X with type E
            // finds an X stored as either E or C.
            if (COAType == "E") {
                strSQL = "Select * From tblCOA Where COA_Name= '" + sqlText(COAName) + "' AND(COA_Type='C' or COA_Type = '" + sqlText(COAType) + "') AND Company_id = " + CompanyID;
            }
            DataTable dtbl = new DataTable();
            dtbl = mydb.VALDERODataTable(strSQL);

            if (dtbl.Rows.Count > 0) {
                this.lngCompanyId = Convert.ToInt64(dtbl.Rows[0]["COMPANY_ID"].ToString());
                this.lngCOAId = Convert.ToInt64(dtbl.Rows[0]["COAid"].ToString());
                this.strCOAName = dtbl.Rows[0]["COA_Name"].ToString();
                this.strCOAType = dtbl.Rows[0]["COA_TYPE"].ToString();
                this.strCOADesc = dtbl.Rows[0]["COA_DESC"].ToString();
                this.strCOAGST = dtbl.Rows[0]["COA_GST"].ToString();
                this.strOldCOAName = this.strCOAName;
                this.strOldCOAType = this.strCOAType;
                this.strOldCOADesc = this.strCOADesc;
                this.strOldCOAGST = this.strCOAGST;
            }
        }

        /// <summary>
        /// Runs the same query as the name/type/company constructor, including the rule that E also
        /// matches C. It returns true when at least one matching row exists.
        /// </summary>
        public static bool isValidCOAName(string COAName, string COAType, long CompanyID) {
            AFIdbase mydb = VALDEROLibrary.dataBase();
            string strSQL = "Select * From tblCOA Where COA_Name= '" + sqlText(COAName) + "' AND COA_Type = '" + sqlText(COAType) + "' AND Company_id = " + CompanyID;

            if (COAType == "E") {
                strSQL = "Select * From tblCOA Where COA_Name= '" + sqlText(COAName) + "' AND(COA_Type='C' or COA_Type = '" + sqlText(COAType) + "') AND Company_id = " + CompanyID;
            }
            DataTable dtbl = new DataTable();
            dtbl = mydb.VALDERODataTable(strSQL);

            if (dtbl.Rows.Count > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// "Y" and "AD" return the rate from GSTCostCentre 1, "T" returns 100, and anything else
        /// returns 0. The cost centre is loaded on every call, even for flags that do not use it.
        /// Spaces are trimmed but case matters, so "y" returns 0, and a null flag throws on Trim.
        /// </summary>
        public static decimal GSTRate(string GSTFlag) {
            GSTCostCentre gst = new GSTCostCentre(1);
            decimal rate = gst.GSTRate;
            switch (GSTFlag.Trim()) {
                case "Y":
                case "AD":
                    return rate;

                case "T":
                    return 100;

                default:
                    return 0;
            }
        }

        /// <summary>
        /// The type is upper-cased and trimmed first, so " e " gets the E/P list. An unknown type
        /// returns a one-element array holding "Error" instead of throwing.
        /// </summary>
        public static string[] COAFlags(string FlagType) {
            switch (FlagType.ToUpper().Trim()) {
                case "R":
                case "I":
                    return new string[] { "Y", "EX", "IN", "N", "AD" };

                case "E":
                case "P":
                    return new string[] { "Y", "IN", "PR", "N", "AD" };

                case "C":
                    return new string[] { "Y", "AD", "PR", "N", "IN" };

                default:
                    return new string[] { "Error" };
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal; for example, it's
        /// becomes it''s. Null passes through unchanged, and concatenating null into the query
        /// produces an empty literal ''.
        /// </summary>
        private static string sqlText(string value) {
            return value == null ? null : value.Replace("'", "''");
        }
        #region Private Variables

        private long lngCompanyId;
        private long lngCOAId;
        private string strCOAName;
        private string strCOAType;
        private string strCOADesc;
        private string strCOAGST;
        /// <summary>
        /// True only for objects made with the parameterless constructor, until createCOA runs.
        /// save uses it to choose between INSERT and UPDATE.
        /// </summary>
        private bool newrecord;

        /// <summary>
        /// Holds the values as loaded from the database. They are not refreshed after save, so
        /// restore returns to the load-time values rather than the last saved ones.
        /// </summary>
        private string strOldCOAName;
        private string strOldCOAType;
        private string strOldCOADesc;
        private string strOldCOAGST;

        #endregion Private Variables

        #region Public Varables

        public long CompanyId { get { return lngCompanyId; } set { lngCompanyId = value; } }
        public long COAId { get { return lngCOAId; } set { lngCOAId = value; } }
        public string COAName { get { return strCOAName; } set { strCOAName = value; } }
        public string COAType { get { return strCOAType; } set { strCOAType = value; } }
        public string COADesc { get { return strCOADesc; } set { strCOADesc = value; } }
        public string COAGST { get { return strCOAGST; } set { strCOAGST = value; } }
        public bool isNew() {
            return newrecord;
        }
        #endregion Public Varables

        #region Methods
        public int isValid() {
            return 0;
        }

        /// <summary>
        /// Matches the name within a company regardless of type, unlike isValidCOAName, which also
        /// filters by type.
        /// </summary>
        public static bool Exists(string COAName, long CompanyId) {
            string strSQL = "SELECT * FROM tblCOA WHERE COA_NAME = '" + sqlText(COAName) + "' AND Company_id = " + CompanyId;
            DataTable dtbl = new DataTable();

            dtbl = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);
            if (dtbl.Rows.Count > 0) {
                return true;
            } else {
                return false;
            }
        }

        /// <summary>
        /// Any tblTransact row that references this id counts as use; whole rows are fetched only
        /// so they can be counted.
        /// </summary>
        public bool isUsed() {
            string strSQL = "Select * from tblTransact Where COA_ID = " + this.lngCOAId;
            DataTable dtbl = new DataTable();

            dtbl = VALDEROLibrary.dataBase().VALDERODataTable(strSQL);
            if (dtbl.Rows.Count > 0) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// On a record that was never loaded, the old values are null, so this sets every string
        /// field to null.
        /// </summary>
        public void restore() {
            this.strCOAName = this.strOldCOAName;
            this.strCOAType = this.strOldCOAType;
            this.strCOADesc = this.strOldCOADesc;
            this.strCOAGST = this.strOldCOAGST;
        }

        /// <summary>
        /// Throws VALDEROException "1024" when transactions reference the account; otherwise it
        /// deletes the row by COAId.
        /// </summary>
        public void delete() {
            if (isUsed()) {
                throw new VALDEROException("1024");
            }
            string strSQL = "DELETE FROM tblCOA WHERE COAId = " + this.lngCOAId;

            VALDEROLibrary.dataBase().executeQuery(strSQL);
        }

        public void save() {
            if (newrecord) {
                createCOA();
            } else {
                updateCOA();
            }
        }

        /// <summary>
        /// Re-reads the company from AFIcontrol at insert time, overriding any CompanyId set
        /// through the property. The name is stored upper-cased. The id returned by insertQuery
        /// becomes COAId and the record switches to existing, so a second save updates instead of
        /// inserting again.
        /// </summary>
        private void createCOA() {
            string strSQL = "";
            AFIdbase mydb = VALDEROLibrary.dataBase();
            AFIcontrol VALDERO = AFIcontrol.Instance;
            this.lngCompanyId = VALDERO.ActiveCompanyId;

            strSQL = "INSERT INTO tblCOA "
                + " ( COMPANY_ID, COA_NAME, COA_TYPE, COA_DESC, COA_GST ) VALUES "
                + "( " + this.lngCompanyId + ", "
                + "'" + sqlText(this.strCOAName.ToUpper()) + "', "
                + "'" + sqlText(this.strCOAType) + "', "
                + "'" + (this.strCOADesc).Replace(@"'", @"''") + "', "
                + "'" + sqlText(this.strCOAGST) + "')";
            this.lngCOAId = mydb.insertQuery(strSQL);
            newrecord = false;
        }

        /// <summary>
        /// Writes the four editable columns by COAId, upper-casing the name as on insert. CompanyId
        /// is never written, so changing that property has no effect on an existing row.
        /// </summary>
        private void updateCOA() {
            string strSQL = "";
            strSQL = "UPDATE tblCOA SET COA_NAME = '" + sqlText(this.strCOAName.ToUpper()) + "', "
                + "COA_TYPE = '" + sqlText(this.strCOAType) + "' ,"
                + "COA_DESC = '" + (this.strCOADesc).Replace(@"'", @"''") + "' ,"
                + "COA_GST = '" + sqlText(this.strCOAGST) + "' WHERE COAId = " + this.lngCOAId;

            VALDEROLibrary.dataBase().executeQuery(strSQL);
        }
        #endregion Methods
    }
}
