/*
 * Gives every test a database of its own, built in a new temporary folder by running the
 * VALDERO.sql schema script. It also resets the shared AFIcontrol session so that no company or
 * account carries over. Tests run one at a time because that session and the DataDirectory setting
 * are shared by the whole process.
 */
using System;
using System.Data.SQLite;
using System.IO;
using VALDERO;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace VALDERO.Tests
{
    /// <summary>
    /// Each test gets a new VALDERO.db made from the shipped schema, and a session with no company.
    /// </summary>
    public abstract class DatabaseTest
    {
        protected readonly string DataDirectory;

        protected DatabaseTest()
        {
            DataDirectory = Path.Combine(Path.GetTempPath(), "valdero-test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(DataDirectory);
            // Points the AppDomain's DataDirectory at this test's folder before the database file
            // is created in it.
            AppDomain.CurrentDomain.SetData("DataDirectory", DataDirectory);
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VALDERO.sql"));
            using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(DataDirectory, "VALDERO.db")))
            {
                connection.Open();
                using (var command = new SQLiteCommand(schema, connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            AFIcontrol control = AFIcontrol.Instance;
            control.dbType = "SQLite";
            control.Package = null;
            control.ActiveCompanyId = control.DefaultCompanyId = control.ActiveAccountId = control.DefaultAccountId = 0;
            control.ActiveCompany = control.DefaultCompany = control.ActiveAccount = control.DefaultAccount = null;
        }
    }
}
