/*
 * Maps fixed numeric error codes to the message text shown to the user. Constructing a
 * VALDEROError with a code looks the message up once and stores both, and read-only properties
 * expose them, so the object never changes after construction.
 */
using System;
using System.Collections.Generic;

namespace VALDERO.General
{
    /// <summary>
    /// Holds one error code and its message. The code is kept as text, so new VALDEROError(1025)
    /// has errorNo "1025" and errorMessage set to the date-format message.
    /// </summary>
    class VALDEROError
    {
        
        private string strErrorNo;
        private string strErrorMessage;

        /// <summary>
        /// Lookup table used by every instance's constructor, keyed by the consecutive codes 1000
        /// to 1042. An embedded "\n" breaks the text across lines wherever it is displayed. Several
        /// entries (1034, 1036, 1040, 1041) end as questions, so their text reads as a yes/no
        /// confirmation rather than a plain error. Adding a message needs only a new key here.
        /// </summary>
        private Dictionary<int, string> errorLists = new Dictionary<int, string> {
             {1000,"Unknown Error"},
             {1001,"The Account Name must be entered"},
             {1002,"The Bank BSB must be entered"},
             {1003,"The Bank Name must be entered"},
             {1004,"The Bank Address must be entered"},
             {1005,"The Account Number must be entered"},
             {1006,"The Account Namme must be entered"},
             {1007,"The Current Month Start Date must be entered"},
             {1008,"The Current Month End Date must be entered"},
             {1009,"The Current Year Start Date must be entered"},
             {1010,"The Current Year End Date must be entered"},
             {1011,"The Opening Monthly Balance must be entered"},
             {1012,"The Opening Yearly Balance must be entered"},
             {1013,"The Total Receipts - MTD must be entered"},
             {1014,"The Total Payments - MTD must be entered"},
             {1015,"The Total Receipts - YTD must be entered"},
             {1016,"The Total Payments - YTD must be entered"},
             {1017,"The Current Month End Date must \n be later than the month start date "},
             {1018,"The Current Year End Date must \n be later than the Year start date" },
             {1019,"The Current Month End Date is prior to today" },
             {1020,"The Current Year End Date is prior to today" },
             {1021,"The Current Month End Date is less \n than the Current Year End Date" },
             {1022,"The Current Month Start Date is less \n than the Current Year Start Date" },
             {1023,"The Month Starting Date and \n Year Starting Date \n must be the same when \n creating a new Bank Account" },
             {1024,"You cannot delete this COA as it is used in a journal entrty." },
             {1025,"Invalid date format. Must be 'd/m/yyyy'" },
             {1026,"This value must be numeric or currency" },
             {1027,"This COA doesn't exist for the current company" },
             {1028,"This value must be numeric" },
             {1029,"Percentage value must be greater than 0 and less than or equal to 100" },
             {1030,"The remaining amount is not zero" },
             {1031,"This transaction is part of a Dissection and can only be altered by using the Dissection window" },
             {1032,"The current Statement Balance does not match the the System Calculated Balance. You will not be able to perform your End of Month until this is rectified." },
             {1033,"The Current Year End Date is less than the Current Month End Date." },
             {1034,"The Transaction is dated prior to thr Current Month Start Date \n and will not update the Current Month to Date Balance. \nContact your Accountant if you require further information.\nAre you sure you wish to continue?" },
             {1035,"The transaction date must not exceed the current Month End Date." },
             {1036,"This transaction is dated prior to the System \nCommencing Date. If you are not entering an \nunpresented item cancel this entry and check \nthat the date of this entry and the System \nCommencing Date are both correct. \nDo you wish to save this transaction? \n" },
             {1037,"The entered Statement Balance does not match the \nthe System Calculated Balance. You will not be able \n to perform your End of Month until this is rectified." },
             {1038,"Duplicate COA's not allowed." },
             {1039,"You cannot enter a date past the current end of month." },
             {1040,"You have entered 0 in the 'Total' column. \n Please confirm that this is correct?" },
             {1041,"You have entered 0 in the 'Amount' column. \n Please confirm that this is correct?" },
             {1042,"This transaction is an Invoice Payment and can only be changed by using the Invoice Payment Form" },

        };



        /// <summary>
        /// The message is looked up at construction, so an unknown code fails at once. The
        /// dictionary indexer throws KeyNotFoundException for any number not in errorLists, such as
        /// 999 or 1043, rather than falling back to 1000.
        /// </summary>
        public VALDEROError(int errorNo)
        {
            // Convert.ToString of an int gives its plain decimal digits, so 1001 becomes "1001".
            strErrorNo = Convert.ToString(errorNo);
            strErrorMessage = errorLists[errorNo];
        }

        /// <summary>
        /// Returns the code as the string built in the constructor, not as an int.
        /// </summary>
        public string errorNo
        {
            get
            {
                return strErrorNo;
            }
        }

        /// <summary>
        /// Message text exactly as stored in errorLists, including any embedded line breaks.
        /// </summary>
        public string errorMessage
        {
            get
            {
                return strErrorMessage;
            }
        }
    }
}
