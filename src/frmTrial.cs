using System;
using System.Windows.Forms;

namespace VALDERO
{
    // SKELETON: to be written
    public class frmTrial : Form
    {
        public event EventHandler DataAvailable;
        public bool ValidTrial;
        public bool EnterRegCode;
    }
}
