/*
 * Implements AFIdbase over the Access file VALDERO.accdb through the ACE OLE DB provider,
 * mirroring the SQLite class method for method. Every call opens its own connection, the raw-SQL
 * methods run their text as given, and the params overloads bind values positionally through
 * Command. The Access-specific parts are the CDATE date wrapper and reading the new key with
 * SELECT @@IDENTITY. Column existence is checked by reading the schema that a full SELECT returns.
 */
namespace VALDERO.DataObjects
{
    using System;
    using System.Data;
    using System.Data.OleDb;

    internal class VALDEROAcessdb : AFIdbase
    {
        private string ConnStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=|DataDirectory|\\VALDERO.accdb;";
        private OleDbConnection MyConn;
        public VALDEROAcessdb()
        {
            MyConn = new OleDbConnection(ConnStr);

        }
        /// <summary>
        /// Wraps the text so Access converts it to a date: an input x becomes CDATE('x'). Quotes
        /// inside the input are not escaped.
        /// </summary>
        public override  string  SQLDate(string inDate)
        {
            return "CDATE('" + inDate + "')";
        }

        public override string dbaseType()
        {
            return "MSAccess";
        }
        /// <summary>
        /// The finally block runs after every call, success or failure. It closes and disposes the
        /// MyConn field from the constructor, not the connection that ran the query.
        /// </summary>
        public override void executeQuery(string SQL)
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

        public override void AFIclose()
        {
            MyConn.Close();
        }

        public override DataTable VALDERODataTable(string SQL)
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

        /// <summary>
        /// Fill opens the closed connection itself for the duration of the query, as in the SQLite
        /// version.
        /// </summary>
        public override DataTable VALDERODataTable(string SQL, params object[] values)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnStr))
            using (OleDbDataAdapter adaptor = new OleDbDataAdapter(Command(SQL, connection, values)))
            {
                DataTable dtbl = new DataTable();
                adaptor.Fill(dtbl);
                return dtbl;
            }
        }

        public override void executeQuery(string SQL, params object[] values)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnStr))
            {
                connection.Open();
                Command(SQL, connection, values).ExecuteNonQuery();
            }
        }

        public override long insertQuery(string SQL, params object[] values)
        {
            using (OleDbConnection connection = new OleDbConnection(ConnStr))
            {
                connection.Open();
                Command(SQL, connection, values).ExecuteNonQuery();
                return Convert.ToInt64(new OleDbCommand("SELECT @@IDENTITY", connection).ExecuteScalar());
            }
        }

        /// <summary>
        /// With positional ? markers OLE DB ignores parameter names, so every value is added under
        /// "?" and only the order matters. AddWithValue infers each parameter's type from the
        /// value's .NET type.
        /// </summary>
        private static OleDbCommand Command(string SQL, OleDbConnection connection, object[] values)
        {
            OleDbCommand command = new OleDbCommand(SQL, connection);
            foreach (object value in values)
            {
                command.Parameters.AddWithValue("?", value);
            }
            return command;
        }

        public override DataSet VALDERODataSet(string SQL)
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
                if(MyConn !=null)
                {
                    MyConn.Close();
                    MyConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs SELECT * on the whole table, loading every row as well as the schema, then looks
        /// for the name among the filled table's columns. A table that does not exist makes Fill
        /// throw instead of returning false.
        /// </summary>
        public override Boolean VALDEROColumnExists(string tableName, string columnName)
        {
            
            using (OleDbConnection connection = new OleDbConnection(ConnStr))
            {
                connection.Open();

                using (OleDbDataAdapter adaptor = new OleDbDataAdapter("Select * FROM " + tableName, connection))
                {
                    DataTable dtbl = new DataTable();
                    adaptor.Fill(dtbl);
                    if(dtbl.Columns.Contains(columnName))
                    {
                        connection.Close();
                        return true;
                    }

                }
                connection.Close();
            }


                return false;
        }

    }
}
