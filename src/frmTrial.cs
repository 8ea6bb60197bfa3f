/*
 * Works out the trial days left once, in the constructor. From that number it sets ValidTrial,
 * enables Continue only while days remain, and words the message. Continue just closes; Register
 * sets EnterRegCode first. Closing by any route raises DataAvailable, so a subscriber reads
 * ValidTrial and EnterRegCode after the form is gone.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// Tells the days left of the 30 day trial from the install date that the free trial recorded.
    /// While the trial runs the user may go on; at any time the user may choose to enter a
    /// registration code.
    /// </summary>
    public class frmTrial : Form
    {
        private const int TrialDays = 30;
        private Label lblDaysLeft;
        private Button btnContinue;
        private Button btnRegister;

        public bool ValidTrial;
        public bool EnterRegCode;

        public event EventHandler DataAvailable;

        public frmTrial()
        {
            InitializeComponent();
            // An install 10 days ago gives 30 - 10 = 20 days; an install exactly 30 days ago gives
            // 0, which counts as expired.
            int daysLeft = DaysLeft();
            ValidTrial = daysLeft > 0;
            btnContinue.Enabled = ValidTrial;
            lblDaysLeft.Text = ValidTrial
                ? "You have " + daysLeft + " days left of your " + TrialDays + " day trial."
                : "Your " + TrialDays + " day trial has expired. Enter a registration code to continue using VALDERO.";
        }

        /// <summary>
        /// The install date is stored encrypted as yyyyMMdd##TrialDateHashCode; anything else
        /// leaves no days.
        /// </summary>
        private static int DaysLeft()
        {
            // Reads the row for SYS_ID 0. If there is no row, the Rows[0] index inside the try
            // below throws and the result is 0.
            DataTable dtbl = VALDEROLibrary.dataBase().VALDERODataTable("SELECT INSTALL_DATE FROM tblControl WHERE SYS_ID = 0");
            try
            {
                string[] parts = CryptorEngine.Decrypt(dtbl.Rows[0]["INSTALL_DATE"].ToString(), true).Split(new[] { "##" }, StringSplitOptions.None);
                if (parts.Length != 2 || parts[1] != VALDEROLibrary.TrialDateHashCode)
                {
                    return 0;
                }
                DateTime installDate = DateTime.ParseExact(parts[0], "yyyyMMdd", CultureInfo.InvariantCulture);
                // Days counts whole days between the two dates. An install date in the future
                // gives more than 30. Well past expiry the result goes negative, which the
                // constructor still treats as expired.
                return TrialDays - (DateTime.Today - installDate).Days;
            }
            catch
            {
                return 0;
            }
        }

        private void btnContinue_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            EnterRegCode = true;
            Close();
        }

        private void frmTrial_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (DataAvailable != null)
            {
                DataAvailable(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.lblDaysLeft = new Label();
            this.btnContinue = new Button();
            this.btnRegister = new Button();
            this.SuspendLayout();
            this.lblDaysLeft.Location = new Point(20, 20);
            this.lblDaysLeft.Name = "lblDaysLeft";
            this.lblDaysLeft.Size = new Size(370, 50);
            this.btnContinue.Location = new Point(40, 90);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new Size(140, 26);
            this.btnContinue.Text = "Continue Trial";
            this.btnContinue.Click += new EventHandler(this.btnContinue_Click);
            this.btnRegister.Location = new Point(220, 90);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(140, 26);
            this.btnRegister.Text = "Enter Registration Code";
            this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(410, 135);
            this.Controls.Add(this.lblDaysLeft);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnRegister);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTrial";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "VALDERO Trial";
            this.FormClosed += new FormClosedEventHandler(this.frmTrial_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
