using System;
using System.Globalization;
using System.Windows.Forms;
using VALDERO.BusinessObjects;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// System Maintenance: the upkeep that no other screen offers. That is the GST cost centre,
    /// whose code, description and rate COA.GSTRate, InvoiceLine and the GST reports read from
    /// tblGSTCostCentre's row 1.
    /// </summary>
    public partial class frmSysMaint : Form
    {
        /// <summary>The one cost centre the program reads: COA.GSTRate and InvoiceLine ask for id 1.</summary>
        internal const long GSTCOSTCENTREID = 1;

        private GSTCostCentre myGST;

        public frmSysMaint()
        {
            InitializeComponent();
            myGST = new GSTCostCentre(GSTCOSTCENTREID);
            fillFields();
        }

        private void fillFields()
        {
            txtGSTCode.Text = myGST.GSTCode;
            txtGSTDesc.Text = myGST.GSTDescription;
            txtGSTRate.Text = myGST.GSTRate.ToString("0.00");
        }

        /// <summary>
        /// Checks the entries and, when they pass, writes them to the cost centre and saves it.
        /// Returns null when saved, otherwise the message to show; a VALDEROError message starts
        /// with its number. Nothing is written when a check fails.
        /// </summary>
        internal static string SaveGST(GSTCostCentre gst, string code, string description, string rateText)
        {
            code = (code ?? "").Trim();
            description = (description ?? "").Trim();
            rateText = VALDEROLibrary.RemoveString((rateText ?? "").Trim(), "%").Trim();

            if (code == "")
            {
                return "The GST Code must be entered";
            }
            if (description == "")
            {
                return "The GST Description must be entered";
            }
            decimal rate;
            if (!decimal.TryParse(rateText, NumberStyles.Number, CultureInfo.CurrentCulture, out rate))
            {
                return ErrorText(1028);
            }
            if (rate <= 0 || rate > 100)
            {
                return ErrorText(1029);
            }

            gst.GSTCode = code;
            gst.GSTDescription = description;
            gst.GSTRate = rate;
            gst.Save();
            return null;
        }

        private static string ErrorText(int errorNo)
        {
            VALDEROError err = new VALDEROError(errorNo);
            return err.errorNo + ": " + err.errorMessage;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string message;
            try
            {
                message = SaveGST(myGST, txtGSTCode.Text, txtGSTDesc.Text, txtGSTRate.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in Saving to Database: " + ex.Message, "Save Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (message != null)
            {
                MessageBox.Show(message, "System Maintenance");
                if (message.StartsWith("1028") || message.StartsWith("1029"))
                {
                    txtGSTRate.Focus();
                    txtGSTRate.SelectAll();
                }
                else if (txtGSTCode.Text.Trim() == "")
                {
                    txtGSTCode.Focus();
                }
                else
                {
                    txtGSTDesc.Focus();
                }
                return;
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmSysMaint_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The menu opened this form with the main menu disabled.
            AFIcontrol.Instance.ToolstripSet("active");
        }

        private void frmSysMaint_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "10");
        }
    }
}
