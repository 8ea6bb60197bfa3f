/*
 * Edits the active company's customers through one Customer object, myCustomer, that the fields
 * are copied from and back into. Selecting a grid row reloads myCustomer and the fields, New
 * replaces it with a blank customer, and Save writes it back, then rebinds the grid and reselects
 * the saved row. Delete removes the selected row's customer, but only if it has no invoices. In
 * "Select" mode the chosen number is put in CustomerNo and CustomerSelected is raised before the
 * form closes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;

namespace VALDERO.VALDEROInvoice
{
    /// <summary>
    /// Lists the customers of the active company and adds, changes and deletes them. Opened with
    /// the mode "Select" it also lets the caller pick one: CustomerNo then holds the choice.
    /// </summary>
    public class frmCustomerList : Form
    {
        /// <summary>
        /// Raised only from btnSelect_Click, after CustomerNo is set and before the form closes, so
        /// a handler can read the choice.
        /// </summary>
        public event EventHandler CustomerSelected;
        /// <summary>
        /// Stays 0 unless a row was selected with Select.
        /// </summary>
        public int CustomerNo;

        /// <summary>
        /// Only "Select" changes behaviour: it shows the Select button, lets a double click pick a
        /// row, and leaves the menu alone on close.
        /// </summary>
        private string strMode = "";
        /// <summary>
        /// The customer being edited. It starts blank, so Save before any selection adds a new
        /// customer.
        /// </summary>
        private Customer myCustomer = new Customer();

        public frmCustomerList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The lists are bound once the form is shown, when its controls can take their data.
        /// </summary>
        private void frmCustomerList_Load(object sender, EventArgs e)
        {
            // Terms are bound first. Filling the grid can select a row, and
            // dgCustomers_SelectionChanged then sets cboTerms.SelectedValue, which needs the list
            // to hold its data.
            initTermsCombo();
            FillGrid();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so btnSelect exists when its
        /// visibility is set.
        /// </summary>
        public frmCustomerList(string Mode) : this()
        {
            strMode = Mode;
            // The button is hidden in InitializeComponent, so in any other mode it stays hidden.
            btnSelect.Visible = (Mode == "Select");
        }

        private void initTermsCombo()
        {
            cboTerms.DataSource = VALDEROLibrary.dataBase().VALDERODataTable("SELECT Description, ID FROM tblTerms ORDER BY ID ASC");
            cboTerms.DisplayMember = "Description";
            cboTerms.ValueMember = "ID";
        }

        /// <summary>
        /// Column 0 is the hidden CustomerNo that every button reads.
        /// </summary>
        private void FillGrid()
        {
            dgCustomers.DataSource = VALDEROLibrary.dataBase().VALDERODataTable(
                "SELECT CustomerNo, CustomerName AS Customer, ContactName AS Contact, ContactPhoneNo AS Phone FROM tblCustomers WHERE CompanyId = ? ORDER BY CustomerName ASC",
                AFIcontrol.Instance.ActiveCompanyId);
            dgCustomers.Columns[0].Visible = false;
            // The index refers to the query's second column, CustomerName shown as "Customer".
            dgCustomers.Columns[1].Width = 180;
        }

        private long currentCustomerNo()
        {
            // 0 means "no customer", and every button returns early on it.
            if (dgCustomers.CurrentRow == null) return 0;
            return VALDEROLibrary.toLong(dgCustomers.CurrentRow.Cells[0].Value.ToString());
        }

        /// <summary>
        /// Shows the chosen row's customer in the fields, ready to be changed.
        /// </summary>
        private void dgCustomers_SelectionChanged(object sender, EventArgs e)
        {
            // Rebinding the grid can raise this with no current row, and this guard skips that
            // case.
            if (currentCustomerNo() == 0) return;
            myCustomer = new Customer(currentCustomerNo());
            txtName.Text = myCustomer.CustomerName;
            txtABN.Text = myCustomer.ABN;
            txtAddress1.Text = myCustomer.AddressLine1;
            txtAddress2.Text = myCustomer.AddressLine2;
            txtSuburb.Text = myCustomer.Suburb;
            txtState.Text = myCustomer.State;
            txtPostCode.Text = myCustomer.PostCode;
            txtContact.Text = myCustomer.ContactName;
            txtPhone.Text = myCustomer.ContactPhoneNo;
            txtMobile.Text = myCustomer.ContactMobileNo;
            txtEmail.Text = myCustomer.ContactEmail;
            // The terms number is boxed as a long before it selects the matching ID in the list.
            cboTerms.SelectedValue = (long)myCustomer.Terms;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            myCustomer = new Customer();
            // addField adds all eleven text boxes straight to the form's Controls, so this loop
            // clears each of them. The grid and combo box are left as they are.
            foreach (Control c in Controls)
            {
                if (c is TextBox) c.Text = "";
            }
            // Shows whatever terms a new Customer starts with.
            cboTerms.SelectedValue = (long)myCustomer.Terms;
            txtName.Focus();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            myCustomer.CustomerName = txtName.Text;
            myCustomer.ABN = txtABN.Text;
            myCustomer.AddressLine1 = txtAddress1.Text;
            myCustomer.AddressLine2 = txtAddress2.Text;
            myCustomer.Suburb = txtSuburb.Text;
            myCustomer.State = txtState.Text;
            myCustomer.PostCode = txtPostCode.Text;
            myCustomer.ContactName = txtContact.Text;
            myCustomer.ContactPhoneNo = txtPhone.Text;
            myCustomer.ContactMobileNo = txtMobile.Text;
            myCustomer.ContactEmail = txtEmail.Text;
            myCustomer.Terms = VALDEROLibrary.intNullVal(cboTerms.SelectedValue);
            // If nothing changed, or the save fails, the grid and the fields are left as they are.
            if (!myCustomer.isDirty || !myCustomer.Save()) return;
            // This is read before FillGrid, because rebinding can move the selection, and
            // SelectionChanged would then replace myCustomer with another row's customer.
            long savedNo = myCustomer.CustomerNo;
            FillGrid();
            foreach (DataGridViewRow row in dgCustomers.Rows)
            {
                // Column 1 is used because column 0 is hidden, and DataGridView will not make an
                // invisible cell current. Moving to the row also raises SelectionChanged, which
                // reloads the saved customer into the fields.
                if (VALDEROLibrary.toLong(row.Cells[0].Value.ToString()) == savedNo) dgCustomers.CurrentCell = row.Cells[1];
            }
        }

        /// <summary>
        /// A customer with invoices is kept, so that its invoices keep their customer.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (currentCustomerNo() == 0) return;
            Customer cust = new Customer(currentCustomerNo());
            if (cust.hasInvoices())
            {
                MessageBox.Show("This customer has invoices and cannot be deleted.", "Delete Customer", MessageBoxButtons.OK);
                return;
            }
            // Answering No keeps the customer.
            if (MessageBox.Show("Are you sure you wish to delete this customer?", "Delete Customer", MessageBoxButtons.YesNo) == DialogResult.No) return;
            cust.Delete();
            FillGrid();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (currentCustomerNo() == 0) return;
            // The row's number is read as a long and narrowed to fit the public int field.
            CustomerNo = (int)currentCustomerNo();
            // The event is raised before Close, while the form and its fields still exist.
            if (CustomerSelected != null) CustomerSelected(this, EventArgs.Empty);
            this.Close();
        }

        private void dgCustomers_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Outside "Select" mode a double click does nothing more than the selection change
            // already did.
            if (strMode == "Select") btnSelect_Click(sender, e);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Opened from the menu, closing hands the menu back. As a picker the calling form still
        /// holds it.
        /// </summary>
        private void frmCustomerList_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (strMode != "Select") AFIcontrol.Instance.ToolstripSet("active");
        }

        #region Windows Form Designer generated code
        private DataGridView dgCustomers;
        private TextBox txtName, txtABN, txtAddress1, txtAddress2, txtSuburb, txtState, txtPostCode, txtContact, txtPhone, txtMobile, txtEmail;
        private ComboBox cboTerms;
        private Button btnNew, btnSave, btnDelete, btnSelect, btnClose;

        /// <summary>
        /// Lays out one caption and text box per row, 26 pixels apart, and uses the row as the tab
        /// index. For example, row 2 puts the label at y 67 and the box at y 64. Rows 0 to 10 tab
        /// in order, and cboTerms takes 11.
        /// </summary>
        private TextBox addField(string caption, int row)
        {
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new System.Drawing.Point(420, 15 + row * 26);
            lbl.Text = caption;
            TextBox txt = new TextBox();
            txt.Location = new System.Drawing.Point(530, 12 + row * 26);
            txt.Size = new System.Drawing.Size(200, 20);
            txt.TabIndex = row;
            this.Controls.Add(lbl);
            this.Controls.Add(txt);
            return txt;
        }

        /// <summary>
        /// Buttons sit along y 335, 84 pixels apart, and tab from 20 upward. For example, column 3
        /// (Select) lands at x 264 with tab index 23.
        /// </summary>
        private Button addButton(string caption, int col, EventHandler click)
        {
            Button btn = new Button();
            btn.Location = new System.Drawing.Point(12 + col * 84, 335);
            btn.Size = new System.Drawing.Size(75, 28);
            btn.Text = caption;
            btn.TabIndex = 20 + col;
            btn.UseVisualStyleBackColor = true;
            btn.Click += click;
            this.Controls.Add(btn);
            return btn;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.dgCustomers = new DataGridView();
            this.dgCustomers.AllowUserToAddRows = false;
            this.dgCustomers.AllowUserToDeleteRows = false;
            this.dgCustomers.ReadOnly = true;
            this.dgCustomers.MultiSelect = false;
            this.dgCustomers.RowHeadersWidth = 25;
            this.dgCustomers.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgCustomers.Location = new System.Drawing.Point(12, 12);
            this.dgCustomers.Size = new System.Drawing.Size(395, 310);
            this.dgCustomers.TabIndex = 30;
            this.dgCustomers.SelectionChanged += new EventHandler(this.dgCustomers_SelectionChanged);
            this.dgCustomers.CellDoubleClick += new DataGridViewCellEventHandler(this.dgCustomers_CellDoubleClick);
            this.Controls.Add(this.dgCustomers);
            this.txtName = addField("Customer Name", 0);
            this.txtABN = addField("ABN", 1);
            this.txtAddress1 = addField("Address", 2);
            this.txtAddress2 = addField("", 3);
            this.txtSuburb = addField("Suburb", 4);
            this.txtState = addField("State", 5);
            this.txtPostCode = addField("Post Code", 6);
            this.txtContact = addField("Contact Name", 7);
            this.txtPhone = addField("Phone No", 8);
            this.txtMobile = addField("Mobile No", 9);
            this.txtEmail = addField("Email", 10);
            Label lblTerms = new Label();
            lblTerms.AutoSize = true;
            lblTerms.Location = new System.Drawing.Point(420, 301);
            lblTerms.Text = "Terms";
            this.Controls.Add(lblTerms);
            this.cboTerms = new ComboBox();
            this.cboTerms.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboTerms.Location = new System.Drawing.Point(530, 298);
            this.cboTerms.Size = new System.Drawing.Size(120, 21);
            this.cboTerms.TabIndex = 11;
            this.Controls.Add(this.cboTerms);
            this.btnNew = addButton("&New", 0, this.btnNew_Click);
            this.btnSave = addButton("&Save", 1, this.btnSave_Click);
            this.btnDelete = addButton("&Delete", 2, this.btnDelete_Click);
            this.btnSelect = addButton("S&elect", 3, this.btnSelect_Click);
            this.btnSelect.Visible = false;
            this.btnClose = addButton("&Close", 4, this.btnClose_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 375);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmCustomerList";
            this.Text = "Customer List";
            this.Load += new EventHandler(this.frmCustomerList_Load);
            this.FormClosed += new FormClosedEventHandler(this.frmCustomerList_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
