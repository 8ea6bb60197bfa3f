using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;

namespace VALDERO.DataObjects
{
    /// <summary>
    /// This is the engine-neutral data access contract. dbaseType must return "MSAccess" for
    /// Access, because AccessDate compares against that exact text.
    /// </summary>
    abstract class AFIdbase
    {

        public abstract void executeQuery(string SQL);

        public abstract string dbaseType();

        public abstract void AFIclose();

        public abstract string SQLDate(string inDate);

        public abstract DataTable VALDERODataTable(string SQL);

        /// <summary>
        /// Runs SQL whose values stand as ? placeholders, filled from values in order.
        /// </summary>
        public abstract DataTable VALDERODataTable(string SQL, params object[] values);

        public abstract void executeQuery(string SQL, params object[] values);

        /// <summary>
        /// Runs an INSERT and returns the id that the database gave its row, read on the same connection.
        /// </summary>
        public abstract long insertQuery(string SQL, params object[] values);

        public abstract DataSet VALDERODataSet(string SQL);

        public abstract bool VALDEROColumnExists(string tableName, string columnName);

        
    }

}
