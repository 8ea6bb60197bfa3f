using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;
using Xunit;

namespace VALDERO.Tests
{
    /// <summary>
    /// A company with a cheque account for July 2023 (year to 30/06/2024, opening balance 1000),
    /// an income COA 100 and an expense COA 200, both GST "Y" at the shipped 10% rate.
    /// </summary>
    public abstract class CashbookTest : DatabaseTest
    {
        protected readonly long AccountId;
        internal readonly COA Sales;
        internal readonly COA Rent;

        protected CashbookTest()
        {
            AFIcontrol control = AFIcontrol.Instance;
            var company = new Company { CompanyName = "Acme" };
            company.Save();
            control.ActiveCompanyId = company.CompanyId;
            control.ActiveCompany = "Acme";
            var account = new Account
            {
                AccountName = "Cheque", BSB = "062-000", BankName = "Bank", AccountNo = "1234",
                SystemStartDate = new DateTime(2023, 7, 1), SystemOpenBalance = 1000,
                MonthStartDate = new DateTime(2023, 7, 1), MonthEndDate = new DateTime(2023, 7, 31),
                YearStartDate = new DateTime(2023, 7, 1), YearEndDate = new DateTime(2024, 6, 30),
                MonthOpeningBalance = 1000, YearOpeningBalance = 1000,
            };
            account.Save();
            AccountId = account.AccountId;
            control.ActiveAccountId = AccountId;
            control.ActiveAccount = "Cheque";
            Sales = new COA { COAName = "100", COAType = "I", COADesc = "Sales", COAGST = "Y" };
            Sales.save();
            Rent = new COA { COAName = "200", COAType = "E", COADesc = "Rent", COAGST = "Y" };
            Rent.save();
        }

        internal Account Reload() => new Account(AccountId);

        protected static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);

        protected static object Call(object target, string name, params object[] args) =>
            target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(target, args);

        protected static DataTable Rows(string sql) => VALDEROLibrary.dataBase().VALDERODataTable(sql);
    }
}
