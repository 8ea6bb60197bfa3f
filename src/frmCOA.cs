using System;
using System.Data;
using System.Windows.Forms;
using VALDERO.General;

namespace VALDERO
{
    /// <summary>
    /// The chart of accounts of the active company. Built with no arguments it maintains the chart
    /// (add, change, delete); built with a type and a text it is the picker that the cashbook,
    /// dissection, bank statement import, receipts and invoice payment screens open as a dialog,
    /// and it hands the chosen entry back through AFIcontrol (COASelected, SelectedCOA,
    /// SelectedCOAId, SelectedCOADesc, SelectedCOAFlag).
    /// </summary>
    public partial class frmCOA : Form
    {
        // Column order of the grid; the hidden id must stay at COL_ID.
        private const int COL_NAME = 0;
        private const int COL_TYPE = 1;
        private const int COL_DESC = 2;
        private const int COL_GST = 3;
        private const int COL_ID = 4;

        /// <summary>The types a chart entry can have: income, expense and capital expense.</summary>
        internal static readonly string[] COATypes = new string[] { "I", "E", "C" };
        private static readonly string[] COATypeNames = new string[] { "I - Income", "E - Expense", "C - Capital" };

        private readonly bool blnPicker;
        private readonly string strPickType;
        private COA myCOA;
        // Set while the grid or the fields are being filled, so their change events do nothing.
        private bool blnLoading;

        /// <summary>Maintains the active company's chart of accounts.</summary>
        public frmCOA()
        {
            InitializeComponent();
            blnPicker = false;
            strPickType = "";
            lblFind.Visible = false;
            txtFind.Visible = false;
            btnSelect.Visible = false;
            btnCancel.Text = "&Close";
            cboCOAType.Items.AddRange(COATypeNames);
            FillDatagrid();
            if (dgCOA.Rows.Count == 0)
            {
                NewEntry();
            }
            else
            {
                SelectRow(0);
                myCOA = new COA(CurrentCOAId());
                fillFields();
            }
        }

        /// <summary>
        /// Picks an entry of the chart for a receipt ("I", "R", "JNR"), a payment ("E", "P",
        /// "JNP") or any entry (another type). The list starts at the first entry whose name, or
        /// failing that whose description, begins with COAText.
        /// </summary>
        public frmCOA(string COAType, string COAText)
        {
            InitializeComponent();
            blnPicker = true;
            strPickType = COAType ?? "";
            AFIcontrol.Instance.COASelected = false;

            grpDetails.Visible = false;
            btnNew.Visible = false;
            btnSave.Visible = false;
            btnDelete.Visible = false;
            // The picker has the find box where the maintenance screen has its details.
            btnCancel.Top = btnSelect.Bottom + 13;
            ClientSize = new System.Drawing.Size(ClientSize.Width, txtFind.Bottom + 12);
            AcceptButton = btnSelect;
            Text = "Select Chart of Account";

            FillDatagrid();
            blnLoading = true;
            txtFind.Text = COAText ?? "";
            blnLoading = false;
            SelectRow(FindStart((DataTable)dgCOA.DataSource, txtFind.Text));
        }

        #region Shared logic

        /// <summary>
        /// The condition on COA_TYPE for a picker type. Receipts take income entries; payments
        /// take expense and capital entries, as COA's own look-up by name does for "E". Any other
        /// type, or none, lists every entry.
        /// </summary>
        internal static string TypeCondition(string type)
        {
            switch ((type ?? "").Trim().ToUpper())
            {
                case "I":
                case "R":
                case "JNR":
                    return " AND COA_TYPE = 'I'";
                case "E":
                case "P":
                case "JNP":
                    return " AND COA_TYPE IN ('E', 'C')";
                case "C":
                    return " AND COA_TYPE = 'C'";
                default:
                    return "";
            }
        }

        /// <summary>The company's entries of the type, by name, in the grid's column order.</summary>
        internal static DataTable LoadCOAs(long companyId, string type)
        {
            string strSQL = "SELECT COA_NAME, COA_TYPE, COA_DESC, COA_GST, COAId FROM tblCOA WHERE COMPANY_ID = ?"
                + TypeCondition(type) + " ORDER BY COA_NAME";
            return VALDEROLibrary.dataBase().VALDERODataTable(strSQL, companyId);
        }

        /// <summary>
        /// The row to start at for a text: the first whose name begins with it, else the first
        /// whose description begins with it, else the first that holds it in either, else the
        /// first row. -1 when there are no rows.
        /// </summary>
        internal static int FindStart(DataTable coas, string text)
        {
            if (coas == null || coas.Rows.Count == 0)
            {
                return -1;
            }
            text = (text ?? "").Trim().ToUpper();
            if (text == "")
            {
                return 0;
            }
            for (int i = 0; i < coas.Rows.Count; i++)
            {
                if (VALDEROLibrary.StringNullVal(coas.Rows[i]["COA_NAME"]).ToUpper().StartsWith(text))
                    return i;
            }
            for (int i = 0; i < coas.Rows.Count; i++)
            {
                if (VALDEROLibrary.StringNullVal(coas.Rows[i]["COA_DESC"]).ToUpper().StartsWith(text))
                    return i;
            }
            for (int i = 0; i < coas.Rows.Count; i++)
            {
                if (VALDEROLibrary.StringNullVal(coas.Rows[i]["COA_NAME"]).ToUpper().Contains(text)
                    || VALDEROLibrary.StringNullVal(coas.Rows[i]["COA_DESC"]).ToUpper().Contains(text))
                    return i;
            }
            return 0;
        }

        /// <summary>Hands a chosen entry to the screen that opened the picker.</summary>
        internal static void Choose(long coaId, string name, string description, string gstFlag)
        {
            AFIcontrol control = AFIcontrol.Instance;
            control.SelectedCOAId = coaId;
            control.SelectedCOA = name;
            control.SelectedCOADesc = description;
            control.SelectedCOAFlag = gstFlag;
            control.COASelected = true;
        }

        /// <summary>
        /// Writes the entries to the chart entry and saves it. Returns null when saved, otherwise
        /// the message to show (a VALDEROError message starts with its number); on a refusal the
        /// entry keeps its earlier values. Names are kept in upper case, as COA.save writes them.
        /// </summary>
        internal static string SaveCOA(COA coa, string name, string type, string description, string gstFlag)
        {
            name = (name ?? "").Trim().ToUpper();
            type = (type ?? "").Trim().ToUpper();
            description = (description ?? "").Trim();
            gstFlag = (gstFlag ?? "").Trim().ToUpper();
            long companyId = AFIcontrol.Instance.ActiveCompanyId;

            if (companyId <= 0)
            {
                return "You must select a company before you can maintain its Chart of Accounts";
            }
            if (name == "")
            {
                return "The COA must be entered";
            }
            if (description == "")
            {
                return "The COA Description must be entered";
            }
            // 1038: another entry of the company has this name already.
            bool nameChanged = coa.isNew() || (coa.COAName ?? "").ToUpper() != name;
            if (nameChanged && COA.Exists(name, companyId))
            {
                return ErrorText(1038);
            }

            coa.COAName = name;
            coa.COAType = type;
            coa.COADesc = description;
            coa.COAGST = gstFlag;
            if (coa.isValid() != 0)
            {
                coa.restore();
                return ErrorText(coa.isValid());
            }
            try
            {
                coa.save();
            }
            catch
            {
                coa.restore();
                throw;
            }
            return null;
        }

        /// <summary>
        /// Deletes the chart entry. Returns null when deleted, or VALDEROError 1024's message when
        /// a journal entry uses it.
        /// </summary>
        internal static string DeleteCOA(COA coa)
        {
            try
            {
                coa.delete();
            }
            catch (VALDEROException ex)
            {
                int errorNo;
                if (int.TryParse(ex.Message, out errorNo))
                {
                    return ErrorText(errorNo);
                }
                throw;
            }
            return null;
        }

        private static string ErrorText(int errorNo)
        {
            VALDEROError err = new VALDEROError(errorNo);
            return err.errorNo + ": " + err.errorMessage;
        }

        #endregion

        #region Grid

        /// <summary>Select records from the DB and load them into the datagrid.</summary>
        private void FillDatagrid()
        {
            blnLoading = true;
            dgCOA.DataSource = LoadCOAs(AFIcontrol.Instance.ActiveCompanyId, strPickType);
            FormatColumns();
            blnLoading = false;
        }

        /// <summary>
        /// Headings, widths and the hidden id. Run again when binding completes, because the grid
        /// may make its columns anew then.
        /// </summary>
        private void FormatColumns()
        {
            if (dgCOA.Columns.Count <= COL_ID)
            {
                return;
            }
            dgCOA.Columns[COL_NAME].HeaderText = "COA";
            dgCOA.Columns[COL_NAME].Width = 90;
            dgCOA.Columns[COL_TYPE].HeaderText = "Type";
            dgCOA.Columns[COL_TYPE].Width = 45;
            dgCOA.Columns[COL_DESC].HeaderText = "Description";
            dgCOA.Columns[COL_DESC].Width = 230;
            dgCOA.Columns[COL_GST].HeaderText = "GST";
            dgCOA.Columns[COL_GST].Width = 45;
            dgCOA.Columns[COL_ID].Visible = false;
        }

        private void dgCOA_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            FormatColumns();
        }

        private void SelectRow(int index)
        {
            if (index < 0 || index >= dgCOA.Rows.Count)
            {
                return;
            }
            dgCOA.CurrentCell = dgCOA.Rows[index].Cells[COL_NAME];
            dgCOA.Rows[index].Selected = true;
        }

        private void SelectCOAId(long coaId)
        {
            foreach (DataGridViewRow row in dgCOA.Rows)
            {
                if (Convert.ToInt64(row.Cells[COL_ID].Value) == coaId)
                {
                    SelectRow(row.Index);
                    return;
                }
            }
        }

        private long CurrentCOAId()
        {
            if (dgCOA.CurrentCell == null)
            {
                return 0;
            }
            return Convert.ToInt64(dgCOA.Rows[dgCOA.CurrentCell.RowIndex].Cells[COL_ID].Value);
        }

        private void dgCOA_SelectionChanged(object sender, EventArgs e)
        {
            if (blnPicker || blnLoading)
            {
                return;
            }
            long coaId = CurrentCOAId();
            if (coaId > 0)
            {
                myCOA = new COA(coaId);
                fillFields();
            }
        }

        private void dgCOA_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (blnPicker && e.RowIndex >= 0)
            {
                SelectEntry();
            }
        }

        private void dgCOA_KeyDown(object sender, KeyEventArgs e)
        {
            if (blnPicker && e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                SelectEntry();
            }
        }

        #endregion

        #region Picker

        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            if (blnLoading)
            {
                return;
            }
            SelectRow(FindStart((DataTable)dgCOA.DataSource, txtFind.Text));
        }

        private void SelectEntry()
        {
            if (dgCOA.CurrentCell == null)
            {
                return;
            }
            DataGridViewRow row = dgCOA.Rows[dgCOA.CurrentCell.RowIndex];
            Choose(Convert.ToInt64(row.Cells[COL_ID].Value),
                   VALDEROLibrary.StringNullVal(row.Cells[COL_NAME].Value),
                   VALDEROLibrary.StringNullVal(row.Cells[COL_DESC].Value),
                   VALDEROLibrary.StringNullVal(row.Cells[COL_GST].Value));
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnSelect_Click(object sender, EventArgs e)
        {
            SelectEntry();
        }

        #endregion

        #region Maintenance

        private void fillFields()
        {
            blnLoading = true;
            txtCOAName.Text = myCOA.COAName;
            int typeIndex = Array.IndexOf(COATypes, (myCOA.COAType ?? "").ToUpper());
            cboCOAType.SelectedIndex = typeIndex;
            FillGSTFlags();
            txtCOADesc.Text = myCOA.COADesc;
            cboGST.SelectedItem = (myCOA.COAGST ?? "").ToUpper();
            blnLoading = false;
        }

        /// <summary>The GST flags offered are those COA.COAFlags gives for the chosen type.</summary>
        private void FillGSTFlags()
        {
            object current = cboGST.SelectedItem;
            cboGST.Items.Clear();
            if (cboCOAType.SelectedIndex >= 0)
            {
                cboGST.Items.AddRange(COA.COAFlags(COATypes[cboCOAType.SelectedIndex]));
            }
            if (current != null && cboGST.Items.Contains(current))
            {
                cboGST.SelectedItem = current;
            }
            else if (cboGST.Items.Count > 0)
            {
                cboGST.SelectedIndex = 0;
            }
        }

        private void cboCOAType_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGSTFlags();
        }

        private void NewEntry()
        {
            myCOA = new COA();
            blnLoading = true;
            txtCOAName.Text = "";
            txtCOADesc.Text = "";
            cboCOAType.SelectedIndex = -1;
            cboGST.Items.Clear();
            // No row stays current, or its selection event would load that entry back over the
            // new one and Save would change it instead of adding.
            dgCOA.CurrentCell = null;
            dgCOA.ClearSelection();
            blnLoading = false;
            txtCOAName.Focus();
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            NewEntry();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string type = cboCOAType.SelectedIndex >= 0 ? COATypes[cboCOAType.SelectedIndex] : "";
            string message;
            try
            {
                message = SaveCOA(myCOA, txtCOAName.Text, type, txtCOADesc.Text, VALDEROLibrary.StringNullVal(cboGST.SelectedItem));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error in Saving to Database: " + ex.Message, "Insert Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (message != null)
            {
                MessageBox.Show(message, "Chart of Accounts Error");
                txtCOAName.Focus();
                txtCOAName.SelectAll();
                return;
            }
            long coaId = myCOA.COAId;
            FillDatagrid();
            SelectCOAId(coaId);
            myCOA = new COA(coaId);
            fillFields();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            long coaId = CurrentCOAId();
            if (coaId <= 0)
            {
                return;
            }
            COA coa = new COA(coaId);
            if (MessageBox.Show("Are you sure you wish to delete the COA " + coa.COAName + "?", "Delete COA", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            string message;
            try
            {
                message = DeleteCOA(coa);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to delete the COA. Error Message: \r\n" + ex.Message, "Delete Error", MessageBoxButtons.OK);
                return;
            }
            if (message != null)
            {
                MessageBox.Show(message, "Delete COA", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FillDatagrid();
            if (dgCOA.Rows.Count > 0)
            {
                SelectRow(0);
                myCOA = new COA(CurrentCOAId());
                fillFields();
            }
            else
            {
                NewEntry();
            }
        }

        #endregion

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The picker closes without a choice, so COASelected stays false.
            Close();
        }

        private void frmCOA_Shown(object sender, EventArgs e)
        {
            if (blnPicker)
            {
                txtFind.Focus();
                txtFind.SelectionStart = txtFind.Text.Length;
            }
            else if (myCOA != null && !myCOA.isNew())
            {
                dgCOA.Focus();
            }
        }

        private void frmCOA_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the menu's maintenance screen disabled the main menu; the picker is a dialog
            // of a screen that still has it.
            if (!blnPicker)
            {
                AFIcontrol.Instance.ToolstripSet("active");
            }
        }

        private void frmCOA_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Help.ShowHelp(this, "VALDEROHelp.chm", HelpNavigator.TopicId, "10");
        }
    }
}
