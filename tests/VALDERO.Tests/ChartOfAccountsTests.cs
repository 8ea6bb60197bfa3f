/*
 * Exercises the chart of accounts helpers on frmCOA against a fresh database. The constructor
 * saves one company and makes it active, so every entry added belongs to it. Entries are added
 * through Add, which calls frmCOA.SaveCOA, and then read back by id, by name or by raw SQL to see
 * what reached tblCOA. A null return from a save or delete means success, and each refusal is
 * checked by the numbered prefix of the message returned. Two tests reach private members of the
 * form by reflection to follow its New action.
 */
using System;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Threading;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    /// <summary>
    /// frmCOA: the maintenance of the active company's chart of accounts, and the picker the
    /// cashbook, dissection, bank statement import, receipts and invoice payment screens open.
    /// </summary>
    public class ChartOfAccountsTests : DatabaseTest
    {
        /// <summary>
        /// Id of the company the constructor makes active; LoadCOAs, isValidCOAName and Exists are
        /// queried with it, and companyId + 1 serves as a company with no entries.
        /// </summary>
        private readonly long companyId;

        public ChartOfAccountsTests()
        {
            // Pins the thread culture before anything is saved, so results do not depend on the
            // machine running the tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-AU");
            var company = new Company { CompanyName = "Chart Pty Ltd" };
            company.Save();
            // Only the active company is set; EntryKeepsItsCompanyAndItsOwnRow reads companyId
            // back from an entry that was never given one, so this is where new entries get their
            // company.
            company.setasActive();
            companyId = company.CompanyId;
        }

        /// <summary>
        /// Fails the test at once if SaveCOA returns a message, so callers can rely on the returned
        /// COA holding the stored row's id.
        /// </summary>
        private static COA Add(string name, string type, string description, string gst)
        {
            var coa = new COA();
            Assert.Null(frmCOA.SaveCOA(coa, name, type, description, gst));
            return coa;
        }

        [Fact]
        public void AddsChangesAndDeletesAnEntry()
        {
            COA sales = Add("sales", "I", "Sales", "Y");
            var reread = new COA(sales.COAId);
            // The name was typed in lower case and is stored upper-cased.
            Assert.Equal("SALES", reread.COAName);
            Assert.Equal("I", reread.COAType);
            Assert.Equal("Y", reread.COAGST);
            Assert.True(COA.isValidCOAName("SALES", "I", companyId));

            // Saving through the re-read object changes the same row rather than adding one, since
            // the id read below is still sales.COAId.
            Assert.Null(frmCOA.SaveCOA(reread, "SALES2", "I", "Sales of goods", "EX"));
            var changed = new COA(sales.COAId);
            Assert.Equal("SALES2", changed.COAName);
            Assert.Equal("Sales of goods", changed.COADesc);
            Assert.Equal("EX", changed.COAGST);

            // Exists looks the entry up by name and company, not by id.
            Assert.Null(frmCOA.DeleteCOA(changed));
            Assert.False(COA.Exists("SALES2", companyId));
        }

        [Fact]
        public void RefusesADuplicateWith1038()
        {
            Add("RENT", "E", "Rent", "Y");
            var duplicate = new COA();
            Assert.StartsWith("1038:", frmCOA.SaveCOA(duplicate, "rent", "I", "Rent received", "Y"));

            COA other = Add("POWER", "E", "Electricity", "Y");
            var renamed = new COA(other.COAId);
            // Renaming an existing entry to a name already taken is refused in the same way as
            // adding one.
            Assert.StartsWith("1038:", frmCOA.SaveCOA(renamed, "RENT", "E", "Electricity", "Y"));
            // The refused change leaves the entry as it was.
            Assert.Equal("POWER", new COA(other.COAId).COAName);
            // A raw count shows that neither refused save stored a second RENT row.
            Assert.Equal(1, VALDEROLibrary.dataBase().VALDERODataTable("SELECT * FROM tblCOA WHERE COA_NAME = 'RENT'").Rows.Count);
        }

        [Fact]
        public void RefusesToDeleteAnEntryInUseWith1024()
        {
            COA wages = Add("WAGES", "E", "Wages", "N");
            // Only the named columns are given, so every other column in the row gets its default
            // or null.
            VALDEROLibrary.dataBase().executeQuery(
                "INSERT INTO tblTransact (TRANS_ID, COMPANY_ID, ACCOUNT_ID, COA_ID, COA_TYPE) VALUES (?, ?, ?, ?, ?)",
                "20240101120000", companyId, 1, wages.COAId, "E");

            // The refusal for an entry in use starts with 1024, and the entry is still there
            // afterwards.
            Assert.StartsWith("1024:", frmCOA.DeleteCOA(new COA(wages.COAId)));
            Assert.True(COA.Exists("WAGES", companyId));
        }

        [Fact]
        public void RefusesAnEntryWithoutNameOrDescription()
        {
            // Either a blank name or a blank description makes SaveCOA return a message; only
            // non-null is checked, not the number.
            Assert.NotNull(frmCOA.SaveCOA(new COA(), "", "I", "Sales", "Y"));
            Assert.NotNull(frmCOA.SaveCOA(new COA(), "SALES", "I", "", "Y"));
            Assert.False(COA.Exists("SALES", companyId));
        }

        [Fact]
        public void PickerListsReceiptOrPaymentEntriesAndStartsAtTheText()
        {
            Add("SALES", "I", "Sales", "Y");
            Add("INTEREST", "I", "Interest received", "IN");
            Add("RENT", "E", "Rent", "Y");
            Add("TRUCK", "C", "Motor vehicle", "Y");

            DataTable receipts = frmCOA.LoadCOAs(companyId, "I");
            Assert.Equal(new[] { "INTEREST", "SALES" }, Names(receipts));
            Assert.Equal(Names(receipts), Names(frmCOA.LoadCOAs(companyId, "JNR")));
            Assert.Equal(Names(receipts), Names(frmCOA.LoadCOAs(companyId, "R")));
            // The payment side takes E and C together: TRUCK is a C entry, and the list is RENT
            // then TRUCK.
            Assert.Equal(new[] { "RENT", "TRUCK" }, Names(frmCOA.LoadCOAs(companyId, "E")));
            // An empty type applies no filter and returns all four entries.
            Assert.Equal(4, frmCOA.LoadCOAs(companyId, "").Rows.Count);

            DataTable payments = frmCOA.LoadCOAs(companyId, "E");
            // frmRecon passes the typed name, frmDissection the description.
            Assert.Equal(1, frmCOA.FindStart(payments, "TR"));
            // The description also matches, ignoring case: "motor" finds "Motor vehicle", which is
            // row 1 in the name-sorted list.
            Assert.Equal(1, frmCOA.FindStart(payments, "motor"));
            // An empty text lands on the first row.
            Assert.Equal(0, frmCOA.FindStart(payments, ""));
            // A company with no entries gives an empty table, and FindStart returns -1 for it.
            Assert.Equal(-1, frmCOA.FindStart(frmCOA.LoadCOAs(companyId + 1, "E"), "X"));
        }

        [Fact]
        public void PickerHandsTheChoiceBackThroughAFIcontrol()
        {
            COA sales = Add("SALES", "I", "Sales", "Y");
            AFIcontrol control = AFIcontrol.Instance;
            // Preset to true so that the assertion below shows the picker's constructor clearing
            // it.
            control.COASelected = true;

            using (var picker = new frmCOA("I", "SA"))
            {
                // A new picker starts with no choice, so closing it without one leaves none.
                Assert.False(control.COASelected);
            }

            // Choose is static and writes the picked entry's id, name, description and GST flag
            // into the shared AFIcontrol instance.
            frmCOA.Choose(sales.COAId, sales.COAName, sales.COADesc, sales.COAGST);
            Assert.True(control.COASelected);
            Assert.Equal(sales.COAId, control.SelectedCOAId);
            Assert.Equal("SALES", control.SelectedCOA);
            Assert.Equal("Sales", control.SelectedCOADesc);
            Assert.Equal("Y", control.SelectedCOAFlag);
        }

        [Fact]
        public void MaintenanceFormOpensOnTheChart()
        {
            Add("SALES", "I", "Sales", "Y");
            using (var form = new frmCOA())
            {
                Assert.Equal("frmCOA", form.Name);
            }
        }

        [Fact]
        public void NewOnTheMaintenanceFormAddsRatherThanChangesTheShownEntry()
        {
            COA sales = Add("SALES", "I", "Sales", "Y");
            using (var form = new frmCOA())
            {
                BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
                // myCOA and NewEntry are private and are reached by reflection, so renaming either
                // one breaks this test at run time rather than at compile time.
                Assert.False(((COA)typeof(frmCOA).GetField("myCOA", flags).GetValue(form)).isNew());
                // NewEntry puts a fresh COA in place of the loaded one instead of clearing it, so
                // a later save would add a row.
                typeof(frmCOA).GetMethod("NewEntry", flags).Invoke(form, null);
                Assert.True(((COA)typeof(frmCOA).GetField("myCOA", flags).GetValue(form)).isNew());
            }
            Assert.Equal("SALES", new COA(sales.COAId).COAName);
        }

        /// <summary>
        /// An entry loaded by its id, or by name, type and company, carries its company. A new
        /// entry takes its own row's id although another user's row is stored just after it, and
        /// saving it again changes that row rather than adding another.
        /// </summary>
        [Fact]
        public void EntryKeepsItsCompanyAndItsOwnRow()
        {
            COA sales = Add("SALES", "I", "Sales", "Y");
            Assert.Equal(companyId, new COA(sales.COAId).CompanyId);
            Assert.Equal(companyId, new COA("SALES", "I", companyId).CompanyId);

            // The trigger inserts a company 99 row right after every other insert, so the latest
            // row id is no longer this entry's; its WHEN clause stops it firing on its own insert.
            VALDEROLibrary.dataBase().executeQuery(
                "CREATE TRIGGER OtherUser AFTER INSERT ON tblCOA WHEN NEW.COMPANY_ID <> 99 BEGIN " +
                "INSERT INTO tblCOA (COMPANY_ID, COA_NAME, COA_TYPE, COA_DESC, COA_GST) VALUES (99, 'OTHER', 'E', 'Other', 'Y'); END");
            // This uses COA's own save rather than SaveCOA, and no company is set on the object.
            var rent = new COA { COAName = "RENT", COAType = "E", COADesc = "Rent", COAGST = "Y" };
            rent.save();
            // Reading by the id that save assigned must find RENT, not the trigger's OTHER row.
            Assert.Equal("RENT", new COA(rent.COAId).COAName);

            rent.COADesc = "Office rent";
            // The second save must update the row by that id, so the count below stays at one RENT
            // row.
            rent.save();
            Assert.Equal(1, VALDEROLibrary.dataBase().VALDERODataTable("SELECT * FROM tblCOA WHERE COA_NAME = 'RENT'").Rows.Count);
            Assert.Equal("Office rent", new COA(rent.COAId).COADesc);
            Assert.Equal("Other", new COA("OTHER", "E", 99).COADesc);
        }

        /// <summary>
        /// Collects COA_NAME from each row in table order, so comparing the results checks order as
        /// well as content.
        /// </summary>
        private static string[] Names(DataTable table)
        {
            var names = new string[table.Rows.Count];
            for (int i = 0; i < names.Length; i++)
            {
                names[i] = table.Rows[i]["COA_NAME"].ToString();
            }
            return names;
        }
    }
}
