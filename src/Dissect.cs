using System;

namespace VALDERO
{
    // SKELETON: to be written
    class Dissect
    {
        public Dissect(Transact Transaction)
        {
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

        public void save(Transact Transaction, int Rows)
        {
        }

        public void UpdateAccount(string OldDate)
        {
        }
    }
}
