using System;
using MILELOR.Cloud.POS.DAL;

namespace MILELOR.Cloud.POS.SelfCash
{
    /// <summary>
    /// The self-checkout's exit handler, which its login calls when it quits (FrmLogin.KeyEsc).
    /// The part came without its Main, so only this member is here; like the retail POS's
    /// (064 Program), it closes the local database connections.
    /// </summary>
    static class Program
    {
        public static void Application_ApplicationExit(object sender, EventArgs e)
        {
            DBProxy.CloseDbAll();
        }
    }
}
