/*
 * Checks VALDEROLibrary's static helpers against the database test fixture. The helpers take GST
 * out of GST-inclusive amounts by flag, turn dates into year-first strings for storage and
 * day-first strings for display, and parse typed dates.
 */
using System;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    public class LibraryTests : DatabaseTest
    {
        [Fact]
        public void GstIsTakenOutOfTheInclusiveAmountAtTheShippedRate()
        {
            // The 110 is GST-inclusive, so it holds 110/11 = 10 of GST. With "AD", 100/11 rounds
            // to 9.09. "T" returns the whole amount and "N" returns none.
            Assert.Equal(10.00m, VALDEROLibrary.GST(110m, "Y"));
            Assert.Equal(9.09m, VALDEROLibrary.GST(100m, "AD"));
            Assert.Equal(55m, VALDEROLibrary.GST(55m, "T"));
            Assert.Equal(0m, VALDEROLibrary.GST(110m, "N"));
        }

        [Fact]
        public void SqliteDatesAreStoredYearFirstAndShownDayFirst()
        {
            var date = new DateTime(2024, 3, 5, 14, 7, 9);
            Assert.Equal("20240305140709", VALDEROLibrary.stringTransactid(date));
            Assert.Equal("20240305", VALDEROLibrary.stringTransDate(date));
            Assert.Equal("05/03/2024", VALDEROLibrary.stringDisplayDate("20240305"));
            Assert.Equal(date, VALDEROLibrary.dateTransactionId("20240305140709"));
            Assert.Equal("'20240305'", VALDEROLibrary.AccessDate("5/3/2024"));
        }

        [Fact]
        public void EnteredDatesAreReadDayFirstOrRefused()
        {
            // A two-digit year is read as 2024 and a year-first date is refused. An unreadable
            // date falls back to today.
            Assert.Equal("05/03/2024", VALDEROLibrary.ConvertDate("5-3-24"));
            Assert.Equal("InvalidDate", VALDEROLibrary.ConvertDate("2024-03-05"));
            Assert.False(VALDEROLibrary.ValidDate("31/02/2024"));
            Assert.Equal(DateTime.Today, VALDEROLibrary.getDate("not a date"));
        }
    }
}
