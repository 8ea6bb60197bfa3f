using System.Data;
using VALDERO.BusinessObjects;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// The session: licensed package, database type, default and active company and account,
    /// the chart of accounts picker's choice, and the main menu's state.
    /// </summary>
    public class AFIcontrol
    {
        private static readonly AFIcontrol instance = new AFIcontrol();
        private Menu mainForm;

        private AFIcontrol()
        {
            // The Access file is preferred when it sits beside the executable, as backupDatabase has it.
            dbType = System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "VALDERO.accdb")) ? "MSAccess" : "SQLite";
        }

        public static AFIcontrol Instance
        {
            get { return instance; }
        }

        public string Package { get; set; }
        public string dbType { get; set; }

        public string ActiveCompany { get; set; }
        public long ActiveCompanyId { get; set; }
        public string ActiveAccount { get; set; }
        public long ActiveAccountId { get; set; }
        public string DefaultCompany { get; set; }
        public long DefaultCompanyId { get; set; }
        public string DefaultAccount { get; set; }
        public long DefaultAccountId { get; set; }

        public bool COASelected { get; set; }
        public string SelectedCOA { get; set; }
        public long SelectedCOAId { get; set; }
        public string SelectedCOADesc { get; set; }
        public string SelectedCOAFlag { get; set; }

        /// <summary>
        /// Keeps the menu form and makes the default company and its default account active.
        /// </summary>
        public void Initialise(Menu menu)
        {
            mainForm = menu;
            DataTable dtbl = VALDEROLibrary.dataBase().VALDERODataTable("SELECT DEF_COMPANY FROM tblControl WHERE SYS_ID = 0");
            long companyId = 0;
            if (dtbl.Rows.Count > 0)
            {
                long.TryParse(dtbl.Rows[0]["DEF_COMPANY"].ToString(), out companyId);
            }
            Company company = new Company(companyId);
            if (company.CompanyId <= 0)
            {
                return;
            }
            Account account = new Account(company.DefAccount);
            DefaultCompanyId = ActiveCompanyId = company.CompanyId;
            DefaultCompany = ActiveCompany = company.CompanyName;
            DefaultAccountId = ActiveAccountId = account.AccountId;
            DefaultAccount = ActiveAccount = account.AccountName;
        }

        /// <summary>
        /// "inactive" disables the main menu while a form is open, "active" enables it again,
        /// "journal" hides the entries that the cashbook must not open, "closejournal" shows them again.
        /// </summary>
        public void ToolstripSet(string menuFormat)
        {
            if (mainForm == null)
            {
                return;
            }
            IAFIMenu menu = MenuFactory.getMenu();
            switch (menuFormat)
            {
                case "inactive":
                    menu.deActivate(mainForm.MainMenuStrip);
                    break;
                case "active":
                    menu.Activate(mainForm.MainMenuStrip);
                    break;
                case "journal":
                    menu.BuildCashBook(mainForm.MainMenuStrip);
                    break;
                case "closejournal":
                    menu.Build(mainForm.MainMenuStrip);
                    menu.Activate(mainForm.MainMenuStrip);
                    break;
            }
        }
    }

    public interface IAFIMenu
    {
        void Build(System.Windows.Forms.MenuStrip MainMenu);
        void Activate(System.Windows.Forms.MenuStrip MainMenu);
        void deActivate(System.Windows.Forms.MenuStrip MainMenu);
        void BuildCashBook(System.Windows.Forms.MenuStrip MenuName);
    }

    public class VALDEROException : System.Exception
    {
        public VALDEROException(string errorNo) : base(errorNo)
        {
        }
    }

    /// <summary>
    /// The data entry grid of the cashbook and invoice forms.
    /// </summary>
    public class VALDERODataGridView : System.Windows.Forms.DataGridView
    {
    }
}

namespace VALDERO.General
{
    /// <summary>
    /// One cashbook line produced by an invoice payment.
    /// </summary>
    public struct InvPayment
    {
        public string InvoiceDate;
        public string Payer;
        public string COA;
        public string COADesc;
        public string RefNo;
        public decimal Amount;
        public decimal GST;
        public int COAId;
        public long PaymentNo;
    }
}
