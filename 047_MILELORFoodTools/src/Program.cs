using System;
using System.Windows.Forms;

namespace MILELOR.Food.Tools
{
    /// <summary>
    /// Start of the Food label and barcode printing tool: its main form is FrmPrintbarCode (FrmSelItemInfo
    /// and FrmDesignLabCode open from it).
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmPrintbarCode());
        }
    }
}
