/*
 * Builds a WHERE clause from the date range and either the chosen customer or an invoice number
 * range. It hands that clause, with the converted dates, to one of four report methods on
 * frmDisplayCrystalReport. The flag passed to the protected constructor decides which inputs are
 * visible and sets the form's name and title. A derived class passes true. Load fills the customer
 * list for the active company with a blank first entry.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VALDERO.DataObjects;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// Asks for the date range and a customer (blank for all) of the active company and shows the
    /// invoice activity or summary report. frmInvoiceActivitybyInvoice asks for an invoice number
    /// range instead of the customer.
    /// </summary>
    public class frmInvoiceActivity : Form
    {
        /// <summary>
        /// Set before InitializeComponent runs, because the layout reads it.
        /// </summary>
        private bool blnByInvoice;

        public frmInvoiceActivity() : this(false)
        {
        }

        protected frmInvoiceActivity(bool ByInvoice)
        {
            blnByInvoice = ByInvoice;
            InitializeComponent();
            // Defaults to the first of the current month through today.
            txtFromDate.Text = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).ToString("dd/MM/yyyy");
            txtToDate.Text = DateTime.Today.ToString("dd/MM/yyyy");
        }

        private void frmInvoiceActivity_Load(object sender, EventArgs e)
        {
            DataTable customers = VALDEROLibrary.dataBase().VALDERODataTable(
                "SELECT CustomerName, CustomerNo FROM tblCustomers WHERE CompanyId = ? ORDER BY CustomerName ASC",
                AFIcontrol.Instance.ActiveCompanyId);
            // The blank row at index 0 has a null CustomerNo; WhereSQL adds a customer filter only
            // when intNullVal gives a positive number.
            customers.Rows.InsertAt(customers.NewRow(), 0);
            cboCustomer.DataSource = customers;
            cboCustomer.DisplayMember = "CustomerName";
            cboCustomer.ValueMember = "CustomerNo";
        }

        /// <summary>
        /// The WHERE clause the report methods append to their query: the active company, the
        /// invoice dates, and the customer or the invoice numbers when given. Every value is a
        /// number or a checked date.
        /// </summary>
        private string WhereSQL(DateTime FromDate, DateTime ToDate)
        {
            AFIdbase db = VALDEROLibrary.dataBase();
            // Both dates go through stringTransDate and then SQLDate before being appended.
            string where = "WHERE tblInvoice.CompanyId = " + AFIcontrol.Instance.ActiveCompanyId
                + " AND tblInvoice.InvoiceDate >= " + db.SQLDate(VALDEROLibrary.stringTransDate(FromDate))
                + " AND tblInvoice.InvoiceDate <= " + db.SQLDate(VALDEROLibrary.stringTransDate(ToDate));
            long number;
            if (blnByInvoice)
            {
                // A blank or non-numeric box leaves that bound off. For example, From "100" with
                // To blank gives only InvoiceNo >= 100.
                if (long.TryParse(txtFromNo.Text.Trim(), out number)) where += " AND tblInvoice.InvoiceNo >= " + number;
                if (long.TryParse(txtToNo.Text.Trim(), out number)) where += " AND tblInvoice.InvoiceNo <= " + number;
            }
            else
            {
                // The value comes from the CustomerNo column and is compared with
                // tblInvoice.CustomerId.
                number = VALDEROLibrary.intNullVal(cboCustomer.SelectedValue);
                if (number > 0) where += " AND tblInvoice.CustomerId = " + number;
            }
            return where;
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            if (!VALDEROLibrary.ValidDate(txtFromDate.Text) || !VALDEROLibrary.ValidDate(txtToDate.Text))
            {
                VALDEROError error = new VALDEROError(1025);
                MessageBox.Show(error.errorNo + ": " + error.errorMessage, "Date Error", MessageBoxButtons.OK);
                return;
            }
            // These converted strings are parsed for the filter and are also passed to the report.
            string fromDate = VALDEROLibrary.ConvertDate(txtFromDate.Text);
            string toDate = VALDEROLibrary.ConvertDate(txtToDate.Text);
            string where = WhereSQL(VALDEROLibrary.getDate(fromDate), VALDEROLibrary.getDate(toDate));
            frmDisplayCrystalReport frm = new frmDisplayCrystalReport();
            // The by-invoice flag and the Summary choice pick one of four reports; Activity is
            // checked by default. Every call passes false as its last argument.
            if (blnByInvoice && rbSummary.Checked) frm.runInvoiceSummarybyInvoice(where, fromDate, toDate, false);
            else if (blnByInvoice) frm.runInvoiceActivitybyInvoice(where, fromDate, toDate, false);
            else if (rbSummary.Checked) frm.runInvoiceSummary(where, fromDate, toDate, false);
            else frm.runInvoiceActivity(where, fromDate, toDate, false);
            // The dialog stays open, so further reports can be run.
            frm.Show();
            frm.WindowState = FormWindowState.Maximized;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmInvoiceActivity_FormClosed(object sender, FormClosedEventArgs e)
        {
            AFIcontrol.Instance.ToolstripSet("active");
        }

        #region Windows Form Designer generated code
        private TextBox txtFromDate, txtToDate, txtFromNo, txtToNo;
        private ComboBox cboCustomer;
        private RadioButton rbActivity, rbSummary;
        private Button btnShow, btnClose;

        /// <summary>
        /// Sets the text, location and width, adds the control to the form, and returns it typed so
        /// a field can be assigned in one line.
        /// </summary>
        private T add<T>(T control, string text, int x, int y, int width) where T : Control
        {
            control.Text = text;
            control.Location = new System.Drawing.Point(x, y);
            control.Width = width;
            this.Controls.Add(control);
            return control;
        }

        /// <summary>
        /// cboCustomer and txtFromNo share the same position; the flag makes only one of them
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            add(new Label(), "From Date", 12, 18, 90);
            this.txtFromDate = add(new TextBox(), "", 110, 15, 80);
            add(new Label(), "To Date", 210, 18, 60);
            this.txtToDate = add(new TextBox(), "", 275, 15, 80);
            add(new Label(), blnByInvoice ? "From Invoice No" : "Customer Name", 12, 48, 95);
            this.cboCustomer = add(new ComboBox(), "", 110, 45, 245);
            this.cboCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCustomer.Visible = !blnByInvoice;
            this.txtFromNo = add(new TextBox(), "", 110, 45, 80);
            this.txtFromNo.Visible = blnByInvoice;
            add(new Label(), "To Invoice No", 210, 48, 80).Visible = blnByInvoice;
            this.txtToNo = add(new TextBox(), "", 295, 45, 60);
            this.txtToNo.Visible = blnByInvoice;
            this.rbActivity = add(new RadioButton(), "Activity", 110, 75, 80);
            this.rbActivity.Checked = true;
            this.rbSummary = add(new RadioButton(), "Summary", 210, 75, 80);
            this.btnShow = add(new Button(), "&Show", 199, 108, 75);
            this.btnShow.Height = 28;
            this.btnShow.Click += new EventHandler(this.btnShow_Click);
            this.btnClose = add(new Button(), "&Close", 280, 108, 75);
            this.btnClose.Height = 28;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AcceptButton = this.btnShow;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 148);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = blnByInvoice ? "frmInvoiceSummarybyInvoice" : "frmInvoiceActivity";
            this.Text = blnByInvoice ? "Invoice Activity by Invoice No" : "Invoice Activity by Customer";
            this.Load += new EventHandler(this.frmInvoiceActivity_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmInvoiceActivity_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
