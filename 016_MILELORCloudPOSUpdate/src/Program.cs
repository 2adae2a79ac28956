/*
 * Entry point. The first argument is required and becomes the form's version; a second argument,
 * if present, names the process to stop and restart. A missing first argument throws inside the
 * try, is logged, and shows an error message.
 */
using System;
using System.Windows.Forms;

namespace MILELOR.Cloud.POS.Update
{
    static class Program
    {
        [STAThread]
        static void Main(string[] param)
        {
            string name = string.Empty;
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // param[1] is used only when there are exactly two arguments; with three or more,
                // the name stays empty and the form's default applies.
                if (param.Length == 2)
                {
                    name = param[1];
                }
                Application.Run(new FrmUpdateApp(param[0],name));
            }
            catch(System.Exception e)
            {
                Log.Write(e);
                System.Windows.Forms.MessageBox.Show("参数错误");
            }
        }
    }
}
