/*
 * Runs SQL against the Access file VALDERO.accdb in the data directory over OLE DB. Each query
 * method opens its own connection from the connection string and lets the using block close it.
 * The MyConn field created by the constructor is never used to run a query; it is only closed and
 * disposed in the finally blocks and by AFIclose. Unlike the two AFIdbase classes, this class has
 * no base class and no parameterized overloads.
 */
namespace VALDERO.DataObjects
{
    using System;
    using System.Data;
    using System.Data.OleDb;

    public class AFIdb
    {
        /// <summary>
        /// |DataDirectory| is replaced at run time by ADO.NET with the application domain's
        /// DataDirectory setting.
        /// </summary>
        private string ConnStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=|DataDirectory|\\VALDERO.accdb;";
        private OleDbConnection MyConn;

        public AFIdb()
        {
            
            MyConn = new OleDbConnection(ConnStr);

        }

        public void executeQuery(string SQL)
        {

            try
            {
                using (OleDbConnection connection = new OleDbConnection(ConnStr))
                {
                    connection.Open();
                    OleDbCommand command = new OleDbCommand(SQL, connection);
                    command.ExecuteNonQuery();
                }

            }
            catch (Exception er)
            {
                throw er;
            }
            finally
            {
                if (MyConn != null)
                {
                    MyConn.Close();
                    MyConn.Dispose();
                }
            }
        }

        public void AFIclose()
        {
            MyConn.Close();
        }

        /// <summary>
        /// Fill loads every row into a new table, so the result stays usable after the connection
        /// has closed.
        /// </summary>
        public DataTable VALDERODataTable(string SQL)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(ConnStr))
                {
                    connection.Open();
                    using (OleDbDataAdapter adaptor = new OleDbDataAdapter(SQL, connection))
                    {
                        DataTable dtbl = new DataTable();
                        adaptor.Fill(dtbl);
                        return dtbl;
                    }
                }
            }
            finally
            {
                if (MyConn != null)
                {
                    MyConn.Close();
                    MyConn.Dispose();
                }
            }
        }

        public DataSet VALDERODataSet(string SQL)
        {
            try
            {
                using (OleDbConnection connection = new OleDbConnection(ConnStr))
                {
                    connection.Open();
                    using (OleDbDataAdapter adaptor = new OleDbDataAdapter(SQL, connection))
                    {
                        DataSet dset = new DataSet();
                        adaptor.Fill(dset);
                        return dset;
                    }
                }
            }
            finally
            {
                if (MyConn != null)
                {
                    MyConn.Close();
                    MyConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns an open reader that owns its connection; because of
        /// CommandBehavior.CloseConnection, closing the reader closes the connection. When the
        /// query yields no rows, the reader is closed and null is returned, so callers must test
        /// for null. If execution throws, the connection is closed before rethrowing.
        /// </summary>
        public OleDbDataReader VALDERODataReader(string SQL)
        {
            OleDbConnection connection = new OleDbConnection(ConnStr);
            OleDbCommand command = new OleDbCommand(SQL, connection);
            connection.Open();
            OleDbDataReader reader;
            try
            {
                reader = command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                connection.Close();
                throw;
            }
            if (reader.HasRows)
            {
                return reader;
            }

            reader.Close();
            return null;
        }

    }
}
