/*
 * Picks a customer of the active company and an invoice status, and opens
 * frmCustomerInvoiceDetails modally for that choice. The main menu is given back when this form
 * closes, whichever way it closes.
 */
using System;
using System.Windows.Forms;
using VALDERO.General;

namespace VALDERO.VALDEROInvoice
{
    /// <summary>
    /// Asks for a customer of the active company and an invoice status, then shows that
    /// customer's invoices in frmCustomerInvoiceDetails.
    /// </summary>
    public class frmCustomerInvoices : Form
    {
        public frmCustomerInvoices()
        {
            InitializeComponent();
            // Index 0 is "All", the first of the three items that InitializeComponent adds. This
            // line must follow InitializeComponent, because the list is empty before that.
            cboStatus.SelectedIndex = 0;
        }

        private void frmCustomerInvoices_Load(object sender, EventArgs e)
        {
            cboCustomer.DataSource = VALDEROLibrary.dataBase().VALDERODataTable(
                "SELECT CustomerName, CustomerNo FROM tblCustomers WHERE CompanyId = ? ORDER BY CustomerName ASC",
                AFIcontrol.Instance.ActiveCompanyId);
            cboCustomer.DisplayMember = "CustomerName";
            cboCustomer.ValueMember = "CustomerNo";
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            int customerNo = VALDEROLibrary.intNullVal(cboCustomer.SelectedValue);
            // A customer number of 0 opens nothing.
            if (customerNo == 0) return;
            // The status goes as its display text: "All", "Paid" or "Unpaid".
            frmCustomerInvoiceDetails frm = new frmCustomerInvoiceDetails(customerNo, cboStatus.Text);
            frm.ShowDialog(this);
            frm.Dispose();
            // The invoice form, opened from the details, hands the menu back when it closes.
            AFIcontrol.Instance.ToolstripSet("inactive");
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmCustomerInvoices_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosed fires for the Close button and for the window's own close box, so the
            // menu is re-enabled either way.
            AFIcontrol.Instance.ToolstripSet("active");
        }

        #region Windows Form Designer generated code
        private ComboBox cboCustomer, cboStatus;
        private Button btnView, btnClose;

        private void InitializeComponent()
        {
            Label lblCustomer = new Label();
            Label lblStatus = new Label();
            this.cboCustomer = new ComboBox();
            this.cboStatus = new ComboBox();
            this.btnView = new Button();
            this.btnClose = new Button();
            this.SuspendLayout();
            lblCustomer.AutoSize = true;
            lblCustomer.Location = new System.Drawing.Point(12, 18);
            lblCustomer.Text = "Customer Name";
            this.cboCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCustomer.Location = new System.Drawing.Point(110, 15);
            this.cboCustomer.Size = new System.Drawing.Size(200, 21);
            this.cboCustomer.TabIndex = 0;
            lblStatus.AutoSize = true;
            lblStatus.Location = new System.Drawing.Point(12, 48);
            lblStatus.Text = "Invoice Status";
            this.cboStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboStatus.Items.AddRange(new object[] { "All", "Paid", "Unpaid" });
            this.cboStatus.Location = new System.Drawing.Point(110, 45);
            this.cboStatus.Size = new System.Drawing.Size(100, 21);
            this.cboStatus.TabIndex = 1;
            this.btnView.Location = new System.Drawing.Point(154, 80);
            this.btnView.Size = new System.Drawing.Size(75, 28);
            this.btnView.TabIndex = 2;
            this.btnView.Text = "&View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new EventHandler(this.btnView_Click);
            this.btnClose.Location = new System.Drawing.Point(235, 80);
            this.btnClose.Size = new System.Drawing.Size(75, 28);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.Controls.Add(lblCustomer);
            this.Controls.Add(this.cboCustomer);
            this.Controls.Add(lblStatus);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.btnClose);
            this.AcceptButton = this.btnView;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(325, 120);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmCustomerInvoices";
            this.Text = "View Customer Invoices";
            this.Load += new EventHandler(this.frmCustomerInvoices_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmCustomerInvoices_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
