namespace VALDERO.VALDEROMainForms
{
    partial class frmInvoiceRecon
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
            this.txtInvoiceNo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCoa = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.dgRecon = new VALDERODataGridView();
            this.recDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvPayer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvGSTFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvNet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvGST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvCOA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.InvCOADesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payCOAID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label3 = new System.Windows.Forms.Label();
            this.dgPayments = new VALDERODataGridView();
            this.PayNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.payAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PayRef = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PaySelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtCustomer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnEnter = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtPaymentAmount = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRecon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPayments)).BeginInit();
            this.SuspendLayout();
            // 
            // txtInvoiceNo
            // 
            this.txtInvoiceNo.Location = new System.Drawing.Point(113, 11);
            this.txtInvoiceNo.Name = "txtInvoiceNo";
            this.txtInvoiceNo.Size = new System.Drawing.Size(126, 20);
            this.txtInvoiceNo.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Invoice Number";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCoa);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.dgRecon);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.dgPayments);
            this.panel1.Controls.Add(this.txtCustomer);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Location = new System.Drawing.Point(6, 77);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(755, 362);
            this.panel1.TabIndex = 3;
            // 
            // btnCoa
            // 
            this.btnCoa.Location = new System.Drawing.Point(563, 181);
            this.btnCoa.Name = "btnCoa";
            this.btnCoa.Size = new System.Drawing.Size(62, 19);
            this.btnCoa.TabIndex = 6;
            this.btnCoa.Text = "COA";
            this.btnCoa.UseVisualStyleBackColor = true;
            this.btnCoa.Click += new System.EventHandler(this.btnCoa_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(9, 185);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Cashbook entry";
            // 
            // dgRecon
            // 
            this.dgRecon.AllowUserToAddRows = false;
            this.dgRecon.AllowUserToDeleteRows = false;
            this.dgRecon.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgRecon.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.recDate,
            this.InvPayer,
            this.InvNo,
            this.InvAmount,
            this.InvGSTFlag,
            this.InvNet,
            this.InvGST,
            this.InvCOA,
            this.InvCOADesc,
            this.payCOAID});
            this.dgRecon.Location = new System.Drawing.Point(6, 206);
            this.dgRecon.Name = "dgRecon";
            this.dgRecon.Size = new System.Drawing.Size(715, 133);
            this.dgRecon.TabIndex = 4;
            // 
            // recDate
            // 
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.Color.Black;
            this.recDate.DefaultCellStyle = dataGridViewCellStyle18;
            this.recDate.HeaderText = "Date";
            this.recDate.Name = "recDate";
            this.recDate.ReadOnly = true;
            this.recDate.Width = 80;
            // 
            // InvPayer
            // 
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.Color.Black;
            this.InvPayer.DefaultCellStyle = dataGridViewCellStyle19;
            this.InvPayer.HeaderText = "Payer";
            this.InvPayer.Name = "InvPayer";
            this.InvPayer.ReadOnly = true;
            // 
            // InvNo
            // 
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.Color.Black;
            this.InvNo.DefaultCellStyle = dataGridViewCellStyle20;
            this.InvNo.HeaderText = "Ref No";
            this.InvNo.Name = "InvNo";
            this.InvNo.ReadOnly = true;
            this.InvNo.Width = 60;
            // 
            // InvAmount
            // 
            dataGridViewCellStyle21.Format = "C2";
            dataGridViewCellStyle21.NullValue = null;
            dataGridViewCellStyle21.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle21.SelectionForeColor = System.Drawing.Color.Black;
            this.InvAmount.DefaultCellStyle = dataGridViewCellStyle21;
            this.InvAmount.HeaderText = "Amount";
            this.InvAmount.Name = "InvAmount";
            this.InvAmount.ReadOnly = true;
            this.InvAmount.Width = 80;
            // 
            // InvGSTFlag
            // 
            dataGridViewCellStyle22.Format = "C2";
            dataGridViewCellStyle22.NullValue = null;
            dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle22.SelectionForeColor = System.Drawing.Color.Black;
            this.InvGSTFlag.DefaultCellStyle = dataGridViewCellStyle22;
            this.InvGSTFlag.HeaderText = "GST Flag";
            this.InvGSTFlag.Name = "InvGSTFlag";
            this.InvGSTFlag.ReadOnly = true;
            this.InvGSTFlag.Width = 60;
            // 
            // InvNet
            // 
            dataGridViewCellStyle23.Format = "C2";
            dataGridViewCellStyle23.NullValue = null;
            dataGridViewCellStyle23.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle23.SelectionForeColor = System.Drawing.Color.Black;
            this.InvNet.DefaultCellStyle = dataGridViewCellStyle23;
            this.InvNet.HeaderText = "Net Amount";
            this.InvNet.Name = "InvNet";
            this.InvNet.ReadOnly = true;
            this.InvNet.Width = 80;
            // 
            // InvGST
            // 
            dataGridViewCellStyle24.Format = "C2";
            dataGridViewCellStyle24.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle24.SelectionForeColor = System.Drawing.Color.Black;
            this.InvGST.DefaultCellStyle = dataGridViewCellStyle24;
            this.InvGST.HeaderText = "GST";
            this.InvGST.Name = "InvGST";
            this.InvGST.ReadOnly = true;
            this.InvGST.Width = 60;
            // 
            // InvCOA
            // 
            dataGridViewCellStyle25.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle25.SelectionForeColor = System.Drawing.Color.Black;
            this.InvCOA.DefaultCellStyle = dataGridViewCellStyle25;
            this.InvCOA.HeaderText = "COA";
            this.InvCOA.Name = "InvCOA";
            this.InvCOA.Width = 50;
            // 
            // InvCOADesc
            // 
            dataGridViewCellStyle26.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle26.SelectionForeColor = System.Drawing.Color.Black;
            this.InvCOADesc.DefaultCellStyle = dataGridViewCellStyle26;
            this.InvCOADesc.HeaderText = "Description";
            this.InvCOADesc.Name = "InvCOADesc";
            this.InvCOADesc.ReadOnly = true;
            // 
            // payCOAID
            // 
            this.payCOAID.HeaderText = "COA ID";
            this.payCOAID.Name = "payCOAID";
            this.payCOAID.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(9, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(135, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Non Banked Payments";
            // 
            // dgPayments
            // 
            this.dgPayments.AllowUserToAddRows = false;
            this.dgPayments.AllowUserToDeleteRows = false;
            this.dgPayments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgPayments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.PayNo,
            this.PayDate,
            this.payAmount,
            this.PayRef,
            this.PaySelect});
            this.dgPayments.Location = new System.Drawing.Point(6, 61);
            this.dgPayments.Name = "dgPayments";
            this.dgPayments.Size = new System.Drawing.Size(393, 101);
            this.dgPayments.TabIndex = 2;
            this.dgPayments.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgPayments_CellMouseUp);
            // 
            // PayNo
            // 
            this.PayNo.HeaderText = "Payment No";
            this.PayNo.Name = "PayNo";
            this.PayNo.Visible = false;
            // 
            // PayDate
            // 
            dataGridViewCellStyle27.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle27.SelectionForeColor = System.Drawing.Color.Black;
            this.PayDate.DefaultCellStyle = dataGridViewCellStyle27;
            this.PayDate.HeaderText = "Date";
            this.PayDate.Name = "PayDate";
            this.PayDate.ReadOnly = true;
            this.PayDate.Width = 80;
            // 
            // payAmount
            // 
            dataGridViewCellStyle28.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle28.SelectionForeColor = System.Drawing.Color.Black;
            this.payAmount.DefaultCellStyle = dataGridViewCellStyle28;
            this.payAmount.HeaderText = "Amount";
            this.payAmount.Name = "payAmount";
            this.payAmount.ReadOnly = true;
            // 
            // PayRef
            // 
            dataGridViewCellStyle29.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle29.SelectionForeColor = System.Drawing.Color.Black;
            this.PayRef.DefaultCellStyle = dataGridViewCellStyle29;
            this.PayRef.HeaderText = "Reference";
            this.PayRef.Name = "PayRef";
            this.PayRef.ReadOnly = true;
            // 
            // PaySelect
            // 
            dataGridViewCellStyle30.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle30.NullValue = false;
            dataGridViewCellStyle30.SelectionBackColor = System.Drawing.Color.White;
            dataGridViewCellStyle30.SelectionForeColor = System.Drawing.Color.Black;
            this.PaySelect.DefaultCellStyle = dataGridViewCellStyle30;
            this.PaySelect.HeaderText = "";
            this.PaySelect.Name = "PaySelect";
            this.PaySelect.Width = 20;
            // 
            // txtCustomer
            // 
            this.txtCustomer.Location = new System.Drawing.Point(107, 11);
            this.txtCustomer.Name = "txtCustomer";
            this.txtCustomer.ReadOnly = true;
            this.txtCustomer.Size = new System.Drawing.Size(126, 20);
            this.txtCustomer.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Customer Name";
            // 
            // btnEnter
            // 
            this.btnEnter.Location = new System.Drawing.Point(36, 445);
            this.btnEnter.Name = "btnEnter";
            this.btnEnter.Size = new System.Drawing.Size(86, 28);
            this.btnEnter.TabIndex = 4;
            this.btnEnter.Text = "Enter";
            this.btnEnter.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(144, 445);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 27);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(245, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(32, 22);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Payment Amount";
            // 
            // txtPaymentAmount
            // 
            this.txtPaymentAmount.Location = new System.Drawing.Point(113, 37);
            this.txtPaymentAmount.Name = "txtPaymentAmount";
            this.txtPaymentAmount.Size = new System.Drawing.Size(126, 20);
            this.txtPaymentAmount.TabIndex = 1;
            // 
            // frmInvoiceRecon
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(809, 484);
            this.Controls.Add(this.txtPaymentAmount);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnEnter);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtInvoiceNo);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInvoiceRecon";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Invoice Recon";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgRecon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgPayments)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private VALDERODataGridView dgPayments;
        private System.Windows.Forms.TextBox txtCustomer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnEnter;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnCoa;
        private System.Windows.Forms.Label label4;
        private VALDERODataGridView dgRecon;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtPaymentAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn payAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn PayRef;
        private System.Windows.Forms.DataGridViewCheckBoxColumn PaySelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn recDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvPayer;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvAmount;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvGSTFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvNet;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvGST;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvCOA;
        private System.Windows.Forms.DataGridViewTextBoxColumn InvCOADesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn payCOAID;
    }
}
