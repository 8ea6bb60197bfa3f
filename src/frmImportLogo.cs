/*
 * Lets the user pick a JPEG and copies it to logo.jpg in the reports folder under the
 * application's startup path, asking for confirmation before replacing an existing logo.
 * FileImported tells the caller the outcome once the form closes.
 */
using System;
using System.Windows.Forms;
using VALDERO.DataObjects;

namespace VALDERO {
    public partial class frmImportLogo : Form {
        /// <summary>
        /// Set true only after a successful copy. A failed copy or a declined overwrite sets it
        /// false, and Cancel leaves it unchanged.
        /// </summary>
        public bool FileImported = false;

        public frmImportLogo() {
            InitializeComponent();
        }

        private void btnFind_Click(object sender, EventArgs e) {
            if (ofdGetLogo.ShowDialog() == DialogResult.OK) {
                txtLogoFileName.Text = ofdGetLogo.FileName;
            } else {
                FileImported = false;
            }
        }

        private void btnSave_Click(object sender, EventArgs e) {
            // The destination name is fixed, so every import replaces the same file.
            string strLogoFile = Application.StartupPath + "//reports" + "//logo.jpg";
            if (System.IO.File.Exists(strLogoFile)) {
                if (MessageBox.Show("A logo has previousely been imported.\n Do you wish to overwrite it with this new one?", "Journal Save", MessageBoxButtons.YesNo) == DialogResult.No) {
                    FileImported = false;
                    return;
                }
            }

            Cursor.Current = Cursors.WaitCursor;
            try {
                // Copies whatever path is in the text box, which may have been typed by hand. An
                // empty or missing path throws and lands in the catch, which leaves the form open.
                System.IO.File.Copy(txtLogoFileName.Text, strLogoFile, true);
                MessageBox.Show("Successfully imported logo file ");
                Cursor.Current = Cursors.Default;
                FileImported = true;
                Close();
            } catch (Exception Ex) {
                MessageBox.Show("Logo Import failed Failed \n" + Ex.Message);
                Cursor.Current = Cursors.Default;
                FileImported = false;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            Close();
        }
    }
}
