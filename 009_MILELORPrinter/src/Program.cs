using System;
using System.Windows.Forms;

namespace MILELOR.Printer
{
    /// <summary>
    /// Entry point of the kitchen-print service, which the first commit does not hold: it opens the
    /// loading form, which checks the server and the local database and then opens the login.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmLoading());
        }
    }
}
