/*
 * Shared helpers for picking the database backend, turning dates and transaction ids into the text
 * each backend stores and back again, parsing typed day-first dates, null-tolerant conversions,
 * GST extraction and file backup. Most date helpers branch on AFIcontrol.Instance.dbType.
 * "MSAccess" uses culture-dependent DateTime text, and any other value uses compact yyyyMMdd or
 * yyyyMMddHHmmss strings that are read back with ParseExact, so the writer and the reader must see
 * the same dbType.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using VALDERO.DataObjects;
using System.Globalization;
using VALDERO.Reports;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace VALDERO.General
{
    public class Banks
    {
        
        public string Name { get; set; }

        public long ID { get; set; }

        public Banks() { }


    }


    static class VALDEROLibrary
    {


        public static string TrialDateHashCode = "TRIAL_DATE_HASH_PLACEHOLDER";


        public enum InvoiceStatus { Paid, Unpaid, All };

        /// <summary>
        /// Builds a new database object on every call. Only the exact text "MSAccess" selects
        /// Access; any other value, including null or different casing, selects SQLite.
        /// </summary>
        public static AFIdbase dataBase()
        {
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                return new VALDEROAcessdb();
            }
            else
            {
                return new AFISQLitedb();
            }
 
 
        }

        //This is used to convert a date time to the system Transactionid string
        public static string stringTransactid(DateTime Transactid)
        {
            // Access gets DateTime.ToString(), whose layout follows the current culture. SQLite
            // gets 14 digits in yyyyMMddHHmmss, which dateTransactionId parses back and which sort
            // in time order as text.
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                return Transactid.ToString();
            }
            else
            {
                return Transactid.ToString("yyyyMMddHHmmss");
            }

        }

        // This is used to convert a datetime to the database date String
        public static string stringTransDate(DateTime TransDate)
        {
            // Date-only counterpart of stringTransactid: SQLite gets 8 digits in yyyyMMdd, while
            // the Access text still carries the time part.
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                return TransDate.ToString();
            }
            else
            {
                return TransDate.ToString("yyyyMMdd");
            }

        }

        //This routine is used to convert the database Datetimvalue to a displayDate
        public static string stringDisplayDate(string InDate)
        {
            // Access values are re-parsed with the current culture, and text that fails to parse
            // is returned unchanged rather than throwing.
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                string outDate;
                try
                {
                     DateTime parsedDate = Convert.ToDateTime(InDate);
                     outDate = parsedDate.ToString("dd/MM/yyyy");
                }
                catch
                {
                     outDate = InDate;
                }

                return outDate;
            }
            else
            {
                // There is no catch here, so anything that is not exactly 8 digits in yyyyMMdd,
                // including an empty string, throws FormatException.
                return DateTime.ParseExact(InDate, "yyyyMMdd", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy");
            }

        }

        public static DateTime dateTransactionId(string TransId)
        {
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                return Convert.ToDateTime(TransId);
            }
            else
            {
                // The 14-digit form from stringTransactid is tried first, then culture-dependent
                // parsing; if both fail, the fallback's FormatException reaches the caller.
                // dateTransactionDate below does the same for 8-digit dates.
                try
                {
                    return DateTime.ParseExact(TransId, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
                catch
                {
                    return Convert.ToDateTime(TransId);
                }
            }
        }

        public static DateTime dateTransactionDate(string TransDate)
        {
            if (AFIcontrol.Instance.dbType == "MSAccess")
            {
                return Convert.ToDateTime(TransDate);
            }
            else
            {
                try
                {
                    return DateTime.ParseExact(TransDate, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    return Convert.ToDateTime(TransDate);
                }
            }
        }

        public static int boolValue(bool inValue)
        {
            if (inValue)
            {
                return 1;
            }
            else
            {
                return 0;
            }
             
        }

        /// <summary>
        /// The match is case-sensitive, so null, "paid" or any other unmatched text falls through
        /// to Unpaid.
        /// </summary>
        public static InvoiceStatus ConvertStatus(string inStatus)
        {
            switch (inStatus)
            {
                case "Unpaid":
                    return InvoiceStatus.Unpaid;
                case "Paid":
                    return InvoiceStatus.Paid;
                case "All":
                    return InvoiceStatus.All;
                default:
                    return InvoiceStatus.Unpaid;
            }
        }

        /// <summary>
        /// Returns false only for the exact package name "VALDERO"; any other value, including
        /// null, returns true.
        /// </summary>
        public static bool InvoiceLicenced()
        {
            if (AFIcontrol.Instance.Package == "VALDERO")
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Takes the GST out of a tax-inclusive amount as Amount − Amount / (1 + rate/100), rounded
        /// to 2 places. At rate 10, an amount of 110 gives 110 / 1.1 = 100 and so yields 10.00; at
        /// rate 0 the result is 0.
        /// </summary>
        public static decimal GST(decimal Amount,string GSTFlag)
        {

           decimal GSTRate = COA.GSTRate(GSTFlag);
           decimal GSTAmount = 0;

           // A rate of exactly 100 is special-cased to return the whole amount, unrounded. The
           // formula would give only half of it.
           if (GSTRate == 100)
           {
               return Amount;
           }
           else
           {
               GSTAmount = Amount - (Amount / (1 + (GSTRate / 100)));
               // Math.Round without a mode rounds midpoints to even, so 0.125 becomes 0.12.
               return Math.Round(GSTAmount,2);
           }



        }

        static public string RemoveString(string p, string r)
        {
            StringBuilder sb = new StringBuilder(p);
            sb.Replace(r, string.Empty);
            return sb.ToString();
        }

        public static string ReplaceString(string p, string s, string r)
        {
            StringBuilder sb = new StringBuilder(p);
            sb.Replace(s, r);
            return sb.ToString();
        
        }

        /// <summary>
        /// Parses with the current culture, so whether text such as "1,5" passes depends on machine
        /// settings. The parsed value itself is discarded.
        /// </summary>
        public static bool isNumericDecimal(this string str)
        {
            decimal d;
            return decimal.TryParse(str, out d);
        }

        public static bool isNumericInt(this string str)
        {
            int i;
            return int.TryParse(str, out i);
        }

        public static string StringNullVal(this object inString)
        {
            if (inString == null)
            {
                return "";
            }
            else
            {
                return inString.ToString();
            }
        }

        /// <summary>
        /// Null or empty input gives 0. Any other text must be a whole number, so "1.5" or "abc"
        /// throws FormatException rather than returning 0.
        /// </summary>
        public static int intNullVal(this Object inNUM)
        {
            if (inNUM == null) return 0;
            if (inNUM.ToString() == "") return 0;


            return Convert.ToInt32(inNUM.ToString());
            
        }

        /// <summary>
        /// Same rules as intNullVal, but for decimals parsed with the current culture.
        /// </summary>
        public static decimal decNullVal(this object inNUM)
        {
            if (inNUM == null) 
            {

                return 0;
            }
            else
            {
                if (inNUM.ToString() == "")
                {
                    return 0;
                }
                else
                {
                    return Convert.ToDecimal(inNUM.ToString());
                }
            }

        }

        public static string StringZeroValue(object inObject)
        {
            if (inObject == null) return "0";
            if (inObject.ToString() == "")
            {
                return "0";
            }
            else
            {
                return inObject.ToString();
            }
        }

        /// <summary>
        /// Exact match against these day-first patterns only. InvariantCulture means the MMM and
        /// MMMM forms need English month names, and DateTimeStyles.None rejects surrounding
        /// whitespace.
        /// </summary>
        public static bool ValidDate(string inDate)
        {
            var formats = new string[] { "d/MM/yyyy", "d/MM/yy", "d/M/yy", "d/M/yyyy", "dd/MM/yy", "dd/MM/yyyy", "dd-MMM-yy", "dd-MMMM-yyyy", "dd-MM-yy", "dd-MM-yyyy", "d-MM-yy", "d-MM-yyyy", "d-M-yy", "dd-M-yyyy" };

            DateTime parsedDate;

            if (DateTime.TryParseExact(inDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
            {
                return true;
            }
            else
            {
                return false;
            }
            
        }

        /// <summary>
        /// Normalises any accepted form to dd/MM/yyyy with a four-digit year. On failure it returns
        /// the text "InvalidDate", which callers must test for.
        /// </summary>
        public static string ConvertDate(string inDate)
        {
            var formats = new string[] { "d/MM/yyyy", "d/MM/yy", "d/M/yy", "d/M/yyyy", "dd/MM/yy", "dd/MM/yyyy", "dd-MMM-yy", "dd-MMMM-yyyy", "dd-MM-yy", "dd-MM-yyyy", "d-MM-yy", "d-MM-yyyy", "d-M-yy", "dd-M-yyyy" };
            
            DateTime parsedDate;

            if (DateTime.TryParseExact(inDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
            {
                return parsedDate.ToString("dd/MM/yyyy");
            }
            else
            {
                return "InvalidDate";
            }


        }

        /// <summary>
        /// The four dash patterns with a one-digit day or month field (d-MM, d-M, dd-M) are absent
        /// from this list. Such input, like any other unparseable text, yields today's date instead
        /// of an error.
        /// </summary>
        public static DateTime getDate(string inDate)
        {
                var formats = new string[] { "d/MM/yyyy", "d/MM/yy", "d/M/yy", "d/M/yyyy", "dd/MM/yy", "dd/MM/yyyy", "dd-MMM-yy", "dd-MMMM-yyyy", "dd-MM-yy", "dd-MM-yyyy" };
        
                DateTime parsedDate;
        
                if (DateTime.TryParseExact(inDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                {
                    return parsedDate;
                }
                else
                {
                    return DateTime.Today;
                }

        }

        public static decimal NetAmount(decimal GrossAmount)
        {
            return GrossAmount;
        }

        /// <summary>
        /// Empty text gives 0. Otherwise the value is parsed as a double and truncated toward zero,
        /// so "12.9" gives 12 and "-3.7" gives -3.
        /// </summary>
        public static long toLong(this string Value)
        {
                  
            if (Value == "")
            {
                return 0;
            }
            return (long)(Convert.ToDouble(Value));
        }

        /// <summary>
        /// Copies the database file from the startup folder into its backup subfolder and reports
        /// the result in a message box.
        /// </summary>
        public static void backupDatabase()
        {
            string backupExtension = "accdb";
            string backupPath = System.Windows.Forms.Application.StartupPath;
            string backupFileName = "VALDERO." + backupExtension;

            string sourcePath = Path.Combine(backupPath, backupFileName);

            // Falls back to VALDERO.db when VALDERO.accdb is missing, without checking that the
            // .db file exists. A missing file shows up as the copy failure below.
            if (!File.Exists(sourcePath))
            {
                backupExtension = "db";
                backupFileName = "VALDERO." + backupExtension;
                sourcePath = Path.Combine(backupPath, backupFileName);
            }

            // Names are timestamped to the second and File.Copy overwrites, so two backups made in
            // the same second leave only the later one. A missing backup folder also makes the
            // copy fail.
            backupFileName = "VALDERO_" + (DateTime.Now).ToString("yyyy-MM-dd HHmmss") + "." + backupExtension;
            string targetPath = backupPath + "\\backup\\" + backupFileName;

            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;

            try
            {
                File.Copy(sourcePath, targetPath, true);
                MessageBox.Show("Successful Backup  \n" + "Backup File Name :-" + "\n" + targetPath);
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Backup Failed " + '\n' + ex.Message);
                System.Windows.Forms.Cursor.Current = Cursors.Default;

            }


        }



        /// <summary>
        /// Turns a d/M/yyyy or d/M/yy date into a SQL literal that includes its delimiters:
        /// #yyyy/MM/dd# for Access and 'yyyyMMdd' otherwise, matching the form stringTransDate
        /// stores. Unparseable input silently becomes today's date.
        /// </summary>
        internal static string AccessDate(string inDate)
        {
            string outDate;

            AFIdbase db = dataBase();
            string dbType = db.dbaseType();

            var formats = new string[] { "d/M/yyyy", "d/M/yy" };

            DateTime parsedDate;

            if (DateTime.TryParseExact(inDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
            {
                if (dbType == "MSAccess")
                {
                    outDate = "#" + parsedDate.ToString("yyyy/MM/dd") + "#";
                }
                else
                {
                    outDate = "'" + parsedDate.ToString("yyyyMMdd") + "'";
                }

                return outDate;
            }

            if (dbType == "MSAccess")
            {
                return "#" + DateTime.Today.ToString("yyyy/MM/dd") + "#";
            }
            else
            {
                return "'" + DateTime.Today.ToString("yyyyMMdd") + "'";
            }
        }

        /// <summary>
        /// True only when source equals a whole '#'-separated entry, so "B" is found in "A#B#C" but
        /// "AB" is not. A null Target becomes "", whose single empty entry matches an empty source.
        /// </summary>
        internal static bool containsString(string source, string Target)
        {
            Target = StringNullVal(Target);

            foreach (string entry in Target.Split('#').ToList())
            {
                if (entry == source) return true;

            }

            return false;
        }
    }
}
