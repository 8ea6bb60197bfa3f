using System;
using System.Windows.Forms;

namespace VALDERO
{
    // SKELETON: to be written
    public class frmCompanySel : Form
    {
    }
}
