using System;
using System.Windows.Forms;

namespace VALDERO
{
    /// <summary>
    /// Fast cheque entry, opened by the cashbook's Cheques button. Every cashbook tab hides that
    /// button, so no job reaches this form; it is kept as a plain window.
    /// </summary>
    public class frmFastCheque : Form
    {
        public frmFastCheque()
        {
            this.ClientSize = new System.Drawing.Size(400, 200);
            this.Name = "frmFastCheque";
            this.Text = "Fast Cheque";
        }
    }
}
