/*
 * Searches the active company's invoices by number and customer and lists them, loading each one
 * as an Invoice for its display values. A chosen row opens in frmInvoice as a modal dialog. Any
 * change reported through InvoiceChanged refills the grid, and when the dialog closes the main
 * menu is disabled again for as long as this form stays open.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;

namespace VALDERO.VALDEROInvoice
{
    /// <summary>
    /// Finds the active company's invoices by invoice number or customer and opens the chosen one
    /// in frmInvoice. An invoice with payments opens there read-only.
    /// </summary>
    public class frmViewInvoice : Form
    {
        public frmViewInvoice()
        {
            InitializeComponent();
        }

        private void frmViewInvoice_Load(object sender, EventArgs e)
        {
            DataTable customers = VALDEROLibrary.dataBase().VALDERODataTable(
                "SELECT CustomerName, CustomerNo FROM tblCustomers WHERE CompanyId = ? ORDER BY CustomerName ASC",
                AFIcontrol.Instance.ActiveCompanyId);
            // The empty row is placed first, so the list opens on it and the first search covers
            // every customer.
            customers.Rows.InsertAt(customers.NewRow(), 0);
            cboCustomer.DataSource = customers;
            cboCustomer.DisplayMember = "CustomerName";
            cboCustomer.ValueMember = "CustomerNo";
            FillGrid();
        }

        /// <summary>
        /// An empty (or not numeric) invoice number or the blank customer leaves that filter out. Column 0 holds
        /// the InvoiceId.
        /// </summary>
        private void FillGrid()
        {
            long invoiceNo;
            // TryParse leaves 0 on failure, so an empty box or text like "12a" drops the number
            // filter, while "0042" searches for 42.
            long.TryParse(txtInvoiceNo.Text.Trim(), out invoiceNo);
            long customerNo = VALDEROLibrary.intNullVal(cboCustomer.SelectedValue);
            // The placeholders are positional, so each value is passed twice. The first copy of
            // the pair tests for 0 and the second is matched against the column. For example, with
            // invoiceNo 0, "0 = 0" holds and any InvoiceNo passes.
            DataTable found = VALDEROLibrary.dataBase().VALDERODataTable(
                "SELECT InvoiceId FROM tblInvoice WHERE CompanyId = ? AND (? = 0 OR InvoiceNo = ?) AND (? = 0 OR CustomerId = ?) ORDER BY InvoiceNo ASC",
                AFIcontrol.Instance.ActiveCompanyId, invoiceNo, invoiceNo, customerNo, customerNo);
            // The grid has fixed columns filled by hand, so the old rows are removed before the
            // new ones are added.
            dgInvoices.Rows.Clear();
            foreach (DataRow row in found.Rows)
            {
                // One Invoice is loaded for each id found, so a wide search makes one load per
                // row.
                Invoice inv = new Invoice(VALDEROLibrary.toLong(row["InvoiceId"].ToString()));
                // The values follow the header order set in InitializeComponent. InvoiceId goes
                // into hidden column 0, which btnOpen_Click reads back.
                dgInvoices.Rows.Add(inv.InvoiceId, inv.InvoiceNo, inv.InvoiceDate.ToString("dd/MM/yyyy"), inv.CustomerName,
                    inv.TotalCost.ToString("c"), inv.AmountPaid.ToString("c"), inv.DueDate.ToString("dd/MM/yyyy"), inv.InvoiceStatus.ToString());
            }
        }

        private void btnFind_Click(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            // With no current row, as after a search that finds nothing, there is nothing to open.
            if (dgInvoices.CurrentRow == null) return;
            frmInvoice frm = new frmInvoice(VALDEROLibrary.toLong(dgInvoices.CurrentRow.Cells[0].Value.ToString()), false);
            // The grid is refilled while the dialog is still open, whenever frmInvoice reports a
            // change.
            frm.InvoiceChanged += new EventHandler(InvoiceChanged);
            frm.ShowDialog(this);
            frm.Dispose();
            // frmInvoice hands the menu back when it closes; this form still holds it.
            AFIcontrol.Instance.ToolstripSet("inactive");
        }

        private void InvoiceChanged(object sender, EventArgs e)
        {
            FillGrid();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void frmViewInvoice_FormClosed(object sender, FormClosedEventArgs e)
        {
            AFIcontrol.Instance.ToolstripSet("active");
        }

        #region Windows Form Designer generated code
        private TextBox txtInvoiceNo;
        private ComboBox cboCustomer;
        private DataGridView dgInvoices;
        private Button btnFind, btnOpen, btnClose;

        private Button addButton(string caption, int x, int y, EventHandler click)
        {
            Button btn = new Button();
            btn.Location = new System.Drawing.Point(x, y);
            btn.Size = new System.Drawing.Size(75, 28);
            btn.Text = caption;
            btn.UseVisualStyleBackColor = true;
            btn.Click += click;
            this.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// A cell double click is wired straight to btnOpen_Click. The DataGridViewCellEventHandler
        /// delegate accepts that method because DataGridViewCellEventArgs derives from EventArgs.
        /// </summary>
        private void InitializeComponent()
        {
            Label lblInvoiceNo = new Label();
            Label lblCustomer = new Label();
            this.txtInvoiceNo = new TextBox();
            this.cboCustomer = new ComboBox();
            this.dgInvoices = new DataGridView();
            this.SuspendLayout();
            lblInvoiceNo.AutoSize = true;
            lblInvoiceNo.Location = new System.Drawing.Point(12, 18);
            lblInvoiceNo.Text = "Invoice Number";
            this.txtInvoiceNo.Location = new System.Drawing.Point(110, 15);
            this.txtInvoiceNo.Size = new System.Drawing.Size(80, 20);
            this.txtInvoiceNo.TabIndex = 0;
            lblCustomer.AutoSize = true;
            lblCustomer.Location = new System.Drawing.Point(210, 18);
            lblCustomer.Text = "Customer Name";
            this.cboCustomer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCustomer.Location = new System.Drawing.Point(305, 15);
            this.cboCustomer.Size = new System.Drawing.Size(200, 21);
            this.cboCustomer.TabIndex = 1;
            this.dgInvoices.AllowUserToAddRows = false;
            this.dgInvoices.AllowUserToDeleteRows = false;
            this.dgInvoices.ReadOnly = true;
            this.dgInvoices.MultiSelect = false;
            this.dgInvoices.RowHeadersWidth = 25;
            this.dgInvoices.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgInvoices.ColumnCount = 8;
            string[] headers = { "InvoiceId", "Invoice No", "Date", "Customer", "Total", "Paid", "Due Date", "Status" };
            for (int i = 0; i < headers.Length; i++) this.dgInvoices.Columns[i].HeaderText = headers[i];
            this.dgInvoices.Columns[0].Visible = false;
            this.dgInvoices.Columns[3].Width = 160;
            this.dgInvoices.Location = new System.Drawing.Point(12, 48);
            this.dgInvoices.Size = new System.Drawing.Size(700, 280);
            this.dgInvoices.TabIndex = 3;
            this.dgInvoices.CellDoubleClick += new DataGridViewCellEventHandler(this.btnOpen_Click);
            this.Controls.Add(lblInvoiceNo);
            this.Controls.Add(this.txtInvoiceNo);
            this.Controls.Add(lblCustomer);
            this.Controls.Add(this.cboCustomer);
            this.Controls.Add(this.dgInvoices);
            this.btnFind = addButton("&Find", 520, 11, this.btnFind_Click);
            this.btnOpen = addButton("&Open", 556, 338, this.btnOpen_Click);
            this.btnClose = addButton("&Close", 637, 338, this.btnClose_Click);
            this.AcceptButton = this.btnFind;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(725, 378);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmViewInvoice";
            this.Text = "View Invoice";
            this.Load += new EventHandler(this.frmViewInvoice_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmViewInvoice_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
