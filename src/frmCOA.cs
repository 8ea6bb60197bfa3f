using System;
using System.Windows.Forms;

namespace VALDERO
{
    // SKELETON: to be written
    public class frmCOA : Form
    {
        public frmCOA()
        {
        }

        public frmCOA(string COAType, string COAText)
        {
        }
    }
}
