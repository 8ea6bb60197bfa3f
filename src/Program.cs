using System;
using System.Windows.Forms;

namespace VALDERO
{
    static class Program
    {
        /// <summary>
        /// The database, VALDERO.db or VALDERO.accdb, lies beside the executable.
        /// </summary>
        [STAThread]
        static void Main()
        {
            AppDomain.CurrentDomain.SetData("DataDirectory", Application.StartupPath);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Menu());
        }
    }
}
