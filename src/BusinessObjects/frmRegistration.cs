/*
 * Checks an email address and registration code against codes computed locally for three package
 * names, or starts a trial period. A successful check sets ValidRegistration and Package. After
 * either path the form raises DataAvailable and closes, and the FormClosed handler exits the whole
 * application unless the registration was valid or a trial was just started. The constructors
 * decide whether the trial button is shown, and the Boolean one can pre-set the valid flag. The
 * trial path records an encrypted install date in tblControl and a marker in tblFastchq, and a
 * second trial is refused when that marker is found.
 */
namespace VALDERO.BusinessObjects
{
    using VALDERO.DataObjects;
    using VALDERO.General;
    using System;
    using System.ComponentModel;
    using System.Configuration;
    using System.Data;
    using System.Drawing;
    using System.Management;
    using System.Net.Mail;
    using System.Windows.Forms;

    public class frmRegistration : Form
    {
        /// <summary>
        /// Shown in the warning label; recomputed as 3 minus TryCount after each failed attempt.
        /// </summary>
        private int AttemptsLeft = 3;
        private Button btnFreeTrial;
        private Button btnRegister;
        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label lblWarning;
        private string strComputerId = "";

        private string strPackage = "";
        private TextBox txtEmail;
        private TextBox txtRegistrationCode;
        /// <summary>
        /// Failed attempt count. On the third failure btnRegister_Click no longer returns early, so
        /// it raises DataAvailable and closes with ValidRegistration false, which makes FormClosed
        /// exit the application.
        /// </summary>
        private int TryCount;
        private Boolean blnValidRegistration;
        /// <summary>
        /// Set only after a trial has just been recorded; FormClosed then closes the form instead
        /// of exiting.
        /// </summary>
        private Boolean FirstTrial;

        public frmRegistration()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Only the exact string "Yes" hides the trial button; any other value, including null,
        /// leaves it visible.
        /// </summary>
        public frmRegistration(string NoFreeRegistration)
        {
            this.InitializeComponent();
            if(NoFreeRegistration=="Yes")
            {
                btnFreeTrial.Visible = false;
            }
        }


        /// <summary>
        /// Always hides the trial button. Passing true pre-sets the valid flag, so closing the form
        /// by any route will not exit the application; Package still stays empty.
        /// </summary>
        public frmRegistration(Boolean Reset)
        {
            this.InitializeComponent();

            btnFreeTrial.Visible = false;
            if(Reset == true)
            {
                blnValidRegistration = true;
                
            }
        }


        public event EventHandler DataAvailable;

        /// <summary>
        /// The delegate is copied to a local before the null test, so a handler removed between the
        /// test and the call cannot cause a null invocation. The form always passes null as the
        /// event arguments.
        /// </summary>
        public virtual void OnDataAvailable(EventArgs e)
        {
            EventHandler dataAvailable = this.DataAvailable;
            if (dataAvailable != null)
            {
                dataAvailable(this, e);
            }
        }

        /// <summary>
        /// Tries the code against each package in the fixed order VALDERO, Invoice, VALDEROInvoice
        /// and takes the first match. A validation failure returns without counting an attempt. A
        /// mismatch increments TryCount, clears both boxes and keeps the form open for the first
        /// two failures; the third falls through and closes the form unregistered.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
           
                string email = "";
                string code = "";


                if (this.validateFields())
                {
                    email = this.txtEmail.Text;
                    code = this.txtRegistrationCode.Text;
                    // The processor id is stored for the ComputerId property but does not take
                    // part in the code comparison.
                    strComputerId = this.MyComputerID();
                    // The typed code must match exactly, including case. The email is used
                    // untrimmed, as typed in the box.
                    if (code == createRegistration(email, "VALDERO"))
                    {
                        this.ValidRegistration = true;
                        Package = "VALDERO";
                    }
                    else if (code == createRegistration(email, "Invoice"))
                    {
                        this.ValidRegistration = true;
                        Package = "Invoice";
                    }
                    else if (code == createRegistration(email, "VALDEROInvoice"))
                    {
                        this.ValidRegistration = true;
                        Package = "VALDEROInvoice";
                    }
                    else
                    {
                        this.ValidRegistration = false;
                        this.TryCount++;
                        if (TryCount < 3)
                        {
                            this.txtRegistrationCode.Text = "";
                            this.txtEmail.Text = "";
                            this.txtEmail.Focus();
                            this.AttemptsLeft = 3 - TryCount;
                            this.lblWarning.Text = "Invalid Email / Registration Code combination. No of attempts left " + AttemptsLeft.ToString();
                            this.lblWarning.Visible = true;
                            return;
                        }

                    }
                }
                else
                {
                    return;
                }

          


            OnDataAvailable(null);
            this.Close();
        }

        /// <summary>
        /// Accepts the text only if MailAddress parses it and the parsed Address equals the input.
        /// Input with a display name or extra characters, where the parsed address differs from the
        /// text, is therefore rejected.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks in order that the email is not blank, that it parses, and that the code is not
        /// blank. It stops at the first failure with a message and moves focus to the offending
        /// box. The email is trimmed for these checks only.
        /// </summary>
        private Boolean validateFields()
        {
            if (this.txtEmail.Text.Trim() == "")
            {
                MessageBox.Show("The Email address must not be left blank", "Input  Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                this.txtEmail.Focus();
                return false;

            }

            if (!IsValidEmail(txtEmail.Text.Trim()))
            {
                MessageBox.Show("The Email address is not valid", "Input  Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                this.txtEmail.Focus();
                return false;           
            }
            

            if (this.txtRegistrationCode.Text.Trim() == "")
            {
                MessageBox.Show("The  Registration Code must not be left blank.", "Input  Error", MessageBoxButtons.OK, MessageBoxIcon.Question);
                this.txtRegistrationCode.Focus();
                return false;
            }


            return true;
        }

        /// <summary>
        /// Derives the expected code for one package. It reads a key from the app settings under
        /// the package name, prefixes package-specific text to email plus key, encrypts the result
        /// with CryptorEngine, and picks eight characters at fixed positions.
        /// AppSettingsReader.GetValue throws if the setting is missing.
        /// </summary>
        private string createRegistration(string email, string Package)
        {
            AppSettingsReader reader = new AppSettingsReader();
            string strKey = (string)reader.GetValue(Package, typeof(string));

            string encryptString = email + strKey;
            switch(Package)
            {
                case "VALDERO":
                    encryptString = "VALDERO######" + encryptString;
                    break;
                case "Invoice":
                    encryptString = "Invoice##" + encryptString;
                    break;
                case "VALDEROInvoice":
                    encryptString = "VALDEROInvoice" + encryptString;
                    break;
                default:
                    break;

            }

            string encrypted;
            string registrationCode;
            encrypted = CryptorEngine.Encrypt(encryptString, true);
            
            // The VALDERO branch reads positions no higher than 16, while the other branch reads
            // up to 71. For the other packages the encrypted text must therefore have at least 72
            // characters, or indexing throws IndexOutOfRangeException.
            if (Package == "VALDERO")
            {
                registrationCode = encrypted[0].ToString() + encrypted[8].ToString() + encrypted[4].ToString() + encrypted[10].ToString() + encrypted[13].ToString() + encrypted[6].ToString() + encrypted[2].ToString() + encrypted[16].ToString();
            }
            else
            {
                registrationCode = encrypted[71].ToString() + encrypted[60].ToString() + encrypted[22].ToString() + encrypted[10].ToString() + encrypted[58].ToString() + encrypted[62].ToString() + encrypted[2].ToString() + encrypted[34].ToString();
            }

            return registrationCode;

        }

        /// <summary>
        /// Concatenates the processorID property of every Win32_Processor instance that WMI
        /// reports, with no separator between them. Returns an empty string if none are reported.
        /// </summary>
        private string MyComputerID()
        {
            ManagementClass oMClass = new ManagementClass("win32_processor");
            ManagementObjectCollection colMObjList = oMClass.GetInstances();
            String compid = "";
            foreach (ManagementObject objManagement in colMObjList)
            {
                compid = compid + Convert.ToString(objManagement["processorID"]);
            }
           
            
            return compid;
        }

       


        /// <summary>
        /// Writes a trial only when the tblControl row with SYS_ID 0 has an empty INSTALL_DATE. If
        /// the tblFastchq row for company 1 already carries REF_NO "1077", the trial is refused
        /// with a message. Otherwise today's date as yyyyMMdd, joined with TrialDateHashCode, is
        /// encrypted into INSTALL_DATE and the marker is written. In every case the form raises
        /// DataAvailable and closes.
        /// </summary>
        private void btnFreeTrial_Click(object sender, EventArgs e)
        {
            String SQL;
            DataTable dtb = new DataTable();
            AFIdbase dBase = VALDEROLibrary.dataBase();
            SQL = "SELECT * FROM tblControl WHERE SYS_ID = 0";
            dtb = dBase.VALDERODataTable(SQL);
            if (dtb.Rows.Count > 0)
            {
              
                // A non-empty INSTALL_DATE skips the whole block: nothing is written and
                // FirstTrial stays false, so closing exits the application unless the valid flag
                // was pre-set.
                if(VALDEROLibrary.StringNullVal(dtb.Rows[0]["INSTALL_DATE"].ToString()) == "")
                {
                    SQL = "SELECT * FROM tblFastchq WHERE COMPANY_ID = 1";
                    dtb = new DataTable();
                    dtb = dBase.VALDERODataTable(SQL);
                    if (dtb.Rows.Count > 0)
                    {
                        if (VALDEROLibrary.StringNullVal(dtb.Rows[0]["REF_NO"].ToString()) == "1077")
                        {
                            MessageBox.Show("The system has detected that you have already had one trial. You must obtain a Licence code before using the system permanently", "Trial Period", MessageBoxButtons.OK);
                            OnDataAvailable(null);
                            this.Close();
                            return;
                        }
                    }

                    DateTime date = System.DateTime.Today;
                    String strDate = date.ToString("yyyyMMdd");
                    String strInstalldate = VALDEROLibrary.TrialDateHashCode;
                    String dtstr = CryptorEngine.Encrypt(strDate + "##" + strInstalldate,true);
                    SQL = "UPDATE tblControl SET INSTALL_DATE = '" + dtstr + "' WHERE SYS_ID = 0";

                    // The install date is written before the marker, as two separate statements;
                    // if the second one throws, the first is already stored.
                    dBase.executeQuery(SQL);
                    SQL = "UPDATE tblFastchq SET REF_NO = '1077'  WHERE COMPANY_ID = 1";

                    dBase.executeQuery(SQL);
                    FirstTrial = true;
                    
                }
            }
            OnDataAvailable(null);
            this.Close();
        }

        /// <summary>
        /// Runs after every close, including those made by the button handlers. Without a valid
        /// registration it calls Application.Exit, unless a trial was started during this showing
        /// of the form.
        /// </summary>
        private void frmRegistration_FormClosed(object sender, FormClosedEventArgs e)
        {
            if(this.blnValidRegistration == false)
            {
                if(FirstTrial)
                {
                    Close();
                }
                else
                {
                    this.blnValidRegistration = false;
                    Application.Exit();
                }
            }
        }

        private void txtEmail_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Lowercases the email when focus leaves the box, matching the form's instruction that the
        /// address be lower case.
        /// </summary>
        private void txtEmail_Leave(object sender, EventArgs e)
        {
            txtEmail.Text = txtEmail.Text.ToLower();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.txtEmail = new TextBox();
            this.txtRegistrationCode = new TextBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.btnRegister = new Button();
            this.label4 = new Label();
            this.lblWarning = new Label();
            this.btnFreeTrial = new Button();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 11f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0x2b, 20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x70, 0x12);
            this.label1.TabIndex = 0;
            this.label1.Text = "VALDERO Registration";
            this.txtEmail.Location = new Point(0x89, 0x6c);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new Size(0xc7, 20);
            this.txtEmail.TabIndex = 0;
            this.txtEmail.TextChanged += new EventHandler(this.txtEmail_TextChanged);
            this.txtEmail.Leave += new EventHandler(this.txtEmail_Leave);
            this.txtRegistrationCode.Font = new Font("Lucida Console", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.txtRegistrationCode.Location = new Point(0x8a, 0x8a);
            this.txtRegistrationCode.Name = "txtRegistrationCode";
            this.txtRegistrationCode.Size = new Size(0xc5, 0x12);
            this.txtRegistrationCode.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 110);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x49, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Email Address";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(13, 0x91);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x5b, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Registration Code";
            this.btnRegister.Location = new Point(0xdd, 0xc1);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(0x6c, 0x1a);
            this.btnRegister.TabIndex = 3;
            this.btnRegister.Text = "Register";
            this.btnRegister.UseVisualStyleBackColor = true;
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(13, 0x2d);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x16b, 0x1a);
            this.label4.TabIndex = 6;
            this.label4.Text = "Please enter information exactly as it appears on your registration certificate.\r\nThe email address must be lower case.";
            this.lblWarning.AutoSize = true;
            this.lblWarning.ForeColor = Color.Red;
            this.lblWarning.Location = new Point(20, 0x4f);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Size = new Size(0x13c, 13);
            this.lblWarning.TabIndex = 7;
            this.lblWarning.Text = "Invalid Email / Registration Code combination. No of attempts left ";
            this.lblWarning.Visible = false;
            this.btnFreeTrial.Location = new Point(0x2e, 0xc1);
            this.btnFreeTrial.Name = "btnFreeTrial";
            this.btnFreeTrial.Size = new Size(0x6c, 0x1a);
            this.btnFreeTrial.TabIndex = 2;
            this.btnFreeTrial.Text = "Start 30 dayFree Trial";
            this.btnFreeTrial.UseVisualStyleBackColor = true;
            this.btnFreeTrial.Click += new EventHandler(this.btnFreeTrial_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1aa, 0xe7);
            base.Controls.Add(this.btnFreeTrial);
            base.Controls.Add(this.lblWarning);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.btnRegister);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txtRegistrationCode);
            base.Controls.Add(this.txtEmail);
            base.Controls.Add(this.label1);
            base.Name = "frmRegistration";
            this.Text = "Unregistered version of VALDERO";
            base.FormClosed += new FormClosedEventHandler(this.frmRegistration_FormClosed);
            base.ResumeLayout(false);
            base.PerformLayout();
        }


        public Boolean ValidRegistration
        {
            get
            {
                return this.blnValidRegistration;
            }
            set
            {
                this.blnValidRegistration = value;
            }
        }

        public string Package
        {
            get
            {
                return this.strPackage;
            }
            set
            {
                this.strPackage = value;
            }
        }

        /// <summary>
        /// Filled by btnRegister_Click once the fields pass validation; before that it is an empty
        /// string.
        /// </summary>
        public string ComputerId
        {
            get
            {
                return this.strComputerId;
            }
            set
            {
                this.strComputerId = value;
            }
        }
    }
}
