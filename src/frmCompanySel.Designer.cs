namespace VALDERO
{
    partial class frmCompanySel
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
            this.dgCompany = new System.Windows.Forms.DataGridView();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.btnActive = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.grpCompany = new System.Windows.Forms.GroupBox();
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.lblABN = new System.Windows.Forms.Label();
            this.txtABN = new System.Windows.Forms.TextBox();
            this.lblPhoneNo = new System.Windows.Forms.Label();
            this.txtPhoneNo = new System.Windows.Forms.TextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.grpInvoice = new System.Windows.Forms.GroupBox();
            this.lblBSB = new System.Windows.Forms.Label();
            this.txtBSB = new System.Windows.Forms.TextBox();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.lblAccountNo = new System.Windows.Forms.Label();
            this.txtAccountNo = new System.Windows.Forms.TextBox();
            this.lblStationery = new System.Windows.Forms.Label();
            this.rbDefault = new System.Windows.Forms.RadioButton();
            this.rbPreprinted = new System.Windows.Forms.RadioButton();
            this.rbLogo = new System.Windows.Forms.RadioButton();
            this.btnImportLogo = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgCompany)).BeginInit();
            this.grpCompany.SuspendLayout();
            this.grpInvoice.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgCompany
            // 
            this.dgCompany.AllowUserToAddRows = false;
            this.dgCompany.AllowUserToDeleteRows = false;
            this.dgCompany.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgCompany.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.Padding = new System.Windows.Forms.Padding(2);
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.ControlLightLight;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgCompany.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgCompany.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCompany.EnableHeadersVisualStyles = false;
            this.dgCompany.GridColor = System.Drawing.SystemColors.Control;
            this.dgCompany.Location = new System.Drawing.Point(9, 12);
            this.dgCompany.MultiSelect = false;
            this.dgCompany.Name = "dgCompany";
            this.dgCompany.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.ControlDark;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.GrayText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgCompany.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgCompany.RowHeadersWidth = 25;
            rowStyle.ForeColor = System.Drawing.Color.Black;
            rowStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgCompany.RowsDefaultCellStyle = rowStyle;
            this.dgCompany.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgCompany.Size = new System.Drawing.Size(470, 200);
            this.dgCompany.TabIndex = 0;
            this.dgCompany.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgCompany.SelectionChanged += new System.EventHandler(this.dgCompany_SelectionChanged);
            this.dgCompany.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgCompany_DataBindingComplete);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(488, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(90, 28);
            this.btnNew.TabIndex = 1;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(488, 47);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(90, 28);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Sa&ve";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(488, 82);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 28);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(488, 117);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(90, 28);
            this.btnDefault.TabIndex = 4;
            this.btnDefault.Text = "Set De&fault";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnActive
            // 
            this.btnActive.Location = new System.Drawing.Point(488, 152);
            this.btnActive.Name = "btnActive";
            this.btnActive.Size = new System.Drawing.Size(90, 28);
            this.btnActive.TabIndex = 5;
            this.btnActive.Text = "Set &Active";
            this.btnActive.UseVisualStyleBackColor = true;
            this.btnActive.Click += new System.EventHandler(this.btnActive_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(488, 187);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(9, 220);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(200, 13);
            this.lblStatus.Text = "";
            // 
            // grpCompany
            // 
            this.grpCompany.Controls.Add(this.lblCompanyName);
            this.grpCompany.Controls.Add(this.txtCompanyName);
            this.grpCompany.Controls.Add(this.lblABN);
            this.grpCompany.Controls.Add(this.txtABN);
            this.grpCompany.Controls.Add(this.lblPhoneNo);
            this.grpCompany.Controls.Add(this.txtPhoneNo);
            this.grpCompany.Controls.Add(this.lblAddress);
            this.grpCompany.Controls.Add(this.txtAddress);
            this.grpCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCompany.Location = new System.Drawing.Point(9, 242);
            this.grpCompany.Name = "grpCompany";
            this.grpCompany.Size = new System.Drawing.Size(569, 132);
            this.grpCompany.TabIndex = 7;
            this.grpCompany.TabStop = false;
            this.grpCompany.Text = "Company Details";
            // 
            // lblCompanyName
            // 
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCompanyName.Location = new System.Drawing.Point(15, 28);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Size = new System.Drawing.Size(82, 13);
            this.lblCompanyName.Text = "Company Name";
            // 
            // txtCompanyName
            // 
            this.txtCompanyName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCompanyName.Location = new System.Drawing.Point(110, 25);
            this.txtCompanyName.MaxLength = 40;
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(300, 20);
            this.txtCompanyName.TabIndex = 0;
            // 
            // lblABN
            // 
            this.lblABN.AutoSize = true;
            this.lblABN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblABN.Location = new System.Drawing.Point(15, 56);
            this.lblABN.Name = "lblABN";
            this.lblABN.Size = new System.Drawing.Size(29, 13);
            this.lblABN.Text = "ABN";
            // 
            // txtABN
            // 
            this.txtABN.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtABN.Location = new System.Drawing.Point(110, 53);
            this.txtABN.MaxLength = 20;
            this.txtABN.Name = "txtABN";
            this.txtABN.Size = new System.Drawing.Size(150, 20);
            this.txtABN.TabIndex = 1;
            // 
            // lblPhoneNo
            // 
            this.lblPhoneNo.AutoSize = true;
            this.lblPhoneNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPhoneNo.Location = new System.Drawing.Point(300, 56);
            this.lblPhoneNo.Name = "lblPhoneNo";
            this.lblPhoneNo.Size = new System.Drawing.Size(55, 13);
            this.lblPhoneNo.Text = "Phone No";
            // 
            // txtPhoneNo
            // 
            this.txtPhoneNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPhoneNo.Location = new System.Drawing.Point(370, 53);
            this.txtPhoneNo.MaxLength = 20;
            this.txtPhoneNo.Name = "txtPhoneNo";
            this.txtPhoneNo.Size = new System.Drawing.Size(150, 20);
            this.txtPhoneNo.TabIndex = 2;
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddress.Location = new System.Drawing.Point(15, 84);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(45, 13);
            this.lblAddress.Text = "Address";
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.Location = new System.Drawing.Point(110, 81);
            this.txtAddress.MaxLength = 255;
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(410, 36);
            this.txtAddress.TabIndex = 3;
            this.txtAddress.Multiline = true;
            // 
            // grpInvoice
            // 
            this.grpInvoice.Controls.Add(this.lblBSB);
            this.grpInvoice.Controls.Add(this.txtBSB);
            this.grpInvoice.Controls.Add(this.lblAccountName);
            this.grpInvoice.Controls.Add(this.txtAccountName);
            this.grpInvoice.Controls.Add(this.lblAccountNo);
            this.grpInvoice.Controls.Add(this.txtAccountNo);
            this.grpInvoice.Controls.Add(this.lblStationery);
            this.grpInvoice.Controls.Add(this.rbDefault);
            this.grpInvoice.Controls.Add(this.rbPreprinted);
            this.grpInvoice.Controls.Add(this.rbLogo);
            this.grpInvoice.Controls.Add(this.btnImportLogo);
            this.grpInvoice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpInvoice.Location = new System.Drawing.Point(9, 382);
            this.grpInvoice.Name = "grpInvoice";
            this.grpInvoice.Size = new System.Drawing.Size(569, 118);
            this.grpInvoice.TabIndex = 8;
            this.grpInvoice.TabStop = false;
            this.grpInvoice.Text = "Invoice Details";
            // 
            // lblBSB
            // 
            this.lblBSB.AutoSize = true;
            this.lblBSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBSB.Location = new System.Drawing.Point(15, 28);
            this.lblBSB.Name = "lblBSB";
            this.lblBSB.Size = new System.Drawing.Size(28, 13);
            this.lblBSB.Text = "BSB";
            // 
            // txtBSB
            // 
            this.txtBSB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBSB.Location = new System.Drawing.Point(110, 25);
            this.txtBSB.MaxLength = 20;
            this.txtBSB.Name = "txtBSB";
            this.txtBSB.Size = new System.Drawing.Size(100, 20);
            this.txtBSB.TabIndex = 0;
            // 
            // lblAccountName
            // 
            this.lblAccountName.AutoSize = true;
            this.lblAccountName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountName.Location = new System.Drawing.Point(230, 28);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(78, 13);
            this.lblAccountName.Text = "Account Name";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountName.Location = new System.Drawing.Point(320, 25);
            this.txtAccountName.MaxLength = 50;
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(200, 20);
            this.txtAccountName.TabIndex = 1;
            // 
            // lblAccountNo
            // 
            this.lblAccountNo.AutoSize = true;
            this.lblAccountNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccountNo.Location = new System.Drawing.Point(15, 56);
            this.lblAccountNo.Name = "lblAccountNo";
            this.lblAccountNo.Size = new System.Drawing.Size(62, 13);
            this.lblAccountNo.Text = "Account No";
            // 
            // txtAccountNo
            // 
            this.txtAccountNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountNo.Location = new System.Drawing.Point(110, 53);
            this.txtAccountNo.MaxLength = 20;
            this.txtAccountNo.Name = "txtAccountNo";
            this.txtAccountNo.Size = new System.Drawing.Size(150, 20);
            this.txtAccountNo.TabIndex = 2;
            // 
            // lblStationery
            // 
            this.lblStationery.AutoSize = true;
            this.lblStationery.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStationery.Location = new System.Drawing.Point(15, 86);
            this.lblStationery.Name = "lblStationery";
            this.lblStationery.Size = new System.Drawing.Size(55, 13);
            this.lblStationery.Text = "Stationery";
            // 
            // rbDefault
            // 
            this.rbDefault.AutoSize = true;
            this.rbDefault.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDefault.Location = new System.Drawing.Point(110, 84);
            this.rbDefault.Name = "rbDefault";
            this.rbDefault.Size = new System.Drawing.Size(59, 17);
            this.rbDefault.TabIndex = 3;
            this.rbDefault.Text = "Default";
            this.rbDefault.UseVisualStyleBackColor = true;
            this.rbDefault.Checked = true;
            // 
            // rbPreprinted
            // 
            this.rbPreprinted.AutoSize = true;
            this.rbPreprinted.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPreprinted.Location = new System.Drawing.Point(190, 84);
            this.rbPreprinted.Name = "rbPreprinted";
            this.rbPreprinted.Size = new System.Drawing.Size(77, 17);
            this.rbPreprinted.TabIndex = 4;
            this.rbPreprinted.Text = "Pre-printed";
            this.rbPreprinted.UseVisualStyleBackColor = true;
            // 
            // rbLogo
            // 
            this.rbLogo.AutoSize = true;
            this.rbLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLogo.Location = new System.Drawing.Point(290, 84);
            this.rbLogo.Name = "rbLogo";
            this.rbLogo.Size = new System.Drawing.Size(49, 17);
            this.rbLogo.TabIndex = 5;
            this.rbLogo.Text = "Logo";
            this.rbLogo.UseVisualStyleBackColor = true;
            this.rbLogo.CheckedChanged += new System.EventHandler(this.rbLogo_CheckedChanged);
            // 
            // btnImportLogo
            // 
            this.btnImportLogo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImportLogo.Location = new System.Drawing.Point(370, 78);
            this.btnImportLogo.Name = "btnImportLogo";
            this.btnImportLogo.Size = new System.Drawing.Size(110, 28);
            this.btnImportLogo.TabIndex = 6;
            this.btnImportLogo.Text = "&Import Logo...";
            this.btnImportLogo.UseVisualStyleBackColor = true;
            this.btnImportLogo.Click += new System.EventHandler(this.btnImportLogo_Click);
            // 
            // frmCompanySel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(590, 512);
            this.Controls.Add(this.grpInvoice);
            this.Controls.Add(this.grpCompany);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnActive);
            this.Controls.Add(this.btnDefault);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.dgCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCompanySel";
            this.Text = "Company";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCompanySel_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCompanySel_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.dgCompany)).EndInit();
            this.grpCompany.ResumeLayout(false);
            this.grpCompany.PerformLayout();
            this.grpInvoice.ResumeLayout(false);
            this.grpInvoice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgCompany;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnDefault;
        private System.Windows.Forms.Button btnActive;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.GroupBox grpCompany;
        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label lblABN;
        private System.Windows.Forms.TextBox txtABN;
        private System.Windows.Forms.Label lblPhoneNo;
        private System.Windows.Forms.TextBox txtPhoneNo;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.GroupBox grpInvoice;
        private System.Windows.Forms.Label lblBSB;
        private System.Windows.Forms.TextBox txtBSB;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblAccountNo;
        private System.Windows.Forms.TextBox txtAccountNo;
        private System.Windows.Forms.Label lblStationery;
        private System.Windows.Forms.RadioButton rbDefault;
        private System.Windows.Forms.RadioButton rbPreprinted;
        private System.Windows.Forms.RadioButton rbLogo;
        private System.Windows.Forms.Button btnImportLogo;
    }
}
