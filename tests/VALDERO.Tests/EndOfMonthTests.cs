/*
 * Exercises the cashbook's month-end form. Each test posts transactions or shifts the account's
 * period, then builds frmEOM and checks the dates it proposes. It then runs the non-public
 * processEOM through Call and reloads the account to check the rolled-over balances. A return of 0
 * from processEOM is the success case. Each refused case expects its own code and leaves the
 * stored month untouched.
 */
using System;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using Xunit;

namespace VALDERO.Tests
{
    public class EndOfMonthTests : CashbookTest
    {
        /// <summary>
        /// Saves one transaction dated 10 July 2023, inside the account's current month. "JNR" puts
        /// the amount in RecAmt and "JNP" puts it in PayAmt, with the other side staying 0.
        /// </summary>
        private void Post(string type, decimal amount)
        {
            new Transact
            {
                TransDate = new DateTime(2023, 7, 10), TransType = type, COAId = Sales.COAId, PayerPayee = "X", RefNo = "",
                RecAmt = type == "JNR" ? amount : 0, PayAmt = type == "JNP" ? amount : 0, BankedAmount = amount,
                GSTFlag = "N", ParentEntry = "P",
            }.save();
        }

        [Fact]
        public void MonthEndOpensNextMonthWithClosingBalance()
        {
            Post("JNR", 200);
            Post("JNP", 50);

            var form = new frmEOM();
            // frmEOM proposes the month after the stored one, 1 to 31 August 2023, as dd/MM/yyyy
            // text.
            Assert.Equal("01/08/2023", Field<TextBox>(form, "txtNewMonthStart").Text);
            Assert.Equal("31/08/2023", Field<TextBox>(form, "txtNewMonthEnd").Text);
            Assert.Equal(0, Call(form, "processEOM"));

            Account account = Reload();
            Assert.Equal(new DateTime(2023, 8, 1), account.MonthStartDate);
            Assert.Equal(new DateTime(2023, 8, 31), account.MonthEndDate);
            // The year opening of 1000, asserted below, plus 200 received less 50 paid gives 1150
            // to carry into August. The month totals restart at 0 while the year totals keep
            // running.
            Assert.Equal(1150, account.MonthOpeningBalance);
            Assert.Equal(0, account.TotalReceivedMTD);
            Assert.Equal(0, account.TotalPaidMTD);
            Assert.Equal(new DateTime(2023, 7, 1), account.YearStartDate);
            Assert.Equal(1000, account.YearOpeningBalance);
            Assert.Equal(200, account.TotalReceivedYTD);
            Assert.Equal(1150, account.CurrBalanceYTD);
        }

        [Fact]
        public void LastMonthOfYearOpensNextYear()
        {
            Post("JNR", 200);
            Account account = Reload();
            // Moving the stored month to June 2024 makes the proposed new year run from 1 July
            // 2024 to 30 June 2025.
            account.MonthStartDate = new DateTime(2024, 6, 1);
            account.MonthEndDate = new DateTime(2024, 6, 30);
            account.Save();

            var form = new frmEOM();
            Assert.Equal("01/07/2024", Field<TextBox>(form, "txtNewYearStart").Text);
            Assert.Equal("30/06/2025", Field<TextBox>(form, "txtNewYearEnd").Text);
            Assert.Equal(0, Call(form, "processEOM"));

            account = Reload();
            Assert.Equal(new DateTime(2024, 7, 31), account.MonthEndDate);
            Assert.Equal(new DateTime(2025, 6, 30), account.YearEndDate);
            // The opening of 1000 plus 200 received becomes both the new year's and the new
            // month's opening balance, and year-to-date receipts restart at 0.
            Assert.Equal(1200, account.YearOpeningBalance);
            Assert.Equal(0, account.TotalReceivedYTD);
            Assert.Equal(1200, account.MonthOpeningBalance);
        }

        [Fact]
        public void BadPeriodDatesAreRefusedAndNothingChanges()
        {
            var form = new frmEOM();
            // The three bad inputs are an end before the start, an end a year on, and a month 13
            // that is no date. Each is expected to return its own nonzero code.
            Field<TextBox>(form, "txtNewMonthEnd").Text = "31/07/2023";
            Field<TextBox>(form, "txtNewMonthStart").Text = "01/08/2023";
            Assert.Equal(1017, Call(form, "processEOM"));
            Field<TextBox>(form, "txtNewMonthEnd").Text = "31/07/2024";
            Assert.Equal(1033, Call(form, "processEOM"));
            Field<TextBox>(form, "txtNewMonthEnd").Text = "31/13/2023";
            Assert.Equal(1025, Call(form, "processEOM"));

            // The refused runs must leave the stored month ending 31 July 2023.
            Account account = Reload();
            Assert.Equal(new DateTime(2023, 7, 31), account.MonthEndDate);
        }
    }
}
