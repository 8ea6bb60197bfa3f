namespace VALDERO
{
    partial class frmAccountSel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgAccount = new System.Windows.Forms.DataGridView();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnEditBankAccount = new System.Windows.Forms.Button();
            this.btnDeleteBankAccount = new System.Windows.Forms.Button();
            this.btnSelectBankAccount = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.hlpSelectAccount = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.dgAccount)).BeginInit();
            this.SuspendLayout();
            // 
            // dgAccount
            // 
            this.dgAccount.AllowUserToAddRows = false;
            this.dgAccount.AllowUserToDeleteRows = false;
            this.dgAccount.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgAccount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.Padding = new System.Windows.Forms.Padding(2);
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.ControlLightLight;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAccount.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgAccount.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAccount.EnableHeadersVisualStyles = false;
            this.dgAccount.GridColor = System.Drawing.SystemColors.Control;
            this.dgAccount.Location = new System.Drawing.Point(9, 12);
            this.dgAccount.MultiSelect = false;
            this.dgAccount.Name = "dgAccount";
            this.dgAccount.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.ControlDark;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.GrayText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAccount.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgAccount.RowHeadersWidth = 25;
            rowStyle.ForeColor = System.Drawing.Color.Black;
            rowStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgAccount.RowsDefaultCellStyle = rowStyle;
            this.dgAccount.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgAccount.Size = new System.Drawing.Size(400, 227);
            this.dgAccount.TabIndex = 0;
            this.dgAccount.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAccount_CellContentClick);
            this.dgAccount.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgAccount_DataBindingComplete);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(415, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(72, 28);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnEditBankAccount
            // 
            this.btnEditBankAccount.Location = new System.Drawing.Point(415, 53);
            this.btnEditBankAccount.Name = "btnEditBankAccount";
            this.btnEditBankAccount.Size = new System.Drawing.Size(72, 28);
            this.btnEditBankAccount.TabIndex = 2;
            this.btnEditBankAccount.Text = "&Edit";
            this.btnEditBankAccount.UseVisualStyleBackColor = true;
            this.btnEditBankAccount.Click += new System.EventHandler(this.btnEditBankAccount_Click);
            // 
            // btnDeleteBankAccount
            // 
            this.btnDeleteBankAccount.Location = new System.Drawing.Point(415, 94);
            this.btnDeleteBankAccount.Name = "btnDeleteBankAccount";
            this.btnDeleteBankAccount.Size = new System.Drawing.Size(72, 28);
            this.btnDeleteBankAccount.TabIndex = 3;
            this.btnDeleteBankAccount.Text = "&Delete";
            this.btnDeleteBankAccount.UseVisualStyleBackColor = true;
            this.btnDeleteBankAccount.Click += new System.EventHandler(this.btnDeleteBankAccount_Click);
            // 
            // btnSelectBankAccount
            // 
            this.btnSelectBankAccount.Location = new System.Drawing.Point(415, 135);
            this.btnSelectBankAccount.Name = "btnSelectBankAccount";
            this.btnSelectBankAccount.Size = new System.Drawing.Size(72, 28);
            this.btnSelectBankAccount.TabIndex = 4;
            this.btnSelectBankAccount.Text = "&Select";
            this.btnSelectBankAccount.UseVisualStyleBackColor = true;
            this.btnSelectBankAccount.Click += new System.EventHandler(this.btnSelectBankAccount_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(415, 176);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 28);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmAccountSel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 251);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSelectBankAccount);
            this.Controls.Add(this.btnDeleteBankAccount);
            this.Controls.Add(this.btnEditBankAccount);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.dgAccount);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmAccountSel";
            this.Text = "Select Current Bank Account";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmAccountSel_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAccountSel_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dgAccount)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.DataGridView dgAccount;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnEditBankAccount;
        private System.Windows.Forms.Button btnDeleteBankAccount;
        private System.Windows.Forms.Button btnSelectBankAccount;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.HelpProvider hlpSelectAccount;
    }
}
