namespace VALDERO
{
    partial class frmCOA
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
            this.dgCOA = new System.Windows.Forms.DataGridView();
            this.lblFind = new System.Windows.Forms.Label();
            this.txtFind = new System.Windows.Forms.TextBox();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpDetails = new System.Windows.Forms.GroupBox();
            this.lblCOAName = new System.Windows.Forms.Label();
            this.txtCOAName = new System.Windows.Forms.TextBox();
            this.lblCOAType = new System.Windows.Forms.Label();
            this.cboCOAType = new System.Windows.Forms.ComboBox();
            this.lblCOADesc = new System.Windows.Forms.Label();
            this.txtCOADesc = new System.Windows.Forms.TextBox();
            this.lblGST = new System.Windows.Forms.Label();
            this.cboGST = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.dgCOA)).BeginInit();
            this.grpDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgCOA
            // 
            this.dgCOA.AllowUserToAddRows = false;
            this.dgCOA.AllowUserToDeleteRows = false;
            this.dgCOA.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
            this.dgCOA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.Padding = new System.Windows.Forms.Padding(2);
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.ControlLightLight;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgCOA.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgCOA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgCOA.EnableHeadersVisualStyles = false;
            this.dgCOA.GridColor = System.Drawing.SystemColors.Control;
            this.dgCOA.Location = new System.Drawing.Point(9, 12);
            this.dgCOA.MultiSelect = false;
            this.dgCOA.Name = "dgCOA";
            this.dgCOA.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.ControlDark;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.ControlLightLight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.GrayText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgCOA.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.dgCOA.RowHeadersWidth = 25;
            rowStyle.ForeColor = System.Drawing.Color.Black;
            rowStyle.SelectionBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.dgCOA.RowsDefaultCellStyle = rowStyle;
            this.dgCOA.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgCOA.Size = new System.Drawing.Size(460, 260);
            this.dgCOA.TabIndex = 0;
            this.dgCOA.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgCOA.SelectionChanged += new System.EventHandler(this.dgCOA_SelectionChanged);
            this.dgCOA.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dgCOA_DataBindingComplete);
            this.dgCOA.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgCOA_CellDoubleClick);
            this.dgCOA.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgCOA_KeyDown);
            // 
            // lblFind
            // 
            this.lblFind.AutoSize = true;
            this.lblFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFind.Location = new System.Drawing.Point(9, 283);
            this.lblFind.Name = "lblFind";
            this.lblFind.Size = new System.Drawing.Size(27, 13);
            this.lblFind.Text = "Find";
            // 
            // txtFind
            // 
            this.txtFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFind.Location = new System.Drawing.Point(60, 280);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(200, 20);
            this.txtFind.TabIndex = 1;
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(476, 12);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(72, 28);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "&Select";
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnNew
            // 
            this.btnNew.Location = new System.Drawing.Point(476, 12);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(72, 28);
            this.btnNew.TabIndex = 3;
            this.btnNew.Text = "&New";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(476, 53);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 28);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Sa&ve";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(476, 94);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(72, 28);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "&Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(476, 135);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // grpDetails
            // 
            this.grpDetails.Controls.Add(this.lblCOAName);
            this.grpDetails.Controls.Add(this.txtCOAName);
            this.grpDetails.Controls.Add(this.lblCOAType);
            this.grpDetails.Controls.Add(this.cboCOAType);
            this.grpDetails.Controls.Add(this.lblCOADesc);
            this.grpDetails.Controls.Add(this.txtCOADesc);
            this.grpDetails.Controls.Add(this.lblGST);
            this.grpDetails.Controls.Add(this.cboGST);
            this.grpDetails.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDetails.Location = new System.Drawing.Point(9, 282);
            this.grpDetails.Name = "grpDetails";
            this.grpDetails.Size = new System.Drawing.Size(539, 112);
            this.grpDetails.TabIndex = 7;
            this.grpDetails.TabStop = false;
            this.grpDetails.Text = "Chart of Account Details";
            // 
            // lblCOAName
            // 
            this.lblCOAName.AutoSize = true;
            this.lblCOAName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOAName.Location = new System.Drawing.Point(15, 28);
            this.lblCOAName.Name = "lblCOAName";
            this.lblCOAName.Size = new System.Drawing.Size(29, 13);
            this.lblCOAName.Text = "COA";
            // 
            // txtCOAName
            // 
            this.txtCOAName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCOAName.Location = new System.Drawing.Point(100, 25);
            this.txtCOAName.MaxLength = 10;
            this.txtCOAName.Name = "txtCOAName";
            this.txtCOAName.Size = new System.Drawing.Size(100, 20);
            this.txtCOAName.TabIndex = 0;
            this.txtCOAName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            // 
            // lblCOAType
            // 
            this.lblCOAType.AutoSize = true;
            this.lblCOAType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOAType.Location = new System.Drawing.Point(230, 28);
            this.lblCOAType.Name = "lblCOAType";
            this.lblCOAType.Size = new System.Drawing.Size(31, 13);
            this.lblCOAType.Text = "Type";
            // 
            // cboCOAType
            // 
            this.cboCOAType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCOAType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCOAType.Location = new System.Drawing.Point(290, 25);
            this.cboCOAType.Name = "cboCOAType";
            this.cboCOAType.Size = new System.Drawing.Size(120, 21);
            this.cboCOAType.TabIndex = 1;
            this.cboCOAType.SelectedIndexChanged += new System.EventHandler(this.cboCOAType_SelectedIndexChanged);
            // 
            // lblCOADesc
            // 
            this.lblCOADesc.AutoSize = true;
            this.lblCOADesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCOADesc.Location = new System.Drawing.Point(15, 56);
            this.lblCOADesc.Name = "lblCOADesc";
            this.lblCOADesc.Size = new System.Drawing.Size(60, 13);
            this.lblCOADesc.Text = "Description";
            // 
            // txtCOADesc
            // 
            this.txtCOADesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtCOADesc.Location = new System.Drawing.Point(100, 53);
            this.txtCOADesc.MaxLength = 50;
            this.txtCOADesc.Name = "txtCOADesc";
            this.txtCOADesc.Size = new System.Drawing.Size(420, 20);
            this.txtCOADesc.TabIndex = 2;
            // 
            // lblGST
            // 
            this.lblGST.AutoSize = true;
            this.lblGST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGST.Location = new System.Drawing.Point(15, 84);
            this.lblGST.Name = "lblGST";
            this.lblGST.Size = new System.Drawing.Size(50, 13);
            this.lblGST.Text = "GST Flag";
            // 
            // cboGST
            // 
            this.cboGST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboGST.Location = new System.Drawing.Point(100, 81);
            this.cboGST.Name = "cboGST";
            this.cboGST.Size = new System.Drawing.Size(60, 21);
            this.cboGST.TabIndex = 3;
            // 
            // frmCOA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(560, 404);
            this.Controls.Add(this.grpDetails);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnNew);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.lblFind);
            this.Controls.Add(this.dgCOA);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCOA";
            this.Text = "Chart of Accounts";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmCOA_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmCOA_HelpRequested);
            this.Shown += new System.EventHandler(this.frmCOA_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgCOA)).EndInit();
            this.grpDetails.ResumeLayout(false);
            this.grpDetails.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dgCOA;
        private System.Windows.Forms.Label lblFind;
        private System.Windows.Forms.TextBox txtFind;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.GroupBox grpDetails;
        private System.Windows.Forms.Label lblCOAName;
        private System.Windows.Forms.TextBox txtCOAName;
        private System.Windows.Forms.Label lblCOAType;
        private System.Windows.Forms.ComboBox cboCOAType;
        private System.Windows.Forms.Label lblCOADesc;
        private System.Windows.Forms.TextBox txtCOADesc;
        private System.Windows.Forms.Label lblGST;
        private System.Windows.Forms.ComboBox cboGST;
    }
}
