/*
 * Implements AFIdbase over the SQLite file VALDERO.db in the data directory. Each method opens a
 * new connection and disposes it on return, so no connection is held between calls. The plain
 * methods run raw SQL text. The overloads that take params values go through Command, which binds
 * the values in order as positional parameters. insertQuery returns the connection's last inserted
 * row id.
 */
using System.Data.Common;

namespace VALDERO.DataObjects
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.Windows.Forms;



    internal class AFISQLitedb : AFIdbase
    {
        private String ConnStr = @"Data Source=|DataDirectory|/VALDERO.db;Version=3;New=False;Compress=True;datetimeformat=CurrentCulture";
        private SQLiteConnection MyConn;
        /// <summary>
        /// Any exception while constructing MyConn is shown in a message box and swallowed, leaving
        /// MyConn null.
        /// </summary>
        public AFISQLitedb()
        {
            try
            {
                MyConn = new SQLiteConnection(ConnStr);

            }
            catch (Exception er)
            {

                MessageBox.Show(er.Message);
            }
        }

        public override string dbaseType()
        {
            return "SQLite";
        }

        /// <summary>
        /// The value is only quoted, with no conversion function: an input x becomes 'x', whereas
        /// the Access version wraps it in CDATE. Quotes inside the input are not escaped.
        /// </summary>
        public override string SQLDate(string inDate)
        {
            return "'" + inDate + "'";

        }

        public override void executeQuery(string SQL)
        {

            try
            {
                using (var connection = new SQLiteConnection(ConnStr))
                {
                    connection.Open();
                    SQLiteCommand command = new SQLiteCommand(SQL, connection);
                    command.ExecuteNonQuery();
                }
                 
            }
            catch(Exception er)
            {
                throw er;
            }
        }

        public override void AFIclose()
        {
            MyConn.Close();
        }

        public override DataTable VALDERODataTable(string SQL)
        {
            using (var connection = new SQLiteConnection(ConnStr))
            {
                connection.Open();
                using (SQLiteDataAdapter adaptor = new SQLiteDataAdapter(SQL, connection))
                {
                    DataTable dtbl = new DataTable();
                    adaptor.Fill(dtbl);
                    return dtbl;
                }
            }
        }

        /// <summary>
        /// The connection is not opened here; the adapter's Fill opens the closed connection itself
        /// and closes it again afterwards.
        /// </summary>
        public override DataTable VALDERODataTable(string SQL, params object[] values)
        {
            using (var connection = new SQLiteConnection(ConnStr))
            using (var command = Command(SQL, connection, values))
            using (SQLiteDataAdapter adaptor = new SQLiteDataAdapter(command))
            {
                DataTable dtbl = new DataTable();
                adaptor.Fill(dtbl);
                return dtbl;
            }
        }

        public override void executeQuery(string SQL, params object[] values)
        {
            using (var connection = new SQLiteConnection(ConnStr))
            using (var command = Command(SQL, connection, values))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// LastInsertRowId is read on the same connection right after the statement, so it reflects
        /// this INSERT. A connection that has inserted nothing reports 0.
        /// </summary>
        public override long insertQuery(string SQL, params object[] values)
        {
            using (var connection = new SQLiteConnection(ConnStr))
            using (var command = Command(SQL, connection, values))
            {
                connection.Open();
                command.ExecuteNonQuery();
                return connection.LastInsertRowId;
            }
        }

        /// <summary>
        /// Each value becomes an unnamed parameter in array order, so the SQL must use ?
        /// placeholders in the same order. Calling with no values adds none, and the SQL runs as
        /// plain text.
        /// </summary>
        private static SQLiteCommand Command(string SQL, SQLiteConnection connection, object[] values)
        {
            var command = new SQLiteCommand(SQL, connection);
            foreach (object value in values)
            {
                command.Parameters.Add(new SQLiteParameter { Value = value });
            }
            return command;
        }

        public override DataSet VALDERODataSet(string SQL)
        {
            using (var connection = new SQLiteConnection(ConnStr))
            {
                connection.Open();
                using (SQLiteDataAdapter adaptor = new SQLiteDataAdapter(SQL, connection))
                {
                    DataSet dset = new DataSet();
                    adaptor.Fill(dset);
                    return dset;
                }
            }
        }

        public override Boolean VALDEROColumnExists(string tableName, string columnName)
        {
            using (var connection = new SQLiteConnection(ConnStr))
            {
                connection.Open();
                using (SQLiteCommand command = connection.CreateCommand())
                {
                    command.CommandText = string.Format("PRAGMA table_info({0})", tableName);
                    using (var reader = command.ExecuteReader())
                    {
                        var nameIndex = reader.GetOrdinal("Name");
                        while (reader.Read())
                        {

                            var currentColumn = reader.GetString(nameIndex);
                            if (currentColumn.Equals(columnName))
                            {
                                connection.Close();
                                return true;
                            }
                        }

                    }
                }

                connection.Close();
            }


            return false;
        }

    }
}
