namespace VALDERO
{
    partial class frmSysMaint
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
            this.grpGST = new System.Windows.Forms.GroupBox();
            this.lblGSTCode = new System.Windows.Forms.Label();
            this.txtGSTCode = new System.Windows.Forms.TextBox();
            this.lblGSTDesc = new System.Windows.Forms.Label();
            this.txtGSTDesc = new System.Windows.Forms.TextBox();
            this.lblGSTRate = new System.Windows.Forms.Label();
            this.txtGSTRate = new System.Windows.Forms.TextBox();
            this.lblPercent = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpGST.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpGST
            // 
            this.grpGST.Controls.Add(this.lblGSTCode);
            this.grpGST.Controls.Add(this.txtGSTCode);
            this.grpGST.Controls.Add(this.lblGSTDesc);
            this.grpGST.Controls.Add(this.txtGSTDesc);
            this.grpGST.Controls.Add(this.lblGSTRate);
            this.grpGST.Controls.Add(this.txtGSTRate);
            this.grpGST.Controls.Add(this.lblPercent);
            this.grpGST.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpGST.Location = new System.Drawing.Point(12, 12);
            this.grpGST.Name = "grpGST";
            this.grpGST.Size = new System.Drawing.Size(410, 118);
            this.grpGST.TabIndex = 0;
            this.grpGST.TabStop = false;
            this.grpGST.Text = "GST Cost Centre";
            // 
            // lblGSTCode
            // 
            this.lblGSTCode.AutoSize = true;
            this.lblGSTCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGSTCode.Location = new System.Drawing.Point(15, 28);
            this.lblGSTCode.Name = "lblGSTCode";
            this.lblGSTCode.Size = new System.Drawing.Size(55, 13);
            this.lblGSTCode.Text = "GST Code";
            // 
            // txtGSTCode
            // 
            this.txtGSTCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGSTCode.Location = new System.Drawing.Point(110, 25);
            this.txtGSTCode.MaxLength = 10;
            this.txtGSTCode.Name = "txtGSTCode";
            this.txtGSTCode.Size = new System.Drawing.Size(80, 20);
            this.txtGSTCode.TabIndex = 0;
            // 
            // lblGSTDesc
            // 
            this.lblGSTDesc.AutoSize = true;
            this.lblGSTDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGSTDesc.Location = new System.Drawing.Point(15, 56);
            this.lblGSTDesc.Name = "lblGSTDesc";
            this.lblGSTDesc.Size = new System.Drawing.Size(60, 13);
            this.lblGSTDesc.Text = "Description";
            // 
            // txtGSTDesc
            // 
            this.txtGSTDesc.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGSTDesc.Location = new System.Drawing.Point(110, 53);
            this.txtGSTDesc.MaxLength = 50;
            this.txtGSTDesc.Name = "txtGSTDesc";
            this.txtGSTDesc.Size = new System.Drawing.Size(280, 20);
            this.txtGSTDesc.TabIndex = 1;
            // 
            // lblGSTRate
            // 
            this.lblGSTRate.AutoSize = true;
            this.lblGSTRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGSTRate.Location = new System.Drawing.Point(15, 84);
            this.lblGSTRate.Name = "lblGSTRate";
            this.lblGSTRate.Size = new System.Drawing.Size(55, 13);
            this.lblGSTRate.Text = "GST Rate";
            // 
            // txtGSTRate
            // 
            this.txtGSTRate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtGSTRate.Location = new System.Drawing.Point(110, 81);
            this.txtGSTRate.Name = "txtGSTRate";
            this.txtGSTRate.Size = new System.Drawing.Size(80, 20);
            this.txtGSTRate.TabIndex = 2;
            this.txtGSTRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPercent.Location = new System.Drawing.Point(196, 84);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(15, 13);
            this.lblPercent.Text = "%";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(226, 142);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(93, 30);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(329, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(93, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSysMaint
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 184);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpGST);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSysMaint";
            this.Text = "System Maintenance";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSysMaint_FormClosed);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSysMaint_HelpRequested);
            this.grpGST.ResumeLayout(false);
            this.grpGST.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpGST;
        private System.Windows.Forms.Label lblGSTCode;
        private System.Windows.Forms.TextBox txtGSTCode;
        private System.Windows.Forms.Label lblGSTDesc;
        private System.Windows.Forms.TextBox txtGSTDesc;
        private System.Windows.Forms.Label lblGSTRate;
        private System.Windows.Forms.TextBox txtGSTRate;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
