using System.Windows.Forms;

namespace MILELOR.Cloud.POS.ControlEx
{
    /// <summary>
    /// Starts and stops the handwriting input program next to the on-screen keyboards.
    /// </summary>
    public class ShowKeyBorard
    {
        static public void StartHandInput()
        {
            string path = Application.StartupPath + "\\QQPYHandInput.exe";
            if (System.IO.File.Exists(path))
            {
                System.Diagnostics.Process.Start(path);
            }
            else
            {
                MessageBoxExController.Show("找不到手写识别程序：\n" + path);
            }
        }

        static public void KillHandInput()
        {
            System.Diagnostics.Process[] ps = System.Diagnostics.Process.GetProcessesByName("QQPYHandInput");
            for (int i = 0; i < ps.Length; i++)
            {
                if (ps[i].ProcessName.ToString() == "QQPYHandInput")
                    ps[i].Kill();
            }
        }
    }
}
