using System;
using System.Windows.Forms;
using MILELOR.Food.Model;
using MILELOR.Food.Tools.BLL;
using MILELOR.Utility;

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
            // The company whose dishes are searched: the local server's parameter 1006, as the other Food programs read it.
            SysParam.softId = Utils.ToIntEx(BizSystem.GetValue(0, Utils.ToStringEx(1006)));
            Application.Run(new FrmPrintbarCode());
        }
    }
}
