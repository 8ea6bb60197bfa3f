using System;
using VALDERO.BusinessObjects;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// Writes the lines of a dissection as tblTransact rows sharing the transaction's id, through
    /// Transact.saveDissection, which leaves the balances alone. The amounts written are added up
    /// so that UpdateAccount can apply them to the account once the last line is saved.
    /// </summary>
    class Dissect
    {
        private Transact myTransaction;
        private decimal decTotalRec;
        private decimal decTotalPay;
        private decimal decTotalBanked;

        public Dissect(Transact Transaction)
        {
            myTransaction = Transaction;
        }

        public long COAId;
        public long PaymentNo;
        public decimal GSTAmount;
        public string GSTFlag;
        public decimal NetAmount;
        public decimal PayAmt;
        public decimal RecAmt;
        public string RefNo;
        public string PayerPayee;
        public DateTime TransDate;
        public string TransType;
        public decimal BankedAmount;
        public string Parent;
        public bool Cleared;

        /// <summary>
        /// Saves the current field values as entry number EntryNo of the transaction. The caller sets
        /// both amounts to the line amount; a receipt (JNR) keeps only RecAmt and a payment only
        /// PayAmt.
        /// </summary>
        public void save(Transact Transaction, int EntryNo)
        {
            myTransaction = Transaction;
            Transact line = new Transact(Transaction.TransID, EntryNo);
            line.EntryNo = EntryNo;
            line.COAId = COAId;
            line.PaymentNo = PaymentNo;
            line.COAType = new COA(COAId).COAType;
            line.TransDate = TransDate;
            line.TransType = TransType;
            line.PayerPayee = PayerPayee ?? "";
            line.RefNo = RefNo;
            line.RecAmt = TransType == "JNR" ? RecAmt : 0;
            line.PayAmt = TransType == "JNR" ? 0 : PayAmt;
            line.BankedAmount = BankedAmount;
            line.ParentEntry = Parent;
            line.Cleared = Cleared;
            line.GSTFlag = GSTFlag;
            line.NetAmount = NetAmount;
            line.GSTAmount = GSTAmount;
            line.Dissection = true;
            line.saveDissection();

            decTotalRec += line.RecAmt;
            decTotalPay += line.PayAmt;
            decTotalBanked += line.BankedAmount;
        }

        /// <summary>
        /// Adds the saved lines to the account's balances. The transaction's stored rows were
        /// deleted (and taken off the balances) before the lines were saved, so the old amounts
        /// are zero; OldDate is the date the dissection was opened with, or empty for a new one.
        /// </summary>
        public void UpdateAccount(string OldDate)
        {
            DateTime dteOldDate = VALDEROLibrary.ValidDate(OldDate) ? VALDEROLibrary.getDate(OldDate) : TransDate;
            Account acc = new Account(myTransaction.AccountId);
            acc.UpdateBalances(dteOldDate, TransDate, TransType, 0, decTotalRec, 0, decTotalPay, 0, decTotalBanked, Cleared, Cleared);
        }
    }
}
